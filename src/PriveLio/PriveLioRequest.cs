using UnityEngine;
using System.Net.Http;

namespace PriveLio
{
    public static class PriveLioRequest
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// HTTP GET: the body goes to the callback, or null when the request fails.
        /// </summary>
        public static void GET(string url, System.Action<string> callback = null)
        {
            string body = null;
            try
            {
                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                body = response.Content.ReadAsStringAsync().Result;
            }
            catch (System.Exception e)
            {
                Debug.LogError("PriveLioRequest.GET fail : " + url + " : " + e.GetBaseException().Message);
            }

            if (callback != null)
            {
                callback(body);
            }
        }
    } // class
} // namespace PriveLio
