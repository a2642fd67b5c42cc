/*
 * Downloads every operation, then each operation's eForm one at a time, advancing the caller's
 * ProgressModel as it goes. One progress step is added per operation description. NextStep is then
 * called once after the list arrives, once per eForm fetched and once at the end.
 */
using System;
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.UseCases.Operations.Models;
using System.Linq;
using PrideFen.Core.Gateways.Models.Operations;
using PrideFen.Core.Entities.Progress;

namespace PrideFen.Core.UseCases.Operations
{
	public class LoadAllOperationsUseCase : IUseCase<ProgressModel, LoadAllOperationsResponse>
	{
		private readonly IOperationGateway _operationGateway;

		public LoadAllOperationsUseCase(IOperationGateway pOperationGateway)
		{
			_operationGateway = pOperationGateway;
		}

		public async Task<LoadAllOperationsResponse> ExecuteAsync(ProgressModel pRequest)
		{
			try
			{
				var response = await _operationGateway.GetOperationsAsync();
				// Without a list the result reports failure, and no steps are added or advanced.
				if (response.Data == null)
				{
					return new LoadAllOperationsResponse(false, false);
				}

				foreach (Operation operation in response.Data)
				{
					pRequest.Steps.Add(new StepProgress(operation.Description));
				}
				pRequest.NextStep();

				var responses = new System.Collections.Generic.List<EFormResponse>();
				foreach (Operation operation in response.Data)
				{
					responses.Add(await _operationGateway.GetEformAsync(operation.Id));
					pRequest.NextStep();
				}
				// True only when every eForm came back with data and no error; for an empty
				// operation list All returns true.
				var error = responses.All(e => e.Data != null && e.Error == null);
				pRequest.NextStep();
				return new LoadAllOperationsResponse(true, error);
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
	}
}
