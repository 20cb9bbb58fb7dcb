/*
 * Converts neighborhood campaign and subscriber objects into new base market insights objects,
 * returning null for null input.
 */
namespace Torbero.Domain.Models.Neighborhood
{
    public static class Extensions
    {
        /// <summary>
        /// Copies only Id, OwnerId, Running and SavedSearchId, so Name, LastNotifiedUtc,
        /// NewNotificationsEnabled and every neighborhood field stay at their defaults; Running
        /// takes the source's value, not the default of true.
        /// </summary>
        public static MarketInsightsCampaign ToMarketInsightsCampaign(this NeighborhoodCampaign value)
        {
            if (value == null)
                return null;

            return new MarketInsightsCampaign
            {
                Id = value.Id,
                OwnerId = value.OwnerId,
                Running = value.Running,
                SavedSearchId = value.SavedSearchId,
            };
        }

        /// <summary>
        /// Copies Id, CampaignId and ContactGuid; SubscriptionStatus and Reason are not carried
        /// over.
        /// </summary>
        public static MarketInsightsSubscriber ToMarketInsightsSubscriber(this NeighborhoodCampaignSubscriber value)
        {
            if (value == null)
                return null;

            return new MarketInsightsSubscriber
            {
                Id = value.Id,
                CampaignId = value.CampaignId,
                ContactGuid = value.ContactGuid,
            };
        }
    }
}
