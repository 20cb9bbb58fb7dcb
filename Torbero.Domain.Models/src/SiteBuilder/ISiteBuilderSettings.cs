using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.SiteBuilder
{
    /// <summary>
    /// Members take implicit values from 0, so Unpublished is the default for an unset Status, and
    /// inserting or reordering members changes the number of every later member.
    /// </summary>
    public enum Status
    {
        Unpublished,
        Published,
        Deleted,
    }

    /// <summary>
    /// View is 0 and so is the default placement; add new members at the end to keep existing
    /// numbers stable.
    /// </summary>
    public enum PlacementType
    {
        View,
        Master,
    }

    /// <summary>
    /// Settings read when sites are created from templates. The broker, team and office sets of
    /// default site IDs and template IDs are separate, so each site kind must be configured on its
    /// own.
    /// </summary>
    public interface ISiteBuilderSettings
    {
        /// <summary>
        /// The corporate Account ID, which is used by default when
        /// Sites are created on Demand.
        /// </summary>
        int CorporateAccountId { get; set; }

        /// <summary>
        /// The directory where files are saved when uploaded.
        /// </summary>
        string DocumentUploadDirectory { get; set; }

        /// <summary>
        /// The URI of the server where the documents are hosted.
        /// </summary>
        Uri DocumentHostingUri { get; set; }

        /// <summary>
        /// The SmartSite ID of the Default Broker Site.
        /// </summary>
        Guid DefaultBrokerSiteId { get; set; }

        /// <summary>
        /// The SmartSite ID of the Default Team Site.
        /// </summary>
        Guid DefaultTeamSiteId { get; set; }

        /// <summary>
        /// The SmartSite ID of the Default Office Site.
        /// </summary>
        Guid DefaultOfficeSiteId { get; set; }

        /// <summary>
        /// The list of Domains for the Default Site.
        /// </summary>
        IEnumerable<string> DefaultSiteDomains { get; set; }

        /// <summary>
        /// The Domain to use when looking for IP Addresses for external
        /// Domains.
        /// </summary>
        string CustomDomainDnsLookup { get; set; }

        /// <summary>
        /// The list of Template SmartSite IDs to associate with a new
        /// Broker SmartSite.
        /// </summary>
        IEnumerable<Guid> TemplateBrokerSiteIds { get; set; }

        /// <summary>
        /// The list of Template SmartSite IDs to associate with a new
        /// Office SmartSite.
        /// </summary>
        IEnumerable<Guid> TemplateOfficeSiteIds { get; set; }

        /// <summary>
        /// The list of Template SmartSite IDs to associate with a new
        /// Team SmartSite.
        /// </summary>
        IEnumerable<Guid> TemplateTeamSiteIds { get; set; }

        /// <summary>
        /// The list of Page IDs to copy from Templates for new SmartSites.
        /// </summary>
        IEnumerable<Guid> TemplatePageIds { get; set; }
    }
}
