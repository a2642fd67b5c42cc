namespace PrideFen.Core.Helpers.MrzReader.MrzTypes
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The elements shared by every ICAO 9303 machine-readable zone. A subclass per layout reads
    /// its own positions in extract; MrzFormatFactory picks the subclass from MrzFormat.name.
    /// Text values come back without '&lt;' fillers (names use spaces instead), and each check
    /// digit is kept next to a flag telling whether it matches its element.
    /// </summary>
    public abstract class Mrz
    {
        public const char FILLER = '<';

        private static readonly int[] CheckDigitWeights = new int[] { 7, 3, 1 };

        /// <summary>
        /// Document type from the first one or two characters, for example P for "P&lt;".
        /// </summary>
        public MrzDocumentCode docCode;

        /// <summary>
        /// Second character of the document code, empty when it is a filler.
        /// </summary>
        public string code2;

        /// <summary>
        /// Three-letter code of the issuing state or organization, fillers removed ("D&lt;&lt;"
        /// gives "D").
        /// </summary>
        public string issuingCountry;
        public string docNumber;
        public string nationality;

        /// <summary>
        /// Given names followed by the surname, separated by single spaces.
        /// </summary>
        public string nameComplete;
        public string givenNames;
        public string surname;
        public MrzDate dateBirth;
        public MrzDate expirationDate;
        public MrzFormat format;
        protected MrzSex sex;

        /// <summary>
        /// Check digits of the document number (1), the birth date (2) and the expiry date (3).
        /// A filler reads as 0 and any other non-digit as -1, which never matches.
        /// </summary>
        public int checkDigit1;
        public int checkDigit2;
        public int checkDigit3;
        public bool isCheckDigit1Valid;
        public bool isCheckDigit2Valid;
        public bool isCheckDigit3Valid;

        protected Mrz(MrzFormat format)
        {
            this.format = format;
        }

        /// <summary>
        /// Reads every element of the zone. The lines are separated by '\n' alone, as
        /// MrzFormat.GetFormat expects. Throws MrzException when the text does not fit the layout
        /// or an element is unreadable; failed check digits only clear their flags.
        /// </summary>
        public abstract void extract(string mrz);

        public string getIssuingCountryShort()
        {
            return issuingCountry;
        }

        public MrzSex getSex()
        {
            return sex;
        }

        /// <summary>
        /// ICAO 9303 check digit: each character valued 0-9, A=10 to Z=35 and '&lt;'=0, weighted
        /// 7, 3, 1 in turn, summed, modulo 10. For "740812" the result is 2.
        /// </summary>
        public static int computeCheckDigit(string data)
        {
            int sum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += characterValue(data[i]) * CheckDigitWeights[i % 3];
            }
            return sum % 10;
        }

        private static int characterValue(char c)
        {
            if (c >= '0' && c <= '9')
            {
                return c - '0';
            }
            if (c >= 'A' && c <= 'Z')
            {
                return c - 'A' + 10;
            }
            if (c == FILLER)
            {
                return 0;
            }
            throw new MrzException("Invalid character", null, c.ToString());
        }

        /// <summary>
        /// Splits the zone into Line objects and checks the line count and lengths of the layout.
        /// </summary>
        protected static Line[] readLines(string mrz, int numLines, int charPerLine)
        {
            if (string.IsNullOrEmpty(mrz))
            {
                throw new MrzException("Empty MRZ", null, mrz);
            }
            String[] texts = mrz.Split('\n');
            if (texts.Length != numLines)
            {
                throw new MrzException("Invalid number of lines", null, mrz);
            }
            Line[] lines = new Line[numLines];
            for (int i = 0; i < numLines; i++)
            {
                if (texts[i].Length != charPerLine)
                {
                    throw new MrzException("Invalid Char per Line", new Position(0, charPerLine), texts[i]);
                }
                lines[i] = new Line();
                lines[i].setOCR_result_line(texts[i]);
            }
            return lines;
        }

        /// <summary>
        /// Reads the check digit character at the position: a digit gives its value, a filler 0,
        /// anything else -1.
        /// </summary>
        protected static int readCheckDigit(Line line, Position position)
        {
            char c = line.extractFromString(position)[0];
            if (c >= '0' && c <= '9')
            {
                return c - '0';
            }
            if (c == FILLER)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Removes every filler, for codes and numbers where '&lt;' only pads the field.
        /// </summary>
        protected static string removeFiller(string value)
        {
            return value.Replace(FILLER.ToString(), "");
        }

        /// <summary>
        /// Turns fillers into single spaces and trims, for names and free text.
        /// </summary>
        protected static string fillerToSpace(string value)
        {
            return Regex.Replace(value.Replace(FILLER, ' '), " {2,}", " ").Trim();
        }

        /// <summary>
        /// Checks an element against a pattern, so that OCR noise is refused and scanning goes on.
        /// </summary>
        protected static string readElement(Line line, Position position, string pattern, string name)
        {
            string value = line.extractFromString(position);
            if (!Regex.IsMatch(value, pattern))
            {
                throw new MrzException("Invalid " + name, position, value);
            }
            return value;
        }

        /// <summary>
        /// Looks the two characters up in MrzDocumentCode. An unlisted pair whose first letter is
        /// a known code (issuers choose the second letter, as in "PO" or "IR") falls back to that
        /// letter. AV, CV and IV are refused by GetCode2.
        /// </summary>
        protected void extractDocumentCode(Line line, Position position)
        {
            string code = line.extractFromString(position);
            try
            {
                docCode = MrzDocumentCode.GetCode1(code, format);
            }
            catch (MrzException)
            {
                try
                {
                    docCode = MrzDocumentCode.GetCode1(code.JavaSubstring(0, 1) + FILLER, format);
                }
                catch (MrzException)
                {
                    throw new MrzException("Invalid Document Code", position, code);
                }
            }
            code2 = MrzDocumentCode.GetCode2(code);
        }

        protected static string extractCountry(Line line, Position position)
        {
            return removeFiller(readElement(line, position, "^[A-Z<]{3}$", "country code"));
        }

        /// <summary>
        /// Primary and secondary identifiers are separated by "&lt;&lt;"; inside each one a single
        /// filler stands for a space. A zone cut short may have no separator, and then the whole
        /// field is the surname.
        /// </summary>
        protected void extractNames(Line line, Position position)
        {
            string value = readElement(line, position, "^[A-Z<]+$", "name");
            int separator = value.IndexOf("<<", StringComparison.Ordinal);
            string primary = separator < 0 ? value : value.JavaSubstring(0, separator);
            string secondary = separator < 0 ? "" : value.JavaSubstring(separator + 2);
            surname = fillerToSpace(primary);
            givenNames = fillerToSpace(secondary);
            nameComplete = (givenNames + " " + surname).Trim();
        }

        protected static MrzDate extractDate(Line line, Position position)
        {
            string value = line.extractFromString(position);
            try
            {
                return new MrzDate(value);
            }
            catch (FormatException)
            {
                throw new MrzException("Invalid date", position, value);
            }
        }

        protected void extractSex(Line line, Position position)
        {
            sex = MrzSex.fromMrz(line.extractFromString(position)[0], position);
        }

        /// <summary>
        /// Reads the document number and its check digit. When optionalPosition is given (TD1 and
        /// TD2) and the check digit place holds a filler, the number is longer than nine
        /// characters: its rest and then its check digit open the optional data, up to the first
        /// filler. Returns the optional data left after the number, or null without
        /// optionalPosition.
        /// </summary>
        protected string extractDocumentNumber(Line line, Position numberPosition, Position checkPosition, Position optionalPosition)
        {
            string number = readElement(line, numberPosition, "^[A-Z0-9<]+$", "document number");
            string optional = optionalPosition == null ? null : line.extractFromString(optionalPosition);
            string checkedNumber = number;
            if (optional != null && line.extractFromString(checkPosition)[0] == FILLER && optional.Length > 0 && optional[0] != FILLER)
            {
                int end = optional.IndexOf(FILLER);
                if (end < 0)
                {
                    end = optional.Length;
                }
                string rest = optional.JavaSubstring(0, end);
                checkedNumber = number + rest.JavaSubstring(0, rest.Length - 1);
                char check = rest[rest.Length - 1];
                checkDigit1 = (check >= '0' && check <= '9') ? check - '0' : -1;
                optional = optional.JavaSubstring(end);
            }
            else
            {
                checkDigit1 = readCheckDigit(line, checkPosition);
            }
            docNumber = removeFiller(checkedNumber);
            isCheckDigit1Valid = checkDigit1 == computeCheckDigit(checkedNumber);
            return optional;
        }

        /// <summary>
        /// Birth date, sex and expiry date with their check digits, which sit at the same offsets
        /// from the birth date in every layout.
        /// </summary>
        protected void extractDatesAndSex(Line line, int birthStart)
        {
            Position birth = new Position(birthStart, birthStart + 6);
            Position expiration = new Position(birthStart + 8, birthStart + 14);
            dateBirth = extractDate(line, birth);
            checkDigit2 = readCheckDigit(line, new Position(birthStart + 6, birthStart + 7));
            isCheckDigit2Valid = checkDigit2 == computeCheckDigit(line.extractFromString(birth));
            extractSex(line, new Position(birthStart + 7, birthStart + 8));
            expirationDate = extractDate(line, expiration);
            checkDigit3 = readCheckDigit(line, new Position(birthStart + 14, birthStart + 15));
            isCheckDigit3Valid = checkDigit3 == computeCheckDigit(line.extractFromString(expiration));
        }

        /// <summary>
        /// First line of TD2, TD3, MRV-A and MRV-B: document code, issuing state, then the name up
        /// to the end of the line.
        /// </summary>
        protected void extractCodeCountryAndName(Line line)
        {
            extractDocumentCode(line, new Position(0, 2));
            issuingCountry = extractCountry(line, new Position(2, 5));
            extractNames(line, new Position(5, line.getOCR_result_line().Length));
        }

        /// <summary>
        /// Start of the second line of TD2, TD3, MRV-A and MRV-B: number (0-9) and check digit,
        /// nationality (10-13), then dates and sex (13-28). Returns what extractDocumentNumber
        /// returns.
        /// </summary>
        protected string extractSecondLineStart(Line line, Position optionalPosition)
        {
            string optional = extractDocumentNumber(line, new Position(0, 9), new Position(9, 10), optionalPosition);
            nationality = extractCountry(line, new Position(10, 13));
            extractDatesAndSex(line, 13);
            return optional;
        }
    }
}
