/*
 * Draws the header bands of a printed report as rows of bordered cells. Each method starts at
 * LeftMargin, moves a local left edge rightward cell by cell, and writes that edge back to
 * LeftMargin, so groups called one after another sit side by side at the same CursorY. Title and
 * lookup methods fill one row of cells with bodyFont text from ColumnTitles or ImageCache, and use
 * a StringTable fallback when the text is empty. Label-group methods draw labels from
 * HeaderLabels, PageLabels or NoteLabels below a caption band that spans all their cells. When the
 * groups drawn so far pass the margin bound and IsDirty is false, they ask the user a Yes/No
 * question. DrawLabelValues, DrawRowTotals and DrawRowSummary draw value and closing rows; only
 * the last two move CursorY down.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrintDocument : PrintDocument
{
    /// <summary>
    /// The value row for the column range ending at ohc(30). It shares that range with
    /// PrintFooterSection, so its cell widths have to stay in step with that row.
    /// </summary>
    private void DrawLeadingColumnTitles(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        // The upper bound is inclusive, so the ohc(30) column is drawn in this loop and takes the
        // ImageCache branch below.
        for (int column = ConstantProvider.ohc(40); column <= ConstantProvider.ohc(30); column++)
        {
            // When IsHeaderVisible is false, `continue` skips the ohc(20) cell before left is
            // advanced. The next cell then starts where the skipped one would have, and no gap is
            // left in the row.
            if (column == ConstantProvider.ohc(20) && !IsHeaderVisible)
            {
                continue;
            }

            float cellWidth;
            // Only the ohc(20) and ohc(30) cells take columnWidth. Every other index takes
            // HeaderHeight as its width.
            if (column == ConstantProvider.ohc(20) || column == ConstantProvider.ohc(30))
            {
                cellWidth = columnWidth;
            }
            else
            {
                cellWidth = HeaderHeight;
            }

            if (column == ConstantProvider.ohc(30))
            {
                // The ohc(30) cell gets its text from ImageCache, not from ColumnTitles at that
                // index. The key is ColumnTitles[0] followed by a StringTable suffix, and the text
                // is replaced only when the lookup returns non-null.
                if (HashtableReader.ppc(ImageCache, StringAppender.ovq(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, 0)), StringTable.GetString(449306))) != null)
                {
                    currentText = ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringAppender.ovq(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, 0)), StringTable.GetString(449306))));
                }
            }
            else
            {
                currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, column));
            }

            // An empty text is swapped for a StringTable fallback, so the cell outline and its
            // text are still measured and drawn.
            if (StringEquality.pmg(currentText, ""))
            {
                currentText = StringTable.GetString(449278);
            }

            textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
            // The outline takes its height from the value SizeHelper.qmh reads off the measured
            // text, so the row is as tall as the text drawn in it.
            LineDrawer.qlv(graphics, gridPen, left, CursorY, cellWidth, SizeHelper.qmh(ref textSize));
            // The text's x position is the cell's left edge plus cellWidth divided by ohe(3). The
            // format also has centre alignment set.
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CursorY, format);
            left += cellWidth;
        }

        // Writing the right edge back lets the next group in the same pass start where this row
        // ended.
        LeftMargin = left;
    }

    private void DrawHeaderLabelGroup(PrintPageEventArgs b)
    {
        // The label groups share one pattern. They measure the caption, draw one label cell per
        // index below it, draw the caption across all the cells, and then run the margin check.
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        float captionHeight = ConstantProvider.ohe(0);
        string caption = StringTable.GetString(449252);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        StringFormatFlagsSetter.tdt(format, (StringFormatFlags)ConstantProvider.ohc(2));
        // The caption is measured before the loop because its height pushes every label cell down.
        // For example, with a captionHeight of 15 and a RightMargin of 60, the labels occupy
        // CursorY+15 through CursorY+60.
        textSize = TextMeasurer.qmf(graphics, caption, HeaderFont);
        captionHeight = SizeHelper.qmh(ref textSize);
        // These width rules match DrawTrailingColumnTitles index for index. As a result, the
        // header labels and that value row give every cell the same widths; change both together.
        for (int index = ConstantProvider.ohc(30); index < ConstantProvider.ohc(96); index++)
        {
            float cellWidth;
            if (index == ConstantProvider.ohc(97))
            {
                cellWidth = FooterHeight + columnWidth / ConstantProvider.ohe(3);
            }
            else if (index == ConstantProvider.ohc(54))
            {
                cellWidth = columnWidth;
            }
            else if (index == ConstantProvider.ohc(31))
            {
                cellWidth = HeaderHeight;
            }
            else
            {
                cellWidth = FooterHeight;
            }

            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, index));
            textSize = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
            // The label cell is RightMargin minus captionHeight tall. Together with the caption
            // band, the group fills RightMargin from CursorY.
            LineDrawer.qlv(graphics, gridPen, left, CursorY + captionHeight, cellWidth, RightMargin - captionHeight);
            // The x position combines cellWidth/ohe(3) with the measured text value over ohe(3).
            // The y position adds (RightMargin - captionHeight)/ohe(3) below the caption band.
            TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), left + (cellWidth / ConstantProvider.ohe(3) - SizeHelper.qmh(ref textSize) / ConstantProvider.ohe(3)), CursorY + captionHeight + (RightMargin - captionHeight) / ConstantProvider.ohe(3), format);
            left += cellWidth;
        }

        // The labels were drawn with the flags from ohc(2). The caption is drawn after
        // DirectionRightToLeft is passed in their place.
        StringFormatFlagsSetter.tdt(format, StringFormatFlags.DirectionRightToLeft);
        // The caption's width, left - LeftMargin, is known only once the loop has summed the
        // cells. For example, cells of 40, 30 and 30 from a LeftMargin of 100 end at left 200 and
        // give a caption 100 wide. LeftMargin must still hold the start here, so it is reassigned
        // only afterwards.
        LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, left - LeftMargin, captionHeight);
        TextDrawer.qmd(graphics, caption, HeaderFont, BrushProvider.qmb(), LeftMargin + (left - LeftMargin) / ConstantProvider.ohe(3), CursorY, format);
        LeftMargin = left;

        Rectangle marginBounds = MarginCalculator.sub(b);
        // Returns unless the new LeftMargin is past the value SelfInstanceHolder515.sal reads from
        // MarginCalculator.sub(b). It also returns when IsDirty is already set, so a set flag
        // stops the prompt from reaching any later group.
        if (!(LeftMargin > SelfInstanceHolder515.sal(ref marginBounds)) || IsDirty)
        {
            return;
        }

        // Any answer other than No sets IsDirty, which stops this prompt in every group until the
        // flag is cleared. A No answer calls PageEndMarker.sud with b and true.
        if (MessageDisplay.qef(StringTable.GetString(449215), StringTable.GetString(449081), MessageBoxButtons.YesNo, (MessageBoxIcon)ConstantProvider.ohc(8)) != DialogResult.No)
        {
            IsDirty = true;
        }
        else
        {
            PageEndMarker.sud(b, true);
        }
    }

    private void DrawTrailingColumnTitles(PrintPageEventArgs b)
    {
        // Value row paired with DrawHeaderLabelGroup. Its loop bounds and width branches repeat
        // that method's.
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        for (int column = ConstantProvider.ohc(30); column < ConstantProvider.ohc(96); column++)
        {
            float cellWidth;
            if (column == ConstantProvider.ohc(97))
            {
                cellWidth = FooterHeight + columnWidth / ConstantProvider.ohe(3);
            }
            else if (column == ConstantProvider.ohc(54))
            {
                cellWidth = columnWidth;
            }
            else if (column == ConstantProvider.ohc(31))
            {
                cellWidth = HeaderHeight;
            }
            else
            {
                cellWidth = FooterHeight;
            }

            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, column));
            if (StringEquality.pmg(currentText, ""))
            {
                // The fallback string here is a different StringTable entry from the one
                // DrawLeadingColumnTitles uses.
                currentText = StringTable.GetString(449000);
            }

            textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
            LineDrawer.qlv(graphics, gridPen, left, CursorY, cellWidth, SizeHelper.qmh(ref textSize));
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CursorY, format);
            left += cellWidth;
        }

        LeftMargin = left;
    }

    private void DrawPageLabelGroup(PrintPageEventArgs b)
    {
        // Caption over two label cells from PageLabels, each HeaderHeight wide.
        // DrawFirstLookupPair, its value row, also uses two HeaderHeight cells.
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        float captionHeight = ConstantProvider.ohe(0);
        string caption = StringTable.GetString(448970);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        StringFormatFlagsSetter.tdt(format, (StringFormatFlags)ConstantProvider.ohc(2));
        textSize = TextMeasurer.qmf(graphics, caption, HeaderFont);
        captionHeight = SizeHelper.qmh(ref textSize);
        for (int index = 0; index < ConstantProvider.ohc(2); index++)
        {
            float cellWidth = HeaderHeight;
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(PageLabels, index));
            textSize = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
            LineDrawer.qlv(graphics, gridPen, left, CursorY + captionHeight, cellWidth, RightMargin - captionHeight);
            TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), left + (cellWidth / ConstantProvider.ohe(3) - SizeHelper.qmh(ref textSize) / ConstantProvider.ohe(3)), CursorY + captionHeight + (RightMargin - captionHeight) / ConstantProvider.ohe(3), format);
            left += cellWidth;
        }

        StringFormatFlagsSetter.tdt(format, StringFormatFlags.DirectionRightToLeft);
        LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, left - LeftMargin, captionHeight);
        TextDrawer.qmd(graphics, caption, HeaderFont, BrushProvider.qmb(), LeftMargin + (left - LeftMargin) / ConstantProvider.ohe(3), CursorY, format);
        LeftMargin = left;

        Rectangle marginBounds = MarginCalculator.sub(b);
        if (!(LeftMargin > SelfInstanceHolder515.sal(ref marginBounds)) || IsDirty)
        {
            return;
        }

        // Same guard and prompt as the other label groups; only the message and caption strings
        // differ.
        if (MessageDisplay.qef(StringTable.GetString(448936), StringTable.GetString(395350), MessageBoxButtons.YesNo, (MessageBoxIcon)ConstantProvider.ohc(8)) != DialogResult.No)
        {
            IsDirty = true;
        }
        else
        {
            PageEndMarker.sud(b, true);
        }
    }

    private void DrawFirstLookupPair(PrintPageEventArgs b)
    {
        // Two value cells whose text comes from ImageCache and not from ColumnTitles.
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        // The two keys select the two lookups. Each lookup key is ColumnTitles[0], a separator
        // string, one of these keys, and the separator again.
        string[] keys = new string[ConstantProvider.ohc(2)];
        keys[0] = StringTable.GetString(395299);
        keys[1] = StringTable.GetString(395269);
        for (int index = 0; index < ConstantProvider.ohc(2); index++)
        {
            float cellWidth = HeaderHeight;
            // Resetting currentText before the lookup means a null result leaves an empty string,
            // which the check below turns into the fallback.
            currentText = "";
            if (HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, 0)), StringTable.GetString(397285), ObjectToString.ovo(SelfInstanceHolder075.qsl(keys, index)), StringTable.GetString(397285))) != null)
            {
                currentText = ObjectToString.ovo(HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, 0)), StringTable.GetString(397285), ObjectToString.ovo(SelfInstanceHolder075.qsl(keys, index)), StringTable.GetString(397285))));
            }

            if (StringEquality.pmg(currentText, ""))
            {
                currentText = StringTable.GetString(397270);
            }

            textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
            LineDrawer.qlv(graphics, gridPen, left, CursorY, cellWidth, SizeHelper.qmh(ref textSize));
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CursorY, format);
            left += cellWidth;
        }

        LeftMargin = left;
    }

    private void DrawNoteLabelGroup(PrintPageEventArgs b)
    {
        // Label group whose cells are columnWidth wide, matching DrawSecondLookupPair below.
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        float captionHeight = ConstantProvider.ohe(0);
        string caption = StringTable.GetString(397205);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        StringFormatFlagsSetter.tdt(format, (StringFormatFlags)ConstantProvider.ohc(2));
        textSize = TextMeasurer.qmf(graphics, caption, HeaderFont);
        captionHeight = SizeHelper.qmh(ref textSize);
        for (int index = 0; index < ConstantProvider.ohc(2); index++)
        {
            float cellWidth = columnWidth;
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(NoteLabels, index));
            textSize = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
            LineDrawer.qlv(graphics, gridPen, left, CursorY + captionHeight, cellWidth, RightMargin - captionHeight);
            TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), left + (cellWidth / ConstantProvider.ohe(3) - SizeHelper.qmh(ref textSize) / ConstantProvider.ohe(3)), CursorY + captionHeight + (RightMargin - captionHeight) / ConstantProvider.ohe(3), format);
            left += cellWidth;
        }

        StringFormatFlagsSetter.tdt(format, StringFormatFlags.DirectionRightToLeft);
        LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, left - LeftMargin, captionHeight);
        TextDrawer.qmd(graphics, caption, HeaderFont, BrushProvider.qmb(), LeftMargin + (left - LeftMargin) / ConstantProvider.ohe(3), CursorY, format);
        LeftMargin = left;

        Rectangle marginBounds = MarginCalculator.sub(b);
        if (!(LeftMargin > SelfInstanceHolder515.sal(ref marginBounds)) || IsDirty)
        {
            return;
        }

        // Uses its own message and caption strings; the behaviour matches the other label groups.
        if (MessageDisplay.qef(StringTable.GetString(397200), StringTable.GetString(393601), MessageBoxButtons.YesNo, (MessageBoxIcon)ConstantProvider.ohc(8)) != DialogResult.No)
        {
            IsDirty = true;
        }
        else
        {
            PageEndMarker.sud(b, true);
        }
    }

    private void DrawSecondLookupPair(PrintPageEventArgs b)
    {
        // Same lookup scheme as DrawFirstLookupPair. It uses a different key pair and separator,
        // and columnWidth cells.
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        string[] keys = new string[ConstantProvider.ohc(2)];
        keys[0] = StringTable.GetString(393460);
        keys[1] = StringTable.GetString(414889);
        for (int index = 0; index < ConstantProvider.ohc(2); index++)
        {
            float cellWidth = columnWidth;
            // Cleared for the same reason as in DrawFirstLookupPair: a null lookup must lead to
            // the fallback text.
            currentText = "";
            if (HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, 0)), StringTable.GetString(414881), ObjectToString.ovo(SelfInstanceHolder075.qsl(keys, index)), StringTable.GetString(414881))) != null)
            {
                currentText = ObjectToString.ovo(HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, 0)), StringTable.GetString(414881), ObjectToString.ovo(SelfInstanceHolder075.qsl(keys, index)), StringTable.GetString(414881))));
            }

            if (StringEquality.pmg(currentText, ""))
            {
                currentText = StringTable.GetString(414879);
            }

            textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
            LineDrawer.qlv(graphics, gridPen, left, CursorY, cellWidth, SizeHelper.qmh(ref textSize));
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left + cellWidth / ConstantProvider.ohe(3), CursorY, format);
            left += cellWidth;
        }

        LeftMargin = left;
    }

    private void DrawTrailingHeaderLabels(PrintPageEventArgs b)
    {
        // Header labels from index ohc(96) up to ohc(123), exclusive, plus one extra full-height
        // cell holding the last HeaderLabels element. PrintLeftColumn also ends in such an extra
        // cell.
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        MarginReader.sup(PageBoundsProvider.sun(b));
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        float captionHeight = ConstantProvider.ohe(0);
        string caption = StringTable.GetString(414817);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        StringFormatFlagsSetter.tdt(format, (StringFormatFlags)ConstantProvider.ohc(2));
        textSize = TextMeasurer.qmf(graphics, caption, HeaderFont);
        captionHeight = SizeHelper.qmh(ref textSize);
        for (int index = ConstantProvider.ohc(96); index < ConstantProvider.ohc(123); index++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, index));
            textSize = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
            LineDrawer.qlv(graphics, gridPen, left, CursorY + captionHeight, columnWidth, RightMargin - captionHeight);
            // Unlike the other groups, the text starts at the cell's left edge with no offset, so
            // only the centre alignment in format places it.
            TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), left, CursorY + captionHeight + (RightMargin - captionHeight) / ConstantProvider.ohe(3), format);
            left += columnWidth;
        }

        StringFormatFlagsSetter.tdt(format, StringFormatFlags.DirectionRightToLeft);
        // The caption is drawn before the extra cell is added to left, so it spans only the loop's
        // label cells.
        LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, left - LeftMargin, captionHeight);
        TextDrawer.qmd(graphics, caption, HeaderFont, BrushProvider.qmb(), LeftMargin + (left - LeftMargin) / ConstantProvider.ohe(3), CursorY, format);
        // The ohc(2) flags are restored because the caption switched them, and the extra cell
        // needs the same flags as the labels.
        StringFormatFlagsSetter.tdt(format, (StringFormatFlags)ConstantProvider.ohc(2));
        // HeaderLabels.Length - 1 picks the last element whatever the array's length. An empty
        // array would make this index -1.
        currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(HeaderLabels, HeaderLabels.Length - 1));
        textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
        // The extra cell starts at CursorY and is the full RightMargin tall, so it sits beside
        // both the caption band and the labels.
        LineDrawer.qlv(graphics, gridPen, left, CursorY, columnWidth, RightMargin);
        TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left, CursorY + RightMargin / ConstantProvider.ohe(3), format);
        left += columnWidth;
        LeftMargin = left;

        Rectangle marginBounds = MarginCalculator.sub(b);
        if (!(LeftMargin > SelfInstanceHolder515.sal(ref marginBounds)) || IsDirty)
        {
            return;
        }

        if (MessageDisplay.qef(StringTable.GetString(420862), StringTable.GetString(420728), MessageBoxButtons.YesNo, (MessageBoxIcon)ConstantProvider.ohc(8)) != DialogResult.No)
        {
            IsDirty = true;
        }
        else
        {
            PageEndMarker.sud(b, true);
        }
    }

    // OnPrintPage (PagePrinting) calls each header group and its value row under the same flag. The pairs
    // follow the column ranges: PrintFooterSection (ReportRows) and DrawLeadingColumnTitles both span
    // ohc(40)..ohc(30); DrawTrailingHeaderLabels and PrintLeftColumn (SectionTables) both end in an extra cell
    // taken from the end of their array; the rest pair by range (ohc(30)..ohc(96)) and by size (two
    // cells), in the order of this file and of the calls.
    private void PrintLeftColumnHeader(PrintPageEventArgs b) => DrawTrailingHeaderLabels(b);
    private void PrintFooterValues(PrintPageEventArgs b) => DrawLeadingColumnTitles(b);
    private void PrintBorderHeader(PrintPageEventArgs b) => DrawHeaderLabelGroup(b);
    private void PrintBorderValues(PrintPageEventArgs b) => DrawTrailingColumnTitles(b);
    private void PrintExtraHeader(PrintPageEventArgs b) => DrawPageLabelGroup(b);
    private void PrintExtraValues(PrintPageEventArgs b) => DrawFirstLookupPair(b);
    private void PrintAlternateHeader(PrintPageEventArgs b) => DrawNoteLabelGroup(b);
    private void PrintAlternateValues(PrintPageEventArgs b) => DrawSecondLookupPair(b);

    /// <summary>
    /// The value row under DrawLabels (TableBody): the record's ColumnFormats (OnPrintPage calls it only
    /// when ColumnFormats is not empty) over the same label slice, one LineSpacing cell each.
    /// </summary>
    private void DrawLabelValues(PrintPageEventArgs b, bool secondPart)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        float left = LeftMargin;
        SizeF textSize = default(SizeF);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        // Landscape chooses both the label array and the index bounds, so the value slice matches
        // the one the label row used.
        string[] labels = Landscape ? DetailLabels : SummaryLabels;
        // The second part starts at ohc(94) or ohc(22), depending on Landscape. The first part
        // starts at ohc(1).
        int first = secondPart ? (Landscape ? ConstantProvider.ohc(94) : ConstantProvider.ohc(22)) : ConstantProvider.ohc(1);
        // The second part runs to three before the array's end, by ohc(3). The first part ends at
        // ohc(40) or ohc(35).
        int last = secondPart ? labels.Length - ConstantProvider.ohc(3) : (Landscape ? ConstantProvider.ohc(40) : ConstantProvider.ohc(35));
        // The bound is inclusive and the step is ohc(3), so the indices visited are first,
        // first+ohc(3), and so on, up to last.
        for (int index = first; index <= last; index += ConstantProvider.ohc(3))
        {
            // An index past the end of ColumnFormats draws an empty cell instead of throwing, so
            // the cell count still matches the label slice.
            currentText = index < ColumnFormats.Length ? ColumnFormats[index] : "";
            textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
            // Every cell is LineSpacing wide, and its height comes from the measured text.
            LineDrawer.qlv(graphics, gridPen, left, CursorY, LineSpacing, SizeHelper.qmh(ref textSize));
            TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), left + LineSpacing / ConstantProvider.ohe(3), CursorY, format);
            left += LineSpacing;
        }
        LeftMargin = left;
    }

    /// <summary>
    /// The closing rows of a section printed to fit the width (FitToWidth): nothing else draws
    /// TotalLabels, which the constructor fills, so DrawRowTotals lays them out as one row of cells;
    /// DrawRowSummary closes with the number of records printed.
    /// </summary>
    private void DrawRowTotals(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        float left = LeftMargin;
        float height = 0f;
        foreach (string label in TotalLabels)
        {
            SizeF textSize = TextMeasurer.qmf(graphics, label, HeaderFont2);
            // height is overwritten in each pass, so CursorY moves by the last label's measured
            // value. With an empty TotalLabels it stays 0 and CursorY does not move.
            height = SizeHelper.qmh(ref textSize);
            // Each outline takes its own label's measured height. The cells are columnWidth wide
            // whatever the text length.
            LineDrawer.qlv(graphics, gridPen, left, CursorY, columnWidth, height);
            TextDrawer.qmd(graphics, label, HeaderFont2, BrushProvider.qmb(), left, CursorY, StringFormatFactory.suz());
            left += columnWidth;
        }
        // LeftMargin is not written back here. Only the cursor moves down, to the next row.
        CursorY += height;
    }

    private void DrawRowSummary(PrintPageEventArgs b)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        // The count drawn is PageImages.Count, drawn at LeftMargin. CursorY then moves down by its
        // measured height.
        currentText = PageImages.Count.ToString();
        SizeF textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
        TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), LeftMargin, CursorY, StringFormatFactory.suz());
        CursorY += SizeHelper.qmh(ref textSize);
    }
}
