/*
 * Shows the app's modal dialogs on Android: typed message boxes, a help-desk error box with a
 * tap-to-dial number, option lists, a password-change form, an about box, update prompts, a lock
 * dialog that is updated while it stays open, a toast and a reusable horizontal progress dialog.
 * Most public Show methods build a Dialog from a layout through a private Create helper and return
 * the Task of a TaskCompletionSource that the helper's button handlers complete, so callers can
 * await the user's choice. Some methods post that work to App.CurrentActivity's UI thread with
 * RunOnUiThread, while the others build dialogs on the calling thread. The progress dialog and the
 * lock dialog's cancel action are kept in fields shared across calls. The lock dialog's text is
 * changed later by ChangeLockedDialogText, which raises ChangeLockDialogText.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using PrideFen.Core;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Models;
using PrideFen.Droid.CustomViews;
using LocalizationConstants;
using Android.Graphics;
using PrideFen.Droid.Helpers;

namespace PrideFen.Droid
{
    [PrideFen.Core.Preserve(AllMembers = true)]
    public class XDialogService : IXDialogService
    {
        /// <summary>
        /// Single progress dialog reused by ShowProgress. It is null when none exists, and
        /// DismissProgress clears it so the next ShowProgress creates a new one.
        /// </summary>
        private ProgressDialog mProgressDialog;
        /// <summary>
        /// Action run by the lock dialog's cancel button. It is replaced only when a
        /// ChangeLockedDialogText update flips the button's clickability, so an update that keeps
        /// clickability unchanged leaves the previous action in place.
        /// </summary>
        private Action _cancelDownloadAction;
        /// <summary>
        /// Payload of ChangeLockDialogText: the new message, whether the cancel button should be
        /// shown and clickable, the text for the other button, and the cancel action to adopt.
        /// </summary>
        public struct LockedDialogContent
		{
			public string dialogText;
			public bool clickable;
			public string buttonText;
            public Action cancelDownloadAction;
			public LockedDialogContent(string pDialogText, bool pClickable, string pButtonText, Action pCancelDownloadAction)
			{
				dialogText = pDialogText;
				clickable = pClickable;
				buttonText = pButtonText;
                cancelDownloadAction = pCancelDownloadAction;
			}
		}

        /// <summary>
        /// Raised by ChangeLockedDialogText. CreatePrideFenVersionValidationLockedDialog assigns it
        /// rather than adding a handler, so only the most recently built lock dialog reacts to
        /// updates.
        /// </summary>
        public event EventHandler<LockedDialogContent> ChangeLockDialogText;

        public XDialogService() { }

        /// <summary>
        /// Builds and shows the error box on the calling thread with the exception's Message. The
        /// returned task completes with true when OK is pressed, after afterHideCallback has run.
        /// </summary>
        public Task ShowError(Exception error, string buttonConfirmText, Action afterHideCallback)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenDialog(type: MsgType.Error, message: error.Message, buttonConfirmText: buttonConfirmText, buttonCancelText: null, afterHideCallback: afterHideCallback, afterHideCallbackWithResponse: null, afterHideInternal: tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Unlike the overload above, the dialog is created on the UI thread. If
        /// App.CurrentActivity is null, nothing is posted and the returned task never completes.
        /// </summary>
        public Task ShowError(string message, string buttonConfirmText = "OK", Action afterHideCallback = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            App.CurrentActivity?.RunOnUiThread(() => CreatePrideFenDialog(MsgType.Error, message, buttonConfirmText, null, afterHideCallback, null, tcs.SetResult).Show());
            return tcs.Task;
        }

        /// <summary>
        /// Two-button error box. The task completes with true for the confirm button and false for
        /// the cancel button, and afterHideCallbackWithResult receives the same value first.
        /// </summary>
        public Task ShowError(string message, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallbackWithResult = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenDialog(type: MsgType.Error,
                            message: message,
                            buttonConfirmText: buttonConfirmText,
                            buttonCancelText: buttonCancelText,
                            afterHideCallback: null,
                            afterHideCallbackWithResponse: afterHideCallbackWithResult,
                            afterHideInternal: tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Error box with a help-desk number the user can tap to open the dialer. When
        /// helpdeskNumber is null or empty, the number and callText are hidden.
        /// </summary>
        public Task ShowError(string message, string helpdeskNumber, string callText, string buttonConfirmText)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenHelpDeskDialog(message, callText, helpdeskNumber, buttonConfirmText, null,
                        tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Same help-desk dialog as above, but built on the UI thread, with afterHideCallback run
        /// when OK is pressed. App.CurrentActivity is dereferenced here without a null check.
        /// </summary>
        public Task ShowErrorOnUIThread(string message, string helpdeskNumber, string callText, string buttonConfirmText, Action afterHideCallback = null)
        {
            var tcs = new TaskCompletionSource<bool>();

            App.CurrentActivity.RunOnUiThread(() => CreatePrideFenHelpDeskDialog(message, callText, helpdeskNumber, buttonConfirmText, afterHideCallback,
                            tcs.SetResult).Show());
            return tcs.Task;
        }

        /// <summary>
        /// Green-framed single-button box built on the calling thread. The task completes with true
        /// once the button is pressed.
        /// </summary>
        public Task ShowSuccess(string message, string buttonText = "OK", Action afterHideCallback = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenDialog(type: MsgType.Success,
                            message: message,
                            buttonConfirmText: buttonText,
                            buttonCancelText: null,
                            afterHideCallback: afterHideCallback,
                            afterHideCallbackWithResponse: null,
                            afterHideInternal: tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Warning box built on the UI thread. It uses warning-coloured message text and shows no
        /// symbol.
        /// </summary>
        public Task ShowWarning(string message, string buttonText = "OK", Action afterHideCallback = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            App.CurrentActivity?.RunOnUiThread(() => CreatePrideFenDialog(MsgType.Warning, message, buttonText, null, afterHideCallback, null, tcs.SetResult).Show());
            return tcs.Task;
        }

        /// <summary>
        /// MsgType.Help falls to the default branch of the switch in CreatePrideFenDialog, which
        /// gives blue, scrollable text.
        /// </summary>
        public Task ShowMessage(string message)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenDialog(type: MsgType.Help,
                            message: message,
                            buttonConfirmText: "OK",
                            buttonCancelText: null,
                            afterHideCallback: null,
                            afterHideCallbackWithResponse: null,
                            afterHideInternal: tcs.SetResult).Show();
            return tcs.Task;
        }

        public Task ShowMessage(string message, string buttonText, System.Action afterHideCallback)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenDialog(type: MsgType.Help,
                            message: message,
                            buttonConfirmText: buttonText,
                            buttonCancelText: null,
                            afterHideCallback: afterHideCallback,
                            afterHideCallbackWithResponse: null,
                            afterHideInternal: tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Only this ShowMessage overload returns Task&lt;bool&gt;, so callers can await the
        /// answer: true for confirm, false for cancel.
        /// </summary>
        public Task<bool> ShowMessage(string message, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallback)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenDialog(type: MsgType.Question,
                            message: message,
                            buttonConfirmText: buttonConfirmText,
                            buttonCancelText: buttonCancelText,
                            afterHideCallback: null,
                            afterHideCallbackWithResponse: afterHideCallback,
                            afterHideInternal: tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Delegates with a null title, so the list dialog shows no title.
        /// </summary>
        public Task ShowOptionDialog(string[] options, Action<int> afterHideCallback)
        {
            return ShowOptionDialog(null, options, afterHideCallback);
        }

        /// <summary>
        /// The returned task comes from a TaskCompletionSource&lt;int&gt;. It completes with the
        /// zero-based index of the chosen option, after afterHideCallback has received the same
        /// index.
        /// </summary>
        public Task ShowOptionDialog(string title, string[] options, Action<int> afterHideCallback)
        {
            var tcs = new TaskCompletionSource<int>();
            CreatePrideFenOptionDialog(title, options, afterHideCallback, tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Uses the Question style: info-coloured frame and no symbol. With buttonCancelText null
        /// or empty, only the confirm button is shown.
        /// </summary>
        public Task ShowInfo(string message, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallbackWithResult = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenDialog(type: MsgType.Question,
                            message: message,
                            buttonConfirmText: buttonConfirmText,
                            buttonCancelText: buttonCancelText,
                            afterHideCallback: null,
                            afterHideCallbackWithResponse: afterHideCallbackWithResult,
                            afterHideInternal: tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Yes maps to the confirm button and No to the cancel button. The Func&lt;Task&gt; from
        /// afterYesCallback is started but not awaited, so the returned task can complete before
        /// that work does.
        /// </summary>
        public Task ShowQuestion(string message, string buttonNoText, string buttonYesText, Action afterNoCallback, Func<Task> afterYesCallback)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenDialog(type: MsgType.Question,
                            message: message,
                            buttonConfirmText: buttonYesText,
                            buttonCancelText: buttonNoText,
                            afterHideCallback: null,
                            afterHideCallbackWithResponse: yes => { if (yes) afterYesCallback?.Invoke(); else afterNoCallback?.Invoke(); },
                            afterHideInternal: tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Single-button info box posted to the UI thread. afterHideCallback runs before the task
        /// completes with true.
        /// </summary>
        public Task ShowInfo(string message, string buttonConfirmText, Action afterHideCallback = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            App.CurrentActivity?.RunOnUiThread(() => CreatePrideFenDialog(type: MsgType.Question,
                            message: message,
                            buttonConfirmText: buttonConfirmText,
                            buttonCancelText: null,
                            afterHideCallback: afterHideCallback,
                            afterHideCallbackWithResponse: null,
                            afterHideInternal: tcs.SetResult).Show());
            return tcs.Task;
        }

        /// <summary>
        /// Reuses the existing progress dialog if there is one, resetting its title, range and
        /// progress. Returns a fresh VellabexProgress whose ProgressChanged events drive the
        /// dialog.
        /// </summary>
        public VellabexProgress ShowProgress(string title, int progressSteps)
        {
            if (mProgressDialog == null)
            {
                mProgressDialog = new ProgressDialog(App.CurrentActivity);
            }
            // SetProgressNumberFormat takes a format string, so the title text replaces the
            // default numeric readout beside the bar.
            mProgressDialog.SetProgressNumberFormat(title);
            // Not cancelable, so the back button cannot close it; only DismissProgress removes it.
            mProgressDialog.SetCancelable(false);
            // Each step gets 100 units, so 3 steps give a maximum of 300; ProgressChanged later
            // overwrites Max with the value reported by VellabexProgress.
            mProgressDialog.Max = 100 * progressSteps;
            mProgressDialog.Progress = 0;
            mProgressDialog.SetProgressStyle(ProgressDialogStyle.Horizontal);

            // The VellabexProgress gets the same maximum as the dialog, so its reported progress
            // fits the dialog's range.
            var xProgress = new VellabexProgress(maxProgress: mProgressDialog.Max, progressSteps: progressSteps)
            {
                Title = title
            };

            // The handler reads the field when it runs, not when it is attached, so updates that
            // arrive after DismissProgress has cleared it are dropped.
            xProgress.ProgressChanged += (sender, args) =>
            {
                App.CurrentActivity.RunOnUiThread(delegate
                {
                    if (mProgressDialog != null)
                    {
                        mProgressDialog.Max = args.MaxProgress;
                        mProgressDialog.Progress = args.Progress;
                        mProgressDialog.SetProgressNumberFormat(args.Title);
                    }
                });
            };

            // Show is posted only when the dialog is not already on screen, so a repeated
            // ShowProgress just resets the visible one. The local copy keeps the posted lambda
            // bound to this dialog even if the field changes before the lambda runs.
            if (mProgressDialog.IsShowing == false)
            {
                var dialog = mProgressDialog;
                App.CurrentActivity.RunOnUiThread(() => dialog.Show());
            }

            return (xProgress);
        }

        /// <summary>
        /// Does nothing when no progress dialog exists, so it can be called more than once.
        /// </summary>
        public void DismissProgress()
        {
            if (mProgressDialog != null)
            {
                var dialog = mProgressDialog;
                App.CurrentActivity.RunOnUiThread(() => dialog.Dismiss());
                // The field is cleared at once while Dismiss runs later on the UI thread; the
                // posted lambda captures the dialog in a local, so it still dismisses that dialog.
                mProgressDialog = null;
            }
        }

        /// <summary>
        /// Update prompt whose two buttons both complete the task with true. The caller can tell
        /// the choice apart only through afterUpdateCallback and afterCancelCallback.
        /// </summary>
        public Task ShowAppUpdateDialog(string message, string buttonConfirmText = "Update", string buttonCancelText = "Cancel", Action afterUpdateCallback = null, Action afterCancelCallback = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreatePrideFenVersionValidationDialog(message, buttonConfirmText, buttonCancelText, afterUpdateCallback, afterCancelCallback, tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// The create helper shows the dialog itself, so no Show call follows. The task completes
        /// only when the user presses the lock dialog's cancel button.
        /// </summary>
        public Task ShowAppUpdateDialogWithLock(string message, string buttonCancelText, Action afterUpdateCallback = null)
        {
            var tcs = new TaskCompletionSource<bool>();

            CreatePrideFenVersionValidationLockedDialog(message, buttonCancelText, afterUpdateCallback, tcs.SetResult);
            return tcs.Task;
        }

        /// <summary>
        /// Same as ShowAppUpdateDialogWithLock, but the dialog is built on the UI thread.
        /// </summary>
        public Task ShowAppUpdateDialogWithLockOnUIThread(string message, string buttonCancelText, Action afterUpdateCallback = null)
        {
            var tcs = new TaskCompletionSource<bool>();

            App.CurrentActivity.RunOnUiThread(() => CreatePrideFenVersionValidationLockedDialog(message, buttonCancelText, afterUpdateCallback, tcs.SetResult));
            return tcs.Task;

        }

        /// <summary>
        /// Shown on the calling thread through the activity's FragmentManager, under the tag
        /// TutorialDialog.
        /// </summary>
        public void ShowImageCaptureTutorialDialog()
        {
            var dialog = new ImageCaptureTutorialDialogFragment(App.CurrentActivity);
            dialog.Show(App.CurrentActivity.FragmentManager, "TutorialDialog");
        }

        /// <summary>
        /// Password form. afterHideCallbackWithResult receives the three entered strings and a flag
        /// that is true only when a forced reset is cancelled. The task completes with true for OK
        /// and false for cancel.
        /// </summary>
        public Task ShowChangePasswordDialog(string oldpasslabel, string newpasslabel, string repeatpasslabel, string buttonConfirmText, string buttonCancelText, bool needsReset, Action<string, string, string, bool> afterHideCallbackWithResult)
        {
            var tcs = new TaskCompletionSource<bool>();
            CreateChangePasswordDialog(oldpasslabel, newpasslabel, repeatpasslabel, buttonConfirmText, buttonCancelText, needsReset, afterHideCallbackWithResult, tcs.SetResult).Show();
            return tcs.Task;
        }

        /// <summary>
        /// Fills a fixed about layout: title goes into the version field and body[0] to body[3]
        /// fill the four text fields below it.
        /// </summary>
        public void ShowAboutDialog(string buttonConfirmText, string title, string[] body, string appversion)
        {
            var diag = new Dialog(App.CurrentActivity);
            diag.RequestWindowFeature((int)WindowFeatures.NoTitle);
            diag.SetContentView(Resource.Layout.aboutdialog_layout);

            var button = diag.FindViewById<Button>(Resource.Id.msgboxokbutton);
            var versionnr = diag.FindViewById<TextView>(Resource.Id.about_versionnr);
            var company = diag.FindViewById<TextView>(Resource.Id.about_company);
            var address1 = diag.FindViewById<TextView>(Resource.Id.about_addres1);
            var address2 = diag.FindViewById<TextView>(Resource.Id.about_address2);
            var address3 = diag.FindViewById<TextView>(Resource.Id.about_address3);

            versionnr.Text = title;
            // A body array shorter than four throws IndexOutOfRangeException here, before the
            // dialog is shown.
            company.Text = body[0
];
            address1.Text = body[1
];
            address2.Text = body[2
];
            address3.Text = body[3
];
            button.Text = buttonConfirmText;
            button.Click += (sender, e) => diag.Dismiss();
            diag.Show();
        }

        /// <summary>
        /// Builds a stock AlertDialog with an optional title and buttons; each button is added only
        /// when its text is non-empty. The positive button runs afterHideCallback, then the
        /// response with true, then the internal result. The negative button skips
        /// afterHideCallback and passes false to the other two.
        /// </summary>
        private static AlertDialog.Builder CreateBuilder(string message, string title, string buttonConfirmText = "OK", string buttonCancelText = null, Action afterHideCallback = null, Action<bool> afterHideCallbackWithResponse = null, Action<bool> afterHideInternal = null)
        {
            var builder = new AlertDialog.Builder(App.CurrentActivity);
            builder.SetMessage(message);

            if (!string.IsNullOrEmpty(title))
                builder.SetTitle(title);

            if (!string.IsNullOrEmpty(buttonConfirmText))
                builder.SetPositiveButton(buttonConfirmText, (s, e) =>
                {
                    afterHideCallback?.Invoke();
                    afterHideCallbackWithResponse?.Invoke(true);
                    afterHideInternal?.Invoke(true);
                });

            if (!string.IsNullOrEmpty(buttonCancelText))
                builder.SetNegativeButton(buttonCancelText, (s, e) =>
                {
                    afterHideCallbackWithResponse?.Invoke(false);
                    afterHideInternal?.Invoke(false);
                });

            return builder;
        }

        /// <summary>
        /// Posted to the UI thread, so it can be called from any thread.
        /// </summary>
        public void ShowToast(string message)
        {
            App.CurrentActivity.RunOnUiThread(() => Toast.MakeText(App.CurrentActivity, message, ToastLength.Short).Show());
        }

        /// <summary>
        /// Each password field starts masked, with a hidden-eye icon, a blank floating label and
        /// the caller's label as hint; typing moves the label text above the field. The returned
        /// dialog is not yet shown.
        /// </summary>
        private Dialog CreateChangePasswordDialog(string oldpasslabel, string newpasslabel, string repeatpasslabel, string buttonConfirmText, string buttonCancelText, bool needsReset, Action<string, string, string, bool> afterHideCallbackWithResult, Action<bool> setResult)
        {
            var _passwordChangeDialog = new Dialog(App.CurrentActivity);
            _passwordChangeDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            _passwordChangeDialog.SetContentView(Resource.Layout.changepassworddialog_layout);
			// With needsReset true, back and outside taps cannot close the dialog, so the user
			// must press one of its buttons.
			_passwordChangeDialog.SetCancelable(!needsReset);

			var okButton = _passwordChangeDialog.FindViewById<Button>(Resource.Id.OKbtnchangepasw);
			var oldPasswordEditText = _passwordChangeDialog.FindViewById<EditText>(Resource.Id.old_edit_text);
			var oldPasswordText = _passwordChangeDialog.FindViewById<TextView>(Resource.Id.old_text);

			var newPasswordEditText = _passwordChangeDialog.FindViewById<EditText>(Resource.Id.new_password_edittext);
			var newPasswordText = _passwordChangeDialog.FindViewById<TextView>(Resource.Id.new_password_text);

			var repeatPasswordEditText = _passwordChangeDialog.FindViewById<EditText>(Resource.Id.repeat_password_edittext);
			var repeatPasswordText = _passwordChangeDialog.FindViewById<TextView>(Resource.Id.repeat_password_text);

			var cancelButton = _passwordChangeDialog.FindViewById<Button>(Resource.Id.Cancelbtnchangepasw);

			var oldPassEye = _passwordChangeDialog.FindViewById<ImageView>(Resource.Id.old_pass_eye);
			var newPassEye = _passwordChangeDialog.FindViewById<ImageView>(Resource.Id.new_pass_eye);
			var repeatPassEye = _passwordChangeDialog.FindViewById<ImageView>(Resource.Id.repeat_pass_eye);

			// Per-field visibility flags captured by the eye handlers. Each click stores the state
			// returned by ToggleEye back into its flag.
			bool oldPassEyeShow = false;
			bool newPassEyeShow = false;
			bool repeatPassEyeShow = false;

			oldPassEye.Click += delegate (object sender, EventArgs args) { oldPassEyeShow = ToggleEye(oldPasswordEditText, oldPassEye, oldPassEyeShow); };
			newPassEye.Click += delegate (object sender, EventArgs args) { newPassEyeShow = ToggleEye(newPasswordEditText, newPassEye, newPassEyeShow); };
			repeatPassEye.Click += delegate (object sender, EventArgs args) { repeatPassEyeShow = ToggleEye(repeatPasswordEditText, repeatPassEye, repeatPassEyeShow); };

			// All three fields start masked, to match the hidden-eye icons set below.
			oldPasswordEditText.TransformationMethod = new MyPasswordTransformationMethod();
			repeatPasswordEditText.TransformationMethod = new MyPasswordTransformationMethod();
			newPasswordEditText.TransformationMethod = new MyPasswordTransformationMethod();

			oldPassEye.SetImageResource(Resource.Drawable.pw_eye_hidden);
			newPassEye.SetImageResource(Resource.Drawable.pw_eye_hidden);
			repeatPassEye.SetImageResource(Resource.Drawable.pw_eye_hidden);

			oldPasswordText.Text = "";
			oldPasswordEditText.TextSize = 20f;
			oldPasswordEditText.Hint = oldpasslabel;

			// LetterSpacing exists only from API level 21, so older devices skip this step.
			if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)//Lollipop 5.0
			{
				oldPasswordEditText.LetterSpacing = 0f;
			}
			oldPasswordEditText.SetTypeface(null, TypefaceStyle.Normal);
			oldPasswordEditText.TextChanged += delegate (object sender, global::Android.Text.TextChangedEventArgs args) { ToggleWritting(oldpasslabel, args, oldPasswordEditText, oldPasswordText); };

			repeatPasswordText.Text = "";
			repeatPasswordEditText.TextSize = 20f;
			if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)//Lollipop 5.0
			{
				repeatPasswordEditText.LetterSpacing = 0f;
			}
			repeatPasswordEditText.SetTypeface(null, TypefaceStyle.Normal);
			repeatPasswordEditText.Hint = repeatpasslabel;
			repeatPasswordEditText.TextChanged += delegate (object sender, global::Android.Text.TextChangedEventArgs args) { ToggleWritting(repeatpasslabel, args, repeatPasswordEditText, repeatPasswordText); };

			newPasswordText.Text = "";
			newPasswordEditText.TextSize = 20f;
			if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)//Lollipop 5.0
			{
				newPasswordEditText.LetterSpacing = 0f;
			}
			newPasswordEditText.SetTypeface(null, TypefaceStyle.Normal);
			newPasswordEditText.Hint = newpasslabel;
			newPasswordEditText.TextChanged += delegate (object sender, global::Android.Text.TextChangedEventArgs args) { ToggleWritting(newpasslabel, args, newPasswordEditText, newPasswordText); };

			okButton.Text = buttonConfirmText;
			// The callback runs before setResult, so the awaiting caller resumes only after the
			// entered values have been handed over. The dialog is dismissed last, on the UI
			// thread.
			okButton.Click += (s, e) =>
			{
				afterHideCallbackWithResult(oldPasswordEditText.Text, newPasswordEditText.Text, repeatPasswordEditText.Text, false);
				setResult(true);
				DismissDialog(_passwordChangeDialog);
			};

			cancelButton.Text = buttonCancelText;

			// A cancelled forced reset is reported through the callback with empty strings and
			// true. An optional change is cancelled without calling the callback at all.
			if (needsReset)
			{
				cancelButton.Click += (s, e) =>
				{
					afterHideCallbackWithResult("", "", "", true);
					setResult(false);
					DismissDialog(_passwordChangeDialog);
				};
			}
			else
			{
				cancelButton.Click += (s, e) =>
				{
					setResult(false);
					DismissDialog(_passwordChangeDialog);
				};
			}

			return _passwordChangeDialog;
        }

		/// <summary>
		/// Posts Dismiss to the UI thread, so it can be called from button handlers or background
		/// code. A null dialog is ignored.
		/// </summary>
		public void DismissDialog(Dialog pDialog)
		{
			if (pDialog == null)
				return;
			
			App.CurrentActivity.RunOnUiThread(() => pDialog.Dismiss());
			pDialog = null;
		}

		/// <summary>
		/// Flips one field between masked and plain text and swaps the eye icon to match. Returns
		/// the new state: for example, false in gives true out, with the visible icon and no
		/// transformation.
		/// </summary>
		private static bool ToggleEye(EditText editText, ImageView eye, bool show)
		{
			if (show)
			{
				show = false;
				eye.SetImageResource(Resource.Drawable.pw_eye_hidden);
				editText.TransformationMethod = new MyPasswordTransformationMethod();
			}
			else
			{
				show = true;
				eye.SetImageResource(Resource.Drawable.pw_eye_visible);
				editText.TransformationMethod = null;
			}
			return show;
		}

		/// <summary>
		/// Empty or whitespace-only text clears the label and restores normal, unspaced text.
		/// Otherwise the label shows the given label text, and the field turns bold with 0.5 letter
		/// spacing on API 21 and later. The first parameter is the label text for whichever field
		/// is passed.
		/// </summary>
		private static void ToggleWritting(string oldpasslabel, Android.Text.TextChangedEventArgs args, EditText editText, TextView label)
		{
			if (string.IsNullOrWhiteSpace(args.Text.ToString()))
			{
				label.Text = "";
				if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)//Lollipop 5.0
				{
					editText.LetterSpacing = 0f;
				}
				editText.SetTypeface(null, TypefaceStyle.Normal);
			}
			else
			{
				label.Text = oldpasslabel;
				if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)//Lollipop 5.0
				{
					editText.LetterSpacing = 0.5f;
				}
				editText.SetTypeface(null, TypefaceStyle.Bold);
			}
		}

		/// <summary>
		/// Builds the shared msgbox layout: the type picks the header colour and symbol, the
		/// message is parsed as HTML, and each button runs the callbacks and then dismisses. The
		/// dialog is returned unshown, so callers call Show.
		/// </summary>
		private static Dialog CreatePrideFenDialog(MsgType type, string message, string buttonConfirmText = "OK", string buttonCancelText = null, System.Action afterHideCallback = null, Action<bool> afterHideCallbackWithResponse = null, Action<bool> afterHideInternal = null)
        {
            var diag = new Dialog(App.CurrentActivity);
            diag.RequestWindowFeature((int)WindowFeatures.NoTitle);
            diag.SetContentView(Resource.Layout.msgbox_layout);

            var msgboxheader = diag.FindViewById<View>(Resource.Id.msgbox_header);
            var msgboxsymbol = diag.FindViewById<ImageView>(Resource.Id.msgboxsymbol);
            var messageText = diag.FindViewById<TextView>(Resource.Id.msgboxmessagecontent);
            var okbutton = diag.FindViewById<Button>(Resource.Id.msgboxokbutton);
            var cancelbutton = diag.FindViewById<Button>(Resource.Id.msgboxcancelbutton);


            int headerBackground;
            int symbolBackground;

            // Error and ValidationError look alike, and Warning and Question show no symbol. Any
            // other type, such as Help, gets blue, scrollable text.
            switch (type)
            {
                case MsgType.Error:
                    {
                        headerBackground = Resource.Color.msgbox_frame_error;
                        symbolBackground = Resource.Drawable.msgbox_error;
                    } break;

                case MsgType.Success:
                    {
                        headerBackground = Resource.Color.msgbox_frame_success;
                        symbolBackground = Resource.Drawable.msgbox_success;
                    } break;

                case MsgType.Warning:
                    {
                        messageText.SetTextColor(App.CurrentActivity.Resources.GetColor(Resource.Color.msgbox_warning_text));
                        headerBackground = Resource.Color.msgbox_frame_warning;
                        // A resource id of 0 removes the symbol's background, leaving it blank.
                        symbolBackground = 0;
                    } break;

                case MsgType.Question:
                    {
                        headerBackground = Resource.Color.msgbox_frame_info;
                        symbolBackground = 0;
                    } break;

                case MsgType.ValidationError:
                    {
						headerBackground = Resource.Color.msgbox_frame_error;
						symbolBackground = Resource.Drawable.msgbox_error;
                    } break;
                default:
                    {
                        messageText.SetTextColor(App.CurrentActivity.Resources.GetColor(Resource.Color.blue));
                        messageText.MovementMethod = new Android.Text.Method.ScrollingMovementMethod();
                        headerBackground = Resource.Color.msgbox_frame_help;
                        symbolBackground = 0;
                    } break;
            }

            msgboxheader.SetBackgroundResource(headerBackground);
            msgboxsymbol.SetBackgroundResource(symbolBackground);

            // Html.FromHtml lets callers pass markup such as bold tags or line breaks. Plain text
            // containing < or & characters is parsed as HTML too.
            messageText.TextFormatted = Android.Text.Html.FromHtml(message);


            okbutton.Text = buttonConfirmText;

            // Order on confirm: the bool callback with true, then the plain callback, then the
            // task's result, then dismissal.
            okbutton.Click += (sender, e) =>
            {
                afterHideCallbackWithResponse?.Invoke(true);
                afterHideCallback?.Invoke();
                afterHideInternal?.Invoke(true);
                diag.Dismiss();
            };

            // Invisible rather than Gone, so the cancel button keeps its space in the layout.
            if (string.IsNullOrEmpty(buttonCancelText))
                cancelbutton.Visibility = ViewStates.Invisible;
            else
            {
                cancelbutton.Text = buttonCancelText;
                cancelbutton.Visibility = ViewStates.Visible;
                // Cancel also runs afterHideCallback, so callers of the single-callback overloads
                // are notified whichever button is pressed.
                cancelbutton.Click += (sender, e) =>
                {
                    afterHideCallbackWithResponse?.Invoke(false);
                    afterHideCallback?.Invoke();
                    afterHideInternal?.Invoke(false);
                    diag.Dismiss();
                };
            }

            // SetCancelable(false) below also stops outside taps, so the dialog closes only
            // through its buttons.
            if ((okbutton.Visibility == ViewStates.Visible) || (cancelbutton.Visibility == ViewStates.Visible))
                diag.SetCanceledOnTouchOutside(false);

            diag.SetCancelable(false);
            return diag;
        }

		/// <summary>
		/// Reuses the msgbox layout in error style. The button with the layout's OK id acts as the
		/// cancel button and the one with the cancel id acts as the update button; both are
		/// upper-cased and always visible.
		/// </summary>
		private static Dialog CreatePrideFenVersionValidationDialog(string message, string buttonConfirmText = "Update", string buttonCancelText = "Cancel", System.Action afterUpdateCallback = null, System.Action afterCancelCallback = null, Action<bool> afterHideInternal = null)
        {
            var diag = new Dialog(App.CurrentActivity);
            diag.RequestWindowFeature((int)WindowFeatures.NoTitle);
            diag.SetContentView(Resource.Layout.msgbox_layout);

            var msgboxheader = diag.FindViewById<View>(Resource.Id.msgbox_header);
            var msgboxsymbol = diag.FindViewById<ImageView>(Resource.Id.msgboxsymbol);
            var messageText = diag.FindViewById<TextView>(Resource.Id.msgboxmessagecontent);
            var noButton = diag.FindViewById<Button>(Resource.Id.msgboxokbutton);
            var yesButton = diag.FindViewById<Button>(Resource.Id.msgboxcancelbutton);

            int headerBackground = Resource.Color.msgbox_frame_error;
            int symbolBackground = Resource.Drawable.msgbox_error;

            msgboxheader.SetBackgroundResource(headerBackground);
            msgboxsymbol.SetBackgroundResource(symbolBackground);

            messageText.TextFormatted = Android.Text.Html.FromHtml(message);
            messageText.Gravity = GravityFlags.CenterHorizontal;

            // buttonConfirmText and buttonCancelText must not be null, because ToUpper is called
            // on them.
            yesButton.Text = buttonConfirmText.ToUpper();
            yesButton.Visibility = ViewStates.Visible;
            yesButton.Click += (sender, e) =>
            {
                afterUpdateCallback?.Invoke();
                afterHideInternal?.Invoke(true);
                diag.Dismiss();
            };

            noButton.Text = buttonCancelText.ToUpper(); ;
            noButton.Visibility = ViewStates.Visible;
            noButton.Click += (sender, e) =>
            {
                afterCancelCallback?.Invoke();
                afterHideInternal?.Invoke(true);
                diag.Dismiss();
            };

            if ((noButton.Visibility == ViewStates.Visible) || (yesButton.Visibility == ViewStates.Visible))
                diag.SetCanceledOnTouchOutside(false);

            diag.SetCancelable(false);
            return diag;
        }

		/// <summary>
		/// Uses the help-desk layout: a plain-text message (not HTML), info text, a tappable number
		/// and one OK view. afterUpdateCallback runs on OK before the task completes.
		/// </summary>
		private static Dialog CreatePrideFenHelpDeskDialog(string message, string info, string number, string buttonConfirmText = "OK", System.Action afterUpdateCallback = null, Action<bool> afterHideInternal = null)
        {
            var diag = new Dialog(App.CurrentActivity);
            diag.RequestWindowFeature((int)WindowFeatures.NoTitle);
            diag.SetContentView(Resource.Layout.msgbox_forgpsws_layout);

            var msgboxheader = diag.FindViewById<View>(Resource.Id.msgbox_header);
            var msgboxsymbol = diag.FindViewById<ImageView>(Resource.Id.msgboxsymbol);
            var messageText = diag.FindViewById<TextView>(Resource.Id.msgboxmessagecontent);
            var infotext = diag.FindViewById<TextView>(Resource.Id.msgboxinfoContent);
            var numbertext = diag.FindViewById<TextView>(Resource.Id.msgboxhelpNumberContent);
            var okbutton = diag.FindViewById<TextView>(Resource.Id.msgboxhelpokbutton);

            int headerBackground = Resource.Color.msgbox_frame_error;
            int symbolBackground = Resource.Drawable.msgbox_error;

            msgboxheader.SetBackgroundResource(headerBackground);
            msgboxsymbol.SetBackgroundResource(symbolBackground);

            messageText.Text = message;
            okbutton.Text = buttonConfirmText;

            okbutton.Click += (sender, e) =>
            {
                afterUpdateCallback?.Invoke();
                afterHideInternal?.Invoke(true);
                diag.Dismiss();
            };

            infotext.Text = info;

            numbertext.Text = number;
            // ActionDial opens the dialer with the number filled in; the user still has to place
            // the call.
            numbertext.Click += (sender, e) =>
            {
                var url = Android.Net.Uri.Parse("tel:" + number);
                var dialIntent = new Intent(Intent.ActionDial, url);
                App.CurrentActivity.StartActivity(dialIntent);
            };

            // Only hides the views. The tap handler stays attached, but an invisible view receives
            // no taps.
            if (string.IsNullOrEmpty(number))
            {
                infotext.Visibility = ViewStates.Invisible;
                numbertext.Visibility = ViewStates.Invisible;
            }

            diag.SetCancelable(false);
            return diag;
        }

        /// <summary>
        /// Builds a list AlertDialog. Selecting an item passes its index to both callbacks, and
        /// AlertDialog closes the list by itself after a selection.
        /// </summary>
        private static Dialog CreatePrideFenOptionDialog(string title, string[] options, Action<int> afterHideCallback, Action<int> afterHideInternal)
        {
            var builder = new AlertDialog.Builder(App.CurrentActivity);

            if (title != null)
            {
                builder.SetTitle(title);
            }

            builder.SetItems(options, (sender, e) =>
            { 
                afterHideCallback?.Invoke(e.Which);
                afterHideInternal?.Invoke(e.Which); 
                builder.Dispose(); 
            });

            return (builder.Create());
        }

        /// <summary>
        /// Raises ChangeLockDialogText for the current lock dialog. Exceptions thrown by the
        /// handler are caught, so the caller is not interrupted. Without a lock dialog the event
        /// has no handler and nothing happens.
        /// </summary>
        public void ChangeLockedDialogText(string dialogText, bool clickable, string buttonText, Action cancelDownloadAction = null)
		{
			try
			{
				ChangeLockDialogText?.Invoke(this, new LockedDialogContent(dialogText, clickable, buttonText, cancelDownloadAction));
			}
			catch (Exception exc)
			{
				var str = exc.Message;
			}
		}

        /// <summary>
        /// Builds and shows the locked update dialog. The handler assigned at the end lets later
        /// ChangeLockedDialogText calls rewrite the message, the button texts and the cancel
        /// button's state.
        /// </summary>
        private Dialog CreatePrideFenVersionValidationLockedDialog(string message, string buttonCancelText = "Cancel", System.Action afterUpdateCallback = null, Action<bool> afterHideInternal = null)
		{
			var _lockedDialog = new Dialog(App.CurrentActivity);
			_lockedDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
			_lockedDialog.SetContentView(Resource.Layout.lockeddialogupdate_layout);

			var msgboxheader = _lockedDialog.FindViewById<View>(Resource.Id.msgbox_header);
			var msgboxsymbol = _lockedDialog.FindViewById<ImageView>(Resource.Id.msgboxsymbol);
			var tvMessage = _lockedDialog.FindViewById<TextView>(Resource.Id.msgboxmessagecontent);
			var btnOk = _lockedDialog.FindViewById<Button>(Resource.Id.msgboxokbutton);
			var btnCancel = _lockedDialog.FindViewById<Button>(Resource.Id.msgboxcancelbutton);

			btnCancel.Text = buttonCancelText;
			// The handler reads _cancelDownloadAction at click time, so it runs whichever action
			// the latest clickability change stored.
			btnCancel.Click += (pSender, pArgs) => { _cancelDownloadAction?.Invoke(); afterHideInternal?.Invoke(true); DismissDialog(_lockedDialog); };

			// Both buttons start unclickable. The cancel button becomes clickable only after an
			// update with clickable set to true.
			btnOk.Clickable = false;
			btnCancel.Clickable = false;

			var headerBackground = Resource.Color.msgbox_frame_info;
			var symbolBackground = 0;

			msgboxheader.SetBackgroundResource(headerBackground);
			msgboxsymbol.SetBackgroundResource(symbolBackground);

			tvMessage.TextFormatted = Android.Text.Html.FromHtml(message);
			tvMessage.Gravity = GravityFlags.CenterHorizontal;

			// afterUpdateCallback runs on the current thread before Show is posted and before the
			// update handler below is assigned.
			afterUpdateCallback?.Invoke();
			App.CurrentActivity.RunOnUiThread(() => _lockedDialog.Show());

			// Each update is posted to the UI thread. The message and OK-button text are always
			// replaced, while visibility, clickability and the stored cancel action change only
			// when clickable differs from the button's current state. Example: the first update
			// with clickable true shows the cancel button and stores its action; a second update
			// with true keeps that first action.
			ChangeLockDialogText = (sender, args) =>
			{
				App.CurrentActivity.RunOnUiThread(() =>
				{
					if (tvMessage != null)
					{
						tvMessage.Text = args.dialogText;
						btnOk.Text = args.buttonText;

						if (btnCancel.Clickable != args.clickable)
						{
							if (args.clickable)
							{
								btnCancel.Visibility = ViewStates.Visible;
							}
							else
							{
								btnCancel.Visibility = ViewStates.Invisible;
							}

							btnCancel.Clickable = args.clickable;
                            _cancelDownloadAction = args.cancelDownloadAction;
						}
					}
				});           					
			};

            // The back button cannot close it; only the cancel button's handler dismisses it.
            _lockedDialog.SetCancelable(false);

			return _lockedDialog;
		}
    }
}
