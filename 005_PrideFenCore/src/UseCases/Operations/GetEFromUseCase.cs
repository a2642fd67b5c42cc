/*
 * Fetches one eForm by operation ID through the operation gateway. The gateway's data-or-error
 * response becomes either a returned EForm or a thrown error.
 */
using System;
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.UseCases.Operations.Models;
using PrideFen.Core.Gateways.Models.Operations;

namespace PrideFen.Core.UseCases.Operations
{
	public class GetEFromUseCase : IUseCase<EformRequest, EForm>
	{
		private readonly IOperationGateway _operationsGateway;

		public GetEFromUseCase(IOperationGateway pOperationsGateway)
		{
			_operationsGateway = pOperationsGateway;
		}

		public async Task<EForm> ExecuteAsync(EformRequest pRequest)
		{
			var response = await _operationsGateway.GetEformAsync(pRequest.OperationId);

			if (response.Data != null && response.Error == null)
			{
				return response.Data;
			}

			// Reached when data is missing or an error is set; the gateway's Error object is
			// thrown as it is.
			throw response.Error;
		}
	}
}
