/*
 * One position: longitude, latitude and an optional altitude.
 */
namespace Torbero.Domain.Models.GeoJson
{
    public class GeoJsonPosition
    {
        public decimal Longitude { get; set; }
        public decimal Latitude { get; set; }
        public decimal? Altitude { get; set; }
    }
}
