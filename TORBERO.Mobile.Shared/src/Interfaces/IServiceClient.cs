/*
 * Internal contract for the app's calls to the backend API. Each call is asynchronous and returns
 * its result as a string for the caller to interpret. Every call except InitializationHandshake
 * and RegisterAppInstallationAsync takes a TrackingSession, and calls tied to a signed-in user
 * also take a token. ApiUrl, UserAgent and Proxy are settable connection settings on the same
 * object.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Torbero.Domain.Models.Api;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.Search;
using TORBERO.Mobile.Shared.Models;
using RestSharp;
using ContactRequest = TORBERO.Mobile.Shared.Models.ContactRequest;
using ListingContactRequest = TORBERO.Mobile.Shared.Models.ListingContactRequest;
using System.Net;
using Favorite = Torbero.Domain.Models.Consumer.Favorite;
using SavedSearch = Torbero.Domain.Models.Consumer.SavedSearch;
using TrackingSession = Torbero.Domain.Models.Api.TrackingSession;

namespace TORBERO.Mobile.Shared.Interfaces
{
    internal interface IServiceClient
    {
        string ApiUrl { get; set; }

        string UserAgent { get; set; }

        /// <summary>
        /// Uses System.Net's IWebProxy, so a WebProxy instance can be assigned; null is allowed by
        /// the type.
        /// </summary>
        IWebProxy Proxy { get; set; }

        /// <summary>
        /// TrackingSession, Favorite and SavedSearch here refer to the domain Api and Consumer
        /// types named in the using aliases above.
        /// </summary>
        Task<string> AddFavorite(TrackingSession session, string token, Favorite favorite);

        Task<string> AddSavedSearch(TrackingSession session, string token, SavedSearch savedSearch);

        /// <summary>
        /// The token is optional, so a session can be established without a signed-in user.
        /// </summary>
        Task<string> EstablishSession(TrackingSession session, string token = null);

        Task<string> GetAccount(TrackingSession session, string idOrAlias);

        Task<string> GetAccountFavorites(TrackingSession session, string token);

        Task<string> GetAccountFavoriteListings(TrackingSession session, string token);

        Task<string> GetAccountSavedSearches(TrackingSession session, string token);

        Task<string> GetCommunity(TrackingSession session, int id);

        Task<string> GetSavedSearchById(TrackingSession session, string token, int savedSearchId);

        Task<string> GetAccountProfile(TrackingSession session, string token);

        Task<string> GetAgentByAlias(TrackingSession session, string alias);

        /// <summary>
        /// The token is optional, so listings can also be fetched anonymously.
        /// </summary>
        Task<string> GetListingById(TrackingSession session, int id, string token = null);

        /// <summary>
        /// This overload adds a last sync date, while the one below leaves the date out.
        /// </summary>
        Task<string> GetNotifications(TrackingSession session, string userToken, DateTime lastSyncDate);

        Task<string> GetNotifications(TrackingSession session, string userToken);

        Task<string> GetSearchSuggestions(TrackingSession session, string input);

        Task<string> GetSearchAgentSuggestions(TrackingSession session, string input);

        Task<string> GetPlaceGeography(TrackingSession session, string googlePlaceId);

        Task<string> GetSchoolData(TrackingSession session, int schoolId);

        /// <summary>
        /// Takes no TrackingSession; it sends the OS, app version, developer-mode flag and user
        /// directly.
        /// </summary>
        Task<string> InitializationHandshake(MobileOS os, string appVersion, bool developerMode, string user);

        Task<string> Login(TrackingSession session, string username, string password);

        Task<string> SignUp(TrackingSession session, string username, string password);

        /// <summary>
        /// The search criteria are the domain ListingSearchCriteria type, and the token is
        /// optional.
        /// </summary>
        Task<string> MapSearch(TrackingSession session, ListingSearchCriteria search, string token = null);

        Task<string> OfficeSearch(TrackingSession session, MapParameters mapParameters);

        Task<string> PutAccount(TrackingSession session, string token, ConsumerProfile profile);

        /// <summary>
        /// Also takes no TrackingSession, only the user name and OS.
        /// </summary>
        Task<string> RegisterAppInstallationAsync(string userName, MobileOS os);

        Task<string> RemoveFavorite(TrackingSession session, string token, int listingId);

        Task<string> RemoveSavedSearch(TrackingSession session, string token, int savedSearchId);
        
        /// <summary>
        /// The parameter keeps its upper-case name OS.
        /// </summary>
        Task<string> GetStoreBranding(TrackingSession session, MobileOS OS, string appVersion);

        Task<string> SendResetPasswordLink(TrackingSession session, string username);
        
        /// <summary>
        /// Extra device data travels as a pre-serialized JSON string next to the device token.
        /// </summary>
        Task<string> SendNotificationToken(TrackingSession session, string deviceToken, string jsonData, string userToken);
        
        Task<string> SendPushNotificationRequest(TrackingSession session, string userToken,
            PushNotificationRequest request);

        /// <summary>
        /// Through the using alias, ContactRequest resolves to
        /// TORBERO.Mobile.Shared.Models.ContactRequest.
        /// </summary>
        Task<string> SendContactRequest(TrackingSession session, ContactRequest request);

        /// <summary>
        /// Through the using alias, ListingContactRequest resolves to the Models type as well.
        /// </summary>
        Task<string> SendListingContactRequest(TrackingSession session, ListingContactRequest request);

        Task<string> ValidateEmail(TrackingSession session, string email);
    }
}
