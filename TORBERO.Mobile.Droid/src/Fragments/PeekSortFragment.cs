/*
 * Shows the sort panel layout. Its only handler consumes clicks on the background view, so taps
 * there do not reach the map beneath.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class PeekSortFragment : Fragment        
    {
        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            var view = inflater.Inflate(TORBERO.Mobile.Droid.Resource.Layout.peek_sort_fragment, container, false);
            //avoid click to active mapview
            view.FindViewById(Resource.Id.background_view)!.Click += BackgroundView_Click;
            return view;
        }

        /// <summary>
        /// The body is empty: attaching any click handler makes the background consume the click.
        /// </summary>
        private void BackgroundView_Click(object? sender, System.EventArgs e)
        {

        }
    }
}
