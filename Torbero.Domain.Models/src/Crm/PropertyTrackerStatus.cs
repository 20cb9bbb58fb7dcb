using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    /// <summary>
    /// This is used to refer to the status of the property stored in the property tracker.
    /// Users must verify that the property is still associated with them. This is why status
    /// is one part nuanced and also why we need to know when someone viewed a parcel that might
    /// have been confirmed before. Previously this enum was handled as a flag but as a list it can
    /// maintain all the same metadata. To accomplish this each event name will be a flag and
    /// maintained in a single list instead of a duplicate object with additional metadata
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter<PropertyTrackerStatus>))]
    public enum PropertyTrackerStatus
    {
        /// <summary>
        /// We aren't sure whose room the parcel is in. we may have just inserted it.
        /// </summary>
        Unknown,
        /// <summary>
        /// We have left the record in the room it was in before, and need them to perform the confirm action
        /// </summary>
        AssignedToOwner,
        /// <summary>
        /// We do not know which agent is responsible for this property, this will be a common status
        /// for offices as they will have parcels, but no 1:1 mapping of agents to parcels
        /// </summary>
        AssignedToOther,
        /// <summary>
        /// We know this parcel is not in any known consumers room
        /// </summary>
        Unassigned,
        /// <summary>
        /// Sits between Unassigned and AssignedToDefault; values are positional, so inserting
        /// members here renumbers the later ones.
        /// </summary>
        NotFound,
        /// <summary>
        /// This is a probation-like state that is used when we believe that this agent should be the owner but we aren't sure. Usually 
        /// I would expect this to be corrected before the agent sees this status.
        /// </summary>
        AssignedToDefault,
        /// <summary>
        /// We need parcel data for this and are waiting for back-end to finish the necessary look-up or create the missing data.
        /// </summary>
        NotValidated
    }
}
