/*
 * Prints one summary section per product through the PrintPage callback, keeping its progress in
 * fields so that each call draws the next page. The first call builds productKeys and columnKeys
 * from reportReader. After that, in recording mode each call runs PrepareSection to fill pageData
 * with per-bucket averages, draws it with DrawHeader and DrawBody, and records it in pageSections
 * under rowIndex. In replay mode (reportData.UseStoredPages) the recorded entries are read back by
 * rowIndex and drawn through the same two drawing methods, which either store or read each header
 * value depending on the mode. splitIndex, splitValues and splitLabels can keep one product across
 * several pages before sectionIndex moves on, and reaching the end resets the counters and
 * reassigns isLastPage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// Renders the per-product summary report page by page using System.Drawing.Printing.
/// </summary>
sealed partial class ReportPrinter26
{
    #region Print Page Event Handler

    /// <summary>
    /// Called by PrintDocument.PrintPage for every page to print.
    /// On the first pass each product's section is prepared and drawn, and a copy of its
    /// data is stored; later passes redraw the stored sections.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs args)
    {
        SizeF size;
        // rows is a scratch list that both LoadItems and LoadOrders fill by ref; the same list
        // object is handed to each loader in turn.
        ArrayList rows = ListFactory2.qcv();
        int index;

        // The four title strings are measured in TitleFont on every call, in both modes, so
        // labelWidth1 to labelWidth4 follow whatever SelfInstanceHolder507.rzv yields for the
        // current args.
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(286991), TitleFont);
        labelWidth1 = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(287008), TitleFont);
        labelWidth2 = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(286957), TitleFont);
        labelWidth3 = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(286964), TitleFont);
        labelWidth4 = SizeReader.sje(ref size);

        // The page's starting y comes from the margin rectangle of args. Every later drawing step
        // moves yPosition down from here, so it must be set before DrawHeader runs.
        Rectangle bounds = MarginCalculator.sub(args);
        yPosition = HeightCalculator.sni(ref bounds);

        // productKeys is filled only while it is empty, so the product list is built on the first
        // call and reused for all later pages. If the loader succeeds but no row carries the key
        // column, the list stays empty and the load is repeated on the next call.
        if (ListCounter2.qel(productKeys) == 0)
        {
            if (reportReader.LoadItems(ref rows, "", ""))
            {
                // Each row that has the product column contributes its value once. The
                // ListContains.qdl test keeps duplicates out, so several item rows for the same
                // product yield a single section.
                for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(rows); index = checked(index + ConstantProvider.ohc(3)))
                {
                    // currentRow is a shared field used here as scratch. PrepareSection overwrites
                    // it as well, so its content only holds meaning inside the loop that set it.
                    currentRow = (Hashtable)ListAccess.qdb(rows, index);
                    if (KeyChecker.ppa(currentRow, StringTable.GetString(286951)))
                    {
                        string productKey = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(286951))));
                        if (!ListContains.qdl(productKeys, productKey))
                        {
                            ListAdder.qdh(productKeys, productKey);
                        }
                    }
                }

                // Sorting with ColumnSorter fixes the section order. sectionIndex indexes into
                // this sorted list, so changing the sort changes which product each page shows.
                ListSorter.svx(productKeys, new ColumnSorter());
            }
            else
            {
                // On a failed load a message box is shown and PageEndMarker.sud is called on args
                // before returning, so nothing is drawn. productKeys stays empty, so the next
                // print attempt tries the load again.
                MessageDisplay.qef(StringTable.GetString(286937), StringTable.GetString(286917),
                    (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(args, ConstantProvider.ohc(3) != 0);
                return;
            }
        }

        // columnKeys is built once per instance. This block always ends by appending four fixed
        // keys, so the list is never empty afterwards and the branch is skipped on every later
        // call.
        if (ListCounter.qdr(columnKeys) == 0)
        {
            DictClearer.suf(columnMap);
            // columnMap collects the distinct values of one order column here. OrderedDictionary
            // keeps keys in insertion order, and a name that is already present is not added a
            // second time.
            if (reportReader.LoadOrders(ref rows, "", "", ConstantProvider.ohc(1) != 0))
            {
                for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(rows); index = checked(index + ConstantProvider.ohc(3)))
                {
                    currentRow = (Hashtable)ListAccess.qdb(rows, index);
                    if (KeyChecker.ppa(currentRow, StringTable.GetString(286911)))
                    {
                        string columnName = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(286911)));
                        if (!SelfInstanceHolder403.rrv(columnMap, columnName))
                        {
                            SelfInstanceHolder073.qsh(columnMap, columnName, StringTable.GetString(286906));
                        }
                    }
                }
            }

            ListClearer.qet(columnKeys);
            ArrayList columns = ListFactory2.qcv();
            IEnumerator columnEnumerator = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(columnMap));
            try
            {
                while (EnumeratorMover.opj(columnEnumerator))
                {
                    string columnName = (string)EnumeratorCurrent2.pei(columnEnumerator);
                    // CultureTags.InsertColumn places each column name into the columns list at a position
                    // derived from reportData.ColumnOrder. This is why the list can contain gaps.
                    CultureTags.InsertColumn(ref columns, checked(SelfInstanceHolder405.rrz(reportData.ColumnOrder, columnName) + ConstantProvider.ohc(12)), columnName, reportData);
                }
            }
            finally
            {
                // The enumerator is disposed only when it implements IDisposable, which matches
                // what a foreach over a non-generic IEnumerable does.
                IDisposable disposable = columnEnumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }

            // Only slots that fail the NullChecker.pgy test are copied, so gaps left by the
            // positional insert do not become columns, and the names keep their ColumnOrder
            // sequence.
            for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columns); column = checked(column + ConstantProvider.ohc(3)))
            {
                if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(columns, column))))
                {
                    ListAppender.qex(columnKeys, ListAccess.qdb(columns, column));
                }
            }

            // The four fixed keys always follow the ordered column names. DrawBody walks
            // columnKeys left to right while advancing x, so these become the rightmost value
            // columns.
            ListAppender.qex(columnKeys, StringTable.GetString(286892));
            ListAppender.qex(columnKeys, StringTable.GetString(286884));
            ListAppender.qex(columnKeys, StringTable.GetString(286881));
            ListAppender.qex(columnKeys, StringTable.GetString(286878));
        }

        // rowIndex and reportData.PageCounter advance once per call in both modes. rowIndex is the
        // key under which a page is recorded and later looked up, so replay depends on it
        // repeating the recording pass's sequence. It does, because both branches reset it to the
        // same constant and step it the same way.
        rowIndex = checked(rowIndex + ConstantProvider.ohc(3));
        reportData.PageCounter = checked(reportData.PageCounter + ConstantProvider.ohc(3));

        // reportData.UseStoredPages switches between two modes. When it is false, sections are prepared,
        // drawn and recorded. When it is true, the recorded page data is only redrawn, with no
        // reloading.
        if (!reportData.UseStoredPages)
        {
            // While products remain, this call renders the product at sectionIndex. Once
            // sectionIndex equals the list count, the check further down ends the recording run.
            if (sectionIndex < ListCounter2.qel(productKeys))
            {
                // currentKey names the product for this page. DrawHeader writes it into pageData
                // so that replay can restore it without the product list.
                currentKey = ObjectToString.ovo(ListIndexer.qep(productKeys, sectionIndex));
                // columnMap is reused as per-section scratch and is cleared here before
                // PrepareSection registers the section's culture values in it.
                DictClearer.suf(columnMap);
                // itemCount is reset before PrepareSection, which overwrites it only at its very
                // end. If PrepareSection returns early because its item load fails, DrawHeader
                // prints this reset value.
                itemCount = ConstantProvider.ohc(1);
                // PrepareSection must run before DrawHeader: it clears and refills pageData and
                // advances splitIndex, and DrawHeader and DrawBody both read these.
                PrepareSection(currentKey);
                DrawHeader(args);
                isFirstRow = ConstantProvider.ohc(3) != 0;
                // The replay branch guards DrawBody with the same PageHasMore.suh test, so a
                // recorded page gets the same header-only or header-and-body layout only when the
                // test gives the same answer again.
                if (!PageHasMore.suh(args))
                {
                    DrawBody(args);
                }

                // pageData is recorded under the current rowIndex before the split bookkeeping
                // changes anything. PrepareSection clears pageData on the next call, so the entry
                // is stored through HashtableCopier.qhj rather than as the live table.
                DictionaryPut.suj(pageSections, rowIndex, HashtableCopier.qhj(pageData));
                // The product is finished, and sectionIndex moves on, when splitValues has
                // ConstantProvider.ohc(3) elements or its count has reached splitIndex minus that
                // constant. The three split fields are then reset so PrepareSection reloads the
                // presets for the next product. Otherwise the next call prints the same product
                // with the splitIndex that PrepareSection already advanced.
                if (ListCounter.qdr(splitValues) == ConstantProvider.ohc(3) ||
                    ListCounter.qdr(splitValues) == checked(splitIndex - ConstantProvider.ohc(3)))
                {
                    sectionIndex = checked(sectionIndex + ConstantProvider.ohc(3));
                    splitIndex = ConstantProvider.ohc(1);
                    ListClearer.qet(splitValues);
                    ListClearer.qet(splitLabels);
                }

                // PageAdvancer.sul is called on args for every recorded page. The count check
                // below then decides whether this call was the last of the run.
                PageAdvancer.sul(args, ConstantProvider.ohc(3) != 0);
            }

            // Returning here leaves every counter in place for the next call. Reaching the end
            // resets sectionIndex and rowIndex, so a further print run starts with the first
            // product and the first recorded key.
            if (sectionIndex != ListCounter2.qel(productKeys))
            {
                return;
            }

            sectionIndex = ConstantProvider.ohc(1);
            rowIndex = ConstantProvider.ohc(1);
            // isLastPage is the value IsComplete reports to callers once the run has covered every
            // product.
            isLastPage = ConstantProvider.ohc(3) != 0;
            return;
        }

        // In replay, the call on which rowIndex equals ConstantProvider.ohc(3) also reassigns
        // isLastPage, using a different constant from the one applied when the run ends.
        if (rowIndex == ConstantProvider.ohc(3))
        {
            isLastPage = ConstantProvider.ohc(1) != 0;
        }

        // A recorded page exists for this call while rowIndex less the step is below
        // SelfInstanceHolder110.qvd(pageSections). pageData is then replaced by the pageSections
        // entry for rowIndex, so DrawHeader and DrawBody read recorded values instead of
        // recomputing them.
        if (checked(rowIndex - ConstantProvider.ohc(3)) < SelfInstanceHolder110.qvd(pageSections))
        {
            pageData = SelfInstanceHolder111.qvf(pageSections, rowIndex);
            DrawHeader(args);
            isFirstRow = ConstantProvider.ohc(3) != 0;
            if (!PageHasMore.suh(args))
            {
                DrawBody(args);
            }

            // No page advance is requested on the call whose rowIndex equals the qvd value, that
            // is, the last recorded page. The check below then resets the counters.
            if (rowIndex != SelfInstanceHolder110.qvd(pageSections))
            {
                PageAdvancer.sul(args, ConstantProvider.ohc(3) != 0);
            }
        }

        if (rowIndex != SelfInstanceHolder110.qvd(pageSections))
        {
            return;
        }

        // As in the recording branch, the reset lets a further replay start again from the first
        // recorded rowIndex.
        sectionIndex = ConstantProvider.ohc(1);
        rowIndex = ConstantProvider.ohc(1);
        isLastPage = ConstantProvider.ohc(3) != 0;
    }

    #endregion

    #region Header and Body Drawing

    /// <summary>
    /// Draws the shaded header block of a product section: labels, product name,
    /// description, item count and split information.
    /// </summary>
    private void DrawHeader(PrintPageEventArgs args)
    {
        // The shared PrintContext.muj writer is pointed at this call's args value first, because
        // every measurement and draw below goes through it. DrawBody repeats the same step, so
        // each drawing method depends on being given its own args.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float left = MarginMath.sur(margins);
        SizeF size;
        float lineHeight;

        // One StringFormat serves all header cells. Its alignment is set once for the title and
        // changed before the label and value cells are drawn.
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, (StringAlignment)ConstantProvider.ohc(3));
        leftMargin = MarginMath.sur(margins);
        // tableTop, headerHeight and lineHeight are taken before the title is drawn. lineHeight is
        // the height of one string measured in TitleFont, and it is also the step used to move
        // below the header at the end.
        tableTop = yPosition;
        currentText = StringTable.GetString(293746);
        size = writer.ebf(currentText, TitleFont);
        headerHeight = SizeHelper.qmh(ref size);
        lineHeight = SizeHelper.qmh(ref size);
        // TitlePrinter.gqc draws the title band from the fonts, brushes, pen and rowIndex, and
        // returns the y at which the header row continues.
        yPosition = reportData.TitlePrinter.gqc(StringTable.GetString(293707), args, TitleFont, HeaderFont, headerBrush, shadeBrush,
            borderPen, yPosition, rowIndex, ConstantProvider.ohc(1) != 0);
        AlignmentSetter.svb(format, (StringAlignment)ConstantProvider.ohc(1));
        float x = left;

        // Every header value follows one rule: in recording mode it is written into pageData, and
        // in replay mode it is read back from it. This is what lets a recorded page be redrawn
        // without PrepareSection. Restoring currentKey here makes the description lookup below use
        // the recorded product.
        if (!reportData.UseStoredPages)
        {
            HashtableWriter.qbp(pageData, StringTable.GetString(367272), currentKey);
        }
        else
        {
            currentKey = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(367272)));
        }

        string productKey = currentKey;
        ArrayList records = ListFactory2.qcv();
        string description = "";
        // The description is fetched for productKey on every call, in both modes, and is not kept
        // in pageData. When the lookup fails or returns too few rows it stays empty and an empty
        // cell is drawn.
        string query = StringJoiner.ConcatThree(StringTable.GetString(372614), productKey, StringTable.GetString(372594));
        if (reportReader.FillRecordMaps(ref records, StringTable.GetString(372592), StringTable.GetString(372579), query,
                ConstantProvider.ohc(1) != 0) && ListCounter.qdr(records) > ConstantProvider.ohc(1))
        {
            // Only the record at ConstantProvider.ohc(1) is read, and the count check above guards
            // that index.
            Hashtable record = (Hashtable)ListAccess.qdb(records, ConstantProvider.ohc(1));
            description = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(372569)));
        }

        // Each header cell repeats the same steps: measure, optional fill, border, text, then move
        // x right by the measured width. Label cells are filled (the first with headerBrush, the
        // rest with shadeBrush), and value cells only get a border.
        currentText = StringTable.GetString(372554);
        size = writer.ebf(currentText, TitleFont);
        writer.ebc(headerBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        x += SizeReader.sje(ref size);

        currentText = StringTable.GetString(372519);
        size = writer.ebf(currentText, TitleFont);
        writer.ebc(shadeBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        x += SizeReader.sje(ref size);

        // The product cell shows productKey with a string-table suffix appended by
        // StringAppender.ovq.
        currentText = StringAppender.ovq(ObjectToString.ovo(productKey), StringTable.GetString(372499));
        size = writer.ebf(currentText, TitleFont);
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        // A gap of ConstantProvider.ohe(11) follows each value cell, so the next label starts
        // apart from the previous value.
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        currentText = StringTable.GetString(372512);
        size = writer.ebf(currentText, TitleFont);
        writer.ebc(shadeBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        x += SizeReader.sje(ref size);

        currentText = description;
        size = writer.ebf(currentText, TitleFont);
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        currentText = StringTable.GetString(372534);
        size = writer.ebf(currentText, TitleFont);
        writer.ebc(shadeBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        x += SizeReader.sje(ref size);

        // In recording mode the count shown is itemCount, which PrepareSection sets to
        // primaryCount plus secondaryCount just before this method runs.
        if (!reportData.UseStoredPages)
        {
            currentText = IntToString.pvz(ref itemCount);
            HashtableWriter.qbp(pageData, StringTable.GetString(372493), currentText);
        }
        else
        {
            currentText = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(372493)));
        }

        size = writer.ebf(currentText, TitleFont);
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        currentText = StringTable.GetString(372468);
        size = writer.ebf(currentText, TitleFont);
        writer.ebc(shadeBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        x += SizeReader.sje(ref size);

        // The split cell has two recording-mode texts. On the step where splitIndex equals
        // ConstantProvider.ohc(3), the whole group is summed; on higher steps, one split's label,
        // group label and value are shown.
        if (!reportData.UseStoredPages)
        {
            if (KeyChecker.ppa(reportData.GroupPresets, currentKey) && splitIndex == ConstantProvider.ohc(3))
            {
                // The total adds every value in the product's GroupPresets table, each parsed as a
                // float. For example, presets holding 40 and 60 give 100, which is then formatted
                // and prefixed.
                float total = ConstantProvider.ohe(0);
                Hashtable splits = (Hashtable)HashtableReader.ppc(reportData.GroupPresets, currentKey);
                IEnumerator splitEnumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(splits));
                try
                {
                    while (EnumeratorMover.opj(splitEnumerator))
                    {
                        string splitKey = (string)EnumeratorCurrent2.pei(splitEnumerator);
                        total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(splits, splitKey)));
                    }
                }
                finally
                {
                    IDisposable disposable = splitEnumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }

                currentText = StringAppender.ovq(StringTable.GetString(372462), NumberParser2.FormatFloat(total, StringTable.GetString(372455)));
            }
            else if (splitIndex > ConstantProvider.ohc(3) &&
                     ListCounter.qdr(splitLabels) > checked(splitIndex - ConstantProvider.ohc(2)))
            {
                // The count check guards the index splitIndex minus ConstantProvider.ohc(2), so an
                // out-of-range splitIndex never reads the split lists. splitValues is read at the
                // same index and has the same length, because both lists are appended and cleared
                // together.
                string[] parts = new string[ConstantProvider.ohc(17)];
                parts[ConstantProvider.ohc(1)] = ObjectToString.ovo(ListAccess.qdb(splitLabels, checked(splitIndex - ConstantProvider.ohc(2))));
                parts[ConstantProvider.ohc(3)] = StringTable.GetString(372443);
                parts[ConstantProvider.ohc(2)] = CultureTags.GetGroupLabel(reportData, ObjectToString.ovo(ListAccess.qdb(splitLabels, checked(splitIndex - ConstantProvider.ohc(2)))));
                parts[ConstantProvider.ohc(12)] = StringTable.GetString(372404);
                parts[ConstantProvider.ohc(13)] = ObjectToString.ovo(ListAccess.qdb(splitValues, checked(splitIndex - ConstantProvider.ohc(2))));
                // The five filled slots of parts are joined by StringJoiner2.pke into one cell
                // text.
                currentText = StringJoiner2.pke(parts);
            }

            // Whatever text the split logic left in currentText is recorded, so replay prints the
            // same split cell.
            HashtableWriter.qbp(pageData, StringTable.GetString(372388), currentText);
        }
        else
        {
            currentText = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(372388)));
        }

        size = writer.ebf(currentText, TitleFont);
        writer.ebd(borderPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), x, yPosition, format);
        // Two TitleFont line heights are added below the header row before DrawBody starts, and
        // headerBottom records the resulting y.
        yPosition += lineHeight;
        yPosition += lineHeight;
        headerBottom = yPosition;
    }

    /// <summary>
    /// Draws the value tables of a product section followed by the size/category subtotal rows.
    /// </summary>
    private void DrawBody(PrintPageEventArgs args)
    {
        // Like DrawHeader, it first points PrintContext.muj at this call's args. Table values come
        // from pageData, and the title choice uses currentKey, which DrawHeader restores in
        // replay, so the body draws the same way in both modes.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float x = MarginMath.sur(margins);
        float labelWidth;
        float valueWidth;
        SizeF size;
        Hashtable values;

        // valueFormat serves units and values and labelFormat serves row captions, each with its
        // own alignment constant.
        StringFormat valueFormat = StringFormatFactory.suz();
        StringFormat labelFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(valueFormat, (StringAlignment)ConstantProvider.ohc(2));
        AlignmentSetter.svb(labelFormat, (StringAlignment)ConstantProvider.ohc(1));

        // rowLabels, rowKeys and rowUnits are parallel arrays indexed by the same ConstantProvider
        // slots: a row's caption, the pageData key of its value table, and its unit text. An empty
        // rowKeys entry marks a heading row that is shaded and shows no values.
        string[] rowLabels = new string[ConstantProvider.ohc(18)];
        rowLabels[ConstantProvider.ohc(1)] = StringTable.GetString(369994);
        rowLabels[ConstantProvider.ohc(3)] = StringTable.GetString(369975);
        rowLabels[ConstantProvider.ohc(2)] = StringTable.GetString(369967);
        rowLabels[ConstantProvider.ohc(12)] = StringTable.GetString(369958);
        rowLabels[ConstantProvider.ohc(13)] = StringTable.GetString(369950);
        rowLabels[ConstantProvider.ohc(17)] = StringTable.GetString(369942);

        // summaryLabels supplies captions for the named summary buckets, indexed by bucket key
        // minus ConstantProvider.ohc(172) in the loop further down. Every bucket key above
        // ConstantProvider.ohc(331) must therefore map to a slot inside this array.
        string[] summaryLabels = new string[ConstantProvider.ohc(35)];
        summaryLabels[ConstantProvider.ohc(1)] = StringTable.GetString(370371);
        summaryLabels[ConstantProvider.ohc(3)] = StringTable.GetString(370241);
        summaryLabels[ConstantProvider.ohc(2)] = StringTable.GetString(370234);
        summaryLabels[ConstantProvider.ohc(12)] = StringTable.GetString(370221);
        summaryLabels[ConstantProvider.ohc(13)] = StringTable.GetString(370175);
        summaryLabels[ConstantProvider.ohc(17)] = StringTable.GetString(370141);
        summaryLabels[ConstantProvider.ohc(18)] = StringTable.GetString(370127);
        summaryLabels[ConstantProvider.ohc(19)] = StringTable.GetString(370121);
        summaryLabels[ConstantProvider.ohc(15)] = StringTable.GetString(370115);
        summaryLabels[ConstantProvider.ohc(16)] = StringTable.GetString(370103);
        summaryLabels[ConstantProvider.ohc(4)] = StringTable.GetString(369999);

        string[] rowKeys = new string[ConstantProvider.ohc(18)];
        rowKeys[ConstantProvider.ohc(1)] = "";
        rowKeys[ConstantProvider.ohc(3)] = StringTable.GetString(369188);
        rowKeys[ConstantProvider.ohc(2)] = StringTable.GetString(369181);
        rowKeys[ConstantProvider.ohc(12)] = StringTable.GetString(369173);
        rowKeys[ConstantProvider.ohc(13)] = StringTable.GetString(369165);
        rowKeys[ConstantProvider.ohc(17)] = "";

        string[] rowUnits = new string[ConstantProvider.ohc(18)];
        rowUnits[ConstantProvider.ohc(1)] = "";
        rowUnits[ConstantProvider.ohc(3)] = StringTable.GetString(371795);
        rowUnits[ConstantProvider.ohc(2)] = StringTable.GetString(371795);
        rowUnits[ConstantProvider.ohc(12)] = StringTable.GetString(371795);
        rowUnits[ConstantProvider.ohc(13)] = StringTable.GetString(371720);
        rowUnits[ConstantProvider.ohc(17)] = "";

        // Column geometry comes from one string measured in BodyFont. Its width is the label
        // column and its height is rowHeight, and valueWidth is that width divided by
        // ConstantProvider.ohe(163). Label cells are widened by valueWidth /
        // ConstantProvider.ohe(157), the same expression used throughout, so labels and values
        // line up with the heading row.
        currentText = StringTable.GetString(369155);
        size = writer.ebf(currentText, BodyFont);
        labelWidth = SizeReader.sje(ref size);
        rowHeight = SizeHelper.qmh(ref size);
        valueWidth = labelWidth / ConstantProvider.ohe(163);
        x = x + labelWidth + valueWidth / ConstantProvider.ohe(157);

        // The table title defaults to one string and switches to another when the reportData.dsk
        // setting for currentKey matches a fixed value.
        string title = StringTable.GetString(371804);
        if (StringEquality.pmg(ConfigReader.qhb(reportData.dsk, currentKey), StringTable.GetString(369932)))
        {
            title = StringTable.GetString(369907);
        }

        // TitlePrinter.gqb draws the column heading row from pageData and columnKeys at the
        // computed x, and returns the y where the value rows start.
        yPosition = reportData.TitlePrinter.gqb(args, TitleFont, HeaderFont, headerBrush, borderPen, pageData, columnKeys, yPosition,
            ConstantProvider.ohc(1), valueWidth, labelWidth, x, title);

        // Row iteration starts at the first array slot, so the heading rows and the keyed value
        // rows are all printed.
        for (int row = ConstantProvider.ohc(1); row < rowLabels.Length; row = checked(row + ConstantProvider.ohc(3)))
        {
            // Each row restarts at the left margin. x then advances by the label width, plus the
            // extra unit width for keyed rows, so the value cells begin under their headings.
            x = MarginMath.sur(margins);
            currentText = rowLabels[row];
            // Heading rows, marked by an empty key, get the headerBrush fill. Every row gets the
            // border and the caption.
            if (StringEquality.pmg(rowKeys[row], ""))
            {
                writer.ebc(headerBrush, x, yPosition, labelWidth + valueWidth / ConstantProvider.ohe(157), rowHeight);
            }

            writer.ebd(borderPen, x, yPosition, labelWidth + valueWidth / ConstantProvider.ohe(157), rowHeight);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, labelFormat);
            x += labelWidth;

            // Only rows whose key passes the StringComparer2.pho check against an empty string get
            // a unit cell and value cells. The unit is drawn in the narrow extra width before the
            // first value.
            if (StringComparer2.pho(rowKeys[row], ""))
            {
                currentText = rowUnits[row];
                writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x + valueWidth / ConstantProvider.ohe(157), yPosition, valueFormat);
                x += valueWidth / ConstantProvider.ohe(157);
                currentText = rowKeys[row];
                // values is the per-row table stored in pageData under the row key. It can be null
                // when that key was never written, and then every cell in the row prints empty.
                values = (Hashtable)HashtableReader.ppc(pageData, currentText);

                for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
                {
                    currentText = ObjectToString.ovo(ListAccess.qdb(columnKeys, column));
                    // For rows between the first slot and ConstantProvider.ohc(17), and for
                    // columns past ConstantProvider.ohc(2), the column key goes through
                    // CultureTags.NormalizeCulture before the lookup, so those cells read values
                    // stored under the normalized name.
                    if (row > ConstantProvider.ohc(1) && row < ConstantProvider.ohc(17) && column > ConstantProvider.ohc(2))
                    {
                        currentText = CultureTags.NormalizeCulture(currentText);
                    }

                    if (values != null && KeyChecker.ppa(values, currentText))
                    {
                        currentText = ObjectToString.ovo(HashtableReader.ppc(values, currentText));
                        // A value equal to any of four sentinel strings is printed as a blank
                        // cell.
                        if (StringEquality.pmg(currentText, StringTable.GetString(369905)) ||
                            StringEquality.pmg(currentText, StringTable.GetString(369900)) ||
                            StringEquality.pmg(currentText, StringTable.GetString(369886)) ||
                            StringEquality.pmg(currentText, StringTable.GetString(369875)))
                        {
                            currentText = "";
                        }
                    }
                    else
                    {
                        currentText = "";
                    }

                    // The border is drawn only for rows below ConstantProvider.ohc(121). The text
                    // is anchored at x + valueWidth, the cell's right edge, using valueFormat.
                    if (row < ConstantProvider.ohc(121))
                    {
                        writer.ebd(borderPen, x, yPosition, valueWidth, rowHeight);
                    }

                    writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x + valueWidth, yPosition, valueFormat);
                    x += valueWidth;
                }
            }

            yPosition += rowHeight;
        }

        // Summary rows per size/category bucket
        SortedDictionary<int, Hashtable> sections = (SortedDictionary<int, Hashtable>)HashtableReader.ppc(pageData, StringTable.GetString(369869));
        // When pageData lacks the bucket table, as after PrepareSection returns early on a failed
        // item load, only the value rows above are printed.
        if (sections == null)
        {
            return;
        }

        // Bucket keys come from a SortedDictionary, so summary rows print in ascending key order
        // regardless of the order in which they were added.
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator sectionKeys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(sections));
        try
        {
            while (EnumeratorMoveNextRef.svl(ref sectionKeys))
            {
                int key = EnumeratorCurrentRef.svj(ref sectionKeys);
                x = MarginMath.sur(margins);
                currentText = IntToString.pvz(ref key);
                // Before the bucket whose key is ConstantProvider.ohc(330), a caption is drawn in
                // the value area on its own row, taking one extra rowHeight.
                if (key == ConstantProvider.ohc(330))
                {
                    x = x + labelWidth + valueWidth / ConstantProvider.ohe(157);
                    writer.ebe(StringTable.GetString(369860), BodyFont, BrushProvider.qmb(), x, yPosition, labelFormat);
                    yPosition += rowHeight;
                    x = MarginMath.sur(margins);
                }

                // Keys above ConstantProvider.ohc(331) are named summary rows: their caption comes
                // from summaryLabels and the whole row is shaded. Lower keys show the key number
                // itself as the caption.
                if (key > ConstantProvider.ohc(331))
                {
                    currentText = summaryLabels[checked(key - ConstantProvider.ohc(172))];
                    writer.ebc(shadeBrush, x, yPosition, labelWidth + valueWidth / ConstantProvider.ohe(157), rowHeight);
                }

                writer.ebd(borderPen, x, yPosition, labelWidth + valueWidth / ConstantProvider.ohe(157), rowHeight);
                writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, labelFormat);
                x = x + labelWidth + valueWidth / ConstantProvider.ohe(157);

                values = SelfInstanceHolder113.qvj(sections, key);
                for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
                {
                    currentText = "";
                    string columnKey = ObjectToString.ovo(ListAccess.qdb(columnKeys, column));
                    // One column key is swapped for another before the lookup, so that column
                    // shows the bucket value stored under the other key. The blank-out list here
                    // has one more sentinel than the one in the row loop.
                    if (StringEquality.pmg(columnKey, StringTable.GetString(369832)))
                    {
                        columnKey = StringTable.GetString(370371);
                    }

                    if (KeyChecker.ppa(values, columnKey))
                    {
                        currentText = ObjectToString.ovo(HashtableReader.ppc(values, columnKey));
                        if (StringEquality.pmg(currentText, StringTable.GetString(369905)) ||
                            StringEquality.pmg(currentText, StringTable.GetString(369900)) ||
                            StringEquality.pmg(currentText, StringTable.GetString(369886)) ||
                            StringEquality.pmg(currentText, StringTable.GetString(369824)) ||
                            StringEquality.pmg(currentText, StringTable.GetString(369875)))
                        {
                            currentText = "";
                        }
                    }

                    if (key > ConstantProvider.ohc(331))
                    {
                        writer.ebc(shadeBrush, x, yPosition, valueWidth, rowHeight);
                    }

                    writer.ebd(borderPen, x, yPosition, valueWidth, rowHeight);
                    writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x + valueWidth, yPosition, valueFormat);
                    x += valueWidth;
                }

                yPosition += rowHeight;
            }
        }
        finally
        {
            // The struct enumerator is disposed explicitly in finally, which mirrors what foreach
            // would do.
            sectionKeys.Dispose();
        }
    }

    #endregion

    #region Section Preparation

    /// <summary>
    /// Loads the line records of one product, spreads their amounts over the size and
    /// category buckets and stores the averaged rows in the page data.
    /// </summary>
    private void PrepareSection(string productKey)
    {
        ArrayList items = ListFactory2.qcv();
        ArrayList details = ListFactory2.qcv();
        ArrayList entries;
        ArrayList entry;
        Hashtable bucket;
        Hashtable baseBucket;
        Hashtable orderRow;
        SortedDictionary<int, Hashtable> amounts;
        SortedDictionary<int, Hashtable> baseAmounts;
        // averages maps each bucket key to its table of per-item averages, and it goes into
        // pageData at the end for DrawBody's summary rows.
        SortedDictionary<int, Hashtable> averages = SortedDictionaryFactory.svd();
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        string query;
        string category = "";
        string itemCode = "";
        string detailType = "";
        string itemType = "";
        string culture = "";
        string grade = "";
        string itemName = "";
        string itemStatus = "";
        string lotCode = "";
        string statusText = "";
        string flags = "";
        string categoryLabel = "";
        string splitLabel = "";
        string unitLabel = "";
        int primaryCount;
        int secondaryCount;
        double rate = ConstantProvider.ohf(0);
        double measure;
        double factor;
        double amount;
        double deductionA;
        double deductionB;
        double deductionC;
        double shareA;
        double shareB;
        double shareC;
        double multiplier;
        double unitFactor;
        double share;
        float density = ConstantProvider.ohe(0);

        StatusResolver statusResolver = new StatusResolver();
        CultureTags cultureTags = new CultureTags();
        ScenarioCalculator scenarioCalculator = new ScenarioCalculator();
        new MeasurementSet().ScanModel = reportData;
        cultureTags.Context = reportData;
        cultureTags.Helper = reportReader;
        // amounts and baseAmounts are fresh bucket tables from kda on every call, so no totals
        // carry over from the previous product or page.
        amounts = kda();
        baseAmounts = kda();
        // Clearing pageData here means everything DrawHeader and DrawBody read comes from this
        // call. If the item load below fails, pageData stays empty and DrawBody finds no bucket
        // table.
        HashtableClearer.qev(pageData);

        // Splits are read from reportData.GroupPresets only while the split lists are empty, that is, on
        // the first page of a product. Values and labels are appended in the same order, so the
        // same index pairs them.
        if (ListCounter.qdr(splitValues) == 0)
        {
            if (KeyChecker.ppa(reportData.GroupPresets, productKey))
            {
                Hashtable splits = (Hashtable)HashtableReader.ppc(reportData.GroupPresets, productKey);
                IEnumerator splitEnumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(splits));
                try
                {
                    while (EnumeratorMover.opj(splitEnumerator))
                    {
                        string splitKey = (string)EnumeratorCurrent2.pei(splitEnumerator);
                        ListAppender.qex(splitValues, ObjectToString.ovo(HashtableReader.ppc(splits, splitKey)));
                        ListAppender.qex(splitLabels, splitKey);
                    }
                }
                finally
                {
                    IDisposable disposable = splitEnumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
            }
        }

        // splitIndex counts steps within the product. When it is 0, it is only advanced and
        // splitLabel stays empty. On later calls, the label at splitIndex minus the step is read
        // first and then the index is advanced, and that label feeds the scenario breakdown.
        if (splitIndex == 0)
        {
            splitIndex = checked(splitIndex + ConstantProvider.ohc(3));
        }
        else
        {
            splitLabel = ObjectToString.ovo(ListAccess.qdb(splitLabels, checked(splitIndex - ConstantProvider.ohc(3))));
            splitIndex = checked(splitIndex + ConstantProvider.ohc(3));
        }

        query = StringJoiner.ConcatThree(StringTable.GetString(369665), productKey, StringTable.GetString(375596));
        // A failed item load returns at once: itemCount keeps the value PrintPage set, and
        // pageData stays cleared.
        if (!reportReader.LoadItems(ref items, query, ""))
        {
            return;
        }

        // primaryCount and secondaryCount count item rows by type. This includes primary items
        // that are skipped later for having no line entries, and primaryCount is the divisor for
        // every average computed at the end.
        primaryCount = ConstantProvider.ohc(1);
        secondaryCount = ConstantProvider.ohc(1);
        // Every item row is counted as primary or secondary by its type. Only primary items that
        // have entries in reportData.ItemLines go on to the bucket calculation.
        for (int row = ConstantProvider.ohc(1); row < ListCounter.qdr(items); row = checked(row + ConstantProvider.ohc(3)))
        {
            currentRow = (Hashtable)ListAccess.qdb(items, row);
            itemCode = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(388720)));
            if (KeyChecker.ppa(currentRow, StringTable.GetString(388704)))
            {
                itemType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(388704))));
            }

            if (KeyChecker.ppa(currentRow, StringTable.GetString(388699)))
            {
                itemStatus = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(388699)));
            }

            if (StringEquality.pmg(itemType, StringTable.GetString(388694)))
            {
                primaryCount = checked(primaryCount + ConstantProvider.ohc(3));
            }
            else
            {
                secondaryCount = checked(secondaryCount + ConstantProvider.ohc(3));
            }

            itemName = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(388687)));

            query = StringJoiner.ConcatThree(StringTable.GetString(329779), itemCode, StringTable.GetString(375596));
            // The first history row supplies the detail type, the rate and, when reportData.UseFixedRates is
            // set, a density that is scaled by a constant. rate, density and detail type are reset
            // per item, so an item without history does not reuse the previous item's values.
            rate = ConstantProvider.ohf(0);
            density = ConstantProvider.ohe(0);
            detailType = "";
            // Only the first history row is used, and the count check guards that index.
            if (reportReader.LoadHistory(ref details, query) && ListCounter.qdr(details) > ConstantProvider.ohc(1))
            {
                detailRow = (Hashtable)ListAccess.qdb(details, ConstantProvider.ohc(1));
                if (KeyChecker.ppa(detailRow, StringTable.GetString(388687)))
                {
                    detailType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(388687))));
                }

                if (KeyChecker.ppa(detailRow, StringTable.GetString(331533)))
                {
                    rate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(331533))));
                }

                if (KeyChecker.ppa(detailRow, StringTable.GetString(338853)) && reportData.UseFixedRates)
                {
                    density = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(338853)))) * ConstantProvider.ohe(108);
                }
            }

            // Only primary items with an ItemLines entry continue past this point; the others have
            // already been counted above.
            if (!KeyChecker.ppa(reportData.ItemLines, itemCode) || !StringEquality.pmg(itemType, StringTable.GetString(388694)))
            {
                continue;
            }

            entries = (ArrayList)HashtableReader.ppc(reportData.ItemLines, itemCode);
            for (int entryIndex = ConstantProvider.ohc(1); entryIndex < ListCounter.qdr(entries); entryIndex = checked(entryIndex + ConstantProvider.ohc(3)))
            {
                entry = (ArrayList)ListAccess.qdb(entries, entryIndex);
                // An entry is used only when its count exceeds ConstantProvider.ohc(13), which
                // keeps the read at that index in range. The amount itself always comes from the
                // entry's last element.
                if (ListCounter.qdr(entry) <= ConstantProvider.ohc(13))
                {
                    continue;
                }

                lotCode = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(1)));
                culture = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(2)));
                category = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(13)));
                grade = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(12)));

                // Entries below the configured minimum grade are skipped
                if (StringEquality.pmg(ConfigReader.qhb(reportData.Settings, itemName), StringTable.GetString(338839)) &&
                    StringEquality.pmg(reportData.ReportMode, StringTable.GetString(338832)))
                {
                    // When the Settings and ReportMode test selects AlternateThresholds but the
                    // normalized culture has no entry there, the entry is kept without consulting
                    // reportData.Thresholds.
                    if (KeyChecker.ppa(reportData.AlternateThresholds, CultureTags.NormalizeCulture(culture)))
                    {
                        string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(reportData.AlternateThresholds, CultureTags.NormalizeCulture(culture)), StringTable.GetString(338798)));
                        // grade and limit are compared as floats. For example, a grade of 3.5
                        // against a limit of 4 skips the entry, while 4 against 4 keeps it.
                        if (NumberParser2.ParseFloat(grade) < NumberParser2.ParseFloat(limit))
                        {
                            continue;
                        }
                    }
                }
                else if (KeyChecker.ppa(reportData.Thresholds, CultureTags.NormalizeCulture(culture)))
                {
                    string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(reportData.Thresholds, CultureTags.NormalizeCulture(culture)), StringTable.GetString(338798)));
                    if (NumberParser2.ParseFloat(grade) < NumberParser2.ParseFloat(limit))
                    {
                        continue;
                    }
                }

                // lineKey joins the item code and lot code with a separator. It is the key used in
                // reportData.MappedKeys, PrimaryKeys and SecondaryKeys.
                string lineKey = StringJoiner.ConcatThree(itemCode, StringTable.GetString(329821), lotCode);
                // For lines listed in reportData.MappedKeys, the category collapses to one of two values:
                // one if it was in the listed group, the other otherwise.
                if (KeyChecker.ppa(reportData.MappedKeys, lineKey))
                {
                    if (StringEquality.pmg(category, StringTable.GetString(338791)) ||
                        StringEquality.pmg(category, StringTable.GetString(338774)) ||
                        StringEquality.pmg(category, StringTable.GetString(338752)) ||
                        StringEquality.pmg(category, StringTable.GetString(338721)))
                    {
                        category = StringTable.GetString(338721);
                    }
                    else
                    {
                        category = StringTable.GetString(338670);
                    }
                }

                // columnMap gains each culture seen in this section, once per name.
                if (!SelfInstanceHolder403.rrv(columnMap, culture))
                {
                    SelfInstanceHolder073.qsh(columnMap, culture, StringTable.GetString(339379));
                }

                // unitLabel takes a default and switches for three categories, and it is only
                // passed on to the scenario breakdown.
                unitLabel = StringTable.GetString(339328);
                if (StringEquality.pmg(category, StringTable.GetString(338791)) ||
                    StringEquality.pmg(category, StringTable.GetString(338774)) ||
                    StringEquality.pmg(category, StringTable.GetString(338752)))
                {
                    unitLabel = StringTable.GetString(339326);
                }

                // flags, statusText and categoryLabel are reset for each entry, so an entry whose
                // order lookup fails passes empty values to the breakdown rather than the previous
                // entry's.
                flags = "";
                statusText = "";
                categoryLabel = "";
                query = FormatJoiner.phc(StringTable.GetString(339274), itemCode, StringTable.GetString(336839), lotCode);
                // The order lookup reuses the details list from the history load. Its first row
                // supplies four marker fields, the category label and the resolved status.
                if (reportReader.LoadOrders(ref details, query, "", ConstantProvider.ohc(1) != 0))
                {
                    orderRow = (Hashtable)ListAccess.qdb(details, ConstantProvider.ohc(1));
                    // Each marker field whose trimmed text passes the StringComparer2.pho check
                    // against an empty string appends its own marker to flags, so flags can hold
                    // several markers in a fixed order.
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(337491)))), ""))
                    {
                        flags = StringAppender.ovq(flags, StringTable.GetString(337485));
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(337482)))), ""))
                    {
                        flags = StringAppender.ovq(flags, StringTable.GetString(337454));
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(337376)))), ""))
                    {
                        flags = StringAppender.ovq(flags, StringTable.GetString(337305));
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(337125)))), ""))
                    {
                        flags = StringAppender.ovq(flags, StringTable.GetString(437706));
                    }

                    categoryLabel = CultureTags.GetCategoryLabel(culture, category, itemStatus, reportData.Culture);
                    statusText = statusResolver.ResolveStatus(orderRow, itemStatus, reportData, categoryLabel);
                }

                // unitFactor grows with rate and multiplier and falls with the square of measure,
                // so doubling the grade quarters it. A grade parsing to zero makes the divisor
                // zero, which in double arithmetic yields infinity or NaN instead of an exception.
                factor = ConstantProvider.ohf(1);
                measure = NumberParser2.ParseDouble(grade);
                multiplier = CultureTags.GetFactor(culture, productKey, category, reportData);
                unitFactor = rate * ConstantProvider.ohf(127) / (measure * measure) * factor * multiplier;
                // density is the history field times ConstantProvider.ohe(108), and the same
                // constant divides it again here, so the override is the reciprocal of the raw
                // field. A field of 0.5 gives a unitFactor of 2.
                if (density > ConstantProvider.ohe(0))
                {
                    unitFactor = ConstantProvider.ohe(108) / density;
                }

                // The share table gives three shares for this line, read under fixed keys, each of
                // which becomes a deduction below.
                bucket = cultureTags.GetShareTable(itemCode, lotCode, culture, grade, category, itemStatus);
                shareA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, StringTable.GetString(437682))));
                shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, StringTable.GetString(437663))));
                shareC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, StringTable.GetString(437642))));

                // For two reportData.LayoutType modes, the raw amount in the last entry field is passed
                // through the scenario breakdown, and one of its values replaces the amount.
                // Otherwise the raw amount is used as it is.
                if (reportData.LayoutType == ConstantProvider.ohc(3) || reportData.LayoutType == ConstantProvider.ohc(2))
                {
                    // isFirstSplit is switched on the same splitIndex value that DrawHeader treats
                    // as the summed-group step; PrepareSection has already advanced splitIndex
                    // above.
                    bool isFirstSplit = ConstantProvider.ohc(1) != 0;
                    if (splitIndex == ConstantProvider.ohc(3))
                    {
                        isFirstSplit = ConstantProvider.ohc(3) != 0;
                    }

                    // The raw amount is the entry's last element. breakdown is cleared and then
                    // replaced by the result of BuildPrimaryBreakdown, and the value under one
                    // fixed key becomes the amount.
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, checked(ListCounter.qdr(entry) - ConstantProvider.ohc(3)))));
                    CacheClearer.qgf(breakdown);
                    breakdown = scenarioCalculator.BuildPrimaryBreakdown(reportData, isFirstSplit, amount, rate, multiplier, culture, productKey,
                        statusText, splitLabel, itemName, flags, categoryLabel, unitLabel, grade, category, density);
                    amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(437623));
                }
                else
                {
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, checked(ListCounter.qdr(entry) - ConstantProvider.ohc(3)))));
                }

                // Each deduction is the original amount times its share over
                // ConstantProvider.ohf(6), so together they remove amount × (shareA + shareB +
                // shareC) / ConstantProvider.ohf(6), and the order of subtraction does not matter.
                // The conversion by unitFactor follows.
                deductionA = amount * (shareA / ConstantProvider.ohf(6));
                deductionB = amount * (shareB / ConstantProvider.ohf(6));
                deductionC = amount * (shareC / ConstantProvider.ohf(6));
                amount = amount - deductionC - deductionB - deductionA;
                amount *= unitFactor;
                // For one detail type from the history row, the converted amount is multiplied by
                // a further constant.
                if (StringEquality.pmg(detailType, StringTable.GetString(339411)))
                {
                    amount *= ConstantProvider.ohf(8);
                }

                bool inPrimaryList = ListContains.qdl(reportData.PrimaryKeys, lineKey);
                bool inSecondaryList = ListContains.qdl(reportData.SecondaryKeys, lineKey);

                double matchedAmount = ConstantProvider.ohf(0);
                double unmatchedAmount = ConstantProvider.ohf(0);
                bool isUnmatched = false;
                // A line counts as unmatched depending on its category and on whether its lineKey
                // is in the primary list (PrimaryKeys) or secondary list (SecondaryKeys). Exactly one of
                // matchedAmount and unmatchedAmount carries the amount; the other stays zero.
                if (!StringComparer2.pho(category, StringTable.GetString(338721)) && !inPrimaryList)
                {
                    isUnmatched = true;
                }
                else if (!StringComparer2.pho(category, StringTable.GetString(338670)) &&
                         (!StringEquality.pmg(category, StringTable.GetString(338670)) || !inSecondaryList))
                {
                    isUnmatched = true;
                }

                if (isUnmatched)
                {
                    unmatchedAmount = amount;
                }
                else
                {
                    matchedAmount = amount;
                }

                // The four flags choose destinations independently, so one line can feed both the
                // culture and group totals. Culture and group additions use matchedAmount, while
                // the two other-buckets use unmatchedAmount, so an addition whose flag disagrees
                // with isUnmatched adds zero.
                bool addToCulture = StringEquality.pmg(category, StringTable.GetString(339379)) ||
                                    StringEquality.pmg(category, StringTable.GetString(437544)) ||
                                    StringEquality.pmg(category, StringTable.GetString(437533)) ||
                                    StringEquality.pmg(category, StringTable.GetString(437529)) ||
                                    inSecondaryList;
                bool addToGroup = StringEquality.pmg(category, StringTable.GetString(338791)) ||
                                  StringEquality.pmg(category, StringTable.GetString(338774)) ||
                                  StringEquality.pmg(category, StringTable.GetString(338752)) ||
                                  inPrimaryList;
                bool addToFirstOther = StringEquality.pmg(category, StringTable.GetString(338721)) && !inPrimaryList;
                bool addToSecondOther = StringEquality.pmg(category, StringTable.GetString(338670)) && !inSecondaryList;

                // Each line goes first to the bucket that CultureTags.GetBucketIndex picks from
                // its grade, then to the fixed buckets ConstantProvider.ohc(172), (332), (333) and
                // (334), each gated by one flag.
                bucket = SelfInstanceHolder113.qvj(amounts, CultureTags.GetBucketIndex(grade));
                if (addToCulture)
                {
                    AddAmount(ref bucket, culture, matchedAmount);
                }

                if (addToGroup)
                {
                    AddAmount(ref bucket, StringTable.GetString(437521), matchedAmount);
                }

                if (addToFirstOther)
                {
                    AddAmount(ref bucket, StringTable.GetString(450080), unmatchedAmount);
                }

                if (addToSecondOther)
                {
                    AddAmount(ref bucket, StringTable.GetString(450068), unmatchedAmount);
                }

                // Bucket ConstantProvider.ohc(172) receives only the culture amount, whereas
                // buckets 332 to 334 each receive a destination total together with its culture
                // breakdown.
                bucket = SelfInstanceHolder113.qvj(amounts, ConstantProvider.ohc(172));
                if (addToCulture)
                {
                    AddAmount(ref bucket, culture, matchedAmount);
                }

                bucket = SelfInstanceHolder113.qvj(amounts, ConstantProvider.ohc(332));
                if (addToGroup)
                {
                    AddAmount(ref bucket, culture, matchedAmount);
                    AddAmount(ref bucket, StringTable.GetString(437521), matchedAmount);
                    bkj.soo(bucket, StringTable.GetString(449919));
                }

                bucket = SelfInstanceHolder113.qvj(amounts, ConstantProvider.ohc(333));
                if (addToFirstOther)
                {
                    AddAmount(ref bucket, culture, unmatchedAmount);
                    AddAmount(ref bucket, StringTable.GetString(450080), unmatchedAmount);
                    bkj.soo(bucket, StringTable.GetString(449919));
                }

                bucket = SelfInstanceHolder113.qvj(amounts, ConstantProvider.ohc(334));
                if (addToSecondOther)
                {
                    AddAmount(ref bucket, culture, unmatchedAmount);
                    AddAmount(ref bucket, StringTable.GetString(450068), unmatchedAmount);
                    bkj.soo(bucket, StringTable.GetString(449919));
                }

                // Size buckets: each bucket collects the entries above its size limit
                int[] sizeBuckets =
                {
                    ConstantProvider.ohc(330), ConstantProvider.ohc(335), ConstantProvider.ohc(336), ConstantProvider.ohc(337),
                    ConstantProvider.ohc(338), ConstantProvider.ohc(339), ConstantProvider.ohc(0)
                };
                double[] sizeLimits =
                {
                    ConstantProvider.ohf(207), ConstantProvider.ohf(193), ConstantProvider.ohf(208), ConstantProvider.ohf(209),
                    ConstantProvider.ohf(210), ConstantProvider.ohf(211), ConstantProvider.ohf(212)
                };
                // The loop does not stop at the first match, so an entry lands in every size
                // bucket whose limit its measure exceeds. sizeBuckets and sizeLimits are paired by
                // index and must stay the same length. baseAmounts receives rate × multiplier for
                // the same buckets and destinations.
                for (int limitIndex = 0; limitIndex < sizeBuckets.Length; limitIndex++)
                {
                    bucket = SelfInstanceHolder113.qvj(amounts, sizeBuckets[limitIndex]);
                    baseBucket = SelfInstanceHolder113.qvj(baseAmounts, sizeBuckets[limitIndex]);
                    if (measure <= sizeLimits[limitIndex])
                    {
                        continue;
                    }

                    if (addToCulture)
                    {
                        AddAmount(ref bucket, culture, matchedAmount);
                        AddAmount(ref baseBucket, culture, rate * multiplier);
                    }

                    if (addToGroup)
                    {
                        AddAmount(ref bucket, StringTable.GetString(437521), matchedAmount);
                        AddAmount(ref baseBucket, StringTable.GetString(437521), rate * multiplier);
                    }

                    if (addToFirstOther)
                    {
                        AddAmount(ref bucket, StringTable.GetString(450080), unmatchedAmount);
                        AddAmount(ref baseBucket, StringTable.GetString(450080), rate * multiplier);
                    }

                    if (addToSecondOther)
                    {
                        AddAmount(ref bucket, StringTable.GetString(450068), unmatchedAmount);
                        AddAmount(ref baseBucket, StringTable.GetString(450068), rate * multiplier);
                    }
                }
            }
        }

        // Once all lines are processed, TitlePrinter.gqa receives pageData by ref before the
        // averages are added to it.
        reportData.TitlePrinter.gqa(ref pageData);
        Hashtable averageRow = HashtableFactory.qer();
        ListReset.svr(averages);
        // Every value in each bucket is divided by primaryCount, rounded by Rounder.qih and
        // formatted. For example, a bucket total of 12 with primaryCount 4 stores 3. Because the
        // divisor counts all primary items, items without lines lower the average.
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bucketKeys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(amounts));
        try
        {
            while (EnumeratorMoveNextRef.svl(ref bucketKeys))
            {
                int bucketKey = EnumeratorCurrentRef.svj(ref bucketKeys);
                bucket = SelfInstanceHolder113.qvj(amounts, bucketKey);
                // averageRow is reused for every bucket and cleared at the top of each pass, so
                // what is stored per bucket goes through HashtableCopier.qhj instead of being the
                // reused table itself.
                HashtableClearer.qev(averageRow);
                IEnumerator valueEnumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(bucket));
                try
                {
                    while (EnumeratorMover.opj(valueEnumerator))
                    {
                        string valueKey = (string)EnumeratorCurrent2.pei(valueEnumerator);
                        share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, valueKey))) / primaryCount;
                        share = Rounder.qih(share, ConstantProvider.ohc(3));
                        HashtableWriter.qbp(averageRow, valueKey, NumberParser2.FormatDouble(share, StringTable.GetString(501000)));
                    }
                }
                finally
                {
                    IDisposable disposable = valueEnumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }

                DictionaryValueSetter.svp(averages, bucketKey, HashtableCopier.qhj(averageRow));
            }
        }
        finally
        {
            bucketKeys.Dispose();
        }

        // The averages go into pageData under the key that DrawBody reads for its summary rows,
        // and itemCount becomes the number of item rows read, which DrawHeader then prints.
        HashtableWriter.qbp(pageData, StringTable.GetString(500890), ValueCollector.svt(averages));
        itemCount = checked(primaryCount + secondaryCount);
    }

    /// <summary>
    /// Adds a value to the amount stored under a key and, for all but the excluded keys,
    /// to the running total of the bucket as well.
    /// </summary>
    private void AddAmount(ref Hashtable amounts, string key, double value)
    {
        // Values are stored as the objects SelfInstanceHolder020.qof returns and are parsed back
        // with ParseDouble on each call. A call for the running-total key itself is ignored, so
        // the total changes only through other keys.
        double total = ConstantProvider.ohf(0);
        if (StringEquality.pmg(key, StringTable.GetString(481527)))
        {
            return;
        }

        // Worked example: with the key at 2.5 and the running total at 10, adding 1.5 leaves the
        // key at 4 and the total at 11.5. A key seen for the first time is stored with value
        // unchanged.
        if (KeyChecker.ppa(amounts, key))
        {
            total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amounts, key)));
            total += value;
            HashtableWriter2.pfw(amounts, key, SelfInstanceHolder020.qof(ref total));
        }
        else
        {
            HashtableWriter.qbp(amounts, key, SelfInstanceHolder020.qof(ref value));
        }

        // Three keys are kept out of the running total: their own entry is updated, but the method
        // returns before the total changes.
        if (StringEquality.pmg(key, StringTable.GetString(481421)) ||
            StringEquality.pmg(key, StringTable.GetString(481405)) ||
            StringEquality.pmg(key, StringTable.GetString(481302)))
        {
            return;
        }

        // The total entry is created by the first counted key and accumulated by every later one.
        if (KeyChecker.ppa(amounts, StringTable.GetString(481527)))
        {
            total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amounts, StringTable.GetString(481527))));
            total += value;
            HashtableWriter2.pfw(amounts, StringTable.GetString(481527), SelfInstanceHolder020.qof(ref total));
            return;
        }

        HashtableWriter.qbp(amounts, StringTable.GetString(481527), SelfInstanceHolder020.qof(ref value));
    }

    #endregion

    /// <summary>
    /// Print forwards to PrintPage, IsComplete reports isLastPage, and Position gives yPosition
    /// after the most recent draw.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    internal bool IsComplete => isLastPage;
    internal float Position => yPosition;
}
