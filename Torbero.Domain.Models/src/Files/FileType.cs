/*
 * Kinds of stored file; Unknown is -1, so zero and the default value mean Image.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Files
{
    [JsonConverter(typeof(TolerantEnumConverter<FileType>))]
    public enum FileType
    {
        Unknown = -1,
        Image,
        Document
    }
}
