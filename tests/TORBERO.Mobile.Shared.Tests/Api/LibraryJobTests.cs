/*
 * Drives the client library's controllers, taken from ControllerFactory.Instance, against the stub
 * server fixture, one test per job the app performs. Expected values are read from the stub's
 * in-memory store under its lock, so the checks follow whatever the data file holds rather than
 * fixed counts. Controllers from the same factory see each other's state: criteria set on one are
 * used by the map controller, and sign-in on one shows up on the others. Each test starts signed
 * out. Tests that change shared state, such as criteria, culture or the minimum-version override,
 * reset it themselves.
 */
using System.Globalization;
using Newtonsoft.Json.Linq;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.RealEstate;
using Torbero.Utility.Validation;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using Xunit;

namespace TORBERO.Mobile.Shared.Tests.Api;

/// <summary>
/// One test per job of the library, through ControllerFactory and the controllers as the app calls
/// them, against stubs/PublicApi reached at the production address through its proxy entry.
/// </summary>
[Collection("PublicApi")]
public class LibraryJobTests : IAsyncLifetime
{
    /// <summary>
    /// Static, so every test in the class and the _tracker field use the one factory and the state
    /// it keeps between calls.
    /// </summary>
    private static readonly ControllerFactory F = ControllerFactory.Instance;
    private readonly ApiServer _api;
    /// <summary>
    /// Sign-in helpers and the sign-in tests act through this tracker. Other controllers then see
    /// the signed-in user.
    /// </summary>
    private readonly IPropertyTrackerController _tracker = F.CreatePropertyTrackerController(EnvironmentType.Prod);

    /// <summary>
    /// xUnit injects the stub server through the PublicApi collection, so one server and store
    /// serve all these tests.
    /// </summary>
    public LibraryJobTests(ApiServer api) => _api = api;

    /// <summary>Each test starts signed out.</summary>
    public Task InitializeAsync() => F.CreateMainController(EnvironmentType.Prod).Logout();

    /// <summary>
    /// Nothing to dispose. Tests undo their own changes to shared state.
    /// </summary>
    public Task DisposeAsync() => Task.CompletedTask;

    /// <summary>
    /// A new object on each access, so no test can alter another's bounds. The center is the
    /// midpoint of the bounds: (47.635 + 47.585) / 2 = 47.61 and (-122.145 + -122.215) / 2 =
    /// -122.18.
    /// </summary>
    private static MapParameters Bellevue => new()
    {
        NorthLatitude = 47.635m, SouthLatitude = 47.585m, EastLongitude = -122.145m, WestLongitude = -122.215m,
        CenterLatitude = 47.61m, CenterLongitude = -122.18m, ZoomLevel = 13
    };

    /// <summary>
    /// Returns the first stub listing that matches the predicate. First throws when none matches,
    /// which fails the calling test.
    /// </summary>
    private JObject Listing(Func<JObject, bool> where)
    {
        // The store is locked because the server changes it on its request threads.
        lock (_api.Store) return _api.Store.Listings.First(where);
    }

    [Fact]
    public async Task Boot_handshake_passes_a_current_version_and_gates_one_below_the_minimum()
    {
        // With the data file's minimum in force, a current app version passes the handshake.
        var splash = F.CreateSplashController(EnvironmentType.Prod);
        await splash.Initialization;
        Assert.False(splash.IsForceUpgrade);

        // Raises the minimum above any real app version so that the next handshake must demand an
        // upgrade.
        _api.Store.MinVersionOverride = "999.0";
        try
        {
            var qa = F.CreateSplashController(EnvironmentType.Qa);
            await qa.Initialization;
            Assert.True(qa.IsForceUpgrade);
            Assert.Equal("Upgrade Required", qa.ForceUpgradeMessage.Title);
        }
        finally
        {
            // Restored in finally so later tests see the data file's minimum again, even when an
            // assertion above fails.
            _api.Store.MinVersionOverride = null;
        }
    }

