/*
 * Lays out printed report pages one PrintPageEventArgs at a time. On its first calls RenderPage
 * collects the column keys from Query.LoadItems and the order groups from Query.LoadOrders into
 * fields that then persist across pages. In a normal pass it walks ColumnNames by RowIndex,
 * running BuildReport for each key and drawing a header block through RenderContent, and it stores
 * a copy of each page's CurrentRow in PageIndex. With Options.UseStoredPages set it replays those
 * stored rows by PageNumber instead. Position counters (RowIndex, RowStart, RowEnd, PageNumber)
 * and LineY live in fields, so every call depends on the state the previous call left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Media;
using System.Windows.Forms;

internal sealed partial class AutoBackupJob
{
    /// <summary>
    /// The fonts and pens are not set in the constructor, so a caller must assign them before
    /// RenderPage first measures text with TextFont.
    /// </summary>
    internal Font TextFont;
    internal Font HeadingFont;
    internal Font FooterFont;

    /// <summary>
    /// Holds the distinct, trimmed, sorted keys from LoadItems. It is filled only while empty, so
    /// it carries over between pages and passes, and RowIndex indexes into it.
    /// </summary>
    List<string> ColumnNames;
    /// <summary>
    /// Holds the cached header cell values of the current page, keyed by string-table keys.
    /// RenderPage copies it into PageIndex per page, and replay mode restores it from there.
    /// </summary>
    Hashtable CurrentRow;

    /// <summary>
    /// Scratch slot for the record being examined in the LoadItems and LoadOrders scan loops.
    /// </summary>
    Hashtable CurrentRecord;
    Hashtable CachedValues;
    Hashtable RowProperties;
    Hashtable RowTotals;

    /// <summary>
    /// Starts with three fixed entries followed by the group labels. It is rebuilt only while
    /// empty, and RenderPage compares RowStart against its count to decide whether the current key
    /// needs another page.
    /// </summary>
    ArrayList PrintedRows;
    /// <summary>
    /// RowKeys and RowLabels are read at index ColumnCount minus a constant to build the last
    /// header cell. Both are cleared together when RowIndex moves to the next key.
    /// </summary>
    ArrayList RowKeys;
    ArrayList RowLabels;

    /// <summary>
    /// Keyed by the order field of each LoadOrders record, in first-seen order. It is cleared
    /// before every reload and again before BuildReport starts a new key.
    /// </summary>
    System.Collections.Specialized.OrderedDictionary GroupedRows;

    SortedDictionary<string, SortedDictionary<string, Hashtable>> SectionTree;

    /// <summary>
    /// Maps page number to a copy of CurrentRow. In replay mode its count marks the last stored
    /// page.
    /// </summary>
    internal Dictionary<int, Hashtable> PageIndex;

    int CurrentColumn;
    int ColumnCount;
    /// <summary>
    /// A RowStart of 0 marks the start of a key's output: it triggers BuildReport in a normal pass,
    /// or a CurrentRow restore in replay. When RowStart is still below the PrintedRows count,
    /// RowEnd records where the next page continues.
    /// </summary>
    int RowStart;
    int RowEnd;
    /// <summary>
    /// Exposed as IsComplete. RenderPage sets it when all keys or all stored pages have been
    /// consumed.
    /// </summary>
    internal bool IsLastPage = false;
    /// <summary>
    /// Exposed as UseFirstPart. When set, RenderContent prepends a fixed prefix to the title text.
    /// </summary>
    internal bool HasHeader = false;

    string LastGroupKey = "";
    string LastGroupValue = "";
    string CurrentText;
    string CurrentKey;

    float TextWidth;
    /// <summary>
    /// Vertical drawing position, exposed as Position. RenderPage resets it from the margin bounds,
    /// TitlePrinter advances it, and RenderContent moves it down two row heights after the header
    /// row.
    /// </summary>
    internal float LineY;
    float ColumnWidth;
    /// <summary>
    /// These four values are re-measured at the start of every RenderPage call from fixed sample
    /// strings drawn in TextFont.
    /// </summary>
    float TitleHeight;
    float HeadingHeight;
    float SubtotalHeight;
    float CellWidth;
    float CellHeight;
    float LastLineY;
    float PreviousLineY;

    /// <summary>
    /// Index of the current key in ColumnNames. It advances only when the RowKeys count matches one
    /// of the two values tested in RenderPage.
    /// </summary>
    internal int RowIndex;
    internal int Indent;
    internal int PageNumber;
    bool ShowFooter;

    internal Pen BorderPen;
    internal Pen HeaderPen;
    internal Pen GridPen;

    internal Color BackColor;

    /// <summary>
    /// Supplies UseStoredPages, CollectExportRows, ColumnOrder, GroupPresets, PageCounter and
    /// TitlePrinter. It must be assigned before RenderPage runs.
    /// </summary>
    internal ReportModel Options;
    /// <summary>
    /// Record source for LoadItems, LoadOrders and FillRecordMaps. It must be assigned before the
    /// first page.
    /// </summary>
    internal RecordLoader Query;

    SolidBrush TextBrush;
    SolidBrush HeaderBrush;

    /// <summary>
    /// Its ftu field and its ftm and ftn lists are reset whenever RowIndex moves to the next key.
    /// </summary>
    ColumnState Layout;

    /// <summary>
    /// Creates empty collections and the two brushes. Options, Query, the fonts and the pens are
    /// left for the caller to set.
    /// </summary>
    internal AutoBackupJob()
    {
        ColumnNames = ListFactory3.qdf();
        CurrentRow = HashtableFactory.qer();
        CurrentRecord = HashtableFactory.qer();
        CachedValues = HashtableFactory.qer();
        RowProperties = HashtableFactory.qer();
        RowTotals = HashtableFactory.qer();
        PrintedRows = ListFactory2.qcv();
        RowKeys = ListFactory2.qcv();
        RowLabels = ListFactory2.qcv();
        GroupedRows = SelfInstanceHolder193.rbo();
        SectionTree = NestedDictionaryFactory.qfz();
        PageIndex = SelfInstanceHolder540.scj();
        Indent = ConstantProvider.ohc(15);
        ShowFooter = true;
        BackColor = SelfInstanceHolder471.rxb();
        TextBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        HeaderBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
        Layout = new ColumnState();
    }

    /// <summary>
    /// Per-page entry point, reached through Print. Each call prints at most one page's worth for
    /// the current key, then signals through PageAdvancer or PageEndMarker whether the print job
    /// continues.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs b)
    {
        SizeF size;
        ArrayList records;
        int i;
        // The bounds read here are only passed to SelfInstanceHolder516.san. They are read again
        // from MarginCalculator before LineY is derived.
        Rectangle bounds = MarginCalculator.sub(b);
        SelfInstanceHolder516.san(ref bounds);
        records = ListFactory2.qcv();
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(326054), TextFont);
        TitleHeight = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(326120), TextFont);
        HeadingHeight = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(326149), TextFont);
        SubtotalHeight = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(326102), TextFont);
        CellWidth = SizeReader.sje(ref size);
        bounds = MarginCalculator.sub(b);
        LineY = HeightCalculator.sni(ref bounds);

        // Column keys load once. If LoadItems fails, a message box appears, the page is ended and
        // the method returns with ColumnNames still empty, so the next call tries the load again.
        if (ListCounter2.qel(ColumnNames) == 0)
        {
            if (Query.LoadItems(ref records, "", ""))
            {
                for (i = ConstantProvider.ohc(1); i < ListCounter.qdr(records); i = checked(i + ConstantProvider.ohc(3)))
                {
                    CurrentRecord = (Hashtable)ListAccess.qdb(records, i);
                    // Only records that contain the key field contribute. Values are stringified,
                    // trimmed and de-duplicated, so " A", "A " and "B" yield "A" and "B".
                    if (KeyChecker.ppa(CurrentRecord, StringTable.GetString(325949)))
                    {
                        if (!ListContains.qdl(ColumnNames, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(325949))))))
                        {
                            ListAdder.qdh(ColumnNames, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(325949)))));
                        }
                    }
                }
                // Sorting happens once, after all keys are collected, so RowIndex positions stay
                // stable for the rest of the job.
                ColumnSorter sorter = new ColumnSorter();
                ListSorter.svx(ColumnNames, sorter);
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(325944), StringTable.GetString(325924), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(b, ConstantProvider.ohc(3) != 0);
                return;
            }
        }

        // PrintedRows is rebuilt only while empty. If LoadOrders returns false, GroupedRows stays
        // empty, but the three fixed entries are still appended.
        if (ListCounter.qdr(PrintedRows) == 0)
        {
            DictClearer.suf(GroupedRows);
            if (Query.LoadOrders(ref records, "", "", ConstantProvider.ohc(1) != 0))
            {
                for (i = ConstantProvider.ohc(1); i < ListCounter.qdr(records); i = checked(i + ConstantProvider.ohc(3)))
                {
                    CurrentRecord = (Hashtable)ListAccess.qdb(records, i);
                    if (KeyChecker.ppa(CurrentRecord, StringTable.GetString(325918)))
                    {
                        // Only the first record with a given order value is added. Later
                        // duplicates are skipped and not logged, and logging happens only in a
                        // normal pass with CollectExportRows set.
                        if (!SelfInstanceHolder403.rrv(GroupedRows, ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(325918)))))
                        {
                            SelfInstanceHolder073.qsh(GroupedRows, ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(325918))), StringTable.GetString(325879));
                            if (!Options.UseStoredPages)
                            {
                                if (Options.CollectExportRows)
                                {
                                    LogFileEntry(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(325918))));
                                }
                            }
                        }
                    }
                }
            }
            // The three fixed entries always come first, so group labels begin after them in
            // PrintedRows.
            ListClearer.qet(PrintedRows);
            ListAppender.qex(PrintedRows, StringTable.GetString(325877));
            ListAppender.qex(PrintedRows, StringTable.GetString(325871));
            ListAppender.qex(PrintedRows, StringTable.GetString(324348));

            ArrayList labels = ListFactory2.qcv();
            IEnumerator keys = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(GroupedRows));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string groupKey = (string)EnumeratorCurrent2.pei(keys);
                    // The label slot for each group is its position in Options.ColumnOrder shifted by a
                    // constant, so labels come out in the order of that list rather than in load
                    // order.
                    CultureTags.InsertColumn(ref labels, checked(SelfInstanceHolder405.rrz(Options.ColumnOrder, groupKey) + ConstantProvider.ohc(12)), groupKey, Options);
                }
            }
            finally
            {
                // Disposes the enumerator the way a foreach would, even if InsertColumn throws.
                IDisposable disposable = keys as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // Label slots for which NullChecker.pgy returns true are skipped, so only filled
            // positions reach PrintedRows.
            for (int x = ConstantProvider.ohc(1); x < ListCounter.qdr(labels); x = checked(x + ConstantProvider.ohc(3)))
            {
                if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(labels, x))))
                {
                    ListAppender.qex(PrintedRows, ListAccess.qdb(labels, x));
                }
            }
        }

        // PageNumber and Options.PageCounter advance together on every call, so PageIndex entries and the
        // page counter in Options stay in step.
        PageNumber = checked(PageNumber + ConstantProvider.ohc(3));
        Options.PageCounter = checked(Options.PageCounter + ConstantProvider.ohc(3));

        if (!Options.UseStoredPages)
        {
            // Every path through this loop ends in a break, so it runs at most once per call and
            // handles a single key's page.
            while (RowIndex < ListCounter2.qel(ColumnNames))
            {
                CurrentKey = ObjectToString.ovo(ListIndexer.qep(ColumnNames, RowIndex));
                if (RowStart == 0)
                {
                    DictClearer.suf(GroupedRows);
                    CurrentColumn = ConstantProvider.ohc(1);
                    BuildReport(CurrentKey);
                }
                RenderContent(b);
                ShowFooter = ConstantProvider.ohc(3) != 0;
                // When PageHasMore.suh returns false, the by-value RenderPage overload is called,
                // then this page's CurrentRow is stored.
                if (!PageHasMore.suh(b))
                {
                    RenderPage(b);
                    // A copy of CurrentRow is stored per page number so that a later pass with
                    // Options.UseStoredPages set can replay the same header cells from PageIndex instead of
                    // recomputing them.
                    DictionaryPut.suj(PageIndex, PageNumber, HashtableCopier.qhj(CurrentRow));
                }
                // More PrintedRows remain for this key, so RowIndex is left unchanged and the next
                // call continues the same key from RowEnd.
                if (RowStart < ListCounter.qdr(PrintedRows))
                {
                    RowEnd = RowStart;
                    PageAdvancer.sul(b, ConstantProvider.ohc(3) != 0);
                    break;
                }
                RowEnd = ConstantProvider.ohc(1);
                RowStart = ConstantProvider.ohc(1);
                // The key's output is finished. The next key starts only when RowKeys has one of
                // the two tested counts, and then all per-key lists and the Layout state are
                // cleared; otherwise the same RowIndex runs again with RowStart reset.
                if (ListCounter.qdr(RowKeys) == ConstantProvider.ohc(3) || ListCounter.qdr(RowKeys) == checked(ColumnCount - ConstantProvider.ohc(3)))
                {
                    RowIndex = checked(RowIndex + ConstantProvider.ohc(3));
                    ColumnCount = ConstantProvider.ohc(1);
                    ListClearer.qet(RowKeys);
                    ListClearer.qet(RowLabels);
                    Layout.ftu = ConstantProvider.ohc(1);
                    ListClearer.qet(Layout.ftm);
                    ListClearer.qet(Layout.ftn);
                }
                PageAdvancer.sul(b, ConstantProvider.ohc(3) != 0);
                break;
            }
            // Once RowIndex reaches the end of ColumnNames, the counters are reset so a later pass
            // starts from the first key, and IsLastPage is set.
            if (RowIndex != ListCounter2.qel(ColumnNames))
            {
                return;
            }
            RowIndex = ConstantProvider.ohc(1);
            PageNumber = ConstantProvider.ohc(1);
            IsLastPage = ConstantProvider.ohc(3) != 0;
            return;
        }

        // Replay mode: pages are served from PageIndex in PageNumber order, with no reloading of
        // keys or groups.
        if (PageNumber == ConstantProvider.ohc(3))
        {
            IsLastPage = ConstantProvider.ohc(1) != 0;
        }
        // CurrentRow is restored from PageIndex only when a page's content starts (RowStart 0), so
        // a continued page keeps the header values it already has.
        if (checked(PageNumber - ConstantProvider.ohc(3)) < SelfInstanceHolder110.qvd(PageIndex))
        {
            if (RowStart == 0)
            {
                CurrentRow = SelfInstanceHolder111.qvf(PageIndex, PageNumber);
            }
            RenderContent(b);
            ShowFooter = ConstantProvider.ohc(3) != 0;
            if (!PageHasMore.suh(b))
            {
                RenderPage(b);
            }
            if (RowStart < ListCounter.qdr(PrintedRows))
            {
                RowEnd = RowStart;
                PageAdvancer.sul(b, ConstantProvider.ohc(3) != 0);
            }
            else
            {
                RowEnd = ConstantProvider.ohc(1);
                RowStart = ConstantProvider.ohc(1);
                // The page-advance signal is skipped on the last stored page, which ends the print
                // job.
                if (PageNumber != SelfInstanceHolder110.qvd(PageIndex))
                {
                    PageAdvancer.sul(b, ConstantProvider.ohc(3) != 0);
                }
            }
        }
        // When PageNumber reaches the stored page count, the counters are reset for a later pass
        // and IsLastPage is set.
        if (PageNumber != SelfInstanceHolder110.qvd(PageIndex))
        {
            return;
        }
        RowIndex = ConstantProvider.ohc(1);
        PageNumber = ConstantProvider.ohc(1);
        IsLastPage = ConstantProvider.ohc(3) != 0;
    }

    /// <summary>
    /// Draws the title through Options.TitlePrinter, then one row of alternating label and value
    /// cells from left to right. Each cell is as wide as its measured text, and value cells are
    /// followed by a gap of ConstantProvider.ohe(11).
    /// </summary>
    void RenderContent(PrintPageEventArgs b)
    {
        // The shared PrintContext.muj writer is pointed at this page's graphics before any
        // drawing, so every cell below lands on the current page.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);

        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float left = MarginMath.sur(margins);
        SizeF size = default(SizeF);
        float rowHeight = ConstantProvider.ohe(0);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        TextWidth = MarginMath.sur(margins);
        PreviousLineY = LineY;
        CurrentText = StringTable.GetString(323989);
        // The height of a fixed sample string sets both CellHeight and rowHeight, and rowHeight
        // later moves LineY past the header row.
        size = writer.ebf(CurrentText, TextFont);
        CellHeight = SizeHelper.qmh(ref size);
        rowHeight = SizeHelper.qmh(ref size);
        CurrentText = StringTable.GetString(271434);
        if (HasHeader)
        {
            CurrentText = StringAppender.ovq(StringTable.GetString(271421), CurrentText);
        }
        // TitlePrinter returns the new LineY, so the header cells start directly below the title.
        LineY = Options.TitlePrinter.gqc(CurrentText, b, TextFont, HeadingFont, TextBrush, HeaderBrush, BorderPen, LineY, PageNumber, ConstantProvider.ohc(1) != 0);
        AlignmentSetter.svb(format, StringAlignment.Near);
        float x = left;

        // On a first pass each cell value is written to CurrentRow; with Options.UseStoredPages set or a
        // value already stored, the stored value is read back so replayed pages match the
        // originals.
        if (!Options.UseStoredPages && !KeyChecker.ppa(CurrentRow, StringTable.GetString(271411)))
        {
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(271411), CurrentKey);
        }
        else
        {
            CurrentKey = ObjectToString.ovo(HashtableReader.ppc(CurrentRow, StringTable.GetString(271411)));
        }
        string key = CurrentKey;
        ArrayList rows = ListFactory2.qcv();
        string name = "";
        // The filter wraps the key between two fixed strings. The name comes from the first
        // returned row only when the query succeeds and returns more than ConstantProvider.ohc(1)
        // rows; otherwise an empty name cell is drawn.
        string filter = StringJoiner.ConcatThree(StringTable.GetString(271402), key, StringTable.GetString(271390));
        if (Query.FillRecordMaps(ref rows, StringTable.GetString(271388), StringTable.GetString(271367), filter, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(rows) > ConstantProvider.ohc(1))
        {
            Hashtable row = (Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1));
            name = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(277493)));
        }

        CurrentText = StringTable.GetString(277451);
        size = writer.ebf(CurrentText, TextFont);
        // Each label cell is filled, outlined and then written with centered text. This first
        // label is filled with TextBrush, and the later labels with HeaderBrush.
        writer.ebc(TextBrush, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        x += SizeReader.sje(ref size);

        CurrentText = StringTable.GetString(277364);
        size = writer.ebf(CurrentText, TextFont);
        writer.ebc(HeaderBrush, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        x += SizeReader.sje(ref size);

        // The key cell shows the key followed by a fixed suffix. It has a border but no fill, like
        // every value cell.
        CurrentText = StringAppender.ovq(ObjectToString.ovo(key), StringTable.GetString(277342));
        size = writer.ebf(CurrentText, TextFont);
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        CurrentText = StringTable.GetString(277336);
        size = writer.ebf(CurrentText, TextFont);
        writer.ebc(HeaderBrush, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        x += SizeReader.sje(ref size);

        CurrentText = name;
        size = writer.ebf(CurrentText, TextFont);
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        CurrentText = StringTable.GetString(277357);
        size = writer.ebf(CurrentText, TextFont);
        writer.ebc(HeaderBrush, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        x += SizeReader.sje(ref size);

        // The CurrentColumn value set before BuildReport is cached as text, so replayed pages show
        // the number recorded on the first pass.
        if (!Options.UseStoredPages && !KeyChecker.ppa(CurrentRow, StringTable.GetString(277317)))
        {
            CurrentText = IntToString.pvz(ref CurrentColumn);
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(277317), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(CurrentRow, StringTable.GetString(277317)));
        }
        size = writer.ebf(CurrentText, TextFont);
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        CurrentText = StringTable.GetString(277305);
        size = writer.ebf(CurrentText, TextFont);
        writer.ebc(HeaderBrush, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        x += SizeReader.sje(ref size);

        if (!Options.UseStoredPages && !KeyChecker.ppa(CurrentRow, StringTable.GetString(277299)))
        {
            // A total is computed only on the first column group and only when Options.GroupPresets holds
            // entries for the key; the values are parsed as floats and summed, so entries 2.5 and
            // 4 give 6.5.
            if (KeyChecker.ppa(Options.GroupPresets, CurrentKey) && ColumnCount == ConstantProvider.ohc(3))
            {
                float total = ConstantProvider.ohe(0);
                Hashtable values = (Hashtable)HashtableReader.ppc(Options.GroupPresets, CurrentKey);
                IEnumerator entries = EnumeratorFactory.qbz(EnumerableSource.qbx(values));
                try
                {
                    while (EnumeratorMover.opj(entries))
                    {
                        string entryKey = (string)EnumeratorCurrent2.pei(entries);
                        total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(values, entryKey)));
                    }
                }
                finally
                {
                    IDisposable disposable = entries as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
                CurrentText = StringAppender.ovq(StringTable.GetString(282967), NumberParser2.FormatFloat(total, StringTable.GetString(282952)));
                LastGroupValue = SelfInstanceHolder082.qsz(ref total);
                LastGroupKey = "";
            }
            else if (ColumnCount > ConstantProvider.ohc(3) && ListCounter.qdr(RowLabels) > checked(ColumnCount - ConstantProvider.ohc(2)))
            {
                // Only five of the array slots are assigned; the other slots stay null when
                // StringJoiner2.pke joins the parts. The label, its group label and the key are
                // all taken from index ColumnCount minus ConstantProvider.ohc(2).
                string[] parts = new string[ConstantProvider.ohc(17)];
                parts[ConstantProvider.ohc(1)] = ObjectToString.ovo(ListAccess.qdb(RowLabels, checked(ColumnCount - ConstantProvider.ohc(2))));
                parts[ConstantProvider.ohc(3)] = StringTable.GetString(282946);
                parts[ConstantProvider.ohc(2)] = CultureTags.GetGroupLabel(Options, ObjectToString.ovo(ListAccess.qdb(RowLabels, checked(ColumnCount - ConstantProvider.ohc(2)))));
                parts[ConstantProvider.ohc(12)] = StringTable.GetString(282942);
                parts[ConstantProvider.ohc(13)] = ObjectToString.ovo(ListAccess.qdb(RowKeys, checked(ColumnCount - ConstantProvider.ohc(2))));
                CurrentText = StringJoiner2.pke(parts);
                LastGroupKey = ObjectToString.ovo(ListAccess.qdb(RowLabels, checked(ColumnCount - ConstantProvider.ohc(2))));
                LastGroupValue = ObjectToString.ovo(ListAccess.qdb(RowKeys, checked(ColumnCount - ConstantProvider.ohc(2))));
            }
            // If neither branch ran, CurrentText still holds the label text set just above, and
            // that label text is what gets cached and drawn as the value.
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(277299), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(CurrentRow, StringTable.GetString(277299)));
        }
        size = writer.ebf(CurrentText, TextFont);
        writer.ebd(BorderPen, x, LineY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TextFont, BrushProvider.qmb(), x, LineY, format);
        // Advancing by two row heights leaves a blank line below the header, and LastLineY records
        // the resulting position.
        LineY += rowHeight;
        LineY += rowHeight;
        LastLineY = LineY;
    }

    /// <summary>
    /// Forwards to RenderPage with the caller's event args.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    /// <summary>
    /// A caller can clear IsComplete to start another pass. RenderPage resets the counters itself
    /// when it finishes.
    /// </summary>
    internal bool IsComplete { get => IsLastPage; set => IsLastPage = value; }
    internal float Position => LineY;
    // MainForm picks the layout of the two sections this printer serves before each pass.
    internal bool UseFirstPart { get => HasHeader; set => HasHeader = value; }
    /// <summary>
    /// Returns the PageIndex dictionary itself, so any change a caller makes through SourceData
    /// alters what replay mode prints.
    /// </summary>
    internal Dictionary<int, Hashtable> SourceData => PageIndex;
}
