using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using PrideFen.Core.Models.Converters;
using PrideFen.Core.Models.EForms.Validations;

namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    /// <summary>
    /// Definition and current values of one form field, read from the server's template field
    /// JSON. The server's subclasses (combo box, image, fraud image, fingerprint) all land in this
    /// one class; __type tells them apart when that matters.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class FieldTemplate
    {
        /// <summary>
        /// The server class of the field, for example "VellabexImageFraudFieldViewModel:#...".
        /// Null for plain fields and for fields built in code.
        /// </summary>
        public string __type;

        public int TemplateFieldID;
        public string Title;
        public bool Hidden;
        public bool ReadOnly;
        public bool Mandatory;
        public string DefaultValue;
        public string Placeholder;
        public string Keyword;
        public int MinNumber;

        /// <summary>
        /// 0 means no upper limit.
        /// </summary>
        public int MaxNumber;

        /// <summary>
        /// The field's values; the server calls the list "Value". Null until something is set.
        /// </summary>
        [JsonProperty("Value")]
        public List<string> Values;

        public FieldType FieldType;
        public FieldSource FieldSource;
        public bool UseInLog;
        public ExternalApp ExternalApp;

        /// <summary>
        /// Every validation of the field, not only regexes: local regexes, external validations
        /// and the regexes added by combo options (CreatedInApp).
        /// </summary>
        public List<ValidationConfiguration> ValidationRegex = new List<ValidationConfiguration>();

        /// <summary>
        /// Images of the field, each known by its file name in the form folder.
        /// </summary>
        public List<Image> Images;

        /// <summary>
        /// Options of a combo box field; null for every other field.
        /// </summary>
        public List<ComboValue> ComboValues;

        public int MaxElements;
        public string SeparationToken;
        [JsonConverter(typeof(DictionaryToKeyValueJsonConverter))]
        public Dictionary<string, int> FieldsToMap;

        /// <summary>
        /// Warning of an image field that checks for fraud; Warned is set once the field has been
        /// flagged, so that its error does not block the form.
        /// </summary>
        public string WarningMessage;
        public bool Warned;

        /// <summary>
        /// Original values of the properties a combo option changed, kept to undo the change.
        /// </summary>
        [JsonIgnore]
        public AffectedProperty AffectedByComboboxHidden = new AffectedProperty();
        [JsonIgnore]
        public AffectedProperty AffectedByComboboxMandatory = new AffectedProperty();
        [JsonIgnore]
        public AffectedProperty AffectedByComboboxReadonly = new AffectedProperty();

        /// <summary>
        /// Original values of the properties an external validation or a notification changed,
        /// in the order they were changed.
        /// </summary>
        [JsonIgnore]
        public List<VellabexAffectedField> OriginalAffectedFieldListForRollback = new List<VellabexAffectedField>();

        public FieldTemplate()
        {
        }

        /// <summary>
        /// A validation of a server class the app does not know reads as null; such entries are
        /// dropped here so every entry left can be used.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext pContext)
        {
            if (ValidationRegex != null)
            {
                ValidationRegex.RemoveAll(v => v == null);
            }
        }
    }
}
