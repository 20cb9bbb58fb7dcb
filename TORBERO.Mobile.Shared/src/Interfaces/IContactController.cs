/*
 * Contract for contact forms: it supplies default name, email, phone and channel to prefill, quick
 * email and phone checks, branding lookups and sending. Each SendContactRequest overload adds one
 * detail to the previous one: first a listing id, then a tour date.
 */
using System;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IContactController
    {
        bool IsDarkMode { get; }

        bool DefaultIsSms { get; }

        string DefaultEmail { get; }
        
        string DefaultName { get;  }
        
        string DefaultPhone { get; }

        bool QuickValidateEmail(string email);
        
        bool QuickValidatePhone(string phone);

        /// <summary>
        /// The listing parameter is optional and defaults to null; the int overload returns the
        /// account asynchronously instead.
        /// </summary>
        CompatAccount GetBrandingAccount(CompatListing listing = null);

        Task<CompatAccount> GetBrandingAccount(int listingId);
        
        Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message);

        Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message,
            int listingId);

        Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message,
            int listingId, DateTime scheduleTourDate);
        
        Task<string> TorberoValidateEmail(string email);
    }
}
