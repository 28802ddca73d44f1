// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network here, so showing an ad
// prints one line in its place.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }
        public static bool allowPrecache { get; set; }
        public static void Initialize(string appId, bool testMode) => isInitialized = true;
        public static bool isReady() => isInitialized;
        public static void Show() => System.Console.WriteLine("Unity Ads: an ad was shown");
    }
}
