/*
 * Converts form data between its in-memory and Json.NET forms, and copies whole form definitions.
 * SmsConnectionsJsonConverter writes a string-keyed dictionary of SMSNotification lists as a JSON
 * array of Key/Value objects and rebuilds the dictionary from that array. EForm holds a form
 * definition whose Clone copies field groups and templates and drops validations flagged
 * CreatedInApp. Images and the endpoint are shared by reference, and FieldsWithErrors is not
 * copied, so the clone keeps its empty initial map. GroupFormState pairs a State with a message.
 */
using System;
using System.Collections.Generic;
using PrideFen.Core.Models.EForms.FieldGroups;
using LocalizationConstants;
using PrideFen.Core.ViewModels;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Forms.FormInputs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PrideFen.Core.Models.EForms.Validations;

namespace PrideFen.Core.Models.EForms
{
	[Preserve(AllMembers = true)]
	public class SmsConnectionsJsonConverter : JsonConverter
	{
		public SmsConnectionsJsonConverter()
		{
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// The token is built for every value but written only in the non-dictionary branch.
			JToken t = JToken.FromObject(value);

			// Values other than the dictionary are written unchanged; the dictionary, which the
			// token form renders as an object, gets the per-entry array output below.
			if (!(value is Dictionary<string, List<SMSNotification>>))
			{
				t.WriteTo(writer);
			}
			else
			{
				Dictionary<string, List<SMSNotification>> dict = value as Dictionary<string, List<SMSNotification>>;
				writer.WriteStartArray();

				// Each entry becomes its own array element, so {"a":[n1]} is written as
				// [{"Key":"a","Value":[n1]}]; JsonConvert.SerializeObject uses default settings,
				// not the serializer passed in.
				foreach (var item in dict)
				{
					var kvp = new KeyValuePair<string, List<SMSNotification>>(item.Key, item.Value);
					writer.WriteRawValue(JsonConvert.SerializeObject(kvp));
				}
				writer.WriteEndArray();
			}
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// Load the JSON for the Result into a JArray
			JArray jo = null;
			// Input that is not a JSON array makes JArray.Load throw; the exception is swallowed
			// and the method returns null.
			try
			{
				jo = JArray.Load(reader);
			}
			catch (Exception)
			{

			}
			Dictionary<string, List<SMSNotification>> result = null;
			// An empty array also yields null rather than an empty dictionary.
			if (jo != null && jo.HasValues)
			{
				result = new Dictionary<string, List<SMSNotification>>();
				foreach (JToken segment in jo)
				{
					var keyValuePair = segment.ToObject<KeyValuePair<string, List<SMSNotification>>>();
					// Dictionary.Add throws if two elements share a key.
					result.Add(keyValuePair.Key, keyValuePair.Value); 
				}
			}

			return result;
		}

		public override bool CanConvert(Type objectType)
		{
			// Every type counts as convertible, so WriteJson's type check alone decides which path
			// a value takes.
			return true;
		}
	}


	[Preserve(AllMembers = true)]
	public class SMSNotification
	{
		public const string ConnectionNoWifi = "connection_no_wifi";
		public const string ConnectionNoMobile = "connection_no_mobile";
		public const string ConnectionTimedOut = "connection_timedout";
		public const string ConnectionAllways = "always";

		public string DestinationAddress { get; set; }

		public string ServiceCenterAddress { get; set; }

		public string Text { get; set; }

		public bool SentNotification { get; set; }

		public bool DeliveryNotification { get; set; }

		public bool WasNotified { get; set; }

		public DateTime? DateNotified { get; set; }

		public SMSNotification()
		{
		}
	}


	[Preserve(AllMembers = true)]
	public class EForm
	{
		/// <summary>
		/// Plain fields and properties are serialized under their own names; only FormTemplateImage
		/// is renamed.
		/// </summary>
		public string ID;
		public string Name;
		public string Description;
		public string IconURL;
		public string ProcessId;
		public string DocumentId;
		public List<FieldGroup> FieldGroups;
		public List<ValidationConfiguration> Validations;

		public bool SubmissionEnabled = true;
		public DateTime StartTime;

		public Image AcceptanceTerms;

		[JsonProperty("FormTemplate")]
		public Image FormTemplateImage;

		public Dictionary<string, Dictionary<string, int>> FieldsWithErrors = new Dictionary<string, Dictionary<string, int>>();
		public bool Clear;

		public EndPoint ConcreteOperationEndPoint;

