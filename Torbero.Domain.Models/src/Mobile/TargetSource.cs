/*
 * Targeting sources; with no explicit values, Services is 0 and the default.
 */
namespace Torbero.Domain.Models.Mobile
{
    public enum TargetSource
    {
        Services,
        Rabbit,
        None,
        ViaListing,
        ViaSavedSearches
    }
}
