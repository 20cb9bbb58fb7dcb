/*
 * Holds one parsed email response: a timestamp with separate hour, day and year parts, email and
 * campaign identifiers, optional data and owner.
 */
using System;

namespace Torbero.Domain.Models.Crm
{
	public class ParsedEmailResponse
	{
		public DateTime TimeStamp { get; set; }
		public int Hour { get; set; }
		public int Day { get; set; }
		public int Year { get; set; }
		public String EmailId { get; set; }
		public String ResponseType { get; set; }
		public String CampaignID { get; set; }
		public String OptionalData { get; set; }
		public String Owner { get; set; }
		public int OwnerID { get; set; }
	}
}
