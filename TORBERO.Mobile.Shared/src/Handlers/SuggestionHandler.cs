/*
 * Collects autocomplete suggestions into one bucket per category and exposes them as a flat,
 * category-ordered list with section headers. The add methods build a Suggestion and pass it to
 * AddSuggestion. AddSuggestion files it by the numeric value of its category, records the category
 * as active and counts it. GetItem maps a flat position back to a bucket, GetCategory maps a
 * section index to an active category, and Clear empties everything for reuse.
 */
using System;
using System.Collections.Generic;
using TORBERO.Mobile.Shared.Models;
using Torbero.Domain.Models.Autocomplete;
using Microsoft.Maui.Devices;

namespace TORBERO.Mobile.Shared.Handlers
{
    public class SuggestionHandler
    {
        #region Private Variables
        /// <summary>
        /// Indexed by the category's numeric value, so every SuggestionCategory value must lie
        /// between zero and the member count minus one.
        /// </summary>
        private readonly List<List<Suggestion>> _suggestions;
        /// <summary>
        /// Kept in ascending enum order, so section indexes follow the same order as the buckets
        /// GetItem walks.
        /// </summary>
        private readonly List<Suggestion.SuggestionCategory> _activeCategories;
        #endregion

        #region Public Properties
        public int ItemCount { get; private set; }
        public int ActiveCategoryCount => _activeCategories.Count;
        #endregion

        #region Constructor
        internal SuggestionHandler()
        {
            ItemCount = 0;

            var categoryCount = Enum.GetValues(typeof(Suggestion.SuggestionCategory)).Length;

            _suggestions = new List<List<Suggestion>>(categoryCount);
            _activeCategories = new List<Suggestion.SuggestionCategory>(categoryCount);

            // Capacity equals the member count here, so this creates one empty bucket per
            // category.
            for (var i = 0; i < _suggestions.Capacity; i++)
            {
                _suggestions.Add(new List<Suggestion>());
            }
        }
        #endregion

        #region Public Methods
        public void AddCurrentLocation()
        {
            var suggestion = new Suggestion()
            {
                Category = Suggestion.SuggestionCategory.CurrentLocation,
                Caption = "Use Current Location",
                Icon = Suggestion.IconType.CurrentLocation
            };

            AddSuggestion(suggestion);
        }

        public void AddListing(int listingId, string caption, string photoUrl)
        {
            var suggestion = new Suggestion
            {
                Category = Suggestion.SuggestionCategory.Listings,
                ListingId = listingId,
                Caption = caption,
                Icon = Suggestion.IconType.None,
                PhotoUrl = photoUrl
            };

            AddSuggestion(suggestion);
        }

        public void AddAgent(string agentAlias, string caption, string photoUrl)
        {
            var suggestion = new Suggestion()
            {
                Category = Suggestion.SuggestionCategory.Agents,
                AgentAlias = agentAlias,
                Caption = caption,
                Icon = Suggestion.IconType.None,
                PhotoUrl = photoUrl
            };

            AddSuggestion(suggestion);
        }

        public void AddSavedSearch(CompatSavedSearch savedSearch)
        {
            var suggestion = new Suggestion()
            {
                Category = Suggestion.SuggestionCategory.SavedSearches,
                Caption = savedSearch.Name,
                ItemId = savedSearch.Id,
                Icon = Suggestion.IconType.None
            };

            AddSuggestion(suggestion);
        }

        public void AddJquerySuggestion(JQuerySuggestion jQuerySuggestion)
        {
            if (jQuerySuggestion?.Data == null) return;
            var suggestion = new Suggestion(jQuerySuggestion);
            // On iOS, agent and team suggestions get a fixed image address in place of their own
            // photo URL.
            if (DeviceInfo.Platform.Equals(DevicePlatform.iOS))
            {
                if (suggestion.Category == Suggestion.SuggestionCategory.Agents || suggestion.Category == Suggestion.SuggestionCategory.Teams)
                    suggestion.PhotoUrl = "https://upload.wikimedia.org/wikipedia/commons/c/ca/1x1.png";
            }
            AddSuggestion(suggestion);
        }

        public void AddSuggestion(Suggestion suggestion)
        {
            _suggestions[(int)suggestion.Category].Add(suggestion);

            if (!_activeCategories.Contains(suggestion.Category))
            {
                _activeCategories.Add(suggestion.Category);
                // Sorting after each new category keeps section order independent of the order in
                // which suggestions arrive.
                _activeCategories.Sort();
            }

            // Counts every suggestion added, including duplicates, and is the total that GetItem
            // positions range over.
            ItemCount++;
        }

        /// <summary>
        /// Position must be below ItemCount, or the walk runs past the last bucket. Buckets are
        /// walked in enum order and empty ones are skipped. With counts 2, 0 and 3, position 3
        /// passes bucket 0 (total 2) and bucket 1 (still 2), then stops at bucket 2 (total 5) and
        /// returns index 3 - 2 = 1 there.
        /// </summary>
        public Suggestion GetItem(int position)
        {
            var currentCategory = 0;
            var prevCount = 0;
            var currentCount = _suggestions[currentCategory].Count;

            while (position >= currentCount)
            {
                currentCategory++;
                prevCount = currentCount;
                currentCount += _suggestions[currentCategory].Count;
            }

            var positionInCategory = position - prevCount;

            return _suggestions[currentCategory][positionInCategory];
        }

        public Suggestion.SuggestionCategory GetCategory(int position)
        {
            // Position here is a section index among active categories, not a flat item position.
            return _activeCategories[position];
        }

        public List<Suggestion> GetListOfSuggestions(Suggestion.SuggestionCategory category)
        {
            // Returns the live bucket, so later adds and Clear show up in the caller's list.
            return _suggestions[(int)category];
        }

        public string GetCategoryName(Suggestion.SuggestionCategory category)
        {
            switch (category)
            {
                // Cities and current location get no header text, saved searches get a spaced
                // label, and other categories use the enum name.
                case Suggestion.SuggestionCategory.Cities:
                case Suggestion.SuggestionCategory.CurrentLocation:
                    return string.Empty;
                case Suggestion.SuggestionCategory.SavedSearches:
                    return "Saved Searches";
                default:
                    return category.ToString();
            }
        }

        public void Clear()
        {
            _activeCategories.Clear();
            ItemCount = 0;
            // Buckets are emptied in place rather than replaced, keeping one per category for the
            // next round.
            foreach (var suggestions in _suggestions)
            {
                suggestions.Clear();
            }
        }
        #endregion
    }
}
