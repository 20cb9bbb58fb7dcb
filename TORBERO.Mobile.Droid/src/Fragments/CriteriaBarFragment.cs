/*
 * A filter bar over the map controller's search criteria, with Active, Pending and Sold chips, a
 * sort button, a map button and a button that opens the full criteria screen. A chip click flips
 * its flag and restyles that chip. It then goes through the base class's
 * EnsureAtLeastActiveIsSelected, which may turn Active back on and redraws every control. Finally
 * OnCriteriaChange saves the criteria through the controller and raises CriteriaChanged. Sort and
 * map clicks go to handlers supplied by the host.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Fragment.App;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Tools;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid.Fragments
{
	public class CriteriaBarFragment : CriteriaFragment
	{
		IMapController _mapController;
		Drawable _upArrow;
		Drawable _downArrow;

		/// <summary>
		/// Criteria is read through the map controller on each access, so the controller created in
		/// OnCreate must exist before any chip is drawn or clicked.
		/// </summary>
		protected override CompatSearchCriteria Criteria => _mapController.Criteria;

		public Action CriteriaChanged { get; set; }
		/// <summary>
		/// MapClicked and SortClicked are subscribed in OnCreateView with the delegate they hold at
		/// that moment, so they must be assigned before the view is created.
		/// </summary>
		public EventHandler MapClicked { get; set; }
		public EventHandler SortClicked { get; set; }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			_mapController = ControllerFactory.Instance.CreateMapController(EnvironmentType.Production);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            View root = inflater.Inflate(Resource.Layout.criteria_bar_fragment, container, false);

            var mainColor = ResourcesCompat.GetColor(Resources, Resource.Color.torberoDarkGreen, null);
            Color mainColorFilter = new Color(mainColor);

			// The up and down arrows are tinted with the main color once here and reused by
			// UpdateSortChip.
			_upArrow = Resources.GetDrawable(Resource.Drawable.ic_arrow_drop_up_black_24dp, null);
            DrawableManager.SetColorFilter(_upArrow, mainColorFilter);

			_downArrow = Resources.GetDrawable(Resource.Drawable.ic_arrow_drop_down_black_24dp, null);
            DrawableManager.SetColorFilter(_downArrow, mainColorFilter);

            var criteriaButton = root.FindViewById<Button>(Resource.Id.buttonCriteriaBar);
            criteriaButton.Click += CriteriaChip_Click;

			var sortButton = root.FindViewById<Button>(Resource.Id.sortButton);
			sortButton.Click += SortClicked;

			var mapButton = root.FindViewById<Button>(Resource.Id.mapButton);
			mapButton.Click += MapClicked;

			var activeButton = root.FindViewById<Button>(Resource.Id.activeButton);
			activeButton.Click += ActiveChip_Click;

			var pendingButton = root.FindViewById<Button>(Resource.Id.pendingButton);
			pendingButton.Click += PendingChip_Click;

			var soldButton = root.FindViewById<Button>(Resource.Id.soldButton);
			soldButton.Click += SoldChip_Click;

			UpdateCriteriaControls(root);

			return root;
		}

		/// <summary>
		/// Before the view exists, or after it is destroyed, the call does nothing.
		/// </summary>
		public void SetSortVisibility(ViewStates viewState)
		{
			View root = View;
			if (root == null) return;

			var sortButton = root.FindViewById<Button>(Resource.Id.sortButton);
			sortButton.Visibility = viewState;
		}

		void CriteriaChip_Click(object sender, EventArgs e)
		{
			var properties = _mapController.LogProperties;
			TorberoLogger.Log("Criteria Bar Detail Button was clicked", properties);

			Intent intent = new Intent(Context, typeof(CriteriaActivity));
			// The criteria screen is started from the hosting activity with the ActiveChanged
			// request code, so its result returns to that activity.
			Activity.StartActivityForResult(intent, (int)ResultCodes.ActiveChanged);
		}

		void UpdateSortChip(View view)
		{
			var chip = view.FindViewById<Button>(Resource.Id.sortButton);
			// The sort arrow is placed at the start of the button: up when ascending, down
			// otherwise.
			chip.SetCompoundDrawablesRelativeWithIntrinsicBounds(_mapController.IsAscending ? _upArrow : _downArrow, null, null, null);
		}

		void ActiveChip_Click(object sender, EventArgs e)
		{
			var properties = _mapController.LogProperties;
			TorberoLogger.Log("Criteria Active Button was clicked", properties);

			// Order matters: the flag is flipped and the chip redrawn first, and then the
			// at-least-one rule may undo the change. For example, tapping Active when it is the
			// only status set makes all three false, so Active is set back to true and redrawn
			// green.
			Criteria.Active = !Criteria.Active;
			UpdateActiveChip(View);

			EnsureAtLeastActiveIsSelected();

			OnCriteriaChange();
		}

		void UpdateActiveChip(View root)
		{
			var chip = root.FindViewById<Button>(Resource.Id.activeButton);

			// A selected chip gets its status color with white text; an unselected one is gray
			// with dark green text.
			if (Criteria.Active)
			{
				chip.SetBackgroundResource(Resource.Drawable.button_background_status_green);
                Color color = new Color(ContextCompat.GetColor(Activity, Resource.Color.white));
                chip.SetTextColor(color);
			}
			else
			{
				chip.SetBackgroundResource(Resource.Drawable.button_background_status_gray);
                Color color = new Color(ContextCompat.GetColor(Activity, Resource.Color.torberoDarkGreen));
				chip.SetTextColor(color);
			}
		}

		void PendingChip_Click(object sender, EventArgs e)
		{
			var properties = _mapController.LogProperties;
			TorberoLogger.Log("Criteria Pending Button was clicked", properties);

			Criteria.Pending = !Criteria.Pending;
			UpdatePendingChip(View);

			EnsureAtLeastActiveIsSelected();

			OnCriteriaChange();
		}

		void UpdatePendingChip(View root)
		{
			var chip = root.FindViewById<Button>(Resource.Id.pendingButton);

			if (Criteria.Pending)
			{
                chip.SetBackgroundResource(Resource.Drawable.button_background_status_yellow);
                Color color = new Color(ContextCompat.GetColor(Activity, Resource.Color.white));
                chip.SetTextColor(color);
			}
			else
			{
				chip.SetBackgroundResource(Resource.Drawable.button_background_status_gray);
                Color color = new Color(ContextCompat.GetColor(Activity, Resource.Color.torberoDarkGreen));
				chip.SetTextColor(color);
			}
		}

		void SoldChip_Click(object sender, EventArgs e)
		{
			var properties = _mapController.LogProperties;
			TorberoLogger.Log("Criteria Sold Button was clicked", properties);

			Criteria.Sold = !Criteria.Sold;
			UpdateSoldChip(View);

			EnsureAtLeastActiveIsSelected();

			OnCriteriaChange();
		}

		void UpdateSoldChip(View root)
		{
			var chip = root.FindViewById<Button>(Resource.Id.soldButton);

			if (Criteria.Sold)
			{
                chip.SetBackgroundResource(Resource.Drawable.button_background_status_red);
                Color color = new Color(ContextCompat.GetColor(Activity, Resource.Color.white));
                chip.SetTextColor(color);
			}
			else
			{
				chip.SetBackgroundResource(Resource.Drawable.button_background_status_gray);
                Color color = new Color(ContextCompat.GetColor(Activity, Resource.Color.torberoDarkGreen));
				chip.SetTextColor(color);
			}
		}

		void UpdateCriteriaDot(View view)
		{
			var viewDot = view.FindViewById(Resource.Id.viewDot);
			// The dot marks criteria that differ from the defaults; Invisible rather than Gone
			// keeps its space in the layout.
			viewDot.Visibility = Criteria.IsDefault() ? ViewStates.Invisible : ViewStates.Visible;
		}

		void OnCriteriaChange()
		{
			// The criteria are saved before listeners are notified.
			_mapController.SaveCriteria();
			CriteriaChanged?.Invoke();
		}

		/// <summary>
		/// Redraws the sort arrow, the three status chips and the dot from the current criteria.
		/// </summary>
		public void UpdateCriteriaControls(View view)
		{
			UpdateSortChip(view);
			UpdateActiveChip(view);
			UpdatePendingChip(view);
			UpdateSoldChip(view);

			UpdateCriteriaDot(view);
		}

		/// <summary>
		/// The changed flag is ignored, so the whole bar is redrawn from the fragment's current
		/// view.
		/// </summary>
		public override void UpdateCriteriaControls(bool criteriaChanged)
		{
            UpdateCriteriaControls(View);
		}
	}
}
