/*
 * Checks geometry helpers. Polygons are read from flat comma-separated latitude,longitude lists
 * and tested for containing a point. Bounds and rectangles become "lng lat,lng lat" search
 * strings. GeoJSON polygons are read and written, and unknown enum text is read without failing.
 * The GeoJSON tests deserialize a Feature, inspect the ring and its bounds, then serialize the
 * geometry again.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Torbero.Domain.Models.Api;
using Torbero.Domain.Models.GeoJson;
using Torbero.Domain.Models.Geography;
using Xunit;
using Polygon = Torbero.Domain.Models.Geography.Polygon;

namespace Torbero.Tests.Domain
{
    public class GeographyTests
    {
        /// <summary>
        /// Values are latitude then longitude: first a 10 by 10 square, then a triangle, then a box
        /// around real coordinates.
        /// </summary>
        [Theory]
        [InlineData("0,0,0,10,10,10,10,0", 5, 5, true)]
        [InlineData("0,0,0,10,10,10,10,0", 15, 5, false)]
        [InlineData("0,0,0,10,10,10,10,0", 5, 15, false)]
        [InlineData("0,0,0,10,10,10,10,0", -5, 5, false)]
        [InlineData("0,0,10,5,0,10", 2, 5, true)]
        [InlineData("0,0,10,5,0,10", 8, 1, false)]
        [InlineData("47.7,-122.4,47.7,-122.2,47.5,-122.2,47.5,-122.4", 47.6f, -122.3f, true)]
        [InlineData("47.7,-122.4,47.7,-122.2,47.5,-122.2,47.5,-122.4", 47.6f, -122.5f, false)]
        public void PointInsideOrOutsidePolygon(string polygon, float lat, float lng, bool inside)
        {
            Assert.Equal(inside, new Polygon(polygon).IsCoordinateInPoly(new GeoPoint(lat, lng)));
        }

        [Fact]
        public void BadPolygonTextIsRejected()
        {
            // A non-numeric value throws the base Exception type, which Assert.Throws must match
            // exactly.
            Assert.Throws<Exception>(() => new Polygon("1,x,3,4"));
        }

        [Fact]
        public void BoundsAndPointsRoundTripAsSearchStrings()
        {
            var bounds = new Bounds { NorthLatitude = 37.9m, EastLongitude = -122.3m, SouthLatitude = 37.7m, WestLongitude = -122.5m };
            // Bounds list west-south then east-north, each with longitude before latitude.
            Assert.Equal("-122.5 37.7,-122.3 37.9", bounds.ToSearchString());
            // A 0.5 margin gives a box 1 degree wide whose string runs west-north to east-south,
            // unlike Bounds.
            var box = new GeoPoint(40f, -75f).ToContainingGeoRectangle(0.5m);
            Assert.Equal("-75.5 40.5,-74.5 39.5", box.ToSearchString());
            // Parsing the string and writing it again gives the same text.
            Assert.Equal(box.ToSearchString(), GeoRectangle.Parse(box.ToSearchString()).ToSearchString());
            Assert.Throws<ArgumentException>(() => new GeoPoint().ToContainingGeoRectangle(1m));
            Assert.False(new Bounds().IsSignificant());
            Assert.True(bounds.IsSignificant());
            // The corners come from the two points; rounding absorbs the float-to-decimal error.
            var b = new GeoPoint(47.5f, -122.4f).ToBounds(new GeoPoint(47.7f, -122.2f));
            Assert.Equal((47.7m, -122.2m), (Math.Round(b.NorthLatitude, 4), Math.Round(b.EastLongitude, 4)));
        }

        /// <summary>
        /// Four corners, longitude first as GeoJSON orders them, with the ring left open.
        /// </summary>
        const string Feature = "{\"type\":\"Feature\",\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[-122.4,47.7],[-122.2,47.7],[-122.2,47.5],[-122.4,47.5]]]}}";

        [Fact]
        public void GeoJsonPolygonReadsClosesAndWritesItselfBack()
        {
            var feature = JsonConvert.DeserializeObject<GeoJsonFeature>(Feature);
            var ring = feature.Geometry.Coordinates.Single().Coordinates;
            // Reading closes the ring by repeating the first point, so four corners give five
            // points.
            Assert.Equal(5, ring.Count);
            Assert.Equal(GeoJSONObjectType.Polygon, feature.Geometry.Type);
            var bounds = feature.Geometry.GetBounds();
            // Bounds are the ring's extreme latitudes and longitudes.
            Assert.Equal((47.7m, -122.2m, 47.5m, -122.4m), (bounds.NorthEast.Latitude, bounds.NorthEast.Longitude, bounds.SouthWest.Latitude, bounds.SouthWest.Longitude));
            var written = JObject.Parse(JsonConvert.SerializeObject(feature.Geometry));
            // Writing uses capitalized property names and emits the closed ring.
            Assert.Equal("[[[-122.4,47.7],[-122.2,47.7],[-122.2,47.5],[-122.4,47.5],[-122.4,47.7]]]", written["Coordinates"].ToString(Formatting.None));
            Assert.Equal("Polygon", (string)written["Type"]);
            // A polygon converts implicitly to a multipolygon whose first member is that polygon.
            MultiPolygon multi = feature.Geometry;
            Assert.IsAssignableFrom<Torbero.Domain.Models.GeoJson.Polygon>(multi.Coordinates[0]);
        }

        [Fact]
        public void GeoJsonPolygonReadsWholeNumberCoordinates()
        {
            var feature = JsonConvert.DeserializeObject<GeoJsonFeature>("{\"type\":\"Feature\",\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[-122,47],[-121.5,48.25],[-120.75,46.5],[-122,47]]]}}");
            var ring = feature.Geometry.Coordinates.Single().Coordinates;
            Assert.Equal((47m, -122m), (ring[0].Latitude, ring[0].Longitude));
            // Whole numbers parse too, and a ring already closed is not closed again, so four
            // points stay four.
            Assert.Equal(4, ring.Count);
        }

        [Fact]
        public void GeoJsonEmptyAndUnknownInputs()
        {
            Assert.Equal("[]", JObject.Parse(JsonConvert.SerializeObject(new Coordinate()))["Coordinates"].ToString(Formatting.None));
            // An empty point array is rejected when read.
            Assert.Throws<ArgumentException>(() => JsonConvert.DeserializeObject<GeoJsonFeature>("{\"geometry\":{\"coordinates\":[[[]]]}}"));
            Assert.Null(new Coordinate().GetBounds());
        }

        [Fact]
        public void UnknownEnumTextReadsAsUnknown()
        {
            // Unknown names and out-of-range numbers read as Unknown; names match regardless of
            // case, and 2 is Android's value.
            Assert.Equal(MobileOS.Unknown, JsonConvert.DeserializeObject<MobileOS>("\"Symbian\""));
            Assert.Equal(MobileOS.Android, JsonConvert.DeserializeObject<MobileOS>("\"android\""));
            Assert.Equal(MobileOS.Android, JsonConvert.DeserializeObject<MobileOS>("2"));
            Assert.Equal(MobileOS.Unknown, JsonConvert.DeserializeObject<MobileOS>("9"));
        }
    }
}
