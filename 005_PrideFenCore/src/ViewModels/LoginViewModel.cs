/*
 * Drives the login screen. It checks the entered fields and connectivity, then runs one of three
 * login use cases: username and password, a requested token with a new password, or an external
 * provider token. On success it loads the user's language and notification preferences, clears the
 * image cache and navigates to the form list. Each flow reads success from both the use case
 * response and the shared SessionManager session, and turns failures into dialogs chosen by
 * exception type. IsBusy is set around network work and gates both commands through CanLogin. A
 * basic login for a user flagged for reset detours through a change-password dialog whose callback
 * finishes the login.
 */
using System;
using GalaSoft.MvvmLight.Command;

#region

using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Managers;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PCLStorage;
using Plugin.Connectivity;
using Plugin.DeviceInfo;
using Xamarin;
using LocalizationConstants;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Login.Models;
#endregion

namespace PrideFen.Core.ViewModels
{
    /// <summary>
    /// Keeps all members from being stripped by the Xamarin linker, so members reached only through
    /// bindings survive.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LoginViewModel : XViewModel
    {
        private const string TutorialSeenKey = "_tutorial_seen";

        private int _loginAttempts;

        #region Properties

        private string _username;
        private string _password;
        private bool _isBusy;

        private RelayCommand _loginCommand;
        private RelayCommand _loginWithNewPassCommand;

        private readonly IBackgroundService _backgroundService;
        private readonly IXNavigationService _navigationService;
        private readonly IDeviceDataService _deviceDataService;
        private readonly IXDialogService _dialogService;
        private readonly IWebService _webService;
        private readonly ILocalizationService _localizationService;
        private readonly ICacheService _cacheService;

        private readonly IUseCase<BasicLoginRequest, LoginResponse> _basicLoginUseCase;
        private readonly IUseCase<TokenLoginRequest, LoginResponse> _tokenLoginUseCase;
        private readonly IUseCase<ProviderLoginRequest, LoginResponse> _providerLoginUseCase;

        /// <summary>
        /// Returns false, so the ViewAppeared and ViewDisappeared logic in XViewModel starts and
        /// stops no time tracking for this screen.
        /// </summary>
        public override bool TrackTime
        {
            get
            {
                return false;
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                // Set stores the value and returns true only when it differs from the old one, so
                // the extra change notice is sent only on a real change.
                if (Set(() => Username, ref _username, value)) RaisePropertyChanged(() => Username);
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (Set(() => Password, ref _password, value)) RaisePropertyChanged(() => Password);
            }
        }

        /// <summary>
        /// Username for the token flow, kept apart from Username; SendTokenToUsername requests the
        /// token for it and LoginWithNewPassword sends it with the token.
        /// </summary>
        public string TempUsername { get; set; }

        public string NewPassConfirm { get; set; }

        public string NewPass { get; set; }

        public string InputToken { get; set; }

        /// <summary>
        /// Token lifetime in milliseconds as returned by GetPincode; set only when
        /// SendTokenToUsername gets a non-null result.
        /// </summary>
        public long ExpirationTimer { get; set; }

        /// <summary>
        /// Set true while a request runs; CanLogin reads the backing field, so both commands report
        /// they cannot execute while busy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                if (Set(() => IsBusy, ref _isBusy, value)) RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Created on first read and reused; the async lambda makes execution fire-and-forget, so
        /// errors have to be handled inside Login, and CanLogin answers whether the command can
        /// run.
        /// </summary>
        public RelayCommand LoginCommand =>

                _loginCommand
               ?? (_loginCommand = new RelayCommand(
                    async () => await Login(),
                    CanLogin));

        /// <summary>
        /// Same lazy pattern as LoginCommand, running the token-and-new-password flow under the
        /// same busy check.
        /// </summary>
        public RelayCommand LoginWithNewPassCommand =>

                _loginWithNewPassCommand
               ?? (_loginWithNewPassCommand = new RelayCommand(
                    async () => await LoginWithNewPassword(),
                    CanLogin));

        #endregion

        #region Constructors
        /// <summary>
        /// The three use cases map one-to-one to the basic, token and provider login flows.
        /// </summary>
        public LoginViewModel(IBackgroundService backgroundService, IXNavigationService navigationService, IDeviceDataService deviceDataService,
            IXDialogService dialogService, IWebService webService, ILocalizationService localizationService, ICacheService cacheService, IUseCase<BasicLoginRequest, LoginResponse> pBasicLoginUseCase, IUseCase<TokenLoginRequest, LoginResponse> pTokenLoginUseCase, IUseCase<ProviderLoginRequest, LoginResponse> pProviderLoginUserCase)
        {
            _backgroundService = backgroundService;
            _navigationService = navigationService;
            _deviceDataService = deviceDataService;
            _dialogService = dialogService;
            _webService = webService;
            _localizationService = localizationService;
            _cacheService = cacheService;
            _loginAttempts = 0;
            _basicLoginUseCase = pBasicLoginUseCase;
            _tokenLoginUseCase = pTokenLoginUseCase;
            _providerLoginUseCase = pProviderLoginUserCase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the busy flag matters here; empty fields are caught later inside each flow.
        /// </summary>
        private bool CanLogin()
        {
            return !_isBusy;
        }

        /// <summary>
        /// Username, password and connectivity are each checked before IsBusy is set, so a failed
        /// check shows one dialog and leaves the busy state untouched.
        /// </summary>
        private async Task Login()
        {
            if (string.IsNullOrWhiteSpace(Username))
            {
                await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_username), _localizationService.GetTextFor(LC.button_confirm), null);
                return;
            }
            if (string.IsNullOrWhiteSpace(Password))
            {
                await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_password), _localizationService.GetTextFor(LC.button_confirm), null);
                return;
            }
            if (!CrossConnectivity.Current.IsConnected)
            {
                await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_connect_internet), _localizationService.GetTextFor(LC.button_confirm), null);
                return;
            }
            try
            {
                IsBusy = true;

                var loginResponse = await _basicLoginUseCase.ExecuteAsync(new BasicLoginRequest(Username, Password));
                // A login counts only when a session exists, is valid and the response reports
                // success; any other case throws so the catch below picks the dialog, preferring
                // the use case's own error over a generic localized message.
                if (SessionManager.Session == null || !SessionManager.IsSessionValid() || !loginResponse.Result)
                {
                    if (loginResponse.Error != null)
                        throw loginResponse.Error;
                    throw new Exception(_localizationService.GetTextFor(LC.message_login_error));
                }
                // A user flagged for reset gets no navigation here: the busy flag is cleared first
                // so the IsBusy guard in ChangePassword does not bail out, and that callback
                // finishes the login.
                if (SessionManager.Session.User.IsReset)
                {
                    IsBusy = false;
                    await ChangePasswordDialogAsync();
                    return;
                }
                // Done before navigation so the user's culture is loaded when the form list opens.
                await _localizationService.LoadLanguage(SessionManager.Session?.User.Culture);
                SessionManager.LoadSavedNotificationsPreferenceIntoSession();
            }
            catch (Exception e)
            {
                // Dispatches on exception type: telephony validation errors show the helpdesk
                // number, version errors offer the update download, access denied shows its
                // message without reporting, and anything else is reported to Insights as an error
                // before its message is shown.
                if (e is TelephonyDataValidationException)
                {
                    await _dialogService.ShowError(
                        ((TelephonyDataValidationException)e).Message,
                        ((TelephonyDataValidationException)e).HelpdeskNumber,
                        _localizationService.GetTextFor(LC.error_webservice_helpdesk),
                        _localizationService.GetTextFor(LC.button_confirm));
                }
                else if (e is VersionValidationException)
                {
                    var versionEx = (VersionValidationException)e;
                    // A direct link opens a locking dialog whose action starts the download;
                    // otherwise an error dialog offers an update button that starts the same
                    // download.
                    if (versionEx.UrlIsDirectLink)
                    {
                        await _dialogService.ShowAppUpdateDialogWithLock(
                            _localizationService.GetTextFor(LC.message_wait_for_apk_download_dialog), //content
                            _localizationService.GetTextFor(LC.button_cancel),
                            () => _backgroundService.DownloadNewApk(versionEx.UrlLink,
                                versionEx.UrlIsDirectLink));
                    }
                    else
                    {
                        await _dialogService.ShowError(
                        e.Message,
                        _localizationService.GetTextFor(LC.button_update),
                        () => _backgroundService.DownloadNewApk(versionEx.UrlLink,
                            versionEx.UrlIsDirectLink));
                    }

                }
                else if (e is AccessDeniedException)
                {
                    await _dialogService.ShowError(
                        e.Message,
                        _localizationService.GetTextFor(LC.button_confirm), null);
                }
                else
                {
                    Insights.Report(e, Insights.Severity.Error);
                    await _dialogService.ShowError(e.Message, _localizationService.GetTextFor(LC.button_confirm), null);
                }
                // Every failure path clears the busy flag and returns, so the fields keep their
                // values for another try.
                IsBusy = false;
                return;
            }
            // Credentials are cleared only after a successful login, before the image cache is
            // wiped and the form list opened.
            Username = "";
            Password = "";
            await _cacheService.ClearImageCache();
            _navigationService.NavigateTo("EFormListId");
            IsBusy = false;
        }

        /// <summary>
        /// Checks the token, new password and confirmation for blanks and then for an exact,
        /// case-sensitive match before any request; each failure shows one dialog and leaves IsBusy
        /// unchanged.
        /// </summary>
        private async Task LoginWithNewPassword()
        {
            if (string.IsNullOrWhiteSpace(InputToken))
            {
                await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_pincode), _localizationService.GetTextFor(LC.button_confirm), null);
                return;
            }
            if (string.IsNullOrWhiteSpace(NewPass))
            {
                await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_newpass), _localizationService.GetTextFor(LC.button_confirm), null);
                return;
            }
            if (string.IsNullOrWhiteSpace(NewPassConfirm))
            {
                await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_newpassconfirm), _localizationService.GetTextFor(LC.button_confirm), null);
                return;
            }
            if (!NewPass.Equals(NewPassConfirm))
            {
                await _dialogService.ShowError(_localizationService.GetTextFor(LC.error_different_passwords), _localizationService.GetTextFor(LC.button_confirm), null);
                return;
            }
            try
            {
                IsBusy = true;

                // Uses TempUsername, not Username, paired with the token and the new password.
                var loginResponse = await _tokenLoginUseCase.ExecuteAsync(new TokenLoginRequest(TempUsername, InputToken, NewPass));

                if (SessionManager.Session == null || !SessionManager.IsSessionValid() || !loginResponse.Result)
                {
                    if (loginResponse.Error != null)
                        throw loginResponse.Error;
                    throw new Exception(_localizationService.GetTextFor(LC.message_login_error));
                }

                await _localizationService.LoadLanguage(SessionManager.Session.User.Culture);
                SessionManager.LoadSavedNotificationsPreferenceIntoSession();
            }
            catch (Exception e)
            {
                // Same dispatch as in Login except that there is no AccessDeniedException branch,
                // so such an error here is reported to Insights and shown by the last branch.
                if (e is TelephonyDataValidationException)
                {
                    await _dialogService.ShowError(
                        ((TelephonyDataValidationException)e).Message,
                        ((TelephonyDataValidationException)e).HelpdeskNumber,
                        _localizationService.GetTextFor(LC.error_webservice_helpdesk),
                        _localizationService.GetTextFor(LC.button_confirm));
                }
                else if (e is VersionValidationException)
                {

                    var versionEx = (VersionValidationException)e;

                    if (versionEx.UrlIsDirectLink)
                    {
                        await _dialogService.ShowAppUpdateDialogWithLock(
                            _localizationService.GetTextFor(LC.message_wait_for_apk_download_dialog), //content
                            _localizationService.GetTextFor(LC.button_cancel),
                            async () => _backgroundService.DownloadNewApk(versionEx.UrlLink,
                                versionEx.UrlIsDirectLink));
                    }
                    else
                    {
                        await _dialogService.ShowError(
                        e.Message,
                        _localizationService.GetTextFor(LC.button_update),
                        async () => _backgroundService.DownloadNewApk(versionEx.UrlLink,
                            versionEx.UrlIsDirectLink));
                    }
                }
                else
                {
                    Insights.Report(e, Insights.Severity.Error);
                    await _dialogService.ShowError(e.Message, _localizationService.GetTextFor(LC.button_confirm), null);
                }
                // Raises a change notice named restart_timer, which matches no property of this
                // class, so only a listener checking for that exact name reacts; it is sent after
                // any failed request in this flow.
                RaisePropertyChanged("restart_timer");
                IsBusy = false;
                return;
            }
            // Unlike Login, this success path leaves Username and Password as they are.
            await _cacheService.ClearImageCache();
            _navigationService.NavigateTo("EFormListId");
            IsBusy = false;
        }


        /// <summary>
        /// Returns true only when the web service gives back a non-null expiration; a blank
        /// TempUsername, a null result or an exception returns false.
        /// </summary>
        public async Task<bool> SendTokenToUsername()
        {

            if (string.IsNullOrWhiteSpace(TempUsername))
            {
                await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_username), _localizationService.GetTextFor(LC.button_confirm), null);
                return false;
            }

            try
            {
                IsBusy = true;
                // The device language is sent along with the username.
                var language = _deviceDataService.GetLanguage();
                var expirationTime = await _webService.GetPincode(TempUsername, language);

                if (expirationTime != null)
                {
                    // Convert.ToInt64 turns the result into a lifetime in milliseconds; a value
                    // that cannot convert throws and lands in the catch below.
                    ExpirationTimer = Convert.ToInt64(expirationTime);

                    // Example: 150000 ms gives TotalMinutes 2.5, truncated to 2, and Seconds 30,
                    // so the text is 02:30; minutes are not wrapped into hours, so 3600000 ms
                    // shows 60:00.
                    var time = TimeSpan.FromMilliseconds(ExpirationTimer);

                    string expirationTimerString = ((int)time.TotalMinutes).ToString("00")
                        + ":" + time.Seconds.ToString("00");

                    // The two localized texts are joined with a pair of HTML line breaks and the
                    // timer string fills the format placeholder; the call is not awaited, so the
                    // method goes on to return true without waiting on it.
                    _dialogService.ShowMessage(string.Format(_localizationService.GetTextFor(LC.token_sent_via_sms) + "<br /><br />" + _localizationService.GetTextFor(LC.token_expiration), expirationTimerString), _localizationService.GetTextFor(LC.button_confirm), null);

                    IsBusy = false;
                    return true;
                }
            }
            catch (Exception e)
            {
                // Errors here are shown and then reported as warnings, not as errors like in the
                // login flows.
                await _dialogService.ShowError(e.Message, _localizationService.GetTextFor(LC.button_confirm), null);
                Insights.Report(e, Insights.Severity.Warning);
            }


            IsBusy = false;
            return false;
        }

        /// <summary>
        /// Autenticar utilizando um provedor como Google, Facebook, etc.
        /// </summary>
        /// <param name="pGoogleToken">Token de acesso.</param>
        /// <param name="clientId">Client Id</param>
        public async void LoginWithServiceProvider(string pGoogleToken, string clientId)
        {
            // Being async void, callers cannot await this or catch its exceptions; the outcome
            // shows only through IsBusy, dialogs and navigation.
            try
            {
                IsBusy = true;

                // The request takes the client id first and the token second, the reverse of this
                // method's parameter order.
                var loginResponse = await _providerLoginUseCase.ExecuteAsync(new ProviderLoginRequest(clientId, pGoogleToken));

                if (SessionManager.Session == null || !SessionManager.IsSessionValid() || !loginResponse.Result)
                {
                    if (loginResponse.Error != null)
                        throw loginResponse.Error;
                    throw new Exception(_localizationService.GetTextFor(LC.message_login_error));
                }

                await _localizationService.LoadLanguage(SessionManager.Session.User.Culture);
                SessionManager.LoadSavedNotificationsPreferenceIntoSession();
            }
            catch (Exception e)
            {
                // Same dispatch as LoginWithNewPassword, with no AccessDeniedException branch.
                if (e is TelephonyDataValidationException)
                {
                    await _dialogService.ShowError(
                        ((TelephonyDataValidationException)e).Message,
                        ((TelephonyDataValidationException)e).HelpdeskNumber,
                        _localizationService.GetTextFor(LC.error_webservice_helpdesk),
                        _localizationService.GetTextFor(LC.button_confirm));
                }
                else if (e is VersionValidationException)
                {

                    var versionEx = (VersionValidationException)e;

                    if (versionEx.UrlIsDirectLink)
                    {
                        await _dialogService.ShowAppUpdateDialogWithLock(
                            _localizationService.GetTextFor(LC.message_wait_for_apk_download_dialog), //content
                            _localizationService.GetTextFor(LC.button_cancel),
                            async () => _backgroundService.DownloadNewApk(versionEx.UrlLink,
                                versionEx.UrlIsDirectLink));
                    }
                    else
                    {
                        await _dialogService.ShowError(
                        e.Message,
                        _localizationService.GetTextFor(LC.button_update),
                        async () => _backgroundService.DownloadNewApk(versionEx.UrlLink,
                            versionEx.UrlIsDirectLink));
                    }
                }
                else
                {
                    Insights.Report(e, Insights.Severity.Error);
                    await _dialogService.ShowError(e.Message, _localizationService.GetTextFor(LC.button_confirm), null);
                }
                IsBusy = false;
                return;
            }
            // Like the token flow, success here does not clear Username or Password.
            await _cacheService.ClearImageCache();
            _navigationService.NavigateTo("EFormListId");
            IsBusy = false;
        }

        /// <summary>
        /// Gives outside callers the same localization service the flows use.
        /// </summary>
        public ILocalizationService Localization
        {
            get
            {
                return _localizationService;
            }
        }

        /// <summary>
        /// Runs base tracking first, which does nothing here because TrackTime is false, then
        /// clears IsBusy so CanLogin returns true again even if a flow left the flag set.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            IsBusy = false;
        }

        /// <summary>
        /// Passes IsReset to the dialog, with ChangePassword as the callback that receives the
        /// three entered passwords and whether the user cancelled.
        /// </summary>
        private async Task ChangePasswordDialogAsync()
        {
            await _dialogService.ShowChangePasswordDialog(_localizationService.GetTextFor(LC.hint_old_password), _localizationService.GetTextFor(LC.hint_new_password), _localizationService.GetTextFor(LC.hint_repeat_password), 
                _localizationService.GetTextFor(LC.button_confirm), _localizationService.GetTextFor(LC.button_cancel), SessionManager.Session.User.IsReset, ChangePassword);
        }

        /// <summary>
        /// Callback from the change-password dialog; the outer finally clears IsBusy on every exit,
        /// including each early return below.
        /// </summary>
        private async void ChangePassword(string oldPassword, string newPassword, string repNewPassword, bool pCanceled)
        {
            try
            {
                // Ignores a second submission while one is still running.
                if (IsBusy) return;

                IsBusy = true;

                /* CANCEL BUTTON */
                if (pCanceled)
                {
                    // Cancelling drops the session, so the login that led to this dialog is
                    // discarded.
                    SessionManager.Session = null;
                    return;
                }

                // Username is still the value typed on the login form, since Login clears it only
                // after a successful login.
                if (string.IsNullOrWhiteSpace(Username))
                {
                    await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_username), _localizationService.GetTextFor(LC.button_confirm), null);
                    return;
                }

                if (string.IsNullOrWhiteSpace(oldPassword))
                {
                    await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_password), _localizationService.GetTextFor(LC.button_confirm), null);
                    return;
                }

                if (string.IsNullOrWhiteSpace(newPassword))
                {
                    await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_password), _localizationService.GetTextFor(LC.button_confirm), null);
                    return;
                }
                if (string.IsNullOrWhiteSpace(repNewPassword))
                {
                    await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_login_empty_password), _localizationService.GetTextFor(LC.button_confirm), null);
                    return;
                }

                if (newPassword != repNewPassword)
                {
                    await _dialogService.ShowError(_localizationService.GetTextFor(LC.error_different_passwords), _localizationService.GetTextFor(LC.button_confirm), null);
                    return;
                }

                // The new password must differ from the old one: old abc, new abc, repeat abc
                // passes the match check above and fails here.
                if (oldPassword == newPassword)
                {
                    await _dialogService.ShowError(_localizationService.GetTextFor(LC.error_equal_passwords), _localizationService.GetTextFor(LC.button_confirm), null);
                    return;
                }

                if (!CrossConnectivity.Current.IsConnected)
                {
                    await _dialogService.ShowError(_localizationService.GetTextFor(LC.message_connect_internet), _localizationService.GetTextFor(LC.button_confirm), null);
                    return;
                }

                // Any exception from the request is kept and shown after the try, so its dialog is
                // awaited outside the catch.
                Exception exex = null;
                try
                {
                    IsBusy = true;

                    var request = new ResetBasicAuthRequest(oldPassword, newPassword, repNewPassword
                        );

                    var response = await _webService.ResetPassword(request);

                    // A false response shows the generic change error; IsBusy is cleared here and
                    // again by the outer finally.
                    if (!response)
                    {
                        await _dialogService.ShowError(_localizationService.GetTextFor(LC.error_changing_password), _localizationService.GetTextFor(LC.button_confirm), null);
                        IsBusy = false;
                        return;

                    }

                    // Clears the reset flag on the shared session once the change has succeeded.
                    SessionManager.Session.User.IsReset = false;


                }
                catch (Exception ex)
                {
                    exex = ex;
                }

                if (exex != null)
                {
                    await _dialogService.ShowError(exex.Message, _localizationService.GetTextFor(LC.button_confirm), null);
                    return;
                }

                // From here the steps match the end of a normal login: success dialog, language,
                // notification preferences, cleared fields, cleared image cache and navigation.
                await _dialogService.ShowSuccess(_localizationService.GetTextFor(LC.message_password_change_success), _localizationService.GetTextFor(LC.button_confirm), null);
                await _localizationService.LoadLanguage(SessionManager.Session?.User.Culture);
                SessionManager.LoadSavedNotificationsPreferenceIntoSession();

                Username = "";
                Password = "";
                await _cacheService.ClearImageCache();

                _navigationService.NavigateTo("EFormListId");

            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion
    }
}
