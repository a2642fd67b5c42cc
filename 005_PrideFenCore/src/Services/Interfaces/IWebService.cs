using System.Collections.Generic;
using System.Threading.Tasks;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Gateways.Models.History;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Core.UseCases.Submission.Models;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._124.DomainEntities.NotificationList;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;
using System;

namespace PrideFen.Core.Services.Interfaces
{
    /// <summary>
    /// Interface for the services provided by the web service of PridefenService
    /// </summary>
    public interface IWebService
    {
        /// <summary>
        /// Username and password sign-in. The returned Session is what the later session-based
        /// calls take.
        /// </summary>
        Task<Session> Login(BasicAuthRequest pRequest);

        /// <summary>
        /// Sign-in through an external identity provider. It yields the same Session type as Login.
        /// </summary>
        Task<Session> LoginWithServiceProvider(ProviderAuthRequest pRequest);

        /// <summary>
        /// Sign-in with a previously issued token instead of credentials.
        /// </summary>
        Task<Session> LoginWithToken(TokenAuthRequest pRequest);

        /// <summary>
        /// Returns only whether the request succeeded. No session is created.
        /// </summary>
        Task<bool> ResetPassword(ResetBasicAuthRequest pRequest);

        /// <summary>
        /// Ends the current server session. The result reports success as a bool.
        /// </summary>
        Task<bool> Logout();

        /// <summary>
        /// Lists the operations available to the user at the given endpoint. Later calls such as
        /// EFormOperations and HistoryOperations take one of these Operation values.
        /// </summary>
        Task<List<Operation>> UserOperations(EndPoint pRequest);

        /// <summary>
        /// Returns the default EForm returned by the service or null
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="pProgress"></param>
        /// <returns></returns>
        Task<EForm> EFormOperations(Operation operation, VellabexProgress pProgress = null);

        /// <summary>
        /// Fetches the history entries for one operation.
        /// </summary>
        Task<List<HistoryProcessEntry>> HistoryOperations(Operation operation);

        /// <summary>
        /// Returns per-chart submission counts. The optional progress reports download progress.
        /// </summary>
        Task<List<HistoryChartCountEntry>> FetchCountSubmissions(FetchCountSubmissionsRequest pRequest, VellabexProgress pProgress = null);

        /// <summary>
        /// Returns the individual submission log entries matching the request.
        /// </summary>
        Task<List<HistoryLogEntry>> GetSubmissions(GetSubmissionsRequest pRequest, VellabexProgress pProgress = null);

        /// <summary>
        /// Resolves endpoints keyed by string for the given operation ids. The IMEI and ICCID
        /// parameters identify the device to the server.
        /// </summary>
        Task<Dictionary<string, EndPoint>> UserEndpoints(string sessionToken, EndPoint endpoint, List<string> operationIds, string tempIMEI, string tempICCID);

        /// <summary>
        /// Posts the eForm for processing for submission
        /// </summary>
        /// <returns></returns>
        /// <param name="pProgress"></param>
        Task<bool> Processsubmission(Session session, EndPoint endpoint,
                                     string operationID, int attachmentCount, string eformZipName,
                                     string simSerialNumber, string EMEI, byte[] file,
                                     System.DateTime zipCreatedDate, bool zipEncrypted,
                                     VellabexProgress pProgress, int timeout, System.DateTime formStartTime);

        /// <summary>
        /// Post method to update the session based in token and username
        /// Return the session updated for this user
        /// </summary>
        /// <param name="pRequest">Info about the session to be updated</param>
        /// <returns></returns>
        Task<Session> UpdateMobileSessionToken(UpdateAuthRequest pRequest);

        /// <summary>
        /// Takes the user's pincode.
        /// </summary>
        /// <returns>The pincode.</returns>
        /// <param name="pUsername">Username.</param>
        /// <param name="pLanguage">Language.</param>
        Task<string> GetPincode(string pUsername, string pLanguage);

        /// <summary>
        /// Makes a POST to an endpoint that returns a collection with a and b values
        /// </summary>
        /// <returns>The field.</returns>
        /// <param name="pValidationRequestData">P request.</param>
        /// <param name="template">Template.</param>
        /// <param name="validation">Validation.</param>
        Task<DataFieldValidationResult> ValidateField(ValidationRequestData pValidationRequestData,
                                                      InputTemplate template,
                                                      VellabexExternalValidationConfiguration validation);

        /// Makes a POST to an endpoint that returns a collection with a and b values
        Task<DataFieldValidationResult> ValidateMultipleFields(ValidationRequestData pValidationRequest, EndPoint validationEndpoint);

        /// <summary>
        /// Makes a POST request to send the report to the PridefenService containing
        /// the info on the send intent created by the user performed in the eFormList view
        /// </summary>
        /// <returns><c>true</c>, if freemium report was sent, <c>false</c> otherwise.</returns>
        /// <param name="pEformType">P eform type.</param>
        /// <param name="pSuccessOrErrorStatus">P success or error status.</param>
        /// <param name="pUsername">P username.</param>
        Task<bool> SendFreemiumReport(string pEformType, string pEformDescription, string pIntentAppSent,
                                      string pSuccessOrErrorStatus, string pUsername, EndPoint endpoint);

