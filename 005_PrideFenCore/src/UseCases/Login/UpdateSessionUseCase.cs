/*
 * Refreshes the session from the device context: it builds an update request from the context's
 * app version and data, and returns a LoginResponse only when the gateway reports Data true with
 * no Error.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.UseCases.Login.Models;

namespace PrideFen.Core.UseCases.Login
{
	public class UpdateSessionUseCase : IUseCase<LoginResponse>
	{
		private readonly IAuthGateway _authGateway;
		private readonly IContextGateway _contextGateway;

		public UpdateSessionUseCase(IAuthGateway pAuthGateway, IContextGateway pContextGateway)
		{
			_authGateway = pAuthGateway;
			_contextGateway = pContextGateway;
		}

		public async Task<LoginResponse> ExecuteAsync()
		{
			var context = await _contextGateway.GetContextAsync();
			var refreshAuthenticationRequest = new UpdateAuthRequest(context.Data.AppVersion, context.Data);
			var response = await _authGateway.UpdateAsync(refreshAuthenticationRequest);
			
			if (response.Data && response.Error == null)
			{
				return new LoginResponse(response.Data);
			}

			// A false Data or a non-null Error ends here by throwing the gateway's Error.
			throw response.Error;
		}
	}
}
