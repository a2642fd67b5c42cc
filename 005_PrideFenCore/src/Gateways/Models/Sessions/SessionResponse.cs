/*
 * Response carrying a Session or an Error, plus a CurrentDeviceSessionId set apart from both
 * constructors.
 */
using System;

namespace PrideFen.Core.Gateways.Models.Sessions
{
    public class SessionResponse : Response<PrideFen.Core.Models.Session>
    {
        public String CurrentDeviceSessionId { get; set; }

        public SessionResponse(PrideFen.Core.Models.Session pData) : base(pData) { }

        public SessionResponse(Exceptions.Error pError) : base(pError) { }
    }
}
