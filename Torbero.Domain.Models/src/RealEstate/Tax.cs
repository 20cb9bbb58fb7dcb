/*
 * A tax entry of a type and an amount, both in its data contract, with the type written to JSON by
 * name.
 */
namespace Torbero.Domain.Models.RealEstate
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    [DataContract]
    public class Tax
    {
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public TaxType Type { get; set; }

        [DataMember]
        public decimal Amount { get; set; }
    }
}
