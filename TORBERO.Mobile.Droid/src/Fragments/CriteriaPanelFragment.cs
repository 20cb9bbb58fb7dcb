/*
 * Keeps a panel of Android checkboxes and spinners in step with the search criteria held by a
 * criteria controller, in both directions. OnCreateView inflates the layout, gathers the controls
 * into dictionaries keyed by id, fills the spinners from the value tables on CompatSearchCriteria,
 * copies the criteria into the controls and only then attaches the change handlers. Each handler
 * maps a control id to one criteria field or flag, logs the new value and calls OnCriteriaChange,
 * which saves through the controller and raises the public CriteriaChanged flag. The spinner
 * tables are tuples of position, criteria value and display text, and reading and writing both
 * depend on the first element matching the item's place in the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using static Android.Widget.CompoundButton;

namespace TORBERO.Mobile.Droid.Fragments
{
    /// <summary>
    /// Fragment whose Criteria comes from a controller it creates itself; UpdateCriteriaControls
    /// lets outside code push criteria changes back into the controls.
    /// </summary>
    public class CriteriaPanelFragment : CriteriaFragment
    {
        // ** Fragment Event overrides **

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Created in OnCreate, which Android runs before OnCreateView, so the controller
            // already exists when the view code first reads Criteria.
            CriteriaController = ControllerFactory.Instance.CreateCriteriaController(EnvironmentType.Android);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment returns the view and the container adds
            // it itself.
            var view = inflater.Inflate(Resource.Layout.criteria_panel_fragment, container, false);

            // The tint comes from the theme's iconColor attribute. It is applied below to element
            // 3 of GetCompoundDrawables, which Android orders left, top, right, bottom, so only
            // the bottom image of the three status chips is tinted.
            var tintColor = AttributeColorHelper.GetColor(Context, Resource.Attribute.iconColor);

            // Set the tint color of the images in the checkboxes...
            DrawableManager.SetColorFilter(view.FindViewById<CheckBox>(Resource.Id.checkChipActive).GetCompoundDrawables()[3], tintColor);
            DrawableManager.SetColorFilter(view.FindViewById<CheckBox>(Resource.Id.checkChipPending).GetCompoundDrawables()[3], tintColor);
            DrawableManager.SetColorFilter(view.FindViewById<CheckBox>(Resource.Id.checkChipSold).GetCompoundDrawables()[3], tintColor);

            // Lists every checkbox the change handler understands, mapped to its view.
            // ToDictionary throws on a duplicate id, and an id missing from the layout maps to
            // null. A checkbox added here also needs a case in CheckBoxes_CheckedChange, whose
            // default case throws.
            CheckBoxes = new List<int>
            {
                Resource.Id.checkChipActive,
                Resource.Id.checkChipPending,
                Resource.Id.checkChipSold,

                Resource.Id.checkHasGarage,

                Resource.Id.checkPanelShowFavorites,
                Resource.Id.checkPanelShowOpenHouse,
                Resource.Id.checkPanelShowHasView,
                Resource.Id.checkPanelShowWaterfront,
                Resource.Id.checkPanelShowBankOwned,

                Resource.Id.checkPanelTypeSingleFamily,
                Resource.Id.checkPanelTypeCondoTownHouse,
                Resource.Id.checkPanelTypeMultiFamily,
                Resource.Id.checkPanelTypeManufactured,
                Resource.Id.checkPanelTypeFarmRanch,
                Resource.Id.checkPanelTypeLand,
                Resource.Id.checkPanelTypeCommercial,

                Resource.Id.checkAlsoShowTorberoOffices,
                Resource.Id.checkAlsoShowSchools,
            }.ToDictionary(id => id, id => view.FindViewById<CheckBox>(id));

            // A spinner added here also needs a case in Spinners_ItemSelected, a table in
            // InitializeSpinners and a SetSelection call in UpdateAllControls.
            Spinners = new List<int>
            {
                Resource.Id.spinnerPanelMinPrice,
                Resource.Id.spinnerPanelMaxPrice,
                Resource.Id.spinnerPanelBedrooms,
                Resource.Id.spinnerPanelBathrooms,
                Resource.Id.spinnerPanelSqFt,
                Resource.Id.spinnerPanelLotSize,
                Resource.Id.spinnerPanelParkingSpaces,
                Resource.Id.spinnerPanelYearBuilt,
                Resource.Id.spinnerPanelSold,
                Resource.Id.spinnerPanelTimeOnMarket
            }.ToDictionary(id => id, id => view.FindViewById<Spinner>(id));

            // Adapters must be in place first, because the selection set next is a position within
            // the adapter's items.
            InitializeSpinners();

            // Runs before SetEventHandlers, so checking boxes here does not run
            // CheckBoxes_CheckedChange or save. Spinners still report their first selection later,
            // and RenderedSpinners absorbs that.
            UpdateAllControls(true);

            SetEventHandlers(view);

            return view;
        }

        // ** Private Implementation **

        private ICriteriaController CriteriaController { get; set; }

        /// <summary>
        /// Read through the controller on every access, so after ResetCriteria the fragment sees
        /// whatever object the controller then holds.
        /// </summary>
        protected override CompatSearchCriteria Criteria => CriteriaController.Criteria;

        /// <summary>
        /// Set to true by OnCriteriaChange after any user edit or reset; nothing in this class sets
        /// it back to false.
        /// </summary>
        public bool CriteriaChanged { get; set; } = false;

        private Dictionary<int, CheckBox> CheckBoxes { get; set; }

        private Dictionary<int, Spinner> Spinners { get; set; }

        /// <summary>
        /// Ids of spinners whose first ItemSelected event has already been discarded; ids are added
        /// once and never removed here.
        /// </summary>
        private HashSet<int> RenderedSpinners { get; } = new HashSet<int>();

        /// <summary>
        /// Every control in the two dictionaries gets a handler; the view is only needed to find
        /// the reset button.
        /// </summary>
        private void SetEventHandlers(View view)
        {
            foreach (var cb in CheckBoxes.Values)
                cb.CheckedChange += CheckBoxes_CheckedChange;
            foreach (var spinner in Spinners.Values)
                spinner.ItemSelected += Spinners_ItemSelected;

            view.FindViewById<Button>(Resource.Id.buttonResetCriteria).Click += ResetChip_Click;
        }

        /// <summary>
        /// Passing false refreshes only the enabled state of the Sold range spinner.
        /// </summary>
        public override void UpdateCriteriaControls(bool criteriaChanged) => this.UpdateAllControls(criteriaChanged);

        /// <summary>
        /// With criteriaChanged true, copies every criteria field into its control; with false, it
        /// only decides whether the Sold range spinner can be used.
        /// </summary>
        private void UpdateAllControls(bool criteriaChanged)
        {
            void SetCheckBoxChecked(int checkBoxId, bool check)
            {
                var checkBox = this.CheckBoxes[checkBoxId];

                checkBox.Checked = check;
            }

            // A disabled spinner is also drawn at half opacity, so it looks inactive as well as
            // ignoring taps.
            void SetSpinnerEnabled(int id, bool enabled)
            {
                var spinner = this.Spinners[id];

                spinner.Enabled = enabled;

                spinner.Alpha = enabled ? 1.0f : 0.5f;
            }

            // When this runs after SetEventHandlers, as it does from ResetChip_Click, each
            // checkbox whose state actually changes raises CheckedChange, which writes the same
            // value back into Criteria, logs it and saves again.
            if (criteriaChanged)
            {
                // Set the spinners selected index to what we have in our criteria
                SetSelection(Resource.Id.spinnerPanelMinPrice, this.Criteria.MinPrice, CompatSearchCriteria.PriceMinValues);
                SetSelection(Resource.Id.spinnerPanelMaxPrice, this.Criteria.MaxPrice, CompatSearchCriteria.PriceMaxValues);
                SetSelection(Resource.Id.spinnerPanelBedrooms, this.Criteria.Beds, CompatSearchCriteria.BedValues);
                SetSelection(Resource.Id.spinnerPanelBathrooms, this.Criteria.Baths, CompatSearchCriteria.BathValues);
                SetSelection(Resource.Id.spinnerPanelSqFt, this.Criteria.SqFt, CompatSearchCriteria.SqFtValues);
                SetSelection(Resource.Id.spinnerPanelLotSize, this.Criteria.LotSize, CompatSearchCriteria.LotSizeValues);
                SetSelection(Resource.Id.spinnerPanelParkingSpaces, this.Criteria.ParkingSpaces, CompatSearchCriteria.ParkingSpaceValues);
                SetSelection(Resource.Id.spinnerPanelYearBuilt, this.Criteria.YearBuild, CompatSearchCriteria.YearBuiltValues);
                SetSelection(Resource.Id.spinnerPanelSold, this.Criteria.SoldRange, CompatSearchCriteria.SoldRangeValues);
                SetSelection(Resource.Id.spinnerPanelTimeOnMarket, this.Criteria.TimeOnMarket, CompatSearchCriteria.TimeOnMarketValues);

                // Check the boxes that are included
                SetCheckBoxChecked(Resource.Id.checkChipActive, this.Criteria.Active);
                SetCheckBoxChecked(Resource.Id.checkChipPending, this.Criteria.Pending);
                SetCheckBoxChecked(Resource.Id.checkChipSold, this.Criteria.Sold);
                SetCheckBoxChecked(Resource.Id.checkHasGarage, this.Criteria.GarageRequired);
                // Each flags enum is spread over several checkboxes by HasFlag. For example, a
                // PropertyTypes value holding Land and Commercial checks only those two type boxes
                // and unchecks the rest.
                SetCheckBoxChecked(Resource.Id.checkPanelShowFavorites, this.Criteria.ShowOnly.HasFlag(ShowOnly.Favorites));
                SetCheckBoxChecked(Resource.Id.checkPanelShowOpenHouse, this.Criteria.ShowOnly.HasFlag(ShowOnly.OpenHouse));
                SetCheckBoxChecked(Resource.Id.checkPanelShowHasView, this.Criteria.ShowOnly.HasFlag(ShowOnly.View));
                SetCheckBoxChecked(Resource.Id.checkPanelShowWaterfront, this.Criteria.ShowOnly.HasFlag(ShowOnly.Waterfront));
                SetCheckBoxChecked(Resource.Id.checkPanelShowBankOwned, this.Criteria.ShowOnly.HasFlag(ShowOnly.BankedOwned));
                SetCheckBoxChecked(Resource.Id.checkPanelTypeSingleFamily, this.Criteria.PropertyTypes.HasFlag(PropertyTypes.SingleFamilyHome));
                SetCheckBoxChecked(Resource.Id.checkPanelTypeCondoTownHouse, this.Criteria.PropertyTypes.HasFlag(PropertyTypes.CondoOrTownhouse));
                SetCheckBoxChecked(Resource.Id.checkPanelTypeMultiFamily, this.Criteria.PropertyTypes.HasFlag(PropertyTypes.MultiFamily));
                SetCheckBoxChecked(Resource.Id.checkPanelTypeManufactured, this.Criteria.PropertyTypes.HasFlag(PropertyTypes.Manufactured));
                SetCheckBoxChecked(Resource.Id.checkPanelTypeFarmRanch, this.Criteria.PropertyTypes.HasFlag(PropertyTypes.FarmAndRanch));
                SetCheckBoxChecked(Resource.Id.checkPanelTypeLand, this.Criteria.PropertyTypes.HasFlag(PropertyTypes.Land));
                SetCheckBoxChecked(Resource.Id.checkPanelTypeCommercial, this.Criteria.PropertyTypes.HasFlag(PropertyTypes.Commercial));
                SetCheckBoxChecked(Resource.Id.checkAlsoShowTorberoOffices, this.Criteria.AlsoShowTorberoOffices);
                SetCheckBoxChecked(Resource.Id.checkAlsoShowSchools, this.Criteria.AlsoShowSchools);
            }

            // Runs whatever criteriaChanged is. It reads the Sold chip itself, not Criteria.Sold,
            // so the Sold range spinner can only be used while that chip shows as checked.
            SetSpinnerEnabled(Resource.Id.spinnerPanelSold, this.CheckBoxes[Resource.Id.checkChipSold].Checked);
        }

        /// <summary>
        /// Each spinner shows the third tuple element of its table, in table order, so adapter
        /// position n displays table entry n. The order of these calls does not matter.
        /// </summary>
        private void InitializeSpinners()
        {
            SetArrayAdapterItems(Resource.Id.spinnerPanelMinPrice, CompatSearchCriteria.PriceMinValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelMaxPrice, CompatSearchCriteria.PriceMaxValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelBedrooms, CompatSearchCriteria.BedValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelBathrooms, CompatSearchCriteria.BathValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelSqFt, CompatSearchCriteria.SqFtValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelParkingSpaces, CompatSearchCriteria.ParkingSpaceValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelYearBuilt, CompatSearchCriteria.YearBuiltValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelLotSize, CompatSearchCriteria.LotSizeValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelTimeOnMarket, CompatSearchCriteria.TimeOnMarketValues);
            SetArrayAdapterItems(Resource.Id.spinnerPanelSold, CompatSearchCriteria.SoldRangeValues);
        }

        private void Spinners_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = sender as Spinner;
            // This is a hack to stop the ItemSelected event from firing when the spinner first renders...
            if (!this.RenderedSpinners.Contains(spinner.Id))
            {
                // Android reports the initial selection once a spinner is laid out, and that is
                // not a user choice. Dropping the first event for each id keeps opening the panel
                // from writing the criteria back and saving them.
                this.RenderedSpinners.Add(spinner.Id);
                return;
            }

            // The "Value set to" entry is added to the controller's log properties before each log
            // call.
            var logProps = this.CriteriaController.LogProperties;

            // Each case indexes the spinner's table by e.Position and stores the tuple's second
            // element. For example, picking position 2 on the bedrooms spinner stores
            // BedValues[2].Item2. This works only because InitializeSpinners built the adapter
            // from the same table in the same order.
            switch (spinner.Id)
            {
                case Resource.Id.spinnerPanelMinPrice:
                    this.Criteria.MinPrice = CompatSearchCriteria.PriceMinValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.MinPrice.ToString());
                    TorberoLogger.Log("Criteria Price Min Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelMaxPrice:
                    this.Criteria.MaxPrice = CompatSearchCriteria.PriceMaxValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.MaxPrice.ToString());
                    TorberoLogger.Log("Criteria Price Max Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelBedrooms:
                    this.Criteria.Beds = CompatSearchCriteria.BedValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.Beds.ToString());
                    TorberoLogger.Log("Criteria Beds Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelBathrooms:
                    this.Criteria.Baths = CompatSearchCriteria.BathValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.Baths.ToString());
                    TorberoLogger.Log("Criteria Baths Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelSqFt:
                    this.Criteria.SqFt = CompatSearchCriteria.SqFtValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.SqFt.ToString());
                    TorberoLogger.Log("Criteria SqFt Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelLotSize:
                    this.Criteria.LotSize = CompatSearchCriteria.LotSizeValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.LotSize.ToString());
                    TorberoLogger.Log("Criteria Lot Size Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelParkingSpaces:
                    this.Criteria.ParkingSpaces = CompatSearchCriteria.ParkingSpaceValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.ParkingSpaces.ToString());
                    TorberoLogger.Log("Criteria Parking Set Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelYearBuilt:
                    this.Criteria.YearBuild = CompatSearchCriteria.YearBuiltValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.YearBuild.ToString());
                    TorberoLogger.Log("Criteria Year Built Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelSold:
                    this.Criteria.SoldRange = CompatSearchCriteria.SoldRangeValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.SoldRange.ToString());
                    TorberoLogger.Log("Criteria Sold Range Spinner was set", logProps);
                    break;
                case Resource.Id.spinnerPanelTimeOnMarket:
                    this.Criteria.TimeOnMarket = CompatSearchCriteria.TimeOnMarketValues[e.Position].Item2;
                    logProps.Add("Value set to", this.Criteria.TimeOnMarket.ToString());
                    TorberoLogger.Log("Criteria Time on Market Spinner was set", logProps);
                    break;
                default:
                    // Any spinner id without a case throws out of the event handler.
                    throw new ArgumentException($"Unhandled CheckBox with ID: '{spinner.Id}'", spinner.Id.ToString());
            }

            // Reached only after one criteria field was assigned, so each real selection saves
            // once.
            OnCriteriaChange();
        }

        private void CheckBoxes_CheckedChange(object sender, CheckedChangeEventArgs e)
        {
            // These local functions capture e, so they set or clear the single flag given
            // according to the new checked state and return the updated value. The caller writes
            // it back.
            ShowOnly ApplyShowOnlyFlag(ShowOnly source, ShowOnly flag) =>
                e.IsChecked ? source.SetFlag(flag) : source.ClearFlag(flag);

            PropertyTypes ApplyPropertyTypeFlag(PropertyTypes source, PropertyTypes flag) =>
                e.IsChecked ? source.SetFlag(flag) : source.ClearFlag(flag);

            var checkBox = sender as CheckBox;

            var logProps = this.CriteriaController.LogProperties;
            // The logged value is added once, before the switch, so every case logs the same
            // "Value set to" entry.
            logProps.Add("Value set to", e.IsChecked.ToString());

            switch (checkBox.Id)
            {
                // Only the three listing-status chips call EnsureAtLeastActiveIsSelected after
                // storing their value; the garage, flag and also-show boxes do not.
                case Resource.Id.checkChipActive:
                    TorberoLogger.Log("Criteria Active Checkbox was switched", logProps);
                    Criteria.Active = e.IsChecked;
                    EnsureAtLeastActiveIsSelected();
                    break;
                case Resource.Id.checkChipPending:
                    TorberoLogger.Log("Criteria Pending Checkbox was switched", logProps);
                    Criteria.Pending = e.IsChecked;
                    EnsureAtLeastActiveIsSelected();
                    break;
                case Resource.Id.checkChipSold:
                    TorberoLogger.Log("Criteria Sold Checkbox was switched", logProps);
                    Criteria.Sold = e.IsChecked;
                    EnsureAtLeastActiveIsSelected();
                    break;
                case Resource.Id.checkHasGarage:
                    TorberoLogger.Log("Criteria Garage Required Checkbox was switched", logProps);
                    Criteria.GarageRequired = e.IsChecked;
                    break;
                case Resource.Id.checkPanelShowFavorites:
                    TorberoLogger.Log("Criteria Show Only Favorites Checkbox was switched", logProps);
                    // Reads the current ShowOnly, changes one flag and assigns the whole value
                    // back, so bits owned by the other ShowOnly boxes stay as they were.
                    Criteria.ShowOnly = ApplyShowOnlyFlag(Criteria.ShowOnly, ShowOnly.Favorites);
                    break;
                case Resource.Id.checkPanelShowOpenHouse:
                    TorberoLogger.Log("Criteria Show Only Open House Checkbox was switched", logProps);
                    Criteria.ShowOnly = ApplyShowOnlyFlag(Criteria.ShowOnly, ShowOnly.OpenHouse);
                    break;
                case Resource.Id.checkPanelShowHasView:
                    TorberoLogger.Log("Criteria Show Has View Only Checkbox was switched", logProps);
                    Criteria.ShowOnly = ApplyShowOnlyFlag(Criteria.ShowOnly, ShowOnly.View);
                    break;
                case Resource.Id.checkPanelShowWaterfront:
                    TorberoLogger.Log("Criteria Show Only Waterfront Checkbox was switched", logProps);
                    Criteria.ShowOnly = ApplyShowOnlyFlag(Criteria.ShowOnly, ShowOnly.Waterfront);
                    break;
                case Resource.Id.checkPanelShowBankOwned:
                    TorberoLogger.Log("Criteria Show Only Bank Owned Checkbox was switched", logProps);
                    Criteria.ShowOnly = ApplyShowOnlyFlag(Criteria.ShowOnly, ShowOnly.BankedOwned);
                    break;
                case Resource.Id.checkPanelTypeSingleFamily:
                    TorberoLogger.Log("Criteria Single Family Checkbox was switched", logProps);
                    Criteria.PropertyTypes = ApplyPropertyTypeFlag(Criteria.PropertyTypes, PropertyTypes.SingleFamilyHome);
                    break;
                case Resource.Id.checkPanelTypeCondoTownHouse:
                    TorberoLogger.Log("Criteria Condo Town House Checkbox was switched", logProps);
                    Criteria.PropertyTypes = ApplyPropertyTypeFlag(Criteria.PropertyTypes, PropertyTypes.CondoOrTownhouse);
                    break;
                case Resource.Id.checkPanelTypeMultiFamily:
                    TorberoLogger.Log("Criteria Multi Family Checkbox was switched", logProps);
                    Criteria.PropertyTypes = ApplyPropertyTypeFlag(Criteria.PropertyTypes, PropertyTypes.MultiFamily);
                    break;
                case Resource.Id.checkPanelTypeManufactured:
                    TorberoLogger.Log("Criteria Manufactured Checkbox was switched", logProps);
                    Criteria.PropertyTypes = ApplyPropertyTypeFlag(Criteria.PropertyTypes, PropertyTypes.Manufactured);
                    break;
                case Resource.Id.checkPanelTypeFarmRanch:
                    TorberoLogger.Log("Criteria Farm Ranch Checkbox was switched", logProps);
                    Criteria.PropertyTypes = ApplyPropertyTypeFlag(Criteria.PropertyTypes, PropertyTypes.FarmAndRanch);
                    break;
                case Resource.Id.checkPanelTypeLand:
                    TorberoLogger.Log("Criteria Land Checkbox was switched", logProps);
                    Criteria.PropertyTypes = ApplyPropertyTypeFlag(Criteria.PropertyTypes, PropertyTypes.Land);
                    break;
                case Resource.Id.checkPanelTypeCommercial:
                    TorberoLogger.Log("Criteria Commercial Checkbox was switched", logProps);
                    Criteria.PropertyTypes = ApplyPropertyTypeFlag(Criteria.PropertyTypes, PropertyTypes.Commercial);
                    break;
                case Resource.Id.checkAlsoShowTorberoOffices:
                    TorberoLogger.Log("Criteria Show TORBERO Offices Checkbox was switched", logProps);
                    Criteria.AlsoShowTorberoOffices = e.IsChecked;
                    break;
                case Resource.Id.checkAlsoShowSchools:
                    TorberoLogger.Log("Criteria Show Schools Checkbox was switched", logProps);
                    Criteria.AlsoShowSchools = e.IsChecked;
                    break;
                default:
                    // Unlike the spinner handler, this reports the checkbox by its text, not its
                    // id.
                    throw new ArgumentException($"Unhandled CheckBox with name: '{checkBox.Text}'", checkBox.Text);
            }

            // Every handled case falls through to here, so each checkbox change saves the criteria
            // once.
            OnCriteriaChange();
        }

        /// <summary>
        /// ResetCriteria runs before UpdateAllControls(true), so the controls are refilled from the
        /// reset values. OnCriteriaChange between them saves those values and marks the panel
        /// changed.
        /// </summary>
        private void ResetChip_Click(object sender, EventArgs e)
        {
            var logProps = this.CriteriaController.LogProperties;
            TorberoLogger.Log("Criteria Reset Button was clicked", logProps);

            CriteriaController.ResetCriteria();
            OnCriteriaChange();
            UpdateAllControls(true);
        }

        /// <summary>
        /// Every edit path ends here: the controller saves its current criteria, then
        /// CriteriaChanged becomes true.
        /// </summary>
        private void OnCriteriaChange()
        {
            CriteriaController.SaveCriteria();
            CriteriaChanged = true;
        }

        /// <summary>
        /// Selects the first element of the first table entry whose second element equals value. If
        /// nothing matches, FirstOrDefault yields a default tuple whose Item1 is 0, so the spinner
        /// falls back to position 0. For example, with entries (0, 1, "1") and (1, 2, "2") and
        /// value 2, position 1 is selected.
        /// </summary>
        private new void SetSelection<T>(int spinnerId, T value, IEnumerable<(int, T, string)> items)
        {
            var item = items.FirstOrDefault(x => x.Item2.Equals(value)).Item1;
            this.Spinners[spinnerId].SetSelection(item);
        }

        /// <summary>
        /// Uses the Activity as context and the platform's simple drop-down item layout for the
        /// spinner's items, with the table's display strings in table order.
        /// </summary>
        private new void SetArrayAdapterItems<T>(int spinnerId, IEnumerable<(int, T, string)> items)
        {
            this.Spinners[spinnerId].Adapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem,
                items.Select(item => item.Item3).ToArray());
        }
    }
}
