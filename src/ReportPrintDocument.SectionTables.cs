/*
 * Draws the column headers of a report table onto a printed page, one horizontal run of bordered
 * text cells at a time. Every method starts at the shared LeftMargin, draws cells at CursorY while
 * advancing a local x, and then stores x back into LeftMargin, so the next method called continues
 * where the previous one stopped. PrintRowsWithPrompt and PrintTable also draw a title band across
 * the cells they added. They then compare the new edge with the page bounds, and the IsDirty flag
 * keeps the overflow question from being asked more than once.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrintDocument : PrintDocument
{
	/// <summary>
	/// Labels come from ColumnTitles over a fixed index range, followed by one extra cell for the
	/// entry at ColumnTitles.Length minus ConstantProvider.ohc(2). Each cell is columnWidth wide
	/// and as tall as its measured text, so cells in one run can differ in height.
	/// </summary>
	private void PrintLeftColumn(PrintPageEventArgs b)
	{
		Graphics graphics = SelfInstanceHolder507.rzv(b);
		MarginReader.sup(PageBoundsProvider.sun(b));
		float x = LeftMargin;
		SizeF size = default(SizeF);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		for (int index = ConstantProvider.ohc(111); index < ConstantProvider.ohc(124); index++)
		{
			currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, index));
			// An empty title is replaced with a string from StringTable, so the cell is never left
			// blank.
			if (StringEquality.pmg(currentText, ""))
			{
				currentText = StringTable.GetString(420630);
			}
			size = TextMeasurer.qmf(graphics, currentText, bodyFont);
			LineDrawer.qlv(graphics, gridPen, x, CursorY, columnWidth, SizeHelper.qmh(ref size));
			TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), CursorY, format);
			x += columnWidth;
		}
		// This index is computed from the array length, so it stays tied to the end of
		// ColumnTitles even if the array grows.
		currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, ColumnTitles.Length - ConstantProvider.ohc(2)));
		if (StringEquality.pmg(currentText, ""))
		{
			currentText = StringTable.GetString(420630);
		}
		size = TextMeasurer.qmf(graphics, currentText, bodyFont);
		LineDrawer.qlv(graphics, gridPen, x, CursorY, columnWidth, SizeHelper.qmh(ref size));
		TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), CursorY, format);
		x += columnWidth;
		// Saving x here lets the next method's cells start directly to the right of this run. For
		// example, with LeftMargin 50 and columnWidth 40, three cells leave LeftMargin at 170.
		LeftMargin = x;
	}

	/// <summary>
	/// Draws the BodyLabels cells below a shared title band, then checks whether the run has gone
	/// past the page edge and asks the user whether to continue.
	/// </summary>
	private void PrintRowsWithPrompt(PrintPageEventArgs b)
	{
		Graphics graphics = SelfInstanceHolder507.rzv(b);
		MarginReader.sup(PageBoundsProvider.sun(b));
		float x = LeftMargin;
		SizeF size = default(SizeF);
		float titleHeight = 0f;
		string title = StringTable.GetString(420508);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		StringFormatFlagsSetter.tdt(format, (StringFormatFlags)ConstantProvider.ohc(2));
		size = TextMeasurer.qmf(graphics, title, HeaderFont);
		// The title height is measured first because each label cell starts titleHeight below
		// CursorY and is RightMargin minus titleHeight tall, so the title band and the cells
		// together span RightMargin.
		titleHeight = SizeHelper.qmh(ref size);
		for (int index = ConstantProvider.ohc(1); index < ConstantProvider.ohc(17); index++)
		{
			currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(BodyLabels, index));
			size = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
			LineDrawer.qlv(graphics, gridPen, x, CursorY + titleHeight, columnWidth, RightMargin - titleHeight);
			TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), x, CursorY + titleHeight + (RightMargin - titleHeight) / ConstantProvider.ohe(3), format);
			x += columnWidth;
		}
		// The title is drawn after the loop because its band must span from LeftMargin to the
		// final x, which is known only once every cell is placed.
		StringFormatFlagsSetter.tdt(format, StringFormatFlags.DirectionRightToLeft);
		LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, x - LeftMargin, titleHeight);
		TextDrawer.qmd(graphics, title, HeaderFont, BrushProvider.qmb(), LeftMargin + (x - LeftMargin) / ConstantProvider.ohe(3), CursorY, format);
		LeftMargin = x;
		float right = LeftMargin;
		Rectangle bounds = MarginCalculator.sub(b);
		// The prompt appears only while IsDirty is false. Answering anything other than No sets
		// IsDirty, so later overflows on this document are not asked about again.
		if (right > SelfInstanceHolder515.sal(ref bounds) && !IsDirty)
		{
			if (MessageDisplay.qef(StringTable.GetString(420485), StringTable.GetString(420325), (MessageBoxButtons)ConstantProvider.ohc(13), (MessageBoxIcon)ConstantProvider.ohc(8)) == DialogResult.No)
			{
				// On No, true is passed to PageEndMarker.sud with this page's event args, and
				// drawing stops.
				PageEndMarker.sud(b, true);
				return;
			}
			IsDirty = true;
		}
	}

	/// <summary>
	/// Same layout as PrintLeftColumn over a different ColumnTitles range, with a different
	/// fallback string for empty titles and without the extra trailing cell.
	/// </summary>
	private void PrintSectionText(PrintPageEventArgs b)
	{
		Graphics graphics = SelfInstanceHolder507.rzv(b);
		MarginReader.sup(PageBoundsProvider.sun(b));
		float x = LeftMargin;
		SizeF size = default(SizeF);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		for (int index = ConstantProvider.ohc(124); index < ConstantProvider.ohc(42); index++)
		{
			currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(ColumnTitles, index));
			if (StringEquality.pmg(currentText, ""))
			{
				currentText = StringTable.GetString(420309);
			}
			size = TextMeasurer.qmf(graphics, currentText, bodyFont);
			LineDrawer.qlv(graphics, gridPen, x, CursorY, columnWidth, SizeHelper.qmh(ref size));
			TextDrawer.qmd(graphics, currentText, bodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), CursorY, format);
			x += columnWidth;
		}
		LeftMargin = x;
	}

	/// <summary>
	/// secondPart chooses which slice of BodyLabels is drawn: from ConstantProvider.ohc(34) to the
	/// last label, or from ConstantProvider.ohc(17) to ConstantProvider.ohc(53), both inclusive.
	/// Each cell is HeaderHeight wide, not columnWidth.
	/// </summary>
	private void PrintTable(PrintPageEventArgs b, bool secondPart)
	{
		Graphics graphics = SelfInstanceHolder507.rzv(b);
		MarginReader.sup(PageBoundsProvider.sun(b));
		float x = LeftMargin;
		SizeF size;
		size = default(SizeF);
		float titleHeight = 0f;
		string title = StringTable.GetString(420249);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		StringFormatFlagsSetter.tdt(format, (StringFormatFlags)ConstantProvider.ohc(2));
		int first;
		int last;
		if (secondPart)
		{
			first = ConstantProvider.ohc(34);
			last = BodyLabels.Length - 1;
		}
		else
		{
			first = ConstantProvider.ohc(17);
			last = ConstantProvider.ohc(53);
		}
		size = TextMeasurer.qmf(graphics, title, HeaderFont);
		titleHeight = SizeHelper.qmh(ref size);
		for (int i = first; i <= last; i++)
		{
			// An index is first tried against this exclusion list for the first ReportKind pair.
			// If it is excluded, or ReportKind does not match, the index falls through to the
			// second list and pair.
			if (i != ConstantProvider.ohc(18) && i != ConstantProvider.ohc(4) && i != 14 && i != ConstantProvider.ohc(40) && i != ConstantProvider.ohc(30) && i != ConstantProvider.ohc(31) && i != ConstantProvider.ohc(111) && i != ConstantProvider.ohc(123) && i != ConstantProvider.ohc(113) && i != ConstantProvider.ohc(42) && i != ConstantProvider.ohc(110) && i != ConstantProvider.ohc(7) && (ReportKind == 1 || ReportKind == ConstantProvider.ohc(13)))
			{
				currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(BodyLabels, i));
				size = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
				LineDrawer.qlv(graphics, gridPen, x, CursorY + titleHeight, HeaderHeight, RightMargin - titleHeight);
				// The text's measured height is subtracted from the horizontal offset, which fits
				// the text being laid out with the format flags set above rather than in the
				// normal horizontal direction.
				TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), x + (HeaderHeight / ConstantProvider.ohe(3) - SizeHelper.qmh(ref size) / ConstantProvider.ohe(3)), CursorY + titleHeight + (RightMargin - titleHeight) / ConstantProvider.ohe(3), format);
				x += HeaderHeight;
				continue;
			}
			if (i != ConstantProvider.ohc(17) && i != 9 && i != 13 && i != ConstantProvider.ohc(117) && i != ConstantProvider.ohc(20) && i != ConstantProvider.ohc(97) && i != ConstantProvider.ohc(34) && i != ConstantProvider.ohc(122) && i != ConstantProvider.ohc(124) && i != ConstantProvider.ohc(127) && i != ConstantProvider.ohc(109) && i != ConstantProvider.ohc(27) && (ReportKind == ConstantProvider.ohc(2) || ReportKind == ConstantProvider.ohc(17)))
			{
				currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(BodyLabels, i));
				size = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
				LineDrawer.qlv(graphics, gridPen, x, CursorY + titleHeight, HeaderHeight, RightMargin - titleHeight);
				TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), x + (HeaderHeight / ConstantProvider.ohe(3) - SizeHelper.qmh(ref size) / ConstantProvider.ohe(3)), CursorY + titleHeight + (RightMargin - titleHeight) / ConstantProvider.ohe(3), format);
				x += HeaderHeight;
				continue;
			}
			// Indices rejected by both branches are drawn only when ReportKind is 3. For any other
			// kind they are skipped, and x does not advance for them.
			if (ReportKind != 3)
			{
				continue;
			}
			currentText = ObjectToString.ovo(SelfInstanceHolder075.qsl(BodyLabels, i));
			size = TextMeasurer.qmf(graphics, currentText, HeaderFont2);
			LineDrawer.qlv(graphics, gridPen, x, CursorY + titleHeight, HeaderHeight, RightMargin - titleHeight);
			TextDrawer.qmd(graphics, currentText, HeaderFont2, BrushProvider.qmb(), x + (HeaderHeight / ConstantProvider.ohe(3) - SizeHelper.qmh(ref size) / ConstantProvider.ohe(3)), CursorY + titleHeight + (RightMargin - titleHeight) / ConstantProvider.ohe(3), format);
			x += HeaderHeight;
		}
		StringFormatFlagsSetter.tdt(format, StringFormatFlags.DirectionRightToLeft);
		LineDrawer.qlv(graphics, gridPen, LeftMargin, CursorY, x - LeftMargin, titleHeight);
		TextDrawer.qmd(graphics, title, HeaderFont, BrushProvider.qmb(), LeftMargin + (x - LeftMargin) / ConstantProvider.ohe(3), CursorY, format);
		// The overflow check below works as in PrintRowsWithPrompt, using its own message strings.
		LeftMargin = x;
		float right = LeftMargin;
		Rectangle bounds = MarginCalculator.sub(b);
		if (right > SelfInstanceHolder515.sal(ref bounds) && !IsDirty)
		{
			if (MessageDisplay.qef(StringTable.GetString(420226), StringTable.GetString(420092), (MessageBoxButtons)ConstantProvider.ohc(13), (MessageBoxIcon)ConstantProvider.ohc(8)) == DialogResult.No)
			{
				PageEndMarker.sud(b, true);
				return;
			}
			IsDirty = true;
		}
	}
}
