/*
 * Shows suggestions from a SuggestionHandler, which supplies both the item count and the items, in
 * PhotoViewHolder rows. Each row shows a caption and, depending on the suggestion's icon type, a
 * search icon, a circle-cropped photo or no icon. A tap reports only the row position through
 * ItemClick, and the receiver looks up the item itself.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Droid.Widget
{
    public class SearchSuggestionAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Public and replaceable; both ItemCount and binding read from whichever handler is
        /// assigned here.
        /// </summary>
        public SuggestionHandler SuggestionHandler;
        public event EventHandler<int> ItemClick;

        public SearchSuggestionAdapter(SuggestionHandler suggestionHandler)
        {
            SuggestionHandler = suggestionHandler;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var photoHolder = holder as PhotoViewHolder;
            var item = SuggestionHandler.GetItem(position);
            if (photoHolder == null) return;

            photoHolder.Caption.Text = item.Caption;
            // The large image is always hidden in these rows; only the small icon is used.
            photoHolder.Image.Visibility = ViewStates.Gone;
            
            switch (item.Icon)
            {
                case Suggestion.IconType.None:
                    // Invisible, unlike Gone, keeps the icon's space, so captions stay aligned
                    // across rows.
                    photoHolder.Icon.Visibility = ViewStates.Invisible;
                    break;
                case Suggestion.IconType.Search:
                    DrawableManager.LoadImageResource(photoHolder.Icon, Resource.Drawable.icon_search_result_grey);
                    photoHolder.Icon.Visibility = ViewStates.Visible;
                    break;
                case Suggestion.IconType.CurrentLocation:
                    photoHolder.Icon.Visibility = ViewStates.Invisible;
                    break;
                case Suggestion.IconType.PhotoUrl:
                    // Only a null URL selects the no-photo placeholder; any other value is loaded
                    // as a URL.
                    if (item.PhotoUrl == null)
                        DrawableManager.LoadImageResourceCircleCropped(photoHolder.Icon,
                            Resource.Drawable.icon_no_photo_found);
                    else
                        DrawableManager.LoadImageUrlCircleCropped(photoHolder.Icon, item.PhotoUrl);
                    photoHolder.Icon.Visibility = ViewStates.Visible;
                    break;
                default:
                    photoHolder.Icon.Visibility =  ViewStates.Invisible;
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new PhotoViewHolder(
                LayoutInflater.From(parent.Context).Inflate(Resource.Layout.photo_card_view, parent, false),
                OnClick);
        }

        private void OnClick(int position)
        {
            // The sender is the adapter and the argument is the row position.
            ItemClick?.Invoke(this, position);
        }

        public override int ItemCount => SuggestionHandler.ItemCount;
    }
}
