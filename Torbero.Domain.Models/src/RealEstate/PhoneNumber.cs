using System.Runtime.Serialization;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// A broker's contact number and its kind.
    /// </summary>
    [DataContract]
    public class PhoneNumber : Entity
    {
        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public ContactType Type { get; set; }
    }
}
