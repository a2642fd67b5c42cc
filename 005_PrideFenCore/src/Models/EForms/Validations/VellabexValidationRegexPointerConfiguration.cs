namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Regex a combo option puts on another field, named by TemplateFieldID (server
    /// VellabexValidationRegexPointerViewModel).
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellabexValidationRegexPointerConfiguration : ValidationRegexConfiguration
    {
        public int TemplateFieldID { get; set; }
    }
}
