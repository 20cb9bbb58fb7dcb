using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Search
{
    /// <summary>
    /// Equals is 0, so a default criterion compares for equality. Between uses Value as the lower
    /// bound and UpperValue as the upper.
    /// </summary>
    [DataContract]
    public enum EvaluationType
    {
        /// <summary>
        /// Both values should match exactly.
        /// </summary>
        [EnumMember]
        Equals,
        /// <summary>
        /// Apply when Op.LessThanOrEqual is the desired operator
        /// </summary>
        [EnumMember]
        LessThanOrEquals,
        /// <summary>
        /// Apply when Op.GreaterThanOrEqual is the desired operator
        /// </summary>
        [EnumMember]
        GreaterThanOrEquals,
        /// <summary>
        /// Apply when "Op.Contains" is the desired operator: Op Min and Op Max is evaluated
        /// </summary>
        [EnumMember]
        Between,
        /// <summary>
        /// Apply when Op.Contains is the desired operator
        /// </summary>
        [EnumMember]
        InCollection
    }
}
