/*
 * Logs in with a client id and token: it resolves the environment, builds a provider auth request,
 * calls its Validate method before any gateway call, and returns only the gateway's Data flag.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.UseCases.Environment.Model;
using PrideFen.Core.UseCases.Login.Models;

namespace PrideFen.Core.UseCases.Login
{
	public class ProviderLoginUseCase : IUseCase<ProviderLoginRequest, LoginResponse>
	{
		private readonly IAuthGateway _authGateway;
		private readonly IUseCase<EnvironmentResponse> envUseCase;

		public ProviderLoginUseCase(IAuthGateway pAuthGateway, IUseCase<EnvironmentResponse> envUseCase)
		{
			_authGateway = pAuthGateway;
			this.envUseCase = envUseCase;
		}

		public async Task<LoginResponse> ExecuteAsync(ProviderLoginRequest pRequest)
		{
			var environment = await envUseCase.ExecuteAsync();
			var authRequest = new ProviderAuthRequest(pRequest.ClientId, pRequest.Token, environment.Env);

			authRequest.Validate();

			var response = await _authGateway.LoginAsync(authRequest);

			// The gateway's Error is not copied, so this response always has a null Error.
			return new LoginResponse(response.Data);
		}
	}
}
