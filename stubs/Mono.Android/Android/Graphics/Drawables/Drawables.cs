// Stand-in for Android's Android.Graphics.Drawables (Mono.Android): Drawable with bounds/alpha/state/level and the
// concrete kinds the app uses (BitmapDrawable, ColorDrawable, ShapeDrawable, GradientDrawable, LayerDrawable,
// StateListDrawable, AnimationDrawable, TransitionDrawable, InsetDrawable). Drawing goes to a Canvas (SkiaSharp).
// Drawables loaded from resources remember their resource name so the device screen can show it.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;
using Android.Graphics.Drawables.Shapes;

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract class Drawable : Java.Lang.Object
    {
        public interface ICallback : IJavaObject
        {
            void InvalidateDrawable(Drawable who);
            void ScheduleDrawable(Drawable who, Java.Lang.IRunnable what, long when);
            void UnscheduleDrawable(Drawable who, Java.Lang.IRunnable what);
        }

        public abstract class ConstantState : Java.Lang.Object
        {
            public abstract Drawable NewDrawable();
            public virtual Drawable NewDrawable(Android.Content.Res.Resources res) => NewDrawable();
            public virtual int ChangingConfigurations => 0;
        }

        Rect mBounds = new Rect();
        int[] mState = new int[0];
        int mLevel;
        bool mVisible = true;

        protected Drawable() { }
        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The resource id this drawable was loaded from (0 if made in code).</summary>
        public int ResourceId { get; internal set; }
        /// <summary>The resource name ("icon_eye") this drawable was loaded from, or null.</summary>
        public string ResourceName { get; internal set; }

        public abstract void Draw(Canvas canvas);
        public abstract void SetAlpha(int alpha);
        public abstract void SetColorFilter(ColorFilter colorFilter);
        public abstract int Opacity { get; }

        public virtual int Alpha { get => 255; set => SetAlpha(value); }
        public virtual void SetColorFilter(Color color, PorterDuff.Mode mode) => SetColorFilter(new PorterDuffColorFilter(color, mode));
        public virtual void SetColorFilter(int color, PorterDuff.Mode mode) => SetColorFilter(new Color(color), mode);
        public virtual ColorFilter ColorFilter => null;
        public void ClearColorFilter() => SetColorFilter(null);
        /// <summary>
        /// Tint is turned into a SrcIn colour filter, so it replaces any filter set earlier and
        /// ClearColorFilter removes it. Android keeps tint apart from the colour filter, and
        /// SetTintList and SetTintMode here do nothing.
        /// </summary>
        public virtual void SetTint(int tintColor) => SetColorFilter(new Color(tintColor), PorterDuff.Mode.SrcIn);
        public virtual void SetTintList(Android.Content.Res.ColorStateList tint) { }
        public virtual void SetTintMode(PorterDuff.Mode tintMode) { }

        public Rect Bounds { get => mBounds; set => SetBounds(value.Left, value.Top, value.Right, value.Bottom); }
        public Rect CopyBounds() => new Rect(mBounds);
        public void CopyBounds(Rect bounds) => bounds.Set(mBounds);
        public virtual void SetBounds(int left, int top, int right, int bottom)
        {
            var old = new Rect(mBounds);
            mBounds.Set(left, top, right, bottom);
            if (!old.Equals(mBounds)) OnBoundsChange(mBounds);
        }
        public void SetBounds(Rect bounds) => SetBounds(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
        protected virtual void OnBoundsChange(Rect bounds) { }

        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public virtual int MinimumWidth => Math.Max(0, IntrinsicWidth);
        public virtual int MinimumHeight => Math.Max(0, IntrinsicHeight);
        public virtual bool GetPadding(Rect padding) { padding.Set(0, 0, 0, 0); return false; }

        public virtual bool IsStateful => false;
        public virtual int[] GetState() => mState;
        public virtual bool SetState(int[] stateSet)
        {
            // OnStateChange runs on every call, even when the state set is unchanged. Android's
            // Drawable returns false without calling it when the new set equals the old one.
            mState = stateSet ?? new int[0];
            return OnStateChange(mState);
        }
        protected virtual bool OnStateChange(int[] state) => false;
        public virtual Drawable Current => this;

        public int Level => mLevel;
        public bool SetLevel(int level)
        {
            if (mLevel == level) return false;
            mLevel = level;
            return OnLevelChange(level);
        }
        protected virtual bool OnLevelChange(int level) => false;

        public bool IsVisible => mVisible;
        public virtual bool SetVisible(bool visible, bool restart)
        {
            var changed = mVisible != visible;
            mVisible = visible;
            return changed;
        }

        public ICallback Callback { get; set; }
        public void SetCallback(ICallback cb) => Callback = cb;
        public virtual void InvalidateSelf() => Callback?.InvalidateDrawable(this);
        public virtual void ScheduleSelf(Java.Lang.IRunnable what, long when) => Callback?.ScheduleDrawable(this, what, when);
        public virtual void UnscheduleSelf(Java.Lang.IRunnable what) => Callback?.UnscheduleDrawable(this, what);

        public virtual Drawable Mutate() => this;
        public virtual ConstantState GetConstantState() => null;
        public virtual int ChangingConfigurations { get; set; }
        public virtual bool AutoMirrored { get; set; }
        public virtual bool IsFilterBitmap { get; set; }
        public virtual void SetDither(bool dither) { }
        public virtual void SetFilterBitmap(bool filter) => IsFilterBitmap = filter;
        public virtual void JumpToCurrentState() { }
        public virtual void SetHotspot(float x, float y) { }

        public static Drawable CreateFromPath(string pathName)
        {
            var bmp = BitmapFactory.DecodeFile(pathName);
            return bmp == null ? null : new BitmapDrawable(bmp);
        }

        public static Drawable CreateFromStream(Stream stream, string srcName)
        {
            var bmp = BitmapFactory.DecodeStream(stream);
            return bmp == null ? null : new BitmapDrawable(bmp);
        }

        /// <summary>Loads a drawable resource: a bitmap file becomes a BitmapDrawable, a colour a ColorDrawable,
        /// anything else (shape/selector/vector XML, or a missing file) a blank ResourceDrawable. Null for an unknown id.</summary>
        public static Drawable FromResource(int resId)
        {
            var name = Android.Views.ResourceTable.NameOf(resId, out var kind);
            if (name == null)
                return null;
            Drawable d;
            if (kind == "Color")
                d = new ColorDrawable(Android.Views.ResourceTable.GetColor(resId));
            else
            {
                var path = Android.Views.ResourceTable.FindDrawableFile(resId);
                Bitmap bmp = null;
                if (path != null && !path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    bmp = BitmapFactory.DecodeFile(path);
                d = bmp != null ? new BitmapDrawable(bmp) : (Drawable)new ResourceDrawable();
            }
            d.ResourceId = resId;
            d.ResourceName = name;
            return d;
        }

        public override string ToString() => ResourceName != null ? "@drawable/" + ResourceName : GetType().Name;
    }

    /// <summary>A resource drawable that is not a bitmap (shape, selector, vector): draws nothing, remembers its name.</summary>
    public sealed class ResourceDrawable : Drawable
    {
        int mAlpha = 255;
        public override void Draw(Canvas canvas) { }
        public override void SetAlpha(int alpha) => mAlpha = alpha;
        public override int Alpha { get => mAlpha; set => mAlpha = value; }
        public override void SetColorFilter(ColorFilter colorFilter) { }
        public override int Opacity => -3; // PixelFormat.TRANSLUCENT
    }

    [Register("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
    public class BitmapDrawable : Drawable
    {
        Bitmap mBitmap;
        readonly Paint mPaint = new Paint(PaintFlags.FilterBitmap | PaintFlags.Dither);
        ColorFilter mFilter;

        public BitmapDrawable() { }
        public BitmapDrawable(Bitmap bitmap) { mBitmap = bitmap; }
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { mBitmap = bitmap; }
        public BitmapDrawable(Android.Content.Res.Resources res, string filepath) { mBitmap = BitmapFactory.DecodeFile(filepath); }
        public BitmapDrawable(Android.Content.Res.Resources res, Stream stream) { mBitmap = BitmapFactory.DecodeStream(stream); }
        public BitmapDrawable(string filepath) { mBitmap = BitmapFactory.DecodeFile(filepath); }
        public BitmapDrawable(Stream stream) { mBitmap = BitmapFactory.DecodeStream(stream); }

        public Bitmap Bitmap => mBitmap;
        public Paint Paint => mPaint;
        /// <summary>
        /// Gravity and the tile modes are stored, but Draw ignores them and stretches the bitmap
        /// over the bounds. Android places the bitmap by gravity or tiles it with a shader.
        /// </summary>
        public Android.Views.GravityFlags Gravity { get; set; } = Android.Views.GravityFlags.Fill;
        public Shader.TileMode TileModeX { get; set; }
        public Shader.TileMode TileModeY { get; set; }
        public void SetTileModeXY(Shader.TileMode xmode, Shader.TileMode ymode) { TileModeX = xmode; TileModeY = ymode; }
        public void SetAntiAlias(bool aa) => mPaint.AntiAlias = aa;
        /// <summary>
        /// Target density is ignored, so the intrinsic size is the bitmap's pixel size. Android
        /// scales it to the target density.
        /// </summary>
        public void SetTargetDensity(int density) { }
        public void SetTargetDensity(Android.Util.DisplayMetrics metrics) { }

        public override int IntrinsicWidth => mBitmap?.Width ?? -1;
        public override int IntrinsicHeight => mBitmap?.Height ?? -1;
        public override void Draw(Canvas canvas)
        {
            if (mBitmap == null || mBitmap.IsRecycled) return;
            var b = Bounds;
            if (b.IsEmpty) canvas.DrawBitmap(mBitmap, 0, 0, mPaint);
            else canvas.DrawBitmap(mBitmap, null, b, mPaint);
        }
        public override void SetAlpha(int alpha) => mPaint.Alpha = alpha;
        public override int Alpha { get => mPaint.Alpha; set => mPaint.Alpha = value; }
        public override void SetColorFilter(ColorFilter colorFilter) { mFilter = colorFilter; mPaint.SetColorFilter(colorFilter); }
        public override ColorFilter ColorFilter => mFilter;
        public override int Opacity => mBitmap == null || mBitmap.HasAlpha || mPaint.Alpha < 255 ? -3 : -1;

    }

    [Register("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
    public class ColorDrawable : Drawable
    {
        Color mColor;
        ColorFilter mFilter;
        public ColorDrawable() { }
        public ColorDrawable(Color color) { mColor = color; }
        public ColorDrawable(int color) { mColor = new Color(color); }
        public Color Color { get => mColor; set { mColor = value; InvalidateSelf(); } }
        public override void Draw(Canvas canvas)
        {
            using var p = new Paint { Color = mColor };
            p.SetColorFilter(mFilter);
            canvas.DrawRect(Bounds, p);
        }
        /// <summary>
        /// The new alpha replaces the colour's own alpha, and Color returns the changed colour.
        /// Android keeps the base colour and multiplies its alpha by this one, so 128 on a
        /// half-transparent colour gives about a quarter there but half here.
        /// </summary>
        public override void SetAlpha(int alpha) { var c = mColor; c.A = (byte)alpha; mColor = c; }
        public override int Alpha { get => mColor.A; set => SetAlpha(value); }
        public override void SetColorFilter(ColorFilter colorFilter) => mFilter = colorFilter;
        public override ColorFilter ColorFilter => mFilter;
        public override int Opacity => mColor.A == 255 ? -1 : mColor.A == 0 ? -2 : -3;
    }

    [Register("android/graphics/drawable/ShapeDrawable", DoNotGenerateAcw = true)]
    public class ShapeDrawable : Drawable
    {
        readonly Paint mPaint = new Paint(PaintFlags.AntiAlias);
        ColorFilter mFilter;
        public ShapeDrawable() : this(null) { }
        public ShapeDrawable(Shape s) { Shape = s; mPaint.Color = Color.Black; }
        public Shape Shape { get; set; }
        public Paint Paint => mPaint;
        public int IntrinsicWidthValue { get; set; } = -1;
        public int IntrinsicHeightValue { get; set; } = -1;
        public void SetIntrinsicWidth(int width) => IntrinsicWidthValue = width;
        public void SetIntrinsicHeight(int height) => IntrinsicHeightValue = height;
        public override int IntrinsicWidth => IntrinsicWidthValue;
        public override int IntrinsicHeight => IntrinsicHeightValue;
        public void SetPadding(int left, int top, int right, int bottom) { }
        protected override void OnBoundsChange(Rect bounds) => Shape?.Resize(bounds.Width(), bounds.Height());
        public override void Draw(Canvas canvas)
        {
            var b = Bounds;
            var count = canvas.Save();
            canvas.Translate(b.Left, b.Top);
            if (Shape != null) Shape.Draw(canvas, mPaint);
            else canvas.DrawRect(new RectF(0, 0, b.Width(), b.Height()), mPaint);
            canvas.RestoreToCount(count);
        }
        /// <summary>
        /// Alpha is written into the paint itself, so a later change to Paint.Color overwrites it.
        /// Android's ShapeDrawable keeps alpha apart and applies it to the paint only while
        /// drawing.
        /// </summary>
        public override void SetAlpha(int alpha) => mPaint.Alpha = alpha;
        public override int Alpha { get => mPaint.Alpha; set => mPaint.Alpha = value; }
        public override void SetColorFilter(ColorFilter colorFilter) { mFilter = colorFilter; mPaint.SetColorFilter(colorFilter); }
        public override ColorFilter ColorFilter => mFilter;
        public override int Opacity => -3;
    }

    [Register("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
    public class GradientDrawable : Drawable
    {
        public enum Orientation { TopBottom, TrBl, RightLeft, BrTl, BottomTop, BlTr, LeftRight, TlBr }
        public const int Rectangle = 0;
        public const int Oval = 1;
        public const int Line = 2;
        public const int Ring = 3;

        int[] mColors;
        Color mColor = Color.Transparent;
        float mRadius;
        float[] mRadii;
        int mStrokeWidth;
        Color mStrokeColor;
        int mAlpha = 255;
        ColorFilter mFilter;

        public GradientDrawable() { }
        public GradientDrawable(Orientation orientation, int[] colors) { GradientOrientation = orientation; mColors = colors; }

        public Orientation GradientOrientation { get; set; }
        public int Shape { get; private set; }
        public void SetShape(int shape) => Shape = shape;
        public void SetShape(ShapeType shape) => Shape = (int)shape;
        public void SetColor(int argb) { mColor = new Color(argb); mColors = null; }
        public void SetColor(Color color) { mColor = color; mColors = null; }
        public void SetColors(int[] colors) => mColors = colors;
        public int[] GetColors() => mColors;
        public Color Color => mColor;
        public void SetCornerRadius(float radius) => mRadius = radius;
        public float CornerRadius { get => mRadius; set => mRadius = value; }
        public void SetCornerRadii(float[] radii) => mRadii = radii;
        public void SetStroke(int width, Color color) { mStrokeWidth = width; mStrokeColor = color; }
        public void SetStroke(int width, int color) => SetStroke(width, new Color(color));
        public void SetStroke(int width, Color color, float dashWidth, float dashGap) => SetStroke(width, color);
        public void SetSize(int width, int height) { mW = width; mH = height; }
        int mW = -1, mH = -1;
        public override int IntrinsicWidth => mW;
        public override int IntrinsicHeight => mH;
        public void SetGradientType(int gradient) { }
        public void SetGradientRadius(float gradientRadius) { }
        public void SetGradientCenter(float x, float y) { }
        public void SetUseLevel(bool useLevel) { }

        public override void Draw(Canvas canvas)
        {
            var r = new RectF(Bounds);
            using var fill = new Paint(PaintFlags.AntiAlias);
            fill.Color = mColors != null && mColors.Length > 0 ? new Color(mColors[0]) : mColor;
            fill.Alpha = fill.Alpha * mAlpha / 255;
            fill.SetColorFilter(mFilter);
            if (mColors != null && mColors.Length > 1)
                fill.SetShader(new LinearGradient(r.Left, r.Top, r.Left, r.Bottom, mColors, null, Android.Graphics.Shader.TileMode.Clamp));
            if (Shape == Oval) canvas.DrawOval(r, fill);
            else canvas.DrawRoundRect(r, mRadius, mRadius, fill);
            if (mStrokeWidth > 0)
            {
                // The stroke is centred on the bounds edge, so half of it falls outside, and it
                // gets neither the alpha nor the colour filter; dashes are dropped too. Android
                // insets the stroke by half its width and applies both.
                using var stroke = new Paint(PaintFlags.AntiAlias) { Color = mStrokeColor, StrokeWidth = mStrokeWidth };
                stroke.SetStyle(Paint.Style.Stroke);
                if (Shape == Oval) canvas.DrawOval(r, stroke);
                else canvas.DrawRoundRect(r, mRadius, mRadius, stroke);
            }
        }
        public override void SetAlpha(int alpha) => mAlpha = alpha;
        public override int Alpha { get => mAlpha; set => mAlpha = value; }
        public override void SetColorFilter(ColorFilter colorFilter) => mFilter = colorFilter;
        public override ColorFilter ColorFilter => mFilter;
        public override int Opacity => -3;
    }

    public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

    [Register("android/graphics/drawable/LayerDrawable", DoNotGenerateAcw = true)]
    public class LayerDrawable : Drawable
    {
        readonly List<Drawable> mLayers = new List<Drawable>();
        readonly Dictionary<int, int> mIds = new Dictionary<int, int>();
        public LayerDrawable(Drawable[] layers) { if (layers != null) mLayers.AddRange(layers); }
        public int NumberOfLayers => mLayers.Count;
        public Drawable GetDrawable(int index) => mLayers[index];
        public int GetId(int index) { foreach (var kv in mIds) if (kv.Value == index) return kv.Key; return -1; }
        public void SetId(int index, int id) => mIds[id] = index;
        public Drawable FindDrawableByLayerId(int id) => mIds.TryGetValue(id, out var i) ? mLayers[i] : null;
        public bool SetDrawableByLayerId(int id, Drawable drawable)
        {
            if (!mIds.TryGetValue(id, out var i)) return false;
            mLayers[i] = drawable;
            return true;
        }
        public int AddLayer(Drawable dr) { mLayers.Add(dr); return mLayers.Count - 1; }
        /// <summary>
        /// Layer insets are ignored, so every layer gets the full bounds. Android shrinks each
        /// layer by its insets.
        /// </summary>
        public void SetLayerInset(int index, int l, int t, int r, int b) { }
        protected override void OnBoundsChange(Rect bounds) { foreach (var d in mLayers) d?.SetBounds(bounds); }
        public override void Draw(Canvas canvas) { foreach (var d in mLayers) d?.Draw(canvas); }
        public override void SetAlpha(int alpha) { foreach (var d in mLayers) d?.SetAlpha(alpha); }
        public override void SetColorFilter(ColorFilter colorFilter) { foreach (var d in mLayers) d?.SetColorFilter(colorFilter); }
        public override int Opacity => -3;
        public override int IntrinsicWidth { get { int w = -1; foreach (var d in mLayers) if (d != null) w = Math.Max(w, d.IntrinsicWidth); return w; } }
        public override int IntrinsicHeight { get { int h = -1; foreach (var d in mLayers) if (d != null) h = Math.Max(h, d.IntrinsicHeight); return h; } }
    }

    [Register("android/graphics/drawable/TransitionDrawable", DoNotGenerateAcw = true)]
    public class TransitionDrawable : LayerDrawable
    {
        public TransitionDrawable(Drawable[] layers) : base(layers) { }
        public bool CrossFadeEnabled { get; set; }
        /// <summary>
        /// The transition methods do nothing, and Draw stacks all layers at full strength, so the
        /// last layer shows at once. Android fades the second layer in over the duration.
        /// </summary>
        public void StartTransition(int durationMillis) { }
        public void ReverseTransition(int duration) { }
        public void ResetTransition() { }
    }

    [Register("android/graphics/drawable/StateListDrawable", DoNotGenerateAcw = true)]
    public class StateListDrawable : Drawable
    {
        readonly List<(int[] States, Drawable Drawable)> mItems = new List<(int[], Drawable)>();
        Drawable mCurrent;
        public void AddState(int[] stateSet, Drawable drawable)
        {
            mItems.Add((stateSet ?? new int[0], drawable));
            if (mCurrent == null) OnStateChange(GetState());
        }
        public override bool IsStateful => true;
        protected override bool OnStateChange(int[] state)
        {
            Drawable pick = null;
            foreach (var (states, d) in mItems)
            {
                bool ok = true;
                foreach (var s in states)
                {
                    bool want = s > 0, has = Array.IndexOf(state, Math.Abs(s)) >= 0;
                    if (want != has) { ok = false; break; }
                }
                if (ok) { pick = d; break; }
            }
            var changed = pick != mCurrent;
            mCurrent = pick;
            mCurrent?.SetBounds(Bounds);
            return changed;
        }
        public override Drawable Current => mCurrent ?? this;
        protected override void OnBoundsChange(Rect bounds) => mCurrent?.SetBounds(bounds);
        public override void Draw(Canvas canvas) => mCurrent?.Draw(canvas);
        public override void SetAlpha(int alpha) { foreach (var i in mItems) i.Drawable?.SetAlpha(alpha); }
        public override void SetColorFilter(ColorFilter colorFilter) { foreach (var i in mItems) i.Drawable?.SetColorFilter(colorFilter); }
        public override int Opacity => -3;
        public override int IntrinsicWidth => mCurrent?.IntrinsicWidth ?? -1;
        public override int IntrinsicHeight => mCurrent?.IntrinsicHeight ?? -1;
    }

    [Register("android/graphics/drawable/AnimationDrawable", DoNotGenerateAcw = true)]
    public class AnimationDrawable : Drawable
    {
        readonly List<(Drawable Frame, int Duration)> mFrames = new List<(Drawable, int)>();
        int mCurrent;
        public bool OneShot { get; set; }
        public bool IsRunning { get; private set; }
        public int NumberOfFrames => mFrames.Count;
        public void AddFrame(Drawable frame, int duration) => mFrames.Add((frame, duration));
        public Drawable GetFrame(int index) => mFrames[index].Frame;
        public int GetDuration(int i) => mFrames[i].Duration;
        /// <summary>
        /// Start and Stop only flip IsRunning. No frame is scheduled, so Draw always shows the
        /// first frame, and OneShot and the durations go unused. Android steps through the frames
        /// by their durations.
        /// </summary>
        public void Start() => IsRunning = true;
        public void Stop() => IsRunning = false;
        public override void Draw(Canvas canvas) { if (mFrames.Count > 0) mFrames[mCurrent].Frame?.Draw(canvas); }
        public override void SetAlpha(int alpha) { foreach (var f in mFrames) f.Frame?.SetAlpha(alpha); }
        public override void SetColorFilter(ColorFilter colorFilter) { foreach (var f in mFrames) f.Frame?.SetColorFilter(colorFilter); }
        public override int Opacity => -3;
    }

    [Register("android/graphics/drawable/InsetDrawable", DoNotGenerateAcw = true)]
    public class InsetDrawable : Drawable
    {
        readonly Drawable mDrawable;
        readonly int mL, mT, mR, mB;
        public InsetDrawable(Drawable drawable, int inset) : this(drawable, inset, inset, inset, inset) { }
        public InsetDrawable(Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom)
        { mDrawable = drawable; mL = insetLeft; mT = insetTop; mR = insetRight; mB = insetBottom; }
        public Drawable Drawable => mDrawable;
        /// <summary>
        /// The insets shrink only the inner drawable's bounds. Intrinsic size and GetPadding keep
        /// the base values here, while Android adds the insets to the inner size and reports them
        /// as padding.
        /// </summary>
        protected override void OnBoundsChange(Rect b) => mDrawable?.SetBounds(b.Left + mL, b.Top + mT, b.Right - mR, b.Bottom - mB);
        public override void Draw(Canvas canvas) => mDrawable?.Draw(canvas);
        public override void SetAlpha(int alpha) => mDrawable?.SetAlpha(alpha);
        public override void SetColorFilter(ColorFilter colorFilter) => mDrawable?.SetColorFilter(colorFilter);
        public override int Opacity => mDrawable?.Opacity ?? -2;
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    [Register("android/graphics/drawable/shapes/Shape", DoNotGenerateAcw = true)]
    public abstract class Shape : Java.Lang.Object
    {
        public float Width { get; private set; }
        public float Height { get; private set; }
        public abstract void Draw(Canvas canvas, Paint paint);
        public void Resize(float width, float height) { Width = Math.Max(0, width); Height = Math.Max(0, height); OnResize(Width, Height); }
        protected virtual void OnResize(float width, float height) { }
        public virtual bool HasAlpha => true;
    }

    [Register("android/graphics/drawable/shapes/RectShape", DoNotGenerateAcw = true)]
    public class RectShape : Shape
    {
        protected RectF Rect() => new RectF(0, 0, Width, Height);
        public override void Draw(Canvas canvas, Paint paint) => canvas.DrawRect(Rect(), paint);
    }

    [Register("android/graphics/drawable/shapes/OvalShape", DoNotGenerateAcw = true)]
    public class OvalShape : RectShape
    {
        public override void Draw(Canvas canvas, Paint paint) => canvas.DrawOval(Rect(), paint);
    }

    [Register("android/graphics/drawable/shapes/RoundRectShape", DoNotGenerateAcw = true)]
    public class RoundRectShape : RectShape
    {
        readonly float[] mOuterRadii;
        /// <summary>
        /// The inset and the inner radii are dropped, so this always draws a solid rounded
        /// rectangle. Android cuts the inner rounded rectangle out.
        /// </summary>
        public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii) { mOuterRadii = outerRadii; }
        public override void Draw(Canvas canvas, Paint paint)
        {
            if (mOuterRadii == null) { base.Draw(canvas, paint); return; }
            var p = new Path();
            p.AddRoundRect(Rect(), mOuterRadii, Path.Direction.Cw);
            canvas.DrawPath(p, paint);
        }
    }

    [Register("android/graphics/drawable/shapes/ArcShape", DoNotGenerateAcw = true)]
    public class ArcShape : RectShape
    {
        readonly float mStart, mSweep;
        public ArcShape(float startAngle, float sweepAngle) { mStart = startAngle; mSweep = sweepAngle; }
        public override void Draw(Canvas canvas, Paint paint) => canvas.DrawArc(Rect(), mStart, mSweep, true, paint);
    }
}
