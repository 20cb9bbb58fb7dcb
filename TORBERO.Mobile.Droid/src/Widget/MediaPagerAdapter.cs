/*
 * Pages through a list of media items in a ViewPager, with one ImageView per page showing the
 * item's photo. Pages are built in InstantiateItem and removed in DestroyItem, and each forwards
 * taps to ItemClick with its index and touches to ItemTouch. Any page without a usable photo falls
 * back to the property placeholder.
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
    public class MediaPagerAdapter : PagerAdapter
    {
        public const string Tag = "MediaPagerAdapter";

        public Action<int> ItemClick { get; set; }
        public EventHandler<View.TouchEventArgs> ItemTouch { get; set; }

        private readonly List<Media> _mediaList;
        private bool _enableCenterCrop;

        public MediaPagerAdapter(List<Media> mediaList, bool enableCenterCrop = false)
        {
            _mediaList = mediaList;
            _enableCenterCrop = enableCenterCrop;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        public override int Count
        {
            // A null or empty list still gives one page, which then shows the placeholder.
            get { return _mediaList == null || _mediaList.Count == 0 ? 1 : _mediaList.Count; }
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var image = new ImageView(container.Context);
            image.Click += (sender, e) => { ItemClick?.Invoke(position); };
            image.Touch += ItemTouch;
            // Checking the position against the list's count, rather than only checking for an
            // empty list, also covers a page index past the end of the list.
            if (_mediaList == null || _mediaList.Count <= position)
            {
                DrawableManager.LoadImageResource(image, Resource.Mipmap.placeholder_property);
            }
            else
            {
                Media media = _mediaList[position];
                // A null item, a null photo or a null AbsoluteUri each lead to the placeholder.
                if (media?.Photo?.AbsoluteUri == null)
                {
                    DrawableManager.LoadImageResource(image, Resource.Mipmap.placeholder_property);
                }
                else
                {
                    string imageUrl = media.Photo.AbsoluteUri;
                    DrawableManager.LoadPropertyImageUrl(image, imageUrl, _enableCenterCrop);
                }
            }

            container.JavaCast<ViewPager>().AddView(image);
            return image;
        }

        /// <summary>
        /// PositionNone makes NotifyDataSetChanged rebuild every page.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            return PositionNone;
        }

        /// <summary>
        /// The page's image is passed to DrawableManager.ClearImage before the view is removed.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            DrawableManager.ClearImage(@object as ImageView);
            container.JavaCast<ViewPager>().RemoveView(@object as View);
        }
    }
}
