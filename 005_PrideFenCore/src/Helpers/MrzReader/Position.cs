namespace PrideFen.Core.Helpers.MrzReader
{
    using System;

    /// <summary>
    /// The place of one element on an MRZ line, as Java-style indices: start is inclusive and end
    /// is exclusive, so a Position of 5 to 14 covers nine characters.
    /// </summary>
    public class Position
    {
        public int start;
        public int end;

        public Position(int start, int end)
        {
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// Number of characters covered.
        /// </summary>
        public int length()
        {
            return end - start;
        }

        public override String ToString()
        {
            // Shown in MrzException messages, for example "5 - 14".
            return start + " - " + end;
        }
    }
}
