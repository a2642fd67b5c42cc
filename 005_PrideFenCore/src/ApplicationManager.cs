/*
 * Holds the application's session state in one shared instance: a time-to-live deadline, the
 * current user and an endpoint. Callers reach it through Current and record a session by calling
 * StartSession.
 */
using PrideFen.Core.Models;
using System;

namespace PrideFen.Core
{
    public class ApplicationManager
    {
        #region singleton
        private static ApplicationManager _current;
        public static ApplicationManager Current
        {
            get
            {
                // The instance is created on the first read of Current, and every later read
                // returns that same object.
                if (_current == null)
                {
                    _current = new ApplicationManager();
                }
                return _current;
            }
        }
        #endregion

        private DateTime ApplicationTimeToLive
        {
            get;
            set;
        }

        public EndPoint Endpoint
        {
            get;
            private set;
        }

        public User User
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the time to live and the user of the session
        /// </summary>
        public void StartSession(DateTime ttl, User user)
        {
            // The deadline is stored in a private property, so only User can be read back by
            // callers.
            ApplicationTimeToLive = ttl;
            User = user;

            TimeSpan timeToLive = ttl - DateTime.Now;
            if (timeToLive <= TimeSpan.Zero)
                timeToLive = TimeSpan.Zero;

        }

    }
}
