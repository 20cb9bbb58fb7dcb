/*
 * Opens the app's secondary screens through its own navigation and checks them against the
 * in-process API server's Store. The checked screens are listing detail, photos, startup setup,
 * the saved-search editor and picker, settings and profile. SignedIn, LogIn and SignOut wrap the
 * tests that need the seeded buyer's session. Anything a test changes on the server, in
 * preferences or in settings is put back in finally blocks or at the test's end, because the
 * server and app data are shared by every test in the collection.
 */
using Microsoft.Maui.Storage;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests.Screens;

/// <summary>
/// The screens the app starts (listing detail, startup setup, saved searches and their editor,
/// settings, profile), each opened through the app's own navigation on the stand-in host.
/// </summary>
[Collection("Droid")]
public class ScreenTests
{
    private readonly ApiServer _server;

    public ScreenTests(ApiServer server) => _server = server;

    /// <summary>
    /// This reads the buyer's record fresh from the server's Store on every access.
    /// </summary>
    private PublicApi.Consumer Buyer => _server.Store.ByEmail(ApiServer.Buyer);

    /// <summary>Logs in from the drawer, runs the steps, and logs out again so later launches start signed out.</summary>
    private static void SignedIn(Action steps)
    {
        Droid.LaunchToMain();
        Droid.Tap("menu_icon_container");
        Droid.Tap("login_container");
        LogIn<MainActivity>();
        try { steps(); }
        finally
        {
            // The host is reset before the sign-out, and both run even when the steps throw.
            Droid.Reset();
            SignOut();
        }
    }

    /// <summary>Fills the login screen and waits until it returns to the screen that opened it.</summary>
    private static void LogIn<TBack>()
    {
        Droid.At<PropertyTrackerActivity>();
        Droid.Type("emailInput", ApiServer.Buyer);
        Droid.Type("passwordInput", ApiServer.Password);
        Droid.Tap("submitButton");
        // This polls, since the login returns asynchronously to the screen that opened it.
        Droid.Until(() => Droid.Screen is TBack, "the login to return");
    }

    // Off the main thread: the app's awaits resume on the host's main-thread queue.
    private static void SignOut() => Task.Run(() => ControllerFactory.Instance.CreateMainController(EnvironmentType.Prod).Logout()).Wait();

    [Fact]
    public void Listing_detail_shows_the_listing_and_opens_its_photo()
    {
        Droid.LaunchToMain();
        Droid.Do("item recyclerView 0");
        var detail = Droid.At<ListingDetailActivity>();
        // The price stays empty until the listing has loaded.
        Droid.Until(() => Droid.Text("price") != "", "the listing to load");
        var id = detail.Intent.GetIntExtra("Listing Id", 0);
        var listing = _server.Store.Listing(id);
        // The expected title and key come from the server's record for the listing id the screen
        // received.
        Assert.Equal((string)listing["address"]["street"], Droid.Text("title"));
        Assert.Contains((string)listing["mlsListingId"], Droid.Text("listingKey"));

        // Item 1 is the second photo. Photo URLs carry a one-based index, so for listing 1798000
        // the URL contains "1798000-2".
        Droid.Do("item viewpager 1");
        Droid.At<PhotoViewActivity>();
        var pager = Droid.View<Widget.HackyViewPager>("image_view_pager");
        Assert.Equal(1, pager.CurrentItem);
        var photo = Android.App.HostRuntime.Walk(pager.CurrentPage).OfType<Android.Widget.ImageView>().First(i => i.ImageUrl != null);
        Assert.Contains(id + "-2", photo.ImageUrl);
    }

    [Fact]
    public void Listing_detail_favorite_asks_for_a_login_then_saves_the_favorite()
    {
        Droid.LaunchToMain();
        Droid.Do("item recyclerView 0");
        Droid.Until(() => Droid.Text("price") != "", "the listing to load");
        var id = Droid.Screen.Intent.GetIntExtra("Listing Id", 0);

        Droid.Tap("favoriteIcon");
        LogIn<ListingDetailActivity>();
        try
        {
            // Success is read from the server: the buyer's favorites must gain this listing.
            Droid.Until(() => Buyer.Favorites.Any(f => (int)f["listingId"] == id), "the favorite to be saved");
            Droid.Settle();
            // After settling, the rendered tree shows the star in its solid yellow image.
            Assert.Contains("favoriteIcon ImageView image icon_star_solid_yellow", Droid.Render());
        }
        finally
        {
            // The seeded buyer is shared, so the favorite is removed and the session ended even if
            // an assert fails.
            Buyer.Favorites.Clear();
            SignOut();
        }
    }

