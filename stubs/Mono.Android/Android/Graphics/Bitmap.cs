// Stand-in for Android's Android.Graphics.Bitmap (Mono.Android): a pixel buffer held in a SkiaSharp SKBitmap.
// Pixels, copies, scaling, matrix transforms and JPEG/PNG/WEBP encoding are real (SkiaSharp does the work).
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
    /// <summary>
    /// A bitmap made with Hardware holds Rgba8888 pixels, so GetConfig reports Argb8888 and the
    /// bitmap stays mutable in this stub, while Android keeps such a bitmap as HARDWARE and
    /// immutable.
    /// </summary>
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        [Register("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
        public sealed class Config : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKColorType ColorType;
            Config(string name, SKColorType type) { mName = name; ColorType = type; }
            public static Config Alpha8 { get; } = new Config("ALPHA_8", SKColorType.Alpha8);
            public static Config Rgb565 { get; } = new Config("RGB_565", SKColorType.Rgb565);
            public static Config Argb4444 { get; } = new Config("ARGB_4444", SKColorType.Argb4444);
            public static Config Argb8888 { get; } = new Config("ARGB_8888", SKColorType.Rgba8888);
            public static Config RgbaF16 { get; } = new Config("RGBA_F16", SKColorType.RgbaF16);
            public static Config Hardware { get; } = new Config("HARDWARE", SKColorType.Rgba8888);
            public static Config[] Values() => new[] { Alpha8, Rgb565, Argb4444, Argb8888, RgbaF16, Hardware };
            public static Config ValueOf(string name) => Array.Find(Values(), v => v.mName == name);
            public override string Name() => mName;
            public override string ToString() => mName;

            internal static Config From(SKColorType t)
            {
                switch (t)
                {
                    case SKColorType.Alpha8: return Alpha8;
                    case SKColorType.Rgb565: return Rgb565;
                    case SKColorType.Argb4444: return Argb4444;
                    case SKColorType.RgbaF16: return RgbaF16;
                    default: return Argb8888;
                }
            }
        }

        [Register("android/graphics/Bitmap$CompressFormat", DoNotGenerateAcw = true)]
        public sealed class CompressFormat : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKEncodedImageFormat Format;
            CompressFormat(string name, SKEncodedImageFormat f) { mName = name; Format = f; }
            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG", SKEncodedImageFormat.Jpeg);
            public static CompressFormat Png { get; } = new CompressFormat("PNG", SKEncodedImageFormat.Png);
            public static CompressFormat Webp { get; } = new CompressFormat("WEBP", SKEncodedImageFormat.Webp);
            /// <summary>
            /// WebpLossy and WebpLossless encode exactly like Webp here because all three map to
            /// the same SkiaSharp format, unlike Android, where the lossless variant is encoded
            /// losslessly.
            /// </summary>
            public static CompressFormat WebpLossy { get; } = new CompressFormat("WEBP_LOSSY", SKEncodedImageFormat.Webp);
            public static CompressFormat WebpLossless { get; } = new CompressFormat("WEBP_LOSSLESS", SKEncodedImageFormat.Webp);
            public static CompressFormat[] Values() => new[] { Jpeg, Png, Webp, WebpLossy, WebpLossless };
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        SKBitmap mBitmap;
        bool mRecycled;
        bool mMutable;

        internal Bitmap(SKBitmap bitmap, bool mutable)
        {
            mBitmap = bitmap ?? throw new ArgumentNullException(nameof(bitmap));
            mMutable = mutable;
        }

        /// <summary>The SkiaSharp bitmap holding the pixels (for the host and other stand-ins).</summary>
        public SKBitmap SKBitmap { get { CheckRecycled(); return mBitmap; } }

        /// <summary>Wraps a SkiaSharp bitmap (the host and other stand-ins hand pictures in this way).</summary>
        public static Bitmap FromSKBitmap(SKBitmap bitmap, bool mutable = true) => bitmap == null ? null : new Bitmap(bitmap, mutable);

        void CheckRecycled()
        {
            if (mRecycled)
                throw new Java.Lang.IllegalStateException("Can't call on a recycled bitmap");
        }

        void CheckMutable()
        {
            CheckRecycled();
            if (!mMutable)
                throw new Java.Lang.IllegalStateException("Can't modify an immutable bitmap");
        }

        // as Android's, a recycled bitmap still tells its size and kind (its pixels are gone)
        SKImageInfo mRecycledInfo;
        SKImageInfo Info => mRecycled ? mRecycledInfo : mBitmap.Info;

        public int Width => Info.Width;
        public int Height => Info.Height;
        public int RowBytes => Info.RowBytes;
        public int ByteCount => Info.BytesSize;
        public int AllocationByteCount => Info.BytesSize;
        public bool IsRecycled => mRecycled;
        public bool IsMutable => mMutable;
        public bool HasAlpha { get => Info.AlphaType != SKAlphaType.Opaque && Info.ColorType != SKColorType.Rgb565; }
        /// <summary>
        /// This stub ignores the argument, so HasAlpha and Canvas.IsOpaque never change, unlike
        /// Android, where setHasAlpha changes what hasAlpha reports.
        /// </summary>
        public void SetHasAlpha(bool hasAlpha) { }
        public int Density { get; set; } = 160;
        /// <summary>
        /// This stub bumps the id only in its own pixel setters and erases, so drawing through a
        /// Canvas leaves it unchanged, unlike Android, where any change to the pixels changes the
        /// id.
        /// </summary>
        public int GenerationId { get; private set; }
        public bool PremultipliedAlpha { get; set; } = true;

        public Config GetConfig() => Config.From(Info.ColorType);

        public int GetScaledWidth(int targetDensity) => Density == 0 ? Width : (Width * targetDensity + Density / 2) / Density;
        public int GetScaledHeight(int targetDensity) => Density == 0 ? Height : (Height * targetDensity + Density / 2) / Density;

        public void Recycle()
        {
            if (mRecycled) return;
            mRecycledInfo = mBitmap.Info;
            mRecycled = true;
            mBitmap.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        // ---- pixels ----
        public int GetPixel(int x, int y)
        {
            CheckRecycled();
            CheckXY(x, y);
            return (int)(uint)mBitmap.GetPixel(x, y);
        }

        public void SetPixel(int x, int y, Color color)
        {
            CheckMutable();
            CheckXY(x, y);
            mBitmap.SetPixel(x, y, color.ToSK());
            GenerationId++;
        }

        void CheckXY(int x, int y)
        {
            if (x < 0 || x >= Width) throw new Java.Lang.IllegalArgumentException("x must be >= 0 and < bitmap.width()");
            if (y < 0 || y >= Height) throw new Java.Lang.IllegalArgumentException("y must be >= 0 and < bitmap.height()");
        }

        /// <summary>
        /// This stub checks neither the region nor the array bounds against the bitmap, unlike
        /// Android, which throws IllegalArgumentException when the rectangle leaves the bitmap.
        /// </summary>
        public void GetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            CheckRecycled();
            for (int r = 0; r < height; r++)
                for (int c = 0; c < width; c++)
                    pixels[offset + r * stride + c] = (int)(uint)mBitmap.GetPixel(x + c, y + r);
        }

        public void SetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            CheckMutable();
            for (int r = 0; r < height; r++)
                for (int c = 0; c < width; c++)
                    mBitmap.SetPixel(x + c, y + r, new SKColor((uint)pixels[offset + r * stride + c]));
            GenerationId++;
        }

        public void EraseColor(Color color) { CheckMutable(); mBitmap.Erase(color.ToSK()); GenerationId++; }
        public void EraseColor(int color) => EraseColor(new Color(color));

        /// <summary>The pixels in Android's memory order for this config (RGBA for ARGB_8888).</summary>
        public byte[] GetPixelBytes()
        {
            CheckRecycled();
            if (mBitmap.ColorType == GetConfig().ColorType)
                return mBitmap.Bytes;
            using var copy = mBitmap.Copy(GetConfig().ColorType);
            return copy.Bytes;
        }

        /// <summary>Replaces the pixels from bytes in Android's memory order for this config.</summary>
        public void SetPixelBytes(byte[] data, int offset)
        {
            CheckMutable();
            var type = GetConfig().ColorType;
            var info = new SKImageInfo(Width, Height, type, mBitmap.AlphaType == SKAlphaType.Opaque ? SKAlphaType.Opaque : SKAlphaType.Premul);
            var n = Math.Min(info.BytesSize, data.Length - offset);
            var tmp = new byte[info.BytesSize];
            Array.Copy(data, offset, tmp, 0, n);
            var h = System.Runtime.InteropServices.GCHandle.Alloc(tmp, System.Runtime.InteropServices.GCHandleType.Pinned);
            try
            {
                using var src = new SKBitmap();
                src.InstallPixels(info, h.AddrOfPinnedObject(), info.RowBytes);
                using var canvas = new SKCanvas(mBitmap);
                canvas.Clear();
                canvas.DrawBitmap(src, 0, 0, new SKSamplingOptions(), null);
            }
            finally { h.Free(); }
            GenerationId++;
        }

        /// <summary>Copies the pixels (Android's memory order, RGBA for ARGB_8888) into the buffer at its position.</summary>
        public void CopyPixelsToBuffer(Java.Nio.Buffer dst)
        {
            var bb = dst as Java.Nio.ByteBuffer ?? throw new Java.Lang.RuntimeException("unsupported Buffer subclass");
            var bytes = GetPixelBytes();
            if (bb.Remaining() < bytes.Length) throw new Java.Lang.RuntimeException("Buffer not large enough for pixels");
            bb.Put(bytes);
        }

        /// <summary>Replaces the pixels from the buffer at its position (Android's memory order for this config).</summary>
        public void CopyPixelsFromBuffer(Java.Nio.Buffer src)
        {
            var bb = src as Java.Nio.ByteBuffer ?? throw new Java.Lang.RuntimeException("unsupported Buffer subclass");
            var type = GetConfig().ColorType;
            var needed = new SKImageInfo(Width, Height, type).BytesSize;
            if (bb.Remaining() < needed) throw new Java.Lang.RuntimeException("Buffer not large enough for pixels");
            var bytes = new byte[needed];
            bb.Get(bytes);
            SetPixelBytes(bytes, 0);
        }

        // ---- copies ----
        public Bitmap Copy(Config config, bool isMutable)
        {
            CheckRecycled();
            var copy = mBitmap.Copy(config?.ColorType ?? mBitmap.ColorType);
            return copy == null ? null : new Bitmap(copy, isMutable);
        }

        public Bitmap ExtractAlpha()
        {
            CheckRecycled();
            var dst = new SKBitmap();
            return mBitmap.ExtractAlpha(dst) ? new Bitmap(dst, true) : null;
        }

        /// <summary>
        /// Only size and pixel values are compared here, unlike Android's sameAs, which also
        /// requires the same config.
        /// </summary>
        public bool SameAs(Bitmap other)
        {
            if (other == null || other.Width != Width || other.Height != Height) return false;
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    if (mBitmap.GetPixel(x, y) != other.mBitmap.GetPixel(x, y)) return false;
            return true;
        }

        // ---- encoding ----
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            CheckRecycled();
            if (stream == null) throw new Java.Lang.NullPointerException();
            if (quality < 0 || quality > 100) throw new Java.Lang.IllegalArgumentException("quality must be 0..100");
            SKBitmap src = mBitmap;
            SKBitmap tmp = null;
            if (format.Format == SKEncodedImageFormat.Jpeg && mBitmap.ColorType != SKColorType.Rgba8888 && mBitmap.ColorType != SKColorType.Bgra8888)
                src = tmp = mBitmap.Copy(SKColorType.Rgba8888);
            try
            {
                using var data = src.Encode(format.Format, quality);
                if (data == null) return false;
                data.SaveTo(stream);
                stream.Flush();
                return true;
            }
            finally { tmp?.Dispose(); }
        }

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream)
            => Task.Run(() => Compress(format, quality, stream));

        // ---- creation ----
        static SKAlphaType AlphaFor(SKColorType t) => t == SKColorType.Rgb565 ? SKAlphaType.Opaque : SKAlphaType.Premul;

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            var type = (config ?? Config.Argb8888).ColorType;
            var bmp = new SKBitmap(new SKImageInfo(width, height, type, AlphaFor(type)));
            bmp.Erase(SKColors.Transparent);
            return new Bitmap(bmp, true);
        }

        /// <summary>
        /// The hasAlpha argument is dropped, so an Argb8888 bitmap made with false still counts as
        /// having alpha, unlike Android, which marks it opaque.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config, bool hasAlpha) => CreateBitmap(width, height, config);

        public static Bitmap CreateBitmap(int[] colors, int width, int height, Config config) => CreateBitmap(colors, 0, width, width, height, config);

        public static Bitmap CreateBitmap(int[] colors, int offset, int stride, int width, int height, Config config)
        {
            var b = CreateBitmap(width, height, config);
            b.SetPixels(colors, offset, stride, 0, 0, width, height);
            b.mMutable = false;
            return b;
        }

        public static Bitmap CreateBitmap(Bitmap src) => CreateBitmap(src, 0, 0, src.Width, src.Height);

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => CreateBitmap(source, x, y, width, height, null, false);

        /// <summary>
        /// This stub always returns a new bitmap, unlike Android, which hands back the source
        /// itself when it is immutable and the whole area is asked for with no or an identity
        /// matrix.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            source.CheckRecycled();
            if (x < 0 || y < 0) throw new Java.Lang.IllegalArgumentException("x and y must be >= 0");
            if (width <= 0 || height <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            if (x + width > source.Width) throw new Java.Lang.IllegalArgumentException("x + width must be <= bitmap.width()");
            if (y + height > source.Height) throw new Java.Lang.IllegalArgumentException("y + height must be <= bitmap.height()");

            var srcRect = new SKRect(x, y, x + width, y + height);
            var dstRect = new SKRect(0, 0, width, height);
            var matrix = m == null ? SKMatrix.Identity : m.SK;
            var mapped = matrix.MapRect(dstRect);
            int neww = (int)Math.Round(mapped.Width), newh = (int)Math.Round(mapped.Height);
            if (neww <= 0) neww = 1;
            if (newh <= 0) newh = 1;
            var type = source.mBitmap.ColorType == SKColorType.Rgb565 && !matrix.IsIdentity ? SKColorType.Rgba8888 : source.mBitmap.ColorType;
            var bmp = new SKBitmap(new SKImageInfo(neww, newh, type, AlphaFor(type)));
            bmp.Erase(SKColors.Transparent);
            using (var canvas = new SKCanvas(bmp))
            {
                var t = SKMatrix.CreateTranslation(-mapped.Left, -mapped.Top).PreConcat(matrix);
                canvas.SetMatrix(in t);
                using var paint = new SKPaint { IsAntialias = filter };
                canvas.DrawBitmap(source.mBitmap, srcRect, dstRect,
                    filter ? new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None) : new SKSamplingOptions(SKFilterMode.Nearest), paint);
            }
            // This result is mutable whenever the source is mutable or a matrix applies, unlike
            // Android, which returns an immutable bitmap from this method.
            return new Bitmap(bmp, source.mMutable || !matrix.IsIdentity);
        }

        /// <summary>
        /// This stub always allocates a new mutable bitmap, unlike Android, which returns the
        /// source itself when the size already matches.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            src.CheckRecycled();
            if (dstWidth <= 0 || dstHeight <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            var info = new SKImageInfo(dstWidth, dstHeight, src.mBitmap.ColorType, src.mBitmap.AlphaType);
            var resized = src.mBitmap.Resize(info, filter ? new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None) : new SKSamplingOptions(SKFilterMode.Nearest));
            return new Bitmap(resized, true);
        }

        public override string ToString() => "android.graphics.Bitmap@" + Handle.ToString("x") + "(" + (mRecycled ? "recycled" : Width + "x" + Height) + ")";
    }
}
