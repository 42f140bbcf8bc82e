/*
 * Draws parts of a printed report page onto the graphics in the PrintPageEventArgs: a
 * caption-and-title strip, a wide header row, a table of up to five data rows per page, and a
 * four-column table parsed from tab-separated text. Each method starts at the left page margin and
 * moves down the page through the shared CursorY field, adding the height of what it draws. Calls
 * within one page must therefore come in top-to-bottom order. Every method also rewrites
 * LeftMargin, and DrawRowsPage keeps a running total in GroupSpacing and stores a resized stamp in
 * StampImage.
 */
#pragma warning disable
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrintDocument : PrintDocument
{
    /// <summary>
    /// Draws a seven-column header row and then the data rows of the given 1-based page from
    /// Columns, five rows per page, with an optional stamp image to the right. The rows are
    /// Hashtables, and each cell is read from them by key.
    /// </summary>
    private void DrawRowsPage(PrintPageEventArgs e, int page)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(e);
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
        float x = MarginMath.sur(margins);
        SizeF size = default(SizeF);
        float[] widths = new float[7];
        float rowHeight = ConstantProvider.ohe(0);
        string[] headers = new string[7];
        headers[0] = StringTable.GetString(542528);
        headers[1] = StringTable.GetString(542499);
        headers[2] = StringTable.GetString(542495);
        headers[3] = StringTable.GetString(542489);
        headers[4] = StringTable.GetString(542483);
        headers[5] = StringTable.GetString(542477);
        headers[6] = StringTable.GetString(542470);
        string[] cells = { "", "", "", "", "", "", "" };
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        LeftMargin = MarginMath.sur(margins);
        Hashtable row = null;
        // Saves the table's top y before any row is drawn; the stamp is later placed at this
        // height.
        LineWidth = CursorY;

        for (int column = 0; column < headers.Length; column++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(headers, column));
            size = TextMeasurer.qmf(graphics, currentText, HeaderFont);
            widths[column] = SizeReader.sje(ref size);
            // The last column is not sized to its caption. It takes the page width left after the
            // previous columns, the right margin and a stamp-sized reserve, so the table reaches
            // the page's right side. Its caption text is replaced here, but `size` still holds the
            // measurement of the original caption.
            if (column == 6)
            {
                currentText = StringTable.GetString(542394);
                Rectangle bounds = BoundsReader.sut(e);
                widths[column] = (float)(SelfInstanceHolder515.sal(ref bounds) - x - HeightCalc.sux(margins) - SizeHelper.qmh(ref size) * ConstantProvider.ohe(3) * ConstantProvider.ohe(19) * ConstantProvider.ohf(218));
            }
            LineDrawer.qlv(graphics, gridPen, x, CursorY, widths[column], SizeHelper.qmh(ref size) * ConstantProvider.ohe(3));
            // The text is placed at the cell's left edge plus its width divided by a
            // ConstantProvider value, with the format's alignment set to Center.
            TextDrawer.qmd(graphics, currentText, HeaderFont, BrushProvider.qmb(), x + widths[column] / ConstantProvider.ohe(3), CursorY, format);
            x += widths[column];
        }

        // The row height comes from the last header measured, so every data row on the page shares
        // the header row's height.
        rowHeight = SizeHelper.qmh(ref size) * ConstantProvider.ohe(3);
        CursorY += rowHeight;
        x = LeftMargin;
        // Uses the same product as the stamp reserve in the last column's width.
        BottomMargin = (float)(SizeHelper.qmh(ref size) * ConstantProvider.ohe(3) * ConstantProvider.ohe(19) * ConstantProvider.ohf(218));

        // With five rows per page, page 1 covers indices 1..5 and page 2 covers 6..10. Indices are
        // 1-based, hence Columns[index - 1]. The Count check stops at the end of the list, so the
        // last page may draw fewer than five rows.
        for (int index = page * 5 - 4; index <= page * 5; index++)
        {
            if (Columns.Count >= index)
            {
                row = (Hashtable)Columns[index - 1];
                // The cells are cleared for each row, so a key missing from this Hashtable shows
                // as empty instead of keeping the previous row's value.
                for (int k = 0; k < cells.Length; k++)
                    cells[k] = "";
                // The first column shows the row's overall 1-based position, not its position on
                // the page.
                cells[0] = IntToString.pvz(ref index);
                if (KeyChecker.ppa(row, StringTable.GetString(542382)))
                    cells[1] = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(542382)));
                if (KeyChecker.ppa(row, StringTable.GetString(542352)))
                    cells[2] = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(542352)));
                if (KeyChecker.ppa(row, StringTable.GetString(542337)))
                    cells[3] = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(542337)));
                if (KeyChecker.ppa(row, StringTable.GetString(542307)))
                    cells[4] = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(542307)));
                if (KeyChecker.ppa(row, StringTable.GetString(542292)))
                    cells[5] = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(542292)));
                if (KeyChecker.ppa(row, StringTable.GetString(542261)))
                    cells[6] = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(542261)));

                x = LeftMargin;
                for (int column = 0; column < cells.Length; column++)
                {
                    // Non-empty numeric values in column 4 are added to GroupSpacing, and column 5
                    // then shows the running total. This method never resets GroupSpacing, so the
                    // total also includes rows added by earlier calls. For example, values 3 and 4
                    // on successive rows show 3 and then 7.
                    if (column == 4 && StringComparer2.pho(cells[column], "") && NumberParser2.IsNumericText(cells[column]))
                        GroupSpacing += NumberParser.qez(cells[column]);
                    currentText = (column == 5) ? SelfInstanceHolder082.qsz(ref GroupSpacing) : cells[column];
                    // An empty cell is replaced by a fixed string from StringTable.
                    if (StringEquality.pmg(currentText, ""))
                        currentText = StringTable.GetString(541824);
                    LineDrawer.qlv(graphics, gridPen, x, CursorY, widths[column], rowHeight);
                    TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), x + widths[column] / ConstantProvider.ohe(3), CursorY, format);
                    x += widths[column];
                }
                CursorY += rowHeight;
            }
        }

        // The stamp is redrawn into a new bitmap whose size comes from the row height, then drawn
        // at the stored top y. The checked casts throw OverflowException if a product exceeds int
        // range.
        if (StampBitmap != null)
        {
            Bitmap stamp = BitmapFactory.tej(checked((int)(rowHeight * ConstantProvider.ohe(19) * ConstantProvider.ohf(218))), checked((int)(rowHeight * ConstantProvider.ohe(19))));
            Graphics stampGraphics = SelfInstanceHolder512.saf(stamp);
            // The temporary Graphics is released in finally, so it is freed even if the drawing
            // throws.
            try
            {
                checked
                {
                    ImageDrawer.qmn(stampGraphics, StampBitmap, 0, 0, (int)(rowHeight * ConstantProvider.ohe(19) * ConstantProvider.ohf(218)), (int)(rowHeight * ConstantProvider.ohe(19)));
                }
            }
            finally
            {
                if (stampGraphics != null)
                    DisposeHelper.ont(stampGraphics);
            }
            StampImage = stamp;
            if (StampImage != null)
            {
                checked
                {
                    // x is the right edge of the last row drawn, or LeftMargin if no row was drawn
                    // on this page, so the stamp sits just right of the table.
                    ImageDrawer.qmn(graphics, StampImage, (int)x, (int)LineWidth, SelfInstanceHolder438.run(StampImage), SelfInstanceHolder437.rul(StampImage));
                }
            }
            LineDrawer.qlv(graphics, gridPen, x, LineWidth, SelfInstanceHolder438.run(StampImage), SelfInstanceHolder437.rul(StampImage));
            SelfInstanceHolder443.rux(stamp);
        }
        // Leaves one more row height of space below the table.
        CursorY += rowHeight;
    }

    /// <summary>
    /// Draws four captions side by side, each as wide as its measured text, followed by a title box
    /// of FooterHeight times a constant. LeftMargin ends at the left edge of the title box. CursorY
    /// advances only by the title's height, even when a caption is taller.
    /// </summary>
    private void DrawTitle(PrintPageEventArgs e)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(e);
        float x = MarginMath.sur(MarginReader.sup(PageBoundsProvider.sun(e)));
        SizeF size = default(SizeF);
        string title = StringTable.GetString(635907);
        string[] captions = new string[4];
        captions[0] = StringTable.GetString(547900);
        captions[1] = StringTable.GetString(635936);
        captions[2] = StringTable.GetString(635925);
        captions[3] = StringTable.GetString(635917);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        size = TextMeasurer.qmf(graphics, title, HeaderFont);
        float titleHeight = SizeHelper.qmh(ref size);
        float footerHeight = FooterHeight;
        LeftMargin = x;

        for (int column = 0; column < 4; column++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(captions, column));
            size = TextMeasurer.qmf(graphics, currentText, HeaderFont);
            LineDrawer.qlv(graphics, gridPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
            TextDrawer.qmd(graphics, currentText, HeaderFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), CursorY, format);
            x += SizeReader.sje(ref size);
        }

        // The title box is moved down by the title height divided by a constant, so it is offset
        // from the caption row's top.
        LineDrawer.qlv(graphics, gridPen, x, CursorY + titleHeight / ConstantProvider.ohe(3), footerHeight * ConstantProvider.ohe(20), titleHeight);
        TextDrawer.qmd(graphics, title, HeaderFont, BrushProvider.qmb(), x + footerHeight * ConstantProvider.ohe(20) / ConstantProvider.ohe(3), CursorY + titleHeight / ConstantProvider.ohe(3), format);
        LeftMargin = x;
        CursorY += titleHeight;
    }

    /// <summary>
    /// Builds four-column rows from one tab-separated entry of Headers and draws them. The column
    /// widths come from four captions, which are measured here but not drawn.
    /// </summary>
    private void LoadRowsFromLines(PrintPageEventArgs e)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(e);
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
        float x = MarginMath.sur(margins);
        SizeF size = default(SizeF);
        float[] widths = new float[4];
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        ArrayList rows = ListFactory2.qcv();
        string[] captions = new string[4];
        captions[0] = StringTable.GetString(642042);
        captions[1] = StringTable.GetString(642031);
        captions[2] = StringTable.GetString(642020);
        captions[3] = StringTable.GetString(642012);
        string[] cells = { "", "", "", "" };
        string line = "";
        string[] parts = null;
        string[] fields = null;
        LeftMargin = x;
        // The Headers entry to parse is chosen by Subtitle, converted through
        // SelfInstanceHolder083.qtb. If that index is outside Headers, no rows are produced.
        int index = SelfInstanceHolder083.qtb(Subtitle);

        for (int column = 0; column < 4; column++)
        {
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(captions, column));
            size = TextMeasurer.qmf(graphics, currentText, HeaderFont);
            // After this loop, `size` holds the last caption's measurement, and its height becomes
            // the height of every drawn row.
            widths[column] = SizeReader.sje(ref size);
        }

        try
        {
            if (Headers.Count > index)
            {
                line = ObjectToString.ovo(Headers[index]);
                parts = StringSplitter.qgj(line, new char[] { '\t' });
                for (int i = 0; i < parts.Length; i++)
                {
                    line = ObjectToString.ovo(SelfInstanceHolder075.qsl(parts, i));
                    // Only tab-separated parts that contain the marker string are used. Each is
                    // split on a character from ConstantProvider into a 1-based row number, a
                    // field key and a value.
                    if (StringIndexOf.qgl(line, StringTable.GetString(642002)) > -1)
                    {
                        fields = StringSplitter.qgj(line, new char[] { (char)ConstantProvider.ohc(139) });
                        // A row number of zero or less is skipped. A larger number pads the list
                        // with blank rows, so parts can arrive in any order. For example, row 3
                        // arriving first creates rows 1 to 3, and rows 1 and 2 stay blank until
                        // filled. A later part for the same row and key overwrites the earlier
                        // value, and an unknown key changes nothing.
                        if (SelfInstanceHolder083.qtb(fields[0]) > 0)
                        {
                            while (rows.Count < SelfInstanceHolder083.qtb(fields[0]))
                            {
                                ListAppender.qex(rows, new string[] { "", "", "", "" });
                            }
                            cells = (string[])rows[SelfInstanceHolder083.qtb(fields[0]) - 1];
                            if (StringEquality.pmg(fields[1], StringTable.GetString(641993)))
                                cells[0] = fields[2];
                            else if (StringEquality.pmg(fields[1], StringTable.GetString(641979)))
                                cells[1] = fields[2];
                            else if (StringEquality.pmg(fields[1], StringTable.GetString(641967)))
                                cells[2] = fields[2];
                            else if (StringEquality.pmg(fields[1], StringTable.GetString(641953)))
                                cells[3] = fields[2];
                            ListItemSetter.qhx(rows, SelfInstanceHolder083.qtb(fields[0]) - 1, cells);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception stops the parsing, such as a part with fewer than three fields or a
            // row number qtb cannot convert. The exception is shown in an error message box, and
            // the rows parsed before it are still drawn below.
            MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(641937), ObjectToString.ovo(ex)), StringTable.GetString(641893), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
        {
            // Each row starts again at the left page margin, not at LeftMargin.
            x = MarginMath.sur(margins);
            cells = (string[])rows[rowIndex];
            for (int column = 0; column < cells.Length; column++)
            {
                currentText = "";
                currentText = cells[column];
                if (StringEquality.pmg(currentText, ""))
                    currentText = StringTable.GetString(641887);
                LineDrawer.qlv(graphics, gridPen, x, CursorY, widths[column], SizeHelper.qmh(ref size));
                TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), x + widths[column] / ConstantProvider.ohe(3), CursorY, format);
                x += widths[column];
            }
            CursorY += SizeHelper.qmh(ref size);
        }
    }

    /// <summary>
    /// Draws a line of text above a 29-column header row. Each column is as wide as its bold
    /// caption, and three captions are widened by a constant factor. The font is built from a
    /// family name in StringTable and BodySize.
    /// </summary>
    private void DrawColumnHeaders(PrintPageEventArgs e)
    {
        Graphics graphics = SelfInstanceHolder507.rzv(e);
        float x = MarginMath.sur(MarginReader.sup(PageBoundsProvider.sun(e)));
        SizeF size = default(SizeF);
        string[] captions = new string[29];
        captions[0] = StringTable.GetString(641844);
        captions[1] = StringTable.GetString(641840);
        captions[2] = StringTable.GetString(641835);
        captions[3] = StringTable.GetString(641829);
        captions[4] = StringTable.GetString(641824);
        captions[5] = StringTable.GetString(641820);
        captions[6] = StringTable.GetString(641814);
        captions[7] = StringTable.GetString(641809);
        captions[8] = StringTable.GetString(641803);
        captions[9] = StringTable.GetString(641797);
        captions[10] = StringTable.GetString(641792);
        captions[11] = StringTable.GetString(641787);
        captions[12] = StringTable.GetString(641782);
        captions[13] = StringTable.GetString(641772);
        captions[14] = StringTable.GetString(641767);
        captions[15] = StringTable.GetString(641739);
        captions[16] = StringTable.GetString(641736);
        captions[17] = StringTable.GetString(641727);
        captions[18] = StringTable.GetString(641715);
        captions[19] = StringTable.GetString(641702);
        captions[20] = StringTable.GetString(641690);
        captions[21] = StringTable.GetString(641677);
        captions[22] = StringTable.GetString(641668);
        captions[23] = StringTable.GetString(641663);
        captions[24] = StringTable.GetString(641654);
        captions[25] = StringTable.GetString(641645);
        captions[26] = StringTable.GetString(641637);
        captions[27] = StringTable.GetString(641596);
        captions[28] = StringTable.GetString(641502);
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, StringAlignment.Center);
        LeftMargin = x;
        Font font = FontFactory.szd(StringTable.GetString(641850), BodySize);
        Font boldFont = FontStyleFactory.shu(StringTable.GetString(641850), FontMetrics.qlj(font), FontStyle.Bold);

        // When IsCanceled is set, captions are changed through ListFiller.tel and a fixed notice
        // is drawn. The notice is measured with the bold font but drawn with HeaderFont, and a
        // larger gap is left below it. Column 0 is then left out of the header row.
        if (IsCanceled)
        {
            ListFiller.tel(captions, StringTable.GetString(642621), 1);
            currentText = StringTable.GetString(642616);
            size = TextMeasurer.qmf(graphics, currentText, boldFont);
            TextDrawer.qmd(graphics, currentText, HeaderFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), CursorY, format);
            CursorY += SizeHelper.qmh(ref size) * ConstantProvider.ohe(3);
        }
        else
        {
            // Otherwise the Headers entry chosen by Subtitle is searched for its first
            // tab-separated part containing the marker. That part is drawn with a prefix, and the
            // break stops the search after the first match. If no part matches, nothing is drawn
            // and CursorY does not move.
            int index = SelfInstanceHolder083.qtb(Subtitle);
            string line = "";
            string[] parts = null;
            if (Headers.Count > index)
            {
                line = ObjectToString.ovo(Headers[index]);
                parts = StringSplitter.qgj(line, new char[] { '\t' });
                for (int i = 0; i < parts.Length; i++)
                {
                    line = ObjectToString.ovo(SelfInstanceHolder075.qsl(parts, i));
                    if (StringIndexOf.qgl(line, StringTable.GetString(642594)) > -1)
                    {
                        currentText = StringAppender.ovq(StringTable.GetString(642485), line);
                        size = TextMeasurer.qmf(graphics, currentText, boldFont);
                        TextDrawer.qmd(graphics, currentText, boldFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), CursorY, format);
                        CursorY += SizeHelper.qmh(ref size);
                        break;
                    }
                }
            }
        }

        for (int column = 0; column < captions.Length; column++)
        {
            if (IsCanceled && column == 0)
                continue;
            currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(captions, column));
            size = TextMeasurer.qmf(graphics, currentText, boldFont);
            // The widening checks compare the caption text with strings loaded from fixed ids.
            // Three of these ids are the same as those used for captions 7, 15 and 4, so those
            // columns are widened.
            if (StringEquality.pmg(currentText, StringTable.GetString(642442)))
                SizeAdjuster.tbv(ref size, SizeReader.sje(ref size) * ConstantProvider.ohe(3));
            if (StringEquality.pmg(currentText, StringTable.GetString(641809)) || StringEquality.pmg(currentText, StringTable.GetString(641739)))
                SizeAdjuster.tbv(ref size, SizeReader.sje(ref size) * ConstantProvider.ohe(157));
            if (StringEquality.pmg(currentText, StringTable.GetString(641824)))
                SizeAdjuster.tbv(ref size, SizeReader.sje(ref size) * ConstantProvider.ohe(157));
            LineDrawer.qlv(graphics, gridPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
            TextDrawer.qmd(graphics, currentText, boldFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), CursorY, format);
            x += SizeReader.sje(ref size);
        }
        // LeftMargin ends at the header row's right edge. The next row starts one caption height
        // lower, using the last caption measured.
        LeftMargin = x;
        CursorY += SizeHelper.qmh(ref size);
    }
}
