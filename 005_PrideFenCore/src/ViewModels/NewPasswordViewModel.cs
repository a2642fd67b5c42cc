/*
 * Drives the change-password screen. The user enters the old password and the new one twice.
 * ChangePasswordCommand validates the fields locally, checks connectivity and sends a reset
 * request through the web service. On success it routes to the eForm list or, on the user's first
 * visit, to the tutorial. ExitWithoutConfirmationCommand leaves the screen and logs out while the
 * session user is still flagged for reset. Both commands share the IsBusy flag, which ViewAppeared
 * clears together with the password fields.
 */
using System;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Managers;
using Plugin.Connectivity;
using PrideFen.Core.Services;
using System.Threading.Tasks;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Login.Models;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Helpers;

namespace PrideFen.Core.ViewModels
{
	[Preserve(AllMembers = true)]
	public class NewPasswordViewModel : XViewModel
	{
		/// <summary>
		/// Suffix appended to the username to build a per-user cache key; for user "user1" the key
		/// is "user1_tutorial_seen".
		/// </summary>
		private const string TutorialSeenKey = "_tutorial_seen";
		private string _username;
		private string _oldPassword;
		private string _newPassword;
		private string _repNewPassword;
		private bool _isBusy;

		private RelayCommand _changePasswordCommand;
		private RelayCommand _exitWithoutConfirmationCommand;
		private readonly IXNavigationService _navigationService;
		private readonly IDeviceDataService _deviceDataService;
		private readonly IXDialogService _dialogService;
		private readonly IWebService _webService;
		private readonly ILocalizationService _localizationService;
		private readonly ICacheService _cacheService;
		private readonly IUseCase<LogoutResponse> _logoutUseCase;

		public override bool TrackTime => false;

		public String Username
		{
			get
			{
				return _username;
			}
			set
			{
				// Set returns true only when the value changed, so the extra notification fires
				// only on real changes.
				if (Set(() => Username, ref _username, value))
				{
					RaisePropertyChanged(nameof(Username));
				}
			}
		}

		public String OldPassword
		{
			get
			{
				return _oldPassword;
			}
			set
			{
				if (Set(() => OldPassword, ref _oldPassword, value))
				{
					RaisePropertyChanged(nameof(OldPassword));
				}
			}
		}

		public String NewPassword
		{
			get
			{
				return _newPassword;
			}
			set
			{
				if (Set(() => NewPassword, ref _newPassword, value))
				{
					RaisePropertyChanged(nameof(NewPassword));
				}
			}
		}
		public String RepNewPassword
		{
			get
			{
				return _repNewPassword;
			}
			set
			{
				if (Set(() => RepNewPassword, ref _repNewPassword, value))
				{
					RaisePropertyChanged(nameof(RepNewPassword));
				}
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
				if (Set(() => IsBusy, ref _isBusy, value))
				{
					RaisePropertyChanged(nameof(IsBusy));
				}
			}
		}

		public RelayCommand ChangePasswordCommand
		{
			get
			{
				// Created once, on first access; CanResetPassword makes the command unavailable
				// while IsBusy is true.
				return _changePasswordCommand ?? (_changePasswordCommand = new RelayCommand(async () => await ChangePassword(), CanResetPassword));
			}
		}

		public RelayCommand ExitWithoutConfirmationCommand 
		{
			get
			{
				// Uses the same busy check as the change command.
				return _exitWithoutConfirmationCommand ?? (_exitWithoutConfirmationCommand = new RelayCommand(async () => await ExitWithoutConfirmation(), CanResetPassword));
			}		
		}

		public ILocalizationService Localization
		{
			get
			{
				return _localizationService;
			}
		}

		public NewPasswordViewModel(IXNavigationService navigationService, IDeviceDataService deviceDataService, 
			IXDialogService dialogService, IWebService webService, ILocalizationService localizationService, ICacheService cacheService, IUseCase<LogoutResponse> pLogout)
		{
			_navigationService = navigationService;
			_deviceDataService = deviceDataService;
			_dialogService = dialogService;
			_webService = webService;
			_localizationService = localizationService;
			_cacheService = cacheService;
			_logoutUseCase = pLogout;
			// Reads the user from the current session, so a session must exist before this view
			// model is built.
			Username = SessionManager.Session.User.UserName;
		}

		private bool CanResetPassword()
		{
			return !_isBusy;
		}

