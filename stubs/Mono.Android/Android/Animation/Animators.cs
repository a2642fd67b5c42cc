// Stand-in for Android's Android.Animation (Mono.Android): Animator, ValueAnimator, ObjectAnimator, AnimatorSet,
// evaluators, listeners and LayoutTransition. Animations run for real on the main looper: frames every 16 ms
// update the animated value and raise Update; AnimationEnd comes after the duration. An animation that repeats
// forever computes its first frame and then stays quiet (no endless frames keeping the looper busy).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.OS;
using Android.Runtime;

namespace Android.Animation
{
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }

    public interface ITypeEvaluator : IJavaObject
    {
        Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue);
    }

    [Register("android/animation/IntEvaluator", DoNotGenerateAcw = true)]
    public class IntEvaluator : Java.Lang.Object, ITypeEvaluator
    {
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
        {
            var s = ((Java.Lang.Number)startValue).IntValue();
            var e = ((Java.Lang.Number)endValue).IntValue();
            return new Java.Lang.Integer((int)(s + fraction * (e - s)));
        }
    }

    [Register("android/animation/FloatEvaluator", DoNotGenerateAcw = true)]
    public class FloatEvaluator : Java.Lang.Object, ITypeEvaluator
    {
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
        {
            var s = ((Java.Lang.Number)startValue).FloatValue();
            var e = ((Java.Lang.Number)endValue).FloatValue();
            return new Java.Lang.Float(s + fraction * (e - s));
        }
    }

    [Register("android/animation/ArgbEvaluator", DoNotGenerateAcw = true)]
    public class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator
    {
        /// <summary>
        /// Each channel is mixed linearly on the stored color values. Android since API 26 converts
        /// the channels to linear light before mixing, so midpoints found here differ from a
        /// device's.
        /// </summary>
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
        {
            int s = ((Java.Lang.Number)startValue).IntValue(), e = ((Java.Lang.Number)endValue).IntValue();
            int C(int shift) { int a = (s >> shift) & 0xff, b = (e >> shift) & 0xff; return ((int)(a + fraction * (b - a)) & 0xff) << shift; }
            return new Java.Lang.Integer(C(24) | C(16) | C(8) | C(0));
        }
    }

    [Register("android/animation/Animator", DoNotGenerateAcw = true)]
    public abstract class Animator : Java.Lang.Object
    {
        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }

        public interface IAnimatorPauseListener : IJavaObject
        {
            void OnAnimationPause(Animator animation);
            void OnAnimationResume(Animator animation);
        }

        public const long DurationInfinite = -1;

        readonly List<IAnimatorListener> mListeners = new List<IAnimatorListener>();
        readonly List<IAnimatorPauseListener> mPauseListeners = new List<IAnimatorPauseListener>();

        protected Animator() { }
        protected Animator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract long Duration { get; }
        public abstract Animator SetDuration(long duration);
        public abstract long StartDelay { get; set; }
        public abstract bool IsRunning { get; }
        public virtual bool IsStarted => IsRunning;
        public virtual bool IsPaused { get; protected set; }
        public virtual long TotalDuration => Duration == DurationInfinite ? DurationInfinite : StartDelay + Duration;
        public virtual ITimeInterpolator Interpolator { get; set; }
        public virtual void SetInterpolator(ITimeInterpolator value) => Interpolator = value;
        public virtual void SetTarget(Java.Lang.Object target) { }
        public virtual void SetupStartValues() { }
        public virtual void SetupEndValues() { }

        public virtual void Start() { }
        public virtual void Cancel() { }
        public virtual void End() { }
        public virtual void Pause() { if (IsStarted && !IsPaused) { IsPaused = true; foreach (var l in mPauseListeners.ToArray()) l.OnAnimationPause(this); } }
        public virtual void Resume() { if (IsPaused) { IsPaused = false; foreach (var l in mPauseListeners.ToArray()) l.OnAnimationResume(this); } }

        public void AddListener(IAnimatorListener listener) => mListeners.Add(listener);
        public void RemoveListener(IAnimatorListener listener) => mListeners.Remove(listener);
        public void RemoveAllListeners() { mListeners.Clear(); mPauseListeners.Clear(); }
        public IList<IAnimatorListener> Listeners => mListeners.ToList();
        public void AddPauseListener(IAnimatorPauseListener listener) => mPauseListeners.Add(listener);
        public void RemovePauseListener(IAnimatorPauseListener listener) => mPauseListeners.Remove(listener);

        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public event EventHandler AnimationCancel;
        public event EventHandler AnimationRepeat;

        protected void NotifyStart() { foreach (var l in mListeners.ToArray()) l.OnAnimationStart(this); AnimationStart?.Invoke(this, EventArgs.Empty); }
        protected void NotifyEnd() { foreach (var l in mListeners.ToArray()) l.OnAnimationEnd(this); AnimationEnd?.Invoke(this, EventArgs.Empty); }
        protected void NotifyCancel() { foreach (var l in mListeners.ToArray()) l.OnAnimationCancel(this); AnimationCancel?.Invoke(this, EventArgs.Empty); }
        protected void NotifyRepeat() { foreach (var l in mListeners.ToArray()) l.OnAnimationRepeat(this); AnimationRepeat?.Invoke(this, EventArgs.Empty); }

        /// <summary>
        /// MemberwiseClone leaves the clone sharing both listener lists with this animator, so a
        /// listener added to one is added to both. Android's clone copies the lists.
        /// </summary>
        public virtual Animator Clone() => (Animator)MemberwiseClone();
    }

    [Register("android/animation/AnimatorListenerAdapter", DoNotGenerateAcw = true)]
    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener, Animator.IAnimatorPauseListener
    {
        protected AnimatorListenerAdapter() { }
        public virtual void OnAnimationCancel(Animator animation) { }
        public virtual void OnAnimationEnd(Animator animation) { }
        public virtual void OnAnimationRepeat(Animator animation) { }
        public virtual void OnAnimationStart(Animator animation) { }
        public virtual void OnAnimationPause(Animator animation) { }
        public virtual void OnAnimationResume(Animator animation) { }
    }

    public enum ValueAnimatorRepeatMode { Restart = 1, Reverse = 2 }

    [Register("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
    public class ValueAnimator : Animator
    {
        public interface IAnimatorUpdateListener : IJavaObject
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }

        public const int Infinite = -1;
        const int FrameMs = 16;

        /// <summary>Android's animator duration scale (developer option); 0 makes animations jump to their end.</summary>
        public static float DurationScale { get; set; } = 1f;
        public static bool AreAnimatorsEnabled() => DurationScale != 0;
        public static long FrameDelay { get; set; } = FrameMs;

        readonly List<IAnimatorUpdateListener> mUpdateListeners = new List<IAnimatorUpdateListener>();
        Java.Lang.Object[] mValues = new Java.Lang.Object[0];
        ITypeEvaluator mEvaluator;
        long mDuration = 300;
        long mStartDelay;
        bool mRunning, mStarted, mReversed;
        long mStartTime;
        int mGeneration;
        Handler mHandler;
        float mFraction;
        Java.Lang.Object mAnimatedValue;

        public ValueAnimator() { }
        protected ValueAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static ValueAnimator OfInt(params int[] values) { var a = new ValueAnimator(); a.SetIntValues(values); return a; }
        public static ValueAnimator OfFloat(params float[] values) { var a = new ValueAnimator(); a.SetFloatValues(values); return a; }
        public static ValueAnimator OfArgb(params int[] values) { var a = OfInt(values); a.SetEvaluator(new ArgbEvaluator()); return a; }
        public static ValueAnimator OfObject(ITypeEvaluator evaluator, params Java.Lang.Object[] values)
        {
            var a = new ValueAnimator();
            a.SetObjectValues(values);
            a.SetEvaluator(evaluator);
            return a;
        }

        public virtual void SetIntValues(params int[] values) { mValues = values.Select(v => (Java.Lang.Object)new Java.Lang.Integer(v)).ToArray(); mEvaluator ??= new IntEvaluator(); mAnimatedValue = mValues.FirstOrDefault(); }
        public virtual void SetFloatValues(params float[] values) { mValues = values.Select(v => (Java.Lang.Object)new Java.Lang.Float(v)).ToArray(); mEvaluator ??= new FloatEvaluator(); mAnimatedValue = mValues.FirstOrDefault(); }
        public virtual void SetObjectValues(params Java.Lang.Object[] values) { mValues = values ?? new Java.Lang.Object[0]; mAnimatedValue = mValues.FirstOrDefault(); }
        public void SetEvaluator(ITypeEvaluator value) => mEvaluator = value;

        public override long Duration => mDuration;
        public override Animator SetDuration(long duration)
        {
            if (duration < 0) throw new Java.Lang.IllegalArgumentException("Animators cannot have negative duration: " + duration);
            mDuration = duration;
            return this;
        }
        ValueAnimator SetDurationTyped(long duration) { SetDuration(duration); return this; }
        public override long StartDelay { get => mStartDelay; set => mStartDelay = value; }
        public int RepeatCount { get; set; }
        public ValueAnimatorRepeatMode RepeatMode { get; set; } = ValueAnimatorRepeatMode.Restart;
        public override bool IsRunning => mRunning;
        public override bool IsStarted => mStarted;
        public override long TotalDuration => RepeatCount == Infinite ? DurationInfinite : mStartDelay + mDuration * (RepeatCount + 1);

        public Java.Lang.Object AnimatedValue => mAnimatedValue;
        /// <summary>
        /// The property name is ignored and the single animated value is always returned. Android
        /// returns the value of the named property holder, or null when there is none.
        /// </summary>
        public Java.Lang.Object GetAnimatedValue(string propertyName) => mAnimatedValue;
        public float AnimatedFraction => mFraction;
        public long CurrentPlayTime
        {
            get => mStarted ? Math.Max(0, SystemClock.UptimeMillis() - mStartTime - mStartDelay) : 0;
            set { mStartTime = SystemClock.UptimeMillis() - value - mStartDelay; if (!mStarted) AnimateValue(mDuration == 0 ? 1 : Math.Min(1f, value / (float)mDuration)); }
        }

        public void AddUpdateListener(IAnimatorUpdateListener listener) => mUpdateListeners.Add(listener);
        public void RemoveUpdateListener(IAnimatorUpdateListener listener) => mUpdateListeners.Remove(listener);
        public void RemoveAllUpdateListeners() => mUpdateListeners.Clear();
        public event EventHandler<AnimatorUpdateEventArgs> Update;

        static float DefaultInterpolation(float t) => (float)(Math.Cos((t + 1) * Math.PI) / 2.0) + 0.5f;

        protected virtual void AnimateValue(float fraction)
        {
            var f = Interpolator != null ? Interpolator.GetInterpolation(fraction) : DefaultInterpolation(fraction);
            mFraction = f;
            if (mValues.Length == 1) mAnimatedValue = mValues[0];
            else if (mValues.Length > 1)
            {
                var segs = mValues.Length - 1;
                var pos = Math.Clamp(f, 0f, 1f) * segs;
                int i = Math.Min(segs - 1, (int)Math.Floor(pos));
                var local = f <= 0 ? f * segs : f >= 1 ? 1 + (f - 1) * segs : pos - i;
                if (f <= 0) i = 0;
                if (f >= 1) i = segs - 1;
                mAnimatedValue = mEvaluator != null ? mEvaluator.Evaluate(local, mValues[i], mValues[i + 1]) : mValues[i + 1];
            }
            foreach (var l in mUpdateListeners.ToArray()) l.OnAnimationUpdate(this);
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        public override void Start() => Start(false);

        void Start(bool reverse)
        {
            if (mStarted) Cancel();
            mReversed = reverse;
            mHandler = new Handler(Looper.MyLooper() ?? Looper.MainLooper);
            mStarted = true;
            mRunning = mStartDelay == 0;
            mStartTime = SystemClock.UptimeMillis();
            var gen = ++mGeneration;
            NotifyStart();
            if (mStartDelay == 0) AnimateValue(mReversed ? 1 : 0);
            var scaled = (long)(mDuration * DurationScale);
            if (DurationScale == 0 || (scaled == 0 && RepeatCount != Infinite))
            {
                mHandler.PostDelayed(() => { if (gen == mGeneration) Finish(); }, (long)(mStartDelay * DurationScale));
                return;
            }
            if (RepeatCount == Infinite) return;   // first frame only; see the header comment
            mHandler.PostDelayed(() => Frame(gen), mStartDelay > 0 ? (long)(mStartDelay * DurationScale) : FrameDelay);
        }

        void Frame(int gen)
        {
            if (gen != mGeneration || !mStarted || IsPaused) return;
            mRunning = true;
            var scaled = Math.Max(1, (long)(mDuration * DurationScale));
            var elapsed = SystemClock.UptimeMillis() - mStartTime - (long)(mStartDelay * DurationScale);
            var total = scaled * (RepeatCount + 1);
            if (elapsed >= total) { Finish(); return; }
            var iteration = (int)(elapsed / scaled);
            var t = (elapsed % scaled) / (float)scaled;
            bool backwards = RepeatMode == ValueAnimatorRepeatMode.Reverse && (iteration % 2 == 1);
            if (backwards ^ mReversed) t = 1 - t;
            AnimateValue(t);
            mHandler.PostDelayed(() => Frame(gen), FrameDelay);
        }

        void Finish()
        {
            if (!mStarted) return;
            var endForward = !(RepeatMode == ValueAnimatorRepeatMode.Reverse && RepeatCount > 0 && RepeatCount % 2 == 1);
            AnimateValue(endForward ^ mReversed ? 1 : 0);
            mStarted = false;
            mRunning = false;
            mGeneration++;
            NotifyEnd();
        }

        public override void Cancel()
        {
            if (!mStarted) return;
            mGeneration++;
            mStarted = false;
            mRunning = false;
            NotifyCancel();
            NotifyEnd();
        }

        public override void End()
        {
            if (!mStarted) { Start(); }
            mGeneration++;
            Finish();
        }

        /// <summary>
        /// A running animation is cancelled, with cancel and end notifications, and then restarted
        /// from the opposite end. Android instead turns it around from its current fraction without
        /// raising cancel.
        /// </summary>
        public virtual void Reverse() => Start(!mReversed);

        /// <summary>
        /// The clone also shares the update listener list with this animator, unlike Android, which
        /// gives the clone its own copy.
        /// </summary>
        public override Animator Clone() => (ValueAnimator)MemberwiseClone();
    }

    [Register("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
    public sealed class ObjectAnimator : ValueAnimator
    {
        Java.Lang.Object mTarget;
        public string PropertyName { get; set; }

        public ObjectAnimator() { }

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            var a = new ObjectAnimator { mTarget = target, PropertyName = propertyName };
            a.SetFloatValues(values);
            return a;
        }

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            var a = new ObjectAnimator { mTarget = target, PropertyName = propertyName };
            a.SetIntValues(values);
            return a;
        }

        public static ObjectAnimator OfArgb(Java.Lang.Object target, string propertyName, params int[] values)
        {
            var a = OfInt(target, propertyName, values);
            a.SetEvaluator(new ArgbEvaluator());
            return a;
        }

        public static ObjectAnimator OfObject(Java.Lang.Object target, string propertyName, ITypeEvaluator evaluator, params Java.Lang.Object[] values)
        {
            var a = new ObjectAnimator { mTarget = target, PropertyName = propertyName };
            a.SetObjectValues(values);
            a.SetEvaluator(evaluator);
            return a;
        }

        public Java.Lang.Object Target => mTarget;
        public override void SetTarget(Java.Lang.Object target) => mTarget = target;
        public new ObjectAnimator SetDuration(long duration) { base.SetDuration(duration); return this; }

        protected override void AnimateValue(float fraction)
        {
            base.AnimateValue(fraction);
            Apply();
        }

        void Apply()
        {
            if (mTarget == null || string.IsNullOrEmpty(PropertyName) || AnimatedValue == null) return;
            var name = char.ToUpperInvariant(PropertyName[0]) + PropertyName.Substring(1);
            var t = mTarget.GetType();
            object value = AnimatedValue;
            if (value is Java.Lang.Float f) value = f.FloatValue();
            else if (value is Java.Lang.Integer i) value = i.IntValue();
            var prop = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (prop != null && prop.CanWrite)
            {
                prop.SetValue(mTarget, ConvertTo(value, prop.PropertyType));
                return;
            }
            var m = t.GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == "Set" + name && x.GetParameters().Length == 1);
            m?.Invoke(mTarget, new[] { ConvertTo(value, m.GetParameters()[0].ParameterType) });
        }

        static object ConvertTo(object v, Type t)
            => t == typeof(Android.Graphics.Color) ? new Android.Graphics.Color(Convert.ToInt32(v)) : Convert.ChangeType(v, t);
    }

    /// <summary>
    /// Pause and Resume are not overridden, so pausing a set only flips its own flag and notifies
    /// its pause listeners while the children keep running. Android pauses and resumes the children
    /// too.
    /// </summary>
    [Register("android/animation/AnimatorSet", DoNotGenerateAcw = true)]
    public sealed class AnimatorSet : Animator
    {
        public sealed class Builder : Java.Lang.Object
        {
            readonly AnimatorSet mSet;
            readonly Animator mAnchor;
            internal Builder(AnimatorSet set, Animator anchor) { mSet = set; mAnchor = anchor; set.Add(anchor, 0); }
            public Builder With(Animator anim) { mSet.Add(anim, mSet.StartOf(mAnchor)); return this; }
            public Builder Before(Animator anim) { mSet.Add(anim, mSet.StartOf(mAnchor) + 1); return this; }
            public Builder After(Animator anim) { mSet.Add(anim, -1); mSet.ShiftAfter(anim); return this; }
            /// <summary>
            /// The delay is stored but never read, so the anchor starts with the rest of its stage.
            /// Android holds the anchor back by this many milliseconds.
            /// </summary>
            public Builder After(long delay) { mSet.mDelayOf[mAnchor] = delay; return this; }
        }

        readonly List<(Animator Anim, int Stage)> mChildren = new List<(Animator, int)>();
        readonly Dictionary<Animator, long> mDelayOf = new Dictionary<Animator, long>();
        long mDuration = -1;
        long mStartDelay;
        bool mRunning;
        int mPending;

        public AnimatorSet() { }

        int StartOf(Animator a) { foreach (var c in mChildren) if (c.Anim == a) return c.Stage; return 0; }
        void Add(Animator a, int stage) { if (!mChildren.Any(c => c.Anim == a)) mChildren.Add((a, Math.Max(0, stage))); }
        void ShiftAfter(Animator before)
        {
            for (int i = 0; i < mChildren.Count; i++)
                if (mChildren[i].Anim != before) mChildren[i] = (mChildren[i].Anim, mChildren[i].Stage + 1);
        }

        public Builder Play(Animator anim) => new Builder(this, anim);
        public void PlayTogether(params Animator[] items) { foreach (var a in items) Add(a, 0); }
        public void PlayTogether(ICollection<Animator> items) => PlayTogether(items.ToArray());
        public void PlaySequentially(params Animator[] items) { for (int i = 0; i < items.Length; i++) Add(items[i], i); }
        public void PlaySequentially(IList<Animator> items) => PlaySequentially(items.ToArray());
        public IList<Animator> ChildAnimations => mChildren.Select(c => c.Anim).ToList();

        public override long Duration => mDuration;
        public override Animator SetDuration(long duration) { mDuration = duration; return this; }
        /// <summary>
        /// The start delay is stored but Start never waits for it, so stage 0 begins at once.
        /// Android's AnimatorSet waits this long before starting its children.
        /// </summary>
        public override long StartDelay { get => mStartDelay; set => mStartDelay = value; }
        public override bool IsRunning => mRunning;
        public override void SetTarget(Java.Lang.Object target) { foreach (var c in mChildren) c.Anim.SetTarget(target); }
        /// <summary>
        /// The interpolator is pushed only to children added so far and is not kept on the set, so
        /// Interpolator stays null. Android stores it and applies it to every child when the set
        /// starts.
        /// </summary>
        public override void SetInterpolator(ITimeInterpolator value) { foreach (var c in mChildren) c.Anim.SetInterpolator(value); }

        public override void Start()
        {
            mRunning = true;
            NotifyStart();
            if (mChildren.Count == 0) { mRunning = false; NotifyEnd(); return; }
            RunStage(0);
        }

        void RunStage(int stage)
        {
            var items = mChildren.Where(c => c.Stage == stage).Select(c => c.Anim).ToList();
            if (items.Count == 0)
            {
                if (mChildren.Any(c => c.Stage > stage)) { RunStage(stage + 1); return; }
                mRunning = false;
                NotifyEnd();
                return;
            }
            mPending = items.Count;
            foreach (var a in items)
            {
                if (mDuration >= 0) a.SetDuration(mDuration);
                EventHandler onEnd = null;
                onEnd = (s, e) =>
                {
                    a.AnimationEnd -= onEnd;
                    if (!mRunning) return;
                    if (--mPending == 0) RunStage(stage + 1);
                };
                a.AnimationEnd += onEnd;
                a.Start();
            }
        }

        public override void Cancel()
        {
            if (!mRunning) return;
            mRunning = false;
            foreach (var c in mChildren) c.Anim.Cancel();
            NotifyCancel();
            NotifyEnd();
        }

        public override void End()
        {
            if (!mRunning) return;
            mRunning = false;
            foreach (var c in mChildren) c.Anim.End();
            NotifyEnd();
        }
    }

    /// <summary>
    /// Every setting below is ignored, no layout change is ever animated, and IsRunning is always
    /// false. Android animates views that appear, disappear or move in a container using this
    /// transition.
    /// </summary>
    [Register("android/animation/LayoutTransition", DoNotGenerateAcw = true)]
    public class LayoutTransition : Java.Lang.Object
    {
        public const int Appearing = 2, ChangeAppearing = 0, ChangeDisappearing = 1, Changing = 4, Disappearing = 3;
        public void EnableTransitionType(int transitionType) { }
        public void DisableTransitionType(int transitionType) { }
        public void SetDuration(long duration) { }
        public void SetAnimator(int transitionType, Animator animator) { }
        public bool IsRunning => false;
    }

    /// <summary>
    /// No TimeListener or time-update callback is offered here, so this behaves only as a plain
    /// ValueAnimator.
    /// </summary>
    [Register("android/animation/TimeAnimator", DoNotGenerateAcw = true)]
    public class TimeAnimator : ValueAnimator { }
}
