/*
 * Shows a compact preview of one map listing (price, address, status, days on market and a photo
 * pager) and turns gestures on it into actions. The host picks a listing with LoadListing, which
 * reads it from the map controller and fills the view. OnResume refetches the listing details
 * through UpdateDataAndView. Each refresh restarts LoadGallery, which shows the main photo first
 * and then appends the gallery images. Touches on the fragment and on pager pages go to one
 * GestureDetector: a downward fling raises FlingDownGesture, while any other fling or a single tap
 * opens the listing detail screen at the current photo.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using CompatListing = TORBERO.Mobile.Shared.Models.CompatListing;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class PeekPropertyFragment : Fragment, View.IOnTouchListener, GestureDetector.IOnGestureListener
    {
        /// <summary>
        /// Receives the gesture callbacks this fragment does not handle itself: long press, scroll
        /// and show press.
        /// </summary>
        private GestureDetector.SimpleOnGestureListener? _simpleOnGestureListener;
        private GestureDetector? _gestureDetector;
        private IMapController? _mapController;
        /// <summary>
        /// The pager adapter reads this shared list. UpdateView and LoadGallery change it in place
        /// and then notify the adapter, so it must stay the same instance.
        /// </summary>
        private List<string>? _imageUrls;
        private GalleryPagerAdapter? _pagerAdapter;
        private CompatListing? _currentListing;
        /// <summary>
        /// Each gallery load takes a number from this counter, and only the latest load may apply
        /// its result. Example: load 1 starts, then load 2; when load 1 finishes, 1 != 2, so its
        /// photos are dropped.
        /// </summary>
        private int _galleryRequest;
        public Action? FavoriteChanged { get; set; }
        public EventHandler? FlingDownGesture { get; set; }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _mapController = ControllerFactory.Instance.CreateMapController(EnvironmentType.Production);
            _imageUrls = new List<string>();
        }

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container,
            Bundle? savedInstanceState)
        {
            var view = inflater.Inflate(TORBERO.Mobile.Droid.Resource.Layout.peek_fragment, container, false);

            if (view?.Context == null)
            {
                // Without a Context the gesture detector cannot be built, so the fragment returns
                // no view at all.
                return null;
            }


            //For Touch Swipe 
            _simpleOnGestureListener = new GestureDetector.SimpleOnGestureListener();
            // The fragment itself is the gesture listener, so OnDown, OnFling and OnSingleTapUp
            // below decide what each gesture does.
            _gestureDetector = new GestureDetector(view.Context, this);
            view.SetOnTouchListener(this);

            // ItemTouch sends touches on gallery pages to OnTouch, so taps and flings on photos
            // reach the same detector as touches on the rest of the view.
            _pagerAdapter = new GalleryPagerAdapter(_imageUrls!, enableCenterCrop: true) { ItemTouch = OnItemTouch };
            ViewPager viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager)!;
            viewPager.Adapter = _pagerAdapter;
            viewPager.PageSelected += ViewPager_PageSelected;

            var favoriteIcon = view.FindViewById<ImageView>(Resource.Id.favoriteIcon);
            favoriteIcon!.Click += FavoriteIcon_Click;          

            return view;
        }

        private void ViewPager_PageSelected(object? sender, ViewPager.PageSelectedEventArgs e)
        {
            //track scrolling a gallery
            IDictionary<string, string> properties = _mapController!.LogProperties;
            TorberoLogger.Log("Map Peek Gallery Scrolled", properties);

            // Keeps the "n of m" label in step with the page the user swiped to.
            UpdatePageCount();

        }

        #region Favorite

        public override void OnResume()
        {
            base.OnResume();
            UpdateDataAndView();
        }
        public async void UpdateDataAndView()
        {
            if (_currentListing == null)
                return;

            // reload the listing details from the server
            var id = _currentListing.Id;
            var listingDetails = await _mapController!.GetListingDetail(id);
            // A listing loaded meanwhile stays shown.
            if (_currentListing?.Id != id)
                return;
            // A null result keeps the old listing, but the view is still refreshed.
            if (listingDetails != null)
                _currentListing = listingDetails;
            
            // UpdateView also clears the gallery and starts a new gallery load.
            UpdateView();
        }
        private void FavoriteIcon_Click(object? sender, EventArgs e)
        {
            //track favorite click
            IDictionary<string, string> properties = _mapController!.LogProperties;
            TorberoLogger.Log("Map Peek Favorite was clicked", properties);


            //make sure View is not null
            if (View?.Context == null)
                return;

            //property tracker  setting
            //if not enabled show login page
            if (!_mapController.IsPropertyTrackerEnabled)
            {
                // The result comes back in OnActivityResult under the FavoriteClick request code.
                var intent = new Intent(View.Context, typeof(PropertyTrackerActivity));
                StartActivityForResult(intent, (int)RequestCode.FavoriteClick);
            }
            else
            {
                ToggleFavorite();
            }

        }
        public override void OnActivityResult(int requestCode, int resultCode, Intent? data)
        {
            //if property track login is successful
            if (requestCode == (int)RequestCode.FavoriteClick && resultCode == (int)Android.App.Result.Ok)
            {
                // Only an Ok result for FavoriteClick toggles the favorite; every other result
                // goes to the base handler.
                ToggleFavorite();
                return;
            }

            //else do the default procedure
            base.OnActivityResult(requestCode, resultCode, data);
        }

        public async void ToggleFavorite()
        {
            // View is captured before the awaits and used afterwards for the icons or the toast.
            var view = View;

            var response = await _mapController!.ToggleFavorite(_currentListing!);

            if (response.Succeeded)
            {
                // After a successful toggle the details are fetched again, so the icons show what
                // the controller now reports.
                var updatedListing = await _mapController!.GetListingDetail(_currentListing!.Id);
                // If the refetch returns null, the old listing and its icons stay unchanged and
                // FavoriteChanged is not raised.
                if (updatedListing == null) return;
                _currentListing = updatedListing;
                // Listeners are notified before the icons are redrawn.
                FavoriteChanged?.Invoke();                        
                DrawableManager.UpdateFavoriteIcon(view!.FindViewById<ImageView>(Resource.Id.favoriteIcon), _currentListing);
                DrawableManager.UpdateStatusIcon(view!.FindViewById<ImageView>(Resource.Id.statusIcon), _currentListing);
               
            }
            else if (!string.IsNullOrEmpty(response.DialogMessage?.Message))
            {
                // On failure a toast appears only if the response carries a non-empty message.
                Toast.MakeText(view!.Context, response.DialogMessage.Message, ToastLength.Long)!.Show();
            }
        }

        #endregion
        public void LoadListing(int position)
        {
            // The position indexes the controller's listings; the view refreshes right away if it
            // exists.
            _currentListing = _mapController!.GetListingAt(position);            
            UpdateView();
        }

        private void UpdateView()
        {
            // If either is missing the screen is left as it is, but the listing stays stored for
            // the next refresh.
            if (View == null || _currentListing == null)
                return;

            var view = View;
          
            view.FindViewById<TextView>(Resource.Id.price)!.Text = _currentListing.Price;
            view.FindViewById<TextView>(Resource.Id.address)!.Text = _currentListing.AddressShort;
            // The summary and days-on-market lines are HTML converted by FromHtml. A null HTML
            // string gives null, which the TextView shows as empty text.
            view.FindViewById<TextView>(Resource.Id.detail)!.TextFormatted = FromHtml(_currentListing.SummaryLineHtml);            
            DrawableManager.UpdateFavoriteIcon(view.FindViewById<ImageView>(Resource.Id.favoriteIcon), _currentListing);
            
            view.FindViewById<TextView>(Resource.Id.statusText)!.Text = _currentListing.StatusText;
            DrawableManager.UpdateStatusIcon(view.FindViewById<ImageView>(Resource.Id.statusIcon), _currentListing);
          
            view.FindViewById<TextView>(Resource.Id.daysOnMarket)!.TextFormatted = FromHtml(_currentListing.DaysOnMarketHtml);
            view.FindViewById<TextView>(Resource.Id.listingKey)!.Text = _currentListing.IdLine;

            //gallery
            view.FindViewById<TextView>(Resource.Id.galleryStatus)!.Visibility = ViewStates.Invisible;
            _imageUrls!.Clear();

            if (_currentListing.MainPhotoUrl != null)
            {
                // The main photo goes first, so the pager has something to show before the gallery
                // request completes.
                _imageUrls!.Add(_currentListing.MainPhotoUrl);
            }
            _pagerAdapter!.NotifyDataSetChanged();
            LoadGallery(_currentListing.Id);
        }
 
        private async void LoadGallery(int id)
        {
            //load gallery from Mobile Api and add them to _imageUrls
            var request = ++_galleryRequest;
            var view = View;
            if (view?.Context == null) return;
            try
            {
                var images = await _mapController!.GetListingGallery(id);
                
                //fill the gallery with all images
                if (images == null || _pagerAdapter == null || request != _galleryRequest)
                    return;
                
                // The loop skips the first gallery entry and appends the rest after the main
                // photo. Example: 5 images add 4 pages, giving 5 pages when a main photo was
                // present.
                for (int i = 1; i < images.Count; i++)
                {
                     _imageUrls!.Add(images[i]);
                }  

                 _pagerAdapter!.NotifyDataSetChanged();

                UpdatePageCount();
                view.FindViewById<TextView>(Resource.Id.galleryStatus)!.Visibility = ViewStates.Visible;
              
            }
            catch (Exception)
            {
                 // Any exception from the fetch or the view updates shows a generic toast, using
                 // the view captured before the await.
                 Toast.MakeText(view.Context, Resource.String.error_load_gallery, ToastLength.Long)!.Show();
               
            }
        }

        private void UpdatePageCount()
        {
            var view = View;
            if (view == null)
                return;

            var viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager)!;

            // CurrentItem is zero-based, hence the +1: the third of five pages reads "3 of 5".
            view.FindViewById<TextView>(Resource.Id.galleryStatus)!.Text = $"{viewPager.CurrentItem + 1} of {_pagerAdapter!.Count}";
        }     

        private void ViewPagerItemClick(int position)
        {
            IDictionary<string, string> properties = _mapController!.LogProperties;
            // LogProperties builds a new dictionary on each read, so the "Listing Id" key is added afresh.
            properties.Add("Listing Id", _currentListing!.Id.ToString());
            TorberoLogger.Log("Map Peek Show Detail was clicked", properties);
            
            var view = View;

            if (view!.Context == null)
                return;

            var intent = new Intent(view.Context, typeof(ListingDetailActivity));
            // The pager index is sent along with the listing id so the detail screen can open at
            // the photo being viewed.
            intent.PutExtra("Listing Id", _currentListing!.Id);
            intent.PutExtra("Initial photo position", position);
            StartActivity(intent);
        }

        private ISpanned? FromHtml(string? html)
        {
            if (html == null)
            {
                // nothing to convert
                return null;
            }

            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                // FROM_HTML_MODE_LEGACY is the behaviour that was used for versions below android N
                // we are using this flag to give a consistent behaviour

                return Html.FromHtml(html, FromHtmlOptions.ModeLegacy);             
            }
            else
            {
#pragma warning disable CS0618 // Type or member is obsolete
                return Html.FromHtml(html);
#pragma warning restore CS0618 // Type or member is obsolete
            }   
        }

        #region gestures handling

        public void OnItemTouch(object sender, View.TouchEventArgs e)
        {
            // Touches on pager pages are handled the same way as touches on the fragment's own
            // view.
            OnTouch(sender as View, e.Event);
        }
        public bool OnTouch(View? v, MotionEvent? e)
        {
            try
            {
                // Returns the detector's verdict. Any exception is logged under Tag, and the touch
                // is reported as not consumed.
                if (_gestureDetector != null)
                    return _gestureDetector.OnTouchEvent(e!);
            }
            catch (Exception x)
            {
                Log.Error(Tag, $"Caught possible crash caused by {x}");
            }
            return false;
        }

        public bool OnDown(MotionEvent? e)
        {
            // Returning true makes OnTouch consume the down event, so the rest of the gesture
            // keeps arriving and flings and taps can be detected.
            return true;
        }
        //on Fling page is changing I need to tell the activity to close the peek fragment
        public bool OnFling(MotionEvent? e1, MotionEvent? e2, float velocityX, float velocityY)
        {
            if (e1 == null || e2 == null)
                return false;

            var view = View;
            if (view == null)
                return false;


            // Screen Y grows downward, so a start above the end is a downward fling. Example: RawY
            // 300 to 700 closes the preview; an equal or upward movement opens the detail screen.
            if (e1.RawY < e2.RawY)
            {
                //Down  
                FlingDownGesture?.Invoke(View, null);
            }
            else
            {
                //pass through a click to ["view_pager"],so the reader can able to view it in full-screen           
                var viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager)!;

                ViewPagerItemClick(viewPager.CurrentItem);
            }
            return true;
        }

        public void OnLongPress(MotionEvent? e)
        {
            // Long press, scroll and show press are passed to a default SimpleOnGestureListener,
            // which takes no action and reports scrolls as not consumed.
            _simpleOnGestureListener!.OnLongPress(e!);
        }

        public bool OnScroll(MotionEvent? e1, MotionEvent? e2, float distanceX, float distanceY)
        {
            return _simpleOnGestureListener!.OnScroll(e1!, e2!, distanceX, distanceY);
        }

        public void OnShowPress(MotionEvent? e)
        {
            _simpleOnGestureListener!.OnShowPress(e!);
        }

        public bool OnSingleTapUp(MotionEvent? e)
        {
            var view = View;
            if (view == null)
                return false;

            var viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager)!;
            // A single tap opens the detail screen at the photo currently shown.
            ViewPagerItemClick(viewPager.CurrentItem);
            return true;
        }

        #endregion
    }
}
