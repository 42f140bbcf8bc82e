/*
 * Prints a paged order table, one page per call to PrintPage, which is meant to run for each page
 * event of a print run. The first call loads the order numbers and a list of group keys. Later
 * calls resume at CurrentRowIndex (the order) and resumeRowIndex (the detail row within that
 * order), so these fields carry the position from page to page. For each order, PrintPage loads
 * its item and history records, LoadDetailRows turns them into separator-joined row strings in
 * detailRows, and PrintDetails draws those strings as cells until the page has no room left.
 * PrintHeader draws the title and headings on every page, and PrintDetails measures the same
 * headings again to get its column widths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// All paging state lives in instance fields, so one instance must serve every page of a run in
/// order; calling PrintPage for two runs at once would mix their positions.
/// </summary>
internal sealed class ReportPrinter18
{
    internal Font HeaderFont;
    internal Font BodyFont;
    internal Font TitleFont;
    /// <summary>
    /// Group keys that survive PrintPage's filtering. The list is filled only while it is empty, so
    /// it is built once and kept for later runs.
    /// </summary>
    private ArrayList groupKeyList;
    private ArrayList extraItems;
    /// <summary>
    /// Order numbers to print, loaded on the first page only; CurrentRowIndex indexes into this
    /// list.
    /// </summary>
    private ArrayList orderNumbers;
    /// <summary>
    /// Row strings for the current order, one per table row, with cells joined by a separator.
    /// LoadDetailRows rebuilds it for each order on each page.
    /// </summary>
    private ArrayList detailRows;
    /// <summary>
    /// First item record of the current order; it supplies the four order-level cells and several
    /// inputs to LoadDetailRows.
    /// </summary>
    private Hashtable currentRecord;
    /// <summary>
    /// First history record of the current order. When the history lookup fails it keeps the
    /// previous order's record.
    /// </summary>
    private Hashtable historyRecord;
    private Hashtable auxRecord;
    private Hashtable extraRecord;
    internal Dictionary<int, Hashtable> GroupsByIndex;
    /// <summary>
    /// Insertion-ordered set of group keys, each stored with a fixed placeholder value. PrintPage
    /// fills it from all orders, and LoadDetailRows clears it and reuses it per order.
    /// </summary>
    private OrderedDictionary groupKeys;
    internal bool HasMorePages;
    private string orderValue;
    private string orderCode;
    private string orderCategory;
    private string orderDetail;
    private string spareText;
    private ArrayList spareList;
    private string workText;
    private string currentOrderNo;
    private string firstColumnText;
    private string fourthColumnText;
    private string thirdColumnText;
    internal string SectionLabel;
    internal string SubLabel;
    internal string Caption;
    private float leftMargin;
    internal float CurrentY;
    internal RecordLoader DataSource;
    private float headerWidth1;
    private float headerWidth2;
    private float headerWidth3;
    private float headerWidth4;
    private float headerRowHeight;
    /// <summary>
    /// Headings of the 17 detail columns. Their measured widths set the width of every detail cell,
    /// and each row string from LoadDetailRows carries one cell per heading.
    /// </summary>
    private string[] columnTitles;
    /// <summary>
    /// Index into detailRows where the next page resumes; zero means the current order has no rows
    /// left to print.
    /// </summary>
    private int resumeRowIndex;
    private float tableTop;
    private bool ready;
    private float headerTop;
    internal Pen BorderPen;
    internal Pen GridPen;
    internal Pen AccentPen;
    /// <summary>
    /// Index into orderNumbers of the order being printed; it advances only after all of that
    /// order's rows are drawn.
    /// </summary>
    internal int CurrentRowIndex;
    internal int ColumnOneWidth;
    internal int ColumnTwoWidth;
    internal int ColumnThreeWidth;
    internal int Copies;
    internal int PageNumber;
    internal Color BackgroundColor;
    internal Hashtable ColumnMap;
    private Hashtable spareTable1;
    private Hashtable spareTable2;
    internal string EmptyMessage;
    private ArrayList spareList2;
    internal ReportModel ReportLayout;
    private SolidBrush headerFillBrush;
    private SolidBrush altFillBrush;

    internal ReportPrinter18()
    {
        groupKeyList = new ArrayList();
        extraItems = new ArrayList();
        orderNumbers = new ArrayList();
        detailRows = new ArrayList();
        currentRecord = new Hashtable();
        historyRecord = new Hashtable();
        auxRecord = new Hashtable();
        extraRecord = new Hashtable();
        GroupsByIndex = new Dictionary<int, Hashtable>();
        groupKeys = new OrderedDictionary();
        orderValue = "";
        orderCode = "";
        orderCategory = "";
        orderDetail = "";
        spareText = "";
        spareList = new ArrayList();
        firstColumnText = "";
        fourthColumnText = "";
        thirdColumnText = "";
        SectionLabel = "";
        SubLabel = "";
        Caption = "";
        // Entry n heads detail cell n. Reordering these titles without reordering the cells that
        // LoadDetailRows writes puts headings over the wrong values.
        string[] array = new string[17];
        array[0] = StringTable.GetString(211379);
        array[1] = StringTable.GetString(212951);
        array[2] = StringTable.GetString(212946);
        array[3] = StringTable.GetString(212939);
        array[4] = StringTable.GetString(212935);
        array[5] = StringTable.GetString(212926);
        array[6] = StringTable.GetString(212916);
        array[7] = StringTable.GetString(212904);
        array[8] = StringTable.GetString(212893);
        array[9] = StringTable.GetString(212885);
        array[10] = StringTable.GetString(212876);
        array[11] = StringTable.GetString(212873);
        array[12] = StringTable.GetString(212870);
        array[13] = StringTable.GetString(212863);
        array[14] = StringTable.GetString(212858);
        array[15] = StringTable.GetString(212848);
        array[16] = StringTable.GetString(212836);
        columnTitles = array;
        ready = true;
        ColumnOneWidth = 8;
        ColumnTwoWidth = 8;
        ColumnThreeWidth = 8;
        Copies = 2;
        BackgroundColor = SelfInstanceHolder471.rxb();
        ColumnMap = new Hashtable();
        spareTable1 = new Hashtable();
        spareTable2 = new Hashtable();
        EmptyMessage = StringTable.GetString(212829);
        spareList2 = new ArrayList();
        headerFillBrush = new SolidBrush(SelfInstanceHolder486.ryf());
        // Red, green and blue take the same value, so the alternate fill is a shade of gray.
        altFillBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Draws one page: the header, then whole orders, until one order's rows run past the bottom
    /// reserve. CurrentRowIndex and resumeRowIndex record where that order stopped. Both lists are
    /// loaded lazily on the first call.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs b)
    {
        // Each of four fixed strings is measured on this page's Graphics in HeaderFont, and its
        // width is kept in headerWidth1 through headerWidth4.
        Rectangle bounds = MarginCalculator.sub(b);
        ArrayList orders = new ArrayList();
        SizeF size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(212810), HeaderFont);
        headerWidth1 = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(210151), HeaderFont);
        headerWidth2 = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(210126), HeaderFont);
        headerWidth3 = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(210146), HeaderFont);
        headerWidth4 = SizeReader.sje(ref size);
        bounds = MarginCalculator.sub(b);
        // The starting y comes from the page's margin bounds, read through HeightCalculator.
        CurrentY = HeightCalculator.sni(ref bounds);
        // PageNumber counts pages within this run and goes back to zero when the last order is
        // drawn; ReportLayout.PageCounter is only ever incremented here.
        PageNumber++;
        ReportLayout.PageCounter++;
        PrintHeader(b);
        ready = true;

        // An empty list means this is the first page. The order numbers are not cleared when the
        // run finishes, so a later run reuses the same list without querying again.
        if (orderNumbers.Count == 0)
        {
            CurrentRowIndex = 0;
            ArrayList records = new ArrayList();
            if (DataSource.FillRecordMaps(ref records, StringTable.GetString(210120), StringTable.GetString(215985), "", false))
            {
                for (int i = 0; i < records.Count; i++)
                {
                    Hashtable record = (Hashtable)records[i];
                    orderNumbers.Add(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(215954))));
                }
            }
        }

        if (groupKeyList.Count == 0)
        {
            // The group keys are gathered from every order record. Records without the key are
            // skipped, and the containment check drops repeats, so each distinct value appears
            // once, in the order first seen.
            groupKeys.Clear();
            if (DataSource.LoadOrders(ref orders, "", "", false))
            {
                for (int i = 0; i < orders.Count; i++)
                {
                    currentRecord = (Hashtable)orders[i];
                    if (KeyChecker.ppa(currentRecord, StringTable.GetString(215942)))
                    {
                        if (!SelfInstanceHolder403.rrv(groupKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(215942)))))
                        {
                            SelfInstanceHolder073.qsh(groupKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(215942))), StringTable.GetString(215937));
                        }
                    }
                }
            }
            groupKeyList.Clear();
            ArrayList sorted = new ArrayList();
            foreach (string key in SelfInstanceHolder404.rrx(groupKeys))
            {
                // Each key is inserted at the position its ColumnOrder lookup returns, plus three.
                // Checked arithmetic makes an int overflow throw OverflowException instead of
                // wrapping.
                CultureTags.InsertColumn(ref sorted, checked(SelfInstanceHolder405.rrz(ReportLayout.ColumnOrder, key) + 3), key, ReportLayout);
            }
            for (int i = 0; i < sorted.Count; i++)
            {
                // Entries that NullChecker flags are not copied, so groupKeyList keeps only the
                // remaining keys, in their sorted order.
                if (!NullChecker.pgy(ObjectToString.ovo(sorted[i])))
                {
                    groupKeyList.Add(sorted[i]);
                }
            }
        }

        // Orders are drawn one after another on the same page until PrintDetails reports that it
        // stopped partway through an order.
        while (CurrentRowIndex < orderNumbers.Count)
        {
            currentOrderNo = ObjectToString.ovo(orderNumbers[CurrentRowIndex]);
            // The items query joins a fixed prefix with the order number. The same orders list is
            // reused as the output for both lookups, and on success its first record becomes
            // currentRecord.
            if (DataSource.LoadItems(ref orders, StringAppender.ovq(StringTable.GetString(215935), currentOrderNo), ""))
            {
                currentRecord = (Hashtable)orders[0];
                if (DataSource.LoadHistory(ref orders, StringAppender.ovq(StringTable.GetString(215935), currentOrderNo)) && orders.Count > 0)
                {
                    historyRecord = (Hashtable)orders[0];
                }
                else
                {
                    // When either lookup fails, the user gets an error box and PageEndMarker is
                    // called with true for this page.
                    MessageDisplay.qef(StringTable.GetString(215900), StringTable.GetString(215854), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    PageEndMarker.sud(b, true);
                }
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(215900), StringTable.GetString(215854), MessageBoxButtons.OK, MessageBoxIcon.Error);
                PageEndMarker.sud(b, true);
            }
            // Rows are rebuilt on every visit, including on a continuation page. Resuming at
            // resumeRowIndex depends on LoadDetailRows producing the same rows in the same order
            // each time.
            LoadDetailRows(currentOrderNo);
            PrintDetails(b);
            // Zero after PrintDetails means every row fit, so the next order goes on the same
            // page.
            if (resumeRowIndex == 0)
            {
                CurrentRowIndex++;
            }
            else if (resumeRowIndex == detailRows.Count)
            {
                CurrentRowIndex++;
                resumeRowIndex = 0;
                break;
            }
            // Any other non-zero value ends the page with CurrentRowIndex unchanged. The next page
            // draws the order's four cells again and continues from resumeRowIndex.
            if (resumeRowIndex > 0)
            {
                break;
            }
        }

        // Once every order is drawn, the position and page number are reset so a later run starts
        // at the first order; orderNumbers and groupKeyList are kept.
        if (CurrentRowIndex >= orderNumbers.Count)
        {
            CurrentRowIndex = 0;
            PageNumber = 0;
            HasMorePages = true;
            return;
        }
        PageAdvancer.sul(b, true);
        HasMorePages = false;
    }

    /// <summary>
    /// Draws the title block through TitlePrinter, then one heading row of 4 fixed titles followed
    /// by the 17 column titles, each cell as wide as its measured text. It leaves CurrentY just
    /// below the heading row and records that y in tableTop. The widths are local and are not
    /// stored.
    /// </summary>
    private void PrintHeader(PrintPageEventArgs b)
    {
        // The shared PrintContext.muj writer is pointed at this page's Graphics before any
        // drawing. PrintDetails does the same, so both methods draw through the same writer
        // object.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float x = MarginMath.sur(margins);
        float left = MarginMath.sur(margins);
        SizeF size = default(SizeF);
        float[] widths = null;
        float rowHeight = ConstantProvider.ohe(0);
        string[] titles = new string[4];
        titles[0] = StringTable.GetString(216143);
        titles[1] = StringTable.GetString(216137);
        titles[2] = StringTable.GetString(214015);
        titles[3] = StringTable.GetString(213834);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        leftMargin = MarginMath.sur(margins);
        // Holds 4 + 17 = 21 widths: the fixed headings at indexes 0 to 3 and the column titles at
        // 4 to 20.
        widths = new float[titles.Length + columnTitles.Length];
        headerTop = CurrentY;
        workText = StringTable.GetString(216193);
        size = writer.ebf(workText, HeaderFont);
        // One height, measured from a fixed string in HeaderFont, sets the line advance after the
        // title block and after the heading row.
        headerRowHeight = SizeHelper.qmh(ref size);
        rowHeight = SizeHelper.qmh(ref size);
        // TitlePrinter returns the y just below what it drew, so the heading row starts under the
        // title block.
        CurrentY = ReportLayout.TitlePrinter.gqc(StringTable.GetString(216156), b, HeaderFont, BodyFont, headerFillBrush, altFillBrush, BorderPen, CurrentY, PageNumber, true);
        CurrentY += rowHeight;
        x = left;
        for (int i = 0; i < titles.Length; i++)
        {
            workText = titles[i];
            size = writer.ebf(workText, BodyFont);
            // The last fixed heading is widened by a constant factor. PrintDetails applies the
            // same factor, so that column's width is computed the same way in both methods.
            if (i == titles.Length - 1)
            {
                SizeAdjuster.tbv(ref size, SizeReader.sje(ref size) * ConstantProvider.ohe(157));
            }
            widths[i] = SizeReader.sje(ref size);
            // Each heading cell is filled, outlined and then labelled. The text's x is the cell's
            // left edge plus a fraction of its width, with centred alignment.
            writer.ebc(headerFillBrush, x, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
            writer.ebd(BorderPen, x, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
            writer.ebe(workText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), CurrentY, format);
            x += SizeReader.sje(ref size);
        }
        for (int j = 0; j < columnTitles.Length; j++)
        {
            workText = columnTitles[j];
            size = writer.ebf(workText, BodyFont);
            // Column-title widths follow the four fixed headings, at indexes 4 and up.
            widths[j + 4] = SizeReader.sje(ref size);
            writer.ebc(headerFillBrush, x, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
            writer.ebd(BorderPen, x, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
            writer.ebe(workText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), CurrentY, format);
            x += SizeReader.sje(ref size);
        }
        CurrentY += rowHeight;
        tableTop = CurrentY;
    }

    /// <summary>
    /// Draws the current order's four cells from currentRecord, then its detail rows from
    /// resumeRowIndex onward. It stops early when the next row would leave less than a fixed
    /// reserve of row heights above the page limit. On return, resumeRowIndex is either zero (all
    /// rows drawn) or the index of the first undrawn row.
    /// </summary>
    private void PrintDetails(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float x = MarginMath.sur(margins);
        SizeF size = default(SizeF);
        float[] widths = null;
        float rowHeight = ConstantProvider.ohe(0);
        string[] titles = new string[4];
        titles[0] = StringTable.GetString(213488);
        titles[1] = StringTable.GetString(213480);
        titles[2] = StringTable.GetString(213474);
        titles[3] = StringTable.GetString(213469);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        // Widths 4 to 20 are measured from columnTitles in BodyFont, just as in PrintHeader, so
        // the detail columns line up with their headings. Widths 0 to 3 come from this method's
        // own four titles.
        widths = new float[titles.Length + columnTitles.Length];
        size = writer.ebf(StringTable.GetString(213464), BodyFont);
        // Every detail line uses one height, measured from a fixed string in BodyFont.
        rowHeight = SizeHelper.qmh(ref size);
        for (int i = 0; i < titles.Length; i++)
        {
            workText = titles[i];
            size = writer.ebf(workText, BodyFont);
            if (i == titles.Length - 1)
            {
                SizeAdjuster.tbv(ref size, SizeReader.sje(ref size) * ConstantProvider.ohe(157));
            }
            widths[i] = SizeReader.sje(ref size);
        }
        for (int j = 0; j < columnTitles.Length; j++)
        {
            workText = columnTitles[j];
            size = writer.ebf(workText, BodyFont);
            widths[j + 4] = SizeReader.sje(ref size);
        }
        x = MarginMath.sur(margins);

        // Each order-level cell shows one currentRecord field, outlined but not filled. An empty
        // value is replaced by a fixed placeholder, and the raw value is also stored in a
        // column-text field.
        workText = StringTable.GetString(213462);
        workText = ObjectToString.ovo(HashtableReader.ppc(currentRecord, workText));
        firstColumnText = workText;
        if (StringEquality.pmg(workText, ""))
        {
            workText = StringTable.GetString(213457);
        }
        writer.ebd(BorderPen, x, CurrentY, widths[0], rowHeight);
        writer.ebe(workText, HeaderFont, BrushProvider.qmb(), x + widths[0] / ConstantProvider.ohe(3), CurrentY, format);
        x += widths[0];

        workText = StringTable.GetString(213455);
        workText = ObjectToString.ovo(HashtableReader.ppc(currentRecord, workText));
        thirdColumnText = workText;
        if (StringEquality.pmg(workText, ""))
        {
            workText = StringTable.GetString(213457);
        }
        writer.ebd(BorderPen, x, CurrentY, widths[1], rowHeight);
        writer.ebe(workText, HeaderFont, BrushProvider.qmb(), x + widths[1] / ConstantProvider.ohe(3), CurrentY, format);
        x += widths[1];

        workText = StringTable.GetString(213445);
        workText = ObjectToString.ovo(HashtableReader.ppc(currentRecord, workText));
        thirdColumnText = workText;
        if (StringEquality.pmg(workText, ""))
        {
            workText = StringTable.GetString(213457);
        }
        writer.ebd(BorderPen, x, CurrentY, widths[2], rowHeight);
        writer.ebe(workText, HeaderFont, BrushProvider.qmb(), x + widths[2] / ConstantProvider.ohe(3), CurrentY, format);
        x += widths[2];

        workText = StringTable.GetString(213440);
        workText = ObjectToString.ovo(HashtableReader.ppc(currentRecord, workText));
        fourthColumnText = workText;
        if (StringEquality.pmg(workText, ""))
        {
            workText = StringTable.GetString(213457);
        }
        writer.ebd(BorderPen, x, CurrentY, widths[3], rowHeight);
        writer.ebe(workText, HeaderFont, BrushProvider.qmb(), x + widths[3] / ConstantProvider.ohe(3), CurrentY, format);
        x += widths[3];

        // Starting at resumeRowIndex skips rows already drawn on the previous page. The first row
        // shares its line with the four order cells, because x carries on from after widths[3].
        for (int y = resumeRowIndex; y < detailRows.Count; y++)
        {
            string row = ObjectToString.ovo(detailRows[y]);
            // Rows are split on a single character taken from ConstantProvider; the cells come
            // from the separator-joined strings built by LoadDetailRows.
            char[] separators = new char[1];
            separators[0] = (char)ConstantProvider.ohc(139);
            string[] cells = StringSplitter.qgj(row, separators);
            // The loop stops before the last piece, which is whatever follows the final separator.
            // Cell c uses widths[c + 4], and the highest index is 20, so a row can hold at most 17
            // cells before that trailing piece. An 18th cell would throw IndexOutOfRangeException.
            for (int c = 0; c < cells.Length - 1; c++)
            {
                workText = cells[c];
                writer.ebd(BorderPen, x, CurrentY, widths[c + 4], rowHeight);
                writer.ebe(workText, HeaderFont, BrushProvider.qmb(), x + widths[c + 4] / ConstantProvider.ohe(3), CurrentY, format);
                x += widths[c + 4];
            }
            CurrentY += rowHeight;
            // Later rows restart at the margin plus the first four widths, so they sit under the
            // detail columns and below the order cells.
            x = MarginMath.sur(margins) + widths[0] + widths[1] + widths[2] + widths[3];
            // The break test adds a fixed multiple of rowHeight to the current line. If that would
            // pass the limit from SelfInstanceHolder516.san, the method stops.
            float nextBottom = rowHeight * ConstantProvider.ohe(11) + CurrentY;
            Rectangle bounds = MarginCalculator.sub(b);
            if (nextBottom > SelfInstanceHolder516.san(ref bounds))
            {
                // The next page resumes at the following row; the extra rowHeight leaves a gap
                // below the last row drawn.
                resumeRowIndex = y + 1;
                CurrentY += rowHeight;
                return;
            }
        }
        // Every row fit, so no resume point is left for this order.
        resumeRowIndex = 0;
        CurrentY += rowHeight;
    }

    /// <summary>
    /// Fills detailRows for order number b. When the trimmed mode field matches a fixed value, each
    /// row comes from ReportLayout.ItemLines[b] with computed figures and detail fields. Otherwise
    /// each row is a part number and group with blank cells. Both paths end every cell with the
    /// separator.
    /// </summary>
    private void LoadDetailRows(string b)
    {
        ArrayList results = new ArrayList();
        ArrayList sourceRows = null;
        ArrayList values = null;
        Hashtable detail = null;
        string statusCode = "";
        string status = "";
        string category = "";
        string mode = "";
        string remarks = "";
        string extra = "";
        string line = "";
        string separator = StringTable.GetString(222447);
        double baseValue = ConstantProvider.ohf(0);
        float ratioBase = ConstantProvider.ohe(0);
        StatusResolver resolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        new ScenarioCalculator();
        tags.Context = ReportLayout;
        tags.Helper = DataSource;
        // Clearing groupKeys drops the keys PrintPage gathered. groupKeyList is a separate list
        // and is not affected.
        groupKeys.Clear();
        detailRows.Clear();
        // Without this history field baseValue stays zero, so the ratio below is zero unless
        // ratioBase overrides it.
        if (KeyChecker.ppa(historyRecord, StringTable.GetString(213209)))
        {
            baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(213209))));
        }
        if (KeyChecker.ppa(currentRecord, StringTable.GetString(213172)))
        {
            statusCode = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(213172)));
        }
        if (KeyChecker.ppa(historyRecord, StringTable.GetString(213107)))
        {
            InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(213107))));
        }
        if (KeyChecker.ppa(historyRecord, StringTable.GetString(213093)))
        {
            // ratioBase becomes non-zero only when UseFixedRates is set and the history field
            // exists; otherwise the computed ratio is kept.
            if (ReportLayout.UseFixedRates)
            {
                ratioBase = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(213093)))) * ConstantProvider.ohe(108);
            }
        }
        if (KeyChecker.ppa(currentRecord, StringTable.GetString(213077)))
        {
            mode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(213077))));
        }
        orderCategory = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(213107)));
        orderValue = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(223543)));
        orderDetail = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(222461)));
        orderCode = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(222456)));

        if (StringEquality.pmg(StringTrimmer2.psr(mode), StringTable.GetString(222451)))
        {
            // An order with no ItemLines entry returns with detailRows empty, so PrintDetails
            // draws only the four order cells.
            if (!KeyChecker.ppa(ReportLayout.ItemLines, b))
            {
                return;
            }
            sourceRows = (ArrayList)HashtableReader.ppc(ReportLayout.ItemLines, b);
            for (int i = 0; i < sourceRows.Count; i++)
            {
                values = (ArrayList)sourceRows[i];
                // Each item line needs at least five values: part number, values[1], group, level
                // and grade at indexes 0 to 4. Shorter lines are skipped.
                if (values.Count > 4)
                {
                    string partNo = ObjectToString.ovo(values[0]);
                    string group = ObjectToString.ovo(values[2]);
                    string grade = ObjectToString.ovo(values[4]);
                    string level = ObjectToString.ovo(values[3]);
                    if (!SelfInstanceHolder403.rrv(groupKeys, group))
                    {
                        SelfInstanceHolder073.qsh(groupKeys, group, StringTable.GetString(222449));
                    }
                    // The first four cells are part number, group, values[1] and level, each
                    // followed by the separator.
                    string[] parts = new string[8];
                    parts[0] = partNo;
                    parts[1] = separator;
                    parts[2] = group;
                    parts[3] = separator;
                    parts[4] = ObjectToString.ovo(values[1]);
                    parts[5] = separator;
                    parts[6] = level;
                    parts[7] = separator;
                    line = StringJoiner2.pke(parts);
                    double weight = ConstantProvider.ohf(1);
                    double factor = NumberParser2.ParseFloat(level);
                    // When both the category setting and ReportMode match, only
                    // AlternateThresholds is checked, and a group missing from it is not filtered
                    // by Thresholds either. A line whose level is below its group's limit is
                    // dropped: level 2.5 with limit 3 is skipped, while level 3 is kept.
                    if (StringEquality.pmg(ConfigReader.qhb(ReportLayout.Settings, orderCategory), StringTable.GetString(222445)) && StringEquality.pmg(ReportLayout.ReportMode, StringTable.GetString(222443)))
                    {
                        if (KeyChecker.ppa(ReportLayout.AlternateThresholds, CultureTags.NormalizeCulture(group)))
                        {
                            string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportLayout.AlternateThresholds, CultureTags.NormalizeCulture(group)), StringTable.GetString(222440)));
                            if (NumberParser2.ParseFloat(level) < NumberParser2.ParseFloat(limit))
                            {
                                continue;
                            }
                        }
                    }
                    else if (KeyChecker.ppa(ReportLayout.Thresholds, CultureTags.NormalizeCulture(group)))
                    {
                        string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportLayout.Thresholds, CultureTags.NormalizeCulture(group)), StringTable.GetString(222440)));
                        if (NumberParser2.ParseFloat(level) < NumberParser2.ParseFloat(limit))
                        {
                            continue;
                        }
                    }

                    // When the key built from the order, a fixed joiner and the part number is in
                    // MappedKeys, grade collapses to one of two values. Any of four listed grades
                    // becomes the fourth listed one, and every other grade becomes a separate
                    // fixed value.
                    string routeKey = StringJoiner.ConcatThree(b, StringTable.GetString(222433), partNo);
                    if (KeyChecker.ppa(ReportLayout.MappedKeys, routeKey))
                    {
                        if (StringEquality.pmg(grade, StringTable.GetString(222431)) || StringEquality.pmg(grade, StringTable.GetString(222429)) || StringEquality.pmg(grade, StringTable.GetString(222427)) || StringEquality.pmg(grade, StringTable.GetString(222425)))
                        {
                            grade = StringTable.GetString(222425);
                        }
                        else
                        {
                            grade = StringTable.GetString(228266);
                        }
                    }

                    double multiplier = CultureTags.GetFactor(group, orderCode, grade, ReportLayout);
                    // The ratio is baseValue times a constant, divided by level squared, times
                    // weight and multiplier, so doubling the level quarters the ratio. A level of
                    // zero makes the double division give infinity, or NaN when the numerator is
                    // also zero.
                    double ratio = baseValue * ConstantProvider.ohf(127) / (factor * factor) * weight * multiplier;
                    // A positive ratioBase replaces the computed ratio entirely with a constant
                    // divided by ratioBase.
                    if (ratioBase > ConstantProvider.ohe(0))
                    {
                        ratio = ConstantProvider.ohe(108) / ratioBase;
                    }
                    line = StringJoiner.ConcatThree(line, ahd.qhz(ref ratio, StringTable.GetString(228261)), separator);
                    // The detail record is looked up by order and part number. If the lookup
                    // fails, detail stays an empty table and status, category and remarks stay
                    // empty, so the field loops below add nothing.
                    string criteria = FormatJoiner.phc(StringTable.GetString(228258), b, StringTable.GetString(228243), partNo);
                    detail = new Hashtable();
                    status = "";
                    category = "";
                    remarks = "";
                    if (DataSource.LoadOrders(ref results, criteria, "", false))
                    {
                        detail = (Hashtable)results[0];
                        string remarkFlag = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(228223))));
                        category = CultureTags.GetCategoryLabel(group, grade, statusCode, ReportLayout.Culture);
                        // For one normalized group, a matching remark flag overrides the category
                        // label from CultureTags.
                        if (StringEquality.pmg(CultureTags.NormalizeCulture(group), StringTable.GetString(228066)))
                        {
                            if (StringEquality.pmg(remarkFlag, StringTable.GetString(222429)))
                            {
                                category = StringTable.GetString(227899);
                            }
                        }
                        status = resolver.ResolveStatus(detail, statusCode, ReportLayout, category);
                        // A fixed marker is appended to remarks for each of four detail fields
                        // that is non-empty after trimming, always in this order.
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(227897)))), ""))
                        {
                            remarks = StringAppender.ovq(remarks, StringTable.GetString(227399));
                        }
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(228223)))), ""))
                        {
                            remarks = StringAppender.ovq(remarks, StringTable.GetString(227374));
                        }
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(228217)))), ""))
                        {
                            remarks = StringAppender.ovq(remarks, StringTable.GetString(227369));
                        }
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(228072)))), ""))
                        {
                            remarks = StringAppender.ovq(remarks, StringTable.GetString(227346));
                        }
                    }

                    double total = ConstantProvider.ohf(0);
                    double value;
                    // Layouts 1 and 2 weight the item's last value by scenario scores; other
                    // layouts use that last value as it is.
                    if (ReportLayout.LayoutType == 1 || ReportLayout.LayoutType == 2)
                    {
                        if (KeyChecker.ppa(ReportLayout.GroupPresets, orderCode))
                        {
                            Hashtable shares = (Hashtable)HashtableReader.ppc(ReportLayout.GroupPresets, orderCode);
                            // The same last value is read on each pass, so total equals that value
                            // times the sum of the scores. For example, value 100 with scores 0.4
                            // and 0.6 gives 100.
                            foreach (string scenario in EnumerableSource.qbx(shares))
                            {
                                double score = ReportLayout.ScenarioCalculator.ComputeScore(group, orderCode, status, scenario, orderCategory, remarks, category, extra, level, grade, ReportLayout);
                                value = NumberParser2.ParseDouble(ObjectToString.ovo(values[values.Count - 1]));
                                total += value * score;
                            }
                        }
                        else
                        {
                            // Without presets a single fixed scenario is scored. weight takes the
                            // score here, after the ratio has already used its earlier value of
                            // one.
                            weight = ReportLayout.ScenarioCalculator.ComputeScore(group, orderCode, status, StringTable.GetString(298087), orderCategory, remarks, category, extra, level, grade, ReportLayout);
                            value = NumberParser2.ParseDouble(ObjectToString.ovo(values[values.Count - 1]));
                            total = value * weight;
                        }
                    }
                    else
                    {
                        // Other layouts need no score, so status, remarks and category do not
                        // affect the total here.
                        value = NumberParser2.ParseDouble(ObjectToString.ovo(values[values.Count - 1]));
                        total = value;
                    }
                    // The grand total adds the values at indexes 5 and 6, where present, to the
                    // weighted total.
                    double grandTotal = total;
                    if (values.Count > 5)
                    {
                        grandTotal += NumberParser2.ParseDouble(ObjectToString.ovo(values[5]));
                    }
                    if (values.Count > 6)
                    {
                        grandTotal += NumberParser2.ParseDouble(ObjectToString.ovo(values[6]));
                    }

                    // The grand total goes in the cell before the weighted total.
                    line = StringJoiner.ConcatThree(line, ahd.qhz(ref grandTotal, StringTable.GetString(298004)), separator);
                    line = StringJoiner.ConcatThree(line, ahd.qhz(ref total, StringTable.GetString(298004)), separator);
                    Hashtable costInfo = tags.GetShareTable(b, partNo, group, level, grade, statusCode);
                    double rate1 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(costInfo, StringTable.GetString(302747))));
                    double rate2 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(costInfo, StringTable.GetString(298022))));
                    double rate3 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(costInfo, StringTable.GetString(302887))));
                    // Each deduction is total times a share-table rate over a common divisor, and
                    // the deductions add up. The net value removes part1, the next cell removes
                    // part1 and part2, and the balance removes all three. Each result passes
                    // through SelfInstanceHolder020.qof before it is formatted.
                    double part1 = total * (rate1 / ConstantProvider.ohf(6));
                    double netValue = total - part1;
                    SelfInstanceHolder020.qof(ref netValue);
                    line = StringJoiner.ConcatThree(line, ahd.qhz(ref netValue, StringTable.GetString(298004)), separator);
                    double part2 = total * (rate2 / ConstantProvider.ohf(6));
                    value = total - part2 - part1;
                    SelfInstanceHolder020.qof(ref value);
                    line = StringJoiner.ConcatThree(line, ahd.qhz(ref value, StringTable.GetString(298004)), separator);
                    double part3 = total * (rate3 / ConstantProvider.ohf(6));
                    double balance = total - part3 - part2 - part1;
                    SelfInstanceHolder020.qof(ref balance);
                    line = StringJoiner.ConcatThree(line, ahd.qhz(ref balance, StringTable.GetString(298004)), separator);
                    // Grade, status, a share-table field and category follow as four plain-text
                    // cells.
                    line = StringJoiner.ConcatThree(line, grade, separator);
                    line = StringJoiner.ConcatThree(line, status, separator);
                    line = StringJoiner.ConcatThree(line, ObjectToString.ovo(HashtableReader.ppc(costInfo, StringTable.GetString(303000))), separator);
                    line = StringJoiner.ConcatThree(line, category, separator);

                    // Detail fields whose keys are a prefix plus 5 to 12 are joined into a single
                    // cell with no separator between them. Missing keys are skipped, and empty
                    // values are replaced by a placeholder.
                    for (int index = 5; index < 13; index++)
                    {
                        string field = StringAppender.ovq(StringTable.GetString(302732), IntToString.pvz(ref index));
                        if (KeyChecker.ppa(detail, field))
                        {
                            field = ObjectToString.ovo(HashtableReader.ppc(detail, field));
                            if (StringEquality.pmg(field, ""))
                            {
                                field = StringTable.GetString(305392);
                            }
                            line = StringAppender.ovq(line, field);
                        }
                    }
                    line = StringAppender.ovq(line, separator);
                    // A second range of keys, bounded by ConstantProvider values, is joined into
                    // the next cell the same way.
                    for (int index = ConstantProvider.ohc(111); index < ConstantProvider.ohc(124); index++)
                    {
                        string field = StringAppender.ovq(StringTable.GetString(302732), IntToString.pvz(ref index));
                        if (KeyChecker.ppa(detail, field))
                        {
                            field = ObjectToString.ovo(HashtableReader.ppc(detail, field));
                            if (StringEquality.pmg(field, ""))
                            {
                                field = StringTable.GetString(305392);
                            }
                            line = StringAppender.ovq(line, field);
                        }
                    }
                    line = StringAppender.ovq(line, separator);
                    // In the third range, each present value is followed by a fixed suffix. Empty
                    // values stay empty here instead of being replaced.
                    for (int index = 15; index < ConstantProvider.ohc(40); index++)
                    {
                        string field = StringAppender.ovq(StringTable.GetString(302732), IntToString.pvz(ref index));
                        if (KeyChecker.ppa(detail, field))
                        {
                            field = ObjectToString.ovo(HashtableReader.ppc(detail, field));
                            line = StringJoiner.ConcatThree(line, field, StringTable.GetString(305367));
                        }
                    }
                    line = StringAppender.ovq(line, separator);
                    // A complete row has 17 cells: 4 from the item line, ratio, grand total,
                    // total, the three net figures, grade, status, the share field, category and
                    // the three field groups.
                    detailRows.Add(line);
                    line = "";
                }
            }
            return;
        }

        // This path adds, for each non-empty record, the part number and group plus 15 more
        // separators. Split on the same separator, that gives 17 pieces, of which PrintDetails
        // draws 16: part number, group and 14 blank cells.
        sourceRows = new ArrayList();
        if (!DataSource.LoadOrders(ref sourceRows, StringAppender.ovq(StringTable.GetString(228258), b), "", false))
        {
            return;
        }
        for (int i = 0; i < sourceRows.Count; i++)
        {
            detail = (Hashtable)sourceRows[i];
            // Records with no entries add no row.
            if (CollectionCounter.qhv(detail) > 0)
            {
                string partNo = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(305365)));
                string group = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(213107)));
                line = StringJoiner.ConcatThree(partNo, separator, group);
                for (int j = 0; j < columnTitles.Length - 2; j++)
                {
                    line = StringAppender.ovq(line, separator);
                }
                detailRows.Add(line);
                line = "";
            }
        }
    }

    /// <summary>
    /// Forwards to PrintPage with the same event arguments.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    /// <summary>
    /// Returns HasMorePages exactly as PrintPage last set it.
    /// </summary>
    internal bool IsComplete => HasMorePages;
    /// <summary>
    /// Returns the current y, which points below the last row or gap drawn.
    /// </summary>
    internal float Position => CurrentY;
}
