/*
 * Holds the image, caption, sub-caption and divider views of one agent row, and turns a tap on the
 * row into a call to the given listener with the row's position.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace TORBERO.Mobile.Droid.Widget
{
    public class AgentHolder : RecyclerView.ViewHolder
    {
        public ImageView Icon { get; private set; }
        public TextView Caption { get; private set; }
        public TextView SubCaption { get; private set; }
        public View Divider { get; private set; }

        public AgentHolder(View itemView, Action<int> itemListener) : base(itemView)
        {
            Icon = itemView.FindViewById<ImageView>(Resource.Id.Image);
            Caption = itemView.FindViewById<TextView>(Resource.Id.Caption);
            SubCaption = itemView.FindViewById<TextView>(Resource.Id.SubCaption);
            Divider = itemView.FindViewById(Resource.Id.divider);
            itemView.Click += (sender, e) =>
            {
                // The position is read when the row is tapped, not at construction, so a holder
                // reused for another row reports its new position. Taps while the position is
                // NoPosition are dropped; this happens while the row is being laid out or removed.
                var position = LayoutPosition;
                if (position != RecyclerView.NoPosition)
                    itemListener(position);
            };
        }
    }
}
