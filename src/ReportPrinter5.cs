/*
 * Prints a grouped statistics report one page per group through the PrintPage callback of
 * System.Drawing.Printing. RenderPage runs once per page. On its first call it loads the distinct
 * group names and the ordered column keys. After that it either computes the current group's data
 * with CollectGroupData and saves a shallow copy in PageRecords, or, when the definition asks for
 * stored pages, replays those saved copies. DrawPageHeader and DrawTable share the pageData table,
 * and in live mode they write to it, so CollectGroupData must run before them on each live page.
 * Accumulate keeps sums and counts as numeric strings per column, plus a running total per row,
 * which CollectGroupData turns into averages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter5
{
    internal Font HeaderFont;
    internal Font SubHeaderFont;
    internal Font CellFont;
    /// <summary>
    /// Distinct group names, loaded and sorted on the first page; CurrentFieldIndex walks through
    /// them, one group per page in live mode.
    /// </summary>
    private List<string> groupNames;
    /// <summary>
    /// Values for the page being drawn. In live mode CollectGroupData clears and refills it and
    /// DrawPageHeader adds to it; in stored mode it points at an entry of PageRecords.
    /// </summary>
    private Hashtable pageData;
    /// <summary>
    /// Scratch reference to the row currently being read, reused by RenderPage and
    /// CollectGroupData.
    /// </summary>
    private Hashtable currentRecord;
    /// <summary>
    /// First history row of the current item, which supplies its base and density values.
    /// </summary>
    private Hashtable historyRecord;
    private Hashtable spareRecord;
    /// <summary>
    /// Table column keys, built once on the first page: ordered names first, then two fixed keys
    /// appended last.
    /// </summary>
    private ArrayList columnKeys;
    /// <summary>
    /// presetValues and presetNames are parallel lists filled in the same loop, so the value at
    /// index i belongs to the name at index i.
    /// </summary>
    private ArrayList presetValues;
    private ArrayList presetNames;
    /// <summary>
    /// Insertion-ordered set of column names; keying by name means each name is kept once, in
    /// first-seen order.
    /// </summary>
    private OrderedDictionary columnMap;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedRecords;
    /// <summary>
    /// Saved page data keyed by the 1-based page index; written in live mode and replayed when
    /// Definition.UseStoredPages is set.
    /// </summary>
    internal Dictionary<int, Hashtable> PageRecords;
    /// <summary>
    /// Number of items loaded for the current group, accepted plus others, shown in the page
    /// header.
    /// </summary>
    private int itemCount;
    /// <summary>
    /// When 0, the next CollectGroupData call sums all preset values; when n &gt; 0, it uses the
    /// single preset at index n-1.
    /// </summary>
    private int presetIndex;
    /// <summary>
    /// Set when a full pass over the groups or the stored pages has finished; cleared again on page
    /// 1 of a stored replay.
    /// </summary>
    internal bool IsLastPage;
    private string cellText;
    private string currentGroup;
    private float leftMargin;
    internal float CurrentY;
    private float rowHeight;
    /// <summary>
    /// These four header widths are measured again at the start of every page.
    /// </summary>
    private float firstColumnWidth;
    private float secondColumnWidth;
    private float thirdColumnWidth;
    private float fourthColumnWidth;
    private float titleHeight;
    private float tableTop;
    private float headerTop;
    /// <summary>
    /// Index into groupNames of the next group to print; reset to 0 after the last group.
    /// </summary>
    internal int CurrentFieldIndex;
    internal int RowsPerPage;
    /// <summary>
    /// 1-based number of the page being printed in this pass; raised at the start of each
    /// RenderPage call and reset to 0 at the end of a pass.
    /// </summary>
    internal int PageIndex;
    private bool pageStarted;
    internal Pen GridPen;
    internal Pen GroupPen;
    internal Pen BorderPen;
    internal Color BackColor;
    internal ReportModel Definition;
    internal RecordLoader DataSource;
    private SolidBrush headerBrush;
    private SolidBrush shadeBrush;

    /// <summary>
    /// Creates the empty collections and the brushes; the shade brush is a grey that uses one
    /// shared value for red, green and blue.
    /// </summary>
    internal ReportPrinter5()
    {
        groupNames = new List<string>();
        pageData = new Hashtable();
        currentRecord = new Hashtable();
        historyRecord = new Hashtable();
        spareRecord = new Hashtable();
        columnKeys = new ArrayList();
        presetValues = new ArrayList();
        presetNames = new ArrayList();
        columnMap = new OrderedDictionary();
        groupedRecords = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        PageRecords = new Dictionary<int, Hashtable>();
        RowsPerPage = 8;
        pageStarted = true;
        BackColor = SelfInstanceHolder471.GetColor();
        headerBrush = new SolidBrush(SelfInstanceHolder486.GetColor());
        int shade = ConstantProvider.GetInt(329);
        shadeBrush = new SolidBrush(Color.FromArgb(shade, shade, shade));
    }

    /// <summary>
    /// Draws one page and sets e.HasMorePages to request the next one; e.Cancel is set when the
    /// group list cannot be loaded.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs e)
    {
        SizeF size;
        ArrayList rows = new ArrayList();
        Rectangle bounds = MarginCalculator.GetBounds(e);

        // The four widths come from measuring fixed header strings in HeaderFont, so they follow
        // the font.
        size = e.Graphics.MeasureString(StringTable.GetString(180703), HeaderFont);
        firstColumnWidth = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(180792), HeaderFont);
        secondColumnWidth = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(178837), HeaderFont);
        thirdColumnWidth = size.Width;
        size = e.Graphics.MeasureString(StringTable.GetString(180787), HeaderFont);
        fourthColumnWidth = size.Width;
        bounds = MarginCalculator.GetBounds(e);
        CurrentY = HeightCalculator.GetTop(ref bounds);

        // Group names are loaded only while the list is still empty; later pages reuse them.
        if (groupNames.Count == 0)
        {
            if (DataSource.LoadItems(ref rows, "", ""))
            {
                for (int index = 0; index < rows.Count; index++)
                {
                    currentRecord = (Hashtable)rows[index];
                    // Rows without the name field are ignored, and a name is added only the first
                    // time it appears.
                    if (currentRecord.Contains(StringTable.GetString(180700)))
                    {
                        string groupName = Convert.ToString(currentRecord[StringTable.GetString(180700)]);
                        if (!groupNames.Contains(groupName))
                        {
                            groupNames.Add(groupName);
                        }
                    }
                }
                // Sorting with ColumnSorter fixes the order in which groups are printed.
                groupNames.Sort(new ColumnSorter());
            }
            else
            {
                // If the items cannot be loaded, a warning is shown and the print job is cancelled
                // before any page counter moves.
                MessageBox.Show(StringTable.GetString(180695), StringTable.GetString(180667), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                return;
            }
        }

        // Column keys are likewise built only once per printer instance.
        if (columnKeys.Count == 0)
        {
            columnMap.Clear();
            if (DataSource.LoadOrders(ref rows, "", "", false))
            {
                for (int index = 0; index < rows.Count; index++)
                {
                    currentRecord = (Hashtable)rows[index];
                    if (currentRecord.Contains(StringTable.GetString(180700)))
                    {
                        string columnName = Convert.ToString(currentRecord[StringTable.GetString(180700)]);
                        if (!columnMap.Contains(columnName))
                        {
                            // The column name is the key, so a repeated name is skipped and
                            // first-seen order is kept.
                            columnMap.Add(columnName, StringTable.GetString(180611));
                        }
                    }
                }
            }
            columnKeys.Clear();
            ArrayList orderedColumns = new ArrayList();
            foreach (string columnName in columnMap.Keys)
            {
                // Each name goes to InsertColumn with its position in Definition.ColumnOrder plus
                // 3; the addition is checked, so an overflow throws.
                CultureTags.InsertColumn(ref orderedColumns, checked(SelfInstanceHolder405.IndexOf(Definition.ColumnOrder, columnName) + 3), columnName, Definition);
            }
            for (int index = 0; index < orderedColumns.Count; index++)
            {
                // Empty or null entries in orderedColumns are dropped, and the rest keep their
                // order.
                if (!string.IsNullOrEmpty(Convert.ToString(orderedColumns[index])))
                {
                    columnKeys.Add(orderedColumns[index]);
                }
            }
            // Two fixed keys always follow the data columns.
            columnKeys.Add(StringTable.GetString(180601));
            columnKeys.Add(StringTable.GetString(180593));
        }

        // The local page number and the definition's running page counter both advance on every
        // call, including calls that draw nothing.
        PageIndex = checked(PageIndex + 1);
        Definition.PageCounter = checked(Definition.PageCounter + 1);

        if (!Definition.UseStoredPages)
        {
            // Live mode handles one group per call. The group's data is collected first so that
            // the header can show its item count, and only then are the header and the table
            // drawn.
            if (CurrentFieldIndex < groupNames.Count)
            {
                currentGroup = groupNames[CurrentFieldIndex];
                columnMap.Clear();
                itemCount = 0;
                CollectGroupData(currentGroup);
                DrawPageHeader(e);
                pageStarted = true;
                if (!e.HasMorePages)
                {
                    // The table is drawn only while HasMorePages is still false at this point.
                    DrawTable(e);
                }
                // A shallow clone is stored because the next CollectGroupData call clears
                // pageData; without it every saved page would share one emptied table.
                PageRecords[PageIndex] = (Hashtable)pageData.Clone();
                CurrentFieldIndex = checked(CurrentFieldIndex + 1);
                // Preset state is reset, so the next group starts again from the sum of all
                // presets.
                presetIndex = 0;
                presetValues.Clear();
                presetNames.Clear();
                e.HasMorePages = true;
            }
            // Before the last group the method returns here. Once CurrentFieldIndex reaches the
            // group count, the counters reset and IsLastPage marks the pass as finished.
            if (CurrentFieldIndex != groupNames.Count)
            {
                return;
            }
            CurrentFieldIndex = 0;
            PageIndex = 0;
            IsLastPage = true;
            return;
        }

        // Stored mode replays PageRecords in order. With three stored pages, calls 1 and 2 draw
        // pages 1 and 2 and request more, call 3 draws page 3 without requesting more, and then
        // the counters reset.
        if (PageIndex == 1)
        {
            IsLastPage = false;
        }
        if (checked(PageIndex - 1) < PageRecords.Count)
        {
            // pageData now refers to the stored table itself, so DrawPageHeader reads the header
            // values back instead of adding them.
            pageData = PageRecords[PageIndex];
            DrawPageHeader(e);
            pageStarted = true;
            if (!e.HasMorePages)
            {
                DrawTable(e);
            }
            // More pages are requested unless this is the last stored page.
            if (PageIndex != PageRecords.Count)
            {
                e.HasMorePages = true;
            }
        }
        // A replay ends when PageIndex equals the number of stored pages.
        if (PageIndex != PageRecords.Count)
        {
            return;
        }
        CurrentFieldIndex = 0;
        PageIndex = 0;
        IsLastPage = true;
    }

    /// <summary>
    /// Draws the report title, then one line of label and value boxes for the group: name with
    /// suffix, description, item count and a final value. In live mode it adds the group name, the
    /// count and the final value to pageData with Add, which throws on a duplicate key, so
    /// CollectGroupData must have cleared pageData first; in stored mode the same values are read
    /// back.
    /// </summary>
    private void DrawPageHeader(PrintPageEventArgs e)
    {
        // The shared writer draws on this page's Graphics, so it has to be reassigned on every
        // page.
        PrintContext.Writer.Graphics = e.Graphics;
        GraphicsWriter writer = PrintContext.Writer;
        Margins margins = e.PageSettings.Margins;
        float x = margins.Left;
        float left = margins.Left;
        SizeF size = default(SizeF);
        float lineHeight = 0f;
        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Center;
        leftMargin = margins.Left;
        headerTop = CurrentY;
        // The height of this measured text becomes lineHeight, the step used after the header row.
        cellText = StringTable.GetString(187260);
        size = writer.Measure(cellText, HeaderFont);
        titleHeight = size.Height;
        lineHeight = size.Height;
        // DrawTitle returns the Y position below the title, which becomes the top of the header
        // row.
        CurrentY = Definition.TitlePrinter.DrawTitle(StringTable.GetString(187226), e, HeaderFont, SubHeaderFont, headerBrush, shadeBrush, GridPen, CurrentY, PageIndex, false);
        format.Alignment = StringAlignment.Near;
        x = left;

        if (!Definition.UseStoredPages)
        {
            pageData.Add(StringTable.GetString(187198), currentGroup);
        }
        else
        {
            currentGroup = Convert.ToString(pageData[StringTable.GetString(187198)]);
        }

        ArrayList headerRows = new ArrayList();
        string description = "";
        string suffix = "";
        // Single quotes in the group name are doubled so the name can sit inside a quoted literal
        // in the filter; a null group adds nothing.
        string filter = StringTable.GetString(187189) + currentGroup?.Replace("'", "''") + StringTable.GetString(187176);
        // Only the first matching row supplies the description; if the call fails or finds
        // nothing, the description stays empty.
        if (DataSource.FillRecordMaps(ref headerRows, StringTable.GetString(187152), StringTable.GetString(187140), filter, false) && headerRows.Count > 0)
        {
            description = Convert.ToString(((Hashtable)headerRows[0])[StringTable.GetString(187130)]);
            suffix = "";
        }

        // Each header cell is sized to its measured text, and x moves right by that width. Label
        // cells are filled and value cells are only outlined, with a fixed gap added after each
        // value.
        cellText = StringTable.GetString(187115);
        size = writer.Measure(cellText, HeaderFont);
        writer.FillBox(headerBrush, x, CurrentY, size.Width, size.Height);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);
        x += size.Width;

        cellText = StringTable.GetString(187105);
        size = writer.Measure(cellText, HeaderFont);
        writer.FillBox(shadeBrush, x, CurrentY, size.Width, size.Height);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);
        x += size.Width;

        cellText = currentGroup + StringTable.GetString(188165) + suffix;
        size = writer.Measure(cellText, HeaderFont);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);
        x = x + size.Width + ConstantProvider.GetFloat(11);

        cellText = StringTable.GetString(187080);
        size = writer.Measure(cellText, HeaderFont);
        writer.FillBox(shadeBrush, x, CurrentY, size.Width, size.Height);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);
        x += size.Width;

        cellText = description;
        size = writer.Measure(cellText, HeaderFont);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);
        x = x + size.Width + ConstantProvider.GetFloat(11);

        cellText = StringTable.GetString(187048);
        size = writer.Measure(cellText, HeaderFont);
        writer.FillBox(shadeBrush, x, CurrentY, size.Width, size.Height);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);
        x += size.Width;

        if (!Definition.UseStoredPages)
        {
            // CollectGroupData sets itemCount just before this call; if that method returned
            // early, the value is still the 0 set in RenderPage.
            cellText = itemCount.ToString();
            pageData.Add(StringTable.GetString(188154), cellText);
        }
        else
        {
            cellText = Convert.ToString(pageData[StringTable.GetString(188154)]);
        }
        size = writer.Measure(cellText, HeaderFont);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);
        x = x + size.Width + ConstantProvider.GetFloat(11);

        cellText = StringTable.GetString(188051);
        size = writer.Measure(cellText, HeaderFont);
        writer.FillBox(shadeBrush, x, CurrentY, size.Width, size.Height);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);
        x += size.Width;

        if (!Definition.UseStoredPages)
        {
            // cellText still holds the label drawn just above, so the stored value is that label
            // followed by a fixed suffix.
            cellText = cellText + StringTable.GetString(188040);
            pageData.Add(StringTable.GetString(187750), cellText);
        }
        else
        {
            cellText = Convert.ToString(pageData[StringTable.GetString(187750)]);
        }
        size = writer.Measure(cellText, HeaderFont);
        writer.DrawBox(GridPen, x, CurrentY, size.Width, size.Height);
        writer.DrawText(cellText, HeaderFont, BrushProvider.GetBrush(), x, CurrentY, format);

        // Two line heights are skipped, which leaves a blank line between the header and the
        // table; tableTop records where the table starts.
        CurrentY += lineHeight;
        CurrentY += lineHeight;
        tableTop = CurrentY;
    }

    /// <summary>
    /// Draws the statistics table below the header: a column header row from TitlePrinter, the
    /// fixed label rows, then one row per band stored in pageData, each row holding one cell per
    /// column key.
    /// </summary>
    private void DrawTable(PrintPageEventArgs e)
    {
        PrintContext.Writer.Graphics = e.Graphics;
        GraphicsWriter writer = PrintContext.Writer;
        Margins margins = e.PageSettings.Margins;
        float x = margins.Left;
        float labelWidth = 0f;
        float columnWidth = 0f;
        SizeF size = default(SizeF);
        StringFormat rightFormat = new StringFormat();
        StringFormat leftFormat = new StringFormat();
        rightFormat.Alignment = StringAlignment.Far;
        leftFormat.Alignment = StringAlignment.Near;
        Hashtable values = null;

        // labels, keys and subLabels are parallel by row index; an empty key marks a row that has
        // only a label.
        string[] labels = new string[6];
        labels[0] = StringTable.GetString(189961);
        labels[1] = StringTable.GetString(131240);
        labels[2] = StringTable.GetString(132897);
        labels[3] = StringTable.GetString(132876);
        labels[4] = StringTable.GetString(132862);
        labels[5] = StringTable.GetString(132767);

        string[] bandLabels = new string[9];
        bandLabels[0] = StringTable.GetString(146846);
        bandLabels[1] = StringTable.GetString(146840);
        bandLabels[2] = StringTable.GetString(146828);
        bandLabels[3] = StringTable.GetString(146821);
        bandLabels[4] = StringTable.GetString(146541);
        bandLabels[5] = StringTable.GetString(144360);
        bandLabels[6] = StringTable.GetString(144112);
        bandLabels[7] = StringTable.GetString(144087);
        bandLabels[8] = StringTable.GetString(144058);

        string[] keys = new string[6];
        keys[0] = "";
        keys[1] = StringTable.GetString(132734);
        keys[2] = StringTable.GetString(132699);
        keys[3] = StringTable.GetString(146879);
        keys[4] = StringTable.GetString(146858);
        keys[5] = "";

        string[] subLabels = new string[6];
        subLabels[0] = "";
        subLabels[1] = StringTable.GetString(190153);
        subLabels[2] = StringTable.GetString(190153);
        subLabels[3] = StringTable.GetString(190153);
        subLabels[4] = StringTable.GetString(190070);
        subLabels[5] = "";

        // All table sizes come from one measured sample string: its height is the row height, its
        // width is the label width, and a column is that width divided by a constant.
        cellText = StringTable.GetString(144052);
        size = writer.Measure(cellText, CellFont);
        labelWidth = size.Width;
        rowHeight = size.Height;
        columnWidth = labelWidth / ConstantProvider.GetFloat(163);
        // x starts after the label cell, which is labelWidth plus a fraction of a column wide;
        // every row uses this same label cell width.
        x = x + labelWidth + columnWidth / ConstantProvider.GetFloat(157);

        string title = StringTable.GetString(146848);
        // The table title changes when the configured setting for the current group matches a
        // fixed value.
        if (ConfigReader.Read(Definition.Settings, currentGroup) == StringTable.GetString(187549))
        {
            title = StringTable.GetString(144037);
        }
        // DrawTableHeader draws the column headers across columnKeys and returns the new Y.
        CurrentY = Definition.TitlePrinter.DrawTableHeader(e, HeaderFont, SubHeaderFont, headerBrush, GridPen, pageData, columnKeys, CurrentY, 0, columnWidth, labelWidth, x, title);

        // The loop starts at index 5, so of the six fixed rows only the last is drawn; its key is
        // empty, so it gets a filled label cell and no value cells.
        for (int row = 5; row < labels.Length; row++)
        {
            x = margins.Left;
            cellText = labels[row];
            if (keys[row] == "")
            {
                writer.FillBox(headerBrush, x, CurrentY, labelWidth + columnWidth / ConstantProvider.GetFloat(157), rowHeight);
            }
            writer.DrawBox(GridPen, x, CurrentY, labelWidth + columnWidth / ConstantProvider.GetFloat(157), rowHeight);
            writer.DrawText(cellText, CellFont, BrushProvider.GetBrush(), x, CurrentY, leftFormat);
            x += labelWidth;
            if (keys[row] != "")
            {
                cellText = subLabels[row];
                writer.DrawText(cellText, CellFont, BrushProvider.GetBrush(), x + columnWidth / ConstantProvider.GetFloat(157), CurrentY, rightFormat);
                x += columnWidth / ConstantProvider.GetFloat(157);
                cellText = keys[row];
                // For a keyed row, pageData holds a table of values by column key under that row's
                // key.
                values = (Hashtable)pageData[cellText];
                for (int column = 0; column < columnKeys.Count; column++)
                {
                    cellText = Convert.ToString(columnKeys[column]);
                    if (row > 0 && row < 5 && column > 2)
                    {
                        cellText = CultureTags.NormalizeCulture(cellText);
                    }
                    if (values.Contains(cellText))
                    {
                        cellText = Convert.ToString(values[cellText]);
                        // Certain placeholder values are printed as blank cells, and so are
                        // missing keys.
                        if (cellText == StringTable.GetString(144035) || cellText == StringTable.GetString(144030) || cellText == StringTable.GetString(144026) || cellText == StringTable.GetString(144024))
                        {
                            cellText = "";
                        }
                    }
                    else
                    {
                        cellText = "";
                    }
                    if (row < ConstantProvider.GetInt(121))
                    {
                        writer.DrawBox(GridPen, x, CurrentY, columnWidth, rowHeight);
                    }
                    // The text is drawn at the cell's right edge with far alignment.
                    writer.DrawText(cellText, CellFont, BrushProvider.GetBrush(), x + columnWidth, CurrentY, rightFormat);
                    x += columnWidth;
                }
            }
            CurrentY += rowHeight;
        }

        // The band rows are the collection CollectGroupData stored. The cast requires a
        // SortedDictionary keyed by band number, so rows print in ascending band order.
        SortedDictionary<int, Hashtable> bands = (SortedDictionary<int, Hashtable>)pageData[StringTable.GetString(143969)];
        foreach (int band in bands.Keys)
        {
            x = margins.Left;
            cellText = band.ToString();
            // The bands equal to two constants, and every band above the second of them, are
            // skipped.
            if (band != ConstantProvider.GetInt(333) && band != ConstantProvider.GetInt(334) && band <= ConstantProvider.GetInt(334))
            {
                // Before one particular band, an extra caption row is printed in the value area,
                // which moves Y down one row.
                if (band == ConstantProvider.GetInt(330))
                {
                    x = x + labelWidth + columnWidth / ConstantProvider.GetFloat(157);
                    writer.DrawText(StringTable.GetString(143690), CellFont, BrushProvider.GetBrush(), x, CurrentY, leftFormat);
                    CurrentY += rowHeight;
                    x = margins.Left;
                }
                // Bands above a threshold are shaded and take their label from bandLabels at the
                // band number minus a constant; lower bands show their number.
                if (band > ConstantProvider.GetInt(331))
                {
                    cellText = bandLabels[checked(band - ConstantProvider.GetInt(172))];
                    writer.FillBox(shadeBrush, x, CurrentY, labelWidth + columnWidth / ConstantProvider.GetFloat(157), rowHeight);
                }
                writer.DrawBox(GridPen, x, CurrentY, labelWidth + columnWidth / ConstantProvider.GetFloat(157), rowHeight);
                writer.DrawText(cellText, CellFont, BrushProvider.GetBrush(), x, CurrentY, leftFormat);
                x = x + labelWidth + columnWidth / ConstantProvider.GetFloat(157);
                values = bands[band];
                for (int column = 0; column < columnKeys.Count; column++)
                {
                    cellText = "";
                    string columnName = Convert.ToString(columnKeys[column]);
                    // One column key is looked up under a different name in the band data.
                    if (columnName == StringTable.GetString(143663))
                    {
                        columnName = StringTable.GetString(146846);
                    }
                    if (values.Contains(columnName))
                    {
                        cellText = Convert.ToString(values[columnName]);
                        // Blank placeholders in band rows include one value more than in the fixed
                        // rows.
                        if (cellText == StringTable.GetString(144035) || cellText == StringTable.GetString(144030) || cellText == StringTable.GetString(144026) || cellText == StringTable.GetString(145376) || cellText == StringTable.GetString(144024))
                        {
                            cellText = "";
                        }
                    }
                    if (band > ConstantProvider.GetInt(331))
                    {
                        writer.FillBox(shadeBrush, x, CurrentY, columnWidth, rowHeight);
                    }
                    writer.DrawBox(GridPen, x, CurrentY, columnWidth, rowHeight);
                    writer.DrawText(cellText, CellFont, BrushProvider.GetBrush(), x + columnWidth, CurrentY, rightFormat);
                    x += columnWidth;
                }
                CurrentY += rowHeight;
            }
        }
    }

    /// <summary>
    /// Fills pageData for one group. It loads the group's items and keeps those that pass the
    /// status and line checks. For each of their entries it adds a value and a count to a size row,
    /// fixed summary rows and threshold band rows. At the end it stores the title printer's totals
    /// and the per-row averages in pageData and sets itemCount.
    /// </summary>
    private void CollectGroupData(string group)
    {
        ArrayList items = new ArrayList();
        ArrayList history = new ArrayList();
        ArrayList entries = null;
        ArrayList details = null;
        Hashtable sums = null;
        Hashtable counts = null;
        Hashtable row = new Hashtable();
        SortedDictionary<int, Hashtable> sumRows;
        SortedDictionary<int, Hashtable> countRows;
        SortedDictionary<int, Hashtable> averageRows = new SortedDictionary<int, Hashtable>();
        Dictionary<string, double> breakdown = new Dictionary<string, double>();
        string query = "";
        string category = "";
        string itemCode = "";
        string itemStatus = "";
        string cultureKey = "";
        string sizeText = "";
        string groupKey = "";
        string sourceTag = "";
        string recordKey = "";
        string statusText = "";
        string flagsText = "";
        string categoryLabel = "";
        string presetName = "";
        string modeText = "";
        int acceptedCount = 0;
        int otherCount = 0;
        double baseValue = 0.0;
        double sizeValue = 0.0;
        double multiplier = 0.0;
        double lastValue = 0.0;
        double factor = 1.0;
        double bandValue = 0.0;
        double value;
        float presetTotal = 0f;
        float densityValue = 0f;
        // Separator used to build pairKey from the item code and the record key.
        string separator = StringTable.GetString(150779);

        StatusResolver statusResolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        ScenarioCalculator calculator = new ScenarioCalculator();
        new MeasurementSet().ScanModel = Definition;
        tags.Context = Definition;
        tags.Helper = DataSource;
        sumRows = CreateRowTables();
        CreateRowTables();
        countRows = CreateRowTables();
        // Clearing here is what lets DrawPageHeader Add its keys again for the new page.
        pageData.Clear();

        // Presets are loaded only while the lists are empty, and both lists are filled in the same
        // loop so their indexes match.
        if (presetValues.Count == 0)
        {
            if (Definition.GroupPresets.Contains(groupKey))
            {
                Hashtable presets = (Hashtable)Definition.GroupPresets[groupKey];
                foreach (string presetKey in presets.Keys)
                {
                    presetValues.Add(Convert.ToString(presets[presetKey]));
                    presetNames.Add(presetKey);
                }
            }
        }

        // With presetIndex 0 the total is the sum of all preset values; otherwise it is the single
        // preset at presetIndex-1, together with its name. In both cases presetIndex then rises by
        // one, so it is 1 right after the summing branch.
        if (presetIndex == 0)
        {
            for (int index = 0; index < presetValues.Count; index++)
            {
                presetTotal += NumberParser2.ParseFloat(Convert.ToString(presetValues[index]));
            }
            presetIndex = checked(presetIndex + 1);
        }
        else
        {
            presetTotal = NumberParser2.ParseFloat(Convert.ToString(presetValues[checked(presetIndex - 1)]));
            presetName = Convert.ToString(presetNames[checked(presetIndex - 1)]);
            presetIndex = checked(presetIndex + 1);
        }

        // If the group's items cannot be loaded, the method returns with pageData empty and
        // itemCount unchanged.
        query = StringTable.GetString(150921) + group?.Replace("'", "''") + StringTable.GetString(150875);
        if (!DataSource.LoadItems(ref items, query, ""))
        {
            return;
        }

        acceptedCount = 0;
        otherCount = 0;
        for (int itemIndex = 0; itemIndex < items.Count; itemIndex = checked(itemIndex + 1))
        {
            currentRecord = (Hashtable)items[itemIndex];
            itemCode = Convert.ToString(currentRecord[StringTable.GetString(150845)]);
            if (currentRecord.Contains(StringTable.GetString(150833)))
            {
                itemStatus = InputValidator.Normalize(Convert.ToString(currentRecord[StringTable.GetString(150833)]));
            }
            if (currentRecord.Contains(StringTable.GetString(150806)))
            {
                sourceTag = Convert.ToString(currentRecord[StringTable.GetString(150806)]);
            }
            // Every loaded item counts toward itemCount, whether or not it passes the checks
            // below; itemStatus keeps its previous value when a record has no status field.
            if (itemStatus == StringTable.GetString(150801))
            {
                acceptedCount = checked(acceptedCount + 1);
            }
            else
            {
                otherCount = checked(otherCount + 1);
            }
            groupKey = Convert.ToString(currentRecord[StringTable.GetString(150799)]);

            query = StringTable.GetString(150777) + itemCode?.Replace("'", "''") + StringTable.GetString(150875);
            // Only the first history row is read. baseValue and densityValue change only when
            // their fields are present, and density is used only when Definition.UseDensity is
            // set, scaled by a constant.
            if (DataSource.LoadHistory(ref history, query) && history.Count > 0)
            {
                historyRecord = (Hashtable)history[0];
                if (historyRecord.Contains(StringTable.GetString(150711)))
                {
                    baseValue = NumberParser2.ParseDouble(Convert.ToString(historyRecord[StringTable.GetString(150711)]));
                }
                if (historyRecord.Contains(StringTable.GetString(150608)))
                {
                    if (Definition.UseDensity)
                    {
                        densityValue = NumberParser2.ParseFloat(Convert.ToString(historyRecord[StringTable.GetString(150608)])) * ConstantProvider.GetFloat(108);
                    }
                }
            }

            // An item is processed when it is listed in Definition.ItemLines and has the accepted
            // status, or when it has the other specific status and Definition.IncludeAll is set;
            // every other item is skipped.
            if (!Definition.ItemLines.Contains(itemCode) || itemStatus != StringTable.GetString(150801))
            {
                if (itemStatus != StringTable.GetString(150599))
                {
                    continue;
                }
                if (!Definition.IncludeAll)
                {
                    continue;
                }
            }

            entries = new ArrayList();
            // query still holds this item's history filter, so the option suffix extends that
            // filter before it is used to load entries.
            string option = Convert.ToString(Definition.Settings[StringTable.GetString(150597)]);
            if (option == StringTable.GetString(150581))
            {
                query = query + StringTable.GetString(150579);
            }
            else if (option == StringTable.GetString(150542))
            {
                query = query + StringTable.GetString(150540);
            }
            DataSource.FillRecordMaps(ref entries, StringTable.GetString(148473), StringTable.GetString(148467), query, false);

            for (int entryIndex = 0; entryIndex < entries.Count; entryIndex = checked(entryIndex + 1))
            {
                row = (Hashtable)entries[entryIndex];
                details = new ArrayList();
                // details holds six values in a fixed order: record key, base, culture, size,
                // category and a fixed last value.
                details.Add(Convert.ToString(row[StringTable.GetString(148467)]));
                details.Add(Convert.ToString(row[StringTable.GetString(150711)]));
                details.Add(Convert.ToString(row[StringTable.GetString(150761)]));
                details.Add(Convert.ToString(row[StringTable.GetString(150789)]));
                details.Add(Convert.ToString(row[StringTable.GetString(150794)]));
                details.Add(StringTable.GetString(148455));
                // Entries whose normalized flag field contains a given text are skipped.
                if (InputValidator.Normalize(Convert.ToString(row[StringTable.GetString(148453)])).IndexOf(StringTable.GetString(148447)) > -1 || details.Count <= 4)
                {
                    continue;
                }

                lastValue = 0.0;
                recordKey = Convert.ToString(details[0]);
                cultureKey = CultureTags.NormalizeCulture(Convert.ToString(details[2]));
                category = Convert.ToString(details[4]);
                sizeText = Convert.ToString(details[3]);
                string lookedUpValue = CultureTags.LookupValue(DataSource, itemCode, recordKey);
                // With IncludeAll, an entry that has no category and comes from an item with the
                // other status gets a default category, which also places it in the primary band.
                if (category == "")
                {
                    if (Definition.IncludeAll)
                    {
                        if (itemStatus == StringTable.GetString(150599))
                        {
                            category = StringTable.GetString(148382);
                        }
                    }
                }
                // Every culture seen is recorded in columnMap, which RenderPage cleared at the
                // start of the group.
                if (!columnMap.Contains(cultureKey))
                {
                    columnMap.Add(cultureKey, StringTable.GetString(148382));
                }
                modeText = StringTable.GetString(148305);
                if (category == StringTable.GetString(150542) || category == StringTable.GetString(148303) || category == StringTable.GetString(148273))
                {
                    modeText = StringTable.GetString(148271);
                }

                flagsText = "";
                statusText = "";
                categoryLabel = "";
                // The order query escapes quotes in both the item code and the record key, and
                // appends the same option suffix as above.
                query = string.Concat(StringTable.GetString(148269), itemCode?.Replace("'", "''"), StringTable.GetString(148227), recordKey?.Replace("'", "''"));
                option = Convert.ToString(Definition.Settings[StringTable.GetString(150597)]);
                if (option == StringTable.GetString(150581))
                {
                    query = query + StringTable.GetString(150579);
                }
                else if (option == StringTable.GetString(150542))
                {
                    query = query + StringTable.GetString(150540);
                }
                // From the first order row, a flag text is appended for each of four fields that
                // is not blank, and the category label and the status are resolved from that row.
                if (DataSource.LoadOrders(ref history, query, "", false))
                {
                    row = (Hashtable)history[0];
                    if (Convert.ToString(row[StringTable.GetString(148012)]).Trim() != "")
                    {
                        flagsText = flagsText + StringTable.GetString(147976);
                    }
                    if (Convert.ToString(row[StringTable.GetString(147973)]).Trim() != "")
                    {
                        flagsText = flagsText + StringTable.GetString(147931);
                    }
                    if (Convert.ToString(row[StringTable.GetString(147928)]).Trim() != "")
                    {
                        flagsText = flagsText + StringTable.GetString(147922);
                    }
                    if (Convert.ToString(row[StringTable.GetString(147919)]).Trim() != "")
                    {
                        flagsText = flagsText + StringTable.GetString(147913);
                    }
                    categoryLabel = CultureTags.GetCategoryLabel(cultureKey, category, sourceTag, Definition.Culture);
                    statusText = statusResolver.ResolveStatus(row, sourceTag, Definition, categoryLabel);
                }

                multiplier = 1.0;
                sizeValue = NumberParser2.ParseDouble(sizeText);
                factor = CultureTags.GetFactor(cultureKey, groupKey, category, Definition);
                // IncludeAll forces the factor to 1.
                if (Definition.IncludeAll)
                {
                    factor = 1.0;
                }
                // bandValue is the base times a constant, divided by the size squared, times
                // multiplier and factor; when density is above zero it is a constant divided by
                // density instead.
                bandValue = baseValue * ConstantProvider.GetDouble(127) / (sizeValue * sizeValue) * multiplier * factor;
                if (densityValue > 0f)
                {
                    bandValue = ConstantProvider.GetFloat(108) / densityValue;
                }
                lastValue = 0.0;
                multiplier = 1.0;
                value = 0.0;
                // Layout types 1 and 2 take the last value, the value and the multiplier from the
                // ScenarioCalculator breakdown, with isFirstPreset true only when presetIndex is
                // 1.
                if (Definition.LayoutType == 1 || Definition.LayoutType == 2)
                {
                    bool isFirstPreset = false;
                    if (presetIndex == 1)
                    {
                        isFirstPreset = true;
                    }
                    lastValue = NumberParser2.ParseDouble(Convert.ToString(details[checked(details.Count - 1)]));
                    breakdown.Clear();
                    breakdown = calculator.BuildPrimaryBreakdown(Definition, isFirstPreset, lastValue, baseValue, factor, cultureKey, groupKey, statusText, presetName, group, flagsText, categoryLabel, modeText, sizeText, category, densityValue);
                    lastValue = breakdown[StringTable.GetString(147893)];
                    value = breakdown[StringTable.GetString(147853)] * factor;
                    multiplier = breakdown[StringTable.GetString(147835)];
                    if (densityValue > 0f)
                    {
                        value = ConstantProvider.GetFloat(108) / densityValue * multiplier;
                    }
                }
                else
                {
                    lastValue = NumberParser2.ParseDouble(Convert.ToString(details[checked(details.Count - 1)]));
                    value = baseValue * ConstantProvider.GetDouble(127) / (sizeValue * sizeValue) * multiplier * factor;
                    if (densityValue > 0f)
                    {
                        value = ConstantProvider.GetFloat(108) / densityValue;
                    }
                }
                // The number summed below comes from the value looked up for this item and record,
                // and the band rows use the same number.
                value = NumberParser2.ParseDouble(lookedUpValue);
                bandValue = value;

                // pairKey joins the item code and the record key with the separator; its presence
                // in the definition's key sets can place an entry in a band regardless of its
                // category.
                string pairKey = itemCode + separator + recordKey;
                // The four flags are independent, so one entry can add to several columns of the
                // same row.
                bool primaryBand = category == StringTable.GetString(148382) || category == StringTable.GetString(150581) || category == StringTable.GetString(147764) || category == StringTable.GetString(147737) || Definition.SecondaryKeys.Contains(pairKey);
                bool secondaryBand = category == StringTable.GetString(150542) || category == StringTable.GetString(148303) || category == StringTable.GetString(148273) || Definition.PrimaryKeys.Contains(pairKey);
                bool primaryExtra = category == StringTable.GetString(148422) && !Definition.PrimaryKeys.Contains(pairKey);
                bool secondaryExtra = category == StringTable.GetString(148420) && !Definition.SecondaryKeys.Contains(pairKey);

                // The first row is chosen from the size text through MapLowerRangeCode; primary
                // entries go under their culture column, and the other kinds go under three fixed
                // columns.
                sums = sumRows[CultureTags.MapLowerRangeCode(sizeText)];
                counts = countRows[CultureTags.MapLowerRangeCode(sizeText)];
                if (primaryBand)
                {
                    Accumulate(ref sums, cultureKey, value);
                    Accumulate(ref counts, cultureKey, 1.0);
                }
                if (secondaryBand)
                {
                    Accumulate(ref sums, StringTable.GetString(147696), value);
                    Accumulate(ref counts, StringTable.GetString(147696), 1.0);
                }
                if (primaryExtra)
                {
                    Accumulate(ref sums, StringTable.GetString(147670), value);
                    Accumulate(ref counts, StringTable.GetString(147670), 1.0);
                }
                if (secondaryExtra)
                {
                    Accumulate(ref sums, StringTable.GetString(147609), value);
                    Accumulate(ref counts, StringTable.GetString(147609), 1.0);
                }

                // These rows collect each kind under its culture column: primary in one row and
                // secondary in another, while the two extra kinds use rows that also keep their
                // fixed column.
                sums = sumRows[ConstantProvider.GetInt(172)];
                counts = countRows[ConstantProvider.GetInt(172)];
                if (primaryBand)
                {
                    Accumulate(ref sums, cultureKey, value);
                    Accumulate(ref counts, cultureKey, 1.0);
                }

                sums = sumRows[ConstantProvider.GetInt(332)];
                counts = countRows[ConstantProvider.GetInt(332)];
                if (secondaryBand)
                {
                    Accumulate(ref sums, cultureKey, value);
                    Accumulate(ref counts, cultureKey, 1.0);
                    // After adding, one fixed key is removed from both the sums and the counts, so
                    // the two tables keep the same keys.
                    sums.Remove(StringTable.GetString(147510));
                    counts.Remove(StringTable.GetString(147510));
                }

                sums = sumRows[ConstantProvider.GetInt(333)];
                counts = countRows[ConstantProvider.GetInt(333)];
                if (primaryExtra)
                {
                    Accumulate(ref sums, cultureKey, value);
                    Accumulate(ref sums, StringTable.GetString(147670), value);
                    Accumulate(ref counts, cultureKey, 1.0);
                    Accumulate(ref counts, StringTable.GetString(147670), 1.0);
                    sums.Remove(StringTable.GetString(147510));
                    counts.Remove(StringTable.GetString(147510));
                }

                sums = sumRows[ConstantProvider.GetInt(334)];
                counts = countRows[ConstantProvider.GetInt(334)];
                if (secondaryExtra)
                {
                    Accumulate(ref sums, cultureKey, value);
                    Accumulate(ref sums, StringTable.GetString(147609), value);
                    Accumulate(ref counts, cultureKey, 1.0);
                    Accumulate(ref counts, StringTable.GetString(147609), 1.0);
                    sums.Remove(StringTable.GetString(147510));
                    counts.Remove(StringTable.GetString(147510));
                }

                // Parallel arrays: the band row at position i is used when the size is above the
                // limit at position i. A size above three of the limits adds bandValue to three
                // band rows, one for each limit it passes.
                int[] bandRowKeys = new int[]
                {
                    ConstantProvider.GetInt(330),
                    ConstantProvider.GetInt(335),
                    ConstantProvider.GetInt(336),
                    ConstantProvider.GetInt(337),
                    ConstantProvider.GetInt(338)
                };
                double[] bandLimits = new double[]
                {
                    ConstantProvider.GetDouble(206),
                    ConstantProvider.GetDouble(207),
                    ConstantProvider.GetDouble(193),
                    ConstantProvider.GetDouble(208),
                    ConstantProvider.GetDouble(209)
                };
                for (int band = 0; band < bandRowKeys.Length; band++)
                {
                    sums = sumRows[bandRowKeys[band]];
                    counts = countRows[bandRowKeys[band]];
                    if (sizeValue <= bandLimits[band])
                    {
                        continue;
                    }
                    if (primaryBand)
                    {
                        Accumulate(ref sums, cultureKey, bandValue);
                        Accumulate(ref counts, cultureKey, 1.0);
                    }
                    if (secondaryBand)
                    {
                        Accumulate(ref sums, StringTable.GetString(147696), bandValue);
                        Accumulate(ref counts, StringTable.GetString(147696), 1.0);
                    }
                    if (primaryExtra)
                    {
                        Accumulate(ref sums, StringTable.GetString(147670), bandValue);
                        Accumulate(ref counts, StringTable.GetString(147670), 1.0);
                    }
                    if (secondaryExtra)
                    {
                        Accumulate(ref sums, StringTable.GetString(147609), bandValue);
                        Accumulate(ref counts, StringTable.GetString(147609), 1.0);
                    }
                }
            }
        }

        // TitlePrinter stores its totals in pageData before the averages are added.
        Definition.TitlePrinter.StoreTotals(ref pageData);
        Hashtable rowAverages = new Hashtable();
        averageRows.Clear();
        // Each row's average per column is its sum divided by its count. Every Accumulate into a
        // sum row is paired with one into the count row under the same key, and removals hit both,
        // so an entry added here always has a count. Values 4 and 6 give sum 10 and count 2, so
        // the average is 5, formatted with a fixed format string.
        foreach (int rowKey in sumRows.Keys)
        {
            Hashtable rowSums = sumRows[rowKey];
            Hashtable rowCounts = countRows[rowKey];
            // rowAverages is reused, so a clone is stored for each row before the table is cleared
            // for the next one.
            rowAverages.Clear();
            foreach (string columnName in rowSums.Keys)
            {
                double average = NumberParser2.ParseDouble(Convert.ToString(rowSums[columnName])) / NumberParser2.ParseDouble(Convert.ToString(rowCounts[columnName]));
                rowAverages.Add(columnName, NumberParser2.FormatDouble(average, StringTable.GetString(154369)));
            }
            averageRows[rowKey] = (Hashtable)rowAverages.Clone();
        }
        pageData.Add(StringTable.GetString(154221), ValueCollector.Collect(averageRows));
        // itemCount uses checked addition over all loaded items, accepted or not.
        itemCount = checked(acceptedCount + otherCount);
    }

    /// <summary>
    /// Adds amount to the numeric string under key and, unless key is one of three excluded keys,
    /// to the row total under a fixed total key; a call for the total key itself does nothing.
    /// Values are written with ToString and read back with NumberParser2.ParseDouble. Adding 2 and
    /// then 3 under a normal key to an empty table leaves "5" under that key and "5" under the
    /// total key.
    /// </summary>
    private void Accumulate(ref Hashtable table, string key, double amount)
    {
        double total = 0.0;
        if (key == StringTable.GetString(163171))
        {
            return;
        }
        if (table.Contains(key))
        {
            total = NumberParser2.ParseDouble(Convert.ToString(table[key]));
            total += amount;
            table[key] = total.ToString();
        }
        else
        {
            table.Add(key, amount.ToString());
        }
        // The three excluded keys get their own sums but stay out of the row total.
        if (key == StringTable.GetString(233067) || key == StringTable.GetString(233058) || key == StringTable.GetString(233055))
        {
            return;
        }
        if (table.Contains(StringTable.GetString(163171)))
        {
            total = NumberParser2.ParseDouble(Convert.ToString(table[StringTable.GetString(163171)]));
            total += amount;
            table[StringTable.GetString(163171)] = total.ToString();
            return;
        }
        table.Add(StringTable.GetString(163171), amount.ToString());
    }

    /// <summary>
    /// Print and the read-only properties expose RenderPage and the page state under other names.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    internal bool IsComplete => IsLastPage;
    internal float Position => CurrentY;
    /// <summary>
    /// Row tables come from ReportPrinter.BuildBucketTable; CollectGroupData reads rows from them
    /// by integer row key.
    /// </summary>
    private SortedDictionary<int, Hashtable> CreateRowTables() => ReportPrinter.BuildBucketTable();
}
