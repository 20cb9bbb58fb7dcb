/*
 * A state with a code and a name for DataContract serialization. Code is serialized first and Name
 * second. Both are marked required, so input missing either fails DataContract deserialization.
 */
namespace Torbero.Domain.Models.Roster
{
    using Contracts;
    using System.Runtime.Serialization;

    [DataContract]
    public class State : ICoded, INamed
    {
        /// <summary>
        /// Also the ISO State Code
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string Code { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Name { get; set; }
    }
}
