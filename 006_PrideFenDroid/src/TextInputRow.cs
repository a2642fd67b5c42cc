/*
 * Shows a text field as a list of edit boxes, one per stored value, with an add-more footer that
 * appends a box while the maximum allows. Typing writes each box's trimmed text back to the
 * template at the box's position; decimal number fields show thousands separators while only
 * digits and points are stored. Values are checked externally by sending a DoExternalValidation
 * message through the MvvmLight messenger, once for pre-filled values when the adapter is built
 * and again when an edited box loses focus. SetError switches borders and the error line, and
 * editing clears the template's error once enough boxes hold values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Droid.CustomViews;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using PrideFen.Core;
using Newtonsoft.Json;
using System.Globalization;

namespace PrideFen.Droid
{
    public class TextInputRow : EFormInputRow
    {
        private const int RequestTimeOut = 60000;

        public ExpandedListView ListView;
        public TextInputAdapter ListAdapter;
        public ImageView RowIconTextImageView;
        private bool textChange = true;

        public TextInputRow(InputTemplate inputTemplate) :base(inputTemplate)
        {
            
        }

        public void InitList()
        {
            // Empty values are kept in place, so each box matches the stored slot at the same
            // index; placeholders below are added after them.
            var strings = InputTemplate.Values?.ToList() ?? new List<string>();

            int min = InputTemplate.FieldTemplate.MinNumber;
            int max = InputTemplate.FieldTemplate.MaxNumber;

            var numberOfValues = strings.Count;

            // Pads with blank boxes to the minimum, e.g. min 3 with one stored value gives that
            // value and two blanks; with no values and min 0 one blank box is shown.
            for (int i = numberOfValues; i < min; i++)
            {
                strings.Add("");
            }
            if (numberOfValues == 0 && min == 0)
                strings.Add("");

            // The adapter is given the local list, so its Clear and Add calls do not change the
            // template's values.
            ListAdapter = new TextInputAdapter(App.CurrentActivity, strings, InputTemplate);
            ListView.Adapter = ListAdapter;
            ListView.Focusable = false;


            if (strings.Count < max || max == 0)
            {
                var addMore = LayoutInflater.FromContext(App.CurrentActivity).Inflate(Resource.Layout.FormAddMore, null);
                addMore.Click += (sender, args) =>
                {
                    // UpdateRows returns false once the adapter has max rows, and the footer is
                    // then hidden.
                    if (!UpdateRows())
                        (sender as View).Visibility = ViewStates.Gone;

                    // Posted so the newly added row exists before focus moves to it. GetChildAt
                    // indexes visible children, so the index is offset by the first visible
                    // position and nothing is focused if the row is not on screen.
                    ListView.Post(() =>
                    {
                        ListView.GetChildAt(ListAdapter.Count - 1 - ListView.FirstVisiblePosition)?.RequestFocus();    
                    });
                };

                ListView.AddFooterView(addMore);
            }
        }

        public bool UpdateRows()
        {
            int min = InputTemplate.FieldTemplate.MinNumber;
            int max = InputTemplate.FieldTemplate.MaxNumber;

            // Boxes are rebuilt from the template's stored values, not from the adapter's old
            // contents, then padded with blanks to the minimum.
            ListAdapter.Clear();
            ListAdapter.AddAll(InputTemplate.Values?.ToList() ?? new List<string>());
            var count = ListAdapter.Count;
            for (int i = count; i < min; i++)
            {
                ListAdapter.Add("");
            }

            // Uses the count of stored slots, so one spare empty box is added only once the
            // minimum is met and the maximum is not reached; max 0 means unlimited.
            if ((max == 0 && count >= min) ||
                (count >= min && count < max))
                ListAdapter.Add("");

            ListAdapter.NotifyDataSetChanged();

            // E.g. min 2, max 3: one stored value gives 2 boxes and true; two stored values give 2
            // plus a spare, 3 boxes, and false.
            if (max == 0 || ListAdapter.Count < max)
                return true;
            return false;
        }

        public void SetError(bool hasError)
        {
            // HasError is kept on the adapter so rows bound later pick the matching border in
            // GetView.
            if (ListAdapter != null && ListAdapter.HasError != hasError)
                ListAdapter.HasError = hasError;
            
            // Only boxes that currently exist as children are restyled; the footer is not an
            // EditText and is skipped.
            for (var index = 0; index < ListView.ChildCount; index++)
            {
                var child = ListView.GetChildAt(index);
                if (child is EditText)
                    child.SetBackgroundResource(hasError
                        ? Resource.Drawable.textBoxBorderError
                        : Resource.Drawable.textBoxBorder);
            }

            if(ErrorTextView.Parent is View errorView)
                errorView.Visibility = hasError ? ViewStates.Visible : ViewStates.Invisible;
        }

        public class TextInputAdapter : ArrayAdapter<string>
        {
            private InputTemplate _mInputTemplate;

            /// <summary>
            /// Copies of the field's limits taken in the constructor and read by ClearError.
            /// </summary>
            int mMin = 1;
            int mMax = 0;
            Context ctx;
            public List<TextView> listEditText;
            private bool _hasError;
            /// <summary>
            /// Shared by all boxes: set on any text change and cleared when a box loses focus, so a
            /// box is validated on blur only if some box was edited since the last blur.
            /// </summary>
            private bool textChange;

            public TextInputAdapter(Context context, List<string> values, InputTemplate inputTemplate)
                : base(context, Resource.Layout.FormTextInputRow, values)
            {
                _mInputTemplate = inputTemplate;
                mMin = inputTemplate.FieldTemplate.MinNumber;
                mMax = inputTemplate.FieldTemplate.MaxNumber;
                ctx = context;
                // Pre-filled values are validated once, as one request holding every entry of the
                // list, blank ones included.
                if (values.Any(s => !string.IsNullOrWhiteSpace(s)))
                {
                    FindValidationAndValidate(values, inputTemplate);
                }
            }

            public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
            {
                var value = GetItem(position);

                EditText view = null;
                var isNewView = convertView == null;

                if (convertView == null)
                {
                    convertView = LayoutInflater.FromContext(ctx).Inflate(Resource.Layout.FormTextInputRow, parent, false);
                    view = (EditText)convertView;
                }
                else
                    view = (EditText)convertView;

                // Only the first box shows the placeholder.
                view.Hint = (position == 0) ? _mInputTemplate.FieldTemplate.Placeholder : null;
                // The text handler is detached while Text is set below, so binding a recycled row
                // neither writes its value back nor reformats it.
                view.AfterTextChanged -= OnAfterTextChanged;
                view.InputType = ListViewRowsFactory.GetKeyboardType(_mInputTemplate.FieldTemplate);

                // Decimal boxes get a 30-character limit and show separators, e.g. stored "1234"
                // shows "1,234"; a value ending in a point is left as is so decimals can still be
                // typed.
                if (view.InputType == (InputTypes.ClassNumber | InputTypes.NumberFlagDecimal))
                {
                    view.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(30) });

                    if (value != "" && value.Last() != '.' && TryFormat("{0:n0}", out string formatted, value) && view.Text != formatted)
                    {
                        value = formatted; 
                    }

                }

                view.Text = value;
                // OnAfterTextChanged reads this Tag to pick the template slot.
                view.Tag = position;
                view.SetBackgroundResource(_hasError ? Resource.Drawable.textBoxBorderError : Resource.Drawable.textBoxBorder);
                view.AfterTextChanged += OnAfterTextChanged;


                // Focus and readability handlers are attached once to each box, when it is built.
                if (isNewView)
                {
                    _mInputTemplate.ConditionalReadabilityChanged += OnConditionalReadiblityChange(view);
                    view.FocusChange += OnFocusChange(view);
                }

                view.Enabled = !_mInputTemplate.FieldTemplate.ReadOnly;
                view.Focusable = !_mInputTemplate.FieldTemplate.ReadOnly;

                return convertView;
            }

            private EventHandler<View.FocusChangeEventArgs> OnFocusChange(EditText et)
            {
                return new EventHandler<View.FocusChangeEventArgs>((sender, args) =>
                {                
                    // On focus the soft keyboard is requested and the cursor moved to the end of
                    // the text.
                    if (args.HasFocus)
                    {
                        var editText = sender as EditText;
                        (((Context)App.CurrentActivity).GetSystemService(Context.InputMethodService) as InputMethodManager).ShowSoftInput(editText, ShowFlags.Implicit);
                        if (editText != null) editText.SetSelection(editText.Text.Length);
                    }
                    else
                    {
                        // On losing focus only this box's text is validated, and only when it is
                        // not blank.
                        if (textChange)
                        {
                            if ( !string.IsNullOrWhiteSpace(et.Text))
                                FindValidationAndValidate(new List<string>() { et.Text }, _mInputTemplate);
                            textChange = false;
                        }
                    }
                });
            }

            private EventHandler<bool> OnConditionalReadiblityChange(EditText et)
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

            /// <summary>
            /// One request is sent per ValidationRegex entry that is a
            /// VellabexExternalValidationConfiguration; other entries are ignored, and nothing is
            /// sent for a null or empty list or a null template.
            /// </summary>
            private void FindValidationAndValidate(List<string> valuesToValidate, InputTemplate mInputTemplate)
            {
                if (valuesToValidate == null || !valuesToValidate.Any() || mInputTemplate == null)
                    return;

                if (mInputTemplate.FieldTemplate.ValidationRegex != null &&
                          mInputTemplate.FieldTemplate.ValidationRegex.Any())
                {
                    foreach (var regex in mInputTemplate.FieldTemplate.ValidationRegex)
                    {
                        if (regex is VellabexExternalValidationConfiguration config)
                        {
                            var name = mInputTemplate.FieldTemplate.Keyword;
                            Validate(mInputTemplate, valuesToValidate, name, config);
                        }
                    }
                }
            }

            private void Validate(InputTemplate template, List<string> valuesToValidate, string name, VellabexExternalValidationConfiguration validation)
            {
                if (valuesToValidate != null && valuesToValidate.Any())
                {
                    // The values are sent under the field's Keyword as a single FieldsData entry.
                    var validateData = new List<FieldsData>()
                    { new FieldsData()
                        {Name = name, Values = valuesToValidate}
                    };

                    var msg = new DoExternalValidation()
                    {
                        Validation = validation,
                        InputTemplate = template,
                        FieldsToValidateData = validateData
                    };

                    // Any recipient registered for DoExternalValidation on the default messenger
                    // receives it; this method does not wait for a result.
                    Messenger.Default.Send(msg);
                }
            }

            private void OnAfterTextChanged(object sender, AfterTextChangedEventArgs e)
            {
                textChange = true;
                var editText = sender as EditText;
                var pos = (int)((View)sender).Tag;

                var text = e.Editable.ToString().Trim();

                // Clearing a box clears its slot in the template.
                if (string.IsNullOrEmpty(text))
                {
                    _mInputTemplate.ClearValue(pos);
                }
                else if ((sender as EditText).InputType == (Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal))
                {
                    // Text ending in a point is stored without reformatting, since TryFormat would
                    // give zero decimals and drop the point, e.g. "12." would become "12".
                    if (text.Last() != '.')
                    {
                        var formatted = "";

                        if (TryFormat("{0:n0}", out formatted, text) && editText.Text != formatted)
                        {
                            // The cursor moves by the change in comma count, e.g. typing a fourth
                            // digit after "123" gives box text "1234" with no comma and "1,234"
                            // with one, so the cursor moves one place right.
                            var formattedCommaCount = formatted.Count(x=>x==',');
                            var editTextCommaCount = editText.Text.Count(x => x == ',');
                            var selection = 0;

                            if (formattedCommaCount - editTextCommaCount == 1)
                                selection = editText.SelectionStart+1;
                            else if (formattedCommaCount - editTextCommaCount == -1)
                                selection = editText.SelectionStart-1;
                            else selection = editText.SelectionStart;

                            // Separators are removed before storing, e.g. "1,234" is stored as
                            // "1234".
                            _mInputTemplate.SetValue(RemoveExtraText(text), pos);
                            // Setting Text fires this handler again with "1,234"; TryFormat then
                            // returns the same string, so the else branch stores the value and the
                            // change stops there.
                            editText.Text = formatted;
                            // Clamped so the cursor never lies past the end of the new text.
                            editText.SetSelection(selection <= formatted.Length ? selection : formatted.Length);
                        }
                        else
                            _mInputTemplate.SetValue(RemoveExtraText(text), pos);


                    }
                    else
                        _mInputTemplate.SetValue(RemoveExtraText(text), pos);
                }
                else
                {
                    _mInputTemplate.SetValue(text, pos);
                }

                // The template's error is only re-checked while one is set.
                if (!string.IsNullOrEmpty(_mInputTemplate.ErrorMessage))
                {
                    ClearError();
                }
            }

            private string RemoveExtraText(string value)
            {
                // Keeps digits and points only, so commas and a minus sign are dropped, e.g.
                // "-1,234.5" gives "1234.5".
                string allowedChars = "0123456789.";
                return new string(value.Where(c => allowedChars.Contains(c)).ToArray());
            }

            /// <summary>
            /// Formats with "en" culture, keeping up to two typed decimals; a fraction of three digits is cut to
            /// two, and without a point the ".00" is removed, e.g. "1234" gives "1,234" and
            /// "1234.567" gives "1,234.56". Returns false with an empty result when the text is not
            /// a number.
            /// </summary>
            public bool TryFormat(string format, out string result, string arg)
            {
                try
                {
                    var pointIndex = arg.IndexOf('.');
                    // Only a fraction of exactly three digits is shortened; longer fractions are
                    // rounded by the format instead, e.g. "1.2345" gives "1.23".
                    if(pointIndex != -1 && pointIndex == arg.Length-4)
                        arg = arg.Remove(arg.Length - 1);
                    var decimals = pointIndex == -1 ? 2 : Math.Min(2, arg.Length - pointIndex - 1);
                    // Separators are stripped before parsing, so "1,234" parses back to 1234;
                    // empty or non-numeric text throws and is caught below.
                    var number = Convert.ToDecimal(RemoveExtraText(arg), CultureInfo.InvariantCulture);
                    result = number.ToString("n" + decimals, CultureInfo.GetCultureInfo("en"));
                    // With no point two decimals were formatted, so the trailing ".00" is cut off.
                    if (pointIndex == -1)
                        result = result.Substring(0, result.Length-3);
                    return true;
                }
                catch (Exception)
                {
                    result = "";
                    return false;
                }
            }

            private void ClearError()
            {
                int numberOfvalues = 0;
                int tMax;

                // Counts the first Count slots whose stored value is non-empty.
                for (var i = 0; i < Count; i++)
                {
                    if (!string.IsNullOrEmpty(_mInputTemplate.Values?.ElementAtOrDefault(i)))
                        numberOfvalues++;
                }

                // If mMin exceeds Count, numberOfvalues (at most Count) is below mMin and neither
                // branch passes; otherwise tMax equals numberOfvalues. Either way the error clears
                // exactly when at least mMin boxes hold values, e.g. min 2 with "a" and "" keeps
                // it, and filling the second clears it.
                tMax = mMin > Count ? mMin : numberOfvalues;

                if (mMax == 0 && numberOfvalues >= mMin ||
                    numberOfvalues >= mMin && numberOfvalues <= tMax)
                {
                    _mInputTemplate.ErrorMessage = "";
                }
            }

            /// <summary>
            /// Set by SetError and read in GetView for each row bound.
            /// </summary>
            public bool HasError
            {
                get => _hasError;
                set => _hasError = value;
            }
        }
    }


}
