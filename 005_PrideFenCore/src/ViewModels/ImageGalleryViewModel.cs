/*
 * Runs the gallery of photos already taken for one ImageComponent. Assigning ImageComponent copies
 * the component's image ids into Photos and sets the title; leaving the view sets it to null,
 * which empties Photos. Delete and crop actions work on that component by position and then
 * navigate back, with IsBusy set around each. Cropping replaces the photo at the component's
 * CurrentPhoto: the old file is deleted and the edited image is saved at the same index, keeping
 * its fraud flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Statics;
using LocalizationConstants;
using Xamarin.Forms.Internals;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.Inputs.Configurations;

namespace PrideFen.Core.ViewModels
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class ImageGalleryViewModel : XViewModel
    {
        #region Fields

        /// <summary>
        /// Holds a copy of the component's ImagesIds taken when the component is assigned, so later
        /// changes to the component's list do not show up here.
        /// </summary>
        private ObservableCollection<string> _photos;
        private ImageComponent _imageComponent;
        private bool _isBusy;
        private RelayCommand _deletePhotosCommand;
        private RelayCommand<int> _deletePhotoCommand;
        private RelayCommand<Image> _cropCommand;
        private RelayCommand _showTutorialCommand;
        private readonly IXNavigationService _navigationService;
        private readonly IXDialogService _dialogService;
        private readonly ILocalizationService _localizationService;
        #endregion Fields

        #region Properties
        public ObservableCollection<string> Photos
        {
            get
            {
                return _photos;
            }
            set
            {
                if(Set(() => Photos, ref _photos, value))
                    RaisePropertyChanged("Photos");
            }
        }

        public ImageComponent ImageComponent
        {
            get
            {
                return _imageComponent;
            }
            set
            {
                if (Set(() => ImageComponent, ref _imageComponent, value))
                {
                    ObservableCollection<string> photos = null;
                    // A null component gives an empty collection and returns early, leaving Title
                    // unchanged and raising no extra ImageComponent notification.
                    if (_imageComponent == null)
                    {
                        Photos = new ObservableCollection<string>();
                        return;
                    }
                    // When ImagesIds is null, Photos becomes null rather than empty.
                    if (_imageComponent.ImagesIds != null)
                    {
                        photos = new ObservableCollection<string>(_imageComponent.ImagesIds);
                    }
                    Photos = photos;
                    Title = _imageComponent.Title;
                    RaisePropertyChanged("ImageComponent");
                }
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

        public bool CanCrop
        {
            get
            {
                // Also true when ImageComponent is null, because the null-conditional yields null,
                // which is not equal to Signature.
                return (ImageComponent?.FieldSource != FieldSource.Signature);
            }
        }

        public RelayCommand DeletePhotosCommand
        {
            get
            {
                return _deletePhotosCommand ?? (_deletePhotosCommand =
                    new RelayCommand(DeletePhotos));
            }
        }

        public RelayCommand<int> DeletePhotoCommand
        {
            get
            {
                return _deletePhotoCommand ?? (_deletePhotoCommand =
                    new RelayCommand<int>(DeletePhoto));
            }
        }

        public RelayCommand<Image> CropCommand
        {
            get
            {
                // The index comes from ImageComponent.CurrentPhoto when the command runs, so
                // ImageComponent must be set at that point.
                return _cropCommand ?? (_cropCommand =
                    new RelayCommand<Image>(async i=> await Crop(i, ImageComponent.CurrentPhoto)));
            }
        }

        public RelayCommand ShowTutorialCommand
        {
            get
            {
                return _showTutorialCommand ?? (_showTutorialCommand =
                    new RelayCommand(_dialogService.ShowImageCaptureTutorialDialog));
            }
        }

        #endregion Properties

        #region Constructors
        public ImageGalleryViewModel (
            IXNavigationService navigationService,
            IXDialogService dialogService,
            ILocalizationService localizationService)
            : base (null, null)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
            _localizationService = localizationService;
        }
        #endregion Constructors

        #region Methods

        public override void ViewDisappeared ()
        {
            base.ViewDisappeared ();
            // Going through the setter also replaces Photos with an empty collection.
            ImageComponent = null;
        }

        public async void DeletePhotos()
        {
            IsBusy = true;
            await _imageComponent.DeletePhotos();
            // Navigation back happens only after every photo has been deleted.
            _navigationService.GoBack();
            IsBusy = false;
        }
        public async void DeletePhoto(int position)
        {
            IsBusy = true;
            // position must be a valid index into ImagesIds.
            var fileName = _imageComponent.ImagesIds[position];
            await _imageComponent.DeletePhoto(fileName);
            _navigationService.GoBack();
            IsBusy = false;
        }

        private async Task Crop(Image image, int index)
        {
            IsBusy = true;
            // The file name and fraud flag are read before DeletePhoto runs, so both come from the
            // lists as they were before deletion.
            var filename = _imageComponent.ImagesIds[index];
            bool isFraud = _imageComponent.FraudImages[index];
            await _imageComponent.DeletePhoto(filename);
            // The image is saved at the same index with the saved fraud flag, so the edited
            // picture takes the place of the original.
            await _imageComponent.SavePhotos(image, index, false, isFraud);
            _navigationService.GoBack();
            IsBusy = false;
        }

        public void ShowInfoDialog()
        {
            ImageCaptureConfiguration conf = ImageComponent.Configuration;
            // Shows the component configuration's HelpText without awaiting, and needs
            // ImageComponent to be set.
            _dialogService.ShowInfo(conf.HelpText, _localizationService.GetTextFor(LC.button_confirm, 1), null);
        }


        #endregion Methods
    }
}
