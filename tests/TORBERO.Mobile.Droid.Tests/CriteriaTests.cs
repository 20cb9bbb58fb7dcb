using TORBERO.Mobile.Droid;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>The full search criteria (CriteriaActivity) and what it hands back to the main screen's search.</summary>
[Collection("Droid")]
public class CriteriaTests
{
    [Fact]
    public void A_criterion_picked_on_the_panel_is_saved_and_narrows_the_list()
    {
        Droid.LaunchToMain();
        Droid.Tap("buttonCriteriaBar");
        Droid.At<CriteriaActivity>();
        Droid.Do("select spinnerPanelBedrooms 6");
        Assert.Equal("6+", Droid.View<Android.Widget.Spinner>("spinnerPanelBedrooms").SelectedItem.ToString());
        Droid.Tap("btn_Reset");
        Droid.At<MainActivity>();
        Assert.Equal(6, ControllerFactory.Instance.CreateMapController(EnvironmentType.Prod).Criteria.Beds);
        Assert.All(ControllerFactory.Instance.CreateListViewController(EnvironmentType.Prod).GetListOfListings(), l => Assert.True(l.Beds >= 6));

        Droid.Tap("buttonCriteriaBar");
        Droid.Tap("buttonResetCriteria");
        Assert.Equal("Any", Droid.View<Android.Widget.Spinner>("spinnerPanelBedrooms").SelectedItem.ToString());
        Droid.Back();
        Assert.Equal(0, ControllerFactory.Instance.CreateMapController(EnvironmentType.Prod).Criteria.Beds);
    }
}
