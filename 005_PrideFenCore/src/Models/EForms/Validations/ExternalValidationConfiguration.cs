namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Base of the validations that ask a web service: one field at a time
    /// (VellabexExternalValidationConfiguration) or several fields at once
    /// (VellabexMultipleFieldsExternalValidationConfiguration).
    /// </summary>
    [Preserve(AllMembers = true)]
    public abstract class ExternalValidationConfiguration : ValidationConfiguration
    {
    }
}