		private async Task ChangePassword()
		{
			// Checks run in a fixed order and stop at the first failure; the four empty-field
			// checks share one message key.
			if (String.IsNullOrWhiteSpace(Username))
			{
				await _dialogService.ShowError(_localizationService.GetTextFor("message_login_empty_password"), _localizationService.GetTextFor("button_confirm"), null);
				return;
			}
			if (String.IsNullOrWhiteSpace(OldPassword))
			{
				await _dialogService.ShowError(_localizationService.GetTextFor("message_login_empty_password"), _localizationService.GetTextFor("button_confirm"), null);
				return;
			}
			if (String.IsNullOrWhiteSpace(NewPassword))
			{
				await _dialogService.ShowError(_localizationService.GetTextFor("message_login_empty_password"), _localizationService.GetTextFor("button_confirm"), null);
				return;
			}
			if (String.IsNullOrWhiteSpace(RepNewPassword))
			{
				await _dialogService.ShowError(_localizationService.GetTextFor("message_login_empty_password"), _localizationService.GetTextFor("button_confirm"), null);
				return;
			}
			// The repeated password must match exactly; for example "abc" and "abc " differ.
			if (NewPassword != RepNewPassword)
			{
				await _dialogService.ShowError(_localizationService.GetTextFor("error_different_passwords"), _localizationService.GetTextFor("button_confirm"), null);
				return;
			}
			// A new password equal to the old one is refused before any network call.
			if (OldPassword == NewPassword)
			{
				await _dialogService.ShowError(_localizationService.GetTextFor("error_equal_passwords"), _localizationService.GetTextFor("button_confirm"), null);
				return;
			}
			// Connectivity is checked last, after every local check, so no request is sent while
			// offline.
			if (!CrossConnectivity.Current.IsConnected)
			{
				await _dialogService.ShowError(_localizationService.GetTextFor("message_connect_internet"), _localizationService.GetTextFor("button_confirm"), null);
				return;
			}

			Exception resetException = null;

			try
			{
				IsBusy = true;
				ResetBasicAuthRequest request = new ResetBasicAuthRequest(OldPassword, NewPassword, RepNewPassword);
				bool res = await _webService.ResetPassword(request);
				// On a false result the method returns here and leaves the typed passwords in
				// place, so the user can retry.
				if (!res)
				{
					await _dialogService.ShowError(_localizationService.GetTextFor("error_changing_password"), _localizationService.GetTextFor("button_confirm"), null);
					IsBusy = false;
					return;
				}
				else
				{
					// Clearing IsReset marks the forced reset as done, so ExitWithoutConfirmation
					// no longer logs the user out.
					SessionManager.Session.User.IsReset = false;
				}
			}
			catch (Exception e)
			{
				// The exception is kept and shown after the try block, so the password fields are
				// still cleared and IsBusy is reset.
				resetException = e;
			}

			if (resetException != null)
			{
				await _dialogService.ShowError(resetException.Message, _localizationService.GetTextFor("button_confirm"), null);
			}
			else
			{
				// Defaults to false when nothing is cached, so the first successful change leads
				// to the tutorial.
				bool tutorialSeen = await _cacheService.Load(String.Format("{0}{1}", Username, TutorialSeenKey), false);

				if (tutorialSeen)
				{
					_navigationService.NavigateTo("EFormListId");
				}
				else
				{
					await _cacheService.Save(String.Format("{0}{1}", Username, TutorialSeenKey), true);
					_navigationService.NavigateTo("TutorialID");
				}
				// Runs after NavigateTo in both branches.
				_navigationService.DismissAll(false);
			}

			// Cleared on both the success path and the exception path.
			OldPassword = null;
			NewPassword = null;
			RepNewPassword = null;

			IsBusy = false;
		}

		private async Task ExitWithoutConfirmation()
		{
			IsBusy = true;
			// IsReset still being true means the forced password change was not completed, so the
			// session is ended and the user is told.
			if (SessionManager.Session.User.IsReset)
			{
				SessionManager.Logout();
				await _logoutUseCase.ExecuteAsync();
				await _dialogService.ShowError(_localizationService.GetTextFor("error_changing_password"), _localizationService.GetTextFor("button_confirm"), null);
			}
			_navigationService.DismissAll(false);
			IsBusy = false;
		}

		public override void ViewAppeared()
		{
			base.ViewAppeared();
			IsBusy = false;
			// Reset each time the view shows, so passwords typed earlier do not persist.
			OldPassword = "";
			NewPassword = "";
			RepNewPassword = "";
		}
	}
}
