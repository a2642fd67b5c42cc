/*
 * Runs an electronic form screen. It keeps the form model (EForm) and the UI input groups built
 * from its field groups. When the submit command runs, it validates the current page and then goes
 * to a PDF preview, a freemium flow or the real submission. Validation runs in a fixed chain:
 * location, GPS fields, copying values into the model, errors on earlier pages, parallel local
 * checks on this page, per-field external checks, then multi-field external checks. External
 * validation results and messenger messages can fill in values, replace combobox options, change a
 * field's mandatory, read-only or hidden flags, and add or remove regexes. The code indexes
 * InputGroups and EForm.FieldGroups with the same index throughout, so it relies on the two lists
 * staying in step.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Forms;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.FieldGroups;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Freemium.Models;
using PrideFen.Core.UseCases.Login.Models;
using PrideFen.Core.UseCases.Submission.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LocalizationConstants;
using Position = PrideFen.Core.Services.Interfaces.Position;
using static PrideFen.Core.Managers.SessionManager;

namespace PrideFen.Core.ViewModels
{
    /// <summary>
    /// View model behind the form page. The IsBusy flag guards the submit entry points against
    /// running twice. EForm.FieldsWithErrors collects error counts that go out with the submitted
    /// form.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class EFormViewModel : XViewModel
    {
        /// <summary>
        /// Armed after a cancelled submit, after every DoSubmitEform and by the "ClearSignature"
        /// message. While it is true, the next "Values" change from a non-signature input wipes
        /// every signature in PropertyChanged and then lowers the flag. The effect is that a
        /// signature made before other fields were edited does not survive those edits.
        /// </summary>
        public bool ClearSignature = false;

        private bool _freemiumSubmissionEnabled;
        private bool _isBusy;
        private EForm _eForm;
        private ObservableCollection<InputGroup> _inputGroups;
        private RelayCommand<int> _submitEFormCommand;
        private RelayCommand<List<string>> _sendFreemiumReportCommand;
        private RelayCommand _clearSignatureCommand;
        private RelayCommand _updateImageRecognitionStateCommand;
        private RelayCommand _returnToEFormCommand;
        private RelayCommand _leaveCommand;

        public readonly IXNavigationService _navigationService;
        public readonly IXDialogService _dialogService;
        public readonly ILocationPlugin _locationService;
        public readonly IBackgroundService _backgroundService;
        public readonly IDeviceDataService _deviceDataService;
        public readonly ILocalizationService _localizationService;
        public readonly IPdfService _pdfService;
        private readonly IUseCase<LogoutResponse> _logoutUseCase;
        private readonly IUseCase<FreemiumReportRequest, FreemiumReportResponse> _freemiumReportUseCase;
        private readonly IUseCase<ValidationMultipleFieldsRequest, DataFieldValidationResult> _validationMultipleUseCase;
        private readonly IUseCase<ValidationFieldRequest, DataFieldValidationResult> _validationUseCase;
        private readonly IUseCase<OnSubmissionOnlineActionRequest, OnSubmissionOnlineActionResponse> _OnSubmissionOnlineActionUseCase;
        private Task<Position> GetLocationTask { get; set; }
        /// <summary>
        /// Invoked only by UpdatePageStates, with one state per page up to the page in question and
        /// the flag true.
        /// </summary>
        public Action<List<GroupFormState>, bool> ShowPageErrors { get; set; }
        /// <summary>
        /// Raised after an external validation result has filled field values or replaced combobox
        /// options. It is not raised for changes to the mandatory, read-only or hidden flags.
        /// </summary>
        public event EventHandler PopulatedFieldsChanged;
        /// <summary>
        /// Raised from the IsBusy setter, and only when the value actually changes.
        /// </summary>
        public event EventHandler IsBusyChanged;

        /// <summary>
        /// Serialises AddErrorToEform calls from the parallel tasks in ProcessErrorsInPage. Those
        /// tasks write into the same nested dictionaries, and Dictionary does not support
        /// concurrent writers.
        /// </summary>
        private readonly object _addToErrorDictionaryLock = new object();

        public override bool TrackTime => true;

        /// <summary>
        /// Set to true by SubmitEFormFreemiumAsync when it has no preview callback to invoke, so
        /// bound views are told that the freemium path was reached.
        /// </summary>
        public bool FreemiumSubmissionEnabled
        {
            get
            {
                return this._freemiumSubmissionEnabled;
            }

            set
            {
                if(this.Set(() => this.FreemiumSubmissionEnabled, ref this._freemiumSubmissionEnabled, value))
                {
                    this.RaisePropertyChanged("FreemiumSubmissionEnabled");
                }
            }
        }

        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }
            set
            {
                // Set returns true only on a real change, so setting true twice in a row raises
                // IsBusyChanged once.
                if(this.Set(() => this.IsBusy, ref this._isBusy, value))
                {
                    this.RaisePropertyChanged("IsBusy");
                    this.IsBusyChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Assigning a form prepares it for editing: it starts storage, stamps the start time,
        /// rebuilds the input groups and sets the title. Assigning null is ignored and the current
        /// form stays in place.
        /// </summary>
        public EForm EForm
        {
            get => this._eForm;
            set
            {
                if (value == null)
                {
                    return;
                }
                // The Clear flag lets the same instance be assigned again and still be
                // re-initialised, even though Set reports no change for an identical reference.
                if (this.Set(() => this.EForm, ref this._eForm, value) || value.Clear)
                {
                    if (this._eForm == null)
                    {
                        return;
                    }

                    // Storage is started for the form on every (re)initialisation, before any
                    // input groups exist.
                    EFormStorageManager.Start(value);
                    value.StartTime = DateTime.Now;

                    if (this._eForm.FieldGroups != null)
                    {
                        // Values are cleared before the conversion below so the new input groups
                        // are built from the emptied model.
                        if (value.Clear)
                        {
                            this.ClearValues();
                        }

                        this.InputGroups = this.ConvertToInputGroups(this._eForm.FieldGroups);
                        // Data is emptied first so entries from a previously shown form do not
                        // remain next to the new template name and ID.
                        this.Data.Clear();
                        this.Data.Add("Template", this._eForm.Name);
                        this.Data.Add("TemplateID", this._eForm.ID);
                    }
                    // Lowering Clear means a later assignment of the same instance without the
                    // flag does not rebuild the page again.
                    value.Clear = false;
                    this.Title = this._eForm.Name;
                    this.RaisePropertyChanged("EForm");
                    // This is a static hook on InputGroup. The view model that most recently
                    // received a form is the one whose lookup every InputGroup uses.
                    InputGroup.GetInputTemplateWithId = this.GetInputTemplateWithId;
                }
            }
        }

        /// <summary>
        /// Replaced as a whole by UpdatePageStates each time a page passes validation or its errors
        /// are confirmed.
        /// </summary>
        public List<GroupFormState> GroupFormStates { get; private set; }

        public ObservableCollection<InputGroup> InputGroups
        {
            get
            {
                return this._inputGroups;
            }
            set
            {
                if (this.Set(() => this.InputGroups, ref this._inputGroups, value))
                {
                    this.RaisePropertyChanged("InputGroups");
                }
            }
        }

        /// <summary>
        /// Each command is created once, on first access. The async lambda becomes an async void
        /// Action, so an exception that escapes HandleSubmitEFormAsync is not observed by the
        /// command.
        /// </summary>
        public RelayCommand<int> SubmitEFormCommand => this._submitEFormCommand ?? (this._submitEFormCommand = new RelayCommand<int>(async p => await this.HandleSubmitEFormAsync(p)));

        public RelayCommand<List<string>> SendFreemiumReportCommand => this._sendFreemiumReportCommand ?? (this._sendFreemiumReportCommand = new RelayCommand<List<string>>(async p => await this.SendFreemiumReport(p)));

        public RelayCommand ClearSignatureCommand => this._clearSignatureCommand ?? (this._clearSignatureCommand = new RelayCommand(async () => await this.ClearSignatureFieldsAndForms()));

        public RelayCommand UpdateImageRecognitionStateCommand => this._updateImageRecognitionStateCommand ?? (this._updateImageRecognitionStateCommand = new RelayCommand(() => this.UpdateImageRecognitionState()));

        public RelayCommand ReturnToEFormCommand => this._returnToEFormCommand ?? (this._returnToEFormCommand = new RelayCommand(() => { this.ReturnToEFormList(); }));

        /// <summary>
        /// Undoes the temporary changes made to the inputs, then goes back to the form list. The
        /// argument passed to RollBackEformChanges is not used by that method.
        /// </summary>
        private void ReturnToEFormList()
        {
            this.RollBackEformChanges(0);
            this._navigationService.NavigateTo("EFormListId");
        }

        public RelayCommand LeaveCommand => this._leaveCommand ?? (this._leaveCommand = new RelayCommand(async () => await this.LeaveAsync()));

        /// <summary>
        /// Stores the injected services and use cases, then subscribes to the messenger messages
        /// that other components use to drive this screen.
        /// </summary>
        public EFormViewModel(IXNavigationService navigationService, IXDialogService dialogService, ILocationPlugin locationService,
                              ILocalizationService localizationService, IBackgroundService backgroundSynchronization,
                              IDeviceDataService deviceDataService, IPdfService pdfService, IUseCase<LogoutResponse> pLogoutUseCase,
                              IUseCase<FreemiumReportRequest, FreemiumReportResponse> pFreemiumReportUseCase, IUseCase<ValidationMultipleFieldsRequest, DataFieldValidationResult> validationMultipleUseCase,
                              IUseCase<ValidationFieldRequest, DataFieldValidationResult> validationUseCase, IUseCase<OnSubmissionOnlineActionRequest, OnSubmissionOnlineActionResponse> OnSubmissionOnlineActionUseCase) : base("EForm", null)
        {
            this._navigationService = navigationService;
            this._dialogService = dialogService;
            this._locationService = locationService;
            this._backgroundService = backgroundSynchronization;
            this._localizationService = localizationService;
            this._deviceDataService = deviceDataService;
            this._pdfService = pdfService;

            this._logoutUseCase = pLogoutUseCase;
            this._freemiumReportUseCase = pFreemiumReportUseCase;
            this._validationMultipleUseCase = validationMultipleUseCase;
            this._validationUseCase = validationUseCase;
            this._OnSubmissionOnlineActionUseCase = OnSubmissionOnlineActionUseCase;

            // The handlers with a string token receive only messages sent with that same token.
            Messenger.Default.Register<bool>(this, "ClearSignature", clearSignature => this.ClearSignature = clearSignature);

            // Takes a callback from the sender and submits without running page validation again;
            // see HandleSubmitEFormOnPreviewAsync.
            Messenger.Default.Register<Action<bool>>(this, "HandleSubmitEFormOnPreviewAsync",
                async (callback) => await this.HandleSubmitEFormOnPreviewAsync(callback));
            Messenger.Default.Register<List<string>>(this, "SendFreemiumReport",
                async (intentInfo) => await this.SendFreemiumReport(intentInfo));
            // The int is the template field ID whose combobox choices are rolled back, including
            // the fields that depend on it.
            Messenger.Default.Register<int>(this, "RollbackComboBoxOptions", this.RollbackComboboxChoices);
            // The int is passed on but RollBackEformChanges ignores it and rolls back every input.
            Messenger.Default.Register<int>(this, "DoRollBackEform", this.RollBackEformChanges);
            // The handlers from here on are registered by message type with no token, so any
            // message of that type reaches them.
            Messenger.Default.Register<ClearRegexFromField>(this, this.ClearRegex);
            Messenger.Default.Register<List<Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm.VellabexComboValueAffectedFieldViewModel>>(this, this.ApplyComboboxAffect);
            Messenger.Default.Register<SetRegexToField>(this, this.SetRegex);
            Messenger.Default.Register<PropertyChangedMessage<List<string>>>(this, this.PropertyChanged);
            Messenger.Default.Register<DoExternalValidation>(this, async m => await this.ExecuteExternalValidationAsync(m));
        }

        /// <summary>
        /// Sends a freemium report for the current form. The list must hold at least two entries,
        /// because the first two become request arguments. A shorter list throws inside the try and
        /// ends as an error dialog.
        /// </summary>
        private async Task SendFreemiumReport(List<string> pIntentInfo)
        {
            try
            {
                var request = new FreemiumReportRequest(
                    this.EForm.ID, this.EForm.Description,
                    pIntentInfo[0], pIntentInfo[1],
                    this.EForm.ConcreteOperationEndPoint
                );
                var response = await this._freemiumReportUseCase.ExecuteAsync(request);
            }
            catch (Exception ex)
            {
                // Any failure, from the use case or from building the request, is shown as an
                // error with a confirm button and then swallowed.
                await this._dialogService.ShowError(ex.Message, this._localizationService.GetTextFor(LC.button_confirm), null);
                return;
            }
        }

        /// <summary>
        /// Reacts to value changes broadcast by inputs. It is used only to wipe stale signatures
        /// once ClearSignature is armed.
        /// </summary>
        private void PropertyChanged(PropertyChangedMessage<List<string>> propertyChangedMessage)
        {
            // Location inputs are filled by code in ProcessGpsFields, so their changes must not
            // count as user edits that wipe signatures.
            if ((propertyChangedMessage.Sender is LocationInput))
            {
                return;
            }

            // Only "Values" changes from non-signature inputs count. Otherwise drawing a new
            // signature would itself trigger the wipe.
            if (propertyChangedMessage.PropertyName == "Values" && !(propertyChangedMessage.Sender is SignatureInput))
            {
                if (this.ClearSignature)
                {
                    // The command starts an async clear. The flag is lowered as soon as Execute
                    // returns, which may be before the clearing has finished.
                    this.ClearSignatureCommand.Execute(null);
                    this.ClearSignature = false;
                }
            }
        }

        /// <summary>
        /// Executes a validation based on the fields that are marked as EXTERNAL VALIDATION.
        /// This kind of validation has to be in sync with the Web Serivce.
        /// </summary>
        /// <param name="externalValidation"></param>
        /// <returns>If All individual validations passed, or not.</returns>
        private async Task<bool> ExecuteExternalValidationAsync(DoExternalValidation externalValidation)
        {
            // The method starts from a pass. It turns into a fail only through the error-dialog
            // callback or the exception branch below.
            var passedValidation = true;

            Exception exception = null;

            try
            {
                var currentVersion = this._deviceDataService.GetApplicationVersion();
                var language = this._deviceDataService.GetLanguage();

                // The request data carries the app version, language and current environment next
                // to the field values, so the service sees the client's context for every external
                // check.
                var validationRequestData = new ValidationRequestData
                {
                    ApplicationVersion = currentVersion,
                    Language = language,
                    Environment = PrideFen.Core.Managers.SessionManager.CurrentEnviroment,
                    FieldsToValidate = externalValidation.FieldsToValidateData
                };

                // Only the populate variant sends the list of fields to fill. The plain
                // multi-field variant leaves FieldsToPopulate unset.
                if (externalValidation.Validation is VellabexMultipleFieldsPopulateExternalValidationConfiguration)
                {
                    validationRequestData.FieldsToPopulate = externalValidation.FieldsToPopulateData;
                }

                if (externalValidation.Validation is VellabexMultipleFieldsExternalValidationConfiguration externalMultipleFieldValidation)
                {
                    // When WaitForResponse is false the check runs without marking the page busy
                    // and without showing the success or warning dialogs below.
                    if (externalMultipleFieldValidation.WaitForResponse)
                    {
                        this.IsBusy = true;
                    }

                    var dataMultipleFieldValidationResult = await this._validationMultipleUseCase.ExecuteAsync(new ValidationMultipleFieldsRequest(validationRequestData, externalMultipleFieldValidation));

                    // A null result from the use case counts as a pass, and no fields are
                    // populated.
                    if (dataMultipleFieldValidationResult == null)
                    {
                        return passedValidation;
                    }

                    // Fields are populated for every result except NoResult, including error
                    // results, before any dialog is shown.
                    if (dataMultipleFieldValidationResult.Result != ValidationResult.NoResult)
                    {
                        this.PopulateFieldsAfterExternalValidation(dataMultipleFieldValidationResult);
                    }

                    if (dataMultipleFieldValidationResult.Result == ValidationResult.OkToContinue)
                    {
                        if (externalMultipleFieldValidation.WaitForResponse)
                        {
                            await this._dialogService.ShowInfo(
                                dataMultipleFieldValidationResult.Message,
                                this._localizationService.GetTextFor(LC.button_confirm),
                                () => { });
                        }

                    }
                    else if (dataMultipleFieldValidationResult.Result == ValidationResult.AlertButContinue)
                    {
                        // For AlertButContinue, the message is stored in the configuration's
                        // WarningMessages only when the user is made to wait. The check still
                        // passes.
                        if (externalMultipleFieldValidation.WaitForResponse)
                        {
                            externalMultipleFieldValidation.WarningMessages.Add(dataMultipleFieldValidationResult.Message);

                            await this._dialogService.ShowWarning(dataMultipleFieldValidationResult.Message, this._localizationService.GetTextFor(LC.button_confirm), () => { });
                        }
                    }
                    else
                    {
                        // Any other result shows an error whatever WaitForResponse is.
                        // passedValidation becomes false only if the dialog service runs the
                        // callback before the awaited ShowError task completes.
                        await this._dialogService.ShowError(dataMultipleFieldValidationResult.Message, this._localizationService.GetTextFor(LC.button_confirm), async () => passedValidation = false);
                    }

                }
                else if (externalValidation.Validation is VellabexExternalValidationConfiguration)
                {
                    // For a single-field check, the use case result is not inspected. The outcome
                    // is a pass unless an exception occurs.
                    var validationConfiguration = (VellabexExternalValidationConfiguration)externalValidation.Validation;
                    var dataFieldValidationResult = await this._validationUseCase.ExecuteAsync(new ValidationFieldRequest(validationRequestData, validationConfiguration, externalValidation.InputTemplate));
                }
            }
            catch (Exception ex)
            {
                // The exception is kept and handled after the try, so the multi-field and
                // single-field branches share one error path.
                exception = ex;
            }

            if (exception != null)
            {
                await this._dialogService.ShowError(exception, this._localizationService.GetTextFor(LC.button_confirm), null);
                // Example traces of this condition: a single-field config gives true on the left,
                // so the check fails; a multi-field config with WaitForResponse true fails; a
                // multi-field config with WaitForResponse false keeps its pass despite the error
                // dialog.
                if (!(externalValidation.Validation is VellabexMultipleFieldsExternalValidationConfiguration) || ((VellabexMultipleFieldsExternalValidationConfiguration)externalValidation.Validation).WaitForResponse)
                {
                    passedValidation = false;
                }
            }

            return passedValidation;
        }

        /// <summary>
        /// Detaches all subscribers from both events so a view that is being released is no longer
        /// called.
        /// </summary>
        public void CleanEventHandlers()
        {
            this.IsBusyChanged = null;
            this.PopulatedFieldsChanged = null;
        }

        /// <summary>
        /// Applies an external validation result to the page. Fields and comboboxes are matched by
        /// keyword in the model, then by template field ID among the inputs of the group with the
        /// same index.
        /// </summary>
        private void PopulateFieldsAfterExternalValidation(DataFieldValidationResult pDataFieldValidationResult)
        {
            var regularFieldsUpdated = false;
            var comboboxesUpdated = false;
            var affectedFieldsUpdated = false;

            if (pDataFieldValidationResult.PopulatedFields != null)
            {
                // Every group is scanned for each populated field, so a keyword that appears in
                // several groups updates all of them.
                foreach (var popField in pDataFieldValidationResult.PopulatedFields)
                {
                    for (var i = 0; i < this.EForm.FieldGroups.Count; i++)
                    {
                        InputGroup group = this.InputGroups[i];
                        var eformGroup = this.EForm.FieldGroups[i];
                        if ((eformGroup.TemplateFields != null) && group.InputTemplates != null)
                        {
                            var fieldTemplate = eformGroup.TemplateFields.FirstOrDefault(t => t.Keyword == popField.Name);
                            if (fieldTemplate != null)
                            {
                                var t = group.InputTemplates.FirstOrDefault(f => f.ID == fieldTemplate.TemplateFieldID);
                                if (t != null)
                                {
                                    t.SetValues(popField.Values);
                                    regularFieldsUpdated = true;
                                }
                            }
                        }
                    }
                }
            }

            //If we have a combobox to populate
            if (pDataFieldValidationResult.PopulatedComboBoxes != null)
            {
                //iterate the available information
                foreach (var popField in pDataFieldValidationResult.PopulatedComboBoxes)
                {
                    //current template group on the view
                    for (var i = 0; i < this.EForm.FieldGroups.Count; i++)
                    {
                        var group = this.InputGroups[i];
                        var eformGroup = this.EForm.FieldGroups[i];
                        //need to repopulate with fields available for selection
                        if ((eformGroup.TemplateFields != null) && group.InputTemplates != null)
                        {
                            //find template in eform group model
                            var fieldTemplate = eformGroup.TemplateFields.FirstOrDefault(t => t.Keyword == popField.FieldName);
                            if (fieldTemplate != null)
                            {
                                //find inputtemplate in the view group
                                var t = group.InputTemplates.FirstOrDefault(f => f.ID == fieldTemplate.TemplateFieldID);
                                if (t != null)
                                {
                                    // The received list replaces the combobox options instead of
                                    // being merged into them, so options from an earlier result
                                    // disappear.
                                    if (t.FieldTemplate.ComboValues == null)
                                    {
                                        t.FieldTemplate.ComboValues = new List<ComboValue>();
                                    }
                                    else
                                    {
                                        t.FieldTemplate.ComboValues.Clear();
                                    }

                                    //add the received options to the available options to the control
                                    foreach (var cv in popField.Values)
                                    {
                                        t.FieldTemplate.ComboValues.Add(new ComboValue(cv.Id, cv.Description));
                                    }
                                    comboboxesUpdated = true;
                                }
                            }
                        }
                    }
                }
            }

            // trigger the inputtemplate value set event
            if (regularFieldsUpdated || comboboxesUpdated)
            {
                // One event covers both value and option updates and fires after both loops. The
                // affected-field changes below do not raise it.
                this.PopulatedFieldsChanged?.Invoke(this, new EventArgs());
            }

            //If we have a affected field to populate
            if (pDataFieldValidationResult.AffectedFields != null)
            {
                //correlate affected fields to show the correct warning messages
                List<int> idsStored = new List<int>();

                foreach (var affField in pDataFieldValidationResult.AffectedFields)
                {
                    //iterate all the Fieldgroups
                    for (var i = 0; i < this.EForm.FieldGroups.Count; i++)
                    {
                        var group = this.InputGroups[i];
                        var eformGroup = this.EForm.FieldGroups[i];
                        //Validate target group
                        if ((eformGroup.TemplateFields != null) && group.InputTemplates != null)
                        {
                            var templateField = eformGroup.TemplateFields.FirstOrDefault(t => t.Keyword == affField.FieldName);
                            if (templateField != null)
                            {
                                var t = group.InputTemplates.FirstOrDefault(f => f.ID == templateField.TemplateFieldID);
                                if (t != null)
                                {
                                    if (idsStored.Find(pName => pName == templateField.TemplateFieldID) == default(int))
                                    {
                                        var AffectedByComboboxFields = new VellabexAffectedField
                                        {
                                            FieldName = affField.FieldName,
                                            FieldProperty = affField.FieldProperty
                                        };
                                        // Each case first saves the current flag in
                                        // OriginalAffectedFieldListForRollback and then overwrites
                                        // it, so a rollback can restore the earlier state.
                                        // ReadOnly and Hidden also set the input's
                                        // ConditionalReadability or ConditionalVisibility to the
                                        // inverse, for example Hidden true gives visibility false.
                                        switch (affField.FieldProperty)
                                        {
                                            case FieldTemplateProperty.Mandatory:
                                                AffectedByComboboxFields.FieldValue = t.FieldTemplate.Mandatory;
                                                t.FieldTemplate.OriginalAffectedFieldListForRollback.Add(AffectedByComboboxFields);
                                                t.FieldTemplate.Mandatory = affField.FieldValue;
                                                break;
                                            case FieldTemplateProperty.ReadOnly:
                                                AffectedByComboboxFields.FieldValue = t.FieldTemplate.ReadOnly;
                                                t.FieldTemplate.OriginalAffectedFieldListForRollback.Add(AffectedByComboboxFields);
                                                t.FieldTemplate.ReadOnly = affField.FieldValue;
                                                t.ConditionalReadability = !affField.FieldValue;
                                                break;
                                            case FieldTemplateProperty.Hidden:
                                                AffectedByComboboxFields.FieldValue = t.FieldTemplate.Hidden;
                                                t.FieldTemplate.OriginalAffectedFieldListForRollback.Add(AffectedByComboboxFields);
                                                t.FieldTemplate.Hidden = affField.FieldValue;
                                                t.ConditionalVisibility = !affField.FieldValue;
                                                break;
                                        }
                                        //set updated state
                                        affectedFieldsUpdated = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if there are MULTI FIELD VALIDATIONS To do
        /// </summary>
        /// <param name="page">Current page to know if there is a MultipleFiedValidation that needs to be executed.</param>
        /// <returns></returns>
        public async Task<bool> RunMultipleFieldExternalValidationsAsync(int page)
        {
            var multipleFieldExternalValidations =
                this.EForm.Validations.OfType<VellabexMultipleFieldsExternalValidationConfiguration>().ToList();

            if (multipleFieldExternalValidations == null || !multipleFieldExternalValidations.Any())
            {
                return true;
            }

            multipleFieldExternalValidations =
                multipleFieldExternalValidations.FindAll(
                    pV => pV.ValidateOnEvent.PageToTrigger == (page + 1));

            if (!multipleFieldExternalValidations.Any())
            {
                return true;
            }

            VellabexMultipleFieldsExternalValidationConfiguration multipleFieldExternalValidation = null;

            var externalValidation = new DoExternalValidation { FieldsToValidateData = new List<FieldsData>() };

            InputTemplate fieldTemplate = null;
            FieldTemplate template = null;

            bool forceExecuteValidation = false;

            #region If Has Conditions

            // Whether conditions exist is decided only from the first matching configuration. If
            // it has no trigger conditions, that configuration is used without looking at the
            // others.
            if (multipleFieldExternalValidations[0].ValidateOnEvent.TriggerConditionFields == null)
            {
                //Validation do not have any conditions just do it
                multipleFieldExternalValidation = multipleFieldExternalValidations[0];
            }
            else
            {
                //Validation has conditions
                for (int counterOverValidations = 0; counterOverValidations < multipleFieldExternalValidations.Count; counterOverValidations++)
                {
                    multipleFieldExternalValidation = multipleFieldExternalValidations[counterOverValidations];
                    // Each trigger is looked up on pages 0 through the current page. A trigger
                    // whose field is not found is skipped and leaves forceExecuteValidation as it
                    // was.
                    foreach (var trigger in multipleFieldExternalValidation.ValidateOnEvent.TriggerConditionFields)
                    {
                        bool found = false;
                        for (int pageCounter = 0; pageCounter <= page; pageCounter++)
                        {
                            var group = this.InputGroups[pageCounter];
                            var eformGroup = this.EForm.FieldGroups[pageCounter];
                            fieldTemplate = group.InputTemplates.FirstOrDefault(x => x.ID == trigger.FieldId);
                            template = eformGroup.TemplateFields.FirstOrDefault(x => x.TemplateFieldID == trigger.FieldId);

                            if (template != null && fieldTemplate != null)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (found)
                        {
                            // A found trigger matches only when the input's first value equals
                            // trigger.Value. Example: triggers A = "Yes" and B = "No". If A's
                            // first value is "Yes" the flag becomes true; if B's first value is
                            // also "Yes" the flag becomes false and this configuration is
                            // abandoned for the next one.
                            if (fieldTemplate != null && fieldTemplate.Values.Any() && trigger.Value == fieldTemplate.Values[0])
                            {
                                forceExecuteValidation = true;
                            }
                            else
                            {
                                forceExecuteValidation = false;
                                break;
                            }
                        }
                    }

                    // The first configuration whose checked triggers all matched wins, and later
                    // configurations are not looked at.
                    if (forceExecuteValidation)
                    {
                        break;
                    }
                }

                // If no configuration met its conditions, the page passes without calling the
                // service.
                if (!forceExecuteValidation)
                {
                    return true;
                }
            }

            #endregion

            #region COMMON DATA

            // Values are collected page by page, and within a page in FieldsToValidate order. Only
            // inputs present on pages up to the current one are included.
            for (int counterOverPages = 0; counterOverPages <= page; counterOverPages++)
            {
                var group = this.InputGroups[counterOverPages];
                var eformGroup = this.EForm.FieldGroups[counterOverPages];

                for (int indexFieldToValidate = 0; indexFieldToValidate < multipleFieldExternalValidation.FieldsToValidate.Count; indexFieldToValidate++)
                {
                    int fieldToValidate = multipleFieldExternalValidation.FieldsToValidate[indexFieldToValidate];

                    fieldTemplate = group.InputTemplates.FirstOrDefault(x => x.ID == fieldToValidate);
                    template = eformGroup.TemplateFields.FirstOrDefault(x => x.TemplateFieldID == fieldToValidate);

                    if (template != null && fieldTemplate != null)
                    {
                        // Inputs with no values are sent as one empty string, so the service still
                        // receives every field name.
                        var values = fieldTemplate.Values ?? new List<string>() { "" };

                        // The Hidden flag travels with each entry so the visibility check below
                        // can skip validations whose fields are all hidden.
                        externalValidation.FieldsToValidateData.Add(new FieldsData() { Name = template.Keyword, Values = values, Hidden = fieldTemplate.FieldTemplate.Hidden });
                    }
                }
            }

            #endregion

            #region POPULATE FIELD

            // Unlike the validated fields, fields to populate are looked up in every group,
            // including pages after the current one. Each is sent with a single empty placeholder
            // value.
            for (int groupNumber = 0; groupNumber < this.InputGroups.Count; groupNumber++)
            {
                var group = this.InputGroups[groupNumber];
                var eformGroup = this.EForm.FieldGroups[groupNumber];

                if (multipleFieldExternalValidation is VellabexMultipleFieldsPopulateExternalValidationConfiguration)
                {
                    if (externalValidation.FieldsToPopulateData == null)
                    {
                        externalValidation.FieldsToPopulateData = new List<FieldsData>();
                    }

                    foreach (int fieldToPopulate in ((VellabexMultipleFieldsPopulateExternalValidationConfiguration)multipleFieldExternalValidation).FieldsToPopulate)
                    {
                        template = eformGroup.TemplateFields.FirstOrDefault(x => x.TemplateFieldID == fieldToPopulate);

                        if (template != null)
                        {
                            externalValidation.FieldsToPopulateData.Add(new FieldsData() { Name = template.Keyword, Values = new List<string> { "" } });

                        }
                    }
                }
            }

            #endregion

            bool fieldIsVisible = true;

            // A configuration chosen through its conditions always runs. Otherwise the call is
            // skipped when every field to validate is hidden. An empty field list does not skip
            // it.
            if (!forceExecuteValidation && externalValidation.FieldsToValidateData.Any())
            {
                fieldIsVisible = false;
                foreach (var fieldToValidate in externalValidation.FieldsToValidateData)
                {
                    if (!fieldToValidate.Hidden)
                    {
                        fieldIsVisible = true;
                        break;
                    }
                }

                if (!fieldIsVisible)
                {
                    return true;
                }
            }

            if (multipleFieldExternalValidation is VellabexMultipleFieldsPopulateExternalValidationConfiguration)
            {
                externalValidation.Validation = multipleFieldExternalValidation as VellabexMultipleFieldsPopulateExternalValidationConfiguration;
            }
            else
            {
                externalValidation.Validation = multipleFieldExternalValidation;
            }

            if (externalValidation != null)
            {
                return await this.ExecuteExternalValidationAsync(externalValidation);
            }

            return true;
        }

        /// <summary>
        /// Removes from the matching field's regex list every regex configuration whose pattern
        /// equals the one in the message. The field is searched across all groups.
        /// </summary>
        private void ClearRegex(ClearRegexFromField clearRegexFromField)
        {
            var fieldValidationPointer = clearRegexFromField.Validation;

            foreach (FieldGroup fieldGroup in this.EForm.FieldGroups)
            {
                foreach (FieldTemplate field in fieldGroup.TemplateFields)
                {
                    if (field.TemplateFieldID == fieldValidationPointer.TemplateFieldID)
                    {
                        field.ValidationRegex.RemoveAll(v =>
                            v is ValidationRegexConfiguration regex && regex.Regex == fieldValidationPointer.Regex);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a regex validation created in the app to the matching field, which
        /// ValidateWithLocalRegex then enforces. Nothing checks for an existing entry, so the same
        /// message sent twice adds two entries, and ClearRegex later removes both because it
        /// matches by pattern.
        /// </summary>
        private void SetRegex(SetRegexToField setRegexToField)
        {
            var validation = setRegexToField.Validation;

            foreach (FieldGroup fieldGroup in this.EForm.FieldGroups)
            {
                foreach (FieldTemplate field in fieldGroup.TemplateFields)
                {
                    if (field.TemplateFieldID == validation.TemplateFieldID)
                    {
                        ValidationRegexConfiguration validationRegex = new VellabexRegexFieldValidationConfiguration
                        {
                            __type = "VellabexValidationRegexViewModel:#PrideFen.Mobile.BusinessService.ViewModel.Operations.EForm",
                            Regex = validation.Regex,
                            Message = validation.Message,
                            CreatedInApp = true
                        };
                        field.ValidationRegex.Add(validationRegex);
                    }
                }
            }
        }

        #region Combobox affecteds methods
        /// <summary>
        /// Rolls back combobox-driven changes for one field and then, recursively, for the fields
        /// it affected. Example: if field A's rollback returns [B] and B's returns an empty list,
        /// then A and B both have their values cleared and the recursion stops.
        /// </summary>
        private void RollbackComboboxChoices(int pTemplateFieldID)
        {
            foreach (var inputGroup in this.InputGroups)
            {
                if ((inputGroup.InputTemplates != null) && inputGroup.InputTemplates.Where(ft => ft.FieldTemplate.TemplateFieldID == pTemplateFieldID).Any())
                {
                    foreach(InputTemplate pIt  in inputGroup.InputTemplates.Where(ft => ft.FieldTemplate.TemplateFieldID == pTemplateFieldID))
                    {
                        var affectedFieldsToClean = pIt.RollBackComboboxChanges();

                        // A null list means there was nothing to roll back, so the field keeps its
                        // values. Any non-null list, even an empty one, clears the field.
                        if(affectedFieldsToClean != null)
                        {
                            pIt.SetValues(new List<string>());

                            if (affectedFieldsToClean.Count > 0)
                            {
                                foreach (var itemNow in affectedFieldsToClean)
                                {
                                    this.RollbackComboboxChoices(itemNow);
                                }
                            }
                        }                       
                    }
                }
            }
        }

        /// <summary>
        /// Applies combobox-driven changes to the mandatory, read-only or hidden flags of target
        /// fields. The first original value is kept so it can be restored later.
        /// </summary>
        private void ApplyComboboxAffect(List<Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm.VellabexComboValueAffectedFieldViewModel> comboboxAffectList)
        {
            //Per affected
            foreach (var comboboxAffect in comboboxAffectList)
            {
                //Get group
                foreach (var inputGroup in this.InputGroups)
                {
                    //valitdate
                    if (inputGroup.InputTemplates != null)
                    {
                        //get target input template (correlated through the fieldId)(what are we going to change)
                        var _IT = inputGroup.InputTemplates.FirstOrDefault(pIt => pIt.FieldTemplate.TemplateFieldID == comboboxAffect.FieldId);

                        if (_IT != null)
                        {
                            if (comboboxAffect.FieldProperty == Pridefen.Mobile.Business.ViewModels.Enumerators.TemplateFieldProperty.Mandatory)
                            {
                                // The original is saved only the first time a field is affected.
                                // Repeated affects therefore keep the value the field had before
                                // any combobox touched it.
                                if (!_IT.FieldTemplate.AffectedByComboboxMandatory.isAffected)
                                {
                                    _IT.FieldTemplate.AffectedByComboboxMandatory.fieldOriginalValue = _IT.FieldTemplate.Mandatory;
                                }
                                _IT.FieldTemplate.AffectedByComboboxMandatory.isAffected = true;
                                _IT.FieldTemplate.Mandatory = comboboxAffect.FieldValue;
                            }
                            if (comboboxAffect.FieldProperty == Pridefen.Mobile.Business.ViewModels.Enumerators.TemplateFieldProperty.ReadOnly)
                            {
                                if (!_IT.FieldTemplate.AffectedByComboboxReadonly.isAffected)
                                {
                                    _IT.FieldTemplate.AffectedByComboboxReadonly.fieldOriginalValue = _IT.FieldTemplate.ReadOnly;
                                }
                                _IT.FieldTemplate.AffectedByComboboxReadonly.isAffected = true;
                                _IT.FieldTemplate.ReadOnly = comboboxAffect.FieldValue;
                                _IT.ConditionalReadability = !comboboxAffect.FieldValue;
                            }
                            if (comboboxAffect.FieldProperty == Pridefen.Mobile.Business.ViewModels.Enumerators.TemplateFieldProperty.Hidden)
                            {
                                if (!_IT.FieldTemplate.AffectedByComboboxHidden.isAffected)
                                {
                                    _IT.FieldTemplate.AffectedByComboboxHidden.fieldOriginalValue = _IT.FieldTemplate.Hidden;
                                }
                                _IT.FieldTemplate.AffectedByComboboxHidden.isAffected = true;
                                _IT.FieldTemplate.Hidden = comboboxAffect.FieldValue;
                                _IT.ConditionalVisibility = !comboboxAffect.FieldValue;
                            }

                            // Only the first group that contains the field ID is changed for each
                            // affect.
                            break;
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Convert a list of field groups (database model) into a list of input groups (UI model).
        /// </summary>
        /// <param name="fields">List of field groups.</param>
        /// <returns>List of input groups.</returns>
        private ObservableCollection<InputGroup> ConvertToInputGroups(List<FieldGroup> fields)
        {
            return FieldToInputConverter.Convert(fields);
        }

        /// <summary>
        /// Entry point of the submit command. It validates the page and then chooses the next step:
        /// PDF preview when the form has a template image, the freemium flow, or the normal
        /// submission.
        /// </summary>
        private async Task HandleSubmitEFormAsync(int currentPage)
        {
            // IsBusy stays true while validation or submission runs, so a second tap during that
            // time is ignored.
            if (this.IsBusy)
            {
                return;
            }

            var validationPassed = await this.ValidateEFormAsync(currentPage);

            if (!validationPassed)
            {
                return;
            }

            if (EForm.FormTemplateImage?.Name != null)
            {
                // With a template image, the form goes to the PDF screen instead of being
                // submitted here.
                this._navigationService.NavigateTo("EformPdf", EForm);
            }
            else
            {
                if (SessionManager.Session.User.IsFreemium)
                {
                    await this.SubmitEFormFreemiumAsync(null);
                }
                else
                {
                    await this.HandleSubmissionAsync();
                }
            }
        }

        /// <summary>
        /// Submits from the preview without validating again; the callback is passed to the
        /// freemium path only.
        /// </summary>
        private async Task HandleSubmitEFormOnPreviewAsync(Action<bool> callback = null)
        {
            if (this.IsBusy)
            {
                return;
            }

            if (SessionManager.Session.User.IsFreemium)
            {
                await this.SubmitEFormFreemiumAsync(callback);
            }
            else
            {
                await this.HandleSubmissionAsync();
            }
        }

        /// <summary>
        /// Asks for confirmation first. The online-action configuration, if present, makes a server
        /// round trip before the actual submission.
        /// </summary>
        private async Task HandleSubmissionAsync()
        {
            var isEFormToSubmit = await this.AskUserSubmitDialog();

            if (isEFormToSubmit)
            {
                var submissionAction = this.GetOnlineSubmissionExternalValidationConfiguration();
                if (submissionAction != null)
                {
                    // ConfigureAwait(false) lets the rest of this method run on any thread.
                    // Nothing after the await touches UI state here.
                    await this.OnSubmissionOnlineActionAsync(submissionAction).ConfigureAwait(false);
                }
                else
                {
                    await this.DoSubmitEform(null);
                }
            }
            else
            {
                // Cancelling arms ClearSignature, so the signature is wiped as soon as another
                // field is edited.
                this.ClearSignature = true;
            }

        }

        /// <summary>
        /// Returns the first online-submission configuration in the form's validations, or null
        /// when there is none.
        /// </summary>
        private VellabexOnlineSubmissionExternalValidationConfiguration GetOnlineSubmissionExternalValidationConfiguration()
        {
            return this.EForm.Validations.Find(pValidation => pValidation is VellabexOnlineSubmissionExternalValidationConfiguration) as VellabexOnlineSubmissionExternalValidationConfiguration;
        }

        /// <summary>
        /// Runs the page validation chain in order and stops at the first failing stage. Each
        /// failure path except the multi-field stage shows the error dialog through
        /// PageValidationErrorTreatment.
        /// </summary>
        private async Task<bool> ValidateEFormAsync(int pCurrentPage)
        {
            try
            {
                this.IsBusy = true;
                // The position is requested here and ProcessGpsFields requests it again for each
                // location input. The result of this call is not used.
                await this._locationService.GetLocationAsync();

                await this.ProcessGpsFields(pCurrentPage);

                // Input values are copied into the model before validation because later steps,
                // such as the online submission action, read FieldTemplate.Values.
                this.SetValuesForService(pCurrentPage);

                // Earlier pages are checked first. For page 0 the argument is -1, the loop in
                // VerifyPagesForErrors does not run, and the state is Normal.
                var pageErrors = this.VerifyPagesForErrors(pCurrentPage - 1);

                if (pageErrors.Item2.State != State.Error)
                {
                    var nowGroupFormState = this.ProcessErrorsInPage(pCurrentPage);

                    if (nowGroupFormState.State != State.Error)
                    {
                        var allValidationPassed = await this.ProcessExternalErrorsInPageAsync(pCurrentPage);

                        if (allValidationPassed)
                        {
                            // When the multi-field check fails, this method returns false without
                            // its own dialog, because ExecuteExternalValidationAsync has already
                            // shown one.
                            var multipleFieldsExternalValidationResult = await this.RunMultipleFieldExternalValidationsAsync(pCurrentPage);

                            if (multipleFieldsExternalValidationResult)
                            {
                                this.UpdatePageStates(pCurrentPage, nowGroupFormState);
                                return true;
                            }
                        }
                        else
                        {
                            // After a per-field external failure, the scan runs up to and
                            // including the current page to find the first page that now has a
                            // blocking error.
                            pageErrors = this.VerifyPagesForErrors(pCurrentPage);

                            await this.PageValidationErrorTreatment(pageErrors.Item1, pageErrors.Item2);
                        }
                    }
                    else
                    {
                        await this.PageValidationErrorTreatment(pCurrentPage, nowGroupFormState);
                    }
                }
                else
                {
                    await this.PageValidationErrorTreatment(pageErrors.Item1, pageErrors.Item2);
                }

                return false;
            }
            catch(Exception)
            {
                throw;

            }
            finally
            {
                // IsBusy is reset on every exit, including when an exception is rethrown.
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Sends the configured fields to the online-action endpoint, writes back the fields the
        /// server fills, then submits with the server's message. On error the user can retry, which
        /// runs the whole method again, or cancel.
        /// </summary>
        private async Task OnSubmissionOnlineActionAsync(VellabexOnlineSubmissionExternalValidationConfiguration submissionAction)
        {
            this.IsBusy = true;

            // The dialog callback gets true for the submit (retry) button and false for cancel.
            // Only cancel lowers IsBusy and arms ClearSignature, so busy stays true while a retry
            // runs.
            Action<bool> errorSubmitAction = async (retry) =>
            {
                if (retry)
                {
                    await this.OnSubmissionOnlineActionAsync(submissionAction);
                }
                else
                {
                    this.ClearSignature = true;
                    this.IsBusy = false;
                }
            };

            try
            {
                var fieldsToValidate = new List<FieldsData>();
                // Values are read from the model, filled earlier by SetValuesForService. Only the
                // first group that holds each field ID is used.
                foreach (var fieldId in submissionAction.FieldsToValidate)
                {
                    foreach (var group in this.EForm.FieldGroups)
                    {
                        var fieldTemplate = group.TemplateFields.FirstOrDefault(x => x.TemplateFieldID == fieldId);
                        if (fieldTemplate != null)
                        {
                            fieldsToValidate.Add(new FieldsData() { Name = fieldTemplate.Keyword, Values = fieldTemplate.Values });
                            break;
                        }
                    }
                }

                var fieldsToPopulate = new List<FieldsData>();
                foreach (var fieldId in submissionAction.FieldsToPopulate)
                {
                    foreach (var group in this.EForm.FieldGroups)
                    {
                        var fieldTemplate = group.TemplateFields.FirstOrDefault(x => x.TemplateFieldID == fieldId);
                        if (fieldTemplate != null)
                        {
                            fieldsToPopulate.Add(new FieldsData() { Name = fieldTemplate.Keyword });
                            break;
                        }
                    }
                }

                var request = new OnSubmissionOnlineActionRequest(submissionAction.ValidationEndPoint, fieldsToValidate, fieldsToPopulate);
                var response = await this._OnSubmissionOnlineActionUseCase.ExecuteAsync(request);

                // Populated fields are written back before the error is checked, so values
                // returned with a failed response are still applied to the model.
                foreach (var popField in response.Data.PopulatedFields)
                {
                    foreach (var group in this.EForm.FieldGroups)
                    {
                        var field = group.TemplateFields.FirstOrDefault(t => t.Keyword == popField.Name);
                        if (field != null)
                        {
                            field.Values = popField.Values;
                            break;
                        }
                    }
                }

                if(response.Error != null)
                {
                    throw response.Error;
                }

                // The server's message replaces the default success text in DoSubmitEform.
                await this.DoSubmitEform(response.Data.Message);
                
            }
            catch (Exception ex)
            {
                await this._dialogService.ShowError(ex.Message, this._localizationService.GetTextFor(LC.button_submit), this._localizationService.GetTextFor(LC.button_cancel), errorSubmitAction);
            }
        }

        /// <summary>
        /// Nothing here is awaited, so the method completes synchronously. A preview caller
        /// receives true through its callback; otherwise FreemiumSubmissionEnabled is raised.
        /// </summary>
        private async Task SubmitEFormFreemiumAsync(Action<bool> callback)
        {
            if (callback != null)
            {
                callback.Invoke(true);
            }
            else
            {
                this.FreemiumSubmissionEnabled = true;
            }
        }

        /// <summary>
        /// Shows the generic form error. When the user confirms, signatures are wiped and the page
        /// states are published, so the view can show the failing page.
        /// </summary>
        public async Task PageValidationErrorTreatment(int page, GroupFormState groupFormState)
        {
            await this._dialogService.ShowError(
                this._localizationService.GetTextFor(LC.message_error_eform),
                this._localizationService.GetTextFor(LC.button_correct),
                async () =>
                {
                    this.ClearSignatureCommand.Execute(null);
                    this.UpdatePageStates(page, groupFormState);
                });
        }

        /// <summary>
        /// Builds a PDF from the form images into the current storage folder and stores it as
        /// "FORM.pdf". The stream is disposed once it has been added.
        /// </summary>
        public async Task CreatePdf(string pFilePath)
        {
            this.IsBusy = true;

            using (var pdfStream = await this._pdfService.CreatePdfFromImages(this.EForm, pFilePath, EFormStorageManager.CurrentFolder.Path))
            {
                await EFormStorageManager.AddFile(pdfStream, "FORM.pdf");
            }

            this.IsBusy = false;
        }

        /// <summary>
        /// Moves each image input's recognition failure count into FieldsWithErrors. The outer key
        /// is the failure type and the inner key is the localised failed-recognition text. Example:
        /// an existing count of 2 plus 3 new failures gives 5.
        /// </summary>
        private void AddImageRecognitionErrorsToErrorLogDictionary()
        {
            foreach (var inputGroup in this.InputGroups)
            {
                if (inputGroup.InputTemplates == null)
                {
                    continue;
                }

                foreach (var inputTemplate in inputGroup.InputTemplates)
                {
                    var imageInputTemplate = inputTemplate as IImageComponent;
                    if (imageInputTemplate == null)
                    {
                        continue;
                    }

                    if (imageInputTemplate.ImageComponent?.ImageRecognitionFailedNum > 0)
                    {
                        try
                        {
                            if (this.EForm.FieldsWithErrors.ContainsKey(imageInputTemplate.ImageComponent.ImageRecognitionFailedType))
                            {
                                var pFailDict = this.EForm.FieldsWithErrors[imageInputTemplate.ImageComponent.ImageRecognitionFailedType];
                                if (pFailDict.ContainsKey(this._localizationService.GetTextFor(LC.failed_recognition_text)))
                                {
                                    pFailDict[this._localizationService.GetTextFor(LC.failed_recognition_text)] += imageInputTemplate.ImageComponent.ImageRecognitionFailedNum;
                                }
                                else
                                {
                                    pFailDict.Add(this._localizationService.GetTextFor(LC.failed_recognition_text), imageInputTemplate.ImageComponent.ImageRecognitionFailedNum);
                                }
                            }
                            else
                            {
                                this.EForm.FieldsWithErrors.Add(imageInputTemplate.ImageComponent.ImageRecognitionFailedType, new Dictionary<string, int>
                                {
                                    { this._localizationService.GetTextFor(LC.failed_recognition_text), imageInputTemplate.ImageComponent.ImageRecognitionFailedNum }
                                });
                            }

                            // The counter is reset after being recorded so a later submit attempt
                            // does not count the same failures again.
                            imageInputTemplate.ImageComponent.ImageRecognitionFailedNum = 0;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Submits the form with its storage folder and turns each outcome into a dialog and a
        /// navigation. Whatever happens, ClearSignature is armed and IsBusy is lowered at the end.
        /// </summary>
        private async Task DoSubmitEform(string submissionDialogMessage)
        {
            this.IsBusy = true;

            try
            {
                // Recognition failures are folded into the error log just before submission so
                // they go out with the form.
                this.AddImageRecognitionErrorsToErrorLogDictionary();
                SubmitResult submitResult = await SubmissionManager.Submit(this.EForm, EFormStorageManager.CurrentFolder);

                if (submitResult.Success)
                {
                    if (submissionDialogMessage != null)
                    {
                        await this._dialogService.ShowSuccess(
                            submissionDialogMessage,
                            this._localizationService.GetTextFor(LC.button_confirm),
                            async () => this.ReturnToEFormList());
                    }
                    else
                    {
                        await this._dialogService.ShowSuccess(
                            this._localizationService.GetTextFor(LC.message_submited_eform),
                            this._localizationService.GetTextFor(LC.button_confirm),
                            async () => this.ReturnToEFormList());
                    }
                }
                else
                {
                    // An unsuccessful result that carries an exception is rethrown so the typed
                    // catch blocks below handle it. Without one, the message is shown and the user
                    // goes back to the list.
                    if(submitResult.FailureException != null)
                    {
                        throw submitResult.FailureException;
                    }

                    await this._dialogService.ShowInfo(
                        submitResult.Message,
                        this._localizationService.GetTextFor(LC.button_confirm),
                        async () =>
                        {
                            this._navigationService.NavigateTo("EFormListId", null);
                        });
                }
            }
            catch (VersionValidationException vvEx)
            {                
                // A direct link opens a locked dialog that downloads the new package. Otherwise
                // the error dialog sends the user to login through ClearAndGoToLogin.
                if (vvEx.UrlIsDirectLink)
                {
                    await this._dialogService.ShowAppUpdateDialogWithLock(
                        this._localizationService.GetTextFor(LC.message_wait_for_apk_download_dialog),
                        this._localizationService.GetTextFor(LC.button_cancel),
                        async () =>
                        {
                            this._backgroundService.DownloadNewApk(vvEx.UrlLink, vvEx.UrlIsDirectLink);
                        });

                }
                else
                {
                    await this._dialogService.ShowError(vvEx.Message, this._localizationService.GetTextFor(LC.button_update), async () =>
                    {
                        this.ClearAndGoToLogin();
                    });
                }
            }
            catch (TelephonyDataValidationException telEx)
            {
                await this._dialogService.ShowError(this._localizationService.GetTextFor(LC.message_telephony_failed_exception),
                    telEx.HelpdeskNumber,
                    this._localizationService.GetTextFor(LC.error_webservice_helpdesk),
                    this._localizationService.GetTextFor(LocalizationConstants.LC.button_confirm));

                // This runs right after the dialog is awaited, not inside a confirm callback, so
                // the session ends whichever way the dialog closes.
                this.ClearAndGoToLogin();
            }
            catch (Exception ex)
            {
                // With a valid session the user returns to this same form. Without one, the
                // session is cleared and login is shown.
                if (SessionManager.IsSessionValid())
                {
                    await this._dialogService.ShowError(ex.Message, this._localizationService.GetTextFor(LocalizationConstants.LC.button_confirm), () =>
                    {
                        this._navigationService.NavigateTo("EFormId", this.EForm);
                    });
                }
                else
                {
                    await this._dialogService.ShowError(ex.Message, this._localizationService.GetTextFor(LocalizationConstants.LC.button_confirm), () =>
                    {
                        this.ClearAndGoToLogin();
                    });
                }
            }
            finally
            {
                this.ClearSignature = true;
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Returns the user's choice from the confirm dialog. It stays false unless the dialog
        /// service has run the callback by the time ShowInfo's task completes.
        /// </summary>
        public async Task<bool> AskUserSubmitDialog()
        {
            var submit = false;

            await this._dialogService.ShowInfo(
                this._localizationService.GetTextFor(LC.message_submit_eform),
                this._localizationService.GetTextFor(LC.button_confirm),
                this._localizationService.GetTextFor(LC.button_cancel),
                (obj) =>
                {
                    submit = obj;
                });

            return submit;
        }

        /// <summary>
        /// Navigates first, then drops the session. Logout runs on the thread pool without being
        /// awaited, so its failures are not observed here.
        /// </summary>
        private void ClearAndGoToLogin()
        {
            this._navigationService.NavigateTo("Login");

            SessionManager.Session = null;

            Task.Run(async () => await this._logoutUseCase.ExecuteAsync());
        }

        /// <summary>
        /// Refreshes recognition errors on image inputs. A stale error is removed when all images
        /// are gone, and failures are marked as warnings.
        /// </summary>
        private void ShowImageRecognitionErrors()
        {
            if (this.InputGroups == null)
            {
                return;
            }
            foreach (var inputGroup in this.InputGroups)
            {
                if ((inputGroup.InputTemplates != null))
                {
                    foreach (var inputTemplate in inputGroup.InputTemplates)
                    {
                        IImageComponent testSignature = inputTemplate as IImageComponent;
                        if (testSignature?.ImageComponent != null)
                        {
                            // An input with no images but a stored recognition result loses its
                            // old recognition error, and the result goes back to null, which
                            // counts as not yet checked.
                            if (testSignature.ImageComponent?.ImagesIds?.Count == 0 && testSignature.ImageComponent.ImageRecognitionPassed.HasValue)
                            {
                                // Only an error message equal to the recognition text is cleared,
                                // so messages from other checks stay.
                                if (inputTemplate.ErrorMessage == this._localizationService.GetTextFor(LC.failed_recognition_text))
                                {
                                    inputTemplate.HasError = false;
                                    inputTemplate.ErrorMessage = "";
                                    inputTemplate.FieldTemplate.Warned = false;
                                }
                                testSignature.ImageComponent.ImageRecognitionPassed = null;
                            }
                        }

                        if (!this.CheckImageRecognitionPassed(inputTemplate))
                        {
                            var strError = this._localizationService.GetTextFor(LC.failed_recognition_text);
                            // Warned true makes VerifyPagesForErrors skip this input, so a
                            // recognition failure blocks only its own page's validation and not
                            // later page checks.
                            inputTemplate.FieldTemplate.Warned = true;
                            if (!string.IsNullOrEmpty(strError))
                            {
                                inputTemplate.ErrorMessage = strError;
                            }
                            else
                            {
                                inputTemplate.HasError = true;
                            }
                        }
                        else
                        {
                            inputTemplate.FieldTemplate.Warned = false;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Asks for confirmation, then cleans form storage and returns to the list. Setting EForm
        /// to null is ignored by the setter, so the model object stays assigned.
        /// </summary>
        private async Task LeaveAsync()
        {
            await this._dialogService.ShowInfo(
                this._localizationService.GetTextFor(LC.message_leave_eform),
                this._localizationService.GetTextFor(LC.button_confirm),
                this._localizationService.GetTextFor(LC.button_cancel),
                async leave =>
                {
                    if (leave)
                    {
                        await EFormStorageManager.Clean();

                        this.EForm = null;
                        this.ReturnToEFormList();
                    }
                });
        }

        /// <summary>
        /// Empties ErrorMessage on every input of every group before a page is validated again.
        /// HasError is not changed here.
        /// </summary>
        public void ClearErrors()
        {
            foreach (var inputTemplate in this.InputGroups.SelectMany(f => f.InputTemplates))
            {
                inputTemplate.ErrorMessage = "";
            }
        }

        /// <summary>
        /// Finds the first page from 0 through page that has an input with HasError and Warned
        /// explicitly false. Example: page 2 with a blocking error on page 1 returns (1, Error).
        /// With no error it returns (0, Normal).
        /// </summary>
        public Tuple<int, GroupFormState> VerifyPagesForErrors(int page)
        {
            var NowGroupFormState = new GroupFormState(State.Normal, "");
            var pageCounter = 0;

            for (var i = 0; i <= page; i++)
            {
                var item = this.InputGroups[i];
                if (item.InputTemplates != null)
                {
                    foreach (var inputTemplate in item.InputTemplates)
                    {
                        if (inputTemplate.HasError)
                        {
                            // A null FieldTemplate gives null, which is not equal to false, so
                            // such inputs never block.
                            if (inputTemplate.FieldTemplate?.Warned == false)
                            {
                                NowGroupFormState.State = State.Error;
                                NowGroupFormState.FirstTemplateWithError = inputTemplate;
                                pageCounter = i;
                                // Setting i to page before the break ends the outer loop as well,
                                // so only the first error found is reported.
                                i = page;
                                break;
                            }
                        }
                    }
                }
            }
            return new Tuple<int, GroupFormState>(pageCounter, NowGroupFormState);
        }

        /// <summary>
        /// Validates one page locally. Cross-field rules go first, then each input is checked in
        /// parallel on the thread pool. The call blocks until every check finishes and returns the
        /// page state.
        /// </summary>
        public GroupFormState ProcessErrorsInPage(int page)
        {
            var NowGroupFormState = new GroupFormState(State.Normal, "");

            this.ClearErrors();

            var imageRecognitionPassed = true;

            var group = this.InputGroups[page];
            if (group.InputTemplates != null)
            {
                string message;
                // Cross-field failures are logged for both fields through AddGroupErrorToEForm,
                // and their joined messages become the group's error text and initial state.
                this.ValidateGroups(this.EForm.Validations, page, out message, this.AddGroupErrorToEForm);

                group.ErrorMessage = message;
                NowGroupFormState.Message = group.ErrorMessage;
                NowGroupFormState.State = string.IsNullOrEmpty(group.ErrorMessage) ? State.Normal : State.Error;

                var tasks = new List<Task>(group.InputTemplates.Count);

                foreach (var inputTemplate in group.InputTemplates)
                {
                    // Each task writes to the shared imageRecognitionPassed and NowGroupFormState.
                    // FirstTemplateWithError is set by whichever failing task gets there first,
                    // which need not be the first failing input in page order.
                    var task = Task.Run(async () =>
                    {
                        if (!this.CheckImageRecognitionPassed(inputTemplate))
                        {
                            imageRecognitionPassed = false;
                        }

                        string errorMessage = "";
                        var validationResult = await this.IsFieldTemplateReadyToSendAsync(inputTemplate, errorMessage);

                        var allPassed = validationResult.Item1;
                        errorMessage = validationResult.Item2;

                        if (!allPassed)
                        {
                            var allComponentsErrorMessage = await this.GetTemplateErrorMessage(inputTemplate, errorMessage);

                            errorMessage = allComponentsErrorMessage;

                            NowGroupFormState.State = State.Error;
                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                inputTemplate.ErrorMessage = errorMessage;
                            }
                            else
                            {
                                inputTemplate.HasError = true;
                            }

                            NowGroupFormState.FirstTemplateWithError = NowGroupFormState.FirstTemplateWithError ?? inputTemplate;

                            lock (this._addToErrorDictionaryLock)
                            {                            
                                this.AddErrorToEform(inputTemplate.FieldTemplate.Keyword, errorMessage);
                            }
                        }
                    });

                    tasks.Add(task);
                }

                // WaitAll blocks the calling thread until every input has been checked, so the
                // returned state includes all results.
                Task.WaitAll(tasks.ToArray());
            }

            // Recognition errors are refreshed only when some input failed recognition, after all
            // tasks are done.
            if (!imageRecognitionPassed)
            {
                this.ShowImageRecognitionErrors();
            }

            return NowGroupFormState;
        }

        /// <summary>
        /// Runs the per-field external checks of one page in sequence and returns false if any
        /// fails. An exception stops the loop and is swallowed, and the result gathered so far is
        /// returned.
        /// </summary>
        public async Task<bool> ProcessExternalErrorsInPageAsync(int page)
        {
            var passedAllValidations = true;

            try
            {              
                var group = this.InputGroups[page];
                if (group.InputTemplates != null)
                {
                    foreach (var inputTemplate in group.InputTemplates)
                    {
                        string errorMessage = "";
                        var externalValidationResult = await this.ValidateWithExternalRegexAsync(inputTemplate, errorMessage);
                        errorMessage = externalValidationResult.Item2;

                        if (!externalValidationResult.Item1)
                        {
                            passedAllValidations = false;
                            string message = await this.GetTemplateErrorMessage(inputTemplate, errorMessage);
                            errorMessage = message;

                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                inputTemplate.ErrorMessage = errorMessage;
                            }
                            else
                            {
                                inputTemplate.HasError = true;
                            }

                            // Unlike the parallel path, this call is not under the lock because
                            // the loop runs one input at a time.
                            this.AddErrorToEform(inputTemplate.FieldTemplate.Keyword, errorMessage);
                        }
                    }
                }
            }
            catch(Exception ex)
            {

            }

            return passedAllValidations;
        }

        /// <summary>
        /// Publishes page states: Normal for every earlier page and the given state at index pPage.
        /// Example: pPage 2 gives [Normal, Normal, given state].
        /// </summary>
        public void UpdatePageStates(int pPage, GroupFormState pGroupFormState)
        {
            List<GroupFormState> pageStates = new List<GroupFormState>();

            for (int i = 0; i < pPage; i++)
            {
                pageStates.Add(new GroupFormState(State.Normal, ""));
            }

            pageStates.Add(pGroupFormState);

            this.GroupFormStates = pageStates;
            this.ShowPageErrors?.Invoke(pageStates, true);
        }

        /// <summary>
        /// Counts errors per field keyword and message. Example: the same message reported twice
        /// for a keyword ends with count 2, and a new message on that keyword starts at 1.
        /// </summary>
        private void AddErrorToEform(string fieldKeyword, string mError)
        {
            if(this.EForm.FieldsWithErrors.Keys.Contains(fieldKeyword) != false)
            {
                var fieldErrors = this.EForm.FieldsWithErrors[fieldKeyword];
                if (fieldErrors.Keys.Contains(mError))
                {
                    fieldErrors[mError] = fieldErrors[mError] + 1;
                }
                else
                {
                    fieldErrors.Add(mError, 1);
                }
            }
            else
            {
                this.EForm.FieldsWithErrors.Add(fieldKeyword, new Dictionary<string, int>()
                {
                    {mError, 1 }
                });
            }
        }

        /// <summary>
        /// A cross-field failure counts once against each of its two fields, with the same message.
        /// </summary>
        private void AddGroupErrorToEForm(string keyword1, string keyword2, string error)
        {
            this.AddErrorToEform(keyword1, error);
            this.AddErrorToEform(keyword2, error);
        }

        /// <summary>
        /// Chooses the message shown for a failed input. A given error wins. Otherwise recognition
        /// failure, missing saved images and then count rules are checked, with the empty-field
        /// text as the fallback.
        /// </summary>
        private async Task<string> GetTemplateErrorMessage(InputTemplate inputTemplate, string error)
        {
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }

            // Null values skip every rule and fall through to the empty-field text.
            if (inputTemplate?.Values != null)
            {
                var newValue = inputTemplate.Values.Count;

                if (!this.CheckImageRecognitionPassed(inputTemplate))
                {
                    return this._localizationService.GetTextFor(LC.failed_recognition_text);
                }

                if (inputTemplate is ComboBoxInput)
                {
                    ImageComponent testSignature = ((IImageComponent)inputTemplate).ImageComponent;
                    if (testSignature?.ImagesIds != null)
                    {
                        newValue = testSignature.ImagesIds.Count;
                    }
                }
                else
                {
                    // For an input that is not an image component, ValidateSavedImagesAsync
                    // returns false, so such inputs get the empty-field text here.
                    var result = await ValidateSavedImagesAsync(inputTemplate);
                    if (!result)
                    {
                        return this._localizationService.GetTextFor(LC.message_eform_empty_field);
                    }
                }

                // Examples with n values: min 2, max 0, n 1 gives the minimum message for 2; min =
                // max = 3 with n 2 gives the total message for 3; min 1, max 5, n 6 gives the
                // between message.
                var min = inputTemplate.FieldTemplate.MinNumber;
                var max = inputTemplate.FieldTemplate.MaxNumber;

                if (newValue == 0 && min != 0)
                {
                    return this._localizationService.GetTextFor(LC.message_eform_empty_field);
                }
                if (max == 0 && newValue < min)
                {
                    return this._localizationService.GetTextFor(LC.error_eform_min_values, min);
                }
                if (min == max && newValue != min)
                {
                    return this._localizationService.GetTextFor(LC.error_eform_total_values, min);
                }
                if (newValue < min || newValue > max)
                {
                    return this._localizationService.GetTextFor(LC.error_eform_values_between, 1, min.ToString(), max.ToString());
                }
            }
            return this._localizationService.GetTextFor(LC.message_eform_empty_field);
        }

        /// <summary>
        /// Returns whether an input may be sent, plus the local regex message. The incoming message
        /// argument is discarded and replaced with the result.
        /// </summary>
        private async Task<Tuple<bool, string>> IsFieldTemplateReadyToSendAsync(InputTemplate inputTemplate, string pErrorMessage)
        {
            pErrorMessage = "";

            // Read-only inputs always pass, whatever their values.
            if (inputTemplate.FieldTemplate.ReadOnly)
            {
                return Tuple.Create(true, pErrorMessage);
            }

            // Only mandatory inputs, or inputs that have values and are visible, are checked. A
            // hidden optional input with values passes untouched.
            if (inputTemplate.FieldTemplate.Mandatory || ((inputTemplate.Values != null && inputTemplate.Values.Any()) && !inputTemplate.FieldTemplate.Hidden))
            {
                if (inputTemplate.Values == null)
                {
                    return Tuple.Create(false, pErrorMessage);
                }

                var isValid = true;

                var imageComponent = inputTemplate as IImageComponent;

                int newValue = inputTemplate.Values.Count;

                // For a combobox with an image component the image count replaces the value count.
                // Other image inputs keep the value count but must also pass the saved-image
                // check.
                if (inputTemplate is ComboBoxInput)
                {
                    ImageComponent testSignature = ((IImageComponent)inputTemplate).ImageComponent;
                    if (testSignature?.ImagesIds != null)
                    {
                        newValue = testSignature.ImagesIds.Count;
                        isValid = await ValidateSavedImagesAsync(inputTemplate);
                    }
                }
                else if (imageComponent != null)
                {
                    isValid = await ValidateSavedImagesAsync(inputTemplate);
                }

                var isAnythingSelected = (newValue > 0);

                var withinMinAndMax = true;

                // Fingerprint inputs skip the count range. Only the non-empty, regex and image
                // checks apply to them.
                if (inputTemplate.FieldTemplate.FieldSource != FieldSource.Fingerprint)
                {
                    withinMinAndMax = (newValue >= inputTemplate.FieldTemplate.MinNumber && newValue <= inputTemplate.FieldTemplate.MaxNumber);

                    // A max of 0 means no upper bound. Example: min 1, max 0 and 4 values fails
                    // the first test and passes this one.
                    withinMinAndMax |= (inputTemplate.FieldTemplate.MaxNumber == 0 && newValue >= inputTemplate.FieldTemplate.MinNumber);
                }

                var validationResult = ValidateWithLocalRegex(inputTemplate, pErrorMessage);
                var localRegexResult = validationResult.Item1;
                pErrorMessage = validationResult.Item2;

                return Tuple.Create(isAnythingSelected && withinMinAndMax && localRegexResult && isValid, pErrorMessage);
            }

            return new Tuple<bool, string>(true, pErrorMessage);//If some field does not has value we are sending something by default            
        }

        /// <summary>
        /// Checks cross-field logic rules whose two fields both sit on pages up to the current one.
        /// It marks the visible inputs and joins the failure messages with newlines, dropping the
        /// last newline.
        /// </summary>
        private bool ValidateGroups(List<ValidationConfiguration> eformValidations, int pCurrentPage, out string message, OnErrorDelegate onError = null)
        {
            var auxReturn = true;
            message = "";

            foreach (var item in eformValidations)
            {
                if (item is VellabexMultipleFieldLogicValidationConfiguration)
                {
                    var validation = item as VellabexMultipleFieldLogicValidationConfiguration;

                    var groupId1 = -1;
                    var groupId2 = -1;

                    // groupId stays -1 when a field is not found, which passes the page test. The
                    // null template then skips the comparison, and the rule passes.
                    var template1 = this.GetTemplateWithId(validation.ID1, ref groupId1);
                    var template2 = this.GetTemplateWithId(validation.ID2, ref groupId2);

                    var validationPassed = true;
                    if (groupId1 <= pCurrentPage && groupId2 <= pCurrentPage)
                    {
                        if (template1?.Values != null)
                        {
                            if (template2?.Values != null)
                            {
                                // Every pair of values is compared and all must pass. Example: 2
                                // values against 3 values gives 6 comparisons.
                                foreach (var value1 in template1.Values)
                                {
                                    foreach (var value2 in template2.Values)
                                    {
                                        validationPassed &= VellabexMultipleFieldLogicValidationConfiguration.Validate(value1, value2, validation, template1.FieldType);
                                    }
                                }

                                var inputTemplate1 = this.GetInputTemplateWithId(validation.ID1);
                                var inputTemplate2 = this.GetInputTemplateWithId(validation.ID2);

                                // Hidden inputs keep their HasError as it was, so a failing rule
                                // is not shown on a field the user cannot see.
                                if (inputTemplate1 != null && inputTemplate1.FieldTemplate.Hidden == false)
                                {
                                    inputTemplate1.HasError = !validationPassed;
                                }
                                if (inputTemplate2 != null && inputTemplate2.FieldTemplate.Hidden == false)
                                {
                                    inputTemplate2.HasError = !validationPassed;
                                }

                                if (!validationPassed)
                                {
                                    onError?.Invoke(template1.Keyword, template2.Keyword, validation.Message);
                                    message += $"{validation.Message}\n";
                                }
                            }
                        }
                        auxReturn &= validationPassed;
                    }
                }
            }

            if (message.EndsWith("\n"))
            {
                message = message.Remove(message.Length - 1);
            }

            return auxReturn;
        }

        /// <summary>
        /// Checks each non-empty value of a visible input against the regex rules stored in the
        /// model. It returns false with the first failing rule's message.
        /// </summary>
        private Tuple<bool, string> ValidateWithLocalRegex(InputTemplate pTemplateField, string pMessage)
        {
            pMessage = "";
            if (pTemplateField.FieldTemplate.ValidationRegex != null && (pTemplateField.Values != null && pTemplateField.Values.Any() && pTemplateField.FieldTemplate.Hidden == false))
            {
                foreach (var v in pTemplateField.Values)
                {
                    if (string.IsNullOrEmpty(v))
                    {
                        continue;
                    }
                    foreach (var validation in pTemplateField.FieldTemplate.ValidationRegex)
                    {
                        if (validation is VellabexRegexFieldValidationConfiguration)
                        {
                            var localValidation = validation as VellabexRegexFieldValidationConfiguration;

                            if (!Regex.IsMatch(v, localValidation.Regex))
                            {
                                pMessage = localValidation.Message;
                                return Tuple.Create(false, pMessage);
                            }
                        }
                    }
                }
            }

            return Tuple.Create(true, pMessage);
        }

        private async Task<Tuple<bool, string>> ValidateWithExternalRegexAsync(InputTemplate pTemplateField, string pMessage)
        {
            pMessage = "";
            // Every VellabexExternalValidationConfiguration attached to the field makes a service call
            // for each non-empty value. The result depends on whether the configuration carries a
            // message.
            if (pTemplateField.FieldTemplate.ValidationRegex != null && (pTemplateField.Values != null && pTemplateField.Values.Any() && pTemplateField.FieldTemplate.Hidden == false))
            {
                foreach (var v in pTemplateField.Values)
                {
                    if (string.IsNullOrEmpty(v))
                    {
                        continue;
                    }
                    // Each external configuration calls ExecuteExternalValidationAsync, which may
                    // show its own dialogs and change field values before this method returns.
                    foreach (var validation in pTemplateField.FieldTemplate.ValidationRegex)
                    {
                        if (validation is VellabexExternalValidationConfiguration)
                        {
                            var externalValidationConfig = validation as VellabexExternalValidationConfiguration;

                            string fieldName = pTemplateField.FieldTemplate.Keyword;
                            var fieldToValidate = new List<FieldsData> { new FieldsData { Name = fieldName, Values = pTemplateField.Values } };

                            var externalValidation = new DoExternalValidation { Validation = externalValidationConfig, InputTemplate = pTemplateField, FieldsToValidateData = fieldToValidate };
                            var externalValidationPassed = await this.ExecuteExternalValidationAsync(externalValidation);

                            if (!String.IsNullOrEmpty(externalValidationConfig.Message))
                            {
                                pMessage = externalValidationConfig.Message;
                                return Tuple.Create(false, pMessage);
                            }
                        }
                    }
                }
            }

            return Tuple.Create(true, pMessage);
        }

        /// <summary>
        /// Returns true only when the input is an image component, every stored image ID exists in
        /// form storage, and there are at least MinNumber images. When there are images, the value
        /// count must also equal the image count.
        /// </summary>
        private static async Task<bool> ValidateSavedImagesAsync(InputTemplate inputTemplate)
        {
            var imageComponent = inputTemplate as IImageComponent;
            if (imageComponent?.ImageComponent == null)
            {
                return false;
            }

            bool isValid = true;

            foreach (var newValue in imageComponent.ImageComponent.ImagesIds)
            {
                var imageExists = await EFormStorageManager.ImageExists(newValue);
                if (!imageExists)
                {
                    isValid = false;
                    break;
                }
            }

            isValid &= (imageComponent.ImageComponent.ImagesIds.Count >= inputTemplate.FieldTemplate.MinNumber);
            if (imageComponent.ImageComponent.ImagesIds.Count > 0)
            {
                isValid &= (inputTemplate.Values != null && inputTemplate.Values.Count == imageComponent.ImageComponent.ImagesIds.Count);
            }

            // An inconsistent state is reported as a critical event before returning false.
            if (!isValid)
            {
                Xamarin.Insights.Report(new Exception($"Inconsistent saved images. TemplateID:{inputTemplate.FieldTemplate.TemplateFieldID} Values{inputTemplate.Values} Images{imageComponent.ImageComponent.ImagesIds}"), Xamarin.Insights.Severity.Critical);
            }
            return isValid;
        }

        /// <summary>
        /// Returns the first input in any group whose template field ID matches, or null.
        /// </summary>
        private InputTemplate GetInputTemplateWithId(int iD)
        {
            foreach (var g in this.InputGroups)
            {
                foreach (var f in g.InputTemplates)
                {
                    if (f.FieldTemplate.TemplateFieldID == iD)
                    {
                        return f;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first model field with the ID and writes its group index to groupId. When
        /// nothing matches, groupId is left unchanged.
        /// </summary>
        private FieldTemplate GetTemplateWithId(int iD, ref int groupId)
        {
            for (var i = 0; i < this.EForm.FieldGroups.Count(); i++)
            {
                foreach (var templateFiled in this.EForm.FieldGroups[i].TemplateFields)
                {
                    if (templateFiled.TemplateFieldID == iD)
                    {
                        groupId = i;
                        return templateFiled;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Undoes temporary and combobox-driven changes on every input in every group. The
        /// parameter is not used.
        /// </summary>
        public void RollBackEformChanges(int i)
        {
            foreach (var item in this.InputGroups)
            {
                foreach (var inputTemplate in item.InputTemplates)
                {
                    //with this we rollback temporal changes made by the eform
                    inputTemplate.RollBackChanges();
                    inputTemplate.RollBackComboboxChanges();
                }
            }
        }

        /// <summary>
        /// Writes "latitude;longitude" into each location input of the page. If getting a position
        /// fails, the input gets a single space instead, so it is not empty.
        /// </summary>
        public async Task ProcessGpsFields(int pCurrentPage)
        {
            InputGroup currentGroup = this.InputGroups[pCurrentPage];

            foreach (LocationInput formInput in currentGroup.InputTemplates.OfType<LocationInput>())
            {
                try
                {
                    Position locationService = await this._locationService.GetLocationAsync();
                    Position position = locationService;
                    string str = position.Latitude.ToString() + ";" + position.Longitude.ToString();
                    formInput.SetValues(str);
                }
                catch (Exception ex)
                {
                    formInput.SetValues(" ");
                }
            }
        }

        /// <summary>
        /// Copies the current page's input values into the matching model fields by template field
        /// ID. It does nothing when the group has no model group.
        /// </summary>
        public void SetValuesForService(int pCurrentPage)
        {
            InputGroup currentGroup = this.InputGroups[pCurrentPage];
            FieldGroup fieldGroup = currentGroup.FieldGroup;
            if (fieldGroup == null)
            {
                return;
            }

            foreach (InputTemplate inputTemplate in currentGroup.InputTemplates)
            {
                FieldTemplate fieldTemplate = fieldGroup.TemplateFields.Find(ft => ft.TemplateFieldID == inputTemplate.FieldTemplate.TemplateFieldID);
                if (fieldTemplate != null)
                {
                    fieldTemplate.Values = inputTemplate.Values;
                }
            }
        }

        /// <summary>
        /// Resets the document ID and empties model values before a form is shown again. Only
        /// fields that are both hidden and read-only keep their values.
        /// </summary>
        private void ClearValues()
        {
            this._eForm.DocumentId = Guid.Empty.ToString();

            List<FieldGroup> fieldGroups = _eForm.FieldGroups;
            if (fieldGroups == null)
            {
                return;
            }

            //Clear all fields that are not both hidden and readonly
            foreach (var fieldGroup in fieldGroups)
            {
                foreach (var templateField in fieldGroup.TemplateFields.Where(tf => !tf.Hidden || !tf.ReadOnly))
                {
                    templateField.Values = null;
                }
            }
        }

        /// <summary>
        /// Removes signatures from the model and the inputs. Only the first stored image of each
        /// signature field is deleted, and deletion errors are ignored. Values are nulled and the
        /// inputs' image ID and fraud image lists are emptied.
        /// </summary>
        private async Task ClearSignatureFieldsAndForms()
        {
            if (_eForm.FieldGroups != null)
            {
                foreach (var FieldGroup in _eForm.FieldGroups)
                {
                    foreach (var field in FieldGroup.TemplateFields)
                    {
                        if (field.FieldSource == FieldSource.Signature)
                        {
                            if (field.Images != null && field.Images.Any())
                            {
                                try
                                {
                                    await EFormStorageManager.RemoveImage(field.Images[0].Name);
                                    field.Images[0].Name = null;
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            field.Values = null;
                        }
                    }
                }
            }

            if (this.InputGroups != null)
            {
                foreach (var inputGroup in this.InputGroups)
                {
                    foreach (var inputTemplate in inputGroup.InputTemplates)
                    {
                        if (inputTemplate is SignatureInput)
                        {
                            SignatureInput signatureInput = inputTemplate as SignatureInput;
                            signatureInput.ImageComponent.ImagesIds.Clear();
                            signatureInput.ImageComponent.FraudImages.Clear();
                        }
                    }
                }
            }
        }

        public string SubmitButtonText()
        {
            return this._localizationService.GetTextFor(LC.button_submit);
        }

        /// <summary>
        /// Fails an input only when fraud or face-detection checking is enabled and recognition has
        /// explicitly failed. A null result, meaning not yet run, passes, and any exception counts
        /// as a pass.
        /// </summary>
        bool CheckImageRecognitionPassed(InputTemplate inputTemplate)
        {
            bool passed = true;

            try
            { 
                IImageComponent testSignature = inputTemplate as IImageComponent;
                if (testSignature?.ImageComponent != null)
                {
                    if (testSignature.ImageComponent.CheckFraudImageCapture || testSignature.ImageComponent.CheckFaceDetectionCapture)
                    {
                        if (testSignature?.ImageComponent?.ImageRecognitionPassed == false)
                        {
                            passed = false;
                        }
                    }
                }

                return passed;
            }
            catch(Exception ex)
            {
                return true;
            }
        }

        /// <summary>
        /// Backs UpdateImageRecognitionStateCommand, which lets the view refresh recognition errors
        /// after images change.
        /// </summary>
        private void UpdateImageRecognitionState()
        {
            this.ShowImageRecognitionErrors();
        }


    }
}
