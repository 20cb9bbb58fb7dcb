/*
 * A full-screen photo gallery for one listing. It reads the listing id and starting photo position
 * from the intent extras and loads the listing through the listing controller. It then pages
 * through the listing's gallery in a ViewPager, with one zoomable PhotoView per page. The theme
 * follows the controller's dark-mode setting.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using AndroidX.AppCompat.App;
using ImageViews.Photo;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid
{
    [Android.App.Activity(Label = "Gallery")]
    public class PhotoViewActivity : AppCompatActivity
    {
        /// <summary>
        /// The intent extra keys that callers must use when starting this activity.
        /// </summary>
        public const string KeyInitialPhotoPosition = "Initial photo position";
        public const string KeyUrlList = "Url list";
        public const string KeyListingId = "Listing ID";

        private IListingController Controller { get; set;}


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Controller = ControllerFactory.Instance.CreateListingController(EnvironmentType.Production);

            // The theme is set before SetContentView so that the layout inflates with it.
            var style = (Controller.IsDarkMode) ? Resource.Style.AppTheme : Resource.Style.AppTheme_Light;
            SetTheme(style);

            SetContentView(Resource.Layout.photoview);

            // If the extra is missing, 0 is passed to LoadListing.
            var listingId = Intent.GetIntExtra(KeyListingId, 0);
            var initialPhotoPosition = Intent.GetIntExtra(KeyInitialPhotoPosition, 0);

            LoadGallery(listingId, initialPhotoPosition);
        }

        private async void LoadGallery(int listingId, int initialPhotoPosition = 0)
        {
            await Controller.LoadListing(listingId);
            var listing = Controller.Listing;
            // The activity can be closed while the load is awaited, so its views are no longer
            // touched once it has been destroyed.
            if (IsDestroyed)
            {
                return;
            }

            var adapter = new UrlGalleryPagerAdapter(listing.Gallery);
            var imageViewPager = FindViewById<HackyViewPager>(Resource.Id.image_view_pager);
            imageViewPager.Adapter = adapter;
            // Passing false jumps straight to the starting photo without a scroll animation.
            imageViewPager.SetCurrentItem(initialPhotoPosition, false);
        }

        class UrlGalleryPagerAdapter : PagerAdapter
        {
            /// <summary>
            /// There is one page for each media item.
            /// </summary>
            public override int Count => _mediaList.Count;

            private readonly IList<Media> _mediaList;

            public UrlGalleryPagerAdapter(IList<Media> mediaList)
            {
                _mediaList = mediaList;
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                var photo = new PhotoView(container.Context);

                // A page whose media has no photo URL shows the error icon instead.
                if (_mediaList == null || _mediaList.Count == 0 || (_mediaList[position].Photo?.AbsoluteUri) == null)
                {
                    DrawableManager.LoadImageResource(photo, Resource.Drawable.icon_error);
                }
                else
                {
                    var mediaUrl = _mediaList[position].Photo?.AbsoluteUri;
                    DrawableManager.LoadPropertyImageUrl(photo, mediaUrl, false);
                }

                // The PhotoView serves as both the page view and the page key. IsViewFromObject
                // matches them by reference, and DestroyItem removes that same view.
                container.AddView(photo, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                return photo;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
            {
                container.RemoveView((View)objectValue);
            }

            public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
            {
                return view == objectValue;
            }
        }
    }
}
