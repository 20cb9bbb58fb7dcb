using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.RealEstate.Media;
using Torbero.Domain.Models.Roster;
using Torbero.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Torbero custom details to overlay
    /// on a listing.
    /// </summary>
    public class ListingOverride : Resource<long,int>
    {
        /// <summary>
        /// The resource type is recorded from the runtime type, so a derived class reports its own
        /// full name.
        /// </summary>
        public ListingOverride()
        {
            this.ResourceTypeName = GetType().FullName;
        }

        /// <summary>
        /// Gets or sets the listing identifier.
        /// </summary>
        /// <value>The listing identifier.</value>
        public int ListingId { get; set; } = default(int);

        /// <summary>
        /// Gets or sets TORBERO Broker IDs associated with x listing.
        /// </summary>
        /// <value>The torbero broker ids.</value>
        public IEnumerable<AgentIdentification> TorberoBrokerIds { get; set; } = Array.Empty<AgentIdentification>();

        /// <summary>
        /// Gets or sets the collection of TORBERO brokers assigned to a given listing.
        /// </summary>
        public IEnumerable<User> TorberoBrokers { get; set; } = Array.Empty<User>();

        /// <summary>
        /// Gets or sets a value indicating whether [torbero brokers use override].
        /// </summary>
        /// <value><c>true</c> if [torbero brokers use override]; otherwise, <c>false</c>.</value>
        public bool TorberoBrokersUseOverride { get; set; } = default(bool);

        /// <summary>
        /// Gets or sets the location latitude.
        /// </summary>
        /// <value>The location latitude.</value>
        public decimal? LocationLatitude { get; set; } = default(decimal?);

        /// <summary>
        /// Gets or sets the location longitude.
        /// </summary>
        /// <value>The location longitude.</value>
        public decimal? LocationLongitude { get; set; } = default(decimal?);

        /// <summary>
        /// Gets or sets a value indicating whether [location use override].
        /// </summary>
        /// <value><c>true</c> if [location use override]; otherwise, <c>false</c>.</value>
        public bool LocationUseOverride { get; set; }

        /// <summary>
        /// Gets or sets the collection of links associated with the listing.
        /// </summary>
        public IEnumerable<ListingLink> Links { get; set; } = Array.Empty<ListingLink>();

        /// <summary>
        /// Gets or sets a value indicating whether to use the listing link overrides instead of the MLS links.
        /// </summary>
        public bool LinksUseOverride { get; set; }

        /// <summary>
        /// Gets or sets the collection of media for the gallery.
        /// </summary>
        public IEnumerable<GalleryMedia> Gallery { get; set; } = Array.Empty<GalleryMedia>();
        /// <summary>
        /// Gets or sets a value indicating whether the gallery should be used instead of the mls photos.
        /// </summary>
        public bool GalleryUseOverride { get; set; }

        /// <summary>
        /// Gets or sets the public remarks.
        /// </summary>
        /// <value>The public remarks.</value>
        public string PublicRemarks { get; set; } = default(string);

        /// <summary>
        /// Gets or sets a value indicating whether [public remarks use override].
        /// </summary>
        /// <value><c>true</c> if [public remarks use override]; otherwise, <c>false</c>.</value>
        public bool PublicRemarksUseOverride { get; set; } = default(bool);

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; } = default(string);

        /// <summary>
        /// Gets or sets a value indicating whether [title use override].
        /// </summary>
        /// <value><c>true</c> if [title use override]; otherwise, <c>false</c>.</value>
        public bool TitleUseOverride { get; set; } = default(bool);

        /// <summary>
        /// A collection of TORBERO user account ids that are associated with the listing and can see and 
        /// manage it in various ways.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<int> Owners
        {
            // Owners are the agent ids from TorberoBrokerIds. A null collection gives an empty set
            // rather than throwing.
            get => TorberoBrokerIds == null ? Array.Empty<int>() : TorberoBrokerIds.Select(id => id.AgentId);
            // Owners are derived, so assignments are ignored.
            set { }
        }

        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // Each overlay value is logged next to the flag that says whether it applies.
            var sb = new StringBuilder();
            // base here is Resource&lt;long,int&gt;, so its own text comes first.
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(ListingId)}: {ListingId}");
            sb.AppendLine("TorberoBrokerIds: " + TorberoBrokerIds.ToCommaSeparatedValues());
            sb.AppendLine($"{nameof(TorberoBrokersUseOverride)}: {TorberoBrokersUseOverride}");
            sb.AppendLine($"{nameof(LocationLatitude)}: {LocationLatitude}");
            sb.AppendLine($"{nameof(LocationLongitude)}: {LocationLongitude}");
            sb.AppendLine($"{nameof(LocationUseOverride)}: {LocationUseOverride}");
            sb.AppendLine("Links: " + Links.ToCommaSeparatedValues());
            sb.AppendLine($"{nameof(LinksUseOverride)}: {LinksUseOverride}");
            sb.AppendLine("Gallery: " + Gallery.ToCommaSeparatedValues());
            sb.AppendLine($"{nameof(GalleryUseOverride)}: {GalleryUseOverride}");
            sb.AppendLine("PublicRemarks: " + PublicRemarks);
            sb.AppendLine($"{nameof(PublicRemarksUseOverride)}: {PublicRemarksUseOverride}");
            sb.AppendLine("Title: " + Title);
            sb.AppendLine($"{nameof(TitleUseOverride)}: {TitleUseOverride}");
            return sb.ToString();
        }
    }
}
