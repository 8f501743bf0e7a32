// Stand-in for the host's SDK: the sign-in base class a channel plug-in derives from.
using System.Collections.Generic;
using SplitMediaLabs.Xsplit.AddinFramework;

namespace SplitMediaLabs.StreamingSdk
{
    public class StreamAuth
    {
        protected string password;
        ChannelSettings channel;

        public string Username { get; set; }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public virtual string ApiDomain
        {
            get { return null; }
        }

        public ChannelSettings Channel
        {
            get { return channel ?? (channel = new ChannelSettings()); }
            set { channel = value; }
        }

        public virtual bool CheckRtmp()
        {
            return true;
        }

        public virtual Dictionary<string, string> GetChannels()
        {
            return new Dictionary<string, string>();
        }

        public virtual bool GetRtmp(out string rtmpUrl, out string streamName)
        {
            rtmpUrl = streamName = null;
            return false;
        }

        public virtual bool GetRtmp(StartStreamArgs streamArgs)
        {
            string rtmpUrl, streamName;
            var result = GetRtmp(out rtmpUrl, out streamName);
            streamArgs.RtmpUrl = rtmpUrl;
            streamArgs.StreamName = streamName;
            return result;
        }
    }
}
