/*
 * Holds the views of one listing row and turns taps into calls to two listeners. Both get the
 * row's layout position at tap time and are skipped while it is NoPosition. A tap on the favorite
 * icon also passes that icon and the status icon, so the adapter can redraw both after its
 * asynchronous toggle without rebinding the row. DetailGroup and ProgressBar let the adapter
 * switch the row between its loaded and loading looks.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;

namespace TORBERO.Mobile.Droid.Widget
{
    public class ListingItemHolder : RecyclerView.ViewHolder
    {

        public TextView StatusText { get; }
        public TextView DaysOnMarketText { get; }
        public TextView IdText { get; }
        public TextView PriceText { get; }
        public TextView LocationText { get; }
        public TextView SummaryText { get; }
        public ImageView StatusIcon { get; }
        public ImageView FavoriteIcon { get; }
        public ImageView PhotoBackground { get; }
        public Group DetailGroup { get; }
        public ProgressBar ProgressBar { get; }

        public ListingItemHolder(View itemView, Action<int> itemListener, Action<ImageView, ImageView, int> favoriteListener) : base(itemView)
        {
            StatusText = itemView.FindViewById<TextView>(Resource.Id.StatusText);
            DaysOnMarketText = itemView.FindViewById<TextView>(Resource.Id.DaysOnMarketText);
            IdText = itemView.FindViewById<TextView>(Resource.Id.IdText);
            PriceText = itemView.FindViewById<TextView>(Resource.Id.PriceText);
            LocationText = itemView.FindViewById<TextView>(Resource.Id.LocationText);
            SummaryText = itemView.FindViewById<TextView>(Resource.Id.SummaryText);
            StatusIcon = itemView.FindViewById<ImageView>(Resource.Id.StatusIcon);
            FavoriteIcon = itemView.FindViewById<ImageView>(Resource.Id.FavoriteIcon);
            PhotoBackground = itemView.FindViewById<ImageView>(Resource.Id.PhotoBackground);
            // Reading LayoutPosition at tap time keeps a reused holder reporting the row it
            // currently shows.
            itemView.Click += (sender, e) => { if (LayoutPosition != RecyclerView.NoPosition) itemListener(LayoutPosition); };
            FavoriteIcon.Click += (sender, e) => { if (LayoutPosition != RecyclerView.NoPosition) favoriteListener(FavoriteIcon, StatusIcon, LayoutPosition); };
            DetailGroup = itemView.FindViewById<Group>(Resource.Id.DetailsGroup);
            ProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.ProgressBar);
        }
    }
}
