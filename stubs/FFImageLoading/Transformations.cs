// Stand-in for Xamarin.FFImageLoading.Transformations (FFImageLoading.Transformations): TransformationBase and
// CircleTransformation, which crops the picture to the centred square and keeps the inscribed circle (transparent
// outside), with an optional border, drawn with SkiaSharp.
using System;
using Android.Graphics;
using FFImageLoading.Work;
using SkiaSharp;

namespace FFImageLoading.Transformations
{
    public abstract class TransformationBase : ITransformation
    {
        public abstract string Key { get; }

        public Bitmap Transform(Bitmap sourceBitmap, string path, ImageSource source, bool isPlaceholder, string key) =>
            sourceBitmap == null ? null : Transform(sourceBitmap);

        protected abstract Bitmap Transform(Bitmap source);
    }

    public class CircleTransformation : TransformationBase
    {
        public CircleTransformation() : this(0d, null)
        {
        }

        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        public double BorderSize { get; set; }

        public string BorderHexColor { get; set; }

        public override string Key => "CircleTransformation,borderSize=" + BorderSize + ",borderHexColor=" + BorderHexColor;

        protected override Bitmap Transform(Bitmap source)
        {
            var src = source.SKBitmap;
            var size = Math.Min(src.Width, src.Height);
            if (size <= 0)
                return source;
            var dx = (src.Width - size) / 2f;
            var dy = (src.Height - size) / 2f;
            var result = new SKBitmap(new SKImageInfo(size, size, SKColorType.Rgba8888, SKAlphaType.Premul));
            using (var canvas = new SKCanvas(result))
            using (var path = new SKPath())
            {
                canvas.Clear(SKColors.Transparent);
                var radius = size / 2f;
                path.AddCircle(radius, radius, radius);
                canvas.Save();
                canvas.ClipPath(path, SKClipOperation.Intersect, true);
                canvas.DrawBitmap(src, new SKRect(dx, dy, dx + size, dy + size), new SKRect(0, 0, size, size),
                    new SKPaint { IsAntialias = true });
                canvas.Restore();
                if (BorderSize > 0)
                {
                    var color = SKColors.Black;
                    if (!string.IsNullOrWhiteSpace(BorderHexColor))
                        SKColor.TryParse(BorderHexColor, out color);
                    using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = (float)BorderSize, Color = color })
                        canvas.DrawCircle(radius, radius, radius - (float)BorderSize / 2f, paint);
                }
            }
            return Bitmap.FromSKBitmap(result);
        }
    }
}
