/*
 * Lays out a multi-page printed report one page per PrintPage call, and can draw the same pages
 * again from saved snapshots. PrintPage loads category values and sorted page keys once. For each
 * key it then resets the running totals and has DrawPageHeader and DrawSummaryTable draw into the
 * shared pageData table, which it files under the page number in PageSections. In a stored pass
 * those snapshots go back into pageData, and the same drawing methods read from them. After the
 * last key, the export methods turn grouped and summary tables into ExportRows rows. They pass
 * pageData, currentTotals and currentKey through fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class PrintedReportRenderer
{
    /// <summary>
    /// The constructor leaves the three fonts unset. PrintPage measures text with BodyFont at the
    /// start of every call, and the drawing methods use BodyFont and BoldFont for every cell, so a
    /// caller assigns them before printing starts.
    /// </summary>
    internal Font BodyFont;
    internal Font BoldFont;
    internal Font HeaderFont;
    /// <summary>
    /// Distinct values of one field taken from the FillRecordMaps records. PrintPage runs that load
    /// only while this list is empty, so it is filled at most once per renderer, unless the load
    /// returns nothing.
    /// </summary>
    private List<string> categoryList;
    /// <summary>
    /// One entry per laid-out page, copied from groupKeys in its sorted order with duplicates
    /// skipped. PageIndex points at the entry for the next page, and its count marks the end of a
    /// layout pass.
    /// </summary>
    private List<string> pageKeys;
    /// <summary>
    /// The table for the page being drawn. DrawPageHeader and DrawSummaryTable write into it during
    /// layout and read from it in a stored pass. The export methods replace it with each group
    /// entry, and finally with summaryTotals.
    /// </summary>
    private Hashtable pageData;
    /// <summary>
    /// Two-level tables, each mapping a group key to a table of entry keys, whose values are
    /// page-data tables with the same shape as pageData. ExportPrimaryGroups walks this one, and
    /// ExportSecondaryGroups walks secondaryGroups.
    /// </summary>
    private Hashtable primaryGroups;
    private Hashtable secondaryGroups;
    /// <summary>
    /// Holds two sub-tables under fixed keys, both read by ExportSummary. ExportSummary rewrites
    /// the second one in place as shares of the first, then exports the whole table as if it were a
    /// page.
    /// </summary>
    private Hashtable summaryTotals;
    /// <summary>
    /// The record being examined by the two load loops in PrintPage. Because it is a field, it
    /// still holds the last record scanned after the loops end.
    /// </summary>
    private Hashtable currentRecord;
    private Hashtable auxTotals;
    private Hashtable auxCounts;
    /// <summary>
    /// Running totals for the current page key, keyed by row index as text, from "0" to "24". gvy
    /// replaces it with a new table for every key. DrawSummaryTable stores it into pageData, and
    /// ExportRows reads the total column from it. ExportSummary sets it to null so that its totals
    /// fall back to a fixed text.
    /// </summary>
    private Hashtable currentTotals;
    /// <summary>
    /// Totals per page key, recorded by DrawSummaryTable only when export collection is on. Only
    /// the first totals seen for a key are kept. The export methods fetch them again by entry key,
    /// or under a fixed key when the entry key contains the separator character.
    /// </summary>
    private Hashtable totalsByKey;
    /// <summary>
    /// After the group-key load in PrintPage this always holds three fixed titles. Because that
    /// load runs only while this list is empty, it runs once per renderer.
    /// </summary>
    private ArrayList headerTitles;
    /// <summary>
    /// Cleared after every laid-out page, so nothing carries from one page to the next.
    /// </summary>
    private ArrayList pageRows;
    private ArrayList extraRows;
    /// <summary>
    /// Sorted set of group keys, used to remove duplicates and fix the page order. Every value is
    /// the same fixed string; only the keys matter. PrintPage clears it again before each page.
    /// </summary>
    private SortedDictionary<string, string> groupKeys;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedGroups;
    /// <summary>
    /// Maps a page number, counted from 1 within the layout pass, to the table filed for that page.
    /// In a stored pass its count is the number of pages to draw again, and pages are fetched by
    /// CurrentPage.
    /// </summary>
    internal Dictionary<int, Hashtable> PageSections;
    private int groupIndex;
    /// <summary>
    /// Reset to 0 before and after each laid-out page. CollectRows treats the value 1 as its
    /// first-row case when it builds a breakdown.
    /// </summary>
    private int rowFlag;
    /// <summary>
    /// Set true once the last page of a pass has been handled, and set false again at page 1 of a
    /// stored pass. IsComplete exposes it.
    /// </summary>
    internal bool IsFinished;
    /// <summary>
    /// Scratch text shared by the drawing methods and ExportRows. Every drawn cell is staged here
    /// first, so after a call it holds the last text drawn or exported.
    /// </summary>
    private string cellText;
    /// <summary>
    /// Page key for the page being drawn. In a layout pass PrintPage takes it from pageKeys, and in
    /// a stored pass DrawPageHeader reads it back from pageData. DrawSummaryTable tests it for the
    /// seventh summary column, and ExportRows uses it when no key is passed.
    /// </summary>
    private string currentKey;
    private float leftMargin;
    /// <summary>
    /// Vertical drawing cursor. PrintPage sets it from the margin bounds at the start of every
    /// call, and every drawn row or header moves it down.
    /// </summary>
    internal float CurrentY;
    /// <summary>
    /// Height of one measured line, set by DrawSummaryTable. Every table row uses it, and taller
    /// header cells use a multiple of it.
    /// </summary>
    private float rowHeight;
    /// <summary>
    /// Widths in BodyFont of four fixed labels, measured again on every PrintPage call against that
    /// page's Graphics.
    /// </summary>
    private float firstLabelWidth;
    private float secondLabelWidth;
    private float thirdLabelWidth;
    private float fourthLabelWidth;
    /// <summary>
    /// Set by DrawPageHeader: the measured text height, the cursor at the top of the header, and
    /// the cursor after it (footerTop).
    /// </summary>
    private float headerTextHeight;
    private float footerTop;
    private float headerTop;
    /// <summary>
    /// Index in pageKeys of the next page to lay out. It rises by one per laid-out page and goes
    /// back to 0 when it reaches the key count.
    /// </summary>
    internal int PageIndex;
    internal int LinesPerPage;
    /// <summary>
    /// Page number within the current pass. It rises at the start of each PrintPage call, so the
    /// first page is 1. It goes back to 0 when a pass ends, so the next pass starts numbering
    /// again.
    /// </summary>
    internal int CurrentPage;
    private bool pendingRedraw;
    /// <summary>
    /// Supplied by the caller. GridPen outlines every table cell and is also passed to the title
    /// printer.
    /// </summary>
    internal Pen GridPen;
    internal Pen HighlightPen;
    internal Pen BorderPen;
    internal Color BackgroundColor;
    /// <summary>
    /// Shared report settings and results. This class reads UseStoredPages, CollectExportRows, the
    /// thresholds and the modes from it, increments PageCounter, and appends to ExportRows.
    /// </summary>
    internal ReportModel ReportState;
    internal RecordLoader DataLoader;
    /// <summary>
    /// headerBrush fills label and heading cells. shadeBrush fills every odd-numbered column, so
    /// neighbouring columns alternate.
    /// </summary>
    private SolidBrush headerBrush;
    private SolidBrush shadeBrush;

    /// <summary>
    /// Every collection is created before the first PrintPage call, because PrintPage decides which
    /// one-time loads to run by testing the counts of categoryList and headerTitles.
    /// </summary>
    internal PrintedReportRenderer()
    {
        categoryList = ListFactory3.qdf();
        pageKeys = ListFactory3.qdf();
        pageData = HashtableFactory.qer();
        primaryGroups = HashtableFactory.qer();
        secondaryGroups = HashtableFactory.qer();
        summaryTotals = HashtableFactory.qer();
        currentRecord = HashtableFactory.qer();
        auxTotals = HashtableFactory.qer();
        auxCounts = HashtableFactory.qer();
        currentTotals = HashtableFactory.qer();
        totalsByKey = HashtableFactory.qer();
        headerTitles = ListFactory2.qcv();
        pageRows = ListFactory2.qcv();
        extraRows = ListFactory2.qcv();
        groupKeys = SortedDictionaryFactory2.svv();
        nestedGroups = NestedDictionaryFactory.qfz();
        PageSections = SelfInstanceHolder540.scj();
        LinesPerPage = 8;
        pendingRedraw = true;
        BackgroundColor = SelfInstanceHolder471.rxb();
        headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        // Shade colour built from three calls to ConstantProvider.ohc with the same argument.
        shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// PrintPage runs once per page event and keeps its own state between calls: PageIndex picks
    /// the next key in pageKeys and CurrentPage counts pages in the current pass. When
    /// ReportState.UseStoredPages is false, each call lays out one page and saves a copy of pageData in
    /// PageSections under the page number. When it is true, the saved pages are drawn again in
    /// order with no data loaded.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs args)
    {
        SizeF size;
        // Both data loads fill this one list in turn, so the second load replaces what the first
        // put there as far as the loops below are concerned.
        ArrayList records = ListFactory2.qcv();
        int index;
        // Measured against the Graphics of this page event rather than cached, since each
        // PrintPage call gets its own args.
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(188320), BodyFont);
        firstLabelWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(188317), BodyFont);
        secondLabelWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(186392), BodyFont);
        thirdLabelWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(187378), BodyFont);
        fourthLabelWidth = SizeReader.sje(ref size);
        Rectangle bounds = MarginCalculator.sub(args);
        CurrentY = HeightCalculator.sni(ref bounds);

        if (ListCounter2.qel(categoryList) == 0)
        {
            // Failure here stops the whole call before any counter moves. The user sees an error
            // box, and args is marked through PageEndMarker, so PageIndex and CurrentPage stay as
            // they were.
            if (DataLoader.FillRecordMaps(ref records, StringTable.GetString(188312), StringTable.GetString(188304), "", false))
            {
                for (index = 0; index < ListCounter.qdr(records); index = checked(index + 1))
                {
                    currentRecord = (Hashtable)ListAccess.qdb(records, index);
                    // Records without the field are skipped. A value already in categoryList is
                    // not added again, so the list keeps first-seen order without duplicates.
                    if (KeyChecker.ppa(currentRecord, StringTable.GetString(188296)))
                    {
                        if (!ListContains.qdl(categoryList, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(188296)))))
                        {
                            ListAdder.qdh(categoryList, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(188296))));
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(188282), StringTable.GetString(188260), MessageBoxButtons.OK, MessageBoxIcon.Error);
                PageEndMarker.sud(args, true);
                return;
            }
        }

        if (ListCounter.qdr(headerTitles) == 0)
        {
            SortedClearer.svz(groupKeys);
            // Called with empty filters. If it returns false, groupKeys stays empty, pageKeys gets
            // no entries and the pass ends at once: PageIndex 0 equals the count 0.
            if (DataLoader.LoadOrders(ref records, "", "", false))
            {
                for (index = 0; index < ListCounter.qdr(records); index = checked(index + 1))
                {
                    currentRecord = (Hashtable)ListAccess.qdb(records, index);
                    if (KeyChecker.ppa(currentRecord, StringTable.GetString(188304)))
                    {
                        // groupKeys removes duplicates, so a key shared by many orders yields one
                        // page.
                        if (!SortedContains.swb(groupKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(188304)))))
                        {
                            SortedAdder.swd(groupKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(188304))), StringTable.GetString(190883));
                            // When the normalized key equals one fixed value, four more fixed keys
                            // are added beside it. That order value therefore produces five pages
                            // in the sorted order.
                            if (StringEquality.pmg(CultureTags.NormalizeCulture(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(188304)))), StringTable.GetString(189974)))
                            {
                                SortedAdder.swd(groupKeys, StringTable.GetString(189971), StringTable.GetString(190883));
                                SortedAdder.swd(groupKeys, StringTable.GetString(189942), StringTable.GetString(190883));
                                SortedAdder.swd(groupKeys, StringTable.GetString(189937), StringTable.GetString(190883));
                                SortedAdder.swd(groupKeys, StringTable.GetString(189932), StringTable.GetString(190883));
                            }
                        }
                    }
                }
            }

            ListClearer.qet(headerTitles);
            ListAppender.qex(headerTitles, StringTable.GetString(189907));
            ListAppender.qex(headerTitles, StringTable.GetString(189872));
            ListAppender.qex(headerTitles, StringTable.GetString(189864));
            // Copies the sorted keys into pageKeys without duplicates. This fixes the page order
            // for every later layout and stored pass.
            foreach (string key in KeysOf.swf(groupKeys))
            {
                if (!ListContains.qdl(pageKeys, key))
                {
                    ListAdder.qdh(pageKeys, key);
                }
            }
        }

        // Both counters go up before the branch, so the first page of a pass is numbered 1.
        // ReportState.PageCounter keeps counting across passes, because this method never resets it.
        CurrentPage = checked(CurrentPage + 1);
        ReportState.PageCounter = checked(ReportState.PageCounter + 1);
        // Layout pass: pages are built from pageKeys. The stored pass below draws the tables filed
        // in PageSections.
        if (!ReportState.UseStoredPages)
        {
            // The body ends in break, so each call lays out at most one page. When PageIndex has
            // already reached the key count, the body is skipped and only the end-of-pass check
            // runs.
            while (PageIndex < ListCounter2.qel(pageKeys))
            {
                currentKey = ObjectToString.ovo(ListIndexer.qep(pageKeys, PageIndex));
                rowFlag = 0;
                // State left over from the previous page is cleared before gvy starts this key's
                // totals, because the drawing below reads those fields.
                SortedClearer.svz(groupKeys);
                groupIndex = 0;
                gvy(currentKey);
                DrawPageHeader(args);
                pendingRedraw = true;
                // PageHasMore is read before PageAdvancer sets args further down, so the summary
                // table is drawn only when it reports false for this event.
                if (!PageHasMore.suh(args))
                {
                    DrawSummaryTable(args);
                }

                // Files the result of HashtableCopier.qhj for pageData under this page's number. A
                // stored pass later draws the page from that entry.
                DictionaryPut.suj(PageSections, CurrentPage, HashtableCopier.qhj(pageData));
                PageIndex = checked(PageIndex + 1);
                rowFlag = 0;
                ListClearer.qet(pageRows);
                // Runs after every laid-out page, including the last one. The end-of-pass check
                // below then resets the counters within the same call.
                PageAdvancer.sul(args, true);
                break;
            }

            // Pass end. With three keys, calls 1 to 3 each lay out a page; the third leaves
            // PageIndex at 3, which equals the count, so the counters reset and IsFinished turns
            // true in that same call.
            if (PageIndex == ListCounter2.qel(pageKeys))
            {
                PageIndex = 0;
                CurrentPage = 0;
                IsFinished = true;
                if (!ReportState.UseStoredPages && ReportState.CollectExportRows)
                {
                    // Export runs once per layout pass, here after the last page: the two grouped
                    // tables first, then the summary table. Each of these methods replaces
                    // pageData and currentTotals as it goes.
                    ExportPrimaryGroups();
                    ExportSecondaryGroups();
                    ExportSummary();
                }
            }

            return;
        }

        // First page of a stored pass. IsFinished from the previous pass is cleared so IsComplete
        // reports false until the last stored page.
        if (CurrentPage == 1)
        {
            IsFinished = false;
        }

        // Same as CurrentPage being at most the stored count. With three stored pages, calls 1 to
        // 3 draw pages 1 to 3.
        if (checked(CurrentPage - 1) < SelfInstanceHolder110.qvd(PageSections))
        {
            // The saved page replaces pageData. DrawPageHeader and DrawSummaryTable read their
            // values back from it because UseStoredPages is true.
            pageData = SelfInstanceHolder111.qvf(PageSections, CurrentPage);
            DrawPageHeader(args);
            pendingRedraw = true;
            if (!PageHasMore.suh(args))
            {
                DrawSummaryTable(args);
            }

            // The last stored page does not call PageAdvancer, and the check below then resets the
            // counters and marks the pass finished.
            if (CurrentPage != SelfInstanceHolder110.qvd(PageSections))
            {
                PageAdvancer.sul(args, true);
            }
        }

        if (CurrentPage == SelfInstanceHolder110.qvd(PageSections))
        {
            PageIndex = 0;
            CurrentPage = 0;
            IsFinished = true;
        }
    }

    /// <summary>
    /// Draws the title block and a key line with a right-aligned text. In a layout pass it records
    /// currentKey in pageData; in a stored pass it restores currentKey from pageData. It leaves
    /// CurrentY below the header for DrawSummaryTable.
    /// </summary>
    private void DrawPageHeader(PrintPageEventArgs args)
    {
        // The shared writer draws on whatever Graphics it holds, so it is pointed at this page's
        // Graphics before any drawing.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float left = MarginMath.sur(margins);
        float labelLeft = MarginMath.sur(margins);
        float spacing;
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        leftMargin = MarginMath.sur(margins);
        headerTop = CurrentY;
        // The height of one measured string serves both as headerTextHeight and as the gap added
        // above and below the key line.
        cellText = StringTable.GetString(134027);
        SizeF size = writer.ebf(cellText, BodyFont);
        headerTextHeight = SizeHelper.qmh(ref size);
        spacing = SizeHelper.qmh(ref size);
        // The title printer draws the title block at CurrentY and returns the y where the block
        // ends, which becomes the new cursor.
        CurrentY = ReportState.TitlePrinter.gqc(StringTable.GetString(134005), args, BodyFont, BoldFont, headerBrush, shadeBrush, GridPen, CurrentY, CurrentPage, false);
        AlignmentSetter.svb(format, StringAlignment.Near);
        left = labelLeft;
        CurrentY += spacing;

        // This pair is how a stored page gets its key back. Layout writes currentKey into
        // pageData, and the stored pass reads it out before DrawSummaryTable tests it.
        if (!ReportState.UseStoredPages)
        {
            HashtableWriter.qbp(pageData, StringTable.GetString(133959), currentKey);
        }
        else
        {
            currentKey = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(133959)));
        }

        string suffix = "";
        string title = currentKey;
        // Keys containing the marker get a default suffix. If they also contain the separator
        // character, the part before it becomes the title and the part after it becomes the
        // suffix. Four exact suffix values are swapped for fixed replacements; any other suffix is
        // kept as it is.
        if (StringIndexOf.qgl(currentKey, StringTable.GetString(133887)) > -1)
        {
            suffix = StringTable.GetString(133906);
            if (SelfInstanceHolder115.qvn(currentKey, (char)ConstantProvider.ohc(109)) > -1)
            {
                string[] parts = StringSplitter.qgj(currentKey, new char[] { (char)ConstantProvider.ohc(109) });
                title = parts[0];
                suffix = parts[1];
                if (StringEquality.pmg(suffix, StringTable.GetString(133950)))
                {
                    suffix = StringTable.GetString(133884);
                }

                if (StringEquality.pmg(suffix, StringTable.GetString(133868)))
                {
                    suffix = StringTable.GetString(133866);
                }

                if (StringEquality.pmg(suffix, StringTable.GetString(133852)))
                {
                    suffix = StringTable.GetString(133826);
                }

                if (StringEquality.pmg(suffix, StringTable.GetString(133811)))
                {
                    suffix = StringTable.GetString(133804);
                }
            }
        }

        // The title part goes through PathResolver.MapExtensionToMime before the suffix is
        // appended, so a key without the marker is drawn as that mapping's result with an empty
        // suffix.
        title = StringAppender.ovq(PathResolver.MapExtensionToMime(title), suffix);
        writer.ebe(title, BoldFont, BrushProvider.qmb(), left, CurrentY, format);
        AlignmentSetter.svb(format, StringAlignment.Far);
        cellText = StringJoiner.ConcatThree(StringTable.GetString(133776), SelfInstanceHolder082.qsz(ref ReportState.dnv), StringTable.GetString(133752));
        Rectangle bounds = MarginCalculator.sub(args);
        // Drawn with Far alignment at the left margin plus the width of the margin bounds, so this
        // text lines up on the right of the key line while the title stays on the left.
        writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left + SelfInstanceHolder515.sal(ref bounds), CurrentY, format);
        CurrentY += spacing;
        footerTop = CurrentY;
    }

    /// <summary>
    /// Draws a grid of three numbered column groups, each with four sub-columns, over 25 labeled
    /// rows with a totals column, followed by a summary block of five rows. The cell text comes
    /// from pageData sections keyed by sub-column and column number. In a layout pass it first
    /// stores currentTotals into pageData, and it may export the page's rows.
    /// </summary>
    private void DrawSummaryTable(PrintPageEventArgs args)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float left = MarginMath.sur(margins);
        StringFormat centerFormat = StringFormatFactory.suz();
        StringFormat farFormat = StringFormatFactory.suz();
        StringFormat nearFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(centerFormat, StringAlignment.Center);
        AlignmentSetter.svb(farFormat, StringAlignment.Far);
        AlignmentSetter.svb(nearFormat, StringAlignment.Near);
        Hashtable section = null;
        Hashtable cells = null;
        // One entry per sub-column. sectionKeys gives the pageData section each sub-column reads,
        // and valueFormats gives the number format applied to its cells. Only the second
        // sub-column uses a different format.
        string[] columnHeaders = new string[]
        {
            StringTable.GetString(133502),
            StringTable.GetString(133487),
            StringTable.GetString(133464),
            StringTable.GetString(133454)
        };
        // Row i reads key i as text, from "0" to "24", both here and in ExportRows' range loop.
        // The two 25-entry arrays must stay in step, and the last label triggers special handling
        // in both places.
        string[] rowLabels = new string[]
        {
            StringTable.GetString(133449),
            StringTable.GetString(133436),
            StringTable.GetString(133425),
            StringTable.GetString(133319),
            StringTable.GetString(133294),
            StringTable.GetString(133284),
            StringTable.GetString(133270),
            StringTable.GetString(133258),
            StringTable.GetString(133246),
            StringTable.GetString(133232),
            StringTable.GetString(133220),
            StringTable.GetString(133208),
            StringTable.GetString(133194),
            StringTable.GetString(133167),
            StringTable.GetString(133135),
            StringTable.GetString(135165),
            StringTable.GetString(135150),
            StringTable.GetString(135132),
            StringTable.GetString(135117),
            StringTable.GetString(135099),
            StringTable.GetString(135084),
            StringTable.GetString(135066),
            StringTable.GetString(135041),
            StringTable.GetString(135029),
            StringTable.GetString(135022)
        };
        string[] sectionKeys = new string[]
        {
            StringTable.GetString(135013),
            StringTable.GetString(134853),
            StringTable.GetString(134602),
            StringTable.GetString(134415)
        };
        string[] valueFormats = new string[]
        {
            StringTable.GetString(134411),
            StringTable.GetString(134408),
            StringTable.GetString(134411),
            StringTable.GetString(134411)
        };
        cellText = StringTable.GetString(134405);
        SizeF size = writer.ebf(cellText, BodyFont);
        float labelWidth = SizeReader.sje(ref size);
        // All widths derive from one measured label. unitWidth is that width divided by ohe(11),
        // columnWidth divides the remaining page width by ohe(11), and cellWidth is one ohe(20)-th
        // of a column. Label blocks span several units.
        float unitWidth = labelWidth / ConstantProvider.ohe(11);
        rowHeight = SizeHelper.qmh(ref size);
        Rectangle bounds = MarginCalculator.sub(args);
        float columnWidth = (SelfInstanceHolder515.sal(ref bounds) - labelWidth) / ConstantProvider.ohe(11);
        float cellWidth = columnWidth / ConstantProvider.ohe(20);
        left += labelWidth;

        // Group headings are a fixed prefix plus the numbers 1 to 3. Odd indexes are shaded, so
        // only the second group gets shadeBrush here and in every row below.
        for (int column = 0; column < 3; column = checked(column + 1))
        {
            int columnNumber = checked(column + 1);
            cellText = StringAppender.ovq(StringTable.GetString(134379), IntToString.pvz(ref columnNumber));
            if (column % 2 != 0)
            {
                writer.ebc(shadeBrush, left, CurrentY, columnWidth, rowHeight);
            }

            writer.ebd(GridPen, left, CurrentY, columnWidth, rowHeight);
            writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left + columnWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += columnWidth;
        }

        CurrentY += rowHeight;
        left = MarginMath.sur(margins);
        cellText = StringTable.GetString(134367);
        // The label heading and the totals heading are drawn at three times the row height, to
        // line up with the sub-column headings drawn in the loop below.
        writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(3), rowHeight * ConstantProvider.ohe(3));
        writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(3), rowHeight * ConstantProvider.ohe(3));
        writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left + unitWidth * ConstantProvider.ohe(3) / ConstantProvider.ohe(3), CurrentY, centerFormat);
        left += unitWidth * ConstantProvider.ohe(3);
        cellText = StringTable.GetString(134350);
        writer.ebc(headerBrush, left, CurrentY, unitWidth, rowHeight * ConstantProvider.ohe(3));
        writer.ebd(GridPen, left, CurrentY, unitWidth, rowHeight * ConstantProvider.ohe(3));
        writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left + unitWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
        left += unitWidth;
        for (int column = 0; column < 3; column = checked(column + 1))
        {
            for (int header = 0; header < columnHeaders.Length; header = checked(header + 1))
            {
                cellText = columnHeaders[header];
                if (column % 2 != 0)
                {
                    writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight * ConstantProvider.ohe(3));
                }

                writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight * ConstantProvider.ohe(3));
                writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
                left += cellWidth;
            }
        }

        CurrentY += rowHeight;
        CurrentY += rowHeight;
        // Layout stores the result of HashtableCopier.qhj for currentTotals in pageData. A stored
        // pass reads currentTotals back from there, so the totals column matches the page as first
        // laid out.
        if (!ReportState.UseStoredPages)
        {
            HashtableWriter.qbp(pageData, StringTable.GetString(134345), HashtableCopier.qhj(currentTotals));
        }
        else
        {
            currentTotals = (Hashtable)HashtableReader.ppc(pageData, StringTable.GetString(134345));
        }

        left = MarginMath.sur(margins);
        for (int row = 0; row < rowLabels.Length; row = checked(row + 1))
        {
            left = MarginMath.sur(margins);
            cellText = rowLabels[row];
            writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(3), rowHeight);
            writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(3), rowHeight);
            writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left + unitWidth * ConstantProvider.ohe(3), CurrentY, farFormat);
            left += unitWidth * ConstantProvider.ohe(3);
            // The totals cell shows currentTotals under the row index, for example "3" for the
            // fourth row, and is blank when that key is missing.
            if (KeyChecker.ppa(currentTotals, IntToString.pvz(ref row)))
            {
                cellText = ObjectToString.ovo(HashtableReader.ppc(currentTotals, IntToString.pvz(ref row)));
            }
            else
            {
                cellText = "";
            }

            writer.ebc(headerBrush, left, CurrentY, unitWidth, rowHeight);
            writer.ebd(GridPen, left, CurrentY, unitWidth, rowHeight);
            writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left + unitWidth, CurrentY, farFormat);
            left += unitWidth;
            for (int column = 0; column < 3; column = checked(column + 1))
            {
                for (int header = 0; header < columnHeaders.Length; header = checked(header + 1))
                {
                    // Each sub-column reads its own pageData section, and the column number "1" to
                    // "3" selects a table within it. A missing section is replaced by a new empty
                    // table, so those cells stay blank.
                    section = (Hashtable)HashtableReader.ppc(pageData, ObjectToString.ovo(sectionKeys[header]));
                    int columnNumber = checked(column + 1);
                    cells = section != null ? (Hashtable)HashtableReader.ppc(section, IntToString.pvz(ref columnNumber)) : HashtableFactory.qer();
                    if (column % 2 != 0)
                    {
                        writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
                    }

                    cellText = "";
                    // The last row label reads a fixed key instead of the row index, and its cell
                    // is filled with headerBrush over any shading, so the row looks like a label
                    // row.
                    if (StringEquality.pmg(rowLabels[row], StringTable.GetString(135022)))
                    {
                        if (KeyChecker.ppa(cells, StringTable.GetString(134316)))
                        {
                            cellText = ObjectToString.ovo(HashtableReader.ppc(cells, StringTable.GetString(134316)));
                        }

                        writer.ebc(headerBrush, left, CurrentY, cellWidth, rowHeight);
                    }
                    else
                    {
                        if (KeyChecker.ppa(cells, IntToString.pvz(ref row)))
                        {
                            cellText = ObjectToString.ovo(HashtableReader.ppc(cells, IntToString.pvz(ref row)));
                        }

                        // Two fixed values count as blank. Any other non-empty text is parsed as a
                        // float and reformatted with its sub-column's format before drawing.
                        if (StringEquality.pmg(cellText, StringTable.GetString(134310)) || StringEquality.pmg(cellText, StringTable.GetString(131244)))
                        {
                            cellText = "";
                        }
                    }

                    if (StringComparer2.pho(cellText, ""))
                    {
                        cellText = NumberParser2.FormatFloat(NumberParser2.ParseFloat(cellText), valueFormats[header]);
                    }

                    writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
                    writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
                    left += cellWidth;
                }
            }

            CurrentY += rowHeight;
        }

        CurrentY += rowHeight;
        // The first three entries of the two arrays hold the same strings; the last three differ.
        // Columns 4 to 6 therefore show one text in the heading and look up another key in the
        // sections.
        string[] summaryHeaders = new string[]
        {
            StringTable.GetString(135280),
            StringTable.GetString(137016),
            StringTable.GetString(137012),
            StringTable.GetString(136991),
            StringTable.GetString(136987),
            StringTable.GetString(136983)
        };
        string[] summaryKeys = new string[]
        {
            StringTable.GetString(135280),
            StringTable.GetString(137016),
            StringTable.GetString(137012),
            StringTable.GetString(142919),
            StringTable.GetString(144165),
            StringTable.GetString(144162)
        };
        left = MarginMath.sur(margins);
        int summaryColumns = 6;
        // Keys containing this marker get a seventh summary column. The title bar below widens by
        // one cellWidth to cover it.
        if (StringIndexOf.qgl(currentKey, StringTable.GetString(144115)) > -1)
        {
            summaryColumns = 7;
        }

        cellText = StringTable.GetString(144106);
        writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(11) + cellWidth * summaryColumns, rowHeight);
        writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(11) + cellWidth * summaryColumns, rowHeight);
        writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left, CurrentY, nearFormat);
        CurrentY += rowHeight;
        left = MarginMath.sur(margins);
        cellText = StringTable.GetString(144070);
        writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left, CurrentY, nearFormat);
        left += unitWidth * ConstantProvider.ohe(11);
        for (int column = 0; column < summaryHeaders.Length; column = checked(column + 1))
        {
            cellText = summaryHeaders[column];
            if (column % 2 != 0)
            {
                writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
            }

            writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
            writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += cellWidth;
        }

        if (StringIndexOf.qgl(currentKey, StringTable.GetString(144115)) > -1)
        {
            cellText = StringTable.GetString(143790);
            writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
            writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
            writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += cellWidth;
        }

        CurrentY += rowHeight;
        left = MarginMath.sur(margins);
        cellText = StringTable.GetString(148660);
        writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left, CurrentY, nearFormat);
        left += unitWidth * ConstantProvider.ohe(11);
        // Each of the five summary rows reads one named section of pageData and shows the value
        // under summaryKeys[column], or a blank when the key is missing.
        for (int column = 0; column < summaryHeaders.Length; column = checked(column + 1))
        {
            section = (Hashtable)HashtableReader.ppc(pageData, StringTable.GetString(148604));
            cellText = "";
            if (KeyChecker.ppa(section, ObjectToString.ovo(summaryKeys[column])))
            {
                cellText = ObjectToString.ovo(HashtableReader.ppc(section, ObjectToString.ovo(summaryKeys[column])));
            }

            if (column % 2 != 0)
            {
                writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
            }

            writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
            writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += cellWidth;
        }

        // The seventh-column cell derives its text from the key's part after the separator. Three
        // exact values are mapped to other strings from this method's tables, for example the
        // first summary heading's text becomes the third's. Anything else, or a key without the
        // separator, gives an empty cell.
        if (StringIndexOf.qgl(currentKey, StringTable.GetString(144115)) > -1)
        {
            string variant = "";
            if (SelfInstanceHolder115.qvn(currentKey, (char)ConstantProvider.ohc(109)) > -1)
            {
                variant = StringSplitter.qgj(currentKey, new char[] { (char)ConstantProvider.ohc(109) })[1];
                if (StringEquality.pmg(variant, StringTable.GetString(135280)))
                {
                    variant = StringTable.GetString(137012);
                }
                else if (StringEquality.pmg(variant, StringTable.GetString(137016)))
                {
                    variant = StringTable.GetString(151719);
                }
                else if (StringEquality.pmg(variant, StringTable.GetString(137012)))
                {
                    variant = StringTable.GetString(151669);
                }
                else
                {
                    variant = "";
                }
            }

            cellText = variant;
            writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
            writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
            writer.ebe(cellText, BoldFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += cellWidth;
        }

        CurrentY += rowHeight;
        left = MarginMath.sur(margins);
        cellText = StringTable.GetString(134853);
        writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left, CurrentY, nearFormat);
        left += unitWidth * ConstantProvider.ohe(11);
        for (int column = 0; column < summaryHeaders.Length; column = checked(column + 1))
        {
            section = (Hashtable)HashtableReader.ppc(pageData, StringTable.GetString(151661));
            cellText = "";
            if (KeyChecker.ppa(section, ObjectToString.ovo(summaryKeys[column])))
            {
                cellText = ObjectToString.ovo(HashtableReader.ppc(section, ObjectToString.ovo(summaryKeys[column])));
            }

            if (column % 2 != 0)
            {
                writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
            }

            writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
            writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += cellWidth;
        }

        CurrentY += rowHeight;
        left = MarginMath.sur(margins);
        cellText = StringTable.GetString(151625);
        writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left, CurrentY, nearFormat);
        left += unitWidth * ConstantProvider.ohe(11);
        for (int column = 0; column < summaryHeaders.Length; column = checked(column + 1))
        {
            section = (Hashtable)HashtableReader.ppc(pageData, StringTable.GetString(151604));
            cellText = "";
            if (KeyChecker.ppa(section, ObjectToString.ovo(summaryKeys[column])))
            {
                cellText = ObjectToString.ovo(HashtableReader.ppc(section, ObjectToString.ovo(summaryKeys[column])));
            }

            if (column % 2 != 0)
            {
                writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
            }

            writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
            writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += cellWidth;
        }

        CurrentY += rowHeight;
        left = MarginMath.sur(margins);
        cellText = StringTable.GetString(151582);
        writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left, CurrentY, nearFormat);
        left += unitWidth * ConstantProvider.ohe(11);
        for (int column = 0; column < summaryHeaders.Length; column = checked(column + 1))
        {
            section = (Hashtable)HashtableReader.ppc(pageData, StringTable.GetString(156516));
            cellText = "";
            if (KeyChecker.ppa(section, ObjectToString.ovo(summaryKeys[column])))
            {
                cellText = ObjectToString.ovo(HashtableReader.ppc(section, ObjectToString.ovo(summaryKeys[column])));
            }

            if (column % 2 != 0)
            {
                writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
            }

            writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
            writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += cellWidth;
        }

        CurrentY += rowHeight;
        left = MarginMath.sur(margins);
        cellText = StringTable.GetString(156500);
        writer.ebc(headerBrush, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebd(GridPen, left, CurrentY, unitWidth * ConstantProvider.ohe(11), rowHeight);
        writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left, CurrentY, nearFormat);
        left += unitWidth * ConstantProvider.ohe(11);
        for (int column = 0; column < summaryHeaders.Length; column = checked(column + 1))
        {
            section = (Hashtable)HashtableReader.ppc(pageData, StringTable.GetString(156470));
            cellText = "";
            if (KeyChecker.ppa(section, ObjectToString.ovo(summaryKeys[column])))
            {
                cellText = ObjectToString.ovo(HashtableReader.ppc(section, ObjectToString.ovo(summaryKeys[column])));
            }

            if (column % 2 != 0)
            {
                writer.ebc(shadeBrush, left, CurrentY, cellWidth, rowHeight);
            }

            writer.ebd(GridPen, left, CurrentY, cellWidth, rowHeight);
            writer.ebe(cellText, BodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CurrentY, centerFormat);
            left += cellWidth;
        }

        CurrentY += rowHeight;
        // Only during layout with export collection on. totalsByKey keeps the first totals seen
        // for each key, and the page's rows are exported under a fixed section and label, with the
        // key left empty so ExportRows uses currentKey.
        if (!ReportState.UseStoredPages && ReportState.CollectExportRows)
        {
            if (!KeyChecker.ppa(totalsByKey, currentKey))
            {
                HashtableWriter.qbp(totalsByKey, currentKey, HashtableCopier.qhj(currentTotals));
            }

            ExportRows(StringTable.GetString(156444), StringTable.GetString(156436), "");
        }
    }

    /// <summary>
    /// For each of the 25 ranges, emits one export row per non-empty cell of the seven named
    /// pageData sections across columns 1 to 3. When at least one cell was written, it adds a
    /// totals row. The input comes only from pageData, currentTotals and currentKey, so callers set
    /// those fields first.
    /// </summary>
    private void ExportRows(string section = "-1", string label = "-", string key = "")
    {
        string[] ranges = new string[]
        {
            StringTable.GetString(163750),
            StringTable.GetString(163739),
            StringTable.GetString(163728),
            StringTable.GetString(160731),
            StringTable.GetString(160088),
            StringTable.GetString(159792),
            StringTable.GetString(159780),
            StringTable.GetString(159760),
            StringTable.GetString(161748),
            StringTable.GetString(161730),
            StringTable.GetString(161692),
            StringTable.GetString(161662),
            StringTable.GetString(160928),
            StringTable.GetString(160909),
            StringTable.GetString(160877),
            StringTable.GetString(160854),
            StringTable.GetString(232350),
            StringTable.GetString(232338),
            StringTable.GetString(232318),
            StringTable.GetString(232294),
            StringTable.GetString(232278),
            StringTable.GetString(229697),
            StringTable.GetString(229685),
            StringTable.GetString(229667),
            StringTable.GetString(229620)
        };
        string[] sectionNames = new string[]
        {
            StringTable.GetString(156928),
            StringTable.GetString(156919),
            StringTable.GetString(163802),
            StringTable.GetString(163795),
            StringTable.GetString(163776),
            StringTable.GetString(163768),
            StringTable.GetString(163759)
        };
        // Category derivation: with a separator, the part before it is the base key and the part
        // after it is shifted one step along a fixed chain; an empty part becomes the chain's
        // first value, and unknown values stay as they are. Without a separator, one exact key
        // maps to the chain's first value and every other key to a fixed fallback.
        string category = "";
        string baseKey = "";
        string lower;
        string upper;
        string columnKey;
        string totalText;
        Hashtable sectionTable;
        Hashtable cells;
        if (StringEquality.pmg(key, ""))
        {
            key = currentKey;
        }

        string[] parts = StringSplitter.qgj(key, new char[] { (char)ConstantProvider.ohc(109) });
        if (parts.Length > 1)
        {
            baseKey = parts[0];
            category = parts[1];
            if (StringEquality.pmg(category, ""))
            {
                category = StringTable.GetString(229611);
            }
            else if (StringEquality.pmg(category, StringTable.GetString(229611)))
            {
                category = StringTable.GetString(229595);
            }
            else if (StringEquality.pmg(category, StringTable.GetString(229595)))
            {
                category = StringTable.GetString(229593);
            }
            else if (StringEquality.pmg(category, StringTable.GetString(229593)))
            {
                category = StringTable.GetString(229591);
            }
            else if (StringEquality.pmg(category, StringTable.GetString(229589)))
            {
                category = StringTable.GetString(229577);
            }
        }
        else
        {
            if (StringEquality.pmg(key, StringTable.GetString(229575)))
            {
                category = StringTable.GetString(229611);
            }
            else
            {
                category = StringTable.GetString(229572);
            }

            baseKey = key;
        }

        // Range bounds. The last range uses one fixed text for both bounds, and the second-last
        // uses a fixed pair. The others split on the separator, trim, parse and reformat each
        // side, so a range whose parts parse as 1 and 2 exports both bounds in the same fixed
        // format.
        for (int rangeIndex = 0; rangeIndex < ranges.Length; rangeIndex = checked(rangeIndex + 1))
        {
            if (rangeIndex == checked(ranges.Length - 1))
            {
                lower = StringTable.GetString(229527);
                upper = StringTable.GetString(229527);
            }
            else if (rangeIndex == checked(ranges.Length - 2))
            {
                lower = StringTable.GetString(229480);
                upper = StringTable.GetString(229458);
            }
            else
            {
                string[] bounds = StringSplitter.qgj(ranges[rangeIndex], new char[] { (char)ConstantProvider.ohc(109) });
                lower = NumberParser2.FormatFloat(NumberParser2.ParseFloat(StringTrimmer.pmy(bounds[0])), StringTable.GetString(229454));
                upper = NumberParser2.FormatFloat(NumberParser2.ParseFloat(StringTrimmer.pmy(bounds[1])), StringTable.GetString(229454));
            }

            // The same fixed string is the category fallback, the default total and one of the
            // blank values below. A range without an entry in currentTotals, or any range when
            // currentTotals is null, exports that string as its total.
            totalText = StringTable.GetString(229572);
            if (currentTotals != null)
            {
                if (KeyChecker.ppa(currentTotals, IntToString.pvz(ref rangeIndex)))
                {
                    totalText = ObjectToString.ovo(HashtableReader.ppc(currentTotals, IntToString.pvz(ref rangeIndex)));
                }
            }

            bool written = false;
            for (int column = 0; column < 3; column = checked(column + 1))
            {
                for (int sectionIndex = 0; sectionIndex < sectionNames.Length; sectionIndex = checked(sectionIndex + 1))
                {
                    int columnNumber = checked(column + 1);
                    // The exported column name is the section name with the column number
                    // appended, so the seven sections times three columns give up to 21 distinct
                    // names per range.
                    columnKey = StringAppender.ovq(sectionNames[sectionIndex], IntToString.pvz(ref columnNumber));
                    sectionTable = (Hashtable)HashtableReader.ppc(pageData, sectionNames[sectionIndex]);
                    if (sectionTable != null)
                    {
                        columnNumber = checked(column + 1);
                        cells = (Hashtable)HashtableReader.ppc(sectionTable, IntToString.pvz(ref columnNumber));
                        cellText = "";
                        // The last range reads a fixed key rather than the index, matching the
                        // last row of the printed table. Its value is exported even if it equals a
                        // blank value.
                        if (StringEquality.pmg(ranges[rangeIndex], StringTable.GetString(229620)))
                        {
                            if (KeyChecker.ppa(cells, StringTable.GetString(231403)))
                            {
                                cellText = ObjectToString.ovo(HashtableReader.ppc(cells, StringTable.GetString(231403)));
                            }
                        }
                        else
                        {
                            if (KeyChecker.ppa(cells, IntToString.pvz(ref rangeIndex)))
                            {
                                cellText = ObjectToString.ovo(HashtableReader.ppc(cells, IntToString.pvz(ref rangeIndex)));
                            }

                            if (StringEquality.pmg(cellText, StringTable.GetString(229572)) || StringEquality.pmg(cellText, StringTable.GetString(231370)))
                            {
                                cellText = "";
                            }
                        }

                        if (StringComparer2.pho(cellText, ""))
                        {
                            ReportState.ExportRows.AddRow(label, section, baseKey, lower, upper, category, columnKey, cellText);
                            written = true;
                        }
                    }
                }
            }

            // The totals row is written only for ranges that produced at least one cell row, so
            // empty ranges leave no trace in the export.
            if (written)
            {
                ReportState.ExportRows.AddRow(label, section, baseKey, lower, upper, category, StringTable.GetString(231344), totalText);
            }
        }
    }

    /// <summary>
    /// Exports every entry of every primary group as a page. Each entry's table becomes pageData,
    /// its totals come from totalsByKey, and the group key is passed as the section. Row order
    /// follows the hashtables' enumeration order, not the printed page order.
    /// </summary>
    private void ExportPrimaryGroups()
    {
        IEnumerator groups = EnumeratorFactory.qbz(EnumerableSource.qbx(primaryGroups));
        IDisposable disposable;
        try
        {
            while (EnumeratorMover.opj(groups))
            {
                string groupKey = (string)EnumeratorCurrent2.pei(groups);
                Hashtable entries = (Hashtable)HashtableReader.ppc(primaryGroups, groupKey);
                IEnumerator entryKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(entries));
                try
                {
                    while (EnumeratorMover.opj(entryKeys))
                    {
                        string entryKey = (string)EnumeratorCurrent2.pei(entryKeys);
                        pageData = (Hashtable)HashtableReader.ppc(entries, entryKey);
                        // Entry keys that contain the separator all share the totals stored under
                        // one fixed key. Other entry keys use their own totals, which are null for
                        // a key whose page was never laid out.
                        if (SelfInstanceHolder115.qvn(entryKey, (char)ConstantProvider.ohc(109)) != -1)
                        {
                            currentTotals = (Hashtable)HashtableReader.ppc(totalsByKey, StringTable.GetString(230451));
                        }
                        else
                        {
                            currentTotals = (Hashtable)HashtableReader.ppc(totalsByKey, entryKey);
                        }

                        ExportRows(groupKey, StringTable.GetString(236067), entryKey);
                    }
                }
                finally
                {
                    // The finally blocks dispose each enumerator that implements IDisposable, even
                    // when ExportRows throws partway through a group.
                    disposable = entryKeys as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
            }
        }
        finally
        {
            disposable = groups as IDisposable;
            if (disposable != null)
            {
                DisposeHelper.ont(disposable);
            }
        }
    }

    /// <summary>
    /// Mirrors ExportPrimaryGroups with the argument roles swapped. The group key is passed as the
    /// label and a fixed string as the section, and totals for separator keys come from a different
    /// fixed key.
    /// </summary>
    private void ExportSecondaryGroups()
    {
        IEnumerator groups = EnumeratorFactory.qbz(EnumerableSource.qbx(secondaryGroups));
        IDisposable disposable;
        try
        {
            while (EnumeratorMover.opj(groups))
            {
                string groupKey = (string)EnumeratorCurrent2.pei(groups);
                Hashtable entries = (Hashtable)HashtableReader.ppc(secondaryGroups, groupKey);
                IEnumerator entryKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(entries));
                try
                {
                    while (EnumeratorMover.opj(entryKeys))
                    {
                        string entryKey = (string)EnumeratorCurrent2.pei(entryKeys);
                        pageData = (Hashtable)HashtableReader.ppc(entries, entryKey);
                        if (SelfInstanceHolder115.qvn(entryKey, (char)ConstantProvider.ohc(109)) != -1)
                        {
                            currentTotals = (Hashtable)HashtableReader.ppc(totalsByKey, StringTable.GetString(236058));
                        }
                        else
                        {
                            currentTotals = (Hashtable)HashtableReader.ppc(totalsByKey, entryKey);
                        }

                        ExportRows(StringTable.GetString(236055), groupKey, entryKey);
                    }
                }
                finally
                {
                    disposable = entryKeys as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
            }
        }
        finally
        {
            disposable = groups as IDisposable;
            if (disposable != null)
            {
                DisposeHelper.ont(disposable);
            }
        }
    }

    /// <summary>
    /// Turns the second summary table into ratios of the first, then exports summaryTotals as a
    /// single page with no totals column values. The result is written back into summaryTotals, so
    /// a second call would divide the already scaled values again.
    /// </summary>
    private void ExportSummary()
    {
        Hashtable baseValues;
        Hashtable shareValues;
        double baseValue;
        double shareValue;
        Hashtable baseTable = (Hashtable)HashtableReader.ppc(summaryTotals, StringTable.GetString(236043));
        Hashtable shareTable = (Hashtable)HashtableReader.ppc(summaryTotals, StringTable.GetString(235714));
        IEnumerator groups = EnumeratorFactory.qbz(EnumerableSource.qbx(baseTable));
        IDisposable disposable;
        try
        {
            while (EnumeratorMover.opj(groups))
            {
                string groupKey = (string)EnumeratorCurrent2.pei(groups);
                baseValues = (Hashtable)HashtableReader.ppc(baseTable, groupKey);
                shareValues = (Hashtable)HashtableReader.ppc(shareTable, groupKey);
                IEnumerator valueKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(baseValues));
                try
                {
                    while (EnumeratorMover.opj(valueKeys))
                    {
                        string valueKey = (string)EnumeratorCurrent2.pei(valueKeys);
                        baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseValues, valueKey)));
                        shareValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareValues, valueKey)));
                        // Share over base, times ConstantProvider.ohf(6): a share of 30 against a
                        // base of 120 gives 0.25 times that constant. A value key found in the
                        // base table is looked up in the share table under the same group and key.
                        shareValue = shareValue / baseValue * ConstantProvider.ohf(6);
                        HashtableWriter2.pfw(shareValues, valueKey, SelfInstanceHolder020.qof(ref shareValue));
                    }
                }
                finally
                {
                    disposable = valueKeys as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
            }
        }
        finally
        {
            disposable = groups as IDisposable;
            if (disposable != null)
            {
                DisposeHelper.ont(disposable);
            }
        }

        // From here pageData no longer holds the last page's table. With currentTotals null, every
        // totals row ExportRows writes carries its fixed fallback text.
        pageData = summaryTotals;
        currentTotals = null;
        ExportRows(StringTable.GetString(235708), StringTable.GetString(235705), StringTable.GetString(235703));
    }

    /// <summary>
    /// Adds amount to key and to one grand-total key, then to one of two bucket keys depending on
    /// whether CultureTags.IsKnownAlias accepts the key. The three reserved keys are rejected, so
    /// the totals cannot be added into themselves. Starting from an empty table, a non-alias key
    /// with 5 and then 3 leaves 8 under the key, under the grand total and under its bucket.
    /// </summary>
    private void AddToTotals(ref Hashtable totals, string key, double amount)
    {
        double value = ConstantProvider.ohf(0);
        if (StringEquality.pmg(key, StringTable.GetString(316574)) || StringEquality.pmg(key, StringTable.GetString(316557)) || StringEquality.pmg(key, StringTable.GetString(316530)))
        {
            return;
        }

        // Values are stored in the form SelfInstanceHolder020.qof returns, and parsed back with
        // ParseDouble on the next add, so each running sum goes through that conversion every
        // time.
        if (KeyChecker.ppa(totals, key))
        {
            value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, key)));
            value += amount;
            HashtableWriter2.pfw(totals, key, SelfInstanceHolder020.qof(ref value));
        }
        else
        {
            HashtableWriter.qbp(totals, key, SelfInstanceHolder020.qof(ref amount));
        }

        if (KeyChecker.ppa(totals, StringTable.GetString(316574)))
        {
            value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, StringTable.GetString(316574))));
            value += amount;
            HashtableWriter2.pfw(totals, StringTable.GetString(316574), SelfInstanceHolder020.qof(ref value));
        }
        else
        {
            HashtableWriter.qbp(totals, StringTable.GetString(316574), SelfInstanceHolder020.qof(ref amount));
        }

        if (!CultureTags.IsKnownAlias(key))
        {
            if (KeyChecker.ppa(totals, StringTable.GetString(321262)))
            {
                value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, StringTable.GetString(321262))));
                value += amount;
                HashtableWriter2.pfw(totals, StringTable.GetString(321262), SelfInstanceHolder020.qof(ref value));
                return;
            }

            HashtableWriter.qbp(totals, StringTable.GetString(321262), SelfInstanceHolder020.qof(ref amount));
            return;
        }

        if (KeyChecker.ppa(totals, StringTable.GetString(316530)))
        {
            value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, StringTable.GetString(316530))));
            value += amount;
            HashtableWriter2.pfw(totals, StringTable.GetString(316530), SelfInstanceHolder020.qof(ref value));
            return;
        }

        HashtableWriter.qbp(totals, StringTable.GetString(316530), SelfInstanceHolder020.qof(ref amount));
    }

    /// <summary>
    /// Single-key version of AddToTotals. It creates the key with the amount, or adds the amount to
    /// the parsed existing value; no grand total or bucket is touched.
    /// </summary>
    private void AddValue(ref Hashtable totals, string key, double amount)
    {
        double value = ConstantProvider.ohf(0);
        if (KeyChecker.ppa(totals, key))
        {
            value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, key)));
            value += amount;
            HashtableWriter2.pfw(totals, key, SelfInstanceHolder020.qof(ref value));
            return;
        }

        HashtableWriter.qbp(totals, key, SelfInstanceHolder020.qof(ref amount));
    }

    /// <summary>
    /// Scans the rows stored under groupKey, keeps those matching itemKey and category that pass a
    /// threshold and a status test, sums their amounts from element 5 onward, lets the calculator
    /// and CultureTags adjust the sum, and adds the result to totals under category. It returns at
    /// once when the group is missing or mode is not the one accepted value.
    /// </summary>
    private void CollectRows(Hashtable groups, ref Hashtable totals, string groupKey, string itemKey, string mode, string account, string setting, string reference, string region, string period, double baseAmount, string category, string filter, string expectedStatus, float scale)
    {
        ArrayList orders = ListFactory2.qcv();
        Hashtable order = null;
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        string rowValue = "";
        double extra = ConstantProvider.ohf(0);
        StatusResolver resolver = new StatusResolver();
        ScenarioCalculator calculator = new ScenarioCalculator();
        CultureTags tags = new CultureTags();
        tags.Context = ReportState;
        tags.Helper = DataLoader;
        ArrayList rows = null;
        ArrayList row;
        string rowType = "";
        string filterText;
        string categoryLabel = "";
        string priceClass;
        string flags;
        string status = "";
        double amount;
        if (!KeyChecker.ppa(groups, groupKey))
        {
            return;
        }

        if (!StringEquality.pmg(mode, StringTable.GetString(321126)))
        {
            return;
        }

        rows = (ArrayList)HashtableReader.ppc(groups, groupKey);
        for (int rowIndex = 0; rowIndex < ListCounter.qdr(rows); rowIndex = checked(rowIndex + 1))
        {
            row = (ArrayList)ListAccess.qdb(rows, rowIndex);
            // Rows with four elements or fewer are skipped. Element 0 is checked against itemKey,
            // element 2 against category, element 3 is the value, element 4 the type, and elements
            // 5 onward are amounts.
            if (ListCounter.qdr(row) > 4)
            {
                // Work continues only when StringComparer2.pho reports no difference between
                // category and element 2, and between itemKey and element 0.
                if (!StringComparer2.pho(category, ObjectToString.ovo(ListAccess.qdb(row, 2))))
                {
                    if (!StringComparer2.pho(itemKey, ObjectToString.ovo(ListAccess.qdb(row, 0))))
                    {
                        rowType = ObjectToString.ovo(ListAccess.qdb(row, 4));
                        rowValue = ObjectToString.ovo(ListAccess.qdb(row, 3));
                        NumberParser2.ParseDouble(rowValue);
                        // When the setting and the report mode both match fixed values, only
                        // AlternateThresholds applies. If it has no entry for the category, the
                        // row passes with no threshold check at all, because the regular
                        // Thresholds branch is not reached.
                        bool useMinimum = StringEquality.pmg(ConfigReader.qhb(ReportState.Settings, setting), StringTable.GetString(321122));
                        if (useMinimum && StringEquality.pmg(ReportState.ReportMode, StringTable.GetString(321120)))
                        {
                            if (KeyChecker.ppa(ReportState.AlternateThresholds, CultureTags.NormalizeCulture(category)))
                            {
                                string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportState.AlternateThresholds, CultureTags.NormalizeCulture(category)), StringTable.GetString(321117)));
                                if (NumberParser2.ParseFloat(rowValue) < NumberParser2.ParseFloat(limit))
                                {
                                    continue;
                                }
                            }
                        }
                        else if (KeyChecker.ppa(ReportState.Thresholds, CultureTags.NormalizeCulture(category)))
                        {
                            string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportState.Thresholds, CultureTags.NormalizeCulture(category)), StringTable.GetString(321117)));
                            if (NumberParser2.ParseFloat(rowValue) < NumberParser2.ParseFloat(limit))
                            {
                                continue;
                            }
                        }

                        // A mapped group-item pair collapses rowType to one of two values. Both
                        // values are excluded by the type test before AddToTotals, so rows of
                        // mapped pairs never reach the totals.
                        string groupItemKey = StringJoiner.ConcatThree(groupKey, StringTable.GetString(324350), itemKey);
                        if (KeyChecker.ppa(ReportState.MappedKeys, groupItemKey))
                        {
                            if (StringEquality.pmg(rowType, StringTable.GetString(324341)) || StringEquality.pmg(rowType, StringTable.GetString(324329)) || StringEquality.pmg(rowType, StringTable.GetString(324327)) || StringEquality.pmg(rowType, StringTable.GetString(324325)))
                            {
                                rowType = StringTable.GetString(324325);
                            }
                            else
                            {
                                rowType = StringTable.GetString(324297);
                            }
                        }

                        priceClass = StringTable.GetString(324191);
                        if (StringEquality.pmg(rowType, StringTable.GetString(324341)) || StringEquality.pmg(rowType, StringTable.GetString(324329)) || StringEquality.pmg(rowType, StringTable.GetString(324327)))
                        {
                            priceClass = StringTable.GetString(265513);
                        }

                        flags = "";
                        status = "";
                        categoryLabel = "";
                        filterText = FormatJoiner.phc(StringTable.GetString(265511), groupKey, StringTable.GetString(265496), itemKey);
                        // Only the first order found is used. It sets up to four flags from
                        // non-blank fields and supplies the category label and status. When the
                        // load fails, status stays empty and is compared to expectedStatus as
                        // such.
                        if (DataLoader.LoadOrders(ref orders, filterText, "", false))
                        {
                            order = (Hashtable)ListAccess.qdb(orders, 0);
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(265476)))), ""))
                            {
                                flags = StringAppender.ovq(flags, StringTable.GetString(265470));
                            }

                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(265467)))), ""))
                            {
                                flags = StringAppender.ovq(flags, StringTable.GetString(265461));
                            }

                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(265448)))), ""))
                            {
                                flags = StringAppender.ovq(flags, StringTable.GetString(265434));
                            }

                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(265431)))), ""))
                            {
                                flags = StringAppender.ovq(flags, StringTable.GetString(265425));
                            }

                            categoryLabel = CultureTags.GetCategoryLabel(category, rowType, region, ReportState.Culture);
                            status = resolver.ResolveStatus(order, region, ReportState, categoryLabel);
                        }

                        // The rest of the row is handled only when pho reports no difference
                        // between status and expectedStatus. For one normalized category, the
                        // order is loaded again and the filter rules below can skip the row.
                        if (!StringComparer2.pho(status, expectedStatus))
                        {
                            if (StringEquality.pmg(CultureTags.NormalizeCulture(category), StringTable.GetString(265419)))
                            {
                                filterText = FormatJoiner.phc(StringTable.GetString(265511), groupKey, StringTable.GetString(265496), itemKey);
                                if (DataLoader.LoadOrders(ref orders, filterText, "", false))
                                {
                                    order = (Hashtable)ListAccess.qdb(orders, 0);
                                }

                                if (StringEquality.pmg(CultureTags.NormalizeCulture(category), StringTable.GetString(265419)))
                                {
                                    // With an empty filter, the row is skipped when pho reports
                                    // the order field non-empty, or when rowType is none of four
                                    // fixed types.
                                    if (StringEquality.pmg(filter, ""))
                                    {
                                        if (StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(265467))), ""))
                                        {
                                            continue;
                                        }

                                        if (StringComparer2.pho(rowType, StringTable.GetString(265416)) && StringComparer2.pho(rowType, StringTable.GetString(262219)) && StringComparer2.pho(rowType, StringTable.GetString(271074)) && StringComparer2.pho(rowType, StringTable.GetString(271052)))
                                        {
                                            continue;
                                        }
                                    }
                                }

                                if (StringEquality.pmg(CultureTags.NormalizeCulture(category), StringTable.GetString(265419)))
                                {
                                    // A filter that is neither empty nor the fixed price-class
                                    // value must match the order field, as tested by pho, or the
                                    // row is skipped.
                                    if (StringComparer2.pho(filter, StringTable.GetString(265513)) && StringComparer2.pho(filter, ""))
                                    {
                                        if (StringComparer2.pho(filter, ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(265467)))))
                                        {
                                            continue;
                                        }
                                    }
                                }

                                if (StringEquality.pmg(CultureTags.NormalizeCulture(category), StringTable.GetString(265419)))
                                {
                                    // The fixed price-class filter keeps only the three priced row
                                    // types, and skips the row when pho reports the order field
                                    // non-empty.
                                    if (StringEquality.pmg(filter, StringTable.GetString(265513)))
                                    {
                                        if (StringComparer2.pho(rowType, StringTable.GetString(324341)) && StringComparer2.pho(rowType, StringTable.GetString(324329)) && StringComparer2.pho(rowType, StringTable.GetString(324327)))
                                        {
                                            continue;
                                        }

                                        if (StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(265467))), ""))
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }

                            amount = ConstantProvider.ohf(0);
                            // The amount is the sum of elements 5 to the end, so elements "2", "3"
                            // and "4.5" give 9.5. A row of exactly five elements sums to zero.
                            for (int valueIndex = 5; valueIndex < ListCounter.qdr(row); valueIndex = checked(valueIndex + 1))
                            {
                                amount += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(row, valueIndex)));
                            }

                            if (StringComparer2.pho(rowType, StringTable.GetString(324325)) && StringComparer2.pho(rowType, StringTable.GetString(324297)))
                            {
                                // For layout types 1 and 2, the sum is replaced by one entry of
                                // the calculator's breakdown. firstRow is true only when rowFlag
                                // is 1, and extra is passed as zero.
                                if (ReportState.LayoutType == 1 || ReportState.LayoutType == 2)
                                {
                                    bool firstRow = false;
                                    if (rowFlag == 1)
                                    {
                                        firstRow = true;
                                    }

                                    CacheClearer.qgf(breakdown);
                                    breakdown = calculator.BuildPrimaryBreakdown(ReportState, firstRow, amount, baseAmount, extra, category, account, status, reference, setting, flags, categoryLabel, priceClass, rowValue, rowType, scale);
                                    amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(271046));
                                }

                                // The amount finally added is the fixed-key value of the entry
                                // CultureTags.BuildEntry returns, and AddToTotals files it under
                                // category along with the grand-total and bucket keys.
                                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(tags.BuildEntry(groupKey, account, region, itemKey, category, rowType, rowValue, period, baseAmount, amount, false, scale), StringTable.GetString(271037))));
                                AddToTotals(ref totals, category, amount);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Forwards the page event to PrintPage unchanged, keeping the by-reference args.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    /// <summary>
    /// True from the end of a pass until page 1 of the next stored pass resets it.
    /// </summary>
    internal bool IsComplete => IsFinished;
    /// <summary>
    /// Where the last drawing left the vertical cursor. It is reset at the start of each PrintPage
    /// call.
    /// </summary>
    internal float Position => CurrentY;

    /// <summary>
    /// No source survives. PrintPage calls it once per page key, after resetting the group state, and
    /// DrawSummaryTable then stores currentTotals into pageData; it starts the key's totals empty.
    /// CollectRows and AddValue, which nothing calls, are the accumulators it would have run.
    /// </summary>
    private void gvy(string key) => currentTotals = HashtableFactory.qer();
}
