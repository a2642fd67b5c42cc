/*
 * Converts, resizes and compresses images with Android's BitmapFactory, Bitmap and Canvas, and
 * starts a crop screen. The path overloads of ConvertToJpg and ConvertToPng encode into a
 * MemoryStream and pass it to Save, which rewinds it and writes it to disk. The byte overloads
 * return the encoded bytes instead. DownScale and the byte ReScale decode first and then delegate
 * to the Bitmap ReScale, which applies a scale matrix. The ImageCompression overloads read only
 * the bounds first and fit the requested box to the image's orientation. They then pick a sample
 * size so the full decode stays small, stretch the decoded bitmap onto a target canvas and encode
 * it. CropImage stores the source bitmap and a completion source in static properties and returns
 * that source's task.
 */
namespace PrideFen.Droid.Services
{
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Media;
    using PrideFen.Core;
    using PrideFen.Core.Forms.FormInputs.FormComponents;
    using PrideFen.Core.Services.Interfaces;
    using PrideFen.Droid.Activities;
    using System;
    using System.IO;
    using System.Threading.Tasks;

    [Preserve(AllMembers = true)]
    public class ImageService : IImageService
    {
        public ImageService()
        {
        }

        /// <summary>
        /// The stream from the overload below ends up positioned at its end after encoding. Save
        /// rewinds it before copying, and the using disposes it once it is written.
        /// </summary>
        public async Task ConvertToJpg(string src, string dst)
        {
            Stream stream = await this.ConvertToJpg(src);
            Stream outStream = stream;
            using (outStream)
            {
                await Save(outStream, dst);
            }
        }

        public async Task<Stream> ConvertToJpg(string src)
        {
            Stream stream = new MemoryStream();
            Bitmap bitmap = BitmapFactory.DecodeFile(src);
            // JPEG has no alpha channel. The copy is filled opaque white and the original is drawn
            // over it, so transparent pixels come out white.
            if (bitmap.HasAlpha)
            {
                Bitmap bitmap2 = bitmap.Copy(Bitmap.Config.Argb8888, true);
                Canvas canvas = new Canvas(bitmap2);
                canvas.DrawColor(Color.White);
                canvas.DrawBitmap(bitmap, 0f, 0f, null);
                bitmap = bitmap2;
            }
            // Encodes at quality 100. The stream is returned without rewinding, and the caller
            // owns disposing it.
            await bitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, stream);
            return stream;
        }

