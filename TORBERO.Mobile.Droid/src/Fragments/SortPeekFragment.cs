/*
 * Lets the user pick a list sort field and direction in a panel, holding the choice locally until
 * Apply. ResetSelection copies the controller's current sort into the local fields and redraws the
 * order button and radio group from them. The radio and order handlers only edit the local fields.
 * Apply logs the choice, commits it through SetSort, then raises SortChanged and CloseClicked. The
 * panel consumes its own touches so they do not reach the views behind it.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class SortPeekFragment : AndroidX.Fragment.App.Fragment, View.IOnTouchListener
    {
        IListViewController _controller;

        /// <summary>
        /// Pending choice, kept apart from the controller's sort until ApplyButton_Click commits
        /// it.
        /// </summary>
        SortType _selectedSortType;
        bool _isAscending;

        Drawable _upArrow;
        Drawable _downArrow;

        /// <summary>
        /// Its value is read when OnCreateView subscribes the blur and close buttons, so a handler
        /// assigned after the view is created is reached only by Apply's direct call.
        /// </summary>
        public EventHandler CloseClicked { get; set; }
        public Action SortChanged { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateListViewController(EnvironmentType.Staging);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.sort_peek_fragment, container, false);

            // Both arrows are tinted with the theme's colorPrimary each time the view is created.
            var brandColor = AttributeColorHelper.GetColor(container.Context, Resource.Attribute.colorPrimary);

            _upArrow = Resources.GetDrawable(Resource.Drawable.arrow_upward_24px, null);
            DrawableManager.SetColorFilter(_upArrow, brandColor);
            _downArrow = Resources.GetDrawable(Resource.Drawable.arrow_downward_24px, null);
            DrawableManager.SetColorFilter(_downArrow, brandColor);

            view.FindViewById(Resource.Id.contentLayout).SetOnTouchListener(this);

            var orderButton = view.FindViewById(Resource.Id.orderButton);
            orderButton.Click += OrderButton_Click;

            var radioGroup = view.FindViewById<RadioGroup>(Resource.Id.sortGroup);
            radioGroup.CheckedChange += RadioGroup_CheckedChange;

            var blurView = view.FindViewById(Resource.Id.blurView);
            blurView.Click += CloseClicked;
            var closeButton = view.FindViewById(Resource.Id.closeButton);
            closeButton.Click += CloseClicked;

            var applyButton = view.FindViewById(Resource.Id.applyButton);
            applyButton.Click += ApplyButton_Click;

            // Runs after the listeners are attached, so checking the stored button fires
            // RadioGroup_CheckedChange, which maps it back to the same sort type.
            ResetSelection(view);

            return view;
        }

        /// <summary>
        /// Maps the checked button to a sort field. Lowest and highest price both select Price and
        /// leave _isAscending untouched, so the direction comes only from the order button. An id
        /// outside these cases keeps the previous type.
        /// </summary>
        void RadioGroup_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            switch (e.CheckedId)
            {
                case Resource.Id.sortLocation:
                    _selectedSortType = SortType.Location;
                    break;
                case Resource.Id.sortCreationDate:
                    _selectedSortType = SortType.ListDate;
                    break;
                case Resource.Id.sortType:
                    _selectedSortType = SortType.PropertyType;
                    break;
                case Resource.Id.sortEmail:
                    _selectedSortType = SortType.Email;
                    break;
                case Resource.Id.sortLowestPrice:
                    _selectedSortType = SortType.Price;
                    break;
                case Resource.Id.sortHighestPrice:
                    _selectedSortType = SortType.Price;
                    break;
                case Resource.Id.sortTreeCount:
                    _selectedSortType = SortType.TreeCount;
                    break;
            }
        }

        /// <summary>
        /// Public entry that lets the owner discard unapplied edits and show the controller's sort
        /// again; the view must exist.
        /// </summary>
        public void ResetSelection()
        {
            ResetSelection(View);
        }

        void ResetSelection(View view)
        {
            _isAscending = _controller.IsAscending;
            _selectedSortType = _controller.CurrentSort;

            UpdateOrderButton(view);
            UpdateRadioGroup(view);
        }

        void UpdateOrderButton(View view)
        {
            var orderButton = view.FindViewById<Button>(Resource.Id.orderButton);
            if (_isAscending)
            {
                orderButton.Text = "Ascending";
                orderButton.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, _upArrow, null);
            }
            else
            {
                orderButton.Text = "Descending";
                orderButton.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, _downArrow, null);
            }
        }

        /// <summary>
        /// For Price the direction picks the button: ascending checks lowest price and descending
        /// checks highest. A type with no case leaves the group as it was.
        /// </summary>
        void UpdateRadioGroup(View view)
        {
            var selectedGroup = view.FindViewById<RadioGroup>(Resource.Id.sortGroup);

            switch (_selectedSortType)
            {
                case SortType.Location:
                    selectedGroup.Check(Resource.Id.sortLocation);
                    break;
                case SortType.ListDate:
                    selectedGroup.Check(Resource.Id.sortCreationDate);
                    break;
                case SortType.PropertyType:
                    selectedGroup.Check(Resource.Id.sortType);
                    break;
                case SortType.Email:
                    selectedGroup.Check(Resource.Id.sortEmail);
                    break;
                case SortType.Price:
                    selectedGroup.Check(_isAscending ? Resource.Id.sortLowestPrice : Resource.Id.sortHighestPrice);
                    break;
                case SortType.TreeCount:
                    selectedGroup.Check(Resource.Id.sortTreeCount);
                    break;

            }
        }

        void OrderButton_Click(object sender, EventArgs e)
        {
            _isAscending = !_isAscending;

            UpdateOrderButton(View);
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Consume all touch events when the menu is open
            return true;
        }

        /// <summary>
        /// The logged value joins type and direction; for example, Price with _isAscending false
        /// gives "Price Descending". SortChanged runs after the controller holds the new sort, and
        /// then the panel is closed through CloseClicked with Apply's sender.
        /// </summary>
        void ApplyButton_Click(object sender, EventArgs e)
        {
            var sortString = _isAscending ? "Ascending" : "Descending";
            var properties = _controller.LogProperties;
            properties.Add("Value set to", $"{_selectedSortType} {sortString}");
            TorberoLogger.Log("ListView Sort was changed", properties);

            _controller.SetSort(_selectedSortType, _isAscending);
            SortChanged?.Invoke();
            CloseClicked?.Invoke(sender, e);
        }

    }
}
