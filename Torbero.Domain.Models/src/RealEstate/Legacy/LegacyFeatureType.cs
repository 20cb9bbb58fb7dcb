using Newtonsoft.Json;
using System;

namespace Torbero.Domain.Models.RealEstate.Legacy
{
    /// <summary>
    /// This is more or less equivalent to a UdbFeatureGroup except for ExtendedMls and Unknown
    /// </summary>
    [Serializable()]
    public enum LegacyFeatureType : int
    {
        /// <summary>
        /// Numbers are explicit; ExtendedMls and Unknown come last at 16 and 17.
        /// </summary>
        Style = 0,
        Business = 1,
        Common = 2,
        Exterior = 3,
        Floors = 4,
        Hvac = 5,
        Interior = 6,
        Land = 7,
        Parking = 8,
        Roof = 9,
        Site = 10,
        TermsOfSale = 11,
        Utilities = 12,
        View = 13,
        Waterfront = 14,
        Zoning = 15,
        ExtendedMls = 16,
        Unknown = 17
    }
}
