/*
 * Binds listings to RecyclerView rows, drawing a null entry as a loading row with a progress bar.
 * Row taps are logged and raised as ItemClick with the listing's id, not its position. When the
 * property tracker is enabled, a favorite-icon tap toggles the favorite through the map controller
 * and redraws the row's icons. Otherwise it asks the host, through
 * StartPropertyTrackerActivityRequest, to open the tracker. The list is held by reference, so
 * changes the caller makes show after the usual RecyclerView notify calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Droid.Widget
{
    public class ListViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised only after a favorite toggle succeeds.
        /// </summary>
        public Action FavoritesChanged { get; set; }
        public event EventHandler<int> ItemClick;
        /// <summary>
        /// Raised with the tapped favorite icon as sender and the row position as argument.
        /// </summary>
        public event EventHandler<int> StartPropertyTrackerActivityRequest;

        private readonly List<CompatListing> _listings;
        private readonly IMapController _controller;

        public ListViewAdapter(List<CompatListing> listings)
        {
            _listings = listings;
            // Each adapter creates its own controller, for the Production environment.
            _controller = ControllerFactory.Instance.CreateMapController(EnvironmentType.Production);
        }

        public override int ItemCount
        {
            get { return _listings.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var listing = _listings[position];

            if (!(holder is ListingItemHolder h))
            {
                return;
            }

            // Nulls stand for rows not yet loaded. Details are hidden as Invisible, the spinner is
            // shown, and binding stops before any listing field is read.
            if (listing == default)
            {
                h.DetailGroup.Visibility = ViewStates.Invisible;
                h.ProgressBar.Visibility = ViewStates.Visible;
                return;
            }
            h.StatusText.Text = listing.StatusText;
            h.DaysOnMarketText.TextFormatted = FromHtml(listing.DaysOnMarketHtml);
            h.IdText.Text = listing.IdLine;
            h.PriceText.Text = listing.Price;
            h.LocationText.Text = listing.AddressShort;
            ISpanned html = FromHtml(listing.SummaryLineHtml);
            h.SummaryText.TextFormatted = html;
            DrawableManager.LoadPropertyImageUrl(h.PhotoBackground, listing.MainPhotoUrl, false);
            DrawableManager.UpdateFavoriteIcon(h.FavoriteIcon, listing);
            DrawableManager.UpdateStatusIcon(h.StatusIcon, listing);
            // Visibility is set both ways because a holder can move between loading and loaded
            // rows.
            h.DetailGroup.Visibility = ViewStates.Visible;
            h.ProgressBar.Visibility = ViewStates.Gone;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new ListingItemHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.listing_item_view, parent, false), OnClick, OnFavoriteClick);
        }

        /// <summary>
        /// When a row is recycled, its photo view is passed to DrawableManager.ClearImage before
        /// the holder is bound to another position.
        /// </summary>
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            if (!(holder is ListingItemHolder h))
            {
                return;
            }

            DrawableManager.ClearImage(h.PhotoBackground);
        }

        /// <summary>
        /// A tap on a loading row does nothing.
        /// </summary>
        private void OnClick(int position)
        {
            CompatListing listing = _listings[position];
            if (listing == null)
            {
                return;
            }
            IDictionary<string, string> properties = _controller.LogProperties;
            properties.Add("Listing Id", listing.Id.ToString());
            TorberoLogger.Log("ListView Property was clicked", properties);
            ItemClick?.Invoke(this, listing.Id);
        }

        /// <summary>
        /// The icons passed in belong to the tapped row. With the tracker enabled, it awaits the
        /// toggle and then a fresh detail of the listing. On success, the favorite icon is redrawn
        /// from the listing in the list, and the status icon from the detail when one came back. On
        /// failure, the response's dialog message, if any, is shown as a toast.
        /// </summary>
        private async void OnFavoriteClick(ImageView favoriteIcon, ImageView statusIcon, int position)
        {
            CompatListing listing = _listings[position];
            IDictionary<string, string> properties = _controller.LogProperties;
            properties.Add("Listing Id", listing.Id.ToString());
            TorberoLogger.Log("ListView Favorite Icon was clicked", properties);

            if (_controller.IsPropertyTrackerEnabled)
            {
                ApiResponse response = await ToggleFavorite(position);
                CompatListing detail = await _controller.GetListingDetail(listing.Id);
                if (response.Succeeded)
                {
                    DrawableManager.UpdateFavoriteIcon(favoriteIcon, listing);
                    if (detail != null)
                    {
                        DrawableManager.UpdateStatusIcon(statusIcon, detail);
                    }

                    FavoritesChanged?.Invoke();
                }
                else
                {
                    DialogMessage dialogMessage = response.DialogMessage;
                    if (dialogMessage != null)
                        Toast.MakeText(
                                favoriteIcon.Context,
                                dialogMessage.Message,
                                ToastLength.Long)
                            .Show();
                }
            }
            else
            {
                StartPropertyTrackerActivityRequest?.Invoke(favoriteIcon, position);
            }
        }

        /// <summary>
        /// Callers can toggle without an icon tap; the position indexes the same list the rows are
        /// bound from.
        /// </summary>
        public async Task<ApiResponse> ToggleFavorite(int position)
        {
            CompatListing listing = _listings[position];
            return await _controller.ToggleFavorite(listing);
        }

        private ISpanned FromHtml(string html)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                // FROM_HTML_MODE_LEGACY is the behaviour that was used for versions below android N
                // we are using this flag to give a consistent behaviour on all api versions
                return Html.FromHtml(html, FromHtmlOptions.ModeLegacy);
            }

            return Html.FromHtml(html);
        }
    }
}
