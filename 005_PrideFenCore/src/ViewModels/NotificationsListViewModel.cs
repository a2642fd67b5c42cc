using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments;
using PrideFen.Core.Helpers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Notifications.Models;
using PrideFen.Core.UseCases.Operations.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList;
using LocalizationConstants;

namespace PrideFen.Core.ViewModels
{
    /// <summary>
    /// NotificationList View Model
    /// </summary>
    public sealed class NotificationsListViewModel : XViewModel
    {
        #region Members
        private readonly IXNavigationService NavigationService;

        private readonly INotificationService NotificationService;

        public readonly ILocalizationService LocalizationService;

        private readonly IWebService PridefenWebService;

        private readonly IXDialogService DialogService;

        private readonly IUseCase<NotificationsOperationResponse> _getNotificationsOperationUseCase;

        /// <summary>
        /// Command to show the details of a notification
        /// </summary>
        private RelayCommand<VellabexFullNotificationViewModel> _showNotificationDetailCommand;

        /// <summary>
        /// Command to approve an item
        /// </summary>
        private RelayCommand<VellabexFullNotificationViewModel> _approveItemCommand;

        /// <summary>
        /// Command to reject an item
        /// </summary>
        private RelayCommand<VellabexFullNotificationViewModel> _rejectItemCommand;

        /// <summary>
        /// Command to cancel the approve/reject action
        /// </summary>
        private RelayCommand _undoActionCommand;

        /// <summary>
        /// Command to leave view
        /// </summary>
        private RelayCommand _leaveCommand;

        /// <summary>
        /// Timer to activate the undo popup
        /// </summary>
        private Timer UndoActionTimer;

        /// <summary>
        /// Dictionary containing the mapping of all timers with item id and the
        /// actions to be executed after the timer ends
        /// </summary>
        private IDictionary<string, Timer> ActionTimersDict = new Dictionary<string, Timer>();

        /// <summary>
        /// Identifies is a busy loader is to be shown or not
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Event triggered when IsBusy property changes
        /// </summary>
        public event EventHandler IsBusyChanged;

        /// <summary>
        /// Contains the identification of the item that was marked to be rejected
        /// and the operation that the undo operation is awaiting
        /// </summary>
        private VellabexFullNotificationViewModel _undoItem;

        /// <summary>
        /// Saves the text to be shown on undo popup
        /// </summary>
        private string _undoPopupStatusText;

        /// <summary>
        /// Event thrown when popup changes state
        /// </summary>
        public event EventHandler<bool> ShowUndoPopupChanged;

        /// <summary>
        /// Identifies if there are new notifications to be shown
        /// </summary>
        private bool _hasNewNotifications;

        /// <summary>
        /// Event thrown when HasNewNotifications prop changes
        /// </summary>
        public event EventHandler HasNewNotificationsChanged;

        /// <summary>
        /// Event thrown when notification status changes, in order to allow
        /// updating the displayed notification status
        /// </summary>
        public event EventHandler<VellabexFullNotificationViewModel> NotificationStatusChanged;

        /// <summary>
        /// Position of the undo item on the CurrFullNotificationsList
        /// </summary>
        private int UndoItemPosition = -1;

        /// <summary>
        /// Event thrown when wrapper app needs to reload its data
        /// </summary>
        public event EventHandler HasToForceRefresh;

        /// <summary>
        /// Identifies if it is to show only actionable items
        /// or all notifications
        /// </summary>
        private bool _showActionableOnly;


        /// <summary>
        /// List with all the notifications
        /// </summary>
        private List<VellabexFullNotificationViewModel> _currFullNotificationsList = new List<VellabexFullNotificationViewModel>();
        #endregion

