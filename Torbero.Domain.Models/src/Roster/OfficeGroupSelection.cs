/*
 * IntListItem subtype used to select an office group.
 */
namespace Torbero.Domain.Models.Roster
{
    using Domain.Models.Meta;

    public class OfficeGroupSelection : IntListItem
    {
    }
}
