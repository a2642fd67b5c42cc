// Stand-in for the app's backend: what the server keeps. Seeded from the JSON files of the data
// folder at start, then held in memory; uploaded submissions and the append-only logs are also
// written into the run folder (and submissions are read back from it at the next start).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrideFen.Server
{
    public class ServerSettings
    {
        public int SessionHours = 12;
        public int PinMinutes = 5;
        public int StartOfWeek = 1;
        public string MinAppVersion;
        public string ApkUrl;
        public bool PushNotifications;
        public Dictionary<string, string> SubmissionStates = new Dictionary<string, string>();
    }

    public class UserRecord
    {
        public string Id;
        public string UserName;
        public string Password;
        public string Nome;
        public string Email;
        public string Culture = "en-GB";
        public bool IsFreemium;
        public bool IsReset;
        public string MobileNumber = "";
        public string Country = "";
        public string Region = "";
        public List<string> ProviderTokens = new List<string>();
        public List<string> Forms = new List<string>();
        public bool History = true;
        public bool Notifications = true;
        public JObject Telephony;
        [JsonIgnore]
        public byte[] Photo;
        [JsonIgnore]
        public string PhotoMimeType;
    }

    public class SessionRecord
    {
        public string Token;
        public string UserId;
        public DateTime Expires;
        public string AppVersion;
    }

    public class PinRecord
    {
        public string UserName;
        public string Pin;
        public DateTime Expires;
    }

    public class SubmissionRecord
    {
        public string UserName;
        public string OperationId;
        public string FileName;
        public string ProcessId;
        public DateTime CreatedAt;
        public DateTime? InitiatedAt;
        public DateTime ReceivedAt;
        public int State;
        public string Reason;
        public bool Encrypted;
        public string ZipPath;
        /// <summary>
        /// Field values read from DATA.json, by field keyword (or by id when a field has none).
        /// </summary>
        public Dictionary<string, List<string>> Fields = new Dictionary<string, List<string>>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
    }

    public class DocumentField
    {
        public int FieldId;
        public string Label;
        public string Keyword;
        public List<string> Values = new List<string>();
    }

    public class AuditEntry
    {
        public string Status;
        public string Date;
        public string User;
    }

    public class DocumentRecord
    {
        public string Guid;
        public string ProcessGuid;
        public string SecureLocation;
        public short TemplateId;
        public long State;
        public DateTime CreatedAt;
        public List<string> Users = new List<string>();
        public List<DocumentField> Fields = new List<DocumentField>();
        public List<AuditEntry> AuditTrail = new List<AuditEntry>();
    }

    public class NotificationRecord
    {
        public string Id;
        public string UserName;
        public Dictionary<string, string> Title = new Dictionary<string, string>();
        public Dictionary<string, string> Message = new Dictionary<string, string>();
        public DateTime CreationDate;
        public int NavigationLink;
        public string DocumentGuid;
        public List<string> FieldsToAmend = new List<string>();
        public string EformId;
        public bool Open = true;
    }

    public class ChangeOperation
    {
        public string Id;
        public string Name;
        public string AcceptanceRules;
        public string Accept;
        public string Reject;
    }

    public class ViewOperation
    {
        public string Id;
        public string Name;
        public bool ShowAuditTrail;
        public string AcceptanceRules;
        public List<ViewableField> ViewableFields = new List<ViewableField>();
    }

    public class ViewableField
    {
        public string Label;
        public int FieldId;
    }

    public class DocumentsSeed
    {
        public Dictionary<string, string> States = new Dictionary<string, string>();
        public List<ChangeOperation> ChangeOperations = new List<ChangeOperation>();
        public List<ViewOperation> ViewOperations = new List<ViewOperation>();
        public JArray ProcessesMetadata = new JArray();
        public List<DocumentRecord> Documents = new List<DocumentRecord>();
        public List<NotificationRecord> Notifications = new List<NotificationRecord>();
    }

    public class ServerState
    {
        /// <summary>
        /// Every read or change of the state below happens under this lock.
        /// </summary>
        public readonly object Gate = new object();
        public string SeedDir;
        public string RunDir;
        public ServerSettings Settings;
        public List<UserRecord> Users;
        public List<JObject> Forms = new List<JObject>();
        public JArray BestPractices;
        public JObject Validations;
        public DocumentsSeed Documents;
        public readonly Dictionary<string, SessionRecord> Sessions = new Dictionary<string, SessionRecord>();
        public readonly Dictionary<string, PinRecord> Pins = new Dictionary<string, PinRecord>(StringComparer.OrdinalIgnoreCase);
        public readonly List<SubmissionRecord> Submissions = new List<SubmissionRecord>();
        public readonly List<JObject> PushRegistrations = new List<JObject>();
        public readonly List<JObject> FreemiumReports = new List<JObject>();

        public static ServerState Load(string pSeedDir, string pRunDir)
        {
            var state = new ServerState { SeedDir = pSeedDir, RunDir = pRunDir };
            Directory.CreateDirectory(pRunDir);
            state.Settings = Read<ServerSettings>(pSeedDir, "settings.json") ?? new ServerSettings();
            // The oldest app version the server accepts can be set for a run (PRIDEFEN_MIN_APP_VERSION).
            state.Settings.MinAppVersion = System.Environment.GetEnvironmentVariable("PRIDEFEN_MIN_APP_VERSION") ?? state.Settings.MinAppVersion;
            state.Users = Read<List<UserRecord>>(pSeedDir, "users.json") ?? new List<UserRecord>();
            state.BestPractices = Read<JArray>(pSeedDir, "bestpractices.json") ?? new JArray();
            state.Validations = Read<JObject>(pSeedDir, "validations.json") ?? new JObject();
            state.Documents = Read<DocumentsSeed>(pSeedDir, "documents.json") ?? new DocumentsSeed();
            string formsDir = Path.Combine(pSeedDir, "eforms");
            if (Directory.Exists(formsDir))
            {
                foreach (string file in Directory.GetFiles(formsDir, "*.json").OrderBy(f => f, StringComparer.Ordinal))
                {
                    var form = (JObject)Wire.Parse(File.ReadAllText(file));
                    // "file:name" is the base64 of a file of the seed (the PDFs of terms and templates).
                    foreach (var value in EForms.AllTokens(form).OfType<JValue>().Where(v => v.Type == JTokenType.String && ((string)v.Value).StartsWith("file:", StringComparison.Ordinal)))
                    {
                        value.Value = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(pSeedDir, ((string)value.Value).Substring(5))));
                    }
                    EForms.Normalize(form);
                    state.Forms.Add(form);
                }
            }
            state.LoadSubmissions();
            foreach (var changed in Read<Dictionary<string, string>>(pRunDir, "passwords.json") ?? new Dictionary<string, string>())
            {
                var user = state.FindUser(changed.Key);
                if (user != null)
                {
                    user.Password = changed.Value;
                    user.IsReset = false;
                }
            }
            foreach (var session in Read<List<SessionRecord>>(pRunDir, "sessions.json") ?? new List<SessionRecord>())
            {
                state.Sessions[session.Token] = session;
            }
            return state;
        }

        private static T Read<T>(string pDir, string pName) where T : class
        {
            string path = Path.Combine(pDir, pName);
            if (!File.Exists(path))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), Wire.ReadSettings);
        }

        public UserRecord FindUser(string pUserName)
        {
            if (string.IsNullOrWhiteSpace(pUserName))
            {
                return null;
            }
            return Users.FirstOrDefault(u => string.Equals(u.UserName, pUserName.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public UserRecord FindUserById(string pId)
        {
            return Users.FirstOrDefault(u => u.Id == pId);
        }

        public SessionRecord CreateSession(UserRecord pUser, string pAppVersion)
        {
            var session = new SessionRecord
            {
                Token = NewToken(),
                UserId = pUser.Id,
                Expires = DateTime.UtcNow.AddHours(Settings.SessionHours),
                AppVersion = pAppVersion
            };
            Sessions[session.Token] = session;
            SaveSessions();
            return session;
        }

        /// <summary>
        /// Sessions outlive a restart of the server, as the app keeps its token across starts.
        /// </summary>
        /// <summary>
        /// Passwords the users changed outlive a restart of the server too.
        /// </summary>
        public void SavePasswords()
        {
            var path = Path.Combine(RunDir, "passwords.json");
            var changed = Read<Dictionary<string, string>>(RunDir, "passwords.json") ?? new Dictionary<string, string>();
            foreach (var user in Users.Where(u => u.Password != null))
            {
                changed[user.UserName] = user.Password;
            }
            File.WriteAllText(path, JsonConvert.SerializeObject(changed));
        }

        public void SaveSessions()
        {
            File.WriteAllText(Path.Combine(RunDir, "sessions.json"), JsonConvert.SerializeObject(Sessions.Values.ToList()));
        }

        /// <summary>
        /// The session of a token that is known and not expired; an expired one is dropped.
        /// </summary>
        public SessionRecord FindSession(string pToken)
        {
            SessionRecord session;
            if (string.IsNullOrWhiteSpace(pToken) || !Sessions.TryGetValue(pToken.Trim(), out session))
            {
                return null;
            }
            if (session.Expires <= DateTime.UtcNow)
            {
                Sessions.Remove(session.Token);
                return null;
            }
            return session;
        }

        public PinRecord IssuePin(UserRecord pUser)
        {
            int number = RandomNumberGenerator.GetInt32(0, 1000000);
            var pin = new PinRecord
            {
                UserName = pUser.UserName,
                Pin = number.ToString("D6", CultureInfo.InvariantCulture),
                Expires = DateTime.UtcNow.AddMinutes(Settings.PinMinutes)
            };
            Pins[pUser.UserName] = pin;
            return pin;
        }

        /// <summary>
        /// The PIN last sent to a user and still valid, or null (there is no SMS: tests and
        /// people read it here or in the console).
        /// </summary>
        public PinRecord PendingPin(string pUserName)
        {
            lock (Gate)
            {
                PinRecord pin;
                if (pUserName != null && Pins.TryGetValue(pUserName, out pin) && pin.Expires > DateTime.UtcNow)
                {
                    return pin;
                }
                return null;
            }
        }

        public JObject FindForm(string pId)
        {
            return Forms.FirstOrDefault(f => string.Equals((string)f["ID"], pId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The user's e-forms: those of the seed, then those given to them later in assignments.json
        /// of the run folder ({"user": ["form id", ...]}), read on each call.
        /// </summary>
        public List<JObject> FormsOf(UserRecord pUser)
        {
            var added = Read<Dictionary<string, List<string>>>(RunDir, "assignments.json");
            List<string> more;
            var ids = added != null && added.TryGetValue(pUser.UserName, out more) ? pUser.Forms.Union(more) : pUser.Forms;
            return ids.Select(FindForm).Where(f => f != null).ToList();
        }

        public JObject FormOfProcess(string pProcessId)
        {
            return Forms.FirstOrDefault(f => string.Equals((string)f["ProcessId"], pProcessId, StringComparison.OrdinalIgnoreCase));
        }

        public string StateName(int pState)
        {
            string name;
            if (Settings.SubmissionStates.TryGetValue(pState.ToString(CultureInfo.InvariantCulture), out name))
            {
                return name;
            }
            return "State " + pState.ToString(CultureInfo.InvariantCulture);
        }

        public string DocumentStateName(long pState)
        {
            string name;
            if (Documents.States.TryGetValue(pState.ToString(CultureInfo.InvariantCulture), out name))
            {
                return name;
            }
            return "State " + pState.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stores (or, for a file name already received from that user for that form, replaces:
        /// the client retries) a submission, with its bytes in the run folder and its record
        /// beside them.
        /// </summary>
        public SubmissionRecord SaveSubmission(SubmissionRecord pRecord, byte[] pZip)
        {
            string dir = Path.Combine(RunDir, "submissions", Safe(pRecord.UserName), Safe(pRecord.OperationId));
            Directory.CreateDirectory(dir);
            pRecord.ZipPath = Path.Combine(dir, Safe(pRecord.FileName) + ".zip");
            File.WriteAllBytes(pRecord.ZipPath, pZip);
            File.WriteAllText(Path.Combine(dir, Safe(pRecord.FileName) + ".json"),
                    JsonConvert.SerializeObject(pRecord, Formatting.Indented, Wire.WriteSettings));
            Submissions.RemoveAll(s => string.Equals(s.UserName, pRecord.UserName, StringComparison.OrdinalIgnoreCase)
                    && s.OperationId == pRecord.OperationId && s.FileName == pRecord.FileName);
            Submissions.Add(pRecord);
            return pRecord;
        }

        private void LoadSubmissions()
        {
            string dir = Path.Combine(RunDir, "submissions");
            if (!Directory.Exists(dir))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories))
            {
                try
                {
                    var record = JsonConvert.DeserializeObject<SubmissionRecord>(File.ReadAllText(file), Wire.ReadSettings);
                    if (record != null)
                    {
                        Submissions.Add(record);
                    }
                }
                catch (JsonException)
                {
                    Console.WriteLine("[server] skipped unreadable record " + file);
                }
            }
        }

        /// <summary>
        /// Appends one line to an append-only log of the run folder.
        /// </summary>
        public void AppendLog(string pName, JObject pEntry)
        {
            File.AppendAllText(Path.Combine(RunDir, pName + ".jsonl"), pEntry.ToString(Formatting.None) + "\n");
        }

        public static string Safe(string pName)
        {
            if (string.IsNullOrEmpty(pName))
            {
                return "_";
            }
            var chars = pName.Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.' ? c : '_').ToArray();
            string safe = new string(chars).Trim('.');
            return safe.Length == 0 ? "_" : safe;
        }

        private static string NewToken()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
        }
    }
}
