/*
 * Signs in against the replacement API server. A fresh instance of the class is made for each
 * test, and each one starts the server on a fixed loopback address, reading accounts.json beside
 * the test assembly. It points the plug-in at the server through FENVOLOR_API_URL, which
 * Api.BaseUrl reads on every request. Dispose closes the server. The tests cover the channel list
 * and details after a good sign-in, and which message follows a wrong password, a wrong API path
 * or a closed port. They also cover how OK and the bandwidth test depend on port 443, and that
 * CheckRtmp sends a request only when both credentials are set.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Fenvolor.Properties;
using XSplit.ControlLibrary;
using Xunit;

namespace Fenvolor.Tests
{
    /// <summary>Signs in against the API's replacement server, started for each test.</summary>
    public class SignInTests : IDisposable
    {
        /// <summary>
        /// Port 443 is used because the dialog's port check always dials 443. The server answers
        /// only prefix path plus "channel", which matches Api.BaseUrl plus "channel".
        /// </summary>
        const string ApiUrl = "http://127.0.0.1:443/liveid/xsplit/";
        readonly HttpListener server;

        public SignInTests()
        {
            // The variable is process-wide, so setting it here also restores it after tests that
            // changed it.
            Environment.SetEnvironmentVariable("FENVOLOR_API_URL", ApiUrl);
            server = ApiServer.Program.Start(ApiUrl, Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "accounts.json"));
        }

        public void Dispose()
        {
            // Once the listener is closed, the server's thread ends: IsListening turns false, or
            // GetContext throws an exception that the thread catches.
            server.Close();
        }

        [Fact]
        public void SignInListsTheAccountsChannelAndKeepsItsDetails()
        {
            using (var props = Dialog.Open())
            {
                props.SignIn("alice", "puck-2291");

                // The account has exactly one channel, and its details are copied onto the
                // dialog's channel as the fetch runs.
                Assert.Equal("Alice Hockey Live", Assert.Single(props.cboStreamChannel.Items));
                Assert.Equal("rtmp://ingest.sportsnetwork.example/live?user=alice&pass=puck-2291", props.Channel.RtmpUrl);
                Assert.Equal("alice-live", props.Channel.StreamName);
                Assert.Equal("Junior league hockey, every Saturday", props.Channel.Description);
                Assert.Equal(new[] { "Low", "Medium" }, props.ConfigureEncoding().Qualities());
                // A good sign-in shows no message at all.
                Assert.Null(frmMessageBox.LastText);
            }
        }

        [Fact]
        public void SignInFailureShowsItsErrorOnlyWithPort443Open()
        {
            using (var props = Dialog.Open())
            {
                props.SignIn("alice", "wrong");
                // A wrong password gets an answer whose IsSuccessful is false, so the generic
                // authentication error is expected.
                Assert.Equal(Resources.ResourceManager.GetString("msgOtherAuthenticationError"), frmMessageBox.LastText);
            }

            // The server answers any other path with an error status. HttpWebRequest raises that
            // as a WebException, so GetChannelInfo returns null and the API error is expected
            // instead. Port 443 is still open at this point.
            Environment.SetEnvironmentVariable("FENVOLOR_API_URL", "http://127.0.0.1:443/nothing/");
            using (var props = Dialog.Open())
            {
                props.SignIn("alice", "puck-2291");
                Assert.Equal(Resources.ResourceManager.GetString("msgAPIError"), frmMessageBox.LastText);
            }

            // Once the server is closed the port check fails first, so the port message appears
            // and no channel is listed.
            server.Close();
            using (var props = Dialog.Open())
            {
                props.SignIn("alice", "puck-2291");
                Assert.StartsWith("Port 443", frmMessageBox.LastText);
                Assert.Empty(props.cboStreamChannel.Items);
            }
        }

        [Fact]
        public void OkAndBandwidthTestGoAheadOnlyWithPort443OpenAndValidCredentials()
        {
            using (var props = Dialog.Open())
            {
                props.SignIn("bob", "corner-flag");
                props.btnBwTest.PerformClick();
                Assert.Equal("Bandwidth test started.", frmMessageBox.LastText);
                props.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, props.DialogResult);

                // LastText and DialogResult are cleared so that each assertion below sees only the
                // effect of the next click.
                server.Close();
                frmMessageBox.LastText = null;
                props.DialogResult = DialogResult.None;
                props.btnBwTest.PerformClick();
                Assert.StartsWith("Port 443", frmMessageBox.LastText);
                frmMessageBox.LastText = null;
                props.btnOK.PerformClick();
                Assert.StartsWith("Port 443", frmMessageBox.LastText);
                // OK leaves DialogResult at None, so the dialog would stay open.
                Assert.Equal(DialogResult.None, props.DialogResult);
            }
        }

        [Fact]
        public void CheckRtmpAsksTheApiOnlyWithBothCredentials()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // A listener on port 0 gets a free port. Pending then shows whether CheckRtmp
            // connected at all, since nothing answers HTTP there.
            Environment.SetEnvironmentVariable("FENVOLOR_API_URL", "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/");
            using (var props = Dialog.Open())
            {
                var auth = props.Auth();
                auth.Username = "alice";
                Assert.False(auth.CheckRtmp());
                // With only a username set, CheckRtmp returns false without opening a connection.
                Assert.False(probe.Pending());
                probe.Stop();

                // The probe is stopped and requests go back to the real server for the checks that
                // need an answer.
                Environment.SetEnvironmentVariable("FENVOLOR_API_URL", ApiUrl);
                auth.Password = "puck-2291";
                Assert.True(auth.CheckRtmp());
                auth.Password = "wrong";
                Assert.False(auth.CheckRtmp());
            }
        }
    }
}
