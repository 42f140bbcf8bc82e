/*
 * Paginates and draws a report across successive PrintPage events, keeping its progress in fields
 * so each event picks up where the previous one stopped. RenderPage loads the filter values,
 * secondary values and grouping columns through ReportPrompt the first time they are empty. It
 * then either builds the output live for one FilterValues entry per event, copying each page's row
 * into PageRecords, or replays the saved PageRecords when ReportContext.UseStoredPages is set.
 * RenderRow draws one block: a title via ReportContext.TitlePrinter, a line of labelled boxes, and
 * an optional line of amounts ending in a combined figure, moving YPosition down as it goes.
 * RowIndex, PageNumber, RemainingRows and IsEndOfReport carry the state between events, and the
 * members at the end expose that state to callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class BackupPlanner
{

    /// <summary>
    /// BaseFont is used for every measurement and every box in RenderRow and for the header
    /// measurements in RenderPage, and both fonts are passed to the title printer. RenderPage and
    /// RenderRow read them directly, so they must be assigned before printing starts.
    /// </summary>
    internal Font BaseFont; //FONTS TO SET FOR PRINTING ON PRINTERS
    internal Font BoldFont;
    internal Font ItalicFont;


    /// <summary>
    /// Group keys taken from the FillRecordMaps results. Each entry drives one pass of the live
    /// loop in RenderPage, and the list stays filled between events so later pages skip the reload.
    /// </summary>
    private List<String> FilterValues = new List<String>();
    /// <summary>
    /// Collected once from LoadItems results, taking only records that contain a given key. A
    /// Contains check is made before each value is added.
    /// </summary>
    private List<String> SecondaryValues = new List<String>();

    /// <summary>
    /// The row that RenderRow reads its values from. In live mode it is copied into PageRecords
    /// after a page is rendered. In stored mode it is replaced from PageRecords at the start of
    /// each page.
    /// </summary>
    private Hashtable CurrentPageRow = new Hashtable();
    /// <summary>
    /// Scratch holder for the record currently being read in each loading loop.
    /// </summary>
    private Hashtable RecordBuffer = new Hashtable();

    private Hashtable LookupTable = new Hashtable();

    private Hashtable ColumnLookup = new Hashtable();

    /// <summary>
    /// Starts with three fixed entries followed by the non-empty column names. Its count is
    /// compared with RemainingRows to decide whether the current group spills onto another page.
    /// </summary>
    private ArrayList GroupRows = new ArrayList();
    private ArrayList PendingRows = new ArrayList();
    private ArrayList ReportRows = new ArrayList();

    /// <summary>
    /// An ordered key set: the order of insertion decides the order in which columns are inserted.
    /// It is cleared before each reload and at the start of each group.
    /// </summary>
    private OrderedDictionary SortedFields = new OrderedDictionary();

    private SortedDictionary<String, SortedDictionary<String, Hashtable>> GroupIndex = new SortedDictionary<string, SortedDictionary<String, Hashtable>>();

    /// <summary>
    /// Page number mapped to a copy of that page's row. It is written in live mode and read back in
    /// stored mode, and SourceData returns this same dictionary instance.
    /// </summary>
    internal Dictionary<int, Hashtable> PageRecords = new Dictionary<int, Hashtable>();

    private int RowCursor = 0;
    private int PageLimit = 0;
    /// <summary>
    /// A value of zero marks a group that has not started yet, which triggers
    /// BuildStatisticsReport. Any value below the GroupRows count keeps the same group for the next
    /// page.
    /// </summary>
    private int RemainingRows = 0;
    private int PreviousRemaining = 0;
    /// <summary>
    /// Set once the report has finished, and exposed to callers as IsComplete.
    /// </summary>
    internal bool IsEndOfReport = false;
    internal bool ShowFooter = false;

    private String TitleText = "";
    private String SubtitleText = "";

    private String CurrentText;
    private String CurrentGroupKey;

    private float LineHeight;
    internal float YPosition;
    private float ReservedHeight;
    private float TitleHeight, FooterHeight;
    private float HeaderHeight, DetailHeight, RowHeight, BottomY, PreviousY;

    /// <summary>
    /// RowIndex is the position in FilterValues and persists across events. PageNumber advances
    /// once per RenderPage call.
    /// </summary>
    internal int RowIndex, RowsPerPage = ConstantProvider.GetInt(15), PageNumber;
    private bool IsFirstPage = ConstantProvider.GetInt(3) != 0;

    internal Pen BorderPen;


    internal Pen HighlightPen;
    internal Pen LinePen;


    internal Color BackColor = SelfInstanceHolder471.GetColor(); //TO HOLD BACK COLOR FOR SELECTED CELLS


    internal ReportModel ReportContext;


    internal RecordLoader ReportPrompt;

    /// <summary>
    /// The two brushes fill alternate label boxes in RenderRow, so neighbouring labels are shaded
    /// differently.
    /// </summary>
    private SolidBrush TextBrush = SelfInstanceHolder485.CreateBrush(SelfInstanceHolder486.GetColor());
    private SolidBrush AlternateBrush = SelfInstanceHolder485.CreateBrush(SelfInstanceHolder458.FromRgb(ConstantProvider.GetInt(329), ConstantProvider.GetInt(329), ConstantProvider.GetInt(329)));


    /// <summary>
    /// Handles one PrintPage event: it loads the data if needed, renders the next page and sets
    /// HasMorePages on b. The caller's event args are passed by ref.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs b)
    {
        ArrayList columns;
        SizeF size;
        Rectangle bounds;
        int index;
        ArrayList records;

        bounds = MarginCalculator.GetMarginBounds(b);
        SelfInstanceHolder516.Adjust(ref bounds);

        records = ListFactory2.Create();

        // Header strings are measured only when the event supplies a Graphics; the measured widths
        // are stored in the height fields.
        if (SelfInstanceHolder507.GetGraphics(b) != null)
        {
            size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(b), StringTable.GetString(94877), BaseFont);
            TitleHeight = SizeReader.GetWidth(ref size);
            size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(b), StringTable.GetString(94864), BaseFont);
            FooterHeight = SizeReader.GetWidth(ref size);
            size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(b), StringTable.GetString(94859), BaseFont);
            HeaderHeight = SizeReader.GetWidth(ref size);
            size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(b), StringTable.GetString(94853), BaseFont);
            DetailHeight = SizeReader.GetWidth(ref size);
            size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(b), StringTable.GetString(94867), BoldFont);
            SizeHelper.GetHeight(ref size);
        }

        // Vertical drawing for this page starts at the top of the margin bounds.
        bounds = MarginCalculator.GetMarginBounds(b);
        YPosition = HeightCalculator.GetTop(ref bounds);    //JUST A START OF THE Y POSITION

        // The data is loaded lazily, so only the first event, or one that follows a clear, queries
        // ReportPrompt. If the load fails, a message is shown, HasMorePages is set and the method
        // returns without drawing anything.
        if (ListCounter2.Count(FilterValues) == 0)
        {
            if (ReportPrompt.FillRecordMaps(ref records, StringTable.GetString(94846), StringTable.GetString(94661), "", ConstantProvider.GetInt(1) != 0))
            {
                index = ConstantProvider.GetInt(1);
                checked
                {
                    // The start index and the step both come from ConstantProvider. Each visited
                    // record contributes one key to FilterValues.
                    for (; index < ListCounter.Count(records); index = index + ConstantProvider.GetInt(3))
                    {
                        RecordBuffer = (Hashtable)ListAccess.GetItem(records, index);
                        ListAdder.Add(FilterValues, ObjectToString.ToText(HashtableReader.Get(RecordBuffer, StringTable.GetString(94639))));
                    }
                }
            }
            else
            {
                MessageDisplay.Show(StringTable.GetString(94610), StringTable.GetString(94273), (MessageBoxButtons)ConstantProvider.GetInt(1), (MessageBoxIcon)ConstantProvider.GetInt(14));
                PageEndMarker.SetHasMorePages(b, ConstantProvider.GetInt(3) != 0);
                return;
            }
        }

        // Only records that carry the 94243 key contribute, but the stored value is read from a
        // different key and trimmed before it is added.
        if (ListCounter2.Count(SecondaryValues) == 0)
        {
            if (ReportPrompt.LoadItems(ref records, "", ""))
            {
                index = ConstantProvider.GetInt(1);
                checked
                {
                    for (; index < ListCounter.Count(records); index = index + ConstantProvider.GetInt(3))
                    {
                        RecordBuffer = (Hashtable)ListAccess.GetItem(records, index);
                        if (KeyChecker.ContainsKey(RecordBuffer, StringTable.GetString(94243)))
                        {
                            if (!ListContains.Contains(SecondaryValues, ObjectToString.ToText(HashtableReader.Get(RecordBuffer, StringTable.GetString(94236)))))
                            {
                                ListAdder.Add(SecondaryValues, ObjectToString.ToText(StringTrimmer.Trim(ObjectToString.ToText(HashtableReader.Get(RecordBuffer, StringTable.GetString(94236))))));
                            }
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show(StringTable.GetString(94610), StringTable.GetString(94273), (MessageBoxButtons)ConstantProvider.GetInt(1), (MessageBoxIcon)ConstantProvider.GetInt(14));
                PageEndMarker.SetHasMorePages(b, ConstantProvider.GetInt(3) != 0);
                return;
            }
        }

        // An empty GroupRows means the columns must be rebuilt. SortedFields is cleared first so
        // keys from an earlier load do not accumulate.
        if (ListCounter.Count(GroupRows) == 0)
        {
            DictClearer.Clear(SortedFields);
            if (ReportPrompt.LoadOrders(ref records, "", "", ConstantProvider.GetInt(1) != 0))
            {
                index = ConstantProvider.GetInt(1);
                checked
                {
                    for (; index < ListCounter.Count(records); index = index + ConstantProvider.GetInt(3))
                    {
                        RecordBuffer = (Hashtable)ListAccess.GetItem(records, index);
                        if (KeyChecker.ContainsKey(RecordBuffer, StringTable.GetString(94243)))
                        {
                            if (!SelfInstanceHolder403.Contains(SortedFields, ObjectToString.ToText(HashtableReader.Get(RecordBuffer, StringTable.GetString(94243)))))
                            {
                                SelfInstanceHolder073.Add(SortedFields, ObjectToString.ToText(HashtableReader.Get(RecordBuffer, StringTable.GetString(94243))), StringTable.GetString(94231));
                            }
                        }
                    }
                }
            }
            // This runs even when LoadOrders fails. In that case SortedFields stays empty and
            // GroupRows holds only the three fixed entries.
            ListClearer.Clear(GroupRows);
            ListAppender.Add(GroupRows, StringTable.GetString(94221));
            ListAppender.Add(GroupRows, StringTable.GetString(94229));
            ListAppender.Add(GroupRows, StringTable.GetString(94215));

            columns = ListFactory2.Create();

            checked
            {
                // Each key is inserted at its ReportContext.ColumnOrder position plus a constant
                // offset, and CultureTags.InsertColumn places it in columns.
                foreach (String key in SelfInstanceHolder404.GetKeys(SortedFields))
                {
                    CultureTags.InsertColumn(ref columns, (SelfInstanceHolder405.GetValue(ReportContext.ColumnOrder, key) + ConstantProvider.GetInt(12)), key, ReportContext); //AUTO ADJUST THE COLUMN WIDTH
                }
                // Empty column names are skipped, so GroupRows only gains real column entries.
                for (index = ConstantProvider.GetInt(1); index < ListCounter.Count(columns); index = index + ConstantProvider.GetInt(3))
                {
                    if (!NullChecker.IsNullOrEmpty(ObjectToString.ToText(ListAccess.GetItem(columns, index))))
                    {
                        ListAppender.Add(GroupRows, ListAccess.GetItem(columns, index));
                    }
                }
            }
        }

        // The local page number and ReportContext.PageCounter both advance on every call. The
        // checked block turns an overflow into an OverflowException.
        checked
        {
            PageNumber = PageNumber + ConstantProvider.GetInt(3);
            ReportContext.PageCounter = ReportContext.PageCounter + ConstantProvider.GetInt(3);
        }

        // Live mode: output is built from FilterValues and each page's row is recorded into
        // PageRecords.
        if (!ReportContext.UseStoredPages)
        {

            // Every path through this loop ends in a break, so at most one FilterValues entry is
            // handled per event.
            while (RowIndex < ListCounter2.Count(FilterValues))
            {
                CurrentGroupKey = ObjectToString.ToText(ListIndexer.GetItem(FilterValues, RowIndex));

                // This is a fresh group: field state is reset and BuildStatisticsReport is called
                // for the current key before drawing.
                if (RemainingRows == 0)
                {
                    DictClearer.Clear(SortedFields);

                    RowCursor = ConstantProvider.GetInt(1);
                    BuildStatisticsReport(CurrentGroupKey);
                }

                RenderRow(b);

                IsFirstPage = ConstantProvider.GetInt(3) != 0;

                // When no further page has been requested yet, RenderPage(b) is called and a copy
                // of CurrentPageRow is stored under the current PageNumber. Storing a copy means
                // later changes to the row do not alter saved pages.
                if (!PageHasMore.HasMorePages(b))
                {
                    RenderPage(b);
                    DictionaryPut.Set(PageRecords, PageNumber, HashtableCopier.Copy(CurrentPageRow));
                }

                // The group has not finished, so RowIndex is left unchanged and the next event
                // resumes the same group on a new page.
                if (RemainingRows < ListCounter.Count(GroupRows))
                {
                    PreviousRemaining = RemainingRows; //STORE AND CONTINUE PRINT NEXT PAGE
                    PageAdvancer.SetHasMorePages(b, ConstantProvider.GetInt(3) != 0);
                    break;
                }
                else
                {
                    // The group is complete: the counters are reset and PageLimit decides between
                    // repeating, advancing to the next key, or finishing.
                    PreviousRemaining = ConstantProvider.GetInt(1);
                    RemainingRows = ConstantProvider.GetInt(1);
                    if (PageLimit == ConstantProvider.GetInt(3) && ListCounter2.Count(FilterValues) > ConstantProvider.GetInt(3))
                    {
                        PageAdvancer.SetHasMorePages(b, ConstantProvider.GetInt(3) != 0);
                        break;
                    }
                    else if (checked(PageLimit - ConstantProvider.GetInt(3)) <= ListCounter2.Count(FilterValues))
                    {
                        RowIndex = checked(RowIndex + ConstantProvider.GetInt(3));
                        PageAdvancer.SetHasMorePages(b, ConstantProvider.GetInt(3) != 0);
                        break;
                    }
                    else
                    {
                        // No more keys qualify: positions are reset and the report is marked as
                        // ended.
                        RowIndex = ConstantProvider.GetInt(1);
                        PageNumber = ConstantProvider.GetInt(1);
                        IsEndOfReport = ConstantProvider.GetInt(3) != 0;
                        break;
                    }
                }
            }
            // Catches the case where RowIndex has reached the end of FilterValues. It also covers
            // an empty FilterValues on first use, since RowIndex defaults to zero and the loop is
            // skipped.
            if (RowIndex == ListCounter2.Count(FilterValues))
            {
                RowIndex = ConstantProvider.GetInt(1);
                PageNumber = ConstantProvider.GetInt(1);
                IsEndOfReport = ConstantProvider.GetInt(3) != 0;
                return;
            }
        }
        else
        {
            // Stored mode: pages are replayed from PageRecords rather than built again.
            if (PageNumber == ConstantProvider.GetInt(3))
            {
                IsEndOfReport = ConstantProvider.GetInt(1) != 0;
            }

            // The final break means this loop body runs at most once per event; the loop only
            // serves as a block that can be left with break.
            while (true)
            {
                // Proceeds only while PageNumber, less a constant, still falls within the saved
                // page count.
                if (checked(PageNumber - ConstantProvider.GetInt(3)) < SelfInstanceHolder110.Count(PageRecords))
                {
                    if (RemainingRows == 0)
                    {
                        // The saved row for this page is loaded only when no group is part-way
                        // through.
                        CurrentPageRow = SelfInstanceHolder111.GetValue(PageRecords, PageNumber);
                    }

                    RenderRow(b);

                    IsFirstPage = ConstantProvider.GetInt(3) != 0;

                    if (!PageHasMore.HasMorePages(b))
                    {
                        RenderPage(b);
                    }

                    if (RemainingRows < ListCounter.Count(GroupRows))
                    {
                        PreviousRemaining = RemainingRows; //STORE AND CONTINUE PRINT NEXT PAGE
                        PageAdvancer.SetHasMorePages(b, ConstantProvider.GetInt(3) != 0);
                        break;
                    }
                    else
                    {
                        PreviousRemaining = ConstantProvider.GetInt(1);
                        RemainingRows = ConstantProvider.GetInt(1);

                        // Equality with the PageRecords count means the last saved page has been
                        // drawn. Only the other branch requests a further page.
                        if (PageNumber == SelfInstanceHolder110.Count(PageRecords))
                        {
                            break;
                        }
                        else
                        {
                            PageAdvancer.SetHasMorePages(b, ConstantProvider.GetInt(3) != 0);
                            break;
                        }
                    }
                }
                break;
            }
            // After the last saved page, the positions are reset and the report is marked as
            // ended, ready for the next print.
            if (PageNumber == SelfInstanceHolder110.Count(PageRecords))
            {
                RowIndex = ConstantProvider.GetInt(1);
                PageNumber = ConstantProvider.GetInt(1);
                IsEndOfReport = ConstantProvider.GetInt(3) != 0;
            }
        }
    }

    /// <summary>
    /// Draws one row block starting at YPosition and leaves YPosition just below it. BottomY
    /// records where the block ended.
    /// </summary>
    private void RenderRow(PrintPageEventArgs b)
    {
        GraphicsWriter writer;
        Margins margins;
        float left, marginLeft;
        SizeF size;
        float rowHeight;
        StringFormat format;
        float total, subtotal;
        Dictionary<String, float> groupTotals;

        // PrintContext.Writer is shared, so its Graphics is rebound to this event's surface before
        // every row is drawn.
        PrintContext.Writer.Graphics = SelfInstanceHolder507.GetGraphics(b);

        writer = PrintContext.Writer;
        margins = MarginReader.GetMargins(PageBoundsProvider.GetPageSettings(b));
        marginLeft = MarginMath.GetLeft(margins);
        format = StringFormatFactory.Create();
        AlignmentSetter.SetAlignment(format, (StringAlignment)ConstantProvider.GetInt(3));
        LineHeight = MarginMath.GetLeft(margins);
        // Keeps the starting Y so the block's top remains available after YPosition moves.
        PreviousY = YPosition;
        CurrentText = StringTable.GetString(95318);
        size = writer.MeasureText(CurrentText, BaseFont);
        RowHeight = SizeHelper.GetHeight(ref size);
        // The height of one measured string becomes the step used for every line advance in this
        // method.
        rowHeight = SizeHelper.GetHeight(ref size);
        CurrentText = StringTable.GetString(95341);

        // When ShowFooter (exposed as UseFirstPart) is set, extra text is prefixed to the title.
        if (ShowFooter)
        {
            CurrentText = StringAppender.Concat(StringTable.GetString(95296), CurrentText);
        }

        // The title printer draws the title and returns the Y position where the body should
        // start.
        YPosition = ReportContext.TitlePrinter.PrintTitle(CurrentText, b, BaseFont, BoldFont, TextBrush, AlternateBrush, BorderPen, YPosition, PageNumber, ConstantProvider.GetInt(1) != 0);

        AlignmentSetter.SetAlignment(format, (StringAlignment)ConstantProvider.GetInt(1));
        left = marginLeft;

        CurrentText = StringTable.GetString(95266);
        size = writer.MeasureText(CurrentText, BaseFont);
        // Each box is sized to its own measured text, then left moves right by that width so the
        // next box sits directly beside it.
        writer.FillBox(TextBrush, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
        writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
        writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING
        left = left + SizeReader.GetWidth(ref size); //ADD THE WIDTH SO THAT NEXT BOX PRINT CORRECTLY

        CurrentText = StringTable.GetString(95256);
        size = writer.MeasureText(CurrentText, BaseFont);
        writer.FillBox(AlternateBrush, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
        writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
        writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING
        left = left + SizeReader.GetWidth(ref size); //ADD THE WIDTH SO THAT NEXT BOX PRINT CORRECTLY

        // The third box shows a value from CurrentPageRow and is outlined but not filled.
        CurrentText = ObjectToString.ToText(HashtableReader.Get(CurrentPageRow, StringTable.GetString(95286)));
        size = writer.MeasureText(CurrentText, BaseFont);
        writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
        writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING

        // Moves down one line and returns to the left margin for the totals line.
        YPosition = YPosition + rowHeight;
        left = MarginMath.GetLeft(margins);

        // CultureTags, using ReportPrompt as its helper, supplies a single amount total and a
        // per-key breakdown, both computed with an empty argument.
        CultureTags tags = new CultureTags() { Helper = ReportPrompt };
        subtotal = ConstantProvider.GetFloat(0);
        total = tags.SumMatchingAmounts("");
        groupTotals = tags.GroupTotalsByKey("");

        if ((total > ConstantProvider.GetFloat(0) || DictionaryCount.Count(groupTotals) > ConstantProvider.GetInt(1))
            && KeyChecker.ContainsKey(CurrentPageRow, StringTable.GetString(95278)))
        {
            CurrentText = StringTable.GetString(95250);
            size = writer.MeasureText(CurrentText, BaseFont);

            writer.FillBox(TextBrush, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
            writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
            writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING
            left = left + SizeReader.GetWidth(ref size);

            // The total box is drawn only when the total is positive; a zero or negative total
            // leaves just the group boxes.
            if (total > ConstantProvider.GetFloat(0))
            {
                CurrentText = StringTable.GetString(95238);
                size = writer.MeasureText(CurrentText, BaseFont);

                writer.FillBox(AlternateBrush, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
                writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
                writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING
                left = left + SizeReader.GetWidth(ref size);

                CurrentText = NumberParser2.FormatFloat(total, StringTable.GetString(166904));
                size = writer.MeasureText(CurrentText, BaseFont);

                writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
                writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING
                // A constant gap follows each value box, separating each label-and-value pair from
                // the next.
                left = left + SizeReader.GetWidth(ref size) + ConstantProvider.GetFloat(11);
            }

            // Each group key gets a label box and a value box, and its amount is added to
            // subtotal.
            foreach (String key in FloatValuesSource.GetKeys(groupTotals))
            {
                CurrentText = StringAppender.Concat(key, StringTable.GetString(166901));
                size = writer.MeasureText(CurrentText, BaseFont);

                writer.FillBox(AlternateBrush, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
                writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
                writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING

                left = left + SizeReader.GetWidth(ref size); //ADD THE WIDTH SO THAT NEXT BOX PRINT CORRECTLY

                subtotal = subtotal + DictionaryGetter.GetValue(groupTotals, key);

                CurrentText = NumberParser2.FormatFloat(DictionaryGetter.GetValue(groupTotals, key), StringTable.GetString(166904));
                size = writer.MeasureText(CurrentText, BaseFont);

                writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
                writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING
                left = left + SizeReader.GetWidth(ref size) + ConstantProvider.GetFloat(11); //ADD THE WIDTH SO THAT NEXT BOX PRINT CORRECTLY
            }

            CurrentText = StringTable.GetString(166899);
            size = writer.MeasureText(CurrentText, BaseFont);

            writer.FillBox(AlternateBrush, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
            writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
            writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING
            left = left + SizeReader.GetWidth(ref size);

            // The combined figure is subtotal + total + the parsed row amount. For example, group
            // amounts of 4 and 6 give a subtotal of 10; with a total of 10 and a row value of 5,
            // the figure is 25, formatted with the shared format string.
            CurrentText = NumberParser2.FormatFloat(subtotal + total + NumberParser2.ParseFloat(ObjectToString.ToText(HashtableReader.Get(CurrentPageRow, StringTable.GetString(95278)))), StringTable.GetString(166904));
            size = writer.MeasureText(CurrentText, BaseFont);

            writer.DrawBox(BorderPen, left, YPosition, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size)); //PRINT THE BOX (TOP-DOWN)
            writer.DrawText(CurrentText, BaseFont, BrushProvider.GetTextBrush(), left, YPosition, format); //AND DRAW STRING
            left = left + SizeReader.GetWidth(ref size) + ConstantProvider.GetFloat(11); //ADD THE WIDTH SO THAT NEXT BOX PRINT CORRECTLY

            // Steps past the totals line only when that line was drawn.
            YPosition = YPosition + rowHeight;
        }

        // Adds one further line of space below every block, whether or not the totals line was
        // drawn.
        YPosition = YPosition + rowHeight;
        BottomY = YPosition;
    }

    /// <summary>
    /// Print forwards to RenderPage. IsComplete reads and writes the end-of-report flag, and
    /// Position exposes the current Y.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    internal bool IsComplete { get => IsEndOfReport; set => IsEndOfReport = value; }
    internal float Position => YPosition;
    // MainForm picks which of the two sections this printer serves before each pass.
    internal bool UseFirstPart { get => ShowFooter; set => ShowFooter = value; }
    /// <summary>
    /// Returns the live PageRecords dictionary itself, so changes made by a caller affect
    /// stored-page replay.
    /// </summary>
    internal Dictionary<int, Hashtable> SourceData => PageRecords;
}
