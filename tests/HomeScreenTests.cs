/*
 * Checks the home screen as the scene loads and as the first game starts from it. Play.Start's
 * setPrefs hook stores chosen ball, theme and noads values before loading, and the asserts read
 * the unlock arrays, sprites, the printed output and the drag hint animation. The last test checks
 * that startGame hides the home screen and that a second call does not reread the star count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeScreenTests
{
    [Fact]
    public void HomeScreenLoadsWithFreeItemsStoredLookBannerAndHint()
    {
        string output = Play.Start(() =>
        {
            PlayerPrefs.SetInt("ball_index", 3);
            PlayerPrefs.SetInt("theme_index", 2);
        });

        // Both unlock arrays are written on start while the stored ball_index 3 and theme_index 2
        // still pick ball3 and theme2, the hoop sprite's suffix following the theme index.
        Assert.Equal(new[] { 0, 1 }, PlayerPrefsX.GetIntArray("ballUnlockArr"));
        Assert.Equal(new[] { 0, 3 }, PlayerPrefsX.GetIntArray("themeUnlockArr"));
        Assert.Equal("ball3", Play.Get<SpriteRenderer>("Ball").sprite.name);
        Assert.Equal("theme2", Play.Get<UnityEngine.UI.Image>("Canvas/Bg").sprite.name);
        Assert.Equal("hoop1_2", Play.Get<SpriteRenderer>("Basket Selected/Hoop1").sprite.name);
        Assert.Contains("Banner requested", output);
        Assert.Contains("Login Sucess", output);
        Assert.True(Play.Get<Animation>("Basket Selected/DragIt").isPlaying);
        Assert.True(Play.Find("Canvas/Logo").activeSelf);
    }

    [Fact]
    public void NoBannerOnceAdsAreBoughtOff()
    {
        // A noads value of 0 marks ads as bought off, so the banner is never requested.
        string output = Play.Start(() => PlayerPrefs.SetInt("noads", 0));

        Assert.DoesNotContain("Banner requested", output);
    }

    [Fact]
    public void StartPlayingHidesTheHomeScreenOnce()
    {
        Play.Start(() => PlayerPrefs.SetInt("num_stars", 7));

        string first = Play.Run("call GameManager startGame", "show Canvas/Logo", "show Canvas/BtnTop", "show Canvas/BtnPause", "show Canvas/StarPoint/Number");
        // Each show command prints one line, the path, then active or inactive and, for a Text,
        // its quoted contents; only the lines starting with Canvas are compared.
        Assert.Equal(new[] { "Canvas/Logo: inactive", "Canvas/BtnTop: inactive", "Canvas/BtnPause: active", "Canvas/StarPoint/Number: active \"7\"" },
            first.Split('\n').Where(l => l.StartsWith("Canvas")).Select(l => l.Trim()));
        Assert.False(Play.Get<Animation>("Basket Selected/DragIt").isPlaying);

        // The second startGame does not reread num_stars, so the label keeps the 7 it showed
        // before.
        PlayerPrefs.SetInt("num_stars", 9);
        Play.Run("call GameManager startGame");
        Assert.Equal("7", Play.Get<UnityEngine.UI.Text>("Canvas/StarPoint/Number").text);
    }
}
