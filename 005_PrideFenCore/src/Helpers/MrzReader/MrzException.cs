/*
 * Exception for MRZ parsing errors whose message joins the error text, position and offending
 * element.
 */
namespace PrideFen.Core.Helpers.MrzReader
{
    using System;

    public class MrzException : Exception
    {
        public MrzException(String pMessage, Position pPosition, String pElem)
            : base("ERROR - " + pMessage + "\nPosition: " + pPosition + "\nElemento: " + pElem)
        {
        }
    }
}
