/*
 * Decodes an image file or stream into an Android Bitmap, optionally downsampled toward a
 * requested minimum size. When both dimensions are positive, it first decodes only the bounds,
 * rewinds the buffered stream and picks a sample size; otherwise it decodes at full size. Failures
 * give null instead of an exception.
 */
using System;
using System.IO;
using System.Linq;
using Android.Graphics;

namespace PrideFen.Droid.Services
{
    public static class Thumbnails
    {
        public static Bitmap CreateScaledBitmapFromPath(string path, int minimumDesiredBitmapWith, int minimumDesiredBitmapHeight)
        {
            try
            {
                // The FileStream is closed when CreateScaledBitmapFromStream disposes its
                // BufferedStream wrapper. An error opening the file returns null.
                return CreateScaledBitmapFromStream(new FileStream(path, FileMode.Open, FileAccess.Read), minimumDesiredBitmapWith, minimumDesiredBitmapHeight);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static Bitmap CreateScaledBitmapFromStream(Stream s, int minimumDesiredBitmapWidth, int minimumDesiredBitmapHeight)
        {
            BufferedStream bufferedStream = null;
            Bitmap bitmap = null;

            try
            {
                using (bufferedStream = new BufferedStream(s))
                {
                    var bmOptions = new BitmapFactory.Options();

                    if (minimumDesiredBitmapWidth > 0 && minimumDesiredBitmapHeight > 0)
                    {
                        var justBoundsOptions = new BitmapFactory.Options();
                        justBoundsOptions.InJustDecodeBounds = true;

                        BitmapFactory.DecodeStream(bufferedStream, null, justBoundsOptions);

                        int srcWidth = justBoundsOptions.OutWidth;
                        int srcHeight = justBoundsOptions.OutHeight;

                        // The bounds pass has consumed the stream, so it is rewound for the real
                        // decode. This needs a seekable source; otherwise the exception is caught
                        // and null is returned.
                        bufferedStream.Position = 0;

                        // Takes the smaller of the width and height ratios, floored and at least
                        // 1, so both sides stay at or above the minimum. A 4000×3000 image asked
                        // for 1000×1000 gives min(4, 3) = 3, which Android rounds down to the
                        // power of two 2.
                        bmOptions.InSampleSize = Math.Max(1, (int)System.Math.Min((double)srcWidth / (double)minimumDesiredBitmapWidth, (double)srcHeight / (double)minimumDesiredBitmapHeight));
                    }

                    // DecodeStream returns null for data it cannot decode, and any exception also
                    // leaves bitmap null.
                    bitmap = BitmapFactory.DecodeStream(bufferedStream, null, bmOptions);
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                try
                {
                    if (bufferedStream != null)
                        bufferedStream.Close();
                }
                catch (Exception e)
                {
                    //failed to close
                }
            }

            return bitmap;
        }
    }
}
