using UnityEngine;

/// <summary>
/// Plays the shot sounds while the sound_enabled preference is 1.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioClip perfectClip;
    public AudioClip noPerfectClip;

    public void Perfect()
    {
        PlayClip(perfectClip);
    }

    public void NoPerfect()
    {
        PlayClip(noPerfectClip);
    }

    void PlayClip(AudioClip clip)
    {
        if (PlayerPrefs.GetInt("sound_enabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
