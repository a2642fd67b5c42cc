// Stand-in for the Syncfusion.Pdf package (not served here): drawing images on a page and the
// bitmap they come from, handed on to PdfSharpCore's XGraphics and XImage.
using System;
using System.IO;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Drawing;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;
using Syncfusion.Drawing;
using SharpPage = PdfSharpCore.Pdf.PdfPage;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfGraphics
    {
        private readonly SharpPage page;

        internal PdfGraphics(SharpPage page)
        {
            this.page = page;
        }

        /// <summary>The drawable area: the whole page, in points.</summary>
        public SizeF ClientSize
        {
            get { return new SizeF((float)page.Width.Point, (float)page.Height.Point); }
        }

        /// <summary>Each drawing is written to the page at once, so nothing is left to flush.</summary>
        public void Flush()
        {
        }

        public void DrawImage(PdfBitmap image, float x, float y, float width, float height)
        {
            using (XGraphics graphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
            {
                graphics.DrawImage(image.Image, x, y, width, height);
            }
        }
    }

    public class PdfBitmap : IDisposable
    {
        static PdfBitmap()
        {
            if (ImageSource.ImageSourceImpl == null)
            {
                ImageSource.ImageSourceImpl = new ImageSharpImageSource<Rgba32>();
            }
        }

        /// <summary>Reads the whole image from the stream (JPEG, PNG, BMP, GIF).</summary>
        public PdfBitmap(Stream stream)
        {
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            byte[] bytes = copy.ToArray();
            Image = XImage.FromStream(() => new MemoryStream(bytes));
        }

        internal XImage Image { get; private set; }

        /// <summary>Width in pixels.</summary>
        public int Width
        {
            get { return Image.PixelWidth; }
        }

        /// <summary>Height in pixels.</summary>
        public int Height
        {
            get { return Image.PixelHeight; }
        }

        public void Dispose()
        {
            Image.Dispose();
        }
    }
}
