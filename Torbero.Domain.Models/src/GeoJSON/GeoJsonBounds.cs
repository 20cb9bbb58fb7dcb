/*
 * A box given by its north-east and south-west corner positions.
 */
namespace Torbero.Domain.Models.GeoJson
{
    public class GeoJsonBounds
    {
        public GeoJsonPosition NorthEast { get; set; }

        public GeoJsonPosition SouthWest { get; set; }
    }
}
