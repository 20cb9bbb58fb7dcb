/*
 * Exercises the main screen through the Droid helper: search suggestions, the list, map markers
 * and peeks, panning with and without auto-search, drawing a boundary, the criteria bar, the agent
 * peek and the sort peek. Several tests read state back from fresh controllers of the shared
 * factory, which shows the changes were stored and not only drawn on screen. Settings and drawn
 * polygons that outlive a test are reset in finally blocks or before use.
 */
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>The main screen: search bar, map, list, criteria bar, listing, agent and sort peeks.</summary>
[Collection("Droid")]
public class MainTests
{
    [Fact]
    public void The_search_bar_suggests_places_offices_and_listings_and_opens_the_pick()
    {
        Droid.LaunchToMain();
        Droid.Type("searchInput", "Kirkland");
        // Typing shows the suggestion fragment in place of the criteria bar. The test waits for at
        // least three rows of suggestions.
        Droid.Until(() => Droid.Shown("persistentSearchFragment") && Droid.View<RecyclerView>("recyclerview").ChildCount >= 3, "suggestions");
        Assert.False(Droid.Shown("criteriaBarFragment"));
        // An office suggestion opens AgentActivity, which shows the office's name.
        Droid.Press("Kirkland Waterfront");
        Droid.At<AgentActivity>();
        Assert.Equal("Kirkland Waterfront", Droid.Text("agent_name"));
    }

    [Fact]
    public void The_list_shows_the_area_s_listings_and_a_row_opens_its_detail()
    {
        Droid.LaunchToMain();
        var list = Droid.View<RecyclerView>("recyclerView");
        Assert.True(Droid.Shown("listViewFragment"));
        Assert.True(list.ChildCount > 0);
        // The first row's address is read before the tap so the detail can be compared with it.
        var address = ((Android.Widget.TextView)Android.App.HostRuntime.FindView(list.GetChildAt(0), "LocationText")).Text;
        Droid.Do("item recyclerView 0");
        Droid.At<ListingDetailActivity>();
        Assert.StartsWith(address, Droid.Text("address"));
    }

    [Fact]
    public void The_map_shows_markers_and_a_tapped_marker_opens_the_listing_peek_then_the_detail()
    {
        Droid.LaunchToMain();
        Droid.ShowMap();
        Assert.True(Droid.Shown("mapFragment"));
        Droid.Do("marker 0");
        Assert.True(Droid.Shown("peekPropertyFragment"));
        // The peek's price is kept and must appear unchanged on the detail screen opened by
        // tapping it.
        var price = Droid.Text("price");
        Assert.StartsWith("$", price);
        Droid.Tap("price");
        Droid.At<ListingDetailActivity>();
        Assert.Equal(price, Droid.Text("price"));
    }

    [Fact]
    public void Panning_the_map_searches_the_new_area_or_offers_to()
    {
        Droid.LaunchToMain();
        var map = Droid.ShowMap();
        // InView is true only when there are markers and every one of them lies inside the map's
        // visible bounds.
        bool InView() => map.Markers.Count > 0 && map.Markers.All(m => map.Projection.VisibleRegion.LatLngBounds.Contains(m.Position));
        // This pans to the given point at zoom 15. With auto-search on, markers for the new area
        // arrive without any further action.
        Droid.Do("pan 47.676,-122.206 15");
        Droid.Until(InView, "the new area's markers");
        var settings = ControllerFactory.Instance.CreateSettingsController(EnvironmentType.Prod);
        // The setting persists across tests, so the finally block turns auto-search back on.
        settings.IsAutoSearchOnPanEnabled = false;
        try
        {
            Droid.Do("pan 47.61,-122.2");
            // With auto-search off, the old markers stay put and fall outside the new view until
            // the search-area button is tapped.
            Assert.False(InView());
            Droid.Tap("searchAreaButton");
            Droid.Until(InView, "the searched area's markers");
        }
        finally { settings.IsAutoSearchOnPanEnabled = true; }
    }

