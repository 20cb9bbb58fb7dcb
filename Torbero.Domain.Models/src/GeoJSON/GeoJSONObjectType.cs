/*
 * Subset of GeoJSON types whose numbers match positions in GeoJsonObjectType, such as Polygon at
 * 4, so casting between the two keeps the name.
 */
using System.Text.Json.Serialization;
using Torbero.Domain.Models.Json;
using Torbero.Domain.Models.Consumer;

namespace Torbero.Domain.Models.GeoJson
{
    [JsonConverter(typeof(TolerantEnumConverter<SubscriptionType>))]
    public enum GeoJSONObjectType {
        Unknown = -1,
        LineString = 2,
        Point = 0,
        Polygon = 4,
        MultiPolygon = 5,
        Feature = 7
    }
}
