/*
 * Pages through a list of image URLs in a ViewPager, with one ImageView per page created in
 * InstantiateItem and removed in DestroyItem. A null or empty list still yields a single page
 * showing the property placeholder. Each page forwards taps to ItemClick with its index and
 * touches to ItemTouch.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using TORBERO.Mobile.Droid.Tools;
using System;
using Java.Lang;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Droid.Widget
{
    public class GalleryPagerAdapter : PagerAdapter
    {
        public const string Tag = "GlidePagerAdapter";

        public Action<int> ItemClick { get; set; }
        public EventHandler<View.TouchEventArgs> ItemTouch { get; set; }

        private readonly List<string> _imageUrls;
        private bool _enableCenterCrop;

        public GalleryPagerAdapter(List<string> imageUrls, bool enableCenterCrop = false)
        {
            _imageUrls = imageUrls;
            _enableCenterCrop = enableCenterCrop;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        public override int Count
        {
            // Never returns 0, so the pager always has a page to show.
            get { return _imageUrls == null || _imageUrls.Count == 0 ? 1 : _imageUrls.Count; }
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var image = new ImageView(container.Context);
            // The page index is captured when the page is created.
            image.Click += (sender, e) => { ItemClick?.Invoke(position); };
            // ItemTouch is read here, so a handler set after a page exists does not reach that
            // page.
            image.Touch += ItemTouch;
            if (_imageUrls == null || _imageUrls.Count == 0)
            {
                DrawableManager.LoadImageResource(image, Resource.Mipmap.placeholder_property);
            }
            else
            {
                string imageUrl = _imageUrls[position];
                DrawableManager.LoadPropertyImageUrl(image, imageUrl, _enableCenterCrop);
            }

            container.JavaCast<ViewPager>().AddView(image);
            return image;
        }

        /// <summary>
        /// PositionNone makes the pager treat every page as changed, so NotifyDataSetChanged
        /// rebuilds all pages.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            return PositionNone;
        }

        /// <summary>
        /// The page's image is handed to DrawableManager.ClearImage before the view leaves the
        /// pager.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            DrawableManager.ClearImage(@object as ImageView);
            container.JavaCast<ViewPager>().RemoveView(@object as View);
        }
    }
}
