/*
 * Marks a type as keyed by a settable Guid Id.
 */
namespace Torbero.Domain.Models.Crm
{
    public interface IIdentifiable
    {
        System.Guid Id { get; set; }
    }
}
