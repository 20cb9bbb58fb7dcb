/*
 * Exposes the listing handler's search results and sort state to a list screen, and toggles a
 * listing's favorite flag through the data manager. Sorting and the list itself live in the
 * listing handler, so this controller keeps no state beyond the data manager reference. After a
 * favorite change succeeds, it refetches the listing from the API and swaps the new copy into the
 * result list.
 */
using System;
using System.Collections.Generic;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class ListViewController : IListViewController, ILogger
    {
        private readonly DataManager _dataManager;

        public bool IsAscending => _dataManager.ListingHandler.IsSortAscending;

        public SortType CurrentSort => _dataManager.ListingHandler.CurrentSort;

        public Action FavoritesChanged { get; set; }
        public DialogMessage PropertyRequiredMessage { get; }

        public List<CompatListing> PropertyList => _dataManager.ListingHandler.SearchListings;

        /// <summary>
        /// False when either the handler or its token is null; the null-conditional stops a missing
        /// handler from throwing.
        /// </summary>
        public bool IsPropertyTrackerEnabled => _dataManager.PropertyTrackerHandler?.Token != null;

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                if (IsPropertyTrackerEnabled && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    // A token may be present without a loaded Profile, so both are checked.
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }

                return properties;
            }
        }

        internal ListViewController(DataManager dataManager)
        {
            _dataManager = dataManager;
            PropertyRequiredMessage = new DialogMessage
            {
                Title = "Property Tracker Required",
                Message = "You need to be logged into Property Tracker to use this feature.",
            };
        }

        public void SetSort(SortType sort, bool isAscending)
        {
            _dataManager.ListingHandler.SetSearchResultSort(sort, isAscending);
        }

        public List<CompatListing> GetListOfListings()
        {
            return _dataManager.ListingHandler.SearchListings;
        }

        /// <summary>
        /// Chooses remove or add from the listing's current IsFavorite flag. Only on success does
        /// it refetch the listing by id, passing the token (which may be null), so the list shows
        /// the server's updated state.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse> ToggleFavorite(CompatListing listing)
        {
            //toggle the listing
            ApiResponse response;
            if (listing.IsFavorite)
            {
                response = await _dataManager.FavoritesHandler.RemoveFavorite(listing);
            }
            else
            {
                response = await _dataManager.FavoritesHandler.AddFavorite(listing);
            }

            if(response.Succeeded)
            {
                var apiListing = await _dataManager.ApiHandler.GetListingById(listing.Id, _dataManager.PropertyTrackerHandler?.Token);
                if(apiListing != null)
                {
                    try
                    {
                        // If the listing object is no longer in the list, IndexOf gives -1 and the
                        // assignment throws. The catch writes the exception to the console, and
                        // the API response is still returned.
                        var listingIndex = PropertyList.IndexOf(listing);
                        var compatListing = new CompatListing(apiListing);
                        PropertyList[listingIndex] = compatListing;
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }
            return response;
        }
    }
}
