// Stand-in for the host's SDK: a channel's settings and the arguments of a stream start.
using System;
using System.Collections.Generic;

namespace SplitMediaLabs.Xsplit.AddinFramework
{
    public class ChannelSettings
    {
        public string RtmpUrl { get; set; }
        public string StreamName { get; set; }
        public string Description { get; set; }
        public int Delay { get; set; }
        public bool IsPreInstalled { get; set; }
        public string CodecCommands { get; set; }
        public Dictionary<string, string> RtmpConfig { get; private set; } = new Dictionary<string, string>();

        public void SetRtmpConfig(string key, string value)
        {
            RtmpConfig[key] = value;
        }

        public ChannelSettings Clone()
        {
            var copy = (ChannelSettings)MemberwiseClone();
            copy.RtmpConfig = new Dictionary<string, string>(RtmpConfig);
            return copy;
        }

        /// <summary>Takes every setting of the other channel but whether this one is pre-installed.</summary>
        public void CopyFrom2(ChannelSettings other)
        {
            RtmpUrl = other.RtmpUrl;
            StreamName = other.StreamName;
            Description = other.Description;
            Delay = other.Delay;
            CodecCommands = other.CodecCommands;
            RtmpConfig = new Dictionary<string, string>(other.RtmpConfig);
        }
    }

    public class StartStreamArgs
    {
        public ChannelSettings Channel { get; set; }
        public string RtmpUrl { get; set; }
        public string StreamName { get; set; }
        public Exception Exception { get; set; }
    }

    /// <summary>An error already handled: the host shows its message, if any, and stops.</summary>
    public class HandledException : Exception
    {
        public HandledException(string message) : base(message)
        { }
    }
}
