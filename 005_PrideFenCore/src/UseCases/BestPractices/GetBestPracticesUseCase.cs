/*
 * Fetches best practices through the injected gateway and returns them as a
 * GetBestPracticesResponse; any exception from the gateway propagates to the caller.
 */
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.BestPractices.Models;
using System;
using System.Threading.Tasks;

namespace PrideFen.Core.UseCases.BestPractices
{
	public class GetBestPracticesUseCase : IUseCase<GetBestPracticesResponse>
	{
		private readonly IBestPracticesGateway _gateway;

		public GetBestPracticesUseCase(IBestPracticesGateway pGateway)
		{
			_gateway = pGateway;
		}

		public async Task<GetBestPracticesResponse> ExecuteAsync()
		{
			try
			{
				var response = await _gateway.GetBestPracticesAsync();

				// Only the gateway reply's Data is passed on; the rest of the reply is dropped.
				return new GetBestPracticesResponse(response.Data);
			}
			catch (Exception e)
			{
				throw e;
			}
		}


	}

	
}
