// Stand-in for the Syncfusion.Pdf package (not served here): the fields of a loaded form, read
// and written through PdfSharpCore's dictionaries; text fields are drawn with XGraphics when the
// form is flattened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharpCore.Drawing;
using PdfSharpCore.Drawing.Layout;
using PdfSharpCore.Pdf;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedField
    {
        internal PdfLoadedField(PdfLoadedForm form, PdfDictionary dictionary, string name, List<PdfDictionary> widgets)
        {
            Form = form;
            Dictionary = dictionary;
            Name = name;
            Widgets = widgets;
        }

        internal PdfLoadedForm Form { get; private set; }
        internal PdfDictionary Dictionary { get; private set; }

        /// <summary>Widget kids; empty when the field is its own single widget.</summary>
        internal List<PdfDictionary> Widgets { get; private set; }

        /// <summary>The full name: the names of the parent fields and this one, joined with dots.</summary>
        public string Name { get; private set; }

        /// <summary>The page of the field's (first) widget.</summary>
        public PdfPageBase Page
        {
            get { return Form.PageOf(Widgets.Count == 0 ? Dictionary : Widgets[0]); }
        }
    }

    public class PdfLoadedTextBoxField : PdfLoadedField
    {
        internal PdfLoadedTextBoxField(PdfLoadedForm form, PdfDictionary dictionary, string name, List<PdfDictionary> widgets)
            : base(form, dictionary, name, widgets)
        {
            Items = new PdfLoadedTextBoxItemCollection(widgets.Select(w => new PdfLoadedTextBoxItem(this, w)).ToList());
        }

        public string Text
        {
            get
            {
                PdfString value = PdfLoadedForm.Inherited(Dictionary, "/V") as PdfString;
                return value == null ? "" : value.Value;
            }
            set
            {
                string text = value ?? "";
                PdfStringEncoding encoding = text.Any(c => c > 126) ? PdfStringEncoding.Unicode : PdfStringEncoding.PDFDocEncoding;
                Dictionary.Elements["/V"] = new PdfString(text, encoding);
                Form.AcroForm.Elements.SetBoolean("/NeedAppearances", true);
            }
        }

        public RectangleF Bounds
        {
            get { return BoundsOf(Widgets.Count == 0 ? Dictionary : Widgets[0]); }
        }

        public PdfLoadedTextBoxItemCollection Items { get; private set; }

        internal RectangleF BoundsOf(PdfDictionary widget)
        {
            PdfPageBase page = Form.PageOf(widget);
            PdfRectangle rect = widget.Elements.GetRectangle("/Rect");
            return page == null ? new RectangleF((float)rect.X1, (float)rect.Y1, (float)rect.Width, (float)rect.Height) : page.ToBounds(rect);
        }

        /// <summary>Draws the value into each widget's rectangle and takes the widgets off their pages.</summary>
        internal void DrawAndRemove()
        {
            string text = Text;
            foreach (PdfDictionary widget in Widgets.Count == 0 ? new List<PdfDictionary> { Dictionary } : Widgets)
            {
                PdfPageBase page = Form.PageOf(widget);
                if (page == null)
                {
                    continue;
                }
                if (text.Length > 0)
                {
                    DrawText(page, BoundsOf(widget), text);
                }
                PdfArray annots = page.Page.Elements.GetArray("/Annots");
                for (int i = annots.Elements.Count - 1; i >= 0; i--)
                {
                    if (ReferenceEquals(annots.Elements.GetObject(i), widget))
                    {
                        annots.Elements.RemoveAt(i);
                    }
                }
            }
        }

        private void DrawText(PdfPageBase page, RectangleF bounds, string text)
        {
            PdfItem da = PdfLoadedForm.Inherited(Dictionary, "/DA") ?? Form.AcroForm.Elements["/DA"];
            // Only the font size is taken from /DA. The font name and colour it gives are not
            // used, so a flattened value is always drawn in black Arial. For example, "/Helv 0 Tf
            // 0 g" gives size 0, which falls to the fixed sizes below: a single-line box 20 points
            // high gets min(12, 14) = 12.
            Match size = Regex.Match(da == null ? "" : da.ToString(), @"([0-9.]+)\s+Tf");
            double fontSize = size.Success ? double.Parse(size.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
            // This is the only field flag read, so other flags, such as comb, do not change how
            // the value is drawn.
            bool multiLine = (Flags() & 4096) != 0;
            if (fontSize <= 0)
            {
                fontSize = multiLine ? 10 : Math.Max(4, Math.Min(12, bounds.Height * 0.7));
            }
            XRect rect = new XRect(bounds.X + 2, bounds.Y, Math.Max(0, bounds.Width - 4), bounds.Height);
            XFont font = new XFont("Arial", fontSize);
            using (XGraphics graphics = XGraphics.FromPdfPage(page.Page, XGraphicsPdfPageOptions.Append))
            {
                graphics.IntersectClip(new XRect(bounds.X, bounds.Y, bounds.Width, bounds.Height));
                if (multiLine)
                {
                    XTextFormatter formatter = new XTextFormatter(graphics);
                    formatter.DrawString(text, font, XBrushes.Black, new XRect(rect.X, rect.Y + 2, rect.Width, Math.Max(0, rect.Height - 4)));
                }
                else
                {
                    PdfItem q = PdfLoadedForm.Inherited(Dictionary, "/Q");
                    int quadding = q is PdfInteger ? ((PdfInteger)q).Value : 0;
                    XStringFormat format = quadding == 1 ? XStringFormats.Center : quadding == 2 ? XStringFormats.CenterRight : XStringFormats.CenterLeft;
                    graphics.DrawString(text, font, XBrushes.Black, rect, format);
                }
            }
        }

        private int Flags()
        {
            PdfItem flags = PdfLoadedForm.Inherited(Dictionary, "/Ff");
            return flags is PdfInteger ? ((PdfInteger)flags).Value : 0;
        }
    }

    public class PdfLoadedTextBoxItemCollection
    {
        private readonly List<PdfLoadedTextBoxItem> items;

        internal PdfLoadedTextBoxItemCollection(List<PdfLoadedTextBoxItem> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public PdfLoadedTextBoxItem this[int index]
        {
            get { return items[index]; }
        }
    }

    /// <summary>One widget (appearance on a page) of a text field.</summary>
    public class PdfLoadedTextBoxItem
    {
        private readonly PdfLoadedTextBoxField owner;
        private readonly PdfDictionary widget;

        internal PdfLoadedTextBoxItem(PdfLoadedTextBoxField field, PdfDictionary widget)
        {
            owner = field;
            this.widget = widget;
        }

        public RectangleF Bounds
        {
            get { return owner.BoundsOf(widget); }
        }

        public PdfPageBase Page
        {
            get { return owner.Form.PageOf(widget); }
        }
    }
}
