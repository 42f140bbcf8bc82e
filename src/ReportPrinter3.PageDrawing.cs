/*
 * Draws one printed page of a column-based report in which each row has a label cell, a unit cell
 * and one value cell per entry in PendingLines, with values looked up in CellValues by row key and
 * column name. PrintPage picks four parallel arrays (labels, units, keys, formats) from ShowTotals
 * and the report mode, and may splice two extra rows into all four. It sizes cells from one
 * measured caption, lets Layout.TitlePrinter draw the header, and then draws the rows from index 5
 * down the page. Vertical position lives in the YPosition and RowHeight fields: YPosition goes
 * into the header printer and is replaced by its return value, so rows start below the header.
 * Column paging rests on LastIndex and Layout.ColumnsPerPage, and every column loop repeats the
 * same skip and stop rules so that widths and drawn cells agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class ReportPrinter3
{
	/// <summary>
	/// Handles one print-page event; b supplies both the graphics surface and the page bounds from
	/// which the margins are read.
	/// </summary>
	private void PrintPage(PrintPageEventArgs b)
	{
		// The shared writer must point at this event's graphics before any measuring or drawing,
		// because every MeasureString, DrawRectangle and DrawString below goes through it.
		PrintContext.Writer.Graphics = SelfInstanceHolder507.GetGraphics(b);
		GraphicsWriter writer = PrintContext.Writer;
		// The left margin taken from these margins is the starting x of every row, and it is reset
		// at the top of each row and each group line.
		Margins margins = MarginReader.Read(PageBoundsProvider.Get(b));
		float xPos = MarginMath.GetLeft(margins);
		// These widths hold placeholder values until the caption is measured further down;
		// labelWidth, columnWidth and totalWidth only mean anything after that point.
		float labelWidth = ConstantProvider.GetFloat(0);
		float columnWidth = ConstantProvider.GetFloat(0);
		float totalWidth = ConstantProvider.GetFloat(0);
		SizeF textSize = default(SizeF);
		// The formats differ only in horizontal alignment. Captions use Near, while units and
		// values use Far with x set to the right edge of their cell, so the text ends flush
		// against the cell border.
		StringFormat centerFormat = StringFormatFactory.Create();
		StringFormat rightFormat = StringFormatFactory.Create();
		StringFormat leftFormat = StringFormatFactory.Create();
		AlignmentSetter.Set(centerFormat, StringAlignment.Center);
		AlignmentSetter.Set(rightFormat, StringAlignment.Far);
		AlignmentSetter.Set(leftFormat, StringAlignment.Near);
		// These four arrays are filled below as parallel tables indexed by row: caption, unit
		// text, lookup key into CellValues, and numeric format string, where an empty format means
		// the text is printed as stored.
		Hashtable rowValues = null;
		string[] labels = null;
		string[] units = null;
		string[] keys = null;
		string[] formats = null;
		// unitText is the segment length with a suffix appended; only the standard-mode label
		// tables splice it into three captions, and those branches clear it first when
		// UseAlternate is set.
		string unitText = SelfInstanceHolder082.Read(ref Layout.SegmentLength);
		unitText = StringAppender.Append(unitText, StringTable.GetString(165066));
		// rateLabel has a default, is replaced when UseAlternate is set, and is replaced again
		// when AlternateRate is set, so AlternateRate wins when both flags are on. Only the
		// standard-mode tables use it, as the prefix of one caption.
		string rateLabel = StringTable.GetString(165046);
		if (Layout.UseAlternate)
		{
			rateLabel = StringTable.GetString(165033);
		}
		if (Layout.AlternateRate)
		{
			rateLabel = StringTable.GetString(173205);
		}
		// standardMode compares ReportMode with a fixed text, and together with ShowTotals it
		// picks one of four table sets: 42 rows for totals in standard mode, 45 for totals
		// otherwise, and 38 rows for each mode without totals.
		bool standardMode = StringEquality.AreEqual(Layout.ReportMode, StringTable.GetString(178673));
		if (ShowTotals)
		{
			if (standardMode)
			{
				// With UseAlternate on, the three captions built from unitText keep only their
				// fixed parts.
				if (Layout.UseAlternate)
				{
					unitText = "";
				}
				// Each of the four arrays in this branch has 42 entries. Index i in one array
				// belongs to the same row as index i in the others, so adding or removing a row
				// means editing all four at the same position.
				labels = new string[]
				{
					StringTable.GetString(178670),
					StringTable.GetString(180008),
					StringTable.GetString(180000),
					StringTable.GetString(179991),
					StringTable.GetString(179983),
					StringTable.GetString(179975),
					StringTable.GetString(176931),
					StringTable.GetString(176781),
					StringTable.GetString(177438),
					StringTable.GetString(177395),
					StringTable.GetString(177351),
					StringTable.GetString(177317),
					StringTable.GetString(177304),
					StringTable.GetString(177298),
					StringTable.GetString(177281),
					StringTable.GetString(187723),
					StringTable.GetString(187680),
					StringTable.GetString(187631),
					StringTable.GetString(187622),
					StringTable.GetString(187609),
					StringTable.GetString(187588),
					StringTable.GetString(187569),
					StringTable.GetString(187544),
					StringJoiner.ConcatThree(StringTable.GetString(187522), unitText, StringTable.GetString(196508)),
					StringJoiner.ConcatThree(StringTable.GetString(187522), unitText, StringTable.GetString(196498)),
					StringJoiner.ConcatThree(StringTable.GetString(196486), unitText, StringTable.GetString(196476)),
					StringTable.GetString(134428),
					StringTable.GetString(134289),
					StringTable.GetString(131889),
					StringTable.GetString(131873),
					StringTable.GetString(131861),
					StringTable.GetString(131846),
					StringTable.GetString(131828),
					StringTable.GetString(131812),
					StringAppender.Append(rateLabel, StringTable.GetString(131798)),
					StringTable.GetString(131789),
					StringTable.GetString(131767),
					StringTable.GetString(131744),
					StringTable.GetString(131708),
					StringTable.GetString(131349),
					StringTable.GetString(135442),
					StringTable.GetString(137065)
				};
				units = new string[]
				{
					"",
					StringTable.GetString(137042),
					StringTable.GetString(137042),
					StringTable.GetString(137042),
					StringTable.GetString(137030),
					"",
					StringTable.GetString(137025),
					StringTable.GetString(137025),
					StringTable.GetString(137022),
					StringTable.GetString(137022),
					StringTable.GetString(137022),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(136997),
					"",
					StringTable.GetString(142927),
					"",
					StringTable.GetString(142927),
					StringTable.GetString(137025),
					StringTable.GetString(137025),
					StringTable.GetString(137030),
					StringTable.GetString(137030),
					StringTable.GetString(137025),
					StringTable.GetString(137025),
					"",
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					"",
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					"",
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					"",
					"",
					"",
					""
				};
				// Index 6 holds the key whose values decide, per column, whether later rows print
				// anything (see filledColumns). It sits at index 6 in all four table sets and must
				// stay ahead of the rows that depend on it.
				keys = new string[]
				{
					"",
					StringTable.GetString(142800),
					StringTable.GetString(142793),
					StringTable.GetString(142785),
					StringTable.GetString(139578),
					"",
					StringTable.GetString(146971),
					StringTable.GetString(146947),
					StringTable.GetString(146940),
					StringTable.GetString(146931),
					StringTable.GetString(146871),
					StringTable.GetString(177317),
					StringTable.GetString(143769),
					StringTable.GetString(143726),
					StringTable.GetString(143700),
					StringTable.GetString(143638),
					StringTable.GetString(143589),
					StringTable.GetString(143578),
					StringTable.GetString(143570),
					StringTable.GetString(143541),
					StringTable.GetString(143495),
					StringTable.GetString(143478),
					StringTable.GetString(143447),
					StringTable.GetString(143405),
					StringTable.GetString(143395),
					StringTable.GetString(143380),
					StringTable.GetString(148747),
					StringTable.GetString(148721),
					StringTable.GetString(148708),
					StringTable.GetString(148695),
					StringTable.GetString(148684),
					StringTable.GetString(158781),
					StringTable.GetString(158768),
					StringTable.GetString(163485),
					StringTable.GetString(163458),
					"",
					StringTable.GetString(163430),
					StringTable.GetString(163386),
					StringTable.GetString(163185),
					StringTable.GetString(163177),
					StringTable.GetString(163152),
					StringTable.GetString(163141)
				};
				// A non-empty entry sends the printed value through a parse to double and a
				// reformat with that string. Group values ignore this array.
				formats = new string[]
				{
					"",
					"",
					"",
					"",
					"",
					"",
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142841),
					StringTable.GetString(142841),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142841),
					StringTable.GetString(142841),
					StringTable.GetString(142841),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142863),
					"",
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					"",
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					"",
					StringTable.GetString(142863),
					StringTable.GetString(142851),
					StringTable.GetString(142851)
				};
			}
			else
			{
				// The non-standard totals set has 45 rows and uses different captions and keys
				// from index 23 on; it does not use unitText or rateLabel.
				labels = new string[]
				{
					StringTable.GetString(178670),
					StringTable.GetString(180008),
					StringTable.GetString(180000),
					StringTable.GetString(179991),
					StringTable.GetString(179983),
					StringTable.GetString(179975),
					StringTable.GetString(176931),
					StringTable.GetString(176781),
					StringTable.GetString(177438),
					StringTable.GetString(177395),
					StringTable.GetString(177351),
					StringTable.GetString(177317),
					StringTable.GetString(177304),
					StringTable.GetString(177298),
					StringTable.GetString(177281),
					StringTable.GetString(187723),
					StringTable.GetString(187680),
					StringTable.GetString(187631),
					StringTable.GetString(187622),
					StringTable.GetString(187609),
					StringTable.GetString(187588),
					StringTable.GetString(187569),
					StringTable.GetString(187544),
					StringTable.GetString(160749),
					StringTable.GetString(160720),
					StringTable.GetString(160700),
					StringTable.GetString(134428),
					StringTable.GetString(131889),
					StringTable.GetString(131861),
					StringTable.GetString(131846),
					StringTable.GetString(131828),
					StringTable.GetString(131812),
					StringTable.GetString(160008),
					StringTable.GetString(159981),
					StringTable.GetString(161622),
					StringTable.GetString(161574),
					StringTable.GetString(161298),
					StringTable.GetString(161142),
					StringTable.GetString(131789),
					StringTable.GetString(131767),
					StringTable.GetString(131744),
					StringTable.GetString(131708),
					StringTable.GetString(131349),
					StringTable.GetString(135442),
					StringTable.GetString(137065)
				};
				units = new string[]
				{
					"",
					StringTable.GetString(137042),
					StringTable.GetString(137042),
					StringTable.GetString(137042),
					StringTable.GetString(137030),
					"",
					StringTable.GetString(137025),
					StringTable.GetString(137025),
					StringTable.GetString(137022),
					StringTable.GetString(137022),
					StringTable.GetString(137022),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(136997),
					"",
					StringTable.GetString(142927),
					"",
					StringTable.GetString(142927),
					StringTable.GetString(137025),
					StringTable.GetString(137025),
					StringTable.GetString(137030),
					StringTable.GetString(137030),
					StringTable.GetString(137025),
					StringTable.GetString(137025),
					"",
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(232326),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					StringTable.GetString(137014),
					"",
					"",
					"",
					""
				};
				// Empty keys at indices 5, 33 and 38 give caption-only rows, drawn as a filled
				// label cell with nothing to the right.
				keys = new string[]
				{
					"",
					StringTable.GetString(142800),
					StringTable.GetString(142793),
					StringTable.GetString(142785),
					StringTable.GetString(139578),
					"",
					StringTable.GetString(146971),
					StringTable.GetString(146947),
					StringTable.GetString(146940),
					StringTable.GetString(146931),
					StringTable.GetString(146871),
					StringTable.GetString(177317),
					StringTable.GetString(143769),
					StringTable.GetString(143726),
					StringTable.GetString(143700),
					StringTable.GetString(143638),
					StringTable.GetString(143589),
					StringTable.GetString(143578),
					StringTable.GetString(143570),
					StringTable.GetString(143541),
					StringTable.GetString(143495),
					StringTable.GetString(143478),
					StringTable.GetString(143447),
					StringTable.GetString(143405),
					StringTable.GetString(143395),
					StringTable.GetString(143380),
					StringTable.GetString(148747),
					StringTable.GetString(148708),
					StringTable.GetString(148684),
					StringTable.GetString(158781),
					StringTable.GetString(158768),
					StringTable.GetString(163485),
					StringTable.GetString(232151),
					"",
					StringTable.GetString(232123),
					StringTable.GetString(232110),
					StringTable.GetString(232041),
					StringTable.GetString(232019),
					"",
					StringTable.GetString(163430),
					StringTable.GetString(163386),
					StringTable.GetString(163185),
					StringTable.GetString(163177),
					StringTable.GetString(163152),
					StringTable.GetString(163141)
				};
				formats = new string[]
				{
					"",
					"",
					"",
					"",
					"",
					"",
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142863),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142841),
					StringTable.GetString(142841),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142841),
					StringTable.GetString(142841),
					StringTable.GetString(142841),
					StringTable.GetString(142851),
					StringTable.GetString(142863),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					"",
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					"",
					StringTable.GetString(142851),
					StringTable.GetString(142851),
					"",
					StringTable.GetString(142863),
					StringTable.GetString(142851),
					StringTable.GetString(142851)
				};
			}
		}
		else if (standardMode)
		{
			// As in the totals branch, UseAlternate drops the segment length from the three built
			// captions.
			if (Layout.UseAlternate)
			{
				unitText = "";
			}
			// 38 rows; units, keys and formats in this branch have the same length, and the row
			// loop indexes all of them by the label index.
			labels = new string[]
			{
				StringTable.GetString(178670),
				StringTable.GetString(180008),
				StringTable.GetString(180000),
				StringTable.GetString(179991),
				StringTable.GetString(179983),
				StringTable.GetString(179975),
				StringTable.GetString(176931),
				StringTable.GetString(176781),
				StringTable.GetString(177438),
				StringTable.GetString(177317),
				StringTable.GetString(177304),
				StringTable.GetString(231459),
				StringTable.GetString(231449),
				StringTable.GetString(177298),
				StringTable.GetString(177281),
				StringTable.GetString(187723),
				StringTable.GetString(187680),
				StringTable.GetString(187631),
				StringTable.GetString(187622),
				StringTable.GetString(187609),
				StringTable.GetString(187588),
				StringTable.GetString(187569),
				StringTable.GetString(187544),
				StringJoiner.ConcatThree(StringTable.GetString(187522), unitText, StringTable.GetString(196508)),
				StringJoiner.ConcatThree(StringTable.GetString(187522), unitText, StringTable.GetString(196498)),
				StringJoiner.ConcatThree(StringTable.GetString(196486), unitText, StringTable.GetString(196476)),
				StringTable.GetString(134428),
				StringTable.GetString(134289),
				StringTable.GetString(131889),
				StringTable.GetString(131873),
				StringAppender.Append(rateLabel, StringTable.GetString(131798)),
				StringTable.GetString(131789),
				StringTable.GetString(131767),
				StringTable.GetString(131744),
				StringTable.GetString(131708),
				StringTable.GetString(131349),
				StringTable.GetString(135442),
				StringTable.GetString(137065)
			};
			units = new string[]
			{
				"",
				StringTable.GetString(137042),
				StringTable.GetString(137042),
				StringTable.GetString(137042),
				StringTable.GetString(137030),
				"",
				StringTable.GetString(137025),
				StringTable.GetString(137025),
				StringTable.GetString(137022),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(136997),
				"",
				StringTable.GetString(142927),
				"",
				StringTable.GetString(142927),
				StringTable.GetString(137025),
				StringTable.GetString(137025),
				StringTable.GetString(137030),
				StringTable.GetString(137030),
				StringTable.GetString(137025),
				StringTable.GetString(137025),
				"",
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				"",
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				"",
				"",
				"",
				""
			};
			// Only the two standard-mode key sets contain the grouped-row key compared against
			// 163458 in the row loop: index 34 with totals and index 30 here. That row is drawn
			// from a nested dictionary instead of a flat row.
			keys = new string[]
			{
				"",
				StringTable.GetString(142800),
				StringTable.GetString(142793),
				StringTable.GetString(142785),
				StringTable.GetString(139578),
				"",
				StringTable.GetString(146971),
				StringTable.GetString(146947),
				StringTable.GetString(146940),
				StringTable.GetString(177317),
				StringTable.GetString(143769),
				StringTable.GetString(232969),
				StringTable.GetString(229908),
				StringTable.GetString(143726),
				StringTable.GetString(143700),
				StringTable.GetString(143638),
				StringTable.GetString(143589),
				StringTable.GetString(143578),
				StringTable.GetString(143570),
				StringTable.GetString(143541),
				StringTable.GetString(143495),
				StringTable.GetString(143478),
				StringTable.GetString(143447),
				StringTable.GetString(143405),
				StringTable.GetString(143395),
				StringTable.GetString(143380),
				StringTable.GetString(148747),
				StringTable.GetString(148721),
				StringTable.GetString(148708),
				StringTable.GetString(148695),
				StringTable.GetString(163458),
				"",
				StringTable.GetString(163430),
				StringTable.GetString(163386),
				StringTable.GetString(163185),
				StringTable.GetString(163177),
				StringTable.GetString(163152),
				StringTable.GetString(163141)
			};
			formats = new string[]
			{
				"",
				"",
				"",
				"",
				"",
				"",
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142841),
				StringTable.GetString(142841),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142841),
				StringTable.GetString(142841),
				StringTable.GetString(142841),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142863),
				"",
				StringTable.GetString(142851),
				"",
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				"",
				StringTable.GetString(142863),
				StringTable.GetString(142851),
				StringTable.GetString(142851)
			};
		}
		else
		{
			// Non-standard set without totals: 38 rows, with caption-only rows at indices 5, 26
			// and 31 and no grouped row.
			labels = new string[]
			{
				StringTable.GetString(178670),
				StringTable.GetString(180008),
				StringTable.GetString(180000),
				StringTable.GetString(179991),
				StringTable.GetString(179983),
				StringTable.GetString(179975),
				StringTable.GetString(176931),
				StringTable.GetString(176781),
				StringTable.GetString(177438),
				StringTable.GetString(177317),
				StringTable.GetString(177304),
				StringTable.GetString(177298),
				StringTable.GetString(177281),
				StringTable.GetString(187723),
				StringTable.GetString(187680),
				StringTable.GetString(187631),
				StringTable.GetString(187622),
				StringTable.GetString(187609),
				StringTable.GetString(187588),
				StringTable.GetString(187569),
				StringTable.GetString(187544),
				StringTable.GetString(160749),
				StringTable.GetString(160720),
				StringTable.GetString(160700),
				StringTable.GetString(134428),
				StringTable.GetString(131889),
				StringTable.GetString(159981),
				StringTable.GetString(161622),
				StringTable.GetString(161574),
				StringTable.GetString(161298),
				StringTable.GetString(161142),
				StringTable.GetString(131789),
				StringTable.GetString(131767),
				StringTable.GetString(131744),
				StringTable.GetString(131708),
				StringTable.GetString(131349),
				StringTable.GetString(135442),
				StringTable.GetString(137065)
			};
			units = new string[]
			{
				"",
				StringTable.GetString(137042),
				StringTable.GetString(137042),
				StringTable.GetString(137042),
				StringTable.GetString(137030),
				"",
				StringTable.GetString(137025),
				StringTable.GetString(137025),
				StringTable.GetString(137022),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(136997),
				"",
				StringTable.GetString(142927),
				"",
				StringTable.GetString(142927),
				StringTable.GetString(137025),
				StringTable.GetString(137025),
				StringTable.GetString(137030),
				StringTable.GetString(137030),
				StringTable.GetString(137025),
				StringTable.GetString(137025),
				"",
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(232326),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				StringTable.GetString(137014),
				"",
				"",
				"",
				""
			};
			keys = new string[]
			{
				"",
				StringTable.GetString(142800),
				StringTable.GetString(142793),
				StringTable.GetString(142785),
				StringTable.GetString(139578),
				"",
				StringTable.GetString(146971),
				StringTable.GetString(146947),
				StringTable.GetString(146940),
				StringTable.GetString(177317),
				StringTable.GetString(143769),
				StringTable.GetString(143726),
				StringTable.GetString(143700),
				StringTable.GetString(143638),
				StringTable.GetString(143589),
				StringTable.GetString(143578),
				StringTable.GetString(143570),
				StringTable.GetString(143541),
				StringTable.GetString(143495),
				StringTable.GetString(143478),
				StringTable.GetString(143447),
				StringTable.GetString(143405),
				StringTable.GetString(143395),
				StringTable.GetString(143380),
				StringTable.GetString(148747),
				StringTable.GetString(148708),
				"",
				StringTable.GetString(232123),
				StringTable.GetString(232110),
				StringTable.GetString(232041),
				StringTable.GetString(232019),
				"",
				StringTable.GetString(163430),
				StringTable.GetString(163386),
				StringTable.GetString(163185),
				StringTable.GetString(163177),
				StringTable.GetString(163152),
				StringTable.GetString(163141)
			};
			formats = new string[]
			{
				"",
				"",
				"",
				"",
				"",
				"",
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142863),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142841),
				StringTable.GetString(142841),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142841),
				StringTable.GetString(142841),
				StringTable.GetString(142841),
				StringTable.GetString(142851),
				StringTable.GetString(142863),
				"",
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				"",
				StringTable.GetString(142851),
				StringTable.GetString(142851),
				"",
				StringTable.GetString(142863),
				StringTable.GetString(142851),
				StringTable.GetString(142851)
			};
		}
		// Two extra rows are spliced in only when the named feature is on and InsertExtraRows is
		// set. Each array gets the same two inserts at index 8, which keeps all four parallel.
		if (Layout.HasFeature(StringTable.GetString(235696)))
		{
			if (Layout.InsertExtraRows)
			{
				List<string> labelList = SelfInstanceHolder162.ToList(labels);
				// Two inserts at the same index put the second value first: afterwards index 8
				// holds the 235669 caption, index 9 the 235677 caption, and the old entry 8 moves
				// to 10. The fixed row thresholds 31 and 33 below then fall on entries shifted by
				// two.
				SelfInstanceHolder163.Insert(labelList, 8, StringTable.GetString(235677));
				SelfInstanceHolder163.Insert(labelList, 8, StringTable.GetString(235669));
				labels = SelfInstanceHolder164.ToArray(labelList);
				List<string> unitList = SelfInstanceHolder162.ToList(units);
				SelfInstanceHolder163.Insert(unitList, 8, StringTable.GetString(137025));
				SelfInstanceHolder163.Insert(unitList, 8, StringTable.GetString(137025));
				units = SelfInstanceHolder164.ToArray(unitList);
				List<string> keyList = SelfInstanceHolder162.ToList(keys);
				SelfInstanceHolder163.Insert(keyList, 8, StringTable.GetString(235656));
				SelfInstanceHolder163.Insert(keyList, 8, StringTable.GetString(235646));
				keys = SelfInstanceHolder164.ToArray(keyList);
				List<string> formatList = SelfInstanceHolder162.ToList(formats);
				SelfInstanceHolder163.Insert(formatList, 8, StringTable.GetString(142863));
				SelfInstanceHolder163.Insert(formatList, 8, StringTable.GetString(142863));
				formats = SelfInstanceHolder164.ToArray(formatList);
			}
		}
		// Only this one caption is measured. Its width becomes the label column width and its
		// height the row height for the whole page, and every other caption is drawn into that
		// same width.
		CurrentText = StringTable.GetString(131349);
		textSize = writer.MeasureString(CurrentText, NormalFont);
		labelWidth = SizeReader.GetWidth(ref textSize);
		RowHeight = SizeHelper.GetHeight(ref textSize);
		// Value columns are a fixed fraction of the label width, and the unit cell is in turn a
		// fraction of a value column, always using the divisor at key 157.
		columnWidth = labelWidth / ConstantProvider.GetFloat(163);
		// DrawHeader receives this advanced xPos together with both widths.
		xPos = xPos + labelWidth + columnWidth / ConstantProvider.GetFloat(157);
		// The title has a default and switches to another fixed text when the layout setting
		// stored under CurrentKey equals a fixed value.
		string title = StringTable.GetString(235626);
		if (StringEquality.AreEqual(ConfigReader.Read(Layout.Settings, CurrentKey), StringTable.GetString(235582)))
		{
			title = StringTable.GetString(237416);
		}
		// DrawHeader returns the y below what it drew, and the rows continue from there. It gets
		// the same CellValues, PendingLines and LastIndex that the row loops read.
		YPosition = Layout.TitlePrinter.DrawHeader(b, NormalFont, BoldFont, TextBrush, LinePen, CellValues, PendingLines, YPosition, LastIndex, columnWidth, labelWidth, xPos, title);
		xPos = xPos + labelWidth + columnWidth / ConstantProvider.GetFloat(157);
		// This pass draws nothing. It replays the column paging rules only to count how many
		// columns the page shows, which sets totalWidth for the wide cells of rows from index 31
		// on.
		int shown = 0;
		for (int line = 0; line < ListCounter.Count(PendingLines); line++)
		{
			xPos += columnWidth;
			PendingIndex++;
			shown++;
			// shown is incremented before the check, so the loop exits on the column after the
			// ColumnsPerPage-th. For example, ColumnsPerPage = 3 leaves shown = 4, and the row
			// loops likewise draw four columns. With fewer columns than that, shown equals the
			// column count.
			if (shown > Layout.ColumnsPerPage)
			{
				break;
			}
			// Paging skip: after columns 0, 1 and 2 the index is set so that the loop's increment
			// lands on LastIndex. With LastIndex = 10 the visited columns are 0, 1, 2, 10, 11 and
			// so on; with LastIndex = 0 they run in order. Every column loop below repeats this
			// rule.
			if (LastIndex > 0 && line == 2)
			{
				line = LastIndex - 1;
				PendingIndex = LastIndex;
			}
		}
		totalWidth = columnWidth * shown + columnWidth / ConstantProvider.GetFloat(157);
		// Each column name starts as false. Only the row at index 6 sets a column to true, and
		// only when it finds a non-blank value there, so a column that is missing from that row
		// stays false.
		Dictionary<string, bool> filledColumns = BoolMapFactory.Create();
		for (int line = 0; line < ListCounter.Count(PendingLines); line++)
		{
			SelfInstanceHolder112.Add(filledColumns, ObjectToString.Convert(ListAccess.Get(PendingLines, line)), false);
		}
		// Rows 0 to 4 are not drawn here. keys, units and formats are indexed by the same row
		// number, so each must be at least as long as labels.
		for (int row = 5; row < labels.Length; row++)
		{
			xPos = MarginMath.GetLeft(margins);
			CurrentText = labels[row];
			// Caption-only rows (empty key) and the grouped row get their label cell filled with
			// TextBrush before the border and caption are drawn over it.
			if (StringEquality.AreEqual(keys[row], "") || StringEquality.AreEqual(keys[row], StringTable.GetString(163458)))
			{
				writer.FillRectangle(TextBrush, xPos, YPosition, labelWidth, RowHeight);
			}
			// Every row, whatever its key, gets a bordered label cell with its caption
			// left-aligned, and xPos then moves past it.
			writer.DrawRectangle(LinePen, xPos, YPosition, labelWidth, RowHeight);
			writer.DrawString(CurrentText, NormalFont, BrushProvider.Get(), xPos, YPosition, leftFormat);
			xPos += labelWidth;
			if (StringEquality.AreEqual(keys[row], StringTable.GetString(163458)))
			{
				// The grouped row's entry in CellValues maps group name to a map of column name to
				// float. The caption row is followed by one line per group.
				Dictionary<string, Dictionary<string, float>> groups = (Dictionary<string, Dictionary<string, float>>)HashtableReader.Get(CellValues, keys[row]);
				if (SelfInstanceHolder165.Count(groups) > 0)
				{
					// Group lines start one row below the caption. Example with row height h:
					// caption at y, groups at y+h and y+2h, the loop leaves y+3h, the step back
					// after the loop gives y+2h, and the step at the end of the row gives y+3h, so
					// the next row follows the last group directly.
					YPosition += RowHeight;
					Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator groupNames = groups.Keys.GetEnumerator();
					try
					{
						while (SelfInstanceHolder173.MoveNext(ref groupNames))
						{
							string groupName = SelfInstanceHolder172.GetCurrent(ref groupNames);
							xPos = MarginMath.GetLeft(margins);
							CurrentText = groupName;
							// The group name cell spans the label plus the unit cell width. A
							// second text built from the group name through CultureTags is drawn
							// inside it, offset to the right.
							writer.DrawRectangle(LinePen, xPos, YPosition, labelWidth + columnWidth / ConstantProvider.GetFloat(157), RowHeight);
							writer.DrawString(groupName, NormalFont, BrushProvider.Get(), xPos, YPosition, leftFormat);
							writer.DrawString(StringJoiner.ConcatThree(StringTable.GetString(237237), CultureTags.GetLabel(groupName, Layout), StringTable.GetString(237201)), NormalFont, BrushProvider.Get(), xPos + columnWidth / ConstantProvider.GetFloat(3), YPosition, leftFormat);
							xPos += labelWidth;
							xPos += columnWidth / ConstantProvider.GetFloat(157);
							Dictionary<string, float> groupValues = groups[groupName];
							// PendingIndex and shown are reset for each group line, so every line
							// pages through the same columns as the header.
							PendingIndex = 0;
							shown = 0;
							for (int column = 0; column < ListCounter.Count(PendingLines); column++)
							{
								CurrentText = ObjectToString.Convert(ListAccess.Get(PendingLines, column));
								writer.DrawRectangle(LinePen, xPos, YPosition, columnWidth, RowHeight);
								if (ContainsCheck.Contains(groupValues, CurrentText))
								{
									float value = DictionaryGetter.Get(groupValues, CurrentText);
									// Group values always use the same fixed format string, not
									// formats[row].
									CurrentText = FloatFormatter.Format(ref value, StringTable.GetString(142863));
									// Formatted group values equal to any of four fixed texts
									// print as blank. Columns absent from the group's map keep an
									// empty bordered cell.
									if (StringEquality.AreEqual(CurrentText, StringTable.GetString(237189)) || StringEquality.AreEqual(CurrentText, StringTable.GetString(237170)) || StringEquality.AreEqual(CurrentText, StringTable.GetString(237161)) || StringEquality.AreEqual(CurrentText, StringTable.GetString(235299)))
									{
										CurrentText = "";
									}
									writer.DrawString(CurrentText, NormalFont, BrushProvider.Get(), xPos + columnWidth, YPosition, rightFormat);
								}
								xPos += columnWidth;
								PendingIndex++;
								shown++;
								if (shown > Layout.ColumnsPerPage)
								{
									break;
								}
								if (LastIndex > 0 && column == 2)
								{
									column = LastIndex - 1;
									PendingIndex = LastIndex;
								}
							}
							YPosition += RowHeight;
						}
					}
					finally
					{
						groupNames.Dispose();
					}
					// Backs up one row because the step at the end of the row loop adds RowHeight
					// again.
					YPosition -= RowHeight;
				}
			}
			else if (!StringEquality.AreEqual(keys[row], StringTable.GetString(148695)))
			{
				// This block is reached for every key except the grouped one and the 148695 one,
				// which shows only its label. An empty key also draws nothing past the label.
				if (StringComparer2.Differs(keys[row], ""))
				{
					CurrentText = units[row];
					// Before row 31 the unit column gets its own narrow cell. From row 31 on, a
					// single rectangle of totalWidth covers the unit and value area instead; rows
					// 31 and 32 still get value borders, and from 33 on they do not.
					if (row < 31)
					{
						writer.DrawRectangle(LinePen, xPos, YPosition, columnWidth / ConstantProvider.GetFloat(157), RowHeight);
					}
					else
					{
						writer.DrawRectangle(LinePen, xPos, YPosition, totalWidth, RowHeight);
					}
					// The unit text is right-aligned to the end of the unit cell, and xPos then
					// moves to the first value column.
					writer.DrawString(CurrentText, NormalFont, BrushProvider.Get(), xPos + columnWidth / ConstantProvider.GetFloat(157), YPosition, rightFormat);
					xPos += columnWidth / ConstantProvider.GetFloat(157);
					CurrentText = keys[row];
					// rowValues maps column name to stored value for this row's key.
					rowValues = (Hashtable)HashtableReader.Get(CellValues, CurrentText);
					PendingIndex = 0;
					shown = 0;
					for (int column = 0; column < ListCounter.Count(PendingLines); column++)
					{
						CurrentText = ObjectToString.Convert(ListAccess.Get(PendingLines, column));
						if (row > 0 && row < 5 && column > 2)
						{
							CurrentText = CultureTags.NormalizeCulture(CurrentText);
						}
						// A column missing from rowValues prints blank. Otherwise the value goes
						// through the blanking rules, then optional formatting, then a final
						// blanking of fixed texts, in that order.
						if (KeyChecker.Contains(rowValues, CurrentText))
						{
							CurrentText = ObjectToString.Convert(HashtableReader.Get(rowValues, CurrentText));
							// The row keyed 146971 records per column whether it holds a value;
							// blank text, whitespace-only text and one fixed text count as empty.
							if (StringEquality.AreEqual(ObjectToString.Convert(keys[row]), StringTable.GetString(146971)))
							{
								if (StringEquality.AreEqual(StringTrimmer.Trim(CurrentText), "") || StringEquality.AreEqual(CurrentText, StringTable.GetString(237161)))
								{
									SelfInstanceHolder039.Set(filledColumns, ObjectToString.Convert(ListAccess.Get(PendingLines, column)), false);
								}
								else
								{
									SelfInstanceHolder039.Set(filledColumns, ObjectToString.Convert(ListAccess.Get(PendingLines, column)), true);
								}
							}
							if (row > 5)
							{
								// From row 6 on, including the flag row itself, a column flagged
								// empty is blanked in every row when LayoutType is below 2. When
								// LayoutType is 2, it is blanked only in rows before the one keyed
								// 148708. If that key is absent, IndexOf gives -1 and nothing is
								// blanked by this rule.
								if (!SelfInstanceHolder034.Get(filledColumns, ObjectToString.Convert(ListAccess.Get(PendingLines, column))) && Layout.LayoutType < 2 || !SelfInstanceHolder034.Get(filledColumns, ObjectToString.Convert(ListAccess.Get(PendingLines, column))) && Layout.LayoutType == 2 && row < Array.IndexOf<string>(keys, StringTable.GetString(148708)))
								{
									CurrentText = "";
								}
							}
							// With LayoutType 2, the two rows keyed 143578 and 143570 always print
							// blank.
							if (Layout.LayoutType == 2)
							{
								if (StringEquality.AreEqual(ObjectToString.Convert(keys[row]), StringTable.GetString(143578)) || StringEquality.AreEqual(ObjectToString.Convert(keys[row]), StringTable.GetString(143570)))
								{
									CurrentText = "";
								}
							}
							// This row keeps its value only in the column named by the 234733
							// text; every other column is blanked.
							if (StringEquality.AreEqual(ObjectToString.Convert(keys[row]), StringTable.GetString(148721)))
							{
								if (StringComparer2.Differs(ObjectToString.Convert(ListAccess.Get(PendingLines, column)), StringTable.GetString(234733)))
								{
									CurrentText = "";
								}
							}
							// The text is parsed as a double and formatted with the row's format,
							// so the check below sees the formatted result.
							if (StringComparer2.Differs(formats[row], ""))
							{
								CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CurrentText), formats[row]);
							}
							// Results equal to any of five fixed texts print as blank.
							if (StringEquality.AreEqual(CurrentText, StringTable.GetString(237189)) || StringEquality.AreEqual(CurrentText, StringTable.GetString(237170)) || StringEquality.AreEqual(CurrentText, StringTable.GetString(237161)) || StringEquality.AreEqual(CurrentText, StringTable.GetString(235299)) || StringEquality.AreEqual(CurrentText, StringTable.GetString(234712)))
							{
								CurrentText = "";
							}
							// For the row whose normalized key matches the 232019 text, three
							// named columns always print blank.
							if (StringEquality.AreEqual(InputValidator.Normalize(keys[row]), StringTable.GetString(232019)))
							{
								string columnName = ObjectToString.Convert(ListAccess.Get(PendingLines, column));
								if (StringEquality.AreEqual(columnName, StringTable.GetString(234592)) || StringEquality.AreEqual(columnName, StringTable.GetString(234733)) || StringEquality.AreEqual(columnName, StringTable.GetString(240507)))
								{
									CurrentText = "";
								}
							}
						}
						else
						{
							CurrentText = "";
						}
						// Value cell borders stop at row 33; from there values sit inside the wide
						// rectangle drawn for rows from 31 on.
						if (row < 33)
						{
							writer.DrawRectangle(LinePen, xPos, YPosition, columnWidth, RowHeight);
						}
						// Values are right-aligned against the right edge of their cell, x plus
						// columnWidth, using the Far format.
						writer.DrawString(CurrentText, NormalFont, BrushProvider.Get(), xPos + columnWidth, YPosition, rightFormat);
						xPos += columnWidth;
						PendingIndex++;
						shown++;
						// This is the same stop rule as the counting pass, so each row draws as
						// many columns as totalWidth was sized for.
						if (shown > Layout.ColumnsPerPage)
						{
							break;
						}
						// This is the same LastIndex skip as the counting pass and the header,
						// which keeps the value columns aligned under their headings.
						if (LastIndex > 0 && column == 2)
						{
							column = LastIndex - 1;
							PendingIndex = LastIndex;
						}
					}
				}
			}
			// Every row advances by one RowHeight, including caption-only and grouped rows;
			// grouped rows have already added their own lines.
			YPosition += RowHeight;
		}
		// After the page is drawn, RunBackup(false) runs only when stored pages are not in use and
		// CollectExportRows is set.
		if (!Layout.UseStoredPages)
		{
			if (Layout.CollectExportRows)
			{
				RunBackup(false);
			}
		}
	}
}
