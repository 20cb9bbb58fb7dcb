/*
 * Shows one card per active category of a suggestion handler, each card listing that category's
 * suggestions as rows inside a LinearLayout rather than a nested RecyclerView. Binding reuses the
 * card's existing rows, adding or removing rows to match the list. Each row is wired through a
 * CategoryItemHolder that reports the card position and the row index. OnClick maps these back to
 * a Suggestion and raises ItemClick.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Droid.Widget
{
    public class CategoryAdapter : RecyclerView.Adapter
    {
        public event EventHandler<Suggestion> ItemClick;
        public SuggestionHandler SuggestionHandler { get; set; }

        public CategoryAdapter(SuggestionHandler suggestionsHandler)
        {
            SuggestionHandler = suggestionsHandler;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var h = holder as CategoryHolder;
            if (h == null)
            {
                return;
            }
            Suggestion.SuggestionCategory category = SuggestionHandler.GetCategory(position);
            h.Title.Text = SuggestionHandler.GetCategoryName(category);
            List<Suggestion> list = SuggestionHandler.GetListOfSuggestions(category);
            // The Listings category is shown without its title.
            h.Title.Visibility = category == Suggestion.SuggestionCategory.Listings ? ViewStates.Gone : ViewStates.Visible;

            // Brings the row count in line with the list. A card with 5 rows bound to 3
            // suggestions drops its last 2. A card with 1 row inflates 2 more, each attached to
            // the container because attachToRoot is true.
            while (list.Count < h.ItemContainer.ChildCount)
            {
                h.ItemContainer.RemoveViewAt(h.ItemContainer.ChildCount - 1);
            }
            while (list.Count > h.ItemContainer.ChildCount)
            {
                LayoutInflater.From(h.ItemContainer.Context).Inflate(Resource.Layout.category_item_view, h.ItemContainer, true);
            }
            for (int i = 0; i < h.ItemContainer.ChildCount; i++)
            {
                View popularOptionItem = h.ItemContainer.GetChildAt(i);
                Suggestion item = list[i];
                // A new holder is created on every bind, and its SetOnClickListener replaces the
                // row's previous listener, so taps report the positions from the latest bind.
                var holder1 = new CategoryItemHolder(popularOptionItem, position, i, OnClick)
                {
                    Caption = { Text = item.Caption },
                };
                holder1.Divider.Visibility = i > 0 ? ViewStates.Visible : ViewStates.Gone;
                holder1.Image.Visibility = ViewStates.Gone;
                // Only call and radio-button icons are shown. None and any other value use
                // Invisible, which, unlike Gone, keeps the icon's space in the layout.
                switch (item.Icon)
                {
                    case Suggestion.IconType.None:
                        holder1.Icon.Visibility = ViewStates.Invisible;
                        break;
                    case Suggestion.IconType.CallIcon:
                        holder1.Icon.Visibility = ViewStates.Visible;
                        break;
                    case Suggestion.IconType.RadioButton:
                        holder1.Icon.Visibility = ViewStates.Visible;
                        break;
                    default:
                        holder1.Icon.Visibility = ViewStates.Invisible;
                        break;
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new CategoryHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.category_card_view, parent, false));
        }

        private void OnClick(int categoryPosition, int position)
        {
            // The category and its list are looked up again at tap time, so the row index is
            // applied to the handler's current list.
            Suggestion.SuggestionCategory category = SuggestionHandler.GetCategory(categoryPosition);
            List<Suggestion> list = SuggestionHandler.GetListOfSuggestions(category);
            ItemClick?.Invoke(this, list[position]);
        }

        public override int ItemCount
        {
            get { return SuggestionHandler.ActiveCategoryCount; }
        }
    }
}
