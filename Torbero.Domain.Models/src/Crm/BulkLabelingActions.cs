/*
 * Bulk label operations: add or remove, each also in a count-only form; Add is 0 and so the
 * default.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<BulkLabelingActions>))]
    public enum BulkLabelingActions
    {
        Unknown = -1,
        Add = 0,
        Remove = 1,
        AddCountOnly = 2,
        RemoveCountOnly = 3
    }
}
