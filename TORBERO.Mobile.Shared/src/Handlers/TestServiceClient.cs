/*
 * Stands in for the app's service client without any network traffic. Every request method awaits
 * Task.Delay with the current DelayTime and then returns an empty string, ignoring all of its
 * arguments. The class holds no state besides its settable properties, so calls may be made in any
 * order and never affect one another.
 */
using System.Net;
using System.Threading.Tasks;
using Torbero.Domain.Models.Api;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.Search;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using ContactRequest = TORBERO.Mobile.Shared.Models.ContactRequest;
using ListingContactRequest = TORBERO.Mobile.Shared.Models.ListingContactRequest;

namespace TORBERO.Mobile.Shared.Handlers;

public partial class TestServiceClient : IServiceClient
{
    /// <summary>
    /// The token of the test user; only this token gets the canned saved searches and
    /// notifications.
    /// </summary>
    public const string UserTokenJenkins = "jenkins-test-user-token";

    /// <summary>
    /// Milliseconds each call waits before it answers.
    /// </summary>
    public int DelayTime { get; set; }

    public string ApiUrl { get; set; }

    public string UserAgent { get; set; }

    public IWebProxy Proxy { get; set; }

    /// <summary>
    /// DelayTime stays settable afterwards; each call reads it when it starts, so a change only
    /// affects calls made after it.
    /// </summary>
    public TestServiceClient(int delayTime)
    {
        DelayTime = delayTime;
    }

    /// <summary>
    /// Test double for IServiceClient: parameters are ignored, and each call waits DelayTime before
    /// returning an empty string.
    /// </summary>
    public async Task<string> OfficeSearch(TrackingSession session, MapParameters mapParameters)
    {
        // Task.Delay waits DelayTime milliseconds, for example 250 means the caller resumes after
        // about a quarter second. A value of 0 completes without waiting, -1 waits forever, and
        // any other negative value throws ArgumentOutOfRangeException. No cancellation token is
        // passed, so a pending wait cannot be cut short.
        await Task.Delay(DelayTime);
        // An empty string, not null, is returned, so callers always get a non-null result to
        // inspect.
        return string.Empty;
    }

    /// <summary>
    /// Ignores userName and os.
    /// </summary>
    public async Task<string> RegisterAppInstallationAsync(string userName, MobileOS os)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// Nothing is recorded, so a later GetAccountFavorites or GetAccountFavoriteListings call does
    /// not reflect this favorite.
    /// </summary>
    public async Task<string> AddFavorite(TrackingSession session, string token, Favorite favorite)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> AddSavedSearch(TrackingSession session, string token, SavedSearch savedSearch)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// Callers that omit the token and callers that pass one both get the same empty answer.
    /// </summary>
    public async Task<string> EstablishSession(TrackingSession session, string token = null)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetAccount(TrackingSession session, string idOrAlias)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetAccountFavorites(TrackingSession session, string token)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetAccountFavoriteListings(TrackingSession session, string token)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetSavedSearchById(TrackingSession session, string token, int savedSearchId)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetAccountProfile(TrackingSession session, string token)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetAgentByAlias(TrackingSession session, string alias)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// The id is not checked, so zero or negative ids behave exactly like valid ones.
    /// </summary>
    public async Task<string> GetListingById(TrackingSession session, int id, string token = null)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetSearchSuggestions(TrackingSession session, string input)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetSearchAgentSuggestions(TrackingSession session, string input)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetPlaceGeography(TrackingSession session, string googlePlaceId)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetSchoolData(TrackingSession session, int schoolId)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// The os, appVersion, developerMode and user values do not change the delay or the result.
    /// </summary>
    public async Task<string> InitializationHandshake(MobileOS os, string appVersion, bool developerMode, string user)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// Any username and password, including null ones, give the same empty answer, so no credential
    /// is ever rejected here.
    /// </summary>
    public async Task<string> Login(TrackingSession session, string username, string password)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> SignUp(TrackingSession session, string username, string password)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// The search criteria are never read, so even a null criteria object cannot throw here.
    /// </summary>
    public async Task<string> MapSearch(TrackingSession session, ListingSearchCriteria search, string token = null)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> PutAccount(TrackingSession session, string token, ConsumerProfile profile)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// Because nothing is stored, removing a listing that was never added answers the same as
    /// removing one that was.
    /// </summary>
    public async Task<string> RemoveFavorite(TrackingSession session, string token, int listingId)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> RemoveSavedSearch(TrackingSession session, string token, int savedSearchId)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> GetStoreBranding(TrackingSession session, MobileOS OS, string appVersion)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> SendResetPasswordLink(TrackingSession session, string username)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// The userToken is not compared with UserTokenJenkins in this method; every token gets the
    /// same empty answer.
    /// </summary>
    public async Task<string> SendPushNotificationRequest(TrackingSession session, string userToken, PushNotificationRequest request)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> SendContactRequest(TrackingSession session, ContactRequest request)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    public async Task<string> SendListingContactRequest(TrackingSession session, ListingContactRequest request)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// The email value is never read, so a null or malformed address still completes normally after
    /// the delay.
    /// </summary>
    public async Task<string> ValidateEmail(TrackingSession session, string email)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }
}
