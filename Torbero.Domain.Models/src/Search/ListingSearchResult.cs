using System.Collections.Generic;
using System.Runtime.Serialization;
using Torbero.Domain.Models.RealEstate;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Search
{
    /// <summary>
    ///     Search results object
    /// </summary>
    [DataContract]
    public class ListingSearchResult
    {
        /// <summary>
        ///     Count of returned listings
        /// </summary>
        [DataMember]
        public int Count { get; set; }

        /// <summary>
        ///     Collection of listings composing the search result
        /// </summary>
        [DataMember]
        public IEnumerable<Listing> Listings { get; set; } = new Listing[] { };

        /// <summary>
        ///     Status of the request
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public ResultStatus Status { get; set; } = ResultStatus.Error;
    }
}
