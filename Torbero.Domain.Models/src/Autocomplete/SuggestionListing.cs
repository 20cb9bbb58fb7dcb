/*
 * Listing location, MLS id and short code; missing coordinates or short code arrive as 0.
 */
namespace Torbero.Domain.Models.Autocomplete
{
    public class SuggestionListing
    {
        public int Id { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string MlsListingId { get; set; } = string.Empty;
        public int ShortCode { get; set; }
    }
}
