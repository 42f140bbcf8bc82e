/*
 * Prints a multi-page report as a PrintDocument, with one pass per item name, optionally repeated
 * per group, and each pass split across pages when there are more columns than fit. OnBeginPrint
 * creates the fonts and pens. OnPrintPage drives every page: it loads the item list and column
 * headers once, calls BuildSummary when a new column run begins, then calls DrawHeader and
 * DrawTable. BuildSummary sets RowsByName, groupKeys, subgroupKeys and PageIndex, which
 * DrawHeader, DrawTable and OnPrintPage read afterwards, so it must run first for each pass.
 * ItemIndex, PageIndex, columnIndex and columnStart persist between PrintPage events and carry the
 * report position from page to page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// All layout and traversal state lives in fields. OnBeginPrint does not reset the counters or the
/// item list, so one instance holds the position of one report run.
/// </summary>
internal sealed class ReportPrinter8 : PrintDocument
{
	internal Font BodyFont;

	internal Font TitleFont;

	internal Font FooterFont;

	/// <summary>
	/// Distinct item names, collected on the first page and sorted with the default string
	/// comparer. ItemIndex walks this list, and printing of items stops once ItemIndex reaches its
	/// count.
	/// </summary>
	private List<string> itemNames;

	/// <summary>
	/// Rows of the value table, keyed by row key. Each value is a Hashtable from column key to
	/// display text. BuildSummary clears and refills it, and DrawTable reads it.
	/// </summary>
	internal Hashtable RowsByName;

	/// <summary>
	/// Scratch slot for the record being examined, reused by several loops in OnPrintPage and
	/// BuildSummary.
	/// </summary>
	private Hashtable currentRow;

	/// <summary>
	/// First history record found for the latest item record examined in BuildSummary.
	/// </summary>
	private Hashtable detailRow;

	private Hashtable extraRows;

	/// <summary>
	/// Column headers for the value table: three fixed headers followed by the sorted distinct keys
	/// from the order records. It is built only while empty, and its Count decides when a pass has
	/// run out of columns.
	/// </summary>
	private ArrayList columnKeys;

	/// <summary>
	/// Group keys of the current item, taken from GroupTotals in sorted key order. OnPrintPage
	/// compares its Count with PageIndex to decide when to move to the next item.
	/// </summary>
	private ArrayList groupKeys;

	/// <summary>
	/// Holds the same keys as groupKeys. BuildSummary indexes it with PageIndex - 1 to pick the
	/// group for a pass, and DrawHeader uses PageIndex - 2 because PageIndex has already been
	/// incremented by then.
	/// </summary>
	private ArrayList subgroupKeys;

	/// <summary>
	/// Sorted key set whose values are a fixed string. It first gathers order keys for columnKeys,
	/// then, for each item, the cultures met in BuildSummary.
	/// </summary>
	private SortedDictionary<string, string> columnMap;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedData;

	/// <summary>
	/// Number shown in the header's third shaded cell. It is reset before each BuildSummary call
	/// and set at the end of that call.
	/// </summary>
	private int summaryCount;

	private int firstCount;

	private int secondCount;

	/// <summary>
	/// Running sum of memberTotal over the members processed in the current BuildSummary call.
	/// </summary>
	private float totalAmount;

	/// <summary>
	/// Pass number within the current item: 0 is the pass over all groups combined, and k &gt; 0 is
	/// the pass for subgroupKeys[k - 1]. BuildSummary increments it at its end, and OnPrintPage
	/// resets it to 0 when it moves to the next item.
	/// </summary>
	internal int PageIndex;

	/// <summary>
	/// Column position reached by the last DrawTable call. A value of 0 marks the start of a new
	/// pass, which makes OnPrintPage call BuildSummary. Any value below columnKeys.Count means the
	/// same pass needs another page.
	/// </summary>
	private int columnIndex;

	/// <summary>
	/// Loop position that DrawTable jumps to after the three fixed columns on a continuation page.
	/// It is 0 on the first page of a pass.
	/// </summary>
	private int columnStart;

	private ArrayList pageRows;

	private string cellText;

	private string currentItem;

	private string lastItem;

	private string noteText;

	private string statusText;

	internal string TitleText;

	internal string SubtitleText;

	internal string FooterText;

	private float leftEdge;

	/// <summary>
	/// Current vertical drawing position. It is set from the page bounds at the start of each page,
	/// then advanced by DrawHeader and DrawTable as they draw.
	/// </summary>
	internal float YOffset;

	private float rowHeight;

	/// <summary>
	/// Source of the item, order, history and record-map queries. It must be set before printing,
	/// because OnPrintPage and BuildSummary call it directly.
	/// </summary>
	internal RecordLoader RecordFilter;

	private float footerWidth;

	private float labelWidth;

	private float valueWidth;

	private float unitWidth;

	private float lineHeight;

	private float headerBottom;

	private bool pageStarted;

	private float headerTop;

	internal Pen BorderPen;

	internal Pen DividerPen;

	internal Pen HighlightPen;

	/// <summary>
	/// Index into itemNames of the item being printed.
	/// </summary>
	internal int ItemIndex;

	internal int LeftMargin;

	internal int RightMargin;

	internal int TopMargin;

	internal int BorderWidth;

	/// <summary>
	/// Page number shown in the header. It is incremented on every OnPrintPage call, including the
	/// call that finds no item left.
	/// </summary>
	internal int RecordNumber;

	internal Color BackgroundColor;

	internal Hashtable TableCache;

	private Hashtable lookupTable;

	private Hashtable totalsTable;

	internal string ReportTitle;

	private ArrayList pendingRows;

	/// <summary>
	/// Settings, labels, thresholds and group data for the report. It must be set before printing.
	/// Its PageCounter advances alongside RecordNumber.
	/// </summary>
	internal ReportModel ReportDefinition;

	private SolidBrush headerBrush;

	private SolidBrush shadeBrush;

	/// <summary>
	/// Sets the default margins and border width and creates the collections and brushes. Fonts and
	/// pens are left to OnBeginPrint.
	/// </summary>
	internal ReportPrinter8()
	{
		itemNames = new List<string>();
		RowsByName = new Hashtable();
		currentRow = new Hashtable();
		detailRow = new Hashtable();
		extraRows = new Hashtable();
		columnKeys = new ArrayList();
		groupKeys = new ArrayList();
		subgroupKeys = new ArrayList();
		columnMap = new SortedDictionary<string, string>();
		groupedData = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
		pageRows = new ArrayList();
		lastItem = "";
		noteText = "";
		statusText = "";
		TitleText = "";
		SubtitleText = "";
		FooterText = "";
		pageStarted = true;
		LeftMargin = 8;
		RightMargin = 8;
		TopMargin = 8;
		BorderWidth = 2;
		BackgroundColor = SelfInstanceHolder471.GetColor();
		TableCache = new Hashtable();
		lookupTable = new Hashtable();
		totalsTable = new Hashtable();
		ReportTitle = StringTable.GetString(448767);
		pendingRows = new ArrayList();
		headerBrush = new SolidBrush(SelfInstanceHolder486.GetColor());
		// Gray shade for label cells, built with the same value for red, green and blue.
		shadeBrush = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt32(329), ConstantProvider.GetInt32(329), ConstantProvider.GetInt32(329)));
	}

	/// <summary>
	/// Creates the fonts and pens used by every page, once per print job. OnPrintPage measures text
	/// with BodyFont, so this must have run first.
	/// </summary>
	protected override void OnBeginPrint(PrintEventArgs e)
	{
		base.OnBeginPrint(e);
		// BodyFont's em size is the value of LeftMargin. FooterFont and TitleFont are sized from
		// BodyFont.Size.
		BodyFont = new Font(StringTable.GetString(448746), LeftMargin);
		FooterFont = new Font(StringTable.GetString(448746), BodyFont.Size - ConstantProvider.GetSingle(15));
		TitleFont = new Font(StringTable.GetString(448746), BodyFont.Size, FontStyle.Bold);
		Pen thinPen = new Pen(SelfInstanceHolder471.GetColor(), ConstantProvider.GetSingle(15));
		Pen thickPen = new Pen(SelfInstanceHolder471.GetColor(), ConstantProvider.GetSingle(3));
		// The pens are clones of two base pens. BorderPen is recoloured with BackgroundColor and
		// HighlightPen with headerBrush's colour, so changing BackgroundColor before printing
		// changes every cell border.
		BorderPen = (Pen)thinPen.Clone();
		HighlightPen = (Pen)thinPen.Clone();
		HighlightPen.Color = SelfInstanceHolder486.GetColor();
		DividerPen = (Pen)thickPen.Clone();
		BorderPen.Color = BackgroundColor;
	}

	/// <summary>
	/// Prints one page. While columnIndex is 0, a new pass starts with BuildSummary. The header is
	/// then drawn, and DrawTable prints up to ColumnsPerPage + 1 columns and advances columnIndex.
	/// If columns remain, the next page continues the same pass. Otherwise the pass ends, and once
	/// all of the item's group passes are done, ItemIndex moves on.
	/// </summary>
	protected override void OnPrintPage(PrintPageEventArgs e)
	{
		base.OnPrintPage(e);
		ArrayList records = new ArrayList();
		// Four text widths are measured with BodyFont on each page and stored in fields.
		SizeF size = e.Graphics.MeasureString(StringTable.GetString(448568), BodyFont);
		footerWidth = size.Width;
		size = e.Graphics.MeasureString(StringTable.GetString(448676), BodyFont);
		labelWidth = size.Width;
		size = e.Graphics.MeasureString(StringTable.GetString(448539), BodyFont);
		valueWidth = size.Width;
		size = e.Graphics.MeasureString(StringTable.GetString(448653), BodyFont);
		unitWidth = size.Width;
		Rectangle bounds = MarginCalculator.GetBounds(e);
		YOffset = HeightCalculator.GetValue(ref bounds);
		// Item names are loaded only while the list is empty, which is the case on the first page
		// of a run.
		if (itemNames.Count == 0)
		{
			if (RecordFilter.LoadItems(ref records, "", ""))
			{
				for (int index = 0; index < records.Count; index = checked(index + 1))
				{
					currentRow = (Hashtable)records[index];
					// Records missing the key column are skipped, and the Contains check keeps
					// each name only once.
					if (currentRow.ContainsKey(StringTable.GetString(448531)) && !itemNames.Contains(Convert.ToString(currentRow[StringTable.GetString(448531)])))
					{
						itemNames.Add(Convert.ToString(currentRow[StringTable.GetString(448531)]));
					}
				}
				itemNames.Sort();
			}
			else
			{
				// When the item query fails, an error box is shown and the page ends before any
				// counter changes.
				MessageBox.Show(StringTable.GetString(448526), StringTable.GetString(450554), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				PageEndMarker.Apply(e, true);
				return;
			}
		}
		// Column headers are built only once: the three fixed headers come first, then the order
		// keys in columnMap's sorted order. Later additions to columnMap do not change columnKeys.
		if (columnKeys.Count == 0)
		{
			columnMap.Clear();
			if (RecordFilter.LoadOrders(ref records, "", "", false))
			{
				for (int index = 0; index < records.Count; index = checked(index + 1))
				{
					currentRow = (Hashtable)records[index];
					if (currentRow.ContainsKey(StringTable.GetString(448531)) && !columnMap.ContainsKey(Convert.ToString(currentRow[StringTable.GetString(448531)])))
					{
						columnMap.Add(Convert.ToString(currentRow[StringTable.GetString(448531)]), StringTable.GetString(450168));
					}
				}
			}
			columnKeys.Clear();
			columnKeys.Add(StringTable.GetString(450153));
			columnKeys.Add(StringTable.GetString(450166));
			columnKeys.Add(StringTable.GetString(450137));
			foreach (string key in columnMap.Keys)
			{
				columnKeys.Add(key);
			}
		}
		// Both page counters advance even on the call that finds no item left.
		RecordNumber = checked(RecordNumber + 1);
		ReportDefinition.PageCounter = checked(ReportDefinition.PageCounter + 1);
		// Past the last item, the method returns without calling PageAdvancer.
		if (ItemIndex >= itemNames.Count)
		{
			return;
		}
		currentItem = Convert.ToString(itemNames[ItemIndex]);
		// A zero columnIndex marks the first page of a pass, so the data is rebuilt only then.
		// Continuation pages reuse the RowsByName and PageIndex left by that call.
		if (columnIndex == 0)
		{
			columnMap.Clear();
			summaryCount = 0;
			BuildSummary(currentItem);
		}
		DrawHeader(e);
		pageStarted = true;
		// The table is drawn only when PageHasMore.Check returns false. DrawTable is what advances
		// columnIndex, so skipping it leaves the column position unchanged.
		if (!PageHasMore.Check(e))
		{
			DrawTable(e);
		}
		// Columns remain, so columnStart records columnIndex - 1 for the next DrawTable to jump
		// to.
		if (columnIndex < columnKeys.Count)
		{
			columnStart = checked(columnIndex - 1);
			PageAdvancer.Apply(e, true);
			return;
		}
		columnStart = 0;
		columnIndex = 0;
		// The item is finished when it has one group, or when PageIndex - 1 equals the group
		// count. With three groups, the passes run at PageIndex 0 (all groups), 1, 2 and 3,
		// leaving PageIndex 4, and 4 - 1 = 3. An item with no groups has a count of 0 and finishes
		// after its first pass, when PageIndex is 1.
		if (groupKeys.Count == 1 || groupKeys.Count == checked(PageIndex - 1))
		{
			ItemIndex = checked(ItemIndex + 1);
			PageIndex = 0;
			groupKeys.Clear();
		}
		PageAdvancer.Apply(e, true);
	}

	/// <summary>
	/// Draws the page header and moves YOffset below it: a title line, a line with the date and
	/// HeaderDate, three two-row label/value blocks, and a row of shaded cells for the current
	/// item. It reads currentItem, RecordNumber, summaryCount, PageIndex and the group key lists,
	/// so OnPrintPage and BuildSummary must have set these for this page.
	/// </summary>
	private void DrawHeader(PrintPageEventArgs e)
	{
		Graphics graphics = e.Graphics;
		Margins margins = e.PageSettings.Margins;
		float x = MarginMath.GetValue(margins);
		float left = MarginMath.GetValue(margins);
		Rectangle bounds = BoundsReader.GetBounds(e);
		float width = checked(RectBottomEdgeReader.GetValue(ref bounds) - HeightCalc.GetValue(margins) - MarginMath.GetValue(margins));
		float lineGap = ConstantProvider.GetSingle(0);
		StringFormat format = new StringFormat();
		format.Alignment = StringAlignment.Center;
		leftEdge = MarginMath.GetValue(margins);
		float gap = ConstantProvider.GetSingle(4);
		headerTop = YOffset;
		// The title text is measured once and its height becomes lineHeight. YOffset moves down by
		// that height before the band is filled, so the band starts one line below the page's
		// starting offset.
		cellText = StringTable.GetString(447289) + ReportDefinition.HeaderName;
		SizeF size = graphics.MeasureString(cellText, BodyFont);
		lineHeight = size.Height;
		YOffset += size.Height;
		graphics.FillRectangle(headerBrush, x, YOffset, width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, width, size.Height);
		// With centered alignment and a point origin, the x passed here is the centre of the
		// string, not its left edge.
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x + size.Width / ConstantProvider.GetSingle(3), YOffset, format);
		cellText = StringTable.GetString(447230);
		// The middle text of the title line depends on whether one setting equals a fixed value.
		if (Convert.ToString(ReportDefinition.Settings[StringTable.GetString(447211)]) == StringTable.GetString(447151))
		{
			cellText += StringTable.GetString(447149);
		}
		else
		{
			cellText += StringTable.GetString(447127);
		}
		size = graphics.MeasureString(cellText, BodyFont);
		bounds = BoundsReader.GetBounds(e);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), SelfInstanceHolder515.GetValue(ref bounds) / 2, YOffset, format);
		// RecordNumber was already incremented for this page, so a fresh instance shows 1 on its
		// first page.
		string pageText = StringTable.GetString(447104) + RecordNumber.ToString();
		size = graphics.MeasureString(pageText, BodyFont);
		graphics.DrawString(pageText, BodyFont, BrushProvider.GetBrush(), width + left - size.Width / ConstantProvider.GetSingle(3), YOffset, format);
		// lineGap takes the height of the page text and is used for every later vertical step in
		// the header.
		lineGap = size.Height;
		YOffset += lineGap;
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, width, size.Height);
		string dateText = StringTable.GetString(447098) + SelfInstanceHolder221.GetText();
		size = graphics.MeasureString(dateText, BodyFont);
		graphics.DrawString(dateText, BodyFont, BrushProvider.GetBrush(), x + size.Width / ConstantProvider.GetSingle(3), YOffset, format);
		bounds = BoundsReader.GetBounds(e);
		if (Convert.ToString(ReportDefinition.Settings[StringTable.GetString(447085)]) == StringTable.GetString(447060))
		{
			graphics.DrawString(StringTable.GetString(447041), BodyFont, BrushProvider.GetBrush(), SelfInstanceHolder515.GetValue(ref bounds) / 2, YOffset, format);
		}
		else
		{
			graphics.DrawString(StringTable.GetString(446987), BodyFont, BrushProvider.GetBrush(), SelfInstanceHolder515.GetValue(ref bounds) / 2, YOffset, format);
		}
		size = graphics.MeasureString(ReportDefinition.HeaderDate, BodyFont);
		graphics.DrawString(ReportDefinition.HeaderDate, BodyFont, BrushProvider.GetBrush(), width + left - size.Width / ConstantProvider.GetSingle(3), YOffset, format);
		YOffset += lineGap;
		// From here on, near alignment makes x the left edge of each cell's text.
		format.Alignment = StringAlignment.Near;

		// First block: two header-filled label cells stacked one line apart, then a value column
		// with two entries from ReportDefinition.Labels. The value column's width comes from the
		// first entry, and both rows share it.
		size = graphics.MeasureString(StringTable.GetString(446804), BodyFont);
		graphics.FillRectangle(headerBrush, x, YOffset, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(StringTable.GetString(446804), BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		graphics.FillRectangle(headerBrush, x, YOffset + size.Height, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset + size.Height, size.Width, size.Height);
		graphics.DrawString(StringTable.GetString(446741), BodyFont, BrushProvider.GetBrush(), x, YOffset + size.Height, format);
		x += size.Width;
		cellText = Convert.ToString(ReportDefinition.Labels[StringTable.GetString(446655)]);
		size = graphics.MeasureString(cellText, BodyFont);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		cellText = Convert.ToString(ReportDefinition.Labels[StringTable.GetString(453597)]);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset + size.Height, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset + size.Height, format);
		x = x + size.Width + gap;

		// Second block, laid out the same way as the first, with its own labels and two further
		// Labels entries.
		size = graphics.MeasureString(StringTable.GetString(446920), BodyFont);
		graphics.FillRectangle(headerBrush, x, YOffset, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(StringTable.GetString(446920), BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset + size.Height, size.Width, size.Height);
		graphics.FillRectangle(headerBrush, x, YOffset + size.Height, size.Width, size.Height);
		graphics.DrawString(StringTable.GetString(446961), BodyFont, BrushProvider.GetBrush(), x, YOffset + size.Height, format);
		x += size.Width;
		cellText = Convert.ToString(ReportDefinition.Labels[StringTable.GetString(446831)]);
		size = graphics.MeasureString(cellText, BodyFont);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		cellText = Convert.ToString(ReportDefinition.Labels[StringTable.GetString(446899)]);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset + size.Height, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset + size.Height, format);
		x = x + size.Width + gap;

		// Third block: the label cell width comes from the bottom-row string. The top value is
		// read from Settings, and the bottom value repeats the Labels entry used in the second
		// block.
		size = graphics.MeasureString(StringTable.GetString(446931), BodyFont);
		graphics.FillRectangle(headerBrush, x, YOffset, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(StringTable.GetString(446814), BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		graphics.FillRectangle(headerBrush, x, YOffset + size.Height, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset + size.Height, size.Width, size.Height);
		graphics.DrawString(StringTable.GetString(446931), BodyFont, BrushProvider.GetBrush(), x, YOffset + size.Height, format);
		x += size.Width;
		cellText = Convert.ToString(ReportDefinition.Settings[StringTable.GetString(446881)]);
		size = graphics.MeasureString(cellText, BodyFont);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		cellText = Convert.ToString(ReportDefinition.Labels[StringTable.GetString(446899)]);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset + size.Height, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset + size.Height, format);
		// Moves below both rows of the blocks.
		YOffset = YOffset + lineGap + lineGap;

		x = left;
		ArrayList records = new ArrayList();
		string accountText = "";
		string itemSuffix = "";
		// Looks up the current item and uses only the first record. When the lookup fails or
		// returns nothing, the account and suffix cells stay blank.
		string filter = StringTable.GetString(446788) + currentItem + StringTable.GetString(446775);
		bool found = RecordFilter.FillRecordMaps(ref records, StringTable.GetString(446773), StringTable.GetString(446761), filter, false);
		if (found && records.Count > 0)
		{
			Hashtable record = (Hashtable)records[0];
			accountText = Convert.ToString(record[StringTable.GetString(453571)]);
			itemSuffix = Convert.ToString(record[StringTable.GetString(455372)]);
		}

		// Item row: a header-filled label, then shaded label cells each followed by a value cell,
		// with a fixed gap after each value.
		cellText = StringTable.GetString(455360);
		size = graphics.MeasureString(cellText, BodyFont);
		graphics.FillRectangle(headerBrush, x, YOffset, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		x += size.Width;
		cellText = StringTable.GetString(408439);
		size = graphics.MeasureString(cellText, BodyFont);
		graphics.FillRectangle(shadeBrush, x, YOffset, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		x += size.Width;
		cellText = currentItem + StringTable.GetString(408445) + itemSuffix;
		size = graphics.MeasureString(cellText, BodyFont);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		x = x + size.Width + ConstantProvider.GetSingle(11);
		cellText = StringTable.GetString(455256);
		size = graphics.MeasureString(cellText, BodyFont);
		graphics.FillRectangle(shadeBrush, x, YOffset, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		x += size.Width;
		cellText = accountText;
		size = graphics.MeasureString(cellText, BodyFont);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		x = x + size.Width + ConstantProvider.GetSingle(11);
		cellText = StringTable.GetString(455350);
		size = graphics.MeasureString(cellText, BodyFont);
		graphics.FillRectangle(shadeBrush, x, YOffset, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		x += size.Width;
		cellText = summaryCount.ToString();
		size = graphics.MeasureString(cellText, BodyFont);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		x = x + size.Width + ConstantProvider.GetSingle(11);
		cellText = StringTable.GetString(408409);
		size = graphics.MeasureString(cellText, BodyFont);
		graphics.FillRectangle(shadeBrush, x, YOffset, size.Width, size.Height);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		x += size.Width;

		// The last cell gets a suffix that depends on the pass. BuildSummary has already
		// incremented PageIndex, so 1 means the pass over all groups, and the suffix is the sum of
		// every member value across all groups, rounded to one decimal. A PageIndex k > 1 is the
		// pass for the group at index k - 2, and that group's keys are shown instead.
		if (ReportDefinition.GroupTotals.ContainsKey(currentItem) && PageIndex == 1)
		{
			float total = ConstantProvider.GetSingle(0);
			SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)ReportDefinition.GroupTotals[currentItem];
			foreach (string groupKey in groups.Keys)
			{
				Hashtable groupValues = groups[groupKey];
				foreach (string valueKey in groupValues.Keys)
				{
					// Group values are stored as text and parsed here.
					total += NumberParser2.ParseFloat(Convert.ToString(groupValues[valueKey]));
				}
			}
			total = (float)Math.Round(total, 1);
			cellText = cellText + StringTable.GetString(408403) + total.ToString();
		}
		else if (PageIndex > 1 && subgroupKeys.Count > checked(PageIndex - 2))
		{
			cellText = cellText + Convert.ToString(subgroupKeys[checked(PageIndex - 2)]) + StringTable.GetString(420562) + Convert.ToString(groupKeys[checked(PageIndex - 2)]);
		}
		size = graphics.MeasureString(cellText, BodyFont);
		LineDrawer.Draw(graphics, BorderPen, x, YOffset, size.Width, size.Height);
		graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, format);
		// Leaves three line gaps below the item row; headerBottom records where the table starts.
		YOffset += lineGap;
		YOffset += lineGap;
		YOffset += lineGap;
		headerBottom = YOffset;
	}

	/// <summary>
	/// Draws the value table below the header: a row of column headers, then 34 fixed rows whose
	/// labels, units and row keys come from three parallel arrays. Columns are taken from
	/// columnKeys, at most ColumnsPerPage + 1 per page. On continuation pages the three fixed
	/// columns are repeated before the loop jumps to columnStart. columnIndex is left at the
	/// position reached, which OnPrintPage uses to decide whether another page is needed.
	/// </summary>
	private void DrawTable(PrintPageEventArgs e)
	{
		Graphics graphics = e.Graphics;
		Margins margins = e.PageSettings.Margins;
		float x = MarginMath.GetValue(margins);
		float labelColumnWidth = ConstantProvider.GetSingle(0);
		float columnWidth = ConstantProvider.GetSingle(0);
		float tableWidth = ConstantProvider.GetSingle(0);
		SizeF size = default(SizeF);
		StringFormat centerFormat = new StringFormat();
		StringFormat rightFormat = new StringFormat();
		StringFormat leftFormat = new StringFormat();
		centerFormat.Alignment = StringAlignment.Center;
		rightFormat.Alignment = StringAlignment.Far;
		leftFormat.Alignment = StringAlignment.Near;
		Hashtable values = null;
		// labels, units and rowKeys are index-aligned and must keep the same length. An empty row
		// key marks a heading row, which gets a filled label and no unit or value cells.
		string[] labels = new string[34]
		{
			StringTable.GetString(425103),
			StringTable.GetString(425081),
			StringTable.GetString(425073),
			StringTable.GetString(425064),
			StringTable.GetString(425056),
			StringTable.GetString(425046),
			StringTable.GetString(500752),
			StringTable.GetString(506877),
			StringTable.GetString(506608),
			StringTable.GetString(506592),
			StringTable.GetString(506576),
			StringTable.GetString(506567),
			StringTable.GetString(506547),
			StringTable.GetString(506526),
			StringTable.GetString(506503),
			StringTable.GetString(506491),
			StringTable.GetString(506478),
			StringTable.GetString(506454),
			StringTable.GetString(506435),
			StringTable.GetString(506302),
			StringTable.GetString(506282),
			StringTable.GetString(506264),
			StringTable.GetString(506244),
			StringTable.GetString(506219),
			StringTable.GetString(506199),
			StringTable.GetString(506182),
			StringTable.GetString(506160),
			StringTable.GetString(506138),
			StringTable.GetString(506126),
			StringTable.GetString(506106),
			StringTable.GetString(506084),
			StringTable.GetString(506059),
			StringTable.GetString(506033),
			StringTable.GetString(506024)
		};
		string[] units = new string[34]
		{
			"",
			StringTable.GetString(506001),
			StringTable.GetString(506001),
			StringTable.GetString(506001),
			StringTable.GetString(505994),
			"",
			StringTable.GetString(505992),
			StringTable.GetString(505992),
			StringTable.GetString(505977),
			StringTable.GetString(505961),
			StringTable.GetString(505961),
			StringTable.GetString(505961),
			"",
			StringTable.GetString(505959),
			"",
			StringTable.GetString(505959),
			StringTable.GetString(505992),
			StringTable.GetString(505992),
			StringTable.GetString(505994),
			StringTable.GetString(505994),
			StringTable.GetString(505992),
			StringTable.GetString(505992),
			"",
			StringTable.GetString(505961),
			StringTable.GetString(505961),
			StringTable.GetString(505961),
			StringTable.GetString(505961),
			StringTable.GetString(505956),
			StringTable.GetString(505961),
			StringTable.GetString(505961),
			"",
			"",
			"",
			""
		};
		string[] rowKeys = new string[34]
		{
			"",
			StringTable.GetString(505935),
			StringTable.GetString(505928),
			StringTable.GetString(505920),
			StringTable.GetString(505912),
			"",
			StringTable.GetString(505890),
			StringTable.GetString(507898),
			StringTable.GetString(507644),
			StringTable.GetString(506592),
			StringTable.GetString(507620),
			StringTable.GetString(507582),
			StringTable.GetString(507396),
			StringTable.GetString(507388),
			StringTable.GetString(507377),
			StringTable.GetString(507369),
			StringTable.GetString(507358),
			StringTable.GetString(507339),
			StringTable.GetString(507322),
			StringTable.GetString(507307),
			StringTable.GetString(507292),
			StringTable.GetString(507269),
			StringTable.GetString(507257),
			"",
			StringTable.GetString(507242),
			StringTable.GetString(507221),
			StringTable.GetString(507215),
			StringTable.GetString(507209),
			"",
			StringTable.GetString(507192),
			StringTable.GetString(506892),
			StringTable.GetString(506889),
			StringTable.GetString(504831),
			StringTable.GetString(504809)
		};
		// One label's measured size sets both the label column width and the row height. The value
		// column width is that width divided by a constant, and the unit column is the value
		// column width divided by another constant.
		cellText = StringTable.GetString(506059);
		size = graphics.MeasureString(cellText, BodyFont);
		labelColumnWidth = size.Width;
		rowHeight = size.Height;
		columnWidth = labelColumnWidth / ConstantProvider.GetSingle(163);
		// The header row starts after the label column and the unit column.
		x = x + labelColumnWidth + columnWidth / ConstantProvider.GetSingle(157);
		int columnCount = 0;
		for (int column = 0; column < columnKeys.Count; column = checked(column + 1))
		{
			graphics.FillRectangle(headerBrush, x, YOffset, columnWidth, rowHeight);
			LineDrawer.Draw(graphics, BorderPen, x, YOffset, columnWidth, rowHeight);
			graphics.DrawString(Convert.ToString(columnKeys[column]), TitleFont, BrushProvider.GetBrush(), x + columnWidth / ConstantProvider.GetSingle(3), YOffset, centerFormat);
			x += columnWidth;
			columnIndex = checked(columnIndex + 1);
			columnCount = checked(columnCount + 1);
			// The limit is checked after the count is incremented, so with ColumnsPerPage 5, six
			// columns are drawn before the break.
			if (columnCount > ReportDefinition.ColumnsPerPage)
			{
				break;
			}
			// On a continuation page, after the third fixed column (index 2), the loop index is
			// set to columnStart, so the next column drawn is columnStart + 1. columnIndex is also
			// set to columnStart and keeps counting from there.
			if (columnStart > 0 && column == 2)
			{
				column = columnStart;
				columnIndex = columnStart;
			}
		}
		YOffset += rowHeight;
		// Width spanned by the drawn value columns plus the unit column, used for the single
		// border of the last rows.
		tableWidth = columnWidth * columnCount + columnWidth / ConstantProvider.GetSingle(157);
		for (int row = 0; row < labels.Length; row = checked(row + 1))
		{
			x = MarginMath.GetValue(margins);
			cellText = labels[row];
			if (rowKeys[row] == "")
			{
				graphics.FillRectangle(headerBrush, x, YOffset, labelColumnWidth, rowHeight);
			}
			LineDrawer.Draw(graphics, BorderPen, x, YOffset, labelColumnWidth, rowHeight);
			graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x, YOffset, leftFormat);
			x += labelColumnWidth;
			if (rowKeys[row] != "")
			{
				cellText = units[row];
				// Rows before index 31 get a border around the unit cell and around each value
				// cell. From index 31 on, one border spans the unit and value area, and value
				// cells get none.
				if (row < 31)
				{
					LineDrawer.Draw(graphics, BorderPen, x, YOffset, columnWidth / ConstantProvider.GetSingle(157), rowHeight);
				}
				else
				{
					LineDrawer.Draw(graphics, BorderPen, x, YOffset, tableWidth, rowHeight);
				}
				// Far alignment with a point origin makes that point the right edge of the text,
				// so units and values sit against their cell's right edge.
				graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x + columnWidth / ConstantProvider.GetSingle(157), YOffset, rightFormat);
				x += columnWidth / ConstantProvider.GetSingle(157);
				cellText = rowKeys[row];
				// Values for this row are looked up in RowsByName by row key. A column key missing
				// from the row prints as an empty cell.
				values = (Hashtable)RowsByName[cellText];
				// columnIndex and columnCount are reset for each value row and follow the same
				// stop and jump rules as the header row, so every row shows the same columns.
				columnIndex = 0;
				columnCount = 0;
				for (int column = 0; column < columnKeys.Count; column = checked(column + 1))
				{
					cellText = Convert.ToString(columnKeys[column]);
					if (values.ContainsKey(cellText))
					{
						cellText = Convert.ToString(values[cellText]);
					}
					else
					{
						cellText = "";
					}
					if (row < 31)
					{
						LineDrawer.Draw(graphics, BorderPen, x, YOffset, columnWidth, rowHeight);
					}
					graphics.DrawString(cellText, BodyFont, BrushProvider.GetBrush(), x + columnWidth, YOffset, rightFormat);
					x += columnWidth;
					columnIndex = checked(columnIndex + 1);
					columnCount = checked(columnCount + 1);
					if (columnCount > ReportDefinition.ColumnsPerPage)
					{
						break;
					}
					if (columnStart > 0 && column == 2)
					{
						column = columnStart;
						columnIndex = columnStart;
					}
				}
			}
			YOffset += rowHeight;
		}
	}

	/// <summary>
	/// Computes the data for one pass over an item and stores it in RowsByName. On PageIndex 0,
	/// each member's weight is its total across all groups; otherwise it is the member's value in
	/// the group at subgroupKeys[PageIndex - 1]. For each member it walks the item records and
	/// their lines, filters lines by threshold, derives a share per line and sums shares per
	/// culture. Each sum is then scaled by memberTotal / matchCount into the pass totals. The call
	/// ends by incrementing PageIndex and adding one summary row.
	/// </summary>
	internal void BuildSummary(string itemName)
	{
		ArrayList items = new ArrayList();
		ArrayList records = new ArrayList();
		ArrayList itemRows;
		ArrayList members;
		ArrayList row = null;
		Hashtable values;
		Hashtable orderRow;
		Hashtable itemTotals = new Hashtable();
		Hashtable totals = new Hashtable();
		Hashtable filteredItemTotals = new Hashtable();
		Hashtable filteredTotals = new Hashtable();
		Dictionary<string, double> breakdown = new Dictionary<string, double>();
		string query = "";
		string category = "";
		string itemKey = "";
		string kindCode = "";
		string typeCode = "";
		string culture = "";
		string amountText = "";
		string memberKey = "";
		string zone = "";
		string code = "";
		string quantityText = "";
		string status = "";
		string flags = "";
		string categoryLabel = "";
		string subgroupKey = "";
		string rateLabel = "";
		string reference = "";
		int matchCount = 0;
		double baseValue = ConstantProvider.GetDouble(0);
		double amount = ConstantProvider.GetDouble(0);
		double scale = ConstantProvider.GetDouble(0);
		double share = ConstantProvider.GetDouble(0);
		double partA = ConstantProvider.GetDouble(0);
		double partB = ConstantProvider.GetDouble(0);
		double partC = ConstantProvider.GetDouble(0);
		double ratioA = ConstantProvider.GetDouble(0);
		double ratioB = ConstantProvider.GetDouble(0);
		double ratioC = ConstantProvider.GetDouble(0);
		double factor = ConstantProvider.GetDouble(1);
		double multiplier = ConstantProvider.GetDouble(0);
		double measured = ConstantProvider.GetDouble(0);
		double limit;
		float memberTotal = ConstantProvider.GetSingle(0);
		float rateOverride = ConstantProvider.GetSingle(0);
		StatusResolver statusResolver = new StatusResolver();
		CultureTags cultureTags = new CultureTags();
		ScenarioCalculator calculator = new ScenarioCalculator();
		MeasurementSet measurements = new MeasurementSet();
		measurements.ScanModel = ReportDefinition;
		cultureTags.Context = ReportDefinition;
		cultureTags.Helper = RecordFilter;
		// Cleared before the group check, so an item without group members returns with only an
		// empty summary row and PageIndex advanced.
		RowsByName.Clear();
		totalAmount = ConstantProvider.GetSingle(0);
		// subgroupKeys is cleared at the start of an item, so the no-members return below leaves
		// it empty.
		if (PageIndex == 0)
		{
			subgroupKeys.Clear();
		}
		if (!ReportDefinition.GroupMembers.ContainsKey(itemName))
		{
			PageIndex = checked(PageIndex + 1);
			RowsByName.Add(StringTable.GetString(463803), new Hashtable());
			return;
		}
		// Both group key lists are refilled on every pass, in GroupTotals' sorted key order, and
		// hold the same keys.
		groupKeys.Clear();
		subgroupKeys.Clear();
		if (ReportDefinition.GroupTotals.ContainsKey(itemName))
		{
			SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)ReportDefinition.GroupTotals[itemName];
			foreach (string groupKey in groups.Keys)
			{
				groupKeys.Add(groupKey);
				subgroupKeys.Add(groupKey);
			}
		}
		members = (ArrayList)ReportDefinition.GroupMembers[itemName];
		for (int memberIndex = 0; memberIndex < members.Count; memberIndex = checked(memberIndex + 1))
		{
			memberKey = Convert.ToString(members[memberIndex]);
			// Pass 0: the member's weight is the sum of its values over all groups. A member
			// absent from every group keeps weight 0 but is still processed.
			if (PageIndex == 0)
			{
				memberTotal = ConstantProvider.GetSingle(0);
				if (ReportDefinition.GroupTotals.ContainsKey(itemName))
				{
					SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)ReportDefinition.GroupTotals[itemName];
					for (int subIndex = 0; subIndex < subgroupKeys.Count; subIndex = checked(subIndex + 1))
					{
						values = groups[Convert.ToString(subgroupKeys[subIndex])];
						if (values.ContainsKey(memberKey))
						{
							memberTotal += NumberParser2.ParseFloat(Convert.ToString(values[memberKey]));
						}
					}
				}
			}
			else
			{
				// Group pass: only members present in the selected group are processed, weighted
				// by their value there. subgroupKey names that group for BuildSecondaryBreakdown
				// and stays empty on pass 0.
				values = ((SortedDictionary<string, Hashtable>)ReportDefinition.GroupTotals[itemName])[Convert.ToString(subgroupKeys[checked(PageIndex - 1)])];
				subgroupKey = Convert.ToString(subgroupKeys[checked(PageIndex - 1)]);
				if (!values.ContainsKey(memberKey))
				{
					continue;
				}
				memberTotal = NumberParser2.ParseFloat(Convert.ToString(values[memberKey]));
			}
			totalAmount += memberTotal;
			query = string.Concat(new string[5]
			{
				StringTable.GetString(504474),
				itemName,
				StringTable.GetString(504465),
				memberKey,
				StringTable.GetString(504444)
			});
			if (RecordFilter.LoadItems(ref items, query, ""))
			{
				// matchCount counts the records that carry the selected type code. It later
				// divides each culture sum, so the member weight is spread over those records.
				matchCount = 0;
				for (int itemIndex = 0; itemIndex < items.Count; itemIndex = checked(itemIndex + 1))
				{
					currentRow = (Hashtable)items[itemIndex];
					itemKey = Convert.ToString(currentRow[StringTable.GetString(504442)]);
					// typeCode and zone keep the previous record's value when this record lacks
					// the key.
					if (currentRow.ContainsKey(StringTable.GetString(504424)))
					{
						typeCode = InputValidator.Normalize(Convert.ToString(currentRow[StringTable.GetString(504424)]));
					}
					if (currentRow.ContainsKey(StringTable.GetString(461761)))
					{
						zone = Convert.ToString(currentRow[StringTable.GetString(461761)]);
					}
					if (typeCode == StringTable.GetString(461726))
					{
						matchCount = checked(matchCount + 1);
					}
					query = StringTable.GetString(461666) + itemKey + StringTable.GetString(504444);
					// Only the first history record is read. kindCode, baseValue and rateOverride
					// keep earlier values when the lookup fails or a key is missing, and
					// rateOverride is not reset within this call once it is positive.
					if (RecordFilter.LoadHistory(ref records, query) && records.Count > 0)
					{
						detailRow = (Hashtable)records[0];
						if (detailRow.ContainsKey(StringTable.GetString(461682)))
						{
							kindCode = InputValidator.Normalize(Convert.ToString(detailRow[StringTable.GetString(461682)]));
						}
						if (detailRow.ContainsKey(StringTable.GetString(461988)))
						{
							baseValue = NumberParser2.ParseDouble(Convert.ToString(detailRow[StringTable.GetString(461988)]));
						}
						if (detailRow.ContainsKey(StringTable.GetString(461983)) && ReportDefinition.ApplyRateOverride)
						{
							// The rate override is read, and scaled by a constant, only when
							// ApplyRateOverride is set.
							rateOverride = NumberParser2.ParseFloat(Convert.ToString(detailRow[StringTable.GetString(461983)])) * ConstantProvider.GetSingle(108);
						}
					}
					// Only records with the selected type code and an ItemLines entry contribute
					// lines.
					if (!ReportDefinition.ItemLines.ContainsKey(itemKey) || typeCode != StringTable.GetString(461726))
					{
						continue;
					}
					itemRows = (ArrayList)ReportDefinition.ItemLines[itemKey];
					for (int rowIndex = 0; rowIndex < itemRows.Count; rowIndex = checked(rowIndex + 1))
					{
						row = (ArrayList)itemRows[rowIndex];
						// Each line is a list of code, quantity, culture, amount and category,
						// with its last element holding the base share. Lines with four or fewer
						// elements are skipped.
						if (row.Count <= 4)
						{
							continue;
						}
						share = ConstantProvider.GetDouble(0);
						code = Convert.ToString(row[0]);
						quantityText = Convert.ToString(row[1]);
						culture = Convert.ToString(row[2]);
						category = Convert.ToString(row[4]);
						amountText = Convert.ToString(row[3]);
						// Choosing the threshold table: when the item's setting and ReportMode
						// both match, AlternateThresholds is used, and a culture absent from it is
						// not filtered. Otherwise Thresholds is used. Lines whose amount falls
						// below the culture's threshold are dropped.
						if (ConfigReader.Read(ReportDefinition.Settings, itemName) == StringTable.GetString(461963) && ReportDefinition.ReportMode == StringTable.GetString(461945))
						{
							if (ReportDefinition.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(culture)))
							{
								string threshold = Convert.ToString(((Hashtable)ReportDefinition.AlternateThresholds[CultureTags.NormalizeCulture(culture)])[StringTable.GetString(461928)]);
								if (NumberParser2.ParseFloat(amountText) < NumberParser2.ParseFloat(threshold))
								{
									continue;
								}
							}
						}
						else if (ReportDefinition.Thresholds.ContainsKey(CultureTags.NormalizeCulture(culture)))
						{
							string threshold = Convert.ToString(((Hashtable)ReportDefinition.Thresholds[CultureTags.NormalizeCulture(culture)])[StringTable.GetString(461928)]);
							if (NumberParser2.ParseFloat(amountText) < NumberParser2.ParseFloat(threshold))
							{
								continue;
							}
						}
						// An override for this item and line code remaps the category to one of
						// two codes. Lines with either code are dropped at the share step further
						// down, after measurement has run.
						string overrideKey = itemKey + StringTable.GetString(461668) + code;
						if (ReportDefinition.Overrides.ContainsKey(overrideKey))
						{
							if (category == StringTable.GetString(504476) || category == StringTable.GetString(461892) || category == StringTable.GetString(461867) || category == StringTable.GetString(461843))
							{
								category = StringTable.GetString(461843);
							}
							else
							{
								category = StringTable.GetString(459445);
							}
						}
						// Each culture met is recorded in columnMap.
						if (!columnMap.ContainsKey(culture))
						{
							columnMap.Add(culture, StringTable.GetString(504498));
						}
						rateLabel = StringTable.GetString(459402);
						if (category == StringTable.GetString(504476) || category == StringTable.GetString(461892) || category == StringTable.GetString(461867))
						{
							rateLabel = StringTable.GetString(459370);
						}
						flags = "";
						status = "";
						categoryLabel = "";
						// flags gets one code appended for each non-blank field of the first
						// matching order record. reference, categoryLabel and status also come
						// from that record. When no record is found, flags, status and
						// categoryLabel stay empty, while reference keeps its earlier value.
						query = StringTable.GetString(459293) + itemKey + StringTable.GetString(459278) + code;
						if (RecordFilter.LoadOrders(ref records, query, "", false) && records.Count > 0)
						{
							orderRow = (Hashtable)records[0];
							reference = Convert.ToString(orderRow[StringTable.GetString(459235)]).Trim();
							if (Convert.ToString(orderRow[StringTable.GetString(459212)]).Trim() != "")
							{
								flags += StringTable.GetString(459173);
							}
							if (Convert.ToString(orderRow[StringTable.GetString(459235)]).Trim() != "")
							{
								flags += StringTable.GetString(459165);
							}
							if (Convert.ToString(orderRow[StringTable.GetString(459157)]).Trim() != "")
							{
								flags += StringTable.GetString(459146);
							}
							if (Convert.ToString(orderRow[StringTable.GetString(459072)]).Trim() != "")
							{
								flags += StringTable.GetString(460010);
							}
							categoryLabel = CultureTags.GetCategoryLabel(culture, category, zone, ReportDefinition.Culture);
							status = statusResolver.ResolveStatus(orderRow, zone, ReportDefinition, categoryLabel);
						}
						scale = ConstantProvider.GetDouble(1);
						amount = NumberParser2.ParseDouble(amountText);
						// limit starts from a default. It is replaced by the culture's limit, from
						// the same table choice as the threshold, only when that value is
						// positive.
						limit = ConstantProvider.GetDouble(116);
						if (ConfigReader.Read(ReportDefinition.Settings, itemName) == StringTable.GetString(461963) && ReportDefinition.ReportMode == StringTable.GetString(461945))
						{
							if (ReportDefinition.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(culture)))
							{
								string limitText = Convert.ToString(((Hashtable)ReportDefinition.AlternateThresholds[CultureTags.NormalizeCulture(culture)])[StringTable.GetString(459997)]);
								if (NumberParser2.ParseFloat(limitText) > ConstantProvider.GetDouble(0))
								{
									limit = NumberParser2.ParseFloat(limitText);
								}
							}
						}
						else if (ReportDefinition.Thresholds.ContainsKey(CultureTags.NormalizeCulture(culture)))
						{
							string limitText = Convert.ToString(((Hashtable)ReportDefinition.Thresholds[CultureTags.NormalizeCulture(culture)])[StringTable.GetString(459997)]);
							if (NumberParser2.ParseFloat(limitText) > ConstantProvider.GetDouble(0))
							{
								limit = NumberParser2.ParseFloat(limitText);
							}
						}
						// TryMeasure receives the line's culture, amount, quantity and limit, and
						// writes its result into measured.
						measurements.TryMeasure(culture, ReportDefinition.Culture, amount, NumberParser2.ParseDouble(quantityText), limit, ref measured, itemName);
						factor = CultureTags.GetFactor(culture, memberKey, category, ReportDefinition);
						// multiplier rises with baseValue and factor and falls with the square of
						// the amount, so doubling the amount quarters it. A positive rateOverride
						// replaces it with a constant divided by the override.
						multiplier = baseValue * ConstantProvider.GetDouble(127) / (amount * amount) * scale * factor;
						if (rateOverride > ConstantProvider.GetSingle(0))
						{
							multiplier = ConstantProvider.GetSingle(108) / rateOverride;
						}
						if (category == StringTable.GetString(461843) || category == StringTable.GetString(459445))
						{
							continue;
						}
						values = cultureTags.GetShareTable(itemKey, code, culture, amountText, category, zone);
						ratioA = NumberParser2.ParseDouble(Convert.ToString(values[StringTable.GetString(459977)]));
						ratioB = NumberParser2.ParseDouble(Convert.ToString(values[StringTable.GetString(459958)]));
						ratioC = NumberParser2.ParseDouble(Convert.ToString(values[StringTable.GetString(459870)]));
						partB = ConstantProvider.GetDouble(0);
						partA = ConstantProvider.GetDouble(0);
						partC = ConstantProvider.GetDouble(0);
						share = ConstantProvider.GetDouble(0);
						scale = ConstantProvider.GetDouble(1);
						// For layout types 1 and 2, the line's base share is passed to
						// BuildSecondaryBreakdown with the pass context, and one entry of the
						// returned dictionary becomes the share. Other layouts use the line's
						// value directly.
						if (ReportDefinition.LayoutType == 1 || ReportDefinition.LayoutType == 2)
						{
							bool isFirstPage = false;
							if (PageIndex == 0)
							{
								isFirstPage = true;
							}
							share = NumberParser2.ParseDouble(Convert.ToString(row[checked(row.Count - 1)]));
							breakdown.Clear();
							breakdown = calculator.BuildSecondaryBreakdown(ReportDefinition, isFirstPage, share, baseValue, factor, culture, memberKey, status, subgroupKey, itemName, flags, categoryLabel, rateLabel, amountText, category, rateOverride);
							share = breakdown[StringTable.GetString(459854)];
						}
						else
						{
							share = NumberParser2.ParseDouble(Convert.ToString(row[checked(row.Count - 1)]));
						}
						// The share is multiplied by multiplier and, for one kind code, by a
						// further constant.
						share *= multiplier;
						if (kindCode == StringTable.GetString(459407))
						{
							share *= ConstantProvider.GetDouble(8);
						}
						// Three parts, each the share times a ratio from the share table divided
						// by the same constant, are subtracted, and the remainder is the share
						// kept.
						partA = share * (ratioA / ConstantProvider.GetDouble(6));
						partB = share * (ratioB / ConstantProvider.GetDouble(6));
						partC = share * (ratioC / ConstantProvider.GetDouble(6));
						share = share - partC - partB - partA;
						// Shares are summed per culture for the current member.
						AddValue(ref itemTotals, culture, share);
						// For one normalized culture, lines whose order reference matches one of
						// two codes are also summed into filteredItemTotals.
						if (CultureTags.NormalizeCulture(culture) == StringTable.GetString(465829))
						{
							if (InputValidator.Normalize(reference) == StringTable.GetString(504496) || InputValidator.Normalize(reference) == StringTable.GetString(504476))
							{
								AddValue(ref filteredItemTotals, culture, share);
							}
						}
					}
				}
			}
			// Each culture sum is scaled by memberTotal / matchCount before it joins the pass
			// totals: a sum of 12 with matchCount 4 and memberTotal 0.5 adds 1.5. The per-member
			// tables are then cleared, so the next member starts from zero.
			foreach (string key in itemTotals.Keys)
			{
				double portion = NumberParser2.ParseDouble(Convert.ToString(itemTotals[key])) / matchCount * memberTotal;
				AddToTotals(ref totals, key, portion);
			}
			foreach (string key in filteredItemTotals.Keys)
			{
				double portion = NumberParser2.ParseDouble(Convert.ToString(filteredItemTotals[key])) / matchCount * memberTotal;
				AddToTotals(ref filteredTotals, key, portion);
			}
			filteredItemTotals.Clear();
			itemTotals.Clear();
		}
		// PageIndex advances once per call, giving the count that OnPrintPage compares with
		// groupKeys.
		PageIndex = checked(PageIndex + 1);
		values = new Hashtable();
		// The summary row holds a value only when the filtered totals have the key. The value is
		// the filtered sum divided by an overall total, times a constant, then formatted.
		if (filteredTotals.ContainsKey(StringTable.GetString(465045)))
		{
			double overall = NumberParser2.ParseDouble(Convert.ToString(totals[StringTable.GetString(465039)]));
			double percent = NumberParser2.ParseDouble(Convert.ToString(filteredTotals[StringTable.GetString(465045)])) / overall * ConstantProvider.GetDouble(6);
			values.Add(StringTable.GetString(465045), NumberParser2.FormatDouble(percent, StringTable.GetString(465031)));
		}
		RowsByName.Add(StringTable.GetString(463803), values);
		summaryCount = checked(firstCount + secondCount);
	}

	/// <summary>
	/// Adds value under key and also into aggregate entries: one overall entry for every accepted
	/// key, plus one of two bucket entries chosen by CultureTags.IsKnownAlias. Keys equal to any of
	/// three reserved names are ignored, and two of those names are aggregate entries this method
	/// writes. Starting empty, adding 2 under a known alias gives that key 2, the overall entry 2
	/// and the alias bucket 2. Adding 3 under an unknown key then sets that key to 3, the overall
	/// entry to 5 and the other bucket to 3.
	/// </summary>
	private void AddToTotals(ref Hashtable totals, string key, double value)
	{
		double current = ConstantProvider.GetDouble(0);
		if (key == StringTable.GetString(478885) || key == StringTable.GetString(478875) || key == StringTable.GetString(478846))
		{
			return;
		}
		if (totals.ContainsKey(key))
		{
			// Totals are kept as text, so each update parses the stored value and writes it back
			// with ToString.
			current = NumberParser2.ParseDouble(Convert.ToString(totals[key]));
			current += value;
			totals[key] = current.ToString();
		}
		else
		{
			totals.Add(key, value.ToString());
		}
		if (totals.ContainsKey(StringTable.GetString(478885)))
		{
			current = NumberParser2.ParseDouble(Convert.ToString(totals[StringTable.GetString(478885)]));
			current += value;
			totals[StringTable.GetString(478885)] = current.ToString();
		}
		else
		{
			totals.Add(StringTable.GetString(478885), value.ToString());
		}
		if (!CultureTags.IsKnownAlias(key))
		{
			if (totals.ContainsKey(StringTable.GetString(478839)))
			{
				current = NumberParser2.ParseDouble(Convert.ToString(totals[StringTable.GetString(478839)]));
				current += value;
				totals[StringTable.GetString(478839)] = current.ToString();
				return;
			}
			totals.Add(StringTable.GetString(478839), value.ToString());
			return;
		}
		if (totals.ContainsKey(StringTable.GetString(478846)))
		{
			current = NumberParser2.ParseDouble(Convert.ToString(totals[StringTable.GetString(478846)]));
			current += value;
			totals[StringTable.GetString(478846)] = current.ToString();
			return;
		}
		totals.Add(StringTable.GetString(478846), value.ToString());
	}

	/// <summary>
	/// Keeps a running sum per key as text. A missing key starts at the value; an existing one is
	/// parsed, increased and written back. With a key holding 1.5, adding 2 stores 3.5.
	/// </summary>
	private void AddValue(ref Hashtable totals, string key, double value)
	{
		double current = ConstantProvider.GetDouble(0);
		if (totals.ContainsKey(key))
		{
			current = NumberParser2.ParseDouble(Convert.ToString(totals[key]));
			current += value;
			totals[key] = current.ToString();
			return;
		}
		totals.Add(key, value.ToString());
	}
}
