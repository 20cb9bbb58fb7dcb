/*
 * Records one app install: the broker alias and optional broker id, an activity id, the caller's
 * address and the device, operating system and browser names and versions. ToString prints the
 * runtime type name and then every value on its own line.
 */
using System.Text;

namespace Torbero.Domain.Models.Mobile
{
    public class AppInstall
    {
        public string BrokerAlias { get; set; }

        /// <summary>
        /// Optional; a null value prints as nothing after its label.
        /// </summary>
        public int? BrokerId { get; set; }
        public int ActivityId { get; set; }
        /// <summary>
        /// Held as an int rather than text, so ToString prints it as a plain decimal number.
        /// </summary>
        public int IpAddress { get; set; }
        public string DeviceName { get; set; }
        public string DeviceVersion { get; set; }
        public string OsName { get; set; }
        public string OsVersion { get; set; }
        public string BrowserName { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine("BrokerAlias: " + BrokerAlias);
            builder.AppendLine("BrokerId: " + BrokerId);
            builder.AppendLine("ActivityId: " + ActivityId);
            builder.AppendLine("IpAddress: " + IpAddress);
            builder.AppendLine("DeviceName: " + DeviceName);
            builder.AppendLine("DeviceVersion: " + DeviceVersion);
            builder.AppendLine("OsName: " + OsName);
            builder.AppendLine("OsVersion: " + OsVersion);
            builder.AppendLine("BrowserName: " + BrowserName);

            return builder.ToString();
        }
    }
}
