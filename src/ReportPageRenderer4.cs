/*
 * Prints a grouped report one page per PrintPage event, keeping its place between events in
 * instance fields. RenderPages collects the distinct group keys from the records that
 * templateReader loads. For each category it loads the sections through kkj and draws the first
 * entry not yet printed, then sets HasMorePages so the next event resumes there. Each built page's
 * header values go into GroupTable, and a clone is stored in pageMap under its page number. A
 * later run with Options.UseStoredPages set redraws those snapshots without rebuilding them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPageRenderer4
{
    internal Font BodyFont;
    internal Font BoldFont;
    internal Font FooterFont;
    /// <summary>
    /// Distinct values of one record field, sorted with ColumnSorter; filled only while empty and
    /// walked by itemIndex across events.
    /// </summary>
    private List<string> groupKeys = new List<string>();
    /// <summary>
    /// Sections of the current category whose entries have begun printing in the current pass.
    /// </summary>
    private List<string> expandedKeys = new List<string>();
    /// <summary>
    /// Sections found finished in the current pass; the section loop skips them.
    /// </summary>
    private List<string> visitedKeys = new List<string>();
    /// <summary>
    /// Entries of the current section already printed; its count is compared with the section's
    /// entry count to detect completion.
    /// </summary>
    private List<string> pendingKeys = new List<string>();
    /// <summary>
    /// Section name to an OrderedDictionary of entries, as returned by kkj; emptied whenever a
    /// category or pass ends so kkj runs again.
    /// </summary>
    private OrderedDictionary sections = new OrderedDictionary();
    /// <summary>
    /// Header values of the page being drawn, keyed by string-table names; RenderPageContent writes
    /// them in build mode and reads them in draw-only mode.
    /// </summary>
    private Hashtable GroupTable = new Hashtable();
    private Hashtable currentRow = new Hashtable();
    private Hashtable headerCache = new Hashtable();
    private Hashtable footerCache = new Hashtable();
    private ArrayList Columns = new ArrayList();
    /// <summary>
    /// Read at rowIndex - 1 together with RowKeys; its count decides how many extra passes a
    /// category gets.
    /// </summary>
    private ArrayList pageBreaks = new ArrayList();
    private ArrayList RowKeys = new ArrayList();
    private SortedDictionary<string, string> pendingValues = new SortedDictionary<string, string>();
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedCache = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
    /// <summary>
    /// Page number to header snapshot; keys start at 1 because pageIndex is incremented before each
    /// Add.
    /// </summary>
    internal Dictionary<int, Hashtable> pageMap = new Dictionary<int, Hashtable>();
    private int pageNumber;
    /// <summary>
    /// Number of extra passes over the current category's sections; 0 on the first pass.
    /// </summary>
    private int rowIndex;
    private string KeyField = "";
    private string SortField = "";
    private bool isFirstRow = true;
    private bool isLastRow;
    private bool hasPendingBreak;
    /// <summary>
    /// Set once the last category or last stored page is done; exposed through IsComplete.
    /// </summary>
    internal bool isFinished;
    private bool isDrawOnly;
    private string ParentKey = "";
    private string ItemLabel = "";
    private string CurrentText;
    private string Category;
    private float lineHeight;
    /// <summary>
    /// Vertical drawing position, reset to the top margin at the start of every event and advanced
    /// row by row while the header is drawn.
    /// </summary>
    internal float CursorY;
    private float LineHeight;
    private float columnWidthB;
    private float columnWidthC;
    private float columnWidthD;
    private float columnWidthE;
    private float textHeight;
    private float bottomY;
    private float previousY;
    /// <summary>
    /// Position in groupKeys; it persists between events so each PrintPage call resumes at the same
    /// category.
    /// </summary>
    internal int itemIndex;
    internal int maxRows = 8;
    internal int pageIndex;
    /// <summary>
    /// Set once a page has been drawn in this event; it stops both loops so that only one page is
    /// produced per call.
    /// </summary>
    private bool hasMoreRows = true;
    internal Pen GridPen;
    internal Pen boldPen;
    internal Pen thickPen;
    internal Color gridColor = Color.DimGray;
    internal ReportModel Options;
    internal RecordLoader templateReader;
    private SolidBrush TextBrush = new SolidBrush(Color.White);
    private SolidBrush headerBrush = new SolidBrush(Color.FromArgb(209, 209, 209));

    internal void RenderPages(ref PrintPageEventArgs e)
    {
        Rectangle bounds = e.MarginBounds;
        SizeF size = new SizeF(0f, 0f);
        int index = 0;
        ArrayList rows = new ArrayList();

        // Column widths come from measuring fixed labels in BodyFont on this page's Graphics, so
        // they follow the font and the device instead of fixed numbers.
        size = e.Graphics.MeasureString(StringTable.GetString(317955), BodyFont);
        columnWidthB = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(317968), BodyFont);
        columnWidthC = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(317944), BodyFont);
        columnWidthD = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(317920), BodyFont);
        columnWidthE = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(317929), BoldFont);
        CursorY = bounds.Top;

        // Group keys load only on the first event; if loading fails a message is shown and
        // e.Cancel stops the whole print job.
        if (groupKeys.Count == 0)
        {
            if (templateReader.LoadItems(ref rows, "", ""))
            {
                for (index = 0; index < rows.Count; index++)
                {
                    currentRow = (Hashtable)rows[index];
                    // Rows without the key field are skipped and duplicates are dropped, so rows
                    // keyed B, A, B give two keys, in ColumnSorter's order.
                    if (KeyChecker.ppa(currentRow, StringTable.GetString(317900)))
                    {
                        string key = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(317900))));
                        if (!groupKeys.Contains(key))
                        {
                            groupKeys.Add(key);
                        }
                    }
                }
                groupKeys.Sort(new ColumnSorter());
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(317868), StringTable.GetString(317832), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
                return;
            }
        }

        isDrawOnly = Options.UseStoredPages;
        if (!isDrawOnly)
        {
            // Each iteration yields at most one page; the loop moves on within the same event only
            // for categories that produce no page.
            while (itemIndex < groupKeys.Count)
            {
                Category = ObjectToString.ovo(groupKeys[itemIndex]);
                // kkj runs only when sections is empty, which is on a category's first pass or
                // after a pass has been reset.
                if (sections.Count == 0)
                {
                    kkj(Category);
                }
                // A category with no sections is skipped without drawing a blank page, and the
                // next key is tried in this same event.
                if (sections.Count == 0)
                {
                    itemIndex++;
                    rowIndex = 0;
                    ListClearer.qet(pageBreaks);
                    isFirstRow = true;
                    isLastRow = false;
                    GroupHelper.qgh(pendingKeys);
                    GroupHelper.qgh(expandedKeys);
                    GroupHelper.qgh(visitedKeys);
                    continue;
                }
                SortedClearer.svz(pendingValues);
                pageNumber = 0;
                hasMoreRows = false;
                // Sections are visited in the order kkj inserted them, and a section that
                // visitedKeys already holds is passed over.
                foreach (string section in sections.Keys)
                {
                    SortField = section;
                    if (visitedKeys.Contains(section))
                        continue;
                    OrderedDictionary entries = (OrderedDictionary)sections[section];
                    // A section is finished once it has been expanded and pendingKeys holds as
                    // many entries as the section has.
                    if (expandedKeys.Contains(section) && entries.Count == pendingKeys.Count)
                    {
                        // When every section of the category is expanded, rowIndex decides whether
                        // another pass follows. With 3 page breaks it becomes 1, 2 and 3 with a
                        // pending break each time. On the fourth completion it becomes 4, exceeds
                        // the count, and the loop stops with no pending break.
                        if (expandedKeys.Count == sections.Count)
                        {
                            if (pageBreaks.Count > 1 && rowIndex < checked(pageBreaks.Count + 1))
                            {
                                rowIndex++;
                                hasPendingBreak = true;
                                if (rowIndex > pageBreaks.Count)
                                {
                                    hasPendingBreak = false;
                                    break;
                                }
                            }
                            else if (pageBreaks.Count == 1)
                            {
                                rowIndex++;
                                hasPendingBreak = true;
                                isLastRow = true;
                            }
                            else
                            {
                                isLastRow = true;
                            }
                        }
                        GroupHelper.qgh(pendingKeys);
                        visitedKeys.Add(section);
                        continue;
                    }
                    if (!expandedKeys.Contains(section))
                    {
                        expandedKeys.Add(section);
                    }
                    // Only the first unprinted entry is used: every path through the body ends in
                    // break, so one entry becomes one page.
                    foreach (string entry in entries.Keys)
                    {
                        if (pendingKeys.Contains(entry))
                        {
                            continue;
                        }
                        KeyField = entry;
                        pendingKeys.Add(entry);
                        // kkf builds the totals for Category before the header is drawn, and
                        // RenderPage is skipped if RenderPageContent cancelled the event.
                        kkf(Category);
                        isFirstRow = false;
                        RenderPageContent(e);
                        hasMoreRows = true;
                        if (e.Cancel)
                        {
                            break;
                        }
                        RenderPage(e);
                        // Pages of the three named sections share the current page number and are
                        // never stored in pageMap, because of the break at the following check.
                        if (SortField != StringTable.GetString(317826) && SortField != StringTable.GetString(317817) && SortField != StringTable.GetString(317797))
                        {
                            pageIndex++;
                            Options.PageCounter++;
                        }
                        // Dictionary.Add throws on a duplicate key, so a page number already
                        // present is left as it is instead of being added again.
                        if (pageMap.ContainsKey(pageIndex))
                        {
                            break;
                        }
                        if (SortField == StringTable.GetString(317826) || SortField == StringTable.GetString(317817) || SortField == StringTable.GetString(317797))
                        {
                            break;
                        }
                        // The clone keeps later writes to GroupTable from changing this stored
                        // page; Hashtable.Clone copies the entries but not the objects they refer
                        // to.
                        pageMap.Add(pageIndex, (Hashtable)GroupTable.Clone());
                        break;
                    }
                    // A page was drawn, so this event ends here; the next event picks up at the
                    // next entry not yet printed.
                    if (hasMoreRows)
                    {
                        e.HasMorePages = true;
                        break;
                    }
                }
                // The category is finished: itemIndex moves on and all per-category state resets.
                // On a pending break only the pass state resets, so the same category is walked
                // again and kkj reloads its sections.
                if ((pageBreaks.Count <= 1 || pageBreaks.Count == rowIndex - 1) && isLastRow)
                {
                    itemIndex++;
                    rowIndex = 0;
                    ListClearer.qet(pageBreaks);
                    ListClearer.qet(RowKeys);
                    isFirstRow = true;
                    isLastRow = false;
                    hasPendingBreak = false;
                    GroupHelper.qgh(pendingKeys);
                    GroupHelper.qgh(expandedKeys);
                    sections.Clear();
                    GroupHelper.qgh(visitedKeys);
                }
                else if (hasPendingBreak)
                {
                    isFirstRow = true;
                    hasPendingBreak = false;
                    GroupHelper.qgh(pendingKeys);
                    GroupHelper.qgh(expandedKeys);
                    sections.Clear();
                    GroupHelper.qgh(visitedKeys);
                }
                if (hasMoreRows)
                {
                    e.HasMorePages = true;
                    break;
                }
            }
            // Categories remain, so return and let HasMorePages bring the next event.
            if (itemIndex != groupKeys.Count)
            {
                return;
            }
            // Every category is done: counters return to zero so that a later draw-only run starts
            // at page 1, and isFinished is set.
            itemIndex = 0;
            pageIndex = 0;
            rowIndex = 0;
            isFinished = true;
            isFirstRow = false;
            hasPendingBreak = false;
            ListClearer.qet(pageBreaks);
            ListClearer.qet(RowKeys);
            GroupHelper.qgh(pendingKeys);
            GroupHelper.qgh(expandedKeys);
            sections.Clear();
            GroupHelper.qgh(visitedKeys);
            return;
        }

        // Draw-only run. pageIndex is 1-based, and pageMap is keyed 1 to Count. For example, with
        // 3 saved pages the third call draws key 3, and HasMorePages stays false because pageIndex
        // is no longer below the count.
        pageIndex++;
        // PageCounter advances once for each stored page drawn.
        Options.PageCounter++;
        // Starting a new draw-only run clears the finished flag left by the build run.
        if (pageIndex == 1)
        {
            isFinished = false;
        }
        if (pageIndex - 1 < pageMap.Count)
        {
            // Working on a clone keeps the live table separate from the stored snapshot.
            GroupTable = (Hashtable)pageMap[pageIndex].Clone();
            RenderPageContent(e);
            hasMoreRows = true;
            if (!e.Cancel)
            {
                RenderPage(e);
            }
            if (pageIndex < pageMap.Count)
            {
                e.HasMorePages = true;
            }
        }
        // With nothing stored, one header is drawn after a single value is set; with pageIndex 1
        // and a count of 0 the run then finishes at once.
        if (pageMap.Count == 0)
        {
            HashtableWriter2.pfw(GroupTable, StringTable.GetString(317759), StringTable.GetString(15655));
            RenderPageContent(e);
        }
        if (pageIndex < pageMap.Count)
        {
            return;
        }
        itemIndex = 0;
        pageIndex = 0;
        isFinished = true;
    }

    /// <summary>
    /// Draws the page header through the shared PrintContext.muj writer. In build mode it computes
    /// each value and records it in GroupTable; in draw-only mode it reads the values back, so both
    /// modes draw the same text.
    /// </summary>
    private void RenderPageContent(PrintPageEventArgs e)
    {
        // The shared writer is pointed at this event's Graphics before anything is measured or
        // drawn.
        PrintContext.muj.eaq = e.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = e.PageSettings.Margins;
        float left = margins.Left;
        float x = margins.Left;
        StringFormat stringFormat = StringFormatFactory.suz();
        lineHeight = margins.Left;
        previousY = CursorY;

        // In build mode the section name is recorded only when GroupTable lacks it. Otherwise, and
        // always in draw-only mode, SortField is taken from the table.
        if (!Options.UseStoredPages && !KeyChecker.ppa(GroupTable, StringTable.GetString(322877)))
        {
            HashtableWriter.qbp(GroupTable, StringTable.GetString(322877), SortField);
        }
        else
        {
            SortField = ObjectToString.ovo(HashtableReader.ppc(GroupTable, StringTable.GetString(322877)));
        }

        // One measured BodyFont line height steps CursorY down one header row.
        CurrentText = StringTable.GetString(322866);
        SizeF size = writer.ebf(CurrentText, BodyFont);
        textHeight = size.Height;
        float rowHeight = size.Height;
        // TitlePrinter.gqc draws the title and returns the position below it.
        CursorY = Options.TitlePrinter.gqc(StringJoiner.ConcatThree(StringTable.GetString(322841), SortField, StringTable.GetString(322817)), e, BodyFont, BoldFont, TextBrush, headerBrush, GridPen, CursorY, pageIndex, false);
        stringFormat.Alignment = StringAlignment.Near;
        x = left;

        if (!isDrawOnly)
        {
            HashtableWriter.qbp(GroupTable, StringTable.GetString(326076), Category);
        }
        else
        {
            Category = ObjectToString.ovo(HashtableReader.ppc(GroupTable, StringTable.GetString(326076)));
        }
        string category = Category;
        ArrayList records = new ArrayList();
        string description = "";
        // The description comes from the first record that matches a filter built around the
        // category; it stays empty if loading fails or nothing matches.
        string filter = StringJoiner.ConcatThree(StringTable.GetString(326044), category, StringTable.GetString(326027));
        if (templateReader.FillRecordMaps(ref records, StringTable.GetString(326004), StringTable.GetString(325993), filter, false) && records.Count > 0)
        {
            Hashtable record = (Hashtable)records[0];
            description = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(325983)));
        }

        CurrentText = StringTable.GetString(325968);
        // Each DrawLabelCell call returns the width of the cell it drew, so x moves right cell by
        // cell; value cells add a gap from ConstantProvider.ohe(11).
        x += DrawLabelCell(writer, stringFormat, TextBrush, x);
        CurrentText = StringTable.GetString(325958);
        x += DrawLabelCell(writer, stringFormat, headerBrush, x);
        CurrentText = StringAppender.ovq(ObjectToString.ovo(category), StringTable.GetString(325898));
        x = x + DrawLabelCell(writer, stringFormat, null, x) + ConstantProvider.ohe(11);
        CurrentText = StringTable.GetString(325892);
        x += DrawLabelCell(writer, stringFormat, headerBrush, x);
        CurrentText = description;
        x = x + DrawLabelCell(writer, stringFormat, null, x) + ConstantProvider.ohe(11);
        CurrentText = StringTable.GetString(325913);
        x += DrawLabelCell(writer, stringFormat, headerBrush, x);

        if (!isDrawOnly)
        {
            // The page number text is produced from pageNumber and stored so that draw-only runs
            // show the same number.
            CurrentText = IntToString.pvz(ref pageNumber);
            HashtableWriter.qbp(GroupTable, StringTable.GetString(324792), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(GroupTable, StringTable.GetString(324792)));
        }
        x = x + DrawLabelCell(writer, stringFormat, null, x) + ConstantProvider.ohe(11);
        CurrentText = StringTable.GetString(324635);
        x += DrawLabelCell(writer, stringFormat, headerBrush, x);

        if (!isDrawOnly)
        {
            CurrentText = "";
            // On the first pass, a category with presets shows the sum of its amounts. Amounts
            // that parse as 2.5 and 1.5 give a total of 4.
            if (Options.GroupPresets.ContainsKey(Category) && rowIndex == 0)
            {
                float total = 0f;
                Hashtable amounts = (Hashtable)Options.GroupPresets[Category];
                foreach (string amountKey in amounts.Keys)
                {
                    total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(amounts, amountKey)));
                }
                CurrentText = StringAppender.ovq(StringTable.GetString(265202), NumberParser2.FormatFloat(total, StringTable.GetString(265900)));
                ItemLabel = total.ToString();
                ParentKey = "";
            }
            else if (rowIndex > 0 && RowKeys.Count > rowIndex - 1)
            {
                CurrentText = ObjectToString.ovo(RowKeys[rowIndex - 1]) + StringTable.GetString(265709) + CultureTags.GetGroupLabel(Options, ObjectToString.ovo(RowKeys[rowIndex - 1])) + StringTable.GetString(265702) + ObjectToString.ovo(pageBreaks[rowIndex - 1]);
                ParentKey = ObjectToString.ovo(RowKeys[rowIndex - 1]);
                ItemLabel = ObjectToString.ovo(pageBreaks[rowIndex - 1]);
            }
            HashtableWriter.qbp(GroupTable, StringTable.GetString(265695), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(GroupTable, StringTable.GetString(265695)));
        }
        // The last cell of the row is drawn without using its width, because the row ends there.
        DrawLabelCell(writer, stringFormat, null, x);
        CursorY += rowHeight;

        x = left;
        CurrentText = StringTable.GetString(265691);
        x += DrawLabelCell(writer, stringFormat, TextBrush, x);
        if (!isDrawOnly)
        {
            CurrentText = PathResolver.MapExtensionToMime(KeyField);
            HashtableWriter.qbp(GroupTable, StringTable.GetString(265679), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(GroupTable, StringTable.GetString(265679)));
        }
        DrawLabelCell(writer, stringFormat, null, x);
        // Two steps leave a blank row below the header; bottomY records where the page body
        // begins.
        CursorY += rowHeight;
        CursorY += rowHeight;
        bottomY = CursorY;
    }

    /// <summary>
    /// Measures CurrentText in BodyFont and fills the cell only when a brush is given. It then
    /// outlines the cell with GridPen, draws the text at the current CursorY and returns the width
    /// for the caller to add to x.
    /// </summary>
    private float DrawLabelCell(GraphicsWriter writer, StringFormat format, SolidBrush fill, float x)
    {
        SizeF size = writer.ebf(CurrentText, BodyFont);
        if (fill != null)
        {
            writer.ebc(fill, x, CursorY, size.Width, size.Height);
        }
        writer.ebd(GridPen, x, CursorY, size.Width, size.Height);
        writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
        return size.Width;
    }

    internal void Print(ref PrintPageEventArgs e) => RenderPages(ref e);
    /// <summary>
    /// True after the last category of a build run or the last stored page of a draw-only run.
    /// </summary>
    internal bool IsComplete => isFinished;
    internal float Position => CursorY;

    // ReportBuilder4 is the twin of this class (category × section × item pages over the same
    // model lists): its section index serves as kkj, and kkf builds the entry's section totals.
    private void kkj(string category) => sections = new ReportBuilder4 { Layout = Options, Finder = templateReader }.SectionsOf(category);
    private void kkf(string category) => BuildSectionTotals(category);
}
