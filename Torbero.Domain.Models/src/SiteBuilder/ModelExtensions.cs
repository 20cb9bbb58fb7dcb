/*
 * Extension methods over the site builder models. One fills an ISiteBuilderSettings from app
 * settings, falling back to values taken from a newly built DefaultFactory. Others walk a site's
 * sitemap tree to find pages by position or path, or to collect their identifiers. Two ToCurrent
 * overloads reduce versioned themes and page templates to the highest version per key. The sitemap
 * helpers treat a node with a non-empty Id and a null Items list as a navigable page; a node with
 * children acts as a folder whose UrlSlug prefixes the paths beneath it. The Site overloads return
 * null for an empty sitemap and otherwise delegate to the recursive list versions.
 */
using Torbero.Configuration;
using Torbero.Diagnostics;
using Torbero.Domain.Models.Roster;
using Torbero.Utility;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Torbero.Domain.Models.SiteBuilder
{
    public static class ModelExtensions
    {
        /// <summary>
        ///     Loads Site Builder Settings from configuration. If no configuration exists then defaults from
        ///     <see cref="DefaultFactory" /> are used.
        /// </summary>
        /// <param name="value">Settings to load.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static ISiteBuilderSettings LoadFromConfig(this ISiteBuilderSettings value)
        {
            // A null target is rejected up front because every following step writes into it.
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // The factory supplies the fallback template ids, and reading its broker and office id
            // properties builds those template sites, so every call to this method pays that cost.
            DefaultFactory settings = new DefaultFactory();
            // The first template of each kind becomes the default site id when no setting
            // overrides it; for brokers that is the search template, because it is listed first.
            Guid testBrokerId =
                settings.BrokerSiteTemplateIds.First();

            Guid testTeamId =
                settings.TeamSiteTemplateIds.First();

            Guid testOfficeId =
                settings.OfficeSiteTemplateIds.First();

            // Defaults to account 1, the same owner id that SiteDefault and CorporateOwned use.
            value.CorporateAccountId = ConfigurationUtil.ReadAppSettingInt32(
                "Torbero.CorporateAccountId",
                1).Value;

            // The fallback domain list is a single comma-separated string split into entries.
            value.DefaultSiteDomains = ConfigurationUtil.ReadAppSettingStringList(
                "SiteBuilder.DefaultDomains",
                "homes.example,homescloud.example,homescloud-org.example,homescloud-co.example,homeslabs.example,homesnext.example,homesweb.example,homescloud-biz.example"
                    .Split(','));

            value.DefaultBrokerSiteId = ConfigurationUtil.ReadAppSettingGuid("SiteBuilder.DefaultBrokerSiteId",
                                                                             testBrokerId);

            value.DefaultTeamSiteId = ConfigurationUtil.ReadAppSettingGuid("SiteBuilder.DefaultTeamSiteId",
                                                                           testTeamId);

            value.DefaultOfficeSiteId = ConfigurationUtil.ReadAppSettingGuid("SiteBuilder.DefaultOfficeSiteId",
                                                                             testOfficeId);

            value.TemplateBrokerSiteIds = ConfigurationUtil.ReadAppSettingGuidList("SiteBuilder.TemplateBrokerSiteIds",
                                                                                   settings.BrokerSiteTemplateIds);

            value.TemplateTeamSiteIds = ConfigurationUtil.ReadAppSettingGuidList("SiteBuilder.TemplateTeamSiteIds",
                                                                                 settings.TeamSiteTemplateIds);

            value.TemplateOfficeSiteIds = ConfigurationUtil.ReadAppSettingGuidList("SiteBuilder.TemplateOfficeSiteIds",
                                                                                   settings.OfficeSiteTemplateIds);

            // Unlike the site template lists, page templates have no built-in fallback and default
            // to an empty list.
            value.TemplatePageIds = ConfigurationUtil.ReadAppSettingGuidList("SiteBuilder.TemplatePageIds",
                                                                             new List<Guid>());

            value.CustomDomainDnsLookup =
                ConfigurationUtil.ReadAppSettingString("torbero.domain:dnslookup", "www.homescloud.example");

            // The same instance is returned after being filled, so calls can be chained.
            return value;
        }

        /// <summary>
        /// A missing object or a missing alias counts as "not the owner" instead of throwing;
        /// otherwise ownership is a plain equality of account ids.
        /// </summary>
        public static bool IsOwner(this IOwned value, Contracts.IAccountAlias accountAlias)
        {
            if (value == null)
            {
                return false;
            }

            if (accountAlias == null)
            {
                return false;
            }

            return value.OwnerAccountId == accountAlias.AccountId;
        }

        /// <summary>
        ///     Finds the first site item of a navigable site.
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public static Site.SiteItem FindFirstSiteItem(this Site site)
        {
            if (site.Sitemap.IsNullOrEmpty() == false)
            {
                return site.Sitemap.FindFirstSiteItem();
            }

            return null;
        }

        /// <summary>
        ///     Stepper function to find the first navigable element in a sitemap.
        /// </summary>
        /// <param name="items">Items of the current call to descend.</param>
        /// <returns>Returns the first navigable element or <see langword="null" />.</returns>
        public static Site.SiteItem FindFirstSiteItem(this IEnumerable<Site.SiteItem> items)
        {
            // The search is depth-first in list order: a leaf with an id is returned at once,
            // otherwise the search descends into that item's children before moving on to the next
            // sibling.
            foreach (var item in items)
            {
                // Leaves with an empty Id are skipped, and so are folders themselves, so only a
                // real page can be returned.
                if (item.Id != Guid.Empty &&
                    item.Items == null)
                {
                    return item;
                }

                if (item.Items.IsNullOrEmpty() == false)
                {
                    Site.SiteItem result = FindFirstSiteItem(item.Items);
                    // A folder whose subtree holds no navigable item yields null, and the loop
                    // continues with the following siblings.
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///     Finds navigable site item identified by a path.
        /// </summary>
        /// <param name="site"></param>
        /// <param name="absolutePath"></param>
        /// <returns></returns>
        public static Site.SiteItem FindSiteItemFromPath(this Site site, string absolutePath)
        {
            if (site.Sitemap.IsNullOrEmpty() == false)
            {
                return FindSiteItemFromPath(site.Sitemap, absolutePath);
            }

            return null;
        }

        /// <summary>
        ///     Stepper function to find site item identified by a path.
        /// </summary>
        /// <param name="items">Items of current sitemap to descend.</param>
        /// <param name="absolutePath">Path of site item to find.</param>
        /// <param name="folder">Current slug in path.</param>
        /// <returns></returns>
        private static Site.SiteItem FindSiteItemFromPath(IList<Site.SiteItem> items,
                                                          string absolutePath,
                                                          string folder = null)
        {
            // Every item at the current level is tried before any child list, so a shallow match
            // wins over a deeper one.
            Site.SiteItem result =
                items.FirstOrDefault(x =>
                {
                    bool isRegexUrlOverride = string.IsNullOrEmpty(x.ParameterPattern) == false;

                    // The candidate path joins the parent folder slugs with this item's slug; for
                    // example, folder "about" and slug "team" give "/about/team".
                    string urlToMatch = folder == null
                                            ? $"/{x.UrlSlug}{(isRegexUrlOverride ? x.ParameterPattern : null)}"
                                            : $"/{folder}/{x.UrlSlug}{(isRegexUrlOverride ? x.ParameterPattern : null)}";

                    if (isRegexUrlOverride == false)
                    {
                        // Without a pattern, matching is an exact, case-insensitive string
                        // comparison, so "/About/Team" matches "/about/team".
                        return urlToMatch.Equals(absolutePath, StringComparison.OrdinalIgnoreCase);
                    }

                    // With a pattern, the whole candidate (slugs included) is used as an
                    // unanchored regular expression; for example, slug "listing" with pattern
                    // "/\d+" builds "/listing/\d+", which matches "/listing/42".
                    return Regex.IsMatch(absolutePath, urlToMatch, RegexOptions.IgnoreCase);
                });

            if (result != null)
            {
                return result;
            }

            // The search recurses only after the whole level fails, passing the accumulated folder
            // path so child slugs are prefixed correctly.
            foreach (Site.SiteItem item in items)
            {
                if (item.Items.IsNullOrEmpty() == false)
                {
                    // Nested folders build paths such as "a/b", which the lambda above then
                    // prefixes with a slash.
                    string folderThere = folder == null
                                             ? item.UrlSlug
                                             : $"{folder}/{item.UrlSlug}";

                    result = FindSiteItemFromPath(item.Items, absolutePath, folderThere);

                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///     Recursively iterates sitemap and returns identifiers for all navigable sitemap items.
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public static IList<Guid> GetSiteItemIds(this IList<Site.SiteItem> items)
        {
            // Navigable items of this level come first, then those of each child list in order, so
            // within a branch shallower pages precede deeper ones; items whose Items list is
            // non-null but empty are neither collected nor descended into.
            var ids = new List<Guid>(items.Where(x => x.Id != Guid.Empty && x.Items == null).Select(x => x.Id));
            foreach (var item in items)
            {
                if (item.Items != null &&
                    item.Items.Count > 0)
                {
                    ids.AddRange(GetSiteItemIds(item.Items));
                }
            }

            return ids;
        }

        /// <summary>
        /// Groups themes by Id and keeps, for each group, the first entry whose Version equals the
        /// group's highest Version; the result is materialized into a list.
        /// </summary>
        public static IEnumerable<SiteTheme> ToCurrent(this IEnumerable<SiteTheme> values)
        {
            return values
                  .GroupBy(x => x.Id)
                  .Select(themeGroup => new { theme = themeGroup, t = themeGroup })
                  .Select(a => a.theme.First(x => x.Version == a.theme.Max(y => y.Version))).ToList();
        }
        
        /// <summary>
        /// Performs the same reduction as the theme overload, but keyed by View, so templates
        /// sharing a view collapse to their newest version.
        /// </summary>
        public static IEnumerable<PageTemplate> ToCurrent(this IEnumerable<PageTemplate> values)
        {
            return values
                  .GroupBy(x => x.View)
                  .Select(layoutGroup => new { layout = layoutGroup, t = layoutGroup })
                  .Select(a => a.layout.First(x => x.Version == a.layout.Max(y => y.Version))).ToList();
        }
    }
}
