/*
 * Shop tests drive a game scene through the Play helper. Play.Start takes an optional action that
 * seeds PlayerPrefs, Play.Run issues "call" and "click" commands in order and returns their logged
 * output, and Find and Get read scene objects. Saved state is checked through the PlayerPrefs keys
 * num_stars, ball_index, theme_index, ballUnlockArr and noads. The static
 * UnityPurchasing.storePays flag decides whether store purchases succeed or are declined.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// activeInHierarchy is false when any parent is inactive, so this checks real visibility and
    /// not only the object's own flag.
    /// </summary>
    static bool Active(string path)
    {
        return Play.Find(path).activeInHierarchy;
    }

    /// <summary>
    /// The star balance is seeded through Start's setup action, so it is in place before the home
    /// scene's customize button opens the shop.
    /// </summary>
    static void OpenShop(int stars)
    {
        Play.Start(() => PlayerPrefs.SetInt("num_stars", stars));
        Play.Run("call HomeScene OnCustomizedButtonPressed");
    }

    [Fact]
    public void BallShopShowsItemsAndPicksAnUnlockedBall()
    {
        OpenShop(0);
        Transform balls = Play.Find("GenBallShop").transform;
        // The child index is the same number that "click GenBallShop n" uses as the ball index.
        Assert.Equal(6, balls.childCount);
        Assert.True(Active("HomeScene/DimPanel"));
        Assert.Equal("ball2", balls.GetChild(2).Find("Ball").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // With 0 stars ball 2 is locked, so it shows a price of 100 and its BgDeactive overlay,
        // while ball 1 shows no overlay.
        Assert.Equal("100", balls.GetChild(2).Find("PriceDeactive/Price").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(balls.GetChild(2).Find("BgDeactive").gameObject.activeSelf);
        Assert.False(balls.GetChild(1).Find("BgDeactive").gameObject.activeSelf);
        Assert.True(balls.GetChild(0).Find("Selected").gameObject.activeSelf);

        // Ball 1 is already unlocked, so clicking it selects it at no cost and moves the Selected
        // marker from ball 0.
        Play.Run("click GenBallShop 1");

        Assert.Equal("ball1", Play.Get<SpriteRenderer>("Ball").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("ball_index"));
        Assert.True(balls.GetChild(1).Find("Selected").gameObject.activeSelf);
        Assert.False(balls.GetChild(0).Find("Selected").gameObject.activeSelf);
    }

    [Fact]
    public void LockedBallIsBoughtWithStarsOrSendsToTheStarShop()
    {
        OpenShop(150);
        // Buying ball 3 costs 100 stars: 150 - 100 = 50. The ball is appended to the unlock list
        // after balls 0 and 1, and it becomes the ball in use.
        Play.Run("click GenBallShop 3");
        Assert.Equal(50, PlayerPrefs.GetInt("num_stars"));
        Assert.Equal("50", Play.Get<UnityEngine.UI.Text>("Canvas/StarPoint/Number").text);
        Assert.Equal(new[] { 0, 1, 3 }, PlayerPrefsX.GetIntArray("ballUnlockArr"));
        Assert.Equal("ball3", Play.Get<SpriteRenderer>("Ball").sprite.name);

        // 50 stars cannot pay for ball 4, so the star shop opens and the balance and the selection
        // stay the same.
        Play.Run("click GenBallShop 4");
        Assert.True(Active("StarShop/Panel"));
        Assert.Equal(50, PlayerPrefs.GetInt("num_stars"));
        Assert.Equal(3, PlayerPrefs.GetInt("ball_index"));
    }

    [Fact]
    public void ThemeShopChangesBackgroundAndHoops()
    {
        OpenShop(250);
        Transform themes = Play.Find("GenThemeShop").transform;
        Assert.Equal("theme_locked2", themes.GetChild(2).Find("Theme").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("theme3", themes.GetChild(3).Find("Theme").GetComponent<UnityEngine.UI.Image>().sprite.name);

        // Theme 2 costs 200 here: 250 - 200 = 50. Buying it changes the background and both hoop
        // sprites to their variants for that theme.
        Play.Run("click GenThemeShop 2");

        Assert.Equal(50, PlayerPrefs.GetInt("num_stars"));
        Assert.Equal("theme2", themes.GetChild(2).Find("Theme").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("theme2", Play.Get<UnityEngine.UI.Image>("Canvas/Bg").sprite.name);
        Assert.Equal(2, PlayerPrefs.GetInt("theme_index"));
        Assert.Equal("hoop1_2", Play.Get<SpriteRenderer>("Basket Selected/Hoop1").sprite.name);
        Assert.Equal("hoop2_2", Play.Get<SpriteRenderer>("Basket Target/Hoop2").sprite.name);

        // With 50 stars left, clicking theme 1 opens the star shop and keeps theme 2 selected.
        Play.Run("click GenThemeShop 1");
        Assert.True(Active("StarShop/Panel"));
        Assert.Equal(2, PlayerPrefs.GetInt("theme_index"));
    }

    [Fact]
    public void BallShopPopupSavesClosesAndOpensAgain()
    {
        Play.Start();
        Play.Run("call GameOver OnCustomizedPressed", "call BallShopPopup(Clone) OnSaveButtonPressed");

        Assert.Null(Play.Find("HomeScene/BallShopPopup(Clone)"));
        Assert.False(Active("HomeScene/DimPanel"));

        // After the popup is closed, opening it again rebuilds the list with six entries.
        Play.Run("call HomeScene OnCustomizedButtonPressed", "call BallShopPopup(Clone) OnCloseButtonPressed", "call HomeScene OnCustomizedButtonPressed");
        Assert.Equal(6, Play.Find("HomeScene/BallShopPopup(Clone)/GenBallShop").transform.childCount);
    }

    [Fact]
    public void StarShopPurchasesGoToAStoreThatAnswersUnpaid()
    {
        Play.Start();
        // With storePays false, the purchase is declined and restoring purchases reports that it
        // is not supported, so neither stars nor noads are granted.
        string output = Play.Run("call StarShop showStarShop", "call StarShop Buy1000Star", "call StarShop BuyNoAds", "call IAPManager RestorePurchases");

        Assert.True(Active("StarShop/Panel"));
        Assert.Contains("OnPurchaseFailed: FAIL. Product: '1000star', PurchaseFailureReason: PaymentDeclined", output);
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", output);
        Assert.Equal(0, PlayerPrefs.GetInt("num_stars"));
        Assert.False(PlayerPrefs.HasKey("noads"));
        Play.Run("call StarShop closeStarShop");
        Assert.False(Active("StarShop/Panel"));
    }

    [Fact]
    public void PaidPurchasesGiveStarsAndTurnAdsOff()
    {
        Play.Start(() => PlayerPrefs.SetInt("number_death", 2));
        Play.Run("call GameManager startGame", "call GameOver restartGame", "call GameManager startGame");
        try
        {
            // finally resets the static flag even if a command throws, so later tests still face a
            // store that declines.
            UnityPurchasing.storePays = true;
            Play.Run("call StarShop Buy1000Star", "call StarShop BuyNoAds");
        }
        finally
        {
            UnityPurchasing.storePays = false;
        }
        Assert.Equal("1000", Play.Get<UnityEngine.UI.Text>("Canvas/StarPoint/Number").text);
        // After the purchase the noads key holds 0, whereas before a purchase the key is absent.
        Assert.Equal(0, PlayerPrefs.GetInt("noads"));

        // number_death is set to 2 again before the restart, and the output must then show no
        // banner or interstitial now that noads is bought.
        PlayerPrefs.SetInt("number_death", 2);
        string output = Play.Run("call GameOver restartGame");
        Assert.DoesNotContain("Banner requested", output);
        Assert.DoesNotContain("Interstitial shown", output);
    }
}
