/*
 * Loads history processes and their report charts into the shared session and exposes them to
 * bound views, along with commands for navigation, logout and user switching. When the view
 * appears, or when a RefreshHistoryNotification arrives, RefreshProcessCollectionAsync fetches the
 * processes while a connection exists and stores them in SessionManager.Session.
 * RefreshProcessCollectionViewModelAsync then copies them from the session into ProcessCollection
 * and selects the first one. Selecting a process fetches counts for any chart that has no values
 * yet, overwrites each chart's PROCESSING total with the local pending-file count, and publishes
 * the charts through ChartsCollection. PerformanceCollection wraps those charts with a collapsed
 * flag read from shared preferences, and CollapseCardCommand writes that flag back, so the state
 * survives each rebuild of the wrapper list.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using Plugin.Connectivity;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using PrideFen.Core.Models;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Managers;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.History.Models;
using PrideFen.Core.Gateways.Models.History;
using PrideFen.Core.UseCases.Login.Models;
using LocalizationConstants;
using WebJob.Models;

#endregion

namespace PrideFen.Core.ViewModels
{
    /// <summary>
    /// Keeps every member when the platform linker trims the assembly, so that members reached only
    /// through data binding are not removed.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class HistoryChartViewModel : XViewModel
    {
        #region Private Variables

        /// <summary>
        /// Starts as an empty collection rather than null, so the PerformanceCollection getter can
        /// iterate it before any process has been selected.
        /// </summary>
        private ObservableCollection<HistoryChartEntry> _chartsCollection = new ObservableCollection<HistoryChartEntry>();
        private string _lastHistoryUpdate;
        /// <summary>
        /// Stays null until the first refresh or CleanProperties assigns it.
        /// </summary>
        private ObservableCollection<HistoryProcessEntry> _processCollection;
        private RelayCommand<HistoryProcessEntry> _processSelectedCommand;
        private string _filesToSyncMessage;
        private string _selectedProcessName;
        private bool _isBusy;

        private readonly IXNavigationService _navigationService;
        private readonly IXDialogService _dialogService;
        /// <summary>
        /// Public field that the Localization property also returns, so views can bind to the
        /// localized texts.
        /// </summary>
        public ILocalizationService LocalizationService;
        private readonly ISharedPreferencesService _sharedPreferencesService;
        private readonly IUseCase<HistoryOperationResponse> _getOperationsUseCase;
        private readonly IUseCase<HistoryProcessResponse> _getHistoryProcessUseCase;
        private readonly IUseCase<LogoutResponse> _logoutUseCase;
        private readonly IUseCase<FetchCountSubmissionsRequest, HistoryCountSubmissionsResponse> _fetchHistorySubmissions;

        private RelayCommand _logoutCommand;
        private RelayCommand _endSessionCommand;
        private RelayCommand _switchUserCommand;
        private RelayCommand _showTutorialCommand;
        private RelayCommand<SelectedChartEntry> _goToHistoryLogCommand;
        private RelayCommand _goToHistoryFromReasonLogCommand;
        private RelayCommand<MyPerformanceEntry> _collapseCardCommand;
        private RelayCommand _leaveCommand;

        #endregion

        #region Public Attributes

        public ObservableCollection<HistoryProcessEntry> ProcessCollection
        {
            get { return _processCollection; }
            set
            {
                Set(() => ProcessCollection, ref _processCollection, value);
                RaisePropertyChanged("ProcessCollection");
            }
        }

        public string LastHistoryUpdate

        {
            get { return _lastHistoryUpdate; }
            set
            {
                Set(() => LastHistoryUpdate, ref _lastHistoryUpdate, value);
                RaisePropertyChanged("LastHistoryUpdate");
            }
        }

        /// <summary>
        /// Replacing the collection also raises PerformanceCollection, because that list is derived
        /// from this one and is rebuilt on each read.
        /// </summary>
        public ObservableCollection<HistoryChartEntry> ChartsCollection
        {
            get { return _chartsCollection; }
            set
            {
                Set(() => ChartsCollection, ref _chartsCollection, value);
                RaisePropertyChanged("ChartsCollection");
                RaisePropertyChanged("PerformanceCollection");
            }
        }

        /// <summary>
        /// Builds a new wrapper list on every read, so a collapsed flag set on an entry lasts only
        /// through the preference saved under its Id. The Id joins the user name, the chart's
        /// runtime type name and the chart name with '|', for example
        /// "&lt;user&gt;|HistoryChartEntry|Weekly Report". A chart with no stored value starts
        /// expanded.
        /// </summary>
        public ObservableCollection<MyPerformanceEntry> PerformanceCollection
        {
            get
            {
                ObservableCollection<MyPerformanceEntry> collection = new ObservableCollection<MyPerformanceEntry>();

                foreach (var chart in ChartsCollection)
                {
                    string id = null;
                    if (chart != null)
                    {
                        id = $"{SessionManager.Session.User.UserName}|{chart.GetType().Name}|{chart.Name}";
                    }
                    MyPerformanceEntry entry = new MyPerformanceEntry(chart);
                    entry.Id = id;
                    entry.Collapsed = _sharedPreferencesService.GetBool(id, defaultValue: false);
                    collection.Add(entry);
                }
                    
                return collection;
            }
        }

        public RelayCommand<HistoryProcessEntry> ProcessSelectedCommand
        {
            // The command is created lazily and reused, and its handler is async, so Execute
            // returns before the selection has finished loading.
            get { return _processSelectedCommand ?? (_processSelectedCommand = new RelayCommand<HistoryProcessEntry>(async process => { await ProcessSelectedAsync(process); })); }
        }

        /// <summary>
        /// Switching user is allowed only while there is no message about files waiting to sync.
        /// </summary>
        public bool CanSwitchUser
        {
            get { return string.IsNullOrEmpty(_filesToSyncMessage); }
        }

        public string SelectedProcessName
        {
            get { return _selectedProcessName; }
            set
            {
                // Notifies only when Set reports that the value actually changed.
                if (Set(() => SelectedProcessName, ref _selectedProcessName, value))
                {
                    RaisePropertyChanged("SelectedProcessName");
                }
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

        public ILocalizationService Localization
        {
            get
            {
                return LocalizationService;
            }
        }

        #endregion

        #region View Models Contructor

        public HistoryChartViewModel(
             IXNavigationService pNavigationService,
             IXDialogService pDialogService,
             ILocalizationService pLocalizationService,
             ISharedPreferencesService pSharedPreferencesService,
             IUseCase<HistoryOperationResponse> pGetHistoryOperationUseCase,
             IUseCase<HistoryProcessResponse> pGetHistoryProcessUseCase,
             IUseCase<LogoutResponse> pLogoutUseCase,
             IUseCase<FetchCountSubmissionsRequest, HistoryCountSubmissionsResponse> pFetchHistorySubmissions)
        {
            _navigationService = pNavigationService;
            _dialogService = pDialogService;
            LocalizationService = pLocalizationService;
            _sharedPreferencesService = pSharedPreferencesService;
            _getOperationsUseCase = pGetHistoryOperationUseCase;
            _getHistoryProcessUseCase = pGetHistoryProcessUseCase;
            _logoutUseCase = pLogoutUseCase;
            _fetchHistorySubmissions = pFetchHistorySubmissions;

            // Subscribes this instance to every Notification broadcast on the default messenger
            // and reacts only to RefreshHistoryNotification, running a refresh that is not forced.
            // Because the handler is async, any failure is caught here and shown as the connection
            // message instead of escaping the messenger.
            Messenger.Default.Register<Notification>(this, async pNotification =>
            {
                if (pNotification is RefreshHistoryNotification)
                {
                    try
                    {
                        await RefreshProcessCollectionAsync();
                    }
                    catch (Exception)
                    {
                        await _dialogService.ShowError(LocalizationService.GetTextFor(LC.message_connect_internet),
                            LocalizationService.GetTextFor(LC.button_confirm), null);
                    }
                }
            });
        }

        #endregion

        #region Commands

        /// <summary>
        /// With nothing pending sync, the user is asked to confirm, and a confirmed answer clears
        /// the session and goes to login. Otherwise only an informational dialog about the pending
        /// sync is shown.
        /// </summary>
        private void SwitchUser()
        {
            if (CanSwitchUser)
            {
                _dialogService.ShowInfo(
                    LocalizationService.GetTextFor(LC.message_switchuser_dialog),
                    LocalizationService.GetTextFor(LC.button_yes),
                    LocalizationService.GetTextFor(LC.button_no),
                    (accept) =>
                    {
                        if (accept)
                        {
                            ClearAndGoToLogin();
                        }
                    });
            }
            else
            {
                _dialogService.ShowInfo(
                    LocalizationService.GetTextFor(LC.message_switchuser_pendingsync),
                    LocalizationService.GetTextFor(LC.button_confirm),
                    null);
            }
        }

        private void ClearAndGoToLogin()
        {
            // Navigation happens first, then the session is cleared, and the logout use case is
            // started on the thread pool. The method returns without waiting for that logout to
            // complete.
            _navigationService.NavigateTo("Login");
            SessionManager.Session = null;
            var result = Task.Run(async () => await _logoutUseCase.ExecuteAsync());
        }

        /// <summary>
        /// Navigates to the form list before asking the navigation service to exit.
        /// </summary>
        private void Exit()
        {
            _navigationService.NavigateTo("EFormListId");
            _navigationService.Exit();
        }

        /// <summary>
        /// Clears the session before navigating to login, the reverse of the order used in
        /// ClearAndGoToLogin.
        /// </summary>
        private void EndSession()
        {
            SessionManager.Session = null;
            _navigationService.NavigateTo("Login");
        }

        #endregion

        #region Commands & Handlers

        public RelayCommand LogoutCommand
        {
            get { return _logoutCommand ?? (_logoutCommand = new RelayCommand(Exit)); }
        }

        public RelayCommand EndSessionCommand
        {
            get { return _endSessionCommand ?? (_endSessionCommand = new RelayCommand(EndSession)); }
        }

        public RelayCommand SwitchUserCommand
        {
            get { return _switchUserCommand ?? (_switchUserCommand = new RelayCommand(SwitchUser)); }
        }

        public RelayCommand ShowTutorialCommand
        {
            get { return _showTutorialCommand ?? (_showTutorialCommand = new RelayCommand(() => _navigationService.NavigateTo("TutorialID"))); }
        }

        public RelayCommand<SelectedChartEntry> GoToHistoryLogCommand
        {
            get
            {
                return _goToHistoryLogCommand ?? (_goToHistoryLogCommand = new RelayCommand<SelectedChartEntry>(sce =>
                {
                    // Opening the log requires a connection, unless the entry's Status equals the
                    // localized pending text. That comparison depends on the status string and the
                    // lookup having been produced by the same localization.
                    if (CrossConnectivity.Current.IsConnected || sce.Status == LocalizationService.GetTextFor(LC.history_pendent))
                    {
                        // The selected entry is passed to the HistoryLog page as the navigation
                        // parameter.
                        _navigationService.NavigateTo("HistoryLog", sce);
                    }
                    else
                    {
                        _dialogService.ShowError(LocalizationService.GetTextFor(LC.message_connect_internet), LocalizationService.GetTextFor(LC.button_confirm), 
                            null);   
                    } 
                }));
            }
        }

        public RelayCommand GoToHistoryFromReasonLogCommand
        {
            get { return _goToHistoryFromReasonLogCommand ?? (_goToHistoryFromReasonLogCommand = new RelayCommand(() => _navigationService.NavigateTo("HistoryLog"))); }
        }

        public RelayCommand<MyPerformanceEntry> CollapseCardCommand
        {
            get
            {
                return _collapseCardCommand ?? (_collapseCardCommand = new RelayCommand<MyPerformanceEntry>((model) =>
                {
                    // Saves the entry's current Collapsed value under its Id, so the view must
                    // update Collapsed before executing this command. PerformanceCollection reads
                    // the same key back.
                    _sharedPreferencesService.PutBool(model.Id, model.Collapsed);
                }));
            }
        }

        public RelayCommand LeaveCommand
        {
            get { return _leaveCommand ?? (_leaveCommand = new RelayCommand(() => _navigationService.NavigateTo("EFormListId"))); }
        }

        #endregion

        #region Async Methods

        /// <summary>
        /// A forced refresh, used when the session holds no processes, fetches whatever it can. If
        /// the session is still empty afterwards, it shows the connection error and navigates back
        /// once the dialog is confirmed. Both paths then rebuild the view collections from the
        /// session, and a fetch failure propagates to the caller.
        /// </summary>
        private async Task RefreshProcessCollectionAsync(bool force = false)
        {
            if (force)
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    await FetchHistoryProcessesAsync();
                }
                // Null or empty both count as no data. When the list is null, the rebuild below
                // fails inside its own try block and shows the same message again.
                if (SessionManager.Session.HistoryProcesses == null || SessionManager.Session.HistoryProcesses.Count == 0)
                {
                    await _dialogService.ShowError(LocalizationService.GetTextFor(LC.message_connect_internet),
                        LocalizationService.GetTextFor(LC.button_confirm), () => _navigationService.GoBack());
                }

            }
            else
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    await FetchHistoryProcessesAsync();
                }
            }

            // Runs even when nothing was fetched while offline, so data previously saved in the
            // session is still displayed.
            await RefreshProcessCollectionViewModelAsync();
        }

        private async Task RefreshProcessCollectionViewModelAsync()
        {
            try
            {
                // Takes a snapshot of the session list, so later changes to the session list are
                // not reflected until the next refresh.
                ProcessCollection = new ObservableCollection<HistoryProcessEntry>(SessionManager.Session.HistoryProcesses);
                // An unset timestamp is shown as an empty string. Any other value is converted to
                // local time and formatted as hours:minutes, two spaces, then day/month/four-digit
                // year.
                LastHistoryUpdate = SessionManager.Session.LastHistoryUpdate == default(DateTime) ? "" : 
                    SessionManager.Session.LastHistoryUpdate.GetValueOrDefault().ToLocalTime().ToString("HH:mm  dd/MM/yyyy");

                if (ProcessCollection.Count > 0)
                {
                    // Selects the first process automatically, and that selection loads the charts
                    // that are displayed.
                    ProcessSelectedCommand.Execute(ProcessCollection[0]);
                }
            }
            catch (Exception e)
            {
                await _dialogService.ShowError(LocalizationService.GetTextFor(LC.message_connect_internet), LocalizationService.GetTextFor(LC.button_confirm), null);
            }
        }

        /// <summary>
        /// Runs the operations use case first and the process use case second, and rethrows any
        /// failure as a plain Exception carrying the localized connection message. The original
        /// exception is not kept.
        /// </summary>
        private async Task FetchHistoryProcessesAsync()
        {
            try
            {
                var response = await _getOperationsUseCase.ExecuteAsync();
                var result = response?.Result;
            }
            catch (Exception)
            {
                throw new Exception(LocalizationService.GetTextFor(LC.message_connect_internet));
            }

            try
            {
                var processResponse = await _getHistoryProcessUseCase.ExecuteAsync();
                // The session fields are updated together and saved only after the process list
                // has arrived, so a failed fetch leaves the saved session as it was.
                SessionManager.Session.HistoryProcesses = processResponse.Result;
                SessionManager.Session.LastHistoryUpdate = DateTime.Now;
                // Clearing the flag marks the history as current.
                SessionManager.Session.HistoryLogNeedsRefresh = false;

                await SessionManager.SaveSession();
            }
            catch (Exception)
            {
                throw new Exception(LocalizationService.GetTextFor(LC.message_connect_internet));
            }
        }

        /// <summary>
        /// Builds four sample processes from fixed numbers. "All" holds the two pending charts, and
        /// Process 1 to 3 share the same weekly and monthly instances, so any change to one of
        /// those charts appears in all three processes.
        /// </summary>
        private List<HistoryProcessEntry> GenerateDummyHistoryLogProcesses()
        {
            HistoryChartEntry pendingWeekly, weekly, pendingMonthly, monthly;

            pendingWeekly = new HistoryChartEntry()
            {
                Name = "Weekly Report1",
                ChartCounts = new[]
                {
                    new HistoryChartCountEntry { Title = "OK",           Total = 1501 },
                    new HistoryChartCountEntry
                    {
                        Title = "NOT OK",       Total = 300,
                        Childs = new [] {
                            new HistoryChartCountEntry { Title = "Bango", Total = 100 },
                            new HistoryChartCountEntry { Title = "Tango", Total = 100 },
                            new HistoryChartCountEntry { Title = "Mango", Total = 100 },
                        }
                    },
                    new HistoryChartCountEntry { Title = "PROCESSING", Total = 10 },
                },
            };

            pendingMonthly = new HistoryChartEntry()
            {
                Name = "Monthly Report1",
                ChartCounts = new[]
              {
                    new HistoryChartCountEntry { Title = "OK",           Total = 1501 },
                    new HistoryChartCountEntry
                    {
                        Title = "NOT OK",       Total = 300,
                        Childs = new [] {
                            new HistoryChartCountEntry { Title = "Bango1", Total = 100 },
                            new HistoryChartCountEntry { Title = "Tango1", Total = 100 },
                            new HistoryChartCountEntry { Title = "Mango1", Total = 100 },
                            new HistoryChartCountEntry { Title = "Mango1", Total = 100 },
                            new HistoryChartCountEntry { Title = "Mango1", Total = 100 },
                        }
                    },
                    new HistoryChartCountEntry { Title = "PROCESSING", Total = 105 },
                },
            };

            weekly = new HistoryChartEntry()
            {
                Name = "Weekly Report",
                ChartCounts = new[]
                {
                    new HistoryChartCountEntry { Title = "OK",           Total = 0 },
                    new HistoryChartCountEntry
                    {
                        Title = "NOT OK",       Total = 0,
                        Childs = new [] {
                            new HistoryChartCountEntry { Title = "Bango2", Total = 0 },
                            new HistoryChartCountEntry { Title = "Tango2", Total = 0 },
                        }
                    },
                    new HistoryChartCountEntry { Title = "PROCESSING", Total = 0 },
                },
            };

            monthly = new HistoryChartEntry()
            {
                Name = "Monthly Report",
                ChartCounts = new[]
                {
                    new HistoryChartCountEntry { Title = "OK",           Total = 1501 },
                    new HistoryChartCountEntry
                    {
                        Title = "NOT OK",       Total = 300,
                        Childs = new [] {
                            new HistoryChartCountEntry { Title = "Bango3", Total = 200 },
                            new HistoryChartCountEntry { Title = "Tango3", Total = 100 },
                        }
                    },
                    new HistoryChartCountEntry { Title = "PROCESSING", Total = 105 },
                },
            };

            var result = new List<HistoryProcessEntry>() {
                new HistoryProcessEntry { Name = "All", Charts = new List<HistoryChartEntry>{ pendingWeekly, pendingMonthly    } },
                new HistoryProcessEntry { Name = "Process 1", Charts = new List<HistoryChartEntry>{ weekly, monthly  } },
                new HistoryProcessEntry { Name = "Process 2", Charts = new List<HistoryChartEntry>{ weekly, monthly  } },
                new HistoryProcessEntry { Name = "Process 3", Charts = new List<HistoryChartEntry>{ weekly, monthly  } },
            };

            return result;
        }

        /// <summary>
        /// For each chart, asks the submission manager for pending files within the chart's process
        /// ids and date range. It then replaces the PROCESSING total with their count; for example,
        /// three pending files turn a total of 105 into 3.
        /// </summary>
        private async Task UpdatePendentValues(HistoryProcessEntry pProcess)
        {
            foreach (var chart in pProcess.Charts)
            {
                var response = await SubmissionManager.PendentFilesInfoWithPid(chart.Processes, chart.StartDate, chart.EndDate);

                var pendentfiles = response;
                // First throws when a chart has no count titled "PROCESSING" exactly. In
                // ProcessSelectedAsync that exception becomes the generic error dialog.
                chart.ChartCounts.First(c => c.Title == "PROCESSING").Total = pendentfiles.Count;                
            }
        }

        /// <summary>
        /// Loads and displays one process. Remote counts are fetched only when at least one chart
        /// lacks values, and the local pending counts are refreshed on every selection. The finally
        /// block clears IsBusy on every exit, including the early return and any failure.
        /// </summary>
        private async Task ProcessSelectedAsync(HistoryProcessEntry pProcess)
        {
            IsBusy = true;
            try
            {
                if (!pProcess.Charts.All(c => c.HasValue))
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        IsBusy = true;

                        // Sends one count request per chart, all running concurrently. If any
                        // request fails, the await rethrows, the session is not saved, and charts
                        // that were already updated keep their new counts in memory.
                        await Task.WhenAll(pProcess.Charts.Select(async (chart) =>
                        {
                            FetchCountSubmissionsRequest request = new FetchCountSubmissionsRequest(
                                destinationAddress: chart.DestinationAddress,
                                pids: chart.Processes.ToList(),
                                validstates: chart.ValidStates.ToList(),
                                invalidstates: chart.InvalidStates.ToList(),
                                processingstates: chart.ProcessingStates.ToList(),
                                startDate: chart.StartDate,
                                endDate: chart.EndDate,
                                concreteoperation: chart.ConcreteOperationEndPoint);

                            var response = await _fetchHistorySubmissions.ExecuteAsync(request);
                            var counts = response.Result;
                            // The fetched counts replace the chart's whole count array, including
                            // any PROCESSING entry that UpdatePendentValues later overwrites.
                            chart.ChartCounts = counts.ToArray();
                        }));
                        IsBusy = true;
                        // Saves the session so the fetched counts persist, because the charts are
                        // the same objects held in the session's process list.
                        await SessionManager.SaveSession();
                    }
                    else
                    {
                        await _dialogService.ShowError(LocalizationService.GetTextFor(LC.message_connect_internet), "OK", null);
                        // While offline, falls back to the first process whose charts all have
                        // values, or navigates back if there is none. The fallback process passes
                        // the HasValue check, so selecting it does not reach this branch again.
                        var processWithResults = ProcessCollection.FirstOrDefault(p => p.Charts.All(c => c.HasValue));
                        if (processWithResults != null)
                        {
                            ProcessSelectedCommand.Execute(processWithResults);
                        }
                        else
                        {
                            _navigationService.GoBack();
                        }
                        IsBusy = false;
                        return;
                    }
                }
                await UpdatePendentValues(pProcess);

                SelectedProcessName = pProcess.Name;
                // Setting this property also raises PerformanceCollection, which rebuilds the card
                // list for the new charts.
                ChartsCollection = new ObservableCollection<HistoryChartEntry>(pProcess.Charts);
            }
            catch (Exception e)
            {
                await _dialogService.ShowError(LocalizationService.GetTextFor(LC.message_connect_internet),
                    LocalizationService.GetTextFor(LC.button_confirm), null);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        #region XViewModel

        /// <summary>
        /// Runs when the view appears, as async void, so every failure must be caught here. A
        /// failure shows the connection message and navigates back once the dialog is confirmed.
        /// </summary>
        public override async void ViewAppeared()
        {
            base.ViewAppeared();
            Title = LocalizationService.GetTextFor(LC.performance_page_title);
            try
            {
                // An empty session forces a fetch. The two remaining branches both run the same
                // refresh that is not forced.
                if (SessionManager.Session.HistoryProcesses == null || SessionManager.Session.HistoryProcesses.Count == 0)
                {
                    await RefreshProcessCollectionAsync(true);
                }
                else if (SessionManager.Session.HistoryLogNeedsRefresh)
                {
                    await RefreshProcessCollectionAsync();
                }
                else
                {
                    await RefreshProcessCollectionAsync();                    
                }
            }
            catch (Exception)
            {
                await _dialogService.ShowError(LocalizationService.GetTextFor(LC.message_connect_internet),
                    LocalizationService.GetTextFor(LC.button_confirm), () => _navigationService.GoBack());
            }
        }
        #endregion

        #region Others

        /// <summary>
        /// Resets every bound property to an empty value. Replacing ChartsCollection also makes
        /// PerformanceCollection notify and return an empty list.
        /// </summary>
        public void CleanProperties()
        {
            ChartsCollection = new ObservableCollection<HistoryChartEntry>();
            LastHistoryUpdate = "";
            IsBusy = false;
            ProcessCollection = new ObservableCollection<HistoryProcessEntry>();
            SelectedProcessName = "";
        }
        #endregion
    }
}
