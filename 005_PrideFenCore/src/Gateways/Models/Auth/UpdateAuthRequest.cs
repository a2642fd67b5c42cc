namespace PrideFen.Core.Gateways.Models.Auth
{
    /// <summary>
    /// Asks the auth service for a refreshed session for this app version.
    /// </summary>
    public class UpdateAuthRequest
    {
        public string AppVersion { get; }
        public PrideFen.Core.Models.Environment Environment { get; }

        public UpdateAuthRequest(string pAppVersion, PrideFen.Core.Models.Environment pEnvironment)
        {
            AppVersion = pAppVersion;
            Environment = pEnvironment;
        }
    }
}
