/*
 * Prints a grouped report one block per page with System.Drawing printing. Each RenderPage call,
 * made for one PrintPageEventArgs, calls DrawRow at most once and sets HasMorePages to ask for
 * another call. Progress lives in fields between calls: RowIndex picks the current row name, and
 * seenPages, skippedPages and printedKeys track which keys of which cached table are already
 * drawn. Context.UseStoredPages picks the mode. Build mode walks the tables and snapshots
 * GroupData into PageRecords; replay mode redraws those snapshots. Both modes reset RowIndex,
 * RecordIndex and IsFirstPage when they finish, so the next run starts clean.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class BackupScanner
{
    // Font
    internal Font BodyFont;
    internal Font HeaderFont;
    internal Font TertiaryFont;

    /// <summary>
    /// Row names, loaded once from Prompter.FillRecordMaps (one per returned record) and walked in
    /// order through RowIndex.
    /// </summary>
    private List<string> pageNames;
    /// <summary>
    /// Names of tables in cacheTables that have started drawing for the current row name; cleared
    /// when the row name's pass ends.
    /// </summary>
    private List<string> seenPages;
    /// <summary>
    /// Tables whose keys have all been drawn for the current row name; later visits skip them.
    /// </summary>
    private List<string> skippedPages;
    /// <summary>
    /// Keys of the table in progress that are already drawn; cleared each time a table is finished,
    /// so it only ever holds keys of one table.
    /// </summary>
    private List<string> printedKeys;
    /// <summary>
    /// Filled once from Prompter.LoadItems, with trimmed values; an empty list triggers a reload on
    /// the next RenderPage call.
    /// </summary>
    private List<string> filterKeys;
    /// <summary>
    /// Keyed by table name; each value is an OrderedDictionary whose keys are drawn one per page.
    /// Filled by RebuildGroupMaps when empty.
    /// </summary>
    private OrderedDictionary cacheTables;

    // Hashtable
    private Hashtable GroupData;
    private Hashtable currentItem;
    private Hashtable lookupTable;
    private Hashtable cacheTable;

    private ArrayList ColumnKeys;
    private ArrayList pendingRows;
    private ArrayList sections;

    // SortedDictionary
    private SortedDictionary<string, string> sortedValues;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedIndex;

    /// <summary>
    /// Snapshots of GroupData keyed by RecordIndex. Keys start at 1 because RecordIndex is
    /// incremented before each Add.
    /// </summary>
    internal Dictionary<int, Hashtable> PageRecords;
    private int pageRowIndex;
    private int columnCount;
    private int lineIndex;
    private int pageNumber;
    private int totalPages;
    private int PassIndex;
    private float lineSpacing;
    /// <summary>
    /// Counts completed passes over all tables. A value of 0 makes DrawRow use Context.dnv for the
    /// total; later values sum Context.GroupPresets for the row name.
    /// </summary>
    private int recordsOnPage;

    private string SubtotalKey = "";
    private string LabelKey = "";
    private bool needsHeader;
    private bool pageBreakPending;
    /// <summary>
    /// Set back to true whenever a full run ends; the replay path sets it to false on its first
    /// record.
    /// </summary>
    internal bool IsFirstPage;
    private bool continuesFromPrevious;
    private string TableName = "";
    private string ReportLabel = "";
    private string CurrentText;
    private string currentRowName;

    // Float variables
    private float columnWidth;
    internal float CurrentY;
    private float LineHeight;
    private float lineHeight;
    private float titleWidth;
    private float labelWidth;
    private float valueWidth;
    private float sumHeight;
    private float bottomY;
    private float rowTop;

    internal int RowIndex;
    internal int LineWidth = 15;
    internal int RecordIndex;
    private bool hasMorePages;

    // Pen variables
    internal Pen GridPen;
    internal Pen BorderPen;
    internal Pen HighlightPen;

    // Color variables
    internal Color HeaderColor = Color.FromArgb(0, 0, 0);

    internal ReportModel Context;
    internal RecordLoader Prompter;
    private SolidBrush HeaderBrush;
    private SolidBrush AccentBrush;

    /// <summary>
    /// Creates every collection empty, so the first RenderPage call loads row names, filter keys
    /// and tables. needsHeader and hasMorePages start true.
    /// </summary>
    internal BackupScanner()
    {
        // 初始化集合
        pageNames = new List<string>();
        seenPages = new List<string>();
        skippedPages = new List<string>();
        printedKeys = new List<string>();
        filterKeys = new List<string>();
        cacheTables = new OrderedDictionary();
        GroupData = new Hashtable();
        currentItem = new Hashtable();
        lookupTable = new Hashtable();
        cacheTable = new Hashtable();
        ColumnKeys = new ArrayList();
        pendingRows = new ArrayList();
        sections = new ArrayList();
        sortedValues = new SortedDictionary<string, string>();
        nestedIndex = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        PageRecords = new Dictionary<int, Hashtable>();

        SubtotalKey = "";
        LabelKey = "";
        needsHeader = true;
        TableName = "";
        ReportLabel = "";

        LineWidth = 15;
        hasMorePages = true;

        // 初始化颜色
        HeaderColor = Color.FromArgb(0, 0, 0);
        HeaderBrush = new SolidBrush(Color.White);
        AccentBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
    }

    /// <summary>
    /// Called once per printed page. It loads shared lists on first use, then either builds the
    /// next block or replays the next stored snapshot. On a failed load it shows a message, hands b
    /// to PageEndMarker.sud and returns without drawing.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs b)
    {
        SizeF size;
        ArrayList items = new ArrayList();
        int index;
        Rectangle bounds;

        // These text widths are measured again on every call with the page's current Graphics, and
        // the page's draw position restarts at the top margin.
        size = b.Graphics.MeasureString(StringTable.GetString(151829), BodyFont);
        lineHeight = size.Width;
        size = b.Graphics.MeasureString(StringTable.GetString(144354), BodyFont);
        titleWidth = size.Width;
        size = b.Graphics.MeasureString(StringTable.GetString(151814), BodyFont);
        labelWidth = size.Width;
        size = b.Graphics.MeasureString(StringTable.GetString(149681), BodyFont);
        valueWidth = size.Width;
        bounds = b.MarginBounds;
        CurrentY = bounds.Top;

        if (pageNames.Count == 0)
        {
            if (Prompter.FillRecordMaps(ref items, StringTable.GetString(151808), StringTable.GetString(151787), "", false))
            {
                for (index = 0; index < items.Count; index++)
                {
                    currentItem = (Hashtable)items[index];
                    pageNames.Add(Convert.ToString(currentItem[StringTable.GetString(151777)]));
                }
            }
            else
            {
                MessageBox.Show(StringTable.GetString(151763), StringTable.GetString(151725), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(b, true);
                return;
            }
        }

        // A value is added only when the item has the tested field and its value is not yet
        // listed. The list check uses the raw value while the stored copy is trimmed.
        if (filterKeys.Count == 0)
        {
            if (Prompter.LoadItems(ref items, "", ""))
            {
                for (index = 0; index < items.Count; index++)
                {
                    currentItem = (Hashtable)items[index];
                    if (currentItem.ContainsKey(StringTable.GetString(156640))
                        && !filterKeys.Contains(Convert.ToString(currentItem[StringTable.GetString(156635)])))
                    {
                        filterKeys.Add(Convert.ToString(currentItem[StringTable.GetString(156635)]).Trim());
                    }
                }
            }
            else
            {
                MessageBox.Show(StringTable.GetString(151763), StringTable.GetString(151725), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(b, true);
                return;
            }
        }

        // Read only while PassIndex is still 0, so a stored setting of 0 is read again on each
        // call.
        if (PassIndex == 0)
        {
            Prompter.ReadIntSetting(ref PassIndex, StringTable.GetString(151808), "");
        }
        continuesFromPrevious = Context.UseStoredPages;
        if (cacheTables.Count == 0)
        {
            RebuildGroupMaps();
        }
        // RebuildGroupMaps may leave the tables empty. In that case all page state is reset and
        // nothing is drawn.
        if (cacheTables.Count == 0)
        {
            // With no tables there is nothing to draw: progress is reset so a later run starts
            // from the first row name, and HasMorePages is left as is.
            RowIndex = 0;
            RecordIndex = 0;
            IsFirstPage = true;
            seenPages.Clear();
            printedKeys.Clear();
            skippedPages.Clear();
            pendingRows.Clear();
            needsHeader = false;
            pageBreakPending = false;
            recordsOnPage = 0;
            return;
        }

        // Context.UseStoredPages picks the path. When it is false, rows are built from the cached tables and
        // snapshotted into PageRecords. When it is true, the snapshots are replayed in RecordIndex
        // order without reading the tables again.
        if (!continuesFromPrevious)
        {
            while (RowIndex < pageNames.Count)
            {
                currentRowName = pageNames[RowIndex];
                sortedValues.Clear();
                pageRowIndex = 0;
                hasMorePages = false;
                // For each row name, tables are visited in insertion order and each visit handles
                // at most one unprinted key, then leaves the inner loop.
                foreach (string page in cacheTables.Keys)
                {
                    LabelKey = page;
                    if (skippedPages.Contains(page))
                    {
                        continue;
                    }
                    OrderedDictionary pageTable = (OrderedDictionary)cacheTables[page];
                    // A table is finished when it is in seenPages and every one of its keys is in
                    // printedKeys. It then moves to skippedPages and printedKeys is emptied for
                    // the next table.
                    if (seenPages.Contains(page) && pageTable.Count == printedKeys.Count)
                    {
                        // When the last table of the pass finishes, recordsOnPage counts the pass
                        // and pageBreakPending asks the code after this loop to close out the row
                        // name.
                        if (seenPages.Count == cacheTables.Count && recordsOnPage - 1 <= pageNames.Count)
                        {
                            recordsOnPage++;
                            pageBreakPending = true;
                        }
                        printedKeys.Clear();
                        skippedPages.Add(page);
                        continue;
                    }
                    if (!seenPages.Contains(page))
                    {
                        seenPages.Add(page);
                    }
                    foreach (string key in pageTable.Keys)
                    {
                        if (printedKeys.Contains(key))
                        {
                            continue;
                        }
                        SubtotalKey = key;
                        printedKeys.Add(key);
                        // BuildReport fills GroupData for this key, and the options table checked
                        // below is read from GroupData.
                        BuildReport(currentRowName);
                        needsHeader = false;
                        bool hasColumns = false;
                        bool hasValues = false;
                        Hashtable options = (Hashtable)GroupData[StringTable.GetString(156628)];
                        // Falls back to a second options table when the first is empty. A table
                        // that has only the excluded key gives hasColumns false, so no row is
                        // drawn and the loop moves on.
                        if (options.Count == 0)
                        {
                            options = (Hashtable)GroupData[StringTable.GetString(156619)];
                        }
                        if (options == null)
                        {
                            options = (Hashtable)GroupData[StringTable.GetString(156628)];
                        }
                        foreach (string option in options.Keys)
                        {
                            if (option != StringTable.GetString(156611))
                            {
                                hasColumns = true;
                                break;
                            }
                        }
                        // hasValues needs at least one option other than the two excluded keys
                        // whose text is neither empty nor the excluded marker. Only such rows
                        // advance RecordIndex and get a snapshot.
                        foreach (string option in options.Keys)
                        {
                            if (option != StringTable.GetString(156611)
                                && option != StringTable.GetString(156564)
                                && Convert.ToString(options[option]) != StringTable.GetString(163299)
                                && Convert.ToString(options[option]) != "")
                            {
                                hasValues = true;
                                break;
                            }
                        }
                        if (hasColumns)
                        {
                            DrawRow(b);
                            hasMorePages = true;
                        }
                        if (!b.HasMorePages && hasColumns)
                        {
                            // Records from rows whose LabelKey is one of the three excluded labels
                            // are still drawn but never counted or stored for replay.
                            RenderPage(b);
                            if (hasValues
                                && LabelKey != StringTable.GetString(163297)
                                && LabelKey != StringTable.GetString(163286)
                                && LabelKey != StringTable.GetString(233227))
                            {
                                RecordIndex++;
                                Context.PageCounter++;
                            }
                            if (hasValues
                                && !PageRecords.ContainsKey(RecordIndex)
                                && LabelKey != StringTable.GetString(163297)
                                && LabelKey != StringTable.GetString(163286)
                                && LabelKey != StringTable.GetString(233227))
                            {
                                // new Hashtable(GroupData) copies only the top-level entries, so
                                // nested tables are shared with the live GroupData.
                                PageRecords.Add(RecordIndex, new Hashtable(GroupData));
                            }
                        }
                        break;
                    }
                    if (hasMorePages)
                    {
                        b.HasMorePages = true;
                        break;
                    }
                }

                // When the first full pass finishes (recordsOnPage just became 1) and there are
                // several row names, RowIndex is not advanced. The same row name runs again and
                // DrawRow now takes the summed-total branch. Later completed passes go to the else
                // branch and advance RowIndex.
                if (recordsOnPage == 1 && pageNames.Count > 1 && pageBreakPending)
                {
                    pendingRows.Clear();
                    needsHeader = true;
                    pageBreakPending = false;
                    printedKeys.Clear();
                    seenPages.Clear();
                    skippedPages.Clear();
                    b.HasMorePages = true;
                }
                else if (pageBreakPending)
                {
                    RowIndex++;
                    pendingRows.Clear();
                    needsHeader = true;
                    pageBreakPending = false;
                    printedKeys.Clear();
                    seenPages.Clear();
                    skippedPages.Clear();
                }

                // A drawn row ends this call: HasMorePages is set so printing calls back and
                // continues from the saved indexes.
                if (hasMorePages)
                {
                    b.HasMorePages = true;
                    break;
                }
            }

            // Reaching here with RowIndex short of pageNames.Count means a row was drawn and more
            // remain. Otherwise every row name is done and all progress is reset.
            if (RowIndex != pageNames.Count)
            {
                return;
            }
            RowIndex = 0;
            RecordIndex = 0;
            IsFirstPage = true;
            seenPages.Clear();
            printedKeys.Clear();
            skippedPages.Clear();
            pendingRows.Clear();
            needsHeader = false;
            pageBreakPending = false;
            recordsOnPage = 0;
            Context.PageCounter++;
            return;
        }

        // Replay path. RecordIndex is advanced first, so the first call reads key 1, matching how
        // snapshots were stored.
        RecordIndex++;
        Context.PageCounter++;
        if (RecordIndex == 1)
        {
            IsFirstPage = false;
        }
        if (RecordIndex - 1 < PageRecords.Count)
        {
            // GroupData is replaced by the stored Hashtable itself, not a copy, so any writes
            // during drawing go into the snapshot.
            GroupData = PageRecords[RecordIndex];
            DrawRow(b);
            hasMorePages = true;
            if (!b.HasMorePages)
            {
                RenderPage(b);
            }
            // More pages are requested until RecordIndex equals PageRecords.Count. With 3
            // stored pages, calls 1 and 2 each ask for another page.
            if (RecordIndex != PageRecords.Count)
            {
                b.HasMorePages = true;
            }
        }
        // With no snapshots, one row is still drawn from the current GroupData with that entry
        // blanked. RecordIndex is then 1, which is not below 0, so the state resets below.
        if (PageRecords.Count == 0)
        {
            GroupData[StringTable.GetString(233204)] = "";
            DrawRow(b);
        }
        if (RecordIndex < PageRecords.Count)
        {
            return;
        }
        RowIndex = 0;
        RecordIndex = 0;
        IsFirstPage = true;
    }

    /// <summary>
    /// Draws one block: a title line through Context.TitlePrinter, then a summary line, a key line
    /// and an optional amounts line. Each cell is bordered with GridPen and sized to its measured
    /// text. In build mode it writes the values it shows into GroupData; in replay mode it reads
    /// them back from there.
    /// </summary>
    private void DrawRow(PrintPageEventArgs b)
    {
        // The shared writer is pointed at this page's Graphics before any measuring or drawing
        // goes through it.
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        float x = margins.Left;
        float left = margins.Left;
        SizeF size;
        float rowHeight;
        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Center;
        columnWidth = margins.Left;
        rowTop = CurrentY;
        bool missingLabel = false;

        // In build mode the label is stored into GroupData once. In replay mode a snapshot without
        // a label falls back to a fixed text, and only the title is drawn.
        if (!Context.UseStoredPages && !GroupData.ContainsKey(StringTable.GetString(231029)))
        {
            GroupData[StringTable.GetString(231029)] = LabelKey;
        }
        else if (!GroupData.ContainsKey(StringTable.GetString(231029)))
        {
            missingLabel = true;
            LabelKey = StringTable.GetString(231018);
        }
        else
        {
            LabelKey = Convert.ToString(GroupData[StringTable.GetString(231029)]);
        }

        CurrentText = StringTable.GetString(230860);
        size = writer.ebf(CurrentText, BodyFont);
        sumHeight = size.Height;
        rowHeight = size.Height;
        // The title printer returns the new vertical position, which all later lines build on.
        CurrentY = Context.TitlePrinter.gqc(StringTable.GetString(230624) + LabelKey + StringTable.GetString(230591), b, BodyFont, HeaderFont, HeaderBrush, AccentBrush, GridPen, CurrentY, RecordIndex, false);
        format.Alignment = StringAlignment.Near;
        // This early return skips the body lines and leaves bottomY unchanged.
        if (missingLabel)
        {
            return;
        }

        x = left;
        if (!continuesFromPrevious)
        {
            float total = 0f;
            // On the first row name the total comes from Context.dnv. Later row names sum that
            // name's column over every row in Context.GroupPresets that has it, e.g. 12.5 + 7.5 = 20.
            if (recordsOnPage == 0)
            {
                // qsz takes total by ref, so the value stored in GroupData below is what total
                // holds after that call. It may differ from the text formatted just above.
                total = Context.dnv;
                CurrentText = StringTable.GetString(230588) + NumberParser2.FormatFloat(total, StringTable.GetString(230582));
                ReportLabel = SelfInstanceHolder082.qsz(ref total);
                TableName = "";
                GroupData[StringTable.GetString(230579)] = NumberParser2.FormatFloat(total, StringTable.GetString(230582));
            }
            else
            {
                // Tables without the row name's column add nothing; a value that ParseFloat turns
                // into 0 also adds nothing.
                foreach (string key in Context.GroupPresets.Keys)
                {
                    Hashtable row = (Hashtable)Context.GroupPresets[key];
                    if (row.ContainsKey(currentRowName))
                    {
                        total += NumberParser2.ParseFloat(Convert.ToString(row[currentRowName]));
                    }
                }
                CurrentText = string.Concat(new string[]
                {
                    currentRowName,
                    StringTable.GetString(230567),
                    CultureTags.GetGroupLabel(Context, currentRowName),
                    StringTable.GetString(236221),
                    NumberParser2.FormatFloat(total, StringTable.GetString(230582))
                });
                ReportLabel = SelfInstanceHolder082.qsz(ref total);
                TableName = currentRowName;
            }
            // Stored so replay mode shows the same summary text without recomputing totals.
            GroupData[StringTable.GetString(237491)] = CurrentText;
        }
        else
        {
            CurrentText = Convert.ToString(GroupData[StringTable.GetString(237491)]);
        }

        size = writer.ebf(CurrentText, BodyFont);
        writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
        writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
        CurrentY += rowHeight;

        x = left;
        CurrentText = StringTable.GetString(237474);
        size = writer.ebf(CurrentText, BodyFont);
        writer.ebc(HeaderBrush, x, CurrentY, size.Width, size.Height);
        writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
        writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
        x += size.Width;
        // Build mode stores SubtotalKey the first time. When the entry already exists (or in
        // replay) the key shown is the stored one.
        if (!Context.UseStoredPages && !GroupData.ContainsKey(StringTable.GetString(237462)))
        {
            GroupData[StringTable.GetString(237462)] = SubtotalKey;
        }
        else
        {
            SubtotalKey = Convert.ToString(GroupData[StringTable.GetString(237462)]);
        }
        CurrentText = PathResolver.MapExtensionToMime(SubtotalKey);
        size = writer.ebf(CurrentText, BodyFont);
        writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
        writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
        CurrentY += rowHeight;

        x = margins.Left;
        // These amounts come from Prompter through CultureTags with empty filters, so every block
        // gets the same deposit and per-key totals.
        CultureTags tags = new CultureTags() { Helper = Prompter };
        float deposit = tags.SumMatchingAmounts("");
        float paid = 0f;
        Dictionary<string, float> totals = tags.GroupTotalsByKey("");
        // The amounts line needs a positive deposit or at least one per-key total, and also the
        // total entry in GroupData. That entry is written only on the first-pass branch, or is
        // present in a snapshot taken from it.
        if ((deposit > 0f || totals.Count > 0) && GroupData.ContainsKey(StringTable.GetString(230579)))
        {
            CurrentText = StringTable.GetString(237444);
            size = writer.ebf(CurrentText, BodyFont);
            writer.ebc(HeaderBrush, x, CurrentY, size.Width, size.Height);
            writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
            writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
            x += size.Width;
            if (deposit > 0f)
            {
                CurrentText = StringTable.GetString(233793);
                size = writer.ebf(CurrentText, BodyFont);
                writer.ebc(AccentBrush, x, CurrentY, size.Width, size.Height);
                writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
                writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
                x += size.Width;
                CurrentText = NumberParser2.FormatFloat(deposit, StringTable.GetString(230582));
                size = writer.ebf(CurrentText, BodyFont);
                writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
                writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
                // Each label/value pair is followed by the ConstantProvider.ohe(11) gap before the
                // next pair.
                x = x + size.Width + ConstantProvider.ohe(11);
            }
            foreach (string key in totals.Keys)
            {
                CurrentText = key + StringTable.GetString(252916);
                size = writer.ebf(CurrentText, BodyFont);
                writer.ebc(AccentBrush, x, CurrentY, size.Width, size.Height);
                writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
                writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
                x += size.Width;
                paid += totals[key];
                CurrentText = NumberParser2.FormatFloat(totals[key], StringTable.GetString(230582));
                size = writer.ebf(CurrentText, BodyFont);
                writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
                writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
                x = x + size.Width + ConstantProvider.ohe(11);
            }
            CurrentText = StringTable.GetString(252554);
            size = writer.ebf(CurrentText, BodyFont);
            writer.ebc(AccentBrush, x, CurrentY, size.Width, size.Height);
            writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
            writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
            x += size.Width;
            // The final sum adds all per-key totals, the deposit and the stored total. For
            // example, deposit 50, totals 20 and 30 and a stored total of 100 give 50 + 50 + 100 =
            // 200.
            CurrentText = NumberParser2.FormatFloat(paid + deposit + NumberParser2.ParseFloat(Convert.ToString(GroupData[StringTable.GetString(230579)])), StringTable.GetString(230582));
            size = writer.ebf(CurrentText, BodyFont);
            writer.ebd(GridPen, x, CurrentY, size.Width, size.Height);
            writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
            x = x + size.Width + ConstantProvider.ohe(11);
            CurrentY += rowHeight;
        }
        // One more row height of space follows every block, and bottomY records where the block
        // ends.
        CurrentY += rowHeight;
        bottomY = CurrentY;
    }

    /// <summary>
    /// Passes e straight to RenderPage, so any HasMorePages change reaches the caller's event args.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    // RenderPage sets IsFirstPage once the whole section has printed (ready for the next run); MainForm clears it.
    internal bool IsComplete => IsFirstPage;
    /// <summary>
    /// The vertical position after the last drawing, which DrawRow sets to the block's bottom.
    /// </summary>
    internal float Position => CurrentY;
}
