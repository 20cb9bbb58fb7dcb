/*
 * Ownership by a nullable integer OwnerId, with the string Owner kept only as obsolete.
 */
using System;

namespace Torbero.Domain.Models.Crm
{
    public interface IOwned
    {
        [Obsolete("Use OwnerId")]
        string Owner { get; set; }
        int? OwnerId { get; set; }
    }
}
