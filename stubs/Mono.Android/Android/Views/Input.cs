// Stand-in for Android's Android.Views MotionEvent, KeyEvent, Keycode and friends (Mono.Android): plain event
// records. MotionEvent carries one pointer (the device's finger) with its history; KeyEvent a key code and action.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
    /// <summary>
    /// Always one pointer here, so multi-touch cannot be represented; Android reports every finger
    /// that is down.
    /// </summary>
    [Flags]
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        HoverMove = 7,
        Scroll = 8,
        HoverEnter = 9,
        HoverExit = 10,
        ButtonPress = 11,
        ButtonRelease = 12,
        Mask = 255,
        PointerIndexMask = 65280,
        PointerIndexShift = 8,
        Pointer1Down = 5,
        Pointer2Down = 261,
        Pointer3Down = 517,
        Pointer1Up = 6,
        Pointer2Up = 262,
        Pointer3Up = 518,
    }

    [Flags]
    public enum MetaKeyStates
    {
        None = 0,
        ShiftOn = 1,
        AltOn = 2,
        SymOn = 4,
        FunctionOn = 8,
        AltLeftOn = 16,
        AltRightOn = 32,
        ShiftLeftOn = 64,
        ShiftRightOn = 128,
        CtrlOn = 4096,
        CtrlLeftOn = 8192,
        CtrlRightOn = 16384,
        MetaOn = 65536,
        CapsLockOn = 1048576,
        NumLockOn = 2097152,
    }

    [Flags]
    public enum Edge { Top = 1, Bottom = 2, Left = 4, Right = 8 }

    public enum MotionEventToolType { Unknown = 0, Finger = 1, Stylus = 2, Mouse = 3, Eraser = 4 }

    [Flags]
    public enum InputSourceType { Unknown = 0, Keyboard = 257, Dpad = 513, Touchscreen = 4098, Mouse = 8194, Stylus = 16386 }

    [Register("android/view/InputEvent", DoNotGenerateAcw = true)]
    public abstract class InputEvent : Java.Lang.Object
    {
        public abstract long EventTime { get; }
        public virtual InputSourceType Source { get; set; }
        /// <summary>
        /// Always 0 here; Android reports the id of the device that produced the event, and the
        /// deviceId argument of the KeyEvent constructor is dropped.
        /// </summary>
        public virtual int DeviceId => 0;
    }

    [Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed class MotionEvent : InputEvent
    {
        MotionEventActions mAction;
        float mX, mY, mRawDX, mRawDY;
        long mDownTime, mEventTime;
        readonly List<(float X, float Y, long T)> mHistory = new List<(float, float, long)>();

        MotionEvent() { }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
            => new MotionEvent { mDownTime = downTime, mEventTime = eventTime, mAction = action, mX = x, mY = y, MetaState = metaState, Source = InputSourceType.Touchscreen };

        public static MotionEvent Obtain(long downTime, long eventTime, int action, float x, float y, int metaState)
            => Obtain(downTime, eventTime, (MotionEventActions)action, x, y, (MetaKeyStates)metaState);

        public static MotionEvent Obtain(MotionEvent other)
        {
            var e = new MotionEvent
            {
                mAction = other.mAction, mX = other.mX, mY = other.mY, mRawDX = other.mRawDX, mRawDY = other.mRawDY,
                mDownTime = other.mDownTime, mEventTime = other.mEventTime, MetaState = other.MetaState, Source = other.Source,
            };
            e.mHistory.AddRange(other.mHistory);
            return e;
        }

        public static MotionEvent ObtainNoHistory(MotionEvent other)
        {
            var e = Obtain(other);
            e.mHistory.Clear();
            return e;
        }

        internal MotionEvent CopyWithOffset(float dx, float dy)
        {
            var e = Obtain(this);
            e.OffsetLocation(dx, dy);
            return e;
        }

        internal MotionEvent CopyWithAction(MotionEventActions action)
        {
            var e = Obtain(this);
            e.mAction = action;
            return e;
        }

        /// <summary>Adds an earlier point to this move event's history (the device's finger path between events).</summary>
        public void AddBatch(long eventTime, float x, float y, float pressure, float size, MetaKeyStates metaState)
        {
            // Only position and time go into the history; pressure, size and metaState are
            // ignored, whereas Android keeps them for each historical sample.
            mHistory.Add((mX, mY, mEventTime));
            mX = x; mY = y; mEventTime = eventTime;
        }

        public MotionEventActions Action { get => mAction; set => mAction = value; }
        public MotionEventActions ActionMasked => mAction & MotionEventActions.Mask;
        public int ActionIndex => ((int)mAction & (int)MotionEventActions.PointerIndexMask) >> 8;
        public MetaKeyStates MetaState { get; private set; }
        public int Flags { get; set; }
        public Edge EdgeFlags { get; set; }
        public override long EventTime => mEventTime;
        public long DownTime => mDownTime;
        public int PointerCount => 1;
        public int HistorySize => mHistory.Count;
        public float Pressure => 1f;
        public float Size => 0.1f;
        public float Orientation => 0f;
        public float TouchMajor => 10f;
        public float TouchMinor => 10f;
        public int ButtonState => 0;

        public float GetX() => mX;
        public float GetY() => mY;
        public float GetX(int pointerIndex) => CheckPointer(pointerIndex) ? mX : 0;
        public float GetY(int pointerIndex) => CheckPointer(pointerIndex) ? mY : 0;
        public float X => mX;
        public float Y => mY;
        public float RawX => mX + mRawDX;
        public float RawY => mY + mRawDY;
        public float GetRawX(int pointerIndex) => RawX;
        public float GetRawY(int pointerIndex) => RawY;
        public float GetPressure() => 1f;
        public float GetPressure(int pointerIndex) => 1f;
        public float GetSize() => 0.1f;
        public float GetSize(int pointerIndex) => 0.1f;
        public int GetPointerId(int pointerIndex) => CheckPointer(pointerIndex) ? 0 : -1;
        public int FindPointerIndex(int pointerId) => pointerId == 0 ? 0 : -1;
        public MotionEventToolType GetToolType(int pointerIndex) => MotionEventToolType.Finger;
        /// <summary>
        /// An out-of-range pos throws the List indexer's ArgumentOutOfRangeException here, where
        /// Android throws IllegalArgumentException.
        /// </summary>
        public float GetHistoricalX(int pos) => mHistory[pos].X;
        public float GetHistoricalY(int pos) => mHistory[pos].Y;
        public float GetHistoricalX(int pointerIndex, int pos) => mHistory[pos].X;
        public float GetHistoricalY(int pointerIndex, int pos) => mHistory[pos].Y;
        public long GetHistoricalEventTime(int pos) => mHistory[pos].T;
        public float GetHistoricalPressure(int pos) => 1f;
        /// <summary>
        /// Only axis 0 (X) and axis 1 (Y) are answered, and any other axis gives 0; Android returns
        /// the real value of each axis.
        /// </summary>
        public float GetAxisValue(int axis) => axis == 0 ? mX : axis == 1 ? mY : 0;

        bool CheckPointer(int i)
        {
            if (i != 0) throw new Java.Lang.IllegalArgumentException("pointerIndex out of range");
            return true;
        }

        public void OffsetLocation(float deltaX, float deltaY)
        {
            mX += deltaX; mY += deltaY;
            mRawDX -= deltaX; mRawDY -= deltaY;
            for (int i = 0; i < mHistory.Count; i++) mHistory[i] = (mHistory[i].X + deltaX, mHistory[i].Y + deltaY, mHistory[i].T);
        }

        public void SetLocation(float x, float y) => OffsetLocation(x - mX, y - mY);

        /// <summary>Sets the screen position (RawX/RawY) while keeping the view-relative X/Y.</summary>
        public void SetRaw(float rawX, float rawY) { mRawDX = rawX - mX; mRawDY = rawY - mY; }

        public void Transform(Android.Graphics.Matrix matrix)
        {
            var pts = new[] { mX, mY };
            matrix.MapPoints(pts);
            SetLocation(pts[0], pts[1]);
        }

        /// <summary>
        /// Does nothing here; in Android the event goes back to a shared pool and must not be used
        /// afterwards.
        /// </summary>
        public void Recycle() { }

        public static string ActionToString(MotionEventActions action) => "ACTION_" + (action & MotionEventActions.Mask).ToString().ToUpperInvariant();

        public override string ToString()
            => "MotionEvent { action=" + ActionToString(mAction) + ", x=" + mX.ToString(System.Globalization.CultureInfo.InvariantCulture)
               + ", y=" + mY.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", eventTime=" + mEventTime + " }";
    }

    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

    [Flags]
    public enum KeyEventFlags { WokeHere = 1, SoftKeyboard = 2, KeepTouchMode = 4, FromSystem = 8, EditorAction = 16, Canceled = 32, VirtualHardKey = 64, LongPress = 128, CanceledLongPress = 256, Tracking = 512, Fallback = 1024 }

    public enum Keycode
    {
        Unknown = 0, SoftLeft = 1, SoftRight = 2, Home = 3, Back = 4, Call = 5, Endcall = 6,
        Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
        Star = 17, Pound = 18, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, DpadCenter = 23,
        VolumeUp = 24, VolumeDown = 25, Power = 26, Camera = 27, Clear = 28,
        A = 29, B = 30, C = 31, D = 32, E = 33, F = 34, G = 35, H = 36, I = 37, J = 38, K = 39, L = 40, M = 41, N = 42,
        O = 43, P = 44, Q = 45, R = 46, S = 47, T = 48, U = 49, V = 50, W = 51, X = 52, Y = 53, Z = 54,
        Comma = 55, Period = 56, AltLeft = 57, AltRight = 58, ShiftLeft = 59, ShiftRight = 60, Tab = 61, Space = 62,
        Sym = 63, Explorer = 64, Envelope = 65, Enter = 66, Del = 67, Grave = 68, Minus = 69, Equals = 70,
        LeftBracket = 71, RightBracket = 72, Backslash = 73, Semicolon = 74, Apostrophe = 75, Slash = 76, At = 77,
        Num = 78, Headsethook = 79, Focus = 80, Plus = 81, Menu = 82, Notification = 83, Search = 84,
        MediaPlayPause = 85, MediaStop = 86, MediaNext = 87, MediaPrevious = 88, MediaRewind = 89, MediaFastForward = 90,
        Mute = 91, PageUp = 92, PageDown = 93, Escape = 111, ForwardDel = 112, CtrlLeft = 113, CtrlRight = 114,
        CapsLock = 115, MoveHome = 122, MoveEnd = 123, Insert = 124, Forward = 125,
        F1 = 131, F2 = 132, F3 = 133, F4 = 134, F5 = 135, F6 = 136, F7 = 137, F8 = 138, F9 = 139, F10 = 140, F11 = 141, F12 = 142,
        NumLock = 143, Numpad0 = 144, Numpad1 = 145, Numpad2 = 146, Numpad3 = 147, Numpad4 = 148, Numpad5 = 149,
        Numpad6 = 150, Numpad7 = 151, Numpad8 = 152, Numpad9 = 153, NumpadEnter = 160, VolumeMute = 164, AppSwitch = 187,
    }

    [Register("android/view/KeyEvent", DoNotGenerateAcw = true)]
    public class KeyEvent : InputEvent
    {
        public interface ICallback : IJavaObject
        {
            bool OnKeyDown(Keycode keyCode, KeyEvent e);
            bool OnKeyLongPress(Keycode keyCode, KeyEvent e);
            bool OnKeyMultiple(Keycode keyCode, int count, KeyEvent e);
            bool OnKeyUp(Keycode keyCode, KeyEvent e);
        }

        readonly long mEventTime;

        public KeyEvent(KeyEventActions action, Keycode code) : this(Android.OS.SystemClock.UptimeMillis(), Android.OS.SystemClock.UptimeMillis(), action, code, 0) { }
        public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat)
            : this(downTime, eventTime, action, code, repeat, 0) { }
        public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat, MetaKeyStates metaState)
        {
            DownTime = downTime; mEventTime = eventTime; Action = action; KeyCode = code; RepeatCount = repeat; MetaState = metaState;
            Source = InputSourceType.Keyboard;
        }
        public KeyEvent(long time, string characters, int deviceId, KeyEventFlags flags)
        {
            DownTime = mEventTime = time; Action = KeyEventActions.Multiple; KeyCode = Keycode.Unknown; Characters = characters; Flags = flags;
        }
        public KeyEvent(KeyEvent origEvent)
        {
            DownTime = origEvent.DownTime; mEventTime = origEvent.mEventTime; Action = origEvent.Action; KeyCode = origEvent.KeyCode;
            RepeatCount = origEvent.RepeatCount; MetaState = origEvent.MetaState; Characters = origEvent.Characters; Flags = origEvent.Flags;
        }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public int RepeatCount { get; }
        public MetaKeyStates MetaState { get; }
        public KeyEventFlags Flags { get; }
        public long DownTime { get; }
        public override long EventTime => mEventTime;
        public string Characters { get; }
        public int ScanCode => 0;
        public bool IsShiftPressed => (MetaState & MetaKeyStates.ShiftOn) != 0;
        public bool IsAltPressed => (MetaState & MetaKeyStates.AltOn) != 0;
        public bool IsCtrlPressed => (MetaState & MetaKeyStates.CtrlOn) != 0;
        public bool IsCanceled => (Flags & KeyEventFlags.Canceled) != 0;
        public bool IsLongPress => (Flags & KeyEventFlags.LongPress) != 0;
        public bool IsTracking => (Flags & KeyEventFlags.Tracking) != 0;
        public bool IsPrintingKey => UnicodeChar != 0;
        /// <summary>
        /// Empty, so IsTracking stays false; in Android this sets a flag that lets the dispatcher
        /// track the key.
        /// </summary>
        public void StartTracking() { }

        public int UnicodeChar
        {
            get
            {
                var k = KeyCode;
                if (k >= Keycode.A && k <= Keycode.Z) return (IsShiftPressed ? 'A' : 'a') + (k - Keycode.A);
                if (k >= Keycode.Num0 && k <= Keycode.Num9) return '0' + (k - Keycode.Num0);
                if (k >= Keycode.Numpad0 && k <= Keycode.Numpad9) return '0' + (k - Keycode.Numpad0);
                switch (k)
                {
                    case Keycode.Space: return ' ';
                    case Keycode.Period: return '.';
                    case Keycode.Comma: return ',';
                    case Keycode.Minus: return '-';
                    case Keycode.Plus: return '+';
                    case Keycode.At: return '@';
                    case Keycode.Slash: return '/';
                    case Keycode.Enter: return '\n';
                    case Keycode.Tab: return '\t';
                    default: return 0;
                }
            }
        }
        /// <summary>
        /// The metaState argument is ignored here and the event's own Shift state is used instead;
        /// Android maps the key through its full character map with the given meta state.
        /// </summary>
        public int GetUnicodeChar(MetaKeyStates metaState) => UnicodeChar;
        /// <summary>
        /// Lowercase for letters unless Shift is on; in Android the display label of a letter key
        /// is the uppercase letter.
        /// </summary>
        public char DisplayLabel => (char)UnicodeChar;
        public char Number => (char)UnicodeChar;

        public static bool IsModifierKey(Keycode keyCode)
            => keyCode == Keycode.ShiftLeft || keyCode == Keycode.ShiftRight || keyCode == Keycode.AltLeft || keyCode == Keycode.AltRight
               || keyCode == Keycode.CtrlLeft || keyCode == Keycode.CtrlRight || keyCode == Keycode.Sym;
        public static string KeyCodeToString(Keycode keyCode) => "KEYCODE_" + keyCode.ToString().ToUpperInvariant();
        public static int MaxKeyCode => 288;

        /// <summary>
        /// Only the times, action, key code, repeat count and meta state carry over, so Flags and
        /// Characters are lost; Android copies the whole event and changes only the action.
        /// </summary>
        public static KeyEvent ChangeAction(KeyEvent e, KeyEventActions action)
            => new KeyEvent(e.DownTime, e.EventTime, action, e.KeyCode, e.RepeatCount, e.MetaState);

        public bool Dispatch(ICallback receiver)
        {
            switch (Action)
            {
                case KeyEventActions.Down: return receiver.OnKeyDown(KeyCode, this);
                case KeyEventActions.Up: return receiver.OnKeyUp(KeyCode, this);
                default: return receiver.OnKeyMultiple(KeyCode, RepeatCount, this);
            }
        }

        public override string ToString() => "KeyEvent { action=ACTION_" + Action.ToString().ToUpperInvariant() + ", keyCode=" + KeyCodeToString(KeyCode) + " }";
    }
}
