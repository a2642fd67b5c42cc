/*
 * Converts the child-operation list of Operation between JSON and view models. Reading loads the
 * array and builds each element as a workflow-change or view-document model, chosen by a substring
 * of its "__type". Writing serializes the list, finds each element's model by Id and puts back a
 * fixed "__type" string. Each written string contains the name that reading tests for, so a round
 * trip rebuilds the same classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments;
using VellabexOpMobileChangeDocumentWorkflowViewModel = Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments.VellabexOpMobileChangeDocumentWorkflowViewModel;
using VellabexOpMobileViewDocumentViewModel = Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel;

namespace PrideFen.Core.Models
{
    /// <summary>
    /// Turns a JSON array of operations into VellabexOperationViewModel instances, choosing the concrete
    /// type from each element's "__type" field.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class OperationJsonConverter : JsonConverter
    {
        /// <summary>
        /// Returns a list holding only the elements it could match; anything else is dropped.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JArray jarray = null;
            // If the token at the reader is not a valid array, the exception is swallowed and the
            // method returns null.
            try
            {
                jarray = JArray.Load(reader);
            }
            catch (Exception)
            {
                // Ignore
            }
            List<VellabexOperationViewModel> result = null;

            // An empty array also yields null, not an empty list.
            if (jarray != null && jarray.HasValues)
            {
                result = new List<VellabexOperationViewModel>();
                foreach (JToken element in jarray.Children())
                {
                    if (element != null)
                    {
                        // Elements that are not JSON objects, such as numbers or nested arrays,
                        // are skipped.
                        var jobject = element as JObject;
                        if (jobject != null)
                        {
                            // A missing "__type" becomes "", which matches neither test, so the
                            // element is skipped.
                            var type = GetField("__type", jobject);
                            // Contains matches a substring, so the full "Name:#Namespace" form is
                            // accepted. The workflow-change test runs first.
                            if (type.Contains("VellabexOpMobileChangeDocumentWorkflowViewModel"))
                            {
                                // ToObject makes the target class from the alias above, whatever
                                // namespace the "__type" string names.
                                var op = jobject.ToObject<VellabexOpMobileChangeDocumentWorkflowViewModel>();
                                if (op != null)
                                {
                                    result.Add(op);
                                }
                            }
                            else if (type.Contains("VellabexOpMobileViewDocumentViewModel"))
                            {
                                var op = jobject.ToObject<VellabexOpMobileViewDocumentViewModel>();
                                if (op != null)
                                {
                                    result.Add(op);
                                }
                            }
                        }
                        
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A missing property gives a null token, and the ?? turns the null cast result into "", so
        /// callers never get null.
        /// </summary>
        private string GetField(string fieldName, JObject jObject)
        {
            return (string) jObject[fieldName] ?? "";
        }

        /// <summary>
        /// Values that are not a List of VellabexOperationViewModel are written as plain JSON with
        /// no __type added.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var typedValue = value as List<VellabexOperationViewModel>;

            if (typedValue != null)
            {
                // Serializes the whole list first, then annotates each JSON item in place before
                // writing it out.
                JArray jarray = JArray.FromObject(value);
                if (jarray.HasValues)
                {
                    foreach (JToken item in jarray.Children())
                    {
                        // Every model needs a non-null Id and every item an "Id" property, or this
                        // line throws. With duplicate Ids the first model wins.
                        var op = typedValue.FirstOrDefault(i => i.Id.Equals(item["Id"].ToString()));
                        if (op != null)
                        {
                            if (op is VellabexOpMobileChangeDocumentWorkflowViewModel)
                            {
                                // This value contains the same class name that ReadJson tests for,
                                // so reading it back makes the same class.
                                item["__type"] = "VellabexOpMobileChangeDocumentWorkflowViewModel:#Pridefen.Mobile.Business.ViewModels.Versions._111.Operations.OnDocuments";
                            }
                            else if (op is VellabexOpMobileViewDocumentViewModel)
                            {
                                item["__type"] = "VellabexOpMobileViewDocumentViewModel:#Pridefen.Mobile.Business.ViewModels.Versions._111.Operations.OnDocuments";
                            }
                        }
                    }
                }
                // Items whose model has neither class are written without a __type and would be
                // dropped on the next read.
                jarray.WriteTo(writer);
            }
            else
                JToken.FromObject(value).WriteTo(writer);
        }

        /// <summary>
        /// Accepts any type; the converter is used where it is attached, as on Operation.Childs.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }
    }
}
