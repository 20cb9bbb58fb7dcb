/*
 * IntListItem subtype that OfficeUserMember.Personas uses to reference a persona.
 */
namespace Torbero.Domain.Models.Roster
{
    using Domain.Models.Meta;

    public class PersonaSelection : IntListItem
    {
    }
}
