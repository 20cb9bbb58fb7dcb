/*
 * A feature record whose data contract carries only Key, Type and Name; Id and Description are
 * marked IgnoreDataMember and stay out of DataContract output.
 */
namespace Torbero.Domain.Models.RealEstate.Legacy
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class LegacyFeature
    {
        [IgnoreDataMember]
        public int Id { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public LegacyFeatureType Type { get; set; }

        [DataMember]
        public string Name { get; set; }

        [IgnoreDataMember]
        public string Description { get; set; }
    }
}
