/*
 * Wraps the boolean result the auth gateway returns on logout.
 */
namespace PrideFen.Core.UseCases.Login.Models
{
    public class LogoutResponse
    {
        public bool Result { get; set; }

        public LogoutResponse(bool pResult)
        {
            Result = pResult;
        }
    }
}
