/*
 * Fetches the environment context from the context gateway and stores its Data in the static
 * SessionManager.CurrentEnviroment, which is shared state. The same Data is returned wrapped in an
 * EnvironmentResponse.
 */
using System;
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.Managers;
using PrideFen.Core.UseCases.Environment.Model;

namespace PrideFen.Core.UseCases.Environment
{
	public class GetEnvironmentUseCase : IUseCase<EnvironmentResponse>
	{
		private readonly IContextGateway _environmentGateway;

		public GetEnvironmentUseCase (IContextGateway environmentGateway)
		{
			_environmentGateway = environmentGateway;
		}

        public async Task<EnvironmentResponse> ExecuteAsync()
        {
            var response = await _environmentGateway.GetContextAsync();

			SessionManager.CurrentEnviroment = response.Data;

            return new EnvironmentResponse(response.Data);
        }
    }
}
