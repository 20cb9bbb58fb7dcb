/*
 * Roster account kinds; Unknown is 0 and the default, and OfficeGroup, declared last, is 7.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Roster
{
    [JsonConverter(typeof(TolerantEnumConverter<AccountType>))]
    public enum AccountType
    {
        Unknown,
        User,
        Office,
        Company,
        System,
        Team,
        Mls,
        OfficeGroup
    }
}
