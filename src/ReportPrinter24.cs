/*
 * Prints a paged table of records through PrintPageEventArgs, one PrintPage call per page.
 * PrintPage builds the column header list once, loads the records through LoadRecords when
 * reportData is empty, draws the page heading with DrawHeader, then lets DrawTable draw header
 * cells and record rows until the next row would pass the margin bounds. DrawTable leaves
 * nextRowIndex and morePages behind, and PrintPage reads them either to ask for another page or to
 * reset its counters and set Finished. columnHeaders, the key list in DrawTable and the row keys
 * in LoadRecords are built in the same order, so one column index selects the matching header, key
 * and field.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed class ReportPrinter24
{
    internal Font HeaderFont;

    internal Font TitleFont;

    internal Font BodyFont;

    private List<string> textLines;

    private List<string> noteLines;

    /// <summary>
    /// Holds the loaded record list under a table key; PrintPage calls LoadRecords only while this
    /// has no entries.
    /// </summary>
    private Hashtable reportData;

    private Hashtable groupTotals;

    private Hashtable columnTotals;

    private Hashtable rowTotals;

    /// <summary>
    /// Header captions in column order, filled on the first PrintPage call and reused on later
    /// pages.
    /// </summary>
    private ArrayList columnHeaders;

    private ArrayList headerRows;

    private ArrayList footerRows;

    /// <summary>
    /// Rows built by LoadRecords, one hashtable per source record, each a copy taken before the
    /// working row is cleared.
    /// </summary>
    private ArrayList rows;

    private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedRecords;

    internal Dictionary<int, Hashtable> RecordsById;

    /// <summary>
    /// Index of the first record DrawTable draws on the next page; set when a page fills and reset
    /// when printing ends.
    /// </summary>
    private int nextRowIndex;

    internal bool Finished;

    /// <summary>
    /// Written by DrawTable and read by PrintPage to decide between requesting another page and
    /// ending the print run.
    /// </summary>
    private bool morePages;

    private ArrayList pageBreaks;

    private string cellText;

    private string headerText;

    private string footerText;

    private string subtitleText;

    internal string ReportTitle;

    internal string ReportDate;

    internal string ReportNumber;

    private float leftMargin;

    /// <summary>
    /// Vertical drawing position shared by PrintPage, DrawHeader and DrawTable, each advancing it
    /// as it draws.
    /// </summary>
    internal float CursorY;

    private float lineHeight;

    /// <summary>
    /// Data source whose FillRecordMaps fills lists of hashtables for LoadRecords.
    /// </summary>
    internal RecordLoader Writer;

    /// <summary>
    /// Widths measured from fixed header strings in HeaderFont at the start of each PrintPage call.
    /// </summary>
    private float codeWidth;

    private float nameWidth;

    private float unitWidth;

    private float dateWidth;

    private float titleHeight;

    /// <summary>
    /// Y position where the table starts, taken right after the heading and its gap are drawn.
    /// </summary>
    private float tableTop;

    private bool repeatHeader;

    private float headerTop;

    internal Pen GridPen;

    internal Pen HeaderPen;

    internal Pen BorderPen;

    internal int PageNumber;

    internal int ColumnCount;

    internal int ColumnSpacing;

    internal int RowSpacing;

    internal int TextPadding;

    /// <summary>
    /// Per-page counter passed to the title printer; advanced each page and reset when printing
    /// ends.
    /// </summary>
    internal int RowCount;

    internal Color BackColor;

    internal Hashtable ColumnMap;

    private Hashtable columnWidths;

    private Hashtable columnFormats;

    internal string DateFormat;

    private ArrayList groups;

    /// <summary>
    /// Report model supplying the shared page counter and the title printer that DrawHeader calls.
    /// </summary>
    internal ReportModel Page;

    /// <summary>
    /// Brushes built once here: headerBrush fills header cells, shadeBrush shades body cells.
    /// </summary>
    private SolidBrush headerBrush;

    private SolidBrush shadeBrush;

    /// <summary>
    /// Numeric settings come from ConstantProvider and strings from StringTable, so their values
    /// are not visible here.
    /// </summary>
    internal ReportPrinter24()
    {
        textLines = ListFactory3.Create();
        noteLines = ListFactory3.Create();
        reportData = HashtableFactory.Create();
        groupTotals = HashtableFactory.Create();
        columnTotals = HashtableFactory.Create();
        rowTotals = HashtableFactory.Create();
        columnHeaders = ListFactory2.Create();
        headerRows = ListFactory2.Create();
        footerRows = ListFactory2.Create();
        rows = ListFactory2.Create();
        groupedRecords = NestedDictionaryFactory.Create();
        RecordsById = SelfInstanceHolder540.Create();
        pageBreaks = ListFactory2.Create();
        headerText = "";
        footerText = "";
        subtitleText = "";
        ReportTitle = "";
        ReportDate = "";
        ReportNumber = "";
        repeatHeader = ConstantProvider.GetInt(3) != 0;
        ColumnCount = ConstantProvider.GetInt(15);
        ColumnSpacing = ConstantProvider.GetInt(15);
        RowSpacing = ConstantProvider.GetInt(15);
        TextPadding = ConstantProvider.GetInt(2);
        BackColor = SelfInstanceHolder471.GetColor();
        ColumnMap = HashtableFactory.Create();
        columnWidths = HashtableFactory.Create();
        columnFormats = HashtableFactory.Create();
        DateFormat = StringTable.GetString(459091);
        groups = ListFactory2.Create();
        headerBrush = SelfInstanceHolder485.CreateBrush(SelfInstanceHolder486.GetColor());
        shadeBrush = SelfInstanceHolder485.CreateBrush(SelfInstanceHolder458.FromRgb(ConstantProvider.GetInt(329), ConstantProvider.GetInt(329), ConstantProvider.GetInt(329)));
    }

    /// <summary>
    /// Draws one page; the caller's print loop calls it again for as long as it reports more pages.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs args)
    {
        SizeF size;
        int column;
        size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(args), StringTable.GetString(465788), HeaderFont);
        codeWidth = SizeReader.GetWidth(ref size);
        size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(args), StringTable.GetString(469757), HeaderFont);
        nameWidth = SizeReader.GetWidth(ref size);
        size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(args), StringTable.GetString(469752), HeaderFont);
        unitWidth = SizeReader.GetWidth(ref size);
        size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(args), StringTable.GetString(460007), HeaderFont);
        dateWidth = SizeReader.GetWidth(ref size);
        Rectangle bounds = MarginCalculator.GetMarginBounds(args);
        CursorY = HeightCalculator.Calculate(ref bounds);
        // The headers are built only while the list is empty, so later pages keep the same
        // captions and the resume index is set only at the start of a run.
        if (ListCounter.Count(columnHeaders) == 0)
        {
            ListClearer.Clear(columnHeaders);
            ListAppender.Add(columnHeaders, StringTable.GetString(469746));
            ListAppender.Add(columnHeaders, StringTable.GetString(478927));
            ListAppender.Add(columnHeaders, StringTable.GetString(478898));
            ListAppender.Add(columnHeaders, StringTable.GetString(469721));
            ListAppender.Add(columnHeaders, StringTable.GetString(469727));
            ListAppender.Add(columnHeaders, StringTable.GetString(469733));
            ListAppender.Add(columnHeaders, StringTable.GetString(469663));
            ListAppender.Add(columnHeaders, StringTable.GetString(469740));
            ListAppender.Add(columnHeaders, StringTable.GetString(478930));
            ListAppender.Add(columnHeaders, StringTable.GetString(469718));
            // Adds numbered captions from the loop counter; DrawTable and LoadRecords use the same
            // bounds, so these columns line up with their keys and row fields.
            for (column = ConstantProvider.GetInt(4); column <= ConstantProvider.GetInt(155); column = checked(column + ConstantProvider.GetInt(17)))
            {
                ListAppender.Add(columnHeaders, IntToString.Convert(ref column));
            }
            ListAppender.Add(columnHeaders, StringTable.GetString(478889));
            ListAppender.Add(columnHeaders, StringTable.GetString(565969));
            ListAppender.Add(columnHeaders, StringTable.GetString(569766));
            ListAppender.Add(columnHeaders, StringTable.GetString(478879));
            ListAppender.Add(columnHeaders, StringTable.GetString(480463));
            nextRowIndex = ConstantProvider.GetInt(1);
        }
        // Both counters advance once per page, and checked arithmetic throws on overflow instead
        // of wrapping.
        RowCount = checked(RowCount + ConstantProvider.GetInt(3));
        Page.PageCounter = checked(Page.PageCounter + ConstantProvider.GetInt(3));
        morePages = ConstantProvider.GetInt(1) != 0;
        // Records load only on the first page of a run; later pages draw from the list that is
        // already stored.
        if (CollectionCounter.Count(reportData) == 0)
        {
            LoadRecords();
        }
        DrawHeader(args);
        repeatHeader = ConstantProvider.GetInt(3) != 0;
        // The table is drawn only when PageHasMore.Check returns false for these arguments.
        if (!PageHasMore.Check(args))
        {
            DrawTable(args);
        }
        // Returns without resetting anything, so the next call resumes at the nextRowIndex that
        // DrawTable saved.
        if (morePages)
        {
            PageAdvancer.SetHasMorePages(args, ConstantProvider.GetInt(3) != 0);
            return;
        }
        // Printing is done here: counters and the resume index go back to their start values and
        // Finished is set for callers polling IsComplete.
        PageNumber = ConstantProvider.GetInt(1);
        RowCount = ConstantProvider.GetInt(1);
        Finished = ConstantProvider.GetInt(3) != 0;
        nextRowIndex = ConstantProvider.GetInt(1);
    }

    /// <summary>
    /// Draws the page heading through the model's title printer and sets where the table begins.
    /// </summary>
    private void DrawHeader(PrintPageEventArgs args)
    {
        // Points the shared writer at this page's Graphics, since it is reused across pages and
        // each page has its own Graphics.
        PrintContext.Current.Graphics = SelfInstanceHolder507.GetGraphics(args);
        GraphicsWriter writer = PrintContext.Current;
        Margins margins = MarginReader.GetMargins(PageBoundsProvider.GetPageSettings(args));
        float spacing;
        leftMargin = MarginMath.GetLeft(margins);
        headerTop = CursorY;
        cellText = StringTable.GetString(569679);
        // One measured height serves both as titleHeight and as the gap added below the heading.
        SizeF size = writer.MeasureString(cellText, HeaderFont);
        titleHeight = SizeHelper.GetHeight(ref size);
        spacing = SizeHelper.GetHeight(ref size);
        // The title printer returns the Y below what it drew, and CursorY continues from there.
        CursorY = Page.TitlePrinter.Draw(StringTable.GetString(569654), args, HeaderFont, TitleFont, headerBrush, shadeBrush, GridPen, CursorY, RowCount, ConstantProvider.GetInt(1) != 0);
        CursorY += spacing;
        tableTop = CursorY;
    }

    /// <summary>
    /// Draws the header row and then record rows from nextRowIndex until the page runs out of room.
    /// </summary>
    private void DrawTable(PrintPageEventArgs args)
    {
        PrintContext.Current.Graphics = SelfInstanceHolder507.GetGraphics(args);
        GraphicsWriter writer = PrintContext.Current;
        Margins margins = MarginReader.GetMargins(PageBoundsProvider.GetPageSettings(args));
        float x = MarginMath.GetLeft(margins);
        float columnWidth;
        float width = ConstantProvider.GetFloat(0);
        SizeF size;
        StringFormat centerFormat = StringFormatFactory.Create();
        StringFormat rightFormat = StringFormatFactory.Create();
        AlignmentSetter.SetAlignment(centerFormat, StringAlignment.Center);
        AlignmentSetter.SetAlignment(rightFormat, StringAlignment.Far);
        // Record keys in the same order as columnHeaders, so a column index chooses both the
        // caption and the record field.
        ArrayList keys = ListFactory2.Create();
        ListAppender.Add(keys, StringTable.GetString(577096));
        ListAppender.Add(keys, StringTable.GetString(577105));
        ListAppender.Add(keys, StringTable.GetString(577196));
        ListAppender.Add(keys, StringTable.GetString(577154));
        ListAppender.Add(keys, StringTable.GetString(577165));
        ListAppender.Add(keys, StringTable.GetString(577145));
        ListAppender.Add(keys, StringTable.GetString(577180));
        ListAppender.Add(keys, StringTable.GetString(577128));
        ListAppender.Add(keys, StringTable.GetString(577115));
        ListAppender.Add(keys, StringTable.GetString(577135));
        for (int number = ConstantProvider.GetInt(4); number <= ConstantProvider.GetInt(155); number = checked(number + ConstantProvider.GetInt(17)))
        {
            ListAppender.Add(keys, IntToString.Convert(ref number));
        }
        ListAppender.Add(keys, StringTable.GetString(577084));
        ListAppender.Add(keys, StringTable.GetString(577080));
        ListAppender.Add(keys, StringTable.GetString(577059));
        ListAppender.Add(keys, StringTable.GetString(577055));
        ListAppender.Add(keys, StringTable.GetString(577051));
        cellText = StringTable.GetString(577047);
        size = writer.MeasureString(cellText, BodyFont);
        // Wide columns share one width: a sample string's width in BodyFont plus fixed padding,
        // and its height becomes the row height.
        columnWidth = SizeReader.GetWidth(ref size) + ConstantProvider.GetFloat(20);
        lineHeight = SizeHelper.GetHeight(ref size);
        ArrayList records = (ArrayList)HashtableReader.Get(reportData, StringTable.GetString(577043));
        for (int column = ConstantProvider.GetInt(1); column < ListCounter.Count(columnHeaders); column = checked(column + ConstantProvider.GetInt(3)))
        {
            cellText = ObjectToString.Convert(ObjectToString.Convert(ListAccess.Get(columnHeaders, column)));
            // Columns below the threshold are as wide as their header caption; the rest use the
            // shared columnWidth.
            if (column < ConstantProvider.GetInt(4))
            {
                size = writer.MeasureString(cellText, BodyFont);
                width = SizeReader.GetWidth(ref size);
            }
            else
            {
                width = columnWidth;
            }
            // Header cells are a multiple of lineHeight tall, and CursorY then moves down by two
            // lineHeights.
            writer.FillRectangle(headerBrush, x, CursorY, width, lineHeight * ConstantProvider.GetFloat(3));
            writer.DrawRectangle(GridPen, x, CursorY, width, lineHeight * ConstantProvider.GetFloat(3));
            writer.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x + width / ConstantProvider.GetFloat(3), CursorY, centerFormat);
            x += width;
        }
        CursorY += lineHeight;
        CursorY += lineHeight;
        // Assigned before the row loop and assigned again only at the page-full break, so
        // PrintPage sees whether rows remain.
        morePages = ConstantProvider.GetInt(1) != 0;
        // Starting at nextRowIndex lets each page continue where the previous one stopped.
        for (int row = nextRowIndex; row < ListCounter.Count(records); row = checked(row + ConstantProvider.GetInt(3)))
        {
            Hashtable record = (Hashtable)ListAccess.Get(records, row);
            x = MarginMath.GetLeft(margins);
            for (int column = ConstantProvider.GetInt(1); column < ListCounter.Count(columnHeaders); column = checked(column + ConstantProvider.GetInt(3)))
            {
                if (StringEquality.AreEqual(ObjectToString.Convert(ListAccess.Get(keys, column)), StringTable.GetString(577196)))
                {
                    cellText = ShapeSerialization.RightPart(cellText, ConstantProvider.GetInt(2));
                }
                else if (StringEquality.AreEqual(ObjectToString.Convert(ListAccess.Get(keys, column)), StringTable.GetString(577180)))
                {
                    cellText = ShapeSerialization.RightPart(cellText, ConstantProvider.GetInt(12));
                }
                else
                {
                    cellText = ObjectToString.Convert(HashtableReader.Get(record, ObjectToString.Convert(ListAccess.Get(keys, column))));
                }
                // Narrow columns recompute their width from the caption, matching the header row,
                // and are always shaded.
                if (column < ConstantProvider.GetInt(4))
                {
                    size = writer.MeasureString(ObjectToString.Convert(ListAccess.Get(columnHeaders, column)), BodyFont);
                    width = SizeReader.GetWidth(ref size);
                    writer.FillRectangle(shadeBrush, x, CursorY, width, lineHeight);
                }
                else
                {
                    width = columnWidth;
                    // Wide columns are shaded depending on the column index modulo a constant,
                    // giving alternate bands.
                    if (column % ConstantProvider.GetInt(2) != 0)
                    {
                        writer.FillRectangle(shadeBrush, x, CursorY, width, lineHeight);
                    }
                    // The value goes through an integer parse and back to text; a result equal to
                    // one table string is drawn as an empty cell.
                    int number = NumberParser2.ParseInt(cellText);
                    cellText = IntToString.Convert(ref number);
                    if (StringEquality.AreEqual(cellText, StringTable.GetString(577038)))
                    {
                        cellText = "";
                    }
                }
                writer.DrawRectangle(GridPen, x, CursorY, width, lineHeight);
                // rightFormat uses Far alignment, so passing x + width places the text against the
                // cell's right edge.
                writer.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x + width, CursorY, rightFormat);
                x += width;
            }
            CursorY += lineHeight;
            // Looks one row-multiple ahead: if that projected bottom passes the edge read from the
            // margin bounds, the next row goes to a new page.
            float nextBottom = CursorY + lineHeight * ConstantProvider.GetFloat(3);
            Rectangle bounds = MarginCalculator.GetMarginBounds(args);
            if (nextBottom > RectRightEdgeReader.GetEdge(ref bounds))
            {
                // Saves the following row as the resume point and ends this page's loop.
                nextRowIndex = checked(row + ConstantProvider.GetInt(3));
                morePages = ConstantProvider.GetInt(3) != 0;
                break;
            }
        }
        // PageNumber advances only when the loop finished every record on this call.
        if (!morePages)
        {
            PageNumber = checked(PageNumber + ConstantProvider.GetInt(3));
        }
    }

    /// <summary>
    /// Builds one row per source record from a fixed set of fields plus detail values, then stores
    /// a copy of the list in reportData.
    /// </summary>
    private void LoadRecords()
    {
        ArrayList sources = ListFactory2.Create();
        ArrayList details = ListFactory2.Create();
        Hashtable source;
        Hashtable row = HashtableFactory.Create();
        Hashtable detail;
        string filter;
        string sourceId;
        string key;
        int number;
        // When this query fails, no rows are built, but the list is still stored below, so
        // reportData gets an entry either way.
        if (Writer.FillRecordMaps(ref sources, StringTable.GetString(574089), StringTable.GetString(574035), "", ConstantProvider.GetInt(1) != 0))
        {
            for (int index = ConstantProvider.GetInt(1); index < ListCounter.Count(sources); index = checked(index + ConstantProvider.GetInt(3)))
            {
                // The working row is cleared at the end of each pass, so every pass adds the full
                // key set again with empty values.
                HashtableWriter.Add(row, StringTable.GetString(573957), "");
                HashtableWriter.Add(row, StringTable.GetString(573894), "");
                HashtableWriter.Add(row, StringTable.GetString(573901), "");
                HashtableWriter.Add(row, StringTable.GetString(573924), "");
                HashtableWriter.Add(row, StringTable.GetString(573945), "");
                HashtableWriter.Add(row, StringTable.GetString(573935), "");
                HashtableWriter.Add(row, StringTable.GetString(573908), "");
                HashtableWriter.Add(row, StringTable.GetString(573915), "");
                for (number = ConstantProvider.GetInt(4); number <= ConstantProvider.GetInt(155); number = checked(number + ConstantProvider.GetInt(17)))
                {
                    HashtableWriter.Add(row, IntToString.Convert(ref number), "");
                }
                HashtableWriter.Add(row, StringTable.GetString(573885), "");
                HashtableWriter.Add(row, StringTable.GetString(573758), "");
                HashtableWriter.Add(row, StringTable.GetString(573808), "");
                HashtableWriter.Add(row, StringTable.GetString(573831), "");
                HashtableWriter.Add(row, StringTable.GetString(573881), "");
                // Eight fields are copied from the source record, and the remaining keys wait for
                // detail values.
                source = (Hashtable)ListAccess.Get(sources, index);
                HashtableWriter2.Set(row, StringTable.GetString(573957), ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573957))));
                HashtableWriter2.Set(row, StringTable.GetString(573894), ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573894))));
                HashtableWriter2.Set(row, StringTable.GetString(573901), ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573901))));
                HashtableWriter2.Set(row, StringTable.GetString(573924), ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573924))));
                HashtableWriter2.Set(row, StringTable.GetString(573945), ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573945))));
                HashtableWriter2.Set(row, StringTable.GetString(573935), ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573935))));
                HashtableWriter2.Set(row, StringTable.GetString(573908), ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573908))));
                HashtableWriter2.Set(row, StringTable.GetString(573915), ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573915))));
                sourceId = ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(573877)));
                // The detail query is narrowed by a filter made of a fixed prefix and this
                // source's id.
                filter = StringAppender.Concat(StringTable.GetString(573867), sourceId);
                if (Writer.FillRecordMaps(ref details, StringTable.GetString(573804), StringTable.GetString(573773), filter, ConstantProvider.GetInt(1) != 0))
                {
                    for (int i = ConstantProvider.GetInt(1); i < ListCounter.Count(details); i = checked(i + ConstantProvider.GetInt(3)))
                    {
                        detail = (Hashtable)ListAccess.Get(details, i);
                        key = ObjectToString.Convert(HashtableReader.Get(detail, StringTable.GetString(573773)));
                        // Each detail supplies both the key and the value, so details fill the
                        // numbered and trailing columns by key.
                        HashtableWriter2.Set(row, key, ObjectToString.Convert(HashtableReader.Get(detail, StringTable.GetString(573754))));
                    }
                }
                // A copy goes into rows before the working row is cleared, so the stored row keeps
                // its values.
                ListAppender.Add(rows, HashtableCopier.Copy(row));
                HashtableClearer.Clear(row);
            }
        }
        HashtableWriter.Add(reportData, StringTable.GetString(573743), SelfInstanceHolder043.Clone(rows));
    }

    /// <summary>
    /// Forwards to PrintPage; IsComplete and Position expose Finished and CursorY.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    internal bool IsComplete => Finished;
    internal float Position => CursorY;
}
