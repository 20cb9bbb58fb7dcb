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
