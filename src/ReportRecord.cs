/*
 * Builds one report page of per-column statistics from order data loaded through dataSource.
 * BuildReport fixes the column list once, runs ComputeSheetTotals for the first base path, then
 * calls UpdateSelectionText and FillColumnValues and stores a copy of values in pageTables.
 * ComputeSheetTotals loads orders, history rows and detail lines for each item code. It sums
 * per-item amounts into local Hashtables through AddWithTotals, AddValue and AccumulateSupplement,
 * scales them by sheet quantity and writes ratio tables into values. Because values, sheetKeys,
 * periodIndex, totalWeight and reportKey are shared fields, the later steps depend on
 * ComputeSheetTotals running first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;

internal sealed class ReportRecord
{
	/// <summary>
	/// Base paths gathered by GroupHelper.qgh in BuildReport. When that call leaves the list empty,
	/// basePath is added, so basePaths[0] can always be read to form the sheet key that
	/// ComputeSheetTotals works on.
	/// </summary>
	private List<string> basePaths;
	/// <summary>
	/// Result table of the current pass. ComputeSheetTotals clears it and stores one inner
	/// Hashtable per result key, each keyed by column or item code. UpdateSelectionText adds the
	/// label, and BuildReport adds reportKey before it stores a copy in pageTables.
	/// FillColumnValues and WriteSheetCells read the inner tables back by field key.
	/// </summary>
	internal Hashtable values;
	/// <summary>
	/// Scratch row shared by BuildReport and ComputeSheetTotals. After either method it still
	/// refers to the last order or item row that method read.
	/// </summary>
	private Hashtable currentRow;
	/// <summary>
	/// First history row of the order that ComputeSheetTotals is processing. The owner sheet,
	/// quantity, tax kind, base rate and fixed rate of that order are all taken from it.
	/// </summary>
	private Hashtable detailRow;
	private Hashtable auxValues;
	/// <summary>
	/// Report columns, filled once by BuildReport: three fixed keys, then one key per category.
	/// FillColumnValues and WriteSheetCells walk it in this order, so its order is also the column
	/// order of the exported rows.
	/// </summary>
	private ArrayList columnKeys;
	/// <summary>
	/// Refilled by ComputeSheetTotals with the same sheet names, in the same sorted order, as
	/// sheetKeys.
	/// </summary>
	internal ArrayList rowKeys;
	/// <summary>
	/// Sheet names found under the sheet key in settings.ScenarioResults, in the SortedDictionary's
	/// key order. ComputeSheetTotals reads sheetKeys[periodIndex - 1] for a single-sheet pass.
	/// UpdateSelectionText reads sheetKeys[periodIndex - 2] after periodIndex has been advanced,
	/// and FillColumnValues reads sheetKeys[0].
	/// </summary>
	private ArrayList sheetKeys;
	/// <summary>
	/// Insertion-ordered category set. BuildReport fills it from the order rows to create the extra
	/// columns, and ComputeSheetTotals later adds each item code it meets. A name is inserted only
	/// when it is not already present, so the order is first-seen order.
	/// </summary>
	private OrderedDictionary categoryMap;
	private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupTables;
	/// <summary>
	/// Copies of values by page number. BuildReport sets pageNumber to 0 before storing, so each
	/// build stores its copy under key 0.
	/// </summary>
	internal Dictionary<int, Hashtable> pageTables;

	/// <summary>
	/// Orders counted in the last ComputeSheetTotals run, own plus other type. BuildReport resets
	/// it to 0 before recomputing.
	/// </summary>
	private int totalCount;
	/// <summary>
	/// Pass selector. At 0 every sheet is summed for each item. A value k above 0 restricts
	/// ComputeSheetTotals to sheetKeys[k - 1]. ComputeSheetTotals increments it when it finishes,
	/// so pass k selects sheet k - 1, and BuildReport resets it to 0.
	/// </summary>
	internal int periodIndex;
	/// <summary>
	/// Sum of the per-item sheet quantities added in the last ComputeSheetTotals run. It becomes
	/// totalQuantity, the divisor of the per-quantity tables, and UpdateSelectionText formats it
	/// into weightText.
	/// </summary>
	private float totalWeight;

	/// <summary>
	/// Read only by BuildReport, which recomputes the totals while it is 0, its initial value.
	/// </summary>
	private int displayMode;
	/// <summary>
	/// Sheet name written as the first field of every export row. Empty means the whole report.
	/// FillColumnValues sets it to the single sheet before the second WriteSheetCells call.
	/// </summary>
	private string selectedSheet;
	/// <summary>
	/// Formatted totalWeight, set by UpdateSelectionText and passed to every export row.
	/// </summary>
	private string weightText;
	internal string basePath;

	/// <summary>
	/// Group used in the item query of ComputeSheetTotals and in the final reportKey.
	/// ComputeSheetTotals also overwrites it from each item row it reads, so after that method it
	/// holds the group of the last such row, and BuildReport builds reportKey from that value.
	/// </summary>
	internal string currentGroup;
	private string workText;
	/// <summary>
	/// Key of the current report. BuildReport first sets it to basePaths[0], which
	/// ComputeSheetTotals and WriteSheetCells use as the ScenarioResults key. Only after
	/// FillColumnValues does it become basePath, a separator and currentGroup.
	/// </summary>
	private string reportKey;
	/// <summary>
	/// Advanced by progressStep for each field that FillColumnValues handles.
	/// </summary>
	internal float progress;

	private float progressStep;
	internal int maxRows;
	internal int pageNumber;

	private bool firstRun;
	internal Color accentColor;
	/// <summary>
	/// Configuration and lookup tables read throughout: thresholds, key lists, scenario results,
	/// item lines, export rows and layout flags.
	/// </summary>
	internal ReportModel settings;
	/// <summary>
	/// Row source. Each Load call fills the ArrayList passed by ref with Hashtable rows and returns
	/// a bool. The rows are read only when it returns true, and only row 0 is taken where one row
	/// is needed.
	/// </summary>
	internal RecordLoader dataSource;

	private SolidBrush highlightBrush;
	private SolidBrush grayBrush;

	/// <summary>
	/// Every collection starts empty, so the first BuildReport call builds the column list. The
	/// colors come from helper calls here and are not recomputed later.
	/// </summary>
	internal ReportRecord()
	{
		basePaths = new List<string>();
		values = new Hashtable();
		currentRow = new Hashtable();
		detailRow = new Hashtable();
		auxValues = new Hashtable();
		columnKeys = new ArrayList();
		rowKeys = new ArrayList();
		sheetKeys = new ArrayList();
		categoryMap = new OrderedDictionary();
		groupTables = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
		pageTables = new Dictionary<int, Hashtable>();
		selectedSheet = "";
		weightText = "";
		basePath = "";
		currentGroup = "";
		maxRows = 8;
		firstRun = true;
		accentColor = SelfInstanceHolder471.rxb();
		highlightBrush = new SolidBrush(SelfInstanceHolder486.ryf());
		grayBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Runs one full pass for the first base path. Columns are built only while columnKeys is
	/// empty, and later calls reuse them. ComputeSheetTotals fills values, sheetKeys and
	/// totalWeight and advances periodIndex. UpdateSelectionText and FillColumnValues read those,
	/// so the calls must stay in this order. Only after them is reportKey replaced and values
	/// copied into pageTables.
	/// </summary>
	internal void BuildReport()
	{
		ArrayList extraKeys = null;
		int index = 0;
		ArrayList orderRows = new ArrayList();
		GroupHelper.qgh(basePaths);
		// Makes sure basePaths[0] exists for reportKey below.
		if (basePaths.Count == 0)
		{
			basePaths.Add(basePath);
		}
		// Columns are built once. The three fixed columns come first, then the extra columns for
		// each category in first-seen order. Empty keys returned by InsertColumn are dropped.
		if (columnKeys.Count == 0)
		{
			categoryMap.Clear();
			// Reads all order rows with an empty filter. Rows without the category column are
			// skipped, and a category already in categoryMap is not added again, so each category
			// gets one column, in first-seen order.
			if (dataSource.LoadOrders(ref orderRows, "", "", false))
			{
				for (index = 0; index < orderRows.Count; index++)
				{
					currentRow = (Hashtable)orderRows[index];
					if (KeyChecker.ppa(currentRow, StringTable.GetString(250761)))
					{
						string groupName = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(250761)));
						if (!SelfInstanceHolder403.rrv(categoryMap, groupName))
						{
							SelfInstanceHolder073.qsh(categoryMap, groupName, StringTable.GetString(250756));
						}
					}
				}
			}
			columnKeys.Clear();
			columnKeys.Add(StringTable.GetString(250712));
			columnKeys.Add(StringTable.GetString(250754));
			columnKeys.Add(StringTable.GetString(250746));
			extraKeys = new ArrayList();
			foreach (string category in SelfInstanceHolder404.rrx(categoryMap))
			{
				// The category's position in settings.ColumnOrder, offset by 3, is passed because the
				// first three columns are the fixed ones.
				CultureTags.InsertColumn(ref extraKeys, SelfInstanceHolder405.rrz(settings.ColumnOrder, category) + 3, category, settings);
			}
			for (int n = 0; n < extraKeys.Count; n++)
			{
				if (!NullChecker.pgy(ObjectToString.ovo(extraKeys[n])))
				{
					columnKeys.Add(extraKeys[n]);
				}
			}
		}
		// Resets the pass: page 0, the first base path as sheet key, and periodIndex 0 so that
		// ComputeSheetTotals sums all sheets.
		pageNumber = 0;
		reportKey = ObjectToString.ovo(basePaths[0]);
		periodIndex = 0;
		if (displayMode == 0)
		{
			// categoryMap is emptied again here, after the columns are built, so
			// ComputeSheetTotals starts from an empty set when it adds item codes.
			categoryMap.Clear();
			totalCount = 0;
			// Recomputes values for reportKey, which is still basePaths[0]. After a normal finish
			// periodIndex is 1. If the key is missing from settings.dqh, the method returns early
			// with periodIndex still 0 and values already emptied.
			ComputeSheetTotals(reportKey);
		}
		// Trace: with periodIndex 1 after a full pass, the label becomes the formatted totalWeight
		// and selectedSheet is cleared. With periodIndex 0 after an early return, an empty label
		// is written.
		UpdateSelectionText();
		firstRun = true;
		// Reads the tables ComputeSheetTotals wrote and, when export rows are enabled, writes them
		// while reportKey is still basePaths[0].
		FillColumnValues();
		// From here reportKey is basePath, the separator string and the group left in
		// currentGroup. It is written into values and the result is stored under pageNumber 0.
		reportKey = StringJoiner.ConcatThree(basePath, StringTable.GetString(250706), currentGroup);
		HashtableWriter.qbp(values, StringTable.GetString(250693), reportKey);
		DictionaryPut.suj(pageTables, pageNumber, HashtableCopier.qhj(values));
	}

	/// <summary>
	/// UpdateSelectionText writes the label only once per values table and never when settings.UseStoredPages
	/// is set. Index 1 shows only the weight. Higher indexes name the sheet at periodIndex - 2 and
	/// clear it if the sheet is out of range.
	/// </summary>
	private void UpdateSelectionText()
	{
		// Because workText starts empty, an empty label is still written when neither branch
		// applies: periodIndex 0, or periodIndex past the end of sheetKeys. In that case
		// selectedSheet and weightText keep whatever the previous call left.
		workText = "";
		if (!settings.UseStoredPages)
		{
			if (!KeyChecker.ppa(values, StringTable.GetString(261663)))
			{
				if (periodIndex == 1)
				{
					// Example: totalWeight 12.5 is formatted once with the format string from
					// StringTable 261299. The result is both the label and weightText.
					workText = StringAppender.ovq(workText, NumberParser2.FormatFloat(totalWeight, StringTable.GetString(261299)));
					weightText = NumberParser2.FormatFloat(totalWeight, StringTable.GetString(261299));
					selectedSheet = "";
				}
				else if (periodIndex > 1 && sheetKeys.Count > periodIndex - 2)
				{
					// The label is the sheet name, a separator string and the formatted weight.
					// Example: with sheetKeys A and B, periodIndex 3 selects B. With periodIndex 4
					// the count 2 is not above 2, so neither branch runs.
					workText = FormatJoiner.phc(workText, ObjectToString.ovo(sheetKeys[periodIndex - 2]), StringTable.GetString(261211), NumberParser2.FormatFloat(totalWeight, StringTable.GetString(261299)));
					selectedSheet = ObjectToString.ovo(sheetKeys[periodIndex - 2]);
					weightText = NumberParser2.FormatFloat(totalWeight, StringTable.GetString(261299));
				}
				HashtableWriter.qbp(values, StringTable.GetString(261663), workText);
			}
		}
	}

	private void FillColumnValues()
	{
		// The four arrays are parallel. fieldKeys, sourceKeys, lookupKeys and formats each have 27
		// entries and are read with the same fieldIndex, so an entry added to one must be added to
		// all four at the same position.
		string[] fieldKeys = new string[] {
			StringTable.GetString(258950), StringTable.GetString(199982), StringTable.GetString(199974), StringTable.GetString(199949),
			StringTable.GetString(199928), StringTable.GetString(199920), StringTable.GetString(198352), StringTable.GetString(198333),
			StringTable.GetString(198316), StringTable.GetString(198300), StringTable.GetString(198277), StringTable.GetString(198256),
			StringTable.GetString(198250), StringTable.GetString(198244), StringTable.GetString(198227), StringTable.GetString(198208),
			StringTable.GetString(198190), StringTable.GetString(198156), StringTable.GetString(202723), StringTable.GetString(214301),
			StringTable.GetString(214289), StringTable.GetString(214282), StringTable.GetString(220132), StringTable.GetString(220112),
			StringTable.GetString(220095), StringTable.GetString(220073), StringTable.GetString(220051)
		};
		string[] sourceKeys = new string[] {
			"", StringTable.GetString(220973), StringTable.GetString(220973), StringTable.GetString(220973),
			StringTable.GetString(220966), "", StringTable.GetString(220964), StringTable.GetString(220964),
			StringTable.GetString(220961), StringTable.GetString(220961), StringTable.GetString(220961), StringTable.GetString(220938),
			StringTable.GetString(220938), StringTable.GetString(220938), StringTable.GetString(220964), StringTable.GetString(220964),
			StringTable.GetString(220938), StringTable.GetString(220938), StringTable.GetString(220938), StringTable.GetString(220938),
			StringTable.GetString(220938), StringTable.GetString(220938), StringTable.GetString(220938), StringTable.GetString(220938),
			StringTable.GetString(220938), StringTable.GetString(220938), StringTable.GetString(220747)
		};
		string[] lookupKeys = new string[] {
			"", StringTable.GetString(219890), StringTable.GetString(219883), StringTable.GetString(219851),
			StringTable.GetString(219839), "", StringTable.GetString(219357), StringTable.GetString(219331),
			StringTable.GetString(219314), StringTable.GetString(219298), StringTable.GetString(219277), StringTable.GetString(219257),
			StringTable.GetString(219239), StringTable.GetString(219221), StringTable.GetString(219205), StringTable.GetString(221177),
			StringTable.GetString(221069), StringTable.GetString(198156), StringTable.GetString(202723), StringTable.GetString(214301),
			StringTable.GetString(214289), StringTable.GetString(214282), "", StringTable.GetString(221030),
			StringTable.GetString(221018), StringTable.GetString(221005), StringTable.GetString(220988)
		};
		string[] formats = new string[] {
			"", "", "", "",
			"", "", StringTable.GetString(220039), StringTable.GetString(220039),
			StringTable.GetString(219995), StringTable.GetString(219995), StringTable.GetString(219995), StringTable.GetString(220039),
			StringTable.GetString(220039), StringTable.GetString(220039), StringTable.GetString(219992), StringTable.GetString(219992),
			StringTable.GetString(220039), StringTable.GetString(220039), StringTable.GetString(220039), StringTable.GetString(220039),
			StringTable.GetString(220039), StringTable.GetString(220039), "", StringTable.GetString(220039),
			StringTable.GetString(220039), StringTable.GetString(220039), StringTable.GetString(220039)
		};
		int fieldIndex = 0;
		int columnIndex = 0;
		Hashtable sourceTable = null;

		for (; fieldIndex < fieldKeys.Length; fieldIndex++)
		{
			workText = fieldKeys[fieldIndex];
			// A field whose key equals the string from StringTable 218423 is skipped entirely and
			// does not advance progress.
			if (!StringEquality.pmg(workText, StringTable.GetString(218423)))
			{
				if (StringEquality.pmg(lookupKeys[fieldIndex], "") && StringComparer2.pho(lookupKeys[fieldIndex], ""))
				{
					workText = sourceKeys[fieldIndex];
					workText = lookupKeys[fieldIndex];
					sourceTable = (Hashtable)HashtableReader.ppc(values, workText);
					columnIndex = 0;
					for (; columnIndex < columnKeys.Count; columnIndex++)
					{
						workText = ObjectToString.ovo(columnKeys[columnIndex]);
						if (KeyChecker.ppa(sourceTable, workText))
						{
							workText = ObjectToString.ovo(HashtableReader.ppc(sourceTable, workText));
							if (StringComparer2.pho(formats[fieldIndex], ""))
							{
								// Values of a field with a format string are parsed with
								// NumberParser2.ParseDouble and formatted again with that string.
								workText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(workText), formats[fieldIndex]);
							}
							// The four sentinel strings are compared after formatting, so they
							// must match the formatted text rather than the stored value.
							if (StringEquality.pmg(workText, StringTable.GetString(218322)) || StringEquality.pmg(workText, StringTable.GetString(218227)) || StringEquality.pmg(workText, StringTable.GetString(218139)) || StringEquality.pmg(workText, StringTable.GetString(224191)))
							{
								workText = "";
							}
							// For the field whose lookup key, after InputValidator.opf, equals the
							// string from StringTable 220988, three more columns are blanked
							// whatever their value.
							if (StringEquality.pmg(InputValidator.opf(lookupKeys[fieldIndex]), StringTable.GetString(220988)))
							{
								string column = ObjectToString.ovo(columnKeys[columnIndex]);
								if (StringEquality.pmg(column, StringTable.GetString(224101)) || StringEquality.pmg(column, StringTable.GetString(224004)) || StringEquality.pmg(column, StringTable.GetString(223536)))
								{
									workText = "";
								}
							}
						}
						else
						{
							workText = "";
						}
					}
				}
				progress += progressStep;
			}
		}
		// Export rows are written only when settings.UseStoredPages is off and
		// settings.CollectExportRows is on. The loop above runs either way.
		if (settings.UseStoredPages)
		{
			return;
		}
		if (!settings.CollectExportRows)
		{
			return;
		}
		// Cells are written for the whole report first. If ScenarioResults has exactly one sheet under
		// reportKey, they are written again with that sheet selected.
		WriteSheetCells(false);
		if (!KeyChecker.ppa(settings.ScenarioResults, reportKey) || SortedCountHelper.syd((SortedDictionary<string, Hashtable>)HashtableReader.ppc(settings.ScenarioResults, reportKey)) != 1)
		{
			return;
		}
		// sheetKeys[0] is the single sheet that ComputeSheetTotals read from the same
		// ScenarioResults entry, so this depends on that method having run for this reportKey
		// first.
		selectedSheet = ObjectToString.ovo(sheetKeys[0]);
		WriteSheetCells(true);
	}

	/// <summary>
	/// WriteSheetCells passes every field and column value to ExportRows.AddRow. One column is handled
	/// specially: the first field's value in that column becomes a threshold, and that column is
	/// written only while the threshold is positive.
	/// </summary>
	private void WriteSheetCells(bool refresh = false)
	{
		// threshold is local to each call and starts at 0. In each call the special column is
		// therefore exported only once the first field has set a positive value for it.
		double threshold = ConstantProvider.ohf(0);
		int fieldIndex = 0;
		int columnIndex = 0;
		Hashtable fieldTable = null;
		// 22 field keys. Each names an inner table of values written by ComputeSheetTotals, and
		// each field yields one export row per non-empty column.
		string[] sheetFields = new string[] {
			StringTable.GetString(224908), StringTable.GetString(224690), StringTable.GetString(224683), StringTable.GetString(224674),
			StringTable.GetString(224661), StringTable.GetString(224650), StringTable.GetString(224404), StringTable.GetString(224374),
			StringTable.GetString(224358), StringTable.GetString(224341), StringTable.GetString(224331), StringTable.GetString(224327),
			StringTable.GetString(224318), StringTable.GetString(224313), StringTable.GetString(224303), StringTable.GetString(224296),
			StringTable.GetString(224283), StringTable.GetString(224278), StringTable.GetString(224272), StringTable.GetString(224266),
			StringTable.GetString(224257), StringTable.GetString(222200)
		};

		while (fieldIndex < sheetFields.Length)
		{
			if (StringComparer2.pho(sheetFields[fieldIndex], ""))
			{
				workText = sheetFields[fieldIndex];
				// The inner table is read from values without a prior check, so every field key
				// listed here is expected to have been written by ComputeSheetTotals.
				fieldTable = (Hashtable)HashtableReader.ppc(values, workText);
				columnIndex = 0;
				for (; columnIndex < columnKeys.Count; columnIndex++)
				{
					string column = ObjectToString.ovo(columnKeys[columnIndex]);
					if (!StringEquality.pmg(column, ""))
					{
						workText = column;
						if (KeyChecker.ppa(fieldTable, workText))
						{
							workText = ObjectToString.ovo(HashtableReader.ppc(fieldTable, workText));
						}
						else
						{
							workText = "";
						}
						// Only field 0 sets the threshold, from its value in the column keyed by
						// StringTable 222196. The value is parsed before the blanking below, so a
						// value that is then blanked still counts. Example: a value of 2 lets that
						// column through for every later field in this call.
						if (StringEquality.pmg(sheetFields[fieldIndex], StringTable.GetString(224908)) && StringEquality.pmg(column, StringTable.GetString(222196)))
						{
							threshold = NumberParser2.ParseDouble(workText);
						}
						// Five sentinel strings are exported as empty cells.
						if (StringEquality.pmg(workText, StringTable.GetString(222189)) || StringEquality.pmg(workText, StringTable.GetString(222184)) || StringEquality.pmg(workText, StringTable.GetString(222180)) || StringEquality.pmg(workText, StringTable.GetString(222178)) || StringEquality.pmg(workText, StringTable.GetString(222172)))
						{
							workText = "";
						}
						if ((!(threshold > ConstantProvider.ohf(0)) || !StringEquality.pmg(column, StringTable.GetString(222196))) && !StringComparer2.pho(column, StringTable.GetString(222196)))
						{
							continue;
						}
						// One row per field and column: sheet, report key, column, weight text,
						// field key and cell text.
						settings.ExportRows.AddRow(selectedSheet, reportKey, column, weightText, sheetFields[fieldIndex], workText);
					}
				}
			}
			fieldIndex++;
		}
	}

	/// <summary>
	/// Recomputes every table in values for one sheet key. It reads sheet quantities from
	/// settings.ScenarioResults, then loads the orders of each distinct item code. Each order
	/// contributes its detail lines from settings.ItemLines, its supplement rows and the three
	/// supplement filters. Per-item tables are scaled by the item's sheet quantity and merged into
	/// cross-item tables. After the item loop these are turned into ratio tables stored in values.
	/// The method ends by incrementing periodIndex, except on the early return for a key missing
	/// from settings.dqh.
	/// </summary>
	internal void ComputeSheetTotals(string sheetKey)
	{
		ArrayList orderRows = new ArrayList();
		ArrayList lookupRows = new ArrayList();
		ArrayList detailList = null;
		ArrayList itemCodes = null;
		ArrayList detail = null;
		Hashtable table = null;
		Hashtable innerTable = null;

		// Local accumulators keyed by item code. Most tables filled through AddValue hold one
		// item's values and are cleared at the end of that item. Most tables filled through
		// AddWithTotals carry running total entries and keep growing across items until they are
		// written into values.
		Hashtable shareCTotals = new Hashtable();
		Hashtable shareATotals = new Hashtable();
		Hashtable shareSumTotals = new Hashtable();
		Hashtable shareCScaled = new Hashtable();
		Hashtable shareAScaled = new Hashtable();
		Hashtable shareSumScaled = new Hashtable();
		Hashtable baseShareA = new Hashtable();
		Hashtable baseShareC = new Hashtable();
		Hashtable baseShareAScaled = new Hashtable();
		Hashtable baseShareCScaled = new Hashtable();
		Hashtable grossAmounts = new Hashtable();
		Hashtable grossScaled = new Hashtable();
		Hashtable grossScaledAlt = new Hashtable();
		Hashtable quantityExtendedTotals = new Hashtable();
		Hashtable unitProductTotals = new Hashtable();
		Hashtable adjustedProductTotals = new Hashtable();
		Hashtable extendedTotals = new Hashtable();
		Hashtable countWeights = new Hashtable();
		Hashtable countWeightsScaled = new Hashtable();
		Hashtable countWeightsCopy = new Hashtable();
		Hashtable supplementA = new Hashtable();
		Hashtable supplementB = new Hashtable();
		Hashtable supplementC = new Hashtable();
		Hashtable supplementAScaled = new Hashtable();
		Hashtable supplementBScaled = new Hashtable();
		Hashtable supplementCScaled = new Hashtable();
		Hashtable periodAmounts = new Hashtable();
		Hashtable periodAdjustments = new Hashtable();
		Hashtable lowPeriodAmounts = new Hashtable();
		Hashtable lowPeriodAdjustments = new Hashtable();
		Hashtable highPeriodAmounts = new Hashtable();
		Hashtable highPeriodAdjustments = new Hashtable();
		Hashtable monthlyTotals = new Hashtable();
		Hashtable netByItem = new Hashtable();
		Hashtable netForSquare = new Hashtable();
		Hashtable squaredNet = new Hashtable();
		Hashtable weightedNet = new Hashtable();
		Hashtable rateTotals = new Hashtable();
		Hashtable actualValues = new Hashtable();
		Hashtable actualSquares = new Hashtable();
		Hashtable grossByItem = new Hashtable();
		Hashtable grossScaledByItem = new Hashtable();
		Hashtable grossTotals = new Hashtable();
		Hashtable netAmounts = new Hashtable();
		Hashtable netScaled = new Hashtable();
		Hashtable groupANet = new Hashtable();
		Hashtable groupANetScaled = new Hashtable();
		Hashtable groupBNet = new Hashtable();
		Hashtable groupBNetScaled = new Hashtable();
		Hashtable netTotals = new Hashtable();
		Hashtable netRounded = new Hashtable();
		Hashtable finalNet = new Hashtable();
		Hashtable finalNetScaled = new Hashtable();
		Hashtable unitRatesBySheet = new Hashtable();
		Hashtable altRatesBySheet = new Hashtable();
		Hashtable unitRateTotals = new Hashtable();
		Hashtable unitRates = new Hashtable();
		Hashtable unitRatesScaled = new Hashtable();
		Hashtable altRates = new Hashtable();
		Hashtable unitRateAverages = new Hashtable();
		Hashtable altRateAverages = new Hashtable();
		Hashtable unitRateSums = new Hashtable();
		Hashtable unitRateMeans = new Hashtable();
		Hashtable baseRateTotals = new Hashtable();
		Hashtable baseRateSums = new Hashtable();
		Hashtable derivedRates = new Hashtable();
		Hashtable altBaseTotals = new Hashtable();
		Hashtable orderRow = new Hashtable();
		Hashtable categoryANet = new Hashtable();
		Hashtable categoryAScaled = new Hashtable();
		Hashtable categoryBNet = new Hashtable();
		Hashtable categoryBScaled = new Hashtable();
		Hashtable categoryCNet = new Hashtable();
		Hashtable categoryCScaled = new Hashtable();
		Hashtable categoryDNet = new Hashtable();
		Hashtable categoryDScaled = new Hashtable();
		Hashtable commonNet = new Hashtable();
		Hashtable commonScaled = new Hashtable();
		Hashtable netForCategories = new Hashtable();
		Hashtable netCategoryBase = new Hashtable();
		Hashtable quantityAverages = new Hashtable();
		Hashtable ownNet = new Hashtable();
		Hashtable ownNetScaled = new Hashtable();
		Hashtable partnerNet = new Hashtable();
		Hashtable partnerNetScaled = new Hashtable();
		// Tables per status key. Each holds exactly the three entries created below, and the
		// per-line code picks one of them by the statusKey from StatusResolver.ResolveStatus.
		SortedDictionary<string, Hashtable> sheetPeriodTotals = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> sheetAmounts = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> sheetLowTotals = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> sheetHighTotals = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> sheetLowAmounts = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> sheetHighAmounts = new SortedDictionary<string, Hashtable>();
		Dictionary<string, double> breakdown = new Dictionary<string, double>();

		string query = "";
		string kind = "";
		string orderCode = "";
		string taxKind = "";
		string orderType = "";
		string itemCode = "";
		string sizeText = "";
		string sheetItem = "";
		string sizeValue = "";
		string ownerGroup = "";
		string measureKey = "";
		string statusCode = "";
		string lineNo = "";
		string factorText = "";
		string ownerSheet = "";
		string flagA = "";
		string flagB = "";
		string flagC = "";
		string statusKey = "";
		string flagMarks = "";
		string categoryLabel = "";
		string scenarioKind = "";
		string periodSheet = "";

		int selectedCount = 0;
		int extraCount = 0;
		int skippedCount = 0;
		int ownCount = 0;
		int otherCount = 0;
		int ownTotal = 0;
		int otherTotal = 0;
		int lineTotal = 0;
		int ownLines = 0;
		int sizeNumber = 0;
		int quantity = 0;
		int matchCount = 0;
		int matchQuantity = 0;
		int quantitySum = 0;

		double baseRate = ConstantProvider.ohf(0);
		double size = ConstantProvider.ohf(0);
		double factor = ConstantProvider.ohf(0);
		double amount = ConstantProvider.ohf(0);
		double netAmount = ConstantProvider.ohf(0);
		double actual = ConstantProvider.ohf(0);
		double rate = ConstantProvider.ohf(0);
		double actualSquare = ConstantProvider.ohf(0);
		double weighted = ConstantProvider.ohf(0);
		double squared = ConstantProvider.ohf(0);
		double valueA = ConstantProvider.ohf(0);
		double valueB = ConstantProvider.ohf(0);
		double valueC = ConstantProvider.ohf(0);
		double shareA = ConstantProvider.ohf(0);
		double shareB = ConstantProvider.ohf(0);
		double shareC = ConstantProvider.ohf(0);
		double multiplier = ConstantProvider.ohf(1);
		double unitFactor = ConstantProvider.ohf(0);
		double plainFactor = ConstantProvider.ohf(0);
		double extendedAmount = ConstantProvider.ohf(0);
		double scanValue = ConstantProvider.ohf(0);
		double periodAmount = ConstantProvider.ohf(0);
		double periodTotal = ConstantProvider.ohf(0);

		float sheetQuantity = ConstantProvider.ohe(0);
		float totalQuantity = ConstantProvider.ohe(0);
		float itemQuantity = ConstantProvider.ohe(0);
		float fixedRate = ConstantProvider.ohe(0);

		// The helpers are created for each call and given settings and dataSource before they are
		// used.
		StatusResolver statusResolver = new StatusResolver();
		CultureTags tags = new CultureTags();
		ScenarioCalculator calculator = new ScenarioCalculator();
		MeasurementSet measurements = new MeasurementSet();

		measurements.ScanModel = settings;
		tags.Context = settings;
		tags.Helper = dataSource;
		// values is cleared before the settings.dqh check, so an unknown sheet key leaves the
		// report empty instead of holding the previous pass.
		HashtableClearer.qev(values);
		HashtableClearer.qev(grossByItem);
		totalWeight = ConstantProvider.ohe(0);
		DictionaryWriter.qgr(sheetPeriodTotals, StringTable.GetString(221642), new Hashtable());
		DictionaryWriter.qgr(sheetPeriodTotals, StringTable.GetString(221635), new Hashtable());
		DictionaryWriter.qgr(sheetPeriodTotals, StringTable.GetString(221607), new Hashtable());
		DictionaryWriter.qgr(sheetAmounts, StringTable.GetString(221642), new Hashtable());
		DictionaryWriter.qgr(sheetAmounts, StringTable.GetString(221635), new Hashtable());
		DictionaryWriter.qgr(sheetAmounts, StringTable.GetString(221607), new Hashtable());
		DictionaryWriter.qgr(sheetLowTotals, StringTable.GetString(221642), new Hashtable());
		DictionaryWriter.qgr(sheetLowTotals, StringTable.GetString(221635), new Hashtable());
		DictionaryWriter.qgr(sheetLowTotals, StringTable.GetString(221607), new Hashtable());
		DictionaryWriter.qgr(sheetHighTotals, StringTable.GetString(221642), new Hashtable());
		DictionaryWriter.qgr(sheetHighTotals, StringTable.GetString(221635), new Hashtable());
		DictionaryWriter.qgr(sheetHighTotals, StringTable.GetString(221607), new Hashtable());
		DictionaryWriter.qgr(sheetLowAmounts, StringTable.GetString(221642), new Hashtable());
		DictionaryWriter.qgr(sheetLowAmounts, StringTable.GetString(221635), new Hashtable());
		DictionaryWriter.qgr(sheetLowAmounts, StringTable.GetString(221607), new Hashtable());
		DictionaryWriter.qgr(sheetHighAmounts, StringTable.GetString(221642), new Hashtable());
		DictionaryWriter.qgr(sheetHighAmounts, StringTable.GetString(221635), new Hashtable());
		DictionaryWriter.qgr(sheetHighAmounts, StringTable.GetString(221607), new Hashtable());

		// Only a whole-sheet pass clears sheetKeys here. The clear below runs for every pass, but
		// only after the settings.dqh check.
		if (periodIndex == 0)
		{
			sheetKeys.Clear();
		}
		if (!KeyChecker.ppa(settings.dqh, sheetKey))
		{
			return;
		}
		rowKeys.Clear();
		sheetKeys.Clear();
		// Both key lists are rebuilt in sorted order, and totalQuantity sums every quantity in
		// every sheet under this key. Example: sheet A with quantities 2 and 3 and sheet B with 5
		// give 10.
		if (KeyChecker.ppa(settings.ScenarioResults, sheetKey))
		{
			var sheets = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(settings.ScenarioResults, sheetKey);
			foreach (string sheetName in sheets.Keys)
			{
				rowKeys.Add(sheetName);
				sheetKeys.Add(sheetName);
				table = DictionaryGetter2.qgt(sheets, sheetName);
				foreach (string entryKey in EnumerableSource.qbx(table))
				{
					totalQuantity += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
				}
			}
		}
		// Item codes are taken from every item row, each code once, in first-seen order. The
		// per-item loop below runs over this list.
		itemCodes = new ArrayList();
		if (dataSource.LoadItems(ref lookupRows, "", ""))
		{
			for (int rowIndex = 0; rowIndex < lookupRows.Count; rowIndex++)
			{
				table = (Hashtable)lookupRows[rowIndex];
				if (!KeyExists2.qgx(itemCodes, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(221562)))))
				{
					itemCodes.Add(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(221562))));
				}
			}
		}

		for (int itemIndex = 0; itemIndex < itemCodes.Count; itemIndex++)
		{
			sheetItem = ObjectToString.ovo(itemCodes[itemIndex]);
			// Per-item resets. baseRateSums and unitRateSums start empty for each item, and
			// ownLines, matchCount and quantitySum count only this item's orders.
			HashtableClearer.qev(unitRateSums);
			HashtableClearer.qev(baseRateSums);
			ownLines = 0;
			matchCount = 0;
			quantitySum = 0;
			sheetQuantity = ConstantProvider.ohe(0);
			if (periodIndex == 0)
			{
				// Whole-sheet pass: the item's quantity is summed over every sheet. Example: 4 in
				// sheet A and 6 in sheet B give sheetQuantity 10.
				if (KeyChecker.ppa(settings.ScenarioResults, sheetKey))
				{
					var periodSheets = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(settings.ScenarioResults, sheetKey);
					for (int i = 0; i < sheetKeys.Count; i++)
					{
						table = DictionaryGetter2.qgt(periodSheets, ObjectToString.ovo(sheetKeys[i]));
						if (KeyChecker.ppa(table, sheetItem))
						{
							sheetQuantity += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, sheetItem)));
						}
					}
				}
			}
			else
			{
				// Single-sheet pass: only sheetKeys[periodIndex - 1] is read, so periodIndex 2
				// selects the second sheet. An item absent from that sheet is skipped before it
				// adds to totalWeight or to any table.
				table = DictionaryGetter2.qgt((SortedDictionary<string, Hashtable>)HashtableReader.ppc(settings.ScenarioResults, sheetKey), ObjectToString.ovo(sheetKeys[periodIndex - 1]));
				periodSheet = ObjectToString.ovo(sheetKeys[periodIndex - 1]);
				if (!KeyChecker.ppa(table, sheetItem))
				{
					continue;
				}
				sheetQuantity = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, sheetItem)));
			}
			// totalWeight collects the sheetQuantity of every item that was not skipped above.
			totalWeight += sheetQuantity;
			itemQuantity = ConstantProvider.ohe(0);
			// itemQuantity is the item's total over all entries in GroupPresets. It cancels in the scaling
			// formula but still has to be non-zero for the result to be finite.
			if (KeyChecker.ppa(settings.GroupPresets, sheetItem))
			{
				table = (Hashtable)HashtableReader.ppc(settings.GroupPresets, sheetItem);
				foreach (string entryKey in EnumerableSource.qbx(table))
				{
					itemQuantity += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
				}
			}
			query = "";
			// The item query joins fixed parts with the item code and currentGroup. The loop below
			// overwrites currentGroup, so later items are queried with the group of the last row
			// read.
			query = StringJoiner2.pke(new string[] { StringTable.GetString(229031), sheetItem, StringTable.GetString(229022), currentGroup, StringTable.GetString(229003) });
			if (dataSource.LoadItems(ref orderRows, query, ""))
			{
				// These counters restart for each item whose order query succeeds, while ownTotal
				// and otherTotal keep counting across items. selectedCount and extraCount are
				// written into values at the end, so those values come from the last such item.
				ownCount = 0;
				otherCount = 0;
				lineTotal = 0;
				selectedCount = 0;
				extraCount = 0;
				for (int orderIndex = 0; orderIndex < orderRows.Count; orderIndex++)
				{
					currentRow = (Hashtable)orderRows[orderIndex];
					orderCode = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(228969)));
					// Orders without a history row are skipped before anything is counted. Only
					// the first history row is used.
					query = StringAppender.ovq(StringTable.GetString(228932), orderCode);
					if (!dataSource.LoadHistory(ref lookupRows, query) || lookupRows.Count <= 0)
					{
						continue;
					}
					detailRow = (Hashtable)lookupRows[0];
					ownerSheet = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(228917)));
					// Negative quantities are made positive. Example: -3 becomes 3.
					quantity = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(228906))));
					if (quantity < 0)
					{
						quantity = quantity * -1;
					}
					bool found = false;
					// When the owner sheet differs from the sheet key, the order is still treated
					// as belonging to this sheet if any sheet under the key in
					// settings.ScenarioResults lists this item. ownerSheet is then set to
					// sheetKey, which opens the per-period block below. Orders reassigned this way
					// do not add to matchCount.
					if (StringComparer2.pho(sheetKey, ownerSheet))
					{
						if (KeyChecker.ppa(settings.ScenarioResults, sheetKey))
						{
							var ownerSheets = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(settings.ScenarioResults, sheetKey);
							foreach (string sheetName in ownerSheets.Keys)
							{
								table = DictionaryGetter2.qgt(ownerSheets, sheetName);
								foreach (string entryKey in EnumerableSource.qbx(table))
								{
									if (StringEquality.pmg(entryKey, sheetItem))
									{
										ownerSheet = sheetKey;
										found = true;
										break;
									}
								}
								if (found)
								{
									break;
								}
							}
						}
					}
					else if (StringEquality.pmg(sheetKey, ownerSheet))
					{
						// Only orders whose owner sheet already equals the sheet key feed the
						// match average computed at the end of the item.
						matchCount++;
						matchQuantity += quantity;
					}

					query = StringJoiner2.pke(new string[] { StringTable.GetString(228932), orderCode, StringTable.GetString(228553), sheetItem, StringTable.GetString(229003) });
					// Orders with no item row for this order and item are skipped after the owner
					// test. They still count in matchCount, but not in quantitySum, ownCount or
					// otherCount.
					if (!dataSource.LoadItems(ref lookupRows, query, "") || lookupRows.Count <= 0)
					{
						continue;
					}
					currentRow = (Hashtable)lookupRows[0];
					quantitySum += quantity;
					// orderType, statusCode, taxKind and baseRate are overwritten only when their
					// column exists, so a missing column leaves the previous order's value in
					// place.
					if (KeyChecker.ppa(currentRow, StringTable.GetString(228528)))
					{
						orderType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(228528))));
					}
					if (KeyChecker.ppa(currentRow, StringTable.GetString(228523)))
					{
						statusCode = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(228523)));
					}
					// Own-type orders count in ownCount for this item's query, in ownTotal across
					// all items, and in ownLines, which divides the per-item sums at the end of
					// the item. Every other order counts as other.
					if (StringEquality.pmg(orderType, StringTable.GetString(228506)))
					{
						ownCount++;
						ownTotal++;
						ownLines++;
					}
					else
					{
						otherCount++;
						otherTotal++;
					}
					// currentGroup changes here, so the threshold config lookups, the measure key
					// and the AccumulateSupplement calls for this order all use the group from
					// this row.
					currentGroup = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(228504)));
					ownerGroup = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(228917)));
					sizeValue = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(228384)));
					// sizeNumber is parsed from the same column as statusCode. The common-net test
					// below compares it with 15.
					sizeNumber = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(228523))));
					NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(297166))));
					// measureKey joins group, owner group, size and sheet item with the same
					// separator, and selects this order's value in settings.dpy.
					measureKey = StringJoiner2.pke(new string[] { currentGroup, StringTable.GetString(297154), ownerGroup, StringTable.GetString(297154), sizeValue, StringTable.GetString(297154), sheetItem });
					if (KeyChecker.ppa(detailRow, StringTable.GetString(228504)))
					{
						taxKind = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(228504))));
					}
					if (KeyChecker.ppa(detailRow, StringTable.GetString(297152)))
					{
						baseRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(297152))));
					}
					if (KeyChecker.ppa(detailRow, StringTable.GetString(297126)) && settings.UseFixedRates)
					{
						// fixedRate is read only when settings.UseFixedRates is set. It is never reset
						// inside the order loop, so a value from an earlier order stays in effect
						// for later orders that lack the column.
						fixedRate = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(297126)))) * ConstantProvider.ohe(108);
					}
					// netAmount is reset per order and per line. After the line loop it holds the
					// net of the last line that reached its assignment, or 0 when the last line
					// was skipped or excluded. The weighted value at the end of the order uses it.
					netAmount = ConstantProvider.ohf(0);

					// Detail lines are processed only for own-type orders that have ItemLines entries.
					// Other types use the supplement branch below or only add to counts.
					if (KeyChecker.ppa(settings.ItemLines, orderCode) && StringEquality.pmg(orderType, StringTable.GetString(228506)))
					{
						// Each entry is one detail line as an ArrayList: 0 line number, 1 factor
						// text, 2 item code, 3 size, 4 kind, 5 and 6 extra amounts, 7 up to Count
						// - 2 period amounts, and the last entry the line amount. Example: 12
						// entries place periods at 7 to 10, so periodCount below is 4.
						detailList = (ArrayList)HashtableReader.ppc(settings.ItemLines, orderCode);
						for (int lineIndex = 0; lineIndex < detailList.Count; lineIndex++)
						{
							netAmount = ConstantProvider.ohf(0);
							detail = (ArrayList)detailList[lineIndex];
							// A line needs at least fields 0 to 4, and shorter lines are ignored.
							// A line with no entries between index 7 and the last entry gives the
							// period loops nothing to do.
							if (detail.Count <= 4)
							{
								continue;
							}
							amount = ConstantProvider.ohf(0);
							lineNo = ObjectToString.ovo(detail[0]);
							factorText = ObjectToString.ovo(detail[1]);
							itemCode = ObjectToString.ovo(detail[2]);
							kind = ObjectToString.ovo(detail[4]);
							sizeText = ObjectToString.ovo(detail[3]);
							// The minimum-size table comes from AlternateThresholds when the group's config and
							// ReportMode both match; otherwise it comes from Thresholds. Lines smaller than the
							// item's minimum are dropped before they are counted.
							if (StringEquality.pmg(ConfigReader.qhb(settings.Settings, currentGroup), StringTable.GetString(297099)) && StringEquality.pmg(settings.ReportMode, StringTable.GetString(297094)))
							{
								if (KeyChecker.ppa(settings.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
								{
									string minimumSize = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(settings.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(297021)));
									// For detail lines any size below the minimum is dropped, a
									// size of 0 included. Supplement rows further down drop only
									// positive sizes.
									if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumSize))
									{
										continue;
									}
								}
							}
							else if (KeyChecker.ppa(settings.Thresholds, CultureTags.NormalizeCulture(itemCode)))
							{
								string minimumSize = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(settings.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(297021)));
								if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumSize))
								{
									continue;
								}
							}
							string lineKey = StringJoiner.ConcatThree(orderCode, StringTable.GetString(297154), lineNo);
							// A line key found in MappedKeys has its kind collapsed to one of two kinds.
							// This happens before the exclusion test and before the scenario kind
							// is chosen, so the remapped kind drives both.
							if (KeyChecker.ppa(settings.MappedKeys, lineKey))
							{
								if (StringEquality.pmg(kind, StringTable.GetString(221607)) || StringEquality.pmg(kind, StringTable.GetString(298419)) || StringEquality.pmg(kind, StringTable.GetString(298393)) || StringEquality.pmg(kind, StringTable.GetString(301699)))
								{
									kind = StringTable.GetString(301699);
								}
								else
								{
									kind = StringTable.GetString(301697);
								}
							}
							// A line is excluded unless it passes both kind checks. Kinds other
							// than the first listed kind must be on the PrimaryKeys list. Kinds other than
							// the second listed kind must both equal that kind and be on the SecondaryKeys
							// list. Because of how the two checks combine, only a line of the
							// second kind that is listed in SecondaryKeys, or a line of the first kind that
							// is listed in PrimaryKeys, can be kept.
							bool excluded = (!StringComparer2.pho(kind, StringTable.GetString(301699)) && !ListContains.qdl(settings.PrimaryKeys, lineKey))
								|| (!StringComparer2.pho(kind, StringTable.GetString(301697)) && (!StringEquality.pmg(kind, StringTable.GetString(301697)) || !ListContains.qdl(settings.SecondaryKeys, lineKey)));
							// Counts are kept only for sheet items found in settings.dpr. A line
							// with the tax kind from StringTable 301683 counts twice. Example: two
							// such kept lines add 4 to selectedCount.
							if (KeyChecker.ppa(settings.dpr, sheetItem))
							{
								if (!excluded)
								{
									selectedCount++;
									if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
									{
										selectedCount++;
									}
								}
								else
								{
									skippedCount++;
									if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
									{
										skippedCount++;
									}
								}
							}
							query = FormatJoiner.phc(StringTable.GetString(300754), orderCode, StringTable.GetString(300736), lineNo);
							// scenarioKind has a default value and a second value for the three
							// kinds that also route a line to groupBNet.
							scenarioKind = StringTable.GetString(300265);
							if (StringEquality.pmg(kind, StringTable.GetString(221607)) || StringEquality.pmg(kind, StringTable.GetString(298419)) || StringEquality.pmg(kind, StringTable.GetString(298393)))
							{
								scenarioKind = StringTable.GetString(300071);
							}
							// flagA, flagMarks, statusKey and categoryLabel are reset per line, so
							// a line without an order row passes empty values on. flagB and flagC
							// are not reset and then keep the previous line's values.
							flagA = "";
							flagMarks = "";
							statusKey = "";
							categoryLabel = "";
							HashtableClearer.qev(orderRow);
							// Each of four trimmed order-row columns can append one marker, always
							// in the same order, so the marker string records which of them passed
							// the test. categoryLabel is computed first because ResolveStatus
							// takes it as an argument.
							if (dataSource.LoadOrders(ref lookupRows, query, "", false) && lookupRows.Count > 0)
							{
								orderRow = (Hashtable)lookupRows[0];
								flagA = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(306103))));
								flagB = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(305984))));
								flagC = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(305767))));
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(305761)))), ""))
								{
									flagMarks = StringAppender.ovq(flagMarks, StringTable.GetString(305510));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(305767)))), ""))
								{
									flagMarks = StringAppender.ovq(flagMarks, StringTable.GetString(305503));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(305984)))), ""))
								{
									flagMarks = StringAppender.ovq(flagMarks, StringTable.GetString(305493));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(306103)))), ""))
								{
									flagMarks = StringAppender.ovq(flagMarks, StringTable.GetString(305488));
								}
								categoryLabel = CultureTags.GetCategoryLabel(itemCode, kind, statusCode, settings.Culture);
								statusKey = statusResolver.ResolveStatus(orderRow, statusCode, settings, categoryLabel);
							}
							// Every processed item code is recorded in categoryMap, which
							// BuildReport cleared before this pass.
							if (!SelfInstanceHolder403.rrv(categoryMap, itemCode))
							{
								SelfInstanceHolder073.qsh(categoryMap, itemCode, StringTable.GetString(221642));
							}
							factor = ConstantProvider.ohf(1);
							size = NumberParser2.ParseDouble(sizeText);
							// The limit passed to TryMeasure defaults to a constant. It is replaced only
							// by a positive value from the same AlternateThresholds or Thresholds table used for the
							// minimum size.
							double limit = ConstantProvider.ohf(116);
							if (StringEquality.pmg(ConfigReader.qhb(settings.Settings, currentGroup), StringTable.GetString(297099)) && StringEquality.pmg(settings.ReportMode, StringTable.GetString(297094)))
							{
								if (KeyChecker.ppa(settings.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
								{
									string limitText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(settings.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(305485)));
									if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0))
									{
										limit = NumberParser2.ParseFloat(limitText);
									}
								}
							}
							else if (KeyChecker.ppa(settings.Thresholds, CultureTags.NormalizeCulture(itemCode)))
							{
								string limitText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(settings.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(305485)));
								if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0))
								{
									limit = NumberParser2.ParseFloat(limitText);
								}
							}
							measurements.TryMeasure(itemCode, settings.Culture, size, NumberParser2.ParseDouble(factorText), limit, ref scanValue, currentGroup);
							multiplier = ConstantProvider.ohf(1);
							// The multiplier from CultureTags.GetFactor replaces the 1 above and
							// feeds unitFactor, the breakdown calls and the rate formulas.
							multiplier = CultureTags.GetFactor(itemCode, sheetItem, kind, settings);
							// unitFactor includes the per-item multiplier from GetFactor and plainFactor
							// does not. Both divide by size squared, so a zero or unparsable size
							// gives an infinite factor unless fixedRate is set.
							unitFactor = baseRate * ConstantProvider.ohf(127) / (size * size) * factor * multiplier;
							plainFactor = baseRate * ConstantProvider.ohf(127) / (size * size) * factor * ConstantProvider.ohf(1);
							// fixedRate was stored as the column value times
							// ConstantProvider.ohe(108), so this quotient cancels that constant.
							// Example: a column value of 4 gives unitFactor 0.25, and size and
							// base rate then no longer affect the factor.
							if (fixedRate > ConstantProvider.ohe(0))
							{
								unitFactor = ConstantProvider.ohe(108) / fixedRate;
								plainFactor = unitFactor;
							}
							double lowTotal = ConstantProvider.ohf(0);
							double highTotal = ConstantProvider.ohf(0);

							// Excluded lines feed only the alternative rate tables and then
							// continue. They add nothing to gross, net, share or per-period tables
							// and leave netAmount at 0.
							if (excluded)
							{
								amount = ConstantProvider.ohf(0);
								factor = ConstantProvider.ohf(1);
								rate = ConstantProvider.ohf(0);
								double altRate = ConstantProvider.ohf(0);
								// The breakdown variant takes both rates from the returned
								// dictionary. The formula variant uses the base rate, multiplier
								// and size. In both, a positive fixedRate sets altRate from the
								// fixed rate instead.
								if (settings.LayoutType == ConstantProvider.ohc(142))
								{
									bool firstAlt = false;
									if (periodIndex == 0)
									{
										firstAlt = true;
									}
									// The line amount is the last entry. With the tax kind from
									// StringTable 301683 it is scaled by ConstantProvider.ohf(8)
									// before it reaches the breakdown.
									amount = NumberParser2.ParseDouble(ObjectToString.ovo(detail[detail.Count - 1]));
									if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
									{
										amount *= ConstantProvider.ohf(8);
									}
									CacheClearer.qgf(breakdown);
									breakdown = calculator.BuildTertiaryBreakdown(settings, firstAlt, amount, baseRate, multiplier, itemCode, sheetItem, statusKey, periodSheet, currentGroup, ownerSheet, flagMarks, categoryLabel, scenarioKind, sizeText, kind, fixedRate);
									rate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(309817));
									altRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(309801));
									if (fixedRate > ConstantProvider.ohe(0))
									{
										altRate = ConstantProvider.ohe(108) / fixedRate * factor;
									}
								}
								else
								{
									rate = baseRate * multiplier * factor;
									altRate = baseRate * ConstantProvider.ohf(127) / (size * size);
									if (fixedRate > ConstantProvider.ohe(0))
									{
										altRate = ConstantProvider.ohe(108) / fixedRate;
										rate = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (fixedRate / ConstantProvider.ohe(108));
									}
								}
								AddValue(ref altRates, itemCode, altRate);
								AddWithTotals(ref altBaseTotals, itemCode, rate);
								if (StringEquality.pmg(ownerSheet, sheetKey))
								{
									if (!KeyChecker.ppa(altRatesBySheet, sheetItem))
									{
										HashtableWriter.qbp(altRatesBySheet, sheetItem, new Hashtable());
									}
									table = (Hashtable)HashtableReader.ppc(altRatesBySheet, sheetItem);
									AddWithTotals(ref table, itemCode, altRate);
								}
								continue;
							}

							// Share values for this line. Throughout the method a share is applied
							// as an amount times the share over ConstantProvider.ohf(6), and a net
							// is the amount less those parts.
							table = tags.GetShareTable(orderCode, lineNo, itemCode, sizeText, kind, statusCode);
							shareA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(305421))));
							shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(305408))));
							shareC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(305390))));
							query = FormatJoiner.phc(StringTable.GetString(300754), orderCode, StringTable.GetString(300736), lineNo);
							HashtableClearer.qev(orderRow);
							if (dataSource.LoadOrders(ref lookupRows, query, "", false) && lookupRows.Count > 0)
							{
								orderRow = (Hashtable)lookupRows[0];
							}
							// Per-period tables are filled only for lines whose owner sheet is the
							// sheet key, including orders reassigned by the owner search above.
							if (StringEquality.pmg(ownerSheet, sheetKey))
							{
								valueB = ConstantProvider.ohf(0);
								valueA = ConstantProvider.ohf(0);
								valueC = ConstantProvider.ohf(0);
								periodTotal = ConstantProvider.ohf(0);
								// Periods run from index 7 up to the entry before the last one.
								// periodOffset starts at 0, so the period keys end in 0, 1 and so
								// on. Example: 12 entries give offsets 0 to 3.
								for (int period = 7; period < detail.Count - 1; period++)
								{
									int periodOffset = period - 7;
									string periodKey = StringJoiner2.pke(new string[] { orderCode, StringTable.GetString(297154), lineNo, StringTable.GetString(297154), IntToString.pvz(ref periodOffset) });
									periodAmount = NumberParser2.ParseDouble(ObjectToString.ovo(detail[period]));
									// In layouts 1 and 2 the period amount is replaced by the
									// breakdown's result, which is computed from the amount after
									// the tax-kind scaling.
									if (settings.LayoutType == 1 || settings.LayoutType == 2)
									{
										bool firstPeriod = false;
										if (periodIndex == 0)
										{
											firstPeriod = true;
										}
										// taxKind 301683 scales the per-period value passed to
										// the breakdown.
										if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
										{
											periodAmount *= ConstantProvider.ohf(8);
										}
										CacheClearer.qgf(breakdown);
										breakdown = calculator.BuildTertiaryBreakdown(settings, firstPeriod, periodAmount, baseRate, multiplier, itemCode, sheetItem, statusKey, periodSheet, currentGroup, ownerSheet, flagMarks, categoryLabel, scenarioKind, sizeText, kind, fixedRate);
										periodAmount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(304225));
									}
									// periodNet is the period amount less all three shares, times
									// unitFactor.
									valueA = periodAmount * (shareA / ConstantProvider.ohf(6));
									valueB = periodAmount * (shareB / ConstantProvider.ohf(6));
									valueC = periodAmount * (shareC / ConstantProvider.ohf(6));
									double periodNet = periodAmount - valueB - valueA - valueC;
									periodNet = unitFactor * periodNet;
									// settings.SectionCounts must hold a boxed int for every sheet item that
									// reaches this point. The cast throws if the key is missing or
									// holds another type.
									int divisor = (int)HashtableReader.ppc(settings.SectionCounts, sheetItem);
									// It is then divided by the section count and weighted by
									// sheetQuantity. Example: 100 with divisor 4 and sheetQuantity
									// 10 gives 250.
									periodNet = periodNet / (float)divisor * sheetQuantity;
									table = DictionaryGetter2.qgt(sheetAmounts, statusKey);
									AddWithTotals(ref table, itemCode, periodNet);
									// Only periods with a column value get a charge, but every
									// period's periodNet was already added to sheetAmounts. The
									// charge ratios at the end therefore compare charges with the
									// amounts of all periods.
									if (KeyChecker.ppa(settings.ColumnValues, periodKey))
									{
										string splitValue = "";
										string splitPrefix = "";
										string quantityText = "";
										string itemText = "";
										string markText = "";
										string typeText = "";
										if (KeyChecker.ppa(settings.ColumnSources, periodKey))
										{
											splitValue = ObjectToString.ovo(HashtableReader.ppc(settings.ColumnSources, periodKey));
											// The split value is cut at one character. Only the
											// first two parts are used, the prefix and the value.
											// A value without the separator is kept whole.
											string[] parts = StringSplitter.qgj(splitValue, new char[] { (char)ConstantProvider.ohc(115) });
											if (parts.Length > 1)
											{
												splitPrefix = parts[0];
												splitValue = parts[1];
											}
										}
										// Order-row columns that are missing are passed to
										// CalculateCharge as empty strings.
										if (KeyChecker.ppa(orderRow, StringTable.GetString(228906)))
										{
											quantityText = ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(228906)));
										}
										if (KeyChecker.ppa(orderRow, StringTable.GetString(221562)))
										{
											itemText = ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(221562)));
										}
										if (KeyChecker.ppa(orderRow, StringTable.GetString(305761)))
										{
											markText = ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(305761)));
										}
										if (KeyChecker.ppa(orderRow, StringTable.GetString(228528)))
										{
											typeText = ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(228528)));
										}
										valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(settings.ColumnValues, periodKey)));
										// valueC is reused for the column value. The period number
										// is passed 1-based as period - 6, with detail.Count - 8
										// as the period count. Example: for 12 entries the calls
										// receive 1 to 4 of 4.
										valueB = tags.CalculateCharge(periodNet, valueC, shareA, itemCode, shareC, shareB, splitValue, splitPrefix, factorText, quantityText, itemText, markText, typeText, kind, period - 6, detail.Count - 8);
										periodTotal += valueB;
										// Each period goes into exactly one of the low and high
										// tables, depending on the ColumnValues value against the same
										// constant. Keys with no ColumnValues entry feed neither.
										if (valueC < ConstantProvider.ohf(112))
										{
											table = DictionaryGetter2.qgt(sheetLowAmounts, statusKey);
											AddWithTotals(ref table, itemCode, periodNet);
											lowTotal += valueB;
										}
										if (valueC >= ConstantProvider.ohf(112))
										{
											table = DictionaryGetter2.qgt(sheetHighAmounts, statusKey);
											AddWithTotals(ref table, itemCode, periodNet);
											highTotal += valueB;
										}
									}
								}
								// Per-line sums go into the tables for this line's statusKey.
								// lowTotal and highTotal hold only the charges of periods with a
								// column value on that side.
								table = DictionaryGetter2.qgt(sheetPeriodTotals, statusKey);
								AddWithTotals(ref table, itemCode, periodTotal);
								AddWithTotals(ref monthlyTotals, itemCode, periodTotal);
								table = DictionaryGetter2.qgt(sheetLowTotals, statusKey);
								AddWithTotals(ref table, itemCode, lowTotal);
								table = DictionaryGetter2.qgt(sheetHighTotals, statusKey);
								AddWithTotals(ref table, itemCode, highTotal);
								// One normalized item code gets a second period pass. It keys its
								// sums by item code, separator and the flag value from the order
								// row, so the ratio tables at the end can add them up again by
								// prefix.
								if (StringEquality.pmg(CultureTags.NormalizeCulture(itemCode), StringTable.GetString(309888)))
								{
									string flagSuffix = "";
									string itemGroupKey = itemCode;
									query = FormatJoiner.phc(StringTable.GetString(300754), orderCode, StringTable.GetString(300736), lineNo);
									if (KeyChecker.ppa(orderRow, StringTable.GetString(305767)))
									{
										flagSuffix = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(305767))));
									}
									itemGroupKey = StringJoiner.ConcatThree(itemGroupKey, StringTable.GetString(297154), flagSuffix);
									periodTotal = ConstantProvider.ohf(0);
									for (int period = 7; period < detail.Count - 1; period++)
									{
										int periodOffset = period - 7;
										string periodKey = StringJoiner2.pke(new string[] { orderCode, StringTable.GetString(297154), lineNo, StringTable.GetString(297154), IntToString.pvz(ref periodOffset) });
										periodAmount = NumberParser2.ParseDouble(ObjectToString.ovo(detail[period]));
										if (settings.LayoutType == 1 || settings.LayoutType == 2)
										{
											bool firstPeriod = false;
											if (periodIndex == 0)
											{
												firstPeriod = true;
											}
											if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
											{
												periodAmount *= ConstantProvider.ohf(8);
											}
											CacheClearer.qgf(breakdown);
											breakdown = calculator.BuildTertiaryBreakdown(settings, firstPeriod, periodAmount, baseRate, multiplier, itemCode, sheetItem, statusKey, periodSheet, currentGroup, ownerSheet, flagMarks, categoryLabel, scenarioKind, sizeText, kind, fixedRate);
											periodAmount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(304225));
										}
										valueA = periodAmount * (shareA / ConstantProvider.ohf(6));
										valueB = periodAmount * (shareB / ConstantProvider.ohf(6));
										valueC = periodAmount * (shareC / ConstantProvider.ohf(6));
										double periodNet = periodAmount - valueB - valueA - valueC;
										periodNet = unitFactor * periodNet;
										int divisor = (int)HashtableReader.ppc(settings.SectionCounts, sheetItem);
										periodNet = periodNet / (float)divisor * sheetQuantity;
										AddWithTotals(ref periodAmounts, itemGroupKey, periodNet);
										if (KeyChecker.ppa(settings.ColumnValues, periodKey))
										{
											valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(settings.ColumnValues, periodKey)));
											periodTotal = tags.CalculateCharge(periodNet, valueC, shareA, itemCode, ConstantProvider.ohf(0), ConstantProvider.ohf(0), "", "", "", "", "", "", "", "", 0, 0);
											// CalculateCharge is called here with zero shares and empty
											// context. Its result is turned into a ratio over
											// periodNet, reduced by GetChargeDeduction for this kind and flag
											// suffix, and turned back into an amount. If periodNet
											// is zero the ratio is not finite, and the check below
											// stores zero.
											periodTotal /= periodNet;
											periodTotal -= tags.GetChargeDeduction(kind, flagSuffix);
											periodTotal *= periodNet;
											if (InfinityChecker.pur(periodTotal) || SelfInstanceHolder018.qob(periodTotal))
											{
												periodTotal = ConstantProvider.ohf(0);
											}
											// Adjusted charges go to the item-and-flag tables, and
											// to the low or high tables by the same constant split
											// used in the first period pass.
											AddWithTotals(ref periodAdjustments, itemGroupKey, periodTotal);
											if (valueC < ConstantProvider.ohf(112))
											{
												AddWithTotals(ref lowPeriodAmounts, itemGroupKey, periodNet);
												AddWithTotals(ref lowPeriodAdjustments, itemGroupKey, periodTotal);
											}
											if (valueC >= ConstantProvider.ohf(112))
											{
												AddWithTotals(ref highPeriodAmounts, itemGroupKey, periodNet);
												AddWithTotals(ref highPeriodAdjustments, itemGroupKey, periodTotal);
											}
										}
									}
								}
								valueB = ConstantProvider.ohf(0);
								valueA = ConstantProvider.ohf(0);
								valueC = ConstantProvider.ohf(0);
							}

							amount = ConstantProvider.ohf(0);
							factor = ConstantProvider.ohf(1);
							rate = ConstantProvider.ohf(0);
							double unitRate = ConstantProvider.ohf(0);
							// Layout 1 and 2 lines take amount, rate, unitRate and factor from the
							// breakdown. rate and unitRate are multiplied by multiplier here, and
							// a positive fixedRate sets unitRate to one over the raw fixed-rate
							// column times factor.
							if (settings.LayoutType == 1 || settings.LayoutType == 2)
							{
								bool firstScenario = false;
								if (periodIndex == 0)
								{
									firstScenario = true;
								}
								amount = NumberParser2.ParseDouble(ObjectToString.ovo(detail[detail.Count - 1]));
								CacheClearer.qgf(breakdown);
								breakdown = calculator.BuildTertiaryBreakdown(settings, firstScenario, amount, baseRate, multiplier, itemCode, sheetItem, statusKey, periodSheet, currentGroup, ownerSheet, flagMarks, categoryLabel, scenarioKind, sizeText, kind, fixedRate);
								amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(304225));
								rate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(309817)) * multiplier;
								unitRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(309801)) * multiplier;
								factor = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(309764));
								if (fixedRate > ConstantProvider.ohe(0))
								{
									unitRate = ConstantProvider.ohe(108) / fixedRate * factor;
								}
							}
							else
							{
								// Other layouts use the raw last amount and the formulas, with
								// factor still 1. A positive fixedRate makes unitRate one over the
								// raw fixed-rate column and derives rate from size and that
								// column.
								amount = NumberParser2.ParseDouble(ObjectToString.ovo(detail[detail.Count - 1]));
								rate = baseRate * multiplier;
								unitRate = baseRate * ConstantProvider.ohf(127) / (size * size) * factor * multiplier;
								if (fixedRate > ConstantProvider.ohe(0))
								{
									unitRate = ConstantProvider.ohe(108) / fixedRate;
									rate = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (fixedRate / ConstantProvider.ohe(108)) * factor;
								}
							}
							double lastAmount = NumberParser2.ParseDouble(ObjectToString.ovo(detail[detail.Count - 1]));
							if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
							{
								lastAmount *= ConstantProvider.ohf(8);
							}
							valueA = lastAmount * (shareA / ConstantProvider.ohf(6));
							valueB = lastAmount * (shareB / ConstantProvider.ohf(6));
							valueC = lastAmount * (shareC / ConstantProvider.ohf(6));
							// netBase removes only share A's part of the raw last amount.
							double netBase = lastAmount - valueA;
							valueB = ConstantProvider.ohf(0);
							valueA = ConstantProvider.ohf(0);
							valueC = ConstantProvider.ohf(0);
							double value = unitRate * netBase;
							AddWithTotals(ref unitProductTotals, itemCode, value);
							// The adjusted product scales by how far scanValue is from a constant.
							// scanValue is written by measurements.TryMeasure above through the ref
							// argument, so TryMeasure must run first.
							value = unitRate * netBase * (scanValue - ConstantProvider.ohf(195));
							AddWithTotals(ref adjustedProductTotals, itemCode, value);
							// Indices 5 and 6 of detail are added to the last amount for the
							// extended totals. Lines with fewer than 7 entries add no
							// extras.
							extendedAmount = lastAmount + (detail.Count > 6 ? NumberParser2.ParseDouble(ObjectToString.ovo(detail[5])) + NumberParser2.ParseDouble(ObjectToString.ovo(detail[6])) : ConstantProvider.ohf(0));
							value = unitRate * extendedAmount;
							AddWithTotals(ref extendedTotals, itemCode, value);
							value = unitRate * NumberParser2.ParseDouble(factorText) * extendedAmount;
							AddWithTotals(ref quantityExtendedTotals, itemCode, value);
							// netAmount applies plainFactor, which has no multiplier, to the
							// amount that may have come from the breakdown.
							value = amount * plainFactor;
							if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
							{
								value *= ConstantProvider.ohf(8);
							}
							valueA = value * (shareA / ConstantProvider.ohf(6));
							valueB = value * (shareB / ConstantProvider.ohf(6));
							valueC = value * (shareC / ConstantProvider.ohf(6));
							value = value - valueC - valueB - valueA;
							netAmount = value;
							// Example: 12 entries give periodCount 4, and with unitRate 0.5
							// countWeights grows by 2 for this item.
							int periodCount = detail.Count - 8;
							lineTotal += periodCount;
							valueA = baseRate;
							if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
							{
								valueA *= ConstantProvider.ohf(8);
							}
							valueB = periodCount * unitRate;
							AddValue(ref countWeights, itemCode, valueB);
							// Shares A and C of amount times unitFactor are kept in their own
							// tables so the gross table at the end can subtract them.
							value = amount * unitFactor;
							if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
							{
								value *= ConstantProvider.ohf(8);
							}
							valueA = value * (shareA / ConstantProvider.ohf(6));
							valueC = value * (shareC / ConstantProvider.ohf(6));
							AddValue(ref baseShareA, itemCode, valueA);
							AddValue(ref baseShareC, itemCode, valueC);
							value = amount;
							if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
							{
								value *= ConstantProvider.ohf(8);
							}
							value *= unitFactor;
							AddValue(ref grossAmounts, itemCode, value);
							// From here amount is the gross value. It feeds grossByItem and
							// grossTotals, then loses the three shares and becomes the net for
							// netAmounts, netTotals and the category tables.
							amount *= unitFactor;
							if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
							{
								amount *= ConstantProvider.ohf(8);
							}
							AddValue(ref grossByItem, itemCode, amount);
							AddWithTotals(ref grossTotals, itemCode, amount);
							valueA = amount * (shareA / ConstantProvider.ohf(6));
							AddValue(ref shareATotals, itemCode, valueA);
							valueB = amount * (shareB / ConstantProvider.ohf(6));
							valueC = amount * (shareC / ConstantProvider.ohf(6));
							AddValue(ref shareCTotals, itemCode, valueC);
							AddValue(ref shareSumTotals, itemCode, valueA + valueB + valueC);
							amount = amount - valueC - valueB - valueA;
							AddValue(ref netAmounts, itemCode, amount);
							AddWithTotals(ref netTotals, itemCode, amount);
							AddValue(ref netForCategories, itemCode, amount);
							// Category tables are chosen by the order-row flags: A by two flagA
							// codes, B by three flagB codes, C by one flagB code that is also
							// among B's, and D by ten flagC codes. A line can land in several of
							// them.
							if (StringEquality.pmg(InputValidator.opf(flagA), StringTable.GetString(309626)) || StringEquality.pmg(InputValidator.opf(flagA), StringTable.GetString(309611)))
							{
								AddValue(ref categoryANet, itemCode, amount);
							}
							if (StringEquality.pmg(InputValidator.opf(flagB), StringTable.GetString(309603)) || StringEquality.pmg(InputValidator.opf(flagB), StringTable.GetString(301683)) || StringEquality.pmg(InputValidator.opf(flagB), StringTable.GetString(309585)))
							{
								AddValue(ref categoryBNet, itemCode, amount);
							}
							if (StringEquality.pmg(InputValidator.opf(flagB), StringTable.GetString(309585)))
							{
								AddValue(ref categoryCNet, itemCode, amount);
							}
							string flagCode = InputValidator.opf(flagC);
							if (StringEquality.pmg(flagCode, StringTable.GetString(221642)) || StringEquality.pmg(flagCode, StringTable.GetString(221635)) || StringEquality.pmg(flagCode, StringTable.GetString(221607)) || StringEquality.pmg(flagCode, StringTable.GetString(301699)) || StringEquality.pmg(flagCode, StringTable.GetString(309434)) || StringEquality.pmg(flagCode, StringTable.GetString(301697)) || StringEquality.pmg(flagCode, StringTable.GetString(298419)) || StringEquality.pmg(flagCode, StringTable.GetString(309414)) || StringEquality.pmg(flagCode, StringTable.GetString(309399)) || StringEquality.pmg(flagCode, StringTable.GetString(309251)))
							{
								AddValue(ref categoryDNet, itemCode, amount);
							}
							// groupANet and groupBNet split by kind. A kind in neither list feeds
							// only the general net tables.
							if (StringEquality.pmg(kind, StringTable.GetString(221642)) || StringEquality.pmg(kind, StringTable.GetString(221635)) || StringEquality.pmg(kind, StringTable.GetString(309434)) || StringEquality.pmg(kind, StringTable.GetString(309414)))
							{
								AddValue(ref groupANet, itemCode, amount);
							}
							if (StringEquality.pmg(kind, StringTable.GetString(221607)) || StringEquality.pmg(kind, StringTable.GetString(298419)) || StringEquality.pmg(kind, StringTable.GetString(298393)))
							{
								AddValue(ref groupBNet, itemCode, amount);
							}
							// Below size 15 a line counts as common unless its kind is one of two
							// codes. From 15 up, only two other kinds count. Example: sizeNumber
							// 20 with the kind from StringTable 309414 is common, and so is
							// sizeNumber 10 with any kind outside the first pair.
							bool addCommon = sizeNumber < 15
								? (StringComparer2.pho(kind, StringTable.GetString(309434)) && StringComparer2.pho(kind, StringTable.GetString(298419)))
								: (StringEquality.pmg(kind, StringTable.GetString(309414)) || StringEquality.pmg(kind, StringTable.GetString(298393)));
							if (addCommon && !CultureTags.IsKnownAlias(itemCode))
							{
								AddValue(ref commonNet, itemCode, amount);
							}
							// ownNet and partnerNet split by kind. The two kinds that MappedKeys
							// collapses lines to join them only when ReportMode matches and
							// settings.UseAlternate is set. A kind in neither list goes to neither
							// table.
							if (StringEquality.pmg(kind, StringTable.GetString(221642)) || StringEquality.pmg(kind, StringTable.GetString(221635)) || StringEquality.pmg(kind, StringTable.GetString(309434)) || StringEquality.pmg(kind, StringTable.GetString(309414))
								|| (StringEquality.pmg(settings.ReportMode, StringTable.GetString(297094)) && StringEquality.pmg(kind, StringTable.GetString(301697)) && settings.UseAlternate))
							{
								AddValue(ref ownNet, itemCode, amount);
							}
							else if (StringEquality.pmg(kind, StringTable.GetString(221607)) || StringEquality.pmg(kind, StringTable.GetString(298419)) || StringEquality.pmg(kind, StringTable.GetString(298393))
								|| (StringEquality.pmg(kind, StringTable.GetString(301699)) && StringEquality.pmg(settings.ReportMode, StringTable.GetString(297094)) && settings.UseAlternate))
							{
								AddValue(ref partnerNet, itemCode, amount);
							}
							AddWithTotals(ref unitRateTotals, itemCode, unitRate);
							AddValue(ref unitRateSums, itemCode, unitRate);
							AddValue(ref unitRates, itemCode, unitRate);
							AddWithTotals(ref baseRateTotals, itemCode, rate);
							AddValue(ref baseRateSums, itemCode, rate);
							if (StringEquality.pmg(ownerSheet, sheetKey))
							{
								if (!KeyChecker.ppa(unitRatesBySheet, sheetItem))
								{
									HashtableWriter.qbp(unitRatesBySheet, sheetItem, new Hashtable());
								}
								table = (Hashtable)HashtableReader.ppc(unitRatesBySheet, sheetItem);
								AddWithTotals(ref table, itemCode, unitRate);
							}
							// finalNet always uses the raw last amount, never the breakdown value.
							// Outside layouts 1 and 2 it equals the netAmounts value, so the
							// net-to-final ratio at the end is then ConstantProvider.ohf(6).
							amount = NumberParser2.ParseDouble(ObjectToString.ovo(detail[detail.Count - 1]));
							amount *= unitFactor;
							if (StringEquality.pmg(taxKind, StringTable.GetString(301683)))
							{
								amount *= ConstantProvider.ohf(8);
							}
							valueA = amount * (shareA / ConstantProvider.ohf(6));
							valueB = amount * (shareB / ConstantProvider.ohf(6));
							valueC = amount * (shareC / ConstantProvider.ohf(6));
							amount = amount - valueC - valueB - valueA;
							AddValue(ref finalNet, itemCode, amount);
							AddWithTotals(ref netByItem, itemCode, netAmount);
							AddWithTotals(ref netForSquare, itemCode, netAmount);
						}
						foreach (string entryKey in EnumerableSource.qbx(netForSquare))
						{
							squared = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netForSquare, entryKey)));
							squared = NumberParser2.Square(squared);
							AddValue(ref squaredNet, entryKey, squared);
						}
						HashtableClearer.qev(netForSquare);
					}
					else if (StringEquality.pmg(orderType, StringTable.GetString(309585)))
					{
						// Supplement-type orders count their qualifying rows in extraCount, which
						// joins selectedCount in the coverage ratio written at the end.
						query = StringJoiner.ConcatThree(StringTable.GetString(300754), orderCode, StringTable.GetString(229003));
						if (dataSource.LoadOrders(ref lookupRows, query, "", false))
						{
							for (int rowIndex = 0; rowIndex < lookupRows.Count; rowIndex++)
							{
								orderRow = (Hashtable)lookupRows[rowIndex];
								string rowKind = ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(228917)));
								// Supplement rows use the same two-list test as the main lines,
								// keyed by the order and the row's own line.
								if (!StringComparer2.pho(rowKind, StringTable.GetString(301699)) && !ListContains.qdl(settings.PrimaryKeys, StringJoiner.ConcatThree(orderCode, StringTable.GetString(297154), ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(741610))))))
								{
									continue;
								}
								if (!StringComparer2.pho(rowKind, StringTable.GetString(301697)) && !ListContains.qdl(settings.SecondaryKeys, StringJoiner.ConcatThree(orderCode, StringTable.GetString(297154), ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(741610))))))
								{
									continue;
								}
								sizeText = ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(228384)));
								string rowItem = ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(228504)));
								if (StringEquality.pmg(ConfigReader.qhb(settings.Settings, currentGroup), StringTable.GetString(297099)) && StringEquality.pmg(settings.ReportMode, StringTable.GetString(297094)))
								{
									if (KeyChecker.ppa(settings.AlternateThresholds, CultureTags.NormalizeCulture(rowItem)))
									{
										string minimumSize = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(settings.AlternateThresholds, CultureTags.NormalizeCulture(rowItem)), StringTable.GetString(297021)));
										// Unlike detail lines, a row is dropped only when its size
										// is positive and below the minimum.
										if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumSize) && NumberParser2.ParseFloat(sizeText) > ConstantProvider.ohe(0))
										{
											continue;
										}
									}
								}
								else if (KeyChecker.ppa(settings.Thresholds, CultureTags.NormalizeCulture(rowItem)))
								{
									string minimumSize = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(settings.Thresholds, CultureTags.NormalizeCulture(rowItem)), StringTable.GetString(297021)));
									if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumSize) && NumberParser2.ParseFloat(sizeText) > ConstantProvider.ohe(0))
									{
										continue;
									}
								}
								extraCount++;
							}
						}
					}

					// Each filter table feeds its own supplement table. AccumulateSupplement
					// returns at once unless the order appears in that table and has the expected
					// type.
					AccumulateSupplement(settings.FirstGroupFilter, ref supplementA, orderCode, orderType, sheetItem, periodSheet, currentGroup, ownerSheet, statusCode, taxKind, baseRate, fixedRate);
					AccumulateSupplement(settings.SecondGroupFilter, ref supplementB, orderCode, orderType, sheetItem, periodSheet, currentGroup, ownerSheet, statusCode, taxKind, baseRate, fixedRate);
					AccumulateSupplement(settings.ThirdGroupFilter, ref supplementC, orderCode, orderType, sheetItem, periodSheet, currentGroup, ownerSheet, statusCode, taxKind, baseRate, fixedRate);
					// The values read here use itemCode and rate as the line loop last left them,
					// and the netAmount of the last line.
					actual = ConstantProvider.ohf(0);
					if (KeyChecker.ppa(settings.dpy, measureKey))
					{
						actual = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(settings.dpy, measureKey)));
						AddWithTotals(ref rateTotals, itemCode, rate);
						if (StringEquality.pmg(orderType, StringTable.GetString(228506)))
						{
							AddWithTotals(ref actualValues, itemCode, actual);
							actualSquare = actual * actual;
							AddWithTotals(ref actualSquares, itemCode, actualSquare);
							weighted = netAmount * actual;
							AddWithTotals(ref weightedNet, itemCode, weighted);
						}
					}
				}
			}

			foreach (string entryKey in EnumerableSource.qbx(grossByItem))
			{
				// Per-item scaling: the item's sum is divided by ownLines and multiplied by
				// sheetQuantity, since itemQuantity cancels. Example: 120 with 3 own orders and
				// sheetQuantity 10 gives 400.
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossByItem, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref grossScaledByItem, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(netAmounts))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref netScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(finalNet))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(finalNet, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref finalNetScaled, entryKey, valueB);
			}
			HashtableClearer.qev(finalNet);
			foreach (string entryKey in EnumerableSource.qbx(ownNet))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(ownNet, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref ownNetScaled, entryKey, valueB);
			}
			HashtableClearer.qev(ownNet);
			foreach (string entryKey in EnumerableSource.qbx(partnerNet))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partnerNet, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref partnerNetScaled, entryKey, valueB);
			}
			HashtableClearer.qev(partnerNet);
			foreach (string entryKey in EnumerableSource.qbx(groupANet))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupANet, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref groupANetScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(groupBNet))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBNet, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref groupBNetScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(netAmounts))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, entryKey))) / ownCount * sheetQuantity / sheetQuantity;
				valueB = Rounder.qih(valueB, 0);
				AddWithTotals(ref netRounded, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(supplementA))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(supplementA, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref supplementAScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(supplementB))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(supplementB, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref supplementBScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(supplementC))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(supplementC, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref supplementCScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(countWeights))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countWeights, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref countWeightsScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(unitRates))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRates, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref unitRatesScaled, entryKey, valueB);
			}
			HashtableClearer.qev(unitRates);
			foreach (string entryKey in EnumerableSource.qbx(baseShareA))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseShareA, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref baseShareAScaled, entryKey, valueB);
			}
			HashtableClearer.qev(baseShareA);
			foreach (string entryKey in EnumerableSource.qbx(baseShareC))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseShareC, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref baseShareCScaled, entryKey, valueB);
			}
			HashtableClearer.qev(baseShareC);
			// Category tables are scaled through the net. scaledNet is the item's net over
			// ownCount times sheetQuantity, and each category gets its fraction of the net times
			// scaledNet. Example: net 200, category 50, ownCount 4 and sheetQuantity 8 give
			// scaledNet 400 and category 100. These divide by ownCount, not ownLines.
			foreach (string entryKey in EnumerableSource.qbx(netForCategories))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netForCategories, entryKey)));
				valueA = valueB / ownCount;
				double scaledNet = valueA * sheetQuantity;
				if (KeyChecker.ppa(categoryANet, entryKey))
				{
					double share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryANet, entryKey))) / valueB * scaledNet;
					AddWithTotals(ref categoryAScaled, entryKey, share);
				}
				if (KeyChecker.ppa(categoryBNet, entryKey))
				{
					double share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryBNet, entryKey))) / valueB * scaledNet;
					AddWithTotals(ref categoryBScaled, entryKey, share);
				}
				if (KeyChecker.ppa(categoryCNet, entryKey))
				{
					double share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryCNet, entryKey))) / valueB * scaledNet;
					AddWithTotals(ref categoryCScaled, entryKey, share);
				}
				if (KeyChecker.ppa(categoryDNet, entryKey))
				{
					double share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryDNet, entryKey))) / valueB * scaledNet;
					AddWithTotals(ref categoryDScaled, entryKey, share);
				}
				if (KeyChecker.ppa(commonNet, entryKey))
				{
					double share = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(commonNet, entryKey))) / valueB * scaledNet;
					AddWithTotals(ref commonScaled, entryKey, share);
				}
				AddWithTotals(ref netCategoryBase, entryKey, scaledNet);
			}
			HashtableClearer.qev(categoryANet);
			HashtableClearer.qev(categoryBNet);
			HashtableClearer.qev(categoryCNet);
			HashtableClearer.qev(categoryDNet);
			HashtableClearer.qev(commonNet);
			HashtableClearer.qev(netForCategories);
			foreach (string entryKey in EnumerableSource.qbx(shareATotals))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareATotals, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref shareAScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(shareCTotals))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCTotals, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref shareCScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(shareSumTotals))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareSumTotals, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref shareSumScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(grossAmounts))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref grossScaled, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(grossAmounts))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref grossScaledAlt, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(countWeights))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countWeights, entryKey))) / ownLines * itemQuantity * (sheetQuantity / itemQuantity);
				AddWithTotals(ref countWeightsCopy, entryKey, valueB);
			}
			foreach (string entryKey in EnumerableSource.qbx(unitRateSums))
			{
				// Rate averages divide the item's sum by ownCount and weight the result by
				// sheetQuantity.
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRateSums, entryKey))) / ownCount;
				AddWithTotals(ref unitRateMeans, entryKey, valueB);
				valueB *= sheetQuantity;
				AddWithTotals(ref unitRateAverages, entryKey, valueB);
				double meanRate = ConstantProvider.ohf(0);
				meanRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRateSums, entryKey))) / ownCount;
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseRateSums, entryKey))) / ownCount;
				valueB = ConstantProvider.ohf(204) * MathFunctions.oxo(valueB / (ConstantProvider.ohf(77) * meanRate));
				valueB *= sheetQuantity;
				AddWithTotals(ref derivedRates, entryKey, valueB);
			}
			HashtableClearer.qev(unitRateSums);
			// altRates is averaged the same way, over ownCount and weighted by sheetQuantity, so
			// it matches unitRateAverages in the alternative share ratio.
			foreach (string entryKey in EnumerableSource.qbx(altRates))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRates, entryKey))) / ownCount;
				valueB *= sheetQuantity;
				AddWithTotals(ref altRateAverages, entryKey, valueB);
			}
			HashtableClearer.qev(altRates);
			HashtableClearer.qev(grossByItem);
			HashtableClearer.qev(netAmounts);
			HashtableClearer.qev(groupANet);
			HashtableClearer.qev(groupBNet);
			HashtableClearer.qev(shareATotals);
			HashtableClearer.qev(shareCTotals);
			HashtableClearer.qev(shareSumTotals);
			HashtableClearer.qev(grossAmounts);
			HashtableClearer.qev(countWeights);
			HashtableClearer.qev(supplementA);
			HashtableClearer.qev(supplementB);
			HashtableClearer.qev(supplementC);
			// Quantity average: the mean quantity of orders that matched the sheet directly when
			// there are any, otherwise quantitySum over all counted orders. Example: matches with
			// 2 and 4 give 3, which times sheetQuantity 10 gives 30. A non-finite result, such as
			// with zero orders, becomes 0. AddValue sums the result over items under one key.
			if (matchCount > 0)
			{
				valueB = (float)matchQuantity / (float)matchCount;
			}
			else
			{
				valueB = quantitySum / ((float)ownCount + (float)otherCount);
			}
			valueB *= sheetQuantity;
			if (InfinityChecker.pur(valueB) || SelfInstanceHolder018.qob(valueB))
			{
				valueB = ConstantProvider.ohf(0);
			}
			AddValue(ref quantityAverages, StringTable.GetString(310614), valueB);
			// matchQuantity is reset here instead of at the start of the item. An item skipped in
			// a single-sheet pass leaves it at 0 from the previous reset.
			matchQuantity = 0;
			quantity = 0;
			matchCount = 0;
		}

		// Advanced so the next pass selects the next sheet. BuildReport relies on it being 1 after
		// a full pass.
		periodIndex++;
		// totalQuantity becomes the sum of sheet quantities seen in this pass. It overwrites the
		// total computed from ScenarioResults at the start, and all per-quantity tables below divide by it.
		totalQuantity = totalWeight;
		float recordCount = ConstantProvider.ohe(0);
		// recordCount divides the net table written under StringTable 308202.
		recordCount = tags.CollectRecords(sheetKey, currentGroup);
		// TitlePrinter.gqa may add entries to values before the computed tables are written. Tables written
		// afterwards replace any with the same key.
		settings.TitlePrinter.gqa(ref values);

		// Each block below builds a fresh table and stores it in values. Values are stored through
		// SelfInstanceHolder020.qof and read back with NumberParser2.ParseDouble, so the stored
		// form must parse back to the same number.
		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(grossScaledByItem))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossScaledByItem, entryKey)));
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(310571), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(netScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(310368), table);

		// The same net values, divided by recordCount.
		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(netScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey))) / recordCount;
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308202), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(ownNetScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(ownNetScaled, entryKey)));
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308185), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(partnerNetScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partnerNetScaled, entryKey)));
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308134), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(groupANetScaled))
		{
			// Per-quantity tables divide by totalQuantity, the sum of sheetQuantity over the items
			// used in this pass.
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupANetScaled, entryKey))) / totalQuantity;
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308098), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(groupBNetScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBNetScaled, entryKey))) / totalQuantity;
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308052), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(finalNetScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(finalNetScaled, entryKey))) / totalQuantity;
			valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey))) / totalQuantity;
			// Ratio of net to final net for each key, times ConstantProvider.ohf(6).
			valueC = valueA / valueB * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308018), table);

		table = new Hashtable();
		// Shares relative to the net entry under StringTable 307980. Without that entry the first
		// table is stored empty. The three share tables were emptied at the end of each item, so
		// they are then also stored empty.
		if (KeyChecker.ppa(netScaled, StringTable.GetString(307980)))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, StringTable.GetString(307980))));
			foreach (string entryKey in EnumerableSource.qbx(netScaled))
			{
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
				valueC = valueA / valueB;
				valueC *= ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
				if (KeyChecker.ppa(shareAScaled, entryKey))
				{
					valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareAScaled, entryKey)));
					valueC = valueA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossScaledByItem, entryKey)));
					valueC *= ConstantProvider.ohf(6);
					// Share A and the share sum are taken relative to grossScaledByItem. Share C
					// is taken relative to netScaled.
					HashtableWriter2.pfw(shareATotals, entryKey, SelfInstanceHolder020.qof(ref valueC));
				}
				if (KeyChecker.ppa(shareCScaled, entryKey))
				{
					valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCScaled, entryKey)));
					valueC = valueA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
					valueC *= ConstantProvider.ohf(6);
					HashtableWriter2.pfw(shareCTotals, entryKey, SelfInstanceHolder020.qof(ref valueC));
				}
				if (KeyChecker.ppa(shareSumScaled, entryKey))
				{
					valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareSumScaled, entryKey)));
					valueC = valueA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossScaledByItem, entryKey)));
					valueC *= ConstantProvider.ohf(6);
					HashtableWriter2.pfw(shareSumTotals, entryKey, SelfInstanceHolder020.qof(ref valueC));
				}
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(307925), table);
		HashtableWriter.qbp(values, StringTable.GetString(307877), shareATotals);
		HashtableWriter.qbp(values, StringTable.GetString(307829), shareCTotals);
		HashtableWriter.qbp(values, StringTable.GetString(307806), shareSumTotals);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(altRateAverages))
		{
			valueB = ConstantProvider.ohf(0);
			valueA = ConstantProvider.ohf(0);
			if (KeyChecker.ppa(altRateAverages, entryKey))
			{
				valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateAverages, entryKey)));
			}
			if (KeyChecker.ppa(unitRateAverages, entryKey))
			{
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRateAverages, entryKey)));
			}
			valueA += valueB;
			// Alternative share: the alt average over alt plus unit average, times
			// ConstantProvider.ohf(6). Example: alt 1 and unit 3 give a quarter of that constant.
			valueC = valueB / valueA * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
		}
		HashtableWriter.qbp(values, StringTable.GetString(307776), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(categoryAScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryAScaled, entryKey)));
			valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netCategoryBase, entryKey)));
			// Each category table is divided by the netCategoryBase entry for the same key.
			valueC = valueB / valueA * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308730), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(categoryBScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryBScaled, entryKey)));
			valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netCategoryBase, entryKey)));
			valueC = valueB / valueA * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308702), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(categoryCScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryCScaled, entryKey)));
			valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netCategoryBase, entryKey)));
			valueC = valueB / valueA * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308676), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(categoryDScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryDScaled, entryKey)));
			valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netCategoryBase, entryKey)));
			valueC = valueB / valueA * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308636), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(commonScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(commonScaled, entryKey)));
			// The common table divides every key by one netCategoryBase entry, the one under
			// StringTable 308592, not by the entry for its own key.
			valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netCategoryBase, StringTable.GetString(308592))));
			valueC = valueB / valueA * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308536), table);

		table = new Hashtable();
		if (KeyChecker.ppa(quantityAverages, StringTable.GetString(310614)))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(quantityAverages, StringTable.GetString(310614))));
			// The quantity average is divided by a second CollectRecords call and stored only
			// under the StringTable 307980 key.
			valueB /= tags.CollectRecords(sheetKey, currentGroup);
			HashtableWriter.qbp(table, StringTable.GetString(307980), SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(308472), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(netScaled))
		{
			double averageRate = ConstantProvider.ohf(0);
			averageRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRateAverages, entryKey))) / totalQuantity;
			// averageRate times totalQuantity cancels back to the item's unitRateAverages entry,
			// so this is the net over that average. Example: net 300 and average 60 give 5.
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey))) / (averageRate * totalQuantity);
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(314365), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(unitRateTotals))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRateTotals, entryKey))) / totalQuantity;
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
		}
		HashtableWriter.qbp(values, StringTable.GetString(314316), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(grossScaled))
		{
			double countValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countWeightsScaled, entryKey)));
			double grossValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossScaledAlt, entryKey)));
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseShareAScaled, entryKey)));
			valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseShareCScaled, entryKey)));
			// Gross less shares A and C, divided by the scaled count weights.
			grossValue = (grossValue - valueB - valueC) / countValue;
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref grossValue));
		}
		HashtableWriter.qbp(values, StringTable.GetString(314288), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(countWeightsScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countWeightsScaled, entryKey)));
			valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRatesScaled, entryKey)));
			// Count weights over unit rates. Within one item both are scaled alike, so this is the
			// unitRate-weighted mean period count. Example: 4 periods at rate 1 and 2 periods at
			// rate 3 give (4 + 6) / (1 + 3) = 2.5.
			valueC = valueB / valueA;
			HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
		}
		HashtableWriter.qbp(values, StringTable.GetString(314273), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(netScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
			// Supplement ratios are written only for keys that have a supplement value.
			if (KeyChecker.ppa(supplementAScaled, entryKey))
			{
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(supplementAScaled, entryKey)));
				valueC = valueA / valueB * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(314243), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(netScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
			if (KeyChecker.ppa(supplementBScaled, entryKey))
			{
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(supplementBScaled, entryKey)));
				valueC = valueA / valueB * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(314226), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(netScaled))
		{
			valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
			if (KeyChecker.ppa(supplementCScaled, entryKey))
			{
				valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(supplementCScaled, entryKey)));
				valueC = valueA / valueB * ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(314208), table);

		table = new Hashtable();
		double weightedSum = ConstantProvider.ohf(0);
		double weightSum = ConstantProvider.ohf(0);
		double ownWeightedSum = ConstantProvider.ohf(0);
		double ownWeightSum = ConstantProvider.ohf(0);
		double aliasWeightedSum = ConstantProvider.ohf(0);
		double aliasWeightSum = ConstantProvider.ohf(0);
		// Charge ratio per item, plus a weighted overall ratio, a non-alias ratio and an alias
		// ratio. The special item uses its item-and-flag sums, and other items add period charges
		// and amounts over the three status tables. Each ratio times its amount is what gets
		// added, so the overall ratio equals total charges over total amounts of the included
		// keys.
		foreach (string itemKey in EnumerableSource.qbx(netScaled))
		{
			if (StringEquality.pmg(CultureTags.NormalizeCulture(itemKey), StringTable.GetString(309888)))
			{
				valueB = ConstantProvider.ohf(0);
				valueA = ConstantProvider.ohf(0);
				foreach (string adjustKey in EnumerableSource.qbx(periodAdjustments))
				{
					// The three keys that later receive the aggregate ratios are left out of the
					// sums.
					if (StringComparer2.pho(adjustKey, StringTable.GetString(308592)) && StringComparer2.pho(adjustKey, StringTable.GetString(307980)) && StringComparer2.pho(adjustKey, StringTable.GetString(314172)))
					{
						valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodAmounts, adjustKey)));
						valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodAdjustments, adjustKey)));
						weightSum += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodAmounts, adjustKey)));
						weightedSum += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodAdjustments, adjustKey)));
						ownWeightSum += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodAmounts, adjustKey)));
						ownWeightedSum += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(periodAdjustments, adjustKey)));
					}
				}
				valueC = valueA / valueB;
				// Zero over zero and other non-finite ratios are stored as 0.
				if (InfinityChecker.pur(valueC) || SelfInstanceHolder018.qob(valueC))
				{
					valueC = ConstantProvider.ohf(0);
				}
				HashtableWriter.qbp(table, itemKey, SelfInstanceHolder020.qof(ref valueC));
			}
			else
			{
				valueB = ConstantProvider.ohf(0);
				valueA = ConstantProvider.ohf(0);
				foreach (string statusName in sheetPeriodTotals.Keys)
				{
					innerTable = DictionaryGetter2.qgt(sheetPeriodTotals, statusName);
					if (KeyChecker.ppa(innerTable, itemKey))
					{
						valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(innerTable, itemKey)));
					}
					innerTable = DictionaryGetter2.qgt(sheetAmounts, statusName);
					if (KeyChecker.ppa(innerTable, itemKey))
					{
						valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(innerTable, itemKey)));
					}
				}
				if (InfinityChecker.pur(valueA) || SelfInstanceHolder018.qob(valueA))
				{
					valueA = ConstantProvider.ohf(0);
				}
				if (InfinityChecker.pur(valueB) || SelfInstanceHolder018.qob(valueB))
				{
					valueB = ConstantProvider.ohf(0);
				}
				valueC = valueB / valueA;
				if (InfinityChecker.pur(valueC) || SelfInstanceHolder018.qob(valueC))
				{
					valueC = ConstantProvider.ohf(0);
				}
				// The same three keys are left out here, and the alias test decides which subtotal
				// gets the weighted ratio.
				if (StringComparer2.pho(itemKey, StringTable.GetString(308592)) && StringComparer2.pho(itemKey, StringTable.GetString(307980)) && StringComparer2.pho(itemKey, StringTable.GetString(314172)))
				{
					weightSum += valueA;
					weightedSum += valueC * valueA;
					if (CultureTags.IsKnownAlias(itemKey))
					{
						aliasWeightSum += valueA;
						aliasWeightedSum += valueC * valueA;
					}
					else
					{
						ownWeightSum += valueA;
						ownWeightedSum += valueC * valueA;
					}
				}
				HashtableWriter.qbp(table, itemKey, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		// The aggregate ratios overwrite any per-item entry under the same three keys.
		double ratio = weightedSum / weightSum;
		HashtableWriter2.pfw(table, StringTable.GetString(307980), SelfInstanceHolder020.qof(ref ratio));
		ratio = ownWeightedSum / ownWeightSum;
		HashtableWriter2.pfw(table, StringTable.GetString(308592), SelfInstanceHolder020.qof(ref ratio));
		ratio = aliasWeightedSum / aliasWeightSum;
		HashtableWriter2.pfw(table, StringTable.GetString(314172), SelfInstanceHolder020.qof(ref ratio));
		HashtableWriter.qbp(values, StringTable.GetString(314091), table);

		// Low and high tables repeat the charge ratio for each side. The special item uses its low
		// or high item-and-flag sums, and other items use the low or high status tables.
		table = new Hashtable();
		foreach (string itemKey in EnumerableSource.qbx(netScaled))
		{
			if (StringEquality.pmg(CultureTags.NormalizeCulture(itemKey), StringTable.GetString(309888)))
			{
				valueB = ConstantProvider.ohf(0);
				valueA = ConstantProvider.ohf(0);
				bool hasLowSplit = false;
				foreach (string groupKey in EnumerableSource.qbx(lowPeriodAmounts))
				{
					// Sums the special item's entries whose key starts with the item key and the
					// separator, matching the keys built in the second period pass. Example: item
					// X with two flag values contributes both of its entries.
					if (groupKey.StartsWith(itemKey + StringTable.GetString(297154), StringComparison.Ordinal))
					{
						hasLowSplit = true;
						valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lowPeriodAmounts, groupKey)));
						valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lowPeriodAdjustments, groupKey)));
					}
				}
				// The special item gets an entry only when some period fell on this side, while
				// other items always get one.
				if (hasLowSplit)
				{
					valueC = valueA / valueB;
					HashtableWriter.qbp(table, itemKey, SelfInstanceHolder020.qof(ref valueC));
				}
			}
			else
			{
				valueB = ConstantProvider.ohf(0);
				valueA = ConstantProvider.ohf(0);
				foreach (string statusName in sheetLowTotals.Keys)
				{
					innerTable = DictionaryGetter2.qgt(sheetLowTotals, statusName);
					if (KeyChecker.ppa(innerTable, itemKey))
					{
						valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(innerTable, itemKey)));
					}
					innerTable = DictionaryGetter2.qgt(sheetLowAmounts, statusName);
					if (KeyChecker.ppa(innerTable, itemKey))
					{
						valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(innerTable, itemKey)));
					}
				}
				valueC = valueB / valueA;
				HashtableWriter.qbp(table, itemKey, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(314071), table);

		table = new Hashtable();
		foreach (string itemKey in EnumerableSource.qbx(netScaled))
		{
			if (StringEquality.pmg(CultureTags.NormalizeCulture(itemKey), StringTable.GetString(309888)))
			{
				valueB = ConstantProvider.ohf(0);
				valueA = ConstantProvider.ohf(0);
				bool hasHighSplit = false;
				foreach (string groupKey in EnumerableSource.qbx(highPeriodAmounts))
				{
					if (groupKey.StartsWith(itemKey + StringTable.GetString(297154), StringComparison.Ordinal))
					{
						hasHighSplit = true;
						valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(highPeriodAmounts, groupKey)));
						valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(highPeriodAdjustments, groupKey)));
					}
				}
				if (hasHighSplit)
				{
					valueC = valueA / valueB;
					HashtableWriter.qbp(table, itemKey, SelfInstanceHolder020.qof(ref valueC));
				}
			}
			else
			{
				valueB = ConstantProvider.ohf(0);
				valueA = ConstantProvider.ohf(0);
				foreach (string statusName in sheetHighTotals.Keys)
				{
					innerTable = DictionaryGetter2.qgt(sheetHighTotals, statusName);
					if (KeyChecker.ppa(innerTable, itemKey))
					{
						valueB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(innerTable, itemKey)));
					}
					innerTable = DictionaryGetter2.qgt(sheetHighAmounts, statusName);
					if (KeyChecker.ppa(innerTable, itemKey))
					{
						valueA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(innerTable, itemKey)));
					}
				}
				valueC = valueB / valueA;
				HashtableWriter.qbp(table, itemKey, SelfInstanceHolder020.qof(ref valueC));
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(314031), table);

		// The label tables reuse the keys of grossScaledByItem. Only the aggregate keys get text,
		// and every other key gets an empty string.
		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(grossScaledByItem))
		{
			if (StringEquality.pmg(entryKey, StringTable.GetString(307980)))
			{
				query = StringAppender.ovq(StringTable.GetString(313973), IntToString.pvz(ref ownTotal));
				HashtableWriter.qbp(table, entryKey, query);
			}
			else if (StringEquality.pmg(entryKey, StringTable.GetString(308592)))
			{
				query = StringAppender.ovq(StringTable.GetString(315064), IntToString.pvz(ref otherTotal));
				HashtableWriter.qbp(table, entryKey, query);
			}
			else
			{
				HashtableWriter.qbp(table, entryKey, "");
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(318935), table);

		table = new Hashtable();
		// As in the table above, only the key from StringTable 307980 gets a value here.
		foreach (string entryKey in EnumerableSource.qbx(grossScaledByItem))
		{
			if (StringEquality.pmg(entryKey, StringTable.GetString(307980)))
			{
				HashtableWriter.qbp(table, entryKey, StringTable.GetString(322281));
			}
			else
			{
				HashtableWriter.qbp(table, entryKey, "");
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(322273), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(grossScaledByItem))
		{
			if (StringEquality.pmg(entryKey, StringTable.GetString(307980)))
			{
				HashtableWriter.qbp(table, entryKey, IntToString.pvz(ref selectedCount));
			}
			else
			{
				HashtableWriter.qbp(table, entryKey, "");
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(322234), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(grossScaledByItem))
		{
			if (StringEquality.pmg(entryKey, StringTable.GetString(307980)))
			{
				// The total order count is divided by settings.dnv and passed to Rounder.qih with
				// 1.
				ratio = Rounder.qih((ownTotal + otherTotal) / settings.dnv, 1);
				HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref ratio));
			}
			else
			{
				HashtableWriter.qbp(table, entryKey, "");
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(322153), table);

		table = new Hashtable();
		foreach (string entryKey in EnumerableSource.qbx(grossScaledByItem))
		{
			if (StringEquality.pmg(entryKey, StringTable.GetString(307980)))
			{
				// Coverage: selected plus supplement rows over all counted orders. Example: 6 + 2
				// over 16 gives 0.5.
				valueB = (double)(selectedCount + extraCount) / (double)(ownTotal + otherTotal);
				valueB = Rounder.qih(valueB, 1);
				HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
			}
			else
			{
				HashtableWriter.qbp(table, entryKey, "");
			}
		}
		HashtableWriter.qbp(values, StringTable.GetString(322088), table);

		// totalCount holds the same sum that the two single-entry tables below hold separately.
		totalCount = ownTotal + otherTotal;
		table = new Hashtable();
		HashtableWriter.qbp(table, StringTable.GetString(307980), IntToString.pvz(ref ownTotal));
		HashtableWriter.qbp(values, StringTable.GetString(322041), table);
		table = new Hashtable();
		HashtableWriter.qbp(table, StringTable.GetString(307980), IntToString.pvz(ref otherTotal));
		HashtableWriter.qbp(values, StringTable.GetString(321970), table);
	}

	/// <summary>
	/// Adds amount to the entry for key and to the running total entry under StringTable 469653. It
	/// then adds to one of two subtotals: 469631 for keys that are not a known alias, 469638 for
	/// aliases. Example on an empty table: a non-alias key with 5 gives key 5, total 5 and 469631
	/// at 5. An alias key with 3 then gives key 3, total 8 and 469638 at 3.
	/// </summary>
	private void AddWithTotals(ref Hashtable table, string key, double amount)
	{
		double current = ConstantProvider.ohf(0);
		// A key equal to one of these three strings is ignored entirely, so callers cannot add to
		// the running total or the alias subtotal directly. The non-alias subtotal key is not
		// among them.
		if (StringEquality.pmg(key, StringTable.GetString(469653)) || StringEquality.pmg(key, StringTable.GetString(469647)) || StringEquality.pmg(key, StringTable.GetString(469638)))
		{
			return;
		}
		// Stored values are read back with NumberParser2.ParseDouble, so each step adds to the
		// parsed current value.
		if (KeyChecker.ppa(table, key))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, key)));
			current += amount;
			HashtableWriter2.pfw(table, key, SelfInstanceHolder020.qof(ref current));
		}
		else
		{
			HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref amount));
		}
		if (KeyChecker.ppa(table, StringTable.GetString(469653)))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(469653))));
			current += amount;
			HashtableWriter2.pfw(table, StringTable.GetString(469653), SelfInstanceHolder020.qof(ref current));
		}
		else
		{
			HashtableWriter.qbp(table, StringTable.GetString(469653), SelfInstanceHolder020.qof(ref amount));
		}
		if (!CultureTags.IsKnownAlias(key))
		{
			if (KeyChecker.ppa(table, StringTable.GetString(469631)))
			{
				current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(469631))));
				current += amount;
				HashtableWriter2.pfw(table, StringTable.GetString(469631), SelfInstanceHolder020.qof(ref current));
				return;
			}
			HashtableWriter.qbp(table, StringTable.GetString(469631), SelfInstanceHolder020.qof(ref amount));
			return;
		}
		if (KeyChecker.ppa(table, StringTable.GetString(469638)))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(469638))));
			current += amount;
			HashtableWriter2.pfw(table, StringTable.GetString(469638), SelfInstanceHolder020.qof(ref current));
			return;
		}
		HashtableWriter.qbp(table, StringTable.GetString(469638), SelfInstanceHolder020.qof(ref amount));
	}

	/// <summary>
	/// The same addition as AddWithTotals, without the total entries or the ignored keys. A new key
	/// starts at amount.
	/// </summary>
	private void AddValue(ref Hashtable table, string key, double amount)
	{
		double current = ConstantProvider.ohf(0);
		if (KeyChecker.ppa(table, key))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, key)));
			current += amount;
			HashtableWriter2.pfw(table, key, SelfInstanceHolder020.qof(ref current));
			return;
		}
		HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref amount));
	}

	/// <summary>
	/// Adds one amount per qualifying detail line of an order listed in a filter table to target,
	/// keyed by item code. It repeats the size threshold, the MappedKeys remap, the flag markers
	/// and the two-list test of the main line loop. It sums every entry from index 5 on, runs the
	/// breakdown in layouts 1 and 2, and takes the final amount from CultureTags.BuildEntry.
	/// </summary>
	private void AccumulateSupplement(Hashtable sourceTable, ref Hashtable target, string orderCode, string orderType, string sheetItem, string periodSheet, string group, string ownerSheet, string statusCode, string taxKind, double baseRate, float fixedRate)
	{
		ArrayList orderRows = new ArrayList();
		Dictionary<string, double> breakdown = new Dictionary<string, double>();
		string lineNo = "";
		string itemCode = "";
		string kind = "";
		string sizeText = "";
		string query = "";
		string categoryLabel = "";
		string scenarioKind = "";
		string flagMarks = "";
		string statusKey = "";
		// multiplier keeps this initial value and is passed as it is to BuildTertiaryBreakdown.
		double multiplier = ConstantProvider.ohf(0);
		double amount = ConstantProvider.ohf(0);
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		CultureTags tags = new CultureTags();
		tags.Context = settings;
		tags.Helper = dataSource;
		ArrayList detailList = null;
		ArrayList detail = null;

		// Orders missing from the filter table, or of another type, add nothing.
		if (!KeyChecker.ppa(sourceTable, orderCode))
		{
			return;
		}
		if (!StringEquality.pmg(orderType, StringTable.GetString(470331)))
		{
			return;
		}
		detailList = (ArrayList)HashtableReader.ppc(sourceTable, orderCode);
		for (int index = 0; index < detailList.Count; index++)
		{
			detail = (ArrayList)detailList[index];
			if (detail.Count <= 4)
			{
				continue;
			}
			lineNo = ObjectToString.ovo(detail[0]);
			itemCode = ObjectToString.ovo(detail[2]);
			kind = ObjectToString.ovo(detail[4]);
			sizeText = ObjectToString.ovo(detail[3]);
			// The same threshold choice as in the main line loop, using this call's group
			// parameter. Any size below the minimum drops the line.
			if (StringEquality.pmg(ConfigReader.qhb(settings.Settings, group), StringTable.GetString(473922)) && StringEquality.pmg(settings.ReportMode, StringTable.GetString(473920)))
			{
				if (KeyChecker.ppa(settings.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
				{
					string minimumSize = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(settings.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(473917)));
					if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumSize))
					{
						continue;
					}
				}
			}
			else if (KeyChecker.ppa(settings.Thresholds, CultureTags.NormalizeCulture(itemCode)))
			{
				string minimumSize = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(settings.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(473917)));
				if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumSize))
				{
					continue;
				}
			}
			string lineKey = StringJoiner.ConcatThree(orderCode, StringTable.GetString(473910), lineNo);
			if (KeyChecker.ppa(settings.MappedKeys, lineKey))
			{
				if (StringEquality.pmg(kind, StringTable.GetString(473887)) || StringEquality.pmg(kind, StringTable.GetString(473569)) || StringEquality.pmg(kind, StringTable.GetString(474524)) || StringEquality.pmg(kind, StringTable.GetString(474522)))
				{
					kind = StringTable.GetString(474522);
				}
				else
				{
					kind = StringTable.GetString(474514);
				}
			}
			scenarioKind = StringTable.GetString(474506);
			if (StringEquality.pmg(kind, StringTable.GetString(473887)) || StringEquality.pmg(kind, StringTable.GetString(473569)) || StringEquality.pmg(kind, StringTable.GetString(474524)))
			{
				scenarioKind = StringTable.GetString(474498);
			}
			flagMarks = "";
			statusKey = "";
			categoryLabel = "";
			// The order row supplies the flag markers and statusKey. Without it both stay empty,
			// and categoryLabel stays empty too.
			query = FormatJoiner.phc(StringTable.GetString(474496), orderCode, StringTable.GetString(474481), lineNo);
			if (dataSource.LoadOrders(ref orderRows, query, "", false) && orderRows.Count > 0)
			{
				Hashtable orderRow = (Hashtable)orderRows[0];
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(474443)))), ""))
				{
					flagMarks = StringAppender.ovq(flagMarks, StringTable.GetString(479512));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(479509)))), ""))
				{
					flagMarks = StringAppender.ovq(flagMarks, StringTable.GetString(479503));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(479500)))), ""))
				{
					flagMarks = StringAppender.ovq(flagMarks, StringTable.GetString(479494));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(orderRow, StringTable.GetString(479491)))), ""))
				{
					flagMarks = StringAppender.ovq(flagMarks, StringTable.GetString(479485));
				}
				categoryLabel = CultureTags.GetCategoryLabel(itemCode, kind, statusCode, settings.Culture);
				statusKey = statusResolver.ResolveStatus(orderRow, statusCode, settings, categoryLabel);
			}
			amount = ConstantProvider.ohf(0);
			// The amount sums every entry from index 5 to the end, so the extra amounts, all
			// periods and the line amount are included. Example: 10 entries add indices 5 to 9.
			for (int period = 5; period < detail.Count; period++)
			{
				amount += NumberParser2.ParseDouble(ObjectToString.ovo(detail[period]));
			}
			// The markers and amount are worked out before this test, but a line that fails it
			// contributes nothing.
			if (!StringComparer2.pho(kind, StringTable.GetString(474522)) && !ListContains.qdl(settings.PrimaryKeys, lineKey))
			{
				continue;
			}
			if (!StringComparer2.pho(kind, StringTable.GetString(474514)) && (!StringEquality.pmg(kind, StringTable.GetString(474514)) || !ListContains.qdl(settings.SecondaryKeys, lineKey)))
			{
				continue;
			}
			if (settings.LayoutType == 1 || settings.LayoutType == 2)
			{
				bool firstPeriod = false;
				if (periodIndex == 0)
				{
					firstPeriod = true;
				}
				CacheClearer.qgf(breakdown);
				breakdown = calculator.BuildTertiaryBreakdown(settings, firstPeriod, amount, baseRate, multiplier, itemCode, sheetItem, statusKey, periodSheet, group, ownerSheet, flagMarks, categoryLabel, scenarioKind, sizeText, kind, fixedRate);
				amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(479470));
			}
			// The final amount always comes from tags.BuildEntry, and in scenario modes the breakdown
			// result feeds into it.
			amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(tags.BuildEntry(orderCode, sheetItem, statusCode, lineNo, itemCode, kind, sizeText, taxKind, baseRate, amount, false, fixedRate), StringTable.GetString(479463))));
			// AddValue keeps no totals. target is a per-item table in ComputeSheetTotals that is
			// scaled and cleared at the end of each item.
			AddValue(ref target, itemCode, amount);
		}
	}
}
