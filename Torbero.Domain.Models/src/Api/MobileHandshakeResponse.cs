using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Api
{
    /// <summary>
    /// Reply to the mobile app handshake.
    /// </summary>
    public class MobileHandshakeResponse
    {
        /// <summary>
        /// This is the base URL for ALL TORBERO API requests.
        /// </summary>
        public string ApiRootUrl { get; set; }

        /// <summary>
        /// Serialized as the enum name, not its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public MobileAppUpdateStatus MobileAppUpdateStatus { get; set; }
        public string Message { get; set; }
    }
}
