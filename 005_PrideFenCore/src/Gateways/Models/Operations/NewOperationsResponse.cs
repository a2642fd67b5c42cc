using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;
using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.Operations
{
    public class NewOperationsResponse : IResponse<List<Operation>>
    {
        public List<Operation> Data { get; set; }

        public Exceptions.Error Error { get; set; }

        /// <summary>
        /// Data starts as an empty list, so readers need no null check unless it is replaced.
        /// </summary>
        public NewOperationsResponse()
        {
            this.Data = new List<Operation>();
        }
    }
}
