namespace Torbero.Domain.Models.SiteBuilder
{
    /// <summary>
    /// This object is created to simplify how sites are created.
    /// 
    /// All properties are immutable once loaded.
    /// </summary>
    public interface IOwned
    {
        /// <summary>
        /// This id of the account that will own the content created with this data source.
        /// </summary>
        int OwnerAccountId { get; }

    }
}
