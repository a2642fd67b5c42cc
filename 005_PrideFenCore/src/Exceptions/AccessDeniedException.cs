/*
 * Error for denied access whose Name is always "AccessDeniedException" and whose message is the
 * caller's text.
 */
namespace PrideFen.Core.Exceptions
{
    public class AccessDeniedException : Error
    {
        public AccessDeniedException(string pMessage) : base("AccessDeniedException", pMessage) { }
    }
}
