/*
 * Gateway contract with one asynchronous call that returns the notifications Operation.
 */
using PrideFen.Core.Models;
using System.Threading.Tasks;

namespace PrideFen.Core.Gateways
{
    public interface INotificationsGateway
    {
        Task<Operation> GetNotificationsOperation();
    }
}
