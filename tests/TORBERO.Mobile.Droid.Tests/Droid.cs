global using TORBERO.Mobile.Shared.Tests.Api;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Microsoft.Maui.Storage;
using TORBERO.Mobile.Droid;
using Xunit;

// The host runtime, the app's preferences and its controllers are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORBERO.Mobile.Droid.Tests;

[CollectionDefinition("Droid")]
public class DroidCollection : ICollectionFixture<ApiServer>, ICollectionFixture<HostFixture>
{
}

/// <summary>Configures the stand-in host once, as stubs/AndroidHost does at its start.</summary>
public sealed class HostFixture
{
    public HostFixture() => AppHost.Configure();
}

/// <summary>
/// What a user does on the stand-in host, for screen tests: start the app, let it settle, find
/// views by id name, tap, type, pick rows, answer dialogs, press back.
/// </summary>
public static class Droid
{
    [ModuleInitializer]
    internal static void UseTempAppData()
    {
        var dir = Path.Combine(Path.GetTempPath(), "torbero-droid-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("TORBERO_APP_DATA", dir);
    }

    /// <summary>
    /// A cold start (after a new install when freshInstall): closes what the last test left open,
    /// drops the app's in-memory state (a new process on a device) and starts its launcher
    /// activity (with the given extras).
    /// </summary>
    public static void Launch(Intent intent = null, bool firstRun = false, bool developerMode = false, bool freshInstall = false)
    {
        Reset();
        if (freshInstall)
            foreach (var file in Directory.GetFiles(FileSystem.AppDataDirectory, "*.json")) File.Delete(file); // settings and stored sign-in; the open databases stay
        typeof(TORBERO.Mobile.Shared.ControllerFactory).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Preferences.Set("IsFirstRun", firstRun);
        Preferences.Set("IsDevMode", developerMode);
        AppHost.Launch(intent);
        Settle();
    }

    /// <summary>Launches past the launch screen to the main screen (no first run, no developer mode).</summary>
    public static void LaunchToMain()
    {
        Launch();
        Assert.IsType<MainActivity>(Screen);
    }

    /// <summary>The main screen with nobody signed in (the drawer's logout when someone is).</summary>
    public static void LaunchSignedOut()
    {
        LaunchToMain();
        Tap("menu_icon_container");
        if (Shown("logout_container")) Tap("logout_container");
    }

    /// <summary>Signs in from the drawer as a user would, keeping the agent the app is branded with.</summary>
    public static void SignIn(string email = ApiServer.Buyer, string password = ApiServer.Password)
    {
        LaunchSignedOut();
        Tap("login_container");
        Type("emailInput", email);
        Type("passwordInput", password);
        Tap("submitButton");
        if (Screen is DisambiguationActivity)
        {
            Tap("LocalBrandingRootView");
            Tap("DialogOkButton");
        }
        Assert.IsType<MainActivity>(Screen);
    }

    /// <summary>Switches the main screen to its map and waits for the first markers.</summary>
    public static Android.Gms.Maps.GoogleMap ShowMap()
    {
        Tap("mapButton");
        Until(() => AppHost.ShownMap?.Markers.Count > 0, "markers");
        return AppHost.ShownMap;
    }

    public static void Reset()
    {
        HostRuntime.Init();
        foreach (var a in HostRuntime.BackStack.Reverse()) a.Finish();
        HostRuntime.RunPending(100);
        lock (HostRuntime.Dialogs) foreach (var d in HostRuntime.Dialogs.ToList()) d.Dismiss();
        lock (HostRuntime.Toasts) HostRuntime.Toasts.Clear();
        lock (HostRuntime.Snackbars) HostRuntime.Snackbars.Clear();
        lock (HostRuntime.ExternalIntents) HostRuntime.ExternalIntents.Clear();
        lock (HostRuntime.Errors) HostRuntime.Errors.Clear();
        AppHost.Render();
    }

    /// <summary>Runs the main thread until the app is idle; fails if the app crashed meanwhile.</summary>
    public static void Settle(int quietMs = 400)
    {
        AppHost.Settle(quietMs);
        lock (HostRuntime.Errors)
            if (HostRuntime.Errors.Count > 0)
            {
                var e = HostRuntime.Errors[0];
                HostRuntime.Errors.Clear();
                throw new Xunit.Sdk.XunitException("The app crashed on " + Screen + ": " + e);
            }
    }

    /// <summary>Settles until the condition holds (a load that takes a while), up to about 10 s.</summary>
    public static void Until(Func<bool> done, string what = "condition")
    {
        for (var i = 0; i < 50 && !done(); i++) { Settle(100); Thread.Sleep(100); }
        Assert.True(done(), "timed out waiting for " + what + "\n" + AppHost.Render());
    }

    /// <summary>
    /// The result of the app's own async call, running the main thread meanwhile. The test thread
    /// is the app's main thread: blocking on .Result there would deadlock on the app's posts.
    /// </summary>
    public static T Await<T>(Task<T> task)
    {
        for (var i = 0; i < 300 && !task.IsCompleted; i++) HostRuntime.RunOne(50);
        return task.IsCompleted ? task.GetAwaiter().GetResult() : throw new TimeoutException("the app's call did not finish");
    }

    public static Activity Screen => HostRuntime.CurrentActivity;

    public static T At<T>() where T : Activity => Assert.IsType<T>(Screen);

    public static View View(string idName) => AppHost.Find(idName);
    public static T View<T>(string idName) where T : View => Assert.IsAssignableFrom<T>(AppHost.Find(idName));
    public static bool Shown(string idName) => HostRuntime.FindView(AppHost.Window, idName)?.IsShown == true;
    public static string Text(string idName) => View<TextView>(idName).Text;

    /// <summary>Runs a host command (tap ID, type ID TEXT, item ID N, select ID N, dialog positive, menu ID, back) and settles.</summary>
    public static void Do(string command)
    {
        AppHost.Execute(command);
        Settle();
    }

    public static void Tap(string idName) => Do("tap " + idName);
    public static void Type(string idName, string text) => Do($"type {idName} {text}");
    /// <summary>Taps the shown text (a list row's caption, a label).</summary>
    public static void Press(string text) => Do("press " + text);
    public static void Back() => Do("back");

    public static Dialog Dialog => AppHost.TopDialog;
    public static string Toast { get { lock (HostRuntime.Toasts) return HostRuntime.Toasts.LastOrDefault()?.Text; } }
    public static string Render() => AppHost.Render();
}
