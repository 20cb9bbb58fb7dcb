/*
 * Client operating systems, marked for Newtonsoft through TolerantEnumConverter and for
 * DataContract serialization; no EnumMember sets a Value, so each member's name is its contract
 * name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Mobile
{
    [JsonConverter(typeof(TolerantEnumConverter<OperatingSystemType>))]
    [DataContract]
    public enum OperatingSystemType
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        Android,
        [EnumMember]
        iOS,
        /// <summary>
        /// Windows Phone OS is no longer supported/maintained.
        /// </summary>
        [EnumMember]
        [Obsolete]
        Phone7,
        /// <summary>
        /// Obsolete members stay in place so Windows keeps 5 and OSX keeps 6.
        /// </summary>
        [EnumMember]
        [Obsolete]
        Android_Amazon,
        [EnumMember]
        Windows,
        [EnumMember]
        OSX
    }
}