    [Fact]
    public async Task First_launch_brands_the_app_with_the_agent_of_the_referral_link()
    {
        // Following the referral link first records the agent alias on the stub, so the first
        // launch can pick it up.
        using (var http = new HttpClient())
            (await http.GetAsync(_api.Url + "/referral/msmith?os=Android")).EnsureSuccessStatusCode();
        var setup = F.CreateStartupSetupController(EnvironmentType.Prod);
        // Makes EstablishSession behave as a first launch. It is reset in finally so later starts
        // are ordinary.
        setup.IsForceFirstLaunch = true;
        try
        {
            Assert.True(await F.CreateSplashController(EnvironmentType.Prod).EstablishSession());
        }
        finally
        {
            setup.IsForceFirstLaunch = false;
        }
        Assert.Equal("msmith", F.CreateMainController(EnvironmentType.Prod).BrandingAccount.Alias);
        // The branding must also reach the server: the session it opened names the same site
        // owner.
        Assert.Equal("msmith", (string)_api.LastSession()["siteOwner"]);
    }

    [Fact]
    public async Task Start_session_signs_in_again_with_the_stored_credentials()
    {
        // SignInNew stores credentials for a new user branded with agent 2003. The splash start
        // below must reuse them without a fresh sign-in.
        var user = await _api.SignInNew(_tracker, agentId: 2003);
        Assert.True(await F.CreateSplashController(EnvironmentType.Prod).EstablishSession());

        Assert.Equal(user.Id, (int?)_api.LastSession()["consumerId"]);
        Assert.Equal("Robin ", _tracker.Name);
        Assert.Equal("alee", _tracker.BrandingAccount.Alias);
    }

    [Fact]
    public async Task Sign_in_takes_the_token_profile_and_agent_and_keeps_the_credentials()
    {
        var result = await _tracker.Login(ApiServer.Buyer, ApiServer.Password);

        Assert.True(result.Succeeded);
        Assert.Equal("Pat Buyer", _tracker.Name);
        Assert.Equal(2001, _tracker.BrandingAccountId);
        // The status line combines the profile's full name with the sign-in email.
        Assert.Equal("Logged in as Pat Buyer (buyer@mail.example)", F.CreateNotificationSenderController(EnvironmentType.Prod).LoginStatus);
        var main = F.CreateMainController(EnvironmentType.Prod);
        Assert.True(main.IsPropertyTrackerEnabled);
        // The server's latest session carries the buyer account's consumer id, showing that the
        // session was reopened as that user.
        Assert.Equal(5001, (int?)_api.LastSession()["consumerId"]);
    }

    [Fact]
    public async Task Sign_up_makes_an_account_that_signs_in_once_verified()
    {
        // A Guid in the address keeps each run's account new, so the "already taken" check below
        // only fires on the second sign-up.
        var email = $"new{Guid.NewGuid():N}@mail.example";
        var signUp = await _tracker.SignUp(email, "secret1");
        Assert.True(signUp.Succeeded);
        Assert.Equal("Email Sent", signUp.DialogMessage.Title);

        // An unverified account is refused with the server's message until the verification code
        // is used.
        var early = await _tracker.Login(email, "secret1");
        Assert.Equal("Please verify your email before logging in", early.DialogMessage.Message);

        using (var http = new HttpClient())
            (await http.GetAsync($"{_api.Url}/account/verify?code={_api.Store.ByEmail(email).VerifyCode}")).EnsureSuccessStatusCode();
        Assert.True((await _tracker.Login(email, "secret1")).Succeeded);

        var again = await _tracker.SignUp(email, "secret1");
        Assert.Equal($"Email '{email}' is already taken.", again.DialogMessage.Message);
        // The password is rejected because it contains no digit. The message passes through from
        // the server.
        var weak = await _tracker.SignUp("other@mail.example", "short");
        Assert.Equal("Passwords must have at least one digit ('0'-'9').", weak.DialogMessage.Message);
    }

    [Fact]
    public async Task Password_reset_is_sent_only_for_a_known_address()
    {
        var sent = await _tracker.SendPasswordResetLink(ApiServer.Buyer);
        Assert.True(sent.Succeeded);
        // A reset code on the stored account shows that the server issued the reset.
        Assert.NotNull(_api.Store.ByEmail(ApiServer.Buyer).ResetCode);

        var unknown = await _tracker.SendPasswordResetLink("nobody@mail.example");
        Assert.False(unknown.Succeeded);
        Assert.Equal("Unknown Email Address", unknown.DialogMessage.Message);
    }

