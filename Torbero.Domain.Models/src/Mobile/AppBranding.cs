/*
 * A data-contract record of a branding id, broker alias and the client's operating system type, OS
 * version and user agent, with ToString writing each value on its own line after the runtime type
 * name.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using static System.String;

namespace Torbero.Domain.Models.Mobile
{
    [DataContract]
    public class AppBranding
    {
        /// <summary>
        /// These are public fields rather than properties; the DataMember attributes bring each of
        /// them into the data contract.
        /// </summary>
        [DataMember]
        public Guid BrandingId;

        [DataMember]
        public string BrokerAlias;

        [DataMember]
        public OperatingSystemType OsType;

        /// <summary>
        /// A System.Version, so a null value prints as nothing after its label.
        /// </summary>
        [DataMember]
        public Version OsVersion;

        [DataMember]
        public string UserAgent;

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine("BrandingId: " + BrandingId);
            builder.AppendLine("BrokerAlias: " + BrokerAlias);
            builder.AppendLine("OsType: " + OsType);
            builder.AppendLine("OsVersion: " + OsVersion);
            builder.AppendLine("UserAgent: " + UserAgent);

            return builder.ToString();
        }
    }
}
