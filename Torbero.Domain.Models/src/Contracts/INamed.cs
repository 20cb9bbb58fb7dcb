/*
 * Marks a model that carries a settable string Name.
 */
namespace Torbero.Domain.Models.Contracts
{
    public interface INamed
    {
        string Name { get; set; }
    }
}
