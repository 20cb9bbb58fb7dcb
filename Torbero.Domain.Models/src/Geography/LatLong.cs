/*
 * A latitude and longitude pair held as decimals, settable after construction.
 */
namespace Torbero.Domain.Models.Geography
{
	public class LatLong
	{
		public decimal Lat { get; set; }

		public decimal Lng { get; set; }

		public LatLong(decimal lat, decimal lng)
		{
			Lat = lat;
			Lng = lng;
		}

		public LatLong()
		{ }
	}
}
