/*
 * Social networks for CRM records; Unknown is 0. The order differs from Roster.SocialType, so
 * Facebook is 1 here, not 3.
 */
using Torbero.Domain.Models.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<SocialType>))]
    public enum SocialType
    {
        Unknown = 0,
        Facebook,
        Twitter,
        LinkedIn,
        Snapchat,
        WhatsApp,
        Instagram,
        Skype
    }
}
