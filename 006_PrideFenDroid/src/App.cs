/*
 * Sets up the Android application process by registering platform services in the SimpleIoc
 * container, starting the view-model locator, and mapping navigation keys to fragments, activities
 * or a barcode callback. OnCreate must call RegisterServices before anything resolves from the
 * container. The navigation service is built by a factory that also stores it in the static
 * NavigationService property. A broadcast receiver clears the current session whenever the device
 * clock or time zone changes, or a time tick arrives. The barcode entry point hands the requesting
 * component to MainActivity, then either asks for camera permission or starts scanning.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views.InputMethods;
using Android.Widget;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Helpers;
using PrideFen.Droid.Internal;
using PrideFen.Droid.Services;
using System;
using System.Threading.Tasks;
using XActivity = PrideFen.Droid.Activities.XActivity;

namespace PrideFen.Droid
{
    [Application(Label = "@string/app_name", Icon = "@drawable/icon", Theme="@style/MyTheme")]
    public class App : XApplication
    {
        /// <summary>
        /// Backing field for Locator; null until the property is first read.
        /// </summary>
        private static ViewModelLocator _locator;
        private TimeChangedReceiver _timeChangedReceiver;

        /// <summary>
        /// Creates the locator on first access and returns that same instance on every later call.
        /// </summary>
        public static ViewModelLocator Locator => _locator ?? (_locator = new ViewModelLocator());

        /// <summary>
        /// Stays null until IXNavigationService is first resolved, because GetNavigationService
        /// sets it and SimpleIoc runs a registered factory only when the instance is first
        /// requested.
        /// </summary>
        public static FragmentNavigationService NavigationService { get; set; }

        public static Activity CurrentActivity => XActivity.CurrentActivity;


        public App(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Registration comes first so that ApplicationStarted and the ILocalizationService
            // lookup below can resolve their dependencies.
            RegisterServices();
            Locator.ApplicationStarted();
            Xamarin.Insights.Initialize("YOUR_INSIGHTS_API_KEY", this, false);
            // Lets the localization service read the device locale through the Android helper when
            // it needs the system language.
            SimpleIoc.Default.GetInstance<ILocalizationService>().GetSystemLanguage = LocaleHelper.GetSystemLocale;

            var timeChangedFilter = new IntentFilter();
            timeChangedFilter.AddAction(Intent.ActionTimeChanged);
            timeChangedFilter.AddAction(Intent.ActionTimezoneChanged);
            timeChangedFilter.AddAction(Intent.ActionTimeTick);
            // The callback sets the shared session to null, so any of the three filtered
            // broadcasts discards it. The receiver is kept in a field so the registered instance
            // stays referenced.
            _timeChangedReceiver = new TimeChangedReceiver(() => { SessionManager.Session = null; });
            RegisterReceiver(_timeChangedReceiver, timeChangedFilter);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
        }

        /// <summary>
        /// Registers the repository and use-case components first, then binds each platform
        /// interface to its Android implementation.
        /// </summary>
        private static void RegisterServices()
        {
            RepositoryComponents.Register();
            CoreComponents.RegisterUseCases();

            var viewModelLocator = SimpleIoc.Default;

            // Registered as a factory rather than a type, so the configured instance is built on
            // first resolve and captured in NavigationService.
            viewModelLocator.Register<IXNavigationService>(GetNavigationService);
            viewModelLocator.Register<IXDialogService, XDialogService>();
            viewModelLocator.Register<IDeviceDataService, DeviceDataService>();
            viewModelLocator.Register<IBackgroundService, BackgroundSynchronizationService>();
            viewModelLocator.Register<INativeZipService, NativeZipService>();
            viewModelLocator.Register<ICacheService, CacheService>();
            viewModelLocator.Register<IImageService, ImageService>();
            viewModelLocator.Register<ILocationPlugin, LocationPlugin>();
            viewModelLocator.Register<INotificationService, NotificationService>();
            viewModelLocator.Register<ISharedPreferencesService, SharedPreferencesService>();
            viewModelLocator.Register<IConnectionTypeService, ConnectionTypeService>();
        }

        /// <summary>
        /// Maps each navigation key to a fragment or activity type, passing two flags through to
        /// Configure unchanged. The barcode key maps to a delegate instead of a type.
        /// </summary>
        private static IXNavigationService GetNavigationService()
        {
            var navigationService = new FragmentNavigationService();
            navigationService.Configure("SplashScreenId", typeof(SplashScreenFragment), false, true);
            navigationService.Configure("Login", typeof(LoginFragment), true, true);
            navigationService.Configure("Menu", typeof(MainActivity), true, false);
            navigationService.Configure("EFormListId", typeof(EFormListFragment), true, false);
            navigationService.Configure("EFormId", typeof(EFormFragment), true, false);
            // Navigating to this key runs BarCodeLauncher with the context and navigation
            // parameter rather than opening a screen.
            navigationService.Configure("BarCodeReaderId", async (c, o) => { await BarCodeLauncher(c, o); });
            navigationService.Configure("ImageCaptureId", typeof(ImageCaptureActivity), true, false);
            navigationService.Configure("MrzReaderId", typeof(MrzReaderActivity), true, false);
            navigationService.Configure("EditImage", typeof(Activities.EditImageActivity), true, false);
            navigationService.Configure("ImageGalleryID", typeof(ImageGalleryFragment), true, false);
            navigationService.Configure("SignatureCaptureID", typeof(SignatureCaptureFragment), true, false);
            navigationService.Configure("TutorialID", typeof(TutorialFragment), true, false);
            navigationService.Configure("EFormTermsId", typeof(Fragments.EFormTermsFragment), false, false);
            navigationService.Configure("EformPdf", typeof(Fragments.EFormPdfFragment), true, false);
            navigationService.Configure("HistoryLog", typeof(HistoryLogFragment), true, false);
            navigationService.Configure("HistoryChart", typeof(HistoryChartFragment), true, false);
            navigationService.Configure("TrainingArea", typeof(Fragments.TrainingAreaFragment), true, false);
            navigationService.Configure("NotificationsListID", typeof(Fragments.NotificationsListFragment), true, false);
            navigationService.Configure("NotificationDetailID", typeof(Fragments.NotificationDetailFragment), true, false);
            navigationService.Configure("FingerprintMorphoReaderCaptureID", typeof(Fragments.FingerprintReaderFragment), true, false);
            navigationService.Configure("FingerprintIBReaderCaptureID", typeof(Fragments.FingerprintIBFragment), true, false);
            navigationService.Configure("FingerprintColumbosReaderCapture", typeof(Fragments.FingerprintColumbosFragment), true, false);
            NavigationService = navigationService;
            return navigationService;
        }

        /// <summary>
        /// Requires CurrentActivity to be a MainActivity, or the casts throw. If parameter is not a
        /// BarCodeReaderComponent, the stored component is null.
        /// </summary>
        public static async Task BarCodeLauncher(Context context, object parameter)
        {
            // Without camera permission, the component is stored on the activity and a permission
            // request is made. Scanning is not started here in that case.
            if (ContextCompat.CheckSelfPermission(CurrentActivity, Android.Manifest.Permission.Camera) != Permission.Granted)
            {
                ((MainActivity)CurrentActivity)._component = parameter as BarCodeReaderComponent;
                // The request code is returned with the permission result to the activity, which
                // must check for this same value.
                ActivityCompat.RequestPermissions(CurrentActivity, new[] { Android.Manifest.Permission.Camera }, 1337);
            }
            else
            {
                ((MainActivity)CurrentActivity)._component = parameter as BarCodeReaderComponent;
                // With permission already granted, the component is stored and the activity's
                // scanner is awaited directly.
                await ((MainActivity)CurrentActivity).BarCodeLauncherAsync();
            }
        }
    }
}
