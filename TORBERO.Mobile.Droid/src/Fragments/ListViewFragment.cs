/*
 * Lists the controller's listings in a RecyclerView. Tapping an item opens ListingDetailActivity
 * with the listing id. A favorite request from the adapter opens PropertyTrackerActivity for a
 * result, carrying the row position. When that activity returns Ok with a position, the favorite
 * at that position is toggled through the adapter, and any message returned is shown as a toast.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using Android.Widget;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class ListViewFragment : Fragment
    {
        /// <summary>
        /// Intent extra key used both to send the row position out and to read it back from the
        /// result.
        /// </summary>
        private const string FavoritePosition = "favoritePosition";
        /// <summary>
        /// Tags the PropertyTrackerActivity request so OnActivityResult can recognise its result.
        /// </summary>
        private const int FavoriteRequestCode = 1;

        private IListViewController _controller;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateListViewController(EnvironmentType.Production);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.listview_fragment, container, false);
            var recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.recyclerView);

            var layoutManager = new LinearLayoutManager(Context);
            recyclerView.SetLayoutManager(layoutManager);

            // The adapter is built once per view; UpdateViews asks this same adapter to redraw and
            // does not create a new one.
            var adapter = new ListViewAdapter(_controller.GetListOfListings());
            adapter.ItemClick += OnItemClick;
            adapter.StartPropertyTrackerActivityRequest += OnStartPropertyTrackerActivityRequest;

            recyclerView.SetAdapter(adapter);

            return rootView;
        }

        /// <summary>
        /// Safe to call while the fragment has no view; the call is then ignored.
        /// </summary>
        public void UpdateViews()
        {
            if (View == null)
            {
                return;
            }

            UpdateViews(View);
        }

        private void UpdateViews(View view)
        {
            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // NotifyDataSetChanged rebinds every visible row, not just the rows that changed.
            recyclerView.GetAdapter().NotifyDataSetChanged();
        }

        private void OnStartPropertyTrackerActivityRequest(object sender, int position)
        {
            var intent = new Intent(Context, typeof(PropertyTrackerActivity));
            intent.PutExtra(FavoritePosition, position);
            StartActivityForResult(intent, FavoriteRequestCode);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // Results of other requests, and favorite results that are not Ok, go to the base
            // implementation; an Ok result without a position is ignored.
            if (requestCode == FavoriteRequestCode && resultCode == (int) Android.App.Result.Ok)
            {
                // -1 stands for a missing extra, so only positions of zero or more reach
                // ToggleFavorite.
                var position = data.GetIntExtra(FavoritePosition, -1);
                if (position > -1)
                {
                    // The cast is needed because ToggleFavorite belongs to ListViewAdapter, not to
                    // the base adapter type.
                    var adapter = (ListViewAdapter)View.FindViewById<RecyclerView>(Resource.Id.recyclerView).GetAdapter();
                    ToggleFavorite(adapter, position);
                }
            }
            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }
        
        //async void so we can be notified when we get the result from the request
        private async void ToggleFavorite(ListViewAdapter adapter, int position)
        {
            var response = await adapter.ToggleFavorite(position);
            // If there is no response or no dialog message, nothing is shown.
            var message = response?.DialogMessage;
            
            // Context is checked again because the fragment may have been detached while the
            // toggle was awaited.
            if (Context != null && message != null)
            {
                Toast.MakeText(Context, message.Message, ToastLength.Long).Show();
            }
        }

        private void OnItemClick(object sender, int listingId)
        {
            var intent = new Intent(Context, typeof(ListingDetailActivity));
            // Passes the listing id to the detail screen under the "Listing Id" key.
            intent.PutExtra("Listing Id", listingId);
            StartActivity(intent);
        }
    }
}
