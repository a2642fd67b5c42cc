using PrideFen.Core.Gateways.Models.Auth;

namespace PrideFenWebServices.Mappers.Auth
{
    /// <summary>
    /// Maps a basic login to the body of the Authentication call.
    /// </summary>
    public static class BasicAuthMapper
    {
        public static object MapTo(BasicAuthRequest pRequest)
        {
            return new
            {
                UserName = pRequest.UserName,
                Password = pRequest.Password,
                Environment = pRequest.Environment
            };
        }
    }
}
