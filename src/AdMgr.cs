/*
 * Shows at most one Unity ad per run: on Start, if ads are supported and showAd is set, it
 * initializes the SDK when needed and shows an ad the first time one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdMgr : MonoBehaviour 
{
    public static bool showAd = true;
    private static bool firstRun = false;

	// Use this for initialization
	void Start () 
    {
        if (!Advertisement.isSupported || !showAd)
        {
            return;
        }
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", Debug.isDebugBuild);
            Advertisement.allowPrecache = true;
        }

        if (Advertisement.isReady() && !firstRun)
        {
            Advertisement.Show();
            firstRun = true;
        }
	}

}
