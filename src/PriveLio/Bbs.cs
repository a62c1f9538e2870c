/*
 * Opens the support notice board page in the native web view, passing this app's bundle identifier
 * and the device's unique identifier through WWWPriveLio.GetParametar as one data query parameter.
 */
using UnityEngine;

namespace PriveLio
{
    public static class Bbs
    {
        public static void GetNotice()
        {
            System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
            dict.Add("gameid", string.Format("{0}", NativeInterface.GetBundleIdentifier()));
            dict.Add("uuid", string.Format("{0}", SystemInfo.deviceUniqueIdentifier));
            string url = "http://support.example/support/bbs.php?data=" + WWWPriveLio.GetParametar(dict);
            NativeInterface.ShowWebPage(url);
        }
    } // class
} // namespace 
