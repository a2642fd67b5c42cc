/*
 * Logs the user out through the auth gateway and wraps the gateway's boolean result in a
 * LogoutResponse; nothing is caught, so gateway failures propagate to the caller.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Login.Models;

namespace PrideFen.Core.UseCases.Login
{
    public class LogoutUseCase : IUseCase<LogoutResponse>
    {
        private readonly IAuthGateway _authGateway;

        public LogoutUseCase(IAuthGateway pAuthGateway)
        {
            _authGateway = pAuthGateway;
        }

        public async Task<LogoutResponse> ExecuteAsync()
        {
            var response = await _authGateway.LogoutAsync();

            return new LogoutResponse(response);
        }
    }
}
