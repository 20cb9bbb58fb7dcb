/*
 * Shape of a GeoJSON multipolygon: its object type, which Newtonsoft writes as the enum name, and
 * its list of coordinates.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.GeoJson {

    public interface MultiPolygon {

        [JsonConverter(typeof(StringEnumConverter))]
        GeoJSONObjectType Type { get; set; }

        /// <summary>
        /// One polygon per entry.
        /// </summary>
        IList<Coordinate> Coordinates { get; set; }
    }
}
