/*
 * Drives the map screen by turning the visible map bounds into a listing search, plus an optional
 * office search. The results are loaded into the listing and office handlers, which then answer
 * per-position queries. Camera position, zoom and search criteria are stored in preferences, so
 * they outlive the controller. Branding changes reach the view through BrandLoaded, and a saved
 * search plus a listing to preview can be handed in through SetSavedSearch. LoadMapSearch must
 * have run before ListingsCountWhere can count anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.Roster;
using Torbero.Domain.Models.Search;
using TORBERO.Mobile.Shared.Controllers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class MapController : IMapController, ILogger
    {
        /// <summary>
        /// Shown in place of the API's raw "Too many listings" error.
        /// </summary>
        private const string FormattedErrorMessageTooManyListings = "Zoom in to see properties. Your search returned too many results...";
        private readonly DataManager _dataManager;

        /// <summary>
        /// Raw listings and offices of the latest map search. Both are null until LoadMapSearch has
        /// run, and _offices is set back to null whenever offices are not requested.
        /// </summary>
        private IEnumerable<Listing> _listings;
        private IEnumerable<OfficeFound> _offices;
        public bool IsDevMode => _dataManager.PreferenceHandler.IsDeveloperMode;
        public int ListingsCount => _dataManager.ListingHandler.SearchResultCount;
        public int TorberoOfficesCount => _dataManager.OfficeHandler.SearchResultCount;
        public CompatSearchCriteria Criteria
        {
            get => _dataManager.PreferenceHandler.Criteria;
            set => _dataManager.PreferenceHandler.Criteria = value;
        }
        public string ResponseErrorMessage { get; private set; }
        public bool IsPropertyTrackerEnabled => _dataManager.PropertyTrackerHandler?.Token != null;
        public bool IsAutoSearchOnPanEnabled => _dataManager.PreferenceHandler.IsAutoSearchOnPanEnabled;
        public bool IsAscending => _dataManager.ListingHandler.IsSortAscending;

        public DialogMessage PropertyRequiredMessage { get; }
        public LatLong CameraLocation
        {
            get => _dataManager.PreferenceHandler.Location; 
            set => _dataManager.PreferenceHandler.Location = value; 
        }
        public CompatAccount BrandingAccount => _dataManager.BrandingHandler.BrandingAccount;

        public bool IsDarkMode => _dataManager.PreferenceHandler.IsDarkMode;

        public float CameraZoomLevel
        {
            get => _dataManager.PreferenceHandler.ZoomLevel;
            set => _dataManager.PreferenceHandler.ZoomLevel = value;
        }

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                if (IsPropertyTrackerEnabled)
                {
                    // A null profile logs a null value instead of throwing.
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile?.RosterAccountId.ToString());
                }
                return properties;
            }
        }

        /// <summary>
        /// Can only be set from outside; the controller invokes it through OnBrandLoaded when the
        /// branding handler reports a change.
        /// </summary>
        public Action BrandLoaded { private get; set; }
        public CompatSavedSearch SavedSearch { get; set; }
        /// <summary>
        /// -1 means no listing is set; SetSavedSearch overwrites it only when a listing id is
        /// given.
        /// </summary>
        public int PeekListingId { get; set; }
        public bool IsDisplayNumberOfListingsEnabled => _dataManager.PreferenceHandler.IsDisplayNumberOfListingsEnabled;

        internal MapController(DataManager dataManager)
        {
            _dataManager = dataManager;

            PropertyRequiredMessage = new DialogMessage
            {
                Title = "Property Tracker Required",
                Message = "You need to be logged into Property Tracker to use this feature.",
            };

            // Plain assignment, not +=, so this replaces any handler previously set on
            // BrandingChanged.
            this._dataManager.BrandingHandler.BrandingChanged = OnBrandLoaded;
            PeekListingId = -1;
        }

        private void OnBrandLoaded()
        {
            BrandLoaded?.Invoke();
        }

        /// <summary>
        /// Returns NaN when no office exists at the position, so callers can skip it without a null
        /// check. Otherwise the double latitude is narrowed to float.
        /// </summary>
        public float GetOfficeLatitudeAt(int position)
        {
            var latitude = GetOfficeAt(position)?.Location.Latitude;

            if(latitude.HasValue == false)
                return float.NaN;
            
            return (float) (latitude);
        }

        public float GetOfficeLongitudeAt(int position)
        {
            var longitude = GetOfficeAt(position)?.Location.Longitude;
            if(longitude.HasValue == false)
                return float.NaN;
        
            return (float) (longitude);
        }

        public CompatListing GetListingAt(int position)
        {
            return _dataManager.ListingHandler.GetSearchResultListingAt(position);
        }

        public async Task<CompatListing> GetListingDetail(int id)
        {
            return await _dataManager.ListingHandler.GetDetailListing(id);
        }

        public CompatAccount GetOfficeAt(int position)
        {
            return _dataManager.OfficeHandler.GetSearchResultOfficeAt(position);
        }

        /// <summary>
        /// Writes the map's center, corner bounds and zoom into the stored criteria, with the zoom
        /// truncated by the int cast (12.7 becomes 12). The listing search is started before the
        /// office search is awaited, so both requests run at once, and offices are only searched
        /// when the criteria ask for them. Both result sets then replace the handlers' contents.
        /// The error message is kept for the view, with "Too many listings" swapped for the zoom-in
        /// prompt.
        /// </summary>
        public async Task LoadMapSearch(MapParameters parameters)
        {
            if(parameters == null)
                return;

            var criteria = Criteria.Original;
            criteria.MapCenterLat = parameters.CenterLatitude;
            criteria.MapCenterLng = parameters.CenterLongitude;
            criteria.NorthLatitude = parameters.NorthLatitude;
            criteria.EastLongitude = parameters.EastLongitude;
            criteria.SouthLatitude = parameters.SouthLatitude;
            criteria.WestLongitude = parameters.WestLongitude;
            criteria.ZoomLevel = (int)parameters.ZoomLevel;
            // The token is null when logged out, and the search still runs with it.
            var token = _dataManager.PropertyTrackerHandler?.Token?.AccessToken;
            var listingsTask = _dataManager.ApiHandler.MapSearch(criteria, token);
            if(Criteria.AlsoShowTorberoOffices)
                _offices = await _dataManager.ApiHandler.OfficeSearch(parameters);
            else
                _offices = null;

            var mapSearchResults = await listingsTask;

            _listings = mapSearchResults.Listings;

            _dataManager.ListingHandler.LoadSearchResult(mapSearchResults.Listings);
            _dataManager.OfficeHandler.LoadSearchResult(_offices);
            ResponseErrorMessage = mapSearchResults.ErrorMessage;
            if(string.IsNullOrEmpty(ResponseErrorMessage) == false && ResponseErrorMessage.Equals("Too many listings"))
            {
                ResponseErrorMessage = FormattedErrorMessageTooManyListings;
            }
        }

        /// <summary>
        /// Reassigns the criteria the preference handler already holds, passing them through the
        /// handler's setter again.
        /// </summary>
        public void SaveCriteria()
        {
            _dataManager.PreferenceHandler.Criteria = Criteria;
        }

        /// <summary>
        /// 0 stands for no office at that position.
        /// </summary>
        public int GetOfficeIdAt(int position)
        {
            var id = GetOfficeAt(position)?.Id;
            return id ?? 0;
        }

        /// <summary>
        /// Counts over the latest map search results. Before the first LoadMapSearch, _listings is
        /// null and Enumerable.Count throws ArgumentNullException.
        /// </summary>
        public int ListingsCountWhere(Func<Listing, bool> predicate)
        {
            return _listings.Count(predicate);
        }

        /// <summary>
        /// Collects the absolute URIs of the listing's gallery photos in order, skipping entries
        /// without a photo or with an empty URI. A missing listing or gallery gives an empty list
        /// rather than null.
        /// </summary>
        public async Task<List<string>> GetListingGallery(int id)
        {
            var listing = await _dataManager.ListingHandler.GetDetailListing(id);
            var imageResources = new List<string>();
            if(listing?.Gallery != null)
            {
                for(var p = 0; p < listing.Gallery.Count(); p++)
                {
                    var image = listing.Gallery.ElementAt(p).Photo;
                    
                    var uri = image?.AbsoluteUri;
                    if (string.IsNullOrEmpty(uri) == false) {
                        imageResources.Add(uri);
                    }
                }
            }

            return imageResources;
        }

        public async Task<CompatGeography> GetPlaceGeography(string googlePlaceId)
        {
            var geoJson = await _dataManager.ApiHandler.GetPlaceGeography(googlePlaceId);
            if(geoJson == null)
                return null;

            return new CompatGeography(geoJson);
        }

        public async Task<CompatSchoolData> GetSchoolData(int schoolId)
        {
            School data = await _dataManager.ApiHandler.GetSchoolData(schoolId);
            if (data == null)
            {
                return null;
            }
            else
            {
                return new CompatSchoolData(data);
            }
        }

        /// <summary>
        /// Unlike the list screen's version, it does not refetch the listing after the change.
        /// </summary>
        public async Task<ApiResponse> ToggleFavorite(CompatListing listing)
        {
            //toggle the listing
            if (listing.IsFavorite)
            {
                return await _dataManager.FavoritesHandler.RemoveFavorite(listing);
            }
            return await _dataManager.FavoritesHandler.AddFavorite(listing);
        }

        public async Task<PolygonValidResponse> IsPolygonValid(string points)
        {
            var geometry = new CompatGeometry(points);
            return await _dataManager.ApiHandler.IsPolygonValid(geometry);
        }

        /// <summary>
        /// Falls back to the input string when the API returns nothing; otherwise it returns only
        /// the first polygon of the optimized result.
        /// </summary>
        public async Task<string> OptimizeGooglePolygon(string points)
        {
            var geometry = new CompatGeometry(points);
            var optimizedPolygon = await _dataManager.ApiHandler.OptimizeGooglePolygon(geometry);
            if(optimizedPolygon == null)
            {
                return points;
            }
            return optimizedPolygon.Polygon[0];
        }

        /// <summary>
        /// Loads saved searches on first use, before looking one up. int.Parse throws
        /// FormatException on a non-numeric id, and because the listing id is parsed first, a bad
        /// saved search id leaves PeekListingId already updated. A null listingIdString keeps the
        /// previous PeekListingId.
        /// </summary>
        public async Task SetSavedSearch(string savedSearchIdString, string listingIdString)
        {
            if (_dataManager.SavedSearchHandler.IsSavedSearchLoaded == false)
            {
                await _dataManager.SavedSearchHandler.LoadSavedSearches();
            }
            if(listingIdString != null)
            {
                PeekListingId = int.Parse(listingIdString);
            }
            int savedSearchId = int.Parse(savedSearchIdString);
            SavedSearch = _dataManager.SavedSearchHandler.GetSavedSearch(savedSearchId);
        }
    }
}
