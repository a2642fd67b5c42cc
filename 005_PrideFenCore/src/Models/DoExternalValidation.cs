/*
 * Request and response shapes for validating form fields against an external service. A request
 * carries the input template, the validation configuration and name/values pairs for the fields to
 * check and the fields to fill. The result carries a ValidationResult, messages, populated fields,
 * combo-box option lists and per-field property flags to apply.
 */
using Newtonsoft.Json;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models.EForms.Validations;
using System.Collections.Generic;

namespace PrideFen.Core.Models
{
    public class DoExternalValidation
    {
        public InputTemplate InputTemplate { get; set; }
        public ExternalValidationConfiguration Validation { get; set; }
        public List<FieldsData> FieldsToValidateData { get; set; }
        /// <summary>
        /// Only code in the same assembly can assign this, so callers elsewhere only read it.
        /// </summary>
        public List<FieldsData> FieldsToPopulateData { get; internal set; }
    }

    public class DataFieldValidationResult
    {
        public ValidationResult Result { get; set; }
        public string ErrorMessage { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Fields the service filled in, given in the same name/values shape as the request.
        /// </summary>
        public List<FieldsData> PopulatedFields { get; set; }
        public List<VellabexCombobox> PopulatedComboBoxes { get; set; }
        public List<VellabexAffectedField> AffectedFields { get; set; }
    }

    public class VellabexAffectedField
    {
        public string FieldName { get; set; }
        public FieldTemplateProperty FieldProperty { get; set; }
        /// <summary>
        /// The boolean value to give FieldProperty on the field named by FieldName.
        /// </summary>
        public bool FieldValue { get; set; }
    }

    public class VellabexCombobox
    {
        public string FieldName { get; set; }
        public List<VellabexComboboxValue> Values { get; set; }
    }

    public class VellabexComboboxValue
    {
        public long Id { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// One field by name with its values as strings; a list allows a field to hold several values.
    /// </summary>
    public class FieldsData
    {
        public string Name { get; set; }
        public List<string> Values { get; set; }

        /// <summary>
        /// Hidden is local state only: JsonIgnore keeps it out of the JSON, so it is never sent and
        /// reading JSON never sets it.
        /// </summary>
        [JsonIgnore]
        public bool Hidden { get; set; }
    }

    public class SetRegexToField
    {
        public VellabexValidationRegexPointerConfiguration Validation { get; set; }
    }

    public class ClearRegexFromField
    {
        public VellabexValidationRegexPointerConfiguration Validation { get; set; }
    }
}
