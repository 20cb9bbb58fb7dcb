/*
 * Shows a ContactFragment under a fixed "Contact Us" title, themed from the contact controller's
 * dark-mode setting. The toolbar's up arrow is turned off and the layout's btn_Reset view is shown
 * instead as the close control. That click and the fragment's back callback both just finish the
 * activity. The listing id from the launching intent is forwarded as the fragment's only argument.
 */
#nullable disable
using Android.Content;
using Android.Content.Res;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.App;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Android.Widget;
using Android.Views;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    [Android.App.Activity(Label = "ContactActivity")]
    public class ContactActivity : AppCompatActivity
    {
        /// <summary>
        /// The key string contains a space and matches FavoriteListingsActivity.KeyListingId.
        /// </summary>
        public const string KeyListingId = "Listing Id";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var userPreferences = ControllerFactory.Instance.CreateContactController(EnvironmentType.Prod);
            var theme = userPreferences.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.fragment_container);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // With the up arrow disabled, leaving the screen goes through btn_Reset or the system
            // back button.
            SupportActionBar?.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            FindViewById<TextView>(Resource.Id.title).Text = "Contact Us";

            var upIcon = FindViewById(Resource.Id.btn_Reset);
            upIcon.Visibility = ViewStates.Visible;
            // Each OnCreate inflates a fresh view, so the handler is attached once per view.
            upIcon.Click += UpIcon_Click;

            // Reads the listing-id extra, defaulting to 0 when the caller set none.
            var agentId = Intent.GetIntExtra(KeyListingId, 0);
            var args = new Bundle();
            args.PutInt(KeyListingId, agentId);

            // A restored fragment is reused rather than added again on top of itself.
            var fragment = (ContactFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            if (fragment == null)
            {
                fragment = new ContactFragment
                {
                    Arguments = args,
                    BackClicked = OnBackClicked
                };

                SupportFragmentManager
                    .BeginTransaction()
                    .Add(Resource.Id.fragmentContainer, fragment)
                    .Commit();
            }
            else
            {
                // A restored fragment gets fresh arguments and a new BackClicked callback.
                fragment.Arguments = args;
                fragment.BackClicked = OnBackClicked;
            }
        }

        private void UpIcon_Click(object sender, System.EventArgs e)
        {
            Finish();
        }

        private void OnBackClicked()
        {
            Finish();
        }
    }
}
