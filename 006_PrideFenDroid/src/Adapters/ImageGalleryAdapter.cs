/*
 * Binds a list of BitmapObject items to list rows that each show one ImageView. Placeholder items
 * get a fixed camera drawable. Other items get the image at ImagePath, scaled down to 100 by 100
 * for display. Rows are recycled, and each row's ImageView is cached in its Tag so it is looked up
 * once per inflated row.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using PrideFen.Core.ViewModels;
using Java.Util;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Services.Interfaces;
using Android.Graphics;
using Android.Views;

namespace PrideFen.Droid.Adapters
{
    public class ImageGalleryAdapter : ArrayAdapter<BitmapObject>
    {
        public ImageGalleryAdapter(Context ctx, List<BitmapObject> imgs) 
            : base(ctx, 0,imgs)
        {

        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            ImageView iconImageView;
            BitmapObject currentItem = GetItem(position);

            if (convertView == null)
            {
                convertView = LayoutInflater.From(this.Context).Inflate(
                   Resource.Layout.ImageInputRowContent, parent, false);
                iconImageView = convertView.FindViewById<ImageView>(Resource.Id.ImageRowIcon);
                // Storing the ImageView in Tag lets recycled rows skip FindViewById. The else
                // branch depends on every row inflated here carrying this Tag.
                convertView.Tag = iconImageView;
            }
            else
            {
                iconImageView = convertView.Tag as ImageView;
            }

            if (currentItem.IsPlaceholder) {
                iconImageView.SetImageResource(Resource.Drawable.camerahd__0009_document);
            }
            else
            { 
                // The 100 by 100 bounds keep thumbnails small however large the source file is.
                using (var bitmap = BitmapExtensions.LoadScaledDownBitmapForDisplay(currentItem.ImagePath, 100, 100))
                    iconImageView.SetImageBitmap(bitmap);
            }
                       

            return convertView;
        }
    }

    public class BitmapObject
    {
        public string ImagePath { get; set; }

        public bool IsPlaceholder { get; set; }
    }
}
