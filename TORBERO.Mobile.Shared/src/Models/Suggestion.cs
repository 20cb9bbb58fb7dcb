/*
 * Turns one autocomplete result into a flat value for a suggestion list. The constructor renames
 * the Brokers group, parses the group into SuggestionCategory, and shows a photo icon only for
 * agents and teams. It fills ids and location depending on whether the result carries a listing.
 */
using System;
using Torbero.Domain.Models.Autocomplete;

namespace TORBERO.Mobile.Shared.Models {
	public struct Suggestion
	{
        public enum SuggestionCategory
        {
            Unknown = 0,
            CurrentLocation = 1,
            Places = 2,
            Offices = 3,
            Listings = 4,
            Schools = 5,
            Agents = 6,
            Teams = 7,
            SavedSearches = 8,
            Favorites = 9,
            Cities = 10
        }

        public enum IconType
        {
            None = 0,
            CurrentLocation = 1,
            Search = 2,
            PhotoUrl = 3,
            CallIcon = 4,
            RadioButton = 5
        }

        public Suggestion(JQuerySuggestion suggestion)
        {
            if (suggestion.Data.Group.Equals("Brokers")) {
                // rename brokers to agents until the backend can do it.
                suggestion.Data.Group = SuggestionCategory.Agents.ToString();
            }

            // This overload is case-sensitive, and a group that matches no member leaves cat as
            // Unknown (0).
            Enum.TryParse(suggestion.Data.Group, out SuggestionCategory cat);
            Category = cat;

            Caption = suggestion.Value;
            PhotoUrl = suggestion.Data?.Image?.AbsoluteUri;
            Icon = cat == SuggestionCategory.Agents || cat == SuggestionCategory.Teams ? IconType.PhotoUrl : IconType.None;

            // Without a listing, ListingId is -1 and ItemId takes the result's own Id; with one,
            // both ids take the listing's Id and Location comes from its coordinates.
            if (suggestion.Data?.Listing == null)
			{
                ListingId = -1;
                ItemId = suggestion.Data.Id;
                Location = null;
            }
            else {
                ListingId = suggestion.Data.Listing.Id;
                ItemId = suggestion.Data.Listing.Id;
                Location = new LatLong() { Latitude = suggestion.Data.Listing.Latitude, Longitude = suggestion.Data.Listing.Longitude };
            }

            // AgentId copies Data.Id in every case, including listing results, where ItemId holds
            // the listing's Id instead.
            AgentAlias = suggestion.Data.Owner;
            AgentId = suggestion.Data.Id;

            GooglePlaceId = suggestion.Data.GooglePlaceId;
        }

        public SuggestionCategory Category { get; set; }

		public string Caption { get; set; }

		public string PhotoUrl { get; set; }

		public IconType Icon { get; set; }

		public int ListingId { get; set; }

		public string AgentAlias { get; set; }

		public int AgentId { get; set; }

		public int ItemId { get; set; }

		public LatLong Location { get; set; }

		public string GooglePlaceId { get; set; }
	}
}
