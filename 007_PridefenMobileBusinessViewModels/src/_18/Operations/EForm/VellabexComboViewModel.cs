/*
 * Defines a combo box field as a template field with a list of selectable values; each value
 * carries an ID, its text, an optional shortcut and its own validations.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    /// <summary>
    /// Lets a combo box slot in a payload carry the image capture combo subtype.
    /// </summary>
    [KnownType(typeof(VellabexImageCaptureComboBoxViewModel))]
    [DataContract]
    public class VellabexComboBoxViewModel : VellabexTemplateFieldViewModel
    {
		[DataMember]
		public IList<VellabexComboValueViewModel> ComboValues { get; set; }
	}
    
    [DataContract]
	public class VellabexComboValueViewModel
	{
		[DataMember]
		public long ValueID { get; set; }
		[DataMember]
		public string Value { get; set; }
        [DataMember]
        public VellabexShortcutViewModel Shortcut { get; set; }
		[DataMember]
		public List<VellabexFieldValidationViewModel> FieldValidationPointer { get; set; }
	}
}
