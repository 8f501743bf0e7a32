/*
 * Defines the fixed set of localization keys the form looks up, and maps an API response to the
 * error key to show.
 */
namespace Fenvolor
{
    using System;
    using Fenvolor.ApiBase;

    class StringKey : TypeSafeStringEnum
    {
        // Strongly typed labels
        public static readonly StringKey lblChannelPageLink =
               new StringKey("lblChannelPageLink");
        public static readonly StringKey msgAPIError =
               new StringKey("msgAPIError");
        public static readonly StringKey msgInvalidPasswordError =
               new StringKey("msgInvalidPasswordError");
        public static readonly StringKey msgOtherAuthenticationError =
               new StringKey("msgOtherAuthenticationError");
        public static readonly StringKey msgPasswordEmpty =
               new StringKey("msgPasswordEmpty");
        public static readonly StringKey msgUnregisteredError =
               new StringKey("msgUnregisteredError");
        public static readonly StringKey msgUsernameEmpty =
               new StringKey("msgUsernameEmpty");

        /// <summary>
        /// A null response gives msgAPIError, and any other response the helper flags gives
        /// msgOtherAuthenticationError. Otherwise null comes back, which ShowError treats as
        /// nothing to show.
        /// </summary>
        public static StringKey GetErrorKey(Response response)
        {
            StringKey key = null;
            
            if (ResponseHelper.IsNullOrUnsuccessful(response))
            {
                key = (response == null) ? msgAPIError : msgOtherAuthenticationError;
            }

            return key;
        }

        /// <summary>
        /// Private, so the static fields above are the only instances.
        /// </summary>
        private StringKey(String key) : base(key)
        { }
    }
}
