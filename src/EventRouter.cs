/*
 * Builds a report of per-bucket averages, one printed page per group key, from a
 * PrintPageEventArgs handler. PrintPage builds the sorted group keys and the column list once. For
 * each page it calls LoadSection to add item and lot rates into bucket tables, DrawSectionHeader
 * to draw the header row, and DrawSectionTable to draw the table. Each finished section is saved
 * in Sections by page number, so a later run with Model.UseStoredPages can replay the pages
 * without reloading data. Live mode writes header values into currentSection and replay mode reads
 * them back, so both paths must use the same keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class EventRouter
{
	internal Font BodyFont;
	internal Font BoldFont;
	internal Font LabelFont;
	/// <summary>
	/// Distinct trimmed group keys, filled once by PrintPage and then sorted; GroupIndex points
	/// into it. An empty list means it has not been built yet, so the next PrintPage call queries
	/// again.
	/// </summary>
	private List<string> groupKeys;
	/// <summary>
	/// The section being printed. LoadSection clears and fills it, and DrawSectionHeader adds to it
	/// in live mode. During replay it is replaced by an entry from Sections.
	/// </summary>
	private Hashtable currentSection;
	private Hashtable currentRecord;
	private Hashtable detailRecord;
	private Hashtable spareTable;
	/// <summary>
	/// Column names for the table, built once in PrintPage from categories; its last two entries
	/// are always the two fixed names appended there.
	/// </summary>
	private ArrayList columns;
	/// <summary>
	/// quantities and quantityKeys are filled in parallel from the same Model.GroupPresets entry,
	/// so index i in one matches index i in the other.
	/// </summary>
	private ArrayList quantities;
	private ArrayList quantityKeys;
	/// <summary>
	/// Ordered set of category or column names. PrintPage uses it to build columns and clears it
	/// before each group, and LoadSection registers each lot's normalized column name in it.
	/// </summary>
	private OrderedDictionary categories;
	private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedGroups;
	/// <summary>
	/// Saved sections keyed by PageIndex, starting at 1; replay reads them back by the same
	/// PageIndex.
	/// </summary>
	internal Dictionary<int, Hashtable> Sections;
	/// <summary>
	/// Item count for the current group, accepted plus others, set at the end of LoadSection and
	/// zeroed by PrintPage before each group.
	/// </summary>
	private int rowCount;
	/// <summary>
	/// Position in quantityKeys for LoadSection; 0 means the next call takes the first-call branch.
	/// </summary>
	private int quantityIndex;
	/// <summary>
	/// Set once the last group or stored page has been printed; replay clears it again on its first
	/// page.
	/// </summary>
	internal bool IsLastPage;
	private string cellText;
	private string groupKey;
	private float leftMargin;
	internal float CursorY;
	private float rowHeight;
	private float firstColumnWidth;
	private float secondColumnWidth;
	private float thirdColumnWidth;
	private float fourthColumnWidth;
	private float headerHeight;
	private float tableTop;
	private float pageTop;
	/// <summary>
	/// Next group to print in live mode; reset to 0 when the run ends.
	/// </summary>
	internal int GroupIndex;
	internal int Spacing;
	/// <summary>
	/// Page number within the current run, advanced on each call after setup succeeds and reset to
	/// 0 when the run ends.
	/// </summary>
	internal int PageIndex;
	private bool isFirstPass;
	internal Pen BorderPen;
	internal Pen GridPen;
	internal Pen AccentPen;
	internal Color BackColor;
	internal ReportModel Model;
	internal RecordLoader Loader;
	private SolidBrush headerBrush;
	private SolidBrush shadeBrush;

	/// <summary>
	/// Collections start empty, so the first PrintPage call builds groupKeys and columns;
	/// isFirstPass starts true and Spacing at 8.
	/// </summary>
	internal EventRouter()
	{
		groupKeys = ListFactory3.qdf();
		currentSection = HashtableFactory.qer();
		currentRecord = HashtableFactory.qer();
		detailRecord = HashtableFactory.qer();
		spareTable = HashtableFactory.qer();
		columns = ListFactory2.qcv();
		quantities = ListFactory2.qcv();
		quantityKeys = ListFactory2.qcv();
		categories = SelfInstanceHolder193.rbo();
		nestedGroups = NestedDictionaryFactory.qfz();
		Sections = SelfInstanceHolder540.scj();
		Spacing = 8;
		isFirstPass = true;
		BackColor = SelfInstanceHolder471.rxb();
		headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
		shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Reads a table entry and converts it to text with ObjectToString.ovo; used for every string
	/// read from records and sections in this class.
	/// </summary>
	private static string ReadString(Hashtable table, string key)
	{
		return ObjectToString.ovo(HashtableReader.ppc(table, key));
	}

	/// <summary>
	/// Doubles each single quote so a value can sit inside a quoted SQL literal: O'Brien becomes
	/// O''Brien. A null value stays null.
	/// </summary>
	private static string EscapeSqlLiteral(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}

	/// <summary>
	/// Prints one page per group key on the first run; when Model.UseStoredPages is set it replays the
	/// sections stored in Sections instead of reloading data. PageIndex, GroupIndex and IsLastPage
	/// carry state between calls, so the method must be called once per page in order.
	/// </summary>
	internal void PrintPage(ref PrintPageEventArgs b)
	{
		SizeF size = default(SizeF);
		ArrayList records = ListFactory2.qcv();
		Rectangle bounds;
		// The four column widths are measured from fixed strings in BodyFont on every call, so a
		// font change takes effect on the next page.
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(200892), BodyFont);
		firstColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(200939), BodyFont);
		secondColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(200960), BodyFont);
		thirdColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(b), StringTable.GetString(200931), BodyFont);
		fourthColumnWidth = SizeReader.sje(ref size);
		bounds = MarginCalculator.sub(b);
		// CursorY is reset from the page bounds on every call before anything is drawn.
		CursorY = HeightCalculator.sni(ref bounds);

		// Group keys are loaded only while the list is empty. If the load succeeds but yields no
		// keys, the run ends on this same call, because GroupIndex 0 then equals the key count.
		if (ListCounter2.qel(groupKeys) == 0)
		{
			if (Loader.LoadItems(ref records, "", ""))
			{
				for (int e = 0; e < ListCounter.qdr(records); e = checked(e + 1))
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, e);
					// Records without the key field are skipped; the ListContains check keeps each
					// trimmed key once.
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(200889)))
					{
						string itemKey = StringTrimmer.pmy(ReadString(currentRecord, StringTable.GetString(200889)));
						if (!ListContains.qdl(groupKeys, itemKey))
						{
							ListAdder.qdh(groupKeys, itemKey);
						}
					}
				}
				// Sorting fixes the page order; GroupIndex walks this sorted list.
				ListSorter.svx(groupKeys, new ColumnSorter());
			}
			else
			{
				// On load failure a message is shown and PageEndMarker.sud is called before
				// returning, so PageIndex and Model.PageCounter are not advanced.
				MessageDisplay.qef(StringTable.GetString(200884), StringTable.GetString(200864), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
				PageEndMarker.sud(b, true);
				return;
			}
		}

		// Columns are built once. If LoadOrders fails, categories stays empty and columns gets
		// only the two fixed entries, which is still a non-zero count, so no retry happens on
		// later pages.
		if (ListCounter.qdr(columns) == 0)
		{
			DictClearer.suf(categories);
			if (Loader.LoadOrders(ref records, "", "", false))
			{
				for (int e = 0; e < ListCounter.qdr(records); e = checked(e + 1))
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, e);
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(200858)))
					{
						string category = ReadString(currentRecord, StringTable.GetString(200858));
						if (!SelfInstanceHolder403.rrv(categories, category))
						{
							// Each category is added once, always with the same fixed value; only
							// the keys are used afterwards.
							SelfInstanceHolder073.qsh(categories, category, StringTable.GetString(202372));
						}
					}
				}
			}
			ListClearer.qet(columns);
			ArrayList orderedColumns = ListFactory2.qcv();
			foreach (string category in SelfInstanceHolder404.rrx(categories))
			{
				// Each category is inserted into orderedColumns at a position taken from
				// Model.ColumnOrder plus three. InsertColumn receives the list by ref.
				CultureTags.InsertColumn(ref orderedColumns, checked(SelfInstanceHolder405.rrz(Model.ColumnOrder, category) + 3), category, Model);
			}
			// Only entries for which NullChecker.pgy is false become columns, in the order they
			// hold in orderedColumns.
			for (int x = 0; x < ListCounter.qdr(orderedColumns); x = checked(x + 1))
			{
				if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(orderedColumns, x))))
				{
					ListAppender.qex(columns, ListAccess.qdb(orderedColumns, x));
				}
			}
			ListAppender.qex(columns, StringTable.GetString(202368));
			ListAppender.qex(columns, StringTable.GetString(202360));
		}

		// Both counters advance only after the setup above has succeeded, so a failed group load
		// does not use up a page number.
		PageIndex = checked(PageIndex + 1);
		Model.PageCounter = checked(Model.PageCounter + 1);

		if (!Model.UseStoredPages)
		{
			// Each live call prints exactly one group, taken from groupKeys[GroupIndex].
			if (GroupIndex < ListCounter2.qel(groupKeys))
			{
				groupKey = ObjectToString.ovo(ListIndexer.qep(groupKeys, GroupIndex));
				DictClearer.suf(categories);
				// rowCount is zeroed before LoadSection, so the header shows 0 when item loading
				// fails inside it.
				rowCount = 0;
				LoadSection(groupKey);
				DrawSectionHeader(b);
				isFirstPass = true;
				if (!PageHasMore.suh(b))
				{
					DrawSectionTable(b);
				}
				// The section is saved under the current PageIndex, so the first group is stored
				// under 1. Sections must not hold the live currentSection object, because the next
				// LoadSection clears and refills that same object.
				DictionaryPut.suj(Sections, PageIndex, HashtableCopier.qhj(currentSection));
				GroupIndex = checked(GroupIndex + 1);
				// quantityIndex and the quantity lists restart for each group, so the next
				// LoadSection reloads them from Model.GroupPresets.
				quantityIndex = 0;
				ListClearer.qet(quantities);
				ListClearer.qet(quantityKeys);
				PageAdvancer.sul(b, true);
			}
			// Example with three keys: calls print groups 0, 1 and 2 on pages 1, 2 and 3. After
			// the third call GroupIndex is 3, equal to the count, so both indexes reset and
			// IsLastPage becomes true.
			if (GroupIndex != ListCounter2.qel(groupKeys))
			{
				return;
			}
			GroupIndex = 0;
			PageIndex = 0;
			IsLastPage = true;
			return;
		}

		// Replay begins at PageIndex 1, which clears the IsLastPage flag left by the previous run.
		if (PageIndex == 1)
		{
			IsLastPage = false;
		}
		// Because PageIndex counts from 1, this holds while PageIndex is at most the number of
		// stored sections.
		if (checked(PageIndex - 1) < SelfInstanceHolder110.qvd(Sections))
		{
			currentSection = SelfInstanceHolder111.qvf(Sections, PageIndex);
			DrawSectionHeader(b);
			isFirstPass = true;
			if (!PageHasMore.suh(b))
			{
				DrawSectionTable(b);
			}
			// PageAdvancer.sul is called for every replayed page except the last one.
			if (PageIndex != SelfInstanceHolder110.qvd(Sections))
			{
				PageAdvancer.sul(b, true);
			}
		}
		// Example with three stored sections: pages 1 and 2 return here, and page 3 resets the
		// indexes and sets IsLastPage.
		if (PageIndex != SelfInstanceHolder110.qvd(Sections))
		{
			return;
		}
		GroupIndex = 0;
		PageIndex = 0;
		IsLastPage = true;
	}

	/// <summary>
	/// Draws the title, then one row of label and value cells for the current group, and leaves
	/// CursorY two lines below that row. In live mode it stores the group key, row count and last
	/// value in currentSection; in replay it reads those keys back, so a replayed page shows the
	/// values computed when the section was saved. The description is looked up again on every
	/// call.
	/// </summary>
	private void DrawSectionHeader(PrintPageEventArgs b)
	{
		// The shared PrintContext.muj writer is rebound from b before any drawing;
		// DrawSectionTable does the same.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		float left = MarginMath.sur(margins);
		float x;
		SizeF size = default(SizeF);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		leftMargin = MarginMath.sur(margins);
		pageTop = CursorY;
		cellText = StringTable.GetString(207313);
		size = writer.ebf(cellText, BodyFont);
		headerHeight = SizeHelper.qmh(ref size);
		float lineHeight = SizeHelper.qmh(ref size);
		// TitlePrinter.gqc receives the current CursorY and PageIndex and returns the y value that
		// drawing continues from.
		CursorY = Model.TitlePrinter.gqc(StringTable.GetString(207291), b, BodyFont, BoldFont, headerBrush, shadeBrush, BorderPen, CursorY, PageIndex, false);
		AlignmentSetter.svb(format, StringAlignment.Near);
		x = left;

		// This is the first of three write-or-read pairs; each key written here in live mode must
		// be the one read in replay mode.
		if (!Model.UseStoredPages)
		{
			HashtableWriter.qbp(currentSection, StringTable.GetString(318662), groupKey);
		}
		else
		{
			groupKey = ReadString(currentSection, StringTable.GetString(318662));
		}
		string key = groupKey;
		ArrayList rows = ListFactory2.qcv();
		string description = "";
		// The group key is escaped before it is placed between the two filter fragments, so a
		// quote in the key cannot end the literal early.
		string filter = StringJoiner.ConcatThree(StringTable.GetString(318644), EscapeSqlLiteral(key), StringTable.GetString(318615));
		// description stays empty when the lookup fails or returns no rows; otherwise only the
		// first row's field is used.
		if (Loader.FillRecordMaps(ref rows, StringTable.GetString(318587), StringTable.GetString(318573), filter, false) && ListCounter.qdr(rows) > 0)
		{
			description = ReadString((Hashtable)ListAccess.qdb(rows, 0), StringTable.GetString(318558));
		}

		// Each cell is as wide as its measured text: a brush fill, a pen border, then the text at
		// the cell's left edge, after which x moves by the cell width. Label cells are filled, the
		// first with headerBrush and the others with shadeBrush; value cells get only a border.
		cellText = StringTable.GetString(318540);
		size = writer.ebf(cellText, BodyFont);
		writer.ebc(headerBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref size);

		cellText = StringTable.GetString(320377);
		size = writer.ebf(cellText, BodyFont);
		writer.ebc(shadeBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref size);

		cellText = StringAppender.ovq(ObjectToString.ovo(key), StringTable.GetString(318512));
		size = writer.ebf(cellText, BodyFont);
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		// After each value cell, x also advances by the extra gap ConstantProvider.ohe(11) before
		// the next label.
		x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

		cellText = StringTable.GetString(320365);
		size = writer.ebf(cellText, BodyFont);
		writer.ebc(shadeBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref size);

		cellText = description;
		size = writer.ebf(cellText, BodyFont);
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

		cellText = StringTable.GetString(321795);
		size = writer.ebf(cellText, BodyFont);
		writer.ebc(shadeBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref size);

		// rowCount is the value LoadSection just set for this group.
		if (!Model.UseStoredPages)
		{
			cellText = IntToString.pvz(ref rowCount);
			HashtableWriter.qbp(currentSection, StringTable.GetString(320347), cellText);
		}
		else
		{
			cellText = ReadString(currentSection, StringTable.GetString(320347));
		}
		size = writer.ebf(cellText, BodyFont);
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

		cellText = StringTable.GetString(326856);
		size = writer.ebf(cellText, BodyFont);
		writer.ebc(shadeBrush, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		x += SizeReader.sje(ref size);

		// In live mode the value is the label text just drawn plus a suffix; it is stored so that
		// replay prints the same string.
		if (!Model.UseStoredPages)
		{
			cellText = StringAppender.ovq(cellText, StringTable.GetString(326844));
			HashtableWriter.qbp(currentSection, StringTable.GetString(326840), cellText);
		}
		else
		{
			cellText = ReadString(currentSection, StringTable.GetString(326840));
		}
		size = writer.ebf(cellText, BodyFont);
		writer.ebd(BorderPen, x, CursorY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, CursorY, format);
		// Two line heights are added, one for the header row and one blank line; tableTop records
		// where the table starts.
		CursorY += lineHeight;
		CursorY += lineHeight;
		tableTop = CursorY;
	}

	/// <summary>
	/// Draws the data table under the header through the same shared writer. It uses one label
	/// column and one column per entry in columns, drawing first the fixed label rows and then one
	/// row per bucket of the section's range table, with values right-aligned in each cell. All
	/// widths come from a single label measurement, so cells scale with LabelFont.
	/// </summary>
	private void DrawSectionTable(PrintPageEventArgs b)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(b);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		float x = MarginMath.sur(margins);
		SizeF size;
		StringFormat valueFormat = StringFormatFactory.suz();
		StringFormat labelFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(valueFormat, StringAlignment.Far);
		AlignmentSetter.svb(labelFormat, StringAlignment.Near);
		Hashtable rowValues = null;
		// labels, codes and units are parallel by index. rangeLabels is indexed by bucket key
		// minus ConstantProvider.ohc(172) in the range loop below.
		string[] labels = new string[]
		{
			StringTable.GetString(324512),
			StringTable.GetString(324491),
			StringTable.GetString(324479),
			StringTable.GetString(324444),
			StringTable.GetString(324436),
			StringTable.GetString(324428)
		};
		string[] rangeLabels = new string[]
		{
			StringTable.GetString(324213),
			StringTable.GetString(324189),
			StringTable.GetString(324182),
			StringTable.GetString(324170),
			StringTable.GetString(324163),
			StringTable.GetString(324157),
			StringTable.GetString(324146),
			StringTable.GetString(324140),
			StringTable.GetString(324134)
		};
		string[] codes = new string[]
		{
			"",
			StringTable.GetString(324403),
			StringTable.GetString(324384),
			StringTable.GetString(324293),
			StringTable.GetString(324280),
			""
		};
		string[] units = new string[]
		{
			"",
			StringTable.GetString(324236),
			StringTable.GetString(324236),
			StringTable.GetString(324236),
			StringTable.GetString(324224),
			""
		};
		cellText = StringTable.GetString(324418);
		size = writer.ebf(cellText, LabelFont);
		float labelWidth = SizeReader.sje(ref size);
		rowHeight = SizeHelper.qmh(ref size);
		// Each data column is labelWidth / ohe(163) wide. The label column is labelWidth plus
		// columnWidth / ohe(157), and x starts just past it.
		float columnWidth = labelWidth / ConstantProvider.ohe(163);
		x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
		string title = StringTable.GetString(324569);
		// The title switches to a second string when the config value for groupKey equals a
		// specific string.
		if (StringEquality.pmg(ConfigReader.qhb(Model.dsk, groupKey), StringTable.GetString(324217)))
		{
			title = StringTable.GetString(324128);
		}
		// TitlePrinter.gqb receives columns, currentSection and the computed widths, and returns
		// the y value where the data rows start.
		CursorY = Model.TitlePrinter.gqb(b, BodyFont, BoldFont, headerBrush, BorderPen, currentSection, columns, CursorY, 0, columnWidth, labelWidth, x, title);

		// The loop starts at index 5, so with six labels it draws one row, labels[5]. Its code is
		// empty, so that row is a filled, bordered label cell with no value cells.
		for (int row = 5; row < labels.Length; row++)
		{
			x = MarginMath.sur(margins);
			cellText = labels[row];
			if (StringEquality.pmg(codes[row], ""))
			{
				writer.ebc(headerBrush, x, CursorY, labelWidth + columnWidth / ConstantProvider.ohe(157), rowHeight);
			}
			writer.ebd(BorderPen, x, CursorY, labelWidth + columnWidth / ConstantProvider.ohe(157), rowHeight);
			writer.ebe(cellText, LabelFont, BrushProvider.qmb(), x, CursorY, labelFormat);
			x += labelWidth;
			if (StringComparer2.pho(codes[row], ""))
			{
				cellText = units[row];
				writer.ebe(cellText, LabelFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(157), CursorY, valueFormat);
				x += columnWidth / ConstantProvider.ohe(157);
				cellText = codes[row];
				rowValues = (Hashtable)HashtableReader.ppc(currentSection, cellText);
				for (int column = 0; column < ListCounter.qdr(columns); column++)
				{
					cellText = ObjectToString.ovo(ListAccess.qdb(columns, column));
					if (row > 0 && row < 5 && column > 2)
					{
						cellText = CultureTags.NormalizeCulture(cellText);
					}
					if (KeyChecker.ppa(rowValues, cellText))
					{
						cellText = ReadString(rowValues, cellText);
						if (StringEquality.pmg(cellText, StringTable.GetString(324124))
							|| StringEquality.pmg(cellText, StringTable.GetString(324119))
							|| StringEquality.pmg(cellText, StringTable.GetString(324115))
							|| StringEquality.pmg(cellText, StringTable.GetString(324113)))
						{
							cellText = "";
						}
					}
					else
					{
						cellText = "";
					}
					if (row < ConstantProvider.ohc(121))
					{
						writer.ebd(BorderPen, x, CursorY, columnWidth, rowHeight);
					}
					writer.ebe(cellText, LabelFont, BrushProvider.qmb(), x + columnWidth, CursorY, valueFormat);
					x += columnWidth;
				}
			}
			CursorY += rowHeight;
		}

		// The cast requires the value stored in currentSection under this key to be a
		// SortedDictionary<int, Hashtable>. Each key is a bucket code, and each value maps column
		// names to text.
		SortedDictionary<int, Hashtable> rangeRows = (SortedDictionary<int, Hashtable>)HashtableReader.ppc(currentSection, StringTable.GetString(324107));
		foreach (int rangeKey in KeyCollectionFactory.svf(rangeRows))
		{
			int range = rangeKey;
			x = MarginMath.sur(margins);
			cellText = IntToString.pvz(ref range);
			// Keys equal to ConstantProvider.ohc(333) or ohc(334), and any key above ohc(334), are
			// not drawn.
			if (range != ConstantProvider.ohc(333) && range != ConstantProvider.ohc(334) && range <= ConstantProvider.ohc(334))
			{
				// Before the ohc(330) bucket, a caption is written at the start of the value area
				// and CursorY moves down one row.
				if (range == ConstantProvider.ohc(330))
				{
					x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
					writer.ebe(StringTable.GetString(324098), LabelFont, BrushProvider.qmb(), x, CursorY, labelFormat);
					CursorY += rowHeight;
					x = MarginMath.sur(margins);
				}
				// Keys above ohc(331) take a text label from rangeLabels and a shaded row; other
				// keys are labelled with the number itself. Example: key ohc(172)+3 takes
				// rangeLabels[3].
				if (range > ConstantProvider.ohc(331))
				{
					cellText = rangeLabels[checked(range - ConstantProvider.ohc(172))];
					writer.ebc(shadeBrush, x, CursorY, labelWidth + columnWidth / ConstantProvider.ohe(157), rowHeight);
				}
				writer.ebd(BorderPen, x, CursorY, labelWidth + columnWidth / ConstantProvider.ohe(157), rowHeight);
				writer.ebe(cellText, LabelFont, BrushProvider.qmb(), x, CursorY, labelFormat);
				x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
				rowValues = SelfInstanceHolder113.qvj(rangeRows, range);
				for (int column = 0; column < ListCounter.qdr(columns); column++)
				{
					cellText = "";
					string columnKey = ObjectToString.ovo(ListAccess.qdb(columns, column));
					// One column name is looked up in the bucket under a different key.
					if (StringEquality.pmg(columnKey, StringTable.GetString(265414)))
					{
						columnKey = StringTable.GetString(324213);
					}
					if (KeyChecker.ppa(rowValues, columnKey))
					{
						cellText = ReadString(rowValues, columnKey);
						// Any of five marker strings prints as an empty cell, and a column missing
						// from the bucket also stays empty.
						if (StringEquality.pmg(cellText, StringTable.GetString(324124))
							|| StringEquality.pmg(cellText, StringTable.GetString(324119))
							|| StringEquality.pmg(cellText, StringTable.GetString(324115))
							|| StringEquality.pmg(cellText, StringTable.GetString(265398))
							|| StringEquality.pmg(cellText, StringTable.GetString(324113)))
						{
							cellText = "";
						}
					}
					// Value cells are shaded exactly when the label cell for the row is, so a
					// shaded row is shaded all the way across.
					if (range > ConstantProvider.ohc(331))
					{
						writer.ebc(shadeBrush, x, CursorY, columnWidth, rowHeight);
					}
					writer.ebd(BorderPen, x, CursorY, columnWidth, rowHeight);
					writer.ebe(cellText, LabelFont, BrushProvider.qmb(), x + columnWidth, CursorY, valueFormat);
					x += columnWidth;
				}
				CursorY += rowHeight;
			}
		}
	}

	/// <summary>
	/// Adds one of two filter suffixes, depending on a value read from Model.dpj; for any other
	/// value the query is returned unchanged.
	/// </summary>
	private string AppendVariantFilter(string query)
	{
		if (StringEquality.pmg(ReadString(Model.dpj, StringTable.GetString(271726)), StringTable.GetString(271665)))
		{
			return StringAppender.ovq(query, StringTable.GetString(271657));
		}
		if (StringEquality.pmg(ReadString(Model.dpj, StringTable.GetString(271726)), StringTable.GetString(274788)))
		{
			return StringAppender.ovq(query, StringTable.GetString(274776));
		}
		return query;
	}

	/// <summary>
	/// Aggregates one group into currentSection. It loads the group's items, keeps only those that
	/// pass the status filter, and for each of their lots adds the looked-up rate to bucket rows of
	/// totals and counts, keyed by size code, category group and size thresholds. Finally it
	/// averages each bucket column (sum divided by count), stores the averages and sets rowCount.
	/// </summary>
	private void LoadSection(string b)
	{
		ArrayList items = ListFactory2.qcv();
		ArrayList history = ListFactory2.qcv();
		SortedDictionary<int, Hashtable> totals;
		SortedDictionary<int, Hashtable> counts;
		SortedDictionary<int, Hashtable> averages = SortedDictionaryFactory.svd();
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		string query;
		string itemCode;
		string itemName;
		string category = "";
		string status = "";
		string condition = "";
		string lotCode = "";
		string quantityKey = "";
		int accepted;
		int others;
		double baseValue = ConstantProvider.ohf(0);
		float density = ConstantProvider.ohe(0);
		double countStep = ConstantProvider.ohf(1);
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator scenarioCalculator = new ScenarioCalculator();
		// totals and counts share bucket keys. Every AddValue on a totals row is paired with one
		// on the counts row of the same key and column, and the final averaging depends on this
		// pairing.
		totals = CreateRowTable();
		CreateRowTable();
		counts = CreateRowTable();
		// currentSection is cleared up front, so nothing from the previous group survives even
		// when loading fails below.
		HashtableClearer.qev(currentSection);

		// Quantities are loaded only while the lists are empty; PrintPage clears them after each
		// group.
		if (ListCounter.qdr(quantities) == 0)
		{
			if (KeyChecker.ppa(Model.GroupPresets, b))
			{
				Hashtable quantityTable = (Hashtable)HashtableReader.ppc(Model.GroupPresets, b);
				foreach (string quantityName in EnumerableSource.qbx(quantityTable))
				{
					ListAppender.qex(quantities, ReadString(quantityTable, quantityName));
					ListAppender.qex(quantityKeys, quantityName);
				}
			}
		}
		// On the first call after a reset the index becomes 1 and quantityKey stays empty. On a
		// later call, for example with index 2, quantityKeys[1] is read and the index moves to 3.
		if (quantityIndex == 0)
		{
			quantityIndex = checked(quantityIndex + 1);
		}
		else
		{
			quantityKey = ObjectToString.ovo(ListAccess.qdb(quantityKeys, checked(quantityIndex - 1)));
			quantityIndex = checked(quantityIndex + 1);
		}

		query = StringJoiner.ConcatThree(StringTable.GetString(263252), EscapeSqlLiteral(b), StringTable.GetString(263214));
		// If items cannot be loaded, the method returns with currentSection empty and rowCount
		// left at the 0 that PrintPage set.
		if (!Loader.LoadItems(ref items, query, ""))
		{
			return;
		}
		accepted = 0;
		others = 0;
		for (int i = 0; i < ListCounter.qdr(items); i++)
		{
			currentRecord = (Hashtable)ListAccess.qdb(items, i);
			itemCode = ReadString(currentRecord, StringTable.GetString(263212));
			// status and condition are declared outside the loop, so an item lacking either field
			// keeps the previous item's value.
			if (KeyChecker.ppa(currentRecord, StringTable.GetString(263195)))
			{
				status = InputValidator.opf(ReadString(currentRecord, StringTable.GetString(263195)));
			}
			if (KeyChecker.ppa(currentRecord, StringTable.GetString(263190)))
			{
				condition = ReadString(currentRecord, StringTable.GetString(263190));
			}
			// Items are counted before the status filter further down, so rowCount includes items
			// that add nothing to the buckets.
			if (StringEquality.pmg(status, StringTable.GetString(269304)))
			{
				accepted = checked(accepted + 1);
			}
			else
			{
				others = checked(others + 1);
			}
			itemName = ReadString(currentRecord, StringTable.GetString(268586));
			query = StringJoiner.ConcatThree(StringTable.GetString(271842), EscapeSqlLiteral(itemCode), StringTable.GetString(263214));
			// Only the first history record is used. baseValue and density keep earlier values
			// when the record or field is missing.
			if (Loader.LoadHistory(ref history, query) && ListCounter.qdr(history) > 0)
			{
				detailRecord = (Hashtable)ListAccess.qdb(history, 0);
				if (KeyChecker.ppa(detailRecord, StringTable.GetString(271768)))
				{
					baseValue = NumberParser2.ParseDouble(ReadString(detailRecord, StringTable.GetString(271768)));
				}
				if (KeyChecker.ppa(detailRecord, StringTable.GetString(271763)) && Model.UseFixedRates)
				{
					// density is set only when Model.UseFixedRates is true, and the parsed value
					// is scaled by ConstantProvider.ohe(108).
					density = NumberParser2.ParseFloat(ReadString(detailRecord, StringTable.GetString(271763))) * ConstantProvider.ohe(108);
				}
			}
			// Items continue only if they are listed in Model.ItemLines with the accepted status, or
			// have the alternate status while Model.dos is set.
			if (!KeyChecker.ppa(Model.ItemLines, itemCode) || !StringEquality.pmg(status, StringTable.GetString(269304)))
			{
				if (!StringEquality.pmg(status, StringTable.GetString(271740)) || !Model.dos)
				{
					continue;
				}
			}

			ArrayList lots = ListFactory2.qcv();
			// query still holds this item's history filter, so the lot lookup reuses it with the
			// suffix added by AppendVariantFilter.
			query = AppendVariantFilter(query);
			Loader.FillRecordMaps(ref lots, StringTable.GetString(274757), StringTable.GetString(274751), query, false);
			for (int j = 0; j < ListCounter.qdr(lots); j++)
			{
				Hashtable lot = (Hashtable)ListAccess.qdb(lots, j);
				ArrayList lotFields = ListFactory2.qcv();
				ListAppender.qex(lotFields, ReadString(lot, StringTable.GetString(274751)));
				ListAppender.qex(lotFields, ReadString(lot, StringTable.GetString(271768)));
				ListAppender.qex(lotFields, ReadString(lot, StringTable.GetString(268586)));
				ListAppender.qex(lotFields, ReadString(lot, StringTable.GetString(271958)));
				ListAppender.qex(lotFields, ReadString(lot, StringTable.GetString(272110)));
				ListAppender.qex(lotFields, StringTable.GetString(274719));
				// Lots whose normalized field contains the marker string are skipped.
				if (StringIndexOf.qgl(InputValidator.opf(ReadString(lot, StringTable.GetString(274717))), StringTable.GetString(274711)) > -1 || ListCounter.qdr(lotFields) <= 4)
				{
					continue;
				}

				// lotFields holds, by index: 0 the lot code, 2 the column name (normalized here),
				// 3 the size code, 4 the category, and last the fixed string appended above.
				lotCode = ObjectToString.ovo(ListAccess.qdb(lotFields, 0));
				string columnKey = CultureTags.NormalizeCulture(ObjectToString.ovo(ListAccess.qdb(lotFields, 2)));
				category = ObjectToString.ovo(ListAccess.qdb(lotFields, 4));
				string sizeCode = ObjectToString.ovo(ListAccess.qdb(lotFields, 3));
				string lookedUpValue = CultureTags.LookupValue(Loader, itemCode, lotCode);
				// With Model.dos set and the alternate status, a lot without a category takes the
				// default category, which is one of the primaryGroup values below.
				if (StringEquality.pmg(category, "") && Model.dos && StringEquality.pmg(status, StringTable.GetString(271740)))
				{
					category = StringTable.GetString(274546);
				}
				// The lot's normalized column name is registered in categories, always with the
				// default category string as its value.
				if (!SelfInstanceHolder403.rrv(categories, columnKey))
				{
					SelfInstanceHolder073.qsh(categories, columnKey, StringTable.GetString(274546));
				}
				// The three category values that mark secondaryGroup below also select the
				// alternate markText.
				string markText = StringTable.GetString(274544);
				if (StringEquality.pmg(category, StringTable.GetString(274788))
					|| StringEquality.pmg(category, StringTable.GetString(274542))
					|| StringEquality.pmg(category, StringTable.GetString(274537)))
				{
					markText = StringTable.GetString(274521);
				}
				string flags = "";
				string statusText = "";
				string categoryLabel = "";
				query = FormatJoiner.phc(StringTable.GetString(274516), EscapeSqlLiteral(itemCode), StringTable.GetString(274498), EscapeSqlLiteral(lotCode));
				query = AppendVariantFilter(query);
				// flags, statusText and categoryLabel stay empty unless the order lookup returns a
				// row. Each non-blank order field appends its own marker to flags, in the order
				// checked.
				if (Loader.LoadOrders(ref history, query, "", false) && ListCounter.qdr(history) > 0)
				{
					Hashtable order = (Hashtable)ListAccess.qdb(history, 0);
					if (StringComparer2.pho(StringTrimmer.pmy(ReadString(order, StringTable.GetString(274444))), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(276470));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ReadString(order, StringTable.GetString(276437))), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(276424));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ReadString(order, StringTable.GetString(276416))), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(276392));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ReadString(order, StringTable.GetString(276386))), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(276380));
					}
					categoryLabel = CultureTags.GetCategoryLabel(columnKey, category, condition, Model.Culture);
					statusText = statusResolver.ResolveStatus(order, condition, Model, categoryLabel);
				}
				double sizeValue = NumberParser2.ParseDouble(sizeCode);
				double factor = CultureTags.GetFactor(columnKey, b, category, Model);
				// With Model.dos set, factor is always 1, whatever GetFactor returned.
				if (Model.dos)
				{
					factor = ConstantProvider.ohf(1);
				}
				// breakdown is rebuilt only for layout types 1 and 2; firstQuantity is true on the
				// first LoadSection call after a quantity reset.
				if (Model.LayoutType == 1 || Model.LayoutType == 2)
				{
					bool firstQuantity = false;
					if (quantityIndex == 1)
					{
						firstQuantity = true;
					}
					// baseRate is parsed from the last lotFields entry, the fixed string appended
					// when lotFields was built.
					double baseRate = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(lotFields, checked(ListCounter.qdr(lotFields) - 1))));
					CacheClearer.qgf(breakdown);
					breakdown = scenarioCalculator.BuildPrimaryBreakdown(Model, firstQuantity, baseRate, baseValue, factor, columnKey, b, statusText, quantityKey, itemName, flags, categoryLabel, markText, sizeCode, category, density);
				}
				// Every bucket below adds this rate, taken from CultureTags.LookupValue for the
				// item and lot pair.
				double rate = NumberParser2.ParseDouble(lookedUpValue);

				// pairKey joins item and lot codes; listing it overrides the category-based
				// grouping below.
				string pairKey = StringJoiner.ConcatThree(itemCode, StringTable.GetString(271937), lotCode);
				// The four flags are independent. For example, a lot with a primary category whose
				// pairKey is also in Model.PrimaryKeys is both primaryGroup and secondaryGroup,
				// and adds to both kinds of rows.
				bool primaryGroup = StringEquality.pmg(category, StringTable.GetString(274546))
					|| StringEquality.pmg(category, StringTable.GetString(271665))
					|| StringEquality.pmg(category, StringTable.GetString(276321))
					|| StringEquality.pmg(category, StringTable.GetString(276319))
					|| ListContains.qdl(Model.SecondaryKeys, pairKey);
				bool secondaryGroup = StringEquality.pmg(category, StringTable.GetString(274788))
					|| StringEquality.pmg(category, StringTable.GetString(274542))
					|| StringEquality.pmg(category, StringTable.GetString(274537))
					|| ListContains.qdl(Model.PrimaryKeys, pairKey);
				bool extraGroup = StringEquality.pmg(category, StringTable.GetString(274698)) && !ListContains.qdl(Model.PrimaryKeys, pairKey);
				bool otherGroup = StringEquality.pmg(category, StringTable.GetString(274679)) && !ListContains.qdl(Model.SecondaryKeys, pairKey);

				// In the per-size bucket chosen by MapLowerRangeCode, primary lots add under their
				// own column; the other groups add under one fixed aggregate column each.
				Hashtable rowTotals = SelfInstanceHolder113.qvj(totals, CultureTags.MapLowerRangeCode(sizeCode));
				Hashtable rowCounts = SelfInstanceHolder113.qvj(counts, CultureTags.MapLowerRangeCode(sizeCode));
				if (primaryGroup)
				{
					AddValue(ref rowTotals, columnKey, rate);
					AddValue(ref rowCounts, columnKey, countStep);
				}
				if (secondaryGroup)
				{
					AddValue(ref rowTotals, StringTable.GetString(276302), rate);
					AddValue(ref rowCounts, StringTable.GetString(276302), countStep);
				}
				if (extraGroup)
				{
					AddValue(ref rowTotals, StringTable.GetString(276299), rate);
					AddValue(ref rowCounts, StringTable.GetString(276299), countStep);
				}
				if (otherGroup)
				{
					AddValue(ref rowTotals, StringTable.GetString(276281), rate);
					AddValue(ref rowCounts, StringTable.GetString(276281), countStep);
				}

				// Bucket ohc(172) collects primary lots of every size under their column.
				rowTotals = SelfInstanceHolder113.qvj(totals, ConstantProvider.ohc(172));
				rowCounts = SelfInstanceHolder113.qvj(counts, ConstantProvider.ohc(172));
				if (primaryGroup)
				{
					AddValue(ref rowTotals, columnKey, rate);
					AddValue(ref rowCounts, columnKey, countStep);
				}

				// Buckets ohc(332), ohc(333) and ohc(334) hold the secondary, extra and other lots
				// respectively; each pair of tables is then passed to bkj.soo with the same key.
				rowTotals = SelfInstanceHolder113.qvj(totals, ConstantProvider.ohc(332));
				rowCounts = SelfInstanceHolder113.qvj(counts, ConstantProvider.ohc(332));
				if (secondaryGroup)
				{
					AddValue(ref rowTotals, columnKey, rate);
					AddValue(ref rowCounts, columnKey, countStep);
					bkj.soo(rowTotals, StringTable.GetString(276263));
					bkj.soo(rowCounts, StringTable.GetString(276263));
				}

				rowTotals = SelfInstanceHolder113.qvj(totals, ConstantProvider.ohc(333));
				rowCounts = SelfInstanceHolder113.qvj(counts, ConstantProvider.ohc(333));
				if (extraGroup)
				{
					AddValue(ref rowTotals, columnKey, rate);
					AddValue(ref rowTotals, StringTable.GetString(276299), rate);
					AddValue(ref rowCounts, columnKey, countStep);
					AddValue(ref rowCounts, StringTable.GetString(276299), countStep);
					bkj.soo(rowTotals, StringTable.GetString(276263));
					bkj.soo(rowCounts, StringTable.GetString(276263));
				}

				rowTotals = SelfInstanceHolder113.qvj(totals, ConstantProvider.ohc(334));
				rowCounts = SelfInstanceHolder113.qvj(counts, ConstantProvider.ohc(334));
				if (otherGroup)
				{
					AddValue(ref rowTotals, columnKey, rate);
					AddValue(ref rowTotals, StringTable.GetString(276281), rate);
					AddValue(ref rowCounts, columnKey, countStep);
					AddValue(ref rowCounts, StringTable.GetString(276281), countStep);
					bkj.soo(rowTotals, StringTable.GetString(276263));
					bkj.soo(rowCounts, StringTable.GetString(276263));
				}

				// thresholdRows[k] is the bucket for lots whose size is above thresholds[k].
				int[] thresholdRows = new int[]
				{
					ConstantProvider.ohc(330),
					ConstantProvider.ohc(335),
					ConstantProvider.ohc(336),
					ConstantProvider.ohc(337),
					ConstantProvider.ohc(338)
				};
				double[] thresholds = new double[]
				{
					ConstantProvider.ohf(206),
					ConstantProvider.ohf(207),
					ConstantProvider.ohf(193),
					ConstantProvider.ohf(208),
					ConstantProvider.ohf(209)
				};
				for (int k = 0; k < thresholdRows.Length; k++)
				{
					rowTotals = SelfInstanceHolder113.qvj(totals, thresholdRows[k]);
					rowCounts = SelfInstanceHolder113.qvj(counts, thresholdRows[k]);
					// The test is strict and runs for every threshold, so a lot is added to each
					// bucket whose threshold its size exceeds; a size exactly equal to a threshold
					// is not counted there.
					if (sizeValue > thresholds[k])
					{
						if (primaryGroup)
						{
							AddValue(ref rowTotals, columnKey, rate);
							AddValue(ref rowCounts, columnKey, countStep);
						}
						if (secondaryGroup)
						{
							AddValue(ref rowTotals, StringTable.GetString(276302), rate);
							AddValue(ref rowCounts, StringTable.GetString(276302), countStep);
						}
						if (extraGroup)
						{
							AddValue(ref rowTotals, StringTable.GetString(276299), rate);
							AddValue(ref rowCounts, StringTable.GetString(276299), countStep);
						}
						if (otherGroup)
						{
							AddValue(ref rowTotals, StringTable.GetString(276281), rate);
							AddValue(ref rowCounts, StringTable.GetString(276281), countStep);
						}
					}
				}
			}
		}

		// TitlePrinter.gqa receives currentSection by ref once accumulation is done.
		Model.TitlePrinter.gqa(ref currentSection);
		Hashtable averageRow = HashtableFactory.qer();
		ListReset.svr(averages);
		// Each bucket row becomes a row of formatted averages under the same bucket key.
		foreach (int row in KeyCollectionFactory.svf(totals))
		{
			Hashtable sums = SelfInstanceHolder113.qvj(totals, row);
			Hashtable rowCounts = SelfInstanceHolder113.qvj(counts, row);
			HashtableClearer.qev(averageRow);
			foreach (string columnName in EnumerableSource.qbx(sums))
			{
				// Example: rates 2.0 and 4.0 in one column give a sum of 6 and a count of 2, so
				// the average is 3, formatted with the fixed format string.
				double average = NumberParser2.ParseDouble(ReadString(sums, columnName)) / NumberParser2.ParseDouble(ReadString(rowCounts, columnName));
				HashtableWriter.qbp(averageRow, columnName, NumberParser2.FormatDouble(average, StringTable.GetString(279662)));
			}
			// averageRow is reused for every bucket, so the value stored must not be that live
			// object, or every bucket would end up sharing one table.
			DictionaryValueSetter.svp(averages, row, HashtableCopier.qhj(averageRow));
		}
		// The averages go into currentSection by value collection, not with their bucket keys.
		HashtableWriter.qbp(currentSection, StringTable.GetString(279651), ValueCollector.svt(averages));
		// rowCount covers every loaded item, accepted or not, including items that the status
		// filter skipped.
		rowCount = checked(accepted + others);
	}

	/// <summary>
	/// Adds e into column d of row b, creating the entry if it is missing, and also adds e into the
	/// row's running-total column unless d is one of three aggregate names. Values are stored as
	/// produced by SelfInstanceHolder020.qof and parsed back through ReadString on the next add.
	/// Example: two calls with column X and 2.5 leave X at 5.0 and the total at 5.0.
	/// </summary>
	private void AddValue(ref Hashtable b, string d, double e)
	{
		double current;
		// Adding straight into the total column is ignored, so it holds only what is added through
		// other columns.
		if (StringEquality.pmg(d, StringTable.GetString(292719)))
		{
			return;
		}
		if (KeyChecker.ppa(b, d))
		{
			current = NumberParser2.ParseDouble(ReadString(b, d));
			current += e;
			HashtableWriter2.pfw(b, d, SelfInstanceHolder020.qof(ref current));
		}
		else
		{
			HashtableWriter.qbp(b, d, SelfInstanceHolder020.qof(ref e));
		}
		// The three aggregate columns are kept out of the running total.
		if (StringEquality.pmg(d, StringTable.GetString(292539))
			|| StringEquality.pmg(d, StringTable.GetString(292529))
			|| StringEquality.pmg(d, StringTable.GetString(292517)))
		{
			return;
		}
		if (KeyChecker.ppa(b, StringTable.GetString(292719)))
		{
			current = NumberParser2.ParseDouble(ReadString(b, StringTable.GetString(292719)));
			current += e;
			HashtableWriter2.pfw(b, StringTable.GetString(292719), SelfInstanceHolder020.qof(ref current));
			return;
		}
		HashtableWriter.qbp(b, StringTable.GetString(292719), SelfInstanceHolder020.qof(ref e));
	}

	/// <summary>
	/// Print forwards to PrintPage, IsComplete exposes IsLastPage, and Position exposes CursorY.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	internal bool IsComplete => IsLastPage;
	internal float Position => CursorY;
	/// <summary>
	/// Each call returns a new bucket table from ReportPrinter.BuildBucketTable; LoadSection uses
	/// it for totals and counts.
	/// </summary>
	private SortedDictionary<int, Hashtable> CreateRowTable() => ReportPrinter.BuildBucketTable();
}
