using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Pridefen.Mobile.Business.ViewModels.Helpers.CountryRegion;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.History.Models;
using PrideFen.Core.UseCases.Login.Models;
using PrideFen.Core.UseCases.Notifications.Models;
using PhoneNumbers;
using Plugin.Connectivity;

namespace PrideFen.Core.ViewModels
{
    /// <summary>
    ///     Menu view model.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class MenuViewModel : XViewModel
    {
        /// <summary>
        ///     The tutorial seen key.
        /// </summary>
        private const string TutorialSeenKey = "_tutorial_seen";

        /// <summary>
        /// Holds the pending sync text. An empty or null value means no records wait to sync, which
        /// is the only state in which CanSwitchUser is true.
        /// </summary>
        private string _filesToSyncMessage;

        /// <summary>
        ///     The notifications enabled.
        /// </summary>
        private bool _notificationsEnabled;

        /// <summary>
        ///     The has history log.
        /// </summary>
        private bool _hasHistoryLog;

        /// <summary>
        ///     The has training area.
        /// </summary>
        private bool _hasTrainingArea;

        /// <summary>
        ///     The training area enabled.
        /// </summary>
        private bool _trainingAreaEnabled;

        /// <summary>
        ///     The show history chart command.
        /// </summary>
        private RelayCommand _showHistoryChartCommand;

        /// <summary>
        ///     The show training command.
        /// </summary>
        private RelayCommand _showTrainingCommand;

        /// <summary>
        ///     The username.
        /// </summary>
        private string _username;

        /// <summary>
        ///     The old password.
        /// </summary>
        private string _oldPassword;

        /// <summary>
        ///     The new password.
        /// </summary>
        private string _newPassword;

        /// <summary>
        ///     The rep new password.
        /// </summary>
        private string _repNewPassword;

        /// <summary>
        ///     The is busy.
        /// </summary>
        private bool _isBusy;

        /// <summary>
        ///     The name entry.
        /// </summary>
        private string _nameEntry;

        /// <summary>
        ///     The email entry.
        /// </summary>
        private string _emailEntry;

        /// <summary>
        ///     The phone number entry.
        /// </summary>
        private string _phoneNumberEntry;

        /// <summary>
        ///     The country entry.
        /// </summary>
        private string _countryEntry;

        /// <summary>
        ///     The region entry.
        /// </summary>
        private string _regionEntry;

        /// <summary>
        ///     The region entry is enabled.
        /// </summary>
        private bool _regionEntryIsEnabled;

        /// <summary>
        ///     The open about command.
        /// </summary>
        private RelayCommand _openAboutCommand;

        /// <summary>
        ///     The exit without confirmation command.
        /// </summary>
        private RelayCommand _exitWithoutConfirmationCommand;

        /// <summary>
        ///     The navigation service.
        /// </summary>
        private readonly IXNavigationService _navigationService;

        /// <summary>
        ///     The device data service.
        /// </summary>
        private readonly IDeviceDataService _deviceDataService;

        /// <summary>
        ///     The dialog service.
        /// </summary>
        private readonly IXDialogService _dialogService;

        /// <summary>
        ///     The web service.
        /// </summary>
        private readonly IWebService _webService;

        /// <summary>
        ///     The localization service.
        /// </summary>
        public ILocalizationService _localizationService;

        /// <summary>
        ///     The cache service.
        /// </summary>
        private readonly ICacheService _cacheService;

        /// <summary>
        ///     The shared preferences service.
        /// </summary>
        private readonly ISharedPreferencesService _sharedPreferencesService;

        /// <summary>
        ///     The is history log enabled use case.
        /// </summary>
        private readonly IUseCase<IsHistoryLogEnabledResponse> _isHistoryLogEnabledUseCase;

        /// <summary>
        ///     The is notifications operation enabled use case.
        /// </summary>
        private readonly IUseCase<IsNotificationsOperationEnabledResponse> _isNotificationsOperationEnabledUseCase;

        /// <summary>
        ///     The logout use case.
        /// </summary>
        private readonly IUseCase<LogoutResponse> _logoutUseCase;

        /// <summary>
        ///     The logout command.
        /// </summary>
        private RelayCommand _logoutCommand;

        /// <summary>
        ///     The end session command.
        /// </summary>
        private RelayCommand _endSessionCommand;

        /// <summary>
        ///     The switch user command.
        /// </summary>
        private RelayCommand _switchUserCommand;

        /// <summary>
        ///     The show tutorial command.
        /// </summary>
        private RelayCommand _showTutorialCommand;

        /// <summary>
        ///     The show notifications list command.
        /// </summary>
        private RelayCommand _showNotificationsListCommand;

        /// <summary>
        ///     The show new password command.
        /// </summary>
        private RelayCommand _showNewPasswordCommand;

        /// <summary>
        ///     The refresh menu info command.
        /// </summary>
        private RelayCommand _refreshMenuInfoCommand;

        /// <summary>
        ///     Gets a value indicating whether this instance can switch user.
        /// </summary>
        /// <value><c>true</c> if this instance can switch user; otherwise, <c>false</c>.</value>
        public bool CanSwitchUser => string.IsNullOrEmpty(_filesToSyncMessage);

        /// <summary>
        ///     Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            get => _username;
            set
            {
                if (Set(() => Username, ref _username, value))
                {
                    RaisePropertyChanged(propertyName: "Username");
                }
            }
        }

