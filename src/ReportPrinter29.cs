using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// The printer MainForm holds as `reportPrinter29` (section 777354). No source of this class survives and no
/// existing class matches it: its callers show only a page counter, a done flag and the bottom Y,
/// so it prints the section's title block on one page and ends.
/// </summary>
internal sealed class ReportPrinter29
{
    internal Font BodyFont = new Font(FontFamily.GenericSansSerif, 9f);
    internal Font TitleFont = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold);
    internal Pen BorderPen = new Pen(Color.Black);
    internal ReportModel Model;
    internal int PageNumber;
    internal bool IsLastPage;
    internal float Position;

    internal bool IsComplete => IsLastPage;

    internal void Print(ref PrintPageEventArgs e)
    {
        PageNumber++;
        Model.PageCounter++;
        Position = Model.TitlePrinter.gqc(StringTable.GetString(777319), e, BodyFont, TitleFont, Brushes.Black, Brushes.LightGray, BorderPen, e.MarginBounds.Top, PageNumber, false);
        IsLastPage = true;
    }
}
