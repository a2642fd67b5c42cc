/*
 * Immutable user name and password pair consumed by BasicLoginUseCase.
 */
namespace PrideFen.Core.UseCases.Login.Models
{
	public class BasicLoginRequest
	{
		public string UserName { get; }
		public string Password { get; }

		public BasicLoginRequest(string pUserName, string pPassword)
		{
			UserName = pUserName;
			Password = pPassword;
		}
	}
}
