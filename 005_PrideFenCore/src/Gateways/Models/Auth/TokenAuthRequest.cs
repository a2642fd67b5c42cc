/*
 * Holds the set-password data in read-only properties fixed by the constructor, and Validate
 * throws an ArgumentException when the user name, PIN code or password is null or empty.
 */
using System;

namespace PrideFen.Core.Gateways.Models.Auth
{
    /// <summary>
    /// User name, PIN code and new password sent to set a password, with the device environment.
    /// </summary>
    public class TokenAuthRequest : IRequest
    {
        public string UserName { get; }
        public string PinCode { get; }
        public string Password { get; }
        public PrideFen.Core.Models.Environment Environment { get; }

        public TokenAuthRequest(string pUserName, string pPinCode, string pPassword, PrideFen.Core.Models.Environment pEnvironment)
        {
            UserName = pUserName;
            PinCode = pPinCode;
            Password = pPassword;
            Environment = pEnvironment;
        }

        public void Validate()
        {
            // Environment is not checked here, so a null environment passes, while an empty string
            // fails the same as null.
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(PinCode) || string.IsNullOrEmpty(Password))
            {
                throw new ArgumentException("UserName, PinCode and Password are required");
            }
        }
    }
}
