/*
 * An abstract base for fragments that edit status criteria. A subclass supplies the criteria
 * object and a way to redraw its controls.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Tools;
using TORBERO.Mobile.Shared.Resources;
using TextView = Android.Widget.TextView;
using ToggleButton = Android.Widget.ToggleButton;

namespace TORBERO.Mobile.Droid.Fragments
{
	public abstract class CriteriaFragment : Fragment
	{
		protected abstract CompatSearchCriteria Criteria { get; }

		public abstract void UpdateCriteriaControls(bool criteriaChanged);

		/// <summary>
		/// Keeps at least one status selected by turning Active on when all three are off. It asks
		/// the subclass to redraw every time, passing whether it changed the criteria.
		/// </summary>
		protected void EnsureAtLeastActiveIsSelected()
		{
			bool criteriaChanged = false;

			if (new[] { Criteria.Active, Criteria.Pending, Criteria.Sold }.All(value => !value))
			{
				Criteria.Active = true;
				criteriaChanged = true;
			}

			UpdateCriteriaControls(criteriaChanged);
		}
	}
}
