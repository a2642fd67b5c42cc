/*
 * Submission gateway contract. It validates several fields against a given endpoint, or one field
 * with its external validation configuration and input template. It also runs an online action on
 * submission, and every call returns a task.
 */
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Core.UseCases.Submission.Models;
using System.Threading.Tasks;

namespace PrideFen.Core.Gateways
{
    public interface ISubmissionGateway
    {
        Task<DataFieldValidationResult> ValidateMultipleFieldsAsync(ValidationRequestData pRequest, EndPoint validationEndpoint);

        Task<DataFieldValidationResult> ValidateFieldAsync(ValidationRequestData pRequest, VellabexExternalValidationConfiguration pConfiguration, InputTemplate inputTemplate);

        Task<OnSubmissionOnlineActionResponse> OnSubmissionOnlineActionAsync(OnSubmissionOnlineActionRequest pRequest);
    }
}
