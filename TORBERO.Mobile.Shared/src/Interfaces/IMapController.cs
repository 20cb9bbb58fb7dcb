/*
 * Contract for the map screen. It runs map searches from MapParameters, exposes the loaded
 * listings and offices by position index, and fetches single listings, galleries, schools, place
 * geography and polygon checks on demand. It also holds camera position and zoom, criteria and the
 * saved search as settable state. Listings are read through a count plus GetListingAt, and offices
 * through TorberoOfficesCount plus GetOfficeAt or GetOfficeIdAt.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Torbero.Domain.Models.RealEstate;
using TORBERO.Mobile.Shared.Models;
using Listing = Torbero.Domain.Models.RealEstate.Listing;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IMapController : ILogger
    {
        bool IsDevMode { get; }
        
        bool IsDisplayNumberOfListingsEnabled { get; }
        
        int ListingsCount { get; }
        
        int TorberoOfficesCount { get; }

        /// <summary>
        /// Gives the office at a position index from 0 to TorberoOfficesCount - 1.
        /// </summary>
        int GetOfficeIdAt(int position);
        
        int PeekListingId { get; set; }

        string ResponseErrorMessage { get; }
        
        CompatSavedSearch SavedSearch { get; set; }
        
        CompatSearchCriteria Criteria { get; set; }

        /// <summary>
        /// Position indexes run alongside ListingsCount.
        /// </summary>
        CompatListing GetListingAt(int position);

        Task<CompatListing> GetListingDetail(int id);

        CompatAccount GetOfficeAt(int position);

        Task<CompatGeography> GetPlaceGeography(string googlePlaceId);

        /// <summary>
        /// Polygon points are passed as one string, and the same form is used by
        /// OptimizeGooglePolygon.
        /// </summary>
        Task<PolygonValidResponse> IsPolygonValid(string points);

        Task<string> OptimizeGooglePolygon(string points);

        Task<CompatSchoolData> GetSchoolData(int schoolId);
        
        Task<List<string>> GetListingGallery(int id);

        /// <summary>
        /// Both ids arrive as strings and are interpreted by the implementation.
        /// </summary>
        Task SetSavedSearch(string savedSearchIdString, string listingIdString);

        Task LoadMapSearch(MapParameters parameters);

        void SaveCriteria();

        /// <summary>
        /// Counts loaded listings that match the predicate, evaluated on domain Listing objects
        /// rather than CompatListing.
        /// </summary>
        int ListingsCountWhere(Func<Listing, bool> predicate);

        Task<ApiResponse> ToggleFavorite(CompatListing listing);
        
        bool IsAscending { get; }
        
        bool IsPropertyTrackerEnabled { get; }
        
        bool IsAutoSearchOnPanEnabled { get; }
        
        bool IsDarkMode { get; }
        
        DialogMessage PropertyRequiredMessage { get; }
        
        LatLong CameraLocation { get; set; }
        
        float CameraZoomLevel { get; set; }

        CompatAccount BrandingAccount { get; }

        /// <summary>
        /// Write-only callback slot; callers can assign a handler but can't read it back.
        /// </summary>
        Action BrandLoaded { set; }
    }
}
