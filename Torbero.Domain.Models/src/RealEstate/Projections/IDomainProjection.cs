/*
 * Produces a new projected T from a given one, T being identifiable.
 */
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.RealEstate.Projections
{
    public interface IDomainProjection<T> where T : IIdentifiable
    {
        T ProjectNew(T listing);
    }
}
