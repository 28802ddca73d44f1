using UnityEngine;
using System;

namespace GooglePlayGames  // Google Play Games plugin namespace
{
    /// <summary>
    /// Global constants used by the plugin to identify the app in the server.
    /// </summary>
    public static class GameInfo
    {
        public const string ApplicationId = "YOUR_APPLICATION_ID";
        public const string IosClientId = "__CLIENTID__";

        private const string UnescapedApplicationId = "APPID";
        private const string UnescapedIosClientId = "CLIENTID";

        public static bool ApplicationIdInitialized()
        {
            // ToEscapedToken("APPID") gives "__APPID__", assembled at run time; any other
            // ApplicationId counts as set.
            return !ApplicationId.Equals(ToEscapedToken(UnescapedApplicationId));
        }

        public static bool IosClientIdInitialized()
        {
            // With IosClientId as written, this returns false.
            return !IosClientId.Equals(ToEscapedToken(UnescapedIosClientId));
        }

        static string ToEscapedToken(String token)
        {
            return string.Format("__{0}__", token);
        }
    }
}
