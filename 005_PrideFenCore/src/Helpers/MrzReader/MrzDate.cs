/*
 * Parses a six-digit MRZ date in yyMMdd form into a DateTime and into separate day, month-name and
 * two-digit year fields. The constructor first lets DateTime.ParseExact reject any string that is
 * not a real calendar date by throwing FormatException. Only then does it split the same string by
 * position, and check and getMonth turn out-of-range parts into zero or "Invalid month". For
 * example "210305" gives day 5, month "March", year 21.
 */
using PCLStorage;
namespace PrideFen.Core.Helpers.MrzReader
{
    using System;
    using System.Text.RegularExpressions;

    public class MrzDate
    {
        public int year;
        public string month;
        public int day;
        private string dateStr;
        private DateTime date;

        public MrzDate(string dateIn)
        {
            dateStr = dateIn;
            var provider = System.Globalization.CultureInfo.InvariantCulture;
            // ParseExact resolves the two-digit year to a full century through the invariant
            // culture's calendar, while the public year field keeps only the two digits.
            date = DateTime.ParseExact(dateStr, "yyMMdd", provider); //Parses the Date and also validates it
            formatDate(dateIn);
        }

        public DateTime getDateTime()
        {
            return date;
        }

        private void check(int monthAux)
        {
            if (year < 0 || year > 99)
            {
                year = 0;
            }
            if (monthAux < 1 || monthAux > 12)
            {
                monthAux = 0;
            }
            if (day < 1 || day > 31)
            {
                day = 0;
            }
        }

        /// <summary>
        /// Fields stay at their defaults when the input has anything other than digits; the fixed
        /// slices 0-2, 2-4 and 4-6 assume at least six characters.
        /// </summary>
        private void formatDate(string date)
        {
            var regExMatch = Regex.Match(date, "^[0-9]+$", RegexOptions.None);
            if (regExMatch.Success)
            {
                year = Int32.Parse(date.JavaSubstring(0, 2));
                int monthAux = Int32.Parse(date.JavaSubstring(2, 4));
                day = Int32.Parse(date.JavaSubstring(4, 6));
                check(monthAux);
                getMonth(monthAux);
            }
        }

        private void getMonth(int monthAux)
        {
            switch (monthAux)
            {
                case 1:
                    month = "January";
                    break;
                case 2:
                    month = "February";
                    break;
                case 3:
                    month = "March";
                    break;
                case 4:
                    month = "April";
                    break;
                case 5:
                    month = "May";
                    break;
                case 6:
                    month = "June";
                    break;
                case 7:
                    month = "July";
                    break;
                case 8:
                    month = "August";
                    break;
                case 9:
                    month = "September";
                    break;
                case 10:
                    month = "October";
                    break;
                case 11:
                    month = "November";
                    break;
                case 12:
                    month = "December";
                    break;
                default:
                    month = "Invalid month";
                    break;
            }
        }

        /// <summary>
        /// Prints day, month name and two-digit year, e.g. "5 - March - 21".
        /// </summary>
        public override string ToString()
        {
            return day + " - " + month + " - " + year;
        }
    }
}
