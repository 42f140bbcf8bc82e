/*
 * Lays out a multi-page printed report with one or more pages per group, driven by repeated
 * PrintPage events. RenderPage runs once per page. On first use it loads the sorted group names
 * and the column list. In the first pass it then runs CollectGroupData to aggregate the group's
 * figures into CurrentRecord, DrawHeaderBlock to draw the caption row and DrawSummaryTable to draw
 * the value grid, and files CurrentRecord in PageRecords under the page number. When
 * Model.UseStoredPages is set, the saved records are redrawn without querying data again.
 * GroupIndex, SubGroupIndex, RecordIndex and CurrentY carry state between calls, so these steps
 * must run in this order on each page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter27
{
	internal Font RegularFont;

	internal Font TitleFont;

	internal Font SmallFont;

	/// <summary>
	/// Sorted, duplicate-free names of the groups to print. Filled once, on the first page, and
	/// indexed by GroupIndex.
	/// </summary>
	private List<string> GroupNames;

	/// <summary>
	/// Values computed for the page being drawn: group name, sample count, total text and band
	/// tables. Cleared at the start of CollectGroupData and replaced by a saved record in the
	/// stored pass.
	/// </summary>
	private Hashtable CurrentRecord;

	/// <summary>
	/// Scratch slot for whichever loaded row is being examined. It is overwritten inside each load
	/// loop.
	/// </summary>
	private Hashtable WorkRecord;

	/// <summary>
	/// First history row of the item currently being processed in CollectGroupData.
	/// </summary>
	private Hashtable HistoryRecord;

	private Hashtable SpareRecord;

	/// <summary>
	/// Column keys of the summary grid in display order. Built once on the first page, with four
	/// fixed columns always last.
	/// </summary>
	private ArrayList Columns;

	/// <summary>
	/// Sub-group keys of the current group that drive paging. RenderPage moves to the next group
	/// when its count equals 1 or equals SubGroupIndex - 1.
	/// </summary>
	private ArrayList PendingKeys;

	/// <summary>
	/// Sub-group keys of the current group in sorted order. CollectGroupData reads it at
	/// SubGroupIndex - 1, and DrawHeaderBlock reads it at SubGroupIndex - 2 after the index has
	/// been stepped.
	/// </summary>
	private ArrayList SubGroupKeys;

	/// <summary>
	/// Column names collected from loaded order rows, used as keys only; the first page builds
	/// Columns from it. CollectGroupData also adds each culture key it meets.
	/// </summary>
	private OrderedDictionary ColumnSet;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> NestedTotals;

	/// <summary>
	/// Page records of the first pass keyed by RecordIndex, starting at 1. The stored pass replays
	/// them in that order.
	/// </summary>
	internal Dictionary<int, Hashtable> PageRecords;

	/// <summary>
	/// Number of item rows counted for the current page, shown in the header. Set at the end of
	/// CollectGroupData from both kind counters.
	/// </summary>
	private int SampleCount;

	/// <summary>
	/// Which page of the current group is being built: 0 is the combined page over all sub-groups,
	/// and n is the page for SubGroupKeys[n - 1]. CollectGroupData steps it before the header is
	/// drawn.
	/// </summary>
	private int SubGroupIndex;

	/// <summary>
	/// Sum of the column amounts used on the current page. It is the divisor for most bucket shares
	/// and is shown in the header on sub-group pages.
	/// </summary>
	private float RunningTotal;

	/// <summary>
	/// Set to true once every page of a pass has been drawn, and exposed as IsComplete. It is
	/// distinct from the args' own flag.
	/// </summary>
	internal bool HasMorePages;

	private string CellText;

	private string GroupName;

	private float LeftEdge;

	/// <summary>
	/// Vertical drawing position on the page. Each drawing step starts from it and leaves it below
	/// what it drew.
	/// </summary>
	internal float CurrentY;

	private float RowHeight;

	private float NumberWidth;

	private float LabelWidth;

	private float CaptionWidth;

	private float ValueWidth;

	private float LineHeight;

	private float BodyTop;

	private float HeaderTop;

	/// <summary>
	/// Index into GroupNames of the group being printed in the first pass. It is reset to 0 when
	/// the pass ends.
	/// </summary>
	internal int GroupIndex;

	internal int MaxLevels;

	/// <summary>
	/// One-based page number within the current pass, stepped at the top of every RenderPage call.
	/// </summary>
	internal int RecordIndex;

	private bool NeedsHeader;

	internal Pen BorderPen;

	internal Pen GridPen;

	internal Pen HighlightPen;

	internal Color BackColor;

	/// <summary>
	/// Report settings and shared lookups: group members and totals, thresholds, overrides, key
	/// lists, layout flags and the title printer.
	/// </summary>
	internal ReportModel Model;

	/// <summary>
	/// Data source for items, orders, history and record maps. Each load returns false when it
	/// fails.
	/// </summary>
	internal RecordLoader Loader;

	/// <summary>
	/// Fill for the first header label cell and for title-only grid rows.
	/// </summary>
	private SolidBrush HeaderBrush;

	/// <summary>
	/// Fill for header label cells and for shaded band rows. Built in the constructor from three
	/// equal colour components.
	/// </summary>
	private SolidBrush ShadeBrush;

	/// <summary>
	/// Creates every collection empty and sets the brushes and colour once. Fonts, pens, Model and
	/// Loader are not set here and must be assigned before the first page is rendered.
	/// </summary>
	internal ReportPrinter27()
	{
		GroupNames = ListFactory3.Create();
		CurrentRecord = HashtableFactory.Create();
		WorkRecord = HashtableFactory.Create();
		HistoryRecord = HashtableFactory.Create();
		SpareRecord = HashtableFactory.Create();
		Columns = ListFactory2.Create();
		PendingKeys = ListFactory2.Create();
		SubGroupKeys = ListFactory2.Create();
		ColumnSet = SelfInstanceHolder193.Create();
		NestedTotals = NestedDictionaryFactory.Create();
		PageRecords = SelfInstanceHolder540.Create();
		MaxLevels = 8;
		// NeedsHeader starts true. RenderPage sets it true again after each header block.
		NeedsHeader = true;
		BackColor = SelfInstanceHolder471.GetColor();
		HeaderBrush = SelfInstanceHolder485.CreateBrush(SelfInstanceHolder486.GetColor());
		ShadeBrush = SelfInstanceHolder485.CreateBrush(SelfInstanceHolder458.FromRgb(ConstantProvider.GetInt(329), ConstantProvider.GetInt(329), ConstantProvider.GetInt(329)));
	}

	internal void RenderPage(ref PrintPageEventArgs printPageEventArgs)
	{
		ArrayList records = ListFactory2.Create();
		// Sample strings are measured in the regular font on every page, so the widths follow the
		// page's graphics.
		SizeF size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(printPageEventArgs), StringTable.GetString(318385), RegularFont);
		NumberWidth = SizeReader.GetWidth(ref size);
		size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(printPageEventArgs), StringTable.GetString(318417), RegularFont);
		LabelWidth = SizeReader.GetWidth(ref size);
		size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(printPageEventArgs), StringTable.GetString(318396), RegularFont);
		CaptionWidth = SizeReader.GetWidth(ref size);
		size = TextMeasurer.Measure(SelfInstanceHolder507.GetGraphics(printPageEventArgs), StringTable.GetString(318362), RegularFont);
		ValueWidth = SizeReader.GetWidth(ref size);
		// Drawing starts at the top of the margin bounds.
		Rectangle bounds = MarginCalculator.GetMarginBounds(printPageEventArgs);
		CurrentY = HeightCalculator.GetTop(ref bounds);

		// Group names are loaded only while the list is empty. If the item load fails, a message
		// is shown, the page event is marked cancelled and nothing is drawn.
		if (ListCounter2.Count(GroupNames) == 0)
		{
			if (!Loader.LoadItems(ref records, "", ""))
			{
				MessageDisplay.Show(StringTable.GetString(318350), StringTable.GetString(318330), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				PageEndMarker.SetCancel(printPageEventArgs, true);
				return;
			}
			for (int i = 0; i < ListCounter.Count(records); i = checked(i + 1))
			{
				WorkRecord = (Hashtable)ListAccess.Get(records, i);
				// Only rows that carry the group field contribute, and each distinct value is
				// added once. With rows naming groups B, A, B, the list becomes A, B after
				// sorting.
				if (KeyChecker.Contains(WorkRecord, StringTable.GetString(318355)))
				{
					string name = ObjectToString.Convert(HashtableReader.Get(WorkRecord, StringTable.GetString(318355)));
					if (!ListContains.Contains(GroupNames, name))
					{
						ListAdder.Add(GroupNames, name);
					}
				}
			}
			ColumnSorter sorter = new ColumnSorter();
			ListSorter.Sort(GroupNames, sorter);
		}

		// The column list is built once. ColumnSet gathers each distinct name from the order rows,
		// and a failed order load leaves it empty, so only the fixed columns are appended.
		if (ListCounter.Count(Columns) == 0)
		{
			DictClearer.Clear(ColumnSet);
			if (Loader.LoadOrders(ref records, "", "", false))
			{
				for (int i = 0; i < ListCounter.Count(records); i = checked(i + 1))
				{
					WorkRecord = (Hashtable)ListAccess.Get(records, i);
					if (KeyChecker.Contains(WorkRecord, StringTable.GetString(318355)))
					{
						string name = ObjectToString.Convert(HashtableReader.Get(WorkRecord, StringTable.GetString(318355)));
						if (!SelfInstanceHolder403.Contains(ColumnSet, name))
						{
							SelfInstanceHolder073.Add(ColumnSet, name, StringTable.GetString(318324));
						}
					}
				}
			}
			ListClearer.Clear(Columns);
			ArrayList ordered = ListFactory2.Create();
			IEnumerator columnKeys = EnumeratorFactory.Create(SelfInstanceHolder404.GetKeys(ColumnSet));
			try
			{
				while (EnumeratorMover.MoveNext(columnKeys))
				{
					string column = (string)EnumeratorCurrent2.Get(columnKeys);
					// Each name is placed through CultureTags.InsertColumn at its position in
					// Model.ColumnOrder plus 3, which keeps the grid in the model's order rather
					// than load order.
					CultureTags.InsertColumn(ref ordered, checked(SelfInstanceHolder405.IndexOf(Model.ColumnOrder, column) + 3), column, Model);
				}
			}
			finally
			{
				IDisposable disposable = columnKeys as IDisposable;
				if (disposable != null)
				{
					DisposeHelper.Dispose(disposable);
				}
			}
			// Slots left empty in the ordered list are dropped, so Columns holds only named
			// columns.
			for (int i = 0; i < ListCounter.Count(ordered); i = checked(i + 1))
			{
				if (!NullChecker.IsNullOrEmpty(ObjectToString.Convert(ListAccess.Get(ordered, i))))
				{
					ListAppender.Add(Columns, ListAccess.Get(ordered, i));
				}
			}
			// Four fixed columns always follow the ordered ones.
			ListAppender.Add(Columns, StringTable.GetString(318322));
			ListAppender.Add(Columns, StringTable.GetString(318160));
			ListAppender.Add(Columns, StringTable.GetString(318151));
			ListAppender.Add(Columns, StringTable.GetString(318136));
		}

		// RecordIndex is stepped before it is used, so the first page of each pass is 1.
		// PageCounter counts pages across both passes.
		RecordIndex = checked(RecordIndex + 1);
		Model.PageCounter = checked(Model.PageCounter + 1);

		// First pass: compute, draw and record one page of the current group.
		if (!Model.UseStoredPages)
		{
			if (GroupIndex < ListCounter2.Count(GroupNames))
			{
				GroupName = ObjectToString.Convert(ListIndexer.Get(GroupNames, GroupIndex));
				// Per-page state is cleared before CollectGroupData refills it. The order of calls
				// matters: DrawHeaderBlock reads the SubGroupIndex, RunningTotal and SampleCount
				// that CollectGroupData leaves behind.
				DictClearer.Clear(ColumnSet);
				SampleCount = 0;
				CollectGroupData(GroupName);
				DrawHeaderBlock(printPageEventArgs);
				NeedsHeader = true;
				// The grid is drawn only when PageHasMore reports no further page for the args
				// after the header.
				if (!PageHasMore.Get(printPageEventArgs))
				{
					DrawSummaryTable(printPageEventArgs);
				}
				// CurrentRecord is filed after both drawing steps, so the header values written
				// during drawing are included. It goes through HashtableCopier.Copy, and the next
				// CollectGroupData clears CurrentRecord itself.
				DictionaryPut.Put(PageRecords, RecordIndex, HashtableCopier.Copy(CurrentRecord));
				// Example with sub-group keys K1 and K2: page 1 is combined and SubGroupIndex
				// becomes 1; page 2 uses K1 and it becomes 2; page 3 uses K2 and it becomes 3,
				// which equals count 2 plus 1, so the group advances. With one key, or none (count
				// 0 and SubGroupIndex 1), it advances after one page.
				if (ListCounter.Count(PendingKeys) == 1 || ListCounter.Count(PendingKeys) == checked(SubGroupIndex - 1))
				{
					GroupIndex = checked(GroupIndex + 1);
					SubGroupIndex = 0;
					ListClearer.Clear(PendingKeys);
				}
				// The args are flagged for another page on every first-pass page. The end of the
				// pass is reported through HasMorePages.
				PageAdvancer.SetHasMorePages(printPageEventArgs, true);
			}
			// Once all groups are done, the indexes reset and HasMorePages is set. With no group
			// names this happens on the first call, and nothing is drawn.
			if (GroupIndex == ListCounter2.Count(GroupNames))
			{
				GroupIndex = 0;
				RecordIndex = 0;
				HasMorePages = true;
			}
			return;
		}

		// Stored pass: HasMorePages is cleared on its first page and set again after its last.
		if (RecordIndex == 1)
		{
			HasMorePages = false;
		}
		// True while RecordIndex is between 1 and the number of saved pages.
		if (checked(RecordIndex - 1) < SelfInstanceHolder110.Count(PageRecords))
		{
			// CurrentRecord is replaced by the saved page, so the header and grid read stored
			// values instead of querying data.
			CurrentRecord = SelfInstanceHolder111.Get(PageRecords, RecordIndex);
			DrawHeaderBlock(printPageEventArgs);
			NeedsHeader = true;
			if (!PageHasMore.Get(printPageEventArgs))
			{
				DrawSummaryTable(printPageEventArgs);
			}
			PageAdvancer.SetHasMorePages(printPageEventArgs, true);
		}
		// After the last saved page, the indexes reset for any further pass.
		if (RecordIndex == SelfInstanceHolder110.Count(PageRecords))
		{
			GroupIndex = 0;
			RecordIndex = 0;
			HasMorePages = true;
		}
	}

	/// <summary>
	/// Draws the report title and one row of label and value cells for the group, then moves
	/// CurrentY two text lines below it. In the first pass it writes the group name, the sample
	/// count and the total text into CurrentRecord; in the stored pass it reads them back, so both
	/// passes show the same text.
	/// </summary>
	private void DrawHeaderBlock(PrintPageEventArgs printPageEventArgs)
	{
		// The shared writer must receive this page's graphics before any measuring or drawing
		// through it.
		PrintContext.Current.Graphics = SelfInstanceHolder507.GetGraphics(printPageEventArgs);
		GraphicsWriter writer = PrintContext.Current;
		Margins margins = MarginReader.GetMargins(PageBoundsProvider.GetPageSettings(printPageEventArgs));
		float left = MarginMath.GetLeft(margins);
		StringFormat format = StringFormatFactory.Create();
		AlignmentSetter.SetAlignment(format, StringAlignment.Center);
		LeftEdge = MarginMath.GetLeft(margins);
		HeaderTop = CurrentY;
		CellText = StringTable.GetString(317506);
		SizeF size = writer.MeasureText(CellText, RegularFont);
		// One line of the regular font sets the row height used to advance CurrentY at the end.
		LineHeight = SizeHelper.GetHeight(ref size);
		float rowHeight = SizeHelper.GetHeight(ref size);
		// DrawHeader draws the title block and returns the Y position below it, where the cell row
		// starts.
		CurrentY = Model.TitlePrinter.DrawHeader(StringTable.GetString(317535), printPageEventArgs, RegularFont, TitleFont, HeaderBrush, ShadeBrush, BorderPen, CurrentY, RecordIndex, false);
		AlignmentSetter.SetAlignment(format, StringAlignment.Near);
		float x = left;

		// CurrentRecord is cleared at the start of CollectGroupData, so the group name is written
		// once per page. The stored pass takes the name back from the saved record.
		if (!Model.UseStoredPages)
		{
			HashtableWriter.Add(CurrentRecord, StringTable.GetString(317484), GroupName);
		}
		else
		{
			GroupName = ObjectToString.Convert(HashtableReader.Get(CurrentRecord, StringTable.GetString(317484)));
		}

		ArrayList rows = ListFactory2.Create();
		string lastValue = "";
		string suffix = "";
		// A record-map lookup filtered on the group name supplies the value for the fifth cell
		// from the first row's field. If the load fails or returns no rows, the cell is empty.
		string filter = StringJoiner.ConcatThree(StringTable.GetString(317460), GroupName, StringTable.GetString(317447));
		if (Loader.FillRecordMaps(ref rows, StringTable.GetString(317445), StringTable.GetString(319481), filter, false) && ListCounter.Count(rows) > 0)
		{
			Hashtable row = (Hashtable)ListAccess.Get(rows, 0);
			lastValue = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(319471)));
			suffix = "";
		}

		// Each cell is as wide as its measured text. Label cells are filled, value cells only get
		// a border, and x moves right by each width plus a fixed gap after value cells.
		CellText = StringTable.GetString(319426);
		size = writer.MeasureText(CellText, RegularFont);
		writer.FillBox(HeaderBrush, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		x += SizeReader.GetWidth(ref size);

		CellText = StringTable.GetString(319404);
		size = writer.MeasureText(CellText, RegularFont);
		writer.FillBox(ShadeBrush, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		x += SizeReader.GetWidth(ref size);

		// The suffix stays empty on every path, so this cell shows the group name and the fixed
		// text.
		CellText = StringJoiner.ConcatThree(GroupName, StringTable.GetString(319357), suffix);
		size = writer.MeasureText(CellText, RegularFont);
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		x = x + SizeReader.GetWidth(ref size) + ConstantProvider.GetFloat(11);

		CellText = StringTable.GetString(319396);
		size = writer.MeasureText(CellText, RegularFont);
		writer.FillBox(ShadeBrush, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		x += SizeReader.GetWidth(ref size);

		CellText = lastValue;
		size = writer.MeasureText(CellText, RegularFont);
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		x = x + SizeReader.GetWidth(ref size) + ConstantProvider.GetFloat(11);

		CellText = StringTable.GetString(319373);
		size = writer.MeasureText(CellText, RegularFont);
		writer.FillBox(ShadeBrush, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		x += SizeReader.GetWidth(ref size);

		// SampleCount is set by CollectGroupData earlier on the same page.
		if (!Model.UseStoredPages)
		{
			CellText = IntToString.Convert(ref SampleCount);
			HashtableWriter.Add(CurrentRecord, StringTable.GetString(319351), CellText);
		}
		else
		{
			CellText = ObjectToString.Convert(HashtableReader.Get(CurrentRecord, StringTable.GetString(319351)));
		}
		size = writer.MeasureText(CellText, RegularFont);
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		x = x + SizeReader.GetWidth(ref size) + ConstantProvider.GetFloat(11);

		CellText = StringTable.GetString(319328);
		size = writer.MeasureText(CellText, RegularFont);
		writer.FillBox(ShadeBrush, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		x += SizeReader.GetWidth(ref size);

		// The total text depends on which page of the group this is. SubGroupIndex has already
		// been stepped, so 1 means the combined page.
		if (!Model.UseStoredPages)
		{
			// Combined page: every value of every sub-group in Model.GroupTotals is parsed and
			// summed. Sub-groups {a:2, b:3} and {a:5} give 10, formatted with the fixed pattern.
			if (KeyChecker.Contains(Model.GroupTotals, GroupName) && SubGroupIndex == 1)
			{
				float total = 0f;
				SortedDictionary<string, Hashtable> totals = (SortedDictionary<string, Hashtable>)HashtableReader.Get(Model.GroupTotals, GroupName);
				SortedDictionary<string, Hashtable>.KeyCollection.Enumerator keys = SelfInstanceHolder029.GetEnumerator(SelfInstanceHolder028.GetKeys(totals));
				try
				{
					while (SelfInstanceHolder031.MoveNext(ref keys))
					{
						string subGroup = SelfInstanceHolder030.GetCurrent(ref keys);
						Hashtable values = DictionaryGetter2.Get(totals, subGroup);
						IEnumerator valueKeys = EnumeratorFactory.Create(EnumerableSource.GetKeys(values));
						try
						{
							while (EnumeratorMover.MoveNext(valueKeys))
							{
								string valueKey = (string)EnumeratorCurrent2.Get(valueKeys);
								total += NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(values, valueKey)));
							}
						}
						finally
						{
							IDisposable disposable = valueKeys as IDisposable;
							if (disposable != null)
							{
								DisposeHelper.Dispose(disposable);
							}
						}
					}
				}
				finally
				{
					keys.Dispose();
				}
				CellText = StringJoiner.ConcatThree(CellText, StringTable.GetString(319322), NumberParser2.FormatFloat(total, StringTable.GetString(319315)));
			}
			else if (SubGroupIndex > 1 && ListCounter.Count(SubGroupKeys) > checked(SubGroupIndex - 2))
			{
				string subGroup = ObjectToString.Convert(ListAccess.Get(SubGroupKeys, checked(SubGroupIndex - 2)));
				CellText = StringJoiner2.Concat(new string[]
				{
					CellText,
					subGroup,
					StringTable.GetString(319312),
					CultureTags.GetGroupLabel(Model, subGroup),
					StringTable.GetString(319308),
					NumberParser2.FormatFloat(RunningTotal, StringTable.GetString(319315))
				});
			}
			// A group with no totals, or with too few keys, keeps just the label text here.
			HashtableWriter.Add(CurrentRecord, StringTable.GetString(319304), CellText);
		}
		else
		{
			CellText = ObjectToString.Convert(HashtableReader.Get(CurrentRecord, StringTable.GetString(319304)));
		}
		size = writer.MeasureText(CellText, RegularFont);
		writer.DrawBox(BorderPen, x, CurrentY, SizeReader.GetWidth(ref size), SizeHelper.GetHeight(ref size));
		writer.DrawText(CellText, RegularFont, BrushProvider.GetBrush(), x, CurrentY, format);
		// Two row heights are added, leaving a blank line before the grid. BodyTop marks where the
		// grid begins.
		CurrentY += rowHeight;
		CurrentY += rowHeight;
		BodyTop = CurrentY;
	}

	/// <summary>
	/// Draws the value grid for the page from CurrentRecord: the column header via TitlePrinter,
	/// then fixed title rows, then one row per band in the band table stored under its key. Cells
	/// are right-aligned, and some stored marker strings print as blanks.
	/// </summary>
	private void DrawSummaryTable(PrintPageEventArgs printPageEventArgs)
	{
		PrintContext.Current.Graphics = SelfInstanceHolder507.GetGraphics(printPageEventArgs);
		GraphicsWriter writer = PrintContext.Current;
		Margins margins = MarginReader.GetMargins(PageBoundsProvider.GetPageSettings(printPageEventArgs));
		float x = MarginMath.GetLeft(margins);
		StringFormat rightFormat = StringFormatFactory.Create();
		StringFormat leftFormat = StringFormatFactory.Create();
		AlignmentSetter.SetAlignment(rightFormat, StringAlignment.Far);
		AlignmentSetter.SetAlignment(leftFormat, StringAlignment.Near);
		Hashtable rowValues;
		// rowTitles, rowKeys and rowLabels are parallel arrays. An empty key marks a title-only
		// row with no value cells.
		string[] rowTitles = new string[]
		{
			StringTable.GetString(319039),
			StringTable.GetString(318961),
			StringTable.GetString(318953),
			StringTable.GetString(318923),
			StringTable.GetString(318885),
			StringTable.GetString(318858)
		};
		string[] bandTitles = new string[]
		{
			StringTable.GetString(321709),
			StringTable.GetString(321661),
			StringTable.GetString(321654),
			StringTable.GetString(321647),
			StringTable.GetString(321640),
			StringTable.GetString(321634),
			StringTable.GetString(321628),
			StringTable.GetString(321622),
			StringTable.GetString(321590)
		};
		string[] rowKeys = new string[]
		{
			"",
			StringTable.GetString(321559),
			StringTable.GetString(321547),
			StringTable.GetString(321539),
			StringTable.GetString(323579),
			""
		};
		string[] rowLabels = new string[]
		{
			"",
			StringTable.GetString(319131),
			StringTable.GetString(319131),
			StringTable.GetString(319131),
			StringTable.GetString(319106),
			""
		};

		CellText = StringTable.GetString(319088);
		SizeF size = writer.MeasureText(CellText, SmallFont);
		float labelWidth = SizeReader.GetWidth(ref size);
		// The width of the sample label in the small font sets both the label column and the row
		// height; each value cell is that width divided by a constant.
		RowHeight = SizeHelper.GetHeight(ref size);
		float cellWidth = labelWidth / ConstantProvider.GetFloat(162);
		x = x + labelWidth + cellWidth / ConstantProvider.GetFloat(157);
		string title = StringTable.GetString(319145);
		// A group whose Settings entry matches a fixed value gets a different grid title.
		if (StringEquality.AreEqual(ConfigReader.Get(Model.Settings, GroupName), StringTable.GetString(318848)))
		{
			title = StringTable.GetString(323564);
		}
		// DrawColumnHeader draws the column captions for Columns and returns the Y below them.
		CurrentY = Model.TitlePrinter.DrawColumnHeader(printPageEventArgs, RegularFont, TitleFont, HeaderBrush, BorderPen, CurrentRecord, Columns, CurrentY, 0, cellWidth, labelWidth, x, title);

		// The loop starts at index 5, so with six titles only the last title row is drawn. Its key
		// is empty, so it is drawn as a filled title cell with no value cells.
		for (int row = 5; row < rowTitles.Length; row = checked(row + 1))
		{
			x = MarginMath.GetLeft(margins);
			CellText = rowTitles[row];
			if (StringEquality.AreEqual(rowKeys[row], ""))
			{
				writer.FillBox(HeaderBrush, x, CurrentY, labelWidth + cellWidth / ConstantProvider.GetFloat(157), RowHeight);
			}
			writer.DrawBox(BorderPen, x, CurrentY, labelWidth + cellWidth / ConstantProvider.GetFloat(157), RowHeight);
			writer.DrawText(CellText, SmallFont, BrushProvider.GetBrush(), x, CurrentY, leftFormat);
			x += labelWidth;
			if (StringComparer2.NotEquals(rowKeys[row], ""))
			{
				CellText = rowLabels[row];
				writer.DrawText(CellText, SmallFont, BrushProvider.GetBrush(), x + cellWidth / ConstantProvider.GetFloat(157), CurrentY, rightFormat);
				x += cellWidth / ConstantProvider.GetFloat(157);
				CellText = rowKeys[row];
				// The row's values come from the Hashtable stored in CurrentRecord under the row
				// key.
				rowValues = (Hashtable)HashtableReader.Get(CurrentRecord, CellText);
				for (int column = 0; column < ListCounter.Count(Columns); column = checked(column + 1))
				{
					CellText = ObjectToString.Convert(ListAccess.Get(Columns, column));
					if (row > 0 && row < 5 && column > 2)
					{
						CellText = CultureTags.NormalizeCulture(CellText);
					}
					if (KeyChecker.Contains(rowValues, CellText))
					{
						CellText = ObjectToString.Convert(HashtableReader.Get(rowValues, CellText));
						// Values equal to any of four marker strings print as empty cells.
						if (StringEquality.AreEqual(CellText, StringTable.GetString(323548)) || StringEquality.AreEqual(CellText, StringTable.GetString(323543)) || StringEquality.AreEqual(CellText, StringTable.GetString(323539)) || StringEquality.AreEqual(CellText, StringTable.GetString(323532)))
						{
							CellText = "";
						}
					}
					else
					{
						CellText = "";
					}
					// Value cells get a border only for rows below a constant index.
					if (row < ConstantProvider.GetInt(121))
					{
						writer.DrawBox(BorderPen, x, CurrentY, cellWidth, RowHeight);
					}
					// With Far alignment, the draw point is the cell's right edge, so x +
					// cellWidth right-aligns the text inside the cell.
					writer.DrawText(CellText, SmallFont, BrushProvider.GetBrush(), x + cellWidth, CurrentY, rightFormat);
					x += cellWidth;
				}
			}
			CurrentY += RowHeight;
		}

		// Bands are enumerated in ascending key order from the SortedDictionary, so rows always
		// print in key order.
		SortedDictionary<int, Hashtable> bands = (SortedDictionary<int, Hashtable>)HashtableReader.Get(CurrentRecord, StringTable.GetString(323482));
		SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bandKeys = SortedEnumeratorFactory.Create(KeyCollectionFactory.GetKeys(bands));
		try
		{
			while (EnumeratorMoveNextRef.MoveNext(ref bandKeys))
			{
				int band = EnumeratorCurrentRef.GetCurrent(ref bandKeys);
				x = MarginMath.GetLeft(margins);
				CellText = IntToString.Convert(ref band);
				// Before one specific band, a caption line is drawn in the value area and CurrentY
				// moves down a row.
				if (band == ConstantProvider.GetInt(330))
				{
					x = x + labelWidth + cellWidth / ConstantProvider.GetFloat(157);
					writer.DrawText(StringTable.GetString(323467), SmallFont, BrushProvider.GetBrush(), x, CurrentY, leftFormat);
					CurrentY += RowHeight;
					x = MarginMath.GetLeft(margins);
				}
				// Bands above a constant are shaded and titled from bandTitles at band minus
				// another constant; lower bands show their number.
				if (band > ConstantProvider.GetInt(331))
				{
					CellText = bandTitles[checked(band - ConstantProvider.GetInt(172))];
					writer.FillBox(ShadeBrush, x, CurrentY, labelWidth + cellWidth / ConstantProvider.GetFloat(157), RowHeight);
				}
				writer.DrawBox(BorderPen, x, CurrentY, labelWidth + cellWidth / ConstantProvider.GetFloat(157), RowHeight);
				writer.DrawText(CellText, SmallFont, BrushProvider.GetBrush(), x, CurrentY, leftFormat);
				x = x + labelWidth + cellWidth / ConstantProvider.GetFloat(157);
				rowValues = SelfInstanceHolder113.Get(bands, band);
				for (int column = 0; column < ListCounter.Count(Columns); column = checked(column + 1))
				{
					CellText = "";
					string columnKey = ObjectToString.Convert(ListAccess.Get(Columns, column));
					// One column is looked up under a different key in the band's values.
					if (StringEquality.AreEqual(columnKey, StringTable.GetString(323422)))
					{
						columnKey = StringTable.GetString(321709);
					}
					if (KeyChecker.Contains(rowValues, columnKey))
					{
						CellText = ObjectToString.Convert(HashtableReader.Get(rowValues, columnKey));
						// The blank-marker list here has one more string than in the title rows.
						if (StringEquality.AreEqual(CellText, StringTable.GetString(323548)) || StringEquality.AreEqual(CellText, StringTable.GetString(323543)) || StringEquality.AreEqual(CellText, StringTable.GetString(323539)) || StringEquality.AreEqual(CellText, StringTable.GetString(323410)) || StringEquality.AreEqual(CellText, StringTable.GetString(323532)))
						{
							CellText = "";
						}
					}
					if (band > ConstantProvider.GetInt(331))
					{
						writer.FillBox(ShadeBrush, x, CurrentY, cellWidth, RowHeight);
					}
					writer.DrawBox(BorderPen, x, CurrentY, cellWidth, RowHeight);
					writer.DrawText(CellText, SmallFont, BrushProvider.GetBrush(), x + cellWidth, CurrentY, rightFormat);
					x += cellWidth;
				}
				CurrentY += RowHeight;
			}
		}
		finally
		{
			bandKeys.Dispose();
		}
	}

	/// <summary>
	/// Aggregates the figures for one page of a group into CurrentRecord. For each member column it
	/// loads the items, filters and classifies each sample row, and adds its computed contribution
	/// to size buckets, fixed buckets and cumulative size bands. Each column's buckets are then
	/// scaled by the column amount over the item count and folded into per-bucket totals. At the
	/// end the totals are divided by the running total, formatted and stored. SubGroupIndex is
	/// stepped once per call on every path.
	/// </summary>
	private void CollectGroupData(string groupName)
	{
		ArrayList items = ListFactory2.Create();
		ArrayList history = ListFactory2.Create();
		ArrayList entries = null;
		ArrayList sampleRow = null;
		ArrayList columns;
		Hashtable values = null;
		Hashtable weighted = null;
		Hashtable limits;
		Hashtable order;
		SortedDictionary<int, Hashtable> buckets;
		SortedDictionary<int, Hashtable> weightedBuckets;
		SortedDictionary<int, Hashtable> bucketTotals = SortedDictionaryFactory.Create();
		SortedDictionary<int, Hashtable> weightedTotals = SortedDictionaryFactory.Create();
		SortedDictionary<int, Hashtable> results = SortedDictionaryFactory.Create();
		Dictionary<string, double> breakdown = DictionaryFactory2.Create();
		string query;
		string status;
		string itemCode;
		string historyKind = "";
		string itemKind = "";
		string cultureKey;
		string sizeText;
		string columnName;
		string itemGroup = "";
		string entryId;
		string statusText;
		string flags;
		string categoryLabel;
		string subGroup = "";
		string rateCode;
		int primaryCount = 0;
		int secondaryCount = 0;
		int primaryTotal = 0;
		int secondaryTotal = 0;
		double baseValue = 0.0;
		double size;
		double factor;
		double weight;
		double weightedValue;
		double computed;
		double contribution;
		double share;
		float columnAmount = 0f;
		float grandTotal;
		float rate = 0f;
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		// Two fresh bucket tables are used: plain contributions and weighted ones. Only the bands
		// above a constant use the weighted table later.
		buckets = CreateBuckets();
		weightedBuckets = CreateBuckets();
		// Clearing here is what lets the header and the totals below use HashtableWriter.Add
		// without meeting keys from an earlier page.
		HashtableClearer.Clear(CurrentRecord);
		RunningTotal = 0f;
		if (SubGroupIndex == 0)
		{
			ListClearer.Clear(SubGroupKeys);
		}
		// A group with no item list stores an empty band table and steps SubGroupIndex, so the
		// group finishes after one page.
		if (!KeyChecker.Contains(Model.GroupMembers, groupName))
		{
			ListClearer.Clear(PendingKeys);
			SubGroupIndex = checked(SubGroupIndex + 1);
			HashtableWriter.Add(CurrentRecord, StringTable.GetString(274630), ValueCollector.Collect(results));
			return;
		}
		// Pending and sub-group keys are rebuilt from Model.GroupTotals in sorted key order on
		// every call. A group with no totals entry leaves both empty, which RenderPage treats as a
		// single page.
		ListClearer.Clear(PendingKeys);
		ListClearer.Clear(SubGroupKeys);
		if (KeyChecker.Contains(Model.GroupTotals, groupName))
		{
			SortedDictionary<string, Hashtable> groupTotals = (SortedDictionary<string, Hashtable>)HashtableReader.Get(Model.GroupTotals, groupName);
			SortedDictionary<string, Hashtable>.KeyCollection.Enumerator keys = SelfInstanceHolder029.GetEnumerator(SelfInstanceHolder028.GetKeys(groupTotals));
			try
			{
				while (SelfInstanceHolder031.MoveNext(ref keys))
				{
					string key = SelfInstanceHolder030.GetCurrent(ref keys);
					ListAppender.Add(PendingKeys, key);
					ListAppender.Add(SubGroupKeys, key);
				}
			}
			finally
			{
				keys.Dispose();
			}
		}

		// bandKeys and bandLimits are parallel: band i receives a row when its size is greater
		// than bandLimits[i].
		int[] bandKeys = new int[]
		{
			ConstantProvider.GetInt(330),
			ConstantProvider.GetInt(335),
			ConstantProvider.GetInt(336),
			ConstantProvider.GetInt(337),
			ConstantProvider.GetInt(338)
		};
		double[] bandLimits = new double[]
		{
			ConstantProvider.GetDouble(206),
			ConstantProvider.GetDouble(207),
			ConstantProvider.GetDouble(193),
			ConstantProvider.GetDouble(208),
			ConstantProvider.GetDouble(209)
		};

		// The group's member columns come from Model.GroupMembers, whose presence was checked
		// above.
		columns = (ArrayList)HashtableReader.Get(Model.GroupMembers, groupName);
		for (int i = 0; i < ListCounter.Count(columns); i = checked(i + 1))
		{
			columnName = ObjectToString.Convert(ListAccess.Get(columns, i));
			// On the combined page, a column's amount is the sum of that column across all
			// sub-groups. On a sub-group page it is that sub-group's value, and columns it lacks
			// are skipped entirely.
			if (SubGroupIndex == 0)
			{
				columnAmount = 0f;
				if (KeyChecker.Contains(Model.GroupTotals, groupName))
				{
					SortedDictionary<string, Hashtable> groupTotals = (SortedDictionary<string, Hashtable>)HashtableReader.Get(Model.GroupTotals, groupName);
					for (int k = 0; k < ListCounter.Count(SubGroupKeys); k = checked(k + 1))
					{
						values = DictionaryGetter2.Get(groupTotals, ObjectToString.Convert(ListAccess.Get(SubGroupKeys, k)));
						if (KeyChecker.Contains(values, columnName))
						{
							columnAmount += NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(values, columnName)));
						}
					}
				}
			}
			else
			{
				// SubGroupIndex - 1 is the zero-based key for this page, because the index is
				// stepped only at the end of the call.
				values = DictionaryGetter2.Get((SortedDictionary<string, Hashtable>)HashtableReader.Get(Model.GroupTotals, groupName), ObjectToString.Convert(ListAccess.Get(SubGroupKeys, checked(SubGroupIndex - 1))));
				subGroup = ObjectToString.Convert(ListAccess.Get(SubGroupKeys, checked(SubGroupIndex - 1)));
				if (!KeyChecker.Contains(values, columnName))
				{
					continue;
				}
				columnAmount = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(values, columnName)));
			}
			// RunningTotal becomes the divisor for most buckets at the end. For example, column
			// amounts 40 and 60 give 100.
			RunningTotal += columnAmount;
			query = StringJoiner2.Concat(new string[]
			{
				StringTable.GetString(322586),
				groupName,
				StringTable.GetString(322574),
				columnName,
				StringTable.GetString(320509)
			});
			// If the item load fails, the column contributes its amount to RunningTotal but no
			// bucket values. primaryCount and secondaryCount are not reset in that case.
			if (Loader.LoadItems(ref items, query, ""))
			{
				primaryCount = 0;
				secondaryCount = 0;
				for (int j = 0; j < ListCounter.Count(items); j = checked(j + 1))
				{
					WorkRecord = (Hashtable)ListAccess.Get(items, j);
					itemCode = ObjectToString.Convert(HashtableReader.Get(WorkRecord, StringTable.GetString(320507)));
					if (KeyChecker.Contains(WorkRecord, StringTable.GetString(320495)))
					{
						itemKind = InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(WorkRecord, StringTable.GetString(320495))));
					}
					if (KeyChecker.Contains(WorkRecord, StringTable.GetString(320400)))
					{
						itemGroup = ObjectToString.Convert(HashtableReader.Get(WorkRecord, StringTable.GetString(320400)));
					}
					// Items whose cleaned kind matches the primary value count as primary; all
					// others count as secondary. The totals also count items that are skipped
					// later.
					if (StringEquality.AreEqual(itemKind, StringTable.GetString(320379)))
					{
						primaryCount = checked(primaryCount + 1);
						primaryTotal = checked(primaryTotal + 1);
					}
					else
					{
						secondaryCount = checked(secondaryCount + 1);
						secondaryTotal = checked(secondaryTotal + 1);
					}
					query = StringJoiner.ConcatThree(StringTable.GetString(320208), itemCode, StringTable.GetString(320509));
					// Only the first history row is read. historyKind, baseValue and rate are reset
					// for each item, so an item with no history does not reuse the previous item's
					// figures.
					historyKind = "";
					baseValue = 0.0;
					rate = 0f;
					if (Loader.LoadHistory(ref history, query) && ListCounter.Count(history) > 0)
					{
						HistoryRecord = (Hashtable)ListAccess.Get(history, 0);
						if (KeyChecker.Contains(HistoryRecord, StringTable.GetString(326789)))
						{
							historyKind = InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(HistoryRecord, StringTable.GetString(326789))));
						}
						if (KeyChecker.Contains(HistoryRecord, StringTable.GetString(326784)))
						{
							baseValue = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(HistoryRecord, StringTable.GetString(326784))));
						}
						if (KeyChecker.Contains(HistoryRecord, StringTable.GetString(326769)) && Model.UseFixedRates)
						{
							// When Model.UseFixedRates is set, the history rate is scaled by a
							// constant. A positive rate later replaces the computed contribution.
							rate = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(HistoryRecord, StringTable.GetString(326769)))) * ConstantProvider.GetFloat(108);
						}
					}
					// Extra-kind items read their own order rows when IncludeExtra is set. Other
					// items are processed only if they are primary and have lines in
					// Model.ItemLines.
					bool loadsOwnOrders = StringEquality.AreEqual(itemKind, StringTable.GetString(326746)) && Model.IncludeExtra;
					if ((!KeyChecker.Contains(Model.ItemLines, itemCode) || !StringEquality.AreEqual(itemKind, StringTable.GetString(320379))) && !loadsOwnOrders)
					{
						continue;
					}
					if (loadsOwnOrders)
					{
						entries = ListFactory2.Create();
						Loader.LoadOrders(ref entries, query, "", false);
					}
					else
					{
						entries = SelfInstanceHolder043.Copy((ArrayList)HashtableReader.Get(Model.ItemLines, itemCode));
					}
					for (int k = 0; k < ListCounter.Count(entries); k = checked(k + 1))
					{
						if (loadsOwnOrders)
						{
							order = (Hashtable)ListAccess.Get(entries, k);
							// Order rows are reshaped into the same field layout as ItemLines
							// rows: id, value, culture key, size, status and a trailing value read
							// as startValue.
							sampleRow = ListFactory2.Create();
							ListAppender.Add(sampleRow, ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(326734))));
							ListAppender.Add(sampleRow, ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(326784))));
							ListAppender.Add(sampleRow, ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(326789))));
							ListAppender.Add(sampleRow, ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(320352))));
							ListAppender.Add(sampleRow, ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(320370))));
							ListAppender.Add(sampleRow, StringTable.GetString(265838));
						}
						else
						{
							sampleRow = (ArrayList)ListAccess.Get(entries, k);
						}
						// Fields up to index 4 are read, so rows with five or fewer fields are
						// skipped.
						if (ListCounter.Count(sampleRow) <= 4)
						{
							continue;
						}
						entryId = ObjectToString.Convert(ListAccess.Get(sampleRow, 0));
						cultureKey = ObjectToString.Convert(ListAccess.Get(sampleRow, 2));
						status = ObjectToString.Convert(ListAccess.Get(sampleRow, 4));
						sizeText = ObjectToString.Convert(ListAccess.Get(sampleRow, 3));
						// An extra-kind row with an empty status gets a default status.
						if (StringEquality.AreEqual(status, "") && Model.IncludeExtra && StringEquality.AreEqual(itemKind, StringTable.GetString(326746)))
						{
							status = StringTable.GetString(265817);
						}
						// A row is dropped when its size is below the minimum for its normalized
						// culture key. The alternate table is used only when the group's setting
						// and the report mode both match fixed values. A culture with no threshold
						// entry is never dropped.
						if (StringEquality.AreEqual(ConfigReader.Get(Model.Settings, groupName), StringTable.GetString(265808)) && StringEquality.AreEqual(Model.ReportMode, StringTable.GetString(265804)))
						{
							if (KeyChecker.Contains(Model.AlternateThresholds, CultureTags.NormalizeCulture(cultureKey)))
							{
								limits = (Hashtable)HashtableReader.Get(Model.AlternateThresholds, CultureTags.NormalizeCulture(cultureKey));
								if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(limits, StringTable.GetString(265801)))))
								{
									continue;
								}
							}
						}
						else if (KeyChecker.Contains(Model.Thresholds, CultureTags.NormalizeCulture(cultureKey)))
						{
							limits = (Hashtable)HashtableReader.Get(Model.Thresholds, CultureTags.NormalizeCulture(cultureKey));
							if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(limits, StringTable.GetString(265801)))))
							{
								continue;
							}
						}
						// pairKey joins the item code and entry id. It is checked against
						// Model.Overrides and the primary and secondary key lists.
						string pairKey = StringJoiner.ConcatThree(itemCode, StringTable.GetString(320244), entryId);
						if (KeyChecker.Contains(Model.Overrides, pairKey))
						{
							// An override collapses the four matching statuses into one status and
							// every other status into another.
							if (StringEquality.AreEqual(status, StringTable.GetString(265792)) || StringEquality.AreEqual(status, StringTable.GetString(265775)) || StringEquality.AreEqual(status, StringTable.GetString(265753)) || StringEquality.AreEqual(status, StringTable.GetString(265737)))
							{
								status = StringTable.GetString(265737);
							}
							else
							{
								status = StringTable.GetString(265723);
							}
						}
						if (!SelfInstanceHolder403.Contains(ColumnSet, cultureKey))
						{
							SelfInstanceHolder073.Add(ColumnSet, cultureKey, StringTable.GetString(265817));
						}
						// Three statuses select a different rate code; every other status keeps
						// the default one.
						rateCode = StringTable.GetString(273866);
						if (StringEquality.AreEqual(status, StringTable.GetString(265792)) || StringEquality.AreEqual(status, StringTable.GetString(265775)) || StringEquality.AreEqual(status, StringTable.GetString(265753)))
						{
							rateCode = StringTable.GetString(271264);
						}
						flags = "";
						statusText = "";
						categoryLabel = "";
						// Only the first order-detail row is read. Each of four fields that is not
						// blank after trimming appends its marker to flags, and the category label
						// and status text are resolved from the same row.
						query = FormatJoiner.Join(StringTable.GetString(271144), itemCode, StringTable.GetString(271015), entryId);
						if (Loader.LoadOrders(ref history, query, "", false))
						{
							order = (Hashtable)ListAccess.Get(history, 0);
							if (StringComparer2.NotEquals(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(270995)))), ""))
							{
								flags = StringAppender.Append(flags, StringTable.GetString(270985));
							}
							if (StringComparer2.NotEquals(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(270965)))), ""))
							{
								flags = StringAppender.Append(flags, StringTable.GetString(270959));
							}
							if (StringComparer2.NotEquals(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(270956)))), ""))
							{
								flags = StringAppender.Append(flags, StringTable.GetString(270950));
							}
							if (StringComparer2.NotEquals(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.Get(order, StringTable.GetString(270947)))), ""))
							{
								flags = StringAppender.Append(flags, StringTable.GetString(270941));
							}
							categoryLabel = CultureTags.GetCategoryLabel(cultureKey, status, itemGroup, Model.Culture);
							statusText = statusResolver.ResolveStatus(order, itemGroup, Model, categoryLabel);
						}
						factor = 1.0;
						size = NumberParser2.ParseDouble(sizeText);
						// The weight comes from CultureTags.GetFactor, but IncludeExtra forces it
						// to 1.
						weight = CultureTags.GetFactor(cultureKey, columnName, status, Model);
						if (Model.IncludeExtra)
						{
							weight = 1.0;
						}
						// Layouts 1 and 2 take the weighted value, the computed value and the
						// factor from ScenarioCalculator's breakdown; other layouts use a fixed
						// formula on baseValue and size. In both cases a positive rate replaces
						// the computed value with a constant divided by the rate.
						if (Model.LayoutType == 1 || Model.LayoutType == 2)
						{
							bool isFirst = false;
							if (SubGroupIndex == 0)
							{
								isFirst = true;
							}
							// isFirst is true only on the combined page. startValue is the row's
							// last field.
							double startValue = NumberParser2.ParseDouble(ObjectToString.Convert(ListAccess.Get(sampleRow, checked(ListCounter.Count(sampleRow) - 1))));
							CacheClearer.Clear(breakdown);
							breakdown = calculator.BuildPrimaryBreakdown(Model, isFirst, startValue, baseValue, weight, cultureKey, columnName, statusText, subGroup, groupName, flags, categoryLabel, rateCode, sizeText, status, rate);
							weightedValue = SelfInstanceHolder022.GetValue(breakdown, StringTable.GetString(270931)) * weight;
							computed = SelfInstanceHolder022.GetValue(breakdown, StringTable.GetString(270916)) * weight;
							factor = SelfInstanceHolder022.GetValue(breakdown, StringTable.GetString(270898));
							if (rate > 0f)
							{
								computed = ConstantProvider.GetFloat(108) / rate * factor;
							}
						}
						else
						{
							weightedValue = baseValue * weight;
							computed = baseValue * ConstantProvider.GetDouble(127) / (size * size) * factor * weight;
							if (rate > 0f)
							{
								computed = ConstantProvider.GetFloat(108) / rate;
								weightedValue = ConstantProvider.GetDouble(77) * NumberParser2.Square(size / ConstantProvider.GetDouble(204)) / (rate / ConstantProvider.GetFloat(108)) * factor;
							}
						}
						// The contribution is the computed value, whichever branch produced it.
						contribution = computed;

						// The size bucket is chosen by CultureTags.MapLowerRangeCode when
						// Model.dtx.ecc is set, and by GetBucketIndex otherwise.
						if (Model.dtx.ecc)
						{
							values = SelfInstanceHolder113.Get(buckets, CultureTags.MapLowerRangeCode(sizeText));
						}
						else
						{
							values = SelfInstanceHolder113.Get(buckets, CultureTags.GetBucketIndex(sizeText));
						}
						// The four flags are tested separately, so one row can land in more than
						// one category. For example, a matching status plus pairKey in
						// SecondaryKeys sets addToItem alongside any status-based flag.
						bool addToItem = StringEquality.AreEqual(status, StringTable.GetString(265817)) || StringEquality.AreEqual(status, StringTable.GetString(270895)) || StringEquality.AreEqual(status, StringTable.GetString(270893)) || StringEquality.AreEqual(status, StringTable.GetString(270891)) || ListContains.Contains(Model.SecondaryKeys, pairKey);
						bool addToFixed = StringEquality.AreEqual(status, StringTable.GetString(265792)) || StringEquality.AreEqual(status, StringTable.GetString(265775)) || StringEquality.AreEqual(status, StringTable.GetString(265753)) || ListContains.Contains(Model.PrimaryKeys, pairKey);
						bool addToThird = StringEquality.AreEqual(status, StringTable.GetString(265737)) && !ListContains.Contains(Model.PrimaryKeys, pairKey);
						bool addToFourth = StringEquality.AreEqual(status, StringTable.GetString(265723)) && !ListContains.Contains(Model.SecondaryKeys, pairKey);

						if (addToItem)
						{
							AddWithTotal(ref values, cultureKey, contribution);
						}
						if (addToFixed)
						{
							AddWithTotal(ref values, StringTable.GetString(270876), contribution);
						}
						if (addToThird)
						{
							AddWithTotal(ref values, StringTable.GetString(275150), contribution);
						}
						if (addToFourth)
						{
							AddWithTotal(ref values, StringTable.GetString(275147), contribution);
						}
						// Besides its size bucket, each row also feeds one item bucket and three
						// fixed category buckets. A category bucket gets both the culture key and
						// the category key, and is marked through TotalMarker.
						values = SelfInstanceHolder113.Get(buckets, ConstantProvider.GetInt(172));
						if (addToItem)
						{
							AddWithTotal(ref values, cultureKey, contribution);
						}
						values = SelfInstanceHolder113.Get(buckets, ConstantProvider.GetInt(332));
						if (addToFixed)
						{
							AddWithTotal(ref values, cultureKey, contribution);
							AddWithTotal(ref values, StringTable.GetString(270876), contribution);
							TotalMarker.Mark(values, StringTable.GetString(275118));
						}
						values = SelfInstanceHolder113.Get(buckets, ConstantProvider.GetInt(333));
						if (addToThird)
						{
							AddWithTotal(ref values, cultureKey, contribution);
							AddWithTotal(ref values, StringTable.GetString(275150), contribution);
							TotalMarker.Mark(values, StringTable.GetString(275118));
						}
						values = SelfInstanceHolder113.Get(buckets, ConstantProvider.GetInt(334));
						if (addToFourth)
						{
							AddWithTotal(ref values, cultureKey, contribution);
							AddWithTotal(ref values, StringTable.GetString(275147), contribution);
							TotalMarker.Mark(values, StringTable.GetString(275118));
						}
						// Bands are cumulative: a size above several limits is added to every one
						// of those bands, in both the plain and the weighted tables.
						for (int band = 0; band < bandKeys.Length; band++)
						{
							values = SelfInstanceHolder113.Get(buckets, bandKeys[band]);
							weighted = SelfInstanceHolder113.Get(weightedBuckets, bandKeys[band]);
							if (size > bandLimits[band])
							{
								if (addToItem)
								{
									AddWithTotal(ref values, cultureKey, contribution);
									AddWithTotal(ref weighted, cultureKey, weightedValue);
								}
								if (addToFixed)
								{
									AddWithTotal(ref values, StringTable.GetString(270876), contribution);
									AddWithTotal(ref weighted, StringTable.GetString(270876), weightedValue);
								}
								if (addToThird)
								{
									AddWithTotal(ref values, StringTable.GetString(275150), contribution);
									AddWithTotal(ref weighted, StringTable.GetString(275150), weightedValue);
								}
								if (addToFourth)
								{
									AddWithTotal(ref values, StringTable.GetString(275147), contribution);
									AddWithTotal(ref weighted, StringTable.GetString(275147), weightedValue);
								}
							}
						}
					}
				}
			}

			// After each column, every bucket value is divided by the item count and multiplied by
			// the column amount. For example, 12 over 4 items with amount 50 adds 150 to that
			// bucket's total.
			SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bucketKeys = SortedEnumeratorFactory.Create(KeyCollectionFactory.GetKeys(buckets));
			try
			{
				while (EnumeratorMoveNextRef.MoveNext(ref bucketKeys))
				{
					int bucket = EnumeratorCurrentRef.GetCurrent(ref bucketKeys);
					Hashtable bucketValues = SelfInstanceHolder113.Get(buckets, bucket);
					Hashtable weightedValues = SelfInstanceHolder113.Get(weightedBuckets, bucket);
					if (!SortedKeyChecker.ContainsKey(bucketTotals, bucket))
					{
						DictionaryValueSetter.Set(bucketTotals, bucket, HashtableFactory.Create());
					}
					if (!SortedKeyChecker.ContainsKey(weightedTotals, bucket))
					{
						DictionaryValueSetter.Set(weightedTotals, bucket, HashtableFactory.Create());
					}
					Hashtable totals = SelfInstanceHolder113.Get(bucketTotals, bucket);
					Hashtable weightedSums = SelfInstanceHolder113.Get(weightedTotals, bucket);
					IEnumerator valueKeys = EnumeratorFactory.Create(EnumerableSource.GetKeys(bucketValues));
					try
					{
						while (EnumeratorMover.MoveNext(valueKeys))
						{
							string valueKey = (string)EnumeratorCurrent2.Get(valueKeys);
							// IncludeExtra counts both kinds; otherwise only primary items count.
							// A count of zero makes the division infinite or NaN, and a share is
							// added only when IsInvalid returns false.
							int itemCount = Model.IncludeExtra ? checked(primaryCount + secondaryCount) : primaryCount;
							// Bands above a constant also fold their weighted values, using the
							// same count and amount.
							if (bucket > ConstantProvider.GetInt(334))
							{
								share = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(weightedValues, valueKey))) / itemCount;
								share *= columnAmount;
								if (!InfinityChecker.IsInvalid(share))
								{
									AddValue(ref weightedSums, valueKey, share);
								}
							}
							share = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(bucketValues, valueKey))) / itemCount;
							share *= columnAmount;
							if (!InfinityChecker.IsInvalid(share))
							{
								AddValue(ref totals, valueKey, share);
							}
						}
					}
					finally
					{
						IDisposable disposable = valueKeys as IDisposable;
						if (disposable != null)
						{
							DisposeHelper.Dispose(disposable);
						}
					}
				}
			}
			finally
			{
				bucketKeys.Dispose();
			}
			// Fresh bucket tables per column ensure that each column's figures are scaled by that
			// column's own amount only once.
			ListReset.Clear(buckets);
			ListReset.Clear(weightedBuckets);
			buckets = CreateBuckets();
			weightedBuckets = CreateBuckets();
		}

		// Stepping here is what makes RenderPage's paging test and the header's SubGroupIndex - 2
		// lookup line up.
		SubGroupIndex = checked(SubGroupIndex + 1);
		grandTotal = RunningTotal;
		// StoreRecord receives CurrentRecord by ref and may replace it before the band results are
		// added.
		Model.TitlePrinter.StoreRecord(ref CurrentRecord);
		Hashtable formatted = HashtableFactory.Create();
		ListReset.Clear(results);
		SortedDictionary<int, Hashtable>.KeyCollection.Enumerator totalKeys = SortedEnumeratorFactory.Create(KeyCollectionFactory.GetKeys(bucketTotals));
		try
		{
			while (EnumeratorMoveNextRef.MoveNext(ref totalKeys))
			{
				int bucket = EnumeratorCurrentRef.GetCurrent(ref totalKeys);
				Hashtable totals = SelfInstanceHolder113.Get(bucketTotals, bucket);
				Hashtable weightedSums = SelfInstanceHolder113.Get(weightedTotals, bucket);
				HashtableClearer.Clear(formatted);
				IEnumerator valueKeys = EnumeratorFactory.Create(EnumerableSource.GetKeys(totals));
				try
				{
					while (EnumeratorMover.MoveNext(valueKeys))
					{
						string valueKey = (string)EnumeratorCurrent2.Get(valueKeys);
						share = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(totals, valueKey)));
						// Bands above a constant store a constant times MathFunctions.Apply of the
						// weighted sum over a constant times the total. Every other bucket stores
						// its share of the running total: 150 with a total of 300 gives 0.5 before
						// formatting.
						if (bucket > ConstantProvider.GetInt(334))
						{
							share = ConstantProvider.GetDouble(204) * MathFunctions.Apply(NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(weightedSums, valueKey))) / (ConstantProvider.GetDouble(77) * NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(totals, valueKey)))));
						}
						else
						{
							share /= grandTotal;
						}
						HashtableWriter.Add(formatted, valueKey, NumberParser2.FormatDouble(share, StringTable.GetString(274644)));
					}
				}
				finally
				{
					IDisposable disposable = valueKeys as IDisposable;
					if (disposable != null)
					{
						DisposeHelper.Dispose(disposable);
					}
				}
				// formatted is cleared for each bucket, so each entry stored in results goes
				// through HashtableCopier.Copy.
				DictionaryValueSetter.Set(results, bucket, HashtableCopier.Copy(formatted));
			}
		}
		finally
		{
			totalKeys.Dispose();
		}
		// Counts items of both kinds over all columns, including items that were later skipped.
		SampleCount = checked(primaryTotal + secondaryTotal);
		HashtableWriter.Add(CurrentRecord, StringTable.GetString(274630), ValueCollector.Collect(results));
	}

	/// <summary>
	/// Adds an amount to one key of a bucket and also to the bucket's total key, unless the key is
	/// one of three excluded keys. Adding 2.5 then 1.5 under key k to an empty bucket gives k = 4.0
	/// and total = 4.0. Passing the total key itself does nothing, so the total is never counted
	/// twice.
	/// </summary>
	private void AddWithTotal(ref Hashtable bucket, string key, double amount)
	{
		double current = 0.0;
		if (StringEquality.AreEqual(key, StringTable.GetString(367155)))
		{
			return;
		}
		if (KeyChecker.Contains(bucket, key))
		{
			// Stored values are boxed doubles read back through their string form and parsed.
			current = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(bucket, key)));
			current += amount;
			HashtableWriter2.Set(bucket, key, SelfInstanceHolder020.Box(ref current));
		}
		else
		{
			HashtableWriter.Add(bucket, key, SelfInstanceHolder020.Box(ref amount));
		}
		if (StringEquality.AreEqual(key, StringTable.GetString(367833)) || StringEquality.AreEqual(key, StringTable.GetString(367830)) || StringEquality.AreEqual(key, StringTable.GetString(367818)))
		{
			return;
		}
		if (KeyChecker.Contains(bucket, StringTable.GetString(367155)))
		{
			current = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(bucket, StringTable.GetString(367155))));
			current += amount;
			HashtableWriter2.Set(bucket, StringTable.GetString(367155), SelfInstanceHolder020.Box(ref current));
			return;
		}
		HashtableWriter.Add(bucket, StringTable.GetString(367155), SelfInstanceHolder020.Box(ref amount));
	}

	/// <summary>
	/// Accumulates an amount under one key, with no total bookkeeping. Missing keys start at the
	/// amount itself.
	/// </summary>
	private void AddValue(ref Hashtable bucket, string key, double amount)
	{
		double current = 0.0;
		if (KeyChecker.Contains(bucket, key))
		{
			current = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(bucket, key)));
			current += amount;
			HashtableWriter2.Set(bucket, key, SelfInstanceHolder020.Box(ref current));
			return;
		}
		HashtableWriter.Add(bucket, key, SelfInstanceHolder020.Box(ref amount));
	}

	/// <summary>
	/// Entry point for the page event; it renders one page.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
	/// <summary>
	/// True once a pass has finished.
	/// </summary>
	internal bool IsComplete => HasMorePages;
	internal float Position => CurrentY;

	/// <summary>
	/// Every call returns a new bucket table from ReportPrinter.BuildBucketTable, so each column
	/// starts from a fresh set.
	/// </summary>
	private SortedDictionary<int, Hashtable> CreateBuckets() => ReportPrinter.BuildBucketTable();
}
