/*
 * Supplies the credential check and channel lookup for the service. GetChannels asks the API for
 * the account's channel and caches its RTMP address, stream name, description and allowed
 * qualities on Channel. GetRtmp later reads that cache back. Failures are reported through the
 * owning FenvolorProps, which shows an error box only when its port 443 check passes.
 */
using System;
using System.Collections.Generic;

namespace Fenvolor
{
    using Fenvolor.ApiBase;
    using SplitMediaLabs.StreamingSdk;

    class FenvolorAuth : StreamAuth
    {
        string _apiDomain;
        private FenvolorProps ParentProps;
        /// <summary>
        /// Filled from the channel lookup; FenvolorProps trims the encoder's quality list with it.
        /// </summary>
        private IList<string> _AllowedQualities;

        public override string ApiDomain
        {
            get
            {
                // The host is worked out once from the API's address setting and cached, so later
                // reads skip the Uri parse.
                if (string.IsNullOrEmpty(_apiDomain))
                {
                    _apiDomain = new Uri(Api.BaseUrl).Host;
                }

                return _apiDomain;
            }
        }

        public FenvolorAuth(FenvolorProps parent)
        {
            ParentProps = parent;
        }

        internal IList<string> AllowedQualities
        {
            // A null list is replaced lazily by an empty array, so readers never get null back.
            get { return _AllowedQualities ?? (_AllowedQualities = new string[0]); }
            set { _AllowedQualities = value; }
        }

        public override bool CheckRtmp()
        {
            // Missing credentials fail at once, without a network call.
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
            {
                return false;
            }
            
            var res = Api.GetChannelInfo(Username, Password);
            return !ResponseHelper.IsNullOrUnsuccessful(res);
        }

        public override Dictionary<string, string> GetChannels()
        {
            // Starts from the base class's channels and adds at most one from the API; with no
            // credentials the base list is returned as is.
            var channels = base.GetChannels();
            
            if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
            {
                Response res = null;

                try
                {
                    res = Api.GetChannelInfo(Username, Password);
                    if (ResponseHelper.IsNullOrUnsuccessful(res))
                    {
                        // The error box appears only if the port check passes; true is passed as
                        // its prompt flag.
                        if (ParentProps.CheckPort443Int(true))
                        {
                            ShowError(res);
                        }
                    }
                    else
                    {
                        var channel = res.Channel;
                        
                        // add channel
                        channels.Add(channel.ChannelName, channel.ChannelUrl);
                        
                        // save channel info
                        Channel.RtmpUrl = channel.RtmpUrl;
                        Channel.StreamName = channel.StreamName;
                        Channel.Description = channel.ChannelDescription;
                        AllowedQualities = channel.AllowedQualities;
                    }
                }
                catch
                {
                    // Any throw in the try lands here, including a duplicate key from
                    // channels.Add. In that case res already passed the check, so GetErrorKey
                    // yields null and nothing is shown. If GetChannelInfo itself threw, res is
                    // still null.
                    if (ParentProps.CheckPort443Int(true))
                    {
                        ShowError(res);
                    }
                }
            }

            // An empty result is turned into null rather than an empty dictionary.
            return (channels.Count == 0) ? null : channels;
        }

        public override bool GetRtmp(out string rtmpUrl, out string streamName)
        {
            // Returns the values cached by GetChannels or by the stream-start overload; true only
            // when both are non-empty.
            rtmpUrl = Channel.RtmpUrl;
            streamName = Channel.StreamName;
            
            return !string.IsNullOrEmpty(rtmpUrl) && !string.IsNullOrEmpty(streamName);
        }

        public override bool GetRtmp(SplitMediaLabs.Xsplit.AddinFramework.StartStreamArgs streamArgs)
        {
            var result = base.GetRtmp(streamArgs);

            // After a successful base lookup, the RTMP args are set to inline and the resolved
            // address and stream name are copied into Channel. A copy of the URL with the password
            // masked is stored under its own config key.
            if (result)
            {
                streamArgs.Channel.SetRtmpConfig("rtmp_args", "inline");
            
                Channel.RtmpUrl = streamArgs.RtmpUrl;
                Channel.StreamName = streamArgs.StreamName;

                Channel.SetRtmpConfig("RtmpUrlObf", streamArgs.RtmpUrl.Replace(password, "***"));
            }
            else
            {
                // On failure the args always end up carrying an exception: an empty-message
                // HandledException is supplied if the base set none.
                if (streamArgs.Exception == null)
                {
                    // no error message
                    streamArgs.Exception = new SplitMediaLabs.Xsplit.AddinFramework.HandledException("");
                }
            }
            
            return result;
        }

        private void ShowError(Response response)
        {
            // A null key, as GetErrorKey returns for a successful response, shows nothing.
            var key = StringKey.GetErrorKey(response);

            if (key != null)
            {
                ParentProps.ShowError(key);
            }
        }
    }
}
