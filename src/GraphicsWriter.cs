using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

/// <summary>
/// The drawing surface every printer draws through (PrintContext.muj). Each call draws on the
/// page Graphics set in eaq. A writer made with a pen (the export writer of MainForm.PrintPages)
/// also keeps the calls of the current page, and EndPage turns them into one PNG page in eap.
/// </summary>
internal sealed class GraphicsWriter
{
    /// <summary>The exported pages, one PNG stream each; null for a writer that does not collect.</summary>
    internal List<MemoryStream> eap;

    private Graphics graphics;

    private readonly List<Action<Graphics>> pageCalls = new List<Action<Graphics>>();

    // Exported pages are drawn at twice the page units, so 1/100 inch page units give 200 dpi.
    private const int ExportScale = 2;

    internal GraphicsWriter()
    {
    }

    // Every drawing call passes its own pen, so the border pen MainForm hands over is not kept.
    internal GraphicsWriter(Pen pen)
    {
        eap = new List<MemoryStream>();
    }

    /// <summary>
    /// The page Graphics. A new Graphics means a new page job (preview and printer pages each get
    /// their own), so calls kept for an unfinished page are dropped.
    /// </summary>
    internal Graphics eaq
    {
        get { return graphics; }
        set
        {
            if (value != graphics)
                pageCalls.Clear();
            graphics = value;
        }
    }

    internal Graphics Graphics { get { return eaq; } set { eaq = value; } }

    internal void ebc(Brush brush, float x, float y, float width, float height)
    {
        graphics.FillRectangle(brush, x, y, width, height);
        if (eap != null)
        {
            Brush copy = (Brush)brush.Clone();
            pageCalls.Add(g => g.FillRectangle(copy, x, y, width, height));
        }
    }

    internal void ebd(Pen pen, float x, float y, float width, float height)
    {
        graphics.DrawRectangle(pen, x, y, width, height);
        if (eap != null)
        {
            Pen copy = (Pen)pen.Clone();
            pageCalls.Add(g => g.DrawRectangle(copy, x, y, width, height));
        }
    }

    internal void ebe(string text, Font font, Brush brush, float x, float y, StringFormat format)
    {
        graphics.DrawString(text, font, brush, x, y, format);
        if (eap != null)
        {
            Brush copy = (Brush)brush.Clone();
            StringFormat formatCopy = (StringFormat)format.Clone();
            pageCalls.Add(g => g.DrawString(text, font, copy, x, y, formatCopy));
        }
    }

    internal SizeF ebf(string text, Font font)
    {
        return graphics.MeasureString(text, font);
    }

    internal void FillBox(Brush brush, float x, float y, float width, float height) { ebc(brush, x, y, width, height); }

    internal void FillRectangle(Brush brush, float x, float y, float width, float height) { ebc(brush, x, y, width, height); }

    internal void DrawBox(Pen pen, float x, float y, float width, float height) { ebd(pen, x, y, width, height); }

    internal void DrawRectangle(Pen pen, float x, float y, float width, float height) { ebd(pen, x, y, width, height); }

    internal void DrawText(string text, Font font, Brush brush, float x, float y, StringFormat format) { ebe(text, font, brush, x, y, format); }

    internal void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format) { ebe(text, font, brush, x, y, format); }

    internal SizeF MeasureText(string text, Font font) { return ebf(text, font); }

    internal SizeF MeasureString(string text, Font font) { return ebf(text, font); }

    internal SizeF Measure(string text, Font font) { return ebf(text, font); }

    /// <summary>
    /// Ends the current page (MainForm.FinishPage calls it while exporting): a collecting writer
    /// draws the kept calls on a white page of e.PageBounds and adds it to eap as a PNG.
    /// </summary>
    internal void EndPage(PrintPageEventArgs e)
    {
        if (eap != null && pageCalls.Count > 0)
        {
            Rectangle bounds = e.PageBounds;
            using (var page = new Bitmap(Math.Max(1, bounds.Width * ExportScale), Math.Max(1, bounds.Height * ExportScale)))
            {
                // Fonts are sized at the resolution the pages were measured at, so text fits
                // the cells the printer measured.
                page.SetResolution(graphics.DpiX, graphics.DpiY);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(ExportScale, ExportScale);
                    g.TranslateTransform(-bounds.X, -bounds.Y);
                    foreach (Action<Graphics> call in pageCalls)
                        call(g);
                }
                page.SetResolution(100 * ExportScale, 100 * ExportScale);
                var stream = new MemoryStream();
                page.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                eap.Add(stream);
            }
        }
        pageCalls.Clear();
    }
}
