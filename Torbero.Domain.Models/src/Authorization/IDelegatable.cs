/*
 * Exposes delegations as a settable map from an int key to a set of strings.
 */
namespace Torbero.Domain.Models.Authorization
{
    public interface IDelegatable
    {
        IDictionary<int, IEnumerable<string>> Delegations { get; set; }
    }
}
