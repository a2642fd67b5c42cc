/*
 * Passes one field's validation data, its external validation configuration and its input template
 * straight to the submission gateway. The gateway's DataFieldValidationResult is returned
 * unchanged, with no checks or error handling here.
 */
using System;
using PrideFen.Core.Exceptions;
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Submission.Models;
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.Submission
{
	public class ExternalValidationFieldUseCasse : IUseCase<ValidationFieldRequest, DataFieldValidationResult>
	{
		private readonly ISubmissionGateway _submissionGateway;

		public ExternalValidationFieldUseCasse(ISubmissionGateway submissionGateway)
		{
			_submissionGateway = submissionGateway;
		}

		public async Task<DataFieldValidationResult> ExecuteAsync(ValidationFieldRequest pRequest)
		{
			return await _submissionGateway.ValidateFieldAsync(pRequest.Data, pRequest.Configuration, pRequest.InputTemplate);
		}
	}
}
