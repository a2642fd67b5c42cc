using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.EForms.Validations;

namespace PrideFen.Core.Models.EForms
{
    /// <summary>
    /// Reads and writes the polymorphic configurations and validations of a form. The server marks
    /// each object with "__type" ("ClassName:#Namespace"); the class name part picks the client
    /// class. Writing keeps the object's __type, or stamps the server name of its class when it
    /// has none, so that the JSON reads back into the same class.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ConfigurationJsonConverter : JsonConverter
    {
        private const string TypeField = "__type";
        private const string Ns123 = "Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm";
        private const string Ns130 = "Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint";
        private const string Ns131 = "Pridefen.Mobile.Business.ViewModels.Versions._131.Operations.EForm.Finferprint";
        private const string Ns140 = "Pridefen.Mobile.Business.ViewModels.Versions._140.Operations.EForm.Fidelity";

        /// <summary>
        /// Server class name, its namespace and the client class it is read into.
        /// </summary>
        private static readonly List<Tuple<string, string, Type>> KnownTypes = new List<Tuple<string, string, Type>>
        {
            Tuple.Create("VellabexImageCaptureConfigurationViewModel", Ns123, typeof(ImageCaptureConfiguration)),
            Tuple.Create("VellabexFaceRecognitionCaptureConfigurationViewModel", Ns123, typeof(FaceImageCaptureConfiguration)),
            Tuple.Create("VellabexBarCodeConfigurationViewModel", Ns123, typeof(BarCodeConfiguration)),
            Tuple.Create("VellabexSignatureConfigurationViewModel", Ns123, typeof(SignatureConfiguration)),
            Tuple.Create("VellabexFingerprintConfigurationViewModel", Ns130, typeof(FingerprintReaderConfiguration)),
            Tuple.Create("VellabexKojakFingerprintConfigurationViewModel", Ns130, typeof(KojakFingerPrintReaderConfiguration)),
            Tuple.Create("VellabexMorphoFingerprintConfigurationViewModel", Ns130, typeof(MorphoFingerPrintReaderConfiguration)),
            Tuple.Create("VellabexColumbosFingerprintConfigurationViewModel", Ns131, typeof(ColumbosFingerPrintReaderConfiguration)),
            Tuple.Create("VellabexValidationRegexViewModel", Ns123, typeof(VellabexRegexFieldValidationConfiguration)),
            Tuple.Create("VellabexValidationRegexPointerViewModel", Ns123, typeof(VellabexValidationRegexPointerConfiguration)),
            Tuple.Create("VellabexExternalValidationViewModel", Ns123, typeof(VellabexExternalValidationConfiguration)),
            Tuple.Create("VellabexMultipleFieldsExternalValidationViewModel", Ns123, typeof(VellabexMultipleFieldsExternalValidationConfiguration)),
            Tuple.Create("VellabexMultipleFieldsPopulateExternalValidationViewModel", Ns123, typeof(VellabexMultipleFieldsPopulateExternalValidationConfiguration)),
            Tuple.Create("VellabexOnlineSubmissionViewModel", Ns140, typeof(VellabexOnlineSubmissionExternalValidationConfiguration)),
            Tuple.Create("VellabexMultipleFieldsLogicalValidationViewModel", Ns123, typeof(VellabexMultipleFieldLogicValidationConfiguration))
        };

        /// <summary>
        /// Set while an object is written through the serializer, so that the converter, declared
        /// on the base classes, does not take the same object again.
        /// </summary>
        [ThreadStatic]
        private static bool _writing;

        public override bool CanWrite
        {
            get { return !_writing; }
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(Configuration).IsAssignableFrom(objectType) || typeof(ValidationConfiguration).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Returns null for a null token and for a server class with no client counterpart (for
        /// example the plain base configuration), unless the requested type is itself concrete.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var token = JToken.Load(reader);
            var jObject = token as JObject;
            if (jObject == null)
            {
                return null;
            }

            var targetType = GetClientType((string)jObject[TypeField], objectType);
            if (targetType == null)
            {
                return null;
            }

            // Populate fills a new instance member by member; it does not look for a converter of
            // the instance's own type, so it does not come back here.
            var result = Activator.CreateInstance(targetType);
            using (var objectReader = jObject.CreateReader())
            {
                serializer.Populate(objectReader, result);
            }
            return result;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            JObject jObject;
            _writing = true;
            try
            {
                jObject = JObject.FromObject(value, serializer);
            }
            finally
            {
                _writing = false;
            }

            // __type goes first, where the server's serializer expects it.
            var serverType = (string)jObject[TypeField];
            if (string.IsNullOrEmpty(serverType))
            {
                serverType = GetServerType(value.GetType());
            }
            jObject.Remove(TypeField);

            var result = new JObject();
            if (!string.IsNullOrEmpty(serverType))
            {
                result.Add(TypeField, serverType);
            }
            foreach (var property in jObject.Properties().ToList())
            {
                property.Remove();
                result.Add(property);
            }
            result.WriteTo(writer);
        }

        /// <summary>
        /// "VellabexValidationRegexViewModel:#Some.Namespace" gives VellabexValidationRegexViewModel.
        /// </summary>
        private static string GetClassName(string pServerType)
        {
            if (string.IsNullOrEmpty(pServerType))
            {
                return string.Empty;
            }
            var index = pServerType.IndexOf(':');
            return (index >= 0 ? pServerType.Substring(0, index) : pServerType).Trim();
        }

        private static Type GetClientType(string pServerType, Type pObjectType)
        {
            var className = GetClassName(pServerType);
            var known = KnownTypes.FirstOrDefault(k => k.Item1 == className);
            if (known != null && pObjectType.IsAssignableFrom(known.Item3))
            {
                return known.Item3;
            }

            // An unknown or missing __type can still be read when the caller asks for a concrete
            // class.
            if (!pObjectType.IsAbstract && !pObjectType.IsInterface)
            {
                return pObjectType;
            }
            return null;
        }

        private static string GetServerType(Type pClientType)
        {
            var known = KnownTypes.FirstOrDefault(k => k.Item3 == pClientType);
            return known == null ? null : $"{known.Item1}:#{known.Item2}";
        }
    }
}