        public NotificationsListViewModel(IXNavigationService pNavigationService,
            INotificationService pNotificationService,
            ILocalizationService pLocalizationService,
            IWebService prideFenWebService,
            IXDialogService pDialogService,
            IUseCase<NotificationsOperationResponse> pGetNotificationsOperationUseCase) : base(null, null)
        {
            NavigationService = pNavigationService;
            NotificationService = pNotificationService;
            LocalizationService = pLocalizationService;
            PridefenWebService = prideFenWebService;
            DialogService = pDialogService;
            _getNotificationsOperationUseCase = pGetNotificationsOperationUseCase;

            // Any incoming notification message only sets a flag. The list itself is reloaded only
            // through RetrieveNotifications.
            Messenger.Default.Register<Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList.VellabexNotificationViewModel>(this, NewNotificationReceived);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Title is set again whenever the view appears, so it matches the current filter.
            Title = ShowActionableOnly ? MyToDoTitleText : NotificationListTitleText;
        }

        private void NewNotificationReceived(Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList.VellabexNotificationViewModel pNotification)
        {
            HasNewNotifications = true;
        }

        #region  Actions/Commands
        /// <summary>
        /// Show the details of a notification
        /// </summary>
        public RelayCommand<VellabexFullNotificationViewModel> ShowNotificationDetailCommand
        {
            get
            {
                return _showNotificationDetailCommand
                    ?? (_showNotificationDetailCommand = new RelayCommand<VellabexFullNotificationViewModel>(notViewModel =>
                    {
                        // Items without detail are ignored, so the tap does nothing.
                        if (!notViewModel.CanShowDetail)
                            return;

                        NavigationService.NavigateTo("NotificationDetailID", notViewModel);
                    }, false));
            }
        }

        /// <summary>
        /// Reject item command
        /// </summary>
        public RelayCommand<VellabexFullNotificationViewModel> RejectItemCommand
        {
            get
            {
                return _rejectItemCommand
                    ?? (_rejectItemCommand = new RelayCommand<VellabexFullNotificationViewModel>(StartRejectItem, false));
            }
        }

        /// <summary>
        /// Approve item command
        /// </summary>
        public RelayCommand<VellabexFullNotificationViewModel> ApproveItemCommand
        {
            get
            {
                return _approveItemCommand
                       ?? (_approveItemCommand = new RelayCommand<VellabexFullNotificationViewModel>(StartApproveItem, false));
            }
        }

        public RelayCommand UndoActionCommand
        {
            get
            {
                return _undoActionCommand ??
                    (_undoActionCommand = new RelayCommand(UndoAction, false));
            }
        }

        public RelayCommand LeaveCommand
        {
            get
            {
                return _leaveCommand ??
                    (_leaveCommand = new RelayCommand(() => NavigationService.NavigateTo("EFormListId"), false));
            }
        }

        /// <summary>
        /// Start process to Reject a Notification Item
        /// This starts a timer that waits for a period before effectivelly rejecting the item
        /// </summary>
        /// <param name="pItem">Notification item</param>
        private void StartRejectItem(VellabexFullNotificationViewModel pItem)
        {
            // Items that cannot be rejected are ignored, so no popup or timer starts.
            if (!pItem.CanBeRejected)
                return;

            UndoPopupStatusText = LocalizationService.GetTextFor(LC.notifications_list_reject_action);

            UndoItem = pItem;
            // The position is taken from a copy of the same list before removal, so UndoAction can
            // reinsert the item at its original index. For example, an item at index 3 is removed
            // and later inserted back at index 3.
            UndoItemPosition = CurrFullNotificationsList.IndexOf(CurrFullNotificationsList.FirstOrDefault(n => n.Id.Equals(pItem.Id)));
            // The item is removed from the backing field, because CurrFullNotificationsList only
            // returns a copy.
            _currFullNotificationsList.RemoveAt(UndoItemPosition);

            // The async lambda becomes an async void Action, so nothing awaits it. ApproveAction
            // and RejectAction therefore catch their own exceptions and report through events and
            // dialogs.
            StartActionTimer(pItem, async () =>
            {
                await RejectAction(pItem);
            });
        }

