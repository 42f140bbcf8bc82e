/*
 * Builds the per-column totals, averages, ratios and percentages for one report section and stores
 * each result table in GroupTable under a fixed key. BuildSectionTotals loads the section's items
 * and walks the lines of each primary-kind item from Options.ItemLines. Each line passes
 * size-threshold, override and KeyField checks, gets a column key from its order detail row, and
 * adds its amounts, rates, weights and charges into hashtables keyed by that column. After the
 * loop the sums are divided by primaryCount, mostly scaled by sectionWeight, and turned into
 * ratios. The method relies on fields of the partial class: pageBreaks, RowKeys and rowIndex pick
 * the weight, and Options.SectionAllocations keeps growing from one call to the next. AddToTotal
 * does every accumulation, and AddGroupTotal hands the group filters to ReportBuilder4.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportPageRenderer4
{
	/// <summary>
	/// GroupTable and Columns are cleared at the start, so each call replaces the previous
	/// section's output. Options.SectionAllocations is only added to and never cleared here.
	/// Options.SectionCounts must hold sectionKey whenever a charge-mode column is processed,
	/// because the boxed value is cast to int and a missing entry throws.
	/// </summary>
	private void BuildSectionTotals(string sectionKey)
	{
		// itemRows is filled once per call. queryRows is passed by ref to LoadHistory and
		// LoadOrders in turn, and only its first row is read after each successful load.
		ArrayList itemRows = new ArrayList();
		ArrayList queryRows = new ArrayList();
		ArrayList lines = null;
		ArrayList line = null;
		Hashtable work = null;
		Hashtable nested = null;
		// The three rate totals and rateTotals first hold summed share amounts. Once the
		// grand-total column exists, they are overwritten in place with ratio strings before going
		// into GroupTable.
		Hashtable thirdRateTotals = new Hashtable();
		Hashtable firstRateTotals = new Hashtable();
		Hashtable secondRateTotals = new Hashtable();
		Hashtable rateTotals = new Hashtable();
		Hashtable grossTotals = new Hashtable();
		Hashtable firstShares = new Hashtable();
		Hashtable thirdShares = new Hashtable();
		Hashtable scaledBaseTotals = new Hashtable();
		Hashtable netFactorTotals = new Hashtable();
		Hashtable adjustedNetTotals = new Hashtable();
		Hashtable baseTotals = new Hashtable();
		Hashtable countTotals = new Hashtable();
		Hashtable firstGroupTotals = new Hashtable();
		Hashtable secondGroupTotals = new Hashtable();
		Hashtable thirdGroupTotals = new Hashtable();
		Hashtable specialAmounts = new Hashtable();
		Hashtable specialCharges = new Hashtable();
		Hashtable lowSpecialAmounts = new Hashtable();
		Hashtable lowSpecialCharges = new Hashtable();
		Hashtable highSpecialAmounts = new Hashtable();
		Hashtable highSpecialCharges = new Hashtable();
		Hashtable unitFactors = new Hashtable();
		Hashtable amountTotals = new Hashtable();
		Hashtable netTotals = new Hashtable();
		Hashtable rateSums = new Hashtable();
		Hashtable factorTotals = new Hashtable();
		// excludedRates and excludedWeights receive only lines that fail the PrimaryKeys or
		// SecondaryKeys check. Every other table here is fed from lines that pass it.
		Hashtable excludedRates = new Hashtable();
		Hashtable weightTotals = new Hashtable();
		Hashtable excludedWeights = new Hashtable();
		Hashtable detailRow = new Hashtable();
		Hashtable primaryTypeTotals = new Hashtable();
		Hashtable secondaryTypeTotals = new Hashtable();
		Hashtable firstAttributeTotals = new Hashtable();
		Hashtable secondAttributeTotals = new Hashtable();
		Hashtable specialAttributeTotals = new Hashtable();
		Hashtable sizeMatchTotals = new Hashtable();
		Hashtable netAmounts = new Hashtable();
		Hashtable thresholdTotals = new Hashtable();
		Hashtable optionalThresholdTotals = new Hashtable();
		// SortedDictionary keeps the status keys in order, so the charge and amount ratios at the
		// end are summed across statuses in a fixed order.
		SortedDictionary<string, Hashtable> chargesByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> amountsByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> lowChargesByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> highChargesByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> lowAmountsByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> highAmountsByStatus = new SortedDictionary<string, Hashtable>();
		Dictionary<string, double> breakdown = new Dictionary<string, double>();
		// RuleEvaluator.AllocateCharges fills allocations in one report mode, keyed by allocation
		// key and then column. The column loop further down rewrites those values as rounded
		// percentages.
		SortedDictionary<string, Dictionary<string, float>> allocations = new SortedDictionary<string, Dictionary<string, float>>();
		string query = "";
		string lineType = "";
		string itemId = "";
		string unitCode = "";
		string itemKind = "";
		string lineCategory = "";
		string lineSize = "";
		string itemCode = "";
		string itemStatus = "";
		string lineId = "";
		string lineQuantity = "";
		string columnKey = "";
		string status = "";
		string flags = "";
		string categoryLabel = "";
		string selectedKey = "";
		string groupLabel = "";
		string sizeClass = "";
		string thirdAttribute = "";
		string firstAttribute = "";
		string secondAttribute = "";
		// primaryCount counts the items whose kind matches the primary kind string and is the
		// divisor of almost every average below. otherCount counts the rest, and their sum becomes
		// pageNumber.
		int primaryCount = 0;
		int otherCount = 0;
		double baseRate = 0.0;
		double sizeValue = 0.0;
		double multiplier = 0.0;
		double amount = 0.0;
		double weight = 0.0;
		double firstPart = 0.0;
		double secondPart = 0.0;
		double thirdPart = 0.0;
		double firstRate = 0.0;
		double secondRate = 0.0;
		double thirdRate = 0.0;
		double factor = ConstantProvider.GetDouble(1);
		double unitFactor = 0.0;
		double baseUnitFactor = 0.0;
		double extendedLength = 0.0;
		double scanValue = 0.0;
		double columnValue = 0.0;
		double chargeSum = 0.0;
		// With rowIndex 0, sectionWeight is the sum of every page break weight. Otherwise it is
		// the weight of the selected row only. It scales most averages.
		float sectionWeight = 0f;
		float fixedRate = 0f;
		StatusResolver statusResolver = new StatusResolver();
		CultureTags calculator = new CultureTags();
		ScenarioCalculator scenarioCalculator = new ScenarioCalculator();
		MeasurementSet measurements = new MeasurementSet();
		// Both helpers need Options, and the calculator also needs templateReader, before any
		// share table or measurement is requested.
		measurements.ScanModel = Options;
		calculator.Context = Options;
		calculator.Helper = templateReader;
		GroupTable.Clear();
		Columns.Clear();
		// The two fixed columns are added first. Line keys found later are appended, and the list
		// is re-sorted at the end with these two back on top.
		Columns.Add(StringTable.GetString(334296));
		Columns.Add(StringTable.GetString(335302));
		// Each by-status table is seeded with the same three status keys. A line whose status is
		// not one of these three adds nothing to the by-status tables.
		chargesByStatus.Add(StringTable.GetString(335278), new Hashtable());
		chargesByStatus.Add(StringTable.GetString(335276), new Hashtable());
		chargesByStatus.Add(StringTable.GetString(335274), new Hashtable());
		amountsByStatus.Add(StringTable.GetString(335278), new Hashtable());
		amountsByStatus.Add(StringTable.GetString(335276), new Hashtable());
		amountsByStatus.Add(StringTable.GetString(335274), new Hashtable());
		lowChargesByStatus.Add(StringTable.GetString(335278), new Hashtable());
		lowChargesByStatus.Add(StringTable.GetString(335276), new Hashtable());
		lowChargesByStatus.Add(StringTable.GetString(335274), new Hashtable());
		highChargesByStatus.Add(StringTable.GetString(335278), new Hashtable());
		highChargesByStatus.Add(StringTable.GetString(335276), new Hashtable());
		highChargesByStatus.Add(StringTable.GetString(335274), new Hashtable());
		lowAmountsByStatus.Add(StringTable.GetString(335278), new Hashtable());
		lowAmountsByStatus.Add(StringTable.GetString(335276), new Hashtable());
		lowAmountsByStatus.Add(StringTable.GetString(335274), new Hashtable());
		highAmountsByStatus.Add(StringTable.GetString(335278), new Hashtable());
		highAmountsByStatus.Add(StringTable.GetString(335276), new Hashtable());
		highAmountsByStatus.Add(StringTable.GetString(335274), new Hashtable());

		// pageBreaks and RowKeys are seeded from Options.GroupPresets only while pageBreaks is
		// empty, so later calls reuse them. Each break value and its key are added in the same
		// pass, which keeps pageBreaks[i] paired with RowKeys[i].
		if (pageBreaks.Count == 0)
		{
			if (Options.GroupPresets.ContainsKey(sectionKey))
			{
				work = (Hashtable)Options.GroupPresets[sectionKey];
				foreach (string breakKey in work.Keys)
				{
					pageBreaks.Add(Convert.ToString(work[breakKey]));
					RowKeys.Add(breakKey);
				}
			}
		}
		// rowIndex is one-based for rows, and 0 means the whole section. Example: breaks "2", "3"
		// and "5" give sectionWeight 10 for rowIndex 0. For rowIndex 2 they give 3, with
		// RowKeys[1] as both selectedKey and groupLabel.
		if (rowIndex == 0)
		{
			for (int breakNo = 0; breakNo < pageBreaks.Count; breakNo++)
			{
				sectionWeight += NumberParser2.ParseFloat(Convert.ToString(pageBreaks[breakNo]));
			}
			groupLabel = StringTable.GetString(335078);
		}
		else
		{
			sectionWeight = NumberParser2.ParseFloat(Convert.ToString(pageBreaks[rowIndex - 1]));
			selectedKey = Convert.ToString(RowKeys[rowIndex - 1]);
			groupLabel = selectedKey;
		}
		query = StringTable.GetString(335074) + sectionKey + StringTable.GetString(335065);
		if (templateReader.LoadItems(ref itemRows, query, ""))
		{
			for (int rowNo = 0; rowNo < itemRows.Count; rowNo++)
			{
				currentRow = (Hashtable)itemRows[rowNo];
				itemId = Convert.ToString(currentRow[StringTable.GetString(335045)]);
				// itemKind and itemStatus are read only when their fields are present in the row,
				// and itemKind picks which counter is bumped.
				if (currentRow.ContainsKey(StringTable.GetString(335033)))
				{
					itemKind = InputValidator.Normalize(Convert.ToString(currentRow[StringTable.GetString(335033)]));
				}
				if (currentRow.ContainsKey(StringTable.GetString(335028)))
				{
					itemStatus = Convert.ToString(currentRow[StringTable.GetString(335028)]);
				}
				if (itemKind == StringTable.GetString(334995))
				{
					primaryCount++;
				}
				else
				{
					otherCount++;
				}
				itemCode = Convert.ToString(currentRow[StringTable.GetString(334881)]);
				query = StringTable.GetString(332750) + itemId + StringTable.GetString(335065);
				// The first history row supplies unitCode and baseRate. It supplies fixedRate only
				// when Options.UseFixedRates is set, and a positive fixedRate later replaces the
				// size-based rate formulas.
				if (templateReader.LoadHistory(ref queryRows, query))
				{
					headerCache = (Hashtable)queryRows[0];
					if (headerCache.ContainsKey(StringTable.GetString(334881)))
					{
						unitCode = InputValidator.Normalize(Convert.ToString(headerCache[StringTable.GetString(334881)]));
					}
					if (headerCache.ContainsKey(StringTable.GetString(332717)))
					{
						baseRate = NumberParser2.ParseDouble(Convert.ToString(headerCache[StringTable.GetString(332717)]));
					}
					if (headerCache.ContainsKey(StringTable.GetString(332697)))
					{
						if (Options.UseFixedRates)
						{
							fixedRate = NumberParser2.ParseFloat(Convert.ToString(headerCache[StringTable.GetString(332697)]));
						}
					}
				}
				// Only items that have lines in Options.ItemLines and have the primary kind reach
				// the line loop. Other kinds are counted in otherCount and add nothing else.
				if (Options.ItemLines.ContainsKey(itemId))
				{
					if (itemKind == StringTable.GetString(334995))
					{
						lines = (ArrayList)Options.ItemLines[itemId];
						for (int lineNo = 0; lineNo < lines.Count; lineNo++)
						{
							line = (ArrayList)lines[lineNo];
							// Positions 0 to 4 are read unconditionally, so shorter lines are
							// skipped. Layout: 0 id, 1 quantity, 2 category, 3 size, 4 type, 5 and
							// 6 optional extras, 7 up to the second-last per-column values, and
							// the last entry is the line total.
							if (line.Count <= 4)
							{
								continue;
							}
							amount = 0.0;
							lineId = Convert.ToString(line[0]);
							lineQuantity = Convert.ToString(line[1]);
							lineCategory = Convert.ToString(line[2]);
							lineType = Convert.ToString(line[4]);
							lineSize = Convert.ToString(line[3]);
							sizeClass = StringTable.GetString(332647);
							if (lineType == StringTable.GetString(335274) || lineType == StringTable.GetString(332595) || lineType == StringTable.GetString(332576))
							{
								sizeClass = StringTable.GetString(332557);
							}
							// The minimum size comes from AlternateThresholds when the item's
							// setting and the report mode both match, and from Thresholds
							// otherwise. If the first condition holds but the category has no
							// alternate entry, no minimum is applied. Example: minimum "5" with
							// size "4.5" skips the line.
							if (Convert.ToString(Options.Settings[itemCode]) == StringTable.GetString(332007) && Options.ReportMode == StringTable.GetString(331947))
							{
								if (Options.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(lineCategory)))
								{
									string minimumSize = Convert.ToString(((Hashtable)Options.AlternateThresholds[CultureTags.NormalizeCulture(lineCategory)])[StringTable.GetString(331944)]);
									if (NumberParser2.ParseFloat(lineSize) < NumberParser2.ParseFloat(minimumSize))
									{
										continue;
									}
								}
							}
							else if (Options.Thresholds.ContainsKey(CultureTags.NormalizeCulture(lineCategory)))
							{
								string minimumSize = Convert.ToString(((Hashtable)Options.Thresholds[CultureTags.NormalizeCulture(lineCategory)])[StringTable.GetString(331944)]);
								if (NumberParser2.ParseFloat(lineSize) < NumberParser2.ParseFloat(minimumSize))
								{
									continue;
								}
							}
							// An override on itemId plus separator plus lineId collapses the type
							// to one of two values. The three sized types and the first override
							// type map to one of them, and every other type maps to the second.
							string overrideKey = itemId + StringTable.GetString(332752) + lineId;
							if (Options.LineOverrides.ContainsKey(overrideKey))
							{
								if (lineType == StringTable.GetString(335274) || lineType == StringTable.GetString(332595) || lineType == StringTable.GetString(332576) || lineType == StringTable.GetString(331916))
								{
									lineType = StringTable.GetString(331916);
								}
								else
								{
									lineType = StringTable.GetString(338942);
								}
							}
							// The KeyField filter comes after the threshold and override steps, so
							// only lines of the page's own category are totalled.
							if (lineCategory != KeyField)
							{
								continue;
							}
							// SortField picks which detail column supplies the column key. An
							// unrecognised SortField leaves detailColumn empty, and columnKey then
							// keeps its default unless the all-empty fallback below applies.
							string detailColumn = "";
							if (SortField == StringTable.GetString(338884) || SortField == StringTable.GetString(338870))
							{
								detailColumn = StringTable.GetString(427046);
							}
							else if (SortField == StringTable.GetString(449513))
							{
								detailColumn = StringTable.GetString(449508);
							}
							else if (SortField == StringTable.GetString(448624) || SortField == StringTable.GetString(450092))
							{
								detailColumn = StringTable.GetString(450059);
							}
							else if (SortField == StringTable.GetString(450053))
							{
								detailColumn = StringTable.GetString(449935);
							}
							query = string.Concat(StringTable.GetString(332750), itemId, StringTable.GetString(449913), lineId);
							columnKey = StringTable.GetString(393888);
							// detailRow is cleared first so that a failed LoadOrders leaves it
							// empty rather than holding the previous line's detail. columnKey then
							// stays at its default.
							detailRow.Clear();
							if (templateReader.LoadOrders(ref queryRows, query, "", false))
							{
								detailRow = (Hashtable)queryRows[0];
								if (detailColumn != "")
								{
									columnKey = Convert.ToString(detailRow[detailColumn]).Trim();
								}
								// For these two SortField values, any non-empty attribute
								// collapses to the separator key. Lines then split into one column
								// for "has a value" and the fallbacks below.
								if (detailColumn == StringTable.GetString(427046) && SortField == StringTable.GetString(338870))
								{
									if (Convert.ToString(detailRow[StringTable.GetString(427046)]).Trim() != "")
									{
										columnKey = StringTable.GetString(332752);
									}
								}
								if (detailColumn == StringTable.GetString(450059) && SortField == StringTable.GetString(450092))
								{
									if (Convert.ToString(detailRow[StringTable.GetString(450059)]).Trim() != "")
									{
										columnKey = StringTable.GetString(332752);
									}
								}
								firstAttribute = Convert.ToString(detailRow[StringTable.GetString(427046)]).Trim();
								secondAttribute = Convert.ToString(detailRow[StringTable.GetString(449508)]).Trim();
								thirdAttribute = Convert.ToString(detailRow[StringTable.GetString(450059)]).Trim();
								// An empty key falls back to the second fixed column when all
								// attributes are blank, including the fourth if
								// IncludeFourthAttribute is set. When the fourth attribute itself
								// is the sort column, only its blankness counts.
								if (columnKey == "")
								{
									if (Options.IncludeFourthAttribute)
									{
										if (detailColumn == StringTable.GetString(449935))
										{
											if (Convert.ToString(detailRow[StringTable.GetString(449935)]).Trim() == "")
											{
												columnKey = StringTable.GetString(335302);
											}
										}
										else if (Convert.ToString(detailRow[StringTable.GetString(427046)]).Trim() == ""
											&& Convert.ToString(detailRow[StringTable.GetString(449508)]).Trim() == ""
											&& Convert.ToString(detailRow[StringTable.GetString(450059)]).Trim() == ""
											&& Convert.ToString(detailRow[StringTable.GetString(449935)]).Trim() == "")
										{
											columnKey = StringTable.GetString(335302);
										}
									}
									else if (Convert.ToString(detailRow[StringTable.GetString(427046)]).Trim() == ""
										&& Convert.ToString(detailRow[StringTable.GetString(449508)]).Trim() == ""
										&& Convert.ToString(detailRow[StringTable.GetString(450059)]).Trim() == "")
									{
										columnKey = StringTable.GetString(335302);
									}
								}
								if (columnKey.Trim() == "")
								{
									columnKey = StringTable.GetString(393888);
								}
								// Each non-empty attribute appends its marker to flags. The string
								// is then passed to every BuildPrimaryBreakdown call.
								if (Convert.ToString(detailRow[StringTable.GetString(449935)]).Trim() != "")
								{
									flags = flags + StringTable.GetString(393789);
								}
								if (Convert.ToString(detailRow[StringTable.GetString(450059)]).Trim() != "")
								{
									flags = flags + StringTable.GetString(393758);
								}
								if (Convert.ToString(detailRow[StringTable.GetString(449508)]).Trim() != "")
								{
									flags = flags + StringTable.GetString(393755);
								}
								if (Convert.ToString(detailRow[StringTable.GetString(427046)]).Trim() != "")
								{
									flags = flags + StringTable.GetString(393747);
								}
								categoryLabel = CultureTags.GetCategoryLabel(lineCategory, lineType, itemStatus, Options.Culture);
								// status comes from the detail row and the category label. It must
								// be one of the three seeded keys for the charge-mode by-status
								// tables to be used.
								status = statusResolver.ResolveStatus(detailRow, itemStatus, Options, categoryLabel);
							}
							if (!Columns.Contains(columnKey))
							{
								Columns.Add(columnKey);
							}
							// pendingValues gets a default entry for the category only the first
							// time that category is seen.
							if (!pendingValues.ContainsKey(lineCategory))
							{
								pendingValues.Add(lineCategory, StringTable.GetString(335278));
							}
							multiplier = ConstantProvider.GetDouble(1);
							sizeValue = NumberParser2.ParseDouble(lineSize);
							// limit starts from a constant and is replaced only by a positive
							// limit from the same threshold table that the minimum-size check
							// chose.
							double limit = ConstantProvider.GetDouble(116);
							if (Convert.ToString(Options.Settings[itemCode]) == StringTable.GetString(332007) && Options.ReportMode == StringTable.GetString(331947))
							{
								if (Options.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(lineCategory)))
								{
									string limitText = Convert.ToString(((Hashtable)Options.AlternateThresholds[CultureTags.NormalizeCulture(lineCategory)])[StringTable.GetString(393492)]);
									if (NumberParser2.ParseFloat(limitText) > 0.0)
									{
										limit = NumberParser2.ParseFloat(limitText);
									}
								}
							}
							else if (Options.Thresholds.ContainsKey(CultureTags.NormalizeCulture(lineCategory)))
							{
								string limitText = Convert.ToString(((Hashtable)Options.Thresholds[CultureTags.NormalizeCulture(lineCategory)])[StringTable.GetString(393492)]);
								if (NumberParser2.ParseFloat(limitText) > 0.0)
								{
									limit = NumberParser2.ParseFloat(limitText);
								}
							}
							// Measure returns scanValue by reference. That value is used only in
							// the adjusted net total further down.
							measurements.TryMeasure(lineCategory, Options.Culture, sizeValue, NumberParser2.ParseDouble(lineQuantity), limit, ref scanValue, itemCode);
							// unitFactor falls with the square of the size. Doubling sizeValue
							// from 2 to 4 divides it by four. baseUnitFactor is built the same
							// way, with ConstantProvider.GetDouble(1) in place of factor.
							factor = CultureTags.GetFactor(lineCategory, sectionKey, lineType, Options);
							unitFactor = baseRate * ConstantProvider.GetDouble(127) / (sizeValue * sizeValue) * multiplier * factor;
							baseUnitFactor = baseRate * ConstantProvider.GetDouble(127) / (sizeValue * sizeValue) * multiplier * ConstantProvider.GetDouble(1);
							if (fixedRate > 0f)
							{
								unitFactor = ConstantProvider.GetFloat(108) / fixedRate;
								baseUnitFactor = unitFactor;
							}
							// Only the two override types can be excluded. A line of such a type
							// counts only if its itemId-separator-lineId key is in the matching
							// key set, and otherwise it goes to the excluded totals.
							bool excluded =
								(lineType == StringTable.GetString(331916) && !Options.PrimaryKeys.Contains(itemId + StringTable.GetString(332752) + lineId))
								|| (lineType == StringTable.GetString(338942) && !Options.SecondaryKeys.Contains(itemId + StringTable.GetString(332752) + lineId));
							if (!excluded)
							{
								// The share table supplies three rates. Throughout the method,
								// each rate's portion of a value is value times rate divided by
								// ConstantProvider.GetDouble(6).
								work = calculator.GetShareTable(itemId, lineId, lineCategory, lineSize, lineType, itemStatus);
								firstRate = NumberParser2.ParseDouble(Convert.ToString(work[StringTable.GetString(393408)]));
								secondRate = NumberParser2.ParseDouble(Convert.ToString(work[StringTable.GetString(393395)]));
								thirdRate = NumberParser2.ParseDouble(Convert.ToString(work[StringTable.GetString(393376)]));
								if (Options.ReportMode == StringTable.GetString(393323) && amountsByStatus.ContainsKey(status))
								{
									chargeSum = 0.0;
									double lowSum = 0.0;
									double highSum = 0.0;
									// Per-column values run from index 7 up to, but not including,
									// the last entry. Example: a line of 10 entries yields columns
									// 7 and 8, with columnNo 0 and 1 in columnId.
									for (int col = 7; col < line.Count - 1; col++)
									{
										int columnNo = col - 7;
										string columnId = string.Concat(new string[] { itemId, StringTable.GetString(332752), lineId, StringTable.GetString(332752), columnNo.ToString() });
										columnValue = NumberParser2.ParseDouble(Convert.ToString(line[col]));
										// In layouts 1 and 2 each column value is replaced by one
										// entry of the scenario breakdown before the shares are
										// taken.
										if (Options.LayoutType == 1 || Options.LayoutType == 2)
										{
											bool firstRow = false;
											if (rowIndex == 0)
											{
												firstRow = true;
											}
											if (unitCode == StringTable.GetString(338903))
											{
												amount *= ConstantProvider.GetDouble(8);
											}
											breakdown.Clear();
											breakdown = scenarioCalculator.BuildPrimaryBreakdown(Options, firstRow, columnValue, baseRate, factor, lineCategory, sectionKey, status, selectedKey, itemCode, flags, categoryLabel, sizeClass, lineSize, lineType, fixedRate);
											columnValue = breakdown[StringTable.GetString(393320)];
										}
										// Example: a value of 50 with shares totalling 10 leaves
										// 40. A unitFactor of 0.5 gives 20, and a section count of
										// 4 with sectionWeight 2 gives 10 in the status's amount
										// table.
										firstPart = columnValue * (firstRate / ConstantProvider.GetDouble(6));
										secondPart = columnValue * (secondRate / ConstantProvider.GetDouble(6));
										thirdPart = columnValue * (thirdRate / ConstantProvider.GetDouble(6));
										double columnAmount = columnValue - secondPart - firstPart - thirdPart;
										columnAmount = unitFactor * columnAmount;
										int sectionCount = (int)Options.SectionCounts[sectionKey];
										columnAmount = columnAmount / (float)sectionCount * sectionWeight;
										work = amountsByStatus[status];
										AddToTotal(ref work, columnKey, columnAmount);
										// Only columns with a value in Options.ColumnValues get a
										// charge. A source holding the split character is read as
										// group first and source second, and without it the whole
										// string is the source.
										if (Options.ColumnValues.ContainsKey(columnId))
										{
											string source = "";
											string sourceGroup = "";
											string firstDetail = "";
											string secondDetail = "";
											string thirdDetail = "";
											string fourthDetail = "";
											if (Options.ColumnSources.ContainsKey(columnId))
											{
												source = Convert.ToString(Options.ColumnSources[columnId]);
												string[] sourceParts = source.Split(new char[] { (char)ConstantProvider.GetInt(115) });
												if (sourceParts.Length > 1)
												{
													sourceGroup = sourceParts[0];
													source = sourceParts[1];
												}
											}
											if (detailRow.ContainsKey(StringTable.GetString(393308)))
											{
												firstDetail = Convert.ToString(detailRow[StringTable.GetString(393308)]);
											}
											if (detailRow.ContainsKey(StringTable.GetString(393286)))
											{
												secondDetail = Convert.ToString(detailRow[StringTable.GetString(393286)]);
											}
											if (detailRow.ContainsKey(StringTable.GetString(449935)))
											{
												thirdDetail = Convert.ToString(detailRow[StringTable.GetString(449935)]);
											}
											if (detailRow.ContainsKey(StringTable.GetString(335033)))
											{
												fourthDetail = Convert.ToString(detailRow[StringTable.GetString(335033)]);
											}
											// thirdPart is reused for the configured column value.
											// That value decides low or high: below
											// ConstantProvider.GetDouble(112) goes low, otherwise
											// high, so each charged column lands in exactly one of
											// the two.
											thirdPart = NumberParser2.ParseDouble(Convert.ToString(Options.ColumnValues[columnId]));
											secondPart = calculator.CalculateCharge(columnAmount, thirdPart, firstRate, lineCategory, thirdRate, secondRate, source, sourceGroup, lineQuantity, firstDetail, secondDetail, thirdDetail, fourthDetail, lineType, col - 6, line.Count - ConstantProvider.GetInt(15));
											chargeSum += secondPart;
											if (thirdPart < ConstantProvider.GetDouble(112))
											{
												work = lowAmountsByStatus[status];
												AddToTotal(ref work, columnKey, columnAmount);
												lowSum += secondPart;
											}
											if (thirdPart >= ConstantProvider.GetDouble(112))
											{
												work = highAmountsByStatus[status];
												AddToTotal(ref work, columnKey, columnAmount);
												highSum += secondPart;
											}
										}
									}
									// Each line adds its charge, low and high sums once to its
									// status's tables under columnKey, after all its columns are
									// done.
									work = chargesByStatus[status];
									AddToTotal(ref work, columnKey, chargeSum);
									work = lowChargesByStatus[status];
									AddToTotal(ref work, columnKey, lowSum);
									work = highChargesByStatus[status];
									AddToTotal(ref work, columnKey, highSum);
									// For one normalized category the columns are walked again
									// into the special tables. Its charge becomes a per-amount
									// rate, a deduction is subtracted, and it is scaled back:
									// charge 12 on amount 4 is rate 3, minus 0.5 is 2.5, giving
									// 10. A zero amount skips the deduction.
									if (CultureTags.NormalizeCulture(lineCategory) == StringTable.GetString(400579))
									{
										string chargeGroup = InputValidator.Normalize(Convert.ToString(detailRow[StringTable.GetString(450059)]));
										string specialKey = columnKey;
										chargeSum = 0.0;
										for (int col = 7; col < line.Count - 1; col++)
										{
											int columnNo = col - 7;
											string columnId = string.Concat(new string[] { itemId, StringTable.GetString(332752), lineId, StringTable.GetString(332752), columnNo.ToString() });
											columnValue = NumberParser2.ParseDouble(Convert.ToString(line[col]));
											if (Options.LayoutType == 1 || Options.LayoutType == 2)
											{
												bool firstRow = false;
												if (rowIndex == 0)
												{
													firstRow = true;
												}
												if (unitCode == StringTable.GetString(338903))
												{
													amount *= ConstantProvider.GetDouble(8);
												}
												breakdown.Clear();
												breakdown = scenarioCalculator.BuildPrimaryBreakdown(Options, firstRow, columnValue, baseRate, factor, lineCategory, sectionKey, status, selectedKey, itemCode, flags, categoryLabel, sizeClass, lineSize, lineType, fixedRate);
												columnValue = breakdown[StringTable.GetString(393320)];
											}
											firstPart = columnValue * (firstRate / ConstantProvider.GetDouble(6));
											secondPart = columnValue * (secondRate / ConstantProvider.GetDouble(6));
											thirdPart = columnValue * (thirdRate / ConstantProvider.GetDouble(6));
											double specialAmount = columnValue - secondPart - firstPart - thirdPart;
											specialAmount = unitFactor * specialAmount;
											int sectionCount = (int)Options.SectionCounts[sectionKey];
											specialAmount = specialAmount / (float)sectionCount * sectionWeight;
											AddToTotal(ref specialAmounts, specialKey, specialAmount);
											if (Options.ColumnValues.ContainsKey(columnId))
											{
												thirdPart = NumberParser2.ParseDouble(Convert.ToString(Options.ColumnValues[columnId]));
												chargeSum = calculator.CalculateCharge(specialAmount, thirdPart, firstRate, lineCategory, 0.0, 0.0, "", "", "", "", "", "", "", "", 0, 0);
												if (specialAmount != 0.0)
												{
													chargeSum /= specialAmount;
													chargeSum -= calculator.GetChargeDeduction(lineType, chargeGroup);
													chargeSum *= specialAmount;
												}
												AddToTotal(ref specialCharges, specialKey, chargeSum);
												if (thirdPart < ConstantProvider.GetDouble(112))
												{
													AddToTotal(ref lowSpecialAmounts, specialKey, specialAmount);
													AddToTotal(ref lowSpecialCharges, specialKey, chargeSum);
												}
												if (thirdPart >= ConstantProvider.GetDouble(112))
												{
													AddToTotal(ref highSpecialAmounts, specialKey, specialAmount);
													AddToTotal(ref highSpecialCharges, specialKey, chargeSum);
												}
											}
										}
									}
								}
								if (Options.ReportMode == StringTable.GetString(331947))
								{
									if (Options.UseAlternate)
									{
										for (int col = 7; col < line.Count - 1; col++)
										{
											columnValue = NumberParser2.ParseDouble(Convert.ToString(line[col]));
											if (Options.LayoutType == 1 || Options.LayoutType == 2)
											{
												bool firstRow = false;
												if (rowIndex == 1)
												{
													firstRow = true;
												}
												if (unitCode == StringTable.GetString(338903))
												{
													amount *= ConstantProvider.GetDouble(8);
												}
												breakdown.Clear();
												breakdown = scenarioCalculator.BuildPrimaryBreakdown(Options, firstRow, columnValue, baseRate, factor, lineCategory, sectionKey, status, selectedKey, itemCode, flags, categoryLabel, sizeClass, lineSize, lineType, fixedRate);
												columnValue = breakdown[StringTable.GetString(393320)];
											}
											// unitFactor is added once for each column, so a line
											// with more columns weighs more in the detailed ratios
											// further down.
											AddToTotal(ref unitFactors, columnKey, unitFactor);
										}
									}
								}
								// rate, weight and multiplier are set per line. Layouts 1 and 2
								// take them from breakdown entries, with rate and weight scaled by
								// factor. A positive fixedRate overrides the rate, still scaled by
								// the breakdown multiplier.
								multiplier = ConstantProvider.GetDouble(1);
								double rate;
								if (Options.LayoutType == 1 || Options.LayoutType == 2)
								{
									bool firstRow = false;
									if (rowIndex == 0)
									{
										firstRow = true;
									}
									amount = NumberParser2.ParseDouble(Convert.ToString(line[line.Count - 1]));
									breakdown.Clear();
									breakdown = scenarioCalculator.BuildPrimaryBreakdown(Options, firstRow, amount, baseRate, factor, lineCategory, sectionKey, status, selectedKey, itemCode, flags, categoryLabel, sizeClass, lineSize, lineType, fixedRate);
									amount = breakdown[StringTable.GetString(393320)];
									weight = breakdown[StringTable.GetString(504823)] * factor;
									rate = breakdown[StringTable.GetString(504494)] * factor;
									multiplier = breakdown[StringTable.GetString(504447)];
									if (fixedRate > 0f)
									{
										rate = ConstantProvider.GetFloat(108) / fixedRate * multiplier;
									}
								}
								else
								{
									// Outside the pricing modes, the rate uses the same
									// inverse-square formula as unitFactor. With a fixed rate,
									// weight is rebuilt from the square of the size divided by a
									// constant. The equivalent sizes further down invert this form.
									amount = NumberParser2.ParseDouble(Convert.ToString(line[line.Count - 1]));
									weight = baseRate * factor;
									rate = baseRate * ConstantProvider.GetDouble(127) / (sizeValue * sizeValue) * multiplier * factor;
									if (fixedRate > 0f)
									{
										rate = ConstantProvider.GetFloat(108) / fixedRate;
										weight = ConstantProvider.GetDouble(77) * NumberParser2.Square(sizeValue / ConstantProvider.GetDouble(204)) / (fixedRate / ConstantProvider.GetFloat(108)) * multiplier;
									}
								}
								// lastValue is the raw line total, scaled by the unit-code
								// constant. netLength removes only the first share from it.
								double lastValue = NumberParser2.ParseDouble(Convert.ToString(line[line.Count - 1]));
								if (unitCode == StringTable.GetString(338903))
								{
									lastValue *= ConstantProvider.GetDouble(8);
								}
								firstPart = lastValue * (firstRate / ConstantProvider.GetDouble(6));
								double netLength = lastValue - firstPart;
								double value = rate * netLength;
								AddToTotal(ref netFactorTotals, columnKey, value);
								// The adjusted total weights each line by how far scanValue sits
								// from a fixed offset. Further down it is divided by the plain total to
								// get an average.
								value = rate * netLength * (scanValue - ConstantProvider.GetDouble(195));
								AddToTotal(ref adjustedNetTotals, columnKey, value);
								// The extended length adds entries 5 and 6, where present, to the
								// line total. The quantity-scaled version feeds a ratio further down.
								extendedLength = lastValue;
								if (line.Count > 5)
								{
									extendedLength += NumberParser2.ParseDouble(Convert.ToString(line[5]));
								}
								if (line.Count > 6)
								{
									extendedLength += NumberParser2.ParseDouble(Convert.ToString(line[6]));
								}
								// Example: a total of 10 with entries 5 and 6 holding 2 and 3
								// gives extendedLength 15. A rate of 2 adds 30 to baseTotals, and
								// with quantity 4 it adds 120 to scaledBaseTotals.
								value = rate * extendedLength;
								AddToTotal(ref baseTotals, columnKey, value);
								value = rate * NumberParser2.ParseDouble(lineQuantity) * extendedLength;
								AddToTotal(ref scaledBaseTotals, columnKey, value);
								// In the alternate mode the count comes from Options.LineCounts
								// and is 0 when the key is missing. Otherwise it is the entry
								// count less a constant. countTotals sums count times rate.
								int lineCount;
								if (Options.ReportMode == StringTable.GetString(331947) && Options.UseAlternate)
								{
									if (Options.LineCounts.ContainsKey(itemId + StringTable.GetString(332752) + lineId))
									{
										lineCount = Options.LineCounts[itemId + StringTable.GetString(332752) + lineId];
									}
									else
									{
										lineCount = 0;
									}
								}
								else
								{
									lineCount = line.Count - ConstantProvider.GetInt(15);
								}
								secondPart = lineCount * rate;
								AddToTotal(ref countTotals, columnKey, secondPart);
								// firstShares and thirdShares are taken from the converted amount.
								// Further down they are subtracted from the gross before dividing by the
								// count total.
								value = amount * unitFactor;
								if (unitCode == StringTable.GetString(338903))
								{
									value *= ConstantProvider.GetDouble(8);
								}
								firstPart = value * (firstRate / ConstantProvider.GetDouble(6));
								thirdPart = value * (thirdRate / ConstantProvider.GetDouble(6));
								AddToTotal(ref firstShares, columnKey, firstPart);
								AddToTotal(ref thirdShares, columnKey, thirdPart);
								// grossTotals receives the converted amount before any shares are
								// removed, and the count-based ratio further down divides by it.
								value = amount;
								if (unitCode == StringTable.GetString(338903))
								{
									value *= ConstantProvider.GetDouble(8);
								}
								value *= unitFactor;
								AddToTotal(ref grossTotals, columnKey, value);
								// amount is converted here, and every later table reads this
								// converted value. Example: with shares summing to a quarter of
								// the amount, a converted 200 adds 50 to rateTotals and 150 to
								// netTotals.
								amount *= unitFactor;
								if (unitCode == StringTable.GetString(338903))
								{
									amount *= ConstantProvider.GetDouble(8);
								}
								AddToTotal(ref amountTotals, columnKey, amount);
								firstPart = amount * (firstRate / ConstantProvider.GetDouble(6));
								AddToTotal(ref firstRateTotals, columnKey, firstPart);
								secondPart = amount * (secondRate / ConstantProvider.GetDouble(6));
								AddToTotal(ref secondRateTotals, columnKey, secondPart);
								thirdPart = amount * (thirdRate / ConstantProvider.GetDouble(6));
								AddToTotal(ref thirdRateTotals, columnKey, thirdPart);
								AddToTotal(ref rateTotals, columnKey, firstPart + secondPart + thirdPart);
								amount = amount - thirdPart - secondPart - firstPart;
								AddToTotal(ref netTotals, columnKey, amount);
								// AllocateCharges adds this line's split into allocations by ref,
								// using the same columnKey and rates as the totals above.
								if (Options.ReportMode == StringTable.GetString(331947))
								{
									RuleEvaluator.AllocateCharges(itemId, lineId, lineCategory, columnKey, unitCode, multiplier, rate, firstRate, secondRate, thirdRate, Options, line, ref allocations, false);
								}
								// rateSums, factorTotals and weightTotals get an entry for every
								// line that is not excluded. They therefore share their keys with
								// netTotals, which the lookups in the ratio loops rely on.
								AddToTotal(ref rateSums, columnKey, rate);
								AddToTotal(ref factorTotals, columnKey, unitFactor);
								AddToTotal(ref weightTotals, columnKey, weight);
								AddToTotal(ref netAmounts, columnKey, amount);
								// In the alternate mode the threshold tables depend only on the
								// line's override value, and the optional table also requires a
								// category that is not a known alias. The branches below decide by
								// line type and item status.
								if (Options.ReportMode == StringTable.GetString(331947) && Options.UseAlternate)
								{
									string modeKey = string.Concat(itemId, StringTable.GetString(332752), lineId, StringTable.GetString(505775));
									if (Convert.ToString(Options.Overrides[modeKey]) == StringTable.GetString(505636))
									{
										AddToTotal(ref thresholdTotals, columnKey, amount);
									}
									if (Convert.ToString(Options.Overrides[modeKey]) == StringTable.GetString(505636) && !CultureTags.IsKnownAlias(lineCategory))
									{
										AddToTotal(ref optionalThresholdTotals, columnKey, amount);
									}
								}
								else if (CultureTags.IsKnownAlias(lineCategory))
								{
									// Two line types always count. The three status types count
									// only when the item status is below a bound, which is a
									// constant for special-region categories and 5 for the other
									// known aliases.
									if (lineType == StringTable.GetString(505327) || lineType == StringTable.GetString(332576))
									{
										AddToTotal(ref thresholdTotals, columnKey, amount);
									}
									else if (lineType == StringTable.GetString(335278) || lineType == StringTable.GetString(335276) || lineType == StringTable.GetString(335274))
									{
										bool specialRegion =
											(CultureTags.NormalizeCulture(lineCategory) == StringTable.GetString(504893) || CultureTags.NormalizeCulture(lineCategory) == StringTable.GetString(510918))
											&& (Options.Culture == StringTable.GetString(510810) || Options.Culture == StringTable.GetString(332647));
										if (specialRegion && NumberParser2.ParseInt(itemStatus) < ConstantProvider.GetInt(16))
										{
											AddToTotal(ref thresholdTotals, columnKey, amount);
										}
										else if (NumberParser2.ParseInt(itemStatus) < 5)
										{
											AddToTotal(ref thresholdTotals, columnKey, amount);
										}
									}
								}
								else
								{
									// For categories that are not known aliases the same two types
									// always count, and the status types use a different constant
									// bound.
									if (lineType == StringTable.GetString(505327) || lineType == StringTable.GetString(332576))
									{
										AddToTotal(ref thresholdTotals, columnKey, amount);
									}
									else if (lineType == StringTable.GetString(335278) || lineType == StringTable.GetString(335276) || lineType == StringTable.GetString(335274))
									{
										if (NumberParser2.ParseInt(itemStatus) < ConstantProvider.GetInt(21))
										{
											AddToTotal(ref thresholdTotals, columnKey, amount);
										}
									}
								}
								// A line adds to primary or secondary type totals, or to neither
								// when its type is in neither list. The override types join only
								// in the alternate mode.
								if (lineType == StringTable.GetString(335278) || lineType == StringTable.GetString(335276) || lineType == StringTable.GetString(511768) || lineType == StringTable.GetString(505327)
									|| (Options.ReportMode == StringTable.GetString(331947) && lineType == StringTable.GetString(338942) && Options.UseAlternate))
								{
									AddToTotal(ref primaryTypeTotals, columnKey, amount);
								}
								else if (lineType == StringTable.GetString(335274) || lineType == StringTable.GetString(332595) || lineType == StringTable.GetString(332576)
									|| (lineType == StringTable.GetString(331916) && Options.ReportMode == StringTable.GetString(331947) && Options.UseAlternate))
								{
									AddToTotal(ref secondaryTypeTotals, columnKey, amount);
								}
								if (InputValidator.Normalize(firstAttribute) == StringTable.GetString(511458) || InputValidator.Normalize(firstAttribute) == StringTable.GetString(511312))
								{
									AddToTotal(ref firstAttributeTotals, columnKey, amount);
								}
								if (InputValidator.Normalize(secondAttribute) == StringTable.GetString(511292) || InputValidator.Normalize(secondAttribute) == StringTable.GetString(338903) || InputValidator.Normalize(secondAttribute) == StringTable.GetString(511152))
								{
									AddToTotal(ref secondAttributeTotals, columnKey, amount);
								}
								if (InputValidator.Normalize(secondAttribute) == StringTable.GetString(511152))
								{
									AddToTotal(ref specialAttributeTotals, columnKey, amount);
								}
								// At most one of the three size-match branches adds the line,
								// because each needs a different third attribute value.
								string normalizedCategory = CultureTags.NormalizeCulture(lineCategory);
								if (InputValidator.Normalize(thirdAttribute) == StringTable.GetString(335274)
									&& (normalizedCategory == StringTable.GetString(400579) || normalizedCategory == StringTable.GetString(511062) || normalizedCategory == StringTable.GetString(511051) || normalizedCategory == StringTable.GetString(338903)))
								{
									AddToTotal(ref sizeMatchTotals, columnKey, amount);
								}
								else if (InputValidator.Normalize(thirdAttribute) == StringTable.GetString(332595)
									&& (normalizedCategory == StringTable.GetString(505636) || normalizedCategory == StringTable.GetString(510978)))
								{
									AddToTotal(ref sizeMatchTotals, columnKey, amount);
								}
								else if (InputValidator.Normalize(thirdAttribute) == StringTable.GetString(505327) && normalizedCategory == StringTable.GetString(510978))
								{
									AddToTotal(ref sizeMatchTotals, columnKey, amount);
								}
								// Each group filter totals the line separately. The three tables
								// feed the percentages further down.
								AddGroupTotal(Options.FirstGroupFilter, ref firstGroupTotals, itemId, itemKind, sectionKey, itemCode, selectedKey, itemStatus, unitCode, baseRate, columnKey, lineId, fixedRate);
								AddGroupTotal(Options.SecondGroupFilter, ref secondGroupTotals, itemId, itemKind, sectionKey, itemCode, selectedKey, itemStatus, unitCode, baseRate, columnKey, lineId, fixedRate);
								AddGroupTotal(Options.ThirdGroupFilter, ref thirdGroupTotals, itemId, itemKind, sectionKey, itemCode, selectedKey, itemStatus, unitCode, baseRate, columnKey, lineId, fixedRate);
							}
							else
							{
								// Excluded lines add only a rate and a weight. The breakdown is
								// used when LayoutType equals a constant rather than 1 or 2, and
								// the formulas otherwise mirror the included branch without factor
								// in the rate.
								multiplier = ConstantProvider.GetDouble(1);
								weight = 0.0;
								double excludedRate = 0.0;
								if (Options.LayoutType == ConstantProvider.GetInt(142))
								{
									bool firstRow = false;
									if (rowIndex == 0)
									{
										firstRow = true;
									}
									amount = NumberParser2.ParseDouble(Convert.ToString(line[line.Count - 1]));
									if (unitCode == StringTable.GetString(338903))
									{
										amount *= ConstantProvider.GetDouble(8);
									}
									breakdown.Clear();
									breakdown = scenarioCalculator.BuildPrimaryBreakdown(Options, firstRow, amount, baseRate, factor, lineCategory, sectionKey, status, selectedKey, itemCode, flags, categoryLabel, sizeClass, lineSize, lineType, fixedRate);
									weight = breakdown[StringTable.GetString(504823)];
									excludedRate = breakdown[StringTable.GetString(504494)];
								}
								else
								{
									weight = baseRate * factor * multiplier;
									excludedRate = baseRate * ConstantProvider.GetDouble(127) / (sizeValue * sizeValue);
									if (fixedRate > 0f)
									{
										excludedRate = ConstantProvider.GetFloat(108) / fixedRate;
										weight = ConstantProvider.GetDouble(77) * NumberParser2.Square(sizeValue / ConstantProvider.GetDouble(204)) / (fixedRate / ConstantProvider.GetFloat(108));
									}
								}
								AddToTotal(ref excludedRates, columnKey, excludedRate);
								AddToTotal(ref excludedWeights, columnKey, weight);
							}
						}
					}
				}
			}

			// Averages divide the column sum by primaryCount and scale by sectionWeight. Example:
			// a sum of 30 over 3 items with sectionWeight 0.5 gives 5, stored as a string.
			work = new Hashtable();
			foreach (string totalKey in amountTotals.Keys)
			{
				double average = NumberParser2.ParseDouble(Convert.ToString(amountTotals[totalKey])) / primaryCount * sectionWeight;
				work.Add(totalKey, average.ToString());
			}
			GroupTable.Add(StringTable.GetString(516262), work);
			work = new Hashtable();
			foreach (string totalKey in netTotals.Keys)
			{
				double average = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey])) / primaryCount * sectionWeight;
				work.Add(totalKey, average.ToString());
			}
			GroupTable.Add(StringTable.GetString(516242), work);
			work = new Hashtable();
			foreach (string totalKey in netTotals.Keys)
			{
				double average = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey])) / primaryCount * sectionWeight / sectionWeight;
				work.Add(totalKey, average.ToString());
			}
			GroupTable.Add(StringTable.GetString(523028), work);
			work = new Hashtable();
			// Primary and secondary type totals are copied as raw sums, with no averaging or
			// weighting.
			foreach (string totalKey in primaryTypeTotals.Keys)
			{
				double total = NumberParser2.ParseDouble(Convert.ToString(primaryTypeTotals[totalKey]));
				work.Add(totalKey, total.ToString());
			}
			GroupTable.Add(StringTable.GetString(522985), work);
			work = new Hashtable();
			foreach (string totalKey in secondaryTypeTotals.Keys)
			{
				double total = NumberParser2.ParseDouble(Convert.ToString(secondaryTypeTotals[totalKey]));
				work.Add(totalKey, total.ToString());
			}
			GroupTable.Add(StringTable.GetString(523717), work);
			// Each allocation share becomes a percentage of its column's net total and is rounded
			// through a format string. The largest share wins, and a tie goes to the key that
			// compares lower. If the shares overshoot or undershoot the full constant, the winner
			// is nudged by a step, twice when far off.
			if (Options.ReportMode == StringTable.GetString(331947))
			{
				for (int col = 0; col < Columns.Count; col++)
				{
					CurrentText = Convert.ToString(Columns[col]);
					float percentTotal = 0f;
					float bestPercent = 0f;
					string bestKey = "";
					foreach (string allocationKey in allocations.Keys)
					{
						Dictionary<string, float> shares = allocations[allocationKey];
						if (shares.ContainsKey(CurrentText))
						{
							if (netTotals.ContainsKey(CurrentText))
							{
								float share = shares[CurrentText];
								// Share and column total are scaled identically, so the percentage
								// is just share over net total. A non-positive total leaves it at
								// 0.
								share = share / primaryCount * sectionWeight;
								float columnTotal = (float)(NumberParser2.ParseDouble(Convert.ToString(netTotals[CurrentText])) / primaryCount) * sectionWeight;
								float percent = 0f;
								if (columnTotal > 0f)
								{
									percent = share / columnTotal * ConstantProvider.GetFloat(34);
								}
								percent = NumberParser2.ParseFloat(percent.ToString(StringTable.GetString(523680)));
								shares[CurrentText] = percent;
								if (percent > bestPercent)
								{
									bestKey = allocationKey;
									bestPercent = percent;
								}
								else if (percent == bestPercent && string.Compare(allocationKey, bestKey) < 0)
								{
									bestKey = allocationKey;
									bestPercent = percent;
								}
								percentTotal += percent;
							}
						}
					}
					if (percentTotal > ConstantProvider.GetFloat(34))
					{
						Dictionary<string, float> topShares = allocations[bestKey];
						topShares[CurrentText] = bestPercent - ConstantProvider.GetFloat(15);
						if (Math.Round(percentTotal, 0) - ConstantProvider.GetDouble(1) > ConstantProvider.GetDouble(6))
						{
							topShares[CurrentText] = topShares[CurrentText] - ConstantProvider.GetFloat(15);
						}
					}
					else if (percentTotal < ConstantProvider.GetFloat(34) && percentTotal > 0f)
					{
						Dictionary<string, float> topShares = allocations[bestKey];
						topShares[CurrentText] = bestPercent + ConstantProvider.GetFloat(15);
						if (Math.Round(percentTotal + ConstantProvider.GetFloat(15), 0) < ConstantProvider.GetDouble(6) && Math.Round(percentTotal, 0) > 0.0)
						{
							topShares[CurrentText] = topShares[CurrentText] + ConstantProvider.GetFloat(15);
						}
					}
				}
				// The copy gets a new outer dictionary, but the inner per-key dictionaries are the
				// same objects that were just rewritten.
				GroupTable.Add(StringTable.GetString(523639), new Dictionary<string, Dictionary<string, float>>(allocations));
			}
			// These ratios need the grand-total column in netTotals. Without it, work stays empty
			// and the four rate tables go into GroupTable still holding raw sums.
			Hashtable thirdRateShares = new Hashtable();
			work = new Hashtable();
			if (netTotals.ContainsKey(StringTable.GetString(334296)))
			{
				double grandTotal = NumberParser2.ParseDouble(Convert.ToString(netTotals[StringTable.GetString(334296)]));
				foreach (string totalKey in netTotals.Keys)
				{
					firstPart = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey]));
					thirdPart = firstPart / grandTotal;
					thirdPart *= ConstantProvider.GetDouble(6);
					work.Add(totalKey, thirdPart.ToString());
					// Each rate ratio is its average share over the average converted amount. The
					// primaryCount and sectionWeight scaling cancels, so 25 over 200 gives 0.125
					// times the constant. The third rate is also measured against the net total.
					if (firstRateTotals.ContainsKey(totalKey))
					{
						firstPart = NumberParser2.ParseDouble(Convert.ToString(firstRateTotals[totalKey]));
						firstPart = firstPart / primaryCount * sectionWeight;
						thirdPart = firstPart / (NumberParser2.ParseDouble(Convert.ToString(amountTotals[totalKey])) / primaryCount * sectionWeight);
						thirdPart *= ConstantProvider.GetDouble(6);
						firstRateTotals[totalKey] = thirdPart.ToString();
					}
					if (thirdRateTotals.ContainsKey(totalKey))
					{
						firstPart = NumberParser2.ParseDouble(Convert.ToString(thirdRateTotals[totalKey]));
						firstPart = firstPart / primaryCount * sectionWeight;
						thirdPart = firstPart / (NumberParser2.ParseDouble(Convert.ToString(amountTotals[totalKey])) / primaryCount * sectionWeight);
						thirdPart *= ConstantProvider.GetDouble(6);
						thirdRateTotals[totalKey] = thirdPart.ToString();
						double netValue = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey])) / primaryCount * sectionWeight;
						thirdPart = firstPart / netValue;
						thirdPart *= ConstantProvider.GetDouble(6);
						thirdRateShares.Add(totalKey, thirdPart.ToString());
					}
					if (secondRateTotals.ContainsKey(totalKey))
					{
						firstPart = NumberParser2.ParseDouble(Convert.ToString(secondRateTotals[totalKey]));
						firstPart = firstPart / primaryCount * sectionWeight;
						thirdPart = firstPart / (NumberParser2.ParseDouble(Convert.ToString(amountTotals[totalKey])) / primaryCount * sectionWeight);
						thirdPart *= ConstantProvider.GetDouble(6);
						secondRateTotals[totalKey] = thirdPart.ToString();
					}
					if (rateTotals.ContainsKey(totalKey))
					{
						firstPart = NumberParser2.ParseDouble(Convert.ToString(rateTotals[totalKey]));
						firstPart = firstPart / primaryCount * sectionWeight;
						thirdPart = firstPart / (NumberParser2.ParseDouble(Convert.ToString(amountTotals[totalKey])) / primaryCount * sectionWeight);
						thirdPart *= ConstantProvider.GetDouble(6);
						rateTotals[totalKey] = thirdPart.ToString();
					}
				}
			}
			GroupTable.Add(StringTable.GetString(520329), work);
			GroupTable.Add(StringTable.GetString(520270), firstRateTotals);
			GroupTable.Add(StringTable.GetString(520198), thirdRateTotals);
			GroupTable.Add(StringTable.GetString(522214), thirdRateShares);
			GroupTable.Add(StringTable.GetString(522162), secondRateTotals);
			GroupTable.Add(StringTable.GetString(522112), rateTotals);
			work = new Hashtable();
			// Average rate per primary item, not weighted by sectionWeight.
			foreach (string totalKey in rateSums.Keys)
			{
				double average = NumberParser2.ParseDouble(Convert.ToString(rateSums[totalKey])) / primaryCount;
				work.Add(totalKey, average.ToString());
			}
			GroupTable.Add(StringTable.GetString(522096), work);
			work = new Hashtable();
			// Example: equal average weights with average rates in the ratio 1 to 4 give
			// equivalent sizes in the ratio 2 to 1, because the size follows the square root of
			// weight over rate.
			foreach (string totalKey in weightTotals.Keys)
			{
				double averageRate = NumberParser2.ParseDouble(Convert.ToString(rateSums[totalKey])) / primaryCount;
				double average = NumberParser2.ParseDouble(Convert.ToString(weightTotals[totalKey])) / primaryCount;
				// This reverses the weight formula above: the average weight and the average
				// rate give back an equivalent size for the column.
				average = ConstantProvider.GetDouble(204) * Math.Sqrt(average / (ConstantProvider.GetDouble(77) * averageRate));
				work.Add(totalKey, average.ToString());
			}
			GroupTable.Add(StringTable.GetString(522000), work);
			work = new Hashtable();
			foreach (string totalKey in weightTotals.Keys)
			{
				double average = NumberParser2.ParseDouble(Convert.ToString(weightTotals[totalKey])) / primaryCount;
				work.Add(totalKey, average.ToString());
			}
			GroupTable.Add(StringTable.GetString(521854), work);
			work = new Hashtable();
			// The excluded averages use the same divisor primaryCount, even though they come only
			// from excluded lines.
			foreach (string totalKey in excludedRates.Keys)
			{
				double average = NumberParser2.ParseDouble(Convert.ToString(excludedRates[totalKey])) / primaryCount;
				work.Add(totalKey, average.ToString());
			}
			GroupTable.Add(StringTable.GetString(521837), work);
			work = new Hashtable();
			foreach (string totalKey in excludedWeights.Keys)
			{
				double averageRate = NumberParser2.ParseDouble(Convert.ToString(excludedRates[totalKey])) / primaryCount;
				double average = NumberParser2.ParseDouble(Convert.ToString(excludedWeights[totalKey])) / primaryCount;
				average = ConstantProvider.GetDouble(204) * Math.Sqrt(average / (ConstantProvider.GetDouble(77) * averageRate));
				work.Add(totalKey, average.ToString());
			}
			GroupTable.Add(StringTable.GetString(461641), work);
			work = new Hashtable();
			// sectionWeight appears above and below the division and cancels, so each ratio is the
			// average amount over the average rate.
			foreach (string totalKey in amountTotals.Keys)
			{
				double averageRate = NumberParser2.ParseDouble(Convert.ToString(rateSums[totalKey])) / primaryCount;
				double ratio = NumberParser2.ParseDouble(Convert.ToString(amountTotals[totalKey])) / primaryCount * sectionWeight / (averageRate * sectionWeight);
				work.Add(totalKey, ratio.ToString());
			}
			GroupTable.Add(StringTable.GetString(461628), work);
			work = new Hashtable();
			foreach (string totalKey in netTotals.Keys)
			{
				double averageRate = NumberParser2.ParseDouble(Convert.ToString(rateSums[totalKey])) / primaryCount;
				double ratio = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey])) / primaryCount * sectionWeight / (averageRate * sectionWeight);
				work.Add(totalKey, ratio.ToString());
			}
			GroupTable.Add(StringTable.GetString(461542), work);
			work = new Hashtable();
			// These are raw rate sums divided by sectionWeight, without the primaryCount average.
			foreach (string totalKey in rateSums.Keys)
			{
				double ratio = NumberParser2.ParseDouble(Convert.ToString(rateSums[totalKey])) / sectionWeight;
				work.Add(totalKey, ratio.ToString());
			}
			GroupTable.Add(StringTable.GetString(461504), work);
			work = new Hashtable();
			foreach (string totalKey in excludedRates.Keys)
			{
				double ratio = NumberParser2.ParseDouble(Convert.ToString(excludedRates[totalKey])) / sectionWeight;
				work.Add(totalKey, ratio.ToString());
			}
			GroupTable.Add(StringTable.GetString(461469), work);
			work = new Hashtable();
			// This is a quantity-weighted mean. Lines with rate times extended length 10 and 30
			// and quantities 2 and 4 give (20 + 120) / 40 = 3.5.
			foreach (string totalKey in baseTotals.Keys)
			{
				double scaled = NumberParser2.ParseDouble(Convert.ToString(scaledBaseTotals[totalKey])) / primaryCount;
				double total = NumberParser2.ParseDouble(Convert.ToString(baseTotals[totalKey])) / primaryCount;
				double ratio = scaled / total;
				work.Add(totalKey, ratio.ToString());
			}
			GroupTable.Add(StringTable.GetString(461448), work);
			work = new Hashtable();
			// This is the mean of scanValue minus the offset, weighted by rate times net length.
			// Weights 1 and 3 with offsets 2 and 6 give (2 + 18) / 4 = 5.
			foreach (string totalKey in netFactorTotals.Keys)
			{
				double adjusted = NumberParser2.ParseDouble(Convert.ToString(adjustedNetTotals[totalKey])) / primaryCount;
				double total = NumberParser2.ParseDouble(Convert.ToString(netFactorTotals[totalKey])) / primaryCount;
				double ratio = adjusted / total;
				work.Add(totalKey, ratio.ToString());
			}
			GroupTable.Add(StringTable.GetString(461421), work);
			work = new Hashtable();
			// In the alternate mode each column stores net total per unit factor. The same factor
			// total is also added into Options.SectionAllocations under section,
			// SortField-separator-KeyField, group label and column, so repeated calls accumulate.
			if (Options.ReportMode == StringTable.GetString(331947) && Options.UseAlternate)
			{
				foreach (string totalKey in unitFactors.Keys)
				{
					double factorTotal = NumberParser2.ParseDouble(Convert.ToString(unitFactors[totalKey])) / primaryCount * sectionWeight;
					double netTotal = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey])) / primaryCount * sectionWeight;
					double ratio = netTotal / factorTotal;
					work.Add(totalKey, ratio.ToString());
					string allocationKey = SortField + StringTable.GetString(332752) + KeyField;
					if (!Options.SectionAllocations.ContainsKey(sectionKey))
					{
						Options.SectionAllocations.Add(sectionKey, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
					}
					if (!Options.SectionAllocations[sectionKey].ContainsKey(allocationKey))
					{
						Options.SectionAllocations[sectionKey].Add(allocationKey, new Dictionary<string, Dictionary<string, double>>());
					}
					if (!Options.SectionAllocations[sectionKey][allocationKey].ContainsKey(groupLabel))
					{
						Options.SectionAllocations[sectionKey][allocationKey].Add(groupLabel, new Dictionary<string, double>());
					}
					if (Options.SectionAllocations[sectionKey][allocationKey][groupLabel].ContainsKey(totalKey))
					{
						Dictionary<string, double> target = Options.SectionAllocations[sectionKey][allocationKey][groupLabel];
						target[totalKey] = target[totalKey] + factorTotal;
					}
					else
					{
						Options.SectionAllocations[sectionKey][allocationKey][groupLabel].Add(totalKey, factorTotal);
					}
					// When there is a single row key that differs from the current label, as on
					// the whole-section call, the factor total is also recorded under that row's
					// key.
					if (RowKeys.Count == 1 && Convert.ToString(RowKeys[0]) != groupLabel)
					{
						string firstRowKey = Convert.ToString(RowKeys[0]);
						if (!Options.SectionAllocations.ContainsKey(sectionKey))
						{
							Options.SectionAllocations.Add(sectionKey, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
						}
						if (!Options.SectionAllocations[sectionKey].ContainsKey(allocationKey))
						{
							Options.SectionAllocations[sectionKey].Add(allocationKey, new Dictionary<string, Dictionary<string, double>>());
						}
						if (!Options.SectionAllocations[sectionKey][allocationKey].ContainsKey(firstRowKey))
						{
							Options.SectionAllocations[sectionKey][allocationKey].Add(firstRowKey, new Dictionary<string, double>());
						}
						if (Options.SectionAllocations[sectionKey][allocationKey][firstRowKey].ContainsKey(totalKey))
						{
							Dictionary<string, double> target = Options.SectionAllocations[sectionKey][allocationKey][firstRowKey];
							target[totalKey] = target[totalKey] + factorTotal;
						}
						else
						{
							Options.SectionAllocations[sectionKey][allocationKey][firstRowKey].Add(totalKey, factorTotal);
						}
					}
				}
			}
			else
			{
				// Outside the alternate mode, each column stores the gross amount less the first
				// and third shares, divided by the average count total and formatted with a fixed
				// pattern.
				foreach (string totalKey in grossTotals.Keys)
				{
					double countValue = NumberParser2.ParseDouble(Convert.ToString(countTotals[totalKey])) / primaryCount;
					double gross = NumberParser2.ParseDouble(Convert.ToString(grossTotals[totalKey])) / primaryCount;
					double firstShare = NumberParser2.ParseDouble(Convert.ToString(firstShares[totalKey])) / primaryCount;
					double thirdShare = NumberParser2.ParseDouble(Convert.ToString(thirdShares[totalKey])) / primaryCount;
					gross = (gross - firstShare - thirdShare) / countValue;
					work.Add(totalKey, NumberParser2.FormatDouble(gross, StringTable.GetString(462418)));
				}
			}
			GroupTable.Add(StringTable.GetString(462387), work);
			work = new Hashtable();
			// Amount per unit factor in the alternate mode, otherwise average amount per average
			// count total.
			if (Options.ReportMode == StringTable.GetString(331947) && Options.UseAlternate)
			{
				foreach (string totalKey in unitFactors.Keys)
				{
					double factorTotal = NumberParser2.ParseDouble(Convert.ToString(unitFactors[totalKey])) / primaryCount * sectionWeight;
					double amountTotal = NumberParser2.ParseDouble(Convert.ToString(amountTotals[totalKey])) / primaryCount * sectionWeight;
					double ratio = amountTotal / factorTotal;
					work.Add(totalKey, ratio.ToString());
				}
			}
			else
			{
				foreach (string totalKey in amountTotals.Keys)
				{
					double countValue = NumberParser2.ParseDouble(Convert.ToString(countTotals[totalKey])) / primaryCount;
					double amountTotal = NumberParser2.ParseDouble(Convert.ToString(amountTotals[totalKey])) / primaryCount;
					double ratio = amountTotal / countValue;
					work.Add(totalKey, ratio.ToString());
				}
			}
			GroupTable.Add(StringTable.GetString(462280), work);
			work = new Hashtable();
			// Raw count total over raw unit-factor total. No averaging is needed because both
			// sides share the same divisor.
			foreach (string totalKey in countTotals.Keys)
			{
				double countValue = NumberParser2.ParseDouble(Convert.ToString(countTotals[totalKey]));
				double factorTotal = NumberParser2.ParseDouble(Convert.ToString(factorTotals[totalKey]));
				double ratio = countValue / factorTotal;
				work.Add(totalKey, ratio.ToString());
			}
			GroupTable.Add(StringTable.GetString(462205), work);
			work = new Hashtable();
			// Every net column gets a threshold percentage, and a column with no threshold entry
			// gets 0.
			foreach (string totalKey in netTotals.Keys)
			{
				double part = 0.0;
				if (thresholdTotals.ContainsKey(totalKey))
				{
					part = NumberParser2.ParseDouble(Convert.ToString(thresholdTotals[totalKey]));
				}
				double total = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey]));
				double percent = part / total * ConstantProvider.GetDouble(6);
				work.Add(totalKey, percent.ToString());
			}
			GroupTable.Add(StringTable.GetString(462163), work);
			if (Options.ReportMode == StringTable.GetString(331947))
			{
				work = new Hashtable();
				foreach (string totalKey in optionalThresholdTotals.Keys)
				{
					// Only the listed key and columns that are neither known aliases nor the grand
					// total get a percentage. The rest get a fixed placeholder string.
					if (totalKey == StringTable.GetString(462147) || (!CultureTags.IsKnownAlias(totalKey) && totalKey != StringTable.GetString(334296)))
					{
						double part = 0.0;
						if (optionalThresholdTotals.ContainsKey(totalKey))
						{
							part = NumberParser2.ParseDouble(Convert.ToString(optionalThresholdTotals[totalKey]));
						}
						double total = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey]));
						double percent = part / total * ConstantProvider.GetDouble(6);
						work.Add(totalKey, percent.ToString());
					}
					else
					{
						work.Add(totalKey, StringTable.GetString(459758));
					}
				}
				GroupTable.Add(StringTable.GetString(459611), work);
			}
			// Group percentages are written only for columns where that filter added something, so
			// those tables can have fewer keys than netTotals.
			work = new Hashtable();
			foreach (string totalKey in netTotals.Keys)
			{
				double total = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey]));
				if (firstGroupTotals.ContainsKey(totalKey))
				{
					double part = NumberParser2.ParseDouble(Convert.ToString(firstGroupTotals[totalKey]));
					double percent = part / total * ConstantProvider.GetDouble(6);
					work.Add(totalKey, percent.ToString());
				}
			}
			GroupTable.Add(StringTable.GetString(459580), work);
			work = new Hashtable();
			foreach (string totalKey in netTotals.Keys)
			{
				double total = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey]));
				if (secondGroupTotals.ContainsKey(totalKey))
				{
					double part = NumberParser2.ParseDouble(Convert.ToString(secondGroupTotals[totalKey]));
					double percent = part / total * ConstantProvider.GetDouble(6);
					work.Add(totalKey, percent.ToString());
				}
			}
			GroupTable.Add(StringTable.GetString(459553), work);
			work = new Hashtable();
			foreach (string totalKey in netTotals.Keys)
			{
				double total = NumberParser2.ParseDouble(Convert.ToString(netTotals[totalKey]));
				if (thirdGroupTotals.ContainsKey(totalKey))
				{
					double part = NumberParser2.ParseDouble(Convert.ToString(thirdGroupTotals[totalKey]));
					double percent = part / total * ConstantProvider.GetDouble(6);
					work.Add(totalKey, percent.ToString());
				}
			}
			GroupTable.Add(StringTable.GetString(459519), work);
			work = new Hashtable();
			// Attribute and size-match shares are measured against netAmounts, which receives the
			// same net amount per line as netTotals.
			foreach (string totalKey in firstAttributeTotals.Keys)
			{
				double part = NumberParser2.ParseDouble(Convert.ToString(firstAttributeTotals[totalKey]));
				double total = NumberParser2.ParseDouble(Convert.ToString(netAmounts[totalKey]));
				double percent = part / total * ConstantProvider.GetDouble(6);
				work.Add(totalKey, percent.ToString());
			}
			GroupTable.Add(StringTable.GetString(459486), work);
			work = new Hashtable();
			foreach (string totalKey in secondAttributeTotals.Keys)
			{
				double part = NumberParser2.ParseDouble(Convert.ToString(secondAttributeTotals[totalKey]));
				double total = NumberParser2.ParseDouble(Convert.ToString(netAmounts[totalKey]));
				double percent = part / total * ConstantProvider.GetDouble(6);
				work.Add(totalKey, percent.ToString());
			}
			GroupTable.Add(StringTable.GetString(449513), work);
			work = new Hashtable();
			foreach (string totalKey in specialAttributeTotals.Keys)
			{
				double part = NumberParser2.ParseDouble(Convert.ToString(specialAttributeTotals[totalKey]));
				double total = NumberParser2.ParseDouble(Convert.ToString(netAmounts[totalKey]));
				double percent = part / total * ConstantProvider.GetDouble(6);
				work.Add(totalKey, percent.ToString());
			}
			GroupTable.Add(StringTable.GetString(459423), work);
			work = new Hashtable();
			foreach (string totalKey in sizeMatchTotals.Keys)
			{
				double part = NumberParser2.ParseDouble(Convert.ToString(sizeMatchTotals[totalKey]));
				double total = NumberParser2.ParseDouble(Convert.ToString(netAmounts[totalKey]));
				double percent = part / total * ConstantProvider.GetDouble(6);
				work.Add(totalKey, percent.ToString());
			}
			GroupTable.Add(StringTable.GetString(459394), work);
			work = new Hashtable();
			// Charge ratios are filled only in the charge mode. In other modes an empty table is
			// still added under the same key.
			if (Options.ReportMode == StringTable.GetString(393323))
			{
				foreach (string totalKey in netTotals.Keys)
				{
					// KeyField decides for the whole page: the special category reads the special
					// tables, and all others sum charges and amounts over the three statuses.
					if (CultureTags.NormalizeCulture(KeyField) == StringTable.GetString(400579))
					{
						double amountSum = 0.0;
						double chargeTotal = 0.0;
						amountSum += NumberParser2.ParseDouble(Convert.ToString(specialAmounts[totalKey]));
						chargeTotal += NumberParser2.ParseDouble(Convert.ToString(specialCharges[totalKey]));
						double ratio = chargeTotal / amountSum;
						work.Add(totalKey, ratio.ToString());
					}
					else
					{
						double chargeTotal = 0.0;
						double amountSum = 0.0;
						foreach (string statusKey in chargesByStatus.Keys)
						{
							nested = chargesByStatus[statusKey];
							if (nested.ContainsKey(totalKey))
							{
								chargeTotal += NumberParser2.ParseDouble(Convert.ToString(nested[totalKey]));
							}
							nested = amountsByStatus[statusKey];
							if (nested.ContainsKey(totalKey))
							{
								amountSum += NumberParser2.ParseDouble(Convert.ToString(nested[totalKey]));
							}
						}
						double ratio = chargeTotal / amountSum;
						work.Add(totalKey, ratio.ToString());
					}
				}
			}
			GroupTable.Add(StringTable.GetString(459297), work);
			work = new Hashtable();
			// For the low and high tables, the special category writes a ratio only for columns
			// that have a low or high amount. The status path writes one for every net column.
			foreach (string totalKey in netTotals.Keys)
			{
				if (CultureTags.NormalizeCulture(KeyField) == StringTable.GetString(400579))
				{
					if (lowSpecialAmounts.ContainsKey(totalKey))
					{
						double amountSum = 0.0;
						double chargeTotal = 0.0;
						amountSum += NumberParser2.ParseDouble(Convert.ToString(lowSpecialAmounts[totalKey]));
						chargeTotal += NumberParser2.ParseDouble(Convert.ToString(lowSpecialCharges[totalKey]));
						double ratio = chargeTotal / amountSum;
						work.Add(totalKey, ratio.ToString());
					}
				}
				else
				{
					double chargeTotal = 0.0;
					double amountSum = 0.0;
					foreach (string statusKey in lowChargesByStatus.Keys)
					{
						nested = lowChargesByStatus[statusKey];
						if (nested.ContainsKey(totalKey))
						{
							chargeTotal += NumberParser2.ParseDouble(Convert.ToString(nested[totalKey]));
						}
						nested = lowAmountsByStatus[statusKey];
						if (nested.ContainsKey(totalKey))
						{
							amountSum += NumberParser2.ParseDouble(Convert.ToString(nested[totalKey]));
						}
					}
					double ratio = chargeTotal / amountSum;
					work.Add(totalKey, ratio.ToString());
				}
			}
			GroupTable.Add(StringTable.GetString(459048), work);
			work = new Hashtable();
			foreach (string totalKey in netTotals.Keys)
			{
				if (CultureTags.NormalizeCulture(KeyField) == StringTable.GetString(400579))
				{
					if (highSpecialAmounts.ContainsKey(totalKey))
					{
						double amountSum = 0.0;
						double chargeTotal = 0.0;
						amountSum += NumberParser2.ParseDouble(Convert.ToString(highSpecialAmounts[totalKey]));
						chargeTotal += NumberParser2.ParseDouble(Convert.ToString(highSpecialCharges[totalKey]));
						double ratio = chargeTotal / amountSum;
						work.Add(totalKey, ratio.ToString());
					}
				}
				else
				{
					double chargeTotal = 0.0;
					double amountSum = 0.0;
					foreach (string statusKey in highChargesByStatus.Keys)
					{
						nested = highChargesByStatus[statusKey];
						if (nested.ContainsKey(totalKey))
						{
							chargeTotal += NumberParser2.ParseDouble(Convert.ToString(nested[totalKey]));
						}
						nested = highAmountsByStatus[statusKey];
						if (nested.ContainsKey(totalKey))
						{
							amountSum += NumberParser2.ParseDouble(Convert.ToString(nested[totalKey]));
						}
					}
					double ratio = chargeTotal / amountSum;
					work.Add(totalKey, ratio.ToString());
				}
			}
			GroupTable.Add(StringTable.GetString(458961), work);
			// checked makes an overflowing item count throw OverflowException instead of wrapping.
			pageNumber = checked(primaryCount + otherCount);
		}
		// This runs even when no items load. The two fixed columns are taken out, the rest are
		// sorted, and inserting both at index 0 puts the first fixed column ahead of the second.
		Columns.Remove(StringTable.GetString(334296));
		Columns.Remove(StringTable.GetString(335302));
		Columns.Sort();
		Columns.Insert(0, StringTable.GetString(335302));
		Columns.Insert(0, StringTable.GetString(334296));
	}

	/// <summary>Adds amount to the number held under key, which starts from 0 (as ReportBuilder4.AccumulateValue).</summary>
	private void AddToTotal(ref Hashtable totals, string key, double amount) => totals[key] = (totals.ContainsKey(key) ? Convert.ToDouble(totals[key]) : 0.0) + amount;

	/// <summary>The twin ReportBuilder4.CollectEntries, called with the same model filters (FirstGroupFilter, SecondGroupFilter, ThirdGroupFilter); lineId has no slot there.</summary>
	private void AddGroupTotal(Hashtable filter, ref Hashtable totals, string itemId, string itemKind, string sectionKey, string itemCode, string selectedKey, string itemStatus, string unitCode, double baseRate, string columnKey, string lineId, float fixedRate) => new ReportBuilder4 { Layout = Options, Finder = templateReader }.AddGroupTotal(filter, ref totals, itemId, itemKind, sectionKey, itemCode, selectedKey, itemStatus, unitCode, baseRate, columnKey, fixedRate);
}
