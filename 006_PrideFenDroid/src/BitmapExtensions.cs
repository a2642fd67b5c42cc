/*
 * Android image helpers for decoding with power-of-two downsampling, rotating, expanding
 * grayscale, compressing to bytes and moving image bytes to and from files. Each decode helper
 * decodes twice: once for the dimensions only, then again with a factor from
 * CalculateInSampleSize. FlipImage chains these steps: it decodes the bytes downsampled against
 * the display size, rotates them, and re-encodes the result as JPEG.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics;
using Android.Media;

namespace PrideFen.Droid
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// Returns the same array, not a copy, when angle is 0. Otherwise the result is a new
        /// quality-100 JPEG that may also be downsampled, so a rotation can shrink the image.
        /// App.CurrentActivity must be set, because the display size comes from its window manager.
        /// </summary>
        public async static Task<byte[]> FlipImage(this byte[] imageData, float angle)
        {
            if (angle == 0)
            {
                return imageData;
            }

            var scaledBitmap = default(byte[]);
            var bitmap = default(Bitmap);
            var display = App.CurrentActivity.WindowManager.DefaultDisplay;
            var width = display.Width;
            var height = display.Height;

            using (bitmap = LoadScaledDownBitmapForDisplay(imageData, width, height))
            {
                var matrix = new Matrix();
                matrix.PostRotate(angle);

                using (var rotatedBitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true))
                {
                    // Save the scaled down bitmap to memory.
                    using (MemoryStream baos = new MemoryStream())
                    {
                        await rotatedBitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, baos);
                        scaledBitmap = baos.ToArray();
                    }
                }
            }

            return scaledBitmap;
        }

        /// <summary>
        /// Builds an opaque ARGB_8888 bitmap by reading each source pixel's alpha component as the
        /// gray level. For example, alpha 128 becomes RGB(128,128,128). It works pixel by pixel
        /// through GetPixel and SetPixel, so the cost grows with width times height.
        /// </summary>
        public static Bitmap GrayToARGB(Bitmap gray)
        {
            var argb = Bitmap.CreateBitmap(gray.Width, gray.Height, Bitmap.Config.Argb8888);
            for (int y = 0; y < argb.Height; y++)
            {
                for (int x = 0; x < argb.Width; x++)
                {
                    int g = Color.GetAlphaComponent(gray.GetPixel(x, y));
                    argb.SetPixel(x, y, Color.Rgb(g, g, g));
                }
            }
            return argb;
        }

        public static byte[] ToByteArray(this Bitmap bitmap, Bitmap.CompressFormat compressionFormat = null)
        {
            byte[] imageData = null;
            MemoryStream stream = null;

            // A null format defaults to JPEG. Quality is fixed at 100, which PNG ignores because
            // it is lossless.
            compressionFormat = compressionFormat ?? Bitmap.CompressFormat.Jpeg;

            using (stream = new MemoryStream())
            {
                bitmap.Compress(compressionFormat, 100, stream);
                imageData = stream.ToArray();
            }

            return imageData;
        }

        /// <summary>
        /// Compresses into memory first, then rewinds before copying, because Compress leaves the
        /// position at the end and CopyToAsync would otherwise copy nothing. File.Create replaces
        /// any existing file.
        /// </summary>
        public async static Task Save(this Bitmap bitmap, string filename, Bitmap.CompressFormat compressFormat)
        {
            compressFormat = compressFormat ?? Bitmap.CompressFormat.Jpeg;
            MemoryStream stream = null;

            using (stream = new MemoryStream())
            {
                bitmap.Compress(compressFormat, 100, stream);

                using (var fileStream = File.Create(filename))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    await stream.CopyToAsync(fileStream);
                }
            }
        }

        /// <summary>
        /// Writes the bytes to the file unchanged, with no decode or re-encode, and replaces any
        /// existing file.
        /// </summary>
        public async static Task Save(this byte[] imageData, string filename)
        {
            MemoryStream stream = null;

            using (stream = new MemoryStream(imageData))
            {
                using (var fileStream = File.Create(filename))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    await stream.CopyToAsync(fileStream);
                }
            }
        }

        public static byte[] Load(string filename)
        {
            return System.IO.File.ReadAllBytes(filename);
        }

        /// <summary>
        /// Swallows every exception, so a missing file, bad path or permission error is ignored
        /// without notice.
        /// </summary>
        public static void Delete(string filename)
        {
            try
            {
                System.IO.File.Delete(filename);
            }
            catch (System.Exception)
            {
            }
        }

        public async static Task<Bitmap> LoadScaledDownBitmapForDisplayAsync(Resources res, int resourceID,
            int reqWidth, int reqHeight)
        {
            // First decode with inJustDecodeBounds=true to check dimensions
            var options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;
            // With InJustDecodeBounds set, this call only fills OutWidth and OutHeight and
            // allocates no pixels.
            BitmapFactory.DecodeResource(res, resourceID, options);

            // Calculate inSampleSize
            options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);

            // Decode bitmap with inSampleSize set
            options.InJustDecodeBounds = false;
            return await BitmapFactory.DecodeResourceAsync(res, resourceID, options);
        }

        public static Bitmap LoadScaledDownBitmapForDisplay(this string path,
            int reqWidth, int reqHeight)
        {
            var options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;
            BitmapFactory.DecodeFile(path, options);
            var outHeight = options.OutHeight;
            var outWidth = options.OutWidth;
            options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);
            options.InJustDecodeBounds = false;
            var scaledBitmap = BitmapFactory.DecodeFile(path, options);

            return scaledBitmap;
        }

        /// <summary>
        /// Byte-array variant used by FlipImage. It decodes the whole array twice, and image must
        /// be non-null because its Length is read.
        /// </summary>
        public static Bitmap LoadScaledDownBitmapForDisplay(byte[] image,
            int reqWidth, int reqHeight)
        {
            var options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;
            BitmapFactory.DecodeByteArray(image, 0, image.Length, options);
            options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);
            options.InJustDecodeBounds = false;
            var scaledBitmap = BitmapFactory.DecodeByteArray(image, 0, image.Length, options);

            return scaledBitmap;
        }

        /// <summary>
        /// Returns 1 when the image already fits the request. Example: an 8000×6000 image with a
        /// 1080×1920 request has halves 4000 and 3000. At factor 1, 3000&gt;1920 and 4000&gt;1080,
        /// so the factor doubles to 2. At 2, 1500 is not above 1920, and 4000 and 3000 are within
        /// 4096, so it returns 2.
        /// </summary>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            float height = (float)options.OutHeight;
            float width = (float)options.OutWidth;

            double inSampleSize = 1D;

            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = (int)(height / 2);
                int halfWidth = (int)(width / 2);

                // Calculate the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                while ((halfHeight / inSampleSize) > reqHeight
                        && (halfWidth / inSampleSize) > reqWidth
                        || ((height / inSampleSize) > 4096 || (width / inSampleSize) > 4096))
                {
                    inSampleSize *= 2;
                }
            }

            return (int)inSampleSize;
        }
    }
}
