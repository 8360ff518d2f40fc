/*
 * Runs the home screen. It toggles the sound and music settings and refreshes their GameManager
 * sprites. It shows Unity Ads placements and, when one finishes, adds stars to the "num_stars"
 * PlayerPrefs total or continues the game. It also reports the high score to a leaderboard and
 * runs two countdowns: a 10-minute star multiplier and a 120-minute video-button cooldown. Update
 * ticks whichever countdown is flagged active, while coroutines copy the computed minutes and
 * seconds into the labels every 0.2 seconds. Start sets the static Instance and caches the star
 * animation, so callers that use Instance or the star methods need Start to have run.
 */
namespace Game.Scene
{
    using System.Collections;
    using Game.Core;
    using Popups;
    using UnityEngine;
    using UnityEngine.Advertisements;
    using UnityEngine.SocialPlatforms;
    using UnityEngine.UI;
    using GooglePlayGames;
    using UnityEngine.SocialPlatforms.GameCenter;

    public class HomeScene : BaseScene
    {
        /// <summary>
        /// Leaderboard id passed to both ShowLeaderboardUI and ReportScore.
        /// </summary>
        public string leaderboard;
        public GameObject starImage;
        public Text timerText;
        /// <summary>
        /// Written by checkTimer and read by updateCoroutine, so the label always shows the last
        /// computed tick.
        /// </summary>
        private float seconds;
        private float minutes;
        public GameObject timerObj;
        public GameObject btnVideoObj;
        /// <summary>
        /// Gates both the checkTimer call in Update and the updateCoroutine loop.
        /// </summary>
        private bool isTimer = false;
        public Text timerVideoText;
        private float videoSeconds;
        private float videoMinutes;
        private float videoHours;
        private bool isVideoTimer = false;

        [SerializeField]
        private Text starPoint;
        private Animation starAnim;
        /// <summary>
        /// Copied into timeLeft on each startTimer, so a changed value takes effect only on the
        /// next start.
        /// </summary>
        public float timeLeftSetup = 10 * 60; // 10 minutes
        private float timeLeft = 10 * 60;
        /// <summary>
        /// True means the multiplier countdown is inactive; checkTimer reacts by hiding timerObj
        /// and clearing isTimer.
        /// </summary>
        public bool stop = true;

        /// <summary>
        /// 7200 seconds, copied into timeVideoLeft on each startTimer.
        /// </summary>
        public float timeVideoLeftSetup = 120 * 60; // 120 minutes
        private float timeVideoLeft = 120 * 60;
        public bool videoStop = true;


        public static HomeScene Instance { get; private set; }

        private void Awake()
        {

        }

