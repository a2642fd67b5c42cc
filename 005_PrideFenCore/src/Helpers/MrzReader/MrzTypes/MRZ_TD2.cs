namespace PrideFen.Core.Helpers.MrzReader.MrzTypes
{
    using System;

    /// <summary>
    /// ICAO 9303 TD2 card, two lines of 36:
    /// line 1 code (0-2), issuing state (2-5), name (5-36); line 2 document number (0-9) and check
    /// digit, nationality (10-13), birth date (13-19) and check digit, sex (20), expiry date
    /// (21-27) and check digit, optional data (28-35), composite check digit (35).
    /// </summary>
    public class MRZ_TD2 : Mrz
    {
        private const int NumLines = 2;
        private const int CharPerLine = 36;

        /// <summary>
        /// Optional data of line 2, after the rest of a long document number if there is one.
        /// </summary>
        public string optionalElements;
        public int compositeCheckDigit;
        public bool isCompositeCheckDigitValid;

        public MRZ_TD2() : base(MrzFormat.TD2)
        {
        }

        public override void extract(string mrz)
        {
            Line[] lines = readLines(mrz, NumLines, CharPerLine);
            Line line1 = lines[0];
            Line line2 = lines[1];

            extractCodeCountryAndName(line1);

            Position optionalPosition = new Position(28, 35);
            readElement(line2, optionalPosition, "^[A-Z0-9<]*$", "optional data");
            optionalElements = fillerToSpace(extractSecondLineStart(line2, optionalPosition));
            compositeCheckDigit = readCheckDigit(line2, new Position(35, 36));
            string compositeData = line2.extractFromString(new Position(0, 10))
                + line2.extractFromString(new Position(13, 20))
                + line2.extractFromString(new Position(21, 35));
            isCompositeCheckDigitValid = compositeCheckDigit == computeCheckDigit(compositeData);
        }
    }
}
