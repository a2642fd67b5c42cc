// Stand-in for Firebase Cloud Messaging (Firebase.Iid, Firebase.Messaging; Xamarin.Firebase.Iid/Messaging).
// There is no Google server: the instance token is an id generated once and kept in the device data folder
// (DATA/firebase/token; Android.App.ActivityThread.DataDir, else PRIDEFEN_DEVICE_DATA, else .device/). Events reach the
// app as Firebase sends them: an intent with action com.google.firebase.MESSAGING_EVENT started on the app's service
// that declares it (the app's FirebaseMessagingService subclass, found by the host through its [IntentFilter] or the
// manifest); FirebaseMessagingService.OnStartCommand turns it into OnNewToken(token) or OnMessageReceived(message) on
// the main looper and stops the service. A token is announced when it is first made (FirebaseInstanceId.Instance.Token
// or GetInstanceId(), or turning FirebaseMessaging.AutoInitEnabled on), as on a fresh install, a moment later (the round
// trip to Firebase). A push message arrives when the device calls FirebaseMessagingService.Deliver(data) (its
// "push KEY=VALUE ..." command).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Iid
{
    public interface IInstanceIdResult
    {
        string Id { get; }

        string Token { get; }
    }

    public class FirebaseInstanceId : Java.Lang.Object
    {
        private static readonly FirebaseInstanceId instance = new FirebaseInstanceId();
        private static readonly object gate = new object();

        public static FirebaseInstanceId Instance => instance;

        internal static string Folder
        {
            get
            {
                var data = ActivityThread.DataDir;
                if (string.IsNullOrEmpty(data))
                    data = System.Environment.GetEnvironmentVariable("PRIDEFEN_DEVICE_DATA");
                if (string.IsNullOrEmpty(data))
                    data = Path.Combine(Directory.GetCurrentDirectory(), ".device");
                return Path.Combine(data, "firebase");
            }
        }

        private static string TokenPath => Path.Combine(Folder, "token");

        /// <summary>The instance id (the part of the token before ':').</summary>
        public string Id
        {
            get
            {
                var t = Token;
                var colon = t.IndexOf(':');
                return colon < 0 ? t : t.Substring(0, colon);
            }
        }

        /// <summary>The registration token; made (and announced through OnNewToken) on first use.</summary>
        public string Token => EnsureToken();

        /// <summary>The token as Firebase's asynchronous call answers it; the result is ready at once.</summary>
        public Task<IInstanceIdResult> GetInstanceId()
        {
            var token = EnsureToken();
            return Task.FromResult<IInstanceIdResult>(new InstanceIdResult(Id, token));
        }

        /// <summary>Forgets the token; the next use makes a new one (and announces it).</summary>
        public void DeleteInstanceId()
        {
            lock (gate)
            {
                if (File.Exists(TokenPath))
                    File.Delete(TokenPath);
            }
        }

        /// <summary>The stored token, or null when none was made yet (never makes one).</summary>
        public static string PeekToken()
        {
            lock (gate)
            {
                return File.Exists(TokenPath) ? File.ReadAllText(TokenPath).Trim() : null;
            }
        }

        private const long RoundTripMs = 200;

        internal static string EnsureToken()
        {
            string token;
            lock (gate)
            {
                if (File.Exists(TokenPath))
                {
                    token = File.ReadAllText(TokenPath).Trim();
                    if (token.Length > 0)
                        return token;
                }
                var id = Guid.NewGuid().ToString("N").Substring(0, 11);
                token = id + ":APA91b" + Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
                Directory.CreateDirectory(Folder);
                File.WriteAllText(TokenPath, token);
            }
            // Firebase answers a new token after a round trip to its servers.
            ActivityThread.PostDelayed(() => Firebase.Messaging.FirebaseMessagingService.AnnounceToken(token), RoundTripMs);
            return token;
        }

        private sealed class InstanceIdResult : IInstanceIdResult
        {
            public InstanceIdResult(string id, string token)
            {
                Id = id;
                Token = token;
            }

            public string Id { get; }

            public string Token { get; }
        }
    }
}

