using System;
using System.Globalization;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Rule relating two fields of the form, by their template field ids, with one comparison
    /// (server VellabexMultipleFieldsLogicalValidationViewModel). Message is shown when the rule
    /// fails.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellabexMultipleFieldLogicValidationConfiguration : ValidationConfiguration
    {
        private const string DateFormat = "dd/MM/yyyy";

        private static readonly IValidator NumberValidator = new NumberComparer();
        private static readonly IValidator DateValidator = new DateComparer();
        private static readonly IValidator TextValidator = new TextComparer();

        public int ID1 { get; set; }
        public int ID2 { get; set; }
        public ValidationOperations Operation { get; set; }

        /// <summary>
        /// Returns whether pValue1 stands in the rule's relation to pValue2. Number, decimal and
        /// money fields compare as numbers and date fields as dates; a value that does not parse
        /// as such, and every other field type, compares as text. None always passes.
        /// </summary>
        public static bool Validate(string pValue1, string pValue2, VellabexMultipleFieldLogicValidationConfiguration pValidation, FieldType pFieldType)
        {
            if (pValidation == null)
            {
                return true;
            }

            IValidator validator;
            switch (pFieldType)
            {
                case FieldType.Number:
                case FieldType.Decimal:
                case FieldType.Money:
                    validator = NumberValidator;
                    break;
                case FieldType.Date:
                    validator = DateValidator;
                    break;
                default:
                    validator = TextValidator;
                    break;
            }

            switch (pValidation.Operation)
            {
                case ValidationOperations.Equal:
                    return validator.Equal(pValue1, pValue2);
                case ValidationOperations.NotEqual:
                    return validator.NotEqual(pValue1, pValue2);
                case ValidationOperations.Bigger:
                    return validator.Bigger(pValue1, pValue2);
                case ValidationOperations.Smaller:
                    return validator.Smaller(pValue1, pValue2);
                case ValidationOperations.BiggerEqual:
                    return validator.BiggerEqual(pValue1, pValue2);
                case ValidationOperations.SmallerEqual:
                    return validator.SmallerEqual(pValue1, pValue2);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Turns a three-way comparison into the six relations of IValidator.
        /// </summary>
        private abstract class Comparer : IValidator
        {
            protected abstract int Compare(string s1, string s2);

            public bool Equal(string s1, string s2)
            {
                return Compare(s1, s2) == 0;
            }

            public bool NotEqual(string s1, string s2)
            {
                return Compare(s1, s2) != 0;
            }

            public bool Bigger(string s1, string s2)
            {
                return Compare(s1, s2) > 0;
            }

            public bool Smaller(string s1, string s2)
            {
                return Compare(s1, s2) < 0;
            }

            public bool BiggerEqual(string s1, string s2)
            {
                return Compare(s1, s2) >= 0;
            }

            public bool SmallerEqual(string s1, string s2)
            {
                return Compare(s1, s2) <= 0;
            }
        }

        private class TextComparer : Comparer
        {
            protected override int Compare(string s1, string s2)
            {
                return string.CompareOrdinal(s1 ?? "", s2 ?? "");
            }
        }

        /// <summary>
        /// Number fields are stored with '.' as decimal point; the device culture is tried next.
        /// </summary>
        private class NumberComparer : TextComparer
        {
            protected override int Compare(string s1, string s2)
            {
                decimal d1;
                decimal d2;
                if (TryParse(s1, out d1) && TryParse(s2, out d2))
                {
                    return d1.CompareTo(d2);
                }
                return base.Compare(s1, s2);
            }

            private static bool TryParse(string pValue, out decimal pResult)
            {
                return decimal.TryParse(pValue, NumberStyles.Any, CultureInfo.InvariantCulture, out pResult)
                    || decimal.TryParse(pValue, NumberStyles.Any, CultureInfo.CurrentCulture, out pResult);
            }
        }

        /// <summary>
        /// Dates are day/month/year as the readers write them, or the device's short date format
        /// as the date picker writes it. Only the date part counts.
        /// </summary>
        private class DateComparer : TextComparer
        {
            protected override int Compare(string s1, string s2)
            {
                DateTime d1;
                DateTime d2;
                if (TryParse(s1, out d1) && TryParse(s2, out d2))
                {
                    return d1.Date.CompareTo(d2.Date);
                }
                return base.Compare(s1, s2);
            }

            private static bool TryParse(string pValue, out DateTime pResult)
            {
                var value = pValue?.Trim();
                return DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out pResult)
                    || DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out pResult)
                    || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out pResult);
            }
        }
    }
}
