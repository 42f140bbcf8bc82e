/*
 * Draws one printed page of a report table and, on some pages, sends the same figures to
 * Options.ExportRows. RenderPage points the shared writer at the page graphics and measures a
 * reference text to set the label width, cell width and line height. It draws a header cell for
 * each visible entry of Columns. It then walks the parallel label, caption, format and source
 * arrays, looking up each row's values in GroupTable by its source. Group rows expand into one
 * sub-row per group. RenderFooter draws nothing; it reads the Columns, ParentKey and GroupTable
 * state that RenderPage sets up and adds one export row per field and visible column.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class ReportPageRenderer4
{
	/// <summary>
	/// Drawing starts at whatever CursorY already holds, because this method never resets it and
	/// only moves it by LineHeight. The caller therefore controls where the table begins, and the
	/// instance is left with CursorY below the last drawn row.
	/// </summary>
	private void RenderPage(PrintPageEventArgs b)
	{
		// This runs before any measure or draw call, because every writer call below goes through
		// PrintContext.muj and needs the graphics taken from this page's event args.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		// The left edge comes from the page margins. Each table row and each group sub-row resets
		// x to this same value before drawing its label cell.
		float x = MarginMath.sur(margins);
		// These three widths are only placeholders here. They are overwritten once the reference
		// text is measured, before any cell is drawn.
		float labelWidth = ConstantProvider.ohe(0);
		float cellWidth = ConstantProvider.ohe(0);
		float totalWidth = ConstantProvider.ohe(0);
		SizeF textSize = default(SizeF);
		// Three separate StringFormat objects are created so that each can keep its own alignment.
		// centerFormat is used for header text, farFormat for values and captions, and nearFormat
		// for row labels and group names.
		StringFormat centerFormat = StringFormatFactory.suz();
		StringFormat farFormat = StringFormatFactory.suz();
		StringFormat nearFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(centerFormat, (StringAlignment)ConstantProvider.ohc(3));
		AlignmentSetter.svb(farFormat, (StringAlignment)ConstantProvider.ohc(2));
		AlignmentSetter.svb(nearFormat, (StringAlignment)ConstantProvider.ohc(1));
		Hashtable rowValues = null;
		string[] labels = null;
		string[] captions = null;
		string[] sources = null;
		string[] formats = null;
		// The unit text is read once per page and appears only in three labels of the short table
		// set.
		string unit = SelfInstanceHolder082.qsz(ref Options.SegmentLength);
		// This default suffix may be replaced by either option check below. It ends up only in the
		// short set's label that joins the suffix with another text.
		string suffix = StringTable.GetString(262742);
		if (Options.UseAlternate) {
			suffix = StringTable.GetString(263243);
		}
		if (Options.AlternateRate) {
			suffix = StringTable.GetString(263200);
		}
		// Options.ReportMode picks one of two table sets. Within a set, the label, caption, format and
		// source arrays are parallel and share the same index for one printed row. A row added to
		// one array must be added to all of them. The labels array length drives the row loop.
		if (StringEquality.pmg(Options.ReportMode, StringTable.GetString(268654))) {
			// Slots the code below does not assign keep the array default. Only the assigned
			// indices carry a label, caption, format and source for a printed row.
			string[] shortLabels = new string[ConstantProvider.ohc(30)];
			shortLabels[ConstantProvider.ohc(1)] = StringTable.GetString(268651);
			shortLabels[ConstantProvider.ohc(3)] = StringTable.GetString(268630);
			shortLabels[ConstantProvider.ohc(2)] = StringTable.GetString(268581);
			shortLabels[ConstantProvider.ohc(12)] = StringTable.GetString(268533);
			shortLabels[ConstantProvider.ohc(13)] = StringTable.GetString(268517);
			shortLabels[ConstantProvider.ohc(17)] = StringTable.GetString(268504);
			shortLabels[ConstantProvider.ohc(18)] = StringTable.GetString(268480);
			shortLabels[ConstantProvider.ohc(19)] = StringTable.GetString(268463);
			shortLabels[ConstantProvider.ohc(15)] = StringTable.GetString(268449);
			shortLabels[ConstantProvider.ohc(16)] = StringTable.GetString(268412);
			shortLabels[ConstantProvider.ohc(4)] = StringTable.GetString(271935);
			shortLabels[ConstantProvider.ohc(35)] = StringTable.GetString(271926);
			shortLabels[ConstantProvider.ohc(22)] = StringTable.GetString(271913);
			shortLabels[ConstantProvider.ohc(21)] = StringTable.GetString(271892);
			shortLabels[ConstantProvider.ohc(41)] = StringTable.GetString(271862);
			shortLabels[ConstantProvider.ohc(52)] = StringTable.GetString(271826);
			// These labels embed the unit text read from Options.SegmentLength, so the unit is fixed for the
			// whole page.
			shortLabels[ConstantProvider.ohc(14)] = StringJoiner.ConcatThree(StringTable.GetString(271806), unit, StringTable.GetString(271801));
			shortLabels[ConstantProvider.ohc(117)] = StringJoiner.ConcatThree(StringTable.GetString(271806), unit, StringTable.GetString(274901));
			shortLabels[ConstantProvider.ohc(40)] = StringJoiner.ConcatThree(StringTable.GetString(274886), unit, StringTable.GetString(282842));
			shortLabels[ConstantProvider.ohc(94)] = StringTable.GetString(282822);
			shortLabels[ConstantProvider.ohc(51)] = StringTable.GetString(282797);
			// The suffix is chosen before the tables are built. Options.AlternateRate is checked last, so it
			// overrides Options.UseAlternate when both are set.
			shortLabels[ConstantProvider.ohc(20)] = StringAppender.ovq(suffix, StringTable.GetString(282773));
			labels = shortLabels;

			string[] shortCaptions = new string[ConstantProvider.ohc(30)];
			// An empty caption leaves the caption strip blank. An empty source makes RenderPage
			// draw the row as a filled label cell with no value cells.
			shortCaptions[ConstantProvider.ohc(1)] = "";
			shortCaptions[ConstantProvider.ohc(3)] = StringTable.GetString(282682);
			shortCaptions[ConstantProvider.ohc(2)] = StringTable.GetString(282682);
			shortCaptions[ConstantProvider.ohc(12)] = StringTable.GetString(282668);
			shortCaptions[ConstantProvider.ohc(13)] = StringTable.GetString(282656);
			shortCaptions[ConstantProvider.ohc(17)] = StringTable.GetString(282656);
			shortCaptions[ConstantProvider.ohc(18)] = StringTable.GetString(282656);
			shortCaptions[ConstantProvider.ohc(19)] = StringTable.GetString(284660);
			shortCaptions[ConstantProvider.ohc(15)] = "";
			shortCaptions[ConstantProvider.ohc(16)] = StringTable.GetString(289340);
			shortCaptions[ConstantProvider.ohc(4)] = "";
			shortCaptions[ConstantProvider.ohc(35)] = StringTable.GetString(289340);
			shortCaptions[ConstantProvider.ohc(22)] = StringTable.GetString(282682);
			shortCaptions[ConstantProvider.ohc(21)] = StringTable.GetString(282682);
			shortCaptions[ConstantProvider.ohc(41)] = StringTable.GetString(289320);
			shortCaptions[ConstantProvider.ohc(52)] = StringTable.GetString(289320);
			shortCaptions[ConstantProvider.ohc(14)] = StringTable.GetString(282682);
			shortCaptions[ConstantProvider.ohc(117)] = StringTable.GetString(282682);
			shortCaptions[ConstantProvider.ohc(40)] = "";
			shortCaptions[ConstantProvider.ohc(94)] = StringTable.GetString(282656);
			shortCaptions[ConstantProvider.ohc(51)] = StringTable.GetString(282656);
			shortCaptions[ConstantProvider.ohc(20)] = StringTable.GetString(282656);
			captions = shortCaptions;

			// A non-empty format makes each value go through ParseDouble and then FormatDouble
			// with that format. An empty format prints the stored text as it is.
			string[] shortFormats = new string[ConstantProvider.ohc(30)];
			shortFormats[ConstantProvider.ohc(1)] = "";
			shortFormats[ConstantProvider.ohc(3)] = StringTable.GetString(289315);
			shortFormats[ConstantProvider.ohc(2)] = StringTable.GetString(289315);
			shortFormats[ConstantProvider.ohc(12)] = StringTable.GetString(289315);
			shortFormats[ConstantProvider.ohc(13)] = StringTable.GetString(289315);
			shortFormats[ConstantProvider.ohc(17)] = StringTable.GetString(289315);
			shortFormats[ConstantProvider.ohc(18)] = StringTable.GetString(289315);
			shortFormats[ConstantProvider.ohc(19)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(15)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(16)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(4)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(35)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(22)] = StringTable.GetString(289285);
			shortFormats[ConstantProvider.ohc(21)] = StringTable.GetString(289285);
			shortFormats[ConstantProvider.ohc(41)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(52)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(14)] = StringTable.GetString(289285);
			shortFormats[ConstantProvider.ohc(117)] = StringTable.GetString(289285);
			shortFormats[ConstantProvider.ohc(40)] = StringTable.GetString(289285);
			shortFormats[ConstantProvider.ohc(94)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(51)] = StringTable.GetString(289309);
			shortFormats[ConstantProvider.ohc(20)] = StringTable.GetString(289309);
			formats = shortFormats;

			// Each source is a key into GroupTable. For an ordinary row, the entry under that key
			// is read as a Hashtable that maps a column name to a stored value.
			string[] shortSources = new string[ConstantProvider.ohc(30)];
			shortSources[ConstantProvider.ohc(1)] = "";
			shortSources[ConstantProvider.ohc(3)] = StringTable.GetString(289258);
			shortSources[ConstantProvider.ohc(2)] = StringTable.GetString(289247);
			shortSources[ConstantProvider.ohc(12)] = StringTable.GetString(289210);
			shortSources[ConstantProvider.ohc(13)] = StringTable.GetString(268517);
			shortSources[ConstantProvider.ohc(17)] = StringTable.GetString(289201);
			shortSources[ConstantProvider.ohc(18)] = StringTable.GetString(289183);
			shortSources[ConstantProvider.ohc(19)] = StringTable.GetString(289167);
			shortSources[ConstantProvider.ohc(15)] = StringTable.GetString(289155);
			shortSources[ConstantProvider.ohc(16)] = StringTable.GetString(289140);
			shortSources[ConstantProvider.ohc(4)] = StringTable.GetString(289120);
			shortSources[ConstantProvider.ohc(35)] = StringTable.GetString(289076);
			shortSources[ConstantProvider.ohc(22)] = StringTable.GetString(289063);
			shortSources[ConstantProvider.ohc(21)] = StringTable.GetString(289038);
			shortSources[ConstantProvider.ohc(41)] = StringTable.GetString(288929);
			shortSources[ConstantProvider.ohc(52)] = StringTable.GetString(288802);
			shortSources[ConstantProvider.ohc(14)] = StringTable.GetString(288787);
			shortSources[ConstantProvider.ohc(117)] = StringTable.GetString(288777);
			shortSources[ConstantProvider.ohc(40)] = StringTable.GetString(290813);
			shortSources[ConstantProvider.ohc(94)] = StringTable.GetString(290798);
			shortSources[ConstantProvider.ohc(51)] = StringTable.GetString(290786);
			// This source string is the one tested at the group-row check. Only this set uses it,
			// so grouped sub-rows appear only when Options.ReportMode matches; the other set gives the
			// same index an ordinary source.
			shortSources[ConstantProvider.ohc(20)] = StringTable.GetString(290773);
			sources = shortSources;
		}
		else {
			// The full set uses fixed label texts, so unit and suffix are not used on this branch.
			// It also adds two row indices that the short set does not have.
			string[] fullLabels = new string[ConstantProvider.ohc(54)];
			fullLabels[ConstantProvider.ohc(1)] = StringTable.GetString(268651);
			fullLabels[ConstantProvider.ohc(3)] = StringTable.GetString(268630);
			fullLabels[ConstantProvider.ohc(2)] = StringTable.GetString(268581);
			fullLabels[ConstantProvider.ohc(12)] = StringTable.GetString(268533);
			fullLabels[ConstantProvider.ohc(13)] = StringTable.GetString(268517);
			fullLabels[ConstantProvider.ohc(17)] = StringTable.GetString(268504);
			fullLabels[ConstantProvider.ohc(18)] = StringTable.GetString(268480);
			fullLabels[ConstantProvider.ohc(19)] = StringTable.GetString(268463);
			fullLabels[ConstantProvider.ohc(15)] = StringTable.GetString(268449);
			fullLabels[ConstantProvider.ohc(16)] = StringTable.GetString(268412);
			fullLabels[ConstantProvider.ohc(4)] = StringTable.GetString(271935);
			fullLabels[ConstantProvider.ohc(35)] = StringTable.GetString(271926);
			fullLabels[ConstantProvider.ohc(22)] = StringTable.GetString(271913);
			fullLabels[ConstantProvider.ohc(21)] = StringTable.GetString(271892);
			fullLabels[ConstantProvider.ohc(41)] = StringTable.GetString(271862);
			fullLabels[ConstantProvider.ohc(52)] = StringTable.GetString(271826);
			fullLabels[ConstantProvider.ohc(14)] = StringTable.GetString(290741);
			fullLabels[ConstantProvider.ohc(117)] = StringTable.GetString(290704);
			fullLabels[ConstantProvider.ohc(40)] = StringTable.GetString(290667);
			fullLabels[ConstantProvider.ohc(94)] = StringTable.GetString(290626);
			fullLabels[ConstantProvider.ohc(51)] = StringTable.GetString(290606);
			fullLabels[ConstantProvider.ohc(20)] = StringTable.GetString(290589);
			fullLabels[ConstantProvider.ohc(30)] = StringTable.GetString(290564);
			fullLabels[ConstantProvider.ohc(95)] = StringTable.GetString(290542);
			labels = fullLabels;

			string[] fullCaptions = new string[ConstantProvider.ohc(54)];
			fullCaptions[ConstantProvider.ohc(1)] = "";
			fullCaptions[ConstantProvider.ohc(3)] = StringTable.GetString(282682);
			fullCaptions[ConstantProvider.ohc(2)] = StringTable.GetString(282682);
			fullCaptions[ConstantProvider.ohc(12)] = StringTable.GetString(282668);
			fullCaptions[ConstantProvider.ohc(13)] = StringTable.GetString(282656);
			fullCaptions[ConstantProvider.ohc(17)] = StringTable.GetString(282656);
			fullCaptions[ConstantProvider.ohc(18)] = StringTable.GetString(282656);
			fullCaptions[ConstantProvider.ohc(19)] = StringTable.GetString(284660);
			fullCaptions[ConstantProvider.ohc(15)] = "";
			fullCaptions[ConstantProvider.ohc(16)] = StringTable.GetString(289340);
			fullCaptions[ConstantProvider.ohc(4)] = "";
			fullCaptions[ConstantProvider.ohc(35)] = StringTable.GetString(289340);
			fullCaptions[ConstantProvider.ohc(22)] = StringTable.GetString(282682);
			fullCaptions[ConstantProvider.ohc(21)] = StringTable.GetString(282682);
			fullCaptions[ConstantProvider.ohc(41)] = StringTable.GetString(289320);
			fullCaptions[ConstantProvider.ohc(52)] = StringTable.GetString(289320);
			fullCaptions[ConstantProvider.ohc(14)] = StringTable.GetString(282682);
			fullCaptions[ConstantProvider.ohc(117)] = StringTable.GetString(282682);
			fullCaptions[ConstantProvider.ohc(40)] = "";
			fullCaptions[ConstantProvider.ohc(94)] = StringTable.GetString(282656);
			fullCaptions[ConstantProvider.ohc(51)] = StringTable.GetString(282656);
			fullCaptions[ConstantProvider.ohc(20)] = StringTable.GetString(282656);
			fullCaptions[ConstantProvider.ohc(30)] = StringTable.GetString(282656);
			fullCaptions[ConstantProvider.ohc(95)] = StringTable.GetString(290487);
			captions = fullCaptions;

			string[] fullSources = new string[ConstantProvider.ohc(54)];
			fullSources[ConstantProvider.ohc(1)] = "";
			fullSources[ConstantProvider.ohc(3)] = StringTable.GetString(289258);
			fullSources[ConstantProvider.ohc(2)] = StringTable.GetString(289247);
			fullSources[ConstantProvider.ohc(12)] = StringTable.GetString(289210);
			fullSources[ConstantProvider.ohc(13)] = StringTable.GetString(268517);
			fullSources[ConstantProvider.ohc(17)] = StringTable.GetString(289201);
			fullSources[ConstantProvider.ohc(18)] = StringTable.GetString(289183);
			fullSources[ConstantProvider.ohc(19)] = StringTable.GetString(289167);
			fullSources[ConstantProvider.ohc(15)] = StringTable.GetString(289155);
			fullSources[ConstantProvider.ohc(16)] = StringTable.GetString(289140);
			fullSources[ConstantProvider.ohc(4)] = StringTable.GetString(289120);
			fullSources[ConstantProvider.ohc(35)] = StringTable.GetString(289076);
			fullSources[ConstantProvider.ohc(22)] = StringTable.GetString(289063);
			fullSources[ConstantProvider.ohc(21)] = StringTable.GetString(289038);
			fullSources[ConstantProvider.ohc(41)] = StringTable.GetString(288929);
			fullSources[ConstantProvider.ohc(52)] = StringTable.GetString(288802);
			fullSources[ConstantProvider.ohc(14)] = StringTable.GetString(288787);
			fullSources[ConstantProvider.ohc(117)] = StringTable.GetString(288777);
			fullSources[ConstantProvider.ohc(40)] = StringTable.GetString(290813);
			// With an empty source, this index becomes a filled, label-only row in the full set.
			// The short set gives the same index a source and value cells.
			fullSources[ConstantProvider.ohc(94)] = "";
			fullSources[ConstantProvider.ohc(51)] = StringTable.GetString(290436);
			fullSources[ConstantProvider.ohc(20)] = StringTable.GetString(290429);
			fullSources[ConstantProvider.ohc(30)] = StringTable.GetString(290423);
			fullSources[ConstantProvider.ohc(95)] = StringTable.GetString(290417);
			sources = fullSources;

			string[] fullFormats = new string[ConstantProvider.ohc(54)];
			fullFormats[ConstantProvider.ohc(1)] = "";
			fullFormats[ConstantProvider.ohc(3)] = StringTable.GetString(289315);
			fullFormats[ConstantProvider.ohc(2)] = StringTable.GetString(289315);
			fullFormats[ConstantProvider.ohc(12)] = StringTable.GetString(289315);
			fullFormats[ConstantProvider.ohc(13)] = StringTable.GetString(289315);
			fullFormats[ConstantProvider.ohc(17)] = StringTable.GetString(289315);
			fullFormats[ConstantProvider.ohc(18)] = StringTable.GetString(289315);
			fullFormats[ConstantProvider.ohc(19)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(15)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(16)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(4)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(35)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(22)] = StringTable.GetString(289285);
			fullFormats[ConstantProvider.ohc(21)] = StringTable.GetString(289285);
			fullFormats[ConstantProvider.ohc(41)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(52)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(14)] = StringTable.GetString(289285);
			fullFormats[ConstantProvider.ohc(117)] = StringTable.GetString(289285);
			fullFormats[ConstantProvider.ohc(40)] = StringTable.GetString(289285);
			fullFormats[ConstantProvider.ohc(94)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(51)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(20)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(30)] = StringTable.GetString(289309);
			fullFormats[ConstantProvider.ohc(95)] = StringTable.GetString(289309);
			formats = fullFormats;
		}

		// The measured size of one fixed text in BodyFont sets the layout for the whole page. Its
		// width becomes the label column and its height becomes every line's height, so changing
		// BodyFont rescales all cells.
		CurrentText = StringTable.GetString(290410);
		textSize = writer.ebf(CurrentText, BodyFont);
		labelWidth = SizeReader.sje(ref textSize);
		LineHeight = SizeHelper.qmh(ref textSize);
		// cellWidth is derived from labelWidth by division, so value columns scale with the label
		// column.
		cellWidth = labelWidth / ConstantProvider.ohe(163);
		// The header row starts after the label column and the narrow caption strip, which is
		// cellWidth divided by ohe(157). Value rows add the same strip before their first cell, so
		// headers line up above their values.
		x = x + labelWidth + cellWidth / ConstantProvider.ohe(157);
		// When Options.UseStoredPages is off, the column list is stored in GroupTable under this key. When it
		// is on, the list is read back from there instead, so later pages lay out the same columns
		// as the page that stored them.
		if (!Options.UseStoredPages) {
			// The stored value is the result of SelfInstanceHolder043.qpz applied to Columns. The
			// read branch applies the same call to what it fetches.
			HashtableWriter.qbp(GroupTable, StringTable.GetString(290381), SelfInstanceHolder043.qpz(Columns));
		}
		else {
			Columns = SelfInstanceHolder043.qpz((ArrayList)HashtableReader.ppc(GroupTable, StringTable.GetString(290381)));
		}

		// The header loop skips empty names and one reserved name. Both value loops below repeat
		// this exact filter, so header cells and value cells stay aligned. Changing one filter
		// without the others shifts every later column.
		for (int col = ConstantProvider.ohc(1); col < ListCounter.qdr(Columns); col = checked(col + ConstantProvider.ohc(3))) {
			string column = ObjectToString.ovo(ListAccess.qdb(Columns, col));
			if (!StringEquality.pmg(column, "") && !StringEquality.pmg(column, StringTable.GetString(290371))) {
				// The cell is filled first, then outlined, then labelled. Drawing in this order
				// keeps the fill from covering the border or the text.
				writer.ebc(TextBrush, x, CursorY, cellWidth, LineHeight);
				writer.ebd(GridPen, x, CursorY, cellWidth, LineHeight);
				writer.ebe(CultureTags.MapCategoryName(column), BoldFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), CursorY, centerFormat);
				x += cellWidth;
			}
		}
		// totalWidth uses the count of all entries in Columns, including those the filter skips.
		// Only rows at or past the index threshold below use it.
		totalWidth = cellWidth * ListCounter.qdr(Columns) + cellWidth / ConstantProvider.ohe(157);

		// Each row resets x to the margin and draws its label cell. It then draws either the group
		// expansion or the caption and value cells, and finally advances CursorY by one line.
		for (int row = ConstantProvider.ohc(1); row < labels.Length; row = checked(row + ConstantProvider.ohc(3))) {
			x = MarginMath.sur(margins);
			CurrentText = labels[row];
			bool isGroupRow = StringEquality.pmg(sources[row], StringTable.GetString(290773));
			// The label cell gets the TextBrush fill only for rows with an empty source and for
			// the group row. Other rows are outlined but not filled.
			if (StringEquality.pmg(sources[row], "") || isGroupRow) {
				writer.ebc(TextBrush, x, CursorY, labelWidth, LineHeight);
			}
			writer.ebd(GridPen, x, CursorY, labelWidth, LineHeight);
			writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x, CursorY, nearFormat);
			x += labelWidth;

			if (isGroupRow) {
				// The GroupTable entry under the group marker maps each group name to a dictionary
				// of column name to amount.
				Dictionary<string, Dictionary<string, float>> groups = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(GroupTable, sources[row]);
				// When this count check fails, the group row shows only its label, and the loop
				// moves on as for any other row.
				if (SelfInstanceHolder165.qzj(groups) > ConstantProvider.ohc(1)) {
					// Sub-rows start on the line below the group row's label.
					CursorY += LineHeight;
					// Each group becomes one sub-row: a name cell, a bracketed text from
					// CultureTags.GetLabel, then one amount cell per visible column.
					Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator groupNames = groups.Keys.GetEnumerator();
					try {
						while (SelfInstanceHolder173.qzz(ref groupNames)) {
							string groupName = SelfInstanceHolder172.qzx(ref groupNames);
							x = MarginMath.sur(margins);
							CurrentText = groupName;
							writer.ebd(GridPen, x, CursorY, labelWidth + cellWidth / ConstantProvider.ohe(157), LineHeight);
							writer.ebe(groupName, BodyFont, BrushProvider.qmb(), x, CursorY, nearFormat);
							writer.ebe(StringJoiner.ConcatThree(StringTable.GetString(290366), CultureTags.GetLabel(groupName, Options), StringTable.GetString(290359)), BodyFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), CursorY, nearFormat);
							x += labelWidth;
							x += cellWidth / ConstantProvider.ohe(157);
							Dictionary<string, float> amounts = groups[groupName];
							for (int col = ConstantProvider.ohc(1); col < ListCounter.qdr(Columns); col = checked(col + ConstantProvider.ohc(3))) {
								string column = ObjectToString.ovo(ListAccess.qdb(Columns, col));
								if (!StringEquality.pmg(column, "") && !StringEquality.pmg(column, StringTable.GetString(290371))) {
									CurrentText = column;
									writer.ebd(GridPen, x, CursorY, cellWidth, LineHeight);
									if (ContainsCheck.qhr(amounts, CurrentText)) {
										float amount = DictionaryGetter.qdn(amounts, CurrentText);
										// Amounts use the format text that several rows of both
										// table sets also use. A column missing from the group's
										// dictionary leaves its outlined cell empty.
										CurrentText = FloatFormatter.qen(ref amount, StringTable.GetString(289315));
										writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x + cellWidth, CursorY, farFormat);
									}
									x += cellWidth;
								}
							}
							// Every sub-row advances CursorY by one line, including the last one.
							CursorY += LineHeight;
						}
					}
					finally {
						groupNames.Dispose();
					}
					// This steps back one line to cancel the last sub-row's advance. The row
					// loop's own advance at its end would otherwise leave a blank line after the
					// group.
					CursorY -= LineHeight;
				}
			}
			else if (StringComparer2.pho(sources[row], "")) {
				// This branch handles rows that have a source: a caption strip, then one value per
				// visible column from the Hashtable that GroupTable holds under sources[row].
				CurrentText = captions[row];
				if (row < ConstantProvider.ohc(121)) {
					writer.ebd(GridPen, x, CursorY, cellWidth / ConstantProvider.ohe(157), LineHeight);
				}
				else {
					writer.ebd(GridPen, x, CursorY, totalWidth, LineHeight);
				}
				writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(157), CursorY, farFormat);
				x += cellWidth / ConstantProvider.ohe(157);
				CurrentText = sources[row];
				// rowValues is looked up again for every row, so each row reads only its own
				// source's table.
				rowValues = (Hashtable)HashtableReader.ppc(GroupTable, CurrentText);
				for (int col = ConstantProvider.ohc(1); col < ListCounter.qdr(Columns); col = checked(col + ConstantProvider.ohc(3))) {
					string column = ObjectToString.ovo(ListAccess.qdb(Columns, col));
					if (!StringEquality.pmg(column, "") && !StringEquality.pmg(column, StringTable.GetString(290371))) {
						CurrentText = column;
						// A column missing from rowValues prints as an empty cell, and no format
						// is applied to it.
						if (KeyChecker.ppa(rowValues, CurrentText)) {
							CurrentText = ObjectToString.ovo(HashtableReader.ppc(rowValues, CurrentText));
							if (StringComparer2.pho(formats[row], "")) {
								CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CurrentText), formats[row]);
							}
						}
						else {
							CurrentText = "";
						}
						// Any of these five texts, whether found raw or produced by formatting, is
						// printed as an empty cell.
						if (StringEquality.pmg(CurrentText, StringTable.GetString(290344))
							|| StringEquality.pmg(CurrentText, StringTable.GetString(290328))
							|| StringEquality.pmg(CurrentText, StringTable.GetString(290318))
							|| StringEquality.pmg(CurrentText, StringTable.GetString(290303))
							|| StringEquality.pmg(CurrentText, StringTable.GetString(290268))) {
							CurrentText = "";
						}
						if (row < ConstantProvider.ohc(121)) {
							writer.ebd(GridPen, x, CursorY, cellWidth, LineHeight);
						}
						writer.ebe(CurrentText, BodyFont, BrushProvider.qmb(), x + cellWidth, CursorY, farFormat);
						x += cellWidth;
					}
				}
			}
			// Every row advances one line, whether it was a heading, an ordinary row or a group
			// row.
			CursorY += LineHeight;
		}

		// Footer rows are emitted only when the column list was stored on this page and
		// Options.CollectExportRows is set. A second pass runs with the flag set only when the category's entry
		// in Options.GroupPresets holds exactly this many items. Before that pass, ParentKey is set from
		// RowKeys.
		if (!Options.UseStoredPages && Options.CollectExportRows) {
			// Both passes add rows to Options.ExportRows. They differ in the flag passed to
			// RenderFooter and, for the second pass, in the ParentKey value that one field's
			// lookup uses.
			RenderFooter(ConstantProvider.ohc(1) != 0);
			if (KeyChecker.ppa(Options.GroupPresets, Category)) {
				rowValues = (Hashtable)HashtableReader.ppc(Options.GroupPresets, Category);
				if (CollectionCounter.qhv(rowValues) == ConstantProvider.ohc(3)) {
					// ParentKey is an instance field and keeps this value after the method
					// returns, so any later RenderFooter call sees it too.
					ParentKey = ObjectToString.ovo(ListAccess.qdb(RowKeys, ConstantProvider.ohc(1)));
					RenderFooter(ConstantProvider.ohc(3) != 0);
				}
			}
		}
	}

	/// <summary>
	/// For each non-empty name in a fixed field list, this picks a value table and adds one export
	/// row per visible column, then moves on. It draws nothing and reads Columns, Category,
	/// ParentKey, KeyField, ItemLabel, SortField and GroupTable from the instance. Columns and
	/// ParentKey must therefore be set before it is called. b only changes the lookup key for one
	/// field.
	/// </summary>
	private void RenderFooter(bool b = false)
	{
		Hashtable values = null;
		// The field order follows the index order the loop visits. Export rows are added field by
		// field, and within each field column by column.
		string[] fields = new string[ConstantProvider.ohc(123)];
		fields[ConstantProvider.ohc(1)] = StringTable.GetString(287604);
		fields[ConstantProvider.ohc(3)] = StringTable.GetString(362456);
		fields[ConstantProvider.ohc(2)] = StringTable.GetString(362449);
		fields[ConstantProvider.ohc(12)] = StringTable.GetString(362440);
		fields[ConstantProvider.ohc(13)] = StringTable.GetString(362420);
		fields[ConstantProvider.ohc(17)] = StringTable.GetString(362379);
		fields[ConstantProvider.ohc(18)] = StringTable.GetString(362331);
		fields[ConstantProvider.ohc(19)] = StringTable.GetString(362254);
		fields[ConstantProvider.ohc(15)] = StringTable.GetString(362200);
		fields[ConstantProvider.ohc(16)] = StringTable.GetString(362121);
		fields[ConstantProvider.ohc(4)] = StringTable.GetString(362105);
		fields[ConstantProvider.ohc(35)] = StringTable.GetString(362097);
		fields[ConstantProvider.ohc(22)] = StringTable.GetString(362086);
		fields[ConstantProvider.ohc(21)] = StringTable.GetString(362075);
		fields[ConstantProvider.ohc(41)] = StringTable.GetString(362064);
		fields[ConstantProvider.ohc(52)] = StringTable.GetString(362056);
		fields[ConstantProvider.ohc(14)] = StringTable.GetString(362045);
		fields[ConstantProvider.ohc(117)] = StringTable.GetString(362026);
		fields[ConstantProvider.ohc(40)] = StringTable.GetString(362009);
		fields[ConstantProvider.ohc(94)] = StringTable.GetString(361994);
		fields[ConstantProvider.ohc(51)] = StringTable.GetString(361979);
		fields[ConstantProvider.ohc(20)] = StringTable.GetString(361969);
		fields[ConstantProvider.ohc(30)] = StringTable.GetString(361957);
		fields[ConstantProvider.ohc(95)] = StringTable.GetString(361942);
		fields[ConstantProvider.ohc(54)] = StringTable.GetString(361937);
		fields[ConstantProvider.ohc(97)] = StringTable.GetString(361931);
		fields[ConstantProvider.ohc(31)] = StringTable.GetString(361925);
		fields[ConstantProvider.ohc(96)] = StringTable.GetString(361916);
		fields[ConstantProvider.ohc(53)] = StringTable.GetString(361907);
		fields[ConstantProvider.ohc(34)] = StringTable.GetString(361903);
		fields[ConstantProvider.ohc(111)] = StringTable.GetString(361893);
		fields[ConstantProvider.ohc(121)] = StringTable.GetString(361884);
		fields[ConstantProvider.ohc(32)] = StringTable.GetString(361879);
		fields[ConstantProvider.ohc(122)] = StringTable.GetString(361868);

		for (int field = ConstantProvider.ohc(1); field < fields.Length; field = checked(field + ConstantProvider.ohc(3))) {
			if (!StringComparer2.pho(fields[field], "")) {
				continue;
			}
			CurrentText = fields[field];
			// This field reads its values from Options.dry under the category plus a separator,
			// extended by ParentKey when one is set and b is false. If that key is absent, values
			// is an empty table, so every column of this field is sent empty.
			if (StringEquality.pmg(CurrentText, StringTable.GetString(362440))) {
				values = new Hashtable();
				string tableKey = StringAppender.ovq(Category, StringTable.GetString(361856));
				if (StringComparer2.pho(ParentKey, "") && !b) {
					tableKey = StringJoiner.ConcatThree(Category, StringTable.GetString(361856), ParentKey);
				}
				if (SelfInstanceHolder538.scf(Options.dry, tableKey)) {
					values = SelfInstanceHolder539.sch(Options.dry, tableKey);
				}
			}
			else {
				// Every other field reads its values straight from GroupTable under the field's
				// own name, the same store RenderPage reads for drawing.
				values = (Hashtable)HashtableReader.ppc(GroupTable, CurrentText);
			}
			// Column order and the count of visible columns come from Columns exactly as
			// RenderPage left them on this page.
			for (int col = ConstantProvider.ohc(1); col < ListCounter.qdr(Columns); col = checked(col + ConstantProvider.ohc(3))) {
				string column = ObjectToString.ovo(ListAccess.qdb(Columns, col));
				// The footer skips empty names and its own reserved name, which is read from a
				// different table entry than the one the drawing loops skip.
				if (StringEquality.pmg(column, "") || StringEquality.pmg(column, StringTable.GetString(361843))) {
					continue;
				}
				CurrentText = "";
				// At one field index, one particular column takes its value from the entry under
				// KeyField instead of under the column's name. That value bypasses the blanking
				// list below.
				if (field == ConstantProvider.ohc(12)
					&& KeyChecker.ppa(values, KeyField)
					&& StringEquality.pmg(column, StringTable.GetString(361813))) {
					CurrentText = ObjectToString.ovo(HashtableReader.ppc(values, KeyField));
				}
				else {
					CurrentText = column;
					if (KeyChecker.ppa(values, CurrentText)) {
						CurrentText = ObjectToString.ovo(HashtableReader.ppc(values, CurrentText));
					}
					else {
						CurrentText = "";
					}
					// These five texts are printed as empty cells. The list is read from different
					// table entries than the list RenderPage uses.
					if (StringEquality.pmg(CurrentText, StringTable.GetString(375594))
						|| StringEquality.pmg(CurrentText, StringTable.GetString(376773))
						|| StringEquality.pmg(CurrentText, StringTable.GetString(331639))
						|| StringEquality.pmg(CurrentText, StringTable.GetString(331637))
						|| StringEquality.pmg(CurrentText, StringTable.GetString(331631))) {
						CurrentText = "";
					}
				}
				// A row is added for every visible column, even when the value is empty. Each
				// non-empty field therefore yields exactly one row per visible column, tagged with
				// the field name, column, ParentKey and Category.
				Options.ExportRows.AddRow(StringTable.GetString(361856), column, ParentKey, ItemLabel, SortField, KeyField, fields[field], CurrentText, Category);
			}
		}
	}
}