        /// <summary>
        /// Start process to Approve a Notification Item
        /// This starts a timer that waits for a period before effectivelly approving the item
        /// </summary>
        /// <param name="pItem">Notification item</param>
        private void StartApproveItem(VellabexFullNotificationViewModel pItem)
        {
            // Items that cannot be approved are ignored, so no popup or timer starts.
            if (!pItem.CanBeApproved)
                return;

            UndoPopupStatusText = LocalizationService.GetTextFor(LC.notifications_list_approve_action);

            UndoItem = pItem;
            // Same bookkeeping as rejection: record the index, remove the item now, and reinsert
            // it only on undo.
            UndoItemPosition = CurrFullNotificationsList.IndexOf(CurrFullNotificationsList.FirstOrDefault(n => n.Id.Equals(pItem.Id)));
            _currFullNotificationsList.RemoveAt(UndoItemPosition);

            StartActionTimer(pItem, async () =>
            {
                await ApproveAction(pItem);
            });
        }

        private async Task ApproveAction(VellabexFullNotificationViewModel pItem)
        {
            try
            {
                // Sends the approve rules of the mobile change operation. DocMobileChangeOp is
                // only set in RetrieveNotifications when a matching accessible operation exists.
                bool crDocStsSucess = await PridefenWebService.ChangeDocumentStatusNotificationService(
                    SessionManager.Session,
                    pItem.ServiceNot,
                    pItem.DocMobileChangeOp,
                    pItem.DocMobileChangeOp.AcceptMobileChangeDocument.RulesModification);

                // A false result means the server did not apply the change. The wrapper reloads so
                // the removed item reappears in its real state; on success only the status event
                // fires.
                if (!crDocStsSucess)
                    HasToForceRefresh?.Invoke(this, new EventArgs());
                else
                    NotificationStatusChanged?.Invoke(this, pItem);

            }
            catch (Exception vEx)
            {
                // The refresh is raised before the dialog so the list reloads even while the error
                // is still on screen.
                HasToForceRefresh?.Invoke(this, new EventArgs());
                await DialogService?.ShowError(vEx?.Message, LocalizationService?.GetTextFor(LC.button_confirm), null);
            }
        }

        private async Task RejectAction(VellabexFullNotificationViewModel pItem)
        {
            try
            {
                // Same flow as ApproveAction, but sends the reject rules of the change operation.
                bool crDocStsSucess = await PridefenWebService.ChangeDocumentStatusNotificationService(
                    SessionManager.Session,
                    pItem.ServiceNot,
                    pItem.DocMobileChangeOp,
                    pItem.DocMobileChangeOp.RejectMobileChangeDocument.RulesModification);

                // On failure the wrapper reloads instead of reinserting locally, because the undo
                // position was already cleared when the popup timer ended.
                if (!crDocStsSucess)
                    HasToForceRefresh?.Invoke(this, new EventArgs());
                else
                    NotificationStatusChanged?.Invoke(this, pItem);
            }
            catch (Exception vEx)
            {
                // The refresh is raised before the dialog so the list reloads even while the error
                // is still on screen.
                HasToForceRefresh?.Invoke(this, new EventArgs());
                await DialogService?.ShowError(vEx?.Message, LocalizationService?.GetTextFor(LC.button_confirm), null);
            }
        }


        /// <summary>
        /// Start timer to enable action cancelation, and after timer finishes, start new
        /// timer to run the corresponding action
        /// </summary>
        /// <param name="pItem">Item</param>
        /// <param name="pActionToExecute">Action to execute</param>
        private async Task StartActionTimer(VellabexFullNotificationViewModel pItem, Action pActionToExecute)
        {
            //timer that whatches the popup
            if (UndoActionTimer != null)
            {
                UndoActionTimer?.Dispose();
                UndoActionTimer = null;
            }

            // One-shot popup timer: after 5000 ms it clears the undo state so the popup hides; the
            // period of -1 means it never repeats. Any earlier popup timer is disposed above, but
            // the earlier item's action timer in ActionTimersDict keeps running, so that action
            // still executes.
            UndoActionTimer = new Timer((status) =>
            {
                //when timer finishes, must remove undo option and
                //fire action related with the swipe
                if (UndoItem != null)
                {
                    UndoPopupStatusText = String.Empty;
                    UndoItemPosition = -1;
                    UndoItem = null;

                    UndoActionTimer.Dispose();
                    UndoActionTimer = null;
                }
            }, null, 5000, -1);

            //timer that whatches the action
            Timer vActionTimer = new Timer((status) =>
            {
                string id = pItem.Id;
                RemoveAndDisposeTimer(id);
                pActionToExecute?.Invoke();
            }, null, 5000, -1);

            // UndoItem was set to pItem just before this call, so the key is the id the callback
            // later removes. UndoAction and RetrieveNotifications rely on this entry to cancel the
            // action.
            ActionTimersDict.Add(UndoItem.Id, vActionTimer);
        }

