using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    /// <summary>
    /// One option of a combo box.
    /// </summary>
    [DataContract]
    public class VellabexComboValueViewModel
    {
        /// <summary>
        /// Identificador do Valor de um Combo. 
        /// </summary>
        [DataMember]
        public long ValueID { get; set; }

        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Utilizado para popular outros campos, atraves da aplicação externa.
        /// </summary>
        [DataMember]
        public VellabexShortcutViewModel Shortcut { get; set; }

        /// <summary>
        /// Validations that apply when this option is chosen. This list is not created here, so it
        /// stays null until it is set.
        /// </summary>
        [DataMember]
        public List<VellabexFieldValidationViewModel> FieldValidationPointer { get; set; }

    }
}
