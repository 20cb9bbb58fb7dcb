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
    /// Edits the signed-in account's profile.
    /// </summary>
    [Activity(Label = "Account Profile", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class PropertyTrackerProfileActivity : AppCompatActivity
    {
        IPropertyTrackerProfileController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreatePropertyTrackerProfileController(EnvironmentType.Prod);
        }
    }
}
