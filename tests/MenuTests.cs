/*
 * Drives the menu scene through the example's launch helpers and checks what it shows and prints.
 * Each test starts with Game.Launch, which clears saved preferences, the captured output and the
 * Play Games sign-in, so no test sees another's saved state. Relaunch keeps preferences, and
 * Reload also keeps the sign-in. Signing in always succeeds, and the platform keeps scores and
 * achievements only while signed in; the leaderboard and achievement checks rest on that.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>What the menu does, through the example's MenuScene.</summary>
public class MenuTests
{
    [Fact]
    public void PlayFadesTheScreenOutThenLoadsMainScene()
    {
        Game.Launch("MenuScene");
        Assert.True(Example.Tap("PlayButton"));
        Assert.NotNull(GameObject.Find("Fade"));
        // At 0.3 seconds the fade is still running, so the menu is still loaded; by 1.3 seconds
        // the main scene has replaced it.
        Example.Wait(0.3f);
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Example.Wait(1);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void ExitIconQuits()
    {
        Game.Launch("MenuScene");
        // A tap that hits no control must not quit the game.
        Example.Tap();
        Assert.False(HostLoop.quit);
        Assert.True(Example.Tap("ExitIcon"));
        Assert.True(HostLoop.quit);
    }

    [Fact]
    public void AuthButtonTogglesSignInAndTheNextLaunchFollows()
    {
        Game.Launch("MenuScene");
        GUITexture button = GameObject.Find("AuthButton").guiTexture;
        Texture normal = button.texture;
        Rect r = button.GetScreenRect();
        // Presses one pixel inside the button's screen rectangle, then releases, to check that the
        // pressed texture shows only while the button is held.
        HostLoop.Press(new Vector3(r.x + 1, r.y + 1));
        HostLoop.Frame();
        Assert.Equal("pressed", button.texture.name);
        HostLoop.Release();
        HostLoop.Frame();
        Assert.Same(normal, button.texture);
        Assert.Contains("Play Games: signed in", Game.Output);
        Assert.Equal("sign out", GameObject.Find("AuthText").guiText.text);

        // Relaunch signs the platform out, so being signed in afterwards means the game restores
        // the choice from what launches keep. Signing out is carried to the next launch the same
        // way.
        Game.Relaunch("MenuScene");
        Assert.True(PlayServices.mainInstance.authenticated);
        Example.Tap("AuthButton");
        Assert.False(PlayServices.mainInstance.authenticated);
        Assert.Equal("sign in", GameObject.Find("AuthText").guiText.text);
        Game.Relaunch("MenuScene");
        Assert.False(PlayServices.mainInstance.authenticated);
    }

    [Fact]
    public void LeaderboardAndAchievementsShowOnlyWhileSignedIn()
    {
        Game.Launch("MenuScene");
        // Reports made while signed out are dropped by the platform, so the 2000 score and the 100
        // achievement never appear later.
        PlayServices.mainInstance.SendScore(2000);
        PlayServices.mainInstance.ReachAchive("YOUR_ACHIEVEMENT_ID_100");
        Assert.False(Example.Tap("LeaderboardButton"));
        Example.Tap("AuthButton");
        PlayServices.mainInstance.SendScore(1000);
        PlayServices.mainInstance.ReachAchive("YOUR_ACHIEVEMENT_ID_50");

        Assert.True(Example.Tap("LeaderboardButton"));
        Assert.Contains("YOUR_LEADERBOARD_ID best 1000", Game.Output);
        Assert.True(Example.Tap("AchievementsButton"));
        Assert.Contains("YOUR_ACHIEVEMENT_ID_50", Game.Output);
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_100", Game.Output);
        Example.Tap("AuthButton");
        Assert.False(Example.Tap("LeaderboardButton"));
        Assert.False(Example.Tap("AchievementsButton"));
    }

    [Fact]
    public void FirstLaunchAchievementIsReportedOnce()
    {
        Game.Launch("MenuScene");
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID reported", Game.Output);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstStart", 0));

        PlayerPrefs.DeleteAll();
        // With preferences cleared and the platform signed in, the next load reports the
        // first-start achievement. The load after it finds FirstStart saved again and reports
        // nothing.
        PlayGamesPlatform.Activate().Authenticate(success => { });
        Assert.Contains("achievement YOUR_ACHIEVEMENT_ID reported", Game.Reload("MenuScene"));
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID reported", Game.Reload("MenuScene"));
    }

    [Fact]
    public void AdIsShownWhenTheMenuFirstStarts()
    {
        Game.Launch("MenuScene");
        Assert.Contains("Unity Ads: an ad was shown", Game.Output);
        // Reload stays in the same run, so the ad printed on the first load is not printed again.
        Assert.DoesNotContain("ad was shown", Game.Reload("MenuScene"));
    }

    [Fact]
    public void DressingFollowsTheScreenAndTime()
    {
        int birds = 0;
        // The bird appears on some launches and not on others, so over 50 launches the count lies
        // strictly between 0 and 50.
        for (int i = 0; i < 50; i++)
        {
            Game.Launch("MenuScene");
            birds += GameObject.Find("Bird") ? 1 : 0;
        }
        Assert.InRange(birds, 1, 49);
        // Sizes follow the screen: 1080 / 5 = 216 for the play text's font, and 1920 / 10 = 192
        // for the exit icon's width.
        Assert.Equal(1080 / 5, GameObject.Find("PlayButton").guiText.fontSize);
        Assert.Equal(1920 / 10f, GameObject.Find("ExitIcon").guiTexture.pixelInset.width);
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        Example.Wait(1);
        Color first = camera.backgroundColor;
        Example.Wait(3);
        Assert.NotEqual(first, camera.backgroundColor);

        Game.Launch("MainScene");
        Assert.NotNull(GameObject.Find("Fade"));
        Example.Wait(1.5f);
        Assert.Null(GameObject.Find("Fade"));
    }

    [Fact]
    public void GameInfoHasTheApplicationIdOnly()
    {
        Assert.True(GameInfo.ApplicationIdInitialized());
        Assert.False(GameInfo.IosClientIdInitialized());
    }
}
