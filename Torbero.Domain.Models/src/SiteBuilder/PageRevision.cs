/*
 * Summary record of one saved revision of a page, keyed by an integer and the page's Guid.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Utility;
using Torbero.Domain.Models.Roster;

namespace Torbero.Domain.Models.SiteBuilder
{
    public class PageRevision
    {
        public int Id { get; set; }
        public Guid PageId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Written as the enum name in JSON, as on Page.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Status Status { get; set; }
        public DateTimeOffset Updated { get; set; }
    }
}
