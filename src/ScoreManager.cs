/*
 * Holds the run's score in static state next to a doubled copy. The best score is kept in
 * PlayerPrefs, and new nonzero records go to the leaderboard.
 */
using UnityEngine;

public static class ScoreManager
{
    static int score;
    static int doublescore;
    public static int ScoreNum
    {
        get
        {
            // If the two copies disagree the score reads as 0, and a negative score also reads as
            // 0.
            if (doublescore / 2 != score)
                return 0;
            return Mathf.Clamp(score, 0, int.MaxValue);
        }
    }
    public static int BestScore
    {
        get
        {
            return PlayerPrefs.GetInt("BestScore", 0);
        }
    }
    public static string Score
    {
        get
        {
            return ScoreNum.ToString();
        }
    }

    public static void Restart()
    {
        // Starts below zero by the obstacle count. With a count of 3, four IncScore calls give a
        // ScoreNum of 1.
        score = -(int)ObstacleController.defaultObstaclesCount;
        doublescore = score * 2;
    }

    public static void SaveScore()
    {
        if (ScoreNum > BestScore)
        {
            PlayerPrefs.SetInt("BestScore", ScoreNum);
            if (ScoreNum != 0)
            {
                PlayServices.mainInstance.SendScore(ScoreNum);
            }
        }
    }

    public static void IncScore()
    {
        score++;
        doublescore += 2;
    }
}
