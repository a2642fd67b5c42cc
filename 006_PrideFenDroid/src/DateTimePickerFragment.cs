/*
 * Shows an Android DatePicker inside a support-library dialog fragment and hands the chosen date
 * to a callback. The three-argument constructor prepares the AlertDialog builder and a picker
 * without its calendar view. OnCreateDialog then seeds the picker with the starting date and adds
 * OK and Cancel buttons. OK forwards the picked year, month and day through OnDateSet to
 * OnDateSelected.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Support.V4.App;

namespace PrideFen.Droid
{
    /// <summary>
    /// Enables us to use the native DatePicker to enable specific datetime\date input.
    /// </summary>
    public class DateTimePickerFragment : Android.Support.V4.App.DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        private Context Context { get; set; }
        private DateTime CurrentDate { get; set; }
        /// <summary>
        /// Stays null when the parameterless constructor is used, and OnCreate checks it to tell a
        /// recreated fragment from one built with a callback.
        /// </summary>
        private AlertDialog.Builder DialogBuilder { get; set; }
        private DatePicker DatePicker { get; set; }
        public string Title { get; set; }

        public Action<int, int, int> OnDateSelected { get; set; }

        /// <summary>
        /// Lets the system recreate the fragment, and it leaves the builder, picker and callback
        /// unset.
        /// </summary>
        public DateTimePickerFragment() :
            base()
        {
        }


        
        public DateTimePickerFragment(Context context, DateTime currentDate, Action<int, int, int> onDateSelected) : 
            base()
        {
            Context = context;
            CurrentDate = currentDate;
            OnDateSelected = onDateSelected;
            DialogBuilder = new AlertDialog.Builder(Context, Resource.Style.ThemeCalendar);
            DatePicker = new DatePicker(context){ CalendarViewShown = false };
        }

        /// <summary>
        /// The ?. makes this a no-op on a fragment that has no builder. A button added here only
        /// shows if the call comes before OnCreateDialog runs Create.
        /// </summary>
        public void SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            this.DialogBuilder?.SetNeutralButton(text, handler);
        }

        /// <summary>
        /// A picker that the system recreates has no row to hand the date to, so it closes.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (DialogBuilder == null)
            {
                // ShowsDialog is cleared before dismissing so the fragment does not go on to
                // OnCreateDialog, which would dereference the null DatePicker and builder.
                ShowsDialog = false;
                DismissAllowingStateLoss();
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // set the values 
            DatePicker.DateTime = CurrentDate;

            this.DialogBuilder.SetView(DatePicker).SetTitle(Title).
                SetPositiveButton(this.Activity.GetString(Android.Resource.String.Ok), 
                                  new EventHandler<DialogClickEventArgs>((sender, args) => 
                                  {
                                      // DatePicker.Month is zero-based, so a pick of 15 March
                                      // reaches the callback as (year, 2, 15).
                                      OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth);

                                  })).
                SetNegativeButton(this.Activity.GetString(Android.Resource.String.Cancel), 
                                  new EventHandler<DialogClickEventArgs>((sender, args) => {}));

            
            return DialogBuilder.Create();
        }

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // If no callback was supplied, the selected date is dropped.
            if (OnDateSelected != null)
                OnDateSelected(year, monthOfYear, dayOfMonth);
        }



    }
}
