/*
 * Prints a grouped report one page per call from a print-page handler. RenderPage loads the sorted
 * group list and the summary column keys on first use, then gives each group one or more pages. In
 * build mode BuildGroupData clears pageData and fills it with bucketed, averaged totals for the
 * group. DrawHeader then draws the title and the group header line and adds its own values to
 * pageData, and DrawSummary draws the column table and bucket rows from pageData; the finished
 * pageData is snapshotted into pageRows. In replay mode (printContext.UseStoredPages) the same
 * drawing methods read those snapshots instead of querying, so rowIndex, pageIndex and
 * subtotalIndex carry state between calls and pages must be requested in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter4
{
	internal Font BodyFont;

	internal Font BoldFont;

	internal Font FooterFont;

	/// <summary>
	/// Distinct, trimmed group names read from the item rows and sorted with ColumnSorter. They are
	/// filled once, while the list is still empty, and rowIndex walks through them.
	/// </summary>
	private List<string> groupKeys;

	/// <summary>
	/// Values for the page being built or replayed. BuildGroupData clears it and adds the bucket
	/// table; DrawHeader adds the group name, item count and subtotal caption with Hashtable.Add,
	/// which throws on a duplicate key.
	/// </summary>
	private Hashtable pageData;

	/// <summary>
	/// Scratch reference to the row being read in the current loop; it is overwritten by every loop
	/// that scans rows.
	/// </summary>
	private Hashtable currentRow;

	private Hashtable historyRow;

	private Hashtable spareTable;

	private ArrayList columnKeys;

	/// <summary>
	/// Preset values for the current group, in the same order as subtotalKeys, so index n in one
	/// list matches index n in the other. Both lists are cleared when RenderPage moves to the next
	/// group.
	/// </summary>
	private ArrayList subtotalValues;

	private ArrayList subtotalKeys;

	/// <summary>
	/// Distinct category codes. RenderPage fills it from the order rows to build the columns, then
	/// clears it before each group page, and BuildGroupData adds the codes it meets.
	/// </summary>
	private SortedDictionary<string, string> categoryMap;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> categoryTree;

	/// <summary>
	/// Snapshot of pageData for each page number, starting at 1 because pageIndex is incremented
	/// before a page is stored. Replay mode reads these back in the same order.
	/// </summary>
	internal Dictionary<int, Hashtable> pageRows;

	/// <summary>
	/// Number of items in the current group across both modes, set by BuildGroupData and printed by
	/// DrawHeader.
	/// </summary>
	private int itemCount;

	/// <summary>
	/// Pages built so far for the current group. BuildGroupData increments it before any data is
	/// loaded, so DrawHeader sees 1 on the first page of a group.
	/// </summary>
	private int subtotalIndex;

	/// <summary>
	/// Set to true when a full pass over all groups or all stored pages ends, and to false when
	/// replay starts again at page 1. IsComplete exposes it.
	/// </summary>
	internal bool hasMorePages;

	private ArrayList pendingLines;

	private string currentText;

	private string currentGroup;

	private string auxText1;

	private string auxText2;

	private string auxText3;

	internal string titleText;

	internal string subtitleText;

	internal string footerText;

	private float leftEdge;

	/// <summary>
	/// Running vertical drawing position. Each drawing step reads it and advances it, so the order
	/// of the drawing calls decides the layout.
	/// </summary>
	internal float yPosition;

	private float footerLineHeight;

	internal RecordLoader recordLoader;

	private float firstColumnWidth;

	private float secondColumnWidth;

	private float thirdColumnWidth;

	private float fourthColumnWidth;

	private float headerLineHeight;

	private float headerBottom;

	private bool pageStarted;

	private float headerTop;

	internal Pen linePen;

	internal Pen boldPen;

	internal Pen gridPen;

	/// <summary>
	/// Index into groupKeys of the group being built; it is reset to 0 when the last group is done.
	/// </summary>
	internal int rowIndex;

	internal int pageRowLimit;

	internal int pageLength;

	internal int lineLimit;

	internal int pageMargin;

	/// <summary>
	/// 1-based page number within the current pass; reset to 0 after the last page.
	/// </summary>
	internal int pageIndex;

	internal Color gridColor;

	internal Hashtable pageCache;

	private Hashtable auxTable1;

	private Hashtable auxTable2;

	internal string reportTitle;

	private ArrayList auxList;

	internal ReportModel printContext;

	private SolidBrush highlightBrush;

	private SolidBrush shadeBrush;

	/// <summary>
	/// Fields whose values are set here only change in the methods shown below, except for those
	/// the caller assigns directly.
	/// </summary>
	internal ReportPrinter4()
	{
		groupKeys = new List<string>();
		pageData = new Hashtable();
		currentRow = new Hashtable();
		historyRow = new Hashtable();
		spareTable = new Hashtable();
		columnKeys = new ArrayList();
		subtotalValues = new ArrayList();
		subtotalKeys = new ArrayList();
		categoryMap = new SortedDictionary<string, string>();
		categoryTree = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
		pageRows = new Dictionary<int, Hashtable>();
		pendingLines = new ArrayList();
		auxText1 = "";
		auxText2 = "";
		auxText3 = "";
		titleText = "";
		subtitleText = "";
		footerText = "";
		pageStarted = true;
		pageRowLimit = 8;
		pageLength = 8;
		lineLimit = 8;
		pageMargin = 2;
		gridColor = SelfInstanceHolder471.rxb();
		pageCache = new Hashtable();
		auxTable1 = new Hashtable();
		auxTable2 = new Hashtable();
		reportTitle = StringTable.GetString(170054);
		auxList = new ArrayList();
		highlightBrush = new SolidBrush(SelfInstanceHolder486.ryf());
		// Equal red, green and blue components, so this brush is a gray shade.
		shadeBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Prints one page per call. With printContext.UseStoredPages false it builds each page from data and
	/// caches it in pageRows; with UseStoredPages true it redraws the cached pages in order without querying
	/// again.
	/// </summary>
	internal void RenderPage(ref PrintPageEventArgs b)
	{
		// Reads the page margins once; the same bounds are read again just before the starting y
		// is computed.
		Rectangle margin = b.MarginBounds;
		ArrayList rows = new ArrayList();
		// Four fixed strings are measured in BodyFont to set the column width fields for this
		// page.
		SizeF size = b.Graphics.MeasureString(StringTable.GetString(170006), BodyFont);
		firstColumnWidth = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(170018), BodyFont);
		secondColumnWidth = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(170024), BodyFont);
		thirdColumnWidth = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(170013), BodyFont);
		fourthColumnWidth = size.Width;
		margin = b.MarginBounds;
		// Each page starts drawing at a y value that HeightCalculator.sni derives from the margin
		// rectangle.
		yPosition = HeightCalculator.sni(ref margin);
		// The group list is built only on the first call, while groupKeys is still empty. Rows
		// without the group column are skipped, and a name already present is not added a second
		// time.
		if (groupKeys.Count == 0)
		{
			if (recordLoader.LoadItems(ref rows, "", ""))
			{
				for (int i = 0; i < rows.Count; i = checked(i + 1))
				{
					currentRow = (Hashtable)rows[i];
					if (currentRow.ContainsKey(StringTable.GetString(170000)))
					{
						string groupName = StringTrimmer.pmy(ObjectToString.ovo(currentRow[StringTable.GetString(170000)]));
						if (!groupKeys.Contains(groupName))
						{
							groupKeys.Add(groupName);
						}
					}
				}
				groupKeys.Sort(new ColumnSorter());
			}
			else
			{
				// When the items cannot be loaded, a message is shown and PageEndMarker.sud ends
				// the page before anything is drawn.
				MessageDisplay.qef(StringTable.GetString(169995), StringTable.GetString(172023), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
				PageEndMarker.sud(b, true);
				return;
			}
		}
		// The summary columns are built only once. The category codes found in the order rows are
		// collected into categoryMap, and each one is inserted into labels at the position
		// printContext.ColumnOrder gives plus 3.
		if (columnKeys.Count == 0)
		{
			categoryMap.Clear();
			if (recordLoader.LoadOrders(ref rows, "", "", false))
			{
				for (int i = 0; i < rows.Count; i = checked(i + 1))
				{
					currentRow = (Hashtable)rows[i];
					if (currentRow.ContainsKey(StringTable.GetString(172017)))
					{
						string category = ObjectToString.ovo(currentRow[StringTable.GetString(172017)]);
						if (!categoryMap.ContainsKey(category))
						{
							categoryMap.Add(category, StringTable.GetString(172012));
						}
					}
				}
			}
			columnKeys.Clear();
			ArrayList labels = new ArrayList();
			foreach (string category in categoryMap.Keys)
			{
				CultureTags.InsertColumn(ref labels, checked(SelfInstanceHolder405.rrz(printContext.ColumnOrder, category) + 3), category, printContext);
			}
			// Labels that NullChecker.pgy rejects are dropped, and then four fixed keys are always
			// appended after the category columns.
			for (int i = 0; i < labels.Count; i = checked(i + 1))
			{
				if (!NullChecker.pgy(ObjectToString.ovo(labels[i])))
				{
					columnKeys.Add(labels[i]);
				}
			}
			columnKeys.Add(StringTable.GetString(172010));
			columnKeys.Add(StringTable.GetString(172002));
			columnKeys.Add(StringTable.GetString(171999));
			columnKeys.Add(StringTable.GetString(171996));
		}
		// Both counters advance before the mode is checked, so the page number used to store or
		// find a snapshot is 1 on the first page.
		pageIndex = checked(pageIndex + 1);
		printContext.PageCounter = checked(printContext.PageCounter + 1);
		if (!printContext.UseStoredPages)
		{
			// Build mode: the group at rowIndex is laid out. BuildGroupData must run before
			// DrawHeader, because it clears pageData and DrawHeader adds keys to it.
			if (rowIndex < groupKeys.Count)
			{
				currentGroup = ObjectToString.ovo(groupKeys[rowIndex]);
				categoryMap.Clear();
				itemCount = 0;
				BuildGroupData(currentGroup);
				DrawHeader(b);
				pageStarted = true;
				// DrawSummary runs only while b.HasMorePages is still false at this point, before
				// this call sets it below.
				if (!b.HasMorePages)
				{
					DrawSummary(b);
				}
				// Hashtable.Clone copies only the top-level table, so the snapshot keeps the
				// entries while pageData itself is cleared and refilled for the next page.
				pageRows[pageIndex] = (Hashtable)pageData.Clone();
				// Decides when a group is finished. With no presets the count is 0, and
				// subtotalIndex is 1 after the first page, so 0 equals 1 - 1 and the group takes
				// one page. With one preset the group also takes one page. With 3 presets the
				// pages have subtotalIndex 1, 2, 3 and 4, and after the fourth page 3 equals 4 -
				// 1, so rowIndex moves on.
				if (subtotalValues.Count == 1 || subtotalValues.Count == checked(subtotalIndex - 1))
				{
					rowIndex = checked(rowIndex + 1);
					subtotalIndex = 0;
					subtotalValues.Clear();
					subtotalKeys.Clear();
				}
				b.HasMorePages = true;
			}
			// After the last group the counters return to 0 and hasMorePages is set to true, which
			// marks the end of the pass.
			if (rowIndex == groupKeys.Count)
			{
				rowIndex = 0;
				pageIndex = 0;
				hasMorePages = true;
			}
			return;
		}
		// Replay mode: page 1 clears the completion flag that the previous pass left set.
		if (pageIndex == 1)
		{
			hasMorePages = false;
		}
		// A page is drawn only while a snapshot exists for it; pageData then refers to the stored
		// table, not to a copy.
		if (checked(pageIndex - 1) < pageRows.Count)
		{
			pageData = pageRows[pageIndex];
			DrawHeader(b);
			pageStarted = true;
			if (!b.HasMorePages)
			{
				DrawSummary(b);
			}
			// More pages are requested until the page number reaches the number of snapshots. For
			// example, with 5 stored pages, page 5 does not set HasMorePages and resets the
			// counters.
			if (pageIndex != pageRows.Count)
			{
				b.HasMorePages = true;
			}
		}
		if (pageIndex == pageRows.Count)
		{
			rowIndex = 0;
			pageIndex = 0;
			hasMorePages = true;
		}
	}

	/// <summary>
	/// Draws the report title through TitlePrinter.gqc and then a single header line of cells: a
	/// label, the group name, a description, the item count and a subtotal caption. In build mode
	/// it records the group name, item count and caption in pageData; in replay mode it reads them
	/// back from pageData.
	/// </summary>
	private void DrawHeader(PrintPageEventArgs b)
	{
		// The shared writer draws onto this page's Graphics, so it must be pointed at b.Graphics
		// before any text is measured or drawn.
		PrintContext.muj.eaq = b.Graphics;
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		float left = MarginMath.sur(margins);
		StringFormat format = new StringFormat();
		format.Alignment = StringAlignment.Center;
		leftEdge = MarginMath.sur(margins);
		headerTop = yPosition;
		currentText = StringTable.GetString(171607);
		// The height of this sample text sets the line height used for the two line feeds at the
		// end.
		SizeF size = writer.ebf(currentText, BodyFont);
		headerLineHeight = size.Height;
		float lineHeight = size.Height;
		// The title block is drawn first, and its returned y becomes the top of the header line.
		yPosition = printContext.TitlePrinter.gqc(StringTable.GetString(171631), b, BodyFont, BoldFont, highlightBrush, shadeBrush, linePen, yPosition, pageIndex, false);
		format.Alignment = StringAlignment.Near;
		float x = left;
		if (!printContext.UseStoredPages)
		{
			pageData.Add(StringTable.GetString(171509), currentGroup);
		}
		else
		{
			currentGroup = ObjectToString.ovo(pageData[StringTable.GetString(171509)]);
		}
		string groupName = currentGroup;
		ArrayList records = new ArrayList();
		string description = "";
		// The description comes from the first record matched by a filter built around the group
		// name; it stays empty when nothing is found or the load fails.
		string filter = StringJoiner.ConcatThree(StringTable.GetString(171500), groupName, StringTable.GetString(171488));
		if (recordLoader.FillRecordMaps(ref records, StringTable.GetString(171486), StringTable.GetString(171475), filter, false) && records.Count > 0)
		{
			Hashtable record = (Hashtable)records[0];
			description = ObjectToString.ovo(record[StringTable.GetString(171465)]);
		}
		currentText = StringTable.GetString(171448);
		size = writer.ebf(currentText, BodyFont);
		// Each label cell follows the same pattern: fill it with a brush, outline it, draw the
		// text, then move x by the measured text width. Value cells are outlined but not filled.
		writer.ebc(highlightBrush, x, yPosition, size.Width, size.Height);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		x += size.Width;
		currentText = StringTable.GetString(171399);
		size = writer.ebf(currentText, BodyFont);
		writer.ebc(shadeBrush, x, yPosition, size.Width, size.Height);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		x += size.Width;
		currentText = StringAppender.ovq(ObjectToString.ovo(groupName), StringTable.GetString(171425));
		size = writer.ebf(currentText, BodyFont);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		// Extra horizontal space separates one label and value pair from the next.
		x = x + size.Width + ConstantProvider.ohe(11);
		currentText = StringTable.GetString(171438);
		size = writer.ebf(currentText, BodyFont);
		writer.ebc(shadeBrush, x, yPosition, size.Width, size.Height);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		x += size.Width;
		currentText = description;
		size = writer.ebf(currentText, BodyFont);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		x = x + size.Width + ConstantProvider.ohe(11);
		currentText = StringTable.GetString(171414);
		size = writer.ebf(currentText, BodyFont);
		writer.ebc(shadeBrush, x, yPosition, size.Width, size.Height);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		x += size.Width;
		if (!printContext.UseStoredPages)
		{
			currentText = IntToString.pvz(ref itemCount);
			pageData.Add(StringTable.GetString(171392), currentText);
		}
		else
		{
			currentText = ObjectToString.ovo(pageData[StringTable.GetString(171392)]);
		}
		size = writer.ebf(currentText, BodyFont);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		x = x + size.Width + ConstantProvider.ohe(11);
		currentText = StringTable.GetString(171380);
		size = writer.ebf(currentText, BodyFont);
		writer.ebc(shadeBrush, x, yPosition, size.Width, size.Height);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		x += size.Width;
		if (!printContext.UseStoredPages)
		{
			// On the first page of a group that has presets, the caption shows the sum of all the
			// preset values, passed through Rounder.qih with 1. For example, presets of 1.25 and
			// 2.5 sum to 3.75 before that call.
			if (printContext.GroupPresets.ContainsKey(currentGroup) && subtotalIndex == 1)
			{
				float total = ConstantProvider.ohe(0);
				Hashtable groupTotals = (Hashtable)printContext.GroupPresets[currentGroup];
				foreach (string key in groupTotals.Keys)
				{
					total += NumberParser2.ParseFloat(ObjectToString.ovo(groupTotals[key]));
				}
				total = (float)Rounder.qih(total, 1);
				currentText = StringAppender.ovq(StringTable.GetString(171374), NumberParser2.FormatFloat(total, StringTable.GetString(171351)));
			}
			else if (subtotalIndex > 1 && subtotalKeys.Count > checked(subtotalIndex - 2))
			{
				string subtotalKey = ObjectToString.ovo(subtotalKeys[checked(subtotalIndex - 2)]);
				currentText = StringJoiner2.pke(new string[5]
				{
					subtotalKey,
					StringTable.GetString(171348),
					CultureTags.GetGroupLabel(printContext, subtotalKey),
					StringTable.GetString(171301),
					ObjectToString.ovo(subtotalValues[checked(subtotalIndex - 2)])
				});
			}
			pageData.Add(StringTable.GetString(183433), currentText);
		}
		else
		{
			currentText = ObjectToString.ovo(pageData[StringTable.GetString(183433)]);
		}
		size = writer.ebf(currentText, BodyFont);
		writer.ebd(linePen, x, yPosition, size.Width, size.Height);
		writer.ebe(currentText, BodyFont, BrushProvider.qmb(), x, yPosition, format);
		// Two line feeds leave a blank line below the header, and headerBottom records the y where
		// the summary starts.
		yPosition += lineHeight;
		yPosition += lineHeight;
		headerBottom = yPosition;
	}

	/// <summary>
	/// Draws the summary table below the header. TitlePrinter.gqb draws the column heading row from
	/// columnKeys, then the fixed row part follows, then one row for each bucket in the bucket
	/// table stored in pageData.
	/// </summary>
	private void DrawSummary(PrintPageEventArgs b)
	{
		PrintContext.muj.eaq = b.Graphics;
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		float x = MarginMath.sur(margins);
		StringFormat valueFormat = new StringFormat();
		StringFormat labelFormat = new StringFormat();
		valueFormat.Alignment = StringAlignment.Far;
		labelFormat.Alignment = StringAlignment.Near;
		Hashtable values = null;
		string[] rowTitles = new string[6]
		{
			StringTable.GetString(187979),
			StringTable.GetString(187960),
			StringTable.GetString(187952),
			StringTable.GetString(187943),
			StringTable.GetString(187935),
			StringTable.GetString(187927)
		};
		string[] bucketLabels = new string[9]
		{
			StringTable.GetString(180819),
			StringTable.GetString(180801),
			StringTable.GetString(188034),
			StringTable.GetString(188016),
			StringTable.GetString(188009),
			StringTable.GetString(188003),
			StringTable.GetString(187997),
			StringTable.GetString(187991),
			StringTable.GetString(187985)
		};
		string[] rowKeys = new string[6]
		{
			"",
			StringTable.GetString(187915),
			StringTable.GetString(187908),
			StringTable.GetString(187900),
			StringTable.GetString(187892),
			""
		};
		string[] rowCaptions = new string[6]
		{
			"",
			StringTable.GetString(187882),
			StringTable.GetString(187882),
			StringTable.GetString(187882),
			StringTable.GetString(187875),
			""
		};
		currentText = StringTable.GetString(187873);
		SizeF size = writer.ebf(currentText, FooterFont);
		float labelWidth = size.Width;
		footerLineHeight = size.Height;
		// Each value cell is a fixed fraction of the width of the measured label text, and the
		// label column is that width plus a further fraction of a cell.
		float cellWidth = labelWidth / ConstantProvider.ohe(163);
		x = x + labelWidth + cellWidth / ConstantProvider.ohe(157);
		string caption = StringTable.GetString(187917);
		// The heading caption switches to another text when the configuration value for the
		// current group matches a given string.
		if (StringEquality.pmg(ConfigReader.qhb(printContext.dsk, currentGroup), StringTable.GetString(187858)))
		{
			caption = StringTable.GetString(187856);
		}
		yPosition = printContext.TitlePrinter.gqb(b, BodyFont, BoldFont, highlightBrush, linePen, pageData, columnKeys, yPosition, 0, cellWidth, labelWidth, x, caption);
		// The loop starts at row 5 of six, so it makes a single pass. A row whose key is empty
		// gets only a filled label cell; a row with a key would also draw a caption and one value
		// cell for each column from the table stored under that key.
		for (int rowNumber = 5; rowNumber < rowTitles.Length; rowNumber = checked(rowNumber + 1))
		{
			x = MarginMath.sur(margins);
			currentText = rowTitles[rowNumber];
			if (StringEquality.pmg(rowKeys[rowNumber], ""))
			{
				writer.ebc(highlightBrush, x, yPosition, labelWidth + cellWidth / ConstantProvider.ohe(157), footerLineHeight);
			}
			writer.ebd(linePen, x, yPosition, labelWidth + cellWidth / ConstantProvider.ohe(157), footerLineHeight);
			writer.ebe(currentText, FooterFont, BrushProvider.qmb(), x, yPosition, labelFormat);
			x += labelWidth;
			if (StringComparer2.pho(rowKeys[rowNumber], ""))
			{
				currentText = rowCaptions[rowNumber];
				writer.ebe(currentText, FooterFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(157), yPosition, valueFormat);
				x += cellWidth / ConstantProvider.ohe(157);
				currentText = rowKeys[rowNumber];
				values = (Hashtable)pageData[currentText];
				for (int column = 0; column < columnKeys.Count; column = checked(column + 1))
				{
					currentText = ObjectToString.ovo(columnKeys[column]);
					// For rows 1 to 4, every column after the third is looked up by its
					// culture-normalized name, matching how those keys are stored.
					if (rowNumber > 0 && rowNumber < 5 && column > 2)
					{
						currentText = CultureTags.NormalizeCulture(currentText);
					}
					if (values.ContainsKey(currentText))
					{
						currentText = ObjectToString.ovo(values[currentText]);
						// Values equal to any of these four strings print as empty cells, and so
						// does a column missing from the table.
						if (StringEquality.pmg(currentText, StringTable.GetString(187852)) || StringEquality.pmg(currentText, StringTable.GetString(187844)) || StringEquality.pmg(currentText, StringTable.GetString(187833)) || StringEquality.pmg(currentText, StringTable.GetString(187831)))
						{
							currentText = "";
						}
					}
					else
					{
						currentText = "";
					}
					if (rowNumber < ConstantProvider.ohc(121))
					{
						writer.ebd(linePen, x, yPosition, cellWidth, footerLineHeight);
					}
					writer.ebe(currentText, FooterFont, BrushProvider.qmb(), x + cellWidth, yPosition, valueFormat);
					x += cellWidth;
				}
			}
			yPosition += footerLineHeight;
		}
		// The bucket table is read back as a SortedDictionary, so the rows come out in ascending
		// bucket number.
		SortedDictionary<int, Hashtable> buckets = (SortedDictionary<int, Hashtable>)pageData[StringTable.GetString(187823)];
		foreach (int bucketKey in buckets.Keys)
		{
			int bucket = bucketKey;
			x = MarginMath.sur(margins);
			currentText = IntToString.pvz(ref bucket);
			// Before the bucket equal to ohc(330), a caption line is printed in the value area,
			// and the row then starts on the next line.
			if (bucket == ConstantProvider.ohc(330))
			{
				x = x + labelWidth + cellWidth / ConstantProvider.ohe(157);
				writer.ebe(StringTable.GetString(187812), FooterFont, BrushProvider.qmb(), x, yPosition, labelFormat);
				yPosition += footerLineHeight;
				x = MarginMath.sur(margins);
			}
			// Buckets above ohc(331) take their label from bucketLabels, offset by ohc(172), and
			// are shaded; the others print their number as the label.
			if (bucket > ConstantProvider.ohc(331))
			{
				currentText = bucketLabels[checked(bucket - ConstantProvider.ohc(172))];
				writer.ebc(shadeBrush, x, yPosition, labelWidth + cellWidth / ConstantProvider.ohe(157), footerLineHeight);
			}
			writer.ebd(linePen, x, yPosition, labelWidth + cellWidth / ConstantProvider.ohe(157), footerLineHeight);
			writer.ebe(currentText, FooterFont, BrushProvider.qmb(), x, yPosition, labelFormat);
			x = x + labelWidth + cellWidth / ConstantProvider.ohe(157);
			values = buckets[bucket];
			for (int column = 0; column < columnKeys.Count; column = checked(column + 1))
			{
				currentText = "";
				string columnKey = ObjectToString.ovo(columnKeys[column]);
				// One column key is looked up in the bucket under the text of the first bucket
				// label instead of its own name.
				if (StringEquality.pmg(columnKey, StringTable.GetString(187766)))
				{
					columnKey = StringTable.GetString(180819);
				}
				if (values.ContainsKey(columnKey))
				{
					currentText = ObjectToString.ovo(values[columnKey]);
					if (StringEquality.pmg(currentText, StringTable.GetString(187852)) || StringEquality.pmg(currentText, StringTable.GetString(187844)) || StringEquality.pmg(currentText, StringTable.GetString(187833)) || StringEquality.pmg(currentText, StringTable.GetString(187754)) || StringEquality.pmg(currentText, StringTable.GetString(187831)))
					{
						currentText = "";
					}
				}
				if (bucket > ConstantProvider.ohc(331))
				{
					writer.ebc(shadeBrush, x, yPosition, cellWidth, footerLineHeight);
				}
				writer.ebd(linePen, x, yPosition, cellWidth, footerLineHeight);
				writer.ebe(currentText, FooterFont, BrushProvider.qmb(), x + cellWidth, yPosition, valueFormat);
				x += cellWidth;
			}
			yPosition += footerLineHeight;
		}
	}

	/// <summary>
	/// Clears pageData and rebuilds it for one group. Each first-mode item that has size rows in
	/// printContext.ItemLines adds an amount for each qualifying size row to several numbered
	/// buckets. Every bucket total is then divided by the number of first-mode items, and the
	/// averaged buckets are stored in pageData.
	/// </summary>
	private void BuildGroupData(string groupKey)
	{
		ArrayList items = new ArrayList();
		ArrayList lookup = new ArrayList();
		ArrayList sizeRow = null;
		Hashtable totals;
		Hashtable secondaryTotals;
		SortedDictionary<int, Hashtable> averagedBuckets = new SortedDictionary<int, Hashtable>();
		Dictionary<string, double> breakdown = new Dictionary<string, double>();
		string query = "";
		string entryType = "";
		string itemId = "";
		string itemMode = "";
		string categoryCode = "";
		string sizeText = "";
		string itemClass = "";
		string statusCode = "";
		string entryId = "";
		string statusLabel = "";
		string flags = "";
		string categoryLabel = "";
		string subtotalKey = "";
		string stageLabel = "";
		int firstModeCount = 0;
		int otherModeCount = 0;
		double baseValue = ConstantProvider.ohf(0);
		double sizeValue = ConstantProvider.ohf(0);
		double factor = ConstantProvider.ohf(0);
		double lastValue = ConstantProvider.ohf(0);
		double amount = ConstantProvider.ohf(0);
		double multiplier = ConstantProvider.ohf(1);
		float weight = ConstantProvider.ohe(0);
		StatusResolver resolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		SortedDictionary<int, Hashtable> primaryBuckets = glr();
		SortedDictionary<int, Hashtable> secondaryBuckets = glr();
		pageData.Clear();
		// The group's presets are copied into the two subtotal lists only on the group's first
		// page, while the lists are still empty, so later pages reuse the same order.
		if (subtotalValues.Count == 0 && printContext.GroupPresets.ContainsKey(groupKey))
		{
			Hashtable groupTotals = (Hashtable)printContext.GroupPresets[groupKey];
			foreach (string key in groupTotals.Keys)
			{
				subtotalValues.Add(ObjectToString.ovo(groupTotals[key]));
				subtotalKeys.Add(key);
			}
		}
		// On page n of a group (n > 1), subtotalKey is subtotalKeys[n - 2], which is the preset
		// this page is built for; on the first page it stays empty.
		if (subtotalIndex != 0)
		{
			subtotalKey = ObjectToString.ovo(subtotalKeys[checked(subtotalIndex - 1)]);
		}
		subtotalIndex = checked(subtotalIndex + 1);
		query = StringJoiner.ConcatThree(StringTable.GetString(187457), groupKey, StringTable.GetString(187439));
		// If the group's items cannot be loaded, the method returns with pageData cleared and the
		// counters and averages left unset.
		if (!recordLoader.LoadItems(ref items, query, ""))
		{
			return;
		}
		for (int i = 0; i < items.Count; i = checked(i + 1))
		{
			currentRow = (Hashtable)items[i];
			itemId = ObjectToString.ovo(currentRow[StringTable.GetString(187432)]);
			if (currentRow.ContainsKey(StringTable.GetString(187397)))
			{
				itemMode = InputValidator.opf(ObjectToString.ovo(currentRow[StringTable.GetString(187397)]));
			}
			if (currentRow.ContainsKey(StringTable.GetString(187392)))
			{
				statusCode = ObjectToString.ovo(currentRow[StringTable.GetString(187392)]);
			}
			// The mode is counted for every item, even those skipped below; only the first-mode
			// count is used as the divisor for the averages.
			if (StringEquality.pmg(itemMode, StringTable.GetString(185339)))
			{
				firstModeCount = checked(firstModeCount + 1);
			}
			else
			{
				otherModeCount = checked(otherModeCount + 1);
			}
			itemClass = ObjectToString.ovo(currentRow[StringTable.GetString(185337)]);
			query = StringJoiner.ConcatThree(StringTable.GetString(185273), itemId, StringTable.GetString(187439));
			// The history values are reset for each item, so an item with no history row uses 0
			// for both base value and weight.
			baseValue = ConstantProvider.ohf(0);
			weight = ConstantProvider.ohe(0);
			if (recordLoader.LoadHistory(ref lookup, query) && lookup.Count > 0)
			{
				historyRow = (Hashtable)lookup[0];
				if (historyRow.ContainsKey(StringTable.GetString(185257)))
				{
					baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(historyRow[StringTable.GetString(185257)]));
				}
				// The weight is taken only when printContext.UseFixedRates is set. Otherwise it stays 0, and
				// the amount formula that uses weight is not taken.
				if (historyRow.ContainsKey(StringTable.GetString(185252)) && printContext.UseFixedRates)
				{
					weight = NumberParser2.ParseFloat(ObjectToString.ovo(historyRow[StringTable.GetString(185252)])) * ConstantProvider.ohe(108);
				}
			}
			// Items with no size rows in printContext.ItemLines, or not of the first mode, are counted
			// only.
			if (!printContext.ItemLines.ContainsKey(itemId) || !StringEquality.pmg(itemMode, StringTable.GetString(185339)))
			{
				continue;
			}
			ArrayList sizeRows = (ArrayList)printContext.ItemLines[itemId];
			for (int j = 0; j < sizeRows.Count; j = checked(j + 1))
			{
				sizeRow = (ArrayList)sizeRows[j];
				// Size rows with five fields or fewer are skipped, because fields 0, 2, 3 and 4
				// are read below.
				if (sizeRow.Count <= 4)
				{
					continue;
				}
				entryId = ObjectToString.ovo(sizeRow[0]);
				categoryCode = ObjectToString.ovo(sizeRow[2]);
				entryType = ObjectToString.ovo(sizeRow[4]);
				sizeText = ObjectToString.ovo(sizeRow[3]);
				// The alternate thresholds apply only when the item class is configured with a
				// given value and the report mode matches; otherwise the normal thresholds apply.
				// A row whose size is below the minimum for its normalized category is dropped.
				Hashtable limits = (StringEquality.pmg(ConfigReader.qhb(printContext.Settings, itemClass), StringTable.GetString(185228)) && StringEquality.pmg(printContext.ReportMode, StringTable.GetString(185208))) ? printContext.AlternateThresholds : printContext.Thresholds;
				string limitKey = CultureTags.NormalizeCulture(categoryCode);
				if (limits.ContainsKey(limitKey) && NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(ObjectToString.ovo(((Hashtable)limits[limitKey])[StringTable.GetString(185205)])))
				{
					continue;
				}
				string pairKey = StringJoiner.ConcatThree(itemId, StringTable.GetString(185275), entryId);
				// Pairs listed in printContext.MappedKeys are moved to one of two pending entry types:
				// the first if the entry type is one of the four listed, the second otherwise.
				if (printContext.MappedKeys.ContainsKey(pairKey))
				{
					if (StringEquality.pmg(entryType, StringTable.GetString(185175)) || StringEquality.pmg(entryType, StringTable.GetString(185148)) || StringEquality.pmg(entryType, StringTable.GetString(185146)) || StringEquality.pmg(entryType, StringTable.GetString(185119)))
					{
						entryType = StringTable.GetString(185119);
					}
					else
					{
						entryType = StringTable.GetString(185091);
					}
				}
				if (!categoryMap.ContainsKey(categoryCode))
				{
					categoryMap.Add(categoryCode, StringTable.GetString(185066));
				}
				// The stage label has one value for the three listed entry types and another for
				// every other type.
				stageLabel = StringTable.GetString(185045);
				if (StringEquality.pmg(entryType, StringTable.GetString(185175)) || StringEquality.pmg(entryType, StringTable.GetString(185148)) || StringEquality.pmg(entryType, StringTable.GetString(185146)))
				{
					stageLabel = StringTable.GetString(185025);
				}
				flags = "";
				statusLabel = "";
				categoryLabel = "";
				// Each non-empty field of the matching order row appends its own marker to flags.
				// The category and status labels are resolved only when the order lookup succeeds.
				query = FormatJoiner.phc(StringTable.GetString(185023), itemId, StringTable.GetString(184991), entryId);
				if (recordLoader.LoadOrders(ref lookup, query, "", false))
				{
					Hashtable orderRow = (Hashtable)lookup[0];
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(orderRow[StringTable.GetString(184971)])), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(184944));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(orderRow[StringTable.GetString(184941)])), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(184935));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(orderRow[StringTable.GetString(184932)])), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(184906));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(orderRow[StringTable.GetString(184903)])), ""))
					{
						flags = StringAppender.ovq(flags, StringTable.GetString(190886));
					}
					categoryLabel = CultureTags.GetCategoryLabel(categoryCode, entryType, statusCode, printContext.Culture);
					statusLabel = resolver.ResolveStatus(orderRow, statusCode, printContext, categoryLabel);
				}
				sizeValue = NumberParser2.ParseDouble(sizeText);
				multiplier = CultureTags.GetFactor(categoryCode, groupKey, entryType, printContext);
				lastValue = ConstantProvider.ohf(0);
				factor = ConstantProvider.ohf(1);
				amount = ConstantProvider.ohf(0);
				// Layouts 1 and 2 take the amount from the breakdown that ScenarioCalculator
				// builds, using the last field of the size row, and scale it by multiplier.
				if (printContext.LayoutType == 1 || printContext.LayoutType == 2)
				{
					bool firstSubtotal = subtotalIndex == 1;
					lastValue = NumberParser2.ParseDouble(ObjectToString.ovo(sizeRow[checked(sizeRow.Count - 1)]));
					breakdown.Clear();
					breakdown = calculator.BuildPrimaryBreakdown(printContext, firstSubtotal, lastValue, baseValue, multiplier, categoryCode, groupKey, statusLabel, subtotalKey, itemClass, flags, categoryLabel, stageLabel, sizeText, entryType, weight);
					amount = breakdown[StringTable.GetString(193855)] * multiplier;
				}
				else
				{
					amount = baseValue * multiplier;
					// With a weight, the amount uses the weight as read, because it was scaled by
					// ohe(108) when loaded and is divided by the same factor here. This result
					// replaces baseValue * multiplier, so multiplier does not apply to it.
					if (weight > ConstantProvider.ohe(0))
					{
						amount = ConstantProvider.ohf(77) * NumberParser2.Square(sizeValue / ConstantProvider.ohf(204)) / (weight / ConstantProvider.ohe(108)) * factor;
					}
				}
				// These four flags are not exclusive. A pair listed in printContext.SecondaryKeys
				// counts as main whatever its type, and a pair in printContext.PrimaryKeys counts
				// as secondary, so one amount can be added under several kinds.
				bool inMain = StringEquality.pmg(entryType, StringTable.GetString(185066)) || StringEquality.pmg(entryType, StringTable.GetString(193804)) || StringEquality.pmg(entryType, StringTable.GetString(133272)) || StringEquality.pmg(entryType, StringTable.GetString(132155)) || printContext.SecondaryKeys.Contains(pairKey);
				bool inSecondary = StringEquality.pmg(entryType, StringTable.GetString(185175)) || StringEquality.pmg(entryType, StringTable.GetString(185148)) || StringEquality.pmg(entryType, StringTable.GetString(185146)) || printContext.PrimaryKeys.Contains(pairKey);
				bool pendingFirst = StringEquality.pmg(entryType, StringTable.GetString(185119)) && !printContext.PrimaryKeys.Contains(pairKey);
				bool pendingSecond = StringEquality.pmg(entryType, StringTable.GetString(185091)) && !printContext.SecondaryKeys.Contains(pairKey);
				// The bucket chosen by the size text gets main amounts under their category code
				// and the other kinds under one fixed key each.
				totals = primaryBuckets[CultureTags.GetBucketIndex(sizeText)];
				if (inMain)
				{
					AddToTotal(ref totals, categoryCode, amount);
				}
				if (inSecondary)
				{
					AddToTotal(ref totals, StringTable.GetString(132140), amount);
				}
				if (pendingFirst)
				{
					AddToTotal(ref totals, StringTable.GetString(142872), amount);
				}
				if (pendingSecond)
				{
					AddToTotal(ref totals, StringTable.GetString(142860), amount);
				}
				// Bucket ohc(172) collects main amounts by category code only.
				totals = primaryBuckets[ConstantProvider.ohc(172)];
				if (inMain)
				{
					AddToTotal(ref totals, categoryCode, amount);
				}
				// Each of buckets ohc(332) to ohc(334) belongs to one kind and gets the amount
				// both under the category code and under the kind's key.
				totals = primaryBuckets[ConstantProvider.ohc(332)];
				if (inSecondary)
				{
					AddToTotal(ref totals, categoryCode, amount);
					AddToTotal(ref totals, StringTable.GetString(132140), amount);
					bkj.soo(totals, StringTable.GetString(142829));
				}
				totals = primaryBuckets[ConstantProvider.ohc(333)];
				if (pendingFirst)
				{
					AddToTotal(ref totals, categoryCode, amount);
					AddToTotal(ref totals, StringTable.GetString(142872), amount);
					bkj.soo(totals, StringTable.GetString(142829));
				}
				totals = primaryBuckets[ConstantProvider.ohc(334)];
				if (pendingSecond)
				{
					AddToTotal(ref totals, categoryCode, amount);
					AddToTotal(ref totals, StringTable.GetString(142860), amount);
					bkj.soo(totals, StringTable.GetString(142829));
				}
				int[] sizeBuckets = new int[5]
				{
					ConstantProvider.ohc(330),
					ConstantProvider.ohc(335),
					ConstantProvider.ohc(336),
					ConstantProvider.ohc(337),
					ConstantProvider.ohc(338)
				};
				// A row is added to a size bucket only when its size is strictly greater than that
				// bucket's limit, so a size equal to the limit is not counted. Each qualifying row
				// goes into the primary and the secondary bucket tables.
				int[] sizeLimits = new int[5] { 206, 207, 193, 208, 209 };
				for (int k = 0; k < sizeBuckets.Length; k++)
				{
					totals = primaryBuckets[sizeBuckets[k]];
					secondaryTotals = secondaryBuckets[sizeBuckets[k]];
					if (!(sizeValue > ConstantProvider.ohf(sizeLimits[k])))
					{
						continue;
					}
					if (inMain)
					{
						AddToTotal(ref totals, categoryCode, amount);
						AddToTotal(ref secondaryTotals, categoryCode, amount);
					}
					if (inSecondary)
					{
						AddToTotal(ref totals, StringTable.GetString(132140), amount);
						AddToTotal(ref secondaryTotals, StringTable.GetString(132140), amount);
					}
					if (pendingFirst)
					{
						AddToTotal(ref totals, StringTable.GetString(142872), amount);
						AddToTotal(ref secondaryTotals, StringTable.GetString(142872), amount);
					}
					if (pendingSecond)
					{
						AddToTotal(ref totals, StringTable.GetString(142860), amount);
						AddToTotal(ref secondaryTotals, StringTable.GetString(142860), amount);
					}
				}
			}
		}
		printContext.TitlePrinter.gqa(ref pageData);
		// One averages table is reused for each bucket, so each bucket stores a clone; without the
		// clone, every bucket would hold the same table with the last bucket's values.
		Hashtable averages = new Hashtable();
		averagedBuckets.Clear();
		foreach (int bucket in primaryBuckets.Keys)
		{
			Hashtable bucketTotals = primaryBuckets[bucket];
			averages.Clear();
			foreach (string key in bucketTotals.Keys)
			{
				// This is double division, so it does not throw when firstModeCount is 0; it gives
				// infinity or NaN instead.
				double average = NumberParser2.ParseDouble(ObjectToString.ovo(bucketTotals[key])) / firstModeCount;
				average = Rounder.qih(average, 1);
				averages.Add(key, NumberParser2.FormatDouble(average, StringTable.GetString(139764)));
			}
			averagedBuckets[bucket] = (Hashtable)averages.Clone();
		}
		// The header count includes every loaded item, including those not of the first mode.
		itemCount = checked(firstModeCount + otherModeCount);
		pageData.Add(StringTable.GetString(139759), ValueCollector.svt(averagedBuckets));
	}

	/// <summary>
	/// Adds amount to totals[key] and, unless the key is one of three excluded keys, to the grand
	/// total as well. For example, on an empty table, adding 2.5 then 1 under key A gives A = 3.5
	/// and a grand total of 3.5, while 4 added under an excluded key leaves the grand total at 3.5.
	/// The grand-total key itself is never added to directly.
	/// </summary>
	private void AddToTotal(ref Hashtable totals, string key, double amount)
	{
		double total = ConstantProvider.ohf(0);
		if (StringEquality.pmg(key, StringTable.GetString(148610)))
		{
			return;
		}
		if (totals.ContainsKey(key))
		{
			// Existing values are parsed back from their string form, so an entry stored either as
			// a number or as numeric text can be summed.
			total = NumberParser2.ParseDouble(ObjectToString.ovo(totals[key]));
			total += amount;
			totals[key] = total;
		}
		else
		{
			totals.Add(key, amount);
		}
		if (StringEquality.pmg(key, StringTable.GetString(148600)) || StringEquality.pmg(key, StringTable.GetString(148597)) || StringEquality.pmg(key, StringTable.GetString(148554)))
		{
			return;
		}
		string grandTotalKey = StringTable.GetString(148610);
		if (totals.ContainsKey(grandTotalKey))
		{
			total = NumberParser2.ParseDouble(ObjectToString.ovo(totals[grandTotalKey]));
			total += amount;
			totals[grandTotalKey] = total;
		}
		else
		{
			totals.Add(grandTotalKey, amount);
		}
	}

	/// <summary>
	/// Print forwards to RenderPage, IsComplete reports the pass-complete flag, and Position
	/// reports the current drawing y.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
	internal bool IsComplete => hasMorePages;
	internal float Position => yPosition;
	/// <summary>
	/// Each call asks ReportPrinter.BuildBucketTable for a bucket table, which BuildGroupData uses
	/// for its primary and secondary totals.
	/// </summary>
	private SortedDictionary<int, Hashtable> glr() => ReportPrinter.BuildBucketTable();
}
