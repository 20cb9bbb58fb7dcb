/*
 * Records when a publisher last ran, with Id as an int view of Publisher rather than a separate
 * stored value.
 */
using System;
using Torbero.Utility;

namespace Torbero.Domain.Models.PBIApi
{
    public class PublisherLastRun
    {
        /// <summary>
        /// Reading converts Publisher to its underlying number; writing passes the number to
        /// GenericEnum&lt;PublisherType&gt;.ToEnum with PublisherType.Unknown and stores the result
        /// in Publisher.
        /// </summary>
        public int Id
        {
            get => Convert.ToInt32(Publisher);
            set => Publisher = GenericEnum<PublisherType>.ToEnum(value, PublisherType.Unknown);
        }

        public PublisherType Publisher { get; set; }
        public DateTime? LastRun { get; set; }
    }
}
