/*
 * ScoreManager tracks the score and the move count. resetScore zeroes the score and its display
 * but leaves move and isPerfect, which setMove and setIsPerfect set directly.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps this game's score and moves; the score also goes to the score_point preference.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public Text scoreText;
    private int score;
    private int move;
    private bool isPerfect;

    /// <summary>
    /// From a fresh start, ScoreUp(true, 2) then ScoreUp(false, 1) gives score 3 and move 2.
    /// </summary>
    public void ScoreUp(bool isPerfect, int points)
    {
        this.isPerfect = isPerfect;
        score += points;
        move++;
        PlayerPrefs.SetInt("score_point", score);
        scoreText.text = score.ToString();
    }

    public void setIsPerfect(bool isPerfect)
    {
        this.isPerfect = isPerfect;
    }

    public void setMove(int move)
    {
        this.move = move;
    }

    public int getMove()
    {
        return move;
    }

    public void resetScore()
    {
        score = 0;
        PlayerPrefs.SetInt("score_point", 0);
        scoreText.text = "0";
    }
}