        /// <summary>
        /// Registers the notification hub registration identifier.
        /// </summary>
        /// <returns>The notification hub registration identifier.</returns>
        Task<bool> RegisterNotificationHubRegistrationId(
                 string registrationIdRegisterEndpoint, string registrationId, string token,
                 Models.Environment environment, string appVersion);

        /// <summary>
        /// First step of the notification chain. Its result feeds GetServiceDataNotifications and
        /// GetServiceDataContentNotifications.
        /// </summary>
        Task<VellabexOpNotificationListViewModel> GetOpServiceNotifications(Models.Session session, Models.Operation operation);

        /// <summary>
        /// Expands the operation's notification list into the documents to amend.
        /// </summary>
        Task<List<VellabexNotificationDocumentToAmendViewModel>> GetServiceDataNotifications(Models.Session session, VellabexOpNotificationListViewModel opServiceNotifications);

        /// <summary>
        /// Fetches the content for the documents from the previous step. It needs the child
        /// operations, the list and the documents together.
        /// </summary>
        Task<List<ServiceDataNotificationsResponseItemModel>> GetServiceDataContentNotifications(Models.Session session, List<VellabexOperationViewModel> notificationOperationsChildList, VellabexOpNotificationListViewModel opServiceNotifications, List<VellabexNotificationDocumentToAmendViewModel> notificationDocList);

        /// <summary>
        /// Loads the full document behind one notification, using the document-view operation.
        /// </summary>
        Task<VellabexDocumentMobile> GetServiceDataFullContentNotification(Models.Session session, Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList.VellabexNotificationDocumentEventViewModel notificationDoc, VellabexOpMobileViewDocumentViewModel docViewOp);

        /// <summary>
        /// Takes a plain URL rather than a session, unlike the other notification and document
        /// calls.
        /// </summary>
        Task<List<VellabexBestPracticesViewModel>> GetUserTrainingData(string pUrlBestPractices);

        /// <summary>
        /// Moves a document to another workflow state. rulesModification travels together with the
        /// change view model.
        /// </summary>
        Task<bool> ChangeDocumentStatusNotificationService(Models.Session session, Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList.VellabexNotificationDocumentEventViewModel notificationDoc, Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments.VellabexOpMobileChangeDocumentWorkflowViewModel docChangeVM, string rulesModification);

        /// <summary>
        /// Names the environment the client is currently pointed at.
        /// </summary>
        string CurrentEndpointType();

        /// <summary>
        /// True when the client is targeting production. Callers can branch on this without parsing
        /// CurrentEndpointType.
        /// </summary>
        bool IsProd();

        /// <summary>
        /// Saves the user data.
        /// </summary>
        /// <returns>The user data.</returns>
        /// <param name="pUserId">P user identifier.</param>
        /// <param name="pName">P name.</param>
        /// <param name="pEmail">P email.</param>
        /// <param name="pPhoneNumber">P phone number.</param>
        /// <param name="pCountry">P country.</param>
        /// <param name="pRegion">P region.</param>
        /// <param name="pLanguage">P language.</param>
        Task<VellabexUserEditProfileViewModel> SaveUserData(string pUserId, string pName, string pEmail, string pPhoneNumber, string pCountry, string pRegion, string pLanguage);

        /// <summary>
        /// Save User Profile picture
        /// </summary>
        Task<bool> SaveUserProfilePhoto(string userId, string base64Image, string mimeType);

        /// <summary>
        /// Validates the auth rule.
        /// </summary>
        /// <returns>Indicates if it's possible to validate all auth rules and a list of invalid rules (if any).</returns>
        /// <param name="pUsername">P username.</param>
        /// <param name="pICCID">P iccid.</param>
        /// <param name="pIMEI">P imei.</param>
        /// <param name="pApplicationVersion">P application version.</param>
        /// <param name="pLanguage">P language.</param>
        Task<AuthRuleValidationResult> ValidateAuthRule(string pUsername, string pICCID, string pIMEI, string pApplicationVersion, string pLanguage);

        /// <summary>
        /// Gets the metadata for amend editor configuration.
        /// </summary>
        /// <returns>The metadata for amend editor configuration.</returns>
        /// <param name="session">The Session object.</param>
        /// <param name="metadataEndpoint">The endpoint to be called.</param>
        /// <param name="docGuid">The document GUID field.</param>
        Task<List<VellabexDocumentDataMobile>> GetMetadataForAmend(Models.Session session, VellabexEndPointViewModel metadataEndpoint, string docGuid, string documentSecureLocation);

        /// <summary>
        /// Runs a batch of specfici validations configured in the Configuration Tool.
        /// </summary>
        /// <returns>The submission online action.</returns>
        Task<DataFieldValidationResult> OnSubmissionOnlineAction(OnSubmissionOnlineActionRequest pRequest);

    }
}
