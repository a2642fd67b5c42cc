/*
 * Logs in with a user name, password and pin code: it resolves the environment, builds a token
 * auth request, calls its Validate method, then sends the request to the auth gateway and returns
 * both the Data flag and any Error.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.UseCases.Environment.Model;
using PrideFen.Core.UseCases.Login.Models;

namespace PrideFen.Core.UseCases.Login
{
    public class TokenLoginUseCase : IUseCase<TokenLoginRequest, LoginResponse>
    {
        private readonly IAuthGateway _authGateway;

        private readonly IUseCase<EnvironmentResponse> envUseCase;
        public TokenLoginUseCase(IAuthGateway pAuthGateway, IUseCase<EnvironmentResponse> envUseCase)
        {
            _authGateway = pAuthGateway;
            this.envUseCase = envUseCase;
        }

        public async Task<LoginResponse> ExecuteAsync(TokenLoginRequest pRequest)
        {
            var environment = await envUseCase.ExecuteAsync();
            // TokenAuthRequest receives the pin code before the password; keep this order in step
            // with its constructor.
            var tokenAuthentication = new TokenAuthRequest(pRequest.UserName, pRequest.PinCode, pRequest.Password, environment.Env);
            tokenAuthentication.Validate();
            var response = await _authGateway.LoginAsync(tokenAuthentication);

            return new LoginResponse(response.Data, response.Error);
        }
    }
}
