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
    /// Full listing detail screen, started with "Listing Id" and "Initial photo position".
    /// </summary>
    [Activity(Label = "Listing Detail", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class ListingDetailActivity : AppCompatActivity
    {
        IListingController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateListingController(EnvironmentType.Prod);
        }
    }
}
