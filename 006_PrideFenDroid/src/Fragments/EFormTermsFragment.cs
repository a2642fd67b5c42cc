/*
 * Shows a form's acceptance-terms PDF, with an accept checkbox that becomes usable only on the
 * last page. Checking the box runs OpenEFormCommand. Each OnResume shows the up button, takes the
 * form from Parameter, rebinds IsBusy to the progress bar, marks the view busy and loads the PDF.
 * LoadComplete clears the busy state.
 */
using Android.OS;
using PrideFen.Core.ViewModels;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using Java.IO;
using Com.Joanzapata.Pdfview;
using Java.Security;
using PrideFen.Core.Managers;
using PrideFen.Droid.Services;
using Com.Joanzapata.Pdfview.Listener;

namespace PrideFen.Droid.Fragments
{
    public class EFormTermsFragment :
        XFragment,
        IParameter,
        IBackableFragment,
        IOnLoadCompleteListener,
        IOnPageChangeListener
    {

        private ProgressBar _progressBar;
        private PDFView _pdfView;
        private RelativeLayout _acceptLayout;
        private Binding _isBusyBinding;
        internal override XViewModel __viewModel__ => App.Locator.EFormTermsViewModel;
        private EFormTermsViewModel _viewModel => __viewModel__ as EFormTermsViewModel;
        public object Parameter { get; set; }
        private CheckBox CheckBox { get; set; }
        private TextView TermsTextView { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.EFormTermsView, container, false);
            _acceptLayout = view.FindViewById<RelativeLayout>(Resource.Id.terms_form_layout);
            CheckBox = view.FindViewById<CheckBox>(Resource.Id.check_accept);
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.eform_loading);
            // Title and checkbox label text come from the view model's localization lookup.
            view.FindViewById<TextView>(Resource.Id.terms_title).Text = _viewModel.Localization.GetTextFor(LocalizationConstants.LC.terms_title, 1);
            var checkAux= view.FindViewById<TextView>(Resource.Id.check_accept_text);
            checkAux.Text = _viewModel.Localization.GetTextFor(LocalizationConstants.LC.terms_agree_check, 1);
            CheckBox.CheckedChange += (sender, args) =>
            {

                // Only checking the box opens the form; unchecking it does nothing.
                if (args.IsChecked)
                {
                    _viewModel.OpenEFormCommand.Execute(null);
                }
            };

            var container2 = view.FindViewById<LinearLayout>(Resource.Id.pdf_container);
            // The PDFView is built in code and inserted at index 0 of the container.
            _pdfView = new PDFView(Activity, null);
            container2.AddView(_pdfView, 0);

            return view;
        }

        public override void OnResume()
        {
            // Enables the action bar's up/home button; Home navigation is then handled elsewhere.
            Activity.ActionBar?.SetDisplayHomeAsUpEnabled(true);
            Activity.ActionBar?.SetDisplayShowHomeEnabled(true);
            Activity.ActionBar?.SetHomeButtonEnabled(true);
            Activity.ActionBar?.Show();

            _viewModel.EForm = Parameter as Core.Models.EForms.EForm;

            // The previous binding is detached so that repeated resumes do not stack bindings.
            _isBusyBinding?.Detach();
            _isBusyBinding = this.SetBinding(() => _viewModel.IsBusy, BindingMode.OneWay)
                .WhenSourceChanges(() => { SetLoading(_viewModel.IsBusy); });
            // Busy is set after the binding exists, so the progress bar appears while ShowPdf
            // loads.
            _viewModel.IsBusy = true;

            ShowPdf();
            base.OnResume();

        }

        private void ShowPdf()
        {
               // The terms attachment's Name is used directly as the file path of the PDF.
               Java.IO.File pdfFile =
                    new Java.IO.File(_viewModel.EForm.AcceptanceTerms.Name);

                _pdfView.FromFile(pdfFile)
                    .SwipeVertical(true)
                    .OnPageChange(this)
                    .OnLoad(this)
                    .Load();
        }

        public void BackAction()
        {
            _viewModel.LeaveCommand.Execute(null);
        }

        private void SetLoading(bool isLoading)
        {
            // Invisible rather than Gone keeps the progress bar's space in the layout.
            _progressBar.Visibility = isLoading ? ViewStates.Visible : ViewStates.Invisible;
        }

        public void LoadComplete(int nbPages)
        {
            _viewModel.IsBusy = false;
        }

        public void OnPageChanged(int page, int pageCount)
        {
            // The checkbox is enabled at full opacity only when page equals pageCount, for example
            // page 3 of 3. On other pages the accept area is dimmed to half opacity.
            var canSubmit = page == pageCount;
            CheckBox.Enabled = canSubmit;
            _acceptLayout.Alpha = canSubmit ? 1f : 0.5f;
        }
    }
}
