/*
 * Wraps a single boolean result for an operations fetch.
 */
namespace PrideFen.Core.UseCases.Operations.Models
{
	public class FetchOperationsResponse
	{
		public bool Result { get; set; }

		public FetchOperationsResponse(bool pResult)
		{
			Result = pResult;
		}
	}
}
