/*
 * Passes favorites work from the view to FavoritesHandler and adds the login check and log
 * properties. The list, add, remove and load calls all go through that handler, and login is read
 * from the tracker token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class FavoritesController : IFavoritesController, ILogger
    {
        readonly DataManager _manager;

        public bool IsDarkMode => _manager.PreferenceHandler.IsDarkMode;

        /// <summary>
        /// A null handler or a null token both read as logged out.
        /// </summary>
        public bool IsLoggedIn => _manager.PropertyTrackerHandler?.Token != null;

        /// <summary>
        /// The controller keeps no list of its own and reads the handler's list on every access.
        /// </summary>
        public List<CompatListing> Favorites => _manager.FavoritesHandler.FavoriteDetails;

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                // The token and the profile are checked separately, so a token without a profile
                // gives an empty dictionary.
                if (IsLoggedIn && _manager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _manager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }
                return properties;
            }
        }

        internal FavoritesController(DataManager manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// Follows the listing's current flag, so a stale IsFavorite sends the opposite request.
        /// </summary>
        public async Task<ApiResponse> ToggleFavorite(CompatListing listing)
        {
            // A null listing throws here before any request is sent.
            if (listing.IsFavorite)
            {
                return await _manager.FavoritesHandler.RemoveFavorite(listing);
            }
            else
            {
                return await _manager.FavoritesHandler.AddFavorite(listing);
            }
        }

        public Task<ApiResponse> LoadFavorites()
        {
            // The handler's task is returned without awaiting, so its exceptions reach the
            // caller's await.
            return _manager.FavoritesHandler.LoadFavoriteListings();
        }
    }
}
