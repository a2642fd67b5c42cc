// Stand-in for the Syncfusion.Pdf package (not served here): a new PDF document, its pages and
// form, handed on to PdfSharpCore.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharpCore.Drawing;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;
using SharpDocument = PdfSharpCore.Pdf.PdfDocument;
using SharpPage = PdfSharpCore.Pdf.PdfPage;

namespace Syncfusion.Pdf
{
    public class PdfDocument
    {
        private readonly SharpDocument document;

        public PdfDocument()
        {
            document = new SharpDocument();
            Pages = new PdfPageCollection(document);
            Form = new PdfForm();
        }

        public PdfPageCollection Pages { get; private set; }

        /// <summary>A new document has no fields, so Flatten changes nothing here.</summary>
        public PdfForm Form { get; private set; }

        /// <summary>Writes the document; it must have at least one page.</summary>
        public void Save(Stream stream)
        {
            document.Save(stream, false);
        }

        public void Close()
        {
            document.Dispose();
        }
    }

    public class PdfForm
    {
        /// <summary>
        /// Syncfusion flattens the form's fields into page content on Save when this is true, but
        /// this stub only stores the value and Save never reads it.
        /// </summary>
        public bool Flatten { get; set; }
    }

    public class PdfPageCollection
    {
        private readonly SharpDocument document;
        private readonly Dictionary<SharpPage, PdfPageBase> wrappers = new Dictionary<SharpPage, PdfPageBase>();

        internal PdfPageCollection(SharpDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return document.PageCount; }
        }

        public PdfPageBase this[int index]
        {
            get { return Wrap(document.Pages[index]); }
        }

        /// <summary>Adds a page of the default size (A4).</summary>
        public PdfPageBase Add()
        {
            return Wrap(document.AddPage());
        }

        public PdfPageBase Add(SizeF size)
        {
            SharpPage page = document.AddPage();
            page.Width = XUnit.FromPoint(size.Width);
            page.Height = XUnit.FromPoint(size.Height);
            return Wrap(page);
        }

        internal PdfPageBase Wrap(SharpPage page)
        {
            PdfPageBase wrapper;
            if (!wrappers.TryGetValue(page, out wrapper))
            {
                wrapper = new PdfPageBase(page);
                wrappers.Add(page, wrapper);
            }
            return wrapper;
        }
    }

    public class PdfPageBase
    {
        internal PdfPageBase(SharpPage page)
        {
            Page = page;
            Graphics = new PdfGraphics(page);
        }

        internal SharpPage Page { get; private set; }

        public PdfGraphics Graphics { get; private set; }

        public SizeF Size
        {
            get { return new SizeF((float)Page.Width.Point, (float)Page.Height.Point); }
        }

        /// <summary>A rectangle in PDF space (origin bottom-left) in this page's top-left space.</summary>
        internal RectangleF ToBounds(PdfSharpCore.Pdf.PdfRectangle rect)
        {
            PdfSharpCore.Pdf.PdfRectangle media = Page.MediaBox;
            double left = Math.Min(rect.X1, rect.X2);
            double top = Math.Max(rect.Y1, rect.Y2);
            return new RectangleF((float)(left - media.X1), (float)(media.Y2 - top), (float)Math.Abs(rect.X2 - rect.X1), (float)Math.Abs(rect.Y2 - rect.Y1));
        }
    }
}
