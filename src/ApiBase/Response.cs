using System.Collections.Generic;

namespace Fenvolor.ApiBase
{
    /// <summary>
    /// The API's answer to a channel request: whether the sign-in succeeded, and the account's
    /// channel when it did.
    /// </summary>
    public class Response : IResponse
    {
        public bool IsSuccessful { get; set; }

        public ChannelInfo Channel { get; set; }
    }

    public class ChannelInfo
    {
        public string ChannelName { get; set; }
        public string ChannelUrl { get; set; }
        public string RtmpUrl { get; set; }
        public string StreamName { get; set; }
        public string ChannelDescription { get; set; }
        public IList<string> AllowedQualities { get; set; }
    }

    public static class ResponseHelper
    {
        public static bool IsNullOrUnsuccessful(IResponse response)
        {
            return response == null || !response.IsSuccessful;
        }
    }
}
