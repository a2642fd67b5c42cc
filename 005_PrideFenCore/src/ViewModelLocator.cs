/*
 * Builds the app's dependency-injection setup on the shared SimpleIoc.Default container and
 * exposes each view model as a property that pages can bind to. The constructor registers services
 * first and view models second, then points CommonServiceLocator at the same container. After
 * that, every property getter resolves its view model through ServiceLocator.Current.
 * ApplicationStarted is a separate step that links the background sync service to network
 * connectivity changes.
 */
using Xamarin.Forms;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using PrideFen.Core.Managers;
using Plugin.Connectivity;
using PrideFen.Core.Models;
using GalaSoft.MvvmLight.Messaging;

namespace PrideFen.Core
{
    public class ViewModelLocator
    {
        /// <summary>
        /// Each getter resolves through ServiceLocator.Current on every access, so these properties
        /// only work once the constructor has set the locator provider. Repeated reads return the
        /// container's cached instance rather than a new object.
        /// </summary>
        public SplashScreenViewModel SplashScreen => ServiceLocator.Current.GetInstance<SplashScreenViewModel>();
        public LoginViewModel Login => ServiceLocator.Current.GetInstance<LoginViewModel>();
        public MenuViewModel Menu => ServiceLocator.Current.GetInstance<MenuViewModel>();
        public EFormListViewModel EFormList => ServiceLocator.Current.GetInstance<EFormListViewModel>();
        public EFormViewModel EForm => ServiceLocator.Current.GetInstance<EFormViewModel>();
        public EFormTermsViewModel EFormTermsViewModel => ServiceLocator.Current.GetInstance<EFormTermsViewModel>();
        public EFormPdfViewModel EFormPdfViewModel => ServiceLocator.Current.GetInstance<EFormPdfViewModel>();
        public BarcodeReaderViewModel BarCodeReader => ServiceLocator.Current.GetInstance<BarcodeReaderViewModel>();
        public ImageCaptureViewModel ImageCapture => ServiceLocator.Current.GetInstance<ImageCaptureViewModel>();
        public EditImageViewModel EditImage => ServiceLocator.Current.GetInstance<EditImageViewModel>();
        public ImageGalleryViewModel ImageGallery => ServiceLocator.Current.GetInstance<ImageGalleryViewModel>();
        public SignatureCaptureViewModel SignatureCapture => ServiceLocator.Current.GetInstance<SignatureCaptureViewModel>();
        public TutorialViewModel Tutorial => ServiceLocator.Current.GetInstance<TutorialViewModel>();
        public HistoryLogViewModel HistoryLog => ServiceLocator.Current.GetInstance<HistoryLogViewModel>();
        public HistoryChartViewModel HistoryChart => ServiceLocator.Current.GetInstance<HistoryChartViewModel>();
        public NotificationsListViewModel NotificationsList => ServiceLocator.Current.GetInstance<NotificationsListViewModel>();
        public NotificationDetailViewModel NotificationDetail => ServiceLocator.Current.GetInstance<NotificationDetailViewModel>();
        public TrainingAreaViewModel TrainingArea => ServiceLocator.Current.GetInstance<TrainingAreaViewModel>();
        public FingerprintReaderViewModel FingerprintReader => ServiceLocator.Current.GetInstance<FingerprintReaderViewModel>();


        /// <summary>
        /// The order matters: the registrations must exist in SimpleIoc.Default before any property
        /// getter or GetInstance call asks for a type, or SimpleIoc cannot resolve it.
        /// </summary>
        public ViewModelLocator()
        {
            RegisterServices(SimpleIoc.Default);
            RegisterViewModels(SimpleIoc.Default);
            ServiceLocator.SetLocatorProvider(() => new SimpleIocServiceLocator(SimpleIoc.Default));
        }
        private void RegisterServices(SimpleIoc ioc)
        {
            // Passing true makes SimpleIoc create the localization service right away instead of
            // on first request.
            ioc.Register<ILocalizationService, NewLocalizationService>(true);
            // Registered without immediate creation, so PdfService is built on first resolve.
            ioc.Register<IPdfService, PdfService>();
        }
        private void RegisterViewModels(SimpleIoc ioc)
        {
            // Registered with no factory, so SimpleIoc creates each view model on first request by
            // filling its constructor parameters from this container. For example,
            // SplashScreenViewModel needs IWebService, IXNavigationService, ILocalizationService,
            // IDeviceDataService and IUseCase<LoginResponse> to be resolvable at that point.
            ioc.Register<SplashScreenViewModel>();
            ioc.Register<EFormListViewModel>();
            ioc.Register<EFormViewModel>();
            ioc.Register<EFormTermsViewModel>();
            ioc.Register<EFormPdfViewModel>();
            ioc.Register<BarcodeReaderViewModel>();
            ioc.Register<ImageCaptureViewModel>();
            ioc.Register<EditImageViewModel>();
            ioc.Register<LoginViewModel>();
            ioc.Register<ImageGalleryViewModel>();
            ioc.Register<SignatureCaptureViewModel>();
            ioc.Register<TutorialViewModel>();
            ioc.Register<HistoryLogViewModel>();
            ioc.Register<HistoryChartViewModel>();
            ioc.Register<MenuViewModel>();
            ioc.Register<NotificationsListViewModel>();
            ioc.Register<NotificationDetailViewModel>();
            ioc.Register<TrainingAreaViewModel>();
            ioc.Register<FingerprintReaderViewModel>();
        }

        /// <summary>
        /// Call once after startup. Each call attaches another ConnectivityChanged handler, so
        /// calling it twice would start the service and send the sync message twice for each
        /// change.
        /// </summary>
        public void ApplicationStarted()
        {
            // The background service must already be registered in SimpleIoc.Default, or this
            // lookup fails.
            var backgroundSynchronizationService = SimpleIoc.Default.GetInstance<IBackgroundService>();
            // The sync work is assigned before any connectivity event can call Start.
            backgroundSynchronizationService.Job = SubmissionManager.SyncInBackGround;
            CrossConnectivity.Current.ConnectivityChanged += (sender, e) =>
            {
                if (e.IsConnected)
                {
                    // Regaining a connection restarts background sync. Losing it stops the
                    // service, so no sync is attempted while offline.
                    backgroundSynchronizationService.Start();
                    // Broadcasts FilesToSync with Update set to true through the default
                    // Messenger, so subscribers refresh their list of pending files.
                    var filesToSendingN = new FilesToSync { Update = true };
                    Messenger.Default.Send(filesToSendingN);
                }
                else backgroundSynchronizationService.Stop();
            };
        }
    }
}
