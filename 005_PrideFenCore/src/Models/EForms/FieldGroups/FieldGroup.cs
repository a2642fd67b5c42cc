using System.Collections.Generic;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Models.EForms.FieldGroups
{
    /// <summary>
    /// One page of a form: its title and the fields shown on it, in server order.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class FieldGroup
    {
        public string ID;
        public int Page;
        public string Title;
        public List<FieldTemplate> TemplateFields;

        public FieldGroup()
        {
        }
    }
}
