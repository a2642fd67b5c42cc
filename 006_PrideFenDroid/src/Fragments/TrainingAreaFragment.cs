/*
 * Lists training items in a vertical RecyclerView and opens an item's Url in another app. OnCreate
 * resolves the dialog and localization services from the container. OnCreateView sets up the list
 * and starts the asynchronous load, after which the adapter is bound to the view model's
 * TrainingData. A click builds an ActionView intent and shows a localized error dialog when no
 * activity can handle it. The back action is forwarded to the view model's LeaveCommand.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using GalaSoft.MvvmLight.Ioc;
using LocalizationConstants;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Adapters;
using PrideFen.Droid.Services;
using System;
using System.Threading.Tasks;
using Uri = Android.Net.Uri;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;

namespace PrideFen.Droid.Fragments
{
    internal class TrainingAreaFragment : XFragment, IBackableFragment
    {
        internal override XViewModel __viewModel__ => App.Locator.TrainingArea;

        private TrainingAreaViewModel _viewModel => __viewModel__ as TrainingAreaViewModel;

        public object Parameter { get; set; }

        private RecyclerView trainDataRecyclerView;
        private RecyclerView.LayoutManager LayoutManager;

        TrainDataListAdapter TrainDataListAdapter;

        private IXDialogService _dialogService;
        private ILocalizationService _localizationService;

        public override void OnCreate(Bundle pSavedInstanceState)
        {
            base.OnCreate(pSavedInstanceState);

            this.HasOptionsMenu = true;

            _dialogService = SimpleIoc.Default.GetInstance<IXDialogService>();
            _localizationService = SimpleIoc.Default.GetInstance<ILocalizationService>();
        }

        public override View OnCreateView(LayoutInflater pInflater, ViewGroup pContainer, Bundle pSavedInstanceState)
        {
            var trainignAreaView = pInflater.Inflate(Resource.Layout.training_area_fragment, pContainer, false);

            trainDataRecyclerView = trainignAreaView.FindViewById(Resource.Id.dataRecyclerView) as RecyclerView;
            LayoutManager = new LinearLayoutManager(Activity);
            trainDataRecyclerView.SetLayoutManager(LayoutManager);

            // Not awaited: the view is returned right away, and the list stays empty until
            // GetTrainingData completes and the adapter is set.
            FillTrainingArea();
            return trainignAreaView;
        }

        public override void OnResume()
        {
            (Activity as XActivity)?.SetLocale(ServiceManager.NewLocalizationService.CurrentLanguage);

            if (Activity is MainActivity activity)
            {
                activity.Toggle.DrawerIndicatorEnabled = false;
                activity.DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
            }

            base.OnResume();
        }

        public void BackAction()
        {
            // Called through IBackableFragment; the command receives a null parameter.
            _viewModel.LeaveCommand.Execute(null);
        }

        private async Task FillTrainingArea()
        {
            await _viewModel.GetTrainingData();

            // The adapter and its ItemClick subscription are created once per fragment instance,
            // so a recreated view reuses them without adding a second handler.
            if (TrainDataListAdapter == null)
            {
                TrainDataListAdapter = new TrainDataListAdapter(_viewModel.TrainingData);

                TrainDataListAdapter.ItemClick += OnItemClick;
            }
            trainDataRecyclerView.SetAdapter(TrainDataListAdapter);
        }

        private void OnItemClick(object sender, VellabexBestPracticesViewModel pTrainingDataForIntent)
        {
            // An item with a null Url does nothing when clicked.
            if (pTrainingDataForIntent.Url != null)
            {
                Uri uri = Uri.Parse(pTrainingDataForIntent.Url);
                Intent intent;
                intent = new Intent(Intent.ActionView, uri);
                // With flags 0, ResolveActivity returns null when no installed activity matches
                // the intent; returning after the launch skips the error dialog.
                if (ValidateIntent(intent))
                {
                    StartActivityForResult(intent, 1);
                    return;
                }

                _dialogService.ShowError(_localizationService.GetTextFor(LC.error_invalid_uri), _localizationService.GetTextFor(LC.button_confirm));
            }
        }

        private bool ValidateIntent(Intent intent)
        {
            return Context.PackageManager.ResolveActivity(intent, 0) != null;
        }
    }
}
