/*
 * Loads the operations list through the gateway and converts a successful result into an
 * OperationResponse. A response with missing data or a set error becomes a thrown exception, which
 * the catch block passes on to the caller.
 */
using System;
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Operations.Models;
using PrideFen.Core.Gateways.Models.Operations;
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.Operations
{
	public class GetOperationsUseCase : IUseCase<OperationResponse>
	{
		private readonly IOperationGateway _operationGateway;

		public GetOperationsUseCase(IOperationGateway pOperationGateway)
		{
			_operationGateway = pOperationGateway;
		}

		public async Task<OperationResponse> ExecuteAsync()
		{
			try
			{
				OperationsResponse response = await _operationGateway.GetOperationsAsync();

                // Success needs both conditions together: data present and no error.
                if (response.Data != null && response.Error == null)
				{
					return new OperationResponse(response.Data);
				}
				throw response.Error;
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
	}
}
