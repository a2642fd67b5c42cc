// Stand-in for Android's Android.Graphics.BitmapFactory (Mono.Android): decodes JPEG/PNG/WEBP/GIF/BMP bytes, files,
// streams and drawable resources (ResourceDir/drawable*/NAME.png|jpg) with SkiaSharp; honours InJustDecodeBounds,
// InSampleSize, InPreferredConfig and InMutable; returns null when the data is not a decodable image, as Android does.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
    [Register("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public class BitmapFactory : Java.Lang.Object
    {
        [Register("android/graphics/BitmapFactory$Options", DoNotGenerateAcw = true)]
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public Bitmap.Config InPreferredConfig { get; set; } = Bitmap.Config.Argb8888;
            public bool InMutable { get; set; }
            public bool InDither { get; set; }
            public bool InPurgeable { get; set; }
            public bool InInputShareable { get; set; }
            /// <summary>
            /// Decode never reads InScaled, InDensity, InTargetDensity or InScreenDensity, so no
            /// density scaling happens in this stub, unlike Android.
            /// </summary>
            public bool InScaled { get; set; } = true;
            public int InDensity { get; set; }
            public int InTargetDensity { get; set; }
            public int InScreenDensity { get; set; }
            public bool InPreferQualityOverSpeed { get; set; }
            public bool InPremultiplied { get; set; } = true;
            /// <summary>
            /// This stub ignores InBitmap and always allocates a new bitmap, unlike Android, which
            /// decodes into the given bitmap when it can be reused.
            /// </summary>
            public Bitmap InBitmap { get; set; }
            public byte[] InTempStorage { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
            public string OutMimeType { get; set; }
            public Bitmap.Config OutConfig { get; set; }
            public bool MCancel { get; set; }
            public void RequestCancelDecode() => MCancel = true;
        }

        static string Mime(SKEncodedImageFormat f)
        {
            switch (f)
            {
                case SKEncodedImageFormat.Jpeg: return "image/jpeg";
                case SKEncodedImageFormat.Png: return "image/png";
                case SKEncodedImageFormat.Webp: return "image/webp";
                case SKEncodedImageFormat.Gif: return "image/gif";
                case SKEncodedImageFormat.Bmp: return "image/bmp";
                case SKEncodedImageFormat.Ico: return "image/x-ico";
                case SKEncodedImageFormat.Wbmp: return "image/vnd.wap.wbmp";
                case SKEncodedImageFormat.Heif: return "image/heif";
                default: return null;
            }
        }

        static Bitmap Decode(byte[] data, Options opts)
        {
            if (opts != null)
            {
                opts.OutWidth = -1;
                opts.OutHeight = -1;
                opts.OutMimeType = null;
            }
            if (data == null || data.Length == 0)
                return null;
            using var skdata = SKData.CreateCopy(data);
            using var codec = SKCodec.Create(skdata);
            if (codec == null)
                return null;
            int sample = 1;
            if (opts != null && opts.InSampleSize > 1)
                while (sample * 2 <= opts.InSampleSize) sample *= 2;
            var w = codec.Info.Width;
            var h = codec.Info.Height;
            int outW = sample > 1 ? Math.Max(1, w / sample) : w;
            int outH = sample > 1 ? Math.Max(1, h / sample) : h;
            if (opts != null)
            {
                opts.OutWidth = outW;
                opts.OutHeight = outH;
                opts.OutMimeType = Mime(codec.EncodedFormat);
                if (opts.InJustDecodeBounds)
                    return null;
            }
            var config = opts?.InPreferredConfig ?? Bitmap.Config.Argb8888;
            var type = config == Bitmap.Config.Rgb565 ? SKColorType.Rgb565 : SKColorType.Rgba8888;
            var info = new SKImageInfo(w, h, type, type == SKColorType.Rgb565 ? SKAlphaType.Opaque : SKAlphaType.Premul);
            var bmp = new SKBitmap(info);
            var result = codec.GetPixels(info, bmp.GetPixels());
            if (result != SKCodecResult.Success && result != SKCodecResult.IncompleteInput)
            {
                bmp.Dispose();
                return null;
            }
            if (sample > 1)
            {
                var scaled = bmp.Resize(new SKImageInfo(outW, outH, type, info.AlphaType), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None));
                bmp.Dispose();
                bmp = scaled;
            }
            if (opts != null)
                opts.OutConfig = Bitmap.Config.From(type);
            return new Bitmap(bmp, opts?.InMutable ?? false);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            if (data == null || offset < 0 || length < 0 || offset + length > data.Length)
                throw new Java.Lang.IndexOutOfBoundsException();
            var slice = new byte[length];
            Array.Copy(data, offset, slice, 0, length);
            return Decode(slice, opts);
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length) => Task.Run(() => DecodeByteArray(data, offset, length));
        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts) => Task.Run(() => DecodeByteArray(data, offset, length, opts));

        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            byte[] data;
            try { data = File.ReadAllBytes(pathName); }
            catch (System.Exception e)
            {
                Console.Error.WriteLine("BitmapFactory: Unable to decode stream: java.io.FileNotFoundException: " + pathName + ": " + e.Message);
                if (opts != null) { opts.OutWidth = -1; opts.OutHeight = -1; }
                return null;
            }
            return Decode(data, opts);
        }

        public static Task<Bitmap> DecodeFileAsync(string pathName) => Task.Run(() => DecodeFile(pathName));
        public static Task<Bitmap> DecodeFileAsync(string pathName, Options opts) => Task.Run(() => DecodeFile(pathName, opts));

        public static Bitmap DecodeStream(Stream stream) => DecodeStream(stream, null, null);

        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            if (stream == null) return null;
            using var ms = new MemoryStream();
            stream.CopyTo(ms);
            return Decode(ms.ToArray(), opts);
        }

        public static Task<Bitmap> DecodeStreamAsync(Stream stream) => Task.Run(() => DecodeStream(stream));
        public static Task<Bitmap> DecodeStreamAsync(Stream stream, Rect outPadding, Options opts) => Task.Run(() => DecodeStream(stream, outPadding, opts));

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => DecodeResource(res, id, null);

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts)
        {
            var path = Android.Views.ResourceTable.FindDrawableFile(id);
            if (path == null || path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                return null;
            // Resources are decoded at their stored size, with res unused, unlike Android, which
            // scales drawables to the target density when InScaled is true.
            return DecodeFile(path, opts);
        }

        public static Task<Bitmap> DecodeResourceAsync(Android.Content.Res.Resources res, int id) => Task.Run(() => DecodeResource(res, id));
        public static Task<Bitmap> DecodeResourceAsync(Android.Content.Res.Resources res, int id, Options opts) => Task.Run(() => DecodeResource(res, id, opts));

    }
}
