/*
 * Bit flags combined with OR to pick what user data loads; MobileAll is 4096 | 256 | 1 | 2, which
 * is 4355.
 */
using System;

namespace TORBERO.Mobile.Shared.CustomDomain
{
    [Flags]
    public enum UserLoadOptions
    {
        Basic = 0,
        IncludeFavorites = 1,
        IncludeSavedSearches = 2,
        IncludeExtendedProperties = 4,

        LimitResults = 256,

        Mobile = 4096,
        MobileAll = Mobile | LimitResults | IncludeFavorites | IncludeSavedSearches,

        /// <summary>
        /// ~0 is -1 with every bit set, so All includes every flag, even ones not named here.
        /// </summary>
        All = ~0,
    }
}
