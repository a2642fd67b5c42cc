// Stand-in for the app's backend: external validations. Each endpoint Validation/{rule} applies a
// rule kept in the seed (validations.json) to the values the app sends:
//   regex   {Field, Pattern, Message}                 every value must match
//   lookup  {Field, Table, Message, OkMessage}        the value must be a key of the table; its
//                                                     row fills the fields to populate
//   compare {Fields: [a, b], Operation, Message}      a (op) b, as numbers, dates or text
//   unique  {Field, Message, OkMessage, ReferenceField, ReferencePrefix}
//                                                     the value must not be in a stored,
//                                                     not-rejected submission; gives a reference
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace PrideFen.Server
{
    public partial class Handlers
    {
        private const int NoGo = 0;
        private const int OkToContinue = 2;

        /// <summary>
        /// C16, C17 and C18: POST Validation/{rule} with {FieldsToValidate | FieldsToValidateData:
        /// [{Name, Values}], FieldsToPopulate | FieldsToPopulateData: [{Name}], ..} →
        /// DataFieldValidationResult.
        /// </summary>
        public async Task Validate(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            JToken body = await Body(pContext);
            if (body == null)
            {
                return;
            }
            string ruleId = Wire.Route(pContext, "rule");
            var values = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            var toValidate = Wire.Find(body, "FieldsToValidate", "FieldsToValidateData") as JArray ?? new JArray();
            foreach (JObject field in toValidate.OfType<JObject>())
            {
                string name = Wire.Str(Wire.Member(field, "Name"));
                if (name != null)
                {
                    values[name] = Wire.Strings(Wire.Member(field, "Values", "Value")).Select(v => v.Trim()).ToList();
                }
            }
            var toPopulate = (Wire.Find(body, "FieldsToPopulate", "FieldsToPopulateData") as JArray ?? new JArray())
                    .OfType<JObject>().Select(f => Wire.Str(Wire.Member(f, "Name"))).Where(n => n != null).ToList();
            JObject result;
            lock (State.Gate)
            {
                var rule = State.Validations[ruleId] as JObject;
                result = rule == null ? null : Apply(rule, values, toPopulate);
            }
            if (result == null)
            {
                await Wire.Error(pContext, 404, "There is no such validation.");
                return;
            }
            Console.WriteLine("[server] validation " + ruleId + " for " + user.UserName + ": result " + (int)result["Result"]);
            await Wire.Send(pContext, result);
        }

        private static JObject ValidationResult(int pResult, string pMessage)
        {
            return new JObject
            {
                ["Result"] = pResult,
                ["Message"] = pMessage ?? "",
                ["ErrorMessage"] = pResult == NoGo ? pMessage ?? "" : "",
                ["PopulatedFields"] = new JArray(),
                ["PopulatedComboBoxes"] = new JArray(),
                ["AffectedFields"] = new JArray()
            };
        }

        /// <summary>
        /// The values sent for the rule's field: by its name, else (a single-field call) the only
        /// field sent.
        /// </summary>
        private static List<string> ValuesOf(Dictionary<string, List<string>> pValues, string pName)
        {
            List<string> found;
            if (pName != null && pValues.TryGetValue(pName, out found))
            {
                return found;
            }
            return pValues.Count == 1 ? pValues.Values.First() : new List<string>();
        }

        private JObject Apply(JObject pRule, Dictionary<string, List<string>> pValues, List<string> pPopulate)
        {
            string kind = (string)pRule["Kind"];
            string message = (string)pRule["Message"];
            string field = (string)pRule["Field"];
            switch (kind)
            {
                case "regex":
                {
                    List<string> values = ValuesOf(pValues, field).Where(v => v.Length > 0).ToList();
                    bool ok = values.All(v => EForms.Matches((string)pRule["Pattern"], v));
                    return ValidationResult(ok ? OkToContinue : NoGo, ok ? "" : message);
                }
                case "lookup":
                {
                    string key = ValuesOf(pValues, field).FirstOrDefault() ?? "";
                    var row = ((JObject)pRule["Table"]).Properties()
                            .FirstOrDefault(p => string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase));
                    if (row == null)
                    {
                        return ValidationResult(NoGo, message);
                    }
                    JObject result = ValidationResult(OkToContinue, (string)pRule["OkMessage"] ?? "");
                    foreach (var column in ((JObject)row.Value).Properties())
                    {
                        if (pPopulate.Count == 0 || pPopulate.Contains(column.Name, StringComparer.OrdinalIgnoreCase))
                        {
                            ((JArray)result["PopulatedFields"]).Add(new JObject { ["Name"] = column.Name, ["Values"] = new JArray((string)column.Value) });
                        }
                    }
                    return result;
                }
                case "compare":
                {
                    var names = Wire.Strings(pRule["Fields"]);
                    string first = names.Count > 0 ? ValuesOf(pValues, names[0]).FirstOrDefault() : null;
                    string second = names.Count > 1 && pValues.ContainsKey(names[1]) ? pValues[names[1]].FirstOrDefault() : null;
                    if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                    {
                        return ValidationResult(OkToContinue, "");
                    }
                    bool ok = EForms.Compare(first, second, EForms.Operation(pRule["Operation"]));
                    return ValidationResult(ok ? OkToContinue : NoGo, ok ? (string)pRule["OkMessage"] ?? "" : message);
                }
                case "unique":
                {
                    string value = ValuesOf(pValues, field).FirstOrDefault() ?? "";
                    bool taken = value.Length > 0 && State.Submissions.Any(s => s.State <= 2 && s.Fields.ContainsKey(field)
                            && s.Fields[field].Any(v => string.Equals(v.Trim(), value, StringComparison.OrdinalIgnoreCase)));
                    if (taken)
                    {
                        return ValidationResult(NoGo, message);
                    }
                    JObject result = ValidationResult(OkToContinue, (string)pRule["OkMessage"]);
                    string referenceField = (string)pRule["ReferenceField"];
                    if (!string.IsNullOrEmpty(referenceField) && (pPopulate.Count == 0 || pPopulate.Contains(referenceField, StringComparer.OrdinalIgnoreCase)))
                    {
                        int next = State.Submissions.Count(s => s.Fields.ContainsKey(field)) + 1;
                        string reference = (string)pRule["ReferencePrefix"] + next.ToString("D6", CultureInfo.InvariantCulture);
                        ((JArray)result["PopulatedFields"]).Add(new JObject { ["Name"] = referenceField, ["Values"] = new JArray(reference) });
                    }
                    return result;
                }
                default:
                    return ValidationResult(NoGo, "Unknown validation kind '" + kind + "'.");
            }
        }
    }
}
