namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// One condition of a page trigger (server VellabexPageTriggerConditionFieldViewModel): the
    /// first value of field FieldId must equal Value.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellabexPageTriggerConditionField
    {
        public int FieldId { get; set; }
        public string Value { get; set; }
    }
}
