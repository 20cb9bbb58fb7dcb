/*
 * Kinds of listing media; Unknown is -1, so PropertyImage is 0 and the default, and VideoEmbed is
 * 7.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.RealEstate.Media
{
    [JsonConverter(typeof(TolerantEnumConverter<MediaType>))]
    public enum MediaType
    {
        Unknown = -1,
        PropertyImage,
        BrokerImage,
        OfficeImage,
        DesignationLogo,
        WebLink,
        MlsLogoIcon,
        VideoLink,
        VideoEmbed
    }
}
