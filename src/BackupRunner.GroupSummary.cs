/*
 * Builds the summary sections of one report page. It resets the shared report tables and picks the
 * reported column from ColumnIndex. It then runs BuildReport2 for each scenario in
 * Context.ScenarioResults and turns the report tables into named Hashtables of amounts, shares and
 * ratios stored in PageValues. The chosen column's running total is the divisor for several
 * shares. ColumnIndex, TotalValue and PageNumber are left updated on the instance. Many sections
 * are keyed by the rows of FooterTable or HeaderTable, three summary keys read from StringTable
 * get pooled figures, and full report mode adds sections and adjusts per-measure shares in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class BackupRunner
{
    private void BuildReport(string name)
    {
        // values is reused for each section, but a fresh Hashtable is assigned before every
        // section, so tables already stored in PageValues are not changed by later sections.
        Hashtable values;
        // section holds one inner table at a time: either the running group totals or the current
        // entry of SectionTables, GroupTables, RowTables, SheetTables, ColumnTables or BlockTables
        // being summed.
        Hashtable section;
        // These local share tables are filled only inside the totalKey branch further down, and
        // they are added to PageValues even when they stay empty.
        Hashtable formatShares = new Hashtable();
        Hashtable summaryShares = new Hashtable();
        Hashtable alignShares = new Hashtable();
        Hashtable borderShares = new Hashtable();
        Hashtable extraShares = new Hashtable();
        Hashtable extraRates = new Hashtable();
        Hashtable flags = new Hashtable();

        string text = "";
        // Counters and accumulators start from ConstantProvider values rather than literals. The
        // counts feed the text and rate sections at the end of the method and the final
        // PageNumber.
        int firstCount = ConstantProvider.GetInt(1);
        int secondCount = ConstantProvider.GetInt(1);
        int extraCount = ConstantProvider.GetInt(1);
        double part = ConstantProvider.GetDouble(0);
        double amount = ConstantProvider.GetDouble(0);
        double ratio = ConstantProvider.GetDouble(0);
        float total = ConstantProvider.GetSingle(0);

        new StatusResolver();
        new ScenarioCalculator();
        // tags gets the same Context and Loader as the rest of the report before use, because
        // ComputeCorrelation is later called on this instance.
        CultureTags tags = new CultureTags();
        new MeasurementSet().ScanModel = Context;
        tags.Context = Context;
        tags.Helper = Loader;
        // PageValues is emptied first because every section below is stored with Add, which throws
        // ArgumentException when the key already exists.
        PageValues.Clear();

        // Notes survives between calls unless ColumnIndex is 0, so a column list built on an
        // earlier call can still be indexed in this one.
        if (ColumnIndex == 0)
        {
            Notes.Clear();
        }
        TotalValue = ConstantProvider.GetSingle(0);

        // Every shared table is reset here so that no entry from a previous report feeds into this
        // report's sums and ratios.
        HeaderTable.Clear();
        FooterTable.Clear();
        TitleTable.Clear();
        GroupTable.Clear();
        SummaryTable.Clear();
        AlignTable.Clear();
        FormatTable.Clear();
        BorderTable.Clear();
        FontTable.Clear();
        ColorTable.Clear();
        WidthTable.Clear();
        HeightTable.Clear();
        PaddingTable.Clear();
        StyleTable.Clear();
        LabelTable.Clear();
        CaptionTable.Clear();
        TotalTable.Clear();
        CountTable.Clear();
        RateTable.Clear();
        TaxTable.Clear();
        DiscountTable.Clear();
        UnitTable.Clear();
        CurrencyTable.Clear();
        DateTable.Clear();
        TimeTable.Clear();
        NameTable.Clear();
        CodeTable.Clear();
        IdTable.Clear();
        TypeTable.Clear();
        StatusTable.Clear();
        ValueTable.Clear();
        NoteTable.Clear();
        SectionTables.Clear();
        GroupTables.Clear();
        RowTables.Clear();
        ColumnTables.Clear();
        SheetTables.Clear();
        BlockTables.Clear();
        ExtraTable.Clear();
        MeasureTable.Clear();

        RowsPerPage = ConstantProvider.GetInt(1);
        // Each of the six table families gets the same three StringTable keys. Loops further down
        // walk the keys of SectionTables, RowTables and ColumnTables and index GroupTables,
        // SheetTables and BlockTables with the same key, so the families must keep matching keys
        // or those lookups fail.
        SectionTables[StringTable.GetString(507161)] = new Hashtable();
        SectionTables[StringTable.GetString(507025)] = new Hashtable();
        SectionTables[StringTable.GetString(507181)] = new Hashtable();
        GroupTables[StringTable.GetString(507161)] = new Hashtable();
        GroupTables[StringTable.GetString(507025)] = new Hashtable();
        GroupTables[StringTable.GetString(507181)] = new Hashtable();
        RowTables[StringTable.GetString(507161)] = new Hashtable();
        RowTables[StringTable.GetString(507025)] = new Hashtable();
        RowTables[StringTable.GetString(507181)] = new Hashtable();
        ColumnTables[StringTable.GetString(507161)] = new Hashtable();
        ColumnTables[StringTable.GetString(507025)] = new Hashtable();
        ColumnTables[StringTable.GetString(507181)] = new Hashtable();
        SheetTables[StringTable.GetString(507161)] = new Hashtable();
        SheetTables[StringTable.GetString(507025)] = new Hashtable();
        SheetTables[StringTable.GetString(507181)] = new Hashtable();
        BlockTables[StringTable.GetString(507161)] = new Hashtable();
        BlockTables[StringTable.GetString(507025)] = new Hashtable();
        BlockTables[StringTable.GetString(507181)] = new Hashtable();
        Caption = "";
        Label = "";

        // When ColumnIndex is past the GetInt(1) constant, the distinct column names of all
        // scenarios are gathered in first-seen order, with PageBreaks as the seen set and Notes as
        // the ordered list. PageBreaks is not cleared before this loop, so a column already in it
        // from an earlier call is skipped and not added to Notes.
        if (ColumnIndex > ConstantProvider.GetInt(1))
        {
            foreach (string scenario in Context.ScenarioResults.Keys)
            {
                if (Context.ScenarioResults.ContainsKey(scenario))
                {
                    SortedDictionary<string, Hashtable> columns = (SortedDictionary<string, Hashtable>)Context.ScenarioResults[scenario];
                    foreach (string column in columns.Keys)
                    {
                        if (!PageBreaks.Contains(column))
                        {
                            PageBreaks.Add(column);
                            Notes.Add(column);
                        }
                    }
                }
            }
            // The Notes entry at ColumnIndex minus the GetInt(3) constant becomes Caption, which
            // later restricts the total to that column. Label takes the same name and later
            // selects group values in alternate mode. checked turns an int overflow into
            // OverflowException.
            Caption = Convert.ToString(Notes[checked(ColumnIndex - ConstantProvider.GetInt(3))]);
            Label = Caption;
        }
        else
        {
            // In this case Caption stays empty, so the total computed below covers every column of
            // every scenario.
            Label = StringTable.GetString(507013);
        }

        // BuildReport2 runs once per scenario key, after all shared tables were reset and after
        // Label and Caption were set.
        foreach (string scenario in Context.ScenarioResults.Keys)
        {
            BuildReport2(scenario);
        }

        total = ConstantProvider.GetSingle(0);
        // The column lists are rebuilt from scratch with the same first-seen order, this time
        // while summing the values.
        PageBreaks.Clear();
        Notes.Clear();
        foreach (string scenario in Context.ScenarioResults.Keys)
        {
            if (Context.ScenarioResults.ContainsKey(scenario))
            {
                SortedDictionary<string, Hashtable> columns = (SortedDictionary<string, Hashtable>)Context.ScenarioResults[scenario];
                foreach (string column in columns.Keys)
                {
                    if (!PageBreaks.Contains(column))
                    {
                        PageBreaks.Add(column);
                        Notes.Add(column);
                    }
                    values = columns[column];
                    // Other columns are skipped only when Caption is non-empty. Example: with
                    // Caption "B", column A holding 2 and 3 and column B holding 5, total is 5;
                    // with an empty Caption it is 10.
                    if (column != Caption && Caption != "")
                    {
                        continue;
                    }
                    foreach (string key in values.Keys)
                    {
                        // Each value is parsed as float from its string form, so total accumulates
                        // in single precision.
                        total += NumberParser2.ParseFloat(Convert.ToString(values[key]));
                    }
                }
            }
        }
        // Advancing ColumnIndex by the GetInt(3) constant makes the next call's Caption lookup
        // read the Notes position that many steps further on.
        ColumnIndex = checked(ColumnIndex + ConstantProvider.GetInt(3));
        TotalValue = total;
        // PageValues is passed by ref, so Fill may replace the table itself and not only add to
        // it.
        Context.TitlePrinter.Fill(ref PageValues);

        // These StringTable keys are read once. totalKey, secondKey and thirdKey name summary rows
        // that get pooled figures or are kept out of the weights, fullMode is compared with
        // Context.ReportMode, and groupPrefix marks keys handled as groups.
        string totalKey = StringTable.GetString(506937);
        string secondKey = StringTable.GetString(475107);
        string thirdKey = StringTable.GetString(474461);
        string fullMode = StringTable.GetString(506954);
        string groupPrefix = StringTable.GetString(474501);

        // Header and footer amounts are stored as parsed doubles, unscaled.
        values = new Hashtable();
        foreach (string key in HeaderTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(HeaderTable[key]));
            values.Add(key, amount);
        }
        PageValues.Add(StringTable.GetString(507007), values);

        values = new Hashtable();
        foreach (string key in FooterTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(FooterTable[key]));
            values.Add(key, amount);
        }
        PageValues.Add(StringTable.GetString(506998), values);

        // Footer, title and group amounts are divided by the column total. Example: a footer
        // amount of 30 with total 120 gives 0.25.
        values = new Hashtable();
        foreach (string key in FooterTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(FooterTable[key])) / total;
            values.Add(key, amount);
        }
        PageValues.Add(StringTable.GetString(506991), values);

        values = new Hashtable();
        foreach (string key in TitleTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(TitleTable[key])) / total;
            values.Add(key, amount);
        }
        PageValues.Add(StringTable.GetString(506980), values);

        values = new Hashtable();
        foreach (string key in GroupTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(GroupTable[key])) / total;
            values.Add(key, amount);
        }
        PageValues.Add(StringTable.GetString(506965), values);

        // In full mode, each column's measure shares are recomputed from the footer and nudged so
        // that their sum moves toward the GetSingle(34) target.
        if (Context.ReportMode == fullMode)
        {
            // The column loop starts at the GetInt(1) constant and steps by the GetInt(3) constant
            // through Columns.
            for (int column = ConstantProvider.GetInt(1); column < Columns.Count; column = checked(column + ConstantProvider.GetInt(3)))
            {
                CurrentText = Convert.ToString(Columns[column]);
                float sum = ConstantProvider.GetSingle(0);
                float best = ConstantProvider.GetSingle(0);
                string bestKey = "";
                foreach (string measure in MeasureTable.Keys)
                {
                    // A measure takes part only when it has an entry for the column and the column
                    // also exists in FooterTable. Any other measure keeps its value and adds
                    // nothing to sum.
                    Dictionary<string, float> shares = MeasureTable[measure];
                    if (shares.ContainsKey(CurrentText))
                    {
                        float measured = shares[CurrentText];
                        if (FooterTable.ContainsKey(CurrentText))
                        {
                            float footer = (float)NumberParser2.ParseDouble(Convert.ToString(FooterTable[CurrentText]));
                            float share = ConstantProvider.GetSingle(0);
                            // When the footer is not positive, share stays at the GetSingle(0)
                            // value instead of dividing by it.
                            if (footer > ConstantProvider.GetSingle(0))
                            {
                                share = measured / footer * ConstantProvider.GetSingle(34);
                            }
                            // Formatting with the StringTable format and parsing back rounds the
                            // share. The rounded value is written back into the measure's table,
                            // so the adjustment below and PageValues both see it.
                            share = NumberParser2.ParseFloat(share.ToString(StringTable.GetString(506951)));
                            shares[CurrentText] = share;
                            // The largest share is tracked. On a tie, the ordinal comparison of
                            // the measure names against bestKey decides, so the chosen measure
                            // depends on the names and not only on key order.
                            if (share > best)
                            {
                                bestKey = measure;
                                best = share;
                            }
                            else if (share == best && string.CompareOrdinal(measure, bestKey) < ConstantProvider.GetInt(1))
                            {
                                bestKey = measure;
                                best = share;
                            }
                            sum += share;
                        }
                    }
                }
                // If the rounded shares overshoot the target, only the largest share absorbs the
                // difference. It is lowered by the GetSingle(15) step, and by a second step when
                // the sum, rounded to GetInt(1) places and offset by GetDouble(1), still exceeds
                // GetDouble(6).
                if (sum > ConstantProvider.GetSingle(34))
                {
                    Dictionary<string, float> top = MeasureTable[bestKey];
                    top[CurrentText] = best - ConstantProvider.GetSingle(15);
                    if (Math.Round(sum, ConstantProvider.GetInt(1)) - ConstantProvider.GetDouble(1) > ConstantProvider.GetDouble(6))
                    {
                        top[CurrentText] = top[CurrentText] - ConstantProvider.GetSingle(15);
                    }
                }
                else if (sum < ConstantProvider.GetSingle(34) && sum > ConstantProvider.GetSingle(0))
                {
                    // The undershoot case mirrors this: the largest share is raised by one step,
                    // and by a second when the sum plus a step rounds below GetDouble(6) and the
                    // sum itself rounds above GetDouble(0). A sum equal to the target, or one that
                    // is not positive, is left as it is.
                    Dictionary<string, float> top = MeasureTable[bestKey];
                    top[CurrentText] = best + ConstantProvider.GetSingle(15);
                    if (Math.Round(sum + ConstantProvider.GetSingle(15), ConstantProvider.GetInt(1)) < ConstantProvider.GetDouble(6) && Math.Round(sum, ConstantProvider.GetInt(1)) > ConstantProvider.GetDouble(0))
                    {
                        top[CurrentText] = top[CurrentText] + ConstantProvider.GetSingle(15);
                    }
                }
            }
            // The copy constructor copies only the outer dictionary. The per-measure dictionaries
            // inside are shared, so later changes to them also show through PageValues.
            PageValues.Add(StringTable.GetString(506948), new Dictionary<string, Dictionary<string, float>>(MeasureTable));
        }

        values = new Hashtable();
        // Shares against the total row exist only when FooterTable has totalKey; otherwise all
        // five tables are still added, empty. The loop includes totalKey itself. Example: a footer
        // row of 40 against a total row of 200 gives 0.2 before scaling by the GetDouble(6)
        // constant.
        if (FooterTable.ContainsKey(totalKey))
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(FooterTable[totalKey]));
            foreach (string row in FooterTable.Keys)
            {
                part = NumberParser2.ParseDouble(Convert.ToString(FooterTable[row]));
                ratio = part / amount;
                ratio *= ConstantProvider.GetDouble(6);
                values.Add(row, ratio);
                // Summary, align and border amounts are divided by the row's HeaderTable amount.
                // Format divides by the row's footer amount and is the only one of the four that
                // replaces NaN or Infinity with the GetDouble(0) value.
                if (SummaryTable.ContainsKey(row))
                {
                    part = NumberParser2.ParseDouble(Convert.ToString(SummaryTable[row]));
                    ratio = part / NumberParser2.ParseDouble(Convert.ToString(HeaderTable[row]));
                    ratio *= ConstantProvider.GetDouble(6);
                    summaryShares[row] = ratio;
                }
                if (FormatTable.ContainsKey(row))
                {
                    part = NumberParser2.ParseDouble(Convert.ToString(FormatTable[row]));
                    ratio = part / NumberParser2.ParseDouble(Convert.ToString(FooterTable[row]));
                    ratio *= ConstantProvider.GetDouble(6);
                    if (double.IsNaN(ratio) || double.IsInfinity(ratio))
                    {
                        ratio = ConstantProvider.GetDouble(0);
                    }
                    formatShares[row] = ratio;
                }
                if (AlignTable.ContainsKey(row))
                {
                    part = NumberParser2.ParseDouble(Convert.ToString(AlignTable[row]));
                    ratio = part / NumberParser2.ParseDouble(Convert.ToString(HeaderTable[row]));
                    ratio *= ConstantProvider.GetDouble(6);
                    alignShares[row] = ratio;
                }
                if (BorderTable.ContainsKey(row))
                {
                    part = NumberParser2.ParseDouble(Convert.ToString(BorderTable[row]));
                    ratio = part / NumberParser2.ParseDouble(Convert.ToString(HeaderTable[row]));
                    ratio *= ConstantProvider.GetDouble(6);
                    borderShares[row] = ratio;
                }
            }
        }
        PageValues.Add(StringTable.GetString(506928), values);
        PageValues.Add(StringTable.GetString(506910), summaryShares);
        PageValues.Add(StringTable.GetString(521718), formatShares);
        PageValues.Add(StringTable.GetString(521662), alignShares);
        PageValues.Add(StringTable.GetString(521641), borderShares);

        values = new Hashtable();
        // Each key's TotalTable amount is taken as a share of itself plus its CaptionTable amount;
        // a key absent from CaptionTable adds the GetDouble(0) value. Example: 30 and 10 give 30 /
        // 40 = 0.75 before scaling.
        foreach (string key in TotalTable.Keys)
        {
            amount = ConstantProvider.GetDouble(0);
            part = ConstantProvider.GetDouble(0);
            if (TotalTable.ContainsKey(key))
            {
                amount = NumberParser2.ParseDouble(Convert.ToString(TotalTable[key]));
            }
            if (CaptionTable.ContainsKey(key))
            {
                part = NumberParser2.ParseDouble(Convert.ToString(CaptionTable[key]));
            }
            part += amount;
            ratio = amount / part * ConstantProvider.GetDouble(6);
            values.Add(key, ratio);
        }
        PageValues.Add(StringTable.GetString(521625), values);

        values = new Hashtable();
        // The width, padding, style and label sections each divide by the HeightTable amount under
        // the same key and scale by GetDouble(6). They rely on HeightTable holding every key they
        // iterate.
        foreach (string key in WidthTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(WidthTable[key]));
            part = NumberParser2.ParseDouble(Convert.ToString(HeightTable[key]));
            ratio = amount / part * ConstantProvider.GetDouble(6);
            values.Add(key, ratio);
        }
        PageValues.Add(StringTable.GetString(521534), values);

        values = new Hashtable();
        foreach (string key in PaddingTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(PaddingTable[key]));
            part = NumberParser2.ParseDouble(Convert.ToString(HeightTable[key]));
            ratio = amount / part * ConstantProvider.GetDouble(6);
            values.Add(key, ratio);
        }
        PageValues.Add(StringTable.GetString(458805), values);

        values = new Hashtable();
        foreach (string key in StyleTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(StyleTable[key]));
            part = NumberParser2.ParseDouble(Convert.ToString(HeightTable[key]));
            ratio = amount / part * ConstantProvider.GetDouble(6);
            values.Add(key, ratio);
        }
        PageValues.Add(StringTable.GetString(473128), values);

        values = new Hashtable();
        foreach (string key in LabelTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(LabelTable[key]));
            part = NumberParser2.ParseDouble(Convert.ToString(HeightTable[key]));
            ratio = amount / part * ConstantProvider.GetDouble(6);
            values.Add(key, ratio);
        }
        PageValues.Add(StringTable.GetString(475130), values);

        if (Context.ReportMode == fullMode)
        {
            values = new Hashtable();
            foreach (string key in FooterTable.Keys)
            {
                // Special codes and totalKey get a fixed StringTable text instead of a number, but
                // secondKey is always computed even when it counts as special. A key absent from
                // ExtraTable yields the GetDouble(0) value as its numerator.
                if (key != secondKey && (CultureTags.IsSpecialCode(key) || key == totalKey))
                {
                    values.Add(key, StringTable.GetString(475074));
                    continue;
                }
                amount = ConstantProvider.GetDouble(0);
                if (ExtraTable.ContainsKey(key))
                {
                    amount = NumberParser2.ParseDouble(Convert.ToString(ExtraTable[key]));
                }
                part = NumberParser2.ParseDouble(Convert.ToString(FooterTable[key]));
                ratio = amount / part * ConstantProvider.GetDouble(6);
                values.Add(key, ratio);
            }
            PageValues.Add(StringTable.GetString(474989), values);
        }
        else
        {
            values = new Hashtable();
            foreach (string key in extraRates.Keys)
            {
                amount = NumberParser2.ParseDouble(Convert.ToString(extraRates[key]));
                // In this mode every key is divided by the HeightTable amount of secondKey, not by
                // its own row.
                part = NumberParser2.ParseDouble(Convert.ToString(HeightTable[secondKey]));
                ratio = amount / part * ConstantProvider.GetDouble(6);
                values.Add(key, ratio);
            }
            PageValues.Add(StringTable.GetString(474989), values);
        }

        values = new Hashtable();
        // The correlation from tags is stored under totalKey only when flags has that StringTable
        // key; the section is added either way.
        if (flags.ContainsKey(StringTable.GetString(474976)))
        {
            amount = tags.ComputeCorrelation();
            values.Add(totalKey, amount);
        }
        PageValues.Add(StringTable.GetString(474877), values);

        values = new Hashtable();
        foreach (string key in FooterTable.Keys)
        {
            // captionShare times total gives back the caption amount, so total cancels out and the
            // result is footer over caption. Example: caption 50 and total 200 give 0.25, which
            // times 200 is 50 again, and a footer of 100 then gives 2.
            double captionShare = NumberParser2.ParseDouble(Convert.ToString(CaptionTable[key])) / total;
            amount = NumberParser2.ParseDouble(Convert.ToString(FooterTable[key])) / (captionShare * total);
            values.Add(key, amount);
        }
        PageValues.Add(StringTable.GetString(474852), values);

        values = new Hashtable();
        foreach (string key in extraShares.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(extraShares[key])) / total;
            values.Add(key, amount);
        }
        PageValues.Add(StringTable.GetString(474802), values);

        values = new Hashtable();
        // In full alternate mode, values of every group in Context.GroupValues that has an entry
        // for Label are passed key by key to UpdateTotal on section. Each key's footer amount is
        // then divided by that group total, and a key absent from FooterTable gets the
        // GetDouble(0) value as numerator.
        if (Context.ReportMode == fullMode && Context.UseAlternate)
        {
            section = new Hashtable();
            foreach (string group in Context.GroupValues.Keys)
            {
                if (Context.GroupValues[group].ContainsKey(Label))
                {
                    foreach (string key in Context.GroupValues[group][Label].Keys)
                    {
                        double groupValue = Context.GroupValues[group][Label][key];
                        UpdateTotal(ref section, key, groupValue);
                    }
                }
            }
            foreach (string key in section.Keys)
            {
                double groupTotal = NumberParser2.ParseFloat(Convert.ToString(section[key]));
                ratio = ConstantProvider.GetDouble(0);
                if (FooterTable.ContainsKey(key))
                {
                    ratio = NumberParser2.ParseDouble(Convert.ToString(FooterTable[key]));
                }
                part = ratio / groupTotal;
                values.Add(key, part);
            }
        }
        else
        {
            // Otherwise each RateTable key gets (rate minus discount minus unit) divided by tax.
            // Example: 100, 10, 20 and 35 give 70 / 35 = 2.
            foreach (string key in RateTable.Keys)
            {
                double tax = NumberParser2.ParseDouble(Convert.ToString(TaxTable[key]));
                double rate = NumberParser2.ParseDouble(Convert.ToString(RateTable[key]));
                amount = NumberParser2.ParseDouble(Convert.ToString(DiscountTable[key]));
                ratio = NumberParser2.ParseDouble(Convert.ToString(UnitTable[key]));
                rate = (rate - amount - ratio) / tax;
                values.Add(key, rate);
            }
        }
        PageValues.Add(StringTable.GetString(474772), values);

        // The date, time and name sections give each footer key's share of its footer amount, only
        // for keys present in that table. A zero footer would make NaN or Infinity, which is
        // replaced by the GetDouble(0) value. Example: 15 against 60 gives 0.25 before scaling.
        values = new Hashtable();
        foreach (string key in FooterTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(FooterTable[key]));
            if (DateTable.ContainsKey(key))
            {
                part = NumberParser2.ParseDouble(Convert.ToString(DateTable[key]));
                ratio = part / amount * ConstantProvider.GetDouble(6);
                if (double.IsNaN(ratio) || double.IsInfinity(ratio))
                {
                    ratio = ConstantProvider.GetDouble(0);
                }
                values.Add(key, ratio);
            }
        }
        PageValues.Add(StringTable.GetString(474750), values);

        values = new Hashtable();
        foreach (string key in FooterTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(FooterTable[key]));
            if (TimeTable.ContainsKey(key))
            {
                part = NumberParser2.ParseDouble(Convert.ToString(TimeTable[key]));
                ratio = part / amount * ConstantProvider.GetDouble(6);
                if (double.IsNaN(ratio) || double.IsInfinity(ratio))
                {
                    ratio = ConstantProvider.GetDouble(0);
                }
                values.Add(key, ratio);
            }
        }
        PageValues.Add(StringTable.GetString(474520), values);

        values = new Hashtable();
        foreach (string key in FooterTable.Keys)
        {
            amount = NumberParser2.ParseDouble(Convert.ToString(FooterTable[key]));
            if (NameTable.ContainsKey(key))
            {
                part = NumberParser2.ParseDouble(Convert.ToString(NameTable[key]));
                ratio = part / amount * ConstantProvider.GetDouble(6);
                if (double.IsNaN(ratio) || double.IsInfinity(ratio))
                {
                    ratio = ConstantProvider.GetDouble(0);
                }
                values.Add(key, ratio);
            }
        }
        PageValues.Add(StringTable.GetString(474512), values);

        // Three pools accumulate weights and weighted ratios: all keys, plain keys and
        // special-code keys. Each pooled figure at the end is the sum of ratio times weight
        // divided by the sum of weights.
        values = new Hashtable();
        double weightedAll = ConstantProvider.GetDouble(0);
        double weightAll = ConstantProvider.GetDouble(0);
        double weightedPlain = ConstantProvider.GetDouble(0);
        double weightPlain = ConstantProvider.GetDouble(0);
        double weightedSpecial = ConstantProvider.GetDouble(0);
        double weightSpecial = ConstantProvider.GetDouble(0);
        foreach (string key in FooterTable.Keys)
        {
            // For group-prefixed keys the ratio is the CodeTable sum over the IdTable sum across
            // every code other than the three summary keys. The same sums also go into the all and
            // plain pools. Because this inner loop runs once per group-prefixed footer key, each
            // such key adds the full CodeTable sums to the pools again.
            if (CultureTags.KeyPrefix(key) == groupPrefix)
            {
                amount = ConstantProvider.GetDouble(0);
                part = ConstantProvider.GetDouble(0);
                foreach (string code in CodeTable.Keys)
                {
                    if (code != secondKey && code != totalKey && code != thirdKey)
                    {
                        amount += NumberParser2.ParseDouble(Convert.ToString(IdTable[code]));
                        part += NumberParser2.ParseDouble(Convert.ToString(CodeTable[code]));
                        weightAll += NumberParser2.ParseDouble(Convert.ToString(IdTable[code]));
                        weightedAll += NumberParser2.ParseDouble(Convert.ToString(CodeTable[code]));
                        weightPlain += NumberParser2.ParseDouble(Convert.ToString(IdTable[code]));
                        weightedPlain += NumberParser2.ParseDouble(Convert.ToString(CodeTable[code]));
                    }
                }
                ratio = part / amount;
                if (double.IsInfinity(ratio) || double.IsNaN(ratio))
                {
                    ratio = ConstantProvider.GetDouble(0);
                }
                values.Add(key, ratio);
            }
            else
            {
                // For other keys the SectionTables amounts and the GroupTables amounts are summed
                // across the three section keys. Their quotient becomes the ratio, with NaN or
                // Infinity at any step replaced by the GetDouble(0) value.
                amount = ConstantProvider.GetDouble(0);
                part = ConstantProvider.GetDouble(0);
                foreach (string sectionKey in SectionTables.Keys)
                {
                    section = SectionTables[sectionKey];
                    if (section.ContainsKey(key))
                    {
                        amount += NumberParser2.ParseDouble(Convert.ToString(section[key]));
                    }
                    section = GroupTables[sectionKey];
                    if (section.ContainsKey(key))
                    {
                        part += NumberParser2.ParseDouble(Convert.ToString(section[key]));
                    }
                }
                if (double.IsInfinity(part) || double.IsNaN(part))
                {
                    part = ConstantProvider.GetDouble(0);
                }
                if (double.IsInfinity(amount) || double.IsNaN(amount))
                {
                    amount = ConstantProvider.GetDouble(0);
                }
                ratio = amount / part;
                if (double.IsInfinity(ratio) || double.IsNaN(ratio))
                {
                    ratio = ConstantProvider.GetDouble(0);
                }
                // Summary keys stay out of the pools, so the pooled averages are not weighted by
                // the summary rows themselves. The weight is part, and ratio times part gives back
                // amount whenever the ratio was finite.
                if (key != secondKey && key != totalKey && key != thirdKey)
                {
                    weightAll += part;
                    weightedAll += ratio * part;
                    if (CultureTags.IsSpecialCode(key))
                    {
                        weightSpecial += part;
                        weightedSpecial += ratio * part;
                    }
                    else
                    {
                        weightPlain += part;
                        weightedPlain += ratio * part;
                    }
                }
                values.Add(key, ratio);
            }
        }
        // The indexer overwrites any ratio the loop stored for these keys. Example: ratios 0.5
        // with weight 10 and 0.8 with weight 30 pool to (5 + 24) / 40 = 0.725. A pool with no
        // weight gives 0 / 0, which is NaN.
        values[totalKey] = weightedAll / weightAll;
        values[secondKey] = weightedPlain / weightPlain;
        values[thirdKey] = weightedSpecial / weightSpecial;
        PageValues.Add(StringTable.GetString(474394), values);

        // This section follows the same split: TypeTable and StatusTable for group keys present in
        // TypeTable, and RowTables over SheetTables for other keys. There are no pooled rows and
        // no NaN or Infinity replacement, so a zero denominator comes through as double division
        // gives it.
        values = new Hashtable();
        foreach (string key in FooterTable.Keys)
        {
            if (CultureTags.KeyPrefix(key) == groupPrefix)
            {
                if (TypeTable.ContainsKey(key))
                {
                    amount = NumberParser2.ParseDouble(Convert.ToString(TypeTable[key]));
                    part = NumberParser2.ParseDouble(Convert.ToString(StatusTable[key]));
                    ratio = part / amount;
                    values.Add(key, ratio);
                }
            }
            else
            {
                amount = ConstantProvider.GetDouble(0);
                part = ConstantProvider.GetDouble(0);
                foreach (string sectionKey in RowTables.Keys)
                {
                    section = RowTables[sectionKey];
                    if (section.ContainsKey(key))
                    {
                        amount += NumberParser2.ParseDouble(Convert.ToString(section[key]));
                    }
                    section = SheetTables[sectionKey];
                    if (section.ContainsKey(key))
                    {
                        part += NumberParser2.ParseDouble(Convert.ToString(section[key]));
                    }
                }
                ratio = amount / part;
                values.Add(key, ratio);
            }
        }
        PageValues.Add(StringTable.GetString(474328), values);

        // The same scheme is used with ValueTable and NoteTable for group keys and ColumnTables
        // over BlockTables for the rest, again without pooled rows or replacement of NaN or
        // Infinity.
        values = new Hashtable();
        foreach (string key in FooterTable.Keys)
        {
            if (CultureTags.KeyPrefix(key) == groupPrefix)
            {
                if (ValueTable.ContainsKey(key))
                {
                    amount = NumberParser2.ParseDouble(Convert.ToString(ValueTable[key]));
                    part = NumberParser2.ParseDouble(Convert.ToString(NoteTable[key]));
                    ratio = part / amount;
                    values.Add(key, ratio);
                }
            }
            else
            {
                amount = ConstantProvider.GetDouble(0);
                part = ConstantProvider.GetDouble(0);
                foreach (string sectionKey in ColumnTables.Keys)
                {
                    section = ColumnTables[sectionKey];
                    if (section.ContainsKey(key))
                    {
                        amount += NumberParser2.ParseDouble(Convert.ToString(section[key]));
                    }
                    section = BlockTables[sectionKey];
                    if (section.ContainsKey(key))
                    {
                        part += NumberParser2.ParseDouble(Convert.ToString(section[key]));
                    }
                }
                ratio = amount / part;
                values.Add(key, ratio);
            }
        }
        PageValues.Add(StringTable.GetString(478907), values);

        // In these text and count sections only totalKey, and here also secondKey, carry content.
        // Every other header key gets an empty string, so each section has the same keys as
        // HeaderTable.
        values = new Hashtable();
        foreach (string key in HeaderTable.Keys)
        {
            if (key == totalKey)
            {
                text = StringTable.GetString(480481) + RowsPerPage.ToString();
                values.Add(key, text);
            }
            else if (key == secondKey)
            {
                text = StringTable.GetString(480469) + extraCount.ToString();
                values.Add(key, text);
            }
            else
            {
                values.Add(key, "");
            }
        }
        PageValues.Add(StringTable.GetString(480455), values);

        values = new Hashtable();
        foreach (string key in HeaderTable.Keys)
        {
            if (key == totalKey)
            {
                values.Add(key, StringTable.GetString(480427));
            }
            else
            {
                values.Add(key, "");
            }
        }
        PageValues.Add(StringTable.GetString(480422), values);

        values = new Hashtable();
        foreach (string key in HeaderTable.Keys)
        {
            if (key == totalKey)
            {
                values.Add(key, firstCount.ToString());
            }
            else
            {
                values.Add(key, "");
            }
        }
        PageValues.Add(StringTable.GetString(480404), values);

        values = new Hashtable();
        foreach (string key in HeaderTable.Keys)
        {
            if (key == totalKey)
            {
                // The sum is cast to double before dividing, so this is not integer division, and
                // checked makes an int overflow throw. Example: 3 plus 1 over a period length of 8
                // gives 0.5, then it is rounded to GetInt(3) places.
                double perPeriod = Math.Round((double)checked(RowsPerPage + extraCount) / Context.PeriodLength, ConstantProvider.GetInt(3));
                values.Add(key, perPeriod);
            }
            else
            {
                values.Add(key, "");
            }
        }
        PageValues.Add(StringTable.GetString(480381), values);

        values = new Hashtable();
        foreach (string key in HeaderTable.Keys)
        {
            if (key == totalKey)
            {
                // The cast makes the division fractional: counts of 2 and 1 over 3 and 1 give 0.75
                // rather than 0.
                amount = (double)checked(firstCount + secondCount) / checked(RowsPerPage + extraCount);
                amount = Math.Round(amount, ConstantProvider.GetInt(3));
                values.Add(key, amount);
            }
            else
            {
                values.Add(key, "");
            }
        }
        PageValues.Add(StringTable.GetString(480357), values);

        // PageNumber takes the same sum that served as the divisor in the two rate sections above.
        PageNumber = checked(RowsPerPage + extraCount);
    }
}