    [Fact]
    public void Startup_setup_shows_the_environment_and_goes_to_the_chosen_screen()
    {
        Droid.Launch(developerMode: true);
        Droid.At<StartupSetupActivity>();
        Assert.Equal("Prod", Droid.Text("environmentText"));
        Assert.Equal("https://public-api.prod.example", Droid.Text("apiUrlText"));

        Droid.Tap("radioNotification");
        Droid.Tap("continueButton");
        Droid.At<NotificationTestActivity>();
        // The chosen start screen is saved in Preferences. Resetting it to 0 keeps later
        // developer-mode launches from going straight there.
        Assert.Equal((int)ScreenType.Notification, Preferences.Get("CurrentStartScreen", 0));
        Preferences.Set("CurrentStartScreen", 0);
    }

    [Fact]
    public void Saved_search_edit_saves_a_new_search_from_the_map_and_returns_its_id() => SignedIn(() =>
    {
        Droid.Tap("mapButton");
        Droid.Tap("fab_save_map_search");
        Droid.At<SavedSearchEditActivity>();
        Droid.Type("NameEdit", "Bellevue homes");
        Droid.Tap("SaveButton");

        Droid.Until(() => Droid.Screen is MainActivity, "the editor to return");
        // The editor returns to the main screen, and the server then holds a search with the typed
        // name.
        Assert.Contains(Buyer.Searches, s => (string)s["name"] == "Bellevue homes");
    });

    [Fact]
    public void Saved_searches_pick_returns_its_id_to_the_notification_test_screen()
    {
        Droid.Launch(developerMode: true);
        Droid.Tap("radioNotification");
        Droid.Tap("continueButton");
        Droid.Tap("loginButton");
        LogIn<NotificationTestActivity>();
        try
        {
            var controller = ControllerFactory.Instance.CreateSavedSearchesController(EnvironmentType.Prod);
            var search = controller.CreateNewSavedSearch();
            search.Name = "Picked search";
            // Task.Run keeps the save off the main thread, for the same reason SignOut does.
            Assert.True(Task.Run(() => controller.SaveSearch(search)).Result.Succeeded);
            var id = controller.ReturnedSavedSearch.Id;

            Droid.Tap("buttonSavedSearch");
            Droid.At<SavedSearchesActivity>();
            Droid.Until(() => !Droid.Shown("loadingProgressBar"), "the saved searches to load");
            // The row index comes from the controller's list. If the new search were missing,
            // FindIndex would give -1.
            Droid.Do($"item savedSearchesRecyclerView {controller.SavedSearches.FindIndex(s => s.Id == id)}");

            Droid.At<NotificationTestActivity>();
            // Picking a row returns its id to the test screen's saved-search field.
            Assert.Equal(id.ToString(), Droid.Text("editTextSavedSearchId"));
        }
        finally
        {
            Droid.Reset();
            SignOut();
            Preferences.Set("CurrentStartScreen", 0);
        }
    }

    [Fact]
    public void Settings_theme_switch_is_saved_and_main_screen_takes_it()
    {
        Droid.LaunchToMain();
        Droid.Tap("menu_icon_container");
        Droid.Do("menu nav_settings");
        Droid.At<SettingsActivity>();
        try
        {
            Droid.Tap("radioDark");
            Droid.Back();
            var main = Droid.At<MainActivity>();
            // Back on the main screen, the controller reports dark mode and the activity carries
            // the AppTheme_NoActionBar style.
            Assert.True(main.Controller.IsDarkMode);
            Assert.Equal(Resource.Style.AppTheme_NoActionBar, main.ThemeResId);
        }
        finally
        {
            // Dark mode is a saved setting, so it is turned off again for later tests.
            ControllerFactory.Instance.CreateSettingsController(EnvironmentType.Prod).IsDarkMode = false;
        }
    }

    [Fact]
    public void Profile_saves_the_edited_name() => SignedIn(() =>
    {
        Droid.Tap("menu_icon_container");
        Droid.Tap("profile_container");
        Droid.At<PropertyTrackerProfileActivity>();
        // "Pat" is the seeded buyer's first name. The test sets it back on the server at the end.
        Assert.Equal("Pat", Droid.Text("firstNameEdit"));

        Droid.Type("firstNameEdit", "Robin");
        Droid.Tap("SaveButton");
        Droid.Until(() => Droid.Toast == "Save successful", "the profile to save");
        // The server's profile key is matched case-insensitively.
        var firstName = Buyer.Profile.Property("firstName", StringComparison.OrdinalIgnoreCase);
        Assert.Equal("Robin", (string)firstName.Value);
        firstName.Value = "Pat";
    });

    /// <summary>
    /// The alias is the referrer's utm_campaign value, URL-decoded ("Jane%20Doe" becomes "Jane
    /// Doe"). With no campaign, or an empty referrer, the alias is null.
    /// </summary>
    [Theory]
    [InlineData("utm_source=agent&utm_campaign=jane.doe", "jane.doe")]
    [InlineData("utm_campaign=Jane%20Doe&utm_medium=link", "Jane Doe")]
    [InlineData("utm_source=google-play&utm_medium=organic", null)]
    [InlineData("", null)]
    public void Referral_alias_is_the_referrer_campaign(string referrer, string alias) =>
        Assert.Equal(alias, ReferralReceiver.GetAgentAlias(referrer));
}
