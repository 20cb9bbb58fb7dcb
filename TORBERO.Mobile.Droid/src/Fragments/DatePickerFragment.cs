/*
 * Shows a themed Android date picker preset from a given date and returns the chosen date through
 * a callback. NewInstance stores the callback on the instance and the start date in a static
 * field. OnCreateDialog reads that date, and OnDateSet builds a DateTime that keeps the start
 * date's hour and minute.
 */
using System;
using AndroidX.Fragment.App;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Util;
using Android.Views;
using Android.Content;
using Log = Android.Util.Log;
using Android.Runtime;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class DatePickerFragment : AndroidX.Fragment.App.DialogFragment, DatePickerDialog.IOnDateSetListener
    {       
        public static readonly string TAG = "MyDatePickerFragment";
        private Action<DateTime> dateSelectedHandler = delegate { };
        /// <summary>
        /// Static, so all instances share it, and each one reads the date passed to the most recent
        /// NewInstance call.
        /// </summary>
        private static DateTime _currentDateTime;


        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected, DateTime currentDateTime)
        {

            var picker = new DatePickerFragment {dateSelectedHandler = onDateSelected};
            DatePickerFragment._currentDateTime = currentDateTime;
            return picker;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // DatePickerDialog counts months from zero, hence Month - 1: March (3) is passed as 2.
            return new DatePickerDialog(
                Activity,
                Resource.Style.DialogTheme,
                this,
                _currentDateTime.Year,
                _currentDateTime.Month - 1,
                _currentDateTime.Day);
        }

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // Adds the month back (index 2 becomes 3) and copies hour and minute from the start
            // date, with seconds set to 0.
            var selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth, _currentDateTime.Hour, _currentDateTime.Minute, 0);
            Log.Debug(DatePickerFragment.TAG, selectedDate.ToLongTimeString());
            dateSelectedHandler(selectedDate);
        }
    }
}
