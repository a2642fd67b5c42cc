/*
 * Response carrying new operations or an Error. The parameterless constructor starts Data as an
 * empty list rather than null.
 */
using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;
using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.Operations
{
    public class NewOperationsResponse : Response<List<Operation>>
    {
        public NewOperationsResponse(List<Operation> pData) : base(pData) { }

        public NewOperationsResponse(Exceptions.Error pError) : base(pError) { }

        public NewOperationsResponse()
        {
            this.Data = new List<Operation>();
        }
    }
}
