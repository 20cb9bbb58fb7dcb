/*
 * Shows the user's saved searches in a vertical list. OnCreate obtains the controller.
 * OnCreateView shows the loading bar and starts an asynchronous load; once it completes, an
 * adapter over the controller's saved searches is attached and the bar is hidden. The two public
 * callbacks are copied into the adapter when the load completes, so they must be set before then,
 * and OnResume redraws the existing list.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class SavedSearchesFragment : AndroidX.Fragment.App.Fragment
    {
        ISavedSearchesController _controller;

        public Action<CompatSavedSearch> SavedSearchSelectedAction { get; set; }
        public Action<CompatSavedSearch> SavedSearchEditAction { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _controller = ControllerFactory.Instance.CreateSavedSearchesController(EnvironmentType.Staging);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.saved_searches, container, false);

            view.FindViewById(Resource.Id.loadingProgressBar).Visibility = ViewStates.Visible;

            var recyclerView = view.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.savedSearchesRecyclerView);

            var layoutManger = new LinearLayoutManager(view.Context);
            recyclerView.SetLayoutManager(layoutManger);

            LoadSavedSearches(view);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            RefreshList();
        }

        /// <summary>
        /// This is async void, so the fragment carries on without waiting. On a failed load it
        /// returns before attaching an adapter, which leaves RefreshList nothing to notify.
        /// </summary>
        async void LoadSavedSearches(View view)
        {
            var success = await _controller.LoadSavedSearch();

            if (!success)
                return;

            var adapter = new SavedSearchesAdapter(_controller.SavedSearches);

            adapter.ItemClick = SavedSearchSelectedAction;
            adapter.EditAction = SavedSearchEditAction;

            var collection = view.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.savedSearchesRecyclerView);
            collection.SetAdapter(adapter);

            view.FindViewById(Resource.Id.loadingProgressBar).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Only tells an existing adapter to redraw; it does not reload from the controller, and it
        /// does nothing before the view or the adapter exists.
        /// </summary>
        public void RefreshList()
        {
            var view = View;
            if (view == null)
                return;

            var collection = view.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.savedSearchesRecyclerView);
            collection.GetAdapter()?.NotifyDataSetChanged();
        }
    }
}
