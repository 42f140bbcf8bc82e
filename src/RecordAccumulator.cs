/*
 * Draws one printed page of a table that has a header section and a detail section, using a
 * GraphicsWriter on the page's graphics. Each section is described by parallel string arrays
 * (labels, units, lookup keys, number formats) built by BuildRow, so one row index picks the same
 * slot in every array. For each row, the values come from a Hashtable in LookupTable under that
 * row's key, with one cell for each entry in Columns. A per-column running total is kept in a
 * dictionary and printed on the totals row. The page state (YPosition, LineHeight, ItemCount,
 * CurrentText) lives in fields, and this method reads and advances it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class RecordAccumulator
{
	/// <summary>
	/// Draws the title, then the header rows, then the detail rows, moving YPosition down by
	/// LineHeight for every row index visited; BreakIndex and gen.ColumnsPerPage decide which
	/// columns appear on this page.
	/// </summary>
	private void PrintPage(PrintPageEventArgs b)
	{
		// Integer arithmetic in this block throws OverflowException instead of wrapping; the float
		// layout maths is not affected.
		checked
		{
			PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
			GraphicsWriter writer = PrintContext.muj;
			Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
			float left = MarginMath.sur(margins);
			// Two separate StringFormat objects are needed because value cells and label cells get
			// different alignments below.
			StringFormat valueFormat = StringFormatFactory.suz();
			StringFormat labelFormat = StringFormatFactory.suz();
			AlignmentSetter.svb(valueFormat, (StringAlignment)ConstantProvider.ohc(2));
			AlignmentSetter.svb(labelFormat, (StringAlignment)ConstantProvider.ohc(1));
			// Holds the running sums per column key; it is filled by the rows of one section and
			// read back by that section's totals row.
			Dictionary<string, float> totals = DictionaryFactory.qcz();

			_ = gen.AlternateRate;
			// Header and detail labels differ only in their first cell, so the rows after it line
			// up between the two sections.
			string[] headerLabels = BuildRow(
				ht.GetString(165465), ht.GetString(165452), ht.GetString(165432), ht.GetString(165279), ht.GetString(165256),
				ht.GetString(171905), ht.GetString(171879), ht.GetString(171819), ht.GetString(171755), ht.GetString(171732),
				ht.GetString(171712), ht.GetString(174466), ht.GetString(174422));
			string[] headerFormats = BuildRow(
				"", ht.GetString(174359), ht.GetString(174359), ht.GetString(174359), ht.GetString(174359),
				ht.GetString(174359), ht.GetString(174359), ht.GetString(174359), ht.GetString(174359), ht.GetString(174359),
				ht.GetString(174359), ht.GetString(174359), ht.GetString(174359));
			string[] detailLabels = BuildRow(
				ht.GetString(174347), ht.GetString(165452), ht.GetString(165432), ht.GetString(165279), ht.GetString(165256),
				ht.GetString(171905), ht.GetString(171879), ht.GetString(171819), ht.GetString(171755), ht.GetString(171732),
				ht.GetString(171712), ht.GetString(174466), ht.GetString(174422));
			string[] detailFormats = BuildRow(
				"", ht.GetString(174383), ht.GetString(174383), ht.GetString(174383), ht.GetString(174383),
				ht.GetString(174383), ht.GetString(174383), ht.GetString(174383), ht.GetString(174383), ht.GetString(174383),
				ht.GetString(174383), ht.GetString(174383), ht.GetString(174383));
			// This label is measured below, so its width becomes the width of the label column for
			// every row.
			CurrentText = ht.GetString(174466);
			string[] headerUnits = BuildRow(
				"", ht.GetString(174290), ht.GetString(174290), ht.GetString(174290), ht.GetString(174290),
				ht.GetString(174290), ht.GetString(174290), ht.GetString(174290), ht.GetString(174290), ht.GetString(174290),
				ht.GetString(174290), ht.GetString(174290), "");
			string[] headerKeys = BuildRow(
				"", ht.GetString(174216), ht.GetString(174161), ht.GetString(174147), ht.GetString(174133),
				ht.GetString(174120), ht.GetString(174110), ht.GetString(174100), ht.GetString(174090), ht.GetString(176114),
				ht.GetString(176074), ht.GetString(177870), "");
			string[] detailUnits = BuildRow(
				"", ht.GetString(177860), ht.GetString(177860), ht.GetString(177860), ht.GetString(177860),
				ht.GetString(177860), ht.GetString(177860), ht.GetString(177860), ht.GetString(177860), ht.GetString(177860),
				ht.GetString(177860), ht.GetString(177860), "");
			string[] detailKeys = BuildRow(
				"", ht.GetString(180764), ht.GetString(180746), ht.GetString(180734), ht.GetString(180717),
				ht.GetString(180675), ht.GetString(180661), ht.GetString(180653), ht.GetString(180645), ht.GetString(180637),
				ht.GetString(180629), ht.GetString(180621), "");

			SelfInstanceHolder082.qsz(ref gen.SegmentLength);
			_ = gen.UseAlternate;

			SizeF textSize = writer.ebf(CurrentText, BodyFont);
			float labelWidth = SizeReader.sje(ref textSize);
			LineHeight = SizeHelper.qmh(ref textSize);
			// Column widths are derived from the label width, so a longer measured label widens
			// the whole table.
			float columnWidth = labelWidth / ConstantProvider.ohe(163);
			left = left + labelWidth + columnWidth / ConstantProvider.ohe(157);

			string title = ht.GetString(180613);
			// The first flag alone gives one title, both flags give another, and in every other
			// case the default from the line above is kept.
			if (SelfInstanceHolder176.rag(gen.Settings, ht.GetString(180609)) && !SelfInstanceHolder176.rag(gen.Settings, ht.GetString(180607)))
			{
				title = ht.GetString(180605);
			}
			else if (SelfInstanceHolder176.rag(gen.Settings, ht.GetString(180609)) && SelfInstanceHolder176.rag(gen.Settings, ht.GetString(180607)))
			{
				title = ht.GetString(180603);
			}

			// The title printer returns the Y position below the title, and the row loops continue
			// from there.
			YPosition = gen.TitlePrinter.gqb(b, BodyFont, HeaderFont, ShadeBrush, BorderPen, LookupTable, Columns, YPosition, BreakIndex, columnWidth, labelWidth, left, title);
			left = left + labelWidth + columnWidth / ConstantProvider.ohe(157);

			// This pre-pass repeats the column walk of the row loops without drawing anything,
			// only to count how many columns fit, which sizes the wide unit cell used on later
			// rows.
			int printedColumns = ConstantProvider.ohc(1);
			for (int column = ConstantProvider.ohc(1); column < Columns.Count; column += ConstantProvider.ohc(3))
			{
				left += columnWidth;
				ItemCount += ConstantProvider.ohc(3);
				printedColumns += ConstantProvider.ohc(3);
				// Stops adding columns once the running count passes the page limit in gen.ColumnsPerPage.
				// The same test appears in the row loops, so the pre-pass and the drawn rows end
				// at the same column.
				if (printedColumns + ConstantProvider.ohc(12) > gen.ColumnsPerPage + ConstantProvider.ohc(12))
				{
					break;
				}
				if (BreakIndex > ConstantProvider.ohc(1) && column == ConstantProvider.ohc(2))
				{
					column = BreakIndex - ConstantProvider.ohc(3);
					ItemCount = BreakIndex;
				}
			}
			// For example, with 4 printed columns and a column width of 50, this is 200 plus the
			// unit-cell width.
			float lastColumnWidth = columnWidth * printedColumns + columnWidth / ConstantProvider.ohe(157);

			// Because YPosition is advanced in the loop header, rows that hit continue still use
			// up one line of height.
			for (int row = ConstantProvider.ohc(1); row < headerLabels.Length; YPosition += LineHeight, row += ConstantProvider.ohc(3))
			{
				left = MarginMath.sur(margins);
				CurrentText = headerLabels[row];
				// The label cell is shaded when the row has an empty key or this particular key.
				if (StringEquality.pmg(headerKeys[row], "") || StringEquality.pmg(headerKeys[row], ht.GetString(180590)))
				{
					writer.ebc(ShadeBrush, left, YPosition, labelWidth, LineHeight);
				}
				writer.ebd(BorderPen, left, YPosition, labelWidth, LineHeight);
				writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), left, YPosition, labelFormat);
				left += labelWidth;
				string rowLabel = CurrentText;
				// Rows that fail this test draw only their label cell and skip the unit and value
				// cells.
				if (!StringComparer2.pho(headerKeys[row], "") && !StringEquality.pmg(rowLabel, ht.GetString(174422)))
				{
					continue;
				}
				CurrentText = headerUnits[row];
				// Rows before this index get a narrow unit cell, and later rows get one cell
				// spanning all printed columns.
				if (row < ConstantProvider.ohc(121))
				{
					writer.ebd(BorderPen, left, YPosition, columnWidth / ConstantProvider.ohe(157), LineHeight);
				}
				else
				{
					writer.ebd(BorderPen, left, YPosition, lastColumnWidth, LineHeight);
				}
				writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), left + columnWidth / ConstantProvider.ohe(157), YPosition, valueFormat);
				left += columnWidth / ConstantProvider.ohe(157);
				CurrentText = headerKeys[row];
				// The totals row never reads from values, so only the data rows depend on this
				// lookup.
				Hashtable values = (Hashtable)LookupTable[CurrentText];
				// The counters are reset for every row so that each row walks the same columns as
				// the pre-pass.
				ItemCount = ConstantProvider.ohc(1);
				printedColumns = ConstantProvider.ohc(1);
				for (int column = ConstantProvider.ohc(1); column < Columns.Count; column += ConstantProvider.ohc(3))
				{
					CurrentText = ObjectToString.ovo(Columns[column]);
					// For these rows and columns the column name is normalized first, so the
					// lookup and the totals entry both use the normalized key.
					if (row > ConstantProvider.ohc(1) && row < ConstantProvider.ohc(17) && column > ConstantProvider.ohc(2))
					{
						CurrentText = CultureTags.NormalizeCulture(CurrentText);
					}
					if (!totals.ContainsKey(CurrentText))
					{
						totals.Add(CurrentText, ConstantProvider.ohe(0));
					}
					string key = CurrentText;
					// The totals row prints only what the rows before it in this loop have added,
					// so the totals row has to come after the data rows in slot order.
					if (StringEquality.pmg(rowLabel, ht.GetString(174422)))
					{
						float total = totals[key];
						CurrentText = SelfInstanceHolder082.qsz(ref total);
						if (row > ConstantProvider.ohc(1) && StringComparer2.pho(headerFormats[row], ""))
						{
							CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CurrentText), headerFormats[row]);
						}
					}
					else if (values.ContainsKey(CurrentText))
					{
						CurrentText = ObjectToString.ovo(values[CurrentText]);
						// The raw value is added before formatting; for example, values 1.5 and 2
						// in one column give 3.5 on the totals row.
						totals[key] = totals[key] + NumberParser2.ParseFloat(CurrentText);
						if (row > ConstantProvider.ohc(1) && StringComparer2.pho(headerFormats[row], ""))
						{
							CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CurrentText), headerFormats[row]);
						}
					}
					else
					{
						CurrentText = "";
					}
					// Values that match one of the blank markers print as empty cells, but they
					// have already been counted in the total.
					if (IsBlankMarker(CurrentText))
					{
						CurrentText = "";
					}
					if (StringEquality.pmg(rowLabel, ht.GetString(174422)))
					{
						writer.ebc(FillBrush, left, YPosition, columnWidth, LineHeight);
					}
					writer.ebd(BorderPen, left, YPosition, columnWidth, LineHeight);
					// Text is anchored at the cell's right edge, and valueFormat's alignment
					// positions it against that point.
					writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), left + columnWidth, YPosition, valueFormat);
					left += columnWidth;
					ItemCount += ConstantProvider.ohc(3);
					printedColumns += ConstantProvider.ohc(3);
					// Adding the same constant to both sides leaves this equal to printedColumns >
					// gen.ColumnsPerPage.
					if (printedColumns + ConstantProvider.ohc(12) > gen.ColumnsPerPage + ConstantProvider.ohc(12))
					{
						break;
					}
					// Setting column one step short of BreakIndex makes the loop increment land
					// exactly on BreakIndex, which skips the columns already printed on an earlier
					// page.
					if (BreakIndex > ConstantProvider.ohc(1) && column == ConstantProvider.ohc(2))
					{
						column = BreakIndex - ConstantProvider.ohc(3);
						ItemCount = BreakIndex;
					}
				}
			}
			// A blank line separates the sections, and clearing totals keeps header sums out of
			// the detail totals.
			YPosition += LineHeight;
			totals.Clear();

			for (int row = ConstantProvider.ohc(1); row < detailLabels.Length; YPosition += LineHeight, row += ConstantProvider.ohc(3))
			{
				left = MarginMath.sur(margins);
				CurrentText = detailLabels[row];
				if (StringEquality.pmg(detailKeys[row], "") || StringEquality.pmg(detailKeys[row], ht.GetString(180590)))
				{
					writer.ebc(ShadeBrush, left, YPosition, labelWidth, LineHeight);
				}
				writer.ebd(BorderPen, left, YPosition, labelWidth, LineHeight);
				writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), left, YPosition, labelFormat);
				left += labelWidth;
				string rowLabel = CurrentText;
				if (!StringComparer2.pho(detailKeys[row], "") && !StringEquality.pmg(rowLabel, ht.GetString(174422)))
				{
					continue;
				}
				CurrentText = detailUnits[row];
				if (row < ConstantProvider.ohc(121))
				{
					writer.ebd(BorderPen, left, YPosition, columnWidth / ConstantProvider.ohe(157), LineHeight);
				}
				else
				{
					writer.ebd(BorderPen, left, YPosition, lastColumnWidth, LineHeight);
				}
				writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), left + columnWidth / ConstantProvider.ohe(157), YPosition, valueFormat);
				left += columnWidth / ConstantProvider.ohe(157);
				CurrentText = detailKeys[row];
				Hashtable values = (Hashtable)LookupTable[CurrentText];
				printedColumns = ConstantProvider.ohc(1);
				// Unlike the header section, this loop does not reset or advance ItemCount. Detail
				// rows jump to the break index like the header rows and stop when the page limit
				// is reached.
				for (int column = ConstantProvider.ohc(1); column < Columns.Count; column += ConstantProvider.ohc(3))
				{
					CurrentText = ObjectToString.ovo(Columns[column]);
					if (row > ConstantProvider.ohc(1) && row < ConstantProvider.ohc(17) && column > ConstantProvider.ohc(2))
					{
						CurrentText = CultureTags.NormalizeCulture(CurrentText);
					}
					if (!totals.ContainsKey(CurrentText))
					{
						totals.Add(CurrentText, ConstantProvider.ohe(0));
					}
					string key = CurrentText;
					if (StringEquality.pmg(rowLabel, ht.GetString(174422)))
					{
						float total = totals[key];
						CurrentText = SelfInstanceHolder082.qsz(ref total);
						// The detail totals row is always formatted with the header section's
						// format string, whatever the row.
						CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CurrentText), ht.GetString(174359));
					}
					else if (values.ContainsKey(CurrentText))
					{
						CurrentText = ObjectToString.ovo(values[CurrentText]);
						totals[key] = totals[key] + NumberParser2.ParseFloat(CurrentText);
						if (row > ConstantProvider.ohc(1) && StringComparer2.pho(detailFormats[row], ""))
						{
							CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CurrentText), detailFormats[row]);
						}
					}
					else
					{
						CurrentText = "";
					}
					if (IsBlankMarker(CurrentText))
					{
						CurrentText = "";
					}
					if (StringEquality.pmg(rowLabel, ht.GetString(174422)))
					{
						writer.ebc(FillBrush, left, YPosition, columnWidth, LineHeight);
					}
					writer.ebd(BorderPen, left, YPosition, columnWidth, LineHeight);
					writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), left + columnWidth, YPosition, valueFormat);
					left += columnWidth;
					printedColumns += ConstantProvider.ohc(3);
					if (printedColumns + ConstantProvider.ohc(12) > gen.ColumnsPerPage + ConstantProvider.ohc(12))
					{
						break;
					}
					if (BreakIndex > ConstantProvider.ohc(1) && column == ConstantProvider.ohc(2))
					{
						column = BreakIndex - ConstantProvider.ohc(3);
					}
				}
			}
			YPosition += LineHeight;
		}
	}

	/// <summary>
	/// Places the 13 given cells into the array positions listed in slots, in argument order, so
	/// all six arrays built with it share one index layout. Positions not listed stay null, and
	/// fewer than 13 arguments throws IndexOutOfRangeException.
	/// </summary>
	private static string[] BuildRow(params string[] cells)
	{
		int[] slots = new int[]
		{
			ConstantProvider.ohc(1), ConstantProvider.ohc(3), ConstantProvider.ohc(2), ConstantProvider.ohc(12), ConstantProvider.ohc(13),
			ConstantProvider.ohc(17), ConstantProvider.ohc(18), ConstantProvider.ohc(19), ConstantProvider.ohc(15), ConstantProvider.ohc(16),
			ConstantProvider.ohc(4), ConstantProvider.ohc(35), ConstantProvider.ohc(22)
		};
		string[] row = new string[ConstantProvider.ohc(21)];
		for (int i = 0; i < slots.Length; i++)
		{
			row[slots[i]] = cells[i];
		}
		return row;
	}

	/// <summary>
	/// Returns true when the text equals any of five fixed marker strings, and the caller then
	/// prints such values as empty cells.
	/// </summary>
	private static bool IsBlankMarker(string text)
	{
		return StringEquality.pmg(text, ht.GetString(180563))
			|| StringEquality.pmg(text, ht.GetString(180553))
			|| StringEquality.pmg(text, ht.GetString(180544))
			|| StringEquality.pmg(text, ht.GetString(180542))
			|| StringEquality.pmg(text, ht.GetString(180536));
	}
}
