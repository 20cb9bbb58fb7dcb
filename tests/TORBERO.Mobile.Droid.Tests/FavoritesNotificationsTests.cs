/*
 * Drives the Android app through the Droid helper to check favorites, the notification history,
 * the developer notification test screen, push handling and push-token registration. Each test
 * either launches signed out or signs in a fresh consumer made on the in-process API server with
 * api.NewConsumer, then sends scripted commands through Droid.Do such as "marker 0", "push …",
 * "notification 0" and "token …". Posted notifications collect in HostRuntime.Notifications, a
 * shared list that the tests lock and clear before pushing, so Assert.Single and the indexed taps
 * see only their own notifications. Results are read back from screens, intent extras, the shared
 * controllers or the server's Store.
 */
using Android.App;
using Android.Content;
using TORBERO.Mobile.Droid;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>Favorites, the notification history, the notification test screen and the push-message service.</summary>
[Collection("Droid")]
public class FavoritesNotificationsTests(ApiServer api)
{
    [Fact]
    public void A_favorite_needs_a_sign_in_and_then_shows_in_the_favorites()
    {
        // The test starts signed out so that tapping the star is turned away to the login screen
        // instead of saving a favorite.
        Droid.LaunchSignedOut();
        Droid.ShowMap();
        Droid.Do("marker 0");
        // The peek's address is kept so the test can find the matching row in the favorites list
        // and compare it with the detail screen.
        var address = Droid.Text("address");
        Droid.Tap("favoriteIcon");
        Droid.At<PropertyTrackerActivity>();

        // A new consumer has no favorites yet, so after one star tap the list should hold exactly
        // one row.
        Droid.SignIn(api.NewConsumer());
        Droid.ShowMap();
        Droid.Do("marker 0");
        Droid.Tap("favoriteIcon");
        Droid.Do("menu nav_favorite_listings");
        Droid.At<FavoriteListingsActivity>();
        // The list fills asynchronously, so this polls until one child exists and fails with
        // "favorites" if none appears.
        Droid.Until(() => Droid.View<AndroidX.RecyclerView.Widget.RecyclerView>("ListingsRecyclerView").ChildCount == 1, "favorites");
        Droid.Press(address);
        Droid.At<ListingDetailActivity>();
        // StartsWith only requires the detail's address to begin with the text taken from the
        // peek.
        Assert.StartsWith(address, Droid.Text("address"));
    }

    [Fact]
    public void A_received_push_is_listed_in_the_history_and_opens_its_listing()
    {
        // The random six-character suffix makes the title unique, so the history lookup cannot
        // match a row left behind by another test in the shared app data.
        var title = "Open house " + Guid.NewGuid().ToString("N")[..6];
        Droid.SignIn(api.NewConsumer());
        // The listingId in the push is read back later as the "Listing Id" extra of the detail
        // screen.
        Droid.Do($"push title={title} body=Sunday 1-4pm listingId=1798000");
        Droid.Do("menu nav_notification_history");
        Droid.At<NotificationHistoryActivity>();
        // This polls until some TextView on the history screen shows the unique title.
        Droid.Until(() => HostRuntime.Walk(Droid.Screen.DecorView, true).OfType<Android.Widget.TextView>().Any(t => t.Text == title), "history");
        // Once the history has loaded, the screen shows exactly one toolbar and the spinner is
        // gone.
        Assert.Single(HostRuntime.Walk(Droid.Screen.DecorView).OfType<AndroidX.AppCompat.Widget.Toolbar>());
        Assert.False(Droid.Shown("progress_spinner"));
        Droid.Press(title);
        Assert.Equal(1798000, Droid.At<ListingDetailActivity>().Intent.GetIntExtra("Listing Id", -1));
    }

    [Fact]
    public void The_history_of_a_user_with_no_notifications_stops_its_spinner()
    {
        Droid.SignIn(api.NewConsumer());
        Droid.Do("menu nav_notification_history");
        Droid.At<NotificationHistoryActivity>();
        // Even with nothing to list, the spinner must stop. Until fails with this label if it
        // keeps spinning.
        Droid.Until(() => !Droid.Shown("progress_spinner"), "the spinner to stop");
    }

