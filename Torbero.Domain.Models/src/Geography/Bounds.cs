/*
 * Describes a rectangular map area as two LatLong corners plus an independent map centre and zoom
 * level. The four decimal properties read and write straight through to the corners, so setting
 * NorthLatitude changes NorthEast.Lat.
 */
namespace Torbero.Domain.Models.Geography
{
    public class Bounds
    {
        private LatLong northEast = new LatLong();

        private LatLong southWest = new LatLong();

        public LatLong NorthEast
        {
            get
            {
                return this.northEast;
            }

            set
            {
                // Null is replaced by a fresh LatLong, so neither corner is ever null and the
                // decimal accessors below can dereference them without checks; SouthWest works the
                // same way.
                this.northEast = value ?? new LatLong();
            }
        }

        public LatLong SouthWest
        {
            get
            {
                return this.southWest;
            }

            set
            {
                this.southWest = value ?? new LatLong();
            }
        }

        public decimal SouthLatitude
        {
            get => this.SouthWest.Lat;
            set => this.SouthWest.Lat = value;
        }

        public decimal WestLongitude
        {
            get => this.SouthWest.Lng;
            set => this.SouthWest.Lng = value;
        }

        public decimal NorthLatitude
        {
            get => this.NorthEast.Lat;
            set => this.NorthEast.Lat = value;
        }

        public decimal EastLongitude
        {
            get => this.NorthEast.Lng;
            set => this.NorthEast.Lng = value;
        }

        public decimal MapCenterLat { get; set; }

        public decimal MapCenterLng { get; set; }

        public int ZoomLevel { get; set; }
    }
}
