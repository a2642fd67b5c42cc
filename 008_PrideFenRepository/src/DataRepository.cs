/*
 * Serves several gateway interfaces from one place, answering most reads from an in-memory store
 * first, then a persistent cache, and only then the web service. Login and token-update calls
 * store pieces of the returned session (operations endpoint, push settings, telephony validations,
 * refresh flag, user, session) that later reads depend on, so a successful login must come before
 * operations or best-practice fetches. Operations and eforms are kept in two generations: the
 * current one under plain keys and a pending one under "new_operations" and "_new"-suffixed keys,
 * which the last three methods reconcile and promote. The shared-preferences flag
 * "refresh_operations" decides whether GetOperationsAsync may reuse the stored list or must call
 * the web.
 */
using PrideFen.Core.Exceptions;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Gateways.Models.BestPractices;
using PrideFen.Core.Gateways.Models.Freemium;
using PrideFen.Core.Gateways.Models.History;
using PrideFen.Core.Gateways.Models.Operations;
using PrideFen.Core.Gateways.Models.Sessions;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases.Submission.Models;
using PrideFen.Repository.Memory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;

namespace PrideFen.Repository
{
    /// <summary>
    /// One object implements every listed gateway, so each gateway sees the same memory, cache and
    /// preference state. A write through one interface, such as a login, changes what reads through
    /// another return.
    /// </summary>
    public class DataRepository : IAuthGateway, IOperationGateway, IUserGateway, IHistoryGateway, IFreemiumGateway, ISubmissionGateway, IBestPracticesGateway, INotificationsGateway
    {
        /// <summary>
        /// Persistent store addressed by string keys; its entries outlive the in-memory store and
        /// are removed only by explicit Remove calls or CleanAllFilesAsync.
        /// </summary>
        private readonly ICacheService _cacheService;
        private readonly IWebService _webService;
        /// <summary>
        /// In-memory store used as the first lookup level. Entries are stored either under a string
        /// key or by value alone, the latter found again with Contains&lt;T&gt;/Get&lt;T&gt;.
        /// </summary>
        private readonly IMemoryPlugin _memoryService;
        /// <summary>
        /// Holds the "refresh_operations" flag that controls when operations are fetched again from
        /// the web.
        /// </summary>
        private readonly ISharedPreferencesService _sharedPreferencesService;

        /// <summary>
        /// Only stores the four services; nothing is loaded until a gateway method is called.
        /// </summary>
        public DataRepository(ICacheService pCacheService, IWebService pWebService, IMemoryPlugin pMemoryRepository, ISharedPreferencesService pSharedPreferences)
        {
            _cacheService = pCacheService;
            _webService = pWebService;
            _memoryService = pMemoryRepository;
            _sharedPreferencesService = pSharedPreferences;
        }

        /// <summary>
        /// Each LoginAsync overload follows the same pattern. It calls the matching web login,
        /// stamps the session with the app version from the request, and persists it through
        /// HandleSessionAsync. Failures are turned into an AuthResponse instead of being thrown.
        /// </summary>
        public async Task<AuthResponse> LoginAsync(BasicAuthRequest pLoginRequest)
        {
            try
            {
                Session sessionFromWebService = await _webService.Login(pLoginRequest);
                // The version is set before HandleSessionAsync so the cached and in-memory session
                // both carry it.
                sessionFromWebService.LastAppVersionUsed = pLoginRequest.Environment.AppVersion;
                await HandleSessionAsync(sessionFromWebService);
                return new AuthResponse(true);
            }
            catch (Error e)
            {
                // Domain errors are returned as they are; any other exception is wrapped in an
                // Error named after its type, so callers only ever receive an AuthResponse.
                return new AuthResponse(e);
            }
            catch (Exception ex)
            {
                return new AuthResponse(new Error(ex.GetType().ToString(), ex.Message));
            }
        }

        public async Task<AuthResponse> LoginAsync(TokenAuthRequest pLoginRequest)
        {
            try
            {
                Session sessionFromWebService = await _webService.LoginWithToken(pLoginRequest);
                sessionFromWebService.LastAppVersionUsed = pLoginRequest.Environment.AppVersion;
                await HandleSessionAsync(sessionFromWebService);
                return new AuthResponse(true);
            }
            catch (Error e)
            {
                return new AuthResponse(e);
            }
            catch (Exception ex)
            {
                return new AuthResponse(new Error(ex.GetType().ToString(), ex.Message));
            }
        }

