using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter12
{
    /// <summary>
    /// The three fonts are not set in the constructor. RenderPage measures labels with NormalFont,
    /// and the header and table drawing use NormalFont, BoldFont and SmallFont, so all three must
    /// be assigned before the first page is printed.
    /// </summary>
    internal Font NormalFont;
    internal Font BoldFont;
    internal Font SmallFont;

    /// <summary>
    /// Item codes are read once from Lookup.FillRecordMaps, one per returned record. ItemIndex
    /// walks this list, and a live run ends when ItemIndex reaches Count.
    /// </summary>
    private List<string> _itemCodes;
    /// <summary>
    /// Names of the groups begun in the current pass. A pass can only complete when this Count
    /// equals the number of groups.
    /// </summary>
    private List<string> _startedGroups;
    /// <summary>
    /// Groups whose entries have all been printed in the current pass. RenderPage skips them.
    /// </summary>
    private List<string> _finishedGroups;
    /// <summary>
    /// Entries of the group in progress that are already printed. It is cleared whenever a group
    /// finishes, so its Count can be compared with the current group's entry count to detect the
    /// end of that group.
    /// </summary>
    private List<string> _printedEntries;
    /// <summary>
    /// Distinct trimmed category values, loaded once. CalculateEntry works out one set of bucket
    /// values per category and adds them together.
    /// </summary>
    private List<string> _categories;

    /// <summary>
    /// Maps a group name to an OrderedDictionary whose keys are entry names. Insertion order fixes
    /// the order in which groups and their entries are printed, with at most one entry per page in
    /// live mode.
    /// </summary>
    private OrderedDictionary _groups;
    /// <summary>
    /// Values for the page being drawn. CalculateEntry clears it, DrawHeader and DrawTable add to
    /// it, and a copy goes into PageMap so that the page can later be redrawn from these values
    /// alone.
    /// </summary>
    private Hashtable _pageData;
    private Hashtable _record;
    private Hashtable _detailRecord;
    private Hashtable _spareTable;
    /// <summary>
    /// Column keys of the table. The two fixed columns always come first and the rest are sorted.
    /// Each key gives one table column unless it is blank.
    /// </summary>
    private ArrayList _columns;
    private ArrayList _pendingRows;
    private ArrayList _budgetRows;

    /// <summary>
    /// Entry codes met while calculating the current item. The set is cleared before each item's
    /// walk through the groups.
    /// </summary>
    private SortedDictionary<string, string> _presentKeys;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> _nestedRows;
    /// <summary>
    /// Copies of _pageData keyed by RowIndex. Keys start at 1 and have no gaps, because a key is
    /// added only right after RowIndex is incremented and is never replaced. Stored-page mode
    /// replays the copies in key order.
    /// </summary>
    internal Dictionary<int, Hashtable> PageMap;

    /// <summary>
    /// Number of item records, primary and secondary, read by the last CalculateEntry.
    /// </summary>
    private int _totalCount;
    /// <summary>
    /// Read from Lookup only while the value is zero, so a stored value of zero is read again on
    /// every page.
    /// </summary>
    private int _settingValue;
    private float _offset;
    /// <summary>
    /// The value is 0 during the first pass, which prints totals over all items. Each completed
    /// pass adds 1. RenderPage and CalculateEntry choose between overall and per-item figures by
    /// testing it for zero.
    /// </summary>
    private int _passIndex;
    private string _currentEntry;
    private string _currentGroup;
    private bool _needsHeader;
    /// <summary>
    /// Set when the last group of a pass has finished. It is cleared once RenderPage has reset the
    /// progress lists for the next pass.
    /// </summary>
    private bool _passComplete;
    /// <summary>
    /// Set to true when a run has printed its last page. IsComplete exposes it.
    /// </summary>
    internal bool IsLastPage;
    /// <summary>
    /// A copy of Model.UseStoredPages, taken at the start of each page.
    /// </summary>
    private bool _useStoredData;
    private string _selectedItem;
    private string _totalText;
    private string _text;
    private string _currentItem;
    private float _leftMargin;
    /// <summary>
    /// Vertical drawing position on the page. Each drawing step moves it down, and it restarts from
    /// the page bounds at the start of every RenderPage call.
    /// </summary>
    internal float CursorY;
    private float _rowHeight;
    private float _labelWidth1;
    private float _labelWidth2;
    private float _labelWidth3;
    private float _labelWidth4;
    private float _headerHeight;
    private float _sectionEndY;
    private float _sectionStartY;
    /// <summary>
    /// Position in _itemCodes. It is kept across RenderPage calls so that printing resumes at the
    /// same item.
    /// </summary>
    internal int ItemIndex;
    internal int PageSize;
    /// <summary>
    /// Counts the pages of counted groups in live mode and the replayed pages in stored mode. It is
    /// reset to 0 when a run ends.
    /// </summary>
    internal int RowIndex;
    /// <summary>
    /// Set once an entry has been started on this page. RenderPage then ends the page and returns.
    /// </summary>
    private bool _pageBreak;
    internal Pen BorderPen;
    internal Pen GridPen;
    internal Pen HighlightPen;
    internal Color BackgroundColor;
    internal ReportModel Model;
    internal RecordLoader Lookup;
    private SolidBrush _headerBrush;
    private SolidBrush _shadeBrush;

    /// <summary>
    /// Creates empty collections and the default flags. Fonts, pens, Model and Lookup are not set
    /// here, and they must be assigned before RenderPage runs because it uses them on every page.
    /// </summary>
    internal ReportPrinter12()
    {
        _itemCodes = new List<string>();
        _startedGroups = new List<string>();
        _finishedGroups = new List<string>();
        _printedEntries = new List<string>();
        _categories = new List<string>();
        _groups = new OrderedDictionary();
        _pageData = new Hashtable();
        _record = new Hashtable();
        _detailRecord = new Hashtable();
        _spareTable = new Hashtable();
        _columns = new ArrayList();
        _pendingRows = new ArrayList();
        _budgetRows = new ArrayList();
        _presentKeys = new SortedDictionary<string, string>();
        _nestedRows = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        PageMap = new Dictionary<int, Hashtable>();
        _currentEntry = "";
        _currentGroup = "";
        _needsHeader = true;
        _selectedItem = "";
        _totalText = "";
        PageSize = 8;
        _pageBreak = true;
        BackgroundColor = SelfInstanceHolder471.rxb();
        _headerBrush = new SolidBrush(SelfInstanceHolder486.ryf());
        // The shade brush has equal red, green and blue parts, so it paints a grey.
        _shadeBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Draws one page per call and keeps its progress in fields, so each call resumes where the
    /// last one stopped. Reference data is loaded on the first call. In live mode it calculates and
    /// draws at most one entry per page, walking entries within groups, groups within passes and
    /// passes over items. In stored mode it redraws the next copy from PageMap. IsLastPage is set
    /// when the run is over.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs b)
    {
        ArrayList records = new ArrayList();
        SizeF size;

        // The four label widths are measured again on every page, using this page's Graphics and
        // NormalFont.
        size = b.Graphics.MeasureString(StringTable.GetString(230221), NormalFont);
        _labelWidth1 = size.Width;
        size = b.Graphics.MeasureString(StringTable.GetString(230240), NormalFont);
        _labelWidth2 = size.Width;
        size = b.Graphics.MeasureString(StringTable.GetString(230297), NormalFont);
        _labelWidth3 = size.Width;
        size = b.Graphics.MeasureString(StringTable.GetString(230328), NormalFont);
        _labelWidth4 = size.Width;

        Rectangle bounds = MarginCalculator.sub(b);
        // CursorY starts from the height that HeightCalculator.sni derives from the margin bounds.
        CursorY = HeightCalculator.sni(ref bounds);

        // Item codes are loaded only while the list is empty. If the lookup fails, a message is
        // shown, PageEndMarker.sud is called and the page ends with nothing else drawn. The next
        // call tries again because the list is still empty.
        if (_itemCodes.Count == 0)
        {
            if (Lookup.FillRecordMaps(ref records, StringTable.GetString(230191), StringTable.GetString(230170), "", false))
            {
                for (int i = 0; i < records.Count; i++)
                {
                    _record = (Hashtable)records[i];
                    _itemCodes.Add(ObjectToString.ovo(_record[StringTable.GetString(230134)]));
                }
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(230116), StringTable.GetString(230090), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(b, true);
                return;
            }
        }

        // Categories are loaded once in the same way. Only records holding the checked key
        // contribute, and each trimmed value is added once, so a category repeated across records
        // appears only once.
        if (_categories.Count == 0)
        {
            if (Lookup.LoadItems(ref records, "", ""))
            {
                for (int i = 0; i < records.Count; i++)
                {
                    _record = (Hashtable)records[i];
                    if (_record.ContainsKey(StringTable.GetString(230084)))
                    {
                        string category = ObjectToString.ovo(StringTrimmer.pmy(ObjectToString.ovo(_record[StringTable.GetString(230043)])));
                        if (!_categories.Contains(category))
                        {
                            _categories.Add(category);
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(230116), StringTable.GetString(230090), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                PageEndMarker.sud(b, true);
                return;
            }
        }

        if (_settingValue == 0)
        {
            Lookup.ReadIntSetting(ref _settingValue, StringTable.GetString(230191), "");
        }

        // When Model.UseStoredPages is set, pages are drawn from PageMap instead of being recalculated.
        // DrawHeader and DrawTable read their values from _pageData in that mode.
        _useStoredData = Model.UseStoredPages;

        // Groups are built once per printer instance. If no group has any entry, the run ends at
        // once: progress is reset and IsLastPage is set without drawing anything.
        if (_groups.Count == 0)
        {
            BuildGroups();
        }

        if (_groups.Count == 0)
        {
            ItemIndex = 0;
            RowIndex = 0;
            IsLastPage = true;
            _startedGroups.Clear();
            _printedEntries.Clear();
            _finishedGroups.Clear();
            _pendingRows.Clear();
            _needsHeader = false;
            _passComplete = false;
            _passIndex = 0;
            return;
        }

        if (!_useStoredData)
        {
            // Each iteration handles the item at ItemIndex. The loop normally exits through the
            // page break after one entry is drawn. It continues within the same call only when no
            // entry was drawn, as when a pass completes.
            while (ItemIndex < _itemCodes.Count)
            {
                _currentItem = _itemCodes[ItemIndex];
                _presentKeys.Clear();
                _totalCount = 0;
                _pageBreak = false;

                // Groups are visited in insertion order. The first group with an unprinted entry
                // gets one entry drawn, and then the page ends.
                foreach (string groupName in _groups.Keys)
                {
                    _currentGroup = groupName;
                    if (_finishedGroups.Contains(groupName))
                    {
                        continue;
                    }

                    OrderedDictionary entries = (OrderedDictionary)_groups[groupName];
                    // A started group is done when its printed list matches its entry count.
                    // Example with group A (2 entries) and group B (1 entry): pages 1 and 2 draw
                    // A's entries. On page 3, A is found done and finished, and B's entry is
                    // drawn. On the next call B is done with both groups started, so the pass
                    // completes.
                    if (_startedGroups.Contains(groupName) && entries.Count == _printedEntries.Count)
                    {
                        // Every group must have been started, so this fires only when the last
                        // group finishes.
                        if (_startedGroups.Count == _groups.Count && _passIndex - 1 <= _itemCodes.Count)
                        {
                            _passIndex++;
                            _passComplete = true;
                        }
                        _printedEntries.Clear();
                        _finishedGroups.Add(groupName);
                        continue;
                    }

                    if (!_startedGroups.Contains(groupName))
                    {
                        _startedGroups.Add(groupName);
                    }

                    // Entries already printed are skipped. The first unprinted entry is calculated
                    // and drawn, and the loop then breaks, so each page holds one entry.
                    foreach (string entry in entries.Keys)
                    {
                        if (_printedEntries.Contains(entry))
                        {
                            continue;
                        }

                        _currentEntry = entry;
                        _printedEntries.Add(entry);
                        // CalculateEntry clears _pageData, so it must run before DrawHeader and
                        // DrawTable. Their Add calls would otherwise fail on keys left over from
                        // an earlier page.
                        CalculateEntry(_currentItem);
                        _needsHeader = false;
                        DrawHeader(b);
                        _pageBreak = true;
                        // If PageHasMore.suh reports true after the header, the table and the
                        // counting steps are skipped for this entry.
                        if (PageHasMore.suh(b))
                        {
                            break;
                        }

                        DrawTable(b);

                        // Only groups that differ from all three named groups advance RowIndex and
                        // Model.PageCounter and are saved for reprinting.
                        bool countedGroup = StringComparer2.pho(_currentGroup, StringTable.GetString(230024))
                            && StringComparer2.pho(_currentGroup, StringTable.GetString(230015))
                            && StringComparer2.pho(_currentGroup, StringTable.GetString(230003));
                        if (countedGroup)
                        {
                            RowIndex++;
                            Model.PageCounter++;
                        }

                        // A RowIndex already present in PageMap keeps its first copy.
                        // Hashtable.Clone is shallow, so the copy shares the objects held as
                        // values. Clearing or re-adding keys in _pageData afterwards does not
                        // touch the copy.
                        if (countedGroup && !PageMap.ContainsKey(RowIndex))
                        {
                            PageMap[RowIndex] = (Hashtable)_pageData.Clone();
                        }
                        break;
                    }

                    // Once an entry has been drawn, the page is ended and the group loop stops.
                    if (_pageBreak)
                    {
                        PageAdvancer.sul(b, true);
                        break;
                    }
                }

                // After the first pass, if there is more than one item, the groups are printed
                // again for the same ItemIndex instead of moving on. This time the figures are per
                // item, because _passIndex is 1. With a single item, the else branch advances
                // ItemIndex to 1 and the run ends after the overall pass. Example with three
                // items: pass 0 is overall, then passes 1, 2 and 3 cover items 0, 1 and 2.
                if (_passIndex == 1 && _itemCodes.Count > 1 && _passComplete)
                {
                    _pendingRows.Clear();
                    _needsHeader = true;
                    _passComplete = false;
                    _printedEntries.Clear();
                    _startedGroups.Clear();
                    _finishedGroups.Clear();
                    PageAdvancer.sul(b, true);
                }
                else if (_passComplete)
                {
                    // Later passes move to the next item and clear the progress lists, so that
                    // item starts again at the first group.
                    ItemIndex++;
                    _pendingRows.Clear();
                    _needsHeader = true;
                    _passComplete = false;
                    _printedEntries.Clear();
                    _startedGroups.Clear();
                    _finishedGroups.Clear();
                }

                if (_pageBreak)
                {
                    PageAdvancer.sul(b, true);
                    break;
                }
            }

            // Items remain, so state is kept and the next call resumes from here.
            if (ItemIndex != _itemCodes.Count)
            {
                return;
            }

            // The run is over, so progress is reset for another run. _groups, _itemCodes,
            // _categories and PageMap are kept, so a later run reuses them and PageMap keeps its
            // first copies.
            ItemIndex = 0;
            RowIndex = 0;
            IsLastPage = true;
            _startedGroups.Clear();
            _printedEntries.Clear();
            _finishedGroups.Clear();
            _pendingRows.Clear();
            _needsHeader = false;
            _passComplete = false;
            _passIndex = 0;
            return;
        }

        // 保存済みページの再印刷
        RowIndex++;
        // RowIndex is incremented before the lookup, so stored keys are read starting from 1, the
        // same way live mode stored them. Example with three copies: calls one and two draw keys 1
        // and 2 and call PageAdvancer.sul. Call three draws key 3 and, because 3 is not below 3,
        // ends the run.
        Model.PageCounter++;
        if (RowIndex == 1)
        {
            IsLastPage = false;
        }

        // The condition is the same as RowIndex <= PageMap.Count. Because keys run from 1 to
        // Count, the indexer finds the key.
        if (RowIndex - 1 < PageMap.Count)
        {
            // Loading a clone keeps the stored copy unchanged if _pageData is altered later.
            _pageData = (Hashtable)PageMap[RowIndex].Clone();
            DrawHeader(b);
            _pageBreak = true;
            if (!PageHasMore.suh(b))
            {
                DrawTable(b);
            }
            if (RowIndex < PageMap.Count)
            {
                PageAdvancer.sul(b, true);
            }
        }

        // With nothing stored, one header is drawn with a blank value under that key. The run then
        // ends on this page, since RowIndex 1 is not below 0.
        if (PageMap.Count == 0)
        {
            _pageData[StringTable.GetString(229978)] = "";
            DrawHeader(b);
        }

        if (RowIndex < PageMap.Count)
        {
            return;
        }

        ItemIndex = 0;
        RowIndex = 0;
        IsLastPage = true;
    }

    /// <summary>
    /// Draws the group title, a bordered total line and a labelled entry line, leaving CursorY two
    /// lines below. In live mode it records the group, the total text and the entry in _pageData.
    /// In stored mode it reads the same keys back, so a replayed page shows the values of the page
    /// it copies.
    /// </summary>
    private void DrawHeader(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        float left = MarginMath.sur(margins);
        StringFormat format = new StringFormat();
        _leftMargin = MarginMath.sur(margins);
        _sectionStartY = CursorY;

        // In live mode, CalculateEntry has just cleared _pageData, so the group is added here. The
        // else branch restores _currentGroup from the stored page.
        if (!Model.UseStoredPages && !_pageData.ContainsKey(StringTable.GetString(230440)))
        {
            _pageData.Add(StringTable.GetString(230440), _currentGroup);
        }
        else
        {
            _currentGroup = ObjectToString.ovo(_pageData[StringTable.GetString(230440)]);
        }

        _text = StringTable.GetString(230429);
        SizeF size = writer.ebf(_text, NormalFont);
        // The height of this sample text sets the line step for the rest of the header, whatever
        // the heights of the texts actually drawn.
        _headerHeight = size.Height;
        float lineHeight = size.Height;
        // Model.TitlePrinter.gqc draws the title for the current group and returns the new
        // vertical position.
        CursorY = Model.TitlePrinter.gqc(StringTable.GetString(230407) + _currentGroup + StringTable.GetString(236512), b, NormalFont, BoldFont, _headerBrush, _shadeBrush, BorderPen, CursorY, RowIndex, false);
        format.Alignment = StringAlignment.Near;
        float x = left;

        if (!_useStoredData)
        {
            float total = 0f;
            // On pass 0 the header shows the overall total from Model.dnv and no item. Later
            // passes sum the current item's value over all categories in Model.GroupPresets.
            if (_passIndex == 0)
            {
                total = Model.dnv;
                _text = StringTable.GetString(236509) + NumberParser2.FormatFloat(total, StringTable.GetString(236503));
                _totalText = SelfInstanceHolder082.qsz(ref total);
                _selectedItem = "";
            }
            else
            {
                // Example: tables A {x: 2} and B {x: 3} give a total of 5 for item x. Categories
                // without the item add nothing.
                foreach (string key in Model.GroupPresets.Keys)
                {
                    Hashtable values = (Hashtable)Model.GroupPresets[key];
                    if (values.ContainsKey(_currentItem))
                    {
                        total += NumberParser2.ParseFloat(ObjectToString.ovo(values[_currentItem]));
                    }
                }

                _text = string.Concat(new string[]
                {
                    _currentItem,
                    StringTable.GetString(236500),
                    CultureTags.GetGroupLabel(Model, _currentItem),
                    StringTable.GetString(236472),
                    NumberParser2.FormatFloat(total, StringTable.GetString(236503))
                });
                _totalText = SelfInstanceHolder082.qsz(ref total);
                _selectedItem = _currentItem;
            }
            // Add would throw for an existing key. That cannot happen here, because in live mode
            // CalculateEntry cleared _pageData for this entry.
            _pageData.Add(StringTable.GetString(236468), _text);
        }
        else
        {
            _text = ObjectToString.ovo(_pageData[StringTable.GetString(236468)]);
        }

        size = writer.ebf(_text, NormalFont);
        // This line gets only a border, sized to the measured text. The entry line below also gets
        // a filled label cell.
        writer.ebd(BorderPen, x, CursorY, size.Width, size.Height);
        writer.ebe(_text, NormalFont, BrushProvider.qmb(), x, CursorY, format);
        CursorY += lineHeight;

        x = left;
        _text = StringTable.GetString(236448);
        size = writer.ebf(_text, NormalFont);
        writer.ebc(_headerBrush, x, CursorY, size.Width, size.Height);
        writer.ebd(BorderPen, x, CursorY, size.Width, size.Height);
        writer.ebe(_text, NormalFont, BrushProvider.qmb(), x, CursorY, format);
        x += size.Width;

        // The same record-or-restore rule as for the group applies, so on a replayed page
        // _currentEntry is the stored one.
        if (!Model.UseStoredPages && !_pageData.ContainsKey(StringTable.GetString(236034)))
        {
            _pageData.Add(StringTable.GetString(236034), _currentEntry);
        }
        else
        {
            _currentEntry = ObjectToString.ovo(_pageData[StringTable.GetString(236034)]);
        }

        // The entry is shown after passing through PathResolver.MapExtensionToMime, not as its raw
        // value.
        _text = PathResolver.MapExtensionToMime(_currentEntry);
        size = writer.ebf(_text, NormalFont);
        writer.ebd(BorderPen, x, CursorY, size.Width, size.Height);
        writer.ebe(_text, NormalFont, BrushProvider.qmb(), x, CursorY, format);
        // Two line steps leave one blank line. _sectionEndY keeps the position where the table
        // will begin.
        CursorY += lineHeight;
        CursorY += lineHeight;
        _sectionEndY = CursorY;
    }

    /// <summary>
    /// Draws the bucket table below the header: a row of column captions, two row labels, then one
    /// row per bucket in ascending key order. Cell sizes come from the width of one measured label
    /// in SmallFont. Columns whose key is blank after trimming are skipped in both the caption row
    /// and the body, so the two stay aligned.
    /// </summary>
    private void DrawTable(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        float x = MarginMath.sur(margins);
        StringFormat center = new StringFormat();
        StringFormat far = new StringFormat();
        StringFormat near = new StringFormat();
        center.Alignment = StringAlignment.Center;
        far.Alignment = StringAlignment.Far;
        near.Alignment = StringAlignment.Near;

        string[] rowLabels = new string[]
        {
            StringTable.GetString(234183),
            StringTable.GetString(248833)
        };
        string[] rangeLabels = new string[]
        {
            StringTable.GetString(246733),
            StringTable.GetString(246727),
            StringTable.GetString(246720),
            StringTable.GetString(246713),
            StringTable.GetString(246706),
            StringTable.GetString(246646),
            StringTable.GetString(246640),
            StringTable.GetString(246626),
            StringTable.GetString(252100)
        };

        _text = StringTable.GetString(246762);
        SizeF size = writer.ebf(_text, SmallFont);
        float labelWidth = size.Width;
        _rowHeight = size.Height;
        // Data cells are a fixed fraction of the label width. The label cell is the label width
        // plus part of a data cell. The caption row starts to the right of the label cell.
        float cellWidth = labelWidth / ConstantProvider.ohe(156);
        float labelCellWidth = labelWidth + cellWidth / ConstantProvider.ohe(157);
        x = x + labelCellWidth;

        if (!Model.UseStoredPages)
        {
            // Live mode stores a copy of the columns with the page. Stored mode restores the
            // page's columns from a clone. Cloning matters because CalculateEntry clears _columns,
            // which would otherwise empty the stored list.
            _pageData.Add(StringTable.GetString(252094), _columns.Clone());
        }
        else
        {
            _columns = (ArrayList)((ArrayList)_pageData[StringTable.GetString(252094)]).Clone();
        }

        for (int col = 0; col < _columns.Count; col++)
        {
            if (!StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(_columns[col])), ""))
            {
                writer.ebc(_headerBrush, x, CursorY, cellWidth, _rowHeight);
                writer.ebd(BorderPen, x, CursorY, cellWidth, _rowHeight);
                // Column captions go through CultureTags.MapCategoryName and are drawn in
                // BoldFont.
                writer.ebe(CultureTags.MapCategoryName(ObjectToString.ovo(_columns[col])), BoldFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), CursorY, center);
                x += cellWidth;
            }
        }

        // CursorY is not advanced after the caption row. The first row label therefore sits on the
        // caption line, left of the captions, and the second sits on the next line.
        for (int row = 0; row < rowLabels.Length; row++)
        {
            x = MarginMath.sur(margins);
            _text = rowLabels[row];
            writer.ebc(_headerBrush, x, CursorY, labelCellWidth, _rowHeight);
            writer.ebd(BorderPen, x, CursorY, labelCellWidth, _rowHeight);
            writer.ebe(_text, SmallFont, BrushProvider.qmb(), x, CursorY, near);
            CursorY += _rowHeight;
        }

        // The bucket table is a SortedDictionary, so rows come out in ascending key order. It is
        // cast without a check: a missing key yields null, and the loop then throws.
        SortedDictionary<int, Hashtable> sums = (SortedDictionary<int, Hashtable>)_pageData[StringTable.GetString(251987)];
        foreach (int bucket in sums.Keys)
        {
            x = MarginMath.sur(margins);
            _text = bucket.ToString();
            // Before the row for bucket ohc(330), which is also the first size-limit bucket in
            // CalculateEntry, a caption line is drawn right of the label column, and CursorY moves
            // down one row.
            if (bucket == ConstantProvider.ohc(330))
            {
                x = x + labelCellWidth;
                writer.ebe(StringTable.GetString(251978), SmallFont, BrushProvider.qmb(), x, CursorY, near);
                CursorY += _rowHeight;
                x = MarginMath.sur(margins);
            }

            // Rows with keys above ohc(331) are shaded and labelled from rangeLabels at index
            // bucket minus ohc(172). Other rows show the bucket number. The index must fall
            // between 0 and 8, covering the nine labels, or the array lookup throws
            // IndexOutOfRangeException.
            if (bucket > ConstantProvider.ohc(331))
            {
                _text = rangeLabels[bucket - ConstantProvider.ohc(172)];
                writer.ebc(_shadeBrush, x, CursorY, labelCellWidth, _rowHeight);
            }
            writer.ebd(BorderPen, x, CursorY, labelCellWidth, _rowHeight);
            writer.ebe(_text, SmallFont, BrushProvider.qmb(), x, CursorY, near);
            x = x + labelCellWidth;

            Hashtable values = sums[bucket];
            // Every bucket row walks the same column list, so a key missing from this bucket's
            // table gives an empty cell.
            for (int col = 0; col < _columns.Count; col++)
            {
                if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(_columns[col])), ""))
                {
                    continue;
                }

                _text = "";
                string column = ObjectToString.ovo(_columns[col]);
                if (values.ContainsKey(column))
                {
                    _text = ObjectToString.ovo(values[column]);
                    // Five listed values are shown as empty cells instead of their text.
                    if (StringEquality.pmg(_text, StringTable.GetString(252071))
                        || StringEquality.pmg(_text, StringTable.GetString(252066))
                        || StringEquality.pmg(_text, StringTable.GetString(252034))
                        || StringEquality.pmg(_text, StringTable.GetString(252032))
                        || StringEquality.pmg(_text, StringTable.GetString(252002)))
                    {
                        _text = "";
                    }
                }

                if (bucket > ConstantProvider.ohc(331))
                {
                    writer.ebc(_shadeBrush, x, CursorY, cellWidth, _rowHeight);
                }
                writer.ebd(BorderPen, x, CursorY, cellWidth, _rowHeight);
                // Values are drawn with far alignment from the cell's right edge, and the shading
                // matches the row's label cell.
                writer.ebe(_text, SmallFont, BrushProvider.qmb(), x + cellWidth, CursorY, far);
                x += cellWidth;
            }
            CursorY += _rowHeight;
        }
    }

    /// <summary>
    /// Computes the bucket table for the current entry and item. For each category, it reads the
    /// item records with their history and lines. It keeps lines of the current entry that pass the
    /// size limit, classifies each by state and size, and adds the line's computed value into
    /// bucket tables under its column key. Each category's buckets are averaged, scaled by the
    /// category total and summed, and the sums are then turned into ratios in _pageData.
    /// </summary>
    private void CalculateEntry(string item)
    {
        ArrayList itemRecords = new ArrayList();
        ArrayList history = new ArrayList();
        ArrayList lines;
        ArrayList row;
        Hashtable table;
        Hashtable weighted;
        Hashtable order;
        SortedDictionary<int, Hashtable> buckets;
        SortedDictionary<int, Hashtable> weightedBuckets;
        SortedDictionary<int, Hashtable> totals = new SortedDictionary<int, Hashtable>();
        SortedDictionary<int, Hashtable> weightedTotals = new SortedDictionary<int, Hashtable>();
        SortedDictionary<int, Hashtable> results = new SortedDictionary<int, Hashtable>();
        Dictionary<string, double> breakdown = new Dictionary<string, double>();
        string filter;
        string code;
        string kind = "";
        string statusCode = "";
        string columnKey = "";
        string unitCode;
        string lineCode;
        string entryCode;
        string sizeText;
        string state;
        string flags;
        string status;
        string label;
        string mode;
        int primaryCount = 0;
        int secondaryCount = 0;
        int totalPrimary = 0;
        int totalSecondary = 0;
        double baseValue = 0.0;
        double size;
        double factor;
        double multiplier;
        double minimum;
        double result;
        double adjusted;
        double ratio;
        float grandTotal = 0f;
        float rate = 0f;
        StatusResolver resolver = new StatusResolver();
        ScenarioCalculator calculator = new ScenarioCalculator();

        buckets = CreateBuckets();
        weightedBuckets = CreateBuckets();
        // Columns restart with the two fixed keys so that these keep the first two places. Other
        // keys are added as lines are met.
        _columns.Clear();
        _columns.Add(StringTable.GetString(253285));
        _columns.Add(StringTable.GetString(253268));
        // Clearing _pageData here makes room for the Add calls that DrawHeader and DrawTable make
        // for this entry.
        _pageData.Clear();
        _offset = 0f;

        if (_passIndex == 0)
        {
            _budgetRows.Clear();
        }

        // grandTotal is the divisor for the lower buckets at the end. Pass 0 takes Model.dnv.
        // Later passes sum the item's value over every GroupPresets table, so tables A {x: 2} and
        // B {x: 3, y: 5} give 5 for item x.
        if (_passIndex == 0)
        {
            grandTotal = Model.dnv;
        }
        else
        {
            foreach (string key in Model.GroupPresets.Keys)
            {
                table = (Hashtable)Model.GroupPresets[key];
                if (table.ContainsKey(item))
                {
                    grandTotal += NumberParser2.ParseFloat(ObjectToString.ovo(table[item]));
                }
            }
        }

        // On pass 0, categoryTotal is the sum of every value in the category's table. On later
        // passes it is only the item's value. With table B above, that is 8 on pass 0 and 3 for
        // item x. A category missing from GroupPresets gets 0, which scales its finite values to
        // zero.
        for (int c = 0; c < _categories.Count; c++)
        {
            string category = _categories[c];
            float categoryTotal = 0f;

            if (Model.GroupPresets.ContainsKey(category))
            {
                table = (Hashtable)Model.GroupPresets[category];
                if (_passIndex == 0)
                {
                    foreach (string key in table.Keys)
                    {
                        categoryTotal += NumberParser2.ParseFloat(ObjectToString.ovo(table[key]));
                    }
                }
                else if (table.ContainsKey(item))
                {
                    categoryTotal += NumberParser2.ParseFloat(ObjectToString.ovo(table[item]));
                }
            }

            filter = StringTable.GetString(253261) + category + StringTable.GetString(253252);
            // If LoadItems fails, the category adds no lines, but the fold below still runs over
            // its empty buckets.
            if (Lookup.LoadItems(ref itemRecords, filter, ""))
            {
                // The two counts are per category and serve as the divisors in the fold below. The
                // running totals cover all categories and end up in _totalCount.
                primaryCount = 0;
                secondaryCount = 0;
                for (int i = 0; i < itemRecords.Count; i++)
                {
                    _record = (Hashtable)itemRecords[i];
                    code = ObjectToString.ovo(_record[StringTable.GetString(253246)]);
                    // kind and statusCode are declared outside the loop, so a record missing
                    // either key reuses the value from the previous record.
                    if (_record.ContainsKey(StringTable.GetString(253234)))
                    {
                        kind = InputValidator.opf(ObjectToString.ovo(_record[StringTable.GetString(253234)]));
                    }
                    if (_record.ContainsKey(StringTable.GetString(253229)))
                    {
                        statusCode = ObjectToString.ovo(_record[StringTable.GetString(253229)]);
                    }

                    if (StringEquality.pmg(kind, StringTable.GetString(253224)))
                    {
                        primaryCount++;
                        totalPrimary++;
                    }
                    else
                    {
                        secondaryCount++;
                        totalSecondary++;
                    }

                    unitCode = ObjectToString.ovo(_record[StringTable.GetString(253211)]);

                    // LoadOrders also receives this code-based filter when fetching generated
                    // lines.
                    filter = StringTable.GetString(253139) + code + StringTable.GetString(253252);
                    // The first history row gives baseValue and, when Model.UseFixedRates is set, the rate.
                    // Without a history row, the values from the previous record are kept.
                    if (Lookup.LoadHistory(ref history, filter) && history.Count > 0)
                    {
                        _detailRecord = (Hashtable)history[0];
                        if (_detailRecord.ContainsKey(StringTable.GetString(253090)))
                        {
                            baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(_detailRecord[StringTable.GetString(253090)]));
                        }
                        if (_detailRecord.ContainsKey(StringTable.GetString(253069)) && Model.UseFixedRates)
                        {
                            rate = NumberParser2.ParseFloat(ObjectToString.ovo(_detailRecord[StringTable.GetString(253069)])) * ConstantProvider.ohe(108);
                        }
                    }

                    // Records of kind 253046 take their lines from LoadOrders when Model.dos is
                    // set. Otherwise only primary records with entries in Model.ItemLines are processed.
                    bool generated = StringEquality.pmg(kind, StringTable.GetString(253046)) && Model.dos;
                    if ((!Model.ItemLines.ContainsKey(code) || !StringEquality.pmg(kind, StringTable.GetString(253224))) && !generated)
                    {
                        continue;
                    }

                    if (generated)
                    {
                        // Generated lines become rows holding the fields that the loop below reads
                        // by position: line code at 0, entry code at 2, size at 3, state at 4, and
                        // a fixed value last. The layout 1 and 2 branch reads that last value as
                        // the minimum.
                        lines = new ArrayList();
                        Lookup.LoadOrders(ref lines, filter, "", false);
                    }
                    else
                    {
                        // The list is cloned so the loop does not work on the list held in
                        // Model.ItemLines.
                        lines = (ArrayList)((ArrayList)Model.ItemLines[code]).Clone();
                    }

                    for (int j = 0; j < lines.Count; j++)
                    {
                        if (generated)
                        {
                            Hashtable line = (Hashtable)lines[j];
                            row = new ArrayList();
                            row.Add(ObjectToString.ovo(line[StringTable.GetString(253044)]));
                            row.Add(ObjectToString.ovo(line[StringTable.GetString(253090)]));
                            row.Add(ObjectToString.ovo(line[StringTable.GetString(253211)]));
                            row.Add(ObjectToString.ovo(line[StringTable.GetString(253201)]));
                            row.Add(ObjectToString.ovo(line[StringTable.GetString(253206)]));
                            row.Add(StringTable.GetString(253006));
                        }
                        else
                        {
                            row = (ArrayList)lines[j];
                        }

                        // Rows with fewer than five fields are skipped, because the loop reads up
                        // to index 4.
                        if (row.Count <= 4)
                        {
                            continue;
                        }

                        lineCode = ObjectToString.ovo(row[0]);
                        entryCode = ObjectToString.ovo(row[2]);
                        state = ObjectToString.ovo(row[4]);
                        sizeText = ObjectToString.ovo(row[3]);

                        // Generated lines with an empty state get the first of the states that
                        // count as active below.
                        if (StringEquality.pmg(state, "") && generated)
                        {
                            state = StringTable.GetString(253004);
                        }

                        // Only lines for the entry being printed are kept.
                        if (StringComparer2.pho(entryCode, _currentEntry))
                        {
                            continue;
                        }

                        // valueColumn names the order field that supplies the column key, chosen
                        // by the current group. Other groups leave it empty. columnKey is not
                        // reset per line, so in that case it keeps the value from the previous
                        // line.
                        string valueColumn = "";
                        if (StringEquality.pmg(_currentGroup, StringTable.GetString(252980)) || StringEquality.pmg(_currentGroup, StringTable.GetString(252971)))
                        {
                            valueColumn = StringTable.GetString(252938);
                        }
                        else if (StringEquality.pmg(_currentGroup, StringTable.GetString(257992)))
                        {
                            valueColumn = StringTable.GetString(257972);
                        }
                        else if (StringEquality.pmg(_currentGroup, StringTable.GetString(257942)) || StringEquality.pmg(_currentGroup, StringTable.GetString(257935)))
                        {
                            valueColumn = StringTable.GetString(257925);
                        }
                        else if (StringEquality.pmg(_currentGroup, StringTable.GetString(257919)))
                        {
                            valueColumn = StringTable.GetString(257904);
                        }

                        // Lines below the size limit for their entry are left out. Limits come
                        // from Model.AlternateThresholds when the unit setting and Model.ReportMode match, and from
                        // Model.Thresholds otherwise. Entries with no limit are always kept.
                        if (StringEquality.pmg(ConfigReader.qhb(Model.Settings, unitCode), StringTable.GetString(257898))
                            && StringEquality.pmg(Model.ReportMode, StringTable.GetString(257896)))
                        {
                            if (Model.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(entryCode)))
                            {
                                Hashtable limits = (Hashtable)Model.AlternateThresholds[CultureTags.NormalizeCulture(entryCode)];
                                string limit = ObjectToString.ovo(limits[StringTable.GetString(257893)]);
                                if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(limit))
                                {
                                    continue;
                                }
                            }
                        }
                        else if (Model.Thresholds.ContainsKey(CultureTags.NormalizeCulture(entryCode)))
                        {
                            Hashtable limits = (Hashtable)Model.Thresholds[CultureTags.NormalizeCulture(entryCode)];
                            string limit = ObjectToString.ovo(limits[StringTable.GetString(257893)]);
                            if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(limit))
                            {
                                continue;
                            }
                        }

                        // lineKey joins the item code and the line code. It is the key looked up
                        // in Model.MappedKeys, Model.PrimaryKeys and Model.SecondaryKeys.
                        string lineKey = code + StringTable.GetString(253163) + lineCode;
                        // For lines listed in Model.MappedKeys, the state is reduced to one of two
                        // values. The three confirmed states and 262042 become 262042, and
                        // anything else becomes 198820.
                        if (Model.MappedKeys.ContainsKey(lineKey))
                        {
                            if (StringEquality.pmg(state, StringTable.GetString(257878))
                                || StringEquality.pmg(state, StringTable.GetString(257864))
                                || StringEquality.pmg(state, StringTable.GetString(257818))
                                || StringEquality.pmg(state, StringTable.GetString(262042)))
                            {
                                state = StringTable.GetString(262042);
                            }
                            else
                            {
                                state = StringTable.GetString(198820);
                            }
                        }

                        // mode takes the second value only for the three confirmed states. The
                        // check runs after mapping, so a mapped line now in state 262042 keeps the
                        // default.
                        mode = StringTable.GetString(198674);
                        if (StringEquality.pmg(state, StringTable.GetString(257878))
                            || StringEquality.pmg(state, StringTable.GetString(257864))
                            || StringEquality.pmg(state, StringTable.GetString(257818)))
                        {
                            mode = StringTable.GetString(200676);
                        }

                        flags = "";
                        status = "";
                        label = "";
                        filter = FormatJoiner.phc(StringTable.GetString(200623), code, StringTable.GetString(200608), lineCode);
                        // Only the first matching order is read. If none is found, flags, status
                        // and label stay empty and columnKey keeps its previous value.
                        if (Lookup.LoadOrders(ref history, filter, "", false))
                        {
                            order = (Hashtable)history[0];
                            // When a group field is chosen, its trimmed value becomes the column
                            // key, so lines are split into columns by that order field.
                            if (StringComparer2.pho(valueColumn, ""))
                            {
                                columnKey = StringTrimmer.pmy(ObjectToString.ovo(order[valueColumn]));
                            }

                            // For the second group of each pair that shares a field, a non-blank
                            // field is replaced by the fixed string that also joins lineKey, so
                            // all such lines share one column.
                            if (StringEquality.pmg(valueColumn, StringTable.GetString(252938))
                                && StringEquality.pmg(_currentGroup, StringTable.GetString(252971))
                                && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(252938)])), ""))
                            {
                                columnKey = StringTable.GetString(253163);
                            }

                            if (StringEquality.pmg(valueColumn, StringTable.GetString(257925))
                                && StringEquality.pmg(_currentGroup, StringTable.GetString(257935))
                                && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(257925)])), ""))
                            {
                                columnKey = StringTable.GetString(253163);
                            }

                            bool firstEmpty = StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(252938)])), "");
                            bool secondEmpty = StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(257972)])), "");
                            bool thirdEmpty = StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(257925)])), "");
                            bool fourthEmpty = StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(257904)])), "");

                            // A blank key falls back to the second fixed column. With Model.dnz
                            // set and the fourth field chosen, only the fourth field must be
                            // blank. Otherwise, with Model.dnz set, all four fields must be blank,
                            // and without it the first three. A key still blank after this is
                            // stored but never drawn.
                            if (StringEquality.pmg(columnKey, ""))
                            {
                                if (Model.dnz)
                                {
                                    if (StringEquality.pmg(valueColumn, StringTable.GetString(257904)))
                                    {
                                        if (fourthEmpty)
                                        {
                                            columnKey = StringTable.GetString(253268);
                                        }
                                    }
                                    else if (firstEmpty && secondEmpty && thirdEmpty && fourthEmpty)
                                    {
                                        columnKey = StringTable.GetString(253268);
                                    }
                                }
                                else if (firstEmpty && secondEmpty && thirdEmpty)
                                {
                                    columnKey = StringTable.GetString(253268);
                                }
                            }

                            // flags gets one marker for each non-blank field, appended in the
                            // order fourth, third, second, first.
                            if (!fourthEmpty)
                            {
                                flags = flags + StringTable.GetString(200497);
                            }
                            if (!thirdEmpty)
                            {
                                flags = flags + StringTable.GetString(200479);
                            }
                            if (!secondEmpty)
                            {
                                flags = flags + StringTable.GetString(200408);
                            }
                            if (!firstEmpty)
                            {
                                flags = flags + StringTable.GetString(200386);
                            }

                            // The label feeds the status lookup, and both go into the layout
                            // calculation below.
                            label = CultureTags.GetCategoryLabel(entryCode, state, statusCode, Model.Culture);
                            status = resolver.ResolveStatus(order, statusCode, Model, label);
                        }

                        // Each key is added once, and the final sort orders the keys.
                        if (!_columns.Contains(columnKey))
                        {
                            _columns.Add(columnKey);
                        }
                        if (!_presentKeys.ContainsKey(entryCode))
                        {
                            _presentKeys.Add(entryCode, StringTable.GetString(253004));
                        }

                        // factor defaults to ohf(1) and is replaced only in the layout 1 and 2
                        // branch. Model.dos overrides the multiplier from CultureTags.GetFactor
                        // with ohf(1).
                        factor = ConstantProvider.ohf(1);
                        size = NumberParser2.ParseDouble(sizeText);
                        multiplier = CultureTags.GetFactor(entryCode, category, state, Model);
                        if (Model.dos)
                        {
                            multiplier = ConstantProvider.ohf(1);
                        }

                        // Layouts 1 and 2 take adjusted, result and factor from the breakdown
                        // returned by calculator.BuildPrimaryBreakdown. The first two are scaled
                        // by the multiplier. A positive rate then replaces result with ohe(108)
                        // divided by the rate, times factor.
                        if (Model.LayoutType == 1 || Model.LayoutType == 2)
                        {
                            bool firstPass = false;
                            if (_passIndex == 0)
                            {
                                firstPass = true;
                            }
                            minimum = NumberParser2.ParseDouble(ObjectToString.ovo(row[row.Count - 1]));
                            breakdown.Clear();
                            breakdown = calculator.BuildPrimaryBreakdown(Model, firstPass, minimum, baseValue, multiplier, entryCode, category, status, item, unitCode, flags, label, mode, sizeText, state, rate);
                            adjusted = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(200252)) * multiplier;
                            result = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(200229)) * multiplier;
                            factor = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(200187));
                            if (rate > 0f)
                            {
                                result = ConstantProvider.ohe(108) / rate * factor;
                            }
                        }
                        else
                        {
                            // In other layouts, result is baseValue times ohf(127), divided by the
                            // size squared, times factor and multiplier. With baseValue 10, size
                            // 2, factor 1 and multiplier 1, that is ohf(127) times 10 over 4. A
                            // size of zero makes a double division by zero, which raises no
                            // exception.
                            adjusted = baseValue * multiplier;
                            result = baseValue * ConstantProvider.ohf(127) / (size * size) * factor * multiplier;
                            if (rate > 0f)
                            {
                                result = ConstantProvider.ohe(108) / rate;
                                adjusted = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (rate / ConstantProvider.ohe(108)) * factor;
                            }
                        }

                        // A line listed in Model.SecondaryKeys counts as active whatever its state. A line
                        // listed in Model.PrimaryKeys counts as confirmed in the same way. These sets are
                        // also used when the groups are built.
                        bool active = StringEquality.pmg(state, StringTable.GetString(253004))
                            || StringEquality.pmg(state, StringTable.GetString(200086))
                            || StringEquality.pmg(state, StringTable.GetString(200081))
                            || StringEquality.pmg(state, StringTable.GetString(200077))
                            || Model.SecondaryKeys.Contains(lineKey);
                        bool confirmed = StringEquality.pmg(state, StringTable.GetString(257878))
                            || StringEquality.pmg(state, StringTable.GetString(257864))
                            || StringEquality.pmg(state, StringTable.GetString(257818))
                            || Model.PrimaryKeys.Contains(lineKey);

                        // Each bucket key used here must exist in the table from CreateBuckets,
                        // because the SortedDictionary indexer throws KeyNotFoundException for a
                        // missing key. The size bucket comes from CultureTags.GetBucketIndex.
                        table = buckets[CultureTags.GetBucketIndex(sizeText)];
                        if (active)
                        {
                            AddValue(ref table, columnKey, result);
                        }

                        // Bucket ohc(172) collects every active line whatever its size. Bucket
                        // ohc(332) collects the confirmed lines.
                        table = buckets[ConstantProvider.ohc(172)];
                        if (active)
                        {
                            AddValue(ref table, columnKey, result);
                        }

                        table = buckets[ConstantProvider.ohc(332)];
                        if (confirmed)
                        {
                            AddValue(ref table, columnKey, result);
                        }

                        // This row takes lines in state 262042 that are not listed in Model.PrimaryKeys.
                        // Lines listed there are counted in the confirmed row above instead.
                        table = buckets[ConstantProvider.ohc(333)];
                        if (StringEquality.pmg(state, StringTable.GetString(262042)) && !Model.PrimaryKeys.Contains(lineKey))
                        {
                            AddValue(ref table, columnKey, result);
                        }

                        // State 198820 is the value given to mapped lines that are not confirmed.
                        // This row counts those lines together with any line already in that
                        // state.
                        table = buckets[ConstantProvider.ohc(334)];
                        if (StringEquality.pmg(state, StringTable.GetString(198820)))
                        {
                            AddValue(ref table, columnKey, result);
                        }

                        // The five size-limit buckets take active lines above each limit, adding
                        // result to the plain table and adjusted to the weighted table. A line
                        // above several limits is added to each of them. Only these buckets
                        // receive weighted values.
                        table = buckets[ConstantProvider.ohc(330)];
                        weighted = weightedBuckets[ConstantProvider.ohc(330)];
                        if (size > ConstantProvider.ohf(206) && active)
                        {
                            AddValue(ref table, columnKey, result);
                            AddValue(ref weighted, columnKey, adjusted);
                        }

                        table = buckets[ConstantProvider.ohc(335)];
                        weighted = weightedBuckets[ConstantProvider.ohc(335)];
                        if (size > ConstantProvider.ohf(207) && active)
                        {
                            AddValue(ref table, columnKey, result);
                            AddValue(ref weighted, columnKey, adjusted);
                        }

                        table = buckets[ConstantProvider.ohc(336)];
                        weighted = weightedBuckets[ConstantProvider.ohc(336)];
                        if (size > ConstantProvider.ohf(193) && active)
                        {
                            AddValue(ref table, columnKey, result);
                            AddValue(ref weighted, columnKey, adjusted);
                        }

                        table = buckets[ConstantProvider.ohc(337)];
                        weighted = weightedBuckets[ConstantProvider.ohc(337)];
                        if (size > ConstantProvider.ohf(208) && active)
                        {
                            AddValue(ref table, columnKey, result);
                            AddValue(ref weighted, columnKey, adjusted);
                        }

                        table = buckets[ConstantProvider.ohc(338)];
                        weighted = weightedBuckets[ConstantProvider.ohc(338)];
                        if (size > ConstantProvider.ohf(209) && active)
                        {
                            AddValue(ref table, columnKey, result);
                            AddValue(ref weighted, columnKey, adjusted);
                        }
                    }
                }
            }

            // Each category's buckets are folded into the running totals. Every value is divided
            // by a record count and then scaled by categoryTotal, so 6 with primaryCount 3 and
            // categoryTotal 10 gives 20. With Model.dos, the divisor is primaryCount plus
            // secondaryCount.
            foreach (int bucket in buckets.Keys)
            {
                Hashtable values = buckets[bucket];
                Hashtable weightedValues = weightedBuckets[bucket];
                if (!totals.ContainsKey(bucket))
                {
                    totals[bucket] = new Hashtable();
                }
                if (!weightedTotals.ContainsKey(bucket))
                {
                    weightedTotals[bucket] = new Hashtable();
                }
                Hashtable bucketTotals = totals[bucket];
                Hashtable bucketWeightedTotals = weightedTotals[bucket];

                foreach (string key in values.Keys)
                {
                    if (bucket > ConstantProvider.ohc(334))
                    {
                        if (Model.dos)
                        {
                            ratio = NumberParser2.ParseDouble(ObjectToString.ovo(weightedValues[key])) / (primaryCount + secondaryCount);
                        }
                        else
                        {
                            ratio = NumberParser2.ParseDouble(ObjectToString.ovo(weightedValues[key])) / primaryCount;
                        }
                        ratio *= categoryTotal;
                        // A zero count divides without raising an exception. Ratios for which
                        // InfinityChecker.pur returns true are left out of the totals.
                        if (!InfinityChecker.pur(ratio))
                        {
                            AddTotal(ref bucketWeightedTotals, key, ratio);
                        }
                    }

                    if (Model.dos)
                    {
                        ratio = NumberParser2.ParseDouble(ObjectToString.ovo(values[key])) / (primaryCount + secondaryCount);
                    }
                    else
                    {
                        ratio = NumberParser2.ParseDouble(ObjectToString.ovo(values[key])) / primaryCount;
                    }
                    ratio *= categoryTotal;
                    if (!InfinityChecker.pur(ratio))
                    {
                        AddTotal(ref bucketTotals, key, ratio);
                    }
                }
            }

            // Fresh tables are created for the next category so its values are not mixed with this
            // one.
            buckets.Clear();
            weightedBuckets.Clear();
            buckets = CreateBuckets();
            weightedBuckets = CreateBuckets();
        }

        _needsHeader = false;
        table = new Hashtable();
        // Totals become the final ratios per bucket. Buckets above ohc(334) give ohf(204) times
        // MathFunctions.oxo of the weighted value over ohf(77) times the plain value. The rest are
        // divided by grandTotal, so 20 over 40 gives 0.5 before formatting.
        foreach (int bucket in totals.Keys)
        {
            Hashtable values = totals[bucket];
            Hashtable weightedValues = weightedTotals[bucket];
            table.Clear();
            foreach (string key in values.Keys)
            {
                ratio = NumberParser2.ParseDouble(ObjectToString.ovo(values[key]));
                if (bucket > ConstantProvider.ohc(334))
                {
                    ratio = ConstantProvider.ohf(204) * MathFunctions.oxo(NumberParser2.ParseDouble(ObjectToString.ovo(weightedValues[key])) / (ConstantProvider.ohf(77) * NumberParser2.ParseDouble(ObjectToString.ovo(values[key]))));
                }
                else
                {
                    ratio /= grandTotal;
                }
                table.Add(key, NumberParser2.FormatDouble(ratio, StringTable.GetString(199821)));
            }
            // table is reused for every bucket and cleared at the top of each iteration, so each
            // bucket must store its own clone.
            results[bucket] = (Hashtable)table.Clone();
        }

        _pageData.Add(StringTable.GetString(203957), ValueCollector.svt(results));
        _totalCount = totalPrimary + totalSecondary;

        // The fixed columns are removed, the rest are sorted with the default comparer, and the
        // two fixed columns are put back in front. For example, F1, F2, c, a becomes F1, F2, a, c.
        _columns.Remove(StringTable.GetString(253285));
        _columns.Remove(StringTable.GetString(253268));
        _columns.Sort();
        _columns.Insert(0, StringTable.GetString(253268));
        _columns.Insert(0, StringTable.GetString(253285));
    }

    /// <summary>
    /// Adds value under the column key and under the running total key of one bucket table. On an
    /// empty table, key k with 2 gives k 2 and total 2, and then key m with 3 gives m 3 and total
    /// 5. The total key itself and two other listed keys are ignored, so the total is never
    /// credited twice for one call.
    /// </summary>
    private void AddValue(ref Hashtable table, string key, double value)
    {
        double current = 0.0;
        if (StringEquality.pmg(key, StringTable.GetString(219188))
            || StringEquality.pmg(key, StringTable.GetString(221165))
            || StringEquality.pmg(key, StringTable.GetString(221127)))
        {
            return;
        }

        // Values are kept in the form returned by SelfInstanceHolder020.qof and are read back with
        // NumberParser2.ParseDouble on each addition.
        if (table.ContainsKey(key))
        {
            current = NumberParser2.ParseDouble(ObjectToString.ovo(table[key]));
            current += value;
            table[key] = SelfInstanceHolder020.qof(ref current);
        }
        else
        {
            table.Add(key, SelfInstanceHolder020.qof(ref value));
        }

        // 合計列
        if (table.ContainsKey(StringTable.GetString(219188)))
        {
            current = NumberParser2.ParseDouble(ObjectToString.ovo(table[StringTable.GetString(219188)]));
            current += value;
            table[StringTable.GetString(219188)] = SelfInstanceHolder020.qof(ref current);
            return;
        }

        table.Add(StringTable.GetString(219188), SelfInstanceHolder020.qof(ref value));
    }

    /// <summary>
    /// Accumulates value under the given key only. The bucket tables folded with it already hold
    /// the total key from AddValue, so the total column is scaled and summed like any other column.
    /// </summary>
    private void AddTotal(ref Hashtable table, string key, double value)
    {
        double current = 0.0;
        if (table.ContainsKey(key))
        {
            current = NumberParser2.ParseDouble(ObjectToString.ovo(table[key]));
            current += value;
            table[key] = SelfInstanceHolder020.qof(ref current);
            return;
        }

        table.Add(key, SelfInstanceHolder020.qof(ref value));
    }

    /// <summary>
    /// Fills _groups from the orders of every item record. Three groups are created first, plus a
    /// fourth when Model.dnz is set, which fixes their print order. Each kept order adds its name
    /// as an entry, once, to every group whose field in that order is non-blank. Groups that end up
    /// empty are removed.
    /// </summary>
    private void BuildGroups()
    {
        ArrayList records = new ArrayList();
        ArrayList orders = new ArrayList();
        Hashtable order;
        OrderedDictionary group;
        string code;
        string filter;
        string name;

        _groups.Clear();
        _groups.Add(StringTable.GetString(221039), new OrderedDictionary());
        _groups.Add(StringTable.GetString(221052), new OrderedDictionary());
        _groups.Add(StringTable.GetString(221025), new OrderedDictionary());
        if (Model.dnz)
        {
            _groups.Add(StringTable.GetString(222932), new OrderedDictionary());
        }

        // If LoadItems fails, the groups stay empty and are all removed below, so RenderPage ends
        // the run with nothing drawn.
        if (Lookup.LoadItems(ref records, "", ""))
        {
            for (int r = 0; r < records.Count; r++)
            {
                code = ObjectToString.ovo(((Hashtable)records[r])[StringTable.GetString(222822)]);
                filter = StringTable.GetString(222810) + code + StringTable.GetString(222794);
                // Items whose order lookup fails add nothing.
                if (!Lookup.LoadOrders(ref orders, filter, "", false))
                {
                    continue;
                }

                for (int t = 0; t < orders.Count; t++)
                {
                    order = (Hashtable)orders[t];
                    name = ObjectToString.ovo(order[StringTable.GetString(222879)]);
                    // orderKey joins the item code and one order field. It is checked against
                    // Model.PrimaryKeys and Model.SecondaryKeys below.
                    string orderKey = code + StringTable.GetString(222917) + ObjectToString.ovo(order[StringTable.GetString(222906)]);

                    // Orders with status 222919 are kept only if listed in Model.PrimaryKeys. Orders with
                    // status 222888 are kept only if listed in Model.SecondaryKeys.
                    if (StringEquality.pmg(ObjectToString.ovo(order[StringTable.GetString(222924)]), StringTable.GetString(222919))
                        && !Model.PrimaryKeys.Contains(orderKey))
                    {
                        continue;
                    }
                    if (StringEquality.pmg(ObjectToString.ovo(order[StringTable.GetString(222924)]), StringTable.GetString(222888))
                        && !Model.SecondaryKeys.Contains(orderKey))
                    {
                        continue;
                    }

                    // Only the entry names are used later. Every entry stores the same constant
                    // value.
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(222792)])), ""))
                    {
                        if (!_groups.Contains(StringTable.GetString(221039)))
                        {
                            _groups.Add(StringTable.GetString(221039), new OrderedDictionary());
                        }
                        group = (OrderedDictionary)_groups[StringTable.GetString(221039)];
                        if (!group.Contains(name))
                        {
                            group.Add(name, StringTable.GetString(222784));
                        }
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(222780)])), ""))
                    {
                        if (!_groups.Contains(StringTable.GetString(221052)))
                        {
                            _groups.Add(StringTable.GetString(221052), new OrderedDictionary());
                        }
                        group = (OrderedDictionary)_groups[StringTable.GetString(221052)];
                        if (!group.Contains(name))
                        {
                            group.Add(name, StringTable.GetString(222784));
                        }
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(222774)])), ""))
                    {
                        if (!_groups.Contains(StringTable.GetString(221025)))
                        {
                            _groups.Add(StringTable.GetString(221025), new OrderedDictionary());
                        }
                        group = (OrderedDictionary)_groups[StringTable.GetString(221025)];
                        if (!group.Contains(name))
                        {
                            group.Add(name, StringTable.GetString(222784));
                        }
                    }

                    if (Model.dnz && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(order[StringTable.GetString(222768)])), ""))
                    {
                        if (!_groups.Contains(StringTable.GetString(222932)))
                        {
                            _groups.Add(StringTable.GetString(222932), new OrderedDictionary());
                        }
                        group = (OrderedDictionary)_groups[StringTable.GetString(222932)];
                        if (!group.Contains(name))
                        {
                            group.Add(name, StringTable.GetString(222784));
                        }
                    }
                }
            }
        }

        // Removal happens after all orders have been read, so a group stays only if some order
        // filled it. The fourth group is checked only under Model.dnz, the same condition under
        // which it was created.
        if (((OrderedDictionary)_groups[StringTable.GetString(221039)]).Count == 0)
        {
            _groups.Remove(StringTable.GetString(221039));
        }
        if (((OrderedDictionary)_groups[StringTable.GetString(221052)]).Count == 0)
        {
            _groups.Remove(StringTable.GetString(221052));
        }
        if (((OrderedDictionary)_groups[StringTable.GetString(221025)]).Count == 0)
        {
            _groups.Remove(StringTable.GetString(221025));
        }
        if (Model.dnz)
        {
            if (((OrderedDictionary)_groups[StringTable.GetString(222932)]).Count == 0)
            {
                _groups.Remove(StringTable.GetString(222932));
            }
        }
    }

    /// <summary>
    /// Passes the event arguments straight to RenderPage.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    internal bool IsComplete => IsLastPage;
    internal float Position => CursorY;
    /// <summary>
    /// CalculateEntry calls this for both the plain and the weighted bucket tables, and again after
    /// each category.
    /// </summary>
    private SortedDictionary<int, Hashtable> CreateBuckets() => ReportPrinter.BuildBucketTable();
}