		public bool EnableSaltMAC { get; set; }

		public bool EnableSaltSteganography { get; set; }

		public string SaltMAC { get; set; }

		public string SaltSteganography { get; set; }

		public string EncryptionFilePublicKey { get; set; }

		public bool EnableEncryptionFile { get; set; }
		/// <summary>
		/// Clone this instance.
		/// </summary>
		public EForm Clone()
		{
			// Validations and field templates are filtered copies, while other reference members
			// point to the same objects as the source.
			var result = new EForm
			{
				ID = ID,
				DocumentId = DocumentId,
				Name = Name,
				Description = Description,
				IconURL = IconURL,
				ProcessId = ProcessId,
				FieldGroups = Clone(FieldGroups),
				StartTime = StartTime,
				AcceptanceTerms = AcceptanceTerms,
				FormTemplateImage = FormTemplateImage,
				Validations = Clone(Validations),
				Clear = Clear,
				ConcreteOperationEndPoint = ConcreteOperationEndPoint,
				EnableSaltMAC = EnableSaltMAC,
				EnableSaltSteganography = EnableSaltSteganography,
				SaltMAC = SaltMAC,
				SaltSteganography = SaltSteganography,
				EncryptionFilePublicKey = EncryptionFilePublicKey,
				EnableEncryptionFile = EnableEncryptionFile,
				SubmissionEnabled = SubmissionEnabled
			};

			return result;
		}

		/// <summary>
		/// Drops entries flagged CreatedInApp and keeps the remaining instances without copying
		/// them.
		/// </summary>
		private List<VellabexMultipleFieldLogicValidationConfiguration> Clone(List<VellabexMultipleFieldLogicValidationConfiguration> validation)
		{
			if (validation == null)
				return null;

			var result = new List<VellabexMultipleFieldLogicValidationConfiguration>();

			foreach (var item in validation)
			{
				if (!item.CreatedInApp)
					result.Add(item);
			}

			return result;
		}

		/// <summary>
		/// Each group is rebuilt with only ID, Page, Title and copied TemplateFields; other
		/// FieldGroup members keep their defaults.
		/// </summary>
		private List<FieldGroup> Clone(List<FieldGroup> fieldGroups)
		{
			if (fieldGroups == null)
				return null;

			var result = new List<FieldGroup>();

			foreach (var item in fieldGroups)
			{
				var fieldGroup = new FieldGroup();
				fieldGroup.ID = item.ID;
				fieldGroup.Page = item.Page;
				fieldGroup.Title = item.Title;
				fieldGroup.TemplateFields = Clone(item.TemplateFields);

				result.Add(fieldGroup);
			}

			return result;
		}

		/// <summary>
		/// Returns copies of the templates without app-created validation regexes; the source form
		/// keeps them.
		/// </summary>
		private List<FieldTemplate> Clone(List<FieldTemplate> FieldTemplates)
		{
			if (FieldTemplates == null)
				return null;

			var result = new List<FieldTemplate>();

			foreach (var item in FieldTemplates)
			{
				// A JSON round trip that uses the runtime type copies subclass members too, and
				// ValidationRegex is replaced right after.
				var copy = (FieldTemplate)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(item), item.GetType());
				// A null ValidationRegex or OriginalAffectedFieldListForRollback on the source
				// template throws here.
				copy.ValidationRegex = item.ValidationRegex.FindAll(v => !v.CreatedInApp);
				// The copy gets a new list that holds the same VellabexAffectedField objects.
				copy.OriginalAffectedFieldListForRollback = new List<VellabexAffectedField>(item.OriginalAffectedFieldListForRollback);
				result.Add(copy);
			}

			return result;
		}

		private List<ValidationConfiguration> Clone(List<ValidationConfiguration> validation)
		{
			if (validation == null)
				return null;

			var result = new List<ValidationConfiguration>();

			foreach (var item in validation)
			{
				// The kept configurations are the source instances, so changing one also changes
				// the source form.
				if (!item.CreatedInApp)
					result.Add(item);
			}

			return result;
		}
	}

	[Preserve(AllMembers = true)]
	public class GroupFormState
	{
		public State State;
		public string Message;

		public InputTemplate FirstTemplateWithError;

		public GroupFormState()
		{ }

		/// <summary>
		/// The parameterless constructor leaves State at its default and Message null.
		/// </summary>
		public GroupFormState(State state, string message)
		{
			State = state;
			Message = message;
		}
	}
}
