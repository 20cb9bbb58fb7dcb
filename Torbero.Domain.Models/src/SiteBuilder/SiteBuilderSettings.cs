/*
 * Configuration for site building: document hosting and upload location, default and template site
 * IDs per kind of site, default domains, a DNS lookup name and the corporate account.
 */
using System;
using System.Collections.Generic;

namespace Torbero.Domain.Models.SiteBuilder
{
    public class SiteBuilderSettings : ISiteBuilderSettings
    {
        public Uri DocumentHostingUri { get; set; }
        /// <summary>
        /// Defaults are empty strings, empty Guids and empty arrays, so an unbound setting reads as
        /// empty rather than null. DocumentHostingUri and CorporateAccountId have no initializer
        /// and start as null and 0.
        /// </summary>
        public string DocumentUploadDirectory { get; set; } = String.Empty;
        public Guid DefaultBrokerSiteId { get; set; } = Guid.Empty;
        public Guid DefaultTeamSiteId { get; set; } = Guid.Empty;
        public Guid DefaultOfficeSiteId { get; set; } = Guid.Empty;
        public IEnumerable<string> DefaultSiteDomains { get; set; } = new string[] { };
        public string CustomDomainDnsLookup { get; set; } = String.Empty;
        public int CorporateAccountId { get; set; }
        public IEnumerable<Guid> TemplateBrokerSiteIds { get; set; } = new Guid[] { };
        public IEnumerable<Guid> TemplateTeamSiteIds { get; set; } = new Guid[] { };
        public IEnumerable<Guid> TemplateOfficeSiteIds { get; set; } = new Guid[] { };
        public IEnumerable<Guid> TemplatePageIds { get; set; } = new Guid[] { };
    }
}
