/*
 * Payload of one suggestion. Listings fill Address, Listing and Group; accounts fill Id, Image,
 * Owner and Group. Unset fields stay empty, null or zero.
 */
using Torbero.Domain.Models.Contracts;
using System;

namespace Torbero.Domain.Models.Autocomplete
{
    public class SuggestionData
    {
        public string Address { get; set; } = string.Empty;
        public string GooglePlaceId { get; set; } = string.Empty;
        public Uri Image { get; set; } = null;
        public int Id { get; set; } = default(int);
        public SuggestionListing Listing { get; set; } = null;
        public string Group { get; set; } = string.Empty;
        public string Owner { get; set; } = string.Empty;
    }
}
