/*
 * Shows a multi-value date field as a ListView of EditText rows that cannot be typed into, each
 * tied by position to a slot of the InputTemplate. InitList pads the stored values, hands them to
 * a DatePickerAdapter and adds a footer that asks UpdateRows for another row. Tapping or focusing
 * a row opens a date picker. The chosen date is written as short date text, which AfterTextChanged
 * then stores in the slot, and the picker's neutral button clears the slot. After a date is set,
 * focus moves down, and reaching another row that way opens its picker in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Services;
using LocalizationConstants;

using Android.Views.InputMethods;

namespace PrideFen.Droid
{
    public class DatePickerRow : EFormInputRow
    {
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }

        /// <summary>
        /// Assigned from outside before InitList runs.
        /// </summary>
        public ListView ListView;

        /// <summary>
        /// Created in InitList; UpdateRows and the footer click need it.
        /// </summary>
        private DatePickerAdapter ListAdapter;

        public DatePickerRow(InputTemplate inputTemplate) : base(inputTemplate)
        {
        }

        /// <summary>
        /// Inizializza la lista
        /// </summary>
        public void InitList()
        {

            // Empty values are kept in place, so each row matches the stored slot at the same index,
            // then padding up to MinNumber is added the same way as in the barcode row.
            List<string> rows = InputTemplate.Values?.ToList() ?? new List<string>();
            int min = InputTemplate.FieldTemplate.MinNumber;
            int max = InputTemplate.FieldTemplate.MaxNumber;
            int tot = rows.Count;

            // This is the same padding as the barcode row. For example, one stored value with a
            // minimum of 3 gives three rows.
            for (int i = tot; i < min; i++)
            {
                rows.Add("");
            }

            if (tot == 0 && min == 0)
            {
                rows.Add("");
            }

            ListAdapter = new DatePickerAdapter(App.CurrentActivity, rows, this.InputTemplate);
            ListView.Adapter = ListAdapter;
            // The ListView itself takes no focus, so focus goes to the row EditTexts.
            ListView.Focusable = false;

            // The footer is added once. It is hidden when UpdateRows reports that the maximum has
            // been reached.
            if (rows.Count < max || max == 0)
            {
                View v = LayoutInflater.FromContext(App.CurrentActivity).Inflate(Resource.Layout.eform_input_row_list_footer, null);
                v.Click += (sender, args) =>
                {
                    if (!this.UpdateRows())
                    {
                        (sender as View).Visibility = ViewStates.Gone;
                    }

                    // Posted so that the new row has been laid out before it is focused.
                    // GetChildAt indexes visible children, so the index is offset by the first
                    // visible position and nothing is focused if the row is not on screen.
                    ListView.Post(() =>
                    {
                        // For example, with 4 items and a first visible position of 1, child 2 is
                        // focused.
                        ListView.GetChildAt(ListAdapter.Count - 1 - ListView.FirstVisiblePosition)?.RequestFocus();
                    });
                };
                this.ListView.AddFooterView(v);
            }
        }

        /// <summary>
        /// Se ritorna true, significa che la lista è ancora dinamica
        /// </summary>
        /// <returns></returns>
        public bool UpdateRows()
        {
            int min = this.InputTemplate.FieldTemplate.MinNumber;
            int max = this.InputTemplate.FieldTemplate.MaxNumber;

            // The adapter is refilled from the stored values, gaps kept. The count taken below
            // covers the stored slots, before any padding.
            this.ListAdapter.Clear();
            this.ListAdapter.AddAll(this.InputTemplate.Values?.ToList() ?? new List<string>());
            // For example, with a minimum of 1, a maximum of 3 and 2 stored values: count is 2, a
            // blank is appended to make 3 items, and the method returns false.
            int count = this.ListAdapter.Count;

            for (int i = count; i < min; i++)
            {
                this.ListAdapter.Add("");
            }


            if ((max == 0 && count >= min) || (count >= min && count < max)) this.ListAdapter.Add("");


            this.ListAdapter.NotifyDataSetChanged();

            // This checks the count after padding and the added blank, not the stored count.
            if (max == 0 || this.ListAdapter.Count < max)
            {
                return true;
            }


            return false;

        }

        public void SetError(bool hasError)
        {
            // Only rows currently laid out as children are reached. The footer is not an EditText
            // and is skipped.
            for (int i = 0; i < ListView.ChildCount; i++)
            {
                var view = ListView.GetChildAt(i);
                if (view is EditText)
                {
                    view.SetBackgroundResource(hasError ? Resource.Drawable.edittext_input_background_border_red : Resource.Drawable.edittext_input_background_border_transparent);
                }

            }
            var viewParent = this.ErrorTextView.Parent as View;
            if (viewParent != null)
            {
                viewParent.Visibility = hasError ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Adapts the row strings to EditText rows. Each item is the stored text for its position,
        /// and edits go straight to the template.
        /// </summary>
        public class DatePickerAdapter : ArrayAdapter<string>
        {
            private InputTemplate _mInputTemplate = null;
            private Context ctx;

            public DatePickerAdapter(Context context, IList<string> objects, InputTemplate inputTemplate) : base(context, Resource.Layout.eform_datepickerinput_holder_list, objects)
            {
                _mInputTemplate = inputTemplate;
                ctx = context;
            }

            /// <summary>
            /// A recycled convertView is rebound with the text and Tag for the new position.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {

                string str = GetItem(position);
                EditText rowHolder = null;


                // A view is hooked to readability changes only when it is first inflated, so a
                // recycled view keeps the single hook it already has.
                if (convertView == null)
                {
                    convertView = LayoutInflater.FromContext(ctx)
                        .Inflate(Resource.Layout.eform_datepickerinput_holder_list, parent, false);
                    rowHolder = (EditText)convertView;

                    // Each row built is hooked once to readability changes.
                    _mInputTemplate.ConditionalReadabilityChanged += OnConditionalReadiblityChange(rowHolder);
                }
                else
                {
                    rowHolder = (EditText)convertView;
                }

                // Handlers are removed first, so a recycled view carries exactly one of each. Text
                // is assigned while AfterTextChanged is detached, so rebinding a row does not
                // write into its slot.
                rowHolder.AfterTextChanged -= EtOnAfterTextChanged;
                rowHolder.Click -= this.EtOnClick;
                rowHolder.FocusChange -= this.EtOnFocusChange;

                // Only the first row shows the field's placeholder as a hint.
                rowHolder.Hint = position == 0 ? _mInputTemplate.FieldTemplate.Placeholder ?? "" : "";
                // The handlers read this Tag as the slot index.
                rowHolder.Tag = position;

                rowHolder.Text = str;
                // InputTypes.Null blocks typing, so the text changes only through the picker.
                rowHolder.SetRawInputType(Android.Text.InputTypes.Null);
                rowHolder.InputType = Android.Text.InputTypes.Null;

                rowHolder.AfterTextChanged += this.EtOnAfterTextChanged;
                rowHolder.Click += this.EtOnClick;
                rowHolder.FocusChange += this.EtOnFocusChange;

                // Read-only fields are neither enabled nor focusable.
                convertView.Enabled = !_mInputTemplate.FieldTemplate.ReadOnly;
                convertView.Focusable = !_mInputTemplate.FieldTemplate.ReadOnly;

                return convertView;
            }

            /// <summary>
            /// Returns a handler tied to one EditText. It ignores its bool argument and reapplies
            /// the current ReadOnly flag on the UI thread.
            /// </summary>
            private EventHandler<bool> OnConditionalReadiblityChange(EditText et)
            {
                return (object sender, bool args) =>
                {
                    App.CurrentActivity.RunOnUiThread(() =>
                    {
                        et.Enabled = !_mInputTemplate.FieldTemplate.ReadOnly;
                        et.Focusable = !_mInputTemplate.FieldTemplate.ReadOnly;
                    });
                };
            }

            private void EtOnFocusChange(object sender, View.FocusChangeEventArgs args)
            {
                // Gaining focus acts as a click, so moving focus onto a row opens its picker.
                if (args.HasFocus)
                {
                    (sender as EditText)?.PerformClick();
                }
            }

            private void EtOnAfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs args)
            {
                int pos = (int)((sender) as View).Tag;
                // Unlike the barcode row, the text is not trimmed, and an empty text clears the
                // slot.
                string txt = args.Editable.ToString();

                if (string.IsNullOrEmpty(txt))
                {
                    this._mInputTemplate.ClearValue(pos);
                    return;
                }

                this._mInputTemplate.SetValue(txt, pos);
            }

            private void EtOnClick(object sender, EventArgs eventArgs)
            {
                EditText et = (EditText)sender;
                int posEt = (int)et.Tag;
                // The neutral button of the picker is labelled as clear, and its handler empties
                // this row's slot.
                ShowDatePicker(sender, eventArgs, ServiceManager.NewLocalizationService.GetTextFor(LC.button_datepicker_clear), (object o, DialogClickEventArgs args) =>
                {
                    this._mInputTemplate.ClearValue(posEt);

                    var editText = sender as EditText;
                    // Setting the text to null also runs AfterTextChanged with empty text, which
                    // clears the slot once more.
                    if (editText != null) editText.Text = null;
                });
            }

            public void ShowDatePicker(object sender, EventArgs e, string neutralButtonText = null, EventHandler<DialogClickEventArgs> neutralButtonHandler = null)
            {
                EditText editText = (EditText)sender;

                DateTime dateiniziale;
                // The parse uses the current culture, as does OnDateSet's output. Empty or
                // unparsable text starts the picker at the current time.
                if (!DateTime.TryParse(editText.Text, out dateiniziale)) dateiniziale = DateTime.Now;

                var datePickerFragment = new DateTimePickerFragment(App.CurrentActivity, dateiniziale, (y, m, d) => { OnDateSet(editText, y, m, d); }) { Title = _mInputTemplate.Title };
                datePickerFragment.SetNeutralButton(neutralButtonText, neutralButtonHandler);
                datePickerFragment.Show(App.NavigationService.FragmentManager, "timePicker");
            }

            public void OnDateSet(EditText editText, int year, int monthOfYear, int dayOfMonth)
            {
                // The picker's month is zero-based, so monthOfYear 0 becomes month 1.
                DateTime scelta = new DateTime(year, monthOfYear + 1, dayOfMonth);
                // Setting the text runs EtOnAfterTextChanged, which stores the date in this row's
                // slot.
                editText.SetText(scelta.ToShortDateString(), TextView.BufferType.Normal);

                var toFocus = editText.FocusSearch(FocusSearchDirection.Down);
                if (toFocus != null)
                {
                    toFocus.FocusChange += (sender, args) =>
                    {
                        EditText et = sender as EditText;
                        if (args.HasFocus)
                        {
                            // The soft keyboard is forced visible when the focused view accepts
                            // typing. A view that is not an EditText makes et null, and the lifted
                            // comparison null != Null is true, so such a view also gets the
                            // keyboard. In every other case, including losing focus, the keyboard
                            // is hidden.
                            if (et?.InputType != Android.Text.InputTypes.Null)
                            {
                                App.CurrentActivity.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
                                return;
                            }
                        }

                        App.CurrentActivity.Window.SetSoftInputMode(SoftInput.StateHidden);
                    };
                    toFocus.RequestFocus();
                }
            }
        }
    }
}
