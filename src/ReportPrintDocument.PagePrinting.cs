/*
 * Prints a report one page per OnPrintPage call and keeps its position in fields, so each call
 * resumes where the previous page stopped. The main stage walks section numbers from RowsPerPage
 * to ColumnsPerPage. It loads each section's rows through Layout.LoadCatalog, then prints headings
 * and tab-separated rows, in up to three passes per section chosen by the IsLandscape and WrapText
 * phase flags. When that stage ends, further stages gated by RepeatHeaders, ShowGroups then
 * AutoFit, and Preview each take a fresh page, print their records and clear their flags. CursorY
 * is the shared vertical pen position that every drawing helper reads and advances.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

internal sealed partial class ReportPrintDocument : PrintDocument
{
    /// <summary>
    /// Each call draws one page and sets e.HasMorePages to ask for another. PageNumber,
    /// RowsPerPage, FirstPage, DetailIndex and Depth carry the resume points between calls, and
    /// e.Cancel keeps the later stages from running.
    /// </summary>
    protected override void OnPrintPage(PrintPageEventArgs e)
    {
        base.OnPrintPage(e);
        Rectangle marginBounds = e.MarginBounds;
        float pageBottom = marginBounds.Bottom;
        SizeF textSize = default;
        float layoutValue = 5;
        string imageKey = "";
        string savedTitle = "";
        string recordKey = "";
        // The measured widths of fixed strings in bodyFont become the column width, header height,
        // footer height and line spacing, so these sizes follow the font and the printer's
        // Graphics.
        textSize = e.Graphics.MeasureString(StringTable.GetString(369010), bodyFont);
        columnWidth = textSize.Width;
        textSize = e.Graphics.MeasureString(StringTable.GetString(368836), bodyFont);
        HeaderHeight = textSize.Width;
        textSize = e.Graphics.MeasureString(StringTable.GetString(368852), bodyFont);
        FooterHeight = textSize.Width;
        textSize = e.Graphics.MeasureString(StringTable.GetString(368843), bodyFont);
        LineSpacing = textSize.Width;
        textSize = e.Graphics.MeasureString(StringTable.GetString(368846), HeaderFont);
        float lineHeight = textSize.Height;
        // The reserve leaves room for nine header-font lines plus 10 units; e.g. a 12-unit line
        // gives 12 * 9 + 10 = 118, and a row is started only when that much space is left above
        // pageBottom.
        float reserve = lineHeight * 9 + 10;
        // Defaults to the last page; every branch that needs another page sets it back to true
        // before breaking out.
        e.HasMorePages = false;
        // Each page starts drawing at the top margin, and no CursorY value carries over from the
        // previous call.
        CursorY = marginBounds.Top;

        // RowsPerPage serves as the current section number and ColumnsPerPage as the last one. The
        // loop can print several sections on one page and stops at a page break or after the last
        // section.
        while (RowsPerPage <= ColumnsPerPage)
        {
            // A PageNumber of zero means the section starts fresh rather than resuming rows on a
            // continuation page, so the caches are reloaded only then.
            if (PageNumber == 0)
            {
                ReleaseResources();
                // The subtitle is looked up in Bookmarks by the section number as a string, e.g.
                // section 3 uses key "3".
                Subtitle = Conversions.ToString(Bookmarks[Conversions.ToString(RowsPerPage)]);
                // LoadCatalog fills the caches by reference, including PageImages and Lines, which
                // the row loop reads below. A false result cancels printing, so the section is not
                // drawn and the later stages do not run.
                if (!Layout.LoadCatalog(ref ImageCache, ref FontCache, ref ColorCache, ref PageImages, ref Lines, ref Rows, ref Cells, ref Footers, ref Headers, Subtitle, ref LogoBitmap, ref StampBitmap, ref Caption, ref layoutValue, true, ref ColumnWidths))
                {
                    e.Cancel = true;
                }

                Tags = Layout.Parameters;
                Aliases = Layout.Cache;
            }

            // A section with an empty FontCache draws nothing, but the pass and section advancing
            // below still runs.
            if (!e.Cancel && FontCache.Count > 0)
            {
                // In this heading pass, each optional part's heading is drawn in the same order
                // and under the same flag tests as its per-row values in the row loop, so headings
                // and columns line up. Parts gated by !IsLandscape && !WrapText belong to the
                // first pass only.
                DrawTableHeader(e);
                PrintReportRows(e);
                if (ShowSubtotals)
                {
                    DrawTitle(e);
                    LoadRowsFromLines(e);
                }

                PrintColumnHeaders(e);
                if (ShowSummary && !IsLandscape && !WrapText)
                {
                    PrintDetailRows(e);
                    PrintDetailPage(e);
                }

                if (ShowFooter && !IsLandscape && !WrapText)
                {
                    PrintLeftColumnHeader(e);
                }

                if (ShowPageNumbers && !IsLandscape && !WrapText)
                {
                    PrintFooterSection(e);
                }

                if (ShowBorders && !IsLandscape && !WrapText)
                {
                    PrintBorderHeader(e);
                    if (ShowColumnHeaders)
                    {
                        PrintExtraHeader(e);
                    }
                }

                // This group belongs to the later passes, and to the first pass as well when
                // ShowHeader is off, because then no separate IsLandscape pass is made.
                if (IsLandscape || !ShowHeader || WrapText)
                {
                    if (ShowTitle && ReportKind == 0 && !WrapText)
                    {
                        PrintRowsWithPrompt(e);
                    }

                    if (ShowTitle && ReportKind > 0)
                    {
                        if (!WrapText)
                        {
                            PrintTable(e, false);
                        }

                        if (ShowGroupHeaders && !WrapText)
                        {
                            PrintTable(e, true);
                        }

                        // When ReportKind is above 3, labels are drawn in the WrapText pass, or in
                        // any pass when ShowGrid is off.
                        if (ReportKind > 3 && (WrapText || !ShowGrid))
                        {
                            DrawLabels(e, false);
                            if (ShowGroupHeaders)
                            {
                                DrawLabels(e, true);
                            }
                        }
                    }
                }

                if (AlternateRows && !IsLandscape && !WrapText)
                {
                    PrintAlternateHeader(e);
                }

                // RightMargin is used here as a vertical gap between the headings and the first
                // row.
                CursorY += RightMargin;
                // The loop starts at PageNumber, so a continuation page resumes at the row that
                // did not fit on the previous page.
                for (int rowIndex = PageNumber; rowIndex < PageImages.Count; rowIndex = checked(rowIndex + 1))
                {
                    // PageNumber is cleared for each row so it stays zero after the loop unless a
                    // page break stores a resume row.
                    PageNumber = 0;
                    // Example: with pageBottom 1000 and reserve 118, a row at CursorY 890 breaks
                    // the page because 890 + 118 >= 1000.
                    if (CursorY + reserve >= pageBottom)
                    {
                        // Because PageNumber was just zeroed, this matches only row 0. If even the
                        // first row does not fit, printing is cancelled with a warning instead of
                        // asking for page after page.
                        if (rowIndex == PageNumber)
                        {
                            e.Cancel = true;
                            MessageBox.Show(StringTable.GetString(368831), StringTable.GetString(368760), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }

                        // Stores the row to resume from; PrintPageBody and the line advance close
                        // this page before HasMorePages requests the next one.
                        PageNumber = rowIndex;
                        PrintPageBody(e);
                        CursorY += lineHeight;
                        e.HasMorePages = true;
                        break;
                    }

                    if (!e.Cancel)
                    {
                        // ColumnTitles holds the row's tab-separated fields. ColumnFormats takes
                        // the matching fields from Lines when Lines has an entry for this row, and
                        // otherwise keeps the previous row's values.
                        ColumnTitles = Conversions.ToString(PageImages[rowIndex]).Split(new char[] { '\t' });
                        if (Lines.Count > rowIndex)
                        {
                            ColumnFormats = Conversions.ToString(Lines[rowIndex]).Split(new char[] { '\t' });
                        }

                        // This value pass mirrors the heading pass, and the same flag tests choose
                        // which helpers draw this row.
                        PrintColumnValues(e);
                        if (ShowSummary && !IsLandscape && !WrapText)
                        {
                            PrintSummaryRow(e);
                            PrintSummaryTotals(e);
                        }

                        if (ShowFooter && !IsLandscape && !WrapText)
                        {
                            PrintLeftColumn(e);
                        }

                        if (ShowPageNumbers && !IsLandscape && !WrapText)
                        {
                            PrintFooterValues(e);
                        }

                        if (ShowBorders && !IsLandscape && !WrapText)
                        {
                            PrintBorderValues(e);
                            if (ShowColumnHeaders)
                            {
                                PrintExtraValues(e);
                            }
                        }

                        if (IsLandscape || !ShowHeader || WrapText)
                        {
                            if (ShowTitle && ReportKind == 0 && !WrapText)
                            {
                                PrintSectionText(e);
                            }

                            if (ShowTitle && ReportKind > 0)
                            {
                                if (!WrapText)
                                {
                                    DrawTableBody(e, false);
                                }

                                if (ShowGroupHeaders && !WrapText)
                                {
                                    DrawTableBody(e, true);
                                }

                                if (ReportKind > 3 && ColumnFormats.Length != 0 && (WrapText || !ShowGrid))
                                {
                                    DrawLabelValues(e, false);
                                    if (ShowGroupHeaders)
                                    {
                                        DrawLabelValues(e, true);
                                    }
                                }
                            }
                        }

                        if (AlternateRows && !IsLandscape && !WrapText)
                        {
                            PrintAlternateValues(e);
                        }

                        // Field 31 is searched for either of two marker strings, and a match draws
                        // a rule under the row. Reading field 31 needs at least 32 tab-separated
                        // fields in every row.
                        if (ColumnTitles[31].IndexOf(StringTable.GetString(368754)) > -1 || ColumnTitles[31].IndexOf(StringTable.GetString(368752)) > -1)
                        {
                            DrawHeaderRule(e);
                        }

                        // ColumnSpacing is the vertical gap left after each printed row.
                        CursorY += ColumnSpacing;
                        imageKey = "";
                        // ImageCache is keyed by the row's first field plus a fixed suffix. When
                        // an entry exists, its value plus another fixed suffix becomes imageKey,
                        // which adds an extra row below.
                        if (ImageCache[ColumnTitles[0] + StringTable.GetString(368747)] != null)
                        {
                            imageKey = Conversions.ToString(ImageCache[ColumnTitles[0] + StringTable.GetString(368747)]) + StringTable.GetString(370614);
                        }

                        // The extra row reprints the row with only the first field replaced by
                        // imageKey. The real first field is put back right after
                        // PrintColumnValues, so the other helpers draw with the original value.
                        if (ShowColumnHeaders && Operators.CompareString(imageKey, "", TextCompare: false) != 0)
                        {
                            savedTitle = ColumnTitles[0];
                            ColumnTitles[0] = imageKey;
                            PrintColumnValues(e);
                            ColumnTitles[0] = savedTitle;
                            if (ShowSummary && !IsLandscape && !WrapText)
                            {
                                PrintSummaryRow(e);
                                PrintSummaryTotals(e);
                            }

                            if (ShowFooter && !IsLandscape && !WrapText)
                            {
                                PrintLeftColumn(e);
                            }

                            if (ShowPageNumbers && !IsLandscape && !WrapText)
                            {
                                PrintFooterValues(e);
                            }

                            if (ShowBorders && !IsLandscape && !WrapText)
                            {
                                PrintBorderValues(e);
                                if (ShowColumnHeaders)
                                {
                                    PrintExtraValues(e);
                                }
                            }

                            if (IsLandscape || !ShowHeader || WrapText)
                            {
                                if (ShowTitle && ReportKind == 0 && !WrapText)
                                {
                                    PrintSectionText(e);
                                }

                                if (ShowTitle && ReportKind > 0)
                                {
                                    if (!WrapText)
                                    {
                                        DrawTableBody(e, false);
                                    }

                                    if (ShowGroupHeaders && !WrapText)
                                    {
                                        DrawTableBody(e, true);
                                    }

                                    if (ReportKind > 3 && ColumnFormats.Length != 0 && (WrapText || !ShowGrid))
                                    {
                                        DrawLabelValues(e, false);
                                        if (ShowGroupHeaders)
                                        {
                                            DrawLabelValues(e, true);
                                        }
                                    }
                                }
                            }

                            if (AlternateRows && !IsLandscape && !WrapText)
                            {
                                PrintAlternateValues(e);
                            }

                            if (ColumnTitles[31].IndexOf(StringTable.GetString(368754)) > -1 || ColumnTitles[31].IndexOf(StringTable.GetString(368752)) > -1)
                            {
                                DrawHeaderRule(e);
                            }

                            CursorY += ColumnSpacing;
                        }
                    }
                }

                // A section is closed with the optional totals and PrintPageBody only when all its
                // rows fit and no resume row was stored.
                if (PageNumber == 0 && !e.Cancel)
                {
                    if (FitToWidth)
                    {
                        DrawRowTotals(e);
                        DrawRowSummary(e);
                    }

                    PrintPageBody(e);
                    CursorY += lineHeight;
                }
            }

            // A stored resume row means the page broke mid-section; HasMorePages is already true,
            // and the same section and pass continue on the next page.
            if (PageNumber != 0)
            {
                break;
            }

            // After the first pass, a section with ShowHeader gets a second pass with IsLandscape
            // set, on a new page. If ShowGrid is on, it then gets a third pass with WrapText set,
            // also on a new page. Each flag is cleared again once its pass is done.
            if (ShowHeader && !IsLandscape && !WrapText)
            {
                IsLandscape = true;
                e.HasMorePages = true;
                break;
            }

            IsLandscape = false;
            if (ShowGrid && !WrapText)
            {
                WrapText = true;
                e.HasMorePages = true;
                break;
            }

            WrapText = false;
            // Moves to the next section; once past ColumnsPerPage, the main stage is finished.
            RowsPerPage = checked(RowsPerPage + 1);
            if (RowsPerPage > ColumnsPerPage)
            {
                e.HasMorePages = false;
                break;
            }

            // The next section stays on this page only if its expected opening fits below CursorY:
            // Scale plus both gaps plus the reserve. It must also have Copies of 2 or more, or it
            // starts a new page.
            if (Scale + RightMargin + ColumnSpacing + reserve + CursorY > pageBottom)
            {
                e.HasMorePages = true;
                break;
            }

            if (Copies < 2)
            {
                e.HasMorePages = true;
                break;
            }
        }

        // This stage runs only after the main stage ends without cancelling and when Layout.Ratio
        // is at least 201.0. When ColumnsPerPage is positive, the first call only sets IsPrinting
        // and asks for a fresh page, and the next call draws entries FirstPage through LastPage
        // inclusive.
        if (RepeatHeaders && !e.Cancel && !e.HasMorePages && Layout.Ratio >= 201.0)
        {
            e.HasMorePages = false;
            if (!IsPrinting && ColumnsPerPage > 0)
            {
                e.HasMorePages = true;
                IsPrinting = true;
            }
            else
            {
                CursorY = e.MarginBounds.Top;
                DrawHeaderLines(e);
                while (FirstPage <= LastPage)
                {
                    if (!Layout.LoadEntries(StringTable.GetString(370547), FirstPage, ref StampBitmap, ref Columns, ref recordKey))
                    {
                        e.Cancel = true;
                    }

                    DrawRowsPage(e, FirstPage);
                    FirstPage = checked(FirstPage + 1);
                    // FirstPage is advanced before this check, so the next call resumes with the
                    // following entry rather than redrawing this one.
                    if (CursorY + BottomMargin >= pageBottom)
                    {
                        e.HasMorePages = true;
                        break;
                    }
                }

                // Clearing RepeatHeaders once everything fits keeps this stage from running again
                // on later calls.
                if (!e.HasMorePages)
                {
                    RepeatHeaders = false;
                }
            }
        }

        // The grouped detail stage follows the same two-step pattern, tracked by IsPaginated. It
        // switches the page settings to landscape and takes a fresh page, then prints
        // DetailRecords from DetailIndex through DetailRecords.Count inclusive, continuing on new
        // pages.
        if (ShowGroups && !e.Cancel && !e.HasMorePages)
        {
            e.PageSettings.Landscape = true;
            e.HasMorePages = false;
            if (!IsPaginated && ColumnsPerPage > 0)
            {
                e.HasMorePages = true;
                IsPaginated = true;
            }
            else
            {
                CursorY = e.MarginBounds.Top;
                DrawColumnHeaders(e);
                bool loaded = true;
                // FillRecordMaps fills DetailRecords by reference. A false result shows a warning
                // and cancels, which also keeps the later stages from running.
                if (!Layout.FillRecordMaps(ref DetailRecords, StringTable.GetString(370541), StringTable.GetString(370533), "", false))
                {
                    loaded = false;
                }

                if (!loaded)
                {
                    MessageBox.Show(StringTable.GetString(370520), StringTable.GetString(368760), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
                else
                {
                    while (DetailIndex <= DetailRecords.Count)
                    {
                        PrintDetailPage2(e);
                        // The index is incremented before the bottom check, so the next page
                        // resumes with the next record.
                        DetailIndex = checked(DetailIndex + 1);
                        if (CursorY >= pageBottom)
                        {
                            e.HasMorePages = true;
                            break;
                        }
                    }

                    // Setting IsCanceled here opens the AutoFit stage below. Clearing IsPaginated
                    // lets that stage reuse the flag, so its fresh-page request can follow in this
                    // same call.
                    if (!e.HasMorePages)
                    {
                        IsCanceled = true;
                        IsPaginated = false;
                        ShowGroups = false;
                        DetailIndex = 0;
                    }
                }
            }
        }

        // Runs the same detail printing again, with a different first query string. Unlike the
        // grouped stage, it asks for a fresh page without testing ColumnsPerPage.
        if (IsCanceled && AutoFit && !e.Cancel && !e.HasMorePages)
        {
            e.PageSettings.Landscape = true;
            e.HasMorePages = false;
            if (!IsPaginated)
            {
                e.HasMorePages = true;
                IsPaginated = true;
            }
            else
            {
                CursorY = e.MarginBounds.Top;
                DrawColumnHeaders(e);
                bool loaded = true;
                if (!Layout.FillRecordMaps(ref DetailRecords, StringTable.GetString(370472), StringTable.GetString(370533), "", false))
                {
                    loaded = false;
                }

                if (!loaded)
                {
                    MessageBox.Show(StringTable.GetString(370520), StringTable.GetString(368760), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
                else
                {
                    while (DetailIndex <= DetailRecords.Count)
                    {
                        PrintDetailPage2(e);
                        DetailIndex = checked(DetailIndex + 1);
                        if (CursorY >= pageBottom)
                        {
                            e.HasMorePages = true;
                            break;
                        }
                    }

                    if (!e.HasMorePages)
                    {
                        IsCanceled = true;
                        // Clearing AutoFit makes the stage run once, and resetting DetailIndex to
                        // 0 makes a later run start from the first record.
                        AutoFit = false;
                        IsPaginated = false;
                        ShowGroups = false;
                        DetailIndex = 0;
                    }
                }
            }
        }

        // The Preview stage runs last, and only when nothing cancelled printing and no earlier
        // stage still needs pages.
        if (!Preview || e.Cancel || e.HasMorePages)
        {
            return;
        }

        e.PageSettings.Landscape = true;
        e.HasMorePages = false;
        // Uses the same fresh-page first step, tracked by IsBuilt.
        if (!IsBuilt && ColumnsPerPage > 0)
        {
            e.HasMorePages = true;
            IsBuilt = true;
            return;
        }

        CursorY = e.MarginBounds.Top;
        PrintHeaderPage(e);
        // QueryRecords fills Sorts by reference. On failure the job is cancelled with a warning
        // before any summary row is drawn.
        if (!Layout.QueryRecords(StringTable.GetString(370547), ref Sorts))
        {
            MessageBox.Show(StringTable.GetString(370426), StringTable.GetString(368760), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            e.Cancel = true;
            return;
        }

        // Depth is the resume index into Sorts across pages. It runs through Sorts.Count inclusive
        // and is incremented before the bottom check.
        while (Depth <= Sorts.Count)
        {
            PrintSummaryPage(e);
            Depth = checked(Depth + 1);
            if (CursorY >= pageBottom)
            {
                e.HasMorePages = true;
                break;
            }
        }

        // Resetting IsBuilt, Preview and Depth ends the stage so later calls do not reprint it.
        if (!e.HasMorePages)
        {
            IsBuilt = false;
            Preview = false;
            Depth = 0;
        }
    }

    /// <summary>
    /// Draws a two-row grid at CursorY: ten fixed headings in HeaderFont, then ten values from
    /// FontCache beneath them. Each value cell is as wide as its heading so the columns line up,
    /// and CursorY ends two rows lower.
    /// </summary>
    private void DrawTableHeader(PrintPageEventArgs e)
    {
        Graphics graphics = e.Graphics;
        Margins margins = e.PageSettings.Margins;
        float x = margins.Left;
        SizeF textSize = default;
        // Heading widths are kept so the value row can reuse them, whatever width each value's own
        // text has.
        float[] widths = new float[10];
        float rowHeight;
        string[] titles = new string[10];
        titles[0] = StringTable.GetString(376783);
        titles[1] = StringTable.GetString(388359);
        titles[2] = StringTable.GetString(388346);
        titles[3] = StringTable.GetString(388335);
        titles[4] = StringTable.GetString(388265);
        titles[5] = StringTable.GetString(385829);
        titles[6] = StringTable.GetString(385823);
        titles[7] = StringTable.GetString(385816);
        titles[8] = StringTable.GetString(385810);
        titles[9] = StringTable.GetString(385801);
        StringFormat stringFormat = new StringFormat();
        stringFormat.Alignment = StringAlignment.Center;
        // LeftMargin is read back below to restart the value row at the left edge, and LineWidth
        // keeps the table's starting CursorY.
        LeftMargin = margins.Left;
        LineWidth = CursorY;
        for (int index = 0; index < titles.Length; index = checked(index + 1))
        {
            currentText = titles[index];
            textSize = graphics.MeasureString(currentText, HeaderFont);
            widths[index] = textSize.Width;
            graphics.DrawRectangle(gridPen, x, CursorY, textSize.Width, textSize.Height);
            // With Center alignment, the x coordinate is the cell's midpoint, so x + width / 2
            // centres each heading in its box; e.g. a cell at 50 that is 80 wide is centred on 90.
            graphics.DrawString(currentText, HeaderFont, Brushes.Black, x + textSize.Width / 2, CursorY, stringFormat);
            x += textSize.Width;
        }

        // The row height comes from the last heading measured, and every cell in both rows uses
        // it.
        rowHeight = textSize.Height;
        CursorY += rowHeight;
        x = LeftMargin;
        for (int index = 0; index < titles.Length; index = checked(index + 1))
        {
            // FontCache keys are a fixed prefix followed by the column index, 0 to 9.
            currentText = StringTable.GetString(385793) + Conversions.ToString(index);
            currentText = Conversions.ToString(FontCache[currentText]);
            // Operators.CompareString treats a null string as empty, so a null or empty cached
            // value both fall back to the default text.
            if (Operators.CompareString(currentText, "", TextCompare: false) == 0)
            {
                currentText = StringTable.GetString(385789);
            }

            // The values of the first two columns are also saved in the Author and Company fields.
            if (index == 0)
            {
                Author = currentText;
            }

            if (index == 1)
            {
                Company = currentText;
            }

            graphics.DrawRectangle(gridPen, x, CursorY, widths[index], rowHeight);
            graphics.DrawString(currentText, bodyFont, Brushes.Black, x + widths[index] / 2, CursorY, stringFormat);
            x += widths[index];
        }

        // Leaves CursorY below the value row for whatever the caller draws next.
        CursorY += rowHeight;
    }
}
