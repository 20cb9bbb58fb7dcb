/*
 * IntListItem subtype used to name an office region.
 */
namespace Torbero.Domain.Models.Roster
{
    using Domain.Models.Meta;

    public class OfficeRegion : IntListItem
    {
    }
}
