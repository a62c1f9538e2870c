/*
 * Polls the notification endpoint and, depending on the flags in the reply, opens the notice
 * board, starts the coupon flow, or both. GetNotification sends the "latest" marker stored in
 * PlayerPrefs, and CheckNotificasion parses the JSON reply into Data and writes the new marker
 * back.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

namespace PriveLio
{
    public static class Notify
    {
        /// <summary>
        /// bbs and coupon select the actions to run; latest is the marker saved when the notice
        /// board opens.
        /// </summary>
        public class Data
        {
            public bool coupon;
            public bool bbs;
            public string latest;
        }
        public static void GetNotification()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("gameid", string.Format("{0}", NativeInterface.GetBundleIdentifier()));
            dict.Add("uuid", string.Format("{0}", SystemInfo.deviceUniqueIdentifier));

            bool haskey = PlayerPrefs.HasKey("latest");
            if (false == haskey)
            {
                // With no stored marker the request sends 0.
                dict.Add("latest", string.Format("{0}", 0));
            }
            else
            {
                dict.Add("latest", string.Format("{0}", PlayerPrefs.GetString("latest")));
            }

            PriveLioRequest.GET("http://api.example/api/noti.php?data=" + WWWPriveLio.GetParametar(dict), delegate (string json)
            {
                if (!string.IsNullOrEmpty(json))
                {
                    CheckNotificasion(json);
                }
            });
        }

        public static void CheckNotificasion(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }

            Data temp = null;
            try
            {
                temp = JsonReader.Deserialize<Data>(json);
            }
            catch (JsonDeserializationException e)
            {
                int lineNo;
                int colNo;
                // Locates the parse error by line and column in the JSON text for the log.
                e.GetLineAndColumn(json, out lineNo, out colNo);

                Debug.LogError("JsonDeserializationException : " + e.Message + "  on " + typeof(Data).FullName + ".txt Line:" + lineNo + "  Col:" + colNo);
                return;
            }

            PriveLio.Diagnostics.Debugger.Assert(temp != null);

            if (temp.bbs == true)
            {
                Bbs.GetNotice();
                // The marker is saved only when bbs is set, so a reply with only coupon leaves the
                // previous value in place.
                PlayerPrefs.SetString("latest", temp.latest);
            }

            if (temp.coupon == true)
            {
                Coupon.GetCoupon();
            }
            return;
        }
    } // class
} // namespace PriveLio