    [Fact]
    public async Task Sign_out_forgets_the_user_and_opens_an_anonymous_session()
    {
        await _api.SignInNew(_tracker);
        await F.CreateMainController(EnvironmentType.Prod).Logout();

        // Logout clears the tracker's name, and the server's newest session has no consumer id.
        Assert.Equal("", _tracker.Name);
        Assert.Null((int?)_api.LastSession()["consumerId"]);
        // The stored credentials are gone: the next start stays anonymous.
        Assert.True(await F.CreateSplashController(EnvironmentType.Prod).EstablishSession());
        Assert.Null((int?)_api.LastSession()["consumerId"]);
    }

    [Fact]
    public async Task Map_search_filters_by_viewport_and_criteria_and_the_list_sorts_it()
    {
        var criteria = F.CreateCriteriaController(EnvironmentType.Prod);
        // Starts from default criteria so that filters left by other tests do not change the
        // count.
        criteria.ResetCriteria();
        criteria.Criteria.Beds = 3;
        criteria.Criteria.AlsoShowTorberoOffices = true;
        // Saved before the map controller is created, so its search uses these criteria.
        criteria.SaveCriteria();
        var map = F.CreateMapController(EnvironmentType.Prod);

        await map.LoadMapSearch(Bellevue);

        int expected;
        lock (_api.Store)
            expected = _api.Store.Listings.Count(l => (string)l["status"] == "Active" && (int)l["beds"] >= 3
                && (double)l["location"]["latitude"] is >= 47.585 and <= 47.635 && (double)l["location"]["longitude"] is >= -122.215 and <= -122.145);
        // Without this check, an empty stub result would make the equality below pass without
        // proving anything.
        Assert.True(expected > 0);
        Assert.Equal(expected, map.ListingsCount);
        Assert.All(Enumerable.Range(0, map.ListingsCount), i => Assert.True(map.GetListingAt(i).Beds >= 3));
        // The office switch adds offices to the result. The first one is expected to be the
        // downtown office.
        Assert.Equal("Bellevue Downtown", map.GetOfficeAt(0).FullName);

        var list = F.CreateListViewController(EnvironmentType.Prod);
        // Sorts by price, ascending, as the check below confirms.
        list.SetSort(SortType.Price, true);
        // Prices come back as currency text, so they are parsed with the current culture's
        // currency rules before comparing.
        var prices = list.PropertyList.Select(l => double.Parse(l.Price, System.Globalization.NumberStyles.Currency)).ToList();
        Assert.Equal(prices.OrderBy(p => p), prices);
        criteria.ResetCriteria();
    }

    [Fact]
    public async Task Listing_detail_brings_the_listing_its_gallery_community_video_and_agent()
    {
        // Picks a listing with an integer community id so that a community video exists to load.
        var data = Listing(l => l["communityId"].Type == JTokenType.Integer);
        var listing = F.CreateListingController(EnvironmentType.Prod);

        Assert.True((await listing.LoadListing((int)data["id"])).Succeeded);

        Assert.Equal((int)data["id"], listing.Listing.Id);
        Assert.Equal("https://vimeo.example/40100", listing.CommunityVideoUrl.ToString());
        // The listing agent is the first account on the listing's data.
        Assert.Equal((string)data["torberoAccounts"][0]["alias"], listing.Listing.ListingAgent.Alias);
        var gallery = await F.CreateMapController(EnvironmentType.Prod).GetListingGallery((int)data["id"]);
        // Only gallery items of type Photo count as gallery images.
        Assert.Equal(data["gallery"].Count(g => (string)g["type"] == "Photo"), gallery.Count);
        var agent = await F.CreateContactController(EnvironmentType.Prod).GetBrandingAccount((int)data["id"]);
        Assert.NotNull(agent);
    }

