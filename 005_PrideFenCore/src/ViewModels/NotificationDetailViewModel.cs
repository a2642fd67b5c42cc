/*
 * Loads a notification's full content for a detail screen and prepares an e-form for amending the
 * underlying document. FillNotification fetches the document through the web service and runs the
 * notifications-operation use case. It uses the operation the notification may access to relabel
 * metadata and to store MetadataEndpoint. GetMetadataForAmend reads that stored endpoint, so it
 * relies on FillNotification having run first and found a view-document operation. GoToEForm
 * clones a cached e-form, fills it from the amend metadata, locks fields not listed for amendment,
 * records rollback entries and navigates; IsBusy brackets each web call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Managers;
using GalaSoft.MvvmLight.Command;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Notifications.Models;

namespace PrideFen.Core.ViewModels
{
    public class NotificationDetailViewModel : XViewModel
    {
        #region Fields
        private readonly IXDialogService DialogService;
        private readonly IXNavigationService NavigationService;
        private readonly IWebService PridefenWebService;
        public ILocalizationService LocalizationService;
        private readonly IUseCase<NotificationsOperationResponse> _getNotificationsOperationUseCase;
        private bool _isBusy;
        public VellabexFullNotificationViewModel NotificationAccessed;
        /// <summary>
        /// Set by FillNotification only when an accessible view-document operation is found;
        /// otherwise it keeps its earlier value and GetMetadataForAmend passes it on as is.
        /// </summary>
        private VellabexEndPointViewModel MetadataEndpoint;
        private RelayCommand _showNotificationsListCommand;
        private RelayCommand _leaveCommand;
        public event EventHandler IsBusyChanged;
        #endregion

        #region Properties
        /// <summary>
        /// IsBusyChanged fires only when Set reports that the value actually changed, so setting
        /// true twice raises it once.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (Set(() => IsBusy, ref _isBusy, value))
                {
                    RaisePropertyChanged("IsBusy");
                    IsBusyChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        #endregion

        #region Constructors
        public NotificationDetailViewModel(IXNavigationService pNavigationService, INotificationService pNotificationService,
            ILocalizationService pLocalizationService, IWebService pPridefenWebService, IXDialogService pDialogService, IUseCase<NotificationsOperationResponse> pGetNotificationsOperationUseCase) :
            base(null, null)
        {
            NavigationService = pNavigationService;
            LocalizationService = pLocalizationService;
            PridefenWebService = pPridefenWebService;
            DialogService = pDialogService;
            _getNotificationsOperationUseCase = pGetNotificationsOperationUseCase;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Created on first access and cached in the backing field, so bindings always get the same
        /// command instance.
        /// </summary>
        public RelayCommand ShowNotificationsListCommand => _showNotificationsListCommand ?? (_showNotificationsListCommand = new RelayCommand(
            () =>
            {
                NavigationService.NavigateTo("NotificationsListID");
            }));

        /// <summary>
        /// Same lazy caching as ShowNotificationsListCommand; both commands lead to the same list
        /// screen.
        /// </summary>
        public RelayCommand LeaveCommand => _leaveCommand ?? (_leaveCommand =
            new RelayCommand(Leave));
        #endregion

        private void Leave()
        {
            NavigationService.NavigateTo("NotificationsListID");
        }

        #region Methods
        /// <summary>
        /// The get notification detail.
        /// </summary>
        /// <param name="pNotificationAccessed">
        /// The p notification accessed.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task<VellabexFullNotificationViewModel> FillNotification(VellabexFullNotificationViewModel pNotificationAccessed)
        {
            try
            {
                IsBusy = true;

                // A null result is treated as a connectivity failure and turned into an exception
                // with a localized message, so the catch block shows it to the user.
                VellabexDocumentMobile fullNotificationData = await PridefenWebService.GetServiceDataFullContentNotification(SessionManager.Session, pNotificationAccessed.ServiceNot, pNotificationAccessed.DocViewOp);
                if (fullNotificationData == null)
                    throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet, 1));

                // The use case's Result holds the operation tree; its Childs are the candidate
                // operations that the notification's accessible operations are matched against.
                var responseAccessableOperation = await _getNotificationsOperationUseCase.ExecuteAsync();

                var initialOperation = responseAccessableOperation.Result;

                var children = new List<VellabexOperationViewModel>();
                // With null Childs the list stays empty, no operation matches, and viewableFields
                // stays null, so server labels are used unchanged.
                if (initialOperation.Childs != null)
                    foreach (var subOp in initialOperation.Childs)
                    {
                        children.Add(subOp);
                    }

                List<VellabexDocumentDataIdentifierViewModel> viewableFields = null;
                // When several accessible operations match view-document operations, the last one
                // wins for both viewableFields and MetadataEndpoint.
                if (pNotificationAccessed.AccessableOperations != null)
                    foreach (var accessableOp in pNotificationAccessed.AccessableOperations)
                    {
                        var operation = children.FirstOrDefault(c => c.Id.Equals(accessableOp.OperationId));
                        if (operation != null)
                        {

                            // Only the version 124 view-document type carries viewable fields and
                            // a metadata endpoint; other matched operation types are ignored.
                            if (operation is Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel)
                            {
                                var operationView = (Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel)operation;
                                viewableFields = operationView.ViewableFields;
                                MetadataEndpoint = operationView.DocumentMetadataEndpoint;
                            }
                        }
                    }
                var list = fullNotificationData.GetDocumentData();
                var metadataList = new List<VellabexFullNotificationViewModel.MetadataModel>();
                // Each document data item becomes one metadata row. The header defaults to the
                // server label and is replaced by a viewable field's label when FieldIds match and
                // that label is non-null. Example: item FieldId 5 labelled "A" with viewable field
                // 5 labelled "B" gives header "B".
                foreach (var metaLabel in list)
                {
                    var contentText = metaLabel.Label;
                    if (viewableFields != null && viewableFields.Any())
                    {
                        var field = viewableFields.FirstOrDefault(f => f.FieldId.Equals(metaLabel.FieldId));
                        if (field != null)
                        {
                            if (field.Label != null)
                                contentText = field.Label;
                        }
                    }
                    var metadata = new VellabexFullNotificationViewModel.MetadataModel
                    {
                        Id = (short)metaLabel.FieldId,
                        Header = contentText,
                        Value = metaLabel.Value
                    };
                    metadataList.Add(metadata);
                }

                // Audit entries map one to one, with the entry's Status copied into State.
                var audits =
                     fullNotificationData.GetAuditTrail()
                         .Select(
                             pAudit =>
                                 new VellabexFullNotificationViewModel.AuditTrailModel
                                 {
                                     Date = pAudit.Date,
                                     State = pAudit.Status,
                                     User = pAudit.User

                                 }).ToList();

                // The same instance passed in is mutated and returned, so the caller's object
                // already holds the new lists.
                pNotificationAccessed.NotificationDetailMetadataList = metadataList;
                pNotificationAccessed.AuditTrailList = audits;

                return pNotificationAccessed;
            }
            catch (Exception e)
            {
                // On any failure the error is shown and reported, and a new empty view model is
                // returned instead of the input.
                await DialogService.ShowError(e.Message, LocalizationService.GetTextFor(LocalizationConstants.LC.button_confirm, 1), null);
                Xamarin.Insights.Report(e);
                return new VellabexFullNotificationViewModel();
            }
            finally
            {
                // Runs on both the success and error paths, so the busy indicator is always
                // cleared.
                IsBusy = false;
            }
        }

        public async Task<List<VellabexDocumentDataMobile>> GetMetadataForAmend(VellabexDocumentId pDocumentID)
        {
            try
            {
                IsBusy = true;
                // The document is identified by its GUID as a string plus its secure location,
                // read through the endpoint stored by FillNotification.
                var documentMetadata = await PridefenWebService.GetMetadataForAmend(SessionManager.Session, MetadataEndpoint, pDocumentID.DocumentGuid.ToString(), pDocumentID.DocumentSecureLocation);
                if (documentMetadata == null)
                    throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet, 1));

                return documentMetadata;
            }
            catch (Exception e)
            {
                // Returns null after showing the error; GoToEForm treats null as a signal to stop
                // without navigating.
                await DialogService.ShowError(e.Message, LocalizationService.GetTextFor(LocalizationConstants.LC.button_confirm, 1), null);
                Xamarin.Insights.Report(e);
                return null;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it; navigation happens only after the amend
        /// metadata has arrived.
        /// </summary>
        public async void GoToEForm(List<string> fieldsToAmend, string eFormID, VellabexDocumentId pDocumentID)
        {
            // Cloning keeps the cached form in SessionManager.EForms unchanged by the edits below.
            var eForm = SessionManager.EForms.FirstOrDefault(eform => eform.ID == eFormID).Clone();
            // Runs before filling, so single blank values in the template become null.
            ClearEmptyValues(eForm);
            var amendment = await GetMetadataForAmend(pDocumentID);
            if (amendment == null)
                return;
            // Refers to the same list rather than a copy. Removing each matched entry means it is
            // used once, so a second template field with the same keyword takes the next entry
            // with that label.
            var copyMetadata = amendment;

            for (int i = 0; i < eForm.FieldGroups.Count; i++)
            {
                for (int j = 0; j < eForm.FieldGroups[i].TemplateFields.Count; j++)
                {
                    var templateField = eForm.FieldGroups[i].TemplateFields[j];
                    var docMetadata = copyMetadata.Find(doc => doc.Label == templateField.Keyword);
                    if (docMetadata != null)
                    {
                        // Only the first value is used; an empty first value leaves the field's
                        // values as they were, but the entry is still removed below.
                        if (docMetadata.Values[0] != "")
                        {
                            eForm.FieldGroups[i].TemplateFields[j].Values = new List<string>();
                            eForm.FieldGroups[i].TemplateFields[j].Values.Add(docMetadata.Values[0]);
                            // A hidden field that receives a value is made visible, and a
                            // Hidden=true entry is recorded so the change can be rolled back.
                            if (eForm.FieldGroups[i].TemplateFields[j].Hidden)
                            {
                                eForm.FieldGroups[i].TemplateFields[j].Hidden = false;
                                var affectedField = new VellabexAffectedField { FieldName = templateField.Keyword, FieldProperty = FieldTemplateProperty.Hidden, FieldValue = true };
                                if (eForm.FieldGroups[i].TemplateFields[j].OriginalAffectedFieldListForRollback == null)
                                {
                                    eForm.FieldGroups[i].TemplateFields[j].OriginalAffectedFieldListForRollback = new List<VellabexAffectedField>();
                                }
                                eForm.FieldGroups[i].TemplateFields[j].OriginalAffectedFieldListForRollback.Add(affectedField);
                            }
                        }
                        copyMetadata.Remove(docMetadata);
                    }
                    // Fields not listed for amendment become read-only, with a ReadOnly=false
                    // rollback entry; fields already read-only get no entry.
                    if (!fieldsToAmend.Contains(templateField.Keyword))
                    {
                        if (!eForm.FieldGroups[i].TemplateFields[j].ReadOnly)
                        {
                            eForm.FieldGroups[i].TemplateFields[j].ReadOnly = true;
                            var affectedField = new VellabexAffectedField { FieldName = templateField.Keyword, FieldProperty = FieldTemplateProperty.ReadOnly, FieldValue = false };
                            if (eForm.FieldGroups[i].TemplateFields[j].OriginalAffectedFieldListForRollback == null)
                            {
                                eForm.FieldGroups[i].TemplateFields[j].OriginalAffectedFieldListForRollback = new List<VellabexAffectedField>();
                            }
                            eForm.FieldGroups[i].TemplateFields[j].OriginalAffectedFieldListForRollback.Add(affectedField);
                        }
                    }
                }
            }
            eForm.Clear = false;
            eForm.DocumentId = pDocumentID.DocumentGuid.ToString();
            // The terms screen is shown first when the form has named acceptance terms. Each
            // branch passes a further clone rather than the edited instance.
            if (eForm.AcceptanceTerms?.Name != null)
                NavigationService.NavigateTo("EFormTermsId", eForm.Clone());
            else
                NavigationService.NavigateTo("EFormId", eForm.Clone());
        }

        /// <summary>
        /// Nulls Values only when a field holds exactly one value that is null or empty. Example:
        /// [""] becomes null, while ["", "x"] and ["x"] stay unchanged.
        /// </summary>
        private void ClearEmptyValues(EForm eForm)
        {
            var templateFields = eForm.FieldGroups.SelectMany(fg => fg.TemplateFields);
            foreach (var fieldTemplate in templateFields)
            {
                if (fieldTemplate.Values?.Count == 1)
                {
                    if (fieldTemplate.Values.Count(string.IsNullOrEmpty) > 0)
                    {
                        fieldTemplate.Values = null;
                    }
                }
            }
        }
        
        #endregion
    }
}
