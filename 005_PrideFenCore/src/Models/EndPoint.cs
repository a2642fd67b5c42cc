/*
 * Connection details for a service endpoint: URL, SSL flag, credentials, authentication type and
 * creation date.
 */
using System;

namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class EndPoint
    {
        public DateTime CreationDate;
        public string Url;
        public bool UseSSL;
        public string User;
        public string Password;
        public AuthType AuthType;

        /// <summary>
        /// Leaves every field at its default value: null strings, false flag and default DateTime.
        /// </summary>
        public EndPoint()
        {
        }

        /// <summary>
        /// Copies each argument into the field of the same name without checks.
        /// </summary>
        public EndPoint(DateTime creationDate, string url, bool useSSL, string user, string password, AuthType authType)
        {
            CreationDate = creationDate;
            Url = url;
            UseSSL = useSSL;
            this.User = user;
            Password = password;
            this.AuthType = authType;
        }
    }
}
