/*
 * Bundles the filters for a paged contact search: owner, tracker status, list, campaign, labels,
 * search terms with matching options, and email validity. Every member is a public field rather
 * than a property.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class ContactSearchCriteria : Pageable
    {
        /// <summary>
        /// Zero when not assigned, as an int field.
        /// </summary>
        public int OwnerId;

        /// <summary>
        /// Nullable, so it can stay unset instead of taking the enum's default value.
        /// </summary>
        public PropertyTrackerStatus? PropertyTrackerStatus;

        /// <summary>
        /// Guid is a value type, so these start as Guid.Empty rather than null.
        /// </summary>
        public Guid ListId = Guid.Empty;
        public Guid CampaignId = Guid.Empty;

        public IEnumerable<string> Labels = new string[0];

        public IEnumerable<string> SearchTerms = new string[0];

        /// <summary>
        /// Matching is case-sensitive unless a caller sets this false; exact match starts false.
        /// </summary>
        public bool SearchTermsCaseSensitive = true;

        public bool SearchTermExactMatch;

        /// <summary>
        /// Three states: null leaves it unset, true or false picks one.
        /// </summary>
        public bool? ValidEmail;

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            builder.AppendLine($"{nameof(PropertyTrackerStatus)}: {PropertyTrackerStatus}");
            builder.AppendLine($"{nameof(CampaignId)}: {CampaignId}");
            builder.AppendLine($"{nameof(ListId)}: {ListId}");
            builder.AppendLine($"{nameof(SearchTerms)}: {SearchTerms}");
            builder.AppendLine($"{nameof(SearchTermsCaseSensitive)}: {SearchTermsCaseSensitive}");
            builder.AppendLine($"{nameof(SearchTermExactMatch)}: {SearchTermExactMatch}");
            builder.AppendLine($"{nameof(ValidEmail)}: {ValidEmail}");
            return builder.ToString();
        }
    }
}
