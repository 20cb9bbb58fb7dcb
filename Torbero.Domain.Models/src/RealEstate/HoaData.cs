namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Shared for indexing and accessing Geo Hoa data.
    /// </summary>
    public class HoaData
    {
        /// <summary>
        /// Gets/Sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets/Sets the HOA dues.
        /// </summary>
        public decimal? Dues { get; set; }
    }
}
