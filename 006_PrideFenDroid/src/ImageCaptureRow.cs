/*
 * Shows an image field's captured photos in a horizontal gallery and keeps it in step with the
 * component's list of image ids. The constructor re-runs UpdateImageGallery both when the bound
 * ImagesIds property is replaced and when that collection changes. Each update builds one entry
 * per slot, adds a spare placeholder while another photo may be taken, and swaps the entries into
 * the adapter on the UI thread. Nothing is drawn until ImageGallery has been assigned.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Droid.Adapters;
using Android.Net;
using Android.Graphics;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using Android.Views;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Droid
{
    public class ImageCaptureRow : EFormInputRow
    {
        private ImageComponent _imageComponent { get; set; }
        private Binding _imagesIdsBinding;

        private ImageComponent ImageComponent
        {
            get => _imageComponent;
            set => _imageComponent = value;
        }
        public TextView TitleSubTextView { get; set; }
        public HorizontalListView ImageGallery { get; set; }
        public ImageGalleryAdapter GalleryAdapter { get; set; }

        public Button ReadButton { get; set; }

        public ImageCaptureRow(InputTemplate inputInput, IImageComponent iimageComponent) : base(inputInput)
        {
            if(iimageComponent != null)
                _imageComponent = iimageComponent.ImageComponent;
            // The binding reacts to a new ImagesIds collection being set, while the
            // CollectionChanged handler below stays on the collection present at construction.
            this._imagesIdsBinding = this.SetBinding(() => ImageComponent.ImagesIds).WhenSourceChanges(async () =>
            {
                await UpdateImageGallery();
            });
            _imageComponent.ImagesIds.CollectionChanged += async (sender, e) =>
            {
                await UpdateImageGallery();
            };
        }

        public async Task UpdateImageGallery()
        {
            if (ImageGallery != null)
            {
                ImageGallery.Visibility = ViewStates.Visible;
                List<BitmapObject> images = new List<BitmapObject>();
                var minPhotos = _imageComponent.MinNumberPhotos;
                var maxPhotos = _imageComponent.MaxNumberPhotos;

                var listSize = _imageComponent.ImagesIds.Count;
                // Slot count is the larger of the minimum and the stored count, so empty minimum
                // slots still show, e.g. min 3 with 1 id gives 3 entries.
                int max = minPhotos > listSize ? minPhotos : listSize;
                // Because max is never below listSize, both branches reduce to listSize >=
                // minPhotos; the error is then cleared only if Images is non-null and every image
                // has GoodStatus, which holds for an empty list.
                if (maxPhotos == 0 && listSize >= minPhotos ||
                    listSize >= minPhotos && listSize <= max)
                {
                    if(ImageComponent.Images != null)
                        if (ImageComponent.Images.All(x => x.GoodStatus))
                            InputTemplate.ErrorMessage = "";
                }

                for (int i = 0; i < max; i++)
                {
                    var imgPath = _imageComponent.GetImagePath(i);
                    var isPlaceHolder = String.IsNullOrEmpty(imgPath);
                    images.Add(new BitmapObject { ImagePath = imgPath, IsPlaceholder = isPlaceHolder });
                }

                // One extra placeholder is added while the minimum is met and the maximum (0
                // meaning unlimited) is not reached, e.g. min 1, max 3: 2 ids give 3 entries, 3
                // ids give 3.
                if ((maxPhotos == 0 && listSize >= minPhotos) ||
                    (listSize >= minPhotos && listSize < maxPhotos))
                {
                    images.Add(new BitmapObject { ImagePath = "", IsPlaceholder = true });
                }

                // The first update creates and attaches the adapter; later ones replace its
                // contents and notify the view.
                App.CurrentActivity.RunOnUiThread(() =>
                {
                    if (GalleryAdapter == null)
                    {
                        GalleryAdapter = new ImageGalleryAdapter(App.CurrentActivity, images);
                        ImageGallery.Adapter = GalleryAdapter;
                    }
                    else
                    {
                        GalleryAdapter.Clear();
                        GalleryAdapter.AddAll(images);
                        GalleryAdapter.NotifyDataSetChanged();
                    }
                });
            }       
        }    
    }
}
