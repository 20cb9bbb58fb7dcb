/*
 * Backs a contact form: it fills default fields from the property-tracker profile, picks which
 * agent account to show, validates input and forwards requests to the API handler. Picking an
 * account waits for branding initialization, then prefers the stored branding account, then the
 * listing's agent, and otherwise the customer service account.
 */
using System;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class ContactController : IContactController
    {
        readonly DataManager _manager;

        public bool IsDarkMode => _manager.PreferenceHandler.IsDarkMode;

        /// <summary>
        /// Each default is an empty string, or false, when the tracker, profile or value is
        /// missing.
        /// </summary>
        public string DefaultEmail => _manager.PropertyTrackerHandler?.Email ?? string.Empty;
        public string DefaultName => _manager.PropertyTrackerHandler?.Name ?? string.Empty;
        public string DefaultPhone => _manager.PropertyTrackerHandler?.Profile?.Phone ?? string.Empty;
        public bool DefaultIsSms => _manager.PropertyTrackerHandler?.Profile?.PhoneIsSms ?? false;

        internal ContactController(DataManager manager)
        {
            _manager = manager;
        }

        public async Task<CompatAccount> GetBrandingAccount(int listingId)
        {
            // Blocks the caller until branding data is ready, because the result depends on it.
            _manager.BrandingHandler.Initialization.Wait();

            CompatListing listing = null;
            // A listingId of -1 skips the listing fetch, so a null listing is passed on.
            if (listingId != -1)
            {
                listing = await _manager.ListingHandler.GetDetailListing(listingId);
            }

            return GetBrandingAccount(listing);
        }

        public CompatAccount GetBrandingAccount(CompatListing listing = null)
        {
            _manager.BrandingHandler.Initialization.Wait();

            if (_manager.BrandingHandler.BrandingAccount != null)
            {
                return _manager.BrandingHandler.BrandingAccount;
            }
            else if (listing?.ListingAgent == null || listing.ListingAgent.Alias.Equals("TORBERO"))
            {
                return _manager.BrandingHandler.CustomerServiceAccount;
            }
            else
            {
                return listing.ListingAgent;
            }
        }

        /// <summary>
        /// The three overloads differ only in also passing a listing id and a tour date straight to
        /// the API handler.
        /// </summary>
        public async Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message)
        {
            return await _manager.ApiHandler.SendContactRequest(email, name, phoneNumber, isSms, message);
        }

        public async Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message, int listingId)
        {
            return await _manager.ApiHandler.SendContactRequest(email, name, phoneNumber, isSms, message, listingId);
        }

        public async Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message, int listingId, DateTime scheduleTourDate)
        {
            return await _manager.ApiHandler.SendContactRequest(email, name, phoneNumber, isSms, message, listingId, scheduleTourDate);
        }

        public bool QuickValidateEmail(string email)
        {
            return EmailValidator.IsEmailAddress(email);
        }

        public bool QuickValidatePhone(string phone)
        {
            return PhoneNumberValidator.IsPhoneNbr(phone);
        }

        public async Task<string> TorberoValidateEmail(string email)
        {
            var validReason = await _manager.ApiHandler.ValidateEmail(email);

            // A null reply becomes a generic retry message; any other string is returned
            // unchanged.
            if (validReason == null)
            {
                return "Error, try again";
            }
            else
            {
                return validReason;
            }
        }
    }
}
