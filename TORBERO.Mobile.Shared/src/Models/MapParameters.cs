/*
 * Map view given as a decimal center plus bounding edges (north and south latitudes, east and west
 * longitudes) and a float zoom level.
 */
using Torbero.Domain.Models.Geography;
using Torbero.Domain.Models.Search;

namespace TORBERO.Mobile.Shared.Models
{
    public class MapParameters
    {
        public decimal CenterLatitude { set; get; }
        public decimal CenterLongitude { set; get; }
        public decimal NorthLatitude { set; get; }
        public decimal SouthLatitude { set; get; }
        public decimal EastLongitude { set; get; }
        public decimal WestLongitude { set; get; }
        public float ZoomLevel { set; get; }
    }
}
