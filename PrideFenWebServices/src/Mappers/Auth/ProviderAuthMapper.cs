using PrideFen.Core.Gateways.Models.Auth;

namespace PrideFenWebServices.Mappers.Auth
{
    /// <summary>
    /// Maps a provider login to the body of the AuthenticationGoogle call.
    /// </summary>
    public static class ProviderAuthMapper
    {
        public static object MapTo(ProviderAuthRequest pRequest)
        {
            return new
            {
                ClientId = pRequest.ClientId,
                Token = pRequest.Token,
                Environment = pRequest.Environment
            };
        }
    }
}
