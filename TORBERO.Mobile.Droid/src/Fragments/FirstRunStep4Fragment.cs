/*
 * Shows a single continue button in the first-run flow, tints its icons white and forwards its
 * click to ContinueEvent.
 */
using Android.OS;
using AndroidX.Fragment.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TORBERO.Mobile.Droid.Tools;
using System;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class FirstRunStep4Fragment : Fragment
    {
        public EventHandler ContinueEvent { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.first_run_step4_fragment, container, false);
            var continueButton = rootView.FindViewById<Button>(Resource.Id.continueButton);
            continueButton.Click += ContinueButton_Click;

            // Only the icons present are tinted; the sides of the button without an icon are null.
            foreach (var drawable in continueButton.GetCompoundDrawablesRelative())
            {
                if (drawable != null)
                    DrawableManager.SetColorFilter(drawable, Color.White);
            }

            return rootView;
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            // If no ContinueEvent handler is set, the click does nothing.
            ContinueEvent?.Invoke(sender, e);
        }
    }
}
