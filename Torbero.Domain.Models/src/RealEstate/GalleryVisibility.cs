/*
 * How much of a gallery may be shown; Unknown is 0 and the default, and Prohibited is 3.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<GalleryVisibility>))]
    public enum GalleryVisibility
    {
        Unknown,
        FullGallery,
        MainPhotoOnly,
        Prohibited
    }
}
