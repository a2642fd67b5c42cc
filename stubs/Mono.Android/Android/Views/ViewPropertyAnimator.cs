// Stand-in for Android's Android.Views.ViewPropertyAnimator (Mono.Android): animates a view's alpha, rotation,
// scale, translation and x/y to target values over the duration (frames on the main looper via ValueAnimator),
// starting on the next looper turn unless Start() is called; end values land on the view's properties.
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View mView;
        readonly Dictionary<string, (Func<float> Get, Action<float> Set, float Target)> mPending = new Dictionary<string, (Func<float>, Action<float>, float)>();
        long mDuration = 300;
        long mStartDelay;
        ITimeInterpolator mInterpolator;
        Animator.IAnimatorListener mListener;
        Action mStartAction, mEndAction;
        bool mStartPosted;
        ValueAnimator mRunning;

        internal ViewPropertyAnimator(View view) { mView = view; }

        public long Duration => mDuration;
        public long StartDelay => mStartDelay;
        public ITimeInterpolator Interpolator => mInterpolator;

        public ViewPropertyAnimator SetDuration(long duration)
        {
            if (duration < 0) throw new Java.Lang.IllegalArgumentException("Animators cannot have negative duration: " + duration);
            mDuration = duration;
            return this;
        }
        /// <summary>
        /// Negative delays are stored as given here, while Android throws IllegalArgumentException
        /// for a start delay below zero.
        /// </summary>
        public ViewPropertyAnimator SetStartDelay(long startDelay) { mStartDelay = startDelay; return this; }
        public ViewPropertyAnimator SetInterpolator(ITimeInterpolator interpolator) { mInterpolator = interpolator; return this; }
        public ViewPropertyAnimator SetListener(Animator.IAnimatorListener listener) { mListener = listener; return this; }
        /// <summary>
        /// The update listener is dropped and never called, unlike Android, which calls it on every
        /// animation frame.
        /// </summary>
        public ViewPropertyAnimator SetUpdateListener(ValueAnimator.IAnimatorUpdateListener listener) => this;
        public ViewPropertyAnimator WithStartAction(Action runnable) { mStartAction = runnable; return this; }
        public ViewPropertyAnimator WithStartAction(Java.Lang.IRunnable runnable) { mStartAction = runnable.Run; return this; }
        public ViewPropertyAnimator WithEndAction(Action runnable) { mEndAction = runnable; return this; }
        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { mEndAction = runnable.Run; return this; }
        /// <summary>
        /// Does nothing here; Android puts the view on a hardware layer for the run of the
        /// animation.
        /// </summary>
        public ViewPropertyAnimator WithLayer() => this;

        ViewPropertyAnimator Animate(string name, Func<float> get, Action<float> set, float target)
        {
            mPending[name] = (get, set, target);
            if (!mStartPosted)
            {
                mStartPosted = true;
                mView.Post(() => { if (mStartPosted) Start(); });
            }
            return this;
        }

        public ViewPropertyAnimator Alpha(float value) => Animate("alpha", () => mView.Alpha, v => mView.Alpha = v, value);
        public ViewPropertyAnimator AlphaBy(float value) => Alpha(mView.Alpha + value);
        public ViewPropertyAnimator Rotation(float value) => Animate("rotation", () => mView.Rotation, v => mView.Rotation = v, value);
        public ViewPropertyAnimator RotationBy(float value) => Rotation(mView.Rotation + value);
        public ViewPropertyAnimator RotationX(float value) => Animate("rotationX", () => mView.RotationX, v => mView.RotationX = v, value);
        public ViewPropertyAnimator RotationY(float value) => Animate("rotationY", () => mView.RotationY, v => mView.RotationY = v, value);
        public ViewPropertyAnimator ScaleX(float value) => Animate("scaleX", () => mView.ScaleX, v => mView.ScaleX = v, value);
        public ViewPropertyAnimator ScaleXBy(float value) => ScaleX(mView.ScaleX + value);
        public ViewPropertyAnimator ScaleY(float value) => Animate("scaleY", () => mView.ScaleY, v => mView.ScaleY = v, value);
        public ViewPropertyAnimator ScaleYBy(float value) => ScaleY(mView.ScaleY + value);
        public ViewPropertyAnimator TranslationX(float value) => Animate("translationX", () => mView.TranslationX, v => mView.TranslationX = v, value);
        public ViewPropertyAnimator TranslationXBy(float value) => TranslationX(mView.TranslationX + value);
        public ViewPropertyAnimator TranslationY(float value) => Animate("translationY", () => mView.TranslationY, v => mView.TranslationY = v, value);
        public ViewPropertyAnimator TranslationYBy(float value) => TranslationY(mView.TranslationY + value);
        public ViewPropertyAnimator TranslationZ(float value) => Animate("translationZ", () => mView.TranslationZ, v => mView.TranslationZ = v, value);
        public ViewPropertyAnimator X(float value) => Animate("x", mView.GetX, mView.SetX, value);
        public ViewPropertyAnimator XBy(float value) => X(mView.GetX() + value);
        public ViewPropertyAnimator Y(float value) => Animate("y", mView.GetY, mView.SetY, value);
        public ViewPropertyAnimator YBy(float value) => Y(mView.GetY() + value);
        public ViewPropertyAnimator Z(float value) => Animate("z", mView.GetZ, mView.SetZ, value);

        public void Start()
        {
            mStartPosted = false;
            if (mPending.Count == 0) return;
            var props = new List<(Func<float> Get, Action<float> Set, float From, float To)>();
            foreach (var p in mPending.Values) props.Add((p.Get, p.Set, p.Get(), p.Target));
            mPending.Clear();
            var listener = mListener;
            var startAction = mStartAction;
            var endAction = mEndAction;
            mStartAction = mEndAction = null;
            var va = ValueAnimator.OfFloat(0f, 1f);
            va.SetDuration(mDuration);
            va.StartDelay = mStartDelay;
            if (mInterpolator != null) va.Interpolator = mInterpolator;
            va.Update += (s, e) =>
            {
                var f = ((Java.Lang.Float)va.AnimatedValue).FloatValue();
                foreach (var p in props) p.Set(p.From + (p.To - p.From) * f);
            };
            va.AnimationStart += (s, e) => { startAction?.Invoke(); listener?.OnAnimationStart(va); };
            va.AnimationCancel += (s, e) => listener?.OnAnimationCancel(va);
            va.AnimationEnd += (s, e) =>
            {
                foreach (var p in props) p.Set(p.To);
                listener?.OnAnimationEnd(va);
                endAction?.Invoke();
                if (mRunning == va) mRunning = null;
            };
            // Starting cancels the whole previous run, so properties it was still animating stop
            // too; Android cancels running animations only for the properties now being started.
            mRunning?.Cancel();
            mRunning = va;
            va.Start();
        }

        public void Cancel()
        {
            mStartPosted = false;
            mPending.Clear();
            mRunning?.Cancel();
            mRunning = null;
        }

        internal void OnAttached() { }
    }
}
