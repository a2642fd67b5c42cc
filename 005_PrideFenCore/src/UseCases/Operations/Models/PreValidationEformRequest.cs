/*
 * Operation id that PreValidationEformUseCase rejects when it is null, empty or whitespace.
 */
namespace PrideFen.Core.UseCases.Operations.Models
{
	public class PreValidationEformRequest
	{
		public string OperationId { get; set; }

		public PreValidationEformRequest(string pOperationId)
		{
			OperationId = pOperationId;
		}
	}
}
