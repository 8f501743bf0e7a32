using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using Fenvolor.ApiBase;

namespace Fenvolor
{
    /// <summary>
    /// Client of the network's HTTP API.
    /// </summary>
    static class Api
    {
        public const string RegisterUrl = "https://www.sportsnetwork.example/register";

        /// <summary>Request timeout in milliseconds.</summary>
        public static int Timeout = 100000;

        /// <summary>The API's address: the setting FENVOLOR_API_URL, or the network's own.</summary>
        public static string BaseUrl
        {
            get
            {
                return Environment.GetEnvironmentVariable("FENVOLOR_API_URL")
                    ?? "https://api.sportsnetwork.example/liveid/xsplit/";
            }
        }

        /// <summary>
        /// Asks for the account's channel; null when the API cannot be reached or does not answer.
        /// </summary>
        public static Response GetChannelInfo(string username, string password)
        {
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "channel");
            request.Method = "POST";
            request.Timeout = Timeout;
            request.ContentType = "application/x-www-form-urlencoded";
            var body = Encoding.UTF8.GetBytes("username=" + Uri.EscapeDataString(username)
                + "&password=" + Uri.EscapeDataString(password));

            try
            {
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }

                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return new JavaScriptSerializer().Deserialize<Response>(reader.ReadToEnd());
                }
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
