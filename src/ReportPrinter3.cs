/*
 * Prints a report one key at a time, where RenderPage runs once per page and DrawCell draws that
 * page's header row and totals row. On first use, RenderPage loads the sorted distinct key values
 * into FieldNames and builds PendingLines from three fixed entries plus columns placed by
 * Layout.ColumnOrder. In the computing pass it walks FieldNames through PageIndex, calls
 * BuildReport, DrawCell and PrintPage, and stores a copy of CellValues in PageRecords under
 * PageNumber. In the replay pass DrawCell reads those snapshots back instead of recalculating.
 * YPosition, CellValues, CurrentKey, PendingIndex and GroupLevel are shared between the calls, and
 * resetting PageIndex and PageNumber to zero at the end lets the next print run start from the
 * first key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal sealed partial class ReportPrinter3
{
    internal Font NormalFont,BoldFont,LargeFont;
    /// <summary>
    /// Distinct key values from Source.LoadItems, sorted with ColumnSorter; PageIndex indexes into
    /// it, and it is filled only while empty, so later pages and later print runs reuse it.
    /// </summary>
    private List<string> FieldNames;
    /// <summary>
    /// Values drawn for the current key, under string-table keys; DrawCell writes each one only if
    /// absent, and in replay the whole table is replaced by a snapshot from PageRecords.
    /// </summary>
    internal Hashtable CellValues;
    private Hashtable CurrentRecord;
    private Hashtable Aliases;
    private Hashtable Tags;
    /// <summary>
    /// Three fixed entries followed by the column entries; PendingIndex is compared with its Count
    /// to decide whether the current key continues on another page.
    /// </summary>
    private ArrayList PendingLines;
    /// <summary>
    /// Its count, compared with 1 and with GroupLevel - 1, decides whether RenderPage moves on to
    /// the next key.
    /// </summary>
    private ArrayList RowBuffer;
    /// <summary>
    /// Read at index GroupLevel - 2 when GroupLevel is above 1.
    /// </summary>
    private ArrayList GroupHeaders;
    /// <summary>
    /// Distinct key values from Source.LoadOrders in first-seen order, each mapped to the same
    /// fixed string; cleared again before each BuildReport.
    /// </summary>
    private OrderedDictionary ValueMap;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> GroupIndex;
    /// <summary>
    /// Maps a 1-based page number to the copy of CellValues taken after that page was drawn; the
    /// replay pass reads it back.
    /// </summary>
    internal Dictionary<int, Hashtable> PageRecords;
    /// <summary>
    /// Reset to 0 before BuildReport for each key; DrawCell stores its text as the sequence cell.
    /// </summary>
    private int ItemSequence;
    private int LineCount;
    private int ColumnCount;
    private int PageWidth;
    private int PageHeight;
    private int Margin;
    private float RunningTotal;
    /// <summary>
    /// 1 selects the total from Layout.GroupTotals, values above 1 select a GroupHeaders entry with
    /// RunningTotal, and it is reset to 0 when PageIndex advances.
    /// </summary>
    internal int GroupLevel;
    /// <summary>
    /// 0 means the current key starts fresh; while it is below PendingLines.Count, the same key
    /// continues on the next page.
    /// </summary>
    private int PendingIndex;
    private int LastIndex;
    /// <summary>
    /// Set when the last key or the last stored page has been printed.
    /// </summary>
    internal bool IsFinished;
    /// <summary>
    /// When true, DrawCell puts a fixed prefix in front of the title text.
    /// </summary>
    internal bool ShowTotals;
    private string GroupValue;
    private string GroupTotalText;
    private ArrayList Columns;
    private string CurrentText;
    private string CurrentKey;
    private string HeaderText;
    private string FooterText;
    private string Caption;
    internal string Title;
    internal string Subtitle;
    internal string Footer;
    private float LeftOffset;
    /// <summary>
    /// Vertical drawing cursor; it is reset from the margin rectangle at the start of each
    /// RenderPage and moved down by DrawCell.
    /// </summary>
    internal float YPosition;
    private float RowHeight;
    internal RecordLoader Source;
    private float HeaderWidth;
    private float TitleWidth;
    private float TitleHeight;
    private float BodyHeight;
    private float ContentHeight;
    private float EndY;
    private bool ShowHeader;
    private float SavedY;
    internal Pen LinePen,BorderPen,GridPen;
    /// <summary>
    /// Index into FieldNames of the key being printed.
    /// </summary>
    internal int PageIndex;
    internal int RowsPerPage;
    internal int MaxRows;
    internal int MaxColumns;
    internal int Spacing;
    /// <summary>
    /// Raised by one per RenderPage call and reset to 0 when printing finishes, so the first page
    /// is 1.
    /// </summary>
    internal int PageNumber;
    internal Color BackColor;
    internal Hashtable Styles;
    private Hashtable Formats;
    private Hashtable Labels;
    internal string ReportName;
    private ArrayList Lines;
    internal ReportModel Layout;
    private SolidBrush TextBrush;
    private SolidBrush AccentBrush;

    /// <summary>
    /// Creates every collection empty so that RenderPage's emptiness checks load data on the first
    /// page; fonts, pens, Source and Layout are not set here and must be assigned before RenderPage
    /// runs.
    /// </summary>
    internal ReportPrinter3()
    {
        FieldNames = new List<string>();
        CellValues = new Hashtable();
        CurrentRecord = new Hashtable();
        Aliases = new Hashtable();
        Tags = new Hashtable();
        PendingLines = new ArrayList();
        RowBuffer = new ArrayList();
        GroupHeaders = new ArrayList();
        ValueMap = new OrderedDictionary();
        GroupIndex = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        PageRecords = new Dictionary<int, Hashtable>();
        GroupValue = "";
        GroupTotalText = "";
        Columns = new ArrayList();
        HeaderText = "";
        FooterText = "";
        Caption = "";
        Title = "";
        Subtitle = "";
        Footer = "";
        ShowHeader = true;
        RowsPerPage = 8;
        MaxRows = 8;
        MaxColumns = 8;
        Spacing = 2;
        BackColor = Color.AliceBlue;
        Styles = new Hashtable();
        Formats = new Hashtable();
        Labels = new Hashtable();
        ReportName = StringTable.GetString(90575);
        Lines = new ArrayList();
        TextBrush = new SolidBrush(Color.Black);
        AccentBrush = new SolidBrush(Color.FromArgb(240, 240, 240));
    }

    /// <summary>
    /// Called once per printed page. When Layout.UseStoredPages is false it computes each page and keeps its
    /// values in PageRecords under PageNumber; when true it replays those stored values page by
    /// page without recalculating them.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs b)
    {
        SizeF textSize;
        ArrayList data_list;
        Rectangle toPrint;
        textSize = default(SizeF);
        data_list = new ArrayList();
        // Each call measures four fixed strings in NormalFont on the page's own graphics and
        // refreshes HeaderWidth, TitleWidth, TitleHeight and BodyHeight.
        textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(90390), NormalFont);
        HeaderWidth = SizeReader.sje(ref textSize);
        textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(90507), NormalFont);
        TitleWidth = SizeReader.sje(ref textSize);
        textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(91910), NormalFont);
        TitleHeight = SizeReader.sje(ref textSize);
        textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(91929), NormalFont);
        BodyHeight = SizeReader.sje(ref textSize);
        toPrint = MarginCalculator.sub(b);
        // YPosition starts each page from the value HeightCalculator.sni derives from the margin
        // rectangle.
        YPosition = HeightCalculator.sni(ref toPrint);

        // Records without the key field are ignored, and a value already in FieldNames is not
        // added twice; the list is then sorted with ColumnSorter.
        if (ListCounter2.qel(FieldNames) == 0)
        {
            if (Source.LoadItems(ref data_list, "", ""))
            {
                for (int r = 0; r < data_list.Count; r++)
                {
                    CurrentRecord = (Hashtable)data_list[r];
                    if (KeyChecker.ppa(CurrentRecord, StringTable.GetString(91881)))
                    {
                        if (!FieldNames.Contains(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(91881)))))
                        {
                            FieldNames.Add(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(91881))));
                        }
                    }
                }
                var jp = new ColumnSorter();
                ListSorter.svx(FieldNames, jp);
            }
            else
            {
                // When LoadItems fails, a message box is shown and PageEndMarker.sud is called
                // with true before returning; nothing is drawn and IsFinished is left unchanged.
                MessageDisplay.qef(StringTable.GetString(91865), StringTable.GetString(91834), MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                PageEndMarker.sud(b, true);
                return;
            }
        }

        if (ListCounter.qdr(PendingLines) == 0)
        {
            ValueMap.Clear();
            // If LoadOrders fails, ValueMap stays empty and PendingLines holds only the three
            // fixed entries.
            if (Source.LoadOrders(ref data_list, "", "", false))
            {
                for (int r = 0; r < data_list.Count; r++)
                {
                    CurrentRecord = (Hashtable)data_list[r];
                    if (KeyChecker.ppa(CurrentRecord, StringTable.GetString(91881)))
                    {
                        if (!ValueMap.Contains(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(91881)))))
                        {
                            ValueMap.Add(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(91881))), StringTable.GetString(95193));
                        }
                    }
                }
            }
            ListClearer.qet(PendingLines);
            PendingLines.Add(StringTable.GetString(95180));
            PendingLines.Add(StringTable.GetString(95174));
            PendingLines.Add(StringTable.GetString(95166));
            ArrayList visit_list;
            visit_list = new ArrayList();
            IEnumerator accNamesEnum;
            accNamesEnum = ValueMap.Keys.GetEnumerator();
            try
            {
                while (accNamesEnum.MoveNext())
                {
                    string accName;
                    accName = ObjectToString.ovo(accNamesEnum.Current);
                    // Each value goes into visit_list at the index that SelfInstanceHolder405.rrz
                    // gives for it in Layout.ColumnOrder, plus 3; for example, a value found at 0
                    // is inserted at 3.
                    CultureTags.InsertColumn(ref visit_list, SelfInstanceHolder405.rrz(Layout.ColumnOrder, accName) + 3, accName, Layout);
                }
            }
            finally
            {
                IDisposable disp;
                disp = accNamesEnum as IDisposable;
                if (disp != null)
                {
                    disp.Dispose();
                }
            }
            for (int x = 0; x < visit_list.Count; x++)
            {
                // Entries that NullChecker.pgy accepts are skipped, so PendingLines gets the
                // remaining entries in visit_list order after the three fixed ones.
                if (!NullChecker.pgy(ObjectToString.ovo(visit_list[x])))
                {
                    PendingLines.Add(visit_list[x]);
                }
            }
        }

        PageNumber = PageNumber + 1;
        Layout.PageCounter = Layout.PageCounter + 1;
        if (Layout.UseStoredPages == false)
        {
            // Both branches end in break, so each call handles at most one page of one key. If
            // FieldNames is empty, nothing is drawn and the check below finishes the run at once.
            while (PageIndex < ListCounter2.qel(FieldNames))
            {
                CurrentKey = ObjectToString.ovo(ListIndexer.qep(FieldNames, PageIndex));
                // A fresh key clears ValueMap and ItemSequence before BuildReport; on a
                // continuation page these are left as they are.
                if (PendingIndex == 0)
                {
                    ValueMap.Clear();
                    ItemSequence = 0;
                    BuildReport(CurrentKey);
                }
                DrawCell(b);
                ShowHeader = true;
                // PrintPage runs only when PageHasMore.suh returns false.
                if (!PageHasMore.suh(b))
                {
                    PrintPage(b);
                }
                // The copy stored under this PageNumber is what the replay pass later draws for
                // the same page.
                DictionaryPut.suj(PageRecords, PageNumber, HashtableCopier.qhj(CellValues));
                // The key is unfinished, so PageIndex stays and the next call continues it without
                // calling BuildReport again.
                if (PendingIndex < PendingLines.Count)
                {
                    LastIndex = PendingIndex;
                    PageAdvancer.sul(b, true);
                    break;
                }
                else
                {
                    LastIndex = 0;
                    PendingIndex = 0;
                    // PageIndex advances only when RowBuffer holds exactly 1 entry or GroupLevel -
                    // 1 entries. For example, with GroupLevel 3, 2 entries advance the key, while
                    // 3 entries keep it and the next call rebuilds it from the start.
                    if (ListCounter.qdr(RowBuffer) == 1 || ListCounter.qdr(RowBuffer) == GroupLevel - 1)
                    {
                        PageIndex = PageIndex + 1;
                        GroupLevel = 0;
                        ListClearer.qet(RowBuffer);
                    }
                    PageAdvancer.sul(b, true);
                    break;
                }
            }
            // After the last key, the counters return to 0 so the next print run begins from the
            // first key and page 1.
            if (PageIndex == ListCounter2.qel(FieldNames))
            {
                PageIndex = 0;
                PageNumber = 0;
                IsFinished = true;
                return;
            }
        }
        else
        {
            if (PageNumber == 1)
            {
                // Clears IsFinished from an earlier run at the start of a replay.
                IsFinished = false;
            }
            // Pages are replayed while PageNumber - 1 is below the count SelfInstanceHolder110.qvd
            // returns for PageRecords; the body always ends in break.
            while (PageNumber - 1 < SelfInstanceHolder110.qvd(PageRecords))
            {
                if (PendingIndex == 0)
                {
                    // The snapshot is loaded only when a key starts; a continuation page keeps
                    // drawing the CellValues already loaded.
                    CellValues = SelfInstanceHolder111.qvf(PageRecords, PageNumber);
                }
                DrawCell(b);
                ShowHeader = true;
                if (!PageHasMore.suh(b))
                {
                    PrintPage(b);
                }
                if (PendingIndex < PendingLines.Count)
                {
                    LastIndex = PendingIndex;
                    PageAdvancer.sul(b, true);
                    break;
                }
                else
                {
                    LastIndex = 0;
                    PendingIndex = 0;
                    if (PageNumber - 1 == SelfInstanceHolder110.qvd(PageRecords))
                    {
                        break;
                    }
                    PageAdvancer.sul(b, true);
                    break;
                }
            }
            // For example, with 3 stored pages, the third call sets IsFinished and resets the
            // counters.
            if (PageNumber == SelfInstanceHolder110.qvd(PageRecords))
            {
                PageIndex = 0;
                PageNumber = 0;
                IsFinished = true;
            }
        }
    }

    private void DrawCell(PrintPageEventArgs b)
    {
        GraphicsWriter fV;
        Margins pageM;
        float topMargin;
        SizeF textSizeMeasure;
        float topForLeft, lineH;
        StringFormat centerFormat;
        // PrintContext.muj is a shared writer that gets this page's graphics before each draw;
        // every fV call below draws through it.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
        fV = PrintContext.muj;
        pageM = MarginReader.sup(PageBoundsProvider.sun(b));
        topForLeft = MarginMath.sur(pageM);
        textSizeMeasure = default(SizeF);
        centerFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(centerFormat, StringAlignment.Center);
        // lineH is the horizontal cursor; it starts at the same left margin value that LeftOffset
        // keeps.
        LeftOffset = MarginMath.sur(pageM);
        SavedY = YPosition;
        CurrentText = StringTable.GetString(94738);
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        // The height of one fixed string in NormalFont serves as the row step: topMargin is added
        // to YPosition after each row.
        ContentHeight = SizeHelper.qmh(ref textSizeMeasure);
        topMargin = SizeHelper.qmh(ref textSizeMeasure);
        CurrentText = StringTable.GetString(94758);
        if (ShowTotals)
        {
            CurrentText = StringAppender.ovq(StringTable.GetString(94709), CurrentText);
        }
        // The title printer returns the Y position below the title, and the cells are drawn from
        // there.
        YPosition = Layout.TitlePrinter.gqc(CurrentText, b, NormalFont, BoldFont, TextBrush, AccentBrush, LinePen, YPosition, PageNumber, false);
        // From here on the cells are drawn with Near alignment, even though the format's name
        // suggests centring.
        AlignmentSetter.svb(centerFormat, StringAlignment.Near);
        lineH = topForLeft;
        // In the computing pass, the key is stored only if absent; in every other case CurrentKey
        // is taken from CellValues, so a replayed page shows the key its snapshot holds.
        if (Layout.UseStoredPages == false && !KeyChecker.ppa(CellValues, StringTable.GetString(94693)))
        {
            HashtableWriter.qbp(CellValues, StringTable.GetString(94693), CurrentKey);
        }
        else
        {
            CurrentKey = ObjectToString.ovo(HashtableReader.ppc(CellValues, StringTable.GetString(94693)));
        }

        ArrayList taxs_list;
        string tax1, tax2, tax3;
        taxs_list = new ArrayList();
        tax1 = "";
        tax2 = "";
        // Only the first row of FillRecordMaps is used: tax1 comes from one of its columns, and
        // tax2 stays empty. With no rows, both stay empty.
        tax3 = StringJoiner.ConcatThree(StringTable.GetString(94676), CurrentKey, StringTable.GetString(94663));
        if (Source.FillRecordMaps(ref taxs_list, StringTable.GetString(94651),
            StringTable.GetString(94625),
            tax3, false) && ListCounter.qdr(taxs_list) > 0)
        {
            Hashtable taxRow;
            taxRow = (Hashtable)taxs_list[0];
            tax1 = ObjectToString.ovo(HashtableReader.ppc(taxRow, StringTable.GetString(164688)));
            tax2 = "";
        }

        // Label cells are filled, outlined and labelled, and the cursor moves by their width.
        // Value cells are not filled and get 9 more units of space. For example, a label 60 wide
        // at x = 50 followed by a value 40 wide puts the next label at 159.
        CurrentText = StringTable.GetString(164492);
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebc(TextBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        lineH += SizeReader.sje(ref textSizeMeasure);
        CurrentText = StringTable.GetString(164482);
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebc(AccentBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        lineH += SizeReader.sje(ref textSizeMeasure);
        CurrentText = StringJoiner.ConcatThree(CurrentKey, StringTable.GetString(164474), tax2);
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        lineH = lineH + SizeReader.sje(ref textSizeMeasure) + 9;
        CurrentText = StringTable.GetString(164446);
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebc(AccentBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        lineH += SizeReader.sje(ref textSizeMeasure);
        CurrentText = tax1;
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        lineH = lineH + SizeReader.sje(ref textSizeMeasure) + 9;
        CurrentText = StringTable.GetString(164462);
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebc(AccentBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        lineH += SizeReader.sje(ref textSizeMeasure);
        // On replay, the stored sequence text is shown instead of ItemSequence.
        if (Layout.UseStoredPages == false && !KeyChecker.ppa(CellValues, StringTable.GetString(164433)))
        {
            CurrentText = IntToString.pvz(ref ItemSequence);
            HashtableWriter.qbp(CellValues, StringTable.GetString(164433), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(CellValues, StringTable.GetString(164433)));
        }
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        lineH = lineH + SizeReader.sje(ref textSizeMeasure) + 9;
        CurrentText = StringTable.GetString(164401);
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebc(AccentBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        lineH += SizeReader.sje(ref textSizeMeasure);
        if (Layout.UseStoredPages == false && !KeyChecker.ppa(CellValues, StringTable.GetString(164395)))
        {
            int get;
            // get is 0 when Layout.GroupTotals has an entry for the key, and 1 when it does not.
            if (KeyChecker.ppa(Layout.GroupTotals, CurrentKey))
            {
                get = 0;
            }
            else
            {
                get = 1;
            }
            // GroupLevel 1 with an entry sums the parsed value of every item in every inner table.
            // For example, {"a": {"x": "2", "y": "3"}, "b": {"z": "5"}} gives 10. The formatted
            // sum is appended to the text and stored in CellValues, and that entry later enables
            // the totals row.
            if (get == 0 && GroupLevel == 1)
            {
                float totalCount;
                SortedDictionary<string, Hashtable> ht2;
                SortedDictionary<string, Hashtable>.KeyCollection.Enumerator kp;
                totalCount = 0;
                ht2 = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Layout.GroupTotals, CurrentKey);
                kp = ht2.Keys.GetEnumerator();
                try
                {
                    while (kp.MoveNext())
                    {
                        string key;
                        key = kp.Current;
                        Hashtable obj;
                        IEnumerator notNullObjs;
                        obj = DictionaryGetter2.qgt(ht2, key);
                        notNullObjs = obj.Keys.GetEnumerator();
                        try
                        {
                            while (notNullObjs.MoveNext())
                            {
                                string key2;
                                key2 = (string)notNullObjs.Current;
                                totalCount += NumberParser2.ParseFloat(ObjectToString.ovo(obj[key2]));
                            }
                        }
                        finally
                        {
                            IDisposable disp;
                            disp = notNullObjs as IDisposable;
                            if (disp != null)
                            {
                                disp.Dispose();
                            }
                        }
                    }
                }
                finally
                {
                    kp.Dispose();
                }
                CurrentText = StringJoiner.ConcatThree(CurrentText, StringTable.GetString(164391), NumberParser2.FormatFloat(totalCount, StringTable.GetString(164384)));
                GroupTotalText = NumberParser2.FormatFloat(totalCount, StringTable.GetString(164384));
                GroupValue = "";
                HashtableWriter.qbp(CellValues, StringTable.GetString(164381),
                    NumberParser2.FormatFloat(totalCount, StringTable.GetString(164384)));
            }
            else
            {
                // Above level 1, the text gains the group header, its label from
                // CultureTags.GetGroupLabel and the formatted RunningTotal. At level 0, or at
                // level 1 without an entry in Layout.GroupTotals, the label text is stored as it
                // is.
                if (GroupLevel > 1 && GroupHeaders.Count > GroupLevel - 2)
                {
                    CurrentText = StringJoiner2.pke(new string[] {
                        CurrentText,
                        ObjectToString.ovo(GroupHeaders[GroupLevel - 2]),
                        StringTable.GetString(164369),
                        CultureTags.GetGroupLabel(Layout, ObjectToString.ovo(GroupHeaders[GroupLevel - 2])),
                        StringTable.GetString(164331),
                        NumberParser2.FormatFloat(RunningTotal, StringTable.GetString(164384)) });
                    GroupValue = ObjectToString.ovo(GroupHeaders[GroupLevel - 2]);
                    GroupTotalText = NumberParser2.FormatFloat(RunningTotal, StringTable.GetString(164384));
                }
            }
            HashtableWriter.qbp(CellValues, StringTable.GetString(164395), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(CellValues, StringTable.GetString(164395)));
        }
        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
        // After the header row, drawing moves down one row and lineH returns to the left margin.
        YPosition += topMargin;
        lineH = MarginMath.sur(pageM);
        CultureTags ebh;
        ebh = new CultureTags() { Helper = Source };
        float seviceFeeTotal, lastTaxTotal;
        seviceFeeTotal = 0;
        lastTaxTotal = 0;
        // The fee total and the per-name totals come from CultureTags over Source, filtered by
        // CurrentKey.
        seviceFeeTotal = ebh.SumMatchingAmounts(CurrentKey);
        var lop = ebh.GroupTotalsByKey(CurrentKey);
        // The totals row is drawn only when there is a fee or a named total, and CellValues also
        // holds the group total entry, which only the GroupLevel 1 path writes.
        if (seviceFeeTotal > 0 || lop.Count > 0)
        {
            if (KeyChecker.ppa(CellValues, StringTable.GetString(164381)))
            {
                CurrentText = StringTable.GetString(164308);
                textSizeMeasure = fV.ebf(CurrentText, NormalFont);
                fV.ebc(TextBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
                lineH += SizeReader.sje(ref textSizeMeasure);
                if (seviceFeeTotal > 0)
                {
                    CurrentText = StringTable.GetString(164287);
                    textSizeMeasure = fV.ebf(CurrentText, NormalFont);
                    fV.ebc(AccentBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                    fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                    fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
                    lineH += SizeReader.sje(ref textSizeMeasure);
                    CurrentText = NumberParser2.FormatFloat(seviceFeeTotal, StringTable.GetString(164384));
                    textSizeMeasure = fV.ebf(CurrentText, NormalFont);
                    fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                    fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
                    lineH = lineH + SizeReader.sje(ref textSizeMeasure) + 9;
                }

                var kp = lop.Keys.GetEnumerator();
                try
                {
                    while (kp.MoveNext())
                    {
                        var key = kp.Current;
                        // Each named total adds a label cell with a fixed suffix and a value cell,
                        // and its amount is added to lastTaxTotal.
                        CurrentText = StringAppender.ovq(key, StringTable.GetString(164255));
                        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
                        fV.ebc(AccentBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
                        lineH += SizeReader.sje(ref textSizeMeasure);
                        lastTaxTotal += DictionaryGetter.qdn(lop, key);
                        CurrentText = NumberParser2.FormatFloat(DictionaryGetter.qdn(lop, key), StringTable.GetString(164384));
                        textSizeMeasure = fV.ebf(CurrentText, NormalFont);
                        fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                        fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
                        lineH = lineH + SizeReader.sje(ref textSizeMeasure) + 9;
                    }
                }
                finally
                {
                    kp.Dispose();
                }

                CurrentText = StringTable.GetString(164231);
                textSizeMeasure = fV.ebf(CurrentText, NormalFont);
                fV.ebc(AccentBrush, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
                lineH += SizeReader.sje(ref textSizeMeasure);

                // The grand total adds the named totals, the fee and the parsed stored group
                // total. For example, 1.5 and 2.5 with a fee of 3 and a stored "10" give 17.
                CurrentText = NumberParser2.FormatFloat(lastTaxTotal + seviceFeeTotal +
                    NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(CellValues, StringTable.GetString(164381)))),
                    StringTable.GetString(164384));
                textSizeMeasure = fV.ebf(CurrentText, NormalFont);
                fV.ebd(LinePen, lineH, YPosition, SizeReader.sje(ref textSizeMeasure), SizeHelper.qmh(ref textSizeMeasure));
                fV.ebe(CurrentText, NormalFont, BrushProvider.qmb(), lineH, YPosition, centerFormat);
                lineH = lineH + SizeReader.sje(ref textSizeMeasure) + 9;

                // The extra row step happens only when the totals row was drawn; the next step
                // happens always.
                YPosition += topMargin;
            }
        }
        YPosition += topMargin;
        // EndY keeps the Y position below everything this page drew.
        EndY = YPosition;
    }

    /// <summary>
    /// Forwards to RenderPage, passing the same event arguments on.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    internal bool IsComplete { get => IsFinished; set => IsFinished = value; }
    internal float Position => YPosition;
    // MainForm picks the row set of PrintPage with this before each pass of the two sections.
    internal bool UseFirstPart { get => ShowTotals; set => ShowTotals = value; }
    /// <summary>
    /// Returns the PageRecords dictionary itself, so entries a caller adds there are what the
    /// replay pass prints.
    /// </summary>
    internal Dictionary<int, Hashtable> SourceData => PageRecords;
}
