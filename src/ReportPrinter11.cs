/*
 * Prints a multi-page report, one page for each call from a PrintPageEventArgs print handler. On
 * its first call RenderPage collects the distinct values of one record field into sectionKeys. For
 * each section, BuildGroupMap fills groupMap with named groups of item codes. Each unprinted item
 * then gets a page: BuildSectionData fills pageData and columnKeys, DrawHeader draws the header
 * block and DrawSummaryTable draws the grid. Progress lives in fields between calls, and each
 * numbered page's pageData is kept in RowIndex, so a run with ReportState.UseStoredPages redraws
 * those pages without reloading data. AddToBucket and AddValue keep running sums stored as strings
 * inside Hashtables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter11
{
    /// <summary>
    /// The constructor does not set the three fonts. RenderPage and DrawHeader measure and draw
    /// with PrimaryFont, DrawSummaryTable draws with TertiaryFont, and header column names use
    /// SecondaryFont.
    /// </summary>
    internal Font PrimaryFont;
    internal Font SecondaryFont;
    internal Font TertiaryFont;
    /// <summary>
    /// Holds the distinct values of one record field, collected and sorted on the first RenderPage
    /// call while the list is empty. RowCursor indexes into it. Reaching its Count ends the report.
    /// </summary>
    private List<string> sectionKeys;
    /// <summary>
    /// Groups of groupMap that have had at least one item printed in the current pass over the
    /// section. When its count equals groupMap's count, every group has been reached and the
    /// section pass can finish.
    /// </summary>
    private List<string> visitedGroups;
    /// <summary>
    /// Groups whose items have all been printed. The group loop skips them on later pages. It is
    /// cleared whenever the section or subgroup pass changes.
    /// </summary>
    private List<string> completedGroups;
    /// <summary>
    /// Items of the group currently being printed that already have a page. Its count is compared
    /// with the group's item count to tell when the group is finished, and it is cleared when a
    /// group completes.
    /// </summary>
    private List<string> printedItems;
    /// <summary>
    /// Maps each group name to an OrderedDictionary of item codes for currentSection. An empty map
    /// makes RenderPage call BuildGroupMap again, so clearing it forces a rebuild for the next
    /// section or subgroup pass.
    /// </summary>
    private OrderedDictionary groupMap;
    /// <summary>
    /// Holds everything one page needs to be drawn again: header values, the column list and
    /// per-bucket shares. BuildSectionData clears it for each page, the Draw methods add header
    /// entries, and RenderPage stores it in RowIndex.
    /// </summary>
    private Hashtable pageData;
    /// <summary>
    /// Scratch slot reused by the row loops in RenderPage and BuildSectionData. Its value after a
    /// call is just the last row visited.
    /// </summary>
    private Hashtable currentRecord;
    /// <summary>
    /// First row returned by DataStore.LoadHistory for the order being processed. Unit type, weight
    /// and density are read from it.
    /// </summary>
    private Hashtable detailRecord;
    private Hashtable spareRecord;
    /// <summary>
    /// Column names of the summary table, in order. BuildSectionData rebuilds it for each page with
    /// two fixed keys first. DrawSummaryTable saves it into pageData, or restores it from pageData
    /// when replaying.
    /// </summary>
    private ArrayList columnKeys;
    /// <summary>
    /// Keys of ReportState.GroupTotals for the current section. RenderPage uses its count to decide
    /// whether another subgroup pass is needed before the section advances.
    /// </summary>
    private ArrayList subGroupKeys;
    /// <summary>
    /// Same names as subGroupKeys. Entry subGroupIndex - 1 names the subgroup that the current pass
    /// and its header total refer to.
    /// </summary>
    private ArrayList subGroupNames;
    /// <summary>
    /// Item codes met while building the current page's data. It is cleared at the start of every
    /// section iteration in RenderPage.
    /// </summary>
    private SortedDictionary<string, string> categoryFlags;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedGroups;
    /// <summary>
    /// Keyed by the 1-based ItemIndex, each entry holds a page's data recorded during a normal run.
    /// Replay reads entries 1..Count in order, so the keys have to stay contiguous from 1.
    /// </summary>
    internal Dictionary<int, Hashtable> RowIndex;
    /// <summary>
    /// Sum of the primary and secondary record counts found by BuildSectionData. DrawHeader prints
    /// it.
    /// </summary>
    private int recordCount;
    /// <summary>
    /// Sum of itemTotal over the section's item codes for the current pass. It is shown in the
    /// subgroup header cell and is the divisor that turns bucket sums into shares.
    /// </summary>
    private float groupTotal;
    /// <summary>
    /// Zero means the whole-section pass, which sums every subgroup. A value n &gt; 0 selects
    /// subgroup subGroupNames[n - 1], and the per-item totals then come only from that subgroup.
    /// </summary>
    private int subGroupIndex;
    private string currentItem;
    private string currentGroup;
    private string currentSubGroup;
    private string formattedTotal;
    private bool isNewSection;
    /// <summary>
    /// Set once every group has been visited and the last one is finished, when there is at most
    /// one subgroup. Together with the subgroup count it lets RenderPage advance RowCursor to the
    /// next section.
    /// </summary>
    private bool sectionDone;
    /// <summary>
    /// Marks that another subgroup pass over the same section is due. RenderPage then clears the
    /// per-section lists and groupMap but keeps RowCursor.
    /// </summary>
    private bool subGroupsPending;
    /// <summary>
    /// Set true when the last section or the last stored page has been printed. It is reset to
    /// false on the first page of a replay.
    /// </summary>
    internal bool ReportFinished;
    /// <summary>
    /// Copied from ReportState.UseStoredPages on each RenderPage call. In DrawHeader it chooses
    /// between writing values into pageData and reading them back.
    /// </summary>
    private bool isReprint;
    private string cellText;
    private string currentSection;
    private float leftMargin;
    /// <summary>
    /// Vertical drawing position on the current page. It is reset at the start of RenderPage, and
    /// DrawHeader, the title printer and DrawSummaryTable each move it down as they draw.
    /// </summary>
    internal float YPosition;
    private float rowHeight;
    private float labelWidth1;
    private float labelWidth2;
    private float labelWidth3;
    private float labelWidth4;
    private float headerHeight;
    private float tableTop;
    private float pageTop;
    /// <summary>
    /// Index of the section being printed in sectionKeys. It advances only when a section's last
    /// pass finishes or the section has no groups, and goes back to 0 when the report ends.
    /// </summary>
    internal int RowCursor;
    internal int MaxColumns;
    /// <summary>
    /// 1-based number of the page just printed. It keys RowIndex, is raised in step with
    /// ReportState.PageCounter, and is reset to 0 at the end of the report.
    /// </summary>
    internal int ItemIndex;
    /// <summary>
    /// Starts true. RenderPage sets it false before each section iteration and true after a page is
    /// drawn, then uses it to decide whether to end the call after calling PageAdvancer.
    /// </summary>
    private bool pageStarted;
    internal Pen BorderPen;
    internal Pen GridPen;
    internal Pen AccentPen;
    internal Color BackgroundColor;
    /// <summary>
    /// Source of the settings and lookup tables (GroupTotals, GroupMembers, ItemLines, key lists,
    /// thresholds, modes) that the data-building and drawing methods read.
    /// </summary>
    internal ReportModel ReportState;
    /// <summary>
    /// Row loader behind every query made by this class. Its Load and Fill methods return false
    /// when nothing could be loaded.
    /// </summary>
    internal RecordLoader DataStore;
    /// <summary>
    /// headerBrush fills the first label cell of each header row, the column header cells and the
    /// label column of the summary rows. shadeBrush fills the other header labels and the bucket
    /// rows above the label threshold.
    /// </summary>
    private SolidBrush headerBrush;
    private SolidBrush shadeBrush;

    /// <summary>
    /// Creates every collection empty through the factory helpers and sets the string fields to "".
    /// isNewSection and pageStarted start as true, and MaxColumns starts at 8.
    /// </summary>
    internal ReportPrinter11()
    {
        sectionKeys = ListFactory3.qdf();
        visitedGroups = ListFactory3.qdf();
        completedGroups = ListFactory3.qdf();
        printedItems = ListFactory3.qdf();
        groupMap = SelfInstanceHolder193.rbo();
        pageData = HashtableFactory.qer();
        currentRecord = HashtableFactory.qer();
        detailRecord = HashtableFactory.qer();
        spareRecord = HashtableFactory.qer();
        columnKeys = ListFactory2.qcv();
        subGroupKeys = ListFactory2.qcv();
        subGroupNames = ListFactory2.qcv();
        categoryFlags = SortedDictionaryFactory2.svv();
        nestedGroups = NestedDictionaryFactory.qfz();
        RowIndex = SelfInstanceHolder540.scj();
        currentItem = "";
        currentGroup = "";
        currentSubGroup = "";
        formattedTotal = "";
        isNewSection = true;
        MaxColumns = 8;
        pageStarted = true;
        BackgroundColor = SelfInstanceHolder471.rxb();
        headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Prints one page per call and carries its progress across calls in fields (RowCursor,
    /// ItemIndex, the visited, completed and printed lists, subGroupIndex), so the order of those
    /// updates decides what the next page shows. When ReportState.UseStoredPages is set, no data is rebuilt;
    /// cached pages in RowIndex are replayed in ItemIndex order.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs e)
    {
        SizeF textSize;
        ArrayList records;
        Rectangle bounds = MarginCalculator.sub(e);
        SelfInstanceHolder516.san(ref bounds);
        records = ListFactory2.qcv();
        // Four label widths are measured again on every page with the page's Graphics and
        // PrimaryFont, so the values follow the printer's current resolution.
        textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(232951), PrimaryFont);
        labelWidth1 = SizeReader.sje(ref textSize);
        textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(232921), PrimaryFont);
        labelWidth2 = SizeReader.sje(ref textSize);
        textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(236052), PrimaryFont);
        labelWidth3 = SizeReader.sje(ref textSize);
        textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(236065), PrimaryFont);
        labelWidth4 = SizeReader.sje(ref textSize);
        // YPosition is reset from the margin bounds at the start of each page, so drawing never
        // carries on from where the previous page stopped.
        bounds = MarginCalculator.sub(e);
        YPosition = HeightCalculator.sni(ref bounds);

        // Sections load only while sectionKeys is empty. This method never clears it, so after the
        // first call later pages and later runs reuse the same list.
        if (ListCounter2.qel(sectionKeys) == 0)
        {
            // If the load fails, a message box is shown, PageEndMarker is called for e, and
            // nothing is drawn on this page.
            if (!DataStore.LoadItems(ref records, "", ""))
            {
                MessageDisplay.qef(StringTable.GetString(246586), StringTable.GetString(253030), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(e, true);
                return;
            }
            for (int index = 0; index < ListCounter.qdr(records); index++)
            {
                currentRecord = (Hashtable)ListAccess.qdb(records, index);
                // Records without the section field are ignored and repeated values are added
                // once. For example, values B, A, B give the list A, B after the sort on the next
                // step.
                if (KeyChecker.ppa(currentRecord, StringTable.GetString(234292)))
                {
                    if (!ListContains.qdl(sectionKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(234292)))))
                    {
                        ListAdder.qdh(sectionKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(234292))));
                    }
                }
            }
            ListSorter2.szl(sectionKeys);
        }

        // isReprint is taken from ReportState.UseStoredPages once per page. DrawHeader reads this field, so
        // it has to be set before any drawing starts.
        isReprint = ReportState.UseStoredPages;
        // Normal path: sections and their groups are walked from the saved progress, and one page
        // is drawn at most before the method returns.
        if (!isReprint)
        {
            // Each iteration either skips a section that has no groups, or draws one page and
            // breaks. A single call can therefore pass over several empty sections before it draws
            // anything.
            while (RowCursor < ListCounter2.qel(sectionKeys))
            {
                currentSection = ObjectToString.ovo(ListIndexer.qep(sectionKeys, RowCursor));
                // groupMap is built lazily. It survives across pages until a section or subgroup
                // reset clears it, so BuildGroupMap runs once per pass, not once per page.
                if (SelfInstanceHolder195.rbs(groupMap) == 0)
                {
                    BuildGroupMap(currentSection);
                }
                // If the map is still empty after building, the section has nothing to print.
                // RowCursor moves on and every per-section counter and list is reset, then the
                // loop continues to the next section.
                if (SelfInstanceHolder195.rbs(groupMap) == 0)
                {
                    RowCursor = checked(RowCursor + 1);
                    subGroupIndex = 0;
                    ListClearer.qet(subGroupKeys);
                    isNewSection = true;
                    sectionDone = false;
                    GroupHelper.qgh(printedItems);
                    GroupHelper.qgh(visitedGroups);
                    GroupHelper.qgh(completedGroups);
                    continue;
                }

                // These resets happen on each section iteration. Setting pageStarted false here
                // means only a page drawn in this iteration can trigger the break at the end.
                SortedClearer.svz(categoryFlags);
                recordCount = 0;
                pageStarted = false;
                // Groups are walked in insertion order, which is the order BuildGroupMap created
                // them in.
                IEnumerator groups = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(groupMap));
                try
                {
                    while (EnumeratorMover.opj(groups))
                    {
                        string group = (string)EnumeratorCurrent2.pei(groups);
                        // currentGroup is set before the completed check. BuildSectionData and
                        // DrawHeader read it to choose the order field and the title text.
                        currentGroup = group;
                        if (ListContains.qdl(completedGroups, group))
                        {
                            continue;
                        }
                        OrderedDictionary items = (OrderedDictionary)SelfInstanceHolder203.rci(groupMap, group);
                        // A group is finished once it has been visited and printedItems holds as
                        // many entries as it has items. For example, a group of 3 items is
                        // finished after three pages, when printedItems reaches 3.
                        if (ListContains.qdl(visitedGroups, group) && SelfInstanceHolder195.rbs(items) == ListCounter2.qel(printedItems))
                        {
                            // Only the last unfinished group, checked once every group has been
                            // visited, decides how the section pass ends. With more than one
                            // subgroup, subGroupIndex steps through 1..Count and the loop breaks
                            // once it exceeds Count. With exactly one subgroup, or none,
                            // sectionDone is set.
                            if (ListCounter2.qel(visitedGroups) == SelfInstanceHolder195.rbs(groupMap))
                            {
                                if (ListCounter.qdr(subGroupKeys) > 1 && subGroupIndex < checked(ListCounter.qdr(subGroupKeys) + 1))
                                {
                                    subGroupIndex = checked(subGroupIndex + 1);
                                    subGroupsPending = true;
                                    if (subGroupIndex > ListCounter.qdr(subGroupKeys))
                                    {
                                        subGroupsPending = false;
                                        break;
                                    }
                                }
                                else if (ListCounter.qdr(subGroupKeys) == 1)
                                {
                                    subGroupIndex = checked(subGroupIndex + 1);
                                    subGroupsPending = true;
                                    sectionDone = true;
                                }
                                else
                                {
                                    sectionDone = true;
                                }
                            }
                            // The finished group's printed list is cleared for the next group, and
                            // the group is recorded as completed so later pages skip it.
                            GroupHelper.qgh(printedItems);
                            ListAdder.qdh(completedGroups, group);
                            continue;
                        }

                        // A group counts as visited when the loop first reaches it unfinished,
                        // before any of its items is printed.
                        if (!ListContains.qdl(visitedGroups, group))
                        {
                            ListAdder.qdh(visitedGroups, group);
                        }
                        bool pageFull = false;
                        IEnumerator entries = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(items));
                        try
                        {
                            // Only the first item not yet in printedItems is drawn; the break at
                            // the end of the body stops the loop after one item, giving one item
                            // per page.
                            while (EnumeratorMover.opj(entries))
                            {
                                string item = (string)EnumeratorCurrent2.pei(entries);
                                if (ListContains.qdl(printedItems, item))
                                {
                                    continue;
                                }
                                currentItem = item;
                                // The item is marked printed before its data is built. It is not
                                // offered again on a later page even if this page's drawing stops
                                // part way.
                                ListAdder.qdh(printedItems, item);
                                // BuildSectionData clears and refills pageData and columnKeys for
                                // currentSection and currentItem. DrawHeader and DrawSummaryTable
                                // then read both.
                                BuildSectionData(currentSection);
                                isNewSection = false;
                                // pageFull is set when the sorted table stored in pageData under
                                // this key has no entries. It ends the group loop after this page
                                // is drawn.
                                if (bqp.taz((SortedDictionary<int, Hashtable>)HashtableReader.ppc(pageData, StringTable.GetString(253024))) == 0)
                                {
                                    pageFull = true;
                                }
                                DrawHeader(e);
                                pageStarted = true;
                                // The summary table is drawn only while PageHasMore reports false
                                // for e at this point.
                                if (!PageHasMore.suh(e))
                                {
                                    DrawSummaryTable(e);
                                }
                                // Pages for three particular groups are drawn but not numbered.
                                // ItemIndex and PageCounter stay the same, and the next condition
                                // keeps them out of RowIndex, so a replay does not show them.
                                if (StringComparer2.pho(currentGroup, StringTable.GetString(253015))
                                    && StringComparer2.pho(currentGroup, StringTable.GetString(253002))
                                    && StringComparer2.pho(currentGroup, StringTable.GetString(252990)))
                                {
                                    ItemIndex = checked(ItemIndex + 1);
                                    ReportState.PageCounter = checked(ReportState.PageCounter + 1);
                                }
                                // A page is stored only when its number is not yet in RowIndex, so
                                // the first page printed under a given ItemIndex is the one kept.
                                if (!bpf.syf(RowIndex, ItemIndex)
                                    && StringComparer2.pho(currentGroup, StringTable.GetString(253015))
                                    && StringComparer2.pho(currentGroup, StringTable.GetString(253002))
                                    && StringComparer2.pho(currentGroup, StringTable.GetString(252990)))
                                {
                                    DictionaryPut.suj(RowIndex, ItemIndex, HashtableCopier.qhj(pageData));
                                }
                                break;
                            }
                        }
                        finally
                        {
                            // Same disposal that a foreach loop performs on an enumerator that
                            // implements IDisposable.
                            IDisposable disposable = (object)entries as IDisposable;
                            if (disposable != null)
                            {
                                DisposeHelper.ont(disposable);
                            }
                        }
                        if (pageFull)
                        {
                            break;
                        }
                        // Once a page has been drawn, PageAdvancer is called with true and the
                        // group loop ends, so the rest of the groups wait for the next call.
                        if (pageStarted)
                        {
                            PageAdvancer.sul(e, true);
                            break;
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = (object)groups as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }

                // The section advances when it has exactly one subgroup, or when the subgroup
                // count equals subGroupIndex - 1, and sectionDone is set. All per-section
                // progress, including groupMap, is cleared so the next section starts clean.
                if ((ListCounter.qdr(subGroupKeys) == 1 || ListCounter.qdr(subGroupKeys) == checked(subGroupIndex - 1)) && sectionDone)
                {
                    RowCursor = checked(RowCursor + 1);
                    subGroupIndex = 0;
                    ListClearer.qet(subGroupKeys);
                    isNewSection = true;
                    sectionDone = false;
                    subGroupsPending = false;
                    GroupHelper.qgh(printedItems);
                    GroupHelper.qgh(visitedGroups);
                    DictClearer.suf(groupMap);
                    GroupHelper.qgh(completedGroups);
                }
                else if (subGroupsPending)
                {
                    isNewSection = true;
                    subGroupsPending = false;
                    GroupHelper.qgh(printedItems);
                    GroupHelper.qgh(visitedGroups);
                    DictClearer.suf(groupMap);
                    GroupHelper.qgh(completedGroups);
                }
                // After a page is drawn the section loop stops too, which keeps each RenderPage
                // call to one page.
                if (pageStarted)
                {
                    PageAdvancer.sul(e, true);
                    break;
                }
            }

            // All sections are done, or sectionKeys was empty (0 == 0). Every cursor and list is
            // reset and ReportFinished is set, so the next run starts at the first section.
            if (RowCursor == ListCounter2.qel(sectionKeys))
            {
                RowCursor = 0;
                ItemIndex = 0;
                ReportFinished = true;
                GroupHelper.qgh(printedItems);
                GroupHelper.qgh(visitedGroups);
                DictClearer.suf(groupMap);
                GroupHelper.qgh(completedGroups);
                ListClearer.qet(subGroupKeys);
                isNewSection = false;
                subGroupsPending = false;
                sectionDone = false;
                subGroupIndex = 0;
            }
            return;
        }

        // Replay path: ItemIndex is raised before the lookup, which matches the normal path where
        // ItemIndex is raised before a page is stored. The first replayed page therefore reads key
        // 1.
        ItemIndex = checked(ItemIndex + 1);
        ReportState.PageCounter = checked(ReportState.PageCounter + 1);
        if (ItemIndex == 1)
        {
            ReportFinished = false;
        }
        // A stored page exists while ItemIndex - 1 < Count. For example, with 3 stored pages the
        // calls with ItemIndex 1, 2 and 3 draw pages 1, 2 and 3, and PageAdvancer is called after
        // pages 1 and 2 but not after page 3.
        if (checked(ItemIndex - 1) < SelfInstanceHolder110.qvd(RowIndex))
        {
            // pageData is replaced with what HashtableCopier.qhj returns for the stored entry, and
            // the Draw methods then read their header and table values from it.
            pageData = HashtableCopier.qhj(SelfInstanceHolder111.qvf(RowIndex, ItemIndex));
            DrawHeader(e);
            pageStarted = true;
            if (!PageHasMore.suh(e))
            {
                DrawSummaryTable(e);
            }
            if (ItemIndex != SelfInstanceHolder110.qvd(RowIndex))
            {
                PageAdvancer.sul(e, true);
            }
        }
        // With nothing stored, one header-only page is drawn after one pageData entry is blanked.
        if (SelfInstanceHolder110.qvd(RowIndex) == 0)
        {
            HashtableWriter2.pfw(pageData, StringTable.GetString(250829), "");
            DrawHeader(e);
        }
        // The replay ends when ItemIndex reaches the stored count. With 3 pages the call that
        // draws page 3 resets the counters and sets ReportFinished. With 0 pages the first call
        // does so.
        if (ItemIndex < SelfInstanceHolder110.qvd(RowIndex))
        {
            return;
        }
        RowCursor = 0;
        ItemIndex = 0;
        ReportFinished = true;
    }

    /// <summary>
    /// Draws the page header. The title comes from ReportState.TitlePrinter, then a row of label
    /// and value cells laid out left to right at their measured widths, then a second row for the
    /// item. In a normal run each value is written into pageData under a fixed key; in a replay the
    /// same keys are read back, so both runs draw the same text. It leaves YPosition below the
    /// header and records it in tableTop.
    /// </summary>
    private void DrawHeader(PrintPageEventArgs e)
    {
        // PrintContext.muj is a shared writer. It is pointed at this page's Graphics before any
        // measuring or drawing, and DrawSummaryTable repeats the step for the same reason.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
        GraphicsWriter graphics = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
        float x = MarginMath.sur(margins);
        float left = MarginMath.sur(margins);
        SizeF size = default(SizeF);
        float lineHeight = ConstantProvider.ohe(0);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        leftMargin = MarginMath.sur(margins);
        pageTop = YPosition;

        // In a normal run pageData has just been cleared by BuildSectionData, so the current group
        // name is stored. In a replay, or if the key already exists, currentGroup is read back
        // from pageData.
        if (!ReportState.UseStoredPages && !KeyChecker.ppa(pageData, StringTable.GetString(250957)))
        {
            HashtableWriter.qbp(pageData, StringTable.GetString(250957), currentGroup);
        }
        else
        {
            currentGroup = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(250957)));
        }

        // The height of one fixed string in PrimaryFont sets headerHeight and the lineHeight used
        // to step between header rows.
        cellText = StringTable.GetString(250946);
        size = graphics.ebf(cellText, PrimaryFont);
        headerHeight = SizeHelper.qmh(ref size);
        lineHeight = SizeHelper.qmh(ref size);
        // The title printer draws the title around currentGroup and returns the new YPosition,
        // which the header rows then start from.
        YPosition = ReportState.TitlePrinter.gqc(StringJoiner.ConcatThree(StringTable.GetString(255709), currentGroup, StringTable.GetString(260311)), e, PrimaryFont, SecondaryFont, headerBrush, shadeBrush, BorderPen, YPosition, ItemIndex, false);
        AlignmentSetter.svb(format, StringAlignment.Near);
        x = left;

        if (!isReprint)
        {
            HashtableWriter.qbp(pageData, StringTable.GetString(260305), currentSection);
        }
        else
        {
            currentSection = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(260305)));
        }

        ArrayList rows = ListFactory2.qcv();
        string recordLabel = "";
        string recordNote = "";
        // The first row matching a filter built around currentSection supplies recordLabel. If
        // nothing is found the label stays "", and recordNote is always "".
        string filter = StringJoiner.ConcatThree(StringTable.GetString(260296), currentSection, StringTable.GetString(260283));
        if (DataStore.FillRecordMaps(ref rows, StringTable.GetString(260281), StringTable.GetString(260269), filter, false) && ListCounter.qdr(rows) > 0)
        {
            Hashtable row = (Hashtable)ListAccess.qdb(rows, 0);
            recordLabel = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(260259)));
            recordNote = "";
        }

        // Each header cell is measured, optionally filled, bordered and drawn, then x moves right
        // by its width. Label cells are filled; value cells get only a border and an extra ohe(11)
        // gap after them.
        cellText = StringTable.GetString(260244);
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebc(headerBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x += SizeReader.sje(ref size);

        cellText = StringTable.GetString(260234);
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebc(shadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x += SizeReader.sje(ref size);

        cellText = StringJoiner.ConcatThree(currentSection, StringTable.GetString(260224), recordNote);
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        cellText = StringTable.GetString(260204);
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebc(shadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x += SizeReader.sje(ref size);

        cellText = recordLabel;
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        cellText = StringTable.GetString(260134);
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebc(shadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x += SizeReader.sje(ref size);

        // The record count computed by BuildSectionData is kept as text in pageData, so the replay
        // shows the count from when the page was built.
        if (!isReprint)
        {
            cellText = IntToString.pvz(ref recordCount);
            HashtableWriter.qbp(pageData, StringTable.GetString(260118), cellText);
        }
        else
        {
            cellText = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(260118)));
        }
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        cellText = StringTable.GetString(260105);
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebc(shadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x += SizeReader.sje(ref size);

        // In the whole-section pass the total cell shows every value summed over all subgroups of
        // currentSection in GroupTotals, appended to the label already in cellText. For example,
        // subgroups X{a:"2", b:"3"} and Y{a:"5"} give a total of 10.
        if (!isReprint)
        {
            if (KeyChecker.ppa(ReportState.GroupTotals, currentSection) && subGroupIndex == 0)
            {
                float total = ConstantProvider.ohe(0);
                SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportState.GroupTotals, currentSection);
                SortedDictionary<string, Hashtable>.KeyCollection.Enumerator keys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
                try
                {
                    while (SelfInstanceHolder031.qpb(ref keys))
                    {
                        string key = SelfInstanceHolder030.qoz(ref keys);
                        Hashtable values = DictionaryGetter2.qgt(groups, key);
                        IEnumerator valueKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(values));
                        try
                        {
                            while (EnumeratorMover.opj(valueKeys))
                            {
                                string valueKey = (string)EnumeratorCurrent2.pei(valueKeys);
                                total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(values, valueKey)));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = (object)valueKeys as IDisposable;
                            if (disposable != null)
                            {
                                DisposeHelper.ont(disposable);
                            }
                        }
                    }
                }
                finally
                {
                    keys.Dispose();
                }
                cellText = StringJoiner.ConcatThree(cellText, StringTable.GetString(262049), NumberParser2.FormatFloat(total, StringTable.GetString(262033)));
                formattedTotal = SelfInstanceHolder082.qsz(ref total);
                currentSubGroup = "";
            }
            else if (subGroupIndex > 0 && ListCounter.qdr(subGroupNames) > checked(subGroupIndex - 1))
            {
                string[] parts = new string[6];
                parts[0] = cellText;
                parts[1] = ObjectToString.ovo(ListAccess.qdb(subGroupNames, checked(subGroupIndex - 1)));
                parts[2] = StringTable.GetString(262030);
                parts[3] = CultureTags.GetGroupLabel(ReportState, ObjectToString.ovo(ListAccess.qdb(subGroupNames, checked(subGroupIndex - 1))));
                parts[4] = StringTable.GetString(262014);
                parts[5] = NumberParser2.FormatFloat(groupTotal, StringTable.GetString(262033));
                cellText = StringJoiner2.pke(parts);
                currentSubGroup = ObjectToString.ovo(ListAccess.qdb(subGroupNames, checked(subGroupIndex - 1)));
                formattedTotal = SelfInstanceHolder082.qsz(ref groupTotal);
            }
            // When neither branch applies, the plain label text is stored and drawn unchanged.
            HashtableWriter.qbp(pageData, StringTable.GetString(261998), cellText);
        }
        else
        {
            cellText = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(261998)));
        }
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        YPosition += lineHeight;

        x = left;
        cellText = StringTable.GetString(261954);
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebc(headerBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        x += SizeReader.sje(ref size);

        if (!isReprint)
        {
            // The second header row shows PathResolver.MapExtensionToMime applied to currentItem,
            // kept in pageData for the replay.
            cellText = PathResolver.MapExtensionToMime(currentItem);
            HashtableWriter.qbp(pageData, StringTable.GetString(261939), cellText);
        }
        else
        {
            cellText = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(261939)));
        }
        size = graphics.ebf(cellText, PrimaryFont);
        graphics.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        graphics.ebe(cellText, PrimaryFont, BrushProvider.qmb(), x, YPosition, format);
        // Two line steps leave one blank line under the header. tableTop records where the table
        // begins.
        YPosition += lineHeight;
        YPosition += lineHeight;
        tableTop = YPosition;
    }

    /// <summary>
    /// Draws the summary grid under the header. It has a row of column names, two labelled rows,
    /// then one row per entry of the bucket table stored in pageData, in ascending bucket order.
    /// Column width is the measured label width divided by a constant, and cells in every row are
    /// skipped for blank column keys so that rows stay aligned with the header.
    /// </summary>
    private void DrawSummaryTable(PrintPageEventArgs e)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
        GraphicsWriter graphics = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
        float x = MarginMath.sur(margins);
        float labelWidth;
        float columnWidth;
        SizeF size = default(SizeF);
        StringFormat centerFormat = StringFormatFactory.suz();
        StringFormat rightFormat = StringFormatFactory.suz();
        StringFormat leftFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(centerFormat, StringAlignment.Center);
        AlignmentSetter.svb(rightFormat, StringAlignment.Far);
        AlignmentSetter.svb(leftFormat, StringAlignment.Near);
        Hashtable values = null;
        string[] rowLabels = new string[2];
        rowLabels[0] = StringTable.GetString(197419);
        rowLabels[1] = StringTable.GetString(202259);
        // Labels for the shaded bucket rows, indexed by bucket - ohc(172) for buckets above
        // ohc(331).
        string[] bucketLabels = new string[ConstantProvider.ohc(35)];
        bucketLabels[0] = StringTable.GetString(258987);
        bucketLabels[1] = StringTable.GetString(258981);
        bucketLabels[2] = StringTable.GetString(258974);
        bucketLabels[3] = StringTable.GetString(258738);
        bucketLabels[4] = StringTable.GetString(258731);
        bucketLabels[5] = StringTable.GetString(258720);
        bucketLabels[6] = StringTable.GetString(258659);
        bucketLabels[7] = StringTable.GetString(258642);
        bucketLabels[8] = StringTable.GetString(258607);
        bucketLabels[9] = StringTable.GetString(258601);
        bucketLabels[10] = StringTable.GetString(258589);
        // Both rowKeys are empty. Each of the two labelled rows is drawn as a filled label cell
        // only, and the value branch inside the row loop is not entered.
        string[] rowKeys = new string[2];
        rowKeys[0] = "";
        rowKeys[1] = "";
        string[] rowUnits = new string[2];
        rowUnits[0] = "";
        rowUnits[1] = "";
        SortedDictionary<int, Hashtable> buckets;

        // The measured size of one fixed string in TertiaryFont sets the label column width and
        // the row height for every row of the table.
        cellText = StringTable.GetString(261155);
        size = graphics.ebf(cellText, TertiaryFont);
        labelWidth = SizeReader.sje(ref size);
        rowHeight = SizeHelper.qmh(ref size);
        columnWidth = labelWidth / ConstantProvider.ohe(156);
        x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);

        // Column names are saved with the page in a normal run and restored from pageData in a
        // replay, so the header matches the cached values.
        if (!ReportState.UseStoredPages)
        {
            HashtableWriter.qbp(pageData, StringTable.GetString(223311), SelfInstanceHolder043.qpz(columnKeys));
        }
        else
        {
            columnKeys = SelfInstanceHolder043.qpz((ArrayList)HashtableReader.ppc(pageData, StringTable.GetString(223311)));
        }

        // Blank column keys get no header cell, and the data loops below skip them the same way.
        for (int col = 0; col < ListCounter.qdr(columnKeys); col++)
        {
            if (!StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columnKeys, col))), ""))
            {
                graphics.ebc(headerBrush, x, YPosition, columnWidth, rowHeight);
                graphics.ebd(BorderPen, x, YPosition, columnWidth, rowHeight);
                graphics.ebe(CultureTags.MapCategoryName(ObjectToString.ovo(ListAccess.qdb(columnKeys, col))), SecondaryFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
                x += columnWidth;
            }
        }

        for (int row = 0; row < rowLabels.Length; row++)
        {
            x = MarginMath.sur(margins);
            cellText = rowLabels[row];
            if (StringEquality.pmg(rowKeys[row], ""))
            {
                graphics.ebc(headerBrush, x, YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), rowHeight);
            }
            graphics.ebd(BorderPen, x, YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), rowHeight);
            graphics.ebe(cellText, TertiaryFont, BrushProvider.qmb(), x, YPosition, leftFormat);
            x += labelWidth;
            if (StringComparer2.pho(rowKeys[row], ""))
            {
                cellText = rowUnits[row];
                graphics.ebe(cellText, TertiaryFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(157), YPosition, rightFormat);
                x += columnWidth / ConstantProvider.ohe(157);
                cellText = rowKeys[row];
                values = (Hashtable)HashtableReader.ppc(pageData, cellText);
                for (int col = 0; col < ListCounter.qdr(columnKeys); col++)
                {
                    if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columnKeys, col))), ""))
                    {
                        continue;
                    }
                    cellText = ObjectToString.ovo(ListAccess.qdb(columnKeys, col));
                    if (row > 0 && row < 5 && col > 2)
                    {
                        cellText = CultureTags.NormalizeCulture(cellText);
                    }
                    if (KeyChecker.ppa(values, cellText))
                    {
                        cellText = ObjectToString.ovo(HashtableReader.ppc(values, cellText));
                        // Cell values equal to any of four listed strings are shown as blank.
                        if (StringEquality.pmg(cellText, StringTable.GetString(222423))
                            || StringEquality.pmg(cellText, StringTable.GetString(222318))
                            || StringEquality.pmg(cellText, StringTable.GetString(228318))
                            || StringEquality.pmg(cellText, StringTable.GetString(298968)))
                        {
                            cellText = "";
                        }
                    }
                    else
                    {
                        cellText = "";
                    }
                    // Value cells get a border only while the row number is below the constant
                    // ohc(121).
                    if (row < ConstantProvider.ohc(121))
                    {
                        graphics.ebd(BorderPen, x, YPosition, columnWidth, rowHeight);
                    }
                    // Text is anchored at the cell's right edge (x + columnWidth) with far
                    // alignment, so numbers line up on the right.
                    graphics.ebe(cellText, TertiaryFont, BrushProvider.qmb(), x + columnWidth, YPosition, rightFormat);
                    x += columnWidth;
                }
            }
            YPosition += rowHeight;
        }

        // Buckets come out of the SortedDictionary in ascending key order, which sets the row
        // order.
        buckets = (SortedDictionary<int, Hashtable>)HashtableReader.ppc(pageData, StringTable.GetString(298916));
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bucketKeys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(buckets));
        try
        {
            while (EnumeratorMoveNextRef.svl(ref bucketKeys))
            {
                int bucket = EnumeratorCurrentRef.svj(ref bucketKeys);
                x = MarginMath.sur(margins);
                cellText = IntToString.pvz(ref bucket);
                // Before one particular bucket an extra caption line is drawn, indented past the
                // label column, and YPosition moves down one row for it.
                if (bucket == ConstantProvider.ohc(330))
                {
                    x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
                    graphics.ebe(StringTable.GetString(299853), TertiaryFont, BrushProvider.qmb(), x, YPosition, leftFormat);
                    YPosition += rowHeight;
                    x = MarginMath.sur(margins);
                }
                // Buckets above ohc(331) show a text label instead of their number, and their
                // label and value cells are shaded.
                if (bucket > ConstantProvider.ohc(331))
                {
                    cellText = bucketLabels[checked(bucket - ConstantProvider.ohc(172))];
                    graphics.ebc(shadeBrush, x, YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), rowHeight);
                }
                graphics.ebd(BorderPen, x, YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), rowHeight);
                graphics.ebe(cellText, TertiaryFont, BrushProvider.qmb(), x, YPosition, leftFormat);
                x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
                values = SelfInstanceHolder113.qvj(buckets, bucket);
                for (int col = 0; col < ListCounter.qdr(columnKeys); col++)
                {
                    if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columnKeys, col))), ""))
                    {
                        continue;
                    }
                    cellText = "";
                    string columnKey = ObjectToString.ovo(ListAccess.qdb(columnKeys, col));
                    if (KeyChecker.ppa(values, columnKey))
                    {
                        cellText = ObjectToString.ovo(HashtableReader.ppc(values, columnKey));
                        // The same blanking as the labelled rows, plus one more string.
                        if (StringEquality.pmg(cellText, StringTable.GetString(222423))
                            || StringEquality.pmg(cellText, StringTable.GetString(222318))
                            || StringEquality.pmg(cellText, StringTable.GetString(228318))
                            || StringEquality.pmg(cellText, StringTable.GetString(299820))
                            || StringEquality.pmg(cellText, StringTable.GetString(298968)))
                        {
                            cellText = "";
                        }
                    }
                    if (bucket > ConstantProvider.ohc(331))
                    {
                        graphics.ebc(shadeBrush, x, YPosition, columnWidth, rowHeight);
                    }
                    graphics.ebd(BorderPen, x, YPosition, columnWidth, rowHeight);
                    graphics.ebe(cellText, TertiaryFont, BrushProvider.qmb(), x + columnWidth, YPosition, rightFormat);
                    x += columnWidth;
                }
                YPosition += rowHeight;
            }
        }
        finally
        {
            bucketKeys.Dispose();
        }
    }

    /// <summary>
    /// Fills pageData for currentItem in one section. For each item key of GroupMembers[section] it
    /// works out itemTotal from GroupTotals, loads that key's rows, and walks the measurement lines
    /// whose item code equals currentItem. Each line's adjusted amount is added into size and
    /// threshold buckets per column. After each key, every bucket column is divided by that key's
    /// primary record count, scaled by itemTotal and added into bucketSums. Finally every sum is
    /// divided by groupTotal and stored as text shares. It also sets recordCount and rebuilds
    /// columnKeys.
    /// </summary>
    private void BuildSectionData(string section)
    {
        ArrayList rows = ListFactory2.qcv();
        ArrayList details = ListFactory2.qcv();
        ArrayList measurements;
        ArrayList itemCodes;
        ArrayList record;
        Hashtable values;
        Hashtable previous;
        Hashtable order;
        SortedDictionary<int, Hashtable> bucketSums = SortedDictionaryFactory.svd();
        SortedDictionary<int, Hashtable> bucketShares = SortedDictionaryFactory.svd();
        SortedDictionary<int, Hashtable> buckets;
        SortedDictionary<int, Hashtable> weights;
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        string query;
        string orderId;
        string unitType = "";
        string kind = "";
        string grade = "";
        string subGroupName = "";
        string column = "";
        string itemKey;
        int primaryCount = 0;
        int primaryRecords = 0;
        int secondaryRecords = 0;
        double weight = ConstantProvider.ohf(0);
        float itemTotal;
        float sectionTotal;
        float density = ConstantProvider.ohe(0);
        StatusResolver statusResolver = new StatusResolver();
        CultureTags cultureTags = new CultureTags();
        ScenarioCalculator calculator = new ScenarioCalculator();
        cultureTags.Context = ReportState;
        cultureTags.Helper = DataStore;
        // buckets and weights start from CreateBuckets with their fixed keys present, so lookups
        // by bucket index find a table to add into.
        buckets = CreateBuckets();
        weights = CreateBuckets();
        // columnKeys starts each page with only the two fixed columns. Columns found in order rows
        // are appended after them.
        ListClearer.qet(columnKeys);
        ListAppender.qex(columnKeys, StringTable.GetString(299316));
        ListAppender.qex(columnKeys, StringTable.GetString(299308));
        // pageData is cleared here, so DrawHeader and RenderPage later add this page's entries to
        // an empty table.
        HashtableClearer.qev(pageData);
        groupTotal = ConstantProvider.ohe(0);

        // This clear only matters on the early return below, because both subgroup lists are
        // cleared again right after the membership check.
        if (subGroupIndex == 0)
        {
            ListClearer.qet(subGroupNames);
        }
        // A section absent from GroupMembers returns with pageData empty and only the two fixed
        // columns.
        if (!KeyChecker.ppa(ReportState.GroupMembers, section))
        {
            return;
        }
        ListClearer.qet(subGroupKeys);
        ListClearer.qet(subGroupNames);
        // Both subgroup lists are filled with the same GroupTotals keys in sorted key order. A
        // section not in GroupTotals leaves them empty.
        if (KeyChecker.ppa(ReportState.GroupTotals, section))
        {
            SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportState.GroupTotals, section);
            SortedDictionary<string, Hashtable>.KeyCollection.Enumerator groupKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
            try
            {
                while (SelfInstanceHolder031.qpb(ref groupKeys))
                {
                    string groupKey = SelfInstanceHolder030.qoz(ref groupKeys);
                    ListAppender.qex(subGroupKeys, groupKey);
                    ListAppender.qex(subGroupNames, groupKey);
                }
            }
            finally
            {
                groupKeys.Dispose();
            }
        }

        itemCodes = (ArrayList)HashtableReader.ppc(ReportState.GroupMembers, section);
        for (int i = 0; i < ListCounter.qdr(itemCodes); i++)
        {
            itemKey = ObjectToString.ovo(ListAccess.qdb(itemCodes, i));
            // The whole-section pass sums the item key's value over every subgroup; a subgroup
            // pass takes only that subgroup's value and skips keys it lacks. For example, values
            // X=4 and Y=6 give itemTotal 10 in pass 0, 4 in pass 1 and 6 in pass 2.
            if (subGroupIndex == 0)
            {
                itemTotal = ConstantProvider.ohe(0);
                if (KeyChecker.ppa(ReportState.GroupTotals, section))
                {
                    SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportState.GroupTotals, section);
                    for (int j = 0; j < ListCounter.qdr(subGroupNames); j++)
                    {
                        values = DictionaryGetter2.qgt(groups, ObjectToString.ovo(ListAccess.qdb(subGroupNames, j)));
                        if (KeyChecker.ppa(values, itemKey))
                        {
                            itemTotal += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(values, itemKey)));
                        }
                    }
                }
            }
            else
            {
                values = DictionaryGetter2.qgt((SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportState.GroupTotals, section), ObjectToString.ovo(ListAccess.qdb(subGroupNames, checked(subGroupIndex - 1))));
                subGroupName = ObjectToString.ovo(ListAccess.qdb(subGroupNames, checked(subGroupIndex - 1)));
                if (!KeyChecker.ppa(values, itemKey))
                {
                    continue;
                }
                itemTotal = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(values, itemKey)));
            }
            // groupTotal is the sum of itemTotal over every item key processed, and is the divisor
            // for the shares at the end.
            groupTotal += itemTotal;

            string[] parts = new string[5];
            parts[0] = StringTable.GetString(299299);
            parts[1] = section;
            parts[2] = StringTable.GetString(299290);
            parts[3] = itemKey;
            parts[4] = StringTable.GetString(299230);
            query = StringJoiner2.pke(parts);
            if (DataStore.LoadItems(ref rows, query, ""))
            {
                // primaryCount restarts for each item key. primaryRecords and secondaryRecords
                // keep counting across all keys and make up recordCount.
                primaryCount = 0;
                for (int k = 0; k < ListCounter.qdr(rows); k++)
                {
                    currentRecord = (Hashtable)ListAccess.qdb(rows, k);
                    orderId = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(299228)));
                    // kind and grade are declared outside the loop, so a row without these fields
                    // keeps the previous row's values.
                    if (KeyChecker.ppa(currentRecord, StringTable.GetString(299202)))
                    {
                        kind = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(299202))));
                    }
                    if (KeyChecker.ppa(currentRecord, StringTable.GetString(299171)))
                    {
                        grade = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(299171)));
                    }
                    if (StringEquality.pmg(kind, StringTable.GetString(299129)))
                    {
                        primaryCount = checked(primaryCount + 1);
                        primaryRecords = checked(primaryRecords + 1);
                    }
                    else
                    {
                        secondaryRecords = checked(secondaryRecords + 1);
                    }
                    query = StringJoiner.ConcatThree(StringTable.GetString(301047), orderId, StringTable.GetString(299230));
                    // Unit type, weight and density come from the first history row of the order
                    // and also persist when missing. density is read only when
                    // ReportState.UseFixedRates is set, and is scaled by a constant.
                    if (DataStore.LoadHistory(ref details, query) && ListCounter.qdr(details) > 0)
                    {
                        detailRecord = (Hashtable)ListAccess.qdb(details, 0);
                        if (KeyChecker.ppa(detailRecord, StringTable.GetString(301031)))
                        {
                            unitType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(301031))));
                        }
                        if (KeyChecker.ppa(detailRecord, StringTable.GetString(301000)))
                        {
                            weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(301000))));
                        }
                        if (KeyChecker.ppa(detailRecord, StringTable.GetString(300989)) && ReportState.UseFixedRates)
                        {
                            density = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(300989)))) * ConstantProvider.ohe(108);
                        }
                    }
                    // Rows without measurement lines in ItemLines, or of the other kind, are
                    // counted and go no further.
                    if (!KeyChecker.ppa(ReportState.ItemLines, orderId) || !StringEquality.pmg(kind, StringTable.GetString(299129)))
                    {
                        continue;
                    }

                    measurements = (ArrayList)HashtableReader.ppc(ReportState.ItemLines, orderId);
                    for (int m = 0; m < ListCounter.qdr(measurements); m++)
                    {
                        // A measurement record holds line id at 0, item code at 2, size at 3 and
                        // category at 4, with the amount in its last element. Records of 4 or
                        // fewer entries are skipped because index 4 would be missing.
                        record = (ArrayList)ListAccess.qdb(measurements, m);
                        if (ListCounter.qdr(record) <= 4)
                        {
                            continue;
                        }
                        string lineId = ObjectToString.ovo(ListAccess.qdb(record, 0));
                        string itemCode = ObjectToString.ovo(ListAccess.qdb(record, 2));
                        string category = ObjectToString.ovo(ListAccess.qdb(record, 4));
                        string size = ObjectToString.ovo(ListAccess.qdb(record, 3));
                        // Only lines for the item on this page contribute.
                        if (StringComparer2.pho(itemCode, currentItem))
                        {
                            continue;
                        }

                        // currentGroup decides which order field supplies the column name. For a
                        // group matching none of these, field stays "" and the column comes from
                        // the fallbacks below.
                        string field = "";
                        if (StringEquality.pmg(currentGroup, StringTable.GetString(300951)) || StringEquality.pmg(currentGroup, StringTable.GetString(300942)))
                        {
                            field = StringTable.GetString(300930);
                        }
                        else if (StringEquality.pmg(currentGroup, StringTable.GetString(300916)))
                        {
                            field = StringTable.GetString(300907);
                        }
                        else if (StringEquality.pmg(currentGroup, StringTable.GetString(300885)) || StringEquality.pmg(currentGroup, StringTable.GetString(300865)))
                        {
                            field = StringTable.GetString(305454);
                        }
                        else if (StringEquality.pmg(currentGroup, StringTable.GetString(305448)))
                        {
                            field = StringTable.GetString(305437);
                        }

                        // Lines below a size threshold are dropped. When the section setting and
                        // ReportMode both match, only AlternateThresholds is consulted, and an
                        // item missing there has no threshold at all. For example, threshold "10"
                        // and size "8" skip the line.
                        if (StringEquality.pmg(ConfigReader.qhb(ReportState.Settings, section), StringTable.GetString(305431)) && StringEquality.pmg(ReportState.ReportMode, StringTable.GetString(310155)))
                        {
                            if (KeyChecker.ppa(ReportState.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
                            {
                                string threshold = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportState.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(310152)));
                                if (NumberParser2.ParseFloat(size) < NumberParser2.ParseFloat(threshold))
                                {
                                    continue;
                                }
                            }
                        }
                        else if (KeyChecker.ppa(ReportState.Thresholds, CultureTags.NormalizeCulture(itemCode)))
                        {
                            string threshold = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportState.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(310152)));
                            if (NumberParser2.ParseFloat(size) < NumberParser2.ParseFloat(threshold))
                            {
                                continue;
                            }
                        }

                        // lineKey identifies one line of one order and is looked up in MappedKeys,
                        // PrimaryKeys and SecondaryKeys.
                        string lineKey = StringJoiner.ConcatThree(orderId, StringTable.GetString(299014), lineId);
                        // Lines listed in MappedKeys have their category folded into one of two fixed
                        // values before it is used.
                        if (KeyChecker.ppa(ReportState.MappedKeys, lineKey))
                        {
                            if (StringEquality.pmg(category, StringTable.GetString(310108))
                                || StringEquality.pmg(category, StringTable.GetString(310066))
                                || StringEquality.pmg(category, StringTable.GetString(314589))
                                || StringEquality.pmg(category, StringTable.GetString(314576)))
                            {
                                category = StringTable.GetString(314576);
                            }
                            else
                            {
                                category = StringTable.GetString(314559);
                            }
                        }

                        // mode takes a second value for three categories and is passed to the
                        // breakdown calculator.
                        string mode = StringTable.GetString(316084);
                        if (StringEquality.pmg(category, StringTable.GetString(310108))
                            || StringEquality.pmg(category, StringTable.GetString(310066))
                            || StringEquality.pmg(category, StringTable.GetString(314589)))
                        {
                            mode = StringTable.GetString(323414);
                        }

                        string flags = "";
                        string status = "";
                        string label = "";
                        // column is declared outside the loop and is not reset per line. If
                        // LoadOrders fails, the previous line's column is reused, while flags,
                        // status and label stay "".
                        query = FormatJoiner.phc(StringTable.GetString(323189), orderId, StringTable.GetString(323174), lineId);
                        if (DataStore.LoadOrders(ref details, query, "", false))
                        {
                            order = (Hashtable)ListAccess.qdb(details, 0);
                            if (StringComparer2.pho(field, ""))
                            {
                                column = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, field)));
                            }
                            // For two groups a non-empty order field makes column the same
                            // constant that separates parts of lineKey.
                            if (StringEquality.pmg(field, StringTable.GetString(300930)) && StringEquality.pmg(currentGroup, StringTable.GetString(300942))
                                && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(300930)))), ""))
                            {
                                column = StringTable.GetString(299014);
                            }
                            if (StringEquality.pmg(field, StringTable.GetString(305454)) && StringEquality.pmg(currentGroup, StringTable.GetString(300865))
                                && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(305454)))), ""))
                            {
                                column = StringTable.GetString(299014);
                            }
                            // An empty column falls back to the second fixed column key. With
                            // ReportState.dnz set and the field being the fourth one, only that
                            // field must be empty; otherwise all four fields must be. Without dnz,
                            // the first three fields must be empty.
                            if (StringEquality.pmg(column, ""))
                            {
                                if (ReportState.dnz)
                                {
                                    if (StringEquality.pmg(field, StringTable.GetString(305437)))
                                    {
                                        if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(305437)))), ""))
                                        {
                                            column = StringTable.GetString(299308);
                                        }
                                    }
                                    else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(300930)))), "")
                                        && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(300907)))), "")
                                        && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(305454)))), "")
                                        && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(305437)))), ""))
                                    {
                                        column = StringTable.GetString(299308);
                                    }
                                }
                                else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(300930)))), "")
                                    && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(300907)))), "")
                                    && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(305454)))), ""))
                                {
                                    column = StringTable.GetString(299308);
                                }
                            }
                            // flags gains one marker per non-empty order field, always appended in
                            // this fixed order.
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(305437)))), ""))
                            {
                                flags = StringAppender.ovq(flags, StringTable.GetString(322915));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(305454)))), ""))
                            {
                                flags = StringAppender.ovq(flags, StringTable.GetString(322900));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(300907)))), ""))
                            {
                                flags = StringAppender.ovq(flags, StringTable.GetString(322880));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(300930)))), ""))
                            {
                                flags = StringAppender.ovq(flags, StringTable.GetString(322844));
                            }
                            label = CultureTags.GetCategoryLabel(itemCode, category, grade, ReportState.Culture);
                            status = statusResolver.ResolveStatus(order, grade, ReportState, label);
                        }
                        // Columns are appended in the order they are first met. The reorder at the
                        // end moves only the two fixed keys.
                        if (!KeyExists2.qgx(columnKeys, column))
                        {
                            ListAppender.qex(columnKeys, column);
                        }
                        if (!SortedContains.swb(categoryFlags, itemCode))
                        {
                            SortedAdder.swd(categoryFlags, itemCode, StringTable.GetString(326151));
                        }

                        // ratio is weight × constant ÷ size² × factor, and scale is always 1. A
                        // positive density replaces it with constant ÷ density.
                        double scale = ConstantProvider.ohf(1);
                        double sizeValue = NumberParser2.ParseDouble(size);
                        double factor = CultureTags.GetFactor(itemCode, itemKey, category, ReportState);
                        double ratio = weight * ConstantProvider.ohf(127) / (sizeValue * sizeValue) * scale * factor;
                        if (density > ConstantProvider.ohe(0))
                        {
                            ratio = ConstantProvider.ohe(108) / density;
                        }
                        // Three shares come from the culture table for this line. Each removes
                        // amount × share ÷ ohf(6), so with shares a, b, c the amount becomes
                        // amount × (1 − (a + b + c) ÷ ohf(6)) before it is multiplied by ratio.
                        values = cultureTags.GetShareTable(orderId, lineId, itemCode, size, category, grade);
                        double shareA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(326115))));
                        double shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(326092))));
                        double shareC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(326067))));
                        double amount;
                        // For layout types 1 and 2 the raw amount goes through the scenario
                        // calculator, and the result is read from its breakdown under a fixed key.
                        // primaryOnly is true only in the whole-section pass.
                        if (ReportState.LayoutType == 1 || ReportState.LayoutType == 2)
                        {
                            bool primaryOnly = false;
                            if (subGroupIndex == 0)
                            {
                                primaryOnly = true;
                            }
                            amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(record, checked(ListCounter.qdr(record) - 1))));
                            CacheClearer.qgf(breakdown);
                            breakdown = calculator.BuildPrimaryBreakdown(ReportState, primaryOnly, amount, weight, factor, itemCode, itemKey, status, subGroupName, section, flags, label, mode, size, category, density);
                            amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326051));
                        }
                        else
                        {
                            amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(record, checked(ListCounter.qdr(record) - 1))));
                        }
                        double lossA = amount * (shareA / ConstantProvider.ohf(6));
                        double lossB = amount * (shareB / ConstantProvider.ohf(6));
                        double lossC = amount * (shareC / ConstantProvider.ohf(6));
                        amount = amount - lossC - lossB - lossA;
                        amount *= ratio;
                        // One unit type multiplies the amount by a further constant.
                        if (StringEquality.pmg(unitType, StringTable.GetString(316215)))
                        {
                            amount *= ConstantProvider.ohf(8);
                        }

                        // Exactly one of primaryAmount and secondaryAmount receives amount, and
                        // the other stays 0, so each bucket below adds the line at most once.
                        double primaryAmount = ConstantProvider.ohf(0);
                        double secondaryAmount = ConstantProvider.ohf(0);
                        bool secondary = false;
                        if (!StringComparer2.pho(category, StringTable.GetString(314576)) && !ListContains.qdl(ReportState.PrimaryKeys, lineKey))
                        {
                            secondary = true;
                        }
                        else if (!StringComparer2.pho(category, StringTable.GetString(314559))
                            && (!StringEquality.pmg(category, StringTable.GetString(314559)) || !ListContains.qdl(ReportState.SecondaryKeys, lineKey)))
                        {
                            secondary = true;
                        }
                        if (secondary)
                        {
                            secondaryAmount = amount;
                        }
                        else
                        {
                            primaryAmount = amount;
                        }

                        // counted lines go into the size buckets and the total bucket. listed
                        // lines go into bucket ohc(332). The two tests overlap only through the
                        // key lists.
                        bool counted = StringEquality.pmg(category, StringTable.GetString(326151))
                            || StringEquality.pmg(category, StringTable.GetString(325951))
                            || StringEquality.pmg(category, StringTable.GetString(325861))
                            || StringEquality.pmg(category, StringTable.GetString(325840))
                            || ListContains.qdl(ReportState.SecondaryKeys, lineKey);
                        bool listed = StringEquality.pmg(category, StringTable.GetString(310108))
                            || StringEquality.pmg(category, StringTable.GetString(310066))
                            || StringEquality.pmg(category, StringTable.GetString(314589))
                            || ListContains.qdl(ReportState.PrimaryKeys, lineKey);

                        // Each counted line adds to the bucket for its size index and to the
                        // bucket ohc(172), which collects every counted line.
                        values = SelfInstanceHolder113.qvj(buckets, CultureTags.GetBucketIndex(size));
                        if (counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(172));
                        if (counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(332));
                        if (listed)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(333));
                        if (StringEquality.pmg(category, StringTable.GetString(314576)) && !ListContains.qdl(ReportState.PrimaryKeys, lineKey))
                        {
                            AddToBucket(ref values, column, secondaryAmount);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(334));
                        if (StringEquality.pmg(category, StringTable.GetString(314559)) && !ListContains.qdl(ReportState.SecondaryKeys, lineKey))
                        {
                            AddToBucket(ref values, column, secondaryAmount);
                        }

                        // These buckets are cumulative. A counted line adds to every bucket whose
                        // size threshold it exceeds, so one line can land in several buckets, and
                        // the matching weights bucket gains weight × factor each time.
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(330));
                        previous = SelfInstanceHolder113.qvj(weights, ConstantProvider.ohc(330));
                        if (sizeValue > ConstantProvider.ohf(207) && counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                            AddToBucket(ref previous, column, weight * factor);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(335));
                        previous = SelfInstanceHolder113.qvj(weights, ConstantProvider.ohc(335));
                        if (sizeValue > ConstantProvider.ohf(193) && counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                            AddToBucket(ref previous, column, weight * factor);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(336));
                        previous = SelfInstanceHolder113.qvj(weights, ConstantProvider.ohc(336));
                        if (sizeValue > ConstantProvider.ohf(208) && counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                            AddToBucket(ref previous, column, weight * factor);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(337));
                        previous = SelfInstanceHolder113.qvj(weights, ConstantProvider.ohc(337));
                        if (sizeValue > ConstantProvider.ohf(209) && counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                            AddToBucket(ref previous, column, weight * factor);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(338));
                        previous = SelfInstanceHolder113.qvj(weights, ConstantProvider.ohc(338));
                        if (sizeValue > ConstantProvider.ohf(210) && counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                            AddToBucket(ref previous, column, weight * factor);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(339));
                        previous = SelfInstanceHolder113.qvj(weights, ConstantProvider.ohc(339));
                        if (sizeValue > ConstantProvider.ohf(211) && counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                            AddToBucket(ref previous, column, weight * factor);
                        }
                        values = SelfInstanceHolder113.qvj(buckets, ConstantProvider.ohc(0));
                        previous = SelfInstanceHolder113.qvj(weights, ConstantProvider.ohc(0));
                        if (sizeValue > ConstantProvider.ohf(212) && counted)
                        {
                            AddToBucket(ref values, column, primaryAmount);
                            AddToBucket(ref previous, column, weight * factor);
                        }
                    }
                }
            }

            // After each item key, every bucket column becomes its sum ÷ primaryCount × itemTotal
            // and is added into bucketSums. For example, 30 over 3 primary records with itemTotal
            // 2 adds 20.
            SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bucketKeys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(buckets));
            try
            {
                while (EnumeratorMoveNextRef.svl(ref bucketKeys))
                {
                    int bucket = EnumeratorCurrentRef.svj(ref bucketKeys);
                    previous = SelfInstanceHolder113.qvj(buckets, bucket);
                    if (!bnv.svn(bucketSums, bucket))
                    {
                        DictionaryValueSetter.svp(bucketSums, bucket, HashtableFactory.qer());
                    }
                    values = SelfInstanceHolder113.qvj(bucketSums, bucket);
                    IEnumerator columns = EnumeratorFactory.qbz(EnumerableSource.qbx(previous));
                    try
                    {
                        while (EnumeratorMover.opj(columns))
                        {
                            string columnKey = (string)EnumeratorCurrent2.pei(columns);
                            double part = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(previous, columnKey))) / primaryCount;
                            part *= itemTotal;
                            AddValue(ref values, columnKey, part);
                        }
                    }
                    finally
                    {
                        IDisposable disposable = (object)columns as IDisposable;
                        if (disposable != null)
                        {
                            DisposeHelper.ont(disposable);
                        }
                    }
                }
            }
            finally
            {
                bucketKeys.Dispose();
            }
            // buckets and weights are recreated, so the next item key starts from empty sums.
            ListReset.svr(buckets);
            ListReset.svr(weights);
            buckets = CreateBuckets();
            weights = CreateBuckets();
        }

        // Shares are the bucket sums divided by the section total. For example, a sum of 20 with
        // groupTotal 40 is stored as 0.5, formatted with a fixed format string.
        isNewSection = false;
        sectionTotal = groupTotal;
        values = HashtableFactory.qer();
        ListReset.svr(bucketShares);
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator sumKeys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(bucketSums));
        try
        {
            while (EnumeratorMoveNextRef.svl(ref sumKeys))
            {
                int bucket = EnumeratorCurrentRef.svj(ref sumKeys);
                previous = SelfInstanceHolder113.qvj(bucketSums, bucket);
                // values is cleared and reused for each bucket. What is stored per bucket is the
                // result of HashtableCopier.qhj(values).
                HashtableClearer.qev(values);
                IEnumerator columns = EnumeratorFactory.qbz(EnumerableSource.qbx(previous));
                try
                {
                    while (EnumeratorMover.opj(columns))
                    {
                        string columnKey = (string)EnumeratorCurrent2.pei(columns);
                        double share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(previous, columnKey)));
                        share /= sectionTotal;
                        HashtableWriter.qbp(values, columnKey, NumberParser2.FormatDouble(share, StringTable.GetString(265926)));
                    }
                }
                finally
                {
                    IDisposable disposable = (object)columns as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
                DictionaryValueSetter.svp(bucketShares, bucket, HashtableCopier.qhj(values));
            }
        }
        finally
        {
            sumKeys.Dispose();
        }
        HashtableWriter.qbp(pageData, StringTable.GetString(265918), ValueCollector.svt(bucketShares));
        recordCount = checked(primaryRecords + secondaryRecords);
        // The two fixed keys are passed to bpi.syl, the rest of the list to bpj.syn, and then both
        // are inserted at index 0. The key inserted last ends up first and the other second, ahead
        // of all found columns.
        bpi.syl(columnKeys, StringTable.GetString(299316));
        bpi.syl(columnKeys, StringTable.GetString(299308));
        bpj.syn(columnKeys);
        SelfInstanceHolder023.qol(columnKeys, 0, StringTable.GetString(299308));
        SelfInstanceHolder023.qol(columnKeys, 0, StringTable.GetString(299316));
    }

    /// <summary>
    /// Adds amount to the bucket's column and to a running total kept under a fixed key. Three
    /// reserved column names, including the total key, are ignored so the total is never added into
    /// itself. For example, adding 5 to "x" and then 3 to "y" in an empty bucket leaves x=5, y=3
    /// and a total of 8.
    /// </summary>
    private void AddToBucket(ref Hashtable bucket, string column, double amount)
    {
        double current = ConstantProvider.ohf(0);
        if (StringEquality.pmg(column, StringTable.GetString(279744))
            || StringEquality.pmg(column, StringTable.GetString(279738))
            || StringEquality.pmg(column, StringTable.GetString(279714)))
        {
            return;
        }
        if (KeyChecker.ppa(bucket, column))
        {
            // Values are stored as text, so each addition parses the stored string, adds, and
            // writes the formatted sum back.
            current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, column)));
            current += amount;
            HashtableWriter2.pfw(bucket, column, SelfInstanceHolder020.qof(ref current));
        }
        else
        {
            HashtableWriter.qbp(bucket, column, SelfInstanceHolder020.qof(ref amount));
        }
        if (KeyChecker.ppa(bucket, StringTable.GetString(279744)))
        {
            current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, StringTable.GetString(279744))));
            current += amount;
            HashtableWriter2.pfw(bucket, StringTable.GetString(279744), SelfInstanceHolder020.qof(ref current));
            return;
        }
        HashtableWriter.qbp(bucket, StringTable.GetString(279744), SelfInstanceHolder020.qof(ref amount));
    }

    /// <summary>
    /// Same text-based running sum as AddToBucket, without the total key or the reserved-name
    /// check.
    /// </summary>
    private void AddValue(ref Hashtable table, string key, double amount)
    {
        double current = ConstantProvider.ohf(0);
        if (KeyChecker.ppa(table, key))
        {
            current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, key)));
            current += amount;
            HashtableWriter2.pfw(table, key, SelfInstanceHolder020.qof(ref current));
            return;
        }
        HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref amount));
    }

    /// <summary>
    /// Rebuilds groupMap for one section. Fixed groups are created first, with the fourth only when
    /// ReportState.dnz is set. For every order line of the section's orders, the item code is added
    /// to each group whose order field is non-empty, so one item can belong to several groups.
    /// Lines of two types are skipped unless their key is in PrimaryKeys or SecondaryKeys. Groups
    /// still empty at the end are removed, and groups keep their creation order.
    /// </summary>
    private void BuildGroupMap(string section)
    {
        ArrayList rows = ListFactory2.qcv();
        ArrayList lines = ListFactory2.qcv();
        Hashtable row;
        List<string> pending = ListFactory3.qdf();
        string query = "";
        string orderId = "";
        string itemCode = "";
        OrderedDictionary group;

        // The map is cleared first, so items from the previous section never carry over.
        DictClearer.suf(groupMap);
        SelfInstanceHolder073.qsh(groupMap, StringTable.GetString(279628), SelfInstanceHolder193.rbo());
        SelfInstanceHolder073.qsh(groupMap, StringTable.GetString(279607), SelfInstanceHolder193.rbo());
        SelfInstanceHolder073.qsh(groupMap, StringTable.GetString(279602), SelfInstanceHolder193.rbo());
        if (ReportState.dnz)
        {
            SelfInstanceHolder073.qsh(groupMap, StringTable.GetString(279595), SelfInstanceHolder193.rbo());
        }
        // pending collects item codes seen in the order rows. Each code is removed once it is
        // placed in a group.
        GroupHelper.qgh(pending);

        // First pass over all order rows, filtered by the same type and key rules as the section
        // pass below.
        if (DataStore.LoadOrders(ref rows, "", "", false))
        {
            for (int i = 0; i < ListCounter.qdr(rows); i++)
            {
                row = (Hashtable)ListAccess.qdb(rows, i);
                if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(279587))), StringTable.GetString(279582))
                    && !ListContains.qdl(ReportState.PrimaryKeys, StringJoiner.ConcatThree(orderId, StringTable.GetString(289249), ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289222))))))
                {
                    continue;
                }
                if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(279587))), StringTable.GetString(289157))
                    && !ListContains.qdl(ReportState.SecondaryKeys, StringJoiner.ConcatThree(orderId, StringTable.GetString(289249), ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289222))))))
                {
                    continue;
                }
                if (KeyChecker.ppa(row, StringTable.GetString(289145)))
                {
                    if (!ListContains.qdl(pending, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289145)))))
                    {
                        ListAdder.qdh(pending, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289145))));
                    }
                }
            }
        }

        // Second pass: the section's item rows give order ids, and each order's lines are loaded.
        // A failed load skips that order.
        query = StringJoiner.ConcatThree(StringTable.GetString(289129), section, StringTable.GetString(289112));
        if (DataStore.LoadItems(ref rows, query, ""))
        {
            for (int i = 0; i < ListCounter.qdr(rows); i++)
            {
                orderId = ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, i), StringTable.GetString(289110)));
                query = StringJoiner.ConcatThree(StringTable.GetString(289098), orderId, StringTable.GetString(289112));
                if (!DataStore.LoadOrders(ref lines, query, "", false))
                {
                    continue;
                }
                for (int j = 0; j < ListCounter.qdr(lines); j++)
                {
                    row = (Hashtable)ListAccess.qdb(lines, j);
                    itemCode = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289145)));
                    if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(279587))), StringTable.GetString(279582))
                        && !ListContains.qdl(ReportState.PrimaryKeys, StringJoiner.ConcatThree(orderId, StringTable.GetString(289249), ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289222))))))
                    {
                        continue;
                    }
                    if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(279587))), StringTable.GetString(289157))
                        && !ListContains.qdl(ReportState.SecondaryKeys, StringJoiner.ConcatThree(orderId, StringTable.GetString(289249), ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289222))))))
                    {
                        continue;
                    }
                    // Each group is re-created if missing, and an item code is added once with a
                    // fixed string value. OrderedDictionary keeps first-seen item order, which is
                    // the order pages are printed in.
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289082)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(groupMap, StringTable.GetString(279628)))
                        {
                            SelfInstanceHolder073.qsh(groupMap, StringTable.GetString(279628), SelfInstanceHolder193.rbo());
                        }
                        group = (OrderedDictionary)SelfInstanceHolder203.rci(groupMap, StringTable.GetString(279628));
                        if (!SelfInstanceHolder403.rrv(group, itemCode))
                        {
                            SelfInstanceHolder073.qsh(group, itemCode, StringTable.GetString(289065));
                        }
                        if (ListContains.qdl(pending, itemCode))
                        {
                            ListItemRemover.syp(pending, itemCode);
                        }
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(289044)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(groupMap, StringTable.GetString(279607)))
                        {
                            SelfInstanceHolder073.qsh(groupMap, StringTable.GetString(279607), SelfInstanceHolder193.rbo());
                        }
                        group = (OrderedDictionary)SelfInstanceHolder203.rci(groupMap, StringTable.GetString(279607));
                        if (!SelfInstanceHolder403.rrv(group, itemCode))
                        {
                            SelfInstanceHolder073.qsh(group, itemCode, StringTable.GetString(289065));
                        }
                        if (ListContains.qdl(pending, itemCode))
                        {
                            ListItemRemover.syp(pending, itemCode);
                        }
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(290762)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(groupMap, StringTable.GetString(279602)))
                        {
                            SelfInstanceHolder073.qsh(groupMap, StringTable.GetString(279602), SelfInstanceHolder193.rbo());
                        }
                        group = (OrderedDictionary)SelfInstanceHolder203.rci(groupMap, StringTable.GetString(279602));
                        if (!SelfInstanceHolder403.rrv(group, itemCode))
                        {
                            SelfInstanceHolder073.qsh(group, itemCode, StringTable.GetString(289065));
                        }
                        if (ListContains.qdl(pending, itemCode))
                        {
                            ListItemRemover.syp(pending, itemCode);
                        }
                    }
                    if (ReportState.dnz && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(290753)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(groupMap, StringTable.GetString(279595)))
                        {
                            SelfInstanceHolder073.qsh(groupMap, StringTable.GetString(279595), SelfInstanceHolder193.rbo());
                        }
                        group = (OrderedDictionary)SelfInstanceHolder203.rci(groupMap, StringTable.GetString(279595));
                        if (!SelfInstanceHolder403.rrv(group, itemCode))
                        {
                            SelfInstanceHolder073.qsh(group, itemCode, StringTable.GetString(289065));
                        }
                        if (ListContains.qdl(pending, itemCode))
                        {
                            ListItemRemover.syp(pending, itemCode);
                        }
                    }
                }
            }
        }

        // Empty groups are removed so RenderPage only sees groups with items. The fourth group is
        // checked only under dnz, the same condition it was created under.
        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(groupMap, StringTable.GetString(279628))) == 0)
        {
            DictionaryKeyRemover.syr(groupMap, StringTable.GetString(279628));
        }
        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(groupMap, StringTable.GetString(279607))) == 0)
        {
            DictionaryKeyRemover.syr(groupMap, StringTable.GetString(279607));
        }
        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(groupMap, StringTable.GetString(279602))) == 0)
        {
            DictionaryKeyRemover.syr(groupMap, StringTable.GetString(279602));
        }
        if (ReportState.dnz)
        {
            if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(groupMap, StringTable.GetString(279595))) == 0)
            {
                DictionaryKeyRemover.syr(groupMap, StringTable.GetString(279595));
            }
        }
    }

    /// <summary>
    /// Print, IsComplete and Position give callers RenderPage, ReportFinished and YPosition under
    /// other names.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    internal bool IsComplete => ReportFinished;
    internal float Position => YPosition;
    // Two more summary rows than ReportPrinter's table: bucketLabels has ohc(35) = 11 entries.
    private SortedDictionary<int, Hashtable> CreateBuckets() => ReportPrinter.BuildBucketTable(339, 0);
}
