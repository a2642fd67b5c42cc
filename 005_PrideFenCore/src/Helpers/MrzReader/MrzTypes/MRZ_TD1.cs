namespace PrideFen.Core.Helpers.MrzReader.MrzTypes
{
    using System;

    /// <summary>
    /// ICAO 9303 TD1 card, three lines of 30:
    /// line 1 code (0-2), issuing state (2-5), document number (5-14), check digit (14),
    /// optional data (15-30); line 2 birth date (0-6) and check digit, sex (7), expiry date
    /// (8-14) and check digit, nationality (15-18), optional data (18-29), composite check digit
    /// (29); line 3 the name.
    /// </summary>
    public class MRZ_TD1 : Mrz
    {
        private const int NumLines = 3;
        private const int CharPerLine = 30;

        /// <summary>
        /// Optional data of line 1, after the rest of a long document number if there is one.
        /// </summary>
        public string optionalElements;

        /// <summary>
        /// Optional data of line 2.
        /// </summary>
        public string optional;
        public int compositeCheckDigit;
        public bool isCompositeCheckDigitValid;

        public MRZ_TD1() : base(MrzFormat.TD1)
        {
        }

        public override void extract(string mrz)
        {
            Line[] lines = readLines(mrz, NumLines, CharPerLine);
            Line line1 = lines[0];
            Line line2 = lines[1];
            Line line3 = lines[2];

            extractDocumentCode(line1, new Position(0, 2));
            issuingCountry = extractCountry(line1, new Position(2, 5));
            Position optional1 = new Position(15, 30);
            readElement(line1, optional1, "^[A-Z0-9<]*$", "optional data");
            optionalElements = fillerToSpace(extractDocumentNumber(line1, new Position(5, 14), new Position(14, 15), optional1));

            extractDatesAndSex(line2, 0);
            nationality = extractCountry(line2, new Position(15, 18));
            optional = fillerToSpace(readElement(line2, new Position(18, 29), "^[A-Z0-9<]*$", "optional data"));
            Position composite = new Position(29, 30);
            compositeCheckDigit = readCheckDigit(line2, composite);
            string compositeData = line1.extractFromString(new Position(5, 30))
                + line2.extractFromString(new Position(0, 7))
                + line2.extractFromString(new Position(8, 15))
                + line2.extractFromString(new Position(18, 29));
            isCompositeCheckDigitValid = compositeCheckDigit == computeCheckDigit(compositeData);

            extractNames(line3, new Position(0, CharPerLine));
        }
    }
}
