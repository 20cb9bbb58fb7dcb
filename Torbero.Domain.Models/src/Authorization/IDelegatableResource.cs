namespace Torbero.Domain.Models.Authorization
{
    /// <summary>
    /// Int-keyed resource that also carries per-id delegations.
    /// </summary>
    public interface IDelegatableResource<PK> : IResource<int, PK>, IDelegatable
    {
    }
}
