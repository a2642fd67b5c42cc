using System;

namespace PrideFen.Core.Gateways.Models.Sessions
{
    /// <summary>
    /// Returned by GetSessionAsync, carrying the current device session id.
    /// </summary>
    public class SessionResponse
    {
        public String CurrentDeviceSessionId { get; set; }
    }
}
