/*
 * Computes per-label summary figures for one group and stores each figure set as a table in
 * ReportValues. The group's member list in Layout.GroupMembers drives a loop over columns. For
 * each column a quantity is taken from Layout.GroupTotals, rate records are loaded through Finder,
 * and each record's item rows in Layout.ItemLines are filtered, priced and added into per-label
 * hashtables. When a column ends, its sums are divided by primaryCount, multiplied by the column's
 * quantity and added into averages that grow over all columns, and then the sums are cleared.
 * After the loop the averages become ratios, shares and percentages in ReportValues, and instance
 * fields such as Columns, ExtraColumns, rowStack, LastTotal, CurrentText and the page counters are
 * left updated.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportBuilder4
{
    private void BuildGroupSummary(string groupKey)
    {
        // rateRows and detailRows are handed to Finder by ref on every lookup, so each read of
        // them relies on the lookup that ran just before it. detailRows is shared by the history,
        // item-detail and detail-row lookups.
        ArrayList rateRows = ListFactory2.qcv();
        ArrayList detailRows = ListFactory2.qcv();
        // These references are reassigned many times in the method. table in particular is reused
        // for threshold entries, share tables, extra-column quantities, status tables and each
        // output table written to ReportValues, so it carries no meaning from one block to the
        // next.
        ArrayList itemList = null;
        // columnList is the group's member list from Layout.GroupMembers. It is read once before
        // the column loop and stays assigned until the end, where the SectionAllocations sums use
        // it.
        ArrayList columnList = null;
        Hashtable table = null;
        Hashtable targetTable = null;
        ArrayList itemRow = null;
        // Every hashtable below is keyed by a column label. Most tables named Sums hold one
        // column's figures and are cleared before the next column. The Average tables are never
        // cleared in this method, so they add up the scaled contributions of every column, and the
        // output block after the loop reads them.
        Hashtable splitC = HashtableFactory.qer();
        Hashtable splitA = HashtableFactory.qer();
        Hashtable splitB = HashtableFactory.qer();
        // splitTotal gets the sum of the three share parts of each priced item's scaled amount.
        // After the loop the same table is reused as the output of the total share ratio.
        Hashtable splitTotal = HashtableFactory.qer();
        Hashtable splitCAverage = HashtableFactory.qer();
        Hashtable splitAAverage = HashtableFactory.qer();
        Hashtable splitBAverage = HashtableFactory.qer();
        Hashtable splitTotalAverage = HashtableFactory.qer();
        // weightedAmountSums, weightedSplitASums and weightedSplitCSums feed the per-unit output
        // used outside the SectionAllocations mode. There the A and C parts are subtracted from
        // the weighted amount and the result is divided by the unit weight.
        Hashtable weightedAmountSums = HashtableFactory.qer();
        Hashtable weightedAmountAverage = HashtableFactory.qer();
        Hashtable weightedSplitASums = HashtableFactory.qer();
        Hashtable weightedSplitCSums = HashtableFactory.qer();
        Hashtable weightedSplitAAverage = HashtableFactory.qer();
        Hashtable weightedSplitCAverage = HashtableFactory.qer();
        // factorProductSums, netProductSums, offsetProductSums and productSums come in pairs that
        // always receive a value together. Their averages are divided one by the other after the
        // loop to give weighted means of the item factor and of the offset.
        Hashtable factorProductSums = HashtableFactory.qer();
        Hashtable netProductSums = HashtableFactory.qer();
        Hashtable offsetProductSums = HashtableFactory.qer();
        Hashtable productSums = HashtableFactory.qer();
        Hashtable factorProductAverage = HashtableFactory.qer();
        Hashtable netProductAverage = HashtableFactory.qer();
        Hashtable offsetProductAverage = HashtableFactory.qer();
        Hashtable productAverage = HashtableFactory.qer();
        // unitWeightSums adds units · rate for each priced item. Its average is the divisor of the
        // per-unit outputs and the numerator of the unit-to-scale ratio.
        Hashtable unitWeightSums = HashtableFactory.qer();
        Hashtable unitWeightAverage = HashtableFactory.qer();
        // collectedA, collectedB and collectedC are written only through CollectEntries, once for
        // each primary-kind rate record that has item rows. They are averaged per column and
        // reported as shares of netAverage.
        Hashtable collectedA = HashtableFactory.qer();
        Hashtable collectedB = HashtableFactory.qer();
        Hashtable collectedC = HashtableFactory.qer();
        Hashtable collectedAAverage = HashtableFactory.qer();
        Hashtable collectedBAverage = HashtableFactory.qer();
        Hashtable collectedCAverage = HashtableFactory.qer();
        // These tables hold the second step pass that runs only for items whose normalized tag is
        // 802057. The Sums tables are per column. The Totals tables add the per-column sums
        // together without the primaryCount and quantity scaling that the other averages get.
        Hashtable specialBaseSums = HashtableFactory.qer();
        Hashtable specialAdjustedSums = HashtableFactory.qer();
        Hashtable specialBaseTotals = HashtableFactory.qer();
        Hashtable specialAdjustedTotals = HashtableFactory.qer();
        Hashtable specialLowBaseSums = HashtableFactory.qer();
        Hashtable specialLowAdjustedSums = HashtableFactory.qer();
        Hashtable specialLowBaseTotals = HashtableFactory.qer();
        Hashtable specialLowAdjustedTotals = HashtableFactory.qer();
        Hashtable specialHighBaseSums = HashtableFactory.qer();
        Hashtable specialHighAdjustedSums = HashtableFactory.qer();
        Hashtable specialHighBaseTotals = HashtableFactory.qer();
        Hashtable specialHighAdjustedTotals = HashtableFactory.qer();
        // itemTotals gets each admitted item's adjustedTotal from the per-step breakdown, without
        // a status split. This happens only in ReportMode 802149, and the table is never cleared
        // here.
        Hashtable itemTotals = HashtableFactory.qer();
        Hashtable itemAmounts = HashtableFactory.qer();
        // pendingAmounts and pendingFactors hold one rate record's figures only. They are filled
        // while its item rows are read, turned into squared and weighted figures once the rows are
        // done, and then cleared.
        Hashtable pendingAmounts = HashtableFactory.qer();
        Hashtable squaredAmounts = HashtableFactory.qer();
        Hashtable squaredTotals = HashtableFactory.qer();
        Hashtable weightedTotals = HashtableFactory.qer();
        Hashtable factorTotals = HashtableFactory.qer();
        Hashtable squaredFactors = HashtableFactory.qer();
        Hashtable pendingFactors = HashtableFactory.qer();
        Hashtable scaledFactors = HashtableFactory.qer();
        Hashtable amountSums = HashtableFactory.qer();
        Hashtable amountAverage = HashtableFactory.qer();
        Hashtable amountTotals = HashtableFactory.qer();
        Hashtable netSums = HashtableFactory.qer();
        Hashtable netAverage = HashtableFactory.qer();
        Hashtable netTotals = HashtableFactory.qer();
        Hashtable netRounded = HashtableFactory.qer();
        // rateTotals, altRateTotals, valueTotals and altValueTotals keep the raw per-item rate and
        // value for every column, without averaging. After the loop some of them are divided by
        // grandQuantity.
        Hashtable rateTotals = HashtableFactory.qer();
        Hashtable altRateTotals = HashtableFactory.qer();
        Hashtable factorSums = HashtableFactory.qer();
        Hashtable factorAverage = HashtableFactory.qer();
        Hashtable rateAverage = HashtableFactory.qer();
        Hashtable altRateAverage = HashtableFactory.qer();
        Hashtable rateSums = HashtableFactory.qer();
        Hashtable altRateSums = HashtableFactory.qer();
        Hashtable valueTotals = HashtableFactory.qer();
        Hashtable valueSums = HashtableFactory.qer();
        Hashtable valueAverage = HashtableFactory.qer();
        Hashtable altValueTotals = HashtableFactory.qer();
        Hashtable altValueSums = HashtableFactory.qer();
        Hashtable altValueAverage = HashtableFactory.qer();
        Hashtable detailRecord = HashtableFactory.qer();
        Hashtable extraSums = HashtableFactory.qer();
        Hashtable extraAverage = HashtableFactory.qer();
        Hashtable reservedTotals = HashtableFactory.qer();
        // Each priced item's net amount goes into at most one of the primary or secondary group
        // sums, chosen by category. The two sums are averaged and cleared as soon as the column's
        // records are done.
        Hashtable primaryGroupSums = HashtableFactory.qer();
        Hashtable primaryGroupAverage = HashtableFactory.qer();
        Hashtable secondaryGroupSums = HashtableFactory.qer();
        Hashtable secondaryGroupAverage = HashtableFactory.qer();
        // The group A to D sums split the net amount by the mark fields of the item's detail row
        // and by its normalized tag. Each is later divided by groupBaseSums, which holds every
        // priced item's net.
        Hashtable groupASums = HashtableFactory.qer();
        Hashtable groupAAverage = HashtableFactory.qer();
        Hashtable groupBSums = HashtableFactory.qer();
        Hashtable groupBAverage = HashtableFactory.qer();
        Hashtable groupCSums = HashtableFactory.qer();
        Hashtable groupCAverage = HashtableFactory.qer();
        Hashtable groupDSums = HashtableFactory.qer();
        Hashtable groupDAverage = HashtableFactory.qer();
        Hashtable groupBaseSums = HashtableFactory.qer();
        Hashtable groupBaseAverage = HashtableFactory.qer();
        // eligibleAverage is only filled in ReportModes 802149 and 802804. In any other mode the
        // eligible share written after the loop is ohf(0) over the net for every label.
        Hashtable eligibleAverage = HashtableFactory.qer();
        Hashtable eligibleSums = HashtableFactory.qer();
        // aliasSums only receives amounts in ReportMode 802804 with UseAlternate, from items whose
        // override entry matches and whose tag is not a known alias.
        Hashtable aliasSums = HashtableFactory.qer();
        Hashtable aliasAverage = HashtableFactory.qer();
        // Each by-status table maps a status key to a per-label hashtable. The plain tables hold
        // one column and are reseeded when it ends. The Total tables receive each column's figures
        // before that and are read by the ratio outputs after the loop.
        SortedDictionary<string, Hashtable> adjustedByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> baseByStatus = DictionaryFactory5.qgb();
        // adjustedByStatusTotal and baseByStatusTotal are not seeded at the start. They get an
        // entry for a status the first time a column's figures for that status are folded in.
        SortedDictionary<string, Hashtable> adjustedByStatusTotal = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> baseByStatusTotal = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> lowAdjustedByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> lowAdjustedByStatusTotal = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> highAdjustedByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> highAdjustedByStatusTotal = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> lowBaseByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> lowBaseByStatusTotal = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> highBaseByStatus = DictionaryFactory5.qgb();
        SortedDictionary<string, Hashtable> highBaseByStatusTotal = DictionaryFactory5.qgb();
        // shareBreakdown is filled by RuleEvaluator.AllocateCharges for each admitted item in
        // ReportMode 802804 and maps a breakdown key to per-label amounts. shareTotals collects
        // its scaled per-column values and is later overwritten with percentages.
        SortedDictionary<string, Dictionary<string, float>> shareBreakdown = NestedMapFactory.swr();
        SortedDictionary<string, Dictionary<string, float>> shareTotals = NestedMapFactory.swr();
        // scenarioValues is replaced by each BuildSecondaryBreakdown call. Its 802142, 802012,
        // 802007 and 801989 entries are read straight after the call that produced them.
        Dictionary<string, double> scenarioValues = DictionaryFactory2.qff();
        // Several of these strings, such as itemKind, itemAge, unitType and the three marks, are
        // only assigned when a source key is present or a lookup succeeds. Otherwise they keep the
        // value from an earlier record, item or column.
        string query = "";
        string category = "";
        string itemCode = "";
        string unitType = "";
        string itemKind = "";
        string itemTag = "";
        string itemLevel = "";
        // columnKey is the current member-list entry. It keys the quantity tables,
        // Layout.SectionCounts, Layout.dpr and the culture factor lookup.
        string columnKey = "";
        string itemAge = "";
        string itemNumber = "";
        string itemFactor = "";
        // columnLabel is the per-item label that keys almost every hashtable here. It comes from a
        // mark field of the item's detail row, with fallbacks, so it is not the same as columnKey.
        string columnLabel = "";
        string statusKey = "";
        string flags = "";
        string categoryLabel = "";
        // extraColumn is only set when ItemCount is not 0. With ItemCount 0 it keeps its initial
        // value and is passed unchanged to BuildSecondaryBreakdown and CollectEntries.
        string extraColumn = "";
        // selectedColumn is set per column and keeps the last processed column's value after the
        // loop. The SectionAllocations sums after the loop read it.
        string selectedColumn = "";
        string sizeMark = "";
        string markC = "";
        string markA = "";
        string markB = "";
        // All counters start from ohc(1). primaryCount, secondaryCount and unitCount restart for
        // each column whose rate records load. matchCount, otherCount, primaryPages and
        // secondaryPages run over the whole call and are copied into instance fields at the end.
        int matchCount = ConstantProvider.ohc(1);
        int otherCount = ConstantProvider.ohc(1);
        int primaryCount = ConstantProvider.ohc(1);
        int secondaryCount = ConstantProvider.ohc(1);
        int primaryPages = ConstantProvider.ohc(1);
        int secondaryPages = ConstantProvider.ohc(1);
        int unitCount = ConstantProvider.ohc(1);
        // baseRate is read from a record's history snapshot. When the next snapshot lacks the key
        // or the lookup fails, it keeps its earlier value for later records and columns.
        double baseRate = ConstantProvider.ohf(0);
        double level = ConstantProvider.ohf(0);
        double multiplier = ConstantProvider.ohf(0);
        double amount = ConstantProvider.ohf(0);
        double netAmount = ConstantProvider.ohf(0);
        double factor = ConstantProvider.ohf(0);
        double value = ConstantProvider.ohf(0);
        double squaredFactor = ConstantProvider.ohf(0);
        double weightedTotal = ConstantProvider.ohf(0);
        double squaredAmount = ConstantProvider.ohf(0);
        // partA, partB and partC are scratch values reused in almost every block, often with
        // different meanings. Each block sets them before it reads them, except where a comment
        // says otherwise.
        double partA = ConstantProvider.ohf(0);
        double partB = ConstantProvider.ohf(0);
        double partC = ConstantProvider.ohf(0);
        double shareA = ConstantProvider.ohf(0);
        double shareB = ConstantProvider.ohf(0);
        double shareC = ConstantProvider.ohf(0);
        // cultureFactor starts at ohf(1) rather than ohf(0). CultureTags.GetFactor replaces it for
        // each item before any figure or calculator call uses it.
        double cultureFactor = ConstantProvider.ohf(1);
        // scale weights amounts by rate and cultureFactor. plainScale is the same without
        // cultureFactor. Both are recomputed for each item row that passes the threshold and tag
        // tests.
        double scale = ConstantProvider.ohf(0);
        double plainScale = ConstantProvider.ohf(0);
        double combined = ConstantProvider.ohf(0);
        // offset is written only by TryMeasure through ref. Between items it keeps the last
        // measured value.
        double offset = ConstantProvider.ohf(0);
        double stepAmount = ConstantProvider.ohf(0);
        double adjustedTotal = ConstantProvider.ohf(0);
        // quantity is the current column's weight. Each per-column sum is divided by primaryCount
        // and multiplied by quantity when it is added to an average.
        float quantity = ConstantProvider.ohe(0);
        float totalQuantity = ConstantProvider.ohe(0);
        // amountSums is emptied and Columns reset before any column is read. The fixed labels
        // 801181 and 801175 therefore start as the first two entries, and labels found later are
        // appended only when not already present.
        HashtableClearer.qev(amountSums);
        ListClearer.qet(Columns);
        ListAppender.qex(Columns, StringTable.GetString(801181));
        ListAppender.qex(Columns, StringTable.GetString(801175));
        // LastTotal is reset here and grows by each processed column's quantity. After the loop it
        // becomes grandQuantity, the divisor of the per-quantity outputs.
        LastTotal = ConstantProvider.ohe(0);
        // Each per-column by-status table and the low and high Total tables start with empty
        // per-label tables for the same three status keys: 801189, 801187 and 801191. An item's
        // figures go to the entry selected by its statusKey through DictionaryGetter2.qgt.
        DictionaryWriter.qgr(adjustedByStatus, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedByStatus, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(adjustedByStatus, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(baseByStatus, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(baseByStatus, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(baseByStatus, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(lowAdjustedByStatus, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(lowAdjustedByStatus, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(lowAdjustedByStatus, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(lowAdjustedByStatusTotal, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(lowAdjustedByStatusTotal, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(lowAdjustedByStatusTotal, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(highAdjustedByStatus, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(highAdjustedByStatus, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(highAdjustedByStatus, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(highAdjustedByStatusTotal, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(highAdjustedByStatusTotal, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(highAdjustedByStatusTotal, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(lowBaseByStatus, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(lowBaseByStatus, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(lowBaseByStatus, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(lowBaseByStatusTotal, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(lowBaseByStatusTotal, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(lowBaseByStatusTotal, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(highBaseByStatus, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(highBaseByStatus, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(highBaseByStatus, StringTable.GetString(801191), HashtableFactory.qer());
        DictionaryWriter.qgr(highBaseByStatusTotal, StringTable.GetString(801189), HashtableFactory.qer());
        DictionaryWriter.qgr(highBaseByStatusTotal, StringTable.GetString(801187), HashtableFactory.qer());
        DictionaryWriter.qgr(highBaseByStatusTotal, StringTable.GetString(801191), HashtableFactory.qer());
        // overrideRate stays ohe(0) until a snapshot supplies a value under UseFixedRates, and it
        // is never reset in this method. Every override branch tests it against ohe(0), so once
        // set it also applies to later records and columns.
        float grandQuantity = ConstantProvider.ohe(0);
        float overrideRate = ConstantProvider.ohe(0);
        // The helper objects are created for each call. measurements gets Layout, and cultureTags
        // gets Layout and Finder, before any item uses them.
        StatusResolver statusResolver = new StatusResolver();
        CultureTags cultureTags = new CultureTags();
        ScenarioCalculator calculator = new ScenarioCalculator();
        MeasurementSet measurements = new MeasurementSet();
        measurements.ScanModel = Layout;
        cultureTags.Context = Layout;
        cultureTags.Helper = Finder;
        // ReportValues is cleared before the early return, so a group missing from Layout.GroupMembers
        // leaves no figures from an earlier call.
        HashtableClearer.qev(ReportValues);
        // When ItemCount is 0, ExtraColumns is emptied even if the group turns out to be missing.
        // For a listed group it is emptied again and refilled below.
        if (ItemCount == 0)
        {
            ListClearer.qet(ExtraColumns);
        }
        // A group must be listed in Layout.GroupMembers to get any figures. Without it ReportValues stays
        // empty, and the counters and needsBreak keep their earlier values.
        if (!KeyChecker.ppa(Layout.GroupMembers, groupKey))
        {
            return;
        }
        // rowStack and ExtraColumns are rebuilt from scratch for this group, so extra columns from
        // an earlier group never reach the position-based lookups.
        ListClearer.qet(rowStack);
        ListClearer.qet(ExtraColumns);
        // When Layout.GroupTotals has quantities for the group, rowStack and ExtraColumns list its extra
        // columns in the order the dictionary yields them. The quantity code below picks extra
        // columns by position, so this order decides which extra column a given ItemCount refers
        // to.
        if (KeyChecker.ppa(Layout.GroupTotals, groupKey))
        {
            SortedDictionary<string, Hashtable> quantitiesByColumn = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Layout.GroupTotals, groupKey);
            foreach (string column in SelfInstanceHolder028.qov(quantitiesByColumn))
            {
                ListAppender.qex(rowStack, column);
                ListAppender.qex(ExtraColumns, column);
                // table is the extra column's per-column quantity hashtable. Every value in it,
                // whatever its column, is parsed as a float and added to grandQuantity.
                table = DictionaryGetter2.qgt(quantitiesByColumn, column);
                foreach (string entry in EnumerableSource.qbx(table))
                {
                    // This sum is overwritten by LastTotal after the column loop, before any
                    // division reads grandQuantity.
                    grandQuantity += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, entry)));
                }
            }
        }
        // columnList is kept until the end, where a Layout.SectionAllocations key only counts if it appears in
        // this list.
        columnList = (ArrayList)HashtableReader.ppc(Layout.GroupMembers, groupKey);
        // columnList is walked from position ohc(1) in steps of ohc(3). Each visited entry is a
        // column key that is processed on its own, and its per-column sums are averaged and
        // cleared before the next entry.
        for (int columnIndex = ConstantProvider.ohc(1); columnIndex < ListCounter.qdr(columnList); columnIndex += ConstantProvider.ohc(3))
        {
            columnKey = ObjectToString.ovo(ListAccess.qdb(columnList, columnIndex));
            // With ItemCount 0, quantity is the sum of this column's entry over every extra
            // column. For example, 2 under one extra column and 3 under another give 5.
            // selectedColumn becomes 801108. Without a GroupTotals entry for the group, quantity
            // stays ohe(0).
            if (ItemCount == 0)
            {
                quantity = ConstantProvider.ohe(0);
                if (KeyChecker.ppa(Layout.GroupTotals, groupKey))
                {
                    SortedDictionary<string, Hashtable> quantities = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Layout.GroupTotals, groupKey);
                    // ExtraColumns is walked the same way as columnList. An extra column with no
                    // entry for this column key adds nothing.
                    for (int extraIndex = ConstantProvider.ohc(1); extraIndex < ListCounter.qdr(ExtraColumns); extraIndex += ConstantProvider.ohc(3))
                    {
                        table = DictionaryGetter2.qgt(quantities, ObjectToString.ovo(ListAccess.qdb(ExtraColumns, extraIndex)));
                        if (KeyChecker.ppa(table, columnKey))
                        {
                            quantity += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, columnKey)));
                        }
                    }
                    selectedColumn = StringTable.GetString(801108);
                }
            }
            else
            {
                // Otherwise one extra column, at position ItemCount minus ohc(3) in ExtraColumns,
                // supplies the quantity and becomes both extraColumn and selectedColumn. This
                // branch needs a GroupTotals entry for the group and an ExtraColumns entry at that
                // position.
                table = DictionaryGetter2.qgt((SortedDictionary<string, Hashtable>)HashtableReader.ppc(Layout.GroupTotals, groupKey), ObjectToString.ovo(ListAccess.qdb(ExtraColumns, ItemCount - ConstantProvider.ohc(3))));
                extraColumn = ObjectToString.ovo(ListAccess.qdb(ExtraColumns, ItemCount - ConstantProvider.ohc(3)));
                selectedColumn = extraColumn;
                // A column with no entry in the chosen extra column is skipped entirely. Its
                // quantity is not added to LastTotal, and none of its lookups, averaging or
                // clearing runs.
                if (!KeyChecker.ppa(table, columnKey)) continue;
                quantity = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, columnKey)));
            }
            // totalQuantity starts as quantity. When the group has GroupTotals, it is recomputed
            // as this column's sum over every extra column, whatever ItemCount is.
            totalQuantity = quantity;
            if (KeyChecker.ppa(Layout.GroupTotals, groupKey))
            {
                totalQuantity = ConstantProvider.ohe(0);
                SortedDictionary<string, Hashtable> columnQuantities = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Layout.GroupTotals, groupKey);
                for (int extraIndex = ConstantProvider.ohc(1); extraIndex < ListCounter.qdr(ExtraColumns); extraIndex += ConstantProvider.ohc(3))
                {
                    table = DictionaryGetter2.qgt(columnQuantities, ObjectToString.ovo(ListAccess.qdb(ExtraColumns, extraIndex)));
                    if (KeyChecker.ppa(table, columnKey))
                    {
                        totalQuantity += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, columnKey)));
                    }
                }
            }
            // After the loop LastTotal equals the sum of the quantities of every column that was
            // not skipped. Quantities 2, 3 and 5 give 10.
            LastTotal += quantity;
            // The rate query is joined from an array of ohc(17) slots. 801104, groupKey, 801095,
            // columnKey and 801024 fill the slots at ohc(1), ohc(3), ohc(2), ohc(12) and ohc(13),
            // and the other slots stay null.
            string[] rateQueryParts = new string[ConstantProvider.ohc(17)];
            rateQueryParts[ConstantProvider.ohc(1)] = StringTable.GetString(801104);
            rateQueryParts[ConstantProvider.ohc(3)] = groupKey;
            rateQueryParts[ConstantProvider.ohc(2)] = StringTable.GetString(801095);
            rateQueryParts[ConstantProvider.ohc(12)] = columnKey;
            rateQueryParts[ConstantProvider.ohc(13)] = StringTable.GetString(801024);
            query = StringJoiner2.pke(rateQueryParts);
            // When LoadItems returns false, no rate record is read for the column. The averaging
            // and clearing below still run, with primaryCount as it was left.
            if (Finder.LoadItems(ref rateRows, query, ""))
            {
                // The three per-column counts restart only when rate records were loaded.
                // primaryCount is the divisor of every per-column average below.
                primaryCount = ConstantProvider.ohc(1);
                secondaryCount = ConstantProvider.ohc(1);
                unitCount = ConstantProvider.ohc(1);
                for (int rateIndex = ConstantProvider.ohc(1); rateIndex < ListCounter.qdr(rateRows); rateIndex += ConstantProvider.ohc(3))
                {
                    // rateRecord is an instance field, so after the call it holds the last rate
                    // record processed.
                    rateRecord = (Hashtable)ListAccess.qdb(rateRows, rateIndex);
                    // itemCode keys the history and detail queries, Layout.ItemLines and, joined
                    // with the item number, the Layout.PrimaryKeys, SecondaryKeys, LineCounts and
                    // Overrides lookups.
                    itemCode = ObjectToString.ovo(HashtableReader.ppc(rateRecord, StringTable.GetString(801018)));
                    if (KeyChecker.ppa(rateRecord, StringTable.GetString(801006)))
                    {
                        // itemKind and itemAge change only when the record has the 801006 and
                        // 801001 keys. A record without them keeps the previous values, which then
                        // decide its primary or secondary count and whether its item rows are
                        // read.
                        itemKind = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(rateRecord, StringTable.GetString(801006))));
                    }
                    if (KeyChecker.ppa(rateRecord, StringTable.GetString(801001)))
                    {
                        itemAge = ObjectToString.ovo(HashtableReader.ppc(rateRecord, StringTable.GetString(801001)));
                    }
                    // Records of kind 800996 count as primary and the rest as secondary. The
                    // per-column counts restart with each column, but primaryPages and
                    // secondaryPages do not, so they count over the whole group and end up in
                    // pageCount, sectionCount and PageNumber.
                    if (StringEquality.pmg(itemKind, StringTable.GetString(800996)))
                    {
                        primaryCount += ConstantProvider.ohc(3);
                        primaryPages += ConstantProvider.ohc(3);
                    }
                    else
                    {
                        secondaryCount += ConstantProvider.ohc(3);
                        secondaryPages += ConstantProvider.ohc(3);
                    }
                    // The history lookup is keyed on the item code. Only its first row is used,
                    // and only when the lookup returns more than ohc(1) rows; otherwise unitType,
                    // baseRate and overrideRate keep their earlier values.
                    query = StringJoiner.ConcatThree(StringTable.GetString(800917), itemCode, StringTable.GetString(801024));
                    if (Finder.LoadHistory(ref detailRows, query) && ListCounter.qdr(detailRows) > ConstantProvider.ohc(1))
                    {
                        // pageSnapshot is an instance field that holds the first history row of
                        // the latest record that had one.
                        pageSnapshot = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
                        if (KeyChecker.ppa(pageSnapshot, StringTable.GetString(800901)))
                        {
                            unitType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(pageSnapshot, StringTable.GetString(800901))));
                        }
                        if (KeyChecker.ppa(pageSnapshot, StringTable.GetString(800840)))
                        {
                            // baseRate drives scale, plainScale, value, rate and the pending
                            // factor. A record whose snapshot has no 800840 entry is priced with
                            // the previous record's baseRate.
                            baseRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(pageSnapshot, StringTable.GetString(800840))));
                        }
                        if (KeyChecker.ppa(pageSnapshot, StringTable.GetString(800835)))
                        {
                            if (Layout.UseFixedRates)
                            {
                                // Under UseFixedRates the 800835 value p is parsed and multiplied
                                // by ohe(108). Each later use divides ohe(108) by overrideRate or
                                // overrideRate by ohe(108), so the formulas reduce to p. For
                                // example, scale becomes 1/p, and a parsed 4 gives a scale of
                                // 0.25.
                                overrideRate = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(pageSnapshot, StringTable.GetString(800835)))) * ConstantProvider.ohe(108);
                            }
                        }
                    }
                    // netAmount is reset for each record and for each item row. A row that reaches
                    // the admission check at the end of the row loop without being priced
                    // therefore adds ohf(0).
                    netAmount = ConstantProvider.ohf(0);
                    // factorWeight stays ohc(1) for the whole record. It only scales factor in the
                    // pending-amounts pass.
                    int factorWeight = ConstantProvider.ohc(1);
                    // Item rows are processed only for primary-kind rate records that have rows in
                    // Layout.ItemLines. Every other record falls through to the detail-row count below.
                    if (KeyChecker.ppa(Layout.ItemLines, itemCode))
                    {
                        if (StringEquality.pmg(itemKind, StringTable.GetString(800996)))
                        {
                            // Each entry of itemList is an item row read by position: item number
                            // at ohc(1), item factor at ohc(3), tag at ohc(2), level at ohc(12)
                            // and category at ohc(13). The step amounts start at ohc(19).
                            itemList = (ArrayList)HashtableReader.ppc(Layout.ItemLines, itemCode);
                            for (int itemIndex = ConstantProvider.ohc(1); itemIndex < ListCounter.qdr(itemList); itemIndex += ConstantProvider.ohc(3))
                            {
                                netAmount = ConstantProvider.ohf(0);
                                itemRow = (ArrayList)ListAccess.qdb(itemList, itemIndex);
                                // Rows with no more than ohc(13) entries are not read or priced.
                                // They still reach the admission check at the end of the row loop,
                                // with netAmount ohf(0) and category as left by an earlier row.
                                if (ListCounter.qdr(itemRow) > ConstantProvider.ohc(13))
                                {
                                    amount = ConstantProvider.ohf(0);
                                    itemNumber = ObjectToString.ovo(ListAccess.qdb(itemRow, ConstantProvider.ohc(1)));
                                    itemFactor = ObjectToString.ovo(ListAccess.qdb(itemRow, ConstantProvider.ohc(3)));
                                    itemTag = ObjectToString.ovo(ListAccess.qdb(itemRow, ConstantProvider.ohc(2)));
                                    category = ObjectToString.ovo(ListAccess.qdb(itemRow, ConstantProvider.ohc(13)));
                                    itemLevel = ObjectToString.ovo(ListAccess.qdb(itemRow, ConstantProvider.ohc(12)));
                                    // sizeMark defaults to 800826 and becomes 802812 for the
                                    // categories 801191, 800824 and 802814. Its only use is as an
                                    // argument to BuildSecondaryBreakdown.
                                    sizeMark = StringTable.GetString(800826);
                                    if (StringEquality.pmg(category, StringTable.GetString(801191)) || StringEquality.pmg(category, StringTable.GetString(800824)) || StringEquality.pmg(category, StringTable.GetString(802814)))
                                    {
                                        sizeMark = StringTable.GetString(802812);
                                    }
                                    // The choice between Layout.AlternateThresholds and Layout.Thresholds depends on the
                                    // group's Settings setting and on Layout.ReportMode. The limit lookup
                                    // below and the detail-row filter make the same choice, so the
                                    // three copies must change together.
                                    if (StringEquality.pmg(ConfigReader.qhb(Layout.Settings, groupKey), StringTable.GetString(802810)) && StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)))
                                    {
                                        // An item whose level parses below the threshold table's
                                        // 802801 value for its normalized tag is dropped before it
                                        // is counted, labelled or priced. A tag with no threshold
                                        // entry is never dropped here.
                                        if (KeyChecker.ppa(Layout.AlternateThresholds, CultureTags.NormalizeCulture(itemTag)))
                                        {
                                            string minimumLevel = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Layout.AlternateThresholds, CultureTags.NormalizeCulture(itemTag)), StringTable.GetString(802801)));
                                            if (NumberParser2.ParseFloat(itemLevel) < NumberParser2.ParseFloat(minimumLevel))
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    else if (KeyChecker.ppa(Layout.Thresholds, CultureTags.NormalizeCulture(itemTag)))
                                    {
                                        string minimumLevel = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Layout.Thresholds, CultureTags.NormalizeCulture(itemTag)), StringTable.GetString(802801)));
                                        if (NumberParser2.ParseFloat(itemLevel) < NumberParser2.ParseFloat(minimumLevel))
                                        {
                                            continue;
                                        }
                                    }
                                    // This key joins item code and item number with the 800923
                                    // separator. The same composite is built for the Layout.PrimaryKeys,
                                    // SecondaryKeys and LineCounts lookups, and with a suffix for Overrides, so all of
                                    // them depend on this format.
                                    string itemKey = StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber);
                                    // Items listed in Layout.MappedKeys are folded into one of two
                                    // categories. The three categories that switch sizeMark, plus
                                    // 802738 itself, become 802738; any other category becomes
                                    // 802736.
                                    if (KeyChecker.ppa(Layout.MappedKeys, itemKey))
                                    {
                                        if (StringEquality.pmg(category, StringTable.GetString(801191)) || StringEquality.pmg(category, StringTable.GetString(800824)) || StringEquality.pmg(category, StringTable.GetString(802814)) || StringEquality.pmg(category, StringTable.GetString(802738)))
                                        {
                                            category = StringTable.GetString(802738);
                                        }
                                        else
                                        {
                                            category = StringTable.GetString(802736);
                                        }
                                    }
                                    // matchCount changes only when columnKey is a key of
                                    // Layout.dpr and the item passes the admission test. It gains
                                    // ohc(3) per item, and twice that for unitType 802730. It is
                                    // updated before the CurrentKey test below, so items dropped
                                    // there still count.
                                    if (KeyChecker.ppa(Layout.dpr, columnKey))
                                    {
                                        // This admission test on category, Layout.PrimaryKeys and
                                        // Layout.SecondaryKeys is repeated for the share split, for the net
                                        // amounts after the item block and, inverted, in the
                                        // detail-row branch. The copies must stay the same.
                                        if ((StringComparer2.pho(category, StringTable.GetString(802738)) || ListContains.qdl(Layout.PrimaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber))) && (StringComparer2.pho(category, StringTable.GetString(802736)) || (StringEquality.pmg(category, StringTable.GetString(802736)) && ListContains.qdl(Layout.SecondaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber)))))
                                        {
                                            matchCount += ConstantProvider.ohc(3);
                                            if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                            {
                                                matchCount += ConstantProvider.ohc(3);
                                            }
                                        }
                                    }
                                    // Items for which StringComparer2.pho holds between their tag
                                    // and CurrentKey are left out of Columns, sortedLabels, every
                                    // priced figure and the admission check at the end of the row.
                                    if (StringComparer2.pho(itemTag, CurrentKey))
                                    {
                                        continue;
                                    }
                                    // markField selects which detail field labels the item, based
                                    // on FilterValue. It is 802651 for 802728 and 802663, 802640
                                    // for 802645, 802613 for 802630 and 802623, and 802543 for
                                    // 802551. Any other FilterValue leaves markField empty.
                                    string markField = "";
                                    if (StringEquality.pmg(FilterValue, StringTable.GetString(802728)) || StringEquality.pmg(FilterValue, StringTable.GetString(802663)))
                                    {
                                        markField = StringTable.GetString(802651);
                                    }
                                    else if (StringEquality.pmg(FilterValue, StringTable.GetString(802645)))
                                    {
                                        markField = StringTable.GetString(802640);
                                    }
                                    else if (StringEquality.pmg(FilterValue, StringTable.GetString(802630)) || StringEquality.pmg(FilterValue, StringTable.GetString(802623)))
                                    {
                                        markField = StringTable.GetString(802613);
                                    }
                                    else if (StringEquality.pmg(FilterValue, StringTable.GetString(802551)))
                                    {
                                        markField = StringTable.GetString(802543);
                                    }
                                    // flags, statusKey and categoryLabel are reset for each item,
                                    // so an item whose detail lookup fails is passed on with all
                                    // three empty.
                                    flags = "";
                                    statusKey = "";
                                    categoryLabel = "";
                                    // The detail query joins 800917, the item code, 802537 and the
                                    // item number, so each item row gets its own detail row.
                                    query = FormatJoiner.phc(StringTable.GetString(800917), itemCode, StringTable.GetString(802537), itemNumber);
                                    // columnLabel starts as 802512 and keeps that value when the
                                    // detail lookup finds nothing.
                                    columnLabel = StringTable.GetString(802512);
                                    HashtableClearer.qev(detailRecord);
                                    if (Finder.LoadOrders(ref detailRows, query, "", ConstantProvider.ohc(1) != 0))
                                    {
                                        // Only the first detail row returned is used for the
                                        // label, marks, flags, category label and status.
                                        detailRecord = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
                                        // With a mark field chosen, the label is that field of the
                                        // detail row, trimmed.
                                        if (StringComparer2.pho(markField, ""))
                                        {
                                            columnLabel = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, markField)));
                                        }
                                        if (StringEquality.pmg(markField, StringTable.GetString(802651)))
                                        {
                                            // For FilterValue 802663, and for 802623 below, the
                                            // label is replaced by 800923 depending on the trimmed
                                            // mark. These filters then put marked items under one
                                            // shared label instead of one label per mark value.
                                            if (StringEquality.pmg(FilterValue, StringTable.GetString(802663)))
                                            {
                                                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802651)))), ""))
                                                {
                                                    columnLabel = StringTable.GetString(800923);
                                                }
                                            }
                                        }
                                        if (StringEquality.pmg(markField, StringTable.GetString(802613)))
                                        {
                                            if (StringEquality.pmg(FilterValue, StringTable.GetString(802623)))
                                            {
                                                if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802613)))), ""))
                                                {
                                                    columnLabel = StringTable.GetString(800923);
                                                }
                                            }
                                        }
                                        // markA, markB and markC are the trimmed 802651, 802640
                                        // and 802613 fields, read whatever markField is. They
                                        // later choose the A, B, C and D group sums. When the
                                        // detail lookup fails they keep the previous item's
                                        // values.
                                        markA = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802651))));
                                        markB = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802640))));
                                        markC = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802613))));
                                        // A still empty label becomes 801175 only if every field
                                        // consulted trims to empty. With Layout.dnz and markField
                                        // 802543 only that field is checked; with Layout.dnz
                                        // otherwise, all four fields; without Layout.dnz, the
                                        // three fields 802651, 802640 and 802613.
                                        if (StringEquality.pmg(columnLabel, ""))
                                        {
                                            if (Layout.dnz)
                                            {
                                                if (StringEquality.pmg(markField, StringTable.GetString(802543)))
                                                {
                                                    if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802543)))), ""))
                                                    {
                                                        columnLabel = StringTable.GetString(801175);
                                                    }
                                                }
                                                else
                                                {
                                                    if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802651)))), ""))
                                                    {
                                                        if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802640)))), ""))
                                                        {
                                                            if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802613)))), ""))
                                                            {
                                                                if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802543)))), ""))
                                                                {
                                                                    columnLabel = StringTable.GetString(801175);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802651)))), ""))
                                                {
                                                    if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802640)))), ""))
                                                    {
                                                        if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802613)))), ""))
                                                        {
                                                            columnLabel = StringTable.GetString(801175);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // A label that trims to empty is set back to 802512, so
                                        // every item reaching Columns has a label.
                                        if (StringEquality.pmg(StringTrimmer.pmy(columnLabel), ""))
                                        {
                                            columnLabel = StringTable.GetString(802512);
                                        }
                                        // flags can get 802391, 802384, 802381 and 802322,
                                        // appended in that order. Each is decided by a
                                        // StringComparer2.pho test of the trimmed 802543, 802613,
                                        // 802640 or 802651 field against an empty string. The
                                        // result only goes to BuildSecondaryBreakdown.
                                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802543)))), ""))
                                        {
                                            flags = StringAppender.ovq(flags, StringTable.GetString(802391));
                                        }
                                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802613)))), ""))
                                        {
                                            flags = StringAppender.ovq(flags, StringTable.GetString(802384));
                                        }
                                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802640)))), ""))
                                        {
                                            flags = StringAppender.ovq(flags, StringTable.GetString(802381));
                                        }
                                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802651)))), ""))
                                        {
                                            flags = StringAppender.ovq(flags, StringTable.GetString(802322));
                                        }
                                        // categoryLabel comes from the tag, category, age and
                                        // Layout.Culture. statusKey then comes from StatusResolver
                                        // with the detail row. Both are set only when the detail
                                        // lookup succeeds.
                                        categoryLabel = CultureTags.GetCategoryLabel(itemTag, category, itemAge, Layout.Culture);
                                        statusKey = statusResolver.ResolveStatus(detailRecord, itemAge, Layout, categoryLabel);
                                    }
                                    // Columns and sortedLabels are updated for every item that
                                    // passes the tag test, whether or not it is admitted later, so
                                    // a label can appear in Columns with no figures.
                                    if (!KeyExists2.qgx(Columns, columnLabel))
                                    {
                                        ListAppender.qex(Columns, columnLabel);
                                    }
                                    if (!SortedContains.swb(sortedLabels, itemTag))
                                    {
                                        // A tag not yet in sortedLabels is added with the value
                                        // 801189. A tag that is already there keeps the value it
                                        // has.
                                        SortedAdder.swd(sortedLabels, itemTag, StringTable.GetString(801189));
                                    }
                                    // multiplier is reset to ohf(1) here and again before pricing,
                                    // so scale and plainScale always use that value. Only the
                                    // calculator path changes it, after both are computed.
                                    multiplier = ConstantProvider.ohf(1);
                                    level = NumberParser2.ParseDouble(itemLevel);
                                    // limit defaults to ohf(116). It is replaced only by an 802319
                                    // value above ohf(0) from the same threshold table that the
                                    // level test used, and it goes to TryMeasure with the level
                                    // and the item factor.
                                    double limit = ConstantProvider.ohf(116);
                                    if (StringEquality.pmg(ConfigReader.qhb(Layout.Settings, groupKey), StringTable.GetString(802810)) && StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)))
                                    {
                                        if (KeyChecker.ppa(Layout.AlternateThresholds, CultureTags.NormalizeCulture(itemTag)))
                                        {
                                            string limitText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Layout.AlternateThresholds, CultureTags.NormalizeCulture(itemTag)), StringTable.GetString(802319)));
                                            if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0))
                                            {
                                                limit = NumberParser2.ParseFloat(limitText);
                                            }
                                        }
                                    }
                                    else if (KeyChecker.ppa(Layout.Thresholds, CultureTags.NormalizeCulture(itemTag)))
                                    {
                                        string limitText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Layout.Thresholds, CultureTags.NormalizeCulture(itemTag)), StringTable.GetString(802319)));
                                        if (NumberParser2.ParseFloat(limitText) > ConstantProvider.ohf(0))
                                        {
                                            limit = NumberParser2.ParseFloat(limitText);
                                        }
                                    }
                                    // TryMeasure sets offset through ref. offset is only read in the
                                    // offset-weighted product below, so the value used there is
                                    // this item's.
                                    measurements.TryMeasure(itemTag, Layout.Culture, level, NumberParser2.ParseDouble(itemFactor), limit, ref offset, groupKey);
                                    // cultureFactor comes from CultureTags.GetFactor for the tag,
                                    // column key, category and Layout. It scales scale, value and
                                    // rate, and is passed to the calculator.
                                    cultureFactor = CultureTags.GetFactor(itemTag, columnKey, category, Layout);
                                    // scale and plainScale share baseRate · ohf(127) / level² ·
                                    // multiplier and differ only by cultureFactor, so a
                                    // cultureFactor of 1.5 makes scale 1.5 times plainScale. A
                                    // level that parses to 0 divides by zero and gives an infinite
                                    // or NaN scale.
                                    scale = baseRate * ConstantProvider.ohf(127) / (level * level) * multiplier * cultureFactor;
                                    plainScale = baseRate * ConstantProvider.ohf(127) / (level * level) * multiplier * ConstantProvider.ohf(1);
                                    if (overrideRate > ConstantProvider.ohe(0))
                                    {
                                        // With an override both scales take the same value, so
                                        // cultureFactor no longer separates them, and level no
                                        // longer matters here.
                                        scale = ConstantProvider.ohe(108) / overrideRate;
                                        plainScale = scale;
                                    }
                                    // Admitted items go through the share split and full pricing.
                                    // Any other item that got this far only adds alternate rates
                                    // and values in the else branch below.
                                    if ((StringComparer2.pho(category, StringTable.GetString(802738)) || ListContains.qdl(Layout.PrimaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber))) && (StringComparer2.pho(category, StringTable.GetString(802736)) || (StringEquality.pmg(category, StringTable.GetString(802736)) && ListContains.qdl(Layout.SecondaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber)))))
                                    {
                                        // GetShareTable returns the three shares for this item. Each is
                                        // divided by ohf(6) wherever it is applied.
                                        table = cultureTags.GetShareTable(itemCode, itemNumber, itemTag, itemLevel, category, itemAge);
                                        // The three shares are parsed from the 802251, 802234 and
                                        // 802218 entries of the share table that CultureTags built
                                        // for this item.
                                        shareA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(802251))));
                                        shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(802234))));
                                        shareC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(802218))));
                                        // The detail lookup is repeated with the same query, so
                                        // detailRecord again holds this item's first detail row
                                        // for the CalculateCharge fields below.
                                        query = FormatJoiner.phc(StringTable.GetString(800917), itemCode, StringTable.GetString(802537), itemNumber);
                                        HashtableClearer.qev(detailRecord);
                                        if (Finder.LoadOrders(ref detailRows, query, "", ConstantProvider.ohc(1) != 0))
                                        {
                                            detailRecord = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
                                        }
                                        // The per-step breakdown, the status tables and the
                                        // special-tag pass run only when Layout.ReportMode is 802149.
                                        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802149)))
                                        {
                                            // In the step loop partA, partB and partC first hold
                                            // share parts. partC and partB are then reused for the
                                            // step's ColumnValues value and its charge.
                                            // adjustedTotal, lowAdjusted and highAdjusted add up
                                            // this item's charges over its steps.
                                            partB = ConstantProvider.ohf(0);
                                            partA = ConstantProvider.ohf(0);
                                            partC = ConstantProvider.ohf(0);
                                            adjustedTotal = ConstantProvider.ohf(0);
                                            double lowAdjusted = ConstantProvider.ohf(0);
                                            double highAdjusted = ConstantProvider.ohf(0);
                                            // Step entries run from position ohc(19) up to just
                                            // before position count - ohc(3). That position holds
                                            // the amount read after the loop. The step key carries
                                            // the offset from the first step position, so
                                            // Layout.ColumnValues and ColumnSources entries must use the same
                                            // numbering.
                                            for (int stepIndex = ConstantProvider.ohc(19); stepIndex < ListCounter.qdr(itemRow) - ConstantProvider.ohc(3); stepIndex += ConstantProvider.ohc(3))
                                            {
                                                // The step key joins the item code, 800923, the item
                                                // number, 800923 and the step offset in slots
                                                // ohc(1), ohc(3), ohc(2), ohc(12) and ohc(13) of an
                                                // array of ohc(17) slots.
                                                string[] stepParts = new string[ConstantProvider.ohc(17)];
                                                stepParts[ConstantProvider.ohc(1)] = itemCode;
                                                stepParts[ConstantProvider.ohc(3)] = StringTable.GetString(800923);
                                                stepParts[ConstantProvider.ohc(2)] = itemNumber;
                                                stepParts[ConstantProvider.ohc(12)] = StringTable.GetString(800923);
                                                int stepOffset = stepIndex - ConstantProvider.ohc(19);
                                                stepParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref stepOffset);
                                                string stepKey = StringJoiner2.pke(stepParts);
                                                stepAmount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(itemRow, stepIndex)));
                                                // When LayoutType is ohc(3) or ohc(2), the step amount is
                                                // replaced by the calculator's 802142 value before
                                                // the split.
                                                if (Layout.LayoutType == ConstantProvider.ohc(3) || Layout.LayoutType == ConstantProvider.ohc(2))
                                                {
                                                    // useFollowUp takes one constant-derived value when
                                                    // ItemCount is 0 and another otherwise. Its only use
                                                    // is as an argument to BuildSecondaryBreakdown.
                                                    bool useFollowUp = ConstantProvider.ohc(1) != 0;
                                                    if (ItemCount == 0)
                                                    {
                                                        useFollowUp = ConstantProvider.ohc(3) != 0;
                                                    }
                                                    if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                                    {
                                                        amount *= ConstantProvider.ohf(8);
                                                    }
                                                    // scenarioValues is cleared and replaced on each
                                                    // call, so the 802142 value read next belongs to
                                                    // this step.
                                                    CacheClearer.qgf(scenarioValues);
                                                    scenarioValues = calculator.BuildSecondaryBreakdown(Layout, useFollowUp, stepAmount, baseRate, cultureFactor, itemTag, columnKey, statusKey, extraColumn, groupKey, flags, categoryLabel, sizeMark, itemLevel, category, overrideRate);
                                                    stepAmount = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(802142));
                                                }
                                                // Each part is stepAmount times its share over
                                                // ohf(6), and stepBase is what is left, times scale.
                                                // For example, parts of 20, 30 and 10 on a step of
                                                // 200 leave 140 · scale before the divisor.
                                                partA = stepAmount * (shareA / ConstantProvider.ohf(6));
                                                partB = stepAmount * (shareB / ConstantProvider.ohf(6));
                                                partC = stepAmount * (shareC / ConstantProvider.ohf(6));
                                                double stepBase = stepAmount - partB - partA - partC;
                                                stepBase = scale * stepBase;
                                                // Layout.SectionCounts must hold a boxed int for the column
                                                // key, because the cast unboxes and fails for any
                                                // other stored type. The base is divided by this
                                                // divisor and multiplied by the column's quantity.
                                                // For example, 140 · scale with divisor 7 and
                                                // quantity 2 gives 40 · scale. A zero divisor gives
                                                // infinity.
                                                int divisor = (int)HashtableReader.ppc(Layout.SectionCounts, columnKey);
                                                stepBase = stepBase / (float)divisor * quantity;
                                                // table here is the per-label base table of the
                                                // item's status in baseByStatus. statusKey was set
                                                // from the detail row of this item, or left empty.
                                                table = DictionaryGetter2.qgt(baseByStatus, statusKey);
                                                // Every step adds to the status's base table. Only
                                                // steps with a Layout.ColumnValues entry add to the adjusted,
                                                // low and high figures, so the base total can
                                                // include steps that have no adjusted part.
                                                AccumulateValue(ref table, columnLabel, stepBase);
                                                if (KeyChecker.ppa(Layout.ColumnValues, stepKey))
                                                {
                                                    string detailA = "";
                                                    string detailB = "";
                                                    string detailC = "";
                                                    string detailD = "";
                                                    string detailE = "";
                                                    string detailF = "";
                                                    // A ColumnSources entry is split on the character
                                                    // (char)ohc(115). With more than ohc(3) parts,
                                                    // detailB takes the part at ohc(1) and detailA the
                                                    // part at ohc(3). Otherwise detailA keeps the whole
                                                    // entry and detailB stays empty.
                                                    if (KeyChecker.ppa(Layout.ColumnSources, stepKey))
                                                    {
                                                        detailA = ObjectToString.ovo(HashtableReader.ppc(Layout.ColumnSources, stepKey));
                                                        char[] separators = new char[ConstantProvider.ohc(3)];
                                                        separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
                                                        string[] parts = StringSplitter.qgj(detailA, separators);
                                                        if (parts.Length > ConstantProvider.ohc(3))
                                                        {
                                                            detailB = parts[ConstantProvider.ohc(1)];
                                                            detailA = parts[ConstantProvider.ohc(3)];
                                                        }
                                                    }
                                                    // The four detail fields 802135, 802074, 802543 and
                                                    // 801006 are copied from the detail row when present
                                                    // and stay empty when it lacks them.
                                                    if (KeyChecker.ppa(detailRecord, StringTable.GetString(802135)))
                                                    {
                                                        detailC = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802135)));
                                                    }
                                                    if (KeyChecker.ppa(detailRecord, StringTable.GetString(802074)))
                                                    {
                                                        detailD = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802074)));
                                                    }
                                                    if (KeyChecker.ppa(detailRecord, StringTable.GetString(802543)))
                                                    {
                                                        detailE = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802543)));
                                                    }
                                                    if (KeyChecker.ppa(detailRecord, StringTable.GetString(801006)))
                                                    {
                                                        detailF = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(801006)));
                                                    }
                                                    // partC holds the step's ColumnValues value here, not a
                                                    // share, and it decides the band. The two tests are
                                                    // complementary, so each such step goes to exactly
                                                    // one of low or high, and a NaN value goes to
                                                    // neither.
                                                    partC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Layout.ColumnValues, stepKey)));
                                                    // The charge gets the step base, its ColumnValues
                                                    // value, the three shares, the ColumnSources parts,
                                                    // the item factor, the four detail fields, the
                                                    // category, the step position minus ohc(18) and the
                                                    // row length minus ohc(15). The result is summed
                                                    // into adjustedTotal.
                                                    partB = cultureTags.CalculateCharge(stepBase, partC, shareA, itemTag, shareC, shareB, detailA, detailB, itemFactor, detailC, detailD, detailE, detailF, category, stepIndex - ConstantProvider.ohc(18), ListCounter.qdr(itemRow) - ConstantProvider.ohc(15));
                                                    adjustedTotal = adjustedTotal + partB;
                                                    if (partC < ConstantProvider.ohf(112))
                                                    {
                                                        table = DictionaryGetter2.qgt(lowBaseByStatus, statusKey);
                                                        AccumulateValue(ref table, columnLabel, stepBase);
                                                        lowAdjusted = lowAdjusted + partB;
                                                    }
                                                    if (partC >= ConstantProvider.ohf(112))
                                                    {
                                                        table = DictionaryGetter2.qgt(highBaseByStatus, statusKey);
                                                        AccumulateValue(ref table, columnLabel, stepBase);
                                                        highAdjusted = highAdjusted + partB;
                                                    }
                                                    // partC is reset, so the ColumnValues value does not
                                                    // stay in it once the step is done.
                                                    partC = ConstantProvider.ohf(0);
                                                }
                                            }
                                            // The item's summed charges are added once, after all
                                            // its steps, under its status and column label.
                                            // itemTotals gets the same total without a status.
                                            table = DictionaryGetter2.qgt(adjustedByStatus, statusKey);
                                            AccumulateValue(ref table, columnLabel, adjustedTotal);
                                            AccumulateValue(ref itemTotals, columnLabel, adjustedTotal);
                                            table = DictionaryGetter2.qgt(lowAdjustedByStatus, statusKey);
                                            AccumulateValue(ref table, columnLabel, lowAdjusted);
                                            table = DictionaryGetter2.qgt(highAdjustedByStatus, statusKey);
                                            AccumulateValue(ref table, columnLabel, highAdjusted);
                                            // The special pass walks the steps again, only for
                                            // items whose normalized tag is 802057. It writes into
                                            // the special tables under columnLabel and applies a
                                            // deduction from GetChargeDeduction.
                                            if (StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(802057)))
                                            {
                                                string specialMark = "";
                                                string specialLabel = itemTag;
                                                query = FormatJoiner.phc(StringTable.GetString(800917), itemCode, StringTable.GetString(802537), itemNumber);
                                                // specialMark is the detail row's 802613 field
                                                // passed through InputValidator.opf. specialLabel is
                                                // then overwritten with columnLabel, so the special
                                                // tables use the same labels as every other table.
                                                specialMark = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(802613))));
                                                specialLabel = columnLabel;
                                                // Unlike the main step loop, adjustedTotal here
                                                // holds only the current step's charge, and each
                                                // step's value is added to specialAdjustedSums on
                                                // its own.
                                                adjustedTotal = ConstantProvider.ohf(0);
                                                for (int specialIndex = ConstantProvider.ohc(19); specialIndex < ListCounter.qdr(itemRow) - ConstantProvider.ohc(3); specialIndex += ConstantProvider.ohc(3))
                                                {
                                                    string[] specialParts = new string[ConstantProvider.ohc(17)];
                                                    specialParts[ConstantProvider.ohc(1)] = itemCode;
                                                    specialParts[ConstantProvider.ohc(3)] = StringTable.GetString(800923);
                                                    specialParts[ConstantProvider.ohc(2)] = itemNumber;
                                                    specialParts[ConstantProvider.ohc(12)] = StringTable.GetString(800923);
                                                    int specialOffset = specialIndex - ConstantProvider.ohc(19);
                                                    specialParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref specialOffset);
                                                    string specialKey = StringJoiner2.pke(specialParts);
                                                    // The step amount goes through the same calculator
                                                    // replacement, share split, scale and
                                                    // Layout.SectionCounts divisor as in the main loop,
                                                    // so specialBase equals the main loop's stepBase for
                                                    // the same step.
                                                    stepAmount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(itemRow, specialIndex)));
                                                    if (Layout.LayoutType == ConstantProvider.ohc(3) || Layout.LayoutType == ConstantProvider.ohc(2))
                                                    {
                                                        bool useFollowUp = ConstantProvider.ohc(1) != 0;
                                                        if (ItemCount == 0)
                                                        {
                                                            useFollowUp = ConstantProvider.ohc(3) != 0;
                                                        }
                                                        if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                                        {
                                                            amount *= ConstantProvider.ohf(8);
                                                        }
                                                        CacheClearer.qgf(scenarioValues);
                                                        scenarioValues = calculator.BuildSecondaryBreakdown(Layout, useFollowUp, stepAmount, baseRate, cultureFactor, itemTag, columnKey, statusKey, extraColumn, groupKey, flags, categoryLabel, sizeMark, itemLevel, category, overrideRate);
                                                        stepAmount = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(802142));
                                                    }
                                                    partA = stepAmount * (shareA / ConstantProvider.ohf(6));
                                                    partB = stepAmount * (shareB / ConstantProvider.ohf(6));
                                                    partC = stepAmount * (shareC / ConstantProvider.ohf(6));
                                                    double specialBase = stepAmount - partB - partA - partC;
                                                    specialBase = scale * specialBase;
                                                    int specialDivisor = (int)HashtableReader.ppc(Layout.SectionCounts, columnKey);
                                                    specialBase = specialBase / (float)specialDivisor * quantity;
                                                    // Every step's base goes into specialBaseSums. Only
                                                    // steps with a ColumnValues entry add to the
                                                    // adjusted sums and to one of the low or high
                                                    // tables, split by the same ohf(112) test as the
                                                    // main loop.
                                                    AccumulateValue(ref specialBaseSums, specialLabel, specialBase);
                                                    if (KeyChecker.ppa(Layout.ColumnValues, specialKey))
                                                    {
                                                        partC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Layout.ColumnValues, specialKey)));
                                                        // This CalculateCharge call passes ohf(0) for shares
                                                        // C and B, empty detail strings and ohc(1) for both
                                                        // positions. Only the base, the ColumnValues value,
                                                        // shareA and the tag change between calls.
                                                        adjustedTotal = cultureTags.CalculateCharge(specialBase, partC, shareA, itemTag, ConstantProvider.ohf(0), ConstantProvider.ohf(0), "", "", "", "", "", "", "", "", ConstantProvider.ohc(1), ConstantProvider.ohc(1));
                                                        // The adjusted value is turned into a ratio, reduced
                                                        // by GetChargeDeduction for the category and mark, and then scaled
                                                        // back. For example, CalculateCharge 90 on a base of 100 with
                                                        // GetChargeDeduction 0.05 gives (0.9 − 0.05) · 100 = 85. A zero
                                                        // base gives NaN.
                                                        adjustedTotal /= specialBase;
                                                        adjustedTotal -= cultureTags.GetChargeDeduction(category, specialMark);
                                                        adjustedTotal *= specialBase;
                                                        AccumulateValue(ref specialAdjustedSums, specialLabel, adjustedTotal);
                                                        if (partC < ConstantProvider.ohf(112))
                                                        {
                                                            // The special low and high tables receive both the
                                                            // base and the deducted charge for the step, so each
                                                            // band's ratio after the loop compares amounts from
                                                            // the same steps.
                                                            AccumulateValue(ref specialLowBaseSums, specialLabel, specialBase);
                                                            AccumulateValue(ref specialLowAdjustedSums, specialLabel, adjustedTotal);
                                                        }
                                                        if (partC >= ConstantProvider.ohf(112))
                                                        {
                                                            AccumulateValue(ref specialHighBaseSums, specialLabel, specialBase);
                                                            AccumulateValue(ref specialHighAdjustedSums, specialLabel, adjustedTotal);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The parts, amount, multiplier and value are reset before
                                        // pricing, so nothing from the step loop or the previous
                                        // item carries into them.
                                        partB = ConstantProvider.ohf(0);
                                        partA = ConstantProvider.ohf(0);
                                        partC = ConstantProvider.ohf(0);
                                        amount = ConstantProvider.ohf(0);
                                        multiplier = ConstantProvider.ohf(1);
                                        value = ConstantProvider.ohf(0);
                                        double rate = ConstantProvider.ohf(0);
                                        // When LayoutType is ohc(3) or ohc(2), amount, value, rate and
                                        // multiplier come from the calculator, and value and rate
                                        // are scaled by cultureFactor. An override still replaces
                                        // rate with multiplier divided by the stored override
                                        // factor. A factor of 4 with multiplier 2 gives 0.5.
                                        if (Layout.LayoutType == ConstantProvider.ohc(3) || Layout.LayoutType == ConstantProvider.ohc(2))
                                        {
                                            bool useFollowUp = ConstantProvider.ohc(1) != 0;
                                            if (ItemCount == 0)
                                            {
                                                useFollowUp = ConstantProvider.ohc(3) != 0;
                                            }
                                            // The calculator gets the raw amount at position count
                                            // minus ohc(3), before scale, the ohf(8) factor or any
                                            // share split.
                                            amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(itemRow, ListCounter.qdr(itemRow) - ConstantProvider.ohc(3))));
                                            CacheClearer.qgf(scenarioValues);
                                            scenarioValues = calculator.BuildSecondaryBreakdown(Layout, useFollowUp, amount, baseRate, cultureFactor, itemTag, columnKey, statusKey, extraColumn, groupKey, flags, categoryLabel, sizeMark, itemLevel, category, overrideRate);
                                            amount = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(802142));
                                            value = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(802012)) * cultureFactor;
                                            rate = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(802007)) * cultureFactor;
                                            multiplier = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(801989));
                                            if (overrideRate > ConstantProvider.ohe(0))
                                            {
                                                // multiplier here is the calculator's 801989 value,
                                                // so under an override the rate still follows the
                                                // calculator's multiplier.
                                                rate = ConstantProvider.ohe(108) / overrideRate * multiplier;
                                            }
                                        }
                                        else
                                        {
                                            // Outside the calculator path, amount is the raw
                                            // amount and value is baseRate · cultureFactor. rate
                                            // uses the same formula as scale.
                                            amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(itemRow, ListCounter.qdr(itemRow) - ConstantProvider.ohc(3))));
                                            value = baseRate * cultureFactor;
                                            rate = baseRate * ConstantProvider.ohf(127) / (level * level) * multiplier * cultureFactor;
                                            if (overrideRate > ConstantProvider.ohe(0))
                                            {
                                                rate = ConstantProvider.ohe(108) / overrideRate * multiplier;
                                                // Under an override, rate is multiplier / p and
                                                // value is ohf(77) · (level / ohf(204))² / p ·
                                                // multiplier, where p is the parsed 800835 value.
                                                // The ratio value / (ohf(77) · rate) is then (level
                                                // / ohf(204))².
                                                value = ConstantProvider.ohf(77) * NumberParser2.Square(level / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108)) * multiplier;
                                            }
                                        }
                                        // lastAmount reads the same position again and is
                                        // multiplied by ohf(8) for unitType 802730. Only the share
                                        // A part is taken off to give netLast, so 50 with a share
                                        // A part of 5 gives 45, and netProductSums gains rate ·
                                        // 45.
                                        double lastAmount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(itemRow, ListCounter.qdr(itemRow) - ConstantProvider.ohc(3))));
                                        if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                        {
                                            lastAmount *= ConstantProvider.ohf(8);
                                        }
                                        partA = lastAmount * (shareA / ConstantProvider.ohf(6));
                                        partB = lastAmount * (shareB / ConstantProvider.ohf(6));
                                        partC = lastAmount * (shareC / ConstantProvider.ohf(6));
                                        double netLast = lastAmount - partA;
                                        partB = ConstantProvider.ohf(0);
                                        partA = ConstantProvider.ohf(0);
                                        partC = ConstantProvider.ohf(0);
                                        double work = rate * netLast;
                                        AccumulateValue(ref netProductSums, columnLabel, work);
                                        // offsetProductSums weights the same rate · netLast by
                                        // offset minus ohf(195). The later ratio of the two tables
                                        // is therefore a weighted mean of offset minus ohf(195).
                                        work = rate * netLast * (offset - ConstantProvider.ohf(195));
                                        AccumulateValue(ref offsetProductSums, columnLabel, work);
                                        // combined is the last amount plus the row entries at
                                        // ohc(17) and ohc(18) when the row is long enough. For
                                        // example, 50, 3 and 2 give 55.
                                        combined = lastAmount;
                                        if (ListCounter.qdr(itemRow) > ConstantProvider.ohc(17) && ListCounter.qdr(itemRow) > ConstantProvider.ohc(18))
                                        {
                                            combined += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(itemRow, ConstantProvider.ohc(17)))) + NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(itemRow, ConstantProvider.ohc(18))));
                                        }
                                        work = rate * combined;
                                        AccumulateValue(ref productSums, columnLabel, work);
                                        // factorProductSums gets rate · itemFactor · combined and
                                        // productSums gets rate · combined. Their ratio after the
                                        // loop is itemFactor averaged with weights rate ·
                                        // combined.
                                        work = rate * NumberParser2.ParseDouble(itemFactor) * combined;
                                        AccumulateValue(ref factorProductSums, columnLabel, work);
                                        // netAmount is amount · plainScale, times ohf(8) for
                                        // 802730, less all three share parts. It is the value
                                        // added to itemAmounts and pendingAmounts at the end of
                                        // the row.
                                        work = amount * plainScale;
                                        if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                        {
                                            work *= ConstantProvider.ohf(8);
                                        }
                                        partA = work * (shareA / ConstantProvider.ohf(6));
                                        partB = work * (shareB / ConstantProvider.ohf(6));
                                        partC = work * (shareC / ConstantProvider.ohf(6));
                                        work = work - partC - partB - partA;
                                        netAmount = work;
                                        // units come from Layout.LineCounts for the composite item key
                                        // when ReportMode is 802804 and UseAlternate is set, with ohc(1) for
                                        // unlisted items. Otherwise units is the row length minus
                                        // ohc(15).
                                        int units = ConstantProvider.ohc(1);
                                        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)) && Layout.UseAlternate)
                                        {
                                            if (DictionaryContains.qir(Layout.LineCounts, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber)))
                                            {
                                                // Layout.LineCounts is keyed by the same item-code,
                                                // 800923, item-number composite as the other
                                                // per-item lookups.
                                                units = DictionaryReader.qiv(Layout.LineCounts, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber));
                                            }
                                            else
                                            {
                                                units = ConstantProvider.ohc(1);
                                            }
                                        }
                                        else
                                        {
                                            units = ListCounter.qdr(itemRow) - ConstantProvider.ohc(15);
                                        }
                                        // unitCount is increased but nothing else in this method
                                        // reads it. unitWeightSums gains units · rate, so 3 units
                                        // at rate 2 add 6.
                                        unitCount += units;
                                        partB = units * rate;
                                        AccumulateDelta(ref unitWeightSums, columnLabel, partB);
                                        // weightedSplitASums and weightedSplitCSums get the A and
                                        // C parts of amount · scale. The B part goes into neither,
                                        // and the per-unit output subtracts only these two parts.
                                        work = amount * scale;
                                        if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                        {
                                            work *= ConstantProvider.ohf(8);
                                        }
                                        partA = work * (shareA / ConstantProvider.ohf(6));
                                        partC = work * (shareC / ConstantProvider.ohf(6));
                                        AccumulateDelta(ref weightedSplitASums, columnLabel, partA);
                                        AccumulateDelta(ref weightedSplitCSums, columnLabel, partC);
                                        // weightedAmountSums gets amount times ohf(8) for 802730,
                                        // then times scale. This is the same product that the
                                        // split above was taken from.
                                        work = amount;
                                        if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                        {
                                            work *= ConstantProvider.ohf(8);
                                        }
                                        work *= scale;
                                        AccumulateDelta(ref weightedAmountSums, columnLabel, work);
                                        // amount itself now becomes the scaled amount. amountSums,
                                        // amountTotals and the three split tables work on amount ·
                                        // scale, and the later tables on the net that remains
                                        // after the shares.
                                        amount = amount * scale;
                                        if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                        {
                                            amount *= ConstantProvider.ohf(8);
                                        }
                                        AccumulateDelta(ref amountSums, columnLabel, amount);
                                        AccumulateValue(ref amountTotals, columnLabel, amount);
                                        // The three share parts of the scaled amount go to splitA,
                                        // splitB and splitC, and their sum goes to splitTotal;
                                        // amount is then the net. For example, a scaled amount of
                                        // 200 with parts 20, 30 and 10 adds 60 to splitTotal and
                                        // leaves 140.
                                        partA = amount * (shareA / ConstantProvider.ohf(6));
                                        AccumulateDelta(ref splitA, columnLabel, partA);
                                        partB = amount * (shareB / ConstantProvider.ohf(6));
                                        AccumulateDelta(ref splitB, columnLabel, partB);
                                        partC = amount * (shareC / ConstantProvider.ohf(6));
                                        AccumulateDelta(ref splitC, columnLabel, partC);
                                        AccumulateDelta(ref splitTotal, columnLabel, partA + partB + partC);
                                        amount = amount - partC - partB - partA;
                                        AccumulateDelta(ref netSums, columnLabel, amount);
                                        AccumulateValue(ref netTotals, columnLabel, amount);
                                        // Charge allocation into shareBreakdown happens only when
                                        // ReportMode is 802804. The percentage shares at the end are
                                        // built from it.
                                        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)))
                                        {
                                            RuleEvaluator.AllocateCharges(itemCode, itemNumber, itemTag, columnLabel, unitType, multiplier, rate, shareA, shareB, shareC, Layout, itemRow, ref shareBreakdown, ConstantProvider.ohc(1) != 0);
                                        }
                                        // rateTotals and valueTotals keep the raw per-item rate
                                        // and value across columns. rateSums, valueSums and
                                        // factorSums, which gets scale, are averaged per column.
                                        AccumulateValue(ref rateTotals, columnLabel, rate);
                                        AccumulateValue(ref rateSums, columnLabel, rate);
                                        AccumulateDelta(ref factorSums, columnLabel, scale);
                                        AccumulateValue(ref valueTotals, columnLabel, value);
                                        AccumulateValue(ref valueSums, columnLabel, value);
                                        // groupBaseSums, eligibleSums, aliasSums and the primary,
                                        // secondary and A to D group sums all take the net amount
                                        // after the shares.
                                        AccumulateDelta(ref groupBaseSums, columnLabel, amount);
                                        // With ReportMode 802804 and UseAlternate, eligibility comes from the
                                        // item's Layout.Overrides entry, and eligible items whose tag is
                                        // not a known alias also count toward aliasSums. Otherwise
                                        // eligibility depends on category and itemAge, with
                                        // separate age limits for known alias tags.
                                        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)) && Layout.UseAlternate)
                                        {
                                            // The Layout.Overrides key is the item composite
                                            // followed by 801945. The item is eligible when that
                                            // entry equals 801941, and the tag is then tested
                                            // against the known aliases.
                                            if (StringEquality.pmg(ConfigReader.qhb(Layout.Overrides, FormatJoiner.phc(itemCode, StringTable.GetString(800923), itemNumber, StringTable.GetString(801945))), StringTable.GetString(801941)))
                                            {
                                                AccumulateDelta(ref eligibleSums, columnLabel, amount);
                                            }
                                            if (StringEquality.pmg(ConfigReader.qhb(Layout.Overrides, FormatJoiner.phc(itemCode, StringTable.GetString(800923), itemNumber, StringTable.GetString(801945))), StringTable.GetString(801941)) && !CultureTags.IsKnownAlias(itemTag))
                                            {
                                                AccumulateDelta(ref aliasSums, columnLabel, amount);
                                            }
                                        }
                                        else if (CultureTags.IsKnownAlias(itemTag))
                                        {
                                            // For known alias tags, categories 801934 and 802814
                                            // always count. 801189, 801187 and 801191 count by
                                            // age: tags 801892 or 801889 in cultures 801886 or
                                            // 800826 pass below ohc(16), and any item failing that
                                            // test is still checked against ohc(17).
                                            if (StringEquality.pmg(category, StringTable.GetString(801934)) || StringEquality.pmg(category, StringTable.GetString(802814)))
                                            {
                                                AccumulateDelta(ref eligibleSums, columnLabel, amount);
                                            }
                                            else if (StringEquality.pmg(category, StringTable.GetString(801189)) || StringEquality.pmg(category, StringTable.GetString(801187)) || StringEquality.pmg(category, StringTable.GetString(801191)))
                                            {
                                                if ((StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(801892)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(801889))) && (StringEquality.pmg(Layout.Culture, StringTable.GetString(801886)) || StringEquality.pmg(Layout.Culture, StringTable.GetString(800826))) && (NumberParser2.ParseInt(itemAge) < ConstantProvider.ohc(16)))
                                                {
                                                    AccumulateDelta(ref eligibleSums, columnLabel, amount);
                                                }
                                                else if (NumberParser2.ParseInt(itemAge) < ConstantProvider.ohc(17))
                                                {
                                                    AccumulateDelta(ref eligibleSums, columnLabel, amount);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For other tags, 801934 and 802814 always count, and
                                            // 801189, 801187 and 801191 count when itemAge parses
                                            // below ohc(21). Any other category never counts as
                                            // eligible.
                                            if (StringEquality.pmg(category, StringTable.GetString(801934)) || StringEquality.pmg(category, StringTable.GetString(802814)))
                                            {
                                                AccumulateDelta(ref eligibleSums, columnLabel, amount);
                                            }
                                            else if (StringEquality.pmg(category, StringTable.GetString(801189)) || StringEquality.pmg(category, StringTable.GetString(801187)) || StringEquality.pmg(category, StringTable.GetString(801191)))
                                            {
                                                if (NumberParser2.ParseInt(itemAge) < ConstantProvider.ohc(21))
                                                {
                                                    AccumulateDelta(ref eligibleSums, columnLabel, amount);
                                                }
                                            }
                                        }
                                        // The primary group takes 801189, 801187, 801855 and
                                        // 801934, plus 802736 in ReportMode 802804 with
                                        // UseAlternate. The secondary group takes 801191, 800824
                                        // and 802814, plus 802738 in that mode. The lists do not
                                        // overlap, so an item adds to at most one.
                                        if (StringEquality.pmg(category, StringTable.GetString(801189)) || StringEquality.pmg(category, StringTable.GetString(801187)) || StringEquality.pmg(category, StringTable.GetString(801855)) || StringEquality.pmg(category, StringTable.GetString(801934)) || (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)) && StringEquality.pmg(category, StringTable.GetString(802736)) && Layout.UseAlternate))
                                        {
                                            AccumulateDelta(ref primaryGroupSums, columnLabel, amount);
                                        }
                                        else if (StringEquality.pmg(category, StringTable.GetString(801191)) || StringEquality.pmg(category, StringTable.GetString(800824)) || StringEquality.pmg(category, StringTable.GetString(802814)) || (StringEquality.pmg(category, StringTable.GetString(802738)) && StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)) && Layout.UseAlternate))
                                        {
                                            AccumulateDelta(ref secondaryGroupSums, columnLabel, amount);
                                        }
                                        // Group A takes the markA values 799737 and 799703. Group
                                        // B takes the markB values 799701, 802730 and 799664, and
                                        // group C only 799664, so every group C amount is also in
                                        // group B.
                                        if (StringEquality.pmg(InputValidator.opf(markA), StringTable.GetString(799737)) || StringEquality.pmg(InputValidator.opf(markA), StringTable.GetString(799703)))
                                        {
                                            AccumulateDelta(ref groupASums, columnLabel, amount);
                                        }
                                        if (StringEquality.pmg(InputValidator.opf(markB), StringTable.GetString(799701)) || StringEquality.pmg(InputValidator.opf(markB), StringTable.GetString(802730)) || StringEquality.pmg(InputValidator.opf(markB), StringTable.GetString(799664)))
                                        {
                                            AccumulateDelta(ref groupBSums, columnLabel, amount);
                                        }
                                        if (StringEquality.pmg(InputValidator.opf(markB), StringTable.GetString(799664)))
                                        {
                                            AccumulateDelta(ref groupCSums, columnLabel, amount);
                                        }
                                        // Group D pairs a markC value with normalized tags: 801191
                                        // with 802057, 799636, 799633 or 802730; 800824 with
                                        // 801941 or 799609; 801934 with 799609. The branches
                                        // exclude each other, so an item adds at most once.
                                        if (StringEquality.pmg(InputValidator.opf(markC), StringTable.GetString(801191)) && (StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(802057)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(799636)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(799633)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(802730))))
                                        {
                                            AccumulateDelta(ref groupDSums, columnLabel, amount);
                                        }
                                        else if (StringEquality.pmg(InputValidator.opf(markC), StringTable.GetString(800824)) && (StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(801941)) || StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(799609))))
                                        {
                                            AccumulateDelta(ref groupDSums, columnLabel, amount);
                                        }
                                        else if (StringEquality.pmg(InputValidator.opf(markC), StringTable.GetString(801934)) && StringEquality.pmg(CultureTags.NormalizeCulture(itemTag), StringTable.GetString(799609)))
                                        {
                                            AccumulateDelta(ref groupDSums, columnLabel, amount);
                                        }
                                    }
                                    else
                                    {
                                        // Items that fail the admission test are not priced; they
                                        // only add an alternate rate and value. In LayoutType
                                        // ohc(142) both come from the calculator, with the amount
                                        // multiplied by ohf(8) for 802730 before the call.
                                        amount = ConstantProvider.ohf(0);
                                        multiplier = ConstantProvider.ohf(1);
                                        value = ConstantProvider.ohf(0);
                                        double altRate = ConstantProvider.ohf(0);
                                        if (Layout.LayoutType == ConstantProvider.ohc(142))
                                        {
                                            bool useFollowUp = ConstantProvider.ohc(1) != 0;
                                            if (ItemCount == 0)
                                            {
                                                useFollowUp = ConstantProvider.ohc(3) != 0;
                                            }
                                            amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(itemRow, ListCounter.qdr(itemRow) - ConstantProvider.ohc(3))));
                                            if (StringEquality.pmg(unitType, StringTable.GetString(802730)))
                                            {
                                                amount *= ConstantProvider.ohf(8);
                                            }
                                            CacheClearer.qgf(scenarioValues);
                                            scenarioValues = calculator.BuildSecondaryBreakdown(Layout, useFollowUp, amount, baseRate, cultureFactor, itemTag, columnKey, statusKey, extraColumn, groupKey, flags, categoryLabel, sizeMark, itemLevel, category, overrideRate);
                                            value = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(802012));
                                            altRate = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(802007));
                                        }
                                        else
                                        {
                                            // Otherwise value is baseRate · cultureFactor ·
                                            // multiplier, and altRate is baseRate · ohf(127) /
                                            // level² without multiplier or cultureFactor. An
                                            // override gives altRate 1/p and value ohf(77) ·
                                            // (level / ohf(204))² / p, where p is the parsed
                                            // 800835 value.
                                            value = baseRate * cultureFactor * multiplier;
                                            altRate = baseRate * ConstantProvider.ohf(127) / (level * level);
                                            if (overrideRate > ConstantProvider.ohe(0))
                                            {
                                                altRate = ConstantProvider.ohe(108) / overrideRate;
                                                value = ConstantProvider.ohf(77) * NumberParser2.Square(level / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108));
                                            }
                                        }
                                        // The alternate figures are keyed by the same columnLabel
                                        // as the priced ones. A label can therefore hold both
                                        // alternate and priced figures when some of its items are
                                        // admitted and others are not.
                                        AccumulateValue(ref altRateTotals, columnLabel, altRate);
                                        AccumulateValue(ref altRateSums, columnLabel, altRate);
                                        AccumulateValue(ref altValueTotals, columnLabel, value);
                                        AccumulateValue(ref altValueSums, columnLabel, value);
                                    }
                                }
                                // This check runs for every row that reaches the end of the row
                                // loop, using category as last set. It adds netAmount, which is
                                // ohf(0) for rows that were not priced.
                                if ((StringComparer2.pho(category, StringTable.GetString(802738)) || ListContains.qdl(Layout.PrimaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber))) && (StringComparer2.pho(category, StringTable.GetString(802736)) || (StringEquality.pmg(category, StringTable.GetString(802736)) && ListContains.qdl(Layout.SecondaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber)))))
                                {
                                    AccumulateValue(ref itemAmounts, columnLabel, netAmount);
                                    AccumulateValue(ref pendingAmounts, columnLabel, netAmount);
                                }
                            }
                            // Once all item rows of the record are read, each label's pending
                            // amount is squared into squaredAmounts and squaredTotals and weighted
                            // by factor. factor is baseRate · factorWeight, or under an override
                            // the level-based formula with the level of the last row that got that
                            // far.
                            foreach (string label in EnumerableSource.qbx(pendingAmounts))
                            {
                                squaredAmount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(pendingAmounts, label)));
                                squaredAmount = NumberParser2.Square(squaredAmount);
                                AccumulateDelta(ref squaredAmounts, label, squaredAmount);
                                AccumulateDelta(ref squaredTotals, label, squaredAmount);
                                factor = baseRate * factorWeight;
                                if (overrideRate > ConstantProvider.ohe(0))
                                {
                                    factor = ConstantProvider.ohf(77) * NumberParser2.Square(level / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108)) * factorWeight;
                                }
                                weightedTotal = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(pendingAmounts, label))) * factor;
                                AccumulateValue(ref weightedTotals, label, weightedTotal);
                                AccumulateValue(ref factorTotals, label, factor);
                                AccumulateValue(ref pendingFactors, label, factor);
                                // scaledFactors holds factor · quantity per label. It and the
                                // other per-record tables are cleared when the column ends.
                                factor *= quantity;
                                AccumulateValue(ref scaledFactors, label, factor);
                            }
                            // Clearing pendingAmounts and pendingFactors here keeps each rate
                            // record's squares and factors apart; without it, the next record
                            // would square a running sum.
                            HashtableClearer.qev(pendingAmounts);
                            foreach (string label in EnumerableSource.qbx(pendingFactors))
                            {
                                squaredFactor = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(pendingFactors, label)));
                                squaredFactor = NumberParser2.Square(squaredFactor);
                                AccumulateDelta(ref squaredFactors, label, squaredFactor);
                            }
                            HashtableClearer.qev(pendingFactors);
                            // CollectEntries is called by ref with each of the three group
                            // filters, the record's fields, baseRate, overrideRate and the label
                            // of the last item row read, and writes into collectedA, collectedB
                            // and collectedC.
                            CollectEntries(Layout.FirstGroupFilter, ref collectedA, itemCode, itemKind, columnKey, groupKey, extraColumn, itemAge, unitType, baseRate, columnLabel, overrideRate);
                            CollectEntries(Layout.SecondGroupFilter, ref collectedB, itemCode, itemKind, columnKey, groupKey, extraColumn, itemAge, unitType, baseRate, columnLabel, overrideRate);
                            CollectEntries(Layout.ThirdGroupFilter, ref collectedC, itemCode, itemKind, columnKey, groupKey, extraColumn, itemAge, unitType, baseRate, columnLabel, overrideRate);
                            // The continue skips the detail-row count, so a primary record with
                            // item rows never adds to otherCount.
                            continue;
                        }
                    }
                    // Records of kind 799664 count their detail rows instead. Each detail row that
                    // passes the inverted admission test and the level threshold adds ohc(3) to
                    // otherCount, which ends in rowCount.
                    if (StringEquality.pmg(itemKind, StringTable.GetString(799664)))
                    {
                        query = StringJoiner.ConcatThree(StringTable.GetString(800917), itemCode, StringTable.GetString(801024));
                        if (Finder.LoadOrders(ref detailRows, query, "", ConstantProvider.ohc(1) != 0))
                        {
                            for (int detailIndex = ConstantProvider.ohc(1); detailIndex < ListCounter.qdr(detailRows); detailIndex += ConstantProvider.ohc(3))
                            {
                                detailRecord = (Hashtable)ListAccess.qdb(detailRows, detailIndex);
                                // The first test reads the detail row's 800938 field where the
                                // item block used category. Both tests use itemNumber and category
                                // as left by the last item row read in this call, not values from
                                // this record.
                                if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(800938))), StringTable.GetString(802738)) && !ListContains.qdl(Layout.PrimaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber)))
                                {
                                    continue;
                                }
                                if (!StringComparer2.pho(category, StringTable.GetString(802736)) && (!StringEquality.pmg(category, StringTable.GetString(802736)) || !ListContains.qdl(Layout.SecondaryKeys, StringJoiner.ConcatThree(itemCode, StringTable.GetString(800923), itemNumber))))
                                {
                                    continue;
                                }
                                // itemLevel is overwritten with the detail row's 800933 field, and
                                // the threshold is looked up by the row's 800901 tag.
                                itemLevel = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(800933)));
                                string detailTag = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(800901)));
                                if (StringEquality.pmg(ConfigReader.qhb(Layout.Settings, groupKey), StringTable.GetString(802810)) && StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)))
                                {
                                    if (KeyChecker.ppa(Layout.AlternateThresholds, CultureTags.NormalizeCulture(detailTag)))
                                    {
                                        string minimumLevel = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Layout.AlternateThresholds, CultureTags.NormalizeCulture(detailTag)), StringTable.GetString(802801)));
                                        // Unlike in the item block, a level not above ohe(0) is
                                        // never dropped here, even when it is below the threshold.
                                        if (NumberParser2.ParseFloat(itemLevel) < NumberParser2.ParseFloat(minimumLevel) && NumberParser2.ParseFloat(itemLevel) > ConstantProvider.ohe(0))
                                        {
                                            continue;
                                        }
                                    }
                                }
                                else if (KeyChecker.ppa(Layout.Thresholds, CultureTags.NormalizeCulture(detailTag)))
                                {
                                    string minimumLevel = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Layout.Thresholds, CultureTags.NormalizeCulture(detailTag)), StringTable.GetString(802801)));
                                    if (NumberParser2.ParseFloat(itemLevel) < NumberParser2.ParseFloat(minimumLevel) && NumberParser2.ParseFloat(itemLevel) > ConstantProvider.ohe(0))
                                    {
                                        continue;
                                    }
                                }
                                otherCount += ConstantProvider.ohc(3);
                            }
                        }
                    }
                }
            }
            // From here each per-column sum is divided by primaryCount and multiplied by the
            // column's quantity before it is added to the matching average. For example, a sum of
            // 120 with primaryCount 4 and quantity 3 adds 90.
            foreach (string label in EnumerableSource.qbx(amountSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountSums, label))) / primaryCount * quantity;
                AccumulateValue(ref amountAverage, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(netSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netSums, label))) / primaryCount * quantity;
                AccumulateValue(ref netAverage, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(netSums))
            {
                // Here quantity is multiplied in and divided out again, which cancel before
                // Rounder.qih rounds the result. For example, a sum of 10 with primaryCount 4
                // gives 2.5 before rounding.
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netSums, label))) / primaryCount * quantity / quantity;
                partB = Rounder.qih(partB, ConstantProvider.ohc(1));
                AccumulateValue(ref netRounded, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(primaryGroupSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryGroupSums, label))) / primaryCount * quantity;
                AccumulateValue(ref primaryGroupAverage, label, partB);
            }
            // Clearing right after averaging keeps the next column's primary and secondary sums
            // free of this column. The remaining sums are cleared later in the column or at its
            // end.
            HashtableClearer.qev(primaryGroupSums);
            foreach (string label in EnumerableSource.qbx(secondaryGroupSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(secondaryGroupSums, label))) / primaryCount * quantity;
                AccumulateValue(ref secondaryGroupAverage, label, partB);
            }
            HashtableClearer.qev(secondaryGroupSums);
            // eligibleSums is averaged and cleared only when ReportMode is 802149 or 802804. aliasSums is
            // handled only for 802804.
            if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802149)))
            {
                foreach (string label in EnumerableSource.qbx(eligibleSums))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(eligibleSums, label))) / primaryCount * quantity;
                    AccumulateValue(ref eligibleAverage, label, partB);
                }
                HashtableClearer.qev(eligibleSums);
            }
            if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)))
            {
                foreach (string label in EnumerableSource.qbx(eligibleSums))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(eligibleSums, label))) / primaryCount * quantity;
                    AccumulateValue(ref eligibleAverage, label, partB);
                }
                HashtableClearer.qev(eligibleSums);
                foreach (string label in EnumerableSource.qbx(aliasSums))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(aliasSums, label))) / primaryCount * quantity;
                    AccumulateValue(ref aliasAverage, label, partB);
                }
                HashtableClearer.qev(aliasSums);
            }
            // Each group's average is its fraction of the base sum applied to the scaled base,
            // which equals the group sum / primaryCount · quantity. A base of 200 and group A of
            // 50, with primaryCount 4 and quantity 2, give a scaled base of 100 and 25 for A. A
            // base of zero gives NaN or infinity.
            foreach (string label in EnumerableSource.qbx(groupBaseSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBaseSums, label)));
                partA = partB / primaryCount;
                double scaledShare = partA * quantity;
                if (KeyChecker.ppa(groupASums, label))
                {
                    double groupShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupASums, label))) / partB * scaledShare;
                    AccumulateValue(ref groupAAverage, label, groupShare);
                }
                if (KeyChecker.ppa(groupBSums, label))
                {
                    double groupShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBSums, label))) / partB * scaledShare;
                    AccumulateValue(ref groupBAverage, label, groupShare);
                }
                if (KeyChecker.ppa(groupCSums, label))
                {
                    double groupShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupCSums, label))) / partB * scaledShare;
                    AccumulateValue(ref groupCAverage, label, groupShare);
                }
                if (KeyChecker.ppa(groupDSums, label))
                {
                    double groupShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupDSums, label))) / partB * scaledShare;
                    AccumulateValue(ref groupDAverage, label, groupShare);
                }
                // groupBaseAverage gets the scaled base for every label in groupBaseSums, so it
                // holds a divisor for each group share written after the loop.
                AccumulateValue(ref groupBaseAverage, label, scaledShare);
            }
            HashtableClearer.qev(groupASums);
            HashtableClearer.qev(groupBSums);
            HashtableClearer.qev(groupCSums);
            HashtableClearer.qev(groupDSums);
            HashtableClearer.qev(groupBaseSums);
            // The split sums are averaged here but cleared only at the end of the column, after
            // the status and special folds.
            foreach (string label in EnumerableSource.qbx(splitA))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitA, label))) / primaryCount * quantity;
                AccumulateValue(ref splitAAverage, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(splitC))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitC, label))) / primaryCount * quantity;
                AccumulateValue(ref splitCAverage, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(splitB))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitB, label))) / primaryCount * quantity;
                AccumulateValue(ref splitBAverage, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(splitTotal))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitTotal, label))) / primaryCount * quantity;
                AccumulateValue(ref splitTotalAverage, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(extraSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraSums, label))) / primaryCount * quantity;
                AccumulateValue(ref extraAverage, label, partB);
            }
            HashtableClearer.qev(extraSums);
            // The collected sums are averaged like the others. They are cleared at the end of the
            // column together with the remaining working tables.
            foreach (string label in EnumerableSource.qbx(collectedA))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(collectedA, label))) / primaryCount * quantity;
                AccumulateValue(ref collectedAAverage, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(collectedB))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(collectedB, label))) / primaryCount * quantity;
                AccumulateValue(ref collectedBAverage, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(collectedC))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(collectedC, label))) / primaryCount * quantity;
                AccumulateValue(ref collectedCAverage, label, partB);
            }
            // Each status's per-label figures for this column are added into the matching Total
            // table, which gets an entry the first time a status appears. Unlike the averages,
            // these carry no primaryCount or quantity scaling.
            foreach (string status in SelfInstanceHolder028.qov(baseByStatus))
            {
                table = DictionaryGetter2.qgt(baseByStatus, status);
                if (!InstanceHolder299.qgp(baseByStatusTotal, status))
                {
                    DictionaryWriter.qgr(baseByStatusTotal, status, HashtableFactory.qer());
                }
                targetTable = DictionaryGetter2.qgt(baseByStatusTotal, status);
                foreach (string label in EnumerableSource.qbx(table))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, label)));
                    AccumulateValue(ref targetTable, label, partB);
                }
            }
            // The low and high base tables and the three adjusted tables are folded into their
            // Totals the same way, so each band keeps the base and adjusted figures of the same
            // steps.
            foreach (string status in SelfInstanceHolder028.qov(lowBaseByStatus))
            {
                table = DictionaryGetter2.qgt(lowBaseByStatus, status);
                if (!InstanceHolder299.qgp(lowBaseByStatusTotal, status))
                {
                    DictionaryWriter.qgr(lowBaseByStatusTotal, status, HashtableFactory.qer());
                }
                targetTable = DictionaryGetter2.qgt(lowBaseByStatusTotal, status);
                foreach (string label in EnumerableSource.qbx(table))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, label)));
                    AccumulateValue(ref targetTable, label, partB);
                }
            }
            foreach (string status in SelfInstanceHolder028.qov(highBaseByStatus))
            {
                table = DictionaryGetter2.qgt(highBaseByStatus, status);
                if (!InstanceHolder299.qgp(highBaseByStatusTotal, status))
                {
                    DictionaryWriter.qgr(highBaseByStatusTotal, status, HashtableFactory.qer());
                }
                targetTable = DictionaryGetter2.qgt(highBaseByStatusTotal, status);
                foreach (string label in EnumerableSource.qbx(table))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, label)));
                    AccumulateValue(ref targetTable, label, partB);
                }
            }
            foreach (string status in SelfInstanceHolder028.qov(adjustedByStatus))
            {
                table = DictionaryGetter2.qgt(adjustedByStatus, status);
                if (!InstanceHolder299.qgp(adjustedByStatusTotal, status))
                {
                    DictionaryWriter.qgr(adjustedByStatusTotal, status, HashtableFactory.qer());
                }
                targetTable = DictionaryGetter2.qgt(adjustedByStatusTotal, status);
                foreach (string label in EnumerableSource.qbx(table))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, label)));
                    AccumulateValue(ref targetTable, label, partB);
                }
            }
            foreach (string status in SelfInstanceHolder028.qov(lowAdjustedByStatus))
            {
                table = DictionaryGetter2.qgt(lowAdjustedByStatus, status);
                if (!InstanceHolder299.qgp(lowAdjustedByStatusTotal, status))
                {
                    DictionaryWriter.qgr(lowAdjustedByStatusTotal, status, HashtableFactory.qer());
                }
                targetTable = DictionaryGetter2.qgt(lowAdjustedByStatusTotal, status);
                foreach (string label in EnumerableSource.qbx(table))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, label)));
                    AccumulateValue(ref targetTable, label, partB);
                }
            }
            foreach (string status in SelfInstanceHolder028.qov(highAdjustedByStatus))
            {
                table = DictionaryGetter2.qgt(highAdjustedByStatus, status);
                if (!InstanceHolder299.qgp(highAdjustedByStatusTotal, status))
                {
                    DictionaryWriter.qgr(highAdjustedByStatusTotal, status, HashtableFactory.qer());
                }
                targetTable = DictionaryGetter2.qgt(highAdjustedByStatusTotal, status);
                foreach (string label in EnumerableSource.qbx(table))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, label)));
                    AccumulateValue(ref targetTable, label, partB);
                }
            }
            // The special sums are copied into their totals unscaled, so the special ratios after
            // the loop compare raw deducted charges with raw bases.
            foreach (string label in EnumerableSource.qbx(specialBaseSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialBaseSums, label)));
                AccumulateValue(ref specialBaseTotals, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(specialLowBaseSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialLowBaseSums, label)));
                AccumulateValue(ref specialLowBaseTotals, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(specialHighBaseSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialHighBaseSums, label)));
                AccumulateValue(ref specialHighBaseTotals, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(specialAdjustedSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialAdjustedSums, label)));
                AccumulateValue(ref specialAdjustedTotals, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(specialLowAdjustedSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialLowAdjustedSums, label)));
                AccumulateValue(ref specialLowAdjustedTotals, label, partB);
            }
            foreach (string label in EnumerableSource.qbx(specialHighAdjustedSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialHighAdjustedSums, label)));
                AccumulateValue(ref specialHighAdjustedTotals, label, partB);
            }
            // The weighted, unit, factor, value, rate and alternate sums are each averaged and
            // then cleared at once.
            foreach (string label in EnumerableSource.qbx(weightedSplitASums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedSplitASums, label))) / primaryCount * quantity;
                AccumulateValue(ref weightedSplitAAverage, label, partB);
            }
            HashtableClearer.qev(weightedSplitASums);
            foreach (string label in EnumerableSource.qbx(weightedSplitCSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedSplitCSums, label))) / primaryCount * quantity;
                AccumulateValue(ref weightedSplitCAverage, label, partB);
            }
            HashtableClearer.qev(weightedSplitCSums);
            foreach (string label in EnumerableSource.qbx(weightedAmountSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedAmountSums, label))) / primaryCount * quantity;
                AccumulateValue(ref weightedAmountAverage, label, partB);
            }
            HashtableClearer.qev(weightedAmountSums);
            foreach (string label in EnumerableSource.qbx(unitWeightSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitWeightSums, label))) / primaryCount * quantity;
                AccumulateValue(ref unitWeightAverage, label, partB);
            }
            HashtableClearer.qev(unitWeightSums);
            foreach (string label in EnumerableSource.qbx(factorSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(factorSums, label))) / primaryCount * quantity;
                AccumulateValue(ref factorAverage, label, partB);
            }
            HashtableClearer.qev(factorSums);
            foreach (string label in EnumerableSource.qbx(valueSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(valueSums, label))) / primaryCount * quantity;
                AccumulateValue(ref valueAverage, label, partB);
            }
            HashtableClearer.qev(valueSums);
            foreach (string label in EnumerableSource.qbx(rateSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateSums, label))) / primaryCount * quantity;
                AccumulateValue(ref rateAverage, label, partB);
            }
            HashtableClearer.qev(rateSums);
            foreach (string label in EnumerableSource.qbx(altRateSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateSums, label))) / primaryCount * quantity;
                AccumulateValue(ref altRateAverage, label, partB);
            }
            HashtableClearer.qev(altRateSums);
            foreach (string label in EnumerableSource.qbx(altValueSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altValueSums, label))) / primaryCount * quantity;
                AccumulateValue(ref altValueAverage, label, partB);
            }
            HashtableClearer.qev(altValueSums);
            // The loop walks productSums but also reads factorProductSums. Both always receive a
            // value together, so their labels match. netProductSums and offsetProductSums below
            // are paired the same way.
            foreach (string label in EnumerableSource.qbx(productSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(factorProductSums, label))) / primaryCount * quantity;
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(productSums, label))) / primaryCount * quantity;
                AccumulateDelta(ref factorProductAverage, label, partB);
                AccumulateDelta(ref productAverage, label, partA);
            }
            HashtableClearer.qev(factorProductSums);
            HashtableClearer.qev(productSums);
            foreach (string label in EnumerableSource.qbx(netProductSums))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(offsetProductSums, label))) / primaryCount * quantity;
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netProductSums, label))) / primaryCount * quantity;
                AccumulateDelta(ref offsetProductAverage, label, partB);
                AccumulateDelta(ref netProductAverage, label, partA);
            }
            HashtableClearer.qev(offsetProductSums);
            HashtableClearer.qev(netProductSums);
            // In ReportMode 802804 each label in Columns is looked up in every breakdown entry,
            // and its scaled value is added to shareTotals, which gets a new entry the first time
            // a breakdown key appears. CurrentText is an instance field and keeps the last label.
            if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)))
            {
                for (int labelIndex = ConstantProvider.ohc(1); labelIndex < ListCounter.qdr(Columns); labelIndex += ConstantProvider.ohc(3))
                {
                    CurrentText = ObjectToString.ovo(ListAccess.qdb(Columns, labelIndex));
                    foreach (string breakdownKey in shareBreakdown.Keys)
                    {
                        Dictionary<string, float> source = shareBreakdown[breakdownKey];
                        if (!SelfInstanceHolder016.qnx(shareTotals, breakdownKey))
                        {
                            shareTotals.Add(breakdownKey, DictionaryFactory.qcz());
                        }
                        if (ContainsCheck.qhr(source, CurrentText))
                        {
                            float share = DictionaryGetter.qdn(source, CurrentText);
                            // The share is scaled like the other averages. For example, 12 with
                            // primaryCount 4 and quantity 2 adds 6.
                            share = share / primaryCount * quantity;
                            Dictionary<string, float> target = shareTotals[breakdownKey];
                            if (ContainsCheck.qhr(target, CurrentText))
                            {
                                DictionarySetValue.qdp(target, CurrentText, DictionaryGetter.qdn(target, CurrentText) + share);
                            }
                            else
                            {
                                DictionarySetter.qdj(target, CurrentText, share);
                            }
                        }
                    }
                }
            }
            // shareBreakdown is passed to IndexSetter.sxd, and the per-column working sums are
            // cleared, so the next column starts from empty tables.
            IndexSetter.sxd(shareBreakdown);
            HashtableClearer.qev(specialBaseSums);
            HashtableClearer.qev(specialAdjustedSums);
            HashtableClearer.qev(netSums);
            HashtableClearer.qev(splitA);
            HashtableClearer.qev(factorTotals);
            HashtableClearer.qev(weightedTotals);
            HashtableClearer.qev(squaredFactors);
            HashtableClearer.qev(scaledFactors);
            HashtableClearer.qev(specialLowAdjustedSums);
            HashtableClearer.qev(specialHighAdjustedSums);
            HashtableClearer.qev(reservedTotals);
            HashtableClearer.qev(amountSums);
            HashtableClearer.qev(collectedB);
            HashtableClearer.qev(collectedC);
            HashtableClearer.qev(splitTotal);
            HashtableClearer.qev(collectedA);
            HashtableClearer.qev(itemAmounts);
            HashtableClearer.qev(squaredAmounts);
            HashtableClearer.qev(specialLowBaseSums);
            HashtableClearer.qev(specialHighBaseSums);
            HashtableClearer.qev(splitC);
            HashtableClearer.qev(splitB);
            // The per-column status tables go through ItemSetter.sxf and are reseeded with the
            // three status keys used at the start, so the next column writes into the same layout.
            ItemSetter.sxf(adjustedByStatus);
            ItemSetter.sxf(baseByStatus);
            DictionaryWriter.qgr(adjustedByStatus, StringTable.GetString(801189), HashtableFactory.qer());
            DictionaryWriter.qgr(adjustedByStatus, StringTable.GetString(801187), HashtableFactory.qer());
            DictionaryWriter.qgr(adjustedByStatus, StringTable.GetString(801191), HashtableFactory.qer());
            DictionaryWriter.qgr(baseByStatus, StringTable.GetString(801189), HashtableFactory.qer());
            DictionaryWriter.qgr(baseByStatus, StringTable.GetString(801187), HashtableFactory.qer());
            DictionaryWriter.qgr(baseByStatus, StringTable.GetString(801191), HashtableFactory.qer());
            ItemSetter.sxf(lowAdjustedByStatus);
            ItemSetter.sxf(highAdjustedByStatus);
            DictionaryWriter.qgr(lowAdjustedByStatus, StringTable.GetString(801189), HashtableFactory.qer());
            DictionaryWriter.qgr(lowAdjustedByStatus, StringTable.GetString(801187), HashtableFactory.qer());
            DictionaryWriter.qgr(lowAdjustedByStatus, StringTable.GetString(801191), HashtableFactory.qer());
            DictionaryWriter.qgr(highAdjustedByStatus, StringTable.GetString(801189), HashtableFactory.qer());
            DictionaryWriter.qgr(highAdjustedByStatus, StringTable.GetString(801187), HashtableFactory.qer());
            DictionaryWriter.qgr(highAdjustedByStatus, StringTable.GetString(801191), HashtableFactory.qer());
            ItemSetter.sxf(lowBaseByStatus);
            ItemSetter.sxf(highBaseByStatus);
            DictionaryWriter.qgr(lowBaseByStatus, StringTable.GetString(801189), HashtableFactory.qer());
            DictionaryWriter.qgr(lowBaseByStatus, StringTable.GetString(801187), HashtableFactory.qer());
            DictionaryWriter.qgr(lowBaseByStatus, StringTable.GetString(801191), HashtableFactory.qer());
            DictionaryWriter.qgr(highBaseByStatus, StringTable.GetString(801189), HashtableFactory.qer());
            DictionaryWriter.qgr(highBaseByStatus, StringTable.GetString(801187), HashtableFactory.qer());
            DictionaryWriter.qgr(highBaseByStatus, StringTable.GetString(801191), HashtableFactory.qer());
        }
        needsBreak = ConstantProvider.ohc(1) != 0;
        // grandQuantity takes LastTotal, the summed quantity of the processed columns. Every
        // per-quantity output divides by it, so a zero total gives infinite or NaN figures.
        grandQuantity = LastTotal;
        // Each output below is built in a new table, so storing it in ReportValues does not change
        // the tables stored before it.
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(amountAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountAverage, label)));
            // Each output value goes through SelfInstanceHolder020.qof before it is stored, except
            // a few that NumberParser2.FormatDouble formats as text with 799007.
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        // 799235 holds amountAverage, 799218 holds netAverage, and 799211 holds netAverage per
        // unit of grandQuantity. For example, a net of 30 with grandQuantity 10 gives 3.
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799235), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799218), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label))) / grandQuantity;
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799211), table);
        table = HashtableFactory.qer();
        // 799195 and 799184 hold the primary and secondary group averages, keyed by the labels
        // whose items fell in each group.
        foreach (string label in EnumerableSource.qbx(primaryGroupAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryGroupAverage, label)));
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799195), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(secondaryGroupAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(secondaryGroupAverage, label)));
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799184), table);
        // In ReportMode 802804 the share amounts become percentages of each label's netAverage:
        // share over total, times ohe(34). For example, a share of 15 on a net of 60 gives 0.25 ·
        // ohe(34). A total not above ohe(0) gives ohe(0).
        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)))
        {
            for (int labelIndex = ConstantProvider.ohc(1); labelIndex < ListCounter.qdr(Columns); labelIndex += ConstantProvider.ohc(3))
            {
                CurrentText = ObjectToString.ovo(ListAccess.qdb(Columns, labelIndex));
                float sum = ConstantProvider.ohe(0);
                float largest = ConstantProvider.ohe(0);
                string largestKey = "";
                foreach (string shareKey in shareTotals.Keys)
                {
                    Dictionary<string, float> shares = shareTotals[shareKey];
                    if (ContainsCheck.qhr(shares, CurrentText))
                    {
                        if (KeyChecker.ppa(netAverage, CurrentText))
                        {
                            float shareValue = DictionaryGetter.qdn(shares, CurrentText);
                            float totalValue = (float)NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, CurrentText)));
                            float percent = ConstantProvider.ohe(0);
                            if (totalValue > ConstantProvider.ohe(0))
                            {
                                percent = shareValue / totalValue * ConstantProvider.ohe(34);
                            }
                            // Formatting with 799163 and parsing back rounds the percentage. The
                            // rounded value is written over the share amount in shareTotals.
                            percent = NumberParser2.ParseFloat(FloatFormatter.qen(ref percent, StringTable.GetString(799163)));
                            DictionarySetValue.qdp(shares, CurrentText, percent);
                            // The largest percentage and its key are tracked per label. On a tie,
                            // the key for which StringComparer.sxj against the current largest key
                            // is below ohc(1) takes its place.
                            if (percent > largest)
                            {
                                largestKey = shareKey;
                                largest = percent;
                            }
                            else if ((percent == largest) && StringComparer.sxj(shareKey, largestKey) < ConstantProvider.ohc(1))
                            {
                                largestKey = shareKey;
                                largest = percent;
                            }
                            sum = sum + percent;
                        }
                    }
                }
                // Rounding can leave the percentages summing above or below ohf(6). The largest
                // share is then moved by ohe(15) toward the target, and by a second ohe(15) when
                // the rounded sum is more than ohf(1) above, or is still short after the first
                // step. A rounded sum not above ohf(0) is left alone.
                if (Rounder.qih(sum, ConstantProvider.ohc(1)) > ConstantProvider.ohf(6))
                {
                    Dictionary<string, float> adjustTarget = shareTotals[largestKey];
                    DictionarySetValue.qdp(adjustTarget, CurrentText, largest - ConstantProvider.ohe(15));
                    if (Rounder.qih(sum, ConstantProvider.ohc(1)) - ConstantProvider.ohf(1) > ConstantProvider.ohf(6))
                    {
                        DictionarySetValue.qdp(adjustTarget, CurrentText, DictionaryGetter.qdn(adjustTarget, CurrentText) - ConstantProvider.ohe(15));
                    }
                }
                else if (Rounder.qih(sum, ConstantProvider.ohc(1)) < ConstantProvider.ohf(6) && Rounder.qih(sum, ConstantProvider.ohc(1)) > ConstantProvider.ohf(0))
                {
                    Dictionary<string, float> adjustTarget = shareTotals[largestKey];
                    DictionarySetValue.qdp(adjustTarget, CurrentText, largest + ConstantProvider.ohe(15));
                    if ((Rounder.qih(sum + ConstantProvider.ohe(15), ConstantProvider.ohc(1)) < ConstantProvider.ohf(6)) && (Rounder.qih(sum, ConstantProvider.ohc(1)) > ConstantProvider.ohf(0)))
                    {
                        DictionarySetValue.qdp(adjustTarget, CurrentText, DictionaryGetter.qdn(adjustTarget, CurrentText) + ConstantProvider.ohe(15));
                    }
                }
            }
            // The stored value is a new outer dictionary, but its inner dictionaries are the same
            // objects that shareTotals holds.
            HashtableWriter.qbp(ReportValues, StringTable.GetString(799153), new Dictionary<string, Dictionary<string, float>>(shareTotals));
        }
        Hashtable splitCShare = HashtableFactory.qer();
        table = HashtableFactory.qer();
        // The label ratios need the 801181 label in netAverage. Each label's net over that net,
        // times ohf(6), goes to 799136. Without the label, that table and all the split tables are
        // stored empty, because the splits were cleared at the end of each column.
        if (KeyChecker.ppa(netAverage, StringTable.GetString(801181)))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, StringTable.GetString(801181))));
            foreach (string label in EnumerableSource.qbx(netAverage))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
                partC = partA / partB;
                partC *= ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
                // splitA, splitC, splitB and splitTotal are reused as output tables. Each gets its
                // average over amountAverage times ohf(6) through HashtableWriter2.pfw, so a split
                // of 30 on an amount of 200 gives 0.15 · ohf(6).
                if (KeyChecker.ppa(splitAAverage, label))
                {
                    partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitAAverage, label)));
                    partC = partA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountAverage, label)));
                    partC *= ConstantProvider.ohf(6);
                    HashtableWriter2.pfw(splitA, label, SelfInstanceHolder020.qof(ref partC));
                }
                if (KeyChecker.ppa(splitCAverage, label))
                {
                    partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitCAverage, label)));
                    partC = partA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountAverage, label)));
                    partC *= ConstantProvider.ohf(6);
                    HashtableWriter2.pfw(splitC, label, SelfInstanceHolder020.qof(ref partC));
                    // splitCShare divides share C by the label's net instead of its amount, so it
                    // is larger than the splitC ratio whenever the net is smaller than the amount.
                    double netValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
                    partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitCAverage, label)));
                    partC = partA / netValue;
                    partC *= ConstantProvider.ohf(6);
                    HashtableWriter.qbp(splitCShare, label, SelfInstanceHolder020.qof(ref partC));
                }
                if (KeyChecker.ppa(splitBAverage, label))
                {
                    partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitBAverage, label)));
                    partC = partA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountAverage, label)));
                    partC *= ConstantProvider.ohf(6);
                    HashtableWriter2.pfw(splitB, label, SelfInstanceHolder020.qof(ref partC));
                }
                if (KeyChecker.ppa(splitTotalAverage, label))
                {
                    partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(splitTotalAverage, label)));
                    partC = partA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountAverage, label)));
                    partC *= ConstantProvider.ohf(6);
                    HashtableWriter2.pfw(splitTotal, label, SelfInstanceHolder020.qof(ref partC));
                }
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799136), table);
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799116), splitA);
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799098), splitC);
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799080), splitCShare);
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799047), splitB);
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799026), splitTotal);
        table = HashtableFactory.qer();
        // rateAverage over grandQuantity is stored as text formatted with 799007, not through
        // SelfInstanceHolder020.qof.
        foreach (string label in EnumerableSource.qbx(rateAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateAverage, label))) / grandQuantity;
            HashtableWriter.qbp(table, label, NumberParser2.FormatDouble(partB, StringTable.GetString(799007)));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(799004), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(valueAverage))
        {
            double rateValue = ConstantProvider.ohf(0);
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(valueAverage, label)));
            rateValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateAverage, label)));
            // value over ohf(77) · rate goes through MathFunctions.oxo and is multiplied by
            // ohf(204). For a single item under an override outside the calculator path, the value
            // and rate formulas make that ratio (level / ohf(204))².
            partB = ConstantProvider.ohf(204) * MathFunctions.oxo(partB / (ConstantProvider.ohf(77) * rateValue));
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798993), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(valueAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(valueAverage, label))) / grandQuantity;
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798982), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(altRateAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateAverage, label))) / grandQuantity;
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798972), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(altValueAverage))
        {
            double altRateValue = ConstantProvider.ohf(0);
            // The alternate value and rate are both divided by primaryPages, which cancels in
            // their ratio unless it is zero. With one item under an override the ratio is again
            // (level / ohf(204))².
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altValueAverage, label))) / primaryPages;
            altRateValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateAverage, label))) / primaryPages;
            partB = ConstantProvider.ohf(204) * MathFunctions.oxo(partB / (ConstantProvider.ohf(77) * altRateValue));
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798961), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(amountAverage))
        {
            double rateShare = ConstantProvider.ohf(0);
            rateShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateAverage, label))) / grandQuantity;
            // rateShare times grandQuantity gives rateAverage back, so these figures are the
            // amount or net average per unit of average rate. An amount of 90 with a rate of 3
            // gives 30.
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountAverage, label))) / (rateShare * grandQuantity);
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798950), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            double rateShare = ConstantProvider.ohf(0);
            rateShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateAverage, label))) / grandQuantity;
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label))) / (rateShare * grandQuantity);
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798920), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(rateTotals))
        {
            // rateTotals holds raw rates summed over every priced item in every column, without
            // averaging, divided here by grandQuantity.
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals, label))) / grandQuantity;
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798903), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(altRateTotals))
        {
            // altRateTotals, summed over all columns like rateTotals, are divided by grandQuantity.
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateTotals, label))) / grandQuantity;
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partB));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798876), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(productAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(factorProductAverage, label))) / grandQuantity;
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(productAverage, label))) / grandQuantity;
            // Both averages are divided by the same grandQuantity, so this is the weighted item
            // factor. For example, weights of 10 and 30 with factors 2 and 4 give (20 + 120) / 40
            // = 3.5.
            partC = partB / partA;
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798859), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netProductAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(offsetProductAverage, label))) / grandQuantity;
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netProductAverage, label))) / grandQuantity;
            // Same pattern for the offset: the weights are rate · netLast and the values are
            // offset minus ohf(195).
            partC = partB / partA;
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798844), table);
        table = HashtableFactory.qer();
        // With ReportMode 802804 and UseAlternate, the per-count figure uses Layout.SectionAllocations. Only SectionAllocations keys found in
        // the group's column list count, and each inner key is split on a separator whose first
        // two parts must match FilterValue and CurrentKey. The counts stored under selectedColumn,
        // as left by the last column processed, are summed per label.
        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)) && Layout.UseAlternate)
        {
            partA = ConstantProvider.ohf(0);
            targetTable = HashtableFactory.qer();
            foreach (string outerKey in Layout.SectionAllocations.Keys)
            {
                // A SectionAllocations key counts only when it is present in columnList, the
                // group's member list read before the column loop.
                if (KeyExists2.qgx(columnList, outerKey))
                {
                    foreach (string innerKey in Layout.SectionAllocations[outerKey].Keys)
                    {
                        char[] separators = new char[ConstantProvider.ohc(3)];
                        separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(109);
                        string[] keyParts = StringSplitter.qgj(innerKey, separators);
                        if (StringEquality.pmg(keyParts[ConstantProvider.ohc(1)], FilterValue) && StringEquality.pmg(keyParts[ConstantProvider.ohc(3)], CurrentKey))
                        {
                            if (DictionaryValueMatches.sxt(Layout.SectionAllocations[outerKey][innerKey], selectedColumn))
                            {
                                foreach (string entry in SelfInstanceHolder153.qyl(Layout.SectionAllocations[outerKey][innerKey][selectedColumn]))
                                {
                                    double entryValue = SelfInstanceHolder022.qoj(Layout.SectionAllocations[outerKey][innerKey][selectedColumn], entry);
                                    // Every entry under the selected column is added per label, so
                                    // one label can collect counts from several outer and inner
                                    // keys.
                                    AccumulateDelta(ref targetTable, entry, entryValue);
                                }
                            }
                        }
                    }
                }
            }
            foreach (string label in EnumerableSource.qbx(targetTable))
            {
                double count = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(targetTable, label)));
                partC = ConstantProvider.ohf(0);
                if (KeyChecker.ppa(netAverage, label))
                {
                    partC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
                }
                // Each label's collected count divides its netAverage. A label with no net gives
                // ohf(0) over the count, and a zero count gives infinity or NaN.
                partA = partC / count;
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partA));
            }
        }
        else
        {
            foreach (string label in EnumerableSource.qbx(weightedAmountAverage))
            {
                double unitValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitWeightAverage, label)));
                double weighted = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedAmountAverage, label)));
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedSplitAAverage, label)));
                partC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedSplitCAverage, label)));
                // Outside that mode the per-unit net is the weighted amount less its A and C
                // parts, over the unit weight. For example, 200 less 20 and 10, over 34, gives 5.
                weighted = (weighted - partB - partC) / unitValue;
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref weighted));
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798822), table);
        table = HashtableFactory.qer();
        // The same SectionAllocations sum is built again, and it divides amountAverage instead of
        // netAverage for 798801.
        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)) && Layout.UseAlternate)
        {
            partA = ConstantProvider.ohf(0);
            targetTable = HashtableFactory.qer();
            foreach (string outerKey in Layout.SectionAllocations.Keys)
            {
                if (KeyExists2.qgx(columnList, outerKey))
                {
                    foreach (string innerKey in Layout.SectionAllocations[outerKey].Keys)
                    {
                        char[] separators = new char[ConstantProvider.ohc(3)];
                        separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(109);
                        string[] keyParts = StringSplitter.qgj(innerKey, separators);
                        if (StringEquality.pmg(keyParts[ConstantProvider.ohc(1)], FilterValue) && StringEquality.pmg(keyParts[ConstantProvider.ohc(3)], CurrentKey))
                        {
                            if (DictionaryValueMatches.sxt(Layout.SectionAllocations[outerKey][innerKey], selectedColumn))
                            {
                                foreach (string entry in SelfInstanceHolder153.qyl(Layout.SectionAllocations[outerKey][innerKey][selectedColumn]))
                                {
                                    double entryValue = SelfInstanceHolder022.qoj(Layout.SectionAllocations[outerKey][innerKey][selectedColumn], entry);
                                    AccumulateDelta(ref targetTable, entry, entryValue);
                                }
                            }
                        }
                    }
                }
            }
            foreach (string label in EnumerableSource.qbx(targetTable))
            {
                double count = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(targetTable, label)));
                partC = ConstantProvider.ohf(0);
                if (KeyChecker.ppa(amountAverage, label))
                {
                    partC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountAverage, label)));
                }
                partA = partC / count;
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partA));
            }
        }
        else
        {
            // Outside that mode the labels come from amountTotals, but the value is
            // weightedAmountAverage over unitWeightAverage, with no share taken off.
            foreach (string label in EnumerableSource.qbx(amountTotals))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitWeightAverage, label)));
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedAmountAverage, label)));
                partC = partA / partB;
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798801), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(unitWeightAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitWeightAverage, label)));
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(factorAverage, label)));
            // 798782 is each label's unit weight over its averaged scale factor.
            partC = partB / partA;
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798782), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            partB = ConstantProvider.ohf(0);
            if (KeyChecker.ppa(eligibleAverage, label))
            {
                partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(eligibleAverage, label)));
            }
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
            // The eligible share is eligibleAverage over netAverage, times ohf(6). A label with no
            // eligible amount gets ohf(0) over its net.
            partC = partB / partA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(798767), table);
        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802804)))
        {
            table = HashtableFactory.qer();
            foreach (string label in EnumerableSource.qbx(netAverage))
            {
                // A label other than 798748 that is a known alias, or for which
                // StringComparer2.pho against 801181 holds, gets the fixed text 798724. Only the
                // remaining labels get aliasAverage over netAverage, times ohf(6).
                if (!StringEquality.pmg(label, StringTable.GetString(798748)) && (CultureTags.IsKnownAlias(label) || !StringComparer2.pho(label, StringTable.GetString(801181))))
                {
                    HashtableWriter.qbp(table, label, StringTable.GetString(798724));
                    continue;
                }
                partB = ConstantProvider.ohf(0);
                if (KeyChecker.ppa(aliasAverage, label))
                {
                    partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(aliasAverage, label)));
                }
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
                partC = partB / partA * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
            }
            HashtableWriter.qbp(ReportValues, StringTable.GetString(798722), table);
        }
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
            // The three collected shares are written only for labels that have a collected
            // average. Other labels are missing from these tables rather than set to ohf(0).
            if (KeyChecker.ppa(collectedAAverage, label))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(collectedAAverage, label)));
                partC = partA / partB * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800748), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
            if (KeyChecker.ppa(collectedBAverage, label))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(collectedBAverage, label)));
                partC = partA / partB * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800743), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, label)));
            if (KeyChecker.ppa(collectedCAverage, label))
            {
                partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(collectedCAverage, label)));
                partC = partA / partB * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800737), table);
        table = HashtableFactory.qer();
        if (KeyChecker.ppa(extraAverage, StringTable.GetString(801181)))
        {
            // The extra figure exists only for 801181. It is divided by the net of label 798748
            // and stored as text with 799007.
            double baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAverage, StringTable.GetString(798748))));
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraAverage, StringTable.GetString(801181)))) / baseValue * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, StringTable.GetString(801181), NumberParser2.FormatDouble(partB, StringTable.GetString(799007)));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800704), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(groupAAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupAAverage, label)));
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBaseAverage, label)));
            // Each group share is its average over groupBaseAverage, times ohf(6), so 25 over 100
            // gives 0.25 · ohf(6). Groups A to D go to 800678, 802645, 800658 and 800639.
            partC = partB / partA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800678), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(groupBAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBAverage, label)));
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBaseAverage, label)));
            partC = partB / partA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(802645), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(groupCAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupCAverage, label)));
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBaseAverage, label)));
            partC = partB / partA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800658), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(groupDAverage))
        {
            partB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupDAverage, label)));
            partA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupBaseAverage, label)));
            partC = partB / partA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800639), table);
        table = HashtableFactory.qer();
        // Outside ReportMode 802149, this report value is stored as an empty table.
        if (StringEquality.pmg(Layout.ReportMode, StringTable.GetString(802149)))
        {
            table = HashtableFactory.qer();
            foreach (string label in EnumerableSource.qbx(netAverage))
            {
                // When CurrentKey normalizes to 802057, the ratio is the special adjusted total
                // over the special base total for the label. Otherwise it is the adjusted total
                // summed over all statuses, over the base total summed the same way. For example,
                // 85 + 90 over 100 + 100 gives 0.875.
                if (StringEquality.pmg(CultureTags.NormalizeCulture(CurrentKey), StringTable.GetString(802057)))
                {
                    partB = ConstantProvider.ohf(0);
                    partA = ConstantProvider.ohf(0);
                    partB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialBaseTotals, label)));
                    partA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialAdjustedTotals, label)));
                    partC = partA / partB;
                    HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
                }
                else
                {
                    partB = ConstantProvider.ohf(0);
                    partA = ConstantProvider.ohf(0);
                    foreach (string status in SelfInstanceHolder028.qov(adjustedByStatusTotal))
                    {
                        targetTable = DictionaryGetter2.qgt(adjustedByStatusTotal, status);
                        if (KeyChecker.ppa(targetTable, label))
                        {
                            partB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(targetTable, label)));
                        }
                        targetTable = DictionaryGetter2.qgt(baseByStatusTotal, status);
                        if (KeyChecker.ppa(targetTable, label))
                        {
                            partA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(targetTable, label)));
                        }
                    }
                    partC = partB / partA;
                    HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
                }
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800595), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            // The low band is written in every ReportMode. Under the 802057 key only labels in
            // specialLowBaseTotals get a value. Otherwise each label gets low adjusted over low
            // base summed over statuses, and a label with no entries divides ohf(0) by ohf(0).
            if (StringEquality.pmg(CultureTags.NormalizeCulture(CurrentKey), StringTable.GetString(802057)))
            {
                if (KeyChecker.ppa(specialLowBaseTotals, label))
                {
                    partB = ConstantProvider.ohf(0);
                    partA = ConstantProvider.ohf(0);
                    partB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialLowBaseTotals, label)));
                    partA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialLowAdjustedTotals, label)));
                    partC = partA / partB;
                    HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
                }
            }
            else
            {
                partB = ConstantProvider.ohf(0);
                partA = ConstantProvider.ohf(0);
                foreach (string status in SelfInstanceHolder028.qov(lowAdjustedByStatusTotal))
                {
                    targetTable = DictionaryGetter2.qgt(lowAdjustedByStatusTotal, status);
                    if (KeyChecker.ppa(targetTable, label))
                    {
                        partB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(targetTable, label)));
                    }
                    targetTable = DictionaryGetter2.qgt(lowBaseByStatusTotal, status);
                    if (KeyChecker.ppa(targetTable, label))
                    {
                        partA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(targetTable, label)));
                    }
                }
                partC = partB / partA;
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800577), table);
        table = HashtableFactory.qer();
        foreach (string label in EnumerableSource.qbx(netAverage))
        {
            // The high band mirrors the low band, using the high tables and the same choice on
            // CurrentKey.
            if (StringEquality.pmg(CultureTags.NormalizeCulture(CurrentKey), StringTable.GetString(802057)))
            {
                if (KeyChecker.ppa(specialHighBaseTotals, label))
                {
                    partB = ConstantProvider.ohf(0);
                    partA = ConstantProvider.ohf(0);
                    partB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialHighBaseTotals, label)));
                    partA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialHighAdjustedTotals, label)));
                    partC = partA / partB;
                    HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
                }
            }
            else
            {
                partB = ConstantProvider.ohf(0);
                partA = ConstantProvider.ohf(0);
                foreach (string status in SelfInstanceHolder028.qov(highAdjustedByStatusTotal))
                {
                    targetTable = DictionaryGetter2.qgt(highAdjustedByStatusTotal, status);
                    if (KeyChecker.ppa(targetTable, label))
                    {
                        partB += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(targetTable, label)));
                    }
                    targetTable = DictionaryGetter2.qgt(highBaseByStatusTotal, status);
                    if (KeyChecker.ppa(targetTable, label))
                    {
                        partA += NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(targetTable, label)));
                    }
                }
                partC = partB / partA;
                HashtableWriter.qbp(table, label, SelfInstanceHolder020.qof(ref partC));
            }
        }
        HashtableWriter.qbp(ReportValues, StringTable.GetString(800551), table);
        // The counters reach the instance fields only when ItemCount equals ohc(3). PageNumber is
        // always primaryPages plus secondaryPages.
        if (ItemCount == ConstantProvider.ohc(3))
        {
            lineIndex = matchCount;
            rowCount = otherCount;
            pageCount = primaryPages;
            sectionCount = secondaryPages;
        }
        PageNumber = primaryPages + secondaryPages;
        // Columns began this call with 801181 and 801175. Those two labels are passed to bpi.syl,
        // Columns goes through bpj.syn, and SelfInstanceHolder023.qol is then called at position
        // ohc(1), first with 801175 and then with 801181.
        bpi.syl(Columns, StringTable.GetString(801181));
        bpi.syl(Columns, StringTable.GetString(801175));
        bpj.syn(Columns);
        SelfInstanceHolder023.qol(Columns, ConstantProvider.ohc(1), StringTable.GetString(801175));
        SelfInstanceHolder023.qol(Columns, ConstantProvider.ohc(1), StringTable.GetString(801181));
    }
}
