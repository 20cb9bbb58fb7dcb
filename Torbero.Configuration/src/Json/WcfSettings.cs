using Microsoft.Extensions.Configuration;
using System;

namespace Torbero.Configuration.Json
{
    public class WcfSettings
    {
        private static readonly WcfSettings _instance = new WcfSettings();
        public static WcfSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The URL is parsed on every read. A relative, empty or malformed Url throws
        /// InvalidOperationException instead of returning null.
        /// </summary>
        public Uri UrlAsUri
        {
            get
            {
                if (Uri.TryCreate(Url, UriKind.Absolute, out Uri uri)) return uri;
                throw new InvalidOperationException($"Invalid Url: {Url}");
            }
        }

        /// <summary>
        /// Binds the file root first and then torbero:services. Values from the section win because
        /// that bind runs last.
        /// </summary>
        public static WcfSettings LoadSettings()
        {
            IConfigurationRoot config = new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build();

            config.Bind(Instance);
            return config.LoadWcfSettings();
        }
        /// <summary>
        /// Must stay an absolute URL, or UrlAsUri throws.
        /// </summary>
        public string Url { get; set; } = "http://services.examplecorp.example";
    }
}
