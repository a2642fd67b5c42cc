/*
 * Runs the tutorial screen, exposing ImagePaths for the pages to display and the localization
 * service for the view's texts. Finishing the tutorial opens the page keyed "EFormListId" on iOS
 * and goes back on every other platform.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using Plugin.DeviceInfo;
using Xamarin.Forms.Internals;

namespace PrideFen.Core.ViewModels
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class TutorialViewModel : XViewModel
    {
        #region Fields

        private RelayCommand _finishedCommand;
        private ObservableCollection<string> _imagePaths;
        private readonly IXNavigationService _navigationService;
        private readonly ILocalizationService _localizationService;
        #endregion Fields

        #region Properties

        public RelayCommand FinishedCommand
        {
            get
            {
                return _finishedCommand ?? (_finishedCommand =
                    new RelayCommand(Finished));
            }
        }

        public ObservableCollection<string> ImagePaths
        {
            get
            {
                return _imagePaths;
            }
            set
            {
                // Both Set and the explicit call notify, and only when a different collection is
                // assigned.
                if(Set(() => ImagePaths, ref _imagePaths, value))
                    RaisePropertyChanged("ImagePaths");
            }
        }

        #endregion Properties

        #region Constructors
        public TutorialViewModel (IXNavigationService navigationService, ILocalizationService localizationService)
            : base (null, null)
        {
            _navigationService = navigationService;
            _localizationService = localizationService;
        }
        #endregion Constructors

        #region Methods
        private void Finished()
        {
            // The platform is read from the DeviceInfo plugin when the command runs; anything
            // other than iOS takes the GoBack branch.
            if (CrossDeviceInfo.Current.Platform == Plugin.DeviceInfo.Abstractions.Platform.iOS)
            {
                _navigationService.NavigateTo("EFormListId");
            }
            else
                _navigationService.GoBack();
        }

        public ILocalizationService Localization 
        {
            get 
            {
                // Lets the view fetch its own localized texts through the same service.
                return _localizationService;
            }
        }

        #endregion Methods
    }
}
