/*
 * Contract for one listing's detail screen: LoadListing fetches a listing by id, and the
 * controller then exposes it along with share text, branding, a community video link and favorite
 * state.
 */
using System;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IListingController : ILogger 
    {
        bool IsDarkMode { get; }
        
        bool IsPropertyTrackerEnabled { get; }
        
        bool IsFavorite { get; }
        
        string ShareSubject { get; }
        
        string ShareText { get; }
        
        Uri CommunityVideoUrl { get; }

        CompatAccount BrandingAccount { get; }
        
        CompatListing Listing { get; }

        Task<ApiResponse> LoadListing(int listingId);

        Task<ApiResponse> ToggleFavorite();
        
        DialogMessage PropertyRequiredMessage { get; }
    }
}
