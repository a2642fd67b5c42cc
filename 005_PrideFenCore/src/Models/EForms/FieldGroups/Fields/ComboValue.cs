using System.Collections.Generic;
using Newtonsoft.Json;
using PrideFen.Core.Models.EForms.Validations;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;

namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    /// <summary>
    /// One option of a combo box. A combo field stores the chosen option's ValueID as text. The
    /// option may carry a shortcut to an external app, regex pointers for other fields and
    /// property changes for other fields, all applied while it is selected.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ComboValue
    {
        public long ValueID;
        public string Value;
        public Shortcut Shortcut;
        public List<ValidationConfiguration> FieldValidationPointer;
        public List<VellabexComboValueAffectedFieldViewModel> AffectedFields;

        /// <summary>
        /// Client state only: true while this option is the one chosen in its combo box.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected;

        public ComboValue()
        {
        }

        public ComboValue(long pValueId, string pValue)
        {
            ValueID = pValueId;
            Value = pValue;
        }
    }
}
