/*
 * BuildReport computes one group's summary row. It loads the group's records, walks the entry
 * lines in Options.ItemLines for each qualifying record, and adds per-item sums into many local
 * Hashtables keyed by item code. After the loop it turns those sums into per-record means, ratios
 * and dispersion figures. Each table is stored in CurrentRow under a StringTable key, and some are
 * also cached in Options (dtc, dtb, dry, GroupValues). The shared field ColumnCount advances on
 * every call, so repeated calls step through the periods in RowKeys. RowTotals keeps the
 * dispersion tables from the first call for a group so later calls reuse them.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class AutoBackupJob {
    /// <summary>
    /// Requires Options, Query, RowKeys and RowLabels to be set up, and Options.SectionCounts to
    /// hold groupKey whenever an entry reaches the net computations. If LoadItems fails, the method
    /// returns after CurrentRow has been cleared and ColumnCount has already advanced, so the next
    /// call moves on to the next period.
    /// </summary>
    private void BuildReport(string groupKey) {
        // The lookup keys and category values are resolved from StringTable once here. The loops
        // below compare entry kinds, modes and item keys against these locals, so changing one of
        // these ids changes every test that uses that local.
        string separator = StringTable.GetString(504518);
        string kindA = StringTable.GetString(461650);
        string kindB = StringTable.GetString(461645);
        string doubledUnit = StringTable.GetString(461643);
        string detailedMode = StringTable.GetString(461748);
        string extendedMode = StringTable.GetString(463677);
        string totalKey = StringTable.GetString(574470);
        string subtotalKey = StringTable.GetString(541819);
        string groupedKey = StringTable.GetString(546588);
        string categoryPrefix = StringTable.GetString(481087);
        string primaryValue = StringTable.GetString(464475);
        string levelA = StringTable.GetString(506982);
        string levelB = StringTable.GetString(506967);
        string levelC = StringTable.GetString(506915);
        // records receives the group's record rows from LoadItems. rows is shared by every later
        // query (history, detail and extra-type lookups), and each query overwrites it through
        // ref, so its contents are only meaningful right after the call that filled it.
        ArrayList records = ListFactory2.qcv();
        ArrayList rows = ListFactory2.qcv();
        ArrayList entryList = null;
        ArrayList entry = null;
        Hashtable table = null;
        Hashtable subTable = null;
        // These per-item accumulators are keyed by item code, and UpdateAmount adds into them
        // across every record of the group. The output phase divides most of them by recordCountA
        // to get per-record means, or divides one by another to get ratios. The paired maps (gross
        // and capacity, weighted factor and factor base, offset and base, count and divisor) are
        // therefore filled together for the same entries.
        Hashtable partCTotals = HashtableFactory.qer();
        Hashtable partATotals = HashtableFactory.qer();
        Hashtable partBTotals = HashtableFactory.qer();
        Hashtable partSumTotals = HashtableFactory.qer();
        Hashtable grossByItem = HashtableFactory.qer();
        Hashtable partAByItem = HashtableFactory.qer();
        Hashtable partCByItem = HashtableFactory.qer();
        Hashtable weightedFactorTotals = HashtableFactory.qer();
        Hashtable baseTotals = HashtableFactory.qer();
        Hashtable offsetTotals = HashtableFactory.qer();
        Hashtable factorBaseTotals = HashtableFactory.qer();
        Hashtable countTotals = HashtableFactory.qer();
        Hashtable extraTotals1 = HashtableFactory.qer();
        Hashtable extraTotals2 = HashtableFactory.qer();
        Hashtable extraTotals3 = HashtableFactory.qer();
        Hashtable subGross = HashtableFactory.qer();
        Hashtable subAdjusted = HashtableFactory.qer();
        Hashtable subGrossLow = HashtableFactory.qer();
        Hashtable subAdjustedLow = HashtableFactory.qer();
        Hashtable subGrossHigh = HashtableFactory.qer();
        Hashtable subAdjustedHigh = HashtableFactory.qer();
        // rateTotals receives scaledFactor once per data column in detailed mode only, so it stays
        // empty in other modes. The output for detailed mode with UseAlternate divides net and
        // gross by it.
        Hashtable rateTotals = HashtableFactory.qer();
        Hashtable rateSums = HashtableFactory.qer();
        // rateSumsPerRow and unitSumsPerRow collect one record's sums per item and are cleared
        // after each record. Squaring them at the end of each record makes rateSquares and
        // unitSquares sums of squared per-record totals. Those sums, together with
        // rateCrossProducts, are what the sample-variance and covariance formulas in the
        // dispersion block need.
        Hashtable rateSumsPerRow = HashtableFactory.qer();
        Hashtable rateSquares = HashtableFactory.qer();
        Hashtable rateCrossProducts = HashtableFactory.qer();
        Hashtable unitSums = HashtableFactory.qer();
        Hashtable unitSumsPerRow = HashtableFactory.qer();
        Hashtable unitSquares = HashtableFactory.qer();
        Hashtable grossTotals = HashtableFactory.qer();
        Hashtable netTotals = HashtableFactory.qer();
        Hashtable netBeforeTotals = HashtableFactory.qer();
        Hashtable capacityTotals = HashtableFactory.qer();
        Hashtable capacityDivisors = HashtableFactory.qer();
        Hashtable secondaryCapacityTotals = HashtableFactory.qer();
        Hashtable demandTotals = HashtableFactory.qer();
        Hashtable secondaryDemandTotals = HashtableFactory.qer();
        // detailRow holds the first row of the latest detail query. It is read again by the column
        // passes and by the classification code later in the same entry. The extra-type branch
        // reuses it for each of its rows.
        Hashtable detailRow = HashtableFactory.qer();
        Hashtable groupATotals = HashtableFactory.qer();
        Hashtable groupBTotals = HashtableFactory.qer();
        Hashtable flagATotals = HashtableFactory.qer();
        Hashtable flagBTotals = HashtableFactory.qer();
        Hashtable flagCTotals = HashtableFactory.qer();
        Hashtable netShareBase = HashtableFactory.qer();
        Hashtable qualifiedTotals = HashtableFactory.qer();
        Hashtable markedTotals = HashtableFactory.qer();
        Hashtable classifiedTotals = HashtableFactory.qer();
        Hashtable specialTotals = HashtableFactory.qer();
        Hashtable extraNetTotals = HashtableFactory.qer();
        // These status-keyed maps go from status text to a per-item Hashtable. Net and adjusted
        // sums are kept per status and summed back over all statuses in the output phase. The low
        // and high variants keep the two ColumnValues splits apart.
        SortedDictionary<string, Hashtable> adjustedByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> netByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> adjustedLowByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> adjustedHighByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> netLowByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> netHighByStatus = DictionaryFactory5.qgb();
        // breakdown is cleared before each BuildPrimaryBreakdown call and then replaced by that
        // call's result. The fields read from it (primary value, demand, rate, multiplier)
        // therefore always come from the most recent call.
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        // rowCounts counts the included entries of each item within the current record. It is
        // cleared after the cross products are taken, so the count scales the cross product for
        // that record only.
        Dictionary<string, int> rowCounts = Dictionaries.qfr();
        // allocations maps an allocation key to per-item values filled by
        // RuleEvaluator.AllocateCharges in detailed mode. The output phase rewrites these values
        // as percentages of net and also keeps a second map of amounts derived from them.
        SortedDictionary<string, Dictionary<string, float>> allocations = NestedMapFactory.swr();
        string sql = "";
        string kind = "";
        string recordId = "";
        string unitCode = "";
        string recordType = "";
        string itemCode = "";
        string dateValue = "";
        string groupCode = "";
        string field3 = "";
        string field2 = "";
        string ageText = "";
        string entryId = "";
        string factorText = "";
        string status = "";
        string flags = "";
        string categoryLabel = "";
        string columnLabel = "";
        string seriesLabel = "";
        string mode = "";
        string markValue = "";
        string flagAValue = "";
        string flagBValue = "";
        // These group-wide counters appear only in the count rows at the end. countedEntries is
        // shown under totalKey, extraCount under every item, and their sum under every item. The
        // average-entries figure divides all three counters by the record total.
        int countedEntries = 0;
        int extraCount = 0;
        int extraRecordCount = 0;
        // recordCountA counts records whose type equals the first type string, and recordCountB
        // counts all others. recordCountA is the divisor of nearly every per-record mean below, so
        // a group with no records of the first type produces infinite or NaN means.
        int recordCountA = 0;
        int recordCountB = 0;
        int unitCount = 0;
        int flaggedCount = 0;
        // ageValue is parsed from the same record field as ageText. The qualification age tests
        // parse ageText again, while the special-total test uses this integer.
        int ageValue = 0;
        double rateSum = ConstantProvider.ohf(0);
        double rateMean = ConstantProvider.ohf(0);
        double baseRate = ConstantProvider.ohf(0);
        double dateNumber = ConstantProvider.ohf(0);
        double multiplier = ConstantProvider.ohf(0);
        double amount = ConstantProvider.ohf(0);
        double rowRate = ConstantProvider.ohf(0);
        double unitValue = ConstantProvider.ohf(0);
        double demand = ConstantProvider.ohf(0);
        double tempA = ConstantProvider.ohf(0);
        double tempB = ConstantProvider.ohf(0);
        double tempC = ConstantProvider.ohf(0);
        double percentA = ConstantProvider.ohf(0);
        double percentB = ConstantProvider.ohf(0);
        double percentC = ConstantProvider.ohf(0);
        double itemFactor = ConstantProvider.ohf(1);
        double scaledFactor = ConstantProvider.ohf(0);
        double unscaledFactor = ConstantProvider.ohf(0);
        double totalQuantity = ConstantProvider.ohf(0);
        double measuredValue = ConstantProvider.ohf(0);
        double columnAmount = ConstantProvider.ohf(0);
        double adjustedSum = ConstantProvider.ohf(0);
        // periodFactor is the period weight applied to per-record means in the output. Which value
        // it takes depends on whether this is the first call, as chosen by the ColumnCount branch.
        float periodFactor = ConstantProvider.ohe(0);
        // totalWeight is the sum of the group's preset values. It serves only as the divisor of
        // the records-per-weight figure in the final rows.
        float totalWeight = ConstantProvider.ohe(0);
        // overrideValue becomes positive only when fixed rates are enabled and the history row has
        // the override field. A positive value replaces the baseRate-and-date formulas for the
        // scale factor, rate, demand and unit value.
        float overrideValue = ConstantProvider.ohe(0);
        // The helper objects share Options: measurements uses it as its scan model, and tags gets
        // it as context with Query as helper. Both must be assigned before the record loop calls
        // into them.
        StatusResolver statusResolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        MeasurementSet measurements = new MeasurementSet();
        measurements.ScanModel = Options;
        ScenarioCalculator calculator = new ScenarioCalculator();
        tags.Context = Options;
        tags.Helper = Query;
        // CurrentRow is cleared first so that it ends up holding only this call's tables. It is
        // filled throughout the output phase and copied into RowTotals on the first call for a
        // group.
        HashtableClearer.qev(CurrentRow);
        HashtableClearer.qev(grossTotals);
        // Each status map is seeded with the three level keys. The weighted adjusted-ratio loop
        // iterates the adjustedByStatus keys and reads the same key from netByStatus, so the
        // seeded keys exist in both maps.
        DictionaryWriter.qgr(adjustedByStatus, levelA, HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedByStatus, levelB, HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedByStatus, levelC, HashtableFactory.qer());
        DictionaryWriter.qgr(netByStatus, levelA, HashtableFactory.qer());
        DictionaryWriter.qgr(netByStatus, levelB, HashtableFactory.qer());
        DictionaryWriter.qgr(netByStatus, levelC, HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedLowByStatus, levelA, HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedLowByStatus, levelB, HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedLowByStatus, levelC, HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedHighByStatus, levelA, HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedHighByStatus, levelB, HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedHighByStatus, levelC, HashtableFactory.qer());
        DictionaryWriter.qgr(netLowByStatus, levelA, HashtableFactory.qer());
        DictionaryWriter.qgr(netLowByStatus, levelB, HashtableFactory.qer());
        DictionaryWriter.qgr(netLowByStatus, levelC, HashtableFactory.qer());
        DictionaryWriter.qgr(netHighByStatus, levelA, HashtableFactory.qer());
        DictionaryWriter.qgr(netHighByStatus, levelB, HashtableFactory.qer());
        DictionaryWriter.qgr(netHighByStatus, levelC, HashtableFactory.qer());
        // totalWeight sums every value of the group's preset table. Example: preset values 4 and 8
        // give 12, so 30 records later report 2.5 records per weight unit.
        if (Options.GroupPresets.ContainsKey(groupKey)) {
            table = (Hashtable)Options.GroupPresets[groupKey];
            foreach (object weightObj in table.Keys) {
                string weightKey = (string)weightObj;
                totalWeight += NumberParser2.ParseFloat(ObjectToString.ovo(table[weightKey]));
            }
        }
        // When no row keys were given, the preset's values become the period keys and its keys
        // become the row labels. Both are appended in the same iteration, so RowKeys[i] and
        // RowLabels[i] stay paired even though Hashtable key order is not fixed.
        if (RowKeys.Count == 0 && Options.GroupPresets.ContainsKey(groupKey)) {
            table = (Hashtable)Options.GroupPresets[groupKey];
            foreach (object labelObj in table.Keys) {
                string rowLabel = (string)labelObj;
                ListAppender.qex(RowKeys, ObjectToString.ovo(table[rowLabel]));
                ListAppender.qex(RowLabels, rowLabel);
            }
        }
        // ColumnCount counts calls. On the first call periodFactor is the sum of all period keys
        // and the series label comes from StringTable; each later call uses a single period.
        // Example: RowKeys "2" and "3" give periodFactor 5 on the first call, then 2 with
        // RowLabels[0] on the second and 3 with RowLabels[1] on the third.
        if (ColumnCount == 0) {
            for (int i = 0; i < RowKeys.Count; i++) {
                periodFactor += NumberParser2.ParseFloat(ObjectToString.ovo(RowKeys[i]));
            }
            ColumnCount++;
            seriesLabel = StringTable.GetString(506883);
        } else {
            // ColumnCount - 1 indexes RowKeys and RowLabels, so a call beyond RowKeys.Count throws
            // ArgumentOutOfRangeException from the ArrayList. columnLabel stays empty on the first
            // call, which is what makes the series keys below fall back to separator.
            periodFactor = NumberParser2.ParseFloat(ObjectToString.ovo(RowKeys[ColumnCount - 1]));
            columnLabel = ObjectToString.ovo(RowLabels[ColumnCount - 1]);
            ColumnCount++;
            seriesLabel = columnLabel;
        }
        // The group query wraps groupKey between two StringTable fragments. If LoadItems reports
        // failure, the method returns with CurrentRow empty and no totals written.
        sql = StringJoiner.ConcatThree(StringTable.GetString(504818), groupKey, StringTable.GetString(504799));
        if (!Query.LoadItems(ref records, sql, "")) {
            return;
        }
        rateSum = ConstantProvider.ohf(0);
        recordCountA = 0;
        recordCountB = 0;
        unitCount = 0;
        // For each record: it is counted by type, and its history row sets unitCode, baseRate and
        // the override. Then either its entry lines are processed (first-type records found in
        // ItemLines) or, for the extra type, its detail rows are counted. In extended mode,
        // AddEntries totals are added afterwards.
        for (int recordIndex = 0; recordIndex < records.Count; recordIndex++) {
            CurrentRecord = (Hashtable)records[recordIndex];
            recordId = ObjectToString.ovo(CurrentRecord[StringTable.GetString(504788)]);
            if (CurrentRecord.ContainsKey(StringTable.GetString(504776))) {
                recordType = InputValidator.opf(ObjectToString.ovo(CurrentRecord[StringTable.GetString(504776)]));
            }
            if (CurrentRecord.ContainsKey(StringTable.GetString(504771))) {
                ageText = ObjectToString.ovo(CurrentRecord[StringTable.GetString(504771)]);
            }
            // The first-type test decides the A/B count and, together with ItemLines, whether the
            // record's entries are processed. Records of other types count toward recordCountB,
            // and extra-type records also count toward extraCount.
            if (StringEquality.pmg(recordType, StringTable.GetString(504766))) {
                recordCountA++;
            } else {
                recordCountB++;
            }
            groupCode = ObjectToString.ovo(CurrentRecord[StringTable.GetString(504764)]);
            field2 = ObjectToString.ovo(CurrentRecord[StringTable.GetString(504759)]);
            field3 = ObjectToString.ovo(CurrentRecord[StringTable.GetString(504754)]);
            ageValue = NumberParser2.ParseInt(ObjectToString.ovo(CurrentRecord[StringTable.GetString(504771)]));
            // History is looked up by record id, and only the first row is used. unitCode,
            // baseRate and the override value are read from that row when its fields are present.
            sql = StringJoiner.ConcatThree(StringTable.GetString(504514), recordId, StringTable.GetString(504799));
            if (Query.LoadHistory(ref rows, sql) && rows.Count > 0) {
                CachedValues = (Hashtable)rows[0];
                if (CachedValues.ContainsKey(StringTable.GetString(504764))) {
                    unitCode = InputValidator.opf(ObjectToString.ovo(CachedValues[StringTable.GetString(504764)]));
                }
                if (CachedValues.ContainsKey(StringTable.GetString(504123))) {
                    baseRate = NumberParser2.ParseDouble(ObjectToString.ovo(CachedValues[StringTable.GetString(504123)]));
                }
                // The override is read only when Options.UseFixedRates is set. The parsed value is
                // multiplied by ConstantProvider.ohe(108), and later expressions divide
                // ConstantProvider.ohe(108) by overrideValue, so the resulting factor equals one
                // over the parsed value. Example: a stored 4 gives a factor of 0.25.
                if (CachedValues.ContainsKey(StringTable.GetString(504032)) && Options.UseFixedRates) {
                    overrideValue = NumberParser2.ParseFloat(ObjectToString.ovo(CachedValues[StringTable.GetString(504032)])) * ConstantProvider.ohe(108);
                }
            }
            // useAltLimits selects the AlternateThresholds limit table instead of Thresholds. It is true only when the
            // group code is configured for it and the detailed mode is active.
            bool useAltLimits = StringEquality.pmg(ConfigReader.qhb(Options.Settings, groupCode), StringTable.GetString(503929)) && StringEquality.pmg(Options.ReportMode, detailedMode);
            rowRate = ConstantProvider.ohf(0);
            // Per-entry processing runs only for records of the first type that have entries in
            // ItemLines. Records of the matching extra type are counted by the else branch further down.
            if (Options.ItemLines.ContainsKey(recordId) && StringEquality.pmg(recordType, StringTable.GetString(504766))) {
                // entryList holds one ArrayList of fields per entry line. Fields 0 to 4 are entry
                // id, factor text, item code, date and kind. Fields 5 and 6 add to the quantity,
                // fields from 7 up to the second-to-last are data columns, and the last field is
                // the amount.
                entryList = (ArrayList)Options.ItemLines[recordId];
                for (int entryIndex = 0; entryIndex < entryList.Count; entryIndex++) {
                    // rowRate is reset for each entry, and only an included entry sets it. An
                    // entry that is not included but still passes the gate at the end of the loop
                    // body therefore adds zero to rateSums.
                    rowRate = ConstantProvider.ohf(0);
                    entry = (ArrayList)entryList[entryIndex];
                    // Entries need more than four fields, because indices 0 to 4 are read
                    // unconditionally inside this block.
                    if (entry.Count > 4) {
                        amount = ConstantProvider.ohf(0);
                        entryId = ObjectToString.ovo(entry[0]);
                        factorText = ObjectToString.ovo(entry[1]);
                        itemCode = ObjectToString.ovo(entry[2]);
                        kind = ObjectToString.ovo(entry[4]);
                        dateValue = ObjectToString.ovo(entry[3]);
                        // entryKey (record id and entry id joined by separator) identifies the
                        // entry in LineOverrides, MappedKeys, PrimaryKeys, SecondaryKeys and
                        // LineCounts.
                        string entryKey = StringJoiner.ConcatThree(recordId, separator, entryId);
                        // Date filter: the threshold table is chosen by the item code's key
                        // prefix, and an entry whose date parses below that table's minimum is
                        // dropped. The continue also skips the rate update at the end of the loop
                        // body, so a dropped entry adds nothing to any total.
                        if (useAltLimits) {
                            if (Options.AlternateThresholds.ContainsKey(CultureTags.KeyPrefix(itemCode))) {
                                string minimumDate = ObjectToString.ovo(((Hashtable)Options.AlternateThresholds[CultureTags.KeyPrefix(itemCode)])[StringTable.GetString(461745)]);
                                if (NumberParser2.ParseFloat(dateValue) < NumberParser2.ParseFloat(minimumDate)) {
                                    continue;
                                }
                            }
                        } else if (Options.Thresholds.ContainsKey(CultureTags.KeyPrefix(itemCode))) {
                            string minimumDate = ObjectToString.ovo(((Hashtable)Options.Thresholds[CultureTags.KeyPrefix(itemCode)])[StringTable.GetString(461745)]);
                            if (NumberParser2.ParseFloat(dateValue) < NumberParser2.ParseFloat(minimumDate)) {
                                continue;
                            }
                        }
                        // flaggedCount counts entries present in LineOverrides; it is added only to the
                        // average-entries figure at the end.
                        if (DictionaryContains.qir(Options.LineOverrides, entryKey)) {
                            flaggedCount++;
                        }
                        // Entries listed in MappedKeys have their kind folded into one of the two base
                        // kinds, so the include test below sees only kindA or kindB for them.
                        if (Options.MappedKeys.ContainsKey(entryKey)) {
                            if (StringEquality.pmg(kind, levelC) || StringEquality.pmg(kind, StringTable.GetString(461677)) || StringEquality.pmg(kind, StringTable.GetString(461670)) || StringEquality.pmg(kind, kindA)) {
                                kind = kindA;
                            } else {
                                kind = kindB;
                            }
                        }
                        // Entries are counted only when an override is active or the group is
                        // listed in Options.dpr. skipCount leaves out a kindA entry missing from
                        // PrimaryKeys and a kindB entry missing from SecondaryKeys. A counted
                        // entry with the doubled unit code counts twice. Example: three counted
                        // entries, one of them doubled, add 4.
                        if (overrideValue > ConstantProvider.ohe(0) || Options.dpr.ContainsKey(groupKey)) {
                            bool skipCount = (!StringComparer2.pho(kind, kindA) && (!StringEquality.pmg(kind, kindA) || !ListContains.qdl(Options.PrimaryKeys, entryKey)))
                                || (!StringComparer2.pho(kind, kindB) && (!StringEquality.pmg(kind, kindB) || !ListContains.qdl(Options.SecondaryKeys, entryKey)));
                            if (!skipCount) {
                                countedEntries++;
                                if (StringEquality.pmg(unitCode, doubledUnit)) {
                                    countedEntries++;
                                }
                            }
                        }
                        if (!SelfInstanceHolder403.rrv(GroupedRows, itemCode)) {
                            SelfInstanceHolder073.qsh(GroupedRows, itemCode, levelA);
                        }
                        // mode starts at one StringTable value and switches to another for levelC
                        // and two further kinds. It is passed to every BuildPrimaryBreakdown call
                        // for this entry.
                        mode = StringTable.GetString(461630);
                        if (StringEquality.pmg(kind, levelC) || StringEquality.pmg(kind, StringTable.GetString(461677)) || StringEquality.pmg(kind, StringTable.GetString(461670))) {
                            mode = StringTable.GetString(461564);
                        }
                        // flags, status and categoryLabel are cleared per entry. When the detail
                        // query fails, the breakdown calls and the status lookups receive empty
                        // strings for them.
                        flags = "";
                        status = "";
                        categoryLabel = "";
                        sql = FormatJoiner.phc(StringTable.GetString(461525), recordId, StringTable.GetString(461489), entryId);
                        // A successful LoadOrders is taken to return at least one row, because
                        // rows[0] is read without a count check.
                        if (Query.LoadOrders(ref rows, sql, "", false)) {
                            detailRow = (Hashtable)rows[0];
                            flagAValue = StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(461454)]));
                            flagBValue = StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(461433)]));
                            markValue = StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(465886)]));
                            // Each non-empty detail field appends its own marker to flags, always
                            // in the same order. flags thus records which of the four fields are
                            // filled.
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(465876)])), "")) {
                                flags = StringAppender.ovq(flags, StringTable.GetString(465835));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(465886)])), "")) {
                                flags = StringAppender.ovq(flags, StringTable.GetString(465832));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(461433)])), "")) {
                                flags = StringAppender.ovq(flags, StringTable.GetString(465791));
                            }
                            if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(461454)])), "")) {
                                flags = StringAppender.ovq(flags, StringTable.GetString(465602));
                            }
                            // categoryLabel must be computed before status, because ResolveStatus
                            // takes it as input. status then selects the per-status Hashtable that
                            // every column's net and the adjusted sums are added to.
                            categoryLabel = CultureTags.GetCategoryLabel(itemCode, kind, ageText, Options.Culture);
                            status = statusResolver.ResolveStatus(detailRow, ageText, Options, categoryLabel);
                        }
                        multiplier = ConstantProvider.ohf(1);
                        dateNumber = NumberParser2.ParseDouble(dateValue);
                        // limitValue starts at a ConstantProvider default and is replaced only by
                        // a positive limit from the same threshold table the date filter uses. It
                        // is passed to TryMeasure, which returns measuredValue through ref.
                        double limitValue = ConstantProvider.ohf(116);
                        if (useAltLimits) {
                            if (Options.AlternateThresholds.ContainsKey(CultureTags.KeyPrefix(itemCode))) {
                                string limitText = ObjectToString.ovo(((Hashtable)Options.AlternateThresholds[CultureTags.KeyPrefix(itemCode)])[StringTable.GetString(465390)]);
                                if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0)) {
                                    limitValue = NumberParser2.ParseFloat(limitText);
                                }
                            }
                        } else if (Options.Thresholds.ContainsKey(CultureTags.KeyPrefix(itemCode))) {
                            string limitText = ObjectToString.ovo(((Hashtable)Options.Thresholds[CultureTags.KeyPrefix(itemCode)])[StringTable.GetString(465390)]);
                            if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0)) {
                                limitValue = NumberParser2.ParseFloat(limitText);
                            }
                        }
                        measurements.TryMeasure(itemCode, Options.Culture, dateNumber, NumberParser2.ParseDouble(factorText), limitValue, ref measuredValue, groupCode);
                        itemFactor = CultureTags.GetFactor(itemCode, groupKey, kind, Options);
                        // scaledFactor is baseRate × ConstantProvider.ohf(127) ÷ date² ×
                        // multiplier × itemFactor, and unscaledFactor is the same without
                        // itemFactor. Doubling the date quarters both: a date of 20 gives one
                        // quarter of the date-10 value. A date of zero makes them infinite or NaN.
                        scaledFactor = baseRate * ConstantProvider.ohf(127) / (dateNumber * dateNumber) * multiplier * itemFactor;
                        unscaledFactor = baseRate * ConstantProvider.ohf(127) / (dateNumber * dateNumber) * multiplier;
                        // With an override, both factors become ConstantProvider.ohe(108) ÷
                        // overrideValue, which ignores baseRate, date and itemFactor.
                        if (overrideValue > ConstantProvider.ohe(0)) {
                            scaledFactor = ConstantProvider.ohe(108) / overrideValue;
                            unscaledFactor = scaledFactor;
                        }
                        tempB = ConstantProvider.ohf(0);
                        tempA = ConstantProvider.ohf(0);
                        multiplier = ConstantProvider.ohf(1);
                        // include is true for an entry that is neither kindA nor kindB, for kindB
                        // only when listed in SecondaryKeys, and for kindA only when listed in PrimaryKeys. The
                        // counting and rate tests elsewhere use the same lists.
                        bool include = (StringComparer2.pho(kind, kindA) && (StringComparer2.pho(kind, kindB) || (StringEquality.pmg(kind, kindB) && ListContains.qdl(Options.SecondaryKeys, entryKey))))
                            || (StringEquality.pmg(kind, kindA) && ListContains.qdl(Options.PrimaryKeys, entryKey));
                        if (include) {
                            // The three percentages come from tags.GetShareTable and are divided by the
                            // constant 6 wherever they are applied, so they are treated as
                            // percentages of the amount.
                            table = tags.GetShareTable(recordId, entryId, itemCode, dateValue, kind, ageText);
                            percentA = NumberParser2.ParseDouble(ObjectToString.ovo(table[StringTable.GetString(463782)]));
                            percentB = NumberParser2.ParseDouble(ObjectToString.ovo(table[StringTable.GetString(463745)]));
                            percentC = NumberParser2.ParseDouble(ObjectToString.ovo(table[StringTable.GetString(463729)]));
                            // Extended mode walks the data columns. Every column's net amount goes
                            // to netByStatus, while only columns with a ColumnValues entry feed
                            // the adjusted sums and the low/high split.
                            if (StringEquality.pmg(Options.ReportMode, extendedMode)) {
                                tempB = ConstantProvider.ohf(0);
                                tempA = ConstantProvider.ohf(0);
                                tempC = ConstantProvider.ohf(0);
                                adjustedSum = ConstantProvider.ohf(0);
                                double adjustedLow = ConstantProvider.ohf(0);
                                double adjustedHigh = ConstantProvider.ohf(0);
                                // Data columns run from index 7 to Count - 2. Example: an entry of
                                // 10 fields has columns 7 and 8, with offsets 0 and 1, so the
                                // column keys are record id, separator, entry id, separator, then
                                // 0 or 1.
                                for (int column = 7; column < entry.Count - 1; column++) {
                                    string[] keyParts = new string[5];
                                    keyParts[0] = recordId;
                                    keyParts[1] = separator;
                                    keyParts[2] = entryId;
                                    keyParts[3] = separator;
                                    int offset = checked(column - 7);
                                    keyParts[4] = IntToString.pvz(ref offset);
                                    string columnKey = StringJoiner2.pke(keyParts);
                                    columnAmount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[column]));
                                    // For layout types 1 and 2, the raw column value is replaced
                                    // by the breakdown's primary value. firstColumn is true only
                                    // while ColumnCount is 1, that is, during the call that found
                                    // ColumnCount at zero.
                                    if (Options.LayoutType == 1 || Options.LayoutType == 2) {
                                        bool firstColumn = ColumnCount == 1;
                                        if (StringEquality.pmg(unitCode, doubledUnit)) {
                                            // For the doubled unit code, the column value is
                                            // multiplied by ConstantProvider.ohf(8) before the
                                            // breakdown, so the breakdown sees the scaled value.
                                            columnAmount *= ConstantProvider.ohf(8);
                                        }
                                        CacheClearer.qgf(breakdown);
                                        breakdown = calculator.BuildPrimaryBreakdown(Options, firstColumn, columnAmount, baseRate, itemFactor, itemCode, groupKey, status, columnLabel, groupCode, flags, categoryLabel, mode, dateValue, kind, overrideValue);
                                        columnAmount = SelfInstanceHolder022.qoj(breakdown, primaryValue);
                                    }
                                    double columnPartA = columnAmount * (percentA / ConstantProvider.ohf(6));
                                    double columnPartB = columnAmount * (percentB / ConstantProvider.ohf(6));
                                    double columnPartC = columnAmount * (percentC / ConstantProvider.ohf(6));
                                    // Net amount is the column amount less the three percentage
                                    // parts, then scaled and spread per divisor and period.
                                    // Example: amount 100 with percentages of 10, 5 and 5 and a
                                    // scale of 100 leaves 80 before scaling. The divisor comes
                                    // from SectionCounts and must exist for the group; a missing key throws
                                    // on the cast.
                                    double netAmount = columnAmount - columnPartB - columnPartA - columnPartC;
                                    netAmount = scaledFactor * netAmount;
                                    int divisor = (int)Options.SectionCounts[groupKey];
                                    netAmount = netAmount / (float)divisor * periodFactor;
                                    // The net amount is added under the entry's status for every
                                    // column. netByStatus can therefore include columns that have
                                    // no counterpart in the adjusted sums.
                                    table = DictionaryGetter2.qgt(netByStatus, status);
                                    UpdateAmount(ref table, itemCode, netAmount);
                                    // Only columns with an entry in ColumnValues contribute to the adjusted
                                    // sums and the low and high splits.
                                    if (Options.ColumnValues.ContainsKey(columnKey)) {
                                        string columnNote = "";
                                        string columnTag = "";
                                        string detail1 = "";
                                        string detail2 = "";
                                        string detail3 = "";
                                        string detail4 = "";
                                        if (Options.ColumnSources.ContainsKey(columnKey)) {
                                            columnNote = ObjectToString.ovo(Options.ColumnSources[columnKey]);
                                            char[] splitChars = new char[1];
                                            splitChars[0] = (char)ConstantProvider.ohc(115);
                                            // Notes are split on a single configured character;
                                            // the first piece is the tag and the second the note.
                                            // A note without that character yields one piece and
                                            // is kept whole as the note.
                                            string[] pieces = StringSplitter.qgj(columnNote, splitChars);
                                            if (pieces.Length > 1) {
                                                columnTag = pieces[0];
                                                columnNote = pieces[1];
                                            }
                                        }
                                        // The four detail fields come from the detail row loaded
                                        // for this entry and are only passed on to
                                        // CalculateCharge. Missing keys leave them empty.
                                        if (detailRow.ContainsKey(StringTable.GetString(472055))) {
                                            detail1 = ObjectToString.ovo(detailRow[StringTable.GetString(472055)]);
                                        }
                                        if (detailRow.ContainsKey(StringTable.GetString(471825))) {
                                            detail2 = ObjectToString.ovo(detailRow[StringTable.GetString(471825)]);
                                        }
                                        if (detailRow.ContainsKey(StringTable.GetString(465876))) {
                                            detail3 = ObjectToString.ovo(detailRow[StringTable.GetString(465876)]);
                                        }
                                        if (detailRow.ContainsKey(StringTable.GetString(504776))) {
                                            detail4 = ObjectToString.ovo(detailRow[StringTable.GetString(504776)]);
                                        }
                                        // tempC is reused to hold the parsed ColumnValues value.
                                        // It decides the low/high side below and is zeroed after
                                        // each column.
                                        tempC = NumberParser2.ParseDouble(ObjectToString.ovo(Options.ColumnValues[columnKey]));
                                        // CalculateCharge receives a column number starting at 1
                                        // (column - 6) and the unit count Count -
                                        // ConstantProvider.ohc(15). Its result is added to the
                                        // entry's adjusted sum and to the side chosen by tempC.
                                        tempB = tags.CalculateCharge(netAmount, tempC, percentA, itemCode, percentC, percentB, columnNote, columnTag, factorText, detail1, detail2, detail3, detail4, kind, checked(column - 6), checked(entry.Count - ConstantProvider.ohc(15)));
                                        adjustedSum += tempB;
                                        // The low and high splits partition columns at the
                                        // constant 112 on the ColumnValues value, so each column goes to
                                        // exactly one side.
                                        if (tempC < ConstantProvider.ohf(112)) {
                                            table = DictionaryGetter2.qgt(netLowByStatus, status);
                                            UpdateAmount(ref table, itemCode, netAmount);
                                            adjustedLow += tempB;
                                        }
                                        if (tempC >= ConstantProvider.ohf(112)) {
                                            table = DictionaryGetter2.qgt(netHighByStatus, status);
                                            UpdateAmount(ref table, itemCode, netAmount);
                                            adjustedHigh += tempB;
                                        }
                                        tempC = ConstantProvider.ohf(0);
                                    }
                                }
                                // The three adjusted sums are written once per entry after the
                                // column loop. When no column qualified, zeros are added.
                                table = DictionaryGetter2.qgt(adjustedByStatus, status);
                                UpdateAmount(ref table, itemCode, adjustedSum);
                                table = DictionaryGetter2.qgt(adjustedLowByStatus, status);
                                UpdateAmount(ref table, itemCode, adjustedLow);
                                table = DictionaryGetter2.qgt(adjustedHighByStatus, status);
                                UpdateAmount(ref table, itemCode, adjustedHigh);
                                // Items whose key prefix equals categoryPrefix get a second column
                                // pass. It is keyed by item code plus the detail row's sub-code
                                // and feeds the sub maps used for the category rows of the
                                // adjusted ratios.
                                if (StringEquality.pmg(CultureTags.KeyPrefix(itemCode), categoryPrefix)) {
                                    string subCode = "";
                                    string subKey = itemCode;
                                    if (detailRow.ContainsKey(StringTable.GetString(465886))) {
                                        subCode = InputValidator.opf(ObjectToString.ovo(detailRow[StringTable.GetString(465886)]));
                                    }
                                    // With no sub-code field, the key is the item code followed by
                                    // separator alone, so all such entries of an item share one
                                    // sub key.
                                    subKey = StringJoiner.ConcatThree(subKey, separator, subCode);
                                    adjustedSum = ConstantProvider.ohf(0);
                                    for (int subColumn = 7; subColumn < entry.Count - 1; subColumn++) {
                                        string[] subParts = new string[5];
                                        subParts[0] = recordId;
                                        subParts[1] = separator;
                                        subParts[2] = entryId;
                                        subParts[3] = separator;
                                        int subOffset = checked(subColumn - 7);
                                        subParts[4] = IntToString.pvz(ref subOffset);
                                        string subColumnKey = StringJoiner2.pke(subParts);
                                        columnAmount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[subColumn]));
                                        if (Options.LayoutType == 1 || Options.LayoutType == 2) {
                                            bool firstSubColumn = ColumnCount == 1;
                                            if (StringEquality.pmg(unitCode, doubledUnit)) {
                                                columnAmount *= ConstantProvider.ohf(8);
                                            }
                                            CacheClearer.qgf(breakdown);
                                            breakdown = calculator.BuildPrimaryBreakdown(Options, firstSubColumn, columnAmount, baseRate, itemFactor, itemCode, groupKey, status, columnLabel, groupCode, flags, categoryLabel, mode, dateValue, kind, overrideValue);
                                            columnAmount = SelfInstanceHolder022.qoj(breakdown, primaryValue);
                                        }
                                        tempA = columnAmount * (percentA / ConstantProvider.ohf(6));
                                        tempB = columnAmount * (percentB / ConstantProvider.ohf(6));
                                        tempC = columnAmount * (percentC / ConstantProvider.ohf(6));
                                        double subNet = columnAmount - tempB - tempA - tempC;
                                        subNet = scaledFactor * subNet;
                                        // The sub pass repeats the first pass's net computation,
                                        // so for the same columns subNet equals the net added to
                                        // netByStatus. subGross takes every column, while
                                        // subAdjusted takes only columns with a ColumnValues
                                        // entry.
                                        int subDivisor = (int)Options.SectionCounts[groupKey];
                                        subNet = subNet / (float)subDivisor * periodFactor;
                                        UpdateAmount(ref subGross, subKey, subNet);
                                        if (Options.ColumnValues.ContainsKey(subColumnKey)) {
                                            tempC = NumberParser2.ParseDouble(ObjectToString.ovo(Options.ColumnValues[subColumnKey]));
                                            // The sub adjusted value is converted to a ratio of
                                            // subNet, reduced by tags.GetChargeDeduction for this kind and
                                            // sub-code, then scaled back. A subNet of zero makes
                                            // the ratio NaN.
                                            adjustedSum = tags.CalculateCharge(subNet, tempC, percentA, itemCode, ConstantProvider.ohf(0), ConstantProvider.ohf(0), "", "", "", "", "", "", "", "", 0, 0);
                                            adjustedSum /= subNet;
                                            adjustedSum -= tags.GetChargeDeduction(kind, subCode);
                                            adjustedSum *= subNet;
                                            UpdateAmount(ref subAdjusted, subKey, adjustedSum);
                                            // Unlike subGross, the low and high gross sub maps
                                            // take only the columns that have a ColumnValues
                                            // entry.
                                            if (tempC < ConstantProvider.ohf(112)) {
                                                UpdateAmount(ref subGrossLow, subKey, subNet);
                                                UpdateAmount(ref subAdjustedLow, subKey, adjustedSum);
                                            }
                                            if (tempC >= ConstantProvider.ohf(112)) {
                                                UpdateAmount(ref subGrossHigh, subKey, subNet);
                                                UpdateAmount(ref subAdjustedHigh, subKey, adjustedSum);
                                            }
                                        }
                                    }
                                }
                            }
                            // Detailed mode emits one output row per data column through CheckPeriodDifference and
                            // adds scaledFactor to rateTotals once per column.
                            if (StringEquality.pmg(Options.ReportMode, detailedMode)) {
                                for (int rowColumn = 7; rowColumn < entry.Count - 1; rowColumn++) {
                                    string[] rowParts = new string[5];
                                    rowParts[0] = recordId;
                                    rowParts[1] = separator;
                                    rowParts[2] = entryId;
                                    rowParts[3] = separator;
                                    int rowOffset = checked(rowColumn - 7);
                                    rowParts[4] = IntToString.pvz(ref rowOffset);
                                    string rowColumnKey = StringJoiner2.pke(rowParts);
                                    columnAmount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[rowColumn]));
                                    if (Options.LayoutType == 1 || Options.LayoutType == 2) {
                                        bool firstRowColumn = ColumnCount == 1;
                                        if (StringEquality.pmg(unitCode, doubledUnit)) {
                                            columnAmount *= ConstantProvider.ohf(8);
                                        }
                                        CacheClearer.qgf(breakdown);
                                        breakdown = calculator.BuildPrimaryBreakdown(Options, firstRowColumn, columnAmount, baseRate, itemFactor, itemCode, groupKey, status, columnLabel, groupCode, flags, categoryLabel, mode, dateValue, kind, overrideValue);
                                        columnAmount = SelfInstanceHolder022.qoj(breakdown, primaryValue);
                                    }
                                    tempA = columnAmount * (percentA / ConstantProvider.ohf(6));
                                    tempB = columnAmount * (percentB / ConstantProvider.ohf(6));
                                    tempC = columnAmount * (percentC / ConstantProvider.ohf(6));
                                    // rateTotals gains scaledFactor once per data column, so an
                                    // entry with n columns adds n × scaledFactor. The output for
                                    // detailed mode with UseAlternate divides net and gross by
                                    // this sum.
                                    UpdateAmount(ref rateTotals, itemCode, scaledFactor);
                                    string rowNote = "";
                                    string rowTag = "";
                                    if (Options.ColumnSources.ContainsKey(rowColumnKey)) {
                                        rowNote = ObjectToString.ovo(Options.ColumnSources[rowColumnKey]);
                                        char[] rowSplitChars = new char[1];
                                        rowSplitChars[0] = (char)ConstantProvider.ohc(115);
                                        string[] rowPieces = StringSplitter.qgj(rowNote, rowSplitChars);
                                        if (rowPieces.Length > 1) {
                                            rowTag = rowPieces[0];
                                            rowNote = rowPieces[1];
                                        }
                                    }
                                    // rowExtra is read from Options.dta by the column key and is
                                    // passed unchanged to CheckPeriodDifference.
                                    string rowExtra = ObjectToString.ovo(ConfigReader.qhb(Options.dta, rowColumnKey));
                                    // CheckPeriodDifference reads ColumnValues and dpe for every column without a ContainsKey
                                    // check.
                                    CheckPeriodDifference(groupKey, groupCode, field3, field2, entryId, rowNote, rowTag, NumberParser2.ParseDouble(ObjectToString.ovo(Options.ColumnValues[rowColumnKey])), NumberParser2.ParseDouble(ObjectToString.ovo(Options.dpe[rowColumnKey])), columnAmount, tempC, tempA, tempB, checked(rowColumn - 6), checked(entry.Count - ConstantProvider.ohc(15)), tags.RowLimit, rowExtra);
                                }
                            }
                            // The temporaries are reset because the column passes above left
                            // column values in them. The amount totals below must start clean for
                            // this entry.
                            tempB = ConstantProvider.ohf(0);
                            tempA = ConstantProvider.ohf(0);
                            tempC = ConstantProvider.ohf(0);
                            amount = ConstantProvider.ohf(0);
                            multiplier = ConstantProvider.ohf(1);
                            demand = ConstantProvider.ohf(0);
                            double entryRate = ConstantProvider.ohf(0);
                            // For layout types 1 and 2, amount, demand, rate and multiplier all
                            // come from one breakdown of the last field, and demand and rate are
                            // then scaled by itemFactor. An override replaces the rate with one
                            // over the parsed override, times the breakdown's multiplier.
                            if (Options.LayoutType == 1 || Options.LayoutType == 2) {
                                bool firstAmountColumn = ColumnCount == 1;
                                amount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[entry.Count - 1]));
                                CacheClearer.qgf(breakdown);
                                breakdown = calculator.BuildPrimaryBreakdown(Options, firstAmountColumn, amount, baseRate, itemFactor, itemCode, groupKey, status, columnLabel, groupCode, flags, categoryLabel, mode, dateValue, kind, overrideValue);
                                amount = SelfInstanceHolder022.qoj(breakdown, primaryValue);
                                demand = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(480978)) * itemFactor;
                                entryRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(480947)) * itemFactor;
                                multiplier = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(480914));
                                if (overrideValue > ConstantProvider.ohe(0)) {
                                    entryRate = ConstantProvider.ohe(108) / overrideValue * multiplier;
                                }
                            } else {
                                // Other layouts use the raw last field, demand = baseRate ×
                                // itemFactor, and the date-based rate formula. With an override,
                                // the rate is one over the parsed override, and demand is
                                // ConstantProvider.ohf(77) × (date ÷ ConstantProvider.ohf(204))²
                                // divided by the parsed override, times multiplier.
                                amount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[entry.Count - 1]));
                                demand = baseRate * itemFactor;
                                entryRate = baseRate * ConstantProvider.ohf(127) / (dateNumber * dateNumber) * multiplier * itemFactor;
                                if (overrideValue > ConstantProvider.ohe(0)) {
                                    entryRate = ConstantProvider.ohe(108) / overrideValue;
                                    demand = ConstantProvider.ohf(77) * NumberParser2.Square(dateNumber / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108)) * multiplier;
                                }
                            }
                            // lastAmount is the raw last field, multiplied by
                            // ConstantProvider.ohf(8) for the doubled unit. It does not go through
                            // the breakdown, so netBefore and the rate-weighted totals below use
                            // the raw value even for layouts 1 and 2.
                            double lastAmount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[entry.Count - 1]));
                            if (StringEquality.pmg(unitCode, doubledUnit)) {
                                lastAmount *= ConstantProvider.ohf(8);
                            }
                            tempA = lastAmount * (percentA / ConstantProvider.ohf(6));
                            tempB = lastAmount * (percentB / ConstantProvider.ohf(6));
                            tempC = lastAmount * (percentC / ConstantProvider.ohf(6));
                            double afterPartA = lastAmount - tempA;
                            // netBefore equals lastAmount × scaledFactor less the three percentage
                            // parts of that product. Example: lastAmount 50 and scaledFactor 2
                            // give 100, and parts of 10, 5 and 5 leave 80.
                            double netBefore = lastAmount * scaledFactor - lastAmount * scaledFactor * (percentA / ConstantProvider.ohf(6)) - lastAmount * scaledFactor * (percentB / ConstantProvider.ohf(6)) - lastAmount * scaledFactor * (percentC / ConstantProvider.ohf(6));
                            UpdateAmount(ref netBeforeTotals, itemCode, netBefore);
                            // baseTotals sums entryRate × (lastAmount − part A), and offsetTotals
                            // sums the same weight times (measuredValue −
                            // ConstantProvider.ohf(195)). Their ratio in the output is a weighted
                            // mean offset. Example: weights 1 and 3 with offsets 2 and 6 give (2 +
                            // 18) ÷ 4 = 5.
                            double value = entryRate * afterPartA;
                            UpdateAmount(ref baseTotals, itemCode, value);
                            value = entryRate * afterPartA * (measuredValue - ConstantProvider.ohf(195));
                            UpdateAmount(ref offsetTotals, itemCode, value);
                            // totalQuantity adds fields 5 and 6, where present, to the last amount;
                            // factorBaseTotals and weightedFactorTotals then yield a rate-weighted
                            // mean of the entry factor.
                            totalQuantity = lastAmount;
                            if (entry.Count > 5) {
                                totalQuantity += NumberParser2.ParseDouble(ObjectToString.ovo(entry[5]));
                            }
                            if (entry.Count > 6) {
                                totalQuantity += NumberParser2.ParseDouble(ObjectToString.ovo(entry[6]));
                            }
                            value = entryRate * totalQuantity;
                            UpdateAmount(ref factorBaseTotals, itemCode, value);
                            // Example for the factor mean: two entries, each with weight entryRate
                            // × totalQuantity of 2 and with factors 1 and 3, give weighted sums 8
                            // over 4, a mean of 2.
                            value = entryRate * NumberParser2.ParseDouble(factorText) * totalQuantity;
                            UpdateAmount(ref weightedFactorTotals, itemCode, value);
                            // rowRate is amount × unscaledFactor, doubled for the doubled unit,
                            // less its three parts. It feeds the rate sums and squares used by the
                            // dispersion figures and carries no itemFactor.
                            value = amount * unscaledFactor;
                            if (StringEquality.pmg(unitCode, doubledUnit)) {
                                value *= ConstantProvider.ohf(8);
                            }
                            tempA = value * (percentA / ConstantProvider.ohf(6));
                            tempB = value * (percentB / ConstantProvider.ohf(6));
                            tempC = value * (percentC / ConstantProvider.ohf(6));
                            value = value - tempC - tempB - tempA;
                            rowRate = value;
                            int units;
                            // Units come from LineCounts in detailed mode with UseAlternate set, and default to 0
                            // when the entry is missing there. Otherwise units is the field count
                            // minus the constant 15.
                            if (StringEquality.pmg(Options.ReportMode, detailedMode) && Options.UseAlternate) {
                                if (DictionaryContains.qir(Options.LineCounts, entryKey)) {
                                    units = DictionaryReader.qiv(Options.LineCounts, entryKey);
                                } else {
                                    units = 0;
                                }
                            } else {
                                units = checked(entry.Count - ConstantProvider.ohc(15));
                            }
                            unitCount = checked(unitCount + units);
                            // countTotals sums units × entryRate, and capacityDivisors sums
                            // entryRate, so their ratio in the output is the entryRate-weighted
                            // mean unit count. Example: units 3 and 5, each at rate 2, give 16 ÷ 4
                            // = 4.
                            tempB = units * entryRate;
                            UpdateAmount(ref countTotals, itemCode, tempB);
                            // partAByItem and partCByItem take their parts from amount ×
                            // scaledFactor (doubled where applicable), the same base as
                            // grossByItem below. The per-count output subtracts them from gross.
                            value = amount * scaledFactor;
                            if (StringEquality.pmg(unitCode, doubledUnit)) {
                                value *= ConstantProvider.ohf(8);
                            }
                            tempA = value * (percentA / ConstantProvider.ohf(6));
                            tempC = value * (percentC / ConstantProvider.ohf(6));
                            UpdateAmount(ref partAByItem, itemCode, tempA);
                            UpdateAmount(ref partCByItem, itemCode, tempC);
                            value = amount;
                            if (StringEquality.pmg(unitCode, doubledUnit)) {
                                value *= ConstantProvider.ohf(8);
                            }
                            value *= scaledFactor;
                            UpdateAmount(ref grossByItem, itemCode, value);
                            // amount becomes the gross value here and the net value once the parts
                            // are subtracted; every later total of this entry uses that net.
                            // Example: gross 100 with parts 10, 5 and 5 stores 20 in partSumTotals
                            // and 80 in netTotals.
                            amount *= scaledFactor;
                            if (StringEquality.pmg(unitCode, doubledUnit)) {
                                amount *= ConstantProvider.ohf(8);
                            }
                            UpdateAmount(ref grossTotals, itemCode, amount);
                            tempA = amount * (percentA / ConstantProvider.ohf(6));
                            UpdateAmount(ref partATotals, itemCode, tempA);
                            tempB = amount * (percentB / ConstantProvider.ohf(6));
                            UpdateAmount(ref partBTotals, itemCode, tempB);
                            tempC = amount * (percentC / ConstantProvider.ohf(6));
                            UpdateAmount(ref partCTotals, itemCode, tempC);
                            UpdateAmount(ref partSumTotals, itemCode, tempA + tempB + tempC);
                            amount = amount - tempC - tempB - tempA;
                            UpdateAmount(ref netTotals, itemCode, amount);
                            // AllocateCharges fills allocations through ref, in detailed mode
                            // only. The output phase turns these values into percentages of each
                            // item's net.
                            if (StringEquality.pmg(Options.ReportMode, detailedMode)) {
                                RuleEvaluator.AllocateCharges(recordId, entryId, itemCode, "", unitCode, multiplier, entryRate, percentA, percentB, percentC, Options, entry, ref allocations, false);
                            }
                            // netShareBase receives the same net as netTotals and serves as the
                            // denominator of the flag, mark and classification shares.
                            UpdateAmount(ref netShareBase, itemCode, amount);
                            // Qualification comes from Overrides in detailed mode with UseAlternate set;
                            // otherwise it depends on kind, item prefix, market and age
                            // thresholds.
                            if (StringEquality.pmg(Options.ReportMode, detailedMode) && Options.UseAlternate) {
                                if (StringEquality.pmg(ConfigReader.qhb(Options.Overrides, FormatJoiner.phc(recordId, separator, entryId, StringTable.GetString(480827))), StringTable.GetString(569768))) {
                                    UpdateAmount(ref qualifiedTotals, itemCode, amount);
                                }
                                if (StringEquality.pmg(ConfigReader.qhb(Options.Overrides, FormatJoiner.phc(recordId, separator, entryId, StringTable.GetString(480827))), StringTable.GetString(569768)) && !CultureTags.IsSpecialCode(itemCode)) {
                                    UpdateAmount(ref specialTotals, itemCode, amount);
                                }
                            } else {
                                // A low kind always qualifies. For level kinds, special-code items
                                // need either a prefix and market match with age below
                                // ConstantProvider.ohc(16), or an age below 5. Other items need an
                                // age below ConstantProvider.ohc(21).
                                bool lowKind = StringEquality.pmg(kind, StringTable.GetString(569729)) || StringEquality.pmg(kind, StringTable.GetString(461670));
                                bool levelKind = StringEquality.pmg(kind, levelA) || StringEquality.pmg(kind, levelB) || StringEquality.pmg(kind, levelC);
                                if (CultureTags.IsSpecialCode(itemCode)) {
                                    if (lowKind) {
                                        UpdateAmount(ref qualifiedTotals, itemCode, amount);
                                    } else if (levelKind) {
                                        bool prefixMatch = StringEquality.pmg(CultureTags.KeyPrefix(itemCode), StringTable.GetString(569657)) || StringEquality.pmg(CultureTags.KeyPrefix(itemCode), StringTable.GetString(569630));
                                        bool marketMatch = StringEquality.pmg(Options.Culture, StringTable.GetString(569617)) || StringEquality.pmg(Options.Culture, StringTable.GetString(461630));
                                        if (prefixMatch && marketMatch && NumberParser2.ParseInt(ageText) < ConstantProvider.ohc(16)) {
                                            UpdateAmount(ref qualifiedTotals, itemCode, amount);
                                        } else if (NumberParser2.ParseInt(ageText) < 5) {
                                            UpdateAmount(ref qualifiedTotals, itemCode, amount);
                                        }
                                    }
                                } else {
                                    if (lowKind) {
                                        UpdateAmount(ref qualifiedTotals, itemCode, amount);
                                    } else if (levelKind && NumberParser2.ParseInt(ageText) < ConstantProvider.ohc(21)) {
                                        UpdateAmount(ref qualifiedTotals, itemCode, amount);
                                    }
                                }
                                bool addSpecial;
                                // The special-total rule depends on ageValue. Below
                                // ConstantProvider.ohc(52), every kind except the two listed ones
                                // qualifies; at or above it, only the two low kinds do.
                                // Special-code items are never added here.
                                if (ageValue < ConstantProvider.ohc(52)) {
                                    addSpecial = StringComparer2.pho(kind, StringTable.GetString(569459)) && StringComparer2.pho(kind, StringTable.GetString(461677));
                                } else {
                                    addSpecial = StringEquality.pmg(kind, StringTable.GetString(569729)) || StringEquality.pmg(kind, StringTable.GetString(461670));
                                }
                                if (addSpecial && !CultureTags.IsSpecialCode(itemCode)) {
                                    // UpdateTotal is used here where the detailed branch uses UpdateAmount.
                                    UpdateTotal(ref specialTotals, itemCode, amount);
                                }
                            }
                            // Flag totals test the normalised flag fields of the detail row.
                            // flagATotals matches two values, flagBTotals three values including
                            // the doubled unit code, and flagCTotals one of those three, so
                            // flagCTotals is always a subset of flagBTotals.
                            if (StringEquality.pmg(InputValidator.opf(flagAValue), StringTable.GetString(577167)) || StringEquality.pmg(InputValidator.opf(flagAValue), StringTable.GetString(577156))) {
                                UpdateAmount(ref flagATotals, itemCode, amount);
                            }
                            if (StringEquality.pmg(InputValidator.opf(flagBValue), StringTable.GetString(577147)) || StringEquality.pmg(InputValidator.opf(flagBValue), doubledUnit) || StringEquality.pmg(InputValidator.opf(flagBValue), StringTable.GetString(577117))) {
                                UpdateAmount(ref flagBTotals, itemCode, amount);
                            }
                            if (StringEquality.pmg(InputValidator.opf(flagBValue), StringTable.GetString(577117))) {
                                UpdateAmount(ref flagCTotals, itemCode, amount);
                            }
                            // markedTotals takes every entry whose mark field is non-empty.
                            // classifiedTotals takes at most one addition per entry, chosen by
                            // mark value and item prefix in the else-if chain.
                            if (StringComparer2.pho(StringTrimmer.pmy(markValue), "")) {
                                UpdateAmount(ref markedTotals, itemCode, amount);
                            }
                            string itemPrefix = CultureTags.KeyPrefix(itemCode);
                            if (StringEquality.pmg(InputValidator.opf(markValue), levelC)
                                && (StringEquality.pmg(itemPrefix, categoryPrefix) || StringEquality.pmg(itemPrefix, StringTable.GetString(577076)) || StringEquality.pmg(itemPrefix, StringTable.GetString(577062)) || StringEquality.pmg(itemPrefix, doubledUnit))) {
                                UpdateAmount(ref classifiedTotals, itemCode, amount);
                            } else if (StringEquality.pmg(InputValidator.opf(markValue), StringTable.GetString(461677))
                                && (StringEquality.pmg(itemPrefix, StringTable.GetString(569768)) || StringEquality.pmg(itemPrefix, StringTable.GetString(577036)))) {
                                UpdateAmount(ref classifiedTotals, itemCode, amount);
                            } else if (StringEquality.pmg(InputValidator.opf(markValue), StringTable.GetString(569729)) && StringEquality.pmg(itemPrefix, StringTable.GetString(577036))) {
                                UpdateAmount(ref classifiedTotals, itemCode, amount);
                            }
                            bool detailedWithOption = StringEquality.pmg(Options.ReportMode, detailedMode) && Options.UseAlternate;
                            // The two group totals are exclusive per entry. kindB and kindA join
                            // them only in detailed mode with UseAlternate set.
                            if (StringEquality.pmg(kind, levelA) || StringEquality.pmg(kind, levelB) || StringEquality.pmg(kind, StringTable.GetString(569459)) || StringEquality.pmg(kind, StringTable.GetString(569729))
                                || (StringEquality.pmg(kind, kindB) && detailedWithOption)) {
                                UpdateAmount(ref groupATotals, itemCode, amount);
                            } else if (StringEquality.pmg(kind, levelC) || StringEquality.pmg(kind, StringTable.GetString(461677)) || StringEquality.pmg(kind, StringTable.GetString(461670))
                                || (StringEquality.pmg(kind, kindA) && detailedWithOption)) {
                                UpdateAmount(ref groupBTotals, itemCode, amount);
                            }
                            // capacityTotals and capacityDivisors receive the same entryRate.
                            // capacityTotals is divided by recordCountA in the output, while
                            // capacityDivisors is used raw as the weight total of the unit-count
                            // mean.
                            UpdateAmount(ref capacityTotals, itemCode, entryRate);
                            UpdateAmount(ref capacityDivisors, itemCode, entryRate);
                            UpdateAmount(ref demandTotals, itemCode, demand);
                            // rowCounts counts the included entries of this item in the current
                            // record. The cross product taken at the end of the record multiplies
                            // unitValue by this count.
                            AddCount(ref rowCounts, itemCode, 1);
                            // unitValue is baseRate, or with an override ConstantProvider.ohf(77)
                            // × (date ÷ ConstantProvider.ohf(204))² divided by the parsed
                            // override. It is added both to the group sum and to the per-record
                            // sum that is squared at the end of the record.
                            unitValue = baseRate;
                            if (overrideValue > ConstantProvider.ohe(0)) {
                                unitValue = ConstantProvider.ohf(77) * NumberParser2.Square(dateNumber / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108));
                            }
                            UpdateAmount(ref unitSums, itemCode, unitValue);
                            UpdateAmount(ref unitSumsPerRow, itemCode, unitValue);
                        } else if (StringEquality.pmg(Options.ReportMode, extendedMode) || (StringEquality.pmg(Options.ReportMode, detailedMode) && (!Options.UseAlternate || StringEquality.pmg(kind, kindB)))) {
                            amount = ConstantProvider.ohf(0);
                            multiplier = ConstantProvider.ohf(1);
                            demand = ConstantProvider.ohf(0);
                            double secondaryRate = ConstantProvider.ohf(0);
                            // Only the layout type equal to ConstantProvider.ohc(142) takes demand
                            // and rate from a breakdown here. Other layouts use baseRate formulas,
                            // and an override replaces them as in the main branch.
                            if (Options.LayoutType == ConstantProvider.ohc(142)) {
                                bool firstSecondaryColumn = ColumnCount == 1;
                                amount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[entry.Count - 1]));
                                if (StringEquality.pmg(unitCode, doubledUnit)) {
                                    amount *= ConstantProvider.ohf(8);
                                }
                                CacheClearer.qgf(breakdown);
                                breakdown = calculator.BuildPrimaryBreakdown(Options, firstSecondaryColumn, amount, baseRate, itemFactor, itemCode, groupKey, status, columnLabel, groupCode, flags, categoryLabel, mode, dateValue, kind, overrideValue);
                                demand = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(480978));
                                secondaryRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(480947));
                            } else {
                                demand = baseRate * itemFactor * multiplier;
                                secondaryRate = baseRate * ConstantProvider.ohf(127) / (dateNumber * dateNumber);
                                if (overrideValue > ConstantProvider.ohe(0)) {
                                    secondaryRate = ConstantProvider.ohe(108) / overrideValue;
                                    demand = ConstantProvider.ohf(77) * NumberParser2.Square(dateNumber / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108));
                                }
                            }
                            UpdateAmount(ref secondaryCapacityTotals, itemCode, secondaryRate);
                            UpdateAmount(ref secondaryDemandTotals, itemCode, demand);
                            // kindA entries add to extraNetTotals when the Options.dus flag for
                            // this StringTable key is set. The amount is scaled by scaledFactor,
                            // but no percentage parts are taken off.
                            if (StringEquality.pmg(kind, kindA) && Options.dus(StringTable.GetString(573822))) {
                                if (Options.LayoutType == 1 || Options.LayoutType == 2) {
                                    bool firstExtraColumn = ColumnCount == 1;
                                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[entry.Count - 1]));
                                    CacheClearer.qgf(breakdown);
                                    breakdown = calculator.BuildPrimaryBreakdown(Options, firstExtraColumn, amount, baseRate, itemFactor, itemCode, groupKey, status, columnLabel, groupCode, flags, categoryLabel, mode, dateValue, kind, overrideValue);
                                    amount = SelfInstanceHolder022.qoj(breakdown, primaryValue);
                                } else {
                                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(entry[entry.Count - 1]));
                                }
                                amount *= scaledFactor;
                                UpdateAmount(ref extraNetTotals, itemCode, amount);
                            }
                        }
                    }
                    // The rate gate uses the same PrimaryKeys and SecondaryKeys test as the
                    // counting step. Entries dropped by the date filter never get here, because of
                    // their continue.
                    string currentEntryKey = StringJoiner.ConcatThree(recordId, separator, entryId);
                    bool skipRate = (!StringComparer2.pho(kind, kindA) && (!StringEquality.pmg(kind, kindA) || !ListContains.qdl(Options.PrimaryKeys, currentEntryKey)))
                        || (!StringComparer2.pho(kind, kindB) && (!StringEquality.pmg(kind, kindB) || !ListContains.qdl(Options.SecondaryKeys, currentEntryKey)));
                    if (skipRate) {
                        continue;
                    }
                    UpdateAmount(ref rateSums, itemCode, rowRate);
                    UpdateAmount(ref rateSumsPerRow, itemCode, rowRate);
                }
                // After a record's entries, each item's per-record rate sum is squared into
                // rateSquares. Example: per-record sums 2 and 4 over two records give rateSums 6
                // and rateSquares 20, the inputs to the sample variance.
                foreach (object squareObj in rateSumsPerRow.Keys) {
                    string squareKey = (string)squareObj;
                    double square = NumberParser2.ParseDouble(ObjectToString.ovo(rateSumsPerRow[squareKey]));
                    square = NumberParser2.Square(square);
                    UpdateTotal(ref rateSquares, squareKey, square);
                }
                // The cross product pairs the record's rate sum with unitValue × rowCount for the
                // item, using the baseRate or override currently held. This gives the sum of
                // products needed for the covariance.
                foreach (object crossObj in rateSumsPerRow.Keys) {
                    string crossKey = (string)crossObj;
                    int rowCount = DictionaryReader.qiv(rowCounts, crossKey);
                    unitValue = baseRate * rowCount;
                    if (overrideValue > ConstantProvider.ohe(0)) {
                        unitValue = ConstantProvider.ohf(77) * NumberParser2.Square(dateNumber / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108)) * rowCount;
                    }
                    double crossProduct = NumberParser2.ParseDouble(ObjectToString.ovo(rateSumsPerRow[crossKey])) * unitValue;
                    UpdateTotal(ref rateCrossProducts, crossKey, crossProduct);
                }
                // Clearing the per-record maps is required; otherwise the next record's squares
                // and cross products would include earlier records' sums.
                HashtableClearer.qev(rateSumsPerRow);
                ColumnMapClearer.swv(rowCounts);
                foreach (object unitObj in unitSumsPerRow.Keys) {
                    string unitKey = (string)unitObj;
                    double unitSquare = NumberParser2.ParseDouble(ObjectToString.ovo(unitSumsPerRow[unitKey]));
                    unitSquare = NumberParser2.Square(unitSquare);
                    UpdateTotal(ref unitSquares, unitKey, unitSquare);
                }
                HashtableClearer.qev(unitSumsPerRow);
            } else if (StringEquality.pmg(recordType, StringTable.GetString(577117))) {
                sql = StringJoiner.ConcatThree(StringTable.GetString(504514), recordId, StringTable.GetString(504799));
                extraRecordCount = 0;
                if (Query.LoadOrders(ref rows, sql, "", false)) {
                    for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++) {
                        detailRow = (Hashtable)rows[rowIndex];
                        string rowKind = ObjectToString.ovo(detailRow[StringTable.GetString(504759)]);
                        // These tests key the row by the record and the row's own line.
                        if (!StringComparer2.pho(rowKind, kindA) && (!StringEquality.pmg(rowKind, kindA) || !ListContains.qdl(Options.PrimaryKeys, StringJoiner.ConcatThree(recordId, separator, ObjectToString.ovo(detailRow[StringTable.GetString(741610)]))))) {
                            continue;
                        }
                        if (!StringComparer2.pho(rowKind, kindB) && !ListContains.qdl(Options.SecondaryKeys, StringJoiner.ConcatThree(recordId, separator, ObjectToString.ovo(detailRow[StringTable.GetString(741610)])))) {
                            continue;
                        }
                        dateValue = ObjectToString.ovo(detailRow[StringTable.GetString(504754)]);
                        string rowItem = ObjectToString.ovo(detailRow[StringTable.GetString(504764)]);
                        if (useAltLimits) {
                            if (Options.AlternateThresholds.ContainsKey(CultureTags.KeyPrefix(rowItem))) {
                                string rowMinimum = ObjectToString.ovo(((Hashtable)Options.AlternateThresholds[CultureTags.KeyPrefix(rowItem)])[StringTable.GetString(461745)]);
                                // Unlike the entry filter, a row is dropped only when its date is
                                // below the minimum and also above zero, so rows with a zero or
                                // negative date are counted.
                                if (NumberParser2.ParseFloat(dateValue) < NumberParser2.ParseFloat(rowMinimum) && NumberParser2.ParseFloat(dateValue) > ConstantProvider.ohe(0)) {
                                    continue;
                                }
                            }
                        } else if (Options.Thresholds.ContainsKey(CultureTags.KeyPrefix(rowItem))) {
                            string rowMinimum = ObjectToString.ovo(((Hashtable)Options.Thresholds[CultureTags.KeyPrefix(rowItem)])[StringTable.GetString(461745)]);
                            if (NumberParser2.ParseFloat(dateValue) < NumberParser2.ParseFloat(rowMinimum) && NumberParser2.ParseFloat(dateValue) > ConstantProvider.ohe(0)) {
                                continue;
                            }
                        }
                        extraRecordCount++;
                    }
                }
                // extraRecordCount is reset per record and is added to the group-wide extraCount
                // once the record's rows are counted.
                extraCount = checked(extraCount + extraRecordCount);
            }
            // Extended mode accumulates three extra totals per record through AddEntries; they become
            // ratios of net at the end.
            if (StringEquality.pmg(Options.ReportMode, extendedMode)) {
                AddEntries(Options.FirstGroupFilter, ref extraTotals1, recordId, recordType, groupKey, groupCode, columnLabel, ageText, unitCode, baseRate, overrideValue);
                AddEntries(Options.SecondGroupFilter, ref extraTotals2, recordId, recordType, groupKey, groupCode, columnLabel, ageText, unitCode, baseRate, overrideValue);
                AddEntries(Options.ThirdGroupFilter, ref extraTotals3, recordId, recordType, groupKey, groupCode, columnLabel, ageText, unitCode, baseRate, overrideValue);
            }
        }
        // Output phase: TitlePrinter works on CurrentRow through ref first. Then each table is
        // built fresh in table, keyed by item code, and stored in CurrentRow under its own
        // StringTable key. table is reassigned before each new table, so tables already stored are
        // not altered.
        Options.TitlePrinter.gqa(ref CurrentRow);
        table = HashtableFactory.qer();
        foreach (object obj in grossTotals.Keys) {
            string b1 = (string)obj;
            // Per-record gross, scaled to the period. Example: gross 300 over recordCountA 3 with
            // periodFactor 2 gives 200.
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(grossTotals[b1])) / recordCountA * periodFactor;
            HashtableWriter.qbp(table, b1, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(575329), table);
        table = HashtableFactory.qer();
        foreach (object obj2 in netTotals.Keys) {
            string b2 = (string)obj2;
            // Net uses the same scaling. This net table is also the one cached per series in
            // Options.dtc below.
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b2])) / recordCountA * periodFactor;
            HashtableWriter.qbp(table, b2, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(574997), table);
        // seriesKey is separator on the first call, when columnLabel is empty, and the period
        // label afterwards. Options.dtc keeps the first table stored for each group and series;
        // this code never replaces it.
        string seriesKey = separator;
        if (StringComparer2.pho(columnLabel, "")) {
            seriesKey = columnLabel;
        }
        if (!brt.tdh(Options.dtc, groupKey)) {
            Options.dtc.Add(groupKey, DictionaryFactory5.qgb());
        }
        SortedDictionary<string, Hashtable> seriesTables = Options.dtc[groupKey];
        if (!agl.qgp(seriesTables, seriesKey)) {
            DictionaryWriter.qgr(seriesTables, seriesKey, HashtableCopier.qhj(table));
        }
        table = HashtableFactory.qer();
        foreach (object obj3 in netTotals.Keys) {
            string b3 = (string)obj3;
            // Multiplying and then dividing by periodFactor cancels, so this table and the next
            // three (the two group totals and the extra net totals) hold plain per-record means.
            // Example: net 300 over 3 records gives 100 for any periodFactor.
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b3])) / recordCountA * periodFactor / periodFactor;
            HashtableWriter.qbp(table, b3, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(574938), table);
        table = HashtableFactory.qer();
        foreach (object obj4 in groupATotals.Keys) {
            string b4 = (string)obj4;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(groupATotals[b4])) / recordCountA * periodFactor / periodFactor;
            HashtableWriter.qbp(table, b4, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(574922), table);
        table = HashtableFactory.qer();
        foreach (object obj5 in groupBTotals.Keys) {
            string b5 = (string)obj5;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(groupBTotals[b5])) / recordCountA * periodFactor / periodFactor;
            HashtableWriter.qbp(table, b5, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(574902), table);
        table = HashtableFactory.qer();
        foreach (object obj6 in extraNetTotals.Keys) {
            string b6 = (string)obj6;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(extraNetTotals[b6])) / recordCountA * periodFactor / periodFactor;
            HashtableWriter.qbp(table, b6, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(574884), table);
        table = HashtableFactory.qer();
        foreach (object obj7 in netTotals.Keys) {
            string b7 = (string)obj7;
            // This net table is the per-record mean with no period factor involved at all.
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b7])) / recordCountA;
            HashtableWriter.qbp(table, b7, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(574723), table);
        // Detailed mode converts each allocation into a percentage of the item's net. It then
        // adjusts the largest share of each item when the item's shares do not add up to
        // ConstantProvider.ohe(34).
        if (StringEquality.pmg(Options.ReportMode, detailedMode)) {
            // allocationsCopy is built from bos.sxh of each allocation map before the percentages
            // are written, so the second pass below starts from the unconverted values.
            SortedDictionary<string, Dictionary<string, float>> allocationsCopy = NestedMapFactory.swr();
            foreach (string allocationKey in allocations.Keys) {
                allocationsCopy.Add(allocationKey, bos.sxh(allocations[allocationKey]));
            }
            for (int j = 0; j < PrintedRows.Count; j++) {
                CurrentText = ObjectToString.ovo(PrintedRows[j]);
                float shareTotal = ConstantProvider.ohe(0);
                float topShare = ConstantProvider.ohe(0);
                string topKey = "";
                foreach (string shareKey in allocations.Keys) {
                    Dictionary<string, float> shares = allocations[shareKey];
                    if (ContainsCheck.qhr(shares, CurrentText)) {
                        float shareValue = DictionaryGetter.qdn(shares, CurrentText);
                        // recordCountA and periodFactor cancel in this ratio, so the percentage is
                        // the allocation over the item's net times ConstantProvider.ohe(34). A
                        // zero or negative net leaves it at zero.
                        shareValue = shareValue / recordCountA * periodFactor;
                        float netShare = (float)(NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[CurrentText])) / recordCountA) * periodFactor;
                        float percent = ConstantProvider.ohe(0);
                        if (netShare > ConstantProvider.ohe(0)) {
                            percent = shareValue / netShare * ConstantProvider.ohe(34);
                        }
                        // The percentage is formatted with a StringTable format and parsed back,
                        // so stored shares carry only the precision of that format.
                        percent = NumberParser2.ParseFloat(FloatFormatter.qen(ref percent, StringTable.GetString(574703)));
                        DictionarySetValue.qdp(shares, CurrentText, percent);
                        // The top share is the largest percentage. On a tie, a key that
                        // StringComparer.sxj places below the current top key replaces it.
                        if (percent > topShare) {
                            topKey = shareKey;
                            topShare = percent;
                        } else if (percent == topShare && StringComparer.sxj(shareKey, topKey) < 0) {
                            topKey = shareKey;
                            topShare = percent;
                        }
                        shareTotal += percent;
                    }
                }
                // When the shares sum above ConstantProvider.ohe(34), the top share is lowered by
                // ConstantProvider.ohe(15), and lowered once more when the rounded total exceeds
                // the stated bound. A positive sum below ConstantProvider.ohe(34) raises the top
                // share the same way. Only the top key's value changes, and a zero sum changes
                // nothing.
                if (shareTotal > ConstantProvider.ohe(34)) {
                    Dictionary<string, float> dictionary2 = allocations[topKey];
                    DictionarySetValue.qdp(dictionary2, CurrentText, topShare - ConstantProvider.ohe(15));
                    if (Rounder.qih(shareTotal, 0) - ConstantProvider.ohf(1) > ConstantProvider.ohf(6)) {
                        DictionarySetValue.qdp(dictionary2, CurrentText, DictionaryGetter.qdn(dictionary2, CurrentText) - ConstantProvider.ohe(15));
                    }
                } else if (shareTotal < ConstantProvider.ohe(34) && shareTotal > ConstantProvider.ohe(0)) {
                    Dictionary<string, float> dictionary3 = allocations[topKey];
                    DictionarySetValue.qdp(dictionary3, CurrentText, topShare + ConstantProvider.ohe(15));
                    if (Rounder.qih(shareTotal, 0) + ConstantProvider.ohf(1) < ConstantProvider.ohf(6) && Rounder.qih(shareTotal, 0) > ConstantProvider.ohf(0)) {
                        DictionarySetValue.qdp(dictionary3, CurrentText, DictionaryGetter.qdn(dictionary3, CurrentText) + ConstantProvider.ohe(15));
                    }
                }
            }
            // The adjusted percentage maps are stored in CurrentRow through a new outer
            // Dictionary. The inner maps are the same objects the second pass reads.
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(574660), new Dictionary<string, Dictionary<string, float>>(allocations));
            // The copy's values become per-record period amounts. Unless Options.dtx.ebz is set,
            // each one is recomputed as the item's per-record period net times the adjusted
            // percentage over ConstantProvider.ohe(34), so the amounts follow the adjusted
            // percentages.
            for (int num51 = 0; num51 < PrintedRows.Count; num51++) {
                CurrentText = ObjectToString.ovo(PrintedRows[num51]);
                foreach (string copyKey in allocationsCopy.Keys) {
                    Dictionary<string, float> dictionary4 = allocationsCopy[copyKey];
                    Dictionary<string, float> dictionary5 = allocations[copyKey];
                    if (ContainsCheck.qhr(dictionary4, CurrentText)) {
                        float allocated = DictionaryGetter.qdn(dictionary4, CurrentText);
                        allocated = allocated / recordCountA * periodFactor;
                        if (!Options.dtx.ebz) {
                            float adjustedShare = DictionaryGetter.qdn(dictionary5, CurrentText);
                            allocated = (float)NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[CurrentText])) / recordCountA * periodFactor * (adjustedShare / ConstantProvider.ohe(34));
                        }
                        DictionarySetValue.qdp(dictionary4, CurrentText, allocated);
                    }
                }
            }
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(574563), new Dictionary<string, Dictionary<string, float>>(allocationsCopy));
        }
        table = HashtableFactory.qer();
        // netBefore per record and period is cached per group and series in Options.dtb, using the
        // same first-stored rule as Options.dtc.
        foreach (object obj8 in netBeforeTotals.Keys) {
            string b8 = (string)obj8;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netBeforeTotals[b8])) / recordCountA * periodFactor;
            HashtableWriter.qbp(table, b8, SelfInstanceHolder020.qof(ref tempB));
        }
        seriesKey = separator;
        if (StringComparer2.pho(columnLabel, "")) {
            seriesKey = columnLabel;
        }
        if (!brt.tdh(Options.dtb, groupKey)) {
            Options.dtb.Add(groupKey, DictionaryFactory5.qgb());
        }
        seriesTables = Options.dtb[groupKey];
        if (!agl.qgp(seriesTables, seriesKey)) {
            DictionaryWriter.qgr(seriesTables, seriesKey, HashtableCopier.qhj(table));
        }
        Hashtable partCShares = HashtableFactory.qer();
        table = HashtableFactory.qer();
        // Shares relative to the totalKey item exist only when netTotals has that key. Each item's
        // net over the total's net is scaled by ConstantProvider.ohf(6); for example, 40 over 200
        // gives 0.2 times that constant. The part tables are overwritten in place with part over
        // gross, where recordCountA and periodFactor cancel: part A 10 over gross 100 gives 0.1
        // times the constant.
        if (netTotals.ContainsKey(totalKey)) {
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[totalKey]));
            foreach (object obj9 in netTotals.Keys) {
                string b9 = (string)obj9;
                tempA = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b9]));
                tempC = tempA / tempB;
                tempC *= ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, b9, SelfInstanceHolder020.qof(ref tempC));
                if (partATotals.ContainsKey(b9)) {
                    tempA = NumberParser2.ParseDouble(ObjectToString.ovo(partATotals[b9]));
                    tempA = tempA / recordCountA * periodFactor;
                    tempC = tempA / (NumberParser2.ParseDouble(ObjectToString.ovo(grossTotals[b9])) / recordCountA * periodFactor);
                    tempC *= ConstantProvider.ohf(6);
                    HashtableWriter2.pfw(partATotals, b9, SelfInstanceHolder020.qof(ref tempC));
                }
                // partCShares relates part C to net instead of gross. Without totalKey in
                // netTotals, the part tables keep their raw sums when they are stored below.
                if (partCTotals.ContainsKey(b9)) {
                    tempA = NumberParser2.ParseDouble(ObjectToString.ovo(partCTotals[b9]));
                    tempA = tempA / recordCountA * periodFactor;
                    tempC = tempA / (NumberParser2.ParseDouble(ObjectToString.ovo(grossTotals[b9])) / recordCountA * periodFactor);
                    tempC *= ConstantProvider.ohf(6);
                    HashtableWriter2.pfw(partCTotals, b9, SelfInstanceHolder020.qof(ref tempC));
                    double netShareAmount = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b9])) / recordCountA * periodFactor;
                    tempC = tempA / netShareAmount;
                    tempC *= ConstantProvider.ohf(6);
                    HashtableWriter.qbp(partCShares, b9, SelfInstanceHolder020.qof(ref tempC));
                }
                if (partBTotals.ContainsKey(b9)) {
                    tempA = NumberParser2.ParseDouble(ObjectToString.ovo(partBTotals[b9]));
                    tempA = tempA / recordCountA * periodFactor;
                    tempC = tempA / (NumberParser2.ParseDouble(ObjectToString.ovo(grossTotals[b9])) / recordCountA * periodFactor);
                    tempC *= ConstantProvider.ohf(6);
                    HashtableWriter2.pfw(partBTotals, b9, SelfInstanceHolder020.qof(ref tempC));
                }
                if (partSumTotals.ContainsKey(b9)) {
                    tempA = NumberParser2.ParseDouble(ObjectToString.ovo(partSumTotals[b9]));
                    tempA = tempA / recordCountA * periodFactor;
                    tempC = tempA / (NumberParser2.ParseDouble(ObjectToString.ovo(grossTotals[b9])) / recordCountA * periodFactor);
                    tempC *= ConstantProvider.ohf(6);
                    HashtableWriter2.pfw(partSumTotals, b9, SelfInstanceHolder020.qof(ref tempC));
                }
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(537267), table);
        // The key into Options.dry is groupKey plus separator on the first call. On later calls a
        // character derived from ColumnCount and ConstantProvider.ohc(48) is appended, so each
        // period of a group gets its own entry.
        string columnKeyName = StringAppender.ovq(groupKey, separator);
        if (ColumnCount > 1) {
            char suffix = checked((char)(ColumnCount + ConstantProvider.ohc(48)));
            columnKeyName = StringJoiner.ConcatThree(groupKey, separator, CharToString.pnc(ref suffix));
        }
        HashtableLoader.sxp(Options.dry, columnKeyName, table);
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(540831), partATotals);
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(540804), partCTotals);
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(540760), partCShares);
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(540724), partBTotals);
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(540691), partSumTotals);
        table = HashtableFactory.qer();
        foreach (object obj10 in capacityTotals.Keys) {
            string b10 = (string)obj10;
            // Capacity appears twice: here as a per-record mean rate, and further down as rate
            // sums divided by periodFactor instead of recordCountA.
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(capacityTotals[b10])) / recordCountA;
            HashtableWriter.qbp(table, b10, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542693), table);
        table = HashtableFactory.qer();
        foreach (object obj11 in demandTotals.Keys) {
            string b11 = (string)obj11;
            double capacityMean = NumberParser2.ParseDouble(ObjectToString.ovo(capacityTotals[b11])) / recordCountA;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(demandTotals[b11])) / recordCountA;
            // This inverts the override formulas. With demand = ConstantProvider.ohf(77) × (date ÷
            // ConstantProvider.ohf(204))² ÷ p and rate = 1 ÷ p, demand over
            // ConstantProvider.ohf(77) × rate equals (date ÷ ConstantProvider.ohf(204))².
            // MathFunctions.oxo maps that value before it is scaled by ConstantProvider.ohf(204);
            // recordCountA cancels.
            tempB = ConstantProvider.ohf(204) * MathFunctions.oxo(tempB / (ConstantProvider.ohf(77) * capacityMean));
            HashtableWriter.qbp(table, b11, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542659), table);
        table = HashtableFactory.qer();
        foreach (object obj12 in demandTotals.Keys) {
            string b12 = (string)obj12;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(demandTotals[b12])) / recordCountA;
            HashtableWriter.qbp(table, b12, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542604), table);
        table = HashtableFactory.qer();
        foreach (object obj13 in secondaryCapacityTotals.Keys) {
            string b13 = (string)obj13;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(secondaryCapacityTotals[b13])) / recordCountA;
            HashtableWriter.qbp(table, b13, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542568), table);
        table = HashtableFactory.qer();
        foreach (object obj14 in secondaryDemandTotals.Keys) {
            string b14 = (string)obj14;
            double secondaryMean = NumberParser2.ParseDouble(ObjectToString.ovo(secondaryCapacityTotals[b14])) / recordCountA;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(secondaryDemandTotals[b14])) / recordCountA;
            // The secondary table applies the same formula to the secondary demand and capacity
            // means.
            tempB = ConstantProvider.ohf(204) * MathFunctions.oxo(tempB / (ConstantProvider.ohf(77) * secondaryMean));
            HashtableWriter.qbp(table, b14, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542548), table);
        table = HashtableFactory.qer();
        foreach (object obj15 in grossTotals.Keys) {
            string b15 = (string)obj15;
            double grossCapacity = NumberParser2.ParseDouble(ObjectToString.ovo(capacityTotals[b15])) / recordCountA;
            // recordCountA and periodFactor both cancel, so this is gross over capacity per item.
            // Example: gross 300 and capacity 60 give 5; the net table after it works the same
            // way.
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(grossTotals[b15])) / recordCountA * periodFactor / (grossCapacity * periodFactor);
            HashtableWriter.qbp(table, b15, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542518), table);
        table = HashtableFactory.qer();
        foreach (object obj16 in netTotals.Keys) {
            string b16 = (string)obj16;
            double netCapacity = NumberParser2.ParseDouble(ObjectToString.ovo(capacityTotals[b16])) / recordCountA;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b16])) / recordCountA * periodFactor / (netCapacity * periodFactor);
            HashtableWriter.qbp(table, b16, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542411), table);
        table = HashtableFactory.qer();
        foreach (object obj17 in capacityTotals.Keys) {
            string b17 = (string)obj17;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(capacityTotals[b17])) / periodFactor;
            HashtableWriter.qbp(table, b17, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542367), table);
        table = HashtableFactory.qer();
        foreach (object obj18 in secondaryCapacityTotals.Keys) {
            string b18 = (string)obj18;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(secondaryCapacityTotals[b18])) / periodFactor;
            HashtableWriter.qbp(table, b18, SelfInstanceHolder020.qof(ref tempB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542322), table);
        table = HashtableFactory.qer();
        foreach (object obj19 in factorBaseTotals.Keys) {
            string b19 = (string)obj19;
            // recordCountA cancels, leaving weightedFactorTotals over factorBaseTotals, which is
            // the weighted factor mean per item.
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(weightedFactorTotals[b19])) / recordCountA;
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(factorBaseTotals[b19])) / recordCountA;
            tempC = tempB / tempA;
            HashtableWriter.qbp(table, b19, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542276), table);
        table = HashtableFactory.qer();
        foreach (object obj20 in baseTotals.Keys) {
            string b20 = (string)obj20;
            // The offset table is offsetTotals over baseTotals, the weighted mean of the
            // measured-value offset.
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(offsetTotals[b20])) / recordCountA;
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(baseTotals[b20])) / recordCountA;
            tempC = tempB / tempA;
            HashtableWriter.qbp(table, b20, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542240), table);
        table = HashtableFactory.qer();
        // In detailed mode with UseAlternate, the value tables use rateTotals: net over the
        // period-scaled rate sum. The rate mean itself is recorded in Options.GroupValues under
        // the group and seriesLabel, and also under the single row label when there is exactly
        // one.
        if (StringEquality.pmg(Options.ReportMode, detailedMode) && Options.UseAlternate) {
            foreach (object obj21 in rateTotals.Keys) {
                string b21 = (string)obj21;
                tempB = NumberParser2.ParseDouble(ObjectToString.ovo(rateTotals[b21])) / recordCountA * periodFactor;
                tempC = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b21])) / recordCountA * periodFactor;
                tempA = tempC / tempB;
                HashtableWriter.qbp(table, b21, SelfInstanceHolder020.qof(ref tempA));
                if (!brr.tdd(Options.GroupValues, groupKey)) {
                    Options.GroupValues.Add(groupKey, brs.tdf());
                }
                if (!DictionaryValueMatches.sxt(Options.GroupValues[groupKey], seriesLabel)) {
                    Options.GroupValues[groupKey].Add(seriesLabel, DictionaryFactory2.qff());
                }
                SelfInstanceHolder152.qyj(Options.GroupValues[groupKey][seriesLabel], b21, tempB);
                if (RowLabels.Count == 1) {
                    string singleLabel = ObjectToString.ovo(RowLabels[0]);
                    if (!brr.tdd(Options.GroupValues, groupKey)) {
                        Options.GroupValues.Add(groupKey, brs.tdf());
                    }
                    if (!DictionaryValueMatches.sxt(Options.GroupValues[groupKey], singleLabel)) {
                        Options.GroupValues[groupKey].Add(singleLabel, DictionaryFactory2.qff());
                    }
                    SelfInstanceHolder152.qyj(Options.GroupValues[groupKey][singleLabel], b21, tempB);
                }
            }
        } else {
            foreach (object obj22 in grossByItem.Keys) {
                string b22 = (string)obj22;
                double countMean = NumberParser2.ParseDouble(ObjectToString.ovo(countTotals[b22])) / recordCountA;
                double grossMean = NumberParser2.ParseDouble(ObjectToString.ovo(grossByItem[b22])) / recordCountA;
                tempB = NumberParser2.ParseDouble(ObjectToString.ovo(partAByItem[b22])) / recordCountA;
                tempC = NumberParser2.ParseDouble(ObjectToString.ovo(partCByItem[b22])) / recordCountA;
                // Outside detailed mode with UseAlternate set, the per-count value is gross less parts A
                // and C, divided by the count total.
                grossMean = (grossMean - tempB - tempC) / countMean;
                HashtableWriter.qbp(table, b22, SelfInstanceHolder020.qof(ref grossMean));
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542215), table);
        table = HashtableFactory.qer();
        // This second value table relates gross instead of net: to the rate sum in detailed mode
        // with UseAlternate, and otherwise to countTotals.
        if (StringEquality.pmg(Options.ReportMode, detailedMode) && Options.UseAlternate) {
            foreach (object obj23 in rateTotals.Keys) {
                string b23 = (string)obj23;
                tempB = NumberParser2.ParseDouble(ObjectToString.ovo(rateTotals[b23])) / recordCountA * periodFactor;
                tempC = NumberParser2.ParseDouble(ObjectToString.ovo(grossTotals[b23])) / recordCountA * periodFactor;
                tempA = tempC / tempB;
                HashtableWriter.qbp(table, b23, SelfInstanceHolder020.qof(ref tempA));
            }
        } else {
            foreach (object obj24 in grossByItem.Keys) {
                string b24 = (string)obj24;
                tempB = NumberParser2.ParseDouble(ObjectToString.ovo(countTotals[b24])) / recordCountA;
                tempA = NumberParser2.ParseDouble(ObjectToString.ovo(grossByItem[b24])) / recordCountA;
                tempC = tempA / tempB;
                HashtableWriter.qbp(table, b24, SelfInstanceHolder020.qof(ref tempC));
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542193), table);
        table = HashtableFactory.qer();
        // Mean units per entry, weighted by entryRate: countTotals over capacityDivisors. Both are
        // raw sums, so recordCountA plays no part.
        foreach (object obj25 in countTotals.Keys) {
            string b25 = (string)obj25;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(countTotals[b25]));
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(capacityDivisors[b25]));
            tempC = tempB / tempA;
            HashtableWriter.qbp(table, b25, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(542176), table);
        table = HashtableFactory.qer();
        // Qualified share: the item's qualified sum over its net, scaled by
        // ConstantProvider.ohf(6). An item with no qualified entries uses zero as the numerator.
        foreach (object obj26 in netTotals.Keys) {
            string b26 = (string)obj26;
            tempB = ConstantProvider.ohf(0);
            if (qualifiedTotals.ContainsKey(b26)) {
                tempB = NumberParser2.ParseDouble(ObjectToString.ovo(qualifiedTotals[b26]));
            }
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b26]));
            tempC = tempB / tempA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, b26, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(541838), table);
        if (StringEquality.pmg(Options.ReportMode, detailedMode)) {
            table = HashtableFactory.qer();
            foreach (object obj27 in specialTotals.Keys) {
                string b27 = (string)obj27;
                // placeholder reduces to: the key is neither subtotalKey nor totalKey and is a
                // special code. Those items get a StringTable marker instead of a ratio. Regular
                // items and the two summary keys get special over net, scaled by
                // ConstantProvider.ohf(6).
                bool placeholder = !StringEquality.pmg(b27, subtotalKey) && !StringEquality.pmg(b27, totalKey) && (CultureTags.IsSpecialCode(b27) || !StringComparer2.pho(b27, totalKey));
                if (placeholder) {
                    HashtableWriter.qbp(table, b27, StringTable.GetString(547656));
                } else {
                    tempB = ConstantProvider.ohf(0);
                    if (specialTotals.ContainsKey(b27)) {
                        tempB = NumberParser2.ParseDouble(ObjectToString.ovo(specialTotals[b27]));
                    }
                    tempA = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b27]));
                    tempC = tempB / tempA * ConstantProvider.ohf(6);
                    HashtableWriter.qbp(table, b27, SelfInstanceHolder020.qof(ref tempC));
                }
            }
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(547549), table);
        }
        // Extra ratios: a negative net is clamped to zero first, and a ratio caught by either of
        // the two checks is written as zero. Only items that have an extra total get a value.
        table = HashtableFactory.qer();
        foreach (object obj28 in netTotals.Keys) {
            string b28 = (string)obj28;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b28]));
            if (tempB < ConstantProvider.ohf(0)) {
                tempB = ConstantProvider.ohf(0);
            }
            if (extraTotals1.ContainsKey(b28)) {
                tempA = NumberParser2.ParseDouble(ObjectToString.ovo(extraTotals1[b28]));
                tempC = tempA / tempB * ConstantProvider.ohf(6);
                if (SelfInstanceHolder018.qob(tempC) || InfinityChecker.pur(tempC)) {
                    tempC = ConstantProvider.ohf(0);
                }
                HashtableWriter.qbp(table, b28, SelfInstanceHolder020.qof(ref tempC));
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(547534), table);
        table = HashtableFactory.qer();
        foreach (object obj29 in netTotals.Keys) {
            string b29 = (string)obj29;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b29]));
            if (tempB < ConstantProvider.ohf(0)) {
                tempB = ConstantProvider.ohf(0);
            }
            if (extraTotals2.ContainsKey(b29)) {
                tempA = NumberParser2.ParseDouble(ObjectToString.ovo(extraTotals2[b29]));
                tempC = tempA / tempB * ConstantProvider.ohf(6);
                if (SelfInstanceHolder018.qob(tempC) || InfinityChecker.pur(tempC)) {
                    tempC = ConstantProvider.ohf(0);
                }
                HashtableWriter.qbp(table, b29, SelfInstanceHolder020.qof(ref tempC));
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(547529), table);
        table = HashtableFactory.qer();
        foreach (object obj30 in netTotals.Keys) {
            string b30 = (string)obj30;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b30]));
            if (tempB < ConstantProvider.ohf(0)) {
                tempB = ConstantProvider.ohf(0);
            }
            if (extraTotals3.ContainsKey(b30)) {
                tempA = NumberParser2.ParseDouble(ObjectToString.ovo(extraTotals3[b30]));
                tempC = tempA / tempB * ConstantProvider.ohf(6);
                if (SelfInstanceHolder018.qob(tempC) || InfinityChecker.pur(tempC)) {
                    tempC = ConstantProvider.ohf(0);
                }
                HashtableWriter.qbp(table, b30, SelfInstanceHolder020.qof(ref tempC));
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(547968), table);
        table = HashtableFactory.qer();
        // Flag, mark and classification shares divide each sum by netShareBase (the item's net)
        // and scale by ConstantProvider.ohf(6). Only items present in the numerator map appear.
        foreach (object obj31 in flagATotals.Keys) {
            string b31 = (string)obj31;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(flagATotals[b31]));
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(netShareBase[b31]));
            tempC = tempB / tempA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, b31, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(545322), table);
        table = HashtableFactory.qer();
        foreach (object obj32 in flagBTotals.Keys) {
            string b32 = (string)obj32;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(flagBTotals[b32]));
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(netShareBase[b32]));
            tempC = tempB / tempA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, b32, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(544979), table);
        table = HashtableFactory.qer();
        foreach (object obj33 in flagCTotals.Keys) {
            string b33 = (string)obj33;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(flagCTotals[b33]));
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(netShareBase[b33]));
            tempC = tempB / tempA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, b33, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(546804), table);
        table = HashtableFactory.qer();
        foreach (object obj34 in markedTotals.Keys) {
            string b34 = (string)obj34;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(markedTotals[b34]));
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(netShareBase[b34]));
            tempC = tempB / tempA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, b34, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(546679), table);
        table = HashtableFactory.qer();
        foreach (object obj35 in classifiedTotals.Keys) {
            string b35 = (string)obj35;
            tempB = NumberParser2.ParseDouble(ObjectToString.ovo(classifiedTotals[b35]));
            tempA = NumberParser2.ParseDouble(ObjectToString.ovo(netShareBase[b35]));
            tempC = tempB / tempA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, b35, SelfInstanceHolder020.qof(ref tempC));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(546662), table);
        table = HashtableFactory.qer();
        // Adjusted ratios: category-prefix items use the sub maps, summing every sub key except
        // the three summary keys. Other items sum adjusted and net over all statuses. The running
        // weighted totals exclude the summary keys and feed the three summary ratios written last.
        double weightedAll = ConstantProvider.ohf(0);
        double weightAll = ConstantProvider.ohf(0);
        double weightedRegular = ConstantProvider.ohf(0);
        double weightRegular = ConstantProvider.ohf(0);
        double weightedSpecial = ConstantProvider.ohf(0);
        double weightSpecial = ConstantProvider.ohf(0);
        foreach (object obj36 in netTotals.Keys) {
            string b36 = (string)obj36;
            if (StringEquality.pmg(CultureTags.KeyPrefix(b36), categoryPrefix)) {
                tempB = ConstantProvider.ohf(0);
                tempA = ConstantProvider.ohf(0);
                foreach (object subObj in subAdjusted.Keys) {
                    string subName = (string)subObj;
                    if (StringComparer2.pho(subName, subtotalKey) && StringComparer2.pho(subName, totalKey) && StringComparer2.pho(subName, groupedKey)) {
                        tempB += NumberParser2.ParseDouble(ObjectToString.ovo(subGross[subName]));
                        tempA += NumberParser2.ParseDouble(ObjectToString.ovo(subAdjusted[subName]));
                        weightAll += NumberParser2.ParseDouble(ObjectToString.ovo(subGross[subName]));
                        weightedAll += NumberParser2.ParseDouble(ObjectToString.ovo(subAdjusted[subName]));
                        weightRegular += NumberParser2.ParseDouble(ObjectToString.ovo(subGross[subName]));
                        weightedRegular += NumberParser2.ParseDouble(ObjectToString.ovo(subAdjusted[subName]));
                    }
                }
                tempC = tempA / tempB;
                HashtableWriter.qbp(table, b36, SelfInstanceHolder020.qof(ref tempC));
            } else {
                tempB = ConstantProvider.ohf(0);
                tempA = ConstantProvider.ohf(0);
                foreach (string statusKey in adjustedByStatus.Keys) {
                    subTable = DictionaryGetter2.qgt(adjustedByStatus, statusKey);
                    if (subTable.ContainsKey(b36)) {
                        tempB += NumberParser2.ParseDouble(ObjectToString.ovo(subTable[b36]));
                    }
                    subTable = DictionaryGetter2.qgt(netByStatus, statusKey);
                    if (subTable.ContainsKey(b36)) {
                        tempA += NumberParser2.ParseDouble(ObjectToString.ovo(subTable[b36]));
                    }
                }
                // Each item's ratio is added weighted by its net, so a summary ratio is a
                // net-weighted mean. Example: ratios 0.5 and 1 with nets 100 and 300 give (50 +
                // 300) ÷ 400 = 0.875. Special codes feed the grouped total, and other items feed
                // the subtotal.
                tempC = tempB / tempA;
                if (StringComparer2.pho(b36, subtotalKey) && StringComparer2.pho(b36, totalKey) && StringComparer2.pho(b36, groupedKey)) {
                    weightAll += tempA;
                    weightedAll += tempC * tempA;
                    if (CultureTags.IsSpecialCode(b36)) {
                        weightSpecial += tempA;
                        weightedSpecial += tempC * tempA;
                    } else {
                        weightRegular += tempA;
                        weightedRegular += tempC * tempA;
                    }
                }
                HashtableWriter.qbp(table, b36, SelfInstanceHolder020.qof(ref tempC));
            }
        }
        // The summary ratios are written under the three summary keys after the loop. If no item
        // contributed, a weight stays zero and its ratio is not a number.
        double ratioValue = weightedAll / weightAll;
        HashtableWriter2.pfw(table, totalKey, SelfInstanceHolder020.qof(ref ratioValue));
        ratioValue = weightedRegular / weightRegular;
        HashtableWriter2.pfw(table, subtotalKey, SelfInstanceHolder020.qof(ref ratioValue));
        ratioValue = weightedSpecial / weightSpecial;
        HashtableWriter2.pfw(table, groupedKey, SelfInstanceHolder020.qof(ref ratioValue));
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(546288), table);
        table = HashtableFactory.qer();
        // The low and high adjusted ratios mirror the overall table but have no summary rows.
        // Category items read the sub low or high maps directly by item key, and other items sum
        // over statuses.
        foreach (object obj37 in netTotals.Keys) {
            string b37 = (string)obj37;
            if (StringEquality.pmg(CultureTags.KeyPrefix(b37), categoryPrefix)) {
                if (subGrossLow.ContainsKey(b37)) {
                    tempB = ConstantProvider.ohf(0);
                    tempA = ConstantProvider.ohf(0);
                    tempB += NumberParser2.ParseDouble(ObjectToString.ovo(subGrossLow[b37]));
                    tempA += NumberParser2.ParseDouble(ObjectToString.ovo(subAdjustedLow[b37]));
                    tempC = tempA / tempB;
                    HashtableWriter.qbp(table, b37, SelfInstanceHolder020.qof(ref tempC));
                }
            } else {
                tempB = ConstantProvider.ohf(0);
                tempA = ConstantProvider.ohf(0);
                foreach (string lowKey in adjustedLowByStatus.Keys) {
                    subTable = DictionaryGetter2.qgt(adjustedLowByStatus, lowKey);
                    if (subTable.ContainsKey(b37)) {
                        tempB += NumberParser2.ParseDouble(ObjectToString.ovo(subTable[b37]));
                    }
                    subTable = DictionaryGetter2.qgt(netLowByStatus, lowKey);
                    if (subTable.ContainsKey(b37)) {
                        tempA += NumberParser2.ParseDouble(ObjectToString.ovo(subTable[b37]));
                    }
                }
                tempC = tempB / tempA;
                HashtableWriter.qbp(table, b37, SelfInstanceHolder020.qof(ref tempC));
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(546150), table);
        table = HashtableFactory.qer();
        foreach (object obj38 in netTotals.Keys) {
            string b38 = (string)obj38;
            if (StringEquality.pmg(CultureTags.KeyPrefix(b38), categoryPrefix)) {
                if (subGrossHigh.ContainsKey(b38)) {
                    tempB = ConstantProvider.ohf(0);
                    tempA = ConstantProvider.ohf(0);
                    tempB += NumberParser2.ParseDouble(ObjectToString.ovo(subGrossHigh[b38]));
                    tempA += NumberParser2.ParseDouble(ObjectToString.ovo(subAdjustedHigh[b38]));
                    tempC = tempA / tempB;
                    HashtableWriter.qbp(table, b38, SelfInstanceHolder020.qof(ref tempC));
                }
            } else {
                tempB = ConstantProvider.ohf(0);
                tempA = ConstantProvider.ohf(0);
                foreach (string highKey in adjustedHighByStatus.Keys) {
                    subTable = DictionaryGetter2.qgt(adjustedHighByStatus, highKey);
                    if (subTable.ContainsKey(b38)) {
                        tempB += NumberParser2.ParseDouble(ObjectToString.ovo(subTable[b38]));
                    }
                    subTable = DictionaryGetter2.qgt(netHighByStatus, highKey);
                    if (subTable.ContainsKey(b38)) {
                        tempA += NumberParser2.ParseDouble(ObjectToString.ovo(subTable[b38]));
                    }
                }
                tempC = tempB / tempA;
                HashtableWriter.qbp(table, b38, SelfInstanceHolder020.qof(ref tempC));
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(546097), table);
        // The dispersion tables are computed only on the first call for a group; later calls copy
        // them from RowTotals. They therefore always reflect the first call's sums, and
        // periodFactor never enters them.
        if (!RowTotals.ContainsKey(groupKey)) {
            table = HashtableFactory.qer();
            subTable = HashtableFactory.qer();
            foreach (object obj39 in rateSums.Keys) {
                string b39 = (string)obj39;
                rateSum = NumberParser2.ParseDouble(ObjectToString.ovo(rateSums[b39]));
                rateMean = rateSum / recordCountA;
                if (rateSquares.ContainsKey(b39)) {
                    tempA = NumberParser2.ParseDouble(ObjectToString.ovo(rateSquares[b39]));
                    // Sample variance of the per-record rate sums: (Σx² − (Σx)² ÷ n) ÷ (n − 1).
                    // Example: sums 2 and 4 give (20 − 18) ÷ 1 = 2. The result goes through
                    // MathFunctions.oxo, is stored as is, and divided by the mean and scaled by
                    // ConstantProvider.ohf(6) gives the relative table.
                    double variance = tempA - rateSum * rateSum / recordCountA;
                    variance /= checked(recordCountA - 1);
                    variance = MathFunctions.oxo(variance);
                    tempC = variance / rateMean * ConstantProvider.ohf(6);
                    tempA = tempC;
                    if (InfinityChecker.pur(tempA)) {
                        tempA = ConstantProvider.ohf(0);
                    }
                    HashtableWriter.qbp(table, b39, SelfInstanceHolder020.qof(ref tempA));
                    HashtableWriter.qbp(subTable, b39, SelfInstanceHolder020.qof(ref variance));
                }
            }
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(555825), table);
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(555816), subTable);
            table = HashtableFactory.qer();
            subTable = HashtableFactory.qer();
            foreach (object obj40 in rateSums.Keys) {
                string b40 = (string)obj40;
                double covariance = ConstantProvider.ohf(0);
                double unitVariance = ConstantProvider.ohf(0);
                double stdDev = ConstantProvider.ohf(0);
                double unitMean = ConstantProvider.ohf(0);
                double mean = ConstantProvider.ohf(0);
                double netMean = ConstantProvider.ohf(0);
                rateSum = NumberParser2.ParseDouble(ObjectToString.ovo(rateSums[b40]));
                rateMean = rateSum / recordCountA;
                netMean = NumberParser2.ParseDouble(ObjectToString.ovo(netTotals[b40])) / recordCountA;
                // The error term needs all four sums for the item; otherwise the item is left out
                // of both tables.
                if (rateSquares.ContainsKey(b40) && unitSums.ContainsKey(b40) && rateCrossProducts.ContainsKey(b40) && unitSquares.ContainsKey(b40)) {
                    tempA = NumberParser2.ParseDouble(ObjectToString.ovo(rateSquares[b40]));
                    double rateVariance = tempA - rateSum * rateSum / recordCountA;
                    rateVariance /= checked(recordCountA - 1);
                    stdDev = MathFunctions.oxo(rateVariance);
                    mean = rateSum / recordCountA;
                    double unitSum = NumberParser2.ParseDouble(ObjectToString.ovo(unitSums[b40]));
                    double crossSum = NumberParser2.ParseDouble(ObjectToString.ovo(rateCrossProducts[b40]));
                    unitMean = NumberParser2.ParseDouble(ObjectToString.ovo(unitSums[b40])) / recordCountA;
                    unitVariance = (NumberParser2.ParseDouble(ObjectToString.ovo(unitSquares[b40])) - unitSum * unitSum / recordCountA) / checked(recordCountA - 1);
                    covariance = crossSum - unitSum * rateSum / recordCountA;
                    covariance /= checked(recordCountA - 1);
                    int combinedCount = checked(recordCountA + recordCountB);
                    // The term under MathFunctions.oxo is built from the rate variance, the
                    // covariance with unit sums and the unit variance, with r = rate mean ÷ unit
                    // mean. It computes s² − ConstantProvider.ohf(8)·r·cov + r²·unit variance,
                    // times (ConstantProvider.ohe(15) ÷ nA − ConstantProvider.ohe(15) ÷ (nA +
                    // nB)), plus s² ÷ (nA + nB). The result is then divided by the net mean and
                    // scaled.
                    tempA = MathFunctions.oxo((NumberParser2.Square(stdDev) - ConstantProvider.ohf(8) * (mean / unitMean) * covariance + NumberParser2.Square(mean / unitMean) * unitVariance) * (ConstantProvider.ohe(15) / recordCountA - ConstantProvider.ohe(15) / combinedCount) + NumberParser2.Square(stdDev) / combinedCount) / netMean * ConstantProvider.ohf(6);
                    if (InfinityChecker.pur(tempA) || SelfInstanceHolder018.qob(tempA)) {
                        tempA = ConstantProvider.ohf(0);
                    }
                    HashtableWriter.qbp(subTable, b40, SelfInstanceHolder020.qof(ref tempA));
                    // The relative error is multiplied by the StudentTFactor factor for nA + nB − 1 degrees
                    // of freedom.
                    tempC = CultureTags.StudentTFactor(checked(recordCountA + recordCountB - 1));
                    tempA = tempC * tempA;
                    if (InfinityChecker.pur(tempA)) {
                        tempA = ConstantProvider.ohf(0);
                    }
                    HashtableWriter.qbp(table, b40, SelfInstanceHolder020.qof(ref tempA));
                }
            }
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(555793), table);
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(556594), subTable);
        } else {
            // Later calls for the group reuse the four cached tables under the same keys.
            table = (Hashtable)RowTotals[groupKey];
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(555825), (Hashtable)table[StringTable.GetString(555825)]);
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(555816), (Hashtable)table[StringTable.GetString(555816)]);
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(555793), (Hashtable)table[StringTable.GetString(555793)]);
            HashtableWriter.qbp(CurrentRow, StringTable.GetString(556594), (Hashtable)table[StringTable.GetString(556594)]);
        }
        // RowTotals receives the current row on the first call only, including every table
        // computed so far; this is what the reuse branch reads.
        if (!RowTotals.ContainsKey(groupKey)) {
            HashtableWriter.qbp(RowTotals, groupKey, HashtableCopier.qhj(CurrentRow));
        }
        table = HashtableFactory.qer();
        // Count labels: the totalKey item shows one StringTable prefix with recordCountA, the
        // subtotalKey item another prefix with recordCountB, and all other items stay blank.
        foreach (object obj41 in grossTotals.Keys) {
            string b41 = (string)obj41;
            if (StringEquality.pmg(b41, totalKey)) {
                string countText = StringAppender.ovq(StringTable.GetString(626562), IntToString.pvz(ref recordCountA));
                HashtableWriter.qbp(table, b41, countText);
            } else if (StringEquality.pmg(b41, subtotalKey)) {
                string countText = StringAppender.ovq(StringTable.GetString(641778), IntToString.pvz(ref recordCountB));
                HashtableWriter.qbp(table, b41, countText);
            } else {
                HashtableWriter.qbp(table, b41, "");
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(641630), table);
        table = HashtableFactory.qer();
        // Every item gets recordCountA, recordCountB and their sum, so each of these count rows
        // holds the same value in every column.
        foreach (object obj42 in grossTotals.Keys) {
            string b42 = (string)obj42;
            HashtableWriter.qbp(table, b42, IntToString.pvz(ref recordCountA));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(641613), table);
        table = HashtableFactory.qer();
        foreach (object obj43 in grossTotals.Keys) {
            string b43 = (string)obj43;
            HashtableWriter.qbp(table, b43, IntToString.pvz(ref recordCountB));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(641513), table);
        table = HashtableFactory.qer();
        foreach (object obj44 in grossTotals.Keys) {
            string b44 = (string)obj44;
            int recordTotal = checked(recordCountA + recordCountB);
            HashtableWriter.qbp(table, b44, IntToString.pvz(ref recordTotal));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(641491), table);
        table = HashtableFactory.qer();
        foreach (object obj45 in grossTotals.Keys) {
            string b45 = (string)obj45;
            if (StringEquality.pmg(b45, totalKey)) {
                HashtableWriter.qbp(table, b45, StringTable.GetString(641468));
            } else {
                HashtableWriter.qbp(table, b45, "");
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(641464), table);
        table = HashtableFactory.qer();
        // countedEntries appears only under totalKey, while extraCount and its sum with
        // countedEntries appear under every item.
        foreach (object obj46 in grossTotals.Keys) {
            string b46 = (string)obj46;
            if (StringEquality.pmg(b46, totalKey)) {
                HashtableWriter.qbp(table, b46, IntToString.pvz(ref countedEntries));
            } else {
                HashtableWriter.qbp(table, b46, "");
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(641446), table);
        table = HashtableFactory.qer();
        foreach (object obj47 in grossTotals.Keys) {
            string b47 = (string)obj47;
            HashtableWriter.qbp(table, b47, IntToString.pvz(ref extraCount));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(641341), table);
        table = HashtableFactory.qer();
        foreach (object obj48 in grossTotals.Keys) {
            string b48 = (string)obj48;
            int entryTotal = checked(countedEntries + extraCount);
            HashtableWriter.qbp(table, b48, IntToString.pvz(ref entryTotal));
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(641324), table);
        table = HashtableFactory.qer();
        foreach (object obj49 in grossTotals.Keys) {
            string b49 = (string)obj49;
            if (StringEquality.pmg(b49, totalKey)) {
                // Records per unit of preset weight, shown under totalKey only: (nA + nB) ÷
                // totalWeight as a float, passed to Rounder.qih with 1 and then formatted.
                // Example: 30 records and weight 12 give 2.5. Without a preset, totalWeight is
                // zero and the result is not finite.
                HashtableWriter.qbp(table, b49, NumberParser2.FormatDouble(Rounder.qih(checked(recordCountA + recordCountB) / totalWeight, 1), StringTable.GetString(643060)));
            } else {
                HashtableWriter.qbp(table, b49, "");
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(642751), table);
        table = HashtableFactory.qer();
        foreach (object obj50 in grossTotals.Keys) {
            string b50 = (string)obj50;
            if (StringEquality.pmg(b50, totalKey)) {
                // Average entries per record: (countedEntries + extraCount + flaggedCount) ÷ (nA +
                // nB). Example: 40 + 8 + 2 over 25 records gives 2. The integer sums are
                // overflow-checked before conversion to double.
                double averageEntries = checked((double)(countedEntries + extraCount + flaggedCount) / (double)(recordCountA + recordCountB));
                HashtableWriter.qbp(table, b50, NumberParser2.FormatDouble(averageEntries, StringTable.GetString(643060)));
            } else {
                HashtableWriter.qbp(table, b50, "");
            }
        }
        HashtableWriter.qbp(CurrentRow, StringTable.GetString(642637), table);
        // CurrentColumn ends as the group's total record count. Example: 20 records of the first
        // type and 5 others leave 25.
        CurrentColumn = checked(recordCountA + recordCountB);
    }
}
