#nullable disable
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Edits the saved search named by MainActivity.KeySavedSearchId (a new one from the current
    /// criteria when there is none) and returns the saved search's id under the same key.
    /// </summary>
    [Activity(Label = "Edit Saved Search", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class SavedSearchEditActivity : AppCompatActivity
    {
        public const string KeyUseCurrentCriteria = "Saved Search Use Current Criteria";

        ISavedSearchesController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateSavedSearchesController(EnvironmentType.Prod);
            var theme = _controller.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.fragment_container);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            FindViewById<TextView>(Resource.Id.title).Text = Resources.GetString(Resource.String.text_saved_searches);
            FindViewById(Resource.Id.btn_Reset).Visibility = ViewStates.Gone;

            // -1 (the map's "no saved search yet") or an unknown id starts a new search.
            var savedSearchId = Intent.GetIntExtra(MainActivity.KeySavedSearchId, -1);
            var useCurrentCriteria = Intent.GetBooleanExtra(KeyUseCurrentCriteria, false);
            var savedSearch = _controller.GetSavedSearch(savedSearchId, useCurrentCriteria) ?? _controller.CreateNewSavedSearch();

            var fragment = (EditFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            if (fragment == null)
            {
                fragment = new EditFragment();

                SupportFragmentManager
                    .BeginTransaction()
                    .Add(Resource.Id.fragmentContainer, fragment)
                    .Commit();
            }

            fragment.SetMapSavedSearch = OnSavedSearchSaved;
            fragment.CloseAction = Finish;
            fragment.LoadSavedSearch(savedSearch);
        }

        /// <summary>
        /// MainActivity reads the id on Result.Ok and opens that search on the map.
        /// </summary>
        private void OnSavedSearchSaved(int savedSearchId)
        {
            var data = new Intent();
            data.PutExtra(MainActivity.KeySavedSearchId, savedSearchId);
            SetResult(Result.Ok, data);
            Finish();
        }
    }
}
