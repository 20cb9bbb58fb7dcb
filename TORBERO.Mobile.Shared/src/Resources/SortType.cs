/*
 * Fields a listing list can be sorted by, with the sort direction kept separately.
 */
namespace TORBERO.Mobile.Shared.Resources
{
    public enum SortType
    {
        Price,
        ListDate,
        Status,
        Bedrooms,
        LivingSqFt,
        LotSize,
        OpenHouseDate,
        Location,
        PropertyType,
        Email,
        TreeCount
    }
}
