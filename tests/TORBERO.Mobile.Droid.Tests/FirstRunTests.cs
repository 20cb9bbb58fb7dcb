/*
 * Walks the onboarding in FirstRunActivity, whose steps show as fragment_container1 to
 * fragment_container4, and checks the branding account the main controller keeps. The first test
 * picks an agent, signs in as an account that has its own agent, keeps the picked agent on the
 * disambiguation screen, and ends on the main screen. The second test checks that skipping asks
 * for confirmation first.
 */
using TORBERO.Mobile.Droid;
using TORBERO.Mobile.Shared;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>The onboarding's four steps, the branding choice after a sign-in, and skipping.</summary>
[Collection("Droid")]
public class FirstRunTests
{
    [Fact]
    public void Four_steps_brand_the_app_sign_in_and_end_on_the_main_screen()
    {
        // A fresh install starts with no branding, so the agent picked in step 2 is the one that
        // gets set.
        Droid.Launch(firstRun: true, freshInstall: true);
        Droid.Tap("AddAListingButton");
        Droid.Until(() => Droid.View<AndroidX.RecyclerView.Widget.RecyclerView>("agentList").ChildCount > 2, "agent list");
        // Picking an agent opens a confirm dialog naming them. Confirming advances to step 3 and
        // sets the branding alias "msmith".
        Droid.Press("Mark Smith");
        Assert.Contains("Mark Smith", Droid.Dialog.Describe());
        Droid.Do("dialog positive");
        Assert.True(Droid.Shown("fragment_container3"));
        Assert.Equal("msmith", ControllerFactory.Instance.CreateMainController().BrandingAccount.Alias);

        Droid.Tap("loginButton");
        Droid.At<PropertyTrackerActivity>();
        Droid.Type("emailInput", ApiServer.Buyer);
        Droid.Type("passwordInput", ApiServer.Password);
        Droid.Tap("submitButton");

        // The account has its own agent: the user keeps the one picked in step 2.
        Droid.At<DisambiguationActivity>();
        Assert.Equal("Jane Doe", Droid.Text("PtNameTextView"));
        // Tapping the local branding row and OK keeps the alias from step 2 instead of the
        // account's own agent.
        Droid.Tap("LocalBrandingRootView");
        Droid.Tap("DialogOkButton");
        Droid.At<FirstRunActivity>();
        Assert.True(Droid.Shown("fragment_container4"));
        Assert.Equal("msmith", ControllerFactory.Instance.CreateMainController().BrandingAccount.Alias);

        Droid.Tap("continueButton");
        Droid.At<MainActivity>();
    }

    [Fact]
    public void Skipping_asks_first_and_then_goes_to_the_main_screen()
    {
        Droid.Launch(firstRun: true);
        Droid.Tap("SkipView");
        // Declining the skip dialog leaves the user in onboarding, and confirming it goes to the
        // main screen.
        Droid.Do("dialog negative");
        Droid.At<FirstRunActivity>();
        Droid.Tap("SkipView");
        Droid.Do("dialog positive");
        Droid.At<MainActivity>();
    }
}
