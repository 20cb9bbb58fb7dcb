using Torbero.Utility;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Represents search criteria for limiting what id's
    /// are returned, most granular search
    /// </summary>
    public class ListingIdSearchCriteria
    {
        /// <summary>
        /// Gets or sets the roster user account ids.
        /// </summary>
        /// <value>The roster user account ids.</value>
        public System.Collections.Generic.IEnumerable<int> RosterUserAccountIds { get; set; } = default(System.Collections.Generic.IEnumerable<int>);

        /// <summary>
        /// Gets or sets the statuses.
        /// </summary>
        /// <value>The statuses.</value>
        public System.Collections.Generic.IEnumerable<ListingStatus> Statuses { get; set; } = default(System.Collections.Generic.IEnumerable<ListingStatus>);

        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // Uses one line per part so that log output stays readable.
            var sb = new System.Text.StringBuilder();
            // base here is object, so this line writes the type name.
            sb.AppendLine(base.ToString());
            // The ToCommaSeparatedValues extension is applied directly to the collections, which
            // default to null.
            sb.AppendLine("Statuses: " + Statuses.ToCommaSeparatedValues());
            sb.AppendLine("RosterUserAccountIds: " + RosterUserAccountIds.ToCommaSeparatedValues());
            return sb.ToString();
        }
    }
}