        /// <summary>
        /// Polls every half second until Unity Ads is initialized and its default placement is
        /// ready, then ends without doing anything else.
        /// </summary>
        private IEnumerator LogWhenUnityAdsIsInitialized()
        {
            while (!Advertisement.isInitialized || !Advertisement.IsReady())
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
        // Start is called before the first frame update
        void Start()
        {
            Instance = this;
            UpdateButtons();
            // UpdatePointStar plays this animation, so star updates before Start would fail on a
            // null field.
            starAnim = starImage.GetComponent<Animation>();
        }

        public void OnSettingsButtonPressed()
        {
            OpenPopup<SettingsPopup>("Popups/SettingsPopup", null, true);
        }

        public void OnPauseGamePressed()
        {
            GamePausePopup.intance.showGamePause();
        }

        public void OnCustomizedButtonPressed()
        {
            BallShop.intance.showShop();
        }

        public void OnStarShopPressed()
        {
            StarShop.intance.showStarShop();
        }

        public void OnSoundButtonPressed()
        {
            // Any stored value other than 1, including the 0 read for a missing key, becomes 1,
            // and 1 becomes 0.
            PlayerPrefs.SetInt("sound_enabled", PlayerPrefs.GetInt("sound_enabled") == 1 ? 0 : 1);
            UpdateButtons();
        }

        public void OnMusicButtonPressed()
        {
            PlayerPrefs.SetInt("music_enabled", PlayerPrefs.GetInt("music_enabled") == 1 ? 0 : 1);
            UpdateButtons();
        }

        public void UpdateButtons()
        {
            // The GameManager is looked up by name on every call; the stored 0 or 1 is then used
            // directly as the index into spriteOnOff.
            GameManager gameManager = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager>();
            gameManager.bgSound.sprite = gameManager.spriteOnOff[PlayerPrefs.GetInt("sound_enabled")];
            gameManager.bgMusic.sprite = gameManager.spriteOnOff[PlayerPrefs.GetInt("music_enabled")];
        }

        public void ShowX4StarAd()
        {
            // When the placement is not ready, nothing is shown and no result callback fires.
            if (Advertisement.IsReady("x4star"))
            {
                // Unity Ads calls resultCallback with the outcome once the ad closes.
                ShowOptions options = new ShowOptions
                {
                    resultCallback = HandleShowX4Result
                };
                Advertisement.Show("x4star", options);
            }
        }

        public void Show25StarAd()
        {
            Debug.Log("Show25StarAd");
            if (Advertisement.IsReady("video25star"))
            {
                ShowOptions options = new ShowOptions
                {
                    resultCallback = HandleShow25StarResult
                };
                Advertisement.Show("video25star", options);
            }
        }

        public void ShowContinueAd()
        {
            if (Advertisement.IsReady("videocontinue"))
            {
                ShowOptions options = new ShowOptions
                {
                    resultCallback = HandleShowContinueResult
                };
                Advertisement.Show("videocontinue", options);
            }
        }

        public void ShowRewardedAd()
        {

            if (Advertisement.IsReady("rewardedVideo"))
            {
                ShowOptions options = new ShowOptions
                {
                    resultCallback = HandleShowResult
                };
                Advertisement.Show("rewardedVideo", options);
            }
        }

        public void ShowFullDisplayAd()
        {
            Debug.Log("ShowFullDisplayAd");
            if (Advertisement.IsReady("fulldisplay"))
            {
                ShowOptions options = new ShowOptions
                {
                    resultCallback = HandleShowFullDisplayResult
                };
                Advertisement.Show("fulldisplay", options);
            }
        }

        /// <summary>
        /// Only a Finished result grants stars, here 100; Skipped and Failed only log.
        /// </summary>
        private void HandleShowX4Result(ShowResult result)
        {
            Debug.Log("HandleShowX4Result result =" + result);
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("HandleShowX4Result.");
                    UpdatePointStarAds(100);
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
        }
        /// <summary>
        /// Same pattern as the x4star handler, but a finished ad grants 25 stars.
        /// </summary>
        private void HandleShow25StarResult(ShowResult result)
        {
            Debug.Log("HandleShow25StarResult." + result);
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("HandleShow25StarResult.");
                    UpdatePointStarAds(25);
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
        }

        /// <summary>
        /// A finished "rewardedVideo" ad grants 100 stars, the same amount as x4star.
        /// </summary>
        private void HandleShowResult(ShowResult result)
        {
            Debug.Log("The ad was successfully shown." + result);
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    UpdatePointStarAds(100);
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
        }

        /// <summary>
        /// A finished ad calls continuePress on beforeGameOver.intance; Skipped or Failed leave the
        /// game-over flow untouched.
        /// </summary>
        private void HandleShowContinueResult(ShowResult result)
        {
            Debug.Log("HandleShowContinueResult." + result);
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("HandleShowContinueResult.");
                    beforeGameOver.intance.continuePress();
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
        }

        /// <summary>
        /// The full-display placement grants nothing; every result is only logged.
        /// </summary>
        private void HandleShowFullDisplayResult(ShowResult result)
        {
            Debug.Log("HandleShowFullDisplayResult result =" + result);
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("HandleShowX4Result.");
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
        }

        /// <summary>
        /// Reads, adds one and writes back before refreshing the label.
        /// </summary>
        public void IncrementStar()
        {
            int starCounter = PlayerPrefs.GetInt("num_stars");
            starCounter = starCounter + 1;
            PlayerPrefs.SetInt("num_stars", starCounter);
            UpdatePointStar();
        }
        /// <summary>
        /// The label always shows the stored total. The animation starts only when idle, so rapid
        /// gains don't restart it mid-play.
        /// </summary>
        public void UpdatePointStar()
        {
            Debug.Log("star =" + GameManager.Counter);
            int starCounter = PlayerPrefs.GetInt("num_stars");
            starPoint.text = starCounter.ToString();
            if (!starAnim.isPlaying)
            {
                starAnim.Play("StarPointAnim");
            }
        }

        /// <summary>
        /// For example, a stored 40 plus an ad reward of 100 writes 140.
        /// </summary>
        public void UpdatePointStarAds(int numStars)
        {
            int starCounter = PlayerPrefs.GetInt("num_stars");
            int total = starCounter + numStars;
            PlayerPrefs.SetInt("num_stars", total);
            UpdatePointStar();
        }

        /// <summary>
        /// While startTimer's multiplier is active, xStar is 4, so 10 stars become 14. After
        /// checkTimer deletes the key, the fallback of 1 applies.
        /// </summary>
        public void UpdatePointXStar()
        {
            int starCounter = PlayerPrefs.GetInt("num_stars");
            Debug.Log("xStar =" + PlayerPrefs.GetInt("xStar"));
            int xStar = PlayerPrefs.HasKey("xStar") ? PlayerPrefs.GetInt("xStar") : 1;
            int total = starCounter + xStar;
            PlayerPrefs.SetInt("num_stars", total);
            UpdatePointStar();
        }

        /// <summary>
        /// Subtracts numStars from the stored total and refreshes the label, with no balance check
        /// inside this method.
        /// </summary>
        public void UpdateMinusPointStar(int numStars)
        {
            int starCounter = PlayerPrefs.GetInt("num_stars");
            int total = starCounter - numStars;
            PlayerPrefs.SetInt("num_stars", total);
            UpdatePointStar();
        }

        /// <summary>
        /// The cast needs PlayGamesPlatform to be the active social platform, otherwise it throws
        /// InvalidCastException.
        /// </summary>
        public void OnShowLeaderBoard()
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
        }

