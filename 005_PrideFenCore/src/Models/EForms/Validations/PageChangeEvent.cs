using System.Collections.Generic;

namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Trigger of a multi-field validation (server _140 PageChangeEventViewModel): leaving page
    /// PageToTrigger (counted from 1), optionally only when the condition fields hold the given
    /// values.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PageChangeEvent
    {
        public int PageToTrigger { get; set; }

        /// <summary>
        /// Null when the validation has no conditions.
        /// </summary>
        public List<VellabexPageTriggerConditionField> TriggerConditionFields { get; set; }
    }
}
