/*
 * Prints a report with three tables, one page per call: a table with a row for each lot in each
 * group, a table keyed by reportData.dtd, and one totals row per group. On first use PrintPage
 * loads the items and builds a sorted list of distinct group keys. It then calls PrintHeader and
 * PrintTable for the current section. PrintTable draws rows through DrawCell until RowOverflows
 * says the page is full. The fields section, resumeIndex, printedKeys and sectionDone keep
 * progress between calls, so each page continues where the last one stopped; ResetState clears
 * them, along with pageNumber and isLastPage, which finishing the report leaves set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed class ReportPrinter22
{
    /// <summary>
    /// Sections 0, 1 and 2 each print one table; the report is finished once section reaches this
    /// count.
    /// </summary>
    private const int SectionCount = 3;

    internal Font TitleFont;
    internal Font HeaderFont;
    internal Font FooterFont;
    /// <summary>
    /// Distinct values of the grouping field, kept sorted; an empty list is what makes PrintPage
    /// load the items, so clearing it in ResetState forces a reload.
    /// </summary>
    private List<string> groupKeys;
    /// <summary>
    /// Keys already drawn in the current group (section 0) or from dtd (section 1), so rows printed
    /// before a page break are skipped when the table resumes.
    /// </summary>
    private List<string> printedKeys;
    private Hashtable currentItem;
    internal Dictionary<int, Hashtable> pageGroups;
    /// <summary>
    /// Index of the table being printed, 0 to 2, carried across PrintPage calls.
    /// </summary>
    private int section;
    /// <summary>
    /// Position in groupKeys where sections 0 and 2 restart after a page break.
    /// </summary>
    private int resumeIndex;
    internal bool isLastPage;
    private string cellText;
    private string currentGroup;
    /// <summary>
    /// Text height measured by PrintTable; RowOverflows uses it to reserve room for further rows.
    /// </summary>
    private float rowHeight;
    internal float cursorY;
    internal int columnCount;
    internal int pageNumber;
    /// <summary>
    /// Set by PrintTable: true when all rows of the section fit, false when it stopped on overflow;
    /// PrintPage reads it to decide whether to advance section.
    /// </summary>
    private bool sectionDone;
    internal Pen borderPen;
    internal Pen gridPen;
    internal Pen headerPen;
    internal Color backgroundColor;
    internal ReportModel reportData;
    internal RecordLoader formatter;
    private SolidBrush titleBrush;
    private SolidBrush headerBrush;

    internal ReportPrinter22()
    {
        groupKeys = new List<string>();
        printedKeys = new List<string>();
        currentItem = new Hashtable();
        pageGroups = new Dictionary<int, Hashtable>();
        columnCount = 8;
        backgroundColor = SelfInstanceHolder471.rxb();
        titleBrush = new SolidBrush(SelfInstanceHolder486.ryf());
        headerBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    /// <summary>
    /// Prints one page: the header and a single PrintTable pass for the current section, then
    /// either calls PageAdvancer.sul or, after the third section, marks the report finished.
    /// </summary>
    internal void PrintPage(ref PrintPageEventArgs b)
    {
        ArrayList items = new ArrayList();
        Rectangle bounds = MarginCalculator.sub(b);
        cursorY = HeightCalculator.sni(ref bounds);

        // Loading happens only while no group keys are known, in practice on the first page of a
        // run.
        if (groupKeys.Count == 0)
        {
            if (formatter.LoadItems(ref items, "", ""))
            {
                for (int i = 0; i < items.Count; i++)
                {
                    currentItem = (Hashtable)items[i];
                    // Items without the grouping field are ignored, and the Contains check keeps
                    // each group value once.
                    if (currentItem.ContainsKey(StringTable.GetString(297936)))
                    {
                        string key = Convert.ToString(currentItem[StringTable.GetString(297936)]);
                        if (!groupKeys.Contains(key))
                            groupKeys.Add(key);
                    }
                }
                // Sorting fixes the group order used by sections 0 and 2.
                ListSorter.svx(groupKeys, new ColumnSorter());
            }
            else
            {
                // On load failure the method returns before pageNumber is incremented and without
                // drawing anything.
                MessageBox.Show(StringTable.GetString(297904), StringTable.GetString(297667), MessageBoxButtons.OK, MessageBoxIcon.Information);
                PageEndMarker.sud(b, true);
                return;
            }
        }

        pageNumber++;
        reportData.PageCounter++;
        bounds = BoundsReader.sut(b);
        // A zero limit read from the page bounds ends the job at once, with isLastPage set and
        // nothing drawn.
        if (RectRightEdgeReader.soa(ref bounds) == 0)
        {
            isLastPage = true;
            return;
        }

        // The break means each call runs at most one table pass, so a section that finishes
        // partway down a page still leaves the next section to begin on a new page. Example:
        // section 0 completes, section becomes 1, sul is called and the loop exits.
        while (section < SectionCount)
        {
            PrintHeader(b);
            PrintTable(b);
            if (sectionDone)
                section++;
            if (section < SectionCount)
            {
                PageAdvancer.sul(b, true);
                break;
            }
        }
        // Reached only after section 2 completes; section is rewound to 0 for a later run, while
        // isLastPage stays true until ResetState.
        if (section >= SectionCount)
        {
            section = 0;
            isLastPage = true;
        }
    }

    /// <summary>
    /// Rewinds all paging progress so the next PrintPage call reloads the groups and starts again
    /// from page 1 and section 0.
    /// </summary>
    internal void ResetState()
    {
        pageNumber = 0;
        isLastPage = false;
        section = 0;
        sectionDone = false;
        printedKeys.Clear();
        groupKeys.Clear();
        resumeIndex = 0;
    }

    /// <summary>
    /// Draws the report title block and moves cursorY below it.
    /// </summary>
    private void PrintHeader(PrintPageEventArgs b)
    {
        // Points the shared writer at this page's Graphics, which must happen before any measuring
        // or drawing through it.
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;

        cellText = StringTable.GetString(297499);
        SizeF titleSize = writer.ebf(cellText, TitleFont);
        float titleHeight = titleSize.Height;
        // gqc returns the y position below the title block, and the measured title height is then
        // added as spacing before the table.
        cursorY = reportData.TitlePrinter.gqc(StringTable.GetString(297464), b, TitleFont, HeaderFont, titleBrush, headerBrush, borderPen, cursorY, pageNumber, false);
        cursorY += titleHeight;
    }

    /// <summary>
    /// Draws the column header row, then rows for the current section starting at cursorY, and
    /// records in resumeIndex, printedKeys and sectionDone where the next page should continue.
    /// </summary>
    private void PrintTable(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float x = MarginMath.sur(margins);

        StringFormat centered = new StringFormat();
        AlignmentSetter.svb(centered, StringAlignment.Center);
        StringFormat rightAligned = new StringFormat();
        AlignmentSetter.svb(rightAligned, StringAlignment.Far);

        bool completed = true;
        cellText = StringTable.GetString(297110);
        SizeF size = writer.ebf(cellText, TitleFont);
        Rectangle bounds = MarginCalculator.sub(b);
        // Each column is one ninth of the value sal reads from the margin bounds; only seven
        // columns are drawn, so a row does not fill all nine slots.
        float width = SelfInstanceHolder515.sal(ref bounds) / 9;

        // column headers
        rowHeight = size.Height;
        // Seven headers, one for each DrawCell call made per data row in every section.
        string[] headers =
        {
            StringTable.GetString(297290),
            StringTable.GetString(297091),
            StringTable.GetString(297097),
            StringTable.GetString(297141),
            StringTable.GetString(297121),
            StringTable.GetString(297249),
            StringTable.GetString(297276)
        };
        foreach (string header in headers)
        {
            cellText = header;
            // Header cells get the header fill and a border, and their text is centred on x +
            // width / 2.
            writer.ebc(headerBrush, x, cursorY, width, size.Height);
            writer.ebd(borderPen, x, cursorY, width, size.Height);
            writer.ebe(cellText, TitleFont, BrushProvider.qmb(), x + width / 2, cursorY, centered);
            x += width;
        }
        // x returns to the left margin before each row.
        x = MarginMath.sur(margins);
        cursorY += size.Height;

        // Section 2 prints one row per group, using the entry stored under the key
        // StringTable.GetString(297074) in dtb and dtc.
        if (section == 2)
        {
            for (int index = resumeIndex; index < groupKeys.Count; index++)
            {
                double value = 0;
                double baseValue = 0;
                double percent = 0;

                DrawCell(writer, StringTable.GetString(297086), ref x, width, size.Height, rightAligned);
                currentGroup = groupKeys[index];
                DrawCell(writer, groupKeys[index], ref x, width, size.Height, rightAligned);
                DrawCell(writer, "", ref x, width, size.Height, rightAligned);
                DrawCell(writer, PathResolver.BuildDownloadPath(currentGroup, "", formatter), ref x, width, size.Height, rightAligned);

                // Each group in dtb and dtc must hold that entry; when the value field is missing
                // the figure stays 0.
                Hashtable totals = reportData.dtb[groupKeys[index]][StringTable.GetString(297074)];
                if (totals.ContainsKey(StringTable.GetString(297072)))
                    baseValue = NumberParser2.ParseDouble(Convert.ToString(totals[StringTable.GetString(297072)]));
                totals = reportData.dtc[groupKeys[index]][StringTable.GetString(297074)];
                if (totals.ContainsKey(StringTable.GetString(297072)))
                    value = NumberParser2.ParseDouble(Convert.ToString(totals[StringTable.GetString(297072)]));
                // Example: base 60 and value 45 give 75. A base of 0 makes the double division
                // yield infinity, or NaN when the value is also 0, rather than throw.
                percent = value / baseValue * 100.0;

                DrawCell(writer, NumberParser2.FormatDouble(baseValue, StringTable.GetString(297066)), ref x, width, size.Height, rightAligned);
                DrawCell(writer, NumberParser2.FormatDouble(value, StringTable.GetString(297066)), ref x, width, size.Height, rightAligned);
                DrawCell(writer, NumberParser2.FormatDouble(percent, StringTable.GetString(297066)) + StringTable.GetString(297035), ref x, width, size.Height, rightAligned);

                x = MarginMath.sur(margins);
                cursorY += size.Height;
                if (RowOverflows(b))
                {
                    completed = false;
                    sectionDone = false;
                    // The row for index has already been drawn, so the next page starts at the
                    // following group.
                    resumeIndex = index + 1;
                    break;
                }
            }
            if (!completed)
                return;
            // Resetting here lets the next run's section 2 begin at the first group.
            resumeIndex = 0;
            sectionDone = true;
            return;
        }

        if (section == 1)
        {
            double baseValue = 0;
            double value = 0;
            double percent = 0;
            // This loop has no index to resume from: it restarts from the first dtd key on each
            // page and relies on printedKeys to skip keys already drawn.
            foreach (string key in reportData.dtd.Keys)
            {
                if (key == StringTable.GetString(297074) || printedKeys.Contains(key))
                    continue;

                Hashtable record = reportData.dtd[key];
                baseValue = 0;
                if (record.ContainsKey(StringTable.GetString(297072)))
                    baseValue = NumberParser2.ParseDouble(Convert.ToString(record[StringTable.GetString(297072)]));
                // dte must hold an entry for every dtd key that gets printed.
                record = reportData.dte[key];
                value = 0;
                if (record.ContainsKey(StringTable.GetString(297072)))
                    value = NumberParser2.ParseDouble(Convert.ToString(record[StringTable.GetString(297072)]));
                percent = value / baseValue * 100.0;

                DrawCell(writer, StringTable.GetString(297086), ref x, width, size.Height, rightAligned);
                DrawCell(writer, "", ref x, width, size.Height, rightAligned);
                DrawCell(writer, PathResolver.ReadConfigValue(key, reportData.Loader), ref x, width, size.Height, rightAligned);
                DrawCell(writer, PathResolver.BuildDownloadPath("", key, formatter), ref x, width, size.Height, rightAligned);
                DrawCell(writer, NumberParser2.FormatDouble(baseValue, StringTable.GetString(297066)), ref x, width, size.Height, rightAligned);
                DrawCell(writer, NumberParser2.FormatDouble(value, StringTable.GetString(297066)), ref x, width, size.Height, rightAligned);
                DrawCell(writer, NumberParser2.FormatDouble(percent, StringTable.GetString(297066)) + StringTable.GetString(297035), ref x, width, size.Height, rightAligned);

                x = MarginMath.sur(margins);
                cursorY += size.Height;
                // Recorded before the overflow check so the row just drawn is not repeated on the
                // next page.
                printedKeys.Add(key);
                if (RowOverflows(b))
                {
                    completed = false;
                    sectionDone = false;
                    break;
                }
            }
            if (!completed)
                return;
            printedKeys.Clear();
            // This also clears the resumeIndex left by section 0, so section 2 starts from the
            // first group.
            resumeIndex = 0;
            sectionDone = true;
            return;
        }

        if (section != 0)
            return;

        // Section 0 prints one row per lot in each group. It resumes at resumeIndex, the group
        // that was cut off, because that group may be only partly printed.
        for (int groupIndex = resumeIndex; groupIndex < groupKeys.Count; groupIndex++)
        {
            double value = 0;
            double baseValue = 0;
            double percent = 0;
            SortedDictionary<string, Hashtable> lots = reportData.dtb[groupKeys[groupIndex]];
            foreach (string lotKey in lots.Keys)
            {
                // The shared-key entry is printed only when it is the group's sole entry;
                // otherwise only the group's individual lots are listed.
                if (lotKey == StringTable.GetString(297074) && lots.Count > 1)
                    continue;
                if (printedKeys.Contains(lotKey))
                    continue;

                Hashtable record = lots[lotKey];
                if (record.ContainsKey(StringTable.GetString(297072)))
                    baseValue = NumberParser2.ParseDouble(Convert.ToString(record[StringTable.GetString(297072)]));
                record = reportData.dtc[groupKeys[groupIndex]][lotKey];
                if (record.ContainsKey(StringTable.GetString(297072)))
                    value = NumberParser2.ParseDouble(Convert.ToString(record[StringTable.GetString(297072)]));
                percent = value / baseValue * 100.0;

                DrawCell(writer, StringTable.GetString(297086), ref x, width, size.Height, rightAligned);
                currentGroup = groupKeys[groupIndex];
                DrawCell(writer, groupKeys[groupIndex], ref x, width, size.Height, rightAligned);

                string label = lotKey;
                string pathKey = lotKey;
                // For the shared key the label becomes StringTable.GetString(298417), unless
                // GroupPresets lists exactly one name for the group, in which case that name
                // serves as both label and path key.
                if (lotKey == StringTable.GetString(297074))
                {
                    label = StringTable.GetString(298417);
                    if (reportData.GroupPresets.ContainsKey(groupKeys[groupIndex]))
                    {
                        Hashtable names = (Hashtable)reportData.GroupPresets[groupKeys[groupIndex]];
                        if (names.Count == 1)
                        {
                            foreach (string name in EnumerableSource.qbx(names))
                                label = name;
                            pathKey = label;
                        }
                    }
                }
                DrawCell(writer, PathResolver.ReadConfigValue(label, reportData.Loader), ref x, width, size.Height, rightAligned);

                // The path key is still the shared key only when no single preset name was found,
                // so the path uses the same replacement label as the displayed text.
                if (pathKey == StringTable.GetString(297074))
                    pathKey = StringTable.GetString(298417);
                DrawCell(writer, PathResolver.BuildDownloadPath(currentGroup, pathKey, formatter), ref x, width, size.Height, rightAligned);
                DrawCell(writer, NumberParser2.FormatDouble(baseValue, StringTable.GetString(297066)), ref x, width, size.Height, rightAligned);
                DrawCell(writer, NumberParser2.FormatDouble(value, StringTable.GetString(297066)), ref x, width, size.Height, rightAligned);
                DrawCell(writer, NumberParser2.FormatDouble(percent, StringTable.GetString(297066)) + StringTable.GetString(297035), ref x, width, size.Height, rightAligned);

                x = MarginMath.sur(margins);
                cursorY += size.Height;
                // Recorded before the overflow check so the row just drawn is skipped when the
                // group resumes.
                printedKeys.Add(lotKey);
                if (RowOverflows(b))
                {
                    completed = false;
                    break;
                }
            }
            if (!completed)
            {
                sectionDone = false;
                // Resume in the same group, with printedKeys still holding its drawn lots. If the
                // overflow came on the group's last lot, the next page draws no rows for it and
                // moves on.
                resumeIndex = groupIndex;
                break;
            }
            // Cleared per group because the same lot key can appear under different groups.
            printedKeys.Clear();
        }
        // resumeIndex is left unchanged here; section 1 resets it when it completes.
        if (completed)
        {
            sectionDone = true;
            printedKeys.Clear();
        }
    }

    /// <summary>
    /// Draws one bordered cell on the current row and moves x one column right. The text is
    /// anchored at the cell's right edge, x + width, which suits the Far alignment every caller
    /// passes.
    /// </summary>
    private void DrawCell(GraphicsWriter writer, string text, ref float x, float width, float height, StringFormat format)
    {
        cellText = text;
        writer.ebd(borderPen, x, cursorY, width, height);
        writer.ebe(cellText, TitleFont, BrushProvider.qmb(), x + width, cursorY, format);
        x += width;
    }

    /// <summary>
    /// Called after cursorY has already moved below the row just drawn; reports a full page when
    /// three more row heights would pass the limit soa reads from the page bounds. Example: cursorY
    /// 700 and rowHeight 20 give 760, which exceeds a limit of 750 and stops the table.
    /// </summary>
    private bool RowOverflows(PrintPageEventArgs b)
    {
        float nextBottom = cursorY + rowHeight * 2 + rowHeight;
        Rectangle pageBounds = BoundsReader.sut(b);
        return nextBottom > RectRightEdgeReader.soa(ref pageBounds);
    }

    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    /// <summary>
    /// Stays true after the final page until ResetState runs.
    /// </summary>
    internal bool IsComplete => isLastPage;
    internal float Position => cursorY;
}
