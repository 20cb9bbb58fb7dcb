/*
 * Full list of GeoJSON object types in ordinal order, Point 0 to FeatureCollection 8;
 * GeoJSONObjectType reuses these numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.GeoJson
{
    public enum GeoJsonObjectType
    {
        Point,
        MultiPoint,
        LineString,
        MultiLineString,
        Polygon,
        MultiPolygon,
        GeometryCollection,
        Feature,
        FeatureCollection
    }
}
