using System;

namespace PrideFen.Core.Helpers.MrzReader
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Extension Method for String which replicates Java's Substring Method
        /// </summary>
        public static string JavaSubstring(this string s, int start, int end)
        {
            // Converts Java's end-exclusive (start, end) to C#'s (start, length); for example (2,
            // 4) takes two characters at indices 2 and 3. Throws when end is less than start.
            return s.Substring(start, end - start);
        }

        public static string JavaSubstring(this string s, int start)
        {
            return s.Substring(start);
        }
    }
}
