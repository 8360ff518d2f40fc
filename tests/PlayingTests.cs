/*
 * Checks play after startGame: perfect shots and the streak they build, a shot that touches the
 * rim, stars and shields on the new baskets, the ball held in its own basket, passing the target's
 * separator, and the camera and reset back to the home screen. The "ball path" command drops the
 * ball onto the named object; the target's Net is a clean basket, and Hoop2 is the rim. After each
 * score the target becomes the selected basket, the old one is destroyed and a new target is made.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayingTests
{
    /// <summary>
    /// Landing in the target's net with no rim touch first counts as a perfect shot.
    /// </summary>
    const string TargetNet = "ball Basket Target/NetContrainer/Net";

    static void StartPlaying()
    {
        Play.Start(() =>
        {
            // Sound is on so that the "Sound:" lines are printed, and the theme index is 1 so that
            // new hoops use the hoop1_1 sprite.
            PlayerPrefs.SetInt("sound_enabled", 1);
            PlayerPrefs.SetInt("theme_index", 1);
        });
        Play.Run("call GameManager startGame");
    }

    [Fact]
    public void PerfectShotScoresAndMovesOnToANewTarget()
    {
        StartPlaying();
        GameObject oldSelected = Play.Find("Basket Selected");
        GameObject target = Play.Find("Basket Target");

        string output = Play.Run(TargetNet, "frames 5");

        Assert.Contains("Sound: perfect", output);
        Assert.Equal("1", Play.Get<Text>("Canvas/ParentGame/Score").text);
        Assert.Equal(1, PlayerPrefs.GetInt("score_point"));
        Assert.Equal(1, PlayerPrefs.GetInt("number_perfect"));
        Assert.True(Play.Find("Basket Selected/NetContrainer/Perfect").activeSelf);
        Assert.Same(target, Play.Find("Basket Selected"));
        // Assert.False uses Unity's bool conversion, which is false for a destroyed object, so
        // this checks that the old basket was removed.
        Assert.False(oldSelected);
        GameObject next = Play.Find("Basket Target");
        Assert.NotSame(target, next);
        float x = next.transform.position.x, y = next.transform.position.y;
        Assert.InRange(x, -2.8f, -0.4f);
        // The new target's height lies between the old target's Basket1 and Basket2 markers.
        Assert.InRange(y, target.transform.Find("Basket1").position.y, target.transform.Find("Basket2").position.y);
        Assert.Equal("hoop1_1", next.transform.Find("Hoop1").GetComponent<SpriteRenderer>().sprite.name);
        // The ball rests 0.5 below the new selected basket.
        Assert.Equal(Play.Find("Basket Selected").transform.position.y - 0.5f, Play.Find("Ball").transform.position.y, 3);
    }

    [Fact]
    public void PerfectStreakGrowsAndEndsOnARimTouch()
    {
        StartPlaying();
        // Two perfect shots score 1 + 2 = 3 and leave a streak of 2.
        Play.Run(TargetNet, "frames 2", TargetNet, "frames 2");
        Assert.Equal(2, PlayerPrefs.GetInt("number_perfect"));
        Assert.Equal(3, PlayerPrefs.GetInt("score_point"));
        Assert.Equal("x1", Play.Get<SpriteRenderer>("Basket Selected/NetContrainer/Score/number").sprite.name);

        // Touching the rim first ends the streak: the shot plays no_perfect, the streak key is
        // deleted and the score rises by only 1, to 4.
        string output = Play.Run("ball Basket Target/Hoop2", TargetNet);

        Assert.Contains("Sound: no_perfect", output);
        Assert.False(PlayerPrefs.HasKey("number_perfect"));
        Assert.Equal(4, PlayerPrefs.GetInt("score_point"));
        Assert.True(Play.Find("Basket Selected/NetContrainer/SmallCircle").activeSelf);
    }

    [Fact]
    public void EveryThirdBasketHasAStarAndMapMovesBringAShieldThatHidesWhenScored()
    {
        StartPlaying();
        Play.Run(TargetNet, TargetNet);
        Assert.False(Play.Find("Basket Target/Star").activeSelf);
        Play.Run(TargetNet);
        // The third score's new target carries a star, while the first two had none.
        Assert.True(Play.Find("Basket Target/Star").activeSelf);

        Play.Run(TargetNet);
        // After the fourth score the new target has a shield, and scoring in that basket disables
        // the shield's collider.
        Assert.Equal("wall1", Play.Get<SpriteRenderer>("Basket Target/Shields/shield").sprite.name);
        Play.Run(TargetNet);
        Assert.False(Play.Get<EdgeCollider2D>("Basket Selected/Shields/shield").enabled);
    }

    [Fact]
    public void BallInItsOwnBasketIsPulledToTheNetCentre()
    {
        StartPlaying();
        // This places the ball inside its own selected basket.
        Play.Find("Ball").transform.position = new Vector3(-1.4f, -2.7f, 0);

        Play.Run("ball Basket Selected/NetContrainer/Net");

        Play.Run("frames 3");
        // A ball dropped in its own net is pulled to NetCenter and scores nothing.
        Assert.True(Play.Find("Basket Selected/NetContrainer/Net/NetCenter").transform.position == Play.Find("Ball").transform.position);
        Assert.Equal("0", Play.Get<Text>("Canvas/ParentGame/Score").text);
    }

    [Fact]
    public void PassingTheTargetSeparatorAfterAScoreMovesOnWithTheBallInFlight()
    {
        StartPlaying();
        Play.Run(TargetNet, "frames 5");
        GameObject scored = Play.Find("Basket Selected");
        GameObject target = Play.Find("Basket Target");

        // Crossing the target's separator after a score moves on at once while the ball is still
        // in flight, and the score stays 1.
        Play.Run("ball Basket Target/NetContrainer/NetSeparator", "frames 2");

        Assert.True(Play.Find("Ball/Ball Trigger"));
        Assert.False(scored);
        Assert.Same(target, Play.Find("Basket Selected"));
        Assert.NotSame(target, Play.Find("Basket Target"));
        Assert.Equal(1, PlayerPrefs.GetInt("score_point"));

        // The next perfect shot adds 2, making 3, and the fall with that score goes straight to
        // game over.
        Play.Run(TargetNet, "frames 3", "ball Bottom", "frames 3");
        Assert.Equal("3", Play.Get<Text>("GameOver/Panel/YourScore").text);
    }

    [Fact]
    public void CameraFollowsTheBallUpAndEasesBackOnAHomeScreenReset()
    {
        StartPlaying();
        Transform camera = Play.Find("Main Camera").transform;
        Play.Run(TargetNet, "frames 30");
        Assert.True(camera.position.y > 0);

        GameObject manager = Play.Find("GameManager");
        // Going back to the home screen keeps the same GameManager, with no scene reload; within
        // 120 frames the camera has eased back to 0, and the baskets, ball, score and move count
        // are back at their starting values.
        Play.Run("call GameManager StartGameAtHomescene", "frames 120");

        Assert.Same(manager, Play.Find("GameManager"));
        Assert.InRange(camera.position.y, -0.01f, 0.01f);
        Assert.True(Play.Find("BasketPosStart").transform.position == Play.Find("Basket Selected").transform.position);
        Assert.True(Play.Find("BallPosStart").transform.position == Play.Find("Ball").transform.position);
        Assert.True(new Vector3(1.5f, 0.8f, 0) == Play.Find("Basket Target").transform.position);
        Assert.Equal("0", Play.Get<Text>("Canvas/ParentGame/Score").text);
        Assert.Equal(0, Play.Get<ScoreManager>("ScoreManager").getMove());
    }
}
