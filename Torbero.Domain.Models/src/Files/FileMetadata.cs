/*
 * Describes a stored file by resource type, resource key, file type, file name and directory. Only
 * the [DataMember] properties take part in data-contract serialization, so Directory is left out.
 */
namespace Torbero.Domain.Models.Files
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Text;
    using Web;

    [DataContract]
    public class FileMetadata
    {
        /// <summary>
        /// IsRequired makes DataContractSerializer reject input that lacks this member.
        /// </summary>
        [DataMember (IsRequired = true)]
        public ResourceType ResourceType { get; set; }

        [DataMember]
        public string ResourceKey { get; set; }

        [DataMember (IsRequired = true)]
        public FileType FileType { get; set; }

        [DataMember (IsRequired = true)]
        public string Filename { get; set; }

        public DirectoryMetadata Directory { get; set; }

        /// <summary>
        /// Prints the type name from base.ToString(), then name, file type, key and resource type;
        /// Directory is not printed.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"Filename: {Filename}");
            sb.AppendLine($"{nameof (FileType)}: {FileType}");
            sb.AppendLine($"ResourceKey: {ResourceKey}");
            sb.AppendLine($"{nameof (ResourceType)}: {ResourceType}");
            return sb.ToString();
        }
    }
}
