/*
 * A market insights campaign with a single owner, tied to one saved search, carrying a running
 * flag, the last notification time in UTC and a NewNotificationsEnabled switch.
 */
using System;
using System.Text;
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Neighborhood
{
    public class MarketInsightsCampaign : SingleOwnerResource<int>
    {
        public int SavedSearchId { get; set; }
        public virtual string Name { get; set; }
        /// <summary>
        /// A new campaign starts running unless Running is set to false.
        /// </summary>
        public bool Running { get; set; } = true;
        public DateTime? LastNotifiedUtc { get; set; }
        public bool NewNotificationsEnabled { get; set; }

        /// <summary>
        /// Appends its lines after the base's; LastNotifiedUtc is not among them.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");
            builder.AppendLine($"Name: {Name}");
            builder.AppendLine($"{nameof(Running)}: {Running}");
            builder.AppendLine($"{nameof(NewNotificationsEnabled)}: {NewNotificationsEnabled}");

            return builder.ToString();
        }
    }
}
