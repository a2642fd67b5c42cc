/*
 * Runs the camera capture screen and decides whether a freshly taken picture is accepted.
 * CanCaptureImage checks connectivity and the ImageComponent held by
 * ImageCaptureController.Current to see if a fraud check applies. It runs Face API detection when
 * either that check or face detection is on, and asks the user before passing on a picture the
 * camera marked as poor. CaptureImage hands an accepted image to the controller with IsBusy set.
 * When the view appears, the capture tutorial is shown once per user name, using a flag kept in
 * the cache service.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.Inputs.Configurations;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Controllers;
using PrideFen.Core.Models.Inputs;
using PrideFen.Core.Services;
using PrideFen.Core.Statics;
using Plugin.Connectivity;
using LocalizationConstants;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using Microsoft.ProjectOxford.Face;

namespace PrideFen.Core.ViewModels
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class ImageCaptureViewModel : XViewModel
    {
        #region Fields

        /// <summary>
        /// Appended to the user name to form a per-user cache key, for example "user1" gives
        /// "user1_capture_tutorial_seen".
        /// </summary>
        const string TutorialSeenKey = "_capture_tutorial_seen";
        private ImageCaptureConfiguration _configuration;
        private bool _isBusy;
        private FieldTemplate _imageFieldTemplate;
        private RelayCommand<Image> _captureImageCommand;
        private RelayCommand _showTutorialCommand;
        private readonly IXDialogService _dialogService;
        private readonly ILocalizationService _localizationService;
        private readonly ICacheService _cacheService;
        private readonly IConnectionTypeService _connectionTypeService;
        #endregion Fields

        #region Properties
        public ImageCaptureConfiguration Configuration
        {
            get { return _configuration; }
            set
            {
                // Set notifies and returns true only when the value changed; only then is the
                // extra notification raised.
                if(Set(() => Configuration, ref _configuration, value))
                    RaisePropertyChanged("Configuration");
            }
        }

        public bool IsBusy
        {
            get{ return _isBusy; }
            set
            {
                if(Set(() => IsBusy, ref _isBusy, value))
                    RaisePropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Built the same way as the edit screen's title: a zero-based index plus 1, followed by
        /// "/max" only when MaxNumberPhotos is not 0.
        /// </summary>
        public override string Title
        {
            get
            {
                ImageComponent comp = ImageCaptureController.Current.ImageComponent;
                string photoText = _localizationService.GetTextFor(LC.photo, 1);
                if (comp.MaxNumberPhotos == 0)
                {
                    return string.Format("{0} | {1} {2}", comp.Title??"", photoText, ImageCaptureController.Current.CurrentPictureIndex + 1);
                }
                else
                {
                    return string.Format("{0} | {1} {2}/{3}", comp.Title??"", photoText, ImageCaptureController.Current.CurrentPictureIndex + 1, comp.MaxNumberPhotos);
                }
            }


        }


        public string Type{ get; set; }

        public FieldTemplate ImageFieldTemplate
        {
            get
            {
                return _imageFieldTemplate;
            }
            set
            {
                _imageFieldTemplate = value;
                // The value must not be null, because its Title is read straight away.
                Title = _imageFieldTemplate.Title;
            }
        }

        public RelayCommand<Image> CaptureImageCommand
        {
            get
            {
                // The lambda calls CaptureImage, which is async void, so the command returns
                // before the capture finishes.
                return _captureImageCommand ?? (_captureImageCommand =
                    new RelayCommand<Image>(i =>
                            {
                                CaptureImage(i);
                            }));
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
        public ImageCaptureViewModel (IXDialogService dialogService, ILocalizationService localizationService, ICacheService cacheService, IConnectionTypeService connectionTypeService)
            : base (null, null)
        {
            _dialogService = dialogService;
            _localizationService = localizationService;
            _cacheService = cacheService;
			_connectionTypeService = connectionTypeService;
        }
        #endregion Constructors

        #region Methods
        public async Task<bool> CanCaptureImage(bool ImageGoodStatus, Image image)
        {
            // Here "connected" means online and not on 2G. Without it the fraud path is never
            // taken, but face detection still runs when CheckFaceDetectionCapture is on.
            bool isConected = CheckInternetConnection();
            // determine if i have to check image fraud
            ImageComponent comp = ImageCaptureController.Current.ImageComponent;
            // conf is null when the component's configuration is not a
            // FaceImageCaptureConfiguration; then forFraud stays false.
            FaceImageCaptureConfiguration conf = comp.Configuration as FaceImageCaptureConfiguration;
            // resolve if user is taking image in fraud screen or liveness screen
            bool forFraud = false;
            if (isConected && comp.CheckFraudImageCapture && conf != null)
            {
                // When the configured timeout matches the controller's current attempt timeout,
                // the whistle count must also still be below the limit. For example, with
                // WhistleCounter 3, a count of 2 on the first photo sets forFraud and a count of 3
                // does not. In every case only the first photo (CurrentPhoto 0) can take the fraud
                // path.
                if (conf.Timeout == ImageCaptureController.Current.CurrentAttemptTimeout)
                {
                    if (ImageCaptureController.Current.CurrentWhistleCounter < conf.WhistleCounter && comp.CurrentPhoto==0 )
                    {
                        forFraud = true;
                    }
                }
                else if(comp.CurrentPhoto==0)
                {
                    forFraud = true;
                }
            }
            if (comp.CheckFaceDetectionCapture || forFraud)
            {
                // Any failure of the face service, including no network or a picture it cannot read, is
                // swallowed so the capture goes ahead as if a face were found.
                try
                {
               
                    // A new client is created on every call. DetectAsync asks for face ids and
                    // landmarks but no attributes, for the raw image bytes wrapped in a stream.
                    var instance = Microsoft.ProjectOxford.Face.FaceServiceClient.CreateInstance(AppConstants.MICROSOFT_SUBSCRIPTION_KEY, AppConstants.IMAGE_API_URL);
                        var stream = new System.IO.MemoryStream(image.image);
                        var FacesDetected = await instance.DetectAsync(stream, true, true, null);
                    // An empty result rejects the picture. The info dialog is not awaited, because
                    // ShowInfoDialog is async void.
                    if (FacesDetected.Length == 0)
                    {
                        ShowInfoDialog(SPEAK_MESSAGES.TAKE_SELF_COR);
                        return false;
                    }
                } catch (Exception)
                {
                }
            }
            // Poor images are only questioned outside the fraud path; in that path a poor image
            // passes straight to true.
            if (!ImageGoodStatus && !forFraud)
            {

                // The last callback hands the image to the controller on a thread-pool task, so a
                // poor image can still be captured from the dialog.
                Task task = _dialogService.ShowQuestion(_localizationService.GetTextFor(LC.message_image_good_status, 1), _localizationService.GetTextFor(LC.button_no, 1), _localizationService.GetTextFor(LC.button_yes, 1), null, () => Task.Run(async () =>
                {
                    
                    await ImageCaptureController.Current.ImageCaptured(image);
                }));
                // ShowQuestion's result is checked for null before it is awaited.
                if (task != null)
                 await task;
                // Returns false after the question whatever the answer, so the picture is
                // captured, if at all, only through the dialog callback above.
                return false;
            }
            return true;

        }
        /// <summary>
        /// IsBusy stays true until the controller's ImageCaptured task completes.
        /// </summary>
        public async void CaptureImage (Image image)
        {
            IsBusy = true;
            await ImageCaptureController.Current.ImageCaptured (image);
            IsBusy = false;
        }

        /// <summary>
        /// Any exception from the connectivity plugin or the connection-type service leaves both
        /// flags false, so the result is false. Only a 2G connection is excluded by type.
        /// </summary>
        private bool CheckInternetConnection()
        {
            bool IsConnected = false;
            bool allowConnectionType = false;
            try
            {
                IsConnected = CrossConnectivity.Current.IsConnected;
                allowConnectionType = !(_connectionTypeService.CurrentConnectionType() == ConnectionType.Connecttion2G );
            }
            catch (Exception)
            {
            }
            return IsConnected && allowConnectionType;



        }
        public bool CheckImageFraud
        {
            get
            {
                return ImageCaptureController.Current.ImageComponent.CheckFraudImageCapture;
            }
        }

        

        public bool CheckFaceDetection
        {
            get
            {
                return ImageCaptureController.Current.ImageComponent.CheckFaceDetectionCapture;
            }
        }

        public async void ShowInfoDialog(string message)
        {
            await _dialogService.ShowInfo(message, _localizationService.GetTextFor(LC.button_confirm, 1), null);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // ShowTutorial is not awaited, so ViewAppeared returns before the cache lookup
            // finishes.
            ShowTutorial();
        }
        private async Task ShowTutorial()
        {
            // Needs a logged-in session, since the key is built from the current user name.
            var cacheKey = string.Format("{0}{1}", SessionManager.Session.User.UserName, TutorialSeenKey);
            // Defaults to false when nothing has been saved for this user yet.
            var seen = await _cacheService.Load<bool>(cacheKey, false);
            if (!seen)
            {
                // The seen flag is saved before the dialog opens, so the tutorial counts as seen
                // even if it is dismissed at once.
                _cacheService.Save<bool>(cacheKey, true);
                ShowTutorialCommand.Execute(null);
            }
        }


        #endregion Methods
    }
}
