// Stand-in for Android's Android.Graphics PorterDuff, Xfermode, colour filters, shaders, path effects, mask filters,
// SurfaceTexture, ImageFormat and YuvImage (Mono.Android). Filters/shaders/effects map onto SkiaSharp objects when a
// Paint uses them; YuvImage converts NV21 to JPEG for real.
using System;
using System.IO;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
    /// <summary>
    /// Paint objects are modelled as plain holders whose internal CreateSK methods build the
    /// matching SkiaSharp colour filter, shader or path effect, and the enum classes carry the
    /// SkiaSharp blend or tile mode each name maps to. SurfaceTexture receives frames only through
    /// PublishFrame, and YuvImage turns NV21 or YUY2 bytes into RGB pixel by pixel before SkiaSharp
    /// encodes the JPEG.
    /// </summary>
    [Register("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
    public class PorterDuff : Java.Lang.Object
    {
        [Register("android/graphics/PorterDuff$Mode", DoNotGenerateAcw = true)]
        public sealed class Mode : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKBlendMode Blend;
            Mode(string n, SKBlendMode b) { mName = n; Blend = b; }
            public static Mode Clear { get; } = new Mode("CLEAR", SKBlendMode.Clear);
            public static Mode Src { get; } = new Mode("SRC", SKBlendMode.Src);
            public static Mode Dst { get; } = new Mode("DST", SKBlendMode.Dst);
            public static Mode SrcOver { get; } = new Mode("SRC_OVER", SKBlendMode.SrcOver);
            public static Mode DstOver { get; } = new Mode("DST_OVER", SKBlendMode.DstOver);
            public static Mode SrcIn { get; } = new Mode("SRC_IN", SKBlendMode.SrcIn);
            public static Mode DstIn { get; } = new Mode("DST_IN", SKBlendMode.DstIn);
            public static Mode SrcOut { get; } = new Mode("SRC_OUT", SKBlendMode.SrcOut);
            public static Mode DstOut { get; } = new Mode("DST_OUT", SKBlendMode.DstOut);
            public static Mode SrcAtop { get; } = new Mode("SRC_ATOP", SKBlendMode.SrcATop);
            public static Mode DstAtop { get; } = new Mode("DST_ATOP", SKBlendMode.DstATop);
            public static Mode Xor { get; } = new Mode("XOR", SKBlendMode.Xor);
            public static Mode Darken { get; } = new Mode("DARKEN", SKBlendMode.Darken);
            public static Mode Lighten { get; } = new Mode("LIGHTEN", SKBlendMode.Lighten);
            public static Mode Multiply { get; } = new Mode("MULTIPLY", SKBlendMode.Modulate);
            public static Mode Screen { get; } = new Mode("SCREEN", SKBlendMode.Screen);
            public static Mode Add { get; } = new Mode("ADD", SKBlendMode.Plus);
            public static Mode Overlay { get; } = new Mode("OVERLAY", SKBlendMode.Overlay);
            public override string Name() => mName;
            public override string ToString() => mName;
        }
    }

    [Register("android/graphics/Xfermode", DoNotGenerateAcw = true)]
    public class Xfermode : Java.Lang.Object { }

    [Register("android/graphics/PorterDuffXfermode", DoNotGenerateAcw = true)]
    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode) { Mode = mode; }
        public PorterDuff.Mode Mode { get; }
    }

    [Register("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
    public class ColorFilter : Java.Lang.Object
    {
        internal virtual SKColorFilter CreateSK() => null;
    }

    [Register("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }
        public PorterDuffColorFilter(int color, PorterDuff.Mode mode) : this(new Color(color), mode) { }
        public Color Color { get; }
        public PorterDuff.Mode Mode { get; }
        internal override SKColorFilter CreateSK() => SKColorFilter.CreateBlendMode(Color.ToSK(), Mode?.Blend ?? SKBlendMode.SrcATop);
    }

    [Register("android/graphics/LightingColorFilter", DoNotGenerateAcw = true)]
    public class LightingColorFilter : ColorFilter
    {
        public LightingColorFilter(int mul, int add) { ColorMultiply = mul; ColorAdd = add; }
        public int ColorMultiply { get; }
        public int ColorAdd { get; }
        internal override SKColorFilter CreateSK() => SKColorFilter.CreateLighting(new SKColor((uint)ColorMultiply), new SKColor((uint)ColorAdd));
    }

    [Register("android/graphics/ColorMatrix", DoNotGenerateAcw = true)]
    public class ColorMatrix : Java.Lang.Object
    {
        readonly float[] mArray = new float[20];
        public ColorMatrix() { Reset(); }
        public ColorMatrix(float[] src) { Set(src); }
        public ColorMatrix(ColorMatrix src) { Set(src.mArray); }
        public float[] GetArray() => mArray;
        public void Reset() { Array.Clear(mArray, 0, 20); mArray[0] = mArray[6] = mArray[12] = mArray[18] = 1; }
        public void Set(float[] src) => Array.Copy(src, mArray, 20);
        public void Set(ColorMatrix src) => Set(src.mArray);
        public void SetSaturation(float sat)
        {
            Reset();
            float invSat = 1 - sat, r = 0.213f * invSat, g = 0.715f * invSat, b = 0.072f * invSat;
            mArray[0] = r + sat; mArray[1] = g; mArray[2] = b;
            mArray[5] = r; mArray[6] = g + sat; mArray[7] = b;
            mArray[10] = r; mArray[11] = g; mArray[12] = b + sat;
        }
        public void SetScale(float rScale, float gScale, float bScale, float aScale)
        {
            Array.Clear(mArray, 0, 20);
            mArray[0] = rScale; mArray[6] = gScale; mArray[12] = bScale; mArray[18] = aScale;
        }
        public void SetConcat(ColorMatrix matA, ColorMatrix matB)
        {
            var a = matA.mArray; var b = matB.mArray; var tmp = new float[20];
            int index = 0;
            for (int j = 0; j < 20; j += 5)
            {
                for (int i = 0; i < 4; i++)
                    tmp[index++] = a[j] * b[i] + a[j + 1] * b[i + 5] + a[j + 2] * b[i + 10] + a[j + 3] * b[i + 15];
                tmp[index++] = a[j] * b[4] + a[j + 1] * b[9] + a[j + 2] * b[14] + a[j + 3] * b[19] + a[j + 4];
            }
            Array.Copy(tmp, mArray, 20);
        }
        public void PreConcat(ColorMatrix prematrix) => SetConcat(this, prematrix);
        public void PostConcat(ColorMatrix postmatrix) => SetConcat(postmatrix, this);
    }

    [Register("android/graphics/ColorMatrixColorFilter", DoNotGenerateAcw = true)]
    public class ColorMatrixColorFilter : ColorFilter
    {
        readonly float[] mArray = new float[20];
        public ColorMatrixColorFilter(ColorMatrix matrix) { Array.Copy(matrix.GetArray(), mArray, 20); }
        public ColorMatrixColorFilter(float[] array) { Array.Copy(array, mArray, 20); }
        internal override SKColorFilter CreateSK()
        {
            // Android's translation column is in 0..255, Skia's in 0..1
            var m = (float[])mArray.Clone();
            m[4] /= 255f; m[9] /= 255f; m[14] /= 255f; m[19] /= 255f;
            return SKColorFilter.CreateColorMatrix(m);
        }
    }

    [Register("android/graphics/Shader", DoNotGenerateAcw = true)]
    public class Shader : Java.Lang.Object
    {
        [Register("android/graphics/Shader$TileMode", DoNotGenerateAcw = true)]
        public sealed class TileMode : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKShaderTileMode SK;
            TileMode(string n, SKShaderTileMode m) { mName = n; SK = m; }
            public static TileMode Clamp { get; } = new TileMode("CLAMP", SKShaderTileMode.Clamp);
            public static TileMode Repeat { get; } = new TileMode("REPEAT", SKShaderTileMode.Repeat);
            public static TileMode Mirror { get; } = new TileMode("MIRROR", SKShaderTileMode.Mirror);
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        Matrix mLocal;
        public void SetLocalMatrix(Matrix localM) => mLocal = localM == null ? null : new Matrix(localM);
        public bool GetLocalMatrix(Matrix localM) { if (mLocal == null) return false; localM.Set(mLocal); return true; }
        internal SKMatrix Local => mLocal?.SK ?? SKMatrix.Identity;
        internal virtual SKShader CreateSK() => null;
    }

    [Register("android/graphics/BitmapShader", DoNotGenerateAcw = true)]
    public class BitmapShader : Shader
    {
        readonly Bitmap mBitmap;
        readonly TileMode mX, mY;
        public BitmapShader(Bitmap bitmap, TileMode tileX, TileMode tileY) { mBitmap = bitmap; mX = tileX; mY = tileY; }
        internal override SKShader CreateSK() => mBitmap.SKBitmap.ToShader(mX?.SK ?? SKShaderTileMode.Clamp, mY?.SK ?? SKShaderTileMode.Clamp, Local);
    }

    [Register("android/graphics/LinearGradient", DoNotGenerateAcw = true)]
    public class LinearGradient : Shader
    {
        readonly float mX0, mY0, mX1, mY1;
        readonly SKColor[] mColors;
        readonly float[] mPositions;
        readonly TileMode mTile;
        public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile)
        {
            mX0 = x0; mY0 = y0; mX1 = x1; mY1 = y1;
            mColors = Array.ConvertAll(colors, c => new SKColor((uint)c));
            mPositions = positions; mTile = tile;
        }
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
            : this(x0, y0, x1, y1, new[] { color0.ToArgb(), color1.ToArgb() }, null, tile) { }
        public LinearGradient(float x0, float y0, float x1, float y1, int color0, int color1, TileMode tile)
            : this(x0, y0, x1, y1, new[] { color0, color1 }, null, tile) { }
        internal override SKShader CreateSK()
            => SKShader.CreateLinearGradient(new SKPoint(mX0, mY0), new SKPoint(mX1, mY1), mColors, mPositions, mTile?.SK ?? SKShaderTileMode.Clamp, Local);
    }

    [Register("android/graphics/RadialGradient", DoNotGenerateAcw = true)]
    public class RadialGradient : Shader
    {
        readonly float mX, mY, mR;
        readonly SKColor[] mColors;
        readonly float[] mPositions;
        readonly TileMode mTile;
        public RadialGradient(float centerX, float centerY, float radius, int[] colors, float[] stops, TileMode tileMode)
        {
            mX = centerX; mY = centerY; mR = radius;
            mColors = Array.ConvertAll(colors, c => new SKColor((uint)c));
            mPositions = stops; mTile = tileMode;
        }
        public RadialGradient(float centerX, float centerY, float radius, int centerColor, int edgeColor, TileMode tileMode)
            : this(centerX, centerY, radius, new[] { centerColor, edgeColor }, null, tileMode) { }
        internal override SKShader CreateSK()
            => SKShader.CreateRadialGradient(new SKPoint(mX, mY), mR, mColors, mPositions, mTile?.SK ?? SKShaderTileMode.Clamp, Local);
    }

    [Register("android/graphics/PathEffect", DoNotGenerateAcw = true)]
    public class PathEffect : Java.Lang.Object
    {
        internal virtual SKPathEffect CreateSK() => null;
    }

    [Register("android/graphics/DashPathEffect", DoNotGenerateAcw = true)]
    public class DashPathEffect : PathEffect
    {
        readonly float[] mIntervals;
        readonly float mPhase;
        public DashPathEffect(float[] intervals, float phase) { mIntervals = intervals; mPhase = phase; }
        internal override SKPathEffect CreateSK() => SKPathEffect.CreateDash(mIntervals, mPhase);
    }

    [Register("android/graphics/CornerPathEffect", DoNotGenerateAcw = true)]
    public class CornerPathEffect : PathEffect
    {
        readonly float mRadius;
        public CornerPathEffect(float radius) { mRadius = radius; }
        internal override SKPathEffect CreateSK() => SKPathEffect.CreateCorner(mRadius);
    }

    [Register("android/graphics/MaskFilter", DoNotGenerateAcw = true)]
    public class MaskFilter : Java.Lang.Object { }

    [Register("android/graphics/BlurMaskFilter", DoNotGenerateAcw = true)]
    public class BlurMaskFilter : MaskFilter
    {
        public sealed class Blur : Java.Lang.Enum
        {
            readonly string mName;
            Blur(string n) { mName = n; }
            public static Blur Normal { get; } = new Blur("NORMAL");
            public static Blur Solid { get; } = new Blur("SOLID");
            public static Blur Outer { get; } = new Blur("OUTER");
            public static Blur Inner { get; } = new Blur("INNER");
            public override string Name() => mName;
        }
        public BlurMaskFilter(float radius, Blur style) { Radius = radius; Style = style; }
        public float Radius { get; }
        public Blur Style { get; }
    }

    /// <summary>A texture a camera preview can stream into. Here it is a holder the camera stand-in can notify.</summary>
    [Register("android/graphics/SurfaceTexture", DoNotGenerateAcw = true)]
    public class SurfaceTexture : Java.Lang.Object
    {
        public interface IOnFrameAvailableListener : IJavaObject
        {
            void OnFrameAvailable(SurfaceTexture surfaceTexture);
        }

        public class FrameAvailableEventArgs : EventArgs
        {
            public FrameAvailableEventArgs(SurfaceTexture surfaceTexture) { SurfaceTexture = surfaceTexture; }
            public SurfaceTexture SurfaceTexture { get; }
        }

        IOnFrameAvailableListener mListener;
        readonly float[] mTransform = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        public SurfaceTexture(int texName) { TexName = texName; }
        public SurfaceTexture(int texName, bool singleBufferMode) { TexName = texName; }
        public SurfaceTexture(bool singleBufferMode) { }

        public int TexName { get; }
        public int DefaultBufferWidth { get; private set; }
        public int DefaultBufferHeight { get; private set; }
        public long Timestamp { get; private set; }
        public bool IsReleased { get; private set; }

        /// <summary>The latest frame a producer (the camera stand-in) delivered, if any.</summary>
        public Bitmap LatestFrame { get; private set; }

        public event EventHandler<FrameAvailableEventArgs> FrameAvailable;

        public void SetOnFrameAvailableListener(IOnFrameAvailableListener listener) => mListener = listener;
        /// <summary>
        /// The handler is ignored in this stub; Android delivers the callback on that handler's
        /// looper, while here PublishFrame calls the listener on whatever thread publishes the
        /// frame.
        /// </summary>
        public void SetOnFrameAvailableListener(IOnFrameAvailableListener listener, Android.OS.Handler handler) => mListener = listener;
        public void SetDefaultBufferSize(int width, int height) { DefaultBufferWidth = width; DefaultBufferHeight = height; }
        /// <summary>
        /// Empty in this stub, unlike Android, which latches the newest frame into the texture and
        /// updates its timestamp and transform; here PublishFrame sets LatestFrame and Timestamp
        /// directly.
        /// </summary>
        public void UpdateTexImage() { }
        /// <summary>
        /// Always copies an identity matrix in this stub, whereas Android gives the transform of
        /// the frame latched by the last UpdateTexImage.
        /// </summary>
        public void GetTransformMatrix(float[] mtx) => Array.Copy(mTransform, mtx, Math.Min(16, mtx.Length));
        /// <summary>
        /// Empty in this stub; Android attaches the texture to, or detaches it from, the current
        /// OpenGL ES context.
        /// </summary>
        public void AttachToGLContext(int texName) { }
        public void DetachFromGLContext() { }
        public void ReleaseTexImage() { }
        public void Release() => IsReleased = true;

        /// <summary>Called by a producer when a new frame is ready; notifies the listener like Android.</summary>
        public void PublishFrame(Bitmap frame)
        {
            LatestFrame = frame;
            Timestamp = Android.OS.SystemClock.ElapsedRealtime() * 1000000L;
            mListener?.OnFrameAvailable(this);
            FrameAvailable?.Invoke(this, new FrameAvailableEventArgs(this));
        }
    }

    /// <summary>PixelFormat constants (Xamarin's Android.Graphics.Format).</summary>
    public enum Format
    {
        Unknown = 0, Translucent = -3, Transparent = -2, Opaque = -1, Rgba8888 = 1, Rgbx8888 = 2, Rgb888 = 3, Rgb565 = 4,
        A8 = 8, L8 = 9, Jpeg = 256, Nv16 = 16, Nv21 = 17, Yuy2 = 20, RgbaF16 = 22, Rgba1010102 = 43,
    }

    public enum ImageFormatType
    {
        Unknown = 0,
        Rgb565 = 4,
        Yv12 = 842094169,
        Nv16 = 16,
        Nv21 = 17,
        Yuy2 = 20,
        Jpeg = 256,
        Yuv420888 = 35,
        Yuv422888 = 39,
        Yuv444888 = 40,
        FlexRgb888 = 41,
        FlexRgba8888 = 42,
        RawSensor = 32,
        Raw10 = 37,
        Private = 34,
        Depth16 = 1144402265,
    }

    [Register("android/graphics/ImageFormat", DoNotGenerateAcw = true)]
    public class ImageFormat : Java.Lang.Object
    {
        public static int GetBitsPerPixel(ImageFormatType format)
        {
            switch (format)
            {
                case ImageFormatType.Rgb565: return 16;
                case ImageFormatType.Nv16: return 16;
                case ImageFormatType.Yuy2: return 16;
                case ImageFormatType.Yv12: return 12;
                case ImageFormatType.Nv21: return 12;
                case ImageFormatType.Yuv420888: return 12;
                case ImageFormatType.Yuv422888: return 16;
                case ImageFormatType.Yuv444888: return 24;
                case ImageFormatType.FlexRgb888: return 24;
                case ImageFormatType.FlexRgba8888: return 32;
                case ImageFormatType.RawSensor: return 16;
                case ImageFormatType.Raw10: return 10;
                default: return -1;
            }
        }
    }

    /// <summary>YUV (NV21 or YUY2) image data; CompressToJpeg converts to RGB and encodes with SkiaSharp.</summary>
    [Register("android/graphics/YuvImage", DoNotGenerateAcw = true)]
    public class YuvImage : Java.Lang.Object
    {
        /// <summary>
        /// Only the format is checked in this stub; Android also throws IllegalArgumentException
        /// for a null yuv array or a width or height that is not above zero.
        /// </summary>
        public YuvImage(byte[] yuv, ImageFormatType format, int width, int height, int[] strides)
        {
            if (format != ImageFormatType.Nv21 && format != ImageFormatType.Yuy2)
                throw new Java.Lang.IllegalArgumentException("only support ImageFormat.NV21 and ImageFormat.YUY2 for now");
            GetYuvData = yuv; YuvFormat = format; Width = width; Height = height;
            Strides = strides ?? (format == ImageFormatType.Nv21 ? new[] { width, width } : new[] { width * 2 });
        }

        public byte[] GetYuvData { get; }
        public ImageFormatType YuvFormat { get; }
        public int Width { get; }
        public int Height { get; }
        public int[] Strides { get; }

        /// <summary>
        /// A null rectangle means the whole image here; Android requires one and throws
        /// IllegalArgumentException when it lies outside the image or quality is outside 0..100,
        /// checks this stub leaves out.
        /// </summary>
        public bool CompressToJpeg(Rect rectangle, int quality, Stream stream)
        {
            var r = rectangle ?? new Rect(0, 0, Width, Height);
            using var bmp = new SKBitmap(new SKImageInfo(r.Width(), r.Height(), SKColorType.Rgba8888, SKAlphaType.Opaque));
            for (int y = r.Top; y < r.Bottom; y++)
                for (int x = r.Left; x < r.Right; x++)
                {
                    int Y, U, V;
                    if (YuvFormat == ImageFormatType.Nv21)
                    {
                        Y = GetYuvData[y * Strides[0] + x] & 0xff;
                        var uvIndex = Strides[0] * Height + (y >> 1) * Strides[1] + (x & ~1);
                        V = (GetYuvData[uvIndex] & 0xff) - 128;
                        U = (GetYuvData[uvIndex + 1] & 0xff) - 128;
                    }
                    else
                    {
                        var i = y * Strides[0] + (x & ~1) * 2;
                        Y = GetYuvData[i + ((x & 1) * 2)] & 0xff;
                        U = (GetYuvData[i + 1] & 0xff) - 128;
                        V = (GetYuvData[i + 3] & 0xff) - 128;
                    }
                    int R = Clamp(Y + 1.402 * V), G = Clamp(Y - 0.344136 * U - 0.714136 * V), B = Clamp(Y + 1.772 * U);
                    bmp.SetPixel(x - r.Left, y - r.Top, new SKColor((byte)R, (byte)G, (byte)B));
                }
            using var data = bmp.Encode(SKEncodedImageFormat.Jpeg, quality);
            if (data == null) return false;
            data.SaveTo(stream);
            return true;
        }

        static int Clamp(double v) => v < 0 ? 0 : v > 255 ? 255 : (int)v;
    }
}
