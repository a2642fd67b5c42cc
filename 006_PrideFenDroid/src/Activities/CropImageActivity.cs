/*
 * Shows a bitmap taken from ImageService.SourceBitmap in a CropImageView with a movable
 * HighlightView crop frame, then hands the cropped result back through ImageService.CropImageTcs.
 * OnCreate reads the aspect and output size extras, wires the cancel, done and rotate buttons, and
 * calls AddHighlightView to place the first frame. The done handler copies Crop.CropRect out of
 * sourceImage and, when an output size is given, resizes the copy through TransformImage. Rotation
 * replaces sourceImage through RotateImage and rebuilds the frame, so sourceImage and Crop are the
 * state every handler shares. OnDestroy recycles sourceImage once the activity is finishing.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using PrideFen.Droid.CustomViews;
using PrideFen.Droid.Services;
using System;

namespace PrideFen.Droid.Activities
{
    /// <summary>
    /// Listing these configuration changes makes Android keep this instance alive when the device
    /// rotates or the keyboard changes, instead of recreating it, so fields such as a rotated
    /// sourceImage survive those changes.
    /// </summary>
    [Activity(Label = "CropImageActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenLayout | ConfigChanges.ScreenSize)]
    public class CropImageActivity : Activity
    {
        Handler mHandler = new Handler();
        CropImageView imageView;
        Bitmap sourceImage;

        /// <summary>
        /// Aspect ratio parts for the crop frame and the target output size; zero, the default when
        /// an extra is missing, means no fixed ratio or no resize.
        /// </summary>
        int aspectX;
		int aspectY;
		int outputX;
		int outputY;
		bool scale;
		public HighlightView Crop { get; set; }
        bool scaleUp = true;
        const int NO_STORAGE_ERROR = -1;
        const int CANNOT_STAT_ERROR = -2;

		/// <summary>
		/// Set as soon as the done handler starts, so a second tap cannot build another bitmap or
		/// deliver a second result.
		/// </summary>
		public bool Saving { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.cropimage);

            imageView = FindViewById<CropImageView>(Resource.Id.image);

            Bundle extras = Intent.Extras;
            if (extras != null)
            {
                // The bitmap comes from the shared service, not from the intent; when there are no
                // extras it stays null and the activity closes just below.
                sourceImage = ImageService.SourceBitmap;
                aspectX = extras.GetInt("aspectX", 0);
                aspectY = extras.GetInt("aspectY", 0);
                outputX = extras.GetInt("outputX", 0);
                outputY = extras.GetInt("outputY", 0);
                scale = true;
                scaleUp = true;
            }

            if (sourceImage == null)
            {
                Finish();
                return;
            }

            Window.AddFlags(WindowManagerFlags.Fullscreen);

            var cancelBtn = FindViewById<Button>(Resource.Id.cropImageCancelBtn);
            // Cancel completes the shared task as cancelled, so whatever awaits the crop is
            // released, then closes the screen.
            cancelBtn.Click += (sender, e) => {
                ImageService.CropImageTcs.SetCanceled();
                Finish();
            };

            var doneButton = FindViewById<Button>(Resource.Id.cropImageOkBtn);
            doneButton.Click += (sender, e) =>
            {
                if (Saving) return;
                Saving = true;
                Rect r = Crop.CropRect;
                int width = r.Width();
                int height = r.Height();
                // The crop is first copied at its own pixel size, so a 480x270 frame gives a
                // 480x270 RGB 565 bitmap, which has no alpha channel.
                Bitmap croppedImage = Bitmap.CreateBitmap(width, height, Bitmap.Config.Rgb565);
                Canvas canvas = new Canvas(croppedImage);
                Rect dstRect = new Rect(0, 0, width, height);
                canvas.DrawBitmap(sourceImage, r, dstRect, null);
                if (outputX != 0 && outputY != 0)
                {
                    if (scale)
                    {
                        /* Scale the image to the required dimensions */
                        Bitmap old = croppedImage;
                        // TransformImage may return either its input or a new bitmap; the
                        // intermediate copy is recycled only when a new one came back.
                        croppedImage = TransformImage(new Matrix(),
                                    croppedImage, outputX,
                                    outputY, scaleUp);
                        if (old != croppedImage)
                        {
                            old.Recycle();
                        }
                    }
                    else
                    {
                        /* Don't scale the image crop it to the size requested.
                         * Create an new image with the cropped image in the
                         * center and the extra space filled.
                         */

                        // Don't scale the image but instead fill it so it's the
                        // required dimension
                        Bitmap b = Bitmap.CreateBitmap(outputX, outputY, Bitmap.Config.Rgb565);
                        Canvas can = new Canvas(b);

                        Rect srcR = Crop.CropRect;
                        Rect dstR = new Rect(0, 0, outputX, outputY);

                        // Half the size difference on each axis. For example, a 300x200 crop into
                        // 200x200 gives dx 50 and dy 0, so the source is inset 50 on each side to
                        // its central 200x200. A 100x100 crop into 200x200 gives dx -50, which
                        // instead shrinks the destination to a centred 100x100.
                        int dx = (srcR.Width() - dstR.Width()) / 2;
                        int dy = (srcR.Height() - dstR.Height()) / 2;

                        /* If the srcR is too big, use the center part of it. */
                        srcR.Inset(Math.Max(0, dx), Math.Max(0, dy));

                        /* If the dstR is too big, use the center part of it. */
                        dstR.Inset(Math.Max(0, -dx), Math.Max(0, -dy));

                        /* Draw the cropped bitmap in the center */
                        can.DrawBitmap(sourceImage, srcR, dstR, null);

                        /* Set the cropped bitmap as the new bitmap */
                        croppedImage.Recycle();
                        croppedImage = b;
                    }
                }
                // Casting -1 gives the same value as Result.Ok, so a caller using
                // StartActivityForResult sees success, while the bitmap itself travels through
                // CropImageTcs.
                SetResult((Result)NO_STORAGE_ERROR);
                ImageService.CropImageTcs.SetResult(croppedImage);
                Finish();
            };

            var rotateButton = FindViewById<ImageView>(Resource.Id.cropImageRotateButton);
            rotateButton.SetImageResource(Resource.Drawable.ic_24_rotate_right);
            rotateButton.Click += (o, e) =>
            {
                // RotateImage recycles the old bitmap whenever it makes a new one, so sourceImage
                // must be reassigned here; after a quarter turn its width and height swap.
                sourceImage = RotateImage(sourceImage, -90);

                RotationBitmap rotationBitmap = new RotationBitmap(sourceImage);

                imageView.SetImageRotationBitmapResetBase(rotationBitmap, true);
                // The frame is rebuilt from the new dimensions, because the old CropRect may no
                // longer fit inside the rotated image.
                AddHighlightView();
            };
			imageView.SetImageBitmapResetBase(sourceImage, true);
            AddHighlightView();

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Recycle is only called when the screen is finishing, so a screen rebuilt after a
            // configuration change still has the bitmap, and when it is not already recycled.
            if (IsFinishing && sourceImage != null && !sourceImage.IsRecycled)
            {
                sourceImage.Recycle();
            }
        }

        /// <summary>
        /// Replaces any existing frame with one centred on sourceImage, sized to four fifths of the
        /// shorter side and narrowed to the aspect ratio when both parts are non-zero. For a
        /// 1000x600 image with aspect 16:9, cropWidth is 600*4/5 = 480 and cropHeight is 480*9/16 =
        /// 270, so the frame spans x 260 to 740 and y 165 to 435.
        /// </summary>
        void AddHighlightView()
        {
            Crop = new HighlightView(imageView);

            int width = sourceImage.Width;
            int height = sourceImage.Height;

            Rect imageRect = new Rect(0, 0, width, height);

            int cropWidth = Math.Min(width, height) * 4 / 5;
            int cropHeight = cropWidth;

            if (aspectX != 0 && aspectY != 0)
            {
                // The larger aspect part keeps the base size and the other side shrinks, so the
                // frame never grows past the starting square and stays inside the image.
                if (aspectX > aspectY)
                {
                    cropHeight = cropWidth * aspectY / aspectX;
                }
                else
                {
                    cropWidth = cropHeight * aspectX / aspectY;
                }
            }

            int x = (width - cropWidth) / 2;
            int y = (height - cropHeight) / 2;

            RectF cropRect = new RectF(x, y, x + cropWidth, y + cropHeight);
            Crop.Setup(imageView.ImageMatrix, imageRect, cropRect, aspectX != 0 && aspectY != 0);

            imageView.ClearHighlightViews();
			Crop.Focused = true;
			imageView.AddHighlightView(Crop);
        }

        /// <summary>
        /// Rotates the bitmap about its centre into a new bitmap and recycles the input whenever a
        /// new one was made, so callers must use only the returned bitmap. Zero degrees or a null
        /// bitmap return the input untouched. An out of memory error returns the input unrotated
        /// and not recycled.
        /// </summary>
        public static Bitmap RotateImage(Bitmap b, int degrees)
        {
            if (degrees != 0 && b != null)
            {
                Matrix m = new Matrix();
                m.SetRotate((float)degrees, b.Width / 2f, b.Height / 2f);
                try
                {
                    Bitmap b2 = Bitmap.CreateBitmap(b, 0, 0, b.Width, b.Height, m, true);
                    if (b != b2)
                    {
                        b.Recycle();
                        b = b2;
                    }
                }
                catch (Java.Lang.OutOfMemoryError)
                {
                    // We have no memory to rotate. Return the original bitmap.
                }
            }
            return b;
        }

        /// <summary>
        /// Fits source into targetWidth x targetHeight. When scaleUp is false and source is smaller
        /// on some axis, it centres as much of the image as fits on a new target-sized bitmap, with
        /// no scaling. Otherwise it scales by the factor that matches the target on the tighter
        /// axis, skipping the scaling when that factor is between 0.9 and 1, then cuts the target
        /// size from the centre. The scaler passed in is modified, and source is not recycled here.
        /// </summary>
        public static Bitmap TransformImage(Matrix scaler, Bitmap source, int targetWidth, int targetHeight, bool scaleUp)
        {
            int deltaX = source.Width - targetWidth;
			int deltaY = source.Height - targetHeight;
            if (!scaleUp)
            {
                // In this case the bitmap is smaller, at least in one dimension,
                // than the target.  Transform it by placing as much of the image
                // as possible into the target and leaving the top/bottom or
                // left/right (or both) black.
                if (deltaX < 0 || deltaY < 0)
                {
                    Bitmap b = Bitmap.CreateBitmap(targetWidth, targetHeight, Bitmap.Config.Argb8888);
                    Canvas c = new Canvas(b);

                    int deltaXHalf = Math.Max(0, deltaX / 2);
                    int deltaYHalf = Math.Max(0, deltaY / 2);
                    // For a 100x300 source into 200x200, deltaX is -100 and deltaY is 100, so Src
                    // covers x 0 to 100 and y 50 to 250, and Dst covers x 50 to 150 and y 0 to
                    // 200, leaving empty bands on the left and right.
                    Rect Src = new Rect(deltaXHalf,
                            deltaYHalf,
                            deltaXHalf + Math.Min(targetWidth, source.Width),
                            deltaYHalf + Math.Min(targetHeight, source.Height));

                    int dstX = (targetWidth - Src.Width()) / 2;
                    int dstY = (targetHeight - Src.Height()) / 2;

                    Rect Dst = new Rect(dstX,
                            dstY,
                            targetWidth - dstX,
                            targetHeight - dstY);
                    c.DrawBitmap(source, Src, Dst, null);
                    return b;
                }
            }

            float bitmapWidthF = source.Width;
			float bitmapHeightF = source.Height;

			float bitmapAspect = bitmapWidthF / bitmapHeightF;
			float viewAspect = (float)targetWidth / (float)targetHeight;

            // A relatively wider bitmap is scaled to the target height, so its width overflows and
            // is cropped. For example, 400x200 into 100x100 scales by 0.5 to 200x100, then dx1 of
            // 100 keeps x 50 to 150.
            if (bitmapAspect > viewAspect)
            {
                float scale = targetHeight / bitmapHeightF;
                if (scale < .9F || scale > 1F)
                {
                    scaler.SetScale(scale, scale);
                }
                else
                {
                    scaler = null;
                }
            }
            else
            {
                float scale = targetWidth / bitmapWidthF;
                if (scale < .9F || scale > 1F)
                {
                    scaler.SetScale(scale, scale);
                }
                else
                {
                    scaler = null;
                }
            }

            Bitmap b1;
            if (scaler != null)
            {
                b1 = Bitmap.CreateBitmap(source, 0, 0,
                        source.Width, source.Height, scaler, true);
            }
            else
            {
                b1 = source;
            }

            int dx1 = Math.Max(0, b1.Width - targetWidth);
            int dy1 = Math.Max(0, b1.Height - targetHeight);

            Bitmap b2 = Bitmap.CreateBitmap(
                    b1,
                    dx1 / 2,
                    dy1 / 2,
                    targetWidth,
                    targetHeight
            );

            if (b1 != source)
            {
                b1.Recycle();
            }

            return b2;
        }
    }
}
