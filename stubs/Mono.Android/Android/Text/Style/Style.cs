// Stand-in for Android's Android.Text.Style span classes (Mono.Android): plain span objects kept by spannable text.
using Android.Runtime;

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object { }
    public abstract class MetricAffectingSpan : CharacterStyle { }

    [Register("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Android.Graphics.Color color) { ForegroundColor = color.ToArgb(); }
        public ForegroundColorSpan(int color) { ForegroundColor = color; }
        public int ForegroundColor { get; }
    }

    [Register("android/text/style/BackgroundColorSpan", DoNotGenerateAcw = true)]
    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Android.Graphics.Color color) { BackgroundColor = color.ToArgb(); }
        public BackgroundColorSpan(int color) { BackgroundColor = color; }
        public int BackgroundColor { get; }
    }

    [Register("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(Android.Graphics.TypefaceStyle style) { Style = style; }
        public Android.Graphics.TypefaceStyle Style { get; }
    }

    [Register("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
    public class UnderlineSpan : CharacterStyle { }

    [Register("android/text/style/StrikethroughSpan", DoNotGenerateAcw = true)]
    public class StrikethroughSpan : CharacterStyle { }

    [Register("android/text/style/RelativeSizeSpan", DoNotGenerateAcw = true)]
    public class RelativeSizeSpan : MetricAffectingSpan
    {
        public RelativeSizeSpan(float proportion) { SizeChange = proportion; }
        public float SizeChange { get; }
    }

    [Register("android/text/style/AbsoluteSizeSpan", DoNotGenerateAcw = true)]
    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        public AbsoluteSizeSpan(int size) { Size = size; }
        public AbsoluteSizeSpan(int size, bool dip) { Size = size; Dip = dip; }
        public int Size { get; }
        public bool Dip { get; }
    }

    [Register("android/text/style/ClickableSpan", DoNotGenerateAcw = true)]
    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(Android.Views.View widget);
    }

    [Register("android/text/style/URLSpan", DoNotGenerateAcw = true)]
    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url) { URL = url; }
        public string URL { get; }
        public override void OnClick(Android.Views.View widget)
            => widget.Context.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }

    [Register("android/text/style/ImageSpan", DoNotGenerateAcw = true)]
    public class ImageSpan : Java.Lang.Object
    {
        public ImageSpan(Android.Graphics.Drawables.Drawable drawable) { Drawable = drawable; }
        /// <summary>
        /// The context is ignored here; Android's ImageSpan keeps it to load the resource's
        /// drawable from its resources.
        /// </summary>
        public ImageSpan(Android.Content.Context context, int resourceId) { Drawable = Android.Graphics.Drawables.Drawable.FromResource(resourceId); }
        public Android.Graphics.Drawables.Drawable Drawable { get; }
    }
}
