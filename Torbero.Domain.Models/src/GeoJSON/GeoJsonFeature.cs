/*
 * A GeoJSON feature whose Type defaults to Feature and is written by name. Geometry holds the
 * Coordinate tree.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.GeoJson
{
    public class GeoJsonFeature
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public GeoJSONObjectType Type { get; set; } = GeoJSONObjectType.Feature;

        public Coordinate Geometry { get; set; }
    }
}
