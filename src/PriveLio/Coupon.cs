/*
 * Fetches pending coupon rewards for this device, runs them through Rpc, then reports the handled
 * reward ids to coupon_update. GetCoupon drives the chain asynchronously: the coupon_info response
 * goes to Rpc.RunRpc, whose callback hands the collected ids to UseCoupon. GetItem converts a
 * string count and credits the wallet.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

namespace PriveLio
{
    public static class Coupon
    {
        public static void GetCoupon()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("gameid", string.Format("{0}", NativeInterface.GetBundleIdentifier()));
            dict.Add("uuid", string.Format("{0}", SystemInfo.deviceUniqueIdentifier));
            dict.Add("version", string.Format("{0}", NativeInterface.GetBundleVersion()));
            PriveLioRequest.GET("http://api.example/api/coupon_info.php?data=" + WWWPriveLio.GetParametar(dict), delegate (string run)
            {
                // An empty or null response means no coupons, so nothing is run or reported.
                if (string.IsNullOrEmpty(run))
                {
                    return;
                }

                Rpc.RunRpc(run, delegate (List<string> ids)
                {
                    UseCoupon(ids);
                });
            });
        }

        public static void UseCoupon(List<string> ids)
        {
            string temp = string.Empty;
            // Joins the ids with commas, e.g. ["3","8"] gives "3,8"; an empty list sends an empty
            // id.
            for (int i = 0; i < ids.Count; i++)
            {
                if (i != 0)
                {
                    temp += ",";
                }

                temp += ids[i];
            }

            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("publickey", string.Format("{0}", Context.BMPlatform.appID));
            dict.Add("uuid", string.Format("{0}", SystemInfo.deviceUniqueIdentifier));
            dict.Add("id", string.Format("{0}", temp));

            PriveLioRequest.GET("http://api.example/api/coupon_update.php?data=" + WWWPriveLio.GetParametar(dict));
        }

        public static void GetItem(string itemId, string count)
        {
            int icount = 0;
            try
            {
                // For example "3" gains 3 of itemId; a non-numeric count throws, is logged, and
                // nothing is gained.
                icount = System.Convert.ToInt32(count);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex);
                return;
            }

            PriveLio.Wallet.Gain(itemId, icount);
            return;
        }
    } // class 
} // namespace PriveLio
