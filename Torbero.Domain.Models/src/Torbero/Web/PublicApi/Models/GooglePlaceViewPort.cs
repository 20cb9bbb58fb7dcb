/*
 * A viewport held as northeast and southwest locations, each initialized so neither corner starts
 * null.
 */
using Torbero.Domain.Models.Google;

namespace Torbero.Web.PublicApi.Models
{
    public class GooglePlaceViewPort
    {
        public GooglePlaceLocation northeast { get; set; } = new GooglePlaceLocation();

        public GooglePlaceLocation southwest { get; set; } = new GooglePlaceLocation();
    }
}
