/*
 * Builds and prints a paged report of grouped range tables with System.Drawing printing. While
 * Groups, Categories and GroupedRows are empty, PrintPage fills them from RecordLoader queries:
 * the group names, the sorted category values and, for each group, an empty row map keyed by range
 * value plus a fixed total key. On every page LoadData refills the row values from the lines
 * BuildLines produces, DrawSummary draws the title and summary cells, and DrawTable draws groups
 * from NextGroup onward. YPosition is shared by these steps, each starting where the last one
 * stopped. NextGroup carries the group at which a page ran out of room into the next call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// An instance keeps its groups, row maps and labels for its whole life. The build steps in
/// PrintPage run only while those collections are empty, so later pages reuse what the first page
/// built.
/// </summary>
internal sealed class ReportPrinter16
{
	/// <summary>
	/// Measures the header widths in PrintPage and the summary cells, and draws the text of every
	/// cell.
	/// </summary>
	internal Font TextFont;
	/// <summary>
	/// Measures the table header texts in DrawTable, and those widths become the column widths.
	/// </summary>
	internal Font BoldFont;
	internal Font TitleFont;
	/// <summary>
	/// Distinct values of table field 290444 from LoadItems, sorted with ColumnSorter and filled
	/// only while the list is empty.
	/// </summary>
	private List<string> Categories;
	/// <summary>
	/// Reused in PrintPage to hold each record in turn while it is read.
	/// </summary>
	private Hashtable CurrentRecord;
	private Hashtable SpareTableA;
	private Hashtable SpareTableB;
	/// <summary>
	/// Rebuilt by LoadData on each page and read by DrawSummary for its value cells, so LoadData
	/// has to run before DrawSummary.
	/// </summary>
	private Hashtable Summary;
	/// <summary>
	/// Group names in print order: three fixed names first, then the serial groups. DrawTable walks
	/// this list from NextGroup, and GroupedRows holds one row map per name.
	/// </summary>
	private ArrayList Groups;
	private ArrayList SpareListA;
	private ArrayList SpareListB;
	private ArrayList SpareListC;
	private SortedDictionary<string, SortedDictionary<string, Hashtable>> NestedTables;
	/// <summary>
	/// Only its keys are read: each distinct serial value from LoadOrders, stored with table string
	/// 290431 as its value and later turned into group names.
	/// </summary>
	private OrderedDictionary SerialMap;
	internal Dictionary<int, Hashtable> ColumnFormats;
	/// <summary>
	/// When null or empty, LoadData skips the lookup step, so weight, rate and divisor stay zero
	/// for every item.
	/// </summary>
	internal Dictionary<int, Hashtable> ColumnLookup;
	/// <summary>
	/// Maps a group name to a SortedDictionary from range key to a row of named float totals. The
	/// row under ConstantProvider.ohe(180) collects every matched item of the group, whatever its
	/// range.
	/// </summary>
	internal OrderedDictionary GroupedRows;
	internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> StyleMap;
	/// <summary>
	/// Row label text, keyed by the range key as formatted by SelfInstanceHolder082.qsz. DrawTable
	/// formats the key with the same call to find the label, so both sides have to keep using it.
	/// </summary>
	internal Dictionary<string, string> CellValues;
	private string[] Headers;
	/// <summary>
	/// A value of 1 generates the range rows from start, end and step and widens each key by
	/// RangeStep when LoadData matches items. Any other value reads the rows from a table.
	/// </summary>
	private int RangeMode;
	/// <summary>
	/// A value of 1 divides each item's value by ConstantProvider.ohe(182), multiplies the range
	/// limits by the same constant and picks the first of two header suffixes.
	/// </summary>
	private int ScaleMode;
	/// <summary>
	/// A value of 0 makes LoadData match items on their second line field; any other value matches
	/// on the first.
	/// </summary>
	private int ValueSelector;
	/// <summary>
	/// Kept from the settings so that LoadData can add one step to each key in range mode 1.
	/// </summary>
	private float RangeStep;
	/// <summary>
	/// Index of the first group DrawTable prints on its next call; it is zero after a complete
	/// pass.
	/// </summary>
	private int NextGroup;
	/// <summary>
	/// Number of range rows built for the first group, not counting the total row. DrawTable uses
	/// it to estimate the height of one more group.
	/// </summary>
	private int RowCount;
	internal bool HasMorePages;
	/// <summary>
	/// Each of the three flags decides whether its share part is subtracted from an item's offset
	/// in LoadData. They stay true until the settings record says otherwise.
	/// </summary>
	private bool SubtractThird;
	private bool SubtractFirst;
	private bool SubtractSecond;
	private string SpareText1;
	private string SpareText2;
	private string SpareText3;
	private string CellText;
	private string SummaryKey;
	private float LeftEdge;
	/// <summary>
	/// Vertical drawing position on the current page. PrintPage sets it from the page bounds, then
	/// DrawSummary and DrawTable move it down.
	/// </summary>
	internal float YPosition;
	private float HeaderWidthA;
	private float HeaderWidthB;
	private float HeaderWidthC;
	private float HeaderWidthD;
	private float LineHeight;
	private float TableTop;
	private float SummaryTop;
	/// <summary>
	/// Decremented each time DrawTable stops early for lack of room.
	/// </summary>
	internal int ColumnOffset;
	internal int ColumnCount;
	internal int PageNumber;
	private bool PageStarted;
	internal Pen LinePen;
	internal Pen HeavyPen;
	internal Pen GridPen;
	internal Color BackColor;
	internal ReportModel Model;
	internal RecordLoader Source;
	/// <summary>
	/// Fills the header cells, the group banners and the summary's totals label.
	/// </summary>
	private SolidBrush HeaderBrush;
	/// <summary>
	/// Fills the label cells and the total rows of the table.
	/// </summary>
	private SolidBrush ShadeBrush;

	internal ReportPrinter16()
	{
		Categories = ListFactory3.qdf();
		CurrentRecord = HashtableFactory.qer();
		SpareTableA = HashtableFactory.qer();
		SpareTableB = HashtableFactory.qer();
		Summary = HashtableFactory.qer();
		Groups = ListFactory2.qcv();
		SpareListA = ListFactory2.qcv();
		SpareListB = ListFactory2.qcv();
		SpareListC = ListFactory2.qcv();
		NestedTables = NestedDictionaryFactory.qfz();
		SerialMap = SelfInstanceHolder193.rbo();
		ColumnFormats = SelfInstanceHolder540.scj();
		GroupedRows = SelfInstanceHolder193.rbo();
		StyleMap = SelfInstanceHolder192.rbm();
		CellValues = DictionaryFactory4.qfj();
		Headers = new string[]
		{
			StringTable.GetString(282886),
			StringTable.GetString(284639),
			StringTable.GetString(284636),
			StringTable.GetString(284631),
			StringTable.GetString(284626),
			StringTable.GetString(284617),
			StringTable.GetString(284595),
			StringTable.GetString(289318),
			StringTable.GetString(289312),
			StringTable.GetString(289306),
			StringTable.GetString(290756),
			StringTable.GetString(290747),
			StringTable.GetString(290744),
			StringTable.GetString(290567),
			StringTable.GetString(290530)
		};
		// All three subtractions start on, so without a settings record each offset loses all
		// three share parts.
		SubtractThird = true;
		SubtractFirst = true;
		SubtractSecond = true;
		SpareText1 = "";
		SpareText2 = "";
		SpareText3 = "";
		ColumnCount = 8;
		PageStarted = true;
		BackColor = SelfInstanceHolder471.rxb();
		HeaderBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
		// The shade color uses the same constant for all three of its components.
		ShadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Draws one page. The opening steps build the shared collections only while they are empty, so
	/// later pages run just the counters, LoadData and the two drawing steps.
	/// </summary>
	internal void PrintPage(ref PrintPageEventArgs args)
	{
		Rectangle bounds = MarginCalculator.sub(args);
		SelfInstanceHolder516.san(ref bounds);
		SizeF size = default(SizeF);
		int index = 0;
		ArrayList records = ListFactory2.qcv();
		// Four sample texts are measured with TextFont to set the header widths, and LineHeight
		// comes from the last of these measurements.
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(290459), TextFont);
		HeaderWidthA = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(290464), TextFont);
		HeaderWidthB = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(290453), TextFont);
		HeaderWidthC = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(args), StringTable.GetString(290494), TextFont);
		HeaderWidthD = SizeReader.sje(ref size);
		LineHeight = SizeHelper.qmh(ref size);
		// The bounds are read again after SelfInstanceHolder516.san has worked on the first copy
		// by reference, so the starting Y comes from freshly read margin bounds.
		bounds = MarginCalculator.sub(args);
		YPosition = HeightCalculator.sni(ref bounds);

		// Groups is built once. Later pages find it filled and keep the same order.
		if (ListCounter.qdr(Groups) == 0)
		{
			// SerialMap is emptied first, so it holds only the serials from this load.
			DictClearer.suf(SerialMap);
			if (Source.LoadOrders(ref records, "", "", false))
			{
				for (index = 0; index < ListCounter.qdr(records); index++)
				{
					CurrentRecord = (Hashtable)ListAccess.qdb(records, index);
					if (KeyChecker.ppa(CurrentRecord, StringTable.GetString(290444)))
					{
						// A serial that is already present is skipped, so many records with the
						// same value still give one group.
						if (!SelfInstanceHolder403.rrv(SerialMap, ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(290444)))))
						{
							SelfInstanceHolder073.qsh(SerialMap, ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(290444))), StringTable.GetString(290431));
						}
					}
				}
			}
			ListClearer.qet(Groups);
			// The three fixed groups always come first. The serial groups follow in the order InsertColumn
			// sorts them, and empty entries are dropped.
			ListAppender.qex(Groups, StringTable.GetString(293455));
			ListAppender.qex(Groups, StringTable.GetString(293348));
			ListAppender.qex(Groups, StringTable.GetString(293340));
			ArrayList sorted = ListFactory2.qcv();
			foreach (string serial in SelfInstanceHolder404.rrx(SerialMap))
			{
				CultureTags.InsertColumn(ref sorted, SelfInstanceHolder405.rrz(Model.ColumnOrder, serial) + 3, serial, Model);
			}
			for (int i = 0; i < ListCounter.qdr(sorted); i++)
			{
				if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(sorted, i))))
				{
					ListAppender.qex(Groups, ListAccess.qdb(sorted, i));
				}
			}
		}

		// Categories is collected once per instance, and duplicates are dropped before sorting.
		if (ListCounter2.qel(Categories) == 0)
		{
			if (Source.LoadItems(ref records, "", ""))
			{
				for (index = 0; index < ListCounter.qdr(records); index++)
				{
					CurrentRecord = (Hashtable)ListAccess.qdb(records, index);
					if (KeyChecker.ppa(CurrentRecord, StringTable.GetString(290444)))
					{
						if (!ListContains.qdl(Categories, ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(290444)))))
						{
							ListAdder.qdh(Categories, ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(290444))));
						}
					}
				}
				ColumnSorter sorter = new ColumnSorter();
				ListSorter.svx(Categories, sorter);
			}
			else
			{
				// Without items nothing can be grouped. The page shows an error, calls
				// PageEndMarker.sud and returns before anything is drawn.
				MessageDisplay.qef(StringTable.GetString(293333), StringTable.GetString(292998), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				PageEndMarker.sud(args, true);
				return;
			}
		}

		// Row maps are built once. LoadData fills their values on every page but adds no range
		// keys to them.
		if (SelfInstanceHolder195.rbs(GroupedRows) == 0)
		{
			RowCount = 0;
			float rangeStart = ConstantProvider.ohe(0);
			float rangeEnd = ConstantProvider.ohe(0);
			float rangeStep = ConstantProvider.ohe(0);
			// Settings come from the first record only. If the query fails or returns nothing,
			// RangeMode, ScaleMode and ValueSelector keep their current values (zero on a new
			// instance), the range bounds stay zero and the subtraction flags stay true.
			if (Source.FillRecordMaps(ref records, StringTable.GetString(292992), StringTable.GetString(292977), "", false) && ListCounter.qdr(records) > 0)
			{
				Hashtable settings = (Hashtable)ListAccess.qdb(records, 0);
				RangeMode = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(294825))));
				ScaleMode = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(292937))));
				ValueSelector = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(294895))));
				// Start, end and step are parsed as integers and then held as floats.
				rangeStart = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(294851))));
				rangeEnd = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(292873))));
				rangeStep = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(292967))));
				RangeStep = rangeStep;
				// Each flag is true only when its field equals the same marker string that
				// SerialMap stores as its values.
				SubtractFirst = StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(292908))), StringTable.GetString(290431));
				SubtractThird = StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(294801))), StringTable.GetString(290431));
				SubtractSecond = StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(settings, StringTable.GetString(294765))), StringTable.GetString(290431));
			}
			for (int groupIndex = 0; groupIndex < ListCounter.qdr(Groups); groupIndex++)
			{
				// Each group gets a new map, so no two groups share a SortedDictionary.
				SortedDictionary<float, Dictionary<string, float>> rows = new SortedDictionary<float, Dictionary<string, float>>();
				// Example with start 0, end 20 and step 5: keys 0, 5, 10, 15 and 20 are added,
				// RowCount ends at 5, and each label runs from the key's text to the text of the
				// key plus the step. A step of zero adds key 0 twice, and SortedDictionary.Add
				// throws ArgumentException, which leaves PrintPage.
				if (RangeMode == 1)
				{
					float rangeValue = rangeStart;
					while (rangeValue <= rangeEnd)
					{
						rows.Add(rangeValue, DictionaryFactory.qcz());
						string fromText = SelfInstanceHolder082.qsz(ref rangeValue);
						float nextValue = rangeValue + rangeStep;
						string toText = SelfInstanceHolder082.qsz(ref nextValue);
						// The upper text is left-padded with table string 294727 until its length
						// reaches five.
						for (; StringLength.oox(toText) < 5; toText = StringAppender.ovq(StringTable.GetString(294727), toText))
						{
						}
						// Later groups that have the same key reuse the label written first.
						if (!DictionaryChecker.qgv(CellValues, ObjectToString.ovo(SelfInstanceHolder082.qsz(ref rangeValue))))
						{
							ColumnDictionaryAdder.qgn(CellValues, SelfInstanceHolder082.qsz(ref rangeValue), StringJoiner.ConcatThree(fromText, StringTable.GetString(294725), toText));
						}
						// Only the first group counts rows, so RowCount is the row count of one
						// group and not of all groups.
						if (groupIndex == 0)
						{
							RowCount++;
						}
						rangeValue += rangeStep;
					}
					// Every group also gets the row under ConstantProvider.ohe(180), labelled
					// through the 291601 entry. Add throws if a range key already equals that
					// value.
					rows.Add(ConstantProvider.ohe(180), DictionaryFactory.qcz());
					if (!DictionaryChecker.qgv(CellValues, StringTable.GetString(291601)))
					{
						ColumnDictionaryAdder.qgn(CellValues, StringTable.GetString(291601), StringTable.GetString(293455));
					}
					// A group name that is already present keeps its first map. The stored map is
					// a shallow copy: a new SortedDictionary that holds the same row dictionaries
					// as rows.
					if (!SelfInstanceHolder403.rrv(GroupedRows, ObjectToString.ovo(ListAccess.qdb(Groups, groupIndex))))
					{
						SelfInstanceHolder073.qsh(GroupedRows, ObjectToString.ovo(ListAccess.qdb(Groups, groupIndex)), new SortedDictionary<float, Dictionary<string, float>>(new SortedDictionary<float, Dictionary<string, float>>(rows)));
					}
				}
				else if (Source.FillRecordMaps(ref records, StringTable.GetString(291581), StringTable.GetString(291545), "", false))
				{
					for (index = 0; index < ListCounter.qdr(records); index++)
					{
						Hashtable rangeRecord = (Hashtable)ListAccess.qdb(records, index);
						// The key and the upper label text both come from field 360509, and the
						// lower text comes from field 360475. Two records with the same key make
						// Add throw.
						float rangeValue = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(rangeRecord, StringTable.GetString(360509))));
						rows.Add(rangeValue, DictionaryFactory.qcz());
						string fromText = ObjectToString.ovo(HashtableReader.ppc(rangeRecord, StringTable.GetString(360475)));
						string toText = ObjectToString.ovo(HashtableReader.ppc(rangeRecord, StringTable.GetString(360509)));
						for (; StringLength.oox(toText) < 5; toText = StringAppender.ovq(StringTable.GetString(294727), toText))
						{
						}
						if (!DictionaryChecker.qgv(CellValues, ObjectToString.ovo(SelfInstanceHolder082.qsz(ref rangeValue))))
						{
							ColumnDictionaryAdder.qgn(CellValues, SelfInstanceHolder082.qsz(ref rangeValue), StringJoiner.ConcatThree(fromText, StringTable.GetString(294725), toText));
						}
						if (groupIndex == 0)
						{
							RowCount++;
						}
					}
					rows.Add(ConstantProvider.ohe(180), DictionaryFactory.qcz());
					if (!DictionaryChecker.qgv(CellValues, StringTable.GetString(291601)))
					{
						ColumnDictionaryAdder.qgn(CellValues, StringTable.GetString(291601), StringTable.GetString(293455));
					}
					if (!SelfInstanceHolder403.rrv(GroupedRows, ObjectToString.ovo(ListAccess.qdb(Groups, groupIndex))))
					{
						SelfInstanceHolder073.qsh(GroupedRows, ObjectToString.ovo(ListAccess.qdb(Groups, groupIndex)), new SortedDictionary<float, Dictionary<string, float>>(new SortedDictionary<float, Dictionary<string, float>>(rows)));
					}
				}
			}
		}

		// The order of these calls matters. LoadData must fill the rows and Summary before
		// DrawSummary and DrawTable read them, and DrawSummary leaves YPosition where the table
		// begins.
		PageNumber++;
		Model.PageCounter++;
		LoadData();
		DrawSummary(args);
		PageStarted = true;
		DrawTable(args);
		// NextGroup reaches the group count only when Groups is empty, because DrawTable stores
		// groupIndex + 1 only for groups below the last one.
		if (NextGroup >= ListCounter.qdr(Groups))
		{
			NextGroup = 0;
			return;
		}
		// A positive NextGroup means DrawTable ran out of room. PageAdvancer.sul is called with
		// true, and the next DrawTable call starts at that group.
		if (NextGroup > 0)
		{
			PageAdvancer.sul(args, true);
			return;
		}
		// Reached when DrawTable drew to the end of Groups and reset NextGroup to zero.
		// HasMorePages is set, and PageNumber counts again from zero.
		HasMorePages = true;
		PageNumber = 0;
	}

	/// <summary>
	/// Draws the report title and the summary cells above the table. It sets LineHeight from a
	/// sample text, lets Model.TitlePrinter.gqc draw the title and return the new Y, then writes a
	/// label and value pair. When there is anything to total, it also writes a row of keyed amounts
	/// that ends with their grand total. YPosition ends one blank row lower and is copied to
	/// TableTop.
	/// </summary>
	private void DrawSummary(PrintPageEventArgs args)
	{
		// The shared writer is pointed at this page's graphics before it measures or draws
		// anything, and DrawTable repeats this step.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
		float x = MarginMath.sur(margins);
		float left = MarginMath.sur(margins);
		SizeF size = default(SizeF);
		float rowHeight = ConstantProvider.ohe(0);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		LeftEdge = MarginMath.sur(margins);
		SummaryTop = YPosition;
		CellText = StringTable.GetString(367939);
		size = writer.ebf(CellText, TextFont);
		LineHeight = SizeHelper.qmh(ref size);
		rowHeight = SizeHelper.qmh(ref size);
		// The title printer returns the Y below the title, and the next cells start there.
		YPosition = Model.TitlePrinter.gqc(StringTable.GetString(367582), args, TextFont, BoldFont, HeaderBrush, ShadeBrush, LinePen, YPosition, PageNumber, true);
		AlignmentSetter.svb(format, StringAlignment.Near);
		x = left;
		// Each cell is measured first, then drawn with a brush call, a pen call and a text call at
		// the same x and y. After that, x moves right by the measured width.
		CellText = StringTable.GetString(367957);
		size = writer.ebf(CellText, TextFont);
		writer.ebc(ShadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
		x += SizeReader.sje(ref size);
		// When neither condition holds, CellText still holds the label text, and that text fills
		// the value cell.
		if (Model.UseStoredPages || KeyChecker.ppa(Summary, StringTable.GetString(367900)))
		{
			CellText = ObjectToString.ovo(HashtableReader.ppc(Summary, StringTable.GetString(367900)));
		}
		size = writer.ebf(CellText, TextFont);
		writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
		YPosition += rowHeight;
		x = MarginMath.sur(margins);

		// CultureTags uses Source to sum the matching amounts and to group the totals for
		// SummaryKey.
		CultureTags tags = new CultureTags { Helper = Source };
		float groupSum = ConstantProvider.ohe(0);
		float amount = tags.SumMatchingAmounts(SummaryKey);
		Dictionary<string, float> totals = tags.GroupTotalsByKey(SummaryKey);
		// The totals row appears only when there is a positive amount or at least one keyed total,
		// and Summary also has the 369043 entry.
		if (amount > ConstantProvider.ohe(0) || DictionaryCount.swp(totals) > 0)
		{
			if (KeyChecker.ppa(Summary, StringTable.GetString(369043)))
			{
				CellText = StringTable.GetString(369022);
				size = writer.ebf(CellText, TextFont);
				writer.ebc(HeaderBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
				x += SizeReader.sje(ref size);
				if (amount > ConstantProvider.ohe(0))
				{
					CellText = StringTable.GetString(369000);
					size = writer.ebf(CellText, TextFont);
					writer.ebc(ShadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
					writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
					writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
					x += SizeReader.sje(ref size);
					CellText = NumberParser2.FormatFloat(amount, StringTable.GetString(368986));
					size = writer.ebf(CellText, TextFont);
					writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
					writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
					// A gap of ConstantProvider.ohe(11) follows each value cell before the next
					// label.
					x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
				}
				foreach (string key in FloatValuesSource.qjl(totals))
				{
					CellText = StringAppender.ovq(key, StringTable.GetString(375745));
					size = writer.ebf(CellText, TextFont);
					writer.ebc(ShadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
					writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
					writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
					x += SizeReader.sje(ref size);
					// groupSum adds up each keyed total as it is drawn, for use in the grand
					// total.
					groupSum += DictionaryGetter.qdn(totals, key);
					CellText = NumberParser2.FormatFloat(DictionaryGetter.qdn(totals, key), StringTable.GetString(368986));
					size = writer.ebf(CellText, TextFont);
					writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
					writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
					x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
				}
				CellText = StringTable.GetString(381003);
				size = writer.ebf(CellText, TextFont);
				writer.ebc(ShadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
				x += SizeReader.sje(ref size);
				// The grand total is the keyed totals plus the amount plus the stored Summary
				// value. With totals of 2 and 3, an amount of 5 and a stored 10, the cell shows 20
				// in the 368986 format.
				CellText = NumberParser2.FormatFloat(groupSum + amount + NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(Summary, StringTable.GetString(369043)))), StringTable.GetString(368986));
				size = writer.ebf(CellText, TextFont);
				writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				writer.ebe(CellText, TextFont, BrushProvider.qmb(), x, YPosition, format);
				x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
				// When the totals row is drawn, YPosition moves down two rows in all; otherwise it
				// moves down one.
				YPosition += rowHeight;
			}
		}
		YPosition += rowHeight;
		TableTop = YPosition;
	}

	/// <summary>
	/// Draws two header rows, then each group from NextGroup: a banner with the group name and one
	/// row per range key. Column values come from the row dictionaries LoadData filled, or are
	/// computed from them as ratios. After each group it checks whether one more group of RowCount
	/// rows still fits. If it does not, it records the next group in NextGroup and returns.
	/// </summary>
	private void DrawTable(PrintPageEventArgs args)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
		float x = MarginMath.sur(margins);
		Rectangle bounds = MarginCalculator.sub(args);
		float rowHeight = ConstantProvider.ohe(0);
		float tableWidth = ConstantProvider.ohe(0);
		SizeF size = default(SizeF);
		StringFormat centered = StringFormatFactory.suz();
		AlignmentSetter.svb(centered, StringAlignment.Center);
		StringFormat rightAligned = StringFormatFactory.suz();
		AlignmentSetter.svb(rightAligned, StringAlignment.Far);
		// The three arrays are read by the same column index: headers gives the title, keys gives
		// the row entry and formats gives the number format.
		string[] headers = new string[]
		{
			StringTable.GetString(427487),
			StringTable.GetString(427479),
			StringTable.GetString(427471),
			StringTable.GetString(427466),
			StringTable.GetString(427461),
			StringTable.GetString(427450),
			StringTable.GetString(427433),
			StringTable.GetString(427422),
			StringTable.GetString(427404),
			StringTable.GetString(427391),
			StringTable.GetString(427364),
			StringTable.GetString(427345),
			StringTable.GetString(427329),
			StringTable.GetString(427314),
			StringTable.GetString(427304)
		};
		// Order matters here. The entries at indexes 5 and 6 come before index 8, so the total and
		// the divisor for that ratio column are read from the same row before the ratio is
		// computed.
		string[] keys = new string[]
		{
			StringTable.GetString(388652),
			StringTable.GetString(330022),
			StringTable.GetString(330012),
			StringTable.GetString(329984),
			StringTable.GetString(329954),
			StringTable.GetString(329917),
			StringTable.GetString(329907),
			StringTable.GetString(329894),
			StringTable.GetString(329878),
			StringTable.GetString(329868),
			StringTable.GetString(427546),
			StringTable.GetString(427529),
			StringTable.GetString(427519),
			StringTable.GetString(427504),
			StringTable.GetString(427496)
		};
		string[] formats = new string[]
		{
			StringTable.GetString(427293),
			StringTable.GetString(427290),
			StringTable.GetString(427290),
			StringTable.GetString(427290),
			StringTable.GetString(427293),
			StringTable.GetString(427293),
			StringTable.GetString(427293),
			StringTable.GetString(427287),
			StringTable.GetString(427284),
			StringTable.GetString(427293),
			StringTable.GetString(427284),
			StringTable.GetString(427290),
			StringTable.GetString(427290),
			StringTable.GetString(427290),
			StringTable.GetString(427290),
			StringTable.GetString(427284)
		};
		// The header widths become the widths of every data cell below, so long data text does not
		// change the layout.
		List<float> widths = new List<float>();
		CellText = headers[0];
		// headers[0] is this same table string, so the scale suffix chosen by ScaleMode is added
		// here.
		if (StringEquality.pmg(CellText, StringTable.GetString(427487)))
		{
			if (ScaleMode == 1)
			{
				CellText = StringAppender.ovq(CellText, StringTable.GetString(427281));
			}
			else
			{
				CellText = StringAppender.ovq(CellText, StringTable.GetString(427267));
			}
		}
		CellText = StringAppender.ovq(StringTable.GetString(427261), CellText);
		size = writer.ebf(CellText, BoldFont);
		x += SizeReader.sje(ref size);
		// The spanning cell is as wide as header cells 1 to 3 together and carries its own title
		// with the scale suffix.
		float spanWidth = ConstantProvider.ohe(0);
		CellText = headers[1];
		size = writer.ebf(CellText, BoldFont);
		spanWidth += SizeReader.sje(ref size);
		CellText = headers[2];
		size = writer.ebf(CellText, BoldFont);
		spanWidth += SizeReader.sje(ref size);
		CellText = headers[3];
		size = writer.ebf(CellText, BoldFont);
		spanWidth += SizeReader.sje(ref size);
		CellText = StringTable.GetString(427252);
		if (ScaleMode == 1)
		{
			CellText = StringAppender.ovq(CellText, StringTable.GetString(427281));
		}
		else
		{
			CellText = StringAppender.ovq(CellText, StringTable.GetString(427267));
		}
		size = writer.ebf(CellText, BoldFont);
		writer.ebc(ShadeBrush, x, YPosition, spanWidth, SizeHelper.qmh(ref size));
		writer.ebd(LinePen, x, YPosition, spanWidth, SizeHelper.qmh(ref size));
		// The text starts a third of the cell width in from its left edge, drawn with center
		// alignment.
		writer.ebe(CellText, TextFont, BrushProvider.qmb(), x + spanWidth / ConstantProvider.ohe(3), YPosition, centered);
		x = MarginMath.sur(margins);
		YPosition += SizeHelper.qmh(ref size);
		// The second header row starts with a leading cell measured from table string 427238. Its
		// height becomes rowHeight, and its width is the first part of tableWidth.
		CellText = StringTable.GetString(427238);
		size = writer.ebf(CellText, BoldFont);
		writer.ebc(HeaderBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(CellText, TextFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), YPosition, centered);
		x += SizeReader.sje(ref size);
		rowHeight = SizeHelper.qmh(ref size);
		tableWidth += SizeReader.sje(ref size);

		for (int column = 0; column < headers.Length; column++)
		{
			CellText = headers[column];
			if (StringEquality.pmg(CellText, StringTable.GetString(427487)))
			{
				if (ScaleMode == 1)
				{
					CellText = StringAppender.ovq(CellText, StringTable.GetString(427281));
				}
				else
				{
					CellText = StringAppender.ovq(CellText, StringTable.GetString(427267));
				}
			}
			size = writer.ebf(CellText, BoldFont);
			widths.Add(SizeReader.sje(ref size));
			tableWidth += SizeReader.sje(ref size);
			// The width is measured before table string 427218 is removed, so the cell keeps room
			// for the removed text.
			CellText = StringReplacer.plo(CellText, StringTable.GetString(427218), "");
			writer.ebc(HeaderBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(CellText, TextFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), YPosition, centered);
			x += SizeReader.sje(ref size);
		}
		x = MarginMath.sur(margins);
		// The next row starts below the header row, at the height of the last measured header.
		YPosition += SizeHelper.qmh(ref size);

		for (int groupIndex = NextGroup; groupIndex < ListCounter.qdr(Groups); groupIndex++)
		{
			string groupName = ObjectToString.ovo(ListAccess.qdb(Groups, groupIndex));
			SortedDictionary<float, Dictionary<string, float>> rows = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, groupName);
			float value;
			CellText = "";
			bool hasValues = false;
			// A group is drawn only if at least one of its rows holds the 329954 entry with
			// non-blank text. The scan stops at the first such row.
			foreach (float rangeKey in rows.Keys)
			{
				if (ContainsCheck.qhr(rows[rangeKey], StringTable.GetString(329954)))
				{
					value = DictionaryGetter.qdn(rows[rangeKey], StringTable.GetString(329954));
					CellText = SelfInstanceHolder082.qsz(ref value);
				}
				if (StringComparer2.pho(StringTrimmer.pmy(CellText), ""))
				{
					hasValues = true;
					break;
				}
			}
			// An empty group is skipped without drawing and takes no room on the page.
			if (!hasValues)
			{
				NextGroup = 0;
				continue;
			}
			CellText = StringTable.GetString(427238);
			size = writer.ebf(CellText, BoldFont);
			CellText = groupName;
			// One group name is shown under a different table string.
			if (StringEquality.pmg(CellText, StringTable.GetString(427207)))
			{
				CellText = StringTable.GetString(427195);
			}
			// The banner spans tableWidth, the full width of the header row.
			writer.ebc(HeaderBrush, x, YPosition, tableWidth, SizeHelper.qmh(ref size));
			writer.ebd(LinePen, x, YPosition, tableWidth, SizeHelper.qmh(ref size));
			writer.ebe(CellText, TextFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), YPosition, centered);
			x = MarginMath.sur(margins);
			YPosition += rowHeight;
			// Every range key is drawn, empty rows included, and the total row sits at its sorted
			// place among them.
			foreach (float rangeKey in rows.Keys)
			{
				CellText = StringTable.GetString(427238);
				size = writer.ebf(CellText, BoldFont);
				writer.ebc(ShadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				writer.ebd(LinePen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				x += SizeReader.sje(ref size);
				float totalValue = ConstantProvider.ohe(0);
				float divisorValue = ConstantProvider.ohe(0);
				Dictionary<string, float> row;
				for (int column = 0; column < headers.Length; column++)
				{
					row = rows[rangeKey];
					CellText = keys[column];
					// The first column shows the row label from CellValues instead of a number.
					if (StringEquality.pmg(CellText, StringTable.GetString(388652)))
					{
						float labelKey = rangeKey;
						CellText = ConfigReader.qhb(CellValues, SelfInstanceHolder082.qsz(ref labelKey));
					}
					else if (ContainsCheck.qhr(row, CellText))
					{
						value = DictionaryGetter.qdn(row, CellText);
						CellText = SelfInstanceHolder082.qsz(ref value);
					}
					else
					{
						CellText = "";
					}
					float cellWidth = widths[column];
					// These parse the cell text before formatting, because formatting happens
					// later in the same pass. Example: a total cell of 12 and a divisor cell of 4
					// make the ratio column show 3.
					if (StringEquality.pmg(keys[column], StringTable.GetString(329907)))
					{
						divisorValue = NumberParser2.ParseFloat(CellText);
					}
					if (StringEquality.pmg(keys[column], StringTable.GetString(329917)))
					{
						totalValue = NumberParser2.ParseFloat(CellText);
					}
					if (StringEquality.pmg(keys[column], StringTable.GetString(329878)))
					{
						value = totalValue / divisorValue;
						CellText = SelfInstanceHolder082.qsz(ref value);
					}
					if (StringEquality.pmg(keys[column], StringTable.GetString(330022)))
					{
						// Column 330022 shows entry 427176 divided by entry 427146. When either
						// entry is missing, the cell keeps the plain value read above.
						if (ContainsCheck.qhr(row, StringTable.GetString(427176)) && ContainsCheck.qhr(row, StringTable.GetString(427146)))
						{
							float numerator = DictionaryGetter.qdn(row, StringTable.GetString(427176));
							float denominator = DictionaryGetter.qdn(row, StringTable.GetString(427146));
							value = numerator / denominator;
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					if (StringEquality.pmg(keys[column], StringTable.GetString(330012)))
					{
						if (ContainsCheck.qhr(row, StringTable.GetString(330012)))
						{
							value = DictionaryGetter.qdn(row, StringTable.GetString(330012));
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					if (StringEquality.pmg(keys[column], StringTable.GetString(329984)))
					{
						if (ContainsCheck.qhr(row, StringTable.GetString(329984)))
						{
							value = DictionaryGetter.qdn(row, StringTable.GetString(329984));
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					// Column 329894 follows the same pattern, dividing entry 427133 by entry
					// 427146.
					if (StringEquality.pmg(keys[column], StringTable.GetString(329894)))
					{
						if (ContainsCheck.qhr(row, StringTable.GetString(427133)) && ContainsCheck.qhr(row, StringTable.GetString(427146)))
						{
							value = DictionaryGetter.qdn(row, StringTable.GetString(427133)) / DictionaryGetter.qdn(row, StringTable.GetString(427146));
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					// Columns 427546 and 427529 divide the same two entries in opposite order, and
					// the second result is multiplied by ConstantProvider.ohe(181). With 329917 at
					// 8 and 329868 at 2, the first shows 4 and the second shows 0.25 times that
					// constant.
					if (StringEquality.pmg(keys[column], StringTable.GetString(427546)))
					{
						if (ContainsCheck.qhr(row, StringTable.GetString(329917)) && ContainsCheck.qhr(row, StringTable.GetString(329868)))
						{
							value = DictionaryGetter.qdn(row, StringTable.GetString(329917)) / DictionaryGetter.qdn(row, StringTable.GetString(329868));
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					if (StringEquality.pmg(keys[column], StringTable.GetString(427529)))
					{
						if (ContainsCheck.qhr(row, StringTable.GetString(329917)) && ContainsCheck.qhr(row, StringTable.GetString(329868)))
						{
							value = DictionaryGetter.qdn(row, StringTable.GetString(329868)) / DictionaryGetter.qdn(row, StringTable.GetString(329917)) * ConstantProvider.ohe(181);
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					// Column 427519 divides its own entry by ConstantProvider.ohe(147), but only
					// when entry 329907 is also present; otherwise the raw value stays.
					if (StringEquality.pmg(keys[column], StringTable.GetString(427519)))
					{
						if (ContainsCheck.qhr(row, StringTable.GetString(427519)) && ContainsCheck.qhr(row, StringTable.GetString(329907)))
						{
							value = DictionaryGetter.qdn(row, StringTable.GetString(427519)) / ConstantProvider.ohe(147);
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					// Columns 427496 and 427504 divide entry 427519 by 329907 and by 329917
					// respectively, once both entries exist.
					if (StringEquality.pmg(keys[column], StringTable.GetString(427496)))
					{
						if (ContainsCheck.qhr(row, StringTable.GetString(427519)) && ContainsCheck.qhr(row, StringTable.GetString(329907)))
						{
							value = DictionaryGetter.qdn(row, StringTable.GetString(427519)) / DictionaryGetter.qdn(row, StringTable.GetString(329907));
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					if (StringEquality.pmg(keys[column], StringTable.GetString(427504)))
					{
						if (ContainsCheck.qhr(row, StringTable.GetString(427519)) && ContainsCheck.qhr(row, StringTable.GetString(329917)))
						{
							value = DictionaryGetter.qdn(row, StringTable.GetString(427519)) / DictionaryGetter.qdn(row, StringTable.GetString(329917));
							CellText = SelfInstanceHolder082.qsz(ref value);
						}
					}
					// Formatting applies only to columns after the first and only when a format
					// string is set. The text is parsed as a double and written back in that
					// format.
					if (StringComparer2.pho(formats[column], "") && column > 0)
					{
						CellText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(CellText), formats[column]);
					}
					// Five specific result texts are shown as empty cells.
					if (StringEquality.pmg(CellText, StringTable.GetString(427091)) || StringEquality.pmg(CellText, StringTable.GetString(427076)) || StringEquality.pmg(CellText, StringTable.GetString(427072)) || StringEquality.pmg(CellText, StringTable.GetString(427064)) || StringEquality.pmg(CellText, StringTable.GetString(427050)))
					{
						CellText = "";
					}
					size = writer.ebf(CellText, TextFont);
					// Only the total row is shaded, but every cell gets an outline.
					if (rangeKey == ConstantProvider.ohe(180))
					{
						writer.ebc(ShadeBrush, x, YPosition, cellWidth, rowHeight);
					}
					writer.ebd(LinePen, x, YPosition, cellWidth, rowHeight);
					// The text is anchored at the right edge of the cell with far alignment.
					writer.ebe(CellText, TextFont, BrushProvider.qmb(), x + cellWidth, YPosition, rightAligned);
					x += cellWidth;
				}
				x = MarginMath.sur(margins);
				YPosition += rowHeight;
			}
			// This checks room for one more group of RowCount rows below the current position. If
			// that would pass the limit read from BoundsReader.sut and another group remains, the
			// next index is saved and drawing stops for this page. The last group never triggers
			// this check.
			float requiredHeight = YPosition + rowHeight * RowCount;
			bounds = BoundsReader.sut(args);
			if (requiredHeight > RectRightEdgeReader.soa(ref bounds) && groupIndex < ListCounter.qdr(Groups) - 1)
			{
				NextGroup = groupIndex + 1;
				ColumnOffset--;
				return;
			}
			// Once a group fits, NextGroup goes back to zero, so a finished pass leaves it at
			// zero.
			NextGroup = 0;
		}
	}

	/// <summary>
	/// Refills the row values of every group on each page and stores the summary entries. For each
	/// group record it loads three detail records and the matching item records, then filters the
	/// items and asks BuildLines for one text line per value column. It adds each line's numbers to
	/// three groups, both in the first range row whose limit lies above the item's threshold and in
	/// the total row. Any exception is shown in a message box and makes the method return false.
	/// </summary>
	private bool LoadData()
	{
		string filter = "";
		string recordId = "";
		string directory = "";
		string valueText = "";
		string diameterText = "";
		string fieldName = "";
		string groupText = "";
		string note = "";
		string secondValue = "";
		string firstValue = "";
		string lensText = "";
		string lensTypeText = "";
		string chartText = "";
		string groupKey = "";
		string kindText = "";
		string diopterText = "";
		string groupByText = "";
		string lastGroupKey = "";
		string[] parts = null;
		int countValue = 0;
		double amountA = ConstantProvider.ohf(0);
		double amountB = ConstantProvider.ohf(0);
		double diameter = ConstantProvider.ohf(0);
		double weight = ConstantProvider.ohf(0);
		double rate = ConstantProvider.ohf(0);
		double diopter = ConstantProvider.ohf(0);
		double divisor = ConstantProvider.ohf(0);
		float thickness = ConstantProvider.ohe(0);
		float materialThickness = ConstantProvider.ohe(0);
		ArrayList groupRecords = ListFactory2.qcv();
		ArrayList records = ListFactory2.qcv();
		ArrayList lines = ListFactory2.qcv();
		Hashtable record = HashtableFactory.qer();
		Hashtable groupRecord = HashtableFactory.qer();
		float pending;
		try
		{
			// Every row of every group is passed to agq.qgz before accumulation starts.
			foreach (string groupName in SelfInstanceHolder404.rrx(GroupedRows))
			{
				SortedDictionary<float, Dictionary<string, float>> rows = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, groupName);
				foreach (float rangeKey in rows.Keys)
				{
					agq.qgz(rows[rangeKey]);
				}
			}
			// Summary is reset and given SummaryKey first, so the entries written below come from
			// this pass only.
			HashtableClearer.qev(Summary);
			HashtableWriter.qbp(Summary, StringTable.GetString(450123), SummaryKey);
			filter = "";
			// Group records are read without a filter. If the query fails, no values are added and
			// the method still returns true.
			if (Source.FillRecordMaps(ref groupRecords, StringTable.GetString(449839), StringTable.GetString(449823), filter, false))
			{
				for (int recordIndex = 0; recordIndex < ListCounter.qdr(groupRecords); recordIndex++)
				{
					groupRecord = (Hashtable)ListAccess.qdb(groupRecords, recordIndex);
					directory = ObjectToString.ovo(HashtableReader.ppc(groupRecord, StringTable.GetString(449814)));
					lensTypeText = ObjectToString.ovo(HashtableReader.ppc(groupRecord, StringTable.GetString(449801)));
					lensText = ObjectToString.ovo(HashtableReader.ppc(groupRecord, StringTable.GetString(449796)));
					groupKey = ObjectToString.ovo(HashtableReader.ppc(groupRecord, StringTable.GetString(449785)));
					kindText = ObjectToString.ovo(HashtableReader.ppc(groupRecord, StringTable.GetString(449780)));
					groupByText = ObjectToString.ovo(HashtableReader.ppc(groupRecord, StringTable.GetString(449775)));
					// When groupKey changes away from a non-empty value, the pending entry 456736
					// in every row is moved into entry 455494 and then set to zero. Records need
					// to arrive ordered by groupKey for each key to be settled only once.
					if (StringComparer2.pho(lastGroupKey, groupKey))
					{
						if (StringComparer2.pho(lastGroupKey, ""))
						{
							foreach (string groupName in SelfInstanceHolder404.rrx(GroupedRows))
							{
								SortedDictionary<float, Dictionary<string, float>> rows = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, groupName);
								foreach (float rangeKey in rows.Keys)
								{
									Dictionary<string, float> row = rows[rangeKey];
									if (ContainsCheck.qhr(row, StringTable.GetString(456736)))
									{
										pending = DictionaryGetter.qdn(row, StringTable.GetString(456736));
										// The pending sum is formatted with
										// SelfInstanceHolder082.qsz and parsed back, so it is
										// added at that text's precision and not as the raw float.
										float rounded = NumberParser2.ParseFloat(SelfInstanceHolder082.qsz(ref pending));
										if (!ContainsCheck.qhr(row, StringTable.GetString(455494)))
										{
											DictionarySetter.qdj(row, StringTable.GetString(455494), ConstantProvider.ohe(0));
										}
										DictionarySetValue.qdp(row, StringTable.GetString(455494), DictionaryGetter.qdn(row, StringTable.GetString(455494)) + rounded);
										DictionarySetValue.qdp(row, StringTable.GetString(456736), ConstantProvider.ohe(0));
									}
								}
							}
						}
						lastGroupKey = groupKey;
					}
					// Three detail queries follow. Each must return a record, or an exception ends
					// the whole load.
					recordId = ObjectToString.ovo(HashtableReader.ppc(groupRecord, StringTable.GetString(455481)));
					note = "";
					filter = StringAppender.ovq(StringTable.GetString(455464), recordId);
					if (Source.FillRecordMaps(ref records, StringTable.GetString(455449), StringTable.GetString(455312), filter, false))
					{
						record = (Hashtable)ListAccess.qdb(records, 0);
					}
					else
					{
						throw ExceptionFactory.pwd(StringTable.GetString(455302));
					}
					if (Source.FillRecordMaps(ref records, StringTable.GetString(455243), StringTable.GetString(455312), "", false))
					{
						record = (Hashtable)ListAccess.qdb(records, 0);
						if (StringEquality.pmg(note, ""))
						{
							if (KeyChecker.ppa(record, StringTable.GetString(455222)))
							{
								note = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(455222)));
							}
						}
					}
					else
					{
						throw ExceptionFactory.pwd(StringTable.GetString(455214));
					}
					filter = StringAppender.ovq(StringTable.GetString(455464), recordId);
					if (Source.FillRecordMaps(ref records, StringTable.GetString(455168), StringTable.GetString(455312), filter, false))
					{
						record = (Hashtable)ListAccess.qdb(records, 0);
						if (KeyChecker.ppa(record, StringTable.GetString(455160)))
						{
							// diopterText and materialThickness are declared outside the record
							// loop. A record without these fields keeps the values from the
							// previous group record, and thickness is set only when Model.UseFixedRates is
							// true.
							diopterText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(455160)));
						}
						diopter = NumberParser2.ParseDouble(diopterText);
						if (KeyChecker.ppa(record, StringTable.GetString(455155)))
						{
							if (Model.UseFixedRates)
							{
								materialThickness = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(455155)))) * ConstantProvider.ohe(108);
							}
						}
					}
					else
					{
						throw ExceptionFactory.pwd(StringTable.GetString(397058));
					}
					filter = StringAppender.ovq(StringTable.GetString(455464), recordId);
					// The item filter is narrowed by one of two extra clauses, chosen by the
					// 397000 setting in Model.dpj. Any other value keeps only the record filter.
					if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(Model.dpj, StringTable.GetString(397000))), StringTable.GetString(396790)))
					{
						filter = StringAppender.ovq(filter, StringTable.GetString(396783));
					}
					else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(Model.dpj, StringTable.GetString(397000))), StringTable.GetString(396746)))
					{
						filter = StringAppender.ovq(filter, StringTable.GetString(396482));
					}
					// A group record whose item query fails adds nothing.
					if (!Source.FillRecordMaps(ref records, StringTable.GetString(396448), StringTable.GetString(396442), filter, false))
					{
						continue;
					}
					for (int itemIndex = 0; itemIndex < ListCounter.qdr(records); itemIndex++)
					{
						record = (Hashtable)ListAccess.qdb(records, itemIndex);
						// Items whose trimmed 396430 field contains the character
						// ConstantProvider.ohc(23) are skipped.
						if (SelfInstanceHolder115.qvn(StringTrimmer2.psr(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(396430)))), (char)ConstantProvider.ohc(23)) > -1)
						{
							continue;
						}
						// valueText, fieldName and diameterText start empty for each item, but
						// chartText and groupText do not. An item without those fields keeps the
						// previous item's values.
						valueText = "";
						fieldName = "";
						diameterText = "";
						if (KeyChecker.ppa(record, StringTable.GetString(396442)))
						{
							chartText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(396442)));
						}
						if (KeyChecker.ppa(record, StringTable.GetString(455160)))
						{
							valueText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(455160)));
						}
						if (KeyChecker.ppa(record, StringTable.GetString(449814)))
						{
							fieldName = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(449814))));
						}
						if (KeyChecker.ppa(record, StringTable.GetString(449796)))
						{
							diameterText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(449796)));
						}
						if (KeyChecker.ppa(record, StringTable.GetString(449801)))
						{
							groupText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(449801)));
						}
						diameter = NumberParser2.ParseDouble(diameterText);
						// There are four settings in Model.dpk, each paired with a field name.
						// When a setting equals the 396309 string, an item with the paired name
						// keeps its full name. Every other name is shortened with
						// CultureTags.KeyPrefix, and the result is then used as a group name in
						// GroupedRows.
						if ((!StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(Model.dpk, StringTable.GetString(396351))), StringTable.GetString(396309)) || !StringEquality.pmg(InputValidator.opf(fieldName), StringTable.GetString(396305)))
							&& (!StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(Model.dpk, StringTable.GetString(394237))), StringTable.GetString(396309)) || !StringEquality.pmg(InputValidator.opf(fieldName), StringTable.GetString(394222)))
							&& (!StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(Model.dpk, StringTable.GetString(394201))), StringTable.GetString(396309)) || !StringEquality.pmg(InputValidator.opf(fieldName), StringTable.GetString(394177)))
							&& (!StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(Model.dpk, StringTable.GetString(394158))), StringTable.GetString(396309)) || !StringEquality.pmg(InputValidator.opf(fieldName), StringTable.GetString(393792))))
						{
							fieldName = CultureTags.KeyPrefix(fieldName);
						}
						// An item is used only when its diameter, value and field name are all
						// non-empty.
						if (!StringComparer2.pho(diameterText, "") || !StringComparer2.pho(valueText, "") || !StringComparer2.pho(fieldName, ""))
						{
							continue;
						}
						// kindText comes from the group record, so a group record of another kind
						// skips all of its items.
						if (!StringEquality.pmg(kindText, StringTable.GetString(408146)) && !StringEquality.pmg(kindText, StringTable.GetString(408103)))
						{
							continue;
						}
						// Items whose group text equals either of two table strings are skipped.
						if (!StringComparer2.pho(groupText, StringTable.GetString(406341)) || !StringComparer2.pho(groupText, StringTable.GetString(406332)))
						{
							continue;
						}
						// These are reset for each item. Without a lookup row whose rate field
						// carries the 406316 marker, divisor stays zero.
						divisor = ConstantProvider.ohf(0);
						weight = ConstantProvider.ohf(0);
						rate = ConstantProvider.ohf(0);
						if (ColumnLookup != null)
						{
							foreach (int lookupKey in SelfInstanceHolder116.qvp(ColumnLookup))
							{
								Hashtable lookupRow = SelfInstanceHolder111.qvf(ColumnLookup, lookupKey);
								weight = ConstantProvider.ohf(0);
								// weight sums every entry of Model.GroupTotals for this directory
								// whose key equals groupKey. It does not depend on the lookup row,
								// so each pass of this loop computes the same value.
								if (KeyChecker.ppa(Model.GroupTotals, directory))
								{
									SortedDictionary<string, Hashtable> shares = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Model.GroupTotals, directory);
									foreach (string shareKey in SelfInstanceHolder028.qov(shares))
									{
										Hashtable share = DictionaryGetter2.qgt(shares, shareKey);
										foreach (string entryKey in EnumerableSource.qbx(share))
										{
											if (StringEquality.pmg(entryKey, groupKey))
											{
												weight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(share, entryKey)));
											}
										}
									}
								}
								// Rate, divisor and count come from a lookup row whose rate text
								// contains the marker, and with several such rows the last one
								// wins. The rate is parsed after the 406307 string is removed.
								if (StringIndexOf.qgl(ObjectToString.ovo(HashtableReader.ppc(lookupRow, StringTable.GetString(406325))), StringTable.GetString(406316)) > -1)
								{
									if (KeyChecker.ppa(lookupRow, StringTable.GetString(406325)))
									{
										rate = NumberParser2.ParseDouble(StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(lookupRow, StringTable.GetString(406325))), StringTable.GetString(406307), ""));
									}
									divisor = (int)HashtableReader.ppc(Model.SectionCounts, groupKey);
									if (KeyChecker.ppa(lookupRow, StringTable.GetString(423885)))
									{
										countValue = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(lookupRow, StringTable.GetString(423885))));
									}
								}
							}
						}
						// Only the first item writes the count and the rate into Summary; later
						// items leave them as they are.
						if (!KeyChecker.ppa(Summary, StringTable.GetString(423885)))
						{
							HashtableWriter.qbp(Summary, StringTable.GetString(423885), IntToString.pvz(ref countValue));
						}
						if (!KeyChecker.ppa(Summary, StringTable.GetString(406325)))
						{
							HashtableWriter.qbp(Summary, StringTable.GetString(406325), SelfInstanceHolder020.qof(ref rate));
						}
						// FocusOn -1 asks BuildLines for every value column, and the empty string
						// fills the third line field.
						lines = BuildLines(recordId, chartText, directory, lensText, lensTypeText, groupKey, groupByText, "", diopter, -1, materialThickness);
						try
						{
							for (int lineIndex = 0; lineIndex < ListCounter.qdr(lines); lineIndex++)
							{
								string line = ObjectToString.ovo(ListAccess.qdb(lines, lineIndex));
								char[] separators = new char[1];
								separators[0] = (char)ConstantProvider.ohc(115);
								// Fields are read by the positions BuildLines wrote them in. Parts
								// 0 and 1 are the two labels, 3 is net, 4 is gross, 5 is the
								// spread (used as thickness) and 6 to 8 are the three rates. Lines
								// with five parts or fewer are skipped.
								parts = StringSplitter.qgj(line, separators);
								if (parts.Length <= 5)
								{
									continue;
								}
								firstValue = parts[0];
								secondValue = parts[1];
								string adjustedText = secondValue;
								// In scale mode 1, the value added to the rows is divided by
								// ConstantProvider.ohe(182), which matches the scaled limits
								// below.
								if (ScaleMode == 1)
								{
									pending = NumberParser2.ParseFloat(adjustedText) / ConstantProvider.ohe(182);
									adjustedText = SelfInstanceHolder082.qsz(ref pending);
								}
								amountA = NumberParser2.ParseDouble(parts[3]);
								amountB = NumberParser2.ParseDouble(parts[4]);
								thickness = NumberParser2.ParseFloat(parts[5]);
								float firstShare = NumberParser2.ParseFloat(parts[6]);
								float secondShare = NumberParser2.ParseFloat(parts[7]);
								float thirdShare = NumberParser2.ParseFloat(parts[8]);
								// Both amounts are scaled by weight over divisor. With a divisor
								// of 4 and a weight of 2, an amount of 10 becomes 5.
								amountA = amountA / divisor * weight;
								amountB = amountB / divisor * weight;
								float threshold = ConstantProvider.ohe(0);
								double factor = CultureTags.GetFactor(fieldName, groupKey, groupText, Model);
								double load = diopter * ConstantProvider.ohf(127) / (diameter * diameter) * factor;
								// materialThickness is the parsed field times
								// ConstantProvider.ohe(108), so this load is the reciprocal of the
								// parsed field. A field of 4 gives a load of 0.25, whatever the
								// constant is.
								if (materialThickness > ConstantProvider.ohe(0))
								{
									load = ConstantProvider.ohe(108) / materialThickness;
								}
								SortedDictionary<float, Dictionary<string, float>> fieldRows = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, fieldName);
								// ValueSelector chooses which label field is compared with the
								// range limits.
								if (ValueSelector == 0)
								{
									threshold = NumberParser2.ParseFloat(secondValue);
								}
								else
								{
									threshold = NumberParser2.ParseFloat(firstValue);
								}
								Dictionary<string, float> target;
								// Rows are visited in ascending key order, and the loop stops at
								// the first range whose limit is above the threshold, so each key
								// works as an exclusive upper bound; in range mode 1 the limit is
								// the key plus the step. Outside mode 1, with keys 0, 5 and 10, a
								// threshold of 7 lands in row 10 and a threshold of 5 also lands
								// in row 10. A threshold of 12 fills no range row and reaches only
								// the total row below. The fixed total key is never chosen here.
								foreach (float rangeKey in fieldRows.Keys)
								{
									float limit = rangeKey;
									if (RangeMode == 1)
									{
										limit += RangeStep;
									}
									if (ScaleMode == 1)
									{
										limit *= ConstantProvider.ohe(182);
									}
									if (threshold < limit && rangeKey != ConstantProvider.ohe(180))
									{
										// The offset is a squared, scaled function of the second
										// field, multiplied by the thickness and by this item's
										// weighted share of the load.
										float offset = NumberParser2.ParseFloat(secondValue);
										offset *= ConstantProvider.ohe(183);
										offset -= ConstantProvider.ohe(157);
										offset = (float)NumberParser2.Square(offset);
										offset *= ConstantProvider.ohe(184);
										offset *= thickness * ConstantProvider.ohe(181);
										offset *= (float)(load / divisor * weight);
										// All three parts are taken from the offset before any
										// subtraction, so the order of the three checks does not
										// change the result. With an offset of 100, each share
										// over ConstantProvider.ohe(34) equal to 0.1 and all flags
										// set, the result is 70.
										float firstPart = offset * (firstShare / ConstantProvider.ohe(34));
										float secondPart = offset * (secondShare / ConstantProvider.ohe(34));
										float thirdPart = offset * (thirdShare / ConstantProvider.ohe(34));
										if (SubtractFirst)
										{
											offset -= firstPart;
										}
										if (SubtractSecond)
										{
											offset -= secondPart;
										}
										if (SubtractThird)
										{
											offset -= thirdPart;
										}
										// One record is added to three groups: its own field
										// group, the group named by the first fixed key, and one
										// of two further groups chosen by IsSpecialCode. All three
										// receive the same set of sums, max, min and offset.
										target = fieldRows[rangeKey];
										AddValue(ref target, StringTable.GetString(505989), NumberParser2.ParseFloat(adjustedText));
										KeepMax(ref target, StringTable.GetString(505971), NumberParser2.ParseFloat(adjustedText));
										KeepMin(ref target, StringTable.GetString(514395), NumberParser2.ParseFloat(adjustedText));
										AddValue(ref target, StringTable.GetString(514438), (float)amountA);
										AddValue(ref target, StringTable.GetString(521888), (float)amountB);
										AddValue(ref target, StringTable.GetString(456736), (float)(load / divisor * weight));
										AddValue(ref target, StringTable.GetString(505948), thickness * (float)(load / divisor * weight));
										AddValue(ref target, StringTable.GetString(521806), ConstantProvider.ohe(15));
										AddValue(ref target, StringTable.GetString(515169), thickness);
										AddValue(ref target, StringTable.GetString(521844), offset);
										target = ((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, StringTable.GetString(422584)))[rangeKey];
										AddValue(ref target, StringTable.GetString(505989), NumberParser2.ParseFloat(adjustedText));
										KeepMax(ref target, StringTable.GetString(505971), NumberParser2.ParseFloat(adjustedText));
										KeepMin(ref target, StringTable.GetString(514395), NumberParser2.ParseFloat(adjustedText));
										AddValue(ref target, StringTable.GetString(514438), (float)amountA);
										AddValue(ref target, StringTable.GetString(521888), (float)amountB);
										AddValue(ref target, StringTable.GetString(456736), (float)(load / divisor * weight));
										AddValue(ref target, StringTable.GetString(505948), thickness * (float)(load / divisor * weight));
										AddValue(ref target, StringTable.GetString(521806), ConstantProvider.ohe(15));
										AddValue(ref target, StringTable.GetString(515169), thickness);
										AddValue(ref target, StringTable.GetString(521844), offset);
										if (CultureTags.IsSpecialCode(fieldName))
										{
											target = ((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, StringTable.GetString(521740)))[rangeKey];
										}
										else
										{
											target = ((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, StringTable.GetString(521621)))[rangeKey];
										}
										AddValue(ref target, StringTable.GetString(505989), NumberParser2.ParseFloat(adjustedText));
										KeepMax(ref target, StringTable.GetString(505971), NumberParser2.ParseFloat(adjustedText));
										KeepMin(ref target, StringTable.GetString(514395), NumberParser2.ParseFloat(adjustedText));
										AddValue(ref target, StringTable.GetString(514438), (float)amountA);
										AddValue(ref target, StringTable.GetString(521888), (float)amountB);
										AddValue(ref target, StringTable.GetString(456736), (float)(load / divisor * weight));
										AddValue(ref target, StringTable.GetString(505948), thickness * (float)(load / divisor * weight));
										AddValue(ref target, StringTable.GetString(521806), ConstantProvider.ohe(15));
										AddValue(ref target, StringTable.GetString(515169), thickness);
										AddValue(ref target, StringTable.GetString(521844), offset);
										// Only the first matching range row is filled.
										break;
									}
								}
								// The total row of the same three groups receives every line, even
								// when no range row matched, and uses the same offset formula.
								float totalKey = ConstantProvider.ohe(180);
								float totalOffset = NumberParser2.ParseFloat(secondValue);
								totalOffset *= ConstantProvider.ohe(183);
								totalOffset -= ConstantProvider.ohe(157);
								totalOffset = (float)NumberParser2.Square(totalOffset);
								totalOffset *= ConstantProvider.ohe(184);
								totalOffset *= thickness * ConstantProvider.ohe(181);
								totalOffset *= (float)(load / divisor * weight);
								float totalFirstPart = totalOffset * (firstShare / ConstantProvider.ohe(34));
								float totalSecondPart = totalOffset * (secondShare / ConstantProvider.ohe(34));
								float totalThirdPart = totalOffset * (thirdShare / ConstantProvider.ohe(34));
								if (SubtractFirst)
								{
									totalOffset -= totalFirstPart;
								}
								if (SubtractSecond)
								{
									totalOffset -= totalSecondPart;
								}
								if (SubtractThird)
								{
									totalOffset -= totalThirdPart;
								}
								target = fieldRows[totalKey];
								AddValue(ref target, StringTable.GetString(505989), NumberParser2.ParseFloat(adjustedText));
								KeepMax(ref target, StringTable.GetString(505971), NumberParser2.ParseFloat(adjustedText));
								KeepMin(ref target, StringTable.GetString(514395), NumberParser2.ParseFloat(adjustedText));
								AddValue(ref target, StringTable.GetString(514438), (float)amountA);
								AddValue(ref target, StringTable.GetString(521888), (float)amountB);
								AddValue(ref target, StringTable.GetString(456736), (float)(load / divisor * weight));
								AddValue(ref target, StringTable.GetString(505948), thickness * (float)(load / divisor * weight));
								AddValue(ref target, StringTable.GetString(521806), ConstantProvider.ohe(15));
								AddValue(ref target, StringTable.GetString(515169), thickness);
								AddValue(ref target, StringTable.GetString(521844), totalOffset);
								target = ((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, StringTable.GetString(422584)))[totalKey];
								AddValue(ref target, StringTable.GetString(505989), NumberParser2.ParseFloat(adjustedText));
								KeepMax(ref target, StringTable.GetString(505971), NumberParser2.ParseFloat(adjustedText));
								KeepMin(ref target, StringTable.GetString(514395), NumberParser2.ParseFloat(adjustedText));
								AddValue(ref target, StringTable.GetString(514438), (float)amountA);
								AddValue(ref target, StringTable.GetString(521888), (float)amountB);
								AddValue(ref target, StringTable.GetString(456736), (float)(load / divisor * weight));
								AddValue(ref target, StringTable.GetString(505948), thickness * (float)(load / divisor * weight));
								AddValue(ref target, StringTable.GetString(521806), ConstantProvider.ohe(15));
								AddValue(ref target, StringTable.GetString(515169), thickness);
								AddValue(ref target, StringTable.GetString(521844), totalOffset);
								if (CultureTags.IsSpecialCode(fieldName))
								{
									target = ((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, StringTable.GetString(521740)))[totalKey];
								}
								else
								{
									target = ((SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, StringTable.GetString(521621)))[totalKey];
								}
								AddValue(ref target, StringTable.GetString(505989), NumberParser2.ParseFloat(adjustedText));
								KeepMax(ref target, StringTable.GetString(505971), NumberParser2.ParseFloat(adjustedText));
								KeepMin(ref target, StringTable.GetString(514395), NumberParser2.ParseFloat(adjustedText));
								AddValue(ref target, StringTable.GetString(514438), (float)amountA);
								AddValue(ref target, StringTable.GetString(521888), (float)amountB);
								AddValue(ref target, StringTable.GetString(456736), (float)(load / divisor * weight));
								AddValue(ref target, StringTable.GetString(505948), thickness * (float)(load / divisor * weight));
								AddValue(ref target, StringTable.GetString(521806), ConstantProvider.ohe(15));
								AddValue(ref target, StringTable.GetString(515169), thickness);
								AddValue(ref target, StringTable.GetString(521844), totalOffset);
							}
						}
						catch (Exception ex)
						{
							// Any failure while reading lines reaches the outer handler, which
							// shows it and returns false.
							throw ex;
						}
					}
				}
				// After the last group record, the pending entries are settled once more, because
				// no later key change triggers it.
				foreach (string groupName in SelfInstanceHolder404.rrx(GroupedRows))
				{
					SortedDictionary<float, Dictionary<string, float>> rows = (SortedDictionary<float, Dictionary<string, float>>)SelfInstanceHolder203.rci(GroupedRows, groupName);
					foreach (float rangeKey in rows.Keys)
					{
						Dictionary<string, float> row = rows[rangeKey];
						if (ContainsCheck.qhr(row, StringTable.GetString(456736)))
						{
							pending = DictionaryGetter.qdn(row, StringTable.GetString(456736));
							float rounded = NumberParser2.ParseFloat(SelfInstanceHolder082.qsz(ref pending));
							if (!ContainsCheck.qhr(row, StringTable.GetString(455494)))
							{
								DictionarySetter.qdj(row, StringTable.GetString(455494), ConstantProvider.ohe(0));
							}
							DictionarySetValue.qdp(row, StringTable.GetString(455494), DictionaryGetter.qdn(row, StringTable.GetString(455494)) + rounded);
							DictionarySetValue.qdp(row, StringTable.GetString(456736), ConstantProvider.ohe(0));
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			// The message joins a table string and the formatted exception. PrintPage discards the
			// false result and goes on drawing with whatever rows were filled.
			MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(460054), ExceptionFormatter.qbt(ex)), StringTable.GetString(460016), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Adds Value to the entry under Key, or creates the entry with Value when it is missing.
	/// Adding 2 and then 3 leaves 5. Only the contents of Dict change; the reference itself is not
	/// replaced.
	/// </summary>
	private void AddValue(ref Dictionary<string, float> Dict, string Key, float Value)
	{
		if (ContainsCheck.qhr(Dict, Key))
		{
			Dictionary<string, float> dictionary = Dict;
			string key = Key;
			DictionarySetValue.qdp(dictionary, key, DictionaryGetter.qdn(dictionary, key) + Value);
			return;
		}
		DictionarySetter.qdj(Dict, Key, Value);
	}

	/// <summary>
	/// Keeps the largest value seen for Key, and the first call stores Value as it is. The values
	/// 4, 9 and 6 leave 9.
	/// </summary>
	private void KeepMax(ref Dictionary<string, float> Dict, string Key, float Value)
	{
		if (ContainsCheck.qhr(Dict, Key))
		{
			if (Value > DictionaryGetter.qdn(Dict, Key))
			{
				DictionarySetValue.qdp(Dict, Key, Value);
			}
			return;
		}
		DictionarySetter.qdj(Dict, Key, Value);
	}

	/// <summary>
	/// Keeps the smallest value seen for Key. A missing entry starts at the first value and not at
	/// zero, so 4, 9 and 2 leave 2.
	/// </summary>
	private void KeepMin(ref Dictionary<string, float> Dict, string Key, float Value)
	{
		if (ContainsCheck.qhr(Dict, Key))
		{
			if (Value < DictionaryGetter.qdn(Dict, Key))
			{
				DictionarySetValue.qdp(Dict, Key, Value);
			}
			return;
		}
		DictionarySetter.qdj(Dict, Key, Value);
	}

	/// <summary>
	/// Turns the stored item entries of one project and chart into text lines, one per value
	/// column. For each entry it applies a minimum threshold and works out the kind, flags, status
	/// and load. For each column it then computes net and gross from the column value, the three
	/// rate shares and the load. Each line joins nine fields with table string 571802: labelA,
	/// labelB, PCPrescSQL_DB, net, gross, spread, rateA, rateB and rateC. The list is empty when
	/// Model.ItemLines has no entry for ProjectID.
	/// </summary>
	private ArrayList BuildLines(string ProjectID, string Chart_No, string Directory, string Lens, string LensType, string FieldName, string GroupBy, string PCPrescSQL_DB, double Diopter, int FocusOn = -1, float TriadMaterialThickness = 0f)
	{
		double value = 0.0;
		string[] range = null;
		float spread = 0f;
		double shareB = 0.0;
		double shareC = 0.0;
		double net = 0.0;
		double gross = 0.0;
		string labelB = null;
		string labelA = null;
		string lineKey = "";
		string mode = StringTable.GetString(572171);
		ArrayList entries = ListFactory2.qcv();
		ArrayList entry = ListFactory2.qcv();
		ArrayList lines = ListFactory2.qcv();
		ArrayList orders = ListFactory2.qcv();
		Hashtable order = HashtableFactory.qer();
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		StatusResolver resolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		CultureTags tags = new CultureTags();
		tags.Context = Model;
		tags.Helper = Source;
		if (KeyChecker.ppa(Model.ItemLines, ProjectID))
		{
			entries = (ArrayList)HashtableReader.ppc(Model.ItemLines, ProjectID);
			for (int i = 0; i < ListCounter.qdr(entries); i++)
			{
				entry = (ArrayList)ListAccess.qdb(entries, i);
				// An entry needs more than four elements. Element 0 is the chart number, 2 the
				// type, 3 the value and 4 the kind.
				if (ListCounter.qdr(entry) > 4)
				{
					if (StringEquality.pmg(Chart_No, ObjectToString.ovo(ListAccess.qdb(entry, 0))))
					{
						string itemType = ObjectToString.ovo(ListAccess.qdb(entry, 2));
						string itemKind = ObjectToString.ovo(ListAccess.qdb(entry, 4));
						string itemValue = ObjectToString.ovo(ListAccess.qdb(entry, 3));
						// When Model.Settings for Directory equals 572088 and Model.ReportMode
						// equals 572086, only AlternateThresholds is checked, and a type missing
						// there is not checked against Thresholds.
						if (StringEquality.pmg(ConfigReader.qhb(Model.Settings, Directory), StringTable.GetString(572088)) && StringEquality.pmg(Model.ReportMode, StringTable.GetString(572086)))
						{
							if (KeyChecker.ppa(Model.AlternateThresholds, CultureTags.KeyPrefix(itemType)))
							{
								string minimum = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.AlternateThresholds, CultureTags.KeyPrefix(itemType)), StringTable.GetString(572026)));
								if (NumberParser2.ParseFloat(itemValue) < NumberParser2.ParseFloat(minimum))
								{
									// Items whose value is below the minimum for their type prefix
									// are dropped.
									continue;
								}
							}
						}
						else if (KeyChecker.ppa(Model.Thresholds, CultureTags.KeyPrefix(itemType)))
						{
							string minimum = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.Thresholds, CultureTags.KeyPrefix(itemType)), StringTable.GetString(572026)));
							if (NumberParser2.ParseFloat(itemValue) < NumberParser2.ParseFloat(minimum))
							{
								continue;
							}
						}
						string chartKey = StringJoiner.ConcatThree(ProjectID, StringTable.GetString(572015), Chart_No);
						// For a chart listed in Model.MappedKeys, itemKind becomes one of two
						// table strings. The check further down then skips the entry, so mapped
						// charts produce no lines.
						if (KeyChecker.ppa(Model.MappedKeys, chartKey))
						{
							if (StringEquality.pmg(itemKind, StringTable.GetString(571983)) || StringEquality.pmg(itemKind, StringTable.GetString(571981)) || StringEquality.pmg(itemKind, StringTable.GetString(571979)) || StringEquality.pmg(itemKind, StringTable.GetString(571977)))
							{
								itemKind = StringTable.GetString(571977);
							}
							else
							{
								itemKind = StringTable.GetString(571975);
							}
						}
						// kindGroup defaults to 571973 and becomes 571971 for three of the kinds.
						string kindGroup = StringTable.GetString(571973);
						if (StringEquality.pmg(itemKind, StringTable.GetString(571983)) || StringEquality.pmg(itemKind, StringTable.GetString(571981)) || StringEquality.pmg(itemKind, StringTable.GetString(571979)))
						{
							kindGroup = StringTable.GetString(571971);
						}
						string flags = "";
						string status = "";
						string category = "";
						// This check also skips unmapped entries whose kind already equals 571977
						// or 571975.
						if (StringComparer2.pho(itemKind, StringTable.GetString(571977)) && StringComparer2.pho(itemKind, StringTable.GetString(571975)))
						{
							string query = FormatJoiner.phc(StringTable.GetString(571969), ProjectID, StringTable.GetString(571954), Chart_No);
							// When no order record is found, flags, category and status stay
							// empty.
							if (Source.LoadOrders(ref orders, query, "", false))
							{
								order = (Hashtable)ListAccess.qdb(orders, 0);
								// Each of four non-blank order fields appends its own flag text to
								// flags.
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(571886)))), ""))
								{
									flags = StringAppender.ovq(flags, StringTable.GetString(571880));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(571894)))), ""))
								{
									flags = StringAppender.ovq(flags, StringTable.GetString(571877));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(571908)))), ""))
								{
									flags = StringAppender.ovq(flags, StringTable.GetString(571874));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(571914)))), ""))
								{
									flags = StringAppender.ovq(flags, StringTable.GetString(571871));
								}
								category = CultureTags.GetCategoryLabel(itemType, itemKind, GroupBy, Model.Culture);
								status = resolver.ResolveStatus(order, GroupBy, Model, category);
							}
							double scale = ConstantProvider.ohf(1);
							double size = NumberParser2.ParseDouble(itemValue);
							double factor = CultureTags.GetFactor(itemType, FieldName, itemKind, Model);
							// The load is Diopter times ConstantProvider.ohf(127), divided by size
							// squared, times the factor. A positive material thickness replaces it
							// with ConstantProvider.ohe(108) divided by that thickness.
							double load = Diopter * ConstantProvider.ohf(127) / (size * size) * scale * factor;
							if (TriadMaterialThickness > ConstantProvider.ohe(0))
							{
								load = ConstantProvider.ohe(108) / TriadMaterialThickness;
							}
							// The three rates come from CultureTags.GetShareTable and apply to
							// every column of this entry.
							Hashtable shares = tags.GetShareTable(ProjectID, Chart_No, itemType, itemValue, itemKind, GroupBy);
							double rateA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shares, StringTable.GetString(571860))));
							double rateB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shares, StringTable.GetString(571847))));
							double rateC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shares, StringTable.GetString(571831))));
							// Value columns start at element 7 and stop before the last element,
							// so an entry of ten elements gives columns 7 and 8, at positions 0
							// and 1. The position, ProjectID and Chart_No together form lineKey.
							for (int column = 7; column < ListCounter.qdr(entry) - 1; column++)
							{
								string[] keyParts = new string[5];
								keyParts[0] = ProjectID;
								keyParts[1] = StringTable.GetString(572015);
								keyParts[2] = Chart_No;
								keyParts[3] = StringTable.GetString(572015);
								int position = column - 7;
								keyParts[4] = IntToString.pvz(ref position);
								lineKey = StringJoiner2.pke(keyParts);
								value = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, column)));
								string rangeText = ObjectToString.ovo(HashtableReader.ppc(Model.ColumnSources, lineKey));
								char[] separators = new char[1];
								separators[0] = (char)ConstantProvider.ohc(115);
								// spread is the second number minus the first in the
								// Model.ColumnSources text for this key. With fewer than two parts
								// it stays zero.
								range = StringSplitter.qgj(rangeText, separators);
								spread = ConstantProvider.ohe(0);
								if (range.Length > 1)
								{
									spread = NumberParser2.ParseFloat(range[1]) - NumberParser2.ParseFloat(range[0]);
								}
								// In layouts 1 and 2, the column value is replaced by the 571809
								// entry of the breakdown returned by
								// ScenarioCalculator.BuildPrimaryBreakdown.
								if (Model.LayoutType == 1 || Model.LayoutType == 2)
								{
									bool primary = true;
									if (StringEquality.pmg(mode, StringTable.GetString(571811)))
									{
										value *= ConstantProvider.ohf(8);
									}
									CacheClearer.qgf(breakdown);
									breakdown = calculator.BuildPrimaryBreakdown(Model, primary, value, Diopter, factor, itemType, FieldName, status, "", Directory, flags, category, kindGroup, itemValue, itemKind, TriadMaterialThickness);
									value = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(571809));
								}
								double shareA = ConstantProvider.ohf(0);
								shareB = ConstantProvider.ohf(0);
								shareC = ConstantProvider.ohf(0);
								// Each share is the value times its rate over
								// ConstantProvider.ohf(6). With a value of 10 and each rate over
								// that constant equal to 0.1, every share is 1, net is 7 times the
								// load and gross is 10 times the load.
								shareA = value * (rateA / ConstantProvider.ohf(6));
								shareB = value * (rateB / ConstantProvider.ohf(6));
								shareC = value * (rateC / ConstantProvider.ohf(6));
								net = (value - shareB - shareA - shareC) * load;
								gross = value * load;
								// The two labels come from Model.ColumnValues and Model.dpe under
								// the same lineKey, and LoadData matches items on them.
								labelB = ObjectToString.ovo(HashtableReader.ppc(Model.ColumnValues, lineKey));
								labelA = ObjectToString.ovo(HashtableReader.ppc(Model.dpe, lineKey));
								string[] lineParts = new string[17];
								lineParts[0] = labelA;
								lineParts[1] = StringTable.GetString(571802);
								lineParts[2] = labelB;
								lineParts[3] = StringTable.GetString(571802);
								lineParts[4] = PCPrescSQL_DB;
								lineParts[5] = StringTable.GetString(571802);
								lineParts[6] = SelfInstanceHolder020.qof(ref net);
								lineParts[7] = StringTable.GetString(571802);
								lineParts[8] = SelfInstanceHolder020.qof(ref gross);
								lineParts[9] = StringTable.GetString(571802);
								lineParts[10] = SelfInstanceHolder082.qsz(ref spread);
								lineParts[11] = StringTable.GetString(571802);
								lineParts[12] = SelfInstanceHolder020.qof(ref rateA);
								lineParts[13] = StringTable.GetString(571802);
								lineParts[14] = SelfInstanceHolder020.qof(ref rateB);
								lineParts[15] = StringTable.GetString(571802);
								lineParts[16] = SelfInstanceHolder020.qof(ref rateC);
								lineKey = StringJoiner2.pke(lineParts);
								// FocusOn -1 keeps every column; any other value keeps only the
								// column at that position.
								if (column - 7 == FocusOn || FocusOn == -1)
								{
									ListAppender.qex(lines, lineKey);
								}
							}
						}
					}
				}
			}
		}
		return lines;
	}

	/// <summary>
	/// Calls PrintPage, passing the same page arguments.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	/// <summary>
	/// Reports HasMorePages as PrintPage last set it.
	/// </summary>
	internal bool IsComplete => HasMorePages;
	/// <summary>
	/// Exposes the current YPosition.
	/// </summary>
	internal float Position => YPosition;
}
