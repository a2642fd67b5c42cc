/*
 * Repository failure exception carrying a Type string and optional ExtraInfo. It derives straight
 * from Exception rather than Error, so it has no Name. ExtraInfo stays null unless the
 * three-argument constructor is used.
 */
using System;
using System.Collections.Generic;

namespace PrideFen.Core.Exceptions
{
    public class RepositoryException : Exception
    {
        public String Type { get; set; }

        public Dictionary<String, string> ExtraInfo { get; set; }

        public RepositoryException(String pType) : base()
        {
            Type = pType;
        }

        public RepositoryException(String pMessage, String pType) : base(pMessage)
        {
            Type = pType;
        }

        public RepositoryException(String pMessage, String pType, Dictionary<String, string> pExtra) : base(pMessage)
        {
            Type = pType;
            ExtraInfo = pExtra;
        }
    }
}
