/*
 * Sums amounts per key into Hashtables for a ledger row builder. BuildRecord walks the rows of one
 * group. It drops rows that fall below a threshold or lack a required key. It turns each remaining
 * row into an amount through the scenario calculator and CultureTags.BuildEntry, and sums that
 * amount under the row's item key with StoreAmount. AccumulateAmount adds a value under its own
 * key and under reserved roll-up keys. BuildRecord needs the Context and Repository fields set
 * before it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class LedgerRowBuilder {
    /// <summary>
    /// When this is zero, BuildRecord passes includeTax as true to BuildTertiaryBreakdown; any
    /// other value passes false.
    /// </summary>
    internal int columnIndex;

    /// <summary>
    /// Supplies the settings, threshold tables, override and key sets, layout type and culture that
    /// BuildRecord reads, and is also handed to CultureTags.
    /// </summary>
    internal ReportModel Context;

    /// <summary>
    /// Loads the orders matched to each row, and is handed to CultureTags as its helper.
    /// </summary>
    internal RecordLoader Repository;

    /// <summary>
    /// A value sent to one of the three reserved keys is ignored, so a roll-up key is never added
    /// into itself. Otherwise the value goes to its own key and to the 471342 key. It then goes to
    /// 478023 if CultureTags does not know the key as an alias, or to 478145 if it does. Example:
    /// adding 5 under a known alias when 471342 already holds 3 leaves 471342 at 8.
    /// </summary>
    private void AccumulateAmount(ref Hashtable amounts, string key, double value) {
        double total = 0.0;
        if (key == StringTable.GetString(471342) || key == StringTable.GetString(472426) || key == StringTable.GetString(478145)) {
            return;
        }
        if (amounts.ContainsKey(key)) {
            // Stored entries are read back through ToString and parsed, so any stored value that
            // prints as a number can be summed; the new total is written back as a double.
            total = NumberParser2.ParseDouble(amounts[key].ToString());
            total += value;
            amounts[key] = total;
        } else {
            amounts.Add(key, value);
        }
        if (amounts.ContainsKey(StringTable.GetString(471342))) {
            total = NumberParser2.ParseDouble(amounts[StringTable.GetString(471342)].ToString());
            total += value;
            amounts[StringTable.GetString(471342)] = total;
        } else {
            amounts.Add(StringTable.GetString(471342), value);
        }
        if (!CultureTags.IsKnownAlias(key)) {
            if (amounts.ContainsKey(StringTable.GetString(478023))) {
                total = NumberParser2.ParseDouble(amounts[StringTable.GetString(478023)].ToString());
                total += value;
                amounts[StringTable.GetString(478023)] = total;
            } else {
                amounts.Add(StringTable.GetString(478023), value);
            }
            return;
        }
        if (amounts.ContainsKey(StringTable.GetString(478145))) {
            total = NumberParser2.ParseDouble(amounts[StringTable.GetString(478145)].ToString());
            total += value;
            amounts[StringTable.GetString(478145)] = total;
        } else {
            amounts.Add(StringTable.GetString(478145), value);
        }
    }

    /// <summary>
    /// A plain per-key sum with no roll-ups: a missing key is added with value, and an existing one
    /// becomes old plus value, so 2.5 followed by 4 gives 6.5.
    /// </summary>
    private void StoreAmount(ref Hashtable amounts, string key, double value) {
        double total = 0.0;
        if (amounts.ContainsKey(key)) {
            total = NumberParser2.ParseDouble(amounts[key].ToString());
            total += value;
            amounts[key] = total;
            return;
        }
        amounts.Add(key, value);
    }

    /// <summary>
    /// Does nothing unless groups holds groupKey and recordType equals string 479086. Each row is
    /// an ArrayList holding the row key, item key, status and level at fixed positions, with amount
    /// columns from index 5 onward. Amounts of kept rows are summed into totals by item key.
    /// </summary>
    private void BuildRecord(Hashtable groups, ref Hashtable totals, string groupKey, string recordType, string sourceCode, string branch, string optionKey, string reference, string language, string taxCode, double baseAmount, float rate) {
        ArrayList rows = null;
        ArrayList row = null;
        ArrayList orders = new ArrayList();
        Dictionary<string, double> breakdown = new Dictionary<string, double>();
        string rowKey = "";
        string itemKey = "";
        string status = "";
        string level = "";
        string orderFilter = "";
        string categoryLabel = "";
        string kind = "";
        string flags = "";
        string statusText = "";
        double adjustment = 0.0;
        double amount = 0.0;
        StatusResolver statusResolver = new StatusResolver();
        ScenarioCalculator calculator = new ScenarioCalculator();
        CultureTags tags = new CultureTags();
        tags.Context = Context;
        tags.Helper = Repository;

        if (!groups.ContainsKey(groupKey) || recordType != StringTable.GetString(479086)) {
            return;
        }

        rows = (ArrayList)groups[groupKey];
        for (int index = 0; index < rows.Count; index++) {
            row = (ArrayList)rows[index];
            // Rows with fewer than five entries are skipped, because reading index 4 would go out
            // of range.
            if (row.Count <= 4) {
                continue;
            }

            rowKey = row[0].ToString();
            itemKey = row[ConstantProvider.GetInt32(2)].ToString();
            status = row[4].ToString();
            level = row[ConstantProvider.GetInt32(12)].ToString();

            bool belowLimit;
            // The alternate threshold table is used only when both the option setting and the
            // report mode match their specific strings; otherwise the normal table is used. A row
            // is dropped only when its normalized item key has an entry and its level parses lower
            // than that entry's limit.
            if (Context.Settings[optionKey].ToString() == StringTable.GetString(478984) && Context.ReportMode == StringTable.GetString(478982)) {
                belowLimit = Context.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(itemKey))
                    && NumberParser2.ParseFloat(level) < NumberParser2.ParseFloat(((Hashtable)Context.AlternateThresholds[CultureTags.NormalizeCulture(itemKey)])[StringTable.GetString(478979)].ToString());
            } else {
                belowLimit = Context.Thresholds.ContainsKey(CultureTags.NormalizeCulture(itemKey))
                    && NumberParser2.ParseFloat(level) < NumberParser2.ParseFloat(((Hashtable)Context.Thresholds[CultureTags.NormalizeCulture(itemKey)])[StringTable.GetString(478979)].ToString());
            }
            if (belowLimit) {
                continue;
            }

            string overrideKey = groupKey + StringTable.GetString(478972) + rowKey;
            // An override on groupKey plus rowKey collapses the status to one of two values: the
            // four listed statuses become 478964, and any other status becomes 478962.
            if (Context.Overrides.ContainsKey(overrideKey)) {
                if (status == StringTable.GetString(478970) || status == StringTable.GetString(478968) || status == StringTable.GetString(478966) || status == StringTable.GetString(478964)) {
                    status = StringTable.GetString(478964);
                } else {
                    status = StringTable.GetString(478962);
                }
            }

            kind = StringTable.GetString(478960);
            // This runs after the override step, and neither override status is in this list, so
            // an overridden row keeps the default kind.
            if (status == StringTable.GetString(478970) || status == StringTable.GetString(478968) || status == StringTable.GetString(478966)) {
                kind = StringTable.GetString(478958);
            }

            flags = "";
            statusText = "";
            categoryLabel = "";
            orderFilter = StringTable.GetString(478956) + groupKey + StringTable.GetString(478866) + rowKey;
            // Only the first loaded order is read. Each non-blank field appends its own marker to
            // flags. The category label and status text stay empty when no orders load.
            if (Repository.LoadOrders(ref orders, orderFilter, "", false)) {
                Hashtable order = (Hashtable)orders[0];
                if (order[StringTable.GetString(478831)].ToString().Trim() != "") {
                    flags = flags + StringTable.GetString(478825);
                }
                if (order[StringTable.GetString(478822)].ToString().Trim() != "") {
                    flags = flags + StringTable.GetString(480436);
                }
                if (order[StringTable.GetString(480433)].ToString().Trim() != "") {
                    flags = flags + StringTable.GetString(480425);
                }
                if (order[StringTable.GetString(480413)].ToString().Trim() != "") {
                    flags = flags + StringTable.GetString(480407);
                }
                categoryLabel = CultureTags.GetCategoryLabel(itemKey, status, language, Context.Culture);
                statusText = statusResolver.ResolveStatus(order, language, Context, categoryLabel);
            }

            amount = 0.0;
            // Sums every column from index 5 to the end; for example, columns holding 10, 2.5 and
            // -1 give 11.5.
            for (int column = 5; column < row.Count; column++) {
                amount += NumberParser2.ParseDouble(row[column].ToString());
            }

            // Rows with status 478964 need their group-plus-row key in PrimaryKeys, and rows with
            // 478962 need it in SecondaryKeys. This check runs after the order lookup, so such
            // rows still load orders before being dropped.
            if (status == StringTable.GetString(478964) && !Context.PrimaryKeys.Contains(groupKey + StringTable.GetString(478972) + rowKey)) {
                continue;
            }
            if (status == StringTable.GetString(478962) && !Context.SecondaryKeys.Contains(groupKey + StringTable.GetString(478972) + rowKey)) {
                continue;
            }

            // In these two layout types, the breakdown's 480398 entry replaces the column sum
            // before BuildEntry receives it.
            if (Context.LayoutType == 1 || Context.LayoutType == ConstantProvider.GetInt32(2)) {
                bool includeTax = false;
                if (columnIndex == 0) {
                    includeTax = true;
                }
                breakdown.Clear();
                breakdown = calculator.BuildTertiaryBreakdown(Context, includeTax, amount, baseAmount, adjustment, itemKey, sourceCode, statusText, branch, optionKey, reference, flags, categoryLabel, kind, level, status, rate);
                amount = breakdown[StringTable.GetString(480398)];
            }

            // This always runs, so in every mode the stored amount is the value BuildEntry
            // returns rather than the raw column sum.
            amount = NumberParser2.ParseDouble(tags.BuildEntry(groupKey, sourceCode, language, rowKey, itemKey, status, level, taxCode, baseAmount, amount, false, rate)[StringTable.GetString(480391)].ToString());
            // Rows that share an item key add up in totals across the loop.
            StoreAmount(ref totals, itemKey, amount);
        }
    }
}
