using PrideFen.Core.Gateways.Models.Auth;

namespace PrideFenWebServices.Mappers.Auth
{
    /// <summary>
    /// Maps a session refresh to the body of the User/UpdateSessionToken call.
    /// </summary>
    public static class UpdateAuthMapper
    {
        public static object MapTo(UpdateAuthRequest pRequest)
        {
            return new
            {
                AppVersion = pRequest.AppVersion,
                Environment = pRequest.Environment
            };
        }
    }
}
