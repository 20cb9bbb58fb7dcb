/*
 * Describes the client behind a request as data contracts: ClientInfo bundles the broker alias, IP
 * and branding id with device, operating system and user agent parts. Those parts start with empty
 * strings, and OS and UserAgent render themselves as their family followed by a dotted version
 * that VersionString builds by dropping empty pieces.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Torbero.Domain.Models.Mobile
{
    [DataContract]
    public class ClientInfo
    {
        [DataMember(Name = "BrokerAlias")] public string BrokerAlias { get; set; } = string.Empty;

        [DataMember] public string IP { get; set; } = string.Empty;

        /// <summary>
        /// The three part objects start as empty-string instances, so on an object built with new
        /// they are not null; DataContractSerializer does not run field initializers when it
        /// deserializes, so a member missing from the input stays null there.
        /// </summary>
        [DataMember]
        public Device Device = new Device(string.Empty, string.Empty,
            string.Empty);

        [DataMember] public OS OS = new OS(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

        [DataMember]
        public UserAgent UserAgent = new UserAgent(string.Empty, string.Empty, string.Empty, string.Empty);

        [DataMember]
        public System.Guid BrandingId { get; set; }

        /// <summary>
        /// Covers the branding id, alias, IP, device and OS; the device contributes only its
        /// Family, and the OS its family and version.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine("BrandingId: " + BrandingId);
            builder.AppendLine("BrokerAlias: " + BrokerAlias);
            builder.AppendLine("IP: " + IP);
            builder.AppendLine("Device: " + Device);
            builder.AppendLine("OS: " + OS);

            return builder.ToString();
        }
    }

    [DataContract]
    public class Device
    {
        [DataMember] public string Brand { get; set; } = string.Empty;

        [DataMember] public string Family { get; set; } = string.Empty;

        [DataMember] public string Model { get; set; } = string.Empty;

        /// <summary>
        /// family must not be null, since it is trimmed without a check; a null brand or model
        /// leaves that property at its empty default instead of throwing.
        /// </summary>
        public Device(string family, string brand, string model)
        {
            Family = family.Trim();
            if (brand != null) Brand = brand.Trim();

            if (model != null) Model = model.Trim();
        }

        public Device()
        {
        }

        public override string ToString()
        {
            return Family;
        }
    }

    [DataContract]
    public class OS
    {
        [DataMember] public string Family { get; set; } = string.Empty;

        [DataMember] public string Major { get; set; } = string.Empty;

        [DataMember] public string Minor { get; set; } = string.Empty;

        [DataMember] public string Patch { get; set; } = string.Empty;

        [DataMember] public string PatchMinor { get; set; } = string.Empty;

        /// <summary>
        /// Stores the arguments as given, without trimming, so null arguments replace the empty
        /// defaults with null.
        /// </summary>
        public OS(string family, string major, string minor, string patch, string patchMinor)
        {
            Family = family;
            Major = major;
            Minor = minor;
            Patch = patch;
            PatchMinor = patchMinor;
        }

        public OS()
        {
        }

        private string Version => VersionString.Format(Major, Minor, Patch, PatchMinor);

        public override string ToString()
        {
            // With Major "14", Minor "", Patch "2" and PatchMinor null, version is "14.2" and the
            // result is the family, a space and "14.2"; when every part is empty the result is the
            // family alone.
            var version = VersionString.Format(Major, Minor, Patch, PatchMinor);
            return Family + (!string.IsNullOrEmpty(version) ? " " + version : null);
        }
    }

    public class UserAgent
    {
        public string Family { get; set; } = string.Empty;

        public string Major { get; set; } = string.Empty;

        public string Minor { get; set; } = string.Empty;

        public string Patch { get; set; } = string.Empty;

        public UserAgent(string family, string major, string minor, string patch)
        {
            Family = family;
            Major = major;
            Minor = minor;
            Patch = patch;
        }

        public UserAgent()
        {
        }

        private string Version => VersionString.Format(Major, Minor, Patch);

        public override string ToString()
        {
            var version = VersionString.Format(Major, Minor, Patch);
            return Family + (!string.IsNullOrEmpty(version) ? " " + version : null);
        }
    }

    static class VersionString
    {
        /// <summary>
        /// Joins only the non-null, non-empty parts with dots, so gaps leave no empty segments:
        /// ("1", null, "3") gives "1.3", and no usable parts give an empty string.
        /// </summary>
        public static string Format(params string[] parts)
        {
            return string.Join(".", parts.Where(v => !string.IsNullOrEmpty(v)).ToArray());
        }
    }
}
