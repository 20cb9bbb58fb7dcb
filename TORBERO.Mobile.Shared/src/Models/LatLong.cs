/*
 * Mutable coordinate pair stored as doubles.
 */
namespace TORBERO.Mobile.Shared.Models
{
    public class LatLong
    {
        public double Latitude { set; get; }
        public double Longitude { get; set; }
    }
}
