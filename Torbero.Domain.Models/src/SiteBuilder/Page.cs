/*
 * Describes one site page: its titles, slug, status, template, ordered content placements, handler
 * and options, read and written as JSON through Newtonsoft attributes. ToString gives a multi-line
 * text summary that includes the template and handler summaries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Utility;
using Torbero.Domain.Models.Roster;

namespace Torbero.Domain.Models.SiteBuilder
{
    public class Page
    {
        public Page()
        {
            // Content starts as an empty list, so a new page can be enumerated and printed at
            // once. Options gets no such default and stays null until assigned.
            Content = new List<ContentPlacement>();
        }
        public Guid? Id { get; set; }
        public string Title { get; set; }
        public string ShortTitle { get; set; }
        public string UrlSlug { get; set; }
        public string IntendedUse { get; set; }
        /// <summary>
        /// Written to JSON as the enum member name rather than its number, and read back from that
        /// name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Status Status { get; set; }
        public PageTemplate Template { get; set; }
        public IList<ContentPlacement> Content { get; set; }
        public Guid OriginalSiteId { get; set; }
        /// <summary>
        /// Left out of JSON in both directions, so a deserialized page keeps Version at 0 until
        /// code sets it.
        /// </summary>
        [JsonIgnore]
        public int Version { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public PageHandler Handler { get; set; }
        public Dictionary<string, string>Options { get; set; }
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {this.Id}");
            sb.AppendLine("Title: " + this.Title);
            sb.AppendLine($"{nameof(Status)}: {this.Status}");
            sb.AppendLine($"{nameof(Version)}: {this.Version}");
            sb.AppendLine($"{nameof(Template)}: {this.Template}");
            sb.AppendLine("Content: " + Content.ToCommaSeparatedValues());
            sb.AppendLine($"{nameof(Handler)}: {this.Handler}");
            sb.AppendLine("Options: " + this.Options.ToCommaSeparatedValues());
            return sb.ToString();
        }
    }    
}
