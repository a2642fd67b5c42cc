// The host side of the Android stand-in (no Mono.Android counterpart; named after Android's own ActivityThread): the
// main-looper thread, the manifest, the Application, the activity stack and its lifecycle in Android's order, services,
// broadcasts, permissions, system services, and what the screen shows besides views (dialogs, toasts, notifications,
// intents handed to other apps). The device program (stubs/Device) and the tests drive it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.App
{
    /// <summary>What another app answers to StartActivityForResult (camera, gallery, ...).</summary>
    public sealed class ExternalActivityResult
    {
        public ExternalActivityResult(Result resultCode, Intent data = null) { ResultCode = resultCode; Data = data; }
        public Result ResultCode { get; }
        public Intent Data { get; }
    }

    public enum PermissionMode { Ask, GrantAll, DenyAll }

    public static class ActivityThread
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly object sLock = new object();
        static readonly List<Activity> sStack = new List<Activity>();
        static readonly List<Dialog> sDialogs = new List<Dialog>();
        static readonly List<string> sToasts = new List<string>();
        static readonly List<PostedNotification> sNotifications = new List<PostedNotification>();
        static readonly List<Intent> sExternal = new List<Intent>();
        static readonly List<Exception> sErrors = new List<Exception>();
        static readonly List<string> sLog = new List<string>();
        static readonly List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> sReceivers = new List<(BroadcastReceiver, IntentFilter, Context)>();
        static readonly Dictionary<Type, Service> sServices = new Dictionary<Type, Service>();
        static readonly List<(IServiceConnection conn, Service service)> sBindings = new List<(IServiceConnection, Service)>();
        static readonly Dictionary<string, Func<Context, Java.Lang.Object>> sServiceFactories = new Dictionary<string, Func<Context, Java.Lang.Object>>();
        static readonly Dictionary<string, Java.Lang.Object> sServiceInstances = new Dictionary<string, Java.Lang.Object>();
        static readonly Dictionary<string, Type> sClassCache = new Dictionary<string, Type>(StringComparer.Ordinal);
        static readonly List<ActivityInfo> sActivities = new List<ActivityInfo>();
        static readonly List<(ServiceInfo info, List<string> actions)> sServiceInfos = new List<(ServiceInfo, List<string>)>();
        static readonly List<(Type type, List<string> actions)> sManifestReceivers = new List<(Type, List<string>)>();
        static readonly List<string> sRequestedPermissions = new List<string>();
        static readonly HashSet<string> sGranted = new HashSet<string>();
        static readonly Dictionary<Activity, List<(int requestCode, Result code, Intent data)>> sPendingResults = new Dictionary<Activity, List<(int, Result, Intent)>>();
        static int sBackgroundWork;
        static Looper sMain;

        // ================= configuration =================
        public static string DataDir { get; private set; }
        public static string ResourceDir { get; private set; }
        public static Type ResourceClass { get; private set; }
        public static string ManifestPath { get; private set; }
        public static Assembly AppAssembly { get; private set; }
        public static string PackageName { get; private set; } = "com.pridefen.app";
        public static string VersionName { get; private set; } = "1.0";
        public static int VersionCode { get; private set; } = 1;
        public static long InstallTime { get; private set; }
        public static ApplicationInfo ApplicationInfo { get; private set; } = new ApplicationInfo();
        public static Application Application { get; private set; }
        public static ActivityInfo LauncherActivity { get; private set; }
        public static IReadOnlyList<ActivityInfo> ManifestActivities { get { lock (sLock) return sActivities.ToList(); } }
        public static IReadOnlyList<string> RequestedPermissions { get { lock (sLock) return sRequestedPermissions.ToList(); } }

        /// <summary>How permission requests are answered: Ask shows a dialog the user answers (default).</summary>
        public static PermissionMode PermissionMode { get; set; } = PermissionMode.Ask;

        /// <summary>Answers intents for other apps (camera, gallery, browser...). Return null for "no answer" (Canceled).
        /// By default the camera app takes the camera's next picture into the intent's EXTRA_OUTPUT file, and the gallery
        /// app gives back GalleryPicture.</summary>
        public static Func<Intent, ExternalActivityResult> ExternalActivityHandler { get; set; } = pIntent => CameraApp(pIntent) ?? GalleryApp(pIntent);

        /// <summary>The picture the user picks in the gallery app (a file's path; the device's `gallery FILE`). Null: the
        /// user picks none (Canceled).</summary>
        public static string GalleryPicture { get; set; }

        static ExternalActivityResult GalleryApp(Intent pIntent)
        {
            if ((pIntent.Action != Intent.ActionPick && pIntent.Action != Intent.ActionGetContent) || GalleryPicture == null)
                return null;
            return new ExternalActivityResult(Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(GalleryPicture))));
        }

        static ExternalActivityResult CameraApp(Intent pIntent)
        {
            if (pIntent.Action != Android.Provider.MediaStore.ActionImageCapture || !(pIntent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) is Android.Net.Uri output))
                return null;
            var picture = Android.Hardware.Camera.NextPicture?.Invoke();
            if (picture == null)
                return null;
            Directory.CreateDirectory(Path.GetDirectoryName(output.Path));
            File.WriteAllBytes(output.Path, picture);
            return new ExternalActivityResult(Result.Ok);
        }

        /// <summary>Raised (on the thread that hit it) for each exception the app did not catch.</summary>
        public static event Action<Exception> UncaughtException;

        // ================= what the screen shows =================
        /// <summary>The foreground activity: the top of the stack while resumed, or paused under a system window
        /// (a permission question, another app's screen); null when the app is in the background.</summary>
        public static Activity CurrentActivity
        {
            get
            {
                lock (sLock)
                {
                    var top = sStack.LastOrDefault(a => a.LifecycleState != ActivityState.Destroyed && !a.Finished);
                    return top != null && (top.LifecycleState == ActivityState.Resumed || top.LifecycleState == ActivityState.Paused) ? top : null;
                }
            }
        }
        /// <summary>The activity stack, bottom first.</summary>
        public static IReadOnlyList<Activity> Activities { get { lock (sLock) return sStack.ToList(); } }
        public static IReadOnlyList<Dialog> Dialogs { get { lock (sLock) return sDialogs.ToList(); } }
        public static IReadOnlyList<string> Toasts { get { lock (sLock) return sToasts.ToList(); } }
        public static IReadOnlyList<PostedNotification> Notifications { get { lock (sLock) return sNotifications.ToList(); } }
        /// <summary>Intents handed to other apps (browser, mail, dialer, installer, camera...), in order.</summary>
        public static IReadOnlyList<Intent> ExternalIntents { get { lock (sLock) return sExternal.ToList(); } }
        /// <summary>Exceptions the app did not catch (Android would have stopped the app).</summary>
        public static IReadOnlyList<Exception> Errors { get { lock (sLock) return sErrors.ToList(); } }
        /// <summary>Log lines (Android.Util.Log and host events).</summary>
        public static IReadOnlyList<string> LogLines { get { lock (sLock) return sLog.ToList(); } }
        public static IReadOnlyList<Service> RunningServices { get { lock (sLock) return sServices.Values.ToList(); } }
        public static IReadOnlyCollection<string> GrantedPermissions { get { lock (sLock) return sGranted.ToList(); } }

        public static void RecordToast(string text) { lock (sLock) sToasts.Add(text); Record("toast: " + text); }
        public static void AddDialog(Dialog d) { lock (sLock) { sDialogs.Remove(d); sDialogs.Add(d); } }
        public static void RemoveDialog(Dialog d) { lock (sLock) sDialogs.Remove(d); }
        public static void ClearToasts() { lock (sLock) sToasts.Clear(); }
        public static void ClearErrors() { lock (sLock) sErrors.Clear(); }
        public static void Record(string line) => AddLogLine("I/host: " + line);
        public static void AddLogLine(string line) { lock (sLock) { sLog.Add(line); if (sLog.Count > 5000) sLog.RemoveRange(0, 1000); } }

        public static void ReportUncaught(Exception e)
        {
            lock (sLock) sErrors.Add(e);
            AddLogLine("E/AndroidRuntime: FATAL EXCEPTION: " + e);
            try { UncaughtException?.Invoke(e); } catch { }
        }

        // ================= start and threads =================
        public static bool IsMainThread => sMain != null && sMain.IsCurrentThread;
        public static Looper MainLooper => sMain;

        /// <summary>Starts the main-looper thread, then on it reads the manifest, creates the Application (OnCreate) and
        /// launches the MAIN/LAUNCHER activity. Exceptions from the application's creation are thrown here.</summary>
        public static void Start(Assembly pApp, string pManifestPath, string pResourceDir, string pDataDir)
        {
            Stop();
            AppAssembly = pApp ?? throw new ArgumentNullException(nameof(pApp));
            ManifestPath = pManifestPath;
            ResourceDir = pResourceDir;
            DataDir = Path.GetFullPath(pDataDir);
            Directory.CreateDirectory(DataDir);
            SharedPreferences.ResetCache();
            Android.Hardware.Camera.ResetDevice();
            GalleryPicture = null;
            lock (sLock)
            {
                sStack.Clear(); sDialogs.Clear(); sToasts.Clear(); sNotifications.Clear(); sExternal.Clear(); sErrors.Clear();
                sReceivers.Clear(); sServices.Clear(); sBindings.Clear(); sServiceInstances.Clear(); sClassCache.Clear(); sIndex = null;
                sActivities.Clear(); sServiceInfos.Clear(); sManifestReceivers.Clear(); sRequestedPermissions.Clear(); sPendingResults.Clear();
                sBackgroundWork = 0;
            }
            ResourceClass = FindResourceClass(pApp);
            LoadPermissions();
            InstallTime = File.Exists(Path.Combine(DataDir, "system", "installed"))
                ? long.Parse(File.ReadAllText(Path.Combine(DataDir, "system", "installed")).Trim())
                : SaveInstallTime();

            HookHttp();
            Looper.UncaughtException = ReportUncaught;
            sMain = Looper.StartThread("main", true);

            Run(() =>
            {
                ReadManifest();
                Resources.ResetForNewStart();
                Application = CreateApplication();
                Application.OnCreate();
            });

            if (LauncherActivity != null)
            {
                var launch = new Intent(Intent.ActionMain);
                launch.AddCategory(Intent.CategoryLauncher);
                launch.SetComponent(new ComponentName(PackageName, LauncherActivity.Name));
                launch.AddFlags(ActivityFlags.NewTask);
                Post(() => LaunchActivity(null, launch, -1));
            }
        }

        static long SaveInstallTime()
        {
            var t = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Directory.CreateDirectory(Path.Combine(DataDir, "system"));
            File.WriteAllText(Path.Combine(DataDir, "system", "installed"), t.ToString());
            return t;
        }

        /// <summary>Destroys what runs and stops the main thread (the app process ends).</summary>
        public static void Stop()
        {
            var main = sMain;
            if (main == null)
                return;
            try
            {
                if (!main.IsCurrentThread)
                    Run(() =>
                    {
                        foreach (var a in Activities.Reverse())
                            DestroyActivity(a, false);
                        foreach (var s in RunningServices)
                            DestroyService(s);
                    }, TimeSpan.FromSeconds(10));
            }
            catch (Exception e) { ReportUncaught(e); }
            main.Quit();
            sMain = null;
            Application = null;
        }

        public static void Post(Action pAction)
        {
            var m = sMain ?? throw new InvalidOperationException("The app is not started");
            m.Enqueue(pAction, 0, null, null, null);
        }

        public static void PostDelayed(Action pAction, long pDelayMs)
        {
            var m = sMain ?? throw new InvalidOperationException("The app is not started");
            m.Enqueue(pAction, pDelayMs, null, null, null);
        }

        /// <summary>Runs an action on the main thread now if on it, else queues it (Activity.RunOnUiThread).</summary>
        public static void RunOnUiThread(Action pAction)
        {
            if (IsMainThread || sMain == null) pAction();
            else Post(pAction);
        }

        /// <summary>Runs on the main thread and waits; exceptions are thrown to the caller.</summary>
        public static void Run(Action pAction) => Run(pAction, Timeout.InfiniteTimeSpan);

        public static void Run(Action pAction, TimeSpan pTimeout)
        {
            if (IsMainThread) { pAction(); return; }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Post(() =>
            {
                try { pAction(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            if (!done.Wait(pTimeout))
                throw new TimeoutException("The main thread did not run the action within " + pTimeout);
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Run<T>(Func<T> pFunc)
        {
            T result = default;
            Run(() => { result = pFunc(); });
            return result;
        }

        // HTTP requests in flight (any HttpClient in the process, seen through its DiagnosticListener): the app's
        // web calls count as work in progress for RunUntilIdle.
        static int sHttpInFlight;
        static int sHttpHooked;

        sealed class HttpObserver : IObserver<KeyValuePair<string, object>>, IObserver<System.Diagnostics.DiagnosticListener>
        {
            public void OnNext(System.Diagnostics.DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, (name, a, b) => name.StartsWith("System.Net.Http.HttpRequestOut", StringComparison.Ordinal));
            }
            public void OnNext(KeyValuePair<string, object> e)
            {
                // A phone's runtime may collect garbage at any moment; a request's start is where it matters most.
                if (e.Key == "System.Net.Http.HttpRequestOut.Start") { Interlocked.Increment(ref sHttpInFlight); GC.Collect(); }
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref sHttpInFlight);
            }
            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }

        static void HookHttp()
        {
            if (Interlocked.Exchange(ref sHttpHooked, 1) == 0)
                System.Diagnostics.DiagnosticListener.AllListeners.Subscribe(new HttpObserver());
        }

        /// <summary>HTTP requests the process has in flight now.</summary>
        public static int HttpRequestsInFlight => Math.Max(0, Volatile.Read(ref sHttpInFlight));

        internal static void BackgroundWorkStarted() => Interlocked.Increment(ref sBackgroundWork);
        internal static void BackgroundWorkFinished() => Interlocked.Decrement(ref sBackgroundWork);

        /// <summary>Waits until the main queue has had nothing due for ~300 ms, no async-void method started on the main
        /// thread is still running, no HTTP request is in flight, no thread-pool work item has run for ~300 ms (the app's
        /// Task.Run work), and no host background work (downloads, intent services) is going on. Messages
        /// posted for later than that (timers) don't count. False if pMax passed first.</summary>
        /// <summary>Thread-pool threads running a work item now.</summary>
        public static int BusyWorkers
        {
            get
            {
                ThreadPool.GetMaxThreads(out int max, out _);
                ThreadPool.GetAvailableThreads(out int free, out _);
                return max - free;
            }
        }

        /// <param name="pBusyWorkersBefore">BusyWorkers before what the app is waited for began: while more run, the
        /// app's long work (a Task.Run that completes nothing for a while) still goes on.</param>
        public static bool RunUntilIdle(TimeSpan pMax, int pBusyWorkersBefore = int.MaxValue)
        {
            var m = sMain;
            if (m == null) return true;
            if (m.IsCurrentThread) throw new InvalidOperationException("RunUntilIdle on the main thread");
            var sw = System.Diagnostics.Stopwatch.StartNew();
            const int Quiet = 300, OpsQuiet = 2000;
            long poolDone = ThreadPool.CompletedWorkItemCount;
            long poolChangedAt = 0;
            while (sw.Elapsed < pMax)
            {
                // background tasks of the app (Task.Run) show as thread-pool work items completing
                var nowDone = ThreadPool.CompletedWorkItemCount;
                if (nowDone != poolDone) { poolDone = nowDone; poolChangedAt = sw.ElapsedMilliseconds; }
                bool poolBusy = ThreadPool.PendingWorkItemCount > 0 || sw.ElapsedMilliseconds - poolChangedAt < Quiet;
                var next = m.NextDueInMs;
                // an async void handler that awaits the user (a dialog's answer) stays outstanding: it counts only
                // while the app still does something
                bool opsBusy = m.SynchronizationContext.OutstandingOperations > 0
                    && (m.IdleForMs < OpsQuiet || sw.ElapsedMilliseconds - poolChangedAt < OpsQuiet);
                bool busy = (next.HasValue && next.Value <= Quiet)
                    || opsBusy
                    || Volatile.Read(ref sBackgroundWork) > 0
                    || HttpRequestsInFlight > 0
                    || poolBusy
                    || BusyWorkers > pBusyWorkersBefore
                    || m.IdleForMs < Quiet;
                if (!busy)
                    return true;
                Thread.Sleep(20);
            }
            return false;
        }

        // ================= classes =================
        static Type FindResourceClass(Assembly app)
        {
            var name = app.GetName().Name;
            var t = app.GetType(name + ".Resource");
            if (t != null) return t;
            try
            {
                return app.GetTypes().FirstOrDefault(x => x.Name == "Resource" && x.GetNestedType("Id") != null)
                    ?? app.GetTypes().FirstOrDefault(x => x.Name == "Resource");
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.FirstOrDefault(x => x != null && x.Name == "Resource");
            }
        }

        static IEnumerable<Assembly> LoadedAssemblies()
        {
            var list = AppDomain.CurrentDomain.GetAssemblies().ToList();
            if (AppAssembly != null && !list.Contains(AppAssembly)) list.Insert(0, AppAssembly);
            if (AppAssembly != null)
            {
                foreach (var r in AppAssembly.GetReferencedAssemblies())
                {
                    if (list.Any(a => a.GetName().Name == r.Name)) continue;
                    try { list.Add(Assembly.Load(r)); } catch { }
                }
            }
            // the app first, then everything else
            return list.OrderBy(a => a == AppAssembly ? 0 : 1);
        }

        static Type[] TypesOf(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
            catch { return new Type[0]; }
        }

        static string RegisteredName(Type t)
        {
            string n = null;
            IList<CustomAttributeData> attrs;
            try { attrs = t.GetCustomAttributesData(); } catch { return null; }
            foreach (var ca in attrs)
            {
                var an = ca.AttributeType.Name;
                if (an == "RegisterAttribute" && ca.ConstructorArguments.Count > 0)
                    n = (ca.ConstructorArguments[0].Value as string)?.Replace('/', '.').Replace('$', '.');
                else if (an is "ActivityAttribute" or "ServiceAttribute" or "BroadcastReceiverAttribute" or "ApplicationAttribute")
                {
                    foreach (var named in ca.NamedArguments)
                        if (named.MemberName == "Name" && named.TypedValue.Value is string s)
                            return s.Replace('$', '.');
                }
            }
            return n;
        }

        sealed class ClassIndex
        {
            public int AssemblyCount;
            public readonly Dictionary<string, Type> Registered = new Dictionary<string, Type>(StringComparer.Ordinal);
            public readonly Dictionary<string, Type> Exact = new Dictionary<string, Type>(StringComparer.Ordinal);
            public readonly Dictionary<string, List<Type>> IgnoreCase = new Dictionary<string, List<Type>>(StringComparer.OrdinalIgnoreCase);
            public readonly Dictionary<string, List<Type>> Simple = new Dictionary<string, List<Type>>(StringComparer.Ordinal);
        }

        static ClassIndex sIndex;

        static ClassIndex Index()
        {
            var asms = LoadedAssemblies().ToList();
            var idx = sIndex;
            if (idx != null && idx.AssemblyCount == asms.Count) return idx;
            idx = new ClassIndex { AssemblyCount = asms.Count };
            foreach (var a in asms)
                foreach (var t in TypesOf(a))
                {
                    if (!(t.IsClass || t.IsInterface) || t.FullName == null) continue;
                    var full = t.FullName.Replace('+', '.');
                    if (!idx.Exact.ContainsKey(full)) idx.Exact[full] = t;
                    if (!idx.IgnoreCase.TryGetValue(full, out var l)) idx.IgnoreCase[full] = l = new List<Type>();
                    l.Add(t);
                    if (!t.IsNested)
                    {
                        if (!idx.Simple.TryGetValue(t.Name, out var sl)) idx.Simple[t.Name] = sl = new List<Type>();
                        sl.Add(t);
                    }
                    var reg = RegisteredName(t);
                    if (reg != null && !idx.Registered.ContainsKey(reg)) idx.Registered[reg] = t;
                }
            sIndex = idx;
            return idx;
        }

        /// <summary>Finds the C# type for a manifest/Java name ("com.x.Foo", ".Foo", "crc64...Foo", "foo.bar.Baz$Inner")
        /// or a C# full name, across the loaded assemblies. Matching is: [Register]/[Activity(Name)] names exactly, then the
        /// full name (exactly, then ignoring case: Xamarin lowercases namespaces), then a unique simple class name
        /// (the app's own first).</summary>
        public static Type ResolveClass(string pJavaOrCSharpName)
        {
            if (string.IsNullOrEmpty(pJavaOrCSharpName)) return null;
            var name = pJavaOrCSharpName.Trim();
            if (name.StartsWith(".") && PackageName != null) name = PackageName + name;
            name = name.Replace('$', '.').Replace('+', '.').Replace('/', '.');
            lock (sClassCache)
                if (sClassCache.TryGetValue(name, out var cached)) return cached;

            var idx = Index();
            Type found = null;
            if (idx.Registered.TryGetValue(name, out var r)) found = r;
            else if (idx.Exact.TryGetValue(name, out var e)) found = e;
            else if (idx.IgnoreCase.TryGetValue(name, out var ic)) found = ic.FirstOrDefault(t => t.Assembly == AppAssembly) ?? ic[0];
            else
            {
                var simple = name.Substring(name.LastIndexOf('.') + 1);
                if (idx.Simple.TryGetValue(simple, out var cands))
                {
                    var own = cands.Where(t => t.Assembly == AppAssembly).ToList();
                    if (own.Count == 1) found = own[0];
                    else if (own.Count == 0 && cands.Count == 1) found = cands[0];
                }
            }
            if (found != null)
                lock (sClassCache) sClassCache[name] = found;
            return found;
        }

        // ================= manifest =================
        static string A(XElement e, string name) => (string)e.Attribute(XName.Get(name, AndroidNs));

        static string ResolveLabel(string label)
        {
            if (label == null || !label.StartsWith("@")) return label;
            try { return Resources.Instance.ResolveValueString(label); } catch { return label; }
        }

        static void ReadManifest()
        {
            XElement app = null;
            if (ManifestPath != null && File.Exists(ManifestPath))
            {
                var doc = XDocument.Load(ManifestPath);
                var root = doc.Root;
                PackageName = (string)root.Attribute("package") ?? PackageName;
                VersionName = A(root, "versionName") ?? VersionName;
                if (int.TryParse(A(root, "versionCode"), out var vc)) VersionCode = vc;
                foreach (var p in root.Elements("uses-permission"))
                    if (A(p, "name") is string pn) sRequestedPermissions.Add(pn);
                app = root.Element("application");
            }
            ApplicationInfo = new ApplicationInfo
            {
                PackageName = PackageName,
                Name = app == null ? null : A(app, "name"),
                ClassName = app == null ? null : A(app, "name"),
                DataDir = DataDir,
                SourceDir = ManifestPath,
                ProcessName = PackageName,
                NonLocalizedLabel = app == null ? null : A(app, "label"),
            };

            if (app != null)
            {
                foreach (var e in app.Elements("activity").Concat(app.Elements("activity-alias")))
                {
                    var info = ActivityInfoFrom(e);
                    if (info == null) continue;
                    sActivities.Add(info);
                    if (LauncherActivity == null && IsLauncher(e)) LauncherActivity = info;
                }
                foreach (var e in app.Elements("service"))
                {
                    var n = A(e, "name");
                    var t = ResolveClass(n);
                    var si = new ServiceInfo { Name = n, PackageName = PackageName, Type = t, Exported = A(e, "exported") == "true", ApplicationInfo = ApplicationInfo };
                    sServiceInfos.Add((si, Actions(e)));
                }
                foreach (var e in app.Elements("receiver"))
                {
                    var t = ResolveClass(A(e, "name"));
                    if (t != null) sManifestReceivers.Add((t, Actions(e)));
                }
            }

            // components the manifest leaves out come from their attributes (what Xamarin would have generated)
            var appTypes = TypesOf(AppAssembly);
            foreach (var t in appTypes.Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var attr = t.GetCustomAttribute<ActivityAttribute>(false);
                if (attr == null || sActivities.Any(a => a.Type == t)) continue;
                var info = new ActivityInfo
                {
                    Name = t.FullName, PackageName = PackageName, Type = t, ApplicationInfo = ApplicationInfo,
                    NonLocalizedLabel = ResolveLabel(attr.Label), ConfigChanges = attr.ConfigurationChanges, ScreenOrientation = attr.ScreenOrientation,
                    NoHistory = attr.NoHistory, ExcludeFromRecents = attr.ExcludeFromRecents, LaunchMode = attr.LaunchMode, ThemeName = attr.Theme,
                    SoftInputMode = attr.WindowSoftInputMode, Exported = attr.Exported,
                };
                sActivities.Add(info);
                if (LauncherActivity == null && attr.MainLauncher) LauncherActivity = info;
            }
            foreach (var t in appTypes.Where(t => typeof(Service).IsAssignableFrom(t) && !t.IsAbstract))
            {
                if (t.GetCustomAttribute<ServiceAttribute>(false) == null || sServiceInfos.Any(s => s.info.Type == t)) continue;
                var actions = t.GetCustomAttributes<IntentFilterAttribute>(false).SelectMany(f => f.Actions ?? new string[0]).ToList();
                sServiceInfos.Add((new ServiceInfo { Name = t.FullName, PackageName = PackageName, Type = t, ApplicationInfo = ApplicationInfo }, actions));
            }
            foreach (var t in appTypes.Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract))
            {
                if (t.GetCustomAttribute<BroadcastReceiverAttribute>(false) == null || sManifestReceivers.Any(r => r.type == t)) continue;
                var actions = t.GetCustomAttributes<IntentFilterAttribute>(false).SelectMany(f => f.Actions ?? new string[0]).ToList();
                sManifestReceivers.Add((t, actions));
            }
        }

        static List<string> Actions(XElement e)
            => e.Elements("intent-filter").SelectMany(f => f.Elements("action")).Select(a => A(a, "name")).Where(x => x != null).ToList();

        static bool IsLauncher(XElement e)
            => e.Elements("intent-filter").Any(f => f.Elements("action").Any(a => A(a, "name") == Intent.ActionMain)
                                                 && f.Elements("category").Any(c => A(c, "name") == Intent.CategoryLauncher));

        static ActivityInfo ActivityInfoFrom(XElement e)
        {
            var n = A(e, "targetActivity") ?? A(e, "name");
            var t = ResolveClass(n);
            var attr = t?.GetCustomAttribute<ActivityAttribute>(false);
            var info = new ActivityInfo
            {
                Name = A(e, "name"), PackageName = PackageName, Type = t, ApplicationInfo = ApplicationInfo,
                NonLocalizedLabel = ResolveLabel(A(e, "label") ?? attr?.Label),
                ThemeName = A(e, "theme") ?? attr?.Theme,
                NoHistory = A(e, "noHistory") != null ? A(e, "noHistory") == "true" : attr?.NoHistory ?? false,
                ExcludeFromRecents = A(e, "excludeFromRecents") == "true" || (attr?.ExcludeFromRecents ?? false),
                ScreenOrientation = ParseOrientation(A(e, "screenOrientation")) ?? attr?.ScreenOrientation ?? ScreenOrientation.Unspecified,
                ConfigChanges = ParseConfigChanges(A(e, "configChanges")) ?? attr?.ConfigurationChanges ?? 0,
                LaunchMode = ParseLaunchMode(A(e, "launchMode")) ?? attr?.LaunchMode ?? LaunchMode.Multiple,
                SoftInputMode = attr?.WindowSoftInputMode ?? 0,
                Exported = A(e, "exported") == "true",
            };
            return info;
        }

        static ScreenOrientation? ParseOrientation(string s)
        {
            if (s == null) return null;
            var k = s.Replace("_", "").ToLowerInvariant();
            foreach (ScreenOrientation o in Enum.GetValues(typeof(ScreenOrientation)))
                if (o.ToString().ToLowerInvariant() == k) return o;
            return null;
        }

        static ConfigChanges? ParseConfigChanges(string s)
        {
            if (s == null) return null;
            ConfigChanges c = 0;
            foreach (var part in s.Split('|'))
            {
                var k = part.Trim().ToLowerInvariant();
                foreach (ConfigChanges v in Enum.GetValues(typeof(ConfigChanges)))
                    if (v.ToString().ToLowerInvariant() == k) c |= v;
            }
            return c;
        }

        static LaunchMode? ParseLaunchMode(string s)
        {
            if (s == null) return null;
            foreach (LaunchMode v in Enum.GetValues(typeof(LaunchMode)))
                if (v.ToString().ToLowerInvariant() == s.ToLowerInvariant()) return v;
            return null;
        }

        static object Create(Type t)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var c0 = t.GetConstructor(flags, null, Type.EmptyTypes, null);
            if (c0 != null) return c0.Invoke(null);
            var c2 = t.GetConstructor(flags, null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
            if (c2 != null) return c2.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
            throw new Java.Lang.RuntimeException("Unable to instantiate " + t.FullName + ": no empty constructor");
        }

        static Application CreateApplication()
        {
            Type t = null;
            if (ApplicationInfo.ClassName != null)
                t = ResolveClass(ApplicationInfo.ClassName) ?? throw new Java.Lang.RuntimeException("Unable to instantiate application " + ApplicationInfo.ClassName + ": class not found");
            t ??= TypesOf(AppAssembly).FirstOrDefault(x => typeof(Application).IsAssignableFrom(x) && !x.IsAbstract && x.GetCustomAttribute<ApplicationAttribute>(false) != null);
            t ??= typeof(Application);
            var app = (Application)Create(t);
            app.AttachBaseContextInternal(new ContextImpl());
            Record("application " + t.FullName + " created");
            return app;
        }

        internal static ActivityInfo FindActivityInfo(ComponentName c)
        {
            if (c == null) return null;
            lock (sLock)
            {
                var t = c.Type ?? sActivities.FirstOrDefault(a => a.Name == c.ClassName)?.Type ?? ResolveClass(c.ClassName);
                return sActivities.FirstOrDefault(a => (t != null && a.Type == t) || a.Name == c.ClassName);
            }
        }

        /// <summary>The other apps on the device: (package, activity class, actions they answer). Intents for them are
        /// recorded in ExternalIntents and answered by ExternalActivityHandler.</summary>
        public static List<(string Package, string Activity, string[] Actions)> ExternalApps { get; } = new List<(string, string, string[])>
        {
            ("com.android.camera2", "com.android.camera.CaptureActivity", new[] { Android.Provider.MediaStore.ActionImageCapture }),
            ("com.android.gallery3d", "com.android.gallery3d.app.GalleryActivity", new[] { Intent.ActionPick, Intent.ActionGetContent, Intent.ActionView }),
            ("com.android.chrome", "com.google.android.apps.chrome.Main", new[] { Intent.ActionView }),
            ("com.android.dialer", "com.android.dialer.DialtactsActivity", new[] { Intent.ActionDial }),
            ("com.google.android.gm", "com.google.android.gm.ComposeActivityGmail", new[] { Intent.ActionSend, Intent.ActionSendto }),
            ("com.android.packageinstaller", "com.android.packageinstaller.InstallStart", new[] { Intent.ActionInstallPackage }),
            ("com.android.settings", "com.android.settings.Settings", new[] { Android.Provider.Settings.ActionLocationSourceSettings, Android.Provider.Settings.ActionSettings }),
        };

        static bool IsOwnComponent(ComponentName c) => c != null && (c.PackageName == null || c.PackageName == PackageName || c.Type != null);

        internal static IEnumerable<ActivityInfo> QueryIntentActivities(Intent intent)
        {
            if (intent == null) return Enumerable.Empty<ActivityInfo>();
            if (intent.Component != null)
            {
                if (IsOwnComponent(intent.Component))
                {
                    var i = FindActivityInfo(intent.Component);
                    return i == null ? Enumerable.Empty<ActivityInfo>() : new[] { i };
                }
                return ExternalApps.Where(a => a.Package == intent.Component.PackageName && a.Activity == intent.Component.ClassName)
                    .Select(a => new ActivityInfo { PackageName = a.Package, Name = a.Activity, Exported = true }).ToList();
            }
            if (intent.Action == Intent.ActionMain && intent.HasCategory(Intent.CategoryLauncher) && LauncherActivity != null)
                return new[] { LauncherActivity };
            if (intent.Package != null && intent.Package != PackageName)
                return ExternalApps.Where(a => a.Package == intent.Package && a.Actions.Contains(intent.Action))
                    .Select(a => new ActivityInfo { PackageName = a.Package, Name = a.Activity, Exported = true }).ToList();
            // Android's PackageManager matches intent filters on action, categories and data or
            // MIME type. Here an implicit intent matches another app on its action alone. No
            // implicit intent resolves to the app's own activities except the MAIN/LAUNCHER case
            // above.
            return ExternalApps.Where(a => intent.Action != null && a.Actions.Contains(intent.Action))
                .Select(a => new ActivityInfo { PackageName = a.Package, Name = a.Activity, Exported = true }).ToList();
        }

        internal static IEnumerable<ServiceInfo> QueryIntentServices(Intent intent)
        {
            lock (sLock)
            {
                if (intent?.Component != null)
                {
                    var t = intent.Component.Type ?? ResolveClass(intent.Component.ClassName);
                    return sServiceInfos.Where(s => s.info.Type == t).Select(s => s.info).ToList();
                }
                return sServiceInfos.Where(s => intent?.Action != null && s.actions.Contains(intent.Action)).Select(s => s.info).ToList();
            }
        }

        // ================= activities =================
        /// <summary>Context.StartActivity / Activity.StartActivityForResult: queued, handled on the main thread.</summary>
        public static void StartActivity(Context pFrom, Intent pIntent, int pRequestCode, Bundle pOptions)
        {
            if (pIntent == null) throw new Java.Lang.NullPointerException("intent");
            var caller = pFrom as Activity;
            if (caller == null && (pIntent.Flags & ActivityFlags.NewTask) == 0)
            {
                // Android requires FLAG_ACTIVITY_NEW_TASK from a non-activity context (since P it lets it pass); allowed here
            }
            var intent = new Intent(pIntent);
            if (intent.Action == Intent.ActionPickActivity && caller != null && pRequestCode >= 0)
            {
                // The system's activity picker: the user takes one of the apps for EXTRA_INTENT, and the caller gets
                // that intent, aimed at the app, as its result.
                Post(() => PickActivity(caller, intent.GetParcelableExtra(Intent.ExtraIntent) as Intent, pRequestCode));
                return;
            }
            if (intent.Action == Intent.ActionChooser && caller != null && pRequestCode >= 0 && intent.HasExtra(Intent.ExtraInitialIntents))
            {
                // The system's chooser with the caller's own choices first: the app taken gets the intent as if the
                // caller had started it.
                Post(() => Choose(caller, intent, pRequestCode));
                return;
            }
            if (!IsResolvable(intent))
            {
                if (intent.Action != Intent.ActionChooser && !QueryIntentActivities(intent).Any())
                    throw new ActivityNotFoundException("No Activity found to handle " + intent);
                // another app takes it (or nobody): recorded; the result, if asked for, comes from ExternalActivityHandler
                lock (sLock) sExternal.Add(intent);
                Record("intent to another app: " + intent);
                if (intent.Action == Intent.ActionChooser && intent.GetParcelableExtra(Intent.ExtraIntent) is Intent inner)
                    lock (sLock) sExternal.Add(inner);
                if (caller != null && pRequestCode >= 0)
                {
                    var handler = ExternalActivityHandler;
                    Post(() =>
                    {
                        ExternalActivityResult r = null;
                        try { r = handler?.Invoke(intent); }
                        catch (Exception e) { ReportUncaught(e); }
                        if (caller.LifecycleState == ActivityState.Destroyed) return;
                        // the caller goes through pause/resume around the other app, like Android
                        if (caller.LifecycleState == ActivityState.Resumed)
                            PauseActivity(caller);
                        AddPendingResult(caller, pRequestCode, r?.ResultCode ?? Result.Canceled, r?.Data);
                        if (TopActivity() == caller && !caller.Finished)
                            ResumeActivity(caller);
                    });
                }
                return;
            }
            Post(() => LaunchActivity(caller, intent, pRequestCode));
        }

        static void PickActivity(Activity caller, Intent target, int requestCode)
        {
            var apps = QueryIntentActivities(target).ToList();
            if (caller.LifecycleState == ActivityState.Resumed)
                PauseActivity(caller);
            void Done(Intent data)
            {
                AddPendingResult(caller, requestCode, data == null ? Result.Canceled : Result.Ok, data);
                if (TopActivity() == caller && !caller.Finished)
                    ResumeActivity(caller);
            }
            var dialog = new AlertDialog.Builder(caller).SetTitle("Complete action using")
                .SetItems(apps.Select(a => a.PackageName).ToArray(), (s, e) =>
                {
                    var chosen = new Intent(target);
                    chosen.SetComponent(new ComponentName(apps[e.Which].PackageName, apps[e.Which].Name));
                    Post(() => Done(chosen));
                }).Create();
            dialog.CancelEvent += (s, e) => Post(() => Done(null));
            dialog.Show();
        }

        static void Choose(Activity caller, Intent chooser, int requestCode)
        {
            var target = chooser.GetParcelableExtra(Intent.ExtraIntent) as Intent;
            var choices = chooser.GetParcelableArrayExtra(Intent.ExtraInitialIntents).OfType<Intent>()
                .Concat(QueryIntentActivities(target).Select(a => new Intent(target).SetComponent(new ComponentName(a.PackageName, a.Name)))).ToList();
            new AlertDialog.Builder(caller).SetTitle(chooser.GetStringExtra(Intent.ExtraTitle))
                .SetItems(choices.Select(c => c.Component?.PackageName ?? c.Package).ToArray(), (s, e) => Post(() => StartActivity(caller, choices[e.Which], requestCode, null)))
                .Create().Show();
        }

        /// <summary>True when one of the app's own activities takes the intent (else it goes to another app).</summary>
        static bool IsResolvable(Intent intent)
            => intent.Component != null ? IsOwnComponent(intent.Component) : QueryIntentActivities(intent).Any(a => a.PackageName == PackageName);

        /// <summary>Starts activities from outside the app (a notification tap, the launcher).</summary>
        public static void StartActivitiesFromOutside(Intent[] pIntents)
        {
            foreach (var i in pIntents)
            {
                var intent = new Intent(i);
                if ((intent.Flags & ActivityFlags.NewTask) == 0) intent.AddFlags(ActivityFlags.NewTask);
                Post(() => LaunchActivity(null, intent, -1));
            }
        }

        static Activity TopActivity() { lock (sLock) return sStack.LastOrDefault(); }

        static void LaunchActivity(Activity caller, Intent intent, int requestCode)
        {
            var info = QueryIntentActivities(intent).FirstOrDefault();
            Type t = info?.Type ?? intent.Component?.Type ?? ResolveClass(intent.Component?.ClassName);
            if (t == null || !typeof(Activity).IsAssignableFrom(t))
                throw new ActivityNotFoundException("Unable to find explicit activity class " + intent.Component?.FlattenToString()
                    + "; have you declared this activity in your AndroidManifest.xml?");
            info ??= new ActivityInfo { Name = t.FullName, PackageName = PackageName, Type = t, ApplicationInfo = ApplicationInfo };

            // Only singleTop and FLAG_ACTIVITY_SINGLE_TOP reuse an instance without
            // FLAG_ACTIVITY_CLEAR_TOP. On Android, a singleTask or singleInstance activity
            // launched again brings its existing instance forward even without that flag,
            // finishing the activities above it and calling onNewIntent. Here such a launch
            // creates a new instance on top of the stack.
            var flags = intent.Flags;
            var prev = TopActivity();
            var toFinish = new List<Activity>();

            // singleTop / FLAG_ACTIVITY_SINGLE_TOP: the same class on top gets the intent instead
            if (prev != null && prev.GetType() == t && !prev.Finished
                && ((flags & ActivityFlags.SingleTop) != 0 || info.LaunchMode == LaunchMode.SingleTop) && (flags & ActivityFlags.ClearTop) == 0)
            {
                DeliverNewIntent(prev, intent);
                return;
            }
            if ((flags & ActivityFlags.ClearTop) != 0)
            {
                List<Activity> stack;
                lock (sLock) stack = sStack.ToList();
                var idx = stack.FindLastIndex(a => a.GetType() == t && !a.Finished);
                if (idx >= 0)
                {
                    var existing = stack[idx];
                    toFinish.AddRange(stack.Skip(idx + 1));
                    if ((flags & ActivityFlags.SingleTop) != 0 || info.LaunchMode != LaunchMode.Multiple)
                    {
                        foreach (var a in toFinish.AsEnumerable().Reverse()) { a.Finished = true; DestroyActivity(a, true); }
                        DeliverNewIntent(existing, intent);
                        return;
                    }
                    toFinish.Add(existing);
                }
            }
            if ((flags & ActivityFlags.NewTask) != 0 && (flags & ActivityFlags.ClearTask) != 0)
                lock (sLock) toFinish.AddRange(sStack);
            foreach (var a in toFinish) a.Finished = true;

            if (prev != null && prev.LifecycleState == ActivityState.Resumed)
            {
                prev.PerformUserLeaving();
                PauseActivity(prev);
            }

            var activity = (Activity)Create(t);
            activity.Info = info;
            activity.Intent = intent;
            activity.AttachBaseContextInternal(new ContextImpl());
            if (caller != null && requestCode >= 0)
            {
                // FLAG_ACTIVITY_FORWARD_RESULT is not modelled; the result goes to the caller
                activity.ResultTo = caller;
                activity.RequestCode = requestCode;
            }
            if (info.ScreenOrientation != ScreenOrientation.Unspecified)
                Resources.Instance.ApplyOrientationRequest(info.ScreenOrientation);
            lock (sLock) sStack.Add(activity);
            Record("start " + t.FullName);

            try
            {
                CreateActivity(activity, null, true);
            }
            catch
            {
                // the app would crash here; the broken activity leaves the stack and the previous one comes back
                lock (sLock) sStack.Remove(activity);
                activity.Finished = true;
                activity.LifecycleState = ActivityState.Destroyed;
                if (prev != null && !prev.Finished && prev.LifecycleState != ActivityState.Destroyed) ResumeActivity(prev);
                throw;
            }

            if (activity.LifecycleState == ActivityState.Destroyed)
            {
                // it finished during its creation: the previous one comes back
                if (prev != null && !prev.Finished) ResumeActivity(prev);
            }
            else if (prev != null && prev != activity)
            {
                if (!prev.Finished && prev.LifecycleState == ActivityState.Paused)
                {
                    var state = new Bundle();
                    // On recent Android, onSaveInstanceState runs after onStop; here it runs
                    // before StopActivity, the order of older versions. The bundle is not kept, so
                    // nothing restores it later.
                    prev.PerformSaveInstanceState(state);
                    StopActivity(prev);
                    if (prev.Info?.NoHistory == true)
                    {
                        prev.Finished = true;
                        DestroyActivity(prev, true);
                    }
                }
            }
            foreach (var a in toFinish.AsEnumerable().Reverse())
                DestroyActivity(a, true);
        }

        static void CreateActivity(Activity a, Bundle state, bool resume)
        {
            a.PerformCreate(state);
            SetState(a, ActivityState.Created, state);
            if (a.Finished) { DestroyActivity(a, true); return; }
            a.PerformStart();
            SetState(a, ActivityState.Started, null);
            if (state != null) a.PerformRestoreInstanceState(state);
            a.PerformPostCreate(state);
            if (a.Finished) { DestroyActivity(a, true); return; }
            if (resume) ResumeActivity(a);
        }

        static void SetState(Activity a, ActivityState s, Bundle b)
        {
            a.LifecycleState = s;
            Application?.DispatchActivity(a, s, b);
        }

        static void ResumeActivity(Activity a)
        {
            if (a.Finished || a.LifecycleState == ActivityState.Resumed || a.LifecycleState == ActivityState.Destroyed) return;
            if (a.LifecycleState == ActivityState.Stopped)
            {
                a.PerformRestart();
                a.PerformStart();
                SetState(a, ActivityState.Started, null);
            }
            List<(int, Result, Intent)> results = null;
            lock (sLock)
                if (sPendingResults.TryGetValue(a, out results)) sPendingResults.Remove(a);
            if (results != null)
                foreach (var (req, code, data) in results)
                {
                    a.PerformActivityResult(req, code, data);
                    if (a.Finished) break;
                }
            if (a.Finished) return;
            a.PerformResume();
            SetState(a, ActivityState.Resumed, null);
            a.PerformPostResume();
            BuildOptionsMenu(a);
        }

        static void PauseActivity(Activity a)
        {
            if (a.LifecycleState != ActivityState.Resumed) return;
            a.PerformPause();
            SetState(a, ActivityState.Paused, null);
        }

        static void StopActivity(Activity a)
        {
            if (a.LifecycleState == ActivityState.Resumed) PauseActivity(a);
            if (a.LifecycleState != ActivityState.Paused && a.LifecycleState != ActivityState.Started) return;
            a.PerformStop();
            SetState(a, ActivityState.Stopped, null);
        }

        static void DestroyActivity(Activity a, bool sendResult)
        {
            if (a.LifecycleState == ActivityState.Destroyed) return;
            StopActivity(a);
            lock (sLock)
            {
                sStack.Remove(a);
                sPendingResults.Remove(a);
                foreach (var d in sDialogs.Where(d => d.Context == a || d.OwnerActivity == a).ToList())
                    sDialogs.Remove(d);   // Android would report a leaked window; the dialog goes with its activity
            }
            a.PerformDestroy();
            SetState(a, ActivityState.Destroyed, null);
            Record("destroy " + a.GetType().FullName);
            if (sendResult && a.ResultTo != null && a.RequestCode >= 0 && a.ResultTo.LifecycleState != ActivityState.Destroyed)
                AddPendingResult(a.ResultTo, a.RequestCode, a.ResultCode, a.ResultData);
        }

        static void AddPendingResult(Activity to, int requestCode, Result code, Intent data)
        {
            lock (sLock)
            {
                if (!sPendingResults.TryGetValue(to, out var list))
                    sPendingResults[to] = list = new List<(int, Result, Intent)>();
                list.Add((requestCode, code, data));
            }
        }

        static void DeliverNewIntent(Activity a, Intent intent)
        {
            var wasResumed = a.LifecycleState == ActivityState.Resumed;
            if (wasResumed) PauseActivity(a);
            a.PerformNewIntent(intent);
            ResumeActivity(a);
        }

        /// <summary>Activity.Finish(): marks it finishing now, does the work on the main thread.</summary>
        public static void FinishActivity(Activity pActivity)
        {
            if (pActivity.Finished) return;
            pActivity.Finished = true;
            Post(() => DoFinish(pActivity));
        }

        static void DoFinish(Activity a)
        {
            if (a.LifecycleState == ActivityState.Destroyed) return;
            if (a.LifecycleState == ActivityState.Initialized) { lock (sLock) sStack.Remove(a); return; }
            Activity next = null;
            lock (sLock)
            {
                var idx = sStack.IndexOf(a);
                if (idx == sStack.Count - 1 && idx > 0) next = sStack[idx - 1];
            }
            // Android's order: A.onPause, B.onRestart/onStart/onActivityResult/onResume, A.onStop, A.onDestroy
            PauseActivity(a);
            if (a.ResultTo != null && a.RequestCode >= 0 && a.ResultTo.LifecycleState != ActivityState.Destroyed)
                AddPendingResult(a.ResultTo, a.RequestCode, a.ResultCode, a.ResultData);
            if (next != null) ResumeActivity(next);
            DestroyActivity(a, false);
        }

        public static void FinishAll()
        {
            foreach (var a in Activities) a.Finished = true;
            Post(() => { foreach (var a in Activities.Reverse()) DestroyActivity(a, false); });
        }

        internal static void FinishActivityFor(Activity caller, int requestCode)
        {
            foreach (var a in Activities.Where(x => x.ResultTo == caller && x.RequestCode == requestCode))
                FinishActivity(a);
        }

        /// <summary>The home key: the task goes to the background (all activities stop).</summary>
        public static void MoveTaskToBack()
        {
            // On Android, the home key also calls onUserLeaveHint and onSaveInstanceState on the
            // top activity before it stops. Here StopActivity only pauses a resumed activity and
            // then stops it; neither call is made.
            Post(() => { foreach (var a in Activities.Reverse()) StopActivity(a); });
        }

        /// <summary>Brings the task back from the background (the launcher icon tapped again).</summary>
        public static void BringTaskToFront()
        {
            Post(() => { var top = TopActivity(); if (top != null) ResumeActivity(top); });
        }

        public static void Recreate(Activity pActivity)
        {
            Post(() => RecreateNow(pActivity));
        }

        static void RecreateNow(Activity old)
        {
            if (old.LifecycleState == ActivityState.Destroyed || old.Finished) return;
            bool wasResumed = old.LifecycleState == ActivityState.Resumed;
            var state = new Bundle();
            PauseActivity(old);
            old.PerformSaveInstanceState(state);
            StopActivity(old);
            int index;
            lock (sLock) index = sStack.IndexOf(old);
            old.PerformDestroy();
            SetState(old, ActivityState.Destroyed, null);
            var fresh = (Activity)Create(old.GetType());
            fresh.Info = old.Info;
            fresh.Intent = old.Intent;
            fresh.ResultTo = old.ResultTo;
            fresh.RequestCode = old.RequestCode;
            fresh.AttachBaseContextInternal(new ContextImpl());
            lock (sLock)
            {
                if (index >= 0) sStack[index] = fresh; else sStack.Add(fresh);
                foreach (var a in sStack) if (a.ResultTo == old) a.ResultTo = fresh;
            }
            CreateActivity(fresh, state, wasResumed);
        }

        /// <summary>The back key: the top dialog is cancelled (if cancelable), else the activity's OnBackPressed.</summary>
        public static void Back()
        {
            Run(() =>
            {
                var d = Dialogs.LastOrDefault();
                if (d != null)
                {
                    d.OnBackPressed();
                    return;
                }
                var a = TopActivity();
                a?.OnBackPressed();
            });
        }

        // ================= options menu =================
        /// <summary>Makes the options menu of an activity (OnCreateOptionsMenu + OnPrepareOptionsMenu).</summary>
        static void BuildOptionsMenu(Activity a)
        {
            // On Android, onCreateOptionsMenu runs once, then again only after
            // invalidateOptionsMenu, and onPrepareOptionsMenu runs each time the menu is shown.
            // Here both run on every resume, and again on each InvalidateOptionsMenu of a resumed
            // activity.
            var menu = new Android.Views.MenuBuilder(a);
            if (a.OnCreateOptionsMenu(menu))
            {
                a.OnPrepareOptionsMenu(menu);
                a.OptionsMenu = menu;
            }
            else
                a.OptionsMenu = null;
        }

        public static void InvalidateOptionsMenu(Activity pActivity)
        {
            Post(() => { if (pActivity.LifecycleState == ActivityState.Resumed) BuildOptionsMenu(pActivity); });
        }

        /// <summary>Selects an options-menu item of the current activity (the device's `menu ID`).</summary>
        public static bool SelectOptionsItem(int pItemId)
        {
            return Run(() =>
            {
                var a = CurrentActivity;
                var item = a?.OptionsMenu?.FindItem(pItemId);
                if (item == null || !item.IsVisible) return false;
                // an item shown as its own view (a badge) is tapped on that view
                if (item.ActionView != null) return item.ActionView.PerformClick();
                return a.OnMenuItemSelected(0, item) || a.OnOptionsItemSelected(item);
            });
        }

        // ================= configuration =================
        internal static void OnRequestedOrientationChanged(Activity a, ScreenOrientation o)
        {
            if (sMain == null) return;
            Post(() =>
            {
                if (a.LifecycleState == ActivityState.Destroyed || a.Finished) return;
                var before = Resources.Instance.Configuration.Orientation;
                Resources.Instance.ApplyOrientationRequest(o);
                if (Resources.Instance.Configuration.Orientation != before)
                    DispatchConfigurationChange(ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.ScreenLayout);
            });
        }

        /// <summary>Rotates the device (when the activity allows it) and dispatches the change.</summary>
        public static void Rotate(Orientation pOrientation)
        {
            Run(() =>
            {
                var a = CurrentActivity;
                var req = a?.RequestedOrientation ?? ScreenOrientation.Unspecified;
                if (req == ScreenOrientation.Unspecified && a?.Info != null) req = a.Info.ScreenOrientation;
                bool locked = req is ScreenOrientation.Portrait or ScreenOrientation.Landscape or ScreenOrientation.ReversePortrait or ScreenOrientation.ReverseLandscape
                    or ScreenOrientation.SensorPortrait or ScreenOrientation.SensorLandscape or ScreenOrientation.UserPortrait or ScreenOrientation.UserLandscape or ScreenOrientation.Locked;
                if (locked || Resources.Instance.Configuration.Orientation == pOrientation) return;
                Resources.Instance.SetOrientation(pOrientation);
                DispatchConfigurationChange(ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.ScreenLayout);
            });
        }

        /// <summary>Tells the app the configuration changed (after Resources.Instance.Configuration was updated):
        /// activities that declare all the changes get OnConfigurationChanged, the others are recreated.</summary>
        public static void DispatchConfigurationChange(ConfigChanges pChanges)
        {
            // On Android, activities in the back stack are relaunched for a configuration change
            // only when they come to the front again. Here every live activity that does not
            // declare all the changes is recreated at once, stopped ones included.
            var config = new Configuration(Resources.Instance.Configuration);
            Application?.OnConfigurationChanged(config);
            foreach (var s in RunningServices) s.OnConfigurationChanged(config);
            foreach (var a in Activities)
            {
                if (a.LifecycleState == ActivityState.Destroyed || a.Finished) continue;
                var handled = a.Info?.ConfigChanges ?? 0;
                if ((handled & pChanges) == pChanges)
                    a.PerformConfigurationChanged(config);
                else
                    RecreateNow(a);
            }
        }

        // ================= permissions =================
        static string PermissionsFile => Path.Combine(DataDir, "system", "granted_permissions");

        static void LoadPermissions()
        {
            lock (sLock)
            {
                sGranted.Clear();
                if (File.Exists(PermissionsFile))
                    foreach (var l in File.ReadAllLines(PermissionsFile)) if (l.Trim().Length > 0) sGranted.Add(l.Trim());
            }
        }

        static void SavePermissions()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PermissionsFile));
            lock (sLock) File.WriteAllLines(PermissionsFile, sGranted.OrderBy(x => x));
        }

        /// <summary>Normal (install-time) permissions are granted; dangerous ones when the user allowed them.</summary>
        public static Permission CheckPermission(string pPermission)
        {
            if (pPermission == null) return Permission.Denied;
            // On Android, a permission missing from the manifest's uses-permission entries is
            // reported denied, and requesting it gives denied without a dialog. Here normal
            // permissions are always granted, and dangerous ones follow sGranted whatever the
            // manifest lists.
            if (!Manifest.Permission.IsDangerous(pPermission)) return Permission.Granted;
            lock (sLock) return sGranted.Contains(pPermission) ? Permission.Granted : Permission.Denied;
        }

        public static void GrantPermission(string pPermission, bool pGranted)
        {
            lock (sLock) { if (pGranted) sGranted.Add(pPermission); else sGranted.Remove(pPermission); }
            SavePermissions();
        }

        /// <summary>
        /// On Android, shouldShowRequestPermissionRationale returns true after the user has denied
        /// a dangerous permission once without asking not to be asked again. Here it is always
        /// false, so an app's rationale branch never runs.
        /// </summary>
        internal static bool ShouldShowRationale(string permission) => false;

        /// <summary>ActivityCompat/Activity.RequestPermissions: the activity pauses while the system asks, then gets
        /// OnRequestPermissionsResult and resumes (unless it finished meanwhile).</summary>
        public static void RequestPermissions(Activity pActivity, string[] pPermissions, int pRequestCode)
        {
            var perms = pPermissions?.ToArray() ?? new string[0];
            Post(() =>
            {
                var ask = perms.Where(p => CheckPermission(p) != Permission.Granted).Distinct().ToList();
                void Answer(bool allow)
                {
                    if (allow) foreach (var p in ask) GrantPermission(p, true);
                    var results = perms.Select(CheckPermission).ToArray();
                    pActivity.OnRequestPermissionsResult(pRequestCode, perms, results);
                    if (TopActivity() == pActivity && !pActivity.Finished)
                        ResumeActivity(pActivity);
                }
                if (pActivity.LifecycleState == ActivityState.Resumed)
                    PauseActivity(pActivity);
                if (ask.Count == 0 || PermissionMode != PermissionMode.Ask)
                {
                    Answer(PermissionMode != PermissionMode.DenyAll);
                    return;
                }
                var dialog = new PermissionDialog(pActivity, ask, Answer);
                dialog.Show();
            });
        }

        /// <summary>The system's permission question: positive allows, negative (or back) denies.</summary>
        public sealed class PermissionDialog : AlertDialog
        {
            readonly Action<bool> mAnswer;
            bool mAnswered;
            /// <summary>
            /// On Android, the permission question belongs to a system activity of another package,
            /// not to the app's window. Here it is an AlertDialog on the requesting activity, so it
            /// shows in Dialogs, and Back reaches it through the app's dialog handling.
            /// </summary>
            public PermissionDialog(Context context, IList<string> permissions, Action<bool> answer) : base(context)
            {
                mAnswer = answer;
                Permissions = permissions.ToArray();
                var label = ApplicationInfo?.NonLocalizedLabel;
                if (label != null && label.StartsWith("@")) label = ResolveLabel(label);
                SetTitle("Allow " + (label ?? PackageName) + " to use: " + string.Join(", ", Permissions.Select(p => p.Substring(p.LastIndexOf('.') + 1))) + "?");
                SetButton(Android.Content.DialogButtonType.Positive, "Allow", (s, e) => Done(true));
                SetButton(Android.Content.DialogButtonType.Negative, "Deny", (s, e) => Done(false));
                CancelEvent += (s, e) => Done(false);
            }
            public string[] Permissions { get; }
            void Done(bool allow)
            {
                if (mAnswered) return;
                mAnswered = true;
                Post(() => mAnswer(allow));
            }
        }

        // ================= services =================
        static Type ServiceType(Intent intent)
        {
            var t = intent.Component?.Type ?? (intent.Component != null ? ResolveClass(intent.Component.ClassName) : null);
            if (t == null)
                t = QueryIntentServices(intent).FirstOrDefault()?.Type;
            return t != null && typeof(Service).IsAssignableFrom(t) ? t : null;
        }

        public static ComponentName StartService(Context pFrom, Intent pIntent)
        {
            var t = ServiceType(pIntent);
            if (t == null)
            {
                Record("no service for " + pIntent);
                return null;
            }
            var intent = new Intent(pIntent);
            Post(() =>
            {
                var s = EnsureService(t);
                var id = ++s.LastStartId;
                // The value OnStartCommand returns is ignored. On Android it selects how the
                // service is restarted after its process is killed, which this host never does.
                s.OnStartCommand(intent, 0, id);
            });
            return new ComponentName(PackageName, t.FullName);
        }

        static Service EnsureService(Type t)
        {
            Service s;
            lock (sLock) sServices.TryGetValue(t, out s);
            if (s != null) return s;
            s = (Service)Create(t);
            s.AttachBaseContextInternal(new ContextImpl());
            lock (sLock) sServices[t] = s;
            s.IsRunning = true;
            Record("service " + t.FullName + " created");
            s.OnCreate();
            return s;
        }

        public static bool StopService(Intent pIntent)
        {
            var t = ServiceType(pIntent);
            if (t == null) return false;
            Service s;
            lock (sLock) sServices.TryGetValue(t, out s);
            if (s == null) return false;
            Post(() => DestroyService(s));
            return true;
        }

        internal static bool StopServiceInstance(Service s, int startId)
        {
            if (startId >= 0 && startId != s.LastStartId) return false;
            Post(() => DestroyService(s));
            return true;
        }

        static void DestroyService(Service s)
        {
            lock (sLock)
            {
                if (!sServices.TryGetValue(s.GetType(), out var cur) || cur != s) return;
                if (sBindings.Any(b => b.service == s)) return;     // still bound
                sServices.Remove(s.GetType());
            }
            s.IsRunning = false;
            s.OnDestroy();
            Record("service " + s.GetType().FullName + " destroyed");
        }

        internal static bool BindService(Context from, Intent intent, IServiceConnection conn)
        {
            var t = ServiceType(intent);
            if (t == null) return false;
            var i = new Intent(intent);
            Post(() =>
            {
                var s = EnsureService(t);
                // On Android, onBind runs once for the first client binding with a given intent,
                // and later clients get the cached binder. A null binder gives no
                // onServiceConnected (onNullBinding on newer versions). Here OnBind runs for every
                // BindService, and OnServiceConnected gets whatever it returned, null included.
                var binder = s.OnBind(i);
                lock (sLock) sBindings.Add((conn, s));
                conn.OnServiceConnected(new ComponentName(PackageName, t.FullName), binder);
            });
            return true;
        }

        internal static void UnbindService(IServiceConnection conn)
        {
            // On Android, onUnbind runs once, after all clients have unbound, with the bound
            // intent, and a service that was only bound is then destroyed. Here OnUnbind runs for
            // each connection that unbinds, with a null intent, and the service stays in sServices
            // until something stops it.
            Post(() =>
            {
                Service s = null;
                lock (sLock)
                {
                    var b = sBindings.FirstOrDefault(x => x.conn == conn);
                    if (b.conn == null) return;
                    sBindings.Remove(b);
                    s = b.service;
                }
                s.OnUnbind(null);
            });
        }

        // ================= broadcasts =================
        public static Intent RegisterReceiver(Context pContext, BroadcastReceiver pReceiver, IntentFilter pFilter)
        {
            // Android's registerReceiver returns the current sticky broadcast that matches the
            // filter, such as the battery state. Here it always returns null. A receiver
            // registered with a null filter stays listed but never matches in SendBroadcast.
            if (pReceiver != null)
                lock (sLock) sReceivers.Add((pReceiver, pFilter, pContext));
            return null;
        }

        public static void UnregisterReceiver(BroadcastReceiver pReceiver)
        {
            lock (sLock)
            {
                if (sReceivers.RemoveAll(r => r.receiver == pReceiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + pReceiver);
            }
        }

        /// <summary>Context.SendBroadcast, and the system's broadcasts (the device's `clock`, a finished download):
        /// registered receivers whose filter matches, and manifest receivers (explicit component or matching action).</summary>
        public static void SendBroadcast(Context pFrom, Intent pIntent)
        {
            var intent = new Intent(pIntent);
            Post(() =>
            {
                List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> regs;
                List<(Type type, List<string> actions)> manifest;
                lock (sLock) { regs = sReceivers.ToList(); manifest = sManifestReceivers.ToList(); }
                var app = (Context)Application;
                if (intent.Component != null)
                {
                    var t = intent.Component.Type ?? ResolveClass(intent.Component.ClassName);
                    if (t != null && typeof(BroadcastReceiver).IsAssignableFrom(t))
                        ((BroadcastReceiver)Create(t)).OnReceive(app, intent);
                    return;
                }
                foreach (var r in regs)
                    if (r.filter != null && r.filter.Matches(intent))
                    {
                        lock (sLock) if (!sReceivers.Contains(r)) continue;
                        r.receiver.OnReceive(r.context ?? app, intent);
                    }
                // On current Android, receivers declared in the manifest no longer get most
                // implicit broadcasts, only explicit ones and a short list of exempt actions. Here
                // every manifest receiver whose action matches gets a new instance and the
                // broadcast.
                foreach (var m in manifest)
                    if (intent.Action != null && m.actions.Contains(intent.Action))
                        ((BroadcastReceiver)Create(m.type)).OnReceive(app, intent);
            });
        }

        public static IReadOnlyList<BroadcastReceiver> RegisteredReceivers { get { lock (sLock) return sReceivers.Select(r => r.receiver).ToList(); } }

        // ================= notifications =================
        internal static void PostNotification(string tag, int id, Notification n)
        {
            lock (sLock)
            {
                sNotifications.RemoveAll(x => x.Id == id && x.Tag == tag);
                sNotifications.Add(new PostedNotification { Id = id, Tag = tag, Notification = n, PostedAt = DateTime.Now });
            }
            Record("notification #" + id + ": " + n.Title + " - " + n.Text);
        }

        internal static void CancelNotification(string tag, int id) { lock (sLock) sNotifications.RemoveAll(x => x.Id == id && x.Tag == tag); }
        internal static void CancelAllNotifications() { lock (sLock) sNotifications.Clear(); }

        /// <summary>The user taps a notification: its content intent is sent (and it goes away if auto-cancel).</summary>
        public static bool TapNotification(PostedNotification pNotification)
        {
            if (pNotification == null) return false;
            if ((pNotification.Notification.Flags & NotificationFlags.AutoCancel) != 0)
                CancelNotification(pNotification.Tag, pNotification.Id);
            var pi = pNotification.Notification.ContentIntent;
            if (pi == null) return false;
            pi.Send();
            return true;
        }

        // ================= system services =================
        static readonly Dictionary<string, string> sServiceTypeNames = new Dictionary<string, string>
        {
            [Context.InputMethodService] = "Android.Views.InputMethods.InputMethodManager",
            [Context.NotificationService] = "Android.App.NotificationManager",
            [Context.DownloadService] = "Android.App.DownloadManager",
            [Context.SearchService] = "Android.App.SearchManager",
            [Context.UsbService] = "Android.Hardware.Usb.UsbManager",
            [Context.TelephonyService] = "Android.Telephony.TelephonyManager",
            [Context.WifiService] = "Android.Net.Wifi.WifiManager",
            [Context.ConnectivityService] = "Android.Net.ConnectivityManager",
            [Context.LocationService] = "Android.Locations.LocationManager",
            [Context.CameraService] = "Android.Hardware.Camera2.CameraManager",
            [Context.BluetoothService] = "Android.Bluetooth.BluetoothManager",
            [Context.FingerprintService] = "Android.Hardware.Fingerprints.FingerprintManager",
        };

        /// <summary>Lets another stand-in (or the device) provide a system service.</summary>
        public static void RegisterSystemService(string pName, Func<Context, Java.Lang.Object> pFactory)
        {
            lock (sLock) { sServiceFactories[pName] = pFactory; sServiceInstances.Remove(pName); }
        }

        internal static string GetSystemServiceName(Type t)
        {
            if (t == null) return null;
            foreach (var kv in sServiceTypeNames)
                if (kv.Value == t.FullName) return kv.Key;
            if (t.FullName == "Android.Views.IWindowManager") return Context.WindowService;
            if (t.FullName == "Android.Views.LayoutInflater") return Context.LayoutInflaterService;
            return null;
        }

        internal static Java.Lang.Object GetSystemService(Context pContext, string pName)
        {
            if (pName == null) return null;
            Func<Context, Java.Lang.Object> factory;
            lock (sLock)
            {
                sServiceFactories.TryGetValue(pName, out factory);
                if (factory == null && sServiceInstances.TryGetValue(pName, out var inst)) return inst;
            }
            if (factory != null) return factory(pContext);

            // context-bound services
            if (pName == Context.InputMethodService)
                return Android.Views.InputMethods.InputMethodManager.Default;
            if (pName == Context.LayoutInflaterService)
                return Android.Views.LayoutInflater.From(pContext);
            if (pName == Context.WindowService)
                return (pContext as Activity)?.Window?.WindowManager as Java.Lang.Object ?? new Android.Views.Window(pContext).WindowManager as Java.Lang.Object;

            if (!sServiceTypeNames.TryGetValue(pName, out var typeName)) return null;
            var t = typeof(ActivityThread).Assembly.GetType(typeName) ?? LoadedAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(x => x != null);
            if (t == null) return null;
            Java.Lang.Object service;
            try
            {
                var ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Context) }, null);
                service = (Java.Lang.Object)(ctor != null ? ctor.Invoke(new object[] { (Context)Application ?? pContext }) : Create(t));
            }
            catch (Exception e)
            {
                Record("system service " + pName + " unavailable: " + e.Message);
                return null;
            }
            lock (sLock)
            {
                if (sServiceInstances.TryGetValue(pName, out var other)) return other;
                sServiceInstances[pName] = service;
            }
            return service;
        }
    }
}
