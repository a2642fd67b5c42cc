/*
 * Keeps an image gallery under a combo box row in step with the image ids of the template's
 * ImageComponent, when the template has one. The constructor listens both for the ImagesIds
 * collection being replaced and for changes inside it. Either event rebuilds the list of gallery
 * items, which is then handed to the adapter on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Views;


using PrideFen.Core.Forms.FormInputs;
using GalaSoft.MvvmLight.Helpers;
using Android.Text;
using Java.Lang;
using GalaSoft.MvvmLight.Messaging;
using PrideFen.Core.Services;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Droid.Adapters;

namespace PrideFen.Droid
{
    public class ComboBoxRow : EFormInputRow
    {
        #region Properties

        /// <summary>
        /// Stays null unless the template implements IImageComponent; UpdateImageGallery reads it
        /// on every call.
        /// </summary>
        private ImageComponent _imageComponent;
        /// <summary>
        /// Held in a field so the binding stays referenced for as long as the row exists.
        /// </summary>
        private Binding _imagesIdsBinding;
        private ImageComponent ImageComponent
        {
            get => this._imageComponent;
            set => this._imageComponent = value;
        }

        public Spinner Spinner
        {
            get;
            set;
        }

        public HorizontalListView ImageGallery
        {
            get;
            set;
        }

        public ImageGalleryAdapter GalleryAdapter
        {
            get;
            set;
        }

        #endregion
        public ComboBoxRow(InputTemplate inputTemplate) : base(inputTemplate)
        {
            var imageInputTemplate = inputTemplate as IImageComponent;
            if (imageInputTemplate != null)
            {
                this._imageComponent = imageInputTemplate.ImageComponent;
            }

            if (_imageComponent != null)
            {
                // The binding reacts when ImagesIds is replaced by a new collection. The
                // CollectionChanged handler below is attached only to the collection present at
                // construction.
                this._imagesIdsBinding = this.SetBinding(() => ImageComponent.ImagesIds).WhenSourceChanges(async () =>
                {
                    await this.UpdateImageGallery();
                });
                this._imageComponent.ImagesIds.CollectionChanged += async (sender, e) =>
                {
                    await this.UpdateImageGallery();
                };
            }
        }

        public async Task UpdateImageGallery()
        {
            // Nothing happens until ImageGallery has been assigned.
            if (ImageGallery != null)
            {
                ImageGallery.Visibility = ViewStates.Visible;

                List<BitmapObject> images = new List<BitmapObject>();
                int min = this._imageComponent.MinNumberPhotos;
                int max = this._imageComponent.MaxNumberPhotos;
                int count = this._imageComponent.ImagesIds.Count;
                // At least the minimum number of slots is shown. For example, with a minimum of 2
                // and 1 image, two items are built, and the second has an empty path and is a
                // placeholder.
                int count2 = min > count ? min : count;

                // Because count2 is never less than count, this clears the message whenever count
                // reaches the minimum.
                if ((max == 0 && count >= min) || (count >= min && count <= count2))
                {
                    InputTemplate.ErrorMessage = "";
                }

                for (int i = 0; i < count2; i++)
                {
                    string path = this._imageComponent.GetImagePath(i);
                    bool isPlaceholder = string.IsNullOrEmpty(path);
                    images.Add(new BitmapObject { ImagePath = path, IsPlaceholder = isPlaceholder });
                }

                // An extra placeholder slot is added while the count is at least the minimum and
                // below the maximum, or when the maximum is 0. For example, with a minimum of 2, a
                // maximum of 3 and 2 images there are 3 items; with 3 images no placeholder is
                // added.
                if ((max == 0 && count >= min) || (count >= min && count < max))
                {
                    images.Add(new BitmapObject { ImagePath = "", IsPlaceholder = true });
                }

                // The first call creates the adapter, and later calls replace its contents and
                // notify the gallery.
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
