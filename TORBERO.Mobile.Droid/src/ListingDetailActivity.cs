/*
 * Shows one listing. OnCreate builds the screen around an empty photo list and starts LoadListing
 * with the id and photo position from the intent. LoadListing fills the views through UpdateView
 * once the controller holds a listing. The controller is the state every handler shares: the
 * share, contact, photo and video actions all read from it, and the photo and contact actions fall
 * back to the intent's id while no listing is loaded. A favourite tap from a signed-out user goes
 * through the Property Tracker screen and returns through OnActivityResult before ToggleFavorite
 * runs.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ViewPager.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Full listing detail screen, started with "Listing Id" and "Initial photo position".
    /// </summary>
    [Activity(Label = "Listing Detail", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class ListingDetailActivity : AppCompatActivity
    {
        public const string KeyListingId = "Listing Id";
        public const string KeyInitialPhotoPosition = "Initial photo position";
        /// <summary>
        /// Tags the Property Tracker screen that a favourite tap starts, so OnActivityResult can
        /// tell its result from any other.
        /// </summary>
        private const int FavoriteRequestCode = 1;

        IListingController _controller;
        /// <summary>
        /// UpdateView clears and refills this same instance and never replaces it; it was given to
        /// the pager adapter at creation.
        /// </summary>
        List<string> _imageUrls;
        GalleryPagerAdapter _pagerAdapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateListingController(EnvironmentType.Prod);
            // The theme has to be set before SetContentView so the inflated layout takes its
            // colours and styles from it.
            var theme = _controller.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.listing_detail);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);
            FindViewById(Resource.Id.btn_Reset).Visibility = ViewStates.Gone;

            _imageUrls = new List<string>();
            _pagerAdapter = new GalleryPagerAdapter(_imageUrls) { ItemClick = Photo_Click };
            FindViewById<ViewPager>(Resource.Id.viewpager).Adapter = _pagerAdapter;

            FindViewById(Resource.Id.favoriteIcon).Click += FavoriteIcon_Click;
            FindViewById(Resource.Id.shareButton).Click += ShareButton_Click;
            FindViewById(Resource.Id.contactButton).Click += ContactButton_Click;
            FindViewById(Resource.Id.communityVideoButton).Click += CommunityVideoButton_Click;

            // When an extra is missing it reads as 0, for the listing id and the photo position
            // alike.
            LoadListing(Intent.GetIntExtra(KeyListingId, 0), Intent.GetIntExtra(KeyInitialPhotoPosition, 0));
        }

        private async void LoadListing(int listingId, int initialPhotoPosition)
        {
            // The progress spinner stays visible until this returns, and it is hidden afterwards
            // whether or not the load succeeded.
            var response = await _controller.LoadListing(listingId);
            // The activity may have been closed while the listing loaded.
            if (IsDestroyed)
                return;

            FindViewById(Resource.Id.progress_spinner).Visibility = ViewStates.Gone;

            // A failed load shows why; an outdated listing is still shown below.
            var message = response.DialogMessage;
            if (message != null)
            {
                var builder = new Android.App.AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
                builder.SetTitle(message.Title);
                builder.SetMessage(message.Message);
                builder.Show();
            }

            // With no listing loaded, the screen shows only the dialog, if there was one, and the
            // layout's default texts.
            if (_controller.Listing == null)
                return;

            UpdateView();
            // The position is applied only after UpdateView has refilled the photos, so the pager
            // has pages to move to; false jumps there without the scroll animation.
            FindViewById<ViewPager>(Resource.Id.viewpager).SetCurrentItem(initialPhotoPosition, false);
        }

        private void UpdateView()
        {
            var listing = _controller.Listing;

            FindViewById<TextView>(Resource.Id.title).Text = listing.AddressShort;
            FindViewById<TextView>(Resource.Id.price).Text = listing.Price;
            FindViewById<TextView>(Resource.Id.address).Text = listing.AddressFull;
            FindViewById<TextView>(Resource.Id.detail).Text = listing.SummaryLine;
            FindViewById<TextView>(Resource.Id.statusText).Text = listing.StatusText;
            FindViewById<TextView>(Resource.Id.daysOnMarket).Text = listing.DaysOnMarket;
            FindViewById<TextView>(Resource.Id.listingKey).Text = listing.IdLine;
            FindViewById<TextView>(Resource.Id.remarksText).Text = listing.PublicRemarks;
            DrawableManager.UpdateFavoriteIcon(FindViewById<ImageView>(Resource.Id.favoriteIcon), listing);
            DrawableManager.UpdateStatusIcon(FindViewById<ImageView>(Resource.Id.statusIcon), listing);

            // The gallery's photos, or the main photo when the listing has no gallery.
            _imageUrls.Clear();
            // Gallery items without a photo are dropped. For example, a gallery of three with one
            // missing photo gives two pages. A null gallery, or one that yields no URLs, falls
            // back to MainPhotoUrl, and the pager stays empty when that is null too.
            var photoUrls = listing.Gallery?.Select(media => media.Photo?.AbsoluteUri).Where(url => url != null).ToList();
            if (photoUrls != null && photoUrls.Count > 0)
                _imageUrls.AddRange(photoUrls);
            else if (listing.MainPhotoUrl != null)
                _imageUrls.Add(listing.MainPhotoUrl);
            // The list was changed in place, so the adapter has to be told to rebuild its pages.
            _pagerAdapter.NotifyDataSetChanged();

            // The video button shows only when the controller has a URL; its click handler checks
            // that URL again.
            FindViewById(Resource.Id.communityVideoButton).Visibility = _controller.CommunityVideoUrl != null ? ViewStates.Visible : ViewStates.Gone;
        }

        private void Photo_Click(int position)
        {
            TorberoLogger.Log("Detail Photo was clicked", _controller.LogProperties);

            var intent = new Intent(this, typeof(PhotoViewActivity));
            // Before the listing has loaded, the id from this screen's own intent is passed on
            // instead.
            intent.PutExtra(PhotoViewActivity.KeyListingId, _controller.Listing?.Id ?? Intent.GetIntExtra(KeyListingId, 0));
            intent.PutExtra(PhotoViewActivity.KeyInitialPhotoPosition, position);
            StartActivity(intent);
        }

        /// <summary>
        /// Favorites need a Property Tracker account, so a signed-out user logs in first and the
        /// toggle runs when the login screen returns Ok.
        /// </summary>
        private void FavoriteIcon_Click(object sender, EventArgs e)
        {
            TorberoLogger.Log("Detail Favorite was clicked", _controller.LogProperties);

            // A tap that arrives before the listing has loaded is logged and then ignored.
            if (_controller.Listing == null)
                return;

            if (!_controller.IsPropertyTrackerEnabled)
            {
                var intent = new Intent(this, typeof(PropertyTrackerActivity));
                StartActivityForResult(intent, FavoriteRequestCode);
            }
            else
            {
                ToggleFavorite();
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Only an Ok result for FavoriteRequestCode toggles the favourite; a cancelled login,
            // or any other request, goes to the base class.
            if (requestCode == FavoriteRequestCode && resultCode == Result.Ok)
            {
                ToggleFavorite();
                return;
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        private async void ToggleFavorite()
        {
            var response = await _controller.ToggleFavorite();
            if (IsDestroyed)
                return;

            // On success the icon is redrawn from the controller's listing. A failure shows a
            // toast only when the response carries message text, and otherwise nothing happens.
            if (response.Succeeded)
            {
                DrawableManager.UpdateFavoriteIcon(FindViewById<ImageView>(Resource.Id.favoriteIcon), _controller.Listing);
            }
            else if (!string.IsNullOrEmpty(response.DialogMessage?.Message))
            {
                Toast.MakeText(this, response.DialogMessage.Message, ToastLength.Long).Show();
            }
        }

        private void ShareButton_Click(object sender, EventArgs e)
        {
            TorberoLogger.Log("Detail Share was clicked", _controller.LogProperties);

            var shareIntent = new Intent(Intent.ActionSend);
            shareIntent.SetType("text/plain");
            shareIntent.PutExtra(Intent.ExtraSubject, _controller.ShareSubject);
            shareIntent.PutExtra(Intent.ExtraText, _controller.ShareText);
            // The chooser lists the apps that accept plain text, and the controller supplies the
            // subject and body as extras.
            StartActivity(Intent.CreateChooser(shareIntent, "Choose sharing method"));
        }

        private void ContactButton_Click(object sender, EventArgs e)
        {
            TorberoLogger.Log("Detail Contact was clicked", _controller.LogProperties);

            var intent = new Intent(this, typeof(ContactActivity));
            intent.PutExtra(ContactActivity.KeyListingId, _controller.Listing?.Id ?? Intent.GetIntExtra(KeyListingId, 0));
            StartActivity(intent);
        }

        private void CommunityVideoButton_Click(object sender, EventArgs e)
        {
            var videoUrl = _controller.CommunityVideoUrl;
            // With no URL the tap does nothing, and nothing is logged.
            if (videoUrl == null)
                return;

            TorberoLogger.Log("Detail Community Video was clicked", _controller.LogProperties);

            // ACTION_VIEW hands the URL to Android, which picks the app that opens it.
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(videoUrl.AbsoluteUri));
            StartActivity(intent);
        }
    }
}
