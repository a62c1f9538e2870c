/*
 * Opens the support question-and-answer page in the native web view; it builds the same data
 * parameter as the notice board but adds the bundle version.
 */
using UnityEngine;

namespace PriveLio
{
    public static class Contact
    {
        /// <summary>
        /// contact페이지를 연다. 
        /// </summary>
        public static void Show()
        {
            System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
            dict.Add("gameid", string.Format("{0}", NativeInterface.GetBundleIdentifier()));
            dict.Add("uuid", string.Format("{0}", SystemInfo.deviceUniqueIdentifier));
            dict.Add("version", string.Format("{0}", NativeInterface.GetBundleVersion()));

            // All three values travel inside the single data query value.
            string url = "http://support.example/support/qna.php?data=" + WWWPriveLio.GetParametar(dict);
            NativeInterface.ShowWebPage(url);
        }
    } // class
} // namespace
