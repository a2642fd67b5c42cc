/*
 * Immutable user name, password and pin code; TokenLoginUseCase passes them to TokenAuthRequest as
 * user name, pin code, password.
 */
namespace PrideFen.Core.UseCases.Login.Models
{
    public class TokenLoginRequest
    {
        public string UserName { get; }
        public string Password { get; }
        public string PinCode { get; }

        public TokenLoginRequest(string pUserName, string pPassword, string pPinCode)
        {
            UserName = pUserName;
            Password = pPassword;
            PinCode = pPinCode;
        }
    }
}
