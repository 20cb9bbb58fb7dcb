namespace Torbero.Domain.Models.Contracts
{
    /// <summary>
    /// Shared id contract for models keyed by T.
    /// </summary>
    public interface IIdentifiable<T>
    {
        T Id { get; set; }
    }
}

namespace Torbero.Domain.Models.Contracts
{
    /// <summary>
    /// Models keyed by an int id.
    /// </summary>
    public interface IIdentifiable
    {
        int Id { get; set; }
    }

    /// <summary>
    /// Models keyed by a Guid id.
    /// </summary>
    public interface IUnique
    {
        System.Guid Id { get; set; }
    }
}
