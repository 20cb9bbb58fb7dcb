/*
 * Writes a Coordinate's child list as nested GeoJSON arrays of [lng, lat] pairs. WriteJson writes
 * null for a null value, lets WriteAsLineStrings handle polygon and multipolygon shapes, and
 * passes anything else to WriteDefault. Reading is switched off through CanRead, and ReadJson only
 * returns the existing value.
 */
using Torbero.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.GeoJson
{
    public partial class GeoJsonCoordianteConverter : JsonConverter
    {
        private bool WriteAsLineStrings(JsonWriter writer, object value)
        {
            var type = value.GetType();

            if (type.IsValueType)
                return false;

            if (type.IsEnum)
                return false;

            var valueList = value as IEnumerable<Coordinate>;
            if (valueList.IsNullOrEmpty())
                return false;

            // Polygons flagged as multipolygon members get one extra array level, polygon > ring >
            // [lng, lat], and only their line-string rings are written.
            var multiPolygons = valueList.Where(v => v.Type == GeoJSONObjectType.Polygon && v.ChildOfMultiPolygon).ToList();
            if (multiPolygons.Any())
            {
                writer.WriteStartArray();

                foreach (var child in multiPolygons)
                {
                    var createWith = child.Coordinates.Where(v => v.Type == GeoJSONObjectType.LineString).ToList();
                    WriteLineList(writer, createWith);
                }

                writer.WriteEndArray();
            }
            else
            {
                // Otherwise, a list with at least one line string is treated as a polygon's rings,
                // and every item is written as [[lng, lat], ...]. Lists of bare points or of
                // unflagged polygons return false.
                var lineString = valueList.Where(v => v.Type == GeoJSONObjectType.LineString).ToList();
                if (lineString.IsNullOrEmpty())
                    return false;

                WriteLineList(writer, valueList);
            }

            return true;
        }

        private static void WriteLineList(JsonWriter writer, IEnumerable<Coordinate> valueList)
        {
            writer.WriteStartArray();

            foreach (var value in valueList)
            {
                writer.WriteStartArray();

                foreach (var child in value.Coordinates)
                {
                    writer.WriteStartArray();
                    // Longitude comes before latitude, matching the order the Coordinate
                    // constructor reads.
                    writer.WriteValue(child.Longitude);
                    writer.WriteValue(child.Latitude);
                    writer.WriteEndArray();
                }

                writer.WriteEndArray();
            }
            writer.WriteEndArray();
        }

        public override bool CanRead => false;

        public override bool CanWrite => true;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return existingValue;
        }


        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            if (WriteAsLineStrings(writer, value))
                return;

            WriteDefault(writer, value);
        }

        /// <summary>
        /// Accepts every type. WriteJson itself decides which shapes it writes as line strings.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }
    }
}
