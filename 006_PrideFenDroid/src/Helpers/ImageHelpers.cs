/*
 * Converts EXIF orientation codes to rotation angles, and encodes a Bitmap as a Base64 PNG string.
 */
using System.IO;
using Android.Graphics;
using Android.Util;

namespace PrideFen.Droid.Helpers
{
    public static class ImageHelpers
    {
        public static int ExifToDegrees(int exifOrientation)
        {
            // For example, code 6 gives 90; any code other than 6, 3 or 8 gives 0.
            if (exifOrientation == 6) return 90;
            else if (exifOrientation == 3) return 180;
            else if (exifOrientation == 8) return 270;

            return 0;
        }

        public static string EncodeToBase64(this Bitmap image)
        {
            using (var stream = new MemoryStream())
            {
                // PNG is lossless, so Android ignores the quality value 100 here.
                image.Compress(Bitmap.CompressFormat.Png, 100, stream);
                return Base64.EncodeToString(stream.ToArray(), Base64Flags.Default);
            }
        }
    }
}
