/*
 * Request model holding a single operation id.
 */
namespace PrideFen.Core.UseCases.Operations.Models
{
	public class EformRequest
	{
		public string OperationId { get; set; }

		public EformRequest(string pOperationId)
		{
			OperationId = pOperationId;
		}
	}
}
