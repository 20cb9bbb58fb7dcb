using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Api
{
    /// <summary>
    /// Wire form of an API session.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TrackingSession
    {
        public Guid ApiKeyId { get; set; }

        public DateTime? Created { get; set; }

        public Guid? Id { get; set; }

        public string? Ip { get; set; }

        public string? SiteHost { get; set; }

        /// <summary>
        /// This is only used by the service that logs the session and not sent out as API/client data
        /// </summary>
        public string? SiteOwner { get; set; }

        public string? UserAgent { get; set; }

        /// <summary>
        /// ToApi ignores this; AppBrandingId is passed as its own argument.
        /// </summary>
        public string? SoftBrandingId { get; set; }
    }
}
