/*
 * Shows a DisambiguationFragment inside the disambiguation layout, themed from the property
 * tracker controller's dark-mode setting. The controller is kept so the exit handlers can log with
 * its properties. The btn_Reset click and the system back button log the same message before
 * leaving. The click finishes the activity directly, while back falls through to the default
 * handling.
 */
#nullable disable
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using System;

namespace TORBERO.Mobile.Droid
{
    [Activity(Label = "DisambiguationActivity", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class DisambiguationActivity : FragmentActivity
    {
        /// <summary>
        /// Set in OnCreate. Both exit handlers read LogProperties from it, so they rely on OnCreate
        /// having run first.
        /// </summary>
        private IPropertyTrackerController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreatePropertyTrackerController(EnvironmentType.Prod);
            var theme = _controller.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);
            SetContentView(Resource.Layout.disambiguation);
            FindViewById(Resource.Id.btn_Reset).Click += UpIcon_Click;
            // After recreation the restored fragment is found here and not added a second time.
            var fragment = (DisambiguationFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            if (fragment == null)
            {
                fragment = new DisambiguationFragment();
                SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragmentContainer, fragment).Commit();
            }            
        }

        private void UpIcon_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("Disambiguation Back Button was clicked", properties);
            Finish();
        }

        public override void OnBackPressed()
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("Disambiguation Back Button was clicked", properties);
            // Logging happens first so the event is recorded before default back handling can
            // close the activity.
            base.OnBackPressed();
        }
    }
}
