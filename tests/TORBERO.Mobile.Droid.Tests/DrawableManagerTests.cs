/*
 * Checks the marker icon that UpdateStatusIcon puts on MarkerOptions for each listing status, once
 * for an unselected marker and once for a selected one, by comparing the icon's name with the
 * expected drawable name.
 */
using Android.Gms.Maps.Model;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared.Models;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>DrawableManager's choice of map marker icon from a listing's status.</summary>
public class DrawableManagerTests
{
    /// <summary>
    /// Builds a marker from a listing with only its status set and returns the icon name that
    /// UpdateStatusIcon chose.
    /// </summary>
    private static string IconOf(CompatListing.Status status, bool selected)
    {
        // Only the status matters here: a listing with nothing else set.
        var listing = (CompatListing)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(CompatListing));
        listing.StatusIcon = status;
        var options = new MarkerOptions();
        options.UpdateStatusIcon(listing, selected);
        return options.Icon.Name;
    }

    /// <summary>
    /// Unknown gets the under-contract icon when unselected but the active icon when selected.
    /// ActiveShow and NewContingentShow share a selected icon.
    /// </summary>
    [Theory]
    [InlineData(CompatListing.Status.ActiveShow, "icon_marker_active_solid_yellow", "icon_marker_new_selected_grey")]
    [InlineData(CompatListing.Status.NewContingentShow, "icon_marker_new_solid_cyan", "icon_marker_new_selected_grey")]
    [InlineData(CompatListing.Status.ChangeShow, "icon_marker_changed_solid_yellow", "icon_marker_changed_selected_grey")]
    [InlineData(CompatListing.Status.ActiveUnderContract, "icon_marker_undercontract_solid_yellow", "icon_marker_undercontract_selected_grey")]
    [InlineData(CompatListing.Status.SoldWithContingent, "icon_marker_sold_solid_green", "icon_marker_sold_selected_grey")]
    [InlineData(CompatListing.Status.Unknown, "icon_marker_undercontract_solid_yellow", "icon_marker_active_selected_grey")]
    public void Each_status_has_its_marker_and_its_selected_marker(CompatListing.Status status, string icon, string selected)
    {
        Assert.Equal(icon, IconOf(status, false));
        Assert.Equal(selected, IconOf(status, true));
    }
}
