using Newtonsoft.Json;

namespace TORBERO.Mobile.Shared.Models
{
    /// <summary>
    /// The handshake reply (url, message, forceAppUpdate); the properties are public so that
    /// Newtonsoft.Json fills them.
    /// </summary>
    internal class HandshakeResponse
    {
        public string Url { get; set; }

        public string Message { get; set; }

        public bool ForceAppUpdate { get; set; }

    }
}
