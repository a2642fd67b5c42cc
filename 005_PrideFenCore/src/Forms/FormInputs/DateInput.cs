using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// Date field, filled through a date picker or by a reader as day/month/year text.
    /// </summary>
    public class DateInput : InputTemplate
    {
        public DateInput(FieldTemplate pFieldTemplate) : base(pFieldTemplate)
        {
        }
    }
}
