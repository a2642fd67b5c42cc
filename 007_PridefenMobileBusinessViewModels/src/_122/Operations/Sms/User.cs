/*
 * Defines the serializable message shapes for one versioned set of mobile operations: SMS
 * notifications, operation-log reports, document view and change workflows, document label
 * searches, and e-form definitions with their fields, validations and capture settings. Each
 * member marked [DataMember] crosses the wire under its contract, and Json.NET honours the same
 * attributes, so one set of contracts serves both serializers. Polymorphism works through
 * [KnownType] lists on base classes, which let a member typed as a base carry any listed subclass
 * and be read back as that class. Field-group validations are read through
 * MultipleFieldsValidationConverter. The SMS notification date travels as a round-trip string
 * behind a typed property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions.Common;
using Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Sms;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Sms
{
    /// <summary>
    /// Holds one SMS notification entry; VellabexEformViewModel.Connections groups lists of these
    /// under string keys.
    /// </summary>
    [DataContract]
    public class VellabexSMSNotificationViewModel
    {
        [DataMember]
        public string DestinationAddress { get; set; }

        [DataMember]
        public string ServiceCenterAddress { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public bool SentNotification { get; set; }

        [DataMember]
        public bool DeliveryNotification { get; set; }

        [DataMember]
        public bool WasNotified { get; set; }

        /// <summary>
        /// Holds the notification time as text under the wire name DateNotified. Being private,
        /// code reaches it only through the DateNotified property, while the serializers still read
        /// and write it because it carries [DataMember].
        /// </summary>
        [DataMember(Name = "DateNotified")]
        private string FormattedReturnDate { get; set; }

        /// <summary>
        /// Marked [IgnoreDataMember] so the serializers skip it and the wire name DateNotified
        /// belongs to the string property alone.
        /// </summary>
        [IgnoreDataMember] 
        public DateTime? DateNotified
        {
            get 
            {
                // A null string gives null. Otherwise the text is parsed with RoundtripKind, so a
                // value written ending in Z comes back with Kind Utc and one written with no
                // offset comes back Unspecified. Text that is not a valid date makes this getter
                // throw FormatException on every read.
                return (FormattedReturnDate != null) ? DateTime.Parse(FormattedReturnDate, null, System.Globalization.DateTimeStyles.RoundtripKind) : ((DateTime?)null);
            }
            set 
            {
                // The "o" format writes seven fractional-second digits and the Kind marker, so the
                // string parses back to the same ticks and Kind. Assigning null clears the stored
                // text.
                FormattedReturnDate = value.HasValue ? value.Value.ToString("o") : null;
            }
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Reports
{
    /// <summary>
    /// Adds no members; it serializes just the members inherited from VellabexOperationViewModel,
    /// under its own contract name.
    /// </summary>
    [DataContract]
    public class VellabexOpHistoryLogViewModel : VellabexOperationViewModel
    {
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Reports
{
    /// <summary>
    /// Extends the operation contract with a date window, three lists of int state codes, process
    /// ids, a destination address and an endpoint. No constructor here creates the lists, so any
    /// list absent from the data stays null after reading.
    /// </summary>
    [DataContract]
    public class VellabexOpLogReportViewModel : VellabexOperationViewModel
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public List<int> ValidStates { get; set; }

        [DataMember]
        public List<int> InvalidStates { get; set; }

        [DataMember]
        public List<int> ProcessingStates { get; set; }

        [DataMember]
        public List<Guid> Processes { get; set; }

        [DataMember]
        public string DestinationAddress { get; set; }

        [DataMember]
        public VellabexEndPointViewModel Endpoint { get; set; }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Reports.FreemiumReports
{
    /// <summary>
    /// A flat row of five strings; no member is typed beyond string, so each status or type value
    /// travels as whatever text was written into it.
    /// </summary>
    [DataContract]
    public class VellabexFreemiumReportViewModel
    {
        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string EformType { get; set; }

        [DataMember]
        public string SuccessOrErrorStatus { get; set; }

        [DataMember]
        public string IntentAppSent { get; set; }

        [DataMember]
        public string EformDescription { get; set; }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.OnDocuments
{
    /// <summary>
    /// Pairs a display label with a field id. The setters are private, so in code only the
    /// constructor sets them, while [DataMember] still lets the serializers fill them when reading.
    /// </summary>
    [DataContract]
    public class VellabexDocumentDataIdentifierViewModel
    {
        [DataMember]
        public string Label { get; private set; }

        [DataMember]
        public int FieldId { get; private set; }

        public VellabexDocumentDataIdentifierViewModel(string pLabel, int pFieldId)
        {
            Label = pLabel;
            FieldId = pFieldId;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.OnDocuments
{
    /// <summary>
    /// Names one operation by its string id; SearchDocumentsViewModel collects these and looks them
    /// up by OperationId.
    /// </summary>
    [DataContract]
    public class VellabexOpDocAccessable
    {
        [DataMember]
        public string OperationId { get; set; }

        public VellabexOpDocAccessable(string pOperationId)
        {
            OperationId = pOperationId;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.OnDocuments
{
    /// <summary>
    /// Pairs an operation id with an access-rule string. Both setters are public, so unlike
    /// VellabexDocumentDataIdentifierViewModel the values can change after construction.
    /// </summary>
    [DataContract]
    public class VellabexOpDocAccessRule : IVellabexOpDocAccessRule
    {
        [DataMember]
        public string OperationId { get; set; }

        [DataMember]
        public string AccessRule { get; set; }

        public VellabexOpDocAccessRule(string pOperationId, string pAccessRule)
        {
            OperationId = pOperationId;
            AccessRule = pAccessRule;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.OnDocuments
{
    /// <summary>
    /// Wraps one rules-modification string; VellabexOpMobileChangeDocumentWorkflowViewModel holds
    /// one of these for the accept path and one for the reject path.
    /// </summary>
    [DataContract]
    public class VellabexOpMobileChangeDocumentViewModel
    {
        public VellabexOpMobileChangeDocumentViewModel(string pRulesModification)
        {
            RulesModification = pRulesModification;
        }

        [DataMember]
        public string RulesModification { get; set; }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpMobileChangeDocumentWorkflowViewModel : VellabexOperationViewModel, IVellabexOperationDocumentAcceptance
    {
        [DataMember]
        public string AcceptanceRules { get; set; }

        [DataMember]
        public VellabexOpMobileChangeDocumentViewModel AcceptMobileChangeDocument { get; set; }

        [DataMember]
        public VellabexOpMobileChangeDocumentViewModel RejectMobileChangeDocument { get; set; }

        /// <summary>
        /// Stores the three arguments as given. Either document may be null, and the accept and
        /// reject documents are kept independently of each other.
        /// </summary>
        public VellabexOpMobileChangeDocumentWorkflowViewModel(string pAcceptanceRules, VellabexOpMobileChangeDocumentViewModel pAcceptMobileChangeDocument, VellabexOpMobileChangeDocumentViewModel pRejectMobileChangeDocument)
        {
            AcceptanceRules = pAcceptanceRules;
            AcceptMobileChangeDocument = pAcceptMobileChangeDocument;
            RejectMobileChangeDocument = pRejectMobileChangeDocument;
        }

        /// <summary>
        /// Leaves every member null, giving callers and Json.NET a way to build an empty instance
        /// and fill it afterwards.
        /// </summary>
        public VellabexOpMobileChangeDocumentWorkflowViewModel()
        {
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpMobileViewDocumentViewModel : VellabexOperationViewModel
    {
        [DataMember]
        public bool ShowAuditTrail { get; set; }

        [DataMember]
        public List<VellabexDocumentDataIdentifierViewModel> ViewableFields { get; set; }

        [DataMember]
        public string AcceptanceRules { get; set; }

        /// <summary>
        /// The endpoint goes into ConcreteOperationEndPoint, inherited from
        /// VellabexOperationViewModel. The viewable-fields list is kept by reference, so later
        /// changes the caller makes to that list show up here.
        /// </summary>
        public VellabexOpMobileViewDocumentViewModel(VellabexEndPointViewModel pOperationEndpoint, bool pShowAuditTrail, List<VellabexDocumentDataIdentifierViewModel> pViewableFields, string pAcceptanceRules)
        {
            ConcreteOperationEndPoint = pOperationEndpoint;
            ShowAuditTrail = pShowAuditTrail;
            ViewableFields = pViewableFields;
            AcceptanceRules = pAcceptanceRules;
        }

        public VellabexOpMobileViewDocumentViewModel()
        {
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Notifications
{
    /// <summary>
    /// A short id with text content; SearchDocumentsRequest.LabelIds uses the same short type for
    /// the ids it carries.
    /// </summary>
    [DataContract]
    public class Label
    {
        [DataMember]
        public short Id { get; set; }

        [DataMember]
        public string Content { get; set; }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Notifications
{
    [DataContract]
    public class SearchDocumentsRequest : ISearchDocumentsRequest
    {
        [DataMember]
        public Guid DocId { get; set; }

        [DataMember]
        public string ConnectionString { get; set; }

        [DataMember]
        public List<short> LabelIds { get; set; }

        /// <summary>
        /// Stores the arguments as given; the label-id list is kept by reference rather than
        /// copied.
        /// </summary>
        public SearchDocumentsRequest(Guid pDocId, string pConnectionString, List<short> pLabelIds)
        {
            DocId = pDocId;
            ConnectionString = pConnectionString;
            LabelIds = pLabelIds;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Notifications
{
    /// <summary>
    /// Answers a search for one document with its labels and the operations that may access it. The
    /// operation list is kept apart from the labels and grows through AddAccessableOperation.
    /// </summary>
    [DataContract]
    public class SearchDocumentsViewModel
    {
        [DataMember]
        public Guid DocId { get; set; }

        [DataMember]
        public List<Label> Labels { get; set; }

        [DataMember]
        public List<VellabexOpDocAccessable> AccessablesOperation { get; set; }

        /// <summary>
        /// Starts with an empty operation list so a freshly built view model can be counted and
        /// searched at once. DataContractSerializer does not run this constructor when reading, so
        /// a read instance holds only what the data held.
        /// </summary>
        public SearchDocumentsViewModel()
        {
            AccessablesOperation = new List<VellabexOpDocAccessable>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the operation list exists before the
        /// id and labels are set.
        /// </summary>
        public SearchDocumentsViewModel(Guid pDocId, List<Label> pLabels)
            : this()
        {
            DocId = pDocId;
            Labels = pLabels;
        }

        public void AddAccessableOperation(VellabexOpDocAccessable pVellabexOpDocAccessable)
        {
            // Recreates the list when it is null. This covers an instance read by a serializer
            // that skipped the constructor, and a caller that set the property to null.
            if (AccessablesOperation == null)
            {
                AccessablesOperation = new List<VellabexOpDocAccessable>();
            }
            // Duplicates are not filtered. Adding the same operation id twice stores two entries,
            // and GetVellabexOpDocAccessable then returns the first.
            AccessablesOperation.Add(pVellabexOpDocAccessable);
        }

        public int TotalAccessableOperations()
        {
            // Counts entries with duplicates included, so two adds of one operation give 2.
            return AccessablesOperation.Count;
        }

        public int TotalLabels()
        {
            // Counts the label list supplied through the constructor or read from the data; this
            // type never creates that list itself.
            return Labels.Count;
        }

        public VellabexOpDocAccessable GetVellabexOpDocAccessable(string pOperationId)
        {
            // Compares OperationId with string ==, which is ordinal and case-sensitive, and
            // returns the first match or null when none matches. A null argument matches an entry
            // whose OperationId is null.
            return AccessablesOperation.FirstOrDefault((VellabexOpDocAccessable p) => p.OperationId == pOperationId);
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    /// <summary>
    /// Lets VellabexFieldGroupViewModel.Validation be read through TypeNameListReader, which picks
    /// each element's concrete class, while writing goes back through the calling serializer.
    /// </summary>
    public class MultipleFieldsValidationConverter : JsonConverter
    {
        /// <summary>
        /// Matches only the single element type, not a list of it; the attribute on
        /// VellabexFieldGroupViewModel.Validation applies the converter directly regardless of this
        /// check.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(VellabexMultipleFieldsValidationViewModel);
        }

        /// <summary>
        /// Only an IList of VellabexMultipleFieldsPopulateExternalValidationViewModel, or of its base
        /// validation type, is read; for any other requested type the converter returns null and the
        /// reader is not advanced past the value.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Each element of the base list names its class in "__type" ("Class:#Namespace"), and
            // an element of no known kind is skipped.
            if (objectType == typeof(IList<VellabexMultipleFieldsValidationViewModel>))
            {
                // Hands the whole array to TypeNameListReader. existingValue is ignored, so the
                // list returned here replaces whatever the property held before.
                return TypeNameListReader.ReadList<VellabexMultipleFieldsValidationViewModel>(reader, serializer);
            }
            // The populate-external list is read with the serializer's own settings rather than
            // through TypeNameListReader.
            if (objectType == typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>))
                return serializer.Deserialize(reader, typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>));
            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writing hands the value back to the calling serializer under its own settings; this
            // converter adds nothing of its own to the output.
            serializer.Serialize(writer, value);
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class PageChangeEventViewModel : ValidationTriggerEventViewModel
    {
        [DataMember]
        public int PageToTrigger { get; set; }

        /// <summary>
        /// The page number is stored as given; zero or negative values are not rejected here.
        /// </summary>
        public PageChangeEventViewModel(int pPageToTrigger)
        {
            PageToTrigger = pPageToTrigger;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexBarCodeConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        [DataMember]
        public string TopHelpText { get; set; }

        [DataMember]
        public string BottomHelpText { get; set; }

        public VellabexBarCodeConfigurationViewModel()
        {
            // The chained assignment sets BottomHelpText to empty first and then copies that value
            // into TopHelpText, so both start as empty strings rather than null on a constructed
            // instance.
            TopHelpText = (BottomHelpText = string.Empty);
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    /// <summary>
    /// Adds image, endpoint and wait-flag members to the multiple-fields validation base, so an
    /// instance can stand in any list typed as that base.
    /// </summary>
    [DataContract]
    public class VellabexCognitiveExternalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        [DataMember]
        public IList<VellabexImageViewModel> ImagesToValidate { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ValidationEndpoint { get; set; }

        [DataMember]
        public bool WaitForResponse { get; set; }

        public VellabexCognitiveExternalValidationViewModel()
        {
        }

        /// <summary>
        /// Takes a List but stores it in an IList property, keeping the caller's list by reference.
        /// </summary>
        public VellabexCognitiveExternalValidationViewModel(List<VellabexImageViewModel> pImagesToValidate, VellabexEndPointViewModel pValidationEndpoint, bool pWaitForResponse)
        {
            ImagesToValidate = pImagesToValidate;
            ValidationEndpoint = pValidationEndpoint;
            WaitForResponse = pWaitForResponse;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    /// <summary>
    /// [KnownType] lets a member typed as this combo box carry an image-capture combo box, whose
    /// captured images then travel with it.
    /// </summary>
    [DataContract]
    [KnownType(typeof(VellabexImageCaptureComboBoxViewModel))]
    public class VellabexComboBoxViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexComboValueViewModel> ComboValues { get; set; }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    /// <summary>
    /// Has no [DataContract], so DataContractSerializer treats it as a plain class. It serializes
    /// the public read-write properties and needs the parameterless constructor below to create
    /// instances.
    /// </summary>
    public class VellabexComboValueAffectedFieldViewModel
    {
        public VellabexComboValueAffectedFieldViewModel()
        {
        }

        public int FieldId { get; set; }

        public TemplateFieldProperty FieldProperty { get; set; }

        public bool FieldValue { get; set; }

        public VellabexComboValueAffectedFieldViewModel(int pFieldId, TemplateFieldProperty pFieldProperty, bool pFieldValue)
        {
            FieldId = pFieldId;
            FieldProperty = pFieldProperty;
            FieldValue = pFieldValue;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexComboValueViewModel
    {
        [DataMember]
        public long ValueID { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public VellabexShortcutViewModel Shortcut { get; set; }

        /// <summary>
        /// Typed as the validation base, so through the [KnownType] list on that base this can hold
        /// regex, regex-pointer and external validations side by side.
        /// </summary>
        [DataMember]
        public List<VellabexFieldValidationViewModel> FieldValidationPointer { get; set; }

        [DataMember]
        public List<VellabexComboValueAffectedFieldViewModel> AffectedFields { get; set; }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexEformImporterViewModel
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }

        public VellabexEformImporterViewModel()
        {
            // Creates an empty address object up front, so PridefenAddress is non-null on a
            // freshly constructed instance.
            PridefenAddress = new VellabexPridefenAddressViewModel();
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    /// <summary>
    /// The top-level e-form definition: field groups, MAC and steganography salts with their enable
    /// flags, file-encryption settings, two images, a process id, lists of SMS notifications and an
    /// endpoint.
    /// </summary>
    [DataContract]
    public class VellabexEformViewModel
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public IList<VellabexFieldGroupViewModel> FieldGroups { get; set; }

        [DataMember]
        public bool EnableSaltMAC { get; set; }

        [DataMember]
        public bool EnableSaltSteganography { get; set; }

        [DataMember]
        public string SaltMAC { get; set; }

        [DataMember]
        public string SaltSteganography { get; set; }

        [DataMember]
        public bool EnableEncryptionFile { get; set; }

        [DataMember]
        public string EncryptionFilePublicKey { get; set; }

        [DataMember]
        public VellabexImageViewModel AcceptanceTerms { get; set; }

        [DataMember]
        public VellabexImageViewModel FormTemplate { get; set; }

        /// <summary>
        /// EmitDefaultValue = false drops the member from output when it equals Guid.Empty. On
        /// reading, a missing member leaves Guid.Empty, so an unset id round-trips unchanged.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessId { get; set; }

        /// <summary>
        /// Keys use the default string comparer, which is ordinal and case-sensitive, so two keys
        /// differing only in case are separate entries.
        /// </summary>
        [DataMember]
        public Dictionary<string, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        public VellabexEformViewModel()
        {
            // Gives empty strings rather than null for the three names, and an empty Connections
            // map, on any instance built through this constructor.
            Name = (Description = (ID = string.Empty));
            Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>();
        }
    }

    /// <summary>
    /// Listing the four subclasses lets a member typed as this empty base, such as
    /// VellabexExternalAppViewModel.Configuration, carry any of them and be read back as the right
    /// class.
    /// </summary>
    [KnownType(typeof(VellabexImageCaptureConfigurationViewModel))]
    [DataContract]
    [KnownType(typeof(VellabexFaceRecognitionCaptureConfigurationViewModel))]
    [KnownType(typeof(VellabexSignatureConfigurationViewModel))]
    [KnownType(typeof(VellabexBarCodeConfigurationViewModel))]
    public class VellabexExternalAppConfigurationViewModel
    {
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexExternalAppViewModel
    {
        [DataMember]
        public Guid ExternalAppID { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public VellabexExternalAppConfigurationViewModel Configuration { get; set; }

        public VellabexExternalAppViewModel()
        {
            Description = (Title = string.Empty);
            // A fresh external app gets a base configuration instance with no settings; replacing
            // it with one of the known subclasses is how capture settings are carried.
            Configuration = new VellabexExternalAppConfigurationViewModel();
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexExternalValidationViewModel : VellabexFieldValidationViewModel
    {
        [DataMember]
        public VellabexEndPointViewModel EndPoint { get; set; }

        /// <summary>
        /// Only a parameterized constructor exists; DataContractSerializer creates instances
        /// without calling it when reading, so EndPoint then comes from the data alone.
        /// </summary>
        public VellabexExternalValidationViewModel(VellabexEndPointViewModel pEndPointViewModel)
        {
            EndPoint = pEndPointViewModel;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexFaceRecognitionCaptureConfigurationViewModel : VellabexImageCaptureConfigurationViewModel
    {
        [DataMember]
        public string WarnUserCannotDetectFace { get; set; }

        [DataMember]
        public bool UseExternalFaceRecognition { get; set; }

        [DataMember]
        public string AskUserAboutExternalFaceRecognitionText { get; set; }

        public VellabexFaceRecognitionCaptureConfigurationViewModel()
        {
            // Sets the inherited HelpText to empty, which the base image-capture constructor has
            // already done before this body runs.
            HelpText = string.Empty;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexFaceRecognitionFieldViewModel : VellabexImageFieldViewModel
    {
        [DataMember]
        public bool UsedExternalFaceRecognition { get; set; }

        [DataMember]
        public bool UsedFaceDetection { get; set; }

        /// <summary>
        /// Sets the two flags after the base constructor has created the empty Images list.
        /// </summary>
        public VellabexFaceRecognitionFieldViewModel(bool pUsedExternalFaceRecognition, bool pUsedFaceDetection)
        {
            UsedExternalFaceRecognition = pUsedExternalFaceRecognition;
            UsedFaceDetection = pUsedFaceDetection;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    /// <summary>
    /// Groups template fields under a title and a page number, with group-level validations that
    /// each cover several fields.
    /// </summary>
    [DataContract]
    public class VellabexFieldGroupViewModel
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public IList<VellabexTemplateFieldViewModel> TemplateFields { get; set; }

        [DataMember]
        public int Page { get; set; }

        /// <summary>
        /// Reads go through MultipleFieldsValidationConverter, which fills this list with the
        /// validations read from the data.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(MultipleFieldsValidationConverter))]
        public IList<VellabexMultipleFieldsValidationViewModel> Validation { get; set; }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexFieldMapperViewModel
    {
        [DataMember]
        public int PridefenFieldId { get; set; }

        [DataMember]
        public ExternalFieldIdViewModel ExternalFieldId { get; set; }

        /// <summary>
        /// Links a field id on this side to an ExternalFieldIdViewModel; both are stored as given.
        /// </summary>
        public VellabexFieldMapperViewModel(int pPridefenFieldId, ExternalFieldIdViewModel pExternalFieldId)
        {
            PridefenFieldId = pPridefenFieldId;
            ExternalFieldId = pExternalFieldId;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    /// <summary>
    /// The three [KnownType] entries let lists typed as this empty base hold regex, regex-pointer
    /// and external validations and read each back as its own class.
    /// </summary>
    [KnownType(typeof(VellabexValidationRegexViewModel))]
    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [KnownType(typeof(VellabexExternalValidationViewModel))]
    [DataContract]
    public class VellabexFieldValidationViewModel
    {
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexImageCaptureComboBoxViewModel : VellabexComboBoxViewModel
    {
        /// <summary>
        /// A public field rather than a property; [DataMember] works on fields too, so it
        /// serializes the same way as the properties around it.
        /// </summary>
        [DataMember]
        public IList<VellabexImageViewModel> CapturedImages;

        public VellabexImageCaptureComboBoxViewModel()
        {
            // Starts empty, so images can be added at once on a constructed instance.
            CapturedImages = new List<VellabexImageViewModel>();
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexImageCaptureConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        [DataMember]
        public string HelpText { get; set; }

        [DataMember]
        public bool AutoFocus { get; set; }

        [DataMember]
        public bool Flash { get; set; }

        [DataMember]
        public ColorTypes Color { get; set; }

        /// <summary>
        /// The resolution and compression members are plain ints with no range checks here, so a
        /// zero or negative value is carried through as set.
        /// </summary>
        [DataMember]
        public int MaxHeightResolution { get; set; }

        [DataMember]
        public int MaxWidthResolution { get; set; }

        [DataMember]
        public int Compression { get; set; }

        public VellabexImageCaptureConfigurationViewModel()
        {
            // HelpText starts empty rather than null, and the face-recognition subclass inherits
            // this through its own constructor.
            HelpText = string.Empty;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [KnownType(typeof(VellabexFaceRecognitionFieldViewModel))]
    public class VellabexImageFieldViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexImageViewModel> Images { get; set; }

        public VellabexImageFieldViewModel()
        {
            // Images starts as an empty list on constructed instances, and both known subclasses
            // get it because their constructors run this one first.
            Images = new List<VellabexImageViewModel>();
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexImageFraudFieldViewModel : VellabexImageFieldViewModel
    {
        [DataMember]
        public string WarningMessage { get; set; }

        [DataMember]
        public bool Warned { get; set; }

        public VellabexImageFraudFieldViewModel(string pWarningMessage)
        {
            // Only the warning text is set; Warned stays false until a caller or the data sets it.
            WarningMessage = pWarningMessage;
        }
    }
}

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexImageViewModel
    {
        /// <summary>
        /// Both DataContractSerializer and Json.NET write byte arrays as base64 text, so 3000 image
        /// bytes travel as 4000 characters.
        /// </summary>
        [DataMember]
        public byte[] Image { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string MimeType { get; set; }
    }
}
