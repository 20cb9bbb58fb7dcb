/*
 * Builds unsaved list definitions for a campaign's recipients. Both use the same name pattern and
 * Broker scope and differ only in list type, Default or SendOnce.
 */
namespace Torbero.Domain.Models.Crm
{
    public static class ListFactory
    {
        public static List DefaultCampaignListDefinition(string campaignName)
        {
            return new List
            {
                Name = $"Recipients for {campaignName}",
                Scope = ListScope.Broker,
                Type = ListType.Default,
            };
        }

        public static List SendOnceCampaignListDefinition(string campaignName)
        {
            return new List
            {
                Name = $"Recipients for {campaignName}",
                Scope = ListScope.Broker,
                Type = ListType.SendOnce,
            };
        }
    }
}
