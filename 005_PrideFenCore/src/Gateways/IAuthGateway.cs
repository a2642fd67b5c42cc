/*
 * Authentication gateway contract with three LoginAsync overloads, one per request kind (basic,
 * token, provider). It also covers update, session lookup and logout, all asynchronous.
 */
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Gateways.Models.Sessions;
using System;
using System.Threading.Tasks;

namespace PrideFen.Core.Gateways
{
    public interface IAuthGateway
    {
        Task<AuthResponse> LoginAsync(BasicAuthRequest pLoginRequest);

        Task<AuthResponse> LoginAsync(TokenAuthRequest pLoginRequest);

        Task<AuthResponse> LoginAsync(ProviderAuthRequest pLoginRequest);

        Task<AuthResponse> UpdateAsync(UpdateAuthRequest pUpdateAuthRequest);

        Task<SessionResponse> GetSessionAsync();

        Task<Boolean> LogoutAsync();
    }
}
