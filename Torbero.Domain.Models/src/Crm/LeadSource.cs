/*
 * Channels a lead can come from; Unknown is 0, so it is also the default value.
 */
using Newtonsoft.Json;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    public enum LeadSource
    {
        Unknown,
        MobileApp,
        OpenHouse,
        Test,
        Website
    }
}
