/*
 * Carries the list of operation ids to load; the list reference is stored as given.
 */
using System.Collections.Generic;

namespace PrideFen.Core.UseCases.Operations.Models
{
    public class LoadNewOperationsRequest
    {
        public List<string> OperationIds { get; set; }

        public LoadNewOperationsRequest(List<string> pOperationIds)
        {
            OperationIds = pOperationIds;
        }
    }
}
