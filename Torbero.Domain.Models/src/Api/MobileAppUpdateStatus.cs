/*
 * Update advice for a mobile app: NA, Suggest and Force take 1 to 3 by position after Unknown.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Api
{
    [JsonConverter(typeof(TolerantEnumConverter<MobileAppUpdateStatus>))]
    public enum MobileAppUpdateStatus
    {
        Unknown = 0,
        NA,
        Suggest,
        Force
    }
}
