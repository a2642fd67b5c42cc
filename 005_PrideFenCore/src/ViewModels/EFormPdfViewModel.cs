/*
 * Backs the eForm preview page. It holds the form being shown and uses the form's name as the page
 * title. It renders that form to a PDF that is stored as FORM.pdf in the current storage folder.
 * Its commands either navigate back to the form or to the list, or pass work to other listeners
 * through the default Messenger. Submission is handed off by sending a callback, and the listener
 * that receives it reports back whether freemium submission should be enabled. IsBusy is set
 * around PDF creation so the view can show progress.
 */
using System;
using System.Resources;
using System.Threading.Tasks;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Managers;
using PrideFen.Core.Services;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Helpers;
using System.IO;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;

namespace PrideFen.Core.ViewModels
{
    [Preserve(AllMembers = true)]
    public class EFormPdfViewModel : XViewModel
    {
        private IPdfService _pdfService;
        private IXNavigationService _navigationService;
        private IXDialogService _dialogService;
        private ILocalizationService _localizationService;

        private bool _isBusy;
        private EForm _eForm;
        private bool _freemiumSubmissionEnabled;
        private RelayCommand<EForm> _leaveCommand;
        private RelayCommand _submitCommand;
        private RelayCommand _returnToEFormCommand;
        private RelayCommand<List<string>> _sendFreemiumReportCommand;

        public EFormPdfViewModel(
            IPdfService pdfService,
            IXNavigationService navigationService, 
            IXDialogService dialogService,
            ILocalizationService localizationService)
        {
            _pdfService = pdfService;
            _navigationService = navigationService;
            _dialogService = dialogService;
            _localizationService = localizationService;
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                if (base.Set(() => IsBusy, ref _isBusy, value))
                {
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public EForm EForm
        {
            get
            {
               return _eForm;
            }
            set
            {
                Set(() => EForm, ref _eForm, value);
                // Title follows the form's name, so the setter expects a non-null form.
                Title = _eForm.Name;
                RaisePropertyChanged("EForm");
            }
        }

        public bool FreemiumSubmissionEnabled
        {
            get
            {
                return _freemiumSubmissionEnabled;
            }
            set
            {
                if (base.Set(() => FreemiumSubmissionEnabled, ref _freemiumSubmissionEnabled, value))
                {
                    RaisePropertyChanged("FreemiumSubmissionEnabled");
                }
            }
        }

        public RelayCommand<EForm> LeaveCommand
        {
            // Each command is created on first access and reused afterwards.
            get { return _leaveCommand ?? (_leaveCommand = new RelayCommand<EForm>(Leave)); }
        }

        public RelayCommand SubmitCommand
        {
            get { return _submitCommand ?? (_submitCommand = new RelayCommand(() => Submit())); }
        }

        public RelayCommand ReturnToEFormCommand
        {
            get { return _returnToEFormCommand ?? (_returnToEFormCommand = new RelayCommand(ReturnToEFormList)); }
        }

        public RelayCommand<List<string>> SendFreemiumReportCommand
        {
            get { return _sendFreemiumReportCommand ?? (_sendFreemiumReportCommand = new RelayCommand<List<string>>(SendFreemiumReport)); }
        }

        private void ReturnToEFormList()
        {
            // Listeners on the DoRollBackEform token are notified before the list page is shown.
            Messenger.Default.Send<int>(0, "DoRollBackEform");
            _navigationService.NavigateTo("EFormListId");
        }


        /// <summary>
        /// Returns whatever value the dialog callback passed in; if the callback has not run by the
        /// time ShowInfo completes, false is returned.
        /// </summary>
        public async Task<bool> AskUserSubmitDialog()
        {
            bool submit = false;

            await _dialogService.ShowInfo(_localizationService.GetTextFor(LocalizationConstants.LC.message_submit_eform), _localizationService.GetTextFor(LocalizationConstants.LC.button_confirm), _localizationService.GetTextFor(LocalizationConstants.LC.button_cancel), (obj) =>
            {
                submit = obj;
            });

            return submit;
        }

        private void Leave(EForm form)
        {
            // Reset the signature, so that a new one is needed
            Messenger.Default.Send<bool>(true, "ClearSignature");

            // Returns to the form page with the same form, after the signature-clear message has
            // gone out.
            _navigationService.NavigateTo("EFormId", form);
        }

        private void Submit()
        {
            // Passes the submit work to the listener on the HandleSubmitEFormOnPreviewAsync token,
            // together with a callback; the bool it later calls back with becomes
            // FreemiumSubmissionEnabled.
            Messenger.Default.Send<Action<bool>>(enabled => EnableFreemiumSubmission(enabled), "HandleSubmitEFormOnPreviewAsync");
        }

        private void EnableFreemiumSubmission(bool state)
        {
            FreemiumSubmissionEnabled = state;
        }

        private void SendFreemiumReport(List<string> pIntentInfo)
        {
            // Forwards the intent data unchanged to listeners on the SendFreemiumReport token.
            Messenger.Default.Send<List<string>>(pIntentInfo, "SendFreemiumReport");
        }

        public async Task CreatePdf(string templateFilePath)
        {
            IsBusy = true;

            // The PDF service builds a stream from the form, the template and the current folder
            // path. That stream is written into the same folder as FORM.pdf and disposed when the
            // using block ends.
            using (var pdfStream = await _pdfService.CreatePdfFromEform(EForm, templateFilePath, EFormStorageManager.CurrentFolder.Path))
            {
                await EFormStorageManager.AddFile(pdfStream, "FORM.pdf");
            }

            IsBusy = false;
        }

        private void ClearValues()
        {
            if (_eForm.FieldGroups != null)
            {
                foreach (var eFormFieldGroup in _eForm.FieldGroups)
                {
                    foreach (var eFormTemplateField in eFormFieldGroup.TemplateFields)
                    {
                        eFormTemplateField.Values = null;

                        if (eFormTemplateField.Images != null)
                        {
                            foreach (var eFormImage in eFormTemplateField.Images)
                            {
                                eFormImage.Name = null;
                                eFormImage.image = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the localized label for the submit button.
        /// </summary>
        public string SubmitButtonText()
        {
            return _localizationService.GetTextFor(LocalizationConstants.LC.button_submit);
        }
    }
}
