/*
 * Hosts the app's main screen: it inflates the main layout, starts fragment navigation, sets up
 * Google sign-in and the toolbar, and drives a side drawer that holds both the app menu and an
 * inline profile editor. OnCreate looks up every drawer view once in FindAllMenuViews, which then
 * calls InitDrawerMenu to attach MvvmLight bindings from MenuViewModel properties to view state;
 * DisposeDrawerMenu detaches them again. Profile edits go from the form into
 * MenuViewModel.SaveProfileData, and a new photo comes back through OnActivityResult, which
 * rotates, scales, crops and base64-encodes it before upload. Request codes link each
 * StartActivityForResult or RequestPermissions call to its result callback, including the barcode
 * scan that writes into _component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Auth.Api;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Fragments;
using PrideFen.Droid.Helpers;
using PrideFen.Droid.Services;
using Exception = System.Exception;
using Math = System.Math;

using Java.IO;

using PrideFen.Core;
using PrideFen.Droid.CustomViews;
using Xamarin.Essentials;
using LocalizationConstants;
using View = Android.Views.View;
using ZXing;
using ZXing.Mobile;

namespace PrideFen.Droid.Activities
{
    /// <summary>
    /// Portrait is locked, and the listed configuration changes do not recreate the activity;
    /// Android calls OnConfigurationChanged instead, which forwards the change to the drawer
    /// toggle. AdjustResize shrinks the window when the keyboard opens, so the profile form stays
    /// reachable.
    /// </summary>
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.ScreenLayout | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard,
        WindowSoftInputMode = SoftInput.AdjustResize, Theme = "@style/MyTheme")]
    public class MainActivity : XActivity, GoogleApiClient.IOnConnectionFailedListener, View.IOnClickListener
    {
        /// <summary>
        /// Passed to RequestIdToken so the signed-in account carries an ID token issued for this
        /// client. HandleSignInResult also hands it to SignInAction together with that token.
        /// </summary>
        private const string CLIENT_ID = "YOUR_GOOGLE_OAUTH_CLIENT_ID.apps.googleusercontent.com";

        /// <summary>
        /// Request code for the Google sign-in intent started in GoogleSignIn. OnActivityResult
        /// compares against it to route the result to HandleSignInResult, so it must differ from
        /// PickImageId (1000).
        /// </summary>
        private const int RC_SIGN_IN = 9001;

        /// <summary>
        /// Built in OnCreate with auto-management, so its connection follows the activity
        /// lifecycle. GoogleSignIn and GoogleSignOut both use it, so neither can run before
        /// OnCreate.
        /// </summary>
        private GoogleApiClient mGoogleApiClient;

        /// <summary>
        /// Runs once per process, before the first use of the type, and loads the OpenCV native
        /// library through its debug initializer.
        /// </summary>
        static MainActivity()
        {
            Org.Opencv.Android.OpenCVLoader.InitDebug();
        }

        /// <summary>
        /// Reads App.Locator.Menu on every access, so it always reflects the locator's current
        /// instance rather than a cached one.
        /// </summary>
        internal XViewModel __viewModel__ => App.Locator.Menu;

        /// <summary>
        /// The `as` cast gives null if the locator's object is not a MenuViewModel. Most members
        /// below dereference it without a check, so they depend on it being one.
        /// </summary>
        private MenuViewModel _viewModel => __viewModel__ as MenuViewModel;

        public IMenuItem OptionalMenuItem { get; set; }

        // Menu views
        public LinearLayout MenuSwitchUserBtn;
        public LinearLayout MenuLogoutBtn;
        public LinearLayout MenuHistoryLogBtn;
        public LinearLayout MenuTrainingBtn;

        /// <summary>
        /// Lock mode is switched between LockedClosed (startup, DisableDrawerMenu,
        /// DisposeDrawerMenu), Unlocked (InitDrawerMenu, EnableDrawerMenu, idle) and LockedOpen
        /// (while the view model is busy).
        /// </summary>
        public DrawerLayout DrawerMenu;

        /// <summary>
        /// The "open" header and MenuOpenLayout hold the profile editor and are flipped by
        /// MenuBtnOnClick; the "close" views hold the plain menu. HeaderCloseLayout's view is the
        /// one ToolbarOnNavigationClick passes to OpenDrawer.
        /// </summary>
        public LinearLayout HeaderOpenLayout;
        public LinearLayout HeaderCloseLayout;
        public ScrollView MenuOpenLayout;
        public LinearLayout MenuCloseLayout;

        public ImageView MenuCloseBtn;
        public ImageView MenuOpenBtn;
        public Android.Support.V7.Widget.Toolbar Toolbar { get; set; }
        /// <summary>
        /// Created in FindAllMenuViews. Its DrawerIndicatorEnabled flag decides whether the toolbar
        /// navigation button opens the drawer or acts as Back in ToolbarOnNavigationClick, and
        /// OnResume, OnPostCreate and OnConfigurationChanged all assume it already exists.
        /// </summary>
        public MyActionBarDrawerToggle Toggle;

        public TextView MenuOpenHeaderTitle;
        public TextView MenuCloseUsername;
        public TextView MenuPerformanceTxt;
        public TextView MenuTrainingTxt;
        public TextView MenuSwitchUserTxt;
        public TextView MenuLogoutTxt;
        public TextView MenuVersionTxt;

        public View HeaderImageAdjustment;
        public RelativeLayout HeaderLabelContainer;

        /// <summary>
        /// Target of the FFImageLoading pipelines in LoadUserPhoto and LoadUserPhotoLocally, which
        /// draw the photo through a circle transformation with a placeholder.
        /// </summary>
        public FFImageLoading.Views.ImageViewAsync MenuProfileImg;
        /// <summary>
        /// Hidden at startup; only the IsBusy binding makes it visible, for as long as the view
        /// model reports busy.
        /// </summary>
        public Android.Widget.RelativeLayout MenuProgressBar;

        // Edit Profile in Menu
        public ImageView MenuProfilePhotoChangeButton;
        
        public RelativeLayout EditProfileChangePassword;
        public RelativeLayout EditProfilePushNotificationSwitchRL;
        public Android.Support.V7.Widget.SwitchCompat EditProfilePushNotificationSwitch;

        public TextView EditProfileChangePasswordLabel;
        public TextView EditProfilePushNotificationSwitchLabel;

        public Android.Support.Design.Widget.TextInputLayout EditProfileNameEditTextLayout;
        public Android.Support.Design.Widget.TextInputLayout EditProfileEmailEditTextLayout;
        public Android.Support.Design.Widget.TextInputLayout EditProfilePhoneNumberEditTextLayout;
        public Android.Support.Design.Widget.TextInputLayout EditProfileCountryEditTextLayout;
        public Android.Support.Design.Widget.TextInputLayout EditProfileRegionEditTextLayout;

        public AutoCompleteTextView EditProfileCountryEditText;
        public AutoCompleteTextView EditProfileRegionEditText;

        public TextView EditProfileLanguageLabel;
        public RadioGroup EditProfileLanguageRadioGroup;
        public RadioButton EditProfileLanguageRadioButtonPT;
        public RadioButton EditProfileLanguageRadioButtonEN;
        public RadioButton EditProfileLanguageRadioButtonFR;

        public AppCompatButton EditProfileSaveButton;

        public View EditProfileEmailIndicator;
        public View EditProfilePhoneNumberIndicator;
        public View EditProfileCountryIndicator;
        public View EditProfileRegionIndicator;

        public TextView EditProfileErrorEmailLabel;
        public TextView EditProfileErrorPhoneNumberLabel;
        public TextView EditProfileErrorCountryLabel;
        public TextView EditProfileErrorRegionLabel;

        /// <summary>
        /// File name under the public Pictures directory. The picker exposes it to camera apps
        /// through a FileProvider URI, OnActivityResult reads EXIF data and decodes the bitmap from
        /// it, and then deletes it once the upload attempt ends.
        /// </summary>
        private string fname = "VELLABEXImage_ProfilePhoto";
        /// <summary>
        /// Request code for the image chooser; OnActivityResult only handles it when the result
        /// code is Ok.
        /// </summary>
        public static readonly int PickImageId = 1000;
        /// <summary>
        /// Reassigned every time the picker opens. In the camera branch of OnActivityResult it
        /// becomes profileUri, since the camera writes to this URI rather than returning data.
        /// </summary>
        private Android.Net.Uri OutputCamPhotoUri;
        /// <summary>
        /// Filled in FindAllMenuViews in the same order as CountriesObjectArr, so index i names the
        /// country at CountriesObjectArr[i]. It backs the country dropdown and the case-correction
        /// in the country text listener.
        /// </summary>
        private string[] CountriesStringArr;
        private Pridefen.Mobile.Business.ViewModels.Helpers.CountryRegion.Entities.CountryRegion[] CountriesObjectArr;
        /// <summary>
        /// Rebuilt by UpdateRegionEntry for the selected country and read by the region text
        /// listener; until the first rebuild it is null, which the `?.` in that listener handles.
        /// </summary>
        private string[] RegionsStringArr;

        /// <summary>
        /// Set by GoogleSignIn and invoked by HandleSignInResult on success with (ID token,
        /// CLIENT_ID). It stays assigned after use and is replaced on the next sign-in.
        /// </summary>
        private Action<string, string> SignInAction;

        // SPEED DIAL
        private Binding<bool, bool> HistorylogBinding;
        /// <summary>
        /// All bindings below are assigned in InitDrawerMenu and detached in DisposeDrawerMenu.
        /// Holding each one in a field keeps a reference for the activity's lifetime, so it can be
        /// detached later.
        /// </summary>
        private Binding<bool, bool> PushNotificationEnabledBinding;
        private Binding<bool, bool> TrainingBinding;
        private Binding<bool, bool> TrainingEnabledBinding;

        // DRAWER MENU
        private Binding<string, string> SwitchUserBinding;
        private Binding<string, string> UserBinding;

        // EDIT PROFILE
        private Binding<string, string> NameErrorBinding;
        private Binding<string, string> EmailErrorBinding;
        private Binding<string, string> PhoneNumberErrorBinding;
        private Binding<string, string> CountryErrorBinding;
        private Binding<string, string> RegionErrorBinding;
        private Binding<bool, bool> RegionEntryIsEnabledBinding;
        private Binding<bool, bool> IsBusyBinding;

        /// <summary>
        /// Public so callers can set it before BarCodeLauncherAsync, which reads its Configuration
        /// and SourceFormat and writes the scanned Value back into it. It must still be set when a
        /// scan resumes after the permission round trip on code 1337.
        /// </summary>
        public BarCodeReaderComponent _component;

        /// <summary>
        /// Order matters: Essentials is initialised before the layout is set, the layout exists
        /// before any view lookup, and the toolbar becomes the support action bar before
        /// FindAllMenuViews builds the drawer toggle on top of it.
        /// </summary>
        protected override void OnCreate(Bundle pBundle)
        {
            base.OnCreate(pBundle);
            // Set our view from the "main" layout resource
            Xamarin.Essentials.Platform.Init(this, pBundle);
            
            SetContentView(Resource.Layout.main);

            // Asks for read access with request code 101. OnRequestPermissionsResult's switch only
            // acts on 1337 and 1338, so startup continues the same way whether or not this is
            // granted.
            if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage) !=
                Permission.Granted)
            {
                ActivityCompat.RequestPermissions(
                    this,
                    new[] { Manifest.Permission.ReadExternalStorage },
                    101
                );
            }



            // ----------------------------------------------------------------------
            // ----------				 CREATE USER INTERFACE				----------
            // --------																--------

            //----- Setup Navigation element
            ((FragmentNavigationService)SimpleIoc.Default.GetInstance<IXNavigationService>()).Init(this, Resource.Id.MainContentId, "SplashScreenId");

            //A 'GoogleApiClient' object is how Android communicates with Google. Everything
            //you do while connected to Google needs to go through an instance of this class.
            //We call 'AddApi(GoogleSignIn.API)' to indicate that we're using Google's sign-in API
            //@See http://developers.google.com/android/reference/com/google/android/gms/auth/api/signin/GoogleSignInApi
            var options = new GoogleSignInOptions.Builder(GoogleSignInOptions.DefaultSignIn)
                .RequestIdToken(CLIENT_ID)
                .RequestEmail()
                .Build();
            // The options built above ask for an ID token for CLIENT_ID and the user's email. The
            // second `this` in EnableAutoManage is the connection-failed listener, so connection
            // failures arrive at OnConnectionFailed.
            mGoogleApiClient = new GoogleApiClient.Builder(this)
                .EnableAutoManage(this, this)
                .AddApi(Auth.GOOGLE_SIGN_IN_API, options)
                .Build();

            // Definir a Toolbar
            Toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.MainToolbarId);
            // Later code (OnResume, SetIsToolbarVisible, the toggle constructor) uses Toolbar
            // without checking it, so the main layout is expected to contain the toolbar id.
            if (Toolbar != null)
            {
                SetSupportActionBar(Toolbar);
            }

            // Runs last because it needs the support action bar and Toolbar, and because it ends
            // in InitDrawerMenu, which subscribes to the view model.
            FindAllMenuViews();
        }

        /// <summary>
        /// Reached through OnClick, since OnResume registers the activity as the toolbar's
        /// navigation listener. With the drawer indicator on, it opens the drawer; otherwise it
        /// acts as Back: fragments that are not IBackableFragment and the three fingerprint
        /// fragments go through OnBackPressed, and every other backable fragment only gets
        /// BackAction.
        /// </summary>
        private void ToolbarOnNavigationClick(object sender)
        {
            if (Toggle.DrawerIndicatorEnabled == false)
            {
                // MainContentId is the container passed to FragmentNavigationService.Init, so this
                // is the screen currently shown.
                var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.MainContentId);

                // The pattern binds backableFragment only when the fragment implements
                // IBackableFragment; a null fragment also takes this branch and falls back to
                // OnBackPressed.
                if (!(fragment is IBackableFragment backableFragment))
                {
                    OnBackPressed();
                    return;
                }
                // These fingerprint fragments may be backable, but they are routed through
                // OnBackPressed, which calls their BackAction and then the system back step.
                if (fragment is FingerprintReaderFragment)
                {
                    OnBackPressed();
                    return;
                }
                if (fragment is FingerprintIBFragment)
                {
                    OnBackPressed();
                    return;
                }

                if (fragment is FingerprintColumbosFragment)
                {
                    OnBackPressed();
                    return;
                }

                // For the remaining backable fragments the fragment's own BackAction is the whole
                // response; no system back step is taken here.
                backableFragment.BackAction();

            }
            else
            {
                // OpenDrawer takes the drawer's child view, here the closed-menu header layout, so
                // the drawer opens on the plain menu.
                DrawerMenu.OpenDrawer(FindViewById(Resource.Id.MainMenuCloseMainLayoutId));
            }
        }

        /// <summary>
        /// Resolves every drawer view once, after SetContentView, then wires listeners, the toggle,
        /// the country list and finally InitDrawerMenu. The rest of the class uses these fields
        /// without null checks.
        /// </summary>
        private void FindAllMenuViews()
        {
            // Admin Menu

            DrawerMenu = FindViewById<DrawerLayout>(Resource.Id.MainDrawerLayoutId);

            MenuOpenBtn = FindViewById<ImageView>(Resource.Id.MainMenuOpenImageViewId);
            MenuCloseBtn = FindViewById<ImageView>(Resource.Id.MainMenuCloseImageViewId);
            HeaderOpenLayout = FindViewById<LinearLayout>(Resource.Id.MainMenuOpenMainLayoutId);
            HeaderCloseLayout = FindViewById<LinearLayout>(Resource.Id.MainMenuCloseMainLayoutId);
            MenuOpenLayout = FindViewById<ScrollView>(Resource.Id.MainMenuOpenSecondaryLayoutId);
            MenuCloseLayout = FindViewById<LinearLayout>(Resource.Id.MainMenuCloseSecondaryLayoutId);
            HeaderImageAdjustment = FindViewById<View>(Resource.Id.MainMenuImageAdjustment);
            HeaderLabelContainer = FindViewById<RelativeLayout>(Resource.Id.MainRelativeTopContainer);

            MenuProfileImg = FindViewById<FFImageLoading.Views.ImageViewAsync>(Resource.Id.MainMenuCloseProfileImageViewId);
            MenuHistoryLogBtn = FindViewById<LinearLayout>(Resource.Id.MainMenuCloseMenuPerformanceLayoutId);
            MenuTrainingBtn = FindViewById<LinearLayout>(Resource.Id.MainMenuCloseMenuTrainingLayoutId);
            MenuLogoutBtn = FindViewById<LinearLayout>(Resource.Id.MainMenuCloseMenuLogoutLayoutId);
            MenuSwitchUserBtn = FindViewById<LinearLayout>(Resource.Id.MainMenuCloseMenuSwitchUserLayoutId);

            MenuCloseUsername = FindViewById<TextView>(Resource.Id.MainMenuCloseUserData);
            MenuOpenHeaderTitle = FindViewById<TextView>(Resource.Id.MainMenuOpenHeaderTitle);

            MenuLogoutTxt = FindViewById<TextView>(Resource.Id.MainMenuCloseMenuLogoutTxtViewId);
            MenuVersionTxt = FindViewById<TextView>(Resource.Id.MainMenuCloseMenuVersionTxtViewId);

            MenuPerformanceTxt = FindViewById<TextView>(Resource.Id.MainMenuCloseMenuPerformanceTxtViewId);
            MenuTrainingTxt = FindViewById<TextView>(Resource.Id.MainMenuCloseMenuTrainingTxtViewId);
            MenuSwitchUserTxt = FindViewById<TextView>(Resource.Id.MainMenuCloseMenuSwitchUserTxtViewId);

            MenuProfilePhotoChangeButton = FindViewById<ImageView>(Resource.Id.ProfilePhotoChangeButtonId);

            MenuProgressBar = FindViewById<RelativeLayout>(Resource.Id.MainMenuProgressBarId);
            EditProfileChangePassword = FindViewById<Android.Widget.RelativeLayout>(Resource.Id.EditProfileContainer2);
            EditProfileChangePasswordLabel = FindViewById<Android.Widget.TextView>(Resource.Id.EditProfileChangePasswordLabel2);

            EditProfilePushNotificationSwitchRL = FindViewById<Android.Widget.RelativeLayout>(Resource.Id.EditProfilePushNotificationSwitchRL);
            EditProfilePushNotificationSwitch = FindViewById<Android.Support.V7.Widget.SwitchCompat>(Resource.Id.EditProfilePushNotificationSwitch);
            EditProfilePushNotificationSwitchLabel = FindViewById<Android.Widget.TextView>(Resource.Id.EditProfilePushNotificationSwitchLabel);

            // Edit Profile
            EditProfileNameEditTextLayout = FindViewById<Android.Support.Design.Widget.TextInputLayout>(Resource.Id.EditProfileNameEditTextLayout);
            EditProfileEmailEditTextLayout = FindViewById<Android.Support.Design.Widget.TextInputLayout>(Resource.Id.EditProfileEmailEditTextLayout);
            EditProfilePhoneNumberEditTextLayout = FindViewById<Android.Support.Design.Widget.TextInputLayout>(Resource.Id.EditProfilePhoneNumberEditTextLayout);
            EditProfileCountryEditTextLayout = FindViewById<Android.Support.Design.Widget.TextInputLayout>(Resource.Id.EditProfileCountryEditTextLayout);
            EditProfileRegionEditTextLayout = FindViewById<Android.Support.Design.Widget.TextInputLayout>(Resource.Id.EditProfileRegionEditTextLayout);
            // All five fields share one handler that marks the form dirty. MenuBtnOnClick later
            // fills them in code, which also fires it, so it calls EnableSaveProfileButton(false)
            // only after all its assignments.
            EditProfileNameEditTextLayout.EditText.TextChanged += EditText_TextChanged;
            EditProfileEmailEditTextLayout.EditText.TextChanged += EditText_TextChanged;
            EditProfilePhoneNumberEditTextLayout.EditText.TextChanged += EditText_TextChanged;
            EditProfileCountryEditTextLayout.EditText.TextChanged += EditText_TextChanged;
            EditProfileRegionEditTextLayout.EditText.TextChanged += EditText_TextChanged;

            EditProfileCountryEditText = FindViewById<AutoCompleteTextView>(Resource.Id.EditProfileCountryEditText);
            EditProfileRegionEditText = FindViewById<AutoCompleteTextView>(Resource.Id.EditProfileRegionEditText);

            EditProfileLanguageLabel = FindViewById<Android.Widget.TextView>(Resource.Id.EditProfileLanguageLabel);
            EditProfileLanguageRadioGroup = FindViewById<Android.Widget.RadioGroup>(Resource.Id.EditProfileLanguageRadioGroup);
            EditProfileLanguageRadioButtonPT = FindViewById<Android.Widget.RadioButton>(Resource.Id.EditProfileLanguagePT);
            EditProfileLanguageRadioButtonEN = FindViewById<Android.Widget.RadioButton>(Resource.Id.EditProfileLanguageEN);
            EditProfileLanguageRadioButtonFR = FindViewById<Android.Widget.RadioButton>(Resource.Id.EditProfileLanguageFR);
            // A language change also marks the form dirty; programmatic Check calls in
            // MenuBtnOnClick fire this too.
            EditProfileLanguageRadioButtonPT.CheckedChange += RadioButton_CheckedChange;
            EditProfileLanguageRadioButtonEN.CheckedChange += RadioButton_CheckedChange;
            EditProfileLanguageRadioButtonFR.CheckedChange += RadioButton_CheckedChange;

            EditProfileSaveButton = FindViewById<Android.Support.V7.Widget.AppCompatButton>(Resource.Id.EditProfileSaveButton);

            // Stays hidden until the IsBusy binding shows it.
            MenuProgressBar.Visibility = ViewStates.Gone;

            // Set Navigation Header and the main contianer
            DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);

            // Shows the home-as-up button that the toggle replaces with its drawer indicator.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeButtonEnabled(true);
            }

            // The toggle draws ic_burger on the toolbar; the open and close strings are its
            // accessibility descriptions.
            Toggle = new MyActionBarDrawerToggle(this, DrawerMenu, Toolbar, Resource.Drawable.ic_burger, Resource.String.open_label, Resource.String.close_label);
            Toggle.DrawerIndicatorEnabled = true;
            // Every close puts the drawer back to the plain menu: the editor header, editor body
            // and image spacer are hidden and the label container shown, so the next open never
            // starts inside the editor.
            Toggle.DrawerClosed += (a, b) =>
            {
                HeaderOpenLayout.Visibility = ViewStates.Gone;
                MenuOpenLayout.Visibility = ViewStates.Gone;
                HeaderImageAdjustment.Visibility = ViewStates.Gone;
                HeaderLabelContainer.Visibility = ViewStates.Visible;
                InvalidateOptionsMenu();
            };
            // Every open refreshes the freemium-dependent edit button and reruns the menu refresh
            // command, so the drawer shows current user data.
            Toggle.DrawerOpened += (a, b) =>
            {
                UpdateProfileEditButtonVisibility();
                _viewModel.RefreshMenuInfoCommand.Execute(null);
                InvalidateOptionsMenu();
            };
            // Forwards drawer slide and state events to the toggle, which animates the indicator
            // and raises DrawerOpened and DrawerClosed above.
            DrawerMenu.SetDrawerListener(Toggle);

            // Loaded once per activity and copied into two parallel arrays, names for display and
            // entities for region lookups.
            var countryRegion_list = Pridefen.Mobile.Business.ViewModels.Helpers.CountryRegion.HelperCountryRegion.GetCountryRegionData();
            this.CountriesStringArr = new string[countryRegion_list.Count];
            this.CountriesObjectArr = new Pridefen.Mobile.Business.ViewModels.Helpers.CountryRegion.Entities.CountryRegion[countryRegion_list.Count];
            for (int i = 0; i < countryRegion_list.Count; i++)
            {
                this.CountriesStringArr[i] = countryRegion_list[i].CountryName;
                this.CountriesObjectArr[i] = countryRegion_list[i];
            }
            var countryArr = this.CountriesStringArr;
            // Gives the country field a one-line dropdown of country names that filters as the
            // user types.
            var countryAdapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleDropDownItem1Line, countryArr);
            EditProfileCountryEditText.Adapter = countryAdapter;

            // Subscribed once here, not in OnResume, so these stay attached while the activity is
            // paused.
            MenuProfilePhotoChangeButton.Click += ProfilePhotoChangePicker;
            // When the view model reports a completed save, the handler re-enables the drawer and
            // closes it, which also resets the editor layouts.
            _viewModel.ProfileDataSavedEvent += ViewModelOnProfileDataSavedEvent;

            // Unlocks the drawer and attaches click handlers and bindings; DisposeDrawerMenu is
            // its counterpart.
            InitDrawerMenu();
        }

        /// <summary>
        /// Any language selection change enables saving.
        /// </summary>
        private void RadioButton_CheckedChange(object sender, RadioButton.CheckedChangeEventArgs e)
        {
            EnableSaveProfileButton(true);
        }

        private void EditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            EnableSaveProfileButton(true);
        }

        /// <summary>
        /// Uses Clickable rather than Enabled, because the IsBusy binding controls Enabled; both
        /// must allow a tap for the save to run. Alpha is 1.0 when clickable and 0.5 when not.
        /// </summary>
        private void EnableSaveProfileButton(bool pEnabled)
        {
            EditProfileSaveButton.Clickable = pEnabled;
            EditProfileSaveButton.Alpha =  EditProfileSaveButton.Clickable? (float)1.00 : (float)0.5;
        }

        /// <summary>
        /// Raised by MenuViewModel after saving profile data.
        /// </summary>
        private void ViewModelOnProfileDataSavedEvent(object o, EventArgs eventArgs)
        {
            EnableDrawerMenu();
            CloseMenu();
        }

        /// <summary>
        /// Handlers attached here are removed in OnPause, so each resume adds exactly one
        /// subscription; adding one here without its removal there would make it fire once more
        /// after every pause.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            // Toggle
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
                SupportActionBar.SetDisplayShowCustomEnabled(false);
            }
            Toggle.DrawerIndicatorEnabled = true;
            MenuOpenBtn.Click += MenuBtnOnClick;
            MenuCloseBtn.Click += MenuBtnOnClick;
            // Routes toolbar navigation taps to OnClick, and from there to
            // ToolbarOnNavigationClick.
            Toolbar.SetNavigationOnClickListener(this);

            EditProfileChangePassword.Click += MenuChangePasswordBtnOnClick;
            EditProfilePushNotificationSwitch.CheckedChange += EditProfilePushNotificationSwitch_CheckedChange;
            EditProfileSaveButton.Click += this.EditProfileSaveButton_Click;

            // Rechecks the freemium flag, since the session user may have changed while paused.
            UpdateProfileEditButtonVisibility();
        }

        /// <summary>
        /// Hides the edit-profile open button for freemium users and shows it otherwise. With no
        /// button, session or user it leaves visibility as it was.
        /// </summary>
        public void UpdateProfileEditButtonVisibility()
        {
            if (MenuOpenBtn != null && SessionManager.Session != null && SessionManager.Session.User != null)
            {
                if (SessionManager.Session.User.IsFreemium)
                {
                    MenuOpenBtn.Visibility = ViewStates.Gone;
                }
                else
                {
                    MenuOpenBtn.Visibility = ViewStates.Visible;
                }
            }
            
        }

        /// <summary>
        /// Collects the form and sends it to SaveProfileData. The culture defaults to en-GB when no
        /// radio button is checked. The region short code is found only when the country text
        /// exactly matches a country name and the region text exactly matches one of its region
        /// names; otherwise an empty code is sent, along with the raw region text.
        /// </summary>
        private async void EditProfileSaveButton_Click(object sender, EventArgs e)
        {
            string newCulture = "en-GB";
            if (this.EditProfileLanguageRadioButtonPT.Checked)
            {
                newCulture = "pt-PT";
            }
            else if (this.EditProfileLanguageRadioButtonEN.Checked)
            {
                newCulture = "en-GB";
            }
            else if (this.EditProfileLanguageRadioButtonFR.Checked)
            {
                newCulture = "fr-FR";
            }

            string newRegion = "";
            if (!string.IsNullOrWhiteSpace(this.EditProfileCountryEditTextLayout.EditText.Text))
            {
                // Exact, case-sensitive match on the country name; the text listeners normally
                // correct case before this runs.
                var regionList = this.CountriesObjectArr?.FirstOrDefault(c => c.CountryName != null && c.CountryName.Equals(this.EditProfileCountryEditTextLayout.EditText.Text))?.Regions;
                if (regionList != null)
                {
                    foreach (var region in regionList)
                    {
                        // The first region whose Name equals the field text supplies the
                        // ShortCode; later duplicates are ignored.
                        if (region.Name == this.EditProfileRegionEditTextLayout.EditText.Text)
                        {
                            newRegion = region.ShortCode;
                            break;
                        }
                    }
                }
            }

            // The handler is async void, so the click returns at once while the save continues;
            // busy state and results come back through the IsBusy binding and
            // ProfileDataSavedEvent.
            await this._viewModel.SaveProfileData(this.EditProfileNameEditTextLayout.EditText.Text, this.EditProfileEmailEditTextLayout.EditText.Text,
              this.EditProfilePhoneNumberEditTextLayout.EditText.Text, this.EditProfileCountryEditTextLayout.EditText.Text, this.EditProfileRegionEditTextLayout.EditText.Text, newRegion, newCulture);
        }

        /// <summary>
        /// Fires whenever the switch value changes, including when MenuBtnOnClick sets Checked in
        /// code, and applies the new value to the device at once rather than waiting for Save.
        /// </summary>
        private void EditProfilePushNotificationSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (this.EditProfilePushNotificationSwitch.Checked)
            {
                this.EditProfilePushNotificationSwitch.Text = _viewModel._localizationService.GetTextFor(LC.toggle_on);
                this.EditProfilePushNotificationSwitch.SetTextColor(new Android.Graphics.Color(0, 143, 181));
                // Label, color and device setting change together; the same on/off label and color
                // pair is applied in MenuBtnOnClick.
                _viewModel.TogglePushNotificationsOnDevice(true);
            }
            else
            {
                this.EditProfilePushNotificationSwitch.Text = _viewModel._localizationService.GetTextFor(LC.toggle_off);
                this.EditProfilePushNotificationSwitch.SetTextColor(new Android.Graphics.Color(105, 105, 105));
                _viewModel.TogglePushNotificationsOnDevice(false);
            }
        }

        /// <summary>
        /// Builds a chooser that offers the system content picker for PNG or JPEG plus one explicit
        /// intent for each gallery app and each camera app. Every explicit intent carries the same
        /// output URI and a write grant, so a camera can save straight into the temporary file.
        /// </summary>
        private void ProfilePhotoChangePicker(object sender, EventArgs eventArgs)
        {
            // Same directory and name that OnActivityResult reads and deletes, so these paths must
            // stay in step.
            File photoFileFolder = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), fname);

            // The authority string has to match the FileProvider declared in the app manifest or
            // GetUriForFile throws.
            OutputCamPhotoUri = FileProvider.GetUriForFile(this, "com.pridefen.mobilecapture.fileprovider", photoFileFolder);
            List<IParcelable> intentListIParcel = new List<IParcelable>();

            //Open Gallery Intent
            Intent galleryIntent = new Intent(Intent.ActionPick, Android.Provider.MediaStore.Images.Media.ExternalContentUri);
            // One copy of the pick intent per resolving app, pinned to that app's component.
            foreach (ResolveInfo info in PackageManager.QueryIntentActivities(galleryIntent, 0))
            {
                string packageName = info.ActivityInfo.PackageName;
                Intent intent = new Intent(galleryIntent);
                intent.SetComponent(new ComponentName(packageName, info.ActivityInfo.Name));
                intent.SetPackage(packageName);
                intent.PutExtra(MediaStore.ExtraOutput, OutputCamPhotoUri);
                // SetFlags replaces any flags on the copy, leaving only the write grant for the
                // output URI.
                intent.SetFlags(ActivityFlags.GrantWriteUriPermission);
                intentListIParcel.Add(intent);
            }

            //Open Camera Intent
            const string StringImageIntent = MediaStore.ActionImageCapture;
            Intent intentCamera = new Intent(StringImageIntent);
            foreach (ResolveInfo logo in PackageManager.QueryIntentActivities(intentCamera, 0))
            {
                var packageName = logo.ActivityInfo.PackageName;

                Intent intent = new Intent(intentCamera);
                intent.SetComponent(new ComponentName(packageName, logo.ActivityInfo.Name));
                intent.SetPackage(packageName);
                intent.PutExtra(MediaStore.ExtraOutput, OutputCamPhotoUri);
                intent.SetFlags(ActivityFlags.GrantWriteUriPermission);
                intentListIParcel.Add(intent);
            }

            // Base intent of the chooser; the explicit intents above are added as initial entries
            // beside it.
            Intent cameraChooser = new Intent();
            cameraChooser.SetType("image/png");
            string[] mimeTypes = { "image/png", "image/jpeg" };
            cameraChooser.PutExtra(Intent.ExtraMimeTypes, mimeTypes);
            cameraChooser.SetAction(Android.Content.Intent.ActionGetContent);

            Intent chooserIntent = Intent.CreateChooser(cameraChooser, "Select source");
            chooserIntent.PutExtra(Intent.ExtraInitialIntents, intentListIParcel.ToArray());

            // Ask for camera and Write external storage permissions
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) != Permission.Granted || ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                // Here, thisActivity is the current activity
                ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.WriteExternalStorage }, 1330);
                // Without both camera and write permission, both are requested with code 1330 and
                // the chooser is not shown; the user has to tap the button again once permissions
                // are granted.
                return;
            }
            // Camera and Write external storage permissions already given
            try
            {
                // Any exception from starting the chooser is caught, and the picker simply does
                // not open.
                StartActivityForResult(chooserIntent, PickImageId);
            }
            catch (Exception e)
            {
                string msg = e.Message;
            }
        }

        /// <summary>
        /// Switches the drawer between the plain menu and the profile editor, and ignores taps
        /// while busy. Each of the four views is flipped on its own, so they stay in step only
        /// because DrawerClosed resets them together. On every tap, opening or closing, the form is
        /// refilled from the session user and the save button is disabled.
        /// </summary>
        private void MenuBtnOnClick(object sender, EventArgs eventArgs)
        {
            if (_viewModel.IsBusy)
            {
                return;
            }
            // Flipping rather than setting means two taps always restore the previous layout.
            HeaderOpenLayout.Visibility = HeaderOpenLayout.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;
            if (MenuOpenLayout.Visibility == ViewStates.Visible)
            {
                // Resets the scroll position when hiding, so the editor opens at the top next
                // time.
                MenuOpenLayout.ScrollY = 0;
                MenuOpenLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                MenuOpenLayout.Visibility = ViewStates.Visible;
            }

            HeaderImageAdjustment.Visibility = HeaderImageAdjustment.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;
            HeaderLabelContainer.Visibility = HeaderLabelContainer.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;

            // Requires a session with a user; the fields are overwritten, so unsaved edits are
            // lost on every toggle.
            EditProfileNameEditTextLayout.EditText.Text = SessionManager.Session.User.Nome;
            EditProfileEmailEditTextLayout.EditText.Text = SessionManager.Session.User.Email;
            EditProfilePhoneNumberEditTextLayout.EditText.Text = SessionManager.Session.User.MobileNumber;
            EditProfileCountryEditTextLayout.EditText.Text = SessionManager.Session.User.Country;

            // Region
            if (!string.IsNullOrWhiteSpace(SessionManager.Session.User.Country))
            {
                // Reverse of the save lookup: the stored region short code is turned back into a
                // display name. When the country has regions but none matches the code, the region
                // field keeps its previous text.
                var regionList = Pridefen.Mobile.Business.ViewModels.Helpers.CountryRegion.HelperCountryRegion.GetCountryRegionData()?.FirstOrDefault(c => c.CountryName != null && c.CountryName.Equals(SessionManager.Session.User.Country))?.Regions;
                if (regionList != null)
                {
                    foreach (var region in regionList)
                    {
                        if (region.ShortCode == SessionManager.Session.User.Region)
                        {
                            EditProfileRegionEditTextLayout.EditText.Text = region.Name;
                            break;
                        }
                    }
                }
                else
                {
                    EditProfileRegionEditTextLayout.EditText.Text = "";
                }
            }
            else
            {
                EditProfileRegionEditTextLayout.EditText.Text = "";
            }

            // Notifications
            SessionManager.LoadSavedNotificationsPreferenceIntoSession();
            // The switch shows off whenever the view model reports notifications unavailable;
            // otherwise it shows the preference just loaded into the session.
            if (!_viewModel.NotificationsEnabled)
            {
                this.EditProfilePushNotificationSwitch.Checked = false;
            }
            else
            {
                this.EditProfilePushNotificationSwitch.Checked = SessionManager.Session.NotificationsEnabled;
            }
            if (this.EditProfilePushNotificationSwitch.Checked)
            {
                this.EditProfilePushNotificationSwitch.Text = _viewModel._localizationService.GetTextFor(LC.toggle_on);
                this.EditProfilePushNotificationSwitch.SetTextColor(new Android.Graphics.Color(0, 143, 181));
            }
            else
            {
                this.EditProfilePushNotificationSwitch.Text = _viewModel._localizationService.GetTextFor(LC.toggle_off);
                this.EditProfilePushNotificationSwitch.SetTextColor(new Android.Graphics.Color(105, 105, 105));
            }

            // Only these three cultures select a language button; any other value leaves the radio
            // group as it was.
            if (SessionManager.Session.User.Culture == "pt-PT")
            {
                this.EditProfileLanguageRadioGroup.Check(Resource.Id.EditProfileLanguagePT);
            }
            else if (SessionManager.Session.User.Culture == "en-GB")
            {
                this.EditProfileLanguageRadioGroup.Check(Resource.Id.EditProfileLanguageEN);
            }
            else if (SessionManager.Session.User.Culture == "fr-FR")
            {
                this.EditProfileLanguageRadioGroup.Check(Resource.Id.EditProfileLanguageFR);
            }

            // Called last because the assignments above fire the text and radio handlers, which
            // enable saving.
            EnableSaveProfileButton(false);
        }

        /// <summary>
        /// Removes exactly the handlers OnResume added, keeping subscriptions at one per resume.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            MenuOpenBtn.Click -= MenuBtnOnClick;
            MenuCloseBtn.Click -= MenuBtnOnClick;

            EditProfileChangePassword.Click -= MenuChangePasswordBtnOnClick;
            this.EditProfilePushNotificationSwitch.CheckedChange -= this.EditProfilePushNotificationSwitch_CheckedChange;
            this.EditProfileSaveButton.Click -= this.EditProfileSaveButton_Click;
        }

        /// <summary>
        /// Handles both the sign-in result and the photo picker, chosen by request code. It is
        /// async void, so Android does not wait for the image processing or upload.
        /// </summary>
        protected override async void OnActivityResult(int pRequestCode, Android.App.Result pResultCode, Intent pData)
        {
            base.OnActivityResult(pRequestCode, pResultCode, pData);

            // The sign-in result is read for any result code; cancellations are recognised later
            // from the status.
            if (pRequestCode == RC_SIGN_IN)
            {
                var googleSignInResult = Auth.GoogleSignInApi.GetSignInResultFromIntent(pData);
                HandleSignInResult(googleSignInResult);

            }

            // A cancelled or failed pick leaves the profile photo unchanged and the temporary file
            // in place.
            if (pRequestCode == PickImageId && pResultCode == Android.App.Result.Ok)
            {

                Android.Net.Uri profileUri;
                int rotation = 0;

                Bitmap profileBitmap;
                // `&&` binds tighter than `||`, so this reads: no data, or data whose action is
                // image capture. Camera apps writing to the output URI may return no data, while
                // gallery picks return a content URI in Data.
                if (pData == null || pData.Action != null && pData.Action.Equals(MediaStore.ActionImageCapture))
                {
                    // Image is selected from camera and it is save in the file provider that was made
                    profileUri = OutputCamPhotoUri;
                    // Rebuilds the path that was shared with the camera through OutputCamPhotoUri.
                    string camPhotoPath = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), fname).AbsolutePath;
                    var imageExif = new ExifInterface(camPhotoPath);
                    // Falls back to the Normal orientation when the file has no orientation tag;
                    // the gallery branch leaves rotation at 0.
                    rotation = imageExif.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);
                    profileBitmap = BitmapFactory.DecodeFile(camPhotoPath);
                }
                else
                {
                    // Image is selected from gallery
                    profileUri = pData.Data;
                    // Gallery images are decoded through the content resolver from the returned
                    // URI, without an EXIF rotation step.
                    profileBitmap = MediaStore.Images.Media.GetBitmap(ContentResolver, profileUri);
                }

                // A failed decode is reported with the location and message attributes, the user
                // sees an invalid-URI error, and the method stops before any upload.
                if (profileBitmap == null)
                {
                    var attributes = new Dictionary<string, string>();
                    attributes.Add("ErrorMessage", "Profile bitmap was null after trying to load image from camera or gallery (or app?).");
                    attributes.Add("CodeLocation", "MainActivity.OnActivityResult");
                    Xamarin.Insights.Report(null, attributes, Xamarin.Insights.Severity.Error);
                    await SimpleIoc.Default.GetInstance<IXDialogService>().ShowError(SimpleIoc.Default.GetInstance<ILocalizationService>().GetTextFor(LC.error_invalid_uri), SimpleIoc.Default.GetInstance<ILocalizationService>().GetTextFor(LC.button_confirm), null);
                    return;
                }
                // Rotation of the image information
                int imageRot = ImageHelpers.ExifToDegrees(rotation);
                // ImageHelpers.ExifToDegrees converts the EXIF orientation code to degrees, and
                // the matrix rotation is applied only when the raw code is non-zero.
                Matrix matrix = new Matrix();
                if (rotation != 0f)
                {
                    matrix.PreRotate(imageRot);
                }
                // Creates a new bitmap with the matrix applied; filtering is on to smooth the
                // rotated pixels.
                profileBitmap = Bitmap.CreateBitmap(profileBitmap, 0, 0, profileBitmap.Width, profileBitmap.Height, matrix, true);

                // Change the quality of the photo so it didn't take too long to be sent to the cloud function
                float ratio = (float)profileBitmap.Width / (float)profileBitmap.Height; // ratio=width/height;
                // Width is forced to 1024 and height follows the aspect ratio. For example,
                // 3000x4000 gives ratio 0.75 and height round(1024 / 0.75) = 1365, while 4000x3000
                // gives 768. Images narrower than 1024 are scaled up to that width.
                int resizedWidth = 1024;
                int resizedHeight = (int)Math.Round(resizedWidth / ratio);
                profileBitmap = Bitmap.CreateScaledBitmap(profileBitmap, resizedWidth, resizedHeight, false);

                // ImageService.CropImage is called with 1, 1; if it returns null the scaled bitmap
                // is used as is.
                Bitmap croppedBitmap = await Services.ImageService.CropImage(profileBitmap, 1, 1);
                profileBitmap = croppedBitmap ?? profileBitmap;

                // The MIME type sent with the data is fixed to image/png, whatever format
                // EncodeToBase64 produces.
                string imgBase64 = ImageHelpers.EncodeToBase64(profileBitmap);
                const string mimeType = "image/png";

                // Delay for proper binding
                await Task.Delay(150);

                // Uploads under the session user's id; the user must still be in the session when
                // this resumes after the delay.
                bool success = await _viewModel.UpdateProfilePhoto(SessionManager.Session.User.Id, imgBase64, mimeType);

                if (success)
                {
                    // On success the cached photo is cleared and the new bitmap shown directly, so
                    // the drawer updates without downloading it again.
                    await _viewModel.ClearImageCache();
                    this.LoadUserPhotoLocally(profileBitmap);
                }

                // The temporary file is deleted whether or not the upload succeeded; after a
                // gallery pick it usually does not exist, so Exists is checked first.
                if (!string.IsNullOrWhiteSpace(this.fname))
                {
                    File photoFileFolder = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), fname);
                    if (photoFileFolder.Exists())
                    {
                        photoFileFolder.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// On success the caller's callback gets the ID token and client id. A network error and
        /// any other failure show the same localized error; a cancel by the user shows nothing.
        /// ShowError is not awaited here.
        /// </summary>
        private void HandleSignInResult(GoogleSignInResult pResult)
        {
            if (pResult.IsSuccess)
            {
                GoogleSignInAccount acct = pResult.SignInAccount;

                SignInAction?.Invoke(acct.IdToken, CLIENT_ID);
            }
            else
            {
                // Network errors get their own branch, but it shows the same message as the final
                // else.
                if (pResult.Status.StatusCode == CommonStatusCodes.NetworkError)
                {
                    SimpleIoc.Default.GetInstance<IXDialogService>().ShowError(SimpleIoc.Default.GetInstance<ILocalizationService>().GetTextFor(LC.login_google_failed), SimpleIoc.Default.GetInstance<ILocalizationService>().GetTextFor(LC.button_confirm), null);
                }
                else if (pResult.Status.StatusCode == CommonStatusCodes.Canceled || pResult.Status.StatusCode == GoogleSignInStatusCodes.SignInCancelled)
                {
                    //user cancelled. No need to show any dialog...
                }
                else
                {
                    SimpleIoc.Default.GetInstance<IXDialogService>().ShowError(SimpleIoc.Default.GetInstance<ILocalizationService>().GetTextFor(LC.login_google_failed), SimpleIoc.Default.GetInstance<ILocalizationService>().GetTextFor(LC.button_confirm), null);
                }
            }
        }

        /// <summary>
        /// True only when Play services reports Success; missing, disabled or outdated services all
        /// give false.
        /// </summary>
        public bool GoogleServicesEnabled()
        {
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this) == ConnectionResult.Success;
        }
        /// <summary>
        /// Signs out first so the account chooser is not bound to the previous account, stores the
        /// callback, then starts the sign-in intent under RC_SIGN_IN.
        /// </summary>
        public void GoogleSignIn(Action<string, string> pSignInAction)
        {
            GoogleSignOut();
            SignInAction = pSignInAction;

            Intent signInIntent = Auth.GoogleSignInApi.GetSignInIntent(mGoogleApiClient);
            StartActivityForResult(signInIntent, RC_SIGN_IN);
        }

        /// <summary>
        /// Signing out clears the locally chosen account; revoking access also withdraws the app's
        /// granted permissions for that account.
        /// </summary>
        public void GoogleSignOut(bool pRevokeAccess = false)
        {
            Auth.GoogleSignInApi.SignOut(mGoogleApiClient);

            if (pRevokeAccess)
            {
                Auth.GoogleSignInApi.RevokeAccess(mGoogleApiClient);
            }
        }


        /// <summary>
        /// Decides the Back response from the fragment type. Gallery, signature and history-chart
        /// screens take the system back step without returning, so execution also reaches the
        /// BackAction call below. The history log uses system back only when its search bar is
        /// hidden, notification details always use it, fingerprint fragments get BackAction and
        /// then system back, and any other fragment gets only BackAction, so the activity itself is
        /// not closed from there.
        /// </summary>
        public override void OnBackPressed()
        {
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.MainContentId);

            if (fragment is ImageGalleryFragment || fragment is SignatureCaptureFragment)
            {
                base.OnBackPressed();
            }
            else if (fragment is HistoryChartFragment)
            {
                // Clears the stored page key before leaving the chart.
                _viewModel?.ClearLastUsedPageKey();
                base.OnBackPressed();
            }

            // With the search bar visible, the history log falls through to its BackAction instead
            // of leaving the screen.
            if (fragment is HistoryLogFragment && ((HistoryLogFragment)fragment).ActionBarViewHolder.SearchActionBar.Visibility == ViewStates.Gone)
            {
                base.OnBackPressed();
                return;
            }
            if (fragment is Fragments.NotificationDetailFragment)
            {
                base.OnBackPressed();
                return;
            }

            (fragment as IBackableFragment)?.BackAction();
            // Fingerprint fragments run their BackAction first and then pop with the system back
            // step.
            if (fragment is FingerprintReaderFragment)
            {

                base.OnBackPressed();
                return;
            }
            if (fragment is FingerprintIBFragment)
            {

                base.OnBackPressed();
                return;
            }

            if (fragment is FingerprintColumbosFragment)
            {

                base.OnBackPressed();
                return;
            }

        }


        /// <summary>
        /// Finishes the activity when the system reports the Back key with a repeat count of 2;
        /// every other key goes to the base handler.
        /// </summary>
        public override bool OnKeyMultiple(Keycode pKeyCode, int pRepeatCount, KeyEvent e)
        {
            if (pKeyCode == Keycode.Back && pRepeatCount == 2)
            {
                Finish();
                return true;
            }

            return base.OnKeyMultiple(pKeyCode, pRepeatCount, e);
        }

        /// <summary>
        /// Overrides without calling base, so nothing, including the view and fragment state the
        /// base would store, is written to outState.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

        }

        /// <summary>
        /// Required by the connection-failed listener passed to EnableAutoManage; failures are not
        /// handled here.
        /// </summary>
        public void OnConnectionFailed(ConnectionResult result)
        {

        }

        /// <summary>
        /// Syncs the toggle's indicator with the drawer's actual state once the activity has
        /// finished restoring.
        /// </summary>
        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            Toggle.SyncState();
        }

        /// <summary>
        /// Forwarded because the manifest entry keeps the activity alive across these changes.
        /// </summary>
        public override void OnConfigurationChanged(Configuration pNewConfig)
        {
            base.OnConfigurationChanged(pNewConfig);
            Toggle.OnConfigurationChanged(pNewConfig);
        }

        /// <summary>
        /// The toggle gets first chance, so indicator taps open or close the drawer; the help item
        /// starts the tutorial, and anything else returns false for default handling.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem pItem)
        {
            if (Toggle.OnOptionsItemSelected(pItem))
            {
                return true;
            }

            switch (pItem.ItemId)
            {
                case Resource.Id.action_help:

                    _viewModel.ShowTutorialCommand.Execute(null);
                    return true;
            }
            return false;

        }

        /// <summary>
        /// Gone rather than Invisible, so the content reclaims the toolbar's space.
        /// </summary>
        public void SetIsToolbarVisible(bool pIsVisible)
        {
            Toolbar.Visibility = pIsVisible ? ViewStates.Visible : ViewStates.Gone;
        }


        /// <summary>
        /// Unlocks the drawer, attaches the menu click handlers and creates every binding;
        /// DisposeDrawerMenu undoes each step. Each binding callback maps one view-model property
        /// onto view state.
        /// </summary>
        public void InitDrawerMenu()
        {
            // Toggle
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
                SupportActionBar.SetDisplayShowCustomEnabled(false);
            }
            Toggle.DrawerIndicatorEnabled = true;



            // Removed again in DisposeDrawerMenu, not in OnPause.
            MenuHistoryLogBtn.Click += MenuHistoryLogBtnOnClick;
            MenuTrainingBtn.Click += MenuTrainingBtnOnClick;
            MenuLogoutBtn.Click += MenuLogoutBtnOnClick;
            MenuSwitchUserBtn.Click += MenuSwitchUserBtnOnClick;

            // Replaces the LockedClosed mode set in FindAllMenuViews.
            DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);


            // Dims the notification row to 0.5 and makes the switch unclickable when notifications
            // are unavailable.
            PushNotificationEnabledBinding = this.SetBinding(() => _viewModel.NotificationsEnabled).
                    WhenSourceChanges(() =>
            {
                this.EditProfilePushNotificationSwitchRL.Alpha = _viewModel.NotificationsEnabled ? (float)1.00 : (float)0.5;
                this.EditProfilePushNotificationSwitch.Clickable = _viewModel.NotificationsEnabled;
            });

            // The history button is usable only while the view model reports a history log.
            HistorylogBinding = this.SetBinding(() => _viewModel.HasHistoryLog).
                    WhenSourceChanges(() =>
                    {
                        MenuHistoryLogBtn.Alpha = _viewModel.HasHistoryLog ? (float)1.00 : (float)0.5;
                        MenuHistoryLogBtn.Clickable = _viewModel.HasHistoryLog;
                    });

            // Fires on HasTrainingArea but computes alpha from TrainingAreaEnabled; clickability
            // is handled by the next binding.
            TrainingBinding = this.SetBinding(() => _viewModel.HasTrainingArea).
                    WhenSourceChanges(() =>
                    {
                        MenuTrainingBtn.Alpha = _viewModel.TrainingAreaEnabled ? (float)1.00 : (float)0.5;
                    });

            TrainingEnabledBinding = this.SetBinding(() => _viewModel.TrainingAreaEnabled).
                    WhenSourceChanges(() =>
                    {
                        MenuTrainingBtn.Alpha = _viewModel.TrainingAreaEnabled ? (float)1.00 : (float)0.5;
                        MenuTrainingBtn.Clickable = _viewModel.TrainingAreaEnabled;
                    });

            // Switching user is blocked while FilesToSyncMessage has text; for example, any
            // non-empty message dims the button to 0.5 and makes it unclickable, and an empty or
            // null message restores it.
            SwitchUserBinding = this.SetBinding(() => _viewModel.FilesToSyncMessage).
                    WhenSourceChanges(() =>
                    {
                        MenuSwitchUserBtn.Alpha = string.IsNullOrEmpty(_viewModel.FilesToSyncMessage) ? (float)1.00 : (float)0.5;
                        MenuSwitchUserBtn.Clickable = string.IsNullOrEmpty(_viewModel.FilesToSyncMessage);
                    });
            // Keeps the drawer's username label equal to the view model's Username.
            UserBinding = this.SetBinding(() => _viewModel.Username).
                WhenSourceChanges(() =>
                {
                    this.MenuCloseUsername.Text = _viewModel.Username;
                });

            // --- Binding the error messages ---

            NameErrorBinding = this.SetBinding(() => _viewModel.NameErrorMessage).
                WhenSourceChanges(() =>
                {
                    // An error message of exactly "" clears the field's error; any other value is
                    // shown under the field. The other error bindings follow the same rule.
                    if (_viewModel.NameErrorMessage == "")
                    {
                        CleanErrorLabel(this.EditProfileNameEditTextLayout);
                    }
                    else
                    {
                        ShowErrorLabel(this.EditProfileNameEditTextLayout, _viewModel.NameErrorMessage);
                    }
                });

            EmailErrorBinding = this.SetBinding(() => _viewModel.EmailErrorMessage).
                WhenSourceChanges(() =>
                {
                    if (_viewModel.EmailErrorMessage == "")
                    {
                        CleanErrorLabel(this.EditProfileEmailEditTextLayout);
                    }
                    else
                    {
                        ShowErrorLabel(this.EditProfileEmailEditTextLayout, _viewModel.EmailErrorMessage);
                    }
                });

            PhoneNumberErrorBinding = this.SetBinding(() => _viewModel.PhoneNumberErrorMessage).
                WhenSourceChanges(() =>
                {
                    if (_viewModel.PhoneNumberErrorMessage == "")
                    {
                        CleanErrorLabel(this.EditProfilePhoneNumberEditTextLayout);
                    }
                    else
                    {
                        ShowErrorLabel(this.EditProfilePhoneNumberEditTextLayout, _viewModel.PhoneNumberErrorMessage);
                    }
                });

            CountryErrorBinding = this.SetBinding(() => _viewModel.CountryErrorMessage).
                WhenSourceChanges(() =>
                {
                    if (_viewModel.CountryErrorMessage == "")
                    {
                        CleanErrorLabel(this.EditProfileCountryEditTextLayout);
                    }
                    else
                    {
                        ShowErrorLabel(this.EditProfileCountryEditTextLayout, _viewModel.CountryErrorMessage);
                    }
                });

            RegionErrorBinding = this.SetBinding(() => _viewModel.RegionErrorMessage).
                WhenSourceChanges(() =>
                {
                    if (_viewModel.RegionErrorMessage == "")
                    {
                        CleanErrorLabel(this.EditProfileRegionEditTextLayout);
                    }
                    else
                    {
                        ShowErrorLabel(this.EditProfileRegionEditTextLayout, _viewModel.RegionErrorMessage);
                    }
                });

            // Applies the view model's region enablement and then rebuilds or clears the region
            // dropdown to match it.
            RegionEntryIsEnabledBinding = this.SetBinding(() => _viewModel.RegionEntryIsEnabled).
                WhenSourceChanges(() =>
                {
                    this.EditProfileRegionEditText.Enabled = _viewModel.RegionEntryIsEnabled;
                    UpdateRegionEntry();
                });

            // While busy the whole drawer is dimmed, the progress overlay shown and every form
            // input disabled; when busy ends all are restored.
            IsBusyBinding = this.SetBinding(() => _viewModel.IsBusy).
                WhenSourceChanges(() =>
                {
                    MenuProfilePhotoChangeButton.Enabled = !_viewModel.IsBusy;
                    DrawerMenu.Enabled = !_viewModel.IsBusy;
                    if (_viewModel.IsBusy)
                    {
                        MenuProgressBar.Visibility = ViewStates.Visible;
                        // LockedOpen stops the user from closing the drawer mid-operation; the
                        // else branch unlocks it.
                        DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeLockedOpen);
                    }
                    else
                    {
                        MenuProgressBar.Visibility = ViewStates.Gone;
                        DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
                    }
                    DrawerMenu.Alpha = _viewModel.IsBusy ? (float)0.5 : (float)1.00;

                    this.EditProfileNameEditTextLayout.EditText.Enabled = !_viewModel.IsBusy;
                    this.EditProfileEmailEditTextLayout.EditText.Enabled = !_viewModel.IsBusy;
                    this.EditProfilePhoneNumberEditTextLayout.EditText.Enabled = !_viewModel.IsBusy;
                    this.EditProfileCountryEditTextLayout.EditText.Enabled = !_viewModel.IsBusy;
                    this.EditProfileRegionEditTextLayout.EditText.Enabled = !_viewModel.IsBusy;
                    this.EditProfileLanguageRadioButtonEN.Enabled = !_viewModel.IsBusy;
                    this.EditProfileLanguageRadioButtonPT.Enabled = !_viewModel.IsBusy;
                    this.EditProfileLanguageRadioButtonFR.Enabled = !_viewModel.IsBusy;
                    this.EditProfilePushNotificationSwitch.Enabled = !_viewModel.IsBusy;
                    this.EditProfileSaveButton.Enabled = !_viewModel.IsBusy;
                });



            // Eliminate the currrent error validation text every time the text is changed
            EditProfileNameEditTextLayout.EditText.AfterTextChanged += (object sender, AfterTextChangedEventArgs e) =>
            {
                // Editing a field removes its validation error at once; the error binding shows a
                // new one on the next validation.
                CleanErrorLabel(this.EditProfileNameEditTextLayout);
            };
            EditProfileEmailEditTextLayout.EditText.AfterTextChanged += (object sender, AfterTextChangedEventArgs e) =>
            {
                CleanErrorLabel(this.EditProfileEmailEditTextLayout);
            };
            EditProfilePhoneNumberEditTextLayout.EditText.AfterTextChanged += (object sender, AfterTextChangedEventArgs e) =>
            {
                CleanErrorLabel(this.EditProfilePhoneNumberEditTextLayout);
            };

            // Snaps the text to the matching country's exact spelling when only the case differs.
            // For example, typing "portugal" when the list has "Portugal" fails the ordinal match
            // but passes the case-insensitive one, so the text is replaced; that replacement fires
            // this listener again, now with an exact match, so it stops there.
            EditProfileCountryEditText.AfterTextChanged += (object s, AfterTextChangedEventArgs e) =>
            {
                // Adjust text to be the equal to the real country
                var newText = this.EditProfileCountryEditText.Text;
                var fullMatch = this.CountriesStringArr?.FirstOrDefault(c => c.Equals(newText, StringComparison.Ordinal));
                var partialMatch = this.CountriesStringArr?.FirstOrDefault(c => c.Equals(newText, StringComparison.CurrentCultureIgnoreCase));
                if (string.IsNullOrWhiteSpace(fullMatch) && !string.IsNullOrWhiteSpace(partialMatch))
                {
                    this.EditProfileCountryEditText.Text = partialMatch;
                }

                // Update Region availability
                {
                    // Enable region input
                    if (!string.IsNullOrWhiteSpace(fullMatch) || !string.IsNullOrWhiteSpace(partialMatch))
                    {
                        // The region field is enabled only when the text names a known country,
                        // ignoring case.
                        this.EditProfileRegionEditText.Enabled = true;
                    }
                    else
                    {
                        this.EditProfileRegionEditText.Enabled = false;
                    }
                    // Rebuilds the region list for the new country, or clears region text and
                    // adapter when disabled.
                    UpdateRegionEntry();

                }

                // Help validate
                CleanErrorLabel(this.EditProfileCountryEditTextLayout);
            };

            // Same case-correction as the country listener, against the current country's region
            // names; it does nothing while RegionsStringArr is null.
            EditProfileRegionEditText.AfterTextChanged += (object s, AfterTextChangedEventArgs e) =>
            {
                // Adjust text to be the equal to the real region
                
                {
                    var newText = this.EditProfileRegionEditText.Text;
                    var fullMatch = this.RegionsStringArr?.FirstOrDefault(c => c.Equals(newText, StringComparison.Ordinal));
                    var partialMatch = this.RegionsStringArr?.FirstOrDefault(c => c.Equals(newText, StringComparison.CurrentCultureIgnoreCase));
                    if (string.IsNullOrWhiteSpace(fullMatch) && !string.IsNullOrWhiteSpace(partialMatch))
                    {
                        this.EditProfileRegionEditText.Text = partialMatch;
                    }

                    // Help validate
                    CleanErrorLabel(this.EditProfileRegionEditTextLayout);
                }
            };


        }

        /// <summary>
        /// Shows the message under the field and colours its text red until CleanErrorLabel resets
        /// it.
        /// </summary>
        private void ShowErrorLabel(TextInputLayout pInputLayout, string pErrorMessage)
        {
            pInputLayout.Error = pErrorMessage;
            pInputLayout.EditText.SetTextColor(Android.Graphics.Color.Red);
            pInputLayout.ErrorEnabled = true;
        }

        /// <summary>
        /// Clears the message, hides the error area and restores the normal dark text colour.
        /// </summary>
        private void CleanErrorLabel(TextInputLayout pInputLayout)
        {
            pInputLayout.Error = "";
            pInputLayout.EditText.SetTextColor(Android.Graphics.Color.ParseColor("#272727"));
            pInputLayout.ErrorEnabled = false;
        }

        /// <summary>
        /// When the region field is enabled and the country text exactly matches a known country,
        /// the dropdown is rebuilt from that country's region names, or cleared if it has none.
        /// When the field is disabled, both text and adapter are cleared. Clearing the text fires
        /// the region listener, which also clears its error label.
        /// </summary>
        private void UpdateRegionEntry()
        {
            if (this.EditProfileRegionEditText.Enabled)
            {
                //  If "Country country_name" is not found for some reason, the adapter does not clears the region regiso or adapter
                var selCountry = this.EditProfileCountryEditText.Text;
                if (!string.IsNullOrWhiteSpace(selCountry) && this.CountriesStringArr != null && this.CountriesStringArr.Contains(selCountry))
                {
                    var regionList = this.CountriesObjectArr?.FirstOrDefault(c => c.CountryName != null && c.CountryName.Equals(selCountry))?.Regions;
                    if (regionList != null && regionList.Count > 0)
                    {
                        // Replaced as a whole, so the region listener always compares against the
                        // current country's names.
                        this.RegionsStringArr = new string[regionList.Count];
                        for (int i = 0; i < regionList.Count; i++)
                        {
                            this.RegionsStringArr[i] = regionList[i].Name;
                        }
                        var regionAdapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleDropDownItem1Line, this.RegionsStringArr);
                        this.EditProfileRegionEditText.Adapter = regionAdapter;
                    }
                    else
                    {
                        this.EditProfileRegionEditText.Text = "";
                        this.EditProfileRegionEditText.Adapter = null;
                    }
                }
            }
            else
            {
                this.EditProfileRegionEditText.Text = "";
                this.EditProfileRegionEditText.Adapter = null;
            }

        }

        /// <summary>
        /// Wraps a bitmap in a drawable without scaling it to the screen density.
        /// </summary>
        private Drawable CreateProfilePhoto(Bitmap bmp)
        {
            return new BitmapDrawable(bmp);
        }

        /// <summary>
        /// Downloads the session user's photo URL through ImageDownloader and, when a bitmap
        /// arrives, feeds its bytes into FFImageLoading so the circle transform and placeholder
        /// apply. A null bitmap leaves the current image. It requires a non-null session user.
        /// </summary>
        private void LoadUserPhoto()
        {
            if (MenuProfileImg == null)
            {
                return;
            };
            if (SessionManager.Session != null)
            {
                // Using FFImageLoader we load faster and with the correct background (profile photo or default place hold if the photo isn't not available)
                ImageDownloader.AssignImageAsync(SessionManager.Session.User.UserPhotoUrl, this, (b) =>
                {
                    if (b != null)
                    {
                        // Each load hands FFImageLoading a fresh MemoryStream over the bitmap's
                        // bytes.
                        FFImageLoading.ImageService.Instance.LoadStream(
                                e =>
                                {
                                    var x = System.Threading.Tasks.Task.FromResult<System.IO.Stream>(new System.IO.MemoryStream(b.ToByteArray()));
                                    return x;
                                })
                        .LoadingPlaceholder("photo_placeholder", FFImageLoading.Work.ImageSource.CompiledResource)
                        .ErrorPlaceholder("photo_placeholder", FFImageLoading.Work.ImageSource.CompiledResource)
                        .Transform(new CircleTransformation()).Into(MenuProfileImg);

                    }
                }, true);
            }
        }

        /// <summary>
        /// Same pipeline as LoadUserPhoto, but fed from an in-memory bitmap, so a new photo appears
        /// without a network round trip.
        /// </summary>
        private void LoadUserPhotoLocally(Bitmap pNewPhoto)
        {
            if (MenuProfileImg == null)
            {
                return;
            };
            FFImageLoading.ImageService.Instance.LoadStream(
                e => System.Threading.Tasks.Task.FromResult<System.IO.Stream>(new System.IO.MemoryStream(pNewPhoto.ToByteArray())))
                .LoadingPlaceholder("photo_placeholder", FFImageLoading.Work.ImageSource.CompiledResource)
                .ErrorPlaceholder("photo_placeholder", FFImageLoading.Work.ImageSource.CompiledResource)
                .Transform(new CircleTransformation()).Into(MenuProfileImg);
        }

        Android.Graphics.Drawables.Drawable UserPhotoIcon { get; set; }

        /// <summary>
        /// Reverses InitDrawerMenu: hides the home buttons, turns off the indicator, locks the
        /// drawer closed, removes the menu click handlers and detaches the bindings. The null
        /// checks let it run even when InitDrawerMenu never assigned a binding.
        /// </summary>
        public void DisposeDrawerMenu()
        {
            if (ActionBar != null)
            {
                ActionBar.SetDisplayHomeAsUpEnabled(false);
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowCustomEnabled(false);
            }
            // With the indicator off, ToolbarOnNavigationClick treats the toolbar button as Back.
            Toggle.DrawerIndicatorEnabled = false;
            DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
            MenuHistoryLogBtn.Click -= MenuHistoryLogBtnOnClick;
            MenuTrainingBtn.Click -= MenuTrainingBtnOnClick;
            MenuLogoutBtn.Click -= MenuLogoutBtnOnClick;
            MenuSwitchUserBtn.Click -= MenuSwitchUserBtnOnClick;

            if (PushNotificationEnabledBinding != null)
            {
                PushNotificationEnabledBinding.Detach();
            }
            if (HistorylogBinding != null)
            {
                HistorylogBinding.Detach();
            }
            if (TrainingBinding != null)
            {
                TrainingBinding.Detach();
            }
            if (TrainingEnabledBinding != null)
            {
                TrainingEnabledBinding.Detach();
            }

            if (SwitchUserBinding != null)
            {
                SwitchUserBinding.Detach();
            }
            if (UserBinding != null)
            {
                UserBinding.Detach();
            }


            if (NameErrorBinding != null)
            {
                NameErrorBinding.Detach();
            }
            if (EmailErrorBinding != null)
            {
                EmailErrorBinding.Detach();
            }
            if (PhoneNumberErrorBinding != null)
            {
                PhoneNumberErrorBinding.Detach();
            }
            if (CountryErrorBinding != null)
            {
                CountryErrorBinding.Detach();
            }

            if (RegionErrorBinding != null)
            {
                RegionErrorBinding.Detach();
            }
            if (RegionEntryIsEnabledBinding != null)
            {
                RegionEntryIsEnabledBinding.Detach();
            }

            if (IsBusyBinding != null)
            {
                IsBusyBinding.Detach();
            }
        }

        /// <summary>
        /// Closing fires the toggle's DrawerClosed handler, which returns the drawer to the plain
        /// menu layout.
        /// </summary>
        private void CloseMenu()
        {
            DrawerMenu.CloseDrawers();
        }

        /// <summary>
        /// Each menu handler runs its view-model command and then closes the drawer.
        /// </summary>
        private void MenuSwitchUserBtnOnClick(object sender, EventArgs eventArgs)
        {
            _viewModel.SwitchUserCommand.Execute(null);
            CloseMenu();
        }

        /// <summary>
        /// Ignored while busy, matching MenuBtnOnClick.
        /// </summary>
        private void MenuChangePasswordBtnOnClick(object sender, EventArgs eventArgs)
        {
            if (_viewModel.IsBusy)
            {
                return;
            }
            _viewModel.ShowNewPasswordCommand.Execute(null);
            CloseMenu();
        }
        private void MenuLogoutBtnOnClick(object sender, EventArgs eventArgs)
        {
            _viewModel.LogoutCommand.Execute(null);
            CloseMenu();
        }

        /// <summary>
        /// Opens the about screen and closes the drawer.
        /// </summary>
        private void MenuAboutBtnOnClick(object sender, EventArgs eventArgs)
        {
            _viewModel.OpenAboutCommand.Execute(null);
            CloseMenu();
        }

        /// <summary>
        /// Opens the history chart.
        /// </summary>
        private void MenuHistoryLogBtnOnClick(object sender, EventArgs eventArgs)
        {
            _viewModel.ShowHistoryChartCommand.Execute(null);
            CloseMenu();
        }

        /// <summary>
        /// Opens the training screen.
        /// </summary>
        private void MenuTrainingBtnOnClick(object sender, EventArgs eventArgs)
        {
            _viewModel.ShowTrainingCommand.Execute(null);
            CloseMenu();
        }

        /// <summary>
        /// Runs the refresh command, then rewrites every drawer label and form hint from the
        /// localization service, so a language change shows on the next refresh, and reloads the
        /// profile photo.
        /// </summary>
        public void RefreshMenuInfo()
        {
            // Username is read right after Execute, so the label shows whatever the command has
            // set by the time it returns.
            this._viewModel.RefreshMenuInfoCommand.Execute(null);
            this.MenuCloseUsername.Text = _viewModel.Username;
            this.MenuSwitchUserTxt.Text = _viewModel._localizationService.GetTextFor(LC.switch_user_menu);
            this.MenuPerformanceTxt.Text = _viewModel._localizationService.GetTextFor(LC.performance_page_title);
            this.MenuTrainingTxt.Text = _viewModel._localizationService.GetTextFor(LC.training_page_title);
            this.MenuLogoutTxt.Text = _viewModel._localizationService.GetTextFor(LC.exit_app_menu);
            this.MenuVersionTxt.Text = _viewModel.MenuAppVersionText;
            this.MenuOpenHeaderTitle.Text = _viewModel._localizationService.GetTextFor(LC.edit_profile);

            this.EditProfileChangePasswordLabel.Text = _viewModel._localizationService.GetTextFor(LC.new_password_menu);
            this.EditProfilePushNotificationSwitchLabel.Text = _viewModel._localizationService.GetTextFor(LC.push_notifications);
            this.EditProfileNameEditTextLayout.Hint = _viewModel._localizationService.GetTextFor(LC.name_label);
            this.EditProfileEmailEditTextLayout.Hint = _viewModel._localizationService.GetTextFor(LC.email_label);
            this.EditProfilePhoneNumberEditTextLayout.Hint = _viewModel._localizationService.GetTextFor(LC.phone_label);
            this.EditProfileCountryEditTextLayout.Hint = _viewModel._localizationService.GetTextFor(LC.country_label);
            this.EditProfileRegionEditTextLayout.Hint = _viewModel._localizationService.GetTextFor(LC.region_label);
            this.EditProfileLanguageLabel.Text = _viewModel._localizationService.GetTextFor(LC.language_label);
            this.EditProfileSaveButton.Text = _viewModel._localizationService.GetTextFor(LC.save_changes_button_text);
            LoadUserPhoto();
        }

        /// <summary>
        /// Restores the drawer indicator and unlocks the drawer; DisableDrawerMenu is the exact
        /// inverse.
        /// </summary>
        public void EnableDrawerMenu()
        {
            // Toggle
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
                SupportActionBar.SetDisplayShowCustomEnabled(false);
            }
            Toggle.DrawerIndicatorEnabled = true;

            DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
        }

        /// <summary>
        /// Hides the home buttons, turns the toolbar button into Back and locks the drawer closed.
        /// </summary>
        public void DisableDrawerMenu()
        {
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                SupportActionBar.SetDisplayShowHomeEnabled(false);
                SupportActionBar.SetDisplayShowCustomEnabled(false);
            }
            Toggle.DrawerIndicatorEnabled = false;
            this.DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
        }

        /// <summary>
        /// Toolbar navigation listener callback registered in OnResume.
        /// </summary>
        public void OnClick(View v)
        {
            ToolbarOnNavigationClick(v);
        }

        /// <summary>
        /// Static, so the display size is measured once per process, lazily in the camera
        /// resolution selector, and shared by all instances.
        /// </summary>
        public static Android.Graphics.Point WindowSize { get; set; }
        /// <summary>
        /// Only codes 1337 (barcode scan) and 1338 are acted on, and only the first result, the
        /// camera permission, is checked. On 1337 a grant starts the scan again; a denial shows a
        /// dialog whose confirm button asks again. On 1338 only the denial dialog is shown.
        /// </summary>
        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            switch (requestCode)
            {
                // Code 1337 comes from BarCodeLauncherAsync and RequestPermissions.
                case 1337:
                    // If request is cancelled, the result arrays are empty.
                    if (grantResults.Length == 0)
                    {
                        return;
                    }
                    // Granted resumes the scan with the same _component that started it.
                    if (grantResults[0] == Android.Content.PM.Permission.Granted)
                    {
                        await this.BarCodeLauncherAsync();
                    }
                    else
                    {
                        // Choosing confirm calls RequestPermissions, which asks again with the
                        // same code, so this loop repeats until the user grants or cancels.
                        var localizationManager = SimpleIoc.Default.GetInstance<ILocalizationService>();
                        await SimpleIoc.Default.GetInstance<IXDialogService>().ShowError(localizationManager.GetTextFor(LC.error_permission_denied), localizationManager.GetTextFor(LC.button_confirm), localizationManager.GetTextFor(LC.button_cancel), (res) =>
                        {
                            if (res)
                            {
                                RequestPermissions();
                            }
                        });
                    }
                    return;
                // Code 1338 comes from RequestPermissions2; a grant needs no action here.
                case 1338:
                    if (grantResults.Length > 0 && grantResults[0] != Android.Content.PM.Permission.Granted)
                    {
                        var localizationManager = SimpleIoc.Default.GetInstance<ILocalizationService>();
                        await SimpleIoc.Default.GetInstance<IXDialogService>().ShowError(localizationManager.GetTextFor(LC.error_permission_denied), localizationManager.GetTextFor(LC.button_confirm), localizationManager.GetTextFor(LC.button_cancel), (res) =>
                        {
                            if (res)
                            {
                                RequestPermissions2();
                            }
                        });
                    }
                    return;
            }

        }
        /// <summary>
        /// Requests camera and write access under 1337, so a grant leads back into
        /// BarCodeLauncherAsync.
        /// </summary>
        private void RequestPermissions()
        {
            ActivityCompat.RequestPermissions(
                    this,
                    new[] { Manifest.Permission.Camera, Manifest.Permission.WriteExternalStorage },
                    1337
                );
        }

        /// <summary>
        /// Same permissions under 1338, which only repeats the denial dialog on refusal.
        /// </summary>
        private void RequestPermissions2()
        {
            ActivityCompat.RequestPermissions(
                    this,
                    new[] { Manifest.Permission.Camera, Manifest.Permission.WriteExternalStorage },
                    1338
                );
        }

        /// <summary>
        /// Scans with ZXing and writes the text into _component. Without camera permission it
        /// requests it under 1337 and returns; OnRequestPermissionsResult calls this method again
        /// once granted. It works through XActivity.CurrentActivity rather than this instance.
        /// </summary>
        public async Task BarCodeLauncherAsync()
        {
            if (ContextCompat.CheckSelfPermission(XActivity.CurrentActivity, Manifest.Permission.Camera) != Permission.Granted)
            {
                // Here, thisActivity is the current activity
                ActivityCompat.RequestPermissions(
                    (Android.App.Activity)XActivity.CurrentActivity,
                    new[] { Manifest.Permission.Camera, Manifest.Permission.WriteExternalStorage },
                    1337
                );
                // The scan does not start now; it restarts only from the permission result.
                return;
            }
            // Camera and Write external storage permissions already given


            ZXing.Mobile.MobileBarcodeScanner.Initialize(((Android.App.Activity)XActivity.CurrentActivity).Application);
            // Uses the library's built-in overlay, with top and bottom texts set from the
            // configuration below.
            var scanner = new ZXing.Mobile.MobileBarcodeScanner();
            scanner.UseCustomOverlay = false;

            // Both help texts are set only when the component has a configuration.
            BarCodeConfiguration controlInfo = _component.Configuration;
            if (controlInfo != null)
            {
                // Appending "" turns a null help text into an empty string.
                scanner.TopText = (controlInfo.TopHelpText + "");
            }
            if (controlInfo != null)
            {
                scanner.BottomText = (controlInfo.BottomHelpText + "");
            }

            // TryHarder spends more time per frame looking for a code.
            var options = new MobileBarcodeScanningOptions();
            options.TryHarder = true;
            // Only the one format mapped from the component's source is searched.
            options.PossibleFormats = new List<BarcodeFormat>()
            {
                Convert(_component.SourceFormat)
            };


            // remember the rotation of the device it it was changed. This is a bug in the barcode
            // scanner package we are using to not remember. Instead we have to remember here
            // and then reset after we are done.
            var currentOrientation = ((Android.App.Activity)XActivity.CurrentActivity).RequestedOrientation;

            // This is to attempt to help the issue with the barcode being centered when using a
            // signature pad directly on the device. By increasing the resolution it will center
            // more often on the label and give the capture on the 700 series more of a chance
            // of picking it up full screen.
            options.CameraResolutionSelector = (List<CameraResolution> resolutions) =>
            {
                // Measures the display on first use and reuses the cached size afterwards.
                if (WindowSize == null)
                {
                    var display = ((Android.App.Activity)XActivity.CurrentActivity).WindowManager.DefaultDisplay;
                    WindowSize = new Android.Graphics.Point();
                    display.GetSize(WindowSize);
                }
                // The camera preview is chosen to fit the window's shape; see
                // GetBestMaxPreviewSize.
                return GetBestMaxPreviewSize(resolutions, WindowSize.X, WindowSize.Y);
            };


            // Stays null when the user cancels or the scan throws.
            ZXing.Result result = null;

            try
            {
                // have to catch this or the barcode scanner at least for the 700 will hang sometimes
                // fixed by the version that handles the thread differently for the 700
                result = await scanner.Scan(options);
            }
            catch (Exception ex)
            {
                // The exception is caught and discarded, so a failed scan behaves like a cancel.
                var message = ex.Message;
            }

            // On success the text is stored, then QR codes have their content parsed and every
            // other format is reported as completed.
            if (result != null)
            {
                _component.Value = result.Text;
                if (_component.SourceFormat == FieldSource.QrCode)
                {
                    this._component.ReadQRCodeContent();
                }
                else
                {
                    this._component.ReadingCompleted();
                }
            }

            // This puts the orientation back to the way it was when the scan started
            ((Android.App.Activity)XActivity.CurrentActivity).RequestedOrientation = currentOrientation;
        }

        /// <summary>
        /// Maps the form's source type to a ZXing format; Barcode and any unlisted value both give
        /// all one-dimensional formats.
        /// </summary>
        private static BarcodeFormat Convert(FieldSource sourceType)
        {

            if (sourceType == FieldSource.Barcode)
            {
                return BarcodeFormat.All_1D;
            }
            if (sourceType == FieldSource.Pdf417)
            {
                return BarcodeFormat.PDF_417;
            }
            if (sourceType == FieldSource.QrCode)
            {
                return BarcodeFormat.QR_CODE;
            }

            return BarcodeFormat.All_1D;

        }

        /// <summary>
        /// Picks a camera preview size near the window's shape. Sizes are tried from largest area
        /// down; a size is skipped only if both sides exceed the limits or its aspect ratio is more
        /// than 0.2 away from the target, and the closest height to the window height wins, with
        /// ties kept by the larger area. If nothing passes, the closest height among all sizes is
        /// taken. Null or empty input gives null.
        /// </summary>
        private static CameraResolution GetBestMaxPreviewSize(IList<CameraResolution> sizes, int width, int height, int maxW = 1024, int maxH = 1024)
        {
            // Deal with portrait mode

            double AspectTolerance = 0.2;
            // Window height over width is compared with camera width over height, since camera
            // sizes are landscape while the screen is portrait.
            double targetRatio = (double)height / width;

            if (sizes == null)
            {
                return null;
            }

            CameraResolution result = null;
            // Descending area means that with strict less-than comparisons, equally good
            // candidates resolve to the bigger one.
            var orderedSizesList = sizes.OrderByDescending(r => r.Width * r.Height).ToList();
            double minDiff = double.MaxValue;
            int targetHeight = height;
            foreach (CameraResolution s in orderedSizesList)
            {
                // Both sides must exceed the limit to skip a size. For example, with a 1080x1920
                // window (target 1.78), 1920x1080 is skipped, 1280x720 passes (ratio 1.78, height
                // diff 1200) and 640x480 fails the ratio (1.33), so 1280x720 is chosen.
                if (s.Width > maxW && s.Height > maxH)
                {
                    continue;
                }
                if (Math.Abs(((double)s.Width / s.Height) - targetRatio) > AspectTolerance)
                {
                    continue;
                }
                if (Math.Abs(s.Height - targetHeight) < minDiff)
                {
                    result = s;
                    minDiff = Math.Abs(s.Height - targetHeight);
                }
            }

            // The fallback ignores both the size limits and the aspect tolerance.
            if (result == null)
            {
                minDiff = double.MaxValue;
                foreach (CameraResolution s in orderedSizesList)
                {
                    if (Math.Abs(s.Height - targetHeight) < minDiff)
                    {
                        result = s;
                        minDiff = Math.Abs(s.Height - targetHeight);
                    }
                }
            }

            return result;
        }

    }
}
