namespace PrideFen.Core.Helpers.MrzReader.MrzTypes
{
    using System;

    /// <summary>
    /// ICAO 9303 TD3 passport, two lines of 44:
    /// line 1 code (0-2), issuing state (2-5), name (5-44); line 2 passport number (0-9) and check
    /// digit, nationality (10-13), birth date (13-19) and check digit, sex (20), expiry date
    /// (21-27) and check digit, personal number (28-42) and its check digit (42), composite check
    /// digit (43).
    /// </summary>
    public class MRZ_TD3 : Mrz
    {
        private const int NumLines = 2;
        private const int CharPerLine = 44;

        /// <summary>
        /// Personal number or other optional data, empty when the field is all fillers.
        /// </summary>
        public string personalNumber;

        /// <summary>
        /// Check digit of the personal number; an all-filler field may carry '&lt;' or 0, both
        /// valid.
        /// </summary>
        public int checkDigit4;
        public bool isCheckDigit4Valid;
        public int compositeCheckDigit;
        public bool isCompositeCheckDigitValid;

        public MRZ_TD3() : base(MrzFormat.TD3)
        {
        }

        public override void extract(string mrz)
        {
            Line[] lines = readLines(mrz, NumLines, CharPerLine);
            Line line1 = lines[0];
            Line line2 = lines[1];

            extractCodeCountryAndName(line1);

            extractSecondLineStart(line2, null);
            Position personalNumberPosition = new Position(28, 42);
            string personalNumberRaw = readElement(line2, personalNumberPosition, "^[A-Z0-9<]*$", "personal number");
            personalNumber = fillerToSpace(personalNumberRaw);
            checkDigit4 = readCheckDigit(line2, new Position(42, 43));
            isCheckDigit4Valid = checkDigit4 == computeCheckDigit(personalNumberRaw);
            compositeCheckDigit = readCheckDigit(line2, new Position(43, 44));
            string compositeData = line2.extractFromString(new Position(0, 10))
                + line2.extractFromString(new Position(13, 20))
                + line2.extractFromString(new Position(21, 43));
            isCompositeCheckDigitValid = compositeCheckDigit == computeCheckDigit(compositeData);
        }
    }
}
