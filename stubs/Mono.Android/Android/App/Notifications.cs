// Stand-in for Android's notifications, PendingIntent, DownloadManager, SearchManager and ActionBar (Mono.Android).
// Notifications posted are recorded in ActivityThread.Notifications (the device shows and taps them); a PendingIntent
// performs its intent when sent; DownloadManager really downloads (HttpClient) into the destination file and
// broadcasts ACTION_DOWNLOAD_COMPLETE.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Flags]
    public enum NotificationDefaults { All = -1, Sound = 1, Vibrate = 2, Lights = 4 }

    [Flags]
    public enum NotificationFlags { ShowLights = 1, OngoingEvent = 2, Insistent = 4, OnlyAlertOnce = 8, AutoCancel = 16, NoClear = 32, ForegroundService = 64, HighPriority = 128, LocalOnly = 256, GroupSummary = 512 }

    public enum NotificationImportance { Unspecified = -1000, None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

    public enum NotificationPriority { Min = -2, Low = -1, Default = 0, High = 1, Max = 2 }

    public enum NotificationVisibility { Secret = -1, Private = 0, Public = 1 }

    [Flags]
    public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864, Mutable = 33554432 }

    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public class Notification : Java.Lang.Object, IParcelable
    {
        public const string ExtraTitle = "android.title";
        public const string ExtraText = "android.text";
        public const string ExtraSubText = "android.subText";
        public const string CategoryMessage = "msg";

        public Notification() { }
        protected Notification(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Bundle Extras { get; set; } = new Bundle();
        public PendingIntent ContentIntent { get; set; }
        public PendingIntent DeleteIntent { get; set; }
        public NotificationDefaults Defaults { get; set; }
        public NotificationFlags Flags { get; set; }
        public int Icon { get; set; }
        public Android.Graphics.Bitmap LargeIcon { get; set; }
        public int Priority { get; set; }
        public long When { get; set; } = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public string Category { get; set; }
        public string ChannelId { get; set; }
        public int Number { get; set; }
        public string TickerText { get; set; }

        /// <summary>The title and text (stored in Extras as Android does).</summary>
        public string Title => Extras?.GetString(ExtraTitle);
        public string Text => Extras?.GetString(ExtraText);

        public override string ToString() => "Notification(channel=" + ChannelId + " title=" + Title + " text=" + Text + ")";

        [Register("android/app/Notification$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly Notification mN = new Notification();
            public Builder(Context context) { Context = context; }
            public Builder(Context context, string channelId) { Context = context; mN.ChannelId = channelId; }
            public Context Context { get; }
            public Builder SetContentTitle(string title) { mN.Extras.PutString(ExtraTitle, title); return this; }
            public Builder SetContentTitle(Java.Lang.ICharSequence title) => SetContentTitle(title?.ToString());
            public Builder SetContentText(string text) { mN.Extras.PutString(ExtraText, text); return this; }
            public Builder SetContentText(Java.Lang.ICharSequence text) => SetContentText(text?.ToString());
            public Builder SetSubText(string text) { mN.Extras.PutString(ExtraSubText, text); return this; }
            public Builder SetSmallIcon(int icon) { mN.Icon = icon; return this; }
            public Builder SetLargeIcon(Android.Graphics.Bitmap icon) { mN.LargeIcon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { mN.ContentIntent = intent; return this; }
            public Builder SetDeleteIntent(PendingIntent intent) { mN.DeleteIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) { mN.Flags = autoCancel ? mN.Flags | NotificationFlags.AutoCancel : mN.Flags & ~NotificationFlags.AutoCancel; return this; }
            public Builder SetOngoing(bool ongoing) { mN.Flags = ongoing ? mN.Flags | NotificationFlags.OngoingEvent : mN.Flags & ~NotificationFlags.OngoingEvent; return this; }
            public Builder SetDefaults(NotificationDefaults defaults) { mN.Defaults = defaults; return this; }
            public Builder SetDefaults(int defaults) { mN.Defaults = (NotificationDefaults)defaults; return this; }
            public Builder SetPriority(int priority) { mN.Priority = priority; return this; }
            public Builder SetCategory(string category) { mN.Category = category; return this; }
            public Builder SetChannelId(string channelId) { mN.ChannelId = channelId; return this; }
            public Builder SetWhen(long when) { mN.When = when; return this; }
            public Builder SetNumber(int number) { mN.Number = number; return this; }
            public Builder SetTicker(string tickerText) { mN.TickerText = tickerText; return this; }
            public Builder SetExtras(Bundle extras) { mN.Extras.PutAll(extras); return this; }
            /// <summary>
            /// Style, visibility and progress are ignored in this stub, though Android applies them
            /// to the shown notification.
            /// </summary>
            public Builder SetStyle(Java.Lang.Object style) => this;
            public Builder SetVisibility(NotificationVisibility visibility) => this;
            public Builder SetProgress(int max, int progress, bool indeterminate) => this;
            /// <summary>
            /// Passing false leaves an earlier OnlyAlertOnce flag set, unlike Android, which clears
            /// the flag.
            /// </summary>
            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) { if (onlyAlertOnce) mN.Flags |= NotificationFlags.OnlyAlertOnce; return this; }
            public Notification Build() => mN;
        }
    }

    [Register("android/app/NotificationChannel", DoNotGenerateAcw = true)]
    public sealed class NotificationChannel : Java.Lang.Object, IParcelable
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance) : this(id, name?.ToString(), importance) { }
        public string Id { get; }
        public string Name { get; set; }
        public NotificationImportance Importance { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Light, vibration and badge settings are dropped in this stub, while Android keeps them
        /// on the channel.
        /// </summary>
        public void EnableLights(bool lights) { }
        public void EnableVibration(bool vibration) { }
        public void SetShowBadge(bool showBadge) { }
    }

    /// <summary>A notification as the host keeps it (id, tag, the notification).</summary>
    public sealed class PostedNotification
    {
        public int Id { get; internal set; }
        public string Tag { get; internal set; }
        public Notification Notification { get; internal set; }
        public DateTime PostedAt { get; internal set; }
        public string Title => Notification?.Title;
        public string Text => Notification?.Text;
        public override string ToString() => "#" + Id + " " + Title + ": " + Text;
    }

    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public class NotificationManager : Java.Lang.Object
    {
        public const int ImportanceHigh = 4;
        static readonly Dictionary<string, NotificationChannel> sChannels = new Dictionary<string, NotificationChannel>();

        internal NotificationManager() { }
        protected NotificationManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static NotificationManager FromContext(Context context) => (NotificationManager)context.GetSystemService(Context.NotificationService);

        public void Notify(int id, Notification notification) => Notify(null, id, notification);
        public void Notify(string tag, int id, Notification notification)
        {
            if (notification == null) throw new Java.Lang.IllegalArgumentException("notification");
            ActivityThread.PostNotification(tag, id, notification);
        }
        public void Cancel(int id) => ActivityThread.CancelNotification(null, id);
        public void Cancel(string tag, int id) => ActivityThread.CancelNotification(tag, id);
        public void CancelAll() => ActivityThread.CancelAllNotifications();
        /// <summary>
        /// Always true in this stub, while Android reports whether the user has blocked the app's
        /// notifications.
        /// </summary>
        public bool AreNotificationsEnabled() => true;

        public void CreateNotificationChannel(NotificationChannel channel) { lock (sChannels) sChannels[channel.Id] = channel; }
        public void DeleteNotificationChannel(string channelId) { lock (sChannels) sChannels.Remove(channelId); }
        public NotificationChannel GetNotificationChannel(string channelId) { lock (sChannels) return sChannels.TryGetValue(channelId, out var c) ? c : null; }
        public IList<NotificationChannel> NotificationChannels { get { lock (sChannels) return sChannels.Values.ToList(); } }
    }

    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object, IParcelable
    {
        public enum Kind { Activity, Activities, Service, Broadcast }

        readonly Context mContext;
        bool mUsed;

        PendingIntent(Context context, Kind kind, int requestCode, Intent[] intents, PendingIntentFlags flags)
        {
            mContext = context; TargetKind = kind; RequestCode = requestCode; Intents = intents; Flags = flags;
        }

        public Kind TargetKind { get; }
        public int RequestCode { get; }
        public PendingIntentFlags Flags { get; }
        /// <summary>The intents it will send (the last one is the top).</summary>
        public Intent[] Intents { get; }
        public Intent Intent => Intents.LastOrDefault();
        public string CreatorPackage => ActivityThread.PackageName;

        /// <summary>
        /// Each call makes a new PendingIntent and the flags are only stored. NoCreate never gives
        /// null, and UpdateCurrent or CancelCurrent change no earlier intent. Android instead
        /// matches an existing PendingIntent for the same request code and intent.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent(context, Kind.Activity, requestCode, new[] { new Intent(intent) }, flags);
        /// <summary>
        /// The options bundle is dropped, while Android uses it when the activity is started.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags, Bundle options)
            => GetActivity(context, requestCode, intent, flags);
        public static PendingIntent GetActivities(Context context, int requestCode, Intent[] intents, PendingIntentFlags flags)
            => new PendingIntent(context, Kind.Activities, requestCode, intents.Select(i => new Intent(i)).ToArray(), flags);
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent(context, Kind.Service, requestCode, new[] { new Intent(intent) }, flags);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent(context, Kind.Broadcast, requestCode, new[] { new Intent(intent) }, flags);

        public void Send()
        {
            lock (this)
            {
                if (mUsed && (Flags & PendingIntentFlags.OneShot) != 0)
                    throw new CanceledException("PendingIntent was one-shot and has been sent");
                mUsed = true;
            }
            var ctx = (Context)ActivityThread.Application ?? mContext;
            switch (TargetKind)
            {
                case Kind.Activity:
                case Kind.Activities:
                    ActivityThread.StartActivitiesFromOutside(Intents);
                    break;
                case Kind.Service:
                    ctx.StartService(Intent);
                    break;
                case Kind.Broadcast:
                    ctx.SendBroadcast(Intent);
                    break;
            }
        }

        /// <summary>
        /// Cancel only marks the intent as used, so a later Send still runs unless the intent is
        /// one-shot, unlike Android, where sending a cancelled PendingIntent throws
        /// CanceledException.
        /// </summary>
        public void Cancel() { lock (this) mUsed = true; }

        public class CanceledException : Android.Util.AndroidException
        {
            public CanceledException() { }
            public CanceledException(string message) : base(message) { }
        }
    }

    public enum DownloadStatus { Pending = 1, Running = 2, Paused = 4, Successful = 8, Failed = 16 }

    [Flags]
    public enum DownloadNetwork { Mobile = 1, Wifi = 2 }

    public enum DownloadVisibility { Visible = 0, VisibleNotifyCompleted = 1, Hidden = 2, VisibleNotifyOnlyCompletion = 3 }

    [Register("android/app/DownloadManager", DoNotGenerateAcw = true)]
    public class DownloadManager : Java.Lang.Object
    {
        public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
        public const string ActionNotificationClicked = "android.intent.action.DOWNLOAD_NOTIFICATION_CLICKED";
        public const string ActionViewDownloads = "android.intent.action.VIEW_DOWNLOADS";
        public const string ExtraDownloadId = "extra_download_id";
        public const string ColumnId = "_id";
        public const string ColumnTitle = "title";
        public const string ColumnDescription = "description";
        public const string ColumnUri = "uri";
        public const string ColumnMediaType = "media_type";
        public const string ColumnTotalSizeBytes = "total_size";
        public const string ColumnLocalUri = "local_uri";
        public const string ColumnStatus = "status";
        public const string ColumnReason = "reason";
        public const string ColumnBytesDownloadedSoFar = "bytes_so_far";
        public const string ColumnLastModifiedTimestamp = "last_modified_timestamp";

        static readonly string[] Columns = { ColumnId, ColumnTitle, ColumnDescription, ColumnUri, ColumnMediaType, ColumnTotalSizeBytes, ColumnLocalUri, ColumnStatus, ColumnReason, ColumnBytesDownloadedSoFar, ColumnLastModifiedTimestamp };

        sealed class Download
        {
            public long Id;
            public Request Request;
            public DownloadStatus Status = DownloadStatus.Pending;
            public long Total = -1;
            public long SoFar;
            public int Reason;
            public string LocalPath;
            public CancellationTokenSource Cancel = new CancellationTokenSource();
            public long LastModified = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        static readonly Dictionary<long, Download> sDownloads = new Dictionary<long, Download>();
        static long sNextId = 1;

        /// <summary>The HTTP client downloads go through (the device may replace it, e.g. to go offline).</summary>
        public static HttpClient Http { get; set; } = new HttpClient();

        internal DownloadManager() { }
        protected DownloadManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public long Enqueue(Request request)
        {
            Download d;
            lock (sDownloads)
            {
                d = new Download { Id = sNextId++, Request = request };
                sDownloads[d.Id] = d;
            }
            d.LocalPath = request.Destination?.Path
                ?? Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath,
                                Path.GetFileName(request.Uri.Path ?? ("download-" + d.Id)));
            ActivityThread.BackgroundWorkStarted();
            Task.Run(() => Run(d));
            return d.Id;
        }

        static async Task Run(Download d)
        {
            try
            {
                lock (sDownloads) d.Status = DownloadStatus.Running;
                // Headers added with AddRequestHeader are not sent, unlike Android, which adds
                // them to the download's HTTP request.
                using var resp = await Http.GetAsync(d.Request.Uri.ToString(), HttpCompletionOption.ResponseHeadersRead, d.Cancel.Token);
                if (!resp.IsSuccessStatusCode)
                {
                    lock (sDownloads) { d.Status = DownloadStatus.Failed; d.Reason = (int)resp.StatusCode; }
                }
                else
                {
                    lock (sDownloads) d.Total = resp.Content.Headers.ContentLength ?? -1;
                    Directory.CreateDirectory(Path.GetDirectoryName(d.LocalPath));
                    using (var src = await resp.Content.ReadAsStreamAsync())
                    using (var dst = File.Create(d.LocalPath))
                    {
                        var buf = new byte[81920];
                        int n;
                        while ((n = await src.ReadAsync(buf, 0, buf.Length, d.Cancel.Token)) > 0)
                        {
                            await dst.WriteAsync(buf, 0, n, d.Cancel.Token);
                            lock (sDownloads) d.SoFar += n;
                        }
                    }
                    lock (sDownloads) { d.Status = DownloadStatus.Successful; if (d.Total < 0) d.Total = d.SoFar; }
                }
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (Exception)
            {
                lock (sDownloads) { d.Status = DownloadStatus.Failed; d.Reason = 1000; }
            }
            finally
            {
                ActivityThread.BackgroundWorkFinished();
            }
            lock (sDownloads) d.LastModified = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            if (d.Cancel.IsCancellationRequested)
                return;
            var done = new Intent(ActionDownloadComplete);
            done.PutExtra(ExtraDownloadId, d.Id);
            ActivityThread.SendBroadcast(null, done);
        }

        public ICursor InvokeQuery(Query query)
        {
            var c = new MatrixCursor(Columns);
            lock (sDownloads)
            {
                foreach (var d in sDownloads.Values.OrderBy(x => x.Id))
                {
                    if (query.Ids != null && !query.Ids.Contains(d.Id)) continue;
                    if (query.Status != 0 && ((int)d.Status & query.Status) == 0) continue;
                    c.AddRow(new object[] { d.Id, d.Request.Title, d.Request.Description, d.Request.Uri.ToString(), d.Request.MimeType,
                        d.Total, d.Status == DownloadStatus.Successful ? "file://" + d.LocalPath : null, (int)d.Status, d.Reason, d.SoFar, d.LastModified });
                }
            }
            return c;
        }

        public int Remove(params long[] ids)
        {
            int n = 0;
            lock (sDownloads)
            {
                foreach (var id in ids)
                {
                    if (!sDownloads.TryGetValue(id, out var d)) continue;
                    d.Cancel.Cancel();
                    sDownloads.Remove(id);
                    n++;
                    // A completed file is kept here, unlike Android, which deletes the downloaded
                    // file, partial or complete, when its download is removed.
                    try { if (d.Status != DownloadStatus.Successful && File.Exists(d.LocalPath)) File.Delete(d.LocalPath); } catch { }
                }
            }
            return n;
        }

        public Android.Net.Uri GetUriForDownloadedFile(long id)
        {
            lock (sDownloads)
                return sDownloads.TryGetValue(id, out var d) && d.Status == DownloadStatus.Successful ? Android.Net.Uri.FromFile(new Java.IO.File(d.LocalPath)) : null;
        }

        public string GetMimeTypeForDownloadedFile(long id) { lock (sDownloads) return sDownloads.TryGetValue(id, out var d) ? d.Request.MimeType : null; }

        [Register("android/app/DownloadManager$Request", DoNotGenerateAcw = true)]
        public class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri)
            {
                var s = uri?.Scheme;
                if (s != "http" && s != "https")
                    throw new Java.Lang.IllegalArgumentException("Can only download HTTP/HTTPS URIs: " + uri);
                Uri = uri;
            }
            public Android.Net.Uri Uri { get; }
            public Android.Net.Uri Destination { get; private set; }
            public string Title { get; private set; }
            public string Description { get; private set; }
            public string MimeType { get; private set; }
            public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();
            public Request SetTitle(string title) { Title = title; return this; }
            public Request SetTitle(Java.Lang.ICharSequence title) { Title = title?.ToString(); return this; }
            public Request SetDescription(string description) { Description = description; return this; }
            public Request SetDescription(Java.Lang.ICharSequence description) { Description = description?.ToString(); return this; }
            public Request SetDestinationUri(Android.Net.Uri uri) { Destination = uri; return this; }
            public Request SetDestinationInExternalPublicDir(string dirType, string subPath)
            {
                Destination = Android.Net.Uri.FromFile(new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(dirType), subPath));
                return this;
            }
            public Request SetMimeType(string mimeType) { MimeType = mimeType; return this; }
            public Request AddRequestHeader(string header, string value) { Headers[header] = value; return this; }
            /// <summary>
            /// Notification visibility and network limits are ignored in this stub, while Android
            /// shows download notifications and follows the allowed network types.
            /// </summary>
            public Request SetNotificationVisibility(DownloadVisibility visibility) => this;
            public Request SetAllowedNetworkTypes(DownloadNetwork flags) => this;
            public Request SetAllowedOverMetered(bool allow) => this;
            public Request SetAllowedOverRoaming(bool allowed) => this;
        }

        [Register("android/app/DownloadManager$Query", DoNotGenerateAcw = true)]
        public class Query : Java.Lang.Object
        {
            internal long[] Ids;
            internal int Status;
            public Query() { }
            public Query SetFilterById(params long[] ids) { Ids = ids; return this; }
            public Query SetFilterByStatus(DownloadStatus flags) { Status = (int)flags; return this; }
        }
    }

    [Register("android/app/SearchManager", DoNotGenerateAcw = true)]
    public class SearchManager : Java.Lang.Object
    {
        public const string Query = "query";
        internal SearchManager() { }
        /// <summary>
        /// Always returns a SearchableInfo, unlike Android, which gives null for an activity with
        /// no searchable configuration.
        /// </summary>
        public SearchableInfo GetSearchableInfo(ComponentName componentName) => new SearchableInfo(componentName);
    }

    public sealed class SearchableInfo : Java.Lang.Object, IParcelable
    {
        internal SearchableInfo(ComponentName c) { SearchActivity = c; }
        public ComponentName SearchActivity { get; }
    }

    /// <summary>The framework action bar. Activities here use the support library's toolbar, so Activity.ActionBar is null.</summary>
    [Register("android/app/ActionBar", DoNotGenerateAcw = true)]
    public abstract class ActionBar : Java.Lang.Object
    {
        protected ActionBar() { }
        public abstract bool IsShowing { get; }
        public abstract void Show();
        public abstract void Hide();
        public abstract void SetDisplayHomeAsUpEnabled(bool showHomeAsUp);
        public abstract void SetDisplayShowHomeEnabled(bool showHome);
        public abstract void SetDisplayShowCustomEnabled(bool showCustom);
        public abstract void SetDisplayShowTitleEnabled(bool showTitle);
        public virtual void SetHomeButtonEnabled(bool enabled) { }
        public abstract string Title { get; set; }
    }
}
