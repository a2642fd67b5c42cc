/*
 * Shows a multi-value barcode field as a vertical stack of EditText rows, one per stored slot of
 * the InputTemplate, with an optional footer that adds rows. InitList builds the rows once, and
 * UpdateRows later refreshes their texts and appends views, so the Tag of each EditText, its key
 * in ListViews and its slot in the template are always the same number. Typing writes back through
 * SetValue or ClearValue. Clicking or focusing a row opens a choice between reading with the
 * camera and manual edition. Validation requests leave as DoExternalValidation messages on the
 * default Messenger.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Android.Support.V4.Content;


using PrideFen.Core.Forms.FormInputs;
using GalaSoft.MvvmLight.Helpers;
using Android.Views.InputMethods;
using Android.Support.V4.App;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Core.Forms;
using GalaSoft.MvvmLight.Messaging;
using PrideFen.Core.Models;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Droid.Adapters;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Services;
using LocalizationConstants;

namespace PrideFen.Droid
{
    public class BarCodeRow : EFormInputRow
    {
        /// <summary>
        /// Assigned from outside before InitList runs; the rows and the footer are added to it.
        /// </summary>
        internal LinearLayout ListLayout;

       
        /// <summary>
        /// Maps each slot index to its EditText. It stays null until InitList runs, which is why
        /// SetError checks it first.
        /// </summary>
        private Dictionary<int, View> ListViews;

        /// <summary>
        /// Assigned only when InitList finds room for more rows. Clicking it calls UpdateRows and
        /// hides the footer once the maximum is reached.
        /// </summary>
        internal View ListFooter;

        public BarCodeRow(InputTemplate inputTemplate) : base(inputTemplate)
        {
        }

        /// <summary>
        /// Inizializza la lista
        /// </summary>
        public void InitList()
        {
            ListViews = new Dictionary<int, View>();

            // Empty values are kept in place, so each row on screen matches the stored slot at the
            // same index. A gap in the stored list is shown as a blank row.
            List<string> rows = InputTemplate.Values?.ToList() ?? new List<string>();
            int min = InputTemplate.FieldTemplate.MinNumber;
            // A MaxNumber of 0 is treated below as no upper limit, and a MinNumber of 0 means no
            // padding.
            int max = InputTemplate.FieldTemplate.MaxNumber;
            // This counts every stored slot, including cleared ones.
            int tot = rows.Count;

            // Pads with blank rows up to MinNumber. For example, two stored values and a minimum
            // of 4 give four rows, and the last two are blank.
            for (int i = tot; i < min; i++)
            {
                rows.Add("");
            }

            // With no stored values and no minimum, one blank row is still added, so the field
            // never shows an empty list.
            if (tot == 0 && min == 0)
            {
                rows.Add("");
            }
            
            // The footer is built only while the row count is below the maximum or the maximum is
            // 0. For example, a maximum of 3 with 3 rows gets no footer.
            if (rows.Count < max || max == 0)
            {
                this.ListFooter = LayoutInflater.FromContext(App.CurrentActivity).Inflate(Resource.Layout.eform_input_row_list_footer, null);
                ListFooter.Click += (sender, args) =>
                {
                    if (!this.UpdateRows())
                    {
                        (sender as View).Visibility = ViewStates.Gone;
                    }
                };
                // The footer goes in at position 0 first. Each row i is then inserted at index i
                // ahead of it, so the footer ends up below the last row.
                this.ListLayout.AddView(ListFooter, 0);
            }

            List<string> realValues = new List<string>();
            for (int i = 0; i < rows.Count; i++)
            {
                // Every cast below relies on the root of this layout being an EditText. Text is
                // assigned before the handlers are attached, so loading a stored value does not
                // run EtOnTextChanged and write back into the template.
                View v = LayoutInflater.FromContext(App.CurrentActivity).Inflate(Resource.Layout.eform_barcode_input_holder, ListLayout, false);

                (v as EditText).TextChanged -= EtOnTextChanged;
                (v as EditText).FocusChange -= EtOnFocusChange;
                (v as EditText).Click -= EtOnClick;
                (v as EditText).Text = rows[i];
                (v as EditText).Tag = i;
                (v as EditText).Focusable = true;

                (v as EditText).TextChanged += EtOnTextChanged;
                (v as EditText).FocusChange += EtOnFocusChange;
                (v as EditText).Click += EtOnClick;
                (v as EditText).EditorAction += EtOnEditorAction;

                // The key i is the same number as the Tag set above, which the handlers read as
                // the slot index.
                ListViews.Add(i, v);
                this.ListLayout.AddView(v, i);
                realValues.Add(rows[i]);
            }
        }

        /// <summary>
        /// Next moves focus to the view below, and Done hides the soft keyboard. Any other action
        /// is left unhandled.
        /// </summary>
        private void EtOnEditorAction(object sender, TextView.EditorActionEventArgs args)
        {
            EditText et = sender as EditText;
            if (args.ActionId == ImeAction.Next)
            {
                var nextView = et?.FocusSearch(FocusSearchDirection.Down);
                // When there is no view below, it returns without setting Handled, so the keyboard
                // action falls back to its default handling.
                if (nextView == null)
                {
                    return;
                }

                nextView.RequestFocus();
                args.Handled = true;
            }
            else if(args.ActionId == ImeAction.Done)
            {
                if (et != null)
                {

                    using (var inputMethodManager = App.CurrentActivity.GetSystemService(Context.InputMethodService) as InputMethodManager)
                    {
                        inputMethodManager?.HideSoftInputFromWindow(et.WindowToken, 0); // This should hide Soft Keyboard
                    }
                }
                
                // The action is marked handled even when the sender was not an EditText.
                args.Handled = true;
            }
        }

        private void EtOnFocusChange(object sender, View.FocusChangeEventArgs args)
        {
            EditText et = sender as EditText;
            BarCodeInput mInputTemplate = InputTemplate as BarCodeInput;
            if (et == null || mInputTemplate == null)
            {
                return;
            }

            // Only gaining focus does anything. The caret moves to the end and the same dialog as
            // EtOnClick opens, so reaching a row by keyboard navigation also asks how to fill it.
            if (args.HasFocus)
            {
                // The Tag holds the slot index as a boxed int, and this cast throws if it holds
                // anything else.
                int pos = (int)et.Tag;

                et.SetSelection(et.Text.Length);
                ChooseEditionMode(pos, mInputTemplate);
            }
        }

        /// <summary>
        /// Only VellabexExternalValidationConfiguration entries are acted on. Each one sends a separate
        /// validation request.
        /// </summary>
        private void FindValidationAndValidate(List<string> valuesToValidate, InputTemplate mInputTemplate)
        {
            // Null or empty values, or a null template, send nothing.
            if (valuesToValidate == null || valuesToValidate.Count <= 0 || mInputTemplate == null)
            {
                return;
            }

            if (mInputTemplate.FieldTemplate.ValidationRegex != null && mInputTemplate.FieldTemplate.ValidationRegex.Count > 0)
            {
                foreach (var validation in mInputTemplate.FieldTemplate.ValidationRegex)
                {
                    // Other validation types in ValidationRegex are passed over here.
                    if (validation is VellabexExternalValidationConfiguration)
                    {
                        var val = validation as VellabexExternalValidationConfiguration;
                        var name = mInputTemplate.FieldTemplate.Keyword;
                        Validate(mInputTemplate, valuesToValidate, name, val);
                    }
                }
            }
        }

        private void Validate(InputTemplate template, List<string> valuesToValidate, string name, VellabexExternalValidationConfiguration validation)
        {
            if (valuesToValidate != null && valuesToValidate.Count > 0)
            {
                // All values go together in one FieldsData named by the field Keyword, so a single
                // message covers every value of the field.
                var fieldsToValidateData = new List<FieldsData>
                {
                    new FieldsData
                    {
                        Name = name,
                        Values = valuesToValidate
                    }
                };

                var validationModel = new DoExternalValidation
                {
                    Validation = validation,
                    InputTemplate = template,
                    FieldsToValidateData = fieldsToValidateData
                };

                // The message goes to any recipient registered on Messenger.Default for
                // DoExternalValidation. Nothing comes back to this method.
                Messenger.Default.Send(validationModel);
            }
        }

        private void EtOnTextChanged(object sender, Android.Text.TextChangedEventArgs args)
        {
            int pos = (int)(sender as TextView).Tag;
            // The text is trimmed, so input made only of whitespace counts as empty and clears the
            // slot instead of storing spaces.
            string txt = args.Text.ToString().Trim();

            if (string.IsNullOrEmpty(txt))
            {
                this.InputTemplate.ClearValue(pos);
                return;
            }

            this.InputTemplate.SetValue(txt, pos);
        }

        private void EtOnClick(object sender, EventArgs eventArgs)
        {
            EditText et = sender as EditText;
            // Rows act only when the template is a BarCodeInput, because that type supplies
            // ReadCommand and TriggerManualEdition.
            BarCodeInput mInputTemplate = InputTemplate as BarCodeInput;
            if (et == null || mInputTemplate == null)
            {
                return;
            }

            int pos = (int)et.Tag;

            et.SetSelection(et.Text.Length);
            ChooseEditionMode(pos, mInputTemplate);
        }

        private void ChooseEditionMode(int position, BarCodeInput mFormTemplate)
        {
            // The order is significant: index 0 of this array leads to the camera path in the
            // callback below, and index 1 leads to manual edition.
            var items = new[]
            {
                    ServiceManager.NewLocalizationService.GetTextFor(LC.barcode_edition_mode_1), ServiceManager.NewLocalizationService.GetTextFor(LC.barcode_edition_mode_2)
                };

            ServiceManager.DialogService.ShowOptionDialog(items, (index) =>
            {
                if (index == 0)
                {
                    // Without camera permission, it requests camera and storage access with
                    // request code 1338 and returns without reading. The user has to pick the
                    // option again after granting permission.
                    if (ContextCompat.CheckSelfPermission(App.CurrentActivity, Android.Manifest.Permission.Camera) != (int)Android.Content.PM.Permission.Granted)
                    {
                        ActivityCompat.RequestPermissions(App.CurrentActivity, new[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.WriteExternalStorage }, 1338);
                        return;
                    }

                    // The row's slot index is passed so the read value belongs to that row.
                    mFormTemplate.ReadCommand.Execute(position);
                }
                else
                {
                    // If no handler is set, the null-conditional call does nothing.
                    mFormTemplate.TriggerManualEdition?.Invoke(position);
                }
            });

        }

        /// <summary>
        /// Rebuilds the rows from the stored values. It returns true while another row can still be
        /// added, and the footer uses this to decide whether to stay visible.
        /// </summary>
        public bool UpdateRows()
        {
            int min = this.InputTemplate.FieldTemplate.MinNumber;
            int max = this.InputTemplate.FieldTemplate.MaxNumber;
            // The values are read with their gaps kept. Existing views get new texts by index, so
            // each view stays on its own stored slot.
            List<string> rows = InputTemplate.Values?.ToList() ?? new List<string>();
            int count = rows.Count;

            for (int i = count; i < min; i++)
            {
                rows.Add("");
            }
            // A blank row for adding is appended only once the minimum is met and the maximum is
            // not. For example, with a minimum of 1, a maximum of 3 and 2 stored values: there is
            // no padding, a blank is appended to make 3 rows, and 3 is not below 3, so the method
            // returns false.
            if ((max == 0 && count >= min) || (count >= min && count < max)) rows.Add("");


            for (int i = 0; i < rows.Count; i++)
            {
                // Existing views keep their handlers, so setting Text here runs EtOnTextChanged.
                // That writes the same text back to the slot, or clears the slot when the text is
                // blank.
                if (this.ListViews.ContainsKey(i))
                {
                    (this.ListViews[i] as EditText).Text = rows[i];
                }
                else
                {
                    View v = LayoutInflater.FromContext(App.CurrentActivity).Inflate(Resource.Layout.eform_barcode_input_holder, ListLayout, false);

                    (v as EditText).Click -= this.EtOnClick;
                    (v as EditText).FocusChange -= this.EtOnFocusChange;
                    (v as EditText).TextChanged -= EtOnTextChanged;
                    (v as EditText).Text = rows[i];
                    (v as EditText).Tag = i;
                    (v as EditText).Focusable = true;
                    (v as EditText).Click += this.EtOnClick;
                    (v as EditText).FocusChange += this.EtOnFocusChange;
                    (v as EditText).TextChanged += EtOnTextChanged;
                    (v as EditText).EditorAction += this.EtOnEditorAction;

                    this.ListViews.Add(i, v);
                    // Index i lies right after the existing rows and before the footer.
                    this.ListLayout.AddView(v, i);
                }
            }

            if (max == 0 || rows.Count < max)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gives every row a red or transparent border and shows or hides the error line. Invisible
        /// keeps the line's space in the layout.
        /// </summary>
        public void SetError(bool hasError)
        {
            if (this.ListViews == null)
            {
                return;
            }
            foreach (var view in this.ListViews.Values)
            {
                if (view is EditText)
                {
                    view.SetBackgroundResource(hasError ? Resource.Drawable.edittext_input_background_border_red : Resource.Drawable.edittext_input_background_border_transparent);
                }
            }
            // The error text's parent is toggled rather than the TextView itself, and this needs
            // ErrorTextView to be assigned.
            var viewParent = this.ErrorTextView.Parent as View;
            if (viewParent != null)
            {
                viewParent.Visibility = hasError ? ViewStates.Visible : ViewStates.Invisible;
            }
        }
    }
}
