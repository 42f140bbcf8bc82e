using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// The state LedgerRowBuilder's pieces share and the join MainForm.OnPrintPage drives: one page
/// per store of Context.dqh (in key order), FillReport building its SectionData and DrawPage
/// drawing it.
/// </summary>
internal sealed partial class LedgerRowBuilder
{
    internal Font BodyFont;
    internal Font BoldFont;
    internal Pen GridPen;
    internal SolidBrush inv = new SolidBrush(Color.LightGray);
    internal ArrayList Columns = new ArrayList();
    internal Hashtable SectionData = new Hashtable();
    internal float CurrentY;
    internal int ItemCount;
    internal int SkipToRow;
    internal string ProfileName = "";
    internal bool finished;
    internal int pageCount;
    private string CurrentText;
    private Hashtable currentRow;
    private Hashtable lookupRow;
    private ArrayList columnKeys = new ArrayList();
    private ArrayList pageStarts = new ArrayList();
    private Hashtable formatValues = new Hashtable();
    private float rowHeight;
    private int currentStep;

    internal void Print(ref PrintPageEventArgs e)
    {
        ArrayList stores = new ArrayList(Context.dqh.Keys);
        stores.Sort();
        finished = false;
        if (pageCount < stores.Count)
            FillReport(ObjectToString.ovo(stores[pageCount]), "");
        CurrentY = e.MarginBounds.Top;
        DrawPage(e);
        pageCount++;
        if (pageCount < stores.Count)
        {
            e.HasMorePages = true;
            return;
        }
        pageCount = 0;
        finished = true;
    }

    internal bool IsComplete { get => finished; set => finished = value; }
    internal float Position => CurrentY;
}
