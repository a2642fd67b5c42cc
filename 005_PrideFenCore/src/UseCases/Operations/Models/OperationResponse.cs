/*
 * Wraps a list of Operation models as the Result of an operations query.
 */
using System.Collections.Generic;
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.Operations.Models
{
	public class OperationResponse
	{
		public List<Operation> Result { get; set; }

		public OperationResponse(List<Operation> pResult)
		{
			Result = pResult;
		}
	}
}
