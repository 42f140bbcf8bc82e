internal sealed partial class ReportPrintDocument : System.Drawing.Printing.PrintDocument {
    /// <summary>
    /// Draws one row of table cells from left to right, starting at LeftMargin and leaving
    /// LeftMargin at the right edge of the last cell drawn, so the next drawing call continues
    /// where this row ends. Where each cell's text comes from depends on whether ReportName matches
    /// string 421853's sibling entry 419853, on ReportKind, and on secondPart. Every cell follows
    /// the same steps: pick the text, replace empty text with string 506005, measure it in
    /// bodyFont, draw the grid box, draw the text centred, then move posX right by HeaderHeight.
    /// </summary>
    private void DrawTableBody(System.Drawing.Printing.PrintPageEventArgs args, bool secondPart) {
        float posX = 0;
        System.Drawing.StringFormat format = default;
        string[] fieldNames = null;
        var graphics = SelfInstanceHolder507.rzv(args);
        MarginReader.sup(PageBoundsProvider.sun(args));
        // posX is the running horizontal cursor. It is written back to LeftMargin at the end, so
        // two calls in a row place their cells side by side instead of over each other.
        posX = LeftMargin;
        var textSize = new System.Drawing.SizeF();
        // One centred StringFormat is shared by every cell drawn in this call.
        format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, System.Drawing.StringAlignment.Center);
        // fieldNames has 24 entries and is built on every call. Only the secondPart branch for
        // reports that are not the named report reads it, where each entry becomes part of an
        // ImageCache key.
        fieldNames = new string[] { StringTable.GetString(421879), StringTable.GetString(421876), StringTable.GetString(421871), StringTable.GetString(421865), StringTable.GetString(421862), StringTable.GetString(425126), StringTable.GetString(425123), StringTable.GetString(425120), StringTable.GetString(425117), StringTable.GetString(425114), StringTable.GetString(425106), StringTable.GetString(425084), StringTable.GetString(425025), StringTable.GetString(424992), StringTable.GetString(424988), StringTable.GetString(424984), StringTable.GetString(424980), StringTable.GetString(424976), StringTable.GetString(422846), StringTable.GetString(422842), StringTable.GetString(422832), StringTable.GetString(506693), StringTable.GetString(506670), StringTable.GetString(506666) };
        // In the named-report branch, cell text comes from a per-report hashtable stored in
        // Aliases. keys gives the lookup order, and start and end pick which half of keys this
        // call draws.
        if (StringEquality.pmg(ReportName, StringTable.GetString(419853))) {
            // start and end both default to ConstantProvider.ohc(1). When ReportKind matches none
            // of the three cases, keys stays null, the loop condition is false from the start, and
            // keys is never indexed.
            int start = ConstantProvider.ohc(1);
            int end = ConstantProvider.ohc(1);
            string[] keys = null;
            System.Collections.Hashtable values = null;
            // Kinds ohc(3) and ohc(13) share a 36-entry key list that is split at
            // ConstantProvider.ohc(40). The first half ends where the second half begins, so the
            // two halves never overlap.
            if (ReportKind == ConstantProvider.ohc(3) || ReportKind == ConstantProvider.ohc(13)) {
                keys = new string[] { StringTable.GetString(506662), StringTable.GetString(506659), StringTable.GetString(506656), StringTable.GetString(506653), StringTable.GetString(506650), StringTable.GetString(506647), StringTable.GetString(506644), StringTable.GetString(506641), StringTable.GetString(506638), StringTable.GetString(506635), StringTable.GetString(506632), StringTable.GetString(506629), StringTable.GetString(506626), StringTable.GetString(506623), StringTable.GetString(506620), StringTable.GetString(506617), StringTable.GetString(506614), StringTable.GetString(506611), StringTable.GetString(421879), StringTable.GetString(421871), StringTable.GetString(421865), StringTable.GetString(421862), StringTable.GetString(425123), StringTable.GetString(425120), StringTable.GetString(425117), StringTable.GetString(425106), StringTable.GetString(425084), StringTable.GetString(425025), StringTable.GetString(424988), StringTable.GetString(424984), StringTable.GetString(424980), StringTable.GetString(422846), StringTable.GetString(422842), StringTable.GetString(422832), StringTable.GetString(506670), StringTable.GetString(506666) };
                if (secondPart) {
                    start = ConstantProvider.ohc(40);
                    end = keys.Length;
                } else {
                    start = ConstantProvider.ohc(1);
                    end = ConstantProvider.ohc(40);
                }
            } else if (ReportKind == ConstantProvider.ohc(2) || ReportKind == ConstantProvider.ohc(17)) {
                // Kinds ohc(2) and ohc(17) use a different 36-entry list with the same split point
                // as the case above.
                keys = new string[] { StringTable.GetString(506579), StringTable.GetString(506659), StringTable.GetString(506656), StringTable.GetString(506570), StringTable.GetString(506650), StringTable.GetString(506647), StringTable.GetString(506550), StringTable.GetString(506641), StringTable.GetString(506638), StringTable.GetString(506506), StringTable.GetString(506632), StringTable.GetString(506629), StringTable.GetString(506494), StringTable.GetString(506623), StringTable.GetString(506620), StringTable.GetString(506457), StringTable.GetString(506614), StringTable.GetString(506611), StringTable.GetString(421876), StringTable.GetString(421871), StringTable.GetString(421865), StringTable.GetString(425126), StringTable.GetString(425123), StringTable.GetString(425120), StringTable.GetString(425114), StringTable.GetString(425106), StringTable.GetString(425084), StringTable.GetString(424992), StringTable.GetString(424988), StringTable.GetString(424984), StringTable.GetString(424976), StringTable.GetString(422846), StringTable.GetString(422842), StringTable.GetString(506693), StringTable.GetString(506670), StringTable.GetString(506666) };
                if (secondPart) {
                    start = ConstantProvider.ohc(40);
                    end = keys.Length;
                } else {
                    start = ConstantProvider.ohc(1);
                    end = ConstantProvider.ohc(40);
                }
            } else if (ReportKind == ConstantProvider.ohc(12)) {
                // Kind ohc(12) uses a 48-entry list that contains every fieldNames entry, so it
                // needs its own split point, ConstantProvider.ohc(54). If a split point is not
                // below keys.Length, the second half draws nothing.
                keys = new string[] { StringTable.GetString(506662), StringTable.GetString(506579), StringTable.GetString(506659), StringTable.GetString(506656), StringTable.GetString(506653), StringTable.GetString(506570), StringTable.GetString(506650), StringTable.GetString(506647), StringTable.GetString(506644), StringTable.GetString(506550), StringTable.GetString(506641), StringTable.GetString(506638), StringTable.GetString(506635), StringTable.GetString(506506), StringTable.GetString(506632), StringTable.GetString(506629), StringTable.GetString(506626), StringTable.GetString(506494), StringTable.GetString(506623), StringTable.GetString(506620), StringTable.GetString(506617), StringTable.GetString(506457), StringTable.GetString(506614), StringTable.GetString(506611), StringTable.GetString(421879), StringTable.GetString(421876), StringTable.GetString(421871), StringTable.GetString(421865), StringTable.GetString(421862), StringTable.GetString(425126), StringTable.GetString(425123), StringTable.GetString(425120), StringTable.GetString(425117), StringTable.GetString(425114), StringTable.GetString(425106), StringTable.GetString(425084), StringTable.GetString(425025), StringTable.GetString(424992), StringTable.GetString(424988), StringTable.GetString(424984), StringTable.GetString(424980), StringTable.GetString(424976), StringTable.GetString(422846), StringTable.GetString(422842), StringTable.GetString(422832), StringTable.GetString(506693), StringTable.GetString(506670), StringTable.GetString(506666) };
                if (secondPart) {
                    start = ConstantProvider.ohc(54);
                    end = keys.Length;
                } else {
                    start = ConstantProvider.ohc(1);
                    end = ConstantProvider.ohc(54);
                }
            }
            // The lookup key is ColumnTitles at ConstantProvider.ohc(1), converted to a string.
            // The value stored under it must be a Hashtable, or the cast on the next line throws
            // InvalidCastException. The copy returned by HashtableCopier.qhj is what the loop
            // reads.
            if (KeyChecker.ppa(Aliases, ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ConstantProvider.ohc(1))))) {
                values = HashtableCopier.qhj((System.Collections.Hashtable)HashtableReader.ppc(Aliases, ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ConstantProvider.ohc(1)))));
            }
            // The loop visits every ConstantProvider.ohc(3)-th key in the range [start, end). If
            // Aliases has no entry for this report, values stays null and every cell shows the
            // placeholder text.
            for (var index = start; index < end; index += ConstantProvider.ohc(3)) {
                if (values != null) {
                    if (KeyChecker.ppa(values, keys[index])) {
                        currentText = ObjectToString.ovo(HashtableReader.ppc(values, keys[index]));
                    } else {
                        currentText = "";
                    }
                } else {
                    currentText = "";
                }
                // Empty text, whether from a missing key or a missing table, becomes string
                // 506005, so no cell is drawn blank.
                if (StringEquality.pmg(currentText, "")) {
                    currentText = StringTable.GetString(506005);
                }
                textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
                // ColumnSpacing is overwritten for each cell, so after the loop it holds the value
                // measured for the last cell drawn.
                ColumnSpacing = SizeHelper.qmh(ref textSize);
                // The grid box is given posX, CursorY, HeaderHeight and the measured value, so
                // every cell shares the same step width but its box size follows its own text.
                LineDrawer.qlv(graphics, gridPen, posX, CursorY, HeaderHeight, SizeHelper.qmh(ref textSize));
                // The text starts at posX plus HeaderHeight divided by ConstantProvider.ohe(3),
                // inside the box that was just drawn.
                TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), posX + HeaderHeight / ConstantProvider.ohe(3), CursorY, format);
                posX += HeaderHeight;
            }
        } else if (secondPart) {
            for (var index = ConstantProvider.ohc(1); index < fieldNames.Length; index += ConstantProvider.ohc(3)) {
                // currentText is reset on each pass. Without this, a cache miss would show the
                // previous cell's text instead of the placeholder.
                currentText = "";
                // Kinds ohc(3) and ohc(13) skip the indices listed here. A skipped index also
                // fails the two kind checks further down, so nothing is drawn for it and posX does
                // not advance: that column is left out entirely.
                if (index != ConstantProvider.ohc(3) && index != ConstantProvider.ohc(17) && index != ConstantProvider.ohc(16) && index != ConstantProvider.ohc(21) && index != ConstantProvider.ohc(117) && index != ConstantProvider.ohc(20)) {
                    if (ReportKind == ConstantProvider.ohc(3) || ReportKind == ConstantProvider.ohc(13)) {
                        // A null cache entry leaves currentText empty, so the placeholder is
                        // shown.
                        if (HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ConstantProvider.ohc(1))), StringTable.GetString(506003), ObjectToString.ovo(SelfInstanceHolder075.qsl(fieldNames, index)), StringTable.GetString(506003))) != null) {
                            currentText = ObjectToString.ovo(HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ConstantProvider.ohc(1))), StringTable.GetString(506003), ObjectToString.ovo(SelfInstanceHolder075.qsl(fieldNames, index)), StringTable.GetString(506003))));
                        }
                        if (StringEquality.pmg(currentText, "")) {
                            currentText = StringTable.GetString(506005);
                        }
                        textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
                        ColumnSpacing = SizeHelper.qmh(ref textSize);
                        LineDrawer.qlv(graphics, gridPen, posX, CursorY, HeaderHeight, SizeHelper.qmh(ref textSize));
                        TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), posX + HeaderHeight / ConstantProvider.ohe(3), CursorY, format);
                        posX += HeaderHeight;
                        // continue ends the pass after one cell is drawn, so the later kind checks
                        // cannot draw a second cell for the same index.
                        continue;
                    }
                }
                // Kinds ohc(2) and ohc(17) have their own excluded-index set. An excluded index
                // draws nothing for these kinds.
                if (index != 0 && index != ConstantProvider.ohc(13) && index != ConstantProvider.ohc(15) && index != ConstantProvider.ohc(22) && index != ConstantProvider.ohc(14) && index != ConstantProvider.ohc(51)) {
                    if (ReportKind == ConstantProvider.ohc(2) || ReportKind == ConstantProvider.ohc(17)) {
                        if (HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ConstantProvider.ohc(1))), StringTable.GetString(506003), ObjectToString.ovo(SelfInstanceHolder075.qsl(fieldNames, index)), StringTable.GetString(506003))) != null) {
                            currentText = ObjectToString.ovo(HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ConstantProvider.ohc(1))), StringTable.GetString(506003), ObjectToString.ovo(SelfInstanceHolder075.qsl(fieldNames, index)), StringTable.GetString(506003))));
                        }
                        if (StringEquality.pmg(currentText, "")) {
                            currentText = StringTable.GetString(506005);
                        }
                        textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
                        ColumnSpacing = SizeHelper.qmh(ref textSize);
                        LineDrawer.qlv(graphics, gridPen, posX, CursorY, HeaderHeight, SizeHelper.qmh(ref textSize));
                        TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), posX + HeaderHeight / ConstantProvider.ohe(3), CursorY, format);
                        posX += HeaderHeight;
                        continue;
                    }
                }
                // Kind ohc(12) has no excluded indices, so it draws a cell for every index the
                // loop visits.
                if (ReportKind == ConstantProvider.ohc(12)) {
                    if (HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ConstantProvider.ohc(1))), StringTable.GetString(506003), ObjectToString.ovo(SelfInstanceHolder075.qsl(fieldNames, index)), StringTable.GetString(506003))) != null) {
                        currentText = ObjectToString.ovo(HashtableReader.ppc(ImageCache, FormatJoiner.phc(ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ConstantProvider.ohc(1))), StringTable.GetString(506003), ObjectToString.ovo(SelfInstanceHolder075.qsl(fieldNames, index)), StringTable.GetString(506003))));
                    }
                    if (StringEquality.pmg(currentText, "")) {
                        currentText = StringTable.GetString(506005);
                    }
                    textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
                    ColumnSpacing = SizeHelper.qmh(ref textSize);
                    LineDrawer.qlv(graphics, gridPen, posX, CursorY, HeaderHeight, SizeHelper.qmh(ref textSize));
                    TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), posX + HeaderHeight / ConstantProvider.ohe(3), CursorY, format);
                    posX += HeaderHeight;
                }
            }
        } else {
            // First part for the other reports: the text comes straight from ColumnTitles. The
            // scan starts at ConstantProvider.ohc(42) and stops before the last
            // ConstantProvider.ohc(2) positions, stepping by ConstantProvider.ohc(3).
            for (var column = ConstantProvider.ohc(42); column < ColumnTitles.Length - ConstantProvider.ohc(2); column += ConstantProvider.ohc(3)) {
                currentText = "";
                // As in the second part, each kind group has an exclusion set. An excluded column,
                // or a ReportKind outside the three groups, produces no cell and no advance of
                // posX.
                if (column != ConstantProvider.ohc(128) && column != ConstantProvider.ohc(129) && column != ConstantProvider.ohc(28) && column != ConstantProvider.ohc(132) && column != ConstantProvider.ohc(136) && column != ConstantProvider.ohc(48)) {
                    if (ReportKind == ConstantProvider.ohc(3) || ReportKind == ConstantProvider.ohc(13)) {
                        currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, column));
                        if (StringEquality.pmg(currentText, "")) {
                            currentText = StringTable.GetString(506005);
                        }
                        textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
                        ColumnSpacing = SizeHelper.qmh(ref textSize);
                        LineDrawer.qlv(graphics, gridPen, posX, CursorY, HeaderHeight, SizeHelper.qmh(ref textSize));
                        TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), posX + HeaderHeight / ConstantProvider.ohe(3), CursorY, format);
                        posX += HeaderHeight;
                        continue;
                    }
                }
                // Both kind groups list the start value ConstantProvider.ohc(42) here, so for
                // kinds ohc(2) and ohc(17) the first visited column is always skipped.
                if (column != ConstantProvider.ohc(42) && column != ConstantProvider.ohc(110) && column != ConstantProvider.ohc(7) && column != ConstantProvider.ohc(29) && column != ConstantProvider.ohc(135) && column != ConstantProvider.ohc(174)) {
                    if (ReportKind == ConstantProvider.ohc(2) || ReportKind == ConstantProvider.ohc(17)) {
                        currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, column));
                        if (StringEquality.pmg(currentText, "")) {
                            currentText = StringTable.GetString(506005);
                        }
                        textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
                        ColumnSpacing = SizeHelper.qmh(ref textSize);
                        LineDrawer.qlv(graphics, gridPen, posX, CursorY, HeaderHeight, SizeHelper.qmh(ref textSize));
                        TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), posX + HeaderHeight / ConstantProvider.ohe(3), CursorY, format);
                        posX += HeaderHeight;
                        continue;
                    }
                }
                // Kind ohc(12) is not filtered, so it draws every visited column of ColumnTitles.
                if (ReportKind == ConstantProvider.ohc(12)) {
                    currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, column));
                    if (StringEquality.pmg(currentText, "")) {
                        currentText = StringTable.GetString(506005);
                    }
                    textSize = TextMeasurer.qmf(graphics, currentText, bodyFont);
                    ColumnSpacing = SizeHelper.qmh(ref textSize);
                    LineDrawer.qlv(graphics, gridPen, posX, CursorY, HeaderHeight, SizeHelper.qmh(ref textSize));
                    TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), posX + HeaderHeight / ConstantProvider.ohe(3), CursorY, format);
                    posX += HeaderHeight;
                }
            }
        }
        // Publishes the right edge of the row. Later drawing starts here, and LeftMargin keeps
        // moving right on every call until something else resets it.
        LeftMargin = posX;
    }
    /// <summary>
    /// Draws a strip of label columns, each LineSpacing wide with vertical text, under a single
    /// title cell whose width spans all of them. It then advances LeftMargin past the strip. If the
    /// new LeftMargin goes beyond the bound taken from MarginCalculator.sub, it asks the user once
    /// whether to continue.
    /// </summary>
    private void DrawLabels(System.Drawing.Printing.PrintPageEventArgs args, bool secondPart) {
        float posX = 0;
        var textSize = new System.Drawing.SizeF();
        float titleHeight = 0;
        string title = null;
        System.Drawing.StringFormat format = default;
        var graphics = SelfInstanceHolder507.rzv(args);
        MarginReader.sup(PageBoundsProvider.sun(args));
        posX = LeftMargin;
        titleHeight = ConstantProvider.ohe(0);
        title = StringTable.GetString(507169);
        format = StringFormatFactory.suz();
        AlignmentSetter.svb(format, System.Drawing.StringAlignment.Center);
        // The label cells use DirectionVertical. The same format object is later given
        // DirectionRightToLeft before the title is drawn, so the labels must be drawn first.
        StringFormatFlagsSetter.tdt(format, System.Drawing.StringFormatFlags.DirectionVertical);
        int first = ConstantProvider.ohc(1);
        int last = ConstantProvider.ohc(1);
        textSize = TextMeasurer.qmf(graphics, title, HeaderFont);
        // The title's measured value becomes the height of the title band. Label boxes start below
        // it at CursorY + titleHeight and fill the remaining RightMargin - titleHeight.
        titleHeight = SizeHelper.qmh(ref textSize);
        // Landscape chooses both the label source, DetailLabels or SummaryLabels, and the index
        // range. In the second part, the last index is the array length minus
        // ConstantProvider.ohc(3).
        if (Landscape) {
            if (secondPart) {
                first = ConstantProvider.ohc(94);
                last = DetailLabels.Length - ConstantProvider.ohc(3);
            } else {
                first = ConstantProvider.ohc(1);
                last = ConstantProvider.ohc(40);
            }
        } else {
            if (secondPart) {
                first = ConstantProvider.ohc(22);
                last = SummaryLabels.Length - ConstantProvider.ohc(3);
            } else {
                first = ConstantProvider.ohc(1);
                last = ConstantProvider.ohc(35);
            }
        }
        // Unlike the table-body loops, this loop includes last. Because last sits
        // ConstantProvider.ohc(3) below the array length, the final visited index stays inside the
        // array.
        for (var index = first; index <= last; index += ConstantProvider.ohc(3)) {
            if (Landscape) {
                currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(DetailLabels, index));
            } else {
                currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(SummaryLabels, index));
            }
            textSize = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
            LineDrawer.qlv(graphics, gridPen, posX, CursorY + titleHeight, LineSpacing, RightMargin - titleHeight);
            // Horizontally, the text is offset by LineSpacing and by the measured value, each
            // divided by ConstantProvider.ohe(3). Vertically, it is placed at the label area's
            // height divided by the same constant, below the title band.
            TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), posX + (LineSpacing / ConstantProvider.ohe(3) - SizeHelper.qmh(ref textSize) / ConstantProvider.ohe(3)), CursorY + titleHeight + (RightMargin - titleHeight) / ConstantProvider.ohe(3), format);
            posX += LineSpacing;
        }
        StringFormatFlagsSetter.tdt(format, System.Drawing.StringFormatFlags.DirectionRightToLeft);
        // The title box runs from the old LeftMargin to posX, so it must be drawn before
        // LeftMargin is overwritten below.
        LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, posX - LeftMargin, titleHeight);
        TextDrawer.qmd(graphics, title, HeaderFont, BrushProvider.qmb(), LeftMargin + (posX - LeftMargin) / ConstantProvider.ohe(3), CursorY, format);
        LeftMargin = posX;
        // The bound is read from the value returned by MarginCalculator.sub. When the strip stays
        // within it, the method returns without any prompt.
        var bounds = MarginCalculator.sub(args);
        if (!(LeftMargin > SelfInstanceHolder515.sal(ref bounds))) {
            return;
        }
        // After the user has agreed once, IsDirty is true and later overflows are drawn without
        // asking again.
        if (IsDirty) {
            return;
        }
        // Answering No passes true to PageEndMarker.sud together with args and returns without
        // setting IsDirty, so the next overflow asks again.
        if (MessageDisplay.qef(StringTable.GetString(507159), StringTable.GetString(507023), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No) {
            PageEndMarker.sud(args, true);
            return;
        }
        // Answering Yes records the choice, so the warning is not shown again while IsDirty stays
        // true.
        IsDirty = true;
    }
}
