/*
 * Backs the training screen. It sets a localized page title when the view appears and loads
 * best-practice entries through the use case, keeping only the active ones. LeaveCommand returns
 * to the e-form list.
 */
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.BestPractices.Models;

namespace PrideFen.Core.ViewModels
{
    public class TrainingAreaViewModel : XViewModel
    {
        #region Fields

        private readonly IXNavigationService NavigationService;
        public ILocalizationService LocalizationService;
        /// <summary>
        /// Replaced with an empty list before the fetch is awaited, so readers see no items during
        /// loading and the filtered list afterwards.
        /// </summary>
        public List<VellabexBestPracticesViewModel> TrainingData;
        private readonly IUseCase<GetBestPracticesResponse> _useCase;
        private RelayCommand _leaveCommand;

        #endregion

        #region Properties
        /// <summary>
        /// Exposes the same localization service as the public field under a second name.
        /// </summary>
        public ILocalizationService Localization => LocalizationService;
        #endregion

        #region Constructors
        public TrainingAreaViewModel(IXNavigationService pNavigationService, ILocalizationService pLocalizationService, IUseCase<GetBestPracticesResponse> pUseCase) :
            base(null, null)
        {
            NavigationService = pNavigationService;
            LocalizationService = pLocalizationService;
            _useCase = pUseCase;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Created once on first access and cached.
        /// </summary>
        public RelayCommand LeaveCommand => _leaveCommand ?? (_leaveCommand = new RelayCommand(
             () =>
             {
                 NavigationService.NavigateTo("EFormListId");
             }));

        #endregion
        #region Methods

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            Title = LocalizationService.GetTextFor(LocalizationConstants.LC.training_page_title, 1);
        }

        public void CallIntentActionForTraining()
        {
        }

        public async Task GetTrainingData()
        {
            TrainingData = new List<VellabexBestPracticesViewModel>();
            var serviceData = await _useCase.ExecuteAsync();
            // Only items whose IsActive is true are kept; three entries with two active give a
            // two-item list.
            var trainingList = serviceData.TrainingViewModels.Where(item => item.IsActive);
            TrainingData = trainingList.ToList();
        }
        #endregion
    }
}
