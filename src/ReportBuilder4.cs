/*
 * Paginates a grouped report across repeated print-page events, keeping its progress in fields
 * between calls. On the first call it loads records through Finder and keeps the distinct, sorted
 * values of one record key as categories. Each category's sections and their items are then walked
 * one item per page: BuildReport fills ReportValues, and DrawBody and DrawPage draw it. In this
 * compute pass each counted page's ReportValues is copied into PageTable, and when
 * Layout.UseStoredPages is set, calls replay those copies in order instead. IsFinished turns true
 * once a pass has covered every category or every stored page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportBuilder4
{
	internal Font TitleFont;

	internal Font ContentFont;

	internal Font NoteFont;

	/// <summary>
	/// Distinct category values from the loaded records, sorted by ColumnSorter; filled only on a
	/// call that finds it empty.
	/// </summary>
	private List<string> pageKeys = new List<string>();

	/// <summary>
	/// Section keys of the current category that have been entered; cleared whenever that
	/// category's walk restarts.
	/// </summary>
	private List<string> expandedKeys = new List<string>();

	/// <summary>
	/// Sections whose items have all been rendered, so later calls skip them.
	/// </summary>
	private List<string> completedKeys = new List<string>();

	/// <summary>
	/// Item keys already rendered in the section in progress; a section counts as done once this
	/// list matches its item count.
	/// </summary>
	private List<string> pendingKeys = new List<string>();

	/// <summary>
	/// Sections of the current category, each value an OrderedDictionary of its items; rebuilt by
	/// RebuildSectionIndex only while empty.
	/// </summary>
	private OrderedDictionary sectionMap = new OrderedDictionary();

	/// <summary>
	/// Data for the page in progress; DrawPage draws each Hashtable value in it as one table row
	/// labelled by its key.
	/// </summary>
	private Hashtable ReportValues = new Hashtable();

	private Hashtable recordRow = new Hashtable();

	private Hashtable pageSnapshot = new Hashtable();

	private Hashtable pageCache = new Hashtable();

	private ArrayList Columns = new ArrayList();

	private ArrayList rowStack = new ArrayList();

	private ArrayList ExtraColumns = new ArrayList();

	private SortedDictionary<string, string> sortedLabels = new SortedDictionary<string, string>();

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupIndex = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();

	/// <summary>
	/// Copies of ReportValues for each counted page, keyed from 1 by ColumnCount, and replayed by
	/// the stored pass.
	/// </summary>
	internal Dictionary<int, Hashtable> PageTable = new Dictionary<int, Hashtable>();

	private int PageNumber = 0;

	private int lineIndex = 0;

	private int rowCount = 0;

	private int pageCount = 0;

	private int sectionCount = 0;

	private float LastTotal = 0;

	private int ItemCount = 0;

	private string CurrentKey = "";

	private string FilterValue = "";

	private string ActiveName = "";

	private string ExtraLabel = "";

	private bool needsBreak = true;

	private bool sectionEnded = false;

	private bool rowsComplete = false;

	internal bool IsFinished = false;

	private bool UseCachedValues = false;

	private string CurrentText;

	private string CategoryName;

	private float MaxWidth = 0;

	/// <summary>
	/// Running vertical position: reset from the page bounds on each call, then pushed down row by
	/// row in DrawPage.
	/// </summary>
	internal float BottomMargin = 0;

	private float LineHeight = 0;

	private float headerWidth = 0;

	private float subtitleWidth = 0;

	private float footerHeight = 0;

	private float footerWidth = 0;

	private float TextWidth = 0;

	private float FinalY = 0;

	private float StartY = 0;

	/// <summary>
	/// Index into pageKeys of the category in progress; reaching pageKeys.Count ends the compute
	/// pass.
	/// </summary>
	internal int ItemIndex = 0;

	internal int RowsPerPage = ConstantProvider.Value(15);

	/// <summary>
	/// Counted pages produced so far in the current pass, used as the PageTable key.
	/// </summary>
	internal int ColumnCount = 0;

	private bool showFooter = true;

	internal Pen BorderPen;

	internal Pen GridPen;

	internal Pen HighlightPen;

	internal Color BackColor = SelfInstanceHolder471.GetColor();

	internal ReportModel Layout;

	internal RecordLoader Finder;

	private SolidBrush FillBrush = new SolidBrush(SelfInstanceHolder486.GetColor());

	private SolidBrush TextBrush = new SolidBrush(Color.FromArgb(ConstantProvider.Value(329), ConstantProvider.Value(329), ConstantProvider.Value(329)));

	/// <summary>
	/// Renders one page per call and resumes from where the fields say the previous call stopped,
	/// so the same instance must be called again while args.HasMorePages is true.
	/// </summary>
	internal void RenderPage(ref PrintPageEventArgs args)
	{
		SizeF size;
		ArrayList records;
		Rectangle bounds = MarginCalculator.GetBounds(args);
		SelfInstanceHolder516.Apply(ref bounds);
		records = new ArrayList();
		size = args.Graphics.MeasureString(StringTable.GetString(798581), TitleFont);
		headerWidth = SizeReader.Read(ref size);
		size = args.Graphics.MeasureString(StringTable.GetString(798568), TitleFont);
		subtitleWidth = SizeReader.Read(ref size);
		size = args.Graphics.MeasureString(StringTable.GetString(798563), TitleFont);
		footerHeight = SizeReader.Read(ref size);
		size = args.Graphics.MeasureString(StringTable.GetString(798575), TitleFont);
		footerWidth = SizeReader.Read(ref size);
		size = args.Graphics.MeasureString(StringTable.GetString(798578), ContentFont);
		SizeHelper.Adjust(ref size);
		// Bounds are read again so BottomMargin starts from fresh margin bounds rather than the
		// copy that Apply adjusted.
		bounds = MarginCalculator.GetBounds(args);
		BottomMargin = HeightCalculator.Calculate(ref bounds);

		// Categories load once; records lacking the key are skipped, and Contains keeps each value
		// only once, so values B, A, B yield two keys.
		if (pageKeys.Count == 0)
		{
			if (Finder.LoadItems(ref records, "", ""))
			{
				for (int i = 0; i < records.Count; i++)
				{
					recordRow = (Hashtable)records[i];
					if (recordRow.ContainsKey(StringTable.GetString(798555)))
					{
						if (!pageKeys.Contains(ObjectToString.Convert(recordRow[StringTable.GetString(798555)])))
						{
							pageKeys.Add(ObjectToString.Convert(recordRow[StringTable.GetString(798555)]));
						}
					}
				}
				pageKeys.Sort(new ColumnSorter());
			}
			else
			{
				// After a failed load the page is ended through PageEndMarker with pageKeys still
				// empty, so the next call tries the load again.
				MessageBox.Show(StringTable.GetString(798550), StringTable.GetString(798530), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				PageEndMarker.Mark(args, true);
				return;
			}
		}

		UseCachedValues = Layout.UseStoredPages;
		if (!UseCachedValues)
		{
			// Loops over categories but leaves after the first item drawn, because showFooter then
			// sets HasMorePages and breaks.
			while (ItemIndex < pageKeys.Count)
			{
				CategoryName = pageKeys[ItemIndex];
				if (sectionMap.Count == 0)
				{
					RebuildSectionIndex(CategoryName);
				}
				// A category with no sections is skipped with all per-category state reset, and
				// the loop tries the next one in the same call.
				if (sectionMap.Count == 0)
				{
					ItemIndex++;
					ItemCount = 0;
					rowStack.Clear();
					needsBreak = true;
					sectionEnded = false;
					pendingKeys.Clear();
					expandedKeys.Clear();
					completedKeys.Clear();
				}
				else
				{
					sortedLabels.Clear();
					PageNumber = 0;
					showFooter = false;
					foreach (string sectionKey in sectionMap.Keys)
					{
						FilterValue = sectionKey;
						if (!completedKeys.Contains(sectionKey))
						{
							OrderedDictionary section = (OrderedDictionary)sectionMap[sectionKey];
							// A section is finished when it was entered before and pendingKeys
							// holds as many keys as it has items; it is then marked completed and
							// pendingKeys cleared for the next section.
							if (expandedKeys.Contains(sectionKey) && section.Count == pendingKeys.Count)
							{
								// Only once every section has been entered does rowStack decide
								// whether the category ends; for example, with one entry ItemCount
								// becomes 1 and sectionEnded is set, so the check after the loop
								// moves to the next category.
								if (expandedKeys.Count == sectionMap.Count)
								{
									if (rowStack.Count > 1 && ItemCount < rowStack.Count + 1)
									{
										ItemCount++;
										rowsComplete = true;
										if (ItemCount > rowStack.Count)
										{
											rowsComplete = false;
											break;
										}
									}
									else if (rowStack.Count == 1)
									{
										ItemCount++;
										rowsComplete = true;
										sectionEnded = true;
									}
									else
									{
										sectionEnded = true;
									}
								}
								pendingKeys.Clear();
								completedKeys.Add(sectionKey);
							}
							else
							{
								if (!expandedKeys.Contains(sectionKey))
								{
									expandedKeys.Add(sectionKey);
								}
								bool valuesEmpty = false;
								// Renders only the first item not yet in pendingKeys, then breaks,
								// so each call advances by one item.
								foreach (string itemKey in section.Keys)
								{
									if (!pendingKeys.Contains(itemKey))
									{
										CurrentKey = itemKey;
										pendingKeys.Add(itemKey);
										BuildReport(CategoryName);
										needsBreak = false;
										// An empty values table means the item has nothing of its
										// own to show; positive totals may still be kept as rows
										// through DrawTotals, and the section loop stops after the
										// body is drawn.
										if (((Hashtable)ReportValues[StringTable.GetString(798524)]).Count == 0)
										{
											valuesEmpty = true;
											Hashtable totals = (Hashtable)ReportValues[StringTable.GetString(798513)];
											if (totals.Count <= 0)
											{
												break;
											}
											if (!Layout.UseStoredPages)
											{
												if (Layout.CollectExportRows && NumberParser2.ParseFloat(ObjectToString.Convert(totals[StringTable.GetString(798505)])) > ConstantProvider.FloatValue(0))
												{
													ActiveName = "";
													DrawTotals(false);
													if (Layout.GroupTotals.ContainsKey(CategoryName) && ((SortedDictionary<string, Hashtable>)Layout.GroupTotals[CategoryName]).Count == 1)
													{
														ActiveName = StringTable.GetString(798499);
														DrawTotals(true);
													}
												}
											}
										}
										DrawBody(args);
										showFooter = true;
										if (!args.HasMorePages)
										{
											DrawPage(args);
										}
										// Three section keys are left out of counting; only other
										// sections advance ColumnCount and Layout.PageCounter and
										// get a PageTable entry, so its keys run 1, 2, 3 in order.
										bool isCountedSection = StringComparer2.AreDifferent(FilterValue, StringTable.GetString(798497)) && StringComparer2.AreDifferent(FilterValue, StringTable.GetString(798488)) && StringComparer2.AreDifferent(FilterValue, StringTable.GetString(798469));
										if (isCountedSection)
										{
											ColumnCount++;
											Layout.PageCounter++;
										}
										if (!PageTable.ContainsKey(ColumnCount) && isCountedSection)
										{
											// A copy is stored because ReportValues is refilled
											// for the next item.
											PageTable[ColumnCount] = HashtableCopier.Copy(ReportValues);
										}
										break;
									}
								}
								if (valuesEmpty)
								{
									break;
								}
								if (showFooter)
								{
									args.HasMorePages = true;
									break;
								}
							}
						}
					}
					// The category ends here: ItemIndex advances, and sectionMap is cleared with
					// the rest so the next category's sections get rebuilt.
					if ((rowStack.Count == 1 || rowStack.Count == ItemCount - 1) && sectionEnded)
					{
						ItemIndex++;
						ItemCount = 0;
						rowStack.Clear();
						needsBreak = true;
						sectionEnded = false;
						rowsComplete = false;
						pendingKeys.Clear();
						expandedKeys.Clear();
						sectionMap.Clear();
						completedKeys.Clear();
					}
					else if (rowsComplete)
					{
						// Rows remain for this category, so its sections restart from scratch on
						// the next call.
						needsBreak = true;
						rowsComplete = false;
						pendingKeys.Clear();
						expandedKeys.Clear();
						sectionMap.Clear();
						completedKeys.Clear();
					}
					if (showFooter)
					{
						args.HasMorePages = true;
						break;
					}
				}
			}
			// Returning here leaves HasMorePages as set above, so printing continues; reaching the
			// end resets the walk and sets IsFinished.
			if (ItemIndex != pageKeys.Count)
			{
				return;
			}
			ItemIndex = 0;
			rowsComplete = false;
			needsBreak = false;
			pendingKeys.Clear();
			rowStack.Clear();
			ItemCount = 0;
			IsFinished = true;
			sectionEnded = false;
			completedKeys.Clear();
			ColumnCount = 0;
			sectionMap.Clear();
			expandedKeys.Clear();
			return;
		}

		// Stored pass: each call draws PageTable[ColumnCount]; with three stored pages, calls one
		// to three draw keys 1 to 3, and on the third ColumnCount < 3 fails, so the counters reset
		// and IsFinished is set.
		ColumnCount++;
		Layout.PageCounter++;
		if (ColumnCount == 1)
		{
			IsFinished = false;
		}
		if (ColumnCount - 1 < PageTable.Count)
		{
			ReportValues = PageTable[ColumnCount];
			DrawBody(args);
			showFooter = true;
			if (!args.HasMorePages)
			{
				DrawPage(args);
			}
			args.HasMorePages = true;
		}
		// With nothing stored, one body page is drawn with a blank value under one key, and the
		// counter check below then ends the pass.
		if (PageTable.Count == 0)
		{
			ReportValues[StringTable.GetString(798459)] = "";
			DrawBody(args);
		}
		if (ColumnCount < PageTable.Count)
		{
			return;
		}
		ItemIndex = 0;
		ColumnCount = 0;
		IsFinished = true;
	}

	internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
	internal bool IsComplete => IsFinished;
	internal float Position => BottomMargin;

	private Hashtable rateRecord;
	private void BuildReport(string groupKey) => BuildGroupSummary(groupKey);
	private void DrawBody(PrintPageEventArgs args) => DrawSummaryPage(args);

	// For the twin ReportPageRenderer4 (its kkj and AddGroupTotal).
	internal OrderedDictionary SectionsOf(string parentKey)
	{
		// Returns the sectionMap field itself, so the result changes whenever RenderPage clears or
		// rebuilds it.
		RebuildSectionIndex(parentKey);
		return sectionMap;
	}
	internal void AddGroupTotal(Hashtable source, ref Hashtable totals, string groupKey, string mode, string label, string settingKey, string note, string culture, string reference, double rate, string resultKey, float factor) => CollectEntries(source, ref totals, groupKey, mode, label, settingKey, note, culture, reference, rate, resultKey, factor);


	/// <summary>
	/// No source survives. Called in the compute pass, with no page at hand, when the item has no
	/// values but positive totals: it keeps those totals as a table row of the page (under
	/// ActiveName for the single group total), which DrawPage then shows.
	/// </summary>
	private void DrawTotals(bool groupTotal)
	{
		// A copy is kept so later changes to the totals table leave this row as it was.
		ReportValues[groupTotal ? ActiveName : CategoryName] = HashtableCopier.Copy((Hashtable)ReportValues[StringTable.GetString(798513)]);
	}

	/// <summary>
	/// No source survives. The table under DrawSummaryPage's header block: a caption row of the
	/// Columns BuildGroupSummary collects, then one row per table stored in ReportValues, each cell
	/// that table's value for the column. Rows stop at the bottom margin.
	/// </summary>
	private void DrawPage(PrintPageEventArgs args)
	{
		GraphicsWriter writer = PrintContext.muj;
		writer.eaq = args.Graphics;
		StringFormat format = new StringFormat();
		// One extra column on the left holds row labels; a margin width of 600 with three columns
		// gives 150 per cell, and captions start at Left + 150.
		float width = args.MarginBounds.Width / (float)(Columns.Count + 1);
		float height = writer.ebf(StringTable.GetString(798578), ContentFont).Height;
		float x = args.MarginBounds.Left + width;
		foreach (object column in Columns)
		{
			writer.ebc(TextBrush, x, BottomMargin, width, height);
			writer.ebd(BorderPen, x, BottomMargin, width, height);
			writer.ebe(ObjectToString.Convert(column), ContentFont, Brushes.Black, x, BottomMargin, format);
			x += width;
		}
		BottomMargin += height;
		foreach (DictionaryEntry entry in ReportValues)
		{
			Hashtable row = entry.Value as Hashtable;
			// Entries that are not tables are skipped, and so is a row that would cross the margin
			// bottom; since BottomMargin then stops growing, every later row is skipped as well.
			if (row == null || BottomMargin + height > args.MarginBounds.Bottom)
				continue;
			x = args.MarginBounds.Left;
			writer.ebe(ObjectToString.Convert(entry.Key), ContentFont, Brushes.Black, x, BottomMargin, format);
			foreach (object column in Columns)
			{
				x += width;
				writer.ebd(BorderPen, x, BottomMargin, width, height);
				writer.ebe(ObjectToString.Convert(row[column]), ContentFont, Brushes.Black, x, BottomMargin, format);
			}
			BottomMargin += height;
		}
	}
}