        public void UpdateHighScoreLeaderboard()
        {
            // A missing key reads as 0, which is then reported as the score.
            int highscorePoint = PlayerPrefs.GetInt("high_score_point");
            Debug.Log("Reporting score " + highscorePoint + " on leaderboard " + leaderboard);
            // When the user is not signed in, nothing is reported or queued.
            if (Social.localUser.authenticated)
            {
                Social.ReportScore(highscorePoint, leaderboard, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Update Score Success");
                    }
                    else
                    {
                        Debug.Log("Update Score Fail");
                    }
                });
            }
        }

        /// <summary>
        /// Runs each frame; each countdown advances only while its flag is set.
        /// </summary>
        private void Update()
        {
            if (isTimer)
            {
                checkTimer();
            }

            if (isVideoTimer)
            {
                checkVideoTimer();
            }
        }

        // check timer
        public void checkTimer()
        {
            // Clearing isTimer here also ends the updateCoroutine loop on its next pass.
            if (stop)
            {
                timerObj.SetActive(false);
                isTimer = false;
                return;
            }
            timeLeft -= Time.deltaTime;
            // For example, timeLeft 125.4 gives minutes 2 and seconds 5.4.
            minutes = Mathf.Floor(timeLeft / 60);
            seconds = timeLeft % 60;
            // The label formats seconds with no decimals, so this caps the value shown at 59.
            if (seconds > 59) seconds = 59;
            // Minutes drop below zero only after timeLeft goes negative. Deleting xStar then
            // returns UpdatePointXStar to adding 1 star.
            if (minutes < 0)
            {
                stop = true;
                minutes = 0;
                seconds = 0;
                PlayerPrefs.DeleteKey("xStar");
            }
        }

        public void checkVideoTimer()
        {
            if (videoStop)
            {
                isVideoTimer = false;
                stop = false;
                return;
            }
            timeVideoLeft -= Time.deltaTime;
            // For example, 3725 seconds gives 1 hour, 2 minutes and 5 seconds.
            videoHours = Mathf.Floor(timeVideoLeft / 3600);
            videoMinutes = Mathf.Floor((timeVideoLeft % 3600) / 60);
            videoSeconds = (timeVideoLeft % 3600) % 60;
            if (videoSeconds > 59) videoSeconds = 59;
            // On expiry the video button is enabled again, its label is reset and all parts are
            // zeroed so no negative time is shown.
            if (videoHours < 0)
            {
                videoStop = true;
                btnVideoObj.GetComponent<Button>().interactable = true;
                timerVideoText.text = "10 min";
                videoHours = 0;
                videoMinutes = 0;
                videoSeconds = 0;
            }

        }


        // Start Timer
        public void startTimer()
        {
            // Shows the countdown and sets the multiplier, then starts the video cooldown, resets
            // both flags and times, ticks once and starts the text coroutine.
            timerObj.SetActive(true);
            
            // Makes each UpdatePointXStar call add 4 stars until checkTimer deletes the key.
            PlayerPrefs.SetInt("xStar", 4);
            // Runs before the flags and times below are set, so its own Update call and first
            // label write use the values held at that moment.
            startVideoTimer();
            stop = false;
            isTimer = true;
            isVideoTimer = true;
            videoStop = false;
            timeLeft = timeLeftSetup;
            timeVideoLeft = timeVideoLeftSetup;
            // Calling Update directly computes minutes and seconds at once, so the coroutine's
            // first write shows the new countdown.
            Update();
            StartCoroutine(updateCoroutine());
        }

        // Update Timer Text
        IEnumerator updateCoroutine()
        {
            // The loop ends once stop or isTimer turns false, leaving the last written text in
            // place.
            while (!stop && isTimer)
            {
                // For example, 9 minutes and 5.3 seconds shows as "9:05".
                timerText.text = string.Format("{0:0}:{1:00}", minutes, seconds);
                yield return new WaitForSeconds(0.2f);
            }
        }

        public void startVideoTimer()
        {
            // Stays disabled until checkVideoTimer sees the cooldown expire.
            btnVideoObj.GetComponent<Button>().interactable = false;
            videoStop = false;
            Update();
            StartCoroutine(updateVideoCoroutine());
        }

        // Update Video Timer Text
        IEnumerator updateVideoCoroutine()
        {
            // The loop ends when checkVideoTimer sets videoStop on expiry.
            while (!videoStop)
            {
                // For example, 1 hour, 59 minutes and 59.4 seconds shows as "01:59:59".
                timerVideoText.text = string.Format("{0:00}:{1:00}:{2:00}", videoHours, videoMinutes, videoSeconds);
                yield return new WaitForSeconds(0.2f);
            }
        }

    }
}
