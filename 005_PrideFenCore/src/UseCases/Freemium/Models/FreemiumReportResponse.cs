/*
 * Carries a single boolean Result, set by the constructor and still settable afterwards.
 */
namespace PrideFen.Core.UseCases.Freemium.Models
{
    public class FreemiumReportResponse
	{
		public bool Result { get; set;}

		public FreemiumReportResponse(bool pResult)
		{
			Result = pResult;
		}
	}
}
