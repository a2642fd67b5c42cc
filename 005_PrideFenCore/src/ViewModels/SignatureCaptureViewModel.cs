/*
 * Runs the signature pad. Assigning Input derives the title, help text, stroke width and colour
 * from the input's signature configuration, and picks up the ImageComponent the signature is saved
 * into. When the pad reports a signature, SignatureTakenCommand replaces any stored images of that
 * component with it and navigates back; if saving throws, it shows an error dialog instead.
 * ViewAppeared fills in the button captions from localization. GetLocation returns a position from
 * the location plugin and falls back to an empty Position.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models.Configurations;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Controllers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using Xamarin.Forms.Internals;
using LocalizationConstants;
using System.Threading.Tasks;
using System;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;

namespace PrideFen.Core.ViewModels
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class SignatureCaptureViewModel : XViewModel
    {
        #region Fields
        private SignatureInput _input;
        private string _helpText;
        private int _strokeColor;
        private int _strokeWidth;
        private string _saveButtonText;
        private string _clearButtonText;
        private RelayCommand<Image> _signatureTakenCommand;
        private RelayCommand _locationVerificatiomCommand;
        private string _invalidSignatureMessage;


        private readonly IXNavigationService _navigationService;
        private readonly ILocalizationService _localizationService;

        private readonly IXDialogService _dialogService;

        public readonly ILocationPlugin _locationService;
        #endregion Fields

        #region Properties
        public SignatureInput Input
        {
            get
            {
                return _input;
            }
            set
            {
                
                    // The derived values are recomputed only when a different Input is assigned.
                    if (Set(() => Input, ref _input, value))
                    {
                    string title = "";
                    string helpText = "";
                    int strokeColor = Xamarin.Forms.Color.Black.ToInt();
                    // These defaults are used for any part the configuration leaves out or that
                    // does not parse.
                    int strokeWidth = 4;
                   
                    // A null input resets title and help text to empty and the stroke to the
                    // defaults, but leaves ImageComponent as it was.
                    if(_input != null)
                    {
                        title = _input.Title;
                        if(_input.FieldTemplate != null)
                        {
                            if(_input.FieldTemplate.ExternalApp != null)
                            {
                                  // The configuration is used only when it is a
                                  // SignatureConfiguration; otherwise the help text stays empty
                                  // and the stroke defaults apply.
                                  SignatureConfiguration config = _input.FieldTemplate.ExternalApp.Configuration as SignatureConfiguration;
                            if(config != null)
                            {
                                helpText = config.HelpText;
                                int tempInt = 0;
                                // Only whole numbers are accepted: "6" sets a width of 6, while
                                // "6.5", "" or null keep the width at 4.
                                if(int.TryParse(config.StrokeWidth, out tempInt))
                                {
                                    strokeWidth = tempInt;
                                }
                                
                                // SignColor is used only when it parses as an int, the same kind
                                // of value Color.ToInt gives for the black default.
                                if(int.TryParse(config.SignColor, out tempInt))
                                {
                                    strokeColor = tempInt;
                                }
                            }
                                
                            }
                          
                            // This is reached only when FieldTemplate is not null, and a missing
                            // component keeps the previous one.
                            if(_input.ImageComponent != null)
                            {
                                ImageComponent = _input.ImageComponent;
                            }
                        }
                    }
                   
                    // Each assignment goes through its property, so listeners are told only about
                    // values that changed.
                    Title = title;
                    HelpText = helpText;
                    StrokeWidth = strokeWidth;
                    StrokeColor = strokeColor;
                    RaisePropertyChanged("Input");
                    }
                }
            }
        

        public string HelpText
        {
            get
            {
                return _helpText;
            }
            set
            {
                if (Set(() => HelpText, ref _helpText, value))
                    RaisePropertyChanged("HelpText");
            }
        }

        public int StrokeColor
        {
            get
            {
                return _strokeColor;
            }
            set
            {
                if (Set(() => StrokeColor, ref _strokeColor, value))
                    RaisePropertyChanged("StrokeColor");
            }
        }

        public int StrokeWidth
        {
            get
            {
                return _strokeWidth;
            }
            set
            {
                if (Set(() => StrokeWidth, ref _strokeWidth, value))
                    RaisePropertyChanged("StrokeWidth");
            }
        }

        public string SaveButtonText
        {
            get
            {
                return _saveButtonText;
            }
            set
            {
                if (Set(() => SaveButtonText, ref _saveButtonText, value))
                    RaisePropertyChanged("SaveButtonText");
            }
        }

        public string ClearButtonText
        {
            get
            {
                return _clearButtonText;
            }
            set
            {
                if (Set(() => ClearButtonText, ref _clearButtonText, value))
                    RaisePropertyChanged("ClearButtonText");
            }
        }

        public RelayCommand<Image> SignatureTakenCommand
        {
            get
            {
                return _signatureTakenCommand ?? (_signatureTakenCommand =
                    new RelayCommand<Image>(async b =>
                        {
                            // Failures in saving are reported to the user, who stays on
                            // the screen.
                            try
                            {
                                await SignatureTaken(b);
                            }
                            catch (Exception e)
                            {
                                await _dialogService.ShowError(e.Message, _localizationService.GetTextFor(LC.button_confirm, 1));
                            }
                        }));
            }
        }

        #endregion Properties

        /// <summary>
        /// Has no change notification and is set only from Input; SignatureTaken needs it to be set
        /// first.
        /// </summary>
        public PrideFen.Core.Forms.FormInputs.FormComponents.ImageComponent ImageComponent { get; set; }


        #region Constructors
        public SignatureCaptureViewModel (IXNavigationService navigationService,
                                          ILocalizationService localizationService,
                                          IXDialogService dialogService,                                       
                                          ILocationPlugin pLocationplugin)
            : base (null, null)
        {
            _navigationService = navigationService;
            _localizationService = localizationService;
            _dialogService = dialogService;
            _locationService = pLocationplugin;
        }

        #endregion Constructors

        #region Methods
        public async Task<Position> GetLocation()
        {
            Position pos;
            try
            {
                // The position from the second request is the one kept.
                await _locationService.GetLocationAsync();
                pos = await _locationService.GetLocationAsync();
            }
            catch (Exception )
            {
                // On any exception a new Position with default values is returned instead of an
                // error.
                pos = new Position();
            }
            return pos;
        }

        public string InvalidSignatureMessage {
            get 
            {
                // Fetched from localization on every read rather than from the
                // _invalidSignatureMessage field.
                return _localizationService.GetTextFor(LC.message_invalid_signature, 1);
            }
        }

        public override void ViewAppeared ()
        {
            base.ViewAppeared ();

            // The captions are refreshed on every appearance, so they always use the current
            // localized text.
            ClearButtonText = _localizationService.GetTextFor (LC.button_clear, 1);
            SaveButtonText = _localizationService.GetTextFor (LC.button_save, 1);
        }

        private async Task SignatureTaken(Image img)
        {

            //Deleates the existing photo paths and fraud flags
            ImageComponent.ImagesIds.Clear();
            ImageComponent.FraudImages.Clear();
            // With both lists emptied, the signature is saved as the only image at index 0 and
            // flagged not fraud. GoBack runs only if saving succeeds; an exception skips it and is
            // shown by the command.
            await ImageComponent.SavePhotos(img, 0, false, false);
            _navigationService.GoBack();
        }

        public async void ShowInfoDialog(string message)
        {
            await _dialogService.ShowInfo(message, _localizationService.GetTextFor(LC.button_confirm, 1), null);
        }


        


        #endregion Methods
    }
}
