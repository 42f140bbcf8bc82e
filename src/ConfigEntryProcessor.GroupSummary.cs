/*
 * Builds one group's summary report into CurrentGroup. BuildReport collects the member keys from
 * an unfiltered QueryRunner.LoadItems call and reads each member's share from
 * Context.ScenarioResults[groupKey]. It values the items of each member's joined entries into
 * per-code Raw tables. After each member, those Raw tables are folded into Totals tables weighted
 * by the share and then reset. Once every member is done, ratio, count and label tables are built
 * from the Totals and stored in CurrentGroup under StringTable keys. ConfigMode, GroupNames,
 * PendingRows, CurrentValue and SectionIndex are fields that carry state from one call to the
 * next.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ConfigEntryProcessor
{
    /// <summary>
    /// groupKey must be a key of Context.dqh. Otherwise the call returns after CurrentGroup and
    /// grossRaw are cleared and CurrentValue is reset; GroupNames is also emptied, but only in
    /// ConfigMode 0. Such an early return leaves ConfigMode, PendingRows and SectionIndex as they
    /// were. The method returns nothing: every result is written into CurrentGroup. At the end of a
    /// full run ConfigMode grows by ohc(3), so the next call reads the GroupNames entry ohc(3)
    /// further on.
    /// </summary>
    internal void BuildReport(string groupKey)
    {
        // rows is shared by every QueryRunner call below: the member scan, each history load, each
        // member-entry join, each detail-order load and each 259337 detail load all write into it
        // by ref. A value taken from rows is good only until the next load, so the row that is
        // needed is copied at once into CurrentRow, RowCache or detailRow. memberRows holds one
        // member's entry rows and is not reloaded inside that member's loop.
        ArrayList memberRows = ListFactory2.qcv();
        ArrayList rows = ListFactory2.qcv();
        ArrayList items = null;
        ArrayList memberKeys = null;
        ArrayList matchedKeys = null;
        ArrayList item = null;
        // table and subTable are scratch references that point at many tables in turn: a member
        // row, a scenario group, a GroupPresets entry, a share table from tags, a split bucket
        // and, at the end, each fresh output table. Each read relies on the most recent
        // assignment, so any new use must assign the variable first.
        Hashtable table = null;
        Hashtable subTable = null;

        // Each Raw table collects per-code figures for the member being processed. Each is folded
        // into the Totals table of the same stem once that member's entries are done. partARaw,
        // partCRaw, partBRaw and partsRaw are reset after every member. At the end they are filled
        // again, this time with ratio outputs, and written into CurrentGroup under their own keys.
        Hashtable partCRaw = HashtableFactory.qer(), partARaw = HashtableFactory.qer(), partBRaw = HashtableFactory.qer(), partsRaw = HashtableFactory.qer();
        Hashtable partCTotals = HashtableFactory.qer(), partATotals = HashtableFactory.qer(), partBTotals = HashtableFactory.qer(), partsTotals = HashtableFactory.qer();
        Hashtable shareARaw = HashtableFactory.qer(), shareCRaw = HashtableFactory.qer(), shareATotals = HashtableFactory.qer(), shareCTotals = HashtableFactory.qer();
        // adjustedRaw is folded twice with the same formula, into adjustedTotals and into
        // adjustedValues. adjustedTotals supplies the keys of the per-count output and
        // adjustedValues supplies its numerator.
        Hashtable adjustedRaw = HashtableFactory.qer(), adjustedTotals = HashtableFactory.qer(), adjustedValues = HashtableFactory.qer();
        // countRaw receives repeatCount times rate for each included item. Its folded total is
        // divided by rateTotals at the end. It is also the divisor of the per-count figure
        // whenever the call is not in the 236940 mode with Context.UseAlternate.
        Hashtable countRaw = HashtableFactory.qer(), countTotals = HashtableFactory.qer();
        // recordsARaw, recordsBRaw and recordsCRaw are filled only by ProcessRecords, which runs
        // when Context.ReportMode equals 255437. Each one belongs to one of the three Context
        // group filters. Their totals end up as ratios to each code's net total.
        Hashtable recordsARaw = HashtableFactory.qer(), recordsBRaw = HashtableFactory.qer(), recordsCRaw = HashtableFactory.qer();
        Hashtable recordsATotals = HashtableFactory.qer(), recordsBTotals = HashtableFactory.qer(), recordsCTotals = HashtableFactory.qer();
        // subGross and subValue are keyed by code, the 236971 separator and the detail's 252807
        // suffix. They are filled only for codes whose normalized form equals 261070. Unlike the
        // Raw tables, they are neither folded nor reset per member, so they hold unweighted sums
        // over the whole call.
        Hashtable subGross = HashtableFactory.qer(), subValue = HashtableFactory.qer();
        // The low tables take columns whose Context.ColumnValues threshold is below ohf(112), and
        // the high tables take those at or above it. They use the same key form as subGross and
        // feed the low and high ratio outputs for 261070 codes.
        Hashtable lowSubGross = HashtableFactory.qer(), lowSubValue = HashtableFactory.qer(), highSubGross = HashtableFactory.qer(), highSubValue = HashtableFactory.qer();
        Hashtable grossRaw = HashtableFactory.qer(), grossTotals = HashtableFactory.qer(), netRaw = HashtableFactory.qer(), netTotals = HashtableFactory.qer();
        Hashtable kindARaw = HashtableFactory.qer(), kindATotals = HashtableFactory.qer(), kindBRaw = HashtableFactory.qer(), kindBTotals = HashtableFactory.qer();
        Hashtable adjustedNetRaw = HashtableFactory.qer(), adjustedNetTotals = HashtableFactory.qer();
        // rateSums receives each included item's rate directly through AccumulateTotals. It has no
        // per-member fold and is divided only by groupTotal at the end. rateRaw, by contrast, is
        // folded into rateTotals using itemDivisor, memberTotal and share.
        Hashtable rateSums = HashtableFactory.qer(), rateRaw = HashtableFactory.qer(), rateTotals = HashtableFactory.qer();
        // memberRateRaw is reset at the start of each member and folded into rateShare by dividing
        // by typedCount and multiplying by share. altRateRaw collects the alternative rate of
        // excluded items and is folded the same way into altRateTotals.
        Hashtable altRateRaw = HashtableFactory.qer(), rateShare = HashtableFactory.qer(), altRateTotals = HashtableFactory.qer(), memberRateRaw = HashtableFactory.qer();
        // detailRow holds the first row of the latest detail-order load. It is cleared before each
        // load, so a failed load leaves an empty table instead of the previous item's row.
        Hashtable detailRow = HashtableFactory.qer();
        // The status and type tables split each included item's net value according to the
        // trimmed, normalized detailA, detailB and detailC fields. Later, each one becomes a share
        // of the code's shareBase value.
        Hashtable statusARaw = HashtableFactory.qer(), statusATotals = HashtableFactory.qer(), statusBRaw = HashtableFactory.qer(), statusBTotals = HashtableFactory.qer();
        Hashtable statusCRaw = HashtableFactory.qer(), statusCTotals = HashtableFactory.qer(), typeRaw = HashtableFactory.qer(), typeTotals = HashtableFactory.qer();
        // specialRaw collects the net values of items judged special. In the 236940 mode it is
        // folded into specialScaled and reset before the shareBase fold, so specialTotals stays
        // empty in that mode. In other modes it reaches specialTotals through the shareBase fold.
        Hashtable specialRaw = HashtableFactory.qer(), specialTotals = HashtableFactory.qer(), specialScaled = HashtableFactory.qer();
        // averageRaw holds the single key 200266, which receives one weighted average weight per
        // member. shareBaseRaw collects the same net value as netRaw and is the denominator of the
        // status, type and special shares.
        Hashtable shareBaseRaw = HashtableFactory.qer(), shareBaseTotals = HashtableFactory.qer(), averageRaw = HashtableFactory.qer();
        // groupARaw and groupBRaw take an item's net value when its kind is in the first or the
        // second kind list. Because the second test sits in an else branch, an item adds to at
        // most one of them.
        Hashtable groupARaw = HashtableFactory.qer(), groupATotals = HashtableFactory.qer(), groupBRaw = HashtableFactory.qer(), groupBTotals = HashtableFactory.qer();

        // These six maps are keyed by status and seeded below with fresh tables for 237235, 237261
        // and 237239. splitGross, splitLow and splitHigh hold charges. splitBase, splitLowBase and
        // splitHighBase hold the portions those charges were computed on, so each gross, low or
        // high ratio divides a charge sum by its matching base.
        SortedDictionary<string, Hashtable> splitGross = DictionaryFactory5.qgb(), splitBase = DictionaryFactory5.qgb(), splitLow = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> splitHigh = DictionaryFactory5.qgb(), splitLowBase = DictionaryFactory5.qgb(), splitHighBase = DictionaryFactory5.qgb();
        // allocations is filled by RuleEvaluator.AllocateCharges, and only in the 236940 mode.
        // After each member, its values for every column in Columns are folded into
        // scaledAllocations. scaledAllocations keeps growing for the whole call and is turned into
        // percent values at the end.
        SortedDictionary<string, Dictionary<string, float>> allocations = NestedMapFactory.swr(), scaledAllocations = NestedMapFactory.swr();
        // Before each read, scenario is emptied with CacheClearer.qgf and then replaced by the
        // result of scenarios.BuildTertiaryBreakdown. No scenario value is read from an earlier
        // item or column.
        Dictionary<string, double> scenario = DictionaryFactory2.qff();

        // These locals live for the whole call. entryType, classText, unitCode, baseValue and
        // lengthOverride are assigned only when the source row holds the matching key, so an entry
        // whose row lacks one keeps the value set for an earlier entry. groupLabel is set only
        // when ConfigMode is not 0. In ConfigMode 0 it stays empty in every scenario and
        // ProcessRecords call.
        string query = "", kind = "", entryId = "", unitCode = "", entryType = "", code = "", sizeText = "", memberKey = "";
        string deviceText = "", classText = "", itemId = "", amountText = "", ownerKey = "", detailA = "", detailB = "", detailC = "";
        string status = "", flags = "", categoryLabel = "", mode = "", groupLabel = "", scopeLabel = "";
        // All counters start from ohc(1). typedTotal and untypedTotal run across every member of
        // the call. typedCount, untypedCount, countA and countB restart whenever a member's rows
        // load, and itemDivisor, matchCount and weightTotal restart for each member. The countA
        // and countB values written at the end are therefore those left by the last member whose
        // rows loaded.
        int countA = ConstantProvider.ohc(1), countB = ConstantProvider.ohc(1), typedCount = ConstantProvider.ohc(1), untypedCount = ConstantProvider.ohc(1);
        int typedTotal = ConstantProvider.ohc(1), untypedTotal = ConstantProvider.ohc(1), itemDivisor = ConstantProvider.ohc(1), level = ConstantProvider.ohc(1);
        int weight = ConstantProvider.ohc(1), matchCount = ConstantProvider.ohc(1), matchWeight = ConstantProvider.ohc(1), weightTotal = ConstantProvider.ohc(1);
        double baseValue = ConstantProvider.ohf(0), size = ConstantProvider.ohf(0), multiplier = ConstantProvider.ohf(0), value = ConstantProvider.ohf(0);
        double amount = ConstantProvider.ohf(0), other = ConstantProvider.ohf(0), ratio = ConstantProvider.ohf(0);
        double pctA = ConstantProvider.ohf(0), pctB = ConstantProvider.ohf(0), pctC = ConstantProvider.ohf(0);
        // factor starts at ohf(1) and is replaced for each item by CultureTags.GetFactor.
        // scanFactor is passed by ref to measurements.TryMeasure.
        double factor = ConstantProvider.ohf(1), scale = ConstantProvider.ohf(0), rate = ConstantProvider.ohf(0), altRate = ConstantProvider.ohf(0), scanFactor = ConstantProvider.ohf(0);
        float share = ConstantProvider.ohe(0), memberTotal = ConstantProvider.ohe(0), lengthOverride = ConstantProvider.ohe(0), groupTotal = ConstantProvider.ohe(0);
        // resolver, tags, scenarios and measurements are created new for each call, so whatever
        // state they build lasts only for this call.
        StatusResolver resolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        ScenarioCalculator scenarios = new ScenarioCalculator();
        MeasurementSet measurements = new MeasurementSet();
        IEnumerator keys;
        IDisposable disposable;

        // measurements and tags receive Context, and tags receives QueryRunner as its Helper,
        // before the member loop starts. TryMeasure, GetShareTable, CalculateCharge and
        // GetChargeDeduction are first called inside that loop.
        measurements.ScanModel = Context;
        tags.Context = Context;
        tags.Helper = QueryRunner;
        // CurrentGroup and CurrentValue are reset before the groupKey check. Even a call that
        // returns early leaves CurrentGroup empty and CurrentValue at ohe(0).
        HashtableClearer.qev(CurrentGroup);
        HashtableClearer.qev(grossRaw);
        CurrentValue = ConstantProvider.ohe(0);
        // Each split map gets its own fresh table for each of the statuses 237235, 237261 and
        // 237239, so later DictionaryGetter2.qgt lookups for those statuses find a table to pass
        // to AccumulateTotals. The maps are SortedDictionaries, so the final walks over them visit
        // the statuses in key order.
        DictionaryWriter.qgr(splitGross, StringTable.GetString(237235), HashtableFactory.qer());
        DictionaryWriter.qgr(splitGross, StringTable.GetString(237261), HashtableFactory.qer());
        DictionaryWriter.qgr(splitGross, StringTable.GetString(237239), HashtableFactory.qer());
        DictionaryWriter.qgr(splitBase, StringTable.GetString(237235), HashtableFactory.qer());
        DictionaryWriter.qgr(splitBase, StringTable.GetString(237261), HashtableFactory.qer());
        DictionaryWriter.qgr(splitBase, StringTable.GetString(237239), HashtableFactory.qer());
        DictionaryWriter.qgr(splitLow, StringTable.GetString(237235), HashtableFactory.qer());
        DictionaryWriter.qgr(splitLow, StringTable.GetString(237261), HashtableFactory.qer());
        DictionaryWriter.qgr(splitLow, StringTable.GetString(237239), HashtableFactory.qer());
        DictionaryWriter.qgr(splitHigh, StringTable.GetString(237235), HashtableFactory.qer());
        DictionaryWriter.qgr(splitHigh, StringTable.GetString(237261), HashtableFactory.qer());
        DictionaryWriter.qgr(splitHigh, StringTable.GetString(237239), HashtableFactory.qer());
        DictionaryWriter.qgr(splitLowBase, StringTable.GetString(237235), HashtableFactory.qer());
        DictionaryWriter.qgr(splitLowBase, StringTable.GetString(237261), HashtableFactory.qer());
        DictionaryWriter.qgr(splitLowBase, StringTable.GetString(237239), HashtableFactory.qer());
        DictionaryWriter.qgr(splitHighBase, StringTable.GetString(237235), HashtableFactory.qer());
        DictionaryWriter.qgr(splitHighBase, StringTable.GetString(237261), HashtableFactory.qer());
        DictionaryWriter.qgr(splitHighBase, StringTable.GetString(237239), HashtableFactory.qer());

        // In ConfigMode 0, GroupNames is emptied even when groupKey fails the Context.dqh check
        // below. In any other mode, an early return keeps the list built by the previous call.
        if (ConfigMode == 0) ListClearer.qet(GroupNames);
        // The KeyChecker.ppa test on Context.dqh decides whether groupKey is processed at all.
        // Without a match, nothing below runs and ConfigMode does not advance.
        if (!KeyChecker.ppa(Context.dqh, groupKey)) return;
        // PendingRows and GroupNames are emptied and then filled with the same names. Both mirror
        // the key set of Context.ScenarioResults[groupKey] for this call, and both stay empty when
        // groupKey has no scenario results.
        ListClearer.qet(PendingRows);
        ListClearer.qet(GroupNames);
        // GroupNames is rebuilt from the keys of Context.ScenarioResults[groupKey], in the sorted key order of
        // the SortedDictionary. The ConfigMode - ohc(3) index used for single-group scope relies
        // on that order being the same on every call.
        if (KeyChecker.ppa(Context.ScenarioResults, groupKey))
        {
            // The stored value must be a SortedDictionary<string, Hashtable>; any other type makes
            // this cast throw InvalidCastException.
            SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Context.ScenarioResults, groupKey);
            // The key enumerator of a SortedDictionary is a struct, so it is advanced and read by
            // ref through the SelfInstanceHolder helpers. It is disposed in the finally block even
            // when an append throws.
            SortedDictionary<string, Hashtable>.KeyCollection.Enumerator groupEnum = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
            try
            {
                while (SelfInstanceHolder031.qpb(ref groupEnum))
                {
                    string groupName = SelfInstanceHolder030.qoz(ref groupEnum);
                    ListAppender.qex(PendingRows, groupName);
                    ListAppender.qex(GroupNames, groupName);
                }
            }
            finally { groupEnum.Dispose(); }
        }
        memberKeys = ListFactory2.qcv();
        matchedKeys = ListFactory2.qcv();
        // The member scan passes empty query and filter strings to LoadItems. Each row's 237199
        // value is appended to memberKeys once, in the order first seen, so a member listed on
        // several rows is processed once. If the load fails, memberKeys stays empty and no member
        // is valued, but every output table is still written into CurrentGroup.
        if (QueryRunner.LoadItems(ref rows, "", ""))
        {
            for (int rowIndex = ConstantProvider.ohc(1); rowIndex < ListCounter.qdr(rows); rowIndex = checked(rowIndex + ConstantProvider.ohc(3)))
            {
                table = (Hashtable)ListAccess.qdb(rows, rowIndex);
                if (!KeyExists2.qgx(memberKeys, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(237199)))))
                    ListAppender.qex(memberKeys, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(237199))));
            }
        }

        // Members are handled in memberKeys order. Each pass adds the member's share to
        // CurrentValue, values its entries into the Raw tables, folds and resets them, and records
        // one average weight. Members therefore meet only in the Totals tables, scaledAllocations,
        // rateSums, the sub tables, the split maps and the running counters. A member skipped by
        // the single-group check contributes nothing at all.
        for (int memberIndex = ConstantProvider.ohc(1); memberIndex < ListCounter.qdr(memberKeys); memberIndex = checked(memberIndex + ConstantProvider.ohc(3)))
        {
            // memberRateRaw, itemDivisor, matchCount, weightTotal and share restart here for each
            // member. matchWeight and weight are reset at the end of the member instead, after the
            // average weight has been recorded.
            memberKey = ObjectToString.ovo(ListAccess.qdb(memberKeys, memberIndex));
            HashtableClearer.qev(memberRateRaw);
            itemDivisor = ConstantProvider.ohc(1);
            matchCount = ConstantProvider.ohc(1);
            weightTotal = ConstantProvider.ohc(1);
            share = ConstantProvider.ohe(0);
            // In ConfigMode 0, the member's share is the sum of its values in every group table
            // named in GroupNames, and scopeLabel becomes 237184. A group table without the member
            // adds nothing. A member absent from all of them keeps a share of ohe(0) but is still
            // valued.
            if (ConfigMode == 0)
            {
                if (KeyChecker.ppa(Context.ScenarioResults, groupKey))
                {
                    SortedDictionary<string, Hashtable> memberGroups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Context.ScenarioResults, groupKey);
                    for (int groupIndex = ConstantProvider.ohc(1); groupIndex < ListCounter.qdr(GroupNames); groupIndex = checked(groupIndex + ConstantProvider.ohc(3)))
                    {
                        table = DictionaryGetter2.qgt(memberGroups, ObjectToString.ovo(ListAccess.qdb(GroupNames, groupIndex)));
                        // Each value is parsed with ParseFloat, so share is built at float
                        // precision even though most later sums are doubles.
                        if (KeyChecker.ppa(table, memberKey)) share += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, memberKey)));
                    }
                }
                scopeLabel = StringTable.GetString(237184);
            }
            else
            {
                // When ConfigMode is above 0, a single group is used: the GroupNames entry at
                // index ConfigMode - ohc(3). That name becomes both groupLabel and scopeLabel. A
                // member missing from that group's table is skipped before its share reaches
                // CurrentValue, so it adds no values, counts or average weight.
                table = DictionaryGetter2.qgt((SortedDictionary<string, Hashtable>)HashtableReader.ppc(Context.ScenarioResults, groupKey), ObjectToString.ovo(ListAccess.qdb(GroupNames, checked(ConfigMode - ConstantProvider.ohc(3)))));
                groupLabel = ObjectToString.ovo(ListAccess.qdb(GroupNames, checked(ConfigMode - ConstantProvider.ohc(3))));
                scopeLabel = groupLabel;
                if (!KeyChecker.ppa(table, memberKey)) continue;
                share = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, memberKey)));
            }
            // CurrentValue ends as the sum of the shares of all members that were not skipped. It
            // becomes groupTotal, the divisor of most per-group outputs. Two members with shares
            // 0.25 and 0.5 give a groupTotal of 0.75.
            CurrentValue += share;
            memberTotal = ConstantProvider.ohe(0);
            // memberTotal is the sum of all values stored for the member in Context.GroupPresets. A member
            // without an entry there keeps ohe(0).
            if (KeyChecker.ppa(Context.GroupPresets, memberKey))
            {
                // Each GroupPresets value must be a Hashtable whose values parse as floats. All of
                // its values are summed, whatever their keys.
                table = (Hashtable)HashtableReader.ppc(Context.GroupPresets, memberKey);
                keys = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                try
                {
                    while (EnumeratorMover.opj(keys))
                    {
                        string totalKey = (string)EnumeratorCurrent2.pei(keys);
                        memberTotal += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, totalKey)));
                    }
                }
                finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            }
            // The member query joins 237133, memberKey and 237124 through
            // StringJoiner.ConcatThree. When it fails, typedCount, untypedCount, countA and countB
            // keep their values from the previous member, and the folds and the average weight
            // below still run for this member.
            query = StringJoiner.ConcatThree(StringTable.GetString(237133), memberKey, StringTable.GetString(237124));
            if (QueryRunner.LoadItems(ref memberRows, query, ""))
            {
                typedCount = ConstantProvider.ohc(1);
                untypedCount = ConstantProvider.ohc(1);
                countA = ConstantProvider.ohc(1);
                countB = ConstantProvider.ohc(1);
                for (int memberRowIndex = ConstantProvider.ohc(1); memberRowIndex < ListCounter.qdr(memberRows); memberRowIndex = checked(memberRowIndex + ConstantProvider.ohc(3)))
                {
                    // At this point CurrentRow holds the member's entry row, and it is used only
                    // to read entryId. The joined member-entry row replaces it further down.
                    CurrentRow = (Hashtable)ListAccess.qdb(memberRows, memberRowIndex);
                    entryId = ObjectToString.ovo(HashtableReader.ppc(CurrentRow, StringTable.GetString(237122)));
                    // The history query is 237100 followed by entryId. The entry is skipped when
                    // LoadHistory fails or returns no row at index ohc(1). A skipped entry adds no
                    // weight, counts or values.
                    query = StringAppender.ovq(StringTable.GetString(237100), entryId);
                    if (!(QueryRunner.LoadHistory(ref rows, query) && ListCounter.qdr(rows) > ConstantProvider.ohc(1))) continue;
                    // RowCache keeps the history row that supplies this entry's owner, weight,
                    // unit code, base value and length override. It is not a local, so after the
                    // method ends it still holds the last entry's history row.
                    RowCache = (Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1));
                    ownerKey = ObjectToString.ovo(HashtableReader.ppc(RowCache, StringTable.GetString(237075)));
                    // weight is parsed from the history row's 237057 field. A value below ohc(1)
                    // is multiplied by -1 before the value is used anywhere.
                    weight = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(RowCache, StringTable.GetString(237057))));
                    if (weight < ConstantProvider.ohc(1)) weight = checked(weight * -1);
                    // found is tested after each group table's keys have been walked, so the outer
                    // walk ends on the same table where memberKey was found.
                    bool found = (byte)ConstantProvider.ohc(1) != 0;
                    // When the pho test on groupKey and ownerKey holds, ownerKey is replaced by
                    // groupKey if memberKey appears as a key in any group table of
                    // Context.ScenarioResults[groupKey]. The scan stops at the first hit. A rewritten owner
                    // makes the entry eligible for the per-column breakdown below, but it does not
                    // add to matchCount.
                    if (StringComparer2.pho(groupKey, ownerKey))
                    {
                        if (KeyChecker.ppa(Context.ScenarioResults, groupKey))
                        {
                            SortedDictionary<string, Hashtable> ownerGroups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Context.ScenarioResults, groupKey);
                            SortedDictionary<string, Hashtable>.KeyCollection.Enumerator ownerEnum = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(ownerGroups));
                            try
                            {
                                while (SelfInstanceHolder031.qpb(ref ownerEnum))
                                {
                                    string ownerGroup = SelfInstanceHolder030.qoz(ref ownerEnum);
                                    table = DictionaryGetter2.qgt(ownerGroups, ownerGroup);
                                    // keys is the shared IEnumerator variable that is also used by
                                    // the preset sum and by every fold. It is reassigned before
                                    // each use and disposed in a finally block when it implements
                                    // IDisposable.
                                    keys = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                                    try
                                    {
                                        while (EnumeratorMover.opj(keys))
                                        {
                                            // A hit requires memberKey to match a key of a group
                                            // table under StringEquality.pmg. The table's values
                                            // are not examined.
                                            if (StringEquality.pmg((string)EnumeratorCurrent2.pei(keys), memberKey))
                                            {
                                                ownerKey = groupKey;
                                                found = (byte)ConstantProvider.ohc(3) != 0;
                                                break;
                                            }
                                        }
                                    }
                                    finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
                                    if (found) break;
                                }
                            }
                            finally { ownerEnum.Dispose(); }
                        }
                    }
                    else if (StringEquality.pmg(groupKey, ownerKey))
                    {
                        // matchCount and matchWeight count only entries whose history owner equals
                        // groupKey as read. Their quotient becomes the member's average weight
                        // when matchCount ends above ohc(1).
                        matchCount = checked(matchCount + ConstantProvider.ohc(3));
                        matchWeight = checked(matchWeight + weight);
                    }
                    // The join query is assembled in an array of ohc(17) slots, and five of them
                    // are set: 237100, entryId, 237047, memberKey and 237124. Their order in the
                    // joined string follows the slot indices ohc(1), ohc(3), ohc(2), ohc(12) and
                    // ohc(13), not the order of these assignments.
                    string[] queryParts = new string[ConstantProvider.ohc(17)];
                    queryParts[ConstantProvider.ohc(1)] = StringTable.GetString(237100);
                    queryParts[ConstantProvider.ohc(3)] = entryId;
                    queryParts[ConstantProvider.ohc(2)] = StringTable.GetString(237047);
                    queryParts[ConstantProvider.ohc(12)] = memberKey;
                    queryParts[ConstantProvider.ohc(13)] = StringTable.GetString(237124);
                    query = StringJoiner2.pke(queryParts);
                    // Without a member-entry row, the entry contributes nothing further.
                    // matchedKeys lists each member with at least one joined entry once. It later
                    // limits which Context.GroupValues scopes are summed.
                    if (!(QueryRunner.LoadItems(ref rows, query, "") && ListCounter.qdr(rows) > ConstantProvider.ohc(1))) continue;
                    // CurrentRow now holds the first joined row. It supplies entryType, classText,
                    // deviceText and level for this entry.
                    CurrentRow = (Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1));
                    if (!KeyExists2.qgx(matchedKeys, memberKey)) ListAppender.qex(matchedKeys, memberKey);
                    // weightTotal adds the weight of every joined entry, whether or not its owner
                    // matched. It is the fallback numerator of the average weight.
                    weightTotal = checked(weightTotal + weight);
                    // InputValidator.opf normalizes the type before it is compared with 237008 and
                    // 259337.
                    if (KeyChecker.ppa(CurrentRow, StringTable.GetString(237028))) entryType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(CurrentRow, StringTable.GetString(237028))));
                    if (KeyChecker.ppa(CurrentRow, StringTable.GetString(237018))) classText = ObjectToString.ovo(HashtableReader.ppc(CurrentRow, StringTable.GetString(237018)));
                    // An entry whose normalized type equals 237008 is typed. It raises typedCount
                    // and itemDivisor for this member and typedTotal for the call, and only typed
                    // entries have their items valued. Every other type, including 259337, counts
                    // as untyped.
                    if (StringEquality.pmg(entryType, StringTable.GetString(237008)))
                    {
                        typedCount = checked(typedCount + ConstantProvider.ohc(3));
                        typedTotal = checked(typedTotal + ConstantProvider.ohc(3));
                        itemDivisor = checked(itemDivisor + ConstantProvider.ohc(3));
                    }
                    else
                    {
                        untypedCount = checked(untypedCount + ConstantProvider.ohc(3));
                        untypedTotal = checked(untypedTotal + ConstantProvider.ohc(3));
                    }
                    // deviceText selects the Context.Settings entry that decides which threshold
                    // table is used. level is parsed from the same 237018 field that gives
                    // classText. Outside the 236940 alternate case, level decides which special
                    // test applies.
                    deviceText = ObjectToString.ovo(HashtableReader.ppc(CurrentRow, StringTable.GetString(237001)));
                    level = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(CurrentRow, StringTable.GetString(237018))));
                    // unitCode comes from the history row's 237001 field, not the member-entry
                    // row's. When it equals 236819, a counted item adds to countA twice, and the
                    // gross, adjusted and share figures are multiplied by ohf(8).
                    if (KeyChecker.ppa(RowCache, StringTable.GetString(237001))) unitCode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(RowCache, StringTable.GetString(237001))));
                    // baseValue is the history row's 236964 figure. It is the numerator of scale,
                    // of rate and of the alternative rate.
                    if (KeyChecker.ppa(RowCache, StringTable.GetString(236964))) baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(RowCache, StringTable.GetString(236964))));
                    if (KeyChecker.ppa(RowCache, StringTable.GetString(236953)))
                    {
                        // lengthOverride is taken only when Context.UseFixedRates is set, and it is scaled
                        // by ohe(108). A positive lengthOverride later replaces both scale and
                        // rate by ohe(108) / lengthOverride.
                        if (Context.UseFixedRates) lengthOverride = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(RowCache, StringTable.GetString(236953)))) * ConstantProvider.ohe(108);
                    }
                    // Items are valued only for typed entries that have an item list in
                    // Context.ItemLines.
                    if (KeyChecker.ppa(Context.ItemLines, entryId) && StringEquality.pmg(entryType, StringTable.GetString(237008)))
                    {
                        // Each Context.ItemLines entry is an ArrayList of items, and each item is
                        // itself an ArrayList of fields. Items with ohc(13) or fewer fields are
                        // skipped, because fields up to index ohc(13) are read.
                        items = (ArrayList)HashtableReader.ppc(Context.ItemLines, entryId);
                        for (int itemIndex = ConstantProvider.ohc(1); itemIndex < ListCounter.qdr(items); itemIndex = checked(itemIndex + ConstantProvider.ohc(3)))
                        {
                            item = (ArrayList)ListAccess.qdb(items, itemIndex);
                            if (ListCounter.qdr(item) <= ConstantProvider.ohc(13)) continue;
                            value = ConstantProvider.ohf(0);
                            // Item fields are read by position: itemId, amountText, code, kind and
                            // sizeText sit at indices ohc(1), ohc(3), ohc(2), ohc(13) and ohc(12).
                            // The column values start at index ohc(19) further down.
                            itemId = ObjectToString.ovo(ListAccess.qdb(item, ConstantProvider.ohc(1)));
                            amountText = ObjectToString.ovo(ListAccess.qdb(item, ConstantProvider.ohc(3)));
                            code = ObjectToString.ovo(ListAccess.qdb(item, ConstantProvider.ohc(2)));
                            kind = ObjectToString.ovo(ListAccess.qdb(item, ConstantProvider.ohc(13)));
                            sizeText = ObjectToString.ovo(ListAccess.qdb(item, ConstantProvider.ohc(12)));
                            // Minimum-size filter. When the device's Context.Settings setting equals
                            // 236942 and Context.ReportMode equals 236940, the limits come from
                            // Context.AlternateThresholds; otherwise they come from Context.Thresholds. Both are keyed by
                            // the normalized code. An item smaller than its code's 236937 minimum
                            // is dropped before it is counted or valued, and a code without limits
                            // is not filtered. The size-limit lookup further down repeats the same
                            // table choice and must stay in step with it.
                            if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, deviceText), StringTable.GetString(236942)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)))
                            {
                                if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(code)))
                                {
                                    string minimumText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(code)), StringTable.GetString(236937)));
                                    if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumText)) continue;
                                }
                            }
                            else if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(code)))
                            {
                                string minimumText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(code)), StringTable.GetString(236937)));
                                if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumText)) continue;
                            }
                            // rowKey joins entryId and itemId with the 236971 separator.
                            // Context.PrimaryKeys, Context.SecondaryKeys, Context.MappedKeys and Context.LineCounts are all looked
                            // up with this form.
                            string rowKey = StringJoiner.ConcatThree(entryId, StringTable.GetString(236971), itemId);
                            // For a row listed in Context.MappedKeys, the kind collapses to one of two
                            // values. The four kinds named here become 236837, and every other
                            // kind becomes 236833. The inclusion tests, the mode choice and the
                            // kind groups below see only the collapsed value.
                            if (KeyChecker.ppa(Context.MappedKeys, rowKey))
                            {
                                if (StringEquality.pmg(kind, StringTable.GetString(237239)) || StringEquality.pmg(kind, StringTable.GetString(236880)) || StringEquality.pmg(kind, StringTable.GetString(236839)) || StringEquality.pmg(kind, StringTable.GetString(236837)))
                                    kind = StringTable.GetString(236837);
                                else
                                    kind = StringTable.GetString(236833);
                            }
                            // countA is raised only for members listed in Context.dpr. An item
                            // that passes the count test adds ohc(3), and adds ohc(3) again when
                            // unitCode equals 236819.
                            if (KeyChecker.ppa(Context.dpr, memberKey))
                            {
                                // This counting test must stay identical to the inclusion test
                                // further down, so that countA counts the same items that are
                                // valued. A row passes only if two conditions both hold. First,
                                // the kind passes pho against 236837 or rowKey is in Context.PrimaryKeys.
                                // Second, the kind passes pho against 236833, or it equals 236833
                                // with rowKey in Context.SecondaryKeys.
                                bool counted = true;
                                if (!StringComparer2.pho(kind, StringTable.GetString(236837)) && !ListContains.qdl(Context.PrimaryKeys, rowKey)) counted = false;
                                if (counted && !StringComparer2.pho(kind, StringTable.GetString(236833)) && (!StringEquality.pmg(kind, StringTable.GetString(236833)) || !ListContains.qdl(Context.SecondaryKeys, rowKey))) counted = false;
                                if (counted)
                                {
                                    countA = checked(countA + ConstantProvider.ohc(3));
                                    if (StringEquality.pmg(unitCode, StringTable.GetString(236819))) countA = checked(countA + ConstantProvider.ohc(3));
                                }
                            }
                            // The detail query joins 236792, entryId, 236747 and itemId through
                            // FormatJoiner.phc. The same query is built again before the reload
                            // for included items.
                            query = FormatJoiner.phc(StringTable.GetString(236792), entryId, StringTable.GetString(236747), itemId);
                            // mode is 236620 unless the kind equals 237239, 236880 or 236839. The
                            // test runs after the Context.MappedKeys collapse, so a mapped row is
                            // judged on its collapsed kind.
                            mode = StringTable.GetString(236620);
                            if (StringEquality.pmg(kind, StringTable.GetString(237239)) || StringEquality.pmg(kind, StringTable.GetString(236880)) || StringEquality.pmg(kind, StringTable.GetString(236839)))
                                mode = StringTable.GetString(252837);
                            // detailA, detailB, detailC, flags, status and categoryLabel are reset
                            // for each item. A failed detail lookup therefore leaves them blank
                            // rather than carrying the previous item's values into the scenario and
                            // the status buckets.
                            detailA = "";
                            detailB = "";
                            detailC = "";
                            flags = "";
                            status = "";
                            categoryLabel = "";
                            HashtableClearer.qev(detailRow);
                            if (QueryRunner.LoadOrders(ref rows, query, "", ConstantProvider.ohc(1) != 0))
                            {
                                // Only the first detail row is used. detailA, detailB and detailC
                                // are trimmed copies of its 252835, 252829 and 252807 fields, and
                                // they later choose the status and type buckets.
                                detailRow = (Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1));
                                detailA = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252835))));
                                detailB = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252829))));
                                detailC = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252807))));
                                // flags is built by appending one fixed string for each detail
                                // field that passes pho against an empty string after trimming.
                                // The fields are checked in the order 252795, 252807, 252829,
                                // 252835. The result goes to every scenario call for this item.
                                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252795)))), "")) flags = StringAppender.ovq(flags, StringTable.GetString(251490));
                                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252807)))), "")) flags = StringAppender.ovq(flags, StringTable.GetString(251446));
                                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252829)))), "")) flags = StringAppender.ovq(flags, StringTable.GetString(254080));
                                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252835)))), "")) flags = StringAppender.ovq(flags, StringTable.GetString(255992));
                                // categoryLabel must be computed before status, because
                                // resolver.ResolveStatus takes it as an argument. Both stay empty
                                // when the detail load fails.
                                categoryLabel = CultureTags.GetCategoryLabel(code, kind, classText, Context.Culture);
                                status = resolver.ResolveStatus(detailRow, classText, Context, categoryLabel);
                            }
                            // When SelfInstanceHolder403.rrv reports that code is missing from
                            // GroupTotals, SelfInstanceHolder073.qsh stores 237235 under it.
                            if (!SelfInstanceHolder403.rrv(GroupTotals, code)) SelfInstanceHolder073.qsh(GroupTotals, code, StringTable.GetString(237235));
                            multiplier = ConstantProvider.ohf(1);
                            size = NumberParser2.ParseDouble(sizeText);
                            // limit starts at ohf(116). It is replaced only by a positive 255976
                            // value taken from the same threshold table that the minimum-size
                            // filter used. It goes to measurements.TryMeasure together with the
                            // parsed size and the item's amount.
                            double limit = ConstantProvider.ohf(116);
                            if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, deviceText), StringTable.GetString(236942)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)))
                            {
                                if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(code)))
                                {
                                    string limitText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(code)), StringTable.GetString(255976)));
                                    if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0)) limit = NumberParser2.ParseFloat(limitText);
                                }
                            }
                            else if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(code)))
                            {
                                string limitText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(code)), StringTable.GetString(255976)));
                                if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0)) limit = NumberParser2.ParseFloat(limitText);
                            }
                            // TryMeasure receives the code, Context.Culture, the parsed size and
                            // amount, the chosen limit and deviceText. Any change it makes reaches
                            // this method only through scanFactor.
                            measurements.TryMeasure(code, Context.Culture, size, NumberParser2.ParseDouble(amountText), limit, ref scanFactor, deviceText);
                            // factor depends on code, memberKey, the collapsed kind and Context.
                            // It multiplies scale and the plain-formula rate, and in scenario
                            // layouts it multiplies the scenario's 260936 rate.
                            factor = CultureTags.GetFactor(code, memberKey, kind, Context);
                            // scale falls with the square of size: with baseValue, multiplier and
                            // factor fixed, doubling size quarters the scale. multiplier is ohf(1)
                            // here, so factor from CultureTags.GetFactor is the only per-code
                            // adjustment.
                            scale = baseValue * ConstantProvider.ohf(127) / (size * size) * multiplier * factor;
                            if (lengthOverride > ConstantProvider.ohe(0)) scale = ConstantProvider.ohe(108) / lengthOverride;
                            double lowSum = ConstantProvider.ohf(0);
                            double highSum = ConstantProvider.ohf(0);
                            // included is decided once per item and chooses between two paths: the
                            // full valuation below, or the alternative-rate branch for excluded
                            // items.
                            bool included = true;
                            if (!StringComparer2.pho(kind, StringTable.GetString(236837)) && !ListContains.qdl(Context.PrimaryKeys, rowKey)) included = false;
                            if (included && !StringComparer2.pho(kind, StringTable.GetString(236833)) && (!StringEquality.pmg(kind, StringTable.GetString(236833)) || !ListContains.qdl(Context.SecondaryKeys, rowKey))) included = false;
                            if (included)
                            {
                                // tags.GetShareTable supplies the item's three pct parts under
                                // 255722, 255676 and 255556. Each pct is divided by ohf(6) before
                                // use. The same three parts are taken off the column values, the
                                // item total and the net figures.
                                table = tags.GetShareTable(entryId, itemId, code, sizeText, kind, classText);
                                pctA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(255722))));
                                pctB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(255676))));
                                pctC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(255556))));
                                // Included items run the detail query again, so that detailRow
                                // holds this item's first row for the column breakdown. Because
                                // detailRow is cleared first, a failed load leaves it empty, and
                                // the weight, member, note and type texts then stay blank.
                                query = FormatJoiner.phc(StringTable.GetString(236792), entryId, StringTable.GetString(236747), itemId);
                                HashtableClearer.qev(detailRow);
                                if (QueryRunner.LoadOrders(ref rows, query, "", ConstantProvider.ohc(1) != 0)) detailRow = (Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1));
                                // The per-column breakdown runs only when Context.ReportMode equals
                                // 255437 and the entry belongs to groupKey, either directly or
                                // through the owner rewrite above.
                                if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(255437)) && StringEquality.pmg(ownerKey, groupKey))
                                {
                                    // subtotal sums the charges of every column that has a
                                    // Context.ColumnValues threshold. A column without a threshold
                                    // adds its portion to splitBase and nothing else.
                                    double subtotal = ConstantProvider.ohf(0);
                                    // Columns start at ohc(19) and stop before the last element,
                                    // which holds the item total read after the breakdown.
                                    // columnIndex counts from the first column slot, so columnKey
                                    // matches the keys of Context.ColumnValues and Context.ColumnSources.
                                    for (int column = ConstantProvider.ohc(19); column < checked(ListCounter.qdr(item) - ConstantProvider.ohc(3)); column = checked(column + ConstantProvider.ohc(3)))
                                    {
                                        string[] keyParts = new string[ConstantProvider.ohc(17)];
                                        keyParts[ConstantProvider.ohc(1)] = entryId;
                                        keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(236971);
                                        keyParts[ConstantProvider.ohc(2)] = itemId;
                                        keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(236971);
                                        // columnIndex is the column's offset from ohc(19).
                                        // IntToString.pvz turns it into text for the key.
                                        int columnIndex = checked(column - ConstantProvider.ohc(19));
                                        keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref columnIndex);
                                        // columnKey places entryId, 236971, itemId, 236971 and
                                        // columnIndex at slots ohc(1), ohc(3), ohc(2), ohc(12) and
                                        // ohc(13) before StringJoiner2.pke joins them.
                                        string columnKey = StringJoiner2.pke(keyParts);
                                        double columnValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(item, column)));
                                        // When Context.LayoutType equals ohc(3) or ohc(2), the raw column
                                        // value is replaced by the scenario's 255097 result before
                                        // the pct parts are taken off. isFirst differs only on the
                                        // ConfigMode 0 pass.
                                        if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                                        {
                                            bool isFirst = ConstantProvider.ohc(1) != 0;
                                            if (ConfigMode == 0) isFirst = ConstantProvider.ohc(3) != 0;
                                            CacheClearer.qgf(scenario);
                                            scenario = scenarios.BuildTertiaryBreakdown(Context, isFirst, columnValue, baseValue, factor, code, memberKey, status, groupLabel, deviceText, ownerKey, flags, categoryLabel, mode, sizeText, kind, lengthOverride);
                                            columnValue = SelfInstanceHolder022.qoj(scenario, StringTable.GetString(255097));
                                        }
                                        // portion is the column value less its three pct parts. It
                                        // is then scaled, divided by the member's Context.SectionCounts
                                        // count and weighted by share. A column value of 200 with
                                        // parts summing to 50, a scale of 2, a count of 4 and a
                                        // share of 0.5 gives (200 - 50) * 2 / 4 * 0.5 = 37.5.
                                        double partA = columnValue * (pctA / ConstantProvider.ohf(6));
                                        double partB = columnValue * (pctB / ConstantProvider.ohf(6));
                                        double partC = columnValue * (pctC / ConstantProvider.ohf(6));
                                        double portion = columnValue - partB - partA - partC;
                                        portion = scale * portion;
                                        // The Context.SectionCounts value is unboxed to int, so it must be
                                        // stored as a boxed int. Any other boxed type throws
                                        // InvalidCastException.
                                        int divisor = (int)HashtableReader.ppc(Context.SectionCounts, memberKey);
                                        portion = portion / (float)divisor * share;
                                        table = DictionaryGetter2.qgt(splitBase, status);
                                        // splitBase receives every column's portion. splitLowBase
                                        // and splitHighBase receive only columns that have a
                                        // Context.ColumnValues threshold, so the low and high ratios use
                                        // only charged columns as their base.
                                        AccumulateTotals(ref table, code, portion);
                                        // Only columns with a Context.ColumnValues threshold are
                                        // charged. Their source text and detail fields are
                                        // gathered fresh for each such column.
                                        if (KeyChecker.ppa(Context.ColumnValues, columnKey))
                                        {
                                            string partText = "";
                                            string prefix = "";
                                            string weightText = "";
                                            string memberText = "";
                                            string noteText = "";
                                            string typeText = "";
                                            if (KeyChecker.ppa(Context.ColumnSources, columnKey))
                                            {
                                                partText = ObjectToString.ovo(HashtableReader.ppc(Context.ColumnSources, columnKey));
                                                // partText from Context.ColumnSources is split on the
                                                // character built from ohc(115). When it has more
                                                // than ohc(3) pieces, the first becomes prefix and
                                                // the second replaces partText; otherwise the whole
                                                // text is passed on.
                                                char[] separators = new char[ConstantProvider.ohc(3)];
                                                separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
                                                string[] pieces = StringSplitter.qgj(partText, separators);
                                                if (pieces.Length > ConstantProvider.ohc(3))
                                                {
                                                    prefix = pieces[ConstantProvider.ohc(1)];
                                                    partText = pieces[ConstantProvider.ohc(3)];
                                                }
                                            }
                                            // weightText, memberText, noteText and typeText are
                                            // read from detailRow when it holds the key, and stay
                                            // empty otherwise.
                                            if (KeyChecker.ppa(detailRow, StringTable.GetString(237057))) weightText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(237057)));
                                            if (KeyChecker.ppa(detailRow, StringTable.GetString(237199))) memberText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(237199)));
                                            if (KeyChecker.ppa(detailRow, StringTable.GetString(252795))) noteText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252795)));
                                            if (KeyChecker.ppa(detailRow, StringTable.GetString(237028))) typeText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(237028)));
                                            // threshold is the column's Context.ColumnValues
                                            // figure. It is passed to CalculateCharge, and it also
                                            // decides whether the portion and the charge go to the
                                            // low tables or the high tables.
                                            double threshold = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Context.ColumnValues, columnKey)));
                                            // CalculateCharge receives the portion, the threshold,
                                            // the three pcts, the source text split above, the
                                            // detail texts and two positions: column - ohc(18),
                                            // and the item's field count less ohc(15). Outside the
                                            // 236940 alternate case, that second count is also
                                            // used as repeatCount.
                                            double charge = tags.CalculateCharge(portion, threshold, pctA, code, pctC, pctB, partText, prefix, amountText, weightText, memberText, noteText, typeText, kind, checked(column - ConstantProvider.ohc(18)), checked(ListCounter.qdr(item) - ConstantProvider.ohc(15)));
                                            subtotal += charge;
                                            // The two tests below split on ohf(112). A threshold
                                            // below it feeds the low tables and a threshold at or
                                            // above it feeds the high tables, so each charged
                                            // column with an ordinary numeric threshold lands in
                                            // exactly one of them.
                                            if (threshold < ConstantProvider.ohf(112))
                                            {
                                                table = DictionaryGetter2.qgt(splitLowBase, status);
                                                AccumulateTotals(ref table, code, portion);
                                                lowSum += charge;
                                            }
                                            if (threshold >= ConstantProvider.ohf(112))
                                            {
                                                table = DictionaryGetter2.qgt(splitHighBase, status);
                                                AccumulateTotals(ref table, code, portion);
                                                highSum += charge;
                                            }
                                        }
                                    }
                                    // For each status, splitGross receives the item's total
                                    // charge, and splitLow and splitHigh receive the parts of that
                                    // charge that came from low and high columns.
                                    table = DictionaryGetter2.qgt(splitGross, status);
                                    AccumulateTotals(ref table, code, subtotal);
                                    table = DictionaryGetter2.qgt(splitLow, status);
                                    AccumulateTotals(ref table, code, lowSum);
                                    table = DictionaryGetter2.qgt(splitHigh, status);
                                    AccumulateTotals(ref table, code, highSum);
                                    // Codes whose normalized form equals 261070 get a second pass
                                    // over the same columns. It repeats the portion calculation,
                                    // but records the results under subKey in the sub tables
                                    // instead of in the status-keyed split maps, and it adjusts
                                    // each charge by GetChargeDeduction.
                                    if (StringEquality.pmg(CultureTags.NormalizeCulture(code), StringTable.GetString(261070)))
                                    {
                                        string suffix = "";
                                        // subKey joins code, 236971 and the detail's normalized
                                        // 252807 value. Without a detail row the suffix stays
                                        // empty.
                                        string subKey = code;
                                        if (KeyChecker.ppa(detailRow, StringTable.GetString(252807))) suffix = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(252807))));
                                        subKey = StringJoiner.ConcatThree(subKey, StringTable.GetString(236971), suffix);
                                        // subtotal is reset because the first pass left the item's
                                        // charge sum in it. In this pass it is overwritten for
                                        // each charged column.
                                        subtotal = ConstantProvider.ohf(0);
                                        for (int column = ConstantProvider.ohc(19); column < checked(ListCounter.qdr(item) - ConstantProvider.ohc(3)); column = checked(column + ConstantProvider.ohc(3)))
                                        {
                                            string[] keyParts = new string[ConstantProvider.ohc(17)];
                                            keyParts[ConstantProvider.ohc(1)] = entryId;
                                            keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(236971);
                                            keyParts[ConstantProvider.ohc(2)] = itemId;
                                            keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(236971);
                                            int columnIndex = checked(column - ConstantProvider.ohc(19));
                                            keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref columnIndex);
                                            string columnKey = StringJoiner2.pke(keyParts);
                                            // The column value is read again and, in scenario
                                            // layouts, replaced by a fresh scenario result, in the
                                            // same way as in the first pass.
                                            double columnValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(item, column)));
                                            if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                                            {
                                                bool isFirst = ConstantProvider.ohc(1) != 0;
                                                if (ConfigMode == 0) isFirst = ConstantProvider.ohc(3) != 0;
                                                CacheClearer.qgf(scenario);
                                                scenario = scenarios.BuildTertiaryBreakdown(Context, isFirst, columnValue, baseValue, factor, code, memberKey, status, groupLabel, deviceText, ownerKey, flags, categoryLabel, mode, sizeText, kind, lengthOverride);
                                                columnValue = SelfInstanceHolder022.qoj(scenario, StringTable.GetString(255097));
                                            }
                                            double partA = columnValue * (pctA / ConstantProvider.ohf(6));
                                            double partB = columnValue * (pctB / ConstantProvider.ohf(6));
                                            double partC = columnValue * (pctC / ConstantProvider.ohf(6));
                                            double portion = columnValue - partB - partA - partC;
                                            portion = scale * portion;
                                            // The same rule applies here: the
                                            // Context.SectionCounts value must be stored as a
                                            // boxed int.
                                            int divisor = (int)HashtableReader.ppc(Context.SectionCounts, memberKey);
                                            portion = portion / (float)divisor * share;
                                            // subGross receives every column's portion, charged or
                                            // not, so the weighted ratio for 261070 codes uses all
                                            // columns as its base.
                                            AccumulateTotals(ref subGross, subKey, portion);
                                            if (KeyChecker.ppa(Context.ColumnValues, columnKey))
                                            {
                                                double threshold = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Context.ColumnValues, columnKey)));
                                                // Here subtotal holds only this column's value, not
                                                // a running sum. The charge is turned into an amount
                                                // per unit of portion, reduced by GetChargeDeduction for the kind
                                                // and suffix, and then scaled back by the portion. A
                                                // charge of 30 on a portion of 100 with an GetChargeDeduction of
                                                // 0.1 gives (30 / 100 - 0.1) * 100 = 20. An infinite
                                                // result is reset to zero before it is added.
                                                subtotal = tags.CalculateCharge(portion, threshold, pctA, code, ConstantProvider.ohf(0), ConstantProvider.ohf(0), "", "", "", "", "", "", "", StringTable.GetString(236620), ConstantProvider.ohc(1), ConstantProvider.ohc(1));
                                                subtotal /= portion;
                                                subtotal -= tags.GetChargeDeduction(kind, suffix);
                                                subtotal *= portion;
                                                if (InfinityChecker.pur(subtotal)) subtotal = ConstantProvider.ohf(0);
                                                AccumulateTotals(ref subValue, subKey, subtotal);
                                                // As in the first pass, ohf(112) separates low
                                                // thresholds from high ones. Each side records both
                                                // the portion and the adjusted charge, so its ratio
                                                // is charge over portion.
                                                if (threshold < ConstantProvider.ohf(112))
                                                {
                                                    AccumulateTotals(ref lowSubGross, subKey, portion);
                                                    AccumulateTotals(ref lowSubValue, subKey, subtotal);
                                                }
                                                if (threshold >= ConstantProvider.ohf(112))
                                                {
                                                    AccumulateTotals(ref highSubGross, subKey, portion);
                                                    AccumulateTotals(ref highSubValue, subKey, subtotal);
                                                }
                                            }
                                        }
                                    }
                                }
                                // value, multiplier and rate start again here for the item total.
                                // multiplier is set to ohf(1) and is not changed before rate uses
                                // it.
                                value = ConstantProvider.ohf(0);
                                multiplier = ConstantProvider.ohf(1);
                                rate = ConstantProvider.ohf(0);
                                // When Context.LayoutType equals ohc(3) or ohc(2), the item total
                                // is replaced by the scenario's 255097 result, and rate becomes
                                // the scenario's 260936 result times factor. A positive
                                // lengthOverride replaces rate with ohe(108) / lengthOverride
                                // times multiplier.
                                if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                                {
                                    bool isFirst = ConstantProvider.ohc(1) != 0;
                                    if (ConfigMode == 0) isFirst = ConstantProvider.ohc(3) != 0;
                                    value = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(item, checked(ListCounter.qdr(item) - ConstantProvider.ohc(3)))));
                                    CacheClearer.qgf(scenario);
                                    scenario = scenarios.BuildTertiaryBreakdown(Context, isFirst, value, baseValue, factor, code, memberKey, status, groupLabel, deviceText, ownerKey, flags, categoryLabel, mode, sizeText, kind, lengthOverride);
                                    value = SelfInstanceHolder022.qoj(scenario, StringTable.GetString(255097));
                                    rate = SelfInstanceHolder022.qoj(scenario, StringTable.GetString(260936)) * factor;
                                    if (lengthOverride > ConstantProvider.ohe(0)) rate = ConstantProvider.ohe(108) / lengthOverride * multiplier;
                                }
                                else
                                {
                                    // Outside those layouts, rate is computed exactly as scale
                                    // was, including the lengthOverride replacement, so rate and
                                    // scale are equal for the item.
                                    value = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(item, checked(ListCounter.qdr(item) - ConstantProvider.ohc(3)))));
                                    rate = baseValue * ConstantProvider.ohf(127) / (size * size) * multiplier * factor;
                                    if (lengthOverride > ConstantProvider.ohe(0)) rate = ConstantProvider.ohe(108) / lengthOverride;
                                }
                                // In the 236940 mode with Context.UseAlternate, repeatCount comes from
                                // Context.LineCounts for rowKey, defaulting to ohc(1). Otherwise it is
                                // the item's length less ohc(15), the same count passed as the
                                // last argument to the charge.
                                int repeatCount = ConstantProvider.ohc(1);
                                if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)) && Context.UseAlternate)
                                {
                                    if (DictionaryContains.qir(Context.LineCounts, rowKey)) repeatCount = DictionaryReader.qiv(Context.LineCounts, rowKey);
                                    else repeatCount = ConstantProvider.ohc(1);
                                }
                                else repeatCount = checked(ListCounter.qdr(item) - ConstantProvider.ohc(15));
                                // amount is repeatCount times rate. A repeatCount of 3 and a rate
                                // of 2.5 add 7.5 to countRaw for the code.
                                amount = repeatCount * rate;
                                AccumulateValue(ref countRaw, code, amount);
                                // adjusted is the item total times scale, multiplied by ohf(8) for
                                // unit 236819. Its pctA and pctC parts go to shareARaw and
                                // shareCRaw. No pctB part is recorded from it.
                                double adjusted = value * scale;
                                if (StringEquality.pmg(unitCode, StringTable.GetString(236819))) adjusted *= ConstantProvider.ohf(8);
                                other = adjusted * (pctA / ConstantProvider.ohf(6));
                                ratio = adjusted * (pctC / ConstantProvider.ohf(6));
                                AccumulateValue(ref shareARaw, code, other);
                                AccumulateValue(ref shareCRaw, code, ratio);
                                // adjustedRaw receives the same scaled figure, computed again from
                                // value with the unit weight applied before scale.
                                adjusted = value;
                                if (StringEquality.pmg(unitCode, StringTable.GetString(236819))) adjusted *= ConstantProvider.ohf(8);
                                adjusted *= scale;
                                AccumulateValue(ref adjustedRaw, code, adjusted);
                                // From here, value is the gross figure: the item total times
                                // scale, multiplied by ohf(8) for unit 236819. grossRaw records
                                // it, and the three pct parts are taken from it.
                                value *= scale;
                                if (StringEquality.pmg(unitCode, StringTable.GetString(236819))) value *= ConstantProvider.ohf(8);
                                AccumulateValue(ref grossRaw, code, value);
                                // other, amount and ratio are reused to hold the pctA, pctB and
                                // pctC parts of the gross figure. Each part goes to its own table,
                                // and partsRaw receives their sum.
                                other = value * (pctA / ConstantProvider.ohf(6));
                                AccumulateValue(ref partARaw, code, other);
                                amount = value * (pctB / ConstantProvider.ohf(6));
                                AccumulateValue(ref partBRaw, code, amount);
                                ratio = value * (pctC / ConstantProvider.ohf(6));
                                AccumulateValue(ref partCRaw, code, ratio);
                                AccumulateValue(ref partsRaw, code, other + amount + ratio);
                                // value becomes the net figure: gross less the three parts. A
                                // gross of 100 with parts of 10, 20 and 5 leaves 65.
                                value = value - ratio - amount - other;
                                // When SelfInstanceHolder011.qnn of the summed pcts equals ohf(6),
                                // the net is set to ohf(0) outright, whatever the subtraction
                                // left.
                                if (SelfInstanceHolder011.qnn(pctA + pctC + pctB) == ConstantProvider.ohf(6)) value = ConstantProvider.ohf(0);
                                AccumulateValue(ref netRaw, code, value);
                                // Charge allocations are collected only when Context.ReportMode equals
                                // 236940. In other modes, allocations stays empty.
                                if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)))
                                    RuleEvaluator.AllocateCharges(entryId, itemId, code, "", unitCode, multiplier, rate, pctA, pctB, pctC, Context, item, ref allocations, ConstantProvider.ohc(1) != 0);
                                // This net value feeds shareBaseRaw, the status and type buckets,
                                // the kind and group buckets and specialRaw, so each of them can
                                // be set against the same per-code net.
                                AccumulateValue(ref shareBaseRaw, code, value);
                                // statusARaw takes items whose normalized detailA equals 259467 or
                                // 259441. statusBRaw takes detailB values 259433, 236819 or
                                // 259337, and statusCRaw takes only 259337, so every item added to
                                // statusCRaw is also added to statusBRaw.
                                if (StringEquality.pmg(InputValidator.opf(detailA), StringTable.GetString(259467)) || StringEquality.pmg(InputValidator.opf(detailA), StringTable.GetString(259441)))
                                    AccumulateValue(ref statusARaw, code, value);
                                if (StringEquality.pmg(InputValidator.opf(detailB), StringTable.GetString(259433)) || StringEquality.pmg(InputValidator.opf(detailB), StringTable.GetString(236819)) || StringEquality.pmg(InputValidator.opf(detailB), StringTable.GetString(259337)))
                                    AccumulateValue(ref statusBRaw, code, value);
                                if (StringEquality.pmg(InputValidator.opf(detailB), StringTable.GetString(259337)))
                                    AccumulateValue(ref statusCRaw, code, value);
                                // typeRaw takes items whose normalized detailC matches one of the
                                // ten listed values.
                                if (StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(237235)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(237261)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(237239)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(236837)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(199669)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(236833)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(236880)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(199537)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(199496)) || StringEquality.pmg(InputValidator.opf(detailC), StringTable.GetString(199392)))
                                    AccumulateValue(ref typeRaw, code, value);
                                // firstKinds lists 237235, 237261, 199669 and 199537, and
                                // secondKinds lists 237239, 236880 and 236839. 236833 joins the
                                // first list, and 236837 the second, only in the 236940 mode with
                                // Context.UseAlternate.
                                bool firstKinds = StringEquality.pmg(kind, StringTable.GetString(237235)) || StringEquality.pmg(kind, StringTable.GetString(237261)) || StringEquality.pmg(kind, StringTable.GetString(199669)) || StringEquality.pmg(kind, StringTable.GetString(199537))
                                    || (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)) && StringEquality.pmg(kind, StringTable.GetString(236833)) && Context.UseAlternate);
                                bool secondKinds = StringEquality.pmg(kind, StringTable.GetString(237239)) || StringEquality.pmg(kind, StringTable.GetString(236880)) || StringEquality.pmg(kind, StringTable.GetString(236839))
                                    || (StringEquality.pmg(kind, StringTable.GetString(236837)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)) && Context.UseAlternate);
                                if (firstKinds) AccumulateValue(ref kindARaw, code, value);
                                if (secondKinds) AccumulateValue(ref kindBRaw, code, value);
                                // In the 236940 mode with Context.UseAlternate, special comes from the
                                // Context.Overrides setting for this item's 199305 key. Otherwise, items
                                // below level ohc(52) are special when the kind passes pho against
                                // both 199669 and 236880. Items at or above that level are special
                                // only for kinds 199537 and 236839. Known aliases never add to
                                // specialRaw.
                                bool special;
                                if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)) && Context.UseAlternate)
                                    special = StringEquality.pmg(ConfigReader.qhb(Context.Overrides, FormatJoiner.phc(entryId, StringTable.GetString(236971), itemId, StringTable.GetString(199305))), StringTable.GetString(199280));
                                else if (level < ConstantProvider.ohc(52) && StringComparer2.pho(kind, StringTable.GetString(199669)) && StringComparer2.pho(kind, StringTable.GetString(236880)))
                                    special = true;
                                else if (level < ConstantProvider.ohc(52))
                                    special = false;
                                else
                                    special = StringEquality.pmg(kind, StringTable.GetString(199537)) || StringEquality.pmg(kind, StringTable.GetString(236839));
                                if (special && !CultureTags.IsKnownAlias(code)) AccumulateValue(ref specialRaw, code, value);
                                // Because of the else, an item that satisfies both lists goes only
                                // to groupARaw, while kindARaw and kindBRaw above can both receive
                                // it.
                                if (firstKinds) AccumulateValue(ref groupARaw, code, value);
                                else if (secondKinds) AccumulateValue(ref groupBRaw, code, value);
                                // rate is recorded in three ways. rateSums takes it as it is, for
                                // the whole call. memberRateRaw feeds rateShare through typedCount
                                // and share. rateRaw is folded into rateTotals with itemDivisor
                                // and memberTotal.
                                AccumulateTotals(ref rateSums, code, rate);
                                AccumulateValue(ref memberRateRaw, code, rate);
                                AccumulateValue(ref rateRaw, code, rate);
                                // adjustedNetRaw recomputes a net from the raw item total, not
                                // from the scenario's 255097 result, and without the qnn override.
                                // In scenario layouts, or when the pcts are fully allocated, it
                                // can therefore differ from netRaw. Their ratio is written per
                                // code at the end.
                                value = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(item, checked(ListCounter.qdr(item) - ConstantProvider.ohc(3)))));
                                value *= scale;
                                if (StringEquality.pmg(unitCode, StringTable.GetString(236819))) value *= ConstantProvider.ohf(8);
                                other = value * (pctA / ConstantProvider.ohf(6));
                                amount = value * (pctB / ConstantProvider.ohf(6));
                                ratio = value * (pctC / ConstantProvider.ohf(6));
                                value = value - ratio - amount - other;
                                AccumulateValue(ref adjustedNetRaw, code, value);
                            }
                            else
                            {
                                // Excluded items add only an alternative rate. They always do so
                                // when Context.ReportMode equals 255437. In the 236940 mode, they do so
                                // when Context.UseAlternate is off or the kind is 236833.
                                bool useAltRate = StringEquality.pmg(Context.ReportMode, StringTable.GetString(255437));
                                if (!useAltRate)
                                {
                                    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)) && StringEquality.pmg(kind, StringTable.GetString(236833)) && Context.UseAlternate)
                                        useAltRate = true;
                                    else
                                        useAltRate = StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)) && !Context.UseAlternate;
                                }
                                if (useAltRate)
                                {
                                    value = ConstantProvider.ohf(0);
                                    multiplier = ConstantProvider.ohf(1);
                                    altRate = ConstantProvider.ohf(0);
                                    // Here the scenario is used only when Context.LayoutType equals
                                    // ohc(142), a different test from the included branch, and the
                                    // unit weight is applied to value before the scenario call.
                                    // The non-scenario alternative rate leaves out multiplier and
                                    // factor.
                                    if (Context.LayoutType == ConstantProvider.ohc(142))
                                    {
                                        bool isFirst = ConstantProvider.ohc(1) != 0;
                                        if (ConfigMode == 0) isFirst = ConstantProvider.ohc(3) != 0;
                                        value = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(item, checked(ListCounter.qdr(item) - ConstantProvider.ohc(3)))));
                                        if (StringEquality.pmg(unitCode, StringTable.GetString(236819))) value *= ConstantProvider.ohf(8);
                                        CacheClearer.qgf(scenario);
                                        scenario = scenarios.BuildTertiaryBreakdown(Context, isFirst, value, baseValue, factor, code, memberKey, status, groupLabel, deviceText, ownerKey, flags, categoryLabel, mode, sizeText, kind, lengthOverride);
                                        altRate = SelfInstanceHolder022.qoj(scenario, StringTable.GetString(260936));
                                        if (lengthOverride > ConstantProvider.ohe(0)) altRate = ConstantProvider.ohe(108) / lengthOverride;
                                    }
                                    else
                                    {
                                        altRate = baseValue * ConstantProvider.ohf(127) / (size * size);
                                        if (lengthOverride > ConstantProvider.ohe(0)) altRate = ConstantProvider.ohe(108) / lengthOverride;
                                    }
                                    // altRateRaw is the only table an excluded item adds to. Its
                                    // folded total is later set against rateShare as a share of
                                    // the combined rate.
                                    AccumulateValue(ref altRateRaw, code, altRate);
                                }
                            }
                        }
                    }
                    else if (StringEquality.pmg(entryType, StringTable.GetString(259337)))
                    {
                        // For 259337 entries, countB counts the detail rows that pass the PrimaryKeys and
                        // SecondaryKeys tests. A detail row is dropped by the minimum-size filter only when
                        // its size is above ohe(0). Rows whose size parses to ohe(0) or less are
                        // therefore never dropped by that filter.
                        query = StringJoiner.ConcatThree(StringTable.GetString(236792), entryId, StringTable.GetString(237124));
                        if (QueryRunner.LoadOrders(ref rows, query, "", ConstantProvider.ohc(1) != 0))
                        {
                            // Each detail row of a 259337 entry is first tested on its own 237075
                            // field, together with the rowKey form, against Context.PrimaryKeys
                            // and Context.SecondaryKeys. It is then tested on its 236991 size
                            // against the minimum for its 237001 code.
                            for (int detailIndex = ConstantProvider.ohc(1); detailIndex < ListCounter.qdr(rows); detailIndex = checked(detailIndex + ConstantProvider.ohc(3)))
                            {
                                detailRow = (Hashtable)ListAccess.qdb(rows, detailIndex);
                                if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(237075))), StringTable.GetString(236837)) && !ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(entryId, StringTable.GetString(236971), itemId))) continue;
                                if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(237075))), StringTable.GetString(236833)) && !ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(entryId, StringTable.GetString(236971), itemId))) continue;
                                sizeText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(236991)));
                                string detailCode = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(237001)));
                                if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, deviceText), StringTable.GetString(236942)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)))
                                {
                                    if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(detailCode)))
                                    {
                                        string minimumText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(detailCode)), StringTable.GetString(236937)));
                                        if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumText) && NumberParser2.ParseFloat(sizeText) > ConstantProvider.ohe(0)) continue;
                                    }
                                }
                                else if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(detailCode)))
                                {
                                    string minimumText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(detailCode)), StringTable.GetString(236937)));
                                    if (NumberParser2.ParseFloat(sizeText) < NumberParser2.ParseFloat(minimumText) && NumberParser2.ParseFloat(sizeText) > ConstantProvider.ohe(0)) continue;
                                }
                                // countB is not reset per entry, so it sums the passing rows over
                                // all 259337 entries of the member.
                                countB = checked(countB + ConstantProvider.ohc(3));
                            }
                        }
                    }
                    // When Context.ReportMode equals 255437, records are processed for every joined
                    // entry, typed or not.
                    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(255437)))
                    {
                        // The three ProcessRecords calls differ only in the filter and in the Raw
                        // table they fill. In the 255437 mode they run for each joined entry,
                        // after any item valuation.
                        ProcessRecords(Context.FirstGroupFilter, ref recordsARaw, entryId, entryType, memberKey, groupLabel, deviceText, ownerKey, classText, unitCode, baseValue, lengthOverride);
                        ProcessRecords(Context.SecondGroupFilter, ref recordsBRaw, entryId, entryType, memberKey, groupLabel, deviceText, ownerKey, classText, unitCode, baseValue, lengthOverride);
                        ProcessRecords(Context.ThirdGroupFilter, ref recordsCRaw, entryId, entryType, memberKey, groupLabel, deviceText, ownerKey, classText, unitCode, baseValue, lengthOverride);
                    }
                }
            }
            // Folding divides each Raw figure by itemDivisor, multiplies it by memberTotal and by
            // share / memberTotal, and adds the result to its Totals table. A raw 120 with
            // itemDivisor 4, memberTotal 10 and share 0.5 gives 120 / 4 * 10 * (0.5 / 10) = 1.5.
            // Every fold that follows uses this formula unless another divisor is stated.
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(grossRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref grossTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref netTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedNetRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedNetRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref adjustedNetTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            // adjustedNetRaw, groupARaw, groupBRaw, rateRaw, shareARaw and shareCRaw are reset
            // right after their fold. The remaining Raw tables are reset together after the
            // allocation step, still before the next member begins.
            HashtableClearer.qev(adjustedNetRaw);
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(groupARaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupARaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref groupATotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableClearer.qev(groupARaw);
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(groupBRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref groupBTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableClearer.qev(groupBRaw);
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(kindARaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(kindARaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref kindATotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(kindBRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(kindBRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref kindBTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(recordsARaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordsARaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref recordsATotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(recordsBRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordsBRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref recordsBTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(recordsCRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordsCRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref recordsCTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(countRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref countTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(rateRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref rateTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableClearer.qev(rateRaw);
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(shareARaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareARaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref shareATotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableClearer.qev(shareARaw);
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(shareCRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref shareCTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableClearer.qev(shareCRaw);
            // specialRaw is folded only in the 236940 mode, and only by typedCount and share,
            // without itemDivisor or memberTotal. Resetting it here keeps the shareBase fold below
            // from adding it to specialTotals in that mode.
            if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)))
            {
                keys = EnumeratorFactory.qbz(EnumerableSource.qbx(specialRaw));
                try
                {
                    while (EnumeratorMover.opj(keys))
                    {
                        string name = (string)EnumeratorCurrent2.pei(keys);
                        amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialRaw, name))) / typedCount * share;
                        AccumulateTotals(ref specialScaled, name, amount);
                    }
                }
                finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
                HashtableClearer.qev(specialRaw);
            }
            // The shareBase fold turns each code's net into weighted = net / typedCount * share.
            // Each bucket then receives the same fraction of weighted that it held of the net.
            // With a net of 200, a statusA value of 50, typedCount 4 and share 0.5, weighted is 25
            // and statusA adds 50 / 200 * 25 = 6.25.
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(shareBaseRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareBaseRaw, name)));
                    other = amount / typedCount;
                    double weighted = other * share;
                    if (KeyChecker.ppa(statusARaw, name))
                    {
                        double statusA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(statusARaw, name))) / amount * weighted;
                        AccumulateTotals(ref statusATotals, name, statusA);
                    }
                    if (KeyChecker.ppa(statusBRaw, name))
                    {
                        double statusB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(statusBRaw, name))) / amount * weighted;
                        AccumulateTotals(ref statusBTotals, name, statusB);
                    }
                    if (KeyChecker.ppa(statusCRaw, name))
                    {
                        double statusC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(statusCRaw, name))) / amount * weighted;
                        AccumulateTotals(ref statusCTotals, name, statusC);
                    }
                    if (KeyChecker.ppa(typeRaw, name))
                    {
                        double typeValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(typeRaw, name))) / amount * weighted;
                        AccumulateTotals(ref typeTotals, name, typeValue);
                    }
                    if (KeyChecker.ppa(specialRaw, name))
                    {
                        double specialValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialRaw, name))) / amount * weighted;
                        AccumulateTotals(ref specialTotals, name, specialValue);
                    }
                    // shareBaseTotals is the denominator of the status, type and non-236940
                    // special ratios, so those buckets and their base are weighted the same way.
                    AccumulateTotals(ref shareBaseTotals, name, weighted);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableClearer.qev(statusARaw);
            HashtableClearer.qev(statusBRaw);
            HashtableClearer.qev(statusCRaw);
            HashtableClearer.qev(typeRaw);
            HashtableClearer.qev(specialRaw);
            HashtableClearer.qev(shareBaseRaw);
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(partARaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partARaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref partATotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(partCRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partCRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref partCTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(partBRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partBRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref partBTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(partsRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partsRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref partsTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref adjustedTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedRaw, name))) / itemDivisor * memberTotal * (share / memberTotal);
                    AccumulateTotals(ref adjustedValues, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            // rateShare and altRateTotals are both folded by dividing by typedCount and
            // multiplying by share, with no itemDivisor or memberTotal.
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(memberRateRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(memberRateRaw, name))) / typedCount;
                    amount *= share;
                    AccumulateTotals(ref rateShare, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableClearer.qev(memberRateRaw);
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(altRateRaw));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateRaw, name))) / typedCount;
                    amount *= share;
                    AccumulateTotals(ref altRateTotals, name, amount);
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableClearer.qev(altRateRaw);
            if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)))
            {
                // CurrentText holds each column name from Columns in turn. For every allocation
                // key, that column's value is folded with the Raw-table formula and added into
                // scaledAllocations. An allocation key seen for the first time gets an inner map
                // from DictionaryFactory.qcz.
                for (int columnIndex = ConstantProvider.ohc(1); columnIndex < ListCounter.qdr(Columns); columnIndex = checked(columnIndex + ConstantProvider.ohc(3)))
                {
                    CurrentText = ObjectToString.ovo(ListAccess.qdb(Columns, columnIndex));
                    SortedDictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator allocationEnum = allocations.Keys.GetEnumerator();
                    try
                    {
                        while (EnumeratorAdvanceValue.sxb(ref allocationEnum))
                        {
                            string allocationKey = CurrentKeyReader.swx(ref allocationEnum);
                            Dictionary<string, float> source = allocations[allocationKey];
                            if (!SelfInstanceHolder016.qnx(scaledAllocations, allocationKey)) scaledAllocations.Add(allocationKey, DictionaryFactory.qcz());
                            if (ContainsCheck.qhr(source, CurrentText))
                            {
                                float portionValue = DictionaryGetter.qdn(source, CurrentText);
                                portionValue = portionValue / itemDivisor * memberTotal * (share / memberTotal);
                                Dictionary<string, float> target = scaledAllocations[allocationKey];
                                if (ContainsCheck.qhr(target, CurrentText))
                                    DictionarySetValue.qdp(target, CurrentText, DictionaryGetter.qdn(target, CurrentText) + portionValue);
                                else
                                    DictionarySetter.qdj(target, CurrentText, portionValue);
                            }
                        }
                    }
                    finally { allocationEnum.Dispose(); }
                }
            }
            // IndexSetter.sxd is applied to allocations after they are folded and before the next
            // member's charges are allocated.
            IndexSetter.sxd(allocations);
            // The remaining Raw tables are reset here, so the next member starts from empty
            // tables. The folded values stay in the Totals tables.
            HashtableClearer.qev(grossRaw);
            HashtableClearer.qev(netRaw);
            HashtableClearer.qev(kindARaw);
            HashtableClearer.qev(kindBRaw);
            HashtableClearer.qev(partARaw);
            HashtableClearer.qev(partCRaw);
            HashtableClearer.qev(partBRaw);
            HashtableClearer.qev(partsRaw);
            HashtableClearer.qev(adjustedRaw);
            HashtableClearer.qev(countRaw);
            HashtableClearer.qev(recordsARaw);
            HashtableClearer.qev(recordsBRaw);
            HashtableClearer.qev(recordsCRaw);
            // The member's average weight is matchWeight / matchCount when matchCount is above
            // ohc(1), and otherwise weightTotal over typedCount plus untypedCount. It is
            // multiplied by share and recorded under 200266. A matchWeight of 12 with a matchCount
            // of 3 and share 0.5 adds 2.
            if (matchCount > ConstantProvider.ohc(1))
                amount = (float)matchWeight / (float)matchCount;
            else
                amount = weightTotal / ((float)typedCount + (float)untypedCount);
            amount *= share;
            AccumulateValue(ref averageRaw, StringTable.GetString(200266), amount);
            // matchWeight, weight and matchCount are reset after use, so the next member's matches
            // start fresh.
            matchWeight = ConstantProvider.ohc(1);
            weight = ConstantProvider.ohc(1);
            matchCount = ConstantProvider.ohc(1);
        }
        // ConfigMode advances only after every member has been valued, so ConfigMode - ohc(3)
        // picks the same group for every member of this call.
        ConfigMode = checked(ConfigMode + ConstantProvider.ohc(3));
        // groupTotal is the float copy of the summed shares. It divides the 196975, kind,
        // adjusted-net, average, rate-share and rate-sum outputs.
        groupTotal = CurrentValue;
        // Context.TitlePrinter.gqa receives CurrentGroup by ref before any of the tables below are written
        // into it.
        Context.TitlePrinter.gqa(ref CurrentGroup);

        // Each output below is built in a fresh Hashtable whose values are boxed through
        // SelfInstanceHolder020.qof. The table is then stored in CurrentGroup under its
        // StringTable key.
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(grossTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossTotals, name)));
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(197401), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(197238), table);
        // The 196975 table repeats the net totals divided by groupTotal. A net of 3 with a
        // groupTotal of 0.75 gives an entry of 4.
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name))) / groupTotal;
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(196975), table);
        // groupATotals and groupBTotals are written without division by groupTotal, unlike the
        // kind tables that follow.
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(groupATotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupATotals, name)));
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(196758), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(groupBTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBTotals, name)));
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(196637), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(kindATotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(kindATotals, name))) / groupTotal;
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(196621), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(kindBTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(kindBTotals, name))) / groupTotal;
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(198633), table);
        // The groupTotal divisions cancel, so each entry is the net total over the adjusted net
        // total, times ohf(6). A net of 30 against an adjusted net of 40 gives 0.75 times ohf(6).
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedNetTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedNetTotals, name))) / groupTotal;
                other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name))) / groupTotal;
                ratio = other / amount * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(198561), table);

        if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)))
        {
            // allocationSnapshot is filled from bos.sxh applied to each inner map of
            // scaledAllocations. This happens before the percent pass below rewrites
            // scaledAllocations.
            SortedDictionary<string, Dictionary<string, float>> allocationSnapshot = NestedMapFactory.swr();
            SortedDictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator allocationEnum = scaledAllocations.Keys.GetEnumerator();
            try
            {
                while (EnumeratorAdvanceValue.sxb(ref allocationEnum))
                {
                    string allocationKey = CurrentKeyReader.swx(ref allocationEnum);
                    allocationSnapshot.Add(allocationKey, bos.sxh(scaledAllocations[allocationKey]));
                }
            }
            finally { allocationEnum.Dispose(); }
            // For each column, every allocation becomes percent = current / net total of the
            // column, times ohe(34). It is rounded by formatting with 198404 and parsing back,
            // then written into scaledAllocations. A net total not above ohe(0) leaves percent at
            // ohe(0) before rounding. The largest percent is remembered; on a tie, the key that
            // StringComparer.sxj ranks below ohc(1) against the current maxKey takes over.
            for (int columnIndex = ConstantProvider.ohc(1); columnIndex < ListCounter.qdr(Columns); columnIndex = checked(columnIndex + ConstantProvider.ohc(3)))
            {
                CurrentText = ObjectToString.ovo(ListAccess.qdb(Columns, columnIndex));
                float columnSum = ConstantProvider.ohe(0);
                float maxValue = ConstantProvider.ohe(0);
                string maxKey = "";
                allocationEnum = scaledAllocations.Keys.GetEnumerator();
                try
                {
                    while (EnumeratorAdvanceValue.sxb(ref allocationEnum))
                    {
                        string allocationKey = CurrentKeyReader.swx(ref allocationEnum);
                        Dictionary<string, float> values = scaledAllocations[allocationKey];
                        if (ContainsCheck.qhr(values, CurrentText))
                        {
                            float current = DictionaryGetter.qdn(values, CurrentText);
                            float netValue = (float)NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, CurrentText)));
                            float percent = ConstantProvider.ohe(0);
                            if (netValue > ConstantProvider.ohe(0)) percent = current / netValue * ConstantProvider.ohe(34);
                            percent = NumberParser2.ParseFloat(FloatFormatter.qen(ref percent, StringTable.GetString(198404)));
                            DictionarySetValue.qdp(values, CurrentText, percent);
                            if (percent > maxValue)
                            {
                                maxKey = allocationKey;
                                maxValue = percent;
                            }
                            else if (percent == maxValue && StringComparer.sxj(allocationKey, maxKey) < ConstantProvider.ohc(1))
                            {
                                maxKey = allocationKey;
                                maxValue = percent;
                            }
                            columnSum += percent;
                        }
                    }
                }
                finally { allocationEnum.Dispose(); }
                // If the rounded column sum is above ohf(6), ohe(15) is taken off the largest
                // entry. It is taken off again when the rounded sum, less ohf(1), is still above
                // ohf(6). A sum below ohf(6) but above ohf(0) gets ohe(15) added in the same way.
                // Only maxKey's entry changes; columnSum itself is not recomputed.
                if (Rounder.qih(columnSum, ConstantProvider.ohc(1)) > ConstantProvider.ohf(6))
                {
                    Dictionary<string, float> topValues = scaledAllocations[maxKey];
                    DictionarySetValue.qdp(topValues, CurrentText, maxValue - ConstantProvider.ohe(15));
                    if (Rounder.qih(columnSum, ConstantProvider.ohc(1)) - ConstantProvider.ohf(1) > ConstantProvider.ohf(6))
                        DictionarySetValue.qdp(topValues, CurrentText, DictionaryGetter.qdn(topValues, CurrentText) - ConstantProvider.ohe(15));
                }
                else if (Rounder.qih(columnSum, ConstantProvider.ohc(1)) < ConstantProvider.ohf(6) && Rounder.qih(columnSum, ConstantProvider.ohc(1)) > ConstantProvider.ohf(0))
                {
                    Dictionary<string, float> topValues = scaledAllocations[maxKey];
                    DictionarySetValue.qdp(topValues, CurrentText, maxValue + ConstantProvider.ohe(15));
                    if (Rounder.qih(columnSum + ConstantProvider.ohe(15), ConstantProvider.ohc(1)) < ConstantProvider.ohf(6) && Rounder.qih(columnSum, ConstantProvider.ohc(1)) > ConstantProvider.ohf(0))
                        DictionarySetValue.qdp(topValues, CurrentText, DictionaryGetter.qdn(topValues, CurrentText) + ConstantProvider.ohe(15));
                }
            }
            // CurrentGroup receives a new outer Dictionary copied from scaledAllocations. Its
            // inner maps are the same objects as in scaledAllocations.
            HashtableWriter.qbp(CurrentGroup, StringTable.GetString(198383), new Dictionary<string, Dictionary<string, float>>(scaledAllocations));
            // Unless Context.dtx.ebz is set, each snapshot value is recomputed as the column's net
            // total times its corrected percent over ohe(34), so the amounts follow the corrected
            // percents. When ebz is set, the snapshot keeps the values that bos.sxh returned.
            for (int columnIndex = ConstantProvider.ohc(1); columnIndex < ListCounter.qdr(Columns); columnIndex = checked(columnIndex + ConstantProvider.ohc(3)))
            {
                CurrentText = ObjectToString.ovo(ListAccess.qdb(Columns, columnIndex));
                allocationEnum = allocationSnapshot.Keys.GetEnumerator();
                try
                {
                    while (EnumeratorAdvanceValue.sxb(ref allocationEnum))
                    {
                        string allocationKey = CurrentKeyReader.swx(ref allocationEnum);
                        Dictionary<string, float> snapshotValues = allocationSnapshot[allocationKey];
                        Dictionary<string, float> scaledValues = scaledAllocations[allocationKey];
                        if (ContainsCheck.qhr(snapshotValues, CurrentText))
                        {
                            float snapshotValue = DictionaryGetter.qdn(snapshotValues, CurrentText);
                            if (!Context.dtx.ebz)
                            {
                                float percent = DictionaryGetter.qdn(scaledValues, CurrentText);
                                snapshotValue = (float)NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, CurrentText))) * (percent / ConstantProvider.ohe(34));
                            }
                            DictionarySetValue.qdp(snapshotValues, CurrentText, snapshotValue);
                        }
                    }
                }
                finally { allocationEnum.Dispose(); }
            }
            HashtableWriter.qbp(CurrentGroup, StringTable.GetString(198365), new Dictionary<string, Dictionary<string, float>>(allocationSnapshot));
        }

        table = HashtableFactory.qer();
        Hashtable partCShare = HashtableFactory.qer();
        // This block runs only when netTotals has a 198283 entry. Each code's net is then divided
        // by that entry and multiplied by ohf(6). The part tables are also rewritten as ratios:
        // pctA, pctB and parts against gross, and pctC against net. Without the 198283 entry,
        // those tables are written without ratios.
        if (KeyChecker.ppa(netTotals, StringTable.GetString(198283)))
        {
            amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, StringTable.GetString(198283))));
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                    ratio = other / amount;
                    ratio *= ConstantProvider.ohf(6);
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                    if (KeyChecker.ppa(partATotals, name))
                    {
                        other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partATotals, name)));
                        ratio = other / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossTotals, name)));
                        ratio *= ConstantProvider.ohf(6);
                        HashtableWriter2.pfw(partARaw, name, SelfInstanceHolder020.qof(ref ratio));
                    }
                    if (KeyChecker.ppa(partCTotals, name))
                    {
                        // The pctC ratio is computed twice the same way, once into partCRaw and
                        // once into partCShare. For pctC only, results caught by
                        // SelfInstanceHolder018.qob or InfinityChecker.pur are reset to ohf(0).
                        other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partCTotals, name)));
                        ratio = other / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                        ratio *= ConstantProvider.ohf(6);
                        if (SelfInstanceHolder018.qob(ratio) || InfinityChecker.pur(ratio)) ratio = ConstantProvider.ohf(0);
                        HashtableWriter2.pfw(partCRaw, name, SelfInstanceHolder020.qof(ref ratio));
                        double netValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                        other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partCTotals, name)));
                        ratio = other / netValue;
                        ratio *= ConstantProvider.ohf(6);
                        if (SelfInstanceHolder018.qob(ratio) || InfinityChecker.pur(ratio)) ratio = ConstantProvider.ohf(0);
                        HashtableWriter.qbp(partCShare, name, SelfInstanceHolder020.qof(ref ratio));
                    }
                    if (KeyChecker.ppa(partBTotals, name))
                    {
                        other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partBTotals, name)));
                        ratio = other / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossTotals, name)));
                        ratio *= ConstantProvider.ohf(6);
                        HashtableWriter2.pfw(partBRaw, name, SelfInstanceHolder020.qof(ref ratio));
                    }
                    if (KeyChecker.ppa(partsTotals, name))
                    {
                        other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(partsTotals, name)));
                        ratio = other / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossTotals, name)));
                        ratio *= ConstantProvider.ohf(6);
                        HashtableWriter2.pfw(partsRaw, name, SelfInstanceHolder020.qof(ref ratio));
                    }
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(198172), table);
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(202687), partARaw);
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(202542), partCRaw);
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(202506), partCShare);
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(212201), partBRaw);
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(216576), partsRaw);

        // Each code's alternative-rate share is altRate / (altRate + rateShare) times ohf(6). An
        // altRate of 1 against a rateShare of 3 gives 0.25 times ohf(6). Codes with no alternative
        // rate do not appear in this table.
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(altRateTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = ConstantProvider.ohf(0);
                other = ConstantProvider.ohf(0);
                // Both reads are guarded by key checks. A missing rateShare leaves other at ohf(0)
                // before altRate is added to it.
                if (KeyChecker.ppa(altRateTotals, name)) amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateTotals, name)));
                if (KeyChecker.ppa(rateShare, name)) other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateShare, name)));
                other += amount;
                ratio = amount / other * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(216281), table);
        table = HashtableFactory.qer();
        // The status ratios divide each bucket's total by the code's shareBaseTotals value, times
        // ohf(6).
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(statusATotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(statusATotals, name)));
                other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareBaseTotals, name)));
                ratio = amount / other * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(216165), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(statusBTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(statusBTotals, name)));
                other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareBaseTotals, name)));
                ratio = amount / other * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(213450), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(statusCTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(statusCTotals, name)));
                other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareBaseTotals, name)));
                ratio = amount / other * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(213435), table);
        // The 213425 table holds the type ratio and the 213407 table holds the raw type total,
        // both keyed by code.
        table = HashtableFactory.qer();
        subTable = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(typeTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(typeTotals, name)));
                other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareBaseTotals, name)));
                ratio = amount / other * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                HashtableWriter.qbp(subTable, name, (object)amount);
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(213425), table);
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(213407), subTable);

        // In the 236940 mode, every code of netTotals gets an entry. Codes 213311 and 198283, and
        // non-alias codes that pass pho against 198283, get specialScaled over net times ohf(6),
        // with amount left at ohf(0) when specialScaled lacks the code. Every other code gets the
        // fixed string 213249.
        if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)))
        {
            table = HashtableFactory.qer();
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    if (StringEquality.pmg(name, StringTable.GetString(213311)) || StringEquality.pmg(name, StringTable.GetString(198283)) || (!CultureTags.IsKnownAlias(name) && StringComparer2.pho(name, StringTable.GetString(198283))))
                    {
                        amount = ConstantProvider.ohf(0);
                        if (KeyChecker.ppa(specialScaled, name)) amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialScaled, name)));
                        other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                        ratio = amount / other * ConstantProvider.ohf(6);
                        HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                    }
                    else
                    {
                        HashtableWriter.qbp(table, name, StringTable.GetString(213249));
                    }
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableWriter.qbp(CurrentGroup, StringTable.GetString(213204), table);
        }
        else
        {
            // Outside the 236940 mode, each specialTotals code is divided by the 213311 entry of
            // shareBaseTotals, not by its own shareBase value.
            table = HashtableFactory.qer();
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(specialTotals));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialTotals, name)));
                    other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareBaseTotals, StringTable.GetString(213311))));
                    ratio = amount / other * ConstantProvider.ohf(6);
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
            HashtableWriter.qbp(CurrentGroup, StringTable.GetString(213204), table);
        }
        table = HashtableFactory.qer();
        // The summed average weight is divided by groupTotal and stored under 198283 only. If no
        // member reached the average step, the table stays empty.
        if (KeyChecker.ppa(averageRaw, StringTable.GetString(200266)))
        {
            amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(averageRaw, StringTable.GetString(200266))));
            amount /= groupTotal;
            HashtableWriter.qbp(table, StringTable.GetString(198283), SelfInstanceHolder020.qof(ref amount));
        }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214931), table);
        table = HashtableFactory.qer();
        // rateBase is rateShare over groupTotal, and multiplying it by groupTotal again cancels
        // that division, so each entry is the code's net total over its rateShare total.
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                double rateBase = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateShare, name))) / groupTotal;
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name))) / (rateBase * groupTotal);
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214873), table);
        table = HashtableFactory.qer();
        // rateSums holds the item rates summed across members without weighting, and each is
        // divided by groupTotal.
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(rateSums));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateSums, name))) / groupTotal;
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214779), table);
        table = HashtableFactory.qer();
        // In the 236940 mode with Context.UseAlternate, the values stored in Context.GroupValues under scopeLabel
        // are summed over members in matchedKeys only. Each code's net total is then divided by
        // that sum, and a code without a net total gets ohf(0) over the sum. scopeLabel is set the
        // same way for every member of one call.
        if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(236940)) && Context.UseAlternate)
        {
            subTable = HashtableFactory.qer();
            var scopeEnum = Context.GroupValues.Keys.GetEnumerator();
            try
            {
                while (DoubleKeyMover.sxv(ref scopeEnum))
                {
                    string scopeKey = DoubleKeyReader.sxr(ref scopeEnum);
                    if (KeyExists2.qgx(matchedKeys, scopeKey) && DictionaryValueMatches.sxt(Context.GroupValues[scopeKey], scopeLabel))
                    {
                        // Each GroupValues[scopeKey][scopeLabel] entry is a Dictionary<string,
                        // double>. Each of its values is recorded in subTable under its own key,
                        // so subTable ends with per-key sums over the matched members.
                        Dictionary<string, double>.KeyCollection.Enumerator valueEnum = SelfInstanceHolder154.qyn(SelfInstanceHolder153.qyl(Context.GroupValues[scopeKey][scopeLabel]));
                        try
                        {
                            while (SelfInstanceHolder156.qyr(ref valueEnum))
                            {
                                string valueKey = SelfInstanceHolder155.qyp(ref valueEnum);
                                double scopeValue = SelfInstanceHolder022.qoj(Context.GroupValues[scopeKey][scopeLabel], valueKey);
                                AccumulateValue(ref subTable, valueKey, scopeValue);
                            }
                        }
                        finally { valueEnum.Dispose(); }
                    }
                }
            }
            finally { scopeEnum.Dispose(); }
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(subTable));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    // The summed scope value is read back with ParseFloat, so it is used at float
                    // precision.
                    double scopeTotal = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(subTable, name)));
                    ratio = ConstantProvider.ohf(0);
                    if (KeyChecker.ppa(netTotals, name)) ratio = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                    other = ratio / scopeTotal;
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref other));
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        }
        else
        {
            // Outside the 236940 mode with Context.UseAlternate, the per-count figure is the adjusted value
            // less its pctA and pctC parts, divided by the folded repeat-count total.
            keys = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedTotals));
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string name = (string)EnumeratorCurrent2.pei(keys);
                    // For example, an adjusted value of 100 with a shareA of 10, a shareC of 5 and
                    // a count total of 17 gives (100 - 10 - 5) / 17 = 5.
                    double countValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countTotals, name)));
                    double adjustedValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedValues, name)));
                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareATotals, name)));
                    ratio = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCTotals, name)));
                    adjustedValue = (adjustedValue - amount - ratio) / countValue;
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref adjustedValue));
                }
            }
            finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214733), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(countTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                // Each entry is countTotals over rateTotals. For a single item this equals its
                // repeatCount, because countRaw held repeatCount times rate and both tables were
                // folded with the same weights.
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countTotals, name)));
                other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals, name)));
                ratio = amount / other;
                HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214628), table);
        table = HashtableFactory.qer();
        // Each of the three record ratios is a code's records total over its net total, times
        // ohf(6). It is written only for codes found in both tables, and results caught by
        // SelfInstanceHolder018.qob or InfinityChecker.pur become ohf(0).
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                if (KeyChecker.ppa(recordsATotals, name))
                {
                    other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordsATotals, name)));
                    ratio = other / amount * ConstantProvider.ohf(6);
                    if (SelfInstanceHolder018.qob(ratio) || InfinityChecker.pur(ratio)) ratio = ConstantProvider.ohf(0);
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214605), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                if (KeyChecker.ppa(recordsBTotals, name))
                {
                    other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordsBTotals, name)));
                    ratio = other / amount * ConstantProvider.ohf(6);
                    if (SelfInstanceHolder018.qob(ratio) || InfinityChecker.pur(ratio)) ratio = ConstantProvider.ohf(0);
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214554), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, name)));
                if (KeyChecker.ppa(recordsCTotals, name))
                {
                    other = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordsCTotals, name)));
                    ratio = other / amount * ConstantProvider.ohf(6);
                    if (SelfInstanceHolder018.qob(ratio) || InfinityChecker.pur(ratio)) ratio = ConstantProvider.ohf(0);
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214530), table);

        // The weighted ratio table gives each code its charge over its base. totalValue and
        // totalWeight add up every code except 213311, 198283 and 214443. The plain and alias
        // totals split those codes by CultureTags.IsKnownAlias. After the loop, the three
        // aggregates are written under those three keys.
        table = HashtableFactory.qer();
        double totalValue = ConstantProvider.ohf(0);
        double totalWeight = ConstantProvider.ohf(0);
        double plainValue = ConstantProvider.ohf(0);
        double plainWeight = ConstantProvider.ohf(0);
        double aliasValue = ConstantProvider.ohf(0);
        double aliasWeight = ConstantProvider.ohf(0);
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                // For a code whose normalized form equals 261070, the ratio is summed subValue
                // over summed subGross, taken across the subValue keys that pass the three pho
                // tests. Those sums go into the total and plain aggregates and never into the
                // alias ones.
                if (StringEquality.pmg(CultureTags.NormalizeCulture(name), StringTable.GetString(261070)))
                {
                    amount = ConstantProvider.ohf(0);
                    other = ConstantProvider.ohf(0);
                    IEnumerator subKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(subValue));
                    try
                    {
                        while (EnumeratorMover.opj(subKeys))
                        {
                            string subName = (string)EnumeratorCurrent2.pei(subKeys);
                            if (StringComparer2.pho(subName, StringTable.GetString(213311)) && StringComparer2.pho(subName, StringTable.GetString(198283)) && StringComparer2.pho(subName, StringTable.GetString(214443)))
                            {
                                amount += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subGross, subName)));
                                other += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subValue, subName)));
                                totalWeight += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subGross, subName)));
                                totalValue += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subValue, subName)));
                                plainWeight += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subGross, subName)));
                                plainValue += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subValue, subName)));
                            }
                        }
                    }
                    finally { disposable = subKeys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
                    ratio = other / amount;
                    if (InfinityChecker.pur(ratio) || SelfInstanceHolder018.qob(ratio)) ratio = ConstantProvider.ohf(0);
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                }
                else
                {
                    amount = ConstantProvider.ohf(0);
                    other = ConstantProvider.ohf(0);
                    // For other codes, charges are summed from splitGross and bases from splitBase
                    // across all status keys. Either sum, or the ratio, is reset to ohf(0) when
                    // InfinityChecker.pur or SelfInstanceHolder018.qob catches it.
                    SortedDictionary<string, Hashtable>.KeyCollection.Enumerator splitEnum = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(splitGross));
                    try
                    {
                        while (SelfInstanceHolder031.qpb(ref splitEnum))
                        {
                            string splitKey = SelfInstanceHolder030.qoz(ref splitEnum);
                            subTable = DictionaryGetter2.qgt(splitGross, splitKey);
                            if (KeyChecker.ppa(subTable, name)) amount += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subTable, name)));
                            subTable = DictionaryGetter2.qgt(splitBase, splitKey);
                            if (KeyChecker.ppa(subTable, name)) other += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subTable, name)));
                        }
                    }
                    finally { splitEnum.Dispose(); }
                    if (InfinityChecker.pur(other) || SelfInstanceHolder018.qob(other)) other = ConstantProvider.ohf(0);
                    if (InfinityChecker.pur(amount) || SelfInstanceHolder018.qob(amount)) amount = ConstantProvider.ohf(0);
                    ratio = amount / other;
                    if (InfinityChecker.pur(ratio) || SelfInstanceHolder018.qob(ratio)) ratio = ConstantProvider.ohf(0);
                    // Codes named 213311, 198283 or 214443 receive their own ratio but are kept
                    // out of the aggregates, which are later written under those same names.
                    if (StringComparer2.pho(name, StringTable.GetString(213311)) && StringComparer2.pho(name, StringTable.GetString(198283)) && StringComparer2.pho(name, StringTable.GetString(214443)))
                    {
                        totalWeight += other;
                        // ratio times other gives back the charge sum, so the aggregates weight
                        // each code's ratio by its base.
                        totalValue += ratio * other;
                        if (CultureTags.IsKnownAlias(name))
                        {
                            aliasWeight += other;
                            aliasValue += ratio * other;
                        }
                        else
                        {
                            plainWeight += other;
                            plainValue += ratio * other;
                        }
                    }
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        // For example, one code with base 100 and ratio 0.2 and another with base 300 and ratio
        // 0.1 give (20 + 30) / 400 = 0.125 under 198283.
        double weightedRatio = totalValue / totalWeight;
        HashtableWriter2.pfw(table, StringTable.GetString(198283), SelfInstanceHolder020.qof(ref weightedRatio));
        weightedRatio = plainValue / plainWeight;
        HashtableWriter2.pfw(table, StringTable.GetString(213311), SelfInstanceHolder020.qof(ref weightedRatio));
        weightedRatio = aliasValue / aliasWeight;
        HashtableWriter2.pfw(table, StringTable.GetString(214443), SelfInstanceHolder020.qof(ref weightedRatio));
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214269), table);

        // The low ratio table uses splitLow over splitLowBase for ordinary codes. For 261070 codes
        // it reads lowSubValue over lowSubGross under the code name, and writes nothing when
        // lowSubGross has no such key. The high table that follows works the same way with the
        // high maps.
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                if (StringEquality.pmg(CultureTags.NormalizeCulture(name), StringTable.GetString(261070)))
                {
                    if (KeyChecker.ppa(lowSubGross, name))
                    {
                        amount = ConstantProvider.ohf(0);
                        other = ConstantProvider.ohf(0);
                        amount += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lowSubGross, name)));
                        other += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lowSubValue, name)));
                        ratio = other / amount;
                        HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                    }
                }
                else
                {
                    amount = ConstantProvider.ohf(0);
                    other = ConstantProvider.ohf(0);
                    SortedDictionary<string, Hashtable>.KeyCollection.Enumerator splitEnum = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(splitLow));
                    try
                    {
                        while (SelfInstanceHolder031.qpb(ref splitEnum))
                        {
                            string splitKey = SelfInstanceHolder030.qoz(ref splitEnum);
                            subTable = DictionaryGetter2.qgt(splitLow, splitKey);
                            if (KeyChecker.ppa(subTable, name)) amount += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subTable, name)));
                            subTable = DictionaryGetter2.qgt(splitLowBase, splitKey);
                            if (KeyChecker.ppa(subTable, name)) other += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subTable, name)));
                        }
                    }
                    finally { splitEnum.Dispose(); }
                    ratio = amount / other;
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214204), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                if (StringEquality.pmg(CultureTags.NormalizeCulture(name), StringTable.GetString(261070)))
                {
                    if (KeyChecker.ppa(highSubGross, name))
                    {
                        amount = ConstantProvider.ohf(0);
                        other = ConstantProvider.ohf(0);
                        amount += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(highSubGross, name)));
                        other += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(highSubValue, name)));
                        ratio = other / amount;
                        HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                    }
                }
                else
                {
                    amount = ConstantProvider.ohf(0);
                    other = ConstantProvider.ohf(0);
                    SortedDictionary<string, Hashtable>.KeyCollection.Enumerator splitEnum = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(splitHigh));
                    try
                    {
                        while (SelfInstanceHolder031.qpb(ref splitEnum))
                        {
                            string splitKey = SelfInstanceHolder030.qoz(ref splitEnum);
                            subTable = DictionaryGetter2.qgt(splitHigh, splitKey);
                            if (KeyChecker.ppa(subTable, name)) amount += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subTable, name)));
                            subTable = DictionaryGetter2.qgt(splitHighBase, splitKey);
                            if (KeyChecker.ppa(subTable, name)) other += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(subTable, name)));
                        }
                    }
                    finally { splitEnum.Dispose(); }
                    ratio = amount / other;
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref ratio));
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(214107), table);

        // The label table writes 214067 followed by typedTotal under 198283, and 221613 followed
        // by untypedTotal under 213311. Every other code gets an empty string.
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(grossTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                if (StringEquality.pmg(name, StringTable.GetString(198283)))
                {
                    query = StringAppender.ovq(StringTable.GetString(214067), IntToString.pvz(ref typedTotal));
                    HashtableWriter.qbp(table, name, query);
                }
                else if (StringEquality.pmg(name, StringTable.GetString(213311)))
                {
                    query = StringAppender.ovq(StringTable.GetString(221613), IntToString.pvz(ref untypedTotal));
                    HashtableWriter.qbp(table, name, query);
                }
                else
                {
                    HashtableWriter.qbp(table, name, "");
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(221490), table);
        // Only the 198283 entry carries the fixed text 221439; every other code of grossTotals
        // gets an empty string.
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(grossTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                if (StringEquality.pmg(name, StringTable.GetString(198283))) HashtableWriter.qbp(table, name, StringTable.GetString(221439));
                else HashtableWriter.qbp(table, name, "");
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(221391), table);
        // countA, as left by the last member whose rows loaded, is written as text under 198283.
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(grossTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                if (StringEquality.pmg(name, StringTable.GetString(198283))) HashtableWriter.qbp(table, name, IntToString.pvz(ref countA));
                else HashtableWriter.qbp(table, name, "");
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(221338), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(grossTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                if (StringEquality.pmg(name, StringTable.GetString(198283)))
                {
                    // perUnit is all joined entries of the call, typed and untyped, divided by
                    // Context.dnv and rounded by Rounder.qih with ohc(3).
                    double perUnit = Rounder.qih(checked(typedTotal + untypedTotal) / Context.dnv, ConstantProvider.ohc(3));
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref perUnit));
                }
                else
                {
                    HashtableWriter.qbp(table, name, "");
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(221271), table);
        table = HashtableFactory.qer();
        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(grossTotals));
        try
        {
            while (EnumeratorMover.opj(keys))
            {
                string name = (string)EnumeratorCurrent2.pei(keys);
                if (StringEquality.pmg(name, StringTable.GetString(198283)))
                {
                    // The counted-item ratio adds countA and countB and divides by all joined
                    // entries. A countA of 6 and a countB of 2 over 16 entries give 0.5 before
                    // rounding.
                    amount = checked((double)(countA + countB) / (double)(typedTotal + untypedTotal));
                    amount = Rounder.qih(amount, ConstantProvider.ohc(3));
                    HashtableWriter.qbp(table, name, SelfInstanceHolder020.qof(ref amount));
                }
                else
                {
                    HashtableWriter.qbp(table, name, "");
                }
            }
        }
        finally { disposable = keys as IDisposable; if (disposable != null) DisposeHelper.ont(disposable); }
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(221260), table);
        // SectionIndex is set to the call's joined-entry count, typed plus untyped.
        SectionIndex = checked(typedTotal + untypedTotal);
        table = HashtableFactory.qer();
        // The last two tables carry the typed and untyped totals as text, each under 198283.
        HashtableWriter.qbp(table, StringTable.GetString(198283), IntToString.pvz(ref typedTotal));
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(223185), table);
        table = HashtableFactory.qer();
        HashtableWriter.qbp(table, StringTable.GetString(198283), IntToString.pvz(ref untypedTotal));
        HashtableWriter.qbp(CurrentGroup, StringTable.GetString(223005), table);
    }
}