    [Fact]
    public async Task Favorites_toggle_on_a_listing_and_load_per_user()
    {
        await _api.SignInNew(_tracker);
        // A fresh user from SignInNew has no favorites, so the single favorite after the toggle
        // must be this listing.
        var id = (int)Listing(l => (string)l["status"] == "Pending")["id"];
        var listing = F.CreateListingController(EnvironmentType.Prod);
        await listing.LoadListing(id);
        var favorites = F.CreateFavoritesController(EnvironmentType.Prod);

        Assert.True((await listing.ToggleFavorite()).Succeeded);
        Assert.True((await favorites.LoadFavorites()).Succeeded);
        var favorite = Assert.Single(favorites.Favorites);
        Assert.True(favorite.IsFavorite);
        // Reloading the listing shows that the favorite mark comes from the server, not from the
        // earlier local toggle.
        await listing.LoadListing(id);
        Assert.True(listing.IsFavorite);

        // Toggling through the favorites controller removes the favorite on the server, so the
        // reload comes back empty.
        Assert.True((await favorites.ToggleFavorite(favorite)).Succeeded);
        await favorites.LoadFavorites();
        Assert.Empty(favorites.Favorites);
    }

    [Fact]
    public async Task Saved_searches_are_saved_found_by_the_map_and_deleted()
    {
        await _api.SignInNew(_tracker);
        var searches = F.CreateSavedSearchesController(EnvironmentType.Prod);
        var search = searches.CreateNewSavedSearch();
        search.Name = "Eastside 3 beds";

        Assert.True((await searches.SaveSearch(search)).Succeeded);
        var saved = searches.ReturnedSavedSearch;
        Assert.True(saved.Id > 0);
        // A copy keeps the name and gets the suffix "(1)", as the list below expects.
        Assert.True((await searches.SaveCopy(saved)).Succeeded);
        Assert.True(await searches.LoadSavedSearch());
        Assert.Equal(new[] { "Eastside 3 beds", "Eastside 3 beds(1)" }, searches.SavedSearches.Select(s => s.Name));

        var map = F.CreateMapController(EnvironmentType.Prod);
        // The map controller loads a saved search from its id given as a string.
        await map.SetSavedSearch(saved.Id.ToString(), null);
        Assert.Equal("Eastside 3 beds", map.SavedSearch.Name);
        var drawnThenCleared = new CompatSearchCriteria { Polygon = null };
        // Copy must carry a polygon into criteria whose polygon was null.
        drawnThenCleared.Copy(new CompatSearchCriteria { Polygon = new[] { "47.6,-122.2,47.7,-122.2,47.7,-122.1" } });
        Assert.NotNull(drawnThenCleared.Polygon);

        Assert.True((await searches.DeleteSearch(saved)).Succeeded);
        await searches.LoadSavedSearch();
        // After the delete and a reload, the id is no longer among the user's saved searches.
        Assert.False(searches.SavedSearchContains(saved.Id));
    }

    [Fact]
    public async Task Search_box_suggests_places_listings_offices_and_agents()
    {
        var handler = await F.CreatePersistentSearchController(EnvironmentType.Prod).GetSuggestions("Kirkland");

        // The place suggestion carries both a caption and a place id. The id is used later to
        // fetch the place's boundary.
        Assert.Equal("Kirkland, WA", handler.GetListOfSuggestions(Suggestion.SuggestionCategory.Places).Single().Caption);
        Assert.Equal("ChIJkirkland", handler.GetListOfSuggestions(Suggestion.SuggestionCategory.Places).Single().GooglePlaceId);
        Assert.NotEmpty(handler.GetListOfSuggestions(Suggestion.SuggestionCategory.Listings));
        Assert.Equal("Kirkland Waterfront", handler.GetListOfSuggestions(Suggestion.SuggestionCategory.Offices).Single().Caption);

        // A partial surname is enough to find an agent, and the match is checked by its alias.
        var agents = await F.CreatePersistentSearchController(EnvironmentType.Prod).GetSuggestions("chen");
        Assert.Equal("kchen", agents.GetListOfSuggestions(Suggestion.SuggestionCategory.Agents).Single().AgentAlias);
    }

