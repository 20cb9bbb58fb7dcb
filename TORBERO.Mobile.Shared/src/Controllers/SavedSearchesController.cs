/*
 * Lets the UI list, look up, save, copy and delete the user's saved searches, passing each call to
 * the shared SavedSearchHandler. After each successful save, ReturnedSavedSearch holds the stored
 * result. New searches may not take a name already in the list: SaveSearch refuses a taken name
 * with a ready dialog message, while SaveCopy picks a free name by adding a counter. New searches
 * start from the current criteria in PreferenceHandler.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class SavedSearchesController : ISavedSearchesController, ILogger
    {
        private readonly DataManager _manager;
        public bool IsDarkMode => _manager.PreferenceHandler.IsDarkMode;
        /// <summary>
        /// Set only by a successful SaveSearch; a failed save leaves the earlier value in place.
        /// </summary>
        public CompatSavedSearch ReturnedSavedSearch { get; private set; }
        public DialogMessage DeleteConfirmationDialogMessage { get; }
        public DialogMessage UnsavedChangesDialogMessage { get; }
        public DialogMessage NameAlreadyExistDialogMessage { get; }
        public List<CompatSavedSearch> SavedSearches => _manager.SavedSearchHandler.SavedSearches;

        internal SavedSearchesController(DataManager manager)
        {
            _manager = manager;
            // Dialog texts are built once per controller and handed out by reference, as in the
            // name-clash response of SaveSearch.
            DeleteConfirmationDialogMessage = new DialogMessage() { Title = "Confirm Delete", Message = "Are you sure you want to delete this saved search?  This is permanent and cannot be undone." };
            UnsavedChangesDialogMessage = new DialogMessage() { Title = "Unsaved Changes", Message = "There are unsaved changes.  Would you like to save?" };
            NameAlreadyExistDialogMessage = new DialogMessage() { Title = "Save Issue", Message = "This name already exists in the saved list, please enter a unique name." };
        }

        public async Task<bool> LoadSavedSearch()
        {
            return await _manager.SavedSearchHandler.LoadSavedSearches();
        }

        public bool SavedSearchContains(int savedSearchId)
        {
            return _manager.SavedSearchHandler.IsSavedSearch(savedSearchId);
        }

        public bool SavedSearchContainsGivenName(string name)
        {
            return _manager.SavedSearchHandler.GetSavedSearch(name) != null;
        }

        /// <summary>
        /// If the profile or its Phone is null, the interpolation inserts an empty string, giving
        /// "* Text/SMS Number: ".
        /// </summary>
        public string UserPhoneNumber => $"* Text/SMS Number: {_manager?.PropertyTrackerHandler?.Profile?.Phone}";
        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                if (_manager.PropertyTrackerHandler?.Token != null && _manager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _manager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }

                return properties;
            }
        }

        public async Task<ApiResponse> SaveSearch(CompatSavedSearch savedSearch)
        {
            // An Id of 0 marks a new search; only new searches are checked for a clashing name, so
            // an existing search can be saved again under its own name.
            if (savedSearch.Id == 0 && SavedSearchContainsGivenName(savedSearch.Name))
            {
                return new ApiResponse { Succeeded = false, DialogMessage = NameAlreadyExistDialogMessage };
            }
            
            var response = await _manager.SavedSearchHandler.AddSavedSearch(savedSearch);

            if (response.Succeeded)
            {
                if (savedSearch.Id == 0)
                {
                    var savedSearches = _manager.SavedSearchHandler.SavedSearches;
                    // The new search is read as the last entry of SavedSearches after the add, so
                    // this relies on the list holding at least one entry.
                    ReturnedSavedSearch = savedSearches[savedSearches.Count - 1];
                }
                else
                {
                    // Existing searches are looked up again by Id after the save.
                    ReturnedSavedSearch = _manager.SavedSearchHandler.GetSavedSearch(savedSearch.Id);
                }
            }
            
            return response;
        }

        public async Task<ApiResponse> SaveCopy(CompatSavedSearch savedSearch)
        {
            int copyNum = 0;
            var copyName = savedSearch.Name;
            // Example: with "Home" and "Home(1)" saved, a copy of "Home" is named "Home(2)"; if
            // the name is not taken at all, the copy keeps it unchanged.
            while (_manager.SavedSearchHandler.GetSavedSearch(copyName) != null)
            {
                copyNum++;
                copyName = $"{savedSearch.Name}({copyNum})";
            }
            // Id is reset to 0 so the copy is added as a new search rather than matched to the
            // original.
            var copyResult = new CompatSavedSearch(savedSearch)
            {
                Id = 0,
                Name = copyName
            };
            return await _manager.SavedSearchHandler.AddSavedSearch(copyResult);
        }


        public async Task<ApiResponse> DeleteSearch(CompatSavedSearch savedSearch)
        {
            return await _manager.SavedSearchHandler.RemoveSavedSearch(savedSearch);
        }

        public CompatSavedSearch GetSavedSearch(int savedSearchId)
        {
            return _manager.SavedSearchHandler.GetSavedSearch(savedSearchId);
        }
        
        public CompatSavedSearch GetSavedSearch(int savedSearchId, bool useCurrentCriteria)
        {
            var savedSearch = GetSavedSearch(savedSearchId);
            // Overwrites the found search's Criteria with the current search criteria; a null
            // search or a false flag returns the lookup result unchanged.
            if (savedSearch != null & useCurrentCriteria)
            {
                var searchingCriteria = _manager.PreferenceHandler.Criteria;
                savedSearch.Criteria = searchingCriteria;
            }
            return savedSearch;
        }
        
        public CompatSavedSearch CreateNewSavedSearch()
        {
            // The new search starts from the criteria currently held in preferences.
            return new CompatSavedSearch(_manager.PreferenceHandler.Criteria);
        }
    }


}
