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
    /// Lists the saved searches; with "Should return result" a pick goes back to the caller as MainActivity.KeySavedSearchId.
    /// </summary>
    [Activity(Label = "Saved Searches", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class SavedSearchesActivity : AppCompatActivity
    {
        ISavedSearchesController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateSavedSearchesController(EnvironmentType.Prod);
        }
    }
}
