/*
 * Team member roles whose values come from PersonaId, so Broker is 1 and Assistant 2, and casting
 * between the enums keeps the meaning.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Diagnostics.CodeAnalysis;


namespace Torbero.Domain.Models.Roster
{
    [JsonConverter(typeof(TolerantEnumConverter<TeamMemberType>))]
    public enum TeamMemberType
    {
        Unknown = 0,
        Broker = PersonaId.Broker,
        Assistant = PersonaId.BrokerAssistant
    }
}
