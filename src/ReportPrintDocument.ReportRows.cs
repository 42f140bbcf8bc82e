/*
 * Draws the bands of a tabular print page onto the page's Graphics, one method per band, each cell
 * being a LineDrawer.qlv box of gridPen (x, y, width, height) with centred text. The methods pass
 * values through instance fields rather than parameters. CursorY is the vertical position, and
 * only PrintReportRows moves it. LeftMargin holds the x where the previous band ended, so the next
 * band continues to its right. RightMargin is assigned only in PrintColumnHeaders and is then used
 * as the full header-cell height by the header-group methods, so that method must run before them.
 * The three header-group methods also compare the final LeftMargin with the page bounds and ask
 * the user at most once whether to go on, recording a Yes in IsDirty.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrintDocument : PrintDocument
{
    /// <summary>
    /// Draws two full-width rows starting at the page's left margin and leaves CursorY two row
    /// heights lower, also copying that position into Scale. Each column's width is the measured
    /// width of its header text. Those widths are kept in array, so the value row underneath lines
    /// up with the headers. The value row draws seven cached values followed by a final joined
    /// summary cell.
    /// </summary>
    private void PrintReportRows(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float x = MarginMath.sur(margins);
        SizeF sizeF = default(SizeF);
        // One width per entry of array2, filled by the header loop and reused by the value row;
        // both arrays must keep the same length.
        float[] array = new float[8];
        float rowHeight = ConstantProvider.ohe(0);
        string[] array2 = new string[8]
        {
            StringTable.GetString(385765),
            StringTable.GetString(385754),
            StringTable.GetString(332359),
            StringTable.GetString(332351),
            StringTable.GetString(332252),
            StringTable.GetString(337072),
            StringTable.GetString(337060),
            StringTable.GetString(337051)
        };
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);

        object firstValue = HashtableReader.ppc(ImageCache, StringTable.GetString(337029));
        string firstText = firstValue == null ? null : ObjectToString.ovo(firstValue);
        string separator = StringTable.GetString(337002);
        object secondValue = HashtableReader.ppc(ImageCache, StringTable.GetString(336997));
        string secondText = secondValue == null ? null : ObjectToString.ovo(secondValue);
        // A missing cache entry becomes a null text rather than an exception, so the summary can
        // still be joined when either value is absent.
        string summary = FormatJoiner.phc(firstText, separator, secondText, StringTable.GetString(336972));

        // Each header cell is drawn at its own measured size; x advances by that width, so after
        // the loop x is the right edge of the row.
        for (int i = 0; i < array2.Length; i++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(array2, i));
            sizeF = TextMeasurer.qmf(graphics, currentText, HeaderFont);
            array[i] = SizeReader.sje(ref sizeF);
            LineDrawer.qlv(graphics, gridPen, x, CursorY, SizeReader.sje(ref sizeF), SizeHelper.qmh(ref sizeF));
            TextDrawer.qmd(graphics, currentText, HeaderFont, BrushProvider.qmb(), x + SizeReader.sje(ref sizeF) / ConstantProvider.ohe(3), CursorY, stringFormat);
            x += SizeReader.sje(ref sizeF);
        }
        // These two RuleDrawer.tdr calls use the final x, so the lines they draw depend on how
        // wide all eight headers measured.
        RuleDrawer.tdr(graphics, gridPen, LeftMargin, LineWidth, x, LineWidth);
        RuleDrawer.tdr(graphics, gridPen, x, LineWidth, x, CursorY);
        if (Logo != null)
        {
            // In a checked context, a float-to-int cast that falls outside int's range throws
            // OverflowException instead of wrapping, so an extreme font metric fails loudly here.
            checked
            {
                ImageDrawer.qmn(graphics, Logo, (int)x + 3, (int)LineWidth, (int)(ConstantProvider.ohf(216) * FontMetrics.qlj(bodyFont)), (int)(ConstantProvider.ohf(217) * FontMetrics.qlj(bodyFont)));
            }
        }
        // sizeF still holds the measurement of the last header only, so that single height becomes
        // the height of both rows when CursorY advances.
        rowHeight = SizeHelper.qmh(ref sizeF);
        CursorY += rowHeight;
        x = MarginMath.sur(margins);
        // Stops one column short: indices 0 to 6 come from ColorCache, and the last column is
        // filled separately with the summary text.
        for (int i = 0; i < array2.Length - 1; i++)
        {
            // The lookup key is a fixed prefix with the column index appended, so index 2 reads
            // the entry whose key ends in "2".
            currentText = StringAppender.ovq(StringTable.GetString(336969), IntToString.pvz(ref i));
            currentText = ObjectToString.ovo(HashtableReader.ppc(ColorCache, currentText));
            // An empty lookup result is swapped for a fixed placeholder, so the cell never prints
            // blank.
            if (StringEquality.pmg(currentText, ""))
            {
                currentText = StringTable.GetString(336965);
            }
            LineDrawer.qlv(graphics, gridPen, x, CursorY, array[i], rowHeight);
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), x + array[i] / ConstantProvider.ohe(3), CursorY, stringFormat);
            x += array[i];
        }
        LineDrawer.qlv(graphics, gridPen, x, CursorY, array[array2.Length - 1], rowHeight);
        TextDrawer.qmd(graphics, summary, bodyFont, BrushProvider.qmb(), x + array[array2.Length - 1] / ConstantProvider.ohe(3), CursorY, stringFormat);
        x += array[array2.Length - 1];
        CursorY += rowHeight;
        Scale = CursorY;
    }

    /// <summary>
    /// Draws the first five vertical header cells from HeaderLabels starting at the page's left
    /// margin, then stores the right edge in LeftMargin. The widths are HeaderHeight for indices 0
    /// to 2, FooterHeight for 3 and columnWidth for 4. For example, with a 50 start, HeaderHeight
    /// 60, FooterHeight 80 and columnWidth 30, the edges fall at 110, 170, 230, 310 and 340, and
    /// LeftMargin ends at 340.
    /// </summary>
    private void PrintColumnHeaders(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        float left = MarginMath.sur(MarginReader.sup(PageBoundsProvider.sun(b)));
        SizeF sizeF = default(SizeF);
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        StringFormatFlagsSetter.tdt(stringFormat, StringFormatFlags.DirectionVertical);
        // Label 4 is measured first, and its width plus a constant becomes RightMargin, the shared
        // height of every full header cell in this method and in the later header groups.
        sizeF = TextMeasurer.qmf(graphics, ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, 4)), HeaderFont);
        RightMargin = SizeReader.sje(ref sizeF) + ConstantProvider.ohe(20);
        for (int i = 0; i < 5; i++)
        {
            float num;
            if (i == 3)
            {
                num = FooterHeight;
            }
            else if (i == 4)
            {
                num = columnWidth;
            }
            else
            {
                num = HeaderHeight;
            }
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, i));
            sizeF = TextMeasurer.qmf(graphics, currentText, HeaderFont);
            LineDrawer.qlv(graphics, gridPen, left, CursorY, num, RightMargin);
            // With vertical text, the measured height term is subtracted from the horizontal
            // offset to pull the text back toward the column centre.
            TextDrawer.qmd(graphics, currentText, HeaderFont, BrushProvider.qmb(), left + (num / ConstantProvider.ohe(3) - SizeHelper.qmh(ref sizeF) / ConstantProvider.ohe(3)), CursorY + RightMargin / ConstantProvider.ohe(3), stringFormat);
            left += num;
        }
        LeftMargin = left;
    }

    /// <summary>
    /// Draws the value row under the first five header columns. It restarts at the page's left
    /// margin and reuses the same width choice per index as PrintColumnHeaders, so each value sits
    /// below its header. Each cell is as tall as its own measured text.
    /// </summary>
    private void PrintColumnValues(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        float left = MarginMath.sur(MarginReader.sup(PageBoundsProvider.sun(b)));
        SizeF sizeF = default(SizeF);
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        for (int i = 0; i < 5; i++)
        {
            float num;
            if (i == 3)
            {
                num = FooterHeight;
            }
            else if (i == 4)
            {
                num = columnWidth;
            }
            else
            {
                num = HeaderHeight;
            }
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, i));
            if (StringEquality.pmg(currentText, ""))
            {
                currentText = StringTable.GetString(343882);
            }
            sizeF = TextMeasurer.qmf(graphics, currentText, bodyFont);
            // ColumnSpacing is overwritten on every pass, so it ends up holding the text height of
            // the fifth value.
            ColumnSpacing = SizeHelper.qmh(ref sizeF);
            LineDrawer.qlv(graphics, gridPen, left, CursorY, num, SizeHelper.qmh(ref sizeF));
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left + num / ConstantProvider.ohe(3), CursorY, stringFormat);
            left += num;
        }
        LeftMargin = left;
    }

    /// <summary>
    /// Draws a header group to the right of LeftMargin. A title band of the group title's height
    /// sits on top of vertical labels 5 to ohc(21)-1, and two further full-height label cells
    /// follow. It then checks whether the group ran past the page.
    /// </summary>
    private void PrintDetailRows(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF sizeF = default(SizeF);
        float groupHeight = ConstantProvider.ohe(0);
        string groupTitle = StringTable.GetString(345783);
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        StringFormatFlagsSetter.tdt(stringFormat, StringFormatFlags.DirectionVertical);
        sizeF = TextMeasurer.qmf(graphics, groupTitle, HeaderFont);
        groupHeight = SizeHelper.qmh(ref sizeF);
        for (int i = 5; i < ConstantProvider.ohc(21); i++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, i));
            sizeF = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
            // Labels sit below the title band, so their height is RightMargin minus the band
            // height, which keeps the group's bottom edge level with the full-height cells.
            LineDrawer.qlv(graphics, gridPen, left, CursorY + groupHeight, columnWidth, RightMargin - groupHeight);
            TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), left, CursorY + groupHeight + (RightMargin - groupHeight) / ConstantProvider.ohe(3), stringFormat);
            left += columnWidth;
        }
        // The format flags are switched only while drawing the horizontal title band, then
        // switched back so the following label cells are drawn vertically again.
        StringFormatFlagsSetter.tdt(stringFormat, StringFormatFlags.DirectionRightToLeft);
        // The band spans from the group's starting LeftMargin to the current left, so its width
        // equals the combined width of all cells in the loop.
        LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, left - LeftMargin, groupHeight);
        TextDrawer.qmd(graphics, groupTitle, HeaderFont, BrushProvider.qmb(), LeftMargin + (left - LeftMargin) / ConstantProvider.ohe(3), CursorY, stringFormat);
        StringFormatFlagsSetter.tdt(stringFormat, StringFormatFlags.DirectionVertical);

        currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, ConstantProvider.ohc(21)));
        sizeF = TextMeasurer.qmf(graphics, currentText, bodyFont);
        LineDrawer.qlv(graphics, gridPen, left, CursorY, columnWidth, RightMargin);
        TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left, CursorY + RightMargin / ConstantProvider.ohe(3), stringFormat);
        left += columnWidth;

        currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, 14));
        sizeF = TextMeasurer.qmf(graphics, currentText, bodyFont);
        LineDrawer.qlv(graphics, gridPen, left, CursorY, columnWidth, RightMargin);
        TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left, CursorY + RightMargin / ConstantProvider.ohe(3), stringFormat);
        left += columnWidth;

        // LeftMargin must be updated before the bounds check because that check compares it
        // against the page.
        LeftMargin = left;
        Rectangle bounds = MarginCalculator.sub(b);
        // IsDirty suppresses the prompt once the user has answered Yes, so later overflowing
        // groups do not ask again.
        if (LeftMargin > SelfInstanceHolder515.sal(ref bounds) && !IsDirty)
        {
            if (MessageDisplay.qef(StringTable.GetString(345770), StringTable.GetString(345631), MessageBoxButtons.YesNo, (MessageBoxIcon)ConstantProvider.ohc(8)) == DialogResult.No)
            {
                // A No answer calls PageEndMarker.sud with true and returns, leaving LeftMargin
                // already advanced.
                PageEndMarker.sud(b, true);
                return;
            }
            IsDirty = true;
        }
    }

    /// <summary>
    /// Draws value cells 5 to 14 of ColumnTitles, each columnWidth wide, continuing from
    /// LeftMargin. Empty values are replaced by a fixed placeholder, and LeftMargin is moved to the
    /// end of the row.
    /// </summary>
    private void PrintSummaryRow(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float num = LeftMargin;
        SizeF sizeF = default(SizeF);
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        for (int k = 5; k < 15; k++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, k));
            if (StringEquality.pmg(currentText, ""))
            {
                currentText = StringTable.GetString(355039);
            }
            sizeF = TextMeasurer.qmf(graphics, currentText, bodyFont);
            LineDrawer.qlv(graphics, gridPen, num, CursorY, columnWidth, SizeHelper.qmh(ref sizeF));
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), num + columnWidth / ConstantProvider.ohe(3), CursorY, stringFormat);
            num += columnWidth;
        }
        LeftMargin = num;
    }

    /// <summary>
    /// Same layout as PrintDetailRows for labels 15 to ohc(40)-1 under its own title band, but
    /// without the trailing full-height cells. It ends with the same overflow prompt.
    /// </summary>
    private void PrintDetailPage(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF sizeF = default(SizeF);
        float groupHeight = ConstantProvider.ohe(0);
        string groupTitle = StringTable.GetString(354989);
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        StringFormatFlagsSetter.tdt(stringFormat, StringFormatFlags.DirectionVertical);
        sizeF = TextMeasurer.qmf(graphics, groupTitle, HeaderFont);
        groupHeight = SizeHelper.qmh(ref sizeF);
        for (int j = 15; j < ConstantProvider.ohc(40); j++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, j));
            sizeF = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
            LineDrawer.qlv(graphics, gridPen, left, CursorY + groupHeight, columnWidth, RightMargin - groupHeight);
            TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), left, CursorY + groupHeight + (RightMargin - groupHeight) / ConstantProvider.ohe(3), stringFormat);
            left += columnWidth;
        }
        StringFormatFlagsSetter.tdt(stringFormat, StringFormatFlags.DirectionRightToLeft);
        LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, left - LeftMargin, groupHeight);
        TextDrawer.qmd(graphics, groupTitle, HeaderFont, BrushProvider.qmb(), LeftMargin + (left - LeftMargin) / ConstantProvider.ohe(3), CursorY, stringFormat);
        LeftMargin = left;
        Rectangle bounds = MarginCalculator.sub(b);
        if (LeftMargin > SelfInstanceHolder515.sal(ref bounds) && !IsDirty)
        {
            if (MessageDisplay.qef(StringTable.GetString(355800), StringTable.GetString(430056), MessageBoxButtons.YesNo, (MessageBoxIcon)ConstantProvider.ohc(8)) == DialogResult.No)
            {
                PageEndMarker.sud(b, true);
                return;
            }
            IsDirty = true;
        }
    }

    /// <summary>
    /// Value cells for ColumnTitles 15 to ohc(40)-1 at columnWidth each, matching the header group
    /// drawn by PrintDetailPage.
    /// </summary>
    private void PrintSummaryTotals(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float num = LeftMargin;
        SizeF sizeF = default(SizeF);
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        for (int j = 15; j < ConstantProvider.ohc(40); j++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, j));
            if (StringEquality.pmg(currentText, ""))
            {
                currentText = StringTable.GetString(427548);
            }
            sizeF = TextMeasurer.qmf(graphics, currentText, bodyFont);
            LineDrawer.qlv(graphics, gridPen, num, CursorY, columnWidth, SizeHelper.qmh(ref sizeF));
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), num + columnWidth / ConstantProvider.ohe(3), CursorY, stringFormat);
            num += columnWidth;
        }
        LeftMargin = num;
    }

    /// <summary>
    /// Last header group: labels from ohc(40) through ohc(30) inclusive under a title band. Index
    /// ohc(20) is omitted when IsHeaderVisible is false. Indices ohc(20) and ohc(30) are
    /// columnWidth wide, and the rest are HeaderHeight wide. The cell at ohc(30) shows fixed text
    /// instead of a label. The same overflow prompt follows.
    /// </summary>
    private void PrintFooterSection(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF totalWidth = default(SizeF);
        float groupHeight = ConstantProvider.ohe(0);
        string groupTitle = StringTable.GetString(427368);
        StringFormat stringFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(stringFormat, StringAlignment.Center);
        StringFormatFlagsSetter.tdt(stringFormat, StringFormatFlags.DirectionVertical);
        totalWidth = TextMeasurer.qmf(graphics, groupTitle, HeaderFont);
        groupHeight = SizeHelper.qmh(ref totalWidth);
        for (int k = ConstantProvider.ohc(40); k <= ConstantProvider.ohc(30); k++)
        {
            // Skipping here, before the width is chosen, means a hidden cell takes no horizontal
            // space, so the band and LeftMargin shrink by its width.
            if (k == ConstantProvider.ohc(20) && !IsHeaderVisible)
            {
                continue;
            }
            float num;
            if (k == ConstantProvider.ohc(20) || k == ConstantProvider.ohc(30))
            {
                num = columnWidth;
            }
            else
            {
                num = HeaderHeight;
            }
            if (k == ConstantProvider.ohc(30))
            {
                currentText = StringTable.GetString(438924);
            }
            else
            {
                currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, k));
            }
            totalWidth = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
            LineDrawer.qlv(graphics, gridPen, left, CursorY + groupHeight, num, RightMargin - groupHeight);
            // The text offset uses the same measured-height adjustment as PrintColumnHeaders,
            // because these cells can be HeaderHeight wide rather than columnWidth.
            TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), left + (num / ConstantProvider.ohe(3) - SizeHelper.qmh(ref totalWidth) / ConstantProvider.ohe(3)), CursorY + groupHeight + (RightMargin - groupHeight) / ConstantProvider.ohe(3), stringFormat);
            left += num;
        }
        StringFormatFlagsSetter.tdt(stringFormat, StringFormatFlags.DirectionRightToLeft);
        LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, left - LeftMargin, groupHeight);
        TextDrawer.qmd(graphics, groupTitle, HeaderFont, BrushProvider.qmb(), LeftMargin + (left - LeftMargin) / ConstantProvider.ohe(3), CursorY, stringFormat);
        LeftMargin = left;
        Rectangle bounds = MarginCalculator.sub(b);
        // The comparison uses the updated LeftMargin, so the prompt reflects the combined width of
        // every band drawn so far on this line.
        if (LeftMargin > SelfInstanceHolder515.sal(ref bounds) && !IsDirty)
        {
            if (MessageDisplay.qef(StringTable.GetString(439731), StringTable.GetString(449371), MessageBoxButtons.YesNo, (MessageBoxIcon)ConstantProvider.ohc(8)) == DialogResult.No)
            {
                PageEndMarker.sud(b, true);
                return;
            }
            IsDirty = true;
        }
    }
}
