/*
 * Runs the image-editing screen without storing its own image state: title, image path, fraud flag
 * and detected crop box are all read live from the shared ImageCaptureController.Current and its
 * ImageComponent. The crop and delete commands pass the edited image or a delete request back to
 * that controller, with IsBusy set around each call so the view can show progress. Dialog and
 * localization services come in through the constructor and serve error and info messages and the
 * tutorial dialog.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.Inputs.Configurations;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Controllers;
using LocalizationConstants;
using PrideFen.Core.Forms.FormInputs.FormComponents;

namespace PrideFen.Core.ViewModels
{
    /// <summary>
    /// Keeps every member from being stripped by the Xamarin linker, since the view reaches these
    /// properties and commands by name through data binding.
    /// </summary>
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class EditImageViewModel : XViewModel
    {
        #region Fields

        private ImageCaptureConfiguration _configuration;
        private FieldTemplate _imageFieldTemplate;
        private bool _isBusy;
        private RelayCommand<Image> _cropCommand;
        private RelayCommand _deleteCommand;
        private RelayCommand _showTutorialCommand;
        private readonly IXDialogService _dialogService;
        private readonly ILocalizationService _localizationService;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Rebuilt on every read from the controller. The picture index is zero-based, so 1 is
        /// added. With component title "ID", index 0 and MaxNumberPhotos 3 this gives "ID |
        /// &lt;photo text&gt; 1/3". When MaxNumberPhotos is 0 the total is left out, giving "ID |
        /// &lt;photo text&gt; 1".
        /// </summary>
        public override string Title
        {
            get
            {
                ImageComponent comp = ImageCaptureController.Current.ImageComponent;
                string photoText = _localizationService.GetTextFor(LC.photo, 1);
                if (comp.MaxNumberPhotos == 0)
                {
                    
                    return string.Format("{0} | {1} {2}", comp.Title ?? "", photoText, ImageCaptureController.Current.CurrentPictureIndex + 1);
                }
                else
                {
                    return string.Format("{0} | {1} {2}/{3}", comp.Title ?? "", photoText, ImageCaptureController.Current.CurrentPictureIndex + 1, comp.MaxNumberPhotos);
                }
            }
        }

        public ImageCaptureConfiguration Configuration
        {
            get
            {
                return _configuration;
            }
            set
            {
                // Set returns true only when the value actually changed, so the extra notification
                // is raised only in that case.
                if(Set(() => Configuration, ref _configuration, value))
                    RaisePropertyChanged("Configuration");
            }
        }

        public FieldTemplate ImageFieldTemplate
        {
            get
            {
                return _imageFieldTemplate;
            }
            set
            {
                // The value must not be null, because its Title is read straight away.
                _imageFieldTemplate = value;
                Title = _imageFieldTemplate.Title;
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                Set(() => IsBusy, ref _isBusy, value);
            }
        }

        public RelayCommand<Image> CropCommand
        {
            get
            {
                // Created on first read and reused afterwards, so the view always binds to the
                // same command instance.
                return _cropCommand ?? (_cropCommand =
                    new RelayCommand<Image>(Crop));
            }
        }

        public RelayCommand DeleteCommand
        {
            get
            {
                return _deleteCommand ?? (_deleteCommand =
                    new RelayCommand(Delete));
            }
        }

        public RelayCommand ShowTutorialCommand
        {
            get
            {
                // The dialog service method is bound when the command is first created.
                return _showTutorialCommand ?? (_showTutorialCommand =
                    new RelayCommand(_dialogService.ShowImageCaptureTutorialDialog));
            }
        }

        public string ImagePath
        {
            get
            {
                // Read from the controller on each get, so it reflects whichever picture the
                // controller is editing at that moment.
                return ImageCaptureController.Current.ImagePathForEdition();
            }
        }

        #endregion Properties

        #region Constructors
        public EditImageViewModel (IXDialogService dialogService, ILocalizationService localizationService)
            : base (null, null)
        {
            _dialogService = dialogService;
            _localizationService = localizationService;
        }
        #endregion Constructors

        #region Methods
        public override void ViewAppeared ()
        {
            base.ViewAppeared ();

            // IsBusy is cleared whenever the view appears, so a busy state left from an earlier
            // visit does not stay on screen.
            IsBusy = false;
        }

        /// <summary>
        /// Waits for the edit to end before IsBusy is cleared; a failed edit is shown to the user.
        /// </summary>
        private async void Crop (Image image)
        {
            IsBusy = true;
            try
            {
                await ImageCaptureController.Current.ImageEdited (image);
            }
            catch (Exception e)
            {
                // Only the exception message is shown, with the localized confirm text as the
                // button. The catch does not rethrow, so IsBusy is still cleared below.
                await _dialogService.ShowError (e.Message, _localizationService.GetTextFor (LC.button_confirm, 1));
            }
            IsBusy = false;
        }

        private void Delete ()
        {
            // ImageDelete is not awaited, so IsBusy is set and cleared within one synchronous
            // call.
            IsBusy = true;
            ImageCaptureController.Current.ImageDelete ();
            IsBusy = false;
        }

        public async void ShowInfoDialog(string message)
        {
            // This is async void, so callers cannot await the dialog; the third argument is passed
            // as null.
            await _dialogService.ShowInfo(message, _localizationService.GetTextFor(LC.button_confirm, 1), null);
        }

        public bool? CheckFraud()
        {
            // The component's flag is widened to bool?, so this method never returns null here.
            return ImageCaptureController.Current.ImageComponent.CheckFraudImageCapture;
        }

        public int[] GetDetectedCropArea()
        {
            // Exposes the component's CardBoundBox as the crop area.
            return ImageCaptureController.Current.ImageComponent.CardBoundBox;
        }

        #endregion Methods
    }
}