        public async Task<AuthResponse> LoginAsync(ProviderAuthRequest pLoginRequest)
        {
            try
            {
                Session sessionFromWebService =
                    await _webService.LoginWithServiceProvider(pLoginRequest);
                sessionFromWebService.LastAppVersionUsed = pLoginRequest.Environment.AppVersion;
                await HandleSessionAsync(sessionFromWebService);
                return new AuthResponse(true);
            }
            catch (Error e)
            {
                return new AuthResponse(e);
            }
            catch (Exception ex)
            {
                return new AuthResponse(new Error(ex.GetType().ToString(), ex.Message));
            }
        }

        /// <summary>
        /// Refreshes the mobile session token and stores the new session exactly as a login does,
        /// including overwriting the refresh flag, user and operations endpoint.
        /// </summary>
        public async Task<AuthResponse> UpdateAsync(UpdateAuthRequest pUpdateAuthRequest)
        {
            try
            {
                Session sessionFromWebService = await _webService.UpdateMobileSessionToken(pUpdateAuthRequest);
                sessionFromWebService.LastAppVersionUsed = pUpdateAuthRequest.Environment.AppVersion;
                await HandleSessionAsync(sessionFromWebService);
                return new AuthResponse(true);
            }
            catch (Error e)
            {
                return new AuthResponse(e);
            }
            catch (Exception ex)
            {
                return new AuthResponse(new Error(ex.GetType().ToString(), ex.Message));
            }
        }

        /// <summary>
        /// Get Session on memory or cache
        /// </summary>
        public async Task<SessionResponse> GetSessionAsync()
        {
            // Checks memory first; the entry there is the one written by SaveSessionAsync or by an
            // earlier cache hit below.
            if (_memoryService.Contains<SessionResponse>())
            {
                return _memoryService
                    .Get<SessionResponse>();
            }

            // Falls back to the session written under "session_data" by SaveSessionAsync. A
            // missing entry comes back as a SessionResponse carrying NotFoundError, not as an
            // exception.
            Session session = await _cacheService.Load("session_data", (Session)null);
            if (session == null)
            {
                SessionResponse response = new SessionResponse(new NotFoundError("Session"));
                return response;
            }

            SessionResponse sessionResponse = new SessionResponse(session);
            // Caches the loaded session in memory so the next call skips the persistent cache.
            _memoryService.Set(sessionResponse, false);
            return sessionResponse;
        }

        public async Task<bool> LogoutAsync()
        {
            // Local data is wiped before the web logout, so it is gone even if the web call fails.
            bool cleanResult = await CleanAllFilesAsync();

            // Logout is the left operand of &&, so it is always awaited; the result is true only
            // when both the web logout and the cleanup succeed, and cleanup always reports true.
            return await _webService.Logout() && cleanResult;
        }

