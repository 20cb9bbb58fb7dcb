using System.Collections.Generic;
using Torbero.Domain.Models.Json;
using Torbero.Utility;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Search
{
    /// <summary>
    ///     Criteria to be used when querying for featured listings of a POM or consumer
    /// </summary>
    public class FeaturedListingsCriteria
    {
        /// <summary>
        /// Wrapped in TolerantEnumConverter so JSON values that match no member are read leniently
        /// rather than failing the whole criteria object.
        /// </summary>
        [JsonConverter(typeof(TolerantEnumConverter<ListingStatus>))]
        public enum ListingStatus
        {
            /// <summary>
            /// Values are not contiguous; keep the numbers fixed because they are what gets
            /// serialized and compared.
            /// </summary>
            Unknown = 0,
            Active = 1,
            Pending = 2,
            Sold = 4,
            NewOnMarket = 6,
        }

        public FeaturedListingsCriteria()
        {
        }

        public int AccountId { get; set; }

        public IEnumerable<ListingStatus> Status { get; set; }

        public SortOrder Sort { get; set; }

        public SortField OrderBy { get; set; }

        public bool IncludeUserAccountListings { get; set; }

        public bool IncludeOfficeAccountListings { get; set; }

        public int? ConsumerId { get; set; }

        public int? SavedSearchId { get; set; }

        /// <summary>
        ///     The number of records to not select before taking.
        /// </summary>
        public int Skip { get; set; }

        /// <summary>
        ///     The number of records to select.
        /// </summary>
        public int Take { get; set; } = int.MaxValue;

        /// <summary>
        ///     The first MLS IDs to include in the result - if they match. Obfuscated.
        /// </summary>
        public IEnumerable<int> Head { get; set; }

        /// <summary>
        ///     Featured listings to exclude by MLS ID. Obfuscated.
        /// </summary>
        public IEnumerable<int> Exclusions { get; set; }

        /// <summary>
        ///     Featured listings to exclude by MLS ID. Obfuscated.
        /// </summary>
        public IEnumerable<int> Ex
        {
            // Ex is only an alias over Exclusions, so setting either replaces the same list.
            get { return Exclusions; }
            set { Exclusions = value; }
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            // base.ToString() puts the type name at the top of the log text.
            sb.AppendLine(base.ToString());
            sb.AppendLine(string.Format("{0}: {1}", nameof(AccountId), AccountId));
            sb.AppendLine(string.Format("{0}: {1}", nameof(ConsumerId), ConsumerId));
            sb.AppendLine(string.Format("{0}: {1}", nameof(IncludeUserAccountListings), IncludeUserAccountListings));
            sb.AppendLine(string.Format("{0}: {1}", nameof(IncludeOfficeAccountListings),
                IncludeOfficeAccountListings));
            sb.AppendLine(string.Format("{0}: {1}", nameof(SavedSearchId), SavedSearchId));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Skip), Skip));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Take), Take));
            sb.AppendLine(string.Format("{0}: {1}", nameof(OrderBy), OrderBy));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Sort), Sort));
            // Status, Head and Exclusions may be null if never set; these lines rely on
            // ToCommaSeparatedValues accepting that.
            sb.AppendLine("Status: " + Status.ToCommaSeparatedValues());
            sb.AppendLine("Head: " + Head.ToCommaSeparatedValues());
            sb.AppendLine("Exclusions: " + Exclusions.ToCommaSeparatedValues());
            return sb.ToString();
        }
    }
}
