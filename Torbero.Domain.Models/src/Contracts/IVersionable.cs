/*
 * Marks a model that carries a settable int Version.
 */
namespace Torbero.Domain.Models.Contracts
{
    public interface IVersionable
    {
        int Version { get; set; }
    }
}
