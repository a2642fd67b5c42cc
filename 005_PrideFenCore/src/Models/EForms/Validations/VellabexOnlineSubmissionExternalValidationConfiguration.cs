namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Online action run when the form is submitted (server _140 VellabexOnlineSubmissionViewModel):
    /// the endpoint validates and fills fields before the upload.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellabexOnlineSubmissionExternalValidationConfiguration : VellabexMultipleFieldsPopulateExternalValidationConfiguration
    {
    }
}
