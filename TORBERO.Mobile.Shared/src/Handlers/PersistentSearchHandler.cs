/*
 * Builds autocomplete suggestions for the property search box. An input under three characters
 * gets the recent-suggestions handler, which lists current location followed by recently picked
 * suggestions from a stack stored in preferences. A longer input is answered from an in-memory
 * cache keyed by the exact string, or else from the API merged with saved searches whose names
 * contain the input. AddToRecent pushes a new pick and rebuilds the recent handler; Clear drops
 * the per-string cache and rebuilds the recent handler too.
 */
namespace TORBERO.Mobile.Shared.Handlers
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using TORBERO.Mobile.Shared.Models;
    using Torbero.Domain.Models.Autocomplete;
    using Torbero.Utility;

    internal class PersistentSearchHandler
    {
        /// <summary>
        /// This one instance is rebuilt in place, so callers holding it see later updates.
        /// </summary>
        internal SuggestionHandler RecentSuggestions { get; }

        private readonly DataManager _dataManager;
        private readonly Stack<Suggestion> _recentSuggestionStack;

        /// <summary>
        /// Keys use the default string comparer, so "Main" and "main" are cached separately;
        /// entries stay until Clear.
        /// </summary>
        private readonly Dictionary<string, SuggestionHandler> _searchHistory;

        internal PersistentSearchHandler(DataManager manager)
        {
            _dataManager = manager;
            _recentSuggestionStack = _dataManager.PreferenceHandler.RecentSuggestions;

            this.RecentSuggestions = new SuggestionHandler();
            // UpdateRecentSuggestionsHandler is async void and is not awaited. It finishes before
            // the constructor returns unless it awaits the saved-search load in developer mode.
            UpdateRecentSuggestionsHandler(this.RecentSuggestions, _recentSuggestionStack);

            _searchHistory = new Dictionary<string, SuggestionHandler>();
        }

        /// <summary>
        /// Get suggestions from remote api.
        /// If cached suggestions are available, those will be returned.
        /// </summary>
        /// <param name="search">Search string</param>
        /// <returns>Suggestions</returns>
        internal async Task<SuggestionHandler> GetSuggestions(string search)
        {
            // For example, "ma" returns the recent list, while "mai" goes on to the cache or API.
            if (search.Length < 3)
            {
                return this.RecentSuggestions;
            }

            if (_searchHistory.TryGetValue(search, out SuggestionHandler handler))
            {
                return handler;
            }

            IEnumerable<JQuerySuggestion> apiSuggestions = await _dataManager.ApiHandler.GetPersistantSearchSuggestions(search);

            // The cache is checked again after the await: another call for the same string may
            // have stored a handler while this one waited, and returning that one keeps a single
            // handler per string.
            if (_searchHistory.TryGetValue(search, out SuggestionHandler handler2))
            {
                return handler2;
            }

            SuggestionHandler suggestionHandler = new SuggestionHandler();

            foreach (JQuerySuggestion suggestion in apiSuggestions)
            {
                suggestionHandler.AddJquerySuggestion(suggestion);
            }

            foreach (CompatSavedSearch savedSearch in _dataManager.SavedSearchHandler.SavedSearches)
            {
                // Matching lowercases both sides and looks for a substring, so a saved search
                // named "Downtown Lofts" matches the input "TOWN".
                if (savedSearch.Name.ToLower().Contains(search.ToLower()))
                {
                    suggestionHandler.AddSavedSearch(savedSearch);
                }
            }

            // The result is cached even when empty, so repeating the same string does not call the
            // API again.
            _searchHistory[search] = suggestionHandler;

            return suggestionHandler;
        }

        /// <summary>
        /// Get agent suggestions from remote only
        /// </summary>
        internal async Task<SuggestionHandler> GetAgentSuggestions(string search)
        {
            // Agent suggestions are neither cached nor merged with saved searches; each call goes
            // to the API.
            IEnumerable<JQuerySuggestion> apiSuggestions = await _dataManager.ApiHandler.GetPersistantSearchAgentSuggestions(search);

            SuggestionHandler suggestionHandler = new SuggestionHandler();

            if (apiSuggestions == null)
            {
                return suggestionHandler;
            }

            foreach (JQuerySuggestion suggestion in apiSuggestions)
            {
                suggestionHandler.AddJquerySuggestion(suggestion);
            }

            return suggestionHandler;
        }

        /// <summary>
        /// Add selected suggestion to suggestion stack
        /// </summary>
        /// <param name="suggestion">Selected suggestion</param>
        internal void AddToRecent(Suggestion suggestion)
        {
            // Don't add CurrentLocation. We always have the option for current location.
            if (suggestion.Category == Suggestion.SuggestionCategory.CurrentLocation)
            {
                return;
            }

            // Don't add if we already have suggestion.
            if (_recentSuggestionStack.Contains(suggestion))
            {
                return;
            }

            // Because a Stack enumerates from the top, the newest pick is listed first when the
            // handler is rebuilt.
            _recentSuggestionStack.Push(suggestion);

            // Update preferences
            _dataManager.PreferenceHandler.RecentSuggestions = _recentSuggestionStack;
            // The stack is written back to preferences before the rebuild, so the stored list and
            // the displayed list match.
            UpdateRecentSuggestionsHandler(RecentSuggestions, _recentSuggestionStack);
        }

        /// <summary>
        /// Clear all cached search history
        /// </summary>
        internal void Clear()
        {
            // The recent stack itself is kept; rebuilding it re-applies the current token and
            // saved-search checks.
            _searchHistory.Clear();
            UpdateRecentSuggestionsHandler(this.RecentSuggestions, _recentSuggestionStack);
        }

        /// <summary>
        /// The handler is cleared after the optional await, so it holds its old entries until the
        /// saved searches finish loading. Current location always comes first, followed by the
        /// stack from newest to oldest.
        /// </summary>
        private async void UpdateRecentSuggestionsHandler(SuggestionHandler handler, Stack<Suggestion> recentStack)
        {
            // Update our saved searches before retrieving recent list, not to display old data
            if (_dataManager.PreferenceHandler.IsDeveloperMode)
            {
                if (_dataManager.PropertyTrackerHandler?.Token != null && _dataManager.SavedSearchHandler.SavedSearches.IsNullOrEmpty())
                {
                    await _dataManager.SavedSearchHandler.LoadSavedSearches();
                }
            }

            handler.Clear();
            handler.AddCurrentLocation();

            foreach (Suggestion suggestion in recentStack)
            {
                // Skip saved searches if token is null or saved search is missing
                if (suggestion.Category == Suggestion.SuggestionCategory.SavedSearches)
                {
                    // A saved-search suggestion appears only while a token exists and its id still
                    // matches a loaded saved search; other suggestions are always added.
                    if (_dataManager.PropertyTrackerHandler?.Token != null && _dataManager.SavedSearchHandler.IsSavedSearch(suggestion.ItemId))
                    {
                        handler.AddSuggestion(suggestion);
                    }
                }
                else
                {
                    handler.AddSuggestion(suggestion);
                }
            }
        }
    }
}
