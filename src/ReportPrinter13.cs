/*
 * Lays out a paged report, with one run of pages per group, on the PrintPageEventArgs passed to
 * PrintPage. PrintPage fills groupKeys and columnKeys from DataSource on the first call that finds
 * them empty. After that, each call draws one page through PrintHeader and, when PageHasMore.suh
 * allows it, PrintBody. A group wider than one page spills onto more pages: columnIndex and
 * columnStart carry the position in columnKeys from one call to the next, and PageRowIndex moves
 * to the next group only after all of that group's columns are drawn. RowValues holds the cell
 * texts for one page; a live run files it in PageMap under PageNumber, and a run with
 * ReportState.UseStoredPages set draws from those entries.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed class ReportPrinter13
{
	internal Font RegularFont;

	internal Font BoldFont;

	internal Font TitleFont;

	/// <summary>
	/// Distinct group values found in the DataSource.LoadItems records, sorted. PageRowIndex
	/// indexes into it, and an empty list makes PrintPage load it again.
	/// </summary>
	private List<string> groupKeys;

	/// <summary>
	/// Cell texts for the page being drawn, keyed by StringTable strings. PrintHeader and PrintBody
	/// read and write it, and PrintPage files it in PageMap after each live page.
	/// </summary>
	internal Hashtable RowValues;

	private Hashtable currentRecord;

	private Hashtable groupOrders;

	private Hashtable groupItems;

	/// <summary>
	/// Column order for the body: three fixed keys come first, then the data columns from
	/// columnSet, placed by ReportState.ColumnOrder. When it is empty, PrintPage rebuilds it.
	/// </summary>
	private ArrayList columnKeys;

	private ArrayList pendingRows;

	private ArrayList groupLabels;

	/// <summary>
	/// Ordered set of the column values seen in the DataSource.LoadOrders records, in first-seen
	/// order; each entry stores the same fixed string as its value.
	/// </summary>
	private System.Collections.Specialized.OrderedDictionary columnSet;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupAmounts;

	/// <summary>
	/// Maps each page number to the RowValues entry for that page. A live run writes it and a
	/// stored-page run reads it back, so both runs use the same page numbering.
	/// </summary>
	internal Dictionary<int, Hashtable> PageMap;

	/// <summary>
	/// Float values nested by group, then row name, then column key. PrintBody prints one row for
	/// each name present under currentGroup, and RebuildGroupLookup walks every level of it.
	/// </summary>
	internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> CellWidths;

	private int columnOffset;

	/// <summary>
	/// PrintHeader formats this into the total cell when GroupLevel is above
	/// ConstantProvider.ohc(3).
	/// </summary>
	private float groupTotal;

	/// <summary>
	/// Chooses how PrintHeader builds the total cell: zero sums ReportState.GroupTotals, higher
	/// levels use groupLabels together with groupTotal.
	/// </summary>
	internal int GroupLevel;

	/// <summary>
	/// Position PrintBody has reached in columnKeys. After each page, PrintPage compares it with
	/// the column count to decide whether the same group continues on the next page.
	/// </summary>
	private int columnIndex;

	/// <summary>
	/// Column where the next page of a wide group resumes. PrintBody jumps to it once the loop
	/// reaches column ConstantProvider.ohc(2).
	/// </summary>
	private int columnStart;

	internal bool IsLastPage;

	internal bool IsFirstPage;

	private string groupLabel;

	private string groupAmount;

	private ArrayList printedGroups;

	private string cellText;

	private string currentGroup;

	private string categoryText;

	private string detailText;

	private string noteText;

	internal string ReportTitle;

	internal string ReportSubtitle;

	internal string ReportFooter;

	private float leftMargin;

	/// <summary>
	/// Running vertical drawing position. PrintPage seeds it from the page bounds on each call, and
	/// then the title, header and body rows each move it down.
	/// </summary>
	internal float YPosition;

	private float rowHeight;

	internal RecordLoader DataSource;

	private float firstLabelWidth;

	private float secondLabelWidth;

	private float thirdLabelWidth;

	private float fourthLabelWidth;

	private float headerHeight;

	private float bodyTop;

	private bool headerPending;

	private float pageTop;

	internal System.Drawing.Pen BorderPen;

	internal System.Drawing.Pen GridPen;

	internal System.Drawing.Pen HighlightPen;

	/// <summary>
	/// Index into groupKeys of the group being printed in a live run. It stays put while a group
	/// spills onto extra pages.
	/// </summary>
	internal int PageRowIndex;

	internal int HeaderPadding;

	internal int CellPadding;

	internal int LinePadding;

	internal int BorderWidth;

	internal int PageNumber;

	internal System.Drawing.Color BackColor;

	internal Hashtable Aliases;

	private Hashtable rowStyles;

	private Hashtable columnStyles;

	internal string ReportCaption;

	private ArrayList footerLines;

	/// <summary>
	/// Shared report model: it supplies the stored-page flag, page counter, column order and
	/// per-page limit, group totals, settings and the title printer.
	/// </summary>
	internal ReportModel ReportState;

	private System.Drawing.SolidBrush headerBrush;

	private System.Drawing.SolidBrush shadeBrush;

	internal ReportPrinter13()
	{
		// The collections start empty, so the count checks in PrintPage load the groups and
		// columns on the first page.
		groupKeys = new List<string>();
		RowValues = new Hashtable();
		currentRecord = new Hashtable();
		groupOrders = new Hashtable();
		groupItems = new Hashtable();
		columnKeys = new ArrayList();
		pendingRows = new ArrayList();
		groupLabels = new ArrayList();
		columnSet = new System.Collections.Specialized.OrderedDictionary();
		groupAmounts = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
		PageMap = new Dictionary<int, Hashtable>();
		groupLabel = "";
		groupAmount = "";
		printedGroups = new ArrayList();
		categoryText = "";
		detailText = "";
		noteText = "";
		ReportTitle = "";
		ReportSubtitle = "";
		ReportFooter = "";
		headerPending = (ConstantProvider.ohc(3) != 0);
		HeaderPadding = ConstantProvider.ohc(15);
		CellPadding = ConstantProvider.ohc(15);
		LinePadding = ConstantProvider.ohc(15);
		BorderWidth = ConstantProvider.ohc(2);
		BackColor = SelfInstanceHolder471.rxb();
		Aliases = new Hashtable();
		rowStyles = new Hashtable();
		columnStyles = new Hashtable();
		ReportCaption = StringTable.GetString(480897);
		footerLines = new ArrayList();
		headerBrush = new System.Drawing.SolidBrush(SelfInstanceHolder486.ryf());
		shadeBrush = new System.Drawing.SolidBrush(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Prints one page per call and works in two modes. While ReportState.UseStoredPages is false it walks the
	/// groups live and stores a copy of RowValues per page in PageMap; otherwise it replays those
	/// stored copies by page number, so both runs lay out the same pages.
	/// </summary>
	internal void PrintPage(ref PrintPageEventArgs e)
	{
		ArrayList records = new ArrayList();
		// Measures four fixed label strings with RegularFont on the page's drawing surface and
		// keeps the amounts SizeReader.sje reads from each measurement.
		SizeF size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(480807), RegularFont);
		firstLabelWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(480870), RegularFont);
		secondLabelWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(480785), RegularFont);
		thirdLabelWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(480834), RegularFont);
		fourthLabelWidth = SizeReader.sje(ref size);
		// YPosition restarts on every page from HeightCalculator.sni applied to the rectangle
		// MarginCalculator.sub returns for e.
		Rectangle bounds = MarginCalculator.sub(e);
		YPosition = HeightCalculator.sni(ref bounds);

		// Only while groupKeys is empty does this block query DataSource, so later pages reuse the
		// same sorted list.
		if (ListCounter2.qel(groupKeys) == 0)
		{
			if (DataSource.LoadItems(ref records, "", ""))
			{
				for (int index = ConstantProvider.ohc(1); index < ListCounter.qdr(records); index = checked(index + ConstantProvider.ohc(3)))
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, index);
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(480754)))
					{
						// Records without the group key are skipped and repeated values are
						// dropped, so each group appears once; the sort then fixes the order in
						// which groups are printed.
						if (!ListContains.qdl(groupKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(480754)))))
						{
							ListAdder.qdh(groupKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(480754))));
						}
					}
				}
				ListSorter2.szl(groupKeys);
			}
			else
			{
				// When LoadItems fails, a message is shown, PageEndMarker.sud is called on e, and
				// the method returns before PageNumber or ReportState.PageCounter change.
				MessageDisplay.qef(StringTable.GetString(480749), StringTable.GetString(480711), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
				PageEndMarker.sud(e, ConstantProvider.ohc(3) != 0);
				return;
			}
		}

		if (ListCounter.qdr(columnKeys) == 0)
		{
			DictClearer.suf(columnSet);
			// Collects each distinct column value from the order records, skipping records that
			// lack the key.
			if (DataSource.LoadOrders(ref records, "", "", ConstantProvider.ohc(1) != 0))
			{
				for (int index = ConstantProvider.ohc(1); index < ListCounter.qdr(records); index = checked(index + ConstantProvider.ohc(3)))
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, index);
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(480754)))
					{
						if (!SelfInstanceHolder403.rrv(columnSet, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(480754)))))
						{
							SelfInstanceHolder073.qsh(columnSet, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(480754))), StringTable.GetString(566028));
						}
					}
				}
			}
			// The three fixed keys are added before the data columns so they always lead the
			// column order.
			ListClearer.qet(columnKeys);
			ListAppender.qex(columnKeys, StringTable.GetString(566019));
			ListAppender.qex(columnKeys, StringTable.GetString(565986));
			ListAppender.qex(columnKeys, StringTable.GetString(566013));
			ArrayList columns = new ArrayList();
			// CultureTags.InsertColumn puts each data column at its ReportState.ColumnOrder
			// position offset by ConstantProvider.ohc(12). Entries that NullChecker.pgy flags are
			// skipped when copying, so gaps in that order leave no blank columns.
			foreach (string key in SelfInstanceHolder404.rrx(columnSet))
			{
				CultureTags.InsertColumn(ref columns, checked(SelfInstanceHolder405.rrz(ReportState.ColumnOrder, key) + ConstantProvider.ohc(12)), key, ReportState);
			}
			for (int index = ConstantProvider.ohc(1); index < ListCounter.qdr(columns); index = checked(index + ConstantProvider.ohc(3)))
			{
				if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(columns, index))))
				{
					ListAppender.qex(columnKeys, ListAccess.qdb(columns, index));
				}
			}
		}

		// The local page number and ReportState.PageCounter advance together, and the page number is the
		// key for the PageMap snapshot below.
		PageNumber = checked(PageNumber + ConstantProvider.ohc(3));
		ReportState.PageCounter = checked(ReportState.PageCounter + ConstantProvider.ohc(3));

		if (!ReportState.UseStoredPages)
		{
			// When PageRowIndex has passed the last group, nothing is drawn, and the check below
			// resets the run.
			if (PageRowIndex < ListCounter2.qel(groupKeys))
			{
				currentGroup = ObjectToString.ovo(ListIndexer.qep(groupKeys, PageRowIndex));
				// A zero columnIndex means this group starts fresh instead of carrying columns
				// over from the previous page. Only then are the lookup and RowValues rebuilt.
				if (columnIndex == 0)
				{
					DictClearer.suf(columnSet);
					columnOffset = ConstantProvider.ohc(1);
					HashtableClearer.qev(RowValues);
					if (CollectionCounter.qhv(RowValues) == 0)
					{
						RebuildGroupLookup();
					}
				}
				if (!KeyChecker.ppa(RowValues, StringTable.GetString(565978)))
				{
					HashtableWriter.qbp(RowValues, StringTable.GetString(565978), currentGroup);
				}
				else
				{
					HashtableWriter2.pfw(RowValues, StringTable.GetString(565978), currentGroup);
				}
				// The header is always drawn; the body is drawn only when PageHasMore.suh(e) is
				// false.
				PrintHeader(e);
				headerPending = ConstantProvider.ohc(3) != 0;
				if (!PageHasMore.suh(e))
				{
					PrintBody(e);
				}
				// This is stored after drawing, so the entry includes the header texts that
				// PrintHeader wrote into RowValues during this call.
				DictionaryPut.suj(PageMap, PageNumber, HashtableCopier.qhj(RowValues));
				// Columns remain for this group: the next page resumes at columnIndex less
				// ConstantProvider.ohc(3) and PageRowIndex is left alone, so the same group prints
				// again with its next columns.
				if (columnIndex < ListCounter.qdr(columnKeys))
				{
					columnStart = checked(columnIndex - ConstantProvider.ohc(3));
					PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
				}
				else
				{
					// All columns of this group are drawn, so the column state is reset and
					// PageRowIndex moves to the next group.
					columnStart = ConstantProvider.ohc(1);
					columnIndex = ConstantProvider.ohc(1);
					PageRowIndex = checked(PageRowIndex + ConstantProvider.ohc(3));
					PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
				}
			}
			// Once PageRowIndex reaches the group count, the counters go back to their start
			// values and IsLastPage is assigned, so the next run begins at the first group.
			if (PageRowIndex == ListCounter2.qel(groupKeys))
			{
				PageRowIndex = ConstantProvider.ohc(1);
				PageNumber = ConstantProvider.ohc(1);
				IsLastPage = ConstantProvider.ohc(3) != 0;
			}
			return;
		}

		if (PageNumber == ConstantProvider.ohc(3))
		{
			IsLastPage = ConstantProvider.ohc(1) != 0;
		}
		// Only page numbers within PageMap are drawn. RowValues is swapped for the stored entry
		// only when columnIndex is zero, so a continuation page keeps the values of the page
		// before it.
		if (checked(PageNumber - ConstantProvider.ohc(3)) < SelfInstanceHolder110.qvd(PageMap))
		{
			if (columnIndex == 0)
			{
				RowValues = SelfInstanceHolder111.qvf(PageMap, PageNumber);
			}
			PrintHeader(e);
			headerPending = ConstantProvider.ohc(3) != 0;
			if (!PageHasMore.suh(e))
			{
				PrintBody(e);
			}
			if (columnIndex < ListCounter.qdr(columnKeys))
			{
				columnStart = checked(columnIndex - ConstantProvider.ohc(3));
				PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
			}
			else
			{
				columnStart = ConstantProvider.ohc(1);
				columnIndex = ConstantProvider.ohc(1);
				// The last stored page skips PageAdvancer.sul; every earlier page calls it.
				if (PageNumber != SelfInstanceHolder110.qvd(PageMap))
				{
					PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
				}
			}
		}
		// Reaching the last stored page resets the counters the same way the live run does.
		if (PageNumber == SelfInstanceHolder110.qvd(PageMap))
		{
			PageRowIndex = ConstantProvider.ohc(1);
			PageNumber = ConstantProvider.ohc(1);
			IsLastPage = ConstantProvider.ohc(3) != 0;
		}
	}

	private void PrintHeader(PrintPageEventArgs e)
	{
		// The value SelfInstanceHolder507.rzv returns for e is set on the shared PrintContext.muj
		// writer before any drawing, so this call draws on the current page.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float left = MarginMath.sur(margins);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		leftMargin = MarginMath.sur(margins);
		pageTop = YPosition;
		cellText = StringTable.GetString(572193);
		// headerHeight and lineHeight both come from one measurement of a sample string;
		// lineHeight later sets the gap below the header row.
		SizeF size = writer.ebf(cellText, RegularFont);
		headerHeight = SizeHelper.qmh(ref size);
		float lineHeight = SizeHelper.qmh(ref size);
		// The title printer draws the title block and returns the Y position below it, which the
		// header row then uses.
		YPosition = ReportState.TitlePrinter.gqc(StringTable.GetString(572221), e, RegularFont, BoldFont, headerBrush, shadeBrush, BorderPen, YPosition, PageNumber, ConstantProvider.ohc(1) != 0);
		AlignmentSetter.svb(format, StringAlignment.Near);
		float x = left;

		if (!ReportState.UseStoredPages && !KeyChecker.ppa(RowValues, StringTable.GetString(577507)))
		{
			HashtableWriter.qbp(RowValues, StringTable.GetString(577507), currentGroup);
		}
		else
		{
			currentGroup = ObjectToString.ovo(HashtableReader.ppc(RowValues, StringTable.GetString(577507)));
		}

		ArrayList records = new ArrayList();
		string orderNumber = "";
		string orderNote = "";
		// The filter wraps currentGroup between two fixed strings. orderNumber is read from the
		// record at index ConstantProvider.ohc(1), and only when FillRecordMaps succeeds with more
		// records than that index.
		string filter = StringJoiner.ConcatThree(StringTable.GetString(577498), currentGroup, StringTable.GetString(577485));
		if (DataSource.FillRecordMaps(ref records, StringTable.GetString(577483), StringTable.GetString(577471), filter, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(records) > ConstantProvider.ohc(1))
		{
			Hashtable record = (Hashtable)ListAccess.qdb(records, ConstantProvider.ohc(1));
			orderNumber = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(577461)));
			orderNote = "";
		}

		// Each header cell follows the same steps: measure, fill, outline, draw the text, then
		// move x right by SizeReader.sje of the size. For example, if those values are 40 and 60
		// and x starts at 50, the third cell starts at 150. Value cells get no fill and are
		// followed by an extra ConstantProvider.ohe(11) gap.
		cellText = StringTable.GetString(577446);
		size = writer.ebf(cellText, RegularFont);
		writer.ebc(headerBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, YPosition, format);
		x += SizeReader.sje(ref size);

		cellText = StringTable.GetString(577424);
		size = writer.ebf(cellText, RegularFont);
		writer.ebc(shadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, YPosition, format);
		x += SizeReader.sje(ref size);

		// The group cell has no fill; its text joins currentGroup, a fixed separator and
		// orderNote.
		cellText = StringJoiner.ConcatThree(currentGroup, StringTable.GetString(577436), orderNote);
		size = writer.ebf(cellText, RegularFont);
		writer.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, YPosition, format);
		x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

		cellText = StringTable.GetString(577416);
		size = writer.ebf(cellText, RegularFont);
		writer.ebc(shadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, YPosition, format);
		x += SizeReader.sje(ref size);

		cellText = orderNumber;
		size = writer.ebf(cellText, RegularFont);
		writer.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, YPosition, format);
		x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

		cellText = StringTable.GetString(577430);
		size = writer.ebf(cellText, RegularFont);
		writer.ebc(shadeBrush, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, YPosition, format);
		x += SizeReader.sje(ref size);

		if (!ReportState.UseStoredPages && !KeyChecker.ppa(RowValues, StringTable.GetString(577273)))
		{
			// At group level zero, the total is the sum of every parsed amount across all
			// subgroups of this group in ReportState.GroupTotals.
			if (KeyChecker.ppa(ReportState.GroupTotals, currentGroup) && GroupLevel == 0)
			{
				float total = ConstantProvider.ohe(0);
				SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportState.GroupTotals, currentGroup);
				foreach (string key in SelfInstanceHolder028.qov(groups))
				{
					Hashtable amounts = DictionaryGetter2.qgt(groups, key);
					foreach (string amountKey in EnumerableSource.qbx(amounts))
					{
						total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(amounts, amountKey)));
					}
				}
				cellText = StringJoiner.ConcatThree(cellText, StringTable.GetString(577261), NumberParser2.FormatFloat(total, StringTable.GetString(577199)));
				groupAmount = NumberParser2.FormatFloat(total, StringTable.GetString(577199));
				groupLabel = "";
			}
			else if (GroupLevel > ConstantProvider.ohc(3) && ListCounter.qdr(groupLabels) > checked(GroupLevel - ConstantProvider.ohc(2)))
			{
				// For deeper levels, the label is the groupLabels entry at GroupLevel less
				// ConstantProvider.ohc(2); the count check before this guards that index. The
				// array of pieces is joined by StringJoiner2.pke into the cell text.
				string[] parts = new string[ConstantProvider.ohc(18)];
				parts[ConstantProvider.ohc(1)] = cellText;
				parts[ConstantProvider.ohc(3)] = ObjectToString.ovo(ListAccess.qdb(groupLabels, checked(GroupLevel - ConstantProvider.ohc(2))));
				parts[ConstantProvider.ohc(2)] = StringTable.GetString(577184);
				parts[ConstantProvider.ohc(12)] = CultureTags.GetGroupLabel(ReportState, ObjectToString.ovo(ListAccess.qdb(groupLabels, checked(GroupLevel - ConstantProvider.ohc(2)))));
				parts[ConstantProvider.ohc(13)] = StringTable.GetString(575420);
				parts[ConstantProvider.ohc(17)] = NumberParser2.FormatFloat(groupTotal, StringTable.GetString(577199));
				cellText = StringJoiner2.pke(parts);
				groupLabel = ObjectToString.ovo(ListAccess.qdb(groupLabels, checked(GroupLevel - ConstantProvider.ohc(2))));
				groupAmount = NumberParser2.FormatFloat(groupTotal, StringTable.GetString(577199));
			}
			// Storing the text lets later pages of this group and the stored-page run show the
			// same total without summing it again.
			HashtableWriter.qbp(RowValues, StringTable.GetString(577273), cellText);
		}
		else
		{
			// Stored-page runs, and live pages where the key is already present, reuse the text
			// stored earlier.
			cellText = ObjectToString.ovo(HashtableReader.ppc(RowValues, StringTable.GetString(577273)));
		}

		size = writer.ebf(cellText, RegularFont);
		writer.ebd(BorderPen, x, YPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, YPosition, format);
		// Two line heights leave a blank line between the header row and the body, and bodyTop
		// records where the body starts.
		YPosition += lineHeight;
		YPosition += lineHeight;
		bodyTop = YPosition;
	}

	/// <summary>
	/// Draws the column headings and then the label rows for the current group. The columns drawn
	/// start at columnStart and stop at the per-page limit in ReportState.ColumnsPerPage. Next come the
	/// CellWidths rows that exist for this group.
	/// </summary>
	private void PrintBody(PrintPageEventArgs e)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float x = MarginMath.sur(margins);
		StringFormat farFormat = StringFormatFactory.suz();
		StringFormat nearFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(farFormat, StringAlignment.Far);
		AlignmentSetter.svb(nearFormat, StringAlignment.Near);

		// labels holds the row captions and keys holds the matching RowValues keys. A row whose
		// key equals the empty string gets the header fill in its caption cell.
		string[] labels = new string[ConstantProvider.ohc(18)];
		labels[ConstantProvider.ohc(1)] = StringTable.GetString(575024);
		labels[ConstantProvider.ohc(3)] = StringTable.GetString(575005);
		labels[ConstantProvider.ohc(2)] = StringTable.GetString(574712);
		labels[ConstantProvider.ohc(12)] = StringTable.GetString(574700);
		labels[ConstantProvider.ohc(13)] = StringTable.GetString(574692);
		labels[ConstantProvider.ohc(17)] = StringTable.GetString(574684);

		string[] keys = new string[ConstantProvider.ohc(18)];
		keys[ConstantProvider.ohc(1)] = "";
		keys[ConstantProvider.ohc(3)] = StringTable.GetString(574649);
		keys[ConstantProvider.ohc(2)] = StringTable.GetString(574571);
		keys[ConstantProvider.ohc(12)] = StringTable.GetString(574547);
		keys[ConstantProvider.ohc(13)] = StringTable.GetString(574512);
		keys[ConstantProvider.ohc(17)] = "";

		// Default row names and suffixes for the CellWidths rows. When DataSource supplies more
		// than ConstantProvider.ohc(1) names, both are replaced by the lists read from it, and one
		// fixed name is appended to the names list.
		string[] names = new string[ConstantProvider.ohc(17)];
		names[ConstantProvider.ohc(1)] = StringTable.GetString(580353);
		names[ConstantProvider.ohc(3)] = StringTable.GetString(580351);
		names[ConstantProvider.ohc(2)] = StringTable.GetString(580349);
		names[ConstantProvider.ohc(12)] = StringTable.GetString(580347);
		names[ConstantProvider.ohc(13)] = StringTable.GetString(580345);

		string[] suffixes = new string[ConstantProvider.ohc(17)];
		suffixes[ConstantProvider.ohc(1)] = StringTable.GetString(580353);
		suffixes[ConstantProvider.ohc(3)] = StringTable.GetString(580351);
		suffixes[ConstantProvider.ohc(2)] = StringTable.GetString(580349);
		suffixes[ConstantProvider.ohc(12)] = StringTable.GetString(580347);
		suffixes[ConstantProvider.ohc(13)] = "";

		ArrayList records = new ArrayList();
		List<string> recordNames = new List<string>();
		List<string> recordSuffixes = new List<string>();
		if (DataSource.FillRecordMaps(ref records, StringTable.GetString(580443), StringTable.GetString(580400), "", ConstantProvider.ohc(1) != 0))
		{
			for (int index = ConstantProvider.ohc(1); index < ListCounter.qdr(records); index = checked(index + ConstantProvider.ohc(3)))
			{
				Hashtable record = (Hashtable)ListAccess.qdb(records, index);
				if (KeyChecker.ppa(record, StringTable.GetString(582081)))
				{
					ListAdder.qdh(recordNames, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(582081))));
				}
				if (KeyChecker.ppa(record, StringTable.GetString(582044)))
				{
					ListAdder.qdh(recordSuffixes, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(582044))));
				}
			}
			if (ListCounter2.qel(recordNames) > ConstantProvider.ohc(1))
			{
				ListAdder.qdh(recordNames, StringTable.GetString(580345));
				names = SelfInstanceHolder164.qzh(recordNames);
				suffixes = SelfInstanceHolder164.qzh(recordSuffixes);
			}
		}

		// labelWidth and rowHeight come from measuring one caption and cellWidth from a sample
		// string, so every data column has the same width whatever its content.
		cellText = StringTable.GetString(574684);
		SizeF size = writer.ebf(cellText, RegularFont);
		float labelWidth = SizeReader.sje(ref size);
		rowHeight = SizeHelper.qmh(ref size);
		cellText = StringTable.GetString(531544);
		size = writer.ebf(cellText, RegularFont);
		float cellWidth = SizeReader.sje(ref size);
		x += labelWidth;
		string heading = StringTable.GetString(531535);
		// The heading text changes when ReportState.Settings holds a particular value for
		// currentGroup.
		if (StringEquality.pmg(ConfigReader.qhb(ReportState.Settings, currentGroup), StringTable.GetString(531533)))
		{
			heading = StringTable.GetString(531531);
		}
		// The title printer draws the column headings from RowValues and columnKeys starting at
		// columnStart, and returns the Y position below them.
		YPosition = ReportState.TitlePrinter.gqb(e, RegularFont, BoldFont, headerBrush, BorderPen, RowValues, columnKeys, YPosition, columnStart, cellWidth, labelWidth - cellWidth / ConstantProvider.ohe(157), x, heading);
		x += labelWidth;
		// This loop draws nothing. It advances x, columnIndex and shown as the heading row would,
		// stops once shown plus ConstantProvider.ohc(12) exceeds ReportState.ColumnsPerPage plus
		// the same amount, and jumps to columnStart on continuation pages.
		int shown = ConstantProvider.ohc(1);
		for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
		{
			x += cellWidth;
			columnIndex = checked(columnIndex + ConstantProvider.ohc(3));
			shown = checked(shown + ConstantProvider.ohc(3));
			if (checked(shown + ConstantProvider.ohc(12)) > checked(ReportState.ColumnsPerPage + ConstantProvider.ohc(12)))
			{
				break;
			}
			if (columnStart > ConstantProvider.ohc(1) && column == ConstantProvider.ohc(2))
			{
				column = columnStart;
				columnIndex = columnStart;
			}
		}

		// Rows run from index ConstantProvider.ohc(17) to the end of labels. Each keyed row resets
		// and recounts columnIndex, so the value PrintPage later checks is the one left by the
		// last keyed row.
		for (int line = ConstantProvider.ohc(17); line < labels.Length; line = checked(line + ConstantProvider.ohc(3)))
		{
			x = MarginMath.sur(margins);
			cellText = labels[line];
			if (StringEquality.pmg(keys[line], ""))
			{
				writer.ebc(headerBrush, x, YPosition, labelWidth, rowHeight);
			}
			writer.ebd(BorderPen, x, YPosition, labelWidth, rowHeight);
			writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x, YPosition, nearFormat);
			x += labelWidth;
			if (StringComparer2.pho(keys[line], ""))
			{
				cellText = keys[line];
				Hashtable values = (Hashtable)HashtableReader.ppc(RowValues, cellText);
				columnIndex = ConstantProvider.ohc(1);
				shown = ConstantProvider.ohc(1);
				for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
				{
					cellText = ObjectToString.ovo(ListAccess.qdb(columnKeys, column));
					// Column keys are passed through CultureTags.NormalizeCulture only for rows
					// and columns inside these bounds, before the RowValues lookup.
					if (line > ConstantProvider.ohc(1) && line < ConstantProvider.ohc(17) && column > ConstantProvider.ohc(2))
					{
						cellText = CultureTags.NormalizeCulture(cellText);
					}
					// A missing key prints an empty cell, which keeps the grid aligned.
					if (KeyChecker.ppa(values, cellText))
					{
						cellText = ObjectToString.ovo(HashtableReader.ppc(values, cellText));
					}
					else
					{
						cellText = "";
					}
					writer.ebd(BorderPen, x, YPosition, cellWidth, rowHeight);
					// The text is drawn at the cell's right edge with far alignment, so values
					// line up on the right.
					writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + cellWidth, YPosition, farFormat);
					x += cellWidth;
					columnIndex = checked(columnIndex + ConstantProvider.ohc(3));
					shown = checked(shown + ConstantProvider.ohc(3));
					if (checked(shown + ConstantProvider.ohc(12)) > checked(ReportState.ColumnsPerPage + ConstantProvider.ohc(12)))
					{
						break;
					}
					// The jump here sets columnIndex to columnStart plus ConstantProvider.ohc(3),
					// while the heading loop sets it to columnStart itself.
					if (columnStart > ConstantProvider.ohc(1) && column == ConstantProvider.ohc(2))
					{
						column = columnStart;
						columnIndex = checked(columnStart + ConstantProvider.ohc(3));
					}
				}
			}
			YPosition += rowHeight;
		}

		// Rows are printed only for names present under currentGroup in CellWidths. A suffix,
		// joined after a fixed separator, is added only when suffixes has an entry for that index.
		for (int row = ConstantProvider.ohc(1); row < names.Length; row = checked(row + ConstantProvider.ohc(3)))
		{
			string name = names[row];
			string suffix = "";
			if (suffixes.Length > row)
			{
				suffix = StringAppender.ovq(StringTable.GetString(531507), suffixes[row]);
			}
			if (SelfInstanceHolder178.rak(CellWidths, currentGroup) && SelfInstanceHolder166.qzl(CellWidths[currentGroup], name))
			{
				x = MarginMath.sur(margins);
				// Rows for the fixed appended name get the shade fill in the caption cell and in
				// every value cell.
				if (StringEquality.pmg(names[row], StringTable.GetString(580345)))
				{
					writer.ebc(shadeBrush, x, YPosition, labelWidth, rowHeight);
				}
				writer.ebd(BorderPen, x, YPosition, labelWidth, rowHeight);
				writer.ebe(StringAppender.ovq(name, suffix), RegularFont, BrushProvider.qmb(), x + labelWidth, YPosition, farFormat);
				x += labelWidth;
				// This loop draws every column in columnKeys; it has neither the per-page limit
				// nor the columnStart jump of the keyed rows.
				for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
				{
					cellText = ObjectToString.ovo(ListAccess.qdb(columnKeys, column));
					if (ContainsCheck.qhr(CellWidths[currentGroup][name], cellText))
					{
						cellText = NumberParser2.FormatFloat(DictionaryGetter.qdn(CellWidths[currentGroup][name], cellText), StringTable.GetString(531499));
					}
					else
					{
						cellText = "";
					}
					if (StringEquality.pmg(names[row], StringTable.GetString(580345)))
					{
						writer.ebc(shadeBrush, x, YPosition, cellWidth, rowHeight);
					}
					writer.ebd(BorderPen, x, YPosition, cellWidth, rowHeight);
					writer.ebe(cellText, RegularFont, BrushProvider.qmb(), x + cellWidth, YPosition, farFormat);
					x += cellWidth;
				}
				YPosition += rowHeight;
			}
		}
	}

	/// <summary>
	/// Clears RowValues and records each distinct column key found anywhere in CellWidths once in
	/// seenKeys. It then passes RowValues by reference to ReportState.TitlePrinter.gqa, which may
	/// fill or replace it.
	/// </summary>
	internal void RebuildGroupLookup()
	{
		Hashtable seenKeys = new Hashtable();
		HashtableClearer.qev(RowValues);
		foreach (string group in CellWidths.Keys)
		{
			foreach (string name in CellWidths[group].Keys)
			{
				foreach (string key in CellWidths[group][name].Keys)
				{
					if (!KeyChecker.ppa(seenKeys, key))
					{
						HashtableWriter.qbp(seenKeys, key, "");
					}
				}
			}
		}
		ReportState.TitlePrinter.gqa(ref RowValues);
	}

	/// <summary>
	/// These are thin members over existing state: Print calls PrintPage, and Entries reads and
	/// writes the same CellWidths field that PrintBody uses.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	internal bool IsComplete => IsLastPage;
	internal float Position => YPosition;
	internal bool IsLoaded;
	internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> Entries { get => CellWidths; set => CellWidths = value; }
}
