/*
 * Stores a login provider name and the key that provider uses for a user.
 */
namespace Torbero.Domain.Models.Consumer
{
    public class ExternalLogin
    {
        public string LoginProvider { get; set; }
        public string ProviderKey { get; set; }
    }
}
