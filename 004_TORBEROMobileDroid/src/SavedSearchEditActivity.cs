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
    /// Edits the saved search named by MainActivity.KeySavedSearchId and returns its id under the same key.
    /// </summary>
    [Activity(Label = "Edit Saved Search", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class SavedSearchEditActivity : AppCompatActivity
    {
        ISavedSearchesController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateSavedSearchesController(EnvironmentType.Prod);
        }
    }
}
