/*
 * Marks a model that carries a settable string Code.
 */
namespace Torbero.Domain.Models.Contracts
{
    public interface ICoded
    {
        string Code { get; set; }
    }
}
