/*
 * Maps a PropertyType value to the category label used in the XML output. It returns null for any
 * other enum type and Other for values with no case.
 */
using Torbero.Domain.Models.RealEstate;
using Torbero.Utility;

namespace Torbero.Domain.Models.ThirdParty.BearPrinting;

public static class Extensions
{
  public static string ToBearPrintingPropertyType(this System.Enum type)
  {
    if (!(type is PropertyType))
    {
      return null;
    }

    // Manufactured shares the SingleFamilyHome label, MultiFamily uses its enum member name, and
    // BusinessOpportunity and FarmAndRanch use EnumDescription.
    switch ((PropertyType)((object)type))
    {
      case PropertyType.SingleFamilyHome:
      case PropertyType.Manufactured:              return "Single Family Home";
      case PropertyType.CondoOrTownhouse:          return "Condo/Townhouse";
      case PropertyType.Land:                      return "Lots and Land";
      case PropertyType.Commercial:                return "Commercial/Multi-Family";
      case PropertyType.MultiFamily:               return type.ToString();
      case PropertyType.BusinessOpportunity:
      case PropertyType.FarmAndRanch:              return type.EnumDescription();
    }

    return "Other";
  }
}
