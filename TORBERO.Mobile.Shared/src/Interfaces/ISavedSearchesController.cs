/*
 * Contract for managing saved searches. LoadSavedSearch fills SavedSearches, and the save, copy
 * and delete calls each report an ApiResponse. Lookups go by id or name, and dialog messages cover
 * deletion, unsaved changes and duplicate names.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface ISavedSearchesController : ILogger
    {
        bool IsDarkMode { get; }
        
        bool SavedSearchContains(int savedSearchId);
        
        bool SavedSearchContainsGivenName(string name);

        string UserPhoneNumber { get; }
        
        DialogMessage DeleteConfirmationDialogMessage { get; }

        DialogMessage UnsavedChangesDialogMessage { get; }
        
        DialogMessage NameAlreadyExistDialogMessage { get; }
        
        CompatSavedSearch ReturnedSavedSearch { get; }

        List<CompatSavedSearch> SavedSearches { get; }

        Task<bool> LoadSavedSearch();

        Task<ApiResponse> SaveSearch(CompatSavedSearch savedSearch);

        Task<ApiResponse> SaveCopy(CompatSavedSearch savedSearch);

        Task<ApiResponse> DeleteSearch(CompatSavedSearch savedSearch);

        CompatSavedSearch GetSavedSearch(int savedSearchId);
        
        /// <summary>
        /// The extra flag chooses whether the result reflects the current search criteria; the
        /// one-argument overload leaves that choice to the implementation.
        /// </summary>
        CompatSavedSearch GetSavedSearch(int savedSearchId, bool useCurrentCriteria);

        CompatSavedSearch CreateNewSavedSearch();
    }
}
