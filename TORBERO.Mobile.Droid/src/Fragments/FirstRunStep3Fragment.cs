/*
 * Offers login, sign-up and skip at this step of the first-run flow. The login and sign-up buttons
 * each log their click with the controller's log properties and open PropertyTrackerActivity.
 * Sign-up also passes a "Start state" extra of 1. Skip forwards the click to SkipEvent.
 */
using Android.OS;
using AndroidX.Fragment.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using System;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class FirstRunStep3Fragment : Fragment
    {
        private IFirstRunController _controller;

        public EventHandler ContinueEvent { get; set; }
        public EventHandler SkipEvent { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Here the controller is used only to read log properties for the button-click events.
            _controller = ControllerFactory.Instance.CreateFirstRunController(EnvironmentType.Production);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.first_run_step3_fragment, container, false);
            var loginButton = rootView.FindViewById<Button>(Resource.Id.loginButton);
            loginButton.Click += LoginButton_Click;

            // Only the icons present are tinted white; sides without an icon are null.
            foreach (var drawable in loginButton.GetCompoundDrawablesRelative())
            {
                if (drawable != null)
                    DrawableManager.SetColorFilter(drawable, Color.White);
            }

            var signupButton = rootView.FindViewById<Button>(Resource.Id.signUpButton);
            signupButton.Click += SignupButton_Click;

            foreach (var drawable in signupButton.GetCompoundDrawablesRelative())
            {
                if (drawable != null)
                    DrawableManager.SetColorFilter(drawable, Color.White);
            }

            var skipButton = rootView.FindViewById(Resource.Id.skipButton);
            skipButton.Click += SkipButton_Click;

            return rootView;
        }

        private void SignupButton_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("First Run Sign Up button was clicked",properties);
            
            // The sender is the clicked button, and its Context is used to build the intent.
            var intent = new Intent(((View)sender).Context, typeof(PropertyTrackerActivity));
            // This extra is the only difference from the login path, which opens the same activity
            // without it.
            intent.PutExtra("Start state", 1);
            StartActivity(intent);
        }

        private void LoginButton_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("First Run Login button was clicked",properties);
            
            var intent = new Intent(((View)sender).Context, typeof(PropertyTrackerActivity));
            StartActivity(intent);
        }

        private void SkipButton_Click(object sender, EventArgs e)
        {
            // If no SkipEvent handler is set, the click does nothing.
            SkipEvent?.Invoke(sender, e);
        }
    }
}