        /// <summary>
        /// Disposing stops a pending callback from firing. Removing the key keeps the dictionary
        /// limited to actions that are still waiting.
        /// </summary>
        private void RemoveAndDisposeTimer(string id)
        {
            if (ActionTimersDict.ContainsKey(id))
            {
                ActionTimersDict[id]?.Dispose();
                ActionTimersDict.Remove(id);
            }
        }

        /// <summary>
        /// Disposes without removing, so it can be called while enumerating the dictionary keys;
        /// removing then would break the enumeration.
        /// </summary>
        private void DisposeTimer(string id)
        {
            if (ActionTimersDict.ContainsKey(id))
            {
                ActionTimersDict[id]?.Dispose();
            }
        }

        /// <summary>
        /// Undo the a given action (approve or reject)
        /// </summary>
        private void UndoAction()
        {
            if (UndoItem == null)
                return;

            //return the item to its original position
            if (UndoItem != null && UndoItemPosition >= 0)
                _currFullNotificationsList.Insert(UndoItemPosition, UndoItem);

            //stop the timer and remove this action timer form the dict
            string id = UndoItem.Id;

            // Clearing UndoItem raises ShowUndoPopup, which hides the popup.
            UndoPopupStatusText = String.Empty;
            UndoItemPosition = -1;
            UndoItem = null;

            // Disposing the action timer here is what actually cancels the approve or reject. Undo
            // only has an effect before the 5000 ms action timer fires.
            RemoveAndDisposeTimer(id);

            // Stops the popup timer so it cannot later clear a newer undo state.
            if (UndoActionTimer != null)
            {
                UndoActionTimer?.Dispose();
                UndoActionTimer = null;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// List with the full list of notifications
        /// </summary>
        public List<VellabexFullNotificationViewModel> CurrFullNotificationsList
        {
            // Returns a copy, so callers can enumerate or change it without touching the list; all
            // changes go through _currFullNotificationsList.
            get { return new List<VellabexFullNotificationViewModel>(_currFullNotificationsList); }
        }

        /// <summary>
        /// String to be shown when user finished approving all documents
        /// </summary>
        public String HurrayYouHaveDoneItMessageText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.hurray_you_have_done_it_message_text); }
        }

