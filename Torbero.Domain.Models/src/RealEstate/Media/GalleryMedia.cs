/*
 * One gallery entry with its position, title, kind, and separate URL slots for a Matterport tour,
 * a photo, a video and a thumbnail.
 */
namespace Torbero.Domain.Models.RealEstate.Media
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Text;

    public class GalleryMedia
    {
        public int Index { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// StringEnumConverter makes Json.NET write and read Type by its enum name instead of its
        /// number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public GalleryType Type { get; set; }

        public Uri Matterport { get; set; }

        public Uri Photo { get; set; }

        public Uri Video { get; set; }

        public Uri Thumbnail { get; set; }

        /// <summary>
        /// Prints the type name, then every property on its own line; a null Uri or Title shows as
        /// an empty value.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(this.Index)}: {this.Index}");
            builder.AppendLine("Title: " + this.Title);
            builder.AppendLine($"{nameof(this.Type)}: {this.Type}");
            builder.AppendLine($"{nameof(this.Matterport)}: {this.Matterport}");
            builder.AppendLine($"{nameof(this.Photo)}: {this.Photo}");
            builder.AppendLine($"{nameof(this.Video)}: {this.Video}");
            builder.AppendLine($"{nameof(this.Thumbnail)}: {this.Thumbnail}");
            return builder.ToString();
        }
    }
}
