/*
 * Records one consumer's mobile app install: its install id, OS and last activity time, with
 * Newtonsoft writing the OS as its enum name.
 */
namespace Torbero.Domain.Models.Consumer
{
    using System;

    using Torbero.Domain.Models.Api;
    using Newtonsoft.Json.Converters;

    public class AppInstallation
    {
        public int ConsumerId { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public MobileOS OS { get; set; }

        public Guid InstallId { get; set; }

        public DateTimeOffset LastActive { get; set; }
    }
}
