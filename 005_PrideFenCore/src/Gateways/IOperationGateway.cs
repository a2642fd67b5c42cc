/*
 * Operations gateway contract covering new and current sets. It fetches each set's operations and
 * eforms by operation id, and promotes the new operations and eforms to current. It also cleans
 * excess eforms, removes all operations and reads telephony validations. FetchOperations is the
 * only synchronous member.
 */
using PrideFen.Core.Gateways.Models.Operations;
using PrideFen.Core.Models;
using System;
using System.Threading.Tasks;

namespace PrideFen.Core.Gateways
{
    public interface IOperationGateway
    {
        Task<NewOperationsResponse> GetNewOperationsAsync();

        Task<EFormResponse> GetNewEformAsync(string pOperationId);

        Task<OperationsResponse> GetOperationsAsync();

        Task<EFormResponse> GetEformAsync(String pOperationId);

        Boolean FetchOperations();

        Task<TelephonyValidationResponse> GetTelephonyValidations();

        Task<bool> RemoveAllOperations();

        Task SetNewOperationsAsCurrentOperationsAsync();

        Task CleanExcessEformsAsync();

        Task SetNewEformsAsCurrentEformsAsync();
    }
}