    [Fact]
    public void A_boundary_drawn_on_the_map_searches_inside_it()
    {
        Droid.LaunchToMain();
        var map = Droid.ShowMap();
        Droid.Do("pan 47.64,-122.19 12");
        Droid.Until(() => map.Markers.Count > 1, "the area's markers");
        var before = map.Markers.Count;
        // A polygon left by an earlier run is removed first, so the count check below refers only
        // to the new one.
        if (Droid.Shown("fab_remove_polygon")) Droid.Tap("fab_remove_polygon");
        Droid.Tap("fab_draw");
        // The four screen points form a diamond: top (720,600), right (960,900), bottom (720,1200)
        // and left (480,900).
        Droid.Do("draw draw_layout 720,600 960,900 720,1200 480,900");
        // The search has run once the polygon exists and there are fewer markers than before the
        // drawing.
        Droid.Until(() => map.Polygons.Count == 1 && map.Markers.Count < before, "the search inside the boundary");
        var shape = map.Polygons[0].Points;
        Assert.Equal(4, shape.Count);
        // The markers are checked against the polygon's bounding box, which is looser than
        // containment in the diamond itself.
        var bounds = new Android.Gms.Maps.Model.LatLngBounds(new(shape.Min(p => p.Latitude), shape.Min(p => p.Longitude)), new(shape.Max(p => p.Latitude), shape.Max(p => p.Longitude)));
        Assert.NotEmpty(map.Markers);
        Assert.All(map.Markers, m => Assert.True(bounds.Contains(m.Position)));
        // The boundary is removed so later tests start without a polygon.
        Droid.Tap("fab_remove_polygon");
    }

    [Fact]
    public void The_criteria_bar_chips_change_the_saved_criteria()
    {
        Droid.LaunchToMain();
        // Each read builds a new controller, so the flips show that the Sold flag is saved in the
        // shared criteria.
        var sold = ControllerFactory.Instance.CreateMapController(EnvironmentType.Prod).Criteria.Sold;
        Droid.Tap("soldButton");
        Assert.Equal(!sold, ControllerFactory.Instance.CreateMapController(EnvironmentType.Prod).Criteria.Sold);
        Droid.Tap("soldButton");
        Assert.Equal(sold, ControllerFactory.Instance.CreateMapController(EnvironmentType.Prod).Criteria.Sold);
    }

    [Fact]
    public void An_agent_chosen_on_the_profile_shows_in_the_agent_peek()
    {
        Droid.LaunchToMain();
        Droid.Type("searchInput", "Anna");
        Droid.Until(() => Droid.View<RecyclerView>("recyclerview").ChildCount > 0, "suggestions");
        Droid.Press("Anna Lee");
        Droid.At<AgentActivity>();
        // The switch is tapped only when it is off, because a tap toggles it.
        if (!Droid.View<Android.Widget.Switch>("agent_connect_switch").Checked) Droid.Tap("agent_connect_switch");
        Assert.Equal("alee", ControllerFactory.Instance.CreateMainController().BrandingAccount.Alias);
        // Two Backs leave the profile and the search, back to the main screen.
        Droid.Back();
        Droid.Back();
        Droid.Tap("mapButton");
        Droid.Tap("agent_layout_contact_group");
        Assert.True(Droid.Shown("agentPeekFragment"));
        Assert.Equal("Anna Lee", Droid.Text("agent_name"));
        Droid.Tap("agent_profile_layout");
        Droid.At<AgentActivity>();
        Assert.Equal("Anna Lee", Droid.Text("agent_name"));
    }

    [Fact]
    public void The_sort_peek_applies_the_chosen_order()
    {
        Droid.LaunchToMain();
        // The starting order is captured so the test can check that orderButton flipped it.
        var ascending = ControllerFactory.Instance.CreateListViewController(EnvironmentType.Prod).IsAscending;
        Droid.Tap("sortButton");
        Assert.True(Droid.Shown("sortPeekFragment"));
        var choices = Android.App.HostRuntime.Walk(Droid.View("sortGroup"), true).OfType<Android.Widget.RadioButton>().Select(r => r.Text);
        // The sort group offers exactly these three choices, in this order.
        Assert.Equal(new[] { "Date listed", "Lowest price", "Highest price" }, choices);
        Droid.Tap("sortCreationDate");
        Droid.Tap("orderButton");
        Droid.Tap("applyButton");
        Assert.False(Droid.Shown("sortPeekFragment"));
        var lists = ControllerFactory.Instance.CreateListViewController(EnvironmentType.Prod);
        Assert.Equal(SortType.ListDate, lists.CurrentSort);
        Assert.Equal(!ascending, lists.IsAscending);
    }
}
