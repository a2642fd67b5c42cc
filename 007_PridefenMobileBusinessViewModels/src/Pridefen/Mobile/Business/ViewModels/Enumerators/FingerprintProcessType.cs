namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    /// <summary>
    /// Null is zero, the default when no process has been chosen.
    /// </summary>
    public enum FingerprintProcessType
    {
        Null = 0,
        /// <summary>
        /// Parmak izi tanımlama
        /// </summary>
        Enroll = 1,

        /// <summary>
        /// Parmak izi doğrulama
        /// </summary>
        Verify = 2
    }
}
