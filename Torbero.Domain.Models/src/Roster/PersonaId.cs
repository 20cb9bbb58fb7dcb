/*
 * User personas with explicit ids; Unknown is 0 and the default. TeamMemberType reuses Broker and
 * BrokerAssistant, so their values 1 and 2 must not change.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Roster
{
    [JsonConverter(typeof(TolerantEnumConverter<PersonaId>))]
    public enum PersonaId
    {
        Unknown = 0,
        Broker = 1,
        BrokerAssistant = 2,
        CorporateManager = 3,
        CorporateStaff = 4,
        CRMCampaignManager = 5,
        Office = 6,
        OfficeManager = 7,
        StandardUser = 8,
        Team = 9,
        BrokerCare = 10,
        CorporateSystemAdmin = 11,
        Developer = 12,
        OfficeBroker = 13,
        OfficeOwner = 14,
        OfficeStaffManager = 15,
        OfficeSupportStaff = 16,
        /// <summary>
        /// Jumps from 16 to 20; 17 through 19 match no member.
        /// </summary>
        Salesforce = 20
    }
}
