/*
 * Draws a printed record sheet onto a page and frees the data it draws from. PrintPageBody lays
 * out three blocks side by side: a caption cell, a stamp image, and a two-column grid. Each grid
 * row has a label from StringTable and an optional value read from ImageCache. After those blocks
 * come full-width summary lines built by concatenation, then footer text. DrawHeaderLines and
 * DrawHeaderRule produce a header strip from Author, Company and Notes. All three drawing methods
 * read CursorY, and PrintPageBody and DrawHeaderLines write it back, so blocks stack down the page
 * in whatever order they are called. ReleaseResources empties the caches and bitmaps that
 * PrintPageBody reads.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class ReportPrintDocument : PrintDocument {

    /// <summary>
    /// Starts at the left margin and the current CursorY, draws every cell relative to those, and
    /// stores the final vertical position back in CursorY. This lets the next drawing step continue
    /// below the sheet.
    /// </summary>
    private void PrintPageBody(PrintPageEventArgs b) {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float left = MarginMath.sur(margins);
        float top = ConstantProvider.ohe(0);
        float labelWidth;
        SizeF size = default;
        Rectangle captionBounds;
        captionBounds = new Rectangle(ConstantProvider.ohc(1), ConstantProvider.ohc(1), ConstantProvider.ohc(1), ConstantProvider.ohc(1));
        int rowWidth = ConstantProvider.ohc(344);
        Font regularFont = FontFactory.szd(StringTable.GetString(474403), FontSize);
        // The small font is the regular font's size reduced by ConstantProvider.ohe(15). The later
        // rows use it so that more of them fit in the same height.
        Font smallFont = FontFactory.szd(StringTable.GetString(474403), FontMetrics.qlj(regularFont) - ConstantProvider.ohe(15));
        Font boldFont = FontStyleFactory.shu(StringTable.GetString(474403), FontMetrics.qlj(regularFont), (FontStyle)ConstantProvider.ohc(3));
        StampImage = StampBitmap;
        Background = LogoBitmap;
        LineDrawer.qlv(graphics, gridPen, left, CursorY, ConstantProvider.ohe(187), ConstantProvider.ohe(186));
        // The caption rectangle uses integer coordinates. The checked casts throw
        // OverflowException instead of wrapping if left or CursorY fall outside the int range.
        RectLeft.tdv(ref captionBounds, checked((int)left));
        RectTop.tdx(ref captionBounds, checked((int)CursorY));
        RectWidth.tdz(ref captionBounds, ConstantProvider.ohc(237));
        RectHeight.teb(ref captionBounds, ConstantProvider.ohc(345));
        TextDrawer2.tef(graphics, Caption, smallFont, BrushProvider.qmb(), RectConverter.ted(captionBounds));
        // Moves left past the caption cell. The stamp cell is then drawn immediately to its right,
        // with the same starting top.
        left += ConstantProvider.ohe(187);
        LineDrawer.qlv(graphics, gridPen, left, CursorY, ConstantProvider.ohe(188), ConstantProvider.ohe(186));
        if (StampImage != null)
        {
            checked {
                // The image is inset from the cell's corner by the small offsets added to left and
                // CursorY. The casts are checked, like the rectangle casts above.
                ImageDrawer.qmn(graphics, StampImage, (int)left + ConstantProvider.ohc(3), (int)CursorY + ConstantProvider.ohc(2), ConstantProvider.ohc(346), ConstantProvider.ohc(238));
            }
        }
        // After this step left marks the start of the label/value grid, to the right of both the
        // caption and stamp cells. Every row below is positioned from this value.
        left += ConstantProvider.ohe(188);
        top = CursorY;
        // Column width comes from measuring one label string in the small font. Row height comes
        // from the same string in the regular font. This gives wide-enough cells with regular-font
        // line spacing for the first rows.
        size = TextMeasurer.qmf(graphics, StringTable.GetString(474248), smallFont);
        labelWidth = SizeReader.sje(ref size);
        size = TextMeasurer.qmf(graphics, StringTable.GetString(474248), regularFont);
        // Each row draws the same pattern. First a label cell labelWidth wide, then its label
        // text, then a value cell filling the rest of rowWidth. For example, if labelWidth
        // measured 120, the value cell would start at left + 120 and be rowWidth - 120 wide.
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(474236), regularFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        // A value is drawn only when the ImageCache lookup returns non-null. Otherwise the row
        // keeps its label and empty value cell, so the grid shape stays the same whatever data is
        // present.
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(474228)) != null)
        {
            // Chooses between two forms of the same value. When Layout.Ratio exceeds
            // ConstantProvider.ohe(143), the string goes through ShapeSerialization.Passthrough
            // before drawing; otherwise it is drawn as ObjectToString.ovo returns it.
            if (Layout.Ratio > ConstantProvider.ohe(143))
            {
                LabelDrawer.teh(graphics, ShapeSerialization.Passthrough(ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(474228)))), regularFont, BrushProvider.qmb(), left + labelWidth, top);
            }
            else
            {
                LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(474228))), regularFont, BrushProvider.qmb(), left + labelWidth, top);
            }
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(474218), regularFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(474207)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(474207))), regularFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(474194), regularFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(474183)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(474183))), regularFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(474168), regularFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(474154)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(474154))), regularFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(478816), regularFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475874)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475874))), regularFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        // currentText is a shared scratch field, so it is reset here before the optional lookup.
        // Without the reset, text left over from an earlier row or page could be drawn in this
        // row.
        currentText = "";
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475854)) != null)
        {
            currentText = ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475854)));
        }
        top += SizeHelper.qmh(ref size);
        // Re-measures in the small font. Every row from here down to the summary lines is
        // therefore shorter than the rows above.
        size = TextMeasurer.qmf(graphics, StringTable.GetString(474248), smallFont);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(475830), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        // The value is drawn only if StringComparer2.pho reports true for currentText against the
        // empty literal. When the lookup found nothing, the reset value stays in place and goes
        // through this check.
        if (StringComparer2.pho(currentText, ""))
        {
            LabelDrawer.teh(graphics, currentText, smallFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        currentText = "";
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475806)) != null)
        {
            currentText = ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475806)));
        }
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475796)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475796))));
        }
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475782)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475782))));
        }
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(475769), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, currentText, smallFont, BrushProvider.qmb(), left + labelWidth, top);
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(474248), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475758)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475758))), smallFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(475743), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475731)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475731))), smallFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(475716), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475688)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475688))), smallFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(475629), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475604)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475604))), smallFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(475572), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475554)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475554))), smallFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(475517), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475506)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475506))), smallFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        top += SizeHelper.qmh(ref size);
        LineDrawer.qlv(graphics, gridPen, left, top, labelWidth, SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, StringTable.GetString(475494), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left + labelWidth, top, rowWidth - labelWidth, SizeHelper.qmh(ref size));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(475469)) != null)
        {
            LabelDrawer.teh(graphics, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(475469))), smallFont, BrushProvider.qmb(), left + labelWidth, top);
        }
        // A closing cell ConstantProvider.ohe(189) wide sits below the last grid row. Its height
        // is one small-font line plus ConstantProvider.ohe(190), leaving room for the Background
        // image drawn inside it.
        top += SizeHelper.qmh(ref size);
        LabelDrawer.teh(graphics, StringTable.GetString(476446), smallFont, BrushProvider.qmb(), left, top);
        LineDrawer.qlv(graphics, gridPen, left, top, ConstantProvider.ohe(189), ConstantProvider.ohe(190) + SizeHelper.qmh(ref size));
        top += SizeHelper.qmh(ref size);
        if (Background != null)
        {
            checked {
                // Background is drawn just below the closing cell's label line, with the same
                // small inset used for the stamp. The casts are checked.
                ImageDrawer.qmn(graphics, Background, (int)left + ConstantProvider.ohc(3), (int)top + ConstantProvider.ohc(2), ConstantProvider.ohc(254), ConstantProvider.ohc(8));
            }
        }
        // Skips past the image area reserved in the closing cell, so the next content does not
        // overlap it.
        top += ConstantProvider.ohe(190);
        // Ensures the block ends no higher than the bottom of the caption and stamp cells.
        // Example: with CursorY at 100 and ohe(186) returning 200, a grid ending at 250 is pushed
        // down to 300. A grid ending at 350 is left unchanged.
        if (top < CursorY + ConstantProvider.ohe(186))
        {
            top = CursorY + ConstantProvider.ohe(186);
        }
        // The summary lines span the full width, so left goes back to the margin instead of the
        // grid column.
        left = MarginMath.sur(margins);
        currentText = StringTable.GetString(476232);
        size = TextMeasurer.qmf(graphics, currentText, boldFont);
        // Fixed fragments are always appended here, even when the value after them is missing. The
        // printed line therefore keeps every fixed fragment, with empty spots where data is
        // absent.
        currentText = StringAppender.ovq(currentText, StringTable.GetString(486646));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(486624)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(486624))));
        }
        currentText = StringAppender.ovq(currentText, StringTable.GetString(491515));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(491501)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(491501))));
        }
        currentText = StringAppender.ovq(currentText, StringTable.GetString(491491));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(491486)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(491486))));
        }
        currentText = StringAppender.ovq(currentText, StringTable.GetString(491475));
        currentText = StringAppender.ovq(currentText, StringTable.GetString(491472));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(491366)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(491366))));
        }
        currentText = StringAppender.ovq(currentText, StringTable.GetString(491491));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(491250)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(491250))));
        }
        currentText = StringAppender.ovq(currentText, StringTable.GetString(491475));
        currentText = StringAppender.ovq(currentText, StringTable.GetString(491089));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(490770)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(490770))));
        }
        currentText = StringAppender.ovq(currentText, StringTable.GetString(572030));
        if (HashtableReader.ppc(ImageCache, StringTable.GetString(575579)) != null)
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(575579))));
        }
        // The summary line gets a box ConstantProvider.ohe(191) wide and one measured line high.
        // The complete concatenated text is drawn inside it.
        LineDrawer.qlv(graphics, gridPen, left, top, ConstantProvider.ohe(191), SizeHelper.qmh(ref size));
        LabelDrawer.teh(graphics, currentText, regularFont, BrushProvider.qmb(), left, top);
        top += SizeHelper.qmh(ref size);
        currentText = StringTable.GetString(575563);
        // This second line is guarded by KeyChecker.ppa on the key, not by a null check on the
        // looked-up value.
        if (KeyChecker.ppa(ImageCache, StringTable.GetString(575549)))
        {
            currentText = StringAppender.ovq(currentText, ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(575549))));
        }
        if (KeyChecker.ppa(ImageCache, StringTable.GetString(575494)))
        {
            // ConcatThree adds the separator and the value together. Unlike the first summary
            // line, a separator appears only when its value is present.
            currentText = StringJoiner.ConcatThree(currentText, StringTable.GetString(585376), ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(575494))));
        }
        currentText = StringAppender.ovq(currentText, StringTable.GetString(582094));
        currentText = StringAppender.ovq(currentText, StringTable.GetString(583511));
        if (KeyChecker.ppa(ImageCache, StringTable.GetString(583506)))
        {
            currentText = StringJoiner.ConcatThree(currentText, StringTable.GetString(583483), ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(583506))));
        }
        if (KeyChecker.ppa(ImageCache, StringTable.GetString(588394)))
        {
            currentText = StringJoiner.ConcatThree(currentText, StringTable.GetString(535982), ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(588394))));
        }
        if (KeyChecker.ppa(ImageCache, StringTable.GetString(535959)))
        {
            currentText = StringJoiner.ConcatThree(currentText, StringTable.GetString(535852), ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(535959))));
        }
        if (KeyChecker.ppa(ImageCache, StringTable.GetString(535844)))
        {
            currentText = StringJoiner.ConcatThree(currentText, StringTable.GetString(535621), ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(535844))));
        }
        if (KeyChecker.ppa(ImageCache, StringTable.GetString(535598)))
        {
            currentText = StringJoiner.ConcatThree(currentText, StringTable.GetString(535569), ObjectToString.ovo(HashtableReader.ppc(ImageCache, StringTable.GetString(535598))));
        }
        // The second summary line is drawn, and top advanced, only when StringComparer2.pho
        // returns true for the text against the StringTable string. Otherwise no space is taken.
        if (StringComparer2.pho(currentText, StringTable.GetString(533492)))
        {
            LineDrawer.qlv(graphics, gridPen, left, top, ConstantProvider.ohe(191), SizeHelper.qmh(ref size));
            LabelDrawer.teh(graphics, currentText, regularFont, BrushProvider.qmb(), left, top);
            top += SizeHelper.qmh(ref size);
        }
        // BodyFont is replaced on every call with a new font sized by ConstantProvider.ohe(1). The
        // footer lines below are measured and drawn with it.
        BodyFont = FontFactory.szd(StringTable.GetString(474403), ConstantProvider.ohe(1));
        currentText = StringAppender.ovq(StringTable.GetString(533445), SelfInstanceHolder221.rds());
        size = TextMeasurer.qmf(graphics, currentText, BodyFont);
        LabelDrawer.teh(graphics, currentText, BodyFont, BrushProvider.qmb(), left, top);
        top += SizeHelper.qmh(ref size);
        // HasMorePages adds two more footer lines. After the first one, top moves by its height
        // multiplied by ConstantProvider.ohe(3), leaving a gap before the second line.
        if (HasMorePages)
        {
            currentText = StringTable.GetString(533371);
            size = TextMeasurer.qmf(graphics, currentText, BodyFont);
            LabelDrawer.teh(graphics, currentText, BodyFont, BrushProvider.qmb(), left, top);
            top += SizeHelper.qmh(ref size) * ConstantProvider.ohe(3);
            currentText = StringTable.GetString(533154);
            size = TextMeasurer.qmf(graphics, currentText, BodyFont);
            LabelDrawer.teh(graphics, currentText, BodyFont, BrushProvider.qmb(), left, top);
            top += SizeHelper.qmh(ref size);
        }
        CursorY = top;
    }

    /// <summary>
    /// Empties ImageCache, PageImages, FontCache and ColorCache and sets LogoBitmap and StampBitmap
    /// to null. Because PrintPageBody copies those bitmaps on every call, later pages skip the
    /// stamp and background images.
    /// </summary>
    private void ReleaseResources() {
        Bitmap bitmap;
        HashtableClearer.qev(ImageCache);
        bitmap = null;
        LogoBitmap = bitmap;
        StampBitmap = bitmap;
        ListClearer.qet(PageImages);
        HashtableClearer.qev(FontCache);
        HashtableClearer.qev(ColorCache);
        // Caption and currentText are reset so that later drawing does not reuse text from before
        // the release.
        Caption = "";
        currentText = "";
    }

    /// <summary>
    /// Draws one horizontal rule at CursorY plus a third of ColumnSpacing, using a pen from
    /// PenFactory.snw. It does not move CursorY, so the next block starts at the same vertical
    /// position.
    /// </summary>
    private void DrawHeaderRule(PrintPageEventArgs b) {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        Pen pen = PenFactory.snw(SelfInstanceHolder471.rxb(), ConstantProvider.ohe(15));
        // The rule starts at the margin plus ConstantProvider.ohc(12) and ends at LeftMargin minus
        // ConstantProvider.ohe(11). LeftMargin is set by DrawHeaderLines, so the end point depends
        // on what value that field held when this runs. The margin addition is checked, so it
        // throws on integer overflow.
        RuleDrawer.tdr(graphics, pen, checked(MarginMath.sur(margins) + ConstantProvider.ohc(12)), CursorY + ColumnSpacing / ConstantProvider.ohe(3), LeftMargin - ConstantProvider.ohe(11), CursorY + ColumnSpacing / ConstantProvider.ohe(3));
    }

    private void DrawHeaderLines(PrintPageEventArgs b) {
        Graphics graphics = SelfInstanceHolder507.rzv(b);
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float left = MarginMath.sur(margins);
        SizeF size = default;
        StringFormat format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, (StringAlignment)ConstantProvider.ohc(1));
        // Stores the margin in LeftMargin, the field DrawHeaderRule uses for the end point of its
        // rule.
        LeftMargin = MarginMath.sur(margins);
        currentText = Author;
        size = TextMeasurer.qmf(graphics, currentText, HeaderFont);
        LineDrawer.qlv(graphics, gridPen, left, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        TextDrawer.qmd(graphics, currentText, HeaderFont, BrushProvider.qmb(), left, CursorY, format);
        // Advances left by the measured width. Company is then drawn in a cell right after the
        // Author cell.
        left += SizeReader.sje(ref size);
        currentText = Company;
        LineDrawer.qlv(graphics, gridPen, left, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        TextDrawer.qmd(graphics, currentText, HeaderFont, BrushProvider.qmb(), left, CursorY, format);
        left += SizeReader.sje(ref size);
        currentText = Notes;
        Graphics targetGraphics = graphics;
        Pen pen = gridPen;
        float lineLeft = left;
        float lineTop = CursorY;
        Rectangle pageBounds = BoundsReader.sut(b);
        // The Notes cell stretches from the current left to a point derived from the page bounds
        // (SelfInstanceHolder515.sal) minus HeightCalc.sux of the margins. Its width therefore
        // depends on how much the first two cells consumed.
        LineDrawer.qlv(targetGraphics, pen, lineLeft, lineTop, SelfInstanceHolder515.sal(ref pageBounds) - left - HeightCalc.sux(margins), SizeHelper.qmh(ref size));
        TextDrawer.qmd(graphics, currentText, HeaderFont, BrushProvider.qmb(), left, CursorY, format);
        // CursorY is advanced twice by the line height, so the content that follows begins one
        // blank line below the header text.
        CursorY += SizeHelper.qmh(ref size);
        CursorY += SizeHelper.qmh(ref size);
    }
}
