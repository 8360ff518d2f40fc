/*
 * Drives the home scene through Play's text commands and checks the result through sprite names,
 * label texts, active flags and PlayerPrefs. The settings popup, the top-bar sound and music
 * buttons, the animated button's tap rules, pausing, the star count, video rewards, the boost
 * timer and the background size each get one test. Every test calls Play.Start first, which clears
 * PlayerPrefs, so values set before Start are the only stored state a test begins with.
 */
using Game.Common;
using Game.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HomeSceneTests
{
    /// <summary>
    /// Reads the name of the sprite on the Image at the path; the tests use the names "on" and
    /// "off" to tell a toggle's state.
    /// </summary>
    static string Sprite(string path)
    {
        return Play.Get<Image>(path).sprite.name;
    }

    [Fact]
    public void SettingsPopupOpensTogglesSavesAndCloses()
    {
        Play.Start();
        Play.Run("click Canvas/BtnTop/BtnSettings", "frames 10");
        Assert.True(Play.Find("HomeScene/DimPanel").activeSelf);
        // PlayerPrefs were cleared by Start, so the popup opens with sound shown off.
        Assert.Equal("off", Sprite("HomeScene/SettingsPopup(Clone)/Sound"));

        string output = Play.Run("call SettingsPopup(Clone) onSoundButtonPressed", "call SettingsPopup(Clone) onMusicButtonPressed",
            "call SettingsPopup(Clone) OnRemoveAdsButtonPressed");
        Assert.Equal("on", Sprite("HomeScene/SettingsPopup(Clone)/Sound"));
        Assert.Equal("on", Sprite("HomeScene/SettingsPopup(Clone)/Music"));
        // One press turned sound from off to on and stored it at once, before the popup is saved.
        Assert.Equal(1, PlayerPrefs.GetInt("sound_enabled"));
        Assert.Contains("Purchasing product asychronously: 'noads'", output);

        Play.Run("call SettingsPopup(Clone) OnSaveButtonPressed");
        // Saving the popup carries the music toggle over to the home screen's own music button.
        Assert.Equal("on", Sprite("Canvas/BtnTop/BtnMusic"));
        Assert.Null(Play.Find("HomeScene/SettingsPopup(Clone)"));
        Assert.False(Play.Find("HomeScene/DimPanel").activeSelf);

        Play.Run("click Canvas/BtnTop/BtnSettings", "frames 10", "call SettingsPopup(Clone) OnCloseButtonPressed");
        Assert.Null(Play.Find("HomeScene/SettingsPopup(Clone)"));
    }

    [Fact]
    public void HomeButtonsToggleSoundAndMusicAndOpenTheStarShop()
    {
        // music_enabled is set before Start so that the scene reads it while loading and shows the
        // music button on.
        Play.Start(() => PlayerPrefs.SetInt("music_enabled", 1));
        Assert.Equal("on", Sprite("Canvas/BtnTop/BtnMusic"));

        // Each button flips its stored value: sound goes 0 to 1 and music goes 1 to 0.
        Play.Run("click Canvas/BtnTop/BtnSound", "click Canvas/BtnTop/BtnMusic", "frames 10");
        Assert.Equal(1, PlayerPrefs.GetInt("sound_enabled"));
        Assert.Equal("on", Sprite("Canvas/BtnTop/BtnSound"));
        Assert.Equal(0, PlayerPrefs.GetInt("music_enabled"));
        Assert.Equal("off", Sprite("Canvas/BtnTop/BtnMusic"));

        Play.Run("click Canvas/BtnTop/BtnStarShop", "frames 10");
        Assert.True(Play.Find("StarShop/Panel").activeSelf);
    }

    [Fact]
    public void AnimatedButtonActsOnceALittleAfterALeftTap()
    {
        Play.Start();
        // Two clicks in a row without frames in between neither act at once nor cancel out: sound
        // stays 0 until frames run and then flips only once, to 1.
        Play.Run("click Canvas/BtnTop/BtnSound", "click Canvas/BtnTop/BtnSound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound_enabled"));
        Play.Run("frames 10");
        Assert.Equal(1, PlayerPrefs.GetInt("sound_enabled"));

        var button = Play.Get<AnimatedButton>("Canvas/BtnTop/BtnSound");
        // A right click and a click on a non-interactable button are both ignored, so sound stays
        // 1 after the frames.
        button.OnPointerClick(new PointerEventData { button = PointerEventData.InputButton.Right });
        button.interactable = false;
        Play.Run("click Canvas/BtnTop/BtnSound", "frames 10");
        Assert.Equal(1, PlayerPrefs.GetInt("sound_enabled"));
    }

    [Fact]
    public void PauseAndResume()
    {
        Play.Start();
        Play.Run("call GameManager startGame", "click Canvas/BtnPause", "frames 10");
        Assert.True(Play.Find("GamePausePopup/Panel").activeSelf);
        Play.Run("call GamePausePopup resumeGame");
        Assert.False(Play.Find("GamePausePopup/Panel").activeSelf);
    }

    [Fact]
    public void StarCountAndStarsSystem()
    {
        Play.Start();
        // Traced: IncrementStar gives 1, UpdatePointXStar adds 1 with no boost running, the ad
        // adds 10 and the minus call takes 5, so 1 + 1 + 10 - 5 = 7.
        Play.Run("call GameManager startGame", "call HomeScene IncrementStar", "call HomeScene UpdatePointXStar",
            "call HomeScene UpdatePointStarAds 10", "call HomeScene UpdateMinusPointStar 5");
        Assert.Equal("7", Play.Get<Text>("Canvas/StarPoint/Number").text);

        int told = -1;
        // The subscriber gets the new total after each change: buying 10 gives 17, and spending
        // 100 of 17 leaves 0 rather than a negative count.
        Play.Get<StarsSystem>("GameManager").Subscribe(stars => told = stars);
        Play.Run("call GameManager BuyStars 10");
        Assert.Equal(17, told);
        Play.Run("call GameManager SpendStars 100");
        Assert.Equal(0, told);
        Assert.Equal("0", Play.Get<Text>("Canvas/StarPoint/Number").text);
    }

    [Fact]
    public void VideoRewardsAndFullScreenAd()
    {
        Play.Start();
        string output = Play.Run("call HomeScene ShowRewardedAd", "call HomeScene ShowX4StarAd", "call HomeScene ShowFullDisplayAd");
        // The two video rewards together bring the count from 0 to 200 stars.
        Assert.Equal(200, PlayerPrefs.GetInt("num_stars"));
        Assert.Contains("Ad shown: fulldisplay", output);
    }

    [Fact]
    public void BoostTimerGivesFourStarsForTenMinutesAndLocksTheVideoForTwoHours()
    {
        Play.Start();
        // Ten frames of one second each take the ten-minute boost to 9:50 and the two-hour video
        // lock to 01:59:50, as the asserts below show.
        Play.Run("call HomeScene startTimer", "frames 10 1");
        Assert.Equal("9:50", Play.Get<Text>("Canvas/Timer/Text").text);
        Assert.Equal("01:59:50", Play.Get<Text>("Canvas/BtnTop/BtnVideo/TimerVideo").text);
        Assert.False(Play.Get<Button>("Canvas/BtnTop/BtnVideo").interactable);
        Play.Run("call HomeScene UpdatePointXStar");
        // During the boost UpdatePointXStar adds 4 stars instead of 1.
        Assert.Equal(4, PlayerPrefs.GetInt("num_stars"));

        // 600 more seconds end the boost, so the timer hides and the next UpdatePointXStar adds 1:
        // 4 + 1 = 5.
        Play.Run("frames 600 1", "call HomeScene UpdatePointXStar");
        Assert.False(Play.Find("Canvas/Timer").activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("num_stars"));

        // In all 10 + 600 + 6600 = 7210 seconds have passed, beyond the 7200 of two hours, so the
        // video button is interactable again.
        Play.Run("frames 6600 1");
        Assert.Equal("10 min", Play.Get<Text>("Canvas/BtnTop/BtnVideo/TimerVideo").text);
        Assert.True(Play.Get<Button>("Canvas/BtnTop/BtnVideo").interactable);
    }

    [Fact]
    public void BackgroundCoversTheCameraView()
    {
        Play.Start();
        Bounds bounds = Play.Get<SpriteRenderer>("Background").bounds;
        Assert.Equal(10, bounds.size.y, 3);
        // The width follows the screen's aspect ratio, so the sprite fills the view at any screen
        // size.
        Assert.Equal(10f * Screen.width / Screen.height, bounds.size.x, 3);
    }
}
