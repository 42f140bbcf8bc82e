/*
 * Builds one level of a grouped summary report for a group. Each call reads the item weights from
 * Layout.GroupTotals, loads every record of every item through Source, and turns each measured
 * series into scaled, deduction-adjusted amounts keyed by entry name. It then writes text tables
 * of averages, ratios, shares and spread figures into CellValues. Per-record and per-item
 * Hashtables collect raw sums; at the end of each item they are divided by that item's
 * sampleCount, multiplied by its weight, folded into the *Avg, *Totals and *Shares tables, and
 * cleared. GroupLevel is incremented only after the item loop, so repeated calls step through the
 * group's headers in sorted order, and only the call that starts at level 0 sets the counter
 * fields and the relative-error cells that later calls carry forward. The local functions at the
 * end capture the method's locals, notably sampleCount, itemWeight, items, groupKey and the status
 * totals.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportPrinter3
{
    /// <summary>
    /// GroupLevel on entry decides how item weights are found: at level 0 an item's weight is
    /// summed over all headers, at level n it is taken from header n − 1 alone. GroupLevel is
    /// incremented only after the item loop, so the level tests after the loop see the new value.
    /// An early return for an unknown group leaves GroupLevel unchanged.
    /// </summary>
    internal void BuildReport(string group)
    {
        // rows and lookupRows are buffers passed by reference to the Source loaders, which fill
        // them. Every use reads a row from lookupRows right after a successful load, before the
        // next load reuses the buffer.
        ArrayList rows = new ArrayList();
        ArrayList lookupRows = new ArrayList();
        // series holds the series being processed. work is scratch space: first for the preserved
        // error table, later for group weights and per-status lookups while the output cells are
        // built.
        ArrayList series = null;
        ArrayList seriesList;
        ArrayList items;
        Hashtable table;
        Hashtable work = null;

        // The deduct tables collect, per item and per entry name, the K, L and M parts taken off
        // each scaled amount, plus their sum. At the end of each item they are averaged into the
        // matching *Avg tables and cleared. After the item loop the same four objects are refilled
        // with percentage strings for the output cells.
        Hashtable deductK = new Hashtable();
        Hashtable deductL = new Hashtable();
        Hashtable deductM = new Hashtable();
        Hashtable deductAll = new Hashtable();
        Hashtable deductKAvg = new Hashtable();
        Hashtable deductLAvg = new Hashtable();
        Hashtable deductMAvg = new Hashtable();
        Hashtable deductAllAvg = new Hashtable();
        // grossValues and the scaled K and M tables use scale, which includes correction. Together
        // with spanRates they feed the per-span ratio cells.
        Hashtable grossValues = new Hashtable();
        Hashtable grossValueAvg = new Hashtable();
        Hashtable deductKScaled = new Hashtable();
        Hashtable deductMScaled = new Hashtable();
        Hashtable deductKScaledAvg = new Hashtable();
        Hashtable deductMScaledAvg = new Hashtable();
        // sizedGross, netRates, adjustedNetRates and grossRates are rate-weighted per-item sums.
        // Explicit loops average them after each item instead of AddAverages, and each *Avg pair
        // is later divided into the other to give a weighted mean.
        Hashtable sizedGross = new Hashtable();
        Hashtable netRates = new Hashtable();
        Hashtable adjustedNetRates = new Hashtable();
        Hashtable grossRates = new Hashtable();
        Hashtable sizedGrossAvg = new Hashtable();
        Hashtable grossRateAvg = new Hashtable();
        Hashtable adjustedNetRateAvg = new Hashtable();
        Hashtable netRateAvg = new Hashtable();
        // spanRates holds span times rate per entry. Its average divided by the averaged rate
        // gives a rate-weighted mean span.
        Hashtable spanRates = new Hashtable();
        Hashtable spanRateAvg = new Hashtable();
        // entriesA, entriesB and entriesC are filled by BuildEntries, one per group filter, and
        // only in entry mode. They are averaged per item like the other value tables and turned
        // into percentages of the final average.
        Hashtable entriesA = new Hashtable();
        Hashtable entriesB = new Hashtable();
        Hashtable entriesC = new Hashtable();
        Hashtable entriesAAvg = new Hashtable();
        Hashtable entriesBAvg = new Hashtable();
        Hashtable entriesCAvg = new Hashtable();
        // The sub tables are keyed by entry name, separator and sub-code rather than by entry name
        // alone. They are summed into the matching *Totals tables without averaging, so the ratios
        // built from them carry no item weight.
        Hashtable subValues = new Hashtable();
        Hashtable subAdjusted = new Hashtable();
        Hashtable subLowValues = new Hashtable();
        Hashtable subLowAdjusted = new Hashtable();
        Hashtable subHighValues = new Hashtable();
        Hashtable subHighAdjusted = new Hashtable();
        Hashtable subValueTotals = new Hashtable();
        Hashtable subAdjustedTotals = new Hashtable();
        Hashtable subLowValueTotals = new Hashtable();
        Hashtable subLowAdjustedTotals = new Hashtable();
        Hashtable subHighValueTotals = new Hashtable();
        Hashtable subHighAdjustedTotals = new Hashtable();
        // The statistics tables work on two time scales. recordValues, recordWeights and
        // recordNetValues hold one record's sums and are cleared after that record once their
        // squares or products are taken. valueTotals, recordValueSquares, crossProducts,
        // weightTotals and recordWeightSquares hold one item's sums for the variance step.
        Hashtable valueTotals = new Hashtable();
        Hashtable recordValues = new Hashtable();
        Hashtable recordValueSquares = new Hashtable();
        Hashtable crossProducts = new Hashtable();
        Hashtable weightTotals = new Hashtable();
        Hashtable recordWeights = new Hashtable();
        Hashtable recordWeightSquares = new Hashtable();
        // netValues holds the scaled gross amount before deductions and finalValues the net amount
        // after all three. finalValueMean receives each item's plain mean without the item weight,
        // and finalValueSums keeps the raw net sum for the variance step.
        Hashtable netValues = new Hashtable();
        Hashtable netValueAvg = new Hashtable();
        Hashtable finalValues = new Hashtable();
        Hashtable finalValueAvg = new Hashtable();
        Hashtable finalValueMean = new Hashtable();
        Hashtable finalValueSums = new Hashtable();
        // rateTotals is never averaged: it keeps the raw rate sum over all items and is divided by
        // totalWeight only when written out. rateDeltasA and rateDeltasB receive identical values
        // but are averaged into separate tables, one used with the area figures and one with the
        // span figures.
        Hashtable rateTotals = new Hashtable();
        Hashtable rateDeltasA = new Hashtable();
        Hashtable rateDeltasB = new Hashtable();
        Hashtable rateAvgA = new Hashtable();
        Hashtable rateAvgB = new Hashtable();
        // areaDeltas comes from included entries, and areaRateDeltas and excludedAreaDeltas from
        // excluded ones. Each area average is later paired with a rate average and turned back
        // into an equivalent size.
        Hashtable areaDeltas = new Hashtable();
        Hashtable areaAvg = new Hashtable();
        Hashtable areaRateTotals = new Hashtable();
        Hashtable areaRateDeltas = new Hashtable();
        Hashtable areaRateAvg = new Hashtable();
        Hashtable excludedAreaDeltas = new Hashtable();
        Hashtable excludedAreaAvg = new Hashtable();
        Hashtable subClassValues = new Hashtable();
        Hashtable subClassAvg = new Hashtable();
        // varianceParts and meanParts accumulate over all items. They are read only after the
        // loop, when the call that started at level 0 writes the relative error cells.
        Hashtable varianceParts = new Hashtable();
        Hashtable meanParts = new Hashtable();
        // itemSpread and itemMeans are two-level tables: item name to a Hashtable of entry name to
        // spread percentage or weighted mean. They are never cleared within the call.
        Hashtable itemSpread = new Hashtable();
        Hashtable itemMeans = new Hashtable();
        // offsetTotals uses a single fixed key and collects each item's weighted mean absolute
        // offset.
        Hashtable offsetTotals = new Hashtable();
        // qualifiedValues and unaliasedValues are filled by the mode, alias and level rules in the
        // included branch, then averaged per item into their *Avg tables.
        Hashtable qualifiedValues = new Hashtable();
        Hashtable qualifiedAvg = new Hashtable();
        // Each code, class and group table holds, per item, the net amounts of entries whose
        // detail codes match its rule. At the end of the item each one becomes a weighted share of
        // classBaseValues and is added to its *Shares partner.
        Hashtable codeAValues = new Hashtable();
        Hashtable codeAShares = new Hashtable();
        Hashtable codeBValues = new Hashtable();
        Hashtable codeBShares = new Hashtable();
        Hashtable codeCValues = new Hashtable();
        Hashtable codeCShares = new Hashtable();
        Hashtable blankClassValues = new Hashtable();
        Hashtable blankClassShares = new Hashtable();
        Hashtable classAValues = new Hashtable();
        Hashtable classAShares = new Hashtable();
        Hashtable classBValues = new Hashtable();
        Hashtable classBShares = new Hashtable();
        Hashtable classCValues = new Hashtable();
        Hashtable classCShares = new Hashtable();
        Hashtable otherClassValues = new Hashtable();
        Hashtable otherClassShares = new Hashtable();
        Hashtable groupAValues = new Hashtable();
        Hashtable groupAShares = new Hashtable();
        Hashtable groupBValues = new Hashtable();
        Hashtable groupBShares = new Hashtable();
        Hashtable groupCValues = new Hashtable();
        Hashtable groupCShares = new Hashtable();
        Hashtable anyClassValues = new Hashtable();
        Hashtable anyClassShares = new Hashtable();
        Hashtable classDValues = new Hashtable();
        Hashtable classDShares = new Hashtable();
        Hashtable classEValues = new Hashtable();
        Hashtable classEShares = new Hashtable();
        Hashtable classFValues = new Hashtable();
        Hashtable classFShares = new Hashtable();
        Hashtable classGValues = new Hashtable();
        Hashtable classGShares = new Hashtable();
        Hashtable classHValues = new Hashtable();
        Hashtable classHShares = new Hashtable();
        Hashtable classIValues = new Hashtable();
        Hashtable classIShares = new Hashtable();
        Hashtable classJValues = new Hashtable();
        Hashtable classJShares = new Hashtable();
        // classBaseValues is the per-item denominator for every share table: it receives the net
        // amount of every included entry, whatever its codes. classBaseTotals sums the weighted
        // base over items and becomes the denominator for the share percentages.
        Hashtable classBaseValues = new Hashtable();
        Hashtable classBaseTotals = new Hashtable();
        // The modeA and modeB value tables follow the per-item pattern: filled while the item's
        // records are read, averaged with AddAverages, then cleared before the next item.
        Hashtable modeAValues = new Hashtable();
        Hashtable modeAAvg = new Hashtable();
        Hashtable modeBValues = new Hashtable();
        Hashtable modeBAvg = new Hashtable();
        // grossNetValues recomputes the net amount from the raw last series element. Its average
        // is the denominator of the gross-net percentage cell.
        Hashtable grossNetValues = new Hashtable();
        Hashtable grossNetAvg = new Hashtable();
        Hashtable unaliasedValues = new Hashtable();
        Hashtable unaliasedAvg = new Hashtable();
        // combinedNet and combinedGross are filled and averaged only when Layout.dus for its
        // setting and Layout.InsertExtraRows both hold. Their amounts include the series elements
        // at positions 5 and 6.
        Hashtable combinedNet = new Hashtable();
        Hashtable combinedGross = new Hashtable();
        Hashtable combinedNetAvg = new Hashtable();
        Hashtable combinedGrossAvg = new Hashtable();
        // recordNetSums and recordNetSquares are never cleared during the call. They gather
        // per-record sums and squares over every record of every item for the spread cell that
        // divides by totalSamples.
        Hashtable recordNetValues = new Hashtable();
        Hashtable recordNetSums = new Hashtable();
        Hashtable recordNetSquares = new Hashtable();
        // detailRow is reassigned from each successful LoadOrders result. Clear empties whichever
        // Hashtable it refers to at that moment, which can be the first row loaded for the same
        // entry's codes.
        Hashtable detailRow = new Hashtable();

        // Each by-status dictionary maps the three status keys to a Hashtable keyed by entry name.
        // The by-status dictionaries hold one item's values and get fresh tables after each item.
        // The *Totals dictionaries collect sums over items through MergeByStatus, which creates
        // any missing status key.
        SortedDictionary<string, Hashtable> adjustedByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> valueByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> adjustedTotals = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> valueTotalsByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> lowAdjustedByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> lowAdjustedTotals = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> highAdjustedByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> highAdjustedTotals = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> lowValueByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> lowValueTotals = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> highValueByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> highValueTotals = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> sideByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> aliasValueByStatus = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> sideTotals = new SortedDictionary<string, Hashtable>();
        SortedDictionary<string, Hashtable> aliasValueTotals = new SortedDictionary<string, Hashtable>();
        // chargeShares is filled by RuleEvaluator.AllocateCharges in scan mode and cleared after
        // each item. chargeAverages and chargeTotals keep the weighted float and double sums over
        // items, keyed by charge name and then by pending line text.
        SortedDictionary<string, Dictionary<string, float>> chargeShares = new SortedDictionary<string, Dictionary<string, float>>();
        SortedDictionary<string, Dictionary<string, float>> chargeAverages = new SortedDictionary<string, Dictionary<string, float>>();
        SortedDictionary<string, Dictionary<string, double>> chargeTotals = new SortedDictionary<string, Dictionary<string, double>>();
        // breakdown is replaced by each BuildSecondaryBreakdown result, and only named entries are
        // read from it; the Clear before each call empties the previous result.
        Dictionary<string, double> breakdown = new Dictionary<string, double>();
        // sampleCounts counts, per record and per entry name, the included series; it weights the
        // cross products and is cleared with recordValues.
        Dictionary<string, int> sampleCounts = new Dictionary<string, int>();

        // query is rebuilt by concatenation before every Source call. The string fields that
        // follow hold the current record, entry and detail values, and keep their last values
        // between iterations unless reset.
        string query = "";
        string mode = "";
        string recordId = "";
        string lookupKind = "";
        string recordKind = "";
        string entryName = "";
        string entrySize = "";
        string itemName = "";
        string recordLevel = "";
        string entryId = "";
        string entryWidth = "";
        string status = "";
        string flags = "";
        string categoryLabel = "";
        string groupHeader = "";
        string groupKey = "";
        string sideLabel = "";
        string classCode = "";
        string codeA = "";
        string codeB = "";

        // lineCount, columnCount and markedCount count over the whole call. Only the call that
        // started at level 0 copies them to LineCount, ColumnCount and PageWidth.
        int lineCount = 0;
        int columnCount = 0;
        // sampleCount and otherCount count the current item's sample-kind and other records, while
        // totalSamples and totalOthers count over the whole call. sampleCount divides every
        // per-item average, so an item without sample records gives infinite or NaN averages,
        // except where FiniteOrZero is applied.
        int sampleCount = 0;
        int otherCount = 0;
        int totalSamples = 0;
        int totalOthers = 0;
        int markedCount = 0;
        // offsetSum and offsetCount give each item's mean absolute offset. offsetTotal,
        // offsetSquares and the running minimum and maximum cover every record of the call and are
        // updated only in scan mode. minOffset starts from a configured value, so any smaller
        // offset replaces it.
        int offset;
        int offsetSum = 0;
        int offsetCount = 0;
        int maxOffset = 0;
        int minOffset = ConstantProvider.ohc(339);
        int offsetTotal = 0;
        int offsetSquares = 0;
        // levelNumber is parsed for each record and drives the unaliased rule.
        int levelNumber = 0;

        // baseWeight and density come from the first history row of each record. When that row
        // exists but lacks the key, the previous record's value stays in place; only a failed or
        // empty lookup resets both to zero.
        double baseWeight = 0.0;
        double size = 0.0;
        double factor = 0.0;
        double amount = 0.0;
        double netValue = 0.0;
        // correction starts at 1.0 and is set per entry by CultureTags.GetFactor. factor is reset
        // to 1.0 per entry and is changed only by a breakdown result.
        double correction = 1.0;
        double scale = 0.0;
        double plainScale = 0.0;
        double measuredValue = 0.0;
        double areaValue = 0.0;
        double shareK = 0.0;
        double shareL = 0.0;
        double shareM = 0.0;
        double partK = 0.0;
        double partL = 0.0;
        double partM = 0.0;
        double adjustedTotal = 0.0;
        // itemWeight is the current item's weight. totalWeight first holds the sum of all weights
        // under all headers, which is the denominator inside the item loop, and is replaced by
        // RunningTotal after the loop. initialWeight keeps the first sum.
        float itemWeight = 0f;
        float totalWeight = 0f;
        float initialWeight = 0f;
        float density = 0f;

        // separator joins record, entry and point ids into composite keys. totalKey and sideKey
        // name the rollup rows that several output loops treat specially.
        string separator = StringTable.GetString(221735);
        string totalKey = StringTable.GetString(323995);
        string sideKey = StringTable.GetString(323921);
        string dashText = StringTable.GetString(285523);
        // scanKind and entryKind are compared with Layout.ReportMode. doubledKind is the lookup
        // kind whose amounts are doubled. modeA and modeB are the two modes that need membership
        // in an inclusion set.
        string scanKind = StringTable.GetString(301433);
        string entryKind = StringTable.GetString(318665);
        string doubledKind = StringTable.GetString(305497);
        string modeA = StringTable.GetString(302986);
        string modeB = StringTable.GetString(305507);

        // One instance of each helper serves every record of the call. tags and measurements are
        // bound to Layout, and tags also to Source, before any record is read.
        StatusResolver resolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        ScenarioCalculator calculator = new ScenarioCalculator();
        MeasurementSet measurements = new MeasurementSet();
        measurements.ScanModel = Layout;
        tags.Context = Layout;
        tags.Helper = Source;

        // Above level 0 the table under this key, which the level-0 call fills with relative
        // errors, is copied into a new Hashtable before CellValues is cleared and then put back.
        // The key must already be present at that point. The copy is shallow: the stored values
        // are shared.
        if (GroupLevel > 0)
        {
            work = new Hashtable();
            table = (Hashtable)CellValues[StringTable.GetString(211528)];
            foreach (string name in table.Keys)
                work[name] = table[name];
        }

        // Clearing CellValues removes every cell from the previous call, so each output cell
        // written below reflects only this call.
        CellValues.Clear();
        if (GroupLevel > 0)
            CellValues[StringTable.GetString(211528)] = work;
        // RunningTotal adds the weight of every item processed. Items skipped at deeper levels add
        // nothing. After the loop it becomes totalWeight for all output cells.
        RunningTotal = 0f;

        // Every status source and prepared total gets an empty Hashtable for each of the three
        // status keys, because later code indexes them with status directly. The SortedDictionary
        // indexer throws KeyNotFoundException for a missing key, so status must be one of these
        // three values wherever it is used as an index.
        string[] statusKeys = { StringTable.GetString(214613), StringTable.GetString(214611), StringTable.GetString(214607) };
        SortedDictionary<string, Hashtable>[] statusSources =
        {
            adjustedByStatus, valueByStatus, lowAdjustedByStatus, highAdjustedByStatus,
            lowValueByStatus, highValueByStatus, sideByStatus, aliasValueByStatus
        };
        // Only the low and high totals are prefilled here. adjustedTotals, valueTotalsByStatus,
        // sideTotals and aliasValueTotals are created key by key by MergeByStatus.
        SortedDictionary<string, Hashtable>[] preparedTotals = { lowAdjustedTotals, highAdjustedTotals, lowValueTotals, highValueTotals };
        foreach (SortedDictionary<string, Hashtable> byStatus in statusSources)
            foreach (string statusKey in statusKeys)
                byStatus[statusKey] = new Hashtable();
        foreach (SortedDictionary<string, Hashtable> byStatus in preparedTotals)
            foreach (string statusKey in statusKeys)
                byStatus[statusKey] = new Hashtable();

        // Group headers are rebuilt from Layout.GroupTotals on every call. Only the first level clears
        // them before the early return, so deeper levels return with the previous header list
        // intact.
        if (GroupLevel == 0)
            GroupHeaders.Clear();
        // An unknown group returns with CellValues already cleared, apart from the preserved
        // table, RunningTotal at 0 and GroupLevel unchanged.
        if (!Layout.GroupMembers.ContainsKey(group))
            return;
        // Headers come from a SortedDictionary, so RowBuffer and GroupHeaders list them in key
        // order, and that order decides which header a later level uses.
        RowBuffer.Clear();
        GroupHeaders.Clear();
        if (Layout.GroupTotals.ContainsKey(group))
        {
            SortedDictionary<string, Hashtable> headers = (SortedDictionary<string, Hashtable>)Layout.GroupTotals[group];
            foreach (string header in headers.Keys)
            {
                RowBuffer.Add(header);
                GroupHeaders.Add(header);
                table = headers[header];
                // Every weight under every header is added into totalWeight. For example, two
                // headers holding 3 and 2 for one item and 5 for another give 10.
                foreach (string name in table.Keys)
                    totalWeight += NumberParser2.ParseFloat(ObjectToString.ovo(table[name]));
            }
        }
        // initialWeight keeps the header sum because totalWeight is overwritten with RunningTotal
        // after the loop. It is the denominator of the records-per-weight cell.
        initialWeight = totalWeight;

        // items is the ArrayList of item names. CollectGroupWeights also reads it, and its Count
        // reduces the degrees of freedom for the t factor.
        items = (ArrayList)Layout.GroupMembers[group];
        for (int itemIndex = 0; itemIndex < items.Count; itemIndex++)
        {
            itemName = ObjectToString.ovo(items[itemIndex]);
            // areaRateDeltas is cleared at the start of each item as well as after that item is
            // averaged.
            areaRateDeltas.Clear();
            // At level 0 an item's weight is the sum of its weights under every header; for
            // example, 2.5 and 1.5 give 4.0. When the group has no totals, the weight stays 0 and
            // the item's averages add nothing.
            if (GroupLevel == 0)
            {
                itemWeight = 0f;
                if (Layout.GroupTotals.ContainsKey(group))
                {
                    SortedDictionary<string, Hashtable> headers = (SortedDictionary<string, Hashtable>)Layout.GroupTotals[group];
                    for (int headerIndex = 0; headerIndex < GroupHeaders.Count; headerIndex++)
                    {
                        table = headers[ObjectToString.ovo(GroupHeaders[headerIndex])];
                        if (table.ContainsKey(itemName))
                            itemWeight += NumberParser2.ParseFloat(ObjectToString.ovo(table[itemName]));
                    }
                    // groupKey gets a fixed key at level 0. CollectGroupWeights uses it to select
                    // entries in Layout.GroupValues.
                    groupKey = StringTable.GetString(214456);
                }
            }
            else
            {
                // Deeper levels use only header GroupLevel − 1, so the call at level 1 reads
                // header 0. The group must have totals with at least that many headers. Items
                // absent from that header are skipped before any weight or record is counted.
                table = ((SortedDictionary<string, Hashtable>)Layout.GroupTotals[group])[ObjectToString.ovo(GroupHeaders[GroupLevel - 1])];
                groupHeader = ObjectToString.ovo(GroupHeaders[GroupLevel - 1]);
                groupKey = groupHeader;
                if (!table.ContainsKey(itemName))
                    continue;
                itemWeight = NumberParser2.ParseFloat(ObjectToString.ovo(table[itemName]));
            }

            // RunningTotal grows by the weight of every item that gets here, including items whose
            // records then fail to load.
            RunningTotal += itemWeight;
            // The item query is built from group and item name joined by fixed text pieces.
            query = StringTable.GetString(214452) + group + StringTable.GetString(222069) + itemName + StringTable.GetString(222022);
            // When loading fails, the item's weight is still counted and its tables are still
            // averaged. sampleCount and otherCount are not reset in that case and keep the
            // previous item's counts for those averages.
            if (Source.LoadItems(ref rows, query, ""))
            {
                sampleCount = 0;
                otherCount = 0;
                offsetSum = 0;
                offsetCount = 0;
                for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
                {
                    // CurrentRecord is a shared field holding the row being read. recordKind and
                    // recordLevel change only when their keys are present; otherwise the previous
                    // record's values carry over.
                    CurrentRecord = (Hashtable)rows[rowIndex];
                    recordId = ObjectToString.ovo(CurrentRecord[StringTable.GetString(221981)]);
                    if (CurrentRecord.ContainsKey(StringTable.GetString(221960)))
                        recordKind = InputValidator.opf(ObjectToString.ovo(CurrentRecord[StringTable.GetString(221960)]));
                    if (CurrentRecord.ContainsKey(StringTable.GetString(221929)))
                        recordLevel = ObjectToString.ovo(CurrentRecord[StringTable.GetString(221929)]);
                    // Records whose kind matches the sample kind count as samples and all others
                    // count as others. sampleCount divides the averages, and sampleCount plus
                    // otherCount enters the variance and spread formulas.
                    if (recordKind == StringTable.GetString(221895))
                    {
                        sampleCount++;
                        totalSamples++;
                    }
                    else
                    {
                        otherCount++;
                        totalOthers++;
                    }
                    // levelNumber is parsed from the same key as recordLevel but without a
                    // presence check. It is used only by the unaliased rule.
                    levelNumber = NumberParser2.ParseInt(ObjectToString.ovo(CurrentRecord[StringTable.GetString(221929)]));

                    query = StringTable.GetString(228948) + recordId + StringTable.GetString(222022);
                    // The first lookup row supplies the alias kind, base weight and, when
                    // Layout.UseFixedRates is set, a density. Density is scaled by the same ohe(108)
                    // constant that later divides it back out.
                    if (Source.LoadHistory(ref lookupRows, query) && lookupRows.Count > 0)
                    {
                        // Aliases is a shared field. It is set to the first history row, or to an
                        // empty table when the history is missing, so the offset read below always
                        // has a table.
                        Aliases = (Hashtable)lookupRows[0];
                        if (Aliases.ContainsKey(StringTable.GetString(221855)))
                            lookupKind = InputValidator.opf(ObjectToString.ovo(Aliases[StringTable.GetString(221855)]));
                        if (Aliases.ContainsKey(StringTable.GetString(301654)))
                            baseWeight = Number(Aliases[StringTable.GetString(301654)]);
                        // Density is read only when Layout.UseFixedRates is set. Otherwise density
                        // keeps its previous value, which is 0 unless an earlier record set it.
                        if (Aliases.ContainsKey(StringTable.GetString(301568)) && Layout.UseFixedRates)
                            density = NumberParser2.ParseFloat(ObjectToString.ovo(Aliases[StringTable.GetString(301568)])) * ConstantProvider.ohe(108);
                    }
                    else
                    {
                        Aliases = new Hashtable();
                        lookupKind = "";
                        baseWeight = 0.0;
                        density = 0f;
                    }
                    // The offset is taken as an absolute value, so −3 and 3 both count as 3.
                    // offsetSum and offsetCount feed the item's mean.
                    offset = NumberParser2.ParseInt(ObjectToString.ovo(Aliases[StringTable.GetString(301438)]));
                    if (offset < 0)
                        offset = -offset;
                    offsetSum += offset;
                    offsetCount++;
                    // In scan mode the running total, the sum of squares, the minimum and the
                    // maximum feed the deviation cells. Each square is cast to int before it is
                    // added.
                    if (Layout.ReportMode == scanKind)
                    {
                        offsetTotal += offset;
                        offsetSquares += (int)NumberParser2.Square(offset);
                        if (offset < minOffset)
                            minOffset = offset;
                        if (offset > maxOffset)
                            maxOffset = offset;
                    }
                    // netValue is reset so that records without series, or of another kind, add
                    // nothing to the value totals.
                    netValue = 0.0;

                    // Only sample-kind records with measured series in Layout.ItemLines produce values.
                    if (Layout.ItemLines.ContainsKey(recordId) && recordKind == StringTable.GetString(221895))
                    {
                        // Each series is an ArrayList. Element 0 is the entry id, 1 its width, 2
                        // its name, 3 its size and 4 its mode. Elements 5 and 6, when present, are
                        // extra amounts added into the gross figures. Elements 7 up to Count − 2
                        // are point values, and the last element is the entry's amount.
                        seriesList = (ArrayList)Layout.ItemLines[recordId];
                        for (int seriesIndex = 0; seriesIndex < seriesList.Count; seriesIndex++)
                        {
                            // netValue is reset per series, so a short or excluded series adds 0.
                            netValue = 0.0;
                            series = (ArrayList)seriesList[seriesIndex];
                            // Series with four or fewer elements have no mode; they are skipped
                            // here and again before the value totals.
                            if (series.Count > 4)
                            {
                                amount = 0.0;
                                entryId = ObjectToString.ovo(series[0]);
                                entryWidth = ObjectToString.ovo(series[1]);
                                entryName = ObjectToString.ovo(series[2]);
                                mode = ObjectToString.ovo(series[4]);
                                entrySize = ObjectToString.ovo(series[3]);
                                // itemKey (record id, separator, entry id) is the key for line
                                // overrides, mapped keys, inclusion sets and line counts.
                                // normalizedName is the key for threshold lookups and the
                                // special-name checks.
                                string itemKey = recordId + separator + entryId;
                                string normalizedName = CultureTags.NormalizeCulture(entryName);

                                // Entries smaller than their configured minimum size are skipped.
                                // In scan mode with the qhb setting matching, the limits come from
                                // AlternateThresholds; otherwise they come from Thresholds.
                                if (ConfigReader.qhb(Layout.Settings, group) == StringTable.GetString(301122) && Layout.ReportMode == scanKind)
                                {
                                    if (Layout.AlternateThresholds.ContainsKey(normalizedName))
                                    {
                                        // A series below the limit is skipped by continue, so it
                                        // reaches neither the per-entry tables nor the value
                                        // totals. For example, size 0.8 against limit 1.0 is
                                        // skipped, while 1.0 is kept.
                                        string limit = ObjectToString.ovo(((Hashtable)Layout.AlternateThresholds[normalizedName])[StringTable.GetString(301085)]);
                                        if (NumberParser2.ParseFloat(entrySize) < NumberParser2.ParseFloat(limit))
                                            continue;
                                    }
                                }
                                else if (Layout.Thresholds.ContainsKey(normalizedName))
                                {
                                    string limit = ObjectToString.ovo(((Hashtable)Layout.Thresholds[normalizedName])[StringTable.GetString(301085)]);
                                    // The Thresholds check applies whenever the alternate
                                    // condition fails, so in entry mode this is the only size
                                    // filter.
                                    if (NumberParser2.ParseFloat(entrySize) < NumberParser2.ParseFloat(limit))
                                        continue;
                                }

                                // markedCount counts every entry with a line override that passed
                                // the size check, whether or not it is excluded later.
                                if (Layout.LineOverrides.ContainsKey(itemKey))
                                    markedCount++;
                                // For mapped keys the mode becomes modeA for the listed modes and
                                // modeB for any other. This happens before the exclusion test, so
                                // a mapped entry always needs membership in PrimaryKeys or
                                // SecondaryKeys.
                                if (Layout.MappedKeys.ContainsKey(itemKey))
                                {
                                    if (mode == StringTable.GetString(214607) || mode == StringTable.GetString(303009)
                                        || mode == StringTable.GetString(302988) || mode == modeA)
                                        mode = modeA;
                                    else
                                        mode = modeB;
                                }

                                // An entry in modeA or modeB must also appear in its inclusion set
                                // (PrimaryKeys or SecondaryKeys). Otherwise it is excluded from the value totals
                                // below and only reaches the area branch.
                                bool excluded = (mode == modeA && !Layout.PrimaryKeys.Contains(itemKey))
                                    || (mode == modeB && !Layout.SecondaryKeys.Contains(itemKey));
                                // lineCount counts included entries whose record has a positive
                                // density or whose item is in Layout.dpr. An entry of the doubled
                                // lookup kind counts twice.
                                if ((density > 0f || Layout.dpr.ContainsKey(itemName)) && !excluded)
                                {
                                    lineCount++;
                                    if (lookupKind == doubledKind)
                                        lineCount++;
                                }

                                // ValueMap gets a default value for each new entry name; an
                                // existing value is kept.
                                if (!ValueMap.Contains(entryName))
                                    ValueMap[entryName] = StringTable.GetString(214613);

                                // sideLabel is one of two labels chosen by mode. It is only passed
                                // on to BuildSecondaryBreakdown.
                                sideLabel = StringTable.GetString(305490);
                                if (mode == StringTable.GetString(214607) || mode == StringTable.GetString(303009) || mode == StringTable.GetString(302988))
                                    sideLabel = StringTable.GetString(305477);

                                // flags, status and categoryLabel are reset, so a failed detail
                                // lookup leaves them empty. An empty status is none of the three
                                // status keys, yet entry mode uses status to index the by-status
                                // tables.
                                flags = "";
                                status = "";
                                categoryLabel = "";
                                query = StringTable.GetString(305472) + recordId + StringTable.GetString(305308) + entryId;
                                if (Source.LoadOrders(ref lookupRows, query, "", false))
                                {
                                    // A successful load is taken to have at least one row. Each
                                    // non-empty detail field adds its own marker to flags in a
                                    // fixed order, so flags shows which of the four fields are
                                    // filled.
                                    detailRow = (Hashtable)lookupRows[0];
                                    codeA = StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(305288)]));
                                    codeB = StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(305274)]));
                                    classCode = StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(305259)]));
                                    if (StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(305220)])) != "")
                                        flags = flags + StringTable.GetString(305208);
                                    if (StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(305259)])) != "")
                                        flags = flags + StringTable.GetString(305196);
                                    if (StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(305274)])) != "")
                                        flags = flags + StringTable.GetString(305184);
                                    if (StringTrimmer.pmy(ObjectToString.ovo(detailRow[StringTable.GetString(305288)])) != "")
                                        flags = flags + StringTable.GetString(306300);
                                    // categoryLabel is computed first because ResolveStatus takes
                                    // it as an argument.
                                    categoryLabel = CultureTags.GetCategoryLabel(entryName, mode, recordLevel, Layout.Culture);
                                    status = resolver.ResolveStatus(detailRow, recordLevel, Layout, categoryLabel);
                                }

                                // factor is 1.0 until a breakdown replaces it, so outside
                                // LayoutType 1 and 2 it leaves scale and rate unchanged.
                                factor = 1.0;
                                // size feeds TryMeasure and is squared in the scale and rate
                                // denominators. Elsewhere sizes are parsed as float, here as
                                // double.
                                size = NumberParser2.ParseDouble(entrySize);
                                // The configured default size is used only when the AlternateThresholds/Thresholds entry
                                // gives a positive size.
                                double defaultSize = ConstantProvider.ohf(116);
                                if (ConfigReader.qhb(Layout.Settings, group) == StringTable.GetString(301122) && Layout.ReportMode == scanKind)
                                {
                                    if (Layout.AlternateThresholds.ContainsKey(normalizedName))
                                    {
                                        // Only a positive configured size replaces the default
                                        // passed to TryMeasure; zero or negative text leaves it
                                        // unchanged.
                                        string sizeText = ObjectToString.ovo(((Hashtable)Layout.AlternateThresholds[normalizedName])[StringTable.GetString(306282)]);
                                        if (NumberParser2.ParseFloat(sizeText) > 0.0)
                                            defaultSize = NumberParser2.ParseFloat(sizeText);
                                    }
                                }
                                else if (Layout.Thresholds.ContainsKey(normalizedName))
                                {
                                    string sizeText = ObjectToString.ovo(((Hashtable)Layout.Thresholds[normalizedName])[StringTable.GetString(306282)]);
                                    if (NumberParser2.ParseFloat(sizeText) > 0.0)
                                        defaultSize = NumberParser2.ParseFloat(sizeText);
                                }

                                // TryMeasure writes measuredValue by reference. The value is used
                                // only in the adjusted net-rate sum.
                                measurements.TryMeasure(entryName, Layout.Culture, size, NumberParser2.ParseDouble(entryWidth), defaultSize, ref measuredValue, group);
                                // correction depends on entry, item and mode. A positive density
                                // replaces both scales below, and correction then no longer
                                // affects them.
                                correction = CultureTags.GetFactor(entryName, itemName, mode, Layout);
                                // scale falls with the square of size: doubling size quarters it.
                                // With baseWeight 2 and size 2, scale is ohf(127) / 2 times
                                // correction. plainScale is the same without correction and is the
                                // scale used for netValue.
                                scale = baseWeight * ConstantProvider.ohf(127) / (size * size) * factor * correction;
                                plainScale = baseWeight * ConstantProvider.ohf(127) / (size * size) * factor;
                                if (density > 0f)
                                {
                                    scale = ConstantProvider.ohe(108) / density;
                                    plainScale = scale;
                                }

                                // Low and high totals split the adjusted values by whether the
                                // point's ColumnValues value is below ohf(112).
                                double lowTotal = 0.0;
                                // Both totals are reset per series, so the low and high splits
                                // added after the point loop cover only this series.
                                double highTotal = 0.0;
                                // Included entries get their share percentages and a second detail
                                // row; in entry mode they also get per-point values.
                                if (!excluded)
                                {
                                    // The share table gives K, L and M as percentages: a share of
                                    // 10 removes a tenth of a value.
                                    table = tags.GetShareTable(recordId, entryId, entryName, entrySize, mode, recordLevel);
                                    shareK = Number(table[StringTable.GetString(304722)]);
                                    shareL = Number(table[StringTable.GetString(304279)]);
                                    shareM = Number(table[StringTable.GetString(304218)]);
                                    // The second detail lookup, by record and entry id, supplies
                                    // the offset, extra, flag and kind texts passed to
                                    // CalculateCharge, and the sub-code. When it fails, detailRow
                                    // stays empty.
                                    query = StringTable.GetString(228948) + recordId + StringTable.GetString(307294) + entryId;
                                    detailRow.Clear();
                                    if (Source.LoadOrders(ref lookupRows, query, "", false))
                                        detailRow = (Hashtable)lookupRows[0];

                                    // Only entry mode builds per-point values. Other modes go
                                    // straight to the whole-series figures.
                                    if (Layout.ReportMode == entryKind)
                                    {
                                        partL = 0.0;
                                        partK = 0.0;
                                        partM = 0.0;
                                        adjustedTotal = 0.0;
                                        double sideA = 0.0;
                                        double sideB = 0.0;
                                        // Points run from index 7 to Count − 2, so the last
                                        // element, the amount, is never a point.
                                        for (int point = 7; point < series.Count - 1; point++)
                                        {
                                            // The point key uses the zero-based point index: a
                                            // 10-element series has points 7 and 8, with suffixes
                                            // 0 and 1.
                                            string pointKey = recordId + separator + entryId + separator + (point - 7).ToString();
                                            double sample = Number(series[point]);
                                            // For LayoutType 1 or 2 each point is first passed through
                                            // the secondary breakdown, and only its main result is
                                            // used.
                                            if (Layout.LayoutType == 1 || Layout.LayoutType == 2)
                                            {
                                                bool firstPass = GroupLevel == 0;
                                                if (lookupKind == doubledKind)
                                                    amount *= 2.0;
                                                breakdown.Clear();
                                                // The breakdown receives the point as its amount and
                                                // returns the adjusted point under a named entry;
                                                // its other results are not used here.
                                                breakdown = calculator.BuildSecondaryBreakdown(Layout, firstPass, sample, baseWeight, correction, entryName, itemName, status, groupHeader, group, flags, categoryLabel, sideLabel, entrySize, mode, density);
                                                sample = breakdown[StringTable.GetString(318613)];
                                            }
                                            // Worked example: sample 100 with shares K 10, L 5 and
                                            // M 5 leaves 80; scale 0.5 gives 40; a SectionCounts
                                            // count of 4 and an item weight of 2 give 20 for this
                                            // point.
                                            partK = sample * (shareK / 100.0);
                                            partL = sample * (shareL / 100.0);
                                            partM = sample * (shareM / 100.0);
                                            double pointValue = sample - partL - partK - partM;
                                            pointValue = scale * pointValue;
                                            // The scaled net point is divided by the item's SectionCounts
                                            // count and weighted by the item weight.
                                            int divisor = (int)Layout.SectionCounts[itemName];
                                            pointValue = pointValue / divisor * itemWeight;
                                            // Every point goes into its status table, whether or
                                            // not it has a ColumnValues entry, so the value totals
                                            // cover more points than the adjusted totals.
                                            table = valueByStatus[status];
                                            AddToTotals(ref table, entryName, pointValue);
                                            // For the special name the same value is added under
                                            // both side keys. These are the denominators that
                                            // ToSideRatio divides each side's charge by.
                                            if (normalizedName == StringTable.GetString(317076))
                                            {
                                                table = aliasValueByStatus[status];
                                                AddToTotals(ref table, StringTable.GetString(317048), pointValue);
                                                AddToTotals(ref table, StringTable.GetString(316980), pointValue);
                                            }
                                            // Only points listed in ColumnValues get an adjusted value from
                                            // CalculateCharge. The pair text in ColumnSources may hold
                                            // "label<sep>value"; without the separator the whole
                                            // text is the value.
                                            if (Layout.ColumnValues.ContainsKey(pointKey))
                                            {
                                                string pairValue = "";
                                                string pairLabel = "";
                                                string offsetText = "";
                                                string extraText = "";
                                                string flagText = "";
                                                string kindText = "";
                                                if (Layout.ColumnSources.ContainsKey(pointKey))
                                                {
                                                    pairValue = ObjectToString.ovo(Layout.ColumnSources[pointKey]);
                                                    // Only the first two parts of the split are used;
                                                    // any further parts are ignored.
                                                    string[] pairParts = pairValue.Split(new char[] { (char)ConstantProvider.ohc(115) });
                                                    if (pairParts.Length > 1)
                                                    {
                                                        pairLabel = pairParts[0];
                                                        pairValue = pairParts[1];
                                                    }
                                                }
                                                // Detail fields missing from the second lookup are
                                                // passed to CalculateCharge as empty text.
                                                if (detailRow.ContainsKey(StringTable.GetString(301438)))
                                                    offsetText = ObjectToString.ovo(detailRow[StringTable.GetString(301438)]);
                                                if (detailRow.ContainsKey(StringTable.GetString(316726)))
                                                    extraText = ObjectToString.ovo(detailRow[StringTable.GetString(316726)]);
                                                if (detailRow.ContainsKey(StringTable.GetString(305220)))
                                                    flagText = ObjectToString.ovo(detailRow[StringTable.GetString(305220)]);
                                                if (detailRow.ContainsKey(StringTable.GetString(221960)))
                                                    kindText = ObjectToString.ovo(detailRow[StringTable.GetString(221960)]);
                                                // The ColumnValues value is passed to
                                                // CalculateCharge and also decides whether the
                                                // result goes to the low or the high split.
                                                partM = Number(Layout.ColumnValues[pointKey]);
                                                // The point number passed to CalculateCharge is 1-based (point −
                                                // 6), and the count passed is the series length
                                                // minus ohc(15).
                                                partL = tags.CalculateCharge(pointValue, partM, shareK, entryName, shareM, shareL, pairValue, pairLabel, entryWidth, offsetText, extraText, flagText, kindText, mode, point - 6, series.Count - ConstantProvider.ohc(15));
                                                // adjustedTotal collects the charge results of every
                                                // listed point of the series and is added once per
                                                // series after the loop.
                                                adjustedTotal += partL;
                                                // The two tests are complementary, so each listed
                                                // point lands in exactly one split, unless the value
                                                // is NaN, which fails both.
                                                if (partM < ConstantProvider.ohf(112))
                                                {
                                                    table = lowValueByStatus[status];
                                                    AddToTotals(ref table, entryName, pointValue);
                                                    lowTotal += partL;
                                                }
                                                if (partM >= ConstantProvider.ohf(112))
                                                {
                                                    table = highValueByStatus[status];
                                                    AddToTotals(ref table, entryName, pointValue);
                                                    highTotal += partL;
                                                }
                                                // For this name CalculateCharge is run twice more with
                                                // Layout.dmr switched to each side. The previous
                                                // value is restored afterwards, because CalculateCharge reads
                                                // the shared layout.
                                                if (normalizedName == StringTable.GetString(317076))
                                                {
                                                    string previousSide = Layout.dmr;
                                                    Layout.dmr = StringTable.GetString(305477);
                                                    partL = tags.CalculateCharge(pointValue, partM, shareK, entryName, shareM, shareL, pairValue, pairLabel, entryWidth, offsetText, extraText, flagText, kindText, mode, point - 6, series.Count - ConstantProvider.ohc(15));
                                                    // sideA collects results computed with the first
                                                    // side value in Layout.dmr and sideB those with the
                                                    // second. After the loop they are stored under two
                                                    // different side keys.
                                                    sideA += partL;
                                                    Layout.dmr = StringTable.GetString(316678);
                                                    partL = tags.CalculateCharge(pointValue, partM, shareK, entryName, shareM, shareL, pairValue, pairLabel, entryWidth, offsetText, extraText, flagText, kindText, mode, point - 6, series.Count - ConstantProvider.ohc(15));
                                                    sideB += partL;
                                                    Layout.dmr = previousSide;
                                                }
                                                // partM held the ColumnValues value only for this point and
                                                // is cleared so it does not carry into the next one.
                                                partM = 0.0;
                                            }
                                        }
                                        // Per-series totals are added even when zero, so every
                                        // included entry name appears in each status table for its
                                        // status.
                                        table = adjustedByStatus[status];
                                        AddToTotals(ref table, entryName, adjustedTotal);
                                        table = lowAdjustedByStatus[status];
                                        AddToTotals(ref table, entryName, lowTotal);
                                        table = highAdjustedByStatus[status];
                                        AddToTotals(ref table, entryName, highTotal);
                                        if (normalizedName == StringTable.GetString(317076))
                                        {
                                            table = sideByStatus[status];
                                            AddToTotals(ref table, StringTable.GetString(316980), sideA);
                                            AddToTotals(ref table, StringTable.GetString(317048), sideB);
                                        }
                                        // For the sub-code name a second pass over the same points
                                        // builds the sub-keyed tables. subValues gets every point,
                                        // while the adjusted and low/high tables get only listed
                                        // points.
                                        if (normalizedName == StringTable.GetString(316611))
                                        {
                                            string subCode = "";
                                            if (detailRow.ContainsKey(StringTable.GetString(305259)))
                                                subCode = InputValidator.opf(ObjectToString.ovo(detailRow[StringTable.GetString(305259)]));
                                            // subKey groups values by entry name and sub-code, so
                                            // each sub-code keeps its own ratio. A missing
                                            // sub-code field gives an empty code part.
                                            string subKey = entryName + separator + subCode;
                                            adjustedTotal = 0.0;
                                            for (int point = 7; point < series.Count - 1; point++)
                                            {
                                                string pointKey = recordId + separator + entryId + separator + (point - 7).ToString();
                                                double sample = Number(series[point]);
                                                if (Layout.LayoutType == 1 || Layout.LayoutType == 2)
                                                {
                                                    bool firstPass = GroupLevel == 0;
                                                    if (lookupKind == doubledKind)
                                                        amount *= 2.0;
                                                    breakdown.Clear();
                                                    breakdown = calculator.BuildSecondaryBreakdown(Layout, firstPass, sample, baseWeight, correction, entryName, itemName, status, groupHeader, group, flags, categoryLabel, sideLabel, entrySize, mode, density);
                                                    sample = breakdown[StringTable.GetString(318613)];
                                                }
                                                partK = sample * (shareK / 100.0);
                                                partL = sample * (shareL / 100.0);
                                                partM = sample * (shareM / 100.0);
                                                double pointValue = sample - partL - partK - partM;
                                                pointValue = scale * pointValue;
                                                int divisor = (int)Layout.SectionCounts[itemName];
                                                pointValue = pointValue / divisor * itemWeight;
                                                // The point value here matches the first pass,
                                                // because sample, shares, scale, divisor and weight
                                                // are the same.
                                                AddToTotals(ref subValues, subKey, pointValue);
                                                if (Layout.ColumnValues.ContainsKey(pointKey))
                                                {
                                                    partM = Number(Layout.ColumnValues[pointKey]);
                                                    // CalculateCharge is called with only the point and the ColumnValues
                                                    // value. The result is divided by the point to get a
                                                    // ratio, GetChargeDeduction's deduction for mode and sub-code is
                                                    // taken off that ratio, and the result is scaled
                                                    // back. Example: CalculateCharge 90 on point 100 gives 0.9; less
                                                    // 0.1 leaves 0.8; back to 80.
                                                    adjustedTotal = tags.CalculateCharge(pointValue, partM, shareK, entryName, 0.0, 0.0, "", "", "", "", "", "", "", "", 0, 0);
                                                    // The division goes through the point value, so a
                                                    // zero point gives an infinite or NaN adjusted
                                                    // value.
                                                    adjustedTotal /= pointValue;
                                                    adjustedTotal -= tags.GetChargeDeduction(mode, subCode);
                                                    adjustedTotal *= pointValue;
                                                    AddToTotals(ref subAdjusted, subKey, adjustedTotal);
                                                    if (partM < ConstantProvider.ohf(112))
                                                    {
                                                        AddToTotals(ref subLowValues, subKey, pointValue);
                                                        AddToTotals(ref subLowAdjusted, subKey, adjustedTotal);
                                                    }
                                                    if (partM >= ConstantProvider.ohf(112))
                                                    {
                                                        AddToTotals(ref subHighValues, subKey, pointValue);
                                                        AddToTotals(ref subHighAdjusted, subKey, adjustedTotal);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // amount, factor and areaValue are reset, so nothing from the
                                    // point loop or the previous series carries into the
                                    // whole-series figures.
                                    amount = 0.0;
                                    factor = 1.0;
                                    areaValue = 0.0;
                                    double rate = 0.0;
                                    // With LayoutType 1 or 2 the breakdown supplies amount, area and
                                    // rate, the last two multiplied by correction, as well as
                                    // factor. A positive density still overrides the rate, though
                                    // it is now multiplied by factor.
                                    if (Layout.LayoutType == 1 || Layout.LayoutType == 2)
                                    {
                                        bool firstPass = GroupLevel == 0;
                                        // The breakdown receives the last element as its amount
                                        // and returns the amount, area, rate and factor used
                                        // below.
                                        amount = Number(series[series.Count - 1]);
                                        breakdown.Clear();
                                        breakdown = calculator.BuildSecondaryBreakdown(Layout, firstPass, amount, baseWeight, correction, entryName, itemName, status, groupHeader, group, flags, categoryLabel, sideLabel, entrySize, mode, density);
                                        amount = breakdown[StringTable.GetString(318613)];
                                        areaValue = breakdown[StringTable.GetString(316562)] * correction;
                                        rate = breakdown[StringTable.GetString(316548)] * correction;
                                        factor = breakdown[StringTable.GetString(316460)];
                                        // A positive density replaces the breakdown's rate with
                                        // ohe(108) / density times factor; the breakdown's area is
                                        // kept.
                                        if (density > 0f)
                                            rate = ConstantProvider.ohe(108) / density * factor;
                                    }
                                    else
                                    {
                                        // Without a breakdown, area is baseWeight × correction and
                                        // rate uses the scale formula with factor 1.
                                        amount = Number(series[series.Count - 1]);
                                        areaValue = baseWeight * correction;
                                        rate = baseWeight * ConstantProvider.ohf(127) / (size * size) * factor * correction;
                                        if (density > 0f)
                                        {
                                            rate = ConstantProvider.ohe(108) / density;
                                            // With a positive density, area and rate come from
                                            // size and density: doubling density halves both, and
                                            // doubling size quadruples the area.
                                            areaValue = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (density / ConstantProvider.ohe(108)) * factor;
                                        }
                                    }

                                    // The combined rows add elements 5 and 6 (0 when missing) to
                                    // the last element, then apply factor and scale. The net
                                    // version subtracts all three shares.
                                    if (Layout.dus(StringTable.GetString(316449)) && Layout.InsertExtraRows)
                                    {
                                        double combined = Number(series[series.Count - 1]);
                                        combined += (series.Count > 5 ? Number(series[5]) : 0.0) + (series.Count > 6 ? Number(series[6]) : 0.0);
                                        combined *= factor;
                                        combined *= scale;
                                        partK = combined * (shareK / 100.0);
                                        partL = combined * (shareL / 100.0);
                                        partM = combined * (shareM / 100.0);
                                        ApplyDeltas(ref combinedGross, entryName, combined);
                                        ApplyDeltas(ref combinedNet, entryName, combined - partM - partL - partK);
                                    }

                                    // The rate-weighted sums use the raw last element, doubled for
                                    // the doubled kind. netLast removes only the K share:
                                    // lastValue 50 with K 10 gives 45, and rate 2 adds 90 to
                                    // netRates.
                                    double lastValue = Number(series[series.Count - 1]);
                                    if (lookupKind == doubledKind)
                                        lastValue *= 2.0;
                                    partK = lastValue * (shareK / 100.0);
                                    double netLast = lastValue - partK;
                                    double product = rate * netLast;
                                    AddToTotals(ref netRates, entryName, product);
                                    // measuredValue comes from TryMeasure above and is offset by ohf(195)
                                    // before weighting.
                                    product = rate * netLast * (measuredValue - ConstantProvider.ohf(195));
                                    // This average divided by the netRates average gives the
                                    // rate-weighted mean of measuredValue less ohf(195).
                                    AddToTotals(ref adjustedNetRates, entryName, product);
                                    // grossAmount adds elements 5 and 6 to the last element.
                                    // sizedGross also multiplies by width, so its average over the
                                    // grossRates average is a rate- and gross-weighted mean width.
                                    double grossAmount = lastValue + (series.Count > 5 ? Number(series[5]) : 0.0) + (series.Count > 6 ? Number(series[6]) : 0.0);
                                    product = rate * grossAmount;
                                    AddToTotals(ref grossRates, entryName, product);
                                    product = rate * NumberParser2.ParseDouble(entryWidth) * grossAmount;
                                    AddToTotals(ref sizedGross, entryName, product);

                                    // netValue uses plainScale, so it is free of correction, and
                                    // removes all three shares: amount 100, plainScale 1 and
                                    // shares 10, 5, 5 give 80. This is the value summed into the
                                    // variance statistics.
                                    product = amount * plainScale;
                                    if (lookupKind == doubledKind)
                                        product *= 2.0;
                                    partK = product * (shareK / 100.0);
                                    partL = product * (shareL / 100.0);
                                    partM = product * (shareM / 100.0);
                                    product = product - partM - partL - partK;
                                    netValue = product;

                                    int span;
                                    // In scan mode with UseAlternate set, the span comes from LineCounts,
                                    // defaulting to 0 when missing. Otherwise it is the series
                                    // length minus ohc(15).
                                    if (Layout.ReportMode == scanKind && Layout.UseAlternate)
                                        span = Layout.LineCounts.ContainsKey(itemKey) ? Layout.LineCounts[itemKey] : 0;
                                    else
                                        span = series.Count - ConstantProvider.ohc(15);
                                    // partL is reused for span times rate. Its average divided by
                                    // the averaged rate gives a rate-weighted mean span.
                                    partL = span * rate;
                                    ApplyDeltas(ref spanRates, entryName, partL);

                                    // This block and the next compute the same scaled, doubled
                                    // product. The K and M parts go to the scaled deduction tables
                                    // and the whole product to grossValues, so the per-span cell
                                    // can take gross less K and M.
                                    product = amount * scale;
                                    if (lookupKind == doubledKind)
                                        product *= 2.0;
                                    partK = product * (shareK / 100.0);
                                    partM = product * (shareM / 100.0);
                                    ApplyDeltas(ref deductKScaled, entryName, partK);
                                    ApplyDeltas(ref deductMScaled, entryName, partM);
                                    product = amount;
                                    if (lookupKind == doubledKind)
                                        product *= 2.0;
                                    product *= scale;
                                    ApplyDeltas(ref grossValues, entryName, product);

                                    // From here amount is the scaled gross. After the deductions
                                    // it becomes the net value that finalValues, classBaseValues
                                    // and every code, class, group, mode, qualified and unaliased
                                    // table receive.
                                    amount *= scale;
                                    if (lookupKind == doubledKind)
                                        amount *= 2.0;
                                    ApplyDeltas(ref netValues, entryName, amount);
                                    partK = amount * (shareK / 100.0);
                                    ApplyDeltas(ref deductK, entryName, partK);
                                    partL = amount * (shareL / 100.0);
                                    ApplyDeltas(ref deductL, entryName, partL);
                                    partM = amount * (shareM / 100.0);
                                    ApplyDeltas(ref deductM, entryName, partM);
                                    // deductAll receives the sum of the three parts, so its
                                    // percentage equals the sum of the K, L and M percentages.
                                    ApplyDeltas(ref deductAll, entryName, partK + partL + partM);
                                    amount = amount - partM - partL - partK;
                                    ApplyDeltas(ref finalValues, entryName, amount);
                                    // finalValueSums keeps the raw net sum for the variance step,
                                    // while finalValues is averaged per item.
                                    AddToTotals(ref finalValueSums, entryName, amount);
                                    // In scan mode AllocateCharges adds this entry's charge shares
                                    // into chargeShares by reference.
                                    if (Layout.ReportMode == scanKind)
                                        RuleEvaluator.AllocateCharges(recordId, entryId, entryName, "", lookupKind, factor, rate, shareK, shareL, shareM, Layout, series, ref chargeShares, false);
                                    // classBaseValues receives the net amount of every included
                                    // entry, so each share table below is a fraction of it.
                                    ApplyDeltas(ref classBaseValues, entryName, amount);

                                    // In scan mode with UseAlternate, qualification comes from the Overrides
                                    // setting for this entry. Otherwise it follows mode, alias and
                                    // level thresholds.
                                    if (Layout.ReportMode == scanKind && Layout.UseAlternate)
                                    {
                                        // The qualifier is read from Layout.Overrides under the
                                        // entry key with a fixed suffix. Only the matching value
                                        // qualifies the amount and, for names that are not known
                                        // aliases, also counts it as unaliased.
                                        string qualifier = ConfigReader.qhb(Layout.Overrides, recordId + separator + entryId + StringTable.GetString(322472));
                                        if (qualifier == StringTable.GetString(322444))
                                        {
                                            ApplyDeltas(ref qualifiedValues, entryName, amount);
                                            if (!CultureTags.IsKnownAlias(entryName))
                                                ApplyDeltas(ref unaliasedValues, entryName, amount);
                                        }
                                    }
                                    else
                                    {
                                        // Two modes always qualify. For the three status modes,
                                        // known aliases with the two special names in the two
                                        // listed cultures qualify below level ohc(16). When that
                                        // test fails for any reason, the level included, a known
                                        // alias still qualifies below level 5. Names that are not
                                        // known aliases qualify below level ohc(21). Other modes
                                        // never qualify.
                                        bool statusMode = mode == StringTable.GetString(214613) || mode == StringTable.GetString(214611) || mode == StringTable.GetString(214607);
                                        if (mode == StringTable.GetString(322417) || mode == StringTable.GetString(302988))
                                        {
                                            ApplyDeltas(ref qualifiedValues, entryName, amount);
                                        }
                                        else if (statusMode)
                                        {
                                            if (CultureTags.IsKnownAlias(entryName))
                                            {
                                                if ((normalizedName == StringTable.GetString(320986) || normalizedName == StringTable.GetString(320957))
                                                    && (Layout.Culture == StringTable.GetString(320948) || Layout.Culture == StringTable.GetString(305490))
                                                    && NumberParser2.ParseInt(recordLevel) < ConstantProvider.ohc(16))
                                                    ApplyDeltas(ref qualifiedValues, entryName, amount);
                                                else if (NumberParser2.ParseInt(recordLevel) < 5)
                                                    ApplyDeltas(ref qualifiedValues, entryName, amount);
                                            }
                                            else if (NumberParser2.ParseInt(recordLevel) < ConstantProvider.ohc(21))
                                            {
                                                ApplyDeltas(ref qualifiedValues, entryName, amount);
                                            }
                                        }

                                        // Below level ohc(52) every mode except two counts as
                                        // unaliased; from that level on only the two
                                        // always-qualifying modes do. Known aliases never count.
                                        bool toUnaliased;
                                        if (levelNumber < ConstantProvider.ohc(52))
                                            toUnaliased = mode != StringTable.GetString(320894) && mode != StringTable.GetString(303009);
                                        else
                                            toUnaliased = mode == StringTable.GetString(322417) || mode == StringTable.GetString(302988);
                                        if (toUnaliased && !CultureTags.IsKnownAlias(entryName))
                                            ApplyDeltas(ref unaliasedValues, entryName, amount);
                                    }

                                    // The codes are compared after InputValidator.opf. The codeC
                                    // value is one of codeB's three values, so every amount in
                                    // codeCValues is also in codeBValues.
                                    string textA = InputValidator.opf(codeA);
                                    string textB = InputValidator.opf(codeB);
                                    string classText = InputValidator.opf(classCode);
                                    if (textA == StringTable.GetString(320828) || textA == StringTable.GetString(320805))
                                        ApplyDeltas(ref codeAValues, entryName, amount);
                                    if (textB == StringTable.GetString(320797) || textB == doubledKind || textB == StringTable.GetString(320761))
                                        ApplyDeltas(ref codeBValues, entryName, amount);
                                    if (textB == StringTable.GetString(320761))
                                        ApplyDeltas(ref codeCValues, entryName, amount);

                                    // The class chain is exclusive and ordered: a blank class
                                    // after trimming comes first, then each class value, and
                                    // anything else goes to otherClassValues. anyClassValues
                                    // receives every non-blank class, so it matches the sum of all
                                    // the class tables except blank.
                                    if (StringTrimmer.pmy(classCode) == "")
                                        ApplyDeltas(ref blankClassValues, entryName, amount);
                                    else if (classText == StringTable.GetString(214613))
                                        ApplyDeltas(ref classAValues, entryName, amount);
                                    else if (classText == StringTable.GetString(214611))
                                        ApplyDeltas(ref classBValues, entryName, amount);
                                    else if (classText == StringTable.GetString(214607))
                                        ApplyDeltas(ref classCValues, entryName, amount);
                                    else if (classText == modeA)
                                        ApplyDeltas(ref classDValues, entryName, amount);
                                    else if (classText == StringTable.GetString(320894))
                                        ApplyDeltas(ref classEValues, entryName, amount);
                                    else if (classText == modeB)
                                        ApplyDeltas(ref classFValues, entryName, amount);
                                    else if (classText == StringTable.GetString(303009))
                                        ApplyDeltas(ref classGValues, entryName, amount);
                                    else if (classText == StringTable.GetString(322417))
                                        ApplyDeltas(ref classHValues, entryName, amount);
                                    else if (classText == StringTable.GetString(320686))
                                        ApplyDeltas(ref classIValues, entryName, amount);
                                    else if (classText == StringTable.GetString(320675))
                                        ApplyDeltas(ref classJValues, entryName, amount);
                                    else
                                        ApplyDeltas(ref otherClassValues, entryName, amount);
                                    if (StringTrimmer.pmy(classCode) != "")
                                        ApplyDeltas(ref anyClassValues, entryName, amount);

                                    // Each group table is filled at most once per entry: a
                                    // special-name rule for certain classes is tried first, then a
                                    // plain class match.
                                    if ((classText == StringTable.GetString(320894) || classText == modeB)
                                        && (normalizedName == StringTable.GetString(317076) || normalizedName == StringTable.GetString(322444)))
                                        ApplyDeltas(ref groupAValues, entryName, amount);
                                    else if (classText == StringTable.GetString(214613))
                                        ApplyDeltas(ref groupAValues, entryName, amount);

                                    if (classText == StringTable.GetString(322417) && normalizedName == StringTable.GetString(317076))
                                        ApplyDeltas(ref groupBValues, entryName, amount);
                                    else if (classText == StringTable.GetString(214611))
                                        ApplyDeltas(ref groupBValues, entryName, amount);

                                    if (classText == StringTable.GetString(303009)
                                        && (normalizedName == StringTable.GetString(322444) || normalizedName == StringTable.GetString(317076)))
                                        ApplyDeltas(ref groupCValues, entryName, amount);
                                    else if (classText == StringTable.GetString(214607))
                                        ApplyDeltas(ref groupCValues, entryName, amount);

                                    // Mode tables are exclusive, and modes matching neither list
                                    // are dropped. In scan mode with UseAlternate, modeB counts in the
                                    // first table and modeA in the second.
                                    if (mode == StringTable.GetString(214613) || mode == StringTable.GetString(214611)
                                        || mode == StringTable.GetString(320894) || mode == StringTable.GetString(322417)
                                        || (Layout.ReportMode == scanKind && mode == modeB && Layout.UseAlternate))
                                        ApplyDeltas(ref modeAValues, entryName, amount);
                                    else if (mode == StringTable.GetString(214607) || mode == StringTable.GetString(303009)
                                        || mode == StringTable.GetString(302988)
                                        || (mode == modeA && Layout.ReportMode == scanKind && Layout.UseAlternate))
                                        ApplyDeltas(ref modeBValues, entryName, amount);

                                    // Rates are collected for every included entry: rateTotals as
                                    // a raw sum over items, and the two delta tables for
                                    // averaging.
                                    AddToTotals(ref rateTotals, entryName, rate);
                                    ApplyDeltas(ref rateDeltasA, entryName, rate);
                                    ApplyDeltas(ref rateDeltasB, entryName, rate);
                                    ApplyDeltas(ref areaDeltas, entryName, areaValue);
                                    // sampleCounts and recordWeights are per record. A name with
                                    // two included series in one record counts 2 and has
                                    // baseWeight added twice.
                                    AccumulateCounts(ref sampleCounts, entryName, 1);
                                    double weight = baseWeight;
                                    AddToTotals(ref weightTotals, entryName, weight);
                                    AddToTotals(ref recordWeights, entryName, weight);

                                    // subClassValues holds the net amount of the sub-code name for
                                    // two classes. Its total-row average is later divided by the
                                    // side row's final average.
                                    if (normalizedName == StringTable.GetString(316611)
                                        && (classText == StringTable.GetString(214611) || classText == StringTable.GetString(214607)))
                                        ApplyDeltas(ref subClassValues, entryName, amount);

                                    // grossNetValues recomputes the net amount from the raw last
                                    // element instead of the breakdown's amount. Outside
                                    // LayoutType 1 and 2 both equal the finalValues amount, so the
                                    // gross-net percentage is 100.
                                    amount = Number(series[series.Count - 1]);
                                    amount *= scale;
                                    if (lookupKind == doubledKind)
                                        amount *= 2.0;
                                    partK = amount * (shareK / 100.0);
                                    partL = amount * (shareL / 100.0);
                                    partM = amount * (shareM / 100.0);
                                    amount = amount - partM - partL - partK;
                                    ApplyDeltas(ref grossNetValues, entryName, amount);
                                }
                                else if (Layout.ReportMode == entryKind || (Layout.ReportMode == scanKind && (mode == modeB || !Layout.UseAlternate)))
                                {
                                    // Excluded entries reach only the area tables, and only in
                                    // entry mode, or in scan mode when the mode is modeB or
                                    // UseAlternate is off. Otherwise they add nothing.
                                    amount = 0.0;
                                    factor = 1.0;
                                    areaValue = 0.0;
                                    double areaRate = 0.0;
                                    // Unlike the included branch, here the breakdown is used only
                                    // when LayoutType equals ohc(142), and the amount is doubled before
                                    // it goes in.
                                    if (Layout.LayoutType == ConstantProvider.ohc(142))
                                    {
                                        bool firstPass = GroupLevel == 0;
                                        amount = Number(series[series.Count - 1]);
                                        if (lookupKind == doubledKind)
                                            amount *= 2.0;
                                        breakdown.Clear();
                                        breakdown = calculator.BuildSecondaryBreakdown(Layout, firstPass, amount, baseWeight, correction, entryName, itemName, status, groupHeader, group, flags, categoryLabel, sideLabel, entrySize, mode, density);
                                        areaValue = breakdown[StringTable.GetString(316562)];
                                        areaRate = breakdown[StringTable.GetString(316548)];
                                    }
                                    else
                                    {
                                        // Without the breakdown the area rate leaves out
                                        // correction and factor, while the area includes
                                        // correction; factor is 1 at this point. Density overrides
                                        // both, as in the included branch.
                                        areaValue = baseWeight * correction * factor;
                                        areaRate = baseWeight * ConstantProvider.ohf(127) / (size * size);
                                        if (density > 0f)
                                        {
                                            areaRate = ConstantProvider.ohe(108) / density;
                                            areaValue = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (density / ConstantProvider.ohe(108)) * factor;
                                        }
                                    }
                                    // areaRateTotals keeps a raw sum over items; the two delta
                                    // tables are averaged per item.
                                    AddToTotals(ref areaRateTotals, entryName, areaRate);
                                    ApplyDeltas(ref areaRateDeltas, entryName, areaRate);
                                    ApplyDeltas(ref excludedAreaDeltas, entryName, areaValue);
                                }
                            }

                            // The exclusion is checked again with the same keys, so excluded
                            // entries never reach valueTotals, even though their netValue is 0.
                            if (series.Count <= 4)
                                continue;
                            string entryKey = recordId + separator + entryId;
                            if (mode == modeA && !Layout.PrimaryKeys.Contains(entryKey))
                                continue;
                            if (mode == modeB && !Layout.SecondaryKeys.Contains(entryKey))
                                continue;
                            // netValue is the plainScale net amount from the included branch. It
                            // goes to the item sum and to both per-record sums.
                            AddToTotals(ref valueTotals, entryName, netValue);
                            AddToTotals(ref recordValues, entryName, netValue);
                            AddToTotals(ref recordNetValues, entryName, netValue);
                        }

                        // Squares are taken of each record's per-name sum, not of single series: a
                        // record whose two series give 2 and 3 adds 25.
                        foreach (string name in recordValues.Keys)
                            ApplyDeltas(ref recordValueSquares, name, NumberParser2.Square(Number(recordValues[name])));
                        // Every name in recordValues also went through AccumulateCounts, because
                        // only included entries reach the value totals; the Dictionary indexer
                        // would throw KeyNotFoundException otherwise.
                        foreach (string name in recordValues.Keys)
                        {
                            // The weight paired with a record sum is baseWeight times the name's
                            // series count. With density it is the size-based area times the
                            // count, using the size of the last series read. The product enters
                            // the covariance.
                            int count = sampleCounts[name];
                            double weight = baseWeight * count;
                            if (density > 0f)
                                weight = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (density / ConstantProvider.ohe(108)) * count;
                            ApplyDeltas(ref crossProducts, name, Number(recordValues[name]) * weight);
                        }
                        // Clearing per record keeps squares and cross products at the record
                        // level.
                        recordValues.Clear();
                        sampleCounts.Clear();
                        foreach (string name in recordWeights.Keys)
                            ApplyDeltas(ref recordWeightSquares, name, NumberParser2.Square(Number(recordWeights[name])));
                        recordWeights.Clear();
                        // recordNetSums and recordNetSquares collect over every record of the call
                        // and feed the spread cell that does not combine items.
                        foreach (string name in recordNetValues.Keys)
                        {
                            double value = Number(recordNetValues[name]);
                            ApplyDeltas(ref recordNetSums, name, value);
                            value *= value;
                            ApplyDeltas(ref recordNetSquares, name, value);
                        }
                        recordNetValues.Clear();
                    }
                    else if (recordKind == StringTable.GetString(320761))
                    {
                        // Records of this other kind add to columnCount once for each detail row
                        // that passes the mode inclusion check and the size limit.
                        query = StringTable.GetString(228948) + recordId + StringTable.GetString(222022);
                        if (Source.LoadOrders(ref lookupRows, query, "", false))
                        {
                            for (int lookupIndex = 0; lookupIndex < lookupRows.Count; lookupIndex++)
                            {
                                detailRow = (Hashtable)lookupRows[lookupIndex];
                                string detailMode = ObjectToString.ovo(detailRow[StringTable.GetString(221810)]);
                                string entryKey = recordId + separator + ObjectToString.ovo(detailRow[StringTable.GetString(741610)]);
                                if (detailMode == modeA && !Layout.PrimaryKeys.Contains(entryKey))
                                    continue;
                                if (detailMode == modeB && !Layout.SecondaryKeys.Contains(entryKey))
                                    continue;
                                entrySize = ObjectToString.ovo(detailRow[StringTable.GetString(221773)]);
                                string aliasName = ObjectToString.ovo(detailRow[StringTable.GetString(221855)]);
                                string normalizedAlias = CultureTags.NormalizeCulture(aliasName);
                                if (ConfigReader.qhb(Layout.Settings, group) == StringTable.GetString(301122) && Layout.ReportMode == scanKind)
                                {
                                    if (Layout.AlternateThresholds.ContainsKey(normalizedAlias))
                                    {
                                        string limit = ObjectToString.ovo(((Hashtable)Layout.AlternateThresholds[normalizedAlias])[StringTable.GetString(301085)]);
                                        // Sizes of 0 or less are never filtered, so such rows
                                        // always count.
                                        if (NumberParser2.ParseFloat(entrySize) < NumberParser2.ParseFloat(limit) && NumberParser2.ParseFloat(entrySize) > 0f)
                                            continue;
                                    }
                                }
                                else if (Layout.Thresholds.ContainsKey(normalizedAlias))
                                {
                                    string limit = ObjectToString.ovo(((Hashtable)Layout.Thresholds[normalizedAlias])[StringTable.GetString(301085)]);
                                    if (NumberParser2.ParseFloat(entrySize) < NumberParser2.ParseFloat(limit) && NumberParser2.ParseFloat(entrySize) > 0f)
                                        continue;
                                }
                                // columnCount is copied to ColumnCount only by the call that
                                // started at level 0.
                                columnCount++;
                            }
                        }
                    }

                    // Entry mode additionally collects three entry tables from FirstGroupFilter, SecondGroupFilter and ThirdGroupFilter
                    // for every record, whatever its kind.
                    if (Layout.ReportMode == entryKind)
                    {
                        // Entry mode runs BuildEntries for every record, whatever its kind, one
                        // filter per table.
                        BuildEntries(Layout.FirstGroupFilter, ref entriesA, recordId, recordKind, itemName, group, groupHeader, recordLevel, lookupKind, baseWeight, density);
                        BuildEntries(Layout.SecondGroupFilter, ref entriesB, recordId, recordKind, itemName, group, groupHeader, recordLevel, lookupKind, baseWeight, density);
                        BuildEntries(Layout.ThirdGroupFilter, ref entriesC, recordId, recordKind, itemName, group, groupHeader, recordLevel, lookupKind, baseWeight, density);
                    }
                }
            }

            // AddAverages divides each sum by sampleCount and multiplies it by itemWeight.
            // Example: finalValues 120 over 4 samples with weight 2 adds 60. Summed over items and
            // divided by totalWeight later, this gives the weighted mean per sample.
            AddAverages(netValues, ref netValueAvg);
            AddAverages(finalValues, ref finalValueAvg);
            AddAverages(grossNetValues, ref grossNetAvg);
            // finalValueMean adds each item's unweighted mean, so its cell is a sum of per-item
            // means.
            foreach (string name in finalValues.Keys)
                AddToTotals(ref finalValueMean, name, Number(finalValues[name]) / sampleCount);

            // The combined tables are averaged and cleared under the same condition that filled
            // them.
            if (Layout.dus(StringTable.GetString(316449)) && Layout.InsertExtraRows)
            {
                AddAverages(combinedNet, ref combinedNetAvg);
                AddAverages(combinedGross, ref combinedGrossAvg);
                combinedNet.Clear();
                combinedGross.Clear();
            }
            if (Layout.ReportMode == entryKind)
            {
                AddAverages(qualifiedValues, ref qualifiedAvg);
                qualifiedValues.Clear();
            }
            if (Layout.ReportMode == scanKind)
            {
                // Qualified values are averaged in entry and scan modes, and unaliased values only
                // in scan mode.
                AddAverages(qualifiedValues, ref qualifiedAvg);
                qualifiedValues.Clear();
                AddAverages(unaliasedValues, ref unaliasedAvg);
                unaliasedValues.Clear();
            }
            // Mode tables are averaged and cleared for every item, whatever the report mode.
            AddAverages(modeAValues, ref modeAAvg);
            modeAValues.Clear();
            AddAverages(modeBValues, ref modeBAvg);
            modeBValues.Clear();

            foreach (string name in classBaseValues.Keys)
            {
                double baseValue = Number(classBaseValues[name]);
                // scaledBase weights the item's base like an average. AddShare adds the class
                // amount's fraction of the base times scaledBase. Example: base 200, class amount
                // 50, sampleCount 4 and weight 2 give scaledBase 100 and an added share of 25,
                // which becomes 25 percent against a base total of 100.
                double scaledBase = baseValue / sampleCount * itemWeight;
                AddShare(codeAValues, ref codeAShares, name, baseValue, scaledBase);
                AddShare(codeBValues, ref codeBShares, name, baseValue, scaledBase);
                AddShare(codeCValues, ref codeCShares, name, baseValue, scaledBase);
                AddShare(blankClassValues, ref blankClassShares, name, baseValue, scaledBase);
                AddShare(classAValues, ref classAShares, name, baseValue, scaledBase);
                AddShare(classBValues, ref classBShares, name, baseValue, scaledBase);
                AddShare(classCValues, ref classCShares, name, baseValue, scaledBase);
                AddShare(otherClassValues, ref otherClassShares, name, baseValue, scaledBase);
                AddShare(groupAValues, ref groupAShares, name, baseValue, scaledBase);
                AddShare(groupBValues, ref groupBShares, name, baseValue, scaledBase);
                AddShare(groupCValues, ref groupCShares, name, baseValue, scaledBase);
                AddShare(anyClassValues, ref anyClassShares, name, baseValue, scaledBase);
                AddShare(classDValues, ref classDShares, name, baseValue, scaledBase);
                AddShare(classEValues, ref classEShares, name, baseValue, scaledBase);
                AddShare(classFValues, ref classFShares, name, baseValue, scaledBase);
                AddShare(classGValues, ref classGShares, name, baseValue, scaledBase);
                AddShare(classHValues, ref classHShares, name, baseValue, scaledBase);
                AddShare(classIValues, ref classIShares, name, baseValue, scaledBase);
                AddShare(classJValues, ref classJShares, name, baseValue, scaledBase);
                // classBaseTotals collects the weighted base over items; every share percentage
                // uses it as the denominator.
                AddToTotals(ref classBaseTotals, name, scaledBase);
            }
            // Every code and class table is cleared after the share step, so each holds one item's
            // amounts.
            codeAValues.Clear();
            codeBValues.Clear();
            codeCValues.Clear();
            blankClassValues.Clear();
            classAValues.Clear();
            classBValues.Clear();
            classCValues.Clear();
            otherClassValues.Clear();
            groupAValues.Clear();
            groupBValues.Clear();
            groupCValues.Clear();
            anyClassValues.Clear();
            classBaseValues.Clear();
            classDValues.Clear();
            classEValues.Clear();
            classFValues.Clear();
            classGValues.Clear();
            classHValues.Clear();
            classIValues.Clear();
            classJValues.Clear();

            // The deduction tables are averaged here and cleared with the other per-item tables
            // further down.
            AddAverages(deductK, ref deductKAvg);
            AddAverages(deductM, ref deductMAvg);
            AddAverages(deductL, ref deductLAvg);
            AddAverages(deductAll, ref deductAllAvg);
            // subClassValues is cleared right after averaging; the entry tables are cleared with
            // the others.
            AddAverages(subClassValues, ref subClassAvg);
            subClassValues.Clear();
            AddAverages(entriesA, ref entriesAAvg);
            AddAverages(entriesB, ref entriesBAvg);
            AddAverages(entriesC, ref entriesCAvg);

            // Per-item status tables are added into the totals without weighting, so ratios built
            // from them are sums over all records rather than weighted means.
            MergeByStatus(valueByStatus, valueTotalsByStatus);
            MergeByStatus(lowValueByStatus, lowValueTotals);
            MergeByStatus(highValueByStatus, highValueTotals);
            MergeByStatus(aliasValueByStatus, aliasValueTotals);
            MergeByStatus(adjustedByStatus, adjustedTotals);
            MergeByStatus(lowAdjustedByStatus, lowAdjustedTotals);
            MergeByStatus(highAdjustedByStatus, highAdjustedTotals);
            MergeByStatus(sideByStatus, sideTotals);

            // The sub tables are summed unchanged, for the same unweighted ratios.
            AddSums(subValues, ref subValueTotals);
            AddSums(subLowValues, ref subLowValueTotals);
            AddSums(subHighValues, ref subHighValueTotals);
            AddSums(subAdjusted, ref subAdjustedTotals);
            AddSums(subLowAdjusted, ref subLowAdjustedTotals);
            AddSums(subHighAdjusted, ref subHighAdjustedTotals);

            // Each scaled or rate table is averaged and then cleared at once.
            AddAverages(deductKScaled, ref deductKScaledAvg);
            deductKScaled.Clear();
            AddAverages(deductMScaled, ref deductMScaledAvg);
            deductMScaled.Clear();
            AddAverages(grossValues, ref grossValueAvg);
            grossValues.Clear();
            AddAverages(spanRates, ref spanRateAvg);
            spanRates.Clear();
            AddAverages(rateDeltasB, ref rateAvgB);
            rateDeltasB.Clear();
            AddAverages(areaDeltas, ref areaAvg);
            areaDeltas.Clear();
            AddAverages(rateDeltasA, ref rateAvgA);
            rateDeltasA.Clear();
            AddAverages(areaRateDeltas, ref areaRateAvg);
            areaRateDeltas.Clear();
            AddAverages(excludedAreaDeltas, ref excludedAreaAvg);
            excludedAreaDeltas.Clear();

            // grossRates and sizedGross always share keys because both are filled together for
            // every included series; the same holds for netRates and adjustedNetRates.
            foreach (string name in grossRates.Keys)
            {
                // These averages use the same sampleCount and itemWeight as AddAverages but are
                // written through ApplyDeltas.
                double sized = Number(sizedGross[name]) / sampleCount * itemWeight;
                double gross = Number(grossRates[name]) / sampleCount * itemWeight;
                ApplyDeltas(ref sizedGrossAvg, name, sized);
                ApplyDeltas(ref grossRateAvg, name, gross);
            }
            sizedGross.Clear();
            grossRates.Clear();
            foreach (string name in netRates.Keys)
            {
                double adjusted = Number(adjustedNetRates[name]) / sampleCount * itemWeight;
                double net = Number(netRates[name]) / sampleCount * itemWeight;
                ApplyDeltas(ref adjustedNetRateAvg, name, adjusted);
                ApplyDeltas(ref netRateAvg, name, net);
            }
            adjustedNetRates.Clear();
            netRates.Clear();

            // Only scan mode collects charge shares.
            if (Layout.ReportMode == scanKind)
            {
                // For each pending line text, every charge name gets empty average and total
                // dictionaries, and a charge with a share for that text adds it weighted by
                // itemWeight / sampleCount.
                for (int lineIndex = 0; lineIndex < PendingLines.Count; lineIndex++)
                {
                    CurrentText = ObjectToString.ovo(PendingLines[lineIndex]);
                    foreach (string chargeName in chargeShares.Keys)
                    {
                        Dictionary<string, float> shares = chargeShares[chargeName];
                        if (!chargeAverages.ContainsKey(chargeName))
                            chargeAverages.Add(chargeName, new Dictionary<string, float>());
                        if (!chargeTotals.ContainsKey(chargeName))
                            chargeTotals.Add(chargeName, new Dictionary<string, double>());
                        if (shares.ContainsKey(CurrentText))
                        {
                            // The same share is kept twice: as float for the percentage rounding
                            // and as double for the totals cell.
                            float shareValue = shares[CurrentText];
                            double totalValue = shares[CurrentText];
                            shareValue = shareValue / sampleCount * itemWeight;
                            Dictionary<string, float> averages = chargeAverages[chargeName];
                            if (averages.ContainsKey(CurrentText))
                                averages[CurrentText] = averages[CurrentText] + shareValue;
                            else
                                averages[CurrentText] = shareValue;
                            totalValue = totalValue / sampleCount * itemWeight;
                            Dictionary<string, double> totals = chargeTotals[chargeName];
                            if (totals.ContainsKey(CurrentText))
                                totals[CurrentText] = totals[CurrentText] + totalValue;
                            else
                                totals[CurrentText] = totalValue;
                        }
                    }
                }
            }
            // chargeShares holds only the current item's shares and is cleared before the next
            // item.
            chargeShares.Clear();

            // The variance per name uses n = sampleCount and m = otherCount. The spread of the
            // per-record values, their covariance with the weights and the weight variance are
            // combined as (s² − 2R·cov + R²·s_w²)(1/n − 1/(n+m)) + s²/(n+m), with R the mean value
            // over the mean weight. It runs only for names present in all four statistics tables.
            foreach (string name in valueTotals.Keys)
            {
                double valueSum = Number(valueTotals[name]);
                double finalMean = Number(finalValueSums[name]) / sampleCount;
                if (recordValueSquares.ContainsKey(name) && weightTotals.ContainsKey(name)
                    && crossProducts.ContainsKey(name) && recordWeightSquares.ContainsKey(name))
                {
                    double squares = Number(recordValueSquares[name]);
                    // With one sample the n − 1 divisor is zero, and FiniteOrZero turns the
                    // resulting infinite or NaN spread into 0.
                    double spread = FiniteOrZero(Math.Sqrt((squares - valueSum * valueSum / sampleCount) / (sampleCount - 1)));
                    double valueMean = valueSum / sampleCount;
                    double weightSum = Number(weightTotals[name]);
                    double cross = Number(crossProducts[name]);
                    double weightMean = Number(weightTotals[name]) / sampleCount;
                    double weightVariance = FiniteOrZero((Number(recordWeightSquares[name]) - weightSum * weightSum / sampleCount) / (sampleCount - 1));
                    // covariance is the sum of cross products less the product of sums over n,
                    // then divided by n − 1.
                    double covariance = cross - weightSum * valueSum / sampleCount;
                    covariance /= sampleCount - 1;
                    covariance = FiniteOrZero(covariance);
                    double variance = FiniteOrZero((NumberParser2.Square(spread) - 2.0 * (valueMean / weightMean) * covariance
                        + NumberParser2.Square(valueMean / weightMean) * weightVariance)
                        * (1f / sampleCount - 1f / (sampleCount + otherCount))
                        + NumberParser2.Square(spread) / (sampleCount + otherCount));
                    // Squaring the square root returns the variance for a non-negative value and
                    // NaN for a negative one; the NaN check below keeps that out of varianceParts.
                    double varianceValue = NumberParser2.Square(Math.Sqrt(variance));
                    // totalWeight still holds the header sum here. The item's part is weighted by
                    // the square of its weight share: weight 2 of a total of 10 gives 0.04.
                    double weightShare = itemWeight / totalWeight;
                    weightShare = NumberParser2.Square(weightShare);
                    double part = varianceValue * weightShare;
                    if (!double.IsInfinity(part) && !double.IsNaN(part))
                        ApplyDeltas(ref varianceParts, name, part);
                    // meanParts receives the item's mean net value times its weight, the
                    // denominator of the relative error.
                    ApplyDeltas(ref meanParts, name, FiniteOrZero(finalMean * itemWeight));
                }
            }
            // itemSpread receives the coefficient of variation in percent and itemMeans the
            // weighted mean: a mean of 20 with a spread of 2 gives 10. Both feed the spread cell
            // that combines items.
            foreach (string name in valueTotals.Keys)
            {
                double valueSum = Number(valueTotals[name]);
                double valueMean = valueSum / sampleCount;
                if (recordValueSquares.ContainsKey(name))
                {
                    double squares = Number(recordValueSquares[name]);
                    double spreadShare = FiniteOrZero(Math.Sqrt((squares - valueSum * valueSum / sampleCount) / (sampleCount - 1)) / valueMean * 100.0);
                    if (!itemSpread.ContainsKey(itemName))
                        itemSpread[itemName] = new Hashtable();
                    table = (Hashtable)itemSpread[itemName];
                    ApplyDeltas(ref table, name, spreadShare);
                    double weightedMean = FiniteOrZero(valueMean * itemWeight);
                    if (!itemMeans.ContainsKey(itemName))
                        itemMeans[itemName] = new Hashtable();
                    table = (Hashtable)itemMeans[itemName];
                    ApplyDeltas(ref table, name, weightedMean);
                }
            }
            finalValueSums.Clear();

            // Clearing here makes every per-item table start empty for the next item.
            valueTotals.Clear();
            recordValueSquares.Clear();
            weightTotals.Clear();
            crossProducts.Clear();
            recordWeightSquares.Clear();
            netValues.Clear();
            finalValues.Clear();
            grossNetValues.Clear();
            deductK.Clear();
            deductM.Clear();
            deductL.Clear();
            deductAll.Clear();
            entriesA.Clear();
            entriesB.Clear();
            entriesC.Clear();
            subValues.Clear();
            subAdjusted.Clear();
            subLowValues.Clear();
            subHighValues.Clear();
            subLowAdjusted.Clear();
            subHighAdjusted.Clear();
            // The by-status sources get fresh tables for the three keys, as at the start of the
            // call.
            foreach (SortedDictionary<string, Hashtable> byStatus in statusSources)
            {
                byStatus.Clear();
                foreach (string statusKey in statusKeys)
                    byStatus[statusKey] = new Hashtable();
            }

            // The item's mean absolute offset is weighted by itemWeight. With no records, 0 / 0
            // gives NaN, which is replaced by 0.
            double meanOffset = (float)offsetSum / (float)offsetCount;
            meanOffset *= itemWeight;
            if (double.IsInfinity(meanOffset) || double.IsNaN(meanOffset))
                meanOffset = 0.0;
            ApplyDeltas(ref offsetTotals, StringTable.GetString(324483), meanOffset);
            offsetSum = 0;
            offsetCount = 0;
        }

        // From here GroupLevel is one higher than on entry. A test for level 1 selects the call
        // that started at level 0, and a level above 1 means the call started at 1 or more.
        GroupLevel++;
        // totalWeight becomes the sum of the weights of processed items, the denominator of every
        // weighted cell below.
        totalWeight = RunningTotal;
        // Layout.TitlePrinter.gqa receives CellValues by reference before any result cell is
        // written.
        Layout.TitlePrinter.gqa(ref CellValues);

        // ToTexts with divisor 1.0 writes the sums over items; divided by totalWeight, the same
        // sums become weighted means.
        if (Layout.dus(StringTable.GetString(316449)) && Layout.InsertExtraRows)
        {
            CellValues[StringTable.GetString(324396)] = ToTexts(combinedGrossAvg, 1.0);
            CellValues[StringTable.GetString(324339)] = ToTexts(combinedNetAvg, 1.0);
        }
        CellValues[StringTable.GetString(324056)] = ToTexts(netValueAvg, 1.0);

        // Layout.dsi keeps the first value written per group and name. Only the special name,
        // totalKey and sideKey are stored, and an existing value is never replaced, so the
        // earliest call for the group wins.
        if (!Layout.dsi.ContainsKey(group))
            Layout.dsi.Add(group, DictionaryFactory4.qfj());
        table = new Hashtable();
        foreach (string name in finalValueAvg.Keys)
        {
            double value = Number(finalValueAvg[name]);
            table[name] = value.ToString();
            // Every name's final average goes into the cell; only the three listed names reach
            // dsi.
            if (name != StringTable.GetString(317076) && name != totalKey && name != sideKey)
                continue;
            if (!Layout.dsi[group].ContainsKey(name))
                Layout.dsi[group].Add(name, value.ToString());
        }
        CellValues[StringTable.GetString(323844)] = table;

        // Gross-net percentage: each name's final average over its gross-net average, times 100;
        // the division by totalWeight cancels out.
        table = new Hashtable();
        foreach (string name in grossNetAvg.Keys)
        {
            double gross = Number(grossNetAvg[name]) / totalWeight;
            double final = Number(finalValueAvg[name]) / totalWeight;
            double ratio = final / gross * 100.0;
            table[name] = ratio.ToString();
        }
        CellValues[StringTable.GetString(323806)] = table;
        // Each mode table is written twice, as a sum over items and as a weighted mean per unit of
        // total weight.
        CellValues[StringTable.GetString(323761)] = ToTexts(modeAAvg, 1.0);
        CellValues[StringTable.GetString(323695)] = ToTexts(modeAAvg, totalWeight);
        CellValues[StringTable.GetString(323647)] = ToTexts(modeBAvg, 1.0);
        CellValues[StringTable.GetString(323598)] = ToTexts(modeBAvg, totalWeight);
        // The final average over totalWeight is the weighted mean net amount per sample.
        CellValues[StringTable.GetString(325612)] = ToTexts(finalValueAvg, totalWeight);
        CellValues[StringTable.GetString(325569)] = ToTexts(finalValueMean, 1.0);

        if (Layout.ReportMode == scanKind)
        {
            // roundedCharges is copied from chargeAverages before those are turned into
            // percentages, so it keeps the weighted amounts.
            SortedDictionary<string, Dictionary<string, float>> roundedCharges = new SortedDictionary<string, Dictionary<string, float>>();
            foreach (string chargeName in chargeAverages.Keys)
                roundedCharges.Add(chargeName, new Dictionary<string, float>(chargeAverages[chargeName]));

            for (int lineIndex = 0; lineIndex < PendingLines.Count; lineIndex++)
            {
                CurrentText = ObjectToString.ovo(PendingLines[lineIndex]);
                float percentSum = 0f;
                float largestPercent = 0f;
                string largestCharge = "";
                foreach (string chargeName in chargeAverages.Keys)
                {
                    Dictionary<string, float> averages = chargeAverages[chargeName];
                    if (averages.ContainsKey(CurrentText))
                    {
                        float chargeValue = averages[CurrentText];
                        float lineTotal = (float)Number(finalValueAvg[CurrentText]);
                        float percent = 0f;
                        // A percentage is computed only against a positive line total; otherwise
                        // it is 0. Formatting and parsing back rounds it to the configured format.
                        if (lineTotal > 0f)
                            percent = chargeValue / lineTotal * 100f;
                        percent = NumberParser2.ParseFloat(percent.ToString(StringTable.GetString(325500)));
                        averages[CurrentText] = percent;
                        // The largest percentage wins; ties go to the charge name that sorts first
                        // under string.Compare.
                        if (percent > largestPercent)
                        {
                            largestCharge = chargeName;
                            largestPercent = percent;
                        }
                        else if (percent == largestPercent && string.Compare(chargeName, largestCharge) < 0)
                        {
                            largestCharge = chargeName;
                            largestPercent = percent;
                        }
                        percentSum += percent;
                    }
                }
                // The rounded sum is moved toward 100 by changing only the largest charge, by one
                // or two points. Example: 60.4 and 41.2 round to 102, so the largest drops to 59.4
                // and, since 101 is still above 100, to 58.4. A rounded sum of 0 is left as it is.
                if (Math.Round(percentSum, 0) > 100.0)
                {
                    Dictionary<string, float> largest = chargeAverages[largestCharge];
                    largest[CurrentText] = largestPercent - 1f;
                    if (Math.Round(percentSum, 0) - 1.0 > 100.0)
                        largest[CurrentText] = largest[CurrentText] - 1f;
                }
                else if (Math.Round(percentSum, 0) < 100.0 && Math.Round(percentSum, 0) > 0.0)
                {
                    Dictionary<string, float> largest = chargeAverages[largestCharge];
                    largest[CurrentText] = largestPercent + 1f;
                    if (Math.Round(percentSum + 1f, 0) < 100.0 && Math.Round(percentSum, 0) > 0.0)
                        largest[CurrentText] = largest[CurrentText] + 1f;
                }
            }
            // The cell gets a new outer dictionary, but the inner per-charge dictionaries are the
            // same objects as in chargeAverages.
            CellValues[StringTable.GetString(269052)] = new Dictionary<string, Dictionary<string, float>>(chargeAverages);

            for (int lineIndex = 0; lineIndex < PendingLines.Count; lineIndex++)
            {
                CurrentText = ObjectToString.ovo(PendingLines[lineIndex]);
                foreach (string chargeName in roundedCharges.Keys)
                {
                    Dictionary<string, float> rounded = roundedCharges[chargeName];
                    Dictionary<string, float> percents = chargeAverages[chargeName];
                    if (rounded.ContainsKey(CurrentText))
                    {
                        float chargeValue = rounded[CurrentText];
                        // Unless Layout.dtx.ebz is set, each copied amount is replaced by the
                        // line's final average times its adjusted percentage, so the amounts
                        // follow the rounded percentages.
                        if (!Layout.dtx.ebz)
                        {
                            float percent = percents[CurrentText];
                            chargeValue = (float)Number(finalValueAvg[CurrentText]) * (percent / 100f);
                        }
                        rounded[CurrentText] = chargeValue;
                    }
                }
            }
            CellValues[StringTable.GetString(269026)] = new Dictionary<string, Dictionary<string, float>>(roundedCharges);
            // The totals cell holds the double sums without any rounding adjustment.
            CellValues[StringTable.GetString(268793)] = new Dictionary<string, Dictionary<string, double>>(chargeTotals);
        }

        // Each name's share of the total row is its final average over totalKey's, times 100.
        // Nothing is written when totalKey has no final average.
        table = new Hashtable();
        Hashtable finalShares = new Hashtable();
        if (finalValueAvg.ContainsKey(totalKey))
        {
            double overall = Number(finalValueAvg[totalKey]);
            foreach (string name in finalValueAvg.Keys)
            {
                double ratio = Number(finalValueAvg[name]) / overall;
                ratio *= 100.0;
                table[name] = ratio.ToString();
                if (deductKAvg.ContainsKey(name))
                {
                    // The four deduct tables, empty since the last item, are reused for
                    // percentages of the net average. With a K share of 10 on every entry, the K
                    // percentage is 10.
                    ratio = Number(deductKAvg[name]) / Number(netValueAvg[name]);
                    ratio *= 100.0;
                    deductK[name] = ratio.ToString();
                }
                if (deductMAvg.ContainsKey(name))
                {
                    ratio = Number(deductMAvg[name]) / Number(netValueAvg[name]);
                    ratio *= 100.0;
                    deductM[name] = ratio.ToString();
                    // finalShares receives the M deduction as a percentage of the final rather
                    // than the gross average.
                    double final = Number(finalValueAvg[name]);
                    ratio = Number(deductMAvg[name]) / final;
                    ratio *= 100.0;
                    finalShares[name] = ratio.ToString();
                }
                if (deductLAvg.ContainsKey(name))
                {
                    ratio = Number(deductLAvg[name]) / Number(netValueAvg[name]);
                    ratio *= 100.0;
                    deductL[name] = ratio.ToString();
                }
                if (deductAllAvg.ContainsKey(name))
                {
                    ratio = Number(deductAllAvg[name]) / Number(netValueAvg[name]);
                    ratio *= 100.0;
                    deductAll[name] = ratio.ToString();
                }
            }
        }
        CellValues[StringTable.GetString(268564)] = table;
        // reportKey is group plus separator. From the call that started at level 1 on, it also
        // gets a one-character suffix whose code is GroupLevel plus ohc(48), so each level keeps
        // its own entry in Layout.drx.
        string reportKey = group + separator;
        if (GroupLevel > 1)
        {
            char levelChar = (char)(GroupLevel + ConstantProvider.ohc(48));
            reportKey = group + separator + levelChar.ToString();
        }
        Layout.drx[reportKey] = table;
        CellValues[StringTable.GetString(271786)] = deductK;
        CellValues[StringTable.GetString(271758)] = deductM;
        CellValues[StringTable.GetString(271705)] = finalShares;
        CellValues[StringTable.GetString(271620)] = deductL;
        CellValues[StringTable.GetString(271556)] = deductAll;

        // The rate average over totalWeight is the weighted mean rate per name.
        CellValues[StringTable.GetString(271511)] = ToTexts(rateAvgA, totalWeight);
        // This reverses the density area formula: area equals ohf(77) × (size / ohf(204))² × rate,
        // so ohf(204) × √(area / (ohf(77) × rate)) gives size back. Applied to averages, it yields
        // an equivalent size per name.
        table = new Hashtable();
        foreach (string name in areaAvg.Keys)
        {
            double area = Number(areaAvg[name]);
            double rate = Number(rateAvgA[name]);
            area = ConstantProvider.ohf(204) * Math.Sqrt(area / (ConstantProvider.ohf(77) * rate));
            table[name] = area.ToString();
        }
        CellValues[StringTable.GetString(271480)] = table;
        CellValues[StringTable.GetString(271377)] = ToTexts(areaAvg, totalWeight);
        CellValues[StringTable.GetString(274556)] = ToTexts(areaRateAvg, totalWeight);
        table = new Hashtable();
        foreach (string name in excludedAreaAvg.Keys)
        {
            // Area and rate are both divided by totalSamples, which cancels inside the square
            // root.
            double area = Number(excludedAreaAvg[name]) / totalSamples;
            double rate = Number(areaRateAvg[name]) / totalSamples;
            area = ConstantProvider.ohf(204) * Math.Sqrt(area / (ConstantProvider.ohf(77) * rate));
            table[name] = area.ToString();
        }
        CellValues[StringTable.GetString(274535)] = table;
        table = new Hashtable();
        // rate × totalWeight gives back rateAvgA, so each value is the net average over the
        // averaged rate.
        foreach (string name in netValueAvg.Keys)
        {
            double rate = Number(rateAvgA[name]) / totalWeight;
            double value = Number(netValueAvg[name]) / (rate * totalWeight);
            table[name] = value.ToString();
        }
        CellValues[StringTable.GetString(274478)] = table;
        table = new Hashtable();
        foreach (string name in finalValueAvg.Keys)
        {
            double rate = Number(rateAvgA[name]) / totalWeight;
            double value = Number(finalValueAvg[name]) / (rate * totalWeight);
            table[name] = value.ToString();
        }
        CellValues[StringTable.GetString(276454)] = table;
        CellValues[StringTable.GetString(276336)] = ToTexts(rateTotals, totalWeight);
        CellValues[StringTable.GetString(276317)] = ToTexts(areaRateTotals, totalWeight);
        // Sized over gross is the weighted mean width; the totalWeight divisions cancel.
        table = new Hashtable();
        foreach (string name in grossRateAvg.Keys)
        {
            double sized = Number(sizedGrossAvg[name]) / totalWeight;
            double gross = Number(grossRateAvg[name]) / totalWeight;
            double ratio = sized / gross;
            table[name] = ratio.ToString();
        }
        CellValues[StringTable.GetString(276296)] = table;
        table = new Hashtable();
        // Adjusted over net is the rate-weighted mean of measuredValue less ohf(195).
        foreach (string name in netRateAvg.Keys)
        {
            double adjusted = Number(adjustedNetRateAvg[name]) / totalWeight;
            double net = Number(netRateAvg[name]) / totalWeight;
            double ratio = adjusted / net;
            table[name] = ratio.ToString();
        }
        CellValues[StringTable.GetString(276278)] = table;

        table = new Hashtable();
        // In scan mode with UseAlternate, the per-weight ratio uses group weights from Layout.GroupValues.
        // Otherwise it is gross less K and M deductions per span rate.
        if (Layout.ReportMode == scanKind && Layout.UseAlternate)
        {
            // Each final average is divided by the group weights summed from Layout.GroupValues; a
            // name without a final average gives 0.
            work = CollectGroupWeights();
            foreach (string name in work.Keys)
            {
                double weightSum = NumberParser2.ParseFloat(ObjectToString.ovo(work[name]));
                double final = 0.0;
                if (finalValueAvg.ContainsKey(name))
                    final = Number(finalValueAvg[name]);
                double ratio = final / weightSum;
                table[name] = ratio.ToString();
            }
        }
        else
        {
            // Gross less the scaled K and M deductions, over the span average. All three were
            // averaged with the same weights, so the weights cancel.
            foreach (string name in grossValueAvg.Keys)
            {
                double span = Number(spanRateAvg[name]);
                double gross = Number(grossValueAvg[name]);
                double deductedK = Number(deductKScaledAvg[name]);
                double deductedM = Number(deductMScaledAvg[name]);
                gross = (gross - deductedK - deductedM) / span;
                table[name] = gross.ToString();
            }
        }
        CellValues[StringTable.GetString(276164)] = table;

        table = new Hashtable();
        if (Layout.ReportMode == scanKind && Layout.UseAlternate)
        {
            work = CollectGroupWeights();
            foreach (string name in work.Keys)
            {
                double weightSum = NumberParser2.ParseFloat(ObjectToString.ovo(work[name]));
                double net = 0.0;
                if (netValueAvg.ContainsKey(name))
                    net = Number(netValueAvg[name]);
                double ratio = net / weightSum;
                table[name] = ratio.ToString();
            }
        }
        else
        {
            // Here the gross average alone is divided by the span average.
            foreach (string name in grossValueAvg.Keys)
            {
                double span = Number(spanRateAvg[name]);
                double gross = Number(grossValueAvg[name]);
                double ratio = gross / span;
                table[name] = ratio.ToString();
            }
        }
        CellValues[StringTable.GetString(278953)] = table;

        // Span over rate is the rate-weighted mean span per name.
        table = new Hashtable();
        foreach (string name in spanRateAvg.Keys)
        {
            double span = Number(spanRateAvg[name]);
            double rate = Number(rateAvgB[name]);
            double ratio = span / rate;
            table[name] = ratio.ToString();
        }
        CellValues[StringTable.GetString(279729)] = table;

        // Qualified share of the final average, in percent; a name without qualified values gives
        // 0.
        table = new Hashtable();
        foreach (string name in finalValueAvg.Keys)
        {
            double qualified = 0.0;
            if (qualifiedAvg.ContainsKey(name))
                qualified = Number(qualifiedAvg[name]);
            double final = Number(finalValueAvg[name]);
            double ratio = qualified / final * 100.0;
            table[name] = ratio.ToString();
            // Only the call that started at level 0 stores the total row's qualified percentage in
            // Layout.drv for the group.
            if (GroupLevel == 1 && name == totalKey)
                Layout.drv[group] = (float)ratio;
        }
        CellValues[StringTable.GetString(279642)] = table;

        // Unaliased shares are written only in scan mode. Known aliases other than the two rollup
        // rows get dashText instead of a number.
        if (Layout.ReportMode == scanKind)
        {
            table = new Hashtable();
            foreach (string name in finalValueAvg.Keys)
            {
                if (name == sideKey || name == totalKey || !CultureTags.IsKnownAlias(name))
                {
                    double unaliased = 0.0;
                    if (unaliasedAvg.ContainsKey(name))
                        unaliased = Number(unaliasedAvg[name]);
                    double final = Number(finalValueAvg[name]);
                    double ratio = unaliased / final * 100.0;
                    table[name] = ratio.ToString();
                }
                else
                {
                    table[name] = dashText;
                }
            }
            CellValues[StringTable.GetString(285497)] = table;
        }

        // The weighted offsets summed over items, divided by totalWeight, give the mean absolute
        // offset for the total row.
        table = new Hashtable();
        if (offsetTotals.ContainsKey(StringTable.GetString(324483)))
        {
            double meanOffset = Number(offsetTotals[StringTable.GetString(324483)]);
            meanOffset /= totalWeight;
            table[totalKey] = meanOffset.ToString();
            string offsetKey = StringTable.GetString(285107);
            // Layout.dsh keeps the first mean offset per group; later levels do not replace it.
            if (!Layout.dsh.ContainsKey(offsetKey))
                Layout.dsh[offsetKey] = new Dictionary<string, double>();
            Dictionary<string, double> offsetsByGroup = (Dictionary<string, double>)Layout.dsh[offsetKey];
            if (!offsetsByGroup.ContainsKey(group))
                offsetsByGroup[group] = meanOffset;
        }
        CellValues[StringTable.GetString(283311)] = table;

        // Code shares are written as percentages only. The class and group shares also write their
        // raw amounts through AddShareCells.
        CellValues[StringTable.GetString(283280)] = ToShares(codeAShares, classBaseTotals, null);
        CellValues[StringTable.GetString(283261)] = ToShares(codeBShares, classBaseTotals, null);
        CellValues[StringTable.GetString(283211)] = ToShares(codeCShares, classBaseTotals, null);
        AddShareCells(blankClassShares, classBaseTotals, 283154, 282938);
        AddShareCells(classAShares, classBaseTotals, 282920, 282900);
        AddShareCells(classBShares, classBaseTotals, 282871, 282809);
        AddShareCells(classCShares, classBaseTotals, 282679, 282654);
        AddShareCells(otherClassShares, classBaseTotals, 284651, 293959);
        AddShareCells(groupAShares, classBaseTotals, 291810, 291705);
        AddShareCells(groupBShares, classBaseTotals, 291594, 291535);
        AddShareCells(groupCShares, classBaseTotals, 291459, 291411);
        AddShareCells(anyClassShares, classBaseTotals, 291391, 291367);
        AddShareCells(classDShares, classBaseTotals, 291209, 291150);
        AddShareCells(classEShares, classBaseTotals, 291089, 291046);
        AddShareCells(classFShares, classBaseTotals, 292793, 292743);
        AddShareCells(classGShares, classBaseTotals, 292603, 371364);
        AddShareCells(classHShares, classBaseTotals, 371175, 371053);
        AddShareCells(classIShares, classBaseTotals, 370974, 370711);
        AddShareCells(classJShares, classBaseTotals, 372602, 372544);

        // Entry shares of the final average in percent: table A uses the default ToString, while B
        // and C use the configured format.
        table = new Hashtable();
        foreach (string name in finalValueAvg.Keys)
        {
            double final = Number(finalValueAvg[name]);
            if (entriesAAvg.ContainsKey(name))
            {
                double ratio = Number(entriesAAvg[name]) / final * 100.0;
                table[name] = ratio.ToString();
            }
        }
        CellValues[StringTable.GetString(372473)] = table;
        table = new Hashtable();
        foreach (string name in finalValueAvg.Keys)
        {
            double final = Number(finalValueAvg[name]);
            if (entriesBAvg.ContainsKey(name))
            {
                double ratio = Number(entriesBAvg[name]) / final * 100.0;
                table[name] = NumberParser2.FormatDouble(ratio, StringTable.GetString(372437));
            }
        }
        CellValues[StringTable.GetString(372394)] = table;
        table = new Hashtable();
        foreach (string name in finalValueAvg.Keys)
        {
            double final = Number(finalValueAvg[name]);
            if (entriesCAvg.ContainsKey(name))
            {
                double ratio = Number(entriesCAvg[name]) / final * 100.0;
                table[name] = NumberParser2.FormatDouble(ratio, StringTable.GetString(372437));
            }
        }
        CellValues[StringTable.GetString(371873)] = table;

        // The sub-class cell holds only the total row: the sub-class average over the side row's
        // final average, in percent.
        table = new Hashtable();
        if (subClassAvg.ContainsKey(totalKey))
        {
            double sideTotal = Number(finalValueAvg[sideKey]);
            double ratio = Number(subClassAvg[totalKey]) / sideTotal * 100.0;
            table[totalKey] = ratio.ToString();
        }
        CellValues[StringTable.GetString(368875)] = table;

        // Adjusted-to-value ratios. For ordinary names the adjusted totals over all statuses are
        // divided by the value totals. The rollup rows are value-weighted means of the other
        // names, which equals total adjusted over total value: 80 of 100 and 45 of 50 give 125 /
        // 150 ≈ 0.83.
        string aliasTotalKey = StringTable.GetString(368708);
        table = new Hashtable();
        double weightedRatioSum = 0.0;
        double ratioWeightSum = 0.0;
        double plainRatioSum = 0.0;
        double plainWeightSum = 0.0;
        double aliasRatioSum = 0.0;
        double aliasWeightSum = 0.0;
        foreach (string name in finalValueAvg.Keys)
        {
            double numerator = 0.0;
            double denominator = 0.0;
            double ratio;
            // For the sub-code name the ratio uses the sub totals, skipping rollup keys, and its
            // sums go into the total and side rows but not the alias row.
            if (CultureTags.NormalizeCulture(name) == StringTable.GetString(316611))
            {
                foreach (string subKey in subAdjustedTotals.Keys)
                {
                    if (subKey != sideKey && subKey != totalKey && subKey != aliasTotalKey)
                    {
                        numerator += Number(subValueTotals[subKey]);
                        denominator += Number(subAdjustedTotals[subKey]);
                        ratioWeightSum += Number(subValueTotals[subKey]);
                        weightedRatioSum += Number(subAdjustedTotals[subKey]);
                        plainWeightSum += Number(subValueTotals[subKey]);
                        plainRatioSum += Number(subAdjustedTotals[subKey]);
                    }
                }
                // The variable named denominator holds the adjusted sum, so this is adjusted over
                // value, like the ordinary names.
                ratio = denominator / numerator;
                table[name] = ratio.ToString();
            }
            else
            {
                foreach (string statusKey in adjustedTotals.Keys)
                {
                    work = adjustedTotals[statusKey];
                    if (work.ContainsKey(name))
                        numerator += Number(work[name]);
                    work = valueTotalsByStatus[statusKey];
                    if (work.ContainsKey(name))
                        denominator += Number(work[name]);
                }
                // Known aliases feed the alias row and the other names feed the side row; every
                // non-rollup name feeds the total row.
                ratio = numerator / denominator;
                if (name != sideKey && name != totalKey && name != aliasTotalKey)
                {
                    ratioWeightSum += denominator;
                    weightedRatioSum += ratio * denominator;
                    if (CultureTags.IsKnownAlias(name))
                    {
                        aliasWeightSum += denominator;
                        aliasRatioSum += ratio * denominator;
                    }
                    else
                    {
                        plainWeightSum += denominator;
                        plainRatioSum += ratio * denominator;
                    }
                }
                table[name] = ratio.ToString();
            }
        }
        // When no name contributes to a rollup row, 0 / 0 writes NaN as its text.
        double overallRatio = weightedRatioSum / ratioWeightSum;
        table[totalKey] = overallRatio.ToString();
        overallRatio = plainRatioSum / plainWeightSum;
        table[sideKey] = overallRatio.ToString();
        overallRatio = aliasRatioSum / aliasWeightSum;
        table[aliasTotalKey] = overallRatio.ToString();
        CellValues[StringTable.GetString(370214)] = table;

        // The low and high split ratios follow the same by-status rule, with the sub totals for
        // the sub-code name.
        CellValues[StringTable.GetString(375922)] = ToStatusRatios(finalValueAvg, subLowValueTotals, subLowAdjustedTotals, lowAdjustedTotals, lowValueTotals);
        CellValues[StringTable.GetString(373295)] = ToStatusRatios(finalValueAvg, subHighValueTotals, subHighAdjustedTotals, highAdjustedTotals, highValueTotals);
        // Each side ratio is that side's summed charge over the alias values stored for it.
        CellValues[StringTable.GetString(379460)] = ToSideRatio(finalValueAvg, StringTable.GetString(316980));
        CellValues[StringTable.GetString(377507)] = ToSideRatio(finalValueAvg, StringTable.GetString(317048));

        // Every name with a net average gets a zero in this cell.
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
        {
            double zero = 0.0;
            table[name] = zero.ToString();
        }
        CellValues[StringTable.GetString(377413)] = table;

        table = new Hashtable();
        // With the configured spread method, the items' spreads are combined as √Σ (mean share)² ×
        // spread². Example: two items with equal means and spreads 10 and 20 give √(0.25 × 100 +
        // 0.25 × 400) ≈ 11.18.
        if (Layout.dtx.ebx == StringTable.GetString(377240))
        {
            foreach (string name in finalValueAvg.Keys)
            {
                double spreadSum = 0.0;
                double meanSum = 0.0;
                // meanSum is the name's weighted mean summed over every item; each item's share of
                // it weights that item's spread.
                foreach (string meanItem in itemMeans.Keys)
                {
                    work = (Hashtable)itemMeans[meanItem];
                    if (work.ContainsKey(name))
                        meanSum += Number(work[name]);
                }
                foreach (string spreadItem in itemSpread.Keys)
                {
                    double meanShare = 0.0;
                    work = (Hashtable)itemMeans[spreadItem];
                    if (work.ContainsKey(name))
                    {
                        meanShare = Number(work[name]);
                        meanShare /= meanSum;
                        meanShare = NumberParser2.Square(meanShare);
                        work = (Hashtable)itemSpread[spreadItem];
                        if (work.ContainsKey(name))
                        {
                            double spread = Number(work[name]);
                            spread = NumberParser2.Square(spread);
                            spreadSum += meanShare * spread;
                        }
                    }
                }
                double combinedSpread = Math.Sqrt(spreadSum);
                table[name] = combinedSpread.ToString();
            }
        }
        else
        {
            // Otherwise the spread is the coefficient of variation in percent over all record
            // sums, with totalSamples as the count.
            foreach (string name in recordNetSums.Keys)
            {
                double sum = Number(recordNetSums[name]);
                double squares = Number(recordNetSquares[name]);
                double sumSquare = NumberParser2.Square(sum);
                double mean = sum / totalSamples;
                double spread = Math.Sqrt((squares - sumSquare / totalSamples) / (totalSamples - 1)) / mean * 100.0;
                table[name] = spread.ToString();
            }
        }
        CellValues[StringTable.GetString(377078)] = table;

        // Relative error cells exist only at the first level. They take the square root of the
        // summed variance parts over the weighted mean; the second cell also applies StudentTFactor for the
        // degrees of freedom n − items.
        if (GroupLevel == 1)
        {
            table = new Hashtable();
            work = new Hashtable();
            // The relative error in percent is √variance over the weighted mean; the second figure
            // multiplies it by StudentTFactor.
            foreach (string name in varianceParts.Keys)
            {
                double variance = Number(varianceParts[name]);
                double relative = 100.0 * (Math.Sqrt(variance) / (Number(meanParts[name]) / totalWeight));
                work[name] = relative.ToString();
                variance = 100.0 * (Math.Sqrt(variance) / (Number(meanParts[name]) / totalWeight)) * CultureTags.StudentTFactor(totalSamples + totalOthers - items.Count);
                table[name] = variance.ToString();
            }
            // This is the table that the next call copies before clearing CellValues, so deeper
            // levels keep the errors of the call that started at level 0.
            CellValues[StringTable.GetString(211528)] = table;
            CellValues[StringTable.GetString(378810)] = work;
        }

        // Scan-mode offset figures over all records. Example: offsets 2, 4 and 6 give a total of
        // 12 and squares of 56, so deviation √((56 − 48) / 2) = 2, mean 4, variation 50, standard
        // error 2 / √3 ≈ 1.15 and an error share of about 28.9 times the t factor.
        if (Layout.ReportMode == scanKind)
        {
            float deviation = (float)Math.Sqrt(((float)offsetSquares - NumberParser2.Square((float)offsetTotal) / ((float)totalSamples + (float)totalOthers)) / ((float)totalSamples + (float)totalOthers - 1f));
            float variation = deviation / (offsetTotal / ((float)totalSamples + (float)totalOthers)) * 100f;
            float standardError = deviation / (float)Math.Sqrt((float)totalSamples + (float)totalOthers);
            float errorShare = standardError / (offsetTotal / ((float)totalSamples + (float)totalOthers)) * 100f * CultureTags.StudentTFactor(totalSamples + totalOthers - 1);
            // With fewer than two records every figure, minimum and maximum included, is written
            // as 0.
            if (totalSamples + totalOthers < 2)
            {
                variation = 0f;
                deviation = 0f;
                standardError = 0f;
                errorShare = 0f;
                maxOffset = 0;
                minOffset = 0;
            }
            table = new Hashtable();
            table[totalKey] = variation.ToString();
            CellValues[StringTable.GetString(388730)] = table;
            table = new Hashtable();
            table[totalKey] = deviation.ToString();
            CellValues[StringTable.GetString(388619)] = table;
            table = new Hashtable();
            table[totalKey] = standardError.ToString();
            CellValues[StringTable.GetString(388507)] = table;
            table = new Hashtable();
            table[totalKey] = errorShare.ToString();
            CellValues[StringTable.GetString(388306)] = table;
            table = new Hashtable();
            table[totalKey] = maxOffset.ToString();
            CellValues[StringTable.GetString(388141)] = table;
            table = new Hashtable();
            table[totalKey] = minOffset.ToString();
            CellValues[StringTable.GetString(385923)] = table;
        }

        // The counter fields are set only by the call that started at level 0, so later calls
        // print that call's counts.
        if (GroupLevel == 1)
        {
            LineCount = lineCount;
            ColumnCount = columnCount;
            PageHeight = totalSamples;
            Margin = totalOthers;
            PageWidth = markedCount;
        }

        // Only the two rollup rows get text, built from fixed prefixes and the counter fields.
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
        {
            if (name == totalKey)
            {
                query = StringTable.GetString(385774) + PageHeight.ToString();
                table[name] = query;
            }
            else if (name == sideKey)
            {
                query = StringTable.GetString(385590) + Margin.ToString();
                table[name] = query;
            }
            else
            {
                table[name] = "";
            }
        }
        CellValues[StringTable.GetString(385532)] = table;

        // The three count cells repeat the same call-wide count for every name with a net average.
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
            table[name] = totalSamples.ToString();
        CellValues[StringTable.GetString(385495)] = table;
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
            table[name] = totalOthers.ToString();
        CellValues[StringTable.GetString(334876)] = table;
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
            table[name] = (totalSamples + totalOthers).ToString();
        CellValues[StringTable.GetString(331777)] = table;

        // density here is the value left by the last record read. A zero density shows
        // totalSamples in the first cell, a positive one in the second.
        table = new Hashtable();
        if (density == 0f)
            table[totalKey] = totalSamples.ToString();
        else
            table[totalKey] = dashText;
        CellValues[StringTable.GetString(333473)] = table;
        table = new Hashtable();
        table[totalKey] = totalOthers.ToString();
        CellValues[StringTable.GetString(333288)] = table;
        table = new Hashtable();
        if (density > 0f)
            table[totalKey] = totalSamples.ToString();
        else
            table[totalKey] = dashText;
        CellValues[StringTable.GetString(332987)] = table;

        // The label and the line count appear only on the total row, while the column count is
        // repeated for every name.
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
            table[name] = name == totalKey ? StringTable.GetString(332843) : "";
        CellValues[StringTable.GetString(338932)] = table;
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
            table[name] = name == totalKey ? LineCount.ToString() : "";
        CellValues[StringTable.GetString(337451)] = table;
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
            table[name] = ColumnCount.ToString();
        CellValues[StringTable.GetString(337399)] = table;
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
            table[name] = (LineCount + ColumnCount).ToString();
        CellValues[StringTable.GetString(428038)] = table;
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
        {
            if (name == totalKey)
            {
                // Records per unit of initial weight: 15 records against a header sum of 5 give 3.
                float samplesPerWeight = (PageHeight + Margin) / initialWeight;
                table[name] = samplesPerWeight.ToString();
            }
            else
            {
                table[name] = "";
            }
        }
        CellValues[StringTable.GetString(427512)] = table;
        table = new Hashtable();
        foreach (string name in netValueAvg.Keys)
        {
            if (name == totalKey)
            {
                // Lines per record: 30 lines, 10 columns and 5 marked entries over 15 records give
                // 3.
                double linesPerSample = (double)(LineCount + ColumnCount + PageWidth) / (double)(PageHeight + Margin);
                table[name] = linesPerSample.ToString();
            }
            else
            {
                table[name] = "";
            }
        }
        CellValues[StringTable.GetString(427378)] = table;
        // ItemSequence receives the record count of the call that started at level 0.
        ItemSequence = PageHeight + Margin;
        // The local functions below are declared after the return and share the method's locals.
        return;

        // Every value is read through its text form, so numbers that the output loops stored as
        // text parse back the same way.
        double Number(object value)
        {
            return NumberParser2.ParseDouble(ObjectToString.ovo(value));
        }

        // Infinity and NaN from divisions by zero counts or zero bases become 0.
        double FiniteOrZero(double value)
        {
            return double.IsInfinity(value) || double.IsNaN(value) ? 0.0 : value;
        }

        // AddAverages reads sampleCount and itemWeight at the time of the call, so it must run
        // inside the item loop after that item's records are read.
        void AddAverages(Hashtable source, ref Hashtable target)
        {
            foreach (string name in source.Keys)
                AddToTotals(ref target, name, Number(source[name]) / sampleCount * itemWeight);
        }

        // AddSums adds values unchanged, with no count or weight.
        void AddSums(Hashtable source, ref Hashtable target)
        {
            foreach (string name in source.Keys)
                AddToTotals(ref target, name, Number(source[name]));
        }

        // A name missing from the class table adds nothing. A zero base gives an infinite or NaN
        // fraction, which FiniteOrZero turns into 0.
        void AddShare(Hashtable source, ref Hashtable target, string name, double baseValue, double scaledBase)
        {
            if (source.ContainsKey(name))
                AddToTotals(ref target, name, FiniteOrZero(Number(source[name]) / baseValue * scaledBase));
        }

        // Missing status keys are created in the target, so every source key is merged.
        void MergeByStatus(SortedDictionary<string, Hashtable> source, SortedDictionary<string, Hashtable> target)
        {
            foreach (string statusKey in source.Keys)
            {
                Hashtable values = source[statusKey];
                if (!target.ContainsKey(statusKey))
                    target[statusKey] = new Hashtable();
                Hashtable totals = target[statusKey];
                foreach (string name in values.Keys)
                    AddToTotals(ref totals, name, Number(values[name]));
            }
        }

        // Each value is divided by divisor and stored as text under the same name.
        Hashtable ToTexts(Hashtable source, double divisor)
        {
            Hashtable texts = new Hashtable();
            foreach (string name in source.Keys)
            {
                double value = Number(source[name]) / divisor;
                texts[name] = value.ToString();
            }
            return texts;
        }

        // Shares are percentages of the base total with the same name. When amounts is given, it
        // also receives the raw share amounts.
        Hashtable ToShares(Hashtable source, Hashtable baseTotals, Hashtable amounts)
        {
            Hashtable shares = new Hashtable();
            foreach (string name in source.Keys)
            {
                double value = Number(source[name]);
                double share = value / Number(baseTotals[name]) * 100.0;
                shares[name] = share.ToString();
                if (amounts != null)
                    amounts[name] = value;
            }
            return shares;
        }

        // Two cells per class: percentages under the first key, raw amounts under the second.
        void AddShareCells(Hashtable source, Hashtable baseTotals, int shareKeyId, int amountKeyId)
        {
            Hashtable amounts = new Hashtable();
            CellValues[StringTable.GetString(shareKeyId)] = ToShares(source, baseTotals, amounts);
            CellValues[StringTable.GetString(amountKeyId)] = amounts;
        }

        // Sums the per-name weights in Layout.GroupValues under the current groupKey, only for lines that
        // are items of this group.
        Hashtable CollectGroupWeights()
        {
            // groupKey is the value left by the last item of the loop, and only lines that are
            // members of items are summed.
            Hashtable weights = new Hashtable();
            foreach (string lineKey in Layout.GroupValues.Keys)
            {
                if (items.Contains(lineKey) && Layout.GroupValues[lineKey].ContainsKey(groupKey))
                {
                    Dictionary<string, double> groupWeights = Layout.GroupValues[lineKey][groupKey];
                    foreach (string name in groupWeights.Keys)
                        ApplyDeltas(ref weights, name, groupWeights[name]);
                }
            }
            return weights;
        }

        Hashtable ToStatusRatios(Hashtable names, Hashtable subValueSums, Hashtable subAdjustedSums,
            SortedDictionary<string, Hashtable> adjustedSource, SortedDictionary<string, Hashtable> valueSource)
        {
            Hashtable ratios = new Hashtable();
            foreach (string name in names.Keys)
            {
                // For the sub-code name the ratio is adjusted over value and is written only when
                // the name has sub sums. Other names first sum numerator and denominator over
                // every status.
                if (CultureTags.NormalizeCulture(name) == StringTable.GetString(316611))
                {
                    if (subValueSums.ContainsKey(name))
                    {
                        double numerator = Number(subValueSums[name]);
                        double denominator = Number(subAdjustedSums[name]);
                        double ratio = denominator / numerator;
                        ratios[name] = ratio.ToString();
                    }
                }
                else
                {
                    double numerator = 0.0;
                    double denominator = 0.0;
                    // Both sources are indexed with the same status key, so every key of the
                    // adjusted source must also exist in the value source.
                    foreach (string statusKey in adjustedSource.Keys)
                    {
                        Hashtable values = adjustedSource[statusKey];
                        if (values.ContainsKey(name))
                            numerator += Number(values[name]);
                        values = valueSource[statusKey];
                        if (values.ContainsKey(name))
                            denominator += Number(values[name]);
                    }
                    double ratio = numerator / denominator;
                    ratios[name] = ratio.ToString();
                }
            }
            return ratios;
        }

        // Only the first name that normalizes to the special name is used; the ratio is stored
        // under the special key and the loop stops.
        Hashtable ToSideRatio(Hashtable names, string sideName)
        {
            Hashtable ratios = new Hashtable();
            foreach (string name in names.Keys)
            {
                if (CultureTags.NormalizeCulture(name) == StringTable.GetString(317076))
                {
                    double numerator = 0.0;
                    double denominator = 0.0;
                    // Each side's charge and alias values are summed over every status before the
                    // single division.
                    foreach (string statusKey in sideTotals.Keys)
                    {
                        Hashtable values = sideTotals[statusKey];
                        if (values.ContainsKey(sideName))
                            numerator += Number(values[sideName]);
                        values = aliasValueTotals[statusKey];
                        if (values.ContainsKey(sideName))
                            denominator += Number(values[sideName]);
                    }
                    double ratio = numerator / denominator;
                    ratios[StringTable.GetString(317076)] = ratio.ToString();
                    break;
                }
            }
            return ratios;
        }
    }

	// The bodies are the ReportPrinter3.Accumulators helpers under their readable names.
	private void ApplyDeltas(ref Hashtable t, string key, double amount) => ExtraAmountAssign(ref t, key, amount);
	/// <summary>
	/// ApplyDeltas, AddToTotals and AccumulateCounts forward their key and amount unchanged to the
	/// accumulator helpers; the method uses them on different tables.
	/// </summary>
	private void AddToTotals(ref Hashtable t, string key, double amount) => AddAmount(ref t, key, amount);
	private void AccumulateCounts(ref Dictionary<string, int> t, string key, int count) => ExtraCountAssign(ref t, key, count);
	/// <summary>
	/// Callers pass recordId, recordKind, itemName, group, groupHeader, recordLevel and lookupKind,
	/// in that order, into the parameters named groupKey, mode, sectionName, settingName, unitName,
	/// statusKey and remarks.
	/// </summary>
	private void BuildEntries(Hashtable source, ref Hashtable t, string groupKey, string mode, string sectionName, string settingName, string unitName, string statusKey, string remarks, double baseAmount, float scale) => AccumulateItemAmounts(source, ref t, groupKey, mode, sectionName, settingName, unitName, statusKey, remarks, baseAmount, scale);
}
