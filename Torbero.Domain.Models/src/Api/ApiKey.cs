/*
 * Defines the API key record, which starts enabled and stamped with the current UTC time, plus
 * fixed key ids and the name of the request header that carries a session id.
 */
using Torbero.Domain.Models.Contracts;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Api
{
    [ExcludeFromCodeCoverage]
    public class ApiKey : IUnique, IIdentifiable<Guid>
    {
        public Guid Id { get; set; }

        public Guid ApiAppId { get; set; }

        [DefaultValue(true)]
        public bool Enabled { get; set; } = true;

        public DateTime Created { get; set; } = DateTime.UtcNow;
    }

    public static class ApiKeys
    {
        /// <summary>
        /// Read by the ToApiSessionId extensions ignoring case; its value must parse as a Guid or
        /// the session id comes out null.
        /// </summary>
        public const string RequestHeader = "X-ApiSession";

        public static readonly Guid AndroidApiKeyId = new Guid("8B3A2FCE-0E6C-45DA-A574-0A9F90B3184F");
        public static readonly Guid IPadApiKeyId = new Guid("DDF05695-CAB3-4709-A3CE-EF8A95D1F327");
        public static readonly Guid IPhoneApiKeyId = new Guid("49FE2BB7-86D2-4143-A702-CF0C79EEA0AC");
        public static readonly Guid PublicSiteApiKeyId = new Guid("E149CCA9-C85C-48B5-A70B-00779AA83C47");
    }
}
