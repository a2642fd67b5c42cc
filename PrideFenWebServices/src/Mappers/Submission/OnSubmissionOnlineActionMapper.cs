using PrideFen.Core.UseCases.Submission.Models;

namespace PrideFenWebServices.Mappers.Submission
{
    /// <summary>
    /// Maps an online action to the body sent to its endpoint: the fields to check, the fields to
    /// fill in from the answer, and the device environment.
    /// </summary>
    public static class OnSubmissionOnlineActionMapper
    {
        public static object MapTo(OnSubmissionOnlineActionRequest pRequest)
        {
            return new
            {
                FieldsToValidateData = pRequest.FieldsToValidateData,
                FieldsToPopulateData = pRequest.FieldsToPopulateData,
                Environment = pRequest.Environment
            };
        }
    }
}
