/*
 * Holds a row's icon, image and caption views, looked up by the same ids CategoryItemHolder uses.
 * A tap calls the listener with the row's layout position, read when the row is tapped.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace TORBERO.Mobile.Droid.Widget
{
    public class PhotoViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Icon { get; private set; }
        public ImageView Image { get; private set; }
        public TextView Caption { get; private set; }

        public PhotoViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Icon = itemView.FindViewById<ImageView>(Resource.Id.Image);
            Image = itemView.FindViewById<ImageView>(Resource.Id.item_category_item_image);
            Caption = itemView.FindViewById<TextView>(Resource.Id.Caption);
            itemView.Click += (sender, e) => listener(LayoutPosition);
        }
    }
}
