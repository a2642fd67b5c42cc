using PrideFen.Core.Gateways.Models.Auth;

namespace PrideFenWebServices.Mappers.Auth
{
    /// <summary>
    /// Maps a password change to the body of the User/UpdatePassword call.
    /// </summary>
    public static class ResetPasswordMapper
    {
        public static object MapTo(ResetBasicAuthRequest pRequest)
        {
            return new
            {
                OldPassword = pRequest.OldPassword,
                NewPassword = pRequest.NewPassword,
                ConfirmNewPassword = pRequest.ConfirmNewPassword
            };
        }
    }
}
