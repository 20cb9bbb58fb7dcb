using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Unknown is 0; members have no EnumMember attributes.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter<ContactType>))]
    [DataContract]
    public enum ContactType
    {
        Unknown,
        HomeNumber,
        MobileNumber,
        OfficeNumber,
        PagerNumber,
        FaxNumber,
        SmsNumber,
        MmsNumber
    }
}
