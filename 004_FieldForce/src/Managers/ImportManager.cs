namespace FieldForce.Managers
{
    using FieldForce.Model;
    using FieldForce.Model.Import;
    using FieldForce.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Syncfusion.Drawing;
    using Syncfusion.Pdf;
    using Syncfusion.Pdf.Graphics;
    using Syncfusion.Pdf.Parsing;

    /// <summary>
    /// The manager of importing.
    /// </summary>
    public class ImportManager
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="ImportManager"/> class.
        /// </summary>
        /// <param name="definition">The definition.</param>
        public ImportManager(System.Xml.Linq.XElement definition)
        {
            // Only a "PdfImport" element sets PdfDefinition; without it PDFs pass through
            // unchanged. ImageDefinition is never set here.
            var pdfElement = definition.Element("PdfImport");
            if (pdfElement != null)
            {
                this.PdfDefinition = new ImportDefinition(pdfElement);
            }
        }

        /// <summary>
        /// Gets or sets the pdf definition.
        /// </summary>
        public ImportDefinition PdfDefinition { get; set; }

        /// <summary>
        /// Gets or sets the image definition.
        /// </summary>
        public ImportDefinition ImageDefinition { get; set; }

        /// <summary>
        /// Imports the asynchronous.
        /// </summary>
        /// <param name="messageProcessorViewModel">The message processor view model.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="filename">The filename.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// A <see cref="Stream"/> or null.
        /// </returns>
        public async Task<Stream> ImportAsync(MessageProcessorViewModel messageProcessorViewModel, Stream stream, string filename, CancellationToken cancellationToken)
        {
            // The extension check ignores case, so "REPORT.PDF" is stamped too. A null or
            // extension-less filename falls through and the stream comes back untouched.
            if (Path.GetExtension(filename)?.ToLower() == ".pdf")
            {
                // PDFs are rebuilt only when a header or footer is configured; otherwise the
                // caller gets the same stream instance back, not a copy.
                if (this.PdfDefinition?.Header != null || this.PdfDefinition?.Footer != null)
                {
                    return await this.ImportPdfAsync(messageProcessorViewModel, stream, cancellationToken);
                }
            }

            return stream;
        }

        /// <summary>
        /// Imports the PDF asynchronous.
        /// </summary>
        /// <param name="messageProcessorViewModel">The message processor view model.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="MemoryStream"/>.</returns>
        public async Task<MemoryStream> ImportPdfAsync(MessageProcessorViewModel messageProcessorViewModel, Stream stream, CancellationToken cancellationToken)
        {
            // Both documents are disposed on exit, so the returned MemoryStream must be filled
            // before leaving the using blocks. The source stream is read but not disposed here.
            using (var sourceDocument = new PdfLoadedDocument(stream))
            {
                using (var targetDocument = new PdfDocument())
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    // Convert all of the pages, applying header and footer as necessary
                    var headerHeight = this.PdfDefinition.Header?.Height ?? 0f;
                    // A missing header or footer counts as zero height, so the page grows only by
                    // the parts that exist.
                    var footerHeight = this.PdfDefinition.Footer?.Height ?? 0f;
                    // Each action's image is cached per import, so one header logo is rendered
                    // once and drawn on every page.
                    var imageCache = new Dictionary<ImportAction, PdfImage>();

                    foreach (PdfLoadedPage loadedPage in sourceDocument.Pages)
                    {
                        // Add a section for each source page, with the size adjusted to fit both the original size and the header and footer additions
                        PdfSection section = targetDocument.Sections.Add();

                        float width;
                        float height;
                        float angle;
                        float translateX;
                        float translateY;
                        // Rotated pages are redrawn upright: width and height swap for 90 and 270,
                        // and the transform puts the content below the header band.
                        var rotation = loadedPage.Rotation;

                        switch (rotation)
                        {
                            case PdfPageRotateAngle.RotateAngle0:
                                width = loadedPage.Size.Width;
                                height = loadedPage.Size.Height;
                                angle = 0;
                                translateX = 0;
                                translateY = headerHeight;
                                break;
                            // After a 90 degree rotation the axes turn, so the header shift goes
                            // into X and the content moves back by its own width in Y. For a
                            // 600x800 page with a 50 header, width is 800 and translateY is -800.
                            case PdfPageRotateAngle.RotateAngle90:
                                width = loadedPage.Size.Height;
                                height = loadedPage.Size.Width;
                                angle = 90;
                                translateX = headerHeight;
                                translateY = -width;
                                break;
                            // At 180 degrees both axes flip, so the offsets are negative. The
                            // header height is subtracted so the content still starts below the
                            // header.
                            case PdfPageRotateAngle.RotateAngle180:
                                width = loadedPage.Size.Width;
                                height = loadedPage.Size.Height;
                                angle = 180;
                                translateX = -width;
                                translateY = -height - headerHeight;
                                break;
                            case PdfPageRotateAngle.RotateAngle270:
                                width = loadedPage.Size.Height;
                                height = loadedPage.Size.Width;
                                angle = 270;
                                translateX = -height - headerHeight;
                                translateY = 0;
                                break;
                            default:
                                // Any rotation outside the four right angles stops the whole
                                // import.
                                throw new Exception("Unknown rotation");
                        }

                        // The page height grows by header plus footer. For example, an 842 high
                        // page with a 60 header and a 40 footer becomes 942 high.
                        var targetPageSize = new SizeF(width, height + headerHeight + footerHeight);
                        // Orientation is set from the final size so landscape pages keep their
                        // shape. Margins are zeroed so the template and bands line up with page
                        // coordinates.
                        section.PageSettings.Orientation = targetPageSize.Width > targetPageSize.Height ? PdfPageOrientation.Landscape : PdfPageOrientation.Portrait;
                        section.PageSettings.Size = targetPageSize;
                        section.PageSettings.Margins.All = 0;

                        PdfPage targetPage = section.Pages.Add();
                        PdfTemplate loadedTemplate = loadedPage.CreateTemplate();
                        // Save and Restore keep the rotation and translation away from the header
                        // and footer, which are drawn in unrotated page space.
                        PdfGraphicsState graphicsState = targetPage.Graphics.Save();
                        targetPage.Graphics.RotateTransform(angle);
                        targetPage.Graphics.TranslateTransform(translateX, translateY);
                        targetPage.Graphics.DrawPdfTemplate(loadedTemplate, new PointF(0, 0));
                        targetPage.Graphics.Restore(graphicsState);

                        // Do header and footer separately
                        if (this.PdfDefinition.Header?.Height > 0f)
                        {
                            await ImportManager.ProcessSectionDefinitionAsync(messageProcessorViewModel, targetPage, this.PdfDefinition.Header, 0, imageCache);
                        }

                        if (this.PdfDefinition.Footer?.Height > 0f)
                        {
                            await ImportManager.ProcessSectionDefinitionAsync(messageProcessorViewModel, targetPage, this.PdfDefinition.Footer, headerHeight + height, imageCache);
                        }

                        // Cancellation is checked after each page, so a long document stops
                        // between pages and no partial PDF is returned.
                        cancellationToken.ThrowIfCancellationRequested();
                    }

                    // Turn the destination into memory and return it
                    var result = new MemoryStream();
                    targetDocument.Save(result);
                    // Rewinding lets callers read the saved PDF from the start.
                    result.Seek(0, SeekOrigin.Begin);
                    return result;
                }
            }
        }

        /// <summary>
        /// Processes the section definition asynchronous.
        /// </summary>
        /// <param name="messageProcessorViewModel">The message processor view model.</param>
        /// <param name="targetPage">The target page.</param>
        /// <param name="sectionDefinition">The section definition.</param>
        /// <param name="verticalOffset">The vertical offset.</param>
        /// <param name="imageCache">The image cache.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        private static async Task ProcessSectionDefinitionAsync(MessageProcessorViewModel messageProcessorViewModel, PdfPage targetPage, SectionDefinition sectionDefinition, float verticalOffset, Dictionary<ImportAction, PdfImage> imageCache)
        {
            // Actions are drawn in list order, so later ones paint over earlier ones.
            foreach (var importAction in sectionDefinition.ImportActions)
            {
                // Work out what the size of the rendering should be, note that this might be for a header or footer so may not be the entire size of the target page
                // and this may restrict the rendering size of a label or image
                var renderWidth = targetPage.Size.Width - importAction.Margin.HorizontalSize;
                var renderHeight = sectionDefinition.Height - importAction.Margin.VerticalSize;

                // The cache key is the action object, and the size was fixed on the first render.
                // Every page shares one width because the width comes from the content, not the
                // page.
                if (!imageCache.TryGetValue(importAction, out var pdfImage))
                {
                    var image = await importAction.RenderAsync(messageProcessorViewModel, renderWidth, renderHeight);
                    // A null render stores nothing and draws nothing, and it is tried again on
                    // each page.
                    if (image != null)
                    {
                        using (var stream = new MemoryStream(image))
                        {
                            pdfImage = PdfImage.FromStream(stream);
                            imageCache[importAction] = pdfImage;
                        }
                    }
                }

                if (pdfImage != null)
                {
                    // The image is scaled uniformly to fit inside the area, keeping its aspect
                    // ratio. For example, a 200x100 image in a 400x50 area gets a ratio of min(2,
                    // 0.5) = 0.5, giving 100x50.
                    var wRatio = Math.Min(renderWidth / pdfImage.Width, renderHeight / pdfImage.Height);
                    var rWidth = pdfImage.Width * wRatio;
                    var rHeight = pdfImage.Height * wRatio;

                    var x = importAction.Margin.Left;
                    switch (importAction.HorizontalAlignment)
                    {
                        // Stretch does not stretch; it centres like Center, because scaling is
                        // always uniform. Left, and any unlisted value, keeps x at the left
                        // margin.
                        case HorizontalAlignment.Center:
                        case HorizontalAlignment.Stretch:
                            x += (renderWidth - rWidth) / 2;
                            break;
                        case HorizontalAlignment.Right:
                            x += renderWidth - rWidth;
                            break;
                    }

                    var y = importAction.Margin.Top;
                    switch (importAction.VerticalAlignment)
                    {
                        case VerticalAlignment.Center:
                        case VerticalAlignment.Stretch:
                            y += (renderHeight - rHeight) / 2;
                            break;
                        case VerticalAlignment.Bottom:
                            y += renderHeight - rHeight;
                            break;
                    }

                    targetPage.Graphics.DrawImage(pdfImage, x, y + verticalOffset, rWidth, rHeight);
                }

                // This is reset so the next action's cache lookup starts clean and never reuses
                // this image.
                pdfImage = null;
            }
        }
    }
}
