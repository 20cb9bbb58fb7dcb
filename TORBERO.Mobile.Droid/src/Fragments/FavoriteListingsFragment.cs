/*
 * Lists the user's favorite listings in a RecyclerView and reloads them from the favorites
 * controller whenever the fragment resumes or the adapter reports a change. The adapter is built
 * once over _controller.Favorites. LoadFavorites shows a progress bar, awaits the controller, and
 * then either rebinds every row or offers Retry and Go Back. Row taps pass the listing id to the
 * host through ListingSelectedAction.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using System;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using TORBERO.Mobile.Shared.Models;
using Android.App;
using Android.Content.Res;
using AndroidX.AppCompat.App;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class FavoriteListingsFragment : AndroidX.Fragment.App.Fragment
    {
        IFavoritesController _controller;

        public Action<int> ListingSelectedAction { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Must exist before OnCreateView, which hands its Favorites to the adapter.
            _controller = ControllerFactory.Instance.CreateFavoritesController(EnvironmentType.Production);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.fragment_favorite_listings, container, false);

            var recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.ListingsRecyclerView);
            var layoutManager = new LinearLayoutManager(rootView.Context);
            recyclerView.SetLayoutManager(layoutManager);

            var adapter = new ListViewAdapter(_controller.Favorites);
            adapter.ItemClick += OnItemClick;
            adapter.StartPropertyTrackerActivityRequest += OnStartPropertyTrackerActivityRequest;
            // A change made from a row triggers a full reload from the controller.
            adapter.FavoritesChanged = () => Refresh();
            recyclerView.SetAdapter(adapter);

            return rootView;
        }

        void Refresh()
        {
            LoadFavorites(View);
        }

        public override void OnResume()
        {
            base.OnResume();

            // OnResume runs after OnCreateView, so View is set; reloading here also picks up
            // changes made while another screen was in front.
            LoadFavorites(this.View);
        }

        async void LoadFavorites(View view)
        {
            // Does nothing if called before the view exists or after it is destroyed.
            if (view == null)
            {
                return;
            }

            var progressbar = view.FindViewById(Resource.Id.ProgressBar);

            // Stays visible behind the dialog on failure, until a retry succeeds.
            progressbar.Visibility = ViewStates.Visible;

            ApiResponse response = await _controller.LoadFavorites();

            if (response.Succeeded)
            {
                var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.ListingsRecyclerView);
                var adapter = recyclerView.GetAdapter();

                // I would prefer to call adapter.NotifyItemInserted for each listing however the performance is terrible compared to NotifyDataSetChanged, so we'll use that for now.
                adapter.NotifyDataSetChanged();

                progressbar.Visibility = ViewStates.Gone;
            }
            else
            {
                var dialog = new AndroidX.AppCompat.App.AlertDialog.Builder(view.Context);

                // Assumes a failed response carries a DialogMessage, and shows only its title.
                dialog.SetTitle(response.DialogMessage.Title);

                dialog.SetPositiveButton("Retry", Retry);
                dialog.SetNegativeButton("Go Back", GoBack);
                dialog.Show();
            }

        }

        void Retry(object sender, DialogClickEventArgs arg)
        {
            // Retry runs the whole load again, including showing the progress bar.
            LoadFavorites(View);
        }

        void GoBack(object sender, DialogClickEventArgs arg)
        {
            // Activity is null once the fragment is detached, and then nothing happens.
            Activity?.Finish();
        }

        private void OnItemClick(object sender, int listingId)
        {
            ListingSelectedAction?.Invoke(listingId);
        }

        void OnStartPropertyTrackerActivityRequest(object sender, int listingId)
        {
            // Opens PropertyTrackerActivity with an intent that carries no extras, so the listing
            // id is not passed on.
            var intent = new Intent(Activity, typeof(PropertyTrackerActivity));
            StartActivity(intent);
        }
    }
}