        public async Task<OperationsResponse> GetOperationsAsync()
        {
            // The flag defaults to true when absent, so the first call after install or logout
            // goes to the web. Only when it is false is the stored list tried, and a missing or
            // failed local read still falls through to the web fetch.
            if (!_sharedPreferencesService.GetBool("refresh_operations", true))
            {
                var localOperations = await GetLocalOperationsAsync();
                if (localOperations.Data != null && localOperations.Error == null)
                {
                    return localOperations;
                }
            }

            try
            {
                EndPoint operationsEndPoint = await GetOperationsEndPointAsync();
                List<Operation> listOps = await _webService.UserOperations(operationsEndPoint);
                // Starts as an empty list so a null web result still produces a valid, empty
                // response and the cache and memory steps below run normally.
                OperationsResponse response = new OperationsResponse(new List<Operation>());

                // Important ordering
                if (listOps != null)
                {
                    // Sorting by Order happens before filtering, so the response keeps the zone-8
                    // operations in Order sequence. Example: A(Order 3, zone 8), B(Order 1, zone
                    // 9), C(Order 2, zone 8) sorts to B, C, A; the response is [C, A] and B
                    // becomes the history operation.
                    listOps = listOps
                        .OrderBy(pO => pO.Order)
                        .ToList();
                    response = new OperationsResponse(
                        listOps.Where(op => op.OperationZoneID == 8)
                            .ToList());
                    _memoryService.Set(response);
                }

                // The first operation with OperationZoneID 9 is stored under "history_log" for
                // GetHistoryOperation; when the fetched list has none, any earlier copy is removed
                // from both stores so a stale entry is not served.
                Operation historyOperation = listOps?.FirstOrDefault(op => op.OperationZoneID == 9);
                if (historyOperation != null)
                {
                    _memoryService.Set("history_log", historyOperation);
                    await _cacheService.Save("history_log", historyOperation);
                }
                else
                {
                    _memoryService.Remove("history_log");
                    await _cacheService.Remove("history_log");
                }

                // The same rule applies to zone 10 and the "notifications_op" key read by
                // GetNotificationsOperation.
                Operation notificationsOperation = listOps?.FirstOrDefault(op => op.OperationZoneID == 10);
                if (notificationsOperation != null)
                {
                    _memoryService.Set("notifications_op", notificationsOperation);
                    await _cacheService.Save("notifications_op", notificationsOperation);
                }
                else
                {
                    _memoryService.Remove("notifications_op");
                    await _cacheService.Remove("notifications_op");
                }

                // Dropping best practices forces GetBestPracticesAsync to fetch them again from
                // the web on its next call.
                _memoryService.Remove("best_practices");
                await _cacheService.Remove("best_practices");

                await _cacheService.Save("operations", response.Data);
                _memoryService.Set(response);
                // Each returned operation's cached eform, stored under the operation Id by
                // GetEformFromWebAsync, is deleted so GetEformAsync loads a fresh form when it
                // finds no copy in memory.
                foreach (var data in response.Data)
                    await _cacheService.Remove(data.Id);

                _sharedPreferencesService.Remove("refresh_operations");
                // Marks the list as fresh so later calls reuse it until a session or logout resets
                // the flag.
                _sharedPreferencesService.PutBool("refresh_operations", false);
                return response;
            }
            catch (Error e)
            {
                // Errors are returned inside the response; the refresh flag stays unchanged, so
                // the next call tries the web again.
                return new OperationsResponse(e);
            }
            catch (Exception e)
            {
                return new OperationsResponse(new Error("API ERROR", e.Message));
            }
        }

        /// <summary>
        /// Clears only in-memory operation and eform entries by type; the persistent cache keeps
        /// them, so later reads reload them from there. Always returns true.
        /// </summary>
        public async Task<bool> RemoveAllOperations()
        {
            _memoryService.RemoveByType(typeof(Operation));
            _memoryService.RemoveByType(typeof(OperationsResponse));
            _memoryService.RemoveByType(typeof(EForm));
            _memoryService.RemoveByType(typeof(EFormResponse));
            
            return true;
        }

        public async Task<EFormResponse> GetEformAsync(string pOperationId)
        {
            // Lookup order is memory under the operation Id, then the cache under the same key,
            // then the web.
            if (_memoryService.Contains(pOperationId))
                return new EFormResponse(_memoryService.Get<EForm>(pOperationId));

            EForm cacheData = await _cacheService.Load(pOperationId, (EForm)null);
            // A cached form is used only when its ID matches the requested operation; otherwise it
            // is fetched from the web again.
            if (cacheData != null && cacheData.ID == pOperationId)
            {
                _memoryService.Set(pOperationId, cacheData);
                return new EFormResponse(cacheData);
            }

            return await GetEformFromWebAsync(pOperationId);
        }

        /// <summary>
        /// Reports whether the next GetOperationsAsync call will go to the web; true when the flag
        /// has never been set.
        /// </summary>
        public bool FetchOperations()
        {
            return _sharedPreferencesService.GetBool("refresh_operations", true);
        }

        /// <summary>
        /// Reads only local stores; the value exists only if a session carried telephony
        /// validations, which HandleSessionAsync then saved. Otherwise a NotFoundError response is
        /// returned.
        /// </summary>
        public async Task<TelephonyValidationResponse> GetTelephonyValidations()
        {
            if (_memoryService.Contains("TelephonyDataValidation"))
                return new TelephonyValidationResponse(_memoryService.Get<TelephonyDataValidation>("TelephonyDataValidation"));

            TelephonyDataValidation cacheData = await _cacheService.Load("TelephonyDataValidation", (TelephonyDataValidation)null);
            if (cacheData != null)
            {
                _memoryService.Set("TelephonyDataValidation", cacheData);

                return new TelephonyValidationResponse(cacheData);
            }

            return new TelephonyValidationResponse(new NotFoundError("TelephonyDataValidation don't exists"));
        }

