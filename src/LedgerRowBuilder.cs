/*
 * Lays out one printed page of a table: the rows are described by four parallel string arrays
 * (label, unit, SectionData key, number format), and the columns come from Columns. DrawPage picks
 * one of two row layouts from Context.ReportMode. It measures a reference string to size the label
 * cell, the row height and the column width, then hands the header to Context.TitlePrinter, which
 * returns the Y where rows begin. Each row reads its cells from SectionData by its key, and a row
 * keyed 210640 can expand into one line per group. CurrentY, ItemCount, CurrentText and RowHeight
 * are instance state that this method advances as it draws.
 */
using System;
using System.Collections.Generic;

internal sealed partial class LedgerRowBuilder
{
	/// <summary>
	/// Height of every row on the page, taken from the measured height of the reference string in
	/// DrawPage; each finished row adds it to CurrentY.
	/// </summary>
	private float RowHeight;

	/// <summary>
	/// Draws the header and then every row in index order, moving down by RowHeight per line. It
	/// starts at CurrentY as it stands on entry and leaves CurrentY below the last row drawn.
	/// </summary>
	private void DrawPage(System.Drawing.Printing.PrintPageEventArgs args)
	{
		// Assigns PrintContext.muj.eaq from args before any measuring or drawing call goes through
		// writer, so those calls see this page's args.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
		GraphicsWriter writer = PrintContext.muj;
		// posX starts at the value MarginMath.sur derives from the page margins, and each row
		// resets posX to this same value.
		System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
		float posX = MarginMath.sur(margins);
		// These starting values are all replaced before any drawing call uses them: labelWidth and
		// columnWidth after the measurement below, spanWidth after the column count.
		float labelWidth = ConstantProvider.ohe(0);
		float columnWidth = ConstantProvider.ohe(0);
		float spanWidth = ConstantProvider.ohe(0);
		System.Drawing.SizeF textSize;
		textSize = default(System.Drawing.SizeF);
		// In the code below, rightFormat is used for units and cell values, and leftFormat is used
		// for labels and group names.
		System.Drawing.StringFormat centerFormat = StringFormatFactory.suz();
		System.Drawing.StringFormat rightFormat = StringFormatFactory.suz();
		System.Drawing.StringFormat leftFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(centerFormat, System.Drawing.StringAlignment.Center);
		AlignmentSetter.svb(rightFormat, System.Drawing.StringAlignment.Far);
		AlignmentSetter.svb(leftFormat, System.Drawing.StringAlignment.Near);
		// The four arrays are filled by the layout switch; rowValues is set per row from
		// SectionData.
		System.Collections.Hashtable rowValues = null;
		string[] rowLabels = null;
		string[] rowUnits = null;
		string[] rowKeys = null;
		string[] rowFormats = null;
		int hostType;
		// Layout 0 is chosen when ReportMode equals string 201071, and layout 1 otherwise; the two
		// branches build arrays of different lengths.
		if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(201071)))
		{
			hostType = 0;
		}
		else
		{
			hostType = 1;
		}
		switch (hostType)
		{
		case 0:
		{
			// The four arrays in each layout are parallel: one index holds a row's label, unit,
			// SectionData key and format. Adding a row therefore needs an entry at the same index
			// in all four arrays. Indexes that are not assigned stay null, and the row loop still
			// visits every index from its start up to Length.
			string[] labels = new string[ConstantProvider.ohc(54)];
			labels[ConstantProvider.ohc(1)] = StringTable.GetString(201066);
			labels[ConstantProvider.ohc(3)] = StringTable.GetString(201047);
			labels[ConstantProvider.ohc(2)] = StringTable.GetString(200993);
			labels[ConstantProvider.ohc(12)] = StringTable.GetString(212967);
			labels[ConstantProvider.ohc(13)] = StringTable.GetString(212959);
			labels[ConstantProvider.ohc(17)] = StringTable.GetString(212807);
			labels[ConstantProvider.ohc(18)] = StringTable.GetString(212783);
			labels[ConstantProvider.ohc(19)] = StringTable.GetString(212764);
			labels[ConstantProvider.ohc(15)] = StringTable.GetString(212747);
			labels[ConstantProvider.ohc(16)] = StringTable.GetString(212731);
			labels[ConstantProvider.ohc(4)] = StringTable.GetString(212714);
			labels[ConstantProvider.ohc(35)] = StringTable.GetString(212699);
			labels[ConstantProvider.ohc(22)] = StringTable.GetString(212693);
			labels[ConstantProvider.ohc(21)] = StringTable.GetString(212687);
			labels[ConstantProvider.ohc(41)] = StringTable.GetString(212670);
			labels[ConstantProvider.ohc(52)] = StringTable.GetString(212651);
			labels[ConstantProvider.ohc(14)] = StringTable.GetString(212633);
			labels[ConstantProvider.ohc(117)] = StringTable.GetString(212615);
			labels[ConstantProvider.ohc(40)] = StringTable.GetString(212606);
			labels[ConstantProvider.ohc(94)] = StringTable.GetString(212601);
			labels[ConstantProvider.ohc(51)] = StringTable.GetString(212591);
			labels[ConstantProvider.ohc(20)] = StringTable.GetString(212584);
			labels[ConstantProvider.ohc(30)] = StringTable.GetString(212566);
			labels[ConstantProvider.ohc(95)] = StringTable.GetString(212553);
			rowLabels = labels;
			// Units are drawn right-aligned in the narrow cell between the label and the first
			// value column; an empty unit leaves that cell blank.
			string[] units = new string[ConstantProvider.ohc(54)];
			units[ConstantProvider.ohc(1)] = "";
			units[ConstantProvider.ohc(3)] = StringTable.GetString(210526);
			units[ConstantProvider.ohc(2)] = StringTable.GetString(210526);
			units[ConstantProvider.ohc(12)] = StringTable.GetString(210526);
			units[ConstantProvider.ohc(13)] = StringTable.GetString(210436);
			units[ConstantProvider.ohc(17)] = "";
			units[ConstantProvider.ohc(18)] = StringTable.GetString(210103);
			units[ConstantProvider.ohc(19)] = StringTable.GetString(210103);
			units[ConstantProvider.ohc(15)] = StringTable.GetString(210092);
			units[ConstantProvider.ohc(16)] = StringTable.GetString(210092);
			units[ConstantProvider.ohc(4)] = StringTable.GetString(210092);
			units[ConstantProvider.ohc(35)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(22)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(21)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(41)] = StringTable.GetString(210103);
			units[ConstantProvider.ohc(52)] = StringTable.GetString(210103);
			units[ConstantProvider.ohc(14)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(117)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(40)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(94)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(51)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(20)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(30)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(95)] = "";
			rowUnits = units;
			// An empty key makes a row with only a label and no values. Key 210640 (index ohc(95)
			// here) marks the grouped row, and key 209468 is the flag row that blanks columns in
			// later rows.
			string[] keys = new string[ConstantProvider.ohc(54)];
			keys[ConstantProvider.ohc(1)] = "";
			keys[ConstantProvider.ohc(3)] = StringTable.GetString(212257);
			keys[ConstantProvider.ohc(2)] = StringTable.GetString(209855);
			keys[ConstantProvider.ohc(12)] = StringTable.GetString(209747);
			keys[ConstantProvider.ohc(13)] = StringTable.GetString(209579);
			keys[ConstantProvider.ohc(17)] = "";
			keys[ConstantProvider.ohc(18)] = StringTable.GetString(209468);
			keys[ConstantProvider.ohc(19)] = StringTable.GetString(209359);
			keys[ConstantProvider.ohc(15)] = StringTable.GetString(209352);
			keys[ConstantProvider.ohc(16)] = StringTable.GetString(209243);
			keys[ConstantProvider.ohc(4)] = StringTable.GetString(209230);
			keys[ConstantProvider.ohc(35)] = StringTable.GetString(209219);
			keys[ConstantProvider.ohc(22)] = StringTable.GetString(209201);
			keys[ConstantProvider.ohc(21)] = StringTable.GetString(209183);
			keys[ConstantProvider.ohc(41)] = StringTable.GetString(209052);
			keys[ConstantProvider.ohc(52)] = StringTable.GetString(208934);
			keys[ConstantProvider.ohc(14)] = StringTable.GetString(210872);
			keys[ConstantProvider.ohc(117)] = StringTable.GetString(212615);
			keys[ConstantProvider.ohc(40)] = StringTable.GetString(212606);
			keys[ConstantProvider.ohc(94)] = StringTable.GetString(212601);
			keys[ConstantProvider.ohc(51)] = StringTable.GetString(212591);
			keys[ConstantProvider.ohc(20)] = StringTable.GetString(210768);
			keys[ConstantProvider.ohc(30)] = StringTable.GetString(212566);
			keys[ConstantProvider.ohc(95)] = StringTable.GetString(210640);
			rowKeys = keys;
			// An empty format prints the stored value as it is; any other format makes the cell
			// parse the value as a double and reformat it.
			string[] formats = new string[ConstantProvider.ohc(54)];
			formats[ConstantProvider.ohc(1)] = "";
			formats[ConstantProvider.ohc(3)] = "";
			formats[ConstantProvider.ohc(2)] = "";
			formats[ConstantProvider.ohc(12)] = "";
			formats[ConstantProvider.ohc(13)] = "";
			formats[ConstantProvider.ohc(17)] = "";
			formats[ConstantProvider.ohc(18)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(19)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(15)] = StringTable.GetString(212526);
			formats[ConstantProvider.ohc(16)] = StringTable.GetString(212526);
			formats[ConstantProvider.ohc(4)] = StringTable.GetString(212526);
			formats[ConstantProvider.ohc(35)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(22)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(21)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(41)] = StringTable.GetString(212518);
			formats[ConstantProvider.ohc(52)] = StringTable.GetString(212518);
			formats[ConstantProvider.ohc(14)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(117)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(40)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(94)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(51)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(20)] = StringTable.GetString(212262);
			formats[ConstantProvider.ohc(30)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(95)] = StringTable.GetString(212529);
			rowFormats = formats;
			break;
		}
		case 1:
		{
			// Layout 1 adds rows at ohc(54), ohc(97) and ohc(31) and changes the rows at ohc(20),
			// ohc(30) and ohc(95). It has no 210640 key, so no row in this layout takes the
			// grouped branch.
			string[] labels = new string[ConstantProvider.ohc(96)];
			labels[ConstantProvider.ohc(1)] = StringTable.GetString(201066);
			labels[ConstantProvider.ohc(3)] = StringTable.GetString(201047);
			labels[ConstantProvider.ohc(2)] = StringTable.GetString(200993);
			labels[ConstantProvider.ohc(12)] = StringTable.GetString(212967);
			labels[ConstantProvider.ohc(13)] = StringTable.GetString(212959);
			labels[ConstantProvider.ohc(17)] = StringTable.GetString(212807);
			labels[ConstantProvider.ohc(18)] = StringTable.GetString(212783);
			labels[ConstantProvider.ohc(19)] = StringTable.GetString(212764);
			labels[ConstantProvider.ohc(15)] = StringTable.GetString(212747);
			labels[ConstantProvider.ohc(16)] = StringTable.GetString(212731);
			labels[ConstantProvider.ohc(4)] = StringTable.GetString(212714);
			labels[ConstantProvider.ohc(35)] = StringTable.GetString(212699);
			labels[ConstantProvider.ohc(22)] = StringTable.GetString(212693);
			labels[ConstantProvider.ohc(21)] = StringTable.GetString(212687);
			labels[ConstantProvider.ohc(41)] = StringTable.GetString(212670);
			labels[ConstantProvider.ohc(52)] = StringTable.GetString(212651);
			labels[ConstantProvider.ohc(14)] = StringTable.GetString(212633);
			labels[ConstantProvider.ohc(117)] = StringTable.GetString(212615);
			labels[ConstantProvider.ohc(40)] = StringTable.GetString(212606);
			labels[ConstantProvider.ohc(94)] = StringTable.GetString(212601);
			labels[ConstantProvider.ohc(51)] = StringTable.GetString(212591);
			labels[ConstantProvider.ohc(20)] = StringTable.GetString(212566);
			labels[ConstantProvider.ohc(30)] = StringTable.GetString(215920);
			labels[ConstantProvider.ohc(95)] = StringTable.GetString(215871);
			labels[ConstantProvider.ohc(54)] = StringTable.GetString(215848);
			labels[ConstantProvider.ohc(97)] = StringTable.GetString(215826);
			labels[ConstantProvider.ohc(31)] = StringTable.GetString(215804);
			rowLabels = labels;
			string[] units = new string[ConstantProvider.ohc(96)];
			units[ConstantProvider.ohc(1)] = "";
			units[ConstantProvider.ohc(3)] = StringTable.GetString(210526);
			units[ConstantProvider.ohc(2)] = StringTable.GetString(210526);
			units[ConstantProvider.ohc(12)] = StringTable.GetString(210526);
			units[ConstantProvider.ohc(13)] = StringTable.GetString(210436);
			units[ConstantProvider.ohc(17)] = "";
			units[ConstantProvider.ohc(18)] = StringTable.GetString(210103);
			units[ConstantProvider.ohc(19)] = StringTable.GetString(210103);
			units[ConstantProvider.ohc(15)] = StringTable.GetString(210092);
			units[ConstantProvider.ohc(16)] = StringTable.GetString(210092);
			units[ConstantProvider.ohc(4)] = StringTable.GetString(210092);
			units[ConstantProvider.ohc(35)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(22)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(21)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(41)] = StringTable.GetString(210103);
			units[ConstantProvider.ohc(52)] = StringTable.GetString(210103);
			units[ConstantProvider.ohc(14)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(117)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(40)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(94)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(51)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(20)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(30)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(95)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(54)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(97)] = StringTable.GetString(216062);
			units[ConstantProvider.ohc(31)] = StringTable.GetString(215274);
			rowUnits = units;
			// Here row ohc(30) has an empty key, so it draws as a label-only row, and row ohc(31)
			// carries key 216100, which blanks three named columns in the value loop.
			string[] keys = new string[ConstantProvider.ohc(96)];
			keys[ConstantProvider.ohc(1)] = "";
			keys[ConstantProvider.ohc(3)] = StringTable.GetString(212257);
			keys[ConstantProvider.ohc(2)] = StringTable.GetString(209855);
			keys[ConstantProvider.ohc(12)] = StringTable.GetString(209747);
			keys[ConstantProvider.ohc(13)] = StringTable.GetString(209579);
			keys[ConstantProvider.ohc(17)] = "";
			keys[ConstantProvider.ohc(18)] = StringTable.GetString(209468);
			keys[ConstantProvider.ohc(19)] = StringTable.GetString(209359);
			keys[ConstantProvider.ohc(15)] = StringTable.GetString(209352);
			keys[ConstantProvider.ohc(16)] = StringTable.GetString(209243);
			keys[ConstantProvider.ohc(4)] = StringTable.GetString(209230);
			keys[ConstantProvider.ohc(35)] = StringTable.GetString(209219);
			keys[ConstantProvider.ohc(22)] = StringTable.GetString(209201);
			keys[ConstantProvider.ohc(21)] = StringTable.GetString(209183);
			keys[ConstantProvider.ohc(41)] = StringTable.GetString(209052);
			keys[ConstantProvider.ohc(52)] = StringTable.GetString(208934);
			keys[ConstantProvider.ohc(14)] = StringTable.GetString(210872);
			keys[ConstantProvider.ohc(117)] = StringTable.GetString(212615);
			keys[ConstantProvider.ohc(40)] = StringTable.GetString(212606);
			keys[ConstantProvider.ohc(94)] = StringTable.GetString(212601);
			keys[ConstantProvider.ohc(51)] = StringTable.GetString(212591);
			keys[ConstantProvider.ohc(20)] = StringTable.GetString(212566);
			keys[ConstantProvider.ohc(30)] = "";
			keys[ConstantProvider.ohc(95)] = StringTable.GetString(216492);
			keys[ConstantProvider.ohc(54)] = StringTable.GetString(216199);
			keys[ConstantProvider.ohc(97)] = StringTable.GetString(216171);
			keys[ConstantProvider.ohc(31)] = StringTable.GetString(216100);
			rowKeys = keys;
			string[] formats = new string[ConstantProvider.ohc(96)];
			formats[ConstantProvider.ohc(1)] = "";
			formats[ConstantProvider.ohc(3)] = "";
			formats[ConstantProvider.ohc(2)] = "";
			formats[ConstantProvider.ohc(12)] = "";
			formats[ConstantProvider.ohc(13)] = "";
			formats[ConstantProvider.ohc(17)] = "";
			formats[ConstantProvider.ohc(18)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(19)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(15)] = StringTable.GetString(212526);
			formats[ConstantProvider.ohc(16)] = StringTable.GetString(212526);
			formats[ConstantProvider.ohc(4)] = StringTable.GetString(212526);
			formats[ConstantProvider.ohc(35)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(22)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(21)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(41)] = StringTable.GetString(212518);
			formats[ConstantProvider.ohc(52)] = StringTable.GetString(212518);
			formats[ConstantProvider.ohc(14)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(117)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(40)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(94)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(51)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(20)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(30)] = "";
			formats[ConstantProvider.ohc(95)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(54)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(97)] = StringTable.GetString(212529);
			formats[ConstantProvider.ohc(31)] = StringTable.GetString(212529);
			rowFormats = formats;
			break;
		}
		}
		// Every width on the page is derived from this one measurement. The string's width becomes
		// the label cell, its height becomes RowHeight, and columnWidth is labelWidth divided by
		// ohe(163), so fonts and columns scale together.
		CurrentText = StringTable.GetString(213620);
		textSize = writer.ebf(CurrentText, BodyFont);
		labelWidth = SizeReader.sje(ref textSize);
		RowHeight = SizeHelper.qmh(ref textSize);
		columnWidth = labelWidth / ConstantProvider.ohe(163);
		// columnWidth / ohe(157) is the width of the unit cell, used the same way at every later
		// use, so this steps posX past the label and unit cells.
		posX = posX + labelWidth + columnWidth / ConstantProvider.ohe(157);
		// The header text defaults to string 213594 and is replaced by 214630 only when the
		// ProfileName setting read from Context.Settings equals 213482.
		string str = StringTable.GetString(213594);
		int hostType2;
		if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, ProfileName), StringTable.GetString(213482)))
		{
			hostType2 = 0;
		}
		else
		{
			hostType2 = 1;
		}
		if (hostType2 == 0)
		{
			str = StringTable.GetString(214630);
		}
		// The header is drawn with the same widths and fonts as the rows, and CurrentY takes its
		// return value, so the first row starts where the header ends.
		CurrentY = Context.TitlePrinter.gqb(args, BodyFont, BoldFont, inv, GridPen, SectionData, Columns, CurrentY, ConstantProvider.ohc(1), columnWidth, labelWidth, posX, str);
		posX = posX + labelWidth + columnWidth / ConstantProvider.ohe(157);
		int shownColumns = ConstantProvider.ohc(1);
		// Counts how many columns fit on this page using the same stepping rules as the row loops:
		// stop at the Context.ColumnsPerPage limit, and jump ahead to SkipToRow after the first data column.
		// spanWidth depends on this matching the column count actually drawn.
		for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(Columns); i = checked(i + ConstantProvider.ohc(3)))
		{
			// ItemCount is advanced here without being reset first, so its value after this loop
			// depends on what it held on entry; each row loop resets it before use.
			posX += columnWidth;
			ItemCount = checked(ItemCount + ConstantProvider.ohc(3));
			shownColumns = checked(shownColumns + ConstantProvider.ohc(3));
			// Adding the same constant to both sides leaves the comparison equal to shownColumns >
			// ColumnsPerPage, except that checked arithmetic throws OverflowException if either
			// sum overflows. The break comes after the column is counted, just as the row loops
			// break after drawing it.
			if (checked(shownColumns + ConstantProvider.ohc(12) > Context.ColumnsPerPage + ConstantProvider.ohc(12)))
			{
				break;
			}
			// Setting i to SkipToRow minus the step makes the loop's increment land exactly on
			// SkipToRow. For example, with SkipToRow 10, i becomes 10 minus the step, the
			// increment brings it to 10, and the columns between are never counted.
			if (SkipToRow > ConstantProvider.ohc(1) && i == ConstantProvider.ohc(2))
			{
				i = checked(SkipToRow - ConstantProvider.ohc(3));
				ItemCount = SkipToRow;
			}
		}
		// The spanning outline covers one columnWidth per counted column plus the unit cell. For
		// example, with columnWidth 30 and shownColumns 4, spanWidth is 120 plus the unit cell
		// width.
		spanWidth = columnWidth * shownColumns + columnWidth / ConstantProvider.ohe(157);
		// Holds one flag per column text. This loop has no page limit or skip, so every column
		// gets an entry and later lookups by column text find one. Every entry starts as ohc(1) !=
		// 0 until the flag row overwrites it.
		Dictionary<string, bool> dictionary = BoolMapFactory.qfv();
		for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(Columns); j = checked(j + ConstantProvider.ohc(3)))
		{
			SelfInstanceHolder112.qvh(dictionary, ObjectToString.ovo(ListAccess.qdb(Columns, j)), ConstantProvider.ohc(1) != 0);
		}
		// Rows are drawn from index ohc(17) upward, so the printed order follows array index, not
		// the order of the assignments above.
		for (int k = ConstantProvider.ohc(17); k < rowLabels.Length; k = checked(k + ConstantProvider.ohc(3)))
		{
			posX = MarginMath.sur(margins);
			CurrentText = rowLabels[k];
			// Only rows with an empty key or the 210640 key get the extra ebc call with inv over
			// the label cell; value rows get only the GridPen outline and the label text.
			if (StringEquality.pmg(rowKeys[k], "") || StringEquality.pmg(rowKeys[k], StringTable.GetString(210640)))
			{
				writer.ebc(inv, posX, CurrentY, labelWidth, RowHeight);
			}
			writer.ebd(GridPen, posX, CurrentY, labelWidth, RowHeight);
			writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), posX, CurrentY, leftFormat);
			posX += labelWidth;
			if (StringEquality.pmg(rowKeys[k], StringTable.GetString(210640)))
			{
				// The grouped entry in SectionData must be a dictionary from group name to (column
				// text → value); the explicit cast throws InvalidCastException if another type is
				// stored under that key.
				Dictionary<string, Dictionary<string, float>> groups = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(SectionData, rowKeys[k]);
				if (SelfInstanceHolder165.qzj(groups) > ConstantProvider.ohc(1))
				{
					// Group lines start one row below the label row. After the loop, CurrentY is
					// moved back up one row because the shared step at the end of the row loop
					// adds it again. For example, label row at Y0 with 3 groups: the loop ends at
					// Y0+4h, the subtraction gives Y0+3h, and the final step gives Y0+4h, directly
					// below the last group.
					CurrentY += RowHeight;
					// The explicit enumerator with Dispose in finally gives the same cleanup a
					// foreach over groups.Keys would.
					Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator = groups.Keys.GetEnumerator();
					try
					{
						while (SelfInstanceHolder173.qzz(ref enumerator))
						{
							string text = SelfInstanceHolder172.qzx(ref enumerator);
							posX = MarginMath.sur(margins);
							CurrentText = text;
							// The group name cell is outlined across both the label and the unit
							// widths, because group lines have no unit.
							writer.ebd(GridPen, posX, CurrentY, labelWidth + columnWidth / ConstantProvider.ohe(157), RowHeight);
							writer.ebe(text, BodyFont, BrushProvider.qmb(), posX, CurrentY, leftFormat);
							// A second text, made from 214609, the culture label for the group and
							// 214600, is drawn inside the same cell, offset by columnWidth /
							// ohe(3).
							writer.ebe(StringJoiner.ConcatThree(StringTable.GetString(214609), CultureTags.GetLabel(text, Context), StringTable.GetString(214600)), BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(3), CurrentY, leftFormat);
							posX += labelWidth;
							posX += columnWidth / ConstantProvider.ohe(157);
							// The key comes from enumerating groups itself, so this indexer lookup
							// always finds it.
							Dictionary<string, float> groupValues = groups[text];
							// Counters are reset per group line so that every group line draws the
							// same columns as the value rows.
							ItemCount = ConstantProvider.ohc(1);
							shownColumns = ConstantProvider.ohc(1);
							for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(Columns); i = checked(i + ConstantProvider.ohc(3)))
							{
								CurrentText = ObjectToString.ovo(ListAccess.qdb(Columns, i));
								writer.ebd(GridPen, posX, CurrentY, columnWidth, RowHeight);
								// A column with no value for this group still gets its outline but
								// no text.
								if (ContainsCheck.qhr(groupValues, CurrentText))
								{
									float value = DictionaryGetter.qdn(groupValues, CurrentText);
									// Every group value uses format 212529 whatever the row's
									// format entry holds, and any result equal to one of the four
									// listed strings is printed as empty. The value-row list
									// further down has a fifth entry, 218688, so the two lists
									// blank different sets of values.
									CurrentText = FloatFormatter.qen(ref value, StringTable.GetString(212529));
									if (StringEquality.pmg(CurrentText, StringTable.GetString(219746)) || StringEquality.pmg(CurrentText, StringTable.GetString(219666)) || StringEquality.pmg(CurrentText, StringTable.GetString(218900)) || StringEquality.pmg(CurrentText, StringTable.GetString(218898)))
									{
										CurrentText = "";
									}
									// The text is anchored at the cell's right edge (posX +
									// columnWidth) and drawn with rightFormat, so numbers line up
									// on the right across rows.
									writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, CurrentY, rightFormat);
								}
								posX += columnWidth;
								ItemCount = checked(ItemCount + ConstantProvider.ohc(3));
								shownColumns = checked(shownColumns + ConstantProvider.ohc(3));
								// This is the same page limit as the other two loops, written
								// without the added constant on both sides.
								if (shownColumns > Context.ColumnsPerPage)
								{
									break;
								}
								// This is the same skip as in the counting loop, so group lines
								// show the same columns as value rows.
								if (SkipToRow > ConstantProvider.ohc(1) && i == ConstantProvider.ohc(2))
								{
									i = checked(SkipToRow - ConstantProvider.ohc(3));
									ItemCount = SkipToRow;
								}
							}
							CurrentY += RowHeight;
						}
					}
					finally
					{
						enumerator.Dispose();
					}
					CurrentY -= RowHeight;
				}
			}
			else if (StringComparer2.pho(rowKeys[k], ""))
			{
				// Rows below index ohc(121) outline only the unit cell here and each column cell
				// in the loop. Rows from ohc(121) upward get one spanWidth outline covering the
				// unit and all counted columns.
				CurrentText = rowUnits[k];
				if (k < ConstantProvider.ohc(121))
				{
					writer.ebd(GridPen, posX, CurrentY, columnWidth / ConstantProvider.ohe(157), RowHeight);
				}
				else
				{
					writer.ebd(GridPen, posX, CurrentY, spanWidth, RowHeight);
				}
				writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), posX + columnWidth / ConstantProvider.ohe(157), CurrentY, rightFormat);
				posX += columnWidth / ConstantProvider.ohe(157);
				CurrentText = rowKeys[k];
				// The row's values are a Hashtable keyed by column text; the cast throws if
				// another type is stored under the key.
				rowValues = (System.Collections.Hashtable)HashtableReader.ppc(SectionData, CurrentText);
				ItemCount = ConstantProvider.ohc(1);
				shownColumns = ConstantProvider.ohc(1);
				for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(Columns); j = checked(j + ConstantProvider.ohc(3)))
				{
					CurrentText = ObjectToString.ovo(ListAccess.qdb(Columns, j));
					if (k > ConstantProvider.ohc(1) && k < ConstantProvider.ohc(17) && j > ConstantProvider.ohc(2))
					{
						CurrentText = CultureTags.NormalizeCulture(CurrentText);
					}
					// A column that has no entry in rowValues falls to the else branch and is
					// drawn as an empty cell.
					if (KeyChecker.ppa(rowValues, CurrentText))
					{
						CurrentText = ObjectToString.ovo(HashtableReader.ppc(rowValues, CurrentText));
						// The flag row records a flag per column: a blank (after trimming) or
						// 218900 value stores the ohc(1) != 0 flag, and anything else stores the
						// ohc(3) != 0 flag. Columns missing from this row keep their initial flag.
						// The dictionary is rebuilt on each DrawPage call.
						if (StringEquality.pmg(ObjectToString.ovo(rowKeys[k]), StringTable.GetString(209468)))
						{
							if (StringEquality.pmg(StringTrimmer.pmy(CurrentText), "") || StringEquality.pmg(CurrentText, StringTable.GetString(218900)))
							{
								SelfInstanceHolder039.qpr(dictionary, ObjectToString.ovo(ListAccess.qdb(Columns, j)), ConstantProvider.ohc(1) != 0);
							}
							else
							{
								SelfInstanceHolder039.qpr(dictionary, ObjectToString.ovo(ListAccess.qdb(Columns, j)), ConstantProvider.ohc(3) != 0);
							}
						}
						// Rows after the flag row blank a column whose flag is false. When
						// Context.LayoutType equals the compared value, only rows above the row keyed
						// 212566 are blanked, so the flag row must stay above the rows that read
						// it. Array.IndexOf returns -1 when that key is missing from this layout,
						// and then no row satisfies the limit.
						if (k > ConstantProvider.ohc(17) && ((!SelfInstanceHolder034.qph(dictionary, ObjectToString.ovo(ListAccess.qdb(Columns, j))) && Context.LayoutType < ConstantProvider.ohc(2)) || (!SelfInstanceHolder034.qph(dictionary, ObjectToString.ovo(ListAccess.qdb(Columns, j))) && Context.LayoutType == ConstantProvider.ohc(2) && k < Array.IndexOf(rowKeys, StringTable.GetString(212566)))))
						{
							CurrentText = "";
						}
						// When LayoutType equals ohc(2), rows keyed 218719 or 218703 print no
						// values at all.
						if (Context.LayoutType == ConstantProvider.ohc(2) && (StringEquality.pmg(ObjectToString.ovo(rowKeys[k]), StringTable.GetString(218719)) || StringEquality.pmg(ObjectToString.ovo(rowKeys[k]), StringTable.GetString(218703))))
						{
							CurrentText = "";
						}
						// Formatting runs after the blanking steps above, so a cell already set to
						// empty still passes through ParseDouble and FormatDouble before the check
						// below.
						if (StringComparer2.pho(rowFormats[k], ""))
						{
							CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CurrentText), rowFormats[k]);
						}
						// This check runs on the formatted text, so it also catches the listed
						// strings when formatting produces them.
						if (StringEquality.pmg(CurrentText, StringTable.GetString(219746)) || StringEquality.pmg(CurrentText, StringTable.GetString(219666)) || StringEquality.pmg(CurrentText, StringTable.GetString(218900)) || StringEquality.pmg(CurrentText, StringTable.GetString(218898)) || StringEquality.pmg(CurrentText, StringTable.GetString(218688)))
						{
							CurrentText = "";
						}
						// Only the row whose key, after InputValidator.opf, equals 216100 (row
						// ohc(31) in layout 1) blanks the three named columns 222552, 222546 and
						// 222526.
						if (StringEquality.pmg(InputValidator.opf(rowKeys[k]), StringTable.GetString(216100)) && (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(Columns, j)), StringTable.GetString(222552)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(Columns, j)), StringTable.GetString(222546)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(Columns, j)), StringTable.GetString(222526))))
						{
							CurrentText = "";
						}
					}
					else
					{
						CurrentText = "";
					}
					// Per-cell outlines are drawn only for rows below ohc(122); higher rows rely
					// on the spanning outline drawn with the unit cell.
					if (k < ConstantProvider.ohc(122))
					{
						writer.ebd(GridPen, posX, CurrentY, columnWidth, RowHeight);
					}
					// The last drawn column decides the page's right edge: the loop stops when
					// shownColumns passes Context.ColumnsPerPage, and after the first data column it jumps to
					// SkipToRow. ItemCount is set to SkipToRow so numbering continues from the
					// skipped position.
					writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), posX + columnWidth, CurrentY, rightFormat);
					posX += columnWidth;
					ItemCount = checked(ItemCount + ConstantProvider.ohc(3));
					shownColumns = checked(shownColumns + ConstantProvider.ohc(3));
					// The break comes after the cell is drawn, so the column that passes the limit
					// is still printed, which matches the count used for spanWidth.
					if (checked(shownColumns + ConstantProvider.ohc(12) > Context.ColumnsPerPage + ConstantProvider.ohc(12)))
					{
						break;
					}
					// This jump keeps value rows on the same column set as the header count and
					// the group lines.
					if (SkipToRow > ConstantProvider.ohc(1) && j == ConstantProvider.ohc(2))
					{
						j = checked(SkipToRow - ConstantProvider.ohc(3));
						ItemCount = SkipToRow;
					}
				}
			}
			// Every row, including a grouped row after its extra lines, ends by moving CurrentY
			// down one RowHeight.
			CurrentY += RowHeight;
		}
	}
}
