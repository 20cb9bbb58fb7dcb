/*
 * Hosts PropertyTrackerLoginFragment. It passes the intent's "Start state" extra (default -1) to
 * the fragment as an argument. The theme follows the controller's dark-mode setting. Leaving
 * through the up button or Back sets a Canceled result for any activity that started this one for
 * a result.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid
{
    [Android.App.Activity(Label = "Property Tracker", ParentActivity = typeof(MainActivity))]
    [Android.App.MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class PropertyTrackerActivity : FragmentActivity
    {
        public const int RequestLoginSuccessful = 1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var controller = Shared.ControllerFactory.Instance.CreatePropertyTrackerController(EnvironmentType.Production);

            // The theme must be applied before SetContentView to take effect on the inflated
            // layout.
            var style = (controller.IsDarkMode) ? Resource.Style.AppTheme : Resource.Style.AppTheme_Light;
            SetTheme(style);

            SetContentView(Resource.Layout.property_tracker);
            FindViewById(Resource.Id.buttonUp).Click += UpIcon_Click;

            // -1 stands for a missing extra. It is always copied into the fragment arguments.
            var startState = Intent.GetIntExtra("Start state", -1);
            var bundle = new Bundle();
            bundle.PutInt("Start state", startState);

            // After the activity is recreated, the fragment manager restores the existing
            // fragment. A new one is added only when none is found, which avoids duplicates.
            var fragment = (PropertyTrackerLoginFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragment);
            if (fragment == null)
            {
                fragment = new PropertyTrackerLoginFragment() { Arguments = bundle };
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Add(Resource.Id.fragment, fragment);
                transaction.Commit();
            }
            else
            {
                // If we are using fragments from the support library we need to set the arguments this way
                fragment.Arguments = bundle;
            }
        }

        private void UpIcon_Click(object sender, System.EventArgs e)
        {
            // The up button finishes with Canceled, the same result that OnBackPressed sets.
            SetResult(Result.Canceled);
            Finish();
        }

        public override void OnBackPressed()
        {
            SetResult(Result.Canceled);
            base.OnBackPressed();
        }
    }
}
