/*
 * Looks up the child views of one saved-search row once, so the adapter can bind them without
 * searching again. It also wires three gestures to two position callbacks supplied by the adapter.
 * A tap on the row goes to the item callback. A long press on the row, or a tap on the dot image,
 * goes to the edit callback.
 */
using System;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;

namespace TORBERO.Mobile.Droid.Widget
{
    public class SavedSearchesItemHolder : RecyclerView.ViewHolder
    {
        public ImageView Icon { get; }
        public ImageView NewDot { get; }
        public ImageView ActiveDot { get; }
        public ImageView PendingDot { get; }
        public ImageView SoldDot { get; }

        public TextView NameText { get; }
        public TextView PriceRangeText { get; }
        public TextView SummaryText { get; }
        public TextView LocationText { get; }
        public TextView LastAccessText { get; }

        /// <summary>
        /// A ConstraintLayout Group shows or hides all the views it references at once; the adapter
        /// hides it while the progress bar is shown.
        /// </summary>
        public Group DetailGroup { get; }
        public ProgressBar ProgressBar { get; }
        
        public SavedSearchesItemHolder(View itemView, Action<int> itemListener, Action<int> editListener) : base(itemView)
        {
            Icon = itemView.FindViewById<ImageView>(Resource.Id.ss_layout_item_icon);
            NewDot = itemView.FindViewById<ImageView>(Resource.Id.ss_layout_item_new_dot);
            ActiveDot = itemView.FindViewById<ImageView>(Resource.Id.ss_layout_item_active_dot);
            PendingDot = itemView.FindViewById<ImageView>(Resource.Id.ss_layout_item_pending_dot);
            SoldDot = itemView.FindViewById<ImageView>(Resource.Id.ss_layout_item_sold_dot);

            NameText = itemView.FindViewById<TextView>(Resource.Id.ss_layout_item_name_text);
            PriceRangeText = itemView.FindViewById<TextView>(Resource.Id.ss_layout_item_priceRange_text);
            SummaryText = itemView.FindViewById<TextView>(Resource.Id.ss_layout_item_summary_text);
            LocationText = itemView.FindViewById<TextView>(Resource.Id.ss_layout_item_location_text);
            LastAccessText = itemView.FindViewById<TextView>(Resource.Id.ss_layout_item_lastAccessed_text);

            DetailGroup = itemView.FindViewById<Group>(Resource.Id.ss_layout_item_detail_group);
            ProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.ss_layout_item_progressBar);
            
            // LayoutPosition is NoPosition while the row is not laid out, for example during
            // removal; such taps are dropped so the list is never indexed with -1.
            itemView.Click += (sender, e) => { if (LayoutPosition != RecyclerView.NoPosition) itemListener(LayoutPosition); };
            // The long press and the dot image tap both call editListener with the same position.
            itemView.LongClick += (sender, e) => { if (LayoutPosition != RecyclerView.NoPosition) editListener(LayoutPosition); };
            itemView.FindViewById<ImageView>(Resource.Id.ss_layout_item_dot_image).Click += (sender, e) => { if (LayoutPosition != RecyclerView.NoPosition) editListener(LayoutPosition); };
        }
    }
}
