/*
 * Opens a profile by passing an Android package name, an app URI and a web URL fallback, each
 * built from the profile name, to ApplicationExtensions.MakeExternalIntent.
 */
using UnityEngine;

namespace peldador.Utils
{
    public static class TwitterExtensions
    {
        public static void OpenProfilePage(string profileName)
        {
            ApplicationExtensions.MakeExternalIntent("com.twitter.android", string.Format("twitter://user?screen_name={0}", profileName), string.Format("https://twitter.com/#!/{0}", profileName));
        }
    }
}
