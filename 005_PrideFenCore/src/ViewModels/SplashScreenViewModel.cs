/*
 * Decides where the app goes after the splash screen. When the view appears, a background task
 * loads the stored session. If the session is valid and the device is online but the session is
 * not yet updated, the update use case refreshes it first. The task then loads the device
 * environment and the user's language before navigating to the e-form list. An invalid session or
 * any exception in the try block loads the system language and navigates to Login instead.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Managers;
using Plugin.Connectivity;
using Xamarin.Forms;
using PrideFen.Core.Services.Interfaces;
using System.Threading.Tasks;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Login.Models;

namespace PrideFen.Core.ViewModels
{
    [Preserve(AllMembers = true)]
    public class SplashScreenViewModel : XViewModel
    {
        private string _loadingMessage;
        private bool _loadingSplash;
        private bool _isBusy;

        private readonly IWebService _webService;
        private readonly IDeviceDataService _deviceDataService;
        private readonly IXNavigationService _navigationService;
        private readonly ILocalizationService _localizationService;
        private readonly IUseCase<LoginResponse> _updateUseCase;


        public override bool TrackTime => false;
        public string LoadingMessage
        {
            get { return _loadingMessage; }
            set
            {
                if (Set(() => LoadingMessage, ref _loadingMessage, value))
                {
                    RaisePropertyChanged("LoadingMessage");
                }
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (Set(() => IsBusy, ref _isBusy, value))
                    RaisePropertyChanged("IsBusy");
            }
        }

        public SplashScreenViewModel(IWebService webService, IXNavigationService navigationService, ILocalizationService localizationService, IDeviceDataService deviceDataServiceService, IUseCase<LoginResponse> pUpdateSession) : base(null, null)
        {
            _webService = webService;
            _navigationService = navigationService;
            _localizationService = localizationService;
            _deviceDataService = deviceDataServiceService;
            IsBusy = true;
            _updateUseCase = pUpdateSession;
        }
        /// <summary>
        /// The _loadingSplash flag stays true for the whole attempt plus a 5-second delay. If the
        /// view appears again during that window, this call only clears the flag and skips starting
        /// a second login.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            if (_loadingSplash)
            {
                _loadingSplash = false;
                return;
            }
            // Runs on a thread-pool thread, so the flag is written off the UI thread and
            // ViewAppeared returns right away.
            Task.Run(async () =>
            {
                _loadingSplash = true;
                await TryLogin();
                await Task.Delay(5000);
                _loadingSplash = false;
            });

        }

        private async Task TryLogin()
        {
            await SessionManager.LoadSession();
            try
            {
                if (SessionManager.IsSessionValid())
                {
                    if (!SessionManager.IsSessionUpdated() && CrossConnectivity.Current.IsConnected)
                    {
                        try
                        {
                            // The response is discarded. Any exception here is rethrown to the
                            // outer catch, which sends the user to Login.
                            var loginResponse = await _updateUseCase.ExecuteAsync();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }


                    }
                    // ContinueWith runs whether the inner task succeeds or faults. Navigation to
                    // EFormListId therefore happens even if loading the environment or the
                    // language fails, and that failure does not reach the catch below.
                    await Task.Run(async () =>
                    {

                        var environment = await _deviceDataService.GetCurrentEnvironment();
                        SessionManager.CurrentEnviroment = environment;
                        var language = SessionManager.Session.User.Culture;

                        await _localizationService.LoadLanguage(language);

                    }).ContinueWith(cont => _navigationService.NavigateTo("EFormListId"));
                }
                else
                {
                    // An invalid session is thrown as a plain exception so that it shares the
                    // Login fallback in the catch block.
                    throw new Exception();
                }
            }
            catch(Exception ex)
            {
                // There is no usable user culture here, so the device's system language is loaded
                // before showing Login.
                await _localizationService.LoadLanguage(_localizationService.GetSystemLanguage());
                _navigationService.NavigateTo("Login");
            }
        }
    }
}
