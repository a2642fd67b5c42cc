/*
 * Field validation request: app version, language, Environment, and the fields to validate and to
 * fill.
 */
using System.Collections.Generic;

namespace PrideFen.Core.Models
{
    public class ValidationRequestData
    {
        public string ApplicationVersion { get; set; }
        public string Language { get; set; }
        public Environment Environment { get; set; }
        public List<FieldsData> FieldsToValidate;
        public List<FieldsData> FieldsToPopulate;
    }
}
