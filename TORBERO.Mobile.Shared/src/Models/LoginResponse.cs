/*
 * ApiResponse that also carries a LoginToken in an internal property.
 */
using Torbero.Domain.Models.Web.PublicApi;

namespace TORBERO.Mobile.Shared.Models
{
    internal class LoginResponse : ApiResponse
    {
        internal LoginToken Token { get; set; }
    }
}
