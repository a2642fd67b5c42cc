/*
 * Holds the text from a barcode scan and copies parts of it into form inputs. Value is set first,
 * which raises ValueChangedEvent. Then either ReadingCompleted or ReadQRCodeContent is called.
 * ReadingCompleted cuts delimited text by SeparationToken and routes numbered positions to inputs.
 * ReadQRCodeContent recognizes a QR payload by its prefix and routes named qr_ keys. Both look up
 * input ids from FieldsToMap through InputGroup.GetInputTemplateWithId, write with SetValues, and
 * rewrite dates as day/month/year.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs.FormComponents
{
    public class BarCodeReaderComponent
    {
        /// <summary>
        /// Handler signature for ValueChangedEvent; it receives the text just stored in Value.
        /// </summary>
        public delegate void ValueChanged(string v);

        public event ValueChanged ValueChangedEvent;

        /// <summary>
        /// Takes the title from the shortcut's external app and the mapping settings from the
        /// shortcut itself; the as cast leaves Configuration null when the app's configuration is
        /// some other type.
        /// </summary>
        public BarCodeReaderComponent(Shortcut shortcut)
            : this(shortcut.ExternalApp.Title, shortcut.FieldsToMap, shortcut.MaxElements, shortcut.SeparationToken,
                shortcut.ExternalApp.Configuration as BarCodeConfiguration)
        {
        }

        /// <summary>
        /// Reads the same five settings from a form field template; Configuration is null unless
        /// the template's external app holds a BarCodeConfiguration.
        /// </summary>
        public BarCodeReaderComponent(FieldTemplate fieldTemplate)
            : this(fieldTemplate.Title, fieldTemplate.FieldsToMap, fieldTemplate.MaxElements, fieldTemplate.SeparationToken,
                 fieldTemplate.ExternalApp.Configuration as BarCodeConfiguration)
        {
        }

        public BarCodeReaderComponent(string title, Dictionary<string, int> fieldsToMap, int maxElements,
            string separationtoken, BarCodeConfiguration configuration)
        {
            Title = title;
            FieldsToMap = fieldsToMap;
            MaxElements = maxElements;
            SeparationToken = separationtoken;
            Configuration = configuration;
        }

        public string Title { get; set; }

        public BarCodeConfiguration Configuration { get; set; }
        /// <summary>
        /// Maps a source key to an input template id. In ReadingCompleted the key is a 1-based
        /// position in the split text, or a single space for the whole text. In ReadQRCodeContent
        /// it is a qr_ name or an XML element name, and an id of 0 counts as not mapped.
        /// </summary>
        public Dictionary<string, int> FieldsToMap { get; private set; }


        public int MaxElements { get; private set; }
        /// <summary>
        /// Delimiter ReadingCompleted uses to cut Value into positions; it is matched as a whole
        /// string, not as a set of separate characters.
        /// </summary>
        public string SeparationToken { get; private set; }

        private string _value;

        public string Value
        {
            get { return _value; }
            // Raises ValueChangedEvent on every assignment, even when the text is unchanged, so
            // listeners see each scan.
            set
            {
                _value = value;
                if (ValueChangedEvent != null)
                    ValueChangedEvent(_value);
            }
        }

        public FieldSource SourceFormat { get; set; }

        /// <summary>
        /// Value must be set before this runs; with no mapping the call does nothing.
        /// </summary>
        public void ReadingCompleted()
        {
            if (FieldsToMap == null)
                return;
            var separators = new string[] {SeparationToken};
            // StringSplitOptions.None keeps empty pieces so positions stay aligned with the
            // source: with token "|" the text A||C splits into A, an empty piece and C, and key 3
            // still reads C.
            var pdf417 = Value.Split(separators, StringSplitOptions.None);

            foreach (var item in FieldsToMap)
            {
                // Each mapping is tried on its own, so a bad position or a missing template leaves
                // the other fields filled.
                try
                {
                    var inputTemplate = InputGroup.GetInputTemplateWithId(item.Value);
                    // The single-space key sends the whole unsplit reading to one input, with no
                    // trimming or date handling.
                    if (item.Key.Equals(" "))
                    {
                        inputTemplate?.SetValues(Value);
                        continue;
                    }

                    int index;

                    // A key that is not a number falls back to the first position.
                    if (!int.TryParse(item.Key, out index))
                        index = 1;

                    // Keys are 1-based, so key 2 reads pdf417[1]; key 0, or a key past the number
                    // of pieces, throws and only that mapping is skipped.
                    var pdf417V = pdf417[index - 1];
                    // Strips surrounding double quotes and spaces, so a quoted, padded piece
                    // reaches the input as bare text.
                    pdf417V = pdf417V.Trim('\"', ' ');

                    // Only date inputs are normalized; other inputs receive the trimmed text as it
                    // is.
                    if (inputTemplate is DateInput)
                        pdf417V = ProcessDate(inputTemplate, pdf417V);

                    inputTemplate.SetValues(pdf417V);
                }
                catch (Exception)
                {
                
                }
            }
        }

       

        /// <summary>
        /// Tries a general invariant-culture parse first, then the compact yyyyMMdd form. For
        /// example, 2021-03-05 and 20210305 both become 05/03/2021, where the slash follows the
        /// current culture's date separator. Text that fits neither form comes back unchanged.
        /// </summary>
        private string ProcessDate(InputTemplate template, string pdf417V)
        {
            try
            {
                var date = DateTime.Parse(pdf417V, CultureInfo.InvariantCulture);
                pdf417V = date.ToString("dd/MM/yyyy");

            }
            catch (FormatException f)
            {

                try
                {
                    var date = DateTime.ParseExact(pdf417V, "yyyyMMdd", CultureInfo.InvariantCulture);
                    pdf417V = date.ToString("dd/MM/yyyy");
                }
                catch (FormatException fe)
                {
                }
            }
            return pdf417V;
        }

        /// <summary>
        /// Chooses a parser by the payload's prefix and fills qr_ keys through FillFieldToMap,
        /// ignoring keys absent from FieldsToMap; Value must be set first.
        /// </summary>
        public void ReadQRCodeContent()
        {
            if (FieldsToMap == null)
                return;
            // The upper-cased copy is used only for prefix tests; the regexes below read the
            // original Value so extracted text keeps its case.
            var content = Value.ToUpper();
            if (content.StartsWith("HTTP://") || content.StartsWith("HTTPS://"))
            {
                FillFieldToMap("qr_URL", Value);
            }
            else if (content.StartsWith("MAILTO:") || content.StartsWith("MATMSG:TO"))
            {
                Match match;
                if ((match = new Regex(@"((mailto:)|(MAILTO:))([^\?]*)([^=]*=){0,1}([^&]*){0,1}([^=]*=){0,1}([^,]*){0,1}").Match(Value)).Length > 0)
                {
                    FillFieldToMap("qr_EMAIL", match.Groups[4].Value);
                    FillFieldToMap("qr_EMAIL_SUB", match.Groups[6].Value);
                    FillFieldToMap("qr_EMAIL_BODY", match.Groups[8].Value);
                }
                //MATMSG:TO
                else if ((match = new Regex("MATMSG:TO:(.*);SUB:(.*);BODY:(.*);;").Match(Value)).Length > 0)
                {
                    FillFieldToMap("qr_EMAIL", match.Groups[1].Value);
                    FillFieldToMap("qr_EMAIL_SUB", match.Groups[2].Value);
                    FillFieldToMap("qr_EMAIL_BODY", match.Groups[3].Value);
                }
            }
            else if (content.StartsWith("TEL:"))
            {
                // tel:+34600 gives +34600; the prefix is matched in any case.
                Match match = new Regex(@"tel:(.*)", RegexOptions.IgnoreCase).Match(Value);
                FillFieldToMap("qr_TEL", match.Groups[1].Value);
            }
            else if (!content.StartsWith("SMS:") && !content.StartsWith("SMSTO:") && !content.StartsWith("MMS:"))
            {
                // SMS, SMSTO and MMS payloads fail the negated test above and fill nothing.
                if (content.StartsWith("GEO:"))
                {
                    // geo:40.4,-3.7,650 gives latitude 40.4, longitude -3.7 and height 650; a
                    // missing part maps as an empty string.
                    var match = new Regex(@"geo:([^,]*)(,([^,]*)){0,1}(,([^,]*)){0,1}", RegexOptions.IgnoreCase).Match(Value);
                    FillFieldToMap("qr_LATITUDE", match.Groups[1].Value);
                    FillFieldToMap("qr_LONGITUDE", match.Groups[3].Value);
                    FillFieldToMap("qr_HEIGHT", match.Groups[5].Value);
                }
                else if (content.StartsWith("MECARD:"))
                {
                    var match = new Regex("MECARD:(.*)").Match(Value);
                    // MECARD entries are separated by ';' and each is KEY:value; an empty trailing
                    // entry matches no case.
                    var strings = match.Groups[1].Value.Split(';');
                    foreach (string s in strings)
                    {
                        // Each entry is guarded separately, so one bad entry, such as an
                        // unparseable birthday, does not stop the rest.
                        try
                        {
                            // The first group stops at a colon, so the key runs up to the first
                            // colon in the entry.
                            Match match1 = new Regex("([^:]*):(.*)").Match(s);
                            switch (match1.Groups[1].Value)
                            {
                                case "N":
                                    FillFieldToMap("qr_NAME", match1.Groups[2].Value);
                                    break;
                                case "SOUND":
                                    FillFieldToMap("qr_SOUND", match1.Groups[2].Value);
                                    break;
                                case "TEL":
                                    FillFieldToMap("qr_TEL", match1.Groups[2].Value);
                                    break;
                                case "TEL-AV":
                                    FillFieldToMap("qr_TEL-AV", match1.Groups[2].Value);
                                    break;
                                case "EMAIL":
                                    FillFieldToMap("qr_EMAIL", match1.Groups[2].Value);
                                    break;
                                case "NOTE":
                                    FillFieldToMap("qr_NOTE", match1.Groups[2].Value);
                                    break;
                                case "BDAY":
                                    // BDAY is read as yyyyMMdd, so 19800115 becomes 15/01/1980.
                                    var date = DateTime.ParseExact(match1.Groups[2].Value, "yyyyMMdd",
                                        DateTimeFormatInfo.InvariantInfo);
                                    FillFieldToMap("qr_BDAY", date.ToString("dd/MM/yyyy"));
                                    break;
                                case "ADR":
                                    FillFieldToMap("qr_FULL_ADDRESS", match1.Groups[2].Value);
                                    // The address needs at least six commas; with fewer the
                                    // pattern fails and every address part is set to an empty
                                    // string, while with more the greedy first group takes the
                                    // extra commas into the PO box part.
                                    var match2 =
                                        new Regex(@"(.*),(.*),(.*),(.*),(.*),(.*),(.*)").Match(match1.Groups[2].Value);
                                    FillFieldToMap("qr_POBOX", match2.Groups[1].Value);
                                    FillFieldToMap("qr_ROOM", match2.Groups[2].Value);
                                    FillFieldToMap("qr_HOUSE", match2.Groups[3].Value);
                                    FillFieldToMap("qr_CITY", match2.Groups[4].Value);
                                    FillFieldToMap("qr_STATE", match2.Groups[5].Value);
                                    FillFieldToMap("qr_ZIP", match2.Groups[6].Value);
                                    FillFieldToMap("qr_COUNTRY", match2.Groups[7].Value);
                                    break;
                                case "URL":
                                    FillFieldToMap("qr_URL", match1.Groups[2].Value);
                                    break;
                                case "NICKNAME":
                                    FillFieldToMap("qr_NICKNAME", match1.Groups[2].Value);
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else if (content.StartsWith("BIZCARD:"))
                {
                    // Fields must appear in exactly this order and end with ;;. Otherwise the
                    // match fails and each mapped field gets an empty string.
                    var match = new Regex("BIZCARD:N:(.*);X:(.*);T:(.*);C:(.*);A:(.*);B:(.*);E:(.*);;").Match(Value);
                    FillFieldToMap("qr_NAME", match.Groups[1].Value);
                    FillFieldToMap("qr_SURNAME", match.Groups[2].Value);
                    FillFieldToMap("qr_JOB", match.Groups[3].Value);
                    FillFieldToMap("qr_ORG", match.Groups[4].Value);
                    FillFieldToMap("qr_FULL_ADDRESS", match.Groups[5].Value);
                    FillFieldToMap("qr_TEL", match.Groups[6].Value);
                    FillFieldToMap("qr_EMAIL", match.Groups[7].Value);
                }
                else if (content.StartsWith("BEGIN:VCARD"))
                {
                    // Singleline lets the capture run across line breaks to the end of the text.
                    var match = new Regex("BEGIN:VCARD(.*)", RegexOptions.Singleline).Match(Value);
                    // Splitting on CR and LF separately leaves empty lines between CRLF pairs;
                    // they produce an empty key and match no case.
                    var strings = match.Groups[1].Value.Split('\r', '\n');
                    foreach (string s in strings)
                    {
                        Match match1 = new Regex("([^:]*):(.*)").Match(s);
                        // The key is the property name before any ';' parameters, so
                        // TEL;TYPE=CELL:+123 is handled as TEL with value +123.
                        var key = new Regex(@"([^;]*)(.*)").Match(match1.Groups[1].Value).Groups[1].Value;
                        
                        switch (key)
                        {
                            case "N":
                                // The first group takes everything up to the first ';' as
                                // the surname.
                                var match2 = new Regex("([^;]*);([^;]*)").Match(match1.Groups[2].Value);
                                FillFieldToMap("qr_SURNAME", match2.Groups[1].Value);
                                // The second ';' part is the given name: Doe;John;; gives surname
                                // Doe and name John.
                                FillFieldToMap("qr_NAME", match2.Groups[2].Value);
                                break;
                            case "ADR":
                                FillFieldToMap("qr_FULL_ADDRESS", match1.Groups[2].Value);
                                // Same seven-part split as the MECARD address but on ';': the
                                // first part is the PO box, and the greedy first group absorbs
                                // extra separators.
                                var match3 = new Regex("(.*);(.*);(.*);(.*);(.*);(.*);(.*)").Match(match1.Groups[2].Value);
                                FillFieldToMap("qr_POBOX", match3.Groups[1].Value);
                                FillFieldToMap("qr_ROOM", match3.Groups[2].Value);
                                FillFieldToMap("qr_HOUSE", match3.Groups[3].Value);
                                FillFieldToMap("qr_CITY", match3.Groups[4].Value);
                                FillFieldToMap("qr_STATE", match3.Groups[5].Value);
                                FillFieldToMap("qr_ZIP", match3.Groups[6].Value);
                                FillFieldToMap("qr_COUNTRY", match3.Groups[7].Value);
                                break;
                            case "TEL":
                                FillFieldToMap("qr_TEL", match1.Groups[2].Value);
                                break;
                            case "EMAIL":
                                FillFieldToMap("qr_EMAIL", match1.Groups[2].Value);
                                break;
                            case "ORG":
                                FillFieldToMap("qr_ORG", match1.Groups[2].Value);
                                break;
                            case "TITLE":
                                FillFieldToMap("qr_JOB", match1.Groups[2].Value);
                                break;
                            case "NOTE":
                                FillFieldToMap("qr_NOTE", match1.Groups[2].Value);
                                break;
                            case "URL":
                                FillFieldToMap("qr_URL", match1.Groups[2].Value);
                                break;
                        }
                    }
                }
                else if (content.StartsWith("<?XML"))
                {
                    XDocument xmlDoc = null;
                    XElement root = null;

                    // A malformed document throws from XDocument.Parse and nothing in this method
                    // catches it.
                    xmlDoc = XDocument.Parse(Value);
                    root = xmlDoc.Root;

                    // Each direct child of the root is looked up by its local name, so
                    // <data><qr_NAME>Ann</qr_NAME></data> fills the qr_NAME input with Ann; nested
                    // elements give their concatenated text.
                    foreach (XElement element in root.Elements())
                    {
                        FillFieldToMap(element.Name.LocalName, element.Value);
                    }
                }
                else
                {
                    // Any payload not recognized above goes whole into the plain-text key.
                    FillFieldToMap("qr_TEXT", Value);
                }
            }
        }


        private void FillFieldToMap(string key, string value)
        {
            int template;
            // TryGetValue leaves the id at 0 when the key is missing, which the next line treats
            // the same as an explicit 0 mapping.
            FieldsToMap.TryGetValue(key, out template);
            if (template == 0) return;
            InputTemplate inputTemplateWithId = InputGroup.GetInputTemplateWithId(template);
            inputTemplateWithId.SetValues(value);
        }
    }
}
