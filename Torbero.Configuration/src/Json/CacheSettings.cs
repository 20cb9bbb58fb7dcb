/*
 * One shared instance holds the Redis connection string. Its default stays until LoadCacheSettings
 * finds a non-blank connection string.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public class CacheSettings
    {
        public string Redis { get; set; } = "redis://redis.examplecorp.example:6379";

        private static readonly CacheSettings _instance = new CacheSettings();
        public static CacheSettings Instance
        {
            get { return _instance; }
        }
    }
}
