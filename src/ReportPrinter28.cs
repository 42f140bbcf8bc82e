/*
 * Drives a paginated print job for a report model: each PrintPage call draws one page on the
 * PrintPageEventArgs, and IsFinished reports when the job has ended. In live mode it builds the
 * item list and the column list once. Then, for each page, it loads one item or batch with
 * LoadItemData, draws the heading with PrintHeader and the figure grid with PrintBody, and saves
 * pageData in Pages under the page number. In stored mode it redraws the saved Pages in order
 * without loading data. Fonts, pens, Report and Exporter are assigned from outside and must be set
 * before the first page, while ItemIndex, batchIndex and PageNumber carry progress between calls.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter28
{
    internal Font PrintFont;
    internal Font HeaderFont;
    internal Font TitleFont;
    /// <summary>
    /// Distinct trimmed item names, loaded and sorted once on the first page; ItemIndex points at
    /// the item being printed.
    /// </summary>
    private List<string> itemNames;
    /// <summary>
    /// Figures and header texts for the page in progress. LoadItemData and PrintHeader write them
    /// in live mode, and a saved page replaces them in stored mode.
    /// </summary>
    private Hashtable pageData;
    private Hashtable currentRecord;
    private Hashtable detailRecord;
    private Hashtable selectionData;
    /// <summary>
    /// Column headings for the body grid, built once from the order categories plus four fixed
    /// names.
    /// </summary>
    private ArrayList columnNames;
    /// <summary>
    /// batchAmounts and batchCodes hold one entry per preset of the current item, at matching
    /// indexes. PrintPage clears both when it moves to the next item.
    /// </summary>
    private ArrayList batchAmounts;
    private ArrayList batchCodes;
    /// <summary>
    /// Filled with the categories from orders before the columns are built, then cleared before
    /// each item so LoadItemData can record that item's elements.
    /// </summary>
    private OrderedDictionary categories;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedData;
    /// <summary>
    /// Saved pageData per page number, replayed when Report.UseStoredPages is set.
    /// </summary>
    internal Dictionary<int, Hashtable> Pages;
    private int recordCount;
    /// <summary>
    /// Number of LoadItemData calls made for the current item. LoadItemData reads batchCodes at
    /// batchIndex - 1 before incrementing, and PrintHeader reads batchIndex - 2 after it, so both
    /// reach the same batch code.
    /// </summary>
    private int batchIndex;
    /// <summary>
    /// Set when the last item or the last stored page has been printed, together with a reset of
    /// ItemIndex and PageNumber.
    /// </summary>
    internal bool IsFinished;
    private string cellText;
    private string currentItem;
    private float marginOffset;
    /// <summary>
    /// Vertical drawing position, moved down by each header block and row as it is drawn.
    /// </summary>
    internal float CursorY;
    private float cellHeight;
    private float firstLabelWidth;
    private float secondLabelWidth;
    private float thirdLabelWidth;
    private float fourthLabelWidth;
    private float headingHeight;
    private float headerBottom;
    private float headerTop;
    internal int ItemIndex;
    internal int RowsPerPage;
    internal int PageNumber;
    private bool pageFlag;
    internal Pen BorderPen;
    internal Pen GridPen;
    internal Pen HighlightPen;
    internal Color BackgroundColor;
    internal ReportModel Report;
    internal RecordLoader Exporter;
    private SolidBrush lightBrush;
    private SolidBrush shadeBrush;

    /// <summary>
    /// Only the collections, the row count, the flag, the colour and the brushes are set here;
    /// Report, Exporter, fonts and pens are left to the caller.
    /// </summary>
    internal ReportPrinter28()
    {
        this.itemNames = new List<string>();
        this.pageData = new Hashtable();
        this.currentRecord = new Hashtable();
        this.detailRecord = new Hashtable();
        this.selectionData = new Hashtable();
        this.columnNames = new ArrayList();
        this.batchAmounts = new ArrayList();
        this.batchCodes = new ArrayList();
        this.categories = new OrderedDictionary();
        this.groupedData = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        this.Pages = new Dictionary<int, Hashtable>();
        this.RowsPerPage = 15;
        this.pageFlag = true;
        this.BackgroundColor = Color.Black;
        this.lightBrush = new SolidBrush(Color.White);                                 //White
        this.shadeBrush = new SolidBrush(Color.FromArgb(209, 209, 209));               //Pale Grey
    }

    /// <summary>
    /// Draws one page and tells the print system whether more pages follow. The label widths and
    /// the starting CursorY are measured from the page on every call.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs e)
    {
        SizeF size;
        ArrayList records = ListFactory2.qcv();
        int i;

        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(366405), PrintFont);
        firstLabelWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(365458), PrintFont);
        secondLabelWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(365453), PrintFont);
        thirdLabelWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(365508), PrintFont);
        fourthLabelWidth = SizeReader.sje(ref size);
        Rectangle bounds = MarginCalculator.sub(e);
        CursorY = HeightCalculator.sni(ref bounds);

        // The item list is built only while it is empty: each record's trimmed name is added once,
        // and the list is then sorted with ColumnSorter. If the items cannot be loaded, a message
        // box is shown, the page is marked as the end and nothing is drawn.
        if (ListCounter2.qel(itemNames) == 0)
        {
            if (Exporter.LoadItems(ref records, "", ""))
            {
                for (i = 0; i < ListCounter.qdr(records); i++)
                {
                    currentRecord = (Hashtable)ListAccess.qdb(records, i);
                    if (KeyChecker.ppa(currentRecord, StringTable.GetString(366402)))
                    {
                        string name = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(366402))));
                        if (!ListContains.qdl(itemNames, name))
                        {
                            ListAdder.qdh(itemNames, name);
                        }
                    }
                }
                ColumnSorter sorter = new ColumnSorter();
                ListSorter.svx(itemNames, sorter);
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(366397), StringTable.GetString(366377), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(e, true);
                return;
            }
        }

        // Columns are built only while the list is empty. Each distinct category from the orders
        // is inserted at the position Report.ColumnOrder gives it, plus 3. Entries for which
        // NullChecker.pgy returns true are dropped, and four fixed column names are appended after
        // the categories.
        if (ListCounter.qdr(columnNames) == 0)
        {
            DictClearer.suf(categories);
            if (Exporter.LoadOrders(ref records, "", "", false))
            {
                for (i = 0; i < ListCounter.qdr(records); i++)
                {
                    currentRecord = (Hashtable)ListAccess.qdb(records, i);
                    if (KeyChecker.ppa(currentRecord, StringTable.GetString(366371)))
                    {
                        string category = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(366371)));
                        if (!SelfInstanceHolder403.rrv(categories, category))
                        {
                            SelfInstanceHolder073.qsh(categories, category, StringTable.GetString(366343));
                        }
                    }
                }
            }
            ListClearer.qet(columnNames);
            ArrayList names = ListFactory2.qcv();
            foreach (string category in SelfInstanceHolder404.rrx(categories))
            {
                CultureTags.InsertColumn(ref names, SelfInstanceHolder405.rrz(Report.ColumnOrder, category) + 3, category, Report);
            }
            for (i = 0; i < ListCounter.qdr(names); i++)
            {
                if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(names, i))))
                {
                    ListAppender.qex(columnNames, ListAccess.qdb(names, i));
                }
            }
            ListAppender.qex(columnNames, StringTable.GetString(366341));
            ListAppender.qex(columnNames, StringTable.GetString(366333));
            ListAppender.qex(columnNames, StringTable.GetString(366330));
            ListAppender.qex(columnNames, StringTable.GetString(366327));
        }

        // PageNumber counts the pages of this job, and Report.PageCounter counts pages across the
        // report.
        PageNumber = PageNumber + 1;
        Report.PageCounter = Report.PageCounter + 1;

        if (!Report.UseStoredPages)
        {
            // The loop body runs at most once per call, because it ends in break, and draws the
            // page for the current item and batch. An item with three presets is printed on four
            // pages: after the fourth, batchAmounts has 3 entries and batchIndex is 4, so the 3 ==
            // batchIndex - 1 test moves to the next item. An item without presets passes the test
            // after one page, since 0 == 1 - 1.
            while (ItemIndex < ListCounter2.qel(itemNames))
            {
                currentItem = ObjectToString.ovo(ListIndexer.qep(itemNames, ItemIndex));
                DictClearer.suf(categories);
                recordCount = 0;
                LoadItemData(currentItem);
                PrintHeader(e);
                pageFlag = true;
                // PrintBody runs only when PageHasMore.suh(e) returns false.
                if (!PageHasMore.suh(e))
                {
                    PrintBody(e);
                }
                // The page is saved before the item cursor moves, so Pages holds every page drawn
                // in live mode under its own page number.
                DictionaryPut.suj(Pages, PageNumber, HashtableCopier.qhj(pageData));
                if (ListCounter.qdr(batchAmounts) == 1 || ListCounter.qdr(batchAmounts) == batchIndex - 1)
                {
                    ItemIndex = ItemIndex + 1;
                    batchIndex = 0;
                    ListClearer.qet(batchAmounts);
                    ListClearer.qet(batchCodes);
                }
                // PageAdvancer.sul is called with true on every live page; the end of the job is
                // reported through IsFinished.
                PageAdvancer.sul(e, true);
                break;
            }
            // Once every item is done, the counters reset so the next job starts again from the
            // first item.
            if (ItemIndex == ListCounter2.qel(itemNames))
            {
                ItemIndex = 0;
                PageNumber = 0;
                IsFinished = true;
            }
            return;
        }

        // In stored mode the first page clears IsFinished. Each call then redraws
        // Pages[PageNumber] while the page number is within the saved count.
        if (PageNumber == 1)
        {
            IsFinished = false;
        }
        if (PageNumber - 1 < SelfInstanceHolder110.qvd(Pages))
        {
            pageData = SelfInstanceHolder111.qvf(Pages, PageNumber);
            PrintHeader(e);
            pageFlag = true;
            if (!PageHasMore.suh(e))
            {
                PrintBody(e);
            }
            // More pages are requested only up to the last saved page. At that page the counters
            // reset and IsFinished is set.
            if (PageNumber != SelfInstanceHolder110.qvd(Pages))
            {
                PageAdvancer.sul(e, true);
            }
        }
        if (PageNumber == SelfInstanceHolder110.qvd(Pages))
        {
            ItemIndex = 0;
            PageNumber = 0;
            IsFinished = true;
        }
    }

    /// <summary>
    /// Draws the title block, then one row of label and value cells across the page. x advances by
    /// each measured width, with a ConstantProvider.ohe(11) gap after each value cell. In live mode
    /// the item, record count and batch text are written into pageData; in stored mode the same
    /// keys are read back, so a saved page must carry them.
    /// </summary>
    private void PrintHeader(PrintPageEventArgs e)                                      //Heading
    {
        GraphicsWriter writer;
        Margins margins;
        float x, left;
        SizeF size;
        float lineHeight;
        StringFormat format;
        // The shared PrintContext writer is pointed at this page's graphics before any cell is
        // measured or drawn.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
        writer = PrintContext.muj;
        margins = MarginReader.sup(PageBoundsProvider.sun(e));
        x = MarginMath.sur(margins);
        left = MarginMath.sur(margins);
        format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        marginOffset = MarginMath.sur(margins);
        headerTop = CursorY;
        cellText = StringTable.GetString(365823);
        size = writer.ebf(cellText, PrintFont);
        headingHeight = SizeHelper.qmh(ref size);
        lineHeight = SizeHelper.qmh(ref size);
        // The title printer returns the new vertical position, and the cell row is drawn there.
        CursorY = Report.TitlePrinter.gqc(StringTable.GetString(371203), e, PrintFont, HeaderFont, lightBrush, shadeBrush, BorderPen, CursorY, PageNumber, false);
        AlignmentSetter.svb(format, StringAlignment.Near);
        x = left;

        if (!Report.UseStoredPages)
        {
            HashtableWriter.qbp(pageData, StringTable.GetString(371159), currentItem);
        }
        else
        {
            currentItem = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(371159)));
        }
        string item = currentItem;
        ArrayList records = ListFactory2.qcv();
        string description = "";
        // The item description is looked up in both modes. If the lookup fails or returns no rows,
        // the description cell is drawn with empty text.
        string filter = StringJoiner.ConcatThree(StringTable.GetString(371141), item, StringTable.GetString(371129));
        if (Exporter.FillRecordMaps(ref records, StringTable.GetString(371127), StringTable.GetString(371116), filter, false) && ListCounter.qdr(records) > 0)
        {
            Hashtable record = (Hashtable)ListAccess.qdb(records, 0);
            description = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(371106)));
        }

        // Label cells are filled, bordered and then written; value cells are only bordered and
        // written.
        cellText = StringTable.GetString(371091);
        size = writer.ebf(cellText, PrintFont);
        writer.ebc(lightBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        x += SizeReader.sje(ref size);

        cellText = StringTable.GetString(371081);
        size = writer.ebf(cellText, PrintFont);
        writer.ebc(shadeBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        x += SizeReader.sje(ref size);

        cellText = StringAppender.ovq(ObjectToString.ovo(item), StringTable.GetString(371074));
        size = writer.ebf(cellText, PrintFont);
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        cellText = StringTable.GetString(371043);
        size = writer.ebf(cellText, PrintFont);
        writer.ebc(shadeBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        x += SizeReader.sje(ref size);

        cellText = description;
        size = writer.ebf(cellText, PrintFont);
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        cellText = StringTable.GetString(371068);
        size = writer.ebf(cellText, PrintFont);
        writer.ebc(shadeBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        x += SizeReader.sje(ref size);

        if (!Report.UseStoredPages)
        {
            // recordCount was set by LoadItemData for this same item just before.
            cellText = IntToString.pvz(ref recordCount);
            HashtableWriter.qbp(pageData, StringTable.GetString(371030), cellText);
        }
        else
        {
            cellText = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(371030)));
        }
        size = writer.ebf(cellText, PrintFont);
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

        cellText = StringTable.GetString(371018);
        size = writer.ebf(cellText, PrintFont);
        writer.ebc(shadeBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        x += SizeReader.sje(ref size);

        if (!Report.UseStoredPages)
        {
            // On the first page of an item with presets (batchIndex 1), the cell shows the sum of
            // all preset amounts. On later pages it shows batchCodes[batchIndex - 2] with its
            // group label and amount. On the third page batchIndex is 3, so index 1 is shown, the
            // same index LoadItemData read before moving the cursor from 2 to 3.
            if (KeyChecker.ppa(Report.GroupPresets, currentItem) && batchIndex == 1)
            {
                float total = ConstantProvider.ohe(0);
                Hashtable batches = (Hashtable)HashtableReader.ppc(Report.GroupPresets, currentItem);
                foreach (string code in EnumerableSource.qbx(batches))
                {
                    total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(batches, code)));
                }
                cellText = StringAppender.ovq(StringTable.GetString(370999), NumberParser2.FormatFloat(total, StringTable.GetString(370977)));
            }
            else if (batchIndex > 1 && ListCounter.qdr(batchCodes) > batchIndex - 2)
            {
                string batchCode = ObjectToString.ovo(ListAccess.qdb(batchCodes, batchIndex - 2));
                string[] parts = new string[5];
                parts[0] = batchCode;
                parts[1] = StringTable.GetString(371836);
                parts[2] = CultureTags.GetGroupLabel(Report, ObjectToString.ovo(ListAccess.qdb(batchCodes, batchIndex - 2)));
                parts[3] = StringTable.GetString(371799);
                parts[4] = ObjectToString.ovo(ListAccess.qdb(batchAmounts, batchIndex - 2));
                cellText = StringJoiner2.pke(parts);
            }
            HashtableWriter.qbp(pageData, StringTable.GetString(375784), cellText);
        }
        else
        {
            cellText = ObjectToString.ovo(HashtableReader.ppc(pageData, StringTable.GetString(375784)));
        }
        size = writer.ebf(cellText, PrintFont);
        writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(cellText, PrintFont, BrushProvider.qmb(), x, CursorY, format);
        // Two line heights separate the header from the body, and headerBottom records where the
        // header ends.
        CursorY += lineHeight;
        CursorY += lineHeight;
        headerBottom = CursorY;
    }

    /// <summary>
    /// Draws the figure grid under the header: a column heading row from TitlePrinter.gqb, a label
    /// row, and then one row per range key stored in pageData. Each cell is bordered, and its value
    /// is right-aligned.
    /// </summary>
    private void PrintBody(PrintPageEventArgs e)                                        //Values
    {
        GraphicsWriter writer;
        Margins margins;
        float x, labelWidth, columnWidth;
        SizeF size;
        StringFormat valueFormat, labelFormat;
        Hashtable values;
        // The shared writer is pointed at this page's graphics, as in PrintHeader.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
        writer = PrintContext.muj;
        margins = MarginReader.sup(PageBoundsProvider.sun(e));
        x = MarginMath.sur(margins);
        labelWidth = ConstantProvider.ohe(0);
        columnWidth = ConstantProvider.ohe(0);
        valueFormat = StringFormatFactory.suz();
        labelFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(valueFormat, StringAlignment.Far);
        AlignmentSetter.svb(labelFormat, StringAlignment.Near);
        values = null;
        string[] rowLabels = new string[]
        {
            StringTable.GetString(376066),
            StringTable.GetString(376047),
            StringTable.GetString(376039),
            StringTable.GetString(376030),
            StringTable.GetString(376022),
            StringTable.GetString(376014)
        };
        string[] rangeLabels = new string[]
        {
            StringTable.GetString(376164),
            StringTable.GetString(376158),
            StringTable.GetString(376151),
            StringTable.GetString(376140),
            StringTable.GetString(376113),
            StringTable.GetString(376103),
            StringTable.GetString(376097),
            StringTable.GetString(376087),
            StringTable.GetString(376081)
        };
        string[] rowKeys = new string[]
        {
            "",
            StringTable.GetString(376802),
            StringTable.GetString(376445),
            StringTable.GetString(376186),
            StringTable.GetString(376178),
            ""
        };
        string[] rowTitles = new string[]
        {
            "",
            StringTable.GetString(376075),
            StringTable.GetString(376075),
            StringTable.GetString(376075),
            StringTable.GetString(376068),
            ""
        };
        // labelWidth comes from measuring a fixed string in TitleFont, and columnWidth is a fixed
        // fraction of it. cellHeight from the same measurement sets the height of every row.
        cellText = StringTable.GetString(376004);
        size = writer.ebf(cellText, TitleFont);
        labelWidth = SizeReader.sje(ref size);
        cellHeight = SizeHelper.qmh(ref size);
        columnWidth = labelWidth / ConstantProvider.ohe(162);
        x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
        string notes = StringTable.GetString(375054);
        // The notes text passed to the heading printer depends on the value Report.dsk holds for
        // the current item.
        if (StringEquality.pmg(ConfigReader.qhb(Report.dsk, currentItem), StringTable.GetString(374860)))
        {
            notes = StringTable.GetString(375989);
        }

        CursorY = Report.TitlePrinter.gqb(e, PrintFont, HeaderFont, lightBrush, BorderPen, pageData, columnNames, CursorY, 0, columnWidth, labelWidth, x, notes);
        // Starting at 5 means only the last entry of rowLabels is drawn. Its rowKeys entry is
        // empty, so only its filled and bordered label cell appears.
        for (int row = 5; row < rowLabels.Length; row++)
        {
            x = MarginMath.sur(margins);
            cellText = rowLabels[row];
            if (StringEquality.pmg(rowKeys[row], ""))
            {
                writer.ebc(lightBrush, x, CursorY, labelWidth + columnWidth / ConstantProvider.ohe(157), cellHeight);
            }
            writer.ebd(BorderPen, x, CursorY, labelWidth + columnWidth / ConstantProvider.ohe(157), cellHeight);
            writer.ebe(cellText, TitleFont, BrushProvider.qmb(), x, CursorY, labelFormat);
            x += labelWidth;
            // A row with a key draws its title, then one value per column read from the pageData
            // table under that key. In rows 1 to 4, column names after the third are passed
            // through CultureTags.NormalizeCulture, and four sentinel values print as blank.
            if (StringComparer2.pho(rowKeys[row], ""))
            {
                cellText = rowTitles[row];
                writer.ebe(cellText, TitleFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(157), CursorY, valueFormat);
                x += columnWidth / ConstantProvider.ohe(157);
                cellText = rowKeys[row];
                values = (Hashtable)HashtableReader.ppc(pageData, cellText);
                for (int column = 0; column < ListCounter.qdr(columnNames); column++)
                {
                    cellText = ObjectToString.ovo(ListAccess.qdb(columnNames, column));
                    if (row > 0 && row < 5 && column > 2)
                    {
                        cellText = CultureTags.NormalizeCulture(cellText);
                    }
                    if (KeyChecker.ppa(values, cellText))
                    {
                        cellText = ObjectToString.ovo(HashtableReader.ppc(values, cellText));
                        if (StringEquality.pmg(cellText, StringTable.GetString(375987)) ||
                            StringEquality.pmg(cellText, StringTable.GetString(375982)) ||
                            StringEquality.pmg(cellText, StringTable.GetString(375978)) ||
                            StringEquality.pmg(cellText, StringTable.GetString(375976)))
                        {
                            cellText = "";
                        }
                    }
                    else
                    {
                        cellText = "";
                    }
                    if (row < ConstantProvider.ohc(121))
                    {
                        writer.ebd(BorderPen, x, CursorY, columnWidth, cellHeight);
                    }
                    // Values are drawn at the cell's right edge with far alignment, so each one
                    // ends flush right inside its column.
                    writer.ebe(cellText, TitleFont, BrushProvider.qmb(), x + columnWidth, CursorY, valueFormat);
                    x += columnWidth;
                }
            }
            CursorY += cellHeight;
        }

        // Range rows come in ascending key order from the sorted dictionary. The key
        // ConstantProvider.ohc(330) gets a heading line above it. Keys above
        // ConstantProvider.ohc(331) print a label from rangeLabels at index key minus
        // ConstantProvider.ohc(172) on a shaded row, and other keys print the key number itself.
        SortedDictionary<int, Hashtable> ranges = (SortedDictionary<int, Hashtable>)HashtableReader.ppc(pageData, StringTable.GetString(375970));
        foreach (int rangeKey in KeyCollectionFactory.svf(ranges))
        {
            int key = rangeKey;
            x = MarginMath.sur(margins);
            cellText = IntToString.pvz(ref key);
            if (key == ConstantProvider.ohc(330))
            {
                x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
                writer.ebe(StringTable.GetString(375961), TitleFont, BrushProvider.qmb(), x, CursorY, labelFormat);
                CursorY += cellHeight;
                x = MarginMath.sur(margins);
            }
            if (key > ConstantProvider.ohc(331))
            {
                cellText = rangeLabels[key - ConstantProvider.ohc(172)];
                writer.ebc(shadeBrush, x, CursorY, labelWidth + columnWidth / ConstantProvider.ohe(157), cellHeight);
            }
            writer.ebd(BorderPen, x, CursorY, labelWidth + columnWidth / ConstantProvider.ohe(157), cellHeight);
            writer.ebe(cellText, TitleFont, BrushProvider.qmb(), x, CursorY, labelFormat);
            x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
            values = SelfInstanceHolder113.qvj(ranges, key);
            for (int column = 0; column < ListCounter.qdr(columnNames); column++)
            {
                cellText = "";
                string columnName = ObjectToString.ovo(ListAccess.qdb(columnNames, column));
                // One column name is looked up under the first range label's string instead, and
                // five sentinel values print as blank.
                if (StringEquality.pmg(columnName, StringTable.GetString(375934)))
                {
                    columnName = StringTable.GetString(376164);
                }
                if (KeyChecker.ppa(values, columnName))
                {
                    cellText = ObjectToString.ovo(HashtableReader.ppc(values, columnName));
                    if (StringEquality.pmg(cellText, StringTable.GetString(375987)) ||
                        StringEquality.pmg(cellText, StringTable.GetString(375982)) ||
                        StringEquality.pmg(cellText, StringTable.GetString(375978)) ||
                        StringEquality.pmg(cellText, StringTable.GetString(375926)) ||
                        StringEquality.pmg(cellText, StringTable.GetString(375976)))
                    {
                        cellText = "";
                    }
                }
                if (key > ConstantProvider.ohc(331))
                {
                    writer.ebc(shadeBrush, x, CursorY, columnWidth, cellHeight);
                }
                writer.ebd(BorderPen, x, CursorY, columnWidth, cellHeight);
                writer.ebe(cellText, TitleFont, BrushProvider.qmb(), x + columnWidth, CursorY, valueFormat);
                x += columnWidth;
            }
            CursorY += cellHeight;
        }
    }

    /// <summary>
    /// Print, IsComplete and Position expose PrintPage, IsFinished and CursorY under other names.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    internal bool IsComplete => IsFinished;
    internal float Position => CursorY;
}
