/*
 * Binds a list of CompatSavedSearch entries to RecyclerView rows whose views are held by
 * SavedSearchesItemHolder. A null entry marks a row that is still loading, and that row shows only
 * a progress bar. The holder reports taps and edits as positions. The adapter maps each position
 * back to the entry at that index and raises ItemClick or EditAction with it.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Droid.Widget
{
    public class SavedSearchesAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The list is kept by reference, so changes made by the caller show up here once
        /// RecyclerView is notified.
        /// </summary>
        private readonly List<CompatSavedSearch> _savedSearches;

        /// <summary>
        /// These are public delegate fields, not events; while a field is null, the matching action
        /// is ignored.
        /// </summary>
        public Action<CompatSavedSearch> ItemClick;
        public Action<CompatSavedSearch> EditAction;

        public SavedSearchesAdapter(List<CompatSavedSearch> savedSearches)
        {
            _savedSearches = savedSearches;
        }

        public override int ItemCount => _savedSearches.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var savedSearch = _savedSearches[position];
            // Holders of any other type are left as they are.
            if (!(holder is SavedSearchesItemHolder itemHolder)) { return; }

            if (savedSearch == null)
            {
                // Only the detail group is hidden, so text and dots from an earlier bind stay set
                // but are not seen.
                itemHolder.DetailGroup.Visibility = ViewStates.Invisible;
                itemHolder.ProgressBar.Visibility = ViewStates.Visible;
                return;
            }

            itemHolder.NameText.Text = savedSearch.Name;
            itemHolder.PriceRangeText.Text = savedSearch.PriceRange;
            // The summary arrives as HTML and is shown as styled text.
            itemHolder.SummaryText.TextFormatted = FromHtml(savedSearch.SummaryLineHtml);
            itemHolder.LocationText.Text = savedSearch.Location;
            // The location line collapses when it is empty, so the row takes less space.
            itemHolder.LocationText.Visibility = string.IsNullOrEmpty(savedSearch.Location) ? ViewStates.Gone : ViewStates.Visible;
            
            itemHolder.LastAccessText.Text = savedSearch.LastAccess;

            // Each status dot appears only when its flag is set.
            itemHolder.NewDot.Visibility = savedSearch.NewEnabled ? ViewStates.Visible : ViewStates.Gone;
            itemHolder.ActiveDot.Visibility = savedSearch.ActiveEnabled ? ViewStates.Visible : ViewStates.Gone;
            itemHolder.PendingDot.Visibility = savedSearch.PendingEnabled ? ViewStates.Visible : ViewStates.Gone;
            itemHolder.SoldDot.Visibility = savedSearch.SoldEnabled ? ViewStates.Visible : ViewStates.Gone;
            DrawableManager.LoadSavedSearchIconImage(itemHolder.Icon, savedSearch);
            // Both visibilities are set on every bind, because a recycled holder may last have
            // shown the loading placeholder.
            itemHolder.DetailGroup.Visibility = ViewStates.Visible;
            itemHolder.ProgressBar.Visibility = ViewStates.Gone;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new SavedSearchesItemHolder(
                LayoutInflater.From(parent.Context).Inflate(Resource.Layout.saved_search_item_view, parent, false),
                OnClick, OnEditAction);
        }

        /// <summary>
        /// The position comes from the holder's LayoutPosition; a null placeholder entry is passed
        /// on as it is.
        /// </summary>
        private void OnClick(int position)
        {
            var savedSearch = _savedSearches[position];
            ItemClick?.Invoke(savedSearch);
        }

        private void OnEditAction(int position)
        {
            var savedSearch = _savedSearches[position];
            EditAction?.Invoke(savedSearch);
        }

        private ISpanned FromHtml(string html)
        {
            // On API 24 and later the overload with flags is used in legacy mode; older versions
            // only have the single-argument form.
            return Build.VERSION.SdkInt >= BuildVersionCodes.N
                ? Html.FromHtml(html, FromHtmlOptions.ModeLegacy)
                : Html.FromHtml(html);
        }
    }
}
