/*
 * Prints a paged, grouped statistics report through System.Drawing.Printing. Each group key gets a
 * header block, a two-row column heading, one table row per row key that has a value, and a
 * highlighted summary row. RenderPage handles every PrintPage event: on first use it loads the
 * group keys and the table's row keys, then for each group it runs ComputeGroupStatistics, which
 * fills the shared results table that PrintTableRows reads back cell by cell. The print position
 * lives in fields (rowIndex, nextTableRow, yPosition, forceHeader), so when Model.UseStoredPages
 * is set, a group or table cut off at the page bottom resumes on the next call. Each drawing
 * method points PrintContext.muj.eaq at the current event before using that shared writer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// Holds all printing state between PrintPage events. When the last group is printed, only rowIndex
/// and pageNumber are reset. groupKeys, tableRowKeys and resultCache keep their contents, so a
/// later run on the same instance reuses the loaded keys and cached statistics.
/// </summary>
internal sealed class ReportPrinter19
{
	/// <summary>
	/// Font for cell text and for the measurement samples at the top of RenderPage. It is not
	/// assigned in this class, so it has to be set before the first page is rendered.
	/// </summary>
	internal Font BodyFont;

	/// <summary>
	/// Font used to measure every column title. The widths it gives are the column widths in both
	/// PrintColumnTitles and PrintTableRows, which is what keeps headings and cells aligned.
	/// </summary>
	internal Font TitleFont;

	internal Font FooterFont;

	/// <summary>
	/// Distinct group keys in first-seen order. It is loaded only while empty, so the list built on
	/// the first page serves every later page and every later run on this instance.
	/// </summary>
	private List<string> groupKeys;

	/// <summary>
	/// Output of ComputeGroupStatistics: each entry maps a result name to a Hashtable keyed by row
	/// key. It is cleared at the start of each computation and read cell by cell by PrintTableRows.
	/// </summary>
	private Hashtable results;

	/// <summary>
	/// Scratch record shared by several methods. Whatever was assigned last, normally the last item
	/// ComputeGroupStatistics walked, is what PrintGroupHeader reads its three measured values
	/// from.
	/// </summary>
	private Hashtable currentRecord;

	/// <summary>
	/// First history record found for the item being processed. Its rate fields feed the
	/// calculations for that item.
	/// </summary>
	private Hashtable historyRecord;

	/// <summary>
	/// Record from the per-row lookup in PrintTableRows. It is kept when a lookup fails, so the
	/// cell then shows the value from the previous successful lookup.
	/// </summary>
	private Hashtable lookupRecord;

	/// <summary>
	/// Copies of results keyed by category code. Only the four dispersion tables are read back from
	/// it, so those are computed once per category and reused for every later group of that
	/// category.
	/// </summary>
	private Hashtable resultCache;

	/// <summary>
	/// For each group key, the value taken from the first qualifying record with that key; later
	/// records with the same key never overwrite it.
	/// </summary>
	private Hashtable primaryInfo;

	/// <summary>
	/// Text shown in the first table column for each group key, filled the same first-record-wins
	/// way as primaryInfo.
	/// </summary>
	private Hashtable rowLabels;

	private Hashtable secondaryInfo;

	private Hashtable tertiaryInfo;

	/// <summary>
	/// Row keys of the printed table. The first three entries are fixed and are never printed as
	/// rows, because nextTableRow starts at 3; the category keys follow in the order
	/// CultureTags.InsertColumn gives them.
	/// </summary>
	private ArrayList tableRowKeys;

	/// <summary>
	/// Preset values for the current category, kept in parallel with factorKeys: index i of one
	/// matches index i of the other because both are filled in the same pass over the same table.
	/// </summary>
	private ArrayList factorValues;

	private ArrayList factorKeys;

	/// <summary>
	/// Ordered set of codes. RenderPage uses it once to build tableRowKeys from order records, then
	/// clears it before each group, after which ComputeGroupStatistics adds every item code it
	/// meets.
	/// </summary>
	private OrderedDictionary categoryKeys;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedTotals;

	internal Dictionary<int, Hashtable> rowsByPage;

	/// <summary>
	/// Number of items counted for the last group, set at the end of ComputeGroupStatistics as
	/// primaryCount plus secondaryCount.
	/// </summary>
	private int sampleCount;

	/// <summary>
	/// Selects which preset factor ComputeGroupStatistics uses; 0 means the sum of all of them.
	/// RenderPage resets it to 0 before each call, and the call leaves it at 1.
	/// </summary>
	private int factorIndex;

	/// <summary>
	/// RenderPage resets per-group state and recomputes statistics whenever this is 0.
	/// </summary>
	private int refreshState;

	/// <summary>
	/// Index into tableRowKeys where the next PrintTableRows call starts. 3 means the start of a
	/// table; any larger value means the last table was cut off by a page break and continues on
	/// the next page.
	/// </summary>
	private int nextTableRow;

	/// <summary>
	/// Set once every group has been printed; read and reset through IsComplete.
	/// </summary>
	internal bool reachedEnd;

	/// <summary>
	/// When true, the page title gets an extra prefix; set through UseFirstPart.
	/// </summary>
	internal bool hasHeaderLine;

	private string reservedText1;

	private string reservedText2;

	/// <summary>
	/// Group-info values of the last printed group header, stored before empty text is replaced for
	/// display, so RenderPage can compare them directly with the raw values of the next group.
	/// </summary>
	private string lastSecondaryInfo;

	private string lastPrimaryInfo;

	private string lastTertiaryInfo;

	/// <summary>
	/// Sixteen column titles. Each title's measured width is that column's width; titles 0 to 4
	/// head the fixed columns and title i + 5 heads value column i.
	/// </summary>
	private string[] columnTitles;

	/// <summary>
	/// Scratch text shared by all drawing methods; each method sets it before use.
	/// </summary>
	private string cellText;

	/// <summary>
	/// Group key being printed, set by RenderPage and read by PrintGroupHeader, PrintTableRows and
	/// their lookups.
	/// </summary>
	private string currentKey;

	private float leftMargin;

	/// <summary>
	/// Vertical drawing cursor shared by all drawing methods; each one draws at this position and
	/// moves it down. RenderPage sets it from the page bounds at the start of every page.
	/// </summary>
	internal float yPosition;

	/// <summary>
	/// Scratch width that PrintColumnTitles uses to sum the widths of the titles a spanning heading
	/// covers.
	/// </summary>
	private float cellWidth;

	private float sampleWidth;

	private float labelWidth;

	/// <summary>
	/// Width of a BodyFont sample measured on every page; PrintColumnTitles and PrintTableRows
	/// shift the table right by this amount, so headings and cells start at the same x.
	/// </summary>
	private float indentWidth;

	private float valueWidth;

	/// <summary>
	/// Set by PrintPageHeader from the height of a BodyFont sample.
	/// </summary>
	private float headerHeight;

	/// <summary>
	/// Y position just below the page header, set by PrintPageHeader.
	/// </summary>
	private float headerBottom;

	private float pageTop;

	/// <summary>
	/// Index into groupKeys of the group to print next. It survives between pages and is not
	/// advanced when a page break interrupts a group, so that group continues on the next page.
	/// </summary>
	internal int rowIndex;

	internal int columnCount;

	/// <summary>
	/// Passed to the title printer; incremented per page and reset to 0 after the last group.
	/// </summary>
	internal int pageNumber;

	/// <summary>
	/// Forces a header for the next group. It starts true and is set again after a table page
	/// break, so a group that continues on a new page gets its header again.
	/// </summary>
	private bool forceHeader;

	/// <summary>
	/// Outline pen for header and column-title cells.
	/// </summary>
	internal Pen linePen;

	internal Pen borderPen;

	/// <summary>
	/// Outline pen for table cells.
	/// </summary>
	internal Pen accentPen;

	internal Color shadeColor;

	/// <summary>
	/// Supplies settings, thresholds, key lists, layout type and the page counter. It is not
	/// assigned in this class, so it has to be set before printing.
	/// </summary>
	internal ReportModel Model;

	/// <summary>
	/// Loads group, order, item, history and lookup records. Each load is used as a bool success
	/// test and takes the target list by reference.
	/// </summary>
	internal RecordLoader Reader;

	/// <summary>
	/// Fill for header and column-title cells.
	/// </summary>
	private SolidBrush backgroundBrush;

	/// <summary>
	/// Fill for the summary row, built from three identical ConstantProvider.ohc(329) values.
	/// </summary>
	private SolidBrush highlightBrush;

	/// <summary>
	/// Creates the empty collections, loads the sixteen column titles from StringTable and builds
	/// the two brushes. Nothing is loaded through Reader here; that happens on the first RenderPage
	/// call.
	/// </summary>
	internal ReportPrinter19()
	{
		groupKeys = ListFactory3.qdf();
		results = HashtableFactory.qer();
		currentRecord = HashtableFactory.qer();
		historyRecord = HashtableFactory.qer();
		lookupRecord = HashtableFactory.qer();
		resultCache = HashtableFactory.qer();
		primaryInfo = HashtableFactory.qer();
		rowLabels = HashtableFactory.qer();
		secondaryInfo = HashtableFactory.qer();
		tertiaryInfo = HashtableFactory.qer();
		tableRowKeys = ListFactory2.qcv();
		factorValues = ListFactory2.qcv();
		factorKeys = ListFactory2.qcv();
		categoryKeys = SelfInstanceHolder193.rbo();
		groupedTotals = NestedDictionaryFactory.qfz();
		rowsByPage = SelfInstanceHolder540.scj();
		// Table printing starts after the three fixed row keys that RenderPage puts at the front
		// of tableRowKeys.
		nextTableRow = 3;
		reservedText1 = "";
		reservedText2 = "";
		lastSecondaryInfo = "";
		lastPrimaryInfo = "";
		lastTertiaryInfo = "";
		// The order of these titles fixes the column order in both PrintColumnTitles and
		// PrintTableRows.
		string[] titles = new string[16];
		titles[0] = StringTable.GetString(394163);
		titles[1] = StringTable.GetString(394118);
		titles[2] = StringTable.GetString(394108);
		titles[3] = StringTable.GetString(394100);
		titles[4] = StringTable.GetString(394087);
		titles[5] = StringTable.GetString(408510);
		titles[6] = StringTable.GetString(408396);
		titles[7] = StringTable.GetString(408390);
		titles[8] = StringTable.GetString(408382);
		titles[9] = StringTable.GetString(408351);
		titles[10] = StringTable.GetString(408280);
		titles[11] = StringTable.GetString(408237);
		titles[12] = StringTable.GetString(408212);
		titles[13] = StringTable.GetString(408096);
		titles[14] = StringTable.GetString(408910);
		titles[15] = StringTable.GetString(408904);
		columnTitles = titles;
		columnCount = 8;
		// Ensures the first group printed gets its header.
		forceHeader = true;
		shadeColor = SelfInstanceHolder471.rxb();
		backgroundBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
		highlightBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Draws one page. It loads keys on first use and prints the page header, then prints groups
	/// from rowIndex until they run out or a page break is requested through PageAdvancer.sul. In
	/// that case it returns, and the next call resumes from the stored position.
	/// </summary>
	internal void RenderPage(ref PrintPageEventArgs e)
	{
		ArrayList records = ListFactory2.qcv();
		SizeF size = default(SizeF);
		Rectangle bounds = MarginCalculator.sub(e);
		// Four BodyFont samples are measured on every page to refresh the width fields. The
		// TitleFont height measured below becomes the gap between groups that share the same
		// header.
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(408777), BodyFont);
		sampleWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(408819), BodyFont);
		labelWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(408674), BodyFont);
		indentWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(408801), BodyFont);
		valueWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(408668), TitleFont);
		float groupSpacing = SizeHelper.qmh(ref size);
		bounds = MarginCalculator.sub(e);
		// Drawing starts at the value HeightCalculator.sni gives for the page margin bounds.
		yPosition = HeightCalculator.sni(ref bounds);
		// Group keys are loaded only while the list is empty, which in practice means the first
		// page of the instance's life.
		if (ListCounter2.qel(groupKeys) == 0)
		{
			// If the group records cannot be loaded, an error message is shown and the page is
			// ended through PageEndMarker.sud without drawing anything.
			if (!Reader.FillRecordMaps(ref records, StringTable.GetString(406505), StringTable.GetString(406413), "", false))
			{
				MessageDisplay.qef(StringTable.GetString(406133), StringTable.GetString(406097), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				PageEndMarker.sud(e, true);
				return;
			}
			// Only records that have the key field, and whose trimmed and validated value of a
			// second field equals one fixed string, define groups.
			for (int i = 0; i < ListCounter.qdr(records); i++)
			{
				currentRecord = (Hashtable)ListAccess.qdb(records, i);
				if (KeyChecker.ppa(currentRecord, StringTable.GetString(406358)) && StringEquality.pmg(InputValidator.opf(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406346))))), StringTable.GetString(406339)))
				{
					string groupKey = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406358))));
					// A key seen again is not added twice, which keeps first-seen order.
					if (!ListContains.qdl(groupKeys, groupKey))
					{
						ListAdder.qdh(groupKeys, groupKey);
					}
					// The four per-key info tables keep the value from the first qualifying record
					// for each key; duplicate keys do not overwrite it.
					if (!KeyChecker.ppa(primaryInfo, groupKey))
					{
						HashtableWriter.qbp(primaryInfo, groupKey, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406337)))));
					}
					if (!KeyChecker.ppa(rowLabels, groupKey))
					{
						HashtableWriter.qbp(rowLabels, groupKey, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406330)))));
					}
					if (!KeyChecker.ppa(secondaryInfo, groupKey))
					{
						HashtableWriter.qbp(secondaryInfo, groupKey, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406321)))));
					}
					if (!KeyChecker.ppa(tertiaryInfo, groupKey))
					{
						HashtableWriter.qbp(tertiaryInfo, groupKey, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406235)))));
					}
				}
			}
		}
		// The table's row keys are built once, from the distinct values of one field across all
		// order records.
		if (ListCounter.qdr(tableRowKeys) == 0)
		{
			DictClearer.suf(categoryKeys);
			if (Reader.LoadOrders(ref records, "", "", false))
			{
				for (int i = 0; i < ListCounter.qdr(records); i++)
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, i);
					// Each distinct value is added once. When export rows are being collected and
					// stored pages are not in use, it is also registered as an export row.
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(406321)) && !SelfInstanceHolder403.rrv(categoryKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406321)))))
					{
						SelfInstanceHolder073.qsh(categoryKeys, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406321))), StringTable.GetString(406091));
						if (!Model.UseStoredPages && Model.CollectExportRows)
						{
							RegisterCategory(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(406321))));
						}
					}
				}
			}
			// Three fixed entries go first so that category keys start at index 3, matching the +3
			// offset used below and the starting value of nextTableRow.
			ListClearer.qet(tableRowKeys);
			ListAppender.qex(tableRowKeys, StringTable.GetString(406080));
			ListAppender.qex(tableRowKeys, StringTable.GetString(406061));
			ListAppender.qex(tableRowKeys, StringTable.GetString(406015));
			ArrayList orderedKeys = ListFactory2.qcv();
			// Each category key is placed at its index in Model.ColumnOrder plus 3 through
			// CultureTags.InsertColumn; the checked addition throws on overflow.
			IEnumerator enumerator = EnumeratorFactory.qbz(SelfInstanceHolder404.rrx(categoryKeys));
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					string categoryKey = (string)EnumeratorCurrent2.pei(enumerator);
					CultureTags.InsertColumn(ref orderedKeys, checked(SelfInstanceHolder405.rrz(Model.ColumnOrder, categoryKey) + 3), categoryKey, Model);
				}
			}
			finally
			{
				// The enumerator is disposed if it supports IDisposable, as a foreach loop would
				// do.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeHelper.ont(disposable);
				}
			}
			// Entries for which NullChecker.pgy returns true are not appended to the table's row
			// keys.
			for (int i = 0; i < ListCounter.qdr(orderedKeys); i++)
			{
				if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(orderedKeys, i))))
				{
					ListAppender.qex(tableRowKeys, ListAccess.qdb(orderedKeys, i));
				}
			}
		}
		// Page counters rise once per rendered page, both here and in Model.PageCounter; the
		// checked arithmetic throws on overflow.
		pageNumber = checked(pageNumber + 1);
		ReportModel model = Model;
		model.PageCounter = checked(model.PageCounter + 1);
		// The page header is drawn before any group on every page.
		PrintPageHeader(e);
		// Groups are printed in groupKeys order, starting where the previous page stopped.
		while (rowIndex < ListCounter2.qel(groupKeys))
		{
			currentKey = ObjectToString.ovo(ListIndexer.qep(groupKeys, rowIndex));
			// Per-group state is cleared and statistics are recomputed here. With refreshState at
			// its default this runs on every visit, including when a group continues on a new page
			// after a table break.
			if (refreshState == 0)
			{
				DictClearer.suf(categoryKeys);
				sampleCount = 0;
				factorIndex = 0;
				ListClearer.qet(factorValues);
				ListClearer.qet(factorKeys);
				ComputeGroupStatistics(currentKey, ObjectToString.ovo(HashtableReader.ppc(primaryInfo, currentKey)));
			}
			// The group header is printed for the first group, after a forced header, or when any
			// of the three info values differs from the last printed header; otherwise only a gap
			// of groupSpacing separates the groups.
			bool printGroupHeader = rowIndex == 0 || forceHeader || StringComparer2.pho(lastTertiaryInfo, ObjectToString.ovo(HashtableReader.ppc(tertiaryInfo, currentKey))) || StringComparer2.pho(lastPrimaryInfo, ObjectToString.ovo(HashtableReader.ppc(primaryInfo, currentKey))) || StringComparer2.pho(lastSecondaryInfo, ObjectToString.ovo(HashtableReader.ppc(secondaryInfo, currentKey)));
			if (printGroupHeader)
			{
				forceHeader = true;
				float top = yPosition;
				bounds = MarginCalculator.sub(e);
				// With stored pages in use, a header that would start within
				// ConstantProvider.ohe(19) TitleFont line heights of the bottom moves to the next
				// page. rowIndex is left unchanged, so this group is retried there.
				if (top >= SelfInstanceHolder516.san(ref bounds) - SizeHelper.qmh(ref size) * ConstantProvider.ohe(19) && Model.UseStoredPages)
				{
					PageAdvancer.sul(e, true);
					break;
				}
				PrintGroupHeader(e);
			}
			else
			{
				yPosition += groupSpacing;
			}
			// Column titles and rows are drawn only when PageHasMore.suh(e) is false for this
			// event.
			if (!PageHasMore.suh(e))
			{
				PrintColumnTitles(e);
				PrintTableRows(e);
			}
			// nextTableRow above 3 means PrintTableRows stopped at the page bottom. Another page
			// is requested and the loop ends without advancing rowIndex, so the same group's table
			// resumes from nextTableRow.
			if (nextTableRow > 3)
			{
				PageAdvancer.sul(e, true);
				forceHeader = true;
				break;
			}
			// The group finished on this page, so the next group needs a header only if its info
			// values change.
			forceHeader = false;
			rowIndex = checked(rowIndex + 1);
		}
		// Reaching the end resets rowIndex and pageNumber for a new run and marks completion. An
		// early break leaves both as they are, so the next call continues.
		if (rowIndex >= ListCounter2.qel(groupKeys))
		{
			rowIndex = 0;
			pageNumber = 0;
			reachedEnd = true;
		}
	}

	/// <summary>
	/// Draws the page title through Model.TitlePrinter.gqc, which returns the new yPosition, and
	/// then a single labelled cell at the left margin below it. It also records pageTop,
	/// headerHeight, leftMargin and headerBottom.
	/// </summary>
	private void PrintPageHeader(PrintPageEventArgs e)
	{
		// The shared writer must be pointed at this event before any call on it; every drawing
		// method repeats this step.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float x = MarginMath.sur(margins);
		float left = MarginMath.sur(margins);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		leftMargin = MarginMath.sur(margins);
		// pageTop is the cursor before anything is drawn on the page.
		pageTop = yPosition;
		cellText = StringTable.GetString(412197);
		SizeF size = writer.ebf(cellText, BodyFont);
		headerHeight = SizeHelper.qmh(ref size);
		float lineHeight = SizeHelper.qmh(ref size);
		cellText = StringTable.GetString(412286);
		// With hasHeaderLine set, a fixed prefix from StringTable is put in front of the title
		// text.
		if (hasHeaderLine)
		{
			cellText = StringAppender.ovq(StringTable.GetString(412175), cellText);
		}
		yPosition = Model.TitlePrinter.gqc(cellText, e, BodyFont, TitleFont, backgroundBrush, highlightBrush, linePen, yPosition, pageNumber, true);
		AlignmentSetter.svb(format, StringAlignment.Near);
		x = left;
		cellText = StringTable.GetString(412165);
		size = writer.ebf(cellText, BodyFont);
		// The cell is sized from the text's measured size: filled with backgroundBrush, outlined
		// with linePen, then written in BodyFont.
		writer.ebc(backgroundBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(linePen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		// The cursor moves down by the height of the first BodyFont sample, which is also
		// headerHeight.
		yPosition += lineHeight;
		headerBottom = yPosition;
	}

	/// <summary>
	/// Draws a three-column block for the current group: a row of captions and, below it, the
	/// group's primary, secondary and tertiary info. Each column is as wide as the longer of its
	/// caption and the matching value from currentRecord.
	/// </summary>
	private void PrintGroupHeader(PrintPageEventArgs e)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float x = MarginMath.sur(margins);
		SizeF size = default(SizeF);
		float[] widths = new float[8];
		float lineHeight = 0f;
		string[] values = new string[3];
		// These three values are only used to size the columns and are never printed. They come
		// from currentRecord, which ComputeGroupStatistics leaves on the last item it walked.
		values[0] = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(412849)));
		values[1] = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(412844)));
		values[2] = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(412828)));
		string[] captions = new string[3];
		captions[0] = StringTable.GetString(412797);
		captions[1] = StringTable.GetString(412775);
		captions[2] = StringTable.GetString(412769);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		// One TitleFont line of space is left above the captions.
		size = writer.ebf(StringTable.GetString(412799), TitleFont);
		lineHeight = SizeHelper.qmh(ref size);
		yPosition += lineHeight;
		for (int i = 0; i < captions.Length; i++)
		{
			cellText = ObjectToString.ovo(SelfInstanceHolder075.qsl(captions, i));
			// The longer text, counted in characters, is the one measured in TitleFont. A caption
			// of 4 characters and a value of 9 mean the value is measured and sets the width.
			if (StringLength.oox(ObjectToString.ovo(SelfInstanceHolder075.qsl(values, i))) > StringLength.oox(ObjectToString.ovo(SelfInstanceHolder075.qsl(captions, i))))
			{
				size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(values, i)), TitleFont);
			}
			else
			{
				size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(captions, i)), TitleFont);
			}
			// The last column is widened by the factor ConstantProvider.ohe(157).
			if (i == captions.Length - 1)
			{
				SizeAdjuster.tbv(ref size, SizeReader.sje(ref size) * ConstantProvider.ohe(157));
			}
			widths[i] = SizeReader.sje(ref size);
			writer.ebc(backgroundBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebd(linePen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			// Captions are drawn with centre alignment from a point offset by the cell width
			// divided by ConstantProvider.ohe(3).
			writer.ebe(cellText, TitleFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, format);
			x += SizeReader.sje(ref size);
		}
		yPosition += lineHeight;
		x = MarginMath.sur(margins);
		cellText = "";
		// Each info value defaults to empty when the group key has no entry.
		if (KeyChecker.ppa(primaryInfo, currentKey))
		{
			cellText = ObjectToString.ovo(HashtableReader.ppc(primaryInfo, currentKey));
		}
		// The raw value is remembered before empty text is replaced below, so an empty value still
		// compares as empty in RenderPage.
		lastPrimaryInfo = cellText;
		// An empty value is shown as a fixed text from StringTable.
		if (StringEquality.pmg(cellText, ""))
		{
			cellText = StringTable.GetString(412763);
		}
		// Info cells are outlined but not filled.
		writer.ebd(linePen, x, yPosition, widths[0], lineHeight);
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + widths[0] / ConstantProvider.ohe(3), yPosition, format);
		x += widths[0];
		cellText = "";
		if (KeyChecker.ppa(secondaryInfo, currentKey))
		{
			cellText = ObjectToString.ovo(HashtableReader.ppc(secondaryInfo, currentKey));
		}
		lastSecondaryInfo = cellText;
		if (StringEquality.pmg(cellText, ""))
		{
			cellText = StringTable.GetString(412763);
		}
		writer.ebd(linePen, x, yPosition, widths[1], lineHeight);
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + widths[1] / ConstantProvider.ohe(3), yPosition, format);
		x += widths[1];
		cellText = "";
		if (KeyChecker.ppa(tertiaryInfo, currentKey))
		{
			cellText = ObjectToString.ovo(HashtableReader.ppc(tertiaryInfo, currentKey));
		}
		lastTertiaryInfo = cellText;
		if (StringEquality.pmg(cellText, ""))
		{
			cellText = StringTable.GetString(412763);
		}
		writer.ebd(linePen, x, yPosition, widths[2], lineHeight);
		writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + widths[2] / ConstantProvider.ohe(3), yPosition, format);
		x += widths[2];
		yPosition += lineHeight;
	}

	/// <summary>
	/// Draws the two-row column heading. The upper row has four headings that each span a run of
	/// value columns; the lower row puts each of the sixteen titles in a cell as wide as that title
	/// in TitleFont. It ends with yPosition below the headings and cellWidth set from the title
	/// height.
	/// </summary>
	private void PrintColumnTitles(PrintPageEventArgs e)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float x = MarginMath.sur(margins);
		SizeF size = default(SizeF);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		// The upper row starts after the indent plus the widths of titles 0 to 4, which have no
		// spanning heading above them.
		x += indentWidth;
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 0)), TitleFont);
		x += SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 1)), TitleFont);
		x += SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 2)), TitleFont);
		x += SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 3)), TitleFont);
		x += SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 4)), TitleFont);
		x += SizeReader.sje(ref size);
		// The first spanning heading covers titles 5 and 6, and its width is their summed widths.
		// For widths of 40 and 60, the cell is 100 wide and starts right after title 4.
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 5)), TitleFont);
		cellWidth = SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 6)), TitleFont);
		cellWidth += SizeReader.sje(ref size);
		size = writer.ebf(StringTable.GetString(410345), TitleFont);
		writer.ebc(backgroundBrush, x, yPosition, cellWidth, SizeHelper.qmh(ref size));
		writer.ebd(linePen, x, yPosition, cellWidth, SizeHelper.qmh(ref size));
		writer.ebe(StringTable.GetString(410345), TitleFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), yPosition, format);
		x += cellWidth;
		// Titles 7 and 8 share the second spanning heading.
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 7)), TitleFont);
		cellWidth = SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 8)), TitleFont);
		cellWidth += SizeReader.sje(ref size);
		size = writer.ebf(StringTable.GetString(414249), TitleFont);
		writer.ebc(backgroundBrush, x, yPosition, cellWidth, SizeHelper.qmh(ref size));
		writer.ebd(linePen, x, yPosition, cellWidth, SizeHelper.qmh(ref size));
		writer.ebe(StringTable.GetString(414249), TitleFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), yPosition, format);
		x += cellWidth;
		// Titles 9 to 11 share the third spanning heading.
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 9)), TitleFont);
		cellWidth = SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 10)), TitleFont);
		cellWidth += SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 11)), TitleFont);
		cellWidth += SizeReader.sje(ref size);
		size = writer.ebf(StringTable.GetString(414414), TitleFont);
		writer.ebc(backgroundBrush, x, yPosition, cellWidth, SizeHelper.qmh(ref size));
		writer.ebd(linePen, x, yPosition, cellWidth, SizeHelper.qmh(ref size));
		writer.ebe(StringTable.GetString(414414), TitleFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), yPosition, format);
		x += cellWidth;
		// Titles 12 to 15 share the fourth spanning heading, so every title from 5 to 15 sits
		// under exactly one heading.
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 12)), TitleFont);
		cellWidth = SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 13)), TitleFont);
		cellWidth += SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 14)), TitleFont);
		cellWidth += SizeReader.sje(ref size);
		size = writer.ebf(ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, 15)), TitleFont);
		cellWidth += SizeReader.sje(ref size);
		size = writer.ebf(StringTable.GetString(410399), TitleFont);
		writer.ebc(backgroundBrush, x, yPosition, cellWidth, SizeHelper.qmh(ref size));
		writer.ebd(linePen, x, yPosition, cellWidth, SizeHelper.qmh(ref size));
		writer.ebe(StringTable.GetString(410399), TitleFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), yPosition, format);
		x += cellWidth;
		// The height measured for the last spanning heading moves the cursor down to the lower
		// row.
		yPosition += SizeHelper.qmh(ref size);
		x = MarginMath.sur(margins);
		x += indentWidth;
		// Each title is measured in TitleFont to size its cell but drawn in BodyFont.
		for (int i = 0; i < columnTitles.Length; i++)
		{
			cellText = ObjectToString.ovo(SelfInstanceHolder075.qsl(columnTitles, i));
			size = writer.ebf(cellText, TitleFont);
			writer.ebd(linePen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			// One fixed substring is removed from the drawn text only. The width still comes from
			// the full title, which keeps the columns aligned with PrintTableRows.
			cellText = StringReplacer.plo(cellText, StringTable.GetString(414196), "");
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, format);
			x += SizeReader.sje(ref size);
		}
		yPosition += SizeHelper.qmh(ref size);
		leftMargin = MarginMath.sur(margins);
		// cellWidth ends as the title height times ConstantProvider.ohe(20).
		cellWidth = SizeHelper.qmh(ref size) * ConstantProvider.ohe(20);
	}

	/// <summary>
	/// Draws the current group's table rows from nextTableRow onward, one per row key with a
	/// non-empty value in the results table named by StringTable entry 507861, then a highlighted
	/// summary row for one fixed key. With stored pages in use, it stops at the page bottom and
	/// records where to resume.
	/// </summary>
	private void PrintTableRows(PrintPageEventArgs e)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float x = MarginMath.sur(margins);
		SizeF size = default(SizeF);
		StringFormat centerFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(centerFormat, StringAlignment.Center);
		StringFormat farFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(farFormat, StringAlignment.Far);
		StringFormat nearFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(nearFormat, StringAlignment.Near);
		string rowKey = "";
		Hashtable column = null;
		ArrayList lookupRows = ListFactory2.qcv();
		// Result-table names for the eleven value columns; value i goes under title i + 5.
		string[] valueKeys = new string[11];
		valueKeys[0] = StringTable.GetString(503324);
		valueKeys[1] = StringTable.GetString(500769);
		valueKeys[2] = StringTable.GetString(506860);
		valueKeys[3] = StringTable.GetString(506851);
		valueKeys[4] = StringTable.GetString(506834);
		valueKeys[5] = StringTable.GetString(506816);
		valueKeys[6] = StringTable.GetString(507879);
		valueKeys[7] = StringTable.GetString(414844);
		valueKeys[8] = StringTable.GetString(414839);
		valueKeys[9] = StringTable.GetString(414833);
		valueKeys[10] = StringTable.GetString(414827);
		// Format strings for the value columns, index for index with valueKeys.
		string[] valueFormats = new string[11];
		valueFormats[0] = StringTable.GetString(414823);
		valueFormats[1] = StringTable.GetString(414823);
		valueFormats[2] = StringTable.GetString(414820);
		valueFormats[3] = StringTable.GetString(414820);
		valueFormats[4] = StringTable.GetString(414823);
		valueFormats[5] = StringTable.GetString(414823);
		valueFormats[6] = StringTable.GetString(414823);
		valueFormats[7] = StringTable.GetString(414823);
		valueFormats[8] = StringTable.GetString(414823);
		valueFormats[9] = StringTable.GetString(414823);
		valueFormats[10] = StringTable.GetString(414787);
		x += indentWidth;
		yPosition += SizeHelper.qmh(ref size);
		float number;
		// Resumes at nextTableRow, which is 3 at the start of a table or the row after the last
		// one drawn before a page break.
		for (int row = nextTableRow; row < ListCounter.qdr(tableRowKeys); row++)
		{
			rowKey = ObjectToString.ovo(ListAccess.qdb(tableRowKeys, row));
			column = (Hashtable)HashtableReader.ppc(results, StringTable.GetString(507861));
			// A row key without a non-empty value in this results table is skipped entirely; this
			// table decides which rows appear.
			if (!KeyChecker.ppa(column, rowKey) || StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(column, rowKey))), ""))
			{
				continue;
			}
			cellText = "";
			if (KeyChecker.ppa(rowLabels, currentKey))
			{
				cellText = ObjectToString.ovo(HashtableReader.ppc(rowLabels, currentKey));
			}
			// Every cell width is the TitleFont width of the matching column title, the same value
			// PrintColumnTitles used, so the cells line up under the headings.
			size = writer.ebf(columnTitles[0], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
			x += SizeReader.sje(ref size);
			column = (Hashtable)HashtableReader.ppc(results, StringTable.GetString(507852));
			cellText = "";
			if (KeyChecker.ppa(column, rowKey))
			{
				cellText = ObjectToString.ovo(HashtableReader.ppc(column, rowKey));
			}
			size = writer.ebf(columnTitles[1], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
			x += SizeReader.sje(ref size);
			column = (Hashtable)HashtableReader.ppc(results, StringTable.GetString(507767));
			cellText = "";
			if (KeyChecker.ppa(column, rowKey))
			{
				cellText = ObjectToString.ovo(HashtableReader.ppc(column, rowKey));
			}
			size = writer.ebf(columnTitles[2], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
			x += SizeReader.sje(ref size);
			// The lookup query depends only on currentKey, so every row of a group fetches the
			// same record. On failure, lookupRecord keeps its earlier value.
			if (Reader.FillRecordMaps(ref lookupRows, StringTable.GetString(507718), StringTable.GetString(507690), StringAppender.ovq(StringTable.GetString(507635), currentKey), false))
			{
				lookupRecord = (Hashtable)ListAccess.qdb(lookupRows, 0);
			}
			else
			{
				cellText = "";
			}
			cellText = "";
			// Column 3 shows one field of that lookup record.
			cellText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(507602)));
			size = writer.ebf(columnTitles[3], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
			x += SizeReader.sje(ref size);
			// Column 4 shows the row key itself, left-aligned from the start of the cell.
			cellText = rowKey;
			size = writer.ebf(columnTitles[4], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, yPosition, nearFormat);
			x += SizeReader.sje(ref size);
			// Each value is read as text, parsed to a float and re-formatted with valueFormats[i];
			// a key absent from a result table is parsed from the empty string.
			for (int i = 0; i < valueKeys.Length; i++)
			{
				cellText = valueKeys[i];
				column = (Hashtable)HashtableReader.ppc(results, cellText);
				cellText = "";
				if (KeyChecker.ppa(column, rowKey))
				{
					cellText = ObjectToString.ovo(HashtableReader.ppc(column, rowKey));
				}
				number = NumberParser2.ParseFloat(cellText);
				cellText = FloatFormatter.qen(ref number, valueFormats[i]);
				size = writer.ebf(columnTitles[i + 5], TitleFont);
				writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				// The first seven value columns are centred; the last four are right-aligned by
				// anchoring the text at the cell's right edge with the far format.
				if (i < 7)
				{
					writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
				}
				else
				{
					writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size), yPosition, farFormat);
				}
				x += SizeReader.sje(ref size);
			}
			// Rows advance by the height of the last measured title.
			yPosition += SizeHelper.qmh(ref size);
			x = MarginMath.sur(margins);
			x += indentWidth;
			float top = yPosition;
			Rectangle bounds = MarginCalculator.sub(e);
			// The page is full when fewer than about 20 body lines remain above the bottom margin.
			// This check only applies when Model.UseStoredPages is set.
			if (top >= SelfInstanceHolder516.san(ref bounds) - SizeHelper.qmh(ref size) * ConstantProvider.ohe(20) && Model.UseStoredPages)
			{
				// row + 1 is at least 4, so RenderPage can tell from nextTableRow > 3 that this
				// table was cut off. If the cut happens after the last row, the next call draws no
				// rows and only the summary row.
				nextTableRow = row + 1;
				return;
			}
		}
		// The summary row uses one fixed row key and is drawn only when the first results table
		// has an entry for it; it is not subject to the page-bottom check.
		rowKey = StringTable.GetString(507592);
		column = (Hashtable)HashtableReader.ppc(results, StringTable.GetString(507861));
		if (KeyChecker.ppa(column, rowKey))
		{
			cellText = "";
			if (KeyChecker.ppa(rowLabels, currentKey))
			{
				cellText = ObjectToString.ovo(HashtableReader.ppc(rowLabels, currentKey));
			}
			size = writer.ebf(columnTitles[0], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
			x += SizeReader.sje(ref size);
			column = (Hashtable)HashtableReader.ppc(results, StringTable.GetString(507852));
			cellText = "";
			if (KeyChecker.ppa(column, rowKey))
			{
				cellText = ObjectToString.ovo(HashtableReader.ppc(column, rowKey));
			}
			size = writer.ebf(columnTitles[1], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
			x += SizeReader.sje(ref size);
			column = (Hashtable)HashtableReader.ppc(results, StringTable.GetString(507767));
			cellText = "";
			if (KeyChecker.ppa(column, rowKey))
			{
				cellText = ObjectToString.ovo(HashtableReader.ppc(column, rowKey));
			}
			size = writer.ebf(columnTitles[2], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
			x += SizeReader.sje(ref size);
			if (Reader.FillRecordMaps(ref lookupRows, StringTable.GetString(507718), StringTable.GetString(507690), StringAppender.ovq(StringTable.GetString(507635), currentKey), false))
			{
				lookupRecord = (Hashtable)ListAccess.qdb(lookupRows, 0);
			}
			else
			{
				cellText = "";
			}
			cellText = "";
			cellText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(507602)));
			size = writer.ebf(columnTitles[3], TitleFont);
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
			x += SizeReader.sje(ref size);
			cellText = "";
			// The label cell shows fixed text instead of the row key, and from here on the cells
			// are filled with highlightBrush.
			cellText = StringTable.GetString(507586);
			size = writer.ebf(columnTitles[4], TitleFont);
			writer.ebc(highlightBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
			writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x, yPosition, nearFormat);
			x += SizeReader.sje(ref size);
			for (int i = 0; i < valueKeys.Length; i++)
			{
				cellText = valueKeys[i];
				column = (Hashtable)HashtableReader.ppc(results, cellText);
				cellText = "";
				if (KeyChecker.ppa(column, rowKey))
				{
					cellText = ObjectToString.ovo(HashtableReader.ppc(column, rowKey));
				}
				number = NumberParser2.ParseFloat(cellText);
				cellText = FloatFormatter.qen(ref number, valueFormats[i]);
				size = writer.ebf(columnTitles[i + 5], TitleFont);
				writer.ebc(highlightBrush, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				writer.ebd(accentPen, x, yPosition, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
				if (i < 7)
				{
					writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size) / ConstantProvider.ohe(3), yPosition, centerFormat);
				}
				else
				{
					writer.ebe(cellText, BodyFont, BrushProvider.qmb(), x + SizeReader.sje(ref size), yPosition, farFormat);
				}
				x += SizeReader.sje(ref size);
			}
			yPosition += SizeHelper.qmh(ref size);
			x = MarginMath.sur(margins);
			x += indentWidth;
		}
		// Reaching the end resets the start index for the next group's table.
		nextTableRow = 3;
	}

	/// <summary>
	/// Adds one export row for a category key: the normalized key, the key after
	/// PathResolver.NormalizeUrlPrefix, and a mode string that depends on whether the normalized
	/// key is a known alias.
	/// </summary>
	private void RegisterCategory(string categoryKey)
	{
		string mode = StringTable.GetString(507015);
		if (CultureTags.IsKnownAlias(CultureTags.NormalizeCulture(categoryKey)))
		{
			mode = StringTable.GetString(507009);
		}
		Model.ExportRows.AddRow(CultureTags.NormalizeCulture(categoryKey), PathResolver.NormalizeUrlPrefix(categoryKey), mode);
	}

	/// <summary>
	/// Builds every results table for one group. It loads the group's items and walks each item's
	/// period rows in Model.ItemLines, filtering them by threshold and status. It adds
	/// per-item-code sums into many Hashtables through AddWithTotals, then turns those sums into
	/// means, ratios and dispersion figures written into results, mostly per item code plus the
	/// aggregate keys AddWithTotals maintains.
	/// </summary>
	private void ComputeGroupStatistics(string groupKey, string categoryCode)
	{
		ArrayList items = ListFactory2.qcv();
		ArrayList records = ListFactory2.qcv();
		ArrayList periods = null;
		ArrayList periodValues = null;
		Hashtable table = null;
		Hashtable otherTable = null;
		// Per-item-code accumulators. Each is filled through AddWithTotals or Accumulate, so most
		// also carry the aggregate total keys.
		Hashtable thirdShareTotals = HashtableFactory.qer();
		Hashtable firstShareTotals = HashtableFactory.qer();
		Hashtable secondShareTotals = HashtableFactory.qer();
		Hashtable shareTotals = HashtableFactory.qer();
		Hashtable grossTotals = HashtableFactory.qer();
		Hashtable grossFirstShares = HashtableFactory.qer();
		Hashtable grossThirdShares = HashtableFactory.qer();
		Hashtable weightedSpreads = HashtableFactory.qer();
		Hashtable spreadBase = HashtableFactory.qer();
		Hashtable spreadExcess = HashtableFactory.qer();
		Hashtable volumeBase = HashtableFactory.qer();
		Hashtable periodRates = HashtableFactory.qer();
		Hashtable extraTotalsA = HashtableFactory.qer();
		Hashtable extraTotalsB = HashtableFactory.qer();
		Hashtable extraTotalsC = HashtableFactory.qer();
		Hashtable specialNets = HashtableFactory.qer();
		Hashtable specialResults = HashtableFactory.qer();
		Hashtable specialLowNets = HashtableFactory.qer();
		Hashtable specialLowResults = HashtableFactory.qer();
		Hashtable specialHighNets = HashtableFactory.qer();
		Hashtable specialHighResults = HashtableFactory.qer();
		Hashtable resultTotals = HashtableFactory.qer();
		Hashtable netSums = HashtableFactory.qer();
		Hashtable recordNets = HashtableFactory.qer();
		Hashtable recordSquares = HashtableFactory.qer();
		Hashtable squareSums = HashtableFactory.qer();
		Hashtable crossSums = HashtableFactory.qer();
		Hashtable weightSums = HashtableFactory.qer();
		Hashtable recordWeights = HashtableFactory.qer();
		Hashtable weightSquares = HashtableFactory.qer();
		Hashtable scaledWeights = HashtableFactory.qer();
		Hashtable amountTotals = HashtableFactory.qer();
		Hashtable netTotals = HashtableFactory.qer();
		Hashtable grossNetTotals = HashtableFactory.qer();
		Hashtable includedCounts = HashtableFactory.qer();
		Hashtable excludedCounts = HashtableFactory.qer();
		Hashtable rateTotals = HashtableFactory.qer();
		Hashtable rateTotals2 = HashtableFactory.qer();
		Hashtable excludedRates = HashtableFactory.qer();
		Hashtable adjustedRates = HashtableFactory.qer();
		Hashtable excludedAdjustedRates = HashtableFactory.qer();
		Hashtable orderRecord = HashtableFactory.qer();
		Hashtable primaryStatusTotals = HashtableFactory.qer();
		Hashtable secondaryStatusTotals = HashtableFactory.qer();
		Hashtable classATotals = HashtableFactory.qer();
		Hashtable classBTotals = HashtableFactory.qer();
		Hashtable classCTotals = HashtableFactory.qer();
		Hashtable classDTotals = HashtableFactory.qer();
		Hashtable netBaseTotals = HashtableFactory.qer();
		Hashtable ageLimitedTotals = HashtableFactory.qer();
		Hashtable markedTotals = HashtableFactory.qer();
		// Per-status-label accumulators for results and nets, overall and split into low and high
		// parts by the column value threshold.
		SortedDictionary<string, Hashtable> resultsByStatus = DictionaryFactory5.qgb();
		SortedDictionary<string, Hashtable> netsByStatus = DictionaryFactory5.qgb();
		SortedDictionary<string, Hashtable> lowResultsByStatus = DictionaryFactory5.qgb();
		SortedDictionary<string, Hashtable> highResultsByStatus = DictionaryFactory5.qgb();
		SortedDictionary<string, Hashtable> lowNetsByStatus = DictionaryFactory5.qgb();
		SortedDictionary<string, Hashtable> highNetsByStatus = DictionaryFactory5.qgb();
		// breakdown is replaced by each ScenarioCalculator.BuildPrimaryBreakdown call.
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		Dictionary<string, int> itemCounts = Dictionaries.qfr();
		string query = "";
		string statusCode = "";
		string unitCode = "";
		string typeCode = "";
		string itemCode = "";
		string limitText = "";
		string categoryName = "";
		string detailText = "";
		string detailStatus = "";
		string ageText = "";
		string subKey = "";
		string factorText = "";
		string statusLabel = "";
		string flagText = "";
		string categoryLabel = "";
		string factorKey = "";
		string direction = "";
		string markCode = "";
		string classCodeA = "";
		string classCodeB = "";
		string detailUnit = "";
		string rateLabel = "";
		// primaryCount and secondaryCount split items by type code and are the n and m used in the
		// means and dispersions; includedCount and extraCount feed the count tables at the end.
		int includedCount = 0;
		int extraCount = 0;
		int orderCount = 0;
		int primaryCount = 0;
		int secondaryCount = 0;
		int periodTotal = 0;
		int statusChanges = 0;
		double sum = 0.0;
		double mean = 0.0;
		double baseRate = 0.0;
		double limit = 0.0;
		double multiplier = 0.0;
		double amount = 0.0;
		double netAmount = 0.0;
		double weight = 0.0;
		double adjustedRate = 0.0;
		double weightSum = 0.0;
		double weightSquare = 0.0;
		double crossSum = 0.0;
		double deviation = 0.0;
		double square = 0.0;
		double valueA = 0.0;
		double valueB = 0.0;
		double valueC = 0.0;
		double shareFirst = 0.0;
		double shareSecond = 0.0;
		double shareThird = 0.0;
		// factor stays 1.0 throughout this method.
		double factor = 1.0;
		double rateFactor = 0.0;
		double amountFactor = 0.0;
		double volume = 0.0;
		double scanValue = 0.0;
		double periodValue = 0.0;
		double resultSum = 0.0;
		float factorWeight = 0f;
		float factorTotal = 0f;
		float overrideRate = 0f;
		// The helper objects share this instance's Model and Reader.
		StatusResolver statusResolver = new StatusResolver();
		CultureTags tags = new CultureTags();
		MeasurementSet measurements = new MeasurementSet();
		measurements.ScanModel = Model;
		ScenarioCalculator scenario = new ScenarioCalculator();
		tags.Context = Model;
		tags.Helper = Reader;
		// results is cleared first, so an early return leaves it empty for this group.
		HashtableClearer.qev(results);
		HashtableClearer.qev(amountTotals);
		// Each per-status dictionary starts with the same three status keys, each with an empty
		// table.
		DictionaryWriter.qgr(resultsByStatus, StringTable.GetString(504721), HashtableFactory.qer());
		DictionaryWriter.qgr(resultsByStatus, StringTable.GetString(504714), HashtableFactory.qer());
		DictionaryWriter.qgr(resultsByStatus, StringTable.GetString(504712), HashtableFactory.qer());
		DictionaryWriter.qgr(netsByStatus, StringTable.GetString(504721), HashtableFactory.qer());
		DictionaryWriter.qgr(netsByStatus, StringTable.GetString(504714), HashtableFactory.qer());
		DictionaryWriter.qgr(netsByStatus, StringTable.GetString(504712), HashtableFactory.qer());
		DictionaryWriter.qgr(lowResultsByStatus, StringTable.GetString(504721), HashtableFactory.qer());
		DictionaryWriter.qgr(lowResultsByStatus, StringTable.GetString(504714), HashtableFactory.qer());
		DictionaryWriter.qgr(lowResultsByStatus, StringTable.GetString(504712), HashtableFactory.qer());
		DictionaryWriter.qgr(highResultsByStatus, StringTable.GetString(504721), HashtableFactory.qer());
		DictionaryWriter.qgr(highResultsByStatus, StringTable.GetString(504714), HashtableFactory.qer());
		DictionaryWriter.qgr(highResultsByStatus, StringTable.GetString(504712), HashtableFactory.qer());
		DictionaryWriter.qgr(lowNetsByStatus, StringTable.GetString(504721), HashtableFactory.qer());
		DictionaryWriter.qgr(lowNetsByStatus, StringTable.GetString(504714), HashtableFactory.qer());
		DictionaryWriter.qgr(lowNetsByStatus, StringTable.GetString(504712), HashtableFactory.qer());
		DictionaryWriter.qgr(highNetsByStatus, StringTable.GetString(504721), HashtableFactory.qer());
		DictionaryWriter.qgr(highNetsByStatus, StringTable.GetString(504714), HashtableFactory.qer());
		DictionaryWriter.qgr(highNetsByStatus, StringTable.GetString(504712), HashtableFactory.qer());
		IEnumerator enumerator;
		IDisposable disposable;
		// factorTotal is the sum of all preset values for the category, parsed as floats. It
		// divides the item count in one of the tables built near the end.
		if (KeyChecker.ppa(Model.GroupPresets, categoryCode))
		{
			table = (Hashtable)HashtableReader.ppc(Model.GroupPresets, categoryCode);
			enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					string entry = (string)EnumeratorCurrent2.pei(enumerator);
					factorTotal += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, entry)));
				}
			}
			finally
			{
				disposable = enumerator as IDisposable;
				if (disposable != null) DisposeHelper.ont(disposable);
			}
		}
		// factorValues and factorKeys are filled from the same preset table in one pass, so their
		// indices correspond. RenderPage clears both before each call, so they are refilled every
		// time.
		if (ListCounter.qdr(factorValues) == 0 && KeyChecker.ppa(Model.GroupPresets, categoryCode))
		{
			table = (Hashtable)HashtableReader.ppc(Model.GroupPresets, categoryCode);
			enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					string entry = (string)EnumeratorCurrent2.pei(enumerator);
					ListAppender.qex(factorValues, ObjectToString.ovo(HashtableReader.ppc(table, entry)));
					ListAppender.qex(factorKeys, entry);
				}
			}
			finally
			{
				disposable = enumerator as IDisposable;
				if (disposable != null) DisposeHelper.ont(disposable);
			}
		}
		// With factorIndex 0, as RenderPage passes it, factorWeight becomes the sum of all preset
		// values and factorIndex becomes 1; presets 2 and 3 give 5. Otherwise the entry at
		// factorIndex - 1 and its key are used. With no preset entries, factorWeight stays 0.
		if (factorIndex == 0)
		{
			for (int i = 0; i < ListCounter.qdr(factorValues); i++)
			{
				factorWeight += NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(factorValues, i)));
			}
			factorIndex = checked(factorIndex + 1);
		}
		else
		{
			factorWeight = NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(factorValues, checked(factorIndex - 1))));
			factorKey = ObjectToString.ovo(ListAccess.qdb(factorKeys, checked(factorIndex - 1)));
			factorIndex = checked(factorIndex + 1);
		}
		// Items of the group are loaded with a query made of a fixed prefix and the group key; if
		// that load fails, the method returns.
		query = StringAppender.ovq(StringTable.GetString(504681), groupKey);
		if (!Reader.LoadItems(ref items, query, ""))
		{
			return;
		}
		sum = 0.0;
		primaryCount = 0;
		secondaryCount = 0;
		periodTotal = 0;
		// groupKey is overwritten with each item's own key field. The type code and age text keep
		// the previous item's values when the record lacks those fields.
		for (int itemIndex = 0; itemIndex < ListCounter.qdr(items); itemIndex++)
		{
			currentRecord = (Hashtable)ListAccess.qdb(items, itemIndex);
			groupKey = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(505648)));
			if (KeyChecker.ppa(currentRecord, StringTable.GetString(505634)))
			{
				typeCode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(505634))));
			}
			if (KeyChecker.ppa(currentRecord, StringTable.GetString(511624)))
			{
				ageText = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(511624)));
			}
			// Every item counts as primary or secondary by its type code, before any row
			// filtering. These counts are the divisors of all means and dispersions below.
			if (StringEquality.pmg(typeCode, StringTable.GetString(511602)))
			{
				primaryCount = checked(primaryCount + 1);
			}
			else
			{
				secondaryCount = checked(secondaryCount + 1);
			}
			categoryName = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(511583)));
			detailStatus = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(508903)));
			detailText = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(462430)));
			query = StringJoiner.ConcatThree(StringTable.GetString(462412), groupKey, StringTable.GetString(459258));
			// The first history record supplies the unit code, base rate and optional override
			// rate. These are method locals not reset per item, so an item without history uses
			// the previous item's values.
			if (Reader.LoadHistory(ref records, query) && ListCounter.qdr(records) > 0)
			{
				historyRecord = (Hashtable)ListAccess.qdb(records, 0);
				if (KeyChecker.ppa(historyRecord, StringTable.GetString(511583)))
				{
					unitCode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(511583))));
				}
				if (KeyChecker.ppa(historyRecord, StringTable.GetString(459256)))
				{
					baseRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(459256))));
				}
				if (KeyChecker.ppa(currentRecord, StringTable.GetString(459162)))
				{
					detailUnit = ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(459162)));
				}
				overrideRate = 0f;
				if (KeyChecker.ppa(historyRecord, StringTable.GetString(459151)) && Model.UseFixedRates)
				{
					// The override rate applies only when Model.UseFixedRates is set. Once it is positive,
					// it replaces the base-rate formulas below.
					overrideRate = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(459151)))) * ConstantProvider.ohe(108);
				}
				// rateLabel is the base-rate text followed by the unit code, or the raw override
				// text when an override applies. The value from the last item processed is the one
				// written to results.
				rateLabel = StringAppender.ovq(ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(459256))), unitCode);
				if (overrideRate > 0f)
				{
					rateLabel = ObjectToString.ovo(HashtableReader.ppc(historyRecord, StringTable.GetString(459151)));
				}
			}
			netAmount = 0.0;
			// Period rows are processed only for primary-typed items that have an entry in
			// Model.ItemLines.
			if (KeyChecker.ppa(Model.ItemLines, groupKey) && StringEquality.pmg(typeCode, StringTable.GetString(511602)))
			{
				periods = (ArrayList)HashtableReader.ppc(Model.ItemLines, groupKey);
				// Each period row is an ArrayList: 0 sub key, 1 factor text, 2 item code, 3 limit
				// text, 4 status code, 5 and 6 values added into the volume, 7 up to the
				// second-to-last the period values, and the last entry an amount. Rows with four
				// or fewer entries skip the calculations but still reach the net accumulation
				// below, with netAmount 0.
				for (int periodIndex = 0; periodIndex < ListCounter.qdr(periods); periodIndex++)
				{
					netAmount = 0.0;
					periodValues = (ArrayList)ListAccess.qdb(periods, periodIndex);
					if (ListCounter.qdr(periodValues) > 4)
					{
						amount = 0.0;
						subKey = ObjectToString.ovo(ListAccess.qdb(periodValues, 0));
						factorText = ObjectToString.ovo(ListAccess.qdb(periodValues, 1));
						itemCode = ObjectToString.ovo(ListAccess.qdb(periodValues, 2));
						statusCode = ObjectToString.ovo(ListAccess.qdb(periodValues, 4));
						limitText = ObjectToString.ovo(ListAccess.qdb(periodValues, 3));
						// Rows whose limit is below the threshold for the normalized item code are
						// skipped. The alternate table applies when the category's setting and the
						// report mode both match fixed values, with no fallback to
						// Model.Thresholds. For limit 40 and threshold 50 the row is skipped; at
						// 50 it is kept.
						if (StringEquality.pmg(ConfigReader.qhb(Model.Settings, categoryName), StringTable.GetString(459143)) && StringEquality.pmg(Model.ReportMode, StringTable.GetString(459123)))
						{
							if (KeyChecker.ppa(Model.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
							{
								string limitValue = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(459100)));
								if (NumberParser2.ParseFloat(limitText) < NumberParser2.ParseFloat(limitValue))
								{
									continue;
								}
							}
						}
						else if (KeyChecker.ppa(Model.Thresholds, CultureTags.NormalizeCulture(itemCode)))
						{
							string limitValue = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(459100)));
							if (NumberParser2.ParseFloat(limitText) < NumberParser2.ParseFloat(limitValue))
							{
								continue;
							}
						}
						// statusKey is the group key, a separator and the sub key, the same
						// composite that Model.PrimaryKeys and Model.SecondaryKeys are checked
						// against.
						string statusKey = StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey);
						// Keys listed in Model.MappedKeys fold the status into one of two codes, and each
						// fold is counted in statusChanges.
						if (KeyChecker.ppa(Model.MappedKeys, statusKey))
						{
							if (StringEquality.pmg(statusCode, StringTable.GetString(504712)) || StringEquality.pmg(statusCode, StringTable.GetString(459039)) || StringEquality.pmg(statusCode, StringTable.GetString(460778)) || StringEquality.pmg(statusCode, StringTable.GetString(460264)))
							{
								statusCode = StringTable.GetString(460264);
							}
							else
							{
								statusCode = StringTable.GetString(460262);
							}
							statusChanges = checked(statusChanges + 1);
						}
						// countIncluded needs the category in Model.dpr. A row with the first
						// folded status also needs its key in Model.PrimaryKeys, and a row with
						// the second folded status needs its key in Model.SecondaryKeys; rows with
						// other statuses pass those two tests.
						bool countIncluded = KeyChecker.ppa(Model.dpr, categoryCode) && (StringComparer2.pho(statusCode, StringTable.GetString(460264)) || ListContains.qdl(Model.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey))) && (StringComparer2.pho(statusCode, StringTable.GetString(460262)) || (StringEquality.pmg(statusCode, StringTable.GetString(460262)) && ListContains.qdl(Model.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey))));
						if (countIncluded)
						{
							includedCount = checked(includedCount + 1);
							AddWithTotals(ref includedCounts, itemCode, 1.0);
							// For the unit code compared here, each row is counted twice.
							if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
							{
								includedCount = checked(includedCount + 1);
								AddWithTotals(ref includedCounts, itemCode, 1.0);
							}
						}
						else
						{
							AddWithTotals(ref excludedCounts, itemCode, 1.0);
							if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
							{
								AddWithTotals(ref excludedCounts, itemCode, 1.0);
							}
						}
						// Every item code met is added to categoryKeys.
						if (!SelfInstanceHolder403.rrv(categoryKeys, itemCode))
						{
							SelfInstanceHolder073.qsh(categoryKeys, itemCode, StringTable.GetString(504721));
						}
						// direction takes its second value for three of the status codes.
						direction = StringTable.GetString(460118);
						if (StringEquality.pmg(statusCode, StringTable.GetString(504712)) || StringEquality.pmg(statusCode, StringTable.GetString(459039)) || StringEquality.pmg(statusCode, StringTable.GetString(460778)))
						{
							direction = StringTable.GetString(460085);
						}
						flagText = "";
						statusLabel = "";
						categoryLabel = "";
						query = FormatJoiner.phc(StringTable.GetString(504681), groupKey, StringTable.GetString(460083), subKey);
						// The first order record for the group and sub key supplies the class
						// codes, mark code, flag text and the category and status labels. If no
						// order loads, the labels stay empty, while orderRecord and the class and
						// mark codes keep the previous row's values.
						if (Reader.LoadOrders(ref records, query, "", false))
						{
							orderRecord = (Hashtable)ListAccess.qdb(records, 0);
							classCodeA = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(460060))));
							classCodeB = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(459989))));
							markCode = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(459983))));
							// flagText collects one fixed marker for each of four order fields
							// that is non-empty after trimming.
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(459964)))), ""))
							{
								flagText = StringAppender.ovq(flagText, StringTable.GetString(459942));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(459983)))), ""))
							{
								flagText = StringAppender.ovq(flagText, StringTable.GetString(459839));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(459989)))), ""))
							{
								flagText = StringAppender.ovq(flagText, StringTable.GetString(469937));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(460060)))), ""))
							{
								flagText = StringAppender.ovq(flagText, StringTable.GetString(469897));
							}
							categoryLabel = CultureTags.GetCategoryLabel(itemCode, statusCode, ageText, Model.Culture);
							statusLabel = statusResolver.ResolveStatus(orderRecord, ageText, Model, categoryLabel);
						}
						multiplier = 1.0;
						limit = NumberParser2.ParseDouble(limitText);
						// scanLimit starts at a default and is replaced by a positive value from
						// the same threshold table chosen for the limit filter.
						double scanLimit = ConstantProvider.ohf(116);
						if (StringEquality.pmg(ConfigReader.qhb(Model.Settings, categoryName), StringTable.GetString(459143)) && StringEquality.pmg(Model.ReportMode, StringTable.GetString(459123)))
						{
							if (KeyChecker.ppa(Model.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
							{
								string scanText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(469894)));
								if (NumberParser2.ParseFloat(scanText) > 0.0)
								{
									scanLimit = NumberParser2.ParseFloat(scanText);
								}
							}
						}
						else if (KeyChecker.ppa(Model.Thresholds, CultureTags.NormalizeCulture(itemCode)))
						{
							string scanText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(469894)));
							if (NumberParser2.ParseFloat(scanText) > 0.0)
							{
								scanLimit = NumberParser2.ParseFloat(scanText);
							}
						}
						// TryMeasure writes scanValue by reference; that value feeds the spread
						// excess sum below.
						measurements.TryMeasure(itemCode, Model.Culture, limit, NumberParser2.ParseDouble(factorText), scanLimit, ref scanValue, categoryName);
						factor = 1.0;
						// rateFactor scales values by baseRate times ConstantProvider.ohf(127)
						// over limit squared; baseRate 2 and limit 4 give 2 · ohf(127) / 16. A
						// positive override rate replaces both factors with
						// ConstantProvider.ohe(108) divided by that rate.
						rateFactor = baseRate * ConstantProvider.ohf(127) / (limit * limit) * multiplier * factor;
						amountFactor = baseRate * ConstantProvider.ohf(127) / (limit * limit) * multiplier;
						if (overrideRate > 0f)
						{
							rateFactor = ConstantProvider.ohe(108) / overrideRate;
							amountFactor = rateFactor;
						}
						valueB = 0.0;
						valueA = 0.0;
						multiplier = 1.0;
						// selected is the countIncluded rule without the Model.dpr condition. Only
						// selected rows feed the share, net, rate and class tables.
						bool selected = (StringComparer2.pho(statusCode, StringTable.GetString(460264)) || ListContains.qdl(Model.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey))) && (StringComparer2.pho(statusCode, StringTable.GetString(460262)) || (StringEquality.pmg(statusCode, StringTable.GetString(460262)) && ListContains.qdl(Model.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey))));
						if (selected)
						{
							// Three share values for the row; each is applied as the share divided
							// by ConstantProvider.ohf(6), times a value.
							table = tags.GetShareTable(groupKey, subKey, itemCode, limitText, statusCode, ageText);
							shareFirst = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(469811))));
							shareSecond = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(470347))));
							shareThird = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(467034))));
							valueB = 0.0;
							valueA = 0.0;
							valueC = 0.0;
							resultSum = 0.0;
							// lowResult and highResult collect the row's charges, split by the
							// column value threshold.
							double lowResult = 0.0;
							double highResult = 0.0;
							int number;
							// Period values sit from index 7 to the second-to-last entry, and the
							// key suffix is the zero-based period number. A row of 10 entries has
							// periods at 7 and 8, suffixed 0 and 1.
							for (int column = 7; column < checked(ListCounter.qdr(periodValues) - 1); column++)
							{
								string[] keyParts = new string[5];
								keyParts[0] = groupKey;
								keyParts[1] = StringTable.GetString(462420);
								keyParts[2] = subKey;
								keyParts[3] = StringTable.GetString(462420);
								number = checked(column - 7);
								keyParts[4] = IntToString.pvz(ref number);
								string periodKey = StringJoiner2.pke(keyParts);
								periodValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, column)));
								// Layout types 1 and 2 pass each period value through
								// ScenarioCalculator.BuildPrimaryBreakdown and use the entry it
								// returns under one fixed key, after scaling by
								// ConstantProvider.ohf(8) for the special unit code.
								if (Model.LayoutType == 1 || Model.LayoutType == 2)
								{
									bool firstFactor = false;
									if (factorIndex == 1)
									{
										firstFactor = true;
									}
									if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
									{
										periodValue *= ConstantProvider.ohf(8);
									}
									// breakdown is cleared through CacheClearer.qgf before being
									// replaced by the new result.
									CacheClearer.qgf(breakdown);
									breakdown = scenario.BuildPrimaryBreakdown(Model, firstFactor, periodValue, baseRate, factor, itemCode, categoryCode, statusLabel, factorKey, categoryName, flagText, categoryLabel, direction, limitText, statusCode, overrideRate);
									periodValue = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(473861));
								}
								// The three shares are taken off the period value and the rest is
								// scaled by rateFactor. For value 100 with shares coming to 10, 5
								// and 5, the net is 80 times rateFactor.
								double periodFirst = periodValue * (shareFirst / ConstantProvider.ohf(6));
								double periodSecond = periodValue * (shareSecond / ConstantProvider.ohf(6));
								double periodThird = periodValue * (shareThird / ConstantProvider.ohf(6));
								double periodNet = periodValue - periodSecond - periodFirst - periodThird;
								periodNet = rateFactor * periodNet;
								// Net values are divided by the category's divisor from Model.SectionCounts
								// and scaled by the current factor weight. The cast assumes the
								// entry is an int.
								int divisor = (int)HashtableReader.ppc(Model.SectionCounts, categoryCode);
								periodNet = periodNet / (float)divisor * factorWeight;
								table = DictionaryGetter2.qgt(netsByStatus, statusLabel);
								AddWithTotals(ref table, itemCode, periodNet);
								// Only periods with an entry in Model.ColumnValues produce a
								// charge; the others add their net to netsByStatus only.
								if (KeyChecker.ppa(Model.ColumnValues, periodKey))
								{
									string partA = "";
									string partB = "";
									string detailUnitText = "";
									string detailCode = "";
									string flagCode = "";
									string detailType = "";
									// A column source is split on one separator character. With
									// two or more parts, the first becomes partB and the second
									// partA; otherwise partA keeps the whole text and partB stays
									// empty.
									if (KeyChecker.ppa(Model.ColumnSources, periodKey))
									{
										partA = ObjectToString.ovo(HashtableReader.ppc(Model.ColumnSources, periodKey));
										char[] separators = new char[1];
										separators[0] = (char)ConstantProvider.ohc(115);
										string[] parts = StringSplitter.qgj(partA, separators);
										if (parts.Length > 1)
										{
											partB = parts[0];
											partA = parts[1];
										}
									}
									if (KeyChecker.ppa(orderRecord, StringTable.GetString(459162)))
									{
										detailUnitText = ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(459162)));
									}
									if (KeyChecker.ppa(orderRecord, StringTable.GetString(474745)))
									{
										detailCode = ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(474745)));
									}
									if (KeyChecker.ppa(orderRecord, StringTable.GetString(459964)))
									{
										flagCode = ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(459964)));
									}
									if (KeyChecker.ppa(orderRecord, StringTable.GetString(505634)))
									{
										detailType = ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(505634)));
									}
									valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Model.ColumnValues, periodKey)));
									// The period number passed is 1-based (column - 6), and the
									// period count is the row length minus 8, which is the number
									// of period columns.
									valueB = tags.CalculateCharge(periodNet, valueC, shareFirst, itemCode, shareThird, shareSecond, partA, partB, factorText, detailUnitText, detailCode, flagCode, detailType, statusCode, checked(column - 6), checked(ListCounter.qdr(periodValues) - 8));
									resultSum += valueB;
									if (Model.CollectExportRows && !Model.UseStoredPages)
									{
										CheckPeriodDifference(categoryCode, categoryName, detailText, detailStatus, subKey, partA, partB, valueC, NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Model.dpe, periodKey))), periodValue, periodThird, periodFirst, periodSecond, checked(column - 6), checked(ListCounter.qdr(periodValues) - 8), tags.RowLimit);
									}
									// A charged period goes to the low tables when its column
									// value is below ConstantProvider.ohf(112) and to the high
									// tables when it is at or above it.
									if (valueC < ConstantProvider.ohf(112))
									{
										table = DictionaryGetter2.qgt(lowNetsByStatus, statusLabel);
										AddWithTotals(ref table, itemCode, periodNet);
										lowResult += valueB;
									}
									if (valueC >= ConstantProvider.ohf(112))
									{
										table = DictionaryGetter2.qgt(highNetsByStatus, statusLabel);
										AddWithTotals(ref table, itemCode, periodNet);
										highResult += valueB;
									}
									valueC = 0.0;
								}
							}
							// The row's summed charge, and its low and high parts, are added under
							// the status label resolved from the order.
							table = DictionaryGetter2.qgt(resultsByStatus, statusLabel);
							AddWithTotals(ref table, itemCode, resultSum);
							AddWithTotals(ref resultTotals, itemCode, resultSum);
							table = DictionaryGetter2.qgt(lowResultsByStatus, statusLabel);
							AddWithTotals(ref table, itemCode, lowResult);
							table = DictionaryGetter2.qgt(highResultsByStatus, statusLabel);
							AddWithTotals(ref table, itemCode, highResult);
							// Rows of one specific normalized item code are recomputed per mark.
							// specialKey joins the item code and the order's mark, so each mark
							// gets its own net and result sums.
							if (StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(474670)))
							{
								string markText = "";
								string specialKey = itemCode;
								if (KeyChecker.ppa(orderRecord, StringTable.GetString(459983)))
								{
									markText = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(459983))));
								}
								specialKey = StringJoiner.ConcatThree(specialKey, StringTable.GetString(462420), markText);
								resultSum = 0.0;
								for (int column = 7; column < checked(ListCounter.qdr(periodValues) - 1); column++)
								{
									string[] keyParts = new string[5];
									keyParts[0] = groupKey;
									keyParts[1] = StringTable.GetString(462420);
									keyParts[2] = subKey;
									keyParts[3] = StringTable.GetString(462420);
									number = checked(column - 7);
									keyParts[4] = IntToString.pvz(ref number);
									string periodKey = StringJoiner2.pke(keyParts);
									periodValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, column)));
									if (Model.LayoutType == 1 || Model.LayoutType == 2)
									{
										bool firstFactor = false;
										if (factorIndex == 1)
										{
											firstFactor = true;
										}
										if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
										{
											periodValue *= ConstantProvider.ohf(8);
										}
										CacheClearer.qgf(breakdown);
										breakdown = scenario.BuildPrimaryBreakdown(Model, firstFactor, periodValue, baseRate, factor, itemCode, categoryCode, statusLabel, factorKey, categoryName, flagText, categoryLabel, direction, limitText, statusCode, overrideRate);
										periodValue = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(473861));
									}
									valueA = periodValue * (shareFirst / ConstantProvider.ohf(6));
									valueB = periodValue * (shareSecond / ConstantProvider.ohf(6));
									valueC = periodValue * (shareThird / ConstantProvider.ohf(6));
									// Same net as in the main loop, kept under specialKey.
									double specialNet = periodValue - valueB - valueA - valueC;
									specialNet = rateFactor * specialNet;
									int divisor = (int)HashtableReader.ppc(Model.SectionCounts, categoryCode);
									specialNet = specialNet / (float)divisor * factorWeight;
									AddWithTotals(ref specialNets, specialKey, specialNet);
									if (KeyChecker.ppa(Model.ColumnValues, periodKey))
									{
										valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Model.ColumnValues, periodKey)));
										// The charge here is computed without the second and third
										// shares or any detail fields.
										resultSum = tags.CalculateCharge(specialNet, valueC, shareFirst, itemCode, 0.0, 0.0, "", "", "", "", "", "", "", "", 0, 0);
										// The result is turned into a ratio per unit of net,
										// reduced by the mark-dependent offset, and scaled back.
										// This step is skipped when specialNet is 0.
										if (specialNet != 0.0)
										{
											resultSum /= specialNet;
											resultSum -= tags.GetChargeDeduction(statusCode, markText);
											resultSum *= specialNet;
										}
										AddWithTotals(ref specialResults, specialKey, resultSum);
										if (valueC < ConstantProvider.ohf(112))
										{
											AddWithTotals(ref specialLowNets, specialKey, specialNet);
											AddWithTotals(ref specialLowResults, specialKey, resultSum);
										}
										if (valueC >= ConstantProvider.ohf(112))
										{
											AddWithTotals(ref specialHighNets, specialKey, specialNet);
											AddWithTotals(ref specialHighResults, specialKey, resultSum);
										}
									}
								}
							}
							valueB = 0.0;
							valueA = 0.0;
							valueC = 0.0;
							amount = 0.0;
							multiplier = 1.0;
							adjustedRate = 0.0;
							double rate = 0.0;
							// The row's amount is its last entry. For layouts 1 and 2, the
							// breakdown supplies the amount, adjusted rate, rate and multiplier;
							// otherwise they come from baseRate and the limit, with the override
							// formulas taking over when an override rate is set.
							if (Model.LayoutType == 1 || Model.LayoutType == 2)
							{
								bool firstFactor = false;
								if (factorIndex == 1)
								{
									firstFactor = true;
								}
								amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, checked(ListCounter.qdr(periodValues) - 1))));
								CacheClearer.qgf(breakdown);
								breakdown = scenario.BuildPrimaryBreakdown(Model, firstFactor, amount, baseRate, factor, itemCode, categoryCode, statusLabel, factorKey, categoryName, flagText, categoryLabel, direction, limitText, statusCode, overrideRate);
								amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(473861));
								adjustedRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(474552)) * factor;
								rate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(474547)) * factor;
								multiplier = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(474529));
								if (overrideRate > 0f)
								{
									rate = ConstantProvider.ohe(108) / overrideRate * multiplier;
								}
							}
							else
							{
								amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, checked(ListCounter.qdr(periodValues) - 1))));
								adjustedRate = baseRate * factor;
								rate = baseRate * ConstantProvider.ohf(127) / (limit * limit) * multiplier * factor;
								if (overrideRate > 0f)
								{
									rate = ConstantProvider.ohe(108) / overrideRate;
									adjustedRate = ConstantProvider.ohf(77) * NumberParser2.Square(limit / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108)) * multiplier;
								}
							}
							// lastPeriod is the same last entry, scaled by ConstantProvider.ohf(8)
							// for the special unit code.
							double lastPeriod = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, checked(ListCounter.qdr(periodValues) - 1))));
							if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
							{
								lastPeriod *= ConstantProvider.ohf(8);
							}
							valueA = lastPeriod * (shareFirst / ConstantProvider.ohf(6));
							valueB = lastPeriod * (shareSecond / ConstantProvider.ohf(6));
							valueC = lastPeriod * (shareThird / ConstantProvider.ohf(6));
							// netPeriod removes only the first share, while grossNet removes all
							// three shares from lastPeriod times rateFactor.
							double netPeriod = lastPeriod - valueA;
							double grossNet = lastPeriod * rateFactor - lastPeriod * rateFactor * (shareFirst / ConstantProvider.ohf(6)) - lastPeriod * rateFactor * (shareSecond / ConstantProvider.ohf(6)) - lastPeriod * rateFactor * (shareThird / ConstantProvider.ohf(6));
							AddWithTotals(ref grossNetTotals, itemCode, grossNet);
							// spreadBase sums rate × netPeriod, and spreadExcess sums the same
							// weight times scanValue minus ConstantProvider.ohf(195), so their
							// later ratio is a rate-weighted mean of that difference. Weights 1
							// and 3 with differences 2 and 4 give (2 + 12) / 4 = 3.5.
							double work = rate * netPeriod;
							AddWithTotals(ref spreadBase, itemCode, work);
							work = rate * netPeriod * (scanValue - ConstantProvider.ohf(195));
							AddWithTotals(ref spreadExcess, itemCode, work);
							// volume adds entries 5 and 6 only when the row is long enough, since
							// the length check above only guarantees index 4.
							volume = lastPeriod;
							if (ListCounter.qdr(periodValues) > 5)
							{
								volume += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, 5)));
							}
							if (ListCounter.qdr(periodValues) > 6)
							{
								volume += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, 6)));
							}
							// volumeBase sums rate × volume, and weightedSpreads also multiplies
							// by the factor text, so their later ratio is the rate- and
							// volume-weighted mean of the factor.
							work = rate * volume;
							AddWithTotals(ref volumeBase, itemCode, work);
							work = rate * NumberParser2.ParseDouble(factorText) * volume;
							AddWithTotals(ref weightedSpreads, itemCode, work);
							// netAmount is the amount times amountFactor with all three shares
							// removed; the per-item dispersion sums below use it.
							work = amount * amountFactor;
							if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
							{
								work *= ConstantProvider.ohf(8);
							}
							valueA = work * (shareFirst / ConstantProvider.ohf(6));
							valueB = work * (shareSecond / ConstantProvider.ohf(6));
							valueC = work * (shareThird / ConstantProvider.ohf(6));
							work = work - valueC - valueB - valueA;
							netAmount = work;
							// A row of n entries has n - 8 period columns. periodRates sums
							// periods × rate, so dividing it by the summed rates later gives a
							// rate-weighted mean period count.
							int itemPeriods = checked(ListCounter.qdr(periodValues) - 8);
							periodTotal = checked(periodTotal + itemPeriods);
							valueB = itemPeriods * rate;
							AddWithTotals(ref periodRates, itemCode, valueB);
							// The gross first and third share sums use amount times rateFactor.
							work = amount * rateFactor;
							if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
							{
								work *= ConstantProvider.ohf(8);
							}
							valueA = work * (shareFirst / ConstantProvider.ohf(6));
							valueC = work * (shareThird / ConstantProvider.ohf(6));
							AddWithTotals(ref grossFirstShares, itemCode, valueA);
							AddWithTotals(ref grossThirdShares, itemCode, valueC);
							work = amount;
							if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
							{
								work *= ConstantProvider.ohf(8);
							}
							work *= rateFactor;
							AddWithTotals(ref grossTotals, itemCode, work);
							// amount is scaled by rateFactor and split into its three shares. The
							// remainder is added to both netTotals and netBaseTotals, which
							// therefore hold the same sums.
							amount *= rateFactor;
							if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
							{
								amount *= ConstantProvider.ohf(8);
							}
							AddWithTotals(ref amountTotals, itemCode, amount);
							valueA = amount * (shareFirst / ConstantProvider.ohf(6));
							AddWithTotals(ref firstShareTotals, itemCode, valueA);
							valueB = amount * (shareSecond / ConstantProvider.ohf(6));
							AddWithTotals(ref secondShareTotals, itemCode, valueB);
							valueC = amount * (shareThird / ConstantProvider.ohf(6));
							AddWithTotals(ref thirdShareTotals, itemCode, valueC);
							AddWithTotals(ref shareTotals, itemCode, valueA + valueB + valueC);
							amount = amount - valueC - valueB - valueA;
							AddWithTotals(ref netTotals, itemCode, amount);
							AddWithTotals(ref netBaseTotals, itemCode, amount);
							// For age-limited totals, two statuses count in both branches. The
							// three base statuses count by age: below 9 for two particular item
							// codes under two cultures, below 5 for other alias codes, and below
							// 13 for non-alias codes. An alias code aged 7 with a base status
							// counts only if it is one of those two codes under those cultures.
							if (CultureTags.IsKnownAlias(itemCode))
							{
								if (StringEquality.pmg(statusCode, StringTable.GetString(474526)) || StringEquality.pmg(statusCode, StringTable.GetString(460778)))
								{
									AddWithTotals(ref ageLimitedTotals, itemCode, amount);
								}
								else if (StringEquality.pmg(statusCode, StringTable.GetString(504721)) || StringEquality.pmg(statusCode, StringTable.GetString(504714)) || StringEquality.pmg(statusCode, StringTable.GetString(504712)))
								{
									if ((StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(474504)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(474397))) && (StringEquality.pmg(Model.Culture, StringTable.GetString(474377)) || StringEquality.pmg(Model.Culture, StringTable.GetString(460118))) && NumberParser2.ParseInt(ageText) < 9)
									{
										AddWithTotals(ref ageLimitedTotals, itemCode, amount);
									}
									else if (NumberParser2.ParseInt(ageText) < 5)
									{
										AddWithTotals(ref ageLimitedTotals, itemCode, amount);
									}
								}
							}
							else if (StringEquality.pmg(statusCode, StringTable.GetString(474526)) || StringEquality.pmg(statusCode, StringTable.GetString(460778)))
							{
								AddWithTotals(ref ageLimitedTotals, itemCode, amount);
							}
							else if ((StringEquality.pmg(statusCode, StringTable.GetString(504721)) || StringEquality.pmg(statusCode, StringTable.GetString(504714)) || StringEquality.pmg(statusCode, StringTable.GetString(504712))) && NumberParser2.ParseInt(ageText) < 13)
							{
								AddWithTotals(ref ageLimitedTotals, itemCode, amount);
							}
							// The class tables add the net amount by class code A, by class code B
							// and, for one code that is also in the B set, by class C, so class C
							// is a subset of class B.
							if (StringEquality.pmg(InputValidator.opf(classCodeA), StringTable.GetString(474230)) || StringEquality.pmg(InputValidator.opf(classCodeA), StringTable.GetString(474209)))
							{
								AddWithTotals(ref classATotals, itemCode, amount);
							}
							if (StringEquality.pmg(InputValidator.opf(classCodeB), StringTable.GetString(474156)) || StringEquality.pmg(InputValidator.opf(classCodeB), StringTable.GetString(460175)) || StringEquality.pmg(InputValidator.opf(classCodeB), StringTable.GetString(474133)))
							{
								AddWithTotals(ref classBTotals, itemCode, amount);
							}
							if (StringEquality.pmg(InputValidator.opf(classCodeB), StringTable.GetString(474133)))
							{
								AddWithTotals(ref classCTotals, itemCode, amount);
							}
							// markedTotals takes every row whose order mark is non-empty;
							// classDTotals takes fixed pairs of mark and item code.
							if (StringComparer2.pho(StringTrimmer.pmy(markCode), ""))
							{
								AddWithTotals(ref markedTotals, itemCode, amount);
							}
							if (StringEquality.pmg(InputValidator.opf(markCode), StringTable.GetString(504712)) && (StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(474670)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(471994)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(471872)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(460175))))
							{
								AddWithTotals(ref classDTotals, itemCode, amount);
							}
							else if (StringEquality.pmg(InputValidator.opf(markCode), StringTable.GetString(459039)) && (StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(471827)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(471820))))
							{
								AddWithTotals(ref classDTotals, itemCode, amount);
							}
							else if (StringEquality.pmg(InputValidator.opf(markCode), StringTable.GetString(474526)) && StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(471820)))
							{
								AddWithTotals(ref classDTotals, itemCode, amount);
							}
							// The first set of statuses goes to primaryStatusTotals and the second
							// set to secondaryStatusTotals. With the matching report mode and
							// Model.UseAlternate set, the two folded status codes are added as
							// well, one to each table.
							if (StringEquality.pmg(statusCode, StringTable.GetString(504721)) || StringEquality.pmg(statusCode, StringTable.GetString(504714)) || StringEquality.pmg(statusCode, StringTable.GetString(471637)) || StringEquality.pmg(statusCode, StringTable.GetString(474526)) || (StringEquality.pmg(Model.ReportMode, StringTable.GetString(459123)) && StringEquality.pmg(statusCode, StringTable.GetString(460262)) && Model.UseAlternate))
							{
								AddWithTotals(ref primaryStatusTotals, itemCode, amount);
							}
							else if (StringEquality.pmg(statusCode, StringTable.GetString(504712)) || StringEquality.pmg(statusCode, StringTable.GetString(459039)) || StringEquality.pmg(statusCode, StringTable.GetString(460778)) || (StringEquality.pmg(statusCode, StringTable.GetString(460264)) && StringEquality.pmg(Model.ReportMode, StringTable.GetString(459123)) && Model.UseAlternate))
							{
								AddWithTotals(ref secondaryStatusTotals, itemCode, amount);
							}
							// rateTotals and rateTotals2 receive the same rates; the rate-weighted
							// mean period count divides by rateTotals2.
							AddWithTotals(ref rateTotals, itemCode, rate);
							AddWithTotals(ref rateTotals2, itemCode, rate);
							AddWithTotals(ref adjustedRates, itemCode, adjustedRate);
							// itemCounts counts rows per item code for the current item only, and
							// is cleared once that item's cross sums are built.
							AddCountWithTotals(ref itemCounts, itemCode, 1);
							// The row weight is baseRate, or ConstantProvider.ohf(77) × (limit /
							// ohf(204))² / (overrideRate / ohe(108)) when an override is set.
							weight = baseRate;
							if (overrideRate > 0f)
							{
								weight = ConstantProvider.ohf(77) * NumberParser2.Square(limit / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108));
							}
							AddWithTotals(ref weightSums, itemCode, weight);
							AddWithTotals(ref recordWeights, itemCode, weight);
							weight *= factorWeight;
							AddWithTotals(ref scaledWeights, itemCode, weight);
						}
						else
						{
							// Rows that fail the selection only feed the excluded rate tables.
							amount = 0.0;
							multiplier = 1.0;
							adjustedRate = 0.0;
							double excludedRate = 0.0;
							// Only the layout type equal to ConstantProvider.ohc(142) takes its
							// rates from the breakdown here.
							if (Model.LayoutType == ConstantProvider.ohc(142))
							{
								bool firstFactor = false;
								if (factorIndex == 1)
								{
									firstFactor = true;
								}
								amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, checked(ListCounter.qdr(periodValues) - 1))));
								if (StringEquality.pmg(unitCode, StringTable.GetString(460175)))
								{
									amount *= ConstantProvider.ohf(8);
								}
								CacheClearer.qgf(breakdown);
								breakdown = scenario.BuildPrimaryBreakdown(Model, firstFactor, amount, baseRate, factor, itemCode, categoryCode, statusLabel, factorKey, categoryName, flagText, categoryLabel, direction, limitText, statusCode, overrideRate);
								adjustedRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(474552));
								excludedRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(474547));
								if (overrideRate > 0f)
								{
									excludedRate = ConstantProvider.ohe(108) / overrideRate * multiplier;
								}
							}
							else
							{
								adjustedRate = baseRate * factor * multiplier;
								excludedRate = baseRate * ConstantProvider.ohf(127) / (limit * limit);
								if (overrideRate > 0f)
								{
									excludedRate = ConstantProvider.ohe(108) / overrideRate;
									adjustedRate = ConstantProvider.ohf(77) * NumberParser2.Square(limit / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108));
								}
							}
							AddWithTotals(ref excludedRates, itemCode, excludedRate);
							AddWithTotals(ref excludedAdjustedRates, itemCode, adjustedRate);
						}
					}
					// The same selection test as above, written as two skips. Rows that pass add
					// their netAmount to the group sums and to the per-item sums used for
					// dispersion.
					if (!StringComparer2.pho(statusCode, StringTable.GetString(460264)) && !ListContains.qdl(Model.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey)))
					{
						continue;
					}
					if (!StringComparer2.pho(statusCode, StringTable.GetString(460262)) && (!StringEquality.pmg(statusCode, StringTable.GetString(460262)) || !ListContains.qdl(Model.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey))))
					{
						continue;
					}
					AddWithTotals(ref netSums, itemCode, netAmount);
					AddWithTotals(ref recordNets, itemCode, netAmount);
					Accumulate(ref recordSquares, itemCode, netAmount);
				}
				// Per-item statistics: each item code's net for this item is squared into
				// squareSums. For nets 3 and 5 in two items, squareSums holds 9 + 25 = 34.
				enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(recordNets));
				try
				{
					while (EnumeratorMover.opj(enumerator))
					{
						string entry = (string)EnumeratorCurrent2.pei(enumerator);
						square = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordNets, entry)));
						square = NumberParser2.Square(square);
						Accumulate(ref squareSums, entry, square);
					}
				}
				finally
				{
					disposable = enumerator as IDisposable;
					if (disposable != null) DisposeHelper.ont(disposable);
				}
				enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(recordNets));
				try
				{
					while (EnumeratorMover.opj(enumerator))
					{
						string entry = (string)EnumeratorCurrent2.pei(enumerator);
						// The weight is the item's baseRate, or the override formula with the
						// limit of the last row processed, times the rows counted for that code;
						// multiplied by the item's net, it goes into crossSums.
						int entryCount = DictionaryReader.qiv(itemCounts, entry);
						weight = baseRate * entryCount;
						if (overrideRate > 0f)
						{
							weight = ConstantProvider.ohf(77) * NumberParser2.Square(limit / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108)) * entryCount;
						}
						crossSum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordNets, entry))) * weight;
						Accumulate(ref crossSums, entry, crossSum);
					}
				}
				finally
				{
					disposable = enumerator as IDisposable;
					if (disposable != null) DisposeHelper.ont(disposable);
				}
				// Clearing here makes each item contribute one value per item code to the squared
				// and cross sums.
				HashtableClearer.qev(recordNets);
				HashtableClearer.qev(recordSquares);
				ColumnMapClearer.swv(itemCounts);
				// Each item's summed weight per item code is squared into weightSquares, giving
				// the sum-of-squares term of the weight variance.
				enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(recordWeights));
				try
				{
					while (EnumeratorMover.opj(enumerator))
					{
						string entry = (string)EnumeratorCurrent2.pei(enumerator);
						weightSquare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordWeights, entry)));
						weightSquare = NumberParser2.Square(weightSquare);
						Accumulate(ref weightSquares, entry, weightSquare);
					}
				}
				finally
				{
					disposable = enumerator as IDisposable;
					if (disposable != null) DisposeHelper.ont(disposable);
				}
				HashtableClearer.qev(recordWeights);
			}
			else if (StringEquality.pmg(typeCode, StringTable.GetString(474133)))
			{
				query = StringJoiner.ConcatThree(StringTable.GetString(462412), groupKey, StringTable.GetString(459258));
				orderCount = 0;
				if (Reader.LoadOrders(ref records, query, "", false))
				{
					for (int orderIndex = 0; orderIndex < ListCounter.qdr(records); orderIndex++)
					{
						orderRecord = (Hashtable)ListAccess.qdb(records, orderIndex);
						if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(508903))), StringTable.GetString(460264)) && !ListContains.qdl(Model.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey)))
						{
							continue;
						}
						if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(508903))), StringTable.GetString(460262)) && !ListContains.qdl(Model.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(462420), subKey)))
						{
							continue;
						}
						limitText = ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(462430)));
						string orderItemCode = ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(511583)));
						if (StringEquality.pmg(ConfigReader.qhb(Model.Settings, categoryName), StringTable.GetString(459143)) && StringEquality.pmg(Model.ReportMode, StringTable.GetString(459123)))
						{
							if (KeyChecker.ppa(Model.AlternateThresholds, CultureTags.NormalizeCulture(orderItemCode)))
							{
								string limitValue = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.AlternateThresholds, CultureTags.NormalizeCulture(orderItemCode)), StringTable.GetString(459100)));
								if (NumberParser2.ParseFloat(limitText) < NumberParser2.ParseFloat(limitValue) && NumberParser2.ParseFloat(limitText) > 0f)
								{
									continue;
								}
							}
						}
						else if (KeyChecker.ppa(Model.Thresholds, CultureTags.NormalizeCulture(orderItemCode)))
						{
							string limitValue = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.Thresholds, CultureTags.NormalizeCulture(orderItemCode)), StringTable.GetString(459100)));
							if (NumberParser2.ParseFloat(limitText) < NumberParser2.ParseFloat(limitValue) && NumberParser2.ParseFloat(limitText) > 0f)
							{
								continue;
							}
						}
						orderCount = checked(orderCount + 1);
					}
				}
				extraCount = checked(extraCount + orderCount);
			}
			// Each of the three group filters in Model is evaluated for every item;
			// ComputeExtraTotals returns unless the item has its type code and the filter lists
			// the key.
			ComputeExtraTotals(Model.FirstGroupFilter, ref extraTotalsA, groupKey, typeCode, categoryCode, categoryName, factorKey, ageText, unitCode, baseRate, overrideRate);
			ComputeExtraTotals(Model.SecondGroupFilter, ref extraTotalsB, groupKey, typeCode, categoryCode, categoryName, factorKey, ageText, unitCode, baseRate, overrideRate);
			ComputeExtraTotals(Model.ThirdGroupFilter, ref extraTotalsC, groupKey, typeCode, categoryCode, categoryName, factorKey, ageText, unitCode, baseRate, overrideRate);
		}
		// Model.TitlePrinter.gqa receives results before the tables below are written into it.
		Model.TitlePrinter.gqa(ref results);
		table = HashtableFactory.qer();
		// Means per item code: sums are divided by primaryCount and scaled by factorWeight. An
		// amount sum of 30 over 3 items with weight 2 gives 20.
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountTotals, entry))) / primaryCount * factorWeight;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(480779), table);
		table = HashtableFactory.qer();
		otherTable = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry))) / primaryCount * factorWeight;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
				// Each net entry is paired with detailUnit, and below with rateLabel, as left by
				// the last item processed.
				HashtableWriter.qbp(otherTable, entry, detailUnit);
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(490531), table);
		HashtableWriter.qbp(results, StringTable.GetString(560040), otherTable);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				HashtableWriter.qbp(table, entry, rateLabel);
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(560000), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(excludedCounts));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				// Counts are stored back as ints parsed from their stored values.
				HashtableWriter.qbp(table, entry, (object)NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(excludedCounts, entry))));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(559451), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(includedCounts));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				HashtableWriter.qbp(table, entry, (object)NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(includedCounts, entry))));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(559289), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				// factorWeight is multiplied in and then divided out, so these three tables hold
				// the plain mean per item.
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry))) / primaryCount * factorWeight / factorWeight;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(559249), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(primaryStatusTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryStatusTotals, entry))) / primaryCount * factorWeight / factorWeight;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(571622), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(secondaryStatusTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(secondaryStatusTotals, entry))) / primaryCount * factorWeight / factorWeight;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(577073), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry))) / primaryCount;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(575165), table);
		Hashtable shareRatios = HashtableFactory.qer();
		table = HashtableFactory.qer();
		// Share figures are computed only when netTotals holds the aggregate key 532880; otherwise
		// the share tables are written below with their raw sums.
		if (KeyChecker.ppa(netTotals, StringTable.GetString(532880)))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, StringTable.GetString(532880))));
			enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					string entry = (string)EnumeratorCurrent2.pei(enumerator);
					valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry)));
					// Each net is taken as a proportion of the aggregate net, times
					// ConstantProvider.ohf(6); a net of 25 out of 100 gives 0.25 × ohf(6).
					valueC = valueA / valueB;
					valueC *= ConstantProvider.ohf(6);
					HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
					if (KeyChecker.ppa(firstShareTotals, entry))
					{
						valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(firstShareTotals, entry)));
						valueA = valueA / primaryCount * factorWeight;
						// The share sums are replaced in place by their ratio to the amount sum,
						// where primaryCount and factorWeight cancel. A first share of 5 with an
						// amount of 50 becomes 0.1 × ohf(6).
						valueC = valueA / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountTotals, entry))) / primaryCount * factorWeight);
						valueC *= ConstantProvider.ohf(6);
						HashtableWriter2.pfw(firstShareTotals, entry, SelfInstanceHolder020.qof(ref valueC));
					}
					if (KeyChecker.ppa(thirdShareTotals, entry))
					{
						valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(thirdShareTotals, entry)));
						valueA = valueA / primaryCount * factorWeight;
						valueC = valueA / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountTotals, entry))) / primaryCount * factorWeight);
						valueC *= ConstantProvider.ohf(6);
						HashtableWriter2.pfw(thirdShareTotals, entry, SelfInstanceHolder020.qof(ref valueC));
						// shareRatios relates the third share to the net mean instead of the
						// amount mean.
						double netShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry))) / primaryCount * factorWeight;
						valueC = valueA / netShare;
						valueC *= ConstantProvider.ohf(6);
						HashtableWriter.qbp(shareRatios, entry, SelfInstanceHolder020.qof(ref valueC));
					}
					if (KeyChecker.ppa(secondShareTotals, entry))
					{
						valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(secondShareTotals, entry)));
						valueA = valueA / primaryCount * factorWeight;
						valueC = valueA / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountTotals, entry))) / primaryCount * factorWeight);
						valueC *= ConstantProvider.ohf(6);
						HashtableWriter2.pfw(secondShareTotals, entry, SelfInstanceHolder020.qof(ref valueC));
					}
					if (KeyChecker.ppa(shareTotals, entry))
					{
						valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareTotals, entry)));
						valueA = valueA / primaryCount * factorWeight;
						valueC = valueA / (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountTotals, entry))) / primaryCount * factorWeight);
						valueC *= ConstantProvider.ohf(6);
						HashtableWriter2.pfw(shareTotals, entry, SelfInstanceHolder020.qof(ref valueC));
					}
				}
			}
			finally
			{
				disposable = enumerator as IDisposable;
				if (disposable != null) DisposeHelper.ont(disposable);
			}
		}
		HashtableWriter.qbp(results, StringTable.GetString(533932), table);
		HashtableWriter.qbp(results, StringTable.GetString(533599), firstShareTotals);
		HashtableWriter.qbp(results, StringTable.GetString(539621), thirdShareTotals);
		HashtableWriter.qbp(results, StringTable.GetString(539486), shareRatios);
		HashtableWriter.qbp(results, StringTable.GetString(539256), secondShareTotals);
		HashtableWriter.qbp(results, StringTable.GetString(539014), shareTotals);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(rateTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				// Mean rate per item code.
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals, entry))) / primaryCount;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(538987), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedRates));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				double meanRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals, entry))) / primaryCount;
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedRates, entry))) / primaryCount;
				// Inverts the adjusted-rate formula. For one override row outside layouts 1 and 2,
				// adjustedRate divided by ohf(77) times rate is (limit / ohf(204))², so the entry
				// is ohf(204) × MathFunctions.oxo of that square.
				valueB = ConstantProvider.ohf(204) * MathFunctions.oxo(valueB / (ConstantProvider.ohf(77) * meanRate));
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(552426), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(excludedRates));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(excludedRates, entry))) / primaryCount;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(552409), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(excludedAdjustedRates));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				double meanRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(excludedRates, entry))) / primaryCount;
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(excludedAdjustedRates, entry))) / primaryCount;
				valueB = ConstantProvider.ohf(204) * MathFunctions.oxo(valueB / (ConstantProvider.ohf(77) * meanRate));
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(552395), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				double meanRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals, entry))) / primaryCount;
				// factorWeight cancels, leaving the mean amount over the mean rate.
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountTotals, entry))) / primaryCount * factorWeight / (meanRate * factorWeight);
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(552378), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				double meanRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals, entry))) / primaryCount;
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry))) / primaryCount * factorWeight / (meanRate * factorWeight);
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(634301), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(rateTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				// These two tables divide the raw rate sums by factorWeight, without dividing by
				// primaryCount.
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals, entry))) / factorWeight;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(631006), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(excludedRates));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(excludedRates, entry))) / factorWeight;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueB));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(630986), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(volumeBase));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				// primaryCount cancels, leaving weightedSpreads over volumeBase, the weighted mean
				// of the factor text.
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedSpreads, entry))) / primaryCount;
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(volumeBase, entry))) / primaryCount;
				valueC = valueB / valueA;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(637933), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(spreadBase));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				// spreadExcess over spreadBase: the rate-weighted mean of scanValue minus
				// ohf(195).
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(spreadExcess, entry))) / primaryCount;
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(spreadBase, entry))) / primaryCount;
				valueC = valueB / valueA;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(638736), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(grossTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				double periodRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodRates, entry))) / primaryCount;
				double grossMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossTotals, entry))) / primaryCount;
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossFirstShares, entry))) / primaryCount;
				valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossThirdShares, entry))) / primaryCount;
				// The gross mean minus its first and third shares, per unit of the mean of periods
				// × rate.
				grossMean = (grossMean - valueB - valueC) / periodRate;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref grossMean));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(635443), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(grossTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodRates, entry))) / primaryCount;
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossTotals, entry))) / primaryCount;
				valueC = valueA / valueB;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(636251), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(periodRates));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodRates, entry)));
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals2, entry)));
				// Summed periods × rate over summed rate: rate 2 with 5 periods and rate 3 with 10
				// periods give (10 + 30) / 5 = 8 periods.
				valueC = valueB / valueA;
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640865), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = 0.0;
				// A code without an age-limited entry counts as 0, so its ratio is 0.
				if (KeyChecker.ppa(ageLimitedTotals, entry))
				{
					valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(ageLimitedTotals, entry)));
				}
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry)));
				valueC = valueB / valueA * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640824), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry)));
				// Extra-total ratios are written only for item codes present in the matching extra
				// table.
				if (KeyChecker.ppa(extraTotalsA, entry))
				{
					valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraTotalsA, entry)));
					valueC = valueA / valueB * ConstantProvider.ohf(6);
					HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640778), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry)));
				if (KeyChecker.ppa(extraTotalsB, entry))
				{
					valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraTotalsB, entry)));
					valueC = valueA / valueB * ConstantProvider.ohf(6);
					HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640771), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry)));
				if (KeyChecker.ppa(extraTotalsC, entry))
				{
					valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraTotalsC, entry)));
					valueC = valueA / valueB * ConstantProvider.ohf(6);
					HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640735), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(classATotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				// The class and mark tables are divided by netBaseTotals, which holds the same
				// sums as netTotals; only codes present in the class table get an entry.
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(classATotals, entry)));
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netBaseTotals, entry)));
				valueC = valueB / valueA * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640682), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(classBTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(classBTotals, entry)));
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netBaseTotals, entry)));
				valueC = valueB / valueA * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640613), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(classCTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(classCTotals, entry)));
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netBaseTotals, entry)));
				valueC = valueB / valueA * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640569), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(markedTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(markedTotals, entry)));
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netBaseTotals, entry)));
				valueC = valueB / valueA * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640407), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(classDTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(classDTotals, entry)));
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netBaseTotals, entry)));
				valueC = valueB / valueA * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(640353), table);
		table = HashtableFactory.qer();
		// Net-weighted result ratios: each item code's ratio is its summed results over its summed
		// nets across all status labels. The aggregate figures weight each ratio by its nets,
		// which reduces to total results over total nets; results of 30 on nets of 10 and 10 on 10
		// give 40 / 20 = 2.
		double weightedAll = 0.0;
		double totalAll = 0.0;
		double weightedPlain = 0.0;
		double totalPlain = 0.0;
		double weightedAlias = 0.0;
		double totalAlias = 0.0;
		SortedDictionary<string, Hashtable>.KeyCollection.Enumerator keyEnumerator;
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				// The special item code takes its ratio from the per-mark special sums instead,
				// skipping the three aggregate keys, and adds those sums into the all and plain
				// aggregates.
				if (StringEquality.pmg(CultureTags.NormalizeCulture(entry), StringTable.GetString(474670)))
				{
					valueB = 0.0;
					valueA = 0.0;
					// The inner loop walks every special key, so every mark of the special code
					// contributes.
					IEnumerator specialEnumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(specialResults));
					try
					{
						while (EnumeratorMover.opj(specialEnumerator))
						{
							string specialEntry = (string)EnumeratorCurrent2.pei(specialEnumerator);
							if (StringComparer2.pho(specialEntry, StringTable.GetString(640265)) && StringComparer2.pho(specialEntry, StringTable.GetString(532880)) && StringComparer2.pho(specialEntry, StringTable.GetString(640204)))
							{
								valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialNets, specialEntry)));
								valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialResults, specialEntry)));
								totalAll += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialNets, specialEntry)));
								weightedAll += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialResults, specialEntry)));
								totalPlain += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialNets, specialEntry)));
								weightedPlain += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialResults, specialEntry)));
							}
						}
					}
					finally
					{
						disposable = specialEnumerator as IDisposable;
						if (disposable != null) DisposeHelper.ont(disposable);
					}
					valueC = valueA / valueB;
					HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
				}
				else
				{
					valueB = 0.0;
					valueA = 0.0;
					// Results and nets are summed over every status label the per-status
					// dictionaries hold, starting with the three seeded ones.
					keyEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(resultsByStatus));
					try
					{
						while (SelfInstanceHolder031.qpb(ref keyEnumerator))
						{
							string status = SelfInstanceHolder030.qoz(ref keyEnumerator);
							otherTable = DictionaryGetter2.qgt(resultsByStatus, status);
							if (KeyChecker.ppa(otherTable, entry))
							{
								valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(otherTable, entry)));
							}
							otherTable = DictionaryGetter2.qgt(netsByStatus, status);
							if (KeyChecker.ppa(otherTable, entry))
							{
								valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(otherTable, entry)));
							}
						}
					}
					finally
					{
						keyEnumerator.Dispose();
					}
					valueC = valueB / valueA;
					// The aggregate keys themselves are left out of the aggregates. Alias codes
					// add to the alias figure and the others add to the plain figure.
					if (StringComparer2.pho(entry, StringTable.GetString(640265)) && StringComparer2.pho(entry, StringTable.GetString(532880)) && StringComparer2.pho(entry, StringTable.GetString(640204)))
					{
						totalAll += valueA;
						weightedAll += valueC * valueA;
						if (CultureTags.IsKnownAlias(entry))
						{
							totalAlias += valueA;
							weightedAlias += valueC * valueA;
						}
						else
						{
							totalPlain += valueA;
							weightedPlain += valueC * valueA;
						}
					}
					HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		// The three aggregate ratios overwrite any per-entry ratio the loop wrote under the same
		// keys.
		double ratio = weightedAll / totalAll;
		HashtableWriter2.pfw(table, StringTable.GetString(532880), SelfInstanceHolder020.qof(ref ratio));
		ratio = weightedPlain / totalPlain;
		HashtableWriter2.pfw(table, StringTable.GetString(640265), SelfInstanceHolder020.qof(ref ratio));
		ratio = weightedAlias / totalAlias;
		HashtableWriter2.pfw(table, StringTable.GetString(640204), SelfInstanceHolder020.qof(ref ratio));
		HashtableWriter.qbp(results, StringTable.GetString(646134), table);
		table = HashtableFactory.qer();
		// The low and high ratios follow the same pattern without aggregates; the special code
		// gets a ratio only when its key is present in the matching special table.
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				if (StringEquality.pmg(CultureTags.NormalizeCulture(entry), StringTable.GetString(474670)))
				{
					if (KeyChecker.ppa(specialLowNets, entry))
					{
						valueB = 0.0;
						valueA = 0.0;
						valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialLowNets, entry)));
						valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialLowResults, entry)));
						valueC = valueA / valueB;
						HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
					}
				}
				else
				{
					valueB = 0.0;
					valueA = 0.0;
					keyEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(lowResultsByStatus));
					try
					{
						while (SelfInstanceHolder031.qpb(ref keyEnumerator))
						{
							string status = SelfInstanceHolder030.qoz(ref keyEnumerator);
							otherTable = DictionaryGetter2.qgt(lowResultsByStatus, status);
							if (KeyChecker.ppa(otherTable, entry))
							{
								valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(otherTable, entry)));
							}
							otherTable = DictionaryGetter2.qgt(lowNetsByStatus, status);
							if (KeyChecker.ppa(otherTable, entry))
							{
								valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(otherTable, entry)));
							}
						}
					}
					finally
					{
						keyEnumerator.Dispose();
					}
					valueC = valueB / valueA;
					HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(645581), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				if (StringEquality.pmg(CultureTags.NormalizeCulture(entry), StringTable.GetString(474670)))
				{
					if (KeyChecker.ppa(specialHighNets, entry))
					{
						valueB = 0.0;
						valueA = 0.0;
						valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialHighNets, entry)));
						valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialHighResults, entry)));
						valueC = valueA / valueB;
						HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
					}
				}
				else
				{
					valueB = 0.0;
					valueA = 0.0;
					keyEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(highResultsByStatus));
					try
					{
						while (SelfInstanceHolder031.qpb(ref keyEnumerator))
						{
							string status = SelfInstanceHolder030.qoz(ref keyEnumerator);
							otherTable = DictionaryGetter2.qgt(highResultsByStatus, status);
							if (KeyChecker.ppa(otherTable, entry))
							{
								valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(otherTable, entry)));
							}
							otherTable = DictionaryGetter2.qgt(highNetsByStatus, status);
							if (KeyChecker.ppa(otherTable, entry))
							{
								valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(otherTable, entry)));
							}
						}
					}
					finally
					{
						keyEnumerator.Dispose();
					}
					valueC = valueB / valueA;
					HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueC));
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(645262), table);
		// The dispersion tables are computed only for the first group of each category; later
		// groups copy them from resultCache.
		if (!KeyChecker.ppa(resultCache, categoryCode))
		{
			table = HashtableFactory.qer();
			otherTable = HashtableFactory.qer();
			enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netSums));
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					string entry = (string)EnumeratorCurrent2.pei(enumerator);
					// Sample statistics over items, with n = primaryCount: the variance is (Σx² -
					// (Σx)² / n) / (n - 1), and its MathFunctions.oxo value is divided by the mean
					// and scaled by ohf(6). Items that contributed nothing act as zeros. For nets
					// 2 and 4, Σx = 6, Σx² = 20, variance (20 - 18) / 1 = 2, mean 3.
					sum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netSums, entry)));
					mean = sum / primaryCount;
					if (KeyChecker.ppa(squareSums, entry))
					{
						valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(squareSums, entry)));
						deviation = valueA - sum * sum / primaryCount;
						deviation /= checked(primaryCount - 1);
						deviation = MathFunctions.oxo(deviation);
						valueC = deviation / mean * ConstantProvider.ohf(6);
						valueA = valueC;
						// An infinite coefficient is stored as 0.
						if (InfinityChecker.pur(valueA))
						{
							valueA = 0.0;
						}
						HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueA));
						HashtableWriter.qbp(otherTable, entry, SelfInstanceHolder020.qof(ref deviation));
					}
				}
			}
			finally
			{
				disposable = enumerator as IDisposable;
				if (disposable != null) DisposeHelper.ont(disposable);
			}
			HashtableWriter.qbp(results, StringTable.GetString(645203), table);
			HashtableWriter.qbp(results, StringTable.GetString(645196), otherTable);
			table = HashtableFactory.qer();
			otherTable = HashtableFactory.qer();
			enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netSums));
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					string entry = (string)EnumeratorCurrent2.pei(enumerator);
					double covariance = 0.0;
					double weightVariance = 0.0;
					double netDeviation = 0.0;
					double weightMean = 0.0;
					double netMean = 0.0;
					double netTotalMean = 0.0;
					sum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netSums, entry)));
					mean = sum / primaryCount;
					netTotalMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, entry))) / primaryCount;
					// This figure needs all four sums for the item code; codes without any one of
					// them get no entry.
					if (KeyChecker.ppa(squareSums, entry) && KeyChecker.ppa(weightSums, entry) && KeyChecker.ppa(crossSums, entry) && KeyChecker.ppa(weightSquares, entry))
					{
						valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(squareSums, entry)));
						deviation = valueA - sum * sum / primaryCount;
						deviation /= checked(primaryCount - 1);
						netDeviation = MathFunctions.oxo(deviation);
						netMean = sum / primaryCount;
						weightSum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightSums, entry)));
						crossSum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(crossSums, entry)));
						weightMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightSums, entry))) / primaryCount;
						weightVariance = (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightSquares, entry))) - weightSum * weightSum / primaryCount) / checked(primaryCount - 1);
						covariance = crossSum - weightSum * sum / primaryCount;
						covariance /= checked(primaryCount - 1);
						// Combines the net variance s², the weight variance sw² and their
						// covariance with R = net mean / weight mean, as s² - ohf(8)·R·cov +
						// R²·sw². This is scaled by ohe(15)/n - ohe(15)/(n + m), s²/(n + m) is
						// added, MathFunctions.oxo is applied, and the result is divided by the
						// net total mean and multiplied by ohf(6). Infinite or
						// SelfInstanceHolder018.qob results become 0.
						valueA = MathFunctions.oxo((NumberParser2.Square(netDeviation) - ConstantProvider.ohf(8) * (netMean / weightMean) * covariance + NumberParser2.Square(netMean / weightMean) * weightVariance) * (ConstantProvider.ohe(15) / primaryCount - ConstantProvider.ohe(15) / checked(primaryCount + secondaryCount)) + NumberParser2.Square(netDeviation) / checked(primaryCount + secondaryCount)) / netTotalMean * ConstantProvider.ohf(6);
						if (InfinityChecker.pur(valueA) || SelfInstanceHolder018.qob(valueA))
						{
							valueA = 0.0;
						}
						HashtableWriter.qbp(otherTable, entry, SelfInstanceHolder020.qof(ref valueA));
						// The second table scales that figure by CultureTags.StudentTFactor for n
						// + m - 1.
						valueC = CultureTags.StudentTFactor(checked(primaryCount + secondaryCount - 1));
						valueA = valueC * valueA;
						if (InfinityChecker.pur(valueA))
						{
							valueA = 0.0;
						}
						HashtableWriter.qbp(table, entry, SelfInstanceHolder020.qof(ref valueA));
					}
				}
			}
			finally
			{
				disposable = enumerator as IDisposable;
				if (disposable != null) DisposeHelper.ont(disposable);
			}
			HashtableWriter.qbp(results, StringTable.GetString(647151), table);
			HashtableWriter.qbp(results, StringTable.GetString(647031), otherTable);
		}
		else
		{
			// Only these four tables come from the cache; everything else in results was computed
			// for this group.
			table = (Hashtable)HashtableReader.ppc(resultCache, categoryCode);
			HashtableWriter.qbp(results, StringTable.GetString(645203), (Hashtable)HashtableReader.ppc(table, StringTable.GetString(645203)));
			HashtableWriter.qbp(results, StringTable.GetString(645196), (Hashtable)HashtableReader.ppc(table, StringTable.GetString(645196)));
			HashtableWriter.qbp(results, StringTable.GetString(647151), (Hashtable)HashtableReader.ppc(table, StringTable.GetString(647151)));
			HashtableWriter.qbp(results, StringTable.GetString(647031), (Hashtable)HashtableReader.ppc(table, StringTable.GetString(647031)));
		}
		// A full copy of results is cached under the category the first time it is computed.
		if (!KeyChecker.ppa(resultCache, categoryCode))
		{
			HashtableWriter.qbp(resultCache, categoryCode, HashtableCopier.qhj(results));
		}
		// The remaining tables repeat counts for every item code in amountTotals; most put text
		// only under the aggregate key 532880 and leave other codes empty.
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				if (StringEquality.pmg(entry, StringTable.GetString(532880)))
				{
					// The aggregate key gets a label followed by primaryCount, and key 640265 gets
					// one followed by secondaryCount.
					query = StringAppender.ovq(StringTable.GetString(644016), IntToString.pvz(ref primaryCount));
					HashtableWriter.qbp(table, entry, query);
				}
				else if (StringEquality.pmg(entry, StringTable.GetString(640265)))
				{
					query = StringAppender.ovq(StringTable.GetString(649724), IntToString.pvz(ref secondaryCount));
					HashtableWriter.qbp(table, entry, query);
				}
				else
				{
					HashtableWriter.qbp(table, entry, "");
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(650519), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				HashtableWriter.qbp(table, entry, IntToString.pvz(ref primaryCount));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(647238), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				HashtableWriter.qbp(table, entry, IntToString.pvz(ref secondaryCount));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(647215), table);
		int countValue;
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				countValue = checked(primaryCount + secondaryCount);
				HashtableWriter.qbp(table, entry, IntToString.pvz(ref countValue));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(655350), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				if (StringEquality.pmg(entry, StringTable.GetString(532880)))
				{
					HashtableWriter.qbp(table, entry, StringTable.GetString(651731));
				}
				else
				{
					HashtableWriter.qbp(table, entry, "");
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(652529), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				if (StringEquality.pmg(entry, StringTable.GetString(532880)))
				{
					HashtableWriter.qbp(table, entry, IntToString.pvz(ref includedCount));
				}
				else
				{
					HashtableWriter.qbp(table, entry, "");
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(590046), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				HashtableWriter.qbp(table, entry, IntToString.pvz(ref extraCount));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(591839), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				countValue = checked(includedCount + extraCount);
				HashtableWriter.qbp(table, entry, IntToString.pvz(ref countValue));
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(691365), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				if (StringEquality.pmg(entry, StringTable.GetString(532880)))
				{
					// Items per preset unit, rounded by Rounder.qih to one place: 10 items over a
					// factorTotal of 4 give 2.5.
					HashtableWriter.qbp(table, entry, NumberParser2.FormatDouble(Rounder.qih(checked(primaryCount + secondaryCount) / factorTotal, 1), StringTable.GetString(691321)));
				}
				else
				{
					HashtableWriter.qbp(table, entry, "");
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(691277), table);
		table = HashtableFactory.qer();
		enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(amountTotals));
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				string entry = (string)EnumeratorCurrent2.pei(enumerator);
				if (StringEquality.pmg(entry, StringTable.GetString(532880)))
				{
					// Share of included and extra counts among all items: 6 out of 10 gives 0.6,
					// formatted with a fixed format string.
					valueB = checked((double)(includedCount + extraCount) / (double)(primaryCount + secondaryCount));
					HashtableWriter.qbp(table, entry, NumberParser2.FormatDouble(valueB, StringTable.GetString(691321)));
				}
				else
				{
					HashtableWriter.qbp(table, entry, "");
				}
			}
		}
		finally
		{
			disposable = enumerator as IDisposable;
			if (disposable != null) DisposeHelper.ont(disposable);
		}
		HashtableWriter.qbp(results, StringTable.GetString(689014), table);
		// sampleCount records this group's total item count.
		sampleCount = checked(primaryCount + secondaryCount);
	}

	/// <summary>
	/// Adds value under key and to the running aggregates: every key adds to the all-total key,
	/// then to the alias or non-alias total depending on CultureTags.IsKnownAlias. Adding 2 under a
	/// non-alias key and 3 under an alias key to an empty table gives 2 and 3, all 5, non-alias 2,
	/// alias 3. Passing an aggregate key itself does nothing, so sums are never counted twice.
	/// </summary>
	private void AddWithTotals(ref Hashtable table, string key, double value)
	{
		double total = 0.0;
		if (StringEquality.pmg(key, StringTable.GetString(730622)) || StringEquality.pmg(key, StringTable.GetString(730602)) || StringEquality.pmg(key, StringTable.GetString(730573)))
		{
			return;
		}
		if (KeyChecker.ppa(table, key))
		{
			// Stored values are read back through ObjectToString.ovo and
			// NumberParser2.ParseDouble, so whatever SelfInstanceHolder020.qof stores must survive
			// that round trip.
			total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, key)));
			total += value;
			HashtableWriter2.pfw(table, key, SelfInstanceHolder020.qof(ref total));
		}
		else
		{
			HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref value));
		}
		if (KeyChecker.ppa(table, StringTable.GetString(730622)))
		{
			total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(730622))));
			total += value;
			HashtableWriter2.pfw(table, StringTable.GetString(730622), SelfInstanceHolder020.qof(ref total));
		}
		else
		{
			HashtableWriter.qbp(table, StringTable.GetString(730622), SelfInstanceHolder020.qof(ref value));
		}
		if (!CultureTags.IsKnownAlias(key))
		{
			if (KeyChecker.ppa(table, StringTable.GetString(730602)))
			{
				total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(730602))));
				total += value;
				HashtableWriter2.pfw(table, StringTable.GetString(730602), SelfInstanceHolder020.qof(ref total));
				return;
			}
			HashtableWriter.qbp(table, StringTable.GetString(730602), SelfInstanceHolder020.qof(ref value));
			return;
		}
		if (KeyChecker.ppa(table, StringTable.GetString(730573)))
		{
			total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(730573))));
			total += value;
			HashtableWriter2.pfw(table, StringTable.GetString(730573), SelfInstanceHolder020.qof(ref total));
			return;
		}
		HashtableWriter.qbp(table, StringTable.GetString(730573), SelfInstanceHolder020.qof(ref value));
	}

	/// <summary>
	/// Adds value under one key only, with no aggregate keys; the first value for a key is stored
	/// as it is.
	/// </summary>
	private void Accumulate(ref Hashtable table, string key, double value)
	{
		double total = 0.0;
		if (KeyChecker.ppa(table, key))
		{
			total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, key)));
			total += value;
			HashtableWriter2.pfw(table, key, SelfInstanceHolder020.qof(ref total));
			return;
		}
		HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref value));
	}

	/// <summary>
	/// Integer counterpart of AddWithTotals for itemCounts, with its own three aggregate keys; the
	/// checked additions throw OverflowException on overflow.
	/// </summary>
	private void AddCountWithTotals(ref Dictionary<string, int> counts, string key, int value)
	{
		int total = 0;
		if (StringEquality.pmg(key, StringTable.GetString(730524)) || StringEquality.pmg(key, StringTable.GetString(730499)) || StringEquality.pmg(key, StringTable.GetString(730491)))
		{
			return;
		}
		if (DictionaryContains.qir(counts, key))
		{
			total = DictionaryReader.qiv(counts, key);
			total = checked(total + value);
			DictionaryWriter2.qix(counts, key, total);
		}
		else
		{
			DictionaryAdder.qit(counts, key, value);
		}
		if (DictionaryContains.qir(counts, StringTable.GetString(730524)))
		{
			total = DictionaryReader.qiv(counts, StringTable.GetString(730524));
			total = checked(total + value);
			DictionaryWriter2.qix(counts, StringTable.GetString(730524), total);
		}
		else
		{
			DictionaryAdder.qit(counts, StringTable.GetString(730524), value);
		}
		if (!CultureTags.IsKnownAlias(key))
		{
			if (DictionaryContains.qir(counts, StringTable.GetString(730499)))
			{
				total = DictionaryReader.qiv(counts, StringTable.GetString(730499));
				total = checked(total + value);
				DictionaryWriter2.qix(counts, StringTable.GetString(730499), total);
				return;
			}
			DictionaryAdder.qit(counts, StringTable.GetString(730499), value);
			return;
		}
		if (DictionaryContains.qir(counts, StringTable.GetString(730491)))
		{
			total = DictionaryReader.qiv(counts, StringTable.GetString(730491));
			total = checked(total + value);
			DictionaryWriter2.qix(counts, StringTable.GetString(730491), total);
			return;
		}
		DictionaryAdder.qit(counts, StringTable.GetString(730491), value);
	}

	/// <summary>
	/// For items of one type code that have an entry in the given filter table, sums each
	/// qualifying period row into target per item code. It applies the same threshold filter,
	/// status folding and key-list selection as ComputeGroupStatistics, then turns the row's summed
	/// values into a result through tags.BuildEntry.
	/// </summary>
	private void ComputeExtraTotals(Hashtable source, ref Hashtable target, string groupKey, string typeCode, string categoryCode, string categoryName, string factorKey, string ageText, string unitCode, double baseRate, float overrideRate)
	{
		ArrayList orders = ListFactory2.qcv();
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		string itemCode = "";
		string statusCode = "";
		string limitText = "";
		string subKey = "";
		string query = "";
		string categoryLabel = "";
		string direction = "";
		string flagText = "";
		string statusLabel = "";
		double factor = 0.0;
		double value = 0.0;
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator scenario = new ScenarioCalculator();
		CultureTags tags = new CultureTags();
		tags.Context = Model;
		tags.Helper = Reader;
		// Returns at once unless the filter table lists the group key and the item has the
		// expected type code.
		if (!KeyChecker.ppa(source, groupKey) || !StringEquality.pmg(typeCode, StringTable.GetString(730456)))
		{
			return;
		}
		ArrayList periods = (ArrayList)HashtableReader.ppc(source, groupKey);
		for (int periodIndex = 0; periodIndex < ListCounter.qdr(periods); periodIndex++)
		{
			ArrayList periodValues = (ArrayList)ListAccess.qdb(periods, periodIndex);
			// Rows of four or fewer entries are skipped.
			if (ListCounter.qdr(periodValues) <= 4)
			{
				continue;
			}
			subKey = ObjectToString.ovo(ListAccess.qdb(periodValues, 0));
			itemCode = ObjectToString.ovo(ListAccess.qdb(periodValues, 2));
			statusCode = ObjectToString.ovo(ListAccess.qdb(periodValues, 4));
			limitText = ObjectToString.ovo(ListAccess.qdb(periodValues, 3));
			// Rows below the threshold are skipped, with the same choice between alternate and
			// normal thresholds as in ComputeGroupStatistics.
			if (StringEquality.pmg(ConfigReader.qhb(Model.Settings, categoryName), StringTable.GetString(730447)) && StringEquality.pmg(Model.ReportMode, StringTable.GetString(730438)))
			{
				if (KeyChecker.ppa(Model.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
				{
					string limitValue = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(730435)));
					if (NumberParser2.ParseFloat(limitText) < NumberParser2.ParseFloat(limitValue))
					{
						continue;
					}
				}
			}
			else if (KeyChecker.ppa(Model.Thresholds, CultureTags.NormalizeCulture(itemCode)))
			{
				string limitValue = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Model.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(730435)));
				if (NumberParser2.ParseFloat(limitText) < NumberParser2.ParseFloat(limitValue))
				{
					continue;
				}
			}
			string statusKey = StringJoiner.ConcatThree(groupKey, StringTable.GetString(730428), subKey);
			// Status folding as in ComputeGroupStatistics, without counting the folds.
			if (KeyChecker.ppa(Model.MappedKeys, statusKey))
			{
				if (StringEquality.pmg(statusCode, StringTable.GetString(730408)) || StringEquality.pmg(statusCode, StringTable.GetString(730406)) || StringEquality.pmg(statusCode, StringTable.GetString(730404)) || StringEquality.pmg(statusCode, StringTable.GetString(730402)))
				{
					statusCode = StringTable.GetString(730402);
				}
				else
				{
					statusCode = StringTable.GetString(730387);
				}
			}
			direction = StringTable.GetString(730382);
			if (StringEquality.pmg(statusCode, StringTable.GetString(730408)) || StringEquality.pmg(statusCode, StringTable.GetString(730406)) || StringEquality.pmg(statusCode, StringTable.GetString(730404)))
			{
				direction = StringTable.GetString(730380);
			}
			flagText = "";
			statusLabel = "";
			categoryLabel = "";
			query = FormatJoiner.phc(StringTable.GetString(730375), groupKey, StringTable.GetString(730360), subKey);
			// Flags and labels come from the first order record; if none loads, they stay empty.
			if (Reader.LoadOrders(ref orders, query, "", false))
			{
				Hashtable orderRecord = (Hashtable)ListAccess.qdb(orders, 0);
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(730340)))), ""))
				{
					flagText = StringAppender.ovq(flagText, StringTable.GetString(730334));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(730331)))), ""))
				{
					flagText = StringAppender.ovq(flagText, StringTable.GetString(730325));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(730322)))), ""))
				{
					flagText = StringAppender.ovq(flagText, StringTable.GetString(730298));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(730295)))), ""))
				{
					flagText = StringAppender.ovq(flagText, StringTable.GetString(730289));
				}
				categoryLabel = CultureTags.GetCategoryLabel(itemCode, statusCode, ageText, Model.Culture);
				statusLabel = statusResolver.ResolveStatus(orderRecord, ageText, Model, categoryLabel);
			}
			// value sums every entry from index 5 to the end, including the last amount entry:
			// entries 5 to 9 holding 1, 2, 3, 4 and 10 give 20.
			value = 0.0;
			for (int column = 5; column < ListCounter.qdr(periodValues); column++)
			{
				value += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(periodValues, column)));
			}
			// Only rows that pass the same key-list rules are added.
			if (!StringComparer2.pho(statusCode, StringTable.GetString(730402)) && !ListContains.qdl(Model.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(730428), subKey)))
			{
				continue;
			}
			if (!StringComparer2.pho(statusCode, StringTable.GetString(730387)) && (!StringEquality.pmg(statusCode, StringTable.GetString(730387)) || !ListContains.qdl(Model.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(730428), subKey))))
			{
				continue;
			}
			// Layouts 1 and 2 replace value with the breakdown entry under one fixed key.
			if (Model.LayoutType == 1 || Model.LayoutType == 2)
			{
				bool firstFactor = false;
				if (factorIndex == 1)
				{
					firstFactor = true;
				}
				CacheClearer.qgf(breakdown);
				breakdown = scenario.BuildPrimaryBreakdown(Model, firstFactor, value, baseRate, factor, itemCode, categoryCode, statusLabel, factorKey, categoryName, flagText, categoryLabel, direction, limitText, statusCode, overrideRate);
				value = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(730286));
			}
			// The final value comes from the result table built by tags.BuildEntry and is added into
			// target with totals.
			value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(tags.BuildEntry(groupKey, categoryCode, ageText, subKey, itemCode, statusCode, limitText, unitCode, baseRate, value, false, overrideRate), StringTable.GetString(730279))));
			AddWithTotals(ref target, itemCode, value);
		}
	}

	/// <summary>
	/// Takes the difference between the two column-source parts parsed as floats, and passes it to
	/// SelfInstanceHolder011.qnn when periodIndex is below periodCount. ComputeGroupStatistics
	/// passes column - 6 and the row length minus 8, so for a 10-entry row period 1 goes on to qnn
	/// and period 2, the last, returns early.
	/// </summary>
	private void CheckPeriodDifference(string categoryCode, string categoryName, string detailText, string detailStatus, string subKey, string firstValue, string secondValue, double limitValue, double referenceValue, double periodValue, double thirdShare, double firstShare, double secondShare, int periodIndex, int periodCount, int rowLimit)
	{
		float difference = NumberParser2.ParseFloat(firstValue) - NumberParser2.ParseFloat(secondValue);
		if (periodIndex >= periodCount)
		{
			return;
		}
		difference = (float)SelfInstanceHolder011.qnn(difference);
	}

	/// <summary>
	/// Entry point for a PrintPage handler; forwards to RenderPage.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
	/// <summary>
	/// True after the last group has been printed; setting it to false lets printing start again.
	/// </summary>
	internal bool IsComplete { get => reachedEnd; set => reachedEnd = value; }
	/// <summary>
	/// Current vertical cursor after the last drawing step.
	/// </summary>
	internal float Position => yPosition;
	/// <summary>
	/// Switches the title prefix used by PrintPageHeader.
	/// </summary>
	internal bool UseFirstPart { set => hasHeaderLine = value; }
}
