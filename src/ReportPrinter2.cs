/*
 * Prints a multi-page report with one block of figures per item key and a closing summary, driven
 * by repeated RenderPage calls from a PrintPage event. RenderPage loads and sorts the item keys
 * once, then for each item calls CalculateItem. CalculateItem pulls records, history and orders
 * through Source, sums them per category with AddToTotals and AddValue, and writes the results
 * into pageValues, which DrawItemBlock lays out as a grid. Run-level tables and counters outlive
 * each item; once every item is printed, CalculateTotals folds them into pageValues for
 * DrawSummary, and RenderPage then resets them for the next run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// One instance serves a whole print run and can serve later runs too: itemKeys and columnHeaders
/// are filled on the first callback and kept, while the per-run accumulators are emptied at the end
/// of each summary. Context and Source are dereferenced on the first RenderPage, so they must be
/// assigned before printing starts. BodyFont, TitleFont and GridPen are used in drawing but are not
/// assigned anywhere here; only the two brushes are built by the constructor.
/// </summary>
internal sealed class ReportPrinter2
{
    /// <summary>
    /// Every collection is created up front, so the Count checks in RenderPage and the KeyChecker
    /// lookups in CalculateItem see empty tables rather than null. ColumnCount comes from the same
    /// ConstantProvider.ohc argument that DrawItemBlock and DrawSummary divide the page width by,
    /// so the field and the drawn grid agree only while both use that argument.
    /// </summary>
    internal ReportPrinter2()
    {
        this.itemKeys = ListFactory3.qdf();
        this.currentRow = HashtableFactory.qer();
        this.detailRow = HashtableFactory.qer();
        this.spareValues = HashtableFactory.qer();
        this.pageValues = HashtableFactory.qer();
        this.columnHeaders = ListFactory2.qcv();
        this.weightValues = ListFactory2.qcv();
        this.weightKeys = ListFactory2.qcv();
        this.scratchTable1 = HashtableFactory.qer();
        this.scratchTable2 = HashtableFactory.qer();
        this.scratchTable3 = HashtableFactory.qer();
        this.scratchTable4 = HashtableFactory.qer();
        this.scratchTable5 = HashtableFactory.qer();
        this.scratchTable6 = HashtableFactory.qer();
        this.scratchTable7 = HashtableFactory.qer();
        this.scratchTable8 = HashtableFactory.qer();
        this.scratchTable9 = HashtableFactory.qer();
        this.scratchTable10 = HashtableFactory.qer();
        this.categories = SortedDictionaryFactory2.svv();
        this.scratchTable11 = HashtableFactory.qer();
        this.scratchTable12 = HashtableFactory.qer();
        this.scratchTable13 = HashtableFactory.qer();
        this.scratchTable14 = HashtableFactory.qer();
        this.scratchTable15 = HashtableFactory.qer();
        this.itemDeviation = HashtableFactory.qer();
        this.itemMean = HashtableFactory.qer();
        this.groupDeviation = HashtableFactory.qer();
        this.groupMean = HashtableFactory.qer();
        this.secondaryDeviation = HashtableFactory.qer();
        this.secondaryMean = HashtableFactory.qer();
        this.weightedVariance = HashtableFactory.qer();
        this.weightedMean = HashtableFactory.qer();
        this.pooledVariance = HashtableFactory.qer();
        this.pooledMean = HashtableFactory.qer();
        this.sampleVariance = HashtableFactory.qer();
        this.sampleMean = HashtableFactory.qer();
        this.alternateVariance = HashtableFactory.qer();
        this.alternateMean = HashtableFactory.qer();
        this.nestedTotals = NestedDictionaryFactory.qfz();
        this.PageTables = SelfInstanceHolder540.scj();
        this.ColumnCount = ConstantProvider.ohc(15);
        this.needsHeader = ConstantProvider.ohc(3) != 0;
        // headerBrush wraps the colour returned by SelfInstanceHolder486.ryf, and shadeBrush wraps
        // SelfInstanceHolder458.rwb called with the same constant for all three arguments. Both
        // brushes are created here, are owned by this instance, and serve as cell backgrounds in
        // the block and summary title rows.
        this.HeaderColor = SelfInstanceHolder471.rxb();
        this.headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        this.shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Called once per printed page, with PageIndex choosing the mode. While items remain, it
    /// computes and draws as many item blocks as fit and asks for another page. Once PageIndex has
    /// passed the last item, it draws the run summary, possibly after one extra page when
    /// UseStoredPages is set and space runs short, and then resets the run state. The args
    /// reference is only passed on and is never replaced.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs args)
    {
        SizeF sizeF = default(SizeF);
        // One list serves both loads below; each load call receives it by reference and decides
        // what it holds afterwards.
        ArrayList arrayList = ListFactory2.qcv();
        Rectangle rectangle = MarginCalculator.sub(args);
        // The four label widths are measured again on every callback because each page's args
        // carry their own Graphics. The width of each label goes into its own field.
        sizeF = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(91932), this.BodyFont);
        this.labelWidth1 = SizeReader.sje(ref sizeF);
        sizeF = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(91922), this.BodyFont);
        this.labelWidth2 = SizeReader.sje(ref sizeF);
        sizeF = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(91895), this.BodyFont);
        this.labelWidth3 = SizeReader.sje(ref sizeF);
        sizeF = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(91917), this.BodyFont);
        this.labelWidth4 = SizeReader.sje(ref sizeF);
        // lineHeight is taken from the size of the last label measured; DrawHeader later
        // overwrites it with its own measurement.
        this.lineHeight = SizeHelper.qmh(ref sizeF);
        rectangle = MarginCalculator.sub(args);
        // YPosition restarts at the top of the margin bounds on every page. The summary path later
        // compares YPosition with this same value to tell whether anything has been drawn on the
        // page yet.
        this.YPosition = HeightCalculator.sni(ref rectangle);
        // The item list is built only while it is empty. Nothing in this class clears itemKeys, so
        // it is loaded on the first callback and reused for every later print run of this
        // instance.
        if (ListCounter2.qel(this.itemKeys) == 0)
        {
            if (this.Source.LoadItems(ref arrayList, "", ""))
            {
                // Each row adds its trimmed key field at most once, because ListContains is
                // checked before ListAdder. Three rows carrying the same key with different
                // surrounding spaces therefore give one entry, and rows that lack the field add
                // nothing.
                for (int num2 = ConstantProvider.ohc(1); num2 < ListCounter.qdr(arrayList); num2 += ConstantProvider.ohc(3))
                {
                    this.currentRow = (Hashtable)ListAccess.qdb(arrayList, num2);
                    if (KeyChecker.ppa(this.currentRow, StringTable.GetString(171824)))
                    {
                        if (!ListContains.qdl(this.itemKeys, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(171824))))))
                        {
                            ListAdder.qdh(this.itemKeys, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(171824)))));
                        }
                    }
                }
                // ColumnSorter fixes the order of the keys, and PageIndex indexes into this sorted
                // list, so items are printed in the sorter's order rather than the order in which
                // they were loaded.
                ColumnSorter sorter = new ColumnSorter();
                ListSorter.svx(this.itemKeys, sorter);
            }
            else
            {
                // When the item list cannot be loaded, a message box is shown and the page state
                // is set through PageEndMarker.sud before returning. No item or summary is drawn,
                // and itemKeys stays empty, so the next callback tries the load again.
                MessageDisplay.qef(StringTable.GetString(168696), StringTable.GetString(168607), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(args, ConstantProvider.ohc(3) != 0);
                return;
            }
        }
        // columnHeaders is built only once as well. Categories are gathered from the orders into
        // categories, whose sorted keys then follow the three fixed leading headers. Because
        // categories is cleared again before each CalculateItem, columnHeaders is the only place
        // that keeps this list.
        if (ListCounter.qdr(this.columnHeaders) == 0)
        {
            SortedClearer.svz(this.categories);
            if (this.Source.LoadOrders(ref arrayList, "", "", ConstantProvider.ohc(1) != 0))
            {
                for (int num2 = ConstantProvider.ohc(1); num2 < ListCounter.qdr(arrayList); num2 += ConstantProvider.ohc(3))
                {
                    this.currentRow = (Hashtable)ListAccess.qdb(arrayList, num2);
                    if (KeyChecker.ppa(this.currentRow, StringTable.GetString(168537)))
                    {
                        // Each category is added once; the value stored beside it is a fixed
                        // string, and only the keys are read afterwards.
                        if (!SortedContains.swb(this.categories, ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(168537)))))
                        {
                            SortedAdder.swd(this.categories, ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(168537))), StringTable.GetString(168532));
                        }
                    }
                }
            }
            // The list is cleared before appending so a partly filled list cannot leave
            // duplicates. The three fixed headers come first, then each category in the
            // dictionary's sort order, so categories added as C, A, B come out as A, B, C under an
            // ordinal comparer.
            ListClearer.qet(this.columnHeaders);
            ListAppender.qex(this.columnHeaders, StringTable.GetString(168527));
            ListAppender.qex(this.columnHeaders, StringTable.GetString(168518));
            ListAppender.qex(this.columnHeaders, StringTable.GetString(168507));
            foreach (string category in KeysOf.swf(this.categories))
            {
                ListAppender.qex(this.columnHeaders, category);
            }
        }
        // PageNumber counts pages within this run and is passed to the title printer.
        // Context.PageCounter advances by the same step but is not reset here, so it keeps
        // counting across runs.
        this.PageNumber += ConstantProvider.ohc(3);
        this.Context.PageCounter += ConstantProvider.ohc(3);
        // Item mode: PageIndex points at the next item to print. That item is computed before the
        // header is drawn, so its pageValues are ready when the drawing loop below begins.
        if (this.PageIndex < ListCounter2.qel(this.itemKeys))
        {
            this.currentKey = ObjectToString.ovo(ListIndexer.qep(this.itemKeys, this.PageIndex));
            // categories is emptied so that CalculateItem collects only this item's categories.
            SortedClearer.svz(this.categories);
            this.CalculateItem(this.currentKey);
            // While Context.UseStoredPages is false, each item's computed values are snapshotted per
            // PageIndex into PageTables. The copy is needed because pageValues is cleared and
            // refilled for the next item.
            if (!this.Context.UseStoredPages)
            {
                HashtableWriter.qbp(this.pageValues, StringTable.GetString(168497), this.currentKey);
                DictionaryPut.suj(this.PageTables, this.PageIndex, HashtableCopier.qhj(this.pageValues));
            }
            // DrawHeader moves YPosition below the title block, so the item blocks start under it.
            this.DrawHeader(args);
            this.needsHeader = ConstantProvider.ohc(3) != 0;
            // The drawing loop runs only when PageHasMore.suh returns false for these args;
            // otherwise the page ends with the header alone.
            if (!PageHasMore.suh(args))
            {
                float limit;
                do
                {
                    // Each pass draws the current item block and then checks whether a fixed
                    // number of further lines, counted in lineHeight, still fit above the bound
                    // read by RectRightEdgeReader.soa. If they fit, PageIndex moves to the next
                    // item and that item is computed at once, so its values are ready for the next
                    // pass; if not, PageIndex stays on the item just drawn.
                    this.DrawItemBlock(args);
                    float next = this.YPosition + this.lineHeight * ConstantProvider.ohe(40);
                    rectangle = MarginCalculator.sub(args);
                    if (next < RectRightEdgeReader.soa(ref rectangle))
                    {
                        this.PageIndex += ConstantProvider.ohc(3);
                        if (this.PageIndex < ListCounter2.qel(this.itemKeys))
                        {
                            // Before each further item on the same page, weightMode is set to the
                            // value the summary path restores, and weightValues is emptied.
                            this.weightMode = ConstantProvider.ohc(1);
                            ListClearer.qet(this.weightValues);
                            this.currentKey = ObjectToString.ovo(ListIndexer.qep(this.itemKeys, this.PageIndex));
                            SortedClearer.svz(this.categories);
                            this.CalculateItem(this.currentKey);
                            if (!this.Context.UseStoredPages)
                            {
                                HashtableWriter.qbp(this.pageValues, StringTable.GetString(168497), this.currentKey);
                                DictionaryPut.suj(this.PageTables, this.PageIndex, HashtableCopier.qhj(this.pageValues));
                            }
                        }
                    }
                    // The loop condition repeats the space test with the current YPosition. After
                    // a successful test YPosition has not changed, so the test passes again and
                    // the newly computed item is drawn; after a failed test, or once PageIndex
                    // reaches the item count, the loop ends.
                    limit = this.YPosition + this.lineHeight * ConstantProvider.ohe(40);
                    rectangle = MarginCalculator.sub(args);
                }
                while (limit < RectRightEdgeReader.soa(ref rectangle) && this.PageIndex < ListCounter2.qel(this.itemKeys));
            }
            // PageIndex moves once more on leaving, past the last item drawn on this page. If the
            // loop ended because the next item did not fit, PageIndex was left on the last drawn
            // item and this step moves it to the following one. PageAdvancer.sul is then called on
            // args so the print loop returns for the next page.
            this.PageIndex += ConstantProvider.ohc(3);
            PageAdvancer.sul(args, ConstantProvider.ohc(3) != 0);
            return;
        }
        if (this.PageIndex < ListCounter2.qel(this.itemKeys))
        {
            return;
        }
        // The summary needs about a fixed number of lines. If it would overflow the page while
        // Context.UseStoredPages is set, another page is requested and the summary is drawn on the next
        // callback.
        float bottom = this.YPosition + this.lineHeight * ConstantProvider.ohe(4);
        rectangle = MarginCalculator.sub(args);
        if (bottom > RectRightEdgeReader.soa(ref rectangle) && this.Context.UseStoredPages)
        {
            PageAdvancer.sul(args, ConstantProvider.ohc(3) != 0);
            return;
        }
        // A page requested only for the summary starts at the margin top. The header is redrawn
        // there only when YPosition still equals that start and UseStoredPages is set.
        float top = this.YPosition;
        rectangle = MarginCalculator.sub(args);
        if (top == HeightCalculator.sni(ref rectangle) && this.Context.UseStoredPages)
        {
            this.DrawHeader(args);
        }
        // CalculateTotals has to run before DrawSummary. It clears pageValues, which still holds
        // the last item's figures, and refills it with run totals; DrawSummary reads those along
        // with primaryTotal, secondaryTotal and the record and entry counters.
        this.CalculateTotals();
        this.DrawSummary(args);
        // Reset for the next run: PageIndex and PageNumber return to their starting constant, and
        // IsFirstPage is set, which IsComplete reports. No PageAdvancer call is made on this path.
        this.PageIndex = ConstantProvider.ohc(1);
        this.PageNumber = ConstantProvider.ohc(1);
        this.IsFirstPage = ConstantProvider.ohc(3) != 0;
        // weightKeys is cleared only here, so during a run it collects the preset keys of every
        // item.
        ListClearer.qet(this.weightValues);
        ListClearer.qet(this.weightKeys);
        // From here every run-level table and counter is emptied or reset, including
        // itemDeviation, itemMean and the variance and mean pairs that CalculateTotals reads.
        // Without this step, a second print run from the same instance would add onto the first
        // run's totals.
        HashtableClearer.qev(this.scratchTable1);
        HashtableClearer.qev(this.scratchTable2);
        HashtableClearer.qev(this.scratchTable3);
        HashtableClearer.qev(this.scratchTable4);
        HashtableClearer.qev(this.scratchTable5);
        HashtableClearer.qev(this.scratchTable6);
        HashtableClearer.qev(this.scratchTable7);
        HashtableClearer.qev(this.scratchTable8);
        HashtableClearer.qev(this.scratchTable9);
        HashtableClearer.qev(this.scratchTable10);
        SortedClearer.svz(this.categories);
        HashtableClearer.qev(this.scratchTable11);
        HashtableClearer.qev(this.scratchTable12);
        HashtableClearer.qev(this.scratchTable13);
        HashtableClearer.qev(this.scratchTable14);
        HashtableClearer.qev(this.scratchTable15);
        HashtableClearer.qev(this.itemDeviation);
        HashtableClearer.qev(this.itemMean);
        HashtableClearer.qev(this.groupDeviation);
        HashtableClearer.qev(this.groupMean);
        HashtableClearer.qev(this.secondaryDeviation);
        HashtableClearer.qev(this.secondaryMean);
        HashtableClearer.qev(this.weightedVariance);
        HashtableClearer.qev(this.weightedMean);
        HashtableClearer.qev(this.pooledVariance);
        HashtableClearer.qev(this.pooledMean);
        HashtableClearer.qev(this.sampleVariance);
        HashtableClearer.qev(this.sampleMean);
        HashtableClearer.qev(this.alternateVariance);
        HashtableClearer.qev(this.alternateMean);
        boi.swn(this.nestedTotals);
        // The counters go back to the constant they start from, and primaryTotal and
        // secondaryTotal, which CalculateItem grows once per item, are reset with them.
        this.processedCount = ConstantProvider.ohc(1);
        this.weightMode = ConstantProvider.ohc(1);
        this.primaryRecordCount = ConstantProvider.ohc(1);
        this.secondaryRecordCount = ConstantProvider.ohc(1);
        this.matchedCount = ConstantProvider.ohc(1);
        this.secondaryEntryCount = ConstantProvider.ohc(1);
        this.scratchValue1 = ConstantProvider.ohf(0);
        this.scratchValue2 = ConstantProvider.ohf(0);
        this.scratchValue3 = ConstantProvider.ohf(0);
        this.scratchValue4 = ConstantProvider.ohf(0);
        this.scratchValue5 = ConstantProvider.ohf(0);
        this.secondaryTotal = ConstantProvider.ohf(0);
        this.primaryTotal = ConstantProvider.ohf(0);
    }

    /// <summary>
    /// Before drawing, points the shared PrintContext.muj writer at this page's Graphics, because
    /// each callback's args bring their own Graphics. It then measures a fixed string to set
    /// lineHeight, lets Context.TitlePrinter.gqc draw the title block from the current YPosition,
    /// and adds one measured height of spacing. headerTop and headerBottom record where the block
    /// began and ended.
    /// </summary>
    private void DrawHeader(PrintPageEventArgs args)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        this.leftMargin = MarginMath.sur(margins);
        this.headerTop = this.YPosition;
        this.cellText = StringTable.GetString(177101);
        SizeF sizeF = writer.ebf(this.cellText, this.BodyFont);
        this.lineHeight = SizeHelper.qmh(ref sizeF);
        float height = SizeHelper.qmh(ref sizeF);
        // gqc receives both fonts, both brushes, GridPen, the current YPosition and PageNumber.
        // Its return value replaces YPosition, so the title printer decides where drawing
        // continues.
        this.YPosition = this.Context.TitlePrinter.gqc(StringTable.GetString(177079), args, this.BodyFont, this.TitleFont, this.headerBrush, this.shadeBrush, this.GridPen, this.YPosition, this.PageNumber, ConstantProvider.ohc(3) != 0);
        this.YPosition += height;
        this.headerBottom = this.YPosition;
    }

    /// <summary>
    /// Draws one item's block as rows of grid cells starting at YPosition, reading every value from
    /// pageValues as CalculateItem left it. The width inside the margins is split into equal
    /// columns by the same divisor as ColumnCount; labels span several columns and each figure
    /// takes one. Each row advances YPosition by the height of the text measured at its start.
    /// </summary>
    private void DrawItemBlock(PrintPageEventArgs args)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float x = MarginMath.sur(margins);
        Rectangle rectangle = MarginCalculator.sub(args);
        // Column width is the bounds width read by SelfInstanceHolder515.sal divided by a fixed
        // count. Every cell offset below is a multiple of this width, so the layout scales with
        // the paper and margins.
        float columnWidth = SelfInstanceHolder515.sal(ref rectangle) / ConstantProvider.ohc(15);
        SizeF sizeF = default(SizeF);
        // Three formats: centred for the shaded column titles, far-aligned for numbers and
        // near-aligned for labels. Far-aligned values are placed at x + columnWidth, the right
        // edge of their cell; near-aligned labels are placed at x.
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        StringFormat stringFormat2 = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat2, StringAlignment.Far);
        StringFormat stringFormat3 = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat3, StringAlignment.Near);
        Hashtable hashtable = null;
        // The height of this keyed string sets the height of the first row. cellText is then
        // replaced by the column titles, so the keyed text itself is not drawn.
        this.cellText = StringAppender.ovq(StringTable.GetString(177061), this.currentKey);
        sizeF = writer.ebf(this.cellText, this.BodyFont);
        // The first row starts past the wide label span and the narrower sub-label span, so the
        // two shaded titles sit over the two value columns of the rows below.
        x += columnWidth * ConstantProvider.ohe(20);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = StringTable.GetString(176949);
        // For each shaded title, ebc receives shadeBrush and ebd receives GridPen for the same
        // rectangle, and then ebe writes the centred text at an offset into the cell.
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.YPosition, stringFormat);
        x += columnWidth;
        this.cellText = StringTable.GetString(176942);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.YPosition, stringFormat);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        string key = this.currentKey;
        ArrayList rows = ListFactory2.qcv();
        string description = "";
        // The description is taken from the first row that Source.FillRecordMaps returns for a
        // filter wrapping the key in two fixed strings. The row is read only when the load
        // succeeds and returns more rows than the tested count; otherwise description stays empty
        // and the label shows the key with its fixed text alone.
        string filter = StringJoiner.ConcatThree(StringTable.GetString(176912), key, StringTable.GetString(176783));
        if (this.Source.FillRecordMaps(ref rows, StringTable.GetString(176764), StringTable.GetString(176162), filter, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(rows) > ConstantProvider.ohc(1))
        {
            hashtable = (Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1));
            description = ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(176137)));
        }
        // The label joins the key and description with fixed text and fills the wide label span
        // with headerBrush behind it.
        this.cellText = FormatJoiner.phc(StringTable.GetString(178148), this.currentKey, StringTable.GetString(178115), description);
        sizeF = writer.ebf(this.cellText, this.BodyFont);
        writer.ebc(this.headerBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(20), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(20), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(20);
        this.cellText = StringTable.GetString(178098);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        // The next two cells read nested tables from pageValues and show each table's entry under
        // the same fixed key. If a table lacks that entry, cellText keeps what it already held,
        // which here is the sub-label just drawn.
        hashtable = (Hashtable)HashtableReader.ppc(this.pageValues, StringTable.GetString(178064));
        if (KeyChecker.ppa(hashtable, StringTable.GetString(178052)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(178052)));
        }
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        hashtable = (Hashtable)HashtableReader.ppc(this.pageValues, StringTable.GetString(183286));
        if (KeyChecker.ppa(hashtable, StringTable.GetString(178052)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(178052)));
        }
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        // This label is outlined three columns wide while x moves on by the wide span, so the
        // second label starts at the same x as the sub-label in the row above, and the two values
        // line up under the shaded titles.
        this.cellText = StringTable.GetString(183910);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(20);
        this.cellText = StringTable.GetString(183898);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        // These values come straight from pageValues rather than from nested tables. A missing key
        // again leaves the previous cellText in place.
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(183786)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183786)));
        }
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(183782)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183782)));
        }
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = StringTable.GetString(183778);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        // This value is read without a presence check, so ObjectToString.ovo receives whatever
        // HashtableReader.ppc returns for the key.
        this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183755)));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        // The difference cell parses two pageValues counts as integers, subtracts them and
        // prefixes a fixed string. For example, 12 and 9 give 3, shown after the prefix. Unlike
        // the other figures, this cell is near-aligned at x.
        int difference = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183733)))) - NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183755))));
        this.cellText = StringAppender.ovq(StringTable.GetString(183749), IntToString.pvz(ref difference));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth;
        this.cellText = StringTable.GetString(183724);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        hashtable = (Hashtable)HashtableReader.ppc(this.pageValues, StringTable.GetString(183693));
        if (KeyChecker.ppa(hashtable, StringTable.GetString(178052)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(178052)));
        }
        // The nested value is parsed and then reformatted with a fixed format string, so the
        // printed precision comes from that format rather than from the rounding done in
        // CalculateItem.
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(183683));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(183674)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183674)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(183683));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = StringTable.GetString(183663);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183635)));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        // On this row x advances three columns after a one-column value, so the second label
        // starts one column further right than in the row above.
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = StringTable.GetString(183626);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(183506)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183506)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(183683));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(183501)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183501)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(183683));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = StringTable.GetString(183496);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183474)));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = StringTable.GetString(183471);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(183447)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183447)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(183683));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(183443)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(183443)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(183683));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        // Two advances: one for the last row, and one for a blank row that separates this block
        // from the next item's block.
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.YPosition += SizeHelper.qmh(ref sizeF);
    }

    /// <summary>
    /// Draws the end-of-run summary on the same column grid as DrawItemBlock. It reads run counters
    /// and totals held in fields, and values that CalculateTotals has just written into pageValues.
    /// It must follow CalculateTotals, which removes the last item's values from pageValues. After
    /// the grid, up to three text lines are printed, each with content only when its pageValues key
    /// exists.
    /// </summary>
    private void DrawSummary(PrintPageEventArgs args)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float x = MarginMath.sur(margins);
        Rectangle rectangle = MarginCalculator.sub(args);
        float columnWidth = SelfInstanceHolder515.sal(ref rectangle) / ConstantProvider.ohc(15);
        SizeF sizeF = default(SizeF);
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        StringFormat stringFormat2 = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat2, StringAlignment.Far);
        StringFormat stringFormat3 = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat3, StringAlignment.Near);
        Hashtable hashtable = null;
        // As in DrawItemBlock, the keyed string only sets the height of the first row; currentKey
        // still holds the key of the last item drawn.
        this.cellText = StringAppender.ovq(StringTable.GetString(182134), this.currentKey);
        sizeF = writer.ebf(this.cellText, this.BodyFont);
        x += columnWidth * ConstantProvider.ohe(20);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = StringTable.GetString(182126);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.YPosition, stringFormat);
        x += columnWidth;
        this.cellText = StringTable.GetString(182119);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.YPosition, stringFormat);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = StringTable.GetString(189266);
        sizeF = writer.ebf(this.cellText, this.BodyFont);
        writer.ebc(this.headerBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(20), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(20), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(20);
        this.cellText = StringTable.GetString(189257);
        // ebc is called first with shadeBrush and then with headerBrush for the same rectangle, so
        // the headerBrush call is the last one made on that cell.
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebc(this.headerBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        // primaryTotal and secondaryTotal are run sums of the scaled net and combined means, and
        // dividing by Context.dnv shows them per unit of that value. Because the numerators are
        // double, a dnv of zero gives infinity or NaN in the printed cell instead of an exception.
        this.cellText = NumberParser2.FormatDouble(this.primaryTotal / this.Context.dnv, StringTable.GetString(189235));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        this.cellText = NumberParser2.FormatDouble(this.secondaryTotal / this.Context.dnv, StringTable.GetString(189235));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = StringTable.GetString(189195);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        // matchedCount and secondaryEntryCount cover the whole run; the second is shown after a
        // fixed prefix and is near-aligned.
        this.cellText = IntToString.pvz(ref this.matchedCount);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        this.cellText = StringAppender.ovq(StringTable.GetString(189155), IntToString.pvz(ref this.secondaryEntryCount));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth;
        this.cellText = StringTable.GetString(189139);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        // Both nested tables are read here without a presence check, unlike the optional values
        // further down.
        hashtable = (Hashtable)HashtableReader.ppc(this.pageValues, StringTable.GetString(189114));
        this.cellText = ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(189110)));
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(189235));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        hashtable = (Hashtable)HashtableReader.ppc(this.pageValues, StringTable.GetString(189092));
        this.cellText = ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(189110)));
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(189235));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = StringTable.GetString(190231);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = IntToString.pvz(ref this.primaryRecordCount);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = StringTable.GetString(190203);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        // cellText is emptied before each optional value, so a missing key passes an empty string
        // to ParseDouble rather than the label drawn just before.
        this.cellText = "";
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(190163)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(190163)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(189235));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        this.cellText = "";
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(190158)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(190158)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(189235));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = StringTable.GetString(190120);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = IntToString.pvz(ref this.secondaryRecordCount);
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = StringTable.GetString(190101);
        writer.ebc(this.shadeBrush, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth * ConstantProvider.ohe(3), SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        x += columnWidth * ConstantProvider.ohe(3);
        this.cellText = "";
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(190048)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(190048)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(189235));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x += columnWidth;
        this.cellText = "";
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(189978)))
        {
            this.cellText = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(189978)));
        }
        this.cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.cellText), StringTable.GetString(189235));
        writer.ebd(this.GridPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref sizeF));
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.YPosition, stringFormat2);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref sizeF);
        // Two advances leave a blank row between the grid and the closing lines.
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = "";
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(189966)))
        {
            this.cellText = StringJoiner.ConcatThree(StringTable.GetString(189845), ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(189966))), StringTable.GetString(189789));
        }
        sizeF = writer.ebf(this.cellText, this.TitleFont);
        rectangle = MarginCalculator.sub(args);
        // The first closing line is far-aligned at the x that SelfInstanceHolder515.sal returns
        // for the bounds and is written in BodyFont, although it was measured in TitleFont.
        // YPosition is not advanced after it, so it shares a line with the next, left-aligned
        // TitleFont text.
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), SelfInstanceHolder515.sal(ref rectangle), this.YPosition, stringFormat2);
        this.cellText = "";
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(189785)))
        {
            this.cellText = StringJoiner.ConcatThree(StringTable.GetString(189780), ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(189785))), StringTable.GetString(189789));
        }
        sizeF = writer.ebf(this.cellText, this.TitleFont);
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        // Only the measured height of the second line moves YPosition, so the two texts on this
        // line share one advance.
        this.YPosition += SizeHelper.qmh(ref sizeF);
        this.cellText = "";
        if (KeyChecker.ppa(this.pageValues, StringTable.GetString(190048)))
        {
            // The last line shows again, wrapped in fixed text, the value that the grid printed
            // under the same key.
            this.cellText = StringJoiner.ConcatThree(StringTable.GetString(189673), ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(190048))), StringTable.GetString(189789));
        }
        sizeF = writer.ebf(this.cellText, this.TitleFont);
        writer.ebe(this.cellText, this.TitleFont, BrushProvider.qmb(), x, this.YPosition, stringFormat3);
        this.YPosition += SizeHelper.qmh(ref sizeF);
    }

    /// <summary>
    /// Computes every figure for one item, stores them in pageValues, and adds the item's share to
    /// the run-level accumulators. It loads the item's records and, for each record, its first
    /// history row. Primary-type records walk their entries from Context.ItemLines, and records of
    /// a second fixed type walk order rows from Source. After each record, per-record buffers are
    /// squared into sums of squares, so that means, variances and covariances across records can be
    /// formed at the end.
    /// </summary>
    private void CalculateItem(string itemKey)
    {
        ArrayList recordRows = ListFactory2.qcv();
        ArrayList detailRows = ListFactory2.qcv();
        ArrayList entryList = null;
        ArrayList entry = null;
        Hashtable values = null;
        Hashtable target = null;
        Hashtable thirdShares = HashtableFactory.qer();
        Hashtable firstShares = HashtableFactory.qer();
        Hashtable shareTotals = HashtableFactory.qer();
        Hashtable netShares = HashtableFactory.qer();
        Hashtable spareNumerators = HashtableFactory.qer();
        Hashtable extraDenominators = HashtableFactory.qer();
        Hashtable extraNumerators = HashtableFactory.qer();
        Hashtable spareDenominators = HashtableFactory.qer();
        Hashtable adjustedAmounts = HashtableFactory.qer();
        Hashtable shareA = HashtableFactory.qer();
        Hashtable shareB = HashtableFactory.qer();
        Hashtable shareC = HashtableFactory.qer();
        Hashtable mixNumerators = HashtableFactory.qer();
        Hashtable mixDenominators = HashtableFactory.qer();
        Hashtable sampleSums = HashtableFactory.qer();
        Hashtable sampleBuffer = HashtableFactory.qer();
        Hashtable sampleKeys = HashtableFactory.qer();
        Hashtable sampleSquares = HashtableFactory.qer();
        Hashtable crossSums = HashtableFactory.qer();
        Hashtable baseSums = HashtableFactory.qer();
        Hashtable baseBuffer = HashtableFactory.qer();
        Hashtable baseSquares = HashtableFactory.qer();
        Hashtable grossAmounts = HashtableFactory.qer();
        Hashtable netAmounts = HashtableFactory.qer();
        Hashtable primaryFactors = HashtableFactory.qer();
        Hashtable secondaryFactors = HashtableFactory.qer();
        Hashtable excludedFactors = HashtableFactory.qer();
        Hashtable primaryWeights = HashtableFactory.qer();
        Hashtable excludedWeights = HashtableFactory.qer();
        Hashtable scoreTotals = HashtableFactory.qer();
        Hashtable combinedWeights = HashtableFactory.qer();
        Hashtable combinedBuffer = HashtableFactory.qer();
        Hashtable combinedSquares = HashtableFactory.qer();
        Hashtable primarySums = HashtableFactory.qer();
        Hashtable primaryBuffer = HashtableFactory.qer();
        Hashtable primarySquares = HashtableFactory.qer();
        SortedDictionary<string, Hashtable> groupNumerators = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> groupDenominators = DictionaryFactory5.qgb();
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        string filter = "";
        string outcome = "";
        string itemId = "";
        string unitType = "";
        string recordType = "";
        string category = "";
        string rowValue = "";
        string groupName = "";
        string statusCode = "";
        string entryCode = "";
        string statusText = "";
        string flagsText = "";
        string categoryLabel = "";
        string extraText = "";
        string directionText = "";
        int matchedEntries = ConstantProvider.ohc(1);
        int secondaryEntries = ConstantProvider.ohc(1);
        int primaryRecords = ConstantProvider.ohc(1);
        int otherRecords = ConstantProvider.ohc(1);
        int entryCount = ConstantProvider.ohc(1);
        double sum = ConstantProvider.ohf(0);
        double mean = ConstantProvider.ohf(0);
        double unitPrice = ConstantProvider.ohf(0);
        double rowMeasure = ConstantProvider.ohf(0);
        double factor = ConstantProvider.ohf(0);
        double amount = ConstantProvider.ohf(0);
        double netAmount = ConstantProvider.ohf(0);
        double baseAmount = ConstantProvider.ohf(0);
        double weightAmount = ConstantProvider.ohf(0);
        double plainWeight = ConstantProvider.ohf(0);
        double variance = ConstantProvider.ohf(0);
        double partA = ConstantProvider.ohf(0);
        double partB = ConstantProvider.ohf(0);
        double partC = ConstantProvider.ohf(0);
        double rateA = ConstantProvider.ohf(0);
        double rateB = ConstantProvider.ohf(0);
        double rateC = ConstantProvider.ohf(0);
        double multiplier = ConstantProvider.ohf(1);
        double primaryFactor = ConstantProvider.ohf(0);
        double secondaryFactor = ConstantProvider.ohf(0);
        double rounded;
        float totalWeight = ConstantProvider.ohe(0);
        float overrideValue = ConstantProvider.ohe(0);
        bool excluded = false;
        // These helpers are created on every call; tags receives Context and Source so that
        // GetShareTable can use them.
        StatusResolver statusResolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        tags.Context = this.Context;
        tags.Helper = this.Source;
        ScenarioCalculator calculator = new ScenarioCalculator();
        // pageValues is emptied first, so every write below goes into a fresh table. RenderPage
        // copies the result into PageTables afterwards when UseStoredPages is false.
        HashtableClearer.qev(this.pageValues);
        DictionaryWriter.qgr(groupNumerators, StringTable.GetString(195151), HashtableFactory.qer());
        DictionaryWriter.qgr(groupNumerators, StringTable.GetString(195181), HashtableFactory.qer());
        DictionaryWriter.qgr(groupNumerators, StringTable.GetString(195153), HashtableFactory.qer());
        DictionaryWriter.qgr(groupDenominators, StringTable.GetString(195151), HashtableFactory.qer());
        DictionaryWriter.qgr(groupDenominators, StringTable.GetString(195181), HashtableFactory.qer());
        DictionaryWriter.qgr(groupDenominators, StringTable.GetString(195153), HashtableFactory.qer());
        ListClearer.qet(this.weightValues);

        // Weights for the item come from Context.GroupPresets. The list was cleared just before this, so
        // the count check is always true here, and weights are re-read on every call.
        if (ListCounter.qdr(this.weightValues) == 0 && KeyChecker.ppa(this.Context.GroupPresets, itemKey))
        {
            values = (Hashtable)HashtableReader.ppc(this.Context.GroupPresets, itemKey);
            foreach (string weightKey in EnumerableSource.qbx(values))
            {
                ListAppender.qex(this.weightValues, ObjectToString.ovo(HashtableReader.ppc(values, weightKey)));
                // weightKeys is not cleared in this method, so preset keys from successive items
                // pile up until the summary reset.
                ListAppender.qex(this.weightKeys, weightKey);
            }
        }
        // totalWeight sums the preset weights only while weightMode is zero, and otherwise keeps
        // its initial value. Presets of 2 and 3 give 5. Most per-category figures below are
        // multiplied by totalWeight, and several are divided by it.
        if (this.weightMode == 0)
        {
            for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(this.weightValues); i += ConstantProvider.ohc(3))
            {
                totalWeight += NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(this.weightValues, i)));
            }
        }
        // A filter built from fixed strings around itemKey selects the item's records. If the load
        // fails, the method returns with pageValues already cleared and without touching any
        // accumulator.
        filter = StringJoiner.ConcatThree(StringTable.GetString(195130), itemKey, StringTable.GetString(195116));
        if (!this.Source.LoadItems(ref recordRows, filter, ""))
        {
            return;
        }
        primaryRecords = ConstantProvider.ohc(1);
        otherRecords = ConstantProvider.ohc(1);
        // recordType, statusCode, unitType, unitPrice and overrideValue are declared outside this
        // loop and are set only when their field or history row is present, so a record that lacks
        // them reuses the previous record's values.
        for (int r = ConstantProvider.ohc(1); r < ListCounter.qdr(recordRows); r += ConstantProvider.ohc(3))
        {
            this.currentRow = (Hashtable)ListAccess.qdb(recordRows, r);
            itemId = ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(133850)));
            if (KeyChecker.ppa(this.currentRow, StringTable.GetString(133838)))
            {
                recordType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(133838))));
            }
            if (KeyChecker.ppa(this.currentRow, StringTable.GetString(133833)))
            {
                statusCode = ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(133833)));
            }
            // These counts drive every per-record mean below. primaryRecords counts rows whose
            // type equals the fixed primary type, and otherRecords counts every other row, of
            // whatever type.
            if (StringEquality.pmg(recordType, StringTable.GetString(133828)))
            {
                primaryRecords += ConstantProvider.ohc(3);
            }
            else
            {
                otherRecords += ConstantProvider.ohc(3);
            }
            groupName = ObjectToString.ovo(HashtableReader.ppc(this.currentRow, StringTable.GetString(133809)));
            filter = StringJoiner.ConcatThree(StringTable.GetString(133746), itemId, StringTable.GetString(195116));
            // Only the first history row is read. It supplies the unit type, the unit price and,
            // when Context.UseFixedRates is set, an override value scaled by a fixed factor.
            if (this.Source.LoadHistory(ref detailRows, filter) && ListCounter.qdr(detailRows) > ConstantProvider.ohc(1))
            {
                this.detailRow = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
                if (KeyChecker.ppa(this.detailRow, StringTable.GetString(133809)))
                {
                    unitType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(133809))));
                }
                if (KeyChecker.ppa(this.detailRow, StringTable.GetString(133730)))
                {
                    unitPrice = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(133730))));
                }
                if (KeyChecker.ppa(this.detailRow, StringTable.GetString(133715)) && this.Context.UseFixedRates)
                {
                    overrideValue = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(133715)))) * ConstantProvider.ohe(108);
                }
            }
            // netAmount is reset for each record and again for each entry, so a value never
            // carries from one entry into the next.
            netAmount = ConstantProvider.ohf(0);
            // Entries are processed only for primary-type records that have an entry list in
            // Context.ItemLines.
            if (KeyChecker.ppa(this.Context.ItemLines, itemId) && StringEquality.pmg(recordType, StringTable.GetString(133828)))
            {
                entryCount = ConstantProvider.ohc(1);
                // primaryRecordCount is the run-wide counterpart of primaryRecords;
                // CalculateTotals uses it for degrees of freedom.
                this.primaryRecordCount += ConstantProvider.ohc(3);
                entryList = (ArrayList)HashtableReader.ppc(this.Context.ItemLines, itemId);
                for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(entryList); j += ConstantProvider.ohc(3))
                {
                    netAmount = ConstantProvider.ohf(0);
                    entry = (ArrayList)ListAccess.qdb(entryList, j);
                    // Each entry is an ArrayList read at fixed positions, and only entries longer
                    // than the tested count are processed. Shorter entries skip this block but
                    // still reach the exclusion test after it, using outcome, entryCode and
                    // category left from the previous entry, with netAmount at its reset value.
                    if (ListCounter.qdr(entry) > ConstantProvider.ohc(13))
                    {
                        amount = ConstantProvider.ohf(0);
                        entryCode = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(1)));
                        category = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(2)));
                        outcome = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(13)));
                        rowValue = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(12)));
                        bool skipEntry;
                        // The threshold table is chosen per entry: the alternate table applies
                        // only when the record group's Settings entry and Context.ReportMode both
                        // match fixed strings. An entry is skipped when its normalised category
                        // has a threshold and rowValue parses below it, so a threshold of 5 skips
                        // 4.5 but keeps 5. Skipped entries also miss the sample sums, because
                        // continue moves straight to the next entry.
                        if (StringEquality.pmg(ConfigReader.qhb(this.Context.Settings, groupName), StringTable.GetString(133679)) && StringEquality.pmg(this.Context.ReportMode, StringTable.GetString(133490)))
                        {
                            skipEntry = KeyChecker.ppa(this.Context.AlternateThresholds, CultureTags.NormalizeCulture(category))
                                && NumberParser2.ParseFloat(rowValue) < NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(this.Context.AlternateThresholds, CultureTags.NormalizeCulture(category)), StringTable.GetString(133471))));
                        }
                        else
                        {
                            skipEntry = KeyChecker.ppa(this.Context.Thresholds, CultureTags.NormalizeCulture(category))
                                && NumberParser2.ParseFloat(rowValue) < NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(this.Context.Thresholds, CultureTags.NormalizeCulture(category)), StringTable.GetString(133471))));
                        }
                        if (skipEntry)
                        {
                            continue;
                        }
                        // For entries listed in Context.MappedKeys, the outcome is normalised to one of
                        // two fixed outcome strings before the exclusion test.
                        if (KeyChecker.ppa(this.Context.MappedKeys, StringJoiner.ConcatThree(itemId, StringTable.GetString(133748), entryCode)))
                        {
                            if (StringEquality.pmg(outcome, StringTable.GetString(195153)) || StringEquality.pmg(outcome, StringTable.GetString(133438)) || StringEquality.pmg(outcome, StringTable.GetString(133414)) || StringEquality.pmg(outcome, StringTable.GetString(133412)))
                            {
                                outcome = StringTable.GetString(133412);
                            }
                            else
                            {
                                outcome = StringTable.GetString(133410);
                            }
                        }
                        // excluded combines the outcome with membership of the composite key,
                        // itemId plus a fixed separator plus entryCode, in Context.PrimaryKeys and
                        // Context.SecondaryKeys. It decides which accumulators the entry feeds,
                        // and its repeat after this block decides whether netAmount enters the
                        // sample sums.
                        excluded = (!StringComparer2.pho(outcome, StringTable.GetString(133412)) && !ListContains.qdl(this.Context.PrimaryKeys, StringJoiner.ConcatThree(itemId, StringTable.GetString(133748), entryCode)))
                            || (!StringComparer2.pho(outcome, StringTable.GetString(133410)) && (!StringEquality.pmg(outcome, StringTable.GetString(133410)) || !ListContains.qdl(this.Context.SecondaryKeys, StringJoiner.ConcatThree(itemId, StringTable.GetString(133748), entryCode))));
                        // Entries count as matched only when Context.dpr holds the item key. An
                        // entry whose unit type equals the fixed type counts twice, in the
                        // per-item count and in the run-wide count alike.
                        if (KeyChecker.ppa(this.Context.dpr, itemKey) && !excluded)
                        {
                            matchedEntries += ConstantProvider.ohc(3);
                            if (StringEquality.pmg(unitType, StringTable.GetString(133361)))
                            {
                                matchedEntries += ConstantProvider.ohc(3);
                            }
                            this.matchedCount += ConstantProvider.ohc(3);
                            if (StringEquality.pmg(unitType, StringTable.GetString(133361)))
                            {
                                this.matchedCount += ConstantProvider.ohc(3);
                            }
                        }
                        // categories collects this item's categories; RenderPage emptied it before
                        // the call.
                        if (!SortedContains.swb(this.categories, category))
                        {
                            SortedAdder.swd(this.categories, category, StringTable.GetString(195151));
                        }
                        // directionText takes the second fixed string when outcome matches any of
                        // three fixed outcomes and the first otherwise; it is passed to the
                        // breakdown and score calculations.
                        directionText = StringTable.GetString(133234);
                        if (StringEquality.pmg(outcome, StringTable.GetString(195153)) || StringEquality.pmg(outcome, StringTable.GetString(133438)) || StringEquality.pmg(outcome, StringTable.GetString(133414)))
                        {
                            directionText = StringTable.GetString(133196);
                        }
                        flagsText = "";
                        statusText = "";
                        categoryLabel = "";
                        // Only the first order row for the item and entry is read. Each of four
                        // fields whose trimmed text passes StringComparer2.pho against the empty
                        // string appends its own fixed flag text, so flags appear in field order.
                        // categoryLabel and statusText come from the same row; if the load fails,
                        // all three stay empty.
                        filter = FormatJoiner.phc(StringTable.GetString(133182), itemId, StringTable.GetString(133155), entryCode);
                        if (this.Source.LoadOrders(ref detailRows, filter, "", ConstantProvider.ohc(1) != 0))
                        {
                            values = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(133123)))), ""))
                            {
                                flagsText = StringAppender.ovq(flagsText, StringTable.GetString(135153));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(135138)))), ""))
                            {
                                flagsText = StringAppender.ovq(flagsText, StringTable.GetString(135120));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(135105)))), ""))
                            {
                                flagsText = StringAppender.ovq(flagsText, StringTable.GetString(135087));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(135072)))), ""))
                            {
                                flagsText = StringAppender.ovq(flagsText, StringTable.GetString(135054));
                            }
                            categoryLabel = CultureTags.GetCategoryLabel(category, outcome, statusCode, this.Context.Culture);
                            statusText = statusResolver.ResolveStatus(values, statusCode, this.Context, categoryLabel);
                        }
                        factor = ConstantProvider.ohf(1);
                        rowMeasure = NumberParser2.ParseDouble(rowValue);
                        multiplier = CultureTags.GetFactor(category, itemKey, outcome, this.Context);
                        // primaryFactor and secondaryFactor differ only by multiplier. Both scale
                        // unitPrice by a fixed constant over the square of rowMeasure, so with
                        // rowMeasure 4 the divisor is 16, and a multiplier of 1.5 makes
                        // primaryFactor 1.5 times secondaryFactor. A rowMeasure of zero leaves the
                        // division to floating-point rules.
                        primaryFactor = unitPrice * ConstantProvider.ohf(127) / (rowMeasure * rowMeasure) * factor * multiplier;
                        secondaryFactor = unitPrice * ConstantProvider.ohf(127) / (rowMeasure * rowMeasure) * factor;
                        // A positive overrideValue replaces both factors with one value, a fixed
                        // constant over overrideValue, so multiplier then affects neither of them.
                        if (overrideValue > ConstantProvider.ohe(0))
                        {
                            primaryFactor = ConstantProvider.ohe(108) / overrideValue;
                            secondaryFactor = primaryFactor;
                        }
                        if (!excluded)
                        {
                            // adjustedAmounts receives the extra-unit amount: unitPrice, scaled by
                            // a fixed factor for the special unit type, times the fixed constant
                            // over rowMeasure squared, times the entry's field count beyond a
                            // fixed length, times multiplier. An entry exactly at that length adds
                            // zero.
                            int extraUnits = ListCounter.qdr(entry) - ConstantProvider.ohc(15);
                            partA = unitPrice;
                            if (StringEquality.pmg(unitType, StringTable.GetString(133361)))
                            {
                                partA *= ConstantProvider.ohf(8);
                            }
                            partB = partA * ConstantProvider.ohf(127) / (rowMeasure * rowMeasure) * extraUnits * multiplier;
                            this.AddToTotals(ref adjustedAmounts, category, partB);
                            partB = ConstantProvider.ohf(0);
                            partA = ConstantProvider.ohf(0);
                            // The share table supplies three rates for this entry; each rate is
                            // divided by a fixed divisor before it scales an amount.
                            values = tags.GetShareTable(itemId, entryCode, category, rowValue, outcome, statusCode);
                            rateA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(135004))));
                            rateB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(134946))));
                            rateC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(134924))));
                            amount = ConstantProvider.ohf(0);
                            factor = ConstantProvider.ohf(1);
                            weightAmount = ConstantProvider.ohf(0);
                            plainWeight = ConstantProvider.ohf(0);
                            // For two layout types, and only while IsCompact is false, the amount
                            // and weights come from calculator.BuildPrimaryBreakdown, read back by
                            // fixed keys. Otherwise they come from the entry's last field together
                            // with unitPrice and multiplier, or from the override formula when
                            // overrideValue is positive.
                            if ((this.Context.LayoutType == ConstantProvider.ohc(3) || this.Context.LayoutType == ConstantProvider.ohc(2)) && !this.IsCompact)
                            {
                                bool includeAll = ConstantProvider.ohc(3) != 0;
                                amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, ListCounter.qdr(entry) - ConstantProvider.ohc(3))));
                                // breakdown is cleared and then replaced by the returned
                                // dictionary, so only values from this call are read.
                                CacheClearer.qgf(breakdown);
                                breakdown = calculator.BuildPrimaryBreakdown(this.Context, includeAll, amount, unitPrice, multiplier, category, itemKey, statusText, extraText, groupName, flagsText, categoryLabel, directionText, rowValue, outcome, overrideValue);
                                amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(134911));
                                weightAmount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(134858)) * multiplier;
                                plainWeight = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(134858));
                                factor = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(134779));
                            }
                            else
                            {
                                amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, ListCounter.qdr(entry) - ConstantProvider.ohc(3)))) * factor;
                                weightAmount = unitPrice * multiplier * factor;
                                plainWeight = unitPrice * factor;
                                if (overrideValue > ConstantProvider.ohe(0))
                                {
                                    weightAmount = ConstantProvider.ohf(77) * NumberParser2.Square(rowMeasure / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108)) * factor;
                                    plainWeight = weightAmount;
                                }
                            }
                            // netAmount is worked out on a separate copy scaled by
                            // secondaryFactor, so it leaves out multiplier; this is the value that
                            // enters the sample statistics below.
                            double split = amount * secondaryFactor;
                            if (StringEquality.pmg(unitType, StringTable.GetString(133361)))
                            {
                                split *= ConstantProvider.ohf(8);
                            }
                            partA = split * (rateA / ConstantProvider.ohf(6));
                            partB = split * (rateB / ConstantProvider.ohf(6));
                            partC = split * (rateC / ConstantProvider.ohf(6));
                            split = split - partC - partB - partA;
                            netAmount = split;
                            // The main amount uses primaryFactor and is split into three rate
                            // parts. Take an amount of 100 whose scaled rates give parts 10, 20
                            // and 30: grossAmounts gets 100, firstShares 10, thirdShares 30,
                            // netShares 60 (the amount less the first and third parts),
                            // shareTotals 60 and netAmounts 40.
                            amount *= primaryFactor;
                            if (StringEquality.pmg(unitType, StringTable.GetString(133361)))
                            {
                                amount *= ConstantProvider.ohf(8);
                            }
                            this.AddToTotals(ref grossAmounts, category, amount);
                            partA = amount * (rateA / ConstantProvider.ohf(6));
                            this.AddToTotals(ref firstShares, category, partA);
                            partB = amount * (rateB / ConstantProvider.ohf(6));
                            partC = amount * (rateC / ConstantProvider.ohf(6));
                            this.AddToTotals(ref thirdShares, category, partC);
                            this.AddToTotals(ref netShares, category, amount - partC - partA);
                            this.AddToTotals(ref shareTotals, category, partA + partB + partC);
                            amount = amount - partC - partB - partA;
                            this.AddToTotals(ref netAmounts, category, amount);
                            // Factors and weights are summed per category too. Each Buffer table
                            // holds the current record only and is squared into a sum of squares
                            // after the record, while the matching Sums table and combinedWeights
                            // keep running totals.
                            this.AddToTotals(ref primaryFactors, category, primaryFactor);
                            this.AddToTotals(ref secondaryFactors, category, secondaryFactor);
                            this.AddToTotals(ref primaryWeights, category, weightAmount);
                            this.AddToTotals(ref combinedWeights, category, plainWeight);
                            this.AddToTotals(ref combinedBuffer, category, plainWeight);
                            this.AddToTotals(ref primarySums, category, plainWeight);
                            this.AddToTotals(ref primaryBuffer, category, plainWeight);
                            entryCount += ConstantProvider.ohc(3);
                            // baseAmount is unitPrice, or its override form when overrideValue is
                            // positive, and is summed into baseSums and into the per-record
                            // baseBuffer.
                            baseAmount = unitPrice;
                            if (overrideValue > ConstantProvider.ohe(0))
                            {
                                baseAmount = ConstantProvider.ohf(77) * NumberParser2.Square(rowMeasure / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108));
                            }
                            this.AddToTotals(ref baseSums, category, baseAmount);
                            this.AddToTotals(ref baseBuffer, category, baseAmount);
                            baseAmount *= totalWeight;
                        }
                        else
                        {
                            // Excluded entries still record their primaryFactor and weight, in
                            // separate tables, so excluded figures can be shown beside the
                            // included ones.
                            factor = ConstantProvider.ohf(1);
                            this.AddToTotals(ref excludedFactors, category, primaryFactor);
                            weightAmount = unitPrice * multiplier * factor;
                            if (overrideValue > ConstantProvider.ohe(0))
                            {
                                weightAmount = ConstantProvider.ohf(77) * NumberParser2.Square(rowMeasure / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108));
                            }
                            this.AddToTotals(ref excludedWeights, category, weightAmount);
                        }
                    }
                    // The exclusion test is run again here because entries that skipped the block
                    // above also reach this point. Only entries that are not excluded add
                    // netAmount to sampleSums, to the record buffer sampleBuffer and to
                    // sampleKeys.
                    excluded = (!StringComparer2.pho(outcome, StringTable.GetString(133412)) && !ListContains.qdl(this.Context.PrimaryKeys, StringJoiner.ConcatThree(itemId, StringTable.GetString(133748), entryCode)))
                        || (!StringComparer2.pho(outcome, StringTable.GetString(133410)) && (!StringEquality.pmg(outcome, StringTable.GetString(133410)) || !ListContains.qdl(this.Context.SecondaryKeys, StringJoiner.ConcatThree(itemId, StringTable.GetString(133748), entryCode))));
                    if (excluded)
                    {
                        continue;
                    }
                    this.AddToTotals(ref sampleSums, category, netAmount);
                    this.AddToTotals(ref sampleBuffer, category, netAmount);
                    this.AddValue(ref sampleKeys, category, netAmount);
                }
                // After all entries of a record, each key's record total is squared into
                // sampleSquares. Records with totals 3 and 5 leave sampleSums at 8, and
                // sampleSquares at Square(3) plus Square(5). sampleBuffer also holds the rollup
                // slots, so the total slot is squared as a whole record total.
                foreach (string key in EnumerableSource.qbx(sampleBuffer))
                {
                    double squared = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(sampleBuffer, key)));
                    squared = NumberParser2.Square(squared);
                    this.AddValue(ref sampleSquares, key, squared);
                }
                // crossSums pairs each category's record total with baseAmount, which is unitPrice
                // or its override form times entryCount, giving the sum of products used later for
                // the covariance. sampleKeys only supplies the keys here, and AddToTotals adds the
                // rollup slots to crossSums.
                foreach (string key in EnumerableSource.qbx(sampleKeys))
                {
                    baseAmount = unitPrice * entryCount;
                    if (overrideValue > ConstantProvider.ohe(0))
                    {
                        baseAmount = ConstantProvider.ohf(77) * NumberParser2.Square(rowMeasure / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108)) * entryCount;
                    }
                    double cross = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(sampleBuffer, key))) * baseAmount;
                    this.AddToTotals(ref crossSums, key, cross);
                }
                // The record buffers are emptied so the next record's squares start fresh, while
                // sampleSums and baseSums keep accumulating.
                HashtableClearer.qev(sampleBuffer);
                HashtableClearer.qev(sampleKeys);
                foreach (string key in EnumerableSource.qbx(baseBuffer))
                {
                    double squared = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseBuffer, key)));
                    squared = NumberParser2.Square(squared);
                    this.AddValue(ref baseSquares, key, squared);
                }
                HashtableClearer.qev(baseBuffer);
            }
            else if (StringEquality.pmg(recordType, StringTable.GetString(134665)))
            {
                this.secondaryRecordCount += ConstantProvider.ohc(3);
                int detailCount = ConstantProvider.ohc(1);
                filter = StringJoiner.ConcatThree(StringTable.GetString(133746), itemId, StringTable.GetString(195116));
                factor = ConstantProvider.ohf(1);
                if (this.Source.LoadOrders(ref detailRows, filter, "", ConstantProvider.ohc(1) != 0))
                {
                    for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(detailRows); j += ConstantProvider.ohc(3))
                    {
                        Hashtable detail = (Hashtable)ListAccess.qdb(detailRows, j);
                        if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(133786))), StringTable.GetString(133412)) && !ListContains.qdl(this.Context.PrimaryKeys, StringJoiner.ConcatThree(itemId, StringTable.GetString(133748), entryCode)))
                        {
                            continue;
                        }
                        if (!StringComparer2.pho(outcome, StringTable.GetString(133410)) && (!StringEquality.pmg(outcome, StringTable.GetString(133410)) || !ListContains.qdl(this.Context.SecondaryKeys, StringJoiner.ConcatThree(itemId, StringTable.GetString(133748), entryCode))))
                        {
                            continue;
                        }
                        rowValue = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(133781)));
                        string detailCategory = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(133809)));
                        bool skipDetail;
                        // Unlike the primary entries, a detail is skipped only when its value is
                        // also above the tested constant, so a value at or below it is kept even
                        // under a threshold.
                        if (StringEquality.pmg(ConfigReader.qhb(this.Context.Settings, groupName), StringTable.GetString(133679)) && StringEquality.pmg(this.Context.ReportMode, StringTable.GetString(133490)))
                        {
                            skipDetail = KeyChecker.ppa(this.Context.AlternateThresholds, CultureTags.NormalizeCulture(detailCategory))
                                && NumberParser2.ParseFloat(rowValue) < NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(this.Context.AlternateThresholds, CultureTags.NormalizeCulture(detailCategory)), StringTable.GetString(133471))))
                                && NumberParser2.ParseFloat(rowValue) > ConstantProvider.ohe(0);
                        }
                        else
                        {
                            skipDetail = KeyChecker.ppa(this.Context.Thresholds, CultureTags.NormalizeCulture(detailCategory))
                                && NumberParser2.ParseFloat(rowValue) < NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(this.Context.Thresholds, CultureTags.NormalizeCulture(detailCategory)), StringTable.GetString(133471))))
                                && NumberParser2.ParseFloat(rowValue) > ConstantProvider.ohe(0);
                        }
                        if (skipDetail)
                        {
                            continue;
                        }
                        weightAmount = unitPrice * factor;
                        // For one layout type, and only while IsCompact is false, the ComputeScore
                        // result is not used directly. factor becomes one of two constants
                        // according to NeedsRecalc after the call, and the weight is built from
                        // that factor and multiplier.
                        if (this.Context.LayoutType == ConstantProvider.ohc(2) && !this.IsCompact)
                        {
                            factor = this.Context.ScenarioCalculator.ComputeScore(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(133809))), itemKey, "", extraText, groupName, "", "", "", "", "", this.Context);
                            if (this.Context.ScenarioCalculator.NeedsRecalc)
                            {
                                factor = ConstantProvider.ohf(1);
                            }
                            else
                            {
                                factor = ConstantProvider.ohf(0);
                            }
                            weightAmount = unitPrice * multiplier * factor;
                        }
                        // Combined weights are keyed by the detail's own field rather than by an
                        // entry category, and AddToTotals also rolls them into the total slots
                        // that the pooled statistics read.
                        this.AddToTotals(ref combinedWeights, ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(133809))), weightAmount);
                        this.AddToTotals(ref combinedBuffer, ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(133809))), weightAmount);
                        this.AddToTotals(ref scoreTotals, ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(133809))), weightAmount);
                        // Counts are kept at three levels: secondaryEntries for this item,
                        // secondaryEntryCount for the run and detailCount for this record.
                        secondaryEntries += ConstantProvider.ohc(3);
                        this.secondaryEntryCount += ConstantProvider.ohc(3);
                        detailCount += ConstantProvider.ohc(3);
                    }
                }
                factor = ConstantProvider.ohf(1);
                weightAmount = ConstantProvider.ohf(0);
                if (this.Context.LayoutType == ConstantProvider.ohc(142))
                {
                    double weightSum = ConstantProvider.ohf(0);
                    double weight = ConstantProvider.ohf(0);
                    if (KeyChecker.ppa(this.Context.GroupPresets, itemKey))
                    {
                        values = (Hashtable)HashtableReader.ppc(this.Context.GroupPresets, itemKey);
                        foreach (string key in EnumerableSource.qbx(values))
                        {
                            weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, key)));
                            weightSum += weight;
                        }
                        foreach (string key in EnumerableSource.qbx(values))
                        {
                            double score = this.Context.ScenarioCalculator.ComputeScore(category, itemKey, statusText, key, groupName, flagsText, categoryLabel, directionText, rowValue, outcome, this.Context);
                            weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, key)));
                            double portion = unitPrice * multiplier * score;
                            portion *= weight / weightSum;
                            weightAmount += portion;
                        }
                    }
                    else
                    {
                        factor = this.Context.ScenarioCalculator.ComputeScore(category, itemKey, statusText, StringTable.GetString(134591), groupName, flagsText, categoryLabel, directionText, rowValue, outcome, this.Context);
                        weightAmount = unitPrice * multiplier * factor;
                    }
                }
                else
                {
                    weightAmount = unitPrice * multiplier * factor;
                }
                weightAmount = unitPrice * detailCount * factor;
            }
            // This runs after every record, whatever its type: the record's combined and primary
            // buffers are squared into their sums of squares and then emptied.
            foreach (string key in EnumerableSource.qbx(combinedBuffer))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(combinedBuffer, key)));
                partB = NumberParser2.Square(partB);
                this.AddValue(ref combinedSquares, key, partB);
            }
            HashtableClearer.qev(combinedBuffer);
            foreach (string key in EnumerableSource.qbx(primaryBuffer))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryBuffer, key)));
                partB = NumberParser2.Square(partB);
                this.AddValue(ref primarySquares, key, partB);
            }
            HashtableClearer.qev(primaryBuffer);
        }
        // Context.TitlePrinter.gqa receives pageValues by reference before any figure is written,
        // so anything it places there sits beside the keys written below, or is overwritten by
        // them.
        this.Context.TitlePrinter.gqa(ref this.pageValues);

        // From here the accumulated tables become pageValues entries. Most per-category sums are
        // divided by primaryRecords to give a per-record mean and multiplied by totalWeight; a
        // primaryRecords of zero leaves those divisions to floating-point rules.
        string totalKey = StringTable.GetString(134495);
        values = HashtableFactory.qer();
        // For example, a gross sum of 200 over 4 primary records with totalWeight 5 gives 200 / 4
        // × 5 = 250, which is then rounded by Rounder.qih.
        foreach (string key in EnumerableSource.qbx(grossAmounts))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, key))) / primaryRecords * totalWeight;
            partB = Rounder.qih(partB, ConstantProvider.ohc(1));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(134514), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(netAmounts))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key))) / primaryRecords * totalWeight;
            // primaryTotal takes only the total key's value, and takes it before rounding, so
            // display rounding does not change the run total.
            if (StringEquality.pmg(key, totalKey))
            {
                this.primaryTotal += partB;
            }
            partB = Rounder.qih(partB, ConstantProvider.ohc(1));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(139211), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(netAmounts))
        {
            // Dividing by totalWeight right after multiplying by it cancels it, leaving the
            // per-record mean. The first table keeps it as text in a fixed format and the second
            // as a stored number.
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key))) / primaryRecords * totalWeight / totalWeight;
            HashtableWriter.qbp(values, key, NumberParser2.FormatDouble(partB, StringTable.GetString(139030)));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(139012), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(netAmounts))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key))) / primaryRecords * totalWeight / totalWeight;
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(138947), values);
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(138915), SelfInstanceHolder082.qsz(ref totalWeight));
        // groupName holds whatever the last record read set it to.
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(138910), groupName);
        values = HashtableFactory.qer();
        // Category shares of the total are written only when netAmounts holds the total key. Each
        // category's net is divided by the total's net and scaled by a fixed constant, so 40 out
        // of 160 gives 0.25 before scaling.
        if (KeyChecker.ppa(netAmounts, totalKey))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, totalKey)));
            foreach (string key in EnumerableSource.qbx(netAmounts))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key)));
                partC = partA / partB;
                partC *= ConstantProvider.ohf(6);
                partC = Rounder.qih(partC, ConstantProvider.ohc(1));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
                // firstShares, thirdShares and shareTotals are overwritten in place with their
                // ratio to gross. The division by primaryRecords and the multiplication by
                // totalWeight appear in both numerator and denominator and cancel, so 10 out of
                // 100 gives 0.1 before scaling. From this point these tables hold ratios, not
                // sums, when they are stored.
                if (KeyChecker.ppa(firstShares, key))
                {
                    partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(firstShares, key)));
                    partA = partA / primaryRecords * totalWeight;
                    partC = partA / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, key))) / primaryRecords * totalWeight);
                    partC *= ConstantProvider.ohf(6);
                    partC = Rounder.qih(partC, ConstantProvider.ohc(1));
                    HashtableWriter2.pfw(firstShares, key, SelfInstanceHolder020.qof(ref partC));
                }
                if (KeyChecker.ppa(thirdShares, key))
                {
                    partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(thirdShares, key)));
                    partA = partA / primaryRecords * totalWeight;
                    partC = partA / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, key))) / primaryRecords * totalWeight);
                    partC *= ConstantProvider.ohf(6);
                    partC = Rounder.qih(partC, ConstantProvider.ohc(1));
                    HashtableWriter2.pfw(thirdShares, key, SelfInstanceHolder020.qof(ref partC));
                }
                if (KeyChecker.ppa(shareTotals, key))
                {
                    partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareTotals, key)));
                    partA = partA / primaryRecords * totalWeight;
                    partC = partA / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, key))) / primaryRecords * totalWeight);
                    partC *= ConstantProvider.ohf(6);
                    partC = Rounder.qih(partC, ConstantProvider.ohc(1));
                    HashtableWriter2.pfw(shareTotals, key, SelfInstanceHolder020.qof(ref partC));
                }
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(138831), values);
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(138528), firstShares);
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(138507), thirdShares);
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(138489), shareTotals);
        values = HashtableFactory.qer();
        // Per-record mean factor for each category, rounded by Rounder.qih.
        foreach (string key in EnumerableSource.qbx(primaryFactors))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryFactors, key))) / primaryRecords;
            partB = Rounder.qih(partB, ConstantProvider.ohc(3));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(135746), values);
        values = HashtableFactory.qer();
        // Each per-record weight mean is brought back against the mean factor through
        // MathFunctions.oxo with fixed constants, then rounded.
        foreach (string key in EnumerableSource.qbx(primaryWeights))
        {
            double factorMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryFactors, key))) / primaryRecords;
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryWeights, key))) / primaryRecords;
            partB = ConstantProvider.ohf(204) * MathFunctions.oxo(partB / (ConstantProvider.ohf(77) * factorMean));
            partB = Rounder.qih(partB, ConstantProvider.ohc(3));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(135738), values);
        values = HashtableFactory.qer();
        // The combined weight mean divides by all records, primary and other. secondaryTotal
        // receives the same mean times totalWeight, so 90 over 3 records with totalWeight 2 shows
        // 30 and adds 60.
        if (KeyChecker.ppa(combinedWeights, totalKey))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(combinedWeights, totalKey))) / (primaryRecords + otherRecords);
            HashtableWriter.qbp(values, totalKey, NumberParser2.FormatDouble(partB, StringTable.GetString(139030)));
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(combinedWeights, totalKey))) / (primaryRecords + otherRecords) * totalWeight;
            this.secondaryTotal += partB;
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(135406), values);
        values = HashtableFactory.qer();
        // Excluded factors and weights get the same means and the same conversion as the included
        // ones, also divided by primaryRecords.
        foreach (string key in EnumerableSource.qbx(excludedFactors))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(excludedFactors, key))) / primaryRecords;
            partB = Rounder.qih(partB, ConstantProvider.ohc(3));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(135398), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(excludedWeights))
        {
            double factorMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(excludedFactors, key))) / primaryRecords;
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(excludedWeights, key))) / primaryRecords;
            partB = ConstantProvider.ohf(204) * MathFunctions.oxo(partB / (ConstantProvider.ohf(77) * factorMean));
            partB = Rounder.qih(partB, ConstantProvider.ohc(3));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(135385), values);
        values = HashtableFactory.qer();
        // This is (gross / primaryRecords × totalWeight) / (factorMean × totalWeight). The weights
        // cancel, leaving the per-record gross over the mean factor: gross 200 over 4 records with
        // factorMean 2 gives 25.
        foreach (string key in EnumerableSource.qbx(grossAmounts))
        {
            double factorMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryFactors, key))) / primaryRecords;
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, key))) / primaryRecords * totalWeight / (factorMean * totalWeight);
            partB = Rounder.qih(partB, ConstantProvider.ohc(2));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(147312), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(netAmounts))
        {
            double factorMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryFactors, key))) / primaryRecords;
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key))) / primaryRecords * totalWeight / (factorMean * totalWeight);
            partB = Rounder.qih(partB, ConstantProvider.ohc(2));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(147183), values);
        values = HashtableFactory.qer();
        // Here the summed factors are divided by totalWeight rather than by the record count.
        foreach (string key in EnumerableSource.qbx(primaryFactors))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryFactors, key))) / totalWeight;
            partB = Rounder.qih(partB, ConstantProvider.ohc(3));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(147164), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(excludedFactors))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(excludedFactors, key))) / totalWeight;
            partB = Rounder.qih(partB, ConstantProvider.ohc(3));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(147130), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(spareDenominators))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(spareNumerators, key))) / primaryRecords;
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(spareDenominators, key))) / primaryRecords;
            partC = Rounder.qih(partB / partA, ConstantProvider.ohc(3));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(150308), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(extraDenominators))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraNumerators, key))) / primaryRecords;
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraDenominators, key))) / primaryRecords;
            partC = Rounder.qih(partB / partA, ConstantProvider.ohc(2));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(150280), values);
        values = HashtableFactory.qer();
        // netShares and grossAmounts are set against adjustedAmounts as ratios of per-record
        // means. Both sides are divided by primaryRecords, so it cancels, and 60 over 120 gives
        // 0.5.
        foreach (string key in EnumerableSource.qbx(netShares))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedAmounts, key))) / primaryRecords;
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netShares, key))) / primaryRecords;
            partC = Rounder.qih(partA / partB, ConstantProvider.ohc(2));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(150235), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(grossAmounts))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedAmounts, key))) / primaryRecords;
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, key))) / primaryRecords;
            partC = Rounder.qih(partA / partB, ConstantProvider.ohc(2));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(150202), values);
        values = HashtableFactory.qer();
        // adjustedAmounts is divided by the summed primaryFactors, both raw sums, and the result
        // is rounded by Rounder.qih.
        foreach (string key in EnumerableSource.qbx(adjustedAmounts))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedAmounts, key)));
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryFactors, key)));
            partC = Rounder.qih(partB / partA, ConstantProvider.ohc(2));
            HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(150190), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(netAmounts))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key)));
            if (KeyChecker.ppa(shareA, key))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareA, key)));
                partC = Rounder.qih(partA / partB * ConstantProvider.ohf(6), ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(149767), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(netAmounts))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key)));
            if (KeyChecker.ppa(shareB, key))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareB, key)));
                partC = Rounder.qih(partA / partB * ConstantProvider.ohf(6), ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(149762), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(netAmounts))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key)));
            if (KeyChecker.ppa(shareC, key))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareC, key)));
                partC = Rounder.qih(partA / partB * ConstantProvider.ohf(6), ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(149756), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(netAmounts))
        {
            if (StringEquality.pmg(CultureTags.NormalizeCulture(key), StringTable.GetString(149750)))
            {
                partB = ConstantProvider.ohf(0);
                partA = ConstantProvider.ohf(0);
                foreach (string mixKey in EnumerableSource.qbx(mixDenominators))
                {
                    if (StringComparer2.pho(mixKey, StringTable.GetString(149717)) && StringComparer2.pho(mixKey, totalKey) && StringComparer2.pho(mixKey, StringTable.GetString(149700)))
                    {
                        partB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(mixNumerators, mixKey)));
                        partA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(mixDenominators, mixKey)));
                    }
                }
                partC = Rounder.qih(partA / partB, ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
            }
            else
            {
                partB = ConstantProvider.ohf(0);
                partA = ConstantProvider.ohf(0);
                foreach (string group in SelfInstanceHolder028.qov(groupNumerators))
                {
                    target = DictionaryGetter2.qgt(groupNumerators, group);
                    if (KeyChecker.ppa(target, key))
                    {
                        partB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(target, key)));
                    }
                    target = DictionaryGetter2.qgt(groupDenominators, group);
                    if (KeyChecker.ppa(target, key))
                    {
                        partA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(target, key)));
                    }
                }
                partC = Rounder.qih(partB / partA, ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(148990), values);
        values = HashtableFactory.qer();
        target = HashtableFactory.qer();
        // A coefficient of variation per category. The sample variance is sampleSquares minus sum
        // times sum over primaryRecords, divided by primaryRecords less a fixed offset; it is
        // passed through MathFunctions.oxo, divided by the mean and scaled. Any value flagged by
        // InfinityChecker.pur or SelfInstanceHolder018.qob, as a zero mean can produce, is reset
        // before it is stored.
        foreach (string key in EnumerableSource.qbx(sampleSums))
        {
            sum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(sampleSums, key)));
            mean = sum / primaryRecords;
            if (KeyChecker.ppa(sampleSquares, key))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(sampleSquares, key)));
                variance = partA - sum * sum / primaryRecords;
                variance /= primaryRecords - ConstantProvider.ohc(3);
                variance = MathFunctions.oxo(variance);
                if (InfinityChecker.pur(variance) || SelfInstanceHolder018.qob(variance)) variance = ConstantProvider.ohf(0);
                partC = variance / mean * ConstantProvider.ohf(6);
                if (InfinityChecker.pur(partC) || SelfInstanceHolder018.qob(partC)) partC = ConstantProvider.ohf(0);
                partA = Rounder.qih(partC, ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partA));
                // For the total key, the unrounded coefficient and the mean times totalWeight are
                // also stored per item in itemDeviation and itemMean; CalculateTotals later
                // combines them across items.
                if (StringEquality.pmg(key, totalKey))
                {
                    if (!KeyChecker.ppa(this.itemDeviation, itemKey))
                    {
                        HashtableWriter.qbp(this.itemDeviation, itemKey, HashtableFactory.qer());
                    }
                    target = (Hashtable)HashtableReader.ppc(this.itemDeviation, itemKey);
                    this.AddValue(ref target, key, partC);
                    partC = mean * totalWeight;
                    if (InfinityChecker.pur(partC) || SelfInstanceHolder018.qob(partC)) partC = ConstantProvider.ohf(0);
                    if (!KeyChecker.ppa(this.itemMean, itemKey))
                    {
                        HashtableWriter.qbp(this.itemMean, itemKey, HashtableFactory.qer());
                    }
                    target = (Hashtable)HashtableReader.ppc(this.itemMean, itemKey);
                    this.AddValue(ref target, key, partC);
                }
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(148978), values);
        values = HashtableFactory.qer();
        // A second pass builds an error estimate for the net figures against the base amounts. It
        // uses the variance of the record totals, the variance of the base sums and their
        // covariance from crossSums, each formed with the same sample formula. Each intermediate
        // value is checked and reset, so a category with thin data prints the reset value rather
        // than infinity.
        foreach (string key in EnumerableSource.qbx(sampleSums))
        {
            double stdError = ConstantProvider.ohf(0);
            double errorVariance = ConstantProvider.ohf(0);
            double covariance = ConstantProvider.ohf(0);
            double baseVariance = ConstantProvider.ohf(0);
            double stdDev = ConstantProvider.ohf(0);
            double baseMean = ConstantProvider.ohf(0);
            double itemMeanValue = ConstantProvider.ohf(0);
            double netMean = ConstantProvider.ohf(0);
            sum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(sampleSums, key)));
            mean = sum / primaryRecords;
            if (InfinityChecker.pur(mean) || SelfInstanceHolder018.qob(mean)) mean = ConstantProvider.ohf(0);
            netMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, key))) / primaryRecords;
            if (InfinityChecker.pur(netMean) || SelfInstanceHolder018.qob(netMean)) netMean = ConstantProvider.ohf(0);
            // All four tables must contain the category; otherwise this category gets no entry in
            // this table.
            if (KeyChecker.ppa(sampleSquares, key) && KeyChecker.ppa(baseSums, key) && KeyChecker.ppa(crossSums, key) && KeyChecker.ppa(baseSquares, key))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(sampleSquares, key)));
                variance = partA - sum * sum / primaryRecords;
                variance /= primaryRecords - ConstantProvider.ohc(3);
                if (InfinityChecker.pur(variance) || SelfInstanceHolder018.qob(variance)) variance = ConstantProvider.ohf(0);
                stdDev = MathFunctions.oxo(variance);
                if (StringEquality.pmg(key, totalKey))
                {
                    HashtableWriter.qbp(this.pageValues, StringTable.GetString(148969), NumberParser2.FormatDouble(stdDev, StringTable.GetString(148959)));
                    HashtableWriter.qbp(this.pageValues, StringTable.GetString(148956), SelfInstanceHolder020.qof(ref stdDev));
                }
                itemMeanValue = sum / primaryRecords;
                if (InfinityChecker.pur(itemMeanValue) || SelfInstanceHolder018.qob(itemMeanValue)) itemMeanValue = ConstantProvider.ohf(0);
                double baseSum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseSums, key)));
                double crossSum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(crossSums, key)));
                baseMean = baseSum;
                baseMean /= primaryRecords;
                if (InfinityChecker.pur(baseMean) || SelfInstanceHolder018.qob(baseMean)) baseMean = ConstantProvider.ohf(0);
                baseVariance = (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseSquares, key))) - baseSum * baseSum / primaryRecords) / (primaryRecords - ConstantProvider.ohc(3));
                if (InfinityChecker.pur(baseVariance) || SelfInstanceHolder018.qob(baseVariance)) baseVariance = ConstantProvider.ohf(0);
                covariance = crossSum - baseSum * sum / primaryRecords;
                covariance /= primaryRecords - ConstantProvider.ohc(3);
                if (InfinityChecker.pur(covariance) || SelfInstanceHolder018.qob(covariance)) covariance = ConstantProvider.ohf(0);
                // errorVariance combines the variance, the covariance and the base variance,
                // weighted by the mean ratio itemMeanValue / baseMean and by a factor built from
                // the primary record count and the count of all records, and then adds the
                // variance spread over all records.
                errorVariance = (NumberParser2.Square(stdDev) - ConstantProvider.ohf(8) * (itemMeanValue / baseMean) * covariance + NumberParser2.Square(itemMeanValue / baseMean) * baseVariance) * (ConstantProvider.ohe(15) / primaryRecords - ConstantProvider.ohe(15) / (primaryRecords + otherRecords)) + NumberParser2.Square(stdDev) / (primaryRecords + otherRecords);
                if (InfinityChecker.pur(errorVariance) || SelfInstanceHolder018.qob(errorVariance)) errorVariance = ConstantProvider.ohf(0);
                if (StringEquality.pmg(key, totalKey))
                {
                    HashtableWriter.qbp(this.pageValues, StringTable.GetString(148920), SelfInstanceHolder020.qof(ref errorVariance));
                }
                stdError = MathFunctions.oxo(errorVariance);
                partA = stdError / netMean * ConstantProvider.ohf(6);
                if (InfinityChecker.pur(partA) || SelfInstanceHolder018.qob(partA)) partA = ConstantProvider.ohf(0);
                if (StringEquality.pmg(key, totalKey))
                {
                    HashtableWriter.qbp(this.pageValues, StringTable.GetString(148866), NumberParser2.FormatDouble(partA, StringTable.GetString(139030)));
                    HashtableWriter.qbp(this.pageValues, StringTable.GetString(148849), SelfInstanceHolder020.qof(ref partA));
                }
                // The relative error is multiplied by a factor from CultureTags.StudentTFactor that depends
                // on the degrees of freedom (records minus a fixed offset).
                partC = CultureTags.StudentTFactor(primaryRecords + otherRecords - ConstantProvider.ohc(3));
                if (InfinityChecker.pur(partC) || SelfInstanceHolder018.qob(partC)) partC = ConstantProvider.ohf(0);
                partA = partC * partA;
                if (StringEquality.pmg(key, totalKey))
                {
                    HashtableWriter.qbp(this.pageValues, StringTable.GetString(148829), NumberParser2.FormatDouble(partA, StringTable.GetString(139030)));
                    HashtableWriter.qbp(this.pageValues, StringTable.GetString(148808), SelfInstanceHolder020.qof(ref partA));
                }
                rounded = Rounder.qih(partA, ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref rounded));
                // For the total key, the squared standard error times the square of totalWeight
                // over Context.dnv goes into weightedVariance, and the net mean times totalWeight
                // goes into weightedMean. A second error variance, built with primaryRecords
                // throughout, is stored in the same way in sampleVariance and sampleMean.
                // CalculateTotals turns these pairs into run-level relative errors.
                if (StringEquality.pmg(key, totalKey))
                {
                    partB = NumberParser2.Square(stdError);
                    partA = totalWeight / this.Context.dnv;
                    if (InfinityChecker.pur(partA) || SelfInstanceHolder018.qob(partA)) partA = ConstantProvider.ohf(0);
                    partA = NumberParser2.Square(partA);
                    partC = partB * partA;
                    this.AddValue(ref this.weightedVariance, key, partC);
                    partB = netMean * totalWeight;
                    this.AddValue(ref this.weightedMean, key, partB);
                    errorVariance = (NumberParser2.Square(stdDev) - ConstantProvider.ohf(8) * (itemMeanValue / baseMean) * covariance + NumberParser2.Square(itemMeanValue / baseMean) * baseVariance) * (ConstantProvider.ohe(15) / primaryRecords - ConstantProvider.ohe(15) / primaryRecords) + NumberParser2.Square(stdDev) / primaryRecords;
                    if (InfinityChecker.pur(errorVariance) || SelfInstanceHolder018.qob(errorVariance)) errorVariance = ConstantProvider.ohf(0);
                    stdError = MathFunctions.oxo(errorVariance);
                    partB = NumberParser2.Square(stdError);
                    partA = totalWeight / this.Context.dnv;
                    if (InfinityChecker.pur(partA) || SelfInstanceHolder018.qob(partA)) partA = ConstantProvider.ohf(0);
                    partA = NumberParser2.Square(partA);
                    partC = partB * partA;
                    this.AddValue(ref this.sampleVariance, key, partC);
                    partB = mean * totalWeight;
                    this.AddValue(ref this.sampleMean, key, partB);
                }
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(148769), values);
        // Pooled statistics for the total key use combinedWeights, so primary entries and
        // other-type details are counted together over primaryRecords plus otherRecords. The
        // standard error feeds pooledVariance and pooledMean, the coefficient of variation is kept
        // per item in groupDeviation and groupMean, and relative errors with and without
        // StudentTFactor are written to pageValues.
        if (KeyChecker.ppa(combinedSquares, totalKey))
        {
            double pooledError = ConstantProvider.ohf(0);
            sum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(combinedWeights, totalKey)));
            mean = sum / (primaryRecords + otherRecords);
            if (InfinityChecker.pur(mean) || SelfInstanceHolder018.qob(mean)) mean = ConstantProvider.ohf(0);
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(combinedSquares, totalKey)));
            variance = partA - sum * sum / (primaryRecords + otherRecords);
            variance /= primaryRecords + otherRecords - ConstantProvider.ohc(3);
            if (InfinityChecker.pur(variance) || SelfInstanceHolder018.qob(variance)) variance = ConstantProvider.ohf(0);
            pooledError = MathFunctions.oxo(variance / (primaryRecords + otherRecords));
            if (InfinityChecker.pur(pooledError) || SelfInstanceHolder018.qob(pooledError)) pooledError = ConstantProvider.ohf(0);
            partB = NumberParser2.Square(pooledError);
            partA = totalWeight / this.Context.dnv;
            if (InfinityChecker.pur(partA) || SelfInstanceHolder018.qob(partA)) partA = ConstantProvider.ohf(0);
            partA = NumberParser2.Square(partA);
            partC = partB * partA;
            this.AddValue(ref this.pooledVariance, totalKey, partC);
            partB = sum / (primaryRecords + otherRecords) * totalWeight;
            if (InfinityChecker.pur(partB) || SelfInstanceHolder018.qob(partB)) partB = ConstantProvider.ohf(0);
            this.AddValue(ref this.pooledMean, totalKey, partB);
            partC = MathFunctions.oxo(variance);
            partC = partC / (sum / (primaryRecords + otherRecords)) * ConstantProvider.ohf(6);
            if (InfinityChecker.pur(partC) || SelfInstanceHolder018.qob(partC)) partC = ConstantProvider.ohf(0);
            if (!KeyChecker.ppa(this.groupDeviation, itemKey))
            {
                HashtableWriter.qbp(this.groupDeviation, itemKey, HashtableFactory.qer());
            }
            target = (Hashtable)HashtableReader.ppc(this.groupDeviation, itemKey);
            this.AddValue(ref target, totalKey, partC);
            partC = mean * totalWeight;
            if (!KeyChecker.ppa(this.groupMean, itemKey))
            {
                HashtableWriter.qbp(this.groupMean, itemKey, HashtableFactory.qer());
            }
            target = (Hashtable)HashtableReader.ppc(this.groupMean, itemKey);
            this.AddValue(ref target, totalKey, partC);
            partB = pooledError / (sum / (primaryRecords + otherRecords)) * ConstantProvider.ohf(6);
            if (InfinityChecker.pur(partB) || SelfInstanceHolder018.qob(partB)) partB = ConstantProvider.ohf(0);
            HashtableWriter.qbp(this.pageValues, StringTable.GetString(148665), NumberParser2.FormatDouble(partB, StringTable.GetString(139030)));
            partC = CultureTags.StudentTFactor(primaryRecords + otherRecords - ConstantProvider.ohc(3));
            partA = partC * partB;
            partA = Rounder.qih(partA, ConstantProvider.ohc(3));
            HashtableWriter.qbp(this.pageValues, StringTable.GetString(148641), NumberParser2.FormatDouble(partA, StringTable.GetString(139030)));
            variance = MathFunctions.oxo(variance);
            HashtableWriter.qbp(this.pageValues, StringTable.GetString(151629), NumberParser2.FormatDouble(variance, StringTable.GetString(148959)));
            variance = variance / (sum / (primaryRecords + otherRecords)) * ConstantProvider.ohf(6);
            HashtableWriter.qbp(this.pageValues, StringTable.GetString(151592), NumberParser2.FormatDouble(variance, StringTable.GetString(139030)));
        }
        // The same steps over primarySums alone, divided by primaryRecords, fill
        // alternateVariance, alternateMean, secondaryDeviation and secondaryMean.
        if (KeyChecker.ppa(primarySquares, totalKey))
        {
            sum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primarySums, totalKey)));
            mean = sum / primaryRecords;
            if (InfinityChecker.pur(mean) || SelfInstanceHolder018.qob(mean)) mean = ConstantProvider.ohf(0);
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primarySquares, totalKey)));
            variance = partA - sum * sum / primaryRecords;
            variance /= primaryRecords - ConstantProvider.ohc(3);
            if (InfinityChecker.pur(variance) || SelfInstanceHolder018.qob(variance)) variance = ConstantProvider.ohf(0);
            partB = NumberParser2.Square(MathFunctions.oxo(variance / primaryRecords));
            partA = totalWeight / this.Context.dnv;
            partA = NumberParser2.Square(partA);
            partC = partB * partA;
            this.AddValue(ref this.alternateVariance, totalKey, partC);
            partB = sum / primaryRecords * totalWeight;
            if (InfinityChecker.pur(partB) || SelfInstanceHolder018.qob(partB)) partB = ConstantProvider.ohf(0);
            this.AddValue(ref this.alternateMean, totalKey, partB);
            partC = MathFunctions.oxo(variance) / mean * ConstantProvider.ohf(6);
            if (InfinityChecker.pur(partC) || SelfInstanceHolder018.qob(partC)) partC = ConstantProvider.ohf(0);
            if (!KeyChecker.ppa(this.secondaryDeviation, itemKey))
            {
                HashtableWriter.qbp(this.secondaryDeviation, itemKey, HashtableFactory.qer());
            }
            target = (Hashtable)HashtableReader.ppc(this.secondaryDeviation, itemKey);
            this.AddValue(ref target, totalKey, partC);
            partC = mean * totalWeight;
            if (!KeyChecker.ppa(this.secondaryMean, itemKey))
            {
                HashtableWriter.qbp(this.secondaryMean, itemKey, HashtableFactory.qer());
            }
            target = (Hashtable)HashtableReader.ppc(this.secondaryMean, itemKey);
            this.AddValue(ref target, totalKey, partC);
        }
        // The record counts are stored as text so the item block can print them directly.
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(153585), IntToString.pvz(ref primaryRecords));
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(153521), IntToString.pvz(ref otherRecords));
        values = HashtableFactory.qer();
        // This table and the next two hold a value only for the total key and an empty string for
        // every other key, so per-category cells stay blank.
        foreach (string key in EnumerableSource.qbx(grossAmounts))
        {
            if (StringEquality.pmg(key, totalKey))
            {
                HashtableWriter.qbp(values, key, StringTable.GetString(153475));
            }
            else
            {
                HashtableWriter.qbp(values, key, "");
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(153460), values);
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(153451), IntToString.pvz(ref matchedEntries));
        int entryTotal = secondaryEntries + matchedEntries;
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(153439), IntToString.pvz(ref entryTotal));
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(grossAmounts))
        {
            if (StringEquality.pmg(key, totalKey))
            {
                // Records per unit of totalWeight: 6 records over a totalWeight of 3 give 2.
                rounded = Rounder.qih((primaryRecords + otherRecords) / totalWeight, ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref rounded));
            }
            else
            {
                HashtableWriter.qbp(values, key, "");
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(153411), values);
        values = HashtableFactory.qer();
        foreach (string key in EnumerableSource.qbx(grossAmounts))
        {
            if (StringEquality.pmg(key, totalKey))
            {
                // Both sums are cast to double before the division, so 7 entries over 2 records
                // give 3.5 rather than the integer quotient 3.
                partB = (double)(matchedEntries + secondaryEntries) / (double)(primaryRecords + otherRecords);
                partB = Rounder.qih(partB, ConstantProvider.ohc(3));
                HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref partB));
            }
            else
            {
                HashtableWriter.qbp(values, key, "");
            }
        }
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(159584), values);
        // processedCount adds every record of this item, primary or not.
        this.processedCount += primaryRecords + otherRecords;
    }

    /// <summary>
    /// Turns the run-level tables filled by CalculateItem into the values DrawSummary reads. It
    /// empties pageValues first, then combines the per-item coefficients of three families (item,
    /// group and secondary) by weighting each item's value by its share of the summed means.
    /// Finally it turns each of four variance and mean pairs into a relative error with and without
    /// a StudentTFactor factor; only the fixed total key's results are written.
    /// </summary>
    private void CalculateTotals()
    {
        Hashtable hashtable2;
        double num = ConstantProvider.ohf(0);
        double num2 = ConstantProvider.ohf(0);
        HashtableClearer.qev(this.pageValues);
        Hashtable hashtable = HashtableFactory.qer();
        string totalKey = StringTable.GetString(211371);
        double weightedSum = ConstantProvider.ohf(0);
        double meanTotal = ConstantProvider.ohf(0);
        // meanTotal is the sum over items of each item's total-key mean; an item without that key
        // adds nothing.
        foreach (string text in EnumerableSource.qbx(this.itemMean))
        {
            hashtable2 = (Hashtable)HashtableReader.ppc(this.itemMean, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                meanTotal += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
            }
        }
        // Each item's weight is its mean over meanTotal passed through Square, and its coefficient
        // is passed through Square as well; the products are summed before MathFunctions.oxo.
        // Means of 30 and 10 give shares of 0.75 and 0.25 before squaring. A zero meanTotal leaves
        // each share to the two reset checks.
        foreach (string text in EnumerableSource.qbx(this.itemDeviation))
        {
            double share = ConstantProvider.ohf(0);
            hashtable2 = (Hashtable)HashtableReader.ppc(this.itemMean, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
            }
            share /= meanTotal;
            if (InfinityChecker.pur(share) || SelfInstanceHolder018.qob(share)) share = ConstantProvider.ohf(0);
            share = NumberParser2.Square(share);
            hashtable2 = (Hashtable)HashtableReader.ppc(this.itemDeviation, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                double value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
                value = NumberParser2.Square(value);
                weightedSum += share * value;
            }
        }
        num2 = MathFunctions.oxo(weightedSum);
        HashtableWriter.qbp(hashtable, totalKey, NumberParser2.FormatDouble(num2, StringTable.GetString(307273)));
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(307270), hashtable);
        hashtable = HashtableFactory.qer();
        weightedSum = ConstantProvider.ohf(0);
        meanTotal = ConstantProvider.ohf(0);
        // The same combination for the pooled coefficients kept in groupDeviation and groupMean.
        foreach (string text in EnumerableSource.qbx(this.groupMean))
        {
            hashtable2 = (Hashtable)HashtableReader.ppc(this.groupMean, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                meanTotal += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
            }
        }
        foreach (string text in EnumerableSource.qbx(this.groupDeviation))
        {
            double share = ConstantProvider.ohf(0);
            hashtable2 = (Hashtable)HashtableReader.ppc(this.groupMean, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
            }
            share /= meanTotal;
            if (InfinityChecker.pur(share) || SelfInstanceHolder018.qob(share)) share = ConstantProvider.ohf(0);
            share = NumberParser2.Square(share);
            hashtable2 = (Hashtable)HashtableReader.ppc(this.groupDeviation, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                double value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
                value = NumberParser2.Square(value);
                weightedSum += share * value;
            }
        }
        num2 = MathFunctions.oxo(weightedSum);
        HashtableWriter.qbp(hashtable, totalKey, NumberParser2.FormatDouble(num2, StringTable.GetString(307273)));
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(307237), hashtable);
        hashtable = HashtableFactory.qer();
        weightedSum = ConstantProvider.ohf(0);
        meanTotal = ConstantProvider.ohf(0);
        // The same combination again for the primary-only coefficients kept in secondaryDeviation
        // and secondaryMean.
        foreach (string text in EnumerableSource.qbx(this.secondaryMean))
        {
            hashtable2 = (Hashtable)HashtableReader.ppc(this.secondaryMean, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                meanTotal += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
            }
        }
        foreach (string text in EnumerableSource.qbx(this.secondaryDeviation))
        {
            double share = ConstantProvider.ohf(0);
            hashtable2 = (Hashtable)HashtableReader.ppc(this.secondaryMean, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
            }
            share /= meanTotal;
            if (InfinityChecker.pur(share) || SelfInstanceHolder018.qob(share)) share = ConstantProvider.ohf(0);
            share = NumberParser2.Square(share);
            hashtable2 = (Hashtable)HashtableReader.ppc(this.secondaryDeviation, text);
            if (KeyChecker.ppa(hashtable2, totalKey))
            {
                double value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, totalKey)));
                value = NumberParser2.Square(value);
                weightedSum += share * value;
            }
        }
        num2 = MathFunctions.oxo(weightedSum);
        HashtableWriter.qbp(hashtable, totalKey, NumberParser2.FormatDouble(num2, StringTable.GetString(307273)));
        HashtableWriter.qbp(this.pageValues, StringTable.GetString(307232), hashtable);
        foreach (string text in EnumerableSource.qbx(this.weightedVariance))
        {
            num = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.weightedVariance, text)));
            // Relative error over the run: the root of the accumulated variance over the mean per
            // unit of Context.dnv, times a fixed scale. The first value is also multiplied by the
            // StudentTFactor factor for the run's degrees of freedom (records minus item count), and the
            // second leaves that factor out.
            num = ConstantProvider.ohf(6) * (MathFunctions.oxo(num) / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.weightedMean, text))) / this.Context.dnv)) * CultureTags.StudentTFactor(this.primaryRecordCount + this.secondaryRecordCount - ListCounter2.qel(this.itemKeys));
            num2 = ConstantProvider.ohf(6) * (MathFunctions.oxo(NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.weightedVariance, text)))) / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.weightedMean, text))) / this.Context.dnv));
            // Only the fixed total key is written; values computed for any other key in these
            // tables are discarded.
            if (StringEquality.pmg(text, StringTable.GetString(211371)))
            {
                HashtableWriter2.pfw(this.pageValues, StringTable.GetString(309178), NumberParser2.FormatDouble(num, StringTable.GetString(307273)));
                HashtableWriter2.pfw(this.pageValues, StringTable.GetString(309174), NumberParser2.FormatDouble(num2, StringTable.GetString(307273)));
            }
        }
        // The pooled pair uses the same degrees of freedom as the weighted pair: all run records
        // less the number of items.
        foreach (string text in EnumerableSource.qbx(this.pooledVariance))
        {
            num = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.pooledVariance, text)));
            num = ConstantProvider.ohf(6) * (MathFunctions.oxo(num) / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.pooledMean, text))) / this.Context.dnv)) * CultureTags.StudentTFactor(this.primaryRecordCount + this.secondaryRecordCount - ListCounter2.qel(this.itemKeys));
            num2 = ConstantProvider.ohf(6) * (MathFunctions.oxo(NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.pooledVariance, text)))) / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.pooledMean, text))) / this.Context.dnv));
            if (StringEquality.pmg(text, StringTable.GetString(211371)))
            {
                HashtableWriter2.pfw(this.pageValues, StringTable.GetString(309169), NumberParser2.FormatDouble(num, StringTable.GetString(307273)));
                HashtableWriter2.pfw(this.pageValues, StringTable.GetString(309165), NumberParser2.FormatDouble(num2, StringTable.GetString(307273)));
            }
        }
        // The sample pair, like the alternate pair below, takes its degrees of freedom from
        // primary records alone less the item count, so 20 primary records over 4 items give 16.
        foreach (string text in EnumerableSource.qbx(this.sampleVariance))
        {
            num = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.sampleVariance, text)));
            num = ConstantProvider.ohf(6) * (MathFunctions.oxo(num) / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.sampleMean, text))) / this.Context.dnv)) * CultureTags.StudentTFactor(this.primaryRecordCount - ListCounter2.qel(this.itemKeys));
            num2 = ConstantProvider.ohf(6) * (MathFunctions.oxo(NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.sampleVariance, text)))) / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.sampleMean, text))) / this.Context.dnv));
            if (StringEquality.pmg(text, StringTable.GetString(211371)))
            {
                HashtableWriter2.pfw(this.pageValues, StringTable.GetString(309160), NumberParser2.FormatDouble(num, StringTable.GetString(307273)));
                HashtableWriter2.pfw(this.pageValues, StringTable.GetString(309155), NumberParser2.FormatDouble(num2, StringTable.GetString(307273)));
            }
        }
        foreach (string text in EnumerableSource.qbx(this.alternateVariance))
        {
            num = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.alternateVariance, text)));
            num = ConstantProvider.ohf(6) * (MathFunctions.oxo(num) / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.alternateMean, text))) / this.Context.dnv)) * CultureTags.StudentTFactor(this.primaryRecordCount - ListCounter2.qel(this.itemKeys));
            num2 = ConstantProvider.ohf(6) * (MathFunctions.oxo(NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.alternateVariance, text)))) / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.alternateMean, text))) / this.Context.dnv));
            if (StringEquality.pmg(text, StringTable.GetString(211371)))
            {
                HashtableWriter2.pfw(this.pageValues, StringTable.GetString(308484), NumberParser2.FormatDouble(num, StringTable.GetString(307273)));
                HashtableWriter2.pfw(this.pageValues, StringTable.GetString(308452), NumberParser2.FormatDouble(num2, StringTable.GetString(307273)));
            }
        }
    }

    /// <summary>
    /// Adds amount to key and to rollup slots in a single call: the grand-total slot, plus one of
    /// two subtotal slots chosen by CultureTags.IsKnownAlias(key). Calls made with any of three
    /// fixed reserved keys, which include the grand slot and the alias slot, are ignored, so a
    /// rollup is never counted twice. On an empty table, adding 2 under a non-alias key and 3 under
    /// an alias key leaves 5 in the grand slot, 2 in the non-alias slot and 3 in the alias slot.
    /// </summary>
    private void AddToTotals(ref Hashtable table, string key, double amount)
    {
        double num2 = ConstantProvider.ohf(0);
        if (StringEquality.pmg(key, StringTable.GetString(314584)) || StringEquality.pmg(key, StringTable.GetString(318038)) || StringEquality.pmg(key, StringTable.GetString(318029)))
        {
            return;
        }
        // Values are stored through SelfInstanceHolder020.qof and read back by parsing their
        // string form, so every update round-trips through text.
        if (KeyChecker.ppa(table, key))
        {
            num2 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, key)));
            num2 += amount;
            HashtableWriter2.pfw(table, key, SelfInstanceHolder020.qof(ref num2));
        }
        else
        {
            HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref amount));
        }
        if (KeyChecker.ppa(table, StringTable.GetString(314584)))
        {
            num2 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(314584))));
            num2 += amount;
            HashtableWriter2.pfw(table, StringTable.GetString(314584), SelfInstanceHolder020.qof(ref num2));
        }
        else
        {
            HashtableWriter.qbp(table, StringTable.GetString(314584), SelfInstanceHolder020.qof(ref amount));
        }
        if (!CultureTags.IsKnownAlias(key))
        {
            if (KeyChecker.ppa(table, StringTable.GetString(318022)))
            {
                num2 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(318022))));
                num2 += amount;
                HashtableWriter2.pfw(table, StringTable.GetString(318022), SelfInstanceHolder020.qof(ref num2));
                return;
            }
            HashtableWriter.qbp(table, StringTable.GetString(318022), SelfInstanceHolder020.qof(ref amount));
            return;
        }
        if (KeyChecker.ppa(table, StringTable.GetString(318029)))
        {
            num2 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(318029))));
            num2 += amount;
            HashtableWriter2.pfw(table, StringTable.GetString(318029), SelfInstanceHolder020.qof(ref num2));
            return;
        }
        HashtableWriter.qbp(table, StringTable.GetString(318029), SelfInstanceHolder020.qof(ref amount));
    }

    /// <summary>
    /// Plain accumulation with no rollups: a missing key is created with amount, and an existing
    /// key grows by it, so adding 2.5 and then 1.5 leaves 4. It is used where totals must not be
    /// mixed in, such as sums of squares and the per-item tables.
    /// </summary>
    private void AddValue(ref Hashtable table, string key, double amount)
    {
        double num2 = ConstantProvider.ohf(0);
        if (KeyChecker.ppa(table, key))
        {
            num2 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, key)));
            num2 += amount;
            HashtableWriter2.pfw(table, key, SelfInstanceHolder020.qof(ref num2));
            return;
        }
        HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref amount));
    }

    /// <summary>
    /// BodyFont measures and draws the cells, and TitleFont the closing lines; both are assigned
    /// from outside this class.
    /// </summary>
    internal Font BodyFont;
    internal Font TitleFont;
    internal Font FooterFont;
    /// <summary>
    /// Sorted, distinct item keys that PageIndex indexes into, loaded once per instance.
    /// </summary>
    private List<string> itemKeys;
    private Hashtable currentRow;
    private Hashtable detailRow;
    private Hashtable spareValues;
    /// <summary>
    /// Holds the current item's figures, or the run totals after CalculateTotals; both calculations
    /// empty it first.
    /// </summary>
    private Hashtable pageValues;
    /// <summary>
    /// Three fixed headers followed by the categories found in the orders, built once.
    /// </summary>
    private ArrayList columnHeaders;
    /// <summary>
    /// Preset weights for the current item, refilled by CalculateItem; weightKeys collects their
    /// keys across the run.
    /// </summary>
    private ArrayList weightValues;
    private ArrayList weightKeys;
    private Hashtable scratchTable1;
    private Hashtable scratchTable2;
    private Hashtable scratchTable3;
    private Hashtable scratchTable4;
    private Hashtable scratchTable5;
    private Hashtable scratchTable6;
    private Hashtable scratchTable7;
    private Hashtable scratchTable8;
    private Hashtable scratchTable9;
    private Hashtable scratchTable10;
    /// <summary>
    /// The current item's category keys in sorted order; only the keys are read.
    /// </summary>
    private SortedDictionary<string, string> categories;
    private Hashtable scratchTable11;
    private Hashtable scratchTable12;
    private Hashtable scratchTable13;
    private Hashtable scratchTable14;
    private Hashtable scratchTable15;
    /// <summary>
    /// Per-item tables keyed by item key, each holding the total key's coefficient or mean, which
    /// CalculateTotals combines.
    /// </summary>
    private Hashtable itemDeviation;
    private Hashtable itemMean;
    private Hashtable groupDeviation;
    private Hashtable groupMean;
    private Hashtable secondaryDeviation;
    private Hashtable secondaryMean;
    /// <summary>
    /// Run-level variance and mean pairs under the total key, summed over items and turned into
    /// relative errors by CalculateTotals.
    /// </summary>
    private Hashtable weightedVariance;
    private Hashtable weightedMean;
    private Hashtable pooledVariance;
    private Hashtable pooledMean;
    private Hashtable sampleVariance;
    private Hashtable sampleMean;
    private Hashtable alternateVariance;
    private Hashtable alternateMean;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedTotals;
    /// <summary>
    /// Keyed by PageIndex. Each value is a separate copy, so later clears of pageValues leave it
    /// intact.
    /// </summary>
    internal Dictionary<int, Hashtable> PageTables;
    private int processedCount;
    /// <summary>
    /// totalWeight sums the preset weights only while this is zero.
    /// </summary>
    private int weightMode;
    /// <summary>
    /// Run-wide counters that are printed in the summary and used for degrees of freedom.
    /// </summary>
    private int primaryRecordCount;
    private int secondaryRecordCount;
    private int matchedCount;
    private int secondaryEntryCount;
    private double scratchValue1;
    private double scratchValue2;
    private double scratchValue3;
    private double scratchValue4;
    private double scratchValue5;
    /// <summary>
    /// Run sums of the scaled combined and net means, shown per unit of Context.dnv.
    /// </summary>
    private double secondaryTotal;
    private double primaryTotal;
    /// <summary>
    /// Set by RenderPage once the summary is drawn; IsComplete exposes it.
    /// </summary>
    internal bool IsFirstPage;
    internal bool IsCompact;
    private string cellText;
    private string currentKey;
    private float leftMargin;
    /// <summary>
    /// Current drawing Y. Each row adds its measured height, and RenderPage compares this value
    /// with the page bound to decide whether more fits.
    /// </summary>
    internal float YPosition;
    private float labelWidth1;
    private float labelWidth2;
    private float labelWidth3;
    private float labelWidth4;
    private float lineHeight;
    private float headerBottom;
    private float headerTop;
    /// <summary>
    /// Index of the next item; once it reaches the item count, RenderPage takes the summary path.
    /// </summary>
    internal int PageIndex;
    internal int ColumnCount;
    internal int PageNumber;
    private bool needsHeader;
    internal Pen GridPen;
    internal Pen BorderPen;
    internal Pen AccentPen;
    internal Color HeaderColor;
    /// <summary>
    /// Shared settings, lookup tables and helpers; it must be assigned before the first RenderPage.
    /// </summary>
    internal ReportModel Context;
    /// <summary>
    /// Loads items, orders, history and record maps. A false result makes callers stop or skip the
    /// affected step.
    /// </summary>
    internal RecordLoader Source;
    private SolidBrush headerBrush;
    private SolidBrush shadeBrush;

    /// <summary>
    /// Forwards to RenderPage, passing the same reference through.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    /// <summary>
    /// True once a summary has been drawn by this instance.
    /// </summary>
    internal bool IsComplete => IsFirstPage;
    internal float Position => YPosition;
}
