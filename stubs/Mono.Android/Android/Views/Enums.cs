// Stand-in for Android's Android.Views enums and constant classes (Mono.Android), with Android's values.
using System;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        AxisSpecified = 1,
        AxisPullBefore = 2,
        AxisPullAfter = 4,
        AxisClip = 8,
        AxisXShift = 0,
        AxisYShift = 4,
        Top = 48,
        Bottom = 80,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        FillVertical = 112,
        CenterHorizontal = 1,
        FillHorizontal = 7,
        Center = 17,
        Fill = 119,
        ClipVertical = 128,
        ClipHorizontal = 8,
        RelativeLayoutDirection = 8388608,
        HorizontalGravityMask = 7,
        VerticalGravityMask = 112,
        DisplayClipVertical = 268435456,
        DisplayClipHorizontal = 16777216,
        Start = 8388611,
        End = 8388613,
        RelativeHorizontalGravityMask = 8388615,
    }

    public static class Gravity
    {
        public static bool IsHorizontal(GravityFlags gravity) => gravity > 0 && (gravity & GravityFlags.RelativeHorizontalGravityMask) != 0;
        public static bool IsVertical(GravityFlags gravity) => gravity > 0 && (gravity & GravityFlags.VerticalGravityMask) != 0;
        /// <summary>
        /// layoutDirection is ignored: Start always becomes Left and End becomes Right, unlike
        /// Android, which maps them to Right and Left when the direction is right to left.
        /// </summary>
        public static GravityFlags GetAbsoluteGravity(GravityFlags gravity, int layoutDirection)
        {
            var g = gravity;
            if ((g & GravityFlags.RelativeLayoutDirection) != 0)
            {
                if ((g & GravityFlags.Start) == GravityFlags.Start) { g &= ~GravityFlags.Start; g |= GravityFlags.Left; }
                else if ((g & GravityFlags.End) == GravityFlags.End) { g &= ~GravityFlags.End; g |= GravityFlags.Right; }
                g &= ~GravityFlags.RelativeLayoutDirection;
            }
            return g;
        }

        /// <summary>Places a w x h box in container by gravity, writing the result to outRect.</summary>
        public static void Apply(GravityFlags gravity, int w, int h, Android.Graphics.Rect container, Android.Graphics.Rect outRect)
        {
            // Clip flags are not applied and the layout is always taken as left to right, so a box
            // larger than the container overhangs it, unlike Android, which clips the result to
            // the container when an axis clip bit is set.
            var g = GetAbsoluteGravity(gravity, 0);
            int left, top;
            switch (g & GravityFlags.HorizontalGravityMask)
            {
                case GravityFlags.CenterHorizontal: left = container.Left + (container.Width() - w) / 2; break;
                case GravityFlags.Right: left = container.Right - w; break;
                case GravityFlags.FillHorizontal: left = container.Left; w = container.Width(); break;
                default: left = container.Left; break;
            }
            switch (g & GravityFlags.VerticalGravityMask)
            {
                case GravityFlags.CenterVertical: top = container.Top + (container.Height() - h) / 2; break;
                case GravityFlags.Bottom: top = container.Bottom - h; break;
                case GravityFlags.FillVertical: top = container.Top; h = container.Height(); break;
                default: top = container.Top; break;
            }
            outRect.Set(left, top, left + w, top + h);
        }

        /// <summary>
        /// layoutDirection is dropped, so Start and End resolve as in a left-to-right layout even
        /// where Android would mirror them.
        /// </summary>
        public static void Apply(GravityFlags gravity, int w, int h, Android.Graphics.Rect container, Android.Graphics.Rect outRect, int layoutDirection)
            => Apply(gravity, w, h, container, outRect);
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        MaskState = 15,
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
        MaskAdjust = 240,
        IsForwardNavigation = 256,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        AllowLockWhileScreenOn = 1,
        DimBehind = 2,
        BlurBehind = 4,
        NotFocusable = 8,
        NotTouchable = 16,
        NotTouchModal = 32,
        TouchableWhenWaking = 64,
        KeepScreenOn = 128,
        LayoutInScreen = 256,
        LayoutNoLimits = 512,
        Fullscreen = 1024,
        ForceNotFullscreen = 2048,
        Dither = 4096,
        Secure = 8192,
        Scaled = 16384,
        IgnoreCheekPresses = 32768,
        LayoutInsetDecor = 65536,
        AltFocusableIm = 131072,
        WatchOutsideTouch = 262144,
        ShowWhenLocked = 524288,
        ShowWallpaper = 1048576,
        TurnScreenOn = 2097152,
        DismissKeyguard = 4194304,
        SplitTouch = 8388608,
        HardwareAccelerated = 16777216,
        LayoutInOverscan = 33554432,
        TranslucentStatus = 67108864,
        TranslucentNavigation = 134217728,
        LocalFocusMode = 268435456,
        LayoutAttachedInDecor = 1073741824,
        DrawsSystemBarBackgrounds = int.MinValue,
    }

    public enum WindowFeatures
    {
        OptionsPanel = 0,
        NoTitle = 1,
        Progress = 2,
        LeftIcon = 3,
        RightIcon = 4,
        IndeterminateProgress = 5,
        ContextMenu = 6,
        CustomTitle = 7,
        ActionBar = 8,
        ActionBarOverlay = 9,
        ActionModeOverlay = 10,
        SwipeToDismiss = 11,
        ContentTransitions = 12,
        ActivityTransitions = 13,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = int.MinValue,
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }

    public enum DescendantFocusability
    {
        BeforeDescendants = 131072,
        AfterDescendants = 262144,
        BlockDescendants = 393216,
    }

    public enum LayerType { None = 0, Software = 1, Hardware = 2 }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 1,
        HideNavigation = 2,
        Fullscreen = 4,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        Immersive = 2048,
        ImmersiveSticky = 4096,
        LightStatusBar = 8192,
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1,
    }

    [Flags]
    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2,
        WithText = 4,
        CollapseActionView = 8,
    }

    public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2, NoHideDescendants = 4 }

    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }

    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }

    public enum ScrollbarStyles { InsideOverlay = 0, InsideInset = 16777216, OutsideOverlay = 33554432, OutsideInset = 50331648 }

    public enum OverScrollMode { Always = 0, IfContentScrolls = 1, Never = 2 }

    public enum FeedbackConstants { LongPress = 0, VirtualKey = 1, KeyboardTap = 3, ClockTick = 4, ContextClick = 6 }

    [Flags]
    public enum FeedbackFlags { IgnoreViewSetting = 1, IgnoreGlobalSetting = 2 }

    public enum WindowManagerTypes
    {
        BaseApplication = 1,
        Application = 2,
        ApplicationStarting = 3,
        ApplicationPanel = 1000,
        ApplicationSubPanel = 1002,
        SystemAlert = 2003,
        Toast = 2005,
        SystemOverlay = 2006,
        ApplicationOverlay = 2038,
    }

    public static class Menu
    {
        public const int None = 0;
        public const int First = 1;
        public const int CategoryContainer = 65536;
        public const int CategorySystem = 131072;
        public const int CategorySecondary = 196608;
        public const int CategoryAlternative = 262144;
        public const int FlagAppendToGroup = 1;
        public const int FlagPerformNoClose = 1;
        public const int FlagAlwaysPerformClose = 2;
        public const int SupportedModifiersMask = 69647;
    }

    public enum MenuPerformFlags { None = 0, PerformNoClose = 1, AlwaysPerformClose = 2 }

    public enum MenuAppendFlags { None = 0, AppendToGroup = 1 }

    public enum MenuCategory { Container = 65536, System = 131072, Secondary = 196608, Alternative = 262144 }

    public enum DragAction { Started = 1, Location = 2, Drop = 3, Ended = 4, Entered = 5, Exited = 6 }
}
