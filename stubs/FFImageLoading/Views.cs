// Stand-in for FFImageLoading's Android view (FFImageLoading.Views.ImageViewAsync, Xamarin.FFImageLoading): an
// ImageView that FFImageLoading loads into; nothing more.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace FFImageLoading.Views
{
    public class ImageViewAsync : ImageView
    {
        public ImageViewAsync(Context context) : base(context)
        {
        }

        public ImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
