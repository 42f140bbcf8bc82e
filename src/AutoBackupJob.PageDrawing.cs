/*
 * Draws one page of a columnar report for a print-page event. The page's event args are first
 * stored in the shared writer PrintContext.muj, and every later measure, fill, border and string
 * call goes through that writer. One of four row layouts, chosen by HasHeader and
 * Options.ReportMode, fills four parallel arrays indexed by row: array holds the row label, array2
 * the text for a narrow cell after the label, keys the entry name looked up in CurrentRow, and
 * array3 an optional numeric format. After sizing cells from a measured sample string and printing
 * the title block, it walks the rows top to bottom, moving the LineY field down one row height per
 * row. Each row gets a label cell, then one value cell for each PrintedRows entry that fits the
 * page under RowEnd and Options.ColumnsPerPage, with values reformatted or blanked by key-specific
 * rules. Once every row is drawn, backup work may be queued through QueueBackupFiles and
 * QueueBackupFolders, depending on options and counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class AutoBackupJob
{
	/// <summary>
	/// Takes its column list from PrintedRows and its cell values from CurrentRow, so both must be
	/// filled before the print event fires. The fields it writes (LineY, RowStart, CurrentText,
	/// ColumnWidth, LastGroupKey) keep their last values after it returns.
	/// </summary>
	private void RenderPage(PrintPageEventArgs b)
	{
		// The writer is reached through the PrintContext type and shared, so this assignment has
		// to come before any writer call below. Every measure and draw call in this method then
		// uses what was stored here from b.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
		GraphicsWriter writer = PrintContext.muj;
		// Margins come from the page bounds in b. MarginMath.sur turns them into the left x used
		// at the start of every row and every group sub-row.
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		// num is the horizontal cursor. Each drawn cell moves it right by that cell's width, and
		// it is reset from the margins whenever a new row or sub-row begins.
		float num = MarginMath.sur(margins);
		// num2 becomes the label cell width, num3 the width of one value column, and num4 the
		// width of a border spanning the unit cell and every counted value cell. All three are
		// overwritten before they are first read.
		float num2 = ConstantProvider.ohe(0);
		float num3 = ConstantProvider.ohe(0);
		float num4 = ConstantProvider.ohe(0);
		SizeF sizeF = default(SizeF);
		// Three separate StringFormat objects let each keep its own alignment. stringFormat3 is
		// passed for labels and group names, and stringFormat2 for unit and value text.
		StringFormat stringFormat = StringFormatFactory.suz();
		StringFormat stringFormat2 = StringFormatFactory.suz();
		StringFormat stringFormat3 = StringFormatFactory.suz();
		AlignmentSetter.svb(stringFormat, (StringAlignment)ConstantProvider.ohc(3));
		AlignmentSetter.svb(stringFormat2, (StringAlignment)ConstantProvider.ohc(2));
		AlignmentSetter.svb(stringFormat3, (StringAlignment)ConstantProvider.ohc(1));
		// hashtable is reused for two things: it holds each keyed row's column-to-value table in
		// the row loop, and afterwards the GroupPresets entry for CurrentKey.
		Hashtable hashtable = null;
		// These stay null until a layout branch assigns them. Each of the four branches assigns
		// all four arrays with the same length, which the row loop depends on.
		string[] array = null;
		string[] array2 = null;
		string[] keys = null;
		string[] array3 = null;
		// argument is built from Options.SegmentLength, passed by ref, plus a fixed suffix. Only
		// the two ReportMode-matching layouts splice it into row labels; the other two layouts
		// never read it.
		string argument = SelfInstanceHolder082.qsz(ref this.Options.SegmentLength);
		argument = StringAppender.ovq(argument, StringTable.GetString(284621));
		// The later check wins. If both UseAlternate and AlternateRate are set, AlternateRate's text is used. That text becomes
		// part of one row label in the branches that use it.
		string text = StringTable.GetString(284605);
		if (this.Options.UseAlternate)
		{
			text = StringTable.GetString(284521);
		}
		if (this.Options.AlternateRate)
		{
			text = StringTable.GetString(284479);
		}
		// Four layouts are chosen by two things: HasHeader, and whether ReportMode matches one string.
		// Each layout has its own row count and row order. The same key can therefore sit at a
		// different index in each layout. Code below that compares k with fixed bounds behaves
		// differently in each layout.
		if (this.HasHeader)
		{
			if (StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(284390)))
			{
				// In this layout, UseAlternate empties argument. The three rows built with ConcatThree then
				// show only their two fixed parts.
				if (this.Options.UseAlternate)
				{
					argument = "";
				}
				// All four arrays of a layout share one length and one index per row. The row loop
				// bounds k by array.Length but also reads array2, keys and array3 at k, so a
				// shorter companion array would throw IndexOutOfRangeException. Any index not
				// assigned below stays null, because a new string array starts with every element
				// null.
				array = new string[ConstantProvider.ohc(126)];
				// Each entry is a row label; the row loop copies it into CurrentText and draws it
				// in the label cell.
				array[ConstantProvider.ohc(1)] = StringTable.GetString(284373);
				array[ConstantProvider.ohc(3)] = StringTable.GetString(284348);
				array[ConstantProvider.ohc(2)] = StringTable.GetString(284340);
				array[ConstantProvider.ohc(12)] = StringTable.GetString(284322);
				array[ConstantProvider.ohc(13)] = StringTable.GetString(284278);
				array[ConstantProvider.ohc(17)] = StringTable.GetString(284138);
				array[ConstantProvider.ohc(18)] = StringTable.GetString(290723);
				array[ConstantProvider.ohc(19)] = StringTable.GetString(290684);
				array[ConstantProvider.ohc(15)] = StringTable.GetString(290642);
				array[ConstantProvider.ohc(16)] = StringTable.GetString(290526);
				array[ConstantProvider.ohc(4)] = StringTable.GetString(290509);
				array[ConstantProvider.ohc(35)] = StringTable.GetString(290479);
				array[ConstantProvider.ohc(22)] = StringTable.GetString(293576);
				array[ConstantProvider.ohc(21)] = StringTable.GetString(293562);
				array[ConstantProvider.ohc(41)] = StringTable.GetString(293532);
				array[ConstantProvider.ohc(52)] = StringTable.GetString(293518);
				array[ConstantProvider.ohc(14)] = StringTable.GetString(293497);
				array[ConstantProvider.ohc(117)] = StringTable.GetString(293477);
				array[ConstantProvider.ohc(40)] = StringTable.GetString(293468);
				array[ConstantProvider.ohc(94)] = StringTable.GetString(292139);
				array[ConstantProvider.ohc(51)] = StringTable.GetString(363503);
				array[ConstantProvider.ohc(20)] = StringTable.GetString(363469);
				array[ConstantProvider.ohc(30)] = StringTable.GetString(363449);
				// ConcatThree places argument between two fixed parts. The first two of these rows
				// share the same leading part and differ only in their trailing part.
				array[ConstantProvider.ohc(95)] = StringJoiner.ConcatThree(StringTable.GetString(363429), argument, StringTable.GetString(363424));
				array[ConstantProvider.ohc(54)] = StringJoiner.ConcatThree(StringTable.GetString(363429), argument, StringTable.GetString(363399));
				array[ConstantProvider.ohc(97)] = StringJoiner.ConcatThree(StringTable.GetString(363287), argument, StringTable.GetString(363162));
				array[ConstantProvider.ohc(31)] = StringTable.GetString(363007);
				array[ConstantProvider.ohc(96)] = StringTable.GetString(363993);
				array[ConstantProvider.ohc(53)] = StringTable.GetString(363975);
				array[ConstantProvider.ohc(34)] = StringTable.GetString(363835);
				array[ConstantProvider.ohc(111)] = StringTable.GetString(363685);
				array[ConstantProvider.ohc(121)] = StringTable.GetString(361417);
				// This label joins text, picked by UseAlternate and AlternateRate, with a suffix.
				// The key at this index is 378655, so this is the row that expands into one
				// sub-row per group.
				array[ConstantProvider.ohc(32)] = StringAppender.ovq(text, StringTable.GetString(361403));
				array[ConstantProvider.ohc(122)] = StringTable.GetString(361394);
				array[ConstantProvider.ohc(123)] = StringTable.GetString(361365);
				array[ConstantProvider.ohc(112)] = StringTable.GetString(366760);
				array[ConstantProvider.ohc(55)] = StringTable.GetString(366709);
				array[ConstantProvider.ohc(124)] = StringTable.GetString(368470);
				array[ConstantProvider.ohc(113)] = StringTable.GetString(368444);
				array[ConstantProvider.ohc(125)] = StringTable.GetString(368435);
				// array2 supplies the text for the narrow cell between the label and the values.
				// Rows whose key is empty or 378655 never read it, so their entries here have no
				// effect.
				array2 = new string[ConstantProvider.ohc(126)];
				array2[ConstantProvider.ohc(1)] = "";
				array2[ConstantProvider.ohc(3)] = StringTable.GetString(386269);
				array2[ConstantProvider.ohc(2)] = StringTable.GetString(386269);
				array2[ConstantProvider.ohc(12)] = StringTable.GetString(386269);
				array2[ConstantProvider.ohc(13)] = StringTable.GetString(386262);
				array2[ConstantProvider.ohc(17)] = "";
				array2[ConstantProvider.ohc(18)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(19)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(15)] = StringTable.GetString(386237);
				array2[ConstantProvider.ohc(16)] = StringTable.GetString(386237);
				array2[ConstantProvider.ohc(4)] = StringTable.GetString(386237);
				array2[ConstantProvider.ohc(35)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(22)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(21)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(41)] = StringTable.GetString(386214);
				array2[ConstantProvider.ohc(52)] = "";
				array2[ConstantProvider.ohc(14)] = StringTable.GetString(393175);
				array2[ConstantProvider.ohc(117)] = "";
				array2[ConstantProvider.ohc(40)] = StringTable.GetString(393175);
				array2[ConstantProvider.ohc(94)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(51)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(20)] = StringTable.GetString(386262);
				array2[ConstantProvider.ohc(30)] = StringTable.GetString(386262);
				array2[ConstantProvider.ohc(95)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(54)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(97)] = "";
				array2[ConstantProvider.ohc(31)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(96)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(53)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(34)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(111)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(121)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(32)] = "";
				array2[ConstantProvider.ohc(122)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(123)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(112)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(55)] = "";
				array2[ConstantProvider.ohc(124)] = "";
				array2[ConstantProvider.ohc(113)] = "";
				array2[ConstantProvider.ohc(125)] = "";
				// keys name the entry in CurrentRow for each row. An empty key gives a label-only
				// row with a filled label cell and no value cells. 378655 marks the grouped row,
				// and other keys fetch a Hashtable of column name to value.
				keys = new string[ConstantProvider.ohc(126)];
				// The loop starts at index ohc(17), and the key at that index is empty in all four
				// layouts, so the first row drawn is label-only.
				keys[ConstantProvider.ohc(1)] = "";
				keys[ConstantProvider.ohc(3)] = StringTable.GetString(369313);
				keys[ConstantProvider.ohc(2)] = StringTable.GetString(369214);
				keys[ConstantProvider.ohc(12)] = StringTable.GetString(369206);
				keys[ConstantProvider.ohc(13)] = StringTable.GetString(369198);
				keys[ConstantProvider.ohc(17)] = "";
				keys[ConstantProvider.ohc(18)] = StringTable.GetString(369031);
				keys[ConstantProvider.ohc(19)] = StringTable.GetString(369007);
				keys[ConstantProvider.ohc(15)] = StringTable.GetString(375725);
				keys[ConstantProvider.ohc(16)] = StringTable.GetString(375913);
				keys[ConstantProvider.ohc(4)] = StringTable.GetString(375902);
				keys[ConstantProvider.ohc(35)] = StringTable.GetString(290479);
				keys[ConstantProvider.ohc(22)] = StringTable.GetString(375891);
				keys[ConstantProvider.ohc(21)] = StringTable.GetString(375873);
				keys[ConstantProvider.ohc(41)] = StringTable.GetString(375853);
				keys[ConstantProvider.ohc(52)] = StringTable.GetString(375824);
				keys[ConstantProvider.ohc(14)] = StringTable.GetString(372946);
				keys[ConstantProvider.ohc(117)] = StringTable.GetString(372935);
				keys[ConstantProvider.ohc(40)] = StringTable.GetString(372927);
				keys[ConstantProvider.ohc(94)] = StringTable.GetString(377562);
				keys[ConstantProvider.ohc(51)] = StringTable.GetString(377524);
				keys[ConstantProvider.ohc(20)] = StringTable.GetString(377499);
				keys[ConstantProvider.ohc(30)] = StringTable.GetString(377465);
				keys[ConstantProvider.ohc(95)] = StringTable.GetString(377450);
				keys[ConstantProvider.ohc(54)] = StringTable.GetString(377440);
				keys[ConstantProvider.ohc(97)] = StringTable.GetString(377428);
				keys[ConstantProvider.ohc(31)] = StringTable.GetString(377410);
				keys[ConstantProvider.ohc(96)] = StringTable.GetString(378842);
				keys[ConstantProvider.ohc(53)] = StringTable.GetString(378775);
				keys[ConstantProvider.ohc(34)] = StringTable.GetString(378770);
				keys[ConstantProvider.ohc(111)] = StringTable.GetString(378731);
				keys[ConstantProvider.ohc(121)] = StringTable.GetString(378693);
				// The grouped row's array2 entry is empty. Its sub-row values are formatted with
				// 368416 inside the group loop, not through array3.
				keys[ConstantProvider.ohc(32)] = StringTable.GetString(378655);
				keys[ConstantProvider.ohc(122)] = "";
				keys[ConstantProvider.ohc(123)] = StringTable.GetString(383563);
				keys[ConstantProvider.ohc(112)] = StringTable.GetString(386311);
				keys[ConstantProvider.ohc(55)] = StringTable.GetString(386300);
				keys[ConstantProvider.ohc(124)] = StringTable.GetString(386297);
				keys[ConstantProvider.ohc(113)] = StringTable.GetString(386287);
				keys[ConstantProvider.ohc(125)] = StringTable.GetString(386279);
				// A non-empty array3 entry makes the row loop parse each cell value as a double
				// and reformat it with that string. An empty entry leaves the stored text as it
				// is.
				array3 = new string[ConstantProvider.ohc(126)];
				array3[ConstantProvider.ohc(1)] = "";
				array3[ConstantProvider.ohc(3)] = "";
				array3[ConstantProvider.ohc(2)] = "";
				array3[ConstantProvider.ohc(12)] = "";
				array3[ConstantProvider.ohc(13)] = "";
				array3[ConstantProvider.ohc(17)] = "";
				// Rows in this block share one format string; the rows further down switch between
				// 371839 and 371802.
				array3[ConstantProvider.ohc(18)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(19)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(15)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(16)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(4)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(35)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(22)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(21)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(41)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(52)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(14)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(117)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(40)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(94)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(51)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(20)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(30)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(95)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(54)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(97)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(31)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(96)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(53)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(34)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(111)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(121)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(32)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(122)] = "";
				array3[ConstantProvider.ohc(123)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(112)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(55)] = "";
				array3[ConstantProvider.ohc(124)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(113)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(125)] = StringTable.GetString(371839);
			}
			else
			{
				// With a header and no ReportMode match, the arrays are sized by ohc(128) and also
				// fill indices ohc(126), ohc(127) and ohc(42). No key here equals 378655 or
				// 378842, so this layout has no grouped row and the 378842 column rule never
				// fires.
				array = new string[ConstantProvider.ohc(128)];
				array[ConstantProvider.ohc(1)] = StringTable.GetString(284373);
				array[ConstantProvider.ohc(3)] = StringTable.GetString(284348);
				array[ConstantProvider.ohc(2)] = StringTable.GetString(284340);
				array[ConstantProvider.ohc(12)] = StringTable.GetString(284322);
				array[ConstantProvider.ohc(13)] = StringTable.GetString(284278);
				array[ConstantProvider.ohc(17)] = StringTable.GetString(284138);
				array[ConstantProvider.ohc(18)] = StringTable.GetString(290723);
				array[ConstantProvider.ohc(19)] = StringTable.GetString(290684);
				array[ConstantProvider.ohc(15)] = StringTable.GetString(290642);
				array[ConstantProvider.ohc(16)] = StringTable.GetString(290526);
				array[ConstantProvider.ohc(4)] = StringTable.GetString(290509);
				array[ConstantProvider.ohc(35)] = StringTable.GetString(290479);
				array[ConstantProvider.ohc(22)] = StringTable.GetString(293576);
				array[ConstantProvider.ohc(21)] = StringTable.GetString(293562);
				array[ConstantProvider.ohc(41)] = StringTable.GetString(293532);
				array[ConstantProvider.ohc(52)] = StringTable.GetString(293518);
				array[ConstantProvider.ohc(14)] = StringTable.GetString(293497);
				array[ConstantProvider.ohc(117)] = StringTable.GetString(293477);
				array[ConstantProvider.ohc(40)] = StringTable.GetString(293468);
				array[ConstantProvider.ohc(94)] = StringTable.GetString(292139);
				array[ConstantProvider.ohc(51)] = StringTable.GetString(363503);
				array[ConstantProvider.ohc(20)] = StringTable.GetString(363469);
				array[ConstantProvider.ohc(30)] = StringTable.GetString(363449);
				// These three indices get fixed labels instead of argument-based ones, so the
				// SegmentLength value does not appear on the page in this layout.
				array[ConstantProvider.ohc(95)] = StringTable.GetString(330002);
				array[ConstantProvider.ohc(54)] = StringTable.GetString(329974);
				array[ConstantProvider.ohc(97)] = StringTable.GetString(329942);
				array[ConstantProvider.ohc(31)] = StringTable.GetString(363007);
				array[ConstantProvider.ohc(96)] = StringTable.GetString(363975);
				array[ConstantProvider.ohc(53)] = StringTable.GetString(363835);
				array[ConstantProvider.ohc(34)] = StringTable.GetString(363685);
				array[ConstantProvider.ohc(111)] = StringTable.GetString(361417);
				array[ConstantProvider.ohc(121)] = StringTable.GetString(329841);
				array[ConstantProvider.ohc(32)] = StringTable.GetString(329796);
				array[ConstantProvider.ohc(122)] = StringTable.GetString(329763);
				array[ConstantProvider.ohc(123)] = StringTable.GetString(329734);
				array[ConstantProvider.ohc(112)] = StringTable.GetString(331760);
				array[ConstantProvider.ohc(55)] = StringTable.GetString(361394);
				array[ConstantProvider.ohc(124)] = StringTable.GetString(361365);
				array[ConstantProvider.ohc(113)] = StringTable.GetString(366760);
				array[ConstantProvider.ohc(125)] = StringTable.GetString(366709);
				array[ConstantProvider.ohc(126)] = StringTable.GetString(368470);
				array[ConstantProvider.ohc(127)] = StringTable.GetString(368444);
				array[ConstantProvider.ohc(42)] = StringTable.GetString(368435);
				// Unit texts mostly match the first header layout at the same indices, but the
				// rows added at the end are filled with empty strings.
				array2 = new string[ConstantProvider.ohc(128)];
				array2[ConstantProvider.ohc(1)] = "";
				array2[ConstantProvider.ohc(3)] = StringTable.GetString(386269);
				array2[ConstantProvider.ohc(2)] = StringTable.GetString(386269);
				array2[ConstantProvider.ohc(12)] = StringTable.GetString(386269);
				array2[ConstantProvider.ohc(13)] = StringTable.GetString(386262);
				array2[ConstantProvider.ohc(17)] = "";
				array2[ConstantProvider.ohc(18)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(19)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(15)] = StringTable.GetString(386237);
				array2[ConstantProvider.ohc(16)] = StringTable.GetString(386237);
				array2[ConstantProvider.ohc(4)] = StringTable.GetString(386237);
				array2[ConstantProvider.ohc(35)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(22)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(21)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(41)] = StringTable.GetString(386214);
				array2[ConstantProvider.ohc(52)] = "";
				array2[ConstantProvider.ohc(14)] = StringTable.GetString(393175);
				array2[ConstantProvider.ohc(117)] = "";
				array2[ConstantProvider.ohc(40)] = StringTable.GetString(393175);
				array2[ConstantProvider.ohc(94)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(51)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(20)] = StringTable.GetString(386262);
				array2[ConstantProvider.ohc(30)] = StringTable.GetString(386262);
				array2[ConstantProvider.ohc(95)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(54)] = StringTable.GetString(386250);
				array2[ConstantProvider.ohc(97)] = "";
				array2[ConstantProvider.ohc(31)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(96)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(53)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(34)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(111)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(121)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(32)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(122)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(123)] = StringTable.GetString(386221);
				// This index is the row keyed 332428. The value loop blanks several named columns
				// for rows whose opf-converted key equals that string.
				array2[ConstantProvider.ohc(112)] = StringTable.GetString(331660);
				array2[ConstantProvider.ohc(55)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(124)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(113)] = StringTable.GetString(386221);
				array2[ConstantProvider.ohc(125)] = "";
				array2[ConstantProvider.ohc(126)] = "";
				array2[ConstantProvider.ohc(127)] = "";
				array2[ConstantProvider.ohc(42)] = "";
				// Keys from ohc(96) onward are shifted against the first header layout, and the
				// label array above shifts the same way, so label and key stay paired per index.
				keys = new string[ConstantProvider.ohc(128)];
				keys[ConstantProvider.ohc(1)] = "";
				keys[ConstantProvider.ohc(3)] = StringTable.GetString(369313);
				keys[ConstantProvider.ohc(2)] = StringTable.GetString(369214);
				keys[ConstantProvider.ohc(12)] = StringTable.GetString(369206);
				keys[ConstantProvider.ohc(13)] = StringTable.GetString(369198);
				keys[ConstantProvider.ohc(17)] = "";
				keys[ConstantProvider.ohc(18)] = StringTable.GetString(369031);
				keys[ConstantProvider.ohc(19)] = StringTable.GetString(369007);
				keys[ConstantProvider.ohc(15)] = StringTable.GetString(375725);
				keys[ConstantProvider.ohc(16)] = StringTable.GetString(375913);
				keys[ConstantProvider.ohc(4)] = StringTable.GetString(375902);
				keys[ConstantProvider.ohc(35)] = StringTable.GetString(290479);
				keys[ConstantProvider.ohc(22)] = StringTable.GetString(375891);
				keys[ConstantProvider.ohc(21)] = StringTable.GetString(375873);
				keys[ConstantProvider.ohc(41)] = StringTable.GetString(375853);
				keys[ConstantProvider.ohc(52)] = StringTable.GetString(375824);
				keys[ConstantProvider.ohc(14)] = StringTable.GetString(372946);
				keys[ConstantProvider.ohc(117)] = StringTable.GetString(372935);
				keys[ConstantProvider.ohc(40)] = StringTable.GetString(372927);
				keys[ConstantProvider.ohc(94)] = StringTable.GetString(377562);
				keys[ConstantProvider.ohc(51)] = StringTable.GetString(377524);
				keys[ConstantProvider.ohc(20)] = StringTable.GetString(377499);
				keys[ConstantProvider.ohc(30)] = StringTable.GetString(377465);
				keys[ConstantProvider.ohc(95)] = StringTable.GetString(377450);
				keys[ConstantProvider.ohc(54)] = StringTable.GetString(377440);
				keys[ConstantProvider.ohc(97)] = StringTable.GetString(377428);
				keys[ConstantProvider.ohc(31)] = StringTable.GetString(377410);
				keys[ConstantProvider.ohc(96)] = StringTable.GetString(378775);
				keys[ConstantProvider.ohc(53)] = StringTable.GetString(378770);
				keys[ConstantProvider.ohc(34)] = StringTable.GetString(378731);
				keys[ConstantProvider.ohc(111)] = StringTable.GetString(378693);
				// An empty key makes this a label-only row. Its array3 entry is also empty, and
				// neither is read for such a row.
				keys[ConstantProvider.ohc(121)] = "";
				keys[ConstantProvider.ohc(32)] = StringTable.GetString(327983);
				keys[ConstantProvider.ohc(122)] = StringTable.GetString(332506);
				keys[ConstantProvider.ohc(123)] = StringTable.GetString(332467);
				keys[ConstantProvider.ohc(112)] = StringTable.GetString(332428);
				keys[ConstantProvider.ohc(55)] = "";
				keys[ConstantProvider.ohc(124)] = StringTable.GetString(383563);
				keys[ConstantProvider.ohc(113)] = StringTable.GetString(386311);
				keys[ConstantProvider.ohc(125)] = StringTable.GetString(386300);
				keys[ConstantProvider.ohc(126)] = StringTable.GetString(386297);
				keys[ConstantProvider.ohc(127)] = StringTable.GetString(386287);
				keys[ConstantProvider.ohc(42)] = StringTable.GetString(386279);
				// Format strings line up with the keys above. Indices holding empty keys also get
				// empty formats, though those rows never reach the format step.
				array3 = new string[ConstantProvider.ohc(128)];
				array3[ConstantProvider.ohc(1)] = "";
				array3[ConstantProvider.ohc(3)] = "";
				array3[ConstantProvider.ohc(2)] = "";
				array3[ConstantProvider.ohc(12)] = "";
				array3[ConstantProvider.ohc(13)] = "";
				array3[ConstantProvider.ohc(17)] = "";
				array3[ConstantProvider.ohc(18)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(19)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(15)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(16)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(4)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(35)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(22)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(21)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(41)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(52)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(14)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(117)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(40)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(94)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(51)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(20)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(30)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(95)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(54)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(97)] = StringTable.GetString(371802);
				array3[ConstantProvider.ohc(31)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(96)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(53)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(34)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(111)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(121)] = "";
				array3[ConstantProvider.ohc(32)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(122)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(123)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(112)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(55)] = "";
				array3[ConstantProvider.ohc(124)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(113)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(125)] = "";
				array3[ConstantProvider.ohc(126)] = StringTable.GetString(368416);
				array3[ConstantProvider.ohc(127)] = StringTable.GetString(371839);
				array3[ConstantProvider.ohc(42)] = StringTable.GetString(371839);
			}
		}
		else if (StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(284390)))
		{
			// This has the same effect on argument as in the header layout with the same ReportMode
			// match.
			if (this.Options.UseAlternate)
			{
				argument = "";
			}
			// Without a header and with a matching ReportMode, the arrays are sized by ohc(55).
			// The grouped row sits at index ohc(53) and the 378842 row at ohc(96).
			array = new string[ConstantProvider.ohc(55)];
			array[ConstantProvider.ohc(1)] = StringTable.GetString(284373);
			array[ConstantProvider.ohc(3)] = StringTable.GetString(284348);
			array[ConstantProvider.ohc(2)] = StringTable.GetString(284340);
			array[ConstantProvider.ohc(12)] = StringTable.GetString(284322);
			array[ConstantProvider.ohc(13)] = StringTable.GetString(284278);
			array[ConstantProvider.ohc(17)] = StringTable.GetString(284138);
			array[ConstantProvider.ohc(18)] = StringTable.GetString(290723);
			array[ConstantProvider.ohc(19)] = StringTable.GetString(290684);
			array[ConstantProvider.ohc(15)] = StringTable.GetString(290642);
			array[ConstantProvider.ohc(16)] = StringTable.GetString(290479);
			array[ConstantProvider.ohc(4)] = StringTable.GetString(293576);
			array[ConstantProvider.ohc(35)] = StringTable.GetString(332207);
			array[ConstantProvider.ohc(22)] = StringTable.GetString(346204);
			array[ConstantProvider.ohc(21)] = StringTable.GetString(293562);
			array[ConstantProvider.ohc(41)] = StringTable.GetString(293532);
			array[ConstantProvider.ohc(52)] = StringTable.GetString(293518);
			array[ConstantProvider.ohc(14)] = StringTable.GetString(293497);
			array[ConstantProvider.ohc(117)] = StringTable.GetString(293477);
			array[ConstantProvider.ohc(40)] = StringTable.GetString(293468);
			array[ConstantProvider.ohc(94)] = StringTable.GetString(292139);
			array[ConstantProvider.ohc(51)] = StringTable.GetString(363503);
			array[ConstantProvider.ohc(20)] = StringTable.GetString(363469);
			array[ConstantProvider.ohc(30)] = StringTable.GetString(363449);
			array[ConstantProvider.ohc(95)] = StringJoiner.ConcatThree(StringTable.GetString(363429), argument, StringTable.GetString(363424));
			array[ConstantProvider.ohc(54)] = StringJoiner.ConcatThree(StringTable.GetString(363429), argument, StringTable.GetString(363399));
			array[ConstantProvider.ohc(97)] = StringJoiner.ConcatThree(StringTable.GetString(363287), argument, StringTable.GetString(363162));
			array[ConstantProvider.ohc(31)] = StringTable.GetString(363007);
			array[ConstantProvider.ohc(96)] = StringTable.GetString(363993);
			// Grouped-row label for this layout; the key at this index is 378655.
			array[ConstantProvider.ohc(53)] = StringAppender.ovq(text, StringTable.GetString(361403));
			array[ConstantProvider.ohc(34)] = StringTable.GetString(361394);
			array[ConstantProvider.ohc(111)] = StringTable.GetString(361365);
			array[ConstantProvider.ohc(121)] = StringTable.GetString(366760);
			array[ConstantProvider.ohc(32)] = StringTable.GetString(366709);
			array[ConstantProvider.ohc(122)] = StringTable.GetString(368470);
			array[ConstantProvider.ohc(123)] = StringTable.GetString(368444);
			array[ConstantProvider.ohc(112)] = StringTable.GetString(368435);
			// The empty entries toward the end line up with the grouped row and the label-only
			// row, and with rows whose unit cell is left blank.
			array2 = new string[ConstantProvider.ohc(55)];
			array2[ConstantProvider.ohc(1)] = "";
			array2[ConstantProvider.ohc(3)] = StringTable.GetString(386269);
			array2[ConstantProvider.ohc(2)] = StringTable.GetString(386269);
			array2[ConstantProvider.ohc(12)] = StringTable.GetString(386269);
			array2[ConstantProvider.ohc(13)] = StringTable.GetString(386262);
			array2[ConstantProvider.ohc(17)] = "";
			array2[ConstantProvider.ohc(18)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(19)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(15)] = StringTable.GetString(386237);
			array2[ConstantProvider.ohc(16)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(4)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(35)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(22)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(21)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(41)] = StringTable.GetString(386214);
			array2[ConstantProvider.ohc(52)] = "";
			array2[ConstantProvider.ohc(14)] = StringTable.GetString(393175);
			array2[ConstantProvider.ohc(117)] = "";
			array2[ConstantProvider.ohc(40)] = StringTable.GetString(393175);
			array2[ConstantProvider.ohc(94)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(51)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(20)] = StringTable.GetString(386262);
			array2[ConstantProvider.ohc(30)] = StringTable.GetString(386262);
			array2[ConstantProvider.ohc(95)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(54)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(97)] = "";
			array2[ConstantProvider.ohc(31)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(96)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(53)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(34)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(111)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(121)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(32)] = "";
			array2[ConstantProvider.ohc(122)] = "";
			array2[ConstantProvider.ohc(123)] = "";
			array2[ConstantProvider.ohc(112)] = "";
			// Key order differs from the header layouts. Indices ohc(35) and ohc(22) carry 430048
			// and 426757, keys that no other layout uses.
			keys = new string[ConstantProvider.ohc(55)];
			keys[ConstantProvider.ohc(1)] = "";
			keys[ConstantProvider.ohc(3)] = StringTable.GetString(369313);
			keys[ConstantProvider.ohc(2)] = StringTable.GetString(369214);
			keys[ConstantProvider.ohc(12)] = StringTable.GetString(369206);
			keys[ConstantProvider.ohc(13)] = StringTable.GetString(369198);
			keys[ConstantProvider.ohc(17)] = "";
			keys[ConstantProvider.ohc(18)] = StringTable.GetString(369031);
			keys[ConstantProvider.ohc(19)] = StringTable.GetString(369007);
			keys[ConstantProvider.ohc(15)] = StringTable.GetString(375725);
			keys[ConstantProvider.ohc(16)] = StringTable.GetString(290479);
			keys[ConstantProvider.ohc(4)] = StringTable.GetString(375891);
			keys[ConstantProvider.ohc(35)] = StringTable.GetString(430048);
			keys[ConstantProvider.ohc(22)] = StringTable.GetString(426757);
			keys[ConstantProvider.ohc(21)] = StringTable.GetString(375873);
			keys[ConstantProvider.ohc(41)] = StringTable.GetString(375853);
			keys[ConstantProvider.ohc(52)] = StringTable.GetString(375824);
			keys[ConstantProvider.ohc(14)] = StringTable.GetString(372946);
			keys[ConstantProvider.ohc(117)] = StringTable.GetString(372935);
			keys[ConstantProvider.ohc(40)] = StringTable.GetString(372927);
			keys[ConstantProvider.ohc(94)] = StringTable.GetString(377562);
			keys[ConstantProvider.ohc(51)] = StringTable.GetString(377524);
			keys[ConstantProvider.ohc(20)] = StringTable.GetString(377499);
			keys[ConstantProvider.ohc(30)] = StringTable.GetString(377465);
			keys[ConstantProvider.ohc(95)] = StringTable.GetString(377450);
			keys[ConstantProvider.ohc(54)] = StringTable.GetString(377440);
			keys[ConstantProvider.ohc(97)] = StringTable.GetString(377428);
			keys[ConstantProvider.ohc(31)] = StringTable.GetString(377410);
			keys[ConstantProvider.ohc(96)] = StringTable.GetString(378842);
			keys[ConstantProvider.ohc(53)] = StringTable.GetString(378655);
			// An empty key here gives a label-only row in this layout.
			keys[ConstantProvider.ohc(34)] = "";
			keys[ConstantProvider.ohc(111)] = StringTable.GetString(383563);
			keys[ConstantProvider.ohc(121)] = StringTable.GetString(386311);
			keys[ConstantProvider.ohc(32)] = StringTable.GetString(386300);
			keys[ConstantProvider.ohc(122)] = StringTable.GetString(386297);
			keys[ConstantProvider.ohc(123)] = StringTable.GetString(386287);
			keys[ConstantProvider.ohc(112)] = StringTable.GetString(386279);
			// Formats follow the reordered keys, so each row keeps the format paired with its key
			// in the other layouts.
			array3 = new string[ConstantProvider.ohc(55)];
			array3[ConstantProvider.ohc(1)] = "";
			array3[ConstantProvider.ohc(3)] = "";
			array3[ConstantProvider.ohc(2)] = "";
			array3[ConstantProvider.ohc(12)] = "";
			array3[ConstantProvider.ohc(13)] = "";
			array3[ConstantProvider.ohc(17)] = "";
			array3[ConstantProvider.ohc(18)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(19)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(15)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(16)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(4)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(35)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(22)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(21)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(41)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(52)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(14)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(117)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(40)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(94)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(51)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(20)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(30)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(95)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(54)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(97)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(31)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(96)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(53)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(34)] = "";
			array3[ConstantProvider.ohc(111)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(121)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(32)] = "";
			array3[ConstantProvider.ohc(122)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(123)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(112)] = StringTable.GetString(371839);
		}
		else
		{
			// Without a header and without a ReportMode match, the arrays are sized by ohc(124).
			// Like the other non-matching layout, it has no 378655 or 378842 key, and its row
			// keyed 332428 sits at ohc(34).
			array = new string[ConstantProvider.ohc(124)];
			array[ConstantProvider.ohc(1)] = StringTable.GetString(284373);
			array[ConstantProvider.ohc(3)] = StringTable.GetString(284348);
			array[ConstantProvider.ohc(2)] = StringTable.GetString(284340);
			array[ConstantProvider.ohc(12)] = StringTable.GetString(284322);
			array[ConstantProvider.ohc(13)] = StringTable.GetString(284278);
			array[ConstantProvider.ohc(17)] = StringTable.GetString(284138);
			array[ConstantProvider.ohc(18)] = StringTable.GetString(290723);
			array[ConstantProvider.ohc(19)] = StringTable.GetString(290684);
			array[ConstantProvider.ohc(15)] = StringTable.GetString(290642);
			array[ConstantProvider.ohc(16)] = StringTable.GetString(290479);
			// From here the labels move to different indices than in the header layouts. The keys
			// below move with them, so label and key stay paired.
			array[ConstantProvider.ohc(4)] = StringTable.GetString(293576);
			array[ConstantProvider.ohc(35)] = StringTable.GetString(293562);
			array[ConstantProvider.ohc(22)] = StringTable.GetString(293518);
			array[ConstantProvider.ohc(21)] = StringTable.GetString(293497);
			array[ConstantProvider.ohc(41)] = StringTable.GetString(293532);
			array[ConstantProvider.ohc(52)] = StringTable.GetString(293477);
			array[ConstantProvider.ohc(14)] = StringTable.GetString(293468);
			array[ConstantProvider.ohc(117)] = StringTable.GetString(292139);
			array[ConstantProvider.ohc(40)] = StringTable.GetString(363503);
			array[ConstantProvider.ohc(94)] = StringTable.GetString(363469);
			array[ConstantProvider.ohc(51)] = StringTable.GetString(363449);
			array[ConstantProvider.ohc(20)] = StringTable.GetString(330002);
			array[ConstantProvider.ohc(30)] = StringTable.GetString(329974);
			array[ConstantProvider.ohc(95)] = StringTable.GetString(329942);
			array[ConstantProvider.ohc(54)] = StringTable.GetString(363007);
			array[ConstantProvider.ohc(97)] = StringTable.GetString(329841);
			array[ConstantProvider.ohc(31)] = StringTable.GetString(329796);
			array[ConstantProvider.ohc(96)] = StringTable.GetString(329763);
			array[ConstantProvider.ohc(53)] = StringTable.GetString(329734);
			array[ConstantProvider.ohc(34)] = StringTable.GetString(331760);
			array[ConstantProvider.ohc(111)] = StringTable.GetString(361394);
			array[ConstantProvider.ohc(121)] = StringTable.GetString(361365);
			array[ConstantProvider.ohc(32)] = StringTable.GetString(366760);
			array[ConstantProvider.ohc(122)] = StringTable.GetString(366709);
			array[ConstantProvider.ohc(123)] = StringTable.GetString(368470);
			array[ConstantProvider.ohc(112)] = StringTable.GetString(368444);
			array[ConstantProvider.ohc(55)] = StringTable.GetString(368435);
			// Unit texts follow the reordered rows. The row keyed 332428 gets 331660, as it does
			// in the header layout without a ReportMode match.
			array2 = new string[ConstantProvider.ohc(124)];
			array2[ConstantProvider.ohc(1)] = "";
			array2[ConstantProvider.ohc(3)] = StringTable.GetString(386269);
			array2[ConstantProvider.ohc(2)] = StringTable.GetString(386269);
			array2[ConstantProvider.ohc(12)] = StringTable.GetString(386269);
			array2[ConstantProvider.ohc(13)] = StringTable.GetString(386262);
			array2[ConstantProvider.ohc(17)] = "";
			array2[ConstantProvider.ohc(18)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(19)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(15)] = StringTable.GetString(386237);
			array2[ConstantProvider.ohc(16)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(4)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(35)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(22)] = "";
			array2[ConstantProvider.ohc(21)] = StringTable.GetString(393175);
			array2[ConstantProvider.ohc(41)] = StringTable.GetString(386214);
			array2[ConstantProvider.ohc(52)] = "";
			array2[ConstantProvider.ohc(14)] = StringTable.GetString(393175);
			array2[ConstantProvider.ohc(117)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(40)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(94)] = StringTable.GetString(386262);
			array2[ConstantProvider.ohc(51)] = StringTable.GetString(386262);
			array2[ConstantProvider.ohc(20)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(30)] = StringTable.GetString(386250);
			array2[ConstantProvider.ohc(95)] = "";
			array2[ConstantProvider.ohc(54)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(97)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(31)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(96)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(53)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(34)] = StringTable.GetString(331660);
			array2[ConstantProvider.ohc(111)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(121)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(32)] = StringTable.GetString(386221);
			array2[ConstantProvider.ohc(122)] = "";
			array2[ConstantProvider.ohc(123)] = "";
			array2[ConstantProvider.ohc(112)] = "";
			array2[ConstantProvider.ohc(55)] = "";
			// Keys at ohc(97) and ohc(111) are empty, so those two rows draw as label-only rows.
			keys = new string[ConstantProvider.ohc(124)];
			keys[ConstantProvider.ohc(1)] = "";
			keys[ConstantProvider.ohc(3)] = StringTable.GetString(369313);
			keys[ConstantProvider.ohc(2)] = StringTable.GetString(369214);
			keys[ConstantProvider.ohc(12)] = StringTable.GetString(369206);
			keys[ConstantProvider.ohc(13)] = StringTable.GetString(369198);
			keys[ConstantProvider.ohc(17)] = "";
			keys[ConstantProvider.ohc(18)] = StringTable.GetString(369031);
			keys[ConstantProvider.ohc(19)] = StringTable.GetString(369007);
			keys[ConstantProvider.ohc(15)] = StringTable.GetString(375725);
			keys[ConstantProvider.ohc(16)] = StringTable.GetString(290479);
			keys[ConstantProvider.ohc(4)] = StringTable.GetString(375891);
			keys[ConstantProvider.ohc(35)] = StringTable.GetString(375873);
			keys[ConstantProvider.ohc(22)] = StringTable.GetString(375824);
			keys[ConstantProvider.ohc(21)] = StringTable.GetString(372946);
			keys[ConstantProvider.ohc(41)] = StringTable.GetString(375853);
			keys[ConstantProvider.ohc(52)] = StringTable.GetString(372935);
			keys[ConstantProvider.ohc(14)] = StringTable.GetString(372927);
			keys[ConstantProvider.ohc(117)] = StringTable.GetString(377562);
			keys[ConstantProvider.ohc(40)] = StringTable.GetString(377524);
			keys[ConstantProvider.ohc(94)] = StringTable.GetString(377499);
			keys[ConstantProvider.ohc(51)] = StringTable.GetString(377465);
			keys[ConstantProvider.ohc(20)] = StringTable.GetString(377450);
			keys[ConstantProvider.ohc(30)] = StringTable.GetString(377440);
			keys[ConstantProvider.ohc(95)] = StringTable.GetString(377428);
			keys[ConstantProvider.ohc(54)] = StringTable.GetString(377410);
			keys[ConstantProvider.ohc(97)] = "";
			keys[ConstantProvider.ohc(31)] = StringTable.GetString(327983);
			keys[ConstantProvider.ohc(96)] = StringTable.GetString(332506);
			keys[ConstantProvider.ohc(53)] = StringTable.GetString(332467);
			keys[ConstantProvider.ohc(34)] = StringTable.GetString(332428);
			keys[ConstantProvider.ohc(111)] = "";
			keys[ConstantProvider.ohc(121)] = StringTable.GetString(383563);
			keys[ConstantProvider.ohc(32)] = StringTable.GetString(386311);
			keys[ConstantProvider.ohc(122)] = StringTable.GetString(386300);
			keys[ConstantProvider.ohc(123)] = StringTable.GetString(386297);
			keys[ConstantProvider.ohc(112)] = StringTable.GetString(386287);
			keys[ConstantProvider.ohc(55)] = StringTable.GetString(386279);
			// Formats follow the reordered keys. The empty entries match the empty keys and the
			// rows keyed 383563 and 386311.
			array3 = new string[ConstantProvider.ohc(124)];
			array3[ConstantProvider.ohc(1)] = "";
			array3[ConstantProvider.ohc(3)] = "";
			array3[ConstantProvider.ohc(2)] = "";
			array3[ConstantProvider.ohc(12)] = "";
			array3[ConstantProvider.ohc(13)] = "";
			array3[ConstantProvider.ohc(17)] = "";
			array3[ConstantProvider.ohc(18)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(19)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(15)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(16)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(4)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(35)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(22)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(21)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(41)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(52)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(14)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(117)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(40)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(94)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(51)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(20)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(30)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(95)] = StringTable.GetString(371802);
			array3[ConstantProvider.ohc(54)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(97)] = "";
			array3[ConstantProvider.ohc(31)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(96)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(53)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(34)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(111)] = "";
			array3[ConstantProvider.ohc(121)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(32)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(122)] = "";
			array3[ConstantProvider.ohc(123)] = StringTable.GetString(368416);
			array3[ConstantProvider.ohc(112)] = StringTable.GetString(371839);
			array3[ConstantProvider.ohc(55)] = StringTable.GetString(371839);
		}
		// The sample string 368470 is measured with TextFont, and both num2 and ColumnWidth are
		// read from the resulting size. Cell sizes therefore follow the font, not fixed units.
		this.CurrentText = StringTable.GetString(368470);
		sizeF = writer.ebf(this.CurrentText, this.TextFont);
		// num2 serves as the label cell width, since the cursor advances by it after each label.
		// ColumnWidth serves as the row height, since LineY advances by it after each row.
		num2 = SizeReader.sje(ref sizeF);
		this.ColumnWidth = SizeHelper.qmh(ref sizeF);
		// The value column width is derived from the label width, so a different font or sample
		// string rescales every column together.
		num3 = num2 / ConstantProvider.ohe(163);
		// After this, num is the x where the first value column begins: the left margin, plus the
		// label cell (num2), plus the narrow unit cell (num3 / ohe(157)). The title printer
		// receives this x along with both widths.
		num = num + num2 + num3 / ConstantProvider.ohe(157);
		// The title depends on a config value read for CurrentKey. When it equals 448565, 448533
		// replaces the default 437824.
		string title = StringTable.GetString(437824);
		if (StringEquality.pmg(ConfigReader.qhb(this.Options.dsk, this.CurrentKey), StringTable.GetString(448565)))
		{
			title = StringTable.GetString(448533);
		}
		// gqb draws the title block from the current state and returns the y where the first row
		// goes. Every row below is positioned relative to this LineY.
		this.LineY = this.Options.TitlePrinter.gqb(b, this.TextFont, this.HeadingFont, this.TextBrush, this.BorderPen, this.CurrentRow, this.PrintedRows, this.LineY, this.RowEnd, num3, num2, num, title);
		// This loop draws nothing; it only counts how many value columns fit on the page. It
		// steps, breaks and jumps exactly as the row loops below do, so num5 ends with the same
		// column count each row will draw.
		this.RowStart = ConstantProvider.ohc(1);
		int num5 = ConstantProvider.ohc(1);
		// checked makes an integer overflow in the step throw OverflowException instead of
		// wrapping around.
		for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(this.PrintedRows); i = checked(i + ConstantProvider.ohc(3)))
		{
			num += num3;
			this.RowStart = checked(this.RowStart + ConstantProvider.ohc(3));
			num5 = checked(num5 + ConstantProvider.ohc(3));
			// Stops once the count goes past ColumnsPerPage. At most ColumnsPerPage columns are used per page.
			if (num5 > this.Options.ColumnsPerPage)
			{
				break;
			}
			// When RowEnd is above ohc(1) and the column at index ohc(2) has just been counted, i
			// is set to RowEnd - ohc(3). The loop's step of ohc(3) then lands exactly on RowEnd,
			// so the columns between are skipped on this page, and RowStart is moved to RowEnd to
			// match.
			if (this.RowEnd > ConstantProvider.ohc(1) && i == ConstantProvider.ohc(2))
			{
				i = checked(this.RowEnd - ConstantProvider.ohc(3));
				this.RowStart = this.RowEnd;
			}
		}
		// num4 = num3 × num5 + num3 / ohe(157), the width of the unit cell plus num5 value cells.
		// Rows at index ohc(121) or above draw one border of this width from the unit cell's left
		// edge.
		num4 = num3 * num5 + num3 / ConstantProvider.ohe(157);
		// The flag dictionary has one entry per column name taken from PrintedRows. The row keyed
		// 369031 rewrites each column's flag, and later rows read it through qph when deciding
		// whether to blank a value.
		Dictionary<string, bool> dictionary = BoolMapFactory.qfv();
		for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(this.PrintedRows); j = checked(j + ConstantProvider.ohc(3)))
		{
			// Each column is seeded with ohc(1) != 0, the same value the 369031 row stores for an
			// empty or 450094 value. A column is treated that way until that row says otherwise.
			SelfInstanceHolder112.qvh(dictionary, ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, j)), ConstantProvider.ohc(1) != 0);
		}
		// Row loop. Every row starts at the left margin and ends with LineY one row height lower.
		// The grouped row also inserts its own sub-rows before that final step.
		for (int k = ConstantProvider.ohc(17); k < array.Length; k = checked(k + ConstantProvider.ohc(3)))
		{
			num = MarginMath.sur(margins);
			this.CurrentText = array[k];
			// Label-only rows and the grouped row get a filled label cell from TextBrush. The fill
			// comes before the border and text so it does not cover them; keyed rows get only the
			// border.
			if (StringEquality.pmg(keys[k], "") || StringEquality.pmg(keys[k], StringTable.GetString(378655)))
			{
				writer.ebc(this.TextBrush, num, this.LineY, num2, this.ColumnWidth);
			}
			writer.ebd(this.BorderPen, num, this.LineY, num2, this.ColumnWidth);
			// The label is drawn at the cell's left edge and the row's y with stringFormat3. The
			// cursor then moves past the label cell so the next cell starts right after it.
			writer.ebe(this.CurrentText, this.TextFont, BrushProvider.qmb(), num, this.LineY, stringFormat3);
			num += num2;
			// Under 378655, CurrentRow holds a Dictionary from group name to a Dictionary of
			// column name to float, unlike the Hashtable stored under other keys. The cast throws
			// InvalidCastException if a different type is stored there.
			if (StringEquality.pmg(keys[k], StringTable.GetString(378655)))
			{
				Dictionary<string, Dictionary<string, float>> groups = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(this.CurrentRow, keys[k]);
				// Sub-rows are drawn only when the group count exceeds ohc(1). Otherwise the row
				// shows just its label, and LineY moves on as for any other row.
				if (SelfInstanceHolder165.qzj(groups) > ConstantProvider.ohc(1))
				{
					// Trace with two groups and row height h: the label sits at y, and this step
					// moves to y+h. The groups draw at y+h and y+2h, each stepping down after
					// itself to reach y+3h. The subtraction after the loop returns to y+2h, and
					// the row loop's own step puts the next row at y+3h, directly below the last
					// group.
					this.LineY += this.ColumnWidth;
					// The key enumerator is a struct, so it is passed by ref to qzz and qzx. Both
					// helpers then act on this one enumerator rather than on copies, and the
					// finally block disposes it even if a draw call throws.
					Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator = groups.Keys.GetEnumerator();
					try
					{
						while (SelfInstanceHolder173.qzz(ref enumerator))
						{
							string current = SelfInstanceHolder172.qzx(ref enumerator);
							// Each group sub-row restarts at the left margin.
							num = MarginMath.sur(margins);
							this.CurrentText = current;
							// The group label cell spans num2 + num3 / ohe(157), covering both the
							// label and unit columns. Group rows therefore have no separate unit
							// cell, and their values line up under the same columns as keyed rows.
							writer.ebd(this.BorderPen, num, this.LineY, num2 + num3 / ConstantProvider.ohe(157), this.ColumnWidth);
							writer.ebe(current, this.TextFont, BrushProvider.qmb(), num, this.LineY, stringFormat3);
							// A second string, the culture label for the group wrapped in 450155
							// and 450130, is drawn on the same line, offset num3 / ohe(3) from the
							// cell's left edge.
							writer.ebe(StringJoiner.ConcatThree(StringTable.GetString(450155), CultureTags.GetLabel(current, this.Options), StringTable.GetString(450130)), this.TextFont, BrushProvider.qmb(), num + num3 / ConstantProvider.ohe(3), this.LineY, stringFormat3);
							num += num2;
							num += num3 / ConstantProvider.ohe(157);
							// Indexing by the current key cannot miss, because the key comes from
							// this dictionary's own key collection.
							Dictionary<string, float> dictionary2 = groups[current];
							// The column counters restart for each group, so every sub-row walks
							// the same columns the counting loop measured.
							this.RowStart = ConstantProvider.ohc(1);
							num5 = ConstantProvider.ohc(1);
							for (int col = ConstantProvider.ohc(1); col < ListCounter.qdr(this.PrintedRows); col = checked(col + ConstantProvider.ohc(3)))
							{
								this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col));
								writer.ebd(this.BorderPen, num, this.LineY, num3, this.ColumnWidth);
								// A column missing from the group's dictionary keeps a bordered
								// but empty cell. A present value is formatted with 368416, one of
								// the format strings also used in array3.
								if (ContainsCheck.qhr(dictionary2, this.CurrentText))
								{
									float num9 = DictionaryGetter.qdn(dictionary2, this.CurrentText);
									this.CurrentText = FloatFormatter.qen(ref num9, StringTable.GetString(368416));
									// A formatted result equal to any of these four strings is
									// shown blank. The list omits 449862, which the keyed-row
									// check further down also blanks.
									if (StringEquality.pmg(this.CurrentText, StringTable.GetString(450128)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(450101)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(450094)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(450074)))
									{
										this.CurrentText = "";
									}
									// The value is anchored at num + num3, the cell's far edge,
									// with stringFormat2, while its border starts at num.
									writer.ebe(this.CurrentText, this.TextFont, BrushProvider.qmb(), num + num3, this.LineY, stringFormat2);
								}
								num += num3;
								this.RowStart = checked(this.RowStart + ConstantProvider.ohc(3));
								num5 = checked(num5 + ConstantProvider.ohc(3));
								if (num5 > this.Options.ColumnsPerPage)
								{
									break;
								}
								// Same jump to RowEnd as in the counting loop, applied to this
								// sub-row's own column index.
								if (this.RowEnd > ConstantProvider.ohc(1) && col == ConstantProvider.ohc(2))
								{
									col = checked(this.RowEnd - ConstantProvider.ohc(3));
									this.RowStart = this.RowEnd;
								}
							}
							// Each group moves LineY down one row height.
							this.LineY += this.ColumnWidth;
						}
					}
					finally
					{
						enumerator.Dispose();
					}
					// This cancels the last group's step, because the row loop adds one row height
					// after every row.
					this.LineY -= this.ColumnWidth;
				}
			}
			else if (StringComparer2.pho(keys[k], ""))
			{
				// For a keyed row, the unit text from array2 goes in the narrow cell next to the
				// label.
				this.CurrentText = array2[k];
				// Rows below index ohc(121) get a border as wide as the unit cell. Rows at or
				// beyond it get a single num4-wide border covering the unit cell and every value
				// cell counted for this page.
				if (k < ConstantProvider.ohc(121))
				{
					writer.ebd(this.BorderPen, num, this.LineY, num3 / ConstantProvider.ohe(157), this.ColumnWidth);
				}
				else
				{
					writer.ebd(this.BorderPen, num, this.LineY, num4, this.ColumnWidth);
				}
				// Unit text is anchored at the unit cell's far edge, the same way value text is
				// anchored in its cells. The cursor then moves to the first value column.
				writer.ebe(this.CurrentText, this.TextFont, BrushProvider.qmb(), num + num3 / ConstantProvider.ohe(157), this.LineY, stringFormat2);
				num += num3 / ConstantProvider.ohe(157);
				this.CurrentText = keys[k];
				// The entry under this key is cast to a Hashtable of column name to value. The
				// cast throws InvalidCastException if CurrentRow holds another type for the key.
				hashtable = (Hashtable)HashtableReader.ppc(this.CurrentRow, this.CurrentText);
				// The column counters restart per row so every keyed row covers the columns
				// counted for num4.
				this.RowStart = ConstantProvider.ohc(1);
				num5 = ConstantProvider.ohc(1);
				for (int col = ConstantProvider.ohc(1); col < ListCounter.qdr(this.PrintedRows); col = checked(col + ConstantProvider.ohc(3)))
				{
					// The column name from PrintedRows serves both as the lookup key into this
					// row's Hashtable and as the key into the flag dictionary.
					this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col));
					// A present value passes through the rules below in this order: flag update,
					// flag-based blanking, fixed blank rows, numeric reformat, sentinel blanking,
					// then two column-specific rules. An absent value becomes blank.
					if (KeyChecker.ppa(hashtable, this.CurrentText))
					{
						this.CurrentText = ObjectToString.ovo(HashtableReader.ppc(hashtable, this.CurrentText));
						// Only the row keyed 369031 writes flags. A value that is empty after
						// trimming or equals 450094 stores one flag value for the column, and
						// anything else stores the other. Rows visited before this one see the
						// seeded value.
						if (StringEquality.pmg(ObjectToString.ovo(keys[k]), StringTable.GetString(369031)))
						{
							if (StringEquality.pmg(StringTrimmer.pmy(this.CurrentText), "") || StringEquality.pmg(this.CurrentText, StringTable.GetString(450094)))
							{
								SelfInstanceHolder039.qpr(dictionary, ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col)), ConstantProvider.ohc(1) != 0);
							}
							else
							{
								SelfInstanceHolder039.qpr(dictionary, ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col)), ConstantProvider.ohc(3) != 0);
							}
						}
						// This rule is skipped for the row at the loop's starting index ohc(17).
						if (k > ConstantProvider.ohc(17))
						{
							// For an unflagged column, when LayoutType matches, rows after the first
							// drawn row and before the row keyed 383563 are blanked. If no key
							// equals 383563, IndexOf returns -1 and this blanking never applies.
							if (!SelfInstanceHolder034.qph(dictionary, ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col))) && this.Options.LayoutType == ConstantProvider.ohc(2) && k < Array.IndexOf<string>(keys, StringTable.GetString(383563)))
							{
								this.CurrentText = "";
							}
						}
						if (this.Options.LayoutType == ConstantProvider.ohc(2))
						{
							// When LayoutType matches, these two rows are always blank, whatever the
							// value.
							if (StringEquality.pmg(ObjectToString.ovo(keys[k]), StringTable.GetString(372935)) || StringEquality.pmg(ObjectToString.ovo(keys[k]), StringTable.GetString(372927)))
							{
								this.CurrentText = "";
							}
						}
						// This runs after the blanking rules above and before the sentinel check
						// below, so a formatted result can still be blanked there.
						if (StringComparer2.pho(array3[k], ""))
						{
							this.CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.CurrentText), array3[k]);
						}
						// Any of these five sentinel strings becomes blank, except in the rows
						// keyed 383563 or 386311, which keep it.
						if (StringEquality.pmg(this.CurrentText, StringTable.GetString(450128)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(450101)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(450094)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(450074)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(449862)))
						{
							if (StringComparer2.pho(keys[k], StringTable.GetString(383563)) && StringComparer2.pho(keys[k], StringTable.GetString(386311)))
							{
								this.CurrentText = "";
							}
						}
						// In the row keyed 378842, only the column named 449831 keeps its value
						// and every other column is blanked. This key exists only in the two
						// ReportMode-matching layouts.
						if (StringEquality.pmg(ObjectToString.ovo(keys[k]), StringTable.GetString(378842)))
						{
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col)), StringTable.GetString(449831)))
							{
								this.CurrentText = "";
							}
						}
						// For the row whose opf-converted key is 332428, the columns named 449791,
						// 449831 and 449629 are blanked and all other columns keep their value.
						if (StringEquality.pmg(InputValidator.opf(keys[k]), StringTable.GetString(332428)))
						{
							if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col)), StringTable.GetString(449791)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col)), StringTable.GetString(449831)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.PrintedRows, col)), StringTable.GetString(449629)))
							{
								this.CurrentText = "";
							}
						}
					}
					else
					{
						// A column with no entry in this row's Hashtable gets an empty cell.
						this.CurrentText = "";
					}
					// Per-cell borders are drawn only for rows below index ohc(32). Rows at or
					// above it get no border around their individual value cells.
					if (k < ConstantProvider.ohc(32))
					{
						writer.ebd(this.BorderPen, num, this.LineY, num3, this.ColumnWidth);
					}
					// The text is drawn even when empty, and the cursor advances one value column
					// either way, so columns stay aligned across rows.
					writer.ebe(this.CurrentText, this.TextFont, BrushProvider.qmb(), num + num3, this.LineY, stringFormat2);
					num += num3;
					this.RowStart = checked(this.RowStart + ConstantProvider.ohc(3));
					num5 = checked(num5 + ConstantProvider.ohc(3));
					if (num5 > this.Options.ColumnsPerPage)
					{
						break;
					}
					// Same jump to RowEnd as in the counting loop, so keyed rows skip the same
					// columns as the title and the group sub-rows.
					if (this.RowEnd > ConstantProvider.ohc(1) && col == ConstantProvider.ohc(2))
					{
						col = checked(this.RowEnd - ConstantProvider.ohc(3));
						this.RowStart = this.RowEnd;
					}
				}
			}
			// One row height down after each row. For the grouped row, this completes the
			// positioning traced at its sub-row loop.
			this.LineY += this.ColumnWidth;
		}
		// Backups are queued only when UseStoredPages is off and CollectExportRows is on.
		if (!this.Options.UseStoredPages && this.Options.CollectExportRows)
		{
			// Runs only after every row has been drawn, so all per-row state on this object
			// reflects the finished page when the queue call starts.
			this.QueueBackupFiles(ConstantProvider.ohc(1) != 0);
			// A second call is made only when GroupPresets has an entry for CurrentKey whose count
			// equals ohc(3). LastGroupKey is set from the RowLabels entry at index ohc(1) before
			// that call, so the call sees the new value.
			if (KeyChecker.ppa(this.Options.GroupPresets, this.CurrentKey))
			{
				hashtable = (Hashtable)HashtableReader.ppc(this.Options.GroupPresets, this.CurrentKey);
				if (CollectionCounter.qhv(hashtable) == ConstantProvider.ohc(3))
				{
					this.LastGroupKey = ObjectToString.ovo(ListAccess.qdb(this.RowLabels, ConstantProvider.ohc(1)));
					this.QueueBackupFiles(ConstantProvider.ohc(3) != 0);
				}
			}
			// Folder queuing depends only on ColumnCount equal to ohc(3). It does not depend on
			// the GroupPresets check above, though it still requires the option check around both.
			if (this.ColumnCount == ConstantProvider.ohc(3))
			{
				this.QueueBackupFolders();
			}
		}
	}
}
