/*
 * Downloads eForms in parallel for a caller-chosen set of new operations. The gateway's
 * new-operation list is narrowed to operations whose zone ID is 8 and whose ID appears in the
 * request's OperationIds. Each match gets its own task that fetches its eForm into a thread-safe
 * bag, and the use case waits for all tasks before judging the results.
 */
using System;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using System.Threading.Tasks;
using PrideFen.Core.UseCases.Operations.Models;
using PrideFen.Core.Gateways.Models.Operations;
using System.Collections.Concurrent;
using System.Linq;
using PrideFen.Core.Models;
using System.Collections.Generic;

namespace PrideFen.Core.UseCases.Operations
{
    public class LoadNewOperationsUseCase : IUseCase<LoadNewOperationsRequest, LoadNewOperationsResponse>
    {
        private readonly IOperationGateway _operationGateway;

        public LoadNewOperationsUseCase(IOperationGateway pOperationGateway)
        {
            _operationGateway = pOperationGateway;
        }

        public async Task<LoadNewOperationsResponse> ExecuteAsync(LoadNewOperationsRequest newOperationsRequest)
        {
            try
            {
                var operations = await _operationGateway.GetNewOperationsAsync();

                // A gateway error is rethrown before any eForm request starts.
                if (operations.Error != null)
                {
                    throw operations.Error;
                }

                var filteredCollection = operations.Data.Where(op => op.OperationZoneID == 8).ToList();

                ConcurrentBag<EFormResponse> concurrentBagOfEforms = new ConcurrentBag<EFormResponse>();

                // The capacity is only a hint; the real task count is the number of filtered
                // operations whose ID was requested.
                List<Task> listOfTasks = new List<Task>(newOperationsRequest.OperationIds.Count);

                foreach (Operation operation in filteredCollection)
                {
                    string operationId = operation.Id;
                    // Requested IDs that are not in the filtered list are simply never matched, so
                    // they start no task.
                    if (newOperationsRequest.OperationIds.Exists(opId => opId == operationId))
                    {
                        // ConcurrentBag is needed because several tasks add results at the same
                        // time.
                        Task task = Task.Run(async () => concurrentBagOfEforms.Add(await _operationGateway.GetNewEformAsync(operation.Id)));
                        listOfTasks.Add(task);
                    }
                }

                await Task.WhenAll(listOfTasks.ToArray());

                // True only if every fetched eForm has data and no error; with no matching
                // operations the bag is empty and the value is true.
                var error = concurrentBagOfEforms.All(e => e.Data != null && e.Error == null);

                return new LoadNewOperationsResponse(true, error);

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
