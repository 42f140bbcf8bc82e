/*
 * Prints a report one page per call: RenderPage runs once for each page and keeps its place in
 * fields between calls. On the first call it collects the distinct group keys. For each group,
 * LoadSections builds ordered sections of item names. Each later call draws the next item not yet
 * printed: BuildSummary fills pageData and columns with bucketed per-column averages, then
 * DrawHeader and DrawTable draw from them, so BuildSummary must run first. Groups with preset
 * amounts are printed again once per part, tracked by partIndex, amounts and codes. When
 * Options.UseStoredPages is set, pages saved in PageRecords on an earlier pass are replayed
 * instead of recomputed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter23
{
    /// <summary>
    /// Used for the header cells, and for measuring the four heading widths at the start of every
    /// page.
    /// </summary>
    internal Font TitleFont;

    /// <summary>
    /// Used for the table's column headings, and passed on to Options.TitlePrinter.gqc for the
    /// title block.
    /// </summary>
    internal Font DetailFont;

    /// <summary>
    /// Sets the table's label width and row height in DrawTable, and draws all of the table body
    /// text.
    /// </summary>
    internal Font FooterFont;

    /// <summary>
    /// Distinct, trimmed group values from an unfiltered LoadItems call, sorted with ColumnSorter.
    /// The list is filled only while it is empty and nothing in this class clears it, so the scan
    /// runs once per instance and the list survives across print runs.
    /// </summary>
    private List<string> groupKeys;

    /// <summary>
    /// Sections of the current group that have had at least one item drawn. When its count equals
    /// the section count, RenderPage runs its part logic.
    /// </summary>
    private List<string> startedSections;

    /// <summary>
    /// Sections whose items have all been drawn. RenderPage skips them until the group or part
    /// state is reset.
    /// </summary>
    private List<string> finishedSections;

    /// <summary>
    /// Item names already drawn in the current section. It is cleared whenever a section finishes,
    /// so its count can be compared with the next section's item count.
    /// </summary>
    private List<string> printedItems;

    /// <summary>
    /// Maps each section name to an OrderedDictionary of item names for the current group, kept in
    /// insertion order. LoadSections builds it. Clearing it makes RenderPage reload for the next
    /// group or part.
    /// </summary>
    private OrderedDictionary sections;

    /// <summary>
    /// Everything one page shows. BuildSummary clears and refills it. On a fresh pass DrawHeader
    /// and DrawTable write their displayed values into it, and on replay they read them back.
    /// RenderPage saves it into PageRecords.
    /// </summary>
    private Hashtable pageData;

    /// <summary>
    /// Row being read, reused by the group-key scan and by BuildSummary's item loop.
    /// </summary>
    private Hashtable currentRow;

    private Hashtable detailRow;

    private Hashtable extraRow;

    /// <summary>
    /// Column names of the current table: the two fixed names first, then each distinct column
    /// value BuildSummary met. On replay DrawTable replaces it with the list saved in pageData.
    /// </summary>
    private ArrayList columns;

    /// <summary>
    /// Preset amounts for the current group from Options.GroupPresets, filled in step with codes so
    /// the same index matches. When it is empty the group has no parts.
    /// </summary>
    private ArrayList amounts;

    /// <summary>
    /// Preset codes in step with amounts. On part pass n, codes[n - 1] names the part being
    /// printed.
    /// </summary>
    private ArrayList codes;

    /// <summary>
    /// Item names met by BuildSummary. It is cleared each time RenderPage starts a pass over a
    /// group.
    /// </summary>
    private SortedDictionary<string, string> itemKinds;

    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedTotals;

    /// <summary>
    /// Saved page data keyed from 1 by RecordIndex, replayed when Options.UseStoredPages is set.
    /// </summary>
    internal Dictionary<int, Hashtable> PageRecords;

    /// <summary>
    /// Rows loaded for the group by BuildSummary, new plus used. It is shown in the header and
    /// saved as text in pageData.
    /// </summary>
    private int itemCount;

    /// <summary>
    /// 0 on the whole-group pass. On part passes it is the 1-based index into amounts and codes. It
    /// can run one past the count, which makes a later pass end the group.
    /// </summary>
    private int partIndex;

    /// <summary>
    /// Item being printed. BuildSummary keeps only ItemLines entries whose name matches it.
    /// </summary>
    private string currentItem;

    /// <summary>
    /// Section of the item being printed. It picks the order field in BuildSummary and is saved in
    /// pageData for replay.
    /// </summary>
    private string currentSection;

    private bool headerPending;

    /// <summary>
    /// Set when the current group has no further part to print. RenderPage then moves GroupIndex on
    /// and clears all group state.
    /// </summary>
    private bool advanceGroup;

    /// <summary>
    /// Set when another part pass over the same group is due. RenderPage then clears the section
    /// progress but keeps GroupIndex.
    /// </summary>
    private bool moreParts;

    /// <summary>
    /// Set to true when a full run over all groups, or over all stored pages, ends. Cleared on the
    /// first replayed page. Exposed as IsComplete.
    /// </summary>
    internal bool IsFirstPage;

    /// <summary>
    /// Copy of Options.UseStoredPages taken at the start of each page.
    /// </summary>
    private bool reprint;

    private string partCode;

    private string partAmount;

    private string cellText;

    private string groupKey;

    private float leftMargin;

    /// <summary>
    /// Vertical drawing cursor. RenderPage sets it from the page bounds, then DrawHeader,
    /// Options.TitlePrinter.gqc and DrawTable each move it down as they draw.
    /// </summary>
    internal float YPosition;

    private float rowHeight;

    /// <summary>
    /// headingWidth, captionWidth, codeWidth and valueWidth are measured again with TitleFont at
    /// the start of every page.
    /// </summary>
    private float headingWidth;

    private float captionWidth;

    private float codeWidth;

    private float valueWidth;

    private float labelHeight;

    /// <summary>
    /// Y position just below the header where the table begins, recorded by DrawHeader.
    /// </summary>
    private float tableTop;

    /// <summary>
    /// Y position at which DrawHeader started drawing.
    /// </summary>
    private float headerTop;

    /// <summary>
    /// Index into groupKeys of the group being printed. It persists between RenderPage calls and
    /// returns to 0 when a run ends.
    /// </summary>
    internal int GroupIndex;

    internal int RowsPerPage;

    /// <summary>
    /// Page counter for the run. On a fresh pass it counts saved pages and keys PageRecords; on
    /// replay it picks the stored page to draw.
    /// </summary>
    internal int RecordIndex;

    /// <summary>
    /// Becomes true once an item's header has been drawn on the current page. It tells RenderPage
    /// to call PageAdvancer.sul and stop for this call.
    /// </summary>
    private bool pageFull;

    internal Pen BorderPen;

    internal Pen HeaderPen;

    internal Pen SeparatorPen;

    internal Color BackgroundColor;

    /// <summary>
    /// Settings and lookup tables read throughout. RenderPage also raises Options.PageCounter for
    /// each counted page.
    /// </summary>
    internal ReportModel Options;

    /// <summary>
    /// Data source for the group scan, the sections, the item rows, their history and their orders.
    /// </summary>
    internal RecordLoader Repository;

    private SolidBrush headerBrush;

    private SolidBrush cellBrush;

    /// <summary>
    /// Sets up empty collections and drawing defaults. groupKeys starts empty, so the first
    /// RenderPage call scans for groups.
    /// </summary>
    internal ReportPrinter23()
    {
        this.groupKeys = ListFactory3.qdf();
        this.startedSections = ListFactory3.qdf();
        this.finishedSections = ListFactory3.qdf();
        this.printedItems = ListFactory3.qdf();
        this.sections = SelfInstanceHolder193.rbo();
        this.pageData = HashtableFactory.qer();
        this.currentRow = HashtableFactory.qer();
        this.detailRow = HashtableFactory.qer();
        this.extraRow = HashtableFactory.qer();
        this.columns = ListFactory2.qcv();
        this.amounts = ListFactory2.qcv();
        this.codes = ListFactory2.qcv();
        this.itemKinds = SortedDictionaryFactory2.svv();
        this.nestedTotals = NestedDictionaryFactory.qfz();
        this.PageRecords = SelfInstanceHolder540.scj();
        this.currentItem = "";
        this.currentSection = "";
        this.headerPending = true;
        this.partCode = "";
        this.partAmount = "";
        this.RowsPerPage = 8;
        this.pageFull = true;
        this.BackgroundColor = SelfInstanceHolder471.rxb();
        this.headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        this.cellBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Draws one page per call and resumes from the state left in fields, so calls for one run must
    /// come in sequence. Options.UseStoredPages, read at the start of each page, chooses between
    /// two modes. A fresh pass computes each page and saves it to PageRecords. A replay draws the
    /// saved pages in order.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs args)
    {
        SizeF size;
        ArrayList rows = ListFactory2.qcv();
        // The four widths are measured from fixed strings in TitleFont before anything else on the
        // page.
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(300827), this.TitleFont);
        this.headingWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(300822), this.TitleFont);
        this.captionWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(305745), this.TitleFont);
        this.codeWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(305752), this.TitleFont);
        this.valueWidth = SizeReader.sje(ref size);
        // YPosition starts from HeightCalculator.sni applied to the page's margin bounds.
        Rectangle bounds = MarginCalculator.sub(args);
        this.YPosition = HeightCalculator.sni(ref bounds);

        // The group list is built only while it is empty. Each row with the group key adds its
        // trimmed value once, and the list is then sorted so groups always print in the same
        // order.
        if (ListCounter2.qel(this.groupKeys) == 0)
        {
            if (this.Repository.LoadItems(ref rows, "", ""))
            {
                for (int i = 0; i < ListCounter.qdr(rows); i++)
                {
                    this.currentRow = (Hashtable)ListAccess.qdb(rows, i);
                    if (KeyChecker.ppa(this.currentRow, StringTable.GetString(305733)))
                    {
                        // The contains check keeps groupKeys free of duplicates. Rows without the
                        // key are ignored.
                        if (!ListContains.qdl(this.groupKeys, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(305733))))))
                        {
                            ListAdder.qdh(this.groupKeys, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(305733)))));
                        }
                    }
                }
                ListSorter.svx(this.groupKeys, new ColumnSorter());
            }
            else
            {
                // When the load fails, a message box is shown and PageEndMarker.sud is called with
                // true before returning, so nothing is drawn on this page.
                MessageDisplay.qef(StringTable.GetString(305728), StringTable.GetString(305693), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(args, true);
                return;
            }
        }

        // Read from Options.UseStoredPages on every page, so the mode follows the option at the moment each
        // page is drawn.
        this.reprint = this.Options.UseStoredPages;
        // Fresh pass: works through groups from GroupIndex, and draws at most one item before
        // asking for the next page.
        if (!this.reprint)
        {
            while (this.GroupIndex < ListCounter2.qel(this.groupKeys))
            {
                this.groupKey = ObjectToString.ovo(ListIndexer.qep(this.groupKeys, this.GroupIndex));
                // sections is empty at the start of a group and after a group or part reset, so
                // LoadSections runs only then.
                if (SelfInstanceHolder195.rbs(this.sections) == 0)
                {
                    this.LoadSections(this.groupKey);
                }
                // A group with no non-empty section is skipped with the same resets as a finished
                // group. The loop then tries the next group on this same page.
                if (SelfInstanceHolder195.rbs(this.sections) == 0)
                {
                    this.GroupIndex++;
                    this.partIndex = 0;
                    ListClearer.qet(this.amounts);
                    ListClearer.qet(this.codes);
                    this.headerPending = true;
                    this.advanceGroup = false;
                    GroupHelper.qgh(this.printedItems);
                    GroupHelper.qgh(this.startedSections);
                    GroupHelper.qgh(this.finishedSections);
                    continue;
                }

                // itemKinds, itemCount and pageFull are reset for every pass. pageFull stays false
                // unless an item header is drawn below.
                SortedClearer.svz(this.itemKinds);
                this.itemCount = 0;
                this.pageFull = false;
                IEnumerator sectionKeys = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(this.sections));
                try
                {
                    while (EnumeratorMover.opj(sectionKeys))
                    {
                        string section = (string)EnumeratorCurrent2.pei(sectionKeys);
                        this.currentSection = section;
                        // Finished sections are skipped. OrderedDictionary keys come back in
                        // insertion order, so sections are tried in the order LoadSections created
                        // them.
                        if (ListContains.qdl(this.finishedSections, section))
                        {
                            continue;
                        }
                        OrderedDictionary sectionItems = (OrderedDictionary)SelfInstanceHolder203.rci(this.sections, section);
                        // A started section whose item count equals printedItems has nothing left
                        // to print. The comparison works because printedItems holds only names
                        // from this section and is cleared whenever a section ends.
                        if (ListContains.qdl(this.startedSections, section) && SelfInstanceHolder195.rbs(sectionItems) == ListCounter2.qel(this.printedItems))
                        {
                            // Part handling runs only once every section of the group has been
                            // started. Example with three amounts: successive completions raise
                            // partIndex to 1, 2 and 3 with moreParts set. At the fourth, partIndex
                            // becomes 4, moreParts is cleared and the loop breaks without
                            // finishing the section. On the next pass 4 fails the range test, the
                            // final else sets advanceGroup, and the group ends.
                            if (ListCounter2.qel(this.startedSections) == SelfInstanceHolder195.rbs(this.sections))
                            {
                                if (ListCounter.qdr(this.amounts) > 1 && this.partIndex < ListCounter.qdr(this.amounts) + 1)
                                {
                                    this.partIndex++;
                                    this.moreParts = true;
                                    if (this.partIndex > ListCounter.qdr(this.amounts))
                                    {
                                        this.moreParts = false;
                                        break;
                                    }
                                }
                                else if (ListCounter.qdr(this.amounts) == 1)
                                {
                                    // With exactly one amount, advanceGroup is set here as well.
                                    // The test after the loop accepts a count of 1, so the group
                                    // ends at once and moreParts has no effect.
                                    this.partIndex++;
                                    this.moreParts = true;
                                    this.advanceGroup = true;
                                }
                                else
                                {
                                    // Reached with no amounts, or with a partIndex already past
                                    // the count: the group is complete.
                                    this.advanceGroup = true;
                                }
                            }
                            // Clearing printedItems lets the next section compare its own item
                            // count from zero.
                            GroupHelper.qgh(this.printedItems);
                            ListAdder.qdh(this.finishedSections, section);
                        }
                        else
                        {
                            // The section still has items: the first one not yet printed is drawn,
                            // and the item loop always breaks after it.
                            if (!ListContains.qdl(this.startedSections, section))
                            {
                                ListAdder.qdh(this.startedSections, section);
                            }
                            IEnumerator itemKeys = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(sectionItems));
                            try
                            {
                                while (EnumeratorMover.opj(itemKeys))
                                {
                                    string item = (string)EnumeratorCurrent2.pei(itemKeys);
                                    if (ListContains.qdl(this.printedItems, item))
                                    {
                                        continue;
                                    }
                                    this.currentItem = item;
                                    ListAdder.qdh(this.printedItems, item);
                                    // BuildSummary must come first. It clears pageData and
                                    // rebuilds columns, which DrawHeader and DrawTable then fill
                                    // and read.
                                    this.BuildSummary(this.groupKey);
                                    this.headerPending = false;
                                    this.DrawHeader(args);
                                    this.pageFull = true;
                                    // When PageHasMore.suh reports true after the header, the
                                    // table, the counter updates and the save are all skipped for
                                    // this item.
                                    if (PageHasMore.suh(args))
                                    {
                                        break;
                                    }
                                    this.DrawTable(args);
                                    // Pages of these three sections neither get a RecordIndex nor
                                    // count in Options.PageCounter.
                                    if (StringComparer2.pho(this.currentSection, StringTable.GetString(305617)) && StringComparer2.pho(this.currentSection, StringTable.GetString(305608)) && StringComparer2.pho(this.currentSection, StringTable.GetString(305596)))
                                    {
                                        this.RecordIndex++;
                                        this.Options.PageCounter++;
                                    }
                                    // A page already saved under this RecordIndex is never
                                    // overwritten.
                                    if (bpf.syf(this.PageRecords, this.RecordIndex))
                                    {
                                        break;
                                    }
                                    // Pages of the three excluded sections are drawn but never
                                    // saved, so a replay does not show them.
                                    if (!StringComparer2.pho(this.currentSection, StringTable.GetString(305617)) || !StringComparer2.pho(this.currentSection, StringTable.GetString(305608)) || !StringComparer2.pho(this.currentSection, StringTable.GetString(305596)))
                                    {
                                        break;
                                    }
                                    // The saved value comes from HashtableCopier.qhj(pageData).
                                    // pageData itself is cleared and refilled by the next
                                    // BuildSummary.
                                    DictionaryPut.suj(this.PageRecords, this.RecordIndex, HashtableCopier.qhj(this.pageData));
                                    break;
                                }
                            }
                            finally
                            {
                                // The enumerator is disposed if it supports IDisposable, as
                                // foreach would do.
                                IDisposable disposable = (object)itemKeys as IDisposable;
                                if (disposable != null)
                                {
                                    DisposeHelper.ont(disposable);
                                }
                            }
                            // Once an item has been drawn, PageAdvancer.sul is called with true
                            // and the section loop stops. The next call resumes from the progress
                            // lists.
                            if (this.pageFull)
                            {
                                PageAdvancer.sul(args, true);
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = (object)sectionKeys as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }

                // The group ends only when advanceGroup is set and the amount count is 0, 1, or
                // one less than partIndex. The last case is the state after the part counter has
                // run one past the end. Example: three amounts with partIndex 4, since 3 equals 4
                // − 1.
                if ((ListCounter.qdr(this.amounts) == 0 || ListCounter.qdr(this.amounts) == 1 || ListCounter.qdr(this.amounts) == this.partIndex - 1) && this.advanceGroup)
                {
                    this.GroupIndex++;
                    this.partIndex = 0;
                    ListClearer.qet(this.amounts);
                    ListClearer.qet(this.codes);
                    this.headerPending = true;
                    this.advanceGroup = false;
                    this.moreParts = false;
                    GroupHelper.qgh(this.printedItems);
                    GroupHelper.qgh(this.startedSections);
                    DictClearer.suf(this.sections);
                    GroupHelper.qgh(this.finishedSections);
                }
                else if (this.moreParts)
                {
                    // Another part is due. Clearing sections, the started and finished lists and
                    // printedItems makes the next pass reload and draw every section of the same
                    // group again with the new partIndex.
                    this.headerPending = true;
                    this.moreParts = false;
                    GroupHelper.qgh(this.printedItems);
                    GroupHelper.qgh(this.startedSections);
                    DictClearer.suf(this.sections);
                    GroupHelper.qgh(this.finishedSections);
                }
                // If a page was drawn, the next page is requested and the group loop ends.
                // Otherwise the loop goes on to the next group on this same page.
                if (this.pageFull)
                {
                    PageAdvancer.sul(args, true);
                    break;
                }
            }

            // While groups remain, this call is done. GroupIndex equals the count only when every
            // group has been printed.
            if (this.GroupIndex != ListCounter2.qel(this.groupKeys))
            {
                return;
            }
            // End of run: all progress is reset so the next print run starts from the first group,
            // and IsFirstPage signals completion.
            this.GroupIndex = 0;
            this.RecordIndex = 0;
            this.IsFirstPage = true;
            GroupHelper.qgh(this.startedSections);
            GroupHelper.qgh(this.printedItems);
            GroupHelper.qgh(this.startedSections);
            DictClearer.suf(this.sections);
            GroupHelper.qgh(this.finishedSections);
            ListClearer.qet(this.amounts);
            ListClearer.qet(this.codes);
            this.headerPending = false;
            this.moreParts = false;
            this.partIndex = 0;
            return;
        }

        // Replay: each call draws the next stored page. RecordIndex counts from 1 to match the
        // keys in PageRecords.
        this.RecordIndex++;
        this.Options.PageCounter++;
        // IsFirstPage is cleared on the first replayed page and set again after the last one.
        if (this.RecordIndex == 1)
        {
            this.IsFirstPage = false;
        }
        // A stored page exists for this index: it becomes pageData and is drawn. PageAdvancer.sul
        // is called on every page except the last stored one. Example with three stored pages:
        // calls 1 and 2 request another page; call 3 does not, and the reset below sets
        // RecordIndex back to 0.
        if (this.RecordIndex - 1 < SelfInstanceHolder110.qvd(this.PageRecords))
        {
            this.pageData = SelfInstanceHolder111.qvf(this.PageRecords, this.RecordIndex);
            this.DrawHeader(args);
            this.pageFull = true;
            if (!PageHasMore.suh(args))
            {
                this.DrawTable(args);
            }
            if (this.RecordIndex != SelfInstanceHolder110.qvd(this.PageRecords))
            {
                PageAdvancer.sul(args, true);
            }
        }
        // With nothing stored, a blank value is written under one key and only the header is
        // drawn, from whatever pageData holds.
        if (SelfInstanceHolder110.qvd(this.PageRecords) == 0)
        {
            HashtableWriter2.pfw(this.pageData, StringTable.GetString(307170), "");
            this.DrawHeader(args);
        }
        // Before the last stored page the run goes on. At or past it, the counters reset so the
        // next replay starts again at page 1.
        if (this.RecordIndex < SelfInstanceHolder110.qvd(this.PageRecords))
        {
            return;
        }
        this.GroupIndex = 0;
        this.RecordIndex = 0;
        this.IsFirstPage = true;
    }

    /// <summary>
    /// Draws the title block and two header rows of labelled cells, left to right with a running x.
    /// On a fresh pass each value shown is also written into pageData; on replay (reprint) the
    /// value is read back from it, so both passes lay out the same text.
    /// </summary>
    private void DrawHeader(PrintPageEventArgs args)
    {
        // PrintContext.muj is shared, so its graphics are pointed at this page's graphics before
        // writer draws anything.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float left = MarginMath.sur(margins);
        SizeF size;
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        this.leftMargin = MarginMath.sur(margins);
        this.headerTop = this.YPosition;

        // BuildSummary has just cleared pageData, so on a fresh pass the section gets stored. On
        // replay, or if the key is already present, currentSection is taken from pageData instead.
        if (!this.reprint && !KeyChecker.ppa(this.pageData, StringTable.GetString(310801)))
        {
            HashtableWriter.qbp(this.pageData, StringTable.GetString(310801), this.currentSection);
        }
        else
        {
            this.currentSection = ObjectToString.ovo(HashtableReader.ppc(this.pageData, StringTable.GetString(310801)));
        }
        this.cellText = StringTable.GetString(310770);
        // lineHeight is the TitleFont height of one label and is the step between the header rows.
        size = writer.ebf(this.cellText, this.TitleFont);
        this.labelHeight = SizeHelper.qmh(ref size);
        float lineHeight = SizeHelper.qmh(ref size);
        // Options.TitlePrinter.gqc draws the title block and returns the Y position to continue from.
        this.YPosition = this.Options.TitlePrinter.gqc(StringJoiner.ConcatThree(StringTable.GetString(310748), this.currentSection, StringTable.GetString(310715)), args, this.TitleFont, this.DetailFont, this.headerBrush, this.cellBrush, this.BorderPen, this.YPosition, this.RecordIndex, false);
        // Cells after the title are left-aligned.
        AlignmentSetter.svb(format, StringAlignment.Near);
        float x = left;

        if (!this.reprint)
        {
            // The group key is stored on a fresh pass and restored on replay, so the address
            // lookup below uses the page's own group.
            HashtableWriter.qbp(this.pageData, StringTable.GetString(310712), this.groupKey);
        }
        else
        {
            this.groupKey = ObjectToString.ovo(HashtableReader.ppc(this.pageData, StringTable.GetString(310712)));
        }
        string customer = this.groupKey;
        ArrayList found = ListFactory2.qcv();
        string address = "";
        string query = StringJoiner.ConcatThree(StringTable.GetString(310498), customer, StringTable.GetString(310355));
        // The address is read from the first record FillRecordMaps returns for this group. It
        // stays empty if the lookup fails or returns no records.
        if (this.Repository.FillRecordMaps(ref found, StringTable.GetString(310347), StringTable.GetString(310330), query, false) && ListCounter.qdr(found) > 0)
        {
            Hashtable record = (Hashtable)ListAccess.qdb(found, 0);
            address = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(309216)));
        }

        // Each cell is measured with TitleFont and drawn as fill (labels only), then border, then
        // text, and x moves right by the measured width. Value cells get a border but no fill.
        this.cellText = StringTable.GetString(309192);
        size = writer.ebf(this.cellText, this.TitleFont);
        // Only this first label uses headerBrush; the later labels are filled with cellBrush.
        writer.ebc(this.headerBrush, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        x += SizeReader.sje(ref size);
        this.cellText = StringTable.GetString(308666);
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebc(this.cellBrush, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        x += SizeReader.sje(ref size);
        this.cellText = StringAppender.ovq(ObjectToString.ovo(customer), StringTable.GetString(308642));
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        // An extra gap of ConstantProvider.ohe(11) separates each label-and-value pair from the
        // next.
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
        this.cellText = StringTable.GetString(308689);
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebc(this.cellBrush, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        x += SizeReader.sje(ref size);
        this.cellText = address;
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
        this.cellText = StringTable.GetString(308518);
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebc(this.cellBrush, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        x += SizeReader.sje(ref size);

        if (!this.reprint)
        {
            // itemCount was set by BuildSummary for this item. On replay its saved text is shown
            // instead.
            this.cellText = IntToString.pvz(ref this.itemCount);
            HashtableWriter.qbp(this.pageData, StringTable.GetString(319143), this.cellText);
        }
        else
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageData, StringTable.GetString(319143)));
        }
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
        this.cellText = StringTable.GetString(319124);
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebc(this.cellBrush, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        x += SizeReader.sje(ref size);

        if (!this.reprint)
        {
            // Part cell: on the whole-group pass with presets for this group, it shows the sum of
            // every preset amount. On part pass n it shows code n, the group label for that code,
            // and amount n. Example: presets 10 and 5 show a total of 15 on pass 0, and pass 2
            // shows the second code with 5.
            if (KeyChecker.ppa(this.Options.GroupPresets, this.groupKey) && this.partIndex == 0)
            {
                float total = ConstantProvider.ohe(0);
                Hashtable amountsByCode = (Hashtable)HashtableReader.ppc(this.Options.GroupPresets, this.groupKey);
                IEnumerator codeKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(amountsByCode));
                try
                {
                    while (EnumeratorMover.opj(codeKeys))
                    {
                        string code = (string)EnumeratorCurrent2.pei(codeKeys);
                        // Each preset value is parsed from its text with ParseFloat, so the sum is
                        // a float.
                        total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(amountsByCode, code)));
                    }
                }
                finally
                {
                    IDisposable disposable = (object)codeKeys as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
                this.cellText = StringAppender.ovq(StringTable.GetString(322502), NumberParser2.FormatFloat(total, StringTable.GetString(322468)));
                this.partAmount = SelfInstanceHolder082.qsz(ref total);
                this.partCode = "";
            }
            else if (this.partIndex > 0 && ListCounter.qdr(this.codes) > this.partIndex - 1)
            {
                // The range test on the else-if keeps partIndex − 1 inside codes. amounts was
                // filled in step with codes, so the same index is valid there.
                string[] parts = new string[5];
                parts[0] = ObjectToString.ovo(ListAccess.qdb(this.codes, this.partIndex - 1));
                parts[1] = StringTable.GetString(322448);
                parts[2] = CultureTags.GetGroupLabel(this.Options, ObjectToString.ovo(ListAccess.qdb(this.codes, this.partIndex - 1)));
                parts[3] = StringTable.GetString(322442);
                parts[4] = ObjectToString.ovo(ListAccess.qdb(this.amounts, this.partIndex - 1));
                this.cellText = StringJoiner2.pke(parts);
                this.partCode = ObjectToString.ovo(ListAccess.qdb(this.codes, this.partIndex - 1));
                this.partAmount = ObjectToString.ovo(ListAccess.qdb(this.amounts, this.partIndex - 1));
            }
            HashtableWriter.qbp(this.pageData, StringTable.GetString(322438), this.cellText);
        }
        else
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageData, StringTable.GetString(322438)));
        }
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        // Moves down to the second header row.
        this.YPosition += lineHeight;

        x = left;
        this.cellText = StringTable.GetString(322434);
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebc(this.headerBrush, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        x += SizeReader.sje(ref size);
        if (!this.reprint)
        {
            // The item cell shows PathResolver.MapExtensionToMime of currentItem, saved for
            // replay.
            this.cellText = PathResolver.MapExtensionToMime(this.currentItem);
            HashtableWriter.qbp(this.pageData, StringTable.GetString(322425), this.cellText);
        }
        else
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageData, StringTable.GetString(322425)));
        }
        size = writer.ebf(this.cellText, this.TitleFont);
        writer.ebd(this.BorderPen, x, this.YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, format);
        // Two line steps leave one blank line before the table, and tableTop records where the
        // table starts.
        this.YPosition += lineHeight;
        this.YPosition += lineHeight;
        this.tableTop = this.YPosition;
    }

    /// <summary>
    /// Draws the table under the header. It has a heading row of the non-blank column names, two
    /// fixed label rows, and then one row per bucket of the sorted bucket table in pageData, each
    /// with one cell per non-blank column. Every width comes from one FooterFont measurement, so
    /// fresh and replayed pages get the same layout.
    /// </summary>
    private void DrawTable(PrintPageEventArgs args)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float x = MarginMath.sur(margins);
        float labelWidth;
        float columnWidth;
        SizeF size;
        StringFormat centerFormat = StringFormatFactory.suz();
        StringFormat rightFormat = StringFormatFactory.suz();
        StringFormat leftFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(centerFormat, StringAlignment.Center);
        AlignmentSetter.svb(rightFormat, StringAlignment.Far);
        AlignmentSetter.svb(leftFormat, StringAlignment.Near);
        Hashtable values = null;
        // Two fixed label rows. Their rowKeys and rowUnits are empty, which decides how they are
        // drawn below.
        string[] rowLabels = new string[] { StringTable.GetString(322078), StringTable.GetString(323154) };
        // bucketLabels has ConstantProvider.ohc(35) slots, of which the first eleven are filled.
        // It is indexed by bucket − ConstantProvider.ohc(172) for buckets above ohc(331).
        string[] bucketLabels = new string[ConstantProvider.ohc(35)];
        bucketLabels[0] = StringTable.GetString(323139);
        bucketLabels[1] = StringTable.GetString(323133);
        bucketLabels[2] = StringTable.GetString(323126);
        bucketLabels[3] = StringTable.GetString(323119);
        bucketLabels[4] = StringTable.GetString(323112);
        bucketLabels[5] = StringTable.GetString(323106);
        bucketLabels[6] = StringTable.GetString(322930);
        bucketLabels[7] = StringTable.GetString(322912);
        bucketLabels[8] = StringTable.GetString(326294);
        bucketLabels[9] = StringTable.GetString(326288);
        bucketLabels[10] = StringTable.GetString(326282);
        string[] rowKeys = new string[] { "", "" };
        string[] rowUnits = new string[] { "", "" };
        this.cellText = StringTable.GetString(326277);
        size = writer.ebf(this.cellText, this.FooterFont);
        labelWidth = SizeReader.sje(ref size);
        this.rowHeight = SizeHelper.qmh(ref size);
        // columnWidth is labelWidth divided by ConstantProvider.ohe(156). The label column is
        // labelWidth plus columnWidth / ohe(157) wide, and the data cells start right after it.
        columnWidth = labelWidth / ConstantProvider.ohe(156);
        x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);

        if (!this.Options.UseStoredPages)
        {
            // On a fresh pass the column list is saved in pageData through
            // SelfInstanceHolder043.qpz. On replay, columns is replaced by the saved list.
            HashtableWriter.qbp(this.pageData, StringTable.GetString(326233), SelfInstanceHolder043.qpz(this.columns));
        }
        else
        {
            this.columns = (ArrayList)HashtableReader.ppc(this.pageData, StringTable.GetString(326233));
        }
        // Blank or whitespace column names are skipped here and in every later column loop, so the
        // number of drawn columns can be lower than the list count.
        for (int col = 0; col < ListCounter.qdr(this.columns); col++)
        {
            if (!StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(this.columns, col))), ""))
            {
                writer.ebc(this.headerBrush, x, this.YPosition, columnWidth, this.rowHeight);
                writer.ebd(this.BorderPen, x, this.YPosition, columnWidth, this.rowHeight);
                // The heading text uses centerFormat, drawn from an x offset of columnWidth /
                // ConstantProvider.ohe(3).
                writer.ebe(CultureTags.MapCategoryName(ObjectToString.ovo(ListAccess.qdb(this.columns, col))), this.DetailFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.YPosition, centerFormat);
                x += columnWidth;
            }
        }

        for (int row = 0; row < rowLabels.Length; row++)
        {
            x = MarginMath.sur(margins);
            this.cellText = rowLabels[row];
            // A row with an empty key gets the header fill. The border and label are drawn for
            // every row.
            if (StringEquality.pmg(rowKeys[row], ""))
            {
                writer.ebc(this.headerBrush, x, this.YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), this.rowHeight);
            }
            writer.ebd(this.BorderPen, x, this.YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), this.rowHeight);
            writer.ebe(this.cellText, this.FooterFont, BrushProvider.qmb(), x, this.YPosition, leftFormat);
            x += labelWidth;
            // Only a row with a non-empty key draws its unit and reads a value table from pageData
            // under that key, giving one right-aligned cell per column.
            if (StringComparer2.pho(rowKeys[row], ""))
            {
                this.cellText = rowUnits[row];
                writer.ebe(this.cellText, this.FooterFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(157), this.YPosition, rightFormat);
                x += columnWidth / ConstantProvider.ohe(157);
                this.cellText = rowKeys[row];
                values = (Hashtable)HashtableReader.ppc(this.pageData, this.cellText);
                for (int col = 0; col < ListCounter.qdr(this.columns); col++)
                {
                    if (!StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(this.columns, col))), ""))
                    {
                        this.cellText = ObjectToString.ovo(ListAccess.qdb(this.columns, col));
                        // For rows 1 to 4 past the third column, the lookup key is passed through
                        // CultureTags.NormalizeCulture first.
                        if (row > 0 && row < 5 && col > 2)
                        {
                            this.cellText = CultureTags.NormalizeCulture(this.cellText);
                        }
                        if (KeyChecker.ppa(values, this.cellText))
                        {
                            this.cellText = ObjectToString.ovo(HashtableReader.ppc(values, this.cellText));
                            // Any of these four marker values prints as an empty cell, as does a
                            // missing key.
                            if (StringEquality.pmg(this.cellText, StringTable.GetString(326223)) || StringEquality.pmg(this.cellText, StringTable.GetString(326218)) || StringEquality.pmg(this.cellText, StringTable.GetString(326197)) || StringEquality.pmg(this.cellText, StringTable.GetString(326195)))
                            {
                                this.cellText = "";
                            }
                        }
                        else
                        {
                            this.cellText = "";
                        }
                        // Cell borders are drawn only for rows below ConstantProvider.ohc(121).
                        if (row < ConstantProvider.ohc(121))
                        {
                            writer.ebd(this.BorderPen, x, this.YPosition, columnWidth, this.rowHeight);
                        }
                        // Right-aligned text is anchored at the cell's right edge, x +
                        // columnWidth.
                        writer.ebe(this.cellText, this.FooterFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, rightFormat);
                        x += columnWidth;
                    }
                }
            }
            this.YPosition += this.rowHeight;
        }

        // The value from pageData is cast directly, so the key must hold a SortedDictionary<int,
        // Hashtable>. Its keys come out in ascending order.
        SortedDictionary<int, Hashtable> buckets = (SortedDictionary<int, Hashtable>)HashtableReader.ppc(this.pageData, StringTable.GetString(326189));
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bucketKeys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(buckets));
        try
        {
            while (EnumeratorMoveNextRef.svl(ref bucketKeys))
            {
                int bucket = EnumeratorCurrentRef.svj(ref bucketKeys);
                x = MarginMath.sur(margins);
                this.cellText = IntToString.pvz(ref bucket);
                // Bucket ohc(330) gets a caption line above it, written where the data cells
                // start.
                if (bucket == ConstantProvider.ohc(330))
                {
                    x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
                    writer.ebe(StringTable.GetString(326143), this.FooterFont, BrushProvider.qmb(), x, this.YPosition, leftFormat);
                    this.YPosition += this.rowHeight;
                    x = MarginMath.sur(margins);
                }
                // Buckets above ohc(331) get a named label and the cellBrush fill. Other buckets
                // show their number as the label.
                if (bucket > ConstantProvider.ohc(331))
                {
                    this.cellText = bucketLabels[bucket - ConstantProvider.ohc(172)];
                    writer.ebc(this.cellBrush, x, this.YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), this.rowHeight);
                }
                writer.ebd(this.BorderPen, x, this.YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), this.rowHeight);
                writer.ebe(this.cellText, this.FooterFont, BrushProvider.qmb(), x, this.YPosition, leftFormat);
                x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
                values = SelfInstanceHolder113.qvj(buckets, bucket);
                for (int col = 0; col < ListCounter.qdr(this.columns); col++)
                {
                    if (!StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(this.columns, col))), ""))
                    {
                        this.cellText = "";
                        string column = ObjectToString.ovo(ListAccess.qdb(this.columns, col));
                        if (KeyChecker.ppa(values, column))
                        {
                            this.cellText = ObjectToString.ovo(HashtableReader.ppc(values, column));
                            // Values are blanked as for the label rows, with one extra marker
                            // value.
                            if (StringEquality.pmg(this.cellText, StringTable.GetString(326223)) || StringEquality.pmg(this.cellText, StringTable.GetString(326218)) || StringEquality.pmg(this.cellText, StringTable.GetString(326197)) || StringEquality.pmg(this.cellText, StringTable.GetString(325067)) || StringEquality.pmg(this.cellText, StringTable.GetString(326195)))
                            {
                                this.cellText = "";
                            }
                        }
                        if (bucket > ConstantProvider.ohc(331))
                        {
                            writer.ebc(this.cellBrush, x, this.YPosition, columnWidth, this.rowHeight);
                        }
                        writer.ebd(this.BorderPen, x, this.YPosition, columnWidth, this.rowHeight);
                        writer.ebe(this.cellText, this.FooterFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, rightFormat);
                        x += columnWidth;
                    }
                }
                this.YPosition += this.rowHeight;
            }
        }
        finally
        {
            // The struct enumerator is disposed, as foreach would do.
            bucketKeys.Dispose();
        }
    }

    /// <summary>
    /// Computes what the table shows for currentItem in the given group. It loads the group's rows
    /// and skips rows and entries that do not apply. Each remaining entry becomes a weighted total
    /// that is added per column into numbered buckets. Per-bucket averages and the column list are
    /// then stored. It reads partIndex, currentItem and currentSection, so RenderPage must set them
    /// first.
    /// </summary>
    private void BuildSummary(string group)
    {
        ArrayList items = ListFactory2.qcv();
        ArrayList details = ListFactory2.qcv();
        ArrayList entries;
        ArrayList entry = null;
        Hashtable map;
        Hashtable bucketTotals;
        SortedDictionary<int, Hashtable> primary;
        SortedDictionary<int, Hashtable> secondary;
        SortedDictionary<int, Hashtable> averages = SortedDictionaryFactory.svd();
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        string query;
        string unitType = "";
        string statusCode = "";
        string location = "";
        string partCodeText = "";
        string column = "";
        int newCount;
        int usedCount;
        double weight = ConstantProvider.ohf(0);
        float factor = ConstantProvider.ohe(0);
        StatusResolver resolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        ScenarioCalculator calculator = new ScenarioCalculator();
        tags.Context = this.Options;
        tags.Helper = this.Repository;
        // columns always starts with the same two fixed names, and then gains each distinct column
        // value met.
        ListClearer.qet(this.columns);
        ListAppender.qex(this.columns, StringTable.GetString(265090));
        ListAppender.qex(this.columns, StringTable.GetString(265084));
        // primary collects the per-column sums that are averaged. secondary collects weight ×
        // multiplier for the diameter buckets.
        primary = this.jpl();
        secondary = this.jpl();
        // pageData is cleared here, so nothing from the previous page remains when DrawHeader
        // writes to it.
        HashtableClearer.qev(this.pageData);

        // amounts and codes are filled once per group, on the first call while amounts is empty.
        // The values come from the group's preset map in its Hashtable enumeration order and stay
        // until the group ends.
        if (ListCounter.qdr(this.amounts) == 0 && KeyChecker.ppa(this.Options.GroupPresets, group))
        {
            map = (Hashtable)HashtableReader.ppc(this.Options.GroupPresets, group);
            IEnumerator codeKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(map));
            try
            {
                while (EnumeratorMover.opj(codeKeys))
                {
                    string code = (string)EnumeratorCurrent2.pei(codeKeys);
                    ListAppender.qex(this.amounts, ObjectToString.ovo(HashtableReader.ppc(map, code)));
                    ListAppender.qex(this.codes, code);
                }
            }
            finally
            {
                IDisposable disposable = (object)codeKeys as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
        }
        if (this.partIndex != 0)
        {
            // On a part pass, partCodeText is that part's code and is passed to
            // ScenarioCalculator. On the whole-group pass it stays empty.
            partCodeText = ObjectToString.ovo(ListAccess.qdb(this.codes, this.partIndex - 1));
        }

        query = StringJoiner.ConcatThree(StringTable.GetString(265053), group, StringTable.GetString(265026));
        // If LoadItems fails nothing below runs: pageData stays cleared, itemCount keeps the 0
        // RenderPage set, and columns holds only the fixed names.
        if (this.Repository.LoadItems(ref items, query, ""))
        {
            newCount = 0;
            usedCount = 0;
            for (int i = 0; i < ListCounter.qdr(items); i++)
            {
                this.currentRow = (Hashtable)ListAccess.qdb(items, i);
                string itemCode = ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(265024)));
                // statusCode and location are declared outside the loop, so a row without the key
                // keeps the previous row's value. The same holds for column further down; unitType,
                // weight and factor are reset before each row's history lookup.
                if (KeyChecker.ppa(this.currentRow, StringTable.GetString(264991)))
                {
                    statusCode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(264991))));
                }
                if (KeyChecker.ppa(this.currentRow, StringTable.GetString(265845)))
                {
                    location = ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(265845)));
                }
                // Rows whose status equals this value count as new; every other row counts as
                // used. newCount later divides the bucket sums.
                if (StringEquality.pmg(statusCode, StringTable.GetString(265836)))
                {
                    newCount++;
                }
                else
                {
                    usedCount++;
                }
                string category = ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(265832)));
                query = StringJoiner.ConcatThree(StringTable.GetString(265653), itemCode, StringTable.GetString(265026));
                // These are reset before each lookup, so a row without history gets no unit type,
                // zero weight and no fixed rate.
                unitType = "";
                weight = ConstantProvider.ohf(0);
                factor = ConstantProvider.ohe(0);
                // Only the first history record is used.
                if (this.Repository.LoadHistory(ref details, query) && ListCounter.qdr(details) > 0)
                {
                    this.detailRow = (Hashtable)ListAccess.qdb(details, 0);
                    if (KeyChecker.ppa(this.detailRow, StringTable.GetString(265832)))
                    {
                        unitType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(265832))));
                    }
                    if (KeyChecker.ppa(this.detailRow, StringTable.GetString(265637)))
                    {
                        weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(265637))));
                    }
                    // factor is set only when Options.UseFixedRates is on. Once positive, it replaces the
                    // computed unit factor for this item.
                    if (KeyChecker.ppa(this.detailRow, StringTable.GetString(265632)) && this.Options.UseFixedRates)
                    {
                        factor = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(265632)))) * ConstantProvider.ohe(108);
                    }
                }

                // Only items listed in Options.ItemLines with the matching status contribute weights.
                if (!KeyChecker.ppa(this.Options.ItemLines, itemCode) || !StringEquality.pmg(statusCode, StringTable.GetString(265836)))
                {
                    continue;
                }
                entries = (ArrayList)HashtableReader.ppc(this.Options.ItemLines, itemCode);
                // Each entry is a list describing one lot. Entries with four or fewer elements are
                // skipped, so indices 0 to 4 always exist below; the last element holds the raw
                // total.
                for (int j = 0; j < ListCounter.qdr(entries); j++)
                {
                    entry = (ArrayList)ListAccess.qdb(entries, j);
                    if (ListCounter.qdr(entry) <= 4)
                    {
                        continue;
                    }
                    string lotNo = ObjectToString.ovo(ListAccess.qdb(entry, 0));
                    string itemName = ObjectToString.ovo(ListAccess.qdb(entry, 2));
                    string itemType = ObjectToString.ovo(ListAccess.qdb(entry, 4));
                    string dimension = ObjectToString.ovo(ListAccess.qdb(entry, 3));
                    // Only entries for the item being printed count.
                    if (StringComparer2.pho(itemName, this.currentItem))
                    {
                        continue;
                    }

                    // The section picks the order field that names the column. A section not
                    // listed leaves fieldName empty, and column then keeps its earlier value
                    // unless a fallback below sets it.
                    string fieldName = "";
                    if (StringEquality.pmg(this.currentSection, StringTable.GetString(265614)) || StringEquality.pmg(this.currentSection, StringTable.GetString(265589)))
                    {
                        fieldName = StringTable.GetString(265564);
                    }
                    else if (StringEquality.pmg(this.currentSection, StringTable.GetString(263022)))
                    {
                        fieldName = StringTable.GetString(262943);
                    }
                    else if (StringEquality.pmg(this.currentSection, StringTable.GetString(262850)) || StringEquality.pmg(this.currentSection, StringTable.GetString(262757)))
                    {
                        fieldName = StringTable.GetString(262547);
                    }
                    else if (StringEquality.pmg(this.currentSection, StringTable.GetString(262537)))
                    {
                        fieldName = StringTable.GetString(262447);
                    }

                    // Entries below a minimum dimension are dropped. The minimum comes from
                    // Options.AlternateThresholds when the category is configured for it and Options.ReportMode matches,
                    // and from Options.Thresholds otherwise. Items in neither table are kept.
                    if (StringEquality.pmg(ConfigReader.qhb(this.Options.Settings, category), StringTable.GetString(262441)) && StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(262421)))
                    {
                        if (KeyChecker.ppa(this.Options.AlternateThresholds, CultureTags.NormalizeCulture(itemName)))
                        {
                            string minimum = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(this.Options.AlternateThresholds, CultureTags.NormalizeCulture(itemName)), StringTable.GetString(271081)));
                            if (NumberParser2.ParseFloat(dimension) < NumberParser2.ParseFloat(minimum))
                            {
                                continue;
                            }
                        }
                    }
                    else if (KeyChecker.ppa(this.Options.Thresholds, CultureTags.NormalizeCulture(itemName)))
                    {
                        string minimum = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(this.Options.Thresholds, CultureTags.NormalizeCulture(itemName)), StringTable.GetString(271081)));
                        if (NumberParser2.ParseFloat(dimension) < NumberParser2.ParseFloat(minimum))
                        {
                            continue;
                        }
                    }

                    // lotKey names one lot of one item and is the key into Options.MappedKeys, PrimaryKeys and
                    // SecondaryKeys.
                    string lotKey = StringJoiner.ConcatThree(itemCode, StringTable.GetString(265655), lotNo);
                    if (KeyChecker.ppa(this.Options.MappedKeys, lotKey))
                    {
                        // A lot listed in Options.MappedKeys is collapsed to one of two types. isSpecial
                        // below is computed after this and sees the collapsed type.
                        if (StringEquality.pmg(itemType, StringTable.GetString(271070)) || StringEquality.pmg(itemType, StringTable.GetString(271066)) || StringEquality.pmg(itemType, StringTable.GetString(271050)) || StringEquality.pmg(itemType, StringTable.GetString(271048)))
                        {
                            itemType = StringTable.GetString(271048);
                        }
                        else
                        {
                            itemType = StringTable.GetString(271039);
                        }
                    }

                    bool isSpecial = StringEquality.pmg(itemType, StringTable.GetString(271070)) || StringEquality.pmg(itemType, StringTable.GetString(271066)) || StringEquality.pmg(itemType, StringTable.GetString(271050));
                    string mode = StringTable.GetString(271017);
                    if (isSpecial)
                    {
                        mode = StringTable.GetString(270987);
                    }
                    string flags = "";
                    string statusText = "";
                    string label = "";
                    query = FormatJoiner.phc(StringTable.GetString(270980), itemCode, StringTable.GetString(274664), lotNo);
                    if (this.Repository.LoadOrders(ref details, query, "", false))
                    {
                        Hashtable record = (Hashtable)ListAccess.qdb(details, 0);
                        if (StringComparer2.pho(fieldName, ""))
                        {
                            column = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, fieldName)));
                        }
                        // In these two sections a non-empty field makes column the same string
                        // used as the separator in lotKey, instead of the field text.
                        if (StringEquality.pmg(fieldName, StringTable.GetString(265564)) && StringEquality.pmg(this.currentSection, StringTable.GetString(265589)) && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(265564)))), ""))
                        {
                            column = StringTable.GetString(265655);
                        }
                        if (StringEquality.pmg(fieldName, StringTable.GetString(262547)) && StringEquality.pmg(this.currentSection, StringTable.GetString(262757)) && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262547)))), ""))
                        {
                            column = StringTable.GetString(265655);
                        }
                        // When no column was found, the second fixed column name is used if the
                        // relevant order fields are blank. With Options.dnz set, the section tied
                        // to the fourth field checks only that field and other sections check all
                        // four; without it, three fields are checked.
                        if (StringEquality.pmg(column, ""))
                        {
                            if (this.Options.dnz)
                            {
                                if (StringEquality.pmg(fieldName, StringTable.GetString(262447)))
                                {
                                    if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262447)))), ""))
                                    {
                                        column = StringTable.GetString(265084);
                                    }
                                }
                                else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(265564)))), "")
                                    && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262943)))), "")
                                    && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262547)))), "")
                                    && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262447)))), ""))
                                {
                                    column = StringTable.GetString(265084);
                                }
                            }
                            else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(265564)))), "")
                                && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262943)))), "")
                                && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262547)))), ""))
                            {
                                column = StringTable.GetString(265084);
                            }
                        }
                        // flags gains one fixed piece for each non-blank order field, always in
                        // the same field order, and is passed to ScenarioCalculator.
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262447)))), ""))
                        {
                            flags = StringAppender.ovq(flags, StringTable.GetString(274540));
                        }
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262547)))), ""))
                        {
                            flags = StringAppender.ovq(flags, StringTable.GetString(274524));
                        }
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(262943)))), ""))
                        {
                            flags = StringAppender.ovq(flags, StringTable.GetString(274519));
                        }
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(265564)))), ""))
                        {
                            flags = StringAppender.ovq(flags, StringTable.GetString(274501));
                        }
                        // label and statusText stay empty when the order lookup fails.
                        label = CultureTags.GetCategoryLabel(itemName, itemType, location, this.Options.Culture);
                        statusText = resolver.ResolveStatus(record, location, this.Options, label);
                    }
                    // A new column value extends columns, which DrawTable turns into another table
                    // column.
                    if (!KeyExists2.qgx(this.columns, column))
                    {
                        ListAppender.qex(this.columns, column);
                    }
                    if (!SortedContains.swb(this.itemKinds, itemName))
                    {
                        SortedAdder.swd(this.itemKinds, itemName, StringTable.GetString(274459));
                    }

                    // unitFactor = weight × ohf(127) / diameter² × multiplier, with lengthFactor
                    // fixed at 1. A diameter of 0 makes the double division produce infinity or
                    // NaN instead of throwing.
                    double lengthFactor = ConstantProvider.ohf(1);
                    double diameter = NumberParser2.ParseDouble(dimension);
                    double multiplier = CultureTags.GetFactor(itemName, group, itemType, this.Options);
                    double unitFactor = weight * ConstantProvider.ohf(127) / (diameter * diameter) * lengthFactor * multiplier;
                    // A positive fixed rate overrides the computed value. factor was scaled by
                    // ConstantProvider.ohe(108) when it was read, so ohe(108) / factor is, up to
                    // float rounding, one over the parsed rate: a rate of 4 gives 0.25.
                    if (factor > ConstantProvider.ohe(0))
                    {
                        unitFactor = ConstantProvider.ohe(108) / factor;
                    }
                    // GetShareTable supplies the three shares used below to reduce the total.
                    map = tags.GetShareTable(itemCode, lotNo, itemName, dimension, itemType, location);
                    double firstShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(map, StringTable.GetString(274457))));
                    double secondShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(map, StringTable.GetString(274438))));
                    double thirdShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(map, StringTable.GetString(276467))));
                    double total;
                    // For Options.LayoutType 1 or 2 the raw total goes through ScenarioCalculator and is
                    // replaced by one value of the breakdown; firstPart is true only for part 0.
                    if (this.Options.LayoutType == 1 || this.Options.LayoutType == 2)
                    {
                        bool firstPart = false;
                        if (this.partIndex == 0)
                        {
                            firstPart = true;
                        }
                        // The raw total is the entry's last element. The breakdown replaces it
                        // with one of its values.
                        total = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, ListCounter.qdr(entry) - 1)));
                        CacheClearer.qgf(breakdown);
                        breakdown = calculator.BuildPrimaryBreakdown(this.Options, firstPart, total, weight, multiplier, itemName, group, statusText, partCodeText, category, flags, label, mode, dimension, itemType, factor);
                        total = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(276431));
                    }
                    else
                    {
                        total = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, ListCounter.qdr(entry) - 1)));
                    }
                    // Each share removes total × share / ohf(6), so the net is total × (1 − (s1 +
                    // s2 + s3) / ohf(6)) before unitFactor is applied.
                    double firstPortion = total * (firstShare / ConstantProvider.ohf(6));
                    double secondPortion = total * (secondShare / ConstantProvider.ohf(6));
                    double thirdPortion = total * (thirdShare / ConstantProvider.ohf(6));
                    total = total - thirdPortion - secondPortion - firstPortion;
                    total *= unitFactor;
                    // One unit type gets a further multiplication by ConstantProvider.ohf(8).
                    if (StringEquality.pmg(unitType, StringTable.GetString(271024)))
                    {
                        total *= ConstantProvider.ohf(8);
                    }

                    double firstValue = ConstantProvider.ohf(0);
                    double secondValue = ConstantProvider.ohf(0);
                    // Put simply, total goes to secondValue when the type is the first collapsed
                    // type and the lot is not in PrimaryKeys, or the type is the second collapsed
                    // type and the lot is not in SecondaryKeys. Every other entry puts it in
                    // firstValue. These are the same tests that guard the two secondValue buckets
                    // below, so secondValue reaches only those.
                    if ((!StringComparer2.pho(itemType, StringTable.GetString(271048)) && !ListContains.qdl(this.Options.PrimaryKeys, lotKey))
                        || (!StringComparer2.pho(itemType, StringTable.GetString(271039)) && (!StringEquality.pmg(itemType, StringTable.GetString(271039)) || !ListContains.qdl(this.Options.SecondaryKeys, lotKey))))
                    {
                        secondValue = total;
                    }
                    else
                    {
                        firstValue = total;
                    }

                    // isStandard is true for four types, or for any lot listed in SecondaryKeys.
                    bool isStandard = StringEquality.pmg(itemType, StringTable.GetString(274459)) || StringEquality.pmg(itemType, StringTable.GetString(276347)) || StringEquality.pmg(itemType, StringTable.GetString(276342)) || StringEquality.pmg(itemType, StringTable.GetString(276338)) || ListContains.qdl(this.Options.SecondaryKeys, lotKey);

                    // Standard entries add firstValue both to the bucket
                    // CultureTags.GetBucketIndex picks for the dimension and to bucket ohc(172).
                    // AddToBucket writes into the table that SelfInstanceHolder113.qvj returned.
                    map = SelfInstanceHolder113.qvj(primary, CultureTags.GetBucketIndex(dimension));
                    if (isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(172));
                    if (isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(332));
                    if (isSpecial)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(333));
                    if (StringEquality.pmg(itemType, StringTable.GetString(271048)) && !ListContains.qdl(this.Options.PrimaryKeys, lotKey))
                    {
                        this.AddToBucket(ref map, column, secondValue);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(334));
                    if (StringEquality.pmg(itemType, StringTable.GetString(271039)) && !ListContains.qdl(this.Options.SecondaryKeys, lotKey))
                    {
                        this.AddToBucket(ref map, column, secondValue);
                    }
                    // The seven diameter buckets each take firstValue, plus weight × multiplier in
                    // secondary, when the diameter is above that bucket's threshold. A single
                    // entry can land in several of them.
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(330));
                    bucketTotals = SelfInstanceHolder113.qvj(secondary, ConstantProvider.ohc(330));
                    if (diameter > ConstantProvider.ohf(207) && isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                        this.AddToBucket(ref bucketTotals, column, weight * multiplier);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(335));
                    bucketTotals = SelfInstanceHolder113.qvj(secondary, ConstantProvider.ohc(335));
                    if (diameter > ConstantProvider.ohf(193) && isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                        this.AddToBucket(ref bucketTotals, column, weight * multiplier);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(336));
                    bucketTotals = SelfInstanceHolder113.qvj(secondary, ConstantProvider.ohc(336));
                    if (diameter > ConstantProvider.ohf(208) && isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                        this.AddToBucket(ref bucketTotals, column, weight * multiplier);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(337));
                    bucketTotals = SelfInstanceHolder113.qvj(secondary, ConstantProvider.ohc(337));
                    if (diameter > ConstantProvider.ohf(209) && isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                        this.AddToBucket(ref bucketTotals, column, weight * multiplier);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(338));
                    bucketTotals = SelfInstanceHolder113.qvj(secondary, ConstantProvider.ohc(338));
                    if (diameter > ConstantProvider.ohf(210) && isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                        this.AddToBucket(ref bucketTotals, column, weight * multiplier);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(339));
                    bucketTotals = SelfInstanceHolder113.qvj(secondary, ConstantProvider.ohc(339));
                    if (diameter > ConstantProvider.ohf(211) && isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                        this.AddToBucket(ref bucketTotals, column, weight * multiplier);
                    }
                    map = SelfInstanceHolder113.qvj(primary, ConstantProvider.ohc(0));
                    bucketTotals = SelfInstanceHolder113.qvj(secondary, ConstantProvider.ohc(0));
                    if (diameter > ConstantProvider.ohf(212) && isStandard)
                    {
                        this.AddToBucket(ref map, column, firstValue);
                        this.AddToBucket(ref bucketTotals, column, weight * multiplier);
                    }
                }
            }

            // Options.TitlePrinter.gqa receives pageData before the averages are added.
            this.Options.TitlePrinter.gqa(ref this.pageData);
            // map is reused for every bucket and cleared first. What is stored in averages is the
            // result of HashtableCopier.qhj(map).
            map = HashtableFactory.qer();
            ListReset.svr(averages);
            SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bucketKeys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(primary));
            try
            {
                while (EnumeratorMoveNextRef.svl(ref bucketKeys))
                {
                    int bucket = EnumeratorCurrentRef.svj(ref bucketKeys);
                    bucketTotals = SelfInstanceHolder113.qvj(primary, bucket);
                    HashtableClearer.qev(map);
                    IEnumerator columnKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(bucketTotals));
                    try
                    {
                        while (EnumeratorMover.opj(columnKeys))
                        {
                            string key = (string)EnumeratorCurrent2.pei(columnKeys);
                            // Each per-column sum, including the running total AddToBucket keeps,
                            // is divided by newCount, passed to Rounder.qih with 1, and formatted.
                            // Example: a sum of 7.5 with newCount 3 gives 2.5. With newCount 0,
                            // the double division yields infinity or NaN.
                            double average = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucketTotals, key))) / newCount;
                            average = Rounder.qih(average, 1);
                            HashtableWriter.qbp(map, key, NumberParser2.FormatDouble(average, StringTable.GetString(281528)));
                        }
                    }
                    finally
                    {
                        IDisposable disposable = (object)columnKeys as IDisposable;
                        if (disposable != null)
                        {
                            DisposeHelper.ont(disposable);
                        }
                    }
                    DictionaryValueSetter.svp(averages, bucket, HashtableCopier.qhj(map));
                }
            }
            finally
            {
                bucketKeys.Dispose();
            }
            // The averages are stored in pageData as the result of ValueCollector.svt.
            HashtableWriter.qbp(this.pageData, StringTable.GetString(281408), ValueCollector.svt(averages));
            // itemCount is updated only when the group's rows loaded.
            this.itemCount = newCount + usedCount;
        }
        // The two fixed names go through bpi.syl, the list through bpj.syn, and then the names are
        // inserted at index 0, second first. The name added first at the top of the method
        // therefore leads, followed by the other fixed name and then the columns found.
        bpi.syl(this.columns, StringTable.GetString(265090));
        bpi.syl(this.columns, StringTable.GetString(265084));
        bpj.syn(this.columns);
        SelfInstanceHolder023.qol(this.columns, 0, StringTable.GetString(265084));
        SelfInstanceHolder023.qol(this.columns, 0, StringTable.GetString(265090));
    }

    /// <summary>
    /// Adds value to column in bucket and to a running total kept under a reserved key. Each stored
    /// amount is read back as text and parsed; a missing key starts at value. A column named like
    /// any of the three reserved keys is ignored, so the total is never added into itself. Example:
    /// on an empty bucket, adding 2.5 and then 1 to one column leaves 3.5 in that column and 3.5 in
    /// the total.
    /// </summary>
    private void AddToBucket(ref Hashtable bucket, string column, double value)
    {
        double current = ConstantProvider.ohf(0);
        if (StringEquality.pmg(column, StringTable.GetString(294771)) || StringEquality.pmg(column, StringTable.GetString(294721)) || StringEquality.pmg(column, StringTable.GetString(294695)))
        {
            return;
        }
        if (KeyChecker.ppa(bucket, column))
        {
            current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, column)));
            current += value;
            HashtableWriter2.pfw(bucket, column, SelfInstanceHolder020.qof(ref current));
        }
        else
        {
            HashtableWriter.qbp(bucket, column, SelfInstanceHolder020.qof(ref value));
        }
        // The total lives under the first reserved name, and it is updated the same way as the
        // column.
        if (KeyChecker.ppa(bucket, StringTable.GetString(294771)))
        {
            current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, StringTable.GetString(294771))));
            current += value;
            HashtableWriter2.pfw(bucket, StringTable.GetString(294771), SelfInstanceHolder020.qof(ref current));
            return;
        }
        HashtableWriter.qbp(bucket, StringTable.GetString(294771), SelfInstanceHolder020.qof(ref value));
    }

    /// <summary>
    /// Rebuilds sections for one group. Fixed sections are created in a fixed order, with a fourth
    /// only when Options.dnz is set, and each maps item names to a fixed value. They are filled
    /// from the orders of the group's items, and empty sections are removed at the end. An empty
    /// result makes RenderPage skip the group.
    /// </summary>
    private void LoadSections(string group)
    {
        ArrayList items = ListFactory2.qcv();
        ArrayList orders = ListFactory2.qcv();
        Hashtable order;
        string query;
        string itemCode;
        string itemName;
        OrderedDictionary section;
        // Creating every section first fixes their order in the OrderedDictionary, whatever order
        // the orders arrive in.
        DictClearer.suf(this.sections);
        SelfInstanceHolder073.qsh(this.sections, StringTable.GetString(294572), SelfInstanceHolder193.rbo());
        SelfInstanceHolder073.qsh(this.sections, StringTable.GetString(294592), SelfInstanceHolder193.rbo());
        SelfInstanceHolder073.qsh(this.sections, StringTable.GetString(294579), SelfInstanceHolder193.rbo());
        if (this.Options.dnz)
        {
            SelfInstanceHolder073.qsh(this.sections, StringTable.GetString(294563), SelfInstanceHolder193.rbo());
        }
        query = StringJoiner.ConcatThree(StringTable.GetString(294555), group, StringTable.GetString(294546));
        // If LoadItems fails, every section stays empty and is removed below.
        if (this.Repository.LoadItems(ref items, query, ""))
        {
            for (int i = 0; i < ListCounter.qdr(items); i++)
            {
                itemCode = ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(items, i), StringTable.GetString(294534)));
                query = StringJoiner.ConcatThree(StringTable.GetString(294513), itemCode, StringTable.GetString(294546));
                // Items whose orders fail to load are skipped.
                if (!this.Repository.LoadOrders(ref orders, query, "", false))
                {
                    continue;
                }
                for (int j = 0; j < ListCounter.qdr(orders); j++)
                {
                    order = (Hashtable)ListAccess.qdb(orders, j);
                    itemName = ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(294497)));
                    // Orders with these two statuses are skipped unless their lot (item code,
                    // separator, lot number) is listed in Options.PrimaryKeys or SecondaryKeys respectively.
                    if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(294492))), StringTable.GetString(294487))
                        && !ListContains.qdl(this.Options.PrimaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(294485), ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(294479))))))
                    {
                        continue;
                    }
                    if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(294492))), StringTable.GetString(294463))
                        && !ListContains.qdl(this.Options.SecondaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(294485), ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(294479))))))
                    {
                        continue;
                    }
                    // Each non-blank order field adds the item name to its own section, so one
                    // order can place the same name in several sections.
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(294387)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(this.sections, StringTable.GetString(294572)))
                        {
                            SelfInstanceHolder073.qsh(this.sections, StringTable.GetString(294572), SelfInstanceHolder193.rbo());
                        }
                        section = (OrderedDictionary)SelfInstanceHolder203.rci(this.sections, StringTable.GetString(294572));
                        // Duplicate names are dropped, so each item appears once per section and
                        // the section's count is the number of items RenderPage prints for it.
                        if (!SelfInstanceHolder403.rrv(section, itemName))
                        {
                            SelfInstanceHolder073.qsh(section, itemName, StringTable.GetString(294381));
                        }
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(294370)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(this.sections, StringTable.GetString(294592)))
                        {
                            SelfInstanceHolder073.qsh(this.sections, StringTable.GetString(294592), SelfInstanceHolder193.rbo());
                        }
                        section = (OrderedDictionary)SelfInstanceHolder203.rci(this.sections, StringTable.GetString(294592));
                        if (!SelfInstanceHolder403.rrv(section, itemName))
                        {
                            SelfInstanceHolder073.qsh(section, itemName, StringTable.GetString(294381));
                        }
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(294338)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(this.sections, StringTable.GetString(294579)))
                        {
                            SelfInstanceHolder073.qsh(this.sections, StringTable.GetString(294579), SelfInstanceHolder193.rbo());
                        }
                        section = (OrderedDictionary)SelfInstanceHolder203.rci(this.sections, StringTable.GetString(294579));
                        if (!SelfInstanceHolder403.rrv(section, itemName))
                        {
                            SelfInstanceHolder073.qsh(section, itemName, StringTable.GetString(294381));
                        }
                    }
                    if (this.Options.dnz && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(361114)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(this.sections, StringTable.GetString(294563)))
                        {
                            SelfInstanceHolder073.qsh(this.sections, StringTable.GetString(294563), SelfInstanceHolder193.rbo());
                        }
                        section = (OrderedDictionary)SelfInstanceHolder203.rci(this.sections, StringTable.GetString(294563));
                        if (!SelfInstanceHolder403.rrv(section, itemName))
                        {
                            SelfInstanceHolder073.qsh(section, itemName, StringTable.GetString(294381));
                        }
                    }
                }
            }
        }
        // Empty sections are removed. The fourth section is checked only when Options.dnz is set.
        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(this.sections, StringTable.GetString(294572))) == 0)
        {
            DictionaryKeyRemover.syr(this.sections, StringTable.GetString(294572));
        }
        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(this.sections, StringTable.GetString(294592))) == 0)
        {
            DictionaryKeyRemover.syr(this.sections, StringTable.GetString(294592));
        }
        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(this.sections, StringTable.GetString(294579))) == 0)
        {
            DictionaryKeyRemover.syr(this.sections, StringTable.GetString(294579));
        }
        if (this.Options.dnz && SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(this.sections, StringTable.GetString(294563))) == 0)
        {
            DictionaryKeyRemover.syr(this.sections, StringTable.GetString(294563));
        }
    }

    /// <summary>
    /// Print passes the same args reference to RenderPage.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    /// <summary>
    /// IsComplete is IsFirstPage, which is true once a run over all groups or all stored pages has
    /// ended.
    /// </summary>
    internal bool IsComplete => IsFirstPage;
    internal float Position => YPosition;

    /// <summary>
    /// Gives a fresh bucket table from ReportPrinter.BuildBucketTable(339, 0). BuildSummary takes
    /// two per call, one for primary and one for secondary.
    /// </summary>
    private SortedDictionary<int, Hashtable> jpl() => ReportPrinter.BuildBucketTable(339, 0);
}