    [Fact]
    public void A_second_saved_search_notification_shows_its_own_listing_in_the_peek()
    {
        Droid.SignIn(api.NewConsumer());
        // These shared controllers create the saved searches on the server and look up the listing
        // key the peek should show.
        var searches = TORBERO.Mobile.Shared.ControllerFactory.Instance.CreateSavedSearchesController();
        var map = TORBERO.Mobile.Shared.ControllerFactory.Instance.CreateMapController();
        // Both boundaries hold both listings, so every search the map runs finds the target.
        foreach (var (listing, boundary) in new[] { (1798000, "47.58,-122.25,47.7,-122.205,47.58,-122.16"), (1798037, "47.57,-122.26,47.71,-122.24,47.71,-122.15,47.57,-122.17") })
        {
            // Each pass saves a new search whose polygon is one of the two boundaries. The
            // returned search id goes into the push, which makes it a saved-search notification.
            var search = searches.CreateNewSavedSearch();
            search.Name = "Near " + listing;
            search.Criteria.Polygon = [boundary];
            Assert.True(Droid.Await(searches.SaveSearch(search)).Succeeded);
            // The list is cleared before each push, so "notification 0" taps the notification just
            // posted.
            lock (HostRuntime.Notifications) HostRuntime.Notifications.Clear();
            Droid.Do($"push title=New listing body=Matches your search savedSearchId={searches.ReturnedSavedSearch.Id} listingId={listing}");
            Droid.Do("notification 0");
            // The map controller's IdLine is the text the peek's listingKey view should show for
            // this listing.
            var key = Droid.Await(map.GetListingDetail(listing)).IdLine;
            // On the second pass this only succeeds if the peek switched to 1798037 and did not
            // keep showing 1798000.
            Droid.Until(() => Droid.Screen is MainActivity && Droid.Shown("galleryStatus") && Droid.Text("listingKey") == key, "the peek of " + listing);
        }
        // After settling, the peek must still show the second listing. Its gallery status reads "1
        // of N", where N is that listing's gallery count.
        Droid.Settle();
        Assert.Equal(Droid.Await(map.GetListingDetail(1798037)).IdLine, Droid.Text("listingKey"));
        Assert.Equal($"1 of {Droid.Await(map.GetListingGallery(1798037)).Count}", Droid.Text("galleryStatus"));
    }

    [Fact]
    public void The_notification_test_screen_posts_a_local_push_that_opens_the_app()
    {
        // Developer mode routes the launch to the startup setup screen, where the notification
        // test screen can be chosen.
        Droid.Launch(developerMode: true);
        Droid.At<StartupSetupActivity>();
        Droid.Tap("radioNotification");
        Droid.Tap("continueButton");
        Droid.At<NotificationTestActivity>();
        // Logging in from the test screen returns to it, and its status line then starts with
        // "Logged in as".
        Droid.Tap("loginButton");
        Droid.Type("emailInput", api.NewConsumer());
        Droid.Type("passwordInput", ApiServer.Password);
        Droid.Tap("submitButton");
        Droid.At<NotificationTestActivity>();
        Assert.True(Droid.Shown("textViewStatus"));
        Assert.StartsWith("Logged in as", Droid.Text("textViewStatus"));
        Droid.Tap("radioButtonLocal");
        Droid.Type("editTextNotificationTitle", "Hello");
        Droid.Type("editTextMessage", "A local test");
        // Clearing here lets Assert.Single check that the TEST button posted exactly one
        // notification.
        lock (HostRuntime.Notifications) HostRuntime.Notifications.Clear();
        Droid.Tap("buttonTEST");
        Assert.Equal("Local push notification sent", Droid.Toast);
        Notification posted;
        lock (HostRuntime.Notifications) posted = Assert.Single(HostRuntime.Notifications);
        Assert.Equal("Hello", posted.Title);
        // Tapping the posted notification opens the app. After settling, the current screen is no
        // longer the test screen.
        posted.Tap();
        Droid.Settle();
        Assert.IsNotType<NotificationTestActivity>(Droid.Screen);
    }

    [Fact]
    public void The_push_service_keeps_a_message_and_posts_a_notification_for_it()
    {
        Droid.LaunchToMain();
        lock (HostRuntime.Notifications) HostRuntime.Notifications.Clear();
        var title = "Price change " + Guid.NewGuid().ToString("N")[..6];
        Droid.Do($"push title={title} body=Now $600,000 listingId=1798000");
        Notification posted;
        lock (HostRuntime.Notifications) posted = Assert.Single(HostRuntime.Notifications);
        Assert.Equal(title, posted.Title);
        // The notification controller's stored list must hold the message, so the push service
        // kept it as well as posting it.
        var saved = Droid.Await(TORBERO.Mobile.Shared.ControllerFactory.Instance.CreateNotificationController().GetNotifications());
        Assert.Contains(saved, n => n.Title == title);
        Droid.Do("notification 0");
        Assert.Equal(1798000, Droid.At<ListingDetailActivity>().Intent.GetIntExtra("Listing Id", -1));
    }

    [Fact]
    public void A_second_push_opens_its_own_listing()
    {
        Droid.LaunchToMain();
        lock (HostRuntime.Notifications) HostRuntime.Notifications.Clear();
        // Two pushes name different listings. Tapping notification 0 must open 1798037, the second
        // one, so the notification does not reuse the first push's listing.
        Droid.Do("push title=Price change body=Now $600,000 listingId=1798000");
        Droid.Do("push title=Open house body=Sunday 1-4pm listingId=1798037");
        Droid.Do("notification 0");
        Assert.Equal(1798037, Droid.At<ListingDetailActivity>().Intent.GetIntExtra("Listing Id", -1));
    }

    [Fact]
    public void A_new_push_token_is_registered_for_the_signed_in_user()
    {
        var email = api.NewConsumer();
        Droid.SignIn(email);
        var token = "token-" + Guid.NewGuid().ToString("N");
        Droid.Do("token " + token);
        // The Store is locked because server threads change it. This polls until the consumer's
        // device list holds an entry with the new token.
        Droid.Until(() => { lock (api.Store) return api.Store.Consumers.Single(c => c.Email == email).Devices.Any(d => (string)d["deviceToken"] == token); }, "the registration");
    }
}
