/*
 * Mirrors the snake_case JSON of a Google place-details reply: a status, then the place's name,
 * type, address components and geometry.
 */
using Torbero.Web.PublicApi.Models;
using System.Collections.Generic;

namespace Torbero.Domain.Models.Google
{
    public class GooglePlaceDetail
    {
        public string status { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to an empty result, so chained reads such as result.geometry.location work on a
        /// reply without a result.
        /// </summary>
        public GooglePlaceResult result { get; set; } = new GooglePlaceResult();
    }

    public class GooglePlaceResult
    {
        public string name { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        /// <summary>
        /// Unlike the other members, this has no default and stays null when the reply omits it.
        /// </summary>
        public IEnumerable<GoogleAddressComponent> address_components { get; set; }
        public GooglePlaceGeomentry geometry { get; set; } = new GooglePlaceGeomentry();
    }

    public class GooglePlaceGeomentry
    {
        public GooglePlaceLocation location { get; set; } = new GooglePlaceLocation();
        public Torbero.Web.PublicApi.Models.GooglePlaceViewPort viewport { get; set; } = new Torbero.Web.PublicApi.Models.GooglePlaceViewPort();
    }

    public class GooglePlaceLocation
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }
}
