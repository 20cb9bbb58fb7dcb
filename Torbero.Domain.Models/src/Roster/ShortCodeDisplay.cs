namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// To be used within MDS, not exposed outside of RES, a container for display and metadata as used by QML
    /// </summary>
    public class ShortCodeDisplay : ShortCodeReservation
    {
        /// <summary>
        /// If this short code has been reserved for a listing ID, the listing's MLS ID will be returned here
        /// </summary>
        public string MlsListingId { get; set; }
    }
}
