/*
 * Shows a yes/no field as a list of switches, one per stored value, with an add-more footer for
 * further entries. InitList makes sure the template holds at least the minimum number of entries,
 * builds the adapter from the non-empty values and adds the footer while more entries are allowed.
 * Each footer click calls UpdateRows, which rebuilds the adapter from the template's values and
 * hides the footer once the maximum is reached. Toggling a switch writes its state straight back
 * to the template at the switch's position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Content.Res;
using Android.Support.V4.Content.Res;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using PrideFen.Core;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Droid.CustomViews;

namespace PrideFen.Droid
{
	public class LogicRow : EFormInputRow
    {
        public ExpandedListView ListView;
        public LogicInputAdapter ListAdapter;

        /// <summary>
        /// Null when the row's template is not a TextInput.
        /// </summary>
        public TextInput LogicTemplate
        {
            get { return InputTemplate as TextInput; }
        }

        public LogicRow(InputTemplate inputTemplate) :  base(inputTemplate)
        {
            
        }

        public void InitList()
        {
            int min = LogicTemplate.FieldTemplate.MinNumber;
            int max = LogicTemplate.FieldTemplate.MaxNumber;

            List<string> list;

            // Writing each index back with its own IsChecked state is how indexes below the
            // minimum are written to the template; the loop after it starts from the current count
            // for the same purpose.
            if (LogicTemplate.Values == null || LogicTemplate.Values.Count < min)
            {
                for (int i = 0; i < min; i++)
                {
                    var value = LogicTemplate.IsChecked(i);
                    LogicTemplate.SetChecked(value, i);
                }
            }

            for (int i = LogicTemplate.Values?.Count ?? 0; i < min; i++)
            {
                var value = LogicTemplate.IsChecked(i);
                LogicTemplate.SetChecked(value, i);
            }

            // With no stored values and no minimum, one unchecked entry is written so a single
            // switch is shown.
            if ((LogicTemplate.Values?.Count ?? 0) == 0 && min == 0)
                LogicTemplate.SetChecked(false, 0);

            //set 2nd list
            list = LogicTemplate.Values?.Where(s => !string.IsNullOrEmpty(s))?.ToList() ?? new List<string>();

            // The adapter gets its own list of the non-empty values, so clearing it later leaves
            // the template's values untouched.
            ListAdapter = new LogicInputAdapter(App.CurrentActivity, list, LogicTemplate);
            ListView.Adapter = ListAdapter;
            ListView.Focusable = false;


            // The footer is added only while entries may still be added; max 0 means no limit.
            if (list.Count < max || max == 0)
            {
                var addMore = LayoutInflater.FromContext(App.CurrentActivity).Inflate(Resource.Layout.FormAddMore, null);
                addMore.Click += (sender, args) =>
                {
                    // UpdateRows returns false once the adapter holds max rows, and the footer is
                    // then hidden; nothing here shows it again.
                    if (!UpdateRows())
                        (sender as View).Visibility = ViewStates.Gone;
                };

                ListView.AddFooterView(addMore);
            }
        }

        private bool UpdateRows()
        {
            int min = InputTemplate.FieldTemplate.MinNumber;
            int max = InputTemplate.FieldTemplate.MaxNumber;


            ListAdapter.Clear();

            //add the 1st list
            var count = InputTemplate.Values?.Count ?? 0;
            for (int i = count; i < min; i++)
            {
                var value = LogicTemplate.IsChecked(i);
                LogicTemplate.SetChecked(value, i);
            }

            //if 1st list comleted add an empty one in the 2nd
            count = InputTemplate.Values?.Count ?? 0;
            // One unchecked entry is written at index count when the minimum is met and the
            // maximum is not reached; unlike InitList, empty values are then included in the
            // adapter.
            if ((max == 0 && count >= min) ||
                (count >= min && count < max))
                LogicTemplate.SetChecked(false, count);

            //set 2nd list
            ListAdapter.AddAll(InputTemplate.Values ?? new List<string>());
            ListAdapter.NotifyDataSetChanged();

            // E.g. min 1, max 2 with one value: index 1 is added, the adapter holds 2 rows and
            // false is returned.
            if (max == 0 || ListAdapter.Count < max)
                return true;

            return false;
        }

        /// <summary>
        /// Invisible rather than Gone keeps the error line's space in the layout.
        /// </summary>
        public void SetError(bool hasError)
        {
            if (ErrorTextView.Parent is View errorView)
                errorView.Visibility = hasError ? ViewStates.Visible : ViewStates.Invisible;
        }

        public class LogicInputAdapter : ArrayAdapter<string>
        {
            private readonly TextInput _mInputTemplate;
            private readonly Context ctx;

            public LogicInputAdapter(Context context, List<string> objects, TextInput template)
                :base(context, Resource.Layout.FormLogicRow, objects)
            {
                _mInputTemplate = template;
                ctx = context;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // An item that is not "true" or "false" (ignoring case) parses as false, so empty
                // slots show unchecked.
                bool.TryParse(GetItem(position), out bool value);

                Switch view = null;

                if (convertView == null)
                {
                    convertView = LayoutInflater.FromContext(ctx).Inflate(Resource.Layout.FormLogicRow, parent, false);
                    view = convertView.FindViewById<Switch>(Resource.Id.logicRowSwitch);
                    
                    // The row's Tag holds the Switch, while the switch's own Tag holds its
                    // position.
                    convertView.Tag = view;

                    // Each switch built is hooked once to readability changes.
                    _mInputTemplate.ConditionalReadabilityChanged += OnConditionalReadiblityChange(view);
                }
                else
                    view = convertView.FindViewById<Switch>(Resource.Id.logicRowSwitch);

                // The handler is detached while Checked is set, so binding a recycled row does not
                // write a value back to the template; it is re-attached after the position Tag is
                // updated.
                view.CheckedChange -= LogicOnCheckedChange;
                view.Checked = value;
                view.Tag = position;

                view.Enabled = !_mInputTemplate.FieldTemplate.ReadOnly;
                view.Focusable = !_mInputTemplate.FieldTemplate.ReadOnly;

                view.CheckedChange += LogicOnCheckedChange;

                return convertView;
            }

            /// <summary>
            /// Each handler captures one switch and re-reads ReadOnly when the template raises the
            /// event, applying it on the UI thread.
            /// </summary>
            private EventHandler<bool> OnConditionalReadiblityChange(Switch et)
            {
                return new EventHandler<bool>((sender, args) =>
                {
                    App.CurrentActivity.RunOnUiThread(() =>
                    {
                        et.Enabled = !_mInputTemplate.FieldTemplate.ReadOnly;
                        et.Focusable = !_mInputTemplate.FieldTemplate.ReadOnly;
                    });
                });
            }


            private void LogicOnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs args)
            {
                // The position comes from the Tag set in GetView, so a recycled switch writes to
                // the index it currently shows.
                var pos = (int)((View)sender).Tag;

                _mInputTemplate.SetChecked(args.IsChecked, pos);
            }
        }
    }
}