        /// <summary>
        /// String to be shown when thre's no more notifications for a user
        /// </summary>
        public String NoMoreWorkForYouTodayMessageText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.no_more_work_for_you_today_message_text); }
        }

        public String NotificationListTitleText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.notifications_list_title); }
        }

        /// <summary>
        /// Message to be shown when it´s only to show actionable
        /// notifications
        /// </summary>
        public String MyToDoTitleText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.my_todo_title_text); }
        }

        /// <summary>
        /// String to be shown when user finished approving all documents
        /// </summary>
        public String GoOutAndEnjoyYourTimeMessageText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.go_out_and_enjoy_your_time_message_text); }
        }

        /// <summary>
        /// Identifies if a busy loader is to be shown or not
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // Also raises IsBusyChanged so listeners that do not bind to properties still get
                // notified.
                if (Set(() => IsBusy, ref _isBusy, value))
                {
                    RaisePropertyChanged("IsBusy");
                    this.IsBusyChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Contains the identification of the item that was marked to be rejected
        /// and the operation that the undo operation is awaiting
        /// </summary>
        public VellabexFullNotificationViewModel UndoItem
        {
            get { return _undoItem; }
            set
            {
                // ShowUndoPopup is derived from UndoItem, so its change is raised here as well,
                // along with the event that carries the new value.
                if (Set(() => UndoItem, ref _undoItem, value))
                {
                    RaisePropertyChanged("UndoItem");
                    RaisePropertyChanged("ShowUndoPopup");
                    this.ShowUndoPopupChanged?.Invoke(this, this.ShowUndoPopup);
                }
            }
        }

        /// <summary>
        /// Holds which status to show on undo popup
        /// </summary>
        public String UndoPopupStatusText
        {
            get { return _undoPopupStatusText; }
            set
            {
                if (Set(() => UndoPopupStatusText, ref _undoPopupStatusText, value))
                {
                    RaisePropertyChanged("UndoPopupStatusText");
                }
            }
        }

        /// <summary>
        /// Identifies if undo popup shoudl be shown or not
        /// </summary>
        public bool ShowUndoPopup
        {
            get { return this.UndoItem != null; }
        }

        /// <summary>
        /// Identifies if there are new notifications to be shown
        /// </summary>
        public bool HasNewNotifications
        {
            get { return _hasNewNotifications; }
            set
            {
                if (Set(() => HasNewNotifications, ref _hasNewNotifications, value))
                {
                    RaisePropertyChanged("HasNewNotifications");
                    this.HasNewNotificationsChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Identifies if it is to show only actionable items
        /// or all notifications
        /// </summary>
        public bool ShowActionableOnly
        {
            get { return _showActionableOnly; }
            set
            {
                if (Set(() => ShowActionableOnly, ref _showActionableOnly, value))
                {
                    // The title follows the filter: the to-do title when showing actionable items
                    // only, otherwise the full list title.
                    Title = ShowActionableOnly ? MyToDoTitleText : NotificationListTitleText;
                    RaisePropertyChanged("ShowActionableOnly");
                }
            }
        }

        /// <summary>
        /// List of full notifications, where each item is already filtered
        /// by the actionable status. THIS IS NOT A MEMBER AND JUST A FILTER
        /// ON THE FULL LIST, DO NOT TRY TO SET IT
        /// </summary>
        public List<VellabexFullNotificationViewModel> ActionableOnlyNotificationList
        {
            get
            {
                // Recomputed on every read from the current backing list. An item counts as
                // actionable when it can be approved or rejected.
                return _currFullNotificationsList.Where(n => n.CanBeApproved || n.CanBeRejected).ToList();
            }
        }

        /// <summary>
        /// Message to show that indicate that there are new notifications
        /// </summary>
        public string NewNotificationsMessageText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.new_incoming_notifications_text); }
        }

        public string NewNotificationsSwipeMessageText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.swipe_down_to_refresh_text); }
        }

        public string NotificationsPopupUndoText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.notifications_list_undo_action); }
        }

        public string NoNotificationsToShowText
        {
            get { return this.LocalizationService.GetTextFor(LocalizationConstants.LC.no_notifications_to_show_message); }
        }
        #endregion

        public void ResetNewNotificationsCount()
        {
            // Notifications are grouped under the tag "user_" plus the user name, the same tag
            // used when reading locally saved ones.
            NotificationService.ResetNewNotificationsCount(new List<string> { "user_" + SessionManager.Session.User.UserName });
        }


        /// <summary>
        /// Retrieve notifications from the list
        /// </summary>
        /// <returns></returns>
        public async Task<List<VellabexFullNotificationViewModel>> RetrieveNotifications()
        {
            try
            {
                IsBusy = true;
                HasNewNotifications = false;

                // A reload cancels any pending approve or reject: the undo state is cleared and
                // every waiting action timer is disposed before it fires.
                UndoItem = null;
                _currFullNotificationsList = new List<VellabexFullNotificationViewModel>();

                //dispose any timer that might still be on memory
                foreach (var vKey in ActionTimersDict.Keys)
                    DisposeTimer(vKey);

                // A fresh dictionary replaces the old one because DisposeTimer left the disposed
                // entries in place.
                ActionTimersDict = new Dictionary<string, Timer>();

                if (UndoActionTimer != null)
                {
                    UndoActionTimer?.Dispose();
                    UndoActionTimer = null;
                }

                List<VellabexOperationViewModel> notificationOperationsChildList = new List<VellabexOperationViewModel>();

                var notificationsOperationResponse = await _getNotificationsOperationUseCase.ExecuteAsync();
                var opNotification = notificationsOperationResponse.Result;

                // Child operations are collected so each notification's accessible operation ids
                // can be matched to a change or view operation below.
                if (opNotification.Childs != null)
                {
                    foreach (var vellabexOperationViewModel in opNotification.Childs)
                    {
                        notificationOperationsChildList.Add(vellabexOperationViewModel);
                    }
                }

                NotificationService.GetLocallySavedNotifications(new List<string> { "user_" + SessionManager.Session.User.UserName });


                var opServiceNotifications = await PridefenWebService.GetOpServiceNotifications(
                                            SessionManager.Session,
                                            opNotification);

                // A null at any of the three web-service steps becomes an exception with the
                // connect-to-internet text. The catch block shows it and returns an empty list.
                if (opServiceNotifications == null)
                    throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));


                var notificationDocList = await PridefenWebService.GetServiceDataNotifications(
                                            SessionManager.Session,
                                            opServiceNotifications);

                if (notificationDocList == null)
                    throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));

                var eformList = await PridefenWebService.GetServiceDataContentNotifications(
                                            SessionManager.Session,
                                            notificationOperationsChildList,
                                            opServiceNotifications,
                                            notificationDocList);

                if (eformList == null)
                    throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));

                // The locale has no dash, for example "en-GB" becomes "enGB", to match the keys of
                // the Message and Title entries.
                var locale = GetLocale();

                List<VellabexFullNotificationViewModel> notificationListAux = new List<VellabexFullNotificationViewModel>();
                foreach (var serviceNot in notificationDocList)
                {
                    String message = "";

                    // Uses the text in the user's locale when present, otherwise the "enGB" entry.
                    // Null or empty collections leave the text as "".
                    if (serviceNot.Message != null &&
                        serviceNot.Message.Count > 0)
                        message = serviceNot.Message.Any(m => m.Key.Equals(locale)) ?
                                    serviceNot.Message?.FirstOrDefault(m => m.Key.Equals(locale)).Value :
                                    serviceNot.Message?.FirstOrDefault(m => m.Key.Equals("enGB")).Value;

                    String title = "";
                    if (serviceNot.Title != null &&
                        serviceNot.Title.Count > 0)
                        title = serviceNot.Title.Any(m => m.Key.Equals(locale)) ?
                                    serviceNot.Title?.FirstOrDefault(m => m.Key.Equals(locale)).Value :
                                    serviceNot.Title?.FirstOrDefault(m => m.Key.Equals("enGB")).Value;

                    // Content is matched by the document GUID as a string. Without a match the
                    // notification gets no metadata and no operations.
                    var serviceNotData = eformList?.FirstOrDefault(l => l.DocId.Equals(serviceNot.DocumentId.DocumentGuid.ToString()));

                    var auxMetaList = new List<VellabexFullNotificationViewModel.MetadataModel>();

                    if (serviceNotData != null && opServiceNotifications.ProcessesMetadata != null)
                    {
                        var processIdStr = serviceNot.DocumentId.DocumentProcessGuid.ToString();
                        // Process ids are compared ignoring case. Processes with a null id are
                        // skipped.
                        var vellabexProcessMetadataViewModel = opServiceNotifications.ProcessesMetadata.FirstOrDefault(p => p.ProcessId != null && p.ProcessId.Equals(processIdStr, StringComparison.CurrentCultureIgnoreCase));

                        if (vellabexProcessMetadataViewModel != null && vellabexProcessMetadataViewModel.Metadata != null && vellabexProcessMetadataViewModel.Metadata.Fields != null)
                        {
                            foreach (var metaItem in vellabexProcessMetadataViewModel.Metadata.Fields)
                            {
                                // Only fields that have a matching label in the document content
                                // are kept, in the order of the process metadata.
                                var serviceMeta = serviceNotData.Labels.FirstOrDefault(c => c.Id.Equals(metaItem.Id));

                                if (serviceMeta != null)
                                {
                                    auxMetaList.Add(new VellabexFullNotificationViewModel.MetadataModel
                                    {
                                        Id = metaItem.Id,
                                        Header = metaItem.Label,
                                        Value = serviceMeta.Content
                                    });
                                }
                            }
                        }
                    }

                    var auxNot = new VellabexFullNotificationViewModel
                    {
                        Message = message,
                        Title = title,
                        CreationDate = serviceNot.CreationDate,
                        Id = serviceNot.Id,
                        Tags = serviceNot.Tags,
                        MetadataList = auxMetaList,
                        ServiceNot = serviceNot,
                    };

                    if (serviceNotData != null && serviceNotData.AccessablesOperation != null)
                    {
                        auxNot.AccessableOperations = serviceNotData.AccessablesOperation;

                        // When several accessible operations match, the last change operation and
                        // the last view operation found win.
                        foreach (var accessOp in serviceNotData.AccessablesOperation)
                        {
                            var op = notificationOperationsChildList.FirstOrDefault(c => c.Id.Equals(accessOp.OperationId));
                            if (op!=null)
                            {
                                if (op is VellabexOpMobileChangeDocumentWorkflowViewModel)
                                {
                                    auxNot.DocMobileChangeOp = op as VellabexOpMobileChangeDocumentWorkflowViewModel;
                                }
                                else if (op is Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel)
                                {
                                    auxNot.DocViewOp = op as Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel;
                                }

                            }
                        }
                    }

                    notificationListAux.Add(auxNot);

                }


                // The backing list is replaced only after the whole build succeeds. On failure it
                // stays as the empty list set at the start.
                _currFullNotificationsList = notificationListAux;

                return notificationListAux;
            }
            catch (Exception ex)
            {
                // Errors are shown, reported to Insights, and turned into an empty list, so
                // callers never receive an exception from this method.
                await DialogService.ShowError(ex.Message, LocalizationService.GetTextFor(LocalizationConstants.LC.button_confirm));
                Xamarin.Insights.Report(ex);

                return new List<VellabexFullNotificationViewModel>();
            }
            finally
            {
                // IsBusy is reset in every case, including failures.
                IsBusy = false;
            }
        }

        public DayOfWeek? GetDayOfWeek()
        {
            return SessionManager.Session.StartOfWeek;
        }

        public string GetLocale()
        {
            //Remove dash from locale
            var locale = LocalizationService.CurrentLanguage;

            // An empty or whitespace language falls back to "enGB", the same fallback key used for
            // texts.
            if (string.IsNullOrWhiteSpace(locale))
                locale = "enGB";
            else
                locale = locale.Replace("-", "");

            return locale;
        }

        public List<VellabexFullNotificationViewModel> SearchNotifications(String pQuery)
        {
            // Case-insensitive substring match over message, title, tags, audit trail states and
            // metadata values. The result is a new list, so the backing list is never exposed.
            return new List<VellabexFullNotificationViewModel>(_currFullNotificationsList
                    .Where(x => x.Message.IndexOf(pQuery, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                        x.Title.IndexOf(pQuery, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                        x.Tags.Any(y => y.IndexOf(pQuery, StringComparison.CurrentCultureIgnoreCase) != -1) ||
                        x.AuditTrailList.Any(y => y.State.IndexOf(pQuery, StringComparison.CurrentCultureIgnoreCase) != -1) ||
                        x.MetadataList.Any(y => y.Value.IndexOf(pQuery, StringComparison.CurrentCultureIgnoreCase) != -1)));
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
        }
    }
}
