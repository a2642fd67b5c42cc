/*
 * Defines the MRZ layouts by line count and characters per line, and detects which one a raw MRZ
 * string uses. GetFormat measures the lines, then searches either the visa table or the regular
 * table depending on the first character. The first character is what separates TD3 from MRV_A,
 * since both have the same 2 by 44 shape.
 */
using PCLStorage;

namespace PrideFen.Core.Helpers.MrzReader
{
    using System;
    using System.Collections.Generic;

    public class MrzFormat
    {
        public readonly string name;
        private readonly int charPerLine;
        private readonly int numLines;
        public static readonly char VISA_IDENTIFIER = 'V';

        public static readonly MrzFormat TD1 = new MrzFormat("TD1", 30, 3);
        public static readonly MrzFormat TD2 = new MrzFormat("TD2", 36, 2);
        public static readonly MrzFormat TD3 = new MrzFormat("TD3", 44, 2);
        /** VISA **/
        public static readonly MrzFormat MRV_A = new MrzFormat("MRV_A", 44, 2);
        public static readonly MrzFormat MRV_B = new MrzFormat("MRV_B", 36, 2);

        /// <summary>
        /// Declared after the format instances because static initializers run in order; moving
        /// them above would store nulls.
        /// </summary>
        public static IDictionary<string, MrzFormat> MrzFormatList = new Dictionary<string, MrzFormat>()
                {{"TD1", TD1},
                {"TD2", TD2},
                {"TD3", TD3}};

        public static IDictionary<string, MrzFormat> MrzVisaFormatList = new Dictionary<string, MrzFormat>()
                {{"MRV_A", MRV_A},
                {"MRV_B", MRV_B}};

        private MrzFormat(string name, int charPerLine, int numLines)
        {
            this.name = name;
            this.charPerLine = charPerLine;
            this.numLines = numLines;
        }
         
        public static MrzFormat GetFormat(String mrz)
        {
            // Lines are split only on '\n'; an empty first line makes lines[0][0] throw
            // IndexOutOfRangeException.
            String[] lines = mrz.Split('\n');
            int charPerLine = lines[0].Length, numLines = lines.Length;
            char firstChar = lines[0][0];
            for(int i = 1; i < lines.Length; i++)
            {
                if(lines[i].Length != charPerLine)
                {
                    throw new MrzException("Invalid Char per Line", null, lines[i]);
                }
            }
            // For example two lines of 44 characters starting with V give MRV_A, the same shape
            // starting with P gives TD3, and three lines of 30 give TD1; any other shape throws
            // MrzException.
            if(firstChar == VISA_IDENTIFIER)
            {
                foreach(var entry in MrzVisaFormatList.Values)
                {
                    if(entry.numLines == numLines && entry.charPerLine == charPerLine)
                    {
                        return entry;
                    }
                }
            } else {
                foreach (var entry in MrzFormatList.Values)
                {
                    if ( entry.numLines == numLines && entry.charPerLine == charPerLine)
                    {
                        return entry;
                    }
                }
            }
            throw new MrzException("Invalid format", null, "");
        }
    }
}
