/*
 * Ends a run when a collider named "Ball Trigger" enters this object's trigger, either by offering
 * a continue or by going straight to game over.
 */
using mygame;
using UnityEngine;

public class GameOverEvent : MonoBehaviour
{
    private GameManager managerScript;
    // Start is called before the first frame update
    public void Start()
    {
        managerScript = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager>();

    }

    void OnCollisionEnter2D(Collision2D collision)
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Any exception thrown inside is caught and discarded.
        try
        {
            if (collision.name == "Ball Trigger")
            {
                int score = PlayerPrefs.GetInt("score_point");
                int checkContinue = PlayerPrefs.GetInt("is_continue");

                int numberDeath = PlayerPrefs.GetInt("number_death");


                // A continue is offered only when is_continue is 0 and the score is at least 10; a
                // score of 9 goes straight to game over. Each offered continue raises
                // number_death, which GameManager.Awake reads to decide on an interstitial.
                if (checkContinue == 0 && score >= 10)
                {
                    //number death
                    PlayerPrefs.SetInt("number_death", numberDeath + 1);

                    beforeGameOver.intance.showContinueScreen();

                }
                else
                {
                    GameOver.intance.showGameOver();
                }

            }

        }
        catch (System.Exception)
        {

        }

    }

    private void rotateToZ0(GameObject basket)
    {
        Quaternion quaternion = basket.transform.localRotation;
        quaternion.z = quaternion.z * 0;
        basket.transform.localRotation = quaternion;
    }
}
