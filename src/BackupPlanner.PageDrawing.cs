/*
 * Draws one printed page of a table and advances the shared drawing position as it goes. Each row
 * is described by four arrays read at the same index: a label, a unit, a lookup key and a number
 * format. ShowFooter and ReportMode pick which set of arrays is used, and two rows may be
 * inserted. Value columns come from GroupRows and are paged with ColumnsPerPage and
 * PreviousRemaining, and cell text is looked up in CurrentPageRow by row key and then by column
 * name. The method updates the instance state YPosition, RemainingRows, CurrentText and
 * ReservedHeight, and after drawing it may call QueueFullBackups and QueueLogBackups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class BackupPlanner
{
	/// <summary>
	/// Has no return value; its results are the drawing calls on the shared writer and the updated
	/// instance state. Callers rely on YPosition, which is moved down one ReservedHeight per row,
	/// and on RemainingRows, which holds the index just past the last value column drawn.
	/// </summary>
	private void RenderPage(PrintPageEventArgs e)
	{
		// The writer's eaq value is assigned from the event on every call, before any drawing.
		// This matters because graphics below is the same shared PrintContext.muj object, not a
		// new one.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter graphics = PrintContext.muj;

		// Margins are read from the event's page bounds. Every row later restarts at the x value
		// MarginMath.sur derives from them, so xPos changes here only affect the title and column
		// counting.
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float xPos = MarginMath.sur(margins);
		// All three widths are placeholders until the text measurement further down replaces
		// labelWidth and columnWidth. spanWidth is computed only after the columns are counted.
		float labelWidth = ConstantProvider.ohe(0);
		float columnWidth = ConstantProvider.ohe(0);
		float spanWidth = ConstantProvider.ohe(0);
		SizeF textSize = default(SizeF);
		// Only the near and far formats are used for text below: labels are drawn near-aligned,
		// and units and values far-aligned.
		StringFormat centerFormat = StringFormatFactory.suz();
		StringFormat farFormat = StringFormatFactory.suz();
		StringFormat nearFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(centerFormat, StringAlignment.Center);
		AlignmentSetter.svb(farFormat, StringAlignment.Far);
		AlignmentSetter.svb(nearFormat, StringAlignment.Near);

		// Each path through the layout choice below assigns all four arrays. The row loop then
		// reads keys, units and formats at the same index as labels, so each must be at least as
		// long as labels.
		Hashtable rowTable = null;
		string[] labels = null;
		string[] units = null;
		string[] keys = null;
		string[] formats = null;

		// SegmentLength is passed by ref. The resulting suffix only appears inside the three
		// composed labels of the layouts used when ReportMode matches.
		string suffix = SelfInstanceHolder082.qsz(ref ReportContext.SegmentLength);
		suffix = StringAppender.ovq(suffix, StringTable.GetString(166477));
		// Both overrides are checked in turn, so when UseAlternate and AlternateRate are both set,
		// the AlternateRate text wins because it is assigned last.
		string modeText = StringTable.GetString(166471);
		if (ReportContext.UseAlternate)
		{
			modeText = StringTable.GetString(166461);
		}
		if (ReportContext.AlternateRate)
		{
			modeText = StringTable.GetString(166447);
		}

		// There are four layouts, chosen by ShowFooter and by whether ReportMode equals one fixed
		// string. Each layout sets labels, units, keys and formats together, and their entries
		// must stay lined up index by index.
		if (ShowFooter)
		{
			// When ReportMode matches, some labels are built from suffix and modeText instead of
			// being read whole from the string table.
			if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(166442)))
			{
				if (ReportContext.UseAlternate)
				{
					// With UseAlternate set, the composed labels get their fixed beginning and
					// ending with nothing in between.
					suffix = "";
				}
				// Entries 0 to 4 are never drawn by the row loop, which starts at index 5. Entries
				// 23 to 25 embed suffix, and entry 33 appends a fixed ending to modeText.
				labels = new string[]
				{
					StringTable.GetString(166395),
					StringTable.GetString(166343),
					StringTable.GetString(166330),
					StringTable.GetString(166253),
					StringTable.GetString(166245),
					StringTable.GetString(166237),
					StringTable.GetString(166216),
					StringTable.GetString(166197),
					StringTable.GetString(166180),
					StringTable.GetString(166150),
					StringTable.GetString(166133),
					StringTable.GetString(166103),
					StringTable.GetString(166075),
					StringTable.GetString(165993),
					StringTable.GetString(165908),
					StringTable.GetString(171322),
					StringTable.GetString(171297),
					StringTable.GetString(171273),
					StringTable.GetString(171264),
					StringTable.GetString(171242),
					StringTable.GetString(171214),
					StringTable.GetString(171195),
					StringTable.GetString(171136),
					StringJoiner.ConcatThree(StringTable.GetString(171113), suffix, StringTable.GetString(171105)),
					StringJoiner.ConcatThree(StringTable.GetString(171113), suffix, StringTable.GetString(171091)),
					StringJoiner.ConcatThree(StringTable.GetString(171076), suffix, StringTable.GetString(171063)),
					StringTable.GetString(171042),
					StringTable.GetString(168066),
					StringTable.GetString(167994),
					StringTable.GetString(167976),
					StringTable.GetString(167939),
					StringTable.GetString(169924),
					StringTable.GetString(169902),
					StringAppender.ovq(modeText, StringTable.GetString(169759)),
					StringTable.GetString(169688),
					StringTable.GetString(169668),
					StringTable.GetString(169648),
					StringTable.GetString(188750),
					StringTable.GetString(190412),
					StringTable.GetString(190338),
					StringTable.GetString(190283)
				};
				// An empty unit leaves the unit cell without text. Index 5 is empty here and in
				// every other layout, as is its key.
				units = new string[]
				{
					"",
					StringTable.GetString(190146),
					StringTable.GetString(190146),
					StringTable.GetString(190146),
					StringTable.GetString(194721),
					"",
					StringTable.GetString(194714),
					StringTable.GetString(194714),
					StringTable.GetString(194711),
					StringTable.GetString(194711),
					StringTable.GetString(194711),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194697),
					"",
					StringTable.GetString(194688),
					"",
					StringTable.GetString(194688),
					StringTable.GetString(194714),
					StringTable.GetString(194714),
					StringTable.GetString(194721),
					StringTable.GetString(194721),
					StringTable.GetString(194714),
					StringTable.GetString(194714),
					"",
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					"",
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					"",
					"",
					"",
					""
				};
				// An empty key marks a label-only row, whose label cell is filled with TextBrush.
				// Index 6 holds the key that sets the per-column has-value flags, and it sits at
				// that index in every layout.
				keys = new string[]
				{
					"",
					StringTable.GetString(196554),
					StringTable.GetString(134812),
					StringTable.GetString(134804),
					StringTable.GetString(134505),
					"",
					StringTable.GetString(134466),
					StringTable.GetString(134457),
					StringTable.GetString(134450),
					StringTable.GetString(134302),
					StringTable.GetString(134271),
					StringTable.GetString(166103),
					StringTable.GetString(134258),
					StringTable.GetString(134237),
					StringTable.GetString(134221),
					StringTable.GetString(134211),
					StringTable.GetString(134203),
					StringTable.GetString(139181),
					StringTable.GetString(139153),
					StringTable.GetString(139134),
					StringTable.GetString(139107),
					StringTable.GetString(139087),
					StringTable.GetString(139067),
					StringTable.GetString(139052),
					StringTable.GetString(139042),
					StringTable.GetString(139027),
					StringTable.GetString(139874),
					StringTable.GetString(139433),
					StringTable.GetString(139410),
					StringTable.GetString(139387),
					StringTable.GetString(144723),
					StringTable.GetString(144713),
					StringTable.GetString(148842),
					StringTable.GetString(148823),
					"",
					StringTable.GetString(148776),
					StringTable.GetString(148758),
					StringTable.GetString(148581),
					StringTable.GetString(148578),
					StringTable.GetString(148572),
					StringTable.GetString(148564)
				};
				// An empty format leaves the looked-up text as it is. Any other format makes the
				// text parse as a number and be reformatted with it.
				formats = new string[]
				{
					"",
					"",
					"",
					"",
					"",
					"",
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194624),
					StringTable.GetString(194624),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194624),
					StringTable.GetString(194624),
					StringTable.GetString(194624),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194665),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					"",
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					"",
					StringTable.GetString(194665),
					StringTable.GetString(194645),
					StringTable.GetString(194645)
				};
			}
			else
			{
				// Fixed labels replace the composed ones at indexes 23 to 25. Where the matching
				// layout has a single modeText label, this one has five separate rows, so it has
				// more entries in total.
				labels = new string[]
				{
					StringTable.GetString(166395),
					StringTable.GetString(166343),
					StringTable.GetString(166330),
					StringTable.GetString(166253),
					StringTable.GetString(166245),
					StringTable.GetString(166237),
					StringTable.GetString(166216),
					StringTable.GetString(166197),
					StringTable.GetString(166180),
					StringTable.GetString(166150),
					StringTable.GetString(166133),
					StringTable.GetString(166103),
					StringTable.GetString(166075),
					StringTable.GetString(165993),
					StringTable.GetString(165908),
					StringTable.GetString(171322),
					StringTable.GetString(171297),
					StringTable.GetString(171273),
					StringTable.GetString(171264),
					StringTable.GetString(171242),
					StringTable.GetString(171214),
					StringTable.GetString(171195),
					StringTable.GetString(171136),
					StringTable.GetString(148494),
					StringTable.GetString(154580),
					StringTable.GetString(154557),
					StringTable.GetString(171042),
					StringTable.GetString(167994),
					StringTable.GetString(167976),
					StringTable.GetString(167939),
					StringTable.GetString(169924),
					StringTable.GetString(169902),
					StringTable.GetString(154389),
					StringTable.GetString(154363),
					StringTable.GetString(154341),
					StringTable.GetString(154305),
					StringTable.GetString(154252),
					StringTable.GetString(169688),
					StringTable.GetString(169668),
					StringTable.GetString(169648),
					StringTable.GetString(188750),
					StringTable.GetString(190412),
					StringTable.GetString(190338),
					StringTable.GetString(190283)
				};
				// This array follows the labels of this branch index by index, including a
				// different unit string for one of the added rows.
				units = new string[]
				{
					"",
					StringTable.GetString(190146),
					StringTable.GetString(190146),
					StringTable.GetString(190146),
					StringTable.GetString(194721),
					"",
					StringTable.GetString(194714),
					StringTable.GetString(194714),
					StringTable.GetString(194711),
					StringTable.GetString(194711),
					StringTable.GetString(194711),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194697),
					"",
					StringTable.GetString(194688),
					"",
					StringTable.GetString(194688),
					StringTable.GetString(194714),
					StringTable.GetString(194714),
					StringTable.GetString(194721),
					StringTable.GetString(194721),
					StringTable.GetString(194714),
					StringTable.GetString(194714),
					"",
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(153958),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					StringTable.GetString(194702),
					"",
					"",
					"",
					""
				};
				// The grouped-row key does not appear in this layout, so no row here expands into
				// per-group sub-rows.
				keys = new string[]
				{
					"",
					StringTable.GetString(196554),
					StringTable.GetString(134812),
					StringTable.GetString(134804),
					StringTable.GetString(134505),
					"",
					StringTable.GetString(134466),
					StringTable.GetString(134457),
					StringTable.GetString(134450),
					StringTable.GetString(134302),
					StringTable.GetString(134271),
					StringTable.GetString(166103),
					StringTable.GetString(134258),
					StringTable.GetString(134237),
					StringTable.GetString(134221),
					StringTable.GetString(134211),
					StringTable.GetString(134203),
					StringTable.GetString(139181),
					StringTable.GetString(139153),
					StringTable.GetString(139134),
					StringTable.GetString(139107),
					StringTable.GetString(139087),
					StringTable.GetString(139067),
					StringTable.GetString(139052),
					StringTable.GetString(139042),
					StringTable.GetString(139027),
					StringTable.GetString(139874),
					StringTable.GetString(139410),
					StringTable.GetString(139387),
					StringTable.GetString(144723),
					StringTable.GetString(144713),
					StringTable.GetString(148842),
					"",
					StringTable.GetString(153757),
					StringTable.GetString(153730),
					StringTable.GetString(155439),
					StringTable.GetString(155431),
					"",
					StringTable.GetString(148776),
					StringTable.GetString(148758),
					StringTable.GetString(148581),
					StringTable.GetString(148578),
					StringTable.GetString(148572),
					StringTable.GetString(148564)
				};
				// These formats are matched to this branch's keys, so an added row gets either a
				// format or an empty string at its position.
				formats = new string[]
				{
					"",
					"",
					"",
					"",
					"",
					"",
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194665),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194624),
					StringTable.GetString(194624),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194624),
					StringTable.GetString(194624),
					StringTable.GetString(194624),
					StringTable.GetString(194645),
					StringTable.GetString(194665),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					"",
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					"",
					StringTable.GetString(194645),
					StringTable.GetString(194645),
					"",
					StringTable.GetString(194665),
					StringTable.GetString(194645),
					StringTable.GetString(194645)
				};
			}
		}
		else if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(166442)))
		{
			// This is the same suffix clearing as in the footer layout. This layout is shorter
			// because some footer rows are left out and two other rows are added near the top.
			if (ReportContext.UseAlternate)
			{
				suffix = "";
			}
			// Compared with the footer variant, index 9 is dropped and two labels are added after
			// index 10. Every following index moves, so entries that sit at a fixed index
			// elsewhere land at a different k here.
			labels = new string[]
			{
				StringTable.GetString(166395),
				StringTable.GetString(166343),
				StringTable.GetString(166330),
				StringTable.GetString(166253),
				StringTable.GetString(166245),
				StringTable.GetString(166237),
				StringTable.GetString(166216),
				StringTable.GetString(166197),
				StringTable.GetString(166180),
				StringTable.GetString(166103),
				StringTable.GetString(166075),
				StringTable.GetString(155404),
				StringTable.GetString(155398),
				StringTable.GetString(165993),
				StringTable.GetString(165908),
				StringTable.GetString(171322),
				StringTable.GetString(171297),
				StringTable.GetString(171273),
				StringTable.GetString(171264),
				StringTable.GetString(171242),
				StringTable.GetString(171214),
				StringTable.GetString(171195),
				StringTable.GetString(171136),
				StringJoiner.ConcatThree(StringTable.GetString(171113), suffix, StringTable.GetString(171105)),
				StringJoiner.ConcatThree(StringTable.GetString(171113), suffix, StringTable.GetString(171091)),
				StringJoiner.ConcatThree(StringTable.GetString(171076), suffix, StringTable.GetString(171063)),
				StringTable.GetString(171042),
				StringTable.GetString(168066),
				StringTable.GetString(167994),
				StringAppender.ovq(modeText, StringTable.GetString(169759)),
				StringTable.GetString(169688),
				StringTable.GetString(169668),
				StringTable.GetString(169648),
				StringTable.GetString(188750),
				StringTable.GetString(190412),
				StringTable.GetString(190338),
				StringTable.GetString(190283)
			};
			// This array lines up with the no-footer labels, and its last four entries are empty
			// like the other layouts.
			units = new string[]
			{
				"",
				StringTable.GetString(190146),
				StringTable.GetString(190146),
				StringTable.GetString(190146),
				StringTable.GetString(194721),
				"",
				StringTable.GetString(194714),
				StringTable.GetString(194714),
				StringTable.GetString(194711),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194697),
				"",
				StringTable.GetString(194688),
				"",
				StringTable.GetString(194688),
				StringTable.GetString(194714),
				StringTable.GetString(194714),
				StringTable.GetString(194721),
				StringTable.GetString(194721),
				StringTable.GetString(194714),
				StringTable.GetString(194714),
				"",
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				"",
				"",
				"",
				""
			};
			// The grouped-row key sits near the end of this layout, just before an empty key, so
			// its group sub-rows are drawn close to the bottom of the page.
			keys = new string[]
			{
				"",
				StringTable.GetString(196554),
				StringTable.GetString(134812),
				StringTable.GetString(134804),
				StringTable.GetString(134505),
				"",
				StringTable.GetString(134466),
				StringTable.GetString(134457),
				StringTable.GetString(134450),
				StringTable.GetString(166103),
				StringTable.GetString(134258),
				StringTable.GetString(155073),
				StringTable.GetString(154676),
				StringTable.GetString(134237),
				StringTable.GetString(134221),
				StringTable.GetString(134211),
				StringTable.GetString(134203),
				StringTable.GetString(139181),
				StringTable.GetString(139153),
				StringTable.GetString(139134),
				StringTable.GetString(139107),
				StringTable.GetString(139087),
				StringTable.GetString(139067),
				StringTable.GetString(139052),
				StringTable.GetString(139042),
				StringTable.GetString(139027),
				StringTable.GetString(139874),
				StringTable.GetString(139433),
				StringTable.GetString(139410),
				StringTable.GetString(148823),
				"",
				StringTable.GetString(148776),
				StringTable.GetString(148758),
				StringTable.GetString(148581),
				StringTable.GetString(148578),
				StringTable.GetString(148572),
				StringTable.GetString(148564)
			};
			// This array lines up with the no-footer keys. Empty entries leave the raw looked-up
			// text unformatted.
			formats = new string[]
			{
				"",
				"",
				"",
				"",
				"",
				"",
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194624),
				StringTable.GetString(194624),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194624),
				StringTable.GetString(194624),
				StringTable.GetString(194624),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194665),
				StringTable.GetString(194645),
				"",
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				"",
				StringTable.GetString(194665),
				StringTable.GetString(194645),
				StringTable.GetString(194645)
			};
		}
		else
		{
			// This is the shortest layout: no footer, and fixed labels in place of the composed
			// ones.
			labels = new string[]
			{
				StringTable.GetString(166395),
				StringTable.GetString(166343),
				StringTable.GetString(166330),
				StringTable.GetString(166253),
				StringTable.GetString(166245),
				StringTable.GetString(166237),
				StringTable.GetString(166216),
				StringTable.GetString(166197),
				StringTable.GetString(166180),
				StringTable.GetString(166103),
				StringTable.GetString(166075),
				StringTable.GetString(165993),
				StringTable.GetString(165908),
				StringTable.GetString(171322),
				StringTable.GetString(171297),
				StringTable.GetString(171273),
				StringTable.GetString(171264),
				StringTable.GetString(171242),
				StringTable.GetString(171214),
				StringTable.GetString(171195),
				StringTable.GetString(171136),
				StringTable.GetString(148494),
				StringTable.GetString(154580),
				StringTable.GetString(154557),
				StringTable.GetString(171042),
				StringTable.GetString(167994),
				StringTable.GetString(154389),
				StringTable.GetString(154363),
				StringTable.GetString(154341),
				StringTable.GetString(154305),
				StringTable.GetString(154252),
				StringTable.GetString(169688),
				StringTable.GetString(169668),
				StringTable.GetString(169648),
				StringTable.GetString(188750),
				StringTable.GetString(190412),
				StringTable.GetString(190338),
				StringTable.GetString(190283)
			};
			// This array lines up with the labels above, including the distinct unit string at the
			// position of the first added row.
			units = new string[]
			{
				"",
				StringTable.GetString(190146),
				StringTable.GetString(190146),
				StringTable.GetString(190146),
				StringTable.GetString(194721),
				"",
				StringTable.GetString(194714),
				StringTable.GetString(194714),
				StringTable.GetString(194711),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194697),
				"",
				StringTable.GetString(194688),
				"",
				StringTable.GetString(194688),
				StringTable.GetString(194714),
				StringTable.GetString(194714),
				StringTable.GetString(194721),
				StringTable.GetString(194721),
				StringTable.GetString(194714),
				StringTable.GetString(194714),
				"",
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(153958),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				StringTable.GetString(194702),
				"",
				"",
				"",
				""
			};
			// As in the other non-matching layout, the grouped-row key is absent, so every row
			// here is a label-only row or a plain value row.
			keys = new string[]
			{
				"",
				StringTable.GetString(196554),
				StringTable.GetString(134812),
				StringTable.GetString(134804),
				StringTable.GetString(134505),
				"",
				StringTable.GetString(134466),
				StringTable.GetString(134457),
				StringTable.GetString(134450),
				StringTable.GetString(166103),
				StringTable.GetString(134258),
				StringTable.GetString(134237),
				StringTable.GetString(134221),
				StringTable.GetString(134211),
				StringTable.GetString(134203),
				StringTable.GetString(139181),
				StringTable.GetString(139153),
				StringTable.GetString(139134),
				StringTable.GetString(139107),
				StringTable.GetString(139087),
				StringTable.GetString(139067),
				StringTable.GetString(139052),
				StringTable.GetString(139042),
				StringTable.GetString(139027),
				StringTable.GetString(139874),
				StringTable.GetString(139410),
				"",
				StringTable.GetString(153757),
				StringTable.GetString(153730),
				StringTable.GetString(155439),
				StringTable.GetString(155431),
				"",
				StringTable.GetString(148776),
				StringTable.GetString(148758),
				StringTable.GetString(148581),
				StringTable.GetString(148578),
				StringTable.GetString(148572),
				StringTable.GetString(148564)
			};
			// This array lines up with the keys of this layout entry for entry.
			formats = new string[]
			{
				"",
				"",
				"",
				"",
				"",
				"",
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194665),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194624),
				StringTable.GetString(194624),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194624),
				StringTable.GetString(194624),
				StringTable.GetString(194624),
				StringTable.GetString(194645),
				StringTable.GetString(194665),
				"",
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				"",
				StringTable.GetString(194645),
				StringTable.GetString(194645),
				"",
				StringTable.GetString(194665),
				StringTable.GetString(194645),
				StringTable.GetString(194645)
			};
		}

		// Two rows are inserted only when both conditions hold. Each array goes through the same
		// steps so the entries stay lined up.
		if (ReportContext.dus(StringTable.GetString(157654)))
		{
			if (ReportContext.InsertExtraRows)
			{
				List<string> list = SelfInstanceHolder162.qzd(labels);
				// Both inserts use index 8, so the second one pushes the first down. With original
				// entry X at 8, inserting A gives A, X, and then inserting B gives B, A, X at 8,
				// 9, 10. Every later row moves down by two.
				SelfInstanceHolder163.qzf(list, 8, StringTable.GetString(157615));
				SelfInstanceHolder163.qzf(list, 8, StringTable.GetString(157599));
				labels = SelfInstanceHolder164.qzh(list);
				List<string> list2 = SelfInstanceHolder162.qzd(units);
				SelfInstanceHolder163.qzf(list2, 8, StringTable.GetString(194714));
				SelfInstanceHolder163.qzf(list2, 8, StringTable.GetString(194714));
				units = SelfInstanceHolder164.qzh(list2);
				List<string> list3 = SelfInstanceHolder162.qzd(keys);
				SelfInstanceHolder163.qzf(list3, 8, StringTable.GetString(157575));
				SelfInstanceHolder163.qzf(list3, 8, StringTable.GetString(157541));
				keys = SelfInstanceHolder164.qzh(list3);
				List<string> list4 = SelfInstanceHolder162.qzd(formats);
				SelfInstanceHolder163.qzf(list4, 8, StringTable.GetString(194665));
				SelfInstanceHolder163.qzf(list4, 8, StringTable.GetString(194665));
				formats = SelfInstanceHolder164.qzh(list4);
			}
		}
		// Measuring one fixed string with BaseFont sets the grid: its width becomes the label
		// column width, and its height becomes the row height for the whole page.
		CurrentText = StringTable.GetString(190412);
		textSize = graphics.ebf(CurrentText, BaseFont);
		labelWidth = SizeReader.sje(ref textSize);
		ReservedHeight = SizeHelper.qmh(ref textSize);
		// Value columns are a fixed fraction of the label width. The unit column uses columnWidth
		// / ohe(157) consistently, both here and below.
		columnWidth = labelWidth / ConstantProvider.ohe(163);

		// This moves past the label column and the unit column, so the title starts where the
		// value columns begin.
		xPos += labelWidth + columnWidth / ConstantProvider.ohe(157);

		string headerText = StringTable.GetString(157174);

		// The default header text is replaced only when the first setting holds. The second
		// setting then chooses between two alternatives.
		if (SelfInstanceHolder176.rag(ReportContext.Settings, StringTable.GetString(157150)))
		{
			if (!SelfInstanceHolder176.rag(ReportContext.Settings, StringTable.GetString(157042)))
			{
				headerText = StringTable.GetString(157029);
			}
			else
			{
				headerText = StringTable.GetString(157011);
			}
		}
		// The title printer gets the current paging state and returns the new YPosition, so rows
		// are drawn below whatever it printed.
		YPosition = ReportContext.TitlePrinter.gqb(e, BaseFont, BoldFont, TextBrush, BorderPen, CurrentPageRow, GroupRows, YPosition, PreviousRemaining, columnWidth, labelWidth, xPos, headerText);
		// This xPos is only advanced inside the counting loop that follows. Each row resets xPos
		// to the margin before drawing.
		xPos += labelWidth + columnWidth / ConstantProvider.ohe(157);
		int columnCount = 0;
		// This loop only counts how many value columns the page holds. For example, with 20 group
		// columns, PreviousRemaining 10 and ColumnsPerPage 6, it visits indexes 0, 1, 2, 10, 11,
		// 12, 13 and stops with columnCount 7 and RemainingRows 14.
		for (int i = 0; i < ListCounter.qdr(GroupRows); i = checked(i + 1))
		{
			xPos += columnWidth;
			RemainingRows = checked(RemainingRows + 1);
			columnCount = checked(columnCount + 1);
			// Adding 3 to both sides does not change the result. The loop stops once more than ColumnsPerPage
			// columns have been counted. Because the arithmetic is checked, an extreme ColumnsPerPage value
			// throws an overflow exception here instead of wrapping around.
			if (checked(columnCount + 3 > ReportContext.ColumnsPerPage + 3))
			{
				break;
			}
			// After the third column (index 2), the index jumps to PreviousRemaining; the loop
			// increment makes the next index exactly PreviousRemaining. The first three columns
			// therefore appear on every page, followed by the columns where the previous page
			// stopped.
			if (PreviousRemaining > 0 && i == 2)
			{
				i = checked(PreviousRemaining - 1);
				RemainingRows = PreviousRemaining;
			}
		}

		// spanWidth covers the unit column plus every counted value column. With columnCount 7, it
		// is seven column widths plus the unit width.
		spanWidth = columnWidth * columnCount + columnWidth / ConstantProvider.ohe(157);
		// Every group column starts out flagged as having no value. The has-value row later sets
		// these flags, and rows after it read them.
		Dictionary<string, bool> columnHasValue = BoolMapFactory.qfv();
		for (int j = 0; j < ListCounter.qdr(GroupRows); j = checked(j + 1))
		{
			SelfInstanceHolder112.qvh(columnHasValue, ObjectToString.ovo(ListAccess.qdb(GroupRows, j)), false);
		}
		// Rows before index 5 are skipped. Each pass draws the label cell, then at most one branch
		// of value cells, and then moves YPosition down one row.
		for (int k = 5; k < labels.Length; k = checked(k + 1))
		{
			xPos = MarginMath.sur(margins);
			CurrentText = labels[k];

			// Label-only rows and the grouped row get a filled label cell. Every row gets an
			// outline and near-aligned label text.
			if (StringEquality.pmg(keys[k], "") || StringEquality.pmg(keys[k], StringTable.GetString(148823)))
			{
				graphics.ebc(TextBrush, xPos, YPosition, labelWidth, ReservedHeight);
			}
			graphics.ebd(BorderPen, xPos, YPosition, labelWidth, ReservedHeight);
			graphics.ebe(CurrentText, BaseFont, BrushProvider.qmb(), xPos, YPosition, nearFormat);
			xPos += labelWidth;

			// The grouped row's CurrentPageRow entry is cast to a dictionary of group names. Each
			// group maps column names to numbers.
			if (StringEquality.pmg(keys[k], StringTable.GetString(148823)))
			{
				Dictionary<string, Dictionary<string, float>> groupedValues = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(CurrentPageRow, keys[k]);
				// With no groups, only the label line is drawn and the normal one-row advance
				// follows.
				if (SelfInstanceHolder165.qzj(groupedValues) > 0)
				{
					// The label keeps a line of its own, and the sub-rows start one row lower.
					YPosition += ReservedHeight;
					Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator = groupedValues.Keys.GetEnumerator();
					try
					{
						while (SelfInstanceHolder173.qzz(ref enumerator))
						{
							string groupName = SelfInstanceHolder172.qzx(ref enumerator);
							xPos = MarginMath.sur(margins);
							CurrentText = groupName;
							// The group name's outline covers both the label and the unit column,
							// because sub-rows have no unit cell.
							graphics.ebd(BorderPen, xPos, YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), ReservedHeight);
							graphics.ebe(groupName, BaseFont, BrushProvider.qmb(), xPos, YPosition, nearFormat);
							// A second text built from the group's culture label is drawn on the
							// same line, offset to the right by a fraction of columnWidth.
							graphics.ebe(StringJoiner.ConcatThree(StringTable.GetString(156993), CultureTags.GetLabel(groupName, ReportContext), StringTable.GetString(156955)), BaseFont, BrushProvider.qmb(), xPos + columnWidth / ConstantProvider.ohe(3), YPosition, nearFormat);
							xPos += labelWidth;
							xPos += columnWidth / ConstantProvider.ohe(157);
							// A column whose name is absent from this group's values gets an
							// outline but no text.
							Dictionary<string, float> values = groupedValues[groupName];
							// Each sub-row restarts the column count and applies the same ColumnsPerPage
							// limit and index jump as the main rows. This keeps sub-row cells
							// under the matching column headers.
							RemainingRows = 0;
							columnCount = 0;
							for (int l = 0; l < ListCounter.qdr(GroupRows); l = checked(l + 1))
							{
								CurrentText = ObjectToString.ovo(ListAccess.qdb(GroupRows, l));
								graphics.ebd(BorderPen, xPos, YPosition, columnWidth, ReservedHeight);
								if (ContainsCheck.qhr(values, CurrentText))
								{
									float value = DictionaryGetter.qdn(values, CurrentText);
									// Numbers use the same format as the whole-number rows.
									// Results matching any of the listed strings are shown blank.
									CurrentText = FloatFormatter.qen(ref value, StringTable.GetString(194665));
									if (StringEquality.pmg(CurrentText, StringTable.GetString(231938)) || StringEquality.pmg(CurrentText, StringTable.GetString(231910)) || StringEquality.pmg(CurrentText, StringTable.GetString(231689)) || StringEquality.pmg(CurrentText, StringTable.GetString(231661)))
									{
										CurrentText = "";
									}
									// The cell's right edge is passed with the far format,
									// matching how plain value rows place their numbers.
									graphics.ebe(CurrentText, BaseFont, BrushProvider.qmb(), xPos + columnWidth, YPosition, farFormat);
								}
								xPos += columnWidth;
								RemainingRows = checked(RemainingRows + 1);
								columnCount = checked(columnCount + 1);
								if (columnCount > ReportContext.ColumnsPerPage)
								{
									break;
								}
								if (PreviousRemaining > 0 && l == 2)
								{
									l = checked(PreviousRemaining - 1);
									RemainingRows = PreviousRemaining;
								}
							}
							YPosition += ReservedHeight;
						}
					}
					finally
					{
						// Disposing in finally matches what a foreach over the keys would do, even
						// when drawing throws.
						enumerator.Dispose();
					}
					// This cancels the extra advance so the shared advance at the end of the row
					// loop lands correctly. With 3 groups: +1 row for the label, +3 for the
					// sub-rows, -1 here, +1 after, giving 4 rows in total.
					YPosition -= ReservedHeight;
				}
			}
			else if (StringComparer2.pho(keys[k], ""))
			{
				CurrentText = units[k];
				// From index 31 on, the unit outline is widened to spanWidth, so one rectangle
				// surrounds the unit and all value cells of the row.
				if (k < 31)
				{
					graphics.ebd(BorderPen, xPos, YPosition, columnWidth / ConstantProvider.ohe(157), ReservedHeight);
				}
				else
				{
					graphics.ebd(BorderPen, xPos, YPosition, spanWidth, ReservedHeight);
				}
				// The unit text is drawn far-aligned at the right edge of the unit column, then
				// xPos moves to the first value column.
				graphics.ebe(CurrentText, BaseFont, BrushProvider.qmb(), xPos + columnWidth / ConstantProvider.ohe(157), YPosition, farFormat);
				xPos += columnWidth / ConstantProvider.ohe(157);
				CurrentText = keys[k];
				// The row's values are a hashtable keyed by column name, taken from CurrentPageRow
				// under this row's key.
				rowTable = (Hashtable)HashtableReader.ppc(CurrentPageRow, CurrentText);
				// The counters are reset so this row applies the same column limit and index jump
				// as the counting loop, keeping its cells under the counted columns.
				RemainingRows = 0;
				columnCount = 0;
				for (int m = 0; m < ListCounter.qdr(GroupRows); m = checked(m + 1))
				{
					CurrentText = ObjectToString.ovo(ListAccess.qdb(GroupRows, m));
					if (k > 0 && k < 5 && m > 2)
					{
						CurrentText = CultureTags.NormalizeCulture(CurrentText);
					}
					// A column name missing from rowTable produces an empty cell. Its outline is
					// still drawn, so the grid stays intact.
					if (KeyChecker.ppa(rowTable, CurrentText))
					{
						CurrentText = ObjectToString.ovo(HashtableReader.ppc(rowTable, CurrentText));
						// The has-value row records per column whether there is real text.
						// Whitespace-only text, or text equal to one listed string, counts as no
						// value.
						if (StringEquality.pmg(ObjectToString.ovo(keys[k]), StringTable.GetString(134466)))
						{
							if (StringEquality.pmg(StringTrimmer.pmy(CurrentText), "") || StringEquality.pmg(CurrentText, StringTable.GetString(231689)))
							{
								SelfInstanceHolder039.qpr(columnHasValue, ObjectToString.ovo(ListAccess.qdb(GroupRows, m)), false);
							}
							else
							{
								SelfInstanceHolder039.qpr(columnHasValue, ObjectToString.ovo(ListAccess.qdb(GroupRows, m)), true);
							}
						}
						// Columns without a value are blanked on every later row when LayoutType
						// is below 2. With LayoutType 2, only rows above the row keyed 139410 are
						// blanked; if that key is absent, IndexOf returns -1 and nothing is
						// blanked.
						if (k > 5)
						{
							bool hasValue = SelfInstanceHolder034.qph(columnHasValue, ObjectToString.ovo(ListAccess.qdb(GroupRows, m)));
							if ((!hasValue && ReportContext.LayoutType < 2) || (!hasValue && ReportContext.LayoutType == 2 && k < Array.IndexOf<string>(keys, StringTable.GetString(139410))))
							{
								CurrentText = "";
							}
						}
						// With LayoutType 2, two specific rows are always shown blank, whatever
						// their stored value.
						if (ReportContext.LayoutType == 2)
						{
							if (StringEquality.pmg(ObjectToString.ovo(keys[k]), StringTable.GetString(139181)) || StringEquality.pmg(ObjectToString.ovo(keys[k]), StringTable.GetString(139153)))
							{
								CurrentText = "";
							}
						}
						// This row is blanked in columns whose name is checked against one listed
						// string.
						if (StringEquality.pmg(ObjectToString.ovo(keys[k]), StringTable.GetString(139433)) && StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(GroupRows, m)), StringTable.GetString(231167)))
						{
							CurrentText = "";
						}
						// With a non-empty format, the text goes through ParseDouble and
						// FormatDouble. The blanking checks that follow therefore compare the
						// formatted result.
						if (StringComparer2.pho(formats[k], ""))
						{
							CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CurrentText), formats[k]);
						}
						// After formatting, results equal to any of five listed strings are shown
						// as blank cells.
						if (StringEquality.pmg(CurrentText, StringTable.GetString(231938)) || StringEquality.pmg(CurrentText, StringTable.GetString(231910)) || StringEquality.pmg(CurrentText, StringTable.GetString(231689)) || StringEquality.pmg(CurrentText, StringTable.GetString(231661)) || StringEquality.pmg(CurrentText, StringTable.GetString(230532)))
						{
							CurrentText = "";
						}
						// This row stays empty in the first three columns, the ones repeated on
						// every page.
						if (StringEquality.pmg(keys[k], StringTable.GetString(155431)) && m < 3)
						{
							CurrentText = "";
						}
					}
					else
					{
						CurrentText = "";
					}
					// Rows before index 33 outline each value cell. Later rows rely only on the
					// spanning outline drawn around the unit cell.
					if (k < 33)
					{
						graphics.ebd(BorderPen, xPos, YPosition, columnWidth, ReservedHeight);
					}
					graphics.ebe(CurrentText, BaseFont, BrushProvider.qmb(), xPos + columnWidth, YPosition, farFormat);
					xPos += columnWidth;
					RemainingRows = checked(RemainingRows + 1);
					columnCount = checked(columnCount + 1);
					// This is the same stopping rule as the counting loop, so this row ends at the
					// same column the span width was computed for.
					if (checked(columnCount + 3 > ReportContext.ColumnsPerPage + 3))
					{
						break;
					}
					// This is the same jump to PreviousRemaining as in the counting loop. It
					// leaves RemainingRows just past the last column drawn, ready for the next
					// page.
					if (PreviousRemaining > 0 && m == 2)
					{
						m = checked(PreviousRemaining - 1);
						RemainingRows = PreviousRemaining;
					}
				}
			}
			// Every row, label-only ones included, advances by exactly one ReservedHeight here.
			YPosition += ReservedHeight;
		}
		// These calls run only after the whole page is drawn, and only when pages are not taken
		// from storage and export rows are being collected.
		if (!ReportContext.UseStoredPages)
		{
			if (ReportContext.CollectExportRows)
			{
				QueueFullBackups();
				// When the current group's sorted totals hold exactly one entry, TitleText is set
				// from the first report row before the second QueueFullBackups call.
				if (KeyChecker.ppa(ReportContext.GroupTotals, CurrentGroupKey) && SortedCountHelper.syd((SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportContext.GroupTotals, CurrentGroupKey)) == 1)
				{
					TitleText = ObjectToString.ovo(ListAccess.qdb(ReportRows, 0));
					QueueFullBackups();
				}
				// QueueLogBackups runs only when PageLimit is exactly 1.
				if (PageLimit == 1)
				{
					QueueLogBackups();
				}
			}
		}
	}
}
