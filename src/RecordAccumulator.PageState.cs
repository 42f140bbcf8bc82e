using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// The state RecordAccumulator's pieces share and the join MainForm.OnPrintPage drives. The piece
/// that filled LookupTable and Columns is lost (ProcessEntries has no caller), so they start empty.
/// </summary>
internal sealed partial class RecordAccumulator
{
    internal Font BodyFont;
    internal Font HeaderFont;
    internal Pen BorderPen;
    internal SolidBrush ShadeBrush = new SolidBrush(Color.LightGray);
    internal SolidBrush FillBrush = new SolidBrush(Color.WhiteSmoke);
    internal Hashtable LookupTable = new Hashtable();
    internal ArrayList Columns = new ArrayList();
    internal float YPosition;
    internal float LineHeight;
    internal int BreakIndex;
    internal int ItemCount;
    internal int RetryCount;
    internal int geh;
    internal bool IsComplete;
    private string CurrentText;
    internal ReportModel gen;
    internal RecordLoader Loader;

    /// <summary>
    /// One page per call. Columns past the page limit gen.ColumnsPerPage continue on the next page from
    /// BreakIndex (ItemCount is the first column not drawn); geh counts the pages of the run.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e)
    {
        IsComplete = false;
        geh++;
        ItemCount = BreakIndex;
        YPosition = e.MarginBounds.Top;
        PrintPage(e);
        if (ItemCount < Columns.Count && ItemCount > BreakIndex)
        {
            BreakIndex = ItemCount;
            e.HasMorePages = true;
            return;
        }
        BreakIndex = 0;
        geh = 0;
        IsComplete = true;
    }

    internal float Position => YPosition;

    // AutoBackupJob.AddEntries is this entry builder.
    internal void AddEntries(Hashtable source, ref Hashtable totals, string groupKey, string mode, string category, string configKey, string label, string region, string tag, double rate, float factor)
        => ProcessEntries(source, ref totals, groupKey, mode, category, configKey, label, region, tag, rate, factor);
}
