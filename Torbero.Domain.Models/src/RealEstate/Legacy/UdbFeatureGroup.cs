/*
 * Feature groups numbered by position from Unknown at 0, so each value depends on every member
 * above it: Zoning is 29 and Commercial 35. Inserting a member earlier would shift every later
 * value.
 */
using System.Runtime;

namespace Torbero.Domain.Models.RealEstate.Legacy
{
    public enum UdbFeatureGroup
    {
        Unknown = 0,
        ApplianceHookups,
        Appliances,
        Architecture,
        Basement,
        Business,
        Certification,
        Community,
        Construction,
        Documents,
        Equipment,
        Exterior,
        Financial,
        Flooring,
        Foundation,
        HeatingCooling,
        Interior,
        Land,
        Lot,
        Parking,
        Site,
        RoadInformation,
        Roof,
        Rooms,
        ShowingInstructions,
        Utility,
        View,
        Water,
        Waterfront,
        Zoning,
        Style,
        Farm,
        Structures,
        Unit,
        Accessibility,
        Commercial
    }
}
