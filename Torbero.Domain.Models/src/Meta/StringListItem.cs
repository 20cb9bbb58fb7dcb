/*
 * An id and name list item whose id is a string, which may be null.
 */
namespace Torbero.Domain.Models.Meta
{
    public class StringListItem : MetaListItem<string>
    {
    }
}
