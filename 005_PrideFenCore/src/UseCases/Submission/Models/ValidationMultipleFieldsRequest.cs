/*
 * Bundles the data and the multiple-field validation configuration for
 * ExternalValidationMultipleFieldsUseCasse, which reads only the configuration's
 * ValidationEndPoint.
 */
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.Validations;

namespace PrideFen.Core.UseCases.Submission.Models
{
	public class ValidationMultipleFieldsRequest
	{
		public ValidationRequestData Data { get; set; }

		public VellabexMultipleFieldsExternalValidationConfiguration Configuration { get; set; }

		public ValidationMultipleFieldsRequest(ValidationRequestData pData, VellabexMultipleFieldsExternalValidationConfiguration pConfiguration)
		{
			Data = pData;
			Configuration = pConfiguration;
		}
	}
}
