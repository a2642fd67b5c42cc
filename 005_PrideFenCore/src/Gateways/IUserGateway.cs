/*
 * Gateway contract that loads a User asynchronously.
 */
using PrideFen.Core.Models;
using System.Threading.Tasks;

namespace PrideFen.Core.Gateways
{
    public interface IUserGateway
    {
        Task<User> GetUser();
    }
}
