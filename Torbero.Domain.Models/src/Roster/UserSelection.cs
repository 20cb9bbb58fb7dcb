/*
 * Empty subclass of IntListItem that adds no members of its own.
 */
using Torbero.Domain.Models.Meta;

namespace Torbero.Domain.Models.Roster
{
    public class UserSelection : IntListItem
    {
    }
}
