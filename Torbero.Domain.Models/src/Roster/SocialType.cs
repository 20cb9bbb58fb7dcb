using System;
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// The order differs from Crm.SocialType; obsolete members keep their slots for later values.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter<SocialType>))]
    public enum SocialType
    {
        Unknown = 0,
        Twitter,
        LinkedIn,
        Facebook,
        Instagram,
        [Obsolete]
        Tumblr,
        YouTube,
        /// <summary>
        /// Google has removed the ability to share Google+ via intent, so we no longer support it.
        /// </summary>
        [Obsolete]
        GooglePlus,
        Pinterest,
        Vimeo
    }
}
