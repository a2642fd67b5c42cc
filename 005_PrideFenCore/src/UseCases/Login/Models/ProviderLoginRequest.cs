/*
 * Immutable client id and token consumed by ProviderLoginUseCase.
 */
namespace PrideFen.Core.UseCases.Login.Models
{
	public class ProviderLoginRequest
	{
		public string ClientId { get; }
		public string Token { get; }

		public ProviderLoginRequest(string pClientId, string pToken)
		{
			ClientId = pClientId;
			Token = pToken;
		}
	}
}
