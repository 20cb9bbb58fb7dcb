/*
 * Exercises extension methods on seller reports, API and listing models, site settings, sitemaps,
 * saved searches and consumer users by checking their results on small, hand-built inputs. Each
 * test builds its own objects. The tests share only the Entry helper and the values that
 * LoadFromConfig reads from configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torbero.Domain.Models.Api;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Message;
using Torbero.Domain.Models.SellerReport;
using Torbero.Domain.Models.SiteBuilder;
using Torbero.Domain.Models.Sitemap;
using Xunit;

namespace Torbero.Tests.Domain
{
    public class SiteAndReportTests
    {
        /// <summary>
        /// Builds one SellerReportEntry that holds one ReportEntry per tuple. Every row gets the
        /// description "Views" and the same date, so only the host and the action count vary
        /// between rows.
        /// </summary>
        static SellerReportEntry Entry(params (string host, int? actions)[] rows) => new SellerReportEntry
        {
            ReportEntries = rows.Select(r => new SellerReportEntry.ReportEntry { SiteHost = r.host, Actions = r.actions, Description = "Views", DateTime = new DateTime(2020, 1, 6) }).ToList()
        };

        [Fact]
        public void SellerReportViewTotalsAndGrouping()
        {
            // The second SellerReportEntry has no rows set, so the totals below also show that
            // such an entry adds nothing and does not break the sums.
            var entries = new[] { Entry(("a", 3), (null, 4)), new SellerReportEntry() };
            // Total 3+4=7. The row with a null host is counted as mobile-app traffic (4), and host
            // "a" alone gives 3.
            Assert.Equal((7, 4, 3), (entries.TotalViews(), entries.TotalViewsForMobileApp(), entries.TotalViewsForSiteHost("a")));
            Assert.Equal(new DateTime(2020, 1, 6), entries.DateRange().Item1);
            // A null sequence throws ArgumentException instead of returning zero.
            Assert.Throws<ArgumentException>(() => ((IEnumerable<SellerReportEntry>)null).TotalViews());
            // Hosts not in the given list are merged into one group. Here x and y give 1+2=3,
            // while the listed host keeps its own total of 5.
            var grouped = new[] { Entry(("x.example", 1), ("y.example", 2), ("www.torbero.example", 5)) }.ReportEntriesByType(new[] { "www.torbero.example" });
            // The merged "Associated Brokerage Sites" group comes before the listed host.
            Assert.Equal(new[] { "Associated Brokerage Sites:3", "www.torbero.example:5" }, grouped.Entries.Select(e => e.SiteHost + ":" + e.TotalActions));
        }

        [Fact]
        public void ReportWeekCountsWeeksFromTheFirstReportMonday()
        {
            // This date is two weeks after the week-1 Monday below, so weeks are counted in 7-day
            // steps starting from 1.
            Assert.Equal(3, new DateTime(2016, 1, 18).ReportWeek());
            Assert.Equal(1, new DateTime(2016, 1, 4).ReportWeek());
        }

        [Fact]
        public void ListingAndApiLinksAndUris()
        {
            // A .org service host is moved to .net, keeping the scheme and path. The BaseUrl host
            // does not take its place.
            Assert.Equal("http://svc.torbero.net/v1/x", new ApiConfiguration { BaseUrl = new Uri("https://api.torbero.com/") }.ToInternalUri(new Uri("http://svc.torbero.org/v1/x")).ToString());
            Assert.Equal("http://svc.torbero.com/v1/x", new ApiConfiguration { BaseUrl = new Uri("https://api.torbero.com/") }.ToInternalUri(new Uri("http://svc.torbero.com/v1/x")).ToString());
            // A host without the service subdomain throws instead of being mapped.
            Assert.Throws<InvalidOperationException>(() => new ApiConfiguration { BaseUrl = new Uri("https://api.torbero.com/") }.ToInternalUri(new Uri("http://torbero.org/")));
            var address = new ListingAddress { ListingId = 42, StateAbbrev = "WA", City = "Seattle", StreetAddress = "123 Main St.", ShowAddress = true };
            // State and city are lowercased, and the street becomes a slug: "123 Main St." turns
            // into "123-main-st".
            Assert.Equal("https://homes.example/listing/wa/seattle/123-main-st/42", address.GetAddressEmbededUri("https://homes.example"));
            address.ShowAddress = false;
            // With ShowAddress off, the address parts are left out and only the listing id stays
            // in the path.
            Assert.Equal("https://homes.example/listing/42", address.GetAddressEmbededUri("https://homes.example"));
            Assert.Equal("https://www.homes.example/listing/7", new ListingInformationRequest { ListingId = 7 }.ToListingLink().ToString());
            // A whitespace-only phone is skipped, so only the name and email are joined with a
            // space.
            Assert.Equal("Ann ann@x.example", new InformationRequest { ConsumerName = "Ann", ConsumerPhone = " ", ConsumerEmail = "ann@x.example" }.ToContactForSms());
            Assert.Equal(new[] { "a" }, new Dictionary<string, object> { { "A", 1 } }.ToLowerCaseKeys().Keys);
        }

        [Fact]
        public void SiteSettingsDefaultsAndSitemapNavigation()
        {
            // These values come from configuration read by LoadFromConfig.
            var settings = new SiteBuilderSettings().LoadFromConfig();
            Assert.Equal(1, settings.CorporateAccountId);
            Assert.Equal("homes.example", settings.DefaultSiteDomains.First());
            // The default broker site is the first template id that DefaultFactory provides.
            Assert.Equal(new DefaultFactory().BrokerSiteTemplateIds.First(), settings.DefaultBrokerSiteId);
            Assert.Equal("www.homescloud.example", settings.CustomDomainDnsLookup);
            var g1 = Guid.NewGuid();
            var site = new Site { Sitemap = new List<Site.SiteItem> { new Site.SiteItem { UrlSlug = "about", Items = new List<Site.SiteItem> { new Site.SiteItem { Id = g1, UrlSlug = "team" } } } } };
            // Slug matching ignores case, and the path is walked from the top level one segment at
            // a time.
            Assert.Equal(g1, site.FindSiteItemFromPath("/About/team").Id);
            // Returns the nested item, not its parent, whose Id was never set.
            Assert.Equal(g1, site.FindFirstSiteItem().Id);
            // A child slug alone does not match, because lookup starts at the top level.
            Assert.Null(site.FindSiteItemFromPath("/team"));
            // Only g1 is listed; the parent with an unset Id does not appear.
            Assert.Equal(new[] { g1 }, site.Sitemap.GetSiteItemIds());
        }

        [Fact]
        public void SavedSearchPolygonAndRecentlyViewedListings()
        {
            var search = new SavedSearch();
            search.Criteria.Polygon = new[] { "1,2", "3,4", "5,6" };
            // Three "x,y" strings are joined into one comma-separated string of six numbers.
            Assert.Equal(new[] { "1,2,3,4,5,6" }, search.ValidatePolygon().Criteria.Polygon);
            var uneven = new SavedSearch();
            uneven.Criteria.Polygon = new[] { "1", "2", "3" };
            // Three single numbers cannot form x,y pairs, so validation throws.
            Assert.Throws<InvalidDataException>(() => uneven.ValidatePolygon());
            var user = new ConsumerUser();
            foreach (var id in Enumerable.Range(1, 11)) user.AddRecentlyViewedListing(id);
            // Eleven listings were added, but only ten are kept.
            Assert.Equal(10, user.RecentlyViewedListings.Count());
        }
    }
}
