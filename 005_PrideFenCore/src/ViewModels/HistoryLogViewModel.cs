/*
 * Loads and shows the submission history for one chart point the user picked, and filters it by
 * text. Each time the view appears, RefreshHistoryDate runs RefreshHistoryLogData. That method
 * reads SelectedChartEntry and fetches entries, from SubmissionManager for the pending status or
 * from the web service for any other. It then fills HistoryLog, the header labels,
 * HistoryLogDataList and CurrentSearchResults. Search narrows CurrentSearchResults from
 * HistoryLogDataList, and CleanProperties empties the lists and labels when the view disappears.
 * SelectedChartEntry must be set before the view appears, or the refresh ends in the error dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PrideFen.Core.Gateways.Models.History;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Services.Interfaces;

namespace PrideFen.Core.ViewModels
{
	/// <summary>
	/// Carries the chart, endpoint, status text and process name that RefreshHistoryLogData turns
	/// into a request and into the header labels.
	/// </summary>
	public class SelectedChartEntry
	{
		public HistoryChartEntry Chart;
		public HistoryChartCountEntry EndPoint;
		public string Status;
		public string ProcessName;

		public SelectedChartEntry(HistoryChartEntry pChart, HistoryChartCountEntry pEndPoint, string pStatus, string pSelectedProcess)
		{
			Chart = pChart;
			EndPoint = pEndPoint;
			Status = pStatus;
			ProcessName = pSelectedProcess;
		}
	}


	[Preserve(AllMembers = true)]
	public class HistoryLogViewModel : XViewModel
	{
        readonly ICacheService _cacheService;
		readonly IDeviceDataService _deviceDataService;
		readonly IXDialogService _dialogService;
        readonly IXNavigationService _navigationService;
        readonly IWebService _webService;
        ObservableCollection<HistoryLogEntry> _currentSearchResults;

        ObservableCollection<HistoryLogEntry> _historyLogDataList;
        RelayCommand _showTutorialCommand;
		RelayCommand _logoutCommand;
        RelayCommand _endSessionCommand;
		RelayCommand _refreshHistoryDate;
		string _statusLabel;
		string _processName;
		string _timeFrameLabel;
		string _filesToSyncMessage;
		HistoryLog _historyLog;
		bool _isBusy;
		string _hintSearchText;
		RelayCommand _switchUserCommand;
		

		/// <summary>
		/// The HistoryLogDataList setter first makes CurrentSearchResults the same empty instance,
		/// and the next assignment then swaps in a separate empty copy.
		/// </summary>
		public HistoryLogViewModel(IXNavigationService navigationService, IDeviceDataService deviceDataService, IXDialogService dialogService, IWebService webService, ILocalizationService localizationService, ICacheService cacheService)
		{
			_navigationService = navigationService;
			_deviceDataService = deviceDataService;
			_dialogService = dialogService;
			_webService = webService;
			Localization = localizationService;
			_cacheService = cacheService;

			HistoryLogDataList = new ObservableCollection<HistoryLogEntry>();

			CurrentSearchResults = new ObservableCollection<HistoryLogEntry>(HistoryLogDataList);
		}

        public override void ViewDisappeared()
        {
            // Emptying the data here means the next appearance shows empty lists until the refetch
            // started by ViewAppeared completes.
            base.ViewDisappeared();

            CleanProperties();
        }

        public ObservableCollection<HistoryLogEntry> HistoryLogDataList
        {
            get { return _historyLogDataList; }
            set
            {
                // Set raises the change notification only when the value differs, and the explicit
                // RaisePropertyChanged after it raises it again unconditionally; the other plain
                // properties follow the same pattern.
                Set(() => HistoryLogDataList, ref _historyLogDataList, value);
				// Replacing the data list also resets any active filter, because
				// CurrentSearchResults now points at the same collection.
				CurrentSearchResults = value;
				RaisePropertyChanged("HistoryLogDataList");
			}
        }

        public ObservableCollection<HistoryLogEntry> CurrentSearchResults
        {
            get { return _currentSearchResults; }
            set
            {
				Set(() => CurrentSearchResults, ref _currentSearchResults, value);
				RaisePropertyChanged("CurrentSearchResults");
            }
        }

        public HistoryLog HistoryLog
        {
            get { return _historyLog; }
            set
            {
                Set(() => HistoryLog, ref _historyLog, value);
                RaisePropertyChanged("HistoryLog");
            }
        }

        public string TimeFrameLabel
        {
            get { return _timeFrameLabel; }
            set
            {
                Set(() => TimeFrameLabel, ref _timeFrameLabel, value);
                RaisePropertyChanged("TimeFrameLabel");
            }
        }

        public string StatusLabel
        {
            get { return _statusLabel; }
            set
            {
                Set(() => StatusLabel, ref _statusLabel, value);
                RaisePropertyChanged("StatusLabel");
            }
        }

        public string ProcessName
        {
            get { return _processName; }
            set
            {
                Set(() => ProcessName, ref _processName, value);
                RaisePropertyChanged("ProcessName");
            }
        }

		public bool CanSwitchUser
		{
			get
			{
				// True when FilesToSyncMessage is null or empty; no change notification is raised
				// for this property when the message changes.
				return String.IsNullOrEmpty(_filesToSyncMessage);
			}
		}

		public string FilesToSyncMessage
		{
			get { return _filesToSyncMessage; }
			set
			{
				if (Set(() => FilesToSyncMessage, ref _filesToSyncMessage, value))
				{
					RaisePropertyChanged("FilesToSyncMessage");
				}
			}
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			set
			{
				if (Set(() => IsBusy, ref _isBusy, value))
				{
					RaisePropertyChanged("IsBusy");
				}
			}
		}

		public string HintSearchText
		{
			get { return _hintSearchText; }
			set
			{
				if (Set(() => HintSearchText, ref _hintSearchText, value))
				{
					RaisePropertyChanged("HintSearchText");
				}
			}
		}

		public RelayCommand LogoutCommand
		{
            get {
                // Runs Exit, which leaves through the navigation service's Exit and does not touch
                // the session or call the web logout.
                return _logoutCommand ?? (_logoutCommand = new RelayCommand(Exit));
            }
        }

        public RelayCommand EndSessionCommand
        {
            get
            {
                return _endSessionCommand ?? (_endSessionCommand = new RelayCommand(EndSession));
            }
        }

		public RelayCommand SwitchUserCommand
		{
			get
			{
				return _switchUserCommand ?? (_switchUserCommand = new RelayCommand(SwitchUser));
			}
		}

		public RelayCommand ShowTutorialCommand
		{
			get
			{
				return _showTutorialCommand ?? (_showTutorialCommand = new RelayCommand(() => _navigationService.NavigateTo("TutorialID")));
			}
		}

		public SelectedChartEntry SelectedChartEntry { get; set; }

		public RelayCommand RefreshHistoryDate
		{
            get {
                // The async lambda makes the command's Execute return at the first await, so
                // ViewAppeared does not wait for the data to arrive.
                return _refreshHistoryDate ?? (_refreshHistoryDate = new RelayCommand(async () => {
                    await RefreshHistoryLogData();
                }));
            }
		}

		public ILocalizationService Localization { get; }

		public override void ViewAppeared()
		{
			base.ViewAppeared();

			RefreshHistoryDate.Execute(null);
		}

		async System.Threading.Tasks.Task RefreshHistoryLogData()
		{
			// IsBusy is raised before the one-second delay, so the busy state covers both the wait
			// and the fetch.
			IsBusy = true;
            await System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(1000));

            try
            {
                var data = SelectedChartEntry;
                List<HistoryLogEntry> fields = new List<HistoryLogEntry>();
				// A pending status, compared with the localized pending text, reads local pending
				// file info for the chart's processes and date range. Any other status queries the
				// web service with the chart's destination, processes, endpoint states, dates and
				// endpoint.
				if (data.Status != Localization.GetTextFor(LocalizationConstants.LC.history_pendent))
				{
					var request = new GetSubmissionsRequest(data.Chart.DestinationAddress, data.Chart.Processes.ToList(),
						data.EndPoint.States.ToList(), data.Chart.StartDate, data.Chart.EndDate, data.EndPoint.Endpoint);
					fields = await _webService.GetSubmissions(request);
				}
				else
				{
                    fields = await SubmissionManager.PendentFilesInfoWithPid(data.Chart.Processes, data.Chart.StartDate, data.Chart.EndDate);
				}

				HistoryLog = new HistoryLog
				{
					Fields = fields,
					HeaderStatus = data.Status.ToUpper(),
					HeaderTimeStamp = data.Chart.Name.ToUpper()
				};
                TimeFrameLabel = HistoryLog.HeaderTimeStamp;
                StatusLabel = HistoryLog.HeaderStatus;
                ProcessName = data.ProcessName;
				// Throws if the fetched list is null, which lands in the catch block below; a
				// successful fetch always leaves HistoryLog set.
				HistoryLogDataList = new ObservableCollection<HistoryLogEntry>(HistoryLog?.Fields);
				// Replaces the instance the setter just shared, so CurrentSearchResults becomes
				// its own collection holding the same entries.
				CurrentSearchResults = new ObservableCollection<HistoryLogEntry>(HistoryLogDataList);

				var firstEntry = fields.FirstOrDefault();
				// Only the first entry's field keys are listed. For example, keys Name and Date
				// give the search_hint text followed by " Name, Date", and with no entries or null
				// Fields only the hint text remains.
				HintSearchText = Localization.GetTextFor(LocalizationConstants.LC.search_hint) + (firstEntry?.Fields != null ? " " + String.Join(", ", firstEntry.Fields.Keys.ToArray()) : "");
            }
            catch (Exception e)
            {
                // Every failure, including a null SelectedChartEntry or a failed request, shows
                // the same connect-to-internet message; the finally block then clears IsBusy.
                await _dialogService.ShowError(Localization.GetTextFor(LocalizationConstants.LC.message_connect_internet), Localization.GetTextFor(LocalizationConstants.LC.button_confirm));
            }
            finally
            {
                IsBusy = false;
            }

            IsBusy = false;
        }

        /// <summary>
        /// The text must be non-null because it is trimmed first. Blank text makes
        /// CurrentSearchResults the HistoryLogDataList instance itself; otherwise it becomes a new
        /// filtered collection, and either way that collection is returned.
        /// </summary>
        public ObservableCollection<HistoryLogEntry> Search(string text)
        {
            IsBusy = true;

            var tempList = new List<HistoryLogEntry>();
            var CurrentSearch = text.Trim();
            if (!String.IsNullOrWhiteSpace(CurrentSearch))
            {
                // An entry matches when any non-null value in its Fields contains the text,
                // ignoring case. For example, "ab" matches the value "xABy" because IndexOf
                // returns 1. Find returning non-null means at least one value matched.
                tempList = HistoryLogDataList.ToList().FindAll(sc => sc != null && sc.Fields != null && sc.Fields.Values != null && sc.Fields.Values.ToList().Find(v => v != null && v.IndexOf(CurrentSearch, StringComparison.OrdinalIgnoreCase) >= 0) != null);
                CurrentSearchResults = new ObservableCollection<HistoryLogEntry>(tempList);
            }
            else
            {
                CurrentSearchResults = HistoryLogDataList;
            }

            IsBusy = false;

            return CurrentSearchResults;
        }

		void SwitchUser()
		{
            // Confirmation is offered only when nothing is waiting to sync; otherwise the user
            // just sees the pending-sync message.
            if (CanSwitchUser)
            {
				_dialogService.ShowInfo(Localization.GetTextFor(LocalizationConstants.LC.message_switchuser_dialog), Localization.GetTextFor(LocalizationConstants.LC.button_yes), Localization.GetTextFor(LocalizationConstants.LC.button_no), accept =>
				{
					if (accept)
					{                        
						ClearAndGoToLogin();
					}
				});
			}
			else
			{
				_dialogService.ShowInfo(Localization.GetTextFor(LocalizationConstants.LC.message_switchuser_pendingsync), Localization.GetTextFor(LocalizationConstants.LC.button_confirm));
			}
        }

        void ClearAndGoToLogin()
        {
			// Navigation happens first, then the session is cleared. The web logout runs on a
			// background task that is not awaited, so it does not delay the move to the login
			// screen.
			_navigationService.NavigateTo("Login");
			var currentSession = SessionManager.Session;
            SessionManager.Session = null;
            System.Threading.Tasks.Task.Run(() => _webService.Logout());
        }

        void Exit()
        {
            _navigationService.Exit();
        }

        void EndSession()
        {
            // Unlike ClearAndGoToLogin, this clears the session and returns to login without
            // calling the web service's Logout.
            SessionManager.Session = null;
            _navigationService.NavigateTo("Login");
        }

		public void CleanProperties()
		{
            // Assigning HistoryLog to itself keeps the last log and only re-raises its change
            // notification.
            HistoryLog = _historyLog;
			// The setter points CurrentSearchResults at this new list, and the next line gives it
			// its own empty collection.
			HistoryLogDataList = new ObservableCollection<HistoryLogEntry>();
			CurrentSearchResults = new ObservableCollection<HistoryLogEntry>();
            ProcessName = "";
            StatusLabel = "";
            TimeFrameLabel = "";
			IsBusy = false;
		}

	}
}