    [Fact]
    public async Task Place_and_school_boundaries_become_search_polygons()
    {
        var map = F.CreateMapController(EnvironmentType.Prod);

        var place = await map.GetPlaceGeography("ChIJkirkland");
        // The center is the midpoint of the boundary: (47.655 + 47.7) / 2 = 47.6775 and (-122.21 +
        // -122.17) / 2 = -122.19.
        Assert.Equal((47.6775, -122.19), (place.Center.Latitude, place.Center.Longitude));
        // The boundary is one ring of lat,lng pairs. Its first point is repeated at the end to
        // close it.
        Assert.Equal("47.655,-122.21,47.655,-122.17,47.7,-122.17,47.7,-122.21,47.655,-122.21", Assert.Single(place.Polygon));
        var culture = CultureInfo.CurrentCulture;
        // German formatting uses a decimal comma. The polygon text must not change with the
        // culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try { Assert.Equal(place.Polygon, (await map.GetPlaceGeography("ChIJkirkland")).Polygon); }
        finally { CultureInfo.CurrentCulture = culture; }

        var school = await map.GetSchoolData(503);
        // Compared to 4 decimal places, because the coordinates are floating point.
        Assert.Equal(47.689, school.Location.Latitude, 4);
        Assert.Equal(-122.116, school.Location.Longitude, 4);
        Assert.Single(school.Geography.Polygon);

        var criteria = F.CreateCriteriaController(EnvironmentType.Prod);
        // The polygon is set on the criteria without SaveCriteria, and the map search picks it up.
        criteria.Criteria.Polygon = place.Polygon;
        // The viewport spans a whole degree each way, so only the polygon can keep results inside
        // 47.655 to 47.7.
        await map.LoadMapSearch(new MapParameters { NorthLatitude = 48, SouthLatitude = 47, EastLongitude = -122, WestLongitude = -123 });
        Assert.True(map.ListingsCount > 0);
        Assert.All(Enumerable.Range(0, map.ListingsCount), i => Assert.InRange(map.GetListingAt(i).Location.Latitude, 47.655, 47.7));
        criteria.ResetCriteria();
    }

    [Fact]
    public async Task Drawn_polygon_that_crosses_itself_is_refused_then_repaired()
    {
        var map = F.CreateMapController(EnvironmentType.Prod);
        // The first and last edges cross each other at (47.61, -122.19), so the ring crosses
        // itself.
        const string bowTie = "47.6,-122.2,47.62,-122.18,47.6,-122.18,47.62,-122.2";

        var check = await map.IsPolygonValid(bowTie);
        Assert.False(check.Valid);

        var repaired = await map.OptimizeGooglePolygon(bowTie);
        // The optimizer must return a changed polygon, not echo the invalid one.
        Assert.NotEqual(bowTie, repaired);
    }

    [Fact]
    public async Task Agent_pages_and_branding_choice_come_from_the_roster()
    {
        var agent = F.CreateAgentController(EnvironmentType.Prod);
        // Accounts load by alias, by numeric id (3001, a team) and by an office alias. The type is
        // checked for each.
        await agent.LoadAccount("alee");
        Assert.Equal(("Anna Lee", "Kirkland Waterfront"), (agent.Account.FullName, agent.Account.OfficeName));
        // Languages come back as one string with a "- " item on each line.
        Assert.Equal("- English\n- Korean", agent.Account.Languages);
        await agent.LoadAccount(3001);
        Assert.Equal(CompatAccount.AccountType.Team, agent.Account.Type);
        await agent.LoadAccount("kirkland-office");
        Assert.Equal(CompatAccount.AccountType.Office, agent.Account.Type);

        var firstRun = F.CreateFirstRunController(EnvironmentType.Prod);
        // An empty query lists the agents available for branding. Five are expected.
        var choices = await firstRun.GetAgentSuggestions("");
        Assert.Equal(5, choices.GetListOfSuggestions(Suggestion.SuggestionCategory.Agents).Count);
        Assert.True((await firstRun.SetAgentBranding(2004)).Succeeded);
        Assert.True(firstRun.IsBranded);
        Assert.Equal("rgarcia", F.CreateMainController(EnvironmentType.Prod).BrandingAccount.Alias);
        // Removing the agent clears the branding, so the main controller has no branding account.
        await F.CreatePropertyTrackerProfileController(EnvironmentType.Prod).RemoveAgent();
        Assert.Null(F.CreateMainController(EnvironmentType.Prod).BrandingAccount);
    }

