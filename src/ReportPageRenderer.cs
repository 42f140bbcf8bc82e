using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// The printer MainForm holds as `reportPageRenderer` (section 777981). No source of this class survives and no
/// existing class matches it: its callers show only a page counter, a done flag and the bottom Y,
/// so it prints the section's title block on one page and ends. `pages` is read by MainForm's
/// Access and HTML exports; nothing that survives fills it, so it stays empty.
/// </summary>
internal sealed class ReportPageRenderer
{
    internal Font BodyFont = new Font(FontFamily.GenericSansSerif, 9f);
    internal Font TitleFont = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold);
    internal Pen BorderPen = new Pen(Color.Black);
    internal ReportModel Model;
    internal int pageNumber;
    internal Dictionary<int, Hashtable> pages = new Dictionary<int, Hashtable>();
    internal float Position;

    internal bool IsComplete => pageNumber > 0;

    internal void Print(ref PrintPageEventArgs e)
    {
        pageNumber++;
        Model.PageCounter++;
        Position = Model.TitlePrinter.gqc(StringTable.GetString(777936), e, BodyFont, TitleFont, Brushes.Black, Brushes.LightGray, BorderPen, e.MarginBounds.Top, pageNumber, false);
    }
}
