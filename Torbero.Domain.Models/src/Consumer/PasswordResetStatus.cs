/*
 * Consumer password reset states, Available through NotFound numbered 1 to 5, with Unknown at
 * zero.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Consumer
{
    [JsonConverter(typeof(TolerantEnumConverter<PasswordResetStatus>))]
    public enum PasswordResetStatus
    {
        Unknown = 0,
        Available,
        Completed,
        Exceeded,
        Expired,
        NotFound
    }
}
