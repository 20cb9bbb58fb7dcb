using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using Torbero.Domain.Models.RealEstate;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Shared.Handlers;

/// <summary>
/// Grabs, saves, and removes favorite listings from Searches and Property Tracker
/// </summary>
internal class FavoritesHandler
{
    /// <summary>
    /// Reference to the data manager to grab recent listings and account information
    /// </summary>
    private readonly DataManager _dataManager;

    /// <summary>
    /// Property to get favorite listings list from
    /// </summary>
    internal List<CompatListing> FavoriteDetails { get; }

    /// <summary>
    /// Create instance with a reference to the data manager
    /// </summary>
    /// <param name="manager">Data manager reference to provide</param>
    internal FavoritesHandler(DataManager manager)
    {
        _dataManager = manager;
        FavoriteDetails = new List<CompatListing>();
    }

    /// <summary>
    /// Load existing favorite listings from property tracker API
    /// </summary>
    internal async Task<ApiResponse> LoadFavoriteListings()
    {
        //Create new response object that will be returned
        var response = new ApiResponse();

        //Exit if user is not signed in
        if (_dataManager.PropertyTrackerHandler?.Token == null)
        {
            // The signed-out case shows the same connection message as a failed request.
            response.Succeeded = false;
            response.DialogMessage = new DialogMessage
            {
                Title = "Loading Favorites Error",
                Message = "Please check your connection and try loading favorites again."
            };
            return response;
        }

        //Grab all favorite listing
        var favorites = await _dataManager.ApiHandler.GetAccountFavoriteListings(_dataManager.PropertyTrackerHandler.Token);
        // A null result means the request failed; the existing list is kept rather than cleared.
        if (favorites == null)
        {
            response.Succeeded = false;
            response.DialogMessage = new DialogMessage
            {
                Title = "Loading Favorites Error",
                Message = "Please check your connection and try loading favorites again."
            };
            return response;
        }

        //Clear current favorites list
        FavoriteDetails.Clear();

        //Loop through listings and convert to compat listing for further work
        foreach (var listing in favorites)
        {
            // The listing is added before the status check, so listings with an unknown status
            // stay in the favorites and are only logged.
            var compatListing = new CompatListing(listing);
            FavoriteDetails.Add(compatListing);
            
            //capture unknown listings in the logs
            if (compatListing.StatusIcon != CompatListing.Status.Unknown) continue;

            var properties = new Dictionary<string, string>
            {
                { "Listing Id", listing.Id.ToString() }
            };

            if (_dataManager.PropertyTrackerHandler?.Token != null && _dataManager.PropertyTrackerHandler.Profile != null)
                properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());

            TorberoLogger.Log("Unknown status was used", properties);
        }

        //Return success after list is complete
        response.Succeeded = true;
        return response;
    }

    /// <summary>
    /// Add a listing as a favorite
    /// </summary>
    /// <param name="listing">The listing to set as favorite.</param>
    internal async Task<ApiResponse> AddFavorite(CompatListing listing)
    {
        //Create new response object that will be returned
        var response = new ApiResponse();

        //Exit if user is not signed in
        if (_dataManager.PropertyTrackerHandler?.Token == null)
        {
            response.Succeeded = false;
            response.DialogMessage = new DialogMessage
            {
                Title = "Favoriting error",
                Message = "Please check your connection and try favorite the listing again."
            };
            return response;
        }

        //Exit as success if listing is already favorited
        if (listing.IsFavorite == true)
        {
            response.Succeeded = true;
            return response;
        }

        // The flag is set before the request so the UI reflects the change right away, and is
        // reverted below on failure.
        listing.IsFavorite = true;
        var success = await _dataManager.ApiHandler.AddFavorite(_dataManager.PropertyTrackerHandler.Token, listing.Id);

        // Only null counts as failure; any non-null result is treated as success.
        if (success == null)
        {
            listing.IsFavorite = false;

            response.Succeeded = false;
            response.DialogMessage = new DialogMessage
            {
                Title = "Favoriting error",
                Message = "Please check your connection and try favorite the listing again."
            };
            return response;
        }

        // No duplicate check is made; an instance already in the list whose flag was false is
        // added again.
        FavoriteDetails?.Add(listing);

        //Return success after list is complete
        response.Succeeded = true;
        return response;
    }

    /// <summary>
    /// Remove a listing as a favorite
    /// </summary>
    /// <param name="listing">The listing to set as favorite.</param>
    internal async Task<ApiResponse> RemoveFavorite(CompatListing listing)
    {
        //Create new response object that will be returned
        var response = new ApiResponse();

        //Exit if user is not signed in
        if (_dataManager.PropertyTrackerHandler?.Token == null)
        {
            response.Succeeded = false;
            response.DialogMessage = new DialogMessage
            {
                Title = "Favoriting error",
                Message = "Please check your connection and try favorite the listing again."
            };
            return response;
        }

        //Exit as success if listing is already not favorited
        if (listing.IsFavorite == false)
        {
            response.Succeeded = true;
            return response;
        }

        // Optimistic like AddFavorite; the flag is restored to true if the request fails.
        listing.IsFavorite = false;
        var success = await _dataManager.ApiHandler.RemoveFavorite(_dataManager.PropertyTrackerHandler.Token, listing.Id);

        if (!success)
        {
            listing.IsFavorite = true;

            response.Succeeded = false;
            response.DialogMessage = new DialogMessage
            {
                Title = "Favoriting error",
                Message = "Please check your connection and try favorite the listing again."
            };
            return response;
        }

        // List.Remove uses CompatListing equality; if that is reference equality, a different
        // instance for the same listing id is not removed.
        FavoriteDetails?.Remove(listing);

        //Return success after list is complete
        response.Succeeded = true;
        return response;
    }
}
