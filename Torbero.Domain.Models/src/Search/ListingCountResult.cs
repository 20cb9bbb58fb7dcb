using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Search
{
    /// <summary>
    ///     Listing count as requested from search services
    /// </summary>
    [DataContract]
    public class ListingCountResult
    {
        /// <summary>
        ///     Count of returned listings
        /// </summary>
        [DataMember]
        public int Count { get; set; }

        /// <summary>
        ///     Status of the request
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public ResultStatus Status { get; set; } = ResultStatus.Error;
    }
}
