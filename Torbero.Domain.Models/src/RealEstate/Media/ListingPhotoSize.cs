/*
 * Photo sizes with explicit values from Unknown 0 to Original 3; Unknown is the default.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.RealEstate.Media
{
    [JsonConverter(typeof(TolerantEnumConverter<ListingPhotoSize>))]
    public enum ListingPhotoSize
    {
        Unknown = 0,
        ThumbNail = 1,
        Medium = 2,
        Original = 3
    }
}
