/*
 * Two flag enums, each member holding one distinct bit so selections combine with OR. For example,
 * SingleFamilyHome | Land is 1 | 4, which is 5.
 */
using System;

namespace TORBERO.Mobile.Shared.Models
{
    [Flags]
    public enum PropertyTypes
    {
        None               = 0,
        SingleFamilyHome   = 1 << 0,
        CondoOrTownhouse   = 1 << 1,
        Land               = 1 << 2,
        Commercial         = 1 << 3,
        MultiFamily        = 1 << 4,
        Manufactured       = 1 << 5,
        BusinessOpportunity= 1 << 6,
        FarmAndRanch       = 1 << 7,
        /// <summary>
        /// The highest bit is 256. An empty selection is None, 0.
        /// </summary>
        Other              = 1 << 8,
    }
    
    /// <summary>
    /// Its bits run from 1 to 16, so selecting all five flags gives 31.
    /// </summary>
    [Flags]
    public enum ShowOnly
    {
        None                   = 0,
        Favorites              = 1 << 0,
        OpenHouse              = 1 << 1,
        View                   = 1 << 2,
        Waterfront             = 1 << 3,
        BankedOwned            = 1 << 4,
    }
}
