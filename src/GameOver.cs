/*
 * Shows the end-of-round panel. It puts the ball back at its recorded position, compares
 * score_point with high_score_point, saves the larger, fills both texts and asks HomeScene to
 * update its leaderboard. Its buttons restart through GameManager.StartNewGame, play a reward
 * video or open customization.
 */
using mygame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public GameObject gameOverUIParent;
    public static GameOver intance;
    public Text yourScore;
    public Text highScore;
    private GameManager managerScript;

    private Game.Scene.HomeScene homeSceneScript;


    private AdsManager adsManager;

    // Start is called before the first frame update
    void Start()
    {
        // The first instance to start keeps the static reference; later ones leave it unchanged.
        if (intance == null)
        {
            intance = this;
        }

        managerScript = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager>();
        homeSceneScript = GameObject.Find("HomeScene").GetComponent<Game.Scene.HomeScene>();
        //ads
        adsManager = GameObject.Find("AdsManager").GetComponent<AdsManager>();
    }

    public void showGameOver()
    {
        Debug.Log("showGameOver");
        managerScript.genBallResetPos();

        Vector3 ballPos = GameManager.Instance.getBallCurrentPos();

        gameOverUIParent.SetActive(true);

        int highscore = PlayerPrefs.GetInt("high_score_point");
        int score = PlayerPrefs.GetInt("score_point");

        // For example, with a high of 12 and a score of 15, 15 is saved and shown in both texts;
        // with a score of 9, 12 stays.
        if (score > highscore)
        {
            PlayerPrefs.SetInt("high_score_point", score);
            highScore.text = score.ToString();
        }
        else
        {
            highScore.text = highscore.ToString();
        }

        yourScore.text = score.ToString();

        homeSceneScript.UpdateHighScoreLeaderboard();
    }

    public void restartGame()
    {
        // Clears the continue flag so the next run can offer the continue screen again.
        PlayerPrefs.SetInt("is_continue", 0);

        PlayerPrefs.DeleteKey("number_perfect");
        
        managerScript.StartNewGame();
    }

    public void OnVideoButtonPressed()
    {
        adsManager.ShowVideo25StarReward();
    }

    public void OnCustomizedPressed()
    {
        homeSceneScript.OnCustomizedButtonPressed();
    }

}
