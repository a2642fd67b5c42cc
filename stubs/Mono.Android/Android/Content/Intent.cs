// Stand-in for Android's Android.Content.Intent, IntentFilter, ComponentName and ActivityFlags (Mono.Android):
// the message that names an activity/service/broadcast, with its action, data, type, flags and extras.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        GrantWriteUriPermission = 0x2,
        FromBackground = 0x4,
        DebugLogResolution = 0x8,
        ExcludeStoppedPackages = 0x10,
        IncludeStoppedPackages = 0x20,
        GrantPersistableUriPermission = 0x40,
        GrantPrefixUriPermission = 0x80,
        MatchExternal = 0x800,
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        MultipleTask = 0x08000000,
        ClearTop = 0x04000000,
        ForwardResult = 0x02000000,
        PreviousIsTop = 0x01000000,
        ExcludeFromRecents = 0x00800000,
        BroughtToFront = 0x00400000,
        ResetTaskIfNeeded = 0x00200000,
        LaunchedFromHistory = 0x00100000,
        ClearWhenTaskReset = 0x00080000,
        NewDocument = 0x00080000,
        NoUserAction = 0x00040000,
        ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000,
        ClearTask = 0x00008000,
        TaskOnHome = 0x00004000,
        RetainInRecents = 0x00002000,
        LaunchAdjacent = 0x00001000,
    }

    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object, IParcelable
    {
        /// <summary>
        /// A null package or class name is accepted here; Android's ComponentName throws
        /// NullPointerException for either.
        /// </summary>
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context pkg, string cls) { PackageName = pkg?.PackageName; ClassName = cls; }
        public ComponentName(Context pkg, Type cls) { PackageName = pkg?.PackageName; ClassName = cls?.FullName; Type = cls; }
        public ComponentName(Context pkg, Java.Lang.Class cls) : this(pkg, cls?.Type) { }
        public string PackageName { get; }
        public string ClassName { get; }
        /// <summary>The C# type when built from one (else resolved from ClassName).</summary>
        public Type Type { get; }
        public string ShortClassName => ClassName != null && PackageName != null && ClassName.StartsWith(PackageName + ".") ? ClassName.Substring(PackageName.Length) : ClassName;
        public string FlattenToString() => PackageName + "/" + ClassName;
        public override string ToString() => "ComponentInfo{" + FlattenToString() + "}";
        public override bool Equals(object obj) => obj is ComponentName c && c.PackageName == PackageName && c.ClassName == ClassName;
        public override int GetHashCode() => (PackageName + "/" + ClassName).GetHashCode();
    }

    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object, IParcelable, Java.Lang.ICloneable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionEdit = "android.intent.action.EDIT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionPickActivity = "android.intent.action.PICK_ACTIVITY";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionInstallPackage = "android.intent.action.INSTALL_PACKAGE";
        public const string ActionTimeTick = "android.intent.action.TIME_TICK";
        public const string ActionTimeChanged = "android.intent.action.TIME_SET";
        public const string ActionTimezoneChanged = "android.intent.action.TIMEZONE_CHANGED";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionPackageReplaced = "android.intent.action.PACKAGE_REPLACED";
        public const string ActionMyPackageReplaced = "android.intent.action.MY_PACKAGE_REPLACED";
        public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
        public const string ActionDelete = "android.intent.action.DELETE";
        public const string ActionSearch = "android.intent.action.SEARCH";
        public const string ActionWebSearch = "android.intent.action.WEB_SEARCH";

        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";

        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraBcc = "android.intent.extra.BCC";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";
        public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";
        public const string ExtraLocalOnly = "android.intent.extra.LOCAL_ONLY";
        public const string ExtraPhoneNumber = "android.intent.extra.PHONE_NUMBER";
        public const string ExtraReturnResult = "android.intent.extra.RETURN_RESULT";

        readonly List<string> mCategories = new List<string>();
        Bundle mExtras;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        public Intent(Context packageContext, Java.Lang.Class cls) : this(packageContext, cls?.Type) { }
        public Intent(string action, Android.Net.Uri uri, Context packageContext, Type type) : this(packageContext, type) { Action = action; Data = uri; }
        public Intent(Intent o)
        {
            if (o == null) return;
            Action = o.Action; Data = o.Data; Type = o.Type; Component = o.Component; mFlags = o.mFlags; Package = o.Package;
            mCategories.AddRange(o.mCategories);
            if (o.mExtras != null) mExtras = new Bundle(o.mExtras);
            ClipData = o.ClipData;
        }
        public Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public virtual string Action { get; set; }
        public virtual Android.Net.Uri Data { get; set; }
        public virtual string DataString => Data?.ToString();
        public virtual string Type { get; set; }
        public virtual string Package { get; set; }
        public virtual ComponentName Component { get; set; }
        public virtual ClipData ClipData { get; set; }
        ActivityFlags mFlags;
        public virtual ActivityFlags Flags { get => mFlags; set => mFlags = value; }
        /// <summary>
        /// Returns a copy, so changes to it do not reach the intent; Android returns the intent's
        /// own set.
        /// </summary>
        public virtual ICollection<string> Categories => mCategories.Count == 0 ? null : mCategories.ToList();
        /// <summary>The extras (null until something is put, like Android).</summary>
        public virtual Bundle Extras => mExtras == null ? null : new Bundle(mExtras);
        public string Scheme => Data?.Scheme;

        Bundle X => mExtras ??= new Bundle();

        public virtual Intent SetAction(string action) { Action = action; return this; }
        public virtual Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public virtual Intent SetType(string type) { Type = type; Data = null; return this; }
        public virtual Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public virtual Intent SetPackage(string packageName) { Package = packageName; return this; }
        public virtual Intent SetComponent(ComponentName component) { Component = component; return this; }
        public virtual Intent SetClass(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); return this; }
        public virtual Intent SetClassName(Context packageContext, string className) { Component = new ComponentName(packageContext, className); return this; }
        public virtual Intent SetClassName(string packageName, string className) { Component = new ComponentName(packageName, className); return this; }
        public virtual Intent SetFlags(ActivityFlags flags) { mFlags = flags; return this; }
        public virtual Intent AddFlags(ActivityFlags flags) { mFlags |= flags; return this; }
        public virtual Intent AddCategory(string category) { if (!mCategories.Contains(category)) mCategories.Add(category); return this; }
        public virtual bool HasCategory(string category) => mCategories.Contains(category);
        public virtual void RemoveCategory(string category) => mCategories.Remove(category);
        public virtual bool HasExtra(string name) => mExtras != null && mExtras.ContainsKey(name);
        public virtual void RemoveExtra(string name) => mExtras?.Remove(name);
        public virtual Intent ReplaceExtras(Bundle extras) { mExtras = extras == null ? null : new Bundle(extras); return this; }
        public virtual Intent PutExtras(Bundle extras) { X.PutAll(extras); return this; }
        public virtual Intent PutExtras(Intent src) { if (src?.mExtras != null) X.PutAll(src.mExtras); return this; }

        public virtual Intent PutExtra(string name, string value) { X.PutString(name, value); return this; }
        public virtual Intent PutExtra(string name, bool value) { X.PutBoolean(name, value); return this; }
        public virtual Intent PutExtra(string name, int value) { X.PutInt(name, value); return this; }
        public virtual Intent PutExtra(string name, long value) { X.PutLong(name, value); return this; }
        public virtual Intent PutExtra(string name, float value) { X.PutFloat(name, value); return this; }
        public virtual Intent PutExtra(string name, double value) { X.PutDouble(name, value); return this; }
        public virtual Intent PutExtra(string name, short value) { X.PutShort(name, value); return this; }
        public virtual Intent PutExtra(string name, char value) { X.PutChar(name, value); return this; }
        public virtual Intent PutExtra(string name, string[] value) { X.PutStringArray(name, value); return this; }
        public virtual Intent PutExtra(string name, int[] value) { X.PutIntArray(name, value); return this; }
        public virtual Intent PutExtra(string name, long[] value) { X.PutLongArray(name, value); return this; }
        public virtual Intent PutExtra(string name, byte[] value) { X.PutByteArray(name, value); return this; }
        public virtual Intent PutExtra(string name, bool[] value) { X.PutBooleanArray(name, value); return this; }
        public virtual Intent PutExtra(string name, double[] value) { X.PutDoubleArray(name, value); return this; }
        public virtual Intent PutExtra(string name, Bundle value) { X.PutBundle(name, value); return this; }
        public virtual Intent PutExtra(string name, IParcelable value) { X.PutParcelable(name, value); return this; }
        public virtual Intent PutExtra(string name, IParcelable[] value) { X.PutParcelableArray(name, value); return this; }
        public virtual Intent PutExtra(string name, Java.IO.ISerializable value) { X.PutSerializable(name, value); return this; }
        public virtual Intent PutExtra(string name, Java.Lang.ICharSequence value) { X.PutCharSequence(name, value); return this; }
        public virtual Intent PutStringArrayListExtra(string name, IList<string> value) { X.PutStringArrayList(name, value); return this; }

        public virtual string GetStringExtra(string name) => mExtras?.GetString(name);
        public virtual bool GetBooleanExtra(string name, bool defaultValue) => mExtras == null ? defaultValue : mExtras.GetBoolean(name, defaultValue);
        public virtual int GetIntExtra(string name, int defaultValue) => mExtras == null ? defaultValue : mExtras.GetInt(name, defaultValue);
        public virtual long GetLongExtra(string name, long defaultValue) => mExtras == null ? defaultValue : mExtras.GetLong(name, defaultValue);
        public virtual float GetFloatExtra(string name, float defaultValue) => mExtras == null ? defaultValue : mExtras.GetFloat(name, defaultValue);
        public virtual double GetDoubleExtra(string name, double defaultValue) => mExtras == null ? defaultValue : mExtras.GetDouble(name, defaultValue);
        public virtual string[] GetStringArrayExtra(string name) => mExtras?.GetStringArray(name);
        public virtual int[] GetIntArrayExtra(string name) => mExtras?.GetIntArray(name);
        public virtual byte[] GetByteArrayExtra(string name) => mExtras?.GetByteArray(name);
        public virtual Bundle GetBundleExtra(string name) => mExtras?.GetBundle(name);
        public virtual Java.Lang.Object GetParcelableExtra(string name) => mExtras?.GetParcelable(name);
        public virtual IParcelable[] GetParcelableArrayExtra(string name) => mExtras?.GetParcelableArray(name);
        public virtual Java.IO.ISerializable GetSerializableExtra(string name) => mExtras?.GetSerializable(name);
        public virtual IList<string> GetStringArrayListExtra(string name) => mExtras?.GetStringArrayList(name);
        public virtual Java.Lang.ICharSequence GetCharSequenceExtra(string name) => mExtras?.GetCharSequence(name);

        public virtual ComponentName ResolveActivity(Android.Content.PM.PackageManager pm)
            => pm?.ResolveActivity(this, 0)?.ActivityInfo is Android.Content.PM.ActivityInfo ai ? new ComponentName(ai.PackageName, ai.Name) : null;

        /// <summary>
        /// The title is stored as a string, and no ClipData or permission-grant flags are copied
        /// from the target; Android's CreateChooser stores the CharSequence title and carries the
        /// target's ClipData and grant flags over to the chooser.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title)
        {
            var i = new Intent(ActionChooser);
            i.PutExtra(ExtraIntent, target);
            if (title != null)
                i.PutExtra(ExtraTitle, title);
            return i;
        }
        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title) => CreateChooser(target, title?.ToString());

        public virtual Java.Lang.Object Clone() => new Intent(this);
        public virtual Intent CloneFilter() { var i = new Intent(); i.Action = Action; i.Data = Data; i.Type = Type; i.Package = Package; i.Component = Component; i.mCategories.AddRange(mCategories); return i; }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (mCategories.Count > 0) parts.Add("cat=[" + string.Join(",", mCategories) + "]");
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (mFlags != 0) parts.Add("flg=0x" + ((int)mFlags).ToString("x"));
            if (Package != null) parts.Add("pkg=" + Package);
            if (Component != null) parts.Add("cmp=" + Component.FlattenToString());
            if (mExtras != null) parts.Add("(has extras)");
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object, IParcelable
    {
        readonly List<string> mActions = new List<string>();
        readonly List<string> mCategories = new List<string>();
        readonly List<string> mSchemes = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }
        public IntentFilter(string action, string dataType) { AddAction(action); AddDataType(dataType); }
        public IntentFilter(IntentFilter o) { if (o != null) { mActions.AddRange(o.mActions); mCategories.AddRange(o.mCategories); mSchemes.AddRange(o.mSchemes); } }
        public int Priority { get; set; }
        public void AddAction(string action) { if (action != null && !mActions.Contains(action)) mActions.Add(action); }
        public void AddCategory(string category) { if (!mCategories.Contains(category)) mCategories.Add(category); }
        public void AddDataScheme(string scheme) { if (!mSchemes.Contains(scheme)) mSchemes.Add(scheme); }
        /// <summary>
        /// The type is stored as given, with no check and no removal of duplicates; Android throws
        /// MalformedMimeTypeException for a malformed type.
        /// </summary>
        public void AddDataType(string type) { DataTypes.Add(type); }
        public List<string> DataTypes { get; } = new List<string>();
        public bool HasAction(string action) => mActions.Contains(action);
        public int CountActions() => mActions.Count;
        public string GetAction(int index) => mActions[index];
        public IReadOnlyList<string> Actions => mActions;
        /// <summary>
        /// Only the action is checked, and an intent without an action never matches; Android's
        /// IntentFilter matching also tests categories, schemes and data types, which this stub
        /// stores but never reads here.
        /// </summary>
        public bool Matches(Intent intent) => intent?.Action != null && mActions.Contains(intent.Action);
    }

    public class ClipData : Java.Lang.Object, IParcelable
    {
        public sealed class Item : Java.Lang.Object
        {
            public Item(string text) { Text = text; }
            public Item(Android.Net.Uri uri) { Uri = uri; }
            public string Text { get; }
            public Android.Net.Uri Uri { get; }
        }
        readonly List<Item> mItems = new List<Item>();
        /// <summary>
        /// mimeTypes is dropped and no ClipDescription is kept; Android stores the types in the
        /// clip's description.
        /// </summary>
        public ClipData(string label, string[] mimeTypes, Item item) { Label = label; mItems.Add(item); }
        public string Label { get; }
        public int ItemCount => mItems.Count;
        public Item GetItemAt(int index) => mItems[index];
        public void AddItem(Item item) => mItems.Add(item);
        public static ClipData NewPlainText(string label, string text) => new ClipData(label, new[] { "text/plain" }, new Item(text));
        public static ClipData NewRawUri(string label, Android.Net.Uri uri) => new ClipData(label, new[] { "text/uri-list" }, new Item(uri));
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string message) : base(message) { }
        protected ActivityNotFoundException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
