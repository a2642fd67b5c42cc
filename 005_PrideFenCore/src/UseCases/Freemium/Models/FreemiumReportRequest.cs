/*
 * Carries the caller-supplied fields of an e-form report; FreemiumReportUseCase copies them,
 * together with the current user's email, into the gateway's ReportRequest.
 */
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.Freemium.Models
{
	public class FreemiumReportRequest
	{
		public string EformId { get; set; }

		public string EformDescription { get; set; }

		public string IntentAppSent { get; set; }

		public string SuccessOrErrorStatus { get; set; }

        /// <summary>
        /// The end point is passed through unchanged into the gateway report.
        /// </summary>
        public EndPoint EndPoint { get; set; }

		public FreemiumReportRequest(string pEformId, string pEformDescription, string pIntentAppSent, string pSuccessOrErrorStatus, EndPoint pEndPoint)
		{
			EformId = pEformId;
			EformDescription = pEformDescription;
			IntentAppSent = pIntentAppSent;
			SuccessOrErrorStatus = pSuccessOrErrorStatus;
			EndPoint = pEndPoint;
		}
	}
}
