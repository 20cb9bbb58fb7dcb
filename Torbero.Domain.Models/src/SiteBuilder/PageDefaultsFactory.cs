/*
 * Hard-coded defaults for the site builder: a corporate owner with account id 1, and a
 * DefaultFactory that exposes template sites, their ids and the default page list. Each template
 * site starts from SiteDefault, which fills the shared description, keywords and an empty sitemap.
 * Each template then gets its own id, owner, host name pattern, sitemap entries pointing at
 * DesignerDefaults pages, and a theme picked by its description. The properties are
 * expression-bodied, so every read builds new arrays and new Site objects; nothing is cached
 * between reads. LoadFromConfig in ModelExtensions reads the id properties as fallbacks for
 * configuration.
 */
using Torbero.Domain.Models.Roster;
using Torbero.Utility;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.SiteBuilder
{
    /// <summary>
    /// The owner is fixed at account 1, matching the OwnerAccountId set by SiteDefault and the
    /// default corporate account id used by LoadFromConfig.
    /// </summary>
    public class CorporateOwned : IOwned
    {
        public int OwnerAccountId { get; } = 1;
    }

    /// <inheritdoc />
    public class DefaultFactory : IDefaultFactory
    {
        /// <summary>
        /// Shared meta description that SiteDefault copies into every template site.
        /// </summary>
        private const string Description =
            "Use our innovative tools to customize your search for Washington Real Estate, Oregon Real Estate and Idaho Real Estate. Search all available MLS Listings in the Pacific Northwest with Example Realty, your trusted real estate resource.";

        /// <summary>
        /// Shared meta keywords, also applied by SiteDefault.
        /// </summary>
        private const string Keywords =
            "real estate, homes for sale, realtor, mls, houses for sale, mls listings, Washington state Real Estate, Oregon homes for sale, Idaho Real Estate for sale, northwest real estate, example realty";

        /// <summary>
        /// Fixed template ids that SiteBrokerSearch, SiteBrokerLuxury and SiteBrokerAgent assign to
        /// their sites, so these are the values BrokerSiteTemplateIds yields.
        /// </summary>
        private static readonly Guid BrokerSearchSiteId = new Guid("7EEEBFD5-1529-4F61-82D2-690E9B513B12");
        private static readonly Guid BrokerLuxurySiteId = new Guid("5846475F-8045-4321-BBCA-B1E684BBFDA2");
        private static readonly Guid BrokerAgentSiteId = new Guid("94444170-d58c-4ffa-a206-35f53161f616");

        /// <summary>
        /// Team ids are listed directly by TeamSiteTemplateIds; this class builds no team Site
        /// objects.
        /// </summary>
        private static readonly Guid TeamSearchSiteId = new Guid("76840794-9a12-4c47-8b58-054c4a95169a");
        private static readonly Guid TeamAgentSiteId = new Guid("161de3f5-5749-4de2-aea1-d1184fd0b853");
        private static readonly Guid TeamLuxurySiteId = new Guid("3053167f-a5e5-4092-a855-9789b7dbcb16");

        /// <summary>
        /// The id of the single office template, assigned in SiteOffice.
        /// </summary>
        private static readonly Guid OfficeSiteId =
            new Guid("c7c42eac-d712-464e-a9ac-48cfd9151340");

        /// <summary>
        /// Order matters to callers: LoadFromConfig takes the first entry, the search id, as the
        /// default team site.
        /// </summary>
        public IEnumerable<Guid> TeamSiteTemplateIds => new[]
                                                        {
                                                            TeamSearchSiteId, TeamAgentSiteId,
                                                            TeamLuxurySiteId
                                                        };

        /// <summary>
        /// Virtual, so a subclass can supply different office templates; OfficeSiteTemplateIds
        /// follows any override because it reads this property.
        /// </summary>
        public virtual IEnumerable<Site> OfficeSiteTemplates => new[]
                                                                {
                                                                    SiteOffice()
                                                                };

        /// <summary>
        /// Reading Id.Value requires every template to carry an id; each template built here sets
        /// one.
        /// </summary>
        public IEnumerable<Guid> OfficeSiteTemplateIds => OfficeSiteTemplates.Select(t => t.Id.Value);

        /// <summary>
        /// Every read returns a new CorporateOwned instance.
        /// </summary>
        public IOwned CorporateOwned => new CorporateOwned();

        /// <summary>
        /// The default page set from DesignerDefaults, in a fixed order; virtual, so a subclass can
        /// replace it.
        /// </summary>
        public virtual IEnumerable<Page> Pages => new Page[]
                                                  {
                                                      DesignerDefaults.PageHomeAgent, DesignerDefaults.PageHomeLuxury,
                                                      DesignerDefaults.PageHomeOffice, DesignerDefaults.PageHomeSearch,
                                                      DesignerDefaults.PageHouseBuying,
                                                      DesignerDefaults.PageHouseSelling,
                                                      DesignerDefaults.PageBrokerLocator,
                                                      DesignerDefaults.PageMapSearch, DesignerDefaults.PageAboutMe,
                                                      DesignerDefaults.PageAboutUs, DesignerDefaults.PageFeaturedListings,
                                                      DesignerDefaults.PageListingDetail, DesignerDefaults.PageBlank
                                                  };

        /// <summary>
        /// This order decides the default broker site: LoadFromConfig takes the first id, so the
        /// search template is the default unless configuration overrides it.
        /// </summary>
        public virtual IEnumerable<Site> BrokerSiteTemplates => new[]
                                                                {
                                                                    SiteBrokerSearch(), SiteBrokerAgent(),
                                                                    SiteBrokerLuxury()
                                                                };

        /// <summary>
        /// Derived from BrokerSiteTemplates, so each read rebuilds all three broker sites only to
        /// project their ids.
        /// </summary>
        public IEnumerable<Guid> BrokerSiteTemplateIds => BrokerSiteTemplates.Select(t => t.Id.Value);

        // Site Templates
        private static Site SiteDefault() =>
            new Site
            {
                Description = Description,
                GoogleAnalyticsId = string.Empty,
                HostNames = new string[0],
                IsDefault = true,
                Keywords = Keywords,
                OwnerAccountId = 1,
                Sitemap = new List<Site.SiteItem>()
            };

        /// <summary>
        /// Luxury broker template, with a single home entry and the theme described "Dark"; the
        /// other templates use "Default".
        /// </summary>
        private static Site SiteBrokerLuxury()
        {
            Site site = SiteDefault();
            site.Id = BrokerLuxurySiteId;
            // The owner replaces the corporate default, and OwnerAccountId is then copied from it
            // so both hold 21 instead of 1.
            site.Owner = new UserAccount {Id = 21, Alias = "sampleluxury"};
            site.OwnerAccountId = site.Owner.Id;
            // The host names are replaced with one wildcard pattern for this template.
            site.HostNames = new List<string>(new[] {"sampleluxury.*"});
            site.Name = "Luxury";
            // Adds to the list that SiteDefault created for this site, so templates never share
            // sitemap entries.
            site.Sitemap.Add(new Site.SiteItem
                             {
                                 Id = DesignerDefaults.PageHomeLuxury.Id.Value,
                                 ShortTitle = "Home",
                                 UrlSlug = "home",
                                 IsPublished = true,
                                 IsExcludedFromNavigation = false
                             });

            // First throws InvalidOperationException if no theme has this description, so theme
            // descriptions in DesignerDefaults must keep matching these strings.
            site.Theme = DesignerDefaults.GetSiteThemes().Where(t => t.Description == "Dark").First();
            return site;
        }

        /// <summary>
        /// Search broker template: home, map search, buying and selling guides and an about page,
        /// all top-level and published.
        /// </summary>
        private static Site SiteBrokerSearch()
        {
            Site site = SiteDefault();
            site.Id = BrokerSearchSiteId;
            site.Name = "Search";
            // Owner account 22; OwnerAccountId follows it on the next line.
            site.Owner = new UserAccount {Id = 22, Alias = "samplesearch"};
            site.OwnerAccountId = site.Owner.Id;
            site.HostNames = new List<string>(new[] {"samplesearch.*"});
            // Items refers to site.Sitemap, so each Add below writes directly into the site.
            IList<Site.SiteItem> items = site.Sitemap;
            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageHomeSearch.Id.Value,
                          ShortTitle = "Home",
                          UrlSlug = "home",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            // Unlike the other entries, the search item also sets RedirectUrl to "search".
            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageMapSearch.Id.Value,
                          ShortTitle = "Search",
                          UrlSlug = "search",
                          RedirectUrl = "search",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageHouseBuying.Id.Value,
                          ShortTitle = "Buying a House",
                          UrlSlug = "buying-a-house",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageHouseSelling.Id.Value,
                          ShortTitle = "Selling a House",
                          UrlSlug = "selling-a-house",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageAboutMe.Id.Value,
                          ShortTitle = "About Me",
                          UrlSlug = "about-me",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            // Picks the theme described "Default", and throws if none exists.
            site.Theme = DesignerDefaults.GetSiteThemes().Where(t => t.Description == "Default").First();
            return site;
        }

        /// <summary>
        /// Agent broker template with a single home entry whose slug is "brand-focused-home" rather
        /// than "home", so its page path is "/brand-focused-home".
        /// </summary>
        private static Site SiteBrokerAgent()
        {
            Site site = SiteDefault();
            site.Id = BrokerAgentSiteId;
            site.Name = "Agent";
            // Owner account 6, copied to OwnerAccountId on the next line.
            site.Owner = new UserAccount {Id = 6, Alias = "sampleagent"};
            site.OwnerAccountId = site.Owner.Id;
            site.HostNames = new List<string>(new[] {"sampleagent.*"});
            site.Sitemap.Add(new Site.SiteItem
                             {
                                 Id = DesignerDefaults.PageHomeAgent.Id.Value,
                                 ShortTitle = "Home",
                                 UrlSlug = "brand-focused-home",
                                 IsPublished = true,
                                 IsExcludedFromNavigation = false
                             });

            site.Theme = DesignerDefaults.GetSiteThemes().Where(t => t.Description == "Default").First();
            return site;
        }

        /// <summary>
        /// Office template, built like the search broker template but with a broker locator entry
        /// and "About Us" in place of "About Me".
        /// </summary>
        private static Site SiteOffice()
        {
            Site site = SiteDefault();
            site.Id = OfficeSiteId;
            site.Name = "Office";
            // Owner account 1125014, copied to OwnerAccountId on the next line.
            site.Owner = new UserAccount {Id = 1125014, Alias = "sampleoffice"};
            site.OwnerAccountId = site.Owner.Id;
            site.HostNames = new List<string>(new[] {"sampleoffice.*"});
            IList<Site.SiteItem> items = site.Sitemap;
            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageHomeOffice.Id.Value,
                          ShortTitle = "Home",
                          UrlSlug = "home",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            // Same map search page and redirect as in the search broker template.
            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageMapSearch.Id.Value,
                          ShortTitle = "Search",
                          UrlSlug = "search",
                          RedirectUrl = "search",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageHouseBuying.Id.Value,
                          ShortTitle = "Buying a House",
                          UrlSlug = "buying-a-house",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageHouseSelling.Id.Value,
                          ShortTitle = "Selling a House",
                          UrlSlug = "selling-a-house",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            // An entry found only in the office template, linking the broker locator page.
            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageBrokerLocator.Id.Value,
                          ShortTitle = "Find a Broker",
                          UrlSlug = "find-a-broker",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            items.Add(new Site.SiteItem
                      {
                          Id = DesignerDefaults.PageAboutUs.Id.Value,
                          ShortTitle = "About Us",
                          UrlSlug = "about-us",
                          IsPublished = true,
                          IsExcludedFromNavigation = false
                      });

            // Picks the theme described "Default", and throws if none exists.
            site.Theme = DesignerDefaults.GetSiteThemes().Where(t => t.Description == "Default").First();
            return site;
        }
    }
}