        /// <summary>
        /// Unlike the response-returning getters, this throws NotFoundError when no user was saved
        /// by a login.
        /// </summary>
        public async Task<User> GetUser()
        {
            if (_memoryService.Contains<User>())
                return _memoryService.Get<User>();
            User user = await _cacheService.Load("user_data", (User)null);
            if (user == null)
                throw new NotFoundError("User");

            _memoryService.Set(user);
            return user;
        }

        /// <summary>
        /// Finds the operation by Id in the current operation list and asks the web service for its
        /// form. The result is saved to the cache under the operation Id but not to memory, so the
        /// next GetEformAsync call finds it in the cache.
        /// </summary>
        private async Task<EFormResponse> GetEformFromWebAsync(string pOperationId)
        {
            try
            {
                Operation operation = (await GetLocalOperationsAsync()).Data.FirstOrDefault(op => op.Id == pOperationId);
                EForm eform = await _webService.EFormOperations(operation);
                EFormResponse response = new EFormResponse(eform);
                await _cacheService.Save(pOperationId, response.Data);
                return response;
            }
            catch (Exception )
            {
                // Exceptions reach the caller unchanged instead of being wrapped in an
                // EFormResponse.
                throw;
            }
        }

        /// <summary>
        /// Works like GetEformAsync for the pending generation: keys carry the "_new" suffix and
        /// the operation comes from the new operations list.
        /// </summary>
        public async Task<EFormResponse> GetNewEformAsync(string pOperationId)
        {
            if (_memoryService.Contains(pOperationId + "_new"))
                return new EFormResponse(_memoryService.Get<EForm>(pOperationId + "_new")); 

            EForm cacheData = await _cacheService.Load(pOperationId + "_new", (EForm)null);

            // The cached form counts only if its ID matches the operation. Otherwise the form
            // is fetched again from the web.
            if (cacheData != null && cacheData.ID == pOperationId)
            {
                _memoryService.Set(pOperationId + "_new", cacheData);
                return new EFormResponse(cacheData);
            }

            return await GetNewEformFromWebAsync(pOperationId);

        }

        private async Task<EFormResponse> GetNewEformFromWebAsync(string pOperationId)
        {
            try
            {
                // First, unlike FirstOrDefault, throws when no pending operation has this Id; that
                // exception is rethrown to the caller.
                Operation operation = (await GetNewOperationsAsync()).Data.First(op => op.Id == pOperationId);
                EForm eform = await _webService.EFormOperations(operation);
                EFormResponse response = new EFormResponse(eform);
                // Stored under the "_new" key so it stays apart from the current eform until
                // SetNewEformsAsCurrentEformsAsync promotes it.
                await _cacheService.Save(pOperationId + "_new", response.Data);
                return response;
            }
            catch (Exception )
            {

                throw;
            }
        }

        /// <summary>
        /// Reads the zone-9 operation stored by GetOperationsAsync or
        /// SetNewOperationsAsCurrentOperationsAsync, from memory then cache; throws NotFoundError
        /// when neither store has it.
        /// </summary>
        public async Task<Operation> GetHistoryOperation()
        {
            if (_memoryService.Contains("history_log"))
            {
                return
                    _memoryService
                    .Get<Operation>("history_log");
            }

            Operation historyOperation = await _cacheService.Load("history_log", (Operation)null);
            if (historyOperation != null)
            {
                _memoryService.Set("history_log", historyOperation);
                return historyOperation;
            }

            throw new NotFoundError("History Log not found");
        }

        /// <summary>
        /// Same lookup as GetHistoryOperation, for the zone-10 operation under "notifications_op".
        /// </summary>
        public async Task<Operation> GetNotificationsOperation()
        {
            if (_memoryService.Contains("notifications_op"))
            {
                return
                    _memoryService
                        .Get<Operation>("notifications_op");
            }

            Operation opCache = await _cacheService.Load("notifications_op", (Operation)null);
            if (opCache != null)
            {
                _memoryService.Set("notifications_op", opCache);
                return opCache;
            }
            throw new NotFoundError("Notifications not found");
        }

        /// <summary>
        /// Straight pass-through to the web service, with no caching and no error wrapping.
        /// </summary>
        public async Task<List<HistoryProcessEntry>> GetHistoryProcessEntries(Operation pRequest)
        {
            return
                await
                    _webService.HistoryOperations(pRequest);
        }

