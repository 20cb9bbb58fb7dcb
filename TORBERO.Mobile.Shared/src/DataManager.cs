/*
 * Holds one environment's API client and domain handlers, and starts the startup handshake with
 * the server. The constructor picks a base URL for the environment and builds the ApiHandler. It
 * then gives each domain handler a reference back to this manager. It finishes by launching
 * InitializeAsync, exposed as Initialization, so the handshake result and any server-supplied URL
 * are in place only once that task completes.
 */
using System;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Data;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared
{
    internal class DataManager
    {
        #region internals
        internal EnvironmentType CurrentEnvironment { get; }
        internal ApiHandler ApiHandler { get; }
        internal BrandingHandler BrandingHandler { get;  }
        internal FavoritesHandler FavoritesHandler { get; }
        internal ListingHandler ListingHandler { get; }
        internal OfficeHandler OfficeHandler { get; }
        internal PreferenceHandler PreferenceHandler { get; }
        internal SecureStorageHandler SecureStorageHandler { get; }
        internal PropertyTrackerHandler PropertyTrackerHandler { get; }
        internal SavedSearchHandler SavedSearchHandler { get; }
        internal PersistentSearchHandler PersistentSearchHandler { get; }
        /// <summary>
        /// Null until InitializeAsync completes, and stays null if the handshake returns nothing.
        /// </summary>
        internal HandshakeResponse HandshakeResponse { get; private set;  }
        internal NotificationDatabase NotificationData { get; private set; }
        #endregion
        
        /// <summary>
        /// Started once by the constructor. Await it before reading HandshakeResponse or relying on
        /// a URL supplied by the handshake; exceptions from the handshake surface when this task is
        /// awaited.
        /// </summary>
        internal Task Initialization { get; }

        internal DataManager(EnvironmentType environmentType)
        {
            // Created first because GetApiUrl reads CustomApiUrl from it for
            // EnvironmentType.Other.
            PreferenceHandler = new PreferenceHandler();    
            SecureStorageHandler = new SecureStorageHandler();
            
            CurrentEnvironment = environmentType;
            var url = GetApiUrl(environmentType);
            // Only support HTTP and HTTPS URLs
			var isValidUrl = Uri.TryCreate(url, UriKind.Absolute, out var uriResult) && 
							  (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
            // There are three outcomes. A null or empty URL (Default, or Other with no custom URL
            // set) gives an ApiHandler with a null URL. A valid http or https URL is used as
            // given. Any other non-empty string, such as a relative path or an ftp URL, falls back
            // to the production address.
            ApiHandler = string.IsNullOrEmpty(url) ? new ApiHandler(null) :
                isValidUrl ? new ApiHandler(url) : new ApiHandler("https://public-api.prod.example");
            // Each handler receives this manager while the constructor is still running, so
            // properties assigned further down (BrandingHandler, NotificationData, Initialization)
            // are not yet set when the earlier handlers are constructed.
            FavoritesHandler = new FavoritesHandler(this);
            ListingHandler = new ListingHandler(this);
            OfficeHandler = new OfficeHandler(this);
            PropertyTrackerHandler = new PropertyTrackerHandler(this);
            SavedSearchHandler = new SavedSearchHandler(this);
            PersistentSearchHandler = new PersistentSearchHandler(this);
            BrandingHandler = new BrandingHandler(this);
            
            NotificationData = new NotificationDatabase();
            
            // Kept last so every property InitializeAsync uses is already assigned; the method
            // runs synchronously up to its first await.
            Initialization = InitializeAsync();
        }

        private async Task InitializeAsync()
        {
            var username = await SecureStorageHandler.GetUsername();
            
            HandshakeResponse = await ApiHandler.InitializationHandshake(PreferenceHandler.IsDeveloperMode, username);
            if (HandshakeResponse != null)
            {
                // Same http/https check as in the constructor. A missing, relative or other-scheme
                // URL leaves the constructor's URL in place.
                if (Uri.TryCreate(HandshakeResponse.Url, UriKind.Absolute, out var result) && 
                    (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps))
                {
					ApiHandler.ApiUrl = HandshakeResponse.Url;
                }
            }
        }

		private string GetApiUrl(EnvironmentType type)
        {
			switch (type)
			{
				case EnvironmentType.Prod: return "https://public-api.prod.example";
				case EnvironmentType.Qa: return "https://public-api.qa.example";
				case EnvironmentType.Dev: return "https://public-api.dev.example";
				case EnvironmentType.Other: return PreferenceHandler.CustomApiUrl;
				// Any value without a case, including Default, yields an empty string, which the
				// constructor turns into an ApiHandler with a null URL.
				default: return String.Empty;
			}
        }
    }
}
