/*
 * Adds a FileInfo and a Uri to FileMetadata, both serialized as optional data members.
 */
namespace Torbero.Domain.Models.Files
{
    using System.IO;
    using System.Runtime.Serialization;

    [DataContract]
    public class FileMetadataExpanded : FileMetadata
    {
        [DataMember]
        public FileInfo FileInfo { get; set; }
        [DataMember]
        public System.Uri FileUri { get; set; }
    }
}
