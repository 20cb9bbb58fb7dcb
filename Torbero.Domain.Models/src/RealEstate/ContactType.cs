/*
 * Lists kinds of phone contact, marked for DataContract serialization and read or written as JSON
 * through TolerantEnumConverter.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Unknown is 0; members have EnumMember attributes without explicit values.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter<ContactType>))]
    [DataContract]
    public enum ContactType
    {
        [EnumMember] Unknown,
        [EnumMember] HomeNumber,
        [EnumMember] MobileNumber,
        [EnumMember] OfficeNumber,
        [EnumMember] PagerNumber,
        [EnumMember] FaxNumber,
        [EnumMember] SmsNumber,
        /// <summary>
        /// Values follow declaration order, so MmsNumber is 7, and adding a member above it would
        /// shift its value.
        /// </summary>
        [EnumMember] MmsNumber
    }
}
