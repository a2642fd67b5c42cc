/*
 * Error subtype whose one-argument constructor supplies the name "IO ERROR".
 */
namespace PrideFen.Core.Exceptions
{
	public class IOError : Error
	{
		public IOError(string pDescription) :
			base("IO ERROR", pDescription) {}

		public IOError(string pName, string pDescription) :
			base(pName, pDescription) {}
	}
}
