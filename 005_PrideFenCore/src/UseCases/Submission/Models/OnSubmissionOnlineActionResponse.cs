/*
 * Holds the outcome of an online submission action as either a DataFieldValidationResult or an
 * Error, through the two base Response constructors.
 */
using PrideFen.Core.Gateways.Models;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.Submission.Models
{
	public class OnSubmissionOnlineActionResponse : Response<DataFieldValidationResult>
	{
		public OnSubmissionOnlineActionResponse(DataFieldValidationResult pResult) : base(pResult) { }
		public OnSubmissionOnlineActionResponse(Error pError) : base(pError) { }
	}
}
