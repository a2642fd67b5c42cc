using PrideFen.Core.Gateways.Models.Auth;

namespace PrideFenWebServices.Mappers.Auth
{
    /// <summary>
    /// Maps a PIN login to the body of the User/ChangePassword call.
    /// </summary>
    public static class TokenAuthMapper
    {
        public static object MapTo(TokenAuthRequest pRequest)
        {
            return new
            {
                UserName = pRequest.UserName,
                PinCode = pRequest.PinCode,
                Password = pRequest.Password,
                Environment = pRequest.Environment
            };
        }
    }
}
