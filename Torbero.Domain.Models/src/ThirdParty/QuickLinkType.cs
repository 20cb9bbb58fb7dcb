/*
 * Lists third-party quick-link vendors as an enum that Newtonsoft.Json serializes through the
 * TolerantEnumConverter named in its attribute.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.ThirdParty
{
    [JsonConverter(typeof(TolerantEnumConverter<QuickLinkType>))]
    public enum QuickLinkType
    {
        /// <summary>
        /// Unknown holds value zero, so an unset field defaults to it.
        /// </summary>
        Unknown,
        Bearprinting,
        Cloudcma,
        Erelocation,
        Getbuyside,
        Homespotter,
        Leadingre,
        Trendgraphix,
        Virtuance,
        Workman,
        Xpressdocs,
        Office365,
        ExceptionalHome,
        InternalPlus,
        SalesForce,
        AccessHomeClosing,
        HouseAmp
    }
}
