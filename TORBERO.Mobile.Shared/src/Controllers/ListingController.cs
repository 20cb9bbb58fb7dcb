/*
 * Holds the listing shown on the detail screen and works out everything around it: which agent
 * brands the page, the share text, the community video link and the log properties. LoadListing
 * replaces Listing and then looks up the community video. An outdated result is still shown but is
 * reported as a failed load. A null result keeps the previous Listing. IsFavorite and
 * ToggleFavorite read Listing directly, so a load must have set it before either is used.
 */
using System;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using System.Collections.Generic;

namespace TORBERO.Mobile.Shared.Controllers
{

    public class ListingController : IListingController, ILogger
    {
        readonly DataManager _dataManager;

        /// <summary>
        /// Never assigned here, so the wait in LoadListing runs only if it is set elsewhere.
        /// </summary>
        Task<ApiResponse> _favoriteTask;

        public bool IsPropertyTrackerEnabled => _dataManager.PropertyTrackerHandler?.Token != null;
        /// <summary>
        /// Throws while no listing has been loaded.
        /// </summary>
        public bool IsFavorite => Listing.IsFavorite;
        /// <summary>
        /// The order of checks matters, and a stored branding account always wins. For example,
        /// with no branding set and a listing agent whose alias is some other value, that agent is
        /// returned. A missing agent, or the fixed alias literal, falls back to the customer
        /// service account. The Equals check is case-sensitive and throws if the agent's Alias is
        /// null.
        /// </summary>
        public CompatAccount BrandingAccount
        { 
            get
            {
                if (_dataManager.BrandingHandler.BrandingAccount != null)
                {
                    return _dataManager.BrandingHandler.BrandingAccount;
                }
                else if (Listing?.ListingAgent == null || Listing.ListingAgent.Alias.Equals("TORBERO"))
                {
                    return _dataManager.BrandingHandler.CustomerServiceAccount;
                }
                else
                {
                    return Listing.ListingAgent;
                }
            }
        }
        /// <summary>
        /// Only LoadListing sets this, for a fresh or an outdated result.
        /// </summary>
        public CompatListing Listing { get; private set; }
        public bool IsDarkMode => _dataManager.PreferenceHandler.IsDarkMode;
        public string ShareSubject => "Check out this listing!";
        /// <summary>
        /// Default and customer service branding link to the main site; any other agent's alias
        /// becomes the subdomain.
        /// </summary>
        public string ShareText
        {
            get
            {
                var account = _dataManager.BrandingHandler.BrandingAccount;

                // The text stays empty when no listing is loaded.
                var shareText = string.Empty;
                if (Listing != null)
                {
                    // Compares references, so a different object with the customer service Id
                    // still gets the subdomain link.
                    if (account == null || account == _dataManager.BrandingHandler.CustomerServiceAccount)
                        shareText += $"Look what I found at Northwind Homes! https://www.northwindhomes.example/listing/{Listing.Id}";
                    else
                        shareText += $"Look what I found at Northwind Homes! https://{account.Alias}.northwindhomes.example/listing/{Listing.Id}";
                }

                return shareText;
            }
        }
        /// <summary>
        /// This is created in the constructor and has no setter, so it is fixed for each
        /// controller.
        /// </summary>
        public DialogMessage PropertyRequiredMessage { get; }
        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                if (IsPropertyTrackerEnabled && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }
                // The listing is copied to a local so the null check and the Id read use the same
                // value.
                var listing = Listing;
                if (listing != null)
                {
                    properties.Add("Listing Id", listing.Id.ToString());
                }
                // This goes through the BrandingAccount fallback, so the Agent Id can be the
                // listing agent or the customer service account, not only the chosen branding.
                var brandingAccount = BrandingAccount;
                if (brandingAccount != null)
                {
                    properties.Add("Agent Id", brandingAccount.Id.ToString());
                }
                return properties;
            }
        }
        /// <summary>
        /// Only the success path of LoadListing assigns this.
        /// </summary>
        public Uri CommunityVideoUrl { get; private set; }

        internal ListingController(DataManager dataManager)
        {
            _dataManager = dataManager;

            PropertyRequiredMessage = new DialogMessage()
            {
                Title = "Property Tracker Required",
                Message = "You need to be logged into Property Tracker to use this feature."
            };
        }

        /// <summary>
        /// This works like FavoritesController.ToggleFavorite but on the loaded listing, so Listing
        /// must not be null.
        /// </summary>
        public async Task<ApiResponse> ToggleFavorite()
        {
            if (Listing.IsFavorite)
            {
                return await _dataManager.FavoritesHandler.RemoveFavorite(Listing);
            }
            else
            {
                return await _dataManager.FavoritesHandler.AddFavorite(Listing);
            }
        }

        public async Task<ApiResponse> LoadListing(int listingId)
        {
            if (_favoriteTask != null)
            {
                // Lets a pending favourite change finish before the listing is replaced, so it
                // does not apply to the wrong listing.
                await _favoriteTask;
                // Cleared after the await so the same task is not awaited again on the next load.
                _favoriteTask = null;
            }

            var response = new ApiResponse();
            var listing = await _dataManager.ListingHandler.GetDetailListing(listingId);
            if (listing == null)
            {
                // Listing and CommunityVideoUrl keep their previous values, so the earlier listing
                // stays on screen.
                response.Succeeded = false;
                response.DialogMessage = new DialogMessage()
                {
                    Title = "Load Listing Error",
                    Message = "Please check your connection and try loading listing again."
                };
            }
            else if (listing.IsOutdated)
            {
                // The stale listing still replaces the current one, but Succeeded is false and a
                // short dialog explains this. CommunityVideoUrl is not touched in this branch, so
                // it can still belong to the previous listing.
                Listing = listing;
                response.Succeeded = false;
                response.DialogMessage = new DialogMessage()
                {
                    Priority = DialogMessage.MessageType.Short,
                    Title = "Connection Issue",
                    Message = "Reloading listing detail failed, showing previous data instead."
                };
            }
            else
            {
                Listing = listing;
                // CommunityVideoUrl is cleared, so a listing without a community shows no video.
                CommunityVideoUrl = null;
                var communityId = listing.CommunityId;
                if (communityId != null)
                {
                    // The nullable community Id is cast only after the null check. A missing
                    // community leaves the URL null while the load still counts as a success.
                    var community = await _dataManager.ApiHandler.GetCommunity((int)communityId);

                    if (community != null)
                    {
                        CommunityVideoUrl = community.VimeoUrl;
                    }
                }
                response.Succeeded = true;
            }

            return response;
        }

    }
}
