/*
 * Runs a login screen whose single layout holds three panels: the login form, a username prompt
 * for password recovery, and a PIN plus new-password form. The forgot-password link swaps to the
 * username panel. A successful token send then swaps to the PIN panel and starts a CountDown whose
 * expiry shows an error dialog that leads back to login. The nested timer writes the remaining
 * time into the static CountdowntimerText and ExpirationTimeLeft, and a "restart_timer"
 * notification from the view model rebuilds the timer from that value. The view model's IsBusy
 * drives SetBusy, and the property and eye-icon handlers are attached in OnResume and removed in
 * OnPause.
 */
using System;
using Android.Content.PM;
using Android.Graphics;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;

namespace PrideFen.Droid
{
    /// <summary>
    /// The host activity is cast to MainActivity in OnCreateView, OnResume, OnPause and
    /// GoogleButton_Click with a hard cast, so hosting it elsewhere throws InvalidCastException on
    /// those paths.
    /// </summary>
    public class LoginFragment : XFragment, IBackableFragment
    {
        /// <summary>
        /// True while the login password is shown as plain text; set from the return value of
        /// EyeShowTransform.
        /// </summary>
        private bool _eyeShow;
        /// <summary>
        /// Same plain-text flag for the new-password field on the PIN panel.
        /// </summary>
        private bool _newPassEyeShow;
        /// <summary>
        /// Same plain-text flag for the confirm-password field on the PIN panel.
        /// </summary>
        private bool _newPassConfirmEyeShow;

        internal override XViewModel __viewModel__ => App.Locator.Login;

        /// <summary>
        /// Null if the locator returns something other than a LoginViewModel, and every member
        /// below dereferences it.
        /// </summary>
        private LoginViewModel _viewModel => __viewModel__ as LoginViewModel;

        private EditText UsernameEditText { get; set; }

        private EditText PasswordEditText { get; set; }

        private Button LoginButton { get; set; }

        private ProgressBar ProgressBar { get; set; }

        private ScrollView LoginLayout { get; set; }

        private ImageView EyeImg { get; set; }

        private TextView ForgotPassword { get; set; }

        private Button GoogleButton { get; set; }

        private ScrollView ForgotPasswordLayout { get; set; }

        private EditText EnterUsernameEditText { get; set; }

        private Button EnterUsernameContinueButton { get; set; }

        private ImageView PinNewPassConfirmEyeImg { get; set; }

        private EditText NewPasswordConfirmEditText { get; set; }

        private ImageView PinNewPassEyeImg { get; set; }

        private EditText NewPasswordEditText { get; set; }

        private EditText HiddenPinEditText { get; set; }

        private LinearLayout PinRadioGroup { get; set; }

        private ScrollView EnterPinLayout { get; set; }

        private ImageView ReturnToLoginFromPinButton { get; set; }
        
        private ImageView ReturnToLoginFromEnterUserNameButton { get; set; }

        private Button PinLoginButton { get; set; }

        /// <summary>
        /// Null until the first successful token send or a "restart_timer" notification creates a
        /// countdown.
        /// </summary>
        private CountDown Timer { get; set; }

        /// <summary>
        /// Static so the nested CountDown can write to it without a fragment instance; it holds the
        /// view from the most recent OnCreateView.
        /// </summary>
        private static TextView CountdowntimerText { get; set; }

