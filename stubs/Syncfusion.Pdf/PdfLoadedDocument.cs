// Stand-in for the Syncfusion.Pdf package (not served here): an existing PDF read from a stream,
// with its AcroForm fields, handed on to PdfSharpCore.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using SharpDocument = PdfSharpCore.Pdf.PdfDocument;

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedDocument
    {
        private readonly SharpDocument document;

        public PdfLoadedDocument(Stream stream)
        {
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            document = PdfReader.Open(copy, PdfDocumentOpenMode.Modify);
            Pages = new PdfPageCollection(document);
            Form = new PdfLoadedForm(document, Pages);
        }

        public PdfPageCollection Pages { get; private set; }

        public PdfLoadedForm Form { get; private set; }

        /// <summary>Writes the document; with Form.Flatten set, text fields become page text first.</summary>
        public void Save(Stream stream)
        {
            // Syncfusion flattens fields of every kind here, while this stub flattens only text
            // fields.
            if (Form.Flatten)
            {
                Form.FlattenTextFields();
            }
            document.Save(stream, false);
        }

        public void Close()
        {
            document.Dispose();
        }
    }

    public class PdfLoadedForm : PdfForm
    {
        private readonly SharpDocument document;
        private readonly PdfPageCollection pages;
        private readonly List<KeyValuePair<PdfItem, List<PdfLoadedField>>> groups = new List<KeyValuePair<PdfItem, List<PdfLoadedField>>>();

        internal PdfLoadedForm(SharpDocument document, PdfPageCollection pages)
        {
            this.document = document;
            this.pages = pages;
            List<PdfLoadedField> all = new List<PdfLoadedField>();
            PdfArray top = AcroForm == null ? null : AcroForm.Elements.GetArray("/Fields");
            for (int i = 0; top != null && i < top.Elements.Count; i++)
            {
                List<PdfLoadedField> terminal = new List<PdfLoadedField>();
                Collect(top.Elements.GetDictionary(i), null, terminal);
                groups.Add(new KeyValuePair<PdfItem, List<PdfLoadedField>>(top.Elements[i], terminal));
                all.AddRange(terminal);
            }
            Fields = new PdfLoadedFormFieldCollection(all);
        }

        public PdfLoadedFormFieldCollection Fields { get; private set; }

        private void Collect(PdfDictionary field, string parentName, List<PdfLoadedField> terminal)
        {
            if (field == null)
            {
                return;
            }
            string part = field.Elements.GetString("/T");
            string name = parentName == null ? part : parentName + "." + part;
            PdfArray kids = field.Elements.GetArray("/Kids");
            List<PdfDictionary> widgets = new List<PdfDictionary>();
            for (int i = 0; kids != null && i < kids.Elements.Count; i++)
            {
                PdfDictionary kid = kids.Elements.GetDictionary(i);
                if (kid != null && kid.Elements.ContainsKey("/T"))
                {
                    Collect(kid, name, terminal);
                }
                else if (kid != null)
                {
                    widgets.Add(kid);
                }
            }
            if (kids != null && widgets.Count == 0)
            {
                return;
            }
            PdfName type = Inherited(field, "/FT") as PdfName;
            if (type != null && type.Value == "/Tx")
            {
                terminal.Add(new PdfLoadedTextBoxField(this, field, name, widgets));
            }
            else
            {
                terminal.Add(new PdfLoadedField(this, field, name, widgets));
            }
        }

        internal static PdfItem Inherited(PdfDictionary field, string key)
        {
            for (PdfDictionary d = field; d != null; d = d.Elements.GetDictionary("/Parent"))
            {
                if (d.Elements.ContainsKey(key))
                {
                    PdfItem item = d.Elements[key];
                    return item is PdfSharpCore.Pdf.Advanced.PdfReference ? ((PdfSharpCore.Pdf.Advanced.PdfReference)item).Value : item;
                }
            }
            return null;
        }

        internal PdfDictionary AcroForm
        {
            get { return document.Internals.Catalog.Elements.GetDictionary("/AcroForm"); }
        }

        /// <summary>The page whose annotations hold the widget, else the one it names in /P.</summary>
        internal PdfPageBase PageOf(PdfDictionary widget)
        {
            for (int i = 0; i < pages.Count; i++)
            {
                PdfArray annots = pages[i].Page.Elements.GetArray("/Annots");
                for (int j = 0; annots != null && j < annots.Elements.Count; j++)
                {
                    if (ReferenceEquals(annots.Elements.GetObject(j), widget))
                    {
                        return pages[i];
                    }
                }
            }
            PdfDictionary named = widget.Elements.GetDictionary("/P");
            for (int i = 0; named != null && i < pages.Count; i++)
            {
                if (ReferenceEquals(pages[i].Page, named) || (named.Reference != null && pages[i].Page.Reference == named.Reference))
                {
                    return pages[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Draws every text field's value onto its pages and removes those fields and their
        /// widgets. Fields of other kinds (check boxes, signatures, ...) stay interactive.
        /// </summary>
        internal void FlattenTextFields()
        {
            PdfDictionary acroForm = AcroForm;
            if (acroForm == null)
            {
                return;
            }
            PdfArray top = acroForm.Elements.GetArray("/Fields");
            foreach (KeyValuePair<PdfItem, List<PdfLoadedField>> group in groups)
            {
                // A top-level field is handled as a whole. If any terminal field under it is not a
                // text field, none of its text fields are flattened either, so a mixed group keeps
                // its text boxes interactive, which Syncfusion's flattening does not.
                if (group.Value.Count == 0 || !group.Value.TrueForAll(f => f is PdfLoadedTextBoxField))
                {
                    continue;
                }
                foreach (PdfLoadedField field in group.Value)
                {
                    ((PdfLoadedTextBoxField)field).DrawAndRemove();
                }
                top.Elements.Remove(group.Key);
            }
            // The /AcroForm entry is removed only when every top-level field was flattened.
            // Otherwise it stays, with a /NeedAppearances flag if the Text setter set one.
            if (top.Elements.Count == 0)
            {
                document.Internals.Catalog.Elements.Remove("/AcroForm");
            }
        }
    }

    public class PdfLoadedFormFieldCollection : IEnumerable<PdfLoadedField>
    {
        private readonly List<PdfLoadedField> fields;

        internal PdfLoadedFormFieldCollection(List<PdfLoadedField> fields)
        {
            this.fields = fields;
        }

        public int Count
        {
            get { return fields.Count; }
        }

        public PdfLoadedField this[int index]
        {
            get { return fields[index]; }
        }

        /// <summary>Finds a field by its full name (parent names joined with dots).</summary>
        public bool TryGetField(string name, out PdfLoadedField field)
        {
            field = fields.Find(f => f.Name == name);
            return field != null;
        }

        public IEnumerator<PdfLoadedField> GetEnumerator()
        {
            return fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
