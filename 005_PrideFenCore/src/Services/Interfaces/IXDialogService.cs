using System;
using System.Threading.Tasks;
using PrideFen.Core.Models;

namespace PrideFen.Core.Services.Interfaces
{
    /// <summary>
    /// Shows app dialogs. Most methods are async and take a callback that runs after the dialog is
    /// hidden.
    /// </summary>
    public interface IXDialogService
    {
        /// <summary>
        /// Shows the error.
        /// </summary>
        Task ShowError(string message, string buttonConfirmText = "OK", Action afterHideCallback = null);

        /// <summary>
        /// Shows the error message extracting the exception message to show.
        /// </summary>
        Task ShowError(Exception error, string buttonText, Action afterHideCallback);

        /// <summary>
        /// Show the confirmation message offering buttons to continue the operation or cancel it.
        /// </summary>
        Task ShowError(string message, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallbackWithResult = null);

        /// <summary>
        /// Shows an error informing the service is offline with buttons to call and cancel it.
        /// </summary>
        Task ShowError(string message, string helpdeskNumber, string callText, string buttonConfirmText);

        /// <summary>
        /// Shows an error informing the service is offline with buttons to call and cancel it on the UI thread.
        /// </summary>
        Task ShowErrorOnUIThread(string message, string helpdeskNumber, string callText, string buttonConfirmText = null, Action afterHideCallback = null);

        /// <summary>
        /// Shows the success.
        /// </summary>
		/// <param name="message">Message.</param>
		/// <param name="buttonText">ButtonText.</param>
		Task ShowSuccess(string message, string buttonText = "OK", Action afterHideCallback = null);

        /// <summary>
        /// Shows the message.
        /// </summary>
		Task ShowMessage(string message);

        /// <summary>
        /// Shows the message.
        /// </summary>
		Task ShowMessage(string message, string buttonText, Action afterHideCallback);

        /// <summary>
        /// Shows the warning.
        /// </summary>
		Task ShowWarning(string message, string buttonText = "OK", Action afterHideCallback = null);

        /// <summary>
        /// Show the confirmation message offering buttons to continue the operation or cancel it.
        /// </summary>
        Task<bool> ShowMessage(string message, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallback);

        /// <summary>
        /// Shows the info.
        /// </summary>
        Task ShowInfo(string message, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallbackWithResult = null);

        /// <summary>
        /// Asks a yes/no question; the yes callback runs when the user confirms.
        /// </summary>
        Task ShowQuestion(string message, string buttonNoText, string buttonYesText, Action afterNoCallback, Func<Task> afterYesCallback);

        /// <summary>
        /// Shows the info.
        /// </summary>
		Task ShowInfo(string message, string buttonConfirmText = "OK", Action afterHideCallback = null);

        /// <summary>
        /// Shows the error option dialog.
        /// </summary>
        Task ShowOptionDialog(string[] options, Action<int> afterHideCallback);

        /// <summary>
        /// Shows the error option dialog.
        /// </summary>
        Task ShowOptionDialog(string title, string[] options, Action<int> afterHideCallback);

        /// <summary>
        /// Shows the app update dialog with lock
        /// </summary>
        Task ShowAppUpdateDialogWithLock(string message, string buttonCancelText, Action afterUpdateCallback = null);

        /// <summary>
        /// Shows the app update dialog with lock on UI thread.
        /// </summary>
        Task ShowAppUpdateDialogWithLockOnUIThread(string message, string buttonCancelText, Action afterUpdateCallback = null);

        /// <summary>
        /// Shows the image capture tutorial dialog.
        /// </summary>
        void ShowImageCaptureTutorialDialog();

        /// <summary>
        /// Shows the change password dialog.
        /// </summary>
        Task ShowChangePasswordDialog(string oldpasslabel, string newpasslabel, string repeatpasslabel, string buttonConfirmText, string buttonCancelText, bool passwordReset, Action<string, string, string, bool> afterHideCallbackWithResult);

        /// <summary>
        /// Shows the progress.
        /// </summary>
        /// <param name="title">Title.</param>
        /// <param name="progressSteps">Progress steps.</param>
        VellabexProgress ShowProgress(string title, int progressSteps = 1);

        /// <summary>
        /// Dismisses the progress dialog. It needs to be explicitly dismissed when using ShowProgress
        /// </summary>
        void DismissProgress();

        /// <summary>
        /// Display a toast to the user
        /// </summary>
        /// <param name="message"></param>
        void ShowToast(string message);

        /// <summary>
        /// Displays the about dialog
        /// </summary>
        /// <param name="buttonConfirmText"></param>
        /// <param name="title"></param>
        /// <param name="bodyStrings"></param>
        /// <param name="appVersion"></param>
        void ShowAboutDialog(string buttonConfirmText, string title, string[] bodyStrings, string appVersion);

        /// <summary>
        /// Change the text on the shown dialog.
        /// If the dialog is not shown, do nothing.
        /// </summary>
        /// <param name="dialogText"></param>
        /// <param name="clickable"></param>
        /// <param name="buttonText"></param>
        void ChangeLockedDialogText(string dialogText, bool clickable, string buttonText, Action cancelDownloadAction = null);
    }
}
