/*
 * Bundles what a single-field external validation needs: the data to validate, the external
 * validation configuration and the field's input template. ExternalValidationFieldUseCasse passes
 * all three to the submission gateway.
 */
using PrideFen.Core.Models;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models.EForms.Validations;

namespace PrideFen.Core.UseCases.Submission.Models
{
	public class ValidationFieldRequest
	{
		public ValidationRequestData Data { get; set; }

		public InputTemplate InputTemplate { get; set; }

		public VellabexExternalValidationConfiguration Configuration { get; set; }

		public ValidationFieldRequest(ValidationRequestData pData, VellabexExternalValidationConfiguration pConfiguration, InputTemplate inputTemplate)
		{
			Data = pData;
			Configuration = pConfiguration;
			InputTemplate = inputTemplate;
		}
	}
}
