// Stand-in for the app's backend: the auth service (/VellabexAuthService.svc/json/...): log in
// with a password, a provider token or a PIN, change the password, refresh and end the session,
// send a PIN (logged to the console: there is no SMS), and check the device rules.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace PrideFen.Server
{
    public partial class Handlers
    {
        public readonly ServerState State;

        public Handlers(ServerState pState)
        {
            State = pState;
        }

        public static string TokenOf(HttpContext pContext)
        {
            string token = pContext.Request.Headers["VELLABEX-SessionToken"];
            return string.IsNullOrWhiteSpace(token) ? null : token.Trim();
        }

        /// <summary>
        /// The user of the request's session token, or null after answering 401 {Message}.
        /// </summary>
        public async Task<UserRecord> Authorize(HttpContext pContext)
        {
            string token = TokenOf(pContext);
            UserRecord user = null;
            lock (State.Gate)
            {
                SessionRecord session = State.FindSession(token);
                if (session != null)
                {
                    user = State.FindUserById(session.UserId);
                }
            }
            if (user == null)
            {
                await Wire.Error(pContext, 401, token == null
                        ? "You are not logged in."
                        : "Your session has ended. Please log in again.");
            }
            return user;
        }

        private static string UserNameIn(JToken pBody)
        {
            return Wire.Str(Wire.Find(pBody, "UserName", "Username", "User", "Login"));
        }

        private static async Task<JToken> Body(HttpContext pContext)
        {
            JToken body = await Wire.ReadBody(pContext.Request);
            if (body == null)
            {
                await Wire.Error(pContext, 400, "The request is not valid JSON.");
            }
            return body;
        }

        /// <summary>
        /// 426 with the version shape when the seed sets a minimum app version and the app is
        /// older; true when it answered.
        /// </summary>
        private async Task<bool> RefuseOldVersion(HttpContext pContext, JToken pBody)
        {
            Version minimum;
            Version current;
            string appVersion = Wire.Str(Wire.Find(pBody, "AppVersion", "ApplicationVersion"));
            if (string.IsNullOrEmpty(State.Settings.MinAppVersion) || !Version.TryParse(State.Settings.MinAppVersion, out minimum)
                    || !Version.TryParse(appVersion ?? "", out current) || current >= minimum)
            {
                return false;
            }
            await Wire.Send(pContext, new JObject
            {
                ["Message"] = "This version of the app is no longer supported. Please install version " + State.Settings.MinAppVersion + ".",
                ["UrlPridefenMobileApp"] = Wire.Base(pContext) + "/app/pridefen.apk",
                ["IsDirectLink"] = true
            }, 426);
            return true;
        }

        /// <summary>
        /// GET app/pridefen.apk: the package of the version the server asks for. There is no build of it here: the
        /// package is a zip holding only a manifest that names that version.
        /// </summary>
        public async Task Package(HttpContext pContext)
        {
            var package = new System.IO.MemoryStream();
            using (var zip = new System.IO.Compression.ZipArchive(package, System.IO.Compression.ZipArchiveMode.Create, true))
            using (var manifest = new System.IO.StreamWriter(zip.CreateEntry("AndroidManifest.xml").Open()))
            {
                manifest.Write("<manifest package=\"com.pridefen.mobilecapture\" versionName=\"" + State.Settings.MinAppVersion + "\" />");
            }
            pContext.Response.ContentType = "application/vnd.android.package-archive";
            await pContext.Response.Body.WriteAsync(package.ToArray(), 0, (int)package.Length);
        }

        private Task SendSession(HttpContext pContext, UserRecord pUser, SessionRecord pSession)
        {
            JObject session;
            lock (State.Gate)
            {
                session = SessionJson(pContext, pUser, pSession);
            }
            Console.WriteLine("[server] session for " + pUser.UserName + " until " + pSession.Expires.ToString("u"));
            return Wire.Send(pContext, session);
        }

        private JObject SessionJson(HttpContext pContext, UserRecord pUser, SessionRecord pSession)
        {
            JToken push = JValue.CreateNull();
            if (State.Settings.PushNotifications)
            {
                push = new JObject
                {
                    ["RegistrationIdEndpoint"] = Wire.Service(pContext, "/Push/Register"),
                    ["NotificationHubName"] = "pridefen",
                    ["NotificationHubEndpoint"] = Wire.Service(pContext, "/Push/Hub"),
                    ["GcmSenderId"] = "0"
                };
            }
            return new JObject
            {
                ["SessionToken"] = pSession.Token,
                ["ApplicationTimeToLive"] = pSession.Expires,
                ["RefreshOperations"] = true,
                ["HistoryLogNeedsRefresh"] = true,
                ["OperationsNeedsRefresh"] = false,
                ["LastAppVersionUsed"] = pSession.AppVersion,
                ["NotificationsEnabled"] = pUser.Notifications,
                ["StartOfWeek"] = State.Settings.StartOfWeek,
                ["OperationsEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/Operations")),
                ["User"] = new JObject
                {
                    ["Id"] = pUser.Id,
                    ["UserName"] = pUser.UserName,
                    ["Nome"] = pUser.Nome,
                    ["Email"] = pUser.Email,
                    ["Culture"] = pUser.Culture,
                    ["IsFreemium"] = pUser.IsFreemium,
                    ["IsReset"] = pUser.IsReset,
                    ["MobileNumber"] = pUser.MobileNumber ?? "",
                    ["Country"] = pUser.Country ?? "",
                    ["Region"] = pUser.Region ?? "",
                    ["FirebaseToken"] = "",
                    ["UserPhotoUrl"] = Wire.Service(pContext, "/Photo/" + Uri.EscapeDataString(pUser.Id))
                },
                ["PushNotificationSettings"] = push,
                ["AppVersionWarning"] = null,
                ["TelephonyDataValidation"] = Telephony(pUser)
            };
        }

        private static JObject Telephony(UserRecord pUser)
        {
            var telephony = pUser.Telephony != null ? (JObject)pUser.Telephony.DeepClone() : new JObject();
            foreach (var pair in new[] { Tuple.Create("Rule", (JToken)0), Tuple.Create("RuleViolationMessage", (JToken)""),
                    Tuple.Create("HelpDeskNumber", (JToken)""), Tuple.Create("AuthorizedMobileDevices", (JToken)new JArray()) })
            {
                if (telephony[pair.Item1] == null)
                {
                    telephony[pair.Item1] = pair.Item2;
                }
            }
            return telephony;
        }

        /// <summary>C1: POST Authentication {UserName, Password, Environment}.</summary>
        public async Task Login(HttpContext pContext)
        {
            JToken body = await Body(pContext);
            if (body == null || await RefuseOldVersion(pContext, body))
            {
                return;
            }
            string userName = UserNameIn(body);
            string password = Wire.Str(Wire.Find(body, "Password"));
            UserRecord user;
            SessionRecord session = null;
            lock (State.Gate)
            {
                user = State.FindUser(userName);
                if (user != null && password != null && user.Password == password)
                {
                    session = State.CreateSession(user, Wire.Str(Wire.Find(body, "AppVersion")));
                }
            }
            if (session == null)
            {
                Console.WriteLine("[server] refused login for '" + userName + "'");
                await Wire.Error(pContext, 401, "The user name or the password is wrong.");
                return;
            }
            await SendSession(pContext, user, session);
        }

        /// <summary>
        /// C2: POST AuthenticationGoogle {ClientId, Token, Environment}. Provider tokens cannot be
        /// checked offline, so each user lists the tokens that stand for them.
        /// </summary>
        public async Task LoginWithProvider(HttpContext pContext)
        {
            JToken body = await Body(pContext);
            if (body == null || await RefuseOldVersion(pContext, body))
            {
                return;
            }
            string token = Wire.Str(Wire.Find(body, "Token", "IdToken"));
            UserRecord user;
            SessionRecord session = null;
            lock (State.Gate)
            {
                user = State.Users.FirstOrDefault(u => token != null && u.ProviderTokens.Contains(token));
                if (user != null)
                {
                    session = State.CreateSession(user, Wire.Str(Wire.Find(body, "AppVersion")));
                }
            }
            if (session == null)
            {
                await Wire.Error(pContext, 401, "This account is not registered.");
                return;
            }
            await SendSession(pContext, user, session);
        }

        /// <summary>
        /// C3: POST User/ChangePassword {UserName, PinCode, Password, Environment}: the PIN sent by
        /// GetPinCode sets a new password and logs in. Either field may hold the PIN.
        /// </summary>
        public async Task LoginWithPin(HttpContext pContext)
        {
            JToken body = await Body(pContext);
            if (body == null || await RefuseOldVersion(pContext, body))
            {
                return;
            }
            string userName = UserNameIn(body);
            string first = Wire.Str(Wire.Find(body, "PinCode", "Pin", "Code", "Token"));
            string second = Wire.Str(Wire.Find(body, "Password", "NewPassword"));
            string error = null;
            UserRecord user;
            SessionRecord session = null;
            lock (State.Gate)
            {
                user = State.FindUser(userName);
                PinRecord pin = user == null ? null : State.PendingPin(user.UserName);
                string newPassword = null;
                if (pin != null && pin.Pin == first)
                {
                    newPassword = second;
                }
                else if (pin != null && pin.Pin == second)
                {
                    newPassword = first;
                }
                if (pin == null || (pin.Pin != first && pin.Pin != second))
                {
                    error = "The PIN code is wrong or has expired.";
                }
                else if (string.IsNullOrEmpty(newPassword))
                {
                    error = "Please choose a new password.";
                }
                else
                {
                    user.Password = newPassword;
                    user.IsReset = false;
                    State.SavePasswords();
                    State.Pins.Remove(user.UserName);
                    session = State.CreateSession(user, Wire.Str(Wire.Find(body, "AppVersion")));
                }
            }
            if (session == null)
            {
                await Wire.Error(pContext, 401, error);
                return;
            }
            Console.WriteLine("[server] " + user.UserName + " set a new password with a PIN");
            await SendSession(pContext, user, session);
        }

        /// <summary>
        /// C4: POST User/UpdatePassword {OldPassword, NewPassword, ConfirmNewPassword} → the bare
        /// body true or false.
        /// </summary>
        public async Task UpdatePassword(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            JToken body = await Body(pContext);
            if (body == null)
            {
                return;
            }
            string oldPassword = Wire.Str(Wire.Find(body, "OldPassword", "pOldPassword"));
            string newPassword = Wire.Str(Wire.Find(body, "NewPassword", "pNewPassword"));
            string confirm = Wire.Str(Wire.FindPrefix(body, "Confirm") ?? Wire.FindPrefix(body, "pConfirm"));
            bool changed = false;
            lock (State.Gate)
            {
                if (oldPassword == user.Password && !string.IsNullOrEmpty(newPassword) && newPassword == confirm)
                {
                    user.Password = newPassword;
                    user.IsReset = false;
                    State.SavePasswords();
                    changed = true;
                }
            }
            await Wire.SendText(pContext, changed ? "true" : "false");
        }

        /// <summary>C5: POST Logout, no body → true once the token is gone.</summary>
        public async Task Logout(HttpContext pContext)
        {
            string token = TokenOf(pContext);
            if (token != null)
            {
                lock (State.Gate)
                {
                    State.Sessions.Remove(token);
                    State.SaveSessions();
                }
            }
            await Wire.SendText(pContext, token != null ? "true" : "false");
        }

        /// <summary>
        /// C6: GET User/GetPinCode?pUserName=..&amp;pLanguage=.. → the PIN's life in milliseconds.
        /// The PIN itself goes to the console.
        /// </summary>
        public async Task GetPinCode(HttpContext pContext)
        {
            string userName = pContext.Request.Query["pUserName"];
            string language = pContext.Request.Query["pLanguage"];
            PinRecord pin = null;
            lock (State.Gate)
            {
                UserRecord user = State.FindUser(userName);
                if (user != null)
                {
                    pin = State.IssuePin(user);
                }
            }
            if (pin == null)
            {
                await Wire.Error(pContext, 404, "There is no user with this name.");
                return;
            }
            Console.WriteLine("[server] PIN for " + pin.UserName + ": " + pin.Pin + " (language " + language
                    + ", valid until " + pin.Expires.ToString("u") + ")");
            long milliseconds = State.Settings.PinMinutes * 60000L;
            await Wire.SendText(pContext, milliseconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// C7: POST User/ValidateAuthRule {Iccid, Imei, AppVersion}: the version policy and the
        /// user's device rule (0 none, 1 ICCID, 2 IMEI, 3 both must be among the authorised ones).
        /// </summary>
        public async Task ValidateAuthRule(HttpContext pContext)
        {
            JToken body = await Body(pContext);
            if (body == null || await RefuseOldVersion(pContext, body))
            {
                return;
            }
            string iccid = Wire.Str(Wire.Find(body, "Iccid")) ?? "";
            string imei = Wire.Str(Wire.Find(body, "Imei")) ?? "";
            UserRecord user = null;
            lock (State.Gate)
            {
                SessionRecord session = State.FindSession(TokenOf(pContext));
                if (session != null)
                {
                    user = State.FindUserById(session.UserId);
                }
                else
                {
                    user = State.FindUser(UserNameIn(body));
                }
            }
            JObject telephony = user == null ? Telephony(new UserRecord()) : Telephony(user);
            int rule = (int)telephony["Rule"];
            var devices = ((JArray)telephony["AuthorizedMobileDevices"]).OfType<JObject>().ToList();
            bool iccidOk = devices.Any(d => string.Equals((string)d["Iccid"], iccid, StringComparison.OrdinalIgnoreCase));
            bool imeiOk = devices.Any(d => string.Equals((string)d["Imei"], imei, StringComparison.OrdinalIgnoreCase));
            bool allowed = rule == 0 || (rule == 1 && iccidOk) || (rule == 2 && imeiOk) || (rule == 3 && iccidOk && imeiOk);
            if (!allowed)
            {
                string message = (string)telephony["RuleViolationMessage"];
                await Wire.Send(pContext, new JObject
                {
                    ["Message"] = string.IsNullOrEmpty(message) ? "This device is not authorised for your account." : message,
                    ["ExtraInfo"] = new JArray(new JObject { ["Key"] = "HelpdeskNumber", ["Value"] = (string)telephony["HelpDeskNumber"] })
                }, 401);
                return;
            }
            await Wire.Send(pContext, new JObject { ["AppVersionWarning"] = null, ["TelephonyDataValidation"] = telephony });
        }

        /// <summary>
        /// C8: POST User/UpdateSessionToken {AppVersion, Environment}: the current token is
        /// checked and its session renewed.
        /// </summary>
        public async Task UpdateSessionToken(HttpContext pContext)
        {
            JToken body = await Body(pContext);
            if (body == null || await RefuseOldVersion(pContext, body))
            {
                return;
            }
            UserRecord user = null;
            SessionRecord session;
            lock (State.Gate)
            {
                session = State.FindSession(TokenOf(pContext));
                if (session != null)
                {
                    user = State.FindUserById(session.UserId);
                    session.Expires = DateTime.UtcNow.AddHours(State.Settings.SessionHours);
                    session.AppVersion = Wire.Str(Wire.Find(body, "AppVersion")) ?? session.AppVersion;
                }
            }
            if (user == null)
            {
                await Wire.Error(pContext, 401, "Your session has ended. Please log in again.");
                return;
            }
            await SendSession(pContext, user, session);
        }
    }
}
