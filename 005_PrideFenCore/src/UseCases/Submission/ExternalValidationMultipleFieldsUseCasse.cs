/*
 * Sends validation data for several fields to the submission gateway and returns the gateway's
 * DataFieldValidationResult unchanged. Only the validation endpoint is taken from the request's
 * configuration.
 */
using System;
using PrideFen.Core.Exceptions;
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Submission.Models;
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.Submission
{
	public class ExternalValidationMultipleFieldsUseCasse : IUseCase<ValidationMultipleFieldsRequest, DataFieldValidationResult>
	{
		private readonly ISubmissionGateway _submissionGateway;

		public ExternalValidationMultipleFieldsUseCasse (ISubmissionGateway submissionGateway)
		{
			_submissionGateway = submissionGateway;
		}

		public async Task<DataFieldValidationResult> ExecuteAsync (ValidationMultipleFieldsRequest pRequest)
		{

			// Configuration must be non-null, since its ValidationEndPoint is read here.
			return await _submissionGateway.ValidateMultipleFieldsAsync(pRequest.Data, pRequest.Configuration.ValidationEndPoint);
		}
	}
}
