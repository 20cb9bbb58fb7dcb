/*
 * Models a built site, owned by one account, with its domains, host names, theme, options and a
 * sitemap tree of SiteItem nodes. As a Resource it reports its type name and owners. Owners is
 * derived from OwnerAccountId rather than stored. Each SiteItem works out from its type, slug,
 * redirect URL and navigation flag whether it renders as a dropdown, an external link or an
 * internal link.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Roster;
using Torbero.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.SiteBuilder
{

    public class Site : Resource<Guid?, int>, IOwned
    {
        public Site()
        {
            // Records the runtime type's full name, so a subclass reports its own name rather than
            // Site's.
            ResourceTypeName = GetType().FullName;
        }
        public string Name { get; set; }
        public Account Owner { get; set; }
        public Office Office { get; set; }
        public bool IsDefault { get; set; }
        public IList<SiteItem> Sitemap { get; set; }
        public IList<string> Domains { get; set; }
        public IList<string> HostNames { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
        public string IntendedUse { get; set; }
        public string ImageUrl { get; set; }
        public string GoogleAnalyticsId { get; set; }
        public SiteTheme Theme { get; set; }
        public Dictionary<string,string> Options { get; set; }
        public int OwnerAccountId { get; set; }
        /// <summary>
        /// Owners is built from OwnerAccountId as a one-element sequence and kept out of JSON. The
        /// setter discards what it is given, so change OwnerAccountId instead.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<int> Owners { get { return new int[] { this.OwnerAccountId }; } set { } }
        public enum SiteItemType
        {
            /// <summary>
            /// Zero is the default, so an item whose type is absent from the data reads as Unkown.
            /// </summary>
            Unkown = 0,
            Page = 1,
            Section = 2,
            Link = 3
        }
        /// <summary>
        /// One node of the sitemap tree. Items holds its child nodes, which make a section a
        /// dropdown.
        /// </summary>
        public class SiteItem
        {
            public Guid Id { get; set; }
            [JsonConverter(typeof(StringEnumConverter))]
            public SiteItemType Type { get; set; }
            public string ShortTitle { get; set; }
            public string UrlSlug { get; set; }
            public string ParameterPattern { get; set; }
            public string RedirectUrl { get; set; }
            public bool IsExcludedFromNavigation { get; set; }
            public bool IsUrlSlugConflicted { get; set; }
            public bool IsPublished { get; set; }            
            public IList<SiteItem> Items { get; set; }
            /// <summary>
            /// A section shows as a dropdown only when it is navigable and has at least one child.
            /// </summary>
            public bool IsDropdown { get { return !this.IsExcludedFromNavigation && this.Type == SiteItemType.Section && !Items.IsNullOrEmpty(); } }
            /// <summary>
            /// A colon anywhere in RedirectUrl is taken as the mark of an absolute address.
            /// </summary>
            public bool IsExternal { get { return !this.IsExcludedFromNavigation && this.Type == SiteItemType.Link && !String.IsNullOrWhiteSpace(this.RedirectUrl) && this.RedirectUrl.Contains(":"); } }
            /// <summary>
            /// Pages and links with a slug are internal unless RedirectUrl holds a colon. So a Link
            /// with a slug and a colon-bearing RedirectUrl is external, not internal, and a Link
            /// with no slug and a colon-free RedirectUrl is neither.
            /// </summary>
            public bool IsInternal { get { return !this.IsExcludedFromNavigation && (this.Type == SiteItemType.Page || this.Type == SiteItemType.Link) && !String.IsNullOrWhiteSpace(this.UrlSlug) && (string.IsNullOrWhiteSpace(this.RedirectUrl) || !this.RedirectUrl.Contains(":")); } }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {this.Id}");
            sb.AppendLine($"Name: " + this.Name);
            sb.AppendLine($"{nameof(Owner)}: {this.Owner}");
            return sb.ToString();
        }        
    }
}
