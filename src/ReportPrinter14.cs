/*
 * Prints a report one group key at a time, each key getting a header block and a banded table of
 * accumulated measures, and continuing onto extra pages when the bands do not fit. PrintPage is
 * the per-page entry point. On the first call it builds the band list, the sorted group keys and
 * an empty level map per band. On each call it picks the key at PageCursor and runs BuildBands,
 * PrintHeader and PrintTable in that order. BuildBands expands the key's records into lines
 * through BuildRowLines and sums them into PageBands with AddMeasurement. PrintHeader and
 * PrintTable then read pageValues and PageBands to draw. CursorY, PageCursor and bandStart carry
 * position between these methods and across calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// Holds layout and accumulation state between calls. One instance has to serve every page of a
/// job, because groupKeys, bandNames and PageBands are built only while they are empty, and
/// PageCursor and bandStart hold the resume point.
/// </summary>
internal sealed class ReportPrinter14
{
	/// <summary>
	/// Font for every cell text drawn here and for the column widths measured in PrintPage. Nothing
	/// in this class assigns it, so it must be set before PrintPage runs.
	/// </summary>
	internal Font BodyFont;

	/// <summary>
	/// Measures header and band-title widths in PrintTable and is passed to the title printer. The
	/// text itself is drawn in BodyFont, so column widths come from the bold measure.
	/// </summary>
	internal Font BoldFont;

	internal Font TitleFont;

	/// <summary>
	/// Distinct group keys taken from item records and sorted with ColumnSorter. Each entry is
	/// printed as one page, or as a run of pages when its bands overflow, and PageCursor indexes
	/// it. It is filled only while empty, so it persists across PrintPage calls.
	/// </summary>
	private List<string> groupKeys = ListFactory3.qdf();

	/// <summary>
	/// Scratch slot for the record being examined in PrintPage's loops. Each iteration overwrites
	/// it.
	/// </summary>
	private Hashtable currentRecord = HashtableFactory.qer();

	private Hashtable spareTable = HashtableFactory.qer();

	private Hashtable spareTable2 = HashtableFactory.qer();

	/// <summary>
	/// Per-key values stored under StringTable names: the key, page number, header total, stored
	/// count and extra value. BuildBands clears and reseeds it for each key. PrintHeader adds
	/// missing entries, and PrintPage copies it into PageRows.
	/// </summary>
	private Hashtable pageValues = HashtableFactory.qer();

	/// <summary>
	/// Ordered band names for the table: three fixed names first, then the order-record keys placed
	/// by CultureTags.InsertColumn. Every name also keys a level map in PageBands. It is rebuilt
	/// only when empty.
	/// </summary>
	private ArrayList bandNames = ListFactory2.qcv();

	private ArrayList spareList = ListFactory2.qcv();

	private ArrayList subtotalKeys = ListFactory2.qcv();

	private ArrayList spareList2 = ListFactory2.qcv();

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedTables = NestedDictionaryFactory.qfz();

	/// <summary>
	/// Ordered set of the distinct order-record keys met while building bands. Each value is the
	/// same fixed string, and only the keys are read, as input to the band ordering.
	/// </summary>
	private OrderedDictionary bandKeys = SelfInstanceHolder193.rbo();

	/// <summary>
	/// Snapshots of pageValues keyed by PageCursor, written by PrintPage only when
	/// ReportData.UseStoredPages is false.
	/// </summary>
	internal Dictionary<int, Hashtable> PageRows = SelfInstanceHolder540.scj();

	/// <summary>
	/// Optional rows that supply the scaling factor, divisor, extra value and stored count in
	/// BuildBands. When null, those values keep their per-detail reset values.
	/// </summary>
	internal Dictionary<int, Hashtable> ColumnRows;

	/// <summary>
	/// Maps band name to level to measure name to value. Levels come from settings or level
	/// records, plus one extra key, ConstantProvider.ohe(180), that serves as the total row.
	/// BuildBands adds every line to that total row, and PrintTable fills it with cellBrush.
	/// </summary>
	internal OrderedDictionary PageBands = SelfInstanceHolder193.rbo();

	internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> MeasureTable = SelfInstanceHolder192.rbm();

	/// <summary>
	/// Row labels for the level column, keyed by the level formatted with
	/// SelfInstanceHolder082.qsz. Each insert is guarded by a contains check, so the first label
	/// stored for a formatted level is kept.
	/// </summary>
	internal Dictionary<string, string> FormattedValues = DictionaryFactory4.qfj();

	private string[] columnNames = new string[]
	{
		StringTable.GetString(258917), StringTable.GetString(258900), StringTable.GetString(258897), StringTable.GetString(258892), StringTable.GetString(258889),
		StringTable.GetString(258884), StringTable.GetString(258881), StringTable.GetString(258876), StringTable.GetString(258873), StringTable.GetString(258870),
		StringTable.GetString(258867), StringTable.GetString(258864), StringTable.GetString(258861), StringTable.GetString(258858), StringTable.GetString(258855)
	};

	/// <summary>
	/// Read from the settings record. When it equals ConstantProvider.ohc(3), levels are generated
	/// from start to end by step. Otherwise they are loaded from level records.
	/// </summary>
	private int bandMode;

	/// <summary>
	/// When it equals ConstantProvider.ohc(3), headers get one unit suffix instead of the other.
	/// BuildBands also divides level text by ConstantProvider.ohe(182) and multiplies band limits
	/// by the same constant.
	/// </summary>
	private int unitMode;

	/// <summary>
	/// Zero makes BuildBands compare band limits against the second field of each line. Any other
	/// value uses the first field.
	/// </summary>
	private int levelSource;

	/// <summary>
	/// Formatted into the page-number cell only when pageValues has no entry for it yet, so a
	/// stored value takes precedence.
	/// </summary>
	private int pageNumber;

	/// <summary>
	/// Chooses the PrintHeader total branch: one value sums GroupTotals for the key, and larger
	/// values pick an entry of subtotalKeys.
	/// </summary>
	private int subtotalIndex;

	/// <summary>
	/// Index into bandNames where PrintTable starts drawing. It is set past the last drawn band
	/// when the next band would not fit, so the same key continues on the following page. It is
	/// reset when all bands have been drawn.
	/// </summary>
	private int bandStart;

	/// <summary>
	/// Estimated rows per band, grown for each level added while the first band is being built.
	/// PrintTable multiplies it by the row height to predict whether the next band fits on the
	/// page.
	/// </summary>
	private int bandRowCount;

	/// <summary>
	/// Amount shown in the subtotal branch of PrintHeader, formatted with the same pattern as the
	/// summed total.
	/// </summary>
	private float subtotalAmount;

	/// <summary>
	/// Raised by PrintPage in the call that moves PageCursor to the end of groupKeys, and exposed
	/// through IsComplete.
	/// </summary>
	internal bool IsFinished;

	/// <summary>
	/// The three deduct flags are loaded from settings as a field equal to a marker string. When a
	/// flag is set, BuildBands subtracts the matching share cut from each line's net value.
	/// </summary>
	private bool deductThird = ConstantProvider.ohc(3) != 0;

	private bool deductFirst = ConstantProvider.ohc(3) != 0;

	private bool deductSecond = ConstantProvider.ohc(3) != 0;

	private string headerText = "";

	private string totalText = "";

	private string totalLabel = "";

	/// <summary>
	/// Scratch text reused by every cell in all drawing methods, and reassigned before each measure
	/// and draw. In PrintHeader the total is appended to the label text it still holds at that
	/// point.
	/// </summary>
	private string cellText;

	/// <summary>
	/// Group key being printed. PrintPage sets it from groupKeys, and PrintHeader may replace it
	/// with the key stored in pageValues.
	/// </summary>
	private string currentKey;

	private float leftEdge;

	/// <summary>
	/// Vertical drawing position. It restarts from the margin bounds on every PrintPage call and is
	/// advanced row by row by the title printer, PrintHeader and PrintTable.
	/// </summary>
	internal float CursorY;

	private float columnWidth1;

	private float columnWidth2;

	private float columnWidth3;

	private float columnWidth4;

	private float lineHeight;

	private float tableTop;

	private float headerTop;

	/// <summary>
	/// Index into groupKeys of the key to print. PrintTable steps it back when bands overflow, so
	/// PrintPage's increment leaves it on the same key for the next page.
	/// </summary>
	internal int PageCursor;

	internal int ColumnCount = ConstantProvider.ohc(15);

	/// <summary>
	/// Advanced on every PrintPage call, passed to the title printer, and reset with PageCursor
	/// after the last key.
	/// </summary>
	internal int SectionCounter;

	private bool tablePending = ConstantProvider.ohc(3) != 0;

	/// <summary>
	/// Outline pen for every drawn cell, including unfilled value cells.
	/// </summary>
	internal Pen BorderPen;

	internal Pen GridPen;

	internal Pen SeparatorPen;

	internal Color BackgroundColor = SelfInstanceHolder471.rxb();

	/// <summary>
	/// Source of settings and lookup tables such as ColumnOrder, GroupTotals, ItemLines and the
	/// thresholds, and of PageCounter and UseStoredPages. It is dereferenced without null checks,
	/// so it must be set before printing.
	/// </summary>
	internal ReportModel ReportData;

	/// <summary>
	/// Record loader behind every query here. Its Load and Fill calls return false on failure, and
	/// each caller handles that in its own way.
	/// </summary>
	internal RecordLoader ReportSource;

	/// <summary>
	/// Fill for leading label cells and for the band title rows.
	/// </summary>
	private SolidBrush headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());

	/// <summary>
	/// Fill for secondary label cells, the table title and total-level rows. Its color is built
	/// from one constant used for all three channels.
	/// </summary>
	private SolidBrush cellBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));

	/// <summary>
	/// Prints one page. It builds the shared caches on demand, then draws the key at PageCursor and
	/// moves on. A call made with PageCursor already past the keys draws nothing but still advances
	/// the counters.
	/// </summary>
	internal void PrintPage(ref PrintPageEventArgs args)
	{
		SizeF textSize = default(SizeF);
		int index = ConstantProvider.ohc(1);
		ArrayList records = ListFactory2.qcv();
		// The four column widths are measured from fixed strings in BodyFont on this page's
		// graphics. lineHeight takes the height of the last of these measures.
		textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(258821), BodyFont);
		columnWidth1 = SizeReader.sje(ref textSize);
		textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(199775), BodyFont);
		columnWidth2 = SizeReader.sje(ref textSize);
		textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(199770), BodyFont);
		columnWidth3 = SizeReader.sje(ref textSize);
		textSize = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(199784), BodyFont);
		columnWidth4 = SizeReader.sje(ref textSize);
		lineHeight = SizeHelper.qmh(ref textSize);
		Rectangle bounds = MarginCalculator.sub(args);
		// CursorY restarts from the page's margin bounds, so nothing drawn on the previous page
		// shifts this one.
		CursorY = HeightCalculator.sni(ref bounds);
		// An empty bandNames marks the first call, and the band list is built once here.
		if (ListCounter.qdr(bandNames) == 0)
		{
			// bandKeys is cleared so a rebuild reflects only the order records loaded now. If the
			// load fails, only the three fixed bands result.
			DictClearer.suf(bandKeys);
			if (ReportSource.LoadOrders(ref records, "", "", ConstantProvider.ohc(1) != 0))
			{
				for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(records); index = checked(index + ConstantProvider.ohc(3)))
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, index);
					// Records without the key field are skipped, and a key already present is not
					// added again. bandKeys therefore keeps the first-seen order of the distinct
					// values.
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(199761)) && !SelfInstanceHolder403.rrv(bandKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(199761)))))
					{
						SelfInstanceHolder073.qsh(bandKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(199761))), StringTable.GetString(199756));
					}
				}
			}
			// The three fixed band names always come first. The ordered order-record keys follow.
			ListClearer.qet(bandNames);
			ListAppender.qex(bandNames, StringTable.GetString(199754));
			ListAppender.qex(bandNames, StringTable.GetString(199748));
			ListAppender.qex(bandNames, StringTable.GetString(199740));
			ArrayList orderedBands = ListFactory2.qcv();
			IEnumerator keys = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(bandKeys));
			try
			{
				while (EnumeratorMover.opj(keys))
				{
					string key = (string)EnumeratorCurrent2.pei(keys);
					// Each key is placed by InsertColumn at its position in
					// ReportData.ColumnOrder, as found by SelfInstanceHolder405.rrz, shifted by a
					// constant offset. The result follows ColumnOrder rather than load order.
					CultureTags.InsertColumn(ref orderedBands, checked(SelfInstanceHolder405.rrz(ReportData.ColumnOrder, key) + ConstantProvider.ohc(12)), key, ReportData);
				}
			}
			finally
			{
				// Standard disposal of a non-generic enumerator, which may or may not implement
				// IDisposable.
				IDisposable disposable = keys as IDisposable;
				if (disposable != null)
				{
					DisposeHelper.ont(disposable);
				}
			}
			for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(orderedBands); i = checked(i + ConstantProvider.ohc(3)))
			{
				// Entries that NullChecker.pgy flags are not appended, so only named bands follow
				// the fixed ones.
				if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(orderedBands, i))))
				{
					ListAppender.qex(bandNames, ListAccess.qdb(orderedBands, i));
				}
			}
		}
		// Group keys are loaded and sorted once. An empty list means they have not been built yet.
		if (ListCounter2.qel(groupKeys) == 0)
		{
			// If the items cannot be loaded, an error box is shown and the page is closed.
			// groupKeys stays empty, so the next call tries the load again.
			if (!ReportSource.LoadItems(ref records, "", ""))
			{
				MessageDisplay.qef(StringTable.GetString(199726), StringTable.GetString(201654), MessageBoxButtons.OK, MessageBoxIcon.Error);
				PageEndMarker.sud(args, ConstantProvider.ohc(3) != 0);
				return;
			}
			for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(records); index = checked(index + ConstantProvider.ohc(3)))
			{
				currentRecord = (Hashtable)ListAccess.qdb(records, index);
				// Same dedupe as for bands. Records lacking the key field are ignored, and each
				// key is added once.
				if (KeyChecker.ppa(currentRecord, StringTable.GetString(199761)) && !ListContains.qdl(groupKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(199761)))))
				{
					ListAdder.qdh(groupKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(199761))));
				}
			}
			// Sorting fixes the page order: keys print in ColumnSorter order, not in load order.
			ColumnSorter sorter = new ColumnSorter();
			ListSorter.svx(groupKeys, sorter);
		}
		// Level maps are created once per band. BuildBands later only resets and refills their
		// inner dictionaries.
		if (SelfInstanceHolder195.rbs(PageBands) == 0)
		{
			bandRowCount = ConstantProvider.ohc(1);
			for (int band = ConstantProvider.ohc(1); band < ListCounter.qdr(bandNames); band = checked(band + ConstantProvider.ohc(3)))
			{
				float start = ConstantProvider.ohe(0);
				float end = ConstantProvider.ohe(0);
				float step = ConstantProvider.ohe(0);
				SortedDictionary<float, Dictionary<string, float>> levels = bqr.tbd();
				// The settings record is reloaded for every band, and only its first row is read.
				// If it is missing, bandMode and the flags keep their previous values while start,
				// end and step stay at their defaults for this band.
				if (ReportSource.FillRecordMaps(ref records, StringTable.GetString(224632), StringTable.GetString(224604), "", ConstantProvider.ohc(1) != 0) && ListCounter.qdr(records) > ConstantProvider.ohc(1))
				{
					Hashtable settings = (Hashtable)ListAccess.qdb(records, ConstantProvider.ohc(1));
					bandMode = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(224516))));
					unitMode = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(224594))));
					levelSource = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(222097))));
					start = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(222054))));
					end = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(224543))));
					step = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(222133))));
					// Each flag is true only when its settings field equals the marker string, so
					// a missing field leaves it false.
					deductFirst = StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(222163))), StringTable.GetString(199756));
					deductThird = StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(222020))), StringTable.GetString(199756));
					deductSecond = StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(223164))), StringTable.GetString(199756));
				}
				if (bandMode == ConstantProvider.ohc(3))
				{
					// Example: start 10, end 30 and step 10 add levels 10, 20 and 30. Level 30's
					// label joins its own text with the text for 40. The step must be positive:
					// with zero the second Add throws on a duplicate key, and with a negative step
					// level never passes end.
					float level = start;
					while (level <= end)
					{
						levels.Add(level, DictionaryFactory.qcz());
						string fromText = SelfInstanceHolder082.qsz(ref level);
						float next = level + step;
						string toText = SelfInstanceHolder082.qsz(ref next);
						// toText is left-padded with a fixed string until its length reaches a
						// constant, so labels line up in the level column.
						while (StringLength.oox(toText) < ConstantProvider.ohc(17))
						{
							toText = StringAppender.ovq(StringTable.GetString(223131), toText);
						}
						// The contains check keeps the first label stored for a formatted level,
						// so a later band or key cannot overwrite it.
						if (!DictionaryChecker.qgv(FormattedValues, ObjectToString.ovo(SelfInstanceHolder082.qsz(ref level))))
						{
							ColumnDictionaryAdder.qgn(FormattedValues, SelfInstanceHolder082.qsz(ref level), StringJoiner.ConcatThree(fromText, StringTable.GetString(223129), toText));
						}
						// Rows are counted only while building the first band. Later bands add the
						// same levels, so counting them again would inflate the page-fit estimate.
						if (band == 0)
						{
							bandRowCount = checked(bandRowCount + ConstantProvider.ohc(3));
						}
						level += step;
					}
					// The total level is added after the regular ones. SortedDictionary.Add throws
					// if a generated or loaded level already equals that key.
					levels.Add(ConstantProvider.ohe(180), DictionaryFactory.qcz());
					if (!DictionaryChecker.qgv(FormattedValues, StringTable.GetString(223125)))
					{
						ColumnDictionaryAdder.qgn(FormattedValues, StringTable.GetString(223125), StringTable.GetString(199754));
					}
					// levels is created anew for each band, so no two bands share inner
					// dictionaries. A repeated band name keeps its first map.
					if (!SelfInstanceHolder403.rrv(PageBands, ObjectToString.ovo(ListAccess.qdb(bandNames, band))))
					{
						SelfInstanceHolder073.qsh(PageBands, ObjectToString.ovo(ListAccess.qdb(bandNames, band)), new SortedDictionary<float, Dictionary<string, float>>(new SortedDictionary<float, Dictionary<string, float>>(levels)));
					}
				}
				else if (ReportSource.FillRecordMaps(ref records, StringTable.GetString(223118), StringTable.GetString(223094), "", ConstantProvider.ohc(1) != 0))
				{
					// Each level record yields one level and its label. A duplicate level value
					// makes Add throw.
					for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(records); index = checked(index + ConstantProvider.ohc(3)))
					{
						Hashtable levelRecord = (Hashtable)ListAccess.qdb(records, index);
						float level = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(levelRecord, StringTable.GetString(223084))));
						// Negative levels are scaled by a constant before being used as keys and
						// formatted for labels.
						if (level < ConstantProvider.ohe(0))
						{
							level *= ConstantProvider.ohe(32);
						}
						levels.Add(level, DictionaryFactory.qcz());
						string labelText = ObjectToString.ovo(HashtableReader.ppc(levelRecord, StringTable.GetString(223052)));
						string levelText = ObjectToString.ovo(HashtableReader.ppc(levelRecord, StringTable.GetString(223084)));
						// The level text is padded to the same width as in the generated branch
						// before it is joined with the record's label.
						while (StringLength.oox(levelText) < ConstantProvider.ohc(17))
						{
							levelText = StringAppender.ovq(StringTable.GetString(223131), levelText);
						}
						if (!DictionaryChecker.qgv(FormattedValues, ObjectToString.ovo(SelfInstanceHolder082.qsz(ref level))))
						{
							ColumnDictionaryAdder.qgn(FormattedValues, SelfInstanceHolder082.qsz(ref level), StringJoiner.ConcatThree(labelText, StringTable.GetString(223129), levelText));
						}
						if (band == 0)
						{
							bandRowCount = checked(bandRowCount + ConstantProvider.ohc(3));
						}
					}
					levels.Add(ConstantProvider.ohe(180), DictionaryFactory.qcz());
					if (!DictionaryChecker.qgv(FormattedValues, StringTable.GetString(223125)))
					{
						ColumnDictionaryAdder.qgn(FormattedValues, StringTable.GetString(223125), StringTable.GetString(199754));
					}
					if (!SelfInstanceHolder403.rrv(PageBands, ObjectToString.ovo(ListAccess.qdb(bandNames, band))))
					{
						SelfInstanceHolder073.qsh(PageBands, ObjectToString.ovo(ListAccess.qdb(bandNames, band)), new SortedDictionary<float, Dictionary<string, float>>(new SortedDictionary<float, Dictionary<string, float>>(levels)));
					}
				}
			}
		}
		// Both counters advance on every call, including calls made after the last key has been
		// printed.
		SectionCounter = checked(SectionCounter + ConstantProvider.ohc(3));
		ReportData.PageCounter = checked(ReportData.PageCounter + ConstantProvider.ohc(3));
		// Work is done only while PageCursor is inside groupKeys.
		if (PageCursor < ListCounter2.qel(groupKeys))
		{
			// The order matters. BuildBands clears and reseeds pageValues and the measures before
			// PrintHeader reads pageValues and before PrintTable reads PageBands. A continuation
			// page repeats BuildBands for the same key.
			currentKey = ObjectToString.ovo(ListIndexer.qep(groupKeys, PageCursor));
			BuildBands();
			PrintHeader(args);
			// On a first pass the group key is recorded and the page values are saved under
			// PageCursor. When ReportData.UseStoredPages is set, the earlier values are reused instead.
			if (!ReportData.UseStoredPages)
			{
				HashtableWriter.qbp(pageValues, StringTable.GetString(222981), currentKey);
				DictionaryPut.suj(PageRows, PageCursor, HashtableCopier.qhj(pageValues));
			}
			tablePending = ConstantProvider.ohc(3) != 0;
			PrintTable(args);
			// A bandStart at or past the last band would skip every band of the next key, so it is
			// reset here.
			if (bandStart >= ListCounter.qdr(bandNames))
			{
				bandStart = ConstantProvider.ohc(1);
			}
			// When PrintTable stepped PageCursor back because of an overflow, this increment
			// returns it to the same key, and bandStart resumes there on the next page.
			PageCursor = checked(PageCursor + ConstantProvider.ohc(3));
			PageAdvancer.sul(args, ConstantProvider.ohc(3) != 0);
		}
		// This check runs in the same call as the last key's page, so IsFinished is raised on that
		// page unless an overflow stepped the cursor back. The cursor and section counter return
		// to their initial values.
		if (PageCursor == ListCounter2.qel(groupKeys))
		{
			PageCursor = ConstantProvider.ohc(1);
			SectionCounter = ConstantProvider.ohc(1);
			IsFinished = ConstantProvider.ohc(3) != 0;
		}
	}

	/// <summary>
	/// Draws the header block for currentKey. A title comes first, then a row of label and value
	/// cells for the key, a looked-up value, the page number and a total. A further row appears
	/// when extra amounts or group totals exist. Values computed here are kept in pageValues, so a
	/// reprint shows the same text.
	/// </summary>
	private void PrintHeader(PrintPageEventArgs args)
	{
		// The shared writer must be pointed at this page's graphics before any draw call, or it
		// would draw on a stale surface.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
		float x = MarginMath.sur(margins);
		float left = MarginMath.sur(margins);
		SizeF textSize = default(SizeF);
		float rowHeight = ConstantProvider.ohe(0);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		leftEdge = MarginMath.sur(margins);
		headerTop = CursorY;
		cellText = StringTable.GetString(298066);
		textSize = writer.ebf(cellText, BodyFont);
		lineHeight = SizeHelper.qmh(ref textSize);
		rowHeight = SizeHelper.qmh(ref textSize);
		// The title printer draws the title block and returns the new CursorY, so the cell row
		// starts below it.
		CursorY = ReportData.TitlePrinter.gqc(StringTable.GetString(298085), args, BodyFont, BoldFont, headerBrush, cellBrush, BorderPen, CursorY, SectionCounter, ConstantProvider.ohc(3) != 0);
		AlignmentSetter.svb(format, StringAlignment.Near);
		x = left;
		// The key is stored once on a first pass. If the entry already exists, or UseStoredPages
		// is set, currentKey is taken from pageValues instead, so a reprint shows the key saved
		// with that page.
		if (!ReportData.UseStoredPages && !KeyChecker.ppa(pageValues, StringTable.GetString(298044)))
		{
			HashtableWriter.qbp(pageValues, StringTable.GetString(298044), currentKey);
		}
		else
		{
			currentKey = ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(298044)));
		}
		ArrayList records = ListFactory2.qcv();
		string firstValue = "";
		string secondValue = "";
		string query = StringJoiner.ConcatThree(StringTable.GetString(298035), currentKey, StringTable.GetString(298006));
		// firstValue comes from the first row of a query built around currentKey. It stays empty
		// when the load fails or returns no rows.
		if (ReportSource.FillRecordMaps(ref records, StringTable.GetString(298001), StringTable.GetString(295409), query, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(records) > ConstantProvider.ohc(1))
		{
			Hashtable record = (Hashtable)ListAccess.qdb(records, ConstantProvider.ohc(1));
			firstValue = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(295386)));
		}
		cellText = StringTable.GetString(295371);
		textSize = writer.ebf(cellText, BodyFont);
		// Cell pattern used throughout: measure the text, fill the rectangle for label cells,
		// outline it with BorderPen, draw the text, and advance x by the measured width. Value
		// cells are outlined but not filled.
		writer.ebc(headerBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref textSize);
		cellText = StringTable.GetString(295212);
		textSize = writer.ebf(cellText, BodyFont);
		writer.ebc(cellBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref textSize);
		cellText = StringJoiner.ConcatThree(currentKey, StringTable.GetString(301987), secondValue);
		textSize = writer.ebf(cellText, BodyFont);
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		// A constant gap separates each label and value pair from the next pair.
		x = x + SizeReader.sje(ref textSize) + ConstantProvider.ohe(11);
		cellText = StringTable.GetString(295345);
		textSize = writer.ebf(cellText, BodyFont);
		writer.ebc(cellBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref textSize);
		cellText = firstValue;
		textSize = writer.ebf(cellText, BodyFont);
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x = x + SizeReader.sje(ref textSize) + ConstantProvider.ohe(11);
		cellText = StringTable.GetString(295361);
		textSize = writer.ebf(cellText, BodyFont);
		writer.ebc(cellBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref textSize);
		// The page number is stored the first time, and every later pass prints the stored text
		// rather than the current pageNumber.
		if (!KeyChecker.ppa(pageValues, StringTable.GetString(302000)))
		{
			cellText = IntToString.pvz(ref pageNumber);
			HashtableWriter.qbp(pageValues, StringTable.GetString(302000), cellText);
		}
		cellText = ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(302000)));
		textSize = writer.ebf(cellText, BodyFont);
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x = x + SizeReader.sje(ref textSize) + ConstantProvider.ohe(11);
		cellText = StringTable.GetString(301919);
		textSize = writer.ebf(cellText, BodyFont);
		writer.ebc(cellBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref textSize);
		if (!ReportData.UseStoredPages && !KeyChecker.ppa(pageValues, StringTable.GetString(301837)))
		{
			// The total is summed only when subtotalIndex has this value and GroupTotals has groups for
			// the key. It is the sum of every amount under every group.
			if (KeyChecker.ppa(ReportData.GroupTotals, currentKey) && subtotalIndex == ConstantProvider.ohc(3))
			{
				// Example: GroupTotals for the key holds group A with amounts "2" and "3" and
				// group B with amount "5". The total is 10.
				float total = ConstantProvider.ohe(0);
				SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportData.GroupTotals, currentKey);
				SortedDictionary<string, Hashtable>.KeyCollection.Enumerator groupNames = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
				try
				{
					while (SelfInstanceHolder031.qpb(ref groupNames))
					{
						string groupName = SelfInstanceHolder030.qoz(ref groupNames);
						Hashtable amounts = DictionaryGetter2.qgt(groups, groupName);
						IEnumerator amountKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(amounts));
						try
						{
							while (EnumeratorMover.opj(amountKeys))
							{
								string amountKey = (string)EnumeratorCurrent2.pei(amountKeys);
								total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(amounts, amountKey)));
							}
						}
						finally
						{
							IDisposable disposable = amountKeys as IDisposable;
							if (disposable != null)
							{
								DisposeHelper.ont(disposable);
							}
						}
					}
				}
				finally
				{
					groupNames.Dispose();
				}
				// The total is appended to the label still held in cellText, so the label and the
				// amount print in one cell.
				cellText = StringJoiner.ConcatThree(cellText, StringTable.GetString(301833), NumberParser2.FormatFloat(total, StringTable.GetString(301826)));
				totalText = NumberParser2.FormatFloat(total, StringTable.GetString(301826));
				totalLabel = "";
				// The total is also kept in pageValues, and the extra row below adds it to the
				// grand sum. That row appears only when this entry exists.
				HashtableWriter.qbp(pageValues, StringTable.GetString(301823), NumberParser2.FormatFloat(total, StringTable.GetString(301826)));
			}
			else if (subtotalIndex > ConstantProvider.ohc(3) && ListCounter.qdr(subtotalKeys) > checked(subtotalIndex - ConstantProvider.ohc(2)))
			{
				// The entry is read at subtotalIndex minus a constant. The count check on the
				// branch keeps that index inside subtotalKeys.
				string subtotalKey = ObjectToString.ovo(ListAccess.qdb(subtotalKeys, checked(subtotalIndex - ConstantProvider.ohc(2))));
				cellText = StringJoiner2.pke(new string[]
				{
					cellText,
					subtotalKey,
					StringTable.GetString(301811),
					CultureTags.GetGroupLabel(ReportData, subtotalKey),
					StringTable.GetString(301807),
					NumberParser2.FormatFloat(subtotalAmount, StringTable.GetString(301826))
				});
				totalLabel = subtotalKey;
				totalText = NumberParser2.FormatFloat(subtotalAmount, StringTable.GetString(301826));
			}
			// The composed text is cached, so a reprint with UseStoredPages shows it without
			// recomputing.
			HashtableWriter.qbp(pageValues, StringTable.GetString(301837), cellText);
		}
		else
		{
			// On a reprint with no stored total text, an empty entry is stored, and the cell is
			// then drawn empty.
			if (!KeyChecker.ppa(pageValues, StringTable.GetString(301837)))
			{
				cellText = "";
				HashtableWriter.qbp(pageValues, StringTable.GetString(301837), cellText);
			}
			cellText = ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(301837)));
		}
		textSize = writer.ebf(cellText, BodyFont);
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		CursorY += rowHeight;
		x = MarginMath.sur(margins);
		// The helper is given the record loader before both total lookups below, which rely on it.
		CultureTags totals = new CultureTags { Helper = ReportSource };
		float extraAmount = ConstantProvider.ohe(0);
		float groupSum = ConstantProvider.ohe(0);
		extraAmount = totals.SumMatchingAmounts(currentKey);
		Dictionary<string, float> groupTotals = totals.GroupTotalsByKey(currentKey);
		// The extra row is drawn only when there is a positive extra amount or a non-trivial set
		// of group totals, and the base total was stored above. Otherwise it is omitted entirely.
		if ((extraAmount > ConstantProvider.ohe(0) || DictionaryCount.swp(groupTotals) > ConstantProvider.ohc(1)) && KeyChecker.ppa(pageValues, StringTable.GetString(301823)))
		{
			cellText = StringTable.GetString(301784);
			textSize = writer.ebf(cellText, BodyFont);
			writer.ebc(headerBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
			writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
			x += SizeReader.sje(ref textSize);
			if (extraAmount > ConstantProvider.ohe(0))
			{
				cellText = StringTable.GetString(301748);
				textSize = writer.ebf(cellText, BodyFont);
				writer.ebc(cellBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
				writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
				writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
				x += SizeReader.sje(ref textSize);
				cellText = NumberParser2.FormatFloat(extraAmount, StringTable.GetString(301826));
				textSize = writer.ebf(cellText, BodyFont);
				writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
				writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
				x = x + SizeReader.sje(ref textSize) + ConstantProvider.ohe(11);
			}
			// Each group total prints as a label and value pair, and its amount also accumulates
			// into groupSum for the grand total.
			Dictionary<string, float>.KeyCollection.Enumerator totalKeys = DictionaryKeys.qjn(FloatValuesSource.qjl(groupTotals));
			try
			{
				while (EnumeratorMove.qjr(ref totalKeys))
				{
					string totalKey = EnumeratorCurrentKey.qjp(ref totalKeys);
					cellText = StringAppender.ovq(totalKey, StringTable.GetString(301720));
					textSize = writer.ebf(cellText, BodyFont);
					writer.ebc(cellBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
					writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
					writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
					x += SizeReader.sje(ref textSize);
					groupSum += DictionaryGetter.qdn(groupTotals, totalKey);
					cellText = NumberParser2.FormatFloat(DictionaryGetter.qdn(groupTotals, totalKey), StringTable.GetString(301826));
					textSize = writer.ebf(cellText, BodyFont);
					writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
					writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
					x = x + SizeReader.sje(ref textSize) + ConstantProvider.ohe(11);
				}
			}
			finally
			{
				totalKeys.Dispose();
			}
			cellText = StringTable.GetString(301706);
			textSize = writer.ebf(cellText, BodyFont);
			writer.ebc(cellBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
			writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
			x += SizeReader.sje(ref textSize);
			// Example: stored base total 10, extra amount 2 and group totals 3 and 4 give a grand
			// total of 19.
			cellText = NumberParser2.FormatFloat(groupSum + extraAmount + NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(301823)))), StringTable.GetString(301826));
			textSize = writer.ebf(cellText, BodyFont);
			writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
			x = x + SizeReader.sje(ref textSize) + ConstantProvider.ohe(11);
			CursorY += rowHeight;
		}
		// One blank row is left below the header, and the table starts at the resulting CursorY.
		CursorY += rowHeight;
		tableTop = CursorY;
	}

	/// <summary>
	/// Draws the table for currentKey: a title row, a header row whose measured widths fix every
	/// column, then, for each band from bandStart that has data, a title row and one row per level.
	/// It returns early when the next band would not fit and a later band has data.
	/// </summary>
	private void PrintTable(PrintPageEventArgs args)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
		float x = MarginMath.sur(margins);
		float rowHeight = ConstantProvider.ohe(0);
		float tableWidth = ConstantProvider.ohe(0);
		float shownValue;
		SizeF textSize = default(SizeF);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		StringFormat valueFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(valueFormat, StringAlignment.Far);
		// headers, fields and formats are parallel by column index. formats has one extra entry,
		// and only indexes below headers.Length are read.
		string[] headers = new string[]
		{
			StringTable.GetString(302212), StringTable.GetString(302199), StringTable.GetString(302191), StringTable.GetString(302186), StringTable.GetString(302181),
			StringTable.GetString(302170), StringTable.GetString(302159), StringTable.GetString(302148), StringTable.GetString(302130), StringTable.GetString(302117),
			StringTable.GetString(302104), StringTable.GetString(299681), StringTable.GetString(299665), StringTable.GetString(299650), StringTable.GetString(299640)
		};
		string[] fields = new string[]
		{
			StringTable.GetString(302759), StringTable.GetString(302636), StringTable.GetString(302622), StringTable.GetString(302592), StringTable.GetString(302582),
			StringTable.GetString(302570), StringTable.GetString(302544), StringTable.GetString(302454), StringTable.GetString(302438), StringTable.GetString(302400),
			StringTable.GetString(302387), StringTable.GetString(302367), StringTable.GetString(302357), StringTable.GetString(302350), StringTable.GetString(302325)
		};
		string[] formats = new string[]
		{
			StringTable.GetString(302316), StringTable.GetString(302313), StringTable.GetString(302313), StringTable.GetString(302313), StringTable.GetString(302316),
			StringTable.GetString(302316), StringTable.GetString(302316), StringTable.GetString(302300), StringTable.GetString(302280), StringTable.GetString(302316),
			StringTable.GetString(302280), StringTable.GetString(302313), StringTable.GetString(302313), StringTable.GetString(302313), StringTable.GetString(302313),
			StringTable.GetString(302280)
		};
		List<float> widths = bqs.tbf();
		// The table title starts after the width of the first header, including its prefix and
		// unit suffix, and spans the summed widths of three other headers.
		cellText = headers[ConstantProvider.ohc(1)];
		if (StringEquality.pmg(cellText, StringTable.GetString(302212)))
		{
			if (unitMode == ConstantProvider.ohc(3))
			{
				cellText = StringAppender.ovq(cellText, StringTable.GetString(299629));
			}
			else
			{
				cellText = StringAppender.ovq(cellText, StringTable.GetString(299621));
			}
		}
		cellText = StringAppender.ovq(StringTable.GetString(299615), cellText);
		textSize = writer.ebf(cellText, BoldFont);
		x += SizeReader.sje(ref textSize);
		float titleWidth = ConstantProvider.ohe(0);
		cellText = headers[ConstantProvider.ohc(3)];
		textSize = writer.ebf(cellText, BoldFont);
		titleWidth += SizeReader.sje(ref textSize);
		cellText = headers[ConstantProvider.ohc(2)];
		textSize = writer.ebf(cellText, BoldFont);
		titleWidth += SizeReader.sje(ref textSize);
		cellText = headers[ConstantProvider.ohc(12)];
		textSize = writer.ebf(cellText, BoldFont);
		titleWidth += SizeReader.sje(ref textSize);
		cellText = StringTable.GetString(299606);
		if (unitMode == ConstantProvider.ohc(3))
		{
			cellText = StringAppender.ovq(cellText, StringTable.GetString(299629));
		}
		else
		{
			cellText = StringAppender.ovq(cellText, StringTable.GetString(299621));
		}
		textSize = writer.ebf(cellText, BoldFont);
		writer.ebc(cellBrush, x, CursorY, titleWidth, SizeHelper.qmh(ref textSize));
		writer.ebd(BorderPen, x, CursorY, titleWidth, SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + titleWidth / ConstantProvider.ohe(3), CursorY, format);
		x = MarginMath.sur(margins);
		CursorY += SizeHelper.qmh(ref textSize);
		cellText = StringTable.GetString(299592);
		textSize = writer.ebf(cellText, BoldFont);
		writer.ebc(headerBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref textSize) / ConstantProvider.ohe(3), CursorY, format);
		x += SizeReader.sje(ref textSize);
		rowHeight = SizeHelper.qmh(ref textSize);
		tableWidth += SizeReader.sje(ref textSize);
		// Column widths come only from the header text in BoldFont. Data cells reuse these widths,
		// so a long value is not given more room.
		for (int column = ConstantProvider.ohc(1); column < headers.Length; column = checked(column + ConstantProvider.ohc(3)))
		{
			cellText = headers[column];
			if (StringEquality.pmg(cellText, StringTable.GetString(302212)))
			{
				if (unitMode == ConstantProvider.ohc(3))
				{
					cellText = StringAppender.ovq(cellText, StringTable.GetString(299629));
				}
				else
				{
					cellText = StringAppender.ovq(cellText, StringTable.GetString(299621));
				}
			}
			textSize = writer.ebf(cellText, BoldFont);
			bqt.tbh(widths, SizeReader.sje(ref textSize));
			tableWidth += SizeReader.sje(ref textSize);
			// The substring is removed only after measuring, so the column keeps the width of the
			// full header text.
			cellText = StringReplacer.plo(cellText, StringTable.GetString(299582), "");
			writer.ebc(headerBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
			writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref textSize) / ConstantProvider.ohe(3), CursorY, format);
			x += SizeReader.sje(ref textSize);
		}
		x = MarginMath.sur(margins);
		CursorY += SizeHelper.qmh(ref textSize);
		for (int band = bandStart; band < ListCounter.qdr(bandNames); band = checked(band + ConstantProvider.ohc(3)))
		{
			string bandName = ObjectToString.ovo(ListAccess.qdb(bandNames, band));
			SortedDictionary<float, Dictionary<string, float>> levels = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, bandName);
			cellText = "";
			// A band is shown once any level yields text for the checked field. cellText is not
			// reset between levels, so a value found at an earlier level still counts at later
			// ones.
			bool hasData = ConstantProvider.ohc(1) != 0;
			SortedDictionary<float, Dictionary<string, float>>.KeyCollection.Enumerator levelKeys = levels.Keys.GetEnumerator();
			try
			{
				while (bqv.tbl(ref levelKeys))
				{
					float checkLevel = bqu.tbj(ref levelKeys);
					if (ContainsCheck.qhr(levels[checkLevel], StringTable.GetString(302582)))
					{
						shownValue = DictionaryGetter.qdn(levels[checkLevel], StringTable.GetString(302582));
						cellText = SelfInstanceHolder082.qsz(ref shownValue);
					}
					if (StringComparer2.pho(StringTrimmer.pmy(cellText), ""))
					{
						hasData = ConstantProvider.ohc(3) != 0;
						break;
					}
				}
			}
			finally
			{
				levelKeys.Dispose();
			}
			if (!hasData)
			{
				continue;
			}
			cellText = StringTable.GetString(299592);
			textSize = writer.ebf(cellText, BoldFont);
			cellText = bandName;
			// One band name is shown under a different fixed title. All other bands show their own
			// name.
			if (StringEquality.pmg(cellText, StringTable.GetString(299564)))
			{
				cellText = StringTable.GetString(299556);
			}
			// Band title rows span the full tableWidth accumulated in the header loop.
			writer.ebc(headerBrush, x, CursorY, tableWidth, SizeHelper.qmh(ref textSize));
			writer.ebd(BorderPen, x, CursorY, tableWidth, SizeHelper.qmh(ref textSize));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref textSize) / ConstantProvider.ohe(3), CursorY, format);
			x = MarginMath.sur(margins);
			CursorY += rowHeight;
			levelKeys = levels.Keys.GetEnumerator();
			try
			{
				while (bqv.tbl(ref levelKeys))
				{
					float level = bqu.tbj(ref levelKeys);
					Dictionary<string, float> values = levels[level];
					// Each row begins with a filled, outlined blank cell as wide as the measured
					// fixed string, matching the header's first cell.
					cellText = StringTable.GetString(299592);
					textSize = writer.ebf(cellText, BoldFont);
					writer.ebc(cellBrush, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
					writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref textSize), SizeHelper.qmh(ref textSize));
					x += SizeReader.sje(ref textSize);
					float amount = ConstantProvider.ohe(0);
					float quantity = ConstantProvider.ohe(0);
					for (int column = ConstantProvider.ohc(1); column < headers.Length; column = checked(column + ConstantProvider.ohc(3)))
					{
						// The level column shows the FormattedValues label for the level. Other
						// columns show the stored measure, or stay empty when the level lacks it.
						cellText = fields[column];
						if (StringEquality.pmg(cellText, StringTable.GetString(302759)))
						{
							cellText = ConfigReader.qhb(FormattedValues, SelfInstanceHolder082.qsz(ref level));
						}
						else if (ContainsCheck.qhr(values, cellText))
						{
							shownValue = DictionaryGetter.qdn(values, cellText);
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						else
						{
							cellText = "";
						}
						float cellWidth = bqw.tbn(widths, column);
						// quantity and amount are remembered from their own columns, at positions
						// 5 and 6 of fields. The ratio column at position 8 then divides them.
						// Both reset for each row.
						if (StringEquality.pmg(fields[column], StringTable.GetString(302544)))
						{
							quantity = NumberParser2.ParseFloat(cellText);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302570)))
						{
							amount = NumberParser2.ParseFloat(cellText);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302438)))
						{
							shownValue = amount / quantity;
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						// Derived columns replace the raw text with a ratio of two measures, and
						// only when both are present. Example: stored measures 12 and 4 give 3.
						if (StringEquality.pmg(fields[column], StringTable.GetString(302636)) && ContainsCheck.qhr(values, StringTable.GetString(299552)) && ContainsCheck.qhr(values, StringTable.GetString(299530)))
						{
							float total = DictionaryGetter.qdn(values, StringTable.GetString(299552));
							float count = DictionaryGetter.qdn(values, StringTable.GetString(299530));
							shownValue = total / count;
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302622)) && ContainsCheck.qhr(values, StringTable.GetString(302622)))
						{
							shownValue = DictionaryGetter.qdn(values, StringTable.GetString(302622));
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302592)) && ContainsCheck.qhr(values, StringTable.GetString(302592)))
						{
							shownValue = DictionaryGetter.qdn(values, StringTable.GetString(302592));
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302454)) && ContainsCheck.qhr(values, StringTable.GetString(299459)) && ContainsCheck.qhr(values, StringTable.GetString(299530)))
						{
							shownValue = DictionaryGetter.qdn(values, StringTable.GetString(299459)) / DictionaryGetter.qdn(values, StringTable.GetString(299530));
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302387)) && ContainsCheck.qhr(values, StringTable.GetString(302570)) && ContainsCheck.qhr(values, StringTable.GetString(302400)))
						{
							shownValue = DictionaryGetter.qdn(values, StringTable.GetString(302570)) / DictionaryGetter.qdn(values, StringTable.GetString(302400));
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302367)) && ContainsCheck.qhr(values, StringTable.GetString(302570)) && ContainsCheck.qhr(values, StringTable.GetString(302400)))
						{
							// This ratio is inverted relative to the one above and scaled by a
							// constant.
							shownValue = DictionaryGetter.qdn(values, StringTable.GetString(302400)) / DictionaryGetter.qdn(values, StringTable.GetString(302570)) * ConstantProvider.ohe(181);
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302357)) && ContainsCheck.qhr(values, StringTable.GetString(302357)) && ContainsCheck.qhr(values, StringTable.GetString(302544)))
						{
							shownValue = DictionaryGetter.qdn(values, StringTable.GetString(302357)) / ConstantProvider.ohe(147);
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302325)) && ContainsCheck.qhr(values, StringTable.GetString(302357)) && ContainsCheck.qhr(values, StringTable.GetString(302544)))
						{
							shownValue = DictionaryGetter.qdn(values, StringTable.GetString(302357)) / DictionaryGetter.qdn(values, StringTable.GetString(302544));
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						if (StringEquality.pmg(fields[column], StringTable.GetString(302350)) && ContainsCheck.qhr(values, StringTable.GetString(302357)) && ContainsCheck.qhr(values, StringTable.GetString(302570)))
						{
							shownValue = DictionaryGetter.qdn(values, StringTable.GetString(302357)) / DictionaryGetter.qdn(values, StringTable.GetString(302570));
							cellText = SelfInstanceHolder082.qsz(ref shownValue);
						}
						// Columns after the first whose format passes the pho test against an
						// empty string are parsed as double and reformatted with that pattern.
						if (StringComparer2.pho(formats[column], "") && column > ConstantProvider.ohc(1))
						{
							cellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(cellText), formats[column]);
						}
						// Results equal to any of five fixed strings are printed blank.
						if (StringEquality.pmg(cellText, StringTable.GetString(299269)) || StringEquality.pmg(cellText, StringTable.GetString(299234)) || StringEquality.pmg(cellText, StringTable.GetString(300924)) || StringEquality.pmg(cellText, StringTable.GetString(300922)) || StringEquality.pmg(cellText, StringTable.GetString(300911)))
						{
							cellText = "";
						}
						textSize = writer.ebf(cellText, BodyFont);
						// Only the total level is filled with cellBrush, which sets it apart from
						// regular level rows.
						if (level == ConstantProvider.ohe(180))
						{
							writer.ebc(cellBrush, x, CursorY, cellWidth, rowHeight);
						}
						writer.ebd(BorderPen, x, CursorY, cellWidth, rowHeight);
						// With Far alignment, drawing at x + cellWidth right-aligns the value to
						// the cell's right edge.
						writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + cellWidth, CursorY, valueFormat);
						x += cellWidth;
					}
					x = MarginMath.sur(margins);
					CursorY += rowHeight;
				}
			}
			finally
			{
				levelKeys.Dispose();
			}
			// The projection assumes the next band needs bandRowCount rows. It is compared with an
			// edge of the page bounds, and only when a later band exists.
			float projected = CursorY + rowHeight * bandRowCount;
			Rectangle pageBounds = BoundsReader.sut(args);
			if (projected > RectRightEdgeReader.soa(ref pageBounds) && band < checked(ListCounter.qdr(bandNames) - ConstantProvider.ohc(3)))
			{
				bool moreData = ConstantProvider.ohc(1) != 0;
				// Later bands are scanned with the same data test used above, and moreData is
				// raised if any of them has data.
				for (int next = checked(band + ConstantProvider.ohc(3)); next < ListCounter.qdr(bandNames); next = checked(next + ConstantProvider.ohc(3)))
				{
					string nextName = ObjectToString.ovo(ListAccess.qdb(bandNames, next));
					SortedDictionary<float, Dictionary<string, float>> nextLevels = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, nextName);
					cellText = "";
					SortedDictionary<float, Dictionary<string, float>>.KeyCollection.Enumerator nextKeys = nextLevels.Keys.GetEnumerator();
					try
					{
						while (bqv.tbl(ref nextKeys))
						{
							float nextLevel = bqu.tbj(ref nextKeys);
							if (ContainsCheck.qhr(nextLevels[nextLevel], StringTable.GetString(302582)))
							{
								shownValue = DictionaryGetter.qdn(nextLevels[nextLevel], StringTable.GetString(302582));
								cellText = SelfInstanceHolder082.qsz(ref shownValue);
							}
							if (StringComparer2.pho(StringTrimmer.pmy(cellText), ""))
							{
								moreData = ConstantProvider.ohc(3) != 0;
								break;
							}
						}
					}
					finally
					{
						nextKeys.Dispose();
					}
				}
				// To continue, bandStart points after this band and PageCursor is stepped back, so
				// PrintPage's increment keeps the same key. The remaining bands are drawn on the
				// next page after BuildBands recomputes them.
				if (moreData)
				{
					bandStart = checked(band + ConstantProvider.ohc(3));
					PageCursor = checked(PageCursor - ConstantProvider.ohc(3));
					return;
				}
				// If no later band has data, the overflow is ignored and the next key starts from
				// the first band.
				bandStart = ConstantProvider.ohc(1);
			}
			else
			{
				bandStart = ConstantProvider.ohc(1);
			}
		}
	}

	/// <summary>
	/// Recomputes every measure in PageBands for currentKey. Each row of the key is loaded with its
	/// details, qualifying details are expanded into lines by BuildRowLines, and each line is added
	/// to a level of its category band, of one fixed band and of one of two alias bands, as well as
	/// to the total level. Any exception shows a message box and returns the other result, leaving
	/// PageBands partly filled.
	/// </summary>
	private bool BuildBands()
	{
		string query = "";
		string recordId = "";
		string reportKey = "";
		string level = "";
		string sizeText = "";
		string category = "";
		string kind = "";
		string secondPart = "";
		string firstPart = "";
		string extra1 = "";
		string extra2 = "";
		string lineId = "";
		string groupKey = "";
		string status = "";
		string baseText = "";
		string variant = "";
		string lastGroup = "";
		string[] parts = null;
		int storedCount = ConstantProvider.ohc(1);
		double low = ConstantProvider.ohf(0);
		double high = ConstantProvider.ohf(0);
		double factor = ConstantProvider.ohf(0);
		double extraValue = ConstantProvider.ohf(0);
		double baseValue = ConstantProvider.ohf(0);
		double divisor = ConstantProvider.ohf(0);
		float weight = ConstantProvider.ohe(0);
		float rate = ConstantProvider.ohe(0);
		ArrayList rows = ListFactory2.qcv();
		ArrayList details = ListFactory2.qcv();
		ArrayList lines = ListFactory2.qcv();
		Hashtable detail = HashtableFactory.qer();
		Hashtable row = HashtableFactory.qer();
		try
		{
			IEnumerator bandKeysEnumerator = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(PageBands));
			try
			{
				while (EnumeratorMover.opj(bandKeysEnumerator))
				{
					string bandName = (string)EnumeratorCurrent2.pei(bandKeysEnumerator);
					SortedDictionary<float, Dictionary<string, float>> levels = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, bandName);
					SortedDictionary<float, Dictionary<string, float>>.KeyCollection.Enumerator levelKeys = levels.Keys.GetEnumerator();
					try
					{
						while (bqv.tbl(ref levelKeys))
						{
							float bandLevel = bqu.tbj(ref levelKeys);
							// Every level dictionary of every band goes through
							// InstanceHolder304.qgz before accumulation, so sums from the previous
							// key, or from the previous page of this key, are not carried in.
							InstanceHolder304.qgz(levels[bandLevel]);
						}
					}
					finally
					{
						levelKeys.Dispose();
					}
				}
			}
			finally
			{
				IDisposable disposable = bandKeysEnumerator as IDisposable;
				if (disposable != null)
				{
					DisposeHelper.ont(disposable);
				}
			}
			// pageValues is cleared and reseeded with the key. The first qualifying detail then
			// stores its count and extra value, which are kept until the next key.
			HashtableClearer.qev(pageValues);
			HashtableWriter.qbp(pageValues, StringTable.GetString(306825), currentKey);
			query = StringJoiner.ConcatThree(StringTable.GetString(306805), currentKey, StringTable.GetString(306725));
			if (ReportSource.FillRecordMaps(ref rows, StringTable.GetString(306717), StringTable.GetString(306709), query, ConstantProvider.ohc(1) != 0))
			{
				for (int rowIndex = ConstantProvider.ohc(1); rowIndex < ListCounter.qdr(rows); rowIndex = checked(rowIndex + ConstantProvider.ohc(3)))
				{
					row = (Hashtable)ListAccess.qdb(rows, rowIndex);
					reportKey = currentKey;
					extra2 = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(306700)));
					extra1 = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(306695)));
					groupKey = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(306690)));
					status = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(306685)));
					variant = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(306680)));
					// When the group changes, pending quantities of the previous group are folded
					// in before lastGroup moves on. The call at the end covers the last group.
					if (StringComparer2.pho(lastGroup, groupKey))
					{
						if (StringComparer2.pho(lastGroup, ""))
						{
							CarryOverQuantities();
						}
						lastGroup = groupKey;
					}
					recordId = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(306593)));
					query = StringAppender.ovq(StringTable.GetString(306576), recordId);
					// Each of the three loads must succeed. A failure throws, and the catch at the
					// end reports it and stops processing all remaining rows.
					if (!ReportSource.FillRecordMaps(ref details, StringTable.GetString(306556), StringTable.GetString(306551), query, ConstantProvider.ohc(1) != 0))
					{
						throw ExceptionFactory.pwd(StringTable.GetString(306541));
					}
					if (!ReportSource.FillRecordMaps(ref details, StringTable.GetString(306469), StringTable.GetString(306551), "", ConstantProvider.ohc(1) != 0))
					{
						throw ExceptionFactory.pwd(StringTable.GetString(306187));
					}
					query = StringAppender.ovq(StringTable.GetString(306576), recordId);
					if (!ReportSource.FillRecordMaps(ref details, StringTable.GetString(304097), StringTable.GetString(306551), query, ConstantProvider.ohc(1) != 0))
					{
						throw ExceptionFactory.pwd(StringTable.GetString(304050));
					}
					detail = (Hashtable)ListAccess.qdb(details, ConstantProvider.ohc(1));
					// baseText is not reset between rows, so a detail without the field reuses the
					// previous row's value.
					if (KeyChecker.ppa(detail, StringTable.GetString(304089)))
					{
						baseText = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(304089)));
					}
					baseValue = NumberParser2.ParseDouble(baseText);
					// rate is set only when fixed rates are enabled and the field exists. It is
					// not reset between rows, so it persists.
					if (KeyChecker.ppa(detail, StringTable.GetString(304071)) && ReportData.UseFixedRates)
					{
						rate = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(304071)))) * ConstantProvider.ohe(108);
					}
					query = StringAppender.ovq(StringTable.GetString(306576), recordId);
					// A ReportData.dpj setting can narrow the detail query with one of two fixed
					// suffixes.
					if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(ReportData.dpj, StringTable.GetString(303778))), StringTable.GetString(303762)))
					{
						query = StringAppender.ovq(query, StringTable.GetString(303722));
					}
					else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(ReportData.dpj, StringTable.GetString(303778))), StringTable.GetString(303685)))
					{
						query = StringAppender.ovq(query, StringTable.GetString(303683));
					}
					// A failed detail load skips just this row instead of aborting.
					if (!ReportSource.FillRecordMaps(ref details, StringTable.GetString(303664), StringTable.GetString(303573), query, ConstantProvider.ohc(1) != 0))
					{
						continue;
					}
					for (int detailIndex = ConstantProvider.ohc(1); detailIndex < ListCounter.qdr(details); detailIndex = checked(detailIndex + ConstantProvider.ohc(3)))
					{
						detail = (Hashtable)ListAccess.qdb(details, detailIndex);
						// Details whose trimmed field contains a given character are skipped.
						if (SelfInstanceHolder115.qvn(StringTrimmer2.psr(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(303561)))), (char)ConstantProvider.ohc(23)) > -1)
						{
							continue;
						}
						// level, category and sizeText reset for each detail. lineId and kind do
						// not, so a detail lacking those fields keeps the previous detail's
						// values.
						level = "";
						category = "";
						sizeText = "";
						if (KeyChecker.ppa(detail, StringTable.GetString(303573)))
						{
							lineId = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(303573)));
						}
						if (KeyChecker.ppa(detail, StringTable.GetString(304089)))
						{
							level = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(304089)));
						}
						if (KeyChecker.ppa(detail, StringTable.GetString(303548)))
						{
							category = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(303548))));
						}
						if (KeyChecker.ppa(detail, StringTable.GetString(306695)))
						{
							sizeText = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(306695)));
						}
						if (KeyChecker.ppa(detail, StringTable.GetString(306700)))
						{
							kind = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(306700)));
						}
						// Each clause lets normalization proceed unless its ReportData.dpk setting
						// equals the marker and the category equals that setting's value. So a
						// matching enabled setting keeps the raw category.
						if ((!StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(ReportData.dpk, StringTable.GetString(303383))), StringTable.GetString(303347)) || !StringEquality.pmg(InputValidator.opf(category), StringTable.GetString(303342)))
							&& (!StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(ReportData.dpk, StringTable.GetString(303339))), StringTable.GetString(303347)) || !StringEquality.pmg(InputValidator.opf(category), StringTable.GetString(303324)))
							&& (!StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(ReportData.dpk, StringTable.GetString(304705))), StringTable.GetString(303347)) || !StringEquality.pmg(InputValidator.opf(category), StringTable.GetString(304669)))
							&& (!StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(ReportData.dpk, StringTable.GetString(307746))), StringTable.GetString(303347)) || !StringEquality.pmg(InputValidator.opf(category), StringTable.GetString(307718))))
						{
							category = CultureTags.NormalizeCulture(category);
						}
						// Details missing a size, level or category are skipped.
						if (!StringComparer2.pho(sizeText, "") || !StringComparer2.pho(level, "") || !StringComparer2.pho(category, ""))
						{
							continue;
						}
						// Only rows whose status is one of two fixed values are processed.
						if (!StringEquality.pmg(status, StringTable.GetString(307715)) && !StringEquality.pmg(status, StringTable.GetString(307713)))
						{
							continue;
						}
						if (!StringComparer2.pho(kind, StringTable.GetString(307711)) || !StringComparer2.pho(kind, StringTable.GetString(307709)))
						{
							continue;
						}
						// divisor, factor and extraValue reset for each detail, so they keep those
						// reset values when no ColumnRows entry matches.
						divisor = ConstantProvider.ohf(0);
						factor = ConstantProvider.ohf(0);
						extraValue = ConstantProvider.ohf(0);
						if (ColumnRows != null)
						{
							Dictionary<int, Hashtable>.KeyCollection.Enumerator columnKeys = SelfInstanceHolder117.qvr(SelfInstanceHolder116.qvp(ColumnRows));
							try
							{
								while (SelfInstanceHolder119.qvv(ref columnKeys))
								{
									int columnKey = SelfInstanceHolder118.qvt(ref columnKeys);
									Hashtable column = SelfInstanceHolder111.qvf(ColumnRows, columnKey);
									// ColumnRows entries for other keys are skipped.
									if (StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(column, StringTable.GetString(306825))), reportKey))
									{
										continue;
									}
									factor = ConstantProvider.ohf(0);
									// factor sums the GroupTotals amounts whose key equals
									// groupKey, across all groups of this report key. Example: "2"
									// in one group and "3" in another give 5.
									if (KeyChecker.ppa(ReportData.GroupTotals, reportKey))
									{
										SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportData.GroupTotals, reportKey);
										SortedDictionary<string, Hashtable>.KeyCollection.Enumerator groupNames = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
										try
										{
											while (SelfInstanceHolder031.qpb(ref groupNames))
											{
												string groupName = SelfInstanceHolder030.qoz(ref groupNames);
												Hashtable amounts = DictionaryGetter2.qgt(groups, groupName);
												IEnumerator amountKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(amounts));
												try
												{
													while (EnumeratorMover.opj(amountKeys))
													{
														string amountKey = (string)EnumeratorCurrent2.pei(amountKeys);
														if (StringEquality.pmg(amountKey, groupKey))
														{
															factor += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(amounts, amountKey)));
														}
													}
												}
												finally
												{
													IDisposable disposable = amountKeys as IDisposable;
													if (disposable != null)
													{
														DisposeHelper.ont(disposable);
													}
												}
											}
										}
										finally
										{
											groupNames.Dispose();
										}
									}
									// The extra value and divisor are taken only from rows whose
									// field contains a marker. The extra value is parsed after a
									// fixed substring is removed.
									if (KeyChecker.ppa(column, StringTable.GetString(306825)) && StringIndexOf.qgl(ObjectToString.ovo(HashtableReader.ppc(column, StringTable.GetString(307707))), StringTable.GetString(307703)) > -1)
									{
										if (KeyChecker.ppa(column, StringTable.GetString(307707)))
										{
											extraValue = NumberParser2.ParseDouble(StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(column, StringTable.GetString(307707))), StringTable.GetString(307667), ""));
										}
										if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(column, StringTable.GetString(306825))), reportKey))
										{
											// SectionCounts must hold a boxed int for groupKey. A missing
											// key or another type makes the cast throw, and the
											// catch at the end turns that into the error message.
											divisor = (int)HashtableReader.ppc(ReportData.SectionCounts, groupKey);
											if (KeyChecker.ppa(column, StringTable.GetString(325425)))
											{
												storedCount = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(column, StringTable.GetString(325425))));
											}
										}
									}
								}
							}
							finally
							{
								columnKeys.Dispose();
							}
						}
						// Only the first detail to reach this point for the key stores these
						// values. Later ones leave them unchanged.
						if (!KeyChecker.ppa(pageValues, StringTable.GetString(325425)))
						{
							HashtableWriter.qbp(pageValues, StringTable.GetString(325425), IntToString.pvz(ref storedCount));
						}
						if (!KeyChecker.ppa(pageValues, StringTable.GetString(307707)))
						{
							HashtableWriter.qbp(pageValues, StringTable.GetString(307707), SelfInstanceHolder020.qof(ref extraValue));
						}
						// recordId is passed as the group id and groupKey as the category. An
						// onlyIndex of -1 returns a line for every slot.
						lines = BuildRowLines(recordId, lineId, reportKey, extra1, extra2, groupKey, variant, "", baseValue, -1, rate);
						for (int lineIndex = ConstantProvider.ohc(1); lineIndex < ListCounter.qdr(lines); lineIndex = checked(lineIndex + ConstantProvider.ohc(3)))
						{
							// Lines are split on a fixed separator and read by position. Lines
							// with too few parts are skipped.
							parts = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(lines, lineIndex)), new char[] { (char)ConstantProvider.ohc(115) });
							if (parts.Length <= ConstantProvider.ohc(17))
							{
								continue;
							}
							firstPart = parts[ConstantProvider.ohc(1)];
							secondPart = parts[ConstantProvider.ohc(3)];
							string levelText = secondPart;
							if (unitMode == ConstantProvider.ohc(3))
							{
								float converted = NumberParser2.ParseFloat(levelText) / ConstantProvider.ohe(182);
								levelText = SelfInstanceHolder082.qsz(ref converted);
							}
							low = NumberParser2.ParseDouble(parts[ConstantProvider.ohc(12)]);
							high = NumberParser2.ParseDouble(parts[ConstantProvider.ohc(13)]);
							weight = NumberParser2.ParseFloat(parts[ConstantProvider.ohc(17)]);
							float share1 = NumberParser2.ParseFloat(parts[ConstantProvider.ohc(18)]);
							float share2 = NumberParser2.ParseFloat(parts[ConstantProvider.ohc(19)]);
							float share3 = NumberParser2.ParseFloat(parts[ConstantProvider.ohc(15)]);
							float units = NumberParser2.ParseFloat(parts[ConstantProvider.ohc(16)]);
							// Example: low 40, divisor 4 and factor 2 give 20. units is scaled the
							// same way to give quantity.
							low = low / divisor * factor;
							high = high / divisor * factor;
							float quantity = (float)(units / divisor * factor);
							float position = ConstantProvider.ohe(0);
							// The category must name a band in PageBands, because its levels are
							// enumerated and indexed below.
							SortedDictionary<float, Dictionary<string, float>> levels = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, category);
							if (levelSource == 0)
							{
								position = NumberParser2.ParseFloat(secondPart);
							}
							else
							{
								position = NumberParser2.ParseFloat(firstPart);
							}
							SortedDictionary<float, Dictionary<string, float>>.KeyCollection.Enumerator levelKeys = levels.Keys.GetEnumerator();
							try
							{
								// Levels come in ascending order, so the line goes to the first
								// regular level whose limit exceeds position. Example: with levels
								// 10, 20 and 30, position 15 falls in 20. The total level is never
								// chosen here.
								while (bqv.tbl(ref levelKeys))
								{
									float bandLevel = bqu.tbj(ref levelKeys);
									float limit = bandLevel;
									if (unitMode == ConstantProvider.ohc(3))
									{
										limit *= ConstantProvider.ohe(182);
									}
									if (position < limit && bandLevel != ConstantProvider.ohe(180))
									{
										// net is the line's second field times ohe(183), minus
										// ohe(157), squared, then multiplied by ohe(184), by
										// weight times ohe(181), and by the scaled units.
										float net = NumberParser2.ParseFloat(secondPart);
										net *= ConstantProvider.ohe(183);
										net -= ConstantProvider.ohe(157);
										net = (float)NumberParser2.Square(net);
										net *= ConstantProvider.ohe(184);
										net *= weight * ConstantProvider.ohe(181);
										net *= (float)(units / divisor * factor);
										// All cuts are taken from the net before any deduction, so
										// enabling several flags subtracts shares of the original
										// net and does not compound them.
										float cut1 = net * (share1 / ConstantProvider.ohe(34));
										float cut2 = net * (share2 / ConstantProvider.ohe(34));
										float cut3 = net * (share3 / ConstantProvider.ohe(34));
										if (deductFirst)
										{
											net -= cut1;
										}
										if (deductSecond)
										{
											net -= cut2;
										}
										if (deductThird)
										{
											net -= cut3;
										}
										// The same line is added to its category band, to one
										// fixed band, and to one of two bands chosen by
										// CultureTags.IsKnownAlias.
										AddMeasurement(levels[bandLevel], levelText, low, high, quantity, weight, net);
										AddMeasurement(((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, StringTable.GetString(325469)))[bandLevel], levelText, low, high, quantity, weight, net);
										if (CultureTags.IsKnownAlias(category))
										{
											AddMeasurement(((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, StringTable.GetString(274141)))[bandLevel], levelText, low, high, quantity, weight, net);
										}
										else
										{
											AddMeasurement(((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, StringTable.GetString(274084)))[bandLevel], levelText, low, high, quantity, weight, net);
										}
										// The loop stops at the first matching level, so a line
										// counts in at most one regular level per band.
										break;
									}
								}
							}
							finally
							{
								levelKeys.Dispose();
							}
							// Every line also counts in the total level, whether or not a regular
							// level matched, using the same net formula.
							float totalLevel = ConstantProvider.ohe(180);
							float totalNet = NumberParser2.ParseFloat(secondPart);
							totalNet *= ConstantProvider.ohe(183);
							totalNet -= ConstantProvider.ohe(157);
							totalNet = (float)NumberParser2.Square(totalNet);
							totalNet *= ConstantProvider.ohe(184);
							totalNet *= weight * ConstantProvider.ohe(181);
							totalNet *= (float)(units / divisor * factor);
							float totalCut1 = totalNet * (share1 / ConstantProvider.ohe(34));
							float totalCut2 = totalNet * (share2 / ConstantProvider.ohe(34));
							float totalCut3 = totalNet * (share3 / ConstantProvider.ohe(34));
							if (deductFirst)
							{
								totalNet -= totalCut1;
							}
							if (deductSecond)
							{
								totalNet -= totalCut2;
							}
							if (deductThird)
							{
								totalNet -= totalCut3;
							}
							AddMeasurement(levels[totalLevel], levelText, low, high, quantity, weight, totalNet);
							AddMeasurement(((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, StringTable.GetString(325469)))[totalLevel], levelText, low, high, quantity, weight, totalNet);
							if (CultureTags.IsKnownAlias(category))
							{
								AddMeasurement(((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, StringTable.GetString(274141)))[totalLevel], levelText, low, high, quantity, weight, totalNet);
							}
							else
							{
								AddMeasurement(((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, StringTable.GetString(274084)))[totalLevel], levelText, low, high, quantity, weight, totalNet);
							}
						}
					}
				}
				// Pending quantities of the last group are folded in once all rows are done.
				CarryOverQuantities();
			}
		}
		catch (Exception ex)
		{
			// The message joins a fixed prefix with the formatted exception, and the method then
			// returns the failure result.
			MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(271119), ExceptionFormatter.qbt(ex)), StringTable.GetString(271064), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return ConstantProvider.ohc(1) != 0;
		}
		return ConstantProvider.ohc(3) != 0;
	}

	/// <summary>
	/// Adds one line's figures to a level dictionary. Sums grow, the extreme level values are kept,
	/// and a fixed constant is added for each call. Example: weight 2 and quantity 3 add 6 under
	/// the weighted key. The helpers change the dictionary object, so the change shows in
	/// PageBands.
	/// </summary>
	private void AddMeasurement(Dictionary<string, float> values, string levelText, double low, double high, float quantity, float weight, float net)
	{
		AddValue(ref values, StringTable.GetString(325355), NumberParser2.ParseFloat(levelText));
		KeepMax(ref values, StringTable.GetString(269732), NumberParser2.ParseFloat(levelText));
		KeepMin(ref values, StringTable.GetString(269607), NumberParser2.ParseFloat(levelText));
		AddValue(ref values, StringTable.GetString(269650), (float)low);
		AddValue(ref values, StringTable.GetString(268598), (float)high);
		AddValue(ref values, StringTable.GetString(306675), quantity);
		AddValue(ref values, StringTable.GetString(325378), weight * quantity);
		AddValue(ref values, StringTable.GetString(325316), ConstantProvider.ohe(15));
		AddValue(ref values, StringTable.GetString(269622), weight);
		AddValue(ref values, StringTable.GetString(269507), net);
	}

	/// <summary>
	/// For every level holding a pending quantity, the value is passed through text formatting and
	/// parsed back, added to the running total and reset. Example: total 5 with pending 3 becomes
	/// 8, with pending 0. Each group's quantity is rounded on its own before it is summed.
	/// </summary>
	private void CarryOverQuantities()
	{
		IEnumerator bandKeysEnumerator = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(PageBands));
		try
		{
			while (EnumeratorMover.opj(bandKeysEnumerator))
			{
				string bandName = (string)EnumeratorCurrent2.pei(bandKeysEnumerator);
				SortedDictionary<float, Dictionary<string, float>> levels = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(PageBands, bandName);
				SortedDictionary<float, Dictionary<string, float>>.KeyCollection.Enumerator levelKeys = levels.Keys.GetEnumerator();
				try
				{
					while (bqv.tbl(ref levelKeys))
					{
						float bandLevel = bqu.tbj(ref levelKeys);
						Dictionary<string, float> values = levels[bandLevel];
						if (ContainsCheck.qhr(values, StringTable.GetString(306675)))
						{
							float pending = DictionaryGetter.qdn(values, StringTable.GetString(306675));
							float rounded = NumberParser2.ParseFloat(SelfInstanceHolder082.qsz(ref pending));
							if (!ContainsCheck.qhr(values, StringTable.GetString(306658)))
							{
								DictionarySetter.qdj(values, StringTable.GetString(306658), ConstantProvider.ohe(0));
							}
							DictionarySetValue.qdp(values, StringTable.GetString(306658), DictionaryGetter.qdn(values, StringTable.GetString(306658)) + rounded);
							DictionarySetValue.qdp(values, StringTable.GetString(306675), ConstantProvider.ohe(0));
						}
					}
				}
				finally
				{
					levelKeys.Dispose();
				}
			}
		}
		finally
		{
			IDisposable disposable = bandKeysEnumerator as IDisposable;
			if (disposable != null)
			{
				DisposeHelper.ont(disposable);
			}
		}
	}

	/// <summary>
	/// Adds amount to the value at key, or creates it. Example: stored 2.5 plus 1.5 gives 4. A
	/// missing key simply gets 1.5.
	/// </summary>
	private void AddValue(ref Dictionary<string, float> values, string key, float amount)
	{
		if (ContainsCheck.qhr(values, key))
		{
			Dictionary<string, float> target = values;
			string k = key;
			target[k] = DictionaryGetter.qdn(target, k) + amount;
		}
		else
		{
			DictionarySetter.qdj(values, key, amount);
		}
	}

	/// <summary>
	/// Keeps the larger of the stored value and amount. Example: stored 3 becomes 5 when given 5
	/// but stays 3 when given 2. A NaN amount never replaces the stored value, because the
	/// comparison is false.
	/// </summary>
	private void KeepMax(ref Dictionary<string, float> values, string key, float amount)
	{
		if (ContainsCheck.qhr(values, key))
		{
			if (!(amount > DictionaryGetter.qdn(values, key)))
			{
				return;
			}
			DictionarySetValue.qdp(values, key, amount);
		}
		else
		{
			DictionarySetter.qdj(values, key, amount);
		}
	}

	/// <summary>
	/// Mirror of KeepMax. Example: stored 3 becomes 2 when given 2 but stays 3 when given 5.
	/// </summary>
	private void KeepMin(ref Dictionary<string, float> values, string key, float amount)
	{
		if (ContainsCheck.qhr(values, key))
		{
			if (!(amount < DictionaryGetter.qdn(values, key)))
			{
				return;
			}
			DictionarySetValue.qdp(values, key, amount);
		}
		else
		{
			DictionarySetter.qdj(values, key, amount);
		}
	}

	/// <summary>
	/// Builds one output line per amount column for the given group and line, or only the line for
	/// onlyIndex. Returns an empty list when ReportData.ItemLines has no rows for groupId.
	/// </summary>
	private ArrayList BuildRowLines(string groupId, string lineId, string reportKey, string extra1, string extra2, string category, string variant, string label, double baseValue, int onlyIndex = -1, float rate = 0f)
	{
		double amount;
		string[] rangeParts;
		float spread;
		double firstCut;
		double secondCut;
		double thirdCut;
		double netValue;
		double grossValue;
		string rowLabel;
		string rowTitle;
		string rowKey = "";
		// mode is a fixed string. It is compared later to decide whether amounts are scaled before
		// the breakdown is built.
		string mode = StringTable.GetString(286771);
		ArrayList groupRows = ListFactory2.qcv();
		ArrayList cells = ListFactory2.qcv();
		ArrayList result = ListFactory2.qcv();
		ArrayList orders = ListFactory2.qcv();
		Hashtable orderRecord = HashtableFactory.qer();
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		CultureTags tags = new CultureTags();
		tags.Context = ReportData;
		tags.Helper = ReportSource;
		if (KeyChecker.ppa(ReportData.ItemLines, groupId))
		{
			groupRows = (ArrayList)HashtableReader.ppc(ReportData.ItemLines, groupId);
			for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(groupRows); i = checked(i + ConstantProvider.ohc(3)))
			{
				cells = (ArrayList)ListAccess.qdb(groupRows, i);
				// Rows with too few cells, or for another line id, are skipped.
				if (ListCounter.qdr(cells) <= ConstantProvider.ohc(13) || !StringEquality.pmg(lineId, ObjectToString.ovo(ListAccess.qdb(cells, ConstantProvider.ohc(1)))))
				{
					continue;
				}
				string itemCode = ObjectToString.ovo(ListAccess.qdb(cells, ConstantProvider.ohc(2)));
				string status = ObjectToString.ovo(ListAccess.qdb(cells, ConstantProvider.ohc(13)));
				string sizeText = ObjectToString.ovo(ListAccess.qdb(cells, ConstantProvider.ohc(12)));
				// Which threshold table applies depends on this report key's setting and
				// ReportMode. A row whose size is below the minimum for its normalized item code
				// is dropped. Example: minimum "50" and size "40" drop the row.
				if (StringEquality.pmg(ConfigReader.qhb(ReportData.Settings, reportKey), StringTable.GetString(286766)) && StringEquality.pmg(ReportData.ReportMode, StringTable.GetString(286761)))
				{
					if (KeyChecker.ppa(ReportData.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
					{
						string minimum = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportData.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(286751)));
						if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimum))
						{
							continue;
						}
					}
				}
				else if (KeyChecker.ppa(ReportData.Thresholds, CultureTags.NormalizeCulture(itemCode)))
				{
					string minimum = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportData.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(286751)));
					if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimum))
					{
						continue;
					}
				}
				string lineKey = StringJoiner.ConcatThree(groupId, StringTable.GetString(286744), lineId);
				// Lines listed in MappedKeys have their status collapsed to one of two values before the
				// filter below.
				if (KeyChecker.ppa(ReportData.MappedKeys, lineKey))
				{
					if (StringEquality.pmg(status, StringTable.GetString(286742)) || StringEquality.pmg(status, StringTable.GetString(286740)) || StringEquality.pmg(status, StringTable.GetString(286738)) || StringEquality.pmg(status, StringTable.GetString(287930)))
					{
						status = StringTable.GetString(287930);
					}
					else
					{
						status = StringTable.GetString(287928);
					}
				}
				// The marker passed to the breakdown depends on whether the status is one of three
				// fixed values.
				string marker = StringTable.GetString(293676);
				if (StringEquality.pmg(status, StringTable.GetString(286742)) || StringEquality.pmg(status, StringTable.GetString(286740)) || StringEquality.pmg(status, StringTable.GetString(286738)))
				{
					marker = StringTable.GetString(293674);
				}
				string flags = "";
				string statusText = "";
				string categoryLabel = "";
				if (!StringComparer2.pho(status, StringTable.GetString(287930)) || !StringComparer2.pho(status, StringTable.GetString(287928)))
				{
					continue;
				}
				string orderQuery = FormatJoiner.phc(StringTable.GetString(293672), groupId, StringTable.GetString(293657), lineId);
				// Flags get one fixed suffix for each checked order field that is not blank. When
				// no order loads, the flags, categoryLabel and statusText stay empty.
				if (ReportSource.LoadOrders(ref orders, orderQuery, "", ConstantProvider.ohc(1) != 0))
				{
					orderRecord = (Hashtable)ListAccess.qdb(orders, ConstantProvider.ohc(1));
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(293609)))), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(293597));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(293620)))), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(293594));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(293626)))), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(293582));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(293635)))), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(293579));
					}
					categoryLabel = CultureTags.GetCategoryLabel(itemCode, status, variant, ReportData.Culture);
					statusText = statusResolver.ResolveStatus(orderRecord, variant, ReportData, categoryLabel);
				}
				double multiplier = ConstantProvider.ohf(1);
				double size = NumberParser2.ParseDouble(sizeText);
				double factor = CultureTags.GetFactor(itemCode, category, status, ReportData);
				// price scales baseValue by a constant, divides it by the size squared, and
				// applies the factor. A positive rate replaces it with a constant divided by rate.
				double price = baseValue * ConstantProvider.ohf(127) / (size * size) * multiplier * factor;
				if (rate > ConstantProvider.ohe(0))
				{
					price = ConstantProvider.ohe(108) / rate;
				}
				Hashtable shares = tags.GetShareTable(groupId, lineId, itemCode, sizeText, status, variant);
				double firstShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shares, StringTable.GetString(293545))));
				double secondShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shares, StringTable.GetString(292313))));
				double thirdShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shares, StringTable.GetString(292290))));
				// Cells run from a fixed start column to count minus a constant. slot is the
				// offset from the start column and forms part of the row key.
				for (int column = ConstantProvider.ohc(19); column < checked(ListCounter.qdr(cells) - ConstantProvider.ohc(3)); column = checked(column + ConstantProvider.ohc(3)))
				{
					int slot = checked(column - ConstantProvider.ohc(19));
					// The key of group id, line id and slot looks up the source range, label and
					// title for this column.
					rowKey = StringJoiner2.pke(new string[]
					{
						groupId,
						StringTable.GetString(286744),
						lineId,
						StringTable.GetString(286744),
						IntToString.pvz(ref slot)
					});
					amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(cells, column)));
					rangeParts = StringSplitter.qgj(ObjectToString.ovo(HashtableReader.ppc(ReportData.ColumnSources, rowKey)), new char[] { (char)ConstantProvider.ohc(115) });
					spread = ConstantProvider.ohe(0);
					// spread is the difference between two parts of the source range. It stays
					// zero when there are too few parts.
					if (rangeParts.Length > ConstantProvider.ohc(3))
					{
						spread = NumberParser2.ParseFloat(rangeParts[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(rangeParts[ConstantProvider.ohc(1)]);
					}
					double adjustedPrice = price;
					// For two layout types the breakdown replaces amount and adjustedPrice.
					// netValue and grossValue still use price, and adjustedPrice only goes into
					// the output line.
					if (ReportData.LayoutType == ConstantProvider.ohc(3) || ReportData.LayoutType == ConstantProvider.ohc(2))
					{
						bool useTotals = ConstantProvider.ohc(3) != 0;
						if (StringEquality.pmg(mode, StringTable.GetString(292268)))
						{
							amount *= ConstantProvider.ohf(8);
						}
						CacheClearer.qgf(breakdown);
						breakdown = calculator.BuildPrimaryBreakdown(ReportData, useTotals, amount, baseValue, factor, itemCode, category, statusText, "", reportKey, flags, categoryLabel, marker, sizeText, status, rate);
						amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(292234));
						adjustedPrice = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(292210)) * factor;
					}
					// Example: amount 100, cuts totalling 30 and price 2 give net 140 and gross
					// 200.
					firstCut = amount * (firstShare / ConstantProvider.ohf(6));
					secondCut = amount * (secondShare / ConstantProvider.ohf(6));
					thirdCut = amount * (thirdShare / ConstantProvider.ohf(6));
					netValue = (amount - secondCut - firstCut - thirdCut) * price;
					grossValue = amount * price;
					rowLabel = ObjectToString.ovo(HashtableReader.ppc(ReportData.ColumnValues, rowKey));
					rowTitle = ObjectToString.ovo(HashtableReader.ppc(ReportData.dpe, rowKey));
					// BuildBands reads these fields by position, so the order here must match its
					// indexes.
					rowKey = StringJoiner2.pke(new string[]
					{
						rowTitle,
						StringTable.GetString(292175),
						rowLabel,
						StringTable.GetString(292175),
						label,
						StringTable.GetString(292175),
						SelfInstanceHolder020.qof(ref netValue),
						StringTable.GetString(292175),
						SelfInstanceHolder020.qof(ref grossValue),
						StringTable.GetString(292175),
						SelfInstanceHolder082.qsz(ref spread),
						StringTable.GetString(292175),
						SelfInstanceHolder020.qof(ref firstShare),
						StringTable.GetString(292175),
						SelfInstanceHolder020.qof(ref secondShare),
						StringTable.GetString(292175),
						SelfInstanceHolder020.qof(ref thirdShare),
						StringTable.GetString(292175),
						SelfInstanceHolder020.qof(ref adjustedPrice)
					});
					// With -1 every slot is returned. Otherwise only the matching slot is
					// returned.
					if (slot == onlyIndex || onlyIndex == -1)
					{
						ListAppender.qex(result, rowKey);
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Forwards to PrintPage, which makes this the same per-page entry point.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	/// <summary>
	/// Mirrors IsFinished, which becomes true in the call that prints the last key.
	/// </summary>
	internal bool IsComplete => IsFinished;
	/// <summary>
	/// Current vertical drawing position after the latest draw.
	/// </summary>
	internal float Position => CursorY;
}
