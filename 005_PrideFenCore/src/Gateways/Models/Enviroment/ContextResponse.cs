/*
 * Response carrying an Environment or an Error, plus a Url set apart from both constructors.
 */
using System;

namespace PrideFen.Core.Gateways.Models.Enviroment
{
    public class ContextResponse : Response<PrideFen.Core.Models.Environment>
    {
        public String Url { get; set; }

        public ContextResponse(PrideFen.Core.Models.Environment pData) : base(pData) { }

        public ContextResponse(Exceptions.Error pError) : base(pError) { }
    }
}