namespace Firebase.Messaging
{
    using Firebase.Iid;

    public class FirebaseMessaging : Java.Lang.Object
    {
        private static readonly FirebaseMessaging instance = new FirebaseMessaging();
        private bool autoInitEnabled;

        public static FirebaseMessaging Instance => instance;

        /// <summary>Turning auto-init on makes the token if there is none yet (announced through OnNewToken).</summary>
        public bool AutoInitEnabled
        {
            get => autoInitEnabled;
            set
            {
                autoInitEnabled = value;
                if (value)
                    FirebaseInstanceId.EnsureToken();
            }
        }
    }

    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data, string from = null, string messageId = null)
        {
            Data = new Dictionary<string, string>(data ?? new Dictionary<string, string>());
            From = from;
            MessageId = messageId ?? Guid.NewGuid().ToString("N");
            SentTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public IDictionary<string, string> Data { get; }

        public string From { get; }

        public string MessageId { get; }

        public long SentTime { get; }
    }

    public class FirebaseMessagingService : Service
    {
        public FirebaseMessagingService()
        {
        }

        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        public virtual void OnNewToken(string token)
        {
        }

        public virtual void OnDeletedMessages()
        {
        }

        public override IBinder OnBind(Intent intent) => null;

        public const string ActionMessagingEvent = "com.google.firebase.MESSAGING_EVENT";
        internal const string ExtraToken = "token";
        internal const string ExtraMessageType = "message_type";
        internal const string ExtraFrom = "from";
        internal const string ExtraMessageId = "google.message_id";
        internal const string TypeNewToken = "new_token";

        public override StartCommandResult OnStartCommand(Intent intent, [Android.Runtime.GeneratedEnum] StartCommandFlags flags, int startId)
        {
            try
            {
                if (intent?.Action == ActionMessagingEvent)
                    HandleIntent(intent);
            }
            finally
            {
                StopSelf(startId);
            }
            return StartCommandResult.NotSticky;
        }

        private void HandleIntent(Intent intent)
        {
            var extras = intent.Extras;
            if (extras == null)
                return;
            if (extras.GetString(ExtraMessageType) == TypeNewToken)
            {
                OnNewToken(extras.GetString(ExtraToken));
                return;
            }
            var data = new Dictionary<string, string>();
            foreach (var key in extras.KeySet())
            {
                if (key == ExtraFrom || key == ExtraMessageId || key == ExtraMessageType)
                    continue;
                data[key] = extras.GetString(key);
            }
            OnMessageReceived(new RemoteMessage(data, extras.GetString(ExtraFrom), extras.GetString(ExtraMessageId)));
        }

        /// <summary>
        /// A push message arrives with this data: the app's messaging service gets OnMessageReceived on the main
        /// looper. Returns false when the app has no service for com.google.firebase.MESSAGING_EVENT (or no app runs).
        /// </summary>
        public static bool Deliver(IDictionary<string, string> data)
        {
            var intent = new Intent(ActionMessagingEvent);
            foreach (var kv in data ?? new Dictionary<string, string>())
                intent.PutExtra(kv.Key, kv.Value);
            intent.PutExtra(ExtraFrom, "device");
            intent.PutExtra(ExtraMessageId, Guid.NewGuid().ToString("N"));
            return Send(intent);
        }

        internal static bool AnnounceToken(string token)
        {
            var intent = new Intent(ActionMessagingEvent);
            intent.PutExtra(ExtraMessageType, TypeNewToken);
            intent.PutExtra(ExtraToken, token);
            return Send(intent);
        }

        private static bool Send(Intent intent)
        {
            var app = ActivityThread.Application;
            if (app == null)
                return false;
            return ActivityThread.StartService(app, intent) != null;
        }
    }
}
