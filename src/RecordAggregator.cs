/*
 * Builds, for each group of orders, per-item line counts and ratio factors into the report model's
 * dpr, dps and dpt tables. Aggregate walks the order list loaded through Lookup and loads each
 * order's detail rows. It filters lines by price limit, status key sets and channel rules, then
 * tallies kept lines per item in primary or secondary counters chosen by the order's category.
 * When the group changes, and after the last order, the tallies are flushed: counts go into dps
 * and dpt, a factor derived from totals and order shares is added into dpr, and the counters are
 * reset.
 */
#pragma warning disable
using System;
using System.Collections;

sealed internal class RecordAggregator
{
	/// <summary>
	/// Report model read for settings, thresholds and key sets and written with the dpr, dps and
	/// dpt results; those three tables are cleared at the start of each run.
	/// </summary>
	internal ReportModel State;

	/// <summary>
	/// Data access used to load orders and their detail rows and to read per-group integer order
	/// counts.
	/// </summary>
	internal RecordLoader Lookup;

	/// <summary>
	/// Returns true when the order list cannot be loaded, so nothing is aggregated, or when all
	/// orders are processed. Returns false as soon as an order's detail rows cannot be loaded,
	/// leaving the tables partly filled. A failed group order-count read throws instead of
	/// returning.
	/// </summary>
	internal bool Aggregate()
	{
		string currentGroup = "";
		string unitValue = "";
		string query = "";
		ArrayList orders = new ArrayList();
		ArrayList details = new ArrayList();
		// Per-item tallies for the current group, keyed by item key, with values kept as strings:
		// counts of kept lines and sums of the order's unit value, split by category into primary
		// and secondary.
		Hashtable primaryCounts = new Hashtable();
		Hashtable secondaryCounts = new Hashtable();
		Hashtable primaryTotals = new Hashtable();
		Hashtable secondaryTotals = new Hashtable();

		State.dpr.Clear();
		State.dps.Clear();
		State.dpt.Clear();

		if (!Lookup.FillRecordMaps(ref orders, StringTable.GetString(42951), StringTable.GetString(42913), "", false))
		{
			return true;
		}

		for (int index = 0; index < orders.Count; index++)
		{
			Hashtable order = (Hashtable)orders[index];
			string source = order[StringTable.GetString(42908)].ToString();
			string group = order[StringTable.GetString(42913)].ToString();
			string category = order[StringTable.GetString(42868)].ToString();
			string recordId = order[StringTable.GetString(42863)].ToString();
			// currentGroup starts as the first order's group, so the first iteration never
			// triggers a group-change flush.
			if (index == 0)
			{
				currentGroup = group;
			}

			query = StringTable.GetString(42835) + recordId;
			// The first of these rows supplies unitValue; details is then reloaded further down
			// with the order's lines.
			if (!Lookup.FillRecordMaps(ref details, StringTable.GetString(42806), StringTable.GetString(42745), query, false))
			{
				return false;
			}
			// The unit value comes from the first detail row only. When that row lacks the key,
			// unitValue stays empty for this order.
			unitValue = "";
			Hashtable firstDetail = (Hashtable)details[0];
			if (firstDetail.ContainsKey(StringTable.GetString(42735)))
			{
				unitValue = firstDetail[StringTable.GetString(42735)].ToString();
			}

			// Flushes the previous group before this order's lines are tallied, so the current
			// order counts toward its new group. Groups must arrive in consecutive runs, because
			// the dps and dpt Add calls here throw if the same group is flushed a second time.
			if (currentGroup != group)
			{
				int primaryOrders = 0;
				int secondaryOrders = 0;
				query = StringTable.GetString(42728) + currentGroup + StringTable.GetString(42665);
				if (!Lookup.ReadIntSetting(ref primaryOrders, StringTable.GetString(42951), query))
				{
					throw new Exception(StringTable.GetString(47325));
				}
				query = StringTable.GetString(47263) + currentGroup + StringTable.GetString(42665);
				if (!Lookup.ReadIntSetting(ref secondaryOrders, StringTable.GetString(42951), query))
				{
					throw new Exception(StringTable.GetString(47325));
				}
				// Share of primary orders in the group: 3 primary and 1 secondary give 0.75. With
				// both counts at 0 this is NaN, which makes every factor NaN, so each one is
				// replaced below.
				float share = (float)primaryOrders / (primaryOrders + secondaryOrders);

				foreach (string item in primaryCounts.Keys)
				{
					float primaryAverage = NumberParser2.ParseFloat(primaryTotals[item].ToString()) / NumberParser2.ParseFloat(primaryCounts[item].ToString());
					float overallAverage;
					if (secondaryTotals.ContainsKey(item))
					{
						overallAverage = (NumberParser2.ParseFloat(secondaryTotals[item].ToString()) + NumberParser2.ParseFloat(primaryTotals[item].ToString())) / (NumberParser2.ParseInt(secondaryCounts[item].ToString()) + NumberParser2.ParseFloat(primaryCounts[item].ToString()));
					}
					else
					{
						overallAverage = primaryAverage;
					}
					int primaryCount = NumberParser2.ParseInt(primaryCounts[item].ToString());
					int totalCount;
					if (secondaryCounts.ContainsKey(item))
					{
						totalCount = primaryCount + NumberParser2.ParseInt(secondaryCounts[item].ToString());
					}
					else
					{
						totalCount = primaryCount;
					}
					// Since a count times its average is the total, the factor equals (primary
					// total + secondary total) / primary total. Example: 2 primary lines totalling
					// 10 and 2 secondary lines totalling 30 give 4*10/(2*5) = 4, and a share of
					// 0.75 turns that into 3.
					float factor = totalCount * overallAverage / (primaryCount * primaryAverage);
					factor *= share;

					if (!State.dpr.ContainsKey(currentGroup))
					{
						State.dpr.Add(currentGroup, new Hashtable());
					}
					Hashtable factors = (Hashtable)State.dpr[currentGroup];
					// An existing factor for the item is added to, and the NaN or infinity check
					// runs after the sum, so one bad part replaces the whole value with
					// ConstantProvider.ohe(15).
					if (factors.ContainsKey(item))
					{
						factor += NumberParser2.ParseFloat(factors[item].ToString());
						if (float.IsNaN(factor) || float.IsInfinity(factor))
						{
							factor = ConstantProvider.ohe(15);
						}
						factors[item] = factor.ToString();
					}
					else
					{
						if (float.IsNaN(factor) || float.IsInfinity(factor))
						{
							factor = ConstantProvider.ohe(15);
						}
						factors.Add(item, factor.ToString());
					}
				}

				// dps receives the primary counts and dpt the secondary counts, while dpr is
				// filled only for items that have primary counts.
				State.dps.Add(currentGroup, new Hashtable());
				State.dpt.Add(currentGroup, new Hashtable());
				Hashtable counts = (Hashtable)State.dps[currentGroup];
				foreach (string item in primaryCounts.Keys)
				{
					counts.Add(item, primaryCounts[item].ToString());
				}
				counts = (Hashtable)State.dpt[currentGroup];
				foreach (string item in secondaryCounts.Keys)
				{
					counts.Add(item, secondaryCounts[item].ToString());
				}
				// The counters are reset so the next group starts from zero.
				secondaryCounts.Clear();
				secondaryTotals.Clear();
				primaryCounts.Clear();
				primaryTotals.Clear();
				currentGroup = group;
			}

			query = StringTable.GetString(42835) + recordId;
			// Reloads details with the order's lines. If this load fails, the order adds nothing
			// and the loop continues, unlike the earlier load, which returns false.
			if (Lookup.LoadOrders(ref details, query, "", false))
			{
				for (int line = 0; line < details.Count; line++)
				{
					Hashtable row = (Hashtable)details[line];
					string itemKey = InputValidator.opf(row[StringTable.GetString(42908)].ToString());
					// For each of four setting and item pairs, the key is kept as read when the
					// dpk setting has the matching value and the item key equals the listed key.
					// Otherwise the key is passed through CultureTags.NormalizeCulture.
					bool keepRaw =
						(State.dpk[StringTable.GetString(47223)].ToString() == StringTable.GetString(47200) && InputValidator.opf(itemKey) == StringTable.GetString(47198))
						|| (State.dpk[StringTable.GetString(47195)].ToString() == StringTable.GetString(47200) && InputValidator.opf(itemKey) == StringTable.GetString(47172))
						|| (State.dpk[StringTable.GetString(48834)].ToString() == StringTable.GetString(47200) && InputValidator.opf(itemKey) == StringTable.GetString(48804))
						|| (State.dpk[StringTable.GetString(48790)].ToString() == StringTable.GetString(47200) && InputValidator.opf(itemKey) == StringTable.GetString(48726));
					if (!keepRaw)
					{
						itemKey = CultureTags.NormalizeCulture(itemKey);
					}

					string status = row[StringTable.GetString(42903)].ToString();
					string lineId = row[StringTable.GetString(48717)].ToString();
					string price = row[StringTable.GetString(42873)].ToString();

					// The price limit comes from AlternateThresholds or Thresholds depending on the source and mode. An
					// item with no entry in the chosen map is never filtered by price.
					if (ConfigReader.qhb(State.Settings, source) == StringTable.GetString(52175) && State.ReportMode == StringTable.GetString(52803))
					{
						if (State.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(itemKey)))
						{
							string limit = ((Hashtable)State.AlternateThresholds[CultureTags.NormalizeCulture(itemKey)])[StringTable.GetString(52769)].ToString();
							// A line is dropped only when its price is above 0 and below the
							// limit; a price of 0, or one at or above the limit, is kept.
							if (NumberParser2.ParseFloat(price) < NumberParser2.ParseFloat(limit) && NumberParser2.ParseFloat(price) > 0f)
							{
								continue;
							}
						}
					}
					else if (State.Thresholds.ContainsKey(CultureTags.NormalizeCulture(itemKey)))
					{
						string limit = ((Hashtable)State.Thresholds[CultureTags.NormalizeCulture(itemKey)])[StringTable.GetString(52769)].ToString();
						if (NumberParser2.ParseFloat(price) < NumberParser2.ParseFloat(limit) && NumberParser2.ParseFloat(price) > 0f)
						{
							continue;
						}
					}

					// The line key (order id plus line id) identifies a line across the MappedKeys, PrimaryKeys,
					// SecondaryKeys and drn sets.
					string lineKey = recordId + StringTable.GetString(52697) + lineId;
					// For lines listed in MappedKeys, the status is collapsed to one of two values, and
					// the two checks below then require membership in PrimaryKeys or SecondaryKeys.
					if (State.MappedKeys.ContainsKey(lineKey))
					{
						if (status == StringTable.GetString(52650) || status == StringTable.GetString(52638) || status == StringTable.GetString(52603) || status == StringTable.GetString(52599))
						{
							status = StringTable.GetString(52599);
						}
						else
						{
							status = StringTable.GetString(52595);
						}
					}

					// Skips lines with an empty item key, and every line of an order whose first
					// detail row had no unit value.
					if (itemKey == "" || unitValue == "")
					{
						continue;
					}
					// Lines whose status is neither of the two checked values pass without any
					// key-set check.
					if (status == StringTable.GetString(52599) && !State.PrimaryKeys.Contains(lineKey))
					{
						continue;
					}
					if (status == StringTable.GetString(52595) && !State.SecondaryKeys.Contains(lineKey))
					{
						continue;
					}

					bool skip = false;
					// Channel and mode exclusions apply only in this mode and when UseAlternate is set.
					if (State.ReportMode == StringTable.GetString(52803) && State.UseAlternate)
					{
						if (State.drn.Contains(lineKey))
						{
							skip = true;
						}
						else
						{
							// Inside this branch, the first listed channel with either listed mode
							// is skipped. The second listed channel with either mode is skipped
							// only when its flag is one of two values or empty. Any other channel
							// or mode is kept.
							string channel = StringTrimmer2.psr(row[StringTable.GetString(52573)].ToString());
							if (channel == StringTable.GetString(52555) || channel == StringTable.GetString(52364))
							{
								string mode = StringTrimmer.pmy(row[StringTable.GetString(52538)].ToString());
								if (mode == StringTable.GetString(52532) || mode == StringTable.GetString(52529))
								{
									if (channel == StringTable.GetString(52555))
									{
										skip = true;
									}
									else
									{
										string flag = StringTrimmer.pmy(row[StringTable.GetString(50084)].ToString());
										if (flag == StringTable.GetString(49674) || flag == StringTable.GetString(49672) || flag == "")
										{
											skip = true;
										}
									}
								}
							}
						}
					}
					if (skip)
					{
						continue;
					}

					// A category matching neither pair is filtered like any other line but adds to
					// no counter. Each kept line adds its order's whole unitValue to the total, so
					// three kept lines from one order add three times that value.
					if (category == StringTable.GetString(49669) || category == StringTable.GetString(49667))
					{
						if (primaryCounts.ContainsKey(itemKey))
						{
							primaryCounts[itemKey] = (NumberParser2.ParseInt(primaryCounts[itemKey].ToString()) + 1).ToString();
						}
						else
						{
							primaryCounts.Add(itemKey, 1.ToString());
						}
						if (primaryTotals.ContainsKey(itemKey))
						{
							primaryTotals[itemKey] = (NumberParser2.ParseDouble(primaryTotals[itemKey].ToString()) + NumberParser2.ParseDouble(unitValue)).ToString();
						}
						else
						{
							primaryTotals.Add(itemKey, unitValue);
						}
					}

					if (category == StringTable.GetString(49665) || category == StringTable.GetString(49663))
					{
						if (secondaryCounts.ContainsKey(itemKey))
						{
							secondaryCounts[itemKey] = (NumberParser2.ParseInt(secondaryCounts[itemKey].ToString()) + 1).ToString();
						}
						else
						{
							secondaryCounts.Add(itemKey, 1.ToString());
						}
						if (secondaryTotals.ContainsKey(itemKey))
						{
							secondaryTotals[itemKey] = (NumberParser2.ParseDouble(secondaryTotals[itemKey].ToString()) + NumberParser2.ParseDouble(unitValue)).ToString();
						}
						else
						{
							secondaryTotals.Add(itemKey, unitValue);
						}
					}
				}
			}

			// After the last order's lines are tallied, its group is flushed here. Unlike the
			// group-change flush, existing dps and dpt entries are reused, and the secondary order
			// count is read with its own query prefix.
			if (index == orders.Count - 1)
			{
				int primaryOrders = 0;
				int secondaryOrders = 0;
				query = StringTable.GetString(42728) + currentGroup + StringTable.GetString(42665);
				if (!Lookup.ReadIntSetting(ref primaryOrders, StringTable.GetString(42951), query))
				{
					throw new Exception(StringTable.GetString(47325));
				}
				query = StringTable.GetString(49649) + currentGroup + StringTable.GetString(42665);
				if (!Lookup.ReadIntSetting(ref secondaryOrders, StringTable.GetString(42951), query))
				{
					throw new Exception(StringTable.GetString(47325));
				}
				float share = (float)primaryOrders / (primaryOrders + secondaryOrders);

				foreach (string item in primaryCounts.Keys)
				{
					float primaryAverage = NumberParser2.ParseFloat(primaryTotals[item].ToString()) / NumberParser2.ParseFloat(primaryCounts[item].ToString());
					float overallAverage;
					if (secondaryTotals.ContainsKey(item))
					{
						overallAverage = (NumberParser2.ParseFloat(secondaryTotals[item].ToString()) + NumberParser2.ParseFloat(primaryTotals[item].ToString())) / (NumberParser2.ParseInt(secondaryCounts[item].ToString()) + NumberParser2.ParseFloat(primaryCounts[item].ToString()));
					}
					else
					{
						overallAverage = primaryAverage;
					}
					int primaryCount = NumberParser2.ParseInt(primaryCounts[item].ToString());
					int totalCount;
					if (secondaryCounts.ContainsKey(item))
					{
						totalCount = primaryCount + NumberParser2.ParseInt(secondaryCounts[item].ToString());
					}
					else
					{
						totalCount = primaryCount;
					}
					float factor = totalCount * overallAverage / (primaryCount * primaryAverage);
					factor *= share;

					if (!State.dpr.ContainsKey(currentGroup))
					{
						State.dpr.Add(currentGroup, new Hashtable());
					}
					Hashtable factors = (Hashtable)State.dpr[currentGroup];
					if (factors.ContainsKey(item))
					{
						factor += NumberParser2.ParseFloat(factors[item].ToString());
						if (float.IsNaN(factor) || float.IsInfinity(factor))
						{
							factor = ConstantProvider.ohe(15);
						}
						factors[item] = factor.ToString();
					}
					else
					{
						if (float.IsNaN(factor) || float.IsInfinity(factor))
						{
							factor = ConstantProvider.ohe(15);
						}
						factors.Add(item, factor.ToString());
					}
				}

				// A single-order run reaches only this flush, so its group's dps and dpt tables
				// are created here.
				if (!State.dps.ContainsKey(currentGroup))
				{
					State.dps.Add(currentGroup, new Hashtable());
				}
				if (!State.dpt.ContainsKey(currentGroup))
				{
					State.dpt.Add(currentGroup, new Hashtable());
				}
				Hashtable counts = (Hashtable)State.dps[currentGroup];
				foreach (string item in primaryCounts.Keys)
				{
					counts.Add(item, primaryCounts[item].ToString());
				}
				counts = (Hashtable)State.dpt[currentGroup];
				foreach (string item in secondaryCounts.Keys)
				{
					counts.Add(item, secondaryCounts[item].ToString());
				}
				secondaryCounts.Clear();
				secondaryTotals.Clear();
				primaryCounts.Clear();
				primaryTotals.Clear();
				currentGroup = group;
			}
		}
		return true;
	}
}
