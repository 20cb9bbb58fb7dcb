/*
 * Serializable cluster summary holding a center point and Active, Sold and Pending counts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Geography
{
	[DataContract]
	public class SpatialCluster
	{
		#region General Properties
		[DataMember]
		public GeoPoint Center { get; set; }

		[DataMember]
		public int Active { get; set; }

		[DataMember]
		public int Sold { get; set; }

		[DataMember]
		public int Pending { get; set; }

		/// <summary>
		/// Left out of data-contract serialization, so only the center and the counts are sent.
		/// </summary>
		[IgnoreDataMember]
		public List<int> ListingIDs { get; set; } 
		#endregion
	}
}