    [Fact]
    public async Task Profile_changes_are_saved_on_the_server()
    {
        var user = await _api.SignInNew(_tracker);
        var profile = F.CreatePropertyTrackerProfileController(EnvironmentType.Prod);
        profile.LastName = "Jones";
        profile.NotificationSmsChecked = true;

        Assert.True((await profile.SaveProfile()).Succeeded);
        // The checks read the server's copy of the profile, proving that the change reached the
        // server.
        Assert.Equal("Jones", (string)user.Profile["LastName"]);
        Assert.True((bool)user.Profile["Settings"]["NotifyFavoritesBySms"]);

        Assert.True((await profile.RemoveAgent()).Succeeded);
        Assert.Equal(300001053, (int)user.Profile["RosterAccountId"]);
    }

    [Fact]
    public async Task Contact_requests_become_leads_for_the_right_agent()
    {
        var contact = F.CreateContactController(EnvironmentType.Prod);
        var data = Listing(l => (string)l["status"] == "Active");

        // A request without a listing goes to the customer-service account.
        Assert.True(await contact.SendContactRequest("pat@mail.example", "Pat", "4255550100", true, "Call me"));
        // A tour request with a listing id goes to that listing's first agent and records the
        // listing.
        Assert.True(await contact.SendContactRequest("pat@mail.example", "Pat", "4255550100", false, "Tour?", (int)data["id"], new DateTime(2027, 3, 8, 21, 0, 0)));

        lock (_api.Store)
        {
            // The last two leads are the two requests above. The list is read under the store
            // lock.
            var leads = _api.Store.Leads.TakeLast(2).ToList();
            Assert.Equal("customerservice", (string)leads[0]["agent"]);
            Assert.Equal(((string)data["torberoAccounts"][0]["alias"], (int)data["id"]), ((string)leads[1]["agent"], (int)leads[1]["listingId"]));
        }
        // A malformed address makes the request fail.
        Assert.False(await contact.SendContactRequest("not-an-address", "Pat", "", false, "Hi"));
    }

    [Fact]
    public async Task Email_checks_pass_good_addresses_and_explain_bad_ones()
    {
        var contact = F.CreateContactController(EnvironmentType.Prod);
        // An empty string means the address passed. Plus-addressing is accepted.
        Assert.Equal("", await contact.TorberoValidateEmail("pat+home@mail.example"));
        // A domain typo fails deliverability, and the message carries the suggested correction.
        Assert.Equal("Email failed deliverability check. Suggestion: pat@gmail.com", await contact.TorberoValidateEmail("pat@gmial.com"));
        Assert.Equal("Email is invalid", await contact.TorberoValidateEmail("pat@mail"));

        // The validator is also called directly, with and without a source argument. It must give
        // the same message as the controller.
        var validator = new EmailValidator("stand-in-key");
        Assert.Equal("", validator.Validate("pat@mail.example", "app").ToMessage());
        Assert.Equal("Email failed deliverability check. Suggestion: pat@gmail.com", validator.Validate("pat@gmial.com").ToMessage());
    }

    [Fact]
    public async Task Push_registration_is_kept_for_the_signed_in_user()
    {
        var user = await _api.SignInNew(_tracker);
        var token = Guid.NewGuid().ToString("N");

        // The call is not awaited, so the check below polls the store until the token appears for
        // this user.
        F.CreateSplashController(EnvironmentType.Prod).SendNotificationToken(token, "device-1");

        await ApiServer.Until(() => { lock (_api.Store) return user.Devices.Any(d => (string)d["deviceToken"] == token); });
        // The settings controller also keeps the token that was sent.
        Assert.Equal(token, F.CreateSettingsController(EnvironmentType.Prod).NotificationToken);
        _ = new Handlers.PreferenceHandler { DeviceToken = "", DeviceId = "" };
    }

