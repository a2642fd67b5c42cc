// Stand-in for Android's Android.Views.InputMethods (Mono.Android): the InputMethodManager records whether the soft
// keyboard is shown and for which view (the device screen shows it); EditorInfo, IInputConnection and the flags.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    [Flags]
    public enum ShowFlags { Implicit = 1, Forced = 2 }

    [Flags]
    public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }

    public enum ImeAction
    {
        ImeNull = 0,
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
        ImeMaskAction = 255,
    }

    [Flags]
    public enum ImeFlags
    {
        None = 0,
        NoPersonalizedLearning = 16777216,
        NoFullscreen = 33554432,
        NavigatePrevious = 67108864,
        NavigateNext = 134217728,
        NoExtractUi = 268435456,
        NoAccessoryAction = 536870912,
        NoEnterAction = 1073741824,
        ForceAscii = int.MinValue,
    }

    [Register("android/view/inputmethod/EditorInfo", DoNotGenerateAcw = true)]
    public class EditorInfo : Java.Lang.Object
    {
        public Android.Text.InputTypes InputType;
        public ImeFlags ImeOptions;
        public string PrivateImeOptions;
        public Java.Lang.ICharSequence ActionLabel;
        public int ActionId;
        public int InitialSelStart;
        public int InitialSelEnd;
        public string FieldName;
        public string PackageName;
        public Java.Lang.ICharSequence HintText;
    }

    public interface IInputConnection : IJavaObject
    {
        bool CommitText(Java.Lang.ICharSequence text, int newCursorPosition);
        bool DeleteSurroundingText(int beforeLength, int afterLength);
        bool SendKeyEvent(KeyEvent e);
        bool PerformEditorAction(ImeAction editorAction);
        bool FinishComposingText();
    }

    [Register("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed class InputMethodManager : Java.Lang.Object
    {
        static readonly object sLock = new object();
        static InputMethodManager sDefault;
        static View sTarget;
        static bool sShown;

        internal InputMethodManager() { }

        /// <summary>The device's one input method manager (what GetSystemService(InputMethodService) returns).</summary>
        public static InputMethodManager Default { get { lock (sLock) return sDefault ??= new InputMethodManager(); } }

        /// <summary>True while the soft keyboard is up.</summary>
        public static bool IsKeyboardShown { get { lock (sLock) return sShown; } }

        /// <summary>The view the keyboard types into (null when hidden).</summary>
        public static View KeyboardTarget { get { lock (sLock) return sShown ? sTarget : null; } }

        /// <summary>Raised when the keyboard is shown or hidden.</summary>
        public static event EventHandler KeyboardChanged;

        static void Set(bool shown, View target)
        {
            bool changed;
            lock (sLock)
            {
                changed = sShown != shown || sTarget != target;
                sShown = shown;
                sTarget = shown ? target : null;
            }
            if (changed) KeyboardChanged?.Invoke(null, EventArgs.Empty);
        }

        internal static void OnViewLostFocus(View v)
        {
            lock (sLock)
                if (sTarget == v && !v.IsAttachedToWindow) { sTarget = null; sShown = false; }
        }

        public bool ShowSoftInput(View view, ShowFlags flags) => ShowSoftInput(view, (int)flags);
        public bool ShowSoftInput(View view, ShowSoftInputFlags flags) => ShowSoftInput(view, (int)flags);
        public bool ShowSoftInput(View view, int flags)
        {
            if (view == null || !view.IsAttachedToWindow) return false;
            if (!view.IsFocused && !view.RequestFocus()) return false;
            Set(true, view);
            return true;
        }
        /// <summary>
        /// Hides the keyboard for any non-null token, and the flags are ignored; Android hides it
        /// only when the token belongs to the window of the view being served.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            if (windowToken == null) return false;
            bool was;
            lock (sLock) was = sShown;
            Set(false, null);
            return was;
        }
        public bool HideSoftInputFromWindow(IBinder windowToken, int flags) => HideSoftInputFromWindow(windowToken, (HideSoftInputFlags)flags);

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
            bool shown;
            lock (sLock) shown = sShown;
            View focus = null;
            try { focus = Android.App.ActivityThread.CurrentActivity?.CurrentFocus; } catch (System.Exception) { }
            Set(!shown, shown ? null : focus);
        }
        public void ToggleSoftInput(int showFlags, int hideFlags) => ToggleSoftInput((ShowFlags)showFlags, (HideSoftInputFlags)hideFlags);
        public void ToggleSoftInputFromWindow(IBinder windowToken, ShowFlags showFlags, HideSoftInputFlags hideFlags) => ToggleSoftInput(showFlags, hideFlags);

        public bool IsActive { get { lock (sLock) return sShown; } }
        public bool IsActiveFor(View view) { lock (sLock) return sShown && sTarget == view; }
        public bool IsAcceptingText { get { lock (sLock) return sShown && sTarget != null && sTarget.OnCheckIsTextEditor(); } }
        /// <summary>
        /// Fixed false; Android reports whether the input method is in fullscreen mode.
        /// </summary>
        public bool IsFullscreenMode => false;
        /// <summary>
        /// Empty here; Android restarts the input connection for the view.
        /// </summary>
        public void RestartInput(View view) { }
        public void ShowSoftInputFromInputMethod(IBinder token, ShowFlags flags) { }
        public void HideSoftInputFromInputMethod(IBinder token, HideSoftInputFlags flags) => Set(false, null);
        public void UpdateSelection(View view, int selStart, int selEnd, int candidatesStart, int candidatesEnd) { }
        public void ShowInputMethodPicker() { }
    }
}
