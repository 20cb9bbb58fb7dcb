/*
 * Shows a time picker dialog seeded from a given DateTime and hands back that same day with the
 * picked hour and minute. NewInstance stores the callback on the new fragment but the seed in a
 * static field, so every instance reads the seed from the most recent NewInstance call.
 */
using Android.App;
using Android.OS;
using Android.Text.Format;
using Android.Util;
using AndroidX.Fragment.App;
using System;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class TimePickerFragment : AndroidX.Fragment.App.DialogFragment, TimePickerDialog.IOnTimeSetListener
    {
        public static readonly string TAG = "MyTimePickerFragment";

        static DateTime _currentDateTime;

        public static TimePickerFragment NewInstance(Action<DateTime> onTimeSelected, DateTime currentDateTime)
        {
            var frag = new TimePickerFragment();
            frag.timeSelectedHandler = onTimeSelected;
            _currentDateTime = currentDateTime;

            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var systemSupportsMilitaryTime = DateFormat.Is24HourFormat(Activity); // fetch the device time format
            // The dialog uses the app's picker style and follows the device's 12 or 24 hour
            // setting.
            return new TimePickerDialog(Activity, Resource.Style.TORBEROTimePicker, this, _currentDateTime.Hour, _currentDateTime.Minute, systemSupportsMilitaryTime);
        }

        void SetTimePickerMinuteInterval(TimePickerDialog dialog, int interval)
        {

            var numMintues = 60 / interval;
            var minuteTexts = new string[numMintues];

            for (int i = 0; i < numMintues; i++)
            {
                minuteTexts[i] = (i * interval).ToString();
            }

            // get timePicker via Windows instead of Views
            var minuteSpinner = dialog.FindViewById(Resources.GetIdentifier("minute", "id", "android"));

            if (minuteSpinner != null)
            {
                (minuteSpinner as Android.Widget.NumberPicker).MinValue = 0;
                (minuteSpinner as Android.Widget.NumberPicker).MaxValue = numMintues - 1;
                (minuteSpinner as Android.Widget.NumberPicker).SetDisplayedValues(minuteTexts);
            }
        }

        /// <summary>
        /// Starts as an empty delegate, so OnTimeSet never invokes null when no callback was given.
        /// </summary>
        Action<DateTime> timeSelectedHandler = delegate { };

        public void OnTimeSet(Android.Widget.TimePicker view, int hourOfDay, int minute)
        {
            // Seconds are zeroed and the date comes from the seed; with a seed at 09:15:40 and a
            // pick of 14:30, the result is the same day at 14:30:00.
            var selectedDate = new DateTime(
                _currentDateTime.Year, _currentDateTime.Month, _currentDateTime.Day, hourOfDay, minute, 0);

            Android.Util.Log.Debug(TAG, selectedDate.ToLongTimeString()); // write selected time to debug

            timeSelectedHandler(selectedDate); // trigger the timeSelectedHandler that was created to pass back DateTime
        }

    }
}
