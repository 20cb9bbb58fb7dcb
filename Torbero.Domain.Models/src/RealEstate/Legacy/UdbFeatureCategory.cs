/*
 * Feature categories with fixed numbers that skip 3 to 5, so Commercial is 6; no converter
 * attribute is set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.RealEstate.Legacy
{
    public enum UdbFeatureCategory
    {
        Unknown = 0,
        Interior = 1,
        Architecture = 2,
        Commercial = 6,
        Property = 7,
        Utilities = 8,
        Financing = 9,
        Schools = 10
    }
}
