/*
 * Unit tests pin the exact outputs of the listing extension helpers: photo, thumbnail, document
 * and icon URIs, gallery link classification, status and event helpers, open house flattening,
 * icon key choice and legacy feature naming. Every test builds its listing from NewListing or
 * inline initializers, so no test depends on another's state. Expected values are full literal
 * strings, so any change to URI layout or naming rules shows up here first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torbero.Domain.Models.Extensions.RealEstate;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.RealEstate.Legacy;
using Torbero.Domain.Models.RealEstate.Media;
using Torbero.Domain.Models.Roster;
using Torbero.Domain.Models.ThirdParty.BearPrinting;
using Xunit;

namespace Torbero.Tests.Domain
{
    public class ListingTests
    {
        /// <summary>
        /// Listing 9 with MLS id 1234567 and photo folder nwmls; every URI expectation below is
        /// derived from these three values.
        /// </summary>
        static Listing NewListing(ListingStatus status = ListingStatus.Active) =>
            new Listing { Id = 9, Status = status, MlsListingId = "1234567", Mls = new MultipleListingServiceInfo { Name = "NWMLS", PhotoFolder = "nwmls" } };

        [Fact]
        public void ListingPhotoThumbnailAndDocumentUris()
        {
            var l = NewListing();
            // Index 0 has no suffix, while index 2 adds "-2"; in both the path is the MLS photo
            // folder, then 123/456, then the full id.
            Assert.Equal("https://photos.example/photos/nwmls/123/456/1234567.jpg", l.ToPhotoUri(new Uri("https://photos.example/"), 0).ToString());
            Assert.Equal("https://photos.example/photos/nwmls/123/456/1234567-2.jpg", l.ToPhotoUri(new Uri("https://photos.example/"), 2).ToString());
            // The base here has no trailing slash, yet the expected thumbnail keeps /media and
            // adds a -t suffix under thumbs.
            Assert.Equal("https://photos.example/media/thumbs/nwmls/123/456/1234567-2-t.jpg", l.ToThumbnailUri(new Uri("https://photos.example/media"), 2).ToString());
            Assert.Equal("https://photos.example/docs/nwmls/123/456/1234567-1.pdf", l.ToDocumentUri(new Uri("https://photos.example/"), 1).ToString());
            Assert.Equal("https://cdn.example/icons/nwmlsoListingIcon.png", l.Mls.ToIconUri(new Uri("https://cdn.example/icons/")).ToString());
            // Asking for 3 photos yields exactly 3 URIs.
            Assert.Equal(3, l.ToMlsPhotos(new Uri("https://photos.example/"), 3).Count());
        }

        [Fact]
        public void OffMarketHasNoPhotoAndOverridesMustMatchTheListing()
        {
            // An off-market listing gets no photo URI at all, even for index 0.
            Assert.Null(NewListing(ListingStatus.OffMarket).ToPhotoUri(new Uri("https://photos.example/"), 0));
            var mismatch = new ListingOverride { ListingId = 8, Gallery = new List<GalleryMedia>() };
            // The override's ListingId 8 differs from the listing's Id 9, so setting gallery URLs
            // is rejected.
            Assert.Throws<ArgumentException>(() => mismatch.SetGalleryPhotoUrls(NewListing(), new Uri("https://f.example/overrides")));
            var ov = new ListingOverride { ListingId = 9, Gallery = new List<GalleryMedia> { new GalleryMedia { Index = 1, Type = GalleryType.Photo } } };
            var photo = ov.SetGalleryPhotoUrls(NewListing(), new Uri("https://f.example/overrides/")).Gallery.Single().Photo.ToString();
            // Only the prefix is checked, so the nocache query value is not pinned by this test.
            Assert.StartsWith("https://f.example/overrides/photos/nwmls/123/456/1234567-1.jpg?nocache=", photo);
        }

        [Fact]
        public void ClassifyGalleryMediaLinks()
        {
            Assert.Equal(GalleryType.Vimeo, new Uri("https://vimeo.com/video/123").ToGalleryType());
            Assert.Equal(GalleryType.Matterport, new Uri("https://my.matterport.com/show?m=1").ToGalleryType());
            Assert.Equal("https://img.youtube.com/vi/abc/0.jpg", new Uri("https://youtu.be/abc").ToYouTubeThumbnail().ToString());
            Assert.Equal(LinkType.Document, new Uri("https://x.example/a.pdf").ToLinkType());
            Assert.True(new[] { new GalleryMedia { Type = GalleryType.Matterport, Matterport = new Uri("https://my.matterport.com/show?m=1") } }.HasVirtualTour());
            // A Matterport item without a Matterport URI does not count as a virtual tour.
            Assert.False(new[] { new GalleryMedia { Type = GalleryType.Matterport } }.HasVirtualTour());
        }

        [Fact]
        public void ListingEventStatusAndDataHelpers()
        {
            // The repeated PriceChange collapses, so the result is the two flags combined.
            Assert.Equal(ListingEvent.PriceChange | ListingEvent.NewListing, new[] { ListingEvent.PriceChange, ListingEvent.NewListing, ListingEvent.PriceChange }.ToFlagBitField());
            Assert.Equal("New Price", ListingEvent.PriceChange.ToChangeName());
            // Trim returns true for a Rented listing and false for an Active one.
            Assert.True(NewListing(ListingStatus.Rented).Trim());
            Assert.False(NewListing().Trim());
            Assert.Equal("Listing:Status:Sold", ListingStatus.Sold.ToSearchFieldName());
            // The public statuses are exactly these three, in this order.
            Assert.Equal(new[] { ListingStatus.Active, ListingStatus.Pending, ListingStatus.Sold }, ListingStatusFactory.Public());
            Assert.Equal("Single Family Home", PropertyType.Manufactured.ToBearPrintingPropertyType());
            Assert.Equal(ListingIconKey.Active, ListingIconKey.ActiveTour.ToWithoutTour());
            var l = NewListing();
            l.PrivateRemarks = "code 1234";
            // ClearNonPublicValues returns the listing, so the emptied PrivateRemarks can be read
            // straight from the call.
            Assert.Empty(l.ClearNonPublicValues().PrivateRemarks);
        }

        [Fact]
        public void OpenHousesAreFlattenedInDateOrderAndLimited()
        {
            var day = new DateTimeOffset(2030, 5, 1, 10, 0, 0, TimeSpan.Zero);
            // Builds a listing with one showing the given number of days after a fixed day, plus
            // an empty gallery.
            Listing WithShowing(int id, int days) => new Listing { Id = id, Gallery = new GalleryMedia[0], Showings = new[] { new OpenHouse { Date = day.AddDays(days) } } };
            var all = new[] { WithShowing(1, 3), WithShowing(2, 1) }.ToOpenHouseListings(null).Select(o => o.ListingId);
            // Listing 2, whose showing is 1 day out, comes before listing 1 at 3 days, though the
            // input order is the reverse; with a null limit both are kept.
            Assert.Equal(new[] { 2, 1 }, all);
            // A limit of 0 yields no entries.
            Assert.Empty(new[] { WithShowing(1, 3) }.ToOpenHouseListings(0));
        }

        [Fact]
        public void IconKey_OverrideThenStatusThenOpenHouse()
        {
            var l = NewListing(ListingStatus.Sold);
            Assert.Equal(ListingIconKey.Sold, l.IconKey);
            l.Showings = new[] { new OpenHouse() };
            // Adding a showing moves the key from Sold to OpenHouse, so here an open house ranks
            // above the Sold status.
            Assert.Equal(ListingIconKey.OpenHouse, l.IconKey);
            l.IconKeyOverride = ListingIconKey.Pending;
            // The override wins over both the open house and the status.
            Assert.Equal(ListingIconKey.Pending, l.IconKey);
        }

        [Fact]
        public void EveryFeatureOfAGroupIsNamedFromTheGroupAsGiven()
        {
            var group = new FeatureGroup { Name = "Fireplace Description", Features = new List<Feature> { new Feature { Name = "2" }, new Feature { Name = "Wood" } } };
            // "Description" is dropped from the group name, and each feature name is put in front
            // of the rest.
            Assert.Equal(new[] { "2 Fireplace", "Wood Fireplace" }, group.ToLegacyFeatures(LegacyFeatureType.Common).Select(f => f.Name));
            // Converting the group leaves its own Name as given.
            Assert.Equal("Fireplace Description", group.Name);
        }
    }
}
