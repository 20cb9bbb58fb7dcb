/*
 * Records one recipient row of a campaign email: row id, email and campaign ids, the contact id
 * with a summary of that contact, the send time and an invalid-email flag. It carries an integer
 * owner and implements IOwned, as does its nested summary.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class EmailRecipient : IOwned
    {
        /// <summary>
        /// A long row key, apart from the Guid ids below.
        /// </summary>
        public long RowId { get; set; }

        public Guid EmailId { get; set; }

        public Guid CampaignId { get; set; }

        public string ContactId { get; set; }

        public ContactSummary Contact { get; set; }

        /// <summary>
        /// Null until a send time is recorded.
        /// </summary>
        public long? SentTimestamp { get; set; }

        public bool IsInvalidEmail { get; set; }

        /// <summary>
        /// The Obsolete message points callers to OwnerId; using Owner raises a compiler warning.
        /// </summary>
        [Obsolete("User OwnerId")]
        public string Owner { get; set; }

        public int? OwnerId { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(RowId)}: {RowId}");
            builder.AppendLine($"{nameof(EmailId)}: {EmailId}");
            builder.AppendLine($"{nameof(CampaignId)}: {CampaignId}");
            builder.AppendLine($"ContactId: {ContactId}");
            // The summary's own multi-line text is embedded here; a null summary prints as an
            // empty value.
            builder.AppendLine($"{nameof(Contact)}: {Contact}");
            builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            return builder.ToString();
        }

        /// <summary>
        /// Minimal contact data stored with the recipient: names, primary email and owner.
        /// </summary>
        public class ContactSummary : IOwned
        {
            public string FirstName { get; set; }

            public string LastName { get; set; }

            /// <summary>
            /// Resolves to the nested EmailRecipient.Email below, not Crm.Email, because nested
            /// names take precedence inside this class.
            /// </summary>
            public Email PrimaryEmail { get; set; }

            [Obsolete("Use OwnerId")]
            public string Owner { get; set; }

            public int? OwnerId { get; set; }

            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.AppendLine(base.ToString());
                builder.AppendLine($"FirstName: {FirstName}");
                builder.AppendLine($"LastName: {LastName}");
                builder.AppendLine($"{nameof(PrimaryEmail)}: {PrimaryEmail}");
                builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
                return builder.ToString();
            }
        }

        /// <summary>
        /// A single address with its type and a primary-SMS flag, separate from the campaign Email
        /// resource.
        /// </summary>
        public class Email
        {
            public EmailType Type { get; set; }

            public string EmailAddress { get; set; }

            public bool IsPrimarySms { get; set; }

            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.AppendLine(base.ToString());
                builder.AppendLine($"EmailAddress: {EmailAddress}");
                builder.AppendLine($"{nameof(IsPrimarySms)}: {IsPrimarySms}");
                builder.AppendLine($"{nameof(Type)}: {Type}");
                return builder.ToString();
            }
        }
    }
}