    [Fact]
    public async Task Developer_push_test_turns_into_the_users_notification_history()
    {
        await _api.SignInNew(_tracker);
        var sender = F.CreateNotificationSenderController(EnvironmentType.Prod);
        var id = (int)Listing(l => (string)l["status"] == "Active")["id"];
        var searches = F.CreateSavedSearchesController(EnvironmentType.Prod);
        var search = searches.CreateNewSavedSearch();
        search.Name = "Everything";
        await searches.SaveSearch(search);

        Assert.Equal("Request was sent", await sender.SendPushNotificationRequest(id, 0, ListingEvent.PriceChange, TargetSource.Services));
        // A saved-search push needs an existing search, so one is saved above. An unknown search
        // id fails on the next line.
        Assert.Equal("Request was sent", await sender.SendPushNotificationRequest(0, searches.ReturnedSavedSearch.Id, ListingEvent.NewListing, TargetSource.Services));
        Assert.Equal("Request failed. Try different input", await sender.SendPushNotificationRequest(0, 999999, ListingEvent.NewListing, TargetSource.Services));

        // The client sends its last sync time to the second: a later sync then asks only for newer items.
        await Task.Delay(1100);
        var notifications = F.CreateNotificationController(EnvironmentType.Prod);
        // Both pushes sent above come back as notifications.
        Assert.Equal(2, await notifications.SyncNotifications(true));
        await sender.SendPushNotificationRequest(id, 0, ListingEvent.OpenHouseChange, TargetSource.Services);
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // Under German formatting, the sync must still send a last-sync time that the server
        // understands: only the newer push is returned.
        try { Assert.Equal(1, await notifications.SyncNotifications()); }
        finally { CultureInfo.CurrentCulture = culture; }
        var stored = await notifications.GetNotifications(false);
        Assert.Contains(stored, n => n.Title == "Price change" && n.TargetType == Notification.ItemType.Listing && n.TargetId == id);
        // A saved-search notification lists the matching listings as a JSON array in SubTargetIds.
        Assert.Contains(stored, n => n.Title == "New results for Everything" && n.TargetType == Notification.ItemType.SavedSearch && n.SubTargetIds.StartsWith("["));
    }

    [Fact]
    public async Task Wrong_password_and_unknown_agent_alias_are_reported()
    {
        var login = await _tracker.Login(ApiServer.Buyer, "wrong-password1");
        Assert.False(login.Succeeded);
        // A wrong password gives the server's combined email-or-password message.
        Assert.Equal("Incorrect email or password combination", login.DialogMessage.Message);

        var agent = F.CreateAgentController(EnvironmentType.Prod);
        await agent.LoadAccount("no-such-agent");
        // An unknown alias leaves no account loaded, rather than throwing.
        Assert.Null(agent.Account);
    }

    [Fact]
    public async Task Too_many_listings_asks_to_zoom_in()
    {
        var map = F.CreateMapController(EnvironmentType.Prod);
        var criteria = F.CreateCriteriaController(EnvironmentType.Prod);
        criteria.ResetCriteria();
        // A limit of 3 results is below the count of Bellevue listings, so the search is refused
        // as too broad.
        criteria.Criteria.Original.MaxResults = 3;

        await map.LoadMapSearch(Bellevue);

        Assert.Equal("Zoom in to see properties. Your search returned too many results...", map.ResponseErrorMessage);
        // When the search is refused, no listings are kept.
        Assert.Equal(0, map.ListingsCount);
        criteria.ResetCriteria();
    }

    [Fact]
    public async Task Removing_a_favorite_the_server_does_not_have_fails_and_keeps_the_mark()
    {
        await _api.SignInNew(_tracker);
        var listing = F.CreateListingController(EnvironmentType.Prod);
        // A fresh user has no favorites on the server, so any listing will do.
        await listing.LoadListing((int)Listing(l => true)["id"]);
        // Marking the listing only on the client makes the toggle try to remove a favorite the
        // server does not have.
        listing.Listing.IsFavorite = true;

        var result = await listing.ToggleFavorite();

        Assert.False(result.Succeeded);
        // When the removal fails, the local mark stays as it was.
        Assert.True(listing.IsFavorite);
    }
}
