/*
 * Turns a campaign's single contact selection into request values: explicit contact ids, a search
 * text, search categories or an all-contacts flag. The selection is always read through
 * ToBulkRequest. ToBulkRequest yields null for a null campaign or an empty ContactsForList, and
 * throws NotSupportedException when there is more than one selection. Ids come back only when
 * AllContacts is false. Search text and categories come back only when it is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torbero.Utility;

namespace Torbero.Domain.Models.Crm
{
    public static class CampaignExtension
    {
        /// <summary>
        /// Example: one selection gives that selection, none gives null, and two throw. The
        /// exception message carries the campaign's ToString.
        /// </summary>
        internal static BulkContacts ToBulkRequest(this Campaign value)
        {
            if (value == null)
            {
                return null;
            }

            if (value.ContactsForList.IsNullOrEmpty())
            {
                return null;
            }

            if (value.ContactsForList.Count > 1)
            {
                throw new NotSupportedException($"{nameof(Campaign.ContactsForList)}.{nameof(Campaign.ContactsForList.Count)} exceeds 1 \n {value}");
            }

            return value.ContactsForList.First();
        }

        /// <summary>
        /// Example: ids a and b with AllContacts false give a and b. With AllContacts true the
        /// result is empty even though the ids are set.
        /// </summary>
        public static IEnumerable<string> ToRequestContactIdList(this Campaign value)
        {
            BulkContacts contacts = value.ToBulkRequest();

            if (contacts == null)
            {
                return Array.Empty<string>();
            }

            if (contacts.AllContacts)
            {
                return Array.Empty<string>();
            }

            if (contacts.ContactIds.IsNullOrEmpty())
            {
                return Enumerable.Empty<string>();
            }

            return contacts.ContactIds;
        }

        /// <summary>
        /// Search text and categories are non-empty only when AllContacts is true, so for any
        /// non-null campaign the result equals IsRequestAllContacts.
        /// </summary>
        public static bool IsSearchRequest(this Campaign value)
        {
            if (value == null)
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(value.ToRequestSearchText()))
            {
                return true;
            }

            if (value.ToRequestSearchCategories().Any())
            {
                return true;
            }

            if (value.IsRequestAllContacts())
            {
                return true;
            }

            return false;
        }

        public static bool IsRequestAllContacts(this Campaign value)
        {
            BulkContacts bulk = value.ToBulkRequest();

            if (bulk == null)
            {
                return false;
            }

            return bulk.AllContacts;
        }

        /// <summary>
        /// Example: SearchTerm "  smith " with AllContacts true gives "smith". A whitespace-only
        /// term, or AllContacts false, gives an empty string, never null.
        /// </summary>
        public static string ToRequestSearchText(this Campaign value)
        {
            BulkContacts contacts = value.ToBulkRequest();

            if (contacts == null)
            {
                return string.Empty;
            }

            if (!contacts.AllContacts)
            {
                return string.Empty;
            }

            if (string.IsNullOrWhiteSpace(contacts.SearchTerm))
            {
                return string.Empty;
            }

            return contacts.SearchTerm.Trim();
        }

        /// <summary>
        /// Blank entries are dropped, and the rest are trimmed, then deduplicated case-sensitively.
        /// So " x", "x " and "" give one "x". The query is deferred and runs again on each
        /// enumeration.
        /// </summary>
        public static IEnumerable<string> ToRequestSearchCategories(this Campaign value)
        {
            BulkContacts contacts = value.ToBulkRequest();

            if (contacts == null)
            {
                return Array.Empty<string>();
            }

            if (!contacts.AllContacts)
            {
                return Array.Empty<string>();
            }

            if (contacts.Categories.IsNullOrEmpty())
            {
                return Array.Empty<string>();
            }

            return
            (
                from c in contacts.Categories
                where !string.IsNullOrWhiteSpace(c)
                select c.Trim()
            ).Distinct();
        }
    }
}
