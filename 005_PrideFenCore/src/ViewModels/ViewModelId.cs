/*
 * Holds public string constants whose values, not their field names, are what callers receive;
 * being const, each value is copied into any assembly that uses it at compile time, so editing one
 * needs those assemblies rebuilt.
 */
namespace PrideFen.Core.ViewModels
{
    /// <summary>
    /// Associates unique names with each viewModel. This enables the navigation service.
    /// </summary>
    public static class ViewModelID
    {
        public const string SplashScreen = "SplashScreenId";
        public const string Login = "Login";
        public const string EFormList = "EFormListId";
        public const string EForm = "EFormId";
        public const string EFormTerms = "EFormTermsId";
        /// <summary>
        /// Value is EformPdf, with a lowercase f and no suffix, not the field name.
        /// </summary>
        public const string EFormPdf = "EformPdf";
        public const string BarCodeReader = "BarCodeReaderId";
        public const string ImageCapture = "ImageCaptureId";
        public const string MrzReader = "MrzReaderId";
        /// <summary>
        /// Suffix is uppercase ID; ordinal string comparison against a lowercase Id spelling would
        /// not match.
        /// </summary>
        public const string ImageGallery = "ImageGalleryID";
        public const string SignatureCapture = "SignatureCaptureID";
        public const string Tutorial = "TutorialID";
        public const string EditImage = "EditImage";
        public const string HistoryLog = "HistoryLog";
        public const string HistoryChart = "HistoryChart";
        public const string TrainingArea = "TrainingArea";
        public const string Menu = "Menu";
        public const string NotificationsList = "NotificationsListID";
        public const string NotificationDetail = "NotificationDetailID";
        public const string FingerprintMorphoReaderCapture = "FingerprintMorphoReaderCaptureID";
        /// <summary>
        /// Value has no ID suffix, unlike the other two fingerprint keys.
        /// </summary>
        public const string FingerprintColumbosReaderCapture = "FingerprintColumbosReaderCapture";
        public const string FingerprintIBReaderCapture = "FingerprintIBReaderCaptureID";
    }
}
