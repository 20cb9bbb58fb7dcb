/*
 * Marks a model with a settable Guid property named Guid.
 */
namespace Torbero.Domain.Models.Contracts
{
    public interface IGuid
    {
        Guid Guid { get; set; }
    }
}
