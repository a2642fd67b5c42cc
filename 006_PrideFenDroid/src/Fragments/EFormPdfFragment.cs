/*
 * Shows a generated e-form PDF, enables submitting once the last page is reached, and runs a
 * freemium share flow. OnCreateView sets IsBusy, takes the form from Parameter and asks the view
 * model to build the PDF. When that task ends, FORM.pdf is loaded on the UI thread, and
 * LoadComplete clears IsBusy. The IsBusy binding that drives the loading overlay lives from
 * OnResume to OnPause. The share flow copies the PDF to external storage and makes two
 * StartActivityForResult calls: request 1 opens an app picker and request 2 launches the chosen
 * app. IntentInfo collects the chosen package name and the final result code, which are then sent
 * as a report.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Joanzapata.Pdfview;
using Com.Joanzapata.Pdfview.Listener;
using GalaSoft.MvvmLight.Helpers;
using Java.IO;
using PrideFen.Core.Managers;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Services;
using GalaSoft.MvvmLight;
using System.ComponentModel;
using File = Java.IO.File;

namespace PrideFen.Droid.Fragments 
{
    public class EFormPdfFragment : XFragment,
         IParameter,
         IBackableFragment,
         IOnLoadCompleteListener,
         IOnPageChangeListener
    {

        private PDFView PdfView;
        private View View;
        private ProgressBar ProgressBar;
        private Button SubmitButton;
        private Binding _isBusyBinding;
        internal override XViewModel __viewModel__ => App.Locator.EFormPdfViewModel;
        private EFormPdfViewModel _viewModel => __viewModel__ as EFormPdfViewModel;
        public object Parameter { get; set; }
        /// <summary>
        /// Filled by OnActivityResult: first the chosen app's package name, then the result code of
        /// that app.
        /// </summary>
        private List<string> IntentInfo;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            View = inflater.Inflate(Resource.Layout.EFormPdfView, container, false);

            ProgressBar = View.FindViewById<ProgressBar>(Resource.Id.eform_loading);

            SubmitButton = View.FindViewById<Button>(Resource.Id.eform_pdf_submit);
            IntentInfo = new List<string>();
            SubmitButton.Text = _viewModel.SubmitButtonText();
            SubmitButton.Click += (sender, args) =>
            {
                _viewModel.SubmitCommand.Execute(null);
            };

            var container2 = View.FindViewById<LinearLayout>(Resource.Id.pdf_container);
            // The PDFView is created in code and inserted at index 0, so it comes before the
            // container's other children.
            PdfView = new PDFView(Activity, null);
            container2.AddView(PdfView, 0);

            HasOptionsMenu = true;

            // This subscription is removed in OnDestroyView, so a recreated view does not add a
            // second handler.
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;

            _viewModel.IsBusy = true;
            _viewModel.EForm = Parameter as Core.Models.EForms.EForm;
            // ContinueWith with the current synchronization context runs ShowPdf on the UI thread.
            // It runs whenever CreatePdf completes, whatever the task's outcome.
            _viewModel.CreatePdf(_viewModel.EForm.FormTemplateImage?.Name).ContinueWith((t) => ShowPdf(), TaskScheduler.FromCurrentSynchronizationContext());
            
            return View;
        }



        public override void OnResume()
        {
            // Parameter is read again on every resume, so the view model always points at the form
            // this fragment was given.
            _viewModel.EForm = Parameter as Core.Models.EForms.EForm;

            // The old binding is detached before a new one is made, so repeated resumes never
            // leave two bindings driving SetLoading.
            _isBusyBinding?.Detach();
            _isBusyBinding = this.SetBinding(() => _viewModel.IsBusy, BindingMode.OneWay)
                .WhenSourceChanges(() => { SetLoading(_viewModel.IsBusy); });
            base.OnResume();
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                // The flag is cleared before FreemiumSubmit runs, so one true value starts only
                // one submit dialog.
                case nameof(_viewModel.FreemiumSubmissionEnabled):
                    if (_viewModel.FreemiumSubmissionEnabled)
                    {
                        _viewModel.FreemiumSubmissionEnabled = false;
                        FreemiumSubmit();
                    }

                    break;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The action bar's Home (up) button leaves the form the same way BackAction does.
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                _viewModel.LeaveCommand.Execute(_viewModel.EForm);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        
        private void ShowPdf()
        {
            // Loads the fixed file FORM.pdf from EFormStorageManager.CurrentFolder. FreemiumSubmit
            // copies this same file.
            File pdfFile = new File(EFormStorageManager.CurrentFolder.Path + "/FORM.pdf");

            PdfView.FromFile(pdfFile)
                .SwipeVertical(true)
                .OnPageChange(this)
                .OnLoad(this)
                .Load();
        }

        public override void OnPause()
        {
            _isBusyBinding.Detach();
            base.OnPause();
        }

        public void LoadComplete(int nbPages)
        {
            // Clearing IsBusy fires the binding from OnResume, which calls SetLoading(false) and
            // removes the overlay.
            _viewModel.IsBusy = false;
        }

        public void OnPageChanged(int page, int pageCount)
        {
            // Submit is enabled only when page equals pageCount. For example, on a 5-page PDF it
            // becomes green and enabled at page 5, and it turns grey again on any earlier page.
            var canSubmit = page == pageCount;
            SubmitButton.Enabled = canSubmit;
            SubmitButton.SetBackgroundColor(Resources.GetColor(canSubmit ? Resource.Color.papergreen : Resource.Color.papergrey));
           
        }

        public void BackAction()
        {
            _viewModel.LeaveCommand.Execute(_viewModel.EForm);
        }

        /// <summary>
        /// Loading dims the whole view to half opacity and disables Submit. Ending loading does not
        /// re-enable Submit; only OnPageChanged does that.
        /// </summary>
        private void SetLoading(bool loading)
        {
            ProgressBar.Visibility = loading ? ViewStates.Visible : ViewStates.Gone;
            View.Alpha = loading ? 0.5f : 1.0f;
            if (loading)
                SubmitButton.Enabled = false;
        }

        /// <summary>
        /// async void: runs after the user answers the view model's dialog, and nothing happens if
        /// they decline.
        /// </summary>
        private async void FreemiumSubmit()
        {

            var result = await _viewModel.AskUserSubmitDialog();

            if (result)
            {

                try
                {
                    // The copy goes to the external storage root, named after the form. For
                    // example, a form named "Visa" becomes "<root>/FORM Visa pridefen.pdf".
                    var pdfPath = Android.OS.Environment
                        .ExternalStorageDirectory.AbsolutePath + "/FORM " + _viewModel.EForm.Name + " pridefen.pdf";
                    var pdfFile = new Java.IO.File(pdfPath);

                    var file = new File(EFormStorageManager.CurrentFolder.Path + "/FORM.pdf");
                    copyFile(file, pdfFile);

                    Intent mailIntent = new Intent(Intent.ActionSend);
                    mailIntent.SetType("application/pdf");
                    mailIntent.PutExtra(Intent.ExtraText, "PDF generated by PrideFen mobile app");
                    // The session user's address is placed in ExtraEmail, so the send intent
                    // addresses the user.
                    mailIntent.PutExtra(Intent.ExtraEmail, new String[] { Core.Managers.SessionManager.Session.User.Email });
                    mailIntent.PutExtra(Intent.ExtraSubject, "#PrideFen");
                    mailIntent.PutExtra(Intent.ExtraStream, Android.Net.Uri.FromFile((pdfFile))); // file name with path

                    // ActionPickActivity does not launch the send intent. It returns the activity
                    // the user picked, and OnActivityResult receives that as request 1.
                    Intent picker = new Intent();
                    picker.SetAction(Intent.ActionPickActivity);
                    picker.PutExtra(Intent.ExtraTitle, "Share using");
                    picker.PutExtra(Intent.ExtraIntent,
                        mailIntent);
                    StartActivityForResult(picker, 1);
                }
                catch (ActivityNotFoundException)
                {
                }
                catch (Java.IO.IOException)
                {
                }
            }
        }


        /// <summary>
        /// If opening the output stream fails, the input stream is closed before the exception is
        /// rethrown. TransferTo copies from position 0 for the source channel's full size, and both
        /// channels are closed in finally.
        /// </summary>
        public static void copyFile(File src, File dst)
        {
            var inFile = new Java.IO.FileInputStream(src);
            Java.IO.FileOutputStream outFile;
            try
            {
                outFile = new Java.IO.FileOutputStream(dst);
            }
            catch
            {
                inFile.Close();
                throw;
            }
            var inChannel = inFile.Channel;
            var outChannel = outFile.Channel;
            try
            {
                inChannel.TransferTo(0, inChannel.Size(), outChannel);
            }
            finally
            {
                inChannel?.Close();

                outChannel?.Close();

            }
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Request 1 succeeded only if the picker returned an intent. Its package name is
            // recorded, and the intent is then started as request 2. A cancelled picker falls
            // through, so nothing is reported.
            if (resultCode == (int) Android.App.Result.Ok && requestCode == 1 && data != null)
            {
                IntentInfo.Add(data.Component.PackageName);
                StartActivityForResult(data, 2);
            }
            else if (requestCode == 2)
            {
                // Request 2 is handled for any result code. The code is appended after the package
                // name, the pair is reported, and the user returns to the e-form.
                IntentInfo.Add(resultCode.ToString());
                _viewModel.SendFreemiumReportCommand.Execute(IntentInfo);
                _viewModel.ReturnToEFormCommand.Execute(null);
            }
        }
    } 
}
