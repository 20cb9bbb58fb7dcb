/*
 * Contact request that also carries a listing id and a tour date string.
 */
namespace TORBERO.Mobile.Shared.Models
{
    public class ListingContactRequest : ContactRequest
    {
        public int listingId { get; set; }
        public string scheduleTourDate { get; set; }
    }
}
