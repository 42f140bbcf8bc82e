/*
 * Sums parsed amounts into Hashtables of running totals keyed by strings; each value is stored as
 * a boxed double and read back by converting it to text and parsing it. ProcessRecords walks the
 * entries under one group key, filters them by threshold, status and key lists, builds each
 * entry's amount, and passes it to AccumulateValue keyed by category. AccumulateTotals
 * additionally rolls every amount into aggregate buckets. The status and category strings come
 * from StringTable lookups, so they are compared only through StringEquality or StringComparer2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

internal sealed partial class ConfigEntryProcessor
{
    /// <summary>
    /// Adds amount to the key's own total, always to the aggregate bucket under StringTable 572618,
    /// and then to either the 572503 bucket (key not a known alias) or the 572575 bucket (alias).
    /// For example, on an empty table a non-alias key with amount 5 yields key=5, 572618=5,
    /// 572503=5, and a second call with 2 raises all three to 7.
    /// </summary>
    private void AccumulateTotals(ref Hashtable totals, string key, double amount)
    {
        double current = 0.0;
        // The three bucket keys are rejected as input so that a bucket total is never fed back
        // into itself or into the other buckets and counted twice.
        if (StringEquality.AreEqual(key, StringTable.GetString(572618)) || StringEquality.AreEqual(key, StringTable.GetString(572584)) || StringEquality.AreEqual(key, StringTable.GetString(572575)))
        {
            return;
        }
        if (KeyChecker.ContainsKey(totals, key))
        {
            // The stored value is converted to text and parsed again, so a value that does not
            // parse as a double changes what is summed here.
            current = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.GetItem(totals, key)));
            current += amount;
            HashtableWriter2.SetItem(totals, key, SelfInstanceHolder020.Box(ref current));
        }
        else
        {
            // A new key starts at the incoming amount, not at zero plus amount, so the first call
            // and later calls give the same result.
            HashtableWriter.Add(totals, key, SelfInstanceHolder020.Box(ref amount));
        }
        if (KeyChecker.ContainsKey(totals, StringTable.GetString(572618)))
        {
            current = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.GetItem(totals, StringTable.GetString(572618))));
            current += amount;
            HashtableWriter2.SetItem(totals, StringTable.GetString(572618), SelfInstanceHolder020.Box(ref current));
        }
        else
        {
            HashtableWriter.Add(totals, StringTable.GetString(572618), SelfInstanceHolder020.Box(ref amount));
        }
        // Alias keys add to the 572575 bucket instead of the 572503 one, so each amount lands in
        // exactly one of these two buckets.
        if (!CultureTags.IsKnownAlias(key))
        {
            if (KeyChecker.ContainsKey(totals, StringTable.GetString(572503)))
            {
                current = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.GetItem(totals, StringTable.GetString(572503))));
                current += amount;
                HashtableWriter2.SetItem(totals, StringTable.GetString(572503), SelfInstanceHolder020.Box(ref current));
            }
            else
            {
                HashtableWriter.Add(totals, StringTable.GetString(572503), SelfInstanceHolder020.Box(ref amount));
            }
        }
        else if (KeyChecker.ContainsKey(totals, StringTable.GetString(572575)))
        {
            current = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.GetItem(totals, StringTable.GetString(572575))));
            current += amount;
            HashtableWriter2.SetItem(totals, StringTable.GetString(572575), SelfInstanceHolder020.Box(ref current));
        }
        else
        {
            HashtableWriter.Add(totals, StringTable.GetString(572575), SelfInstanceHolder020.Box(ref amount));
        }
    }
    /// <summary>
    /// Plain add-or-insert with no bucket roll-up; ProcessRecords uses this one, so its
    /// per-category totals get no aggregate entries.
    /// </summary>
    private void AccumulateValue(ref Hashtable values, string key, double amount)
    {
        double current = 0.0;
        if (KeyChecker.ContainsKey(values, key))
        {
            current = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.GetItem(values, key)));
            current += amount;
            HashtableWriter2.SetItem(values, key, SelfInstanceHolder020.Box(ref current));
            return;
        }
        HashtableWriter.Add(values, key, SelfInstanceHolder020.Box(ref amount));
    }
    /// <summary>
    /// For each entry under groupKey: apply the limit filter, rewrite status for override keys,
    /// load the matching order, sum the amount columns, apply the status and key-list filters,
    /// optionally replace the amount with a scenario breakdown, then run BuildEntry and add the
    /// result to totals by category.
    /// </summary>
    private void ProcessRecords(Hashtable source, ref Hashtable totals, string groupKey, string skipValue, string periodCode, string optionA, string settingKey, string optionB, string regionCode, string calcMode, double rate, float factor)
    {
        // The orders list is reused across loop iterations and refilled by LoadOrders through its
        // ref argument.
        ArrayList orders = ListFactory2.Create();
        Dictionary<string, double> breakdown = DictionaryFactory2.Create();
        string itemId = "";
        string category = "";
        string status = "";
        string amountText = "";
        string orderQuery = "";
        string categoryLabel = "";
        string tierLabel = "";
        string flags = "";
        string resolvedStatus = "";
        // baseAmount keeps this initial value for the whole loop and is passed unchanged to every
        // breakdown call.
        double baseAmount = ConstantProvider.GetDouble(0);
        double amount = ConstantProvider.GetDouble(0);
        StatusResolver statusResolver = new StatusResolver();
        ScenarioCalculator calculator = new ScenarioCalculator();
        CultureTags tags = new CultureTags();
        tags.Context = Context;
        tags.Helper = QueryRunner;
        // A missing group key or a skipValue equal to the 570271 string leaves totals untouched.
        if (!KeyChecker.ContainsKey(source, groupKey) || StringEquality.AreEqual(skipValue, StringTable.GetString(570271)))
        {
            return;
        }
        ArrayList entries = (ArrayList)HashtableReader.GetItem(source, groupKey);
        // Start index and stride come from ConstantProvider, so not every position in the list is
        // read as an entry.
        for (int index = ConstantProvider.GetInt(1); index < ListCounter.Count(entries); index = checked(index + ConstantProvider.GetInt(3)))
        {
            ArrayList entry = (ArrayList)ListAccess.GetItem(entries, index);
            // An entry must hold more items than the status index reads below, otherwise the item
            // lookups would go past its end; short entries are skipped.
            if (ListCounter.Count(entry) <= ConstantProvider.GetInt(13))
            {
                continue;
            }
            itemId = ObjectToString.Convert(ListAccess.GetItem(entry, ConstantProvider.GetInt(1)));
            category = ObjectToString.Convert(ListAccess.GetItem(entry, ConstantProvider.GetInt(2)));
            status = ObjectToString.Convert(ListAccess.GetItem(entry, ConstantProvider.GetInt(13)));
            amountText = ObjectToString.Convert(ListAccess.GetItem(entry, ConstantProvider.GetInt(12)));
            bool settingMatches = StringEquality.AreEqual(ConfigReader.Read(Context.Settings, settingKey), StringTable.GetString(570264));
            // Alternate thresholds apply only when both the setting and the report mode match. In
            // that case a category missing from AlternateThresholds is not filtered at all, and
            // the regular Thresholds table is not consulted either.
            if (settingMatches && StringEquality.AreEqual(Context.ReportMode, StringTable.GetString(570262)))
            {
                if (KeyChecker.ContainsKey(Context.AlternateThresholds, CultureTags.NormalizeCulture(category)))
                {
                    string limit = ObjectToString.Convert(HashtableReader.GetItem((Hashtable)HashtableReader.GetItem(Context.AlternateThresholds, CultureTags.NormalizeCulture(category)), StringTable.GetString(570259)));
                    // Both sides are parsed as floats, and an entry whose amount text is below the
                    // category limit is dropped before any order lookup.
                    if (NumberParser2.ParseFloat(amountText) < NumberParser2.ParseFloat(limit))
                    {
                        continue;
                    }
                }
            }
            else if (KeyChecker.ContainsKey(Context.Thresholds, CultureTags.NormalizeCulture(category)))
            {
                string limit = ObjectToString.Convert(HashtableReader.GetItem((Hashtable)HashtableReader.GetItem(Context.Thresholds, CultureTags.NormalizeCulture(category)), StringTable.GetString(570259)));
                if (NumberParser2.ParseFloat(amountText) < NumberParser2.ParseFloat(limit))
                {
                    continue;
                }
            }
            string entryKey = StringJoiner.ConcatThree(groupKey, StringTable.GetString(570252), itemId);
            // For mapped keys the status collapses to one of two values: any of the four listed
            // statuses becomes 570171, and every other status becomes 570159.
            if (KeyChecker.ContainsKey(Context.MappedKeys, entryKey))
            {
                if (StringEquality.AreEqual(status, StringTable.GetString(570230)) || StringEquality.AreEqual(status, StringTable.GetString(570228)) || StringEquality.AreEqual(status, StringTable.GetString(570226)) || StringEquality.AreEqual(status, StringTable.GetString(570171)))
                {
                    status = StringTable.GetString(570171);
                }
                else
                {
                    status = StringTable.GetString(570159);
                }
            }
            // The tier label defaults to 570149 and switches to 570137 only for the first three
            // statuses. A status already rewritten to 570171 keeps the default.
            tierLabel = StringTable.GetString(570149);
            if (StringEquality.AreEqual(status, StringTable.GetString(570230)) || StringEquality.AreEqual(status, StringTable.GetString(570228)) || StringEquality.AreEqual(status, StringTable.GetString(570226)))
            {
                tierLabel = StringTable.GetString(570137);
            }
            // These are reset each pass so that when LoadOrders fails, values from the previous
            // entry do not carry into this one's breakdown and BuildEntry call.
            flags = "";
            resolvedStatus = "";
            categoryLabel = "";
            orderQuery = FormatJoiner.Join(StringTable.GetString(570126), groupKey, StringTable.GetString(570104), itemId);
            if (QueryRunner.LoadOrders(ref orders, orderQuery, "", ConstantProvider.GetInt(1) != 0))
            {
                // Only the order at one fixed index is read; each of the four fields that is
                // non-blank after trimming appends its own marker to flags.
                Hashtable order = (Hashtable)ListAccess.GetItem(orders, ConstantProvider.GetInt(1));
                if (StringComparer2.Differs(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.GetItem(order, StringTable.GetString(570071)))), ""))
                {
                    flags = StringAppender.Append(flags, StringTable.GetString(570065));
                }
                if (StringComparer2.Differs(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.GetItem(order, StringTable.GetString(570062)))), ""))
                {
                    flags = StringAppender.Append(flags, StringTable.GetString(570056));
                }
                if (StringComparer2.Differs(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.GetItem(order, StringTable.GetString(570040)))), ""))
                {
                    flags = StringAppender.Append(flags, StringTable.GetString(570034));
                }
                if (StringComparer2.Differs(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.GetItem(order, StringTable.GetString(570031)))), ""))
                {
                    flags = StringAppender.Append(flags, StringTable.GetString(570025));
                }
                categoryLabel = CultureTags.GetCategoryLabel(category, status, regionCode, Context.Culture);
                // The category label is computed first because ResolveStatus takes it as input.
                resolvedStatus = statusResolver.ResolveStatus(order, regionCode, Context, categoryLabel);
            }
            amount = ConstantProvider.GetDouble(0);
            // The amount is the sum of every third-stride column from a fixed start to the end of
            // the entry. Column text that parses to nothing adds nothing meaningful beyond what
            // ParseDouble returns.
            for (int column = ConstantProvider.GetInt(17); column < ListCounter.Count(entry); column = checked(column + ConstantProvider.GetInt(3)))
            {
                amount += NumberParser2.ParseDouble(ObjectToString.Convert(ListAccess.GetItem(entry, column)));
            }
            // An entry with status 570171 is kept only if its group/item key is listed in
            // PrimaryKeys.
            if (!StringComparer2.Differs(status, StringTable.GetString(570171)) && !ListContains.Contains(Context.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(570252), itemId)))
            {
                continue;
            }
            // An entry with status 570159 is kept only if its group/item key is listed in
            // SecondaryKeys. The two list checks run after the amount sum, so the sum is wasted on
            // skipped entries.
            if (!StringComparer2.Differs(status, StringTable.GetString(570159)))
            {
                if (!StringEquality.AreEqual(status, StringTable.GetString(570159)))
                {
                    continue;
                }
                if (!ListContains.Contains(Context.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(570252), itemId)))
                {
                    continue;
                }
            }
            // Only these two layout types replace the summed amount with the breakdown's 570022
            // value. ConfigMode 0 selects a different fullBreakdown flag.
            if (Context.LayoutType == ConstantProvider.GetInt(3) || Context.LayoutType == ConstantProvider.GetInt(2))
            {
                bool fullBreakdown = ConstantProvider.GetInt(1) != 0;
                if (ConfigMode == 0)
                {
                    fullBreakdown = ConstantProvider.GetInt(3) != 0;
                }
                // The old dictionary is cleared before the calculator returns a new breakdown that
                // replaces it.
                CacheClearer.Clear(breakdown);
                breakdown = calculator.BuildTertiaryBreakdown(Context, fullBreakdown, amount, rate, baseAmount, category, periodCode, resolvedStatus, optionA, settingKey, optionB, flags, categoryLabel, tierLabel, amountText, status, factor);
                amount = SelfInstanceHolder022.GetValue(breakdown, StringTable.GetString(570022));
            }
            // Every surviving entry goes through BuildEntry, whose result replaces the amount
            // whether or not a breakdown ran.
            amount = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.GetItem(tags.BuildEntry(groupKey, periodCode, regionCode, itemId, category, status, amountText, calcMode, rate, amount, ConstantProvider.GetInt(1) != 0, factor), StringTable.GetString(569978))));
            // Amounts for entries of the same category add up across the whole loop.
            AccumulateValue(ref totals, category, amount);
        }
    }
}
