/*
 * Describes a persona for DataContract serialization, where only DataMember properties take part.
 * PersonaId is an enum view over the same Id field. Its getter converts Id through GenericEnum
 * with Unknown as the fallback, and its setter stores the enum's int, so setting either property
 * changes both. When both arrive during deserialization, whichever is assigned last wins.
 * IsAssignable starts true and both default type lists start empty.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Contracts;
    using Newtonsoft.Json;
    using Utility;

    [DataContract]
    public class Persona : IIdentifiable, IIdentifiable<int>, INamed
    {
        [DataMember(IsRequired = false)]
        public string Description { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsAssignable { get; set; } = true;

        [DataMember]
        public bool DelegateToOffice { get; set; }

        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [DefaultValue(PersonaId.Unknown)]
        public PersonaId PersonaId
        {
            get { return GenericEnum<PersonaId>.ToEnum(Id, Domain.Models.Roster.PersonaId.Unknown); }
            set { Id = (int)value; }
        }

        [DataMember(IsRequired = false)]
        public IEnumerable<string> DefaultAuthorizedTypes { get; set; } = new List<string>();

        [DataMember(IsRequired = false)]
        public IEnumerable<string> DefaultAdministrativeTypes { get; set; } = new List<string>();
        
        [DataMember(IsRequired = true)]
        public int Id { get; set; }

        [DataMember(IsRequired = true)]
        public string Name { get; set; }
    }
}
