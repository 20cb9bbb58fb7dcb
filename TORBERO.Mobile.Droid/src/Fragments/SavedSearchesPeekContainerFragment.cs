/*
 * Hosts a sort panel over a blurred backdrop and slides it in or out by switching the root
 * ConstraintLayout between two constraint sets. The sets are cloned once from a visible and a
 * hidden layout, and the view starts from the hidden one. ShowSortPeek and HidePeek update
 * IsPeekVisible and animate. Tapping the backdrop hides the panel and notifies the owner through
 * HidePeekAction.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Transitions;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class SavedSearchesPeekContainerFragment : AndroidX.Fragment.App.Fragment
    {
        ConstraintSet _constraintsVisible;
        ConstraintSet _constraintsGone;
        PeekSortFragment _sortFragment;

        public bool IsPeekVisible { get; private set; }
        public Action HidePeekAction { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _constraintsVisible = new ConstraintSet();
            _constraintsVisible.Clone(Context, Resource.Layout.peek_container_fragment_visible);

            _constraintsGone = new ConstraintSet();
            _constraintsGone.Clone(Context, Resource.Layout.peek_container_fragment_gone);

            IsPeekVisible = false;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.peek_container_fragment_gone, container, false);

            var blurView = view.FindViewById(Resource.Id.blurView);
            blurView.Click += Blur_Click;

            // A child fragment restored by the child fragment manager is reused, and a new one is
            // added only when none is found, so a second panel is not stacked after re-creation.
            _sortFragment = (PeekSortFragment)ChildFragmentManager.FindFragmentById(Resource.Id.peekContainer);
            if (_sortFragment == null)
            {
                _sortFragment = new PeekSortFragment();
                ChildFragmentManager.BeginTransaction().Add(Resource.Id.peekContainer, _sortFragment).Commit();
            }

            return view;
        }

        void Blur_Click(object sender, EventArgs e)
        {
            HidePeek();
        }

        public void HidePeek()
        {
            AnimateSwitchState(_constraintsGone);
            IsPeekVisible = false;
            HidePeekAction?.Invoke();
        }

        /// <summary>
        /// The child's view must already exist, since its visibility is set before the animation.
        /// Here the flag is set first, while HidePeek sets it after animating.
        /// </summary>
        public void ShowSortPeek()
        {

            IsPeekVisible = true;
            _sortFragment.View.Visibility = ViewStates.Visible;
            AnimateSwitchState(_constraintsVisible);
        }

        /// <summary>
        /// Starting an AutoTransition before applying the set makes the switch animate; failures
        /// are logged and shown as a toast instead of crashing.
        /// </summary>
        void AnimateSwitchState(ConstraintSet constraintSet)
        {
            // Don't assume the view has been created
            var baseView = View;
            if (baseView == null)
                return;

            var container = View.FindViewById<ConstraintLayout>(Resource.Id.constraintLayout);

            var transition = new AutoTransition();

            try
            {
                TransitionManager.BeginDelayedTransition(container, transition);
                constraintSet.ApplyTo(container);
            }
            catch (Exception exc)
            {
                Log.Error(Tag, $"Caught possible crash caused by {exc}");

                Toast.MakeText(baseView.Context, "An error has occured, please try again", ToastLength.Short).Show();
            }
        }
    }
}
