/*
 * Holds a category card's title view and the LinearLayout that CategoryAdapter fills with one
 * inflated row per suggestion, both looked up once when the card is created.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace TORBERO.Mobile.Droid.Widget
{
    public class CategoryHolder : RecyclerView.ViewHolder
    {
        public LinearLayout ItemContainer { get; private set; }
        public TextView Title { get; private set; }

        public CategoryHolder(View itemView) : base(itemView)
        {
            Title = itemView.FindViewById<TextView>(Resource.Id.Caption);
            ItemContainer = itemView.FindViewById<LinearLayout>(Resource.Id.item_category_container);
        }
    }
}
