using System.Collections.Generic;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// Typed field: text, numbers, passwords, or on/off switches for logic fields, one value per
    /// row.
    /// </summary>
    public class TextInput : InputTemplate
    {
        public TextInput(FieldTemplate pFieldTemplate) : base(pFieldTemplate)
        {
        }

        /// <summary>
        /// Whether the switch at a position is on; a missing or unreadable value is off.
        /// </summary>
        public bool IsChecked(int pPosition)
        {
            bool isChecked;
            return Values != null
                && pPosition >= 0
                && pPosition < Values.Count
                && bool.TryParse(Values[pPosition], out isChecked)
                && isChecked;
        }

        /// <summary>
        /// Stores a switch as "True" or "False" at its position.
        /// </summary>
        public void SetChecked(bool pChecked, int pPosition)
        {
            SetValue(pChecked.ToString(), pPosition);
        }
    }
}
