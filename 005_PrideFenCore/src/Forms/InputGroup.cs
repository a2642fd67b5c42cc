using System;
using System.Collections.ObjectModel;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models.EForms.FieldGroups;

namespace PrideFen.Core.Forms
{
    /// <summary>
    /// One page of the form on screen: the inputs built from a FieldGroup, in the same order, and
    /// the page's error message.
    /// </summary>
    public class InputGroup
    {
        /// <summary>
        /// Finds an input of the loaded form by template field id, or returns null. The form view
        /// model sets it, so readers can fill other fields of the form.
        /// </summary>
        public static Func<int, InputTemplate> GetInputTemplateWithId { get; set; }

        public InputGroup(FieldGroup pFieldGroup)
        {
            FieldGroup = pFieldGroup;
            InputTemplates = new ObservableCollection<InputTemplate>();
        }

        public FieldGroup FieldGroup { get; private set; }

        public string Title
        {
            get { return FieldGroup?.Title; }
        }

        /// <summary>
        /// Never null; empty for a page without fields.
        /// </summary>
        public ObservableCollection<InputTemplate> InputTemplates { get; private set; }

        /// <summary>
        /// Messages of the page's failed cross-field rules, one per line; empty when none failed.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