        /// <summary>
        /// Milliseconds left on the running countdown, updated on every tick and used as the
        /// starting duration when the timer is rebuilt.
        /// </summary>
        private static long ExpirationTimeLeft { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false: the container only supplies layout parameters and the
            // fragment manager adds the returned view.
            var view = inflater.Inflate(Resource.Layout.fragment_login, container, false);
            
            LoginLayout = view.FindViewById<ScrollView>(Resource.Id.LoginLayout);
            UsernameEditText = view.FindViewById<EditText>(Resource.Id.username_edit_text);
            PasswordEditText = view.FindViewById<EditText>(Resource.Id.password_edit_text);
            LoginButton = view.FindViewById<Button>(Resource.Id.LoginButton);
            EyeImg = view.FindViewById<ImageView>(Resource.Id.EyeImg);
            GoogleButton = view.FindViewById<Button>(Resource.Id.googleButton);
            ForgotPassword = view.FindViewById<TextView>(Resource.Id.reset_password);
            
            var welcome = view.FindViewById<TextView>(Resource.Id.text_welcome);
            var loginBody = view.FindViewById<TextView>(Resource.Id.text_login_body);
            
            ForgotPasswordLayout = view.FindViewById<ScrollView>(Resource.Id.ForgotPasswordLayout);
            EnterUsernameEditText = view.FindViewById<EditText>(Resource.Id.EnterUsernameEditText);
            EnterUsernameContinueButton = view.FindViewById<Button>(Resource.Id.EnterUsernameContinueButton);
            ReturnToLoginFromEnterUserNameButton = view.FindViewById<ImageView>(Resource.Id.ReturnToLoginFromEnterUserNameButton);
            
            var enterUsernameTitle = view.FindViewById<TextView>(Resource.Id.EnterUsernameTitle);
            
            EnterPinLayout = view.FindViewById<ScrollView>(Resource.Id.EnterPinLayout);
            PinRadioGroup = view.FindViewById<LinearLayout>(Resource.Id.PinRadioGroup);
            HiddenPinEditText = view.FindViewById<EditText>(Resource.Id.HiddenPinEditText);
            NewPasswordEditText = view.FindViewById<EditText>(Resource.Id.NewPasswordEditText);
            PinNewPassEyeImg = view.FindViewById<ImageView>(Resource.Id.PinNewPassEyeImg);
            PinLoginButton = view.FindViewById<Button>(Resource.Id.PinLoginButton);
            NewPasswordConfirmEditText = view.FindViewById<EditText>(Resource.Id.NewPasswordConfirmEditText);
            PinNewPassConfirmEyeImg = view.FindViewById<ImageView>(Resource.Id.PinNewPassConfirmEyeImg);
            ReturnToLoginFromPinButton = view.FindViewById<ImageView>(Resource.Id.ReturnToLoginFromPinButton);
            
            var insertPinTitle = view.FindViewById<TextView>(Resource.Id.InsertPinTitle);
            CountdowntimerText = view.FindViewById<TextView>(Resource.Id.Countdowntimer);
            
            ProgressBar = view.FindViewById<ProgressBar>(Resource.Id.progressbar_general);
            
            (Activity as XActivity)?.SetLocale(_viewModel.Localization.CurrentLanguage);

            //Generic font across the app
            NewPasswordConfirmEditText.Typeface = NewPasswordEditText.Typeface = PasswordEditText.Typeface = UsernameEditText.Typeface;

            //Texts
            welcome.Text = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.message_login_welcome);
            
            loginBody.Text = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.message_login_please_login);
            
