/*
 * Base exception that adds a Name label beside the description, which becomes Exception.Message.
 */
using System;

namespace PrideFen.Core.Exceptions
{
    public class Error : Exception
    {
        public string Name { get; private set; }

        public Error(string pName,string pDescription) : base(pDescription)
        {
            Name = pName;
        }
    }
}
