using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

/// <summary>
/// Writes the pages an export print pass collected (GraphicsWriter.eap, one PNG each) into the file
/// the report save dialog named, as a PDF with one page per picture (MainForm.PrintPages; the
/// PdfSharp usings the decompiled MainForm.cs carried name the format). Each PDF page takes its
/// picture's size.
/// </summary>
internal static class cfy
{
    // GraphicsWriter.EndPage draws the pages at 200 dpi; the PNG itself may not carry it (Mono
    // writes none), so the page size is worked out from this.
    private const double PixelsPerInch = 200;

    internal static void ufs(List<MemoryStream> pages, string fileName)
    {
        using (PdfDocument document = new PdfDocument())
        {
            foreach (MemoryStream page in pages)
            {
                page.Position = 0;
                using (XImage image = XImage.FromStream(page))
                {
                    PdfPage pdfPage = document.AddPage();
                    pdfPage.Width = XUnit.FromInch(image.PixelWidth / PixelsPerInch);
                    pdfPage.Height = XUnit.FromInch(image.PixelHeight / PixelsPerInch);
                    using (XGraphics graphics = XGraphics.FromPdfPage(pdfPage))
                        graphics.DrawImage(image, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                }
            }
            document.Save(fileName);
        }
    }
}
