/*
 * Groups an area feature, its center, its bounds and an optional listing id.
 */
namespace Torbero.Domain.Models.GeoJson
{
    public class GeoJsonGeography
    {
        public GeoJsonFeature Area { get; set; }

        public GeoJsonPosition Center { get; set; }

        public GeoJsonBounds Bounds { get; set; }

        public int? ListingId { get; set; }
    }
}
