/*
 * Backs the terms page that comes before an eForm. It holds the form and mirrors the form's name
 * into the page title. One command returns to the eForm list, and the other opens the form page
 * with the held form. The localization service is exposed so the view can fetch its texts.
 */
using System.Resources;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using GalaSoft.MvvmLight.Command;

namespace PrideFen.Core.ViewModels
{
    [Preserve(AllMembers = true)]
    public class EFormTermsViewModel : XViewModel
    {
        #region Private Fields

        IXNavigationService _navigationService;
        ILocalizationService _localizationService;

        private EForm _eForm;

        #endregion

        #region Constructors
        public EFormTermsViewModel(
            IXNavigationService navigationService,
            ILocalizationService localizationService)
        {
            _navigationService = navigationService;
            _localizationService = localizationService;
        }


        #endregion

        public EForm EForm
        {
            get
            {
                return _eForm;
            }

            set
            {
                Set(() => EForm, ref _eForm, value);
                // Title follows the form's name, so the setter expects a non-null form.
                Title = _eForm.Name;
                RaisePropertyChanged("EForm");
            }
        }

        #region Commands

        private RelayCommand _leaveCommand;
        private RelayCommand _openEFormCommand;
        private bool _isBusy;

        public RelayCommand LeaveCommand
        {
            get { return _leaveCommand ?? (_leaveCommand = new RelayCommand(Leave)); }
        }

        public RelayCommand OpenEFormCommand
        {
            // Both commands are built on first access and reused afterwards.
            get { return _openEFormCommand ?? (_openEFormCommand = new RelayCommand(GoToEform)); }
        }

        #endregion

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                // Unlike a Set call, this raises the change notification even when the value has
                // not changed.
                RaisePropertyChanged(() => IsBusy);
            }
        }

        #region Methods

        private void Leave()
        {
            _navigationService.NavigateTo("EFormListId");
        }

        #endregion

        void GoToEform()
        {
            // Passes the held form as the navigation parameter, so EForm must be set before this
            // command runs.
            _navigationService.NavigateTo("EFormId", EForm);
        }

        public ILocalizationService Localization => _localizationService;
    }
}
