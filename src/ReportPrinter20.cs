/*
 * Prints a grouped report page by page, with one RenderPage call for each page that a
 * System.Drawing.Printing PrintPage handler produces. RenderPage first gathers distinct group keys
 * and column headings from RecordSource. It then takes the group at RecordIndex, calls
 * DrawGroupHeader to draw the banner and header cells, and, when PageHasMore.suh allows, calls
 * DrawGroupTable to draw the heading row, the labelled value rows and the total bands. The
 * instance keeps its state between calls: CursorY, rowIndex and resumeRow carry a group with more
 * columns than PrintState.ColumnsPerPage allows onto the next page, and CurrentRow holds the
 * values for that page. Pages drawn while PrintState.UseStoredPages is false are saved in
 * PageSnapshots and are redrawn from there when it is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// One instance has to serve a whole print job, because the group position, the column resume point
/// and the page number are fields that each page call reads and advances.
/// </summary>
internal sealed class ReportPrinter20
{
    # region 字段
    /// <summary>
    /// The constructor leaves these fonts unassigned, and RenderPage measures and draws text with
    /// CaptionFont and HeaderFont, so the caller has to set them before the first page.
    /// </summary>
    internal System.Drawing.Font CaptionFont, HeaderFont, NoteFont;
    /// <summary>
    /// Holds the distinct values that the LoadItems records carry under StringTable key 221640.
    /// RenderPage fills it only while it is empty, and RecordIndex indexes into it to choose the
    /// group being printed.
    /// </summary>
    private System.Collections.Generic.List<string> groupKeys;
    /// <summary>
    /// Holds the working state for the page being printed. It keeps the group key under two
    /// StringTable keys and the finished header text under 297253, and it also holds the row
    /// hashtables that DrawGroupTable looks up by rowKeys. A copy is stored in PageSnapshots for
    /// each page.
    /// </summary>
    internal System.Collections.Hashtable CurrentRow;
    /// <summary>
    /// currentRecord is scratch space for the record that RenderPage is scanning at the moment.
    /// </summary>
    private System.Collections.Hashtable currentRecord, fieldTable, colorTable;
    /// <summary>
    /// columns is the heading list for the table: three fixed headings followed by the ordered
    /// column keys. RenderPage builds it once, when it is empty, and DrawGroupTable uses its count
    /// to decide how many cells each row has.
    /// </summary>
    private System.Collections.ArrayList columns, spareColumns, recordList;
    /// <summary>
    /// Collects the distinct values that LoadOrders returns under StringTable key 229066, in the
    /// order they first appear. RenderPage also clears it at the start of every group.
    /// </summary>
    private System.Collections.Specialized.OrderedDictionary columnKeys;
    private System.Collections.Generic.SortedDictionary<string, System.Collections.Generic.SortedDictionary<string, System.Collections.Hashtable>> groupedTotals;
    /// <summary>
    /// Holds a copy of CurrentRow for each page number. It is filled when PrintState.UseStoredPages is false
    /// and read back when it is true, so the second pass can redraw the same pages without querying
    /// the record source again.
    /// </summary>
    internal System.Collections.Generic.Dictionary<int, System.Collections.Hashtable> PageSnapshots;
    /// <summary>
    /// Maps a group key to a total key, then to a column, then to a number. Entries assigns it.
    /// DrawGroupTable reads the branch for the current group to fill the total bands, and
    /// CollectUniqueNames walks every level of it.
    /// </summary>
    internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, float>>> CellMeasures;

    private int groupStart;
    private float runningTotal;
    /// <summary>
    /// Selects the variant of the header total text. When it is zero and the group has
    /// PrintState.GroupTotals, the summed total is shown. When it is above ohc(3), the entry of
    /// recordList at wrapIndex minus ohc(2) is shown together with runningTotal.
    /// </summary>
    internal int wrapIndex;
    /// <summary>
    /// rowIndex counts the heading or data cells that DrawGroupTable drew on this page, and
    /// RenderPage compares it with the count of columns to learn whether the group has finished.
    /// resumeRow is the column that the next page jumps to.
    /// </summary>
    private int rowIndex, resumeRow;
    internal bool IsLastPage, HasMorePages;
    /// <summary>
    /// These keep the label and the formatted total most recently put into the header text, so each
    /// is left as it was by whichever total branch ran last.
    /// </summary>
    private string lastLabel, lastTotal;
    private System.Collections.ArrayList extraLines;
    private string text, groupKey, spareText1, spareText2, spareText3;
    internal string ReportTitle, ReportSubtitle, ReportFooter;
    private float leftMargin;
    /// <summary>
    /// The vertical drawing position that RenderPage resets at the top of each page.
    /// DrawGroupHeader moves it past the banner and header, and DrawGroupTable moves it down one
    /// rowHeight for each row it draws.
    /// </summary>
    internal float CursorY;
    private float rowHeight;
    /// <summary>
    /// Supplies the data for every query: LoadItems for the group keys, LoadOrders for the column
    /// keys, and FillRecordMaps for the header detail and the total band keys. Each method fills
    /// the list passed by ref and returns whether the load succeeded.
    /// </summary>
    internal RecordLoader RecordSource;
    private float textWidthA, textWidthB, textWidthC, textWidthD, headerLineHeight, tableTop;
    private bool headerPending;
    private float lastCursorY;
    internal System.Drawing.Pen BorderPen, GridPen, SeparatorPen;
    /// <summary>
    /// RecordIndex is the position in groupKeys of the group being printed. PageNumber counts pages
    /// within the current pass and is also the key used for PageSnapshots.
    /// </summary>
    internal int RecordIndex, HeaderPadding, FooterPadding, CellPadding, BorderThickness, PageNumber;
    internal System.Drawing.Color BackgroundColor;
    internal System.Collections.Hashtable RowStyles;
    private System.Collections.Hashtable columnAligns, extraTable;
    internal string PageLabelFormat;
    private System.Collections.ArrayList subtotalBands;
    /// <summary>
    /// Shared job settings and results. UseStoredPages chooses between the live pass and the replay
    /// pass. PageCounter keeps counting across passes. ColumnOrder and ColumnsPerPage shape the
    /// table, GroupTotals feeds the header total, and TitlePrinter draws the banner and seeds
    /// CurrentRow.
    /// </summary>
    internal ReportModel PrintState;
    private System.Drawing.SolidBrush headerBrush, shadeBrush;
    # endregion

    # region 构造函数
    /// <summary>
    /// Creates every collection and the text fields, so later code never meets a null list. The
    /// fonts, pens, RecordSource, PrintState and CellMeasures stay unset here and have to be
    /// supplied before printing starts.
    /// </summary>
    internal ReportPrinter20()
    {
        this.groupKeys = ListFactory3.qdf();
        this.CurrentRow = HashtableFactory.qer();
        this.currentRecord = HashtableFactory.qer();
        this.fieldTable = HashtableFactory.qer();
        this.colorTable = HashtableFactory.qer();
        this.columns = ListFactory2.qcv();
        this.spareColumns = ListFactory2.qcv();
        this.recordList = ListFactory2.qcv();
        this.columnKeys = SelfInstanceHolder193.rbo();
        this.groupedTotals = NestedDictionaryFactory.qfz();
        this.PageSnapshots = SelfInstanceHolder540.scj();
        this.lastLabel = "";
        this.lastTotal = "";
        this.extraLines = ListFactory2.qcv();
        this.spareText1 = "";
        this.spareText2 = "";
        this.spareText3 = "";
        this.ReportTitle = "";
        this.ReportSubtitle = "";
        this.ReportFooter = "";
        this.headerPending = ConstantProvider.ohc(3) != 0;
        this.HeaderPadding = ConstantProvider.ohc(15);
        this.FooterPadding = ConstantProvider.ohc(15);
        this.CellPadding = ConstantProvider.ohc(15);
        this.BorderThickness = ConstantProvider.ohc(2);
        this.BackgroundColor = SelfInstanceHolder471.rxb();
        this.RowStyles = HashtableFactory.qer();
        this.columnAligns = HashtableFactory.qer();
        this.extraTable = HashtableFactory.qer();
        this.PageLabelFormat = StringTable.GetString(219412);
        this.subtotalBands = ListFactory2.qcv();
        this.headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        this.shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }
    # endregion

    # region 方法：RenderPage
    /// <summary>
    /// 方法：RenderPage
    /// </summary>
    /// <param name="e">传值用：System.Drawing.Printing.PrintPageEventArgs</param>
    internal void RenderPage(ref System.Drawing.Printing.PrintPageEventArgs e)
    {
        System.Drawing.Rectangle bounds = MarginCalculator.sub(e);
        SelfInstanceHolder516.san(ref bounds);
        System.Drawing.SizeF size;
        ArrayList items = ListFactory2.qcv();
        // Measures the widths of four fixed captions in CaptionFont and stores them in textWidthA
        // through textWidthD, again on every page, because the Graphics object can differ from one
        // PrintPage event to the next.
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(225070), this.CaptionFont);
        this.textWidthA = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(221698), this.CaptionFont);
        this.textWidthB = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(221723), this.CaptionFont);
        this.textWidthC = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(221059), this.CaptionFont);
        this.textWidthD = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(221717), this.HeaderFont);
        SizeHelper.qmh(ref size);
        bounds = MarginCalculator.sub(e);
        // Each page starts drawing at the vertical position that HeightCalculator takes from the
        // margin bounds of this page.
        this.CursorY = HeightCalculator.sni(ref bounds);

        // Group keys are collected only while the list is empty, so the first page does the load
        // and later pages reuse the list. Records without key 221640 are skipped, and values
        // already in the list are not added a second time.
        if (ListCounter2.qel(this.groupKeys) == 0)
        {
            if (this.RecordSource.LoadItems(ref items, "", ""))
            {
                for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(items); i = checked(i + ConstantProvider.ohc(3)))
                {
                    this.currentRecord = (System.Collections.Hashtable)ListAccess.qdb(items, i);
                    if (KeyChecker.ppa(this.currentRecord, StringTable.GetString(221640)))
                    {
                        if (!ListContains.qdl(this.groupKeys, ObjectToString.ovo(HashtableReader.ppc(this.currentRecord, StringTable.GetString(221640)))))
                        {
                            ListAdder.qdh(this.groupKeys, ObjectToString.ovo(HashtableReader.ppc(this.currentRecord, StringTable.GetString(221640))));
                        }
                    }
                }
                ListSorter2.szl(this.groupKeys);
            }
            else
            {
                // When LoadItems fails, a message box is shown and the page is closed through
                // PageEndMarker.sud. The method returns before PageNumber or RecordIndex change,
                // so groupKeys stays empty and the next call tries the load again.
                MessageDisplay.qef(StringTable.GetString(221633), StringTable.GetString(221605), (System.Windows.Forms.MessageBoxButtons)ConstantProvider.ohc(1), (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(e, ConstantProvider.ohc(3) != 0);
                return;
            }
        }

        // The column headings are built once. If LoadOrders fails, columnKeys stays empty and
        // columns ends up with only the three fixed headings that follow.
        if (ListCounter.qdr(this.columns) == 0)
        {
            DictClearer.suf(this.columnKeys);
            if (this.RecordSource.LoadOrders(ref items, "", "", ConstantProvider.ohc(1) != 0))
            {
                for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(items); i = checked(i + ConstantProvider.ohc(3)))
                {
                    this.currentRecord = (System.Collections.Hashtable)ListAccess.qdb(items, i);
                    if (KeyChecker.ppa(this.currentRecord, StringTable.GetString(229066)))
                    {
                        if (!SelfInstanceHolder403.rrv(this.columnKeys, ObjectToString.ovo(HashtableReader.ppc(this.currentRecord, StringTable.GetString(229066)))))
                        {
                            SelfInstanceHolder073.qsh(this.columnKeys, ObjectToString.ovo(HashtableReader.ppc(this.currentRecord, StringTable.GetString(229066))), StringTable.GetString(229057));
                        }
                    }
                }
            }
            ListClearer.qet(this.columns);
            // The three fixed headings always take the first places in columns. DrawGroupTable
            // relies on this when it compares column indexes with ohc(2) for its resume jump and
            // for culture normalisation.
            ListAppender.qex(this.columns, StringTable.GetString(229037));
            ListAppender.qex(this.columns, StringTable.GetString(229055));
            ListAppender.qex(this.columns, StringTable.GetString(229047));
            // tempReports is a staging list. InsertColumn fills it at positions taken from each
            // field's place in PrintState.ColumnOrder, offset by ohc(12). This is why the columns
            // that are appended follow ColumnOrder and not the order in which LoadOrders returned
            // them.
            ArrayList tempReports = ListFactory2.qcv();

            System.Collections.IEnumerator collEnum = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(this.columnKeys));
            try
            {
                while (EnumeratorMover.opj(collEnum))
                {
                    string field = (string)EnumeratorCurrent2.pei(collEnum);
                    CultureTags.InsertColumn(ref tempReports, checked(SelfInstanceHolder405.rrz(this.PrintState.ColumnOrder, field) + ConstantProvider.ohc(12)), field, this.PrintState);
                }
            }
            finally
            {
                // The enumerator is disposed only when it implements IDisposable. The finally
                // block makes sure this happens even if InsertColumn throws.
                System.IDisposable disposable = collEnum as System.IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }

            for (int n = ConstantProvider.ohc(1); n < ListCounter.qdr(tempReports); n = checked(n + ConstantProvider.ohc(3)))
            {
                // Entries that fail the NullChecker.pgy test are left out, so positions that
                // InsertColumn did not fill do not become empty columns.
                if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(tempReports, n))))
                {
                    ListAppender.qex(this.columns, ListAccess.qdb(tempReports, n));
                }
            }
        }

        // PageNumber is reset at the end of each pass, but PageCounter on PrintState is not reset
        // anywhere in this method, so it keeps counting across the live pass and the replay pass.
        this.PageNumber = checked(this.PageNumber + ConstantProvider.ohc(3));
        this.PrintState.PageCounter = checked(this.PrintState.PageCounter + ConstantProvider.ohc(3));
        // The live pass renders from RecordSource and saves a snapshot of each page. The replay
        // pass redraws those snapshots without loading the groups again.
        if (!this.PrintState.UseStoredPages)
        {
            // Every path through this loop ends in break, so it prints exactly one page for the
            // group at RecordIndex and then leaves the loop.
            while (this.RecordIndex < ListCounter2.qel(this.groupKeys))
            {
                this.groupKey = ObjectToString.ovo(ListIndexer.qep(this.groupKeys, this.RecordIndex));
                // When rowIndex is zero a new group starts: the column keys and CurrentRow are
                // cleared, and CollectUniqueNames seeds CurrentRow again through TitlePrinter.
                if (this.rowIndex == 0)
                {
                    DictClearer.suf(this.columnKeys);
                    this.groupStart = ConstantProvider.ohc(1);
                    HashtableClearer.qev(this.CurrentRow);
                    if (CollectionCounter.qhv(this.CurrentRow) == 0)
                    {
                        this.CollectUniqueNames();
                    }
                }
                // The group key is written under key 228957 either by adding it or by overwriting
                // it, depending on whether CurrentRow already holds that key.
                if (!KeyChecker.ppa(this.CurrentRow, StringTable.GetString(228957)))
                {
                    HashtableWriter.qbp(this.CurrentRow, StringTable.GetString(228957), this.groupKey);
                }
                else
                {
                    HashtableWriter2.pfw(this.CurrentRow, StringTable.GetString(228957), this.groupKey);
                }
                this.DrawGroupHeader(e);
                this.headerPending = ConstantProvider.ohc(3) != 0;
                // The table is drawn only when PageHasMore.suh reports false after the header.
                // Otherwise only the header appears on this page.
                if (!PageHasMore.suh(e))
                {
                    this.DrawGroupTable(e);
                }
                // Saves this page's CurrentRow under PageNumber, where the replay branch below
                // reads it back.
                DictionaryPut.suj(this.PageSnapshots, this.PageNumber, HashtableCopier.qhj(this.CurrentRow));
                // A rowIndex below the count of columns means the table stopped at the
                // ColumnsPerPage budget. In that case resumeRow records where the next page
                // continues, RecordIndex is left unchanged so the same group prints again, and
                // PageAdvancer.sul is called.
                if (this.rowIndex < ListCounter.qdr(this.columns))
                {
                    this.resumeRow = checked(this.rowIndex - ConstantProvider.ohc(3));
                    PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
                    break;
                }
                // The group is finished at this point: the resume and row counters are reset, and
                // RecordIndex moves on to the next group key.
                this.resumeRow = ConstantProvider.ohc(1);
                this.rowIndex = ConstantProvider.ohc(1);
                this.RecordIndex = checked(this.RecordIndex + ConstantProvider.ohc(3));
                PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
                break;
            }
            // The method returns while groups remain. Once RecordIndex reaches the number of
            // groups, RecordIndex and PageNumber are reset and IsLastPage is set, which gets the
            // instance ready for a replay pass.
            if (this.RecordIndex != ListCounter2.qel(this.groupKeys))
            {
                return;
            }
            this.RecordIndex = ConstantProvider.ohc(1);
            this.PageNumber = ConstantProvider.ohc(1);
        }
        else
        {
            // On the replay pass, the page that matches PageNumber equal to ohc(3) sets IsLastPage
            // from ohc(1). The flag is set again after a completed pass.
            if (this.PageNumber == ConstantProvider.ohc(3))
            {
                this.IsLastPage = ConstantProvider.ohc(1) != 0;
            }
            // Like the live loop, this loop draws one page per call. It continues while PageNumber
            // minus ohc(3) is below the number of stored snapshots.
            while (checked(this.PageNumber - ConstantProvider.ohc(3)) < SelfInstanceHolder110.qvd(this.PageSnapshots))
            {
                if (this.rowIndex == 0)
                {
                    // CurrentRow is replaced with the stored snapshot at the start of a group
                    // page. DrawGroupHeader then reads the group key and the header text back from
                    // it instead of recomputing them.
                    this.CurrentRow = SelfInstanceHolder111.qvf(this.PageSnapshots, this.PageNumber);
                }
                this.DrawGroupHeader(e);
                this.headerPending = ConstantProvider.ohc(3) != 0;
                if (!PageHasMore.suh(e))
                {
                    this.DrawGroupTable(e);
                }
                if (this.rowIndex < ListCounter.qdr(this.columns))
                {
                    this.resumeRow = checked(this.rowIndex - ConstantProvider.ohc(3));
                    PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
                    break;
                }
                this.resumeRow = ConstantProvider.ohc(1);
                this.rowIndex = ConstantProvider.ohc(1);
                // After the last stored page, the loop breaks without calling PageAdvancer.sul, so
                // no further page is requested.
                if (this.PageNumber == SelfInstanceHolder110.qvd(this.PageSnapshots))
                {
                    break;
                }
                PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
                break;
            }
            // The method returns until the last snapshot page has been drawn. After that,
            // RecordIndex and PageNumber are reset for another pass.
            if (this.PageNumber != SelfInstanceHolder110.qvd(this.PageSnapshots))
            {
                return;
            }
            this.RecordIndex = ConstantProvider.ohc(1);
            this.PageNumber = ConstantProvider.ohc(1);
        }
        // IsLastPage is set only after a pass has completed, and IsComplete returns this flag to
        // the caller.
        this.IsLastPage = ConstantProvider.ohc(3) != 0;
    }
    # endregion

    # region 方法：DrawGroupHeader
    /// <summary>
    /// 方法：DrawGroupHeader
    /// </summary>
    /// <param name="e">传值用：System.Drawing.Printing.PrintPageEventArgs</param>
    private void DrawGroupHeader(System.Drawing.Printing.PrintPageEventArgs e)
    {
        // PrintContext.muj is one shared GraphicsWriter. Both draw methods point it at this page's
        // Graphics before drawing, because the Graphics object changes with every PrintPage event.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
        GraphicsWriter x = PrintContext.muj;
        // left is the horizontal cursor. It starts at the page's margin edge, moves right across
        // each header cell, and is reset to startLeft after the banner.
        System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
        float left = MarginMath.sur(margins);
        float startLeft = MarginMath.sur(margins);
        System.Drawing.SizeF size;
        float lineHeight = ConstantProvider.ohe(0);
        System.Drawing.StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, (System.Drawing.StringAlignment)ConstantProvider.ohc(3));
        this.leftMargin = MarginMath.sur(margins);
        this.lastCursorY = this.CursorY;
        // lineHeight is the CaptionFont height of one fixed caption. At the end of this method
        // CursorY moves down by twice this value before the table starts.
        this.text = StringTable.GetString(226329);
        size = x.ebf(this.text, this.CaptionFont);
        this.headerLineHeight = SizeHelper.qmh(ref size);
        lineHeight = SizeHelper.qmh(ref size);
        // The page banner is drawn by PrintState.TitlePrinter, which returns the new cursor position. The
        // header cells start below it.
        this.CursorY = this.PrintState.TitlePrinter.gqc(StringTable.GetString(226592), e, this.CaptionFont, this.HeaderFont, this.headerBrush, this.shadeBrush, this.BorderPen, this.CursorY, this.PageNumber, ConstantProvider.ohc(1) != 0);
        AlignmentSetter.svb(format, (System.Drawing.StringAlignment)ConstantProvider.ohc(1));
        left = startLeft;

        // On the live pass the group key is stored under key 297508 the first time it is needed.
        // Otherwise it is read back from CurrentRow, which is how the replay pass knows the group
        // without using groupKeys.
        if (!this.PrintState.UseStoredPages && !KeyChecker.ppa(this.CurrentRow, StringTable.GetString(297508)))
        {
            HashtableWriter.qbp(this.CurrentRow, StringTable.GetString(297508), this.groupKey);
        }
        else
        {
            this.groupKey = ObjectToString.ovo(HashtableReader.ppc(this.CurrentRow, StringTable.GetString(297508)));
        }
        ArrayList markList = ListFactory2.qcv();
        string alignment2 = string.Empty;
        string alignment3 = string.Empty;
        // The filter passed to FillRecordMaps is the group key placed between two fixed strings.
        // When more than ohc(1) rows come back, one row's value under key 297342 and a fixed
        // suffix fill two of the cells. Otherwise those cells print empty.
        string alignment4 = StringJoiner.ConcatThree(StringTable.GetString(297477), this.groupKey, StringTable.GetString(297444));
        if (this.RecordSource.FillRecordMaps(ref markList, StringTable.GetString(297364), StringTable.GetString(297352), alignment4, ConstantProvider.ohc(1) != 0))
        {
            if (ListCounter.qdr(markList) > ConstantProvider.ohc(1))
            {
                Hashtable markRow = (Hashtable)ListAccess.qdb(markList, ConstantProvider.ohc(1));
                alignment2 = ObjectToString.ovo(HashtableReader.ppc(markRow, StringTable.GetString(297342)));
                alignment3 = StringTable.GetString(17);
            }
        }
        this.text = StringTable.GetString(297327);

        // Each header cell follows the same steps: measure the text, fill it with headerBrush or
        // shadeBrush (or leave it unfilled), draw a border and the text, and then move left by the
        // text width. Cells are as wide as their text and never wrap.
        size = x.ebf(this.text, this.CaptionFont);
        x.ebc(this.headerBrush, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebd(this.BorderPen, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left, this.CursorY, format);
        left += SizeReader.sje(ref size);

        this.text = StringTable.GetString(297298);
        size = x.ebf(this.text, this.CaptionFont);
        x.ebc(this.shadeBrush, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebd(this.BorderPen, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left, this.CursorY, format);
        left += SizeReader.sje(ref size);

        this.text = StringJoiner.ConcatThree(this.groupKey, StringTable.GetString(297282), alignment3);
        size = x.ebf(this.text, this.CaptionFont);
        x.ebd(this.BorderPen, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left, this.CursorY, format);
        // Value cells are followed by an extra gap of ohe(11) before the next caption cell.
        left = left + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        this.text = StringTable.GetString(297317);
        size = x.ebf(this.text, this.CaptionFont);
        x.ebc(this.shadeBrush, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebd(this.BorderPen, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left, this.CursorY, format);
        left += SizeReader.sje(ref size);

        this.text = alignment2;
        size = x.ebf(this.text, this.CaptionFont);
        x.ebd(this.BorderPen, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left, this.CursorY, format);
        left = left + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        this.text = StringTable.GetString(297304);
        size = x.ebf(this.text, this.CaptionFont);
        x.ebc(this.shadeBrush, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebd(this.BorderPen, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left, this.CursorY, format);
        left += SizeReader.sje(ref size);

        // The header total text is worked out once for each CurrentRow on the live pass and stored
        // under key 297253. Continuation pages and replay pages reuse the stored text, so they
        // show the same total.
        if (!this.PrintState.UseStoredPages && !KeyChecker.ppa(this.CurrentRow, StringTable.GetString(297253)))
        {
            // The total is the sum of every value in every label's hashtable for this group in
            // PrintState.GroupTotals, each parsed by NumberParser2.ParseFloat. For example, parsed
            // values 2.5 and 4 give a total of 6.5, which is formatted and appended to the
            // caption.
            if (KeyChecker.ppa(this.PrintState.GroupTotals, this.groupKey) && this.wrapIndex == 0)
            {
                float total = ConstantProvider.ohe(0);
                SortedDictionary<string, System.Collections.Hashtable> sortedDictionary = (SortedDictionary<string, System.Collections.Hashtable>)HashtableReader.ppc(this.PrintState.GroupTotals, this.groupKey);
                SortedDictionary<string, System.Collections.Hashtable>.KeyCollection.Enumerator keyCollectionEnum = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(sortedDictionary));
                try
                {
                    while (SelfInstanceHolder031.qpb(ref keyCollectionEnum))
                    {
                        string label = SelfInstanceHolder030.qoz(ref keyCollectionEnum);
                        System.Collections.Hashtable logicSums = DictionaryGetter2.qgt(sortedDictionary, label);
                        System.Collections.IEnumerator collEnum2 = EnumeratorFactory.qbz(EnumerableSource.qbx(logicSums));
                        try
                        {
                            while (EnumeratorMover.opj(collEnum2))
                            {
                                string key = (string)EnumeratorCurrent2.pei(collEnum2);
                                total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(logicSums, key)));
                            }
                        }
                        finally
                        {
                            System.IDisposable disposable = collEnum2 as System.IDisposable;
                            if (disposable != null)
                            {
                                DisposeHelper.ont(disposable);
                            }
                        }
                    }
                }
                finally
                {
                    keyCollectionEnum.Dispose();
                }
                this.text = StringJoiner.ConcatThree(this.text, StringTable.GetString(297228), NumberParser2.FormatFloat(total, StringTable.GetString(302277)));
                this.lastTotal = NumberParser2.FormatFloat(total, StringTable.GetString(302277));
                this.lastLabel = string.Empty;
            }
            else if (this.wrapIndex > ConstantProvider.ohc(3) && ListCounter.qdr(this.recordList) > checked(this.wrapIndex - ConstantProvider.ohc(2)))
            {
                string[] parts = new string[ConstantProvider.ohc(18)];
                parts[ConstantProvider.ohc(1)] = this.text;
                parts[ConstantProvider.ohc(3)] = ObjectToString.ovo(ListAccess.qdb(this.recordList, checked(this.wrapIndex - ConstantProvider.ohc(2))));
                parts[ConstantProvider.ohc(2)] = StringTable.GetString(302254);
                parts[ConstantProvider.ohc(12)] = CultureTags.GetGroupLabel(this.PrintState, ObjectToString.ovo(ListAccess.qdb(this.recordList, checked(this.wrapIndex - ConstantProvider.ohc(2)))));
                parts[ConstantProvider.ohc(13)] = StringTable.GetString(302238);
                parts[ConstantProvider.ohc(17)] = NumberParser2.FormatFloat(this.runningTotal, StringTable.GetString(302277));
                this.text = StringJoiner2.pke(parts);
                this.lastLabel = ObjectToString.ovo(ListAccess.qdb(this.recordList, checked(this.wrapIndex - ConstantProvider.ohc(2))));
                this.lastTotal = NumberParser2.FormatFloat(this.runningTotal, StringTable.GetString(302277));
            }
            // If neither branch runs, the caption drawn just above becomes the stored header text.
            HashtableWriter.qbp(this.CurrentRow, StringTable.GetString(297253), this.text);
        }
        else
        {
            this.text = ObjectToString.ovo(HashtableReader.ppc(this.CurrentRow, StringTable.GetString(297253)));
        }

        size = x.ebf(this.text, this.CaptionFont);
        x.ebd(this.BorderPen, left, this.CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        x.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left, this.CursorY, format);
        this.CursorY += lineHeight;
        this.CursorY += lineHeight;
        // tableTop records where the table begins, two caption lines below the header cells.
        this.tableTop = this.CursorY;
    }
    # endregion

    # region 方法：DrawGroupTable
    /// <summary>
    /// 方法：DrawGroupTable
    /// </summary>
    /// <param name="e">传值用：System.Drawing.Printing.PrintPageEventArgs</param>
    private void DrawGroupTable(System.Drawing.Printing.PrintPageEventArgs e)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
        GraphicsWriter dtl = PrintContext.muj;
        System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
        float left = MarginMath.sur(margins);
        float single = ConstantProvider.ohe(0);
        float width = ConstantProvider.ohe(0);
        SizeF size;
        // There are three alignments: one for heading text, one for values, which are drawn from
        // the right edge of their cell, and one for the row labels in the first column.
        System.Drawing.StringFormat headerFormat = StringFormatFactory.suz();
        System.Drawing.StringFormat valueFormat = StringFormatFactory.suz();
        System.Drawing.StringFormat labelFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(headerFormat, (System.Drawing.StringAlignment)ConstantProvider.ohc(3));
        AlignmentSetter.svb(valueFormat, (System.Drawing.StringAlignment)ConstantProvider.ohc(2));
        AlignmentSetter.svb(labelFormat, (System.Drawing.StringAlignment)ConstantProvider.ohc(1));
        System.Collections.Hashtable row = null;

        // The six row labels are paired by index with rowKeys. An empty key marks a label-only row
        // that gets the header fill. A non-empty key names the hashtable in CurrentRow that
        // supplies the row's values.
        string[] rowLabels = new string[ConstantProvider.ohc(18)];
        rowLabels[ConstantProvider.ohc(1)] = StringTable.GetString(299776);
        rowLabels[ConstantProvider.ohc(3)] = StringTable.GetString(299497);
        rowLabels[ConstantProvider.ohc(2)] = StringTable.GetString(299489);
        rowLabels[ConstantProvider.ohc(12)] = StringTable.GetString(299467);
        rowLabels[ConstantProvider.ohc(13)] = StringTable.GetString(299363);
        rowLabels[ConstantProvider.ohc(17)] = StringTable.GetString(299355);

        string[] rowKeys = new string[ConstantProvider.ohc(18)];
        rowKeys[ConstantProvider.ohc(1)] = "";
        rowKeys[ConstantProvider.ohc(3)] = StringTable.GetString(299816);
        rowKeys[ConstantProvider.ohc(2)] = StringTable.GetString(299809);
        rowKeys[ConstantProvider.ohc(12)] = StringTable.GetString(299801);
        rowKeys[ConstantProvider.ohc(13)] = StringTable.GetString(299793);
        rowKeys[ConstantProvider.ohc(17)] = "";

        // These are the default total bands. When FillRecordMaps returns more than ohc(1) keys,
        // the loaded keys followed by the fixed 311268 entry replace them. The suffix list gets no
        // matching extra entry, so the check on totalSuffixes.Length further down matters.
        string[] totalKeys = new string[ConstantProvider.ohc(17)];
        totalKeys[ConstantProvider.ohc(1)] = StringTable.GetString(299310);
        totalKeys[ConstantProvider.ohc(3)] = StringTable.GetString(299301);
        totalKeys[ConstantProvider.ohc(2)] = StringTable.GetString(306422);
        totalKeys[ConstantProvider.ohc(12)] = StringTable.GetString(311270);
        totalKeys[ConstantProvider.ohc(13)] = StringTable.GetString(311268);

        string[] totalSuffixes = new string[ConstantProvider.ohc(17)];
        totalSuffixes[ConstantProvider.ohc(1)] = StringTable.GetString(299310);
        totalSuffixes[ConstantProvider.ohc(3)] = StringTable.GetString(299301);
        totalSuffixes[ConstantProvider.ohc(2)] = StringTable.GetString(306422);
        totalSuffixes[ConstantProvider.ohc(12)] = StringTable.GetString(311270);
        totalSuffixes[ConstantProvider.ohc(13)] = "";

        ArrayList totalRows = ListFactory2.qcv();
        List<string> totalKeyList = ListFactory3.qdf();
        List<string> totalSuffixList = ListFactory3.qdf();
        if (this.RecordSource.FillRecordMaps(ref totalRows, StringTable.GetString(299881), StringTable.GetString(299830), "", ConstantProvider.ohc(1) != 0))
        {
            for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(totalRows); i = checked(i + ConstantProvider.ohc(3)))
            {
                row = (System.Collections.Hashtable)ListAccess.qdb(totalRows, i);
                if (KeyChecker.ppa(row, StringTable.GetString(311262)))
                {
                    ListAdder.qdh(totalKeyList, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(311262))));
                }
                if (KeyChecker.ppa(row, StringTable.GetString(311228)))
                {
                    ListAdder.qdh(totalSuffixList, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(311228))));
                }
            }
            if (ListCounter2.qel(totalKeyList) > ConstantProvider.ohc(1))
            {
                ListAdder.qdh(totalKeyList, StringTable.GetString(311268));
                totalKeys = SelfInstanceHolder164.qzh(totalKeyList);
                totalSuffixes = SelfInstanceHolder164.qzh(totalSuffixList);
            }
        }

        // single is the width of the label column and width is the width of every data column;
        // both are measured from fixed captions. rowHeight comes from the CaptionFont height.
        this.text = StringTable.GetString(299355);
        size = dtl.ebf(this.text, this.CaptionFont);
        single = SizeReader.sje(ref size);
        this.rowHeight = SizeHelper.qmh(ref size);
        this.text = StringTable.GetString(311188);
        size = dtl.ebf(this.text, this.CaptionFont);
        width = SizeReader.sje(ref size);
        left += single;

        int currentPageRows = ConstantProvider.ohc(1);
        for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(this.columns); i = checked(i + ConstantProvider.ohc(3)))
        {
            dtl.ebc(this.headerBrush, left, this.CursorY, width, this.rowHeight);
            dtl.ebd(this.BorderPen, left, this.CursorY, width, this.rowHeight);
            // The heading text is drawn offset into its cell by a fraction of width set by ohe(3),
            // and uses the heading alignment.
            dtl.ebe(ObjectToString.ovo(ListAccess.qdb(this.columns, i)), this.HeaderFont, BrushProvider.qmb(), left + width / ConstantProvider.ohe(3), this.CursorY, headerFormat);
            left += width;

            this.rowIndex = checked(this.rowIndex + ConstantProvider.ohc(3));
            currentPageRows = checked(currentPageRows + ConstantProvider.ohc(3));
            // The heading stops once the page's row budget in PrintState.ColumnsPerPage is exceeded. rowIndex
            // shows how far the heading got, and RenderPage uses it to decide whether the group
            // continues on the next page.
            if (checked(currentPageRows + ConstantProvider.ohc(12) > this.PrintState.ColumnsPerPage + ConstantProvider.ohc(12)))
            {
                break;
            }
            // On a continuation page, once index ohc(2) is reached, the index jumps to resumeRow.
            // This keeps the leading fixed headings and skips the columns already printed on the
            // previous page.
            if (this.resumeRow > ConstantProvider.ohc(1) && i == ConstantProvider.ohc(2))
            {
                i = this.resumeRow;
                this.rowIndex = this.resumeRow;
            }
        }
        this.CursorY += this.rowHeight;

        for (int lineIndex = ConstantProvider.ohc(1); lineIndex < rowLabels.Length; lineIndex = checked(lineIndex + ConstantProvider.ohc(3)))
        {
            left = MarginMath.sur(margins);
            this.text = rowLabels[lineIndex];
            if (StringEquality.pmg(rowKeys[lineIndex], ""))
            {
                dtl.ebc(this.headerBrush, left, this.CursorY, single, this.rowHeight);
            }
            dtl.ebd(this.BorderPen, left, this.CursorY, single, this.rowHeight);
            dtl.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left, this.CursorY, labelFormat);
            left += single;
            if (StringComparer2.pho(rowKeys[lineIndex], ""))
            {
                this.text = rowKeys[lineIndex];
                // rowIndex and the page budget restart for every data line. After the loop,
                // rowIndex therefore reflects the last line drawn, and RenderPage compares that
                // value with the count of columns.
                row = (System.Collections.Hashtable)HashtableReader.ppc(this.CurrentRow, this.text);
                this.rowIndex = ConstantProvider.ohc(1);
                currentPageRows = ConstantProvider.ohc(1);
                for (int tableColumnIndex = ConstantProvider.ohc(1); tableColumnIndex < ListCounter.qdr(this.columns); tableColumnIndex = checked(tableColumnIndex + ConstantProvider.ohc(3)))
                {
                    this.text = ObjectToString.ovo(ListAccess.qdb(this.columns, tableColumnIndex));
                    // For the middle lines, and for columns past the fixed ones, the heading is
                    // passed through CultureTags.NormalizeCulture before the lookup, so the keys
                    // in these row hashtables are normalised names rather than heading text. A
                    // missing key prints the fixed text 307150.
                    if (lineIndex > ConstantProvider.ohc(1) && lineIndex < ConstantProvider.ohc(17) && tableColumnIndex > ConstantProvider.ohc(2))
                    {
                        this.text = CultureTags.NormalizeCulture(this.text);
                    }
                    if (KeyChecker.ppa(row, this.text))
                    {
                        this.text = ObjectToString.ovo(HashtableReader.ppc(row, this.text));
                    }
                    else
                    {
                        this.text = StringTable.GetString(307150);
                    }
                    dtl.ebd(this.BorderPen, left, this.CursorY, width, this.rowHeight);
                    dtl.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left + width, this.CursorY, valueFormat);
                    left += width;
                    this.rowIndex = checked(this.rowIndex + ConstantProvider.ohc(3));
                    currentPageRows = checked(currentPageRows + ConstantProvider.ohc(3));
                    if (checked(currentPageRows + ConstantProvider.ohc(12) > this.PrintState.ColumnsPerPage + ConstantProvider.ohc(12)))
                    {
                        break;
                    }
                    if (this.resumeRow > ConstantProvider.ohc(1) && tableColumnIndex == ConstantProvider.ohc(2))
                    {
                        tableColumnIndex = this.resumeRow;
                        this.rowIndex = checked(this.resumeRow + ConstantProvider.ohc(3));
                    }
                }
            }
            this.CursorY += this.rowHeight;
        }

        // A band is drawn only when CellMeasures holds both the current group and that band's key.
        // Columns without a value are left blank, the 311268 band is shaded, and band rows cover
        // every entry of columns with no ColumnsPerPage budget and no resume jump.
        for (int band = ConstantProvider.ohc(1); band < totalKeys.Length; band = checked(band + ConstantProvider.ohc(3)))
        {
            string totalKey = totalKeys[band];
            string suffix = "";
            if (totalSuffixes.Length > band)
            {
                // The suffix is added only where totalSuffixes has an entry at this band, so the
                // appended 311268 band gets none.
                suffix = StringAppender.ovq(StringTable.GetString(311179), totalSuffixes[band]);
            }
            if (SelfInstanceHolder178.rak(this.CellMeasures, this.groupKey))
            {
                if (SelfInstanceHolder166.qzl(this.CellMeasures[this.groupKey], totalKey))
                {
                    left = MarginMath.sur(margins);
                    if (StringEquality.pmg(totalKeys[band], StringTable.GetString(311268)))
                    {
                        dtl.ebc(this.shadeBrush, left, this.CursorY, single, this.rowHeight);
                    }
                    dtl.ebd(this.BorderPen, left, this.CursorY, single, this.rowHeight);
                    dtl.ebe(StringAppender.ovq(totalKey, suffix), this.CaptionFont, BrushProvider.qmb(), left + single, this.CursorY, valueFormat);
                    left += single;
                    for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(this.columns); column = checked(column + ConstantProvider.ohc(3)))
                    {
                        this.text = ObjectToString.ovo(ListAccess.qdb(this.columns, column));
                        if (ContainsCheck.qhr(this.CellMeasures[this.groupKey][totalKey], this.text))
                        {
                            this.text = NumberParser2.FormatFloat(DictionaryGetter.qdn(this.CellMeasures[this.groupKey][totalKey], this.text), StringTable.GetString(311167));
                        }
                        else
                        {
                            this.text = "";
                        }
                        if (StringEquality.pmg(totalKeys[band], StringTable.GetString(311268)))
                        {
                            dtl.ebc(this.shadeBrush, left, this.CursorY, width, this.rowHeight);
                        }
                        dtl.ebd(this.BorderPen, left, this.CursorY, width, this.rowHeight);
                        dtl.ebe(this.text, this.CaptionFont, BrushProvider.qmb(), left + width, this.CursorY, valueFormat);
                        left += width;
                    }
                    this.CursorY += this.rowHeight;
                }
            }
        }
    }
    # endregion

    # region 方法：CollectUniqueNames
    /// <summary>
    /// 方法：CollectUniqueNames
    /// </summary>
    internal void CollectUniqueNames()
    {
        // CurrentRow is cleared and then passed by ref to TitlePrinter.gqa, which decides the row
        // hashtables that DrawGroupTable later reads. Reading CellMeasures.Keys throws a
        // NullReferenceException if Entries was never assigned.
        System.Collections.Hashtable header = HashtableFactory.qer();
        HashtableClearer.qev(this.CurrentRow);

        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, float>>>.KeyCollection.Enumerator keyCollectionEnum = this.CellMeasures.Keys.GetEnumerator();
        try
        {
            while (SelfInstanceHolder174.rab(ref keyCollectionEnum))
            {
                string controlField = SelfInstanceHolder171.qzv(ref keyCollectionEnum);
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, float>>.KeyCollection.Enumerator keyCollectionEnum2 = this.CellMeasures[controlField].Keys.GetEnumerator();
                try
                {
                    while (SelfInstanceHolder173.qzz(ref keyCollectionEnum2))
                    {
                        string logicField = SelfInstanceHolder172.qzx(ref keyCollectionEnum2);
                        System.Collections.Generic.Dictionary<string, float>.KeyCollection.Enumerator keyCollectionEnum3 = DictionaryKeys.qjn(FloatValuesSource.qjl(this.CellMeasures[controlField][logicField]));
                        try
                        {
                            while (EnumeratorMove.qjr(ref keyCollectionEnum3))
                            {
                                string resultField = EnumeratorCurrentKey.qjp(ref keyCollectionEnum3);
                                if (!KeyChecker.ppa(header, resultField))
                                {
                                    HashtableWriter.qbp(header, resultField, string.Empty);
                                }
                            }
                        }
                        finally
                        {
                            keyCollectionEnum3.Dispose();
                        }
                    }
                }
                finally
                {
                    keyCollectionEnum2.Dispose();
                }
            }
        }
        finally
        {
            keyCollectionEnum.Dispose();
        }

        this.PrintState.TitlePrinter.gqa(ref this.CurrentRow);
    }
    # endregion

    /// <summary>
    /// Print, IsComplete, Position and Entries give callers access to RenderPage, IsLastPage,
    /// CursorY and CellMeasures. Entries has to be set before the first page, because the header
    /// and the total bands read CellMeasures.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    internal bool IsComplete => IsLastPage;
    internal float Position => CursorY;
    internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, float>>> Entries { set => CellMeasures = value; }
    internal bool IsLoaded;
}
