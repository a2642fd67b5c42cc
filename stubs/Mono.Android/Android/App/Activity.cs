// Stand-in for Android's Android.App.Activity (Mono.Android): a screen. The host (ActivityThread) drives its lifecycle in
// Android's order; it holds one content view (SetContentView inflates through LayoutInflater), a Window, an options
// menu, and routes results and permission answers back to itself.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    /// <summary>Where an activity is in its lifecycle (host-side view of it).</summary>
    public enum ActivityState { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextThemeWrapper
    {
        Intent mIntent;
        View mContentView;
        Window mWindow;
        IMenu mOptionsMenu;
        FragmentManager mFragmentManager;
        string mTitle;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // ---- host-side state ----
        /// <summary>The lifecycle state (set by the host).</summary>
        public ActivityState LifecycleState { get; internal set; }
        internal Activity ResultTo;            // the activity waiting for this one's result
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal ActivityInfo Info;
        internal bool Finished;
        internal bool Called;

        // ---- identity ----
        public virtual Intent Intent { get => mIntent; set => mIntent = value; }
        public Application Application => ActivityThread.Application;
        public virtual ComponentName ComponentName => new ComponentName(this, GetType());
        public virtual ComponentName CallingActivity => ResultTo == null || RequestCode < 0 ? null : ResultTo.ComponentName;
        public virtual string CallingPackage => ResultTo == null || RequestCode < 0 ? null : PackageName;
        public virtual bool IsFinishing => Finished;
        public virtual bool IsDestroyed => LifecycleState == ActivityState.Destroyed;
        /// <summary>
        /// Always false here, even inside Recreate. Android reports true while the activity is
        /// being torn down for a configuration change.
        /// </summary>
        public virtual bool IsChangingConfigurations => false;
        public virtual bool IsTaskRoot => ActivityThread.Activities.Count > 0 && ActivityThread.Activities[0] == this;
        /// <summary>
        /// A fixed task id. Android gives each task its own id.
        /// </summary>
        public virtual int TaskId => 1;
        public Activity Parent => null;

        public virtual string Title
        {
            get => mTitle ?? Info?.NonLocalizedLabel;
            set { mTitle = value; OnTitleChanged(new Java.Lang.String(value ?? ""), default(Android.Graphics.Color)); }
        }
        public Java.Lang.ICharSequence TitleFormatted { get => Title == null ? null : new Java.Lang.String(Title); set => Title = value?.ToString(); }
        public void SetTitle(int titleId) => Title = Resources.GetString(titleId);
        protected virtual void OnTitleChanged(Java.Lang.ICharSequence title, Android.Graphics.Color color) { }

        ScreenOrientation mRequestedOrientation = ScreenOrientation.Unspecified;
        public virtual ScreenOrientation RequestedOrientation
        {
            get => mRequestedOrientation;
            set { mRequestedOrientation = value; ActivityThread.OnRequestedOrientationChanged(this, value); }
        }

        // ---- window and content ----
        public virtual Window Window => mWindow ??= new Window(this);
        public virtual IWindowManager WindowManager => Window.WindowManager;
        public virtual bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);
        public virtual bool RequestWindowFeature(int featureId) => Window.RequestFeature((WindowFeatures)featureId);
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        /// <summary>The view set by SetContentView (the root of the screen's view tree).</summary>
        public View ContentView => mContentView;

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.From(this).Inflate(layoutResID, null));
        }

        public virtual void SetContentView(View view)
        {
            mContentView = view;
            Window.SetContentView(view);
            OnContentChanged();
        }

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            if (view != null && @params != null)
                view.LayoutParameters = @params;
            SetContentView(view);
        }

        public virtual void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            if (mContentView is ViewGroup g)
                g.AddView(view, @params);
            else
                SetContentView(view, @params);
        }

        public virtual void OnContentChanged() { }

        public virtual View FindViewById(int id) => mContentView == null ? null : (mContentView.Id == id ? mContentView : mContentView.FindViewById(id));

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public virtual View CurrentFocus => mContentView?.FindFocus();

        // ---- threads ----
        public void RunOnUiThread(Action action) => ActivityThread.RunOnUiThread(action);
        public void RunOnUiThread(Java.Lang.IRunnable action) => ActivityThread.RunOnUiThread(action.Run);

        // ---- navigation ----
        public override void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1, null);
        public override void StartActivity(Intent intent, Bundle options) => ActivityThread.StartActivity(this, intent, -1, options);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.StartActivity(this, intent, requestCode, null);
        public virtual void StartActivityForResult(Intent intent, int requestCode, Bundle options) => ActivityThread.StartActivity(this, intent, requestCode, options);
        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode) { lock (this) { ResultCode = resultCode; ResultData = null; } }
        public void SetResult(Result resultCode, Intent data) { lock (this) { ResultCode = resultCode; ResultData = data; } }

        public virtual void Finish() => ActivityThread.FinishActivity(this);
        public virtual void FinishAffinity() => ActivityThread.FinishAll();
        public virtual void FinishAndRemoveTask() => ActivityThread.FinishAll();
        public virtual void FinishActivity(int requestCode) => ActivityThread.FinishActivityFor(this, requestCode);
        public virtual bool MoveTaskToBack(bool nonRoot) { ActivityThread.MoveTaskToBack(); return true; }
        public virtual void Recreate() => ActivityThread.Recreate(this);
        /// <summary>
        /// Ignored, so no custom enter or exit animation plays. Android uses these animation
        /// resources for the next transition.
        /// </summary>
        public virtual void OverridePendingTransition(int enterAnim, int exitAnim) { }
        public virtual void SetFinishOnTouchOutside(bool finish) { }

        public virtual void OnBackPressed()
        {
            if (mFragmentManager != null && mFragmentManager.PopBackStackImmediate())
                return;
            Finish();
        }

        // ---- lifecycle (the host calls the Perform* methods in Android's order) ----
        protected virtual void OnCreate(Bundle savedInstanceState) { Called = true; }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { Called = true; }
        protected virtual void OnStart() { Called = true; }
        protected virtual void OnRestart() { Called = true; }
        protected virtual void OnResume() { Called = true; }
        protected virtual void OnPostResume() { Called = true; }
        protected virtual void OnPause() { Called = true; }
        protected virtual void OnStop() { Called = true; }
        protected virtual void OnDestroy() { Called = true; }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnUserLeaveHint() { }
        public virtual void OnUserInteraction() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { Called = true; }
        public virtual void OnAttachedToWindow() { }
        public virtual void OnDetachedFromWindow() { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual void OnLowMemory() { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        internal void PerformCreate(Bundle state) { OnCreate(state); FragmentManagerIfAny?.DispatchCreate(); }
        internal void PerformPostCreate(Bundle state) => OnPostCreate(state);
        internal void PerformStart() { OnStart(); FragmentManagerIfAny?.DispatchStart(); }
        internal void PerformRestart() => OnRestart();
        internal void PerformResume() { OnResume(); FragmentManagerIfAny?.DispatchResume(); }
        internal void PerformPostResume() => OnPostResume();
        internal void PerformPause() { FragmentManagerIfAny?.DispatchPause(); OnPause(); }
        internal void PerformStop() { FragmentManagerIfAny?.DispatchStop(); OnStop(); }
        internal void PerformDestroy() { FragmentManagerIfAny?.DispatchDestroy(); OnDestroy(); }
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
        internal void PerformUserLeaving() => OnUserLeaveHint();
        internal void PerformSaveInstanceState(Bundle b) => OnSaveInstanceState(b);
        internal void PerformRestoreInstanceState(Bundle b) => OnRestoreInstanceState(b);
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal void PerformConfigurationChanged(Configuration c) { OnConfigurationChanged(c); FragmentManagerIfAny?.DispatchConfigurationChanged(c); }

        /// <summary>Host entry points (public so the device and other stand-ins can reach them).</summary>
        public void DispatchActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        // ---- permissions ----
        public void RequestPermissions(string[] permissions, int requestCode) => ActivityThread.RequestPermissions(this, permissions, requestCode);
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => ActivityThread.ShouldShowRationale(permission);

        // ---- options menu ----
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnOptionsMenuClosed(IMenu menu) { }
        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) => OnOptionsItemSelected(item);
        public virtual void InvalidateOptionsMenu() => ActivityThread.InvalidateOptionsMenu(this);
        /// <summary>
        /// Both do nothing here. Android opens or closes the options menu panel.
        /// </summary>
        public virtual void OpenOptionsMenu() { }
        public virtual void CloseOptionsMenu() { }

        /// <summary>The options menu the host built (OnCreateOptionsMenu/OnPrepareOptionsMenu), or null.</summary>
        public IMenu OptionsMenu { get => mOptionsMenu; internal set => mOptionsMenu = value; }

        // ---- keys and touch ----
        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Back is acted on at key down. Android, for apps targeting API 5 or later, only
            // starts tracking at key down and calls OnBackPressed from OnKeyUp.
            if (keyCode == Keycode.Back)
            {
                OnBackPressed();
                return true;
            }
            return false;
        }
        public virtual bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyLongPress([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyMultiple([GeneratedEnum] Keycode keyCode, int repeatCount, KeyEvent e) => false;
        /// <summary>
        /// Always false, and OnKeyDown is not reached through it. Android passes the event to the
        /// window's views and then to OnKeyDown or OnKeyUp.
        /// </summary>
        public virtual bool DispatchKeyEvent(KeyEvent e) => false;
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        /// <summary>
        /// Always false, and OnTouchEvent is not reached through it. Android sends the touch to the
        /// window's view tree and then to OnTouchEvent when no view takes it.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev) => false;

        // ---- framework helpers ----
        public virtual ActionBar ActionBar => null;
        public virtual FragmentManager FragmentManager => mFragmentManager ??= new FragmentManager(this);
        internal FragmentManager FragmentManagerIfAny => mFragmentManager;
        public virtual void OnAttachFragment(Fragment fragment) { }
        /// <summary>
        /// Always null. Android builds this intent from the parent activity declared in the
        /// manifest.
        /// </summary>
        public virtual Intent ParentActivityIntent => null;
        public virtual ISharedPreferences GetPreferences(FileCreationMode mode) => GetSharedPreferences(GetType().Name, mode);
        public virtual void SetVisible(bool visible) { }
        public virtual void SetShowWhenLocked(bool showWhenLocked) { }
        public virtual void SetTurnScreenOn(bool turnScreenOn) { }
        /// <summary>
        /// Always null, so no object survives a Recreate. Android returns what
        /// OnRetainNonConfigurationInstance gave across a configuration change.
        /// </summary>
        public virtual Java.Lang.Object LastNonConfigurationInstance => null;
    }
}
