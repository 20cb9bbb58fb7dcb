using TORBERO.Mobile.Droid;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>The launch screen's routing (LaunchActivity.LoadTask), through the stand-in host.</summary>
[Collection("Droid")]
public class LaunchTests
{
    [Fact]
    public void A_first_run_goes_to_the_welcome_step()
    {
        Droid.Launch(firstRun: true);
        Droid.At<FirstRunActivity>();
        Assert.True(Droid.Shown("fragment_container1"));
        Assert.False(Droid.Shown("fragment_container2"));
    }
}
