/*
 * Login or session outcome flag with an optional Error; the one-argument constructor leaves Error
 * null.
 */
using PrideFen.Core.Exceptions;

namespace PrideFen.Core.UseCases.Login.Models
{
	public class LoginResponse
	{
		public bool Result { get; }
		public Error Error { get; }

		public LoginResponse(bool pResult)
		{
			Result = pResult;
        }

		public LoginResponse(bool pResult, Error pError)
		{
			Result = pResult;
			Error = pError;
		}
	}
}
