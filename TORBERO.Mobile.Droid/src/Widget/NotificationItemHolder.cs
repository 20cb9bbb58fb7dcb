/*
 * Holds the date, title, body and thumbnail views of one notification row, plus the group and
 * progress bar that switch it between its loaded and loading looks. A tap on the row calls the
 * listener with the row's layout position, read at tap time. Taps while that position is
 * NoPosition are ignored, which happens while the row is being laid out or removed.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;

namespace TORBERO.Mobile.Droid.Widget
{
    [Activity(Label = "NotificationItemHolder")]
    public class NotificationItemHolder : RecyclerView.ViewHolder
    {
        public TextView DateReceivedText { get; }
        public TextView TitleText { get; }
        public TextView BodyText { get; }
        public ImageView PhotoBackground { get; }
        public Group DetailGroup { get; }
        public ProgressBar ProgressBar { get; }

        public NotificationItemHolder(View itemView, Action<int> itemListener) : base(itemView)
        {
            DateReceivedText = itemView.FindViewById<TextView>(Resource.Id.DateReceived);
            TitleText = itemView.FindViewById<TextView>(Resource.Id.TitleText);
            BodyText = itemView.FindViewById<TextView>(Resource.Id.BodyText);
            PhotoBackground = itemView.FindViewById<ImageView>(Resource.Id.PhotoBackground);
            itemView.Click += (sender, e) => { if (LayoutPosition != RecyclerView.NoPosition) itemListener(LayoutPosition); };
            DetailGroup = itemView.FindViewById<Group>(Resource.Id.DetailsGroup);
            ProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.ProgressBar);
        }
    }
}
