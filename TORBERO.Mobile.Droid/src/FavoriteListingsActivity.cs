/*
 * Lists favorite listings in a FavoriteListingsFragment and handles a selection in one of two
 * ways, chosen by the launching intent. The selected id is either returned as a result or used to
 * open the listing detail screen. The theme comes from the favorites controller. The toolbar shows
 * an up arrow, and the layout's btn_Reset view is hidden.
 */
#nullable disable
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using System;
using Android.Widget;
using Android.Views;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    [Activity(Label = "Favorites", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class FavoriteListingsActivity : AppCompatActivity
    {
        /// <summary>
        /// A boolean extra set by a caller that wants the selected id back; when absent it reads as
        /// false.
        /// </summary>
        public const string KeyShouldReturnResult = "Should return result";
        /// <summary>
        /// Holds the same string as ContactActivity.KeyListingId, and it is used both for the
        /// returned result and for the detail-screen intent.
        /// </summary>
        public const string KeyListingId = "Listing Id";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var userPreferences = ControllerFactory.Instance.CreateFavoritesController(EnvironmentType.Prod);
            var theme = userPreferences.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.fragment_container);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            FindViewById<TextView>(Resource.Id.title).Text = Resources.GetString(Resource.String.text_favorites);
            FindViewById(Resource.Id.btn_Reset).Visibility = ViewStates.Gone;

            var fragment = (FavoriteListingsFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            if (fragment == null)
            {
                fragment = new FavoriteListingsFragment();

                SupportFragmentManager
                    .BeginTransaction()
                    .Add(Resource.Id.fragmentContainer, fragment)
                    .Commit();
            }

            // Assigned outside the null check so that a fragment restored after recreation is
            // wired to this activity instance too.
            fragment.ListingSelectedAction = OnListingSelected;
        }

        public void OnListingSelected(int listingId)
        {
            // Result mode: the id goes back in an otherwise empty intent with Ok, and the activity
            // closes. For example, selecting listing 42 returns an intent whose "Listing Id" extra
            // is 42.
            if (Intent.GetBooleanExtra(KeyShouldReturnResult, false))
            {
                var intent = new Intent();
                intent.PutExtra(KeyListingId, listingId);
                SetResult(Result.Ok, intent);
                Finish();
            }           
            else
            {
                // Browse mode: the detail screen opens on top, and this list stays on the back
                // stack for the user to return to.
                var intent = new Intent(this, typeof(ListingDetailActivity));
                intent.PutExtra(KeyListingId, listingId);
                StartActivity(intent);
            }
        }
    }
}
