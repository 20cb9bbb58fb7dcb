/*
 * Base media reference with title, target, thumbnail, MediaBounds and type; the members are
 * virtual so subclasses such as ListingPhoto can pin them.
 */
namespace Torbero.Domain.Models.RealEstate.Media
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Runtime.Serialization;

    public class MediaLink : IMediaLink
    {
        public virtual string Title { get; set; }

        [IgnoreDataMember]
        public virtual MediaBounds Bounds { get; set; }

        public virtual Uri Target { get; set; }

        public virtual Uri Thumbnail { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public virtual MediaType Type { get; set; }

        /// <summary>
        /// Returns the target URL, or the type name when Target is null.
        /// </summary>
        public override string ToString()
        {
            return this.Target?.ToString() ?? base.ToString();
        }
    }
}
