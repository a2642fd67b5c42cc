/*
 * Wraps the operation gateway's synchronous FetchOperations call so callers can await it.
 * ExecuteAsync runs the call on a thread-pool task and packs whatever the gateway returns into a
 * FetchOperationsResponse, with no checks of its own.
 */
using System;
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.UseCases.Operations.Models;
using PrideFen.Core.Gateways.Models.Operations;
using PrideFen.Core.Entities.Progress;
using Plugin.Connectivity;
using System.Collections.Concurrent;

namespace PrideFen.Core.UseCases.Operations
{
	public class FetchOperationsUseCase : IUseCase<FetchOperationsResponse>
	{
		private readonly IOperationGateway _operationGateway;

		public FetchOperationsUseCase (IOperationGateway pOperationGateway)
		{
			_operationGateway = pOperationGateway;
		}

		public async Task<FetchOperationsResponse> ExecuteAsync()
		{
			// Any exception thrown by the gateway surfaces when the returned task is awaited.
			return await Task<FetchOperationsResponse>.Factory.StartNew(() => new FetchOperationsResponse (_operationGateway.FetchOperations()));
		}
	}
}
