/*
 * Supports a notification test screen. It reports login state, logs out, asks the API to send a
 * push notification for a listing or saved search event, and fetches listing details. Sending
 * needs a logged-in token, and the API's boolean result is turned into a message for the user.
 */
using System;
using System.Threading.Tasks;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.RealEstate;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class NotificationSenderController : INotificationSenderController
    {
        private readonly DataManager _manager;

        public bool IsDarkMode => _manager.PreferenceHandler.IsDarkMode;

        public bool IsLoggedIn => _manager.PropertyTrackerHandler?.Token != null;

        public string LoginStatus
        {
            get
            {
                if(IsLoggedIn)
                {
                    // Name and Email may be null even when a token exists; interpolation then
                    // shows empty text.
                    return $"Logged in as {_manager.PropertyTrackerHandler.Name} ({_manager.PropertyTrackerHandler.Email})";
                } else
                {
                    return $"Not logged in";
                }
            }
        }

        internal NotificationSenderController(DataManager manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// Same sequence as MainController.Logout but without deleting stored notifications.
        /// Because it is async void, callers cannot await the session re-establishment.
        /// </summary>
        public async void Logout()
        {
            if (IsLoggedIn == false)
                return;

            _manager.PropertyTrackerHandler.Email = null;
            _manager.PropertyTrackerHandler.Token = null;
            _manager.PropertyTrackerHandler.Profile = null;
            _manager.SecureStorageHandler.ClearAll();
            _manager.PersistentSearchHandler.Clear();
            _manager.SavedSearchHandler.SavedSearches.Clear();

            await _manager.ApiHandler.EstablishSession(_manager.BrandingHandler.LocalAccount, null);
        }

        /// <summary>
        /// Returns a status string instead of throwing. A missing token short-circuits before any
        /// request, and any result other than true reads as failure.
        /// </summary>
        public async Task<string> SendPushNotificationRequest(int listingId, int savedSearchId, ListingEvent listingEvent, TargetSource targetSource = TargetSource.None)
        {
            var token = _manager.PropertyTrackerHandler?.Token;
            if (token == null)
            {
                return "Need to be logged in to send request";
            }
            var success = await _manager.ApiHandler.SendPushNotificationRequest(token.AccessToken, listingId, savedSearchId, listingEvent, targetSource);
            if(success == true)
            {
                return "Request was sent";
            } else
            {
                return "Request failed. Try different input";
            }
        }

        public async Task<CompatListing> GetListingDetails(int listingId)
        {
            return await _manager.ListingHandler.GetDetailListing(listingId);
        }
    }
}
