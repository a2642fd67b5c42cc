/*
 * Promotes new e-forms and operations to current in three gateway calls: excess e-forms are
 * cleaned first, then new e-forms and new operations are set as current, after which a response
 * with Success true is returned.
 */
using System;
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Operations.Models;

namespace PrideFen.Core.UseCases.Operations
{
    public class RefreshAllOperationsWithNewUseCase : IUseCase<RefreshAllOperationsWithNewResponse>
    {
        private readonly IOperationGateway _operationGateway;

        public RefreshAllOperationsWithNewUseCase(IOperationGateway pOperationGateway)
        {
            this._operationGateway = pOperationGateway;
        }

        public async Task<RefreshAllOperationsWithNewResponse> ExecuteAsync()
        {
            try
            {
                // The calls run in sequence; an exception stops the remaining steps and is
                // rethrown unchanged, so Success is never false.
                await this._operationGateway.CleanExcessEformsAsync();
                await this._operationGateway.SetNewEformsAsCurrentEformsAsync();
                await this._operationGateway.SetNewOperationsAsCurrentOperationsAsync();

                return new RefreshAllOperationsWithNewResponse(true);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
