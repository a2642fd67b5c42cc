using Android.Graphics;

namespace PrideFen.Droid.CustomViews
{
    /// <summary>
    /// A bitmap together with the rotation, in degrees clockwise, it should be shown with.
    /// CropImageView displays it through GetRotateMatrix.
    /// </summary>
    public class RotationBitmap
    {
        private int _rotation;

        public RotationBitmap(Bitmap bitmap) : this(bitmap, 0)
        {
        }

        public RotationBitmap(Bitmap bitmap, int rotation)
        {
            Bitmap = bitmap;
            Rotation = rotation;
        }

        public Bitmap Bitmap { get; set; }

        /// <summary>
        /// Kept between 0 and 359; -90 is stored as 270.
        /// </summary>
        public int Rotation
        {
            get { return _rotation; }
            set { _rotation = ((value % 360) + 360) % 360; }
        }

        /// <summary>
        /// True when the rotation is a quarter or three quarter turn, so width and height swap.
        /// </summary>
        public bool IsOrientationChanged
        {
            get { return (Rotation / 90) % 2 != 0; }
        }

        /// <summary>
        /// Width as displayed, after the rotation.
        /// </summary>
        public int Width
        {
            get
            {
                if (Bitmap == null) return 0;
                return IsOrientationChanged ? Bitmap.Height : Bitmap.Width;
            }
        }

        /// <summary>
        /// Height as displayed, after the rotation.
        /// </summary>
        public int Height
        {
            get
            {
                if (Bitmap == null) return 0;
                return IsOrientationChanged ? Bitmap.Width : Bitmap.Height;
            }
        }

        /// <summary>
        /// Maps bitmap pixels to the rotated picture: the bitmap centre is moved to the origin,
        /// turned, then moved to the centre of the rotated picture, so its top-left is (0,0).
        /// </summary>
        public Matrix GetRotateMatrix()
        {
            var matrix = new Matrix();
            if (Bitmap != null && Rotation != 0)
            {
                matrix.PostTranslate(-Bitmap.Width / 2f, -Bitmap.Height / 2f);
                matrix.PostRotate(Rotation);
                matrix.PostTranslate(Width / 2f, Height / 2f);
            }
            return matrix;
        }

        public void Recycle()
        {
            if (Bitmap != null)
            {
                Bitmap.Recycle();
                Bitmap = null;
            }
        }
    }
}
