/*
 * Builds one report column for a store as keyed tables of per-item totals, ratios and counts in
 * SectionData. For each distinct group key it takes a weight from the store's scenario periods,
 * loads the group's rows with their history, item and order records, and accumulates per-item
 * amounts, rates and deductions in per-group hashtables. When a group ends, those tables are
 * scaled by its weight and row counts into running totals and cleared. After the last group,
 * columnIndex is advanced and the totals become the output tables. A call at columnIndex 0 sums
 * every period; later calls use the period at columnIndex - 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class LedgerRowBuilder
{
	/// <summary>
	/// When Context.dqh has no entry for pStoreCode, the method returns with SectionData empty,
	/// rowHeight at zero and columnIndex unchanged, because the clearing happens before that check
	/// and the increment after the group loop. Otherwise each call replaces SectionData with
	/// exactly one column's tables, so the results of a call are gone at the next call unless the
	/// caller keeps them.
	/// </summary>
	internal void FillReport(string pStoreCode, string pMixStr)
	{
		// resultRows receives the group's rows. lookupList is the output of nearly every other
		// repository load, so each read of it sees whatever the latest load left there.
		ArrayList resultRows = new ArrayList();
		ArrayList lookupList = new ArrayList();
		ArrayList recordList;
		ArrayList keyList;
		ArrayList record;
		Hashtable hash;
		Hashtable subHash;
		// Most tables without the scaled prefix hold values for the current group and are cleared
		// when it ends. The region and status allocation tables, unitRateSum, altRateByItem and
		// qtyAverage are not cleared between groups. The scaled tables collect every group's
		// contribution and feed the output tables.
		Hashtable deductionCByItem = new Hashtable();
		Hashtable deductionAByItem = new Hashtable();
		Hashtable deductionTotalByItem = new Hashtable();
		Hashtable scaledDeductionC = new Hashtable();
		Hashtable scaledDeductionA = new Hashtable();
		Hashtable scaledDeductionTotal = new Hashtable();
		Hashtable unitDeductionA = new Hashtable();
		Hashtable unitDeductionC = new Hashtable();
		Hashtable scaledUnitDeductionA = new Hashtable();
		Hashtable scaledUnitDeductionC = new Hashtable();
		Hashtable unitAmountByItem = new Hashtable();
		Hashtable scaledUnitAmount = new Hashtable();
		Hashtable qtyCharge = new Hashtable();
		Hashtable remainingCharge = new Hashtable();
		Hashtable adjustedCharge = new Hashtable();
		Hashtable extendedCharge = new Hashtable();
		Hashtable scaledQtyCharge = new Hashtable();
		Hashtable scaledRemainingCharge = new Hashtable();
		Hashtable scaledAdjustedCharge = new Hashtable();
		Hashtable scaledExtendedCharge = new Hashtable();
		Hashtable lineRateByItem = new Hashtable();
		Hashtable scaledLineRate = new Hashtable();
		Hashtable recordsA = new Hashtable();
		Hashtable recordsB = new Hashtable();
		Hashtable recordsC = new Hashtable();
		Hashtable scaledRecordsA = new Hashtable();
		Hashtable scaledRecordsB = new Hashtable();
		Hashtable scaledRecordsC = new Hashtable();
		// The region tables are keyed by item code, separator and the opf form of the 305214
		// detail field. They are filled only for items whose normalized code is 309564, in
		// ReportMode 309637, for rows treated as owned by the store.
		Hashtable baseByRegion = new Hashtable();
		Hashtable allocByRegion = new Hashtable();
		Hashtable baseLowByRegion = new Hashtable();
		Hashtable allocLowByRegion = new Hashtable();
		Hashtable baseHighByRegion = new Hashtable();
		Hashtable allocHighByRegion = new Hashtable();
		Hashtable grossByItem = new Hashtable();
		Hashtable scaledGross = new Hashtable();
		Hashtable netByItem = new Hashtable();
		Hashtable scaledNet = new Hashtable();
		Hashtable netGroupA = new Hashtable();
		Hashtable scaledNetGroupA = new Hashtable();
		Hashtable netGroupB = new Hashtable();
		Hashtable scaledNetGroupB = new Hashtable();
		Hashtable netRecheck = new Hashtable();
		Hashtable scaledNetRecheck = new Hashtable();
		Hashtable unitRateSum = new Hashtable();
		Hashtable unitRateByItem = new Hashtable();
		Hashtable scaledUnitRate = new Hashtable();
		Hashtable altRateByItem = new Hashtable();
		Hashtable scaledUnitRateShare = new Hashtable();
		Hashtable scaledAltRate = new Hashtable();
		Hashtable unitRateShare = new Hashtable();
		Hashtable altRateShare = new Hashtable();
		Hashtable rate2Share = new Hashtable();
		Hashtable scaledRate2 = new Hashtable();
		Hashtable altRate2 = new Hashtable();
		Hashtable scaledAltRate2 = new Hashtable();
		Hashtable detailRow = new Hashtable();
		Hashtable attrAShare = new Hashtable();
		Hashtable scaledAttrA = new Hashtable();
		Hashtable attrBShare = new Hashtable();
		Hashtable scaledAttrB = new Hashtable();
		Hashtable attrBExtra = new Hashtable();
		Hashtable scaledAttrBExtra = new Hashtable();
		Hashtable attrCShare = new Hashtable();
		Hashtable scaledAttrC = new Hashtable();
		Hashtable configShare = new Hashtable();
		Hashtable scaledConfig = new Hashtable();
		Hashtable netForShares = new Hashtable();
		Hashtable scaledNetForShares = new Hashtable();
		Hashtable qtyAverage = new Hashtable();
		Hashtable statusGroupA = new Hashtable();
		Hashtable scaledStatusGroupA = new Hashtable();
		Hashtable statusGroupB = new Hashtable();
		Hashtable scaledStatusGroupB = new Hashtable();
		Hashtable levelShare = new Hashtable();
		Hashtable scaledLevelShare = new Hashtable();
		Hashtable scaledConfigAlt = new Hashtable();
		// Each of the six status dictionaries gets one inner table for each of the keys 229145,
		// 229137 and 229129, added below. Indexing them with any other statusKey throws
		// KeyNotFoundException, so rows that reach the per-line allocation need ResolveStatus to
		// return one of those three.
		SortedDictionary<string, Hashtable> allocByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> baseByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> allocLowByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> allocHighByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> baseLowByStatus = new SortedDictionary<string, Hashtable>();
		SortedDictionary<string, Hashtable> baseHighByStatus = new SortedDictionary<string, Hashtable>();
		// chargeBreakdown is filled by RuleEvaluator.AllocateCharges for one group and cleared
		// after it. chargeTotals sums the scaled shares per charge key and column text across
		// groups, and is later rewritten as integer percents.
		SortedDictionary<string, Dictionary<string, float>> chargeBreakdown = new SortedDictionary<string, Dictionary<string, float>>();
		SortedDictionary<string, Dictionary<string, float>> chargeTotals = new SortedDictionary<string, Dictionary<string, float>>();
		// scenario holds the dictionary last returned by BuildTertiaryBreakdown. Its 309624 entry
		// replaces the amount, and its 314524, 314486 and 318543 entries supply rate2, the unit
		// rate and factor.
		Dictionary<string, double> scenario = new Dictionary<string, double>();
		string query = "";
		string statusCode = "";
		string rowId = "";
		string unitFlag = "";
		string entryType = "";
		string itemCode = "";
		string sizeText = "";
		string groupKey;
		string levelText = "";
		string lineNo = "";
		string qtyText = "";
		string ownerCode = "";
		string attrA = "";
		string attrB = "";
		string attrC = "";
		string statusKey = "";
		string flags = "";
		string categoryLabel = "";
		string modeCode = "";
		string periodKey = "";
		// callerMix keeps the argument so that pMixStr can be put back after row values overwrite
		// it.
		string callerMix = pMixStr;
		// countMatched, countExtra, totalTypeA and totalTypeB run over all groups and feed the
		// count tables at the end. countTypeA and countTypeB are reset only when a group's row
		// query loads; if it fails, they keep the previous group's values. groupTypeACount is
		// reset at the start of every group.
		int countMatched = 0;
		int countExtra = 0;
		int countTypeA = 0;
		int countTypeB = 0;
		int totalTypeA = 0;
		int totalTypeB = 0;
		int groupTypeACount = 0;
		// ownedQtySum and ownedCount cover rows whose history owner already is the store. qtySum
		// covers every row that passes both lookups. All three are reset per group and give the
		// 320690 quantity average.
		int levelValue = 0;
		int ownedQty = 0;
		int ownedCount = 0;
		int ownedQtySum = 0;
		int qtySum = 0;
		// baseRate, unitFlag, entryType, levelText and overrideValue are assigned only when a key
		// test passes. When it fails, each keeps the value from an earlier row.
		double baseRate = 0;
		double size = 0;
		double factor = 1;
		double amount = 0;
		double rate2 = 0;
		double partA = 0;
		double partB = 0;
		double partC = 0;
		double pctA = 0;
		double pctB = 0;
		double pctC = 0;
		double multiplier = 1;
		double unitFactor = 0;
		double scanResult = 0;
		double lineAmount = 0;
		double allocSum = 0;
		// weight is the current group's column weight. rowHeight sums it over the groups that
		// reach the scaling step and later becomes totalWeight, the divisor for several output
		// tables.
		float weight = 0f;
		float totalWeight = 0f;
		float groupWeight = 0f;
		float overrideValue = 0f;
		float recordCount;
		StatusResolver resolver = new StatusResolver();
		CultureTags cultureTags = new CultureTags();
		ScenarioCalculator calculator = new ScenarioCalculator();
		MeasurementSet measurements = new MeasurementSet();

		// The helpers are wired to Context and Repository before the loops. cultureTags supplies
		// share tables, factors and charges for each record, and calculator supplies the scenario
		// breakdown.
		measurements.ScanModel = Context;
		cultureTags.Context = Context;
		cultureTags.Helper = Repository;
		// Every call starts from an empty SectionData and a zero rowHeight, so nothing from the
		// previous column carries into this one.
		SectionData.Clear();
		rowHeight = 0f;
		// The SortedDictionary keeps these three status keys in sorted order, which fixes the
		// order in which the later status loops add them up.
		allocByStatus.Add(StringTable.GetString(229145), new Hashtable());
		allocByStatus.Add(StringTable.GetString(229137), new Hashtable());
		allocByStatus.Add(StringTable.GetString(229129), new Hashtable());
		baseByStatus.Add(StringTable.GetString(229145), new Hashtable());
		baseByStatus.Add(StringTable.GetString(229137), new Hashtable());
		baseByStatus.Add(StringTable.GetString(229129), new Hashtable());
		allocLowByStatus.Add(StringTable.GetString(229145), new Hashtable());
		allocLowByStatus.Add(StringTable.GetString(229137), new Hashtable());
		allocLowByStatus.Add(StringTable.GetString(229129), new Hashtable());
		allocHighByStatus.Add(StringTable.GetString(229145), new Hashtable());
		allocHighByStatus.Add(StringTable.GetString(229137), new Hashtable());
		allocHighByStatus.Add(StringTable.GetString(229129), new Hashtable());
		baseLowByStatus.Add(StringTable.GetString(229145), new Hashtable());
		baseLowByStatus.Add(StringTable.GetString(229137), new Hashtable());
		baseLowByStatus.Add(StringTable.GetString(229129), new Hashtable());
		baseHighByStatus.Add(StringTable.GetString(229145), new Hashtable());
		baseHighByStatus.Add(StringTable.GetString(229137), new Hashtable());
		baseHighByStatus.Add(StringTable.GetString(229129), new Hashtable());

		// columnIndex 0 is the column that totals every period; higher values each select one
		// period from columnKeys.
		if (columnIndex == 0)
		{
			columnKeys.Clear();
		}
		if (!Context.dqh.ContainsKey(pStoreCode))
		{
			return;
		}
		// pageStarts and columnKeys are rebuilt on each call from the store's period keys in
		// sorted order. A call at columnIndex N therefore reads period columnKeys[N - 1]: with
		// three periods, columnIndex 2 uses the second one.
		pageStarts.Clear();
		columnKeys.Clear();
		if (Context.ScenarioResults.ContainsKey(pStoreCode))
		{
			SortedDictionary<string, Hashtable> periods = (SortedDictionary<string, Hashtable>)Context.ScenarioResults[pStoreCode];
			foreach (string period in periods.Keys)
			{
				pageStarts.Add(period);
				columnKeys.Add(period);
			}
		}

		// keyList collects the distinct 301803 values of every item from an unfiltered load, in
		// order of first appearance. Items keyed X, Y, X give [X, Y], and each entry is one group.
		// If the load fails, keyList is empty, no group runs, and only the output tables are
		// built.
		keyList = new ArrayList();
		if (Repository.LoadItems(ref lookupList, "", ""))
		{
			for (int i = 0; i < lookupList.Count; i++)
			{
				hash = (Hashtable)lookupList[i];
				if (!keyList.Contains(Convert.ToString(hash[StringTable.GetString(301803)])))
				{
					keyList.Add(Convert.ToString(hash[StringTable.GetString(301803)]));
				}
			}
		}

		for (int groupIndex = 0; groupIndex < keyList.Count; groupIndex++)
		{
			groupKey = Convert.ToString(keyList[groupIndex]);
			pMixStr = callerMix;
			// These per-group counters and share tables start empty for each group. ownedQtySum
			// and ownedCount were also reset at the end of the previous group.
			unitRateShare.Clear();
			rate2Share.Clear();
			altRateShare.Clear();
			groupTypeACount = 0;
			ownedCount = 0;
			qtySum = 0;
			weight = 0f;
			// In the all-periods column the weight is the sum of the group's value over every
			// period, so values 2 and 3 give 5. In a period column only that period's value
			// counts, and a group missing from that period is skipped without touching any table.
			if (columnIndex == 0)
			{
				if (Context.ScenarioResults.ContainsKey(pStoreCode))
				{
					SortedDictionary<string, Hashtable> periods = (SortedDictionary<string, Hashtable>)Context.ScenarioResults[pStoreCode];
					for (int c = 0; c < columnKeys.Count; c++)
					{
						hash = periods[Convert.ToString(columnKeys[c])];
						if (hash.ContainsKey(groupKey))
						{
							weight += NumberParser2.ParseFloat(Convert.ToString(hash[groupKey]));
						}
					}
				}
			}
			else
			{
				// columnIndex 1 reads columnKeys[0]. periodKey is passed on to
				// BuildTertiaryBreakdown and BuildRecord, and it stays empty in the all-periods
				// column.
				hash = ((SortedDictionary<string, Hashtable>)Context.ScenarioResults[pStoreCode])[Convert.ToString(columnKeys[columnIndex - 1])];
				periodKey = Convert.ToString(columnKeys[columnIndex - 1]);
				if (!hash.ContainsKey(groupKey))
				{
					continue;
				}
				weight = NumberParser2.ParseFloat(Convert.ToString(hash[groupKey]));
			}
			// Every group that gets this far adds to rowHeight, including a group whose row query
			// then loads nothing.
			rowHeight += weight;
			groupWeight = 0f;
			// groupWeight is the sum of every value stored for the group in GroupPresets, or 1 when that
			// sum is 0. It is used only inside the scaling factor groupWeight * (weight /
			// groupWeight).
			if (Context.GroupPresets.ContainsKey(groupKey))
			{
				hash = (Hashtable)Context.GroupPresets[groupKey];
				foreach (string k in hash.Keys)
				{
					groupWeight += NumberParser2.ParseFloat(Convert.ToString(hash[k]));
				}
			}

			if (groupWeight == 0f)
			{
				groupWeight = 1f;
			}
			// The row query joins StringTable fragments with groupKey and the caller's mix value.
			query = string.Concat(new string[] { StringTable.GetString(301772), groupKey, StringTable.GetString(301763), pMixStr, StringTable.GetString(301734) });
			if (Repository.LoadItems(ref resultRows, query, ""))
			{
				countTypeA = 0;
				countTypeB = 0;
				for (int i = 0; i < resultRows.Count; i++)
				{
					// currentRow and lookupRow are class fields. currentRow holds the group row
					// here, and the item row from the second lookup replaces it.
					currentRow = (Hashtable)resultRows[i];
					rowId = Convert.ToString(currentRow[StringTable.GetString(301718)]);
					query = StringTable.GetString(301681) + rowId;
					// A row with no history entry is skipped before any counter changes.
					if (!Repository.LoadHistory(ref lookupList, query) || lookupList.Count <= 0)
					{
						continue;
					}
					lookupRow = (Hashtable)lookupList[0];
					ownerCode = Convert.ToString(lookupRow[StringTable.GetString(301666)]);
					ownedQty = NumberParser2.ParseInt(Convert.ToString(lookupRow[StringTable.GetString(301573)]));
					// A negative quantity is made positive. The checked multiplication makes
					// int.MinValue throw OverflowException instead of staying negative.
					if (ownedQty < 0)
					{
						ownedQty = checked(ownedQty * -1);
					}
					bool found = false;
					// A row owned by another store is treated as the store's own when any of the
					// store's periods lists this group. In that case ownerCode is set to
					// pStoreCode, which lets the per-line allocation run for the row. Such rows do
					// not add to ownedCount or ownedQtySum; only rows whose history owner already
					// equals the store do.
					if (pStoreCode != ownerCode)
					{
						if (Context.ScenarioResults.ContainsKey(pStoreCode))
						{
							SortedDictionary<string, Hashtable> periods = (SortedDictionary<string, Hashtable>)Context.ScenarioResults[pStoreCode];
							foreach (string period in periods.Keys)
							{
								hash = periods[period];
								foreach (string k in hash.Keys)
								{
									if (k == groupKey)
									{
										ownerCode = pStoreCode;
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
					else
					{
						ownedCount++;
						ownedQtySum += ownedQty;
					}

					// ownedCount and ownedQtySum were already updated above, even when this item
					// lookup fails and the row is skipped. qtySum counts only rows that pass this
					// lookup.
					query = string.Concat(new string[] { StringTable.GetString(301681), rowId, StringTable.GetString(301563), groupKey, StringTable.GetString(301734) });
					if (!Repository.LoadItems(ref lookupList, query, "") || lookupList.Count <= 0)
					{
						continue;
					}
					currentRow = (Hashtable)lookupList[0];
					qtySum += ownedQty;
					if (currentRow.ContainsKey(StringTable.GetString(301427)))
					{
						entryType = InputValidator.opf(Convert.ToString(currentRow[StringTable.GetString(301427)]));
					}
					if (currentRow.ContainsKey(StringTable.GetString(301315)))
					{
						levelText = Convert.ToString(currentRow[StringTable.GetString(301315)]);
					}
					// Rows of type 301307 are type A and walk their item records. Every other type
					// counts as B, including the 315756 extra entries.
					if (entryType == StringTable.GetString(301307))
					{
						countTypeA++;
						totalTypeA++;
						groupTypeACount++;
					}
					else
					{
						countTypeB++;
						totalTypeB++;
					}
					// pMixStr is overwritten with the current row's value for this row's config
					// lookups. The caller's value is restored at the start of each group and
					// after the group loop.
					pMixStr = Convert.ToString(currentRow[StringTable.GetString(301132)]);
					// levelValue is parsed even when 301315 is missing, and it drives the config
					// share test. levelText keeps its earlier value in that case.
					levelValue = NumberParser2.ParseInt(Convert.ToString(currentRow[StringTable.GetString(301315)]));
					if (lookupRow.ContainsKey(StringTable.GetString(301132)))
					{
						unitFlag = InputValidator.opf(Convert.ToString(lookupRow[StringTable.GetString(301132)]));
					}
					if (currentRow.ContainsKey(StringTable.GetString(302217)))
					{
						baseRate = NumberParser2.ParseDouble(Convert.ToString(lookupRow[StringTable.GetString(302217)]));
					}
					// overrideValue is set only when UseFixedRates is on, and it is never reset inside the
					// loops. Once it is positive, it replaces the unit rate for every later
					// record.
					if (lookupRow.ContainsKey(StringTable.GetString(299953)) && Context.UseFixedRates)
					{
						overrideValue = NumberParser2.ParseFloat(Convert.ToString(lookupRow[StringTable.GetString(299953)])) * ConstantProvider.ohe(108);
					}

					// Only type-A rows with lines in Context.ItemLines produce item amounts. Every
					// per-item amount and rate table below is filled from this loop.
					if (Context.ItemLines.ContainsKey(rowId) && entryType == StringTable.GetString(301307))
					{
						recordList = (ArrayList)Context.ItemLines[rowId];
						for (int j = 0; j < recordList.Count; j++)
						{
							// Each record holds [0] the line number, [1] the quantity, [2] the
							// item code, [3] the size and [4] the status. [5] and [6] are optional
							// extra amounts, [7] up to the second-to-last element are per-line
							// amounts, and the last element is the record's total.
							record = (ArrayList)recordList[j];
							if (record.Count <= 4)
							{
								continue;
							}
							amount = 0;
							lineNo = Convert.ToString(record[0]);
							qtyText = Convert.ToString(record[1]);
							itemCode = Convert.ToString(record[2]);
							statusCode = Convert.ToString(record[4]);
							sizeText = Convert.ToString(record[3]);
							// The minimum-size table is AlternateThresholds when the mix maps to 299929 and ReportMode is
							// 299918. Otherwise it is Thresholds. Records smaller than the item's minimum
							// are skipped entirely.
							if (ConfigReader.qhb(Context.Settings, pMixStr) == StringTable.GetString(299929) && Context.ReportMode == StringTable.GetString(299918))
							{
								if (Context.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(itemCode)))
								{
									string minSize = Convert.ToString(((Hashtable)Context.AlternateThresholds[CultureTags.NormalizeCulture(itemCode)])[StringTable.GetString(299783)]);
									if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minSize))
									{
										continue;
									}
								}
							}
							else if (Context.Thresholds.ContainsKey(CultureTags.NormalizeCulture(itemCode)))
							{
								string minSize = Convert.ToString(((Hashtable)Context.Thresholds[CultureTags.NormalizeCulture(itemCode)])[StringTable.GetString(299783)]);
								if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minSize))
								{
									continue;
								}
							}

							// itemKey is rowId, separator and line number. It is the key into
							// MappedKeys, PrimaryKeys and SecondaryKeys.
							string itemKey = rowId + StringTable.GetString(301067) + lineNo;
							// Items listed in MappedKeys collapse to one of two statuses. The four
							// statuses named here become 300829, and every other status becomes
							// 300824.
							if (Context.MappedKeys.ContainsKey(itemKey))
							{
								if (statusCode == StringTable.GetString(229129) || statusCode == StringTable.GetString(299683) || statusCode == StringTable.GetString(300834) || statusCode == StringTable.GetString(300829))
								{
									statusCode = StringTable.GetString(300829);
								}
								else
								{
									statusCode = StringTable.GetString(300824);
								}
							}
							// Records with status 300829 count only when listed in PrimaryKeys, and
							// records with status 300824 only when listed in SecondaryKeys. Every other
							// status always counts.
							bool included = (statusCode != StringTable.GetString(300829) || Context.PrimaryKeys.Contains(itemKey))
								&& (statusCode != StringTable.GetString(300824) || Context.SecondaryKeys.Contains(itemKey));
							// countMatched counts included records of groups present in
							// Context.dpr, and counts them twice when the row's unitFlag is
							// 300803. It is never reset, so it sums over all groups.
							if (Context.dpr.ContainsKey(groupKey) && included)
							{
								countMatched++;
								if (unitFlag == StringTable.GetString(300803))
								{
									countMatched++;
								}
							}

							// modeCode defaults to 300738 and becomes 305335 for three statuses.
							// The MappedKeys collapse has already run, so a mapped record that had
							// status 229129 is now 300829 and keeps the default.
							query = string.Concat(StringTable.GetString(300796), rowId, StringTable.GetString(300780), lineNo);
							modeCode = StringTable.GetString(300738);
							if (statusCode == StringTable.GetString(229129) || statusCode == StringTable.GetString(299683) || statusCode == StringTable.GetString(300834))
							{
								modeCode = StringTable.GetString(305335);
							}
							// attrA, flags, statusKey and categoryLabel start empty for each
							// record. attrB and attrC are not reset, so when the order load fails
							// they keep the last loaded values.
							attrA = "";
							flags = "";
							statusKey = "";
							categoryLabel = "";
							detailRow.Clear();
							if (Repository.LoadOrders(ref lookupList, query, "", false) && lookupList.Count > 0)
							{
								detailRow = (Hashtable)lookupList[0];
								attrA = Convert.ToString(detailRow[StringTable.GetString(305324)]).Trim();
								attrB = Convert.ToString(detailRow[StringTable.GetString(305245)]).Trim();
								attrC = Convert.ToString(detailRow[StringTable.GetString(305214)]).Trim();
								// flags gets one marker for each non-empty field, appended in the
								// order 305205, 305214, 305245, 305324. A record with only 305214
								// and 305324 set gets the 305193 marker followed by the 307188
								// marker.
								if (Convert.ToString(detailRow[StringTable.GetString(305205)]).Trim() != "")
								{
									flags = flags + StringTable.GetString(305199);
								}
								if (Convert.ToString(detailRow[StringTable.GetString(305214)]).Trim() != "")
								{
									flags = flags + StringTable.GetString(305193);
								}
								if (Convert.ToString(detailRow[StringTable.GetString(305245)]).Trim() != "")
								{
									flags = flags + StringTable.GetString(305181);
								}
								if (Convert.ToString(detailRow[StringTable.GetString(305324)]).Trim() != "")
								{
									flags = flags + StringTable.GetString(307188);
								}
								categoryLabel = CultureTags.GetCategoryLabel(itemCode, statusCode, levelText, Context.Culture);
								// statusKey and categoryLabel stay empty when the order load
								// fails.
								statusKey = resolver.ResolveStatus(detailRow, levelText, Context, categoryLabel);
							}
							// Each new item code gets a 229145 default in formatValues; an
							// existing entry is left as it is.
							if (!formatValues.ContainsKey(itemCode))
							{
								formatValues.Add(itemCode, StringTable.GetString(229145));
							}
							// factor restarts at 1 for every record, so unitFactor below uses 1.
							// Only the layout branch further down can change factor.
							factor = 1;
							size = NumberParser2.ParseDouble(sizeText);
							// The scan limit defaults to ohf(116). It is replaced by the item's
							// 307180 threshold when that value is positive, using the same choice
							// between AlternateThresholds and Thresholds as the minimum-size check
							// above.
							double scanLimit = ConstantProvider.ohf(116);
							if (ConfigReader.qhb(Context.Settings, pMixStr) == StringTable.GetString(299929) && Context.ReportMode == StringTable.GetString(299918))
							{
								if (Context.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(itemCode)))
								{
									string limitText = Convert.ToString(((Hashtable)Context.AlternateThresholds[CultureTags.NormalizeCulture(itemCode)])[StringTable.GetString(307180)]);
									if (NumberParser2.ParseFloat(limitText) > 0)
									{
										scanLimit = NumberParser2.ParseFloat(limitText);
									}
								}
							}
							else if (Context.Thresholds.ContainsKey(CultureTags.NormalizeCulture(itemCode)))
							{
								string limitText = Convert.ToString(((Hashtable)Context.Thresholds[CultureTags.NormalizeCulture(itemCode)])[StringTable.GetString(307180)]);
								if (NumberParser2.ParseFloat(limitText) > 0)
								{
									scanLimit = NumberParser2.ParseFloat(limitText);
								}
							}
							// TryMeasure writes scanResult by ref, and that value weights this
							// record's adjustedCharge further down.
							measurements.TryMeasure(itemCode, Context.Culture, size, NumberParser2.ParseDouble(qtyText), scanLimit, ref scanResult, pMixStr);
							multiplier = CultureTags.GetFactor(itemCode, groupKey, statusCode, Context);
							// unitFactor rises with baseRate and falls with the square of size, so
							// doubling size quarters it. A size of 0 makes the double division
							// give infinity or NaN rather than throw.
							unitFactor = baseRate * ConstantProvider.ohf(127) / (size * size) * factor * multiplier;
							if (overrideValue > 0f)
							{
								unitFactor = ConstantProvider.ohe(108) / overrideValue;
							}
							// lowAlloc and highAlloc split this record's charges by column value.
							// They are added per status after the line loop.
							double lowAlloc = 0;
							double highAlloc = 0;
							double unitRate;

							if (included)
							{
								// pctA, pctB and pctC are percentages from the record's share
								// table. Each is divided by ohf(6) before it reduces an amount.
								hash = cultureTags.GetShareTable(rowId, lineNo, itemCode, sizeText, statusCode, levelText);
								pctA = NumberParser2.ParseDouble(Convert.ToString(hash[StringTable.GetString(307092)]));
								pctB = NumberParser2.ParseDouble(Convert.ToString(hash[StringTable.GetString(307066)]));
								pctC = NumberParser2.ParseDouble(Convert.ToString(hash[StringTable.GetString(309677)]));
								// detailRow is reloaded with the same order query. The text fields
								// below therefore come from the record's own order row, or are
								// empty when no row loads.
								query = string.Concat(StringTable.GetString(300796), rowId, StringTable.GetString(300780), lineNo);
								detailRow.Clear();
								if (Repository.LoadOrders(ref lookupList, query, "", false) && lookupList.Count > 0)
								{
									detailRow = (Hashtable)lookupList[0];
								}
								// The per-line allocation runs only in ReportMode mode 309637, and only
								// for rows owned by this store.
								if (Context.ReportMode == StringTable.GetString(309637) && ownerCode == pStoreCode)
								{
									partB = 0;
									partA = 0;
									partC = 0;
									allocSum = 0;
									for (int li = 7; li < record.Count - 1; li++)
									{
										int position = li - 7;
										string lineKey = string.Concat(new string[] { rowId, StringTable.GetString(301067), lineNo, StringTable.GetString(301067), position.ToString() });
										lineAmount = NumberParser2.ParseDouble(Convert.ToString(record[li]));
										// In layouts 1 and 2 each line amount goes through
										// BuildTertiaryBreakdown and is replaced by its 309624
										// entry. A 300803 unitFlag first multiplies the amount by
										// ohf(8). firstColumn tells the calculator whether this is
										// the all-periods column.
										if (Context.LayoutType == 1 || Context.LayoutType == 2)
										{
											bool firstColumn = false;
											if (columnIndex == 0)
											{
												firstColumn = true;
											}
											if (unitFlag == StringTable.GetString(300803))
											{
												lineAmount *= ConstantProvider.ohf(8);
											}
											scenario.Clear();
											scenario = calculator.BuildTertiaryBreakdown(Context, firstColumn, lineAmount, baseRate, multiplier, itemCode, groupKey, statusKey, periodKey, pMixStr, ownerCode, flags, categoryLabel, modeCode, sizeText, statusCode, overrideValue);
											lineAmount = scenario[StringTable.GetString(309624)];
										}
										// The net line amount is the line amount less the three
										// percentage parts, then multiplied by unitFactor. If
										// pctA, pctB and pctC over ohf(6) are 0.1, 0.05 and 0.05,
										// a line amount of 200 leaves 200 - 20 - 10 - 10 = 160.
										partA = lineAmount * (pctA / ConstantProvider.ohf(6));
										partB = lineAmount * (pctB / ConstantProvider.ohf(6));
										partC = lineAmount * (pctC / ConstantProvider.ohf(6));
										double lineNet = lineAmount - partB - partA - partC;
										lineNet = unitFactor * lineNet;
										// The group needs a SectionCounts entry, because a missing
										// one unboxes null and throws. A count of zero makes the
										// float division infinite.
										int divisor = (int)Context.SectionCounts[groupKey];
										// The net line amount is divided by the group's SectionCounts count
										// and then multiplied by the column weight.
										lineNet = lineNet / (float)divisor * weight;
										// baseByStatus receives every line's net under the
										// record's statusKey, whether or not the line has a column
										// value.
										hash = baseByStatus[statusKey];
										AccumulateAmount(ref hash, itemCode, lineNet);
										// Only lines with a ColumnValues entry get a charge and a
										// low or high split.
										if (Context.ColumnValues.ContainsKey(lineKey))
										{
											string text1 = "";
											string text2 = "";
											string text3 = "";
											string text4 = "";
											string text5 = "";
											string text6 = "";
											if (Context.ColumnSources.ContainsKey(lineKey))
											{
												text1 = Convert.ToString(Context.ColumnSources[lineKey]);
												// A ColumnSources entry split by the separator char supplies
												// text2 from its first part and text1 from its
												// second. With no separator, the whole value stays
												// in text1.
												string[] parts = text1.Split(new char[] { (char)ConstantProvider.ohc(115) });
												if (parts.Length > 1)
												{
													text2 = parts[0];
													text1 = parts[1];
												}
											}
											// text3 to text6 come from the reloaded detailRow and
											// stay empty when it lacks the field.
											if (detailRow.ContainsKey(StringTable.GetString(301573)))
											{
												text3 = Convert.ToString(detailRow[StringTable.GetString(301573)]);
											}
											if (detailRow.ContainsKey(StringTable.GetString(301803)))
											{
												text4 = Convert.ToString(detailRow[StringTable.GetString(301803)]);
											}
											if (detailRow.ContainsKey(StringTable.GetString(305205)))
											{
												text5 = Convert.ToString(detailRow[StringTable.GetString(305205)]);
											}
											if (detailRow.ContainsKey(StringTable.GetString(301427)))
											{
												text6 = Convert.ToString(detailRow[StringTable.GetString(301427)]);
											}
											// partC is reused here for the line's column value and
											// partB for its charge. CalculateCharge gets the
											// 1-based line position li - 6 and the record length
											// less ohc(15).
											partC = NumberParser2.ParseDouble(Convert.ToString(Context.ColumnValues[lineKey]));
											partB = cultureTags.CalculateCharge(lineNet, partC, pctA, itemCode, pctC, pctB, text1, text2, qtyText, text3, text4, text5, text6, statusCode, li - 6, record.Count - ConstantProvider.ohc(15));
											allocSum += partB;
											// The column value picks the side. Below ohf(112), the
											// line's net and charge go to the low tables; at or
											// above it, they go to the high tables.
											if (partC < ConstantProvider.ohf(112))
											{
												hash = baseLowByStatus[statusKey];
												AccumulateAmount(ref hash, itemCode, lineNet);
												lowAlloc += partB;
											}
											if (partC >= ConstantProvider.ohf(112))
											{
												hash = baseHighByStatus[statusKey];
												AccumulateAmount(ref hash, itemCode, lineNet);
												highAlloc += partB;
											}
										}
									}
									// After the loop, the record's total charge and its low and
									// high parts are added per status and item. Lines without a
									// column value add nothing here.
									hash = allocByStatus[statusKey];
									AccumulateAmount(ref hash, itemCode, allocSum);
									hash = allocLowByStatus[statusKey];
									AccumulateAmount(ref hash, itemCode, lowAlloc);
									hash = allocHighByStatus[statusKey];
									AccumulateAmount(ref hash, itemCode, highAlloc);
									// Items whose normalized code is 309564 are also tallied by
									// region, keyed by item code, separator and the opf form of
									// the 305214 detail field. The line loop runs again with the
									// same net formula, but CalculateCharge gets only pctA, with
									// zeros and empty strings for the rest.
									if (CultureTags.NormalizeCulture(itemCode) == StringTable.GetString(309564))
									{
										string regionSuffix = "";
										string regionKey = itemCode;
										if (detailRow.ContainsKey(StringTable.GetString(305214)))
										{
											regionSuffix = InputValidator.opf(Convert.ToString(detailRow[StringTable.GetString(305214)]));
										}
										regionKey = regionKey + StringTable.GetString(301067) + regionSuffix;
										// In this loop allocSum holds one line's charge at a time
										// rather than a running sum.
										allocSum = 0;
										for (int li = 7; li < record.Count - 1; li++)
										{
											int position = li - 7;
											string lineKey = string.Concat(new string[] { rowId, StringTable.GetString(301067), lineNo, StringTable.GetString(301067), position.ToString() });
											lineAmount = NumberParser2.ParseDouble(Convert.ToString(record[li]));
											if (Context.LayoutType == 1 || Context.LayoutType == 2)
											{
												bool firstColumn = false;
												if (columnIndex == 0)
												{
													firstColumn = true;
												}
												if (unitFlag == StringTable.GetString(300803))
												{
													lineAmount *= ConstantProvider.ohf(8);
												}
												scenario.Clear();
												scenario = calculator.BuildTertiaryBreakdown(Context, firstColumn, lineAmount, baseRate, multiplier, itemCode, groupKey, statusKey, periodKey, pMixStr, ownerCode, flags, categoryLabel, modeCode, sizeText, statusCode, overrideValue);
												lineAmount = scenario[StringTable.GetString(309624)];
											}
											partA = lineAmount * (pctA / ConstantProvider.ohf(6));
											partB = lineAmount * (pctB / ConstantProvider.ohf(6));
											partC = lineAmount * (pctC / ConstantProvider.ohf(6));
											double regionNet = lineAmount - partB - partA - partC;
											regionNet = unitFactor * regionNet;
											int divisor = (int)Context.SectionCounts[groupKey];
											regionNet = regionNet / (float)divisor * weight;
											AccumulateAmount(ref baseByRegion, regionKey, regionNet);
											if (Context.ColumnValues.ContainsKey(lineKey))
											{
												partC = NumberParser2.ParseDouble(Convert.ToString(Context.ColumnValues[lineKey]));
												allocSum = cultureTags.CalculateCharge(regionNet, partC, pctA, itemCode, 0.0, 0.0, "", "", "", "", "", "", "", "", 0, 0);
												// The CalculateCharge result is turned into a ratio of
												// regionNet, reduced by GetChargeDeduction, and scaled back.
												// Example: CalculateCharge 50 with regionNet 100 gives 0.5; with
												// GetChargeDeduction 0.1 that becomes 0.4, so allocSum is 40.
												allocSum /= regionNet;
												allocSum -= cultureTags.GetChargeDeduction(statusCode, regionSuffix);
												allocSum *= regionNet;
												// An infinite or NaN result is reset to zero before
												// it is accumulated.
												if (double.IsInfinity(allocSum) || double.IsNaN(allocSum))
												{
													allocSum = 0;
												}
												AccumulateAmount(ref allocByRegion, regionKey, allocSum);
												if (partC < ConstantProvider.ohf(112))
												{
													AccumulateAmount(ref baseLowByRegion, regionKey, regionNet);
													AccumulateAmount(ref allocLowByRegion, regionKey, allocSum);
												}
												if (partC >= ConstantProvider.ohf(112))
												{
													AccumulateAmount(ref baseHighByRegion, regionKey, regionNet);
													AccumulateAmount(ref allocHighByRegion, regionKey, allocSum);
												}
											}
										}
									}
								}

								// The record-level values start fresh here, so nothing from the
								// line loops carries over.
								partB = 0;
								partA = 0;
								partC = 0;
								amount = 0;
								factor = 1;
								rate2 = 0;
								unitRate = 0;
								// In layouts 1 and 2 the record's total goes through
								// BuildTertiaryBreakdown. Its 309624 entry becomes amount, its
								// 314524 and 314486 entries times multiplier become rate2 and
								// unitRate, and its 318543 entry becomes factor. An override sets
								// unitRate from overrideValue times that factor.
								if (Context.LayoutType == 1 || Context.LayoutType == 2)
								{
									bool firstColumn = false;
									if (columnIndex == 0)
									{
										firstColumn = true;
									}
									amount = NumberParser2.ParseDouble(Convert.ToString(record[record.Count - 1]));
									scenario.Clear();
									scenario = calculator.BuildTertiaryBreakdown(Context, firstColumn, amount, baseRate, multiplier, itemCode, groupKey, statusKey, periodKey, pMixStr, ownerCode, flags, categoryLabel, modeCode, sizeText, statusCode, overrideValue);
									amount = scenario[StringTable.GetString(309624)];
									rate2 = scenario[StringTable.GetString(314524)] * multiplier;
									unitRate = scenario[StringTable.GetString(314486)] * multiplier;
									factor = scenario[StringTable.GetString(318543)];
									if (overrideValue > 0f)
									{
										unitRate = ConstantProvider.ohe(108) / overrideValue * factor;
									}
								}
								else
								{
									amount = NumberParser2.ParseDouble(Convert.ToString(record[record.Count - 1]));
									rate2 = baseRate * multiplier;
									// Outside layouts 1 and 2, factor is still 1 here, so unitRate
									// equals unitFactor from above, both with and without an
									// override.
									unitRate = baseRate * ConstantProvider.ohf(127) / (size * size) * factor * multiplier;
									if (overrideValue > 0f)
									{
										unitRate = ConstantProvider.ohe(108) / overrideValue;
										// With an override, unitRate is ohe(108) / overrideValue,
										// so rate2 becomes ohf(77) times (size / ohf(204)) squared
										// times unitRate. The 269923 output inverts this relation.
										rate2 = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108)) * factor;
									}
								}
								// baseAmount is the raw record total, not the breakdown amount,
								// scaled by ohf(8) for a 300803 unitFlag. Removing the pctA part
								// gives remaining, and unitRate times remaining is added to
								// remainingCharge.
								double baseAmount = NumberParser2.ParseDouble(Convert.ToString(record[record.Count - 1]));
								if (unitFlag == StringTable.GetString(300803))
								{
									baseAmount *= ConstantProvider.ohf(8);
								}
								partA = baseAmount * (pctA / ConstantProvider.ohf(6));
								double remaining = baseAmount - partA;
								double charge = unitRate * remaining;
								AccumulateAmount(ref remainingCharge, itemCode, charge);
								// adjustedCharge is remainingCharge weighted by (scanResult -
								// ohf(195)). The scanResult used is the one written by
								// measurements.TryMeasure for this record.
								charge = unitRate * remaining * (scanResult - ConstantProvider.ohf(195));
								AccumulateAmount(ref adjustedCharge, itemCode, charge);
								// The extended amount is the record total plus elements [5] and
								// [6], where present.
								double extended = baseAmount;
								if (record.Count > 5)
								{
									extended += NumberParser2.ParseDouble(Convert.ToString(record[5]));
								}
								if (record.Count > 6)
								{
									extended += NumberParser2.ParseDouble(Convert.ToString(record[6]));
								}
								charge = unitRate * extended;
								AccumulateAmount(ref extendedCharge, itemCode, charge);
								// qtyCharge is extendedCharge times the record quantity, so their
								// ratio gives a quantity average weighted by unitRate times the
								// extended amount.
								charge = unitRate * NumberParser2.ParseDouble(qtyText) * extended;
								AccumulateAmount(ref qtyCharge, itemCode, charge);

								// lineRateByItem gets the record's line count, record.Count less
								// ohc(15), times unitRate.
								int lineCount = record.Count - ConstantProvider.ohc(15);
								partB = lineCount * unitRate;
								StoreAmount(ref lineRateByItem, itemCode, partB);
								// unitDeductionA and unitDeductionC take the pctA and pctC parts
								// of amount times unitFactor, including the ohf(8) factor for a
								// 300803 unitFlag. unitAmountByItem takes that same product.
								charge = amount * unitFactor;
								if (unitFlag == StringTable.GetString(300803))
								{
									charge *= ConstantProvider.ohf(8);
								}
								partA = charge * (pctA / ConstantProvider.ohf(6));
								partC = charge * (pctC / ConstantProvider.ohf(6));
								StoreAmount(ref unitDeductionA, itemCode, partA);
								StoreAmount(ref unitDeductionC, itemCode, partC);
								charge = amount;
								if (unitFlag == StringTable.GetString(300803))
								{
									charge *= ConstantProvider.ohf(8);
								}
								charge *= unitFactor;
								StoreAmount(ref unitAmountByItem, itemCode, charge);
								// From here on, amount is the record's gross: amount times
								// unitFactor, with ohf(8) where it applies. The three percentage
								// parts are stored and then removed to give the net. If the pct
								// values over ohf(6) are 0.1, 0.05 and 0.05, a gross of 500 gives
								// a deduction total of 100 and a net of 400.
								amount *= unitFactor;
								if (unitFlag == StringTable.GetString(300803))
								{
									amount *= ConstantProvider.ohf(8);
								}
								StoreAmount(ref grossByItem, itemCode, amount);
								partA = amount * (pctA / ConstantProvider.ohf(6));
								StoreAmount(ref deductionAByItem, itemCode, partA);
								partB = amount * (pctB / ConstantProvider.ohf(6));
								partC = amount * (pctC / ConstantProvider.ohf(6));
								StoreAmount(ref deductionCByItem, itemCode, partC);
								StoreAmount(ref deductionTotalByItem, itemCode, partA + partB + partC);
								amount = amount - partC - partB - partA;
								StoreAmount(ref netByItem, itemCode, amount);
								// In ReportMode 299918, AllocateCharges adds this record's charge
								// shares to chargeBreakdown by ref. They are scaled into
								// chargeTotals when the group ends.
								if (Context.ReportMode == StringTable.GetString(299918))
								{
									RuleEvaluator.AllocateCharges(rowId, lineNo, itemCode, "", unitFlag, factor, unitRate, pctA, pctB, pctC, Context, record, ref chargeBreakdown, false);
								}
								// netForShares keeps the same net as netByItem. It is the base
								// that the attribute and config shares are measured against.
								StoreAmount(ref netForShares, itemCode, amount);

								// Known-alias items use a level limit of ohc(16) for two
								// normalized items in two Culture modes, and 5 otherwise. Other items
								// use a limit of ohc(21).
								if (CultureTags.IsKnownAlias(itemCode))
								{
									// Statuses 316270 and 300834 count toward levelShare at any
									// level. The three base statuses count only when the level is
									// under the limit.
									if (statusCode == StringTable.GetString(316270) || statusCode == StringTable.GetString(300834))
									{
										StoreAmount(ref levelShare, itemCode, amount);
									}
									else if (statusCode == StringTable.GetString(229145) || statusCode == StringTable.GetString(229137) || statusCode == StringTable.GetString(229129))
									{
										bool regionMatch = (CultureTags.NormalizeCulture(itemCode) == StringTable.GetString(316204) || CultureTags.NormalizeCulture(itemCode) == StringTable.GetString(316177))
											&& (Context.Culture == StringTable.GetString(316089) || Context.Culture == StringTable.GetString(300738));
										if (regionMatch && NumberParser2.ParseInt(levelText) < ConstantProvider.ohc(16))
										{
											StoreAmount(ref levelShare, itemCode, amount);
										}
										else if (NumberParser2.ParseInt(levelText) < 5)
										{
											StoreAmount(ref levelShare, itemCode, amount);
										}
									}
								}
								else if (statusCode == StringTable.GetString(316270) || statusCode == StringTable.GetString(300834))
								{
									StoreAmount(ref levelShare, itemCode, amount);
								}
								else if ((statusCode == StringTable.GetString(229145) || statusCode == StringTable.GetString(229137) || statusCode == StringTable.GetString(229129)) && NumberParser2.ParseInt(levelText) < ConstantProvider.ohc(21))
								{
									StoreAmount(ref levelShare, itemCode, amount);
								}

								// Attribute values are compared in opf form. attrBExtra takes the
								// 315756 subset of attrBShare.
								if (InputValidator.opf(attrA) == StringTable.GetString(316042) || InputValidator.opf(attrA) == StringTable.GetString(315982))
								{
									StoreAmount(ref attrAShare, itemCode, amount);
								}
								if (InputValidator.opf(attrB) == StringTable.GetString(315978) || InputValidator.opf(attrB) == StringTable.GetString(300803) || InputValidator.opf(attrB) == StringTable.GetString(315756))
								{
									StoreAmount(ref attrBShare, itemCode, amount);
								}
								if (InputValidator.opf(attrB) == StringTable.GetString(315756))
								{
									StoreAmount(ref attrBExtra, itemCode, amount);
								}
								string attrCValue = InputValidator.opf(attrC);
								if (attrCValue == StringTable.GetString(229145) || attrCValue == StringTable.GetString(229137) || attrCValue == StringTable.GetString(229129)
									|| attrCValue == StringTable.GetString(300829) || attrCValue == StringTable.GetString(316487) || attrCValue == StringTable.GetString(300824)
									|| attrCValue == StringTable.GetString(299683) || attrCValue == StringTable.GetString(316270) || attrCValue == StringTable.GetString(316424)
									|| attrCValue == StringTable.GetString(316422))
								{
									StoreAmount(ref attrCShare, itemCode, amount);
								}
								// netGroupA and netGroupB split the net by status. A status in
								// neither list, such as 300829 or 300824, goes to neither table.
								if (statusCode == StringTable.GetString(229145) || statusCode == StringTable.GetString(229137) || statusCode == StringTable.GetString(316487) || statusCode == StringTable.GetString(316270))
								{
									StoreAmount(ref netGroupA, itemCode, amount);
								}
								if (statusCode == StringTable.GetString(229129) || statusCode == StringTable.GetString(299683) || statusCode == StringTable.GetString(300834))
								{
									StoreAmount(ref netGroupB, itemCode, amount);
								}

								// In ReportMode mode 299918 with UseAlternate on, the config share depends on a
								// Overrides config flag. Otherwise it depends on levelValue compared
								// with ohc(52) and on the status. Known aliases are excluded in
								// both cases.
								if (Context.ReportMode == StringTable.GetString(299918) && Context.UseAlternate)
								{
									if (ConfigReader.qhb(Context.Overrides, string.Concat(rowId, StringTable.GetString(301067), lineNo, StringTable.GetString(322495))) == StringTable.GetString(321086) && !CultureTags.IsKnownAlias(itemCode))
									{
										StoreAmount(ref configShare, itemCode, amount);
									}
								}
								else if ((levelValue < ConstantProvider.ohc(52) && statusCode != StringTable.GetString(316487) && statusCode != StringTable.GetString(299683))
									|| (levelValue >= ConstantProvider.ohc(52) && (statusCode == StringTable.GetString(316270) || statusCode == StringTable.GetString(300834))))
								{
									if (!CultureTags.IsKnownAlias(itemCode))
									{
										StoreAmount(ref configShare, itemCode, amount);
									}
								}

								// statusGroupA and statusGroupB match netGroupA and netGroupB,
								// except that in ReportMode 299918 with UseAlternate on, 300824
								// joins A and 300829 joins B.
								if (statusCode == StringTable.GetString(229145) || statusCode == StringTable.GetString(229137) || statusCode == StringTable.GetString(316487) || statusCode == StringTable.GetString(316270)
									|| (Context.ReportMode == StringTable.GetString(299918) && statusCode == StringTable.GetString(300824) && Context.UseAlternate))
								{
									StoreAmount(ref statusGroupA, itemCode, amount);
								}
								else if (statusCode == StringTable.GetString(229129) || statusCode == StringTable.GetString(299683) || statusCode == StringTable.GetString(300834)
									|| (statusCode == StringTable.GetString(300829) && Context.ReportMode == StringTable.GetString(299918) && Context.UseAlternate))
								{
									StoreAmount(ref statusGroupB, itemCode, amount);
								}

								// unitRateSum adds up the unit rate of every included record over
								// all groups and is never scaled. unitRateShare, unitRateByItem
								// and rate2Share are per-group tables that are scaled when the
								// group ends.
								AccumulateAmount(ref unitRateSum, itemCode, unitRate);
								StoreAmount(ref unitRateShare, itemCode, unitRate);
								StoreAmount(ref unitRateByItem, itemCode, unitRate);
								StoreAmount(ref rate2Share, itemCode, rate2);
								// netRecheck recomputes the net from the raw record total rather
								// than the breakdown amount. Outside layouts 1 and 2 the two nets
								// are identical; the 326562 output compares them.
								amount = NumberParser2.ParseDouble(Convert.ToString(record[record.Count - 1]));
								amount *= unitFactor;
								if (unitFlag == StringTable.GetString(300803))
								{
									amount *= ConstantProvider.ohf(8);
								}
								partA = amount * (pctA / ConstantProvider.ohf(6));
								partB = amount * (pctB / ConstantProvider.ohf(6));
								partC = amount * (pctC / ConstantProvider.ohf(6));
								amount = amount - partC - partB - partA;
								StoreAmount(ref netRecheck, itemCode, amount);
							}
							else
							{
								// Records that are not included add no amounts and only supply
								// alternate rates. Here the layout test is against ohc(142) rather
								// than 1 or 2, and rate2 from the breakdown is not multiplied by
								// multiplier.
								amount = 0;
								factor = 1;
								rate2 = 0;
								double altRate = 0;
								if (Context.LayoutType == ConstantProvider.ohc(142))
								{
									bool firstColumn = false;
									if (columnIndex == 0)
									{
										firstColumn = true;
									}
									amount = NumberParser2.ParseDouble(Convert.ToString(record[record.Count - 1]));
									if (unitFlag == StringTable.GetString(300803))
									{
										amount *= ConstantProvider.ohf(8);
									}
									scenario.Clear();
									scenario = calculator.BuildTertiaryBreakdown(Context, firstColumn, amount, baseRate, multiplier, itemCode, groupKey, statusKey, periodKey, pMixStr, ownerCode, flags, categoryLabel, modeCode, sizeText, statusCode, overrideValue);
									rate2 = scenario[StringTable.GetString(314524)];
									altRate = scenario[StringTable.GetString(314486)];
									factor = scenario[StringTable.GetString(318543)];
									if (overrideValue > 0f)
									{
										altRate = ConstantProvider.ohe(108) / overrideValue * factor;
									}
								}
								else
								{
									rate2 = baseRate * multiplier * factor;
									// Without an override, altRate uses unitFactor's formula
									// without factor and multiplier.
									altRate = baseRate * ConstantProvider.ohf(127) / (size * size);
									if (overrideValue > 0f)
									{
										altRate = ConstantProvider.ohe(108) / overrideValue;
										rate2 = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108));
									}
								}
								StoreAmount(ref altRateByItem, itemCode, altRate);
								StoreAmount(ref altRateShare, itemCode, altRate);
								StoreAmount(ref altRate2, itemCode, rate2);
							}
						}
					}
					else if (entryType == StringTable.GetString(315756))
					{
						// Extra entries are counted per detail row. Rows are skipped under the
						// same PrimaryKeys/SecondaryKeys rules as above, and also when their size is positive but
						// below the item minimum.
						query = StringTable.GetString(300796) + rowId + StringTable.GetString(301734);
						if (Repository.LoadOrders(ref lookupList, query, "", false))
						{
							for (int k = 0; k < lookupList.Count; k++)
							{
								detailRow = (Hashtable)lookupList[k];
								if (Convert.ToString(detailRow[StringTable.GetString(301666)]) == StringTable.GetString(300829) && !Context.PrimaryKeys.Contains(rowId + StringTable.GetString(301067) + Convert.ToString(detailRow[StringTable.GetString(741610)])))
								{
									continue;
								}
								if (Convert.ToString(detailRow[StringTable.GetString(301666)]) == StringTable.GetString(300824) && !Context.SecondaryKeys.Contains(rowId + StringTable.GetString(301067) + Convert.ToString(detailRow[StringTable.GetString(741610)])))
								{
									continue;
								}
								sizeText = Convert.ToString(detailRow[StringTable.GetString(301127)]);
								string detailCode = Convert.ToString(detailRow[StringTable.GetString(301132)]);
								if (ConfigReader.qhb(Context.Settings, pMixStr) == StringTable.GetString(299929) && Context.ReportMode == StringTable.GetString(299918))
								{
									if (Context.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(detailCode)))
									{
										string minSize = Convert.ToString(((Hashtable)Context.AlternateThresholds[CultureTags.NormalizeCulture(detailCode)])[StringTable.GetString(299783)]);
										if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minSize) && NumberParser2.ParseFloat(sizeText) > 0f)
										{
											continue;
										}
									}
								}
								else if (Context.Thresholds.ContainsKey(CultureTags.NormalizeCulture(detailCode)))
								{
									string minSize = Convert.ToString(((Hashtable)Context.Thresholds[CultureTags.NormalizeCulture(detailCode)])[StringTable.GetString(299783)]);
									if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minSize) && NumberParser2.ParseFloat(sizeText) > 0f)
									{
										continue;
									}
								}
								countExtra++;
							}
						}
					}
					// The three record tables are filled only in ReportMode mode 309637. They are scaled
					// per group like the other totals.
					if (Context.ReportMode == StringTable.GetString(309637))
					{
						// BuildRecord runs for every row that passed both lookups, whether type A
						// or B. The three group filters write to recordsA, recordsB and recordsC.
						BuildRecord(Context.FirstGroupFilter, ref recordsA, rowId, entryType, groupKey, periodKey, pMixStr, ownerCode, levelText, unitFlag, baseRate, overrideValue);
						BuildRecord(Context.SecondGroupFilter, ref recordsB, rowId, entryType, groupKey, periodKey, pMixStr, ownerCode, levelText, unitFlag, baseRate, overrideValue);
						BuildRecord(Context.ThirdGroupFilter, ref recordsC, rowId, entryType, groupKey, periodKey, pMixStr, ownerCode, levelText, unitFlag, baseRate, overrideValue);
					}
				}
			}

			// Each per-group table is scaled as value / groupTypeACount * groupWeight * (weight /
			// groupWeight), which equals value / groupTypeACount * weight up to rounding. For
			// example, a gross of 300 over 3 type-A rows with weight 2 gives 200. grossByItem and
			// the other tables filled in the record loop get entries only from type-A rows, so
			// groupTypeACount is at least 1 whenever they hold entries.
			foreach (string k in grossByItem.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(grossByItem[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledGross, k, partB);
			}
			foreach (string k in netByItem.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(netByItem[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledNet, k, partB);
			}
			foreach (string k in netRecheck.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(netRecheck[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledNetRecheck, k, partB);
			}
			// netRecheck and the two status group tables are cleared right after scaling. The
			// other per-group tables are cleared at the end of the group.
			netRecheck.Clear();
			foreach (string k in statusGroupA.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(statusGroupA[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledStatusGroupA, k, partB);
			}
			statusGroupA.Clear();
			foreach (string k in statusGroupB.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(statusGroupB[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledStatusGroupB, k, partB);
			}
			statusGroupB.Clear();
			foreach (string k in netGroupA.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(netGroupA[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledNetGroupA, k, partB);
			}
			foreach (string k in netGroupB.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(netGroupB[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledNetGroupB, k, partB);
			}
			foreach (string k in recordsA.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(recordsA[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledRecordsA, k, partB);
			}
			foreach (string k in recordsB.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(recordsB[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledRecordsB, k, partB);
			}
			foreach (string k in recordsC.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(recordsC[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledRecordsC, k, partB);
			}
			foreach (string k in lineRateByItem.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(lineRateByItem[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledLineRate, k, partB);
			}
			foreach (string k in unitRateByItem.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(unitRateByItem[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledUnitRate, k, partB);
			}
			unitRateByItem.Clear();
			foreach (string k in unitDeductionA.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(unitDeductionA[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledUnitDeductionA, k, partB);
			}
			unitDeductionA.Clear();
			foreach (string k in unitDeductionC.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(unitDeductionC[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledUnitDeductionC, k, partB);
			}
			unitDeductionC.Clear();
			// In ReportMode 299918, configShare is scaled into scaledConfigAlt by countTypeA and
			// weight and cleared here. As a result, the share loop below finds no config entries
			// and scaledConfig stays empty in that mode.
			if (Context.ReportMode == StringTable.GetString(299918))
			{
				foreach (string k in configShare.Keys)
				{
					partB = NumberParser2.ParseDouble(Convert.ToString(configShare[k])) / countTypeA * weight;
					AccumulateAmount(ref scaledConfigAlt, k, partB);
				}
				configShare.Clear();
			}
			// Each attribute share becomes a fraction of the item's net and is applied to the
			// item's scaled net. With a net of 400, an attrA share of 100, countTypeA 2 and weight
			// 3, the scaled net is 600 and the attrA contribution is 150.
			foreach (string k in netForShares.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(netForShares[k]));
				partA = partB / countTypeA;
				double scaledShare = partA * weight;
				if (attrAShare.ContainsKey(k))
				{
					AccumulateAmount(ref scaledAttrA, k, NumberParser2.ParseDouble(Convert.ToString(attrAShare[k])) / partB * scaledShare);
				}
				if (attrBShare.ContainsKey(k))
				{
					AccumulateAmount(ref scaledAttrB, k, NumberParser2.ParseDouble(Convert.ToString(attrBShare[k])) / partB * scaledShare);
				}
				if (attrBExtra.ContainsKey(k))
				{
					AccumulateAmount(ref scaledAttrBExtra, k, NumberParser2.ParseDouble(Convert.ToString(attrBExtra[k])) / partB * scaledShare);
				}
				if (attrCShare.ContainsKey(k))
				{
					AccumulateAmount(ref scaledAttrC, k, NumberParser2.ParseDouble(Convert.ToString(attrCShare[k])) / partB * scaledShare);
				}
				if (configShare.ContainsKey(k))
				{
					AccumulateAmount(ref scaledConfig, k, NumberParser2.ParseDouble(Convert.ToString(configShare[k])) / partB * scaledShare);
				}
				AccumulateAmount(ref scaledNetForShares, k, scaledShare);
			}
			attrAShare.Clear();
			attrBShare.Clear();
			attrBExtra.Clear();
			attrCShare.Clear();
			configShare.Clear();
			netForShares.Clear();
			foreach (string k in deductionAByItem.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(deductionAByItem[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledDeductionA, k, partB);
			}
			foreach (string k in deductionCByItem.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(deductionCByItem[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledDeductionC, k, partB);
			}
			foreach (string k in deductionTotalByItem.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(deductionTotalByItem[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledDeductionTotal, k, partB);
			}
			foreach (string k in unitAmountByItem.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(unitAmountByItem[k])) / groupTypeACount * groupWeight * (weight / groupWeight);
				AccumulateAmount(ref scaledUnitAmount, k, partB);
			}
			// The rate tables are scaled by countTypeA and weight only, without the groupWeight
			// factor used for amounts.
			foreach (string k in rate2Share.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(rate2Share[k])) / countTypeA * weight;
				AccumulateAmount(ref scaledRate2, k, partB);
			}
			rate2Share.Clear();
			foreach (string k in unitRateShare.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(unitRateShare[k])) / countTypeA * weight;
				AccumulateAmount(ref scaledUnitRateShare, k, partB);
			}
			unitRateShare.Clear();
			foreach (string k in altRateShare.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(altRateShare[k])) / countTypeA * weight;
				AccumulateAmount(ref scaledAltRate, k, partB);
			}
			altRateShare.Clear();
			foreach (string k in altRate2.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(altRate2[k])) / countTypeA * weight;
				AccumulateAmount(ref scaledAltRate2, k, partB);
			}
			altRate2.Clear();
			foreach (string k in levelShare.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(levelShare[k])) / countTypeA * weight;
				AccumulateAmount(ref scaledLevelShare, k, partB);
			}
			levelShare.Clear();
			// qtyCharge and extendedCharge are always filled together under the same key, so
			// indexing qtyCharge by extendedCharge's keys finds a value. The same holds for
			// adjustedCharge and remainingCharge below.
			foreach (string k in extendedCharge.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(qtyCharge[k])) / countTypeA * weight;
				partA = NumberParser2.ParseDouble(Convert.ToString(extendedCharge[k])) / countTypeA * weight;
				StoreAmount(ref scaledQtyCharge, k, partB);
				StoreAmount(ref scaledExtendedCharge, k, partA);
			}
			qtyCharge.Clear();
			extendedCharge.Clear();
			foreach (string k in remainingCharge.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(adjustedCharge[k])) / countTypeA * weight;
				partA = NumberParser2.ParseDouble(Convert.ToString(remainingCharge[k])) / countTypeA * weight;
				StoreAmount(ref scaledAdjustedCharge, k, partB);
				StoreAmount(ref scaledRemainingCharge, k, partA);
			}
			adjustedCharge.Clear();
			remainingCharge.Clear();
			// For each column text, each charge key's share in chargeBreakdown gets the amount
			// scaling and is added to chargeTotals. A charge key is added to chargeTotals even
			// when it has no share for any column.
			if (Context.ReportMode == StringTable.GetString(299918))
			{
				for (int c = 0; c < Columns.Count; c++)
				{
					CurrentText = Convert.ToString(Columns[c]);
					foreach (string chargeKey in chargeBreakdown.Keys)
					{
						Dictionary<string, float> shares = chargeBreakdown[chargeKey];
						if (!chargeTotals.ContainsKey(chargeKey))
						{
							chargeTotals.Add(chargeKey, new Dictionary<string, float>());
						}
						if (shares.ContainsKey(CurrentText))
						{
							float share = shares[CurrentText];
							share = share / groupTypeACount * groupWeight * (weight / groupWeight);
							Dictionary<string, float> totals = chargeTotals[chargeKey];
							if (totals.ContainsKey(CurrentText))
							{
								totals[CurrentText] = totals[CurrentText] + share;
							}
							else
							{
								totals.Add(CurrentText, share);
							}
						}
					}
				}
			}
			// Clearing these tables before the next group keeps one group's values from being
			// scaled again under the next group's weight.
			chargeBreakdown.Clear();
			grossByItem.Clear();
			netByItem.Clear();
			netGroupA.Clear();
			netGroupB.Clear();
			deductionAByItem.Clear();
			deductionCByItem.Clear();
			deductionTotalByItem.Clear();
			unitAmountByItem.Clear();
			lineRateByItem.Clear();
			recordsA.Clear();
			recordsB.Clear();
			recordsC.Clear();
			// The quantity average uses the owned rows when there are any, so an ownedQtySum of 30
			// over an ownedCount of 3 gives 10. Otherwise it is qtySum over all type-A and type-B
			// rows. The result is multiplied by weight, and the 0/0 of a group with no rows
			// becomes 0.
			if (ownedCount > 0)
			{
				partB = (float)ownedQtySum / (float)ownedCount;
			}
			else
			{
				partB = qtySum / ((float)countTypeA + (float)countTypeB);
			}
			partB *= weight;
			if (double.IsInfinity(partB) || double.IsNaN(partB))
			{
				partB = 0;
			}
			StoreAmount(ref qtyAverage, StringTable.GetString(320690), partB);
			ownedQtySum = 0;
			ownedQty = 0;
			ownedCount = 0;
		}

		// columnIndex is advanced only when the store exists, so the next call works on the next
		// period. From here on, columnIndex == 1 means this call built the all-periods column.
		columnIndex++;
		// totalWeight is the sum of every processed group's weight and divides the averaged
		// outputs. It is zero when no group ran.
		totalWeight = rowHeight;
		pMixStr = callerMix;
		// recordCount divides the per-record outputs. It is collected with the caller's
		// pMixStr.
		recordCount = cultureTags.CollectRecords(pStoreCode, pMixStr);
		// TitlePrinter.gqa gets SectionData by ref before any table is added to it.
		Context.TitlePrinter.gqa(ref SectionData);

		// Each output table stores its numbers as strings from ToString and is added to
		// SectionData under its own StringTable key.
		hash = new Hashtable();
		foreach (string k in scaledGross.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledGross[k]));
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(320684), hash);
		hash = new Hashtable();
		foreach (string k in scaledNet.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k]));
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(320673), hash);
		hash = new Hashtable();
		foreach (string k in scaledNet.Keys)
		{
			// The per-record net divides the scaled net by recordCount from CollectRecords.
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k])) / recordCount;
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(320640), hash);
		hash = new Hashtable();
		foreach (string k in scaledStatusGroupA.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledStatusGroupA[k]));
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(320588), hash);
		hash = new Hashtable();
		foreach (string k in scaledStatusGroupB.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledStatusGroupB[k]));
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(320536), hash);
		hash = new Hashtable();
		foreach (string k in scaledNetGroupA.Keys)
		{
			// netGroupA and netGroupB are averaged over totalWeight.
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNetGroupA[k])) / totalWeight;
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(320517), hash);
		hash = new Hashtable();
		foreach (string k in scaledNetGroupB.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNetGroupB[k])) / totalWeight;
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(326648), hash);
		hash = new Hashtable();
		foreach (string k in scaledNetRecheck.Keys)
		{
			// Each value is scaledNet over scaledNetRecheck times ohf(6), with the totalWeight
			// divisions cancelling. netByItem and netRecheck are stored for the same included
			// records, so they share keys. Outside layouts 1 and 2 the two nets match, so every
			// value is ohf(6).
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNetRecheck[k])) / totalWeight;
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k])) / totalWeight;
			partC = partA / partB * ConstantProvider.ohf(6);
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(326562), hash);

		// In ReportMode 299918, each column's charge shares become whole percents of the column's
		// scaled net, scaled by ohe(34) and rounded. The key with the largest percent, with ties
		// going to the lower key by string.Compare, is moved one point toward ohc(49) when a
		// positive sum misses that target. The adjustment is one point however large the gap. A
		// column whose net is not positive gets 0 for every key.
		if (Context.ReportMode == StringTable.GetString(299918))
		{
			for (int c = 0; c < Columns.Count; c++)
			{
				CurrentText = Convert.ToString(Columns[c]);
				int percentSum = 0;
				int bestPercent = 0;
				string bestKey = "";
				foreach (string chargeKey in chargeTotals.Keys)
				{
					Dictionary<string, float> totals = chargeTotals[chargeKey];
					if (totals.ContainsKey(CurrentText))
					{
						float share = totals[CurrentText];
						float baseValue = (float)NumberParser2.ParseDouble(Convert.ToString(scaledNet[CurrentText]));
						int percent = 0;
						if (baseValue > 0f)
						{
							// The checked conversion makes a percent beyond int range throw
							// OverflowException.
							percent = checked((int)Math.Round(share / baseValue * ConstantProvider.ohe(34), 0));
						}
						totals[CurrentText] = percent;
						if (percent > bestPercent)
						{
							bestKey = chargeKey;
							bestPercent = percent;
						}
						else if (percent == bestPercent && string.Compare(chargeKey, bestKey) < 0)
						{
							bestKey = chargeKey;
							bestPercent = percent;
						}
						percentSum = checked(percentSum + percent);
					}
				}
				if (percentSum > ConstantProvider.ohc(49))
				{
					chargeTotals[bestKey][CurrentText] = checked(bestPercent - 1);
				}
				else if (percentSum < ConstantProvider.ohc(49) && percentSum > 0)
				{
					chargeTotals[bestKey][CurrentText] = checked(bestPercent + 1);
				}
			}
			// The copy is a new unsorted Dictionary that holds the same inner dictionaries, not
			// copies of them.
			SectionData.Add(StringTable.GetString(326543), new Dictionary<string, Dictionary<string, float>>(chargeTotals));
		}

		hash = new Hashtable();
		// When scaledNet has a 326515 entry, each item's net is expressed relative to it, times
		// ohf(6). The deduction tables are then reused for output: A and the total as shares of
		// gross, and C as a share of net. Without that entry the three tables are empty, since
		// they were cleared after the last group.
		if (scaledNet.ContainsKey(StringTable.GetString(326515)))
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNet[StringTable.GetString(326515)]));
			foreach (string k in scaledNet.Keys)
			{
				partA = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k]));
				partC = partA / partB;
				partC *= ConstantProvider.ohf(6);
				hash.Add(k, partC.ToString());
				if (scaledDeductionA.ContainsKey(k))
				{
					partA = NumberParser2.ParseDouble(Convert.ToString(scaledDeductionA[k]));
					partC = partA / NumberParser2.ParseDouble(Convert.ToString(scaledGross[k]));
					partC *= ConstantProvider.ohf(6);
					deductionAByItem[k] = partC.ToString();
				}
				if (scaledDeductionC.ContainsKey(k))
				{
					partA = NumberParser2.ParseDouble(Convert.ToString(scaledDeductionC[k]));
					partC = partA / NumberParser2.ParseDouble(Convert.ToString(scaledNet[k]));
					partC *= ConstantProvider.ohf(6);
					deductionCByItem[k] = partC.ToString();
				}
				if (scaledDeductionTotal.ContainsKey(k))
				{
					partA = NumberParser2.ParseDouble(Convert.ToString(scaledDeductionTotal[k]));
					partC = partA / NumberParser2.ParseDouble(Convert.ToString(scaledGross[k]));
					partC *= ConstantProvider.ohf(6);
					deductionTotalByItem[k] = partC.ToString();
				}
			}
		}
		SectionData.Add(StringTable.GetString(268611), hash);
		SectionData.Add(StringTable.GetString(268551), deductionAByItem);
		SectionData.Add(StringTable.GetString(268498), deductionCByItem);
		SectionData.Add(StringTable.GetString(268428), deductionTotalByItem);

		hash = new Hashtable();
		// Unit-rate shares per record are the scaled share divided by recordCount.
		foreach (string k in scaledUnitRateShare.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledUnitRateShare[k])) / recordCount;
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(270162), hash);
		hash = new Hashtable();
		foreach (string k in scaledRate2.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledRate2[k]));
			double shareValue = NumberParser2.ParseDouble(Convert.ToString(scaledUnitRateShare[k]));
			// This inverts the override formula for rate2. For one record with factor 1, rate2 /
			// (ohf(77) * unitRate) equals (size / ohf(204)) squared, so the result is that
			// record's size. Over several records it gives a size from the ratio of the summed
			// rate values.
			partB = ConstantProvider.ohf(204) * Math.Sqrt(partB / (ConstantProvider.ohf(77) * shareValue));
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(269923), hash);
		hash = new Hashtable();
		foreach (string k in scaledAltRate.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledAltRate[k])) / recordCount;
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(269897), hash);
		hash = new Hashtable();
		foreach (string k in scaledAltRate2.Keys)
		{
			// Dividing both scaledAltRate2 and scaledAltRate by totalTypeA cancels inside the
			// ratio. The result is the same size inversion as above, applied to the alternate
			// rates.
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledAltRate2[k])) / totalTypeA;
			double shareValue = NumberParser2.ParseDouble(Convert.ToString(scaledAltRate[k])) / totalTypeA;
			partB = ConstantProvider.ohf(204) * Math.Sqrt(partB / (ConstantProvider.ohf(77) * shareValue));
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(269640), hash);
		hash = new Hashtable();
		// Each value is the alternate rate's share of both rates, times ohf(6). An alternate rate
		// of 1 and a unit rate of 3 give a quarter of ohf(6).
		foreach (string k in scaledAltRate.Keys)
		{
			partB = 0;
			partA = 0;
			if (scaledAltRate.ContainsKey(k))
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(scaledAltRate[k]));
			}
			if (scaledUnitRateShare.ContainsKey(k))
			{
				partA = NumberParser2.ParseDouble(Convert.ToString(scaledUnitRateShare[k]));
			}
			partA += partB;
			partC = partB / partA * ConstantProvider.ohf(6);
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(269597), hash);
		hash = new Hashtable();
		// The attribute outputs express each scaled attribute share against the item's scaled net
		// share, times ohf(6).
		foreach (string k in scaledAttrA.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledAttrA[k]));
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledNetForShares[k]));
			partC = partB / partA * ConstantProvider.ohf(6);
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(274184), hash);
		hash = new Hashtable();
		foreach (string k in scaledAttrB.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledAttrB[k]));
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledNetForShares[k]));
			partC = partB / partA * ConstantProvider.ohf(6);
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(274146), hash);
		hash = new Hashtable();
		foreach (string k in scaledAttrBExtra.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledAttrBExtra[k]));
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledNetForShares[k]));
			partC = partB / partA * ConstantProvider.ohf(6);
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(274128), hash);
		hash = new Hashtable();
		foreach (string k in scaledAttrC.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledAttrC[k]));
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledNetForShares[k]));
			partC = partB / partA * ConstantProvider.ohf(6);
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(274106), hash);
		// In ReportMode mode 299918, only the 274073 key gets a config share (scaledConfigAlt against
		// net). Every other key gets the fixed text 274047.
		if (Context.ReportMode == StringTable.GetString(299918))
		{
			hash = new Hashtable();
			foreach (string k in scaledNet.Keys)
			{
				if (k == StringTable.GetString(274073))
				{
					partB = 0;
					if (scaledConfigAlt.ContainsKey(k))
					{
						partB = NumberParser2.ParseDouble(Convert.ToString(scaledConfigAlt[k]));
					}
					partA = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k]));
					partC = partB / partA * ConstantProvider.ohf(6);
					hash.Add(k, partC.ToString());
				}
				else
				{
					hash.Add(k, StringTable.GetString(274047));
				}
			}
			SectionData.Add(StringTable.GetString(273881), hash);
		}
		else
		{
			// Outside ReportMode 299918, every config share is taken against the scaled net share
			// of the 274073 item rather than the item's own.
			hash = new Hashtable();
			foreach (string k in scaledConfig.Keys)
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(scaledConfig[k]));
				partA = NumberParser2.ParseDouble(Convert.ToString(scaledNetForShares[StringTable.GetString(274073)]));
				partC = partB / partA * ConstantProvider.ohf(6);
				hash.Add(k, partC.ToString());
			}
			SectionData.Add(StringTable.GetString(273881), hash);
		}
		hash = new Hashtable();
		// The quantity average is divided by a second CollectRecords call with the same arguments
		// that gave recordCount.
		if (qtyAverage.ContainsKey(StringTable.GetString(320690)))
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(qtyAverage[StringTable.GetString(320690)]));
			partB /= cultureTags.CollectRecords(pStoreCode, pMixStr);
			hash.Add(StringTable.GetString(326515), partB.ToString());
		}
		SectionData.Add(StringTable.GetString(273446), hash);
		hash = new Hashtable();
		// shareValue * totalWeight gives back scaledUnitRateShare, so this value is gross over the
		// unit-rate share, rounded to two decimals. The net table below is built the same way
		// without rounding.
		foreach (string k in scaledGross.Keys)
		{
			double shareValue = NumberParser2.ParseDouble(Convert.ToString(scaledUnitRateShare[k])) / totalWeight;
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledGross[k])) / (shareValue * totalWeight);
			partB = Math.Round(partB, 2);
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(273424), hash);
		hash = new Hashtable();
		foreach (string k in scaledNet.Keys)
		{
			double shareValue = NumberParser2.ParseDouble(Convert.ToString(scaledUnitRateShare[k])) / totalWeight;
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k])) / (shareValue * totalWeight);
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(271346), hash);
		hash = new Hashtable();
		// unitRateSum holds unweighted sums of per-record unit rates over all groups, and here it
		// is divided by totalWeight.
		foreach (string k in unitRateSum.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(unitRateSum[k])) / totalWeight;
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(271318), hash);
		hash = new Hashtable();
		foreach (string k in altRateByItem.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(altRateByItem[k])) / totalWeight;
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(271287), hash);
		hash = new Hashtable();
		// The totalWeight divisions cancel, leaving a quantity average weighted by unitRate times
		// the extended amount. Two records with equal weights and quantities 2 and 4 give 3.
		foreach (string k in scaledExtendedCharge.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledQtyCharge[k])) / totalWeight;
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledExtendedCharge[k])) / totalWeight;
			partC = partB / partA;
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(271256), hash);
		hash = new Hashtable();
		// In the same way, this is the average of scanResult minus ohf(195), weighted by unitRate
		// times the remaining amount.
		foreach (string k in scaledRemainingCharge.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledAdjustedCharge[k])) / totalWeight;
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledRemainingCharge[k])) / totalWeight;
			partC = partB / partA;
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(277834), hash);
		hash = new Hashtable();
		// Each value is the unit amount less both unit deductions, divided by the scaled line
		// rate.
		foreach (string k in scaledUnitAmount.Keys)
		{
			double lineRate = NumberParser2.ParseDouble(Convert.ToString(scaledLineRate[k]));
			double unitValue = NumberParser2.ParseDouble(Convert.ToString(scaledUnitAmount[k]));
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledUnitDeductionA[k]));
			partC = NumberParser2.ParseDouble(Convert.ToString(scaledUnitDeductionC[k]));
			unitValue = (unitValue - partB - partC) / lineRate;
			hash.Add(k, unitValue.ToString());
		}
		SectionData.Add(StringTable.GetString(277791), hash);
		hash = new Hashtable();
		foreach (string k in scaledUnitAmount.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledLineRate[k]));
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledUnitAmount[k]));
			partC = partA / partB;
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(277767), hash);
		hash = new Hashtable();
		// Each value is line rate over unit rate. For a single record, this is its line count,
		// record.Count less ohc(15).
		foreach (string k in scaledLineRate.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledLineRate[k]));
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledUnitRate[k]));
			partC = partB / partA;
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(277749), hash);
		hash = new Hashtable();
		// Each value is the level share of net times ohf(6). An item without a level share gets 0.
		foreach (string k in scaledNet.Keys)
		{
			partB = 0;
			if (scaledLevelShare.ContainsKey(k))
			{
				partB = NumberParser2.ParseDouble(Convert.ToString(scaledLevelShare[k]));
			}
			partA = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k]));
			partC = partB / partA * ConstantProvider.ohf(6);
			hash.Add(k, partC.ToString());
		}
		SectionData.Add(StringTable.GetString(277700), hash);
		hash = new Hashtable();
		// Items without an entry in the record table are left out of these three tables rather
		// than given 0.
		foreach (string k in scaledNet.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k]));
			if (scaledRecordsA.ContainsKey(k))
			{
				partA = NumberParser2.ParseDouble(Convert.ToString(scaledRecordsA[k]));
				partC = partA / partB * ConstantProvider.ohf(6);
				hash.Add(k, partC.ToString());
			}
		}
		SectionData.Add(StringTable.GetString(277659), hash);
		hash = new Hashtable();
		foreach (string k in scaledNet.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k]));
			if (scaledRecordsB.ContainsKey(k))
			{
				partA = NumberParser2.ParseDouble(Convert.ToString(scaledRecordsB[k]));
				partC = partA / partB * ConstantProvider.ohf(6);
				hash.Add(k, partC.ToString());
			}
		}
		SectionData.Add(StringTable.GetString(277643), hash);
		hash = new Hashtable();
		foreach (string k in scaledNet.Keys)
		{
			partB = NumberParser2.ParseDouble(Convert.ToString(scaledNet[k]));
			if (scaledRecordsC.ContainsKey(k))
			{
				partA = NumberParser2.ParseDouble(Convert.ToString(scaledRecordsC[k]));
				partC = partA / partB * ConstantProvider.ohf(6);
				hash.Add(k, partC.ToString());
			}
		}
		SectionData.Add(StringTable.GetString(277634), hash);

		// Each item gets its charge over its net summed across the three statuses, or across all
		// region keys for 309564 items, whose region totals count as standard. The summary keys
		// 274073, 326515 and 275138 are left out of the totals and later overwritten with
		// base-weighted averages: over all items, over standard items and over known aliases.
		// Ratios of 0.3 on a base of 100 and 0.2 on a base of 50 give (30 + 10) / 150, about
		// 0.267.
		hash = new Hashtable();
		double weightedAll = 0;
		double baseAll = 0;
		double weightedStandard = 0;
		double baseStandard = 0;
		double weightedAlias = 0;
		double baseAlias = 0;
		double ratio;
		foreach (string k in scaledNet.Keys)
		{
			if (CultureTags.NormalizeCulture(k) == StringTable.GetString(309564))
			{
				partB = 0;
				partA = 0;
				foreach (string regionKey in allocByRegion.Keys)
				{
					if (regionKey != StringTable.GetString(274073) && regionKey != StringTable.GetString(326515) && regionKey != StringTable.GetString(275138))
					{
						partB += NumberParser2.ParseDouble(Convert.ToString(baseByRegion[regionKey]));
						partA += NumberParser2.ParseDouble(Convert.ToString(allocByRegion[regionKey]));
						baseAll += NumberParser2.ParseDouble(Convert.ToString(baseByRegion[regionKey]));
						weightedAll += NumberParser2.ParseDouble(Convert.ToString(allocByRegion[regionKey]));
						baseStandard += NumberParser2.ParseDouble(Convert.ToString(baseByRegion[regionKey]));
						weightedStandard += NumberParser2.ParseDouble(Convert.ToString(allocByRegion[regionKey]));
					}
				}
				// An infinite or NaN ratio, such as from a zero base, becomes 0.
				partC = partA / partB;
				if (double.IsInfinity(partC) || double.IsNaN(partC))
				{
					partC = 0;
				}
				hash.Add(k, partC.ToString());
			}
			else
			{
				partB = 0;
				partA = 0;
				foreach (string statusName in allocByStatus.Keys)
				{
					subHash = allocByStatus[statusName];
					if (subHash.ContainsKey(k))
					{
						partB += NumberParser2.ParseDouble(Convert.ToString(subHash[k]));
					}
					subHash = baseByStatus[statusName];
					if (subHash.ContainsKey(k))
					{
						partA += NumberParser2.ParseDouble(Convert.ToString(subHash[k]));
					}
				}
				if (double.IsInfinity(partA) || double.IsNaN(partA))
				{
					partA = 0;
				}
				if (double.IsInfinity(partB) || double.IsNaN(partB))
				{
					partB = 0;
				}
				partC = partB / partA;
				if (double.IsInfinity(partC) || double.IsNaN(partC))
				{
					partC = 0;
				}
				if (k != StringTable.GetString(274073) && k != StringTable.GetString(326515) && k != StringTable.GetString(275138))
				{
					baseAll += partA;
					weightedAll += partC * partA;
					if (CultureTags.IsKnownAlias(k))
					{
						baseAlias += partA;
						weightedAlias += partC * partA;
					}
					else
					{
						baseStandard += partA;
						weightedStandard += partC * partA;
					}
				}
				hash.Add(k, partC.ToString());
			}
		}
		ratio = weightedAll / baseAll;
		hash[StringTable.GetString(326515)] = ratio.ToString();
		ratio = weightedStandard / baseStandard;
		hash[StringTable.GetString(274073)] = ratio.ToString();
		ratio = weightedAlias / baseAlias;
		hash[StringTable.GetString(275138)] = ratio.ToString();
		SectionData.Add(StringTable.GetString(274851), hash);

		// The low and high tables repeat this calculation for each side of the ohf(112) split,
		// without the zeroing and without the summary keys. A 309564 item appears only when the
		// region tables have an entry under its item key.
		hash = new Hashtable();
		foreach (string k in scaledNet.Keys)
		{
			if (CultureTags.NormalizeCulture(k) == StringTable.GetString(309564))
			{
				if (baseLowByRegion.ContainsKey(k))
				{
					partB = 0;
					partA = 0;
					partB += NumberParser2.ParseDouble(Convert.ToString(baseLowByRegion[k]));
					partA += NumberParser2.ParseDouble(Convert.ToString(allocLowByRegion[k]));
					partC = partA / partB;
					hash.Add(k, partC.ToString());
				}
			}
			else
			{
				partB = 0;
				partA = 0;
				foreach (string statusName in allocLowByStatus.Keys)
				{
					subHash = allocLowByStatus[statusName];
					if (subHash.ContainsKey(k))
					{
						partB += NumberParser2.ParseDouble(Convert.ToString(subHash[k]));
					}
					subHash = baseLowByStatus[statusName];
					if (subHash.ContainsKey(k))
					{
						partA += NumberParser2.ParseDouble(Convert.ToString(subHash[k]));
					}
				}
				partC = partB / partA;
				hash.Add(k, partC.ToString());
			}
		}
		SectionData.Add(StringTable.GetString(274804), hash);
		hash = new Hashtable();
		foreach (string k in scaledNet.Keys)
		{
			if (CultureTags.NormalizeCulture(k) == StringTable.GetString(309564))
			{
				if (baseHighByRegion.ContainsKey(k))
				{
					partB = 0;
					partA = 0;
					partB += NumberParser2.ParseDouble(Convert.ToString(baseHighByRegion[k]));
					partA += NumberParser2.ParseDouble(Convert.ToString(allocHighByRegion[k]));
					partC = partA / partB;
					hash.Add(k, partC.ToString());
				}
			}
			else
			{
				partB = 0;
				partA = 0;
				foreach (string statusName in allocHighByStatus.Keys)
				{
					subHash = allocHighByStatus[statusName];
					if (subHash.ContainsKey(k))
					{
						partB += NumberParser2.ParseDouble(Convert.ToString(subHash[k]));
					}
					subHash = baseHighByStatus[statusName];
					if (subHash.ContainsKey(k))
					{
						partA += NumberParser2.ParseDouble(Convert.ToString(subHash[k]));
					}
				}
				partC = partB / partA;
				hash.Add(k, partC.ToString());
			}
		}
		SectionData.Add(StringTable.GetString(274739), hash);
		// Every item gets 0 in the 274723 table.
		hash = new Hashtable();
		foreach (string k in scaledNet.Keys)
		{
			partB = 0;
			hash.Add(k, partB.ToString());
		}
		SectionData.Add(StringTable.GetString(274723), hash);
		// These two empty tables are added only for the all-periods column.
		if (columnIndex == 1)
		{
			SectionData.Add(StringTable.GetString(274709), new Hashtable());
			SectionData.Add(StringTable.GetString(274696), new Hashtable());
		}

		// The label tables carry text only on the summary rows. 326515 gets the type-A count after
		// its prefix, 274073 gets the type-B count after its prefix, and every other item gets an
		// empty string.
		hash = new Hashtable();
		foreach (string k in scaledGross.Keys)
		{
			if (k == StringTable.GetString(326515))
			{
				query = StringTable.GetString(282958) + totalTypeA.ToString();
				hash.Add(k, query);
			}
			else if (k == StringTable.GetString(274073))
			{
				query = StringTable.GetString(282662) + totalTypeB.ToString();
				hash.Add(k, query);
			}
			else
			{
				hash.Add(k, "");
			}
		}
		SectionData.Add(StringTable.GetString(284654), hash);
		hash = new Hashtable();
		foreach (string k in scaledGross.Keys)
		{
			if (k == StringTable.GetString(326515))
			{
				hash.Add(k, StringTable.GetString(284628));
			}
			else
			{
				hash.Add(k, "");
			}
		}
		SectionData.Add(StringTable.GetString(284614), hash);
		hash = new Hashtable();
		foreach (string k in scaledGross.Keys)
		{
			if (k == StringTable.GetString(326515))
			{
				hash.Add(k, countMatched.ToString());
			}
			else
			{
				hash.Add(k, "");
			}
		}
		SectionData.Add(StringTable.GetString(284527), hash);
		hash = new Hashtable();
		foreach (string k in scaledGross.Keys)
		{
			if (k == StringTable.GetString(326515))
			{
				// For the 326515 row only, the value is the total row count over Context.dnv,
				// rounded to one decimal.
				ratio = Math.Round((double)(checked(totalTypeA + totalTypeB) / Context.dnv), 1);
				hash.Add(k, ratio.ToString());
			}
			else
			{
				hash.Add(k, "");
			}
		}
		SectionData.Add(StringTable.GetString(284381), hash);
		hash = new Hashtable();
		foreach (string k in scaledGross.Keys)
		{
			if (k == StringTable.GetString(326515))
			{
				// Matched plus extra records per row, rounded to one decimal: 7 matched and 2
				// extra over 6 rows give 1.5.
				partB = checked((double)(countMatched + countExtra) / (double)(totalTypeA + totalTypeB));
				partB = Math.Round(partB, 1);
				hash.Add(k, partB.ToString());
			}
			else
			{
				hash.Add(k, "");
			}
		}
		SectionData.Add(StringTable.GetString(284082), hash);
		// currentStep is left at the total number of rows over all groups.
		currentStep = checked(totalTypeA + totalTypeB);
		hash = new Hashtable();
		hash.Add(StringTable.GetString(326515), totalTypeA.ToString());
		SectionData.Add(StringTable.GetString(283928), hash);
		hash = new Hashtable();
		hash.Add(StringTable.GetString(326515), totalTypeB.ToString());
		SectionData.Add(StringTable.GetString(283868), hash);
	}
}
