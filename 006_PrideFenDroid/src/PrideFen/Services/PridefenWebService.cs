/*
 * Implements the app's web-service client. At type load it picks one of four sets of
 * authentication URLs from environment variables. Each call turns its input into JSON, sends it
 * through the injected network client, and maps status codes and error bodies to exceptions, with
 * localized text as the fallback. The login-family calls share HandleLoginResponseAsync, which
 * stores the session token in the secure key store; SetupClient then copies that token and the
 * current language into the client's default headers, so after any login or language change the
 * two must run in that order. Many data calls share one pattern in which an empty body, a network
 * error or a non-200 reply ends in HandleServiceError, which always throws. Form submission alone
 * bypasses the network client and streams the file with HttpWebRequest on a worker task.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Security;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Gateways.Models.History;
using PrideFen.Core.Helpers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases.Submission.Models;
using PrideFen.Droid.Plugin;
using PrideFen.Repository.Memory;
using PrideFen.Repository.Storage;
using PrideFenWebServices.Mappers.Auth;
using PrideFenWebServices.Mappers.History;
using PrideFenWebServices.Mappers.Submission;
using PrideFenWebServices.Models.Error;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.EForm;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList;
using Pridefen.Mobile.Business.ViewModels.Versions._124.DomainEntities.NotificationList;
using PrideFen.Core.Models.EForms.FieldGroups.Fields.UserOperations;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Reports.FreemiumReports;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;
using EndPoint = PrideFen.Core.Models.EndPoint;

namespace PrideFen.Services {
	[PrideFen.Core.PreserveAttribute(AllMembers = true)]
	public class PridefenWebService: PrideFen.Core.Services.Interfaces.IWebService {
		/// <summary>
		/// Read once at type initialization. It must stay declared above AppEndpointsDict, because
		/// static field initializers run in textual order and the QA URLs concatenate this value.
		/// </summary>
		public static string QA_Ip = System.Environment.GetEnvironmentVariable("PRIDEFEN_QA_IP") ?? "172.16.9.6";

		/// <summary>
		/// One environment's set of authentication-service URLs; each of the four entries in
		/// AppEndpointsDict fills all eight properties.
		/// </summary>
		public class AppEndpoints {
			public string AuthEndpoint { get; set; }
			public string GoogleAuthEndpoint { get; set; }
			public string ResetPasswordEndpoint { get; set; }
			public string LogoutEndpoint { get; set; }
			public string GetPincodeAuthEndpoint { get; set; }
			public string AuthAndChangePasswordEndpoint { get; set; }
			public string AuthRuleValidationEndpoint { get; set; }
			public string UpdateSessionTokenEndpoint { get; set; }
		}

		/// <summary>
		/// The member names double as AppEndpointsDict keys through ToString, so renaming a member
		/// also changes which key is looked up.
		/// </summary>
		public enum AppEndpointTypes {
			DEV = 0,
			QA = 1,
			PREPROD = 2,
			PROD = 3
		}

		/// <summary>
		/// Keyed by enum member name, e.g. "QA". The QA entry uses plain HTTP on port 8089 at the
		/// host from QA_Ip, while the other three use HTTPS. A lookup for a key that is not present
		/// throws KeyNotFoundException.
		/// </summary>
		public static Dictionary<string, AppEndpoints> AppEndpointsDict = new Dictionary<string, AppEndpoints>() {
			{ AppEndpointTypes.DEV.ToString(), new AppEndpoints(){
				AuthEndpoint = "https://dev-auth.example/VellabexAuthService.svc/json/Authentication",
				ResetPasswordEndpoint = "https://dev-auth.example/VellabexAuthService.svc/json/User/UpdatePassword",
				LogoutEndpoint = "https://dev-auth.example/VellabexAuthService.svc/json/Logout",
				GoogleAuthEndpoint = "https://dev-auth.example/VellabexAuthService.svc/json/AuthenticationGoogle",
				GetPincodeAuthEndpoint = "https://dev-auth.example/VellabexAuthService.svc/json/User/GetPinCode",
				AuthAndChangePasswordEndpoint = "https://dev-auth.example/VellabexAuthService.svc/json/User/ChangePassword",
				AuthRuleValidationEndpoint = "https://dev-auth.example/VellabexAuthService.svc/json/User/ValidateAuthRule",
				UpdateSessionTokenEndpoint = "https://dev-auth.example/VellabexAuthService.svc/json/User/UpdateSessionToken"
			}},
			{ AppEndpointTypes.QA.ToString(), new AppEndpoints(){
				AuthEndpoint = "http://"+QA_Ip+":8089/VellabexAuthService.svc/json/Authentication",
				ResetPasswordEndpoint = "http://"+QA_Ip+":8089/VellabexAuthService.svc/json/User/UpdatePassword",
				LogoutEndpoint = "http://"+QA_Ip+":8089/VellabexAuthService.svc/json/Logout",
				GoogleAuthEndpoint = "http://"+QA_Ip+":8089/VellabexAuthService.svc/json/AuthenticationGoogle",
				GetPincodeAuthEndpoint = "http://"+QA_Ip+":8089/VellabexAuthService.svc/json/User/GetPinCode",
				AuthAndChangePasswordEndpoint = "http://"+QA_Ip+":8089/VellabexAuthService.svc/json/User/ChangePassword",
				AuthRuleValidationEndpoint = "http://"+QA_Ip+":8089/VellabexAuthService.svc/json/User/ValidateAuthRule" ,
				UpdateSessionTokenEndpoint = "http://"+QA_Ip+":8089/VellabexAuthService.svc/json/User/UpdateSessionToken"
			}},
			{ AppEndpointTypes.PREPROD.ToString(), new AppEndpoints(){
				AuthEndpoint = "https://preprod-auth.example/VellabexAuthService.svc/json/Authentication",
				ResetPasswordEndpoint = "https://preprod-auth.example/VellabexAuthService.svc/json/User/UpdatePassword",
				LogoutEndpoint = "https://preprod-auth.example/VellabexAuthService.svc/json/Logout",
				GoogleAuthEndpoint = "https://preprod-auth.example/VellabexAuthService.svc/json/AuthenticationGoogle",
				GetPincodeAuthEndpoint = "https://preprod-auth.example/VellabexAuthService.svc/json/User/GetPinCode",
				AuthAndChangePasswordEndpoint = "https://preprod-auth.example/VellabexAuthService.svc/json/User/ChangePassword",
				AuthRuleValidationEndpoint = "https://preprod-auth.example/VellabexAuthService.svc/json/User/ValidateAuthRule" ,
				UpdateSessionTokenEndpoint = "https://preprod-auth.example/VellabexAuthService.svc/json/User/UpdateSessionToken"
			}},
			{ AppEndpointTypes.PROD.ToString(), new AppEndpoints(){
				AuthEndpoint = "https://auth.example/VellabexAuthService.svc/json/Authentication",
				ResetPasswordEndpoint = "https://auth.example/VellabexAuthService.svc/json/User/UpdatePassword",
				LogoutEndpoint = "https://auth.example/VellabexAuthService.svc/json/Logout",
				GoogleAuthEndpoint = "https://auth.example/VellabexAuthService.svc/json/AuthenticationGoogle",
				GetPincodeAuthEndpoint = "https://auth.example/VellabexAuthService.svc/json/User/GetPinCode",
				AuthAndChangePasswordEndpoint = "https://auth.example/VellabexAuthService.svc/json/User/ChangePassword",
				AuthRuleValidationEndpoint = "https://auth.example/VellabexAuthService.svc/json/User/ValidateAuthRule" ,
				UpdateSessionTokenEndpoint = "https://auth.example/VellabexAuthService.svc/json/User/UpdateSessionToken"
			}}
		};

		/// <summary>
		/// Parsed case-insensitively from PRIDEFEN_ENDPOINT, so "qa" selects QA; an unset or
		/// unrecognized value falls back to PROD. Enum.TryParse also accepts numeric text, so "1"
		/// selects QA.
		/// </summary>
		public static AppEndpointTypes CurrEndpointType = System.Enum.TryParse(System.Environment.GetEnvironmentVariable("PRIDEFEN_ENDPOINT"), true, out AppEndpointTypes lEndpointType) ? lEndpointType : AppEndpointTypes.PROD;

		/// <summary>
		/// Resolved once from CurrEndpointType, which must be initialized above it. Every
		/// authentication call below reads its URL from this field, so assigning CurrEndpointType
		/// later has no effect until CurrEndpoint is reassigned as well.
		/// </summary>
		public static AppEndpoints CurrEndpoint = AppEndpointsDict[CurrEndpointType.ToString()];
		private const int RequestTimeOut = 60000;
		private readonly ICacheService CacheService;
		private readonly IXDialogService DialogService;
		private readonly PrideFen.Core.Services.Interfaces.ILocalizationService LocalizationService;
		/// <summary>
		/// Holds the default headers (Accept, language and session token) that SetupClient rebuilds
		/// and that Login and Logout edit directly.
		/// </summary>
		private readonly INetworkService _client;
		/// <summary>
		/// Stores "session_token" after a successful login, and "session_token_backup" after a
		/// logout attempted while offline.
		/// </summary>
		private readonly ISecureKeyStorePlugin _securePlugin;
		private readonly IMemoryPlugin _memoryPlugin;
		public PridefenWebService(
			PrideFen.Core.Services.Interfaces.ILocalizationService pLocalizationService,
			ICacheService pCacheService,
			IXDialogService pDialogService,
			INetworkService pRestClient,
			ISecureKeyStorePlugin pSecureKeyStorePlugin,
			IMemoryPlugin pMemoryPlugin) {
			LocalizationService = pLocalizationService;
			CacheService = pCacheService;
			DialogService = pDialogService;
			// Installs a process-wide ServicePointManager callback that accepts a server
			// certificate only when SslPolicyErrors is None, and sets the protocol to TLS 1.2.
			// Both settings apply to every HttpWebRequest in the process, including the upload in
			// Processsubmission, and not just to this instance.
			System.Net.ServicePointManager.ServerCertificateValidationCallback =
					new System.Net.Security.RemoteCertificateValidationCallback((
							object pSender,
							X509Certificate pCertificate,
							System.Security.Cryptography.X509Certificates.X509Chain pChain,
							System.Net.Security.SslPolicyErrors pErrors) => {
						return pErrors == System.Net.Security.SslPolicyErrors.None;
					});
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			_client = pRestClient;
			_securePlugin = pSecureKeyStorePlugin;
			_memoryPlugin = pMemoryPlugin;
			// Must come after _securePlugin and LocalizationService are assigned, because it reads
			// the stored token and the current language.
			SetupClient();
		}
		/// <summary>
		/// Posts the mapped refresh request to UpdateSessionTokenEndpoint and handles the reply
		/// like a login, so a 200 replaces the stored token and rebuilds the default headers.
		/// </summary>
		public async Task<Session> UpdateMobileSessionToken (UpdateAuthRequest pRequest) {
			string json = JsonConvert.SerializeObject(
				UpdateAuthMapper.MapTo(pRequest));
			var request = new NetworkRequest (
				CurrEndpoint.UpdateSessionTokenEndpoint,
				NetworkMethod.NONE,
				json: json
				);
			var response = await _client.PostAsync (request);
			return await HandleLoginResponseAsync (response);
		}
		public async Task<Session> Login (BasicAuthRequest pRequest) {
			// A backup token exists only after Logout ran offline. The old session is closed first
			// by putting that token back into the header and calling Logout, which deletes the
			// backup once the server answers true.
			if (_securePlugin.ContainsKey("session_token_backup")) {
				var lHeaders = _client.GetAllHeaders();
				if (lHeaders.ContainsKey("VELLABEX-SessionToken")) {
					lHeaders.Remove ("VELLABEX-SessionToken");
				}
				lHeaders.Add("VELLABEX-SessionToken", _securePlugin.Get("session_token_backup"));
				_client.AddDefaultHeaders(lHeaders, true);
				await Logout ();
			}
			// SetupClient may add the still-stored token, so the stored token is deleted and the
			// header is stripped right after. This leaves the authentication request without any
			// session token.
			SetupClient();
			_securePlugin.Delete("session_token");
			var headers = _client.GetAllHeaders();
			if (headers.ContainsKey("VELLABEX-SessionToken")) {
				headers.Remove("VELLABEX-SessionToken");
				_client.AddDefaultHeaders(headers, false);
			}
			var json = JsonConvert.SerializeObject(
				BasicAuthMapper.MapTo(pRequest));

			// The reply goes to HandleLoginResponseAsync, so on a 200 the new token is stored and
			// the headers are rebuilt before the Session is returned.
			var request = new NetworkRequest (CurrEndpoint.AuthEndpoint, NetworkMethod.POST, json : json);
			var response = await _client.PostAsync (request);
			return await HandleLoginResponseAsync (response);
		}
		/// <summary>
		/// Maps the provider request, rebuilds the default headers and posts to GoogleAuthEndpoint.
		/// The reply takes the same path as Login, so the stored token changes only on a 200.
		/// </summary>
		public async Task<Session> LoginWithServiceProvider (ProviderAuthRequest pResquest) {
			string json = JsonConvert.SerializeObject(
				ProviderAuthMapper.MapTo(pResquest),
					Newtonsoft.Json.Formatting.Indented);
			SetupClient();
			var request = new NetworkRequest(CurrEndpoint.GoogleAuthEndpoint,
				NetworkMethod.POST, json : json);
			var response = await _client.PostAsync(request);
			return await HandleLoginResponseAsync(response);
		}
		/// <summary>
		/// Dates in the mapped request are written in the Microsoft JSON form, for example
		/// "\/Date(1000)\/" for one second after the Unix epoch. The request is posted to
		/// AuthAndChangePasswordEndpoint.
		/// </summary>
		public async Task<Session> LoginWithToken (TokenAuthRequest pRequest) {
			string json = JsonConvert.SerializeObject(
				TokenAuthMapper.MapTo(pRequest),
				Newtonsoft.Json.Formatting.Indented,
					new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat }
				);
			SetupClient();
			var request = new NetworkRequest(
				CurrEndpoint.AuthAndChangePasswordEndpoint,
				NetworkMethod.POST, json : json);
			var response = await _client.PostAsync(request);
			return await HandleLoginResponseAsync(response);
		}

		/// <summary>
		/// Turns any authentication reply into a Session or an exception. A 200 stores the token
		/// and loads the language, and a 426 raises VersionValidationException with the store link.
		/// A 401 raises a helpdesk or access-denied error, and every other status falls through to
		/// the checks after the switch.
		/// </summary>
		private async Task<Session> HandleLoginResponseAsync(INetworkResponse pResponse) {
			switch ((HttpStatusCode)pResponse.StatusCode) {
				case HttpStatusCode.OK:
					var session = JsonConvert.DeserializeObject<Session>(pResponse.Content.ToString());
					// The expiry is shifted to device local time; ToLocalTime leaves a value that
					// is already of Local kind unchanged.
					session.ApplicationTimeToLive = session.ApplicationTimeToLive.ToLocalTime();
					// Deleting before setting leaves exactly the new token in the secure store.
					_securePlugin.Delete("session_token");
					_securePlugin.Set("session_token", session.SessionToken);
					// The token is already stored at this point, so if LoadLanguage throws, the
					// caller gets the exception while the new token stays in the secure store.
					await LocalizationService.LoadLanguage(session.User.Culture);
					// Runs after LoadLanguage so the VELLABEX-UserLanguage header picks up the user's
					// culture along with the new token.
					SetupClient();
					return session;
				case HttpStatusCode.UpgradeRequired: // Upgrade required
					// The message, the store URL and the IsDirectLink flag all come from the error
					// body.
					var obj = JsonConvert.DeserializeObject<UpdateApiError>(pResponse.Content);
					throw new VersionValidationException(obj.Message, obj.UrlPridefenMobileApp, obj.IsDirectLink);
				case HttpStatusCode.Unauthorized:  // has special error message or user blocked

                    // A body that is not a JSON object makes JObject.Parse throw, and that parse
                    // error reaches the caller instead of the typed exceptions below.
                    var lJobject = JObject.Parse(pResponse.Content);
                    // When ExtraInfo is present the message is meant for the user. It carries the
                    // helpdesk number when the server supplies one, and null otherwise.
                    if (lJobject["ExtraInfo"] != null) {
                        var errorInfo = lJobject.ToObject<InfoApiError>();
                        if (errorInfo.ExtraInfo.ContainsKey("HelpdeskNumber")) {
                            throw new TelephonyDataValidationException(errorInfo.Message, errorInfo.ExtraInfo["HelpdeskNumber"]);
                        } else {
                            throw new TelephonyDataValidationException(errorInfo.Message, null);
                        }
                    }
                            
                    // Without ExtraInfo, the user is refused with the server's Message.
                    throw new AccessDeniedException(lJobject.ToObject<ApiError>().Message);

            }

            // Reached for every status not handled by the switch. A transport failure gets the
            // localized connectivity text; otherwise the Message from the body is thrown.
            if (pResponse.Status == NetworkStatus.ERROR) {
				throw new Exception(
					LocalizationService.GetTextFor (
						LocalizationConstants.LC.message_connect_internet));
			} else {
				var error = JsonConvert.DeserializeObject<ApiError>(pResponse.Content);
				throw new Exception(error.Message);
			}
		}

        /// <summary>
        /// Throws only when the JSON has a recognised shape: both UrlPridefenMobileApp and
        /// IsDirectLink, or ExtraInfo. Otherwise it returns normally and the caller must throw its
        /// own error.
        /// </summary>
        private static void HandleAuthRulesExceptions(string message, JObject o) {
            string helpDeskNumberValue = null;
            string urlPridefenMobileAppValue = null;
            bool isExecutableDirectLinkValue = false;

            // UrlPridefenMobileApp alone is not enough to throw; without IsDirectLink the method
            // goes on to check ExtraInfo.
            if (o["UrlPridefenMobileApp"] != null) {
                urlPridefenMobileAppValue = (string)o["UrlPridefenMobileApp"];
                if (o["IsDirectLink"] != null) {
                    isExecutableDirectLinkValue = (bool)o["IsDirectLink"];
                    throw new VersionValidationException(message, urlPridefenMobileAppValue, isExecutableDirectLinkValue);
                }
            }

            if (o["ExtraInfo"] != null) {
                //extract ExtraInfo
                //extract HelpdeskNumber
                Dictionary<string, string> errorExtraInfo =
                    ((JArray)o["ExtraInfo"]).Cast<JContainer>().
                    ToDictionary(pContainer => ((JProperty)pContainer.First).Value.ToString(), pContainer => ((JProperty)pContainer.Last).Value.ToString());

                // The exception is always thrown once ExtraInfo exists; only the helpdesk number
                // varies between the two branches.
                if (errorExtraInfo.TryGetValue("HelpdeskNumber", out helpDeskNumberValue)) {
                    throw new TelephonyDataValidationException(message, helpDeskNumberValue);
                } else { // just remained message, to be shown to user
                    throw new TelephonyDataValidationException(message, null);
                }
            }
        }

        /// <summary>
        /// attempts to recover the password of a given username
        /// </summary>
        /// <param name="pRequest">the reset password request</param>
        /// <returns>server response</returns>
        public async Task<bool> ResetPassword (ResetBasicAuthRequest pRequest) {
			string json = JsonConvert.SerializeObject(
				ResetPasswordMapper.MapTo(pRequest));
			// Posted without endpoint credentials, so only the client's default headers go along.
			var request = new NetworkRequest (
				CurrEndpoint.ResetPasswordEndpoint,
				NetworkMethod.POST,
				json: json);
			var response = await _client.PostAsync (request);
			if (response.Status == NetworkStatus.ERROR) {throw new
				Exception(LocalizationService.GetTextFor (
					LocalizationConstants.LC.message_connect_internet));
			} else if (response.StatusCode == 200) {
				// A 200 body must be the text true or false, which bool.Parse reads ignoring case
				// and surrounding whitespace; any other text throws FormatException.
				return bool.Parse (response.Content);
			} else {
				// For a non-200 reply the server's Message is thrown, or the connectivity text
				// when Message is null.
				throw new Exception(
						JsonConvert.DeserializeObject<ApiError> (
					response.Content).Message ?? LocalizationService.GetTextFor (
						LocalizationConstants.LC.message_connect_internet));
			}
		}
		/// <summary>
		/// Returns true only when the server answers 200 with a body of true; every other outcome
		/// returns false.
		/// </summary>
		public async Task<bool> Logout() {
			// Offline, the current session-token header is kept as session_token_backup so the
			// next Login can close that session on the server. The method then returns false
			// without sending any request.
			if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected == false) {
				_securePlugin.Set("session_token_backup", _client.GetAllHeaders().FirstOrDefault (x => x.Key == "VELLABEX-SessionToken").Value.ToString ());
				return false;
			}
			// Sent with the current default headers, so the session that ends is the one named in
			// the VELLABEX-SessionToken header.
			var request = new NetworkRequest (
				CurrEndpoint.LogoutEndpoint, NetworkMethod.POST
				);
			var response = await _client.PostAsync(request);
			if (response.StatusCode == 200) {
				// Only a true body clears the token header, the stored token and any backup. A
				// false body leaves all three in place.
				var loginSuccess = bool.Parse(response.Content);
				if (loginSuccess) {
					var headers = _client.GetAllHeaders();
					if (headers.ContainsKey("VELLABEX-SessionToken")) {
						headers.Remove ("VELLABEX-SessionToken");
					}
					_client.AddDefaultHeaders(headers, true);
					_securePlugin.Delete ("session_token");
					if (_securePlugin.ContainsKey ("session_token_backup")) {
						_securePlugin.Delete ("session_token_backup");
					}
				}
				return loginSuccess;
			}
			// A non-200 reply leaves the headers and the stored tokens untouched.
			return false;
		}
		/// <summary>
		/// Makes the request to the service that returns a list of all the operations a given user can execute
		/// </summary>
		/// <param name="pRequest">the endpoint of the operations request</param>
		/// <returns>a list of operation objects</returns>
		public async Task<List<Operation>> UserOperations (PrideFen.Core.Models.EndPoint pRequest) {
			var request = new NetworkRequest(pRequest.Url, NetworkMethod.GET);
			// Adds the endpoint's Basic or NTLM credentials. An AuthType other than Basic, NTLM or
			// None throws ArgumentOutOfRangeException before any request is sent.
			SetupAuthRequest (request, pRequest);
			var response = await _client.GetAsync(request);
			if (
					response.Status == NetworkStatus.SUCCESS &&
					response.StatusCode == 200) {
				var operations = JsonConvert.DeserializeObject<List<Operation>> (response.Content);
				// Each operation's Id is overwritten with the last path segment of its endpoint
				// URL, so a/b/42 gives 42. A URL ending in / gives an empty Id, and a blank URL
				// leaves the Id as received.
				operations.ForEach (op => {
					if (!string.IsNullOrWhiteSpace (op.ConcreteOperationEndPoint.Url))
						op.Id = op.ConcreteOperationEndPoint.Url.Split ('/', StringSplitOptions.None).Last ();
				});
				return operations;
			}
			// Reading the error body is best-effort: a body that is not JSON, or has no Message,
			// falls back to the localized connectivity text.
			string lMessage = null;
			try {
				lMessage = JsonConvert.DeserializeObject <ApiError> (response.Content )?.Message;
			} catch (Exception) {}
			throw new Exception(lMessage ?? LocalizationService.GetTextFor (
						LocalizationConstants.LC.message_connect_internet));
		}
		/// <summary>
		/// Makes the request to the service that returns the eform of a given operation
		/// </summary>
		/// <param name="pOperation">Operation object containing all the information</param>
		/// <param name="pProgress">the progress reporter</param>
		/// <returns>a EForm object</returns>
		public async Task<EForm> EFormOperations (Operation pOperation, VellabexProgress pProgress) {


			var request = new NetworkRequest(pOperation.ConcreteOperationEndPoint.Url, NetworkMethod.NONE);
			// Uses the operation's own endpoint URL and credentials.
			SetupAuthRequest (request, pOperation.ConcreteOperationEndPoint);

			EForm result = null;
			try {
				var response = await  _client.GetAsync (request);
				if (response.StatusCode == 200) {
					// Four steps of 25 move the step progress by 100 in total when the form and
					// both images load. When pProgress is null the whole call is skipped,
					// including the evaluation of its argument.
					pProgress?.ReportStepProgress(pProgress.CurrentStepProgess + 25);
					result = JsonConvert.DeserializeObject<EForm> (response.Content);
					// The icon URL is copied from the operation, because the form's own JSON is
					// not used for it here.
					result.IconURL = pOperation.IconUrl;
					pProgress?.ReportStepProgress(pProgress.CurrentStepProgess + 25);
					// handle images
					if (result.AcceptanceTerms != null) {
						if (result.AcceptanceTerms.image != null) {
							// The image bytes go to a temp file named from the form ID followed by
							// CacheService.AcceptanceTermsName. The bytes are then dropped and
							// Name holds the path returned by SaveTempFile, so later code reads
							// the image from disk.
							var name = string.Format ("{0}{1}", result.ID, CacheService.AcceptanceTermsName);
							var imageUrl = await CacheService.SaveTempFile (result.AcceptanceTerms.image, name);
							result.AcceptanceTerms.image = null;
							result.AcceptanceTerms.Name = imageUrl;
						}
					}
					pProgress?.ReportStepProgress(pProgress.CurrentStepProgess + 25);
					if (result.FormTemplateImage != null) {
						if (result.FormTemplateImage.image != null) {
							// Spaces are stripped from the template name, so ID 7 with the name
							// Front page gives 7__Frontpage.
							var name = string.Format ("{0}__{1}",  result.ID,  result.FormTemplateImage.Name.Replace (" ", ""));
							var imageUrl = await CacheService.SaveTempFile (result.FormTemplateImage.image, name);
							result.FormTemplateImage.image = null;
							result.FormTemplateImage.Name = imageUrl;
						}

					}
					pProgress?.ReportStepProgress(pProgress.CurrentStepProgess + 25);
				} else {
					// This text is never shown, because GetServiceException turns any exception
					// that is not a WebException into the localized connectivity message.
					throw new Exception("ignored");
				}
			} catch (Exception e) {
				// Also catches deserialization and file-save failures, so the caller sees either a
				// server Message from a WebException body or the connectivity text.
				throw GetServiceException (e);
			}
			return result;

		}
		/// <summary>
		/// Makes the request to the service that returns a historic of submitted processes
		/// </summary>
		/// <param name="pOperation">Operation object containing all the information</param>
		/// <returns>a list of HistoryProcessEntry objects</returns>
		public async Task<List<HistoryProcessEntry>> HistoryOperations(Operation pOperation) {
			// Posted with no body to the operation's own endpoint.
			var request = new NetworkRequest(pOperation.ConcreteOperationEndPoint.Url, NetworkMethod.POST);
			SetupAuthRequest (request, pOperation.ConcreteOperationEndPoint);
			try {
				var response = await _client.PostAsync(request);
				if (response.StatusCode == 200) {
					var resulta = JsonConvert.DeserializeObject<HistoryProcessDataObject>(response.Content);
					// Flattens a two-level tree: each top-level child becomes a process entry, and
					// its own Childs become chart entries. A null Childs at either level makes
					// Select throw ArgumentNullException, which the catch turns into the
					// connectivity text.
					return resulta.Childs.Select (c => {
						return new HistoryProcessEntry () {
							Name = c.Name,
							Charts = c.Childs.Select(pChart => new HistoryChartEntry() {
								Name = pChart.Name,
								ConcreteOperationEndPoint = pChart.Endpoint,
								DestinationAddress = pChart.DestinationAddress,
								StartDate = pChart.StartDate,
								EndDate = pChart.EndDate,
								InvalidStates = pChart.InvalidStates,
								ValidStates = pChart.ValidStates,
								ProcessingStates = pChart.ProcessingStates,
								Processes = pChart.Processes
							}).ToList()
						};
					}).ToList ();
				} else {
					throw new Exception("ignored");
				}
			} catch (Exception e) {
				throw GetServiceException (e);
			}
		}
		/// <summary>
		/// Makes the request to the service that returns a list of submissions
		/// </summary>
		/// <param name="pRequest">History data request</param>
		/// <returns>a HistoryLogEntry list</returns>
		public async Task<List<HistoryLogEntry>> GetSubmissions(
			GetSubmissionsRequest pRequest,
			VellabexProgress pProgress) {
			// The body carries the current session's user name, so SessionManager.Session must be
			// set before this call.
			string json = JsonConvert.SerializeObject(
				GetSubmissionsMapper.MapTo(
					pRequest,
					SessionManager.Session.User.UserName),
				Newtonsoft.Json.Formatting.Indented,
				new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat }
				);
			var request = new NetworkRequest (pRequest.OperationEndpoint.Url, NetworkMethod.POST, json : json);
			SetupAuthRequest (request, pRequest.OperationEndpoint);
			try {
				var response = await _client.PostAsync (request);
				if (response.StatusCode == 200) {
					// The reply is a JSON array. Each item's Title becomes the entry title, and
					// its Data array becomes a field dictionary that takes each object's first and
					// last property values as key and value; a duplicate key throws.
					return JArray.Parse (response.Content).Select (pItem => {
						return new
							HistoryLogEntry () {
							Title = pItem [ "Title" ].ToString (),
								Fields = ((JArray)pItem [ "Data" ])
									.ToDictionary (
										pD => ((JProperty)pD.First).Value.ToString (),
										pD => ((JProperty)pD.Last).Value.ToString ())
						};
					}).ToList ();
				} else {
					throw new Exception ("ignored");
				}

			} catch (Exception e) {
				throw GetServiceException (e);
			}
		}
		public async Task<List<HistoryChartCountEntry>> FetchCountSubmissions(
			FetchCountSubmissionsRequest pRequest,
			VellabexProgress pProgress) {
			// Carries the current session's user name in the same way as GetSubmissions, with
			// Microsoft-format dates.
			string json = JsonConvert.SerializeObject(
				FetchCountSubmissionsMapper.MapTo(
					pRequest,
					SessionManager.Session.User.UserName),
				Newtonsoft.Json.Formatting.Indented,
				new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat }
				);
			var request = new NetworkRequest (pRequest.OperationEndpoint.Url, NetworkMethod.POST, json: json);
			SetupAuthRequest(request, pRequest.OperationEndpoint);
			try {
                var response = await _client.PostAsync(request);
				if (response.StatusCode == 200) {
					// Reports a single 50-step advance once a 200 arrives; no report is made for
					// other statuses.
					pProgress?.ReportStepProgress(pProgress.CurrentStepProgess + 50);

                    List<HistoryChartCountEntry> lresult = JsonConvert.DeserializeObject<List<HistoryChartCountEntry>>(response.Content);
                    // Each child of a parent with a non-empty Childs array receives that parent's
                    // States value, which overwrites whatever the child held. Parents with null or
                    // empty Childs are left as they are.
                    foreach (var lcount in lresult.Where (pCc => pCc.Childs != null && pCc.Childs.Length != 0)) {
                        foreach (var lchartCount in lcount.Childs) {
                            lchartCount.States = lcount.States;
                        }
                    }
                    return lresult;
				} else {
					throw new Exception("ignored");
				}
			}  catch (Exception e) {
				throw GetServiceException (e);
			}

		}
		/// <summary>
		/// Makes the request to the service that returns all the endpoints of a user
		/// </summary>
		/// <param name="pSessionToken"> the sessionToken</param>
		/// <param name="pEndpoint">objecto containing the url </param>
		/// <returns>the user enpoints</returns>
		public async Task<Dictionary<string, EndPoint>> UserEndpoints(string pSessionToken, EndPoint pEndpoint, List <string> pOperationIds, string pTempIMEI, string pTempICCID) {
			// Only the operation IDs go in the body; the session token travels in the client's
			// default headers.
			var json = JsonConvert.SerializeObject(new { OperationIds = pOperationIds } );
            var p = new Dictionary<string, string>();
            p.Add("IMEI_1", pTempIMEI);
            p.Add("ICCID_1", pTempICCID);
			var request = new NetworkRequest (pEndpoint.Url, NetworkMethod.POST
                                              , json: json);

			SetupAuthRequest (request, pEndpoint);
			var response = await _client.PostAsync (request);
			if (response.StatusCode == 200) {
				try {
					// The reply is parsed as a JSON array and serialized again so that
					// UserOperationsJsonConverter can build the dictionary from ID to endpoint. A
					// body that is not an array, or a converter failure, is reported to Insights
					// and surfaces as the connectivity text.
					var dictionary = JsonConvert.DeserializeObject<Dictionary<string, EndPoint>> (
						JArray.Parse (response.Content).ToString (),
						new UserOperationsJsonConverter());
					return dictionary;
				} catch (Exception e) {
					Xamarin.Insights.Report (e);
					throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				// On a 401, a typed exception from HandleAuthRulesExceptions leaves the session
				// alone; only a plain message invalidates the session before it is thrown.
				if (response.StatusCode == 401) {
					//user is blocked or some rule has not be respected
					JObject pJObject;
					string message;
					try {
						pJObject = JObject.Parse(response.Content);
						message = (string)pJObject["Message"];
					} catch (Exception) {
						// The body must be a JSON object with a string Message; a parse failure,
						// or a Message of another type, gives the connectivity text.
						throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
					}
					HandleAuthRulesExceptions(message, pJObject);
					SessionManager.InvalidateSession();
					throw new Exception(message);
				} else {
					// Every other non-200 status gives the connectivity text without reading the
					// body.
					throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
				}
			}
		}
		/// <summary>
		/// Process that is used to send the data when the user wants to submit an EForm
		/// </summary>
		/// <returns>Validates if the submition was sucessfull</returns>
		public async Task<bool> Processsubmission(
				Session pSession,
				EndPoint pEndpoint,
				string pOperationId,
				int pAttachmentCount,
				string pEformZipName,
				string pSimSerialNumber,
				string pEmei,
				byte [] pDataFile,
				DateTime pZipCreatedDate,
			    bool pZipEncrypted,
				VellabexProgress pProgress,
				int pTimeout,
				DateTime pFormStartTime) {
			// Runs the blocking HttpWebRequest on a task from Task.Factory.StartNew so the caller
			// can await it. An exception thrown inside surfaces when the outer await completes.
			var result = await Task<bool>.Factory.StartNew (() => {
				var success = true;
				// Telemetry data for the timing segment. The format string is applied after
				// converting to UTC; in custom format strings / and : stand for the current
				// culture's date and time separators.
				var segmentData = new Dictionary<string, string>() {
						{"endpoint"  ,pEndpoint.Url},			
						{"UserName"  , pSession.User.UserName},
						{"DocumentFileName"  , pEformZipName},
						{"OperationId", pOperationId},
						{"DocumentCreationDate"  , pZipCreatedDate.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss")},
					{"DeviceSimNumber"  , pSimSerialNumber},
					{"EMEI"  , pEmei},
					{"Timeout"  , pTimeout.ToString()}					
				};
				// The Insights segment times the whole upload, and the finally block below always
				// records Success and stops it.
				var segment = Xamarin.Insights.TrackTime("Submissao de formulario", segmentData);
				try {
					segment.Start();
					var request = WebRequest.CreateHttp(new Uri(pEndpoint.Url));
					request.Method = "POST";
					request.Accept = "application/json";
					request.ContentType = "application/x-www-form-urlencoded";
					// pTimeout is in milliseconds. Timeout bounds getting the request stream and
					// the response, while ReadWriteTimeout bounds each stream read or write.
					request.Timeout = pTimeout;
					request.ReadWriteTimeout = pTimeout;
					// The submission metadata travels as headers; the body carries only the raw
					// file bytes.
					request.Headers.Add("Vellabex-SessionToken", pSession.SessionToken);
					request.Headers.Add("Vellabex-DocumentFileName", pEformZipName);
					request.Headers.Add("Vellabex-OperationId", pOperationId);
					request.Headers.Add ("Vellabex-NbrTotalFiles", pAttachmentCount.ToString ());
					request.Headers.Add("Vellabex-DeviceSimNumber", pSimSerialNumber);
					request.Headers.Add("Vellabex-UserName", pSession.User.UserName);
					request.Headers.Add("Vellabex-UserLanguage", pSession.User.Culture);
					var myZipCreatedDate = pZipCreatedDate.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss");
					request.Headers.Add("Vellabex-DocumentCreationDate", myZipCreatedDate);
					var myLocalStartOfFormTime = pFormStartTime.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss");
					request.Headers.Add("Vellabex-DocumentInitiationDate", myLocalStartOfFormTime);
					request.Headers.Add("Vellabex-DeviceIMEI", pEmei);
					request.Headers.Add("Vellabex-UseEncryption", pZipEncrypted.ToString());
					// Set the content length of the string being posted.
					request.ContentLength = pDataFile.Length;
					request.SendChunked = true;

					// Credentials are attached per AuthType, and other values add none. Basic here
					// encodes user:password as UTF-8, while GetBasicAuthentication uses
					// ISO-8859-1, so the two give the same header only for ASCII credentials.
					switch (pEndpoint.AuthType) {
						case AuthType.Basic:
							request.PreAuthenticate = true;
							string lAutentication = Convert.ToBase64String(
									Encoding.UTF8.GetBytes(
											string.Format("{0}:{1}", pEndpoint.User, pEndpoint.Password)));
							request.Headers.Add("Authorization", string.Format("Basic {0}", lAutentication));
							break;
						case AuthType.NTLM:
							// The NTLM credentials are registered in a CredentialCache for this
							// exact URL and the NTLM scheme, so HttpWebRequest can answer the
							// server's NTLM challenge.
							var mycache = new CredentialCache();
							var myNetworkCredential =
							        new NetworkCredential(pEndpoint.User, pEndpoint.Password);
							mycache.Add(
							        new Uri(pEndpoint.Url),
							        "NTLM",
							        myNetworkCredential);
							request.Credentials = mycache;
							break;
					}
					segment.Data.Add("File lenght", request.ContentLength.ToString());
					var streamStarted = DateTime.Now;
					using (Stream inputStream = new System.IO.MemoryStream(pDataFile)) {
						using (Stream outputStream = request.GetRequestStream()) {
							segment.Data.Add("Stream lenght", (inputStream as MemoryStream).Length.ToString());
							segment.Data.Add("Data Stream Started", "True");
							byte[] buffer = new byte[1024];
							int bytesRead;
							// step is the number of bytes between progress reports. With a
							// 10,240-byte file and a StepMaxProgress of 10, step is 1024; with no
							// pProgress the null result falls back to 1.
							var step = inputStream.Length / pProgress?.StepMaxProgress ?? 1;
							var readedDataControl = 0;
							var mystepIncrementer = 0;
							while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) > 0) {
								outputStream.Write(buffer, 0, bytesRead);
								readedDataControl += bytesRead;
								// The counter must exceed step, so with 1024-byte reads and a step
								// of 1024 the first report comes after the second read. Each
								// report sends the next integer 0, 1, 2 and so on rather than a
								// byte count.
								if (readedDataControl > step) {
									readedDataControl = 0;
									pProgress?.ReportStepProgress(mystepIncrementer++);
								}
							}
							inputStream.Close();
							outputStream.Close();
							segment.Data.Add("Data Stream Closed", "True");
						}
					}
					segment.Data.Add("GetRequestStream duration", DateTimeUtils.ElapsedTimeInMilliseconds(streamStarted).ToString());
					var responseStarted = DateTime.Now;
					// GetResponse throws WebException for error statuses, so those reach the catch
					// and GetServiceException. The check below therefore only marks non-error
					// statuses other than 200 as a failure.
					using (WebResponse response = request.GetResponse()) {
						HttpWebResponse myHttpWebResponse = response as HttpWebResponse;
						segment.Data.Add("Http Status Code", myHttpWebResponse.StatusCode.ToString());
						if (myHttpWebResponse.StatusCode != HttpStatusCode.OK) {
							success = false;
						}
						segment.Data.Add("HttpStatusCode", myHttpWebResponse.StatusCode.ToString());
						using (Stream responseStream = response.GetResponseStream())
						using (var responser = new StreamReader(responseStream))
						using (var jsonReader = new JsonTextReader(responser)) {
							// The body is read to the end and discarded; only the status decides
							// success.
							responser.ReadToEnd();
						}
					}
					segment.Data.Add("GetResponse duration", DateTimeUtils.ElapsedTimeInMilliseconds(responseStarted).ToString());
				} catch (Exception e) {
					success = false;
					Xamarin.Insights.Report(e);
					// The exception is reported to Insights and then rethrown with the server's
					// Message whenever the WebException body carries one.
					throw GetServiceException(e);
				} finally {
					// Runs on success and on failure alike, so a non-null progress always ends at
					// StepMaxProgress.
					pProgress?.ReportStepProgress((int)pProgress.StepMaxProgress);
					segment.Data.Add("Success", success.ToString());
					segment.Stop();
				}
				return success;
			});
			return result;
		}
		/// <summary>
		/// Returns the server's result only for a NoGo verdict, after copying its message into the
		/// template and the validation config. A Go result, a non-200 reply or any exception
		/// returns null, with pValidation.Message cleared.
		/// </summary>
		public async
		Task<DataFieldValidationResult> ValidateField (ValidationRequestData pValidationRequestData,
				InputTemplate pTemplate,
				VellabexExternalValidationConfiguration pValidation) {
			try {
				string json = JsonConvert.SerializeObject(
					pValidationRequestData,
					Newtonsoft.Json.Formatting.Indented,
					new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat }
				);
				// No endpoint credentials are added here; only the client's default headers go
				// along.
				var request = new NetworkRequest (pValidation.EndPoint.Url, NetworkMethod.POST, json : json);
				var response = await _client.PostAsync (request);
				pValidation.Message = "";
				if (response != null && response.StatusCode == 200) {
					var validationResult = JsonConvert.DeserializeObject<DataFieldValidationResult> (response.Content);
					if (validationResult.Result == ValidationResult.NoGo) {
						pTemplate.ErrorMessage = validationResult.Message;
						pValidation.Message = validationResult.Message;
						return validationResult;
					}
				}
			} catch (Exception e) {
				pValidation.Message = "";
				Xamarin.Insights.Report (e);
			}
			return null;
		}
		public async Task<DataFieldValidationResult> ValidateMultipleFields(
			ValidationRequestData pValidationRequest,
			EndPoint validationEndpoint) {
			string json = JsonConvert.SerializeObject(pValidationRequest);
			var request = new NetworkRequest(
				validationEndpoint.Url,
				NetworkMethod.POST,
				json: json);
			var response = await _client.PostAsync(request);
			// An empty body counts as a failure whatever the status, and ends in the connectivity
			// text at the bottom.
			if (!string.IsNullOrEmpty(response.Content)) {
				if (response.Status == NetworkStatus.ERROR) {
					HandleServiceError(response);
                } else if (response.StatusCode == 200) {
					try {
						// A deserialization failure is reported to Insights and replaced by the
						// connectivity text.
						var validationResult = JsonConvert.DeserializeObject<DataFieldValidationResult>(response.Content);
						return validationResult;
					} catch (Exception e) {
						Xamarin.Insights.Report (e);
						throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
					}
				} else {
					HandleServiceError(response);
                }
			}
			// HandleServiceError always throws, so this line runs only for an empty body; the
			// compiler still needs it because it cannot see that the helper never returns.
			throw   new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
		}
		public async Task<bool> RegisterNotificationHubRegistrationId(
			string pRegistrationIdRegisterEndpoint,
			string pRegistrationId,
			string token,
			Core.Models.Environment pEnvironment,
            string pAppVersion
		) {
			// The body holds the registration ID, the token, the user environment and the app
			// version.
			var json =
				JsonConvert.SerializeObject(
					new RegisterRegistrationIdRequest() {
						RegistrationId = pRegistrationId,
						FirebaseToken= token,
						UserEnvironment = pEnvironment,
						AppVersion = pAppVersion
					}
				);
			var request = new NetworkRequest (
				pRegistrationIdRegisterEndpoint,
				NetworkMethod.POST,
				json : json);
			var response = await _client.PostAsync (request);
			if (string.IsNullOrEmpty (response.Content)) {
				throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
			} else if (response.Status == NetworkStatus.ERROR) {
				HandleServiceError(response);
			} else if (response.StatusCode == 200) {
				try {
					// A 200 body must be a JSON boolean; anything else is reported to Insights and
					// becomes the connectivity text.
					return JsonConvert.DeserializeObject<bool> (response.Content);
				} catch (Exception e) {
					Xamarin.Insights.Report (e);
					throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				HandleServiceError(response);
			}
			throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
		}
		/// <summary>
		/// Saves the user name, e-mail, phone number, country, region and language
		/// </summary>
		public async Task<VellabexUserEditProfileViewModel> SaveUserData(
			string pUserId,
			string pName,
			string pEmail,
			string pPhoneNumber,
			string pCountry,
			string pRegion,
			string pLanguage) {

			var pSaveuserDataRequest = new PrideFen.Core.Models.SaveUserDataRequest() {
				Id = pUserId,
				Name = pName,
				Email = pEmail,
				PhoneNumber = pPhoneNumber,
				Country = pCountry,
				Region = pRegion,
				Language = pLanguage
			};

			// The profile URL is derived from the session's operations URL by replacing
			// /Operations with /UpdateProfile, so .../api/Operations becomes
			// .../api/UpdateProfile. string.Replace changes every occurrence.
			var url = SessionManager.Session.OperationsEndPoint.Url.Replace ("/Operations", "/UpdateProfile");
			var json = JsonConvert.SerializeObject(pSaveuserDataRequest);
			var request = new NetworkRequest (url, NetworkMethod.POST, json : json);
			var response = await _client.PostAsync (request);

			if (string.IsNullOrEmpty (response.Content)) {
				throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
			} else if (response.Status == NetworkStatus.ERROR) {
				HandleServiceError(response);
			} else if (response.StatusCode == 200) {
				try {
					// On success the new language is loaded and the default headers are rebuilt,
					// so later requests send it in VELLABEX-UserLanguage. A failure here also ends
					// in the connectivity text, even though the server replied 200.
					await LocalizationService.LoadLanguage (pLanguage);
					SetupClient();
					return JsonConvert.DeserializeObject<VellabexUserEditProfileViewModel> (response.Content);
				} catch (Exception e) {
					Xamarin.Insights.Report (e);
					throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				HandleServiceError(response);
			}
			throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
		}
		/// <summary>
		/// Saves the user profile photo
		/// </summary>
		public async Task<bool> SaveUserProfilePhoto(string userId, string base64Image, string mimeType) {
			// Only these two exact strings pass, and the comparison is case-sensitive, so
			// image/JPEG or image/jpg is rejected before any request.
			if (!mimeType.Equals("image/png") && !mimeType.Equals("image/jpeg")) {
				throw new ArgumentException("Invalid mime type");
			}
			var pUpdateProfilePhotoRequest = new PrideFen.Core.Models.UpdateProfilePhotoRequest {
				UserId = userId,
				Image = base64Image,
				ImageType = mimeType
			};
			// Uses the same URL derivation as SaveUserData, with /UpdateImageUI. Unlike the other
			// calls, a 200 with an empty body still counts as success.
			var url = SessionManager.Session.OperationsEndPoint.Url.Replace("/Operations", "/UpdateImageUI");
			var json = JsonConvert.SerializeObject(pUpdateProfilePhotoRequest);
			var request = new NetworkRequest(url, NetworkMethod.POST, json: json);
			var response = await _client.PostAsync(request);
			if (response.Status == NetworkStatus.ERROR) {
				HandleServiceError(response);
			} else if (response.StatusCode == 200) {
				return true;
			} else {
				HandleServiceError(response);
			}
			throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
		}

        public async Task<AuthRuleValidationResult> ValidateAuthRule(
                string pUsername,
                string pICCID,
                string pIMEI,
                string pApplicationVersion,
                string pLanguage
                ) {
            // Builds the body {Iccid, Imei, AppVersion} token by token, and only these three
            // values are sent.
            var obj = new JTokenWriter();
            obj.WriteStartObject();
            obj.WritePropertyName("Iccid");
            obj.WriteValue(pICCID);
            obj.WritePropertyName("Imei");
            obj.WriteValue(pIMEI);
            obj.WritePropertyName("AppVersion");
            obj.WriteValue(pApplicationVersion);
            obj.WriteEndObject();
            obj.Close();

            
            var p = obj.Token as JObject;

            var request = new NetworkRequest(CurrEndpoint.AuthRuleValidationEndpoint, NetworkMethod.POST, json: p.ToString());
            var response = await _client.PostAsync(request);
            if (response.Status == NetworkStatus.ERROR) {
                HandleServiceError(response);
            } else if (response.StatusCode == 200) {
                try {
                    // Both a parse failure and a deserialization failure are reported to Insights
                    // and replaced by the connectivity text.
                    var result = JsonConvert.DeserializeObject<AuthRuleValidationResult>(JObject.Parse(response.Content).ToString());
                    return result;
                } catch (Exception e) {
                    Xamarin.Insights.Report(e);
                    throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
                }
            } else {
                // A non-200 body must be a JSON object. HandleAuthRulesExceptions throws a typed
                // exception when the body has a recognised shape; otherwise the connectivity text
                // below is thrown.
                var jo = JObject.Parse(response.Content);
                HandleAuthRulesExceptions((string)jo["Message"], jo);
            }
            throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
        }

        public async Task<bool> SendFreemiumReport(
            string pEformType,
            string pEformDescription,
            string pIntentAppSent,
            string pSuccessOrErrorStatus,
            string pUsername,
            EndPoint pEndpoint
) {
            string json = JsonConvert.SerializeObject(
                new VellabexFreemiumReportViewModel() {
                    Username = pUsername,
                    EformType = pEformType,
                    SuccessOrErrorStatus = pSuccessOrErrorStatus,
                    IntentAppSent = pIntentAppSent,
                    EformDescription = pEformDescription
                }
                                );
            var request = new NetworkRequest(
                pEndpoint.Url,
                NetworkMethod.POST,
                json: json);
            var response = await _client.PostAsync(request);
            // A 200 with a non-empty body is enough to return true, and the body itself is never
            // parsed.
            if (string.IsNullOrEmpty(response.Content)) {
                throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
            } else if (response.Status == NetworkStatus.ERROR) {
                HandleServiceError(response);
            } else if (response.StatusCode == 200) {
                try {
                    return true;
                } catch (Exception e) {
                    Xamarin.Insights.Report(e);
                    throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
                }
            } else {
                HandleServiceError(response);
            }
            throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
        }

        public async Task<VellabexOpNotificationListViewModel> GetOpServiceNotifications(Session pSession, Operation pOperation) {

			// Posted with no body and without endpoint credentials, so the session comes only from
			// the default headers.
			NetworkRequest lRequest = new NetworkRequest(pOperation.ConcreteOperationEndPoint.Url, NetworkMethod.POST);
			var lResponse = await _client.PostAsync(lRequest);
			if (string.IsNullOrEmpty (lResponse.Content)) {
				throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
			} else if (lResponse.Status == NetworkStatus.ERROR) {
				HandleServiceError(lResponse);
			} else if (lResponse.StatusCode == 200) {
                try {
					return JsonConvert.DeserializeObject<VellabexOpNotificationListViewModel> (lResponse.Content);
                } catch (Exception e) {
                    Xamarin.Insights.Report(e);
                    throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
                }
            } else {
				HandleServiceError(lResponse);
            }
            throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
        }

        public async Task<String> GetPincode(string pUsername, string pLanguage) {
            var lParameters = new NameValueCollection ();
            lParameters.Add ("pUserName", pUsername);
            lParameters.Add ("pLanguage", pLanguage);
            // The user name and language are sent as parameters named pUserName and pLanguage.
            NetworkRequest lRequest = new NetworkRequest (CurrEndpoint.GetPincodeAuthEndpoint, NetworkMethod.GET, lParameters);
            var lResponse = await _client.GetAsync(lRequest);
            if (string.IsNullOrEmpty (lResponse.Content)) {
                throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
            } else if (lResponse.Status == NetworkStatus.ERROR) {
                HandleServiceError (lResponse);
            } else if (lResponse.StatusCode == 200) {
                // The raw 200 body is returned as the pincode text, without any parsing.
                return lResponse.Content;
            } else {
                HandleServiceError (lResponse);
            }
            throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
        }

		public async Task<List<VellabexNotificationDocumentToAmendViewModel>> GetServiceDataNotifications(
									Session pSession,
									VellabexOpNotificationListViewModel pOpServiceNotifications) {
			// The {0} placeholder in the list URL is filled with the current session's user name.
			string lNotificationUrl = pOpServiceNotifications.NotificationListEndPoint.Url.Replace("{0}", SessionManager.Session.User.UserName);
			NetworkRequest lRequest = new NetworkRequest(lNotificationUrl, NetworkMethod.GET);
			var lResponse = await _client.GetAsync(lRequest);
			if (string.IsNullOrEmpty (lResponse.Content)) {
				throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
			} else if (lResponse.Status == NetworkStatus.ERROR) {
				HandleServiceError(lResponse);
			} else if (lResponse.StatusCode == 200) {
				try {
					return JsonConvert.DeserializeObject<List<VellabexNotificationDocumentToAmendViewModel>> (lResponse.Content);
				} catch (Exception e) {
					Xamarin.Insights.Report(e);
					throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				HandleServiceError(lResponse);
			}
			throw new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
		}

		public async Task<List<VellabexDocumentDataMobile>> GetMetadataForAmend(
			Session session,
			VellabexEndPointViewModel metadataEndpoint,
			string pDocGuid, string pDocumentSecureLocation) {

			// The document location is sent in a header, while the GUID is appended to the query
			// string as it is, without URL encoding.
			Dictionary<string, string> parameters = new Dictionary<string, string>() {
				{ "Vellabex-DestinationConnectionString", pDocumentSecureLocation }
			};
			var request = new NetworkRequest(metadataEndpoint.Url+"?pDocumentGuid="+ pDocGuid, NetworkMethod.GET, headerParameters: parameters);
			var response = await _client.GetAsync(request);
			if (string.IsNullOrEmpty(response.Content)) {
				throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
			} else if (response.Status == NetworkStatus.ERROR) {
				HandleServiceError(response);
			} else if (response.StatusCode == 200) {
				try {
					return JsonConvert.DeserializeObject<List<VellabexDocumentDataMobile>>(response.Content);
				} catch (Exception e) {
					Xamarin.Insights.Report(e);
					throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				HandleServiceError(response);
			}
			throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
		}

		public async Task<List<ServiceDataNotificationsResponseItemModel>> GetServiceDataContentNotifications(Session pSession,
		List<VellabexOperationViewModel> pNotificationOperationsChildList,
		VellabexOpNotificationListViewModel pOpServiceNotifications,
		List<VellabexNotificationDocumentToAmendViewModel> pNotificationDocList) {

			var lAccessRulesList = new List<OperationsDocumentAccessRulesRequestItemModel>();

			// Only change-state and view-document operations contribute access rules; operations
			// of any other type in the list are skipped.
			foreach (var ldocOperation in pNotificationOperationsChildList) {
				var lChangeStateOp = ldocOperation as VellabexOpMobileChangeDocumentWorkflowViewModel;
				var docViewOp = ldocOperation as Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel;
				if (lChangeStateOp != null) {
					var lAcessRuleItem = new OperationsDocumentAccessRulesRequestItemModel() {
						AccessRule = lChangeStateOp.AcceptanceRules,
						OperationId = lChangeStateOp.Id
					};
					lAccessRulesList.Add(lAcessRuleItem);
				} else if (docViewOp != null) {
					var lAcessRuleItem = new OperationsDocumentAccessRulesRequestItemModel() {
						AccessRule = docViewOp.AcceptanceRules,
						OperationId = docViewOp.Id
					};
					lAccessRulesList.Add(lAcessRuleItem);
				}
			}

			// Every field ID from every process's metadata is flattened into one list and cast to
			// int. The same list is attached to every document search item, and duplicates are
			// kept.
			var lLabelsIds = pOpServiceNotifications.ProcessesMetadata.SelectMany(item => item.Metadata.Fields, (item, labelItem) => labelItem.Id).Select(pLabelId => (int)pLabelId).ToList();
			var lDocArray = pNotificationDocList.Select(
				pDocItem => new DocumentSearchRequestItemModel() {
					ConnectionString = pDocItem.DocumentId.DocumentSecureLocation,
					DocId = pDocItem.DocumentId.DocumentGuid.ToString(),
					LabelIds = lLabelsIds
				}).ToList();

			var lRequestItem = new ServiceDataContainerNotificationsRequestItemModel() {
				pSearchDocumentsRequest = lDocArray,
				pOperationsDocumentAccessRules = lAccessRulesList
			};

			var ljson = JsonConvert.SerializeObject(lRequestItem);
			var request = new NetworkRequest(pOpServiceNotifications.SearchDocumentsEndPoint.Url, NetworkMethod.POST, json: ljson);
			var lResponse = await _client.PostAsync(request);
			if (string.IsNullOrEmpty(lResponse.Content)) {
				throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
			} else if (lResponse.Status == NetworkStatus.ERROR) {
				HandleServiceError(lResponse);
			} else if (lResponse.StatusCode == 200) {
				try {
					return JsonConvert.DeserializeObject<List<ServiceDataNotificationsResponseItemModel>>(lResponse.Content);
				} catch (Exception e) {
					Xamarin.Insights.Report(e);
					throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				HandleServiceError(lResponse);
			}
			throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
		}

		public async Task<VellabexDocumentMobile> GetServiceDataFullContentNotification(
		Session pSession,
		VellabexNotificationDocumentEventViewModel pNotificationDoc,
		Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel pDocViewOp) {

			//document request
			List<int> lLabelsIds = pDocViewOp.ViewableFields.Select(pField => pField.FieldId).ToList();

			// pLoadAuditTrail follows the operation's ShowAuditTrail flag.
			var lRequestItem = new ServiceFullDataNotificationsRequestItemModel() {
				pSearchDocumentRequest = new DocumentSearchRequestItemModel() {
					ConnectionString = pNotificationDoc.DocumentId.DocumentSecureLocation,
					DocId = pNotificationDoc.DocumentId.DocumentGuid.ToString(),
					LabelIds = lLabelsIds
				},
				pLoadAuditTrail = pDocViewOp.ShowAuditTrail
			};

			var ljson = JsonConvert.SerializeObject(lRequestItem);
			var request = new NetworkRequest(pDocViewOp.ConcreteOperationEndPoint.Url, NetworkMethod.POST, json: ljson);
			var lResponse = await _client.PostAsync(request);
			if (string.IsNullOrEmpty(lResponse.Content)) {
				throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
			} else if (lResponse.Status == NetworkStatus.ERROR) {
				HandleServiceError(lResponse);
			} else if (lResponse.StatusCode == 200) {
				try {
					return JsonConvert.DeserializeObject<VellabexDocumentMobile>(lResponse.Content);
				} catch (Exception e) {
					Xamarin.Insights.Report(e);
					throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				HandleServiceError(lResponse);
			}
			throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
		}

		public async Task<List<VellabexBestPracticesViewModel>> GetUserTrainingData(string pBestPracticesUrl) {
			NetworkRequest lRequest = new NetworkRequest(pBestPracticesUrl, NetworkMethod.GET);
			var lResponse = await _client.GetAsync(lRequest);
			if (string.IsNullOrEmpty(lResponse.Content)) {
				throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
			} else if (lResponse.Status == NetworkStatus.ERROR) {
				HandleServiceError(lResponse);
			} else if (lResponse.StatusCode == 200) {
				try {
					return JsonConvert.DeserializeObject<List<VellabexBestPracticesViewModel>>(lResponse.Content);
				} catch (Exception e) {
					Xamarin.Insights.Report(e);
					throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				HandleServiceError(lResponse);
			}
			throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
		}

        public async Task<DataFieldValidationResult> OnSubmissionOnlineAction(
                OnSubmissionOnlineActionRequest psubmissionOnlineActionRequest) {

            string json = JsonConvert.SerializeObject(
                OnSubmissionOnlineActionMapper.MapTo(psubmissionOnlineActionRequest),
                Newtonsoft.Json.Formatting.Indented,
                new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat }
            );

            var request = new NetworkRequest(psubmissionOnlineActionRequest.EndPoint.Url, NetworkMethod.POST, json: json);
            var response = await _client.PostAsync(request);
            // Error bodies are not inspected here. A null response, any non-200 reply, or a body
            // that deserializes to null ends in the connectivity text, while malformed JSON throws
            // from the deserializer instead.
            if (response != null && response.StatusCode == 200) {
                var result = JsonConvert.DeserializeObject<DataFieldValidationResult>(response.Content);
				if (result != null) {
                    return result;
                }
            }
            throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
        }

        public async Task<bool> ChangeDocumentStatusNotificationService(Session pSession, VellabexNotificationDocumentEventViewModel pNotificationDoc, VellabexOpMobileChangeDocumentWorkflowViewModel pDocChangeVm, string pRulesModification) {

			// The user name comes from SessionManager, not from pSession.
			var lRequestItem = new VellabexChangeDocStatusRequestItemModel() {
				pDestinationDatabase = pNotificationDoc.DocumentId.DocumentSecureLocation,
				pDocumentGuid = pNotificationDoc.DocumentId.DocumentGuid.ToString(),
				pTransformation = pRulesModification,
				pUserName = SessionManager.Session.User.UserName
			};

			var ljson = JsonConvert.SerializeObject(lRequestItem);
			var request = new NetworkRequest(pDocChangeVm.ConcreteOperationEndPoint.Url, NetworkMethod.POST, json: ljson);
			var lResponse = await _client.PostAsync(request);
			if (string.IsNullOrEmpty(lResponse.Content)) {
				throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
			} else if (lResponse.Status == NetworkStatus.ERROR) {
				HandleServiceError(lResponse);
			} else if (lResponse.StatusCode == 200) {
				try {
					// A 200 body must be a JSON boolean; anything else is reported to Insights and
					// becomes the connectivity text.
					return JsonConvert.DeserializeObject<bool>(lResponse.Content);
				} catch (Exception e) {
					Xamarin.Insights.Report(e);
					throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
				}
			} else {
				HandleServiceError(lResponse);
			}
			throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
		}

		#region error management
		/// <summary>
		/// Handles the service error response by throwing an exception with the error message
		/// </summary>
		/// <param name="pResult">the result object from the web request</param>
		private void HandleServiceError(INetworkResponse pResult) {
			string lOperationResult;
			try {
				// Message takes priority. A body with only InternalMessage gets the generic text,
				// so the internal detail is not shown, and anything else drops into the catch.
				var lError = JsonConvert.DeserializeObject<ApiError>(pResult.Content);
				if (!string.IsNullOrEmpty(lError.Message)) {
					lOperationResult = lError.Message;
				} else if (!string.IsNullOrEmpty(lError.InternalMessage)) {
					lOperationResult = LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet);
				} else {
					// Thrown on purpose to reach the catch below. That catch also handles a body
					// that cannot be parsed or a null lError: a 404 maps to the services-down text
					// and any other status to the connectivity text.
					throw new Exception();
				}
			} catch (Exception) {
				if (pResult.StatusCode == 404) {
					throw new Exception(LocalizationService.GetTextFor (LocalizationConstants.LC.message_services_down));
				} else {
					throw new Exception(LocalizationService.GetTextFor(LocalizationConstants.LC.message_connect_internet));
				}
			}
			// Every path ends in a throw, so a caller never continues past a call to this method.
			throw new Exception(lOperationResult);
		}

		/// <summary>
		/// Returns the exception rather than throwing it, so callers write throw
		/// GetServiceException(e).
		/// </summary>
		private Exception GetServiceException(Exception ex) {
			var wex = ex as WebException;
			if (wex != null) {
				string message = null;
				try {
					// A WebException without a response makes this line throw, and the empty catch
					// absorbs it, which gives the connectivity text; the same happens for a body
					// that is not a JSON object.
					using (StreamReader reader = new StreamReader(wex.Response.GetResponseStream())) {
						message = (string) JObject.Parse (reader.ReadToEnd ()) ["Message"];
					}
				} catch (Exception) {}
				if (message != null) {
					return new Exception (message);
				}
			}
			return new Exception (LocalizationService.GetTextFor (LocalizationConstants.LC.message_connect_internet));
		}

		#endregion error management
		#region utilities
		private static string RemoveControlChar(string pRegex) {
			return pRegex.Where(pCharacter => !char.IsControl(pCharacter))
						 .Aggregate(new StringBuilder(), (pBuilder, pCharacter) =>
						 pBuilder.Append(pCharacter)).ToString();
		}
		/// <summary>
		/// Returns the enum member name, such as QA.
		/// </summary>
		public string CurrentEndpointType() {
			return CurrEndpointType.ToString();
		}

		public bool IsProd() {
			return CurrEndpointType == AppEndpointTypes.PROD;
		}
		/// <summary>
		/// Builds the default header set from Accept, the current language, and the stored token
		/// when one exists. Values are copied at call time, so it must run again after the stored
		/// token or LocalizationService.CurrentLanguage changes.
		/// </summary>
		private void SetupClient() {
			var headerParameters = new Dictionary<string, string>() {
				{ "Accept", "application/json" },
				{ "VELLABEX-UserLanguage", LocalizationService.CurrentLanguage }
			};
			if (_securePlugin.ContainsKey("session_token")) {
				var token = _securePlugin.Get("session_token");
				headerParameters.Add("VELLABEX-SessionToken", token);
			}
			_client.AddDefaultHeaders(headerParameters , true);
		}
		/// <summary>
		/// Sets the authentication of an http request
		/// </summary>
		/// <param name="request"></param>
		/// <param name="pEndpoint"></param>
		private INetworkRequest SetupAuthRequest(INetworkRequest request, EndPoint pEndpoint) {
			// For Basic, an Authorization entry is added to the dictionary returned by
			// GetAllHeaders; for NTLM, the credentials are set on the request itself.
			var headers = _client.GetAllHeaders();

			switch (pEndpoint.AuthType) {
				case AuthType.Basic:
					headers.Add("Authorization", GetBasicAuthentication(pEndpoint.User, pEndpoint.Password));
					break;
				case AuthType.NTLM:
					request.Credentials = this.GetNtlmAuthentication(pEndpoint.User, pEndpoint.Password);
					break;
				case AuthType.None:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			return request;
		}
		/// <summary>
		/// Gets the basic authencation header for an endpoint
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		private string GetBasicAuthentication(string user, string password) {
			// With user a and password b, the string a:b encodes to YTpi, so the header value is
			// Basic YTpi.
			String lAuthString = string.Format("{0}:{1}", user, password);
			byte[] lAuthHeader = Encoding.GetEncoding("ISO-8859-1").GetBytes(lAuthString);
			var lUserAuthencation = string.Format("Basic {0}", Convert.ToBase64String(lAuthHeader)); // Authorize  
			return lUserAuthencation;
		}
		/// <summary>
		/// Gets the ntlm credentials for an endpoint
		/// </summary>
		/// <param name="pUser"></param>
		/// <param name="pPassword"></param>
		/// <returns></returns>
		private ICredentials GetNtlmAuthentication(string pUser, string pPassword) {
			// A plain NetworkCredential with no domain; SetupAuthRequest puts it on the request.
			return new NetworkCredential(pUser, pPassword);
		}

		#endregion
	}

}
