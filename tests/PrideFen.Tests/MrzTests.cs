/*
 * Reads a passport's two machine-readable lines, joined by a newline, the way the MRZ reader
 * screen does. MrzFormat.GetFormat detects the format from the text, the factory builds a reader
 * of that name, and extract fills its fields. Changing the birth-date check digit only flags that
 * check, while an impossible month makes the read throw.
 */
using PrideFen.Core.Helpers.MrzReader;
using PrideFen.Core.Helpers.MrzReader.MrzTypes;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// A passport's two machine-readable lines, read the way the MRZ reader screen reads them.
    /// </summary>
    public class MrzTests
    {
        private const string Line1 = "P<UTOERIKSSON<<ANNA<MARIA<<<<<<<<<<<<<<<<<<<";
        private const string Line2 = "L898902C36UTO7408122F1204159ZE184226B<<<<<10";

        private static Mrz Read(string pText)
        {
            var format = MrzFormat.GetFormat(pText);
            var mrz = new MrzFormatFactory().GetFormat(format.name);
            mrz.extract(pText);
            return mrz;
        }

        [Fact]
        public void APassportGivesItsHolderNumberAndDates()
        {
            var mrz = Assert.IsType<MRZ_TD3>(Read(Line1 + "\n" + Line2));

            Assert.Equal("ERIKSSON", mrz.surname);
            Assert.Equal("ANNA MARIA", mrz.givenNames);
            Assert.Equal("L898902C3", mrz.docNumber);
            Assert.Equal("UTO", mrz.nationality);
            Assert.Equal(new System.DateTime(1974, 8, 12), mrz.dateBirth.getDateTime());
            Assert.Equal(new System.DateTime(2012, 4, 15), mrz.expirationDate.getDateTime());
            Assert.Equal('F', mrz.getSex().getSexValue());
            Assert.True(mrz.isCheckDigit1Valid && mrz.isCheckDigit2Valid && mrz.isCheckDigit3Valid && mrz.isCheckDigit4Valid);
        }

        [Fact]
        public void AWrongCheckDigitIsFlagged()
        {
            // The birth date stays valid but its check digit changes from 2 to 1, so only the
            // second check fails and the first still passes.
            var mrz = Read(Line1 + "\n" + Line2.Replace("7408122", "7408121"));

            Assert.False(mrz.isCheckDigit2Valid);
            Assert.True(mrz.isCheckDigit1Valid);
        }

        [Fact]
        public void AnUnreadableDateIsRefused()
        {
            // The month becomes 13, which cannot be read as a date, so extract throws
            // MrzException.
            Assert.Throws<MrzException>(() => Read(Line1 + "\n" + Line2.Replace("7408122", "7413122")));
        }
    }
}
