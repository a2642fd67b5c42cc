// Stand-in for the app's backend: e-form definitions (as kept in the seed and as sent to the
// client) and the checks run on a received submission.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace PrideFen.Server
{
    public static class EForms
    {
        public const string ViewModels = "Pridefen.Mobile.Business.ViewModels.Versions.";

        /// <summary>
        /// Where each server class named by a "__type" lives, so the seed can give the bare class
        /// name and the wire gets the WCF form "Class:#Namespace".
        /// </summary>
        private static readonly Dictionary<string, string> TypeNamespaces = new Dictionary<string, string>
        {
            { "VellabexValidationRegexViewModel", "_123.Operations.EForm" },
            { "VellabexValidationRegexPointerViewModel", "_123.Operations.EForm" },
            { "VellabexExternalValidationViewModel", "_123.Operations.EForm" },
            { "VellabexMultipleFieldsLogicalValidationViewModel", "_123.Operations.EForm" },
            { "VellabexMultipleFieldsExternalValidationViewModel", "_123.Operations.EForm" },
            { "VellabexMultipleFieldsPopulateExternalValidationViewModel", "_123.Operations.EForm" },
            { "VellabexBarCodeConfigurationViewModel", "_123.Operations.EForm" },
            { "VellabexImageCaptureConfigurationViewModel", "_123.Operations.EForm" },
            { "VellabexSignatureConfigurationViewModel", "_123.Operations.EForm" },
            { "VellabexFaceRecognitionCaptureConfigurationViewModel", "_123.Operations.EForm" },
            { "VellabexShortcutViewModel", "_123.Operations.EForm" },
            { "VellabexShortcutMrzViewModel", "_123.Operations.EForm" },
            { "ValidationTriggerEventViewModel", "_123.Operations.EForm" },
            { "VellabexOnlineSubmissionViewModel", "_140.Operations.EForm.Fidelity" },
            { "PageChangeEventViewModel", "_140.Operations.EForm.Fidelity" },
            { "VellabexFingerprintConfigurationViewModel", "_130.Operations.EForm.Fingerprint" },
            { "VellabexKojakFingerprintConfigurationViewModel", "_130.Operations.EForm.Fingerprint" },
            { "VellabexMorphoFingerprintConfigurationViewModel", "_130.Operations.EForm.Fingerprint" },
            { "VellabexColumbosFingerprintConfigurationViewModel", "_131.Operations.EForm.Finferprint" },
            { "VellabexOpMobileChangeDocumentWorkflowViewModel", "_123.Operations.OnDocuments" },
            { "VellabexOpMobileViewDocumentViewModel", "_124.Operations.OnDocuments" }
        };

        public static string TypeName(string pClass)
        {
            if (pClass == null || pClass.Contains(":#"))
            {
                return pClass;
            }
            string ns;
            return TypeNamespaces.TryGetValue(pClass, out ns) ? pClass + ":#" + ViewModels + ns : pClass;
        }

        /// <summary>
        /// Fills in what the client needs to find in every definition (arrays that are never null,
        /// the value list under both its names, pages numbered by position) and gives every
        /// "__type" its full name, written first.
        /// </summary>
        public static void Normalize(JObject pForm)
        {
            Default(pForm, "Description", "");
            Default(pForm, "DocumentId", "");
            Default(pForm, "SubmissionEnabled", true);
            Default(pForm, "EnableSaltMAC", false);
            Default(pForm, "EnableSaltSteganography", false);
            Default(pForm, "EnableEncryptionFile", false);
            Default(pForm, "Validations", new JArray());
            Default(pForm, "FieldGroups", new JArray());
            int page = 0;
            foreach (JObject group in ((JArray)pForm["FieldGroups"]).OfType<JObject>())
            {
                Default(group, "ID", "g" + page.ToString(CultureInfo.InvariantCulture));
                Default(group, "Page", page);
                Default(group, "Title", "");
                Default(group, "TemplateFields", new JArray());
                foreach (JObject field in ((JArray)group["TemplateFields"]).OfType<JObject>())
                {
                    NormalizeField(field);
                }
                page++;
            }
            QualifyTypes(pForm);
        }

        private static void NormalizeField(JObject pField)
        {
            Default(pField, "Title", "");
            Default(pField, "Hidden", false);
            Default(pField, "ReadOnly", false);
            Default(pField, "DefaultValue", "");
            Default(pField, "Keyword", "");
            Default(pField, "Placeholder", "");
            Default(pField, "Mandatory", false);
            Default(pField, "MinNumber", 0);
            Default(pField, "MaxNumber", 1);
            Default(pField, "FieldType", 3);
            Default(pField, "FieldSource", 1);
            Default(pField, "UseInLog", false);
            Default(pField, "ExternalApp", null);
            Default(pField, "ValidationRegex", new JArray());
            Default(pField, "Images", new JArray());
            JToken values = pField["Values"] ?? pField["Value"] ?? new JArray();
            pField["Values"] = values.DeepClone();
            pField["Value"] = values.DeepClone();
        }

        private static void Default(JObject pObject, string pName, JToken pValue)
        {
            if (pObject[pName] == null || (pObject[pName].Type == JTokenType.Null && pValue != null && pValue.Type == JTokenType.Array))
            {
                pObject[pName] = pValue ?? JValue.CreateNull();
            }
        }

        private static void QualifyTypes(JToken pToken)
        {
            var obj = pToken as JObject;
            if (obj != null)
            {
                var type = obj.Property("__type");
                if (type != null)
                {
                    string name = TypeName((string)type.Value);
                    type.Remove();
                    obj.AddFirst(new JProperty("__type", name));
                }
            }
            var container = pToken as JContainer;
            if (container != null)
            {
                foreach (var child in container.Children().ToList())
                {
                    QualifyTypes(child is JProperty ? ((JProperty)child).Value : child);
                }
            }
        }

        /// <summary>
        /// The definition as sent to the client: its own endpoint, and every "~/x" of the seed made
        /// into a URL of this server ("png:#rrggbb" into a generated image).
        /// </summary>
        public static JObject ForClient(HttpContext pContext, JObject pForm)
        {
            var form = (JObject)pForm.DeepClone();
            form.Remove("Order");
            form.Remove("IconColor");
            Expand(pContext, form);
            form["ConcreteOperationEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/EForm/" + Uri.EscapeDataString((string)form["ID"]) + "/Submit"));
            return form;
        }

        public static void Expand(HttpContext pContext, JToken pToken)
        {
            foreach (var value in AllTokens(pToken).OfType<JValue>().Where(v => v.Type == JTokenType.String).ToList())
            {
                string text = (string)value.Value;
                if (text.StartsWith("~/", StringComparison.Ordinal))
                {
                    value.Value = Wire.Service(pContext, text.Substring(1));
                }
                else if (text.StartsWith("png:#", StringComparison.Ordinal))
                {
                    value.Value = Convert.ToBase64String(Png.Solid(96, text.Substring(4)));
                }
            }
        }

        public static IEnumerable<JToken> AllTokens(JToken pToken)
        {
            var container = pToken as JContainer;
            return container != null ? container.DescendantsAndSelf() : new[] { pToken };
        }

        public static IEnumerable<JObject> Fields(JObject pForm)
        {
            return ((JArray)pForm["FieldGroups"]).OfType<JObject>()
                    .SelectMany(g => ((JArray)g["TemplateFields"]).OfType<JObject>());
        }

        public static string FieldKey(JObject pField)
        {
            string keyword = (string)pField["Keyword"];
            return string.IsNullOrEmpty(keyword) ? ((int)pField["TemplateFieldID"]).ToString(CultureInfo.InvariantCulture) : keyword;
        }

        private static bool IsCapture(JObject pField)
        {
            int source = (int)pField["FieldSource"];
            return source == 3 || source == 6 || source == 8 || source == 10 || source == 99;
        }

        /// <summary>
        /// Reads the uploaded zip and decides the submission's state: 2 valid, or the first
        /// failed check (3 a mandatory field empty, 4 a value against its regex, 5 two fields
        /// against their rule, 6 no readable DATA.json). An encrypted zip stays 1 (processing):
        /// this server holds no private key.
        /// </summary>
        public static void Evaluate(ServerState pState, SubmissionRecord pRecord, byte[] pZip, JObject pForm)
        {
            if (pRecord.Encrypted)
            {
                Decide(pState, pRecord, 1, null);
                return;
            }
            JToken data = null;
            var attachments = new List<string>();
            try
            {
                using (var archive = new ZipArchive(new MemoryStream(pZip), ZipArchiveMode.Read))
                {
                    foreach (var entry in archive.Entries)
                    {
                        string name = Path.GetFileName(entry.FullName);
                        if (string.Equals(name, "DATA.json", StringComparison.OrdinalIgnoreCase))
                        {
                            using (var reader = new StreamReader(entry.Open(), Encoding.UTF8))
                            {
                                data = Wire.Parse(reader.ReadToEnd());
                            }
                        }
                        else if (name.Length > 0 && !string.Equals(name, "ERROS.TXT", StringComparison.OrdinalIgnoreCase))
                        {
                            attachments.Add(name);
                        }
                    }
                }
            }
            catch (Exception e) when (e is InvalidDataException || e is Newtonsoft.Json.JsonException)
            {
                data = null;
            }
            if (data == null)
            {
                Decide(pState, pRecord, 6, "no readable DATA.json in the zip");
                return;
            }
            Dictionary<int, List<string>> byId;
            Dictionary<string, List<string>> byKeyword;
            ReadValues(data, out byId, out byKeyword);
            var valuesById = new Dictionary<int, List<string>>();
            foreach (JObject field in Fields(pForm))
            {
                int id = (int)field["TemplateFieldID"];
                List<string> values;
                if (!byId.TryGetValue(id, out values) && !byKeyword.TryGetValue(FieldKey(field), out values))
                {
                    values = new List<string>();
                }
                if (values.Count == 0 && IsCapture(field))
                {
                    values = attachments.Where(a => Regex.Split(Path.GetFileNameWithoutExtension(a), "[^A-Za-z0-9]+")
                            .Contains(id.ToString(CultureInfo.InvariantCulture))).ToList();
                }
                valuesById[id] = values;
                pRecord.Fields[FieldKey(field)] = values;
            }
            string reason = CheckMandatory(pForm, valuesById);
            if (reason != null)
            {
                Decide(pState, pRecord, 3, reason);
                return;
            }
            reason = CheckRegex(pForm, valuesById);
            if (reason != null)
            {
                Decide(pState, pRecord, 4, reason);
                return;
            }
            reason = CheckLogic(pForm, valuesById);
            if (reason != null)
            {
                Decide(pState, pRecord, 5, reason);
                return;
            }
            Decide(pState, pRecord, 2, null);
        }

        private static void Decide(ServerState pState, SubmissionRecord pRecord, int pNewState, string pDetail)
        {
            pRecord.State = pNewState;
            pRecord.Reason = pDetail == null ? pState.StateName(pNewState) : pState.StateName(pNewState) + ": " + pDetail;
        }

        /// <summary>
        /// Field values from the submission JSON, whatever its exact shape: every object that
        /// names a field (TemplateFieldID, Keyword or Name) and carries Values (or Value), plus the
        /// names of its captured images. A flat object of name/value pairs is read as keyword →
        /// value.
        /// </summary>
        private static void ReadValues(JToken pData, out Dictionary<int, List<string>> pById, out Dictionary<string, List<string>> pByKeyword)
        {
            pById = new Dictionary<int, List<string>>();
            pByKeyword = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (JObject obj in AllTokens(pData).OfType<JObject>())
            {
                JToken values = Wire.Member(obj, "Values", "Value");
                if (values == null || values is JObject)
                {
                    continue;
                }
                List<string> list = Wire.Strings(values).Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
                // A picture field names its files under Images, and often under Values too: each is kept once.
                var images = Wire.Member(obj, "Images") as JArray;
                if (images != null)
                {
                    list.AddRange(images.OfType<JValue>().Select(i => Wire.Str(i)).Where(i => !string.IsNullOrWhiteSpace(i) && !list.Contains(i)).ToList());
                }
                int id;
                string idText = Wire.Str(Wire.Member(obj, "TemplateFieldID", "TemplateFieldId", "FieldId"));
                if (idText != null && int.TryParse(idText, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    if (!pById.ContainsKey(id) || pById[id].Count == 0)
                    {
                        pById[id] = list;
                    }
                }
                string keyword = Wire.Str(Wire.Member(obj, "Keyword", "Name"));
                if (!string.IsNullOrEmpty(keyword) && (!pByKeyword.ContainsKey(keyword) || pByKeyword[keyword].Count == 0))
                {
                    pByKeyword[keyword] = list;
                }
            }
            var root = pData as JObject;
            if (pById.Count == 0 && pByKeyword.Count == 0 && root != null)
            {
                foreach (var property in root.Properties())
                {
                    if (property.Value is JValue || property.Value is JArray)
                    {
                        pByKeyword[property.Name] = Wire.Strings(property.Value).Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
                    }
                }
            }
        }

        private static string CheckMandatory(JObject pForm, Dictionary<int, List<string>> pValues)
        {
            foreach (JObject field in Fields(pForm))
            {
                if ((bool)field["Mandatory"] && !(bool)field["Hidden"] && pValues[(int)field["TemplateFieldID"]].Count == 0)
                {
                    return (string)field["Title"];
                }
            }
            return null;
        }

        private static string CheckRegex(JObject pForm, Dictionary<int, List<string>> pValues)
        {
            foreach (JObject field in Fields(pForm))
            {
                var rules = ((JArray)field["ValidationRegex"]).OfType<JObject>()
                        .Where(r => ((string)r["__type"] ?? "").StartsWith("VellabexValidationRegexViewModel", StringComparison.Ordinal));
                foreach (JObject rule in rules)
                {
                    foreach (string value in pValues[(int)field["TemplateFieldID"]])
                    {
                        if (!Matches((string)rule["Regex"], value))
                        {
                            return (string)field["Title"] + " (" + (string)rule["Message"] + ")";
                        }
                    }
                }
                // A combo value may point a regex at another field: it applies when chosen.
                var combos = field["ComboValues"] as JArray;
                if (combos == null)
                {
                    continue;
                }
                foreach (string chosen in pValues[(int)field["TemplateFieldID"]])
                {
                    var option = combos.OfType<JObject>().FirstOrDefault(c => (string)c["Value"] == chosen || Wire.Str(c["ValueID"]) == chosen);
                    var pointers = option == null ? null : option["FieldValidationPointer"] as JArray;
                    if (pointers == null)
                    {
                        continue;
                    }
                    foreach (JObject pointer in pointers.OfType<JObject>())
                    {
                        List<string> target;
                        if (!pValues.TryGetValue((int)pointer["TemplateFieldID"], out target))
                        {
                            continue;
                        }
                        foreach (string value in target)
                        {
                            if (!Matches((string)pointer["Regex"], value))
                            {
                                return (string)pointer["Message"];
                            }
                        }
                    }
                }
            }
            return null;
        }

        private static string CheckLogic(JObject pForm, Dictionary<int, List<string>> pValues)
        {
            var rules = ((JArray)pForm["Validations"]).OfType<JObject>()
                    .Where(r => ((string)r["__type"] ?? "").StartsWith("VellabexMultipleFieldsLogicalValidationViewModel", StringComparison.Ordinal));
            foreach (JObject rule in rules)
            {
                List<string> first;
                List<string> second;
                if (!pValues.TryGetValue((int)rule["ID1"], out first) || !pValues.TryGetValue((int)rule["ID2"], out second)
                        || first.Count == 0 || second.Count == 0)
                {
                    continue;
                }
                if (!Compare(first[0], second[0], (int)rule["Operation"]))
                {
                    return (string)rule["Message"];
                }
            }
            return null;
        }

        public static bool Matches(string pRegex, string pValue)
        {
            if (string.IsNullOrEmpty(pRegex) || string.IsNullOrEmpty(pValue))
            {
                return true;
            }
            try
            {
                return Regex.IsMatch(pValue, pRegex, RegexOptions.None, TimeSpan.FromSeconds(1));
            }
            catch (ArgumentException)
            {
                return true;
            }
        }

        private static readonly string[] OperationNames = { "None", "Equal", "NotEqual", "Bigger", "Smaller", "BiggerEqual", "SmallerEqual" };

        public static int Operation(JToken pToken)
        {
            string text = Wire.Str(pToken) ?? "";
            int number;
            if (int.TryParse(text, out number))
            {
                return number;
            }
            return Math.Max(0, Array.FindIndex(OperationNames, n => string.Equals(n, text, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// a (op) b, with ValidationOperations numbering (1 Equal … 6 SmallerEqual): as numbers
        /// when both are numbers, as dates when both are dates, else as text.
        /// </summary>
        public static bool Compare(string pFirst, string pSecond, int pOperation)
        {
            int order;
            decimal firstNumber;
            decimal secondNumber;
            DateTime? firstDate = Wire.Date(pFirst);
            DateTime? secondDate = Wire.Date(pSecond);
            if (decimal.TryParse(pFirst, NumberStyles.Number, CultureInfo.InvariantCulture, out firstNumber)
                    && decimal.TryParse(pSecond, NumberStyles.Number, CultureInfo.InvariantCulture, out secondNumber))
            {
                order = firstNumber.CompareTo(secondNumber);
            }
            else if (firstDate.HasValue && secondDate.HasValue)
            {
                order = firstDate.Value.CompareTo(secondDate.Value);
            }
            else
            {
                order = string.Compare(pFirst.Trim(), pSecond.Trim(), StringComparison.OrdinalIgnoreCase);
            }
            switch (pOperation)
            {
                case 1: return order == 0;
                case 2: return order != 0;
                case 3: return order > 0;
                case 4: return order < 0;
                case 5: return order >= 0;
                case 6: return order <= 0;
                default: return true;
            }
        }
    }
}
