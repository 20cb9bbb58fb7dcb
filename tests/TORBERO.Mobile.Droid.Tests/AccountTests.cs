using TORBERO.Mobile.Droid;
using TORBERO.Mobile.Shared;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>Sign in, sign up, password reset (PropertyTrackerActivity) and the branding choice (DisambiguationActivity).</summary>
[Collection("Droid")]
public class AccountTests(ApiServer api)
{
    [Fact]
    public void Signing_in_from_the_drawer_shows_the_user_in_it()
    {
        Droid.SignIn();
        Droid.Tap("menu_icon_container");
        Assert.True(Droid.Shown("logged_in_container"));
        Assert.Equal(ApiServer.Buyer, Droid.Text("drawer_user_email_text"));
        Assert.True(Droid.Shown("nav_view"));
        Droid.Do("menu nav_favorite_listings");
        Droid.At<FavoriteListingsActivity>();
    }

    [Fact]
    public void A_wrong_password_is_refused_and_the_user_stays_on_the_form()
    {
        Droid.LaunchSignedOut();
        Droid.Tap("login_container");
        Droid.Type("emailInput", ApiServer.Buyer);
        Droid.Type("passwordInput", "wrong-password");
        Droid.Tap("submitButton");
        Droid.At<PropertyTrackerActivity>();
        Assert.NotNull(Droid.Dialog);
    }

    [Fact]
    public void Signing_up_makes_the_account_and_asks_to_verify_the_email()
    {
        var email = $"new{Guid.NewGuid():N}@mail.example";
        Droid.LaunchSignedOut();
        Droid.Tap("login_container");
        Droid.Tap("signUpText");
        Assert.True(Droid.Shown("repeatPasswordInput"));
        Droid.Type("emailInput", email);
        Droid.Type("passwordInput", "Secret12");
        Droid.Type("repeatPasswordInput", "Secret12");
        Droid.Tap("submitButton");
        lock (api.Store) Assert.False(api.Store.ByEmail(email).Verified);
        Assert.Contains("verify", Droid.Dialog.Describe());
    }

    [Fact]
    public void A_password_reset_sends_the_link_for_a_known_email_only()
    {
        Droid.LaunchSignedOut();
        Droid.Tap("login_container");
        Droid.Tap("forgotPasswordText");
        Assert.False(Droid.Shown("passwordInput"));
        Droid.Type("emailInput", "nobody@mail.example");
        Droid.Tap("submitButton");
        Assert.Equal("Not Found", Droid.Dialog.Title);
        Droid.Do("dialog positive");
        Droid.Type("emailInput", ApiServer.Buyer);
        Droid.Tap("submitButton");
        Assert.Equal("Email Sent", Droid.Dialog.Title);
        lock (api.Store) Assert.NotNull(api.Store.ByEmail(ApiServer.Buyer).ResetCode);
    }

    [Fact]
    public void The_branding_choice_can_take_the_account_s_own_agent()
    {
        Droid.LaunchSignedOut();
        var local = ControllerFactory.Instance.CreateMainController().BrandingAccount?.Id;
        var (agentId, alias) = local == 2004 ? (2005, "kchen") : (2004, "rgarcia");
        var email = api.NewConsumer(agentId);
        Droid.Tap("login_container");
        Droid.Type("emailInput", email);
        Droid.Type("passwordInput", ApiServer.Password);
        Droid.Tap("submitButton");
        Droid.At<DisambiguationActivity>();
        Droid.Tap("PtBrandingRootView");
        Assert.True(Droid.Shown("PtCheckImageView"));
        Droid.Tap("DialogOkButton");
        Droid.At<MainActivity>();
        Assert.Equal(alias, ControllerFactory.Instance.CreateMainController().BrandingAccount.Alias);
    }
}
