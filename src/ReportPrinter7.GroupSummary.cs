/*
 * Builds one page of summary figures from the scenario results in ReportContext and stores them,
 * as named tables of formatted strings, in pageValues. BuildReport resets the page state and the
 * cache tables, and collects section names. It sums the raw section values into rowHeight and
 * total, runs BuildReport2 once per group, and then turns the cache tables into value, share and
 * ratio tables. FormatValues, FormatShares, FormatRatios and FormatAvailableRatios do the per-key
 * parse, divide and format work for those tables, and CollectGroupTotals sums group values across
 * scenarios for the alternate paths. groupDepth, columnTexts and headerText carry over between
 * calls, so each call works on the next collected section name.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportPrinter7
{
	/// <summary>
	/// Clears the per-call tables, works out groupKey and total, runs the per-group pass, then
	/// writes each derived table into pageValues under its own string-table name, with some tables
	/// written only in one report mode.
	/// </summary>
	private void BuildReport(string reportKey)
	{
		// Reused as a scratch table: each output block below assigns a new Hashtable before
		// filling it, so no block sees another block's entries.
		Hashtable table = null;
		Hashtable totals = null;
		// These three ratio tables are filled only when cacheTable02 holds the reference key, but
		// they are written to pageValues in every case, empty otherwise.
		Hashtable overallRatios = new Hashtable();
		Hashtable baseRatios = new Hashtable();
		Hashtable secondaryRatios = new Hashtable();
		// Set to either the collected section name for this depth or a fixed string-table name;
		// CollectGroupTotals uses it later to pick which group values to add up.
		string groupKey = "";
		int leftCount = ConstantProvider.ohc(1);
		int rightCount = ConstantProvider.ohc(1);
		double other = ConstantProvider.ohf(0);
		double value = ConstantProvider.ohf(0);
		double result = ConstantProvider.ohf(0);
		float total = ConstantProvider.ohe(0);
		new StatusResolver();
		CultureTags cultureTags = new CultureTags();
		new ScenarioCalculator();
		new MeasurementSet().ScanModel = ReportContext;
		cultureTags.Context = ReportContext;
		cultureTags.Helper = Printer;
		// pageValues is rebuilt from scratch on every call, so only the tables written below are
		// left in it afterwards.
		pageValues.Clear();
		if (groupDepth == 0)
		{
			columnTexts.Clear();
		}
		cellWidth = ConstantProvider.ohe(0);

		IndexSetter.sxd(groupWeights);
		// All of these cache tables are emptied before the per-group pass, so the tables read
		// further down hold only this call's data.
		cacheTable01.Clear();
		cacheTable02.Clear();
		cacheTable08.Clear();
		cacheTable03.Clear();
		cacheTable04.Clear();
		cacheTable05.Clear();
		cacheTable31.Clear();
		cacheTable32.Clear();
		cacheTable33.Clear();
		cacheTable28.Clear();
		cacheTable06.Clear();
		cacheTable07.Clear();
		cacheTable09.Clear();
		cacheTable10.Clear();
		cacheTable11.Clear();
		cacheTable12.Clear();
		cacheTable13.Clear();
		cacheTable14.Clear();
		cacheTable15.Clear();
		cacheTable16.Clear();
		cacheTable17.Clear();
		cacheTable18.Clear();
		cacheTable19.Clear();
		cacheTable20.Clear();
		cacheTable21.Clear();
		cacheTable22.Clear();
		cacheTable23.Clear();
		cacheTable24.Clear();
		cacheTable25.Clear();
		cacheTable26.Clear();
		cacheTable27.Clear();
		cacheTable29.Clear();
		cacheTable30.Clear();
		cacheTable34.Clear();
		cacheTable35.Clear();
		cacheTable36.Clear();
		cacheTable37.Clear();
		cacheTable38.Clear();
		cacheTable39.Clear();
		cacheTable40.Clear();
		cacheTable41.Clear();
		cacheTable42.Clear();
		cacheTable43.Clear();
		cacheTable44.Clear();
		// sortedGroups and sortedSections are emptied and seeded with the same three named
		// entries; the ratio block near the end looks up sortedSections by each sortedGroups key,
		// so both must keep the same keys.
		ItemSetter.sxf(sortedGroups);
		// lastRowIndex is reset here and later added to columnIndex in the last three blocks,
		// which divide by dnv or by that sum.
		lastRowIndex = ConstantProvider.ohc(1);
		DictionaryWriter.qgr(sortedGroups, StringTable.GetString(212259), new Hashtable());
		DictionaryWriter.qgr(sortedGroups, StringTable.GetString(212250), new Hashtable());
		DictionaryWriter.qgr(sortedGroups, StringTable.GetString(212248), new Hashtable());
		ItemSetter.sxf(sortedSections);
		DictionaryWriter.qgr(sortedSections, StringTable.GetString(212259), new Hashtable());
		DictionaryWriter.qgr(sortedSections, StringTable.GetString(212250), new Hashtable());
		DictionaryWriter.qgr(sortedSections, StringTable.GetString(212248), new Hashtable());
		// Left empty unless the depth branch below sets it; an empty headerText makes the total
		// loop further down count every section.
		headerText = "";

		// At a deeper level the section names from every group are gathered in first-seen order,
		// with pageBreaks used to skip duplicates, before one is chosen as this call's header.
		if (groupDepth > ConstantProvider.ohc(1))
		{
			foreach (string groupName in ReportContext.ScenarioResults.Keys)
			{
				if (ReportContext.ScenarioResults.ContainsKey(groupName))
				{
					SortedDictionary<string, Hashtable> sections = (SortedDictionary<string, Hashtable>)ReportContext.ScenarioResults[groupName];
					foreach (string sectionName in sections.Keys)
					{
						if (!pageBreaks.Contains(sectionName))
						{
							pageBreaks.Add(sectionName);
							columnTexts.Add(sectionName);
						}
					}
				}
			}
			// groupDepth is raised by the same ohc(3) step at the end of each call, so successive
			// calls take successive entries of columnTexts as headerText; the checked subtraction
			// throws OverflowException rather than wrapping.
			headerText = Convert.ToString(columnTexts[checked(groupDepth - ConstantProvider.ohc(3))]);
			groupKey = headerText;
		}
		else
		{
			// Without a section to narrow to, the group key is a fixed string-table name.
			groupKey = StringTable.GetString(212246);
		}

		// Every numeric cell of every section in every group is added onto rowHeight; this method
		// does not reset rowHeight, so the sum builds on whatever value it held before the call.
		foreach (string groupName in ReportContext.ScenarioResults.Keys)
		{
			if (ReportContext.ScenarioResults.ContainsKey(groupName))
			{
				SortedDictionary<string, Hashtable> sections = (SortedDictionary<string, Hashtable>)ReportContext.ScenarioResults[groupName];
				foreach (string sectionName in sections.Keys)
				{
					table = sections[sectionName];
					foreach (string key in table.Keys)
					{
						rowHeight += NumberParser2.ParseFloat(Convert.ToString(table[key]));
					}
				}
			}
		}

		// The per-group pass runs after the sums above and before total is recomputed; the cache
		// tables read afterwards were emptied at the top of this method.
		foreach (string groupName in ReportContext.ScenarioResults.Keys)
		{
			BuildReport2(groupName);
		}

		// total is rebuilt here after pageBreaks and columnTexts are cleared and refilled from all
		// groups, so the column list covers every section even when total is limited to one.
		total = ConstantProvider.ohe(0);
		pageBreaks.Clear();
		columnTexts.Clear();
		foreach (string groupName in ReportContext.ScenarioResults.Keys)
		{
			if (ReportContext.ScenarioResults.ContainsKey(groupName))
			{
				SortedDictionary<string, Hashtable> sections = (SortedDictionary<string, Hashtable>)ReportContext.ScenarioResults[groupName];
				foreach (string sectionName in sections.Keys)
				{
					if (!pageBreaks.Contains(sectionName))
					{
						pageBreaks.Add(sectionName);
						columnTexts.Add(sectionName);
					}
					table = sections[sectionName];
					// When headerText is set, only the section with that name is added to total;
					// the section name is still recorded first, so skipped sections still appear
					// in columnTexts.
					if (sectionName != headerText && headerText != "")
					{
						continue;
					}
					foreach (string key in table.Keys)
					{
						total += NumberParser2.ParseFloat(Convert.ToString(table[key]));
					}
				}
			}
		}
		groupDepth = checked(groupDepth + ConstantProvider.ohc(3));

		HashtableWriter.qbp(pageValues, StringTable.GetString(213843), FormatValues(cacheTable01, StringTable.GetString(213849)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(213359), FormatValues(cacheTable02, StringTable.GetString(213849)));

		// The remaining mode checks all compare ReportMode against this same string-table entry;
		// outside that mode, the four category sums and their share tables are not produced.
		if (ReportContext.ReportMode == StringTable.GetString(213352))
		{
			float firstSum = ConstantProvider.ohe(0);
			float secondSum = ConstantProvider.ohe(0);
			float thirdSum = ConstantProvider.ohe(0);
			float fourthSum = ConstantProvider.ohe(0);
			// Each cell is classified by its group name, so one cell can count in several sums.
			// secondSum and fourthSum use efx and its negation, so together they hold every cell
			// once: cells of 10 under an efx group and 5 under another give secondSum 10 and
			// fourthSum 5.
			foreach (string groupName in ReportContext.ScenarioResults.Keys)
			{
				SortedDictionary<string, Hashtable> sections = (SortedDictionary<string, Hashtable>)ReportContext.ScenarioResults[groupName];
				foreach (string sectionName in sections.Keys)
				{
					table = sections[sectionName];
					foreach (string key in table.Keys)
					{
						if (CultureTags.IsValidCulture(groupName))
						{
							firstSum += NumberParser2.ParseFloat(Convert.ToString(table[key]));
						}
						if (CultureTags.efx(groupName))
						{
							secondSum += NumberParser2.ParseFloat(Convert.ToString(table[key]));
						}
						if (CultureTags.efw(groupName) || CultureTags.efy(groupName))
						{
							thirdSum += NumberParser2.ParseFloat(Convert.ToString(table[key]));
						}
						if (!CultureTags.efx(groupName))
						{
							fourthSum += NumberParser2.ParseFloat(Convert.ToString(table[key]));
						}
					}
				}
			}
			HashtableWriter.qbp(pageValues, StringTable.GetString(213349), FormatValues(cacheTable03, StringTable.GetString(213849)));
			HashtableWriter.qbp(pageValues, StringTable.GetString(213303), FormatValues(cacheTable04, StringTable.GetString(213849)));
			HashtableWriter.qbp(pageValues, StringTable.GetString(213289), FormatValues(cacheTable06, StringTable.GetString(213849)));
			HashtableWriter.qbp(pageValues, StringTable.GetString(213272), FormatValues(cacheTable07, StringTable.GetString(213849)));
			// Each share table divides one cache table by the category sum that matches it, using
			// the share format instead of the value format.
			HashtableWriter.qbp(pageValues, StringTable.GetString(213247), FormatShares(cacheTable04, firstSum, StringTable.GetString(213252)));
			HashtableWriter.qbp(pageValues, StringTable.GetString(213231), FormatShares(cacheTable05, fourthSum, StringTable.GetString(213252)));
			HashtableWriter.qbp(pageValues, StringTable.GetString(213191), FormatShares(cacheTable06, secondSum, StringTable.GetString(213252)));
			HashtableWriter.qbp(pageValues, StringTable.GetString(213129), FormatShares(cacheTable07, thirdSum, StringTable.GetString(213252)));
		}

		// Shares against total: for example, a cacheTable02 entry of 30 with total 120 gives 0.25
		// before formatting.
		HashtableWriter.qbp(pageValues, StringTable.GetString(213102), FormatShares(cacheTable02, total, StringTable.GetString(213252)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(213088), FormatValues(cacheTable09, StringTable.GetString(213849)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(213072), FormatShares(cacheTable09, total, StringTable.GetString(213252)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(213059), FormatValues(cacheTable10, StringTable.GetString(213849)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(223428), FormatShares(cacheTable10, total, StringTable.GetString(213252)));

		table = new Hashtable();
		foreach (string key in cacheTable08.Keys)
		{
			// Both values are divided by total, so total cancels and the result is cacheTable02
			// over cacheTable08 for the key, scaled by ohf(6); 40 over 80 gives 0.5 before
			// scaling.
			value = NumberParser2.ParseDouble(Convert.ToString(cacheTable08[key])) / total;
			other = NumberParser2.ParseDouble(Convert.ToString(cacheTable02[key])) / total;
			result = other / value * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(result, StringTable.GetString(213849)));
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(224612), table);

		if (ReportContext.ReportMode == StringTable.GetString(213352))
		{
			// For every ohc(3)-th print line from ohc(1), the line text is looked up in each
			// weight group. Its weight becomes a share of the cacheTable02 value scaled by
			// ohe(34), and the largest share is nudged so that the shares come closer to the
			// ohe(34) target.
			for (int line = ConstantProvider.ohc(1); line < printLines.Count; line = checked(line + ConstantProvider.ohc(3)))
			{
				currentText = Convert.ToString(printLines[line]);
				float sum = ConstantProvider.ohe(0);
				float best = ConstantProvider.ohe(0);
				string bestKey = "";
				foreach (string weightKey in groupWeights.Keys)
				{
					Dictionary<string, float> weights = groupWeights[weightKey];
					// Weight groups that lack this line are skipped, and so is a group whose line
					// has no cacheTable02 entry; neither adds to sum or competes for best.
					if (!weights.ContainsKey(currentText))
					{
						continue;
					}
					float weight = weights[currentText];
					if (cacheTable02.ContainsKey(currentText))
					{
						float baseValue = (float)NumberParser2.ParseDouble(Convert.ToString(cacheTable02[currentText]));
						float share = ConstantProvider.ohe(0);
						// A base of zero or less leaves the share at zero instead of dividing.
						if (baseValue > ConstantProvider.ohe(0))
						{
							share = weight / baseValue * ConstantProvider.ohe(34);
						}
						// The share is formatted and parsed back, so comparisons, the sum and the
						// stored value all use the rounded figure that will be shown.
						share = NumberParser2.ParseFloat(FloatFormatter.qen(ref share, StringTable.GetString(213849)));
						// The stored weight is overwritten in place with its share, so
						// groupWeights holds shares, not raw weights, after this loop.
						weights[currentText] = share;
						// The highest share wins; on a tie, the comparer result on the keys
						// decides whether the newer key replaces the current best.
						if (share > best)
						{
							bestKey = weightKey;
							best = share;
						}
						else if (share == best && StringComparer.sxj(weightKey, bestKey) < ConstantProvider.ohc(1))
						{
							bestKey = weightKey;
							best = share;
						}
						sum += share;
					}
				}
				// Too high a total takes one ohe(15) step off the best group's share, and a second
				// step when the rounded sum minus ohf(1) is still above ohf(6).
				if (sum > ConstantProvider.ohe(34))
				{
					Dictionary<string, float> bestWeights = groupWeights[bestKey];
					bestWeights[currentText] = best - ConstantProvider.ohe(15);
					if (Rounder.qih(sum, ConstantProvider.ohc(1)) - ConstantProvider.ohf(1) > ConstantProvider.ohf(6))
					{
						bestWeights[currentText] = bestWeights[currentText] - ConstantProvider.ohe(15);
					}
				}
				else if (sum < ConstantProvider.ohe(34) && sum > ConstantProvider.ohe(0))
				{
					Dictionary<string, float> bestWeights = groupWeights[bestKey];
					bestWeights[currentText] = best + ConstantProvider.ohe(15);
					if (Rounder.qih(sum + ConstantProvider.ohe(15), ConstantProvider.ohc(1)) < ConstantProvider.ohf(6) && Rounder.qih(sum, ConstantProvider.ohc(1)) > ConstantProvider.ohf(0))
					{
						bestWeights[currentText] = bestWeights[currentText] + ConstantProvider.ohe(15);
					}
				}
			}
			// Only the outer dictionary is copied; the inner dictionaries are the same objects
			// adjusted above, so later changes to them also show in pageValues.
			HashtableWriter.qbp(pageValues, StringTable.GetString(224570), new Dictionary<string, Dictionary<string, float>>(groupWeights));
		}

		table = new Hashtable();
		// Only when cacheTable02 has the reference key is each key's value divided by the
		// reference value and scaled by ohf(6); the three side ratios are computed in the same
		// pass for keys found in their tables.
		if (cacheTable02.ContainsKey(StringTable.GetString(224554)))
		{
			value = NumberParser2.ParseDouble(Convert.ToString(cacheTable02[StringTable.GetString(224554)]));
			foreach (string key in cacheTable02.Keys)
			{
				other = NumberParser2.ParseDouble(Convert.ToString(cacheTable02[key]));
				result = other / value;
				result *= ConstantProvider.ohf(6);
				HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(result, StringTable.GetString(213849)));
				if (cacheTable11.ContainsKey(key))
				{
					// baseRatios is cacheTable11 over cacheTable01, overallRatios is cacheTable12
					// over cacheTable02, and secondaryRatios is cacheTable13 over cacheTable01,
					// each scaled by ohf(6).
					other = NumberParser2.ParseDouble(Convert.ToString(cacheTable11[key]));
					result = other / NumberParser2.ParseDouble(Convert.ToString(cacheTable01[key]));
					result *= ConstantProvider.ohf(6);
					HashtableWriter2.pfw(baseRatios, key, NumberParser2.FormatDouble(result, StringTable.GetString(213849)));
				}
				if (cacheTable12.ContainsKey(key))
				{
					other = NumberParser2.ParseDouble(Convert.ToString(cacheTable12[key]));
					result = other / NumberParser2.ParseDouble(Convert.ToString(cacheTable02[key]));
					result *= ConstantProvider.ohf(6);
					HashtableWriter2.pfw(overallRatios, key, NumberParser2.FormatDouble(result, StringTable.GetString(213849)));
				}
				if (cacheTable13.ContainsKey(key))
				{
					other = NumberParser2.ParseDouble(Convert.ToString(cacheTable13[key]));
					result = other / NumberParser2.ParseDouble(Convert.ToString(cacheTable01[key]));
					result *= ConstantProvider.ohf(6);
					HashtableWriter2.pfw(secondaryRatios, key, NumberParser2.FormatDouble(result, StringTable.GetString(213849)));
				}
			}
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(224492), table);
		HashtableWriter.qbp(pageValues, StringTable.GetString(224476), baseRatios);
		HashtableWriter.qbp(pageValues, StringTable.GetString(224458), overallRatios);
		HashtableWriter.qbp(pageValues, StringTable.GetString(224440), secondaryRatios);

		table = new Hashtable();
		// For each key the cacheTable22 value is taken as a share of cacheTable22 plus
		// cacheTable21, scaled by ohf(6). For example, 30 and 10 give 30 over 40, which is 0.75
		// before scaling; a key missing from cacheTable21 counts its other part as zero.
		foreach (string key in cacheTable22.Keys)
		{
			value = ConstantProvider.ohf(0);
			other = ConstantProvider.ohf(0);
			if (cacheTable22.ContainsKey(key))
			{
				value = NumberParser2.ParseDouble(Convert.ToString(cacheTable22[key]));
			}
			if (cacheTable21.ContainsKey(key))
			{
				other = NumberParser2.ParseDouble(Convert.ToString(cacheTable21[key]));
			}
			other += value;
			result = value / other * ConstantProvider.ohf(6);
			HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(result, StringTable.GetString(213849)));
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(227607), table);

		// Each FormatRatios call divides the first table by the second per key of the first table;
		// three ratios share cacheTable17 as the denominator, and the two mode-only ratios use
		// cacheTable04.
		HashtableWriter.qbp(pageValues, StringTable.GetString(227587), FormatRatios(cacheTable16, cacheTable17, StringTable.GetString(213849)));
		if (ReportContext.ReportMode == StringTable.GetString(213352))
		{
			HashtableWriter.qbp(pageValues, StringTable.GetString(227561), FormatRatios(cacheTable25, cacheTable04, StringTable.GetString(213849)));
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(227535), FormatRatios(cacheTable18, cacheTable17, StringTable.GetString(213849)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(227492), FormatRatios(cacheTable19, cacheTable17, StringTable.GetString(213849)));
		if (ReportContext.ReportMode == StringTable.GetString(213352))
		{
			HashtableWriter.qbp(pageValues, StringTable.GetString(227396), FormatRatios(cacheTable26, cacheTable04, StringTable.GetString(213849)));
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(227366), FormatValues(cacheTable40, StringTable.GetString(213849)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(229343), FormatValues(cacheTable41, StringTable.GetString(213849)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(229325), FormatValues(cacheTable42, StringTable.GetString(213849)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(229302), FormatValues(cacheTable43, StringTable.GetString(213849)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(226346), FormatRatios(cacheTable20, cacheTable17, StringTable.GetString(226560)));

		table = new Hashtable();
		// In the main mode every cacheTable02 key gets an entry. Keys that pass the name test get
		// their cacheTable49 value, or zero when absent, through qof, and the others get a fixed
		// placeholder string. In other modes the table is written empty.
		if (ReportContext.ReportMode == StringTable.GetString(213352))
		{
			foreach (string key in cacheTable02.Keys)
			{
				if (key == StringTable.GetString(297944) || (!CultureTags.IsKnownAlias(key) && StringComparer2.pho(key, StringTable.GetString(224554))))
				{
					value = ConstantProvider.ohf(0);
					if (cacheTable49.ContainsKey(key))
					{
						value = NumberParser2.ParseDouble(Convert.ToString(cacheTable49[key]));
					}
					HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref value));
				}
				else
				{
					HashtableWriter.qbp(table, key, StringTable.GetString(302734));
				}
			}
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(302711), table);

		table = new Hashtable();
		// Both figures below depend on cultureTags, which was given Context and Helper at the
		// start; they are computed only when cacheTable45 holds this key and are stored under the
		// reference key.
		if (cacheTable45.ContainsKey(StringTable.GetString(302626)))
		{
			value = cultureTags.ComputeCorrelation();
			// Both blocks use the same setting name, and each writes its value only when that
			// setting is not present yet.
			if (!SettingsExistence.sxx(ReportContext.dsh, StringTable.GetString(302560)))
			{
				SettingsWriter.sxz(ReportContext.dsh, StringTable.GetString(302560), value);
			}
			HashtableWriter.qbp(table, StringTable.GetString(224554), NumberParser2.FormatDouble(value, StringTable.GetString(302520)));
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(302479), table);

		table = new Hashtable();
		if (cacheTable45.ContainsKey(StringTable.GetString(302626)))
		{
			value = cultureTags.ComputeNormalizedScore();
			if (!SettingsExistence.sxx(ReportContext.dsh, StringTable.GetString(302560)))
			{
				SettingsWriter.sxz(ReportContext.dsh, StringTable.GetString(302560), value);
			}
			HashtableWriter.qbp(table, StringTable.GetString(224554), NumberParser2.FormatDouble(value, StringTable.GetString(302520)));
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(302428), table);

		table = new Hashtable();
		foreach (string key in cacheTable02.Keys)
		{
			// expectedShare times total gives back the cacheTable21 value, so the result is
			// cacheTable02 over cacheTable21 for the key: 30 over 20 gives 1.5.
			double expectedShare = NumberParser2.ParseDouble(Convert.ToString(cacheTable21[key])) / total;
			value = NumberParser2.ParseDouble(Convert.ToString(cacheTable02[key])) / (expectedShare * total);
			HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(value, StringTable.GetString(226560)));
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(302342), table);

		table = new Hashtable();
		// In the main mode with UseAlternate set, each group total from CollectGroupTotals divides
		// the key's cacheTable02 value. Otherwise the cacheTable29 and cacheTable30 parts are
		// taken off cacheTable01 and the rest is divided by cacheTable27.
		if (ReportContext.ReportMode == StringTable.GetString(213352) && ReportContext.UseAlternate)
		{
			totals = CollectGroupTotals(groupKey);
			foreach (string key in totals.Keys)
			{
				double groupTotal = NumberParser2.ParseFloat(Convert.ToString(totals[key]));
				result = NumberParser2.ParseDouble(Convert.ToString(cacheTable02[key]));
				other = result / groupTotal;
				HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref other));
			}
		}
		else
		{
			foreach (string key in cacheTable01.Keys)
			{
				double divisor = NumberParser2.ParseDouble(Convert.ToString(cacheTable27[key]));
				double remaining = NumberParser2.ParseDouble(Convert.ToString(cacheTable01[key]));
				value = NumberParser2.ParseDouble(Convert.ToString(cacheTable29[key]));
				result = NumberParser2.ParseDouble(Convert.ToString(cacheTable30[key]));
				// For example, 100 minus 20 minus 10, divided by 35, gives 2.
				remaining = (remaining - value - result) / divisor;
				HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref remaining));
			}
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(302310), table);

		if (ReportContext.ReportMode == StringTable.GetString(213352))
		{
			// The same split as above for cacheTable24: with UseAlternate, three parts are removed
			// and the rest is divided by the group total. Otherwise two parts are removed and the
			// rest is divided by cacheTable28.
			if (ReportContext.UseAlternate)
			{
				table = new Hashtable();
				totals = CollectGroupTotals(groupKey);
				foreach (string key in cacheTable24.Keys)
				{
					double groupTotal = NumberParser2.ParseFloat(Convert.ToString(totals[key]));
					result = NumberParser2.ParseDouble(Convert.ToString(cacheTable24[key]));
					double firstPart = NumberParser2.ParseDouble(Convert.ToString(cacheTable31[key]));
					double secondPart = NumberParser2.ParseDouble(Convert.ToString(cacheTable32[key]));
					double thirdPart = NumberParser2.ParseDouble(Convert.ToString(cacheTable33[key]));
					result = result - firstPart - secondPart - thirdPart;
					other = result / groupTotal;
					HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref other));
				}
			}
			else
			{
				table = new Hashtable();
				foreach (string key in cacheTable24.Keys)
				{
					double divisor = NumberParser2.ParseDouble(Convert.ToString(cacheTable28[key]));
					double remaining = NumberParser2.ParseDouble(Convert.ToString(cacheTable24[key]));
					value = NumberParser2.ParseDouble(Convert.ToString(cacheTable31[key]));
					result = NumberParser2.ParseDouble(Convert.ToString(cacheTable32[key]));
					remaining = (remaining - value - result) / divisor;
					HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref remaining));
				}
			}
			HashtableWriter.qbp(pageValues, StringTable.GetString(302297), table);
		}

		// These ratios use cacheTable02 as the key list, so keys that are missing from the
		// numerator table are left out rather than written empty.
		HashtableWriter.qbp(pageValues, StringTable.GetString(302259), FormatAvailableRatios(cacheTable35, cacheTable02));
		HashtableWriter.qbp(pageValues, StringTable.GetString(305190), FormatAvailableRatios(cacheTable36, cacheTable02));
		HashtableWriter.qbp(pageValues, StringTable.GetString(305178), FormatAvailableRatios(cacheTable37, cacheTable02));

		table = new Hashtable();
		// One summary printer is reused for every key, so its PageIndex is reset before each
		// BuildSummary, and only the named rows table is kept from each run.
		ReportPrinter8 summaryPrinter = new ReportPrinter8();
		summaryPrinter.ReportDefinition = ReportContext;
		summaryPrinter.RecordFilter = Printer;
		foreach (string key in cacheTable44.Keys)
		{
			summaryPrinter.PageIndex = ConstantProvider.ohc(1);
			summaryPrinter.BuildSummary(key);
			HashtableWriter.qbp(table, key, (Hashtable)summaryPrinter.RowsByName[StringTable.GetString(305172)]);
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(305172), table);

		// Both operands are cast to double, so the average printed rows per page keeps its
		// fraction.
		value = (double)printedRows / (double)pageIndex;
		HashtableWriter.qbp(pageValues, StringTable.GetString(307112), NumberParser2.FormatDouble(value, StringTable.GetString(302520)));
		value = pageIndex / ReportContext.dnv;
		HashtableWriter.qbp(pageValues, StringTable.GetString(307077), NumberParser2.FormatDouble(value, StringTable.GetString(302520)));

		table = new Hashtable();
		// For each cacheTable02 key, one normalized culture name takes the sum of cacheTable38
		// over the sum of cacheTable39, across entries that pass three name tests. Every other key
		// takes its total in sortedGroups over its total in sortedSections, summed across all
		// group names.
		foreach (string key in cacheTable02.Keys)
		{
			value = ConstantProvider.ohf(0);
			other = ConstantProvider.ohf(0);
			if (CultureTags.NormalizeCulture(key) == StringTable.GetString(307050))
			{
				foreach (string entry in cacheTable38.Keys)
				{
					if (StringComparer2.pho(entry, StringTable.GetString(297944)) && StringComparer2.pho(entry, StringTable.GetString(224554)) && StringComparer2.pho(entry, StringTable.GetString(307020)))
					{
						value += NumberParser2.ParseDouble(Convert.ToString(cacheTable39[entry]));
						other += NumberParser2.ParseDouble(Convert.ToString(cacheTable38[entry]));
					}
				}
				result = other / value;
			}
			else
			{
				foreach (string groupName in sortedGroups.Keys)
				{
					totals = sortedGroups[groupName];
					if (totals.ContainsKey(key))
					{
						value += NumberParser2.ParseDouble(Convert.ToString(totals[key]));
					}
					// sortedSections is indexed with the sortedGroups keys, which works because
					// both tables were seeded with the same three names at the start.
					totals = sortedSections[groupName];
					if (totals.ContainsKey(key))
					{
						other += NumberParser2.ParseDouble(Convert.ToString(totals[key]));
					}
				}
				result = value / other;
			}
			HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(result, StringTable.GetString(213849)));
		}
		// These three names are set to empty strings after the loop, so any ratio computed for
		// them above is replaced.
		HashtableWriter2.pfw(table, StringTable.GetString(224554), "");
		HashtableWriter2.pfw(table, StringTable.GetString(297944), "");
		HashtableWriter2.pfw(table, StringTable.GetString(307020), "");
		HashtableWriter.qbp(pageValues, StringTable.GetString(304066), table);

		// Stays zero unless both cacheTable46 and cacheTable47 hold the reference key; the table
		// below is written in either case, with the reference key as its only entry.
		result = ConstantProvider.ohf(0);
		if (cacheTable46.ContainsKey(StringTable.GetString(224554)) && cacheTable47.ContainsKey(StringTable.GetString(224554)))
		{
			result = NumberParser2.ParseDouble(Convert.ToString(cacheTable46[StringTable.GetString(224554)]));
			// The checked sum and difference passed to StudentTFactor throw OverflowException
			// rather than wrapping.
			result = ConstantProvider.ohf(6) * (MathFunctions.oxo(result) / (NumberParser2.ParseDouble(Convert.ToString(cacheTable47[StringTable.GetString(224554)])) / ReportContext.dnv)) * CultureTags.StudentTFactor(checked(lastRowIndex + columnIndex - spareLines.Count));
		}
		table = new Hashtable();
		HashtableWriter.qbp(table, StringTable.GetString(224554), NumberParser2.FormatDouble(result, StringTable.GetString(302520)));
		HashtableWriter.qbp(pageValues, StringTable.GetString(303577), table);

		table = new Hashtable();
		// Only the reference key gets a figure, which is lastRowIndex plus columnIndex over dnv;
		// every other cacheTable01 key gets an empty string, so the table still lists them all.
		foreach (string key in cacheTable01.Keys)
		{
			if (key == StringTable.GetString(224554))
			{
				HashtableWriter.qbp(table, key, NumberParser2.FormatFloat(checked(lastRowIndex + columnIndex) / ReportContext.dnv, StringTable.GetString(302520)));
			}
			else
			{
				HashtableWriter.qbp(table, key, "");
			}
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(303531), table);

		table = new Hashtable();
		foreach (string key in cacheTable01.Keys)
		{
			if (key == StringTable.GetString(224554))
			{
				// Same layout as above; the reference key gets leftCount plus rightCount over
				// lastRowIndex plus columnIndex, with the integer sums checked for overflow before
				// the cast to double.
				value = checked((double)(leftCount + rightCount) / (double)(lastRowIndex + columnIndex));
				HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(value, StringTable.GetString(302520)));
			}
			else
			{
				HashtableWriter.qbp(table, key, "");
			}
		}
		HashtableWriter.qbp(pageValues, StringTable.GetString(303475), table);
	}

	/// <summary>
	/// Parses each entry and formats it again with the given format, keeping the same keys; no
	/// arithmetic is done.
	/// </summary>
	private static Hashtable FormatValues(Hashtable source, string format)
	{
		Hashtable formatted = new Hashtable();
		foreach (string key in source.Keys)
		{
			double value = NumberParser2.ParseDouble(Convert.ToString(source[key]));
			HashtableWriter.qbp(formatted, key, NumberParser2.FormatDouble(value, format));
		}
		return formatted;
	}

	/// <summary>
	/// Divides each parsed entry by one shared divisor before formatting; for example, 30 with a
	/// divisor of 120 gives 0.25.
	/// </summary>
	private static Hashtable FormatShares(Hashtable source, double divisor, string format)
	{
		Hashtable formatted = new Hashtable();
		foreach (string key in source.Keys)
		{
			double value = NumberParser2.ParseDouble(Convert.ToString(source[key])) / divisor;
			HashtableWriter.qbp(formatted, key, NumberParser2.FormatDouble(value, format));
		}
		return formatted;
	}

	/// <summary>
	/// The keys come from numerators, and each one is looked up in denominators; the quotient is
	/// scaled by ohf(6) and formatted with the caller's format.
	/// </summary>
	private static Hashtable FormatRatios(Hashtable numerators, Hashtable denominators, string format)
	{
		Hashtable formatted = new Hashtable();
		foreach (string key in numerators.Keys)
		{
			double numerator = NumberParser2.ParseDouble(Convert.ToString(numerators[key]));
			double denominator = NumberParser2.ParseDouble(Convert.ToString(denominators[key]));
			double ratio = numerator / denominator * ConstantProvider.ohf(6);
			HashtableWriter.qbp(formatted, key, NumberParser2.FormatDouble(ratio, format));
		}
		return formatted;
	}

	/// <summary>
	/// The keys come from denominators, and a key is written only when numerators also has it; the
	/// format is the fixed value format rather than a parameter.
	/// </summary>
	private static Hashtable FormatAvailableRatios(Hashtable numerators, Hashtable denominators)
	{
		Hashtable formatted = new Hashtable();
		foreach (string key in denominators.Keys)
		{
			double denominator = NumberParser2.ParseDouble(Convert.ToString(denominators[key]));
			if (numerators.ContainsKey(key))
			{
				double numerator = NumberParser2.ParseDouble(Convert.ToString(numerators[key]));
				double ratio = numerator / denominator * ConstantProvider.ohf(6);
				HashtableWriter.qbp(formatted, key, NumberParser2.FormatDouble(ratio, StringTable.GetString(213849)));
			}
		}
		return formatted;
	}

	/// <summary>
	/// Goes over every scenario in GroupValues, skips scenarios that lack groupKey, and passes each
	/// item under that key to hek. An item found in several scenarios is therefore passed once per
	/// scenario into the same totals table.
	/// </summary>
	private Hashtable CollectGroupTotals(string groupKey)
	{
		Hashtable totals = new Hashtable();
		foreach (string scenario in ReportContext.GroupValues.Keys)
		{
			if (ReportContext.GroupValues[scenario].ContainsKey(groupKey))
			{
				foreach (string item in ReportContext.GroupValues[scenario][groupKey].Keys)
				{
					hek(ref totals, item, ReportContext.GroupValues[scenario][groupKey][item]);
				}
			}
		}
		return totals;
	}

	// The summary-keeping add, the plain add and the count add are ReportPrinter3's.
	private void hej(ref Hashtable t, string key, double amount) => ReportPrinter3.ExtraAmountAssign(ref t, key, amount);
	private void hek(ref Hashtable t, string key, double amount) => ReportPrinter3.AddAmount(ref t, key, amount);
	private void hel(ref Dictionary<string, int> t, string key, int count) => ReportPrinter3.ExtraCountAssign(ref t, key, count);

	/// <summary>
	/// Adds each qualifying row of the group in source into totals under its category code:
	/// BackupRunner.BuildEntry, which takes the same twelve arguments, on this printer's options,
	/// loader and group depth.
	/// </summary>
	private void hem(Hashtable source, ref Hashtable totals, string groupKey, string kind, string period, string filter, string settingKey, string scope, string region, string target, double amount, float rate) =>
		new BackupRunner { Context = ReportContext, Loader = Printer, ColumnIndex = groupDepth }.BuildEntry(source, ref totals, groupKey, kind, period, filter, settingKey, scope, region, target, amount, rate);

}
