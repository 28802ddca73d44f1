/*
 * Wraps the Google Play Games social platform. Awake activates it and publishes this component as
 * mainInstance, and the public methods open the leaderboard and achievement screens, sign in or
 * out, and report scores and achievements. Score and achievement reports are skipped unless the
 * local user is authenticated. Failures are prepended to a text log that is drawn on screen only
 * in debug builds.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class PlayServices : MonoBehaviour
{
    public static PlayServices mainInstance;

    string _log;
    /// <summary>
    /// Each message goes in front, so the newest line shows first.
    /// </summary>
    string log
    {
        set
        {
            _log = value + "\n" + _log;
        }
    }

    public bool authenticated
    {
        get
        {
            return Social.Active.localUser.authenticated;
        }
    }

    bool gpsPlatformActivated;

    void Awake()
    {
        if (!gpsPlatformActivated)
        {
            // Activating makes PlayGamesPlatform the Social.Active used by the other methods here.
            PlayGamesPlatform.DebugLogEnabled = Debug.isDebugBuild;
            PlayGamesPlatform.Activate();
            mainInstance = this;
            gpsPlatformActivated = true;
        }
    }

    void BadAuth()
    {
        log = "Bad auth";
    }

    void UnsuccessScoreSending()
    {
        log = "Unsucess score sending";
    }

    public void OpenLeaderboard()
    {
        Social.Active.ShowLeaderboardUI();
    }

    public void OpenAchievments()
    {
        Social.Active.ShowAchievementsUI();
    }

    public void ReachAchive(string id)
    {
        if (!authenticated)
            return;

        Social.ReportProgress(id, 100f, delegate(bool success)
        {
            if (!success)
                log = "Unsuccess report achive: " + id;
        });
    }

    public void Auth()
    {
        try
        {
            Social.Active.localUser.Authenticate(delegate(bool authenticated)
            {
                // Success needs both the callback flag and the platform's own authenticated state,
                // and then AutoAuth is stored as 1.
                if (!(authenticated && this.authenticated))
                {
                    BadAuth();
                }
                else
                {
                    PlayerPrefs.SetInt("AutoAuth", 1);
                }
            });
        }
        catch(Exception e)
        {
            log = e.ToString();
        }
    }

    void OnGUI()
    {
        if (Debug.isDebugBuild)
            GUI.Label(new Rect(10, 10, Screen.width, Screen.height), _log);
    }

    public void SignOut()
    {
        if (!authenticated)
            return;

        (Social.Active as PlayGamesPlatform).SignOut();
        // Clears the AutoAuth flag that a successful Auth sets.
        PlayerPrefs.SetInt("AutoAuth", 0);
    }

    public void SendScore(int score)
    {
        if (!authenticated)
            return;
        
        // A failed report only adds a log line and is not retried.
        Social.Active.ReportScore(score, "YOUR_LEADERBOARD_ID", delegate(bool success)
        {
            if(!success)
                UnsuccessScoreSending();
        });
    }
}
