/*
 * Prints a report page by page from a PrintDocument handler, keeping its position in fields
 * between calls. On the first call it collects the sorted distinct names from
 * Context.ScenarioResults and builds the Columns list from three fixed entries plus one entry per
 * distinct group value in the loaded orders. In live mode each call works on the name at
 * NameIndex: when HeaderIndex is 0 it calls BuildReport, then DrawRow draws the header block,
 * RenderPage runs when no further page was requested, and a copy of CurrentGroup is saved in
 * PageGroups under the page number. In stored mode (Context.UseStoredPages) the same drawing is
 * repeated from those saved copies. When the last page is done, NameIndex and PageNumber go back
 * to 0 and IsFinished is set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Collections.Specialized;

/// <summary>
/// PrintDocument üzerinde baskı işlemi yapılan sınıftır
/// </summary>
internal sealed partial class ConfigEntryProcessor
{
    /// <summary>
    /// The constructor leaves these fonts null, so they must be assigned before PrintPage runs.
    /// HeaderFont is used for every measurement and cell text.
    /// </summary>
    internal Font HeaderFont;
    internal Font BodyFont;
    internal Font FooterFont;
    /// <summary>
    /// Distinct names taken from Context.ScenarioResults and sorted with ColumnSorter. NameIndex
    /// walks this list one name at a time.
    /// </summary>
    List<string> ColumnNames;
    /// <summary>
    /// Holds per-page header values under string-table keys. DrawRow fills it on the first draw and
    /// reads it back when pages are replayed.
    /// </summary>
    internal Hashtable CurrentGroup;
    Hashtable CurrentRow;
    Hashtable RowCache;
    Hashtable LookupTable;
    ArrayList Columns;
    internal ArrayList PendingRows;
    ArrayList GroupNames;
    /// <summary>
    /// Keyed by distinct group values from the loaded orders, in the order they were first seen. It
    /// is cleared before each name's BuildReport in live mode.
    /// </summary>
    OrderedDictionary GroupTotals;
    SortedDictionary<string, SortedDictionary<string, Hashtable>> GroupIndex;
    /// <summary>
    /// Page number to a copy of CurrentGroup taken after that page was drawn. Stored mode replays
    /// pages from these copies.
    /// </summary>
    internal Dictionary<int, Hashtable> PageGroups;
    int SectionIndex;
    /// <summary>
    /// Chooses the header text in DrawRow: 1 shows CurrentValue alone, and a value above 1 picks
    /// GroupNames[ConfigMode - 2].
    /// </summary>
    internal int ConfigMode;
    float CurrentValue;
    /// <summary>
    /// When this is still below Columns.Count, columns remain for the current name and another page
    /// is requested.
    /// </summary>
    int HeaderIndex;
    int LastHeaderIndex;
    internal bool IsFinished;
    string PreviousName;
    string PreviousValue;
    string CurrentText;
    string CurrentName;
    float LabelWidth;
    internal float YPosition;
    float TopMargin;
    float LeftOffset;
    float RightOffset;
    float HeaderWidth;
    float FooterWidth;
    float RowTop;
    float LastY;
    float PreviousY;
    internal int NameIndex;
    internal int ColumnCount;
    internal int PageNumber;
    bool ShowHeader;
    internal Pen BorderPen;
    internal Pen LinePen;
    internal Pen HighlightPen;
    internal Color BackColor;
    internal ReportModel Context;
    internal RecordLoader QueryRunner;
    SolidBrush TextBrush;
    SolidBrush AlternateBrush;

    /// <summary>
    /// Varsayılan Yapıcı - Collection nesnelerini başlatır
    /// </summary>
    internal ConfigEntryProcessor()
    {
        ColumnNames = new List<string>();
        CurrentGroup = new Hashtable();
        CurrentRow = new Hashtable();
        RowCache = new Hashtable();
        LookupTable = new Hashtable();
        Columns = new ArrayList();
        PendingRows = new ArrayList();
        GroupNames = new ArrayList();
        GroupTotals = new OrderedDictionary();
        GroupIndex = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        PageGroups = new Dictionary<int, Hashtable>();
        PreviousName = "";
        PreviousValue = "";
        ColumnCount = 8;
        ShowHeader = true;
        BackColor = Color.Black;
        TextBrush = new SolidBrush(Color.Black);
        AlternateBrush = new SolidBrush(Color.FromArgb(211, 211, 211));
    }

    /// <summary>
    /// PrintDocument ile baskı işlemi yapılan sınıftır
    /// </summary>
    /// <param name="e"></param>
    internal void PrintPage(ref PrintPageEventArgs e)
    {
        SizeF _szSize;
        ArrayList _arOrders = new ArrayList();
        ArrayList _arEntries;

        // Graphics belongs to the page being printed, so these widths are measured again on every
        // call.
        _szSize = e.Graphics.MeasureString(StringTable.GetString(168987), HeaderFont);
        LeftOffset = _szSize.Width;
        _szSize = e.Graphics.MeasureString(StringTable.GetString(168970), HeaderFont);
        RightOffset = _szSize.Width;
        _szSize = e.Graphics.MeasureString(StringTable.GetString(168981), HeaderFont);
        HeaderWidth = _szSize.Width;
        _szSize = e.Graphics.MeasureString(StringTable.GetString(168997), HeaderFont);
        FooterWidth = _szSize.Width;
        YPosition = e.MarginBounds.Top;

        // Filled only while empty, so later pages reuse the same list. Contains keeps each name
        // once.
        if (ColumnNames.Count == 0)
        {
            foreach (string _skName in Context.ScenarioResults)
            {
                if (!ColumnNames.Contains(_skName))
                    ColumnNames.Add(_skName);
            }
            ColumnNames.Sort(new ColumnSorter());
        }
        if (Columns.Count == 0)
        {
            GroupTotals.Clear();
            // Order rows that lack the grouping key are skipped. If loading fails, GroupTotals
            // stays empty and only the three fixed columns remain.
            if (QueryRunner.LoadOrders(ref _arOrders, "", "", false))
            {
                for (int i = 0; i < _arOrders.Count; i++)
                {
                    CurrentRow = (Hashtable)_arOrders[i];
                    if (CurrentRow.ContainsKey(StringTable.GetString(168965)))
                    {
                        if (!GroupTotals.Contains(Convert.ToString(CurrentRow[StringTable.GetString(168965)])))
                        {
                            GroupTotals.Add(Convert.ToString(CurrentRow[StringTable.GetString(168965)]), StringTable.GetString(175098));
                        }
                    }
                }
            }
            Columns.Clear();
            Columns.Add(StringTable.GetString(175047));
            Columns.Add(StringTable.GetString(175087));
            Columns.Add(StringTable.GetString(175072));
            _arEntries = new ArrayList();
            // Each key's slot is the rrz result plus 12. Overflow throws because of checked.
            // InsertColumn can leave empty slots, and the loop below drops them.
            foreach (string _skKey in GroupTotals.Keys)
            {
                CultureTags.InsertColumn(ref _arEntries, checked(SelfInstanceHolder405.rrz(Context.ColumnOrder, _skKey) + 12), _skKey, Context);
            }
            for (int i = 0; i < _arEntries.Count; i++)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(_arEntries[i])))
                    Columns.Add(_arEntries[i]);
            }
        }
        // The counters throw OverflowException instead of wrapping.
        checked
        {
            PageNumber++;
            Context.PageCounter++;
        }
        if (!Context.UseStoredPages)
        {
            // Every path through the body ends in break, so at most one name is handled per page.
            while (NameIndex < ColumnNames.Count)
            {
                CurrentName = Convert.ToString(ColumnNames[NameIndex]);
                // A HeaderIndex of 0 means a name is starting. If BuildReport already asked for
                // another page, this page ends without DrawRow.
                if (HeaderIndex == 0)
                {
                    GroupTotals.Clear();
                    SectionIndex = 0;
                    BuildReport(CurrentName);
                    if (e.HasMorePages)
                        break;
                }
                DrawRow(e);
                ShowHeader = true;
                if (!e.HasMorePages)
                    RenderPage(e);
                // The snapshot lets stored mode draw this page's header exactly as it was printed
                // here.
                PageGroups[PageNumber] = (Hashtable)CurrentGroup.Clone();
                if (HeaderIndex < Columns.Count)
                {
                    LastHeaderIndex = HeaderIndex;
                    e.HasMorePages = true;
                    break;
                }
                LastHeaderIndex = 0;
                HeaderIndex = 0;
                // The name moves on only when PendingRows holds one entry or ConfigMode - 1
                // entries. For example, ConfigMode 3 with 2 pending rows advances. In every other
                // case the same name is printed again starting from HeaderIndex 0.
                if (PendingRows.Count == 1 || PendingRows.Count == checked(ConfigMode - 1))
                {
                    NameIndex = checked(NameIndex + 1);
                    ConfigMode = 0;
                    PendingRows.Clear();
                }
                e.HasMorePages = true;
                break;
            }
            // While names remain the call just returns. With an empty ColumnNames the first call
            // already reaches the reset below.
            if (NameIndex != ColumnNames.Count)
                return;
            NameIndex = 0;
            PageNumber = 0;
            IsFinished = true;
            return;
        }
        // Stored mode replays the pages saved in PageGroups, and page 1 clears IsFinished.
        if (PageNumber == 1)
            IsFinished = false;
        // Only pages captured earlier are drawn. For example, with 3 saved pages, PageNumber 3
        // passes because 2 < 3, and the check below then ends the run.
        if (checked(PageNumber - 1) < PageGroups.Count)
        {
            if (HeaderIndex == 0)
                CurrentGroup = PageGroups[PageNumber];
            DrawRow(e);
            ShowHeader = true;
            if (!e.HasMorePages)
                RenderPage(e);
            if (HeaderIndex < Columns.Count)
            {
                LastHeaderIndex = HeaderIndex;
                e.HasMorePages = true;
            }
            else
            {
                LastHeaderIndex = 0;
                HeaderIndex = 0;
                if (PageNumber != PageGroups.Count)
                    e.HasMorePages = true;
            }
        }
        if (PageNumber != PageGroups.Count)
            return;
        NameIndex = 0;
        PageNumber = 0;
        IsFinished = true;
    }

    /// <summary>
    /// Satır başlığını ve değerlerini çizer
    /// </summary>
    private void DrawRow(PrintPageEventArgs e)
    {
        // The shared writer is pointed at this page's Graphics before any drawing goes through it.
        PrintContext.muj.eaq = e.Graphics;
        GraphicsWriter _grWriter = PrintContext.muj;
        Margins marMargins = e.PageSettings.Margins;
        float _sgX = marMargins.Left;
        float _sgLeft = marMargins.Left;
        StringFormat _stFormat = new StringFormat();
        _stFormat.Alignment = StringAlignment.Center;
        LabelWidth = marMargins.Left;
        PreviousY = YPosition;
        // The height of this text sets the row height, which is added twice at the end.
        CurrentText = StringTable.GetString(174415);
        SizeF _szSize = _grWriter.ebf(CurrentText, HeaderFont);
        RowTop = _szSize.Height;
        float _sgRowHeight = _szSize.Height;
        // The title is drawn first, and the Y position it returns is where the row starts.
        YPosition = Context.TitlePrinter.gqc(StringTable.GetString(174577), e, HeaderFont, BodyFont, TextBrush, AlternateBrush, BorderPen, YPosition, PageNumber, false);
        _stFormat.Alignment = StringAlignment.Near;
        _sgX = _sgLeft;

        // On a live first draw the name is stored in the group. Otherwise it is read back, so a
        // replayed page shows the name captured when it was first printed.
        if (!Context.UseStoredPages && !CurrentGroup.ContainsKey(StringTable.GetString(188722)))
        {
            CurrentGroup.Add(StringTable.GetString(188722), CurrentName);
        }
        else
        {
            CurrentName = Convert.ToString(CurrentGroup[StringTable.GetString(188722)]);
        }

        ArrayList _arRecords = new ArrayList();
        string _skDescription = "";
        // Single quotes in the name are doubled so they stay inside the quoted literal. A null
        // name is treated as empty.
        string _skFilter = string.Concat(StringTable.GetString(195901), (CurrentName ?? "").Replace("'", "''"), StringTable.GetString(134192));
        // Only the first record's field is used. The description stays empty when the query fails
        // or finds nothing.
        if (QueryRunner.FillRecordMaps(ref _arRecords, StringTable.GetString(134190), StringTable.GetString(134178), _skFilter, false) && _arRecords.Count > 0)
        {
            Hashtable _htRecord = (Hashtable)_arRecords[0];
            _skDescription = Convert.ToString(_htRecord[StringTable.GetString(134147)]);
        }

        // Label cells are filled with AlternateBrush and bordered, while value cells are only
        // bordered. Each cell is as wide as its measured text, and _sgX moves right past it.
        CurrentText = StringTable.GetString(132087);
        _szSize = _grWriter.ebf(CurrentText, HeaderFont);
        _grWriter.ebc(AlternateBrush, _sgX, YPosition, _szSize.Width, _szSize.Height);
        _grWriter.ebd(BorderPen, _sgX, YPosition, _szSize.Width, _szSize.Height);
        _grWriter.ebe(CurrentText, HeaderFont, Brushes.Black, _sgX, YPosition, _stFormat);
        _sgX += _szSize.Width;

        CurrentText = string.Concat(CurrentName, StringTable.GetString(132070), _skDescription);
        _szSize = _grWriter.ebf(CurrentText, HeaderFont);
        _grWriter.ebd(BorderPen, _sgX, YPosition, _szSize.Width, _szSize.Height);
        _grWriter.ebe(CurrentText, HeaderFont, Brushes.Black, _sgX, YPosition, _stFormat);
        // A 10-unit gap separates the name cell from the next label.
        _sgX = _sgX + _szSize.Width + 10f;

        CurrentText = StringTable.GetString(132064);
        _szSize = _grWriter.ebf(CurrentText, HeaderFont);
        _grWriter.ebc(AlternateBrush, _sgX, YPosition, _szSize.Width, _szSize.Height);
        _grWriter.ebd(BorderPen, _sgX, YPosition, _szSize.Width, _szSize.Height);
        _grWriter.ebe(CurrentText, HeaderFont, Brushes.Black, _sgX, YPosition, _stFormat);
        _sgX += _szSize.Width;

        CurrentText = "";
        // In live mode the text is built once and cached in the group. A ConfigMode of 0, or a
        // GroupNames list that is too short, leaves it empty. PreviousName and PreviousValue
        // record the values that were used.
        if (!Context.UseStoredPages && !CurrentGroup.ContainsKey(StringTable.GetString(132058)))
        {
            if (ConfigMode == 1)
            {
                CurrentText = string.Concat(CurrentText, StringTable.GetString(132054), NumberParser2.FormatFloat(CurrentValue, StringTable.GetString(132047)));
                PreviousValue = NumberParser2.FormatFloat(CurrentValue, StringTable.GetString(132047));
                PreviousName = "";
            }
            else if (ConfigMode > 1 && GroupNames.Count > checked(ConfigMode - 2))
            {
                string _skGroupName = Convert.ToString(GroupNames[checked(ConfigMode - 2)]);
                CurrentText = string.Concat(new string[]
                {
                    CurrentText,
                    _skGroupName,
                    StringTable.GetString(132044),
                    CultureTags.GetGroupLabel(Context, _skGroupName),
                    StringTable.GetString(132033),
                    NumberParser2.FormatFloat(CurrentValue, StringTable.GetString(132047))
                });
                PreviousName = _skGroupName;
                PreviousValue = NumberParser2.FormatFloat(CurrentValue, StringTable.GetString(132047));
            }
            CurrentGroup.Add(StringTable.GetString(132058), CurrentText);
        }
        else
        {
            CurrentText = Convert.ToString(CurrentGroup[StringTable.GetString(132058)]);
        }

        _szSize = _grWriter.ebf(CurrentText, HeaderFont);
        _grWriter.ebd(BorderPen, _sgX, YPosition, _szSize.Width, _szSize.Height);
        _grWriter.ebe(CurrentText, HeaderFont, Brushes.Black, _sgX, YPosition, _stFormat);
        // Adding the row height twice leaves a blank row below the header. LastY keeps that
        // position.
        YPosition += _sgRowHeight;
        YPosition += _sgRowHeight;
        LastY = YPosition;
    }

    /// <summary>
    /// Forwards by ref, so PrintPage's changes to e, such as HasMorePages, reach the caller.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    internal bool IsComplete => IsFinished;
    internal float Position => YPosition;
}
