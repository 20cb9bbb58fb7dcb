/*
 * Listing states, where Unknown is 0 and is what an unset value reads as.
 */
namespace TORBERO.Mobile.Shared.Resources
{
    public enum ListingStatus
    {
        Unknown,
        New,
        Active,
        Pending,
        Sold,
    }
}
