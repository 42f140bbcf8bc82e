/*
 * Prints a tabular report one page at a time with System.Drawing.Printing. PrintPage is the entry
 * point for each page, and each private Print* method draws one section at the current YPosition
 * through the shared GraphicsWriter held in PrintContext.muj. The sections run in a fixed order: a
 * summary block with per-item totals, then per-group details, then per-category details, then a
 * column legend. Each section keeps a row index and a done flag, so a section cut off at the
 * bottom of a page resumes at the same row on the next call. Column definitions and category names
 * are loaded once and shared by all sections, and the item names collected by the totals section
 * are read by the later detail sections. ColumnTotals carries sums across page breaks within a
 * section and is cleared between sections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// All drawing state lives in instance fields that persist between PrintPage calls. NormalFont,
/// BoldFont, LinePen and ReportData are read but never assigned in this class, so the caller must
/// set them before the first page is printed.
/// </summary>
internal sealed class ReportPrinter9
{
    /// <summary>
    /// Font for body text. It is also used to measure the label widths on each page and the title
    /// gap in PrintTitle.
    /// </summary>
    internal Font NormalFont;

    /// <summary>
    /// Font for section headers and column captions. Most sections derive _rowHeight and their
    /// label width from a caption measured in this font.
    /// </summary>
    internal Font BoldFont;

    internal Font LargeFont;

    /// <summary>
    /// Category names in the order they were first seen, with duplicates dropped. The list is
    /// loaded once while it is empty, and PrintCategoryDetails walks it through _categoryIndex.
    /// </summary>
    private List<string> _categories;

    private Hashtable _lookup1;

    private Hashtable _lookup2;

    private Hashtable _lookup3;

    private Hashtable _lookup4;

    private Hashtable _lookup5;

    private Hashtable _lookup6;

    private ArrayList _list1;

    private ArrayList _list2;

    /// <summary>
    /// Maps a parsed column key to its header caption. Because the dictionary is sorted, every
    /// section draws its value columns and totals in ascending key order, so headers and cells stay
    /// aligned.
    /// </summary>
    private SortedDictionary<int, string> _columns;

    /// <summary>
    /// Legend entries keyed 0..n-1 in load order. Each value joins two record fields so that
    /// PrintColumnLegend can split it on FieldSeparator.
    /// </summary>
    private SortedDictionary<int, string> _columnLegend;

    /// <summary>
    /// Item key to display text, filled while PrintItemTotals draws its rows. The group and
    /// category sections index it directly, so a key that was never added throws
    /// KeyNotFoundException.
    /// </summary>
    private SortedDictionary<int, string> _itemNames;

    /// <summary>
    /// Grouped records keyed by string. Only the constructor touches it here.
    /// </summary>
    internal Dictionary<string, Hashtable> GroupedRecords;

    /// <summary>
    /// Running sum per column key, plus one entry at GrandTotalKey. The sums survive page breaks
    /// inside a section, so a footer drawn on a later page still covers the rows drawn on earlier
    /// pages.
    /// </summary>
    internal Dictionary<int, float> ColumnTotals;

    /// <summary>
    /// Next detail row to draw. The item totals, group and category sections all share this index,
    /// and each resets it to 0 when it finishes a group, a category or the whole section. PrintPage
    /// prints the summary only while it is 0.
    /// </summary>
    private int _detailIndex;

    /// <summary>
    /// Next group to draw. It advances only after a group's last detail row, so a group cut off
    /// mid-way is started again with its group cells on the next page.
    /// </summary>
    private int _groupIndex;

    /// <summary>
    /// Zero means the column definitions have not been loaded. If a load returns no rows it stays
    /// 0, and loading is tried again on the next page.
    /// </summary>
    private int _columnCount;

    /// <summary>
    /// Next category to draw. It advances after each category finishes.
    /// </summary>
    private int _categoryIndex;

    /// <summary>
    /// Next legend row to draw.
    /// </summary>
    private int _legendIndex;

    /// <summary>
    /// Set true when the group section draws its footer. Set false when the section stops at the
    /// bottom of a page.
    /// </summary>
    private bool _groupsDone;

    /// <summary>
    /// Set true by PrintPage once all four sections are done, and exposed as IsComplete.
    /// </summary>
    internal bool ShowHeader;

    /// <summary>
    /// Set true when the item totals footer is drawn. Groups, categories and the legend all wait
    /// for it.
    /// </summary>
    private bool _totalsDone;

    /// <summary>
    /// Set true when the category footer is drawn. It gates the legend.
    /// </summary>
    private bool _categoriesDone;

    /// <summary>
    /// Set true after the last legend row. Together with the other three flags it triggers the
    /// reset at the end of PrintPage.
    /// </summary>
    private bool _legendDone;

    /// <summary>
    /// Scratch text reused by every draw step. It holds no meaning between calls.
    /// </summary>
    private string _text;

    private float _leftMargin;

    /// <summary>
    /// Current drawing Y. PrintPage resets it to MarginBounds.Top, PrintTitle moves it below the
    /// title, and every section advances it by whole rows.
    /// </summary>
    internal float YPosition;

    /// <summary>
    /// Height of one table row. Each section measures it again from its own caption, and PrintPage
    /// uses the latest value in its room checks before starting a section.
    /// </summary>
    private float _rowHeight;

    private float _labelWidth1;

    private float _labelWidth2;

    private float _labelWidth3;

    private float _labelWidth4;

    /// <summary>
    /// Height of a NormalFont line measured in PrintTitle. PrintSummary uses it as the cell height
    /// for note rows.
    /// </summary>
    private float _titleHeight;

    /// <summary>
    /// Y just below the title and its gap, recorded on every page.
    /// </summary>
    private float _contentTop;

    /// <summary>
    /// Y where the title started on the current page.
    /// </summary>
    private float _titleTop;

    /// <summary>
    /// Reset to 0 at the end of a full run.
    /// </summary>
    internal int CurrentRow;

    /// <summary>
    /// Defaults to eight in the constructor.
    /// </summary>
    internal int ColumnsPerPage;

    /// <summary>
    /// Incremented on every page and passed to the title printer. The end-of-run reset leaves it as
    /// it is.
    /// </summary>
    internal int PageNumber;

    private bool _newPage;

    internal Pen LinePen;

    internal Pen HighlightPen;

    internal Pen FramePen;

    internal Color BackgroundColor;

    /// <summary>
    /// Supplies the record loader, the dpk and dpj lookup tables, the dqo note lines, ReportMode,
    /// PageCounter and the title printer.
    /// </summary>
    internal ReportModel ReportData;

    internal RecordLoader ReportLayout;

    /// <summary>
    /// Fills the header bands and is passed to the title printer.
    /// </summary>
    private SolidBrush _headerBrush;

    /// <summary>
    /// Fills the label cells. Value cells are outlined only.
    /// </summary>
    private SolidBrush _cellBrush;

    /// <summary>
    /// Read from BrushProvider on every access, not cached.
    /// </summary>
    private static Brush TextBrush
    {
        get { return BrushProvider.qmb(); }
    }

    /// <summary>
    /// ColumnTotals key for the overall sum. Column keys share the same dictionary, so a column
    /// whose key equalled this value would have its sum merged with the grand total.
    /// </summary>
    private static int GrandTotalKey
    {
        get { return ConstantProvider.ohc(339); }
    }

    /// <summary>
    /// Separator char, cast from a ConstantProvider value. It splits note lines in PrintSummary and
    /// legend entries in PrintColumnLegend.
    /// </summary>
    private static char FieldSeparator
    {
        get { return (char)ConstantProvider.ohc(139); }
    }

    /// <summary>
    /// Creates the empty collections. PrintPage reads an empty _categories and a zero _columnCount
    /// as "load on first page".
    /// </summary>
    internal ReportPrinter9()
    {
        this._categories = new List<string>();
        this._lookup1 = new Hashtable();
        this._lookup2 = new Hashtable();
        this._lookup3 = new Hashtable();
        this._lookup4 = new Hashtable();
        this._lookup5 = new Hashtable();
        this._lookup6 = new Hashtable();
        this._list1 = new ArrayList();
        this._list2 = new ArrayList();
        this._columns = new SortedDictionary<int, string>();
        this._columnLegend = new SortedDictionary<int, string>();
        this._itemNames = new SortedDictionary<int, string>();
        this.GroupedRecords = new Dictionary<string, Hashtable>();
        this.ColumnTotals = new Dictionary<int, float>();
        // Defaults to eight.
        this.ColumnsPerPage = 8;
        // Starts true. PrintPage sets it true again on every page.
        this._newPage = true;
        this.BackgroundColor = SelfInstanceHolder471.rxb();
        this._headerBrush = new SolidBrush(SelfInstanceHolder486.ryf());
        // Three equal components give a neutral grey. Color.FromArgb throws ArgumentException if a
        // component falls outside 0–255.
        this._cellBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Prints one page. It measures labels, loads column and category data if not yet loaded, and
    /// draws the title. It then runs the next unfinished sections in order while space allows,
    /// setting e.HasMorePages whenever a section stops short or has no room to start. After all
    /// sections finish it resets the per-run state.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs e)
    {
        // The four label widths are measured again on every page with that page's Graphics.
        SizeF size = e.Graphics.MeasureString(StringTable.GetString(144542), this.NormalFont);
        this._labelWidth1 = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(144539), this.NormalFont);
        this._labelWidth2 = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(144515), this.NormalFont);
        this._labelWidth3 = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(144534), this.NormalFont);
        this._labelWidth4 = size.Width;
        // Every page starts drawing at the top margin. PrintTitle then moves YPosition below the
        // title.
        this.YPosition = e.MarginBounds.Top;

        // Column definitions are loaded only while _columnCount is 0. A true result from
        // FillRecordMaps gates reading the list, which holds one Hashtable per record.
        if (this._columnCount == 0)
        {
            ArrayList columnRows = new ArrayList();
            Hashtable columnRow = null;
            // Cleared so the dictionary holds only the rows from this load.
            this._columns.Clear();
            if (this.ReportData.Loader.FillRecordMaps(ref columnRows, StringTable.GetString(144506), StringTable.GetString(144485), "", false))
            {
                this._columnCount = columnRows.Count;
                for (int i = 0; i < columnRows.Count; i++)
                {
                    columnRow = (Hashtable)columnRows[i];
                    // The key is the parsed number of one field and the value is the caption
                    // field. SortedDictionary.Add throws ArgumentException if two records parse to
                    // the same key.
                    this._columns.Add(NumberParser2.ParseInt(Convert.ToString(columnRow[StringTable.GetString(144485)])), Convert.ToString(columnRow[StringTable.GetString(144475)]));
                    // The legend entry joins the caption, a separator string and a second field.
                    // It is keyed by the record's position, not by column key.
                    this._columnLegend.Add(i, string.Concat(Convert.ToString(columnRow[StringTable.GetString(144475)]), StringTable.GetString(144461), Convert.ToString(columnRow[StringTable.GetString(144459)])));
                }
            }
        }

        // Categories are loaded while the list is empty. A load with no rows leaves it empty, so
        // loading is tried again on the next page.
        if (this._categories.Count == 0)
        {
            ArrayList categoryRows = new ArrayList();
            Hashtable categoryRow = null;
            if (this.ReportData.Loader.FillRecordMaps(ref categoryRows, StringTable.GetString(144443), StringTable.GetString(144424), "", false))
            {
                for (int i = 0; i < categoryRows.Count; i++)
                {
                    categoryRow = (Hashtable)categoryRows[i];
                    // Keeps the first occurrence of each name and skips later repeats, preserving
                    // load order.
                    if (!this._categories.Contains(Convert.ToString(categoryRow[StringTable.GetString(144424)])))
                    {
                        this._categories.Add(Convert.ToString(categoryRow[StringTable.GetString(144424)]));
                    }
                }
            }
        }

        // The checked addition throws OverflowException instead of wrapping.
        this.PageNumber = checked(this.PageNumber + 1);
        ReportModel data = this.ReportData;
        // ReportData.PageCounter is advanced alongside PageNumber, so code holding ReportData sees
        // the same page count.
        data.PageCounter = checked(data.PageCounter + 1);
        // The title is drawn on every page before any section. That is why each section's room
        // check starts below the title.
        this.PrintTitle(e);
        this._newPage = true;

        // Sections run only while HasMorePages has not already been set true when the page is
        // entered.
        if (!e.HasMorePages)
        {
            if (!this._totalsDone)
            {
                // The summary is drawn only at the start of the totals section, when _detailIndex
                // is 0, and not on continuation pages. ColumnTotals is then cleared so the item
                // sums start from zero.
                if (this._detailIndex == 0)
                {
                    this.PrintSummary(e);
                    this.ColumnTotals.Clear();
                }

                // Draws its header and then resumes at _detailIndex. If it stops at the bottom of
                // a page, _totalsDone stays false and another page is requested.
                this.PrintItemTotals(e);
                if (!this._totalsDone)
                {
                    e.HasMorePages = true;
                }
            }

            // Groups start only after the totals are done, which may be on the same page. The room
            // check needs _rowHeight times a ConstantProvider factor below YPosition; if that much
            // space is missing, the whole section waits for the next page.
            if (!this._groupsDone && this._totalsDone)
            {
                if (this.YPosition + this._rowHeight * ConstantProvider.ohe(20) > e.PageBounds.Bottom)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    this.PrintGroupDetails(e);
                    if (!this._groupsDone)
                    {
                        e.HasMorePages = true;
                    }
                    else
                    {
                        // Cleared after the group footer so the category sums start at zero.
                        this.ColumnTotals.Clear();
                    }
                }
            }

            // Categories wait for the groups and use the same room check before they start.
            if (!this._categoriesDone && this._groupsDone)
            {
                if (this.YPosition + this._rowHeight * ConstantProvider.ohe(20) > e.PageBounds.Bottom)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    this.PrintCategoryDetails(e);
                    if (!this._categoriesDone)
                    {
                        e.HasMorePages = true;
                    }
                    else
                    {
                        // Cleared after the category footer.
                        this.ColumnTotals.Clear();
                    }
                }
            }

            // The legend runs only after the totals, groups and categories are all done.
            if (!this._legendDone && this._groupsDone && this._categoriesDone && this._totalsDone)
            {
                if (this.YPosition + this._rowHeight * ConstantProvider.ohe(20) > e.PageBounds.Bottom)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    this.PrintColumnLegend(e);
                    if (!this._legendDone)
                    {
                        e.HasMorePages = true;
                    }
                }
            }
        }

        // End of the report: all indexes and flags return to their start values and the item names
        // are dropped. _columns, _columnLegend, _categories, _columnCount and PageNumber are kept,
        // so a second run reuses the loaded columns and categories.
        if (this._groupsDone && this._categoriesDone && this._legendDone && this._totalsDone)
        {
            this._legendDone = false;
            this._groupsDone = false;
            this._categoriesDone = false;
            this._totalsDone = false;
            this._categoryIndex = 0;
            this._groupIndex = 0;
            this._detailIndex = 0;
            this._legendIndex = 0;
            this.CurrentRow = 0;
            this.ShowHeader = true;
            this._itemNames.Clear();
        }
    }

    /// <summary>
    /// Draws the page heading through ReportData.TitlePrinter.gqc, which returns the Y below the heading.
    /// One more line of NormalFont height is then left as a gap before the content.
    /// </summary>
    private void PrintTitle(PrintPageEventArgs e)
    {
        // The writer gets this page's Graphics before any measuring. Every Print* method does the
        // same, because the Graphics object belongs to one page.
        PrintContext.muj.eaq = e.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = e.PageSettings.Margins;
        float lineHeight = 0f;
        // The left margin is taken from PageSettings.Margins and stored for the title layout.
        this._leftMargin = margins.Left;
        this._titleTop = this.YPosition;
        this._text = StringTable.GetString(159227);
        SizeF size = writer.ebf(this._text, this.NormalFont);
        // Kept as the note cell height that PrintSummary uses later.
        this._titleHeight = size.Height;
        lineHeight = size.Height;
        // Passes both brushes, the line pen and the current PageNumber, and replaces YPosition
        // with the Y the title printer returns.
        this.YPosition = this.ReportData.TitlePrinter.gqc(StringTable.GetString(159195), e, this.NormalFont, this.BoldFont, this._headerBrush, this._cellBrush, this.LinePen, this.YPosition, this.PageNumber, false);
        this.YPosition += lineHeight;
        this._contentTop = this.YPosition;
    }

    /// <summary>
    /// Returns the dpk value for the key as a string, or an empty string when the key is absent. A
    /// null value also yields an empty string, because Convert.ToString(object) maps null to
    /// String.Empty.
    /// </summary>
    private string LookupInfo(string key)
    {
        if (this.ReportData.dpk.ContainsKey(key))
        {
            return Convert.ToString(this.ReportData.dpk[key]);
        }

        return "";
    }

    /// <summary>
    /// Draws the opening summary block in several parts: two side-by-side columns of label/value
    /// pairs, a thin band, a wider grid of pairs, an options grid whose values are picked from dpj
    /// flags and ReportMode, and then one row per note line. Values come from LookupInfo, so
    /// missing keys show as empty cells. On return YPosition sits one blank row below the notes.
    /// </summary>
    private void PrintSummary(PrintPageEventArgs e)
    {
        PrintContext.muj.eaq = e.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = e.PageSettings.Margins;
        float x = margins.Left;
        float labelWidth = 0f;
        float y = 0f;
        float halfWidth = 0f;
        float valueWidth = 0f;
        SizeF size = default(SizeF);
        StringFormat nearFormat = new StringFormat();
        nearFormat.Alignment = StringAlignment.Near;

        // The label and key arrays work as parallel pairs: label i is drawn beside the dpk value
        // for key i. Each loop runs over the label array's length, so each key array must be at
        // least as long as its label array.
        string[] leftLabels = new string[]
        {
            StringTable.GetString(232540), StringTable.GetString(232531), StringTable.GetString(160308), StringTable.GetString(232520), StringTable.GetString(232501)
        };
        string[] leftKeys = new string[]
        {
            StringTable.GetString(232486), StringTable.GetString(232473), StringTable.GetString(232459), StringTable.GetString(230389), StringTable.GetString(230368)
        };
        string[] middleLabels = new string[]
        {
            StringTable.GetString(160231), StringTable.GetString(160231), StringTable.GetString(160198), StringTable.GetString(160176), StringTable.GetString(232717), StringTable.GetString(232699)
        };
        string[] middleKeys = new string[]
        {
            StringTable.GetString(232642), StringTable.GetString(232629), StringTable.GetString(232616), StringTable.GetString(232600), StringTable.GetString(232570), StringTable.GetString(232554)
        };
        string[] rightLabels = new string[]
        {
            StringTable.GetString(230353), StringTable.GetString(230345), StringTable.GetString(230338), StringTable.GetString(230321), StringTable.GetString(230312), StringTable.GetString(230291)
        };
        string[] rightKeys = new string[]
        {
            StringTable.GetString(230281), StringTable.GetString(230269), StringTable.GetString(230258), StringTable.GetString(230235), StringTable.GetString(230218), StringTable.GetString(230209)
        };
        string[] lowerLabels = new string[]
        {
            StringTable.GetString(159118), StringTable.GetString(159096), StringTable.GetString(156224), StringTable.GetString(156218), StringTable.GetString(156193), StringTable.GetString(156179), StringTable.GetString(156112), StringTable.GetString(156091)
        };
        string[] lowerKeys = new string[]
        {
            StringTable.GetString(156055), StringTable.GetString(156017), StringTable.GetString(155995), StringTable.GetString(155981), StringTable.GetString(155968), StringTable.GetString(155955), StringTable.GetString(155947), StringTable.GetString(155934)
        };

        this._text = StringTable.GetString(160308);
        size = writer.ebf(this._text, this.NormalFont);
        // Row height and label width both come from one NormalFont caption. All five left labels
        // share that width.
        this._rowHeight = size.Height;
        labelWidth = size.Width;
        // MarginBounds.Width is an int, so this is integer division. For example, a width of 651
        // gives a halfWidth of 325.
        halfWidth = e.MarginBounds.Width / 2;
        this._text = StringTable.GetString(160278);
        // The header band spans the left half: fill, outline and bold text at the same rectangle.
        writer.ebc(this._headerBrush, x, this.YPosition, halfWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, halfWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        // Left rows start one row below the header.
        y = this.YPosition + this._rowHeight;

        // Each left row is a label cell of labelWidth followed by a value cell filling the rest of
        // the half. For example, with a halfWidth of 325 and a labelWidth of 90, the value cell is
        // 235 wide. X returns to the left margin after each row.
        for (int i = 0; i < leftLabels.Length; i++)
        {
            this._text = leftLabels[i];
            writer.ebc(this._cellBrush, x, y, labelWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, y, labelWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, y, nearFormat);
            x += labelWidth;
            float cellWidth = halfWidth - labelWidth;
            this._text = this.LookupInfo(leftKeys[i]);
            writer.ebd(this.LinePen, x, y, cellWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, y, nearFormat);
            y += this._rowHeight;
            x = margins.Left;
        }

        // The right block starts level with the left header, in the right half.
        y = this.YPosition;
        x = margins.Left + halfWidth;
        // Right-hand labels and values each get a width derived from halfWidth through two
        // ConstantProvider divisors.
        labelWidth = halfWidth / ConstantProvider.ohe(11) / ConstantProvider.ohe(3);
        for (int i = 0; i < rightLabels.Length; i++)
        {
            this._text = rightLabels[i];
            writer.ebc(this._cellBrush, x, y, labelWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, y, labelWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, y, nearFormat);
            x += labelWidth;
            this._text = this.LookupInfo(rightKeys[i]);
            writer.ebd(this.LinePen, x, y, labelWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, y, nearFormat);
            x += labelWidth;
            // Wraps after the third pair, so the six entries form two rows of three pairs.
            if (i == 2)
            {
                y += this._rowHeight;
                x = margins.Left + halfWidth;
            }
        }

        // Traced in rows: the left column uses row 0 for its header and rows 1–5 for its pairs. On
        // the right, rows 0–1 hold the right block, row 2 the header pair drawn next, and rows 3–5
        // the middle block. Both columns therefore end at row 6.
        y += this._rowHeight;
        this.YPosition = y;
        x = margins.Left;
        this._text = StringTable.GetString(230149);
        // First of two header cells on the right half, on row 2.
        writer.ebc(this._headerBrush, x + halfWidth, this.YPosition, halfWidth, this._rowHeight);
        writer.ebd(this.LinePen, x + halfWidth, this.YPosition, halfWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x + halfWidth, this.YPosition, nearFormat);
        this._text = StringTable.GetString(230120);
        // The second header cell starts halfWidth divided by a ConstantProvider value past the
        // first.
        writer.ebc(this._headerBrush, x + halfWidth + halfWidth / ConstantProvider.ohe(3), this.YPosition, halfWidth / ConstantProvider.ohe(3), this._rowHeight);
        writer.ebd(this.LinePen, x + halfWidth + halfWidth / ConstantProvider.ohe(3), this.YPosition, halfWidth / ConstantProvider.ohe(3), this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x + halfWidth + halfWidth / ConstantProvider.ohe(3), this.YPosition, nearFormat);
        this.YPosition += this._rowHeight;
        y = this.YPosition;
        x = margins.Left + halfWidth;
        // Label and value widths differ from the same base by the same ConstantProvider offset, in
        // opposite directions. Each pair therefore keeps twice the base width even though the
        // label is narrower than the value.
        labelWidth = halfWidth / ConstantProvider.ohe(3) / ConstantProvider.ohe(3) - ConstantProvider.ohe(25);
        valueWidth = halfWidth / ConstantProvider.ohe(3) / ConstantProvider.ohe(3) + ConstantProvider.ohe(25);

        for (int i = 0; i < middleLabels.Length; i++)
        {
            this._text = middleLabels[i];
            writer.ebc(this._cellBrush, x, y, labelWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, y, labelWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, y, nearFormat);
            x += labelWidth;
            this._text = this.LookupInfo(middleKeys[i]);
            writer.ebd(this.LinePen, x, y, valueWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, y, nearFormat);
            // Odd indexes wrap, so the six middle entries form three rows of two pairs.
            if (i % 2 != 0)
            {
                y += this._rowHeight;
                x = margins.Left + halfWidth;
            }
            else
            {
                x += valueWidth;
            }
        }

        x = margins.Left;
        // A thin filled band across the full width. Its height is a ConstantProvider value, not a
        // row height.
        writer.ebc(this._headerBrush, x, y, e.MarginBounds.Width, ConstantProvider.ohe(3));
        y += ConstantProvider.ohe(3);
        this.YPosition = y;
        // Uses the same label-narrower, value-wider split as the middle block, with the base taken
        // from the full margin width.
        labelWidth = e.MarginBounds.Width / ConstantProvider.ohe(20) / ConstantProvider.ohe(3) - ConstantProvider.ohe(25);
        valueWidth = e.MarginBounds.Width / ConstantProvider.ohe(20) / ConstantProvider.ohe(3) + ConstantProvider.ohe(25);

        for (int i = 0; i < lowerLabels.Length; i++)
        {
            this._text = lowerLabels[i];
            writer.ebc(this._cellBrush, x, y, labelWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, y, labelWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, y, nearFormat);
            x += labelWidth;
            this._text = this.LookupInfo(lowerKeys[i]);
            SizeF valueSize = writer.ebf(this._text, this.NormalFont);
            Font valueFont = this.NormalFont;
            // A value wider than its cell is drawn in a second font, built from a StringTable
            // family name and a ConstantProvider size. The cell keeps its width.
            if (valueSize.Width > valueWidth)
            {
                valueFont = new Font(StringTable.GetString(230096), ConstantProvider.ohe(19));
            }

            writer.ebd(this.LinePen, x, y, valueWidth, this._rowHeight);
            writer.ebe(this._text, valueFont, TextBrush, x, y, nearFormat);
            // Four pairs per row, so the eight entries form two rows. After the eighth pair, y has
            // already moved to the next row.
            if ((i + 1) % 4 == 0)
            {
                y += this._rowHeight;
                x = margins.Left;
            }
            else
            {
                x += valueWidth;
            }
        }

        // Adds one blank row before the options grid.
        y += this._rowHeight;
        this.YPosition = y;
        x = margins.Left;
        // Options grid: each row holds two label/value pairs, all using this one width.
        labelWidth = e.MarginBounds.Width / ConstantProvider.ohe(3) / ConstantProvider.ohe(3);
        this._text = StringTable.GetString(230079);
        writer.ebc(this._headerBrush, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        this.YPosition += this._rowHeight;

        this._text = StringTable.GetString(230050);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        // The default value text is used unless the dpj entry matches the compared string.
        this._text = StringTable.GetString(230038);
        if (Convert.ToString(this.ReportData.dpj[StringTable.GetString(231420)]) == StringTable.GetString(231386))
        {
            this._text = StringTable.GetString(231348);
        }

        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(231340);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(230038);
        // A three-way choice: one of two replacement texts, or the default when neither comparison
        // matches.
        if (Convert.ToString(this.ReportData.dpj[StringTable.GetString(231309)]) == StringTable.GetString(231386))
        {
            this._text = StringTable.GetString(231283);
        }
        else if (Convert.ToString(this.ReportData.dpj[StringTable.GetString(231309)]) == StringTable.GetString(231255))
        {
            this._text = StringTable.GetString(231253);
        }

        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        this.YPosition += this._rowHeight;
        x = margins.Left;

        this._text = StringTable.GetString(231231);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        // Another three-way choice, with its own default text.
        this._text = StringTable.GetString(231215);
        if (Convert.ToString(this.ReportData.dpj[StringTable.GetString(231205)]) == StringTable.GetString(231255))
        {
            this._text = StringTable.GetString(231185);
        }
        else if (Convert.ToString(this.ReportData.dpj[StringTable.GetString(231205)]) == StringTable.GetString(231152))
        {
            this._text = StringTable.GetString(231145);
        }

        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(246451);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        // The text shown depends only on whether ReportMode equals one StringTable string.
        if (this.ReportData.ReportMode == StringTable.GetString(246410))
        {
            this._text = StringTable.GetString(246407);
        }
        else
        {
            this._text = StringTable.GetString(246379);
        }

        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        this.YPosition += this._rowHeight;
        x = margins.Left;

        this._text = StringTable.GetString(246289);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(230038);
        if (Convert.ToString(this.ReportData.dpj[StringTable.GetString(246278)]) == StringTable.GetString(231386))
        {
            this._text = StringTable.GetString(231348);
        }

        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(246258);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(230038);
        if (Convert.ToString(this.ReportData.dpj[StringTable.GetString(246245)]) == StringTable.GetString(231386))
        {
            this._text = StringTable.GetString(231348);
        }

        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
        this.YPosition += this._rowHeight;
        x = margins.Left;

        // A fifth of the margin width, using integer division, so five note cells fill one row.
        float noteWidth = e.MarginBounds.Width / 5;
        this._text = StringTable.GetString(246225);
        writer.ebc(this._headerBrush, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        this.YPosition += this._rowHeight;

        for (int line = 0; line < this.ReportData.dqo.Count; line++)
        {
            if (line != 1)
            {
                // Slot 0 is empty because the first part takes its prefix from the line position
                // instead. Parts 1–4 take prefixes[part], so a line gets at most five prefix
                // slots.
                string[] prefixes = new string[]
                {
                    "", StringTable.GetString(246198), StringTable.GetString(246166), StringTable.GetString(246145), StringTable.GetString(246128)
                };
                string[] parts = this.ReportData.dqo[line].Split(new char[] { FieldSeparator });
                for (int part = 0; part < parts.Length; part++)
                {
                    this._text = "";
                    if (line == 0 && part == 0)
                    {
                        this._text = StringTable.GetString(246109);
                    }
                    else if (line > 1 && part == 0)
                    {
                        this._text = StringTable.GetString(246071);
                    }

                    if (part > 0)
                    {
                        this._text = prefixes[part];
                    }

                    // Each cell shows its prefix followed by the part text.
                    this._text = this._text + parts[part];
                    // Only the first cell of a note row is filled. The others are outlined only.
                    if (part == 0)
                    {
                        writer.ebc(this._cellBrush, x, this.YPosition, noteWidth, this._titleHeight);
                    }

                    writer.ebd(this.LinePen, x, this.YPosition, noteWidth, this._titleHeight);
                    writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                    x += noteWidth;
                }

                x = margins.Left;
                // Rows advance by _rowHeight even though the note cells are drawn _titleHeight
                // tall.
                this.YPosition += this._rowHeight;
            }
        }

        // Leaves one blank row after the notes.
        this.YPosition += this._rowHeight;
    }

    /// <summary>
    /// Draws the per-item totals table. Each item row shows two label cells, a name, one value per
    /// column and a row total. Values are queried per item and column and added to ColumnTotals.
    /// Item names are recorded in _itemNames for the later sections. When the page fills it returns
    /// with _totalsDone false and _detailIndex at the next row; otherwise it draws the footer of
    /// column and grand totals and marks the section done.
    /// </summary>
    private void PrintItemTotals(PrintPageEventArgs e)
    {
        float rowTotal = 0f;
        PrintContext.muj.eaq = e.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = e.PageSettings.Margins;
        float x = margins.Left;
        float labelWidth = 0f;
        float nameWidth = 0f;
        float columnWidth = 0f;
        SizeF size = default(SizeF);
        StringFormat centerFormat = new StringFormat();
        StringFormat farFormat = new StringFormat();
        StringFormat nearFormat = new StringFormat();
        centerFormat.Alignment = StringAlignment.Center;
        farFormat.Alignment = StringAlignment.Far;
        nearFormat.Alignment = StringAlignment.Near;
        ArrayList items = new ArrayList();
        ArrayList values = new ArrayList();
        Hashtable item = null;
        Hashtable value = null;

        // First pass over the item records: nameWidth becomes the width of the widest item name in
        // BoldFont.
        if (this.ReportData.Loader.FillRecordMaps(ref items, StringTable.GetString(247280), StringTable.GetString(247246), "", false))
        {
            for (int i = 0; i < items.Count; i++)
            {
                item = (Hashtable)items[i];
                string name = Convert.ToString(item[StringTable.GetString(247227)]);
                size = writer.ebf(name, this.BoldFont);
                if (size.Width > nameWidth)
                {
                    nameWidth = size.Width;
                }
            }
        }

        // The row height and label width come from a caption. The name column is never narrower
        // than that caption.
        this._text = StringTable.GetString(247208);
        size = writer.ebf(this._text, this.BoldFont);
        this._rowHeight = size.Height;
        labelWidth = size.Width;
        if (nameWidth < labelWidth)
        {
            nameWidth = labelWidth;
        }

        // The header band spans the full margin width.
        this._text = StringTable.GetString(247196);
        writer.ebc(this._headerBrush, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        this._text = StringTable.GetString(247168);
        // The caption for the value columns sits in an outlined span that starts at an offset
        // built from labelWidth and nameWidth and runs to x plus MarginBounds.Width.
        float spanStart = x + labelWidth * ConstantProvider.ohe(3) + nameWidth;
        writer.ebd(this.LinePen, spanStart, this.YPosition, e.MarginBounds.Width - (labelWidth * ConstantProvider.ohe(3) + nameWidth), this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, spanStart + (e.MarginBounds.Width - labelWidth * ConstantProvider.ohe(3) - nameWidth) / ConstantProvider.ohe(3), this.YPosition, centerFormat);
        this.YPosition += this._rowHeight;

        // Column header row: two label cells, the name cell, one caption per column in key order,
        // and a final total caption.
        this._text = StringTable.GetString(247173);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(247182);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(247208);
        writer.ebc(this._cellBrush, x, this.YPosition, nameWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, nameWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += nameWidth;
        // Value columns are a ConstantProvider fraction of labelWidth wide. The group and category
        // sections use the same rule.
        columnWidth = labelWidth / ConstantProvider.ohe(3);

        foreach (string column in this._columns.Values)
        {
            this._text = column;
            writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebe(this._text, this.BoldFont, TextBrush, x + columnWidth / ConstantProvider.ohe(3), this.YPosition, centerFormat);
            x += columnWidth;
        }

        this._text = StringTable.GetString(247133);
        writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x + columnWidth / ConstantProvider.ohe(3), this.YPosition, centerFormat);
        x += columnWidth;
        this.YPosition += this._rowHeight;
        x = margins.Left;

        // The records are loaded a second time for the detail rows, which resume at _detailIndex.
        // The header above is drawn again on every call, so a continuation page gets its own
        // header.
        if (this.ReportData.Loader.FillRecordMaps(ref items, StringTable.GetString(247280), StringTable.GetString(247246), "", false))
        {
            for (int row = this._detailIndex; row < items.Count; row++)
            {
                item = (Hashtable)items[row];
                string itemKey = Convert.ToString(item[StringTable.GetString(247015)]);
                // Needs room for this row and one more. On return nothing of this row has been
                // drawn or added, _detailIndex still points at it, and ColumnTotals keeps the sums
                // so far.
                if (this.YPosition + this._rowHeight + this._rowHeight > e.PageBounds.Bottom)
                {
                    this._totalsDone = false;
                    return;
                }

                // Add throws ArgumentException on a duplicate key. Because the room check comes
                // first, a row cut off by the page end is not added until it is actually drawn.
                this._itemNames.Add(NumberParser2.ParseInt(itemKey), Convert.ToString(item[StringTable.GetString(246897)]));
                this._text = Convert.ToString(item[StringTable.GetString(246897)]);
                writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                x += labelWidth;
                this._text = Convert.ToString(item[StringTable.GetString(246897)]);
                writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                // Same field as the first cell, but shown through ShapeSerialization.RightPart
                // with 2.
                writer.ebe(ShapeSerialization.RightPart(this._text, 2), this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                x += labelWidth;
                this._text = Convert.ToString(item[StringTable.GetString(247227)]);
                writer.ebc(this._cellBrush, x, this.YPosition, nameWidth, this._rowHeight);
                writer.ebd(this.LinePen, x, this.YPosition, nameWidth, this._rowHeight);
                writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                x += nameWidth;
                string filter = "";
                // The row total restarts for each item. The column and grand totals keep
                // accumulating.
                rowTotal = 0f;

                foreach (int columnKey in this._columns.Keys)
                {
                    // Entries are created before use because the Dictionary indexer throws
                    // KeyNotFoundException on a missing key.
                    if (!this.ColumnTotals.ContainsKey(columnKey))
                    {
                        this.ColumnTotals.Add(columnKey, 0f);
                    }

                    if (!this.ColumnTotals.ContainsKey(GrandTotalKey))
                    {
                        this.ColumnTotals.Add(GrandTotalKey, 0f);
                    }

                    writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
                    // One query per cell, filtered by item key and column key, so the table costs
                    // rows times columns queries.
                    filter = string.Concat(StringTable.GetString(246871), itemKey, StringTable.GetString(246829), columnKey.ToString());
                    if (this.ReportData.Loader.FillRecordMaps(ref values, StringTable.GetString(252914), StringTable.GetString(247015), filter, false))
                    {
                        for (int i = 0; i < values.Count; i++)
                        {
                            value = (Hashtable)values[i];
                            this._text = Convert.ToString(value[StringTable.GetString(251814)]);
                            // With Far alignment and x at the cell's right edge, values line up at
                            // the right of the cell.
                            writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
                            // For example, with columns 1 and 2: item A has values 3 and 4, giving
                            // a row total of 7. Item B has 5 and 1, giving 6. The footer then
                            // shows 8 and 5, and a grand total of 13.
                            this.ColumnTotals[columnKey] = this.ColumnTotals[columnKey] + NumberParser2.ParseFloat(this._text);
                            this.ColumnTotals[GrandTotalKey] = this.ColumnTotals[GrandTotalKey] + NumberParser2.ParseFloat(this._text);
                            rowTotal += NumberParser2.ParseFloat(this._text);
                        }
                    }

                    x += columnWidth;
                }

                writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
                writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
                writer.ebe(rowTotal.ToString(StringTable.GetString(256960)), this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
                this.YPosition += this._rowHeight;
                x = margins.Left;
                // Advanced only after the whole row is drawn. A return at the room check therefore
                // redraws nothing twice.
                this._detailIndex = row + 1;
            }
        }

        // The footer starts after the two label cells, under the name column, so its totals line
        // up under the value columns.
        x = margins.Left + labelWidth + labelWidth;
        this._text = StringTable.GetString(247133);
        writer.ebc(this._cellBrush, x, this.YPosition, nameWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, nameWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += nameWidth;

        float columnTotal;
        foreach (int columnKey in this._columns.Keys)
        {
            // TryGetValue leaves 0 when no row touched that column, for example when the item load
            // returned false.
            this.ColumnTotals.TryGetValue(columnKey, out columnTotal);
            this._text = columnTotal.ToString(StringTable.GetString(256960));
            writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
            x += columnWidth;
        }

        this.ColumnTotals.TryGetValue(GrandTotalKey, out columnTotal);
        this._text = columnTotal.ToString(StringTable.GetString(256960));
        writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
        x += columnWidth;
        this.YPosition += this._rowHeight;
        this.YPosition += this._rowHeight;
        // Clears the sums and resets the shared index so the group section starts at its first
        // detail.
        this.ColumnTotals.Clear();
        this._totalsDone = true;
        this._detailIndex = 0;
    }

    /// <summary>
    /// Draws the per-group table. Each group row shows code, a code suffix, a name and an info
    /// field, followed by its detail rows. Each detail row carries one value in the column named by
    /// the record. The section resumes at _groupIndex and _detailIndex after a page break, and ends
    /// with a footer of column and grand totals.
    /// </summary>
    private void PrintGroupDetails(PrintPageEventArgs e)
    {
        int detail = 0;
        PrintContext.muj.eaq = e.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = e.PageSettings.Margins;
        float x = margins.Left;
        float labelWidth = 0f;
        float columnWidth = 0f;
        float nameWidth = 0f;
        SizeF size = default(SizeF);
        StringFormat centerFormat = new StringFormat();
        StringFormat farFormat = new StringFormat();
        StringFormat nearFormat = new StringFormat();
        string filter = "";
        centerFormat.Alignment = StringAlignment.Center;
        farFormat.Alignment = StringAlignment.Far;
        nearFormat.Alignment = StringAlignment.Near;
        ArrayList groups = new ArrayList();
        ArrayList details = new ArrayList();
        Hashtable record = null;

        // First pass over the group records: finds the widest group name in BoldFont.
        if (this.ReportData.Loader.FillRecordMaps(ref groups, StringTable.GetString(256498), StringTable.GetString(256478), "", false))
        {
            for (int i = 0; i < groups.Count; i++)
            {
                record = (Hashtable)groups[i];
                string name = Convert.ToString(record[StringTable.GetString(260740)]);
                size = writer.ebf(name, this.BoldFont);
                if (size.Width > nameWidth)
                {
                    nameWidth = size.Width;
                }
            }
        }

        // Row height and label width come from a caption, and the name column is at least that
        // wide.
        this._text = StringTable.GetString(260725);
        size = writer.ebf(this._text, this.BoldFont);
        this._rowHeight = size.Height;
        labelWidth = size.Width;
        if (nameWidth < labelWidth)
        {
            nameWidth = labelWidth;
        }

        this._text = StringTable.GetString(260713);
        writer.ebc(this._headerBrush, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        this._text = StringTable.GetString(260698);
        // The caption span starts at an offset built from labelWidth times a ConstantProvider
        // factor plus nameWidth, and runs to the right margin.
        float spanStart = x + labelWidth * ConstantProvider.ohe(20) + nameWidth;
        writer.ebd(this.LinePen, spanStart, this.YPosition, e.MarginBounds.Width - (labelWidth * ConstantProvider.ohe(20) + nameWidth), this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, spanStart + (e.MarginBounds.Width - labelWidth * ConstantProvider.ohe(20) - nameWidth) / ConstantProvider.ohe(3), this.YPosition, centerFormat);
        this.YPosition += this._rowHeight;

        // Column header: two label cells, the name cell, two more label cells, the value columns
        // in key order, and the total caption.
        this._text = StringTable.GetString(260682);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(260532);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(260725);
        writer.ebc(this._cellBrush, x, this.YPosition, nameWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, nameWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += nameWidth;
        this._text = StringTable.GetString(260541);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(260558);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        columnWidth = labelWidth / ConstantProvider.ohe(3);

        foreach (string column in this._columns.Values)
        {
            this._text = column;
            writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebe(this._text, this.BoldFont, TextBrush, x + columnWidth / ConstantProvider.ohe(3), this.YPosition, centerFormat);
            x += columnWidth;
        }

        this._text = StringTable.GetString(260522);
        writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x + columnWidth / ConstantProvider.ohe(3), this.YPosition, centerFormat);
        x += columnWidth;
        this.YPosition += this._rowHeight;
        x = margins.Left;

        if (this.ReportData.Loader.FillRecordMaps(ref groups, StringTable.GetString(256498), StringTable.GetString(256478), "", false))
        {
            // Resumes at the first group not yet finished.
            for (int group = this._groupIndex; group < groups.Count; group++)
            {
                Hashtable groupRow = (Hashtable)groups[group];
                string groupKey = Convert.ToString(groupRow[StringTable.GetString(256478)]);
                string groupCode = Convert.ToString(groupRow[StringTable.GetString(260516)]);
                string groupInfo = Convert.ToString(groupRow[StringTable.GetString(260493)]);
                string groupName = Convert.ToString(groupRow[StringTable.GetString(260740)]);
                // Detail records are filtered by the group key. A group is drawn only when this
                // load returns true.
                filter = string.Concat(StringTable.GetString(260444), groupKey, StringTable.GetString(260419));
                if (this.ReportData.Loader.FillRecordMaps(ref details, StringTable.GetString(260398), StringTable.GetString(256478), filter, false))
                {
                    // Needs room for the group row plus several more rows, scaled by a
                    // ConstantProvider factor. Otherwise the section stops before drawing this
                    // group.
                    if (this.YPosition + this._rowHeight * ConstantProvider.ohe(3) + this._rowHeight > e.PageBounds.Bottom)
                    {
                        this._groupsDone = false;
                        return;
                    }

                    // On a continuation page the group cells are drawn again, because _groupIndex
                    // only advances once the group is complete. YPosition does not move after
                    // these cells, so the first detail row shares their line.
                    this._text = groupCode;
                    writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                    writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                    writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                    x += labelWidth;
                    this._text = groupCode;
                    writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                    writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                    // Same text as the code cell, but shown through ShapeSerialization.RightPart
                    // with 3.
                    writer.ebe(ShapeSerialization.RightPart(this._text, 3), this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                    x += labelWidth;
                    this._text = groupName;
                    writer.ebc(this._cellBrush, x, this.YPosition, nameWidth, this._rowHeight);
                    writer.ebd(this.LinePen, x, this.YPosition, nameWidth, this._rowHeight);
                    writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                    x += nameWidth;
                    this._text = groupInfo;
                    writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                    writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                    writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                    x += labelWidth;
                    // Resumes partway through this group if a previous page stopped inside it.
                    detail = this._detailIndex;

                    for (; detail < details.Count; detail++)
                    {
                        // A detail row is drawn only if it and one more row fit above the page
                        // edge. Otherwise the group continues on the next page from this row.
                        if (this.YPosition + this._rowHeight + this._rowHeight > e.PageBounds.Bottom)
                        {
                            this._groupsDone = false;
                            return;
                        }

                        record = (Hashtable)details[detail];
                        string itemKey = Convert.ToString(record[StringTable.GetString(260381)]);
                        int valueColumn = NumberParser2.ParseInt(Convert.ToString(record[StringTable.GetString(260360)]));
                        // Each detail row begins at a fixed offset from the left margin, so the
                        // group cells are not repeated on its lines.
                        x = margins.Left + labelWidth * ConstantProvider.ohe(11) + nameWidth;
                        // The item name comes from _itemNames, so every item referenced here must
                        // have been drawn by PrintItemTotals.
                        this._text = this._itemNames[NumberParser2.ParseInt(itemKey)];
                        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                        writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                        x += labelWidth;
                        float rowTotal = 0f;

                        foreach (int columnKey in this._columns.Keys)
                        {
                            if (!this.ColumnTotals.ContainsKey(columnKey))
                            {
                                this.ColumnTotals.Add(columnKey, 0f);
                            }

                            if (!this.ColumnTotals.ContainsKey(GrandTotalKey))
                            {
                                this.ColumnTotals.Add(GrandTotalKey, 0f);
                            }

                            writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
                            // Only the column named by the record gets the value. For example,
                            // with columns 1–3 and a valueColumn of 2 holding 5, only column 2
                            // shows 5, the row total is 5, and ColumnTotals[2] and the grand total
                            // each grow by 5. A valueColumn matching no key adds nothing.
                            if (columnKey == valueColumn)
                            {
                                this._text = Convert.ToString(record[StringTable.GetString(260336)]);
                                writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
                                this.ColumnTotals[columnKey] = this.ColumnTotals[columnKey] + NumberParser2.ParseFloat(this._text);
                                this.ColumnTotals[GrandTotalKey] = this.ColumnTotals[GrandTotalKey] + NumberParser2.ParseFloat(this._text);
                                rowTotal += NumberParser2.ParseFloat(this._text);
                            }

                            x += columnWidth;
                        }

                        writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
                        writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
                        writer.ebe(rowTotal.ToString(StringTable.GetString(260308)), this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
                        this.YPosition += this._rowHeight;
                        x = margins.Left + labelWidth * ConstantProvider.ohe(20);
                        // Points at the next detail, so a page break resumes after the last row
                        // drawn.
                        this._detailIndex = detail + 1;
                    }
                }

                // The group is complete: the detail index restarts for the next group and
                // _groupIndex moves past this one.
                x = margins.Left;
                this._detailIndex = 0;
                this._groupIndex = group + 1;
            }

            this.YPosition += this._rowHeight;
        }

        this.YPosition -= this._rowHeight;
        // Header columns run label, label, name, label, label, so this x is the start of the fifth
        // column. The footer label sits there and its totals fall under the value columns.
        x = margins.Left + labelWidth + labelWidth + nameWidth + labelWidth;
        this._text = StringTable.GetString(260522);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;

        float columnTotal;
        foreach (int columnKey in this._columns.Keys)
        {
            // TryGetValue yields 0 for columns no detail row touched.
            this.ColumnTotals.TryGetValue(columnKey, out columnTotal);
            this._text = columnTotal.ToString(StringTable.GetString(260308));
            writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
            x += columnWidth;
        }

        this.ColumnTotals.TryGetValue(GrandTotalKey, out columnTotal);
        this._text = columnTotal.ToString(StringTable.GetString(260308));
        writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
        x += columnWidth;
        this.YPosition += this._rowHeight;
        // Marks the section done and clears the sums for the category section.
        this._groupsDone = true;
        this.ColumnTotals.Clear();
    }

    /// <summary>
    /// Draws the per-category table. Each category row shows the category name and an empty cell,
    /// followed by one detail row per record, each with the item name and one value in its column.
    /// It resumes at _categoryIndex and _detailIndex after a page break. The footer shows only the
    /// totals that exist in ColumnTotals.
    /// </summary>
    private void PrintCategoryDetails(PrintPageEventArgs e)
    {
        int detail = 0;
        PrintContext.muj.eaq = e.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = e.PageSettings.Margins;
        float x = margins.Left;
        float labelWidth = 0f;
        float columnWidth = 0f;
        SizeF size = default(SizeF);
        StringFormat centerFormat = new StringFormat();
        StringFormat farFormat = new StringFormat();
        StringFormat nearFormat = new StringFormat();
        string filter = "";
        centerFormat.Alignment = StringAlignment.Center;
        farFormat.Alignment = StringAlignment.Far;
        nearFormat.Alignment = StringAlignment.Near;

        // Row height and label width come from a caption. There is no name column, so every fixed
        // column uses labelWidth.
        this._text = StringTable.GetString(262026);
        size = writer.ebf(this._text, this.BoldFont);
        this._rowHeight = size.Height;
        labelWidth = size.Width;
        this._text = StringTable.GetString(261994);
        writer.ebc(this._headerBrush, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        this._text = StringTable.GetString(261970);
        // The caption span starts labelWidth times a ConstantProvider factor from the left margin
        // and runs to the right margin.
        float spanStart = x + labelWidth * ConstantProvider.ohe(11);
        writer.ebd(this.LinePen, spanStart, this.YPosition, e.MarginBounds.Width - labelWidth * ConstantProvider.ohe(11), this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, spanStart + (e.MarginBounds.Width - labelWidth * ConstantProvider.ohe(11)) / ConstantProvider.ohe(3), this.YPosition, centerFormat);
        this.YPosition += this._rowHeight;

        // Column header: three label cells, then the value columns in key order, then the total
        // caption.
        this._text = StringTable.GetString(262005);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(262026);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(262010);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        columnWidth = labelWidth / ConstantProvider.ohe(3);

        foreach (string column in this._columns.Values)
        {
            this._text = column;
            writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebe(this._text, this.BoldFont, TextBrush, x + columnWidth / ConstantProvider.ohe(3), this.YPosition, centerFormat);
            x += columnWidth;
        }

        this._text = StringTable.GetString(261945);
        writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x + columnWidth / ConstantProvider.ohe(3), this.YPosition, centerFormat);
        x += columnWidth;
        this.YPosition += this._rowHeight;
        x = margins.Left;
        ArrayList rows = new ArrayList();
        Hashtable record = null;

        for (int category = this._categoryIndex; category < this._categories.Count; category++)
        {
            // _categoryIndex equals category on each pass, because the end of the previous pass
            // sets it to category + 1.
            string categoryName = this._categories[this._categoryIndex];
            // Stays empty, so the second cell of a category row is drawn blank.
            string secondText = "";
            // Detail records are filtered by the category name. The category is drawn only when
            // this load returns true.
            filter = string.Concat(StringTable.GetString(261931), categoryName, StringTable.GetString(261909));
            if (this.ReportData.Loader.FillRecordMaps(ref rows, StringTable.GetString(200642), StringTable.GetString(200588), filter, false))
            {
                // Needs room for the category row and one more before starting it.
                if (this.YPosition + this._rowHeight + this._rowHeight > e.PageBounds.Bottom)
                {
                    this._categoriesDone = false;
                    return;
                }

                this._text = categoryName;
                writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                x += labelWidth;
                this._text = secondText;
                writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                x += labelWidth;
                // Resumes partway through this category after a page break.
                detail = this._detailIndex;

                for (; detail < rows.Count; detail++)
                {
                    record = (Hashtable)rows[detail];
                    string itemKey = Convert.ToString(record[StringTable.GetString(200578)]);
                    int valueColumn = NumberParser2.ParseInt(Convert.ToString(record[StringTable.GetString(200555)]));
                    // Detail rows start a fixed offset in from the left margin. The first one
                    // shares the category row's line because YPosition has not moved.
                    x = margins.Left + labelWidth * ConstantProvider.ohe(3);
                    // The name lookup depends on PrintItemTotals having recorded this item key.
                    this._text = this._itemNames[NumberParser2.ParseInt(itemKey)];
                    writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
                    writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
                    writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
                    x += labelWidth;
                    float rowTotal = 0f;

                    foreach (int columnKey in this._columns.Keys)
                    {
                        if (!this.ColumnTotals.ContainsKey(columnKey))
                        {
                            this.ColumnTotals.Add(columnKey, 0f);
                        }

                        if (!this.ColumnTotals.ContainsKey(GrandTotalKey))
                        {
                            this.ColumnTotals.Add(GrandTotalKey, 0f);
                        }

                        writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
                        // As in the group section, only the record's own column shows and adds its
                        // value.
                        if (columnKey == valueColumn)
                        {
                            this._text = Convert.ToString(record[StringTable.GetString(200531)]);
                            writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
                            this.ColumnTotals[columnKey] = this.ColumnTotals[columnKey] + NumberParser2.ParseFloat(this._text);
                            this.ColumnTotals[GrandTotalKey] = this.ColumnTotals[GrandTotalKey] + NumberParser2.ParseFloat(this._text);
                            rowTotal += NumberParser2.ParseFloat(this._text);
                        }

                        x += columnWidth;
                    }

                    writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
                    writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
                    writer.ebe(rowTotal.ToString(StringTable.GetString(200521)), this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
                    this.YPosition += this._rowHeight;
                    x = margins.Left + labelWidth * ConstantProvider.ohe(3);
                    // _detailIndex is advanced before the check below, so a return resumes at the
                    // next row.
                    this._detailIndex = detail + 1;
                    // Unlike the group section, the check comes after the row is drawn. The
                    // category stops once the next row and one more would not fit.
                    if (this.YPosition + this._rowHeight + this._rowHeight > e.PageBounds.Bottom)
                    {
                        this._categoriesDone = false;
                        return;
                    }
                }
            }

            // The category is complete: the detail index restarts and the category index moves on.
            x = margins.Left;
            this._detailIndex = 0;
            this._categoryIndex = category + 1;
        }

        this.YPosition += this._rowHeight;
        this.YPosition -= this._rowHeight;
        // The header has three fixed columns, so the footer label goes in the third and its totals
        // fall under the value columns.
        x = margins.Left + labelWidth + labelWidth;
        this._text = StringTable.GetString(261945);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;

        float columnTotal;
        foreach (int columnKey in this._columns.Keys)
        {
            // Unlike the other footers, only totals present in ColumnTotals are drawn. If no
            // detail row was drawn, the footer shows just its label.
            if (this.ColumnTotals.ContainsKey(columnKey))
            {
                columnTotal = this.ColumnTotals[columnKey];
                this._text = columnTotal.ToString(StringTable.GetString(200521));
                writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
                writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
                writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
                x += columnWidth;
            }
        }

        if (this.ColumnTotals.ContainsKey(GrandTotalKey))
        {
            columnTotal = this.ColumnTotals[GrandTotalKey];
            this._text = columnTotal.ToString(StringTable.GetString(200521));
            writer.ebc(this._cellBrush, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebd(this.LinePen, x, this.YPosition, columnWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x + columnWidth, this.YPosition, farFormat);
            x += columnWidth;
        }

        // Marks the section done, leaves two rows of space, and clears the sums.
        this._categoriesDone = true;
        this.YPosition += this._rowHeight;
        this.YPosition += this._rowHeight;
        this.ColumnTotals.Clear();
    }

    /// <summary>
    /// Draws the column legend. Each entry built at load time is split on FieldSeparator: the first
    /// part goes in a label-width cell and the second in a cell as wide as the widest second part.
    /// The section resumes at _legendIndex after a page break and sets _legendDone once every entry
    /// is drawn.
    /// </summary>
    private void PrintColumnLegend(PrintPageEventArgs e)
    {
        int row = 0;
        string[] rowParts = null;
        PrintContext.muj.eaq = e.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = e.PageSettings.Margins;
        float x = margins.Left;
        float labelWidth = 0f;
        float textWidth = 0f;
        SizeF size = default(SizeF);
        StringFormat centerFormat = new StringFormat();
        StringFormat farFormat = new StringFormat();
        StringFormat nearFormat = new StringFormat();
        centerFormat.Alignment = StringAlignment.Center;
        farFormat.Alignment = StringAlignment.Far;
        nearFormat.Alignment = StringAlignment.Near;

        // Measures the widest second part in BoldFont. parts[1] throws IndexOutOfRangeException
        // for any entry that lacks the separator char.
        for (int i = 0; i < this._columnLegend.Count; i++)
        {
            this._text = this._columnLegend[i];
            string[] parts = this._text.Split(new char[] { FieldSeparator });
            this._text = parts[1];
            size = writer.ebf(this._text, this.BoldFont);
            if (size.Width > textWidth)
            {
                textWidth = size.Width;
            }
        }

        this._text = StringTable.GetString(200247);
        size = writer.ebf(this._text, this.BoldFont);
        this._rowHeight = size.Height;
        labelWidth = size.Width;
        // The text column is never narrower than the caption's width.
        if (labelWidth > textWidth)
        {
            textWidth = labelWidth;
        }

        // A full-width header band, then a caption row for the two legend columns.
        this._text = StringTable.GetString(200211);
        writer.ebc(this._headerBrush, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, e.MarginBounds.Width, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        this.YPosition += this._rowHeight;
        this._text = StringTable.GetString(200247);
        writer.ebc(this._cellBrush, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x += labelWidth;
        this._text = StringTable.GetString(204122);
        writer.ebc(this._cellBrush, x, this.YPosition, textWidth, this._rowHeight);
        writer.ebd(this.LinePen, x, this.YPosition, textWidth, this._rowHeight);
        writer.ebe(this._text, this.BoldFont, TextBrush, x, this.YPosition, nearFormat);
        x = margins.Left;
        this.YPosition += this._rowHeight;
        // Resumes after the last legend row drawn on the previous page.
        row = this._legendIndex;

        for (; row < this._columnLegend.Count; row++)
        {
            // Needs room for this row and one more. Otherwise the legend continues on the next
            // page from this row.
            if (this.YPosition + this._rowHeight + this._rowHeight > e.PageBounds.Bottom)
            {
                this._legendDone = false;
                return;
            }

            this._text = this._columnLegend[row];
            rowParts = this._text.Split(new char[] { FieldSeparator });
            this._text = rowParts[0];
            // Legend rows are outlined only, without a fill.
            writer.ebd(this.LinePen, x, this.YPosition, labelWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
            x += labelWidth;
            this._text = rowParts[1];
            writer.ebd(this.LinePen, x, this.YPosition, textWidth, this._rowHeight);
            writer.ebe(this._text, this.NormalFont, TextBrush, x, this.YPosition, nearFormat);
            this.YPosition += this._rowHeight;
            x = margins.Left;
            // Advanced after each row, so a page break never repeats a legend entry.
            this._legendIndex = row + 1;
        }

        // Leaves one blank row after the legend before marking it done.
        this.YPosition += this._rowHeight;
        x = margins.Left;
        this._legendDone = true;
    }

    /// <summary>
    /// Forwards to PrintPage with the same event args.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    /// <summary>
    /// Reports ShowHeader, which PrintPage sets true once all four sections have finished.
    /// </summary>
    internal bool IsComplete => ShowHeader;
    /// <summary>
    /// Exposes the current drawing Y.
    /// </summary>
    internal float Position => YPosition;
}
