using System;
using System.IO;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the example's scenes as the program does, and plays them.</summary>
static class Game
{
    static StringWriter output;

    /// <summary>What the service stand-ins printed since the last first launch.</summary>
    public static string Output => output.ToString();

    public static GameObject Player => GameObject.Find("Player");

    public static float Distance
    {
        get
        {
            Vector3 p = Player.transform.position;
            return (float)Math.Sqrt(p.x * p.x + p.y * p.y);
        }
    }

    /// <summary>A first launch: nothing saved, signed out.</summary>
    public static void Launch(string scene)
    {
        Console.SetOut(output = new StringWriter());
        PlayerPrefs.DeleteAll();
        Relaunch(scene);
    }

    /// <summary>A later launch: what earlier launches saved is kept, the sign-in is not.</summary>
    public static void Relaunch(string scene)
    {
        PlayGamesPlatform.Activate().SignOut();
        FadeScript.disabled = false;
        typeof(AdMgr).GetField("firstRun", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Reload(scene);
    }

    /// <summary>Loads the scene again in the same run of the game; returns what that printed.</summary>
    public static string Reload(string scene)
    {
        int seen = Output.Length;
        Example.Launch(scene);
        HostLoop.Frame();
        return Output.Substring(seen);
    }

    /// <summary>Taps every 27 frames, as "tap" then "wait 0.4" do, until the condition holds.</summary>
    public static bool Fly(Func<bool> condition, float seconds)
    {
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            if (condition())
                return true;
            if (frame % 27 == 0)
                HostLoop.Press(new Vector3(540, 960));
            else if (frame % 27 == 1)
                HostLoop.Release();
            HostLoop.Frame();
        }
        return condition();
    }

    /// <summary>Starts the run and taps fast until the player has left the ring.</summary>
    public static void ClimbOut()
    {
        for (int i = 0; i < 20 && !StateManager.MainInstance.isDead; i++)
            Example.Tap();
    }
}
