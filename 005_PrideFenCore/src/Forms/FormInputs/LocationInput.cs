using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// GPS field. The form fills it with "latitude;longitude" when the page is validated; its
    /// changes do not clear a captured signature.
    /// </summary>
    public class LocationInput : InputTemplate
    {
        public LocationInput(FieldTemplate pFieldTemplate) : base(pFieldTemplate)
        {
        }
    }
}
