/*
 * Prints a grouped, multi-page report through PrintPage events, with one DrawPage call per page.
 * On the first page DrawPage collects the distinct group keys from a ReportStore query. Then, for
 * each key in turn, LoadGroup rebuilds the per-row-id tables of position values, deducted values
 * and totals from ReportModel and ReportStore. DrawGroupHeader, DrawColumnHeaders and DrawRows
 * then draw the header block, the two-row column header and the detail and summary lines. CursorY
 * is the shared vertical position that every drawing method reads and advances. Paging state
 * survives between calls in CurrentRowIndex, newGroup, resumeGroupKey and resumeRowIndex, so a
 * group cut by a page break is reloaded and resumed on the next page; any exception resets that
 * state and cancels the job.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed class ReportPrinter17
{
    /// <summary>
    /// RegularFont, BoldFont, the pens, ReportModel and ReportStore are not created by this class
    /// and must be assigned before the first DrawPage call. BoldFont measurements of caption
    /// strings define every column width, so changing this font changes the whole grid.
    /// </summary>
    internal Font RegularFont;

    internal Font BoldFont;

    internal Font SmallFont;

    /// <summary>
    /// Distinct group keys in order of first appearance. DrawPage fills it only while it is empty,
    /// so it is built once on the first page and reused by every later page and every later print
    /// run; CurrentRowIndex indexes into it.
    /// </summary>
    private List<string> groupKeys;

    private Hashtable summaryTable;

    /// <summary>
    /// Scratch slot for the record most recently read. LoadGroup overwrites it with each item it
    /// loads, and DrawGroupHeader later measures its cell widths from fields read here, so those
    /// widths depend on the last record assigned before the header is drawn.
    /// </summary>
    private Hashtable currentRow;

    /// <summary>
    /// First history record of the current item. It is replaced only when the history query returns
    /// rows, so an item without history leaves the previous item's record here.
    /// </summary>
    private Hashtable historyRow;

    /// <summary>
    /// First record of the per-line detail lookup in DrawRows. When that lookup fails the previous
    /// record stays, so the cell shows the value from an earlier line or, before any success, reads
    /// from the empty table made in the constructor.
    /// </summary>
    private Hashtable detailRow;

    private Hashtable extraTable;

    /// <summary>
    /// These four tables keyed by group key keep, for each key, the trimmed field value from the
    /// first qualifying record that carried that key; later records with the same key do not
    /// overwrite them. DrawGroupHeader prints firstGroupValues, secondGroupValues and
    /// thirdGroupValues, and DrawRows prints groupLabels in its first column.
    /// </summary>
    private Hashtable firstGroupValues;

    private Hashtable groupLabels;

    private Hashtable secondGroupValues;

    private Hashtable thirdGroupValues;

    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedGroups;

    internal Dictionary<int, Hashtable> RowCache;

    private int rowCounter;

    /// <summary>
    /// Reset to 0 by DrawPage at the start of every group and assigned nowhere else in this class,
    /// so each comparison with 1 in LoadGroup yields false and BuildPrimaryBreakdown always
    /// receives detailed as false.
    /// </summary>
    private int detailFlag;

    /// <summary>
    /// Resume point set by DrawRows when the page fills: the row id key to continue from. DrawRows
    /// skips every key below it, which relies on groupNames being sorted ascending. DrawPage treats
    /// a non-zero value here or in resumeRowIndex as a page break inside the current group.
    /// </summary>
    private int resumeGroupKey;

    /// <summary>
    /// Index of the first detail line to print for the resumed key. It applies only to that key:
    /// DrawRows sets it back to 0 after the key's summary line, so the following keys start at
    /// their first line.
    /// </summary>
    private int resumeRowIndex;

    /// <summary>
    /// Distinct from the event's HasMorePages. DrawPage sets it to false when a page starts with
    /// the first group key and to true once every key has been printed, so IsComplete reads true
    /// after a finished run.
    /// </summary>
    internal bool HasMorePages = false;

    private string firstText;

    private string secondText;

    /// <summary>
    /// Values shown in the most recent group header, stored before placeholder text replaces an
    /// empty value. DrawPage checks the next key's three values against these to decide whether a
    /// new header is drawn.
    /// </summary>
    private string lastSecondGroup;

    private string lastFirstGroup;

    private string lastThirdGroup;

    /// <summary>
    /// Indexes 0 to 14 hold the grid captions. Their BoldFont widths are the column widths used by
    /// DrawColumnHeaders, by the first five cells of a detail line and by the whole summary line,
    /// so editing a caption resizes its column.
    /// </summary>
    private string[] columnHeaders;

    /// <summary>
    /// Per-position tables keyed first by row id and then by position, which is the ItemLines field
    /// index minus 7. LoadGroup creates the inner dictionaries for every registered row id together
    /// with its groupNames entry, so DrawRows can index any of them with a groupNames key.
    /// </summary>
    private SortedDictionary<int, SortedDictionary<int, double>> baseValues;

    private SortedDictionary<int, SortedDictionary<int, double>> afterFirstDeduction;

    private SortedDictionary<int, SortedDictionary<int, double>> afterSecondDeduction;

    private SortedDictionary<int, SortedDictionary<int, double>> afterThirdDeduction;

    /// <summary>
    /// Upper bound minus lower bound, both parsed from the ColumnSources entry of a position;
    /// filled only for positions that have a ColumnValues entry.
    /// </summary>
    private SortedDictionary<int, SortedDictionary<int, double>> rangeDifferences;

    private SortedDictionary<int, SortedDictionary<int, double>> extraValues;

    /// <summary>
    /// Parsed ReportModel.dpe entry for the same positions as extraValues.
    /// </summary>
    private SortedDictionary<int, SortedDictionary<int, double>> secondaryValues;

    /// <summary>
    /// Note text per position, filled only where ColumnValues has an entry. The count of this inner
    /// dictionary, not that of baseValues, is the number of detail lines DrawRows prints for a row
    /// id.
    /// </summary>
    private SortedDictionary<int, SortedDictionary<int, string>> rowNotes;

    /// <summary>
    /// Group factor per row id, formatted by SelfInstanceHolder020.qof; DrawRows parses it back and
    /// formats it again for the last summary column.
    /// </summary>
    private SortedDictionary<int, string> groupFactors;

    /// <summary>
    /// Model name per row id. Its keys, ascending because it is a SortedDictionary, give the order
    /// in which DrawRows prints row ids.
    /// </summary>
    private SortedDictionary<int, string> groupNames;

    /// <summary>
    /// Number of per-position fields of each non-excluded line, stored as the line length minus 8.
    /// </summary>
    private Dictionary<int, double> rowCounts;

    /// <summary>
    /// Rating and size text per row id, shown after fixed caption prefixes in the two merged cells
    /// of the summary line.
    /// </summary>
    private Dictionary<int, string> groupPrefixValues;

    private Dictionary<int, string> groupSuffixValues;

    /// <summary>
    /// Line totals per row id as formatted strings: the total, then the total after one, two and
    /// three deductions, in the same order as the per-position tables. Rows that are filtered out
    /// or excluded get no entry, and DrawRows reads these tables through ValueOrEmpty.
    /// </summary>
    private Dictionary<int, string> totalBase;

    private Dictionary<int, string> totalAfterFirst;

    private Dictionary<int, string> totalAfterSecond;

    private Dictionary<int, string> totalAfterThird;

    private string cellText;

    /// <summary>
    /// Group key being printed. DrawPage sets it before calling LoadGroup. DrawGroupHeader and
    /// DrawRows use it to look up per-key values and to build the detail query.
    /// </summary>
    private string currentGroupKey;

    private float leftMargin;

    /// <summary>
    /// Shared vertical drawing position in page units. DrawPage resets it to the top margin on
    /// every page, DrawTitle replaces it with the title printer's result, and each other drawing
    /// method advances it by the lines it draws.
    /// </summary>
    internal float CursorY;

    /// <summary>
    /// Scratch width for merged header and summary cells; each use first recomputes it from the
    /// widths of the columns the cell spans.
    /// </summary>
    private float spanWidth;

    private float firstColumnWidth;

    private float secondColumnWidth;

    /// <summary>
    /// Width of a sample string, remeasured on every page. It is the left indent before the first
    /// grid column in both the caption rows and the data lines.
    /// </summary>
    private float indexColumnWidth;

    private float fourthColumnWidth;

    private float titleHeight;

    private float headerBottom;

    private float headerTop;

    /// <summary>
    /// Index in groupKeys of the group being printed, or the next one to print. It survives between
    /// pages and stays put when a page breaks inside a group, so that group is reloaded on the next
    /// page. It returns to 0 after the last group or after an error.
    /// </summary>
    internal int CurrentRowIndex;

    internal int ColumnCount = ConstantProvider.ohc(15);

    internal int PageNumber;

    /// <summary>
    /// True while the next group must start with its own header. It is set when a page breaks
    /// inside a group and when a header is drawn, and cleared after each group finishes. Its
    /// initial value comes from a constant.
    /// </summary>
    private bool newGroup = ConstantProvider.ohc(3) != 0;

    /// <summary>
    /// LinePen outlines the group header cells and the merged caption cells; ThinPen outlines the
    /// cells of the caption row, the detail lines and the summary line.
    /// </summary>
    internal Pen LinePen;

    internal Pen BorderPen;

    internal Pen ThinPen;

    internal Color BackgroundColor = SelfInstanceHolder471.rxb();

    /// <summary>
    /// Source of the flags (UseStoredPages, UseFixedRates, LayoutType, ReportMode) and lookup
    /// tables (ItemLines, Thresholds, MappedKeys, ColumnValues and others) that LoadGroup and
    /// DrawRows read; its PageCounter and TitlePrinter are also used on every page.
    /// </summary>
    internal ReportModel ReportModel;

    /// <summary>
    /// Record source for the group key scan, the item, history and order lookups, and the per-line
    /// detail lookup.
    /// </summary>
    internal RecordLoader ReportStore;

    private SolidBrush headerBrush = new SolidBrush(SelfInstanceHolder486.ryf());

    /// <summary>
    /// Fill for the caption row and the summary cells. The three equal colour components, all taken
    /// from one constant, give a grey shade.
    /// </summary>
    private SolidBrush cellBrush;

    /// <summary>
    /// Creates every collection empty and fills the column captions; no group data is loaded until
    /// the first DrawPage call.
    /// </summary>
    internal ReportPrinter17()
    {
        this.groupKeys = new List<string>();
        this.summaryTable = new Hashtable();
        this.currentRow = new Hashtable();
        this.historyRow = new Hashtable();
        this.detailRow = new Hashtable();
        this.extraTable = new Hashtable();
        this.firstGroupValues = new Hashtable();
        this.groupLabels = new Hashtable();
        this.secondGroupValues = new Hashtable();
        this.thirdGroupValues = new Hashtable();
        this.nestedGroups = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        this.RowCache = new Dictionary<int, Hashtable>();
        this.firstText = "";
        this.secondText = "";
        this.lastSecondGroup = "";
        this.lastFirstGroup = "";
        this.lastThirdGroup = "";
        // Only indexes 0 to 14 are assigned; the array length comes from a constant.
        string[] headers = new string[ConstantProvider.ohc(52)];
        headers[0] = StringTable.GetString(204034);
        headers[1] = StringTable.GetString(204006);
        headers[2] = StringTable.GetString(204001);
        headers[3] = StringTable.GetString(203997);
        headers[4] = StringTable.GetString(203984);
        headers[5] = StringTable.GetString(203972);
        headers[6] = StringTable.GetString(203965);
        headers[7] = StringTable.GetString(203948);
        headers[8] = StringTable.GetString(203941);
        headers[9] = StringTable.GetString(203931);
        headers[10] = StringTable.GetString(211164);
        headers[11] = StringTable.GetString(211152);
        headers[12] = StringTable.GetString(211144);
        headers[13] = StringTable.GetString(211138);
        headers[14] = StringTable.GetString(211100);
        this.columnHeaders = headers;
        this.baseValues = new SortedDictionary<int, SortedDictionary<int, double>>();
        this.afterFirstDeduction = new SortedDictionary<int, SortedDictionary<int, double>>();
        this.afterSecondDeduction = new SortedDictionary<int, SortedDictionary<int, double>>();
        this.afterThirdDeduction = new SortedDictionary<int, SortedDictionary<int, double>>();
        this.rangeDifferences = new SortedDictionary<int, SortedDictionary<int, double>>();
        this.extraValues = new SortedDictionary<int, SortedDictionary<int, double>>();
        this.secondaryValues = new SortedDictionary<int, SortedDictionary<int, double>>();
        this.rowNotes = new SortedDictionary<int, SortedDictionary<int, string>>();
        this.groupFactors = new SortedDictionary<int, string>();
        this.groupNames = new SortedDictionary<int, string>();
        this.rowCounts = new Dictionary<int, double>();
        this.groupPrefixValues = new Dictionary<int, string>();
        this.groupSuffixValues = new Dictionary<int, string>();
        this.totalBase = new Dictionary<int, string>();
        this.totalAfterFirst = new Dictionary<int, string>();
        this.totalAfterSecond = new Dictionary<int, string>();
        this.totalAfterThird = new Dictionary<int, string>();
        this.cellBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Prints one page and reports through the event args whether another page follows. Each call
    /// draws the title, then walks groupKeys from CurrentRowIndex, loading and drawing groups until
    /// the keys run out, there is no room for a new group header, or DrawRows leaves a resume
    /// point. When the last group ends, it resets the paging fields so the next run starts over.
    /// </summary>
    internal void DrawPage(ref PrintPageEventArgs b)
    {
        float rowHeight = 0f;
        SizeF size = new SizeF();
        ArrayList list = new ArrayList();
        try
        {
            size = b.Graphics.MeasureString(StringTable.GetString(211072), RegularFont);
            firstColumnWidth = size.Width;
            size = b.Graphics.MeasureString(StringTable.GetString(211016), RegularFont);
            secondColumnWidth = size.Width;
            size = b.Graphics.MeasureString(StringTable.GetString(211022), RegularFont);
            indexColumnWidth = size.Width;
            size = b.Graphics.MeasureString(StringTable.GetString(211032), RegularFont);
            fourthColumnWidth = size.Width;
            // rowHeight is the BoldFont line height of a sample string and is the gap left between
            // consecutive groups that share a header. size keeps this measurement for the space
            // check before a new header.
            size = b.Graphics.MeasureString(StringTable.GetString(211025), BoldFont);
            rowHeight = size.Height;
            // Each page starts at the top margin, and the title is drawn from here.
            CursorY = b.MarginBounds.Top;
            // The key scan runs only while groupKeys is empty. A record counts only if it has the
            // group key field and a second field whose trimmed value, after InputValidator.opf,
            // equals a fixed string.
            if (groupKeys.Count == 0)
            {
                if (ReportStore.FillRecordMaps(ref list, StringTable.GetString(211011), StringTable.GetString(211003), "", false))
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        currentRow = (Hashtable)list[i];
                        if (currentRow.ContainsKey(StringTable.GetString(210978)))
                        {
                            if (StringEquality.pmg(InputValidator.opf(StringTrimmer.pmy(ObjectToString.ovo(currentRow[StringTable.GetString(210966)]))), StringTable.GetString(210961)))
                            {
                                string groupKey = StringTrimmer.pmy(ObjectToString.ovo(currentRow[StringTable.GetString(210978)]));
                                // Keys are deduplicated with their first-appearance order kept.
                                // Example: records with keys B, A, B give groupKeys B, A, and B's
                                // per-key values come from the first B record.
                                if (!groupKeys.Contains(groupKey))
                                {
                                    groupKeys.Add(groupKey);
                                }
                                if (!firstGroupValues.ContainsKey(groupKey))
                                {
                                    firstGroupValues.Add(groupKey, StringTrimmer.pmy(ObjectToString.ovo(currentRow[StringTable.GetString(210959)])));
                                }
                                if (!groupLabels.ContainsKey(groupKey))
                                {
                                    groupLabels.Add(groupKey, StringTrimmer.pmy(ObjectToString.ovo(currentRow[StringTable.GetString(210954)])));
                                }
                                if (!secondGroupValues.ContainsKey(groupKey))
                                {
                                    secondGroupValues.Add(groupKey, StringTrimmer.pmy(ObjectToString.ovo(currentRow[StringTable.GetString(210949)])));
                                }
                                if (!thirdGroupValues.ContainsKey(groupKey))
                                {
                                    thirdGroupValues.Add(groupKey, StringTrimmer.pmy(ObjectToString.ovo(currentRow[StringTable.GetString(210944)])));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A failed scan shows a message and cancels the job without touching the
                    // paging fields. groupKeys stays empty, so the next print attempt scans again.
                    MessageDisplay.qef(StringTable.GetString(212987), StringTable.GetString(212180), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                    b.Cancel = true;
                    return;
                }
            }
            // PageNumber counts the pages in this run and is passed to the title drawer.
            // ReportModel.PageCounter is incremented separately and is never reset here.
            PageNumber++;
            ReportModel.PageCounter++;
            DrawTitle(b);
            // Only a page that starts with the first group marks the run as in progress; later
            // pages of the same run leave the field alone.
            if (CurrentRowIndex == 0)
            {
                HasMorePages = false;
            }
            while (CurrentRowIndex < groupKeys.Count)
            {
                currentGroupKey = groupKeys[CurrentRowIndex];
                rowCounter = 0;
                detailFlag = 0;
                // LoadGroup runs before the header is drawn, and it runs again on every page that
                // continues this group, because each call clears and rebuilds all per-row-id
                // tables. It also updates currentRow, which DrawGroupHeader reads.
                LoadGroup(currentGroupKey, ObjectToString.ovo(firstGroupValues[currentGroupKey]));
                // The header is skipped only when this is not the first group, newGroup is false
                // and all three StringComparer2.pho checks of the last header's values against
                // this key's values are false; in every other case a header is drawn after the
                // space check.
                if (CurrentRowIndex != 0
                    && !newGroup
                    && !StringComparer2.pho(lastThirdGroup, ObjectToString.ovo(thirdGroupValues[currentGroupKey]))
                    && !StringComparer2.pho(lastFirstGroup, ObjectToString.ovo(firstGroupValues[currentGroupKey]))
                    && !StringComparer2.pho(lastSecondGroup, ObjectToString.ovo(secondGroupValues[currentGroupKey])))
                {
                    // Lines continue under the existing header after one blank bold line.
                    CursorY += rowHeight;
                }
                else
                {
                    newGroup = true;
                    // The space check happens only before a new group header, and only when
                    // ReportModel.UseStoredPages is set. With UseStoredPages false, printing never breaks the page here.
                    if (CursorY >= b.MarginBounds.Bottom - size.Height * ConstantProvider.ohe(19) && ReportModel.UseStoredPages)
                    {
                        // CurrentRowIndex is not advanced and newGroup stays true, so the next
                        // page reloads this group and starts it with its header.
                        b.HasMorePages = true;
                        break;
                    }
                    DrawGroupHeader(b);
                }
                if (!b.HasMorePages)
                {
                    DrawColumnHeaders(b);
                    DrawRows(b);
                }
                // DrawRows left a resume point because the page filled. The index stays on this
                // group so the next page reloads it, and newGroup makes that page draw the group
                // header again before the remaining lines.
                if (resumeGroupKey > 0 || resumeRowIndex > 0)
                {
                    b.HasMorePages = true;
                    newGroup = true;
                    break;
                }
                // The group finished on this page, so the next key may continue under the same
                // header.
                newGroup = false;
                CurrentRowIndex++;
            }
            // Every group has been printed. The paging fields go back to their start values so a
            // new run begins at the first group with page 1. Nothing here sets the event's
            // HasMorePages, so this page is the last one.
            if (CurrentRowIndex >= groupKeys.Count)
            {
                CurrentRowIndex = 0;
                PageNumber = 0;
                resumeGroupKey = 0;
                resumeRowIndex = 0;
                HasMorePages = true;
            }
        }
        catch (Exception)
        {
            // Any exception, from drawing, from lookups or from a repeated row id in LoadGroup,
            // resets paging to the first group and cancels the job. The exception itself is not
            // reported.
            CurrentRowIndex = 0;
            PageNumber = 0;
            resumeGroupKey = 0;
            resumeRowIndex = 0;
            b.HasMorePages = false;
            b.Cancel = true;
        }
    }

    /// <summary>
    /// Records the title line height and the top and bottom of the title block. It passes the
    /// caption, fonts, brushes, pen, CursorY and PageNumber to ReportModel.TitlePrinter.gqc and
    /// takes that call's return value as the new CursorY.
    /// </summary>
    private void DrawTitle(PrintPageEventArgs b)
    {
        // Each drawing method assigns the page's Graphics here before measuring or drawing through
        // the writer.
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        leftMargin = margins.Left;
        headerTop = CursorY;
        cellText = StringTable.GetString(213333);
        SizeF size = writer.ebf(cellText, RegularFont);
        titleHeight = size.Height;
        cellText = StringTable.GetString(215018);
        CursorY = ReportModel.TitlePrinter.gqc(cellText, b, RegularFont, BoldFont, headerBrush, cellBrush, LinePen, CursorY, PageNumber, true);
        headerBottom = CursorY;
    }

    /// <summary>
    /// Draws the group header as two rows of equal-height cells: a filled row of three captions,
    /// then a row with the current key's three group values. Cell widths are measured from the
    /// caption or from the matching currentRow field, whichever StringLength.oox reports as longer.
    /// The values drawn come from the per-key tables and are recorded in the last-value fields for
    /// DrawPage.
    /// </summary>
    private void DrawGroupHeader(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        float x = margins.Left;
        SizeF size = default(SizeF);
        float[] widths = new float[8];
        float lineHeight;
        string[] values = new string[3];
        values[0] = ObjectToString.ovo(currentRow[StringTable.GetString(225104)]);
        values[1] = ObjectToString.ovo(currentRow[StringTable.GetString(229238)]);
        values[2] = ObjectToString.ovo(currentRow[StringTable.GetString(229233)]);
        string[] titles = new string[3];
        titles[0] = StringTable.GetString(229226);
        titles[1] = StringTable.GetString(229221);
        titles[2] = StringTable.GetString(229215);
        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Center;
        size = writer.ebf(StringTable.GetString(229228), BoldFont);
        lineHeight = size.Height;
        // A blank line of the same height separates the header from whatever was drawn above it.
        CursorY += lineHeight;
        for (int i = 0; i < titles.Length; i++)
        {
            cellText = titles[i];
            // The width follows the longer text. Example: a caption of length 6 and a currentRow
            // value of length 10 measure the value, so a long value widens the cell while a short
            // one leaves it at caption width.
            if (StringLength.oox(values[i]) > StringLength.oox(titles[i]))
            {
                size = writer.ebf(values[i], BoldFont);
            }
            else
            {
                size = writer.ebf(titles[i], BoldFont);
            }
            if (i == titles.Length - 1)
            {
                // The last cell's width is scaled by a constant factor. widths records the final
                // value so the value row below uses the same cell widths.
                size.Width = size.Width * ConstantProvider.ohe(157);
            }
            widths[i] = size.Width;
            writer.ebc(headerBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(LinePen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, BoldFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, format);
            x += size.Width;
        }
        CursorY += lineHeight;
        x = margins.Left;

        cellText = "";
        if (firstGroupValues.ContainsKey(currentGroupKey))
        {
            cellText = ObjectToString.ovo(firstGroupValues[currentGroupKey]);
        }
        // The raw value is recorded before an empty one is replaced with the placeholder, so the
        // check in DrawPage sees the empty string, not the placeholder.
        lastFirstGroup = cellText;
        if (StringEquality.pmg(cellText, ""))
        {
            cellText = StringTable.GetString(229209);
        }
        writer.ebd(LinePen, x, CursorY, widths[0], lineHeight);
        writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + widths[0] / ConstantProvider.ohe(3), CursorY, format);
        x += widths[0];

        cellText = "";
        if (secondGroupValues.ContainsKey(currentGroupKey))
        {
            cellText = ObjectToString.ovo(secondGroupValues[currentGroupKey]);
        }
        lastSecondGroup = cellText;
        if (StringEquality.pmg(cellText, ""))
        {
            cellText = StringTable.GetString(229209);
        }
        writer.ebd(LinePen, x, CursorY, widths[1], lineHeight);
        writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + widths[1] / ConstantProvider.ohe(3), CursorY, format);
        x += widths[1];

        cellText = "";
        if (thirdGroupValues.ContainsKey(currentGroupKey))
        {
            cellText = ObjectToString.ovo(thirdGroupValues[currentGroupKey]);
        }
        lastThirdGroup = cellText;
        if (StringEquality.pmg(cellText, ""))
        {
            cellText = StringTable.GetString(229209);
        }
        writer.ebd(LinePen, x, CursorY, widths[2], lineHeight);
        writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + widths[2] / ConstantProvider.ohe(3), CursorY, format);
        x += widths[2];

        // Leaves CursorY just below the value row, which is where DrawColumnHeaders starts.
        CursorY += lineHeight;
    }

    /// <summary>
    /// Draws the two caption rows of the grid. The first row leaves the width of captions 0 to 5
    /// blank, then draws three filled merged cells over captions 6 and 7, 8 to 11, and 12 to 14.
    /// The second row draws every caption in its own filled cell. All widths come from BoldFont
    /// measurements of the same captions, which keeps the merged cells lined up with the columns
    /// below.
    /// </summary>
    private void DrawColumnHeaders(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        float x = margins.Left;
        SizeF size = default(SizeF);
        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Center;
        // Both rows start after the index indent, the same offset DrawRows uses.
        x += indexColumnWidth;
        size = writer.ebf(columnHeaders[0], BoldFont);
        x += size.Width;
        size = writer.ebf(columnHeaders[1], BoldFont);
        x += size.Width;
        size = writer.ebf(columnHeaders[2], BoldFont);
        x += size.Width;
        size = writer.ebf(columnHeaders[3], BoldFont);
        x += size.Width;
        size = writer.ebf(columnHeaders[4], BoldFont);
        x += size.Width;
        size = writer.ebf(columnHeaders[5], BoldFont);
        x += size.Width;

        size = writer.ebf(columnHeaders[6], BoldFont);
        spanWidth = size.Width;
        size = writer.ebf(columnHeaders[7], BoldFont);
        spanWidth += size.Width;
        // The merged cell's height comes from measuring its own caption; its width is the sum of
        // the spanned captions' widths.
        size = writer.ebf(StringTable.GetString(229127), BoldFont);
        writer.ebc(headerBrush, x, CursorY, spanWidth, size.Height);
        writer.ebd(LinePen, x, CursorY, spanWidth, size.Height);
        writer.ebe(StringTable.GetString(229127), BoldFont, BrushProvider.qmb(), x + spanWidth / ConstantProvider.ohe(3), CursorY, format);
        x += spanWidth;

        size = writer.ebf(columnHeaders[8], BoldFont);
        spanWidth = size.Width;
        size = writer.ebf(columnHeaders[9], BoldFont);
        spanWidth += size.Width;
        size = writer.ebf(columnHeaders[10], BoldFont);
        spanWidth += size.Width;
        size = writer.ebf(columnHeaders[11], BoldFont);
        spanWidth += size.Width;
        size = writer.ebf(StringTable.GetString(229079), BoldFont);
        writer.ebc(headerBrush, x, CursorY, spanWidth, size.Height);
        writer.ebd(LinePen, x, CursorY, spanWidth, size.Height);
        writer.ebe(StringTable.GetString(229079), BoldFont, BrushProvider.qmb(), x + spanWidth / ConstantProvider.ohe(3), CursorY, format);
        x += spanWidth;

        size = writer.ebf(columnHeaders[12], BoldFont);
        spanWidth = size.Width;
        size = writer.ebf(columnHeaders[13], BoldFont);
        spanWidth += size.Width;
        size = writer.ebf(columnHeaders[14], BoldFont);
        spanWidth += size.Width;
        size = writer.ebf(StringTable.GetString(229061), BoldFont);
        writer.ebc(headerBrush, x, CursorY, spanWidth, size.Height);
        writer.ebd(LinePen, x, CursorY, spanWidth, size.Height);
        writer.ebe(StringTable.GetString(229061), BoldFont, BrushProvider.qmb(), x + spanWidth / ConstantProvider.ohe(3), CursorY, format);

        // Moves down by the height measured for the last merged caption before drawing the caption
        // row.
        CursorY += size.Height;
        x = margins.Left;
        x += indexColumnWidth;
        for (int i = 0; i < columnHeaders.Length; i++)
        {
            cellText = columnHeaders[i];
            // The width is measured on the full caption, but the drawn text has one substring
            // removed by StringReplacer.plo, so the column keeps the width of the full caption.
            size = writer.ebf(cellText, BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            cellText = StringReplacer.plo(cellText, StringTable.GetString(301798), "");
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, format);
            x += size.Width;
        }
        CursorY += size.Height;
        leftMargin = margins.Left;
        spanWidth = size.Height * ConstantProvider.ohe(20);
    }

    /// <summary>
    /// For each row id of the loaded group, starting at resumeGroupKey, draws its detail lines and
    /// then one summary line. It stops with a resume point when the page fills and UseStoredPages
    /// is set, and clears the resume point when it completes normally. Detail lines take their
    /// first five widths from columnHeaders and their value column widths from valueHeaders; the
    /// summary line uses columnHeaders widths throughout.
    /// </summary>
    private void DrawRows(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        float x = margins.Left;
        SizeF size = default(SizeF);
        StringFormat centerFormat = new StringFormat();
        centerFormat.Alignment = StringAlignment.Center;
        StringFormat rightFormat = new StringFormat();
        rightFormat.Alignment = StringAlignment.Far;
        StringFormat leftFormat = new StringFormat();
        leftFormat.Alignment = StringAlignment.Near;
        ArrayList records = new ArrayList();
        // Captions used only to measure the value and note column widths of detail lines; indexes
        // 0 to 7 are read.
        string[] valueHeaders = new string[10];
        valueHeaders[0] = StringTable.GetString(301661);
        valueHeaders[1] = StringTable.GetString(305375);
        valueHeaders[2] = StringTable.GetString(305331);
        valueHeaders[3] = StringTable.GetString(305318);
        valueHeaders[4] = StringTable.GetString(305282);
        valueHeaders[5] = StringTable.GetString(305268);
        valueHeaders[6] = StringTable.GetString(305253);
        valueHeaders[7] = StringTable.GetString(310085);
        valueHeaders[8] = StringTable.GetString(310073);
        valueHeaders[9] = StringTable.GetString(309934);
        // Order of the value columns in each detail line: range difference, extra, secondary, then
        // the base value and the values after one, two and three deductions.
        SortedDictionary<int, SortedDictionary<int, double>>[] valueTables = new SortedDictionary<int, SortedDictionary<int, double>>[7];
        valueTables[0] = rangeDifferences;
        valueTables[1] = extraValues;
        valueTables[2] = secondaryValues;
        valueTables[3] = baseValues;
        valueTables[4] = afterFirstDeduction;
        valueTables[5] = afterSecondDeduction;
        valueTables[6] = afterThirdDeduction;
        // Number formats matched by index to valueTables; the loop reads only the first seven.
        string[] valueFormats = new string[10];
        valueFormats[0] = StringTable.GetString(301695);
        valueFormats[1] = StringTable.GetString(301692);
        valueFormats[2] = StringTable.GetString(301692);
        valueFormats[3] = StringTable.GetString(301689);
        valueFormats[4] = StringTable.GetString(301689);
        valueFormats[5] = StringTable.GetString(301689);
        valueFormats[6] = StringTable.GetString(301689);
        valueFormats[7] = StringTable.GetString(301686);
        valueFormats[8] = StringTable.GetString(301686);
        valueFormats[9] = StringTable.GetString(301692);
        // Every line starts after the index indent.
        x += indexColumnWidth;

        foreach (int groupKey in groupNames.Keys)
        {
            int key = groupKey;
            // Row ids below the resume key were printed on an earlier page; because groupNames is
            // sorted, the skipped ids form a leading run.
            if (key < resumeGroupKey)
            {
                continue;
            }
            string groupName = ObjectToString.ovo(groupNames[key]);
            groupName = PathResolver.MapExtensionToMime(groupName);

            cellText = "";
            if (groupLabels.ContainsKey(currentGroupKey))
            {
                cellText = ObjectToString.ovo(groupLabels[currentGroupKey]);
            }
            // The label and row id cells are drawn once per row id, before its first detail line;
            // the lines that follow start at the third column.
            size = writer.ebf(columnHeaders[0], BoldFont);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
            x += size.Width;

            cellText = IntToString.pvz(ref key);
            size = writer.ebf(columnHeaders[1], BoldFont);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
            x += size.Width;

            // Detail lines run from resumeRowIndex, which is non-zero only for the key the page
            // broke in, up to the note count of the row id.
            for (int row = resumeRowIndex; row < rowNotes[key].Count; row++)
            {
                int rowNumber = row + 1;
                // Line numbers are one-based positions: position 0 prints as 1. A resumed page
                // therefore continues the numbering instead of restarting it.
                cellText = IntToString.pvz(ref rowNumber);
                size = writer.ebf(columnHeaders[2], BoldFont);
                writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
                writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
                x += size.Width;

                // The same lookup, filtered by the current group key, runs for every detail line,
                // and its first record supplies the fourth cell.
                if (ReportStore.FillRecordMaps(ref records, StringTable.GetString(309859), StringTable.GetString(309854), StringAppender.ovq(StringTable.GetString(309842), currentGroupKey), false))
                {
                    detailRow = (Hashtable)records[0];
                }
                cellText = ObjectToString.ovo(detailRow[StringTable.GetString(309827)]);
                size = writer.ebf(columnHeaders[3], BoldFont);
                writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
                writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
                x += size.Width;

                // The model name is left-aligned at the cell's left edge, unlike the centred cells
                // before it.
                cellText = groupName;
                size = writer.ebf(columnHeaders[4], BoldFont);
                writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
                writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, CursorY, leftFormat);
                x += size.Width;

                for (int column = 0; column < valueTables.Length; column++)
                {
                    // Positions filled in LoadGroup without a matching detailKey have baseValues
                    // but no rangeDifferences, extraValues or secondaryValues entry; such a
                    // missing entry prints as 0.
                    double value;
                    valueTables[column][key].TryGetValue(row, out value);
                    cellText = value.ToString(valueFormats[column]);
                    size = writer.ebf(valueHeaders[column], BoldFont);
                    writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
                    // Value cells and the note are right-aligned by passing the cell's right edge
                    // together with far alignment.
                    writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width, CursorY, rightFormat);
                    x += size.Width;
                }

                if (!rowNotes[key].TryGetValue(row, out cellText))
                {
                    cellText = "";
                }
                size = writer.ebf(valueHeaders[7], BoldFont);
                writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
                writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width, CursorY, rightFormat);
                // After each detail line, x returns to the third column, leaving the label and row
                // id cells blank for the following lines.
                CursorY += size.Height;
                x = margins.Left;
                x += indexColumnWidth;
                size = writer.ebf(columnHeaders[0], BoldFont);
                x += size.Width;
                size = writer.ebf(columnHeaders[1], BoldFont);
                x += size.Width;
                // The page-full check reserves the BoldFont caption height times a constant below
                // the cursor, and it applies only when ReportModel.UseStoredPages is set.
                if (CursorY >= b.MarginBounds.Bottom - size.Height * ConstantProvider.ohe(20) && ReportModel.UseStoredPages)
                {
                    resumeGroupKey = key;
                    // Example: the page fills after position 4 of row id 12. The next page skips
                    // row ids below 12, redraws the label and row id cells, and continues at
                    // position 5, numbered 6.
                    resumeRowIndex = row + 1;
                    return;
                }
            }
            if (CursorY >= b.MarginBounds.Bottom - size.Height * ConstantProvider.ohe(20) && ReportModel.UseStoredPages)
            {
                // The group's detail rows all fit, but there is no room for its summary row. The
                // next page resumes this group key after its detail rows, so only the summary row
                // is printed there.
                resumeGroupKey = key;
                resumeRowIndex = rowNotes[key].Count;
                return;
            }
            // The resume line applies only to the key it was set for; later keys start from their
            // first line.
            resumeRowIndex = 0;

            // The summary line leaves the line number column empty and starts its filled cells at
            // the fourth column.
            size = writer.ebf(columnHeaders[2], BoldFont);
            x += size.Width;

            cellText = StringTable.GetString(309812);
            size = writer.ebf(columnHeaders[3], BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, CursorY, leftFormat);
            x += size.Width;

            // Rating and size text each fill a merged cell spanning two captions, drawn
            // right-aligned after a fixed prefix. These dictionary lookups do not fail, because
            // every groupNames key also has both entries.
            size = writer.ebf(columnHeaders[4], BoldFont);
            spanWidth = size.Width;
            size = writer.ebf(columnHeaders[5], BoldFont);
            spanWidth += size.Width;
            cellText = StringAppender.ovq(StringTable.GetString(307200), groupPrefixValues[key]);
            size = writer.ebf(columnHeaders[4], BoldFont);
            writer.ebc(cellBrush, x, CursorY, spanWidth, size.Height);
            writer.ebd(ThinPen, x, CursorY, spanWidth, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + spanWidth, CursorY, rightFormat);
            x += spanWidth;

            size = writer.ebf(columnHeaders[6], BoldFont);
            spanWidth = size.Width;
            size = writer.ebf(columnHeaders[7], BoldFont);
            spanWidth += size.Width;
            cellText = StringAppender.ovq(StringTable.GetString(309783), groupSuffixValues[key]);
            size = writer.ebf(columnHeaders[6], BoldFont);
            writer.ebc(cellBrush, x, CursorY, spanWidth, size.Height);
            writer.ebd(ThinPen, x, CursorY, spanWidth, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + spanWidth, CursorY, rightFormat);
            x += spanWidth;

            // LoadGroup stored the totals as strings, and they are parsed and reformatted here. A
            // row id that was filtered by size or excluded has no entry, and ValueOrEmpty returns
            // an empty string instead of the indexer's KeyNotFoundException.
            double total = NumberParser2.ParseDouble(ValueOrEmpty(totalBase, key));
            cellText = total.ToString(StringTable.GetString(301689));
            size = writer.ebf(columnHeaders[8], BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
            x += size.Width;

            total = NumberParser2.ParseDouble(ValueOrEmpty(totalAfterFirst, key));
            cellText = total.ToString(StringTable.GetString(301689));
            size = writer.ebf(columnHeaders[9], BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
            x += size.Width;

            total = NumberParser2.ParseDouble(ValueOrEmpty(totalAfterSecond, key));
            cellText = total.ToString(StringTable.GetString(301689));
            size = writer.ebf(columnHeaders[10], BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
            x += size.Width;

            total = NumberParser2.ParseDouble(ValueOrEmpty(totalAfterThird, key));
            cellText = total.ToString(StringTable.GetString(301689));
            size = writer.ebf(columnHeaders[11], BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
            x += size.Width;

            // This column is drawn as an empty filled cell.
            size = writer.ebf(columnHeaders[12], BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            x += size.Width;

            // A row id without a count leaves total at 0, because TryGetValue writes the default
            // on a miss.
            rowCounts.TryGetValue(key, out total);
            cellText = SelfInstanceHolder020.qof(ref total);
            size = writer.ebf(columnHeaders[13], BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
            x += size.Width;

            total = NumberParser2.ParseDouble(ValueOrEmpty(groupFactors, key));
            cellText = total.ToString(StringTable.GetString(301692));
            size = writer.ebf(columnHeaders[14], BoldFont);
            writer.ebc(cellBrush, x, CursorY, size.Width, size.Height);
            writer.ebd(ThinPen, x, CursorY, size.Width, size.Height);
            writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + size.Width / ConstantProvider.ohe(3), CursorY, centerFormat);
            x += size.Width;

            // Each summary line is followed by a gap of constant size before the next row id.
            CursorY = CursorY + size.Height + ConstantProvider.ohe(20);
            x = margins.Left;
            x += indexColumnWidth;
        }
        // Reaching this point means every remaining row id fit, so the resume point is cleared and
        // DrawPage moves on to the next group.
        x = margins.Left;
        resumeGroupKey = 0;
        resumeRowIndex = 0;
    }

    /// <summary>
    /// Returns the stored string for the key, or an empty string when the key is absent, so missing
    /// totals and factors never throw.
    /// </summary>
    private static string ValueOrEmpty(IDictionary<int, string> table, int key)
    {
        string text;
        return table.TryGetValue(key, out text) ? text : "";
    }

    /// <summary>
    /// Rebuilds all per-row-id tables for one group key. It loads the group's items and reads each
    /// item's history, and it keeps only items of a required type that have lines in
    /// ReportModel.ItemLines. Each line with more than four fields becomes a row id entry: the row
    /// id is registered, the size filter is applied, the row type is settled, order options are
    /// read, the group factor is computed, and rows not excluded get per-position values and totals
    /// with three rate deductions. The itemKey parameter is reused for each item's own key.
    /// </summary>
    private void LoadGroup(string itemKey, string groupTitle)
    {
        ArrayList items = new ArrayList();
        ArrayList records = new ArrayList();
        ArrayList rows = null;
        ArrayList row = null;
        Hashtable orderRow = new Hashtable();
        Dictionary<string, double> breakdown = new Dictionary<string, double>();
        Dictionaries.qfr();
        string query = "";
        string rowType = "";
        string unit = "";
        string itemType = "";
        string model = "";
        string sizeText = "";
        string categoryCode = "";
        string region = "";
        string rowId = "";
        string rating = "";
        string status = "";
        string optionFlags = "";
        string categoryLabel = "";
        string extraText = "";
        string variant = "";
        // baseValue, ratio, unit, itemType and region are declared outside the item loop and
        // assigned only when their field is present, so an item lacking a field inherits the
        // previous item's value. Example: if item 1 has a history ratio and item 2 has no history,
        // item 2 still uses item 1's ratio.
        double baseValue = ConstantProvider.ohf(0);
        double sizeValue = ConstantProvider.ohf(0);
        double multiplier = ConstantProvider.ohf(0);
        double total = ConstantProvider.ohf(0);
        double firstRate = ConstantProvider.ohf(0);
        double secondRate = ConstantProvider.ohf(0);
        double thirdRate = ConstantProvider.ohf(0);
        double factor = ConstantProvider.ohf(1);
        double groupFactor = ConstantProvider.ohf(0);
        double maxValue = ConstantProvider.ohf(0);
        double value = ConstantProvider.ohf(0);
        double limit;
        float ratio = ConstantProvider.ohe(0);
        StatusResolver statusResolver = new StatusResolver();
        CultureTags cultureTags = new CultureTags();
        MeasurementSet measurements = new MeasurementSet();
        measurements.ScanModel = ReportModel;
        ScenarioCalculator scenario = new ScenarioCalculator();
        cultureTags.Context = ReportModel;
        cultureTags.Helper = ReportStore;
        // Clearing first keeps only the current group's row ids for DrawRows; without it, the Add
        // calls below would meet row ids from the previous group.
        summaryTable.Clear();
        baseValues.Clear();
        afterFirstDeduction.Clear();
        afterSecondDeduction.Clear();
        afterThirdDeduction.Clear();
        rangeDifferences.Clear();
        extraValues.Clear();
        secondaryValues.Clear();
        rowNotes.Clear();
        groupFactors.Clear();
        groupNames.Clear();
        rowCounts.Clear();
        groupPrefixValues.Clear();
        groupSuffixValues.Clear();
        totalBase.Clear();
        totalAfterFirst.Clear();
        totalAfterSecond.Clear();
        totalAfterThird.Clear();
        // If the item query fails, the method returns with every table empty, and DrawRows then
        // prints nothing for the group.
        query = StringAppender.ovq(StringTable.GetString(308757), itemKey);
        if (!ReportStore.LoadItems(ref items, query, ""))
        {
            return;
        }
        for (int i = 0; i < items.Count; i++)
        {
            currentRow = (Hashtable)items[i];
            // From here on, itemKey holds the current item's own key, and every later query and
            // composite key uses it.
            itemKey = ObjectToString.ovo(currentRow[StringTable.GetString(308742)]);
            if (currentRow.ContainsKey(StringTable.GetString(308721)))
            {
                itemType = InputValidator.opf(ObjectToString.ovo(currentRow[StringTable.GetString(308721)]));
            }
            if (currentRow.ContainsKey(StringTable.GetString(308716)))
            {
                region = ObjectToString.ovo(currentRow[StringTable.GetString(308716)]);
            }
            categoryCode = ObjectToString.ovo(currentRow[StringTable.GetString(317986)]);
            query = StringJoiner.ConcatThree(StringTable.GetString(319104), itemKey, StringTable.GetString(319071));
            // Only the first history record is read.
            if (ReportStore.LoadHistory(ref records, query) && records.Count > 0)
            {
                historyRow = (Hashtable)records[0];
                if (historyRow.ContainsKey(StringTable.GetString(317986)))
                {
                    unit = InputValidator.opf(ObjectToString.ovo(historyRow[StringTable.GetString(317986)]));
                }
                if (historyRow.ContainsKey(StringTable.GetString(319069)))
                {
                    baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(historyRow[StringTable.GetString(319069)]));
                }
                if (historyRow.ContainsKey(StringTable.GetString(319046)))
                {
                    // A history ratio is used only when ReportModel.UseFixedRates is set. When non-zero, it
                    // replaces the computed group factor.
                    if (ReportModel.UseFixedRates)
                    {
                        ratio = NumberParser2.ParseFloat(ObjectToString.ovo(historyRow[StringTable.GetString(319046)])) * ConstantProvider.ohe(108);
                    }
                }
            }
            // Only items of the required type that also have rows in ReportModel.ItemLines contribute.
            // The others are skipped after their history has been read.
            if (!ReportModel.ItemLines.ContainsKey(itemKey) || !StringEquality.pmg(itemType, StringTable.GetString(308704)))
            {
                continue;
            }
            // Each entry of the item's ItemLines list is one line. Field 0 is the row id, 1 the
            // rating, 2 the model, 3 the size text and 4 the row type; fields from 7 up to the
            // second-to-last are per-position values, and the last field is the line total.
            rows = (ArrayList)ReportModel.ItemLines[itemKey];
            for (int r = 0; r < rows.Count; r++)
            {
                row = (ArrayList)rows[r];
                // Lines with four or fewer fields lack the row type at index 4 and are skipped.
                if (row.Count <= 4)
                {
                    continue;
                }
                rowId = ObjectToString.ovo(row[0]);
                rating = ObjectToString.ovo(row[1]);
                model = ObjectToString.ovo(row[2]);
                rowType = ObjectToString.ovo(row[4]);
                sizeText = ObjectToString.ovo(row[3]);
                // The row id is registered in every table before the filters below, so a line
                // later skipped for its size still appears in DrawRows, with no detail lines and
                // no stored totals.
                groupNames[NumberParser2.ParseInt(rowId)] = model;
                groupPrefixValues[NumberParser2.ParseInt(rowId)] = rating;
                groupSuffixValues[NumberParser2.ParseInt(rowId)] = sizeText;
                // Add throws on a row id already present in this group, whether it comes from
                // another line or another item; the exception reaches the catch in DrawPage and
                // cancels the job.
                baseValues.Add(NumberParser2.ParseInt(rowId), new SortedDictionary<int, double>());
                afterFirstDeduction.Add(NumberParser2.ParseInt(rowId), new SortedDictionary<int, double>());
                afterSecondDeduction.Add(NumberParser2.ParseInt(rowId), new SortedDictionary<int, double>());
                afterThirdDeduction.Add(NumberParser2.ParseInt(rowId), new SortedDictionary<int, double>());
                extraValues.Add(NumberParser2.ParseInt(rowId), new SortedDictionary<int, double>());
                secondaryValues.Add(NumberParser2.ParseInt(rowId), new SortedDictionary<int, double>());
                rowNotes.Add(NumberParser2.ParseInt(rowId), new SortedDictionary<int, string>());
                rangeDifferences.Add(NumberParser2.ParseInt(rowId), new SortedDictionary<int, double>());

                // Minimum size and limit come from one of two per-model tables. Which one is
                // chosen depends on the category's configured value and ReportModel.ReportMode, and both
                // paths use the same key and field names.
                if (StringEquality.pmg(ConfigReader.qhb(ReportModel.Settings, categoryCode), StringTable.GetString(319041)) && StringEquality.pmg(ReportModel.ReportMode, StringTable.GetString(319018)))
                {
                    // Both threshold tables are keyed by the model after
                    // CultureTags.NormalizeCulture, and a model missing from the chosen table is
                    // never filtered by size. Example: size text 10 against a minimum of 12 skips
                    // the line.
                    if (ReportModel.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(model)))
                    {
                        string minimum = ObjectToString.ovo(((Hashtable)ReportModel.AlternateThresholds[CultureTags.NormalizeCulture(model)])[StringTable.GetString(318932)]);
                        if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimum))
                        {
                            continue;
                        }
                    }
                }
                else if (ReportModel.Thresholds.ContainsKey(CultureTags.NormalizeCulture(model)))
                {
                    string minimum = ObjectToString.ovo(((Hashtable)ReportModel.Thresholds[CultureTags.NormalizeCulture(model)])[StringTable.GetString(318932)]);
                    if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimum))
                    {
                        continue;
                    }
                }

                // Rows listed in ReportModel.MappedKeys are forced into one of two types, which decides
                // which exclusion list applies below.
                if (ReportModel.MappedKeys.ContainsKey(StringJoiner.ConcatThree(itemKey, StringTable.GetString(319108), rowId)))
                {
                    if (StringEquality.pmg(rowType, StringTable.GetString(318925))
                        || StringEquality.pmg(rowType, StringTable.GetString(318915))
                        || StringEquality.pmg(rowType, StringTable.GetString(322279))
                        || StringEquality.pmg(rowType, StringTable.GetString(322277)))
                    {
                        rowType = StringTable.GetString(322277);
                    }
                    else
                    {
                        rowType = StringTable.GetString(322275);
                    }
                }
                // variant starts as one fixed string and switches to another for three of the row
                // types; only BuildPrimaryBreakdown receives it.
                variant = StringTable.GetString(322264);
                if (StringEquality.pmg(rowType, StringTable.GetString(318925))
                    || StringEquality.pmg(rowType, StringTable.GetString(318915))
                    || StringEquality.pmg(rowType, StringTable.GetString(322279)))
                {
                    variant = StringTable.GetString(322262);
                }
                // Options, status and category label are reset for each line, so a failed order
                // lookup does not carry over values from the previous line.
                optionFlags = "";
                status = "";
                categoryLabel = "";
                query = FormatJoiner.phc(StringTable.GetString(308757), itemKey, StringTable.GetString(322260), rowId);
                if (ReportStore.LoadOrders(ref records, query, "", false))
                {
                    orderRow = (Hashtable)records[0];
                    // Each of the four order fields whose trimmed value passes the
                    // StringComparer2.pho check against an empty string appends its own fixed text
                    // to optionFlags.
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(orderRow[StringTable.GetString(320259)])), ""))
                    {
                        optionFlags = StringAppender.ovq(optionFlags, StringTable.GetString(320187));
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(orderRow[StringTable.GetString(322808)])), ""))
                    {
                        optionFlags = StringAppender.ovq(optionFlags, StringTable.GetString(320171));
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(orderRow[StringTable.GetString(322814)])), ""))
                    {
                        optionFlags = StringAppender.ovq(optionFlags, StringTable.GetString(320017));
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(orderRow[StringTable.GetString(322006)])), ""))
                    {
                        optionFlags = StringAppender.ovq(optionFlags, StringTable.GetString(319942));
                    }
                    categoryLabel = CultureTags.GetCategoryLabel(model, rowType, region, ReportModel.Culture);
                    status = statusResolver.ResolveStatus(orderRow, region, ReportModel, categoryLabel);
                }
                multiplier = ConstantProvider.ohf(1);
                sizeValue = NumberParser2.ParseDouble(sizeText);
                // The limit defaults to a constant. It is replaced only by a positive value from
                // whichever threshold table the same mode test selects.
                limit = ConstantProvider.ohf(116);
                if (StringEquality.pmg(ConfigReader.qhb(ReportModel.Settings, categoryCode), StringTable.GetString(319041)) && StringEquality.pmg(ReportModel.ReportMode, StringTable.GetString(319018)))
                {
                    if (ReportModel.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(model)))
                    {
                        string limitText = ObjectToString.ovo(((Hashtable)ReportModel.AlternateThresholds[CultureTags.NormalizeCulture(model)])[StringTable.GetString(319767)]);
                        if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0))
                        {
                            limit = NumberParser2.ParseFloat(limitText);
                        }
                    }
                }
                else if (ReportModel.Thresholds.ContainsKey(CultureTags.NormalizeCulture(model)))
                {
                    string limitText = ObjectToString.ovo(((Hashtable)ReportModel.Thresholds[CultureTags.NormalizeCulture(model)])[StringTable.GetString(319767)]);
                    if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0))
                    {
                        limit = NumberParser2.ParseFloat(limitText);
                    }
                }
                measurements.TryMeasure(model, ReportModel.Culture, sizeValue, NumberParser2.ParseDouble(rating), limit, ref maxValue, categoryCode);
                factor = ConstantProvider.ohf(1);
                // multiplier and factor are both set from the same constant just above, and the
                // factor is baseValue times a constant divided by the square of the size. A size
                // of 0 gives an infinite or NaN result rather than an exception, since this is
                // double arithmetic.
                groupFactor = baseValue * ConstantProvider.ohf(127) / (sizeValue * sizeValue) * multiplier * factor;
                if (ratio > ConstantProvider.ohe(0))
                {
                    // The history ratio was stored multiplied by this same constant, so the
                    // override equals one over the history value. Example: a history value of 4
                    // gives a group factor of 0.25.
                    groupFactor = ConstantProvider.ohe(108) / ratio;
                }
                // Stored as text through SelfInstanceHolder020.qof for every line that passes the
                // size filter, whether or not it is excluded below.
                groupFactors[NumberParser2.ParseInt(rowId)] = SelfInstanceHolder020.qof(ref groupFactor);

                bool excluded = false;
                // A row is excluded unless its type is listed in the matching ReportModel set (PrimaryKeys
                // or SecondaryKeys) for this item and row id.
                if (!StringComparer2.pho(rowType, StringTable.GetString(322277))
                    && !ReportModel.PrimaryKeys.Contains(StringJoiner.ConcatThree(itemKey, StringTable.GetString(319108), rowId)))
                {
                    excluded = true;
                }
                else if (!StringComparer2.pho(rowType, StringTable.GetString(322275))
                    && (!StringEquality.pmg(rowType, StringTable.GetString(322275))
                        || !ReportModel.SecondaryKeys.Contains(StringJoiner.ConcatThree(itemKey, StringTable.GetString(319108), rowId))))
                {
                    excluded = true;
                }

                if (!excluded)
                {
                    // The three rates come from this line's share table; each deduction below is
                    // the value times its rate divided by a constant.
                    Hashtable rates = cultureTags.GetShareTable(itemKey, rowId, model, sizeText, rowType, region);
                    firstRate = NumberParser2.ParseDouble(ObjectToString.ovo(rates[StringTable.GetString(321443)]));
                    secondRate = NumberParser2.ParseDouble(ObjectToString.ovo(rates[StringTable.GetString(321425)]));
                    thirdRate = NumberParser2.ParseDouble(ObjectToString.ovo(rates[StringTable.GetString(321404)]));
                    // Per-position fields run from index 7 to the second-to-last field, and
                    // positions are numbered from 0. Example: a 20-field line has positions 0 to
                    // 11 from fields 7 to 18, and field 19 is the total.
                    for (int column = 7; column < row.Count - 1; column++)
                    {
                        int index = column - 7;
                        // detailKey joins the item key, the row id and the position with a fixed
                        // separator; it is the key into ColumnValues, ColumnSources, dpe and dta.
                        string detailKey = StringJoiner2.pke(new string[] { itemKey, StringTable.GetString(319108), rowId, StringTable.GetString(319108), IntToString.pvz(ref index) });
                        value = NumberParser2.ParseDouble(ObjectToString.ovo(row[column]));
                        // When the item's unit equals a fixed string, values are multiplied by a
                        // constant before the breakdown and the deductions.
                        if (StringEquality.pmg(unit, StringTable.GetString(321355)))
                        {
                            value *= ConstantProvider.ohf(8);
                        }
                        int position = column - 7;
                        if (ReportModel.LayoutType == 1 || ReportModel.LayoutType == 2)
                        {
                            bool detailed = false;
                            if (detailFlag == 1)
                            {
                                detailed = true;
                            }
                            breakdown.Clear();
                            // In layouts 1 and 2, the value stored for the position is the
                            // breakdown entry under a fixed key, not the raw field.
                            breakdown = scenario.BuildPrimaryBreakdown(ReportModel, detailed, value, baseValue, factor, model, groupTitle, status, extraText, categoryCode, optionFlags, categoryLabel, variant, sizeText, rowType, ratio);
                            value = breakdown[StringTable.GetString(321336)];
                        }
                        double firstDeduction = value * (firstRate / ConstantProvider.ohf(6));
                        double secondDeduction = value * (secondRate / ConstantProvider.ohf(6));
                        double thirdDeduction = value * (thirdRate / ConstantProvider.ohf(6));
                        baseValues[NumberParser2.ParseInt(rowId)][position] = value;
                        afterFirstDeduction[NumberParser2.ParseInt(rowId)][position] = value - firstDeduction;
                        // afterSecondDeduction removes the first and third deductions, and
                        // afterThirdDeduction removes all three. Example with value V and
                        // deductions f, s, t: the tables hold V, V-f, V-f-t and V-f-t-s.
                        afterSecondDeduction[NumberParser2.ParseInt(rowId)][position] = value - firstDeduction - thirdDeduction;
                        afterThirdDeduction[NumberParser2.ParseInt(rowId)][position] = value - firstDeduction - thirdDeduction - secondDeduction;
                        // Extra, secondary, range and note values exist only for positions that
                        // have an entry in ReportModel.ColumnValues.
                        if (ReportModel.ColumnValues.ContainsKey(detailKey))
                        {
                            string upper = "";
                            string lower = "";
                            if (ReportModel.ColumnSources.ContainsKey(detailKey))
                            {
                                upper = ObjectToString.ovo(ReportModel.ColumnSources[detailKey]);
                                // The source entry is split on a separator character built from a
                                // constant. With at least two parts, the first is the lower bound
                                // and the second the upper; otherwise lower stays empty and upper
                                // keeps the whole text.
                                string[] parts = StringSplitter.qgj(upper, new char[] { (char)ConstantProvider.ohc(115) });
                                if (parts.Length > 1)
                                {
                                    lower = parts[0];
                                    upper = parts[1];
                                }
                            }
                            rangeDifferences[NumberParser2.ParseInt(rowId)][position] = NumberParser2.ParseFloat(upper) - NumberParser2.ParseFloat(lower);
                            double extra = NumberParser2.ParseDouble(ObjectToString.ovo(ReportModel.ColumnValues[detailKey]));
                            extraValues[NumberParser2.ParseInt(rowId)][position] = extra;
                            double secondary = NumberParser2.ParseDouble(ObjectToString.ovo(ReportModel.dpe[detailKey]));
                            secondaryValues[NumberParser2.ParseInt(rowId)][position] = secondary;
                            string note = ConfigReader.qhb(ReportModel.dta, detailKey);
                            rowNotes[NumberParser2.ParseInt(rowId)][position] = note;
                        }
                    }
                    if (ReportModel.LayoutType == 1 || ReportModel.LayoutType == 2)
                    {
                        bool detailed = false;
                        if (detailFlag == 1)
                        {
                            detailed = true;
                        }
                        // The line total is the last field; in layouts 1 and 2 it is replaced by
                        // the breakdown result, as the per-position values are.
                        total = NumberParser2.ParseDouble(ObjectToString.ovo(row[row.Count - 1]));
                        breakdown.Clear();
                        breakdown = scenario.BuildPrimaryBreakdown(ReportModel, detailed, total, baseValue, factor, model, groupTitle, status, extraText, categoryCode, optionFlags, categoryLabel, variant, sizeText, rowType, ratio);
                        total = breakdown[StringTable.GetString(321336)];
                    }
                    else
                    {
                        total = NumberParser2.ParseDouble(ObjectToString.ovo(row[row.Count - 1]));
                    }
                    // Counts the per-position fields: fields 7 to Count-2 make Count-8 values, for
                    // example 12 for a 20-field line.
                    int valueCount = row.Count - 8;
                    rowCounts[NumberParser2.ParseInt(rowId)] = valueCount;
                    // For the total, unit scaling is applied after the breakdown, whereas
                    // per-position values are scaled before it.
                    if (StringEquality.pmg(unit, StringTable.GetString(321355)))
                    {
                        total *= ConstantProvider.ohf(8);
                    }
                    totalBase[NumberParser2.ParseInt(rowId)] = SelfInstanceHolder020.qof(ref total);
                    // The total gets the same three deductions in the same subtraction order as
                    // the per-position values, and each result is stored as a formatted string for
                    // the summary line.
                    double totalFirst = total * (firstRate / ConstantProvider.ohf(6));
                    double totalSecond = total * (secondRate / ConstantProvider.ohf(6));
                    double totalThird = total * (thirdRate / ConstantProvider.ohf(6));
                    double remaining = total - totalFirst;
                    totalAfterFirst[NumberParser2.ParseInt(rowId)] = SelfInstanceHolder020.qof(ref remaining);
                    remaining = total - totalFirst - totalThird;
                    totalAfterSecond[NumberParser2.ParseInt(rowId)] = SelfInstanceHolder020.qof(ref remaining);
                    remaining = total - totalFirst - totalThird - totalSecond;
                    totalAfterThird[NumberParser2.ParseInt(rowId)] = SelfInstanceHolder020.qof(ref remaining);
                }
                else if (ReportModel.LayoutType == ConstantProvider.ohc(142))
                {
                    bool detailed = false;
                    if (detailFlag == 1)
                    {
                        detailed = true;
                    }
                    total = NumberParser2.ParseDouble(ObjectToString.ovo(row[row.Count - 1]));
                    if (StringEquality.pmg(unit, StringTable.GetString(321355)))
                    {
                        total *= ConstantProvider.ohf(8);
                    }
                    breakdown.Clear();
                    breakdown = scenario.BuildPrimaryBreakdown(ReportModel, detailed, total, baseValue, factor, model, groupTitle, status, extraText, categoryCode, optionFlags, categoryLabel, variant, sizeText, rowType, ratio);
                }
            }
        }
        // After all items are processed, the cleared summaryTable is passed by reference to
        // TitlePrinter.gqa.
        ReportModel.TitlePrinter.gqa(ref summaryTable);
    }

    /// <summary>
    /// Print forwards to DrawPage, and the caller sees the event's HasMorePages and Cancel as
    /// DrawPage left them. Position exposes the current CursorY.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => DrawPage(ref e);
    /// <summary>
    /// Returns the HasMorePages field, which DrawPage sets to true only after the last group has
    /// been printed.
    /// </summary>
    internal bool IsComplete => HasMorePages;
    internal float Position => CursorY;
}
