/*
 * Error whose Name is fixed to "NOTFOUND", with the given description as its message.
 */
namespace PrideFen.Core.Exceptions
{
    public class NotFoundError : Error
    {
        public NotFoundError(string pDescription) : base("NOTFOUND",pDescription) { }
    }
}
