/*
 * Checks the score rules by calling ScoreManager directly, and the scoreboard by forcing a death
 * in the main scene. The platform is signed in, so score posts and achievement reports appear in
 * Game.Output.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules a run rests on: the score's first lap and best score, the scoreboard's colours and thresholds.</summary>
public class RuleTests
{
    [Fact]
    public void FirstLapReadsZeroAndOnlyAHigherScoreIsSavedAndPosted()
    {
        Game.Launch("MenuScene");
        GooglePlayGames.PlayGamesPlatform.Activate().Authenticate(success => { });
        ScoreManager.Restart();
        ScoreManager.SaveScore();
        Assert.Equal(0, ScoreManager.BestScore);
        // The first six gaps make up the first lap and leave the score at "0". The seventh gives
        // 1, and the eighth gives 2, which becomes the best.
        for (int i = 0; i < 6; i++)
            ScoreManager.IncScore();
        Assert.Equal("0", ScoreManager.Score);
        ScoreManager.IncScore();
        Assert.Equal(1, ScoreManager.ScoreNum);
        ScoreManager.IncScore();
        ScoreManager.SaveScore();
        Assert.Equal(2, ScoreManager.BestScore);
        ScoreManager.Restart();
        ScoreManager.SaveScore();
        Assert.Equal(2, ScoreManager.BestScore);
        // Only the save of 2 beat the best, so exactly one score line was posted.
        Assert.Equal(1, Game.Output.Split("posted").Length - 1);
    }

    [Theory]
    [InlineData(0, 0.27f)]
    [InlineData(30, 1f)]
    public void ScoreBoardColoursTheScoreAndReportsItsThresholds(int best, float red)
    {
        Game.Launch("MainScene");
        PlayerPrefs.SetInt("BestScore", best);
        GooglePlayGames.PlayGamesPlatform.Activate().Authenticate(success => { });
        // 36 gaps minus the six-gap first lap shows 30, which reports the 5, 15 and 30
        // achievements but not 50. A saved best of 0 makes 30 a new best, drawn with red 0.27 and
        // posted; a best of 30 is only tied, so it is drawn with red 1 and not posted.
        for (int i = 0; i < 36; i++)
            ScoreManager.IncScore();
        StateManager.MainInstance.Death();
        Example.Wait(3.5f);
        GUIText shown = GameObject.Find("Score").guiText;
        Assert.Equal("30", shown.text);
        Assert.Equal(red, shown.color.r);
        Assert.Equal(best.ToString(), GameObject.Find("Best").guiText.text);
        Assert.Equal(30, ScoreManager.BestScore);
        Assert.Equal(best < 30, Game.Output.Contains("score 30 posted"));
        foreach (string threshold in new[] { "5", "15", "30" })
            Assert.Contains("YOUR_ACHIEVEMENT_ID_" + threshold + " reported", Game.Output);
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_50 reported", Game.Output);
    }
}
