using Torbero.Domain.Models.Json;
using System;
using System.Collections.Generic;

namespace Torbero.Domain.Models.SiteBuilder
{
    /// <summary>
    /// Provides the shared owner, pages and broker site templates.
    /// </summary>
    public interface IDefaultFactory
    {
        /// <summary>
        /// A default object that will be shared with all sites on an account.
        /// </summary>
        IOwned CorporateOwned { get; }

        IEnumerable<Page> Pages { get; }

        IEnumerable<Site> BrokerSiteTemplates { get; }

        IEnumerable<Guid> BrokerSiteTemplateIds { get; }

    }
}
