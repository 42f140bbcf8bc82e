/*
 * Prints a paged report in which each page shows one group entry: a header block, then a table of
 * values by size bucket and column. Each print event calls PrintPage. On the first call it loads
 * the selection keys and item codes and builds the ordered group-to-entry map. Later calls use
 * visitedGroups, visitedEntries and completedGroups to resume where the previous page stopped,
 * call BuildEntry to fill pageData, and then draw it with PrintHeader and PrintTable. Counted
 * pages are cloned into itemsByIndex so that a run with Report.UseStoredPages set can replay them
 * instead of recomputing. All paging state lives in fields, so one instance must serve every page
 * of a run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class UnitConverter
{
	/// <summary>
	/// Used to measure the four sample widths in PrintPage and the text lines in PrintHeader.
	/// </summary>
	internal Font BodyFont;

	/// <summary>
	/// Used for the title line and for the column captions in the table header row.
	/// </summary>
	internal Font HeaderFont;

	/// <summary>
	/// Font for table cells; its measured height sets rowHeight.
	/// </summary>
	internal Font TitleFont;

	/// <summary>
	/// Selection keys, loaded once per run while the list is empty; RowIndex indexes into it.
	/// </summary>
	private List<string> selections;

	/// <summary>
	/// Groups already started for the current selection; cleared whenever a selection pass
	/// finishes.
	/// </summary>
	private List<string> visitedGroups;

	/// <summary>
	/// Groups whose entries have all been printed for the current selection; PrintPage skips them.
	/// </summary>
	private List<string> completedGroups;

	/// <summary>
	/// Entries already printed within the group in progress; cleared when that group is marked
	/// complete, so it only ever holds one group's entries.
	/// </summary>
	private List<string> visitedEntries;

	/// <summary>
	/// Distinct, trimmed item codes; BuildEntry walks them in load order.
	/// </summary>
	private List<string> itemCodes;

	/// <summary>
	/// Group name to an OrderedDictionary of entry names; insertion order fixes the order in which
	/// pages are printed.
	/// </summary>
	private OrderedDictionary groups;

	/// <summary>
	/// Values for the page being built: BuildEntry clears and fills it, PrintHeader and PrintTable
	/// add to it, and it is cloned into itemsByIndex.
	/// </summary>
	private Hashtable pageData;

	/// <summary>
	/// Scratch slot for the record currently being read in a loop.
	/// </summary>
	private Hashtable currentRecord;

	/// <summary>
	/// First history record of the item being processed in BuildEntry.
	/// </summary>
	private Hashtable historyRecord;

	private Hashtable auxiliaryRecord;

	/// <summary>
	/// Column names for the table; after BuildEntry the two fixed names come first and the rest are
	/// sorted.
	/// </summary>
	private ArrayList columns;

	private ArrayList pageRows;

	private ArrayList extraRows;

	/// <summary>
	/// Entry names seen for the current selection; cleared at the start of each selection.
	/// </summary>
	private SortedDictionary<string, string> entryStates;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedGroups;

	/// <summary>
	/// Page snapshots keyed by the 1-based ItemIndex; the replay path reads pages from here in
	/// order.
	/// </summary>
	internal Dictionary<int, Hashtable> itemsByIndex;

	private int entryCount;

	/// <summary>
	/// Read from settings only while it is still zero.
	/// </summary>
	private int totalCount;

	private float labelWidth;

	/// <summary>
	/// 0 while a selection is printed against the report-wide total. It is incremented each time
	/// every group of a selection completes, and nonzero values switch to per-key period totals.
	/// </summary>
	private int pageMode;

	private string currentEntry;

	private string currentGroup;

	private bool firstPass;

	/// <summary>
	/// Set when the last group of a selection completes; PrintPage uses it to decide whether to
	/// move on to the next selection.
	/// </summary>
	private bool groupDone;

	/// <summary>
	/// Set when a run finishes or when nothing is printable; cleared on the first replayed page.
	/// </summary>
	internal bool IsLastPage;

	/// <summary>
	/// Copied from Report.UseStoredPages on every PrintPage call, so it always matches the current
	/// setting.
	/// </summary>
	private bool usesCache;

	private string periodKey;

	private string periodLabel;

	private string text;

	private string currentKey;

	private float textLeft;

	/// <summary>
	/// Vertical drawing position in page units; PrintHeader and PrintTable advance it as they draw.
	/// </summary>
	internal float CurrentY;

	private float rowHeight;

	private float typeWidth;

	private float categoryWidth;

	private float referenceWidth;

	private float codeWidth;

	private float lineHeight;

	private float sectionBottom;

	private float sectionTop;

	/// <summary>
	/// Position in selections during live printing; reset to 0 when a run ends.
	/// </summary>
	internal int RowIndex;

	internal int ColumnCount;

	/// <summary>
	/// Count of counted pages so far; it is the key for itemsByIndex and, when replaying, the
	/// snapshot being printed.
	/// </summary>
	internal int ItemIndex;

	/// <summary>
	/// Set once something has been drawn on the current page; this ends the scanning loops and
	/// requests another page.
	/// </summary>
	private bool pageStarted;

	internal Pen BlackPen;

	internal Pen GrayPen;

	internal Pen RedPen;

	internal Color BackColor;

	internal ReportModel Report;

	internal RecordLoader Reader;

	private SolidBrush headerBrush;

	private SolidBrush shadeBrush;

	/// <summary>
	/// Allocates every collection empty, so the first PrintPage call sees empty lists and loads
	/// selections, item codes and groups itself.
	/// </summary>
	internal UnitConverter()
	{
		selections = new List<string>();
		visitedGroups = new List<string>();
		completedGroups = new List<string>();
		visitedEntries = new List<string>();
		itemCodes = new List<string>();
		groups = new OrderedDictionary();
		pageData = new Hashtable();
		currentRecord = new Hashtable();
		historyRecord = new Hashtable();
		auxiliaryRecord = new Hashtable();
		columns = new ArrayList();
		pageRows = new ArrayList();
		extraRows = new ArrayList();
		entryStates = new SortedDictionary<string, string>();
		nestedGroups = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
		itemsByIndex = new Dictionary<int, Hashtable>();
		currentEntry = "";
		currentGroup = "";
		firstPass = true;
		periodKey = "";
		periodLabel = "";
		ColumnCount = 8;
		pageStarted = true;
		BackColor = SelfInstanceHolder471.rxb();
		headerBrush = new SolidBrush(SelfInstanceHolder486.ryf());
		// All three color components use the same value, so the shade brush is a neutral gray.
		shadeBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Handles one print event. The live path draws at most one entry per call and sets
	/// HasMorePages to continue. The replay path draws the next stored snapshot. When the last
	/// selection or snapshot is done, it resets the paging indices and sets IsLastPage.
	/// </summary>
	internal void PrintPage(ref PrintPageEventArgs b)
	{
		ArrayList records = new ArrayList();
		// The four sample widths are measured again on every page using the current Graphics and
		// BodyFont.
		SizeF size = b.Graphics.MeasureString(StringTable.GetString(234124), BodyFont);
		typeWidth = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(234281), BodyFont);
		categoryWidth = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(234103), BodyFont);
		referenceWidth = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(234273), BodyFont);
		codeWidth = size.Width;
		Rectangle bounds = MarginCalculator.sub(b);
		// Drawing starts from a top position derived from the page's margin bounds.
		CurrentY = HeightCalculator.sni(ref bounds);

		// Selections load only while the list is empty. On a failed read the message is shown and
		// the page is ended right away, with nothing drawn.
		if (selections.Count == 0)
		{
			if (Reader.FillRecordMaps(ref records, StringTable.GetString(234097), StringTable.GetString(248898), "", false))
			{
				for (int i = 0; i < records.Count; i++)
				{
					currentRecord = (Hashtable)records[i];
					selections.Add(Convert.ToString(currentRecord[StringTable.GetString(246747)]));
				}
			}
			else
			{
				MessageDisplay.qef(StringTable.GetString(246672), StringTable.GetString(246652), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				PageEndMarker.sud(b, true);
				return;
			}
		}

		// Item codes are gathered once per print run, and duplicates are skipped. Codes are trimmed
		// both for the existing-code check and when added.
		if (itemCodes.Count == 0)
		{
			if (Reader.LoadItems(ref records, "", ""))
			{
				for (int i = 0; i < records.Count; i++)
				{
					currentRecord = (Hashtable)records[i];
					if (currentRecord.ContainsKey(StringTable.GetString(246607)))
					{
						if (!itemCodes.Contains(Convert.ToString(currentRecord[StringTable.GetString(246591)]).Trim()))
						{
							itemCodes.Add(Convert.ToString(currentRecord[StringTable.GetString(246591)]).Trim());
						}
					}
				}
			}
			else
			{
				MessageDisplay.qef(StringTable.GetString(246672), StringTable.GetString(246652), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				PageEndMarker.sud(b, true);
				return;
			}
		}

		// A stored value of zero leaves totalCount at 0, so the read is repeated on the next page.
		if (totalCount == 0)
		{
			Reader.ReadIntSetting(ref totalCount, StringTable.GetString(234097), "");
		}
		usesCache = Report.UseStoredPages;
		// Groups are built lazily on first use. If none survive, state is reset and the method
		// returns without setting HasMorePages, so printing ends.
		if (groups.Count == 0)
		{
			BuildGroups();
		}
		if (groups.Count == 0)
		{
			RowIndex = 0;
			ItemIndex = 0;
			IsLastPage = true;
			visitedGroups.Clear();
			visitedEntries.Clear();
			completedGroups.Clear();
			pageRows.Clear();
			firstPass = false;
			groupDone = false;
			pageMode = 0;
			return;
		}

		if (!usesCache)
		{
			// Each pass handles selections[RowIndex]; the inner loops draw at most one entry and
			// then break out.
			while (RowIndex < selections.Count)
			{
				currentKey = selections[RowIndex];
				entryStates.Clear();
				entryCount = 0;
				pageStarted = false;
				// Walks groups in insertion order and skips those already completed for this
				// selection.
				foreach (string groupName in groups.Keys)
				{
					currentGroup = groupName;
					if (completedGroups.Contains(groupName))
					{
						continue;
					}
					OrderedDictionary entries = (OrderedDictionary)groups[groupName];
					// A started group is complete once every one of its entries is in
					// visitedEntries. For example, a group of 3 entries prints on three calls, and
					// the fourth call marks it complete and moves to the next group.
					if (visitedGroups.Contains(groupName) && entries.Count == visitedEntries.Count)
					{
						// The final group completing raises pageMode and sets groupDone. While
						// pageMode - 1 exceeds the selection count, neither happens.
						if (visitedGroups.Count == groups.Count && pageMode - 1 <= selections.Count)
						{
							pageMode += 1;
							groupDone = true;
						}
						visitedEntries.Clear();
						completedGroups.Add(groupName);
						continue;
					}
					if (!visitedGroups.Contains(groupName))
					{
						visitedGroups.Add(groupName);
					}
					// Takes the first entry not yet printed, computes its values and draws its
					// header. If HasMorePages was set while drawing the header, the table is
					// skipped for this page.
					foreach (string entry in entries.Keys)
					{
						if (visitedEntries.Contains(entry))
						{
							continue;
						}
						currentEntry = entry;
						visitedEntries.Add(entry);
						BuildEntry(currentKey);
						firstPass = false;
						PrintHeader(b);
						pageStarted = true;
						if (b.HasMorePages)
						{
							break;
						}
						PrintTable(b);
						// Pages in the three excluded groups are drawn but do not advance
						// ItemIndex or Report.PageCounter and are not snapshotted.
						bool countedGroup = currentGroup != StringTable.GetString(246561) && currentGroup != StringTable.GetString(246522) && currentGroup != StringTable.GetString(246507);
						if (countedGroup)
						{
							ItemIndex++;
							Report.PageCounter++;
						}
						if (!itemsByIndex.ContainsKey(ItemIndex) && countedGroup)
						{
							// Cloned so that the next BuildEntry call, which clears pageData, does
							// not empty the stored page. The clone is shallow, so nested tables
							// are shared.
							itemsByIndex[ItemIndex] = (Hashtable)pageData.Clone();
						}
						// Only one entry is drawn per call.
						break;
					}
					if (pageStarted)
					{
						b.HasMorePages = true;
						break;
					}
				}
				// With more than one selection, the first full completion (pageMode now 1) resets
				// the group state but keeps RowIndex, so the same selection prints again with
				// per-key totals. The next completion takes the else branch and advances RowIndex.
				// With a single selection the else branch runs at once, so only the report-wide
				// pass is printed.
				if (pageMode == 1 && selections.Count > 1 && groupDone)
				{
					pageRows.Clear();
					firstPass = true;
					groupDone = false;
					visitedEntries.Clear();
					visitedGroups.Clear();
					completedGroups.Clear();
					b.HasMorePages = true;
				}
				else if (groupDone)
				{
					RowIndex++;
					pageRows.Clear();
					firstPass = true;
					groupDone = false;
					visitedEntries.Clear();
					visitedGroups.Clear();
					completedGroups.Clear();
				}
				if (pageStarted)
				{
					b.HasMorePages = true;
					break;
				}
			}
			// Still mid-run: HasMorePages has already been set by the loop above.
			if (RowIndex != selections.Count)
			{
				return;
			}
			// Whole run finished; indices and visit lists are reset so a new print run starts from
			// the beginning.
			RowIndex = 0;
			ItemIndex = 0;
			IsLastPage = true;
			visitedGroups.Clear();
			visitedEntries.Clear();
			completedGroups.Clear();
			pageRows.Clear();
			firstPass = false;
			groupDone = false;
			pageMode = 0;
			return;
		}

		// Replay path: each call advances ItemIndex by one and draws that snapshot. With 3
		// snapshots, calls 1 and 2 request more pages, and call 3 does not and then resets the
		// indices.
		ItemIndex++;
		Report.PageCounter++;
		if (ItemIndex == 1)
		{
			IsLastPage = false;
		}
		// True while ItemIndex is at most the snapshot count, because the keys are 1-based.
		if (ItemIndex - 1 < itemsByIndex.Count)
		{
			pageData = itemsByIndex[ItemIndex];
			PrintHeader(b);
			pageStarted = true;
			if (!b.HasMorePages)
			{
				PrintTable(b);
			}
			// More pages are requested unless this is the last cached page.
			if (ItemIndex != itemsByIndex.Count)
			{
				b.HasMorePages = true;
			}
		}
		// With no snapshots, only a header is drawn, with one value blanked.
		if (itemsByIndex.Count == 0)
		{
			pageData[StringTable.GetString(246431)] = "";
			PrintHeader(b);
		}
		if (ItemIndex < itemsByIndex.Count)
		{
			return;
		}
		RowIndex = 0;
		ItemIndex = 0;
		IsLastPage = true;
	}

	/// <summary>
	/// Draws the group title through Report.TitlePrinter, a boxed total line, then a caption cell
	/// and the entry cell. It records the block's top and bottom in sectionTop and sectionBottom.
	/// </summary>
	private void PrintHeader(PrintPageEventArgs b)
	{
		PrintContext.muj.eaq = b.Graphics;
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		float left = MarginMath.sur(margins);
		StringFormat format = new StringFormat();
		format.Alignment = StringAlignment.Center;
		textLeft = MarginMath.sur(margins);
		sectionTop = CurrentY;

		string groupKey = StringTable.GetString(247669);
		// When live, the current group is saved into pageData so the snapshot carries it. When
		// replaying, the group is read back from the snapshot.
		if (!Report.UseStoredPages && !pageData.ContainsKey(groupKey))
		{
			pageData.Add(groupKey, currentGroup);
		}
		else
		{
			currentGroup = Convert.ToString(pageData[groupKey]);
		}

		text = StringTable.GetString(247658);
		SizeF size = writer.ebf(text, BodyFont);
		// The sample string's height serves as both lineHeight and the step between lines.
		lineHeight = size.Height;
		float lineGap = size.Height;
		// TitlePrinter draws the title and returns the new vertical position.
		CurrentY = Report.TitlePrinter.gqc(string.Concat(StringTable.GetString(247636), currentGroup, StringTable.GetString(247586)), b, BodyFont, HeaderFont, headerBrush, shadeBrush, BlackPen, CurrentY, ItemIndex, false);
		format.Alignment = StringAlignment.Near;
		float x = left;

		if (!usesCache)
		{
			float total = 0f;
			// pageMode 0 shows the report-wide total. Later passes sum this key's value across
			// every period in GroupPresets. For example, 2.5 in one period and 1.5 in another give 4.
			if (pageMode == 0)
			{
				total = Report.dnv;
				text = StringTable.GetString(247583) + NumberParser2.FormatFloat(total, StringTable.GetString(247577));
				periodLabel = SelfInstanceHolder082.qsz(ref total);
				periodKey = "";
			}
			else
			{
				foreach (string key in Report.GroupPresets.Keys)
				{
					Hashtable values = (Hashtable)Report.GroupPresets[key];
					if (values.ContainsKey(currentKey))
					{
						total += NumberParser2.ParseFloat(Convert.ToString(values[currentKey]));
					}
				}
				text = string.Concat(currentKey, StringTable.GetString(247574), CultureTags.GetGroupLabel(Report, currentKey), StringTable.GetString(247570), NumberParser2.FormatFloat(total, StringTable.GetString(247577)));
				periodLabel = SelfInstanceHolder082.qsz(ref total);
				periodKey = currentKey;
			}
			// Hashtable.Add throws on a duplicate key, so pageData must not already hold this key;
			// BuildEntry's Clear ensures this for each live page.
			pageData.Add(StringTable.GetString(247566), text);
		}
		else
		{
			// Replaying reuses the stored total text instead of recomputing it from current
			// settings.
			text = Convert.ToString(pageData[StringTable.GetString(247566)]);
		}

		size = writer.ebf(text, BodyFont);
		// Outline first, then text, both sized to the measured text.
		writer.ebd(BlackPen, x, CurrentY, size.Width, size.Height);
		writer.ebe(text, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
		CurrentY += lineGap;
		x = left;
		text = StringTable.GetString(247562);
		size = writer.ebf(text, BodyFont);
		// Caption cell: filled background, outline, then text; x then moves past it for the entry
		// cell.
		writer.ebc(headerBrush, x, CurrentY, size.Width, size.Height);
		writer.ebd(BlackPen, x, CurrentY, size.Width, size.Height);
		writer.ebe(text, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
		x += size.Width;

		string entryKey = StringTable.GetString(247553);
		// Same save-or-restore rule as the group, so a replayed page shows the entry it was built
		// for.
		if (!Report.UseStoredPages && !pageData.ContainsKey(entryKey))
		{
			pageData.Add(entryKey, currentEntry);
		}
		else
		{
			currentEntry = Convert.ToString(pageData[entryKey]);
		}
		// The entry's display text comes from PathResolver.MapExtensionToMime.
		text = PathResolver.MapExtensionToMime(currentEntry);
		size = writer.ebf(text, BodyFont);
		writer.ebd(BlackPen, x, CurrentY, size.Width, size.Height);
		writer.ebe(text, BodyFont, BrushProvider.qmb(), x, CurrentY, format);
		// The second advance leaves a blank line between the header block and the table.
		CurrentY += lineGap;
		CurrentY += lineGap;
		sectionBottom = CurrentY;
	}

	/// <summary>
	/// Draws a row of column captions, two labelled rows, then one row per bucket from a sorted
	/// table in pageData. Columns with blank names are skipped in every loop, so captions and
	/// values stay aligned.
	/// </summary>
	private void PrintTable(PrintPageEventArgs b)
	{
		PrintContext.muj.eaq = b.Graphics;
		GraphicsWriter writer = PrintContext.muj;
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		float x = MarginMath.sur(margins);
		StringFormat centered = new StringFormat();
		StringFormat farFormat = new StringFormat();
		StringFormat nearFormat = new StringFormat();
		centered.Alignment = StringAlignment.Center;
		farFormat.Alignment = StringAlignment.Far;
		nearFormat.Alignment = StringAlignment.Near;
		Hashtable rowValues = null;
		string[] rowLabels = new string[]
		{
			StringTable.GetString(247409),
			StringTable.GetString(247394)
		};
		string[] bucketLabels = new string[]
		{
			StringTable.GetString(247384),
			StringTable.GetString(247378),
			StringTable.GetString(247371),
			StringTable.GetString(247364),
			StringTable.GetString(247357),
			StringTable.GetString(247351),
			StringTable.GetString(247345),
			StringTable.GetString(247339),
			StringTable.GetString(247333),
			StringTable.GetString(247327),
			StringTable.GetString(247321)
		};
		string[] rowKeys = new string[] { "", "" };
		string[] unitLabels = new string[] { "", "" };

		text = StringTable.GetString(247424);
		SizeF size = writer.ebf(text, TitleFont);
		float labelColumn = size.Width;
		rowHeight = size.Height;
		// Cell width is the label width divided by a constant. Data columns start after the label
		// column plus a fraction of one cell.
		float cellWidth = labelColumn / ConstantProvider.ohe(156);
		x = x + labelColumn + cellWidth / ConstantProvider.ohe(157);

		// When live, the column list is saved into pageData. When replaying, it is restored, so
		// captions match the stored values.
		if (!Report.UseStoredPages)
		{
			pageData.Add(StringTable.GetString(247316), SelfInstanceHolder043.qpz(columns));
		}
		else
		{
			columns = (ArrayList)pageData[StringTable.GetString(247316)];
		}

		for (int c = 0; c < columns.Count; c++)
		{
			if (Convert.ToString(columns[c]).Trim() != "")
			{
				writer.ebc(headerBrush, x, CurrentY, cellWidth, rowHeight);
				writer.ebd(BlackPen, x, CurrentY, cellWidth, rowHeight);
				writer.ebe(CultureTags.MapCategoryName(Convert.ToString(columns[c])), HeaderFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), CurrentY, centered);
				x += cellWidth;
			}
		}

		for (int r = 0; r < rowLabels.Length; r++)
		{
			x = MarginMath.sur(margins);
			text = rowLabels[r];
			// A row with no key is drawn as a filled label cell. A row with a key also shows a
			// unit label and looks up one value per column from pageData under that key.
			if (rowKeys[r] == "")
			{
				writer.ebc(headerBrush, x, CurrentY, labelColumn + cellWidth / ConstantProvider.ohe(157), rowHeight);
			}
			writer.ebd(BlackPen, x, CurrentY, labelColumn + cellWidth / ConstantProvider.ohe(157), rowHeight);
			writer.ebe(text, TitleFont, BrushProvider.qmb(), x, CurrentY, nearFormat);
			x += labelColumn;
			if (rowKeys[r] != "")
			{
				text = unitLabels[r];
				writer.ebe(text, TitleFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(157), CurrentY, farFormat);
				x += cellWidth / ConstantProvider.ohe(157);
				text = rowKeys[r];
				rowValues = (Hashtable)pageData[text];
				for (int c = 0; c < columns.Count; c++)
				{
					if (Convert.ToString(columns[c]).Trim() != "")
					{
						text = Convert.ToString(columns[c]);
						// For rows 1 to 4, column names after the third are normalized before
						// lookup.
						if (r > 0 && r < 5 && c > 2)
						{
							text = CultureTags.NormalizeCulture(text);
						}
						if (rowValues.ContainsKey(text))
						{
							text = Convert.ToString(rowValues[text]);
							// Certain stored values are printed as blank cells.
							if (text == StringTable.GetString(247306) || text == StringTable.GetString(247301) || text == StringTable.GetString(247297) || text == StringTable.GetString(247295))
							{
								text = "";
							}
						}
						else
						{
							text = "";
						}
						if (r < ConstantProvider.ohc(121))
						{
							writer.ebd(BlackPen, x, CurrentY, cellWidth, rowHeight);
						}
						writer.ebe(text, TitleFont, BrushProvider.qmb(), x + cellWidth, CurrentY, farFormat);
						x += cellWidth;
					}
				}
			}
			CurrentY += rowHeight;
		}

		// A SortedDictionary, so bucket rows print in ascending bucket order.
		SortedDictionary<int, Hashtable> table = (SortedDictionary<int, Hashtable>)pageData[StringTable.GetString(247289)];
		foreach (int bucket in table.Keys)
		{
			x = MarginMath.sur(margins);
			text = bucket.ToString();
			// One bucket has a caption line drawn above it, which moves every following row down
			// by one row height.
			if (bucket == ConstantProvider.ohc(330))
			{
				x = x + labelColumn + cellWidth / ConstantProvider.ohe(157);
				writer.ebe(StringTable.GetString(247269), TitleFont, BrushProvider.qmb(), x, CurrentY, nearFormat);
				CurrentY += rowHeight;
				x = MarginMath.sur(margins);
			}
			// Buckets above a limit are shaded, and their number is replaced by a label from
			// bucketLabels, offset by a constant.
			if (bucket > ConstantProvider.ohc(331))
			{
				text = bucketLabels[bucket - ConstantProvider.ohc(172)];
				writer.ebc(shadeBrush, x, CurrentY, labelColumn + cellWidth / ConstantProvider.ohe(157), rowHeight);
			}
			writer.ebd(BlackPen, x, CurrentY, labelColumn + cellWidth / ConstantProvider.ohe(157), rowHeight);
			writer.ebe(text, TitleFont, BrushProvider.qmb(), x, CurrentY, nearFormat);
			x = x + labelColumn + cellWidth / ConstantProvider.ohe(157);
			// Every bucket key shown must be present in the table, and a missing column name
			// leaves its cell blank.
			rowValues = table[bucket];
			for (int c = 0; c < columns.Count; c++)
			{
				if (Convert.ToString(columns[c]).Trim() != "")
				{
					text = "";
					string column = Convert.ToString(columns[c]);
					if (rowValues.ContainsKey(column))
					{
						text = Convert.ToString(rowValues[column]);
						if (text == StringTable.GetString(247306) || text == StringTable.GetString(247301) || text == StringTable.GetString(247297) || text == StringTable.GetString(247212) || text == StringTable.GetString(247295))
						{
							text = "";
						}
					}
					if (bucket > ConstantProvider.ohc(331))
					{
						writer.ebc(shadeBrush, x, CurrentY, cellWidth, rowHeight);
					}
					writer.ebd(BlackPen, x, CurrentY, cellWidth, rowHeight);
					writer.ebe(text, TitleFont, BrushProvider.qmb(), x + cellWidth, CurrentY, farFormat);
					x += cellWidth;
				}
			}
			CurrentY += rowHeight;
		}
	}

	/// <summary>
	/// Computes the table for currentEntry under one selection key. For each item code it sums
	/// qualifying line amounts into size buckets and scales those by the code's period total
	/// divided by its matching-item count. The results are then divided by grandTotal and formatted
	/// into pageData. For example, a bucket sum of 30 over 3 matches with a code total of 2 adds
	/// 20, and a grandTotal of 4 turns that into 5.
	/// </summary>
	private void BuildEntry(string key)
	{
		ArrayList items = new ArrayList();
		ArrayList history = new ArrayList();
		ArrayList rows = null;
		ArrayList row = null;
		Hashtable values = null;
		Hashtable baseValues = null;
		Hashtable order = new Hashtable();
		SortedDictionary<int, Hashtable> averages = new SortedDictionary<int, Hashtable>();
		SortedDictionary<int, Hashtable> results = new SortedDictionary<int, Hashtable>();
		Dictionary<string, double> breakdown = new Dictionary<string, double>();
		string query = "";
		string historyType = "";
		string itemType = "";
		string category = "";
		string column = "";
		int matchCount = 0;
		int matchTotal = 0;
		int otherTotal = 0;
		double baseRate = 0.0;
		float grandTotal = 0f;
		float rateOverride = 0f;
		StatusResolver statusResolver = new StatusResolver();
		CultureTags tags = new CultureTags();
		ScenarioCalculator calculator = new ScenarioCalculator();
		new MeasurementSet().ScanModel = Report;
		tags.Context = Report;
		tags.Helper = Reader;
		SortedDictionary<int, Hashtable> buckets = hya();
		SortedDictionary<int, Hashtable> baseBuckets = hya();
		// The column list restarts with two fixed names; further names are added as lines are
		// read.
		columns.Clear();
		columns.Add(StringTable.GetString(252895));
		columns.Add(StringTable.GetString(254742));
		// Clearing here lets PrintHeader and PrintTable Add their keys without colliding with the
		// previous page's values.
		pageData.Clear();

		labelWidth = 0f;
		if (pageMode == 0)
		{
			extraRows.Clear();
		}

		// Same computation as the header's total, so the displayed total and the divisor used
		// below agree.
		if (pageMode == 0)
		{
			grandTotal = Report.dnv;
		}
		else
		{
			foreach (string period in Report.GroupPresets.Keys)
			{
				values = (Hashtable)Report.GroupPresets[period];
				if (values.ContainsKey(key))
				{
					grandTotal += NumberParser2.ParseFloat(Convert.ToString(values[key]));
				}
			}
		}

		for (int i = 0; i < itemCodes.Count; i++)
		{
			string itemCode = itemCodes[i];
			float itemTotal = 0f;
			// In pageMode 0 the code's values are summed over all periods; otherwise only the
			// value under the current key is used.
			if (Report.GroupPresets.ContainsKey(itemCode))
			{
				values = (Hashtable)Report.GroupPresets[itemCode];
				if (pageMode == 0)
				{
					foreach (string period in values.Keys)
					{
						itemTotal += NumberParser2.ParseFloat(Convert.ToString(values[period]));
					}
				}
				else if (values.ContainsKey(key))
				{
					itemTotal += NumberParser2.ParseFloat(Convert.ToString(values[key]));
				}
			}

			query = string.Concat(StringTable.GetString(254735), itemCode, StringTable.GetString(254726));
			if (Reader.LoadItems(ref items, query, ""))
			{
				// matchCount counts matching items for this code only and is the divisor below;
				// matchTotal and otherTotal run across all codes.
				matchCount = 0;
				for (int j = 0; j < items.Count; j++)
				{
					currentRecord = (Hashtable)items[j];
					string itemId = Convert.ToString(currentRecord[StringTable.GetString(258833)]);
					if (currentRecord.ContainsKey(StringTable.GetString(258801)))
					{
						itemType = InputValidator.opf(Convert.ToString(currentRecord[StringTable.GetString(258801)]));
					}
					if (currentRecord.ContainsKey(StringTable.GetString(258779)))
					{
						category = Convert.ToString(currentRecord[StringTable.GetString(258779)]);
					}
					if (itemType == StringTable.GetString(258764))
					{
						matchCount++;
						matchTotal++;
					}
					else
					{
						otherTotal++;
					}
					string location = Convert.ToString(currentRecord[StringTable.GetString(258753)]);

					// History-derived values are reset per item; only the first history record is
					// read.
					historyType = "";
					baseRate = 0.0;
					rateOverride = 0f;
					query = string.Concat(StringTable.GetString(258712), itemId, StringTable.GetString(254726));
					if (Reader.LoadHistory(ref history, query) && history.Count > 0)
					{
						historyRecord = (Hashtable)history[0];
						if (historyRecord.ContainsKey(StringTable.GetString(258753)))
						{
							historyType = InputValidator.opf(Convert.ToString(historyRecord[StringTable.GetString(258753)]));
						}
						if (historyRecord.ContainsKey(StringTable.GetString(258696)))
						{
							baseRate = NumberParser2.ParseDouble(Convert.ToString(historyRecord[StringTable.GetString(258696)]));
						}
						// The override applies only when the report uses fixed rates and the
						// record has the field.
						if (historyRecord.ContainsKey(StringTable.GetString(258689)) && Report.UseFixedRates)
						{
							rateOverride = NumberParser2.ParseFloat(Convert.ToString(historyRecord[StringTable.GetString(258689)])) * ConstantProvider.ohe(108);
						}
					}

					// Only items of the matching type that have line data in Report.ItemLines
					// contribute amounts; other items are only counted.
					if (!Report.ItemLines.ContainsKey(itemId) || itemType != StringTable.GetString(258764))
					{
						continue;
					}
					rows = (ArrayList)Report.ItemLines[itemId];
					for (int k = 0; k < rows.Count; k++)
					{
						row = (ArrayList)rows[k];
						// Lines with five or more fields are used: sub id, entry name, size, kind,
						// and the amount in the last field. Only lines for the entry being printed
						// go on.
						if (row.Count <= 4)
						{
							continue;
						}
						double amount = 0.0;
						string subId = Convert.ToString(row[0]);
						string entryName = Convert.ToString(row[2]);
						string kind = Convert.ToString(row[4]);
						string size = Convert.ToString(row[3]);
						if (entryName != currentEntry)
						{
							continue;
						}

						// The current group chooses which order field supplies the column name;
						// other groups leave valueField empty.
						string valueField = "";
						if (currentGroup == StringTable.GetString(258653) || currentGroup == StringTable.GetString(258262))
						{
							valueField = StringTable.GetString(258244);
						}
						else if (currentGroup == StringTable.GetString(258230))
						{
							valueField = StringTable.GetString(258196);
						}
						else if (currentGroup == StringTable.GetString(258190) || currentGroup == StringTable.GetString(258144))
						{
							valueField = StringTable.GetString(258134);
						}
						else if (currentGroup == StringTable.GetString(258128))
						{
							valueField = StringTable.GetString(258120);
						}

						string normalizedName = CultureTags.NormalizeCulture(entryName);
						// The alternate threshold table applies when the location's setting and
						// the report mode both match; otherwise the normal table is used. In
						// either case a line whose size is below the entry's limit is skipped.
						if (ConfigReader.qhb(Report.Settings, location) == StringTable.GetString(258114) && Report.ReportMode == StringTable.GetString(258112))
						{
							if (Report.AlternateThresholds.ContainsKey(normalizedName))
							{
								string limit = Convert.ToString(((Hashtable)Report.AlternateThresholds[normalizedName])[StringTable.GetString(258109)]);
								if (NumberParser2.ParseFloat(size) < NumberParser2.ParseFloat(limit))
								{
									continue;
								}
							}
						}
						else if (Report.Thresholds.ContainsKey(normalizedName))
						{
							string limit = Convert.ToString(((Hashtable)Report.Thresholds[normalizedName])[StringTable.GetString(258109)]);
							if (NumberParser2.ParseFloat(size) < NumberParser2.ParseFloat(limit))
							{
								continue;
							}
						}

						string pairKey = string.Concat(itemId, StringTable.GetString(258714), subId);
						// For mapped item/sub pairs, the kind collapses to one of two values,
						// which changes how the amount is classified and bucketed below.
						if (Report.MappedKeys.ContainsKey(pairKey))
						{
							if (kind == StringTable.GetString(258102) || kind == StringTable.GetString(258075) || kind == StringTable.GetString(258058) || kind == StringTable.GetString(259545))
							{
								kind = StringTable.GetString(259545);
							}
							else
							{
								kind = StringTable.GetString(200557);
							}
						}

						string mode = StringTable.GetString(200516);
						if (kind == StringTable.GetString(258102) || kind == StringTable.GetString(258075) || kind == StringTable.GetString(258058))
						{
							mode = StringTable.GetString(200514);
						}
						string flags = "";
						column = "";
						string status = "";
						string label = "";
						query = string.Concat(StringTable.GetString(200512), itemId, StringTable.GetString(200355), subId);
						// Only the first matching order record is read; if none loads, column,
						// flags, status and label stay empty.
						if (Reader.LoadOrders(ref history, query, "", false))
						{
							order = (Hashtable)history[0];
							string first = Convert.ToString(order[StringTable.GetString(258244)]).Trim();
							string second = Convert.ToString(order[StringTable.GetString(258196)]).Trim();
							string third = Convert.ToString(order[StringTable.GetString(258134)]).Trim();
							string fourth = Convert.ToString(order[StringTable.GetString(258120)]).Trim();
							if (valueField != "")
							{
								column = Convert.ToString(order[valueField]).Trim();
							}
							// In these two groups a non-empty field replaces the column name with
							// a fixed string.
							if (valueField == StringTable.GetString(258244) && currentGroup == StringTable.GetString(258262) && first != "")
							{
								column = StringTable.GetString(258714);
							}
							if (valueField == StringTable.GetString(258134) && currentGroup == StringTable.GetString(258144) && third != "")
							{
								column = StringTable.GetString(258714);
							}
							// With no column found, empty order fields route the line into the
							// second fixed column. When dnz is set, the fourth field is checked as
							// well.
							if (column == "")
							{
								if (Report.dnz)
								{
									if (valueField == StringTable.GetString(258120))
									{
										if (fourth == "")
										{
											column = StringTable.GetString(254742);
										}
									}
									else if (first == "" && second == "" && third == "" && fourth == "")
									{
										column = StringTable.GetString(254742);
									}
								}
								else if (first == "" && second == "" && third == "")
								{
									column = StringTable.GetString(254742);
								}
							}
							// Flags are built in the order fourth, third, second, first field.
							if (fourth != "")
							{
								flags = flags + StringTable.GetString(200255);
							}
							if (third != "")
							{
								flags = flags + StringTable.GetString(200232);
							}
							if (second != "")
							{
								flags = flags + StringTable.GetString(200089);
							}
							if (first != "")
							{
								flags = flags + StringTable.GetString(200084);
							}
							label = CultureTags.GetCategoryLabel(entryName, kind, category, Report.Culture);
							status = statusResolver.ResolveStatus(order, category, Report, label);
						}

						if (!columns.Contains(column))
						{
							columns.Add(column);
						}
						if (!entryStates.ContainsKey(entryName))
						{
							entryStates.Add(entryName, StringTable.GetString(200079));
						}

						double factor = ConstantProvider.ohf(1);
						double sizeValue = NumberParser2.ParseDouble(size);
						double multiplier = CultureTags.GetFactor(entryName, itemCode, kind, Report);
						// The rate factor falls with the square of the size, so doubling the size
						// quarters the factor. A positive rateOverride replaces the factor with a
						// constant divided by the override.
						double rateFactor = baseRate * ConstantProvider.ohf(127) / (sizeValue * sizeValue) * factor * multiplier;
						if (rateOverride > 0f)
						{
							rateFactor = ConstantProvider.ohe(108) / rateOverride;
						}
						values = tags.GetShareTable(itemId, subId, entryName, size, kind, category);
						double firstShare = NumberParser2.ParseDouble(Convert.ToString(values[StringTable.GetString(199995)]));
						double secondShare = NumberParser2.ParseDouble(Convert.ToString(values[StringTable.GetString(199965)]));
						double thirdShare = NumberParser2.ParseDouble(Convert.ToString(values[StringTable.GetString(199941)]));
						amount = 0.0;
						// Layout types 1 and 2 derive the amount from the calculator's breakdown
						// of the raw last-field value; other layouts use the raw value.
						if (Report.LayoutType == 1 || Report.LayoutType == 2)
						{
							bool firstPeriod = pageMode == 0;
							amount = NumberParser2.ParseDouble(Convert.ToString(row[row.Count - 1]));
							breakdown.Clear();
							breakdown = calculator.BuildPrimaryBreakdown(Report, firstPeriod, amount, baseRate, multiplier, entryName, itemCode, status, key, location, flags, label, mode, size, kind, rateOverride);
							amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(199899));
						}
						else
						{
							amount = NumberParser2.ParseDouble(Convert.ToString(row[row.Count - 1]));
						}
						// Each share is divided by the same constant and taken off the amount
						// before the rate factor is applied.
						double firstDeduction = amount * (firstShare / ConstantProvider.ohf(6));
						double secondDeduction = amount * (secondShare / ConstantProvider.ohf(6));
						double thirdDeduction = amount * (thirdShare / ConstantProvider.ohf(6));
						amount = amount - thirdDeduction - secondDeduction - firstDeduction;
						amount *= rateFactor;
						if (historyType == StringTable.GetString(200518))
						{
							amount *= ConstantProvider.ohf(8);
						}

						double primaryAmount = 0.0;
						double secondaryAmount = 0.0;
						// The amount goes to exactly one of primaryAmount or secondaryAmount; the
						// other stays 0.
						if ((kind == StringTable.GetString(259545) && !Report.PrimaryKeys.Contains(pairKey)) || (kind == StringTable.GetString(200557) && !Report.SecondaryKeys.Contains(pairKey)))
						{
							secondaryAmount = amount;
						}
						else
						{
							primaryAmount = amount;
						}

						bool primary = kind == StringTable.GetString(200079) || kind == StringTable.GetString(197519) || kind == StringTable.GetString(202967) || kind == StringTable.GetString(202963) || Report.SecondaryKeys.Contains(pairKey);

						// Primary lines add to their size bucket and to a fixed overall bucket.
						// Other fixed buckets collect amounts by kind.
						values = buckets[CultureTags.GetBucketIndex(size)];
						if (primary)
						{
							AccumulateWithTotal(ref values, column, primaryAmount);
						}
						values = buckets[ConstantProvider.ohc(172)];
						if (primary)
						{
							AccumulateWithTotal(ref values, column, primaryAmount);
						}
						values = buckets[ConstantProvider.ohc(332)];
						if (kind == StringTable.GetString(258102) || kind == StringTable.GetString(258075) || kind == StringTable.GetString(258058) || Report.PrimaryKeys.Contains(pairKey))
						{
							AccumulateWithTotal(ref values, column, primaryAmount);
						}
						values = buckets[ConstantProvider.ohc(333)];
						if (kind == StringTable.GetString(259545) && !Report.PrimaryKeys.Contains(pairKey))
						{
							AccumulateWithTotal(ref values, column, secondaryAmount);
						}
						values = buckets[ConstantProvider.ohc(334)];
						if (kind == StringTable.GetString(200557))
						{
							AccumulateWithTotal(ref values, column, secondaryAmount);
						}

						int[] thresholdBuckets = new int[]
						{
							ConstantProvider.ohc(330),
							ConstantProvider.ohc(335),
							ConstantProvider.ohc(336),
							ConstantProvider.ohc(337),
							ConstantProvider.ohc(338),
							ConstantProvider.ohc(339),
							ConstantProvider.ohc(0)
						};
						double[] thresholds = new double[]
						{
							ConstantProvider.ohf(207),
							ConstantProvider.ohf(193),
							ConstantProvider.ohf(208),
							ConstantProvider.ohf(209),
							ConstantProvider.ohf(210),
							ConstantProvider.ohf(211),
							ConstantProvider.ohf(212)
						};
						// Threshold buckets accumulate cumulatively: a primary line is added to
						// every bucket whose threshold its size exceeds.
						for (int t = 0; t < thresholdBuckets.Length; t++)
						{
							values = buckets[thresholdBuckets[t]];
							baseValues = baseBuckets[thresholdBuckets[t]];
							if (sizeValue > thresholds[t] && primary)
							{
								AccumulateWithTotal(ref values, column, primaryAmount);
								AccumulateWithTotal(ref baseValues, column, baseRate * multiplier);
							}
						}
					}
				}
			}

			// Per-code scaling: each bucket value is divided by this code's matchCount, multiplied
			// by its itemTotal, and added into averages.
			foreach (int bucket in buckets.Keys)
			{
				Hashtable bucketValues = buckets[bucket];
				if (!averages.ContainsKey(bucket))
				{
					averages[bucket] = new Hashtable();
				}
				values = averages[bucket];
				foreach (string name in bucketValues.Keys)
				{
					double share = NumberParser2.ParseDouble(Convert.ToString(bucketValues[name])) / matchCount;
					share *= itemTotal;
					AccumulateValue(ref values, name, share);
				}
			}
			// Fresh tables are created so the next code starts from empty buckets.
			buckets.Clear();
			baseBuckets.Clear();
			buckets = hya();
			baseBuckets = hya();
		}

		firstPass = false;
		Hashtable formatted = new Hashtable();
		results.Clear();
		// Each averaged value is divided by grandTotal and formatted. The Clone gives each bucket
		// its own table, because formatted is reused.
		foreach (int bucket in averages.Keys)
		{
			Hashtable bucketValues = averages[bucket];
			formatted.Clear();
			foreach (string name in bucketValues.Keys)
			{
				double average = NumberParser2.ParseDouble(Convert.ToString(bucketValues[name]));
				average /= grandTotal;
				formatted.Add(name, NumberParser2.FormatDouble(average, StringTable.GetString(202799)));
			}
			results[bucket] = (Hashtable)formatted.Clone();
		}
		pageData.Add(StringTable.GetString(202794), ValueCollector.svt(results));
		entryCount = matchTotal + otherTotal;
		// The two fixed names are removed, the rest sorted, and the fixed names reinserted so they
		// stay first in their original order.
		columns.Remove(StringTable.GetString(252895));
		columns.Remove(StringTable.GetString(254742));
		columns.Sort();
		columns.Insert(0, StringTable.GetString(254742));
		columns.Insert(0, StringTable.GetString(252895));
	}

	/// <summary>
	/// Adds e to key d and to a running total key, storing each sum as a formatted string and
	/// parsing it back on the next add. Three keys, including the total key itself, are ignored so
	/// the total is never added to itself. Example: adding A=2 then B=3 to an empty table gives
	/// A=2, B=3, total 5.
	/// </summary>
	private void AccumulateWithTotal(ref Hashtable b, string d, double e)
	{
		double g = 0.0;
		if (d == StringTable.GetString(213050) || d == StringTable.GetString(215027) || d == StringTable.GetString(215006))
		{
			return;
		}
		if (b.ContainsKey(d))
		{
			g = NumberParser2.ParseDouble(Convert.ToString(b[d]));
			g += e;
			b[d] = SelfInstanceHolder020.qof(ref g);
		}
		else
		{
			b.Add(d, SelfInstanceHolder020.qof(ref e));
		}
		string totalKey = StringTable.GetString(213050);
		if (b.ContainsKey(totalKey))
		{
			g = NumberParser2.ParseDouble(Convert.ToString(b[totalKey]));
			g += e;
			b[totalKey] = SelfInstanceHolder020.qof(ref g);
			return;
		}
		b.Add(totalKey, SelfInstanceHolder020.qof(ref e));
	}

	/// <summary>
	/// Same string-stored addition as AccumulateWithTotal, without a running total or ignored keys.
	/// </summary>
	private void AccumulateValue(ref Hashtable b, string d, double e)
	{
		double g = 0.0;
		if (b.ContainsKey(d))
		{
			g = NumberParser2.ParseDouble(Convert.ToString(b[d]));
			g += e;
			b[d] = SelfInstanceHolder020.qof(ref g);
			return;
		}
		b.Add(d, SelfInstanceHolder020.qof(ref e));
	}

	/// <summary>
	/// Rebuilds groups: three fixed groups, plus a fourth when dnz is set, are added first so their
	/// order never depends on data. Entries are filed into every group whose order field is
	/// non-empty, and groups left empty are removed.
	/// </summary>
	private void BuildGroups()
	{
		ArrayList records = new ArrayList();
		ArrayList orders = new ArrayList();
		Hashtable record = new Hashtable();
		List<string> ungrouped = new List<string>();
		string query = "";
		string itemCode = "";
		string entryName = "";
		groups.Clear();
		groups.Add(StringTable.GetString(214846), new OrderedDictionary());
		groups.Add(StringTable.GetString(225067), new OrderedDictionary());
		groups.Add(StringTable.GetString(224915), new OrderedDictionary());
		if (Report.dnz)
		{
			groups.Add(StringTable.GetString(224798), new OrderedDictionary());
		}
		ungrouped.Clear();

		// The first pass over all orders gathers entry names into ungrouped, skipping pairs whose
		// kind is not listed in the matching key set.
		if (Reader.LoadOrders(ref records, "", "", false))
		{
			for (int i = 0; i < records.Count; i++)
			{
				record = (Hashtable)records[i];
				string kind = Convert.ToString(record[StringTable.GetString(224424)]);
				string pairKey = string.Concat(itemCode, StringTable.GetString(224406), Convert.ToString(record[StringTable.GetString(224386)]));
				if (kind == StringTable.GetString(224412) && !Report.PrimaryKeys.Contains(pairKey))
				{
					continue;
				}
				if (kind == StringTable.GetString(227578) && !Report.SecondaryKeys.Contains(pairKey))
				{
					continue;
				}
				if (record.ContainsKey(StringTable.GetString(227566)))
				{
					if (!ungrouped.Contains(Convert.ToString(record[StringTable.GetString(227566)])))
					{
						ungrouped.Add(Convert.ToString(record[StringTable.GetString(227566)]));
					}
				}
			}
		}

		// The second pass loads orders per item code and applies the same kind filter. An entry
		// can land in several groups.
		if (Reader.LoadItems(ref records, "", ""))
		{
			for (int i = 0; i < records.Count; i++)
			{
				itemCode = Convert.ToString(((Hashtable)records[i])[StringTable.GetString(229250)]);
				query = string.Concat(StringTable.GetString(229207), itemCode, StringTable.GetString(229191));
				if (!Reader.LoadOrders(ref orders, query, "", false))
				{
					continue;
				}
				for (int j = 0; j < orders.Count; j++)
				{
					record = (Hashtable)orders[j];
					entryName = Convert.ToString(record[StringTable.GetString(227566)]);
					string kind = Convert.ToString(record[StringTable.GetString(224424)]);
					string pairKey = string.Concat(itemCode, StringTable.GetString(224406), Convert.ToString(record[StringTable.GetString(224386)]));
					if (kind == StringTable.GetString(224412) && !Report.PrimaryKeys.Contains(pairKey))
					{
						continue;
					}
					if (kind == StringTable.GetString(227578) && !Report.SecondaryKeys.Contains(pairKey))
					{
						continue;
					}
					if (Convert.ToString(record[StringTable.GetString(229153)]).Trim() != "")
					{
						AddToGroup(StringTable.GetString(214846), entryName, ungrouped);
					}
					if (Convert.ToString(record[StringTable.GetString(229143)]).Trim() != "")
					{
						AddToGroup(StringTable.GetString(225067), entryName, ungrouped);
					}
					if (Convert.ToString(record[StringTable.GetString(229135)]).Trim() != "")
					{
						AddToGroup(StringTable.GetString(224915), entryName, ungrouped);
					}
					if (Report.dnz && Convert.ToString(record[StringTable.GetString(229072)]).Trim() != "")
					{
						AddToGroup(StringTable.GetString(224798), entryName, ungrouped);
					}
				}
			}
		}

		if (((OrderedDictionary)groups[StringTable.GetString(214846)]).Count == 0)
		{
			groups.Remove(StringTable.GetString(214846));
		}
		if (((OrderedDictionary)groups[StringTable.GetString(225067)]).Count == 0)
		{
			groups.Remove(StringTable.GetString(225067));
		}
		if (((OrderedDictionary)groups[StringTable.GetString(224915)]).Count == 0)
		{
			groups.Remove(StringTable.GetString(224915));
		}
		if (Report.dnz && ((OrderedDictionary)groups[StringTable.GetString(224798)]).Count == 0)
		{
			groups.Remove(StringTable.GetString(224798));
		}
	}

	/// <summary>
	/// Creates the group if needed and adds the entry once, keeping its first position, then takes
	/// the entry off the ungrouped list.
	/// </summary>
	private void AddToGroup(string groupKey, string entryName, List<string> ungrouped)
	{
		if (!groups.Contains(groupKey))
		{
			groups.Add(groupKey, new OrderedDictionary());
		}
		OrderedDictionary group = (OrderedDictionary)groups[groupKey];
		if (!group.Contains(entryName))
		{
			group.Add(entryName, StringTable.GetString(229147));
		}
		if (ungrouped.Contains(entryName))
		{
			ungrouped.Remove(entryName);
		}
	}

	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	internal bool IsComplete => IsLastPage;
	internal float Position => CurrentY;

	/// <summary>
	/// Builds a new, empty bucket table each call, so separate tables never share entries.
	/// </summary>
	private SortedDictionary<int, Hashtable> hya() => ReportPrinter.BuildBucketTable(339, 0);
}
