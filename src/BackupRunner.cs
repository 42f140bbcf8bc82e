/*
 * Prints a paged report through System.Drawing.Printing in two kinds of pass: a first pass that
 * works out each page's value text and saves the page values in PageMap, and later passes that
 * replay those saved pages. PrintPage handles each print-page callback. While Columns is empty it
 * builds the column list from loaded order records, then advances the page counters and calls
 * DrawRow. DrawRow draws a title, a label cell and a value cell, moving CurrentY down, and caches
 * its value text in PageValues. isLastPage, exposed as IsComplete, is set when a pass ends and
 * CurrentPage resets to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class BackupRunner
{
    internal Font BodyFont;
    internal Font HeaderFont;
    internal Font FooterFont;
    private List<string> PageKeys;
    /// <summary>
    /// Values for the page being drawn; DrawRow caches the value-cell text here under one key, so
    /// replayed pages show the same text.
    /// </summary>
    private Hashtable PageValues;
    private Hashtable CurrentRecord;
    private Hashtable SpareTable;
    private Hashtable SpareTableTwo;
    /// <summary>
    /// Three fixed entries followed by the order keys; NextIndex is compared with its count to
    /// decide whether the current page continues.
    /// </summary>
    private ArrayList Columns;
    private ArrayList PageBreaks;
    private ArrayList Notes;
    /// <summary>
    /// Distinct stringified values of one record field, in first-seen order; cleared before they
    /// are collected and again before BuildReport.
    /// </summary>
    private OrderedDictionary PageOrder;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> GroupedValues;
    /// <summary>
    /// Maps page numbers, starting at 1, to page values; filled on the first pass and read back on
    /// replay, where its count decides when the pass ends.
    /// </summary>
    internal Dictionary<int, Hashtable> PageMap;
    private int PageNumber;
    /// <summary>
    /// Picks the value text in DrawRow: 1 gives the grand total, 2 and above select
    /// Notes[ColumnIndex - 2]; reset to 0 when a group pass completes.
    /// </summary>
    internal int ColumnIndex;
    private int NextIndex;
    private int CurrentIndex;
    private float TotalValue;
    private string Caption;
    internal bool isLastPage;
    private string SubtotalText;
    private string TotalText;
    private string CurrentText;
    private string GroupKey;
    private float MarginWidth;
    internal float CurrentY;
    private float LineHeight;
    /// <summary>
    /// HeaderHeight through RowHeight receive measured string widths from PrintPage, not heights.
    /// </summary>
    private float HeaderHeight;
    private float FooterHeight;
    private float TitleHeight;
    private float RowHeight;
    private float LeadingGap;
    private float LastYPosition;
    private float PreviousYPosition;
    /// <summary>
    /// Counts completed group passes on the first pass; reaching 1 ends the pass and sets it back
    /// to 0.
    /// </summary>
    internal int GroupPass;
    internal int ColumnCount;
    internal int CurrentPage;
    private bool IsContinuation;
    internal Pen BorderPen;
    internal Pen HighlightPen;
    internal Pen AccentPen;
    internal Color BackgroundColor;
    internal ReportModel Context;
    internal RecordLoader Loader;
    private SolidBrush PrimaryBrush;
    private SolidBrush SecondaryBrush;
    private Hashtable HeaderTable = new Hashtable();
    private Hashtable FooterTable = new Hashtable();
    private Hashtable TitleTable = new Hashtable();
    private Hashtable GroupTable = new Hashtable();
    private Hashtable SummaryTable = new Hashtable();
    private Hashtable FormatTable = new Hashtable();
    private Hashtable AlignTable = new Hashtable();
    private Hashtable BorderTable = new Hashtable();
    private Hashtable FontTable = new Hashtable();
    private Hashtable ColorTable = new Hashtable();
    private Hashtable WidthTable = new Hashtable();
    private Hashtable HeightTable = new Hashtable();
    private Hashtable PaddingTable = new Hashtable();
    private Hashtable StyleTable = new Hashtable();
    private Hashtable LabelTable = new Hashtable();
    private Hashtable CaptionTable = new Hashtable();
    private Hashtable TotalTable = new Hashtable();
    private Hashtable CountTable = new Hashtable();
    private Hashtable RateTable = new Hashtable();
    private Hashtable TaxTable = new Hashtable();
    private Hashtable DiscountTable = new Hashtable();
    private Hashtable UnitTable = new Hashtable();
    private Hashtable CurrencyTable = new Hashtable();
    private Hashtable DateTable = new Hashtable();
    private Hashtable TimeTable = new Hashtable();
    private Hashtable NameTable = new Hashtable();
    private Hashtable CodeTable = new Hashtable();
    private Hashtable IdTable = new Hashtable();
    private Hashtable TypeTable = new Hashtable();
    private Hashtable StatusTable = new Hashtable();
    private Hashtable ValueTable = new Hashtable();
    private Hashtable NoteTable = new Hashtable();
    private Hashtable LinkTable = new Hashtable();
    private Hashtable ExtraTable = new Hashtable();
    private SortedDictionary<string, Hashtable> SectionTables = new SortedDictionary<string, Hashtable>();
    private SortedDictionary<string, Hashtable> GroupTables = new SortedDictionary<string, Hashtable>();
    private SortedDictionary<string, Hashtable> RowTables = new SortedDictionary<string, Hashtable>();
    private SortedDictionary<string, Hashtable> ColumnTables = new SortedDictionary<string, Hashtable>();
    private SortedDictionary<string, Hashtable> SheetTables = new SortedDictionary<string, Hashtable>();
    private SortedDictionary<string, Hashtable> BlockTables = new SortedDictionary<string, Hashtable>();
    private SortedDictionary<string, Dictionary<string, float>> MeasureTable = new SortedDictionary<string, Dictionary<string, float>>();
    private int RowsPerPage;
    private string Label;

    internal BackupRunner()
    {
        PageKeys = new List<string>();
        PageValues = new Hashtable();
        CurrentRecord = new Hashtable();
        SpareTable = new Hashtable();
        SpareTableTwo = new Hashtable();
        Columns = new ArrayList();
        PageBreaks = new ArrayList();
        Notes = new ArrayList();
        PageOrder = new OrderedDictionary();
        GroupedValues = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        PageMap = new Dictionary<int, Hashtable>();
        Caption = "";
        SubtotalText = "";
        TotalText = "";
        ColumnCount = 8;
        IsContinuation = true;
        BackgroundColor = SelfInstanceHolder471.rxb();
        PrimaryBrush = new SolidBrush(SelfInstanceHolder486.ryf());
        // Equal red, green and blue components give a neutral gray; this brush fills the label
        // cell in DrawRow.
        SecondaryBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
        Label = "";
    }

    /// <summary>
    /// Prints one page. The first pass (Context.UseStoredPages false) computes each page's values and stores
    /// them in PageMap. Later passes (UseStoredPages true) replay pages from PageMap instead of recomputing.
    /// All counters use checked arithmetic, so overflow throws OverflowException rather than
    /// wrapping.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs args)
    {
        ArrayList lists = new ArrayList();
        // Each of the next four measurements keeps the width of a fixed string in BodyFont, and
        // they are measured again on every page.
        SizeF sizeF = args.Graphics.MeasureString(StringTable.GetString(271599), BodyFont);
        HeaderHeight = sizeF.Width;
        sizeF = args.Graphics.MeasureString(StringTable.GetString(271566), BodyFont);
        FooterHeight = sizeF.Width;
        sizeF = args.Graphics.MeasureString(StringTable.GetString(271572), BodyFont);
        TitleHeight = sizeF.Width;
        sizeF = args.Graphics.MeasureString(StringTable.GetString(271579), BodyFont);
        RowHeight = sizeF.Width;
        Rectangle bounds = MarginCalculator.sub(args);
        CurrentY = HeightCalculator.sni(ref bounds);

        // Columns are gathered only while the list is empty, so the column set built on the first
        // page is reused for every later page and pass.
        if (Columns.Count == 0)
        {
            PageOrder.Clear();
            // If LoadOrders returns false, PageOrder stays empty and Columns gets only the three
            // fixed entries.
            if (Loader.LoadOrders(ref lists, "", "", false))
            {
                for (int i = 0; i < lists.Count; i = checked(i + 1))
                {
                    CurrentRecord = (Hashtable)lists[i];
                    if (CurrentRecord.ContainsKey(StringTable.GetString(271561)))
                    {
                        // The Contains check skips repeated values, so records with values A, B, A
                        // yield the keys A, B.
                        if (!PageOrder.Contains(ObjectToString.ovo(CurrentRecord[StringTable.GetString(271561)])))
                        {
                            PageOrder.Add(ObjectToString.ovo(CurrentRecord[StringTable.GetString(271561)]), StringTable.GetString(271540));
                        }
                    }
                }
            }

            Columns.Clear();
            Columns.Add(StringTable.GetString(271530));
            Columns.Add(StringTable.GetString(271538));
            Columns.Add(StringTable.GetString(271524));
            ArrayList ordered = new ArrayList();
            foreach (string key in PageOrder.Keys)
            {
                // The requested position is offset by 3, matching the three fixed columns added
                // just before.
                CultureTags.InsertColumn(ref ordered, checked(SelfInstanceHolder405.rrz(Context.ColumnOrder, key) + 3), key, Context);
            }

            for (int i = 0; i < ordered.Count; i = checked(i + 1))
            {
                // Entries rejected by NullChecker.pgy on their string form are not added as
                // columns.
                if (!NullChecker.pgy(ObjectToString.ovo(ordered[i])))
                {
                    Columns.Add(ordered[i]);
                }
            }
        }

        // Both counters advance before either branch, so the first call of a pass sees CurrentPage
        // 1.
        CurrentPage = checked(CurrentPage + 1);
        Context.PageCounter = checked(Context.PageCounter + 1);
        if (!Context.UseStoredPages)
        {
            if (GroupPass < 1)
            {
                // NextIndex 0 marks the start of a page; only then is the report rebuilt from
                // GroupKey, with PageOrder and PageNumber reset.
                if (NextIndex == 0)
                {
                    PageOrder.Clear();
                    PageNumber = 0;
                    BuildReport(GroupKey);
                }

                DrawRow(args);
                IsContinuation = true;
                // When DrawRow leaves HasMorePages false, the PrintPage overload that takes args
                // without ref is called with the same args.
                if (!args.HasMorePages)
                {
                    PrintPage(args);
                }

                // Stores the result of HashtableCopier.qhj on PageValues under the current page
                // number; the replay branch reads it back with PageMap[CurrentPage].
                DictionaryPut.suj(PageMap, CurrentPage, HashtableCopier.qhj(PageValues));
                if (NextIndex < Columns.Count)
                {
                    CurrentIndex = NextIndex;
                    args.HasMorePages = true;
                }
                else
                {
                    CurrentIndex = 0;
                    NextIndex = 0;
                    // With ColumnIndex 4, either three page breaks (4 - 1) or exactly one ends the
                    // group pass; GroupPass becomes 1, which the check below turns into end of
                    // report.
                    if (PageBreaks.Count == 1 || PageBreaks.Count == checked(ColumnIndex - 1))
                    {
                        GroupPass = checked(GroupPass + 1);
                        ColumnIndex = 0;
                        PageBreaks.Clear();
                    }

                    // More pages are requested even when the pass finishes; the GroupPass check
                    // below then resets the counters and sets isLastPage.
                    args.HasMorePages = true;
                }
            }

            if (GroupPass != 1)
            {
                return;
            }

            // Resetting CurrentPage to 0 lets the next pass, including a replay, number its pages
            // from 1 again to match the PageMap keys.
            GroupPass = 0;
            CurrentPage = 0;
            isLastPage = true;
            return;
        }

        if (CurrentPage == 1)
        {
            // isLastPage is cleared only on the first page of a replay, so IsComplete stays true
            // from the previous pass until a replay starts.
            isLastPage = false;
        }

        // With three stored pages, CurrentPage 1 and 2 request more pages, page 3 does not, and
        // the check after this block resets to 0. With an empty PageMap nothing is drawn and no
        // reset happens.
        if (checked(CurrentPage - 1) < PageMap.Count)
        {
            if (NextIndex == 0)
            {
                // PageMap is indexed by page number, so this throws KeyNotFoundException if the
                // first pass stored no entry for this page.
                PageValues = PageMap[CurrentPage];
            }

            DrawRow(args);
            IsContinuation = true;
            if (!args.HasMorePages)
            {
                PrintPage(args);
            }

            if (NextIndex < Columns.Count)
            {
                CurrentIndex = NextIndex;
                args.HasMorePages = true;
            }
            else
            {
                CurrentIndex = 0;
                NextIndex = 0;
                if (CurrentPage != PageMap.Count)
                {
                    args.HasMorePages = true;
                }
            }
        }

        if (CurrentPage != PageMap.Count)
        {
            return;
        }

        GroupPass = 0;
        CurrentPage = 0;
        isLastPage = true;
    }

    private void DrawRow(PrintPageEventArgs args)
    {
        // Points the shared PrintContext.muj writer at this page's Graphics before any drawing;
        // every writer call below goes through it.
        PrintContext.muj.eaq = args.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = args.PageSettings.Margins;
        float num = margins.Left;
        float left = margins.Left;
        StringFormat stringFormat = new StringFormat();
        stringFormat.Alignment = StringAlignment.Center;
        MarginWidth = margins.Left;
        PreviousYPosition = CurrentY;
        // The height of this fixed string, as returned by writer.ebf, becomes the line gap used to
        // advance CurrentY at the end.
        CurrentText = StringTable.GetString(277432);
        SizeF sizeF = writer.ebf(CurrentText, BodyFont);
        LeadingGap = sizeF.Height;
        float gap = sizeF.Height;
        // Context.TitlePrinter.gqc draws the title and returns a Y position; the label and value
        // cells start from it.
        CurrentY = Context.TitlePrinter.gqc(StringTable.GetString(277478), args, BodyFont, HeaderFont, PrimaryBrush, SecondaryBrush, BorderPen, CurrentY, CurrentPage, false);
        stringFormat.Alignment = StringAlignment.Near;
        num = left;
        CurrentText = StringTable.GetString(277438);
        sizeF = writer.ebf(CurrentText, BodyFont);
        // The label rectangle is drawn with SecondaryBrush and then with BorderPen, and the text
        // is written last so it sits on top.
        writer.ebc(SecondaryBrush, num, CurrentY, sizeF.Width, sizeF.Height);
        writer.ebd(BorderPen, num, CurrentY, sizeF.Width, sizeF.Height);
        writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), num, CurrentY, stringFormat);
        num += sizeF.Width;

        // Value text is computed only on the first pass and only once per page; later calls and
        // replays reuse the cached text, so printed totals match between passes.
        if (!Context.UseStoredPages && !PageValues.ContainsKey(StringTable.GetString(278312)))
        {
            Hashtable item = null;
            float num3 = 0f;
            CurrentText = "";
            if (ColumnIndex == 1)
            {
                // Every entry of every nested table in ScenarioResults is added as a float. If
                // NumberParser2.ParseFloat reads two entries as 2.5 and 1.25, the sum is 3.75
                // before Rounder.qih is applied with 1.
                foreach (string key in Context.ScenarioResults.Keys)
                {
                    if (Context.ScenarioResults.ContainsKey(key))
                    {
                        SortedDictionary<string, Hashtable> val = (SortedDictionary<string, Hashtable>)Context.ScenarioResults[key];
                        foreach (string current in val.Keys)
                        {
                            item = val[current];
                            foreach (string key2 in item.Keys)
                            {
                                num3 += NumberParser2.ParseFloat(ObjectToString.ovo(item[key2]));
                            }
                        }
                    }
                }

                num3 = (float)Rounder.qih(num3, 1);
                CurrentText = StringJoiner.ConcatThree(CurrentText, StringTable.GetString(278187), SelfInstanceHolder082.qsz(ref num3));
                TotalText = NumberParser2.FormatFloat(num3, StringTable.GetString(278148));
                // The grand-total text carries no subtotal label, so SubtotalText is cleared.
                SubtotalText = "";
            }
            else if (ColumnIndex > 1 && Notes.Count > checked(ColumnIndex - 2))
            {
                string note = ObjectToString.ovo(Notes[checked(ColumnIndex - 2)]);
                CurrentText = string.Concat(CurrentText, note, StringTable.GetString(278140), CultureTags.GetGroupLabel(Context, note), StringTable.GetString(278046), NumberParser2.FormatFloat(TotalValue, StringTable.GetString(278148)));
                SubtotalText = note;
                TotalText = NumberParser2.FormatFloat(TotalValue, StringTable.GetString(278148));
            }

            // Caching the text under this key is what marks the page as computed for the check
            // above.
            PageValues[StringTable.GetString(278312)] = CurrentText;
        }
        else
        {
            // On replay, or once cached, the stored text is drawn unchanged.
            CurrentText = ObjectToString.ovo(PageValues[StringTable.GetString(278312)]);
        }

        // The value cell sits right of the label at num and gets an outline but no fill.
        sizeF = writer.ebf(CurrentText, BodyFont);
        writer.ebd(BorderPen, num, CurrentY, sizeF.Width, sizeF.Height);
        writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), num, CurrentY, stringFormat);
        // CurrentY moves down by two line gaps, leaving a blank line after the row, and
        // LastYPosition records the resulting position.
        CurrentY += gap;
        CurrentY += gap;
        LastYPosition = CurrentY;
    }

    /// <summary>
    /// Forwards to PrintPage; IsComplete and Position expose the end-of-pass flag and the current Y
    /// for callers.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    internal bool IsComplete => isLastPage;
    internal float Position => CurrentY;
}
