/*
 * Runs the same gateway fetch as GetBestPracticesUseCase but discards the fetched data and reports
 * only success; a failed fetch throws rather than returning false.
 */
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.BestPractices.Models;
using System;
using System.Threading.Tasks;

namespace PrideFen.Core.UseCases.BestPractices
{
	public class LoadBestPracticesUseCase : IUseCase<LoadBestPracticesResponse>
	{
		private readonly IBestPracticesGateway _gateway;

		public LoadBestPracticesUseCase(IBestPracticesGateway pGateway)
		{
			_gateway = pGateway;
		}

		public async Task<LoadBestPracticesResponse> ExecuteAsync()
		{
			try
			{
				var response = await _gateway.GetBestPracticesAsync();

				// Always true here, because any gateway failure leaves through the catch instead.
				return new LoadBestPracticesResponse(true);
			}
			catch (Exception e)
			{
				throw e;
			}
		}


	}
}
