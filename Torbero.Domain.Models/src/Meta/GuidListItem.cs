/*
 * An id and name list item whose id is a Guid.
 */
using System;

namespace Torbero.Domain.Models.Meta
{
    public class GuidListItem : MetaListItem<Guid>
    {
    }
}
