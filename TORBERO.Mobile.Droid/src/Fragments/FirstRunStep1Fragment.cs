/*
 * First-run screen with a continue button and a skip area. It only forwards those clicks to
 * handlers that the host assigns. The continue button's compound drawables are tinted white after
 * inflation.
 */
using Android.Graphics;
using Android.Views;
using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using System;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class FirstRunStep1Fragment : Fragment
    {
        /// <summary>
        /// Both handlers are optional; a click with no handler set does nothing.
        /// </summary>
        public EventHandler ContinueEvent { get; set; }
        public EventHandler SkipEvent { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.first_run_step1_fragment, container, false);

            var continueButton = view.FindViewById<Button>(Resource.Id.AddAListingButton);
            continueButton.Click += ContinueButton_Click;

            // GetCompoundDrawablesRelative returns the start, top, end and bottom slots, with null
            // for any slot that is unset, hence the check.
            foreach (var drawable in continueButton.GetCompoundDrawablesRelative())
            {
                if (drawable != null)
                {
                    Tools.DrawableManager.SetColorFilter(drawable, Color.White);
                }
            }

            var skipView = view.FindViewById(Resource.Id.SkipView);
            // SkipView is looked up as a plain view, so any clickable layout element can raise
            // SkipEvent.
            skipView.Click += SkipButton_Click;

            return view;
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            // Passes on the original sender and arguments, so the host sees the button as the
            // sender.
            ContinueEvent?.Invoke(sender, e);
        }

        private void SkipButton_Click(object sender, EventArgs e)
        {
            SkipEvent?.Invoke(sender, e);
        }
    }
}
