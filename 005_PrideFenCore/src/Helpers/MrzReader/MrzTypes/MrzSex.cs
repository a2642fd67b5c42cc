namespace PrideFen.Core.Helpers.MrzReader.MrzTypes
{
    using System;

    /// <summary>
    /// The sex element of an MRZ: 'M', 'F', or '&lt;' (also read from 'X') when unspecified.
    /// getSexValue gives the MRZ character and ToString an English word.
    /// </summary>
    public class MrzSex
    {
        public static readonly MrzSex Male = new MrzSex('M', "Male");
        public static readonly MrzSex Female = new MrzSex('F', "Female");
        public static readonly MrzSex Unspecified = new MrzSex('<', "Unspecified");

        private readonly char value;
        private readonly String description;

        private MrzSex(char value, String description)
        {
            this.value = value;
            this.description = description;
        }

        public char getSexValue()
        {
            return value;
        }

        /// <summary>
        /// Maps the character at the sex position; any other character is an unreadable zone and
        /// throws.
        /// </summary>
        public static MrzSex fromMrz(char sex, Position position)
        {
            switch (sex)
            {
                case 'M':
                    return Male;
                case 'F':
                    return Female;
                case '<':
                case 'X':
                    return Unspecified;
                default:
                    throw new MrzException("Invalid sex", position, sex.ToString());
            }
        }

        public override string ToString()
        {
            return description;
        }
    }
}
