/*
 * Maps listing icon keys to simpler keys by removing the tour or open-house aspect.
 */
using Torbero.Domain.Models.RealEstate;

namespace Torbero.Domain.Models.Extensions.RealEstate
{
	public static class LegacySupportExtensions
	{
		/// <summary>
		/// Only the five tour keys change; every other key, favorites included, comes back
		/// unchanged.
		/// </summary>
		public static ListingIconKey ToWithoutTour(this ListingIconKey value)
		{
			switch (value) 
			{
				case ListingIconKey.ActiveTour:
					return ListingIconKey.Active;
				case ListingIconKey.NewTour:
					return ListingIconKey.New;
				case ListingIconKey.OpenHouseTour:
					return ListingIconKey.OpenHouse;
				case ListingIconKey.PendingTour:
					return ListingIconKey.Pending;
				case ListingIconKey.SoldTour:
					return ListingIconKey.Sold;
				default:
					return value;
			}
		}

		/// <summary>
		/// OpenHouseTour keeps its tour aspect and becomes ActiveTour, so applying ToWithoutTour
		/// afterwards yields Active. OpenHouseNew becomes New rather than an active key.
		/// </summary>
		public static ListingIconKey ToWithoutOpenHouse(this ListingIconKey value)
		{
			switch (value)
			{
				case ListingIconKey.OpenHouse:
					return ListingIconKey.Active;
				case ListingIconKey.OpenHouseFavorite:
					return ListingIconKey.ActiveFavorite;
				case ListingIconKey.OpenHouseTour:
					return ListingIconKey.ActiveTour;
				case ListingIconKey.OpenHouseNew:
					return ListingIconKey.New;
				default:
					return value;
			}
		}
	}
}
