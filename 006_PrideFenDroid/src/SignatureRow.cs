/*
 * Form row whose one button either captures a signature or opens the stored signature image. The
 * constructor takes the signature component, casts the template to SignatureInput, and hooks
 * UpdateImageGallery to changes inside the image-id collection and to replacement of that
 * collection. On the UI thread, UpdateImageGallery shows the first image as a thumbnail or hides
 * the view, then rewires the button. Starting a signature hides the keyboard and needs
 * fine-location permission first.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views.Animations;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Droid.Services;

namespace PrideFen.Droid
{
    /// <summary>
    /// Form row that captures a signature and shows the saved signature image.
    /// </summary>
    public class SignatureRow : EFormInputRow
    {
        
        
        SignatureInput Input { get; set; }
        /// <summary>
        /// Held in a field so the MvvmLight binding stays referenced for the row's lifetime,
        /// because a binding that is not kept may stop firing.
        /// </summary>
        private Binding _imagesIdsBinding;

        public Button ReadButton { get; set; }
        public ImageView ImageView { get; set; }

        SignatureComponent _signatureComponent { get; set; }

        // INIT
        public SignatureRow(InputTemplate inputInput,  ISignatureComponent iSignatureComponent) : base(inputInput)
        {
            if (iSignatureComponent != null)
                _signatureComponent = iSignatureComponent.SignatureComponent;

            Input = (SignatureInput)inputInput;
            
            // CollectionChanged covers items added to or removed from the current collection,
            // while the binding below covers a new collection being assigned.
            _signatureComponent.ImageComponent.ImagesIds.CollectionChanged += async (sender, e) => await UpdateImageGallery();
            this._imagesIdsBinding = this.SetBinding(() => _signatureComponent.ImageComponent.ImagesIds).WhenSourceChanges(async () => await UpdateImageGallery());
        }
        public async System.Threading.Tasks.Task UpdateImageGallery()
        {
            // Nothing is updated until ImageView is assigned, and ReadButton must be set by then
            // as well, because it is used without a null check.
            if (ImageView != null)
            {
                App.CurrentActivity.RunOnUiThread(() =>
                {
                    var imagesPath = _signatureComponent?.ImageComponent?.GetFirstImagePath();
                    var hasImage = !string.IsNullOrEmpty(imagesPath);
                    // C# allows using on null, so with no image SetImageBitmap(null) clears the
                    // view. Otherwise a thumbnail scaled to at most 100 by 100 is shown.
                    using (var bitmap = hasImage ? Thumbnails.CreateScaledBitmapFromPath(imagesPath, 100, 100) : null)
                    {
                        ImageView.SetImageBitmap(bitmap);
                    }
                    ImageView.Visibility = hasImage ? ViewStates.Visible : ViewStates.Gone;


                    // Removing before adding keeps a single write-signature handler. The removal
                    // matches because the returned delegate points at the same method on this
                    // instance.
                    ReadButton.Click -= ReadButtonWriteSignatureOnClick();
                    ReadButton.Click -= ReadButtonShowGalleryOnClick();

                    // For example, if GetFirstImagePath returns a file path the button opens the
                    // gallery, and if it returns null or empty the button starts a new signature.
                    if (hasImage)
                    {
                        ReadButton.Click += ReadButtonShowGalleryOnClick();
                    }
                    else
                    {
                        ReadButton.Click += ReadButtonWriteSignatureOnClick();
                    }
                });
            }

        }

        EventHandler ReadButtonWriteSignatureOnClick()
        {
            return OnWriteSignatureClick;
        }

        EventHandler ReadButtonShowGalleryOnClick()
        {
            return new EventHandler((sender, e) =>
            {
                Input.SignatureComponent.ImageComponent.ShowGallery();
            });
        }

        void OnWriteSignatureClick(object sender, EventArgs e)
        {
            // Clears focus from whichever view holds it and hides the soft keyboard for that
            // view's window before anything else happens.
            var currentView = App.CurrentActivity.CurrentFocus;
            if (currentView != null)
            {
                currentView.ClearFocus();
                using (var imm = App.CurrentActivity.GetSystemService(Context.InputMethodService) as InputMethodManager)
                    imm?.HideSoftInputFromWindow(currentView.WindowToken, 0);
            }

            // verify that location permission is granted
            if (ContextCompat.CheckSelfPermission(App.CurrentActivity, Android.Manifest.Permission.AccessFineLocation) != Permission.Granted)
            {
                // 233 is the request code returned to the activity's permission-result callback.
                // On this branch the click only asks for permission and does not execute
                // ReadCommand.
                ActivityCompat.RequestPermissions(App.CurrentActivity, new string[] { Android.Manifest.Permission.AccessFineLocation }, 233);
            }
            else
            {
                // write new signature
                Input.ReadCommand.Execute(null);
            }
        }
    }
}
