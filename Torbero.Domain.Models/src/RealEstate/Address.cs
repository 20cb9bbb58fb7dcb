namespace Torbero.Domain.Models.RealEstate
{
    using System.Text;

    /// <summary>
    /// Common entity to tie to a PostalZip for segmentation.
    /// Wraps the friendly address of a given office.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Gets/Sets the Street Full address with Line1 and Line 2 combined. 
        /// Line2 is optional.
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// Gets/Sets address line 2 in case there are 2 lines to a post addrress.
        /// Typically unused.
        /// </summary>
        public string Street2 { get; set; }

        /// <summary>
        /// Gets/Sets the name of the County Note: this field is for coding use and 
        /// may not be present on Listings from some MLSes.
        /// </summary>
        public string County { get; set; }

        /// <summary>
        /// Gets/Sets the name of the City.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets/Sets the state abbreviation.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets/Sets the state name.
        /// </summary>
        public string StateName { get; set; }

        /// <summary>
        /// Gets/Sets the postal zip code.
        /// </summary>
        public string Zip { get; set; }

        /// <remarks>Note: for coding use only, may not be present on Listings from some MLSes.</remarks>
        public bool Undisclosed { get; set; }

        /// <remarks>Note: for coding use only, may not be present on Listings from some MLSes.</remarks>
        public bool UnMapped { get; set; }

        /// <summary>
        /// Gets/Sets the internal unique identifier for indexing a specific Iss.Idx Geo Datasource.
        /// May not be persisted.
        /// </summary>
        public int? GeoId { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Debug text only; County, Zip and the flags are left out.
            var result = new StringBuilder();

            // base.ToString() here gives the type name as the first line.
            result.AppendLine(base.ToString());
            result.AppendLine("Street: " + this.Street);
            result.AppendLine("Street2: " + this.Street2);
            result.AppendLine("City: " + this.City);
            result.AppendLine("State: " + this.State);

            return result.ToString();
        }
    }
}
