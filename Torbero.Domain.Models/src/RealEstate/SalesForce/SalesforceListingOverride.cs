/*
 * Carries per-listing overrides for broker aliases, location, links, gallery, public remarks and
 * title. Each overridable value is paired with a UseOverride flag, so the value and whether to
 * apply it are separate settings; an empty list or null string does not by itself say whether the
 * override is on.
 */
namespace Torbero.Domain.Models.RealEstate.SalesForce
{
    using Torbero.Domain.Models.RealEstate.Media;
    using Torbero.Utility;
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class SalesforceListingOverride
    {
        public int ListingId { get; set; }

        /// <summary>
        /// Collections start as empty arrays, so ToString and other enumerating code meet a
        /// sequence rather than null unless a caller assigns null.
        /// </summary>
        public IEnumerable<string> TorberoBrokerAliasList { get; set; } = new string[] { };

        public bool TorberoBrokersUseOverride { get; set; }

        /// <summary>
        /// Latitude and longitude are nullable decimals kept apart from LocationUseOverride, so the
        /// flag can be set while either coordinate is missing.
        /// </summary>
        public decimal? LocationLatitude { get; set; }

        public decimal? LocationLongitude { get; set; }

        public bool LocationUseOverride { get; set; }

        public IEnumerable<ListingLink> Links { get; set; } = Array.Empty<ListingLink>();

        public bool LinksUseOverride { get; set; }

        public IEnumerable<GalleryMedia> Gallery { get; set; } = Array.Empty<GalleryMedia>();

        public bool GalleryUseOverride { get; set; }

        public string PublicRemarks { get; set; }

        public bool PublicRemarksUseOverride { get; set; }

        public string Title { get; set; }

        public bool TitleUseOverride { get; set; }

        /// <summary>
        /// Debug text: the type name, then each value and flag on its own line; the three sequences
        /// are rendered through ToCommaSeparatedValues.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(this.ListingId)}: {this.ListingId}");
            builder.AppendLine("TorberoBrokerAliasList: " + this.TorberoBrokerAliasList.ToCommaSeparatedValues());
            builder.AppendLine($"{nameof(this.TorberoBrokersUseOverride)}: {this.TorberoBrokersUseOverride}");
            builder.AppendLine($"{nameof(this.LocationLatitude)}: {this.LocationLatitude}");
            builder.AppendLine($"{nameof(this.LocationLongitude)}: {this.LocationLongitude}");
            builder.AppendLine($"{nameof(this.LocationUseOverride)}: {this.LocationUseOverride}");
            builder.AppendLine("Links: " + this.Links.ToCommaSeparatedValues());
            builder.AppendLine($"{nameof(this.LinksUseOverride)}: {this.LinksUseOverride}");
            builder.AppendLine("Gallery: " + this.Gallery.ToCommaSeparatedValues());
            builder.AppendLine($"{nameof(this.GalleryUseOverride)}: {this.GalleryUseOverride}");
            builder.AppendLine("PublicRemarks: " + this.PublicRemarks);
            builder.AppendLine($"{nameof(this.PublicRemarksUseOverride)}: {this.PublicRemarksUseOverride}");
            builder.AppendLine("Title: " + this.Title);
            builder.AppendLine($"{nameof(this.TitleUseOverride)}: {this.TitleUseOverride}");
            return builder.ToString();
        }
    }
}