        /// <summary>
        /// Pass-through as well; exceptions from the web call propagate to the caller.
        /// </summary>
        public async Task<List<HistoryChartCountEntry>> FetchCountSubmissions(
           FetchCountSubmissionsRequest
               pRequest)
        {
            return
                await
                    _webService
                        .FetchCountSubmissions(
                                   pRequest);
        }

        /// <summary>
        /// Unpacks the report request into the separate arguments the web service takes; the
        /// boolean result is passed on unchanged.
        /// </summary>
        public async Task<bool> SendReportAsync(ReportRequest pRequest)
        {
            return
                await _webService.SendFreemiumReport(
                                                     pRequest.EformId,
                                                     pRequest.EformDescription,
                                                     pRequest.IntentApp,
                                                     pRequest.ErrorOrSuccess,
                                                     pRequest.UserName,
                                                     pRequest.EndPoint
                                                     );
        }

        /// <summary>
        /// Persists everything later reads rely on. The operations endpoint goes to both stores
        /// because GetOperationsEndPointAsync checks memory before cache.
        /// </summary>
        private async Task HandleSessionAsync(Session pSession)
        {
            try
            {
                await _cacheService.Save("operations_endpoint", pSession.OperationsEndPoint);
                _memoryService.Set("operations_endpoint", pSession.OperationsEndPoint);
                await _cacheService.Save(key: "PushSettings", value: pSession.PushNotificationSettings);

                // Telephony validations are saved only when the session has them; an earlier saved
                // value is otherwise left in place.
                if (pSession.TelephonyDataValidation != null)
                    await _cacheService.Save(key: "TelephonyDataValidation", value: pSession.TelephonyDataValidation);

                // The server decides through the session whether the next GetOperationsAsync call
                // must refetch.
                _sharedPreferencesService.PutBool("refresh_operations", pSession.RefreshOperations);

                await SaveUserAsync(pSession.User);
                await SaveSessionAsync(pSession);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Publishes the session three ways: the static SessionManager.Session, the "session_data"
        /// cache entry read by GetSessionAsync, and the in-memory response.
        /// </summary>
        private async Task SaveSessionAsync(Session pSession)
        {
            SessionManager.Session = pSession;
            SessionResponse session = new SessionResponse(pSession);
            await _cacheService.Save("session_data", pSession);
            _memoryService.Set(session);
        }

        /// <summary>
        /// Writes "user_data", the entry GetUser falls back to.
        /// </summary>
        private async Task SaveUserAsync(User pUser)
        {
            await _cacheService.Save("user_data", pUser);
        }

        /// <summary>
        /// Returns the in-memory operations or, failing that, the cached list. A cache hit is not
        /// copied into memory. When neither exists, the response carries NotFoundError.
        /// </summary>
        private async Task<OperationsResponse> GetLocalOperationsAsync()
        {
            if (_memoryService.Contains<OperationsResponse>())
            {
                return _memoryService.Get<OperationsResponse>();
            }
            else
            {
                var cacheData = await _cacheService.Load("operations", (List<Operation>)null);
                if (cacheData != null)
                    return new OperationsResponse(cacheData);
                else
                    return new OperationsResponse(new NotFoundError("Operations not found"));
            }

        }

        /// <summary>
        /// Fetches the pending generation. There is no refresh flag here: a stored pending list is
        /// always reused, and the web is called only when none exists.
        /// </summary>
        public async Task<NewOperationsResponse> GetNewOperationsAsync()
        {
            NewOperationsResponse localOperations = await GetLocalNewOperationsAsync();
            if (localOperations.Data != null && localOperations.Error == null)
            {
                return localOperations;
            }
            try
            {
                EndPoint operationsEndPoint = await GetOperationsEndPointAsync();
                List<Operation> listOps = await _webService.UserOperations(operationsEndPoint);
                // Unlike GetOperationsAsync, the web list is kept whole, with no sorting and no
                // zone filter.
                NewOperationsResponse response = new NewOperationsResponse(listOps);

                // Only the cache is written; memory is filled on a later read by
                // GetLocalNewOperationsAsync.
                await _cacheService.Save("new_operations", response.Data);
                return response;
            }
            catch (Error e)
            {
                return new NewOperationsResponse(e);
            }
            catch (Exception e)
            {
                return new NewOperationsResponse(new Error("API ERROR", e.Message));
            }
        }

        /// <summary>
        /// Reads pending operations from memory, then from the "new_operations" cache entry,
        /// copying a cache hit into memory.
        /// </summary>
        private async Task<NewOperationsResponse> GetLocalNewOperationsAsync()
        {
            if (_memoryService.Contains<NewOperationsResponse>())
            {
                return
                    _memoryService
                    .Get<NewOperationsResponse>();
            }

            var cacheData = await _cacheService.Load("new_operations", (List<Operation>)null);
            var newOps = new NewOperationsResponse(cacheData);

            if (cacheData != null)
                _memoryService.Set(newOps);
            if (cacheData != null)
                return new NewOperationsResponse(cacheData);
            else
                return new NewOperationsResponse(new NotFoundError("Operations not found"));
        }

        /// <summary>
        /// Returns the endpoint saved at login, or null if none was saved.
        /// </summary>
        private async Task<EndPoint> GetOperationsEndPointAsync()
        {
            if (_memoryService.Contains("operations_endpoint"))
            {
                return
                    _memoryService
                    .Get<EndPoint>("operations_endpoint");
            }
            return
                await _cacheService.Load("operations_endpoint", (EndPoint)null);
        }

        /// <summary>
        /// Deletes temp and cache files and clears memory. Removing the refresh flag makes the next
        /// GetOperationsAsync call default to a web fetch.
        /// </summary>
        private async Task<bool> CleanAllFilesAsync()
        {
            await _cacheService.DeleteTempFiles();
            await _cacheService.DeleteCacheFiles();
            _sharedPreferencesService.Remove("refresh_operations");
            _memoryService.Clear();

            return true;
        }

        /// <summary>
        /// Pass-through to the web validator using the endpoint the caller supplies.
        /// </summary>
        public async Task<DataFieldValidationResult> ValidateMultipleFieldsAsync(ValidationRequestData pRequest,
            EndPoint validationEndpoint)
        {
            return
                await _webService
                    .ValidateMultipleFields(pRequest, validationEndpoint);
        }

        public async Task<DataFieldValidationResult> ValidateFieldAsync(
                                ValidationRequestData pRequest,
                                VellabexExternalValidationConfiguration pConfiguration, InputTemplate inputTemplate)
        {
            // The web method takes the template before the configuration, so the arguments are
            // reordered here.
            return
                await _webService
                               .ValidateField(pRequest, inputTemplate, pConfiguration);
        }

        /// <summary>
        /// Lookup order is memory, then cache, then web. Each hit also sets
        /// SessionManager.TrainingData, so that static value follows whatever was returned.
        /// </summary>
        public async Task<BestPracticesResponse> GetBestPracticesAsync()
        {
            if (_memoryService.Contains("best_practices"))
            {
                var mTrainingData = new BestPracticesResponse(_memoryService.Get<List<VellabexBestPracticesViewModel>>("best_practices"));
                SessionManager.TrainingData = mTrainingData.Data;
                return mTrainingData;
            }
            else
            {
                var cacheData = await _cacheService.Load("best_practices", (List<VellabexBestPracticesViewModel>)null);

                if (cacheData != null)
                {
                    _memoryService.Set("best_practices", cacheData);

                    SessionManager.TrainingData = cacheData;

                    return new BestPracticesResponse(cacheData);
                }


                // The best-practices URL is derived from the operations endpoint by replacing
                // every "/Operations" with "/BestPractices"; for example "base/Operations/list"
                // becomes "base/BestPractices/list".
                var operationsEndPoint = await GetOperationsEndPointAsync();
                var trainingData = await _webService
                                               .GetUserTrainingData(operationsEndPoint.Url.Replace("/Operations", "/BestPractices"));

                // Only a non-empty result is cached and published to SessionManager; an empty or
                // null result is still returned, and the next call tries the web again. The web
                // result is not put into memory.
                if (trainingData != null && trainingData.Any())
                {
                    await _cacheService.Save("best_practices", trainingData);
                    SessionManager.TrainingData = trainingData;
                }
                return new BestPracticesResponse(trainingData);
            }
        }

        /// <summary>
        /// Wraps the web call the same way the login methods do, so the caller always gets a
        /// response object.
        /// </summary>
        public async Task<OnSubmissionOnlineActionResponse> OnSubmissionOnlineActionAsync(OnSubmissionOnlineActionRequest pRequest)
        {
            try
            {
                var response = await _webService
                    .OnSubmissionOnlineAction(pRequest);
                return new OnSubmissionOnlineActionResponse(response);
            }
            catch (Error e)
            {
                return new OnSubmissionOnlineActionResponse(e);
            }
            catch (Exception e)
            {
                return new OnSubmissionOnlineActionResponse(new Error(e.GetType().ToString(), e.Message));
            }
        }

        /// <summary>
        /// Promotes the pending operations to current. If no pending data can be obtained, nothing
        /// changes.
        /// </summary>
        public async Task SetNewOperationsAsCurrentOperationsAsync()
        {
            NewOperationsResponse newOperations = await GetNewOperationsAsync();
            if (newOperations.Data == null)
                return;
            // The whole pending list becomes current, without the sorting and zone-8 filter that
            // GetOperationsAsync applies.
            OperationsResponse operations = new OperationsResponse(newOperations.Data);

            // The pending entries are removed from both stores before the current ones are
            // replaced, so no stale pending copy remains to be reused later.
            _memoryService.RemoveByType(typeof(NewOperationsResponse));
            await _cacheService.Remove("new_operations");
            _memoryService.RemoveByType(typeof(OperationsResponse));
            await _cacheService.Remove("operations");

            _memoryService.Set(operations, false);
            await _cacheService.Save("operations", operations.Data);

            // History and notification operations are taken from the promoted list, with the same
            // keys and removal rules as in GetOperationsAsync.
            Operation historyOperation = operations.Data?.FirstOrDefault(op => op.OperationZoneID == 9);
            if (historyOperation != null)
            {
                _memoryService.Set("history_log", historyOperation);
                await _cacheService.Save("history_log", historyOperation);
            }
            else
            {
                _memoryService.Remove("history_log");
                await _cacheService.Remove("history_log");
            }

            Operation notificationsOperation = operations.Data?.FirstOrDefault(op => op.OperationZoneID == 10);
            if (notificationsOperation != null)
            {
                _memoryService.Set("notifications_op", notificationsOperation);
                await _cacheService.Save("notifications_op", notificationsOperation);
            }
            else
            {
                _memoryService.Remove("notifications_op");
                await _cacheService.Remove("notifications_op");
            }

            // Best practices are dropped so they are fetched again for the new operations.
            _memoryService.Remove("best_practices");
            await _cacheService.Remove("best_practices");
            
        }

        /// <summary>
        /// Deletes stored eforms for zone-8 operations that are in the current list but not in the
        /// pending one. Example: current A, B, C and pending B, C, D removes only A's entry. Run it
        /// before SetNewOperationsAsCurrentOperationsAsync: afterwards, when the refresh flag is
        /// false, the current list equals the pending one and nothing is removed.
        /// </summary>
        public async Task CleanExcessEformsAsync()
        {
            var oldOps = await GetOperationsAsync();
            var newOps = await GetNewOperationsAsync();

            var oldOpEformData = oldOps.Data.Where(op => op.OperationZoneID == 8).ToList();
            var newOpResponseEformData = newOps.Data.Where(op => op.OperationZoneID == 8).ToList();
            // Ids are compared by equality; an operation kept in the pending list keeps its eform.
            oldOpEformData.RemoveAll(item => newOpResponseEformData.Exists(newItem => newItem.Id == item.Id));

            foreach (var item in oldOpEformData)
            {
                _memoryService.Remove(item.Id);
                await _cacheService.Remove(item.Id);
            }
        }

        /// <summary>
        /// For each pending zone-8 operation, moves its "_new" form from the cache to the plain
        /// operation Id key in both stores, then deletes the "_new" copies. Operations with no
        /// cached "_new" form are skipped, and their current eform stays as it was.
        /// </summary>
        public async Task SetNewEformsAsCurrentEformsAsync()
        {
            var newOps = await GetNewOperationsAsync();

            var newOpResponseEformData = newOps.Data.Where(op => op.OperationZoneID == 8).ToList();
            foreach (var op in newOpResponseEformData)
            {
                var cacheItem = await _cacheService.Load(op.Id + "_new", (EForm)null);
                if (cacheItem != null)
                {
                    _memoryService.Set(op.Id, cacheItem);
                    await _cacheService.Save(op.Id, cacheItem);

                    _memoryService.Remove(op.Id + "_new");
                    await _cacheService.Remove(op.Id + "_new");
                }
            }
        }
    }
}
