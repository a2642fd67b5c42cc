// Stand-in for the Azure Notification Hubs Android SDK (WindowsAzure.Messaging; Xamarin.Azure.NotificationHubs.Android).
// There is no Azure here: a hub's registrations are kept in a JSON file in the device data folder,
// DATA/notificationhubs/<hub path>.json (Android.App.ActivityThread.DataDir, else PRIDEFEN_DEVICE_DATA, else
// .device/). Register gives a new registration id for a PNS handle and its tags (replacing that handle's earlier
// registration), UnregisterAll removes a handle's registrations. NotificationHub.Registrations lets the device or a
// test see what is registered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.Content;

namespace WindowsAzure.Messaging
{
    public class Registration : Java.Lang.Object
    {
        public Registration()
        {
        }

        public string RegistrationId { get; set; }

        public string PNSHandle { get; set; }

        public string NotificationHubPath { get; set; }

        public List<string> Tags { get; set; } = new List<string>();

        public string ExpirationString { get; set; }

        public virtual IList<string> GetTags() => Tags;
    }

    public class NotificationHub : Java.Lang.Object
    {
        private static readonly object gate = new object();

        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
            if (string.IsNullOrWhiteSpace(notificationHubPath))
                throw new ArgumentException("notificationHubPath", nameof(notificationHubPath));
            if (string.IsNullOrWhiteSpace(connectionString))
                throw new ArgumentException("connectionString", nameof(connectionString));
            NotificationHubPath = notificationHubPath;
            // The connection string is only checked for being non-blank and is never used
            // afterwards. No call reaches Azure, and registrations exist only in the local JSON
            // file.
            ConnectionString = connectionString;
        }

        public string NotificationHubPath { get; }

        public string ConnectionString { get; }

        public virtual Registration Register(string pnsHandle, params string[] tags)
        {
            if (string.IsNullOrWhiteSpace(pnsHandle))
                throw new ArgumentException("pnsHandle", nameof(pnsHandle));
            lock (gate)
            {
                var all = Read(NotificationHubPath).Where(r => r.PNSHandle != pnsHandle).ToList();
                var registration = new Registration
                {
                    RegistrationId = Guid.NewGuid().ToString("N"),
                    PNSHandle = pnsHandle,
                    NotificationHubPath = NotificationHubPath,
                    Tags = (tags ?? new string[0]).Where(t => !string.IsNullOrWhiteSpace(t)).Distinct().ToList(),
                    ExpirationString = DateTime.UtcNow.AddDays(90).ToString("o"),
                };
                all.Add(registration);
                Write(NotificationHubPath, all);
                return registration;
            }
        }

        public virtual void Unregister()
        {
            lock (gate)
            {
                // This writes an empty list for the hub, removing the registration of every PNS
                // handle, not only this device's native registration as the Azure SDK's Unregister
                // does.
                Write(NotificationHubPath, new List<Registration>());
            }
        }

        public virtual void UnregisterAll(string pnsHandle)
        {
            lock (gate)
            {
                var all = Read(NotificationHubPath);
                var kept = all.Where(r => r.PNSHandle != pnsHandle).ToList();
                if (kept.Count != all.Count)
                    Write(NotificationHubPath, kept);
            }
        }

        /// <summary>What is registered on a hub now (for the device and tests).</summary>
        public static IReadOnlyList<Registration> Registrations(string notificationHubPath)
        {
            lock (gate)
            {
                return Read(notificationHubPath);
            }
        }

        private static string Folder
        {
            get
            {
                var data = ActivityThread.DataDir;
                if (string.IsNullOrEmpty(data))
                    data = Environment.GetEnvironmentVariable("PRIDEFEN_DEVICE_DATA");
                if (string.IsNullOrEmpty(data))
                    data = Path.Combine(Directory.GetCurrentDirectory(), ".device");
                return Path.Combine(data, "notificationhubs");
            }
        }

        private static string FileFor(string hubPath)
        {
            var safe = new string(hubPath.Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.' ? c : '_').ToArray());
            return Path.Combine(Folder, safe + ".json");
        }

        private sealed class Stored
        {
            public string RegistrationId { get; set; }
            public string PNSHandle { get; set; }
            public List<string> Tags { get; set; }
            public string ExpirationString { get; set; }
        }

        private static List<Registration> Read(string hubPath)
        {
            var path = FileFor(hubPath);
            if (!File.Exists(path))
                return new List<Registration>();
            var stored = JsonSerializer.Deserialize<List<Stored>>(File.ReadAllText(path)) ?? new List<Stored>();
            return stored.Select(s => new Registration
            {
                RegistrationId = s.RegistrationId,
                PNSHandle = s.PNSHandle,
                NotificationHubPath = hubPath,
                Tags = s.Tags ?? new List<string>(),
                ExpirationString = s.ExpirationString,
            }).ToList();
        }

        private static void Write(string hubPath, List<Registration> all)
        {
            Directory.CreateDirectory(Folder);
            var stored = all.Select(r => new Stored
            {
                RegistrationId = r.RegistrationId,
                PNSHandle = r.PNSHandle,
                Tags = r.Tags,
                ExpirationString = r.ExpirationString,
            }).ToList();
            File.WriteAllText(FileFor(hubPath), JsonSerializer.Serialize(stored, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
