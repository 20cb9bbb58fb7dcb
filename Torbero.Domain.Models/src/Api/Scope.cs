/*
 * Trackable scopes: three login kinds, logout and viewing a listing, numbered 1 to 5 after
 * Unknown.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Api
{
    [JsonConverter(typeof(TolerantEnumConverter<Scope>))]
    public enum Scope
    {
        Unknown = 0,
        LoginConsumer,
        LoginRoster,
        LoginFacebook,
        Logout,
        ViewListing
    }
}
