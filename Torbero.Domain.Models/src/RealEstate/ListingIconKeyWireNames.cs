/*
 * Icon keys for listings, each with a lowercase hyphenated wire name set by EnumMember. Names
 * follow a status plus suffix pattern: "-fav" marks a favorite variant and "-tour" a tour variant,
 * so ActiveFavorite is "active-fav". For serializers that read EnumMember values, the string
 * rather than the member name is what is written, so renaming a member leaves data unchanged while
 * editing a Value changes it.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<ListingIconKey>))]
    public enum ListingIconKey
    {
        [EnumMember(Value = "unknown")]
        Unknown,
        [EnumMember(Value = "active")]
        Active,
        [EnumMember(Value = "active-fav")]
        ActiveFavorite,
        [EnumMember(Value = "active-tour")]
        ActiveTour,
        [EnumMember(Value = "cancelled")]
        Cancelled,
        [EnumMember(Value = "cancelled-fav")]
        CancelledFavorite,
        [EnumMember(Value = "expired")]
        Expired,
        [EnumMember(Value = "expired-fav")]
        ExpiredFavorite,
        [EnumMember(Value = "new")]
        New,
        [EnumMember(Value = "new-fav")]
        NewFavorite,
        [EnumMember(Value = "new-tour")]
        NewTour,
        [EnumMember(Value = "offmarket")]
        Offmarket,
        [EnumMember(Value = "offmarket-fav")]
        OffmarketFavorite,
        [EnumMember(Value = "open-house")]
        OpenHouse,
        /// <summary>
        /// The suffix comes after "open-house" here, giving "open-house-new", unlike plain "new"
        /// for New.
        /// </summary>
        [EnumMember(Value = "open-house-new")]
        OpenHouseNew,
        [EnumMember(Value = "open-house-fav")]
        OpenHouseFavorite,
        [EnumMember(Value = "open-house-tour")]
        OpenHouseTour,
        [EnumMember(Value = "pending")]
        Pending,
        [EnumMember(Value = "pending-fav")]
        PendingFavorite,
        [EnumMember(Value = "pending-tour")]
        PendingTour,
        [EnumMember(Value = "sold")]
        Sold,
        [EnumMember(Value = "sold-fav")]
        SoldFavorite,
        [EnumMember(Value = "sold-tour")]
        SoldTour
    }
}
