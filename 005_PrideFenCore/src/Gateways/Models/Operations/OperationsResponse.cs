/*
 * Response carrying current operations or an Error. The parameterless constructor starts Data as
 * an empty list rather than null.
 */
using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;
using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.Operations
{
    public class OperationsResponse : Response<List<Operation>>
    {
        public OperationsResponse(List<Operation> pData) : base(pData) { }

        public OperationsResponse(Exceptions.Error pError) : base(pError) { }

        public OperationsResponse()
        {
            this.Data = new List<Operation>();
        }
    }
}
