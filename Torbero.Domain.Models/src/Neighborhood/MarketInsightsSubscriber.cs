/*
 * Links a contact, identified by its ContactGuid string, to one campaign, with a subscription
 * status and a reason.
 */
using System.ComponentModel;
using System.Text;
using Torbero.Domain.Models.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Neighborhood
{
    public class MarketInsightsSubscriber : Identifiable<int>
    {
        public int CampaignId { get; set; }
        public string ContactGuid { get; set; }

        /// <summary>
        /// Json.NET writes this enum as its name rather than a number; DefaultValue does not set
        /// the starting value, which stays the enum's zero value unless the serializer's
        /// default-value handling populates it.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(Status.Unknown)]
        public Status SubscriptionStatus { get; set; }

        public string Reason { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(CampaignId)}: {CampaignId}");
            builder.AppendLine($"ContactGuid: {ContactGuid}");

            return builder.ToString();
        }
    }
}
