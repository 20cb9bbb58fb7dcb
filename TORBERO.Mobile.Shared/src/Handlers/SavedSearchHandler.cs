/*
 * Keeps a local list of the account's saved searches, wrapped as CompatSavedSearch, in step with
 * the server through the data manager's API handler. Every server call takes its token from the
 * property tracker handler, and a missing token ends the call before any request.
 * LoadSavedSearches replaces the list wholesale. AddSavedSearch and RemoveSavedSearch change the
 * list only after the server succeeds, and the lookup methods scan it in memory.
 * LoadSavedSearchById goes to the server and leaves the list untouched.
 */
using TORBERO.Mobile.Shared.Models;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Web.PublicApi;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TORBERO.Mobile.Shared.Handlers
{
    internal class SavedSearchHandler
    {
        #region Private Properties
        private readonly DataManager _dataManager;
        #endregion

        #region Internal Properties
        /// <summary>
        /// Becomes true once any load attempt finishes, including failed ones, so it marks
        /// completion rather than success.
        /// </summary>
        internal bool IsSavedSearchLoaded { get; private set; }
        internal List<CompatSavedSearch> SavedSearches { get; }
        #endregion

        #region Constructors
        internal SavedSearchHandler(DataManager dataManager)
        {
            this._dataManager = dataManager;
            this.SavedSearches = new List<CompatSavedSearch>();
            IsSavedSearchLoaded = false;
        }
        #endregion

        #region Methods
        public async Task<bool> LoadSavedSearches()
        {
            // The null-conditional treats a data manager without a property tracker handler like a
            // missing token.
            var token = _dataManager.PropertyTrackerHandler?.Token;
            if (token == null)
            {
                IsSavedSearchLoaded = true;
                return false;
            }

            var savedSearches = await _dataManager.ApiHandler.GetAccountSavedSearches(token);
            // On a failed fetch the existing list is kept as it was; it is cleared only once a new
            // set has arrived.
            if (savedSearches == null)
            {
                IsSavedSearchLoaded = true;
                return false;
            }

            SavedSearches.Clear();
            foreach (var savedSearch in savedSearches)
            {
                var compatItem = new CompatSavedSearch(savedSearch);
                SavedSearches.Add(compatItem);
            }

            IsSavedSearchLoaded = true;
            return true;
        }

        internal CompatSavedSearch GetSavedSearch(int savedSearchId)
        {
            if (SavedSearches == null) return null;

            // Linear scan; with duplicate ids the first in list order wins.
            foreach (var item in SavedSearches)
            {
                if (item.Id.Equals(savedSearchId)) return item;
            }

            return null;
        }

        internal async Task<CompatSavedSearch> LoadSavedSearchById(int savedSearchId)
        {
            var token = _dataManager.PropertyTrackerHandler?.Token;
            if (token == null) return null;

            // The fetched search is wrapped but not added to SavedSearches, so GetSavedSearch and
            // IsSavedSearch will not find it unless a load or add includes it.
            var savedSearch = await _dataManager.ApiHandler.GetSavedSearchById(token, savedSearchId);
            return savedSearch == null ? null : new CompatSavedSearch(savedSearch);
        }

        internal bool IsSavedSearch(int savedSearchId)
        {
            foreach (var item in SavedSearches)
            {
                if (item.Id.Equals(savedSearchId)) return true;
            }

            return false;
        }

        internal CompatSavedSearch GetSavedSearch(string name)
        {
            foreach (var item in SavedSearches)
            {
                // string.Equals(string) is ordinal and case-sensitive, so "Home" and "home" are
                // different names.
                if (item.Name.Equals(name)) return item;
            }

            return null;
        }

        internal async Task<ApiResponse> AddSavedSearch(CompatSavedSearch savedSearch)
        {
            var response = new ApiResponse();
            var token = _dataManager.PropertyTrackerHandler?.Token;
            if (token == null)
            {
                // A missing token gets a different dialog title from a failed request, so the two
                // cases can be told apart.
                response.Succeeded = false;
                response.DialogMessage = new DialogMessage()
                {
                    Title = "Error Code: Mt. Baker",
                    Message = "If this error keeps occurring then please report it in our feedback link"
                };
                return response;
            }

            // The server's returned item, not the argument, is what gets wrapped and stored, so
            // the stored entry carries whatever the server returned.
            var addedItem = await _dataManager.ApiHandler.AddSavedSearch(token, savedSearch);
            if (addedItem == null)
            {
                response.Succeeded = false;
                response.DialogMessage = new DialogMessage()
                {
                    Title = "Saving Failed",
                    Message = "Please check your connection and try saving again."
                };
                return response;
            }

            // The membership test checks the argument passed in, using CompatSavedSearch equality;
            // when it is already present, no second entry is added.
            if (!SavedSearches.Contains(savedSearch))
            {
                var compat = new CompatSavedSearch(addedItem);
                SavedSearches.Add(compat);
            }
            response.Succeeded = true;
            return response;
        }

        internal async Task<ApiResponse> RemoveSavedSearch(CompatSavedSearch savedSearch)
        {
            var response = new ApiResponse();

            var token = _dataManager.PropertyTrackerHandler?.Token;
            if (token == null)
            {
                response.Succeeded = false;
                response.DialogMessage = new DialogMessage()
                {
                    Title = "Error Code: Mt. Baker",
                    Message = "If this error keeps occurring then please report it in our feedback link"
                };
                return response;
            }

            // The local entry is removed only after the server reports deletion, so a failed
            // delete leaves the list unchanged.
            var deletedItem = await _dataManager.ApiHandler.RemoveSavedSearch(token, savedSearch.Id);

            if (deletedItem)
            {
                SavedSearches.Remove(savedSearch);
                response.Succeeded = true;
                return response;
            }

            response.Succeeded = false;
            response.DialogMessage = new DialogMessage()
            {
                Title = "Delete Failed",
                Message = "Please check your connection and try removing again."
            };
            return response;
        }
        #endregion
    }
}
