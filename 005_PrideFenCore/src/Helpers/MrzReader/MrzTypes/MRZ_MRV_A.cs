namespace PrideFen.Core.Helpers.MrzReader.MrzTypes
{
    using System;

    /// <summary>
    /// ICAO 9303 MRV-A visa, two lines of 44:
    /// line 1 code (0-2), issuing state (2-5), name (5-44); line 2 visa number (0-9) and check
    /// digit, nationality (10-13), birth date (13-19) and check digit, sex (20), expiry date
    /// (21-27) and check digit, optional data (28-44). Visas have no composite check digit.
    /// MRV-B has the same layout on lines of 36.
    /// </summary>
    public class MRZ_MRV_A : Mrz
    {
        private const int NumLines = 2;
        private readonly int CharPerLine;

        public string optional;

        public MRZ_MRV_A() : this(MrzFormat.MRV_A, 44)
        {
        }

        protected MRZ_MRV_A(MrzFormat pFormat, int pCharPerLine) : base(pFormat)
        {
            CharPerLine = pCharPerLine;
        }

        public override void extract(string mrz)
        {
            Line[] lines = readLines(mrz, NumLines, CharPerLine);
            Line line1 = lines[0];
            Line line2 = lines[1];

            extractCodeCountryAndName(line1);

            extractSecondLineStart(line2, null);
            optional = fillerToSpace(readElement(line2, new Position(28, CharPerLine), "^[A-Z0-9<]*$", "optional data"));
        }
    }
}
