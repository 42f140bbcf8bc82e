/*
 * Prints a multi-page report through System.Drawing.Printing, with RenderPage handling one
 * PrintPage event per call. On the first call it loads and sorts the item ids and builds the
 * table's column keys. Each later call either computes a page for the current item with
 * ComputeItem, draws it with DrawHeader and DrawTable, and caches pageValues in pageItems under
 * pageCounter, or, when currentReport.UseStoredPages is set, replays those cached pages by the
 * same counter. ComputeItem sets pageValues, groupTotal and recordCount and advances groupIndex,
 * and DrawHeader reads them, so ComputeItem must run first. Counters, lists and caches live on the
 * instance between calls, and itemIndex, pageCounter and IsFinished are reassigned once the last
 * item or cached page is printed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter25
{
	/// <summary>
	/// Creates the empty lists, hashtables and dictionaries that RenderPage, ComputeItem and the
	/// draw methods share across pages, plus the two fill brushes used for header and shaded cells.
	/// Because itemIds and columnKeys are only filled while empty, a fresh instance loads them on
	/// its first page and then reuses them for the rest of the job.
	/// </summary>
	internal ReportPrinter25()
	{
		itemIds = ListFactory3.qdf();
		pageValues = HashtableFactory.qer();
		currentRecord = HashtableFactory.qer();
		detailRecord = HashtableFactory.qer();
		summaryTable = HashtableFactory.qer();
		columnKeys = ListFactory2.qcv();
		groupKeys = ListFactory2.qcv();
		groupNames = ListFactory2.qcv();
		fieldMap = SelfInstanceHolder193.rbo();
		nestedValues = NestedDictionaryFactory.qfz();
		pageItems = SelfInstanceHolder540.scj();
		columnCount = ConstantProvider.ohc(15);
		isFirstPage = (ConstantProvider.ohc(3) != 0);
		backColor = SelfInstanceHolder471.rxb();
		headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
		shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Prints one page. In compute mode it walks itemIds, computing and caching each page's values
	/// in pageItems; in reprint mode (currentReport.UseStoredPages) it replays the cached pages by
	/// pageCounter.
	/// </summary>
	internal void RenderPage(ref PrintPageEventArgs e)
	{
		// Measures four fixed strings in FontRegular and stores their widths in the four
		// column-width fields before any drawing on this page.
		SizeF size = default(SizeF);
		ArrayList records = ListFactory2.qcv();
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(308970), FontRegular);
		firstColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(308947), FontRegular);
		secondColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(318412), FontRegular);
		thirdColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(318403), FontRegular);
		fourthColumnWidth = SizeReader.sje(ref size);
		// CurrentY starts at the top derived from the page's margin bounds, and each draw call
		// moves it down from there.
		Rectangle bounds = MarginCalculator.sub(e);
		CurrentY = HeightCalculator.sni(ref bounds);

		// The item list is loaded only while empty, so later pages of the same job reuse the
		// sorted ids instead of querying again.
		if (ListCounter2.qel(itemIds) == 0)
		{
			if (queryEngine.LoadItems(ref records, "", ""))
			{
				// Each loaded record contributes its 318390 field once; the ListContains check
				// keeps duplicates out, so three records sharing one id give a single entry.
				for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(records); i = checked(i + ConstantProvider.ohc(3)))
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, i);
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(318390)))
					{
						if (!ListContains.qdl(itemIds, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(318390)))))
						{
							ListAdder.qdh(itemIds, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(318390))));
						}
					}
				}
				// Sorting with ColumnSorter fixes the order in which items are printed, and
				// itemIndex walks that order.
				ColumnSorter sorter = new ColumnSorter();
				ListSorter.svx(itemIds, sorter);
			}
			else
			{
				// If the item query fails, a message box is shown and PageEndMarker.sud is called
				// on e, and the method returns before measuring or drawing anything else.
				MessageDisplay.qef(StringTable.GetString(318382), StringTable.GetString(318014), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
				PageEndMarker.sud(e, ConstantProvider.ohc(3) != 0);
				return;
			}
		}

		// Column keys are built once per instance; fieldMap is cleared first and reused here only
		// to collect distinct field values from the orders query.
		if (ListCounter.qdr(columnKeys) == 0)
		{
			DictClearer.suf(fieldMap);
			if (queryEngine.LoadOrders(ref records, "", "", ConstantProvider.ohc(1) != 0))
			{
				for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(records); i = checked(i + ConstantProvider.ohc(3)))
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, i);
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(318390)))
					{
						// fieldMap acts as an ordered set: every distinct 318390 value is added
						// once with the same 318008 placeholder value.
						if (!SelfInstanceHolder403.rrv(fieldMap, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(318390)))))
						{
							SelfInstanceHolder073.qsh(fieldMap, ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(318390))), StringTable.GetString(318008));
						}
					}
				}
			}
			ListClearer.qet(columnKeys);
			ArrayList orderedColumns = ListFactory2.qcv();
			// Each collected key is passed to CultureTags.InsertColumn together with an index
			// taken from currentReport.ColumnOrder, which places the keys in the configured order
			// within orderedColumns.
			foreach (string column in SelfInstanceHolder404.rrx(fieldMap))
			{
				CultureTags.InsertColumn(ref orderedColumns, checked(SelfInstanceHolder405.rrz(currentReport.ColumnOrder, column) + ConstantProvider.ohc(12)), column, currentReport);
			}
			// Empty entries left in orderedColumns are skipped, so gaps in the configured order
			// produce no blank columns.
			for (int x = ConstantProvider.ohc(1); x < ListCounter.qdr(orderedColumns); x = checked(x + ConstantProvider.ohc(3)))
			{
				if (!NullChecker.pgy(ObjectToString.ovo(ListAccess.qdb(orderedColumns, x))))
				{
					ListAppender.qex(columnKeys, ListAccess.qdb(orderedColumns, x));
				}
			}
			// Four fixed keys always follow the data columns, in this order, and DrawTable and the
			// bucket rows use them like any other column key.
			ListAppender.qex(columnKeys, StringTable.GetString(318006));
			ListAppender.qex(columnKeys, StringTable.GetString(317998));
			ListAppender.qex(columnKeys, StringTable.GetString(317995));
			ListAppender.qex(columnKeys, StringTable.GetString(317992));
		}

		// pageCounter and currentReport.PageCounter advance on every call in both modes;
		// pageCounter is the key under which pages are cached and later replayed.
		pageCounter = checked(pageCounter + ConstantProvider.ohc(3));
		currentReport.PageCounter = checked(currentReport.PageCounter + ConstantProvider.ohc(3));

		// Compute mode: build values for the current item, draw them and cache them; the replay
		// branch further down only reads the cache.
		if (!currentReport.UseStoredPages)
		{
			if (itemIndex < ListCounter2.qel(itemIds))
			{
				currentId = ObjectToString.ovo(ListIndexer.qep(itemIds, itemIndex));
				// fieldMap is cleared per page, so ComputeItem collects sample names for this item
				// only; columnKeys, already built, is not changed by this.
				DictClearer.suf(fieldMap);
				recordCount = ConstantProvider.ohc(1);
				// ComputeItem must run before DrawHeader because it fills pageValues, groupTotal
				// and recordCount and advances groupIndex, all of which the header reads.
				ComputeItem(currentId);
				DrawHeader(e);
				isFirstPage = (ConstantProvider.ohc(3) != 0);
				// The table is drawn only when PageHasMore.suh(e) returns false for this page.
				if (!PageHasMore.suh(e))
				{
					DrawTable(e);
				}
				// The first copy stored for a page number is kept; a later compute pass that
				// reaches the same pageCounter does not overwrite it.
				if (!bpf.syf(pageItems, pageCounter))
				{
					DictionaryPut.suj(pageItems, pageCounter, HashtableCopier.qhj(pageValues));
				}
				// itemIndex moves to the next item, and groupIndex and groupKeys are reset, only
				// when the groupKeys count matches one of these two values; otherwise the same
				// item is printed again on the next page, and ComputeItem then uses the advanced
				// groupIndex to pick the next group.
				if (ListCounter.qdr(groupKeys) == ConstantProvider.ohc(3) || ListCounter.qdr(groupKeys) == checked(groupIndex - ConstantProvider.ohc(3)))
				{
					itemIndex = checked(itemIndex + ConstantProvider.ohc(3));
					groupIndex = ConstantProvider.ohc(1);
					ListClearer.qet(groupKeys);
				}
				PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
			}
			// Until the last item has been consumed the call returns here; when itemIndex reaches
			// the item count the counters are reset for the next pass and IsFinished is
			// reassigned.
			if (itemIndex != ListCounter2.qel(itemIds))
			{
				return;
			}
			itemIndex = ConstantProvider.ohc(1);
			pageCounter = ConstantProvider.ohc(1);
			IsFinished = (ConstantProvider.ohc(3) != 0);
			return;
		}

		// Replay mode: pages come only from pageItems. When pageCounter reaches this value,
		// IsFinished is reassigned, so a flag left by an earlier pass does not carry over.
		if (pageCounter == ConstantProvider.ohc(3))
		{
			IsFinished = (ConstantProvider.ohc(1) != 0);
		}
		// A page is replayed only while its number still has a cached entry; pageValues is
		// replaced by the cached table, and DrawHeader reads the id, record count and group text
		// back from it.
		if (checked(pageCounter - ConstantProvider.ohc(3)) < SelfInstanceHolder110.qvd(pageItems))
		{
			pageValues = SelfInstanceHolder111.qvf(pageItems, pageCounter);
			DrawHeader(e);
			isFirstPage = (ConstantProvider.ohc(3) != 0);
			if (!PageHasMore.suh(e))
			{
				DrawTable(e);
			}
			// Every replayed page except the last cached one calls PageAdvancer.sul.
			if (pageCounter != SelfInstanceHolder110.qvd(pageItems))
			{
				PageAdvancer.sul(e, ConstantProvider.ohc(3) != 0);
			}
		}
		// When pageCounter equals the number of cached pages, the replay has reached its end and
		// the counters are reset.
		if (pageCounter != SelfInstanceHolder110.qvd(pageItems))
		{
			return;
		}
		itemIndex = ConstantProvider.ohc(1);
		pageCounter = ConstantProvider.ohc(1);
		IsFinished = (ConstantProvider.ohc(3) != 0);
	}

	/// <summary>
	/// Draws the item header: the report title through TitlePrinter, then one row of alternating
	/// label and value cells. In compute mode the id, record count and group text are written into
	/// pageValues, and in replay mode they are read back under the same keys, so a replayed header
	/// shows what was computed. The header is always drawn from the left margin, and the row ends
	/// two line heights lower.
	/// </summary>
	private void DrawHeader(PrintPageEventArgs e)
	{
		// The shared PrintContext.muj writer is pointed at this page's Graphics before use; every
		// cell drawn below goes through it.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float posX = MarginMath.sur(margins);
		float left = MarginMath.sur(margins);
		SizeF size = default(SizeF);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		leftEdge = MarginMath.sur(margins);
		headerTop = CurrentY;
		cellText = StringTable.GetString(317598);
		size = writer.ebf(cellText, FontRegular);
		cellHeight = SizeHelper.qmh(ref size);
		float lineHeight = SizeHelper.qmh(ref size);
		// TitlePrinter.gqc draws the title block and returns the Y position below it, which
		// becomes the new CurrentY.
		CurrentY = currentReport.TitlePrinter.gqc(StringTable.GetString(317624), e, FontRegular, FontBold, headerBrush, shadeBrush, linePen, CurrentY, pageCounter, ConstantProvider.ohc(1) != 0);
		AlignmentSetter.svb(format, StringAlignment.Near);
		posX = left;

		// In replay mode currentId comes from the cached page, so the title lookup and DrawTable's
		// Settings check use the id that was computed for that page.
		if (!currentReport.UseStoredPages)
		{
			HashtableWriter.qbp(pageValues, StringTable.GetString(317576), currentId);
		}
		else
		{
			currentId = ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(317576)));
		}

		ArrayList records = ListFactory2.qcv();
		string title = "";
		string description = "";
		// The filter embeds currentId between two fixed strings; only the first returned record is
		// used, and title stays empty if the query fails or returns no rows.
		string filter = StringJoiner.ConcatThree(StringTable.GetString(319441), currentId, StringTable.GetString(319428));
		if (queryEngine.FillRecordMaps(ref records, StringTable.GetString(319416), StringTable.GetString(319383), filter, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(records) > ConstantProvider.ohc(1))
		{
			Hashtable record = (Hashtable)ListAccess.qdb(records, ConstantProvider.ohc(1));
			title = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(319300)));
		}

		// Label cells are filled and outlined and then filled with text; each cell's width is the
		// measured width of its own text, and posX moves right by that width.
		cellText = StringTable.GetString(319285);
		size = writer.ebf(cellText, FontRegular);
		writer.ebc(headerBrush, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		posX += SizeReader.sje(ref size);

		cellText = StringTable.GetString(319263);
		size = writer.ebf(cellText, FontRegular);
		writer.ebc(shadeBrush, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		posX += SizeReader.sje(ref size);

		// Value cells are outlined but not filled, and an extra gap of ConstantProvider.ohe(11) is
		// added after each one before the next label.
		cellText = StringJoiner.ConcatThree(currentId, StringTable.GetString(319211), description);
		size = writer.ebf(cellText, FontRegular);
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

		cellText = StringTable.GetString(319255);
		size = writer.ebf(cellText, FontRegular);
		writer.ebc(shadeBrush, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		posX += SizeReader.sje(ref size);

		cellText = title;
		size = writer.ebf(cellText, FontRegular);
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

		cellText = StringTable.GetString(319227);
		size = writer.ebf(cellText, FontRegular);
		writer.ebc(shadeBrush, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		posX += SizeReader.sje(ref size);

		// The record count shown is the one ComputeItem stored in recordCount, or the cached text
		// when replaying.
		if (!currentReport.UseStoredPages)
		{
			cellText = IntToString.pvz(ref recordCount);
			HashtableWriter.qbp(pageValues, StringTable.GetString(319205), cellText);
		}
		else
		{
			cellText = ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(319205)));
		}
		size = writer.ebf(cellText, FontRegular);
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);

		cellText = StringTable.GetString(319193);
		size = writer.ebf(cellText, FontRegular);
		writer.ebc(shadeBrush, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		posX += SizeReader.sje(ref size);

		if (!currentReport.UseStoredPages)
		{
			// For one groupIndex value, the group text is extended with the sum of every value in
			// every group of this item; for example, groups holding 2 and 3 and 5 add a total of
			// 10, formatted with the 319168 format string.
			if (KeyChecker.ppa(currentReport.GroupTotals, currentId) && groupIndex == ConstantProvider.ohc(3))
			{
				float total = ConstantProvider.ohe(0);
				SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(currentReport.GroupTotals, currentId);
				foreach (string groupKey in SelfInstanceHolder028.qov(groups))
				{
					Hashtable groupValues = DictionaryGetter2.qgt(groups, groupKey);
					foreach (string valueKey in EnumerableSource.qbx(groupValues))
					{
						total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(groupValues, valueKey)));
					}
				}
				cellText = StringJoiner.ConcatThree(cellText, StringTable.GetString(319175), NumberParser2.FormatFloat(total, StringTable.GetString(319168)));
			}
			else if (groupIndex > ConstantProvider.ohc(3) && ListCounter.qdr(groupNames) > checked(groupIndex - ConstantProvider.ohc(2)))
			{
				string groupLabel = ObjectToString.ovo(ListAccess.qdb(groupNames, checked(groupIndex - ConstantProvider.ohc(2))));
				string[] parts = new string[ConstantProvider.ohc(18)];
				parts[ConstantProvider.ohc(1)] = cellText;
				parts[ConstantProvider.ohc(3)] = groupLabel;
				parts[ConstantProvider.ohc(2)] = StringTable.GetString(319165);
				parts[ConstantProvider.ohc(12)] = CultureTags.GetGroupLabel(currentReport, groupLabel);
				parts[ConstantProvider.ohc(13)] = StringTable.GetString(319161);
				parts[ConstantProvider.ohc(17)] = NumberParser2.FormatFloat(groupTotal, StringTable.GetString(319168));
				cellText = StringJoiner2.pke(parts);
			}
			// The final group text is stored under 319157 so a replay draws the same text without
			// recomputing.
			HashtableWriter.qbp(pageValues, StringTable.GetString(319157), cellText);
		}
		else
		{
			cellText = ObjectToString.ovo(HashtableReader.ppc(pageValues, StringTable.GetString(319157)));
		}
		size = writer.ebf(cellText, FontRegular);
		writer.ebd(linePen, posX, CurrentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(cellText, FontRegular, BrushProvider.qmb(), posX, CurrentY, format);
		// The header takes two line heights of vertical space; headerBottom records where the
		// table may start.
		CurrentY += lineHeight;
		CurrentY += lineHeight;
		headerBottom = CurrentY;
	}

	/// <summary>
	/// Draws the value table below the header: a title row from TitlePrinter, six labelled rows
	/// read from pageValues, and then one row per size bucket. Columns follow columnKeys, and every
	/// cell has the same width derived from the measured label width.
	/// </summary>
	private void DrawTable(PrintPageEventArgs e)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float posX = MarginMath.sur(margins);
		float labelWidth = ConstantProvider.ohe(0);
		float cellWidth = ConstantProvider.ohe(0);
		SizeF size = default(SizeF);
		StringFormat valueFormat = StringFormatFactory.suz();
		StringFormat labelFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(valueFormat, StringAlignment.Far);
		AlignmentSetter.svb(labelFormat, StringAlignment.Near);
		// values is reused for each row's lookup and is checked against null before being read.
		Hashtable values = null;

		// rowLabels, rowKeys and rowUnits are parallel arrays indexed by row; a row whose key is
		// empty is drawn as a filled section heading with no value cells.
		string[] rowLabels = new string[ConstantProvider.ohc(18)];
		rowLabels[ConstantProvider.ohc(1)] = StringTable.GetString(322217);
		rowLabels[ConstantProvider.ohc(3)] = StringTable.GetString(322198);
		rowLabels[ConstantProvider.ohc(2)] = StringTable.GetString(322190);
		rowLabels[ConstantProvider.ohc(12)] = StringTable.GetString(322181);
		rowLabels[ConstantProvider.ohc(13)] = StringTable.GetString(322173);
		rowLabels[ConstantProvider.ohc(17)] = StringTable.GetString(322165);

		string[] bucketLabels = new string[ConstantProvider.ohc(35)];
		bucketLabels[ConstantProvider.ohc(1)] = StringTable.GetString(322395);
		bucketLabels[ConstantProvider.ohc(3)] = StringTable.GetString(322389);
		bucketLabels[ConstantProvider.ohc(2)] = StringTable.GetString(322367);
		bucketLabels[ConstantProvider.ohc(12)] = StringTable.GetString(322360);
		bucketLabels[ConstantProvider.ohc(13)] = StringTable.GetString(322338);
		bucketLabels[ConstantProvider.ohc(17)] = StringTable.GetString(322317);
		bucketLabels[ConstantProvider.ohc(18)] = StringTable.GetString(322302);
		bucketLabels[ConstantProvider.ohc(19)] = StringTable.GetString(322296);
		bucketLabels[ConstantProvider.ohc(15)] = StringTable.GetString(322240);
		bucketLabels[ConstantProvider.ohc(16)] = StringTable.GetString(322228);
		bucketLabels[ConstantProvider.ohc(4)] = StringTable.GetString(322222);

		string[] rowKeys = new string[ConstantProvider.ohc(18)];
		rowKeys[ConstantProvider.ohc(1)] = "";
		rowKeys[ConstantProvider.ohc(3)] = StringTable.GetString(318989);
		rowKeys[ConstantProvider.ohc(2)] = StringTable.GetString(318982);
		rowKeys[ConstantProvider.ohc(12)] = StringTable.GetString(322415);
		rowKeys[ConstantProvider.ohc(13)] = StringTable.GetString(322407);
		rowKeys[ConstantProvider.ohc(17)] = "";

		string[] rowUnits = new string[ConstantProvider.ohc(18)];
		rowUnits[ConstantProvider.ohc(1)] = "";
		rowUnits[ConstantProvider.ohc(3)] = StringTable.GetString(319015);
		rowUnits[ConstantProvider.ohc(2)] = StringTable.GetString(319015);
		rowUnits[ConstantProvider.ohc(12)] = StringTable.GetString(319015);
		rowUnits[ConstantProvider.ohc(13)] = StringTable.GetString(319008);
		rowUnits[ConstantProvider.ohc(17)] = "";

		// Measuring one fixed string in FontSmall sets the label column width and the row height;
		// cell width is that label width divided by a constant, so all data columns scale with the
		// font.
		cellText = StringTable.GetString(319004);
		size = writer.ebf(cellText, FontSmall);
		labelWidth = SizeReader.sje(ref size);
		rowHeight = SizeHelper.qmh(ref size);
		cellWidth = labelWidth / ConstantProvider.ohe(163);
		posX = posX + labelWidth + cellWidth / ConstantProvider.ohe(157);

		string tableTitle = StringTable.GetString(319020);
		// When currentReport.Settings holds the 319006 value for currentId, the table title
		// switches to the alternative string.
		if (StringEquality.pmg(ConfigReader.qhb(currentReport.Settings, currentId), StringTable.GetString(319006)))
		{
			tableTitle = StringTable.GetString(322155);
		}
		// TitlePrinter.gqb draws the column header row from columnKeys and returns the Y position
		// below it.
		CurrentY = currentReport.TitlePrinter.gqb(e, FontRegular, FontBold, headerBrush, linePen, pageValues, columnKeys, CurrentY, ConstantProvider.ohc(1), cellWidth, labelWidth, posX, tableTitle);

		for (int row = ConstantProvider.ohc(1); row < rowLabels.Length; row = checked(row + ConstantProvider.ohc(3)))
		{
			posX = MarginMath.sur(margins);
			cellText = rowLabels[row];
			if (StringEquality.pmg(rowKeys[row], ""))
			{
				writer.ebc(headerBrush, posX, CurrentY, labelWidth + cellWidth / ConstantProvider.ohe(157), rowHeight);
			}
			writer.ebd(linePen, posX, CurrentY, labelWidth + cellWidth / ConstantProvider.ohe(157), rowHeight);
			writer.ebe(cellText, FontSmall, BrushProvider.qmb(), posX, CurrentY, labelFormat);
			posX += labelWidth;
			if (StringComparer2.pho(rowKeys[row], ""))
			{
				cellText = rowUnits[row];
				writer.ebe(cellText, FontSmall, BrushProvider.qmb(), posX + cellWidth / ConstantProvider.ohe(157), CurrentY, valueFormat);
				posX += cellWidth / ConstantProvider.ohe(157);
				cellText = rowKeys[row];
				values = (Hashtable)HashtableReader.ppc(pageValues, cellText);
				for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
				{
					cellText = ObjectToString.ovo(ListAccess.qdb(columnKeys, column));
					// For rows between the first and the 17th index, and columns beyond a given
					// index, the column key is passed through CultureTags.NormalizeCulture before
					// lookup, so these cells match values stored under normalized names.
					if (row > ConstantProvider.ohc(1) && row < ConstantProvider.ohc(17) && column > ConstantProvider.ohc(2))
					{
						cellText = CultureTags.NormalizeCulture(cellText);
					}
					if (values != null && KeyChecker.ppa(values, cellText))
					{
						cellText = ObjectToString.ovo(HashtableReader.ppc(values, cellText));
						// Four specific stored values are blanked, and a missing table or key also
						// produces an empty cell rather than an error.
						if (StringEquality.pmg(cellText, StringTable.GetString(322145)) || StringEquality.pmg(cellText, StringTable.GetString(322140)) || StringEquality.pmg(cellText, StringTable.GetString(322136)) || StringEquality.pmg(cellText, StringTable.GetString(322134)))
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
						writer.ebd(linePen, posX, CurrentY, cellWidth, rowHeight);
					}
					writer.ebe(cellText, FontSmall, BrushProvider.qmb(), posX + cellWidth, CurrentY, valueFormat);
					posX += cellWidth;
				}
			}
			CurrentY += rowHeight;
		}

		// The bucket section reads a SortedDictionary keyed by bucket number from pageValues; when
		// that lookup yields null, only the six fixed rows are printed.
		SortedDictionary<int, Hashtable> buckets = (SortedDictionary<int, Hashtable>)HashtableReader.ppc(pageValues, StringTable.GetString(322128));
		if (buckets == null)
		{
			return;
		}
		// Buckets are drawn in ascending key order because the dictionary is sorted.
		foreach (int bucket in KeyCollectionFactory.svf(buckets))
		{
			int bucketKey = bucket;
			posX = MarginMath.sur(margins);
			cellText = IntToString.pvz(ref bucketKey);
			// Before the row for this bucket key, a caption line is written in the value area and
			// CurrentY moves down one extra row.
			if (bucketKey == ConstantProvider.ohc(330))
			{
				posX = posX + labelWidth + cellWidth / ConstantProvider.ohe(157);
				writer.ebe(StringTable.GetString(322119), FontSmall, BrushProvider.qmb(), posX, CurrentY, labelFormat);
				CurrentY += rowHeight;
				posX = MarginMath.sur(margins);
			}
			// Bucket keys above ConstantProvider.ohc(331) are shaded and labelled from
			// bucketLabels at key minus an offset; lower keys are labelled with the bucket number
			// itself.
			if (bucketKey > ConstantProvider.ohc(331))
			{
				cellText = bucketLabels[checked(bucketKey - ConstantProvider.ohc(172))];
				writer.ebc(shadeBrush, posX, CurrentY, labelWidth + cellWidth / ConstantProvider.ohe(157), rowHeight);
			}
			writer.ebd(linePen, posX, CurrentY, labelWidth + cellWidth / ConstantProvider.ohe(157), rowHeight);
			writer.ebe(cellText, FontSmall, BrushProvider.qmb(), posX, CurrentY, labelFormat);
			posX = posX + labelWidth + cellWidth / ConstantProvider.ohe(157);
			values = SelfInstanceHolder113.qvj(buckets, bucketKey);
			for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(columnKeys); column = checked(column + ConstantProvider.ohc(3)))
			{
				cellText = "";
				string columnKey = ObjectToString.ovo(ListAccess.qdb(columnKeys, column));
				// One column key is looked up under a different name in the bucket tables, so the
				// bucket row reads the value stored under 322395.
				if (StringEquality.pmg(columnKey, StringTable.GetString(322096)))
				{
					columnKey = StringTable.GetString(322395);
				}
				if (KeyChecker.ppa(values, columnKey))
				{
					cellText = ObjectToString.ovo(HashtableReader.ppc(values, columnKey));
					// The bucket rows blank the same four values as the fixed rows plus one more,
					// 322063.
					if (StringEquality.pmg(cellText, StringTable.GetString(322145)) || StringEquality.pmg(cellText, StringTable.GetString(322140)) || StringEquality.pmg(cellText, StringTable.GetString(322136)) || StringEquality.pmg(cellText, StringTable.GetString(322063)) || StringEquality.pmg(cellText, StringTable.GetString(322134)))
					{
						cellText = "";
					}
				}
				if (bucketKey > ConstantProvider.ohc(331))
				{
					writer.ebc(shadeBrush, posX, CurrentY, cellWidth, rowHeight);
				}
				writer.ebd(linePen, posX, CurrentY, cellWidth, rowHeight);
				writer.ebe(cellText, FontSmall, BrushProvider.qmb(), posX + cellWidth, CurrentY, valueFormat);
				posX += cellWidth;
			}
			CurrentY += rowHeight;
		}
	}

	/// <summary>
	/// Builds one page's values for an item: per sub-item it weights each qualifying sample amount
	/// into size buckets, then turns bucket totals into shares of groupTotal stored in pageValues.
	/// Returns early, leaving pageValues cleared, when currentReport.GroupMembers has no entry for the item.
	/// </summary>
	private void ComputeItem(string itemId)
	{
		ArrayList records = ListFactory2.qcv();
		ArrayList details = ListFactory2.qcv();
		// bucketValues collects weighted amounts per bucket for one sub-item, and bucketShares
		// accumulates those totals across sub-items after weighting by subTotal.
		SortedDictionary<int, Hashtable> bucketValues;
		SortedDictionary<int, Hashtable> bucketShares = SortedDictionaryFactory.svd();
		SortedDictionary<int, Hashtable> bucketBase;
		SortedDictionary<int, Hashtable> bucketRatios = SortedDictionaryFactory.svd();
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		string groupName = "";
		string recordMode = "";
		string recordKind = "";
		string recordCategory = "";
		int matchCount = ConstantProvider.ohc(1);
		int matchedTotal = ConstantProvider.ohc(1);
		int otherTotal = ConstantProvider.ohc(1);
		double baseValue = ConstantProvider.ohf(0);
		float subTotal = ConstantProvider.ohe(0);
		float grandTotal = ConstantProvider.ohe(0);
		float weightLimit = ConstantProvider.ohe(0);
		StatusResolver statusResolver = new StatusResolver();
		CultureTags cultureTags = new CultureTags();
		ScenarioCalculator calculator = new ScenarioCalculator();
		// The MeasurementSet instance is created only to have its ScanModel assigned; cultureTags
		// is given the report and query engine because GetShareTable uses them later.
		new MeasurementSet().ScanModel = currentReport;
		cultureTags.Context = currentReport;
		cultureTags.Helper = queryEngine;
		bucketValues = CreateBuckets();
		bucketBase = CreateBuckets();
		// pageValues is cleared and groupTotal reset before any early return, so an item with no
		// group members leaves an empty page table behind.
		HashtableClearer.qev(pageValues);
		groupTotal = ConstantProvider.ohe(0);

		// bucketKeys and bucketLimits are parallel arrays of seven entries: bucketKeys[k] names
		// the bucket table that receives a sample whose size is above bucketLimits[k].
		int[] bucketKeys = new int[]
		{
			ConstantProvider.ohc(330),
			ConstantProvider.ohc(335),
			ConstantProvider.ohc(336),
			ConstantProvider.ohc(337),
			ConstantProvider.ohc(338),
			ConstantProvider.ohc(339),
			ConstantProvider.ohc(0)
		};
		double[] bucketLimits = new double[]
		{
			ConstantProvider.ohf(207),
			ConstantProvider.ohf(193),
			ConstantProvider.ohf(208),
			ConstantProvider.ohf(209),
			ConstantProvider.ohf(210),
			ConstantProvider.ohf(211),
			ConstantProvider.ohf(212)
		};

		// groupIndex == 0 marks the first page for an item, where all groups are summed together;
		// groupNames is cleared then.
		if (groupIndex == 0)
		{
			ListClearer.qet(groupNames);
		}
		// groupIndex still advances for items without members, so RenderPage's group check can
		// move on to the next item.
		if (!KeyChecker.ppa(currentReport.GroupMembers, itemId))
		{
			groupIndex = checked(groupIndex + ConstantProvider.ohc(3));
			return;
		}
		// Both lists are rebuilt from currentReport.GroupTotals in its sorted key order, so groupIndex
		// refers to a stable position between calls.
		ListClearer.qet(groupKeys);
		ListClearer.qet(groupNames);
		if (KeyChecker.ppa(currentReport.GroupTotals, itemId))
		{
			SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(currentReport.GroupTotals, itemId);
			foreach (string groupKey in SelfInstanceHolder028.qov(groups))
			{
				ListAppender.qex(groupKeys, groupKey);
				ListAppender.qex(groupNames, groupKey);
			}
		}

		ArrayList subItems = (ArrayList)HashtableReader.ppc(currentReport.GroupMembers, itemId);
		for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(subItems); i = checked(i + ConstantProvider.ohc(3)))
		{
			string subItem = ObjectToString.ovo(ListAccess.qdb(subItems, i));
			Hashtable groupValues;
			// On the first page an item's subTotal is its value summed over every group, for
			// example 4 in one group and 6 in another give 10; on later pages only the group
			// selected by groupIndex counts.
			if (groupIndex == 0)
			{
				subTotal = ConstantProvider.ohe(0);
				if (KeyChecker.ppa(currentReport.GroupTotals, itemId))
				{
					SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(currentReport.GroupTotals, itemId);
					for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(groupNames); j = checked(j + ConstantProvider.ohc(3)))
					{
						groupValues = DictionaryGetter2.qgt(groups, ObjectToString.ovo(ListAccess.qdb(groupNames, j)));
						if (KeyChecker.ppa(groupValues, subItem))
						{
							subTotal += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(groupValues, subItem)));
						}
					}
				}
			}
			else
			{
				groupValues = DictionaryGetter2.qgt((SortedDictionary<string, Hashtable>)HashtableReader.ppc(currentReport.GroupTotals, itemId), ObjectToString.ovo(ListAccess.qdb(groupNames, checked(groupIndex - ConstantProvider.ohc(3)))));
				groupName = ObjectToString.ovo(ListAccess.qdb(groupNames, checked(groupIndex - ConstantProvider.ohc(3))));
				if (!KeyChecker.ppa(groupValues, subItem))
				{
					// On group pages, sub-items not present in the selected group are skipped
					// entirely, adding nothing to groupTotal or any bucket.
					continue;
				}
				subTotal = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(groupValues, subItem)));
			}
			// groupTotal is the sum of all subTotals used on this page and becomes the divisor for
			// every ratio at the end.
			groupTotal += subTotal;

			string[] queryParts = new string[ConstantProvider.ohc(17)];
			queryParts[ConstantProvider.ohc(1)] = StringTable.GetString(321616);
			queryParts[ConstantProvider.ohc(3)] = itemId;
			queryParts[ConstantProvider.ohc(2)] = StringTable.GetString(321607);
			queryParts[ConstantProvider.ohc(12)] = subItem;
			queryParts[ConstantProvider.ohc(13)] = StringTable.GetString(321592);
			string query = StringJoiner2.pke(queryParts);
			// If the record query fails, no samples are weighted for this sub-item, but the share
			// loop below still runs over the empty bucket tables.
			if (queryEngine.LoadItems(ref records, query, ""))
			{
				// matchCount is reset for each sub-item, while matchedTotal and otherTotal keep
				// counting across all sub-items and together give recordCount.
				matchCount = ConstantProvider.ohc(1);
				for (int r = ConstantProvider.ohc(1); r < ListCounter.qdr(records); r = checked(r + ConstantProvider.ohc(3)))
				{
					currentRecord = (Hashtable)ListAccess.qdb(records, r);
					string recordKey = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(321584)));
					// recordKind and recordCategory keep their previous values when a record lacks
					// the field, so a missing field inherits the prior record's value. recordMode,
					// baseValue and weightLimit are reset before each record's detail lookup.
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(321552)))
					{
						recordKind = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(321552))));
					}
					if (KeyChecker.ppa(currentRecord, StringTable.GetString(323569)))
					{
						recordCategory = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(323569)));
					}
					if (StringEquality.pmg(recordKind, StringTable.GetString(323550)))
					{
						matchCount = checked(matchCount + ConstantProvider.ohc(3));
						matchedTotal = checked(matchedTotal + ConstantProvider.ohc(3));
					}
					else
					{
						otherTotal = checked(otherTotal + ConstantProvider.ohc(3));
					}

					string detailQuery = StringJoiner.ConcatThree(StringTable.GetString(320488), recordKey, StringTable.GetString(321592));
					recordMode = "";
					baseValue = ConstantProvider.ohf(0);
					weightLimit = ConstantProvider.ohe(0);
					// Only the first history record is read; weightLimit is taken from it only
					// when currentReport.UseFixedRates is set.
					if (queryEngine.LoadHistory(ref details, detailQuery) && ListCounter.qdr(details) > ConstantProvider.ohc(1))
					{
						detailRecord = (Hashtable)ListAccess.qdb(details, ConstantProvider.ohc(1));
						if (KeyChecker.ppa(detailRecord, StringTable.GetString(320405)))
						{
							recordMode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(320405))));
						}
						if (KeyChecker.ppa(detailRecord, StringTable.GetString(321430)))
						{
							baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(321430))));
						}
						if (KeyChecker.ppa(detailRecord, StringTable.GetString(321409)) && currentReport.UseFixedRates)
						{
							weightLimit = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(321409)))) * ConstantProvider.ohe(108);
						}
					}

					// Samples are only weighted for records with sample data in currentReport.ItemLines
					// and the matching kind; other records still count toward otherTotal.
					if (!KeyChecker.ppa(currentReport.ItemLines, recordKey) || !StringEquality.pmg(recordKind, StringTable.GetString(323550)))
					{
						continue;
					}
					ArrayList sampleList = (ArrayList)HashtableReader.ppc(currentReport.ItemLines, recordKey);
					for (int s = ConstantProvider.ohc(1); s < ListCounter.qdr(sampleList); s = checked(s + ConstantProvider.ohc(3)))
					{
						ArrayList sample = (ArrayList)ListAccess.qdb(sampleList, s);
						// Samples with no more than ConstantProvider.ohc(13) entries are skipped,
						// because the reads below go up to that position.
						if (ListCounter.qdr(sample) <= ConstantProvider.ohc(13))
						{
							continue;
						}
						string sampleId = ObjectToString.ovo(ListAccess.qdb(sample, ConstantProvider.ohc(1)));
						string sampleName = ObjectToString.ovo(ListAccess.qdb(sample, ConstantProvider.ohc(2)));
						string sampleType = ObjectToString.ovo(ListAccess.qdb(sample, ConstantProvider.ohc(13)));
						string sampleSize = ObjectToString.ovo(ListAccess.qdb(sample, ConstantProvider.ohc(12)));

						// The size cut-off comes from currentReport.AlternateThresholds for one configured
						// combination and from Thresholds otherwise; samples smaller than the limit are
						// dropped.
						if (StringEquality.pmg(ConfigReader.qhb(currentReport.Settings, itemId), StringTable.GetString(321381)) && StringEquality.pmg(currentReport.ReportMode, StringTable.GetString(321358)))
						{
							if (KeyChecker.ppa(currentReport.AlternateThresholds, CultureTags.NormalizeCulture(sampleName)))
							{
								string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(currentReport.AlternateThresholds, CultureTags.NormalizeCulture(sampleName)), StringTable.GetString(321353)));
								if (NumberParser2.ParseFloat(sampleSize) < NumberParser2.ParseFloat(limit))
								{
									continue;
								}
							}
						}
						else if (KeyChecker.ppa(currentReport.Thresholds, CultureTags.NormalizeCulture(sampleName)))
						{
							string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(currentReport.Thresholds, CultureTags.NormalizeCulture(sampleName)), StringTable.GetString(321353)));
							if (NumberParser2.ParseFloat(sampleSize) < NumberParser2.ParseFloat(limit))
							{
								continue;
							}
						}

						// orderKey joins the record key and the sample id with a separator, and
						// the same key is checked against MappedKeys, PrimaryKeys and
						// SecondaryKeys.
						string orderKey = StringJoiner.ConcatThree(recordKey, StringTable.GetString(320490), sampleId);
						// For sample ids present in currentReport.MappedKeys, the type is collapsed to
						// one of two values before the primary/secondary split below.
						if (KeyChecker.ppa(currentReport.MappedKeys, orderKey))
						{
							if (StringEquality.pmg(sampleType, StringTable.GetString(321329)) || StringEquality.pmg(sampleType, StringTable.GetString(321291)) || StringEquality.pmg(sampleType, StringTable.GetString(321289)) || StringEquality.pmg(sampleType, StringTable.GetString(321269)))
							{
								sampleType = StringTable.GetString(321269);
							}
							else
							{
								sampleType = StringTable.GetString(321264);
							}
						}

						// Every sample name that passes the thresholds is added to fieldMap once.
						if (!SelfInstanceHolder403.rrv(fieldMap, sampleName))
						{
							SelfInstanceHolder073.qsh(fieldMap, sampleName, StringTable.GetString(321100));
						}
						string ratingCode = StringTable.GetString(321098);
						if (StringEquality.pmg(sampleType, StringTable.GetString(321329)) || StringEquality.pmg(sampleType, StringTable.GetString(321291)) || StringEquality.pmg(sampleType, StringTable.GetString(321289)))
						{
							ratingCode = StringTable.GetString(321084);
						}
						string flags = "";
						string statusText = "";
						string categoryLabel = "";
						// flags collects one marker for each non-blank field of the first matching
						// order record; categoryLabel and statusText stay empty when the order
						// query fails.
						string orderQuery = FormatJoiner.phc(StringTable.GetString(321082), recordKey, StringTable.GetString(321043), sampleId);
						if (queryEngine.LoadOrders(ref details, orderQuery, "", ConstantProvider.ohc(1) != 0))
						{
							Hashtable orderRecord = (Hashtable)ListAccess.qdb(details, ConstantProvider.ohc(1));
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(321012)))), ""))
							{
								flags = StringAppender.ovq(flags, StringTable.GetString(321006));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(320992)))), ""))
							{
								flags = StringAppender.ovq(flags, StringTable.GetString(320983));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(320963)))), ""))
							{
								flags = StringAppender.ovq(flags, StringTable.GetString(326518));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRecord, StringTable.GetString(326504)))), ""))
							{
								flags = StringAppender.ovq(flags, StringTable.GetString(326489));
							}
							categoryLabel = CultureTags.GetCategoryLabel(sampleName, sampleType, recordCategory, currentReport.Culture);
							statusText = statusResolver.ResolveStatus(orderRecord, recordCategory, currentReport, categoryLabel);
						}

						double factor = ConstantProvider.ohf(1);
						double sizeValue = NumberParser2.ParseDouble(sampleSize);
						double correction = CultureTags.GetFactor(sampleName, subItem, sampleType, currentReport);
						// scale falls with the square of the sample size: doubling sizeValue while
						// the other terms stay the same divides scale by four.
						double scale = baseValue * ConstantProvider.ohf(127) / (sizeValue * sizeValue) * factor * correction;
						// With a weight limit, scale becomes ohe(108) divided by weightLimit, and
						// weightLimit was multiplied by that same constant, so a raw limit of 4
						// gives a scale of 0.25, apart from float rounding.
						if (weightLimit > ConstantProvider.ohe(0))
						{
							scale = ConstantProvider.ohe(108) / weightLimit;
						}
						Hashtable lossRates = cultureTags.GetShareTable(recordKey, sampleId, sampleName, sampleSize, sampleType, recordCategory);
						double firstRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lossRates, StringTable.GetString(326481))));
						double secondRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lossRates, StringTable.GetString(326457))));
						double thirdRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lossRates, StringTable.GetString(326414))));
						double amount;
						// For two layout types, the last entry of the sample is only the input to
						// ScenarioCalculator.BuildPrimaryBreakdown, and the amount used is the
						// breakdown's 326380 entry; other layouts use the last entry directly.
						if (currentReport.LayoutType == ConstantProvider.ohc(3) || currentReport.LayoutType == ConstantProvider.ohc(2))
						{
							bool isFirstGroup = ConstantProvider.ohc(1) != 0;
							if (groupIndex == 0)
							{
								isFirstGroup = ConstantProvider.ohc(3) != 0;
							}
							amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(sample, checked(ListCounter.qdr(sample) - ConstantProvider.ohc(3)))));
							CacheClearer.qgf(breakdown);
							breakdown = calculator.BuildPrimaryBreakdown(currentReport, isFirstGroup, amount, baseValue, correction, sampleName, subItem, statusText, groupName, itemId, flags, categoryLabel, ratingCode, sampleSize, sampleType, weightLimit);
							amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326380));
						}
						else
						{
							amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(sample, checked(ListCounter.qdr(sample) - ConstantProvider.ohc(3)))));
						}
						// The three rates are each divided by the same constant and then
						// subtracted as fractions of the same starting amount, so the deductions
						// do not compound: the remainder is amount times one minus the sum of the
						// three fractions.
						double firstLoss = amount * (firstRate / ConstantProvider.ohf(6));
						double secondLoss = amount * (secondRate / ConstantProvider.ohf(6));
						double thirdLoss = amount * (thirdRate / ConstantProvider.ohf(6));
						amount = amount - thirdLoss - secondLoss - firstLoss;
						amount *= scale;
						if (StringEquality.pmg(recordMode, StringTable.GetString(321102)))
						{
							amount *= ConstantProvider.ohf(8);
						}

						// The first test makes a sample primary unless its type is the 321269
						// value and orderKey is not in PrimaryKeys; for a sample of the 321264
						// type that passed, the result is then replaced by whether orderKey is in
						// SecondaryKeys.
						bool inPrimaryOrders = ListContains.qdl(currentReport.PrimaryKeys, orderKey);
						bool inSecondaryOrders = ListContains.qdl(currentReport.SecondaryKeys, orderKey);
						bool isPrimary = StringComparer2.pho(sampleType, StringTable.GetString(321269)) || inPrimaryOrders;
						if (isPrimary && !StringComparer2.pho(sampleType, StringTable.GetString(321264)))
						{
							isPrimary = StringEquality.pmg(sampleType, StringTable.GetString(321264)) && inSecondaryOrders;
						}
						// Exactly one of primaryAmount and secondaryAmount receives the amount;
						// the other keeps its initial value, so each sample's amount lands on one
						// side.
						double primaryAmount = ConstantProvider.ohf(0);
						double secondaryAmount = ConstantProvider.ohf(0);
						if (isPrimary)
						{
							primaryAmount = amount;
						}
						else
						{
							secondaryAmount = amount;
						}

						// The four flags choose which keys a sample feeds: its own name, the
						// 326666 key, or one of the two remainder keys; membership in an order
						// list can turn on a flag for any sample type.
						bool addMain = StringEquality.pmg(sampleType, StringTable.GetString(321100)) || StringEquality.pmg(sampleType, StringTable.GetString(326736)) || StringEquality.pmg(sampleType, StringTable.GetString(326704)) || StringEquality.pmg(sampleType, StringTable.GetString(326699)) || inSecondaryOrders;
						bool addSecondary = StringEquality.pmg(sampleType, StringTable.GetString(321329)) || StringEquality.pmg(sampleType, StringTable.GetString(321291)) || StringEquality.pmg(sampleType, StringTable.GetString(321289)) || inPrimaryOrders;
						bool addFirstRemainder = StringEquality.pmg(sampleType, StringTable.GetString(321269)) && !inPrimaryOrders;
						bool addSecondRemainder = StringEquality.pmg(sampleType, StringTable.GetString(321264)) && !inSecondaryOrders;
						double baseAmount = baseValue * correction;

						// The sample first goes into the bucket that CultureTags.GetBucketIndex
						// picks for its size, then into the fixed buckets below, each of which is
						// gated by one flag.
						Hashtable values = SelfInstanceHolder113.qvj(bucketValues, CultureTags.GetBucketIndex(sampleSize));
						if (addMain)
						{
							AddValue(ref values, sampleName, primaryAmount);
						}
						if (addSecondary)
						{
							AddValue(ref values, StringTable.GetString(326666), primaryAmount);
						}
						if (addFirstRemainder)
						{
							AddValue(ref values, StringTable.GetString(324567), secondaryAmount);
						}
						if (addSecondRemainder)
						{
							AddValue(ref values, StringTable.GetString(265820), secondaryAmount);
						}

						values = SelfInstanceHolder113.qvj(bucketValues, ConstantProvider.ohc(172));
						if (addMain)
						{
							AddValue(ref values, sampleName, primaryAmount);
						}

						values = SelfInstanceHolder113.qvj(bucketValues, ConstantProvider.ohc(332));
						if (addSecondary)
						{
							AddValue(ref values, sampleName, primaryAmount);
							AddValue(ref values, StringTable.GetString(326666), primaryAmount);
							bkj.soo(values, StringTable.GetString(265729));
						}

						values = SelfInstanceHolder113.qvj(bucketValues, ConstantProvider.ohc(333));
						if (addFirstRemainder)
						{
							AddValue(ref values, sampleName, secondaryAmount);
							AddValue(ref values, StringTable.GetString(324567), secondaryAmount);
							bkj.soo(values, StringTable.GetString(265729));
						}

						values = SelfInstanceHolder113.qvj(bucketValues, ConstantProvider.ohc(334));
						if (addSecondRemainder)
						{
							AddValue(ref values, sampleName, secondaryAmount);
							AddValue(ref values, StringTable.GetString(265820), secondaryAmount);
							bkj.soo(values, StringTable.GetString(265729));
						}

						// A sample is added to every bucket whose limit is below its size, so
						// these tables hold cumulative totals above each limit; bucketBase
						// receives baseValue times correction under the same keys.
						for (int k = 0; k < bucketKeys.Length; k++)
						{
							values = SelfInstanceHolder113.qvj(bucketValues, bucketKeys[k]);
							Hashtable baseValues = SelfInstanceHolder113.qvj(bucketBase, bucketKeys[k]);
							if (sizeValue <= bucketLimits[k])
							{
								continue;
							}
							if (addMain)
							{
								AddValue(ref values, sampleName, primaryAmount);
								AddValue(ref baseValues, sampleName, baseAmount);
							}
							if (addSecondary)
							{
								AddValue(ref values, StringTable.GetString(326666), primaryAmount);
								AddValue(ref baseValues, StringTable.GetString(326666), baseAmount);
							}
							if (addFirstRemainder)
							{
								AddValue(ref values, StringTable.GetString(324567), secondaryAmount);
								AddValue(ref baseValues, StringTable.GetString(324567), baseAmount);
							}
							if (addSecondRemainder)
							{
								AddValue(ref values, StringTable.GetString(265820), secondaryAmount);
								AddValue(ref baseValues, StringTable.GetString(265820), baseAmount);
							}
						}
					}
				}
			}

			// Each bucket total is divided by this sub-item's matchCount and multiplied by its
			// subTotal before being added to bucketShares; for example, a total of 30 over 3
			// matches with subTotal 2 adds 20.
			foreach (int bucket in KeyCollectionFactory.svf(bucketValues))
			{
				Hashtable bucketTotals = SelfInstanceHolder113.qvj(bucketValues, bucket);
				if (!bnv.svn(bucketShares, bucket))
				{
					DictionaryValueSetter.svp(bucketShares, bucket, HashtableFactory.qer());
				}
				Hashtable shareValues = SelfInstanceHolder113.qvj(bucketShares, bucket);
				foreach (string name in EnumerableSource.qbx(bucketTotals))
				{
					double share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucketTotals, name))) / matchCount;
					share *= subTotal;
					AddShare(ref shareValues, name, share);
				}
			}
			// The per-sub-item tables are replaced with fresh ones, so the next sub-item's sums
			// are weighted only by its own matchCount and subTotal.
			ListReset.svr(bucketValues);
			ListReset.svr(bucketBase);
			bucketValues = CreateBuckets();
			bucketBase = CreateBuckets();
		}

		// groupIndex advances once per call; DrawHeader and RenderPage's group check both read the
		// new value.
		groupIndex = checked(groupIndex + ConstantProvider.ohc(3));
		grandTotal = groupTotal;
		currentReport.TitlePrinter.gqa(ref pageValues);
		Hashtable ratios = HashtableFactory.qer();
		ListReset.svr(bucketRatios);
		// Dividing each accumulated share by grandTotal gives a subTotal-weighted average; for
		// example, per-match sums of 10 and 20 with subTotals 1 and 3 give shares 10 and 60, and a
		// ratio of 70 / 4 = 17.5.
		foreach (int bucket in KeyCollectionFactory.svf(bucketShares))
		{
			Hashtable shareValues = SelfInstanceHolder113.qvj(bucketShares, bucket);
			// ratios is a single scratch table that is cleared for each bucket; bucketRatios
			// receives HashtableCopier.qhj's result for each bucket instead of ratios itself.
			HashtableClearer.qev(ratios);
			foreach (string name in EnumerableSource.qbx(shareValues))
			{
				double ratio = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareValues, name)));
				ratio /= grandTotal;
				HashtableWriter.qbp(ratios, name, NumberParser2.FormatDouble(ratio, StringTable.GetString(269189)));
			}
			DictionaryValueSetter.svp(bucketRatios, bucket, HashtableCopier.qhj(ratios));
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(269041), ValueCollector.svt(bucketRatios));
		// recordCount covers every record seen for every sub-item, matched or not, and DrawHeader
		// prints it.
		recordCount = checked(matchedTotal + otherTotal);
	}

	/// <summary>
	/// Adds amount to the value under key and also to the running total under the 287125 key,
	/// unless the key is one of three excluded keys. For example, adding 5 and then 3 under one key
	/// leaves 8 there and 8 in the total. Passing the total key itself returns at once and changes
	/// nothing.
	/// </summary>
	private void AddValue(ref Hashtable values, string key, double amount)
	{
		double current = ConstantProvider.ohf(0);
		if (StringEquality.pmg(key, StringTable.GetString(287125)))
		{
			return;
		}
		if (KeyChecker.ppa(values, key))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, key)));
			current += amount;
			HashtableWriter2.pfw(values, key, SelfInstanceHolder020.qof(ref current));
		}
		else
		{
			HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref amount));
		}
		// Amounts under the three excluded keys are kept by themselves and are not added to the
		// running total.
		if (StringEquality.pmg(key, StringTable.GetString(287094)) || StringEquality.pmg(key, StringTable.GetString(287089)) || StringEquality.pmg(key, StringTable.GetString(287086)))
		{
			return;
		}
		if (KeyChecker.ppa(values, StringTable.GetString(287125)))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(287125))));
			current += amount;
			HashtableWriter2.pfw(values, StringTable.GetString(287125), SelfInstanceHolder020.qof(ref current));
			return;
		}
		HashtableWriter.qbp(values, StringTable.GetString(287125), SelfInstanceHolder020.qof(ref amount));
	}

	/// <summary>
	/// Adds amount to the value under key, creating the entry on first use; unlike AddValue, it
	/// keeps no running total.
	/// </summary>
	private void AddShare(ref Hashtable values, string key, double amount)
	{
		double current = ConstantProvider.ohf(0);
		if (KeyChecker.ppa(values, key))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(values, key)));
			current += amount;
			HashtableWriter2.pfw(values, key, SelfInstanceHolder020.qof(ref current));
			return;
		}
		HashtableWriter.qbp(values, key, SelfInstanceHolder020.qof(ref amount));
	}

	internal Font FontRegular;

	internal Font FontBold;

	internal Font FontSmall;

	/// <summary>
	/// Sorted distinct item ids; itemIndex points at the item being printed.
	/// </summary>
	private List<string> itemIds;

	/// <summary>
	/// Values for the page being drawn: ComputeItem fills it, the draw methods read it, and in
	/// replay mode it is replaced by a cached table from pageItems.
	/// </summary>
	private Hashtable pageValues;

	/// <summary>
	/// Scratch field overwritten by each record loop; no value in it survives from one loop to the
	/// next.
	/// </summary>
	private Hashtable currentRecord;

	private Hashtable detailRecord;

	private Hashtable summaryTable;

	/// <summary>
	/// Column order for the table, built once per instance: configured data columns first, then the
	/// four fixed keys.
	/// </summary>
	private ArrayList columnKeys;

	/// <summary>
	/// Group keys of the current item, rebuilt by ComputeItem; their count decides when RenderPage
	/// moves to the next item.
	/// </summary>
	private ArrayList groupKeys;

	/// <summary>
	/// Group names in the sorted order of currentReport.GroupTotals; groupIndex minus an offset
	/// selects one of them.
	/// </summary>
	private ArrayList groupNames;

	/// <summary>
	/// Ordered set of names; the column build and ComputeItem each clear it and then add each name
	/// once.
	/// </summary>
	private OrderedDictionary fieldMap;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedValues;

	/// <summary>
	/// Cached pageValues for each page number, written in compute mode and read back in replay
	/// mode.
	/// </summary>
	internal Dictionary<int, Hashtable> pageItems;

	private int recordCount;

	/// <summary>
	/// Position within the current item's groups; 0 means the combined first page, and each
	/// ComputeItem call advances it.
	/// </summary>
	private int groupIndex;

	/// <summary>
	/// Sum of the subTotals used for the current page; it is the divisor for every bucket ratio and
	/// appears in the header's group text.
	/// </summary>
	private float groupTotal;

	/// <summary>
	/// Reassigned together with itemIndex and pageCounter when a pass ends; exposed through
	/// IsComplete.
	/// </summary>
	internal bool IsFinished;

	/// <summary>
	/// Shared scratch text for the draw methods; each cell assigns it before it is drawn.
	/// </summary>
	private string cellText;

	private string currentId;

	private float leftEdge;

	/// <summary>
	/// Vertical drawing position; each draw step moves it down, and Position exposes it.
	/// </summary>
	internal float CurrentY;

	private float rowHeight;

	private float firstColumnWidth;

	private float secondColumnWidth;

	private float thirdColumnWidth;

	private float fourthColumnWidth;

	private float cellHeight;

	private float headerBottom;

	private float headerTop;

	internal int itemIndex;

	internal int columnCount;

	/// <summary>
	/// Page number for the current pass; it is the key into pageItems and is reset when a pass
	/// ends.
	/// </summary>
	internal int pageCounter;

	private bool isFirstPage;

	internal Pen linePen;

	internal Pen boldLinePen;

	internal Pen thinLinePen;

	internal Color backColor;

	/// <summary>
	/// Report settings and source data; UseStoredPages decides between the compute and replay
	/// modes.
	/// </summary>
	internal ReportModel currentReport;

	/// <summary>
	/// Runs the item, order, history and record-map queries; each query fills the list passed by
	/// ref and returns whether it succeeded.
	/// </summary>
	internal RecordLoader queryEngine;

	private SolidBrush headerBrush;

	private SolidBrush shadeBrush;

	/// <summary>
	/// Entry point for a PrintPage handler; it forwards to RenderPage with the same event
	/// arguments.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
	internal bool IsComplete => IsFinished;
	internal float Position => CurrentY;

	/// <summary>
	/// Returns a new bucket table on each call; ComputeItem calls it for every sub-item so earlier
	/// sums never carry over.
	/// </summary>
	private SortedDictionary<int, Hashtable> CreateBuckets() => ReportPrinter.BuildBucketTable(339, 0);
}
