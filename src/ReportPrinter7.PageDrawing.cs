/*
 * Draws one report page through the shared GraphicsWriter: a summary table with one row per entry
 * of printLines, per-product detail rows with a totals row, an optional breakdown area, a block of
 * single figures and a closing counters row. Every cell sits on a grid whose unit, columnWidth, is
 * one twelfth of what SelfInstanceHolder515.sal returns for the margin bounds. posX moves right
 * across a row and returns to the left margin, while the shared YPosition field grows by the row
 * height marginTop. Values are read from fields this method never assigns: the pageValues and
 * totals hashtables, and the printLines and skippedKeys lists. ReportContext.ReportMode picks the
 * column-key arrays built at the start and which optional sections print, so those arrays must
 * stay aligned index for index with formats and the draw loops.
 */
#pragma warning disable 

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class ReportPrinter7
{
    /// <summary>
    /// YPosition is never reset here, so drawing starts at whatever vertical position the field
    /// already holds, and the field is left below the last row drawn. b.HasMorePages is not touched
    /// by this method. The fields currentText, currentKey, marginTop and table serve as scratch
    /// state that later sections overwrite.
    /// </summary>
    private void DrawPage(PrintPageEventArgs b)
    {
        // Every later draw and measure call goes through PrintContext.muj, so this value taken
        // from the event arguments is stored on it before any of those calls run.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
        GraphicsWriter writer = PrintContext.muj;
        // The value MarginMath.sur gives for these margins is the left edge of the grid. Each row
        // and section sets posX back to it.
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
        float posX = MarginMath.sur(margins);
        SizeF textSize;
        Rectangle bounds;
        // Three separate StringFormat instances are made so each can keep its own alignment. Each
        // text call picks one of them: center for headers and product cells, far for
        // right-anchored numbers, near for labels.
        StringFormat centerFormat = StringFormatFactory.suz();
        StringFormat farFormat = StringFormatFactory.suz();
        StringFormat nearFormat = StringFormatFactory.suz();
        AlignmentSetter.svb(centerFormat, StringAlignment.Center);
        AlignmentSetter.svb(farFormat, StringAlignment.Far);
        AlignmentSetter.svb(nearFormat, StringAlignment.Near);
        // Scratch reference that each section reassigns before reading, so a value left over from
        // an earlier section is never the one used.
        Hashtable table = null;
        string[] headerColumns;
        string[] detailColumns;
        string[] valueKeys;
        string[] productKeys;
        // Only the first ReportMode branch assigns productionKeys. It is read only inside the
        // block guarded by the same mode test further down, so the null is never indexed.
        string[] productionKeys = null;
        string[] formats;

        // The mode test decides the shape of every table. When ReportMode matches 161577 there are
        // 3 header columns, 10 detail columns, 6 value keys, 10 product keys, 10 production keys
        // and 12 formats. Otherwise there are 7 headers, 12 detail columns, 10 value keys, 12
        // product keys and 12 formats, and no production row.
        if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
        {
            headerColumns = new string[]
            {
                StringTable.GetString(161552), StringTable.GetString(161548), StringTable.GetString(161543)
            };
            // UseAlternate changes only the fourth detail header (161510 instead of 160944). The
            // other nine entries are identical in both arrays.
            if (ReportContext.UseAlternate)
            {
                detailColumns = new string[]
                {
                    "", StringTable.GetString(161536), StringTable.GetString(161521), StringTable.GetString(161510),
                    StringTable.GetString(161498), StringTable.GetString(161487), StringTable.GetString(161475),
                    StringTable.GetString(160985), StringTable.GetString(160969), StringTable.GetString(160957)
                };
            }
            else
            {
                detailColumns = new string[]
                {
                    "", StringTable.GetString(161536), StringTable.GetString(161521), StringTable.GetString(160944),
                    StringTable.GetString(161498), StringTable.GetString(161487), StringTable.GetString(161475),
                    StringTable.GetString(160985), StringTable.GetString(160969), StringTable.GetString(160957)
                };
            }
            // In the per-line table, indexes 0 to 2 of valueKeys are handled by the first value
            // loop and indexes 3 and up by the second, which has its own blanking and shading
            // rules.
            valueKeys = new string[]
            {
                StringTable.GetString(160916), StringTable.GetString(160897), StringTable.GetString(160886),
                StringTable.GetString(160865), StringTable.GetString(160837), StringTable.GetString(232371)
            };
            // Indexes 0 and 1 are empty because those are the label and product-name columns.
            // Lookups by key only happen for column > 1, so the empty strings are never used as
            // keys.
            productKeys = new string[]
            {
                "", "", StringTable.GetString(160916), StringTable.GetString(232360), StringTable.GetString(160865),
                StringTable.GetString(232130), StringTable.GetString(232118), StringTable.GetString(232104),
                StringTable.GetString(232091), StringTable.GetString(232082)
            };
            // Index 2 holds 232072. In the production row that column is also the one whose text
            // sets hasProduction, so it decides whether the rest of that row shows values.
            productionKeys = new string[]
            {
                "", "", StringTable.GetString(232072), StringTable.GetString(232058), StringTable.GetString(232035),
                StringTable.GetString(232130), StringTable.GetString(232118), StringTable.GetString(232015),
                StringTable.GetString(231990), StringTable.GetString(231969)
            };
            // formats is indexed by the same column number as productKeys and productionKeys. It
            // has 12 entries here against 10 keys, so every index used stays in range.
            formats = new string[]
            {
                "", "", StringTable.GetString(231947), StringTable.GetString(231944), StringTable.GetString(231941),
                StringTable.GetString(231947), StringTable.GetString(231947), StringTable.GetString(231947),
                StringTable.GetString(231947), StringTable.GetString(231947), StringTable.GetString(231947),
                StringTable.GetString(231947)
            };
        }
        else
        {
            // With 7 headers the second header row shades indexes 0, 1 and 2, then the even
            // indexes 4 and 6, following the rule in the second header loop.
            headerColumns = new string[]
            {
                StringTable.GetString(161552), StringTable.GetString(161548), StringTable.GetString(161543),
                StringTable.GetString(231634), StringTable.GetString(231596), StringTable.GetString(231574),
                StringTable.GetString(231560)
            };
            // Twelve detail headers, each one columnWidth wide, fill exactly twelve twelfths of
            // the width measured for columnWidth. In the other mode the 10 headers leave two
            // columns empty.
            detailColumns = new string[]
            {
                "", StringTable.GetString(161536), StringTable.GetString(161521), StringTable.GetString(160985),
                StringTable.GetString(233443), StringTable.GetString(161498), StringTable.GetString(233379),
                StringTable.GetString(161475), StringTable.GetString(233264), StringTable.GetString(160957),
                StringTable.GetString(160969), StringTable.GetString(233242)
            };
            // With ten value keys, the per-line rows have three cells from the first value loop
            // and seven from the second, each one columnWidth wide.
            valueKeys = new string[]
            {
                StringTable.GetString(160916), StringTable.GetString(160897), StringTable.GetString(160886),
                StringTable.GetString(160865), StringTable.GetString(160837), StringTable.GetString(232371),
                StringTable.GetString(231549), StringTable.GetString(231531), StringTable.GetString(231574),
                StringTable.GetString(231513)
            };
            // productKeys and formats both have 12 entries in this branch, so the two arrays pair
            // up index for index.
            productKeys = new string[]
            {
                "", "", StringTable.GetString(160916), StringTable.GetString(232104), StringTable.GetString(231495),
                StringTable.GetString(160865), StringTable.GetString(231475), StringTable.GetString(232118),
                StringTable.GetString(231513), StringTable.GetString(232082), StringTable.GetString(232091),
                StringTable.GetString(231453)
            };
            // formats differs from the other branch only in positions 3 to 5, which follow the
            // reordered product keys.
            formats = new string[]
            {
                "", "", StringTable.GetString(231947), StringTable.GetString(231947), StringTable.GetString(231944),
                StringTable.GetString(231941), StringTable.GetString(231947), StringTable.GetString(231947),
                StringTable.GetString(231947), StringTable.GetString(231947), StringTable.GetString(231947),
                StringTable.GetString(231947)
            };
        }

        // Holds the key of the printLines entry currently being drawn. Every group and value cell
        // in a row is looked up by this key.
        string lineKey = "";
        // Row height comes from measuring text 233186 in BodyFont. The result is stored in the
        // marginTop field and used as the height of every cell and every row step on the page.
        currentText = StringTable.GetString(233186);
        textSize = writer.ebf(currentText, BodyFont);
        marginTop = SizeHelper.qmh(ref textSize);
        bounds = MarginCalculator.sub(b);
        // columnWidth is one twelfth of what SelfInstanceHolder515.sal returns for the margin
        // bounds. For example, if that value is 1200, each column is 100 wide and a three-column
        // label block is 300.
        float columnWidth = SelfInstanceHolder515.sal(ref bounds) / 12;

        // Full-width title band. The brush call and the pen call share the rectangle starting at
        // posX and YPosition, with full width and marginTop height. The title is drawn at its
        // top-left corner with near alignment.
        currentText = StringTable.GetString(233160);
        bounds = MarginCalculator.sub(b);
        writer.ebc(textBrush, posX, YPosition, SelfInstanceHolder515.sal(ref bounds), marginTop);
        bounds = MarginCalculator.sub(b);
        writer.ebd(BorderPen, posX, YPosition, SelfInstanceHolder515.sal(ref bounds), marginTop);
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        YPosition += marginTop;

        // The first header row starts with a three-column label block. Its text is anchored one
        // columnWidth in and centred there.
        currentText = StringTable.GetString(233141);
        writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), posX + columnWidth, YPosition, centerFormat);
        posX += columnWidth * ConstantProvider.ohe(3);
        // The group header block is columnWidth / ohe(11) wide for each entry that
        // SelfInstanceHolder165.qzj counts in groups. This matches the per-group cells of the
        // second header row and of each data row, so the three rows line up.
        if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
        {
            // The value at key 230160 is cast straight to a nested dictionary. A value of another
            // type throws InvalidCastException. A null value passes through the cast as null.
            Dictionary<string, Dictionary<string, float>> groups = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(pageValues, StringTable.GetString(230160));
            writer.ebc(textBrush, posX, YPosition, columnWidth / ConstantProvider.ohe(11) * SelfInstanceHolder165.qzj(groups), marginTop);
            writer.ebd(BorderPen, posX, YPosition, columnWidth / ConstantProvider.ohe(11) * SelfInstanceHolder165.qzj(groups), marginTop);
            writer.ebe(StringTable.GetString(229846), BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(11) * SelfInstanceHolder165.qzj(groups) / ConstantProvider.ohe(3), YPosition, centerFormat);
            posX += columnWidth / ConstantProvider.ohe(11) * SelfInstanceHolder165.qzj(groups);
        }

        // Two blocks of columnWidth * ohe(11) follow. The second does not advance posX because the
        // row ends there and posX is reset right after.
        currentText = StringTable.GetString(229839);
        writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(11), marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(11), marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth * ConstantProvider.ohe(11) / ConstantProvider.ohe(3), YPosition, centerFormat);
        posX += columnWidth * ConstantProvider.ohe(11);

        currentText = StringTable.GetString(229823);
        writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(11), marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(11), marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth * ConstantProvider.ohe(11) / ConstantProvider.ohe(3), YPosition, centerFormat);
        YPosition += marginTop;
        posX = MarginMath.sur(margins);

        // The label cell of the second header row holds two texts in one three-column rectangle:
        // the first at the left edge, the second shifted right by columnWidth / ohe(3).
        currentText = StringTable.GetString(229807);
        writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        currentText = StringTable.GetString(229788);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, nearFormat);
        posX += columnWidth * ConstantProvider.ohe(3);

        if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
        {
            Dictionary<string, Dictionary<string, float>> groups = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(pageValues, StringTable.GetString(230160));
            // One cell per group key, bordered but not filled. The keys come in the dictionary's
            // enumeration order, the same order the data rows use, so each value stays under its
            // header as long as groups is not changed in between.
            if (SelfInstanceHolder165.qzj(groups) > 0)
            {
                Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator groupKeys = groups.Keys.GetEnumerator();
                try
                {
                    while (SelfInstanceHolder173.qzz(ref groupKeys))
                    {
                        string groupKey = SelfInstanceHolder172.qzx(ref groupKeys);
                        writer.ebd(BorderPen, posX, YPosition, columnWidth / ConstantProvider.ohe(11), marginTop);
                        writer.ebe(groupKey, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(11) / ConstantProvider.ohe(3), YPosition, centerFormat);
                        posX += columnWidth / ConstantProvider.ohe(11);
                    }
                }
                finally
                {
                    // The struct enumerator is disposed in finally, as a foreach loop would do,
                    // even if a draw call throws.
                    groupKeys.Dispose();
                }
            }
        }

        // Draws the first three header texts as plain bordered cells.
        for (int column = 0; column < 3; column++)
        {
            currentText = headerColumns[column];
            writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
            posX += columnWidth;
        }

        // Then draws every entry of headerColumns, starting again at index 0. Cells at index 0 to
        // 2 and at even indexes get fillBrush. With 7 headers that shades indexes 0, 1, 2, 4 and 6
        // and leaves 3 and 5 plain.
        for (int column = 0; column < headerColumns.Length; column++)
        {
            currentText = headerColumns[column];
            if (column < 3 || column % 2 == 0)
            {
                writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
            }
            writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
            posX += columnWidth;
        }

        // totalWidth is the distance from the left margin to the right end of the second header
        // row. It sets the length of the separator bar drawn above the 229766 line.
        float totalWidth = posX - MarginMath.sur(margins);
        YPosition += marginTop;
        posX = MarginMath.sur(margins);

        // One table row per printLines entry, keyed by the entry's text form. All group and value
        // lookups in the row use that key.
        for (int lineIndex = 0; lineIndex < ListCounter.qdr(printLines); lineIndex++)
        {
            lineKey = ObjectToString.ovo(ListAccess.qdb(printLines, lineIndex));
            // In mode 161577 the 229766 line is skipped completely, so no separator or total row
            // is drawn for it in that mode.
            if (StringEquality.pmg(lineKey, StringTable.GetString(229766)) && StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
            {
                continue;
            }
            // A total line (key 229766 or 229751) gets an empty second label text, shaded first
            // value cells and a blank 231574 cell.
            bool isTotalLine = StringEquality.pmg(lineKey, StringTable.GetString(229766)) || StringEquality.pmg(lineKey, StringTable.GetString(229751));
            // Before the 229766 row, YPosition moves down by ohe(15), a bar ohe(3) high and
            // totalWidth long is drawn, and YPosition moves past it so the row starts below the
            // bar.
            if (StringEquality.pmg(lineKey, StringTable.GetString(229766)))
            {
                YPosition += ConstantProvider.ohe(15);
                writer.ebc(textBrush, posX, YPosition, totalWidth, ConstantProvider.ohe(3));
                YPosition += ConstantProvider.ohe(3);
            }
            // The label cell spans three columns. lineKey itself is printed in TitleFont at the
            // cell's left edge.
            writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(lineKey, TitleFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            // For other lines, the second text is whatever PathResolver.MapExtensionToMime returns
            // for lineKey. It is drawn columnWidth / ohe(3) to the right of the key.
            if (isTotalLine)
            {
                currentText = "";
            }
            else
            {
                currentText = PathResolver.MapExtensionToMime(lineKey);
            }
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, nearFormat);
            posX += columnWidth * ConstantProvider.ohe(3);

            // Group cells for this line, one per key of groups in the same order as the header
            // cells. Each cell is columnWidth / ohe(11) wide and is drawn even when it has no
            // value.
            if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
            {
                Dictionary<string, Dictionary<string, float>> groups = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(pageValues, StringTable.GetString(230160));
                if (SelfInstanceHolder165.qzj(groups) > 0)
                {
                    Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator groupKeys = groups.Keys.GetEnumerator();
                    try
                    {
                        while (SelfInstanceHolder173.qzz(ref groupKeys))
                        {
                            string groupKey = SelfInstanceHolder172.qzx(ref groupKeys);
                            Dictionary<string, float> groupValues = groups[groupKey];
                            writer.ebd(BorderPen, posX, YPosition, columnWidth / ConstantProvider.ohe(11), marginTop);
                            // Text is written only when ContainsCheck.qhr finds lineKey in this
                            // group's values and StringComparer2.pho holds for lineKey against
                            // both total-line keys. Otherwise the cell keeps its border and shows
                            // no text.
                            if (ContainsCheck.qhr(groupValues, lineKey)
                                && StringComparer2.pho(lineKey, StringTable.GetString(229751))
                                && StringComparer2.pho(lineKey, StringTable.GetString(229766)))
                            {
                                float groupValue = DictionaryGetter.qdn(groupValues, lineKey);
                                // The float is formatted with format 231947. If the result equals
                                // any of the four listed texts, an empty string is printed
                                // instead.
                                currentText = FloatFormatter.qen(ref groupValue, StringTable.GetString(231947));
                                if (StringEquality.pmg(currentText, StringTable.GetString(229739))
                                    || StringEquality.pmg(currentText, StringTable.GetString(229734))
                                    || StringEquality.pmg(currentText, StringTable.GetString(229730))
                                    || StringEquality.pmg(currentText, StringTable.GetString(229717)))
                                {
                                    currentText = "";
                                }
                                // The x anchor is the measured width of text 229706 divided by
                                // ohe(11), plus columnWidth / ohe(11) / ohe(3). The far format
                                // aligns the number against that point.
                                textSize = writer.ebf(StringTable.GetString(229706), BodyFont);
                                writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + SizeReader.sje(ref textSize) / ConstantProvider.ohe(11) + columnWidth / ConstantProvider.ohe(11) / ConstantProvider.ohe(3), YPosition, farFormat);
                            }
                            posX += columnWidth / ConstantProvider.ohe(11);
                        }
                    }
                    finally
                    {
                        groupKeys.Dispose();
                    }
                }
            }

            // The first three value columns take their tables from valueKeys[0] to valueKeys[2].
            for (int column = 0; column < 3; column++)
            {
                table = (Hashtable)HashtableReader.ppc(pageValues, valueKeys[column]);
                // The default text is 229730. A value equal to 229734 is also turned into 229730,
                // so a missing key and that value print the same.
                currentText = StringTable.GetString(229730);
                if (KeyChecker.ppa(table, lineKey))
                {
                    currentText = ObjectToString.ovo(HashtableReader.ppc(table, lineKey));
                    if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                    {
                        currentText = StringTable.GetString(229730);
                    }
                }
                // These three cells are shaded only on total lines, which sets total rows apart
                // from ordinary ones.
                if (isTotalLine)
                {
                    writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
                }
                writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
                // The text anchor is the cell's right edge, used with the far format so numbers
                // line up on the right.
                writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, YPosition, farFormat);
                posX += columnWidth;
            }

            // The remaining value columns go from index 3 to the end of valueKeys: up to index 5
            // in mode 161577, up to index 9 otherwise.
            for (int column = 3; column < valueKeys.Length; column++)
            {
                table = (Hashtable)HashtableReader.ppc(pageValues, valueKeys[column]);
                currentText = StringTable.GetString(229730);
                if (KeyChecker.ppa(table, lineKey))
                {
                    // On total lines the 231574 column prints empty, but only when the table has
                    // lineKey. If the key is missing, the default 229730 stays.
                    if (isTotalLine && StringEquality.pmg(valueKeys[column], StringTable.GetString(231574)))
                    {
                        currentText = "";
                    }
                    else
                    {
                        currentText = ObjectToString.ovo(HashtableReader.ppc(table, lineKey));
                        if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                        {
                            currentText = StringTable.GetString(229730);
                        }
                    }
                }
                // The shading rule skips cells at index 6 or above that are even, on ordinary
                // lines only. With ten keys, indexes 3, 4, 5, 7 and 9 are shaded and 6 and 8 are
                // plain. Total lines are shaded throughout.
                if (!(column >= 6 && column % 2 == 0 && !isTotalLine))
                {
                    writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
                }
                writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
                writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, YPosition, farFormat);
                posX += columnWidth;
            }
            // Moves to the next row and back to the left margin, so each printLines entry takes
            // exactly one marginTop, plus the separator gap for 229766.
            YPosition += marginTop;
            posX = MarginMath.sur(margins);
        }

        // An extra marginTop leaves one empty row before the full-width detail title band.
        YPosition += marginTop;
        posX = MarginMath.sur(margins);
        currentText = StringTable.GetString(229660);
        bounds = MarginCalculator.sub(b);
        writer.ebc(textBrush, posX, YPosition, SelfInstanceHolder515.sal(ref bounds), marginTop);
        bounds = MarginCalculator.sub(b);
        writer.ebd(BorderPen, posX, YPosition, SelfInstanceHolder515.sal(ref bounds), marginTop);
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        YPosition += marginTop;

        // Detail header row. Each entry of detailColumns gets one brush-filled, bordered cell
        // columnWidth wide, with text centred one third in.
        for (int column = 0; column < detailColumns.Length; column++)
        {
            currentText = detailColumns[column];
            writer.ebc(textBrush, posX, YPosition, columnWidth, marginTop);
            writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
            posX += columnWidth;
        }
        YPosition += marginTop;
        posX = MarginMath.sur(margins);

        // cellFont is reset to BodyFont at every cell, so only the first cell of the first product
        // row ends up in TitleFont.
        Font cellFont = BodyFont;
        // One row per entry of skippedKeys. Its values come from the hashtable stored in totals
        // under that entry's text.
        for (int productIndex = 0; productIndex < ListCounter2.qel(skippedKeys); productIndex++)
        {
            currentKey = ObjectToString.ovo(ListIndexer.qep(skippedKeys, productIndex));
            // A key missing from totals gives a null productTable. Every value cell of that row
            // then has nothing to read.
            Hashtable productTable = (Hashtable)HashtableReader.ppc(totals, currentKey);
            for (int column = 0; column < productKeys.Length; column++)
            {
                currentText = "";
                cellFont = BodyFont;
                // The section label 229632 appears only in column 0 of the first product row.
                // Later rows leave column 0 empty, and column 1 always holds the product key.
                if (productIndex == 0 && column == 0)
                {
                    currentText = StringTable.GetString(229632);
                    cellFont = TitleFont;
                }
                else if (column == 1)
                {
                    currentText = currentKey;
                }
                // Value cells read the sub-table under this column's key from productTable before
                // any mode-specific handling.
                if (column > 1)
                {
                    table = (Hashtable)HashtableReader.ppc(productTable, productKeys[column]);
                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
                    {
                        // In mode 161577 the 232130 column is computed rather than read: its table
                        // is replaced by the 160916 sub-table, and a ratio is built from three of
                        // its entries.
                        if (StringEquality.pmg(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232130)))
                        {
                            table = (Hashtable)HashtableReader.ppc(productTable, StringTable.GetString(160916));
                            if (table != null)
                            {
                                // produced adds entries 229587 and 229579, and available is entry
                                // 229751. For example, 30 and 10 over 80 give 40 / 80 = 0.5, which
                                // is then multiplied by ohe(34).
                                float produced = ConstantProvider.ohe(0);
                                float available = ConstantProvider.ohe(0);
                                if (KeyChecker.ppa(table, CultureTags.NormalizeCulture(StringTable.GetString(229587))))
                                {
                                    produced += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229587))));
                                }
                                if (KeyChecker.ppa(table, CultureTags.NormalizeCulture(StringTable.GetString(229579))))
                                {
                                    produced += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229579))));
                                }
                                if (KeyChecker.ppa(table, StringTable.GetString(229751)))
                                {
                                    available += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751))));
                                }
                                // The division is in float. An available of 0 gives infinity or
                                // NaN, not an exception, and the cell shows whatever
                                // FloatFormatter.qen makes of that.
                                produced = produced / available * ConstantProvider.ohe(34);
                                // The ratio uses the format at the same index as the column, so
                                // changing the order of productKeys means changing formats to
                                // match.
                                currentText = FloatFormatter.qen(ref produced, formats[column]);
                                if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                                {
                                    currentText = "";
                                }
                            }
                        }
                    }
                    // Generic cell: the 229751 entry formatted with this column's format. The
                    // 232118 column is blanked unless LayoutType is 1, and the 229734 text is replaced by
                    // 229730.
                    if (table != null
                        && StringComparer2.pho(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232130))
                        && KeyChecker.ppa(table, StringTable.GetString(229751)))
                    {
                        float amount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751))));
                        currentText = FloatFormatter.qen(ref amount, formats[column]);
                        if (StringEquality.pmg(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232118)) && ReportContext.LayoutType != 1)
                        {
                            currentText = "";
                        }
                        if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                        {
                            currentText = StringTable.GetString(229730);
                        }
                    }
                }
                // Only the label columns 0 and 1 get the text brush fill. Value cells here are
                // bordered only.
                if (column < 2)
                {
                    writer.ebc(textBrush, posX, YPosition, columnWidth, marginTop);
                }
                writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
                // Text is placed columnWidth / ohe(3) into the cell with the center format, in
                // cellFont.
                writer.ebe(currentText, cellFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
                posX += columnWidth;
            }
            YPosition += marginTop;
            posX = MarginMath.sur(margins);
        }

        // The production row exists only in mode 161577. It reads from pageValues rather than from
        // a product's table, and uses productionKeys.
        if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
        {
            // hasProduction starts false for the row and, once set, stays true for later columns.
            // Every value cell before that point is blanked.
            bool hasProduction = false;
            for (int column = 0; column < productionKeys.Length; column++)
            {
                currentText = "";
                if (column == 1)
                {
                    currentText = StringTable.GetString(229502);
                }
                if (column > 1)
                {
                    // Tables come from pageValues by production key, not from totals, so this row
                    // shows page-level figures.
                    table = (Hashtable)HashtableReader.ppc(pageValues, productionKeys[column]);
                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
                    {
                        if (StringEquality.pmg(ObjectToString.ovo(productionKeys[column]), StringTable.GetString(232130)))
                        {
                            // The computed 232130 cell uses the 232072 table, where the product
                            // rows use 160916.
                            table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(232072));
                            if (table != null)
                            {
                                float produced = ConstantProvider.ohe(0);
                                float available = ConstantProvider.ohe(0);
                                if (KeyChecker.ppa(table, CultureTags.NormalizeCulture(StringTable.GetString(229587))))
                                {
                                    produced += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229587))));
                                }
                                if (KeyChecker.ppa(table, CultureTags.NormalizeCulture(StringTable.GetString(229579))))
                                {
                                    produced += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229579))));
                                }
                                if (KeyChecker.ppa(table, StringTable.GetString(229751)))
                                {
                                    available += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751))));
                                }
                                produced = produced / available * ConstantProvider.ohe(34);
                                currentText = FloatFormatter.qen(ref produced, formats[column]);
                                if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                                {
                                    currentText = "";
                                }
                            }
                        }
                    }
                    if (table != null
                        && StringComparer2.pho(ObjectToString.ovo(productionKeys[column]), StringTable.GetString(232130))
                        && KeyChecker.ppa(table, StringTable.GetString(229751)))
                    {
                        float amount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751))));
                        currentText = FloatFormatter.qen(ref amount, formats[column]);
                        if (StringEquality.pmg(ObjectToString.ovo(productionKeys[column]), StringTable.GetString(232118)) && ReportContext.LayoutType != 1)
                        {
                            currentText = "";
                        }
                        if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                        {
                            currentText = StringTable.GetString(229730);
                        }
                        // Only the 232072 column, index 2, can set the flag, and only when its
                        // text is neither empty nor 229730.
                        if (StringEquality.pmg(ObjectToString.ovo(productionKeys[column]), StringTable.GetString(232072)))
                        {
                            if (StringComparer2.pho(currentText, "") && StringComparer2.pho(currentText, StringTable.GetString(229730)))
                            {
                                hasProduction = true;
                            }
                        }
                        // If that first value column was empty or 229730, this blanks it and every
                        // later generic cell. For example, an empty 232072 value leaves the row
                        // with only its 229502 label.
                        if (!hasProduction)
                        {
                            currentText = "";
                        }
                    }
                }
                if (column < 2)
                {
                    writer.ebc(textBrush, posX, YPosition, columnWidth, marginTop);
                }
                writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
                // The production row always uses BodyFont. Unlike the product rows, it has no
                // TitleFont cell.
                writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
                posX += columnWidth;
            }
            YPosition += marginTop;
            posX = MarginMath.sur(margins);
        }

        // posX advances in the for header rather than at the end of the body, so the continue
        // below still moves to the next cell.
        for (int column = 0; column < productKeys.Length; posX += columnWidth, column++)
        {
            currentText = "";
            if (column == 1)
            {
                currentText = StringTable.GetString(234968);
            }
            if (column > 1)
            {
                // The totals row reads each value column from pageValues under the same
                // productKeys used by the product rows.
                table = (Hashtable)HashtableReader.ppc(pageValues, productKeys[column]);
                if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
                {
                    if (StringEquality.pmg(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232130)))
                    {
                        // The computed 232130 cell here uses the page-level 160916 table,
                        // mirroring the product rows.
                        table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(160916));
                        if (table != null)
                        {
                            float produced = ConstantProvider.ohe(0);
                            float available = ConstantProvider.ohe(0);
                            if (KeyChecker.ppa(table, CultureTags.NormalizeCulture(StringTable.GetString(229587))))
                            {
                                produced += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229587))));
                            }
                            if (KeyChecker.ppa(table, CultureTags.NormalizeCulture(StringTable.GetString(229579))))
                            {
                                produced += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229579))));
                            }
                            if (KeyChecker.ppa(table, StringTable.GetString(229751)))
                            {
                                available += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751))));
                            }
                            produced = produced / available * ConstantProvider.ohe(34);
                            currentText = FloatFormatter.qen(ref produced, formats[column]);
                            if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                            {
                                currentText = "";
                            }
                        }
                    }
                }
                if (table != null
                    && StringComparer2.pho(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232130))
                    && KeyChecker.ppa(table, StringTable.GetString(229751)))
                {
                    float amount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751))));
                    currentText = FloatFormatter.qen(ref amount, formats[column]);
                    if (StringEquality.pmg(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232118)) && ReportContext.LayoutType != 1)
                    {
                        currentText = "";
                    }
                    if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                    {
                        currentText = StringTable.GetString(229730);
                    }
                }
            }
            // The brush fill for the label columns and the border are drawn before the text test.
            // Every cell keeps its frame even when its text is skipped.
            if (column < 2)
            {
                writer.ebc(textBrush, posX, YPosition, columnWidth, marginTop);
            }
            writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
            // Unless ReportMode matches 234715, text is drawn only in cells whose key makes
            // StringComparer2.pho return true against 232104. Other cells stay framed but empty.
            if (!StringComparer2.pho(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232104))
                && !StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(234715)))
            {
                continue;
            }
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
        }
        YPosition += marginTop;
        posX = MarginMath.sur(margins);

        // The 234715 section repeats the product rows and the totals row, using entry 229766
        // instead of 229751, then draws a two-column summary area.
        if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(234715)))
        {
            // A gap of ohe(15), then a filled bar ohe(15) high spanning columnWidth for each
            // product key, then another ohe(15) before the rows.
            YPosition += ConstantProvider.ohe(15);
            writer.ebc(textBrush, posX, YPosition, columnWidth * productKeys.Length, ConstantProvider.ohe(15));
            YPosition += ConstantProvider.ohe(15);
            // Same rows as the first product pass, one per skippedKeys entry from totals, but only
            // values under entry 229766 are used here.
            for (int productIndex = 0; productIndex < ListCounter2.qel(skippedKeys); productIndex++)
            {
                currentKey = ObjectToString.ovo(ListIndexer.qep(skippedKeys, productIndex));
                Hashtable productTable = (Hashtable)HashtableReader.ppc(totals, currentKey);
                for (int column = 0; column < productKeys.Length; column++)
                {
                    currentText = "";
                    cellFont = BodyFont;
                    // The first cell uses the same StringTable entry that serves as the value key
                    // below, printed in TitleFont.
                    if (productIndex == 0 && column == 0)
                    {
                        currentText = StringTable.GetString(229766);
                        cellFont = TitleFont;
                    }
                    else if (column == 1)
                    {
                        currentText = currentKey;
                    }
                    if (column > 1)
                    {
                        table = (Hashtable)HashtableReader.ppc(productTable, productKeys[column]);
                        if (table != null)
                        {
                            // The 229766 entry comes first. For the 232104 column only, the 229751
                            // entry is used when 229766 is missing.
                            if (KeyChecker.ppa(table, StringTable.GetString(229766)))
                            {
                                float amount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229766))));
                                currentText = FloatFormatter.qen(ref amount, formats[column]);
                                if (StringEquality.pmg(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232118)) && ReportContext.LayoutType != 1)
                                {
                                    currentText = "";
                                }
                                if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                                {
                                    currentText = StringTable.GetString(229730);
                                }
                            }
                            else if (StringEquality.pmg(productKeys[column], StringTable.GetString(232104)) && KeyChecker.ppa(table, StringTable.GetString(229751)))
                            {
                                float amount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751))));
                                currentText = FloatFormatter.qen(ref amount, formats[column]);
                                if (StringEquality.pmg(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232118)) && ReportContext.LayoutType != 1)
                                {
                                    currentText = "";
                                }
                                if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                                {
                                    currentText = StringTable.GetString(229730);
                                }
                            }
                        }
                    }
                    // In this section every value cell is shaded with fillBrush, and the label
                    // cells use the text brush.
                    if (column < 2)
                    {
                        writer.ebc(textBrush, posX, YPosition, columnWidth, marginTop);
                    }
                    else
                    {
                        writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
                    }
                    writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
                    writer.ebe(currentText, cellFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
                    posX += columnWidth;
                }
                YPosition += marginTop;
                posX = MarginMath.sur(margins);
            }

            // Page-level totals row for this section. It reads pageValues by the same keys and
            // entries as the rows above.
            for (int column = 0; column < productKeys.Length; column++)
            {
                currentText = "";
                if (column == 1)
                {
                    currentText = StringTable.GetString(234968);
                }
                if (column > 1)
                {
                    table = (Hashtable)HashtableReader.ppc(pageValues, productKeys[column]);
                    if (table != null)
                    {
                        if (KeyChecker.ppa(table, StringTable.GetString(229766)))
                        {
                            float amount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229766))));
                            currentText = FloatFormatter.qen(ref amount, formats[column]);
                            if (StringEquality.pmg(ObjectToString.ovo(productKeys[column]), StringTable.GetString(232118)) && ReportContext.LayoutType != 1)
                            {
                                currentText = "";
                            }
                            if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                            {
                                currentText = StringTable.GetString(229730);
                            }
                        }
                        else if (StringEquality.pmg(productKeys[column], StringTable.GetString(232104)) && KeyChecker.ppa(table, StringTable.GetString(229751)))
                        {
                            float amount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751))));
                            currentText = FloatFormatter.qen(ref amount, formats[column]);
                            if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                            {
                                currentText = StringTable.GetString(229730);
                            }
                        }
                    }
                }
                if (column < 2)
                {
                    writer.ebc(textBrush, posX, YPosition, columnWidth, marginTop);
                }
                else
                {
                    writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
                }
                writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
                writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), YPosition, centerFormat);
                posX += columnWidth;
            }
            // Two row steps leave an empty row between the totals row and the two-column area.
            YPosition += marginTop;
            YPosition += marginTop;
            posX = MarginMath.sur(margins);

            // Two columns start at the same height, and each keeps its own y. leftY holds labelled
            // figures and rightY the cost entries. Both meet again once the area is done.
            float leftY = YPosition;
            float rightY = YPosition;

            // Left title band, half the width from SelfInstanceHolder515.sal, so the right column
            // can start at the midpoint.
            currentText = StringTable.GetString(238437);
            bounds = MarginCalculator.sub(b);
            writer.ebc(textBrush, posX, leftY, SelfInstanceHolder515.sal(ref bounds) / 2, marginTop);
            bounds = MarginCalculator.sub(b);
            writer.ebd(BorderPen, posX, leftY, SelfInstanceHolder515.sal(ref bounds) / 2, marginTop);
            writer.ebe(currentText, TitleFont, BrushProvider.qmb(), posX, leftY, nearFormat);
            leftY += marginTop;
            posX = MarginMath.sur(margins);

            currentText = StringTable.GetString(238310);
            writer.ebc(textBrush, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, TitleFont, BrushProvider.qmb(), posX, leftY, nearFormat);
            leftY += marginTop;
            posX = MarginMath.sur(margins);

            // The label is anchored at the end of its three-column block with the far format, so
            // it ends right against the value cell.
            currentText = StringTable.GetString(238145);
            writer.ebc(textBrush, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth * ConstantProvider.ohe(3), leftY, farFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            currentText = "";
            // The value is the 229751 entry of the 238035 table. It is empty if either is missing,
            // and 229734 becomes 229730.
            if (KeyChecker.ppa(pageValues, StringTable.GetString(238035)))
            {
                table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(238035));
                if (KeyChecker.ppa(table, StringTable.GetString(229751)))
                {
                    currentText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751)));
                    if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                    {
                        currentText = StringTable.GetString(229730);
                    }
                }
            }
            writer.ebd(BorderPen, posX, leftY, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, leftY, farFormat);
            leftY += marginTop;
            posX = MarginMath.sur(margins);

            currentText = StringTable.GetString(239051);
            writer.ebc(textBrush, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth * ConstantProvider.ohe(3), leftY, farFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            currentText = "";
            if (KeyChecker.ppa(pageValues, StringTable.GetString(238944)))
            {
                table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(238944));
                if (KeyChecker.ppa(table, StringTable.GetString(229751)))
                {
                    currentText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751)));
                    if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                    {
                        currentText = StringTable.GetString(229730);
                    }
                }
            }
            writer.ebd(BorderPen, posX, leftY, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, leftY, farFormat);
            leftY += marginTop;
            posX = MarginMath.sur(margins);

            // Same layout for table 244307, entry 229751.
            currentText = StringTable.GetString(244426);
            writer.ebc(textBrush, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth * ConstantProvider.ohe(3), leftY, farFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            currentText = "";
            if (KeyChecker.ppa(pageValues, StringTable.GetString(244307)))
            {
                table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(244307));
                if (KeyChecker.ppa(table, StringTable.GetString(229751)))
                {
                    currentText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751)));
                    if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                    {
                        currentText = StringTable.GetString(229730);
                    }
                }
            }
            writer.ebd(BorderPen, posX, leftY, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, leftY, farFormat);
            leftY += marginTop;
            posX = MarginMath.sur(margins);

            // A subtitle row in TitleFont separates the last left-column figure from those above.
            currentText = StringTable.GetString(242561);
            writer.ebc(textBrush, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, TitleFont, BrushProvider.qmb(), posX, leftY, nearFormat);
            leftY += marginTop;
            posX = MarginMath.sur(margins);

            currentText = StringTable.GetString(242467);
            writer.ebc(textBrush, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, leftY, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth * ConstantProvider.ohe(3), leftY, farFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            currentText = "";
            // This figure reads entry 229766 rather than 229751. leftY is not advanced after this
            // row, so leftY ends at the top of it.
            if (KeyChecker.ppa(pageValues, StringTable.GetString(242363)))
            {
                table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(242363));
                if (KeyChecker.ppa(table, StringTable.GetString(229766)))
                {
                    currentText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229766)));
                    if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                    {
                        currentText = StringTable.GetString(229730);
                    }
                }
            }
            writer.ebd(BorderPen, posX, leftY, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, leftY, farFormat);

            // The right column starts at the left margin plus half of the
            // SelfInstanceHolder515.sal width, the same midpoint where the left title ends.
            bounds = MarginCalculator.sub(b);
            posX = MarginMath.sur(margins) + SelfInstanceHolder515.sal(ref bounds) / 2;
            currentText = StringTable.GetString(242774);
            bounds = MarginCalculator.sub(b);
            writer.ebc(textBrush, posX, rightY, SelfInstanceHolder515.sal(ref bounds) / 2, marginTop);
            bounds = MarginCalculator.sub(b);
            writer.ebd(BorderPen, posX, rightY, SelfInstanceHolder515.sal(ref bounds) / 2, marginTop);
            writer.ebe(currentText, TitleFont, BrushProvider.qmb(), posX, rightY, nearFormat);
            rightY += marginTop;
            currentText = "";
            // Cost entries print only when pageValues has key 248003. Otherwise the right column
            // holds just its title.
            if (KeyChecker.ppa(pageValues, StringTable.GetString(248003)))
            {
                // The keys are copied into a SortedDictionary so they are enumerated in that
                // dictionary's key order, not in hashtable order.
                SortedDictionary<string, Hashtable> sortedCosts = DictionaryFactory5.qgb();
                table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(248003));
                IEnumerator costEntries = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                try
                {
                    while (EnumeratorMover.opj(costEntries))
                    {
                        string entryKey = (string)EnumeratorCurrent2.pei(costEntries);
                        DictionaryWriter.qgr(sortedCosts, entryKey, (Hashtable)HashtableReader.ppc(table, entryKey));
                    }
                }
                finally
                {
                    // Disposes the enumerator only if it implements IDisposable, as foreach does
                    // for a non-generic enumerator.
                    IDisposable disposable = costEntries as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }

                // Counts the entries drawn on the current right-column line. Entries with a null
                // costTable are skipped and not counted.
                int costColumn = 0;
                SortedDictionary<string, Hashtable>.KeyCollection.Enumerator costKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(sortedCosts));
                try
                {
                    while (SelfInstanceHolder031.qpb(ref costKeys))
                    {
                        string costKey = SelfInstanceHolder030.qoz(ref costKeys);
                        // Each entry's table is read again from the original hashtable by key. The
                        // sorted copy only supplies the order.
                        Hashtable costTable = (Hashtable)HashtableReader.ppc(table, costKey);
                        // 247864 is the text when the entry's table is empty. Otherwise its 229751
                        // entry is used, and 229734 becomes 229730.
                        currentText = StringTable.GetString(247864);
                        if (costTable != null)
                        {
                            if (CollectionCounter.qhv(costTable) > 0)
                            {
                                currentText = ObjectToString.ovo(HashtableReader.ppc(costTable, StringTable.GetString(229751)));
                            }
                            if (StringEquality.pmg(currentText, StringTable.GetString(229734)))
                            {
                                currentText = StringTable.GetString(229730);
                            }
                            // Each entry takes a shaded key cell and a value cell, each
                            // columnWidth / ohe(3) wide, then a gap of ohe(11) before the next
                            // entry.
                            writer.ebc(fillBrush, posX, rightY, columnWidth / ConstantProvider.ohe(3), marginTop);
                            writer.ebd(BorderPen, posX, rightY, columnWidth / ConstantProvider.ohe(3), marginTop);
                            writer.ebe(costKey, BodyFont, BrushProvider.qmb(), posX, rightY, nearFormat);
                            posX += columnWidth / ConstantProvider.ohe(3);
                            // The suffix 249329 is appended to every value, including the 247864
                            // and 229730 defaults.
                            currentText = StringAppender.ovq(currentText, StringTable.GetString(249329));
                            writer.ebd(BorderPen, posX, rightY, columnWidth / ConstantProvider.ohe(3), marginTop);
                            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, rightY, nearFormat);
                            posX += columnWidth / ConstantProvider.ohe(3) + ConstantProvider.ohe(11);
                            costColumn++;
                            // After five entries the line wraps back to the midpoint one row
                            // lower. For example, 7 entries give 5 on the first line and 2 on the
                            // next. rightY advances once, and a partly filled last line adds no
                            // further step.
                            if (costColumn == 5)
                            {
                                costColumn = 0;
                                bounds = MarginCalculator.sub(b);
                                posX = MarginMath.sur(margins) + SelfInstanceHolder515.sal(ref bounds) / 2;
                                rightY += marginTop;
                            }
                        }
                    }
                }
                finally
                {
                    costKeys.Dispose();
                }
            }

            // Either branch sets YPosition to the larger of leftY and rightY. For example, with
            // leftY 500 and rightY 460, YPosition becomes 500, so neither column is overdrawn.
            if (leftY > rightY)
            {
                YPosition += leftY - YPosition;
            }
            else
            {
                YPosition += rightY - YPosition;
            }
            posX = MarginMath.sur(margins);
            YPosition += marginTop;
        }

        // An empty row separates the previous section from the full-width title of the closing
        // block.
        YPosition += marginTop;
        currentText = StringTable.GetString(249200);
        bounds = MarginCalculator.sub(b);
        writer.ebc(textBrush, posX, YPosition, SelfInstanceHolder515.sal(ref bounds), marginTop);
        bounds = MarginCalculator.sub(b);
        writer.ebd(BorderPen, posX, YPosition, SelfInstanceHolder515.sal(ref bounds), marginTop);
        writer.ebe(currentText, TitleFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        YPosition += marginTop;

        currentText = StringTable.GetString(249155);
        writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth * ConstantProvider.ohe(3);
        // When LayoutType is 0 the value comes from table 249093, and that table must be present, because
        // it is read without a null check. Any other LayoutType prints fixed text in FooterFont.
        if (ReportContext.LayoutType == 0)
        {
            table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(249093));
            currentText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229751)));
        }
        else
        {
            currentText = StringTable.GetString(248917);
        }
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, FooterFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX = MarginMath.sur(margins);
        YPosition += marginTop;

        currentText = StringTable.GetString(248888);
        writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth * ConstantProvider.ohe(3);
        // The value is pageValues[248877] as text, with no 229734 replacement and no presence
        // check.
        currentText = ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(248877)));
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX = MarginMath.sur(margins);
        YPosition += marginTop;

        currentText = StringTable.GetString(248844);
        writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth * ConstantProvider.ohe(3);
        // Same for pageValues[246775].
        currentText = ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(246775)));
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX = MarginMath.sur(margins);
        YPosition += marginTop;

        // Mode 161577 adds five rows: the 246620 share, its total, the per-key list from
        // ReportContext.drv, a setup figure and a running figure.
        if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(161577)))
        {
            currentText = StringTable.GetString(246700);
            writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            // baseValue stays 0 when the 160916 table or its 229766 entry is missing.
            float baseValue = ConstantProvider.ohe(0);
            table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(160916));
            if (table != null && KeyChecker.ppa(table, StringTable.GetString(229766)))
            {
                baseValue = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229766))));
            }
            currentText = "";
            table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(246620));
            if (table != null && KeyChecker.ppa(table, StringTable.GetString(229766)))
            {
                float stopShare = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229766))));
                // Share of the 246620 total over baseValue, times ohe(34), formatted with 246599.
                // For example, 50 over 200 gives 0.25 times ohe(34). A base of 0 yields infinity
                // or NaN in float.
                stopShare = stopShare / baseValue * ConstantProvider.ohe(34);
                currentText = FloatFormatter.qen(ref stopShare, StringTable.GetString(246599));
            }
            writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX = MarginMath.sur(margins);
            YPosition += marginTop;

            currentText = StringTable.GetString(246041);
            writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            currentText = "";
            table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(246620));
            if (table != null && KeyChecker.ppa(table, StringTable.GetString(229766)))
            {
                // Raw 229766 total of 246620, formatted with 231947. The cell is empty when the
                // table or entry is missing.
                float stopTotal = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229766))));
                currentText = FloatFormatter.qen(ref stopTotal, StringTable.GetString(231947));
            }
            writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX = MarginMath.sur(margins);
            YPosition += marginTop;

            currentText = StringTable.GetString(245959);
            writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            // wrapped reflects only the last entry, because it is reset for each key.
            bool wrapped = false;
            // One key/value pair per entry of ReportContext.drv, in dictionary order. Each value
            // is formatted with 231947 and followed by the 249329 suffix.
            Dictionary<string, float>.KeyCollection.Enumerator stopKeys = DictionaryKeys.qjn(FloatValuesSource.qjl(ReportContext.drv));
            try
            {
                while (EnumeratorMove.qjr(ref stopKeys))
                {
                    string stopKey = EnumeratorCurrentKey.qjp(ref stopKeys);
                    wrapped = false;
                    currentText = stopKey;
                    // The shaded key cell and the value cell are each columnWidth / ohe(3) wide,
                    // drawn one after the other.
                    writer.ebc(fillBrush, posX, YPosition, columnWidth / ConstantProvider.ohe(3), marginTop);
                    writer.ebd(BorderPen, posX, YPosition, columnWidth / ConstantProvider.ohe(3), marginTop);
                    writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
                    posX += columnWidth / ConstantProvider.ohe(3);
                    float stopValue = DictionaryGetter.qdn(ReportContext.drv, stopKey);
                    currentText = StringAppender.ovq(FloatFormatter.qen(ref stopValue, StringTable.GetString(231947)), StringTable.GetString(249329));
                    writer.ebd(BorderPen, posX, YPosition, columnWidth / ConstantProvider.ohe(3), marginTop);
                    writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
                    posX += columnWidth / ConstantProvider.ohe(3);
                    // If one more columnWidth would pass the value RectBottomEdgeReader.suv gives
                    // for the margin bounds, the next entry starts a new row. That row is indented
                    // by the three-column label block and goes one marginTop lower.
                    float nextX = posX + columnWidth;
                    bounds = MarginCalculator.sub(b);
                    if (nextX > RectBottomEdgeReader.suv(ref bounds))
                    {
                        posX = MarginMath.sur(margins);
                        posX += columnWidth * ConstantProvider.ohe(3);
                        YPosition += marginTop;
                        wrapped = true;
                    }
                }
            }
            finally
            {
                stopKeys.Dispose();
            }
            posX = MarginMath.sur(margins);
            // A wrap after the last entry has already moved down a row, so the extra step is
            // skipped to avoid an empty row. An empty ReportContext.drv still advances once.
            if (!wrapped)
            {
                YPosition += marginTop;
            }

            currentText = StringTable.GetString(245901);
            writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            currentText = "";
            table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(245863));
            // The cell is empty only when table 245863 is missing. A present table without entry
            // 229766 shows 229739 instead.
            if (table != null)
            {
                currentText = StringTable.GetString(229739);
                if (HashtableReader.ppc(table, StringTable.GetString(229766)) != null)
                {
                    float setupTime = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229766))));
                    currentText = FloatFormatter.qen(ref setupTime, StringTable.GetString(231944));
                }
            }
            writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX = MarginMath.sur(margins);
            YPosition += marginTop;

            currentText = StringTable.GetString(245807);
            // The label changes with UseAlternate, but the value is always taken from 232360.
            if (ReportContext.UseAlternate)
            {
                currentText = StringTable.GetString(247803);
            }
            writer.ebc(textBrush, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebd(BorderPen, posX, YPosition, columnWidth * ConstantProvider.ohe(3), marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX += columnWidth * ConstantProvider.ohe(3);
            currentText = "";
            // The running figure is entry 229766 of table 232360, formatted with 231944.
            table = (Hashtable)HashtableReader.ppc(pageValues, StringTable.GetString(232360));
            if (table != null && KeyChecker.ppa(table, StringTable.GetString(229766)))
            {
                float runningTime = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(229766))));
                currentText = FloatFormatter.qen(ref runningTime, StringTable.GetString(231944));
            }
            writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
            writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
            posX = MarginMath.sur(margins);
            YPosition += marginTop;
        }

        // The last row has twelve cells of columnWidth: a label and footerText, then five
        // label/value pairs. Twelve twelfths fill the full measured width.
        currentText = StringTable.GetString(247682);
        writer.ebc(textBrush, posX, YPosition, columnWidth, marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth;
        // footerText is printed as it stands, with no formatting or replacement.
        currentText = footerText;
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth;

        // Each pair is a shaded label anchored at its right edge with the far format, then the
        // value at its left edge with the near format.
        currentText = StringTable.GetString(247509);
        writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, YPosition, farFormat);
        posX += columnWidth;
        // pageIndex is passed by ref to IntToString.pvz. The value printed is whatever that field
        // holds when the page is drawn.
        currentText = IntToString.pvz(ref pageIndex);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth;

        currentText = StringTable.GetString(247535);
        writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, YPosition, farFormat);
        posX += columnWidth;
        currentText = IntToString.pvz(ref blockCount);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth;

        currentText = StringTable.GetString(247524);
        writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, YPosition, farFormat);
        posX += columnWidth;
        currentText = IntToString.pvz(ref rowStep);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth;

        currentText = StringTable.GetString(247597);
        writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, YPosition, farFormat);
        posX += columnWidth;
        currentText = IntToString.pvz(ref colStep);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth;

        currentText = StringTable.GetString(247491);
        writer.ebc(fillBrush, posX, YPosition, columnWidth, marginTop);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, YPosition, farFormat);
        posX += columnWidth;
        // The last pair prints the has field the same way as the other counters.
        currentText = IntToString.pvz(ref has);
        writer.ebd(BorderPen, posX, YPosition, columnWidth, marginTop);
        writer.ebe(currentText, BodyFont, BrushProvider.qmb(), posX, YPosition, nearFormat);
        posX += columnWidth;
        // YPosition ends one row below the counters row, so the field is left below everything
        // this method drew.
        YPosition += marginTop;
    }
}
