namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Regex every non-empty value of the field must match (server
    /// VellabexValidationRegexViewModel); Message is shown when one does not.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellabexRegexFieldValidationConfiguration : ValidationRegexConfiguration
    {
    }
}
