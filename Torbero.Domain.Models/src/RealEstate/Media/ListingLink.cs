/*
 * A titled, ordered link attached to a listing, whose kind Json.NET serializes as an enum name.
 */
namespace Torbero.Domain.Models.RealEstate.Media
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Text;

    public class ListingLink
    {
        public int Index { get; set; }

        public string Title { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public LinkType Type { get; set; }

        public Uri Url { get; set; }

        /// <summary>
        /// Debug text: the type name followed by Index, Title, Type and Url, one per line; a null
        /// Title or Url leaves its value blank.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(this.Index)}: {this.Index}");
            builder.AppendLine("Title: " + this.Title);
            builder.AppendLine($"{nameof(this.Type)}: {this.Type}");
            builder.AppendLine($"{nameof(this.Url)}: {this.Url}");
            return builder.ToString();
        }
    }
}
