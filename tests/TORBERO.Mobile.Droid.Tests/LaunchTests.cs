/*
 * Checks where LaunchActivity sends the user at start. A minimum version above the app's own
 * raises an upgrade dialog, a first run goes to onboarding, developer mode goes to the startup
 * setup screen, and push extras naming a listing open that listing. The server's
 * MinVersionOverride is shared state, so it is reset in a finally block before the normal launch
 * is checked.
 */
using Android.App;
using Android.Content;
using TORBERO.Mobile.Droid;
using TORBERO.Mobile.Shared;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>The launch screen's routing (LaunchActivity.LoadTask): forced upgrade, first run, developer mode, push extras.</summary>
[Collection("Droid")]
public class LaunchTests(ApiServer api)
{
    [Fact]
    public void A_first_run_goes_to_the_welcome_step()
    {
        Droid.Launch(firstRun: true);
        Droid.At<FirstRunActivity>();
        Assert.True(Droid.Shown("fragment_container1"));
        Assert.False(Droid.Shown("fragment_container2"));
    }

    [Fact]
    public void An_unsupported_version_is_stopped_with_the_store_and_close_choices()
    {
        // "999.0" is above any version the app reports, so the launch is blocked. The finally
        // block clears the override so later tests can launch normally.
        api.Store.MinVersionOverride = "999.0";
        try
        {
            Droid.Launch(firstRun: true);
            Droid.At<LaunchActivity>();
            Assert.Equal("Upgrade Required", Droid.Dialog.Title);
            // The positive choice opens the app's store page through an external intent, which is
            // recorded in HostRuntime.ExternalIntents.
            Droid.Do("dialog positive");
            Assert.StartsWith("market://details?id=", HostRuntime.ExternalIntents.Last().Data.ToString());

            Droid.Launch();
            // The negative choice closes the app, which leaves the back stack empty.
            Droid.Do("dialog negative");
            Assert.Empty(HostRuntime.BackStack);
        }
        finally
        {
            api.Store.MinVersionOverride = null;
        }
        // With the override cleared, the same launch reaches the main screen.
        Droid.Launch();
        Droid.At<MainActivity>();
    }

    [Fact]
    public void Developer_mode_opens_the_startup_setup_unless_a_push_names_a_listing()
    {
        Droid.Launch(developerMode: true);
        Droid.At<StartupSetupActivity>();

        // A push listing id in the launch intent takes priority over developer mode's startup
        // setup screen.
        var push = new Intent().PutExtra(LaunchActivity.KeyPushNotificationListingId, "1798000");
        Droid.Launch(push, developerMode: true);
        Assert.IsNotType<StartupSetupActivity>(Droid.Screen);
    }

    [Fact]
    public void A_push_with_a_listing_opens_it_and_is_kept_in_the_history()
    {
        var push = new Intent()
            .PutExtra(LaunchActivity.KeyPushNotificationTitle, "Price change")
            .PutExtra(LaunchActivity.KeyPushNotificationBody, "19196 NE 8th St is Active at $646,000")
            .PutExtra(LaunchActivity.KeyPushNotificationListingId, "1798000");
        // The listing id arrives as the string "1798000" and is passed on as the int extra
        // "Listing Id".
        Droid.Launch(push);
        Assert.Equal(1798000, Droid.At<ListingDetailActivity>().Intent.GetIntExtra("Listing Id", -1));
        Assert.Equal("19196 NE 8th St", Droid.Text("title"));
        // The push is also stored, with its title and its listing as TargetId, in the notification
        // controller's history.
        var saved = Droid.Await(ControllerFactory.Instance.CreateNotificationController().GetNotifications());
        Assert.Contains(saved, n => n.Title == "Price change" && n.TargetId == 1798000);
    }
}
