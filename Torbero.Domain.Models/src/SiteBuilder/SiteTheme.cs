/*
 * Describes a site theme: its CSS, layout, HTML and the content types allowed in each slot, as a
 * list of lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.SiteBuilder
{
    /// <summary>
    /// Under DataContract, only members marked DataMember take part in data-contract serialization,
    /// and all seven here are marked.
    /// </summary>
    [DataContract]
    public class SiteTheme
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public int Version { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Css { get; set; }
        [DataMember]
        public string Layout { get; set; }
        [DataMember]
        public string Html { get; set; }
        [DataMember]
        public IList<IList<ContentType>> ContentTypes { get; set; }
    }
}
