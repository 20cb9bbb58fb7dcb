/*
 * Defines the data for site-builder content: a plain callout-button record and a serializable
 * placement that pairs a content type and placement type with string values and options.
 * ContentPlacement serializes all four of its properties, writes its enums as names in JSON, and
 * renders itself as multi-line text.
 */
using Torbero.Domain.Models.Search;
using Torbero.Utility;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace Torbero.Domain.Models.SiteBuilder
{
    public class CalloutButton
    {
        public Guid Id { get; set; }
        public string View { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
    }

    /// <summary>
    /// With DataContract, only members marked DataMember are serialized, so any new property needs
    /// that attribute.
    /// </summary>
    [DataContract]
    public class ContentPlacement
    {
        /// <summary>
        /// StringEnumConverter writes the enum member's name instead of its number in JSON.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ContentType ContentType { get; set; }

        [DataMember]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public virtual PlacementType PlacementType { get; set; }

        [DataMember]
        public IList<string> Values { get; set; }

        [DataMember]
        public Dictionary<string, string> Options { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Object's ToString gives the type's full name, so the dump starts with a header line.
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(ContentType)}: {this.ContentType}");
            sb.AppendLine($"{nameof(PlacementType)}: {this.PlacementType}");
            // Values and Options are written through ToCommaSeparatedValues, so their null
            // handling is decided there.
            sb.AppendLine("Values: " + Values.ToCommaSeparatedValues());
            sb.AppendLine("Options: " + Options.ToCommaSeparatedValues());

            // Every part uses AppendLine, so the result ends with a line break.
            return sb.ToString();
        }
    }
}
