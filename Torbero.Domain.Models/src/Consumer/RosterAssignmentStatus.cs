/*
 * Roster assignment states: unassigned, assigned to an alias, to the default or to another, or not
 * found, numbered 1 to 5.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Consumer
{
    [JsonConverter(typeof(TolerantEnumConverter<RosterAssignmentStatus>))]
    public enum RosterAssignmentStatus
    {
        Unknown = 0,
        Unassigned,
        AssignedToAlias,
        AssignedToDefault,
        AssignedToOther,
        NotFound
    }
}
