namespace PrideFen.Core.Gateways.Models.Auth
{
    /// <summary>
    /// User name and password sent to the auth service, with the device environment.
    /// </summary>
    public class BasicAuthRequest
    {
        public string UserName { get; }
        public string Password { get; }
        public PrideFen.Core.Models.Environment Environment { get; }

        public BasicAuthRequest(string pUserName, string pPassword, PrideFen.Core.Models.Environment pEnvironment)
        {
            UserName = pUserName;
            Password = pPassword;
            Environment = pEnvironment;
        }
    }
}
