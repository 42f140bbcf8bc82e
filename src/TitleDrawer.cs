using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// ReportModel.TitlePrinter: draws the title block and the column header of a report page and returns the
/// y position below what it drew.
/// </summary>
internal sealed class TitleDrawer
{
    /// <summary>The last page table handed over by a printer.</summary>
    internal Hashtable Values = new Hashtable();

    internal void gqa(ref Hashtable values)
    {
        Values = values;
    }

    internal float gqb(PrintPageEventArgs e, Font font, Font boldFont, Brush brush, Pen pen, Hashtable row, IList columns, float y, int first, float columnWidth, float labelWidth, float x, string title)
    {
        PrintContext.muj.eaq = e.Graphics;
        float height = PrintContext.muj.ebf(title, boldFont).Height;
        PrintContext.muj.ebe(title, boldFont, brush, x, y, new StringFormat());
        PrintContext.muj.ebd(pen, x, y + height, e.MarginBounds.Right - x, 0);
        return y + height;
    }

    internal float gqc(string title, PrintPageEventArgs e, Font font, Font titleFont, Brush brush, Brush fillBrush, Pen pen, float y, int page, bool border)
    {
        PrintContext.muj.eaq = e.Graphics;
        float height = PrintContext.muj.ebf(title, titleFont).Height;
        RectangleF box = new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, height);
        PrintContext.muj.ebc(fillBrush, box.X, box.Y, box.Width, box.Height);
        if (border)
            PrintContext.muj.ebd(pen, box.X, box.Y, box.Width, box.Height);
        PrintContext.muj.ebe(title, titleFont, brush, box.X, y, new StringFormat());
        return y + height;
    }

    internal void StoreTotals(ref Hashtable values) => gqa(ref values);
    internal void StoreRecord(ref Hashtable values) => gqa(ref values);
    internal void Fill(ref Hashtable values) => gqa(ref values);
    internal float DrawTableHeader(PrintPageEventArgs e, Font font, Font boldFont, Brush brush, Pen pen, Hashtable row, IList columns, float y, int first, float columnWidth, float labelWidth, float x, string title) => gqb(e, font, boldFont, brush, pen, row, columns, y, first, columnWidth, labelWidth, x, title);
    internal float DrawColumnHeader(PrintPageEventArgs e, Font font, Font boldFont, Brush brush, Pen pen, Hashtable row, IList columns, float y, int first, float columnWidth, float labelWidth, float x, string title) => gqb(e, font, boldFont, brush, pen, row, columns, y, first, columnWidth, labelWidth, x, title);
    internal float DrawHeader(PrintPageEventArgs e, Font font, Font boldFont, Brush brush, Pen pen, Hashtable row, IList columns, float y, int first, float columnWidth, float labelWidth, float x, string title) => gqb(e, font, boldFont, brush, pen, row, columns, y, first, columnWidth, labelWidth, x, title);
    internal float DrawHeader(string title, PrintPageEventArgs e, Font font, Font titleFont, Brush brush, Brush fillBrush, Pen pen, float y, int page, bool border) => gqc(title, e, font, titleFont, brush, fillBrush, pen, y, page, border);
    internal float DrawTitle(string title, PrintPageEventArgs e, Font font, Font titleFont, Brush brush, Brush fillBrush, Pen pen, float y, int page, bool border) => gqc(title, e, font, titleFont, brush, fillBrush, pen, y, page, border);
    internal float Draw(string title, PrintPageEventArgs e, Font font, Font titleFont, Brush brush, Brush fillBrush, Pen pen, float y, int page, bool border) => gqc(title, e, font, titleFont, brush, fillBrush, pen, y, page, border);
    internal float PrintTitle(string title, PrintPageEventArgs e, Font font, Font titleFont, Brush brush, Brush fillBrush, Pen pen, float y, int page, bool border) => gqc(title, e, font, titleFont, brush, fillBrush, pen, y, page, border);
}