            enterUsernameTitle.Text = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.enter_username_title);
            
            insertPinTitle.Text = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.insert_sms_pass_title);

            //Hints
            UsernameEditText.Hint = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.hint_login_username);
            
            PasswordEditText.Hint = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.hint_login_password);
            
            EnterUsernameEditText.Hint = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.hint_login_username);
            
            NewPasswordEditText.Hint = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.hint_new_password);
            
            NewPasswordConfirmEditText.Hint = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.hint_repeat_password);

            //Buttons
            LoginButton.Text = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.button_login);

            PinLoginButton.Text = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.button_login);

            GoogleButton.Text = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.login_google);
            
            ForgotPassword.Text = 
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.button_forgot_password);

            EnterUsernameContinueButton.Text =
                _viewModel.Localization.GetTextFor(LocalizationConstants.LC.continue_button_label);

            //Inputs
            this.SetBinding(() => _viewModel.Username, () => UsernameEditText.Text, BindingMode.TwoWay);
            this.SetBinding(() => _viewModel.Password, () => PasswordEditText.Text, BindingMode.TwoWay);
            this.SetBinding(() => _viewModel.TempUsername, () => EnterUsernameEditText.Text, BindingMode.TwoWay);
            this.SetBinding(() => _viewModel.NewPass, () => NewPasswordEditText.Text, BindingMode.TwoWay);
            this.SetBinding(() => _viewModel.NewPassConfirm, () => NewPasswordConfirmEditText.Text, BindingMode.TwoWay);
            this.SetBinding(() => _viewModel.InputToken, () => HiddenPinEditText.Text, BindingMode.TwoWay);
            
            // Removing before adding leaves at most one subscription of this handler on this
            // widget.
            HiddenPinEditText.AfterTextChanged -= HiddenPinEditTextOnAfterTextChanged;
            HiddenPinEditText.AfterTextChanged += HiddenPinEditTextOnAfterTextChanged;

            //Click Events
            //-Login
            LoginButton.Click += (s, e) =>
            {
                //-Hide keyboard
                if (Activity.CurrentFocus != null)
                {
                    // The focused view's window token is needed to close the soft keyboard for
                    // that window.
                    var token = Activity.CurrentFocus.WindowToken;
                    ((InputMethodManager)Activity.GetSystemService(Context.InputMethodService))?.HideSoftInputFromWindow(token, HideSoftInputFlags.None);
                }

                // Trimming through Text pushes the trimmed values into Username and Password
                // through the bindings before LoginCommand runs.
                UsernameEditText.Text = UsernameEditText.Text.Trim();
                PasswordEditText.Text = PasswordEditText.Text.Trim();
                
                _viewModel.LoginCommand.Execute(null);
            };
            
            PinLoginButton.Click += PinLoginButton_Click;

            //-Forgot password
            ForgotPassword.Click -= ForgotPasswordOnClick;
            ForgotPassword.Click += ForgotPasswordOnClick;

            //-Continue
            EnterUsernameContinueButton.Click -= UsernameContinueOnClick;
            EnterUsernameContinueButton.Click += UsernameContinueOnClick;
            
            //-Return to login
            ReturnToLoginFromEnterUserNameButton.Click -= ReturnToLoginOnClick;
            ReturnToLoginFromEnterUserNameButton.Click += ReturnToLoginOnClick;
            
            ReturnToLoginFromPinButton.Click -= ReturnToLoginOnClick;
            ReturnToLoginFromPinButton.Click += ReturnToLoginOnClick;

            // Google
            GoogleButton.Click -= GoogleButton_Click;

            // GoogleServicesEnabled decides whether the Google button works at all: with it the
            // click handler is attached, without it the button is removed from layout.
            var main = (MainActivity) Activity;

            if (main.GoogleServicesEnabled())
            {
                GoogleButton.Click += GoogleButton_Click;
            }
            else
            {
                GoogleButton.Visibility = ViewStates.Gone;
            }

            return view;
        }

        /// <summary>
        /// The countdown is cancelled first so the expiry dialog cannot appear while or after the
        /// new-password login runs. Timer is assumed non-null here, which holds once the PIN panel
        /// has been opened through UsernameContinueOnClick.
        /// </summary>
        private void PinLoginButton_Click(object sender, EventArgs e)
        {
            Timer.Cancel();
            _viewModel.LoginWithNewPassCommand.Execute(null);
        }

        /// <summary>
        /// Mirrors the hidden PIN field as filled dots: the first N children are checked and the
        /// rest unchecked, where N is the text length. For example, with six radio buttons and text
        /// "123", children 0 to 2 are checked and 3 to 5 unchecked. Children that are not
        /// RadioButtons are skipped but still take up a position. Characters beyond ChildCount are
        /// ignored because GetChildAt returns null past the end.
        /// </summary>
        private void HiddenPinEditTextOnAfterTextChanged(object pSender, AfterTextChangedEventArgs pAfterTextChangedEventArgs)
        {
            var length = HiddenPinEditText.Text.Length;
            
            for (var i = 0; i < length; i++)
            {
                var radioBtn = PinRadioGroup.GetChildAt(i) as RadioButton;
                if (radioBtn != null && !radioBtn.Checked)
                {
                    radioBtn.Checked = true;
                }
            }

            for (var i = length; i < PinRadioGroup.ChildCount; i++)
            {
                var radioBtn = PinRadioGroup.GetChildAt(i) as RadioButton;
                if (radioBtn != null && radioBtn.Checked)
                {
                    radioBtn.Checked = false;
                }
            }
        }

        /// <summary>
        /// Ignored while busy. Clearing the field also clears TempUsername through its binding
        /// before the recovery panel is shown.
        /// </summary>
        private void ForgotPasswordOnClick(object sender, EventArgs eventArgs)
        {
            if (_viewModel.IsBusy)
            {
                return;
            }

            EnterUsernameEditText.Text = "";
            LoginLayout.Visibility = ViewStates.Invisible;
            ForgotPasswordLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// An async void event handler, so any exception from SendTokenToUsername is raised on the
        /// UI thread rather than returned. A false result leaves the username panel showing.
        /// </summary>
        private async void UsernameContinueOnClick(object sender, EventArgs eventArgs)
        {
            if (_viewModel.IsBusy)
            {
                return;
            }
            
            var result = await _viewModel.SendTokenToUsername();

            if (result)
            {
                // Clearing these also resets InputToken, NewPass and NewPassConfirm through their
                // bindings, so an earlier attempt does not carry over.
                HiddenPinEditText.Text = "";
                NewPasswordEditText.Text = "";
                NewPasswordConfirmEditText.Text = "";

                ForgotPasswordLayout.Visibility = ViewStates.Invisible;
                EnterPinLayout.Visibility = ViewStates.Visible;

                // Stops and releases any earlier countdown so two timers cannot both reach their
                // finish and open two dialogs.
                Timer?.Cancel();
                Timer?.Dispose();

                // ExpirationTimer is the total duration in milliseconds, ticking once per second.
                Timer = new CountDown(_viewModel.ExpirationTimer, 1000);
                // On expiry an error dialog is shown, and its confirm action returns to the login
                // panel. That return does nothing if the view model is busy at that moment.
                Timer.OnCountFinish += (s, e) =>
                {
                    var loc = SimpleIoc.Default.GetInstance<ILocalizationService>();
                    
                    SimpleIoc.Default.GetInstance<IXDialogService>().ShowError(loc.GetTextFor(LocalizationConstants.LC.error_expired_recovery_password),
                        loc.GetTextFor(LocalizationConstants.LC.button_confirm),
                        () =>
                        {
                            ReturnToLoginOnClick(this, new EventArgs());
                        });
                };

                Timer.Start();
            }
        }

        /// <summary>
        /// Shared by both back arrows and the timer expiry dialog. It hides whichever recovery
        /// panel is visible and shows the login form.
        /// </summary>
        private void ReturnToLoginOnClick(object sender, EventArgs eventArgs)
        {
            if (_viewModel.IsBusy)
            {
                return;
            }

            if (ForgotPasswordLayout.Visibility == ViewStates.Visible)
            {
                ForgotPasswordLayout.Visibility = ViewStates.Invisible;
            }

            if (EnterPinLayout.Visibility == ViewStates.Visible)
            {
                EnterPinLayout.Visibility = ViewStates.Invisible;
            }

            LoginLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// IsBusy is set before sign-in starts, so further taps return early. The callback passes
        /// the token and client id from MainActivity's Google sign-in to the view model.
        /// </summary>
        private void GoogleButton_Click(object sender, EventArgs e)
        {
            if (_viewModel.IsBusy)
            {
                return;
            }

            _viewModel.IsBusy = true;
            var main = (MainActivity)Activity;

            main.GoogleSignIn((pToken, pClientId) =>
            {
                _viewModel.LoginWithServiceProvider(pToken, pClientId);
            });
        }

        /// <summary>
        /// Every subscription made here has a matching removal in OnPause, so a pause/resume cycle
        /// does not stack duplicate handlers.
        /// </summary>
        public override void OnResume()
        {
            LoginButton.Enabled = true;

            ((MainActivity)Activity).SetIsToolbarVisible(false);
            
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
            
            // Resets opacity, progress bar and every control's enabled state regardless of what
            // was shown before the pause.
            SetBusy(false);

            // Locks the screen to portrait while following the sensor, so either upright or
            // upside-down portrait is allowed.
            Activity.RequestedOrientation = ScreenOrientation.SensorPortrait;

            base.OnResume();

            EyeImg.Click += EyeImgOnClick;
            PinNewPassEyeImg.Click += NewPasswordEyeImgOnClick;
            PinNewPassConfirmEyeImg.Click += NewPasswordConfirmEyeImgOnClick;

            (XActivity.CurrentActivity as MainActivity)?.DisableDrawerMenu();
        }

        /// <summary>
        /// Unlike the two new-password eyes, this one is ignored while busy.
        /// </summary>
        private void EyeImgOnClick(object sender, EventArgs eventArgs)
        {
            if (_viewModel.IsBusy)
            {
                return;
            }

            _eyeShow = EyeShowTransform(_eyeShow, PasswordEditText, EyeImg);
        }

        private void NewPasswordEyeImgOnClick(object sender, EventArgs eventArgs)
        {
            _newPassEyeShow = EyeShowTransform(_newPassEyeShow, NewPasswordEditText, PinNewPassEyeImg);
        }

        private void NewPasswordConfirmEyeImgOnClick(object sender, EventArgs eventArgs)
        {
            _newPassConfirmEyeShow = EyeShowTransform(_newPassConfirmEyeShow, NewPasswordConfirmEditText, PinNewPassConfirmEyeImg);
        }

        /// <summary>
        /// Toggles masking and returns the new state. With true, the text is masked, the filled eye
        /// icon is shown, and it returns false. With false, the mask is removed, the plain eye icon
        /// is shown, and it returns true. The caret is put back at the end of the text after the
        /// transformation changes.
        /// </summary>
        private bool EyeShowTransform(bool pEyeState, EditText pEditText, ImageView pEye)
        {
            if (pEyeState)
            {
                pEye.SetImageResource(Resource.Drawable.icon_eye_filled);
                pEditText.TransformationMethod = new PasswordTransformationMethod();
                pEditText.SetSelection(pEditText.Text.Length);
                return false;
            }

            pEye.SetImageResource(Resource.Drawable.icon_eye);
            pEditText.TransformationMethod = null;
            pEditText.SetSelection(pEditText.Text.Length);
            return true;
        }

        /// <summary>
        /// Reacts only to two property names from the view model; any other name is ignored.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs pPropertyChangedEventArgs)
        {
            switch (pPropertyChangedEventArgs.PropertyName)
            {
                case "IsBusy":
                    SetBusy(_viewModel.IsBusy);
                    break;
                
                // Rebuilds the countdown from ExpirationTimeLeft, the last value recorded by a
                // tick. If the last tick reported 95000 ms, the new timer runs for about 95
                // seconds, with the same expiry dialog as the first timer.
                case "restart_timer":
                    
                    Timer?.Dispose();

                    Timer = new CountDown(ExpirationTimeLeft, 1000);
                    Timer.OnCountFinish += (s, e) =>
                    {
                        var loc = SimpleIoc.Default.GetInstance<ILocalizationService>();
                    
                        SimpleIoc.Default.GetInstance<IXDialogService>().ShowError(loc.GetTextFor(LocalizationConstants.LC.error_expired_recovery_password),
                            loc.GetTextFor(LocalizationConstants.LC.button_confirm),
                            () =>
                            {
                                ReturnToLoginOnClick(this, new EventArgs());
                            });
                    };

                    Timer.Start();
                    break;
            }
        }

        /// <summary>
        /// Detaches the view model and eye-icon handlers that OnResume attached.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            ((MainActivity)Activity).SetIsToolbarVisible(false);

            _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;

            EyeImg.Click -= EyeImgOnClick;
            PinNewPassEyeImg.Click -= NewPasswordEyeImgOnClick;
            PinNewPassConfirmEyeImg.Click -= NewPasswordConfirmEyeImgOnClick;
        }

        /// <summary>
        /// With true, the progress bar is shown, all three panels drop to half opacity, and every
        /// input and button listed is disabled. With false, all of this is reversed. The
        /// forgot-password link is not disabled here; its handler checks IsBusy instead.
        /// </summary>
        public void SetBusy(bool pBusy)
        {
            ProgressBar.Visibility = pBusy ? ViewStates.Visible : ViewStates.Gone;
            LoginLayout.Alpha = pBusy ? 0.5f : 1;
            ForgotPasswordLayout.Alpha = pBusy ? 0.5f : 1;
            EnterPinLayout.Alpha = pBusy ? 0.5f : 1;

            UsernameEditText.Enabled = !pBusy;
            PasswordEditText.Enabled = !pBusy;
            EnterUsernameEditText.Enabled = !pBusy;
            HiddenPinEditText.Enabled = !pBusy;
            NewPasswordEditText.Enabled = !pBusy;
            NewPasswordConfirmEditText.Enabled = !pBusy;
            
            LoginButton.Enabled = !pBusy;
            GoogleButton.Enabled = !pBusy;
            EnterUsernameContinueButton.Enabled = !pBusy;
            PinLoginButton.Enabled = !pBusy;
            ReturnToLoginFromEnterUserNameButton.Enabled = !pBusy;
            ReturnToLoginFromPinButton.Enabled = !pBusy;
        }

        /// <summary>
        /// Back on this screen finishes the whole activity instead of going back within the
        /// fragment stack.
        /// </summary>
        public void BackAction()
        {
            Activity.Finish();
        }
        
        /// <summary>
        /// Wraps the platform CountDownTimer, draws the remaining time into the shared static text
        /// view, and raises OnCountFinish when it runs out.
        /// </summary>
        public class CountDown : CountDownTimer
        {
            public event EventHandler<EventArgs> OnCountFinish;
            
            public CountDown(long totaltime, long interval) : base(totaltime, interval)
            {
            }

            /// <summary>
            /// Records the remaining milliseconds and formats them as minutes and seconds. For
            /// example, 125000 ms gives TotalMinutes 2.08, shown as "02", and Seconds 5, so "02:05"
            /// is shown.
            /// </summary>
            public override void OnTick(long millisUntilFinished)
            {
                ExpirationTimeLeft = millisUntilFinished;
                var t = TimeSpan.FromMilliseconds(millisUntilFinished);
                CountdowntimerText.Text = $"{((int) t.TotalMinutes):00}:{t.Seconds:00}";
                CountdowntimerText.SetTextColor(Color.ParseColor("#5C7480"));
            }

            /// <summary>
            /// Shows the zero reading in red, then notifies subscribers.
            /// </summary>
            public override void OnFinish()
            {
                CountdowntimerText.Text = $"00.00";
                CountdowntimerText.SetTextColor(Color.Red);
                OnThresholdReached();
            }

            /// <summary>
            /// Raises OnCountFinish with this timer as sender; nothing happens if no handler is
            /// attached.
            /// </summary>
            protected virtual void OnThresholdReached()
            {
                OnCountFinish?.Invoke(this, new EventArgs());
            }
        }
    }
}