        /// <summary>
        ///     Gets or sets the old password.
        /// </summary>
        /// <value>The old password.</value>
        public string OldPassword
        {
            get => _oldPassword;
            set
            {
                if (Set(() => OldPassword, ref _oldPassword, value))
                {
                    RaisePropertyChanged(propertyName: "OldPassword");
                }
            }
        }

        /// <summary>
        ///     Gets or sets the new password.
        /// </summary>
        /// <value>The new password.</value>
        public string NewPassword
        {
            get => _newPassword;
            set
            {
                if (Set(() => NewPassword, ref _newPassword, value))
                {
                    RaisePropertyChanged(propertyName: "NewPassword");
                }
            }
        }

        /// <summary>
        ///     Gets or sets the rep new password.
        /// </summary>
        /// <value>The rep new password.</value>
        public string RepNewPassword
        {
            get => _repNewPassword;
            set
            {
                if (Set(() => RepNewPassword, ref _repNewPassword, value))
                {
                    RaisePropertyChanged(propertyName: "RepNewPassword");
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (Set(() => IsBusy, ref _isBusy, value))
                {
                    RaisePropertyChanged(propertyName: "IsBusy");
                }
            }
        }

        /// <summary>
        ///     Gets the name error message.
        /// </summary>
        /// <value>The name error message.</value>
        public string NameErrorMessage => NameEntryValidation();

        /// <summary>
        ///     Names the entry validation.
        /// </summary>
        /// <returns>The entry validation.</returns>
        private string NameEntryValidation()
        {
            var errorMessage = string.Empty;
            if (string.IsNullOrWhiteSpace(value: _nameEntry))
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.empty_field);
            }

