/*
 * An id and name list item keyed by int that also declares the non-generic IIdentifiable.
 */
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Meta
{
    public class IntListItem : MetaListItem<int>, IIdentifiable
    {
    }
}
