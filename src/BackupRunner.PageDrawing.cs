/*
 * Draws one printed page of a multi-column table for a print event. It picks one of three sets of
 * parallel row arrays from `ReportMode` and `UseAlternate`, and sizes the label, unit and value
 * columns from a measured sample text. It then draws the header through `TitlePrinter` and one row
 * per label from a fixed starting index onward. Cell values come from `PageValues`, looked up
 * first by the row's key and then by the column name taken from `Columns`. Only a window of
 * columns, bounded by `CurrentIndex` and `ColumnsPerPage`, is drawn per page. `CurrentY`,
 * `LineHeight`, `NextIndex` and `CurrentText` are instance state that this method overwrites as it
 * draws.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class BackupRunner {
    /// <summary>
    /// Draws the header and body rows of the current page into the graphics of `b`, moving
    /// `CurrentY` down by `LineHeight` per row and recomputing `NextIndex` from the column window.
    /// It may finish by calling `Run(false)`.
    /// </summary>
    private void PrintPage(PrintPageEventArgs b) {
        // Every writer call below goes through the shared `PrintContext.muj`, so it is given a
        // value taken from this event's arguments before anything is drawn.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
        GraphicsWriter writer = PrintContext.muj;
        // Margins come from the page bounds of this event. Their left edge, read through
        // `MarginMath.sur`, is where every row starts again.
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float left = MarginMath.sur(margins);
        // These three starting values are replaced before they are read: `height` and
        // `columnWidth` after the sample text is measured, `totalWidth` after the column count is
        // known.
        float height = ConstantProvider.ohe(0);
        float columnWidth = ConstantProvider.ohe(0);
        float totalWidth = ConstantProvider.ohe(0);
        SizeF textSize = new SizeF();
        // The three formats differ only in alignment. Near is used for labels and names. Far is
        // used for units and values, which are drawn at a cell's right edge so that the text ends
        // there.
        StringFormat centerFormat = StringFormatFactory.suz();
        StringFormat farFormat = StringFormatFactory.suz();
        StringFormat nearFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(centerFormat, StringAlignment.Center);
        AlignmentSetter.svb(farFormat, StringAlignment.Far);
        AlignmentSetter.svb(nearFormat, StringAlignment.Near);
        Hashtable hashtable = null;
        string[] labels = null;
        string[] units = null;
        string[] keys = null;
        string[] formats = null;
        // `SegmentLength` is passed by reference. The resulting text appears only in one label of
        // the non-alternate `ReportMode` layout.
        string suffixText = SelfInstanceHolder082.qsz(ref this.Context.SegmentLength);
        // `prefixText` ends up at the front of the last label in both `ReportMode` layouts. The
        // third layout does not use it.
        string prefixText = StringTable.GetString(277960);
        // `AlternateRate` is checked after `UseAlternate`, so if both are set, `AlternateRate`'s prefix wins.
        if (this.Context.UseAlternate) {
            prefixText = StringTable.GetString(277915);
        }
        if (this.Context.AlternateRate) {
            prefixText = StringTable.GetString(277910);
        }
        // Three row layouts follow. Two are chosen by `UseAlternate` when `ReportMode` matches; the third is used
        // otherwise. In every layout, an empty key marks a label-only row, and the key the row loop
        // below checks for marks a per-person row.
        if (StringEquality.pmg(this.Context.ReportMode, StringTable.GetString(277905))) {
            if (this.Context.UseAlternate) {
                // This variant keeps a row that the other `ReportMode` variant drops, so every array here
                // has one more entry there.
                labels = new string[] { StringTable.GetString(277902), StringTable.GetString(283059), StringTable.GetString(283040), StringTable.GetString(284516), StringTable.GetString(284508), StringTable.GetString(284500), StringTable.GetString(284474), StringTable.GetString(284455), StringTable.GetString(284438), StringTable.GetString(284422), StringTable.GetString(284405), StringTable.GetString(284387), StringTable.GetString(284354), StringTable.GetString(284331), StringTable.GetString(284314), StringTable.GetString(284297), StringTable.GetString(284270), StringTable.GetString(284256), StringTable.GetString(284238), StringTable.GetString(284229), StringTable.GetString(284209), StringTable.GetString(284179), StringTable.GetString(284172), StringAppender.ovq(prefixText, StringTable.GetString(284154)) };
                // `labels`, `units`, `keys` and `formats` are read together by the same index `j`,
                // and the row loop runs to `labels.Length`. The other three arrays must therefore
                // be at least as long as `labels`, and an entry added or removed in one must be
                // matched in all four.
                units = new string[] { "", StringTable.GetString(283898), StringTable.GetString(283898), StringTable.GetString(283898), StringTable.GetString(283891), "", StringTable.GetString(283889), StringTable.GetString(283889), StringTable.GetString(283886), StringTable.GetString(283886), StringTable.GetString(283886), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(283889), StringTable.GetString(283889), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), "" };
                keys = new string[] { "", StringTable.GetString(284145), StringTable.GetString(284117), StringTable.GetString(284109), StringTable.GetString(284101), "", StringTable.GetString(284091), StringTable.GetString(284072), StringTable.GetString(284065), StringTable.GetString(284056), StringTable.GetString(284043), StringTable.GetString(284032), StringTable.GetString(284014), StringTable.GetString(283996), StringTable.GetString(283975), StringTable.GetString(283959), StringTable.GetString(283942), StringTable.GetString(283932), StringTable.GetString(284238), StringTable.GetString(284229), StringTable.GetString(284209), StringTable.GetString(284179), StringTable.GetString(283922), StringTable.GetString(283909) };
                // An empty format leaves the stored value as raw text. A non-empty one makes the
                // row loop parse the value as a number and reformat it.
                formats = new string[] { "", "", "", "", "", "", StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290439), StringTable.GetString(290439), StringTable.GetString(290439), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290413), StringTable.GetString(290413), StringTable.GetString(290413), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290384), StringTable.GetString(290447) };
            } else {
                // Here the label at this position embeds `suffixText`, which was read from `SegmentLength`
                // above.
                labels = new string[] { StringTable.GetString(277902), StringTable.GetString(283059), StringTable.GetString(283040), StringTable.GetString(284516), StringTable.GetString(284508), StringTable.GetString(284500), StringTable.GetString(284474), StringTable.GetString(284455), StringTable.GetString(284438), StringTable.GetString(284422), StringTable.GetString(284405), StringTable.GetString(284387), StringTable.GetString(284354), StringTable.GetString(284314), StringTable.GetString(284297), StringJoiner.ConcatThree(StringTable.GetString(290364), suffixText, StringTable.GetString(290357)), StringTable.GetString(284256), StringTable.GetString(284238), StringTable.GetString(284229), StringTable.GetString(284209), StringTable.GetString(284179), StringTable.GetString(284172), StringAppender.ovq(prefixText, StringTable.GetString(284154)) };
                units = new string[] { "", StringTable.GetString(283898), StringTable.GetString(283898), StringTable.GetString(283898), StringTable.GetString(283891), "", StringTable.GetString(283889), StringTable.GetString(283889), StringTable.GetString(283886), StringTable.GetString(283886), StringTable.GetString(283886), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(283889), StringTable.GetString(283889), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), "" };
                keys = new string[] { "", StringTable.GetString(284145), StringTable.GetString(284117), StringTable.GetString(284109), StringTable.GetString(284101), "", StringTable.GetString(284091), StringTable.GetString(284072), StringTable.GetString(284065), StringTable.GetString(284056), StringTable.GetString(284043), StringTable.GetString(284032), StringTable.GetString(284014), StringTable.GetString(283975), StringTable.GetString(283959), StringTable.GetString(283942), StringTable.GetString(283932), StringTable.GetString(284238), StringTable.GetString(284229), StringTable.GetString(284209), StringTable.GetString(284179), StringTable.GetString(283922), StringTable.GetString(283909) };
                formats = new string[] { "", "", "", "", "", "", StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290439), StringTable.GetString(290439), StringTable.GetString(290439), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290413), StringTable.GetString(290413), StringTable.GetString(290413), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290384), StringTable.GetString(290447) };
            }
        } else {
            // In this layout no key equals the per-person key, so every drawn row is either
            // label-only or a plain value row. An empty key partway through adds a label-only row
            // between value rows.
            labels = new string[] { StringTable.GetString(277902), StringTable.GetString(283059), StringTable.GetString(283040), StringTable.GetString(284516), StringTable.GetString(284508), StringTable.GetString(284500), StringTable.GetString(284474), StringTable.GetString(284455), StringTable.GetString(284438), StringTable.GetString(284422), StringTable.GetString(284405), StringTable.GetString(284387), StringTable.GetString(284354), StringTable.GetString(284314), StringTable.GetString(284297), StringTable.GetString(290141), StringTable.GetString(284256), StringTable.GetString(284238), StringTable.GetString(284229), StringTable.GetString(284209), StringTable.GetString(284179), StringTable.GetString(290115), StringTable.GetString(290070), StringTable.GetString(290024), StringTable.GetString(290003), StringTable.GetString(289976), StringTable.GetString(289949) };
            units = new string[] { "", StringTable.GetString(283898), StringTable.GetString(283898), StringTable.GetString(283898), StringTable.GetString(283891), "", StringTable.GetString(283889), StringTable.GetString(283889), StringTable.GetString(283886), StringTable.GetString(283886), StringTable.GetString(283886), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(283889), StringTable.GetString(283889), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(290466), StringTable.GetString(287642) };
            keys = new string[] { "", StringTable.GetString(284145), StringTable.GetString(284117), StringTable.GetString(284109), StringTable.GetString(284101), "", StringTable.GetString(284091), StringTable.GetString(284072), StringTable.GetString(284065), StringTable.GetString(284056), StringTable.GetString(284043), StringTable.GetString(284032), StringTable.GetString(284014), StringTable.GetString(283975), StringTable.GetString(283959), StringTable.GetString(283942), StringTable.GetString(283932), StringTable.GetString(284238), StringTable.GetString(284229), StringTable.GetString(284209), StringTable.GetString(284179), StringTable.GetString(290115), "", StringTable.GetString(289851), StringTable.GetString(289822), StringTable.GetString(289816), StringTable.GetString(289804) };
            formats = new string[] { "", "", "", "", "", "", StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290439), StringTable.GetString(290439), StringTable.GetString(290439), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290413), StringTable.GetString(290413), StringTable.GetString(290413), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), "", StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447), StringTable.GetString(290447) };
        }
        // The fixed sample text is measured in `BodyFont`, so every cell size below scales with
        // that font.
        this.CurrentText = StringTable.GetString(362236);
        textSize = writer.ebf(this.CurrentText, this.BodyFont);
        // Despite its name, `height` serves as the width of the label column: it is the width
        // passed for label cells and the step added to `left` after each label.
        height = SizeReader.sje(ref textSize);
        this.LineHeight = SizeHelper.qmh(ref textSize);
        // Value columns are a fixed fraction of the label column. The unit column, `columnWidth /
        // ohe(157)`, is in turn a fraction of a value column.
        columnWidth = height / ConstantProvider.ohe(163);
        // This `left`, past the label and unit columns, is the start position handed to
        // `TitlePrinter`.
        left = left + height + (columnWidth / ConstantProvider.ohe(157));
        // Default caption for the header. It is replaced only when `Settings` contains the first
        // marker.
        string text = StringTable.GetString(362210);
        // The header caption depends on which of two markers `Settings` contains. If it contains
        // neither, or only the second, the default text stays.
        if (SelfInstanceHolder176.rag(this.Context.Settings, StringTable.GetString(362208)) && !SelfInstanceHolder176.rag(this.Context.Settings, StringTable.GetString(362206))) {
            text = StringTable.GetString(362204);
        }
        if (SelfInstanceHolder176.rag(this.Context.Settings, StringTable.GetString(362208)) && SelfInstanceHolder176.rag(this.Context.Settings, StringTable.GetString(362206))) {
            text = StringTable.GetString(362202);
        }
        // The header is drawn through `TitlePrinter`. It returns the Y position where the body rows start.
        this.CurrentY = this.Context.TitlePrinter.gqb(b, this.BodyFont, this.HeaderFont, this.PrimaryBrush, this.BorderPen, this.PageValues, this.Columns, this.CurrentY, this.CurrentIndex, columnWidth, height, left, text);
        // `left` advances once more by a label plus a unit column. This loop keeps moving it, but
        // each body row resets it to the margin.
        left = (left + height) + (columnWidth / ConstantProvider.ohe(157));
        // This pass draws nothing. It only works out how many columns fit on this page
        // (`columnCount`) and where `NextIndex` ends up, so that `totalWidth` can be computed
        // before any row is drawn.
        int columnCount = ConstantProvider.ohc(1);
        for (int i = ConstantProvider.ohc(1); i < this.Columns.Count; i++) {
            left += columnWidth;
            // `NextIndex` moves in step with `columnCount`, and a jump resets it to
            // `CurrentIndex`. Each row's column loop below recomputes it the same way, so its
            // final value comes from the last row drawn.
            this.NextIndex += ConstantProvider.ohc(3);
            columnCount += ConstantProvider.ohc(3);
            // The same constant is added to both sides, so this is just `columnCount > ColumnsPerPage`. `ColumnsPerPage`
            // is the column budget per page.
            if ((columnCount + ConstantProvider.ohc(12)) > (this.Context.ColumnsPerPage + ConstantProvider.ohc(12))) {
                break;
            }
            // On continuation pages (`CurrentIndex` above the start), once the first column has
            // been placed the loop jumps to `CurrentIndex`. That way each page shows its first
            // column plus the next block of columns. The column loops of the rows below repeat
            // this jump, and all three must stay identical or the cells will drift from the
            // header.
            if ((this.CurrentIndex > ConstantProvider.ohc(1)) && (i == ConstantProvider.ohc(2))) {
                // This assignment happens before the loop's own increment, so the next column
                // visited is the one computed from `CurrentIndex` after that increment.
                i = this.CurrentIndex - ConstantProvider.ohc(3);
                this.NextIndex = this.CurrentIndex;
            }
        }
        // `totalWidth` is the width of every counted column plus one unit column. Rows past the
        // row threshold further down use it as a single spanning border instead of per-cell borders.
        totalWidth = (columnWidth * columnCount) + (columnWidth / ConstantProvider.ohe(157));
        // Rows before the starting index are never drawn. Each drawn row starts at the left margin
        // and ends by moving `CurrentY` down one `LineHeight`.
        for (int j = ConstantProvider.ohc(17); j < labels.Length; j++) {
            left = MarginMath.sur(margins);
            this.CurrentText = labels[j];
            // Label-only rows and the per-person row get a filled label cell. The fill is drawn
            // before the border and the text so that it does not cover them.
            if (StringEquality.pmg(keys[j], "") || StringEquality.pmg(keys[j], StringTable.GetString(283909))) {
                writer.ebc(this.PrimaryBrush, left, this.CurrentY, height, this.LineHeight);
            }
            writer.ebd(this.BorderPen, left, this.CurrentY, height, this.LineHeight);
            writer.ebe(this.CurrentText, this.BodyFont, BrushProvider.qmb(), left, this.CurrentY, nearFormat);
            // Every row kind moves past the label column here, so later x positions are counted
            // from the label's right edge.
            left += height;
            if (StringEquality.pmg(keys[j], StringTable.GetString(283909))) {
                // For the per-person row, the `PageValues` entry maps each person key to a map
                // from column name to amount. The cast requires exactly that type.
                Dictionary<string, Dictionary<string, float>> dictionary = (Dictionary<string, Dictionary<string, float>>) HashtableReader.ppc(this.PageValues, keys[j]);
                // Sub-rows are drawn only when `qzj` returns more than the threshold. Otherwise
                // only the label line is drawn.
                if (SelfInstanceHolder165.qzj(dictionary) > ConstantProvider.ohc(1)) {
                    // The first person is placed one line below the row that holds the label.
                    this.CurrentY += this.LineHeight;
                    // The key enumerator is driven by hand and disposed in the `finally` block,
                    // even if drawing a sub-row throws.
                    Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator2 = dictionary.Keys.GetEnumerator();
                    try {
                        while (SelfInstanceHolder173.qzz(ref enumerator2)) {
                            string key = SelfInstanceHolder172.qzx(ref enumerator2);
                            left = MarginMath.sur(margins);
                            this.CurrentText = key;
                            // Person rows have no unit cell, so the name cell's border spans the
                            // label column and the unit column together.
                            writer.ebd(this.BorderPen, left, this.CurrentY, height + (columnWidth / ConstantProvider.ohe(157)), this.LineHeight);
                            writer.ebe(key, this.BodyFont, BrushProvider.qmb(), left, this.CurrentY, nearFormat);
                            // A second text, built around the label that `CultureTags` returns for
                            // this person, is drawn inside the same cell, offset to the right of
                            // the name by a fraction of a column.
                            writer.ebe(StringJoiner.ConcatThree(StringTable.GetString(362170), CultureTags.GetLabel(key, this.Context), StringTable.GetString(362151)), this.BodyFont, BrushProvider.qmb(), left + (columnWidth / ConstantProvider.ohe(3)), this.CurrentY, nearFormat);
                            left += height;
                            // After this, `left` is at margin + label + unit, the same x at which
                            // ordinary value rows start their value cells, so the two kinds of row
                            // line up.
                            left += columnWidth / ConstantProvider.ohe(157);
                            Dictionary<string, float> dictionary2 = dictionary[key];
                            // The column window is restarted for each person, so every sub-row
                            // shows the same columns as the header.
                            this.NextIndex = ConstantProvider.ohc(1);
                            columnCount = ConstantProvider.ohc(1);
                            // This loop must mirror the counting loop above. It uses
                            // `columnCount > ColumnsPerPage`, which is equivalent to the form used there.
                            for (int k = ConstantProvider.ohc(1); k < this.Columns.Count; k++) {
                                // The column's name is the lookup key into this person's amounts.
                                this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.Columns, k));
                                writer.ebd(this.BorderPen, left, this.CurrentY, columnWidth, this.LineHeight);
                                // A column with no amount for this person keeps its border but
                                // gets no text.
                                if (ContainsCheck.qhr(dictionary2, this.CurrentText)) {
                                    float amount = DictionaryGetter.qdn(dictionary2, this.CurrentText);
                                    // Every person amount uses the same fixed format, whatever
                                    // `formats` holds for the row.
                                    this.CurrentText = FloatFormatter.qen(ref amount, StringTable.GetString(290447));
                                    // A formatted amount equal to any of these four strings is
                                    // drawn as blank. The plain value rows below test one more
                                    // string than this.
                                    if (StringEquality.pmg(this.CurrentText, StringTable.GetString(362133)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(362125)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(369820)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(369768))) {
                                        this.CurrentText = "";
                                    }
                                    // With far alignment, the point `left + columnWidth` is the
                                    // cell's right edge, so the number ends flush against it.
                                    writer.ebe(this.CurrentText, this.BodyFont, BrushProvider.qmb(), left + columnWidth, this.CurrentY, farFormat);
                                }
                                left += columnWidth;
                                this.NextIndex += ConstantProvider.ohc(3);
                                columnCount += ConstantProvider.ohc(3);
                                if (columnCount > this.Context.ColumnsPerPage) {
                                    break;
                                }
                                if ((this.CurrentIndex > ConstantProvider.ohc(1)) && (k == ConstantProvider.ohc(2))) {
                                    k = this.CurrentIndex - ConstantProvider.ohc(3);
                                    this.NextIndex = this.CurrentIndex;
                                }
                            }
                            this.CurrentY += this.LineHeight;
                        }
                    }
                    finally {
                        enumerator2.Dispose();
                    }
                    // This cancels the advance made after the last person, since the loop above advances
                    // once more for every row.
                    this.CurrentY -= this.LineHeight;
                }
            } else if (StringComparer2.pho(keys[j], "")) {
                this.CurrentText = units[j];
                // The same index threshold controls both the unit border here and the per-cell
                // borders in the column loop, so both tests must change together.
                if (j < ConstantProvider.ohc(121)) {
                    writer.ebd(this.BorderPen, left, this.CurrentY, columnWidth / ConstantProvider.ohe(157), this.LineHeight);
                } else {
                    writer.ebd(this.BorderPen, left, this.CurrentY, totalWidth, this.LineHeight);
                }
                // The unit text is right-aligned against the unit column's right edge.
                writer.ebe(this.CurrentText, this.BodyFont, BrushProvider.qmb(), left + (columnWidth / ConstantProvider.ohe(157)), this.CurrentY, farFormat);
                left += columnWidth / ConstantProvider.ohe(157);
                this.CurrentText = keys[j];
                // For a plain value row, the `PageValues` entry is a `Hashtable` from column name
                // to stored value.
                hashtable = (Hashtable) HashtableReader.ppc(this.PageValues, this.CurrentText);
                this.NextIndex = ConstantProvider.ohc(1);
                columnCount = ConstantProvider.ohc(1);
                for (int n = ConstantProvider.ohc(1); n < this.Columns.Count; n++) {
                    this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.Columns, n));
                    if (hashtable.ContainsKey(this.CurrentText)) {
                        this.CurrentText = ObjectToString.ovo(HashtableReader.ppc(hashtable, this.CurrentText));
                        if (StringComparer2.pho(formats[j], "")) {
                            // The stored value is turned into text, parsed as a number and
                            // reformatted with the row's format. Rows with an empty format draw
                            // the text as stored.
                            this.CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.CurrentText), formats[j]);
                        }
                        // The formatted text is blanked when it equals any of these five strings.
                        if (StringEquality.pmg(this.CurrentText, StringTable.GetString(362133)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(362125)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(369820)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(369768)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(369746))) {
                            this.CurrentText = "";
                        }
                        // Only the row with this key is blanked in every column, when the text
                        // stored in `PageValues` under the other key does not contain the second
                        // string (`qgl` returns -1 when it is not found).
                        if (StringEquality.pmg(keys[j], StringTable.GetString(290115)) && (StringIndexOf.qgl(ObjectToString.ovo(HashtableReader.ppc(this.PageValues, StringTable.GetString(369742))), StringTable.GetString(369722)) == -1)) {
                            this.CurrentText = "";
                        }
                    } else {
                        // A column missing from this row's table still gets a border below the
                        // threshold, but its text is empty.
                        this.CurrentText = "";
                    }
                    // Rows at or past the threshold skip per-cell borders. Their single
                    // `totalWidth` border, drawn at the unit column, already encloses these cells.
                    if (j < ConstantProvider.ohc(121)) {
                        writer.ebd(this.BorderPen, left, this.CurrentY, columnWidth, this.LineHeight);
                    }
                    writer.ebe(this.CurrentText, this.BodyFont, BrushProvider.qmb(), left + columnWidth, this.CurrentY, farFormat);
                    left += columnWidth;
                    this.NextIndex += ConstantProvider.ohc(3);
                    columnCount += ConstantProvider.ohc(3);
                    if ((columnCount + ConstantProvider.ohc(12)) > (this.Context.ColumnsPerPage + ConstantProvider.ohc(12))) {
                        break;
                    }
                    // This jump must match the counting loop and the person loop, so that the
                    // values stay under the header columns drawn by `TitlePrinter`.
                    if ((this.CurrentIndex > ConstantProvider.ohc(1)) && (n == ConstantProvider.ohc(2))) {
                        n = this.CurrentIndex - ConstantProvider.ohc(3);
                        this.NextIndex = this.CurrentIndex;
                    }
                }
            }
            // Example for a per-person row starting at Y with two people: the label is at Y, the
            // people are at Y+L and Y+2L, the person loop leaves Y+3L, the step back gives Y+2L,
            // and this line gives Y+3L for the next row.
            this.CurrentY += this.LineHeight;
        }
        // The next step starts only when `UseStoredPages` is false and `CollectExportRows` is set, once this page is fully
        // drawn.
        if (!this.Context.UseStoredPages && this.Context.CollectExportRows) {
            this.Run(false);
        }
    }
}
