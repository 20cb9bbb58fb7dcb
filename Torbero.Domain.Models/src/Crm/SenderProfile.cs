/*
 * Pairs a roster Account with a Preferences object.
 */
using Torbero.Domain.Models.Roster;

namespace Torbero.Domain.Models.Crm
{
	public class SenderProfile
	{
		public Account Profile { get; set; }
		public Preferences Preferences { get; set; }
	}
}
