/*
 * Declares three asynchronous sign-in operations, each taking a different request model and
 * returning a User.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Models;


namespace PrideFen.Repository.Network
{
    public interface INetworkPlugin
    {
        Task<User> Login(BasicAuthRequest request);
        Task<User> LoginWithToken(TokenAuthRequest request);
        Task<User> LoginWithServiceProvider(ProviderAuthRequest request);

    }
}
