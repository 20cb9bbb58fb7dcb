/*
 * Hosts the main screen: a drawer-based activity that builds a main controller, applies the dark
 * or light theme, attaches a single MainFragment and wires up the navigation drawer and its
 * header. Start screen, listing and saved search extras from the launching intent go into the
 * fragment's arguments at creation and are acted on again in OnResume, which removes the
 * saved-search and listing extras once it has used them. The fragment calls back into
 * GoToSavedSearch, and that screen's result comes back through OnActivityResult to the fragment.
 * UpdateDrawer mirrors the controller's login state in the drawer; it runs again after logout and
 * on each resume, unless a dark mode change since creation triggers Recreate instead.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using Google.Android.Material.Snackbar;
using Android.Graphics;
using Google.Android.Material.Navigation;
using Android.Gms.Common;
using AndroidX.Core.Content;
using AndroidX.Core.App;
using AndroidX.Core.View;
using AndroidX.DrawerLayout.Widget;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Single-task launch mode means a later launch, such as from a notification, reaches an
    /// existing instance through OnNewIntent instead of creating a second activity.
    /// </summary>
    [Activity(Label = "Homestead Realty", LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : FragmentActivity
    {
        const string LogTag = "MainActivity";
        /// <summary>
        /// Request code used by both CheckPermission overloads; OnRequestPermissionsResult handles
        /// only this code and passes any other to the base class.
        /// </summary>
        private const int PermissionRequestCode = 1;
        /// <summary>
        /// An OK result under this code reruns the fragment's listing search.
        /// </summary>
        private const int CriteriaRequestCode = 3;
        /// <summary>
        /// GoToSavedSearch starts the editor with this code, and OnActivityResult forwards an OK
        /// result's saved search id to the fragment.
        /// </summary>
        public const int SavedSearchRequestCode = 5;
        /// <summary>
        /// Extra key for a saved search id, read both from the launching intent in OnResume and
        /// from the editor's result data.
        /// </summary>
        public const string KeySavedSearchId = "Saved search Id";
        /// <summary>
        /// Boolean extra checked on every resume; when true the fragment shows open houses. The
        /// extra is never removed, so it fires again on each resume of the same intent.
        /// </summary>
        public const string KeyShowOpenHouse = "Show open house";

        /// <summary>
        /// Set once in OnCreate, either found in the fragment manager after a recreate or newly
        /// added; most handlers use it without a null check.
        /// </summary>
        MainFragment _mainFragment;
        /// <summary>
        /// Theme choice this instance was built with; it is never refreshed, so a change made on
        /// another screen shows up as a mismatch in OnResume.
        /// </summary>
        bool _isDarkMode;

        /// <summary>
        /// Created anew in every OnCreate, including after Recreate, so it reflects the settings at
        /// that moment.
        /// </summary>
        public IMainController Controller { get; private set; }


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller has to exist before the theme is chosen, because the theme depends on
            // its dark mode flag.
            Controller = ControllerFactory.Instance.CreateMainController(EnvironmentType.Production);

            // The starting screen is written into the controller before the fragment is created:
            // the list when a search runs at startup, the map otherwise.
            if (Controller.IsSearchOnStartUp)
            {
                Controller.CurrentState = ScreenType.List;
            }
            else
            {
                Controller.CurrentState = ScreenType.Map;
            }

            _isDarkMode = Controller.IsDarkMode; //used to determine if we need to recreate/restart this view
            // SetTheme must come before SetContentView so the inflated layout picks up the chosen
            // theme's styles.
            int darkModeResourceId = _isDarkMode ? Resource.Style.AppTheme_NoActionBar : Resource.Style.AppTheme_NoActionBar_Light;
            SetTheme(darkModeResourceId);

            SetContentView(Resource.Layout.main);

            var navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
            navigationView.NavigationItemSelected += NavigationView_NavigationItemSelected;

            //passing data to the fragment here for the case where we haven't yet destroyed the backstack
            int startScreenKey = Intent.GetIntExtra("Start screen key", -1);
            int listingId = Intent.GetIntExtra("Listing Id", -1); //found in notification
            // Missing extras arrive as -1, and the fragment receives that value unchanged.
            var arguments = new Bundle();
            arguments.PutInt("Start screen key", startScreenKey);
            arguments.PutInt("Listing Id", listingId);

            // After a configuration change or Recreate, the fragment manager restores the earlier
            // fragment, so it is reused and only its arguments are replaced; otherwise a new one
            // is added.
            _mainFragment = (MainFragment)SupportFragmentManager.FindFragmentById(Resource.Id.mainFragment);
            if (_mainFragment == null)
            {
                _mainFragment = new MainFragment { Arguments = arguments };

                SupportFragmentManager.BeginTransaction().Add(Resource.Id.mainFragment, _mainFragment)
                    .Commit();
            }
            else
            {
                _mainFragment.Arguments = arguments;
            }

            // Assigned on every creation because a delegate field is not part of a restored
            // fragment's saved state.
            _mainFragment.GoToSavedSearchClicked = GoToSavedSearch;


            // Both the profile area and the edit button open the profile screen through the same
            // handler.
            var headerView = navigationView.GetHeaderView(0);
            headerView.FindViewById(Resource.Id.login_container).Click += LoginText_Click;
            headerView.FindViewById(Resource.Id.logout_container).Click += LogoutText_Click;
            headerView.FindViewById(Resource.Id.profile_container).Click += GoToPropertyTrackerProfile;
            headerView.FindViewById(Resource.Id.edit_button).Click += GoToPropertyTrackerProfile;

            // Drawer contents are set here once; OnResume sets them again unless it recreates the
            // activity.
            UpdateDrawer();

            // show launch message alert
            if (!String.IsNullOrEmpty(Controller.LaunchMessage))
            {
                // The ContextThemeWrapper applies the alert dialog style on top of the activity
                // theme; this alert has no buttons.
                AlertDialog.Builder builder = new AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
                builder.SetMessage(Controller.LaunchMessage);
                builder.Show();
            }

            // show first run dialog check
            if (Controller.ShouldShowFirstRunDialog)
            {
                var firstRunCheckMessage = Controller.FirstRunCheckMessage;
                AlertDialog.Builder builder = new AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
                builder.SetTitle(firstRunCheckMessage.Title);
                builder.SetMessage(firstRunCheckMessage.Message);
                // Yes replaces this activity with the first-run flow; No only logs the choice.
                builder.SetPositiveButton("Yes", FirstRunDialogYesClicked);
                builder.SetNeutralButton("No", FirstRunDialogNoClicked);
                builder.Show();
            }
        }


        /// <summary>
        /// Called by the fragment; opens the saved search editor for the given id with a flag to
        /// use the current criteria, and expects a result under SavedSearchRequestCode.
        /// </summary>
        private void GoToSavedSearch(int savedSearchId)
        {
            var intent = new Intent(this, typeof(SavedSearchEditActivity));
            intent.PutExtra(KeySavedSearchId, savedSearchId);
            intent.PutExtra("Saved Search Use Current Criteria", true);
            StartActivityForResult(intent, SavedSearchRequestCode);
        }

        private void GoToPropertyTrackerProfile(object sender, EventArgs e)
        {
            var properties = Controller.LogProperties;
            TorberoLogger.Log($"Drawer Profile was clicked", properties);

            var intent = new Intent(this, typeof(PropertyTrackerProfileActivity));
            StartActivity(intent);
        }

        /// <summary>
        /// Finish is called after starting the first-run screen so that pressing back does not
        /// return here.
        /// </summary>
        private void FirstRunDialogYesClicked(object sender, DialogClickEventArgs e)
        {
            var properties = Controller.LogProperties;
            TorberoLogger.Log($"Map First Run Dialog Yes was clicked", properties);

            var intent = new Intent(this, typeof(FirstRunActivity));
            StartActivity(intent);
            Finish();
        }

        private void FirstRunDialogNoClicked(object sender, DialogClickEventArgs e)
        {
            var properties = Controller.LogProperties;
            TorberoLogger.Log($"Map First Run Dialog No was clicked", properties);
        }

        /// <summary>
        /// Replacing Intent lets OnResume, which runs after this callback, read the new extras;
        /// otherwise the single-task instance would keep reading the extras it was first created
        /// with.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            Intent = intent;
        }

        /// <summary>
        /// The drawer and fragment refresh only after logout completes, so both see the logged-out
        /// state.
        /// </summary>
        async void LogoutText_Click(object sender, EventArgs e)
        {
            var properties = Controller.LogProperties;
            TorberoLogger.Log($"Drawer Logout was clicked", properties);

            await Controller.Logout();
            UpdateDrawer();
            _mainFragment.UpdateView();
        }

        /// <summary>
        /// The initial photo position defaults to 0; OnResume passes only the listing id.
        /// </summary>
        void GoToListingDetail(int listingId, int initialPhotoPosition = 0)
        {
            var intent = new Intent(this, typeof(ListingDetailActivity));
            intent.PutExtra("Listing Id", listingId);
            intent.PutExtra("Initial photo position", initialPhotoPosition);
            StartActivity(intent);
        }

        /// <summary>
        /// Shows either the login area or the logged-in area, never both, based on the property
        /// tracker flag, and limits favorites, saved searches and notification history to logged-in
        /// users.
        /// </summary>
        void UpdateDrawer()
        {
            var navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
            var menu = navigationView.Menu;

            var isLoggedIn = Controller.IsPropertyTrackerEnabled;
            var drawerHeaderView = navigationView.GetHeaderView(0);
            drawerHeaderView.FindViewById(Resource.Id.login_container).Visibility = isLoggedIn ? ViewStates.Gone : ViewStates.Visible;
            drawerHeaderView.FindViewById(Resource.Id.logged_in_container).Visibility = isLoggedIn ? ViewStates.Visible : ViewStates.Gone;

            var drawerUserNameText = drawerHeaderView.FindViewById<TextView>(Resource.Id.drawer_user_name_text);
            var drawerUserEmailText = drawerHeaderView.FindViewById<TextView>(Resource.Id.drawer_user_email_text);
            {
                // Name and email are written only when logged in, so after logout the hidden
                // fields keep the old text.
                if (isLoggedIn)
                {
                    drawerUserNameText.Text = Controller.UserName;
                    drawerUserEmailText.Text = Controller.UserEmail;
                }
            }

            menu.FindItem(Resource.Id.nav_open_house_tools).SetVisible(false); // Remove open house tools for initial release
            menu.FindItem(Resource.Id.nav_favorite_listings).SetVisible(isLoggedIn);
            menu.FindItem(Resource.Id.nav_saved_searches).SetVisible(isLoggedIn);
            menu.FindItem(Resource.Id.nav_notification_history).SetVisible(isLoggedIn);

            menu.FindItem(Resource.Id.nav_feedback).SetTitle("Feedback");
        }

        void LoginText_Click(object sender, EventArgs e)
        {
            var properties = Controller.LogProperties;
            TorberoLogger.Log($"Drawer Signup / Login was clicked", properties);

            var intent = new Intent(this, typeof(PropertyTrackerActivity));
            StartActivity(intent);
        }


        /// <summary>
        /// Returns true only on success. For a user-resolvable error it also logs the error string;
        /// any other failure returns false without logging. OnResume ignores the result.
        /// </summary>
        public bool IsGooglePlayServicesInstalled()
        {
            var queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (queryResult == ConnectionResult.Success)
            {
                Log.Info(LogTag, "Google Play Services is installed on this device.");
                return true;
            }

            if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
            {
                var errorString = GoogleApiAvailability.Instance.GetErrorString(queryResult);
                Log.Error(LogTag, $"There is a problem with Google Play Services on this device: {queryResult} - {errorString}");
            }

            return false;
        }

        /// <summary>
        /// Runtime permissions began with API 23, so on earlier versions every permission counts as
        /// granted.
        /// </summary>
        public bool CheckPermission(string permission)
        {
            //Check that the platform SDK version is >= 23.
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                return true;
            }

            Permission permissionResult = ContextCompat.CheckSelfPermission(this, permission);
            return (permissionResult == Permission.Granted);
        }

        /// <summary>
        /// Returns true only when the permission is already granted. Otherwise it starts a request
        /// and returns false, so the caller has to try again after OnRequestPermissionsResult. When
        /// the system asks for a rationale, the request waits until the user taps OK on a snackbar
        /// that stays up indefinitely and shows the rationale string resource.
        /// </summary>
        public bool CheckPermission(string permission, int rationale)
        {
            if (CheckPermission(permission))
            {
                return true;
            }

            if (ActivityCompat.ShouldShowRequestPermissionRationale(this, permission))
            {
                Log.Info(LogTag, "Displaying camera permission rationale to provide additional context.");

                View mainLayout = FindViewById(Resource.Id.mainFragment);

                var requiredPermissions = new String[] { permission };
                var snackbar = Snackbar.Make(mainLayout, rationale, Snackbar.LengthIndefinite).SetAction(Resource.String.text_ok, (he) => { ActivityCompat.RequestPermissions(this, requiredPermissions, PermissionRequestCode); });

                Color color = AttributeColorHelper.GetColor(this, Resource.Attribute.BrandPrimary);
                snackbar.View.SetBackgroundColor(color);
                snackbar.Show();
            }
            else
            {
                ActivityCompat.RequestPermissions(this, new String[] { permission }, PermissionRequestCode);
            }

            return false;
        }

        /// <summary>
        /// Only the first permission is named, and it counts as granted only when exactly one grant
        /// result arrives and it is Granted; an empty or multi-entry result shows the not-granted
        /// message.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, String[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == PermissionRequestCode)
            {
                string permission = permissions.Length > 0 ? permissions[0] : string.Empty;
                Log.Info(LogTag, "Received response for " + permission + " permission request.");

                View mainLayout = FindViewById(Resource.Id.mainFragment);
                Snackbar snackbar;

                if ((grantResults.Length == 1) && (grantResults[0] == Permission.Granted))
                {
                    Log.Info(LogTag, permission + " permission has now been granted.");
                    snackbar = Snackbar.Make(mainLayout, Resource.String.permision_granted, Snackbar.LengthShort);
                }
                else
                {
                    Log.Info(LogTag, permission + " permission was NOT granted.");
                    snackbar = Snackbar.Make(mainLayout, Resource.String.permissions_not_granted, Snackbar.LengthShort);
                }

                Color color = AttributeColorHelper.GetColor(this, Resource.Attribute.BrandPrimary);
                snackbar.View.SetBackgroundColor(color);
                snackbar.Show();
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Recreate runs OnCreate again with a new controller and theme, so the drawer update
            // is skipped in that branch.
            if (_isDarkMode != Controller.IsDarkMode)
            {
                Recreate();
            }
            else
            {
                UpdateDrawer();
            }

            IsGooglePlayServicesInstalled();


            // Example: while logged in, a notification intent with saved search 12 and listing 40
            // loads search 12 focused on listing 40, clears both extras and skips the detail
            // screen. While logged out, the same intent opens the detail screen for listing 40 and
            // leaves the saved search extra in place.
            var targetSavedSearchId = Intent.GetIntExtra(KeySavedSearchId, -1);
            var targetListingId = Intent.GetIntExtra("Listing Id", -1); //found in notification

            if (Controller.IsPropertyTrackerEnabled && targetSavedSearchId != -1) //coming from a notification
            {
                _mainFragment.SavedSearchClicked(targetSavedSearchId, targetListingId);
                Intent.RemoveExtra(KeySavedSearchId);
                Intent.RemoveExtra("Listing Id");
                // Resetting the local id stops the detail screen from opening as well.
                targetListingId = -1;
            }

            if (targetListingId != -1)
            {
                GoToListingDetail(targetListingId);
                // Removing the extra stops a later resume, such as returning from the detail
                // screen, from opening it again.
                Intent.RemoveExtra("Listing Id");
            }

            if (Intent.GetBooleanExtra(KeyShowOpenHouse, false))
            {
                _mainFragment.ShowOpenHouses();
            }
        }

        /// <summary>
        /// Opens the drawer from the start edge, which is the right side in right-to-left layouts.
        /// </summary>
        public void MenuIcon_Click(object sender, EventArgs e)
        {
            var properties = Controller.LogProperties;
            TorberoLogger.Log($"Drawer Menu was clicked", properties);

            var drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            drawer.OpenDrawer(GravityCompat.Start);
        }

        /// <summary>
        /// The drawer closes after every selection, including ids with no case. The guide and
        /// feedback entries open the controller's links with an external view intent, share puts
        /// the controller's subject and text in a chooser, and recent search stays on this screen.
        /// </summary>
        void NavigationView_NavigationItemSelected(object sender, NavigationView.NavigationItemSelectedEventArgs e)
        {
            var properties = Controller.LogProperties;
            switch (e.MenuItem.ItemId)
            {
                case Resource.Id.nav_favorite_listings:
                    TorberoLogger.Log($"Drawer Favorites was clicked", properties);

                    var favoritesIntent = new Intent(this, typeof(FavoriteListingsActivity));
                    StartActivity(favoritesIntent);
                    break;
                case Resource.Id.nav_saved_searches:
                    TorberoLogger.Log($"Drawer Saved Searches was clicked", properties);

                    var savedSearchesIntent = new Intent(this, typeof(SavedSearchesActivity));
                    StartActivity(savedSearchesIntent);
                    break;
                case Resource.Id.nav_notification_history:
                    TorberoLogger.Log($"Drawer Notification History was clicked", properties);

                    var notificationsIntent = new Intent(this, typeof(NotificationHistoryActivity));
                    StartActivity(notificationsIntent);
                    break;
                case Resource.Id.nav_recent_search:
                    TorberoLogger.Log($"Drawer Recent Search was clicked", properties);

                    _mainFragment.RecentSearchClicked();

                    break;
                case Resource.Id.nav_settings:
                    TorberoLogger.Log($"Drawer Settings was clicked", properties);

                    var settingsIntent = new Intent(this, typeof(SettingsActivity));
                    StartActivity(settingsIntent);
                    break;
                case Resource.Id.nav_buyers_guide:
                    TorberoLogger.Log($"Drawer Buyers Guide was clicked", properties);

                    var buyersGuideIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(Controller.BuyersGuideLink));
                    StartActivity(buyersGuideIntent);
                    break;
                case Resource.Id.nav_sellers_guide:
                    TorberoLogger.Log($"Drawer Sellers Guide was clicked", properties);

                    var sellersGuideIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(Controller.SellersGuideLink));
                    StartActivity(sellersGuideIntent);
                    break;
                case Resource.Id.nav_share:
                    TorberoLogger.Log($"Drawer Share was clicked", properties);

                    var shareIntent = new Intent(Intent.ActionSend);
                    shareIntent.SetType("text/plain");
                    shareIntent.PutExtra(Intent.ExtraSubject, Controller.ShareSubject);
                    shareIntent.PutExtra(Intent.ExtraText, Controller.ShareText);
                    StartActivity(Intent.CreateChooser(shareIntent, "Choose sharing method"));
                    break;
                case Resource.Id.nav_feedback:
                    TorberoLogger.Log($"Drawer Feedback was clicked", properties);

                    var feedbackIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(Controller.FeedbackLink));
                    StartActivity(feedbackIntent);
                    break;
            }

            var drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            drawerLayout.CloseDrawers();
        }

        /// <summary>
        /// Codes not handled here and results that are not OK go to the base class.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // The favorite click's request code with OK needs no action here.
            if (requestCode == (int)RequestCode.FavoriteClick && resultCode == Result.Ok)
            {
                return;
            }

            // Refine Search from either the City or State result screen.
            if (requestCode == CriteriaRequestCode && resultCode == Result.Ok)
            {
                _mainFragment.SearchForListings();
                return;
            }

            if (requestCode == SavedSearchRequestCode && resultCode == Result.Ok)
            {
                // A missing id reads as 0 and is passed on as is; the -1 passed with it means no
                // listing to focus.
                var savedSearchId = data.GetIntExtra(KeySavedSearchId, 0);
                _mainFragment.SavedSearchClicked(savedSearchId, -1);
                return;
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }


        /// <summary>
        /// Back closes an open drawer first, then lets the fragment handle it, and only then falls
        /// back to the default back action.
        /// </summary>
        public override void OnBackPressed()
        {
            var drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            if (drawer.IsDrawerOpen(GravityCompat.Start))
            {
                drawer.CloseDrawers();
                return;
            }

            var backPressedHandled = _mainFragment?.OnBackPressed() ?? false;
            if (backPressedHandled)
                return;

            base.OnBackPressed();
        }

        /// <summary>
        /// The Export attribute makes this method callable by that name from the Java side. It
        /// replaces this activity with the startup setup screen.
        /// </summary>
        [Java.Interop.Export("GoToStartupSetup")]
        public void GoToStartupSetup()
        {
            var startIntent = new Intent(this, typeof(StartupSetupActivity));
            StartActivity(startIntent);
            Finish();
        }
    }
}
