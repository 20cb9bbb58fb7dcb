using Newtonsoft.Json;

namespace TORBERO.Mobile.Shared.Models
{
    /// <summary>
    /// Properties are internal, so Newtonsoft.Json would not fill them by default without extra
    /// settings.
    /// </summary>
    internal class HandshakeResponse
    {
        internal string Url { get; set; }

        internal string Message { get; set; }

        internal bool ForceAppUpdate { get; set; }

    }
}
