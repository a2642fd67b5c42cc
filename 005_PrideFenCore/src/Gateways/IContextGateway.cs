/*
 * Gateway contract with one asynchronous call that returns the context as a ContextResponse.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways.Models.Enviroment;
using PrideFen.Core.Gateways.Models.Operations;
using PrideFen.Core.Models;

namespace PrideFen.Core.Gateways
{
    public interface IContextGateway
    {

        Task<ContextResponse> GetContextAsync();

    }
}
