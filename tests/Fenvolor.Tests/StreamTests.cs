/*
 * Runs xUnit checks on how stream start-up fills its arguments and how responses map to error
 * keys. Each stream check opens a dialog inside a using block and takes its auth object. It fills
 * the channel, calls GetRtmp with StartStreamArgs, and checks the returned flag, the args and the
 * channel's config. The last check takes no dialog.
 */
using System;
using Fenvolor.ApiBase;
using SplitMediaLabs.Xsplit.AddinFramework;
using Xunit;

namespace Fenvolor.Tests
{
    public class StreamTests
    {
        [Fact]
        public void StartStreamKeepsAddressAndObfuscatedCopy()
        {
            using (var props = Dialog.Open())
            {
                var auth = props.Auth();
                auth.Password = "pw1";
                props.Channel.RtmpUrl = "rtmp://ingest.example/live?pass=pw1";
                props.Channel.StreamName = "game";
                var args = new StartStreamArgs { Channel = props.Channel };

                Assert.True(auth.GetRtmp(args));

                // Expects "inline" under rtmp_args and the address and name copied onto args. The
                // channel keeps a second address where the password value pw1 reads as ***.
                Assert.Equal("inline", args.Channel.RtmpConfig["rtmp_args"]);
                Assert.Equal("rtmp://ingest.example/live?pass=pw1", args.RtmpUrl);
                Assert.Equal("game", args.StreamName);
                Assert.Equal("rtmp://ingest.example/live?pass=***", props.Channel.RtmpConfig["RtmpUrlObf"]);
            }
        }

        [Fact]
        public void StartStreamWithoutAddressStopsSilentlyKeepingAnExistingException()
        {
            using (var props = Dialog.Open())
            {
                var auth = props.Auth();
                props.Channel.StreamName = "game";
                var silent = new StartStreamArgs { Channel = props.Channel };
                var existing = new Exception("ingest down");
                var failed = new StartStreamArgs { Channel = props.Channel, Exception = existing };

                // With no RtmpUrl set, both calls return false. Args without an exception get a
                // HandledException with an empty message, while an existing exception is kept as
                // the same object.
                Assert.False(auth.GetRtmp(silent));
                Assert.False(auth.GetRtmp(failed));

                Assert.IsType<HandledException>(silent.Exception);
                Assert.Equal("", silent.Exception.Message);
                Assert.Same(existing, failed.Exception);

                // A set address with a null StreamName still returns false.
                props.Channel.RtmpUrl = "rtmp://ingest.example/live";
                props.Channel.StreamName = null;
                Assert.False(auth.GetRtmp(new StartStreamArgs { Channel = props.Channel }));
            }
        }

        [Fact]
        public void ErrorKeyTellsApiFailureFromRejectedSignIn()
        {
            // A null response maps to the API error key, an unsuccessful one to the sign-in key,
            // and a successful one to null.
            Assert.Same(StringKey.msgAPIError, StringKey.GetErrorKey(null));
            Assert.Same(StringKey.msgOtherAuthenticationError, StringKey.GetErrorKey(new Response()));
            Assert.Null(StringKey.GetErrorKey(new Response { IsSuccessful = true }));
        }
    }
}
