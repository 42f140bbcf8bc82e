/*
 * Builds and prints a paged statistics report. PrintPage is the per-page entry point: it loads
 * shared lists of groups, item values and column keys while they are empty, then either computes
 * one group's figures or replays a saved page. ComputeStatistics queries items, records and orders
 * through queryRunner and sorts each record's parsed value into range buckets keyed by culture and
 * grade, using AddGradedSamples, AddSample and Accumulate. It then turns bucket sums and counts
 * into formatted averages in pageData. PrintHeader and PrintBody draw that pageData and move the
 * shared cursorY down as they go. pageStates keeps per-page tables keyed by recordIndex, so a
 * later run with reportData.UseStoredPages can redraw pages without querying.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter6
{
    /// <summary>
    /// Font for the caption widths measured at the start of PrintPage and for the header cells
    /// drawn by PrintHeader.
    /// </summary>
    internal Font BodyFont;

    /// <summary>
    /// Passed with BodyFont to reportData.TitlePrinter for the page title and the table title.
    /// </summary>
    internal Font TitleFont;

    /// <summary>
    /// Font for the label and value cells PrintBody draws itself; one fixed caption measured in it
    /// sets rowHeight and the column widths.
    /// </summary>
    internal Font FooterFont;

    /// <summary>
    /// Group names from the first FillRecordMaps query. The list is filled only while it is empty,
    /// and groupIndex selects the group each live page computes.
    /// </summary>
    private List<string> groupNames;

    /// <summary>
    /// Distinct values of one item field from LoadItems, passed through StringTrimmer.pmy and
    /// sorted with ColumnSorter; like groupNames it is loaded only while empty.
    /// </summary>
    private List<string> itemColumns;

    /// <summary>
    /// Working table for the current page. ComputeStatistics clears and refills it, PrintHeader
    /// stores or reads the group name and summary text in it, and PrintBody reads its row and range
    /// tables. In stored mode it is replaced by an entry from pageStates.
    /// </summary>
    private Hashtable pageData;

    /// <summary>
    /// Scratch row reused by the loading loops in PrintPage and ComputeStatistics; it keeps
    /// whichever row was read last.
    /// </summary>
    private Hashtable currentRow;

    /// <summary>
    /// First history row for the latest item in ComputeStatistics; it keeps its previous value when
    /// the history query fails or its row-count test fails.
    /// </summary>
    private Hashtable historyRow;

    private Hashtable detailRow;

    /// <summary>
    /// Ordered keys of the value columns in PrintBody: the culture columns placed by
    /// CultureTags.InsertColumn, followed by two fixed keys. It is built on the first page that
    /// finds it empty.
    /// </summary>
    private ArrayList columnKeys;

    private ArrayList orderRows;

    /// <summary>
    /// Cleared by ComputeStatistics while statisticsPass is still zero.
    /// </summary>
    private ArrayList extraRows;

    /// <summary>
    /// Insertion-ordered, duplicate-free set of culture keys whose values are a fixed string.
    /// PrintPage fills it from the orders query to build columnKeys, then clears it before each
    /// live group so ComputeStatistics can collect that group's normalized cultures.
    /// </summary>
    private OrderedDictionary cultureMap;

    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedTotals;

    /// <summary>
    /// Saved pageData tables keyed by recordIndex. One is written after each live page and read
    /// back page by page when reportData.UseStoredPages is set.
    /// </summary>
    internal Dictionary<int, Hashtable> pageStates;

    /// <summary>
    /// Set by ComputeStatistics to passCount plus failCount for the last computed group; PrintPage
    /// resets it before each computation.
    /// </summary>
    private int sampleCount;

    /// <summary>
    /// Count of ComputeStatistics runs that got past the item query. It is incremented at the end
    /// of ComputeStatistics and is not touched by PrintPage's end-of-run resets, so PrintHeader's
    /// choice of summary text depends on how many groups have been computed so far.
    /// </summary>
    private int statisticsPass;

    /// <summary>
    /// Set by PrintPage from ConstantProvider values on the first stored page and when a run ends;
    /// read through IsComplete.
    /// </summary>
    internal bool hasMorePages;

    /// <summary>
    /// Reset by ComputeStatistics and formatted into the header summary text by PrintHeader.
    /// </summary>
    private float summaryValue;

    /// <summary>
    /// Shared scratch string for the text of the cell being drawn. PrintHeader also stores it in
    /// pageData, so the value it holds at that point is what stored pages reprint.
    /// </summary>
    private string cellText;

    /// <summary>
    /// Group being printed. It is set from groupNames in live mode and restored from pageData by
    /// PrintHeader in stored mode.
    /// </summary>
    private string groupName;

    /// <summary>
    /// Left margin read by the last PrintHeader call.
    /// </summary>
    private float leftMargin;

    /// <summary>
    /// Vertical drawing position shared by PrintPage, PrintHeader and PrintBody. PrintPage resets
    /// it from the page bounds, and each drawing step moves it down. It is exposed through
    /// Position.
    /// </summary>
    internal float cursorY;

    /// <summary>
    /// Height of one body row, measured in FooterFont by PrintBody.
    /// </summary>
    private float rowHeight;

    /// <summary>
    /// Width of a fixed caption in BodyFont, measured again at the start of every PrintPage call;
    /// the next three widths are measured the same way from other captions.
    /// </summary>
    private float labelWidth;

    private float captionWidth;

    private float headerWidth;

    private float valueWidth;

    /// <summary>
    /// Height of a fixed caption measured by PrintHeader.
    /// </summary>
    private float headerHeight;

    /// <summary>
    /// cursorY after the header, including the two line-height gaps below it.
    /// </summary>
    private float headerBottom;

    /// <summary>
    /// cursorY at the moment the last header started.
    /// </summary>
    private float headerTop;

    /// <summary>
    /// Position in groupNames of the next group to compute in live mode; it is reset when a run
    /// finishes.
    /// </summary>
    internal int groupIndex;

    internal int columnCount;

    /// <summary>
    /// Page number within the current run. It is advanced at the start of each PrintPage call, keys
    /// pageStates and is passed to the title printer.
    /// </summary>
    internal int recordIndex;

    private bool headerPrinted;

    /// <summary>
    /// Outline pen for the cells drawn here; it is also passed to TitlePrinter.
    /// </summary>
    internal Pen borderPen;

    internal Pen gridPen;

    internal Pen accentPen;

    internal Color backColor;

    /// <summary>
    /// Shared report model. It supplies the title printer, settings, column order, grade key lists
    /// and the UseStoredPages switch, and it receives the page counter.
    /// </summary>
    internal ReportModel reportData;

    /// <summary>
    /// Data source for the queries this class runs; it is also handed to CultureTags in
    /// ComputeStatistics.
    /// </summary>
    internal RecordLoader queryRunner;

    /// <summary>
    /// Fill for the first header cell and for body label cells whose group key matches the empty
    /// string under StringEquality.pmg.
    /// </summary>
    private SolidBrush textBrush;

    /// <summary>
    /// Fill for the second header cell and for range rows whose code is above
    /// ConstantProvider.ohc(331).
    /// </summary>
    private SolidBrush shadeBrush;

    /// <summary>
    /// All collections are created here, so PrintPage's emptiness checks find empty lists on the
    /// first call and trigger the loads.
    /// </summary>
    internal ReportPrinter6()
    {
        groupNames = ListFactory3.qdf();
        itemColumns = ListFactory3.qdf();
        pageData = HashtableFactory.qer();
        currentRow = HashtableFactory.qer();
        historyRow = HashtableFactory.qer();
        detailRow = HashtableFactory.qer();
        columnKeys = ListFactory2.qcv();
        orderRows = ListFactory2.qcv();
        extraRows = ListFactory2.qcv();
        cultureMap = SelfInstanceHolder193.rbo();
        nestedTotals = NestedDictionaryFactory.qfz();
        pageStates = SelfInstanceHolder540.scj();
        columnCount = ConstantProvider.ohc(15);
        headerPrinted = ConstantProvider.ohc(3) != 0;
        backColor = SelfInstanceHolder471.rxb();
        textBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        // shadeBrush's colour is built from three identical ConstantProvider values.
        shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Called once per printed page. The group, item and column lists are loaded only while empty,
    /// so later pages reuse what the first page loaded. In live mode each page computes and prints
    /// one group and saves a copy of pageData under recordIndex. When reportData.UseStoredPages is set, pages
    /// are reprinted from those saved copies without querying again.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs b)
    {
        SizeF size;
        ArrayList rows = ListFactory2.qcv();
        int index;
        // These widths are measured again on every page because the Graphics object comes from
        // that page's event arguments.
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(183859), BodyFont);
        labelWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(187007), BodyFont);
        captionWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(183936), BodyFont);
        headerWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(187014), BodyFont);
        valueWidth = SizeReader.sje(ref size);
        // cursorY starts from a value HeightCalculator derives from the page's margin bounds, so
        // each page draws from the same starting line.
        Rectangle bounds = MarginCalculator.sub(b);
        cursorY = HeightCalculator.sni(ref bounds);

        // The loop copies one field of the returned rows into groupNames. If the query fails, a
        // message box is shown and the page is ended through PageEndMarker. groupNames then stays
        // empty, so the next call tries the load again.
        if (ListCounter2.qel(groupNames) == 0)
        {
            if (queryRunner.FillRecordMaps(ref rows, StringTable.GetString(186979), StringTable.GetString(186958), "", ConstantProvider.ohc(1) != 0))
            {
                for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(rows); index = checked(index + ConstantProvider.ohc(3)))
                {
                    currentRow = (Hashtable)ListAccess.qdb(rows, index);
                    ListAdder.qdh(groupNames, ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(186948))));
                }
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(186916), StringTable.GetString(186896), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(b, ConstantProvider.ohc(3) != 0);
                return;
            }
        }

        // The ListContains check and the stored entry both use the StringTrimmer.pmy form, so a
        // value is added only once even if it appears in several rows. Rows without the field are
        // ignored.
        if (ListCounter2.qel(itemColumns) == 0)
        {
            if (queryRunner.LoadItems(ref rows, "", ""))
            {
                for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(rows); index = checked(index + ConstantProvider.ohc(3)))
                {
                    currentRow = (Hashtable)ListAccess.qdb(rows, index);
                    if (KeyChecker.ppa(currentRow, StringTable.GetString(186873)))
                    {
                        if (!ListContains.qdl(itemColumns, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(186873))))))
                        {
                            ListAdder.qdh(itemColumns, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(186873)))));
                        }
                    }
                }
                // Sorting happens after all values are in, so itemColumns keeps ColumnSorter's
                // order rather than query order.
                ColumnSorter sorter = new ColumnSorter();
                ListSorter.svx(itemColumns, sorter);
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(186916), StringTable.GetString(186896), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(b, ConstantProvider.ohc(3) != 0);
                return;
            }
        }

        // columnKeys is built once. If LoadOrders fails, cultureMap stays empty and columnKeys
        // ends up with just the two fixed keys. That also keeps this block from running again.
        if (ListCounter.qdr(columnKeys) == 0)
        {
            DictClearer.suf(cultureMap);
            if (queryRunner.LoadOrders(ref rows, "", "", ConstantProvider.ohc(1) != 0))
            {
                for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(rows); index = checked(index + ConstantProvider.ohc(3)))
                {
                    currentRow = (Hashtable)ListAccess.qdb(rows, index);
                    if (KeyChecker.ppa(currentRow, StringTable.GetString(186868)))
                    {
                        if (!SelfInstanceHolder403.rrv(cultureMap, ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(186868)))))
                        {
                            SelfInstanceHolder073.qsh(cultureMap, ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(186868))), StringTable.GetString(188036));
                        }
                    }
                }
            }
            ListClearer.qet(columnKeys);
            ArrayList columns = ListFactory2.qcv();
            // Each collected key is placed by CultureTags.InsertColumn at its index in
            // reportData.ColumnOrder plus a fixed offset. The configured order, not query order,
            // therefore decides column position.
            IEnumerator enumerator = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(cultureMap));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    CultureTags.InsertColumn(ref columns, checked(SelfInstanceHolder405.rrz(reportData.ColumnOrder, key) + ConstantProvider.ohc(12)), key, reportData);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // Slots rejected by NullChecker.pgy are dropped, which compacts the placed columns
            // into columnKeys in order.
            for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(columns); i = checked(i + ConstantProvider.ohc(3)))
            {
                if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(columns, i))))
                {
                    ListAppender.qex(columnKeys, ListAccess.qdb(columns, i));
                }
            }
            // The two fixed keys come after the culture columns.
            ListAppender.qex(columnKeys, StringTable.GetString(188027));
            ListAppender.qex(columnKeys, StringTable.GetString(188019));
        }

        // Both counters advance before the mode split, so recordIndex already numbers the page
        // being printed when it is used as the pageStates key.
        recordIndex = checked(recordIndex + ConstantProvider.ohc(3));
        reportData.PageCounter = checked(reportData.PageCounter + ConstantProvider.ohc(3));

        // Live mode. The loop body ends with break, so at most one group is computed per page.
        if (!reportData.UseStoredPages)
        {
            while (groupIndex < ConstantProvider.ohc(3))
            {
                groupName = ObjectToString.ovo(ListIndexer.qep(groupNames, groupIndex));
                // Clearing cultureMap lets ComputeStatistics collect only this group's cultures;
                // columnKeys is already built and does not change.
                DictClearer.suf(cultureMap);
                sampleCount = ConstantProvider.ohc(1);
                ComputeStatistics(groupName);
                PrintHeader(b);
                headerPrinted = ConstantProvider.ohc(3) != 0;
                // The body is skipped when PageHasMore.suh reports true after the header, but the
                // page state is still saved.
                if (!PageHasMore.suh(b))
                {
                    PrintBody(b);
                }
                // The stored value comes from HashtableCopier.qhj rather than being the pageData
                // reference itself, since the next ComputeStatistics call clears pageData.
                DictionaryPut.suj(pageStates, recordIndex, HashtableCopier.qhj(pageData));
                groupIndex = checked(groupIndex + ConstantProvider.ohc(3));
                PageAdvancer.sul(b, ConstantProvider.ohc(3) != 0);
                break;
            }
            // Once groupIndex reaches the loop's bound, the indexes and hasMorePages are reset so
            // another print run starts from the first group.
            if (groupIndex == ConstantProvider.ohc(3))
            {
                groupIndex = ConstantProvider.ohc(1);
                recordIndex = ConstantProvider.ohc(1);
                hasMorePages = ConstantProvider.ohc(3) != 0;
            }
            return;
        }

        // Stored mode: nothing is queried, and recordIndex picks the saved table to redraw.
        if (recordIndex == ConstantProvider.ohc(3))
        {
            hasMorePages = ConstantProvider.ohc(1) != 0;
        }
        // A saved table is drawn while recordIndex, less the increment value, is below the number
        // of saved pages. The page is advanced unless this is the last saved page.
        if (checked(recordIndex - ConstantProvider.ohc(3)) < SelfInstanceHolder110.qvd(pageStates))
        {
            // pageData is swapped for the saved table, so PrintHeader and PrintBody read the
            // stored values instead of recomputing them.
            pageData = SelfInstanceHolder111.qvf(pageStates, recordIndex);
            PrintHeader(b);
            headerPrinted = ConstantProvider.ohc(3) != 0;
            if (!PageHasMore.suh(b))
            {
                PrintBody(b);
            }
            if (recordIndex != SelfInstanceHolder110.qvd(pageStates))
            {
                PageAdvancer.sul(b, ConstantProvider.ohc(3) != 0);
            }
        }
        // When recordIndex equals the number of saved pages, the run state is reset as in live
        // mode.
        if (recordIndex == SelfInstanceHolder110.qvd(pageStates))
        {
            groupIndex = ConstantProvider.ohc(1);
            recordIndex = ConstantProvider.ohc(1);
            hasMorePages = ConstantProvider.ohc(3) != 0;
        }
    }

    /// <summary>
    /// Draws the page header: a title through reportData.TitlePrinter, then three cells in a row
    /// starting at the left margin. In live mode it records the group name and summary text in
    /// pageData; in stored mode it reads them back, so a reprinted header matches the page that was
    /// computed.
    /// </summary>
    private void PrintHeader(PrintPageEventArgs b)
    {
        // The shared writer in PrintContext.muj is pointed at this page's Graphics before use.
        // PrintBody does the same, so neither method relies on the other's setup.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float left = MarginMath.sur(margins);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, (StringAlignment)ConstantProvider.ohc(3));
        leftMargin = MarginMath.sur(margins);
        headerTop = cursorY;
        // headerHeight and lineHeight both come from this one measurement; lineHeight later sets
        // the gap below the header.
        cellText = StringTable.GetString(187702);
        SizeF size = writer.ebf(cellText, BodyFont);
        headerHeight = SizeHelper.qmh(ref size);
        float lineHeight = SizeHelper.qmh(ref size);
        // TitlePrinter.gqc draws the title and returns the new cursorY, so the cells below start
        // under it.
        cursorY = reportData.TitlePrinter.gqc(StringTable.GetString(187660), b, BodyFont, TitleFont, textBrush, shadeBrush, borderPen, cursorY, recordIndex, ConstantProvider.ohc(1) != 0);
        AlignmentSetter.svb(format, (StringAlignment)ConstantProvider.ohc(1));
        float posX = left;

        if (!reportData.UseStoredPages)
        {
            HashtableWriter.qbp(pageData, StringTable.GetString(184681), groupName);
        }
        else
        {
            groupName = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(184681)));
        }

        // Each cell is measured, filled, outlined and then written, and posX moves right by that
        // cell's own width, so the cells sit edge to edge.
        cellText = StringTable.GetString(184672);
        size = writer.ebf(cellText, BodyFont);
        writer.ebc(textBrush, posX, cursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(borderPen, posX, cursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, BodyFont, BrushProvider.qmb(), posX, cursorY, format);
        posX += SizeReader.sje(ref size);
        cellText = StringTable.GetString(184662);
        size = writer.ebf(cellText, BodyFont);
        writer.ebc(shadeBrush, posX, cursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(borderPen, posX, cursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, BodyFont, BrushProvider.qmb(), posX, cursorY, format);
        posX += SizeReader.sje(ref size);

        // When the item query succeeded, ComputeStatistics has already incremented statisticsPass
        // for this group, so the count includes the current group. The groupNames count test keeps
        // the index read below in range.
        if (!reportData.UseStoredPages)
        {
            if (statisticsPass == ConstantProvider.ohc(3))
            {
                cellText = StringTable.GetString(184632);
            }
            else if (statisticsPass > ConstantProvider.ohc(3) && ListCounter2.qel(groupNames) > checked(statisticsPass - ConstantProvider.ohc(2)))
            {
                // The summary joins the group name at statisticsPass minus an offset, that group's
                // label from CultureTags.GetGroupLabel, two fixed strings, and summaryValue
                // formatted by NumberParser2.FormatFloat.
                string[] parts = new string[ConstantProvider.ohc(17)];
                parts[ConstantProvider.ohc(1)] = ObjectToString.ovo(ListIndexer.qep(groupNames, checked(statisticsPass - ConstantProvider.ohc(2))));
                parts[ConstantProvider.ohc(3)] = StringTable.GetString(184510);
                parts[ConstantProvider.ohc(2)] = CultureTags.GetGroupLabel(reportData, ObjectToString.ovo(ListIndexer.qep(groupNames, checked(statisticsPass - ConstantProvider.ohc(2)))));
                parts[ConstantProvider.ohc(12)] = StringTable.GetString(184453);
                parts[ConstantProvider.ohc(13)] = NumberParser2.FormatFloat(summaryValue, StringTable.GetString(186155));
                cellText = StringJoiner2.pke(parts);
            }
            HashtableWriter.qbp(pageData, StringTable.GetString(186152), cellText);
        }
        else
        {
            cellText = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(186152)));
        }

        // The third cell is outlined but not filled, unlike the first two.
        size = writer.ebf(cellText, BodyFont);
        writer.ebd(borderPen, posX, cursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, BodyFont, BrushProvider.qmb(), posX, cursorY, format);
        // Adding two line heights leaves a blank line before the body; headerBottom records the
        // result.
        cursorY += lineHeight;
        cursorY += lineHeight;
        headerBottom = cursorY;
    }

    /// <summary>
    /// Draws the body: a titled table of fixed rows whose values come from pageData tables, then
    /// one row per printable code in pageData's sorted range table. Each value row has one
    /// valueColumn-wide cell per columnKeys entry the loop visits.
    /// </summary>
    private void PrintBody(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float posX = MarginMath.sur(margins);
        StringFormat valueFormat = StringFormatFactory.suz();
        StringFormat labelFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(valueFormat, (StringAlignment)ConstantProvider.ohc(2));
        AlignmentSetter.svb(labelFormat, (StringAlignment)ConstantProvider.ohc(1));
        Hashtable values = null;

        // labels, groupKeys and groupTitles are parallel arrays indexed by row. labels gives the
        // row caption, groupKeys names the pageData entry that holds the row's values, and
        // groupTitles gives the text drawn in the narrow cell after the caption.
        string[] labels = new string[ConstantProvider.ohc(18)];
        labels[ConstantProvider.ohc(1)] = StringTable.GetString(195849);
        labels[ConstantProvider.ohc(3)] = StringTable.GetString(195808);
        labels[ConstantProvider.ohc(2)] = StringTable.GetString(193402);
        labels[ConstantProvider.ohc(12)] = StringTable.GetString(193304);
        labels[ConstantProvider.ohc(13)] = StringTable.GetString(194112);
        labels[ConstantProvider.ohc(17)] = StringTable.GetString(136060);

        // Captions for range rows; a code above ConstantProvider.ohc(331) is mapped into this
        // array by subtracting ConstantProvider.ohc(172).
        string[] rangeLabels = new string[ConstantProvider.ohc(16)];
        rangeLabels[ConstantProvider.ohc(1)] = StringTable.GetString(186007);
        rangeLabels[ConstantProvider.ohc(3)] = StringTable.GetString(196371);
        rangeLabels[ConstantProvider.ohc(2)] = StringTable.GetString(196338);
        rangeLabels[ConstantProvider.ohc(12)] = StringTable.GetString(196331);
        rangeLabels[ConstantProvider.ohc(13)] = StringTable.GetString(196300);
        rangeLabels[ConstantProvider.ohc(17)] = StringTable.GetString(196166);
        rangeLabels[ConstantProvider.ohc(18)] = StringTable.GetString(196045);
        rangeLabels[ConstantProvider.ohc(19)] = StringTable.GetString(195938);
        rangeLabels[ConstantProvider.ohc(15)] = StringTable.GetString(195932);

        string[] groupKeys = new string[ConstantProvider.ohc(18)];
        groupKeys[ConstantProvider.ohc(1)] = "";
        groupKeys[ConstantProvider.ohc(3)] = StringTable.GetString(139286);
        groupKeys[ConstantProvider.ohc(2)] = StringTable.GetString(139266);
        groupKeys[ConstantProvider.ohc(12)] = StringTable.GetString(141306);
        groupKeys[ConstantProvider.ohc(13)] = StringTable.GetString(141298);
        groupKeys[ConstantProvider.ohc(17)] = "";

        string[] groupTitles = new string[ConstantProvider.ohc(18)];
        groupTitles[ConstantProvider.ohc(1)] = "";
        groupTitles[ConstantProvider.ohc(3)] = StringTable.GetString(141288);
        groupTitles[ConstantProvider.ohc(2)] = StringTable.GetString(141288);
        groupTitles[ConstantProvider.ohc(12)] = StringTable.GetString(141288);
        groupTitles[ConstantProvider.ohc(13)] = StringTable.GetString(141135);
        groupTitles[ConstantProvider.ohc(17)] = "";

        // One fixed caption in FooterFont sets the label column width and the row height.
        // valueColumn and the narrow sub-column are fractions of that width, so all table geometry
        // scales with FooterFont.
        cellText = StringTable.GetString(195864);
        SizeF size = writer.ebf(cellText, FooterFont);
        float labelColumn = SizeReader.sje(ref size);
        rowHeight = SizeHelper.qmh(ref size);
        float valueColumn = labelColumn / ConstantProvider.ohe(163);
        // posX now marks where the value columns begin: left margin plus labelColumn plus the
        // narrow sub-column. The row loop below reaches the same point in two steps.
        posX = posX + labelColumn + valueColumn / ConstantProvider.ohe(157);

        string title = StringTable.GetString(139330);
        // The title text depends on two reportData.Settings checks made through
        // SelfInstanceHolder176.rag.
        if (SelfInstanceHolder176.rag(reportData.Settings, StringTable.GetString(195926)))
        {
            if (!SelfInstanceHolder176.rag(reportData.Settings, StringTable.GetString(141050)))
            {
                title = StringTable.GetString(147134);
            }
            else
            {
                title = StringTable.GetString(150400);
            }
        }
        // TitlePrinter.gqb draws the table title from pageData and columnKeys and returns the new
        // cursorY.
        cursorY = reportData.TitlePrinter.gqb(b, BodyFont, TitleFont, textBrush, borderPen, pageData, columnKeys, cursorY, ConstantProvider.ohc(1), valueColumn, labelColumn, posX, title);

        for (int row = ConstantProvider.ohc(1); row < labels.Length; row = checked(row + ConstantProvider.ohc(3)))
        {
            posX = MarginMath.sur(margins);
            cellText = labels[row];
            // Rows whose group key is empty are filled with textBrush. Value cells are drawn only
            // when StringComparer2.pho accepts the key.
            if (StringEquality.pmg(groupKeys[row], ""))
            {
                writer.ebc(textBrush, posX, cursorY, labelColumn + valueColumn / ConstantProvider.ohe(157), rowHeight);
            }
            writer.ebd(borderPen, posX, cursorY, labelColumn + valueColumn / ConstantProvider.ohe(157), rowHeight);
            writer.ebe(cellText, FooterFont, BrushProvider.qmb(), posX, cursorY, labelFormat);
            posX += labelColumn;
            if (StringComparer2.pho(groupKeys[row], ""))
            {
                cellText = groupTitles[row];
                writer.ebe(cellText, FooterFont, BrushProvider.qmb(), posX + valueColumn / ConstantProvider.ohe(157), cursorY, valueFormat);
                posX += valueColumn / ConstantProvider.ohe(157);
                cellText = groupKeys[row];
                values = (Hashtable)HashtableReader.ppc(pageData, cellText);
                // For rows within the tested range and columns past the first few, the column key
                // is normalized with CultureTags.NormalizeCulture. This is the same normalization
                // ComputeStatistics applies to culture keys, so the lookup finds those entries.
                for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
                {
                    cellText = ObjectToString.ovo(ListAccess.qdb(columnKeys, column));
                    if (row > ConstantProvider.ohc(1) && row < ConstantProvider.ohc(17) && column > ConstantProvider.ohc(2))
                    {
                        cellText = CultureTags.NormalizeCulture(cellText);
                    }
                    // A missing table, a missing key or any of the four listed sentinel strings
                    // prints as an empty cell.
                    if (values != null && KeyChecker.ppa(values, cellText))
                    {
                        cellText = ObjectToString.ovo(HashtableReader.ppc(values, cellText));
                        if (StringEquality.pmg(cellText, StringTable.GetString(150351)) || StringEquality.pmg(cellText, StringTable.GetString(149956)) || StringEquality.pmg(cellText, StringTable.GetString(149950)) || StringEquality.pmg(cellText, StringTable.GetString(149948)))
                        {
                            cellText = "";
                        }
                    }
                    else
                    {
                        cellText = "";
                    }
                    // The text is anchored at the cell's right edge, posX plus valueColumn, and
                    // placed with valueFormat's alignment.
                    if (row < ConstantProvider.ohc(121))
                    {
                        writer.ebd(borderPen, posX, cursorY, valueColumn, rowHeight);
                    }
                    writer.ebe(cellText, FooterFont, BrushProvider.qmb(), posX + valueColumn, cursorY, valueFormat);
                    posX += valueColumn;
                }
            }
            cursorY += rowHeight;
        }

        // The range table is a SortedDictionary, so range rows print in ascending code order.
        SortedDictionary<int, Hashtable> ranges = (SortedDictionary<int, Hashtable>)HashtableReader.ppc(pageData, StringTable.GetString(149942));
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator enumerator = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(ranges));
        try
        {
            while (EnumeratorMoveNextRef.svl(ref enumerator))
            {
                int rangeCode = EnumeratorCurrentRef.svj(ref enumerator);
                posX = MarginMath.sur(margins);
                cellText = IntToString.pvz(ref rangeCode);
                // Codes equal to ConstantProvider.ohc(333) or ohc(334), and any code above
                // ohc(334), are not printed.
                if (rangeCode != ConstantProvider.ohc(333) && rangeCode != ConstantProvider.ohc(334) && rangeCode <= ConstantProvider.ohc(334))
                {
                    // Code ohc(330) is preceded by an extra heading line in the value area, which
                    // moves cursorY down one row.
                    if (rangeCode == ConstantProvider.ohc(330))
                    {
                        posX = posX + labelColumn + valueColumn / ConstantProvider.ohe(157);
                        writer.ebe(StringTable.GetString(149933), FooterFont, BrushProvider.qmb(), posX, cursorY, labelFormat);
                        cursorY += rowHeight;
                        posX = MarginMath.sur(margins);
                    }
                    // Codes above ohc(331) take a caption from rangeLabels and a shaded row; lower
                    // codes print the code number itself as the caption.
                    if (rangeCode > ConstantProvider.ohc(331))
                    {
                        cellText = rangeLabels[checked(rangeCode - ConstantProvider.ohc(172))];
                        writer.ebc(shadeBrush, posX, cursorY, labelColumn + valueColumn / ConstantProvider.ohe(157), rowHeight);
                    }
                    writer.ebd(borderPen, posX, cursorY, labelColumn + valueColumn / ConstantProvider.ohe(157), rowHeight);
                    writer.ebe(cellText, FooterFont, BrushProvider.qmb(), posX, cursorY, labelFormat);
                    posX = posX + labelColumn + valueColumn / ConstantProvider.ohe(157);
                    values = SelfInstanceHolder113.qvj(ranges, rangeCode);
                    for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
                    {
                        cellText = "";
                        string key = ObjectToString.ovo(ListAccess.qdb(columnKeys, column));
                        // This one column key is remapped before the lookup, so range tables hold
                        // that column under a different key than the one in columnKeys.
                        if (StringEquality.pmg(key, StringTable.GetString(149906)))
                        {
                            key = StringTable.GetString(186007);
                        }
                        if (KeyChecker.ppa(values, key))
                        {
                            cellText = ObjectToString.ovo(HashtableReader.ppc(values, key));
                            // Blanking works as for the fixed rows, with one more sentinel string.
                            if (StringEquality.pmg(cellText, StringTable.GetString(150351)) || StringEquality.pmg(cellText, StringTable.GetString(149956)) || StringEquality.pmg(cellText, StringTable.GetString(149950)) || StringEquality.pmg(cellText, StringTable.GetString(149872)) || StringEquality.pmg(cellText, StringTable.GetString(149948)))
                            {
                                cellText = "";
                            }
                        }
                        if (rangeCode > ConstantProvider.ohc(331))
                        {
                            writer.ebc(shadeBrush, posX, cursorY, valueColumn, rowHeight);
                        }
                        writer.ebd(borderPen, posX, cursorY, valueColumn, rowHeight);
                        writer.ebe(cellText, FooterFont, BrushProvider.qmb(), posX + valueColumn, cursorY, valueFormat);
                        posX += valueColumn;
                    }
                    cursorY += rowHeight;
                }
            }
        }
        finally
        {
            enumerator.Dispose();
        }
    }

    /// <summary>
    /// Computes one group's figures into pageData. It loads the items, filters them by status and
    /// key-list membership, then walks each kept item's records and adds their parsed values into
    /// range buckets. At the end, bucket sums and counts become formatted averages. If LoadItems
    /// fails, it returns with pageData cleared and statisticsPass unchanged.
    /// </summary>
    private void ComputeStatistics(string b)
    {
        ArrayList items = ListFactory2.qcv();
        ArrayList history = ListFactory2.qcv();
        ArrayList records;
        ArrayList fields;
        Hashtable sums;
        Hashtable counts;
        Hashtable record;
        string query = "";
        string grade = "";
        string status = "";
        string category = "";
        string serial = "";
        // passCount and failCount are set again before the item loop and are read only at the end,
        // to set sampleCount.
        int passCount = ConstantProvider.ohc(1);
        int failCount = ConstantProvider.ohc(1);
        SortedDictionary<int, Hashtable> rangeAverages = SortedDictionaryFactory.svd();
        StatusResolver resolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        new ScenarioCalculator();
        new MeasurementSet().ScanModel = reportData;
        tags.Context = reportData;
        tags.Helper = queryRunner;
        SortedDictionary<int, Hashtable> rangeSums = CreateRangeTable();
        CreateRangeTable();
        SortedDictionary<int, Hashtable> rangeCounts = CreateRangeTable();
        // pageData is cleared first, so nothing from the previous group survives, even if the item
        // query below fails.
        HashtableClearer.qev(pageData);
        summaryValue = ConstantProvider.ohe(0);

        if (statisticsPass == 0)
        {
            ListClearer.qet(extraRows);
        }

        if (!queryRunner.LoadItems(ref items, query, ""))
        {
            return;
        }

        passCount = ConstantProvider.ohc(1);
        failCount = ConstantProvider.ohc(1);
        // status and category are declared outside the loop, so an item row lacking either field
        // keeps the previous item's value.
        for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(items); i = checked(i + ConstantProvider.ohc(3)))
        {
            currentRow = (Hashtable)ListAccess.qdb(items, i);
            string itemKey = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(149693)));
            if (KeyChecker.ppa(currentRow, StringTable.GetString(149163)))
            {
                status = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(149163))));
            }
            if (KeyChecker.ppa(currentRow, StringTable.GetString(149129)))
            {
                category = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(149129)));
            }
            // Counting happens before the filter below, so passCount and failCount include items
            // that are later skipped.
            if (StringEquality.pmg(status, StringTable.GetString(155055)))
            {
                passCount = checked(passCount + ConstantProvider.ohc(3));
            }
            else
            {
                failCount = checked(failCount + ConstantProvider.ohc(3));
            }

            // The history query built here is also the base of the record query further down,
            // extended by a suffix that depends on reportData.dpj.
            query = StringJoiner.ConcatThree(StringTable.GetString(157445), itemKey, StringTable.GetString(157429));
            if (queryRunner.LoadHistory(ref history, query) && ListCounter.qdr(history) > ConstantProvider.ohc(1))
            {
                historyRow = (Hashtable)ListAccess.qdb(history, ConstantProvider.ohc(1));
            }

            // An item whose key is in reportData.ItemLines and has the pass status is always processed.
            // Any other item is processed only when it has the second status and reportData.dos is
            // set.
            if (!KeyChecker.ppa(reportData.ItemLines, itemKey) || !StringEquality.pmg(status, StringTable.GetString(155055)))
            {
                if (!StringEquality.pmg(status, StringTable.GetString(157415)))
                {
                    continue;
                }
                if (!reportData.dos)
                {
                    continue;
                }
            }

            records = ListFactory2.qcv();
            // The two compared values use the same string ids as one grade in IsPrimaryGrade and
            // one in IsSecondaryGrade.
            if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(reportData.dpj, StringTable.GetString(157398))), StringTable.GetString(157382)))
            {
                query = StringAppender.ovq(query, StringTable.GetString(157380));
            }
            else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(reportData.dpj, StringTable.GetString(157398))), StringTable.GetString(157343)))
            {
                query = StringAppender.ovq(query, StringTable.GetString(157339));
            }
            queryRunner.FillRecordMaps(ref records, StringTable.GetString(157305), StringTable.GetString(157297), query, ConstantProvider.ohc(1) != 0);

            for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(records); j = checked(j + ConstantProvider.ohc(3)))
            {
                record = (Hashtable)ListAccess.qdb(records, j);
                fields = ListFactory2.qcv();
                // fields collects five record values and a fixed string in a set order; the
                // positions read below for serial, culture, range text and grade index into that
                // order.
                ListAppender.qex(fields, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(157297))));
                ListAppender.qex(fields, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(157427))));
                ListAppender.qex(fields, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(155000))));
                ListAppender.qex(fields, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(156317))));
                ListAppender.qex(fields, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(151587))));
                ListAppender.qex(fields, StringTable.GetString(157248));
                // Records whose field, after InputValidator.opf, contains the listed marker are
                // skipped, as are records that fail the field-count test.
                if (StringIndexOf.qgl(InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(157215)))), StringTable.GetString(157155)) > -1 || ListCounter.qdr(fields) <= ConstantProvider.ohc(13))
                {
                    continue;
                }

                serial = ObjectToString.ovo(ListAccess.qdb(fields, ConstantProvider.ohc(1)));
                string culture = CultureTags.NormalizeCulture(ObjectToString.ovo(ListAccess.qdb(fields, ConstantProvider.ohc(2))));
                grade = ObjectToString.ovo(ListAccess.qdb(fields, ConstantProvider.ohc(13)));
                string rangeText = ObjectToString.ovo(ListAccess.qdb(fields, ConstantProvider.ohc(12)));
                string lookup = CultureTags.LookupValue(queryRunner, itemKey, serial);
                // With reportData.dos set and the second status, an empty grade is replaced by a
                // grade string that IsPrimaryGrade accepts, so such records count in the primary
                // buckets.
                if (StringEquality.pmg(grade, "") && reportData.dos && StringEquality.pmg(status, StringTable.GetString(157415)))
                {
                    grade = StringTable.GetString(232224);
                }
                // A new normalized culture is recorded in cultureMap. columnKeys was fixed
                // earlier, so a culture first seen here adds no column.
                if (!SelfInstanceHolder403.rrv(cultureMap, culture))
                {
                    SelfInstanceHolder073.qsh(cultureMap, culture, StringTable.GetString(232224));
                }

                // Only when this order lookup for the item and serial succeeds is its first row
                // passed to StatusResolver.ResolveStatus with the record's category label.
                query = FormatJoiner.phc(StringTable.GetString(231933), itemKey, StringTable.GetString(231687), serial);
                if (queryRunner.LoadOrders(ref history, query, "", ConstantProvider.ohc(1) != 0))
                {
                    record = (Hashtable)ListAccess.qdb(history, ConstantProvider.ohc(1));
                    string label = CultureTags.GetCategoryLabel(culture, grade, category, reportData.Culture);
                    resolver.ResolveStatus(record, category, reportData, label);
                }

                // size drives the threshold buckets below, and value is the sample added to the
                // buckets the record qualifies for. pairKey has the item-and-serial form that
                // reportData.PrimaryKeys and SecondaryKeys are checked against.
                double size = NumberParser2.ParseDouble(rangeText);
                double value = NumberParser2.ParseDouble(lookup);
                string pairKey = StringJoiner.ConcatThree(itemKey, StringTable.GetString(157464), serial);

                // The record's own range bucket, chosen by CultureTags.MapLowerRangeCode from its
                // range text, gets the full graded split.
                sums = SelfInstanceHolder113.qvj(rangeSums, CultureTags.MapLowerRangeCode(rangeText));
                counts = SelfInstanceHolder113.qvj(rangeCounts, CultureTags.MapLowerRangeCode(rangeText));
                AddGradedSamples(sums, counts, culture, grade, pairKey, value);

                // Bucket ohc(172) collects primary-grade values per culture only. Bucket ohc(332)
                // does the same for secondary grades, after which bkj.soo is called on both of its
                // tables with the same key.
                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(172));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(172));
                if (IsPrimaryGrade(grade, pairKey))
                {
                    AddSample(sums, counts, culture, value);
                }

                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(332));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(332));
                if (IsSecondaryGrade(grade, pairKey))
                {
                    AddSample(sums, counts, culture, value);
                    bkj.soo(sums, StringTable.GetString(234140));
                    bkj.soo(counts, StringTable.GetString(234140));
                }

                // Buckets ohc(333) and ohc(334) each hold one grade, per culture and under a fixed
                // key. They exclude records forced into the other group by the key lists.
                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(333));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(333));
                if (StringEquality.pmg(grade, StringTable.GetString(157027)) && !ListContains.qdl(reportData.PrimaryKeys, pairKey))
                {
                    AddSample(sums, counts, culture, value);
                    AddSample(sums, counts, StringTable.GetString(234242), value);
                    bkj.soo(sums, StringTable.GetString(234140));
                    bkj.soo(counts, StringTable.GetString(234140));
                }

                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(334));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(334));
                if (StringEquality.pmg(grade, StringTable.GetString(157025)) && !ListContains.qdl(reportData.SecondaryKeys, pairKey))
                {
                    AddSample(sums, counts, culture, value);
                    AddSample(sums, counts, StringTable.GetString(234217), value);
                    bkj.soo(sums, StringTable.GetString(234140));
                    bkj.soo(counts, StringTable.GetString(234140));
                }

                // Each threshold bucket tests size on its own, so a record whose size passes
                // several thresholds is added to each of those buckets.
                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(330));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(330));
                if (size > ConstantProvider.ohf(206))
                {
                    AddGradedSamples(sums, counts, culture, grade, pairKey, value);
                }

                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(335));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(335));
                if (size > ConstantProvider.ohf(207))
                {
                    AddGradedSamples(sums, counts, culture, grade, pairKey, value);
                }

                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(336));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(336));
                if (size > ConstantProvider.ohf(193))
                {
                    AddGradedSamples(sums, counts, culture, grade, pairKey, value);
                }

                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(337));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(337));
                if (size > ConstantProvider.ohf(208))
                {
                    AddGradedSamples(sums, counts, culture, grade, pairKey, value);
                }

                sums = SelfInstanceHolder113.qvj(rangeSums, ConstantProvider.ohc(338));
                counts = SelfInstanceHolder113.qvj(rangeCounts, ConstantProvider.ohc(338));
                if (size > ConstantProvider.ohf(209))
                {
                    AddGradedSamples(sums, counts, culture, grade, pairKey, value);
                }
            }
        }

        // statisticsPass advances only when the item query succeeded.
        statisticsPass = checked(statisticsPass + ConstantProvider.ohc(3));
        // TitlePrinter.gqa receives pageData by reference before the averages are added, so
        // whatever it writes comes first.
        reportData.TitlePrinter.gqa(ref pageData);
        Hashtable averages = HashtableFactory.qer();
        ListReset.svr(rangeAverages);
        // For each bucket, a key's average is its sum divided by its count. averages is reused and
        // cleared per bucket, so what goes into rangeAverages is HashtableCopier.qhj's result.
        // Example: a key with sum 12 and count 4 stores 3, formatted with the given format string.
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator rangeEnumerator = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(rangeSums));
        try
        {
            while (EnumeratorMoveNextRef.svl(ref rangeEnumerator))
            {
                int rangeCode = EnumeratorCurrentRef.svj(ref rangeEnumerator);
                sums = SelfInstanceHolder113.qvj(rangeSums, rangeCode);
                counts = SelfInstanceHolder113.qvj(rangeCounts, rangeCode);
                HashtableClearer.qev(averages);
                IEnumerator keyEnumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(sums));
                try
                {
                    while (EnumeratorMover.opj(keyEnumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(keyEnumerator);
                        // This is a double division, so a zero count yields infinity or NaN rather
                        // than an exception.
                        double average = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(sums, key))) / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(counts, key)));
                        HashtableWriter.qbp(averages, key, NumberParser2.FormatDouble(average, StringTable.GetString(233747)));
                    }
                }
                finally
                {
                    IDisposable disposable = keyEnumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
                DictionaryValueSetter.svp(rangeAverages, rangeCode, HashtableCopier.qhj(averages));
            }
        }
        finally
        {
            rangeEnumerator.Dispose();
        }
        // The bucket averages go into pageData under one key, as the value collection of the
        // sorted rangeAverages.
        HashtableWriter.qbp(pageData, StringTable.GetString(234742), ValueCollector.svt(rangeAverages));
        sampleCount = checked(passCount + failCount);
    }

    /// <summary>
    /// True for the listed primary grades, or for any record forced in by its item-serial key in
    /// reportData.SecondaryKeys.
    /// </summary>
    private bool IsPrimaryGrade(string grade, string pairKey)
    {
        // The key-list test is ORed in, so a record can satisfy both IsPrimaryGrade and
        // IsSecondaryGrade, for example a primary grade whose pairKey is also in PrimaryKeys.
        // AddGradedSamples then adds it under both keys.
        return StringEquality.pmg(grade, StringTable.GetString(232224))
            || StringEquality.pmg(grade, StringTable.GetString(157382))
            || StringEquality.pmg(grade, StringTable.GetString(234318))
            || StringEquality.pmg(grade, StringTable.GetString(234316))
            || ListContains.qdl(reportData.SecondaryKeys, pairKey);
    }

    /// <summary>
    /// True for the listed secondary grades, or for records forced in by reportData.PrimaryKeys.
    /// </summary>
    private bool IsSecondaryGrade(string grade, string pairKey)
    {
        // ListContains is checked against pairKey, so list entries match only in the
        // item-and-serial form built in ComputeStatistics.
        return StringEquality.pmg(grade, StringTable.GetString(157343))
            || StringEquality.pmg(grade, StringTable.GetString(232206))
            || StringEquality.pmg(grade, StringTable.GetString(232181))
            || ListContains.qdl(reportData.PrimaryKeys, pairKey);
    }

    /// <summary>
    /// Adds value to the sum and the ConstantProvider.ohf(1) increment to the count under the same
    /// key, so both tables carry matching keys for the average step.
    /// </summary>
    private void AddSample(Hashtable sums, Hashtable counts, string key, double value)
    {
        Accumulate(ref sums, key, value);
        Accumulate(ref counts, key, ConstantProvider.ohf(1));
    }

    /// <summary>
    /// Splits one sample across keys within a single bucket: the culture key for primary grades, a
    /// fixed key for secondary grades, and one fixed key for each of two single grades. The tests
    /// are independent, so one sample can be added under several keys.
    /// </summary>
    private void AddGradedSamples(Hashtable sums, Hashtable counts, string culture, string grade, string pairKey, double value)
    {
        if (IsPrimaryGrade(grade, pairKey))
        {
            AddSample(sums, counts, culture, value);
        }
        if (IsSecondaryGrade(grade, pairKey))
        {
            AddSample(sums, counts, StringTable.GetString(234276), value);
        }
        // A record already forced into the secondary group through PrimaryKeys is not also counted under
        // this grade key.
        if (StringEquality.pmg(grade, StringTable.GetString(157027)) && !ListContains.qdl(reportData.PrimaryKeys, pairKey))
        {
            AddSample(sums, counts, StringTable.GetString(234242), value);
        }
        if (StringEquality.pmg(grade, StringTable.GetString(157025)) && !ListContains.qdl(reportData.SecondaryKeys, pairKey))
        {
            AddSample(sums, counts, StringTable.GetString(234217), value);
        }
    }

    /// <summary>
    /// Adds e to the numeric entry for d in b, creating the entry when absent. It also adds e to
    /// the entry for string 250589, unless d is that key or one of three excluded keys. Example:
    /// starting from an empty table, adding ("x", 2) and then ("y", 3) leaves x = 2, y = 3 and the
    /// 250589 entry at 5.
    /// </summary>
    private void Accumulate(ref Hashtable b, string d, double e)
    {
        double total = ConstantProvider.ohf(0);
        // A direct add to the 250589 key is ignored, so that entry grows only through other keys
        // and is not counted twice.
        if (StringEquality.pmg(d, StringTable.GetString(250589)))
        {
            return;
        }
        // Stored values are read back through ObjectToString and NumberParser2.ParseDouble, so
        // they have to stay in a form ParseDouble accepts.
        if (KeyChecker.ppa(b, d))
        {
            total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(b, d)));
            total += e;
            HashtableWriter2.pfw(b, d, SelfInstanceHolder020.qof(ref total));
        }
        else
        {
            HashtableWriter.qbp(b, d, SelfInstanceHolder020.qof(ref e));
        }
        // These three keys get their own entry but are left out of the 250589 total.
        if (StringEquality.pmg(d, StringTable.GetString(250554)) || StringEquality.pmg(d, StringTable.GetString(250529)) || StringEquality.pmg(d, StringTable.GetString(250526)))
        {
            return;
        }
        if (KeyChecker.ppa(b, StringTable.GetString(250589)))
        {
            total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(250589))));
            total += e;
            HashtableWriter2.pfw(b, StringTable.GetString(250589), SelfInstanceHolder020.qof(ref total));
            return;
        }
        HashtableWriter.qbp(b, StringTable.GetString(250589), SelfInstanceHolder020.qof(ref e));
    }

    /// <summary>
    /// Print forwards to PrintPage, IsComplete exposes hasMorePages and Position exposes cursorY.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    internal bool IsComplete => hasMorePages;
    internal float Position => cursorY;
    /// <summary>
    /// Each call returns a new table from ReportPrinter.BuildBucketTable, so rangeSums and
    /// rangeCounts do not share storage.
    /// </summary>
    private SortedDictionary<int, Hashtable> CreateRangeTable() => ReportPrinter.BuildBucketTable();
}
