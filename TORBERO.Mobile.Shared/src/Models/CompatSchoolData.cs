/*
 * Builds map data for a school from a School: its attendance area geometry wrapped in
 * CompatGeography and its location as a LatLong.
 */
using Torbero.Domain.Models.RealEstate;

namespace TORBERO.Mobile.Shared.Models
{
    public class CompatSchoolData
    {
        public LatLong Location { set; get; }

        public CompatGeography Geography { set; get; }

        /// <summary>
        /// result and its GeoLocation must be non-null.
        /// </summary>
        public CompatSchoolData(School result)
        {
            Geography = new CompatGeography(result.AttendanceAreaGeom);

            Location = new LatLong
            {
                Latitude = result.GeoLocation.Latitude.Value,
                Longitude = result.GeoLocation.Longitude.Value
            };
        }

        public CompatGeography AttendanceAreaGeom { set; get; }
    }
}
