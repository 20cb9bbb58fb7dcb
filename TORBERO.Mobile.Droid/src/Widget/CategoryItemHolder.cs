/*
 * Wraps one row inside a category card. It finds the row's divider, icon, image and caption views,
 * and, as the row's own click listener, calls the listener with the card position and row index it
 * was built with.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace TORBERO.Mobile.Droid.Widget
{
    public class CategoryItemHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        /// <summary>
        /// Both positions are fixed at construction, so CategoryAdapter builds a fresh holder on
        /// each bind to keep them current.
        /// </summary>
        private readonly int _categoryPosition;
        private readonly int _itemPosition;
        private readonly Action<int, int> _listener;

        public View Divider { get; private set; }
        public ImageView Icon { get; private set; }
        public ImageView Image { get; private set; }
        public TextView Caption { get; private set; }

        public CategoryItemHolder(View itemView, int categoryPosition, int itemPosition, Action<int, int> listener) : base(itemView)
        {
            Divider = itemView.FindViewById(Resource.Id.divider);
            Icon = itemView.FindViewById<ImageView>(Resource.Id.Image);
            Image = itemView.FindViewById<ImageView>(Resource.Id.item_category_item_image);
            Caption = itemView.FindViewById<TextView>(Resource.Id.Caption);
            _categoryPosition = categoryPosition;
            _itemPosition = itemPosition;
            _listener = listener;
            itemView.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            _listener?.Invoke(_categoryPosition, _itemPosition);
        }
    }
}
