/*
 * A resource carrying an owner name and optional owner id. ToString adds an OwnerId line after the
 * base text but leaves out Owner.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
	public class OwnedResource<K, PK> : Authorization.Resource<K, PK>, IOwned
	{
		public String Owner { get; set; }
		public int? OwnerId { get; set; }

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.AppendLine(base.ToString());
			builder.AppendLine(string.Format("{0}: {1}", nameof(OwnerId), OwnerId));
			return builder.ToString();
		}
	}
}
