/*
 * Search result outcomes as a data contract; Unknown is 0 and the default, ExceededMaxResults 3.
 */
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Search
{
    [DataContract]
    public enum ResultStatus
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        Success,
        [EnumMember]
        Error,
        [EnumMember]
        ExceededMaxResults
    }
}
