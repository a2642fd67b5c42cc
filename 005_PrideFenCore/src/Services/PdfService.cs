/*
 * Renders an e-form to PDF in one of two ways: it fills the named fields of a PDF template with
 * the form's text, combo and image values, or it builds a new PDF with one page per attached
 * image. The public entry points first set CurrentFolder and either PdfLoadedDoc or
 * NewPdfDocument, and the private helpers then read that shared state. So a call to a helper is
 * only valid inside one of those two methods. Each result is flattened, saved to a new
 * MemoryStream rewound to position 0, and returned for the caller to read and dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PCLStorage;
using PrideFen.Core.Helpers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.FieldGroups;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Services.Interfaces;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Drawing;
using Image = PrideFen.Core.Models.EForms.FieldGroups.Fields.Image;
using FileAccess = PCLStorage.FileAccess;

namespace PrideFen.Core.Services
{
    [Preserve(AllMembers = true)]
    public class PdfService : IPdfService
    {
        /// <summary>
        /// The template document being filled; CreatePdfFromEform sets it, FillImageField,
        /// FillTextField and FillComboBoxField read it, and MergeImagesToPdf reads it when its flag
        /// is true.
        /// </summary>
        PdfLoadedDocument PdfLoadedDoc;
        /// <summary>
        /// The image-only document built by CreatePdfFromImages, which MergeImagesToPdf adds pages
        /// to when its flag is false.
        /// </summary>
        PdfDocument NewPdfDocument;
        /// <summary>
        /// Folder that holds the form's image files; every image lookup resolves an Image.Name
        /// against it.
        /// </summary>
        IFolder CurrentFolder;

        private IImageService _imageService;

        public PdfService(IImageService imageService)
        {
            _imageService = imageService;
        }

        /// <summary>
        /// Template fields are taken from every field group in order, so a keyword handled twice
        /// ends up with the value written last. Any exception thrown while filling stops the
        /// remaining steps, but the document is still flattened and saved with whatever was filled
        /// so far.
        /// </summary>
        public async Task<Stream> CreatePdfFromEform(EForm form, string templatePath, string formFolderPath)
        {
            DateTime start = DateTime.Now;
            CurrentFolder = await FileSystem.Current.GetFolderFromPathAsync(formFolderPath);
            var templateFile = await FileSystem.Current.GetFileFromPathAsync(templatePath);
            Stream outStream = new MemoryStream();
            using (Stream templateStream = await templateFile.OpenAsync(FileAccess.Read))
            {
                try
                {
                    PdfLoadedDoc = new PdfLoadedDocument(templateStream);

                    // This is a lazy query, so it is evaluated again by the freemium loop below.
                    var templateFields = form.FieldGroups.SelectMany(g => g.TemplateFields);

                    foreach (FieldTemplate template in templateFields)
                    {
                        await FillTemplateField(template);
                    }
                    // For freemium users, each field's images (except signatures) are also
                    // appended as extra full pages after the filled template pages.
                    if (SessionManager.Session.User.IsFreemium)
                    {
                        foreach(var fieldTemplate in templateFields)
                        {
                            if (fieldTemplate.Images != null)
                                await MergeImagesToPdf(fieldTemplate, true);
                        }
                    }

                    PdfLoadedField field;

                    // A template field with this exact name is stamped with today's date, for
                    // example "07/03/2024" in day/month/year form with invariant digits.
                    if (PdfLoadedDoc.Form.Fields.TryGetField("DATETIME_NOW", out field))
                    {
                        (field as PdfLoadedTextBoxField).Text = DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception)
                {
                }
                // Flattening turns the filled fields into static page content, so the values and
                // drawn images can no longer be edited in the output.
                PdfLoadedDoc.Form.Flatten = true;
                PdfLoadedDoc.Save(outStream);
                outStream.Position = 0;
                PdfLoadedDoc.Close();
            }
            var time = DateTime.Now - start;
            return outStream;
        }

        /// <summary>
        /// Produces a fresh document in which each image of each field, except those whose name
        /// contains "SIGNATURE", gets its own page sized to fit.
        /// </summary>
        public async Task<Stream> CreatePdfFromImages(EForm form, string templatePath, string formFolderPath)
        {
            DateTime start = DateTime.Now;
            CurrentFolder = await FileSystem.Current.GetFolderFromPathAsync(formFolderPath);

            Stream outStream = new MemoryStream();
            NewPdfDocument = new PdfDocument();

            var templateFields = form.FieldGroups.SelectMany(g => g.TemplateFields);

            foreach (FieldTemplate fieldTemplate in templateFields)
            {
                if (fieldTemplate.Images != null)
                {
                    await MergeImagesToPdf(fieldTemplate, false);
                }
            }

            NewPdfDocument.Form.Flatten = true;
            NewPdfDocument.Save(outStream);
            outStream.Position = 0;
            NewPdfDocument.Close();

            var time = DateTime.Now - start;

            return outStream;
        }

        /// <summary>
        /// Only one branch runs, in this order: combo values win over images, and images win over
        /// plain text values. The image branch needs a named first image; later images without a
        /// name are skipped one at a time.
        /// </summary>
        async Task FillTemplateField(FieldTemplate fieldTemplate)
        {
            if ((fieldTemplate.ComboValues != null) && (fieldTemplate.ComboValues.Any()))
            {
                FillComboBoxField(fieldTemplate);
            }
            else if ((fieldTemplate.Images != null) && (fieldTemplate.Images.Any() && fieldTemplate.Images[0].Name != null))
            {
                for (int i = 0; i < fieldTemplate.Images.Count; ++i)
                {
                    if (fieldTemplate.Images[i].Name != null)
                        await FillImageField(fieldTemplate, fieldTemplate.Images[i]);
                }
            }
            else if (fieldTemplate.Values != null)
            {
                FillTextField(fieldTemplate);
            }
        }

        /// <summary>
        /// Draws one image onto every text box field whose name matches either the template keyword
        /// or the image file name without its extension, for example "photo.jpg" matches a field
        /// named "photo". A name with no '.' makes Substring throw, and like any failure here this
        /// is caught, so nothing is drawn.
        /// </summary>
        async Task FillImageField(FieldTemplate pFieldTemplate, Image pImage)
        {
            try
            {
                string imgName = pImage.Name;
                IFile imgFile = await CurrentFolder.GetFileAsync(imgName);
                Stream imgStream;

                imgName = imgName.Substring(0, imgName.IndexOf('.'));

                foreach (PdfLoadedField pdfField in PdfLoadedDoc.Form.Fields)
                {
                    if (pdfField is PdfLoadedTextBoxField)
                    {
                        if (pdfField.Name == pFieldTemplate.Keyword || pdfField.Name == imgName)
                        {
                            // A field with no widget items is drawn once using the field's own
                            // bounds; otherwise the image is drawn into the bounds of each widget
                            // item, which may sit on different pages.
                            if ((pdfField as PdfLoadedTextBoxField).Items.Count == 0)
                            {
                                // Non-JPEG images are converted by the image service first, so
                                // PdfBitmap always receives JPEG data.
                                if (pImage.MimeType != "image/jpeg")
                                    imgStream = await _imageService.ConvertToJpg(imgFile.Path);
                                else
                                {
                                    imgStream = await imgFile.OpenAsync(FileAccess.Read);
                                }

                                using (Stream imageStream = imgStream)
                                using (PdfBitmap pdfBmp = new PdfBitmap(imgStream))
                                {
                                    RectangleF boundsPdf = (pdfField as PdfLoadedTextBoxField).Bounds;
                                    float width, height, x, y;
                                    BoundsCalculation(pdfBmp, boundsPdf, out width, out height, out x, out y);

                                    pdfField.Page.Graphics.Flush();
                                    pdfField.Page.Graphics.DrawImage(pdfBmp, x, y, width, height);
                                }
                            }
                            else
                            {
                                // The stream is opened again for each widget because each
                                // PdfBitmap and its stream are disposed at the end of one pass.
                                for (int i = 0; i < (pdfField as PdfLoadedTextBoxField).Items.Count; ++i)
                                {
                                    if (pImage.MimeType != "image/jpeg")
                                        imgStream = await _imageService.ConvertToJpg(imgFile.Path);
                                    else
                                        imgStream = await imgFile.OpenAsync(FileAccess.Read);

                                    using (Stream imageStream = imgStream)
                                    using (PdfBitmap pdfBmp = new PdfBitmap(imgStream))
                                    {
                                        RectangleF boundsPdf = (pdfField as PdfLoadedTextBoxField).Items[i].Bounds;
                                        float width, height, x, y;
                                        BoundsCalculation(pdfBmp, boundsPdf, out width, out height, out x, out y);

                                        (pdfField as PdfLoadedTextBoxField).Items[i].Page.Graphics.Flush();
                                        (pdfField as PdfLoadedTextBoxField).Items[i].Page.Graphics.DrawImage(pdfBmp, x, y, width, height);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scales the bitmap by the smaller of the two width and height ratios so it fits inside
        /// the field while keeping its aspect ratio, then centres it along the axis that has room
        /// left over. Example: a 200x100 field and a 400x400 bitmap give xChange 0.5 and yChange
        /// 0.25, so the scale is 0.25, the size is 100x100 and x moves right by (200-100)/2 = 50.
        /// </summary>
        static void BoundsCalculation(PdfBitmap pdfBmp, RectangleF fieldBounds, out float width, out float height, out float x, out float y)
        {
            float xField = fieldBounds.Location.X;
            float yField = fieldBounds.Location.Y;

            var xChange = fieldBounds.Width / pdfBmp.Width;
            var yChange = fieldBounds.Height / pdfBmp.Height;

            x = xField;
            y = yField;

            if (xChange < yChange)
            {
                width = pdfBmp.Width * xChange;
                height = pdfBmp.Height * xChange;
                y = y + (fieldBounds.Height - height) / 2;
            }
            else
            {
                width = pdfBmp.Width * yChange;
                height = pdfBmp.Height * yChange;
                x = x + (fieldBounds.Width - width) / 2;
            }
        }

        /// <summary>
        /// Each value is written to the matching text boxes in turn, so when there are several
        /// values only the last one remains visible.
        /// </summary>
        void FillTextField(FieldTemplate fieldTemplate)
        {
            foreach (string value in fieldTemplate.Values)
            {
                try
                {
                    foreach (PdfLoadedField pdfField in PdfLoadedDoc.Form.Fields)
                    {
                        if (pdfField is PdfLoadedTextBoxField)
                        {
                            if (pdfField.Name == fieldTemplate.Keyword)
                            {
                                (pdfField as PdfLoadedTextBoxField).Text = value;
                            }
                        }
                    }
                }
                catch(Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Values holds the selected ValueID as a string; the text written to the PDF field is the
        /// display Value of the matching combo entry.
        /// </summary>
        void FillComboBoxField(FieldTemplate fieldTemplate)
        {
           if ((fieldTemplate.Values == null) || (!(fieldTemplate.Values.Any()))|| fieldTemplate.Values.First() == "")
            {
                return;
            }
            //comboValue - the value that will be written into textField
            var selected = fieldTemplate.Values.First();
            // First throws when no entry's ValueID text equals the selection, and because this
            // sits outside the try block the exception reaches the caller.
            var comboValue = fieldTemplate.ComboValues.First(cv => (cv.ValueID.ToString() == selected));

            try
            {
                foreach (PdfLoadedField pdfField in PdfLoadedDoc.Form.Fields)
                {
                    if (pdfField is PdfLoadedTextBoxField)
                    {
                        if (pdfField.Name == fieldTemplate.Keyword)
                        {
                            (pdfField as PdfLoadedTextBoxField).Text = comboValue.Value;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds one page per non-signature image, either to the template document (sized like its
        /// first page) or to the new document (default page size), and fits the image into the
        /// page's client area. It uses the same fit-and-centre arithmetic as BoundsCalculation,
        /// with the origin at 0,0.
        /// </summary>
        async Task MergeImagesToPdf(FieldTemplate pFieldTemplate, bool pLoadedDocument)
        {
            // SET IMAGE ON PDF
            List<Image> images = pFieldTemplate.Images;

            // Images with no name, or whose name contains "SIGNATURE", are skipped and get no
            // page.
            foreach (Image pImage in images.Where(i => (i.Name != null) && (!i.Name.Contains("SIGNATURE"))))
            {
                string imgName = pImage.Name;
                IFile imgFile = await CurrentFolder.GetFileAsync(imgName);
                Stream imgStream;
                if (pImage.MimeType != "pImage/jpeg")
                    imgStream = await _imageService.ConvertToJpg(imgFile.Path);
                else
                    imgStream = await imgFile.OpenAsync(FileAccess.Read);

                using (Stream imageStream = imgStream)
                using (PdfBitmap pdfBmp = new PdfBitmap(imgStream))
                {
                    try
                    {
                        // A failure while adding the page or drawing is caught, so that one image
                        // is left out and the loop moves on to the next.
                        PdfPageBase pg = pLoadedDocument ? PdfLoadedDoc.Pages.Add(PdfLoadedDoc.Pages[0].Size) : NewPdfDocument.Pages.Add();
                        PdfGraphics graphics = pg.Graphics;
                        SizeF size = pg.Graphics.ClientSize;

                        float x = 0;
                        float y = 0;
                        float width;
                        float height;
                        float xChange = size.Width / pdfBmp.Width;
                        float yChange = size.Height / pdfBmp.Height;

                        float xImg = x;
                        float yImg = y;

                        if (xChange < yChange)
                        {
                            width = pdfBmp.Width * xChange;
                            height = pdfBmp.Height * xChange;
                            yImg += (size.Height - height) / 2;
                        }
                        else
                        {
                            width = pdfBmp.Width * yChange;
                            height = pdfBmp.Height * yChange;
                            xImg += (size.Width - width) / 2;
                        }

                        graphics.DrawImage(pdfBmp, xImg, yImg, width, height);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }


    }
}
