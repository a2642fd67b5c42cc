/*
 * Logs in with a user name and password: it first resolves the current environment through another
 * use case, builds a basic auth request from the credentials plus that environment, and returns
 * the gateway's Data flag and Error.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.UseCases.Environment.Model;
using PrideFen.Core.UseCases.Login.Models;

namespace PrideFen.Core.UseCases.Login
{
	public class BasicLoginUseCase : IUseCase<BasicLoginRequest, LoginResponse>
	{
		private readonly IAuthGateway _authGateway;

		/// <summary>
		/// The environment use case; its Env value goes into every login request built here.
		/// </summary>
		private readonly IUseCase<EnvironmentResponse> envUseCase;

		public BasicLoginUseCase(IAuthGateway pAuthGateway, IUseCase<EnvironmentResponse> envUseCase)
		{
			_authGateway = pAuthGateway;
			this.envUseCase = envUseCase;
		}

		public async Task<LoginResponse> ExecuteAsync(BasicLoginRequest pRequest)
		{
			var environment = await envUseCase.ExecuteAsync();
			var basicAuthenticationRequest = new BasicAuthRequest(pRequest.UserName, pRequest.Password, environment.Env);
			var response = await _authGateway.LoginAsync(basicAuthenticationRequest);

			return new LoginResponse(response.Data, response.Error);
		}
	}
}
