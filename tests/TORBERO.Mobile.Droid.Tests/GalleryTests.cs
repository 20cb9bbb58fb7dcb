using TORBERO.Mobile.Droid;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>The full-screen photo gallery (PhotoViewActivity), opened from a listing's photo.</summary>
[Collection("Droid")]
public class GalleryTests
{
    [Fact]
    public void A_tapped_photo_opens_the_gallery_of_the_listing_at_that_photo()
    {
        Droid.LaunchToMain();
        Droid.Do("item recyclerView 0");
        var listingId = Droid.At<ListingDetailActivity>().Intent.GetIntExtra("Listing Id", 0);
        Droid.Do("item viewpager 1");
        Droid.At<PhotoViewActivity>();
        var pager = Droid.View<Widget.HackyViewPager>("image_view_pager");
        Assert.Equal(1, pager.CurrentItem);
        var photo = Android.App.HostRuntime.Walk(pager.CurrentPage).OfType<Android.Widget.ImageView>().First(i => i.ImageUrl != null);
        Assert.Contains(listingId + "-2", photo.ImageUrl);
        Droid.Back();
        Droid.At<ListingDetailActivity>();
    }
}
