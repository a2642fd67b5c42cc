using System;

namespace PrideFen.Core.Gateways.Models.Auth
{
    /// <summary>
    /// Client id and provider token sent to the auth service, with the device environment.
    /// </summary>
    public class ProviderAuthRequest : IRequest
    {
        public string ClientId { get; }
        public string Token { get; }
        public PrideFen.Core.Models.Environment Environment { get; }

        public ProviderAuthRequest(string pClientId, string pToken, PrideFen.Core.Models.Environment pEnvironment)
        {
            ClientId = pClientId;
            Token = pToken;
            Environment = pEnvironment;
        }

        public void Validate()
        {
            if (string.IsNullOrEmpty(ClientId) || string.IsNullOrEmpty(Token))
            {
                throw new ArgumentException("ClientId and Token are required");
            }
        }
    }
}
