/*
 * Controls the continue screen offered before game over. Continue resets the ball through
 * GameManager, hides the screen and saves "is_continue" as 1. Declining hides the screen and shows
 * GameOver.
 */
using UnityEngine;

public class beforeGameOver : MonoBehaviour {
    public GameObject beforeGameOverUIParent;
    public static beforeGameOver intance;
    private GameManager managerScript;
    private AdsManager adsManagerScript;
    // Use this for initialization
    void Start() {
        // Only the first instance to start is stored, so later instances do not replace it.
        if (intance == null) {
            intance = this;
        }
        managerScript = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager>();
        adsManagerScript = GameObject.Find("AdsManager").GetComponent<AdsManager>();
    }

    public void showContinueScreen() {
        beforeGameOverUIParent.SetActive(true);
    }
    public void continuePress() {
        managerScript.genBallResetPos();
        beforeGameOverUIParent.SetActive(false);
        // Saved after the ball reset and the hide.
        PlayerPrefs.SetInt("is_continue", 1);
    }
    public void noThankPress() {
        beforeGameOverUIParent.SetActive(false);
        GameOver.intance.showGameOver();
    }
    public void onRequestVideo() {
        adsManagerScript.ShowVideoContinueReward();
    }
}
