/*
 * Registration request with registration id, Firebase token, app version and the user's
 * Environment.
 */
namespace PrideFen.Core.Models
{
    public class RegisterRegistrationIdRequest
    {
        public string RegistrationId { get; set; }
        public string FirebaseToken { get; set; }
        public string AppVersion { get; set; }
        public Environment UserEnvironment { get; set; }
    }
}
