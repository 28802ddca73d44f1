/*
 * Plays the main scene frame by frame through the example's helpers and checks movement,
 * obstacles, scoring, death and the death screen. Game.Fly taps every 27 frames, counting 60
 * frames a second, until a condition holds. Game.ClimbOut taps quickly until the run ends by
 * leaving the ring.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What a run does, through the example's MainScene.</summary>
public class RunTests
{
    static StateManager State => StateManager.MainInstance;
    static List<GameObject> Obstacles => HostLoop.objects.Where(o => o.name == "Obstacle(Clone)").ToList();

    [Fact]
    public void TapStartsTheRunAndHidesTapToStart()
    {
        Game.Launch("MainScene");
        Example.Wait(1);
        Assert.True(State.isPaused);
        Assert.Contains("TapToStartText: tap to start", Example.ScreenText());
        Example.Tap();
        Assert.False(State.isPaused);
        Assert.DoesNotContain("tap to start", Example.ScreenText());
    }

    [Fact]
    public void TapsClimbGravityPullsAndThePlayerCircles()
    {
        Game.Launch("MainScene");
        Example.Tap();
        Example.Wait(0.3f);
        float before = Game.Distance, turn = Game.Player.transform.eulerAngles.z;
        Example.Wait(0.1f);
        Assert.True(Game.Distance < before);
        // Without taps the player falls inward and turns, its z angle dropping by more than 5
        // degrees in 0.1 seconds.
        Assert.True(Game.Player.transform.eulerAngles.z < turn - 5);
        before = Game.Distance;
        Example.Tap();
        Example.Wait(0.1f);
        Assert.True(Game.Distance > before);
        // Regular taps over 20 seconds never lift the player beyond radius 3.35. One tap followed
        // by 3 seconds of falling ends the run.
        Assert.False(Game.Fly(() => Game.Distance > 3.35f, 20));

        Game.Launch("MainScene");
        Example.Tap();
        Example.Wait(3);
        Assert.True(State.isDead);
    }

    [Fact]
    public void SixObstaclesTurnAndTheirGapsAreReshapedAfterAPass()
    {
        Game.Launch("MainScene");
        List<GameObject> obstacles = Obstacles;
        Assert.Equal(6, obstacles.Count);
        for (int i = 0; i < 6; i++)
        {
            Vector3 p = obstacles[i].transform.position;
            // Obstacle i sits at angle i * 60 - 90 (for example -90, -30 and 30 for the first
            // three), at radius 2.05 with a height of 2.6.
            Assert.Equal(i * 60 - 90, obstacles[i].transform.eulerAngles.z, 3);
            Assert.Equal(2.05f, System.Math.Sqrt(p.x * p.x + p.y * p.y), 3);
            Assert.Equal(2.6f, obstacles[i].transform.localScale.y, 3);
        }
        Example.Wait(1);
        // Still paused before the first tap, so no obstacle has turned and every top part still
        // has zero height.
        Assert.Equal(-90, obstacles[0].transform.eulerAngles.z, 3);
        List<Transform> tops = obstacles.Select(o => o.transform.GetChild(0)).ToList();
        Assert.All(tops, t => Assert.Equal(0, t.localScale.y));
        Example.Tap();
        Assert.True(Game.Fly(() => tops.Any(t => t.localScale.y > 0), 3));
        Example.Wait(0.3f);
        Transform top = tops.First(t => t.localScale.y > 0), bottom = top.parent.GetChild(1);
        // The parts grow for a fixed 15 frames, so they may stop a little short of their sizes.
        Assert.InRange(top.localScale.y + bottom.localScale.y, 1 - 0.425f - 0.04f, 1 - 0.425f);
        // Each part is pinned to its own end of the unit-high obstacle: the top's upper edge at
        // 0.5 and the bottom's lower edge at -0.5, with the gap left between them.
        Assert.Equal(0.5f, top.localPosition.y + top.localScale.y / 2, 3);
        Assert.Equal(-0.5f, bottom.localPosition.y - bottom.localScale.y / 2, 3);

        float turn = obstacles[0].transform.eulerAngles.z;
        Example.Wait(1);
        // Obstacles turn 10 degrees a second and keep turning after death.
        Assert.Equal(turn + 10, obstacles[0].transform.eulerAngles.z, 3);
        State.Death();
        Example.Wait(1);
        Assert.Equal(turn + 20, obstacles[0].transform.eulerAngles.z, 3);
    }

    [Fact]
    public void EachGapPassedScoresAfterTheFirstLap()
    {
        Game.Launch("MainScene");
        GUIText label = GameObject.Find("ScoreText").guiText;
        List<Transform> tops = Obstacles.Select(o => o.transform.GetChild(0)).ToList();
        Example.Tap();
        Assert.True(Game.Fly(() => tops.All(t => t.localScale.y > 0), 8));
        Assert.Equal(0, ScoreManager.ScoreNum);
        Assert.Equal("0", label.text);
        // Once all six gaps are reshaped, the first lap is over and the score is still 0; the next
        // gap passed makes it 1.
        Assert.True(Game.Fly(() => ScoreManager.ScoreNum == 1, 4));
        // The label follows while the run is on; a part touched in the same pass ends it first.
        Assert.Equal(State.isDead ? "0" : "1", label.text);
    }

    [Fact]
    public void TouchingAPartOrLeavingTheRingEndsTheRunOnce()
    {
        Game.Launch("MainScene");
        Game.ClimbOut();
        Assert.True(State.isDead);
        Assert.True(Game.Distance > 3.35f);
        // Leaving the ring ends the run without the death sound. Touching a part plays the sound,
        // starts the particles on the player's second child and freezes the player where it is.
        Assert.Null(GameObject.Find("DeathSound(Clone)"));

        Game.Launch("MainScene");
        Example.Tap();
        Assert.True(Game.Fly(() => State.isDead, 40));
        Assert.NotNull(GameObject.Find("DeathSound(Clone)"));
        Assert.True(Game.Player.transform.GetChild(1).particleSystem.isPlaying);
        Vector3 p = Game.Player.transform.position;
        Example.Wait(1);
        Assert.Equal(p, Game.Player.transform.position);
        Assert.True(State.isPaused && State.isDead);
    }

    [Fact]
    public void DeathScreenFadesInThenShowsTheButtonsAndTheScoreBoard()
    {
        Game.Launch("MainScene");
        PlayerPrefs.SetInt("BestScore", 3);
        Game.ClimbOut();
        // The death screen is still empty 2.5 seconds after death and shows its buttons and
        // scoreboard by 3.5 seconds.
        Example.Wait(2.5f);
        Assert.Null(GameObject.Find("RestartButton"));
        Example.Wait(1);
        string screen = Example.ScreenText();
        foreach (string shown in new[] { "RestartButton: restart", "ExitButton: menu", "Score: 0", "Best: 3", "[ScoreBoardBackground]" })
            Assert.Contains(shown, screen);
        // A score of 0 under a saved best of 3 is not a new best, so it is drawn with green 0.36
        // and the best stays 3.
        Assert.Equal(0.36f, GameObject.Find("Score").guiText.color.g);
        Assert.Equal(3, ScoreManager.BestScore);
    }

    [Fact]
    public void RestartReplaysWithoutTheFadeAndMenuReturns()
    {
        Game.Launch("MainScene");
        Game.ClimbOut();
        Example.Wait(3.5f);
        Assert.True(Example.Tap("RestartButton"));
        Assert.Equal("MainScene", Application.loadedLevelName);
        // Restart reloads the main scene with the fade switched off, paused until a tap. Going
        // back to the menu switches the fade on again.
        Assert.True(FadeScript.disabled);
        Assert.True(State.isPaused && !State.isDead);

        Game.ClimbOut();
        Example.Wait(3.5f);
        Assert.True(Example.Tap("ExitButton"));
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.False(FadeScript.disabled);
    }
}
