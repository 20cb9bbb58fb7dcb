/*
 * Wraps a service client in typed async calls for the mobile app. Each method passes its
 * arguments, usually with the current tracking Session, to IServiceClient (or to AwsServiceClient
 * for the polygon calls) and gets back a raw response string, which it turns into a domain object
 * with Newtonsoft.Json. Deserialization failures are caught, written to the console and returned
 * as null or false rather than thrown, so callers must check every result. EstablishSession is the
 * only place Session is filled, so calls made before it succeeds send a null session. Login,
 * SignUp, SendResetLink and MapSearch instead inspect the raw text and wrap the outcome in a
 * dialog message or error text for the UI.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Tools;
using Torbero.Domain.Models.Api;
using Torbero.Domain.Models.Autocomplete;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Crm;
using Torbero.Domain.Models.GeoJson;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.Roster;
using Torbero.Domain.Models.Search;
using Torbero.Domain.Models.Web.PublicApi;
using Microsoft.AppCenter;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Threading.Tasks;
using ListingSearchCriteria = Torbero.Domain.Models.Search.ListingSearchCriteria;
using Broker = Torbero.Domain.Models.Web.PublicApi.Broker;

namespace TORBERO.Mobile.Shared.Handlers
{
    /// <summary>
    /// Holds one service client, chosen once by the constructor, and the session stored by
    /// EstablishSession; every request method reads both.
    /// </summary>
    internal class ApiHandler
    {
        /// <summary>
        /// Set only in the constructor: the test client when no URL is given, otherwise the real
        /// client for that URL.
        /// </summary>
        private IServiceClient ServiceClient { get; }
        /// <summary>
        /// Used only by IsPolygonValid and OptimizeGooglePolygon; it builds its own RestClient and
        /// ignores Proxy, ApiUrl and UserAgent.
        /// </summary>
        private AwsServiceClient AwsServiceClient { get; }
        /// <summary>
        /// Null until EstablishSession deserializes a non-null session, and replaced only there;
        /// every later request passes this instance through.
        /// </summary>
        public TrackingSession Session { get; private set; }

        /// <summary>
        /// Forwards straight to the current service client, so a proxy set here affects only calls
        /// routed through ServiceClient.
        /// </summary>
        internal IWebProxy Proxy
        {
            get => ServiceClient.Proxy;
            set => ServiceClient.Proxy = value;
        }

        /// <summary>
        /// Changing this updates the current client's URL but never swaps a test client for a real
        /// one or the other way round.
        /// </summary>
        internal string ApiUrl
        {
            get => ServiceClient.ApiUrl;
            set => ServiceClient.ApiUrl = value;
        }

        /// <summary>
        /// EstablishSession copies this value into the session model, and AwsServiceClient sends
        /// the session's copy, so set it before establishing a session if those headers must carry
        /// it.
        /// </summary>
        internal string UserAgent {
            get => ServiceClient.UserAgent;
            set {
                ServiceClient.UserAgent = value;
                ServiceClient.UserAgent = value;
            }
        }

        /// <summary>
        /// A null or empty URL picks the test client. For example, both new ApiHandler() and new
        /// ApiHandler("") select it, while any non-empty string selects the real client.
        /// </summary>
        internal ApiHandler(string apiUrl = null)
        {
            if (string.IsNullOrEmpty(apiUrl))
            {
                ServiceClient = new TestServiceClient(1000);
            }
            else
            {
                ServiceClient = new TorberoServiceClient(apiUrl);
            }

            AwsServiceClient = new AwsServiceClient();
            // On Android and iOS the agent is built from app name, version, build, manufacturer,
            // model, platform and OS version; every other platform gets the fixed test string.
            var platform = DeviceInfo.Platform;
            UserAgent = platform.Equals(DevicePlatform.Android) || platform.Equals(DevicePlatform.iOS)
                ? $"{AppInfo.Name} Mobile App/{AppInfo.VersionString}({AppInfo.BuildString}) {DeviceInfo.Manufacturer} {DeviceInfo.Model} {DeviceInfo.Platform}/{DeviceInfo.VersionString}"
                : "Example Realty Mobile App Xamarin Unit Test/";
        }

        /// <summary>
        /// Builds a new favorite with empty notes and zero rating and returns the server's copy of
        /// it, or null if the body cannot be parsed. A null token throws when AccessToken is read,
        /// before any request is sent.
        /// </summary>
        internal async Task<Favorite> AddFavorite(LoginToken token, int listingId)
        {
            var favorite = new Favorite
            {
                ListingId = listingId,
                Notes = "",
                Rating = 0F
            };

            // Exceptions from the service call itself are not caught here; only deserialization
            // failures below fall back to null.
            var response = await ServiceClient.AddFavorite(Session, token.AccessToken, favorite);

            try
            {
                return JsonConvert.DeserializeObject<Favorite>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// bool.Parse accepts only "true" or "false", ignoring case and surrounding whitespace. Any
        /// other body, including a JSON-quoted "\"true\"" or null, lands in the catch and yields
        /// false, so false can mean either refusal or an unreadable reply.
        /// </summary>
        internal async Task<bool> RemoveFavorite(LoginToken token, int listingId)
        {
            var response = await ServiceClient.RemoveFavorite(Session, token.AccessToken, listingId);

            try
            {
                return bool.Parse(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return false;
            }
        }

        /// <summary>
        /// Only the wrapped Original search is sent, not the compat wrapper itself.
        /// </summary>
        internal async Task<SavedSearch> AddSavedSearch(LoginToken token, CompatSavedSearch savedSearch)
        {
            var response = await ServiceClient.AddSavedSearch(Session, token.AccessToken, savedSearch.Original);

            try
            {
                return JsonConvert.DeserializeObject<SavedSearch>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Uses the same parse rule as RemoveFavorite: only a bare true or false body counts, and
        /// anything else returns false.
        /// </summary>
        internal async Task<bool> RemoveSavedSearch(LoginToken token, int savedSearchId)
        {
            var response = await ServiceClient.RemoveSavedSearch(Session, token.AccessToken, savedSearchId);

            try
            {
                return bool.Parse(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return false;
            }
        }

        /// <summary>
        /// Builds a TrackingSession request from the install id, a per-platform API key id, the
        /// current user agent and either a branding alias or a default branding id, then sends it
        /// with the optional token. Returns true only when the reply deserializes to a non-null
        /// session, which then becomes Session.
        /// </summary>
        internal async Task<bool> EstablishSession(CompatAccount softBranding = null, string token = null)
        {
            var model = new TrackingSession();
            Guid? installId = null;

            try
            {
                // A failed install-id lookup is only logged, and SiteHost stays unset; the session
                // request is still sent.
                installId = await AppCenter.GetInstallIdAsync();
            }
            catch (Exception e)
            {
                Console.WriteLine($"Error getting AppCenter Install Id due to {e}");
            }

            if (installId != null) model.SiteHost = installId.Value.ToString();
            var platform = DeviceInfo.Platform;
            // iOS gets its own key id, while Android and every other platform share the second
            // one.
            var apiKey = platform.Equals(DevicePlatform.iOS) ? "00000000-0000-0000-0000-000000000001" : "00000000-0000-0000-0000-000000000002";
            model.ApiKeyId = Guid.Parse(apiKey);
            // This copy is what AwsServiceClient later sends as the user-agent header.
            model.UserAgent = ServiceClient.UserAgent;

            // Exactly one of SiteOwner or SoftBrandingId is set: the alias when branding is
            // supplied, otherwise the id "1".
            if (softBranding != null)
            {
                model.SiteOwner = softBranding.Alias;
            }
            else
            {
                var defaultSoftBranding = 1;
                model.SoftBrandingId = defaultSoftBranding.ToString();
            }

            var response = await ServiceClient.EstablishSession(model, token);

            try
            {
                var trackingSession = JsonConvert.DeserializeObject<TrackingSession>(response);

                // An empty body or the literal null deserializes to null. In that case Session
                // keeps its previous value and the caller sees false.
                if (trackingSession == null)
                {
                    return false;
                }

                Session = trackingSession;
                Console.WriteLine($"Started Session ID: {Session.Id}");
                return true;
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return false;
            }
        }

        /// <summary>
        /// Reports the platform, mapped to MobileOS, and the app version to the server and returns
        /// the branding reply, or null if it cannot be parsed.
        /// </summary>
        internal async Task<ReferralBrandingResponse> GetStoreBranding()
        {
            var platform = DeviceInfo.Platform;
            MobileOS mobileOS;
            // DevicePlatform values are compared with Equals in guarded cases rather than as
            // constants. For example, Windows falls through to Unknown.
            switch (platform)
            {
                case var _ when platform.Equals(DevicePlatform.Android):
                    mobileOS = MobileOS.Android;
                    break;
                case var _ when platform.Equals(DevicePlatform.iOS):
                    mobileOS = MobileOS.iOS;
                    break;
                default:
                    mobileOS = MobileOS.Unknown;
                    break;
            }

            string appVersion;

            // If reading the app version throws, the fixed "4.0" is reported instead, so the
            // request is still made.
            try
            {
                appVersion = AppInfo.VersionString;
            }
            catch (Exception)
            {
                appVersion = "4.0";
            }

            var response = await ServiceClient.GetStoreBranding(Session, mobileOS, appVersion);

            try
            {
                return JsonConvert.DeserializeObject<ReferralBrandingResponse>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Treats a body starting with "{" as a JSON token. Any other body is taken as the server's
        /// error text and shown verbatim in a "Login Failed" dialog; for example, a body of
        /// "Invalid password" gives Succeeded false with that message.
        /// </summary>
        internal async Task<LoginResponse> Login(string username, string password)
        {
            var response = await ServiceClient.Login(Session, username, password);

            var loginResponse = new LoginResponse();
            // The check is on the first character only, so JSON preceded by whitespace goes to the
            // error-text branch.
            if (response.StartsWith("{"))
            {
                try
                {
                    var result = JsonConvert.DeserializeObject<LoginToken>(response);
                    loginResponse.Token = result;
                    loginResponse.Succeeded = true;
                }
                catch (Exception e)
                {
                    loginResponse.Succeeded = false;
                    loginResponse.Error.Add(e.ToString());
                    loginResponse.DialogMessage = new DialogMessage()
                    {
                        Title = "Signup Failed",
                        Message = "Error Code: Mt. Rainer\nIf this error keeps occuring then please report it in our feedback link"
                    };
                }
            }
            else
            {
                loginResponse.Succeeded = false;
                loginResponse.DialogMessage = new DialogMessage()
                {
                    Title = "Login Failed",
                    Message = response
                };
            }

            return loginResponse;
        }

        /// <summary>
        /// Success follows the Succeeded flag in the server's JSON. On success the dialog tells the
        /// user that a verification email went to the given username.
        /// </summary>
        internal async Task<ApiResponse> SignUp(string username, string password)
        {
            var response = await ServiceClient.SignUp(Session, username, password);

            ApiResponse signUpResponse = new ApiResponse();
            if (response.StartsWith("{"))
            {
                try
                {
                    // If the body is the literal null, result is null, and reading Succeeded
                    // throws inside this try, so the sign-up is reported as failed.
                    var result = JsonConvert.DeserializeObject<SignUpResponse>(response);
                    signUpResponse.Succeeded = result.Succeeded;
                }
                catch (Exception e)
                {
                    signUpResponse.Succeeded = false;
                    signUpResponse.Error.Add(e.ToString());
                }

                // The dialog is chosen after parsing, so parse errors and a server-reported false
                // both show the generic failure message.
                if (signUpResponse.Succeeded)
                {
                    signUpResponse.DialogMessage = new DialogMessage()
                    {
                        Title = "Email Sent",
                        Message = "A verification email has been sent to " + username + "\n Once verified return to app and login to continue"
                    };
                }
                else
                {
                    signUpResponse.DialogMessage = new DialogMessage()
                    {
                        Title = "Signup Failed",
                        Message = "There has been an unexpected error.  Please try again at a different time"
                    };
                }
            }
            else
            {
                // A body not starting with "{" is shown to the user as the failure message,
                // unchanged.
                signUpResponse.Succeeded = false;
                signUpResponse.DialogMessage = new DialogMessage()
                {
                    Title = "Signup Failed",
                    Message = response
                };
            }
            return signUpResponse;
        }

        /// <summary>
        /// Succeeds only when the body is exactly "Ok", matched by case. "OK", "\"Ok\"" or any
        /// other text shows the Not Found dialog.
        /// </summary>
        internal async Task<ApiResponse> SendResetLink(string username)
        {
            var response = await ServiceClient.SendResetPasswordLink(Session, username);

            var resetLinkResult = new ApiResponse();
            if (response.Equals("Ok"))
            {
                resetLinkResult.Succeeded = true;
                resetLinkResult.DialogMessage = new DialogMessage()
                {
                    Title = "Email Sent",
                    Message = "A reset password link has been sent to " + username + " "
                };
            }
            else
            {
                resetLinkResult.Succeeded = false;
                resetLinkResult.DialogMessage = new DialogMessage()
                {
                    Title = "Not Found",
                    Message = "Unknown Email Address"
                };
            }

            return resetLinkResult;
        }

        /// <summary>
        /// Sends no Session, unlike most calls, so it can run before EstablishSession. The platform
        /// is mapped the same way as in GetStoreBranding.
        /// </summary>
        internal async Task<AppInstallation> RegisterAppInstallationAsync(string userName)
        {
            var platform = DeviceInfo.Platform;
            MobileOS mobileOS;
            switch (platform)
            {
                case var _ when platform.Equals(DevicePlatform.Android):
                    mobileOS = MobileOS.Android;
                    break;
                case var _ when platform.Equals(DevicePlatform.iOS):
                    mobileOS = MobileOS.iOS;
                    break;
                default:
                    mobileOS = MobileOS.Unknown;
                    break;
            }

            var response = await ServiceClient.RegisterAppInstallationAsync(userName, mobileOS);

            try
            {
                return JsonConvert.DeserializeObject<AppInstallation>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// The numeric id is turned into a string and goes to the same service call as the alias
        /// overload below.
        /// </summary>
        internal async Task<Account> GetAccount(int id)
        {
            var response = await ServiceClient.GetAccount(Session, id.ToString());

            try
            {
                return JsonConvert.DeserializeObject<Account>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        internal async Task<Account> GetAccount(string alias)
        {
            var response = await ServiceClient.GetAccount(Session, alias);

            try
            {
                return JsonConvert.DeserializeObject<Account>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Needs a non-null token, since AccessToken is read before the call; returns null if the
        /// profile cannot be parsed.
        /// </summary>
        internal async Task<ConsumerProfile> GetAccountProfile(LoginToken token)
        {
            var response = await ServiceClient.GetAccountProfile(Session, token.AccessToken);

            try
            {
                return JsonConvert.DeserializeObject<ConsumerProfile>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// A body of "[]" yields an empty sequence, while an unparseable body yields null, so
        /// callers can tell "no favorites" from a failed call.
        /// </summary>
        internal async Task<IEnumerable<Listing>> GetAccountFavoriteListings(LoginToken token)
        {
            var response = await ServiceClient.GetAccountFavoriteListings(Session, token.AccessToken);

            try
            {
                return JsonConvert.DeserializeObject<IEnumerable<Listing>>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Null means failure; an empty sequence means the account has no saved searches.
        /// </summary>
        internal async Task<IEnumerable<SavedSearch>> GetAccountSavedSearches(LoginToken token)
        {
            var response = await ServiceClient.GetAccountSavedSearches(Session, token.AccessToken);

            try
            {
                return JsonConvert.DeserializeObject<IEnumerable<SavedSearch>>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Returns null both for an unparseable body and for a literal null reply.
        /// </summary>
        internal async Task<SavedSearch> GetSavedSearchById(LoginToken token, int savedSearchId)
        {
            var response = await ServiceClient.GetSavedSearchById(Session, token.AccessToken, savedSearchId);

            try
            {
                return JsonConvert.DeserializeObject<SavedSearch>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Returns the raw suggestion text unparsed. GetPersistantSearchSuggestions makes the same
        /// service call but parses the result.
        /// </summary>
        internal async Task<string> GetSearchSuggestions(string input)
        {
            return await ServiceClient.GetSearchSuggestions(Session, input);
        }

        /// <summary>
        /// Forwards lastSyncDate so the client can limit the results; the overload below sends no
        /// date.
        /// </summary>
        internal async Task<IEnumerable<MobileNotification>> GetNotifications(string userToken, DateTime lastSyncDate)
        {
            var response = await ServiceClient.GetNotifications(Session, userToken, lastSyncDate);

            try
            {
                return JsonConvert.DeserializeObject<IEnumerable<MobileNotification>>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Same as the overload above but without a sync date; null means the body could not be
        /// parsed.
        /// </summary>
        internal async Task<IEnumerable<MobileNotification>> GetNotifications(string userToken)
        {
            var response = await ServiceClient.GetNotifications(Session, userToken);

            try
            {
                return JsonConvert.DeserializeObject<IEnumerable<MobileNotification>>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// The place id is passed through unchanged; the result is the GeoJSON geography, or null.
        /// </summary>
        internal async Task<GeoJsonGeography> GetPlaceGeography(string googlePlaceId)
        {
            var response = await ServiceClient.GetPlaceGeography(Session, googlePlaceId);

            try
            {
                return JsonConvert.DeserializeObject<GeoJsonGeography>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Returns the school record for the id, or null if the body cannot be parsed.
        /// </summary>
        internal async Task<School> GetSchoolData(int id)
        {
            var response = await ServiceClient.GetSchoolData(Session, id);

            try
            {
                return JsonConvert.DeserializeObject<School>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Only a body starting with "[" is parsed as listings. Any other body is copied into
        /// ErrorMessage, and Listings is left unassigned; for example, "Too many results" becomes
        /// the ErrorMessage. The token is optional.
        /// </summary>
        internal async Task<MapSearchResponse> MapSearch(ListingSearchCriteria search, string token = null)
        {
            var response = await ServiceClient.MapSearch(Session, search, token);

            var mapSearchResponse = new MapSearchResponse();
            if (response.StartsWith("["))
            {
                try
                {
                    var result = JsonConvert.DeserializeObject<IEnumerable<Listing>>(response);
                    mapSearchResponse.Listings = result;
                }
                catch (Exception e)
                {
                    // A parse failure stores the full exception text as the error message, so
                    // callers test ErrorMessage rather than catch.
                    mapSearchResponse.ErrorMessage = e.ToString();
                }
            }
            else
            {
                mapSearchResponse.ErrorMessage = response;
            }

            return mapSearchResponse;
        }

        /// <summary>
        /// The AWS client returns an empty string on HTTP failure, which deserializes to null
        /// without an exception. So null here covers both transport failure and a bad body, and
        /// only the latter is logged.
        /// </summary>
        internal async Task<PolygonValidResponse> IsPolygonValid(CompatGeometry geometry)
        {
            var response = await AwsServiceClient.IsPolygonValid(Session, geometry);

            try
            {
                return JsonConvert.DeserializeObject<PolygonValidResponse>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Returns the server's optimized geometry. As with IsPolygonValid, a failed request comes
        /// back as null.
        /// </summary>
        internal async Task<CompatGeometry> OptimizeGooglePolygon(CompatGeometry geometry)
        {
            var response = await AwsServiceClient.OptimizeGooglePolygon(Session, geometry);

            try
            {
                return JsonConvert.DeserializeObject<CompatGeometry>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Sends the map parameters and parses the offices found; null means the body could not be
        /// parsed.
        /// </summary>
        internal async Task<IEnumerable<OfficeFound>> OfficeSearch(MapParameters mapParameters)
        {
            var response = await ServiceClient.OfficeSearch(Session, mapParameters);

            try
            {
                return JsonConvert.DeserializeObject<IEnumerable<OfficeFound>>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Same service call as GetSearchSuggestions, but parsed into suggestion objects; null on a
        /// parse failure.
        /// </summary>
        internal async Task<IEnumerable<JQuerySuggestion>> GetPersistantSearchSuggestions(string input)
        {
            var response = await ServiceClient.GetSearchSuggestions(Session, input);

            try
            {
                return JsonConvert.DeserializeObject<IEnumerable<JQuerySuggestion>>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Uses the agent-suggestion endpoint with the same parsing and null fallback as the method
        /// above.
        /// </summary>
        internal async Task<IEnumerable<JQuerySuggestion>> GetPersistantSearchAgentSuggestions(string input)
        {
            var response = await ServiceClient.GetSearchAgentSuggestions(Session, input);

            try
            {
                return JsonConvert.DeserializeObject<IEnumerable<JQuerySuggestion>>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Without a token, a null access token is passed, so listings can be fetched anonymously.
        /// </summary>
        internal async Task<Listing> GetListingById(int id, LoginToken token = null)
        {
            var response = await ServiceClient.GetListingById(Session, id, token?.AccessToken);

            try
            {
                return JsonConvert.DeserializeObject<Listing>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Besides the console dump, a parse failure is sent to TorberoLogger with the alias and
        /// exception text before returning null.
        /// </summary>
        internal async Task<Broker> GetAgentByAlias(string alias)
        {
            var response = await ServiceClient.GetAgentByAlias(Session, alias);

            try
            {
                return JsonConvert.DeserializeObject<Broker>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                var data = new Dictionary<string, string>
                {
                    { "Agent Alias", alias },
                    { "Error", e.ToString() }
                };

                TorberoLogger.Log($"Error receiving account data using given alias", data);
                return null;
            }
        }

        /// <summary>
        /// Sends the profile with the account PUT call and returns the server's version of it, or
        /// null.
        /// </summary>
        internal async Task<ConsumerProfile> SetProfile(LoginToken token, ConsumerProfile profile)
        {
            var response = await ServiceClient.PutAccount(Session, token.AccessToken, profile);

            try
            {
                return JsonConvert.DeserializeObject<ConsumerProfile>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Returns the community for the id, or null if the body cannot be parsed.
        /// </summary>
        internal async Task<Community> GetCommunity(int id)
        {
            var response = await ServiceClient.GetCommunity(Session, id);

            try
            {
                return JsonConvert.DeserializeObject<Community>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Sends an anonymous object, serialized with default settings as
        /// {"DeviceId":…,"DeviceToken":…}, as the body; the device token is also passed to the
        /// client on its own.
        /// </summary>
        internal async Task<RosterUserNotificationRegistration> SendNotificationToken(string deviceToken, string deviceId, string userToken)
        {
            var device = new
            {
                DeviceId = deviceId,
                DeviceToken = deviceToken
            };

            var serializedBody = JsonConvert.SerializeObject(device);
            var response = await ServiceClient.SendNotificationToken(Session, deviceToken, serializedBody, userToken);

            try
            {
                return JsonConvert.DeserializeObject<RosterUserNotificationRegistration>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        internal async Task<bool> SendPushNotificationRequest(string userToken, int listingId, int savedSearchId, ListingEvent listingEvent, TargetSource targetSource)
        {
            var request = new PushNotificationRequest()
            {
                ListingId = listingId,
                SavedSearchId = savedSearchId,
                ListingEvent = listingEvent,
                TargetSource = targetSource
            };

            // TryParse leaves result false for any body that is not true or false, so parsing
            // never throws and false covers both refusal and an unreadable reply.
            bool.TryParse(await ServiceClient.SendPushNotificationRequest(Session, userToken, request), out var result);
            return result;
        }

        /// <summary>
        /// The general contact request is tagged with LeadSource.MobileApp; its result follows the
        /// same TryParse rule as push requests.
        /// </summary>
        internal async Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message)
        {
            var request = new ContactRequest()
            {
                email = email,
                name = name,
                phone = phoneNumber,
                sendSms = isSms,
                msg = message,
                leadSource = LeadSource.MobileApp
            };

            bool.TryParse(await ServiceClient.SendContactRequest(Session, request), out var result);
            return result;
        }

        /// <summary>
        /// Sends a listing-specific contact request through the listing contact endpoint; false
        /// covers refusal and unreadable replies alike.
        /// </summary>
        internal async Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message, int listingId)
        {
            var request = new ListingContactRequest()
            {
                email = email,
                name = name,
                phone = phoneNumber,
                sendSms = isSms,
                msg = message,
                listingId = listingId
            };

            bool.TryParse(await ServiceClient.SendListingContactRequest(Session, request), out var result);
            return result;
        }

        /// <summary>
        /// Same as the listing overload above, plus a requested tour date.
        /// </summary>
        internal async Task<bool> SendContactRequest(string email, string name, string phoneNumber, bool isSms, string message, int listingId, DateTime scheduleTourDate)
        {
            var request = new ListingContactRequest()
            {
                email = email,
                name = name,
                phone = phoneNumber,
                sendSms = isSms,
                msg = message,
                listingId = listingId,
                scheduleTourDate = scheduleTourDate.ToString()
            };

            bool.TryParse(await ServiceClient.SendListingContactRequest(Session, request), out var result);
            return result;
        }

        /// <summary>
        /// Expects a JSON string in the body. An empty body returns null without logging, and a
        /// non-JSON body is logged and also returns null.
        /// </summary>
        internal async Task<string> ValidateEmail(string email)
        {
            var response = await ServiceClient.ValidateEmail(Session, email);

            try
            {
                return JsonConvert.DeserializeObject<string>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Sends no Session, so it can run before EstablishSession. Platform mapping and the "4.0"
        /// version fallback match GetStoreBranding.
        /// </summary>
        internal async Task<HandshakeResponse> InitializationHandshake(bool isDeveloperMode = false, string user = null)
        {
            var platform = DeviceInfo.Platform;
            MobileOS mobileOS;
            switch (platform)
            {
                case var _ when platform.Equals(DevicePlatform.Android):
                    mobileOS = MobileOS.Android;
                    break;
                case var _ when platform.Equals(DevicePlatform.iOS):
                    mobileOS = MobileOS.iOS;
                    break;
                default:
                    mobileOS = MobileOS.Unknown;
                    break;
            }

            string appVersion;

            try
            {
                appVersion = AppInfo.VersionString;
            }
            catch (Exception)
            {
                appVersion = "4.0";
            }

            var response = await ServiceClient.InitializationHandshake(mobileOS, appVersion, isDeveloperMode, user);

            try
            {
                return JsonConvert.DeserializeObject<HandshakeResponse>(response);
            }
            catch (Exception e)
            {
                WriteDeserializeErrorToConsole(response, e);
                return null;
            }
        }

        /// <summary>
        /// Writes the raw body and the exception to the console; the callers then return their null
        /// or false fallback.
        /// </summary>
        private static void WriteDeserializeErrorToConsole(string response, Exception e)
        {
            Console.WriteLine("Could not deserialize: " + response);
            Console.WriteLine(e);
        }
    }
}
