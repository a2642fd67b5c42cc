/*
 * Runs an online submission action. It fetches the current environment through the environment use
 * case, stores it on the request and sends the request to the submission gateway. A NoGo
 * validation result is then marked as an error on the returned response.
 */
using System;
using PrideFen.Core.Exceptions;
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Submission.Models;
using PrideFen.Core.UseCases.Environment.Model;

namespace PrideFen.Core.UseCases.Submission
{
	public class OnSubmissionOnlineActionUseCase : IUseCase<OnSubmissionOnlineActionRequest, OnSubmissionOnlineActionResponse>
	{
		private readonly ISubmissionGateway _submissionGateway;
		private readonly IUseCase<EnvironmentResponse> _envUseCase;

		public OnSubmissionOnlineActionUseCase(ISubmissionGateway submissionGateway, IUseCase<EnvironmentResponse> envUseCase)
		{
			_submissionGateway = submissionGateway;
			_envUseCase = envUseCase;
		}
		public async Task<OnSubmissionOnlineActionResponse> ExecuteAsync(OnSubmissionOnlineActionRequest pRequest)
		{
			var environmentResponse = await _envUseCase.ExecuteAsync();

			// The caller's request object is changed in place.
			pRequest.Environment = environmentResponse.Env;

			OnSubmissionOnlineActionResponse response = await _submissionGateway.OnSubmissionOnlineActionAsync(pRequest);

			// Data is read without a null check, so the gateway must return data here.
			if (response.Data.Result == PrideFen.Core.Models.ValidationResult.NoGo)
			{
				response.Error = new Error("Validation Error NoGo", response.Data.ErrorMessage);
			}

			return response;
		}
	}
}
