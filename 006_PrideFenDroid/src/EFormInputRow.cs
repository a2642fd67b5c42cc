/*
 * Base for the form row views: it holds the InputTemplate and shows its HasError state on screen.
 * A binding on HasError posts each change to the application's synchronization context and updates
 * the error text and its container there. The four row types that show several inputs then color
 * their own inputs through SetError, and any other row colors its ValueEditText.
 */
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Forms.FormInputs;

namespace PrideFen.Droid
{
    public abstract class EFormInputRow
    {
        public TextView TitleTextView { get; set; }
        public EditText ValueEditText { get; set; }
        public TextView ErrorTextView { get; set; }

        /// <summary>
        /// Set only by the constructor that takes a template. The parameterless constructor leaves
        /// it null and creates no binding.
        /// </summary>
        protected InputTemplate InputTemplate { get; set; }

        // Kept here: a binding nothing holds is lost when the garbage collector runs.
        private Binding _hasErrorBinding;

        public EFormInputRow() { }

        public EFormInputRow(InputTemplate inputTemplate)
        {
            this.InputTemplate = inputTemplate;

            _hasErrorBinding = this.SetBinding(() => InputTemplate.HasError).WhenSourceChanges(() =>
            {
                // Each update runs through the application's SynchronizationContext, whatever
                // thread raised the change.
                Application.SynchronizationContext.Post(_ =>
                {
                    // Until ErrorTextView is assigned, nothing is updated, not even the input
                    // borders.
                    if (ErrorTextView != null)
                    {
                        this.ErrorTextView.Text = InputTemplate.ErrorMessage;

                        var hasError = InputTemplate.HasError;
                        var viewParent = this.ErrorTextView.Parent as View;
                        if (viewParent != null)
                        {
                            // Invisible rather than Gone keeps the error line's space, so the
                            // layout does not shift.
                            viewParent.Visibility = hasError ? ViewStates.Visible : ViewStates.Invisible;
                        }


                        int backgroundResource = hasError
                            ? Resource.Drawable.edittext_input_background_border_red
                            : Resource.Drawable.edittext_input_background_border_transparent;

                        // Each row type is checked in turn; a row that matches none falls through
                        // to the single ValueEditText.
                        if (this is LogicRow)
                        {
                            (this as LogicRow)?.SetError(hasError);
                        }
                        else if (this is TextInputRow)
                        {
                            (this as TextInputRow)?.SetError(hasError);
                        }
                        else if (this is DatePickerRow)
                        {
                            (this as DatePickerRow)?.SetError(hasError);
                        }
                        else if (this is BarCodeRow)
                        {
                            (this as BarCodeRow)?.SetError(hasError);
                        }
                        else
                        {
                            ValueEditText?.SetBackgroundResource(backgroundResource);
                        }
                        
                    }
                }, null);
            });
        }
    }
}
