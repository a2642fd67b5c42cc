/*
 * Keeps the text of one OCR-read MRZ line and the field positions over it, and cuts fields from
 * that text; each Position is a start index and an exclusive end.
 */
using PCLStorage;
namespace PrideFen.Core.Helpers.MrzReader
{
    using System;
    using System.Collections.Generic;

    public class Line
    {
        public string OCR_result_line;
        public List<Position> elementsPosition = new List<Position>();

        public Line()
        {
        }

        public void setOCR_result_line(String OCR_result_line)
        {
            this.OCR_result_line = OCR_result_line;
        }

        public String getOCR_result_line()
        {
            return OCR_result_line;
        }

        /// <summary>
        /// The index is looked up before the null check, so a bad index throws even when no text is
        /// set.
        /// </summary>
        public string extractFromString(int position)
        {
            Position pos = elementsPosition[position];
            if (OCR_result_line == null)
            {
                return null;
            }
            return this.OCR_result_line.JavaSubstring(pos.start, pos.end);
        }

        public string extractFromString(Position pos)
        {
            if (OCR_result_line == null)
            {
                return null;
            }
            return this.OCR_result_line.JavaSubstring(pos.start, pos.end);
        }

    }
}
