/*
 * Shape of a GeoJSON polygon as a type tag plus a list of Coordinate values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.GeoJson {
    // http://geojson.org/geojson-spec.html#feature-collection-objects

    public interface Polygon {

        /// <summary>
        /// Newtonsoft writes the tag by member name, such as "Polygon", rather than 4.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        GeoJSONObjectType Type { get; set; }

        IList<Coordinate> Coordinates { get; set; }
    }
}
