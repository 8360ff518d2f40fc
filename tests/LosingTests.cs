/*
 * Checks what follows when the ball falls out of play: the continue offer with its draining bar,
 * watching a video to go on once, game over with the high score, restarting and the interstitial
 * after two deaths. StartWithScoreTen reaches a score of 10 with four perfect shots, a score that
 * brings the continue offer, while the first test's score of 1 goes straight to game over.
 * Advertisement.nextResult is shared static state, so the test that changes it sets it back in a
 * finally block.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LosingTests
{
    /// <summary>
    /// Perfect shots in a row score 1, 2, 3 and 4, which gives 1 + 2 + 3 + 4 = 10.
    /// </summary>
    static void StartWithScoreTen(System.Action setPrefs = null)
    {
        Play.Start(setPrefs);
        Play.Run("call GameManager startGame");
        for (int i = 0; i < 4; i++)
        {
            Play.Run("ball Basket Target/NetContrainer/Net", "frames 5");
        }
        Assert.Equal(10, PlayerPrefs.GetInt("score_point"));
    }

    /// <summary>
    /// Runs one show command and returns its line without the trailing line break.
    /// </summary>
    static string Shown(string path)
    {
        return Play.Run("show " + path).Trim();
    }

    [Fact]
    public void FallingOutWithALowScoreShowsGameOverAndReportsTheHighScore()
    {
        Play.Start(() => PlayerPrefs.SetInt("high_score_point", 5));
        Play.Run("call GameManager startGame", "ball Basket Target/NetContrainer/Net", "frames 5");

        // "ball Bottom" drops the ball onto the bottom, the fall that loses the game; with a score
        // of 1 no continue offer appears.
        string output = Play.Run("ball Bottom", "call HomeScene OnShowLeaderBoard");

        Assert.Equal("GameOver/Panel/YourScore: active \"1\"", Shown("GameOver/Panel/YourScore"));
        // The stored high score of 5 is kept because the score of 1 is lower.
        Assert.Equal("GameOver/Panel/HighScore: active \"5\"", Shown("GameOver/Panel/HighScore"));
        Assert.Equal(5, PlayerPrefs.GetInt("high_score_point"));
        Assert.Contains("Update Score Success", output);
        Assert.Contains("Leaderboard leaderboard_high_score: best", output);
        Assert.False(Play.Find("beforeGameOver/Panel").activeSelf);
    }

    [Fact]
    public void ContinueOfferCountsTheDeathAndNoThanksEndsTheGameWithANewHighScore()
    {
        StartWithScoreTen();

        Play.Run("ball Bottom");
        Assert.True(Play.Find("beforeGameOver/Panel").activeSelf);
        // The fall counts as a death at once, before the player answers the offer.
        Assert.Equal(1, PlayerPrefs.GetInt("number_death"));

        Play.Run("call beforeGameOver noThankPress");
        Assert.False(Play.Find("beforeGameOver/Panel").activeSelf);
        Assert.Equal("GameOver/Panel/HighScore: active \"10\"", Shown("GameOver/Panel/HighScore"));
        // Declining the offer ends the game, and the score of 10 replaces the empty high score.
        Assert.Equal(10, PlayerPrefs.GetInt("high_score_point"));
    }

    [Fact]
    public void ContinueBarRunsOutIntoGameOver()
    {
        StartWithScoreTen();
        Play.Run("ball Bottom", "frames 100");
        // The bar drains as frames pass, to about a third after 100 frames and to empty within 250
        // more, which ends the offer in game over.
        Assert.InRange(Play.Get<Image>("beforeGameOver/Panel/Loading/Bar").fillAmount, 0.3f, 0.4f);

        Play.Run("frames 250");

        Assert.False(Play.Find("beforeGameOver/Panel").activeSelf);
        Assert.True(Play.Find("GameOver/Panel").activeSelf);
    }

    [Fact]
    public void WatchedVideoContinuesOnceAndASkippedOneGivesNothing()
    {
        StartWithScoreTen();
        Play.Run("ball Bottom");
        Vector3 netPos = Play.Find("Basket Selected/NetContrainer/Net").transform.position;
        // The ball is moved far away so that the check below shows the continue putting it back on
        // the selected basket's net.
        Play.Find("Ball").transform.position = new Vector3(0, -6, 0);
        try
        {
            // A skipped video gives nothing and keeps the offer open; the finally block restores
            // Finished for the tests that follow.
            Advertisement.nextResult = ShowResult.Skipped;
            Play.Run("call beforeGameOver onRequestVideo");
            Assert.True(Play.Find("beforeGameOver/Panel").activeSelf);

            Advertisement.nextResult = ShowResult.Finished;
            Play.Run("call beforeGameOver onRequestVideo");
        }
        finally
        {
            Advertisement.nextResult = ShowResult.Finished;
        }
        Assert.False(Play.Find("beforeGameOver/Panel").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("is_continue"));
        Assert.True(netPos == Play.Find("Ball").transform.position);

        // is_continue is 1 now, so the second fall goes straight to game over with no offer.
        Play.Run("ball Bottom");
        Assert.False(Play.Find("beforeGameOver/Panel").activeSelf);
        Assert.True(Play.Find("GameOver/Panel").activeSelf);
    }

    [Fact]
    public void RestartReloadsTheSceneKeepingStarsAndHighScore()
    {
        StartWithScoreTen(() => PlayerPrefs.SetInt("num_stars", 3));
        Play.Run("ball Bottom", "call beforeGameOver onRequestVideo", "ball Bottom");
        GameObject manager = Play.Find("GameManager");

        // Restarting reloads the scene, so GameManager is a new object, while the stored stars and
        // high score survive and the score and continue flag are reset.
        Play.Run("call GameOver restartGame");

        Assert.NotSame(manager, Play.Find("GameManager"));
        Assert.Equal(0, PlayerPrefs.GetInt("score_point"));
        Assert.Equal(0, PlayerPrefs.GetInt("is_continue"));
        Assert.Equal(10, PlayerPrefs.GetInt("high_score_point"));
        Assert.Equal(3, PlayerPrefs.GetInt("num_stars"));
        Assert.False(Play.Find("GameOver/Panel").activeSelf);
        // After the restart the score is 0, and a fall goes straight to game over.
        Play.Run("call GameManager startGame", "ball Bottom");
        Assert.True(Play.Find("GameOver/Panel").activeSelf);
    }

    [Fact]
    public void InterstitialComesAfterTwoDeathsUnlessAdsAreBoughtOff()
    {
        // number_death starts at 1, so this run's death makes it 2, and the restart then shows the
        // interstitial and deletes the counter.
        StartWithScoreTen(() => PlayerPrefs.SetInt("number_death", 1));
        Play.Run("ball Bottom", "call beforeGameOver noThankPress");
        Assert.Equal(2, PlayerPrefs.GetInt("number_death"));

        string output = Play.Run("call GameOver restartGame");

        Assert.Contains("Interstitial shown", output);
        Assert.False(PlayerPrefs.HasKey("number_death"));

        output = Play.Start(() =>
        {
            PlayerPrefs.SetInt("number_death", 2);
            PlayerPrefs.SetInt("noads", 0);
        });
        // With noads set to 0, a start with two stored deaths shows no interstitial.
        Assert.DoesNotContain("Interstitial shown", output);
    }

    [Fact]
    public void VideosGiveTwentyFiveStars()
    {
        Play.Start();
        // Each video gives 25 stars: 25 from the game-over screen, then 25 more from the star
        // shop, for 50.
        Play.Run("call GameManager startGame", "call GameOver OnVideoButtonPressed");
        Assert.Equal("Canvas/StarPoint/Number: active \"25\"", Shown("Canvas/StarPoint/Number"));

        Play.Run("call StarShop onShowVideo");
        Assert.Equal(50, PlayerPrefs.GetInt("num_stars"));
    }
}