            return errorMessage;
        }

        /// <summary>
        ///     Gets or sets the name entry.
        /// </summary>
        /// <value>The name entry.</value>
        public string NameEntry
        {
            get => _nameEntry;
            set
            {
                if (Set(() => NameEntry, ref _nameEntry, value))
                {
                    RaisePropertyChanged(propertyName: "NameEntry");
                }

                // Raised even when the value has not changed, so setting the same value again
                // still updates the error shown.
                RaisePropertyChanged(propertyName: "NameErrorMessage");
            }
        }

        /// <summary>
        ///     Gets the email error message.
        /// </summary>
        /// <value>The email error message.</value>
        public string EmailErrorMessage => EmailEntryValidation();

        /// <summary>
        ///     Emails the entry validation.
        /// </summary>
        /// <returns>The entry validation.</returns>
        private string EmailEntryValidation()
        {
            var errorMessage = string.Empty;
            if (string.IsNullOrWhiteSpace(value: _emailEntry))
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.empty_field);
                return errorMessage;
            }

            var regex = new Regex(
                    pattern:
                    "^[A-Za-z0-9](([_\\.\\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\\.\\-\u200C\u200B]?[a-zA-Z0-9]+)*)\\.([A-Za-z]{2,})$")
                .Match(input: _emailEntry);

            if (!regex.Success)
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.invalid_email);
            }

            return errorMessage;
        }

        /// <summary>
        ///     Gets or sets the email entry.
        /// </summary>
        /// <value>The email entry.</value>
        public string EmailEntry
        {
            get => _emailEntry;
            set
            {
                if (Set(() => EmailEntry, ref _emailEntry, value))
                {
                    RaisePropertyChanged(propertyName: "EmailEntry");
                }

                RaisePropertyChanged(propertyName: "EmailErrorMessage");
            }
        }

        /// <summary>
        ///     Gets the phone number error message.
        /// </summary>
        /// <value>The phone number error message.</value>
        public string PhoneNumberErrorMessage => PhoneNumberEntryValidation();

        /// <summary>
        ///     Phones the number entry validation.
        /// </summary>
        /// <returns>The number entry validation.</returns>
        private string PhoneNumberEntryValidation()
        {
            var errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(value: _phoneNumberEntry))
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.empty_field);
                return errorMessage;
            }

            try
            {
                var phoneUtil = PhoneNumberUtil.GetInstance();
                // With an empty default region, the parse only works for numbers in international
                // form with a leading plus sign and country code. Anything else throws
                // NumberParseException and is reported as an invalid format.
                var number = phoneUtil.Parse(numberToParse: _phoneNumberEntry, defaultRegion: "");
                // Only IS_POSSIBLE passes. A number that is too short or too long for its country
                // gives the format error, even though it parsed.
                if (phoneUtil.IsPossibleNumberWithReason(number: number) !=
                    PhoneNumberUtil.ValidationResult.IS_POSSIBLE)
                {
                    errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.invalid_phone_format);
                }
            }
            catch (NumberParseException)
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.invalid_phone_format);
            }

            return errorMessage;
        }

        /// <summary>
        ///     Gets or sets the phone number entry.
        /// </summary>
        /// <value>The phone number entry.</value>
        public string PhoneNumberEntry
        {
            get => _phoneNumberEntry;
            set
            {
                if (Set(() => PhoneNumberEntry, ref _phoneNumberEntry, value))
                {
                    RaisePropertyChanged(propertyName: "PhoneNumberEntry");
                }

                RaisePropertyChanged(propertyName: "PhoneNumberErrorMessage");
            }
        }

        /// <summary>
        ///     Gets the country error message.
        /// </summary>
        /// <value>The country error message.</value>
        public string CountryErrorMessage => CountryEntryValidation();

        /// <summary>
        ///     Countries the entry validation.
        /// </summary>
        /// <returns>The entry validation.</returns>
        private string CountryEntryValidation()
        {
            var errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(value: _countryEntry))
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.empty_field);
                return errorMessage;
            }

            // The match is exact and case-sensitive against the country names in the helper list,
            // so a typed name has to match a listed name character for character.
            if (!HelperCountryRegion.GetCountryRegionData()
                .Any(predicate: c => c.CountryName.Equals(value: _countryEntry)))
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.invalid_country);
            }

            return errorMessage;
        }

        /// <summary>
        ///     Gets or sets the country entry.
        /// </summary>
        /// <value>The country entry.</value>
        public string CountryEntry
        {
            get => _countryEntry;
            set
            {
                if (Set(() => CountryEntry, ref _countryEntry, value))
                {
                    RaisePropertyChanged(propertyName: "CountryEntry");
                }

                RaisePropertyChanged(propertyName: "CountryErrorMessage");

                // Changing the country changes which regions are valid and whether the region can
                // be edited, so those bindings are refreshed as well.
                RaisePropertyChanged(propertyName: "RegionEntry");
                RaisePropertyChanged(propertyName: "RegionErrorMessage");
                RaisePropertyChanged(propertyName: "RegionEntryIsEnabled");
            }
        }

        /// <summary>
        ///     Gets the region error message.
        /// </summary>
        /// <value>The region error message.</value>
        public string RegionErrorMessage => RegionEntryValidation();

        /// <summary>
        ///     Regions the entry validation.
        /// </summary>
        /// <returns>The entry validation.</returns>
        private string RegionEntryValidation()
        {
            var errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(value: _regionEntry))
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.empty_field);
                return errorMessage;
            }

            var countryRegion = HelperCountryRegion.GetCountryRegionData()
                .FirstOrDefault(predicate: c => c.CountryName.Equals(value: _countryEntry));
            // With a country that is not in the list, any non-empty region passes here. The
            // country check reports that case instead.
            if (countryRegion != null && !countryRegion.Regions.Any(predicate: c => c.Name.Equals(value: _regionEntry)))
            {
                errorMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.invalid_region);
            }

            return errorMessage;
        }

        /// <summary>
        ///     Gets or sets the region entry.
        /// </summary>
        /// <value>The region entry.</value>
        public string RegionEntry
        {
            get => _regionEntry;
            set
            {
                if (Set(() => RegionEntry, ref _regionEntry, value))
                {
                    RaisePropertyChanged(propertyName: "RegionEntry");
                }

                RaisePropertyChanged(propertyName: "RegionErrorMessage");
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is region entry is enabled.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is region entry is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool RegionEntryIsEnabled =>
            !string.IsNullOrWhiteSpace(value: CountryEntry) && string.IsNullOrWhiteSpace(value: CountryErrorMessage);

        /// <summary>
        ///     Gets a value indicating whether this instance profile filled data has errors.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance profile filled data has errors; otherwise, <c>false</c>.
        /// </value>
        public bool ProfileFilledDataHasErrors =>
            !string.IsNullOrWhiteSpace(value: NameErrorMessage) ||
            !string.IsNullOrWhiteSpace(value: EmailErrorMessage) ||
            !string.IsNullOrWhiteSpace(value: PhoneNumberErrorMessage) ||
            !string.IsNullOrWhiteSpace(value: CountryErrorMessage) ||
            !string.IsNullOrWhiteSpace(value: RegionErrorMessage);

        /// <summary>
        ///     Gets or sets a value indicating whether [notifications enabled].
        /// </summary>
        /// <value><c>true</c> if [notifications enabled]; otherwise, <c>false</c>.</value>
        public bool NotificationsEnabled
        {
            get => _notificationsEnabled;
            set
            {
                if (Set(nameof(NotificationsEnabled), ref _notificationsEnabled, value,
                    false))
                {
                    RaisePropertyChanged(propertyName: "NotificationsEnabled");
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance has history log.
        /// </summary>
        /// <value><c>true</c> if this instance has history log; otherwise, <c>false</c>.</value>
        public bool HasHistoryLog
        {
            get => _hasHistoryLog;
            set
            {
                if (Set(nameof(HasHistoryLog), ref _hasHistoryLog, value, false)) RaisePropertyChanged(nameof(HasHistoryLog));
            }
        }

        /// <summary>
        ///     Gets the show history chart command.
        /// </summary>
        /// <value>The show history chart command.</value>
        public RelayCommand ShowHistoryChartCommand
        {
            get
            {
                return _showHistoryChartCommand = _showHistoryChartCommand ?? new RelayCommand(execute: () =>
                    {
                        // Opening the page that is already the last one used does nothing, so the
                        // same page is never pushed twice. ClearLastUsedPageKey resets this guard.
                        if (string.IsNullOrWhiteSpace(value: _navigationService.LastUsedPageKey) ||
                            !_navigationService.LastUsedPageKey.Equals(value: "HistoryChart"))
                        {
                            _navigationService.NavigateTo(pageKey: "HistoryChart");
                        }
                    },
                    keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance has training area.
        /// </summary>
        /// <value><c>true</c> if this instance has training area; otherwise, <c>false</c>.</value>
        public bool HasTrainingArea
        {
            get => _hasTrainingArea;
            set
            {
                if (Set(nameof(HasTrainingArea), ref _hasTrainingArea, value, false)) RaisePropertyChanged(nameof(HasTrainingArea));
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [training area enabled].
        /// </summary>
        /// <value><c>true</c> if [training area enabled]; otherwise, <c>false</c>.</value>
        public bool TrainingAreaEnabled
        {
            get => _trainingAreaEnabled;
            set
            {
                if (Set(nameof(TrainingAreaEnabled), ref _trainingAreaEnabled, value, false))
                    RaisePropertyChanged(nameof(TrainingAreaEnabled));
            }
        }

        /// <summary>
        ///     Gets the show training command.
        /// </summary>
        /// <value>The show training command.</value>
        public RelayCommand ShowTrainingCommand
        {
            get
            {
                return _showTrainingCommand = _showTrainingCommand ?? new RelayCommand(execute: () =>
                    {
                        if (string.IsNullOrWhiteSpace(value: _navigationService.LastUsedPageKey) ||
                            !_navigationService.LastUsedPageKey.Equals(value: "TrainingArea"))
                        {
                            _navigationService.NavigateTo(pageKey: "TrainingArea");
                        }
                    },
                    keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets the open about command.
        /// </summary>
        /// <value>The open about command.</value>
        public RelayCommand OpenAboutCommand
        {
            get
            {
                return _openAboutCommand =
                    _openAboutCommand ?? new RelayCommand(execute: OpenAbout, keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets the exit without confirmation command.
        /// </summary>
        /// <value>The exit without confirmation command.</value>
        public RelayCommand ExitWithoutConfirmationCommand
        {
            get
            {
                // canExecute reads IsBusy, but nothing here calls RaiseCanExecuteChanged, so a
                // bound control may not refresh its state when IsBusy changes.
                return _exitWithoutConfirmationCommand = _exitWithoutConfirmationCommand ??
                                                         new RelayCommand(
                                                             execute: async () => await ExitWithoutConfirmation(),
                                                             canExecute: CanResetPassword);
            }
        }

        /// <summary>
        ///     Gets the localization.
        /// </summary>
        /// <value>The localization.</value>
        public ILocalizationService Localization => _localizationService;

        /// <summary>
        ///     Menus the view model.
        /// </summary>
        /// <param name="pNavigationService">The navigation service.</param>
        /// <param name="pDeviceDataService">The device data service.</param>
        /// <param name="pDialogService">The dialog service.</param>
        /// <param name="pWebService">The web service.</param>
        /// <param name="pLocalizationService">The localization service.</param>
        /// <param name="pCacheService">The cache service.</param>
        /// <param name="pSharedPreferencesService">The shared preferences service.</param>
        /// <param name="pIsHistoryLogEnabledUseCase">The is history log enabled use case.</param>
        /// <param name="pIsNotificationsOperationEnabledUseCase">The is notifications operation enabled use case.</param>
        /// <param name="pLogoutUseCase">The logout use case.</param>
        public MenuViewModel(
            IXNavigationService pNavigationService,
            IDeviceDataService pDeviceDataService,
            IXDialogService pDialogService,
            IWebService pWebService,
            ILocalizationService pLocalizationService,
            ICacheService pCacheService,
            ISharedPreferencesService pSharedPreferencesService,
            IUseCase<IsHistoryLogEnabledResponse> pIsHistoryLogEnabledUseCase,
            IUseCase<IsNotificationsOperationEnabledResponse> pIsNotificationsOperationEnabledUseCase,
            IUseCase<LogoutResponse> pLogoutUseCase)
            : base(null, null)
        {
            _navigationService = pNavigationService;
            _deviceDataService = pDeviceDataService;
            _dialogService = pDialogService;
            _webService = pWebService;
            _localizationService = pLocalizationService;
            _cacheService = pCacheService;
            _sharedPreferencesService = pSharedPreferencesService;
            _isHistoryLogEnabledUseCase = pIsHistoryLogEnabledUseCase;
            _isNotificationsOperationEnabledUseCase = pIsNotificationsOperationEnabledUseCase;
            _logoutUseCase = pLogoutUseCase;

            // Any FilesToSync message sent through the default messenger recounts the pending
            // records. The payload is not read, only the fact that it arrived.
            Messenger.Default.Register(
                recipient: this,
                action: (FilesToSync pFilesToSycn) => { UpdatePendingMessages(); });
        }

        public override bool TrackTime => false;

        /// <summary>
        /// Occurs when profile data saved event.
        /// </summary>
        public event EventHandler ProfileDataSavedEvent;

        /// <summary>
        /// Determines whether this instance can reset password.
        /// </summary>
        /// <returns><c>true</c> if this instance can reset password; otherwise, <c>false</c>.</returns>
        private bool CanResetPassword()
        {
            return !_isBusy;
        }

        /// <summary>
        /// Exits the without confirmation.
        /// </summary>
        /// <returns></returns>
        private async Task ExitWithoutConfirmation()
        {
            IsBusy = true;

            // A user still in reset state must not leave with the old credentials. The session is
            // ended locally before the server logout, then the error is shown.
            if (SessionManager.Session.User.IsReset)
            {
                SessionManager.Logout();
                await _logoutUseCase.ExecuteAsync();

                await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.error_changing_password), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
            }

            // Every modal closes in all cases, whether or not the user was in reset state.
            _navigationService.DismissAll(dismissTwoModal: false);
            IsBusy = false;
        }

        /// <summary>
        ///     Gets the logout command.
        /// </summary>
        /// <value>The logout command.</value>
        public RelayCommand LogoutCommand
        {
            get
            {
                return _logoutCommand = _logoutCommand ?? new RelayCommand(execute: Exit, keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets the end session command.
        /// </summary>
        /// <value>The end session command.</value>
        public RelayCommand EndSessionCommand
        {
            get
            {
                return _endSessionCommand =
                    _endSessionCommand ?? new RelayCommand(execute: EndSession, keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets the switch user command.
        /// </summary>
        /// <value>The switch user command.</value>
        public RelayCommand SwitchUserCommand
        {
            get
            {
                return _switchUserCommand =
                    _switchUserCommand ?? new RelayCommand(execute: SwitchUser, keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets the show tutorial command.
        /// </summary>
        /// <value>The show tutorial command.</value>
        public RelayCommand ShowTutorialCommand
        {
            get
            {
                return _showTutorialCommand = _showTutorialCommand ?? new RelayCommand(
                           execute: () => { _navigationService.NavigateTo(pageKey: "TutorialID"); }, keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets the show notifications list command.
        /// </summary>
        /// <value>The show notifications list command.</value>
        public RelayCommand ShowNotificationsListCommand
        {
            get
            {
                return _showNotificationsListCommand = _showNotificationsListCommand ?? new RelayCommand(
                           execute: () => { _navigationService.NavigateTo(pageKey: "NotificationsListID"); },
                           keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets the show new password command.
        /// </summary>
        /// <value>The show new password command.</value>
        public RelayCommand ShowNewPasswordCommand
        {
            get
            {
                return _showNewPasswordCommand =
                    _showNewPasswordCommand ??
                    new RelayCommand(execute: ChangePasswordDialog,
                        keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Gets the refresh menu info command.
        /// </summary>
        /// <value>The refresh menu info command.</value>
        public RelayCommand RefreshMenuInfoCommand
        {
            get
            {
                return _refreshMenuInfoCommand = _refreshMenuInfoCommand ?? new RelayCommand(
                           execute: async () => { await RefreshMenuInfoAsync(); }, keepTargetAlive: false);
            }
        }

        /// <summary>
        ///     Refreshes the menu information asynchronous.
        /// </summary>
        private async Task RefreshMenuInfoAsync()
        {
            try
            {
                // A user who must reset their password is sent to the change password dialog
                // before the rest of the menu is filled in.
                if (SessionManager.Session.User.IsReset)
                {
                    ShowNewPasswordCommand.Execute(parameter: null);
                }

                // Each lookup has its own try block, so one failing falls back to false without
                // stopping the ones after it.
                try
                {
                    var responseNotification = await _isNotificationsOperationEnabledUseCase.ExecuteAsync();
                    NotificationsEnabled = responseNotification.IsEnabled;
                }
                catch (Exception)
                {
                    NotificationsEnabled = false;
                }

                try
                {
                    var responseOnline = await _isHistoryLogEnabledUseCase.ExecuteAsync();
                    HasHistoryLog = responseOnline.IsEnabled;
                }
                catch (Exception)
                {
                    HasHistoryLog = false;
                }

                try
                {
                    // A null TrainingData counts as no training area. The area is enabled only
                    // when at least one entry is active.
                    HasTrainingArea = SessionManager.TrainingData?.Any() ?? false;
                    if (HasTrainingArea)
                    {
                        TrainingAreaEnabled = SessionManager.TrainingData.Exists(match: td => td.IsActive);
                    }
                    else
                    {
                        TrainingAreaEnabled = false;
                    }
                }
                catch (Exception)
                {
                    TrainingAreaEnabled = false;
                }

                // Freemium users are shown by email, all others by user name. The change password
                // checks need this Username to be non-empty.
                if (SessionManager.Session.User.IsFreemium)
                {
                    Username = SessionManager.Session.User.Email;
                }
                else
                {
                    Username = SessionManager.Session.User.UserName;
                }

                UpdatePendingMessages();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switches the user.
        /// </summary>
        private void SwitchUser()
        {
            // Switching is refused while records wait to sync, since signing in as another user
            // would leave them pending.
            if (CanSwitchUser)
            {
                _dialogService.ShowInfo(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.message_switchuser_dialog), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_yes), buttonCancelText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_no), afterHideCallbackWithResult: accept =>
                {
                    if(accept) {
                        ClearAndGoToLogin();
                    }
                });
            }
            else
            {
                _dialogService.ShowInfo(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.message_switchuser_pendingsync), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm));
            }
        }

        /// <summary>
        /// Clears the and go to login.
        /// </summary>
        private void ClearAndGoToLogin()
        {
            // Goes to the login page first, then drops the session. The server logout runs in the
            // background and its result is not awaited.
            _navigationService.NavigateTo(pageKey: "Login");

            SessionManager.Session = null;

            Task.Run(function: async () => { return await _logoutUseCase.ExecuteAsync(); });
        }

        /// <summary>
        ///     Exits this instance.
        /// </summary>
        private void Exit()
        {
            _navigationService.Exit();
        }

        /// <summary>
        ///     Opens the about window.
        /// </summary>
        private void OpenAbout()
        {
            var aboutText = _localizationService.GetTextArrayFor(id: LocalizationConstants.LC.about_text);
            // Index 1 must exist in the array of about text, or this throws. The version is added
            // to that line.
            aboutText[1] += " " + _deviceDataService.GetApplicationVersion();
            _dialogService.ShowAboutDialog(buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), title: _localizationService.GetTextFor(id: LocalizationConstants.LC.about_title), bodyStrings: aboutText, appVersion: _deviceDataService.GetApplicationVersion());
        }

        /// <summary>
        /// Ends the session.
        /// </summary>
        private void EndSession()
        {
            // EndSession clears the session before navigating, the reverse of ClearAndGoToLogin.
            // Whatever the login page reads at load time sees a null session here.
            SessionManager.Session = null;
            _navigationService.NavigateTo(pageKey: "Login");

            Task.Run(function: async () => { return await _logoutUseCase.ExecuteAsync(); });
        }

        /// <summary>
        /// Gets or sets the files to sync message.
        /// </summary>
        /// <value>The files to sync message.</value>
        public string FilesToSyncMessage
        {
            get => _filesToSyncMessage;
            set
            {
                if (Set(() => FilesToSyncMessage, ref _filesToSyncMessage, value))
                {
                    RaisePropertyChanged(propertyName: "FilesToSyncMessage");
                }
            }
        }

        /// <summary>
        /// Gets the menu application version text.
        /// </summary>
        /// <value>The menu application version text.</value>
        public string MenuAppVersionText
        {
            get
            {
                // Builds other than production also show the endpoint type in front of the
                // version, so test builds can be told apart.
                if (_webService.IsProd())
                {
                    return $"v{_deviceDataService.GetApplicationVersion()}";
                }
                else
                {
                    return $"{_webService.CurrentEndpointType()}   v{_deviceDataService.GetApplicationVersion()}";
                }
            }
        }

        /// <summary>
        /// Changes the password dialog.
        /// </summary>
        private void ChangePasswordDialog()
        {
            // While another operation is running the dialog is not opened.
            if (IsBusy)
            {
                return;
            }

            // Cancel is shown only for users in reset state, and in ChangePassword, cancelling
            // sends them to the login page.
            _dialogService.ShowChangePasswordDialog(oldpasslabel: _localizationService.GetTextFor(id: LocalizationConstants.LC.hint_old_password), newpasslabel: _localizationService.GetTextFor(id: LocalizationConstants.LC.hint_new_password), repeatpasslabel: _localizationService.GetTextFor(id: LocalizationConstants.LC.hint_repeat_password), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), buttonCancelText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_cancel), passwordReset: SessionManager.Session.User.IsReset, afterHideCallbackWithResult: ChangePassword);
        }

        /// <summary>
        /// Saves the profile data.
        /// </summary>
        /// <param name="pName">The name.</param>
        /// <param name="pEmail">The email.</param>
        /// <param name="pPhoneNumber">The phone number.</param>
        /// <param name="pCountry">The country.</param>
        /// <param name="pRegion">The region.</param>
        /// <param name="pRegionCode">The region code.</param>
        /// <param name="pLang">The language.</param>
        /// <returns></returns>
        public async Task SaveProfileData(string pName, string pEmail, string pPhoneNumber, string pCountry, string pRegion,
            string pRegionCode, string pLang)
        {
            string successMessage;

            try
            {
                // A save already in progress makes this call return at once. The finally block
                // still resets IsBusy to false, and that also clears the flag the running save
                // set.
                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;

                // Each setter raises its error message property. Setting the country before the
                // region matters, because the region is checked against the list of regions for
                // the chosen country.
                NameEntry = pName;
                EmailEntry = pEmail;
                PhoneNumberEntry = pPhoneNumber;
                CountryEntry = pCountry;
                RegionEntry = pRegion;

                // Any non-empty error message from the five fields blocks the save, and nothing is
                // sent to the server.
                if (ProfileFilledDataHasErrors)
                {
                    await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.profile_data_has_errors), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                VellabexUserEditProfileViewModel profileChanged;
                try
                {
                    profileChanged = await _webService.SaveUserData(pUserId: SessionManager.Session.User.Id,
                        pName, pEmail, pPhoneNumber, pCountry, pRegionCode, pLang);
                }
                catch (Exception ex)
                {
                    await _dialogService.ShowError(message: ex.Message, buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                var needToRestart = false;
                successMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.profile_data_saved);
                // A language different from the one in the session means the app has to reload in
                // the new language. The check runs before the session culture is overwritten
                // below, or the two would always match.
                if (SessionManager.Session.User.Culture != pLang)
                {
                    needToRestart = true;
                    successMessage = _localizationService.GetTextFor(id: LocalizationConstants.LC.profile_data_update);
                }

                // The session takes the values the server returned, not the ones typed, so any
                // normalisation done by the server shows up in the app.
                SessionManager.Session.User.Nome = profileChanged.Name;
                SessionManager.Session.User.Email = profileChanged.Email;
                SessionManager.Session.User.MobileNumber = profileChanged.PhoneNumber;
                SessionManager.Session.User.Country = profileChanged.Country;
                SessionManager.Session.User.Region = profileChanged.Region;
                SessionManager.Session.User.Culture = profileChanged.Language;
                // The saved event and the language switch wait until the user closes the success
                // dialog. The finally block below may clear IsBusy before that close happens.
                await _dialogService.ShowSuccess(message: successMessage, buttonText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: async () =>
                {
                    ProfileDataSavedEvent?.Invoke(sender: this, e: EventArgs.Empty);

                    // Uses pLang, the value sent, not the language the server returned.
                    if (needToRestart)
                    {
                        await ChangeUserLanguage(pNewLang: pLang);
                    }
                });
                
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Updates the profile photo.
        /// </summary>
        /// <param name="pUserId">The user identifier.</param>
        /// <param name="pBase64Image">The base64 image.</param>
        /// <param name="pMimeType">Type of the mime.</param>
        /// <returns></returns>
        public async Task<bool> UpdateProfilePhoto(string pUserId, string pBase64Image, string pMimeType)
        {
            try
            {
                // A busy view model returns false without calling the server, just as a failed
                // upload does.
                if (IsBusy)
                {
                    return false;
                }

                IsBusy = true;

                var result = await _webService.SaveUserProfilePhoto(pUserId, pBase64Image, pMimeType);

                return result;
            }
            catch (Exception ex)
            {
                await _dialogService.ShowError(message: ex.Message, buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                return false;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="pOldPass">The old pass.</param>
        /// <param name="pNewPass">The new pass.</param>
        /// <param name="pRepeatPass">The repeat pass.</param>
        /// <param name="pCanceled">if set to <c>true</c> [p canceled].</param>
        private async void ChangePassword(string pOldPass, string pNewPass, string pRepeatPass, bool pCanceled)
        {
            // This runs as an async void dialog callback, so an exception not caught inside is not
            // seen by the caller. The finally block always clears IsBusy.
            try
            {
                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;

                OldPassword = pOldPass;
                NewPassword = pNewPass;
                RepNewPassword = pRepeatPass;

                // Cancelling leaves the password dialog for the login page. ChangePasswordDialog
                // only offers Cancel while the user is in reset state.
                if (pCanceled)
                {
                    ClearAndGoToLogin();
                    return;
                }

                if (string.IsNullOrWhiteSpace(value: Username))
                {
                    await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.message_login_empty_username), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                if (string.IsNullOrWhiteSpace(value: OldPassword))
                {
                    await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.message_login_empty_password), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                if (string.IsNullOrWhiteSpace(value: NewPassword))
                {
                    await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.message_login_empty_password), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                if (string.IsNullOrWhiteSpace(value: RepNewPassword))
                {
                    await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.message_login_empty_password), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                if (NewPassword != RepNewPassword)
                {
                    await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.error_different_passwords), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                if (OldPassword == NewPassword)
                {
                    await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.error_equal_passwords), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                // The connectivity check runs after all the local checks, so typing mistakes are
                // reported even when offline.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.message_connect_internet), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                    return;
                }

                Exception exception = null;

                try
                {
                    IsBusy = true;

                    var request = new ResetBasicAuthRequest(pOldPassword: OldPassword, pNewPassword: NewPassword,
                        pConfirmNewPassword: RepNewPassword);

                    var passwordChanged = await _webService.ResetPassword(pRequest: request);

                    // A false result from the server shows the generic error and leaves the user
                    // in reset state.
                    if (!passwordChanged)
                    {
                        await _dialogService.ShowError(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.error_changing_password), buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                        IsBusy = false;
                        return;
                    }

                    // Cleared only after the server confirms the change. While it stays true,
                    // RefreshMenuInfoAsync keeps opening the password dialog.
                    SessionManager.Session.User.IsReset = false;
                }
                catch (Exception ex)
                {
                    exception = ex;
                }

                if (exception != null)
                {
                    await _dialogService.ShowError(message: exception.Message, buttonConfirmText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm), afterHideCallback: null);
                }
                else
                {
                    // The key joins the username and the suffix, so each user on the device has
                    // their own flag. For "ana" the key is "ana_tutorial_seen". The default is
                    // false when no value is stored.
                    var hasTutorialBeenSeen =
                        await _cacheService.Load(key: $"{Username}{TutorialSeenKey}", defaultValue: false);

                    if (hasTutorialBeenSeen)
                    {
                        await _dialogService.ShowSuccess(message: _localizationService.GetTextFor(id: LocalizationConstants.LC.message_password_change_success), buttonText: _localizationService.GetTextFor(id: LocalizationConstants.LC.button_confirm));
                        _navigationService.NavigateTo(pageKey: "EFormListId");
                    }
                    else
                    {
                        // The flag is saved before the tutorial opens, so it shows only once per
                        // user.
                        await _cacheService.Save(key: $"{Username}{TutorialSeenKey}", value: true);
                        _navigationService.NavigateTo(pageKey: "TutorialID");
                    }

                    _navigationService.DismissAll(dismissTwoModal: false);
                }

                // The typed passwords are dropped from the view model once the attempt is over,
                // whether it succeeded or failed.
                OldPassword = null;
                NewPassword = null;
                RepNewPassword = null;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Clears the image cache.
        /// </summary>
        public async Task ClearImageCache()
        {
            await _cacheService.ClearImageCache();
        }

        /// <summary>
        /// Changes the user language.
        /// </summary>
        /// <param name="pNewLang">The new language.</param>
        public async Task ChangeUserLanguage(string pNewLang)
        {
            // The refresh flags are set and the cached forms cleared before the session is saved,
            // so the reload through the splash screen fetches data in the new language.
            SessionManager.Session.OperationsNeedsRefresh = true;
            SessionManager.Session.HistoryLogNeedsRefresh = true;
            SessionManager.EForms = null;

            SessionManager.Session.User.Culture = pNewLang;
            await SessionManager.SaveSession();
            await _cacheService.ClearImageCache();
            // The gateway comes from the container at call time, not from the constructor. Every
            // stored operation is removed, and the shared preference then asks for them to be
            // fetched again.
            var operationGateway = SimpleIoc.Default.GetInstance<IOperationGateway>();
            await operationGateway.RemoveAllOperations();
            _sharedPreferencesService.PutBool(key: "refresh_operations", value: true);
            // Navigation comes last, once the session is saved and the caches are cleared, so the
            // splash screen starts from the new state.
            _navigationService.NavigateTo(pageKey: "SplashScreenId");
        }

        /// <summary>
        ///     Clears the last used page key.
        /// </summary>
        public void ClearLastUsedPageKey()
        {
            _navigationService.LastUsedPageKey = "";
        }

        /// <summary>
        ///     Call this method whenever a page was fully opened (meaning: transition completed).
        /// </summary>
        public override void ViewAppeared()
        {
            // Each time the page appears the busy flag is cleared and the password fields are
            // emptied, so nothing typed carries over between visits.
            base.ViewAppeared();
            IsBusy = false;
            OldPassword = "";
            NewPassword = "";
            RepNewPassword = "";
        }

        /// <summary>
        /// Updates the pending messages.
        /// </summary>
        private void UpdatePendingMessages()
        {
            // Counting runs off the calling thread; FilesToSyncMessage is set from that task, so
            // its change notification is raised there too. An empty message means nothing is
            // pending, and CanSwitchUser reads that as free to switch.
            Task.Factory.StartNew(function: async () =>
            {
                var count = await SubmissionManager.FilesToSyncCount();

                var message = "";
                // With zero pending records the message stays empty, so no text shows and
                // switching user is allowed. The network hint is only appended when there is a
                // count to report.
                if (count > 0)
                {
                    message = _localizationService.GetTextFor(id: LocalizationConstants.LC.pending_records_messages,
                        count: count);
                    // The network hint goes on its own line under the count, and only while the
                    // device reports no connection.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        message += "\n" +
                                   _localizationService.GetTextFor(
                                       id: LocalizationConstants.LC.please_connect_to_a_network);
                    }
                }

                FilesToSyncMessage = message;
            });
        }

        /// <summary>
        /// Toggles the push notifications on device.
        /// </summary>
        /// <param name="pIsEnabled">if set to <c>true</c> [p is enabled].</param>
        public async void TogglePushNotificationsOnDevice(bool pIsEnabled)
        {
            // The preference key is scoped by user name. For "ana" it is
            // "ana|LocalPushNotificationsEnabled". The same value is then stored on the session
            // and saved.
            _sharedPreferencesService.PutBool($"{SessionManager.Session.User.UserName}|LocalPushNotificationsEnabled",
                pIsEnabled);
            SessionManager.Session.NotificationsEnabled = pIsEnabled;
            await SessionManager.SaveSession();
        }
    }
}
