/*
 * Launcher screen that decides which activity the app opens next. OnCreate initializes Firebase,
 * logs any intent extras, creates the notification channel when Google Play Services is available,
 * and listens for app actions that set the open-house flag. Each OnResume starts LoadTask off the
 * UI thread. LoadTask starts AppCenter, waits for the splash controller to initialize and applies
 * the system theme. It then routes to one of four places: a forced-upgrade dialog, the open-house
 * view, the first-run flow, developer setup, or MainActivity after push-token registration and
 * storage of push-notification data. Install-referrer results come back through the
 * IInstallReferrerStateListener callbacks.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Common;
using Android.Gms.Extensions;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using Firebase;
using Firebase.Iid;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using static TORBERO.Mobile.Shared.Models.Notification;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.ApplicationModel;
using Plugin.CurrentActivity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Android.InstallReferrer.Api;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// MainLauncher makes this the entry activity. NoHistory drops it from the back stack once
    /// another activity starts, so pressing back from the next screen does not return here. The
    /// intent filter also lets intents with the listed action reach this activity.
    /// </summary>
    [Activity(Label = "Harbor Crest Realty", MainLauncher = true, Icon = "@mipmap/ic_launcher", RoundIcon = "@mipmap/ic_launcher_round", Theme = "@style/Theme.TORBERO.Splash", NoHistory = true)]
    [IntentFilter(new[] { "ACTION_XE_APP_ACTION" }, Categories = new[] { Android.Content.Intent.CategoryDefault })]
    public class LaunchActivity : Android.App.Activity, IInstallReferrerStateListener
    {
        // Tag for every Android log line written by this activity.
        private const string LogTag = "LaunchScreen";

        // Key passed to AppCenter.Start at the beginning of LoadTask.
        private const string AppCenterSecret = "YOUR_APPCENTER_SECRET";

        // Id of the app action that LoadTask registers and AppActions_OnAppAction matches against.
        public const string KeyAppActionShowOpenHouse = "show_open_house";
        // Intent-extra keys that LoadTask reads from push-notification launches.
        public const string KeyPushNotificationTitle = "title";
        public const string KeyPushNotificationBody = "body";
        public const string KeyPushNotificationThumbnail = "thumbnailUrl";
        public const string KeyPushNotificationListingId = "listingId";
        public const string KeyPushNotificationListingIds = "listingIds";
        public const string KeyPushNotificationSavedSearchId = "savedSearchId";
        public const string KeyPushNotificationSkipDeveloperMode = "skipDeveloperMode";

        // Channel id used by CreateNotificationChannel. It is internal so that other code in this
        // assembly can post notifications to the same channel.
        internal static readonly string CHANNEL_ID = "my_notification_channel";
        internal static readonly int NOTIFICATION_ID = 100;

        // Messages logged by OnInstallReferrerSetupFinished for its two failure response codes.
        private const string ErrorNotSupported = "API not available on the current Play Store app.";
        private const string ErrorConnection = "Connection to Play Store couldn't be established.";

        // Created at the start of LoadTask and null before then. Every routing decision reads its
        // properties.
        private ISplashController _splashController = null;
        // Built by SetupInstallReferrer and used again in the referrer callbacks to read the
        // referrer and end the connection.
        private InstallReferrerClient _referrerClient = null;
        // Only the app-action handler sets this to true. LoadTask reads it to decide whether to
        // open the open-house view.
        private bool _showOpenHouse = false;
        // Cached device id backing the Id property. Blank means it has not been resolved yet.
        private string id = string.Empty;

        // Returns the cached id if one is set. Otherwise it reads Build.Serial and falls back to
        // the secure Android id when the serial is blank, "unknown" or "0". If the fallback
        // throws, the failure is logged and the serial value is kept. A blank result is looked up
        // again on the next call.
        public string Id
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(id))
                {
                    return id;
                }

                id = Android.OS.Build.Serial;

                if (string.IsNullOrWhiteSpace(id) || id == "unknown" || id == "0")
                {
                    try
                    {
                        var context = global::Android.App.Application.Context;
                        id = global::Android.Provider.Settings.Secure.GetString(context.ContentResolver, global::Android.Provider.Settings.Secure.AndroidId);
                    }
                    catch (System.Exception e)
                    {
                        global::Android.Util.Log.Warn("DeviceInfo", "Unable to get id: " + e.ToString());
                    }
                }

                return id;
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set content view.
            SetContentView(Resource.Layout.launch);
            // The flag is cleared before the app-action subscription, so only an action received
            // by this instance can turn it on.
            _showOpenHouse = false;
            // Initialize Firebase.
            FirebaseApp.InitializeApp(this);
            // Only logs each extra. The routing that depends on those extras happens later, in
            // LoadTask.
            HandleNotificationData();

            // The channel is created only when Play Services reports success. Any other result
            // skips it.
            if (IsGooglePlayServicesInstalled())
            {
                CreateNotificationChannel();
            }
            AppActions.OnAppAction += AppActions_OnAppAction;

        }
        // The flag is set on the main thread, and only for the open-house action id. Other actions
        // are ignored.
        private void AppActions_OnAppAction(object sender, AppActionEventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (e.AppAction.Id == KeyAppActionShowOpenHouse)
                {
                    _showOpenHouse = true;
                }
            });
        }
        // Replacing Intent means the next LoadTask run, triggered by OnResume, reads the extras of
        // this new launch. MAUI also receives the intent so it can process app actions delivered
        // this way.
        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            base.OnNewIntent(intent);
            this.Intent = intent;
            Microsoft.Maui.ApplicationModel.Platform.OnNewIntent(intent);
        }

        // Runs on every resume, so the routing in LoadTask repeats each time. Because LoadTask is
        // async void, the started Task completes at LoadTask's first incomplete await, and nothing
        // observes the remaining work.
        protected override void OnResume()
        {
            base.OnResume();
            Microsoft.Maui.ApplicationModel.Platform.OnResume(this);
            Task task = new Task(LoadTask);
            task.Start();
        }

        // The checks below run in priority order: forced upgrade, open house, first run, developer
        // mode, then the normal path. The first one that matches decides the next screen.
        private async void LoadTask()
        {
            AppCenter.Start(AppCenterSecret, typeof(Analytics), typeof(Crashes));
            _splashController = ControllerFactory.Instance.CreateSplashController(EnvironmentType.LIVE);
            // Must complete before any controller property such as IsForceUpgrade or IsFirstRun is
            // read.
            await _splashController.Initialization;

            ThemeType theme = GetOperatingSystemTheme();

            // Universal means the system night mode could not be determined. In that case the
            // controller's existing theme is left unchanged.
            if (theme != ThemeType.Universal)
            {
                _splashController.Theme = theme;
            }

            var listingIdString = Intent.GetStringExtra(KeyPushNotificationListingId);
            var savedSearchIdString = Intent.GetStringExtra(KeyPushNotificationSavedSearchId);
            // A push launch that carries a listing or saved-search id bypasses the developer setup
            // screen. For example, a listingId extra of "42" makes this true, so IsDeveloperMode
            // is not consulted.
            var skipDeveloperMode = !string.IsNullOrEmpty(listingIdString) || !string.IsNullOrEmpty(savedSearchIdString);

            if (_splashController.IsForceUpgrade)
            {
                var message = _splashController.ForceUpgradeMessage;
                // LoadTask runs off the UI thread, so the dialog must be built on it. The
                // ContextThemeWrapper applies the alert dialog style. Neither button leads to
                // another screen.
                RunOnUiThread(() =>
                {
                    var builder = new Android.App.AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
                    builder.SetTitle(message.Title);
                    builder.SetMessage(message.Message);
                    builder.SetPositiveButton("Go to store", GoToStore);
                    builder.SetNegativeButton("Close app", CloseApp);
                    builder.Show();
                });
            }
            else if (_showOpenHouse)
            {
                var intent = new Intent(this, typeof(MainActivity));
                // Passes a boolean extra to MainActivity under the key "Show open house".
                intent.PutExtra("Show open house", true);
                StartActivity(intent);
            }
            else if (_splashController.IsFirstRun)
            {
                // The referrer is requested only on first run. Its result arrives later through
                // OnInstallReferrerSetupFinished, independently of the FirstRunActivity launch.
                SetupInstallReferrer();

                var nextIntent = new Intent(this, typeof(FirstRunActivity));
                StartActivity(nextIntent);
            }
            else if (!skipDeveloperMode && _splashController.IsDeveloperMode)
            {
                var nextIntent = new Intent(this, typeof(StartupSetupActivity));
                StartActivity(nextIntent);
            }
            else
            {
                // The session is awaited before the token is sent and notifications are saved.
                await _splashController.EstablishSession();

                // Register notification token in case none had been registered.
                try
                {
                    // Converts Firebase's Java task into an awaitable. Any failure here is only
                    // logged, and navigation to MainActivity still happens.
                    var instanceIdResult = await FirebaseInstanceId.Instance.GetInstanceId().AsAsync<IInstanceIdResult>();
                    var result = instanceIdResult?.Token;

                    if (!string.IsNullOrEmpty(result))
                    {
                        global::Android.Util.Log.Debug(LogTag, "Notification Token:" + result);

                        Dictionary<String, String> propsToLog = new Dictionary<string, string>();
                        propsToLog.Add("Push Notification Device Token", result);
                        propsToLog.Add("Device Id", Id);
                        TorberoLogger.Log("Notification registration occured", propsToLog);
                        // Sends the token together with the device id from the Id property.
                        _splashController.SendNotificationToken(result, Id);
                    }
                }
                catch (Exception e)
                {
                    Dictionary<String, String> propsToLog = new Dictionary<string, string>();
                    propsToLog.Add("Error", e.ToString());
                    propsToLog.Add("Device Id", Id);
                    TorberoLogger.Log("Notification registration error occured", propsToLog);
                }

                // Created before the extras are parsed so that the parsed ids can be attached to
                // it.
                var intent = new Intent(this, typeof(MainActivity));

                // command switch for push notification properties
                if (Intent?.Extras != null)
                {
                    foreach (var key in Intent.Extras.KeySet())
                    {
                        global::Android.Util.Log.Debug(LogTag, key);
                    }

                    var alertTitle = Intent.Extras.GetString(KeyPushNotificationTitle);
                    var alertBody = Intent.Extras.GetString(KeyPushNotificationBody);
                    var thumbnailUrl = Intent.Extras.GetString(KeyPushNotificationThumbnail);
                    var listingIdsString = Intent.GetStringArrayExtra(KeyPushNotificationListingIds);
                    
                    // Saved-search pushes take precedence. Their listing ids come from the
                    // single-id extra, otherwise from the id array, otherwise none. Failed
                    // TryParse calls leave 0. For example, savedSearchId "7" with listingIds
                    // ["3","5"] puts 7 and 3 into the intent and saves ids {3,5}.
                    if (savedSearchIdString != null)
                    {
                        int.TryParse(savedSearchIdString, out var searchId);
                        intent.PutExtra("Saved search Id", searchId);

                        if (listingIdString != null)
                        {
                            int.TryParse(listingIdString, out var listingId);
                            intent.PutExtra("Listing Id", listingId);
                            var ids = new[] { listingId };
                            await _splashController.SaveNotification(alertTitle, alertBody, thumbnailUrl, ItemType.Saved_Search, searchId, ids);
                        }
                        else if (listingIdsString != null)
                        {
                            // Each string is converted with int.Parse. The first id goes into the
                            // intent, and all of them are stored with the notification.
                            var tempIds = Array.ConvertAll(listingIdsString, int.Parse);
                            intent.PutExtra("Listing Id", tempIds[0]);
                            await _splashController.SaveNotification(alertTitle, alertBody, thumbnailUrl, ItemType.Saved_Search, searchId, tempIds);
                        }
                        else
                        {
                            await _splashController.SaveNotification(alertTitle, alertBody, thumbnailUrl, ItemType.Saved_Search, searchId, null);
                        }
                    }
                    else if (listingIdString != null)
                    {
                        // A lone listing id is stored as a Listing item whose id is the listing
                        // itself, with no id array.
                        int.TryParse(listingIdString, out var listingId);
                        intent.PutExtra("Listing Id", listingId);
                        await _splashController.SaveNotification(alertTitle, alertBody, thumbnailUrl, ItemType.Listing, listingId, null);
                    }
                    else if (alertTitle != null || alertBody != null)
                    {
                        await _splashController.SaveNotification(alertTitle, alertBody, thumbnailUrl, ItemType.Generic, 0, null);
                    }
                }


                try
                {
                    // The shortcut is registered on each normal launch. If registration fails, it
                    // is logged and the launch continues.
                    await AppActions.SetAsync(new AppAction(KeyAppActionShowOpenHouse, "Show Open House", null, icon: "ic_openhouse_normal"));
                }
                catch (Exception)
                {
                    global::Android.Util.Log.Error(LogTag, "App Actions not supported");
                }

                // Because of NoHistory, this activity leaves the back stack once MainActivity
                // starts.
                StartActivity(intent);
            }

            
        }

        private void HandleNotificationData()
        {
            // Each extra is read as a string for logging.
            if (Intent.Extras != null)
            {
                foreach (var key in Intent.Extras.KeySet())
                {
                    var value = Intent.Extras.GetString(key);
                    global::Android.Util.Log.Debug(LogTag, "Key: {0} Value: {1}", key, value);
                }
            }
        }

        private void CreateNotificationChannel()
        {
            try
            {
                // Notification channels exist only from API 26 onward, so earlier versions return
                // without creating one.
                if ((int)Build.VERSION.SdkInt < 26) //Build.VERSION_CODES.O
                {
                    // Notification channels are new in API 26 (and not a part of the
                    // support library). There is no need to create a notification
                    // channel on older versions of Android.
                    return;
                }

                // Default importance. Notifications posted with CHANNEL_ID are grouped under this
                // channel.
                var channel = new NotificationChannel(CHANNEL_ID, "FCM Notifications", NotificationImportance.Default)
                {
                    Description = "Firebase Cloud Messages appear in this channel"
                };

                var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                notificationManager.CreateNotificationChannel(channel);
            }
            catch (Exception e)
            {
                Dictionary<String, String> propsToLog = new Dictionary<string, string>();
                propsToLog.Add("Error", e.ToString());
                propsToLog.Add("Device Id", Id);
                TorberoLogger.Log("Notification registration error occured", propsToLog);
            }
        }

        // Returns true only for ConnectionResult.Success. Errors the user can resolve are logged
        // with their description. Any other result returns false without logging.
        private bool IsGooglePlayServicesInstalled()
        {
            var queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (queryResult == ConnectionResult.Success)
            {
                global::Android.Util.Log.Info(LogTag, "Google Play Services is installed on this device.");
                return true;
            }

            if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
            {
                var errorString = GoogleApiAvailability.Instance.GetErrorString(queryResult);
                global::Android.Util.Log.Error(LogTag, "There is a problem with Google Play Services on this device: {0} - {1}", queryResult, errorString);
            }

            return false;
        }

        // Tries the Play Store app URI first. If no activity can handle it,
        // ActivityNotFoundException triggers the web store URL instead.
        void GoToStore(object sender, DialogClickEventArgs arg)
        {
            try
            {
                Intent intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("market://details?id=" + PackageName));
                intent.AddFlags(ActivityFlags.NewTask);
                StartActivity(intent);
            }
            catch (Android.Content.ActivityNotFoundException)
            {
                Intent intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + PackageName));
                intent.AddFlags(ActivityFlags.NewTask);
                StartActivity(intent);
            }
        }

        // Finishes only this activity, so the dialog closes along with the launch screen.
        void CloseApp(object sender, DialogClickEventArgs arg)
        {
            Finish();
        }

        // Passes this activity as the listener, so setup results arrive in
        // OnInstallReferrerSetupFinished. Build or connection exceptions are logged instead of
        // being rethrown.
        private void SetupInstallReferrer()
        {
            try
            {
                _referrerClient = InstallReferrerClient.NewBuilder(this).Build();
                _referrerClient.StartConnection(this);
            }
            catch (System.Exception e)
            {
                Dictionary<String, String> propsToLog = new Dictionary<string, string>();
                propsToLog.Add("Error", e.ToString());
                propsToLog.Add("Device Id", Id);
                TorberoLogger.Log("Launch initialization error occured", propsToLog);
            }
        }

        // No reconnection is attempted; the referrer is read only in the setup callback.
        public void OnInstallReferrerServiceDisconnected()
        {
        }

        // Ok applies referrer branding, and the two failure codes are logged. Other codes fall
        // through without action. The connection is ended after the switch.
        public void OnInstallReferrerSetupFinished(int responseCode)
        {
            Dictionary<String, String> propsToLog = new Dictionary<string, string>();
            switch (responseCode)
            {
                case InstallReferrerClient.InstallReferrerResponse.Ok:
                    ApplyReferrerBranding();
                    break;
                case InstallReferrerClient.InstallReferrerResponse.FeatureNotSupported:
                    propsToLog.Add("Error", ErrorNotSupported);
                    TorberoLogger.Log("Install referral error occurred", propsToLog);
                    break;

                case InstallReferrerClient.InstallReferrerResponse.ServiceUnavailable:
                    propsToLog.Add("Error", ErrorConnection);
                    TorberoLogger.Log("Install referral error occurred", propsToLog);
                    break;
            }
            _referrerClient.EndConnection();
        }

        private void ApplyReferrerBranding()
        {
            // The referrer string is read while the client is still connected, because
            // EndConnection runs after this call returns.
            ReferralReceiver.ApplyReferrerBranding(_referrerClient.InstallReferrer.InstallReferrer);
        }

        private void RegisterForGCM()
        {
            // Builds a registration intent aimed at the services package. It carries the sender id
            // and an immutable broadcast PendingIntent, and is started as a service.
            string senderId = "YOUR_SENDER_ID";

            Intent registrationIntent = new Intent("com.google.android.c2dm.intent.REGISTER");
            registrationIntent.SetPackage("com.google.android.gsf");
            registrationIntent.PutExtra("app", PendingIntent.GetBroadcast(this, 0, new Intent(), PendingIntentFlags.Immutable));
            registrationIntent.PutExtra("sender", senderId);
            StartService(registrationIntent);
        }

        public ThemeType GetOperatingSystemTheme()
        {
            if ((int)Build.VERSION.SdkInt >= 8)
            {
                // Masking UiMode with NightMask keeps only the night bits. NightNo maps to Light,
                // NightYes to Dark, and any other value falls through to Universal. The
                // configuration is read from the CurrentActivity plugin's application context.
                UiMode uiMode = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & UiMode.NightMask;
                switch (uiMode)
                {
                    case UiMode.NightNo:
                        return ThemeType.Light;
                    case UiMode.NightYes:
                        return ThemeType.Dark;
                }
            }

            return ThemeType.Universal;
        }
    }
}
