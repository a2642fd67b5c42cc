namespace PrideFen.Core.Gateways.Models.Auth
{
    /// <summary>
    /// Old, new and repeated new password for a password change.
    /// </summary>
    public class ResetBasicAuthRequest
    {
        public string OldPassword { get; }
        public string NewPassword { get; }
        public string ConfirmNewPassword { get; }

        public ResetBasicAuthRequest(string pOldPassword, string pNewPassword, string pConfirmNewPassword)
        {
            OldPassword = pOldPassword;
            NewPassword = pNewPassword;
            ConfirmNewPassword = pConfirmNewPassword;
        }
    }
}
