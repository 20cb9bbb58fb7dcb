/*
 * Pairs a contact id with its primary email address as a plain string.
 */
using System;

namespace Torbero.Domain.Models.Crm
{
    public class FoundContacts
    {
        public Guid Id { get; set; }

        public string PrimaryEmailAddress { get; set; }
    }
}
