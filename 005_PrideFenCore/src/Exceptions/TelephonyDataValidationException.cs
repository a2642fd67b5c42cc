/*
 * Error for telephony validation with a fixed Name and an optional HelpdeskNumber, which is null
 * when the caller passes none.
 */
namespace PrideFen.Core.Exceptions
{
    public class TelephonyDataValidationException : Error
    {
        public string HelpdeskNumber { get; private set; }

        public TelephonyDataValidationException(string pMessage, string helpdeskNumber = null) : base("TelephonyDataValidationException", pMessage)
        {
            this.HelpdeskNumber = helpdeskNumber;
        }
        
    }
}
