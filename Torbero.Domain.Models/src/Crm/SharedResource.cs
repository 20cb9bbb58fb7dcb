/*
 * Extends an owned resource with a SharingScope for ISharedResource.
 */
namespace Torbero.Domain.Models.Crm
{
	public class SharedResource<K, PK> : OwnedResource<K, PK>, ISharedResource<K, PK>
	{
		public SharingScope Scope { get; set; }
	}
}
