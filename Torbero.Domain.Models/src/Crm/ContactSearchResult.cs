/*
 * Returns one page of contact search hits with the overall total, using a nested Contact shape.
 * Within this class the name Contact resolves to the nested type, so the Data collection holds
 * these summaries, and the full contact types are reached as Crm.Contact.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.Crm
{
    public class ContactSearchResult
    {
        /// <summary>
        /// Because of the nested class, this is IEnumerable of ContactSearchResult.Contact, not the
        /// namespace-level Contact.
        /// </summary>
        public IEnumerable<Contact> Data { get; set; } = new Contact[0];

        public long Total { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"Data: {Data.ToCommaSeparatedValues()}");
            builder.AppendLine($"{nameof(Total)}: {Total}");
            return builder.ToString();
        }

        /// <summary>
        /// Flattened view of a contact: ids, names, company, primary email and phone, labels, image
        /// and email-validation data.
        /// </summary>
        public class Contact
        {
            public string Id { get; set; }

            /// <summary>
            /// Marked Obsolete, so any new use raises a compiler warning; OwnerId is the integer
            /// owner.
            /// </summary>
            [Obsolete]
            public string Owner { get; set; }

            public int? OwnerId { get; set; }

            public string FirstName { get; set; }

            public string LastName { get; set; }

            public string CompanyName { get; set; }

            /// <summary>
            /// Written as Crm.Contact.Email because a bare Contact here would name this nested
            /// class.
            /// </summary>
            public Crm.Contact.Email PrimaryEmail { get; set; }

            public Crm.Contact.Phone PrimaryPhone { get; set; }

            public IList<Crm.Contact.Label> Labels { get; set; }

            public string ImageUrl { get; set; }

            /// <summary>
            /// When at least one name part is non-empty, takes the first character of each through
            /// SubstringSafe and trims the join; FirstName "Ann" and LastName "Lee" give "AL". If
            /// both are null or empty it returns "?".
            /// </summary>
            public string Initials => !string.IsNullOrEmpty(FirstName) || !string.IsNullOrEmpty(LastName)
                ? (FirstName.SubstringSafe(0, 1) + LastName.SubstringSafe(0, 1)).Trim()
                : "?";

            public PropertyTrackerStatus PropertyTrackerStatus { get; set; }

            public int? ConsumerUserId { get; set; }

            /// <summary>
            /// Nullable score; the separate bool beside it is not nullable and defaults to false.
            /// </summary>
            public double? PrimaryEmailValidationScore { get; set; }

            public bool PrimaryEmailValidationScoreOverride { get; set; }


            /// <summary>
            /// CompanyName, phone, labels and image are not written.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.AppendLine(base.ToString());
                builder.AppendLine($"Id: {Id}");
                builder.AppendLine($"{nameof(ConsumerUserId)}: {ConsumerUserId}");
                builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
                builder.AppendLine($"FirstName: {FirstName}");
                builder.AppendLine($"LastName: {LastName}");
                builder.AppendLine($"{nameof(PropertyTrackerStatus)}: {PropertyTrackerStatus}");
                builder.AppendLine($"{nameof(PrimaryEmail)}: {PrimaryEmail}");
                builder.AppendLine($"{nameof(PrimaryEmailValidationScore)}: {PrimaryEmailValidationScore}");
                builder.AppendLine($"{nameof(PrimaryEmailValidationScoreOverride)}: {PrimaryEmailValidationScoreOverride}");
                return builder.ToString();
            }
        }
    }
}
