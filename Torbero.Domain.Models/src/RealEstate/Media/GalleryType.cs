/*
 * Gallery sources for listing media; Unknown is 0 and the default, then alphabetical up to YouTube
 * at 4.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.RealEstate.Media
{
    [JsonConverter(typeof(TolerantEnumConverter<GalleryType>))]
    public enum GalleryType
    {
        Unknown,
        Matterport,
        Photo,
        Vimeo,
        YouTube
    }
}