        /// <summary>
        /// Applies the same white flattening as the path overload. ToArray copies the whole buffer
        /// regardless of stream position, so no rewind is needed.
        /// </summary>
        public async Task<byte[]> ConvertToJpg(byte[] src)
        {
            byte[] buffer;
            Bitmap bitmap = BitmapFactory.DecodeByteArray(src, 0, src.Length);
            if (bitmap.HasAlpha)
            {
                Bitmap bitmap2 = bitmap.Copy(Bitmap.Config.Argb8888, true);
                Canvas canvas = new Canvas(bitmap2);
                canvas.DrawColor(Color.White);
                canvas.DrawBitmap(bitmap, 0f, 0f, null);
                bitmap = bitmap2;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                await bitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, stream);
                buffer = stream.ToArray();
            }
            return buffer;
        }

        public async Task ConvertToPng(string src, string dst)
        {
            Stream stream = await this.ConvertToPng(src);
            Stream outStream = stream;
            using (outStream)
            {
                await Save(outStream, dst);
            }
        }

        /// <summary>
        /// PNG keeps alpha, so there is no flattening, and Android's encoder ignores the quality
        /// value for this lossless format.
        /// </summary>
        public async Task<Stream> ConvertToPng(string src)
        {
            Bitmap bitmap = BitmapFactory.DecodeFile(src);
            Stream stream = new MemoryStream();
            await bitmap.CompressAsync(Bitmap.CompressFormat.Png, 100, stream);
            return stream;
        }

        public async Task<byte[]> ConvertToPng(byte[] src)
        {
            byte[] buffer;
            Bitmap bitmap = BitmapFactory.DecodeByteArray(src, 0, src.Length);
            using (MemoryStream stream = new MemoryStream())
            {
                await bitmap.CompressAsync(Bitmap.CompressFormat.Png, 100, stream);
                buffer = stream.ToArray();
            }
            return buffer;
        }

        private async Task Save(Stream stream, string dst)
        {
            // The encoders leave the position at the end, so without the rewind CopyToAsync would
            // write an empty file. A stream that cannot seek is copied from wherever it stands.
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            // FileMode.Create replaces any existing file at dst.
            Stream outStream = new FileStream(dst, FileMode.Create, FileAccess.Write);
            using (outStream)
            {
                await stream.CopyToAsync(outStream);
            }
        }

        public byte[] ReScale(byte[] src, int newWidth, int newHeight, bool keepRatio = true)
        {
            Bitmap bitmap = global::Android.Graphics.BitmapFactory.DecodeByteArray(src, 0, src.Length);
            return this.ReScale(bitmap, newWidth, newHeight, keepRatio);
        }

        /// <summary>
        /// Disposes both the resized bitmap and the caller's bitmap, so the argument must not be
        /// used after this returns.
        /// </summary>
        public byte[] ReScale(Bitmap bitmap, int newWidth, int newHeight, bool keepRatio = true)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            float scaleWidth = ((float) newWidth) / ((float) width);
            float scaleHeight = ((float) newHeight) / ((float) height);
            Matrix matrix = new Matrix();
            if (keepRatio)
            {
                // Taking the smaller factor makes both sides fit. For 400x200 into 100x100 the
                // factors are 0.25 and 0.5, so 0.25 is used and the result is 100x50. Without
                // keepRatio the image is stretched to 100x100.
                float scale = Math.Min(scaleWidth, scaleHeight);
                matrix.PostScale(scale, scale);
            }
            else
            {
                matrix.PostScale(scaleWidth, scaleHeight);
            }
            Bitmap bitmap2 = Bitmap.CreateBitmap(bitmap, 0, 0, width, height, matrix, false);
            byte[] buffer = bitmap2.ToByteArray(null);
            bitmap.Dispose();
            bitmap = null;
            bitmap2.Dispose();
            return buffer;
        }

        /// <summary>
        /// Returns the very same src array, not re-encoded, when both sides already fit. For
        /// example, a 300x200 image against 400x400 comes back unchanged. Otherwise it is rescaled.
        /// </summary>
        public byte[] DownScale(byte[] src, int with, int height, bool keepRatio = true)
        {
            Bitmap bitmap = global::Android.Graphics.BitmapFactory.DecodeByteArray(src, 0, src.Length);
            return ((bitmap.Width <= with) && (bitmap.Height <= height)) ? src : this.ReScale(bitmap, with, height, keepRatio);
        }

        /// <summary>
        /// A width or height of 0 means keep the image's own size on that side.
        /// </summary>
        public byte[] ImageCompression(string filePath, int width, int height, MimeType mimeType = MimeType.JPEG, bool keepRatio = true, int compressionPercentage = 80)
        {
            Bitmap dst = null;
            BitmapFactory.Options opts = new BitmapFactory.Options();
            // A bounds-only decode fills OutWidth and OutHeight without allocating pixels, and
            // BitmapFactory returns null for it.
            opts.InJustDecodeBounds = true;
            Bitmap src = BitmapFactory.DecodeFile(filePath, opts);
            int outHeight = opts.OutHeight;
            int outWidth = opts.OutWidth;
            width = (width == 0) ? outWidth : width;
            height = (height == 0) ? outHeight : height;
            // Orients the requested box like the image. For a portrait image maxHeight is the
            // larger requested side, otherwise it is the smaller, and maxWidth takes the other
            // one. Example: a 4000x3000 landscape image with width 800 and height 1200 gives
            // maxHeight 800 and maxWidth 1200.
            float maxHeight = (outHeight > outWidth) ? ((height > width) ? ((float) height) : ((float) width)) : ((height <= width) ? ((float) height) : ((float) width));
            float maxWidth = (maxHeight == height) ? ((float) width) : ((float) height);
            float imgRatio = ((float) outWidth) / ((float) outHeight);
            float maxRatio = maxWidth / maxHeight;
            // Fits the image inside the box while keeping its ratio. Example: imgRatio
            // 4000/3000=1.333 is less than maxRatio 1200/800=1.5, so the height limit rules. The
            // factor is 800/3000=0.2667, outWidth becomes (int)1066.67=1066 and outHeight becomes
            // 800.
            if ((outHeight > maxHeight) || (outWidth > maxWidth))
            {
                if (imgRatio < maxRatio)
                {
                    imgRatio = maxHeight / ((float) outHeight);
                    outWidth = (int) (imgRatio * outWidth);
                    outHeight = (int) maxHeight;
                }
                else if (imgRatio > maxRatio)
                {
                    imgRatio = maxWidth / ((float) outWidth);
                    outHeight = (int) (imgRatio * outHeight);
                    outWidth = (int) maxWidth;
                }
                else
                {
                    outHeight = (int) maxHeight;
                    outWidth = (int) maxWidth;
                }
            }
            // opts still holds the original bounds here. For 4000x3000 against 1066x800 the sample
            // size is 4.
            opts.InSampleSize = this.CalculateInSampleSize(opts, outWidth, outHeight);
            opts.InJustDecodeBounds = false;
            opts.InPurgeable = true;
            opts.InInputShareable = true;
            opts.InTempStorage = new byte[0x4000];
            try
            {
                src = BitmapFactory.DecodeFile(filePath, opts);
            }
            catch (Exception)
            {
            }
            try
            {
                dst = Bitmap.CreateBitmap(outWidth, outHeight, Bitmap.Config.Argb8888);
            }
            catch (Exception)
            {
            }
            // After the real decode, opts.OutWidth and OutHeight hold the sampled size, 1000x750
            // in the example. These ratios (1066/1000 and 800/750) therefore stretch the decoded
            // bitmap to exactly outWidth by outHeight.
            float ratioX = outWidth / ((float) opts.OutWidth);
            float ratioY = outHeight / ((float) opts.OutHeight);
            float pivotX = outWidth / 2f;
            float pivotY = outHeight / 2f;
            Matrix matrix = new Matrix();
            matrix.SetScale(ratioX, ratioY, pivotX, pivotY);
            // The bitmap is placed with its centre on the pivot and scaled around that point, so
            // it fills dst evenly. The filter flag smooths the scaling.
            new Canvas(dst) { Matrix = matrix }.DrawBitmap(src, pivotX - (src.Width / 2f), pivotY - (src.Height / 2f), new Paint(PaintFlags.FilterBitmap));
            try
            {
                // EXIF Orientation values 6, 3 and 8 rotate by 90, 180 and 270 degrees. Any other
                // value leaves an identity matrix, so the copy below is unrotated. A 90 or 270
                // turn swaps the output's width and height.
                int attributeInt = new ExifInterface(filePath).GetAttributeInt("Orientation", 0);
                Matrix matrix2 = new Matrix();
                if (attributeInt == 6)
                {
                    matrix2.PostRotate(90f);
                }
                else if (attributeInt == 3)
                {
                    matrix2.PostRotate(180f);
                }
                else if (attributeInt == 8)
                {
                    matrix2.PostRotate(270f);
                }
                dst = Bitmap.CreateBitmap(dst, 0, 0, dst.Width, dst.Height, matrix2, true);
            }
            catch (IOException)
            {
            }
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                // Any MimeType other than JPEG is encoded as PNG.
                Bitmap.CompressFormat format = (mimeType == MimeType.JPEG) ? Bitmap.CompressFormat.Jpeg : Bitmap.CompressFormat.Png;
                dst.Compress(format, compressionPercentage, stream);
            }
            catch (FileNotFoundException)
            {
            }
            return stream.ToArray();
        }

        /// <summary>
        /// Works like the path overload, except that the sample size comes from BitmapExtensions
        /// and no EXIF rotation step follows the scaling.
        /// </summary>
        public byte[] ImageCompression(byte[] src, int width, int height, MimeType mimeType = MimeType.JPEG, bool keepRatio = true, int compressionPercentage = 80)
        {
            Bitmap dst = null;
            BitmapFactory.Options opts = new BitmapFactory.Options();
            opts.InJustDecodeBounds = true;
            Bitmap bitmap2 = BitmapFactory.DecodeByteArray(src, 0, src.Length, opts);
            int outHeight = opts.OutHeight;
            int outWidth = opts.OutWidth;
            width = (width == 0) ? outWidth : width;
            height = (height == 0) ? outHeight : height;
            float maxHeight = (outHeight > outWidth) ? ((height > width) ? ((float) height) : ((float) width)) : ((height <= width) ? ((float) height) : ((float) width));
            float maxWidth = (maxHeight == height) ? ((float) width) : ((float) height);
            float imgRatio = ((float) outWidth) / ((float) outHeight);
            float maxRatio = maxWidth / maxHeight;
            if ((outHeight > maxHeight) || (outWidth > maxWidth))
            {
                if (imgRatio < maxRatio)
                {
                    imgRatio = maxHeight / ((float) outHeight);
                    outWidth = (int) (imgRatio * outWidth);
                    outHeight = (int) maxHeight;
                }
                else if (imgRatio > maxRatio)
                {
                    imgRatio = maxWidth / ((float) outWidth);
                    outHeight = (int) (imgRatio * outHeight);
                    outWidth = (int) maxWidth;
                }
                else
                {
                    outHeight = (int) maxHeight;
                    outWidth = (int) maxWidth;
                }
            }
            opts.InSampleSize = BitmapExtensions.CalculateInSampleSize(opts, outWidth, outHeight);
            opts.InJustDecodeBounds = false;
            opts.InPurgeable = true;
            opts.InInputShareable = true;
            opts.InTempStorage = new byte[0x4000];
            try
            {
                bitmap2 = BitmapFactory.DecodeByteArray(src, 0, src.Length, opts);
            }
            catch (Exception)
            {
            }
            try
            {
                dst = Bitmap.CreateBitmap(outWidth, outHeight, Bitmap.Config.Argb8888);
            }
            catch (Exception)
            {
            }
            float ratioX = outWidth / ((float) opts.OutWidth);
            float ratioY = outHeight / ((float) opts.OutHeight);
            float pivotX = outWidth / 2f;
            float pivotY = outHeight / 2f;
            Matrix matrix = new Matrix();
            matrix.SetScale(ratioX, ratioY, pivotX, pivotY);
            new Canvas(dst) { Matrix = matrix }.DrawBitmap(bitmap2, pivotX - (bitmap2.Width / 2f), pivotY - (bitmap2.Height / 2f), new Paint(PaintFlags.FilterBitmap));
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                Bitmap.CompressFormat format = (mimeType == MimeType.JPEG) ? Bitmap.CompressFormat.Jpeg : Bitmap.CompressFormat.Png;
                dst.Compress(format, compressionPercentage, stream);
            }
            catch (FileNotFoundException)
            {
            }
            return stream.ToArray();
        }

        /// <summary>
        /// Picks a decode sample size from the original bounds held in options against the
        /// requested size. 1 means full resolution.
        /// </summary>
        public int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;
            if ((outHeight > reqHeight) || (outWidth > reqWidth))
            {
                int heightRatio = (int) Math.Round((double) (((float) outHeight) / ((float) reqHeight)));
                int widthRatio = (int) Math.Round((double) (((float) outWidth) / ((float) reqWidth)));
                // The smaller of the two rounded ratios is used, so the tighter side is not shrunk
                // much below its requested size. For 4000x3000 against 1066x800, both round to 4.
                inSampleSize = (heightRatio < widthRatio) ? heightRatio : widthRatio;
            }
            float totalPixels = outWidth * outHeight;
            float totalReqPixelsCap = (reqWidth * reqHeight) * 2;
            // Then the size grows until the decoded pixel count is at most twice the requested
            // count. For 10000x1000 against 1000x1000 the ratio pick gives 1, but 10,000,000
            // pixels exceeds the cap of 2,000,000. Size 2 gives 2,500,000, still too many, and
            // size 3 gives about 1,111,111, so 3 is returned.
            while ((totalPixels / (inSampleSize * inSampleSize)) > totalReqPixelsCap)
            {
                inSampleSize++;
            }
            return inSampleSize;
        }

        /// <summary>
        /// Each CropImage call replaces this, so only the most recent request's task can be
        /// completed through it.
        /// </summary>
        public static TaskCompletionSource<Bitmap> CropImageTcs { get; private set; }

        public static Bitmap SourceBitmap { get; private set; }

        public static Task<Bitmap> CropImage(Bitmap sourceImage, int aspectX = 1, int aspectY = 1)
        {
            CropImageTcs = new TaskCompletionSource<Bitmap>();
            // The previously stored bitmap is recycled before being replaced, so it must no longer
            // be in use by then.
            SourceBitmap?.Recycle();
            SourceBitmap = sourceImage;
            // Starts the crop activity from the current activity, passing the aspect ratio and
            // scale flag as extras. The returned task completes only when a result is set on
            // CropImageTcs, which this method does not do.
            Intent intent = new Intent(XActivity.CurrentActivity, typeof(CropImageActivity));
            intent.PutExtra("aspectX", aspectX);
            intent.PutExtra("aspectY", aspectY);
            intent.PutExtra("scale", true);
            XActivity.CurrentActivity.StartActivity(intent);
            return CropImageTcs.Task;
        }
    }
}
