/*
 * Describes MRZ document type codes and the layouts each one may appear in, and turns the code
 * characters read from a document into one of those types. Each code is a fixed static instance
 * paired with its allowed formats, and MrzDocumentList maps the two-character field as printed,
 * such as "P<" or "VN", to that instance. GetCode1 resolves the full two-character field against a
 * detected format, and GetCode2 separately returns just the second character.
 */
using PCLStorage;
namespace PrideFen.Core.Helpers.MrzReader
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class MrzDocumentCode
    {

        private readonly List<MrzFormat> ValidFormats;
        private readonly int NumLines;
        private readonly String Identifier;
        private readonly int Value;

        public static readonly MrzDocumentCode A = new MrzDocumentCode("A", new List<MrzFormat> { MrzFormat.TD1, MrzFormat.TD2 });
        public static readonly MrzDocumentCode C = new MrzDocumentCode("C", new List<MrzFormat> { MrzFormat.TD1, MrzFormat.TD2 });
        public static readonly MrzDocumentCode I = new MrzDocumentCode("I", new List<MrzFormat> { MrzFormat.TD1, MrzFormat.TD2 });
        public static readonly MrzDocumentCode P = new MrzDocumentCode("P", new List<MrzFormat> { MrzFormat.TD3 });
        public static readonly MrzDocumentCode D = new MrzDocumentCode("D", new List<MrzFormat> { MrzFormat.TD2 });
        public static readonly MrzDocumentCode V = new MrzDocumentCode("V", new List<MrzFormat> { MrzFormat.MRV_A, MrzFormat.MRV_B });
        public static readonly MrzDocumentCode VN = new MrzDocumentCode("VN", new List<MrzFormat> { MrzFormat.TD3 });
        public static readonly MrzDocumentCode ME = new MrzDocumentCode("ME", new List<MrzFormat> { MrzFormat.TD1 });
        public static readonly MrzDocumentCode BI = new MrzDocumentCode("BI", new List<MrzFormat> { MrzFormat.TD1 });
        public static readonly MrzDocumentCode ID = new MrzDocumentCode("ID", new List<MrzFormat> { MrzFormat.TD1 });
        public static readonly MrzDocumentCode AC = new MrzDocumentCode("AC", new List<MrzFormat> { MrzFormat.TD1, MrzFormat.TD2 });
        private static readonly String[] InvalidCode = new String[]{ "AV" , "CV" , "IV" };

        private MrzDocumentCode(String pIdentifier, List<MrzFormat> pValidFormats)
        {
            this.Identifier = pIdentifier;
            this.ValidFormats = pValidFormats;
        }

        public MrzFormat[] GetValidFormats()
        {
            return ValidFormats.ToArray();
        }

        /// <summary>
        /// Rejects the combinations AV, CV and IV outright, then returns the mapped code only if
        /// the detected format is in its allowed list; for example "P&lt;" with TD3 returns P,
        /// while "P&lt;" with TD1 or an unknown key throws MrzException.
        /// </summary>
        public static MrzDocumentCode GetCode1(String pCode, MrzFormat pMrzFormat)
        {
            foreach(var str in InvalidCode){
                if (pCode.Equals(str))
                {
                    throw new MrzException("Invalid Document Code" , null , pCode);
                }
            }
            foreach(var value in MrzDocumentList)
            {   
                   if ( pCode.Equals(value.Key) && IsValid(pMrzFormat , value.Value) )
                   {
                       return value.Value;
                   }
            }
            throw new MrzException("Invalid Document Code" , null , pCode);
        }

        /// <summary>
        /// Reads only the character at index 1, so pCode needs at least two characters: "PD"
        /// returns "D", a filler "&lt;" returns an empty string, and a V in that place throws.
        /// </summary>
        public static String GetCode2(String pCode)
        {
            if (pCode.JavaSubstring(1 ,2).Equals(MrzDocumentCode.V.ToString()))
            {
                throw new MrzException("Invalid Document Code", null, pCode);
            }
            if (pCode.JavaSubstring(1, 2).Equals("<"))
            {
                return "";
            }
            return pCode.JavaSubstring(1, 2);
        }

        /// <summary>
        /// Formats are matched by their name string rather than by reference.
        /// </summary>
        public static bool IsValid(MrzFormat pMrzFormat, MrzDocumentCode pMrzDocumentCode)
        {
            MrzFormat[] mrzFormatList = pMrzDocumentCode.GetValidFormats();
            foreach(var f in mrzFormatList){
                if (f.name == pMrzFormat.name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Static initializers run in declaration order, so this map must stay below the code
        /// instances it refers to or it would be filled with nulls.
        /// </summary>
        public static IDictionary<string, MrzDocumentCode> MrzDocumentList = new Dictionary<string, MrzDocumentCode>()
                {{"A<", A},
                 {"C<", C},
                 {"I<", I},
                 {"P<", P},
                 {"D<", D},
                 {"V<", V},
                 {"VN", VN},
                 {"ME", ME},
                 {"AC", AC},
                 {"BI", BI},
                 {"ID", ID}};

        public override string ToString()
        {
            return Identifier;
        }
    }
}
