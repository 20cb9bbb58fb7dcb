/*
 * Supplies the designer's built-in page and theme templates from fixed GUID strings. Each page
 * property calls ToPage on every read, so each read returns a new Page with the same id, title and
 * slug at version 1. GetSiteThemes likewise builds a new two-element array on each call.
 */
using System;
using System.Collections.Generic;

namespace Torbero.Domain.Models.SiteBuilder
{
    /// <summary>
    /// The designer's page and theme templates; each has a fixed id so the default site maps stay
    /// stable.
    /// </summary>
    public static class DesignerDefaults
    {
        /// <summary>
        /// All four home variants have title "Home" and slug "home" and differ only in their id, so
        /// only the id tells them apart.
        /// </summary>
        public static Page PageHomeAgent => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0001", "Home", "home");
        public static Page PageHomeLuxury => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0002", "Home", "home");
        public static Page PageHomeOffice => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0003", "Home", "home");
        public static Page PageHomeSearch => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0004", "Home", "home");
        public static Page PageHouseBuying => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0005", "Buying", "buying");
        public static Page PageHouseSelling => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0006", "Selling", "selling");
        public static Page PageBrokerLocator => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0007", "Agents", "agents");
        public static Page PageMapSearch => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0008", "Search", "search");
        public static Page PageAboutMe => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e0009", "About Me", "about-me");
        public static Page PageAboutUs => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e000a", "About Us", "about-us");
        public static Page PageFeaturedListings => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e000b", "Featured Listings", "featured-listings");
        public static Page PageListingDetail => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e000c", "Listing", "listing");
        public static Page PageBlank => ToPage("2b1f0c6e-0d7a-4f41-9d57-4a1c7e0e000d", "Blank", "blank");

        public static IEnumerable<SiteTheme> GetSiteThemes() => new[]
        {
            new SiteTheme { Id = new Guid("6d0e5a4b-3c2f-4e1a-8b7d-9f0a1b2c0001"), Version = 1, Description = "Default" },
            new SiteTheme { Id = new Guid("6d0e5a4b-3c2f-4e1a-8b7d-9f0a1b2c0002"), Version = 1, Description = "Dark" }
        };

        /// <summary>
        /// The title is used for both Title and ShortTitle. new Guid throws FormatException if id
        /// is not a valid GUID string.
        /// </summary>
        private static Page ToPage(string id, string title, string slug) =>
            new Page { Id = new Guid(id), Title = title, ShortTitle = title, UrlSlug = slug, Version = 1 };
    }
}
