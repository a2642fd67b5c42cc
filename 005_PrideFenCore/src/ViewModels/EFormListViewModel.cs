/*
 * Backs the screen that lists the user's e-forms. It loads operations, then one e-form per
 * operation, into the static SessionManager and exposes them as a bindable collection. It routes
 * the user into a form, the notifications list, the history chart, the one-time tutorial or back
 * to Login. Views drive it through lazily created RelayCommands: ViewAppeared checks the session,
 * may open the tutorial, and otherwise starts the refresh, the pending-submissions message and the
 * background service. RefreshEFormsAsync reuses e-forms already held in SessionManager, while
 * LoadNewEFormsAsync always refetches operations. Both loaders end by reading the
 * notifications-enabled flag, initialising the notification service for non-freemium users and
 * raising FinishedLoadingEForms.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using LocalizationConstants;
using Plugin.Connectivity;
using PrideFen.Core.Entities.Progress;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Helpers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.FieldGroups;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.BestPractices.Models;
using PrideFen.Core.UseCases.Configurations.Model;
using PrideFen.Core.UseCases.Login.Models;
using PrideFen.Core.UseCases.Notifications.Models;
using PrideFen.Core.UseCases.Operations.Models;

namespace PrideFen.Core.ViewModels
{
    [Preserve(AllMembers = true)]
    public class EFormListViewModel : XViewModel
    {
        /// <summary>
        /// Injected services are assigned once in the constructor; only the localization service is
        /// public, so code outside this class can reach it directly.
        /// </summary>
        readonly IXDialogService _dialogService;
        public readonly ILocalizationService _localizationService;
        readonly IBackgroundService _backgroundService;
        readonly IXNavigationService _navigationService;
        readonly INotificationService _notificationService;

        private ObservableCollection<EForm> _eForms;
        private string _filesToSyncMessage;
        private string _versionValidationTitle;
        private bool _isBusy;

        /// <summary>
        /// Backing field for EndSessionCommand, which ValidateSession also executes when the
        /// session is not valid.
        /// </summary>
        private RelayCommand _endSessionCommand;

        /// <summary>
        /// Raised from the finally blocks of both RefreshEFormsAsync and LoadNewEFormsAsync, so
        /// subscribers hear it after success, failure or the cached shortcut alike.
        /// </summary>
        public event EventHandler FinishedLoadingEForms;

        /// <summary>
        /// Looked up again on every get, so it follows whatever language ValidateSession last
        /// loaded.
        /// </summary>
        public string PushOperationsMessageText
        {
            get
            {
                return _localizationService.GetTextFor(LC.new_operations_pop_up_message);
            }
        }

        /// <summary>
        /// Every collaborator comes in by injection and null is passed for both base constructor
        /// parameters; the use cases go into the readonly fields at the end of the class.
        /// </summary>
        public EFormListViewModel(
            IXNavigationService pNavigationService,
            IXDialogService pDialogService,
            IBackgroundService pBackgroundService,
            INotificationService pNotificationService,
            ILocalizationService pLocalizationService,
            IUseCase<ProgressModel, LoadAllOperationsResponse> pLoadAllOperationsUseCase,
            IUseCase<OperationResponse> pGetOperationsUseCase,
            IUseCase<EformRequest, EForm> pGetEformUseCase,
            IUseCase<LogoutResponse> pLogoutUseCase,
            IUseCase<PreValidationEformRequest, PreValidationEformResponse> pPreValidationEformUseCase,
            IUseCase<NeedTutorialResponse> pNeedTutorialUseCase,
            IUseCase<TutorialSeenRequest, TutorialSeenResponse> pSetTutorialUseCase,
            IUseCase<LoadBestPracticesResponse> pLoadBestPracticesUseCase,
            IUseCase<IsNotificationsOperationEnabledResponse> pIsNotificationsOperationEnabledUseCase)
            : base(null, null)
        {
            _navigationService = pNavigationService;
            _dialogService = pDialogService;
            _backgroundService = pBackgroundService;
            _localizationService = pLocalizationService;
            _notificationService = pNotificationService;

            _loadAllOperationsUseCase = pLoadAllOperationsUseCase;
            _getOperationsUseCase = pGetOperationsUseCase;
            _getEformUseCase = pGetEformUseCase;
            _logoutUseCase = pLogoutUseCase;
            _preValidationEformUseCase = pPreValidationEformUseCase;
            _needTutorialUseCase = pNeedTutorialUseCase;
            _setTutorialUseCase = pSetTutorialUseCase;
            _loadBestPracticesUseCase = pLoadBestPracticesUseCase;
            _isNotificationsOperationEnabledUseCase = pIsNotificationsOperationEnabledUseCase;

            // Every FilesToSync message on the default messenger recomputes the
            // pending-submissions text; the message contents are ignored and this instance is the
            // registered recipient.
            Messenger.Default.Register<FilesToSync>(this, (filesToSycn) =>
                                                                                    {
                                                                                        UpdatePendingMessages();
                                                                                    });
        }


        // Update Notification Badge Count
        public async void UpdateNotificationCount()
        {
            // Runs only with a notification service and a logged-in user whose name is not blank;
            // the count is asked for a single topic built from the name, so user "demo" yields
            // "user_demo".
            if (_notificationService != null && SessionManager.Session != null && SessionManager.Session.User != null && !string.IsNullOrWhiteSpace(SessionManager.Session.User.UserName))
            {
                NewNotificationsCount = _notificationService.GetNewNotificationsCount(
                    new List<string>() { "user_" + SessionManager.Session.User.UserName }
                    );
            }
        }

        // commands

        private RelayCommand _refreshEFormsCommand;
        /// <summary>
        /// Gets the RefreshEFormsCommand.
        /// </summary>
        public RelayCommand RefreshEFormsCommand
        {
            get
            {
                // Commands are built on first access and then cached, so every binding gets the
                // same instance; the async lambda is not awaited by the command, so
                // RefreshEFormsAsync must handle its own errors.
                return _refreshEFormsCommand
                    ?? (_refreshEFormsCommand = new RelayCommand(
                                          async () =>
                                          {
                                              await RefreshEFormsAsync();
                                          }));
            }
        }

        /// <summary>
        /// Gets the GoToEFormCommand.
        /// </summary>
        private RelayCommand<EForm> _goToEFormCommand;
        public RelayCommand<EForm> GoToEFormCommand
        {
            get
            {
                // Opens the form directly, without the pre-validation that
                // VerifyAndEnterFormCommand runs first.
                return _goToEFormCommand
                    ?? (_goToEFormCommand = new RelayCommand<EForm>(GoToEForm));
            }
        }

        /// <summary>
        /// Gets the VerifyAndEnterFormCommand.
        /// </summary>
        private RelayCommand<EForm> _verifyAndEnterFormCommand;
        public RelayCommand<EForm> VerifyAndEnterFormCommand
        {
            get
            {
                // Runs the pre-validation use case before the form is opened; see
                // VerifyAndEnterFormAsync.
                return _verifyAndEnterFormCommand
                    ?? (_verifyAndEnterFormCommand = new RelayCommand<EForm>(
                                          async x =>
                                          {
                                              await VerifyAndEnterFormAsync(x);
                                          }));
            }
        }

        private RelayCommand<string> _goToNotificationsListCommand;
        /// <summary>
        /// Gets the GoToNotificationsListCommand.
        /// </summary>
        public RelayCommand<string> GoToNotificationsListCommand
        {
            get
            {
                // The string argument is a notification id handed straight to navigation; null
                // opens the list with no id.
                return _goToNotificationsListCommand
                    ?? (_goToNotificationsListCommand = new RelayCommand<string>(GoToNotificationsList));
            }
        }

        private RelayCommand _showHistoryLogCommand;
        /// <summary>
        /// Gets the ShowHistoryLogCommand.
        /// </summary>
        public RelayCommand ShowHistoryLogCommand
        {
            get
            {
                return _showHistoryLogCommand
                    ?? (_showHistoryLogCommand = new RelayCommand(
                                          () =>
                                          {
                                              _navigationService.NavigateTo("HistoryChart");
                                          }));
            }
        }

        private RelayCommand _loadNewEFormsCommand;
        /// <summary>
        /// Gets the LoadNewEFormsCommand.
        /// </summary>
        public RelayCommand LoadNewEFormsCommand
        {
            get
            {
                // Unlike RefreshEFormsCommand, this always refetches operations and e-forms and
                // ignores what SessionManager already holds.
                return _loadNewEFormsCommand
                    ?? (_loadNewEFormsCommand = new RelayCommand(
                                          async () =>
                                          {
                                              await LoadNewEFormsAsync();
                                          }));
            }
        }

        private RelayCommand<EformListPopUpTypes> _addPopUpCommand;
        public RelayCommand<EformListPopUpTypes> AddPopUpCommand
        {
            get
            {
                // Only records which pop-up type is current; the view learns of it through the
                // CurrentEformListPopUp change notification.
                return _addPopUpCommand
                    ?? (_addPopUpCommand = new RelayCommand<EformListPopUpTypes>(
                                          (EformListPopUpTypes pType) =>
                                          {
                                              CurrentEformListPopUp = pType;
                                          }));
            }
        }

        /// <summary>
        /// Gets the EndSessionCommand.
        /// </summary>
        public RelayCommand EndSessionCommand
        {
            get
            {
                // EndSession drops the session and goes to Login without running the logout use
                // case, unlike ClearAndGoToLoginAsync.
                return _endSessionCommand
                    ?? (_endSessionCommand = new RelayCommand(EndSession));
            }
        }

        // properties

        public ObservableCollection<EForm> EForms
        {
            get
            {
                return this._eForms;
            }
            set
            {
                // Set raises PropertyChanged only when a different collection is assigned; the
                // explicit raise after it fires on every assignment, including one with the same
                // instance.
                this.Set(() => EForms, ref _eForms, value);
                RaisePropertyChanged("EForms");
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                // Set returns true only when the value really changed and raises the event itself;
                // the nested raise repeats it, and the other notifying properties below follow the
                // same pattern.
                if (Set(() => IsBusy, ref _isBusy, value))
                {
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public string FilesToSyncMessage
        {
            get
            {
                return _filesToSyncMessage;
            }
            set
            {
                if (Set(() => FilesToSyncMessage, ref _filesToSyncMessage, value))
                {
                    RaisePropertyChanged("FilesToSyncMessage");
                }
            }
        }

        /// <summary>
        /// Filled by HasWarningMessage from the first title placeholder of the session's
        /// app-version warning.
        /// </summary>
        public string VersionValidationTitle
        {
            get
            {
                return _versionValidationTitle;
            }
            set
            {
                if (Set(() => VersionValidationTitle, ref _versionValidationTitle, value))
                {
                    RaisePropertyChanged("VersionValidationTitle");
                }
            }
        }

        /// <summary>
        /// Assigned only by HasWarningMessage and raises no change notification, so readers see it
        /// only after that method has returned true.
        /// </summary>
        public string VersionValidationMessage
        {
            get; private set;
        }

        public string VersionValidationUrl { get; }

        /**
         * Here we define which Pop Up should be shown on the EForms List
         * */
        private EformListPopUpTypes _eformListPopUpTypes;
        /// <summary>
        /// Changed through AddPopUpCommand; assigning the current value again raises nothing
        /// because Set returns false.
        /// </summary>
        public EformListPopUpTypes CurrentEformListPopUp
        {
            get
            {
                return _eformListPopUpTypes;
            }
            set
            {
                if (Set(() => CurrentEformListPopUp, ref _eformListPopUpTypes, value))
                {
                    RaisePropertyChanged("CurrentEformListPopUp");
                }
            }
        }

        // <summary>
        /// Notifications
        /// </summary>      
        private int _newNotificationsCount;
        /// <summary>
        /// A change also raises NewNotificationsCountText, since that computed property has no
        /// setter of its own to notify.
        /// </summary>
        public int NewNotificationsCount
        {
            get { return _newNotificationsCount; }
            set
            {
                if (Set(() => NewNotificationsCount, ref _newNotificationsCount, value))
                {
                    RaisePropertyChanged("NewNotificationsCountText");
                }
            }
        }

        /// <summary>
        /// Text form of the badge count, e.g. 7 gives "7", and the default 0 gives "0" before any
        /// count arrives.
        /// </summary>
        public string NewNotificationsCountText
        {
            get { return _newNotificationsCount.ToString(); }
        }

        /// <summary>
        /// Updated at the end of every load and set to false when the enabled-check use case
        /// throws.
        /// </summary>
        private bool _hasNotificationsEnabled;
        public bool HasNotificationsEnabled
        {
            get { return _hasNotificationsEnabled; }
            set
            {
                if (Set(() => HasNotificationsEnabled, ref _hasNotificationsEnabled, value))
                {
                    RaisePropertyChanged("HasNotificationsEnabled");
                }
            }
        }

        // methods

        public override async void ViewAppeared()
        {
            // The title is read before ValidateSession loads the user's culture, so it uses
            // whichever language was loaded before this appearance.
            base.ViewAppeared();

            Title = _localizationService.GetTextFor(LC.title_eform_list);

            // An invalid session has already run EndSession inside ValidateSession; clearing
            // IsBusy ends any busy state and nothing else in the method runs.
            if (!this.ValidateSession())
            {
                IsBusy = false;
                return;
            }

            // When the tutorial was shown, the e-form load, the pending message and the background
            // service start are all skipped for this appearance.
            if (!await ShowTutorialAsync())
            {
                // Execute starts the async refresh without awaiting it, so UpdatePendingMessages
                // and the background start run while e-forms are still loading.
                RefreshEFormsCommand.Execute(null);
                UpdatePendingMessages();

                try
                {
                    // A missing service is tolerated by the null-conditional call, and a start
                    // failure is only written to debug output so the list still appears.
                    var backgroundService = ServiceManager.BackgroundService;

                    backgroundService?.Start();
                }
                catch (Exception exe)
                {
                    System.Diagnostics.Debug.WriteLine($"BackgroundService start failed with this error: {exe.Message}");
                }

            }

            // This check runs even after the tutorial was shown; the pending push is processed
            // with a null argument on a thread-pool task that is never awaited, so ViewAppeared
            // returns at once.
            if (_notificationService.HasReceivedRequestForNewOperations())
            {
                var task = Task.Run(async () => //don't wait to show pop up
                {
                    await _notificationService.ProcessPushOperationUpdateNotificationAsync(null);
                });
            }
        }


        /// <summary>
        /// Show Tutorial only one time after app is installed.
        /// </summary>
        /// <returns>A returns if the Tutorial was shown so we just know that the Eform Loading can be skipped if returned true</returns>
        private async Task<bool> ShowTutorialAsync()
        {
            try
            {
                // Any exception from either use case lands in the empty catch and yields false, so
                // a failing tutorial check falls back to loading the list.
                NeedTutorialResponse tutorialResponse = await _needTutorialUseCase.ExecuteAsync();

                if (tutorialResponse.Result)
                {
                    // The seen flag is stored before navigating; its response is not used.
                    TutorialSeenResponse responseFlagTutorial = await _setTutorialUseCase.ExecuteAsync(new TutorialSeenRequest(true));
                    _navigationService.NavigateTo("TutorialID");
                    return true;
                }
            }
            catch (Exception e)
            {
                // Error is not current validated because the priority is just to show the Tutorial
            }
            return false;
        }

        /// <summary>
        /// The cached shortcut, the full load and the error path all finish in the outer finally,
        /// which refreshes notification state and raises FinishedLoadingEForms.
        /// </summary>
        private async Task RefreshEFormsAsync()
        {
            try
            {
                Exception exception = null;
                try
                {
                    // This return leaves the inner try, yet the outer finally still runs and the
                    // event fires; IsBusy and the progress dialog are not touched on this path.
                    if (SessionManager.EForms != null && SessionManager.EForms.Any())
                    {
                        EForms = new ObservableCollection<EForm>(SessionManager.EForms);
                        return;
                    }

                    // From here on it is a full load: GetOperationsAsync opens a progress dialog,
                    // then one e-form is fetched per operation.
                    IsBusy = true;

                    // load all operations from backend webservice (if they aren't loaded in sessionManager) and templates
                    await GetOperationsAsync();

                    // E-forms are fetched one at a time in the order of
                    // SessionManager.EFormsOperations; a failure on any of them abandons the whole
                    // batch and leaves SessionManager.EForms unchanged.
                    List<EForm> eforms = new List<EForm>();
                    foreach (Operation o in SessionManager.EFormsOperations)
                    {
                        EForm eForm = await _getEformUseCase.ExecuteAsync(new EformRequest(o.Id));
                        eforms.Add(eForm);
                    }

                    await GetTrainingData();

                    await Task.Delay(250); // for a much smoother UI transition. please do not remove.

                    // The new list is stored and saved only while a session exists; if EndSession
                    // cleared it during the load, the fetched forms are dropped.
                    if (SessionManager.Session != null)
                    {
                        SessionManager.EForms = eforms;
                        await SessionManager.SaveSession();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is kept and reported below, after the inner try has ended.
                    exception = ex;
                }

                // On any load failure the user sees the error with a confirm button and is sent to
                // Login, yet the list below is still rebuilt from whatever SessionManager holds.
                if (exception != null)
                {
                    await _dialogService.ShowError(exception, _localizationService.GetTextFor(LC.button_confirm), null);
                    _navigationService.NavigateTo("Login");
                }

                // A null cache becomes an empty collection, so bindings never receive null after a
                // load.
                EForms = new ObservableCollection<EForm>(SessionManager.EForms ?? new List<EForm>());

                IsBusy = false;

                // Closes the progress dialog opened in GetOperationsAsync; any exception from the
                // error dialog or from here upward is caught by the empty outer catch.
                _dialogService.DismissProgress();
            }
            catch (Exception e)
            {
                // if walking away, silently dismiss, normally this is not a problem unless the loading is haning.
            }
            finally
            {
                try
                {
                    // Placed in finally, so it runs after the cached shortcut, a full load or a
                    // failure alike.
                    var hasNotificationsEnabled = await _isNotificationsOperationEnabledUseCase.ExecuteAsync();
                    HasNotificationsEnabled = hasNotificationsEnabled.IsEnabled;
                }
                catch (Exception e)
                {
                    // Show no alerts
                    HasNotificationsEnabled = false;
                }
                // Init the Notifications service so the NotificationBtn gets the correct notifications badge count.
                // Exceptions of this loading are cached in the service 
                if (SessionManager.Session != null && !SessionManager.Session.User.IsFreemium)
                {
                    // Requires Session.User whenever Session is set; freemium users never have the
                    // notification service initialised here.
                    _notificationService.Init();
                }

                FinishedLoadingEForms?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Always asks the operations use case for a fresh list and replaces
        /// SessionManager.Operations before fetching e-forms; unlike RefreshEFormsAsync it opens no
        /// progress dialog, adds no delay and never sets IsBusy to true, though it clears it.
        /// </summary>
        private async Task LoadNewEFormsAsync()
        {
            try
            {
                Exception exception = null;
                try
                {
                    // Get fresh copy ignoring request cache for operations that use the same URL.
                    OperationResponse response = await _getOperationsUseCase.ExecuteAsync();
                    // Assigned even without a session, while the e-form list below is stored only
                    // when a session exists.
                    SessionManager.Operations = response.Result;

                    List<EForm> eforms = new List<EForm>();
                    foreach (Operation o in SessionManager.EFormsOperations)
                    {
                        EForm eForm = await _getEformUseCase.ExecuteAsync(new EformRequest(o.Id));
                        eforms.Add(eForm);
                    }

                    await GetTrainingData();

                    if (SessionManager.Session != null)
                    {
                        SessionManager.EForms = eforms;
                        await SessionManager.SaveSession();
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                }

                if (exception != null)
                {
                    await _dialogService.ShowError(exception, _localizationService.GetTextFor(LC.button_confirm), null);
                    _navigationService.NavigateTo("Login");
                }

                // As in the refresh, rebuilt from SessionManager.EForms even after an error, and
                // empty when that is null.
                EForms = new ObservableCollection<EForm>(SessionManager.EForms ?? new List<EForm>());

                IsBusy = false;
            }
            catch (Exception e)
            {
                // If Reloading new EForm goes wrong there is just no new refresh
            }
            finally
            {
                // Same finishing steps as RefreshEFormsAsync, so FinishedLoadingEForms fires after
                // every reload.
                try
                {
                    var hasNotificationsEnabled = await _isNotificationsOperationEnabledUseCase.ExecuteAsync();
                    HasNotificationsEnabled = hasNotificationsEnabled.IsEnabled;
                }
                catch (Exception e)
                {
                    // Show no alerts
                    HasNotificationsEnabled = false;
                }
                // Init the Notifications service so the NotificationBtn gets the correct notifications badge count.
                // Exceptions of this loading are cached in the service 
                if (SessionManager.Session != null && !SessionManager.Session.User.IsFreemium)
                {
                    _notificationService.Init();
                }

                FinishedLoadingEForms?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Get the specific data needed for the user training.
        /// </summary>
        public async Task GetTrainingData()
        {
            // Save all data needed in order to train the user.
            await _loadBestPracticesUseCase.ExecuteAsync();
        }

        /// <summary>
        /// Requires a non-null Session; the flag is cleared and saved first, then operations and
        /// e-forms are dropped from both SessionManager and its Session, so the next
        /// RefreshEFormsAsync finds no cached e-forms and does a full load.
        /// </summary>
        private static async Task MakeSureOperationsWillBeRefreshed()
        {
            SessionManager.Session.OperationsNeedsRefresh = false;
            await SessionManager.SaveSession();

            SessionManager.EForms = null;
            SessionManager.Operations = null;
            SessionManager.Session.Operations = null;
            SessionManager.Session.Eforms = null;
        }

        private async Task ClearAndGoToLoginAsync()
        {
            // Navigation happens before logout, so Login is already shown while the logout use
            // case runs, and any exception from it reaches the caller.
            _navigationService.NavigateTo("Login");
            await _logoutUseCase.ExecuteAsync();
        }

        private void GoToNotificationsList(string pNotificationId = null)
        {
            _navigationService.NavigateTo("NotificationsListID", pNotificationId);
        }

        /// <summary>
        /// Only TelephonyDataValidationException is caught, showing the helpdesk number and then
        /// logging out; the form opens only when pre-validation completes without throwing, and
        /// other exceptions reach the caller.
        /// </summary>
        private async Task VerifyAndEnterFormAsync(EForm pEForm)
        {
            try
            {
                await _preValidationEformUseCase.ExecuteAsync(
                    new PreValidationEformRequest(pEForm.ID));
                GoToEForm(pEForm);
            }
            catch (TelephonyDataValidationException e)
            {
                await _dialogService.ShowError(
                    _localizationService.GetTextFor(LC.message_telephony_failed_exception),
                    e.HelpdeskNumber,
                    _localizationService.GetTextFor(LC.error_webservice_helpdesk),
                    _localizationService.GetTextFor(LC.button_confirm));
                await ClearAndGoToLoginAsync();
            }
        }

        /// <summary>
        /// Forms whose acceptance terms have a name go to the terms page first and all others
        /// straight to the form page; both pages receive the result of Clone() rather than the list
        /// item itself.
        /// </summary>
        private void GoToEForm(EForm pEForm)
        {
            // Runs on the list's own instance before cloning, so the cleaned values and the Clear
            // flag also stay on the item held by the EForms collection.
            ClearEmptyValues(pEForm);
            pEForm.Clear = true;

            if (pEForm.AcceptanceTerms?.Name != null)
            {
                _navigationService.NavigateTo("EFormTermsId", pEForm.Clone());
                return;
            }

            _navigationService.NavigateTo("EFormId", pEForm.Clone());
        }

        /// <summary>
        /// Nulls the values of every field template holding exactly one null or empty value: [""]
        /// becomes null, while ["a"], ["", "b"] and a null list are left as they are.
        /// </summary>
        private void ClearEmptyValues(EForm eForm)
        {
            var fields = eForm.FieldGroups
                            .SelectMany<FieldGroup, FieldTemplate>(fg => fg.TemplateFields);

            foreach (var fieldTemplate in fields)
            {
                // A null Values gives a null count, which is not 1, so the first test also skips
                // fields with no list.
                if (fieldTemplate.Values?.Count != 1 || fieldTemplate.Values.Count(string.IsNullOrEmpty) == 0)
                {
                    continue;
                }
                fieldTemplate.Values = null;
            }
        }

        private bool ValidateSession()
        {
            // When valid, the user's culture becomes the current language; when not, EndSession
            // clears the session and navigates to Login; either way the validity is returned.
            bool ret = SessionManager.IsSessionValid();
            if (ret)
            {
                _localizationService.LoadLanguage(SessionManager.Session.User.Culture);
            }
            else
            {
                EndSessionCommand.Execute(null);
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Validate if the app is in an appropriate version 
        /// </summary>
        public void ValidateVersion(Action action)
        {
            // Requires Session and AppVersionWarning to be non-null; with a direct link the locked
            // update dialog is shown and the given action is not run, otherwise the action runs if
            // one was given.
            if (SessionManager.Session.AppVersionWarning.IsdirectLink)
            {
                // The dialog's callback passes the Content of the first title placeholder to
                // DownloadNewApk, so TitlePlaceholders needs at least one entry.
                _dialogService.ShowAppUpdateDialogWithLock(
                                                            _localizationService.GetTextFor(LC.message_wait_for_apk_download_dialog),
                                                            _localizationService.GetTextFor(LC.button_cancel),
                                                            async () => _backgroundService.DownloadNewApk(SessionManager.Session.AppVersionWarning.TitlePlaceholders[0].Placeholder.Content, true));
                return;
            }
            if (action != null)
            {
                action();
            }
        }

        private void EndSession()
        {
            // Only the session is cleared; cached EForms and Operations in SessionManager stay as
            // they are.
            SessionManager.Session = null;
            _navigationService.NavigateTo("Login");
        }

        /// <summary>
        /// Opens a progress dialog and runs the bulk load with a single step named "Operations";
        /// the dialog is closed by RefreshEFormsAsync, not here.
        /// </summary>
        private async Task GetOperationsAsync()
        {
            ProgressModel request = new ProgressModel(new List<StepProgress>
                {
                    new StepProgress("Operations"),
                }, 100);
            var progress = _dialogService.ShowProgress(_localizationService.GetTextFor(LC.message_loading_operations));

            // Each progress event forwards the step progress, the total step count and the current
            // step to the dialog; with one step the total is 1.
            request.ProgressChanged += (sender, args) =>
            {
                progress.ReportStepProgress(args.Progress);
                progress.ProgressSteps = request.Steps.Count;
                progress.CurrentStep = request.CurrentStep;
            };
            var response = await  _loadAllOperationsUseCase.ExecuteAsync(request);

            // Only when both operations and templates loaded is the operation list re-read into
            // SessionManager.Operations; otherwise it keeps its previous value and
            // RefreshEFormsAsync works from that.
            if (response.Operations && response.Templates)
            {
                // we get operations and templates loaded and saved in the session manager
                // (or we had them in session and didn't receive new one)
                OperationResponse operations = await _getOperationsUseCase.ExecuteAsync();
                SessionManager.Operations = operations.Result;
            }
        }

        private void UpdatePendingMessages()
        {
            // Runs on a separate task that nobody awaits, so callers such as the messenger handler
            // return at once and FilesToSyncMessage is set later.
            Task.Factory.StartNew(async () =>
            {
                int filesCount = await SubmissionManager.FilesToSyncCount();
                int count = filesCount;
                string pendingMessage = "";
                // With zero pending files the message stays empty; e.g. 3 pending while offline
                // gives the localized count line, a newline, then the connect prompt.
                if (count > 0)
                {
                    pendingMessage = _localizationService.GetTextFor(LC.pending_records_messages, count);
                    if (!CrossConnectivity.Current.IsConnected)
                    {                       
                        pendingMessage += "\n" + _localizationService.GetTextFor(LC.please_connect_to_a_network);
                    }
                }
                FilesToSyncMessage = pendingMessage;
            });
        }

        /// <summary>
        /// This method defines wether the WarningMessage will be displayed or not.
        /// </summary>
        /// <returns><c>true</c> if the AppVersionWarning exists and has a title; otherwise, <c>false</c>.</returns>
        public bool HasWarningMessage()
        {
            // Requires a non-null Session and at least one title placeholder; a missing warning or
            // an empty first title text means no message.
            if (SessionManager.Session.AppVersionWarning == null || string.IsNullOrEmpty(SessionManager.Session.AppVersionWarning.TitlePlaceholders[0].Placeholder.Text))
            {
                return false;
            }

            // Message and title are copied only on the true path, so after a false result they
            // keep their earlier values.
            VersionValidationMessage = SessionManager.Session.AppVersionWarning.Message;
            VersionValidationTitle = SessionManager.Session.AppVersionWarning.TitlePlaceholders[0].Placeholder.Text;
            return true;
        }

        // Injection use cases

        private readonly IUseCase<ProgressModel, LoadAllOperationsResponse> _loadAllOperationsUseCase;
        /// <summary>
        /// Each use case is set once in the constructor and is called by the methods above through
        /// ExecuteAsync.
        /// </summary>
        private readonly IUseCase<OperationResponse> _getOperationsUseCase;
        private readonly IUseCase<EformRequest, EForm> _getEformUseCase;
        private readonly IUseCase<LogoutResponse> _logoutUseCase;
        private readonly IUseCase<PreValidationEformRequest, PreValidationEformResponse> _preValidationEformUseCase;
        private readonly IUseCase<NeedTutorialResponse> _needTutorialUseCase;
        private readonly IUseCase<TutorialSeenRequest, TutorialSeenResponse> _setTutorialUseCase;
        private readonly IUseCase<LoadBestPracticesResponse> _loadBestPracticesUseCase;
        private readonly IUseCase<IsNotificationsOperationEnabledResponse> _isNotificationsOperationEnabledUseCase;
    }
}
