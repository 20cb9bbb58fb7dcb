/*
 * Lists deployment environments, serialized by Newtonsoft.Json through TolerantEnumConverter;
 * Unknown, at zero, is the default value.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Web
{
	[JsonConverter(typeof(TolerantEnumConverter<EnvironmentTypes>))]
    public enum EnvironmentTypes
    {
        Unknown,
        Debug,
        Development,
        Qa,
        Staging,
        Production
    }
}
