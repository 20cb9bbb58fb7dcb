/*
 * IntListItem subtype that OfficeGroup.Offices uses to reference an office.
 */
namespace Torbero.Domain.Models.Roster
{
    using Domain.Models.Meta;

    public class OfficeSelection : IntListItem
    {
    }
}
