namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Field validation done by the endpoint (server VellabexExternalValidationViewModel). Message
    /// holds the error of the last check and is empty when it passed.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellabexExternalValidationConfiguration : ExternalValidationConfiguration
    {
        public EndPoint EndPoint { get; set; }
    }
}
