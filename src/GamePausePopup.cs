using mygame;
using UnityEngine;

public class GamePausePopup : MonoBehaviour
{
    public GameObject gamePauseUIParent;
    public static GamePausePopup intance;

    // Start is called before the first frame update
    void Start()
    {
        if (intance == null)
        {
            intance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Show game pause
    public void showGamePause()
    {
        gamePauseUIParent.SetActive(true);
    }

    public void resumeGame()
    {
        gamePauseUIParent.SetActive(false);
    }
}
