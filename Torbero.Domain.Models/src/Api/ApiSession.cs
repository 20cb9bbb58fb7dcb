/*
 * Models one API session: the key it was opened with, caller details such as IP, user agent and
 * site host, and a creation time that defaults to UTC now when the object is built. The domain
 * extensions convert it to and from TrackingSession, and on the way in a null or empty id is
 * replaced by a new Guid.
 */
using Torbero.Domain.Models.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Torbero.Domain.Models.Api
{
    [ExcludeFromCodeCoverage]
    public class ApiSession : IUnique, IIdentifiable<Guid>
    {
        public Guid ApiKeyId { get; set; }

        public DateTime Created { get; set; } = DateTime.UtcNow;

        /// <summary>
        /// This value should be ignored when creating a session,
        /// it is for linking with other systems
        /// </summary>
        public Guid Id { get; set; } = Guid.Empty;

        public string? Ip { get; set; }

        public string? UserAgent { get; set; }

        public string? SiteHost { get; set; }

        public int? AppBrandingId { get; set; }

        public string? Version { get; set; }

        public int? Revision { get; set; }

        /// <summary>
        /// Only Id, ApiKeyId and AppBrandingId are printed; caller details such as Ip and UserAgent
        /// are left out of the text.
        /// </summary>
        public override string ToString()
        {
            var value = new StringBuilder();
            value.AppendLine(base.ToString());
            value.AppendLine($"{nameof(Id)}: {Id}");
            value.AppendLine($"{nameof(ApiKeyId)}: {ApiKeyId}");
            value.AppendLine($"{nameof(AppBrandingId)}: {AppBrandingId}");
            return value.ToString();
        }
    }
}
