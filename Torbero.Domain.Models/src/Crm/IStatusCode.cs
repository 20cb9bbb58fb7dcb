/*
 * Lets a type carry a settable integer status code.
 */
namespace Torbero.Domain.Models.Crm
{
    public interface IStatusCode
    {
        int StatusCode { get; set; }
    }
}
