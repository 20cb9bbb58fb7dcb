/*
 * Hosts the saved-search list with two overlays: a sort peek that the sort button toggles, and an
 * edit peek that opens when a row's edit action fires. OnCreate adds whichever of the three
 * fragments the fragment manager does not already hold, then wires the list and edit callbacks.
 * Depending on the KeyShouldReturnResult extra, a picked search either goes back to the caller as
 * a result or reopens MainActivity with its id. Back dismisses the overlays one at a time before
 * it leaves the screen.
 */
#nullable disable
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Lists the saved searches, with the sort peek and the edit peek over the list. With "Should
    /// return result" a pick goes back to the caller as MainActivity.KeySavedSearchId; otherwise
    /// it opens the main screen on that search.
    /// </summary>
    [Activity(Label = "Saved Searches", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class SavedSearchesActivity : AppCompatActivity
    {
        /// <summary>
        /// Boolean extra; when it is absent it reads as false, and a pick opens the main screen.
        /// </summary>
        public const string KeyShouldReturnResult = "Should return result";

        ISavedSearchesController _controller;
        SavedSearchesFragment _listFragment;
        SavedSearchesPeekContainerFragment _peekFragment;
        PeekEditFragment _editFragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateSavedSearchesController(EnvironmentType.Prod);
            var theme = _controller.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.saved_searches_container);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            FindViewById<TextView>(Resource.Id.title).Text = Resources.GetString(Resource.String.text_saved_searches);
            FindViewById(Resource.Id.btn_Reset).Visibility = ViewStates.Gone;
            FindViewById(Resource.Id.sortButton).Click += SortButton_Click;

            // Fragments restored after recreation are reused; the callbacks are set on both paths.
            var transaction = SupportFragmentManager.BeginTransaction();
            _listFragment = (SavedSearchesFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            if (_listFragment == null)
            {
                _listFragment = new SavedSearchesFragment();
                transaction.Add(Resource.Id.fragmentContainer, _listFragment);
            }
            _peekFragment = (SavedSearchesPeekContainerFragment)SupportFragmentManager.FindFragmentById(Resource.Id.sortPeekContainer);
            if (_peekFragment == null)
            {
                _peekFragment = new SavedSearchesPeekContainerFragment();
                transaction.Add(Resource.Id.sortPeekContainer, _peekFragment);
            }
            _editFragment = (PeekEditFragment)SupportFragmentManager.FindFragmentById(Resource.Id.editPeekContainer);
            if (_editFragment == null)
            {
                _editFragment = new PeekEditFragment();
                transaction.Add(Resource.Id.editPeekContainer, _editFragment);
            }
            // A single commit adds every missing fragment together; fragments that were restored
            // are only looked up here, never added again.
            transaction.Commit();

            _listFragment.SavedSearchSelectedAction = OnSavedSearchSelected;
            _listFragment.SavedSearchEditAction = OnSavedSearchEdit;
            _editFragment.CloseClicked = EditFragment_CloseClicked;
        }

        private void OnSavedSearchSelected(CompatSavedSearch savedSearch)
        {
            var properties = _controller.LogProperties;
            // The search's id is added to the controller's log properties, so the click log names
            // the search.
            properties.Add(TorberoLogger.PropertySavedSearchId, savedSearch.Id.ToString());
            TorberoLogger.Log("Saved Searches Item was clicked", properties);

            if (Intent.GetBooleanExtra(KeyShouldReturnResult, false))
            {
                var data = new Intent();
                data.PutExtra(MainActivity.KeySavedSearchId, savedSearch.Id);
                SetResult(Result.Ok, data);
                Finish();
            }
            else
            {
                // MainActivity is single task, so it comes back with this intent and opens the
                // search on resume.
                var intent = new Intent(this, typeof(MainActivity));
                intent.PutExtra(MainActivity.KeySavedSearchId, savedSearch.Id);
                StartActivity(intent);
            }
        }

        private void OnSavedSearchEdit(CompatSavedSearch savedSearch)
        {
            // The fragment is loaded before its container becomes visible, so the peek opens
            // already showing this search.
            _editFragment.LoadSavedSearch(savedSearch);
            FindViewById(Resource.Id.editPeekContainer).Visibility = ViewStates.Visible;
        }

        private void EditFragment_CloseClicked(object sender, EventArgs e)
        {
            FindViewById(Resource.Id.editPeekContainer).Visibility = ViewStates.Gone;
            // The list reloads on close so that edits made in the peek appear in it.
            _listFragment.RefreshList();
        }

        private void SortButton_Click(object sender, EventArgs e)
        {
            // The sort button toggles the peek: a second tap hides the peek that the first tap
            // opened.
            if (_peekFragment.IsPeekVisible)
                _peekFragment.HidePeek();
            else
                _peekFragment.ShowSortPeek();
        }

        /// <summary>
        /// Back closes an open peek before it leaves the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            // The edit peek is checked first. With both peeks open, the first Back closes the edit
            // peek, the second closes the sort peek, and only the third leaves the screen.
            if (FindViewById(Resource.Id.editPeekContainer).Visibility == ViewStates.Visible)
            {
                EditFragment_CloseClicked(this, EventArgs.Empty);
                return;
            }

            if (_peekFragment.IsPeekVisible)
            {
                _peekFragment.HidePeek();
                return;
            }

            base.OnBackPressed();
        }
    }
}
