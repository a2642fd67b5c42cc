// Stand-in for Android's Android.Views.Animations (Mono.Android): view animations (alpha, rotate, scale, translate,
// sets), interpolators, Transformation, AnimationUtils and LayoutAnimationController. As on Android, a view animation
// changes only how the view is drawn, not its properties: here it keeps its timing for real (AnimationStart when it
// starts, AnimationEnd after StartOffset + Duration x repeats on the main looper) and can report its transformation.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }

    [Register("android/view/animation/BaseInterpolator", DoNotGenerateAcw = true)]
    public abstract class BaseInterpolator : Java.Lang.Object, IInterpolator
    {
        public abstract float GetInterpolation(float input);
    }

    public class LinearInterpolator : BaseInterpolator
    {
        public LinearInterpolator() { }
        public LinearInterpolator(Context context, Android.Util.IAttributeSet attrs) { }
        public override float GetInterpolation(float input) => input;
    }

    public class AccelerateInterpolator : BaseInterpolator
    {
        readonly float mFactor;
        public AccelerateInterpolator() : this(1f) { }
        public AccelerateInterpolator(float factor) { mFactor = factor; }
        public override float GetInterpolation(float input) => mFactor == 1f ? input * input : (float)Math.Pow(input, 2 * mFactor);
    }

    public class DecelerateInterpolator : BaseInterpolator
    {
        readonly float mFactor;
        public DecelerateInterpolator() : this(1f) { }
        public DecelerateInterpolator(float factor) { mFactor = factor; }
        public override float GetInterpolation(float input) => mFactor == 1f ? 1f - (1f - input) * (1f - input) : (float)(1f - Math.Pow(1f - input, 2 * mFactor));
    }

    public class AccelerateDecelerateInterpolator : BaseInterpolator
    {
        public override float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0) + 0.5f;
    }

    public class OvershootInterpolator : BaseInterpolator
    {
        readonly float mTension;
        public OvershootInterpolator() : this(2f) { }
        public OvershootInterpolator(float tension) { mTension = tension; }
        public override float GetInterpolation(float t) { t -= 1f; return t * t * ((mTension + 1) * t + mTension) + 1f; }
    }

    public class AnticipateInterpolator : BaseInterpolator
    {
        readonly float mTension;
        public AnticipateInterpolator() : this(2f) { }
        public AnticipateInterpolator(float tension) { mTension = tension; }
        public override float GetInterpolation(float t) => t * t * ((mTension + 1) * t - mTension);
    }

    public class BounceInterpolator : BaseInterpolator
    {
        static float Bounce(float t) => t * t * 8f;
        public override float GetInterpolation(float t)
        {
            t *= 1.1226f;
            if (t < 0.3535f) return Bounce(t);
            if (t < 0.7408f) return Bounce(t - 0.54719f) + 0.7f;
            if (t < 0.9644f) return Bounce(t - 0.8526f) + 0.9f;
            return Bounce(t - 1.0435f) + 0.95f;
        }
    }

    public class CycleInterpolator : BaseInterpolator
    {
        readonly float mCycles;
        public CycleInterpolator(float cycles) { mCycles = cycles; }
        public override float GetInterpolation(float input) => (float)Math.Sin(2 * mCycles * Math.PI * input);
    }

    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    public enum RepeatMode { Restart = 1, Reverse = 2 }

    public enum ZAdjustment { Normal = 0, Top = 1, Bottom = -1 }

    [Flags]
    public enum TransformationType { Identity = 0, Alpha = 1, Matrix = 2, Both = 3 }

    [Register("android/view/animation/Transformation", DoNotGenerateAcw = true)]
    public class Transformation : Java.Lang.Object
    {
        public float Alpha { get; set; } = 1f;
        public Android.Graphics.Matrix Matrix { get; } = new Android.Graphics.Matrix();
        public TransformationType TransformationType { get; set; } = TransformationType.Both;
        /// <summary>
        /// Unlike Android, whose clear also resets the transformation type to both, this stub
        /// leaves TransformationType as it was.
        /// </summary>
        public void Clear() { Alpha = 1f; Matrix.Reset(); }
        public void Set(Transformation t) { Alpha = t.Alpha; Matrix.Set(t.Matrix); TransformationType = t.TransformationType; }
        public void Compose(Transformation t) { Alpha *= t.Alpha; Matrix.PreConcat(t.Matrix); }
    }

    [Register("android/view/animation/Animation", DoNotGenerateAcw = true)]
    public abstract class Animation : Java.Lang.Object
    {
        public interface IAnimationListener : IJavaObject
        {
            void OnAnimationEnd(Animation animation);
            void OnAnimationRepeat(Animation animation);
            void OnAnimationStart(Animation animation);
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }

        public class AnimationRepeatEventArgs : EventArgs
        {
            public AnimationRepeatEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }

        public const int Infinite = -1;
        public const int Absolute = 0;
        public const int RelativeToSelf = 1;
        public const int RelativeToParent = 2;
        public const int StartOnFirstFrame = -1;

        IAnimationListener mListener;
        long mStartTime = -1;
        bool mStarted, mEnded;
        int mGeneration;
        Android.Views.View mView;

        protected Animation() { }
        /// <summary>
        /// The attribute set is ignored in this stub, so the attribute constructors of the
        /// subclasses start from fixed values (alpha 1 to 1, rotation 0 to 0, an empty set), unlike
        /// Android, which reads android: attributes such as fromAlpha or duration from it.
        /// </summary>
        protected Animation(Context context, Android.Util.IAttributeSet attrs) { }

        public long Duration { get; set; }
        public long StartOffset { get; set; }
        public bool FillAfter { get; set; }
        public bool FillBefore { get; set; } = true;
        public bool FillEnabled { get; set; }
        public int RepeatCount { get; set; }
        public RepeatMode RepeatMode { get; set; } = RepeatMode.Restart;
        public ZAdjustment ZAdjustment { get; set; }
        public bool DetachWallpaper { get; set; }
        public int BackgroundColor { get; set; }
        public IInterpolator Interpolator { get; set; }
        public void SetInterpolator(IInterpolator i) => Interpolator = i;
        /// <summary>
        /// The resource id is ignored here: the interpolator always becomes an
        /// AccelerateDecelerateInterpolator, whereas Android loads the interpolator that the
        /// resource names.
        /// </summary>
        public void SetInterpolator(Context context, int resID) => Interpolator = new AccelerateDecelerateInterpolator();
        public long StartTime { get => mStartTime; set { mStartTime = value; mStarted = false; mEnded = false; } }
        public bool HasStarted => mStarted;
        public bool HasEnded => mEnded;
        public bool IsInitialized { get; private set; }
        public virtual bool WillChangeBounds() => true;
        public virtual bool WillChangeTransformationMatrix() => true;
        public virtual long ComputeDurationHint() => (StartOffset + Duration) * (RepeatCount + 1);
        public void ScaleCurrentDuration(float scale) { Duration = (long)(Duration * scale); StartOffset = (long)(StartOffset * scale); }

        protected int Width { get; private set; }
        protected int Height { get; private set; }
        protected int ParentWidth { get; private set; }
        protected int ParentHeight { get; private set; }

        public virtual void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
            Width = width; Height = height; ParentWidth = parentWidth; ParentHeight = parentHeight;
            IsInitialized = true;
        }

        protected float ResolveSize(Dimension type, float value, int size, int parentSize)
        {
            switch (type)
            {
                case Dimension.RelativeToSelf: return size * value;
                case Dimension.RelativeToParent: return parentSize * value;
                default: return value;
            }
        }

        public void SetAnimationListener(IAnimationListener listener) => mListener = listener;
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;

        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }

        /// <summary>The transformation at the given uptime (ms); false once the animation is over.</summary>
        public bool GetTransformation(long currentTime, Transformation outTransformation)
        {
            if (mStartTime == -1) mStartTime = currentTime;
            var elapsed = currentTime - mStartTime - StartOffset;
            float normalized = Duration == 0 ? (elapsed < 0 ? 0 : 1) : elapsed / (float)Duration;
            bool more = true;
            if (RepeatCount != Infinite && normalized >= RepeatCount + 1) { normalized = 1; more = false; }
            else if (normalized > 1)
            {
                var iteration = (int)normalized;
                normalized -= iteration;
                if (RepeatMode == RepeatMode.Reverse && iteration % 2 == 1) normalized = 1 - normalized;
            }
            normalized = Math.Clamp(normalized, 0f, 1f);
            var interpolated = (Interpolator ?? new AccelerateDecelerateInterpolator()).GetInterpolation(normalized);
            outTransformation.Clear();
            ApplyTransformation(interpolated, outTransformation);
            return more;
        }

        /// <summary>The transformation now (for the device's screen), or null if not running / not filling after.</summary>
        public Transformation CurrentTransformation
        {
            get
            {
                if (!mStarted && !(mEnded && FillAfter)) return null;
                var t = new Transformation();
                GetTransformation(SystemClock.UptimeMillis(), t);
                return t;
            }
        }

        public void Start() => StartTime = StartOnFirstFrame;
        public void StartNow() => StartTime = SystemClock.UptimeMillis();
        public virtual void Reset() { mStarted = false; mEnded = false; mStartTime = -1; mGeneration++; }

        public void Cancel()
        {
            if (mStarted && !mEnded)
            {
                mEnded = true;
                mStarted = false;
                mGeneration++;
                FireEnd();
            }
            mStartTime = long.MinValue;
        }

        internal void StartOn(Android.Views.View view)
        {
            mView = view;
            mGeneration++;
            mStarted = false;
            mEnded = false;
            if (!IsInitialized)
            {
                var p = view.Parent as Android.Views.View;
                Initialize(view.Width, view.Height, p?.Width ?? 0, p?.Height ?? 0);
            }
            var gen = mGeneration;
            var handler = new Handler(Looper.MainLooper);
            handler.Post(() =>
            {
                if (gen != mGeneration) return;
                mStartTime = SystemClock.UptimeMillis();
                mStarted = true;
                mListener?.OnAnimationStart(this);
                AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
                // With RepeatCount set to Infinite, no repeat or end event is ever posted, unlike
                // Android, which reports OnAnimationRepeat on each cycle while the view keeps
                // drawing.
                if (RepeatCount == Infinite) return;   // runs until cancelled; no endless frames
                var total = StartOffset + Duration * (RepeatCount + 1);
                for (int r = 1; r <= RepeatCount; r++)
                {
                    var at = StartOffset + Duration * r;
                    handler.PostDelayed(() =>
                    {
                        if (gen != mGeneration) return;
                        mListener?.OnAnimationRepeat(this);
                        AnimationRepeat?.Invoke(this, new AnimationRepeatEventArgs(this));
                    }, at);
                }
                handler.PostDelayed(() =>
                {
                    if (gen != mGeneration) return;
                    mEnded = true;
                    mStarted = false;
                    FireEnd();
                }, total);
            });
        }

        void FireEnd()
        {
            mListener?.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
            mView?.AnimationEnded(this);
        }
    }

    [Register("android/view/animation/AlphaAnimation", DoNotGenerateAcw = true)]
    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { FromAlpha = fromAlpha; ToAlpha = toAlpha; }
        public AlphaAnimation(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { FromAlpha = ToAlpha = 1f; }
        public float FromAlpha { get; }
        public float ToAlpha { get; }
        public override bool WillChangeBounds() => false;
        public override bool WillChangeTransformationMatrix() => false;
        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            => t.Alpha = FromAlpha + (ToAlpha - FromAlpha) * interpolatedTime;
    }

    [Register("android/view/animation/RotateAnimation", DoNotGenerateAcw = true)]
    public class RotateAnimation : Animation
    {
        readonly Dimension mPivotXType = Dimension.Absolute, mPivotYType = Dimension.Absolute;
        readonly float mPivotXValue, mPivotYValue;
        float mPivotX, mPivotY;

        public RotateAnimation(float fromDegrees, float toDegrees) { FromDegrees = fromDegrees; ToDegrees = toDegrees; }
        public RotateAnimation(float fromDegrees, float toDegrees, float pivotX, float pivotY) : this(fromDegrees, toDegrees)
        { mPivotXValue = mPivotX = pivotX; mPivotYValue = mPivotY = pivotY; }
        public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
            : this(fromDegrees, toDegrees)
        { mPivotXType = pivotXType; mPivotXValue = pivotXValue; mPivotYType = pivotYType; mPivotYValue = pivotYValue; }
        public RotateAnimation(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }

        public float FromDegrees { get; }
        public float ToDegrees { get; }

        public override void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
            base.Initialize(width, height, parentWidth, parentHeight);
            mPivotX = ResolveSize(mPivotXType, mPivotXValue, width, parentWidth);
            mPivotY = ResolveSize(mPivotYType, mPivotYValue, height, parentHeight);
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            => t.Matrix.SetRotate(FromDegrees + (ToDegrees - FromDegrees) * interpolatedTime, mPivotX, mPivotY);
    }

    [Register("android/view/animation/ScaleAnimation", DoNotGenerateAcw = true)]
    public class ScaleAnimation : Animation
    {
        readonly float mFromX, mToX, mFromY, mToY, mPivotXValue, mPivotYValue;
        readonly Dimension mPivotXType, mPivotYType;
        float mPivotX, mPivotY;

        public ScaleAnimation(float fromX, float toX, float fromY, float toY) { mFromX = fromX; mToX = toX; mFromY = fromY; mToY = toY; }
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, float pivotX, float pivotY) : this(fromX, toX, fromY, toY)
        { mPivotXValue = mPivotX = pivotX; mPivotYValue = mPivotY = pivotY; }
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
            : this(fromX, toX, fromY, toY)
        { mPivotXType = pivotXType; mPivotXValue = pivotXValue; mPivotYType = pivotYType; mPivotYValue = pivotYValue; }

        public override void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
            base.Initialize(width, height, parentWidth, parentHeight);
            mPivotX = ResolveSize(mPivotXType, mPivotXValue, width, parentWidth);
            mPivotY = ResolveSize(mPivotYType, mPivotYValue, height, parentHeight);
        }

        protected override void ApplyTransformation(float it, Transformation t)
            => t.Matrix.SetScale(mFromX + (mToX - mFromX) * it, mFromY + (mToY - mFromY) * it, mPivotX, mPivotY);
    }

    [Register("android/view/animation/TranslateAnimation", DoNotGenerateAcw = true)]
    public class TranslateAnimation : Animation
    {
        readonly Dimension mFromXType, mToXType, mFromYType, mToYType;
        readonly float mFromXValue, mToXValue, mFromYValue, mToYValue;
        float mFromX, mToX, mFromY, mToY;

        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
        {
            mFromXValue = mFromX = fromXDelta; mToXValue = mToX = toXDelta; mFromYValue = mFromY = fromYDelta; mToYValue = mToY = toYDelta;
        }
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue)
        {
            mFromXType = fromXType; mFromXValue = fromXValue; mToXType = toXType; mToXValue = toXValue;
            mFromYType = fromYType; mFromYValue = fromYValue; mToYType = toYType; mToYValue = toYValue;
        }

        public override void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
            base.Initialize(width, height, parentWidth, parentHeight);
            mFromX = ResolveSize(mFromXType, mFromXValue, width, parentWidth);
            mToX = ResolveSize(mToXType, mToXValue, width, parentWidth);
            mFromY = ResolveSize(mFromYType, mFromYValue, height, parentHeight);
            mToY = ResolveSize(mToYType, mToYValue, height, parentHeight);
        }

        protected override void ApplyTransformation(float it, Transformation t)
            => t.Matrix.SetTranslate(mFromX + (mToX - mFromX) * it, mFromY + (mToY - mFromY) * it);
    }

    [Register("android/view/animation/AnimationSet", DoNotGenerateAcw = true)]
    public class AnimationSet : Animation
    {
        readonly List<Animation> mAnimations = new List<Animation>();
        /// <summary>
        /// shareInterpolator is ignored, so children keep their own interpolators, unlike Android,
        /// where true makes every child use the set's interpolator.
        /// </summary>
        public AnimationSet(bool shareInterpolator) { }
        public AnimationSet(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public void AddAnimation(Animation a)
        {
            mAnimations.Add(a);
            Duration = Math.Max(Duration, a.StartOffset + a.Duration);
        }
        public IList<Animation> Animations => mAnimations;
        public override void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
            base.Initialize(width, height, parentWidth, parentHeight);
            foreach (var a in mAnimations) a.Initialize(width, height, parentWidth, parentHeight);
        }
        /// <summary>
        /// Children are sampled at the current uptime, not at the time handed to GetTransformation,
        /// and interpolatedTime goes unused, whereas Android's AnimationSet passes its own current
        /// time to each child.
        /// </summary>
        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            var tmp = new Transformation();
            var now = SystemClock.UptimeMillis();
            foreach (var a in mAnimations)
            {
                a.GetTransformation(now, tmp);
                t.Compose(tmp);
            }
        }
    }

    [Register("android/view/animation/LayoutAnimationController", DoNotGenerateAcw = true)]
    public class LayoutAnimationController : Java.Lang.Object
    {
        public class AnimationParameters : Java.Lang.Object
        {
            public int Count;
            public int Index;
        }

        public LayoutAnimationController(Animation animation) : this(animation, 0.5f) { }
        public LayoutAnimationController(Animation animation, float delay) { Animation = animation; Delay = delay; }
        public Animation Animation { get; set; }
        public float Delay { get; set; }
        public IInterpolator Interpolator { get; set; }
        /// <summary>
        /// Start does nothing and IsDone is always true here, unlike Android, where IsDone turns
        /// true only once the delayed animations of all children have had time to run.
        /// </summary>
        public void Start() { }
        public bool IsDone => true;
    }

    /// <summary>AnimationUtils: loads anim/NAME.xml (alpha, rotate, scale, translate, set) from the app's resources.</summary>
    public static class AnimationUtils
    {
        public static long CurrentAnimationTimeMillis() => SystemClock.UptimeMillis();

        public static Animation LoadAnimation(Context context, int id)
        {
            var name = ResourceTable.NameOf(id, "Animation");
            var path = name == null ? null : ResourceTable.FindXmlFile("anim", name);
            if (path == null) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            return Parse(XDocument.Load(path).Root);
        }

        /// <summary>
        /// The id is ignored and an AccelerateDecelerateInterpolator is always returned, unlike
        /// Android, which inflates the interpolator resource.
        /// </summary>
        public static IInterpolator LoadInterpolator(Context context, int id) => new AccelerateDecelerateInterpolator();
        /// <summary>
        /// The id is ignored: every call gives a controller with a 0 to 1 alpha animation and a 0.5
        /// delay, whereas Android inflates the layout animation resource.
        /// </summary>
        public static LayoutAnimationController LoadLayoutAnimation(Context context, int id) => new LayoutAnimationController(new AlphaAnimation(0, 1));

        static float F(XElement e, string name, float d)
        {
            var v = (string)e.Attribute(XName.Get(name, ResourceTable.AndroidNs));
            if (v == null) return d;
            v = v.TrimEnd('%', 'p');
            return float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : d;
        }

        static (Dimension, float) P(XElement e, string name)
        {
            var v = (string)e.Attribute(XName.Get(name, ResourceTable.AndroidNs));
            if (v == null) return (Dimension.Absolute, 0);
            if (v.EndsWith("%p")) return (Dimension.RelativeToParent, F(e, name, 0) / 100f);
            if (v.EndsWith("%")) return (Dimension.RelativeToSelf, F(e, name, 0) / 100f);
            return (Dimension.Absolute, F(e, name, 0));
        }

        static Animation Parse(XElement e)
        {
            Animation a;
            switch (e.Name.LocalName)
            {
                case "alpha": a = new AlphaAnimation(F(e, "fromAlpha", 1), F(e, "toAlpha", 1)); break;
                case "rotate":
                    {
                        var (xt, xv) = P(e, "pivotX"); var (yt, yv) = P(e, "pivotY");
                        a = new RotateAnimation(F(e, "fromDegrees", 0), F(e, "toDegrees", 0), xt, xv, yt, yv);
                        break;
                    }
                case "scale":
                    {
                        var (xt, xv) = P(e, "pivotX"); var (yt, yv) = P(e, "pivotY");
                        a = new ScaleAnimation(F(e, "fromXScale", 1), F(e, "toXScale", 1), F(e, "fromYScale", 1), F(e, "toYScale", 1), xt, xv, yt, yv);
                        break;
                    }
                case "translate":
                    {
                        var (fxt, fxv) = P(e, "fromXDelta"); var (txt, txv) = P(e, "toXDelta");
                        var (fyt, fyv) = P(e, "fromYDelta"); var (tyt, tyv) = P(e, "toYDelta");
                        a = new TranslateAnimation(fxt, fxv, txt, txv, fyt, fyv, tyt, tyv);
                        break;
                    }
                default:
                    {
                        var set = new AnimationSet(true);
                        foreach (var c in e.Elements()) set.AddAnimation(Parse(c));
                        a = set;
                        break;
                    }
            }
            // Only duration, startOffset, fillAfter, repeatCount and repeatMode are read, so
            // android:interpolator, fillBefore and a set's shareInterpolator have no effect here,
            // unlike on Android.
            a.Duration = Math.Max(a.Duration, (long)F(e, "duration", a.Duration));
            a.StartOffset = (long)F(e, "startOffset", 0);
            a.FillAfter = (string)e.Attribute(XName.Get("fillAfter", ResourceTable.AndroidNs)) == "true";
            var rc = (string)e.Attribute(XName.Get("repeatCount", ResourceTable.AndroidNs));
            if (rc == "infinite") a.RepeatCount = Animation.Infinite;
            else if (rc != null) a.RepeatCount = (int)F(e, "repeatCount", 0);
            if ((string)e.Attribute(XName.Get("repeatMode", ResourceTable.AndroidNs)) == "reverse") a.RepeatMode = RepeatMode.Reverse;
            return a;
        }
    }
}
