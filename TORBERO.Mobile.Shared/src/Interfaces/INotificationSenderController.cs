/*
 * Contract for sending push notifications about a listing event for a listing and saved search; it
 * also exposes login status, logout and listing-detail lookup.
 */
using System.Threading.Tasks;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.RealEstate;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface INotificationSenderController
    {
        bool IsDarkMode { get; }
        
        bool IsLoggedIn { get; }
        
        string LoginStatus { get; }

        void Logout();
        
        /// <summary>
        /// The target source is optional and defaults to the enum's zero value.
        /// </summary>
        Task<string> SendPushNotificationRequest(int listingId, int savedSearchId,
            ListingEvent listingEvent, TargetSource targetSource = default);

        Task<CompatListing> GetListingDetails(int listingId);
    }
}
