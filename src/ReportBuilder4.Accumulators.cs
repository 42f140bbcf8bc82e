/*
 * Sums per-item amounts from one group of entries into a Hashtable of running totals, and rebuilds
 * the shared sectionMap of detail items. CollectEntries walks the entries of a group and filters
 * them by thresholds, display mode, CurrentKey and the key lists on Layout. It sums each remaining
 * entry's values, may recalculate that sum through ScenarioCalculator and CultureTags.BuildEntry,
 * and hands the result to AccumulateValue. AccumulateValue updates both the entry of the result
 * key and a running overall entry, while AccumulateDelta updates only the given key.
 * RebuildSectionIndex clears sectionMap, seeds its sections, fills them from records loaded
 * through Finder and then removes the sections left empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

internal sealed partial class ReportBuilder4
{
    /// Add the amount to the entry of the key and to the overall total
    private void AccumulateValue(ref Hashtable totals, string key, double amount)
    {
        double total_number_of_category = ConstantProvider.ohf(0);
        // Keys on this list are never accumulated. The 814773 key is the entry that collects the
        // overall total below, so letting it through would add the same amount to that entry
        // twice.
        if (StringEquality.pmg(key, StringTable.GetString(814773))
            || StringEquality.pmg(key, StringTable.GetString(814767))
            || StringEquality.pmg(key, StringTable.GetString(814758))) return;

        // A stored value is turned back into text and reparsed with ParseDouble before adding, so
        // it must round-trip through ovo and ParseDouble. For example, a stored 2.5 plus an amount
        // of 1.5 writes 4.0 back through pfw.
        if (KeyChecker.ppa(totals, key))
        {
            total_number_of_category = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, key)));
            total_number_of_category += amount;
            HashtableWriter2.pfw(totals, key, SelfInstanceHolder020.qof(ref total_number_of_category));
        }
        else
        {
            // A key seen for the first time starts at the amount itself, written with qbp instead
            // of pfw.
            HashtableWriter.qbp(totals, key, SelfInstanceHolder020.qof(ref amount));
        }

        // Every call that passes the guard adds the same amount to the 814773 entry as well. Calls
        // with 3 for key A and then 4 for key B leave A at 3, B at 4 and the 814773 entry at 7.
        if (KeyChecker.ppa(totals, StringTable.GetString(814773)))
        {
            total_number_of_category = NumberParser2.ParseDouble(ObjectToString.ovo(
                HashtableReader.ppc(totals, StringTable.GetString(814773))));
            total_number_of_category += amount;
            HashtableWriter2.pfw(totals, StringTable.GetString(814773), SelfInstanceHolder020.qof(ref total_number_of_category));
        }
        else
        {
            HashtableWriter.qbp(totals, StringTable.GetString(814773), SelfInstanceHolder020.qof(ref amount));
        }
    }

    /// Add the amount to the entry of the key
    private void AccumulateDelta(ref Hashtable totals, string key, double amount)
    {
        double total_number_of_category = ConstantProvider.ohf(0);
        // Uses the same read, add and write step as AccumulateValue, but with no excluded keys and
        // no overall entry, so only the given key changes.
        if (KeyChecker.ppa(totals, key))
        {
            total_number_of_category = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, key)));
            total_number_of_category += amount;
            HashtableWriter2.pfw(totals, key, SelfInstanceHolder020.qof(ref total_number_of_category));
        }
        else
        {
            HashtableWriter.qbp(totals, key, SelfInstanceHolder020.qof(ref amount));
        }
    }

    // Collect the entries of the items of the current group
    private void CollectEntries(Hashtable source, ref Hashtable totals, string groupKey, string mode,
        string label, string settingKey, string note, string culture, string reference, double rate, string resultKey, float factor)
    {
        ArrayList detailRows = ListFactory2.qcv();
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        string itemKey = "", displayMode = "", threshold = "", detailField = "";
        double baseAmount = ConstantProvider.ohf(0);
        ArrayList entries = null;
        ArrayList entry = null;
        Hashtable row = null;
        string itemName = "", query = "", categoryLabel = "", displayCategory = "", detailText = "", statusText = "";
        double amount = ConstantProvider.ohf(0);

        // An empty resultKey falls back to the 814751 key before any entry is read. The same key
        // is the fallback later when a detail row leaves the checked fields blank.
        if (StringEquality.pmg(resultKey, ""))
        {
            resultKey = StringTable.GetString(814751);
        }

        // The resolver, calculator and tags helper are created once per call and shared by all
        // entries of the loop.
        StatusResolver statusResolver = new StatusResolver();
        ScenarioCalculator calculator = new ScenarioCalculator();
        CultureTags tags = new CultureTags
        {
            Context = Layout,
            Helper = Finder
        };

        // When the group is missing from source, or mode is not the 814744 value, the method
        // returns before touching totals.
        if (!KeyChecker.ppa(source, groupKey) || !StringEquality.pmg(mode, StringTable.GetString(814744)))
        {
            return;
        }

        // The group's value is cast to ArrayList, so a group key mapped to any other type throws
        // InvalidCastException here.
        entries = (ArrayList)HashtableReader.ppc(source, groupKey);
        /// Begin the loop over the entries of the group
        for (var index = ConstantProvider.ohc(1); index < ListCounter.qdr(entries); index = checked(index + ConstantProvider.ohc(3)))
        {
            // Each entry is itself an ArrayList of fields. An entry whose count is not above
            // ohc(13) is skipped, which keeps the read of position ohc(13) below in range.
            entry = (ArrayList)ListAccess.qdb(entries, index);
            if (ListCounter.qdr(entry) <= ConstantProvider.ohc(13))
            {
                continue;
            }

            // The item name, key, threshold and display mode come from fixed positions in the
            // entry and are converted to strings.
            itemName = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(1)));
            itemKey = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(2)));
            threshold = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(12)));
            displayMode = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(13)));

            /// Skip the entry below its limit
            if (StringEquality.pmg(ConfigReader.qhb(Layout.Settings, settingKey), StringTable.GetString(814742))
                && StringEquality.pmg(Layout.ReportMode, StringTable.GetString(814740)))
            {
                // When both the setting at settingKey and the report mode match, only
                // AlternateThresholds is consulted. An item with no entry there passes even if
                // Layout.Thresholds lists it, because the else branch is then not evaluated.
                if (KeyChecker.ppa(Layout.AlternateThresholds, CultureTags.NormalizeCulture(itemKey)))
                {
                    // The limit is the 814737 field of the per-item table keyed by the normalized
                    // item key. The entry is dropped only when its own threshold parses strictly
                    // lower: threshold 4 against limit 5 is skipped, while 5 against 5 is kept.
                    var limit = ObjectToString.ovo(HashtableReader.ppc(
                        (Hashtable)HashtableReader.ppc(Layout.AlternateThresholds, CultureTags.NormalizeCulture(itemKey)), StringTable.GetString(814737)));
                    if (NumberParser2.ParseFloat(threshold) < NumberParser2.ParseFloat(limit))
                    {
                        continue;
                    }
                }
            }
            else if (KeyChecker.ppa(Layout.Thresholds, CultureTags.NormalizeCulture(itemKey)))
            {
                // Otherwise the regular Thresholds table applies, with the same strict less-than
                // rule on the parsed floats.
                var limit = ObjectToString.ovo(HashtableReader.ppc(
                    (Hashtable)HashtableReader.ppc(Layout.Thresholds, CultureTags.NormalizeCulture(itemKey)), StringTable.GetString(814737)));
                if (NumberParser2.ParseFloat(threshold) < NumberParser2.ParseFloat(limit))
                {
                    continue;
                }
            }

            // entryKey is built as group, separator and item name. The same three-part key is
            // rebuilt later when PrimaryKeys and SecondaryKeys are checked.
            var entryKey = StringJoiner.ConcatThree(groupKey, StringTable.GetString(814730), itemName);
            // For items listed in Layout.MappedKeys, the four display modes on the first list are folded
            // into one value and any other mode becomes the second value, so the later filters see
            // only those two.
            if (KeyChecker.ppa(Layout.MappedKeys, entryKey))
            {
                if (StringEquality.pmg(displayMode, StringTable.GetString(814728))
                    || StringEquality.pmg(displayMode, StringTable.GetString(814726))
                    || StringEquality.pmg(displayMode, StringTable.GetString(814724))
                    || StringEquality.pmg(displayMode, StringTable.GetString(814722)))
                {
                    displayMode = StringTable.GetString(814722);
                }
                else
                {
                    displayMode = StringTable.GetString(814720);
                }
            }

            // displayCategory defaults to the 814718 value and switches to 814716 only for three
            // of the four folded modes. Mode 814722 keeps the default.
            displayCategory = StringTable.GetString(814718);
            if (StringEquality.pmg(displayMode, StringTable.GetString(814728))
                || StringEquality.pmg(displayMode, StringTable.GetString(814726))
                || StringEquality.pmg(displayMode, StringTable.GetString(814724)))
            {
                displayCategory = StringTable.GetString(814716);
            }

            // These three values are reset for each entry, so an entry whose detail load fails
            // gets empty text, status and label instead of the previous entry's values.
            detailText = "";
            statusText = "";
            categoryLabel = "";
            // The query names both the group and the item. The rows loaded into detailRows are
            // used for the detail text here and again by the resultKey loop further down.
            query = FormatJoiner.phc(StringTable.GetString(814714), groupKey, StringTable.GetString(814699), itemName);

            if (Finder.LoadOrders(ref detailRows, query, "", ConstantProvider.ohc(1) != 0))
            {
                // Only the row at the starting index ohc(1) feeds the detail text and status. Each
                // of four fields that is non-empty after trimming appends its own fixed string, so
                // detailText lists the filled fields in a fixed order.
                var firstRow = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(firstRow, StringTable.GetString(814679)))), ""))
                {
                    detailText = StringAppender.ovq(detailText, StringTable.GetString(814673));
                }

                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(firstRow, StringTable.GetString(814670)))), ""))
                {
                    detailText = StringAppender.ovq(detailText, StringTable.GetString(814664));
                }

                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(firstRow, StringTable.GetString(814661)))), ""))
                {
                    detailText = StringAppender.ovq(detailText, StringTable.GetString(814655));
                }

                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(firstRow, StringTable.GetString(814652)))), ""))
                {
                    detailText = StringAppender.ovq(detailText, StringTable.GetString(814646));
                }

                // categoryLabel depends on both the given culture and Layout.Culture.
                // ResolveStatus takes it as input, so it has to be computed first.
                categoryLabel = CultureTags.GetCategoryLabel(itemKey, displayMode, culture, Layout.Culture);
                statusText = statusResolver.ResolveStatus(firstRow, culture, Layout, categoryLabel);
            }

            // Only entries whose item key matches CurrentKey go past this point; any other entry
            // is skipped after its detail rows were already loaded.
            if (StringComparer2.pho(itemKey, CurrentKey))
            {
                continue;
            }

            // FilterValue chooses which detail field supplies resultKey: two values map to 814652,
            // one to 814661, two to 814670 and one to 814679. Any other value leaves detailField
            // as it was for the previous entry, which is empty on the first entry.
            if (StringEquality.pmg(FilterValue, StringTable.GetString(814643))
                || StringEquality.pmg(FilterValue, StringTable.GetString(814634)))
            {
                detailField = StringTable.GetString(814652);
            }
            else if (StringEquality.pmg(FilterValue, StringTable.GetString(814622)))
            {
                detailField = StringTable.GetString(814661);
            }
            else if (StringEquality.pmg(FilterValue, StringTable.GetString(814617))
                     || StringEquality.pmg(FilterValue, StringTable.GetString(814610)))
            {
                detailField = StringTable.GetString(814670);
            }
            else if (StringEquality.pmg(FilterValue, StringTable.GetString(814600)))
            {
                detailField = StringTable.GetString(814679);
            }

            /// Begin the loop over the detail rows
            for (var rowIndex = ConstantProvider.ohc(1); rowIndex < ListCounter.qdr(detailRows); rowIndex = checked(rowIndex + ConstantProvider.ohc(3)))
            {
                // When a field is chosen, each row overwrites resultKey with that trimmed field,
                // so a later row replaces the value set by an earlier one.
                row = (Hashtable)ListAccess.qdb(detailRows, rowIndex);
                if (StringComparer2.pho(detailField, ""))
                {
                    resultKey = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, detailField)));
                }

                // Under the 814634 filter, a non-empty 814652 field is replaced by the 814730
                // string, which is also the separator used in entryKey. The next check does the
                // same for the 814610 filter and the 814670 field.
                if (StringEquality.pmg(detailField, StringTable.GetString(814652))
                    && StringEquality.pmg(FilterValue, StringTable.GetString(814634))
                    && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814652)))), ""))
                {
                    resultKey = StringTable.GetString(814730);
                }

                if (StringEquality.pmg(detailField, StringTable.GetString(814670))
                    && StringEquality.pmg(FilterValue, StringTable.GetString(814610))
                    && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814670)))), ""))
                {
                    resultKey = StringTable.GetString(814730);
                }

                // A row that has produced a non-empty resultKey moves on to the next row. The
                // fallback checks below run only while resultKey is still empty.
                if (!StringEquality.pmg(resultKey, ""))
                {
                    continue;
                }

                // With Layout.dnz set and the 814679 field chosen, only that field decides the
                // fallback; otherwise all four fields must be blank. Without dnz only the first
                // three fields are checked. Every case falls back to the same 814751 key.
                if (Layout.dnz)
                {
                    if (StringEquality.pmg(detailField, StringTable.GetString(814679)))
                    {
                        if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814679)))), ""))
                        {
                            resultKey = StringTable.GetString(814751);
                        }
                    }
                    else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814652)))), "")
                             && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814661)))), "")
                             && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814670)))), "")
                             && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814679)))), ""))
                    {
                        resultKey = StringTable.GetString(814751);
                    }
                }
                else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814652)))), "")
                         && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814661)))), "")
                         && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814670)))), ""))
                {
                    resultKey = StringTable.GetString(814751);
                }
            }

            /// Sum the amounts of the entry
            amount = ConstantProvider.ohf(0);
            // The amount is the sum of the entry's fields from position ohc(17) onward, stepping
            // by ohc(3) like the other loops, with each field converted by ParseDouble. Fields "2"
            // and "3.5" there give 5.5.
            for (var valueIndex = ConstantProvider.ohc(17); valueIndex < ListCounter.qdr(entry); valueIndex = checked(valueIndex + ConstantProvider.ohc(3)))
            {
                amount += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, valueIndex)));
            }

            // An entry in mode 814722 is kept only when its group, separator and name key is
            // listed in Layout.PrimaryKeys.
            if (!StringComparer2.pho(displayMode, StringTable.GetString(814722))
                && !ListContains.qdl(Layout.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(814730), itemName)))
            {
                continue;
            }

            // The two tests together skip an entry in mode 814720 unless its key is listed in
            // Layout.SecondaryKeys. Entries in any other mode pass this check.
            if (!StringComparer2.pho(displayMode, StringTable.GetString(814720))
                && (!StringEquality.pmg(displayMode, StringTable.GetString(814720))
                    || !ListContains.qdl(Layout.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(814730), itemName))))
            {
                continue;
            }

            // For layout types ohc(3) and ohc(2), the summed amount is replaced by the 814592
            // value of the breakdown that ScenarioCalculator builds. useSecondary depends on
            // whether ItemCount is zero.
            if (Layout.LayoutType == ConstantProvider.ohc(3) || Layout.LayoutType == ConstantProvider.ohc(2))
            {
                var useSecondary = ConstantProvider.ohc(1) != 0;
                if (ItemCount == 0)
                {
                    useSecondary = ConstantProvider.ohc(3) != 0;
                }

                // breakdown is cleared and then replaced by the dictionary the calculator returns.
                // Only its 814592 value is carried forward.
                CacheClearer.qgf(breakdown);
                breakdown = calculator.BuildSecondaryBreakdown(Layout, useSecondary,
                    amount, rate, baseAmount, itemKey,
                    label, statusText, note, settingKey, detailText,
                    categoryLabel, displayCategory, threshold, displayMode, factor);
                amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(814592));
            }

            // BuildEntry receives the possibly recalculated amount. The value finally added to
            // totals is the 814585 field of the row it returns, not the summed amount itself.
            row = tags.BuildEntry(groupKey, label, culture, itemName, itemKey,
                displayMode, threshold, reference, rate, amount,
                ConstantProvider.ohc(1) != 0, factor);
            amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814585))));

            /// Update the subtotal and the overall total
            AccumulateValue(ref totals, resultKey, amount);
        }
    }

    // Rebuild the sections of the detail items
    private void RebuildSectionIndex(string parentKey)
    {
        ArrayList records = ListFactory2.qcv();
        ArrayList details = ListFactory2.qcv();
        Hashtable row = HashtableFactory.qer();
        List<string> pending = ListFactory3.qdf();
        string query = "";
        string groupName = "";
        string itemKey = "";
        OrderedDictionary section;

        // sectionMap is instance state shared with the rest of the class. It is cleared and seeded
        // with three sections, plus a fourth when Layout.dnz is set; each section is later read
        // back as an OrderedDictionary.
        DictClearer.suf(sectionMap);
        SelfInstanceHolder073.qsh(sectionMap, StringTable.GetString(814563), SelfInstanceHolder193.rbo());
        SelfInstanceHolder073.qsh(sectionMap, StringTable.GetString(814575), SelfInstanceHolder193.rbo());
        SelfInstanceHolder073.qsh(sectionMap, StringTable.GetString(814570), SelfInstanceHolder193.rbo());
        if (Layout.dnz)
        {
            SelfInstanceHolder073.qsh(sectionMap, StringTable.GetString(814554), SelfInstanceHolder193.rbo());
        }

        // pending goes through GroupHelper.qgh before the first load. This pass then collects
        // 814523 values from the rows loaded with an empty query, and the later passes take off
        // every key that lands in a section.
        GroupHelper.qgh(pending);
        if (Finder.LoadOrders(ref records, "", "", ConstantProvider.ohc(1) != 0))
        {
            for (var index = ConstantProvider.ohc(1); index < ListCounter.qdr(records); index = checked(index + ConstantProvider.ohc(3)))
            {
                row = (Hashtable)ListAccess.qdb(records, index);
                // Rows of kind 814541 not listed in PrimaryKeys, and rows of kind 814525 not
                // listed in SecondaryKeys, are left out. The detail rows below go through the same
                // pair of tests.
                if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814546))), StringTable.GetString(814541))
                    && !ListContains.qdl(Layout.PrimaryKeys, StringJoiner.ConcatThree(groupName, StringTable.GetString(814539), ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814537))))))
                {
                    continue;
                }

                if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814546))), StringTable.GetString(814525))
                    && !ListContains.qdl(Layout.SecondaryKeys, StringJoiner.ConcatThree(groupName, StringTable.GetString(814539), ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814537))))))
                {
                    continue;
                }

                // A value is added only when the row has the 814523 key and the value is not
                // already in pending, so pending holds no duplicates.
                if (KeyChecker.ppa(row, StringTable.GetString(814523))
                    && !ListContains.qdl(pending, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814523)))))
                {
                    ListAdder.qdh(pending, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814523))));
                }
            }
        }

        // The parent query loads the groups of parentKey into records, reusing the list from the
        // first pass. Each group then gets its own query for detail rows.
        query = StringJoiner.ConcatThree(StringTable.GetString(814518), parentKey, StringTable.GetString(814509));
        if (Finder.LoadItems(ref records, query, ""))
        {
            for (var recordIndex = ConstantProvider.ohc(1); recordIndex < ListCounter.qdr(records); recordIndex = checked(recordIndex + ConstantProvider.ohc(3)))
            {
                // groupName comes from the 814507 field and is used both in the detail query and
                // in the PrimaryKeys and SecondaryKeys checks.
                groupName = ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(records, recordIndex), StringTable.GetString(814507)));
                query = StringJoiner.ConcatThree(StringTable.GetString(814495), groupName, StringTable.GetString(814509));
                // A group whose detail load fails is skipped, and the remaining groups are still
                // processed.
                if (!Finder.LoadOrders(ref details, query, "", ConstantProvider.ohc(1) != 0))
                {
                    continue;
                }

                for (var detailIndex = ConstantProvider.ohc(1); detailIndex < ListCounter.qdr(details); detailIndex = checked(detailIndex + ConstantProvider.ohc(3)))
                {
                    row = (Hashtable)ListAccess.qdb(details, detailIndex);
                    // itemKey is the key under which the row is filed in every section it
                    // qualifies for.
                    itemKey = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814523)));

                    if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814546))), StringTable.GetString(814541))
                        && !ListContains.qdl(Layout.PrimaryKeys, StringJoiner.ConcatThree(groupName, StringTable.GetString(814539), ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814537))))))
                    {
                        continue;
                    }

                    if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814546))), StringTable.GetString(814525))
                        && !ListContains.qdl(Layout.SecondaryKeys, StringJoiner.ConcatThree(groupName, StringTable.GetString(814539), ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814537))))))
                    {
                        continue;
                    }

                    // Each of the four fields maps to its own section. A non-empty field files the
                    // item key there with the 814473 value, creates the section if it is missing,
                    // stores each key only once and removes the key from pending.
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814479)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(sectionMap, StringTable.GetString(814563)))
                        {
                            SelfInstanceHolder073.qsh(sectionMap, StringTable.GetString(814563), SelfInstanceHolder193.rbo());
                        }

                        section = (OrderedDictionary)SelfInstanceHolder203.rci(sectionMap, StringTable.GetString(814563));
                        if (!SelfInstanceHolder403.rrv(section, itemKey))
                        {
                            SelfInstanceHolder073.qsh(section, itemKey, StringTable.GetString(814473));
                        }

                        if (ListContains.qdl(pending, itemKey))
                        {
                            ListItemRemover.syp(pending, itemKey);
                        }
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814471)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(sectionMap, StringTable.GetString(814575)))
                        {
                            SelfInstanceHolder073.qsh(sectionMap, StringTable.GetString(814575), SelfInstanceHolder193.rbo());
                        }

                        section = (OrderedDictionary)SelfInstanceHolder203.rci(sectionMap, StringTable.GetString(814575));
                        if (!SelfInstanceHolder403.rrv(section, itemKey))
                        {
                            SelfInstanceHolder073.qsh(section, itemKey, StringTable.GetString(814473));
                        }

                        if (ListContains.qdl(pending, itemKey))
                        {
                            ListItemRemover.syp(pending, itemKey);
                        }
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814465)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(sectionMap, StringTable.GetString(814570)))
                        {
                            SelfInstanceHolder073.qsh(sectionMap, StringTable.GetString(814570), SelfInstanceHolder193.rbo());
                        }

                        section = (OrderedDictionary)SelfInstanceHolder203.rci(sectionMap, StringTable.GetString(814570));
                        if (!SelfInstanceHolder403.rrv(section, itemKey))
                        {
                            SelfInstanceHolder073.qsh(section, itemKey, StringTable.GetString(814473));
                        }

                        if (ListContains.qdl(pending, itemKey))
                        {
                            ListItemRemover.syp(pending, itemKey);
                        }
                    }

                    // The fourth section is filled only when Layout.dnz is set, matching the
                    // seeding at the start.
                    if (Layout.dnz
                        && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(814459)))), ""))
                    {
                        if (!SelfInstanceHolder403.rrv(sectionMap, StringTable.GetString(814554)))
                        {
                            SelfInstanceHolder073.qsh(sectionMap, StringTable.GetString(814554), SelfInstanceHolder193.rbo());
                        }

                        section = (OrderedDictionary)SelfInstanceHolder203.rci(sectionMap, StringTable.GetString(814554));
                        if (!SelfInstanceHolder403.rrv(section, itemKey))
                        {
                            SelfInstanceHolder073.qsh(section, itemKey, StringTable.GetString(814473));
                        }

                        if (ListContains.qdl(pending, itemKey))
                        {
                            ListItemRemover.syp(pending, itemKey);
                        }
                    }
                }
            }
        }

        /// Remove the empty sections
        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(sectionMap, StringTable.GetString(814563))) == 0)
        {
            // An empty section is removed from sectionMap entirely, so later readers of sectionMap
            // see only sections that hold at least one item key.
            DictionaryKeyRemover.syr(sectionMap, StringTable.GetString(814563));
        }

        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(sectionMap, StringTable.GetString(814575))) == 0)
        {
            DictionaryKeyRemover.syr(sectionMap, StringTable.GetString(814575));
        }

        if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(sectionMap, StringTable.GetString(814570))) == 0)
        {
            DictionaryKeyRemover.syr(sectionMap, StringTable.GetString(814570));
        }

        // The fourth section is checked only under the same Layout.dnz condition that seeded it,
        // so it is never looked up when it was not created.
        if (Layout.dnz
            && SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(sectionMap, StringTable.GetString(814554))) == 0)
        {
            DictionaryKeyRemover.syr(sectionMap, StringTable.GetString(814554));
        }
    }
}
