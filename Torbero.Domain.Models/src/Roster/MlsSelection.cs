/*
 * IntListItem subtype that OfficeMlsMember.Mls uses to refer to an MLS.
 */
namespace Torbero.Domain.Models.Roster
{
    using Domain.Models.Meta;

    public class MlsSelection : IntListItem
    {
    }
}
