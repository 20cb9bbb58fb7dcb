using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Diagnostics.CodeAnalysis;

using P_TeamMemberType = Torbero.Domain.Models.Roster.PersonaId;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// Values are taken from PersonaId, so Broker is 1 and Assistant is 2.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter<TeamMemberType>))]
    public enum TeamMemberType
    {
        Unknown = 0,
        Broker = P_TeamMemberType.Broker,
        Assistant = P_TeamMemberType.BrokerAssistant
    }
}
