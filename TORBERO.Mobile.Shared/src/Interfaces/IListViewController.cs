/*
 * Contract for the list view of listings: it exposes the current list, sort field and direction, a
 * favorites-changed callback and favorite toggling. SetSort sets the sort field and direction in
 * one call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IListViewController : ILogger
    {
        List<CompatListing> GetListOfListings();
        
        List<CompatListing> PropertyList { get; }
        
        bool IsAscending { get; }
        
        bool IsPropertyTrackerEnabled { get; }
        
        SortType CurrentSort { get; }
        
        void SetSort(SortType sort, bool isAscending);

        /// <summary>
        /// A callback the caller can set and replace; its type takes no arguments.
        /// </summary>
        Action FavoritesChanged { get; set; }
        
        DialogMessage PropertyRequiredMessage { get; }

        Task<ApiResponse> ToggleFavorite(CompatListing listing);
    }
}
