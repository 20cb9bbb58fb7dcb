/*
 * Stores a consumer's saved listing search with its criteria, notification preferences, market
 * insights settings and the times of the last notifications. New instances start with
 * notifications and email on, SMS and push off, market insights off with a OneMonth frequency, and
 * an empty criteria object. Extensions.ValidatePolygon normalizes the polygon values held in
 * Criteria.
 */
using System;
using Torbero.Domain.Models.MarketInsights;
using Torbero.Domain.Models.Search;
using System.Text;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Consumer
{
    public class SavedSearch : IIdentifiable<int>, IGuid
    {
        /// <summary>
        /// Stays Guid.Empty until assigned, unlike Created, which is stamped at construction.
        /// </summary>
        public Guid Guid { get; set; } = Guid.Empty;

        public int ConsumerId { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public int Id { get; set; }
        public DateTime Created { get; set; } = DateTime.UtcNow;
        public bool NotifyEnabled { get; set; } = true;
        public bool NotifyByEmail { get; set; } = true;
        public int NotifyFrequency { get; set; } = 1;

        public bool NotifyBySms { get; set; }

        public bool NotifyByPushNotification { get; set; } = false;

        /// <summary>
        /// This and the two nullable timestamps below track general, market insights and
        /// new-listing notifications separately. Null means none has been recorded.
        /// </summary>
        public DateTime? LastNotifiedUtc { get; set; }

        public int ExceptionsCount { get; set; }

        public bool MarketInsightsEnabled { get; set; }

        public ReportDuration MarketInsightsFrequency { get; set; } = ReportDuration.OneMonth;
        
        public DateTime? LastMarketInsightsUtc { get; set; }

        public DateTime? LastNewListingNotifiedUtc { get; set; }

        /// <summary>
        /// Non-null by default, so ValidatePolygon's null-Criteria branch is reached only when a
        /// caller sets this to null.
        /// </summary>
        public ListingSearchCriteria Criteria { get; set; } = new ListingSearchCriteria();

        /// <summary>
        /// Prints most fields, with Criteria written through its own ToString. Notes, Created and
        /// LastNewListingNotifiedUtc are left out.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(ConsumerId)}: {ConsumerId}");
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(Guid)}: {Guid}");
            sb.AppendLine($"Name: {Name}");
            sb.AppendLine($"{nameof(ExceptionsCount)}: {ExceptionsCount}");
            sb.AppendLine($"{nameof(LastMarketInsightsUtc)}: {LastMarketInsightsUtc}");
            sb.AppendLine($"{nameof(LastNotifiedUtc)}: {LastNotifiedUtc}");
            sb.AppendLine($"{nameof(MarketInsightsEnabled)}: {MarketInsightsEnabled}");
            sb.AppendLine($"{nameof(MarketInsightsFrequency)}: {MarketInsightsFrequency}");
            sb.AppendLine($"{nameof(NotifyEnabled)}: {NotifyEnabled}");
            sb.AppendLine($"{nameof(NotifyFrequency)}: {NotifyFrequency}");
            sb.AppendLine($"{nameof(NotifyByEmail)}: {NotifyByEmail}");
            sb.AppendLine($"{nameof(NotifyBySms)}: {NotifyBySms}");
            sb.AppendLine($"{nameof(NotifyByPushNotification)}: {NotifyByPushNotification}");
            sb.AppendLine($"{nameof(Criteria)}: {Criteria}");
            return sb.ToString();
        }
    }
}
