// Working replacement for the network's API server: answers the plug-in's channel requests for
// the accounts in accounts.json beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace Fenvolor.ApiServer
{
    public static class Program
    {
        /// <summary>Usage: ApiServer.exe PREFIX, e.g. http://127.0.0.1:443/liveid/xsplit/</summary>
        static void Main(string[] args)
        {
            Start(args[0], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.json"));
            Console.WriteLine("Listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string prefix, string accountsFile)
        {
            var accounts = new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(File.ReadAllText(accountsFile));
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            var channelPath = new Uri(prefix).AbsolutePath + "channel";
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        Answer(listener.GetContext(), channelPath, accounts);
                    }
                    catch (HttpListenerException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// A POST of username and password to the channel path gets that account's channel when the
        /// password is right, else an unsuccessful answer.
        /// </summary>
        static void Answer(HttpListenerContext context, string channelPath, List<Dictionary<string, object>> accounts)
        {
            var response = context.Response;
            if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != channelPath)
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }

            var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            var account = accounts.Find(a => (string)a["Username"] == form["username"]);
            var answer = new Dictionary<string, object> { { "IsSuccessful", false } };
            if (account != null && (string)account["Password"] == form["password"])
            {
                answer["IsSuccessful"] = true;
                answer["Channel"] = account["Channel"];
            }

            var body = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(answer));
            response.ContentType = "application/json";
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
