#nullable disable
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// The user's settings: theme, push notifications, search on start-up and map options.
    /// </summary>
    [Activity(Label = "Settings", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class SettingsActivity : AppCompatActivity
    {
        ISettingsController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateSettingsController(EnvironmentType.Prod);
        }
    }
}
