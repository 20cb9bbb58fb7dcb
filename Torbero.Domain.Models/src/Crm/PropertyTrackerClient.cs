/*
 * Data holder for a property tracker client. Its strings start empty and its Guid starts at
 * Guid.Empty, so an unset instance holds no null strings; all three notification flags start
 * false.
 */
using System;

namespace Torbero.Domain.Models.Crm
{
	public class PropertyTrackerClient
	{

		public String EmailAddress { get; set; } = String.Empty;

		public String FirstName { get; set; } = String.Empty;

		public String ImageUrl { get; set; } = String.Empty;
		public String Initials { get; set; } = String.Empty;
		public String LastName { get; set; } = String.Empty;
		public Guid ContactGuid { get; set; } = Guid.Empty;
		public bool CopyBrokerPTNotifications { get; set; } = false;
		public bool EmailBrokerSavedSearchActivities { get; set; } = false;
		public bool EmailBrokerFavoritesActivities { get; set; } = false;
	}
}
