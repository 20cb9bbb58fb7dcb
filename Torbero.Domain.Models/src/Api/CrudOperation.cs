/*
 * Create, read, update and delete numbered 1 to 4 with Unknown at zero; JSON goes through
 * TolerantEnumConverter.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Api
{
    [JsonConverter(typeof(TolerantEnumConverter<CrudOperation>))]
    public enum CrudOperation
    {
        Unknown = 0,
        Create = 1,
        Read = 2,
        Update = 3,
        Delete = 4
    }
}
