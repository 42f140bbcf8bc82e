/*
 * Builds the per-experiment summary for one experiment name. It walks every item in spareLines,
 * loads that item's sample rows and history, and turns each sample position into gross, net,
 * share, rate and volume amounts keyed by analyte. Per-item working hashtables are filled during
 * the sample pass, scaled by the item's selection weight, pushed into the instance cacheTable
 * fields and mostly cleared before the next item. Tables that survive every item are then divided
 * by the experiment's total selection weight, formatted and stored as named sub-tables of
 * totals[experimentName]. Instance counters, lists and ReportContext maps are also updated along
 * the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportPrinter7
{
    /// <summary>
    /// Runs in three phases that must stay in this order. First, totalWeight is summed from the
    /// experiment's selection tables. Second, each item is processed and scaled into per-item and
    /// cross-item tables. Third, the cross-item tables are formatted into results. Many locals are
    /// reused between phases, so a value read at the end, such as columnKey, is whatever the last
    /// processed item left behind. When ReportContext.ScenarioResults has no entry for
    /// experimentName, totalWeight keeps its initial value and every final division uses it
    /// unchanged.
    /// </summary>
    internal void BuildReport2(string experimentName)
    {
        // rows and queryResult are passed by ref to every Printer load, so each load can replace
        // their contents. queryResult is reused for history, record maps and detail rows, while
        // rows taken out of it are held in headerValues or detailRow as later loads reuse the
        // list.
        ArrayList rows = ListFactory2.qcv();
        ArrayList queryResult = ListFactory2.qcv();
        // usedItems receives each item name once, the first time one of its rows has usable
        // history. After the item loop it limits which ReportContext.GroupValues groups feed the
        // final table in the alternate mode.
        ArrayList usedItems;
        ArrayList dataRows = null;
        ArrayList dataRow = null;
        Hashtable table = null;
        Hashtable itemCounts = null;
        Hashtable results;
        // The hashtables below hold per-analyte values for the item being processed and are
        // written through hek, hej and related helpers. Most are cleared at the end of each item.
        // The scaled tables, the category share tables and averageSpans are never cleared in this
        // method, so they span all items until the formatting phase reads them.
        Hashtable shareCTotals = HashtableFactory.qer();
        Hashtable shareATotals = HashtableFactory.qer();
        Hashtable shareSums = HashtableFactory.qer();
        Hashtable scaledShareSums = HashtableFactory.qer();
        Hashtable weightedShareA = HashtableFactory.qer();
        Hashtable weightedShareC = HashtableFactory.qer();
        Hashtable altShareA = HashtableFactory.qer();
        Hashtable altShareC = HashtableFactory.qer();
        Hashtable altShareB = HashtableFactory.qer();
        Hashtable scaledShareA = HashtableFactory.qer();
        Hashtable scaledShareC = HashtableFactory.qer();
        Hashtable weightedAmounts = HashtableFactory.qer();
        Hashtable scaledWeightedAmounts = HashtableFactory.qer();
        Hashtable countedAmounts = HashtableFactory.qer();
        Hashtable altCountedAmounts = HashtableFactory.qer();
        Hashtable scaledCountedAmounts = HashtableFactory.qer();
        Hashtable extraAmounts1 = HashtableFactory.qer();
        Hashtable extraAmounts2 = HashtableFactory.qer();
        Hashtable extraAmounts3 = HashtableFactory.qer();
        Hashtable scenarioTotals = HashtableFactory.qer();
        Hashtable netAmounts = HashtableFactory.qer();
        Hashtable itemNetAmounts = HashtableFactory.qer();
        Hashtable netSquares = HashtableFactory.qer();
        Hashtable netProducts = HashtableFactory.qer();
        Hashtable baseAmounts = HashtableFactory.qer();
        Hashtable baseSquares = HashtableFactory.qer();
        Hashtable grossAmounts = HashtableFactory.qer();
        Hashtable altGrossAmounts = HashtableFactory.qer();
        Hashtable altWeightedAmounts = HashtableFactory.qer();
        Hashtable scaledGrossAmounts = HashtableFactory.qer();
        Hashtable netTotals = HashtableFactory.qer();
        Hashtable altNetTotals = HashtableFactory.qer();
        Hashtable netTotalsGroupB = HashtableFactory.qer();
        Hashtable lastValueNet = HashtableFactory.qer();
        Hashtable netSums = HashtableFactory.qer();
        Hashtable scaledNetTotals = HashtableFactory.qer();
        Hashtable typeBNet = HashtableFactory.qer();
        Hashtable typeANet = HashtableFactory.qer();
        Hashtable netRunning = HashtableFactory.qer();
        Hashtable netPerCount = HashtableFactory.qer();
        Hashtable rateTotals = HashtableFactory.qer();
        Hashtable fallbackRates = HashtableFactory.qer();
        Hashtable scaledRates = HashtableFactory.qer();
        Hashtable scaledFallbackRates = HashtableFactory.qer();
        Hashtable factors = HashtableFactory.qer();
        Hashtable scaledFactors = HashtableFactory.qer();
        Hashtable rates = HashtableFactory.qer();
        Hashtable ratesPerCount = HashtableFactory.qer();
        Hashtable volumeTotals = HashtableFactory.qer();
        Hashtable volumes = HashtableFactory.qer();
        Hashtable scaledVolumes = HashtableFactory.qer();
        Hashtable fallbackVolumes = HashtableFactory.qer();
        Hashtable detailRow = HashtableFactory.qer();
        Hashtable categoryANet = HashtableFactory.qer();
        Hashtable categoryAShares = HashtableFactory.qer();
        Hashtable categoryBNet = HashtableFactory.qer();
        Hashtable categoryBShares = HashtableFactory.qer();
        Hashtable categoryCNet = HashtableFactory.qer();
        Hashtable categoryCShares = HashtableFactory.qer();
        Hashtable categoryDNet = HashtableFactory.qer();
        Hashtable altCategoryANet = HashtableFactory.qer();
        Hashtable altCategoryCNet = HashtableFactory.qer();
        Hashtable agedNet = HashtableFactory.qer();
        Hashtable agedShares = HashtableFactory.qer();
        Hashtable allNet = HashtableFactory.qer();
        Hashtable scaledAllNet = HashtableFactory.qer();
        Hashtable groupNet1 = HashtableFactory.qer();
        Hashtable groupNet2 = HashtableFactory.qer();
        Hashtable groupNet3 = HashtableFactory.qer();
        Hashtable groupNet4 = HashtableFactory.qer();
        Hashtable itemBaseAmounts = HashtableFactory.qer();
        Hashtable scaledBaseAmounts = HashtableFactory.qer();
        Hashtable scaledLastValueNet = HashtableFactory.qer();
        Hashtable averageSpans = HashtableFactory.qer();
        Hashtable netTotalsGroupA = HashtableFactory.qer();
        Hashtable netTotalsGroupC = HashtableFactory.qer();
        // breakdown is replaced by each BuildTertiaryBreakdown call, and CacheClearer.qgf empties
        // the previous instance first. Its values are read by fixed string keys through
        // SelfInstanceHolder022.qoj.
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        // itemCounters is incremented through hel for each passing position and read only by the
        // landscape statistics. Those statistics clear it after each sample, so the count they see
        // covers one sample.
        Dictionary<string, int> itemCounters = Dictionaries.qfr();
        // allocations is passed by ref to RuleEvaluator.AllocateCharges for each passing position
        // in mode 314074. After each item's sample pass, its entries are folded into groupWeights,
        // and then IndexSetter.sxd is called on it.
        SortedDictionary<string, Dictionary<string, float>> allocations = NestedMapFactory.swr();
        string query = "";
        string category = "";
        string sampleId = "";
        string mode = "";
        string sampleType = "";
        string analyte = "";
        string levelText = "";
        string itemName = "";
        string recordKey = "";
        string rankText = "";
        string position = "";
        string positionLabel = "";
        string owner = "";
        string statusText = "";
        string typeText = "";
        string classText = "";
        string status = "";
        string flags = "";
        string categoryLabel = "";
        string unitLabel = "";
        string selectedKey = "";
        string columnKey = "";
        // The integer counters start from the constant used as the start index of most loops here
        // and grow by the loop step constant. typeAItems, ownMatches, ownSpan and totalSpan are
        // reset at the start of every item. includedCount, otherIncludedCount, typeACount and
        // typeBCount are reset only when the item's rows load.
        int includedCount = ConstantProvider.ohc(1);
        int otherIncludedCount = ConstantProvider.ohc(1);
        int typeACount = ConstantProvider.ohc(1);
        int typeBCount = ConstantProvider.ohc(1);
        int typeAItems = ConstantProvider.ohc(1);
        int rank = ConstantProvider.ohc(1);
        int span = ConstantProvider.ohc(1);
        int ownMatches = ConstantProvider.ohc(1);
        int ownSpan = ConstantProvider.ohc(1);
        int totalSpan = ConstantProvider.ohc(1);
        double netSum = ConstantProvider.ohf(0);
        double baseValue = ConstantProvider.ohf(0);
        double level = ConstantProvider.ohf(0);
        double multiplier = ConstantProvider.ohf(0);
        double amount = ConstantProvider.ohf(0);
        double netAmount = ConstantProvider.ohf(0);
        double baseAmount = ConstantProvider.ohf(0);
        double volume = ConstantProvider.ohf(0);
        double baseSum = ConstantProvider.ohf(0);
        double baseSquare = ConstantProvider.ohf(0);
        double product = ConstantProvider.ohf(0);
        double netSquare = ConstantProvider.ohf(0);
        double valueA = ConstantProvider.ohf(0);
        double valueB = ConstantProvider.ohf(0);
        double valueC = ConstantProvider.ohf(0);
        double shareA = ConstantProvider.ohf(0);
        double shareB = ConstantProvider.ohf(0);
        double shareC = ConstantProvider.ohf(0);
        // adjustment starts from its own constant, but CultureTags.GetFactor overwrites it for
        // each position before the factor or any breakdown call uses it.
        double adjustment = ConstantProvider.ohf(1);
        double factor = ConstantProvider.ohf(0);
        double baseFactor = ConstantProvider.ohf(0);
        double cellValue = ConstantProvider.ohf(0);
        double scenarioSum = ConstantProvider.ohf(0);
        // totalWeight sums every selection value of the experiment, weight is this item's selected
        // weight, and itemWeight is the item's own weight from ReportContext.GroupPresets.
        float weight = ConstantProvider.ohe(0);
        float totalWeight = ConstantProvider.ohe(0);
        float itemWeight = ConstantProvider.ohe(0);
        // overrideValue is declared once for the whole call. Once a sample sets it, every later
        // sample and every later item in this call sees that value until another sample sets a new
        // one.
        float overrideValue = ConstantProvider.ohe(0);
        IEnumerator enumerator;
        IDisposable disposable;

        // statusResolver, cultureTags and calculator are created once per call and shared by every
        // item and position. cultureTags needs Context and Helper assigned before GetShareTable,
        // CalculateCharge and GetChargeDeduction are used below.
        StatusResolver statusResolver = new StatusResolver();
        CultureTags cultureTags = new CultureTags();
        ScenarioCalculator calculator = new ScenarioCalculator();
        new MeasurementSet().ScanModel = ReportContext;
        cultureTags.Context = ReportContext;
        cultureTags.Helper = Printer;
        // cellWidth is an instance field restarted here and then increased by each processed
        // item's weight. After the call it holds the summed weights of the items that were not
        // skipped.
        cellWidth = ConstantProvider.ohe(0);
        usedItems = ListFactory2.qcv();

        // pageBreaks and columnTexts are rebuilt from the experiment's selection keys in the first
        // pass. columnTexts is read again for every ungrouped item, so that item's weight is
        // summed over the same columns.
        ListClearer.qet(pageBreaks);
        ListClearer.qet(columnTexts);
        // First pass. totalWeight becomes the sum of every value in every selection table of the
        // experiment; for example, tables {x: 2, y: 3} and {x: 5} give 10. It divides the
        // experiment-wide tables built after the item loop.
        if (KeyChecker.ppa(ReportContext.ScenarioResults, experimentName))
        {
            SortedDictionary<string, Hashtable> selections = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportContext.ScenarioResults, experimentName);
            // The struct key enumerator is advanced and read through helpers that take it by ref,
            // so its position is kept between calls. It is disposed in the finally block even when
            // parsing throws.
            SortedDictionary<string, Hashtable>.KeyCollection.Enumerator selectionKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(selections));
            try
            {
                while (SelfInstanceHolder031.qpb(ref selectionKeys))
                {
                    string selectionKey = SelfInstanceHolder030.qoz(ref selectionKeys);
                    ListAppender.qex(pageBreaks, selectionKey);
                    ListAppender.qex(columnTexts, selectionKey);
                    table = DictionaryGetter2.qgt(selections, selectionKey);
                    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                    try
                    {
                        while (EnumeratorMover.opj(enumerator))
                        {
                            string key = (string)EnumeratorCurrent2.pei(enumerator);
                            totalWeight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, key)));
                        }
                    }
                    finally
                    {
                        // This finally pattern is repeated for every Hashtable walk in the method
                        // and disposes the enumerator only when it implements IDisposable.
                        disposable = enumerator as IDisposable;
                        if (disposable != null)
                            DisposeHelper.ont(disposable);
                    }
                }
            }
            finally
            {
                selectionKeys.Dispose();
            }
        }

        // In landscape mode, spareLines gains every distinct value of the field in string 309201
        // from all loaded items. spareLines is an instance list that is not cleared here, so in
        // either mode the item loop also walks whatever it already held.
        if (isLandscape)
        {
            if (Printer.LoadItems(ref queryResult, "", ""))
            {
                // Like most indexed loops in this method, this one starts at the ohc(1) constant
                // and steps by the ohc(3) constant. KeyExists2.qgx keeps spareLines free of
                // duplicates.
                for (int lineIndex = ConstantProvider.ohc(1); lineIndex < ListCounter.qdr(queryResult); lineIndex = checked(lineIndex + ConstantProvider.ohc(3)))
                {
                    table = (Hashtable)ListAccess.qdb(queryResult, lineIndex);
                    if (!KeyExists2.qgx(spareLines, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(309201)))))
                        ListAppender.qex(spareLines, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(309201))));
                }
            }
        }

        // Main item loop. For each item it derives the item's weight, loads the item's rows,
        // processes every sample into the per-item tables, scales those tables into the cacheTable
        // fields, and updates span, page and row counters. An item skipped by continue in the
        // grouped branch bypasses all of this, including the cellWidth update.
        for (int itemIndex = ConstantProvider.ohc(1); itemIndex < ListCounter.qdr(spareLines); itemIndex = checked(itemIndex + ConstantProvider.ohc(3)))
        {
            itemName = ObjectToString.ovo(ListAccess.qdb(spareLines, itemIndex));
            // rates and volumes must start empty for each item, because the per-item scaled rates
            // and volumes are computed from them after the sample pass.
            HashtableClearer.qev(rates);
            HashtableClearer.qev(volumes);
            typeAItems = ConstantProvider.ohc(1);
            ownMatches = ConstantProvider.ohc(1);
            totalSpan = ConstantProvider.ohc(1);
            ownSpan = ConstantProvider.ohc(1);
            // rowCursor is an instance field restarted per item. It counts positions found in
            // ReportContext.LineOverrides and is added into printedRows for landscape output.
            rowCursor = ConstantProvider.ohc(1);
            weight = ConstantProvider.ohe(0);
            // Ungrouped: weight is the item's value summed across every selection column; for
            // example, columns holding 2 and 3 for the item give 5. Grouped: weight is the item's
            // value in the headerText column alone, and the item is skipped when that column or
            // the item is absent.
            if (groupDepth == 0)
            {
                // In the ungrouped branch, a missing experiment leaves weight at its reset value
                // and columnKey at whatever an earlier item set.
                if (KeyChecker.ppa(ReportContext.ScenarioResults, experimentName))
                {
                    SortedDictionary<string, Hashtable> selection = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportContext.ScenarioResults, experimentName);
                    for (int textIndex = ConstantProvider.ohc(1); textIndex < ListCounter.qdr(columnTexts); textIndex = checked(textIndex + ConstantProvider.ohc(3)))
                    {
                        // Each text in columnTexts selects the same column table that the first
                        // pass walked. Only columns that contain the item add to weight.
                        table = DictionaryGetter2.qgt(selection, ObjectToString.ovo(ListAccess.qdb(columnTexts, textIndex)));
                        if (KeyChecker.ppa(table, itemName))
                            weight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, itemName)));
                    }
                    // columnKey picks the entry in ReportContext.GroupValues that is read at the end. With
                    // no grouping it is the fixed string 309127, and otherwise it is the header
                    // text.
                    columnKey = StringTable.GetString(309127);
                }
            }
            else
            {
                SortedDictionary<string, Hashtable> selection = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportContext.ScenarioResults, experimentName);
                if (!agl.qgp(selection, headerText))
                    continue;
                table = DictionaryGetter2.qgt(selection, headerText);
                // selectedKey is set only in the grouped branch and otherwise keeps its previous
                // value. It is passed to every BuildTertiaryBreakdown and group-filter call for
                // this item.
                selectedKey = headerText;
                columnKey = selectedKey;
                if (!KeyChecker.ppa(table, itemName))
                    continue;
                weight = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, itemName)));
            }
            cellWidth += weight;

            itemWeight = ConstantProvider.ohe(0);
            // itemWeight sums every value stored for the item in ReportContext.GroupPresets. If the item is
            // absent, it stays zero, which turns the later weight/itemWeight factors into NaN.
            if (KeyChecker.ppa(ReportContext.GroupPresets, itemName))
            {
                table = (Hashtable)HashtableReader.ppc(ReportContext.GroupPresets, itemName);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        itemWeight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, key)));
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
            }

            // The item's rows are loaded with a query built from two fixed strings around the item
            // name. The counters below are reset only when this load succeeds. After a failed
            // load, typeACount and typeBCount still hold the previous item's counts when the
            // scaling and span steps use them.
            query = StringJoiner.pjo(StringTable.GetString(309113), itemName, StringTable.GetString(309095));
            if (Printer.LoadItems(ref rows, query, ""))
            {
                netSum = ConstantProvider.ohf(0);
                typeACount = ConstantProvider.ohc(1);
                typeBCount = ConstantProvider.ohc(1);
                includedCount = ConstantProvider.ohc(1);
                otherIncludedCount = ConstantProvider.ohc(1);
                for (int rowIndex = ConstantProvider.ohc(1); rowIndex < ListCounter.qdr(rows); rowIndex = checked(rowIndex + ConstantProvider.ohc(3)))
                {
                    currentRow = (Hashtable)ListAccess.qdb(rows, rowIndex);
                    // Each row's sample id selects that sample's history. The sample is skipped
                    // when the history load fails or the result count does not exceed the start
                    // index, because the header row is read at that index.
                    sampleId = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(309088)));
                    // The history query is string 308280 followed by the sample id. The same query
                    // is rebuilt for the landscape record maps.
                    query = StringAppender.ovq(StringTable.GetString(308280), sampleId);
                    if (!Printer.LoadHistory(ref queryResult, query) || ListCounter.qdr(queryResult) <= ConstantProvider.ohc(1))
                        continue;

                    // headerValues is an instance field holding the sample's first history row.
                    // owner, span, mode, baseValue and the override value all come from it.
                    headerValues = (Hashtable)ListAccess.qdb(queryResult, ConstantProvider.ohc(1));
                    owner = ObjectToString.ovo(HashtableReader.ppc(headerValues, StringTable.GetString(308265)));
                    span = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(headerValues, StringTable.GetString(308260))));
                    // A span below the start constant is negated before it is added to totalSpan
                    // and, for owned samples, to ownSpan.
                    if (span < ConstantProvider.ohc(1))
                        span = checked(span * -1);
                    if (!KeyExists2.qgx(usedItems, itemName))
                        ListAppender.qex(usedItems, itemName);
                    // Ownership. When the pho comparison of experimentName with owner holds, the
                    // selection tables are searched for a key equal to the item name. A hit
                    // rewrites owner to experimentName, so every later owner test for this sample
                    // takes the own-experiment paths. The else branch, where pmg reports them
                    // equal, counts the sample in ownMatches and ownSpan instead. Samples adopted
                    // by the search are never counted there.
                    bool matched = ConstantProvider.ohc(1) != 0;
                    if (StringComparer2.pho(experimentName, owner))
                    {
                        if (KeyChecker.ppa(ReportContext.ScenarioResults, experimentName))
                        {
                            SortedDictionary<string, Hashtable> selection = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(ReportContext.ScenarioResults, experimentName);
                            SortedDictionary<string, Hashtable>.KeyCollection.Enumerator selectionKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(selection));
                            try
                            {
                                while (SelfInstanceHolder031.qpb(ref selectionKeys))
                                {
                                    string selectionKey = SelfInstanceHolder030.qoz(ref selectionKeys);
                                    table = DictionaryGetter2.qgt(selection, selectionKey);
                                    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                                    try
                                    {
                                        while (EnumeratorMover.opj(enumerator))
                                        {
                                            if (StringEquality.pmg((string)EnumeratorCurrent2.pei(enumerator), itemName))
                                            {
                                                owner = experimentName;
                                                // matched stops both the inner key walk and the
                                                // outer selection walk at the first hit.
                                                matched = ConstantProvider.ohc(3) != 0;
                                                break;
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        disposable = enumerator as IDisposable;
                                        if (disposable != null)
                                            DisposeHelper.ont(disposable);
                                    }
                                    if (matched)
                                        break;
                                }
                            }
                            finally
                            {
                                selectionKeys.Dispose();
                            }
                        }
                    }
                    else if (StringEquality.pmg(experimentName, owner))
                    {
                        ownMatches = checked(ownMatches + ConstantProvider.ohc(3));
                        ownSpan = checked(ownSpan + span);
                    }
                    // totalSpan includes every sample with history regardless of owner. It is the
                    // fallback numerator for averageSpan when ownMatches never grew.
                    totalSpan = checked(totalSpan + span);

                    // sampleType and rankText are overwritten only when the row has the field. A
                    // row lacking it inherits the previous row's value, even one from an earlier
                    // item.
                    if (KeyChecker.ppa(currentRow, StringTable.GetString(308244)))
                        sampleType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(308244))));
                    if (KeyChecker.ppa(currentRow, StringTable.GetString(308239)))
                        rankText = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(308239)));
                    // Samples whose type matches string 314348 count toward typeACount and
                    // typeAItems, the divisors of the per-item scaling. Every other type counts
                    // toward typeBCount. In landscape mode, the instance counters lastRowIndex and
                    // columnIndex grow the same way.
                    if (StringEquality.pmg(sampleType, StringTable.GetString(314348)))
                    {
                        typeACount = checked(typeACount + ConstantProvider.ohc(3));
                        if (isLandscape)
                            lastRowIndex = checked(lastRowIndex + ConstantProvider.ohc(3));
                        typeAItems = checked(typeAItems + ConstantProvider.ohc(3));
                    }
                    else
                    {
                        typeBCount = checked(typeBCount + ConstantProvider.ohc(3));
                        if (isLandscape)
                            columnIndex = checked(columnIndex + ConstantProvider.ohc(3));
                    }
                    recordKey = ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(314301)));
                    // rank is parsed from the same field as rankText, but unconditionally. Later
                    // it decides which category list the aged-net test uses.
                    rank = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(currentRow, StringTable.GetString(308239))));

                    // Landscape date handling loads the sample's record map and splits the first
                    // row's date text on a single separator character. The parts update the
                    // per-record date ranges, the footer date and the age counters. Nothing here
                    // feeds the amounts computed later.
                    if (isLandscape)
                    {
                        query = StringAppender.ovq(StringTable.GetString(308280), sampleId);
                        // FillRecordMaps uses the same sample query as the history load and
                        // replaces queryResult. Only its first row supplies the date text.
                        if (Printer.FillRecordMaps(ref queryResult, StringTable.GetString(314258), StringTable.GetString(314253), query, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(queryResult) > ConstantProvider.ohc(1))
                        {
                            table = (Hashtable)ListAccess.qdb(queryResult, ConstantProvider.ohc(1));
                            string dateText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(314238)));
                            DateTime now = Clock.otr();
                            int today = DateDayPart.pqz(ref now);
                            // One slot of the separator array is set from a constant; the other
                            // slots keep the default char value.
                            char[] dateSeparators = new char[ConstantProvider.ohc(3)];
                            dateSeparators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(129);
                            string[] dateParts = StringSplitter.qgj(dateText, dateSeparators);
                            // Date texts with too few parts skip all date work and only increment
                            // has.
                            if (dateParts.Length > ConstantProvider.ohc(2))
                            {
                                // The year part is adjusted in two steps. A value below one
                                // threshold is raised by one of two offsets, chosen by a second
                                // threshold. Values at or above the first threshold are kept.
                                int yearValue = NumberParser2.ParseInt(dateParts[ConstantProvider.ohc(2)]);
                                if (yearValue < ConstantProvider.ohc(49))
                                {
                                    if (yearValue < ConstantProvider.ohc(7))
                                        yearValue = checked(yearValue + ConstantProvider.ohc(342));
                                    else
                                        yearValue = checked(yearValue + ConstantProvider.ohc(33));
                                }
                                // Two parts shorter than the length constant get string 314228 as
                                // a prefix. They are then joined after the adjusted year into
                                // dateKey, which is parsed as an integer for the range comparisons
                                // below.
                                string dateKey = dateParts[ConstantProvider.ohc(3)];
                                if (StringLength.oox(dateKey) < ConstantProvider.ohc(2))
                                    dateKey = StringAppender.ovq(StringTable.GetString(314228), dateKey);
                                string middlePart = dateParts[ConstantProvider.ohc(1)];
                                if (StringLength.oox(middlePart) < ConstantProvider.ohc(2))
                                    middlePart = StringAppender.ovq(StringTable.GetString(314228), middlePart);
                                dateKey = StringJoiner.pjo(IntToString.pvz(ref yearValue), middlePart, dateKey);
                                // ReportContext.dse and dsf hold one date key per recordKey. The
                                // first key seen is inserted into both. After that, dse is updated
                                // through qhd when a smaller key arrives and dsf when a larger one
                                // does. For example, with keys 500, 300 and 700 in that order, dse
                                // is updated with 300 and dsf with 700.
                                if (!DictionaryChecker.qgv(ReportContext.dse, recordKey))
                                    ColumnDictionaryAdder.qgn(ReportContext.dse, recordKey, dateKey);
                                if (NumberParser2.ParseInt(dateKey) < NumberParser2.ParseInt(ConfigReader.qhb(ReportContext.dse, recordKey)))
                                    ValueAppender.qhd(ReportContext.dse, recordKey, dateKey);
                                if (!DictionaryChecker.qgv(ReportContext.dsf, recordKey))
                                    ColumnDictionaryAdder.qgn(ReportContext.dsf, recordKey, dateKey);
                                if (NumberParser2.ParseInt(dateKey) > NumberParser2.ParseInt(ConfigReader.qhb(ReportContext.dsf, recordKey)))
                                    ValueAppender.qhd(ReportContext.dsf, recordKey, dateKey);
                                // A year below the threshold is scaled so that year plus part can
                                // be compared with lineHeight. The smallest such value decides the
                                // footer date written to ReportContext.SavedValues.
                                if (yearValue < ConstantProvider.ohc(343))
                                    yearValue = checked(yearValue * ConstantProvider.ohc(49));
                                // lineHeight is an instance field that is not reset in this
                                // method, so it tracks the smallest scaled year plus part across
                                // all items. Each new minimum sets footerText and writes it and
                                // dateKey to SavedValues when their trimmed text passes the pho
                                // check against an empty string.
                                int partValue = NumberParser2.ParseInt(dateParts[ConstantProvider.ohc(1)]);
                                if (checked(yearValue + partValue) < lineHeight)
                                {
                                    footerText = StringJoiner.pjo(dateParts[ConstantProvider.ohc(2)], StringTable.GetString(314220), dateParts[ConstantProvider.ohc(1)]);
                                    lineHeight = checked(yearValue + partValue);
                                    if (StringComparer2.pho(StringTrimmer.pmy(footerText), ""))
                                        HashtableWriter2.pfw(ReportContext.SavedValues, StringTable.GetString(314218), footerText);
                                    if (StringComparer2.pho(StringTrimmer.pmy(dateKey), ""))
                                        HashtableWriter2.pfw(ReportContext.SavedValues, StringTable.GetString(314202), dateKey);
                                }
                                // The year is parsed and adjusted again because the scaling above
                                // changed yearValue. age is the DateDayPart.pqz value for the
                                // clock time minus this year. The first matching range test picks
                                // which of blockCount, rowStep, colStep or has is incremented.
                                yearValue = NumberParser2.ParseInt(dateParts[ConstantProvider.ohc(2)]);
                                if (yearValue < ConstantProvider.ohc(49))
                                {
                                    if (yearValue < ConstantProvider.ohc(7))
                                        yearValue = checked(yearValue + ConstantProvider.ohc(342));
                                    else
                                        yearValue = checked(yearValue + ConstantProvider.ohc(33));
                                }
                                int age = checked(today - yearValue);
                                if (age <= ConstantProvider.ohc(17))
                                    blockCount = checked(blockCount + ConstantProvider.ohc(3));
                                else if (age > ConstantProvider.ohc(17) && age < ConstantProvider.ohc(4))
                                    rowStep = checked(rowStep + ConstantProvider.ohc(3));
                                else if (age > ConstantProvider.ohc(4))
                                    colStep = checked(colStep + ConstantProvider.ohc(3));
                                else
                                    has = checked(has + ConstantProvider.ohc(3));
                            }
                            else
                            {
                                has = checked(has + ConstantProvider.ohc(3));
                            }
                        }
                    }

                    // cacheTable44 gets an empty table for each recordKey the first time that key
                    // is seen.
                    if (!KeyChecker.ppa(cacheTable44, recordKey))
                        HashtableWriter.qbp(cacheTable44, recordKey, HashtableFactory.qer());
                    // Like the override value, mode and baseValue keep the previous sample's
                    // values when the header lacks the field.
                    if (KeyChecker.ppa(headerValues, StringTable.GetString(314301)))
                        mode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(headerValues, StringTable.GetString(314301))));
                    if (KeyChecker.ppa(headerValues, StringTable.GetString(314151)))
                        baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(headerValues, StringTable.GetString(314151))));
                    // The override value applies only when ReportContext.UseFixedRates is set. It then
                    // replaces the level-based factor, rate and volume below. It is not reset
                    // between samples, so it carries over to samples that lack it.
                    if (KeyChecker.ppa(headerValues, StringTable.GetString(314096)) && ReportContext.UseFixedRates)
                        overrideValue = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(headerValues, StringTable.GetString(314096)))) * ConstantProvider.ohe(108);
                    netAmount = ConstantProvider.ohf(0);

                    // Only samples of type 314348 that have lines in ReportContext.ItemLines are
                    // broken into positions. Samples of type 324470 take the detail-row counting
                    // path instead, and other types reach only the group-filter calls.
                    if (KeyChecker.ppa(ReportContext.ItemLines, sampleId) && StringEquality.pmg(sampleType, StringTable.GetString(314348)))
                    {
                        dataRows = (ArrayList)HashtableReader.ppc(ReportContext.ItemLines, sampleId);
                        // Each data row is an ArrayList of fields. A row with too few fields skips
                        // the inner block, but category, position and analyte keep the previous
                        // position's values. The category test after the block still runs and adds
                        // the freshly reset netAmount under that previous analyte.
                        for (int positionIndex = ConstantProvider.ohc(1); positionIndex < ListCounter.qdr(dataRows); positionIndex = checked(positionIndex + ConstantProvider.ohc(3)))
                        {
                            netAmount = ConstantProvider.ohf(0);
                            dataRow = (ArrayList)ListAccess.qdb(dataRows, positionIndex);
                            if (ListCounter.qdr(dataRow) > ConstantProvider.ohc(13))
                            {
                                amount = ConstantProvider.ohf(0);
                                // The fixed leading fields give the position, its label, the
                                // analyte, the category and the level text. The per-cell values
                                // start at a fixed index further on.
                                position = ObjectToString.ovo(ListAccess.qdb(dataRow, ConstantProvider.ohc(1)));
                                positionLabel = ObjectToString.ovo(ListAccess.qdb(dataRow, ConstantProvider.ohc(3)));
                                analyte = ObjectToString.ovo(ListAccess.qdb(dataRow, ConstantProvider.ohc(2)));
                                category = ObjectToString.ovo(ListAccess.qdb(dataRow, ConstantProvider.ohc(13)));
                                levelText = ObjectToString.ovo(ListAccess.qdb(dataRow, ConstantProvider.ohc(12)));
                                // sampleKey is sampleId, the 314220 separator and the position.
                                // The same join is rebuilt inline wherever PrimaryKeys,
                                // SecondaryKeys or LineCounts are checked.
                                string sampleKey = StringJoiner.pjo(sampleId, StringTable.GetString(314220), position);

                                // The analyte threshold comes from AlternateThresholds when the record's rule in
                                // Settings matches and the mode is the one in string 314074. Otherwise
                                // it comes from Thresholds. A level below the threshold drops the
                                // position.
                                if (StringEquality.pmg(ConfigReader.qhb(ReportContext.Settings, recordKey), StringTable.GetString(314076)) && StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
                                {
                                    if (KeyChecker.ppa(ReportContext.AlternateThresholds, CultureTags.NormalizeCulture(analyte)))
                                    {
                                        string threshold = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportContext.AlternateThresholds, CultureTags.NormalizeCulture(analyte)), StringTable.GetString(314062)));
                                        if (NumberParser2.ParseFloat(levelText) < NumberParser2.ParseFloat(threshold))
                                            continue;
                                    }
                                }
                                else if (KeyChecker.ppa(ReportContext.Thresholds, CultureTags.NormalizeCulture(analyte)))
                                {
                                    string threshold = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportContext.Thresholds, CultureTags.NormalizeCulture(analyte)), StringTable.GetString(314062)));
                                    if (NumberParser2.ParseFloat(levelText) < NumberParser2.ParseFloat(threshold))
                                        continue;
                                }

                                // rowCursor counts positions listed in LineOverrides. This check
                                // runs before the MappedKeys category merge, so it sees every
                                // position that passed the threshold.
                                if (DictionaryContains.qir(ReportContext.LineOverrides, sampleKey))
                                    rowCursor = checked(rowCursor + ConstantProvider.ohc(3));
                                // Positions listed in MappedKeys are merged into two categories. Four
                                // source categories map to the one in string 314709, and every
                                // other category maps to the one in string 314696.
                                if (KeyChecker.ppa(ReportContext.MappedKeys, sampleKey))
                                {
                                    if (StringEquality.pmg(category, StringTable.GetString(314045)) || StringEquality.pmg(category, StringTable.GetString(314011)) || StringEquality.pmg(category, StringTable.GetString(314717)) || StringEquality.pmg(category, StringTable.GetString(314709)))
                                        category = StringTable.GetString(314709);
                                    else
                                        category = StringTable.GetString(314696);
                                }

                                // A position counts as included only when an override or a dpr
                                // entry exists for the item and it passes the same two category
                                // and list filters used again below. A mode match from string
                                // 314673 adds a second count.
                                if ((overrideValue > ConstantProvider.ohe(0) || KeyChecker.ppa(ReportContext.dpr, itemName))
                                    && (StringComparer2.pho(category, StringTable.GetString(314709)) || ListContains.qdl(ReportContext.PrimaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))
                                    && (StringComparer2.pho(category, StringTable.GetString(314696)) || (StringEquality.pmg(category, StringTable.GetString(314696)) && ListContains.qdl(ReportContext.SecondaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))))
                                {
                                    includedCount = checked(includedCount + ConstantProvider.ohc(3));
                                    if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                        includedCount = checked(includedCount + ConstantProvider.ohc(3));
                                }

                                // Detail lookup for the position, queried by sample id and
                                // position. Before the load, every detail-derived string is reset
                                // and detailRow is cleared. A failed or empty load then leaves
                                // status, categoryLabel and flags empty instead of carrying the
                                // previous position's values.
                                query = FormatJoiner.phc(StringTable.GetString(314642), sampleId, StringTable.GetString(318815), position);
                                // unitLabel defaults to string 318791 and switches to 318751 for
                                // three of the source categories.
                                unitLabel = StringTable.GetString(318791);
                                if (StringEquality.pmg(category, StringTable.GetString(314045)) || StringEquality.pmg(category, StringTable.GetString(314011)) || StringEquality.pmg(category, StringTable.GetString(314717)))
                                    unitLabel = StringTable.GetString(318751);
                                statusText = "";
                                typeText = "";
                                classText = "";
                                flags = "";
                                status = "";
                                categoryLabel = "";
                                HashtableClearer.qev(detailRow);
                                if (Printer.LoadOrders(ref queryResult, query, "", ConstantProvider.ohc(1) != 0) && ListCounter.qdr(queryResult) > ConstantProvider.ohc(1))
                                {
                                    detailRow = (Hashtable)ListAccess.qdb(queryResult, ConstantProvider.ohc(1));
                                    statusText = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(318671))));
                                    typeText = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(322026))));
                                    classText = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(321998))));
                                    // flags gets one fixed marker appended for each of four detail
                                    // fields whose trimmed value passes the pho check against an
                                    // empty string. It is passed to every BuildTertiaryBreakdown
                                    // call for this position.
                                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(321986)))), ""))
                                        flags = StringAppender.ovq(flags, StringTable.GetString(322782));
                                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(321998)))), ""))
                                        flags = StringAppender.ovq(flags, StringTable.GetString(322750));
                                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(322026)))), ""))
                                        flags = StringAppender.ovq(flags, StringTable.GetString(322721));
                                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(318671)))), ""))
                                        flags = StringAppender.ovq(flags, StringTable.GetString(322577));
                                    categoryLabel = CultureTags.GetCategoryLabel(analyte, category, rankText, ReportContext.Culture);
                                    // status depends on categoryLabel, so GetCategoryLabel must
                                    // run first. status is also the key read from sortedSections
                                    // and sortedGroups below.
                                    status = statusResolver.ResolveStatus(detailRow, rankText, ReportContext, categoryLabel);
                                }
                                // columnTitles receives each analyte once, with a fixed value.
                                if (!SortedContains.swb(columnTitles, analyte))
                                    SortedAdder.swd(columnTitles, analyte, StringTable.GetString(320511));
                                // factor and baseFactor share one expression built from baseValue,
                                // level and multiplier, and differ only by adjustment. So factor
                                // equals baseFactor times adjustment; for example, baseFactor 4
                                // with adjustment 1.5 gives factor 6. A zero level divides by zero
                                // and gives infinity or NaN in double arithmetic. An override sets
                                // both to a constant over overrideValue, which drops adjustment.
                                multiplier = ConstantProvider.ohf(1);
                                level = NumberParser2.ParseDouble(levelText);
                                adjustment = CultureTags.GetFactor(analyte, itemName, category, ReportContext);
                                factor = baseValue * ConstantProvider.ohf(127) / (level * level) * multiplier * adjustment;
                                baseFactor = baseValue * ConstantProvider.ohf(127) / (level * level) * multiplier * ConstantProvider.ohf(1);
                                if (overrideValue > ConstantProvider.ohe(0))
                                {
                                    factor = ConstantProvider.ohe(108) / overrideValue;
                                    baseFactor = factor;
                                }

                                // Main category filter. The position passes when the pho test of
                                // its category against 314709 holds or its key is in PrimaryKeys,
                                // and also when the pho test against 314696 holds or the category
                                // equals 314696 and its key is in SecondaryKeys. Passing positions
                                // produce the net, share, rate and volume entries. Failing ones
                                // produce only fallback rates and volumes.
                                if ((StringComparer2.pho(category, StringTable.GetString(314709)) || ListContains.qdl(ReportContext.PrimaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))
                                    && (StringComparer2.pho(category, StringTable.GetString(314696)) || (StringEquality.pmg(category, StringTable.GetString(314696)) && ListContains.qdl(ReportContext.SecondaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))))
                                {
                                    if (StringEquality.pmg(owner, experimentName))
                                    {
                                        // For each item, cacheTable14 records the analytes seen on
                                        // owned positions that pass the filter.
                                        if (!KeyChecker.ppa(cacheTable14, itemName))
                                            HashtableWriter.qbp(cacheTable14, itemName, HashtableFactory.qer());
                                        table = (Hashtable)HashtableReader.ppc(cacheTable14, itemName);
                                        hej(ref table, analyte, ConstantProvider.ohf(1));
                                    }
                                    // The three share percentages come from GetShareTable. Each share is
                                    // taken as a fraction by dividing by the constant, and the net
                                    // part is what remains once the three shares are removed.
                                    table = cultureTags.GetShareTable(sampleId, position, analyte, levelText, category, rankText);
                                    shareA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(320453))));
                                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(320395))));
                                    shareC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(325781))));
                                    // The detail row is loaded again with the same query as above.
                                    // If this load fails, detailRow stays cleared and the fields
                                    // read for CalculateCharge come out empty, while status and
                                    // flags from the first load stay in use.
                                    query = FormatJoiner.phc(StringTable.GetString(314642), sampleId, StringTable.GetString(318815), position);
                                    HashtableClearer.qev(detailRow);
                                    if (Printer.LoadOrders(ref queryResult, query, "", ConstantProvider.ohc(1) != 0) && ListCounter.qdr(queryResult) > ConstantProvider.ohc(1))
                                        detailRow = (Hashtable)ListAccess.qdb(queryResult, ConstantProvider.ohc(1));

                                    // Own-experiment cell pass. Each per-cell value becomes a net
                                    // amount that is added into sortedSections by status. Cells
                                    // with a ColumnValues entry are also charged through
                                    // CalculateCharge, and the charge sum goes to sortedGroups and
                                    // scenarioTotals.
                                    if (StringEquality.pmg(owner, experimentName))
                                    {
                                        valueB = ConstantProvider.ohf(0);
                                        valueA = ConstantProvider.ohf(0);
                                        valueC = ConstantProvider.ohf(0);
                                        scenarioSum = ConstantProvider.ohf(0);
                                        // Cells run from a fixed start index up to, but not
                                        // including, the field that the amount is later read from.
                                        // Each cell key fills five slots of the key array with
                                        // sampleId, position, the cell's offset from the start
                                        // index and two 314220 separators. The remaining slots
                                        // stay null before StringJoiner2.pke joins them.
                                        for (int cellIndex = ConstantProvider.ohc(19); cellIndex < checked(ListCounter.qdr(dataRow) - ConstantProvider.ohc(3)); cellIndex = checked(cellIndex + ConstantProvider.ohc(3)))
                                        {
                                            string[] cellKeyParts = new string[ConstantProvider.ohc(17)];
                                            cellKeyParts[ConstantProvider.ohc(1)] = sampleId;
                                            cellKeyParts[ConstantProvider.ohc(3)] = StringTable.GetString(314220);
                                            cellKeyParts[ConstantProvider.ohc(2)] = position;
                                            cellKeyParts[ConstantProvider.ohc(12)] = StringTable.GetString(314220);
                                            int offset = checked(cellIndex - ConstantProvider.ohc(19));
                                            cellKeyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref offset);
                                            string cellKey = StringJoiner2.pke(cellKeyParts);
                                            cellValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(dataRow, cellIndex)));
                                            if (ReportContext.LayoutType == ConstantProvider.ohc(3) || ReportContext.LayoutType == ConstantProvider.ohc(2))
                                            {
                                                bool isSingle = ConstantProvider.ohc(1) != 0;
                                                if (groupDepth == 0)
                                                    isSingle = ConstantProvider.ohc(3) != 0;
                                                // The mode in string 314673 scales the cell value
                                                // passed to the breakdown.
                                                if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                                    cellValue *= ConstantProvider.ohf(8);
                                                CacheClearer.qgf(breakdown);
                                                // The breakdown receives the mode-scaled cell value.
                                                // Only its entry under string 326889 is kept, and it
                                                // replaces the raw value for the share steps.
                                                breakdown = calculator.BuildTertiaryBreakdown(ReportContext, isSingle, cellValue, baseValue, adjustment, analyte, itemName, status, selectedKey, recordKey, owner, flags, categoryLabel, unitLabel, levelText, category, overrideValue);
                                                cellValue = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326889));
                                            }
                                            // Each share fraction is the share divided by a
                                            // constant, and the net cell is what remains after the
                                            // three parts. For fractions 0.1, 0.2 and 0.05, a cell
                                            // of 100 leaves 65, which factor then scales.
                                            valueA = cellValue * (shareA / ConstantProvider.ohf(6));
                                            valueB = cellValue * (shareB / ConstantProvider.ohf(6));
                                            valueC = cellValue * (shareC / ConstantProvider.ohf(6));
                                            double cellAmount = cellValue - valueB - valueA - valueC;
                                            cellAmount = factor * cellAmount;
                                            // The cell amount is divided by the item's count in
                                            // SectionCounts and then multiplied by the item weight. The item
                                            // must be present in SectionCounts with an int value, or the
                                            // cast throws.
                                            int divisor = (int)HashtableReader.ppc(ReportContext.SectionCounts, itemName);
                                            cellAmount = cellAmount / (float)divisor * weight;
                                            // The status entry of sortedSections receives every
                                            // cell's scaled amount for this analyte, whether or
                                            // not the cell is charged.
                                            table = DictionaryGetter2.qgt(sortedSections, status);
                                            hej(ref table, analyte, cellAmount);
                                            // Only cells with a ColumnValues entry are charged.
                                            // The optional ColumnSources text is split on one
                                            // separator character. When there are enough parts,
                                            // pairFirst and pairSecond come from two of them;
                                            // otherwise pairSecond keeps the whole text and
                                            // pairFirst stays empty.
                                            if (KeyChecker.ppa(ReportContext.ColumnValues, cellKey))
                                            {
                                                string pairSecond = "";
                                                string pairFirst = "";
                                                string spanText = "";
                                                string itemText = "";
                                                string flagText = "";
                                                string typeCode = "";
                                                if (KeyChecker.ppa(ReportContext.ColumnSources, cellKey))
                                                {
                                                    pairSecond = ObjectToString.ovo(HashtableReader.ppc(ReportContext.ColumnSources, cellKey));
                                                    char[] pairSeparators = new char[ConstantProvider.ohc(3)];
                                                    pairSeparators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
                                                    string[] pair = StringSplitter.qgj(pairSecond, pairSeparators);
                                                    if (pair.Length > ConstantProvider.ohc(3))
                                                    {
                                                        pairFirst = pair[ConstantProvider.ohc(1)];
                                                        pairSecond = pair[ConstantProvider.ohc(3)];
                                                    }
                                                }
                                                // Detail fields missing from detailRow are passed to
                                                // CalculateCharge as empty strings.
                                                if (KeyChecker.ppa(detailRow, StringTable.GetString(308260)))
                                                    spanText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(308260)));
                                                if (KeyChecker.ppa(detailRow, StringTable.GetString(309201)))
                                                    itemText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(309201)));
                                                if (KeyChecker.ppa(detailRow, StringTable.GetString(321986)))
                                                    flagText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(321986)));
                                                if (KeyChecker.ppa(detailRow, StringTable.GetString(308244)))
                                                    typeCode = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(308244)));
                                                // valueC is reused here for the column value,
                                                // replacing the share part computed for this cell.
                                                valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(ReportContext.ColumnValues, cellKey)));
                                                // The scenario sum adds up CalculateCharge over the cells that
                                                // have a ColumnValues entry. The cell index and the cell
                                                // count are both passed with the same fixed offsets
                                                // used for the per-cell keys.
                                                scenarioSum += cultureTags.CalculateCharge(cellAmount, valueC, shareA, analyte, shareC, shareB, pairSecond, pairFirst, positionLabel, spanText, itemText, flagText, typeCode, category, checked(cellIndex - ConstantProvider.ohc(18)), checked(ListCounter.qdr(dataRow) - ConstantProvider.ohc(15)));
                                            }
                                        }
                                        // sortedGroups receives one charge sum per position under
                                        // status, even when no cell of the position was charged.
                                        table = DictionaryGetter2.qgt(sortedGroups, status);
                                        hej(ref table, analyte, scenarioSum);
                                        hej(ref scenarioTotals, analyte, scenarioSum);

                                        // Class pass for the analyte matching string 326850. The
                                        // cells are walked again with the same per-cell steps, and
                                        // amounts are keyed by the analyte, the separator and the
                                        // class code. classCode comes from detailRow after opf and
                                        // is empty when the field is missing.
                                        if (StringEquality.pmg(CultureTags.NormalizeCulture(analyte), StringTable.GetString(326850)))
                                        {
                                            string classCode = "";
                                            string classKey = analyte;
                                            query = FormatJoiner.phc(StringTable.GetString(314642), sampleId, StringTable.GetString(318815), position);
                                            if (KeyChecker.ppa(detailRow, StringTable.GetString(321998)))
                                                classCode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(321998))));
                                            classKey = StringJoiner.pjo(classKey, StringTable.GetString(314220), classCode);
                                            scenarioSum = ConstantProvider.ohf(0);
                                            for (int cellIndex = ConstantProvider.ohc(19); cellIndex < checked(ListCounter.qdr(dataRow) - ConstantProvider.ohc(3)); cellIndex = checked(cellIndex + ConstantProvider.ohc(3)))
                                            {
                                                string[] cellKeyParts = new string[ConstantProvider.ohc(17)];
                                                cellKeyParts[ConstantProvider.ohc(1)] = sampleId;
                                                cellKeyParts[ConstantProvider.ohc(3)] = StringTable.GetString(314220);
                                                cellKeyParts[ConstantProvider.ohc(2)] = position;
                                                cellKeyParts[ConstantProvider.ohc(12)] = StringTable.GetString(314220);
                                                int offset = checked(cellIndex - ConstantProvider.ohc(19));
                                                cellKeyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref offset);
                                                string cellKey = StringJoiner2.pke(cellKeyParts);
                                                cellValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(dataRow, cellIndex)));
                                                if (ReportContext.LayoutType == ConstantProvider.ohc(3) || ReportContext.LayoutType == ConstantProvider.ohc(2))
                                                {
                                                    bool isSingle = ConstantProvider.ohc(1) != 0;
                                                    if (groupDepth == 0)
                                                        isSingle = ConstantProvider.ohc(3) != 0;
                                                    if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                                        cellValue *= ConstantProvider.ohf(8);
                                                    CacheClearer.qgf(breakdown);
                                                    breakdown = calculator.BuildTertiaryBreakdown(ReportContext, isSingle, cellValue, baseValue, adjustment, analyte, itemName, status, selectedKey, recordKey, owner, flags, categoryLabel, unitLabel, levelText, category, overrideValue);
                                                    cellValue = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326889));
                                                }
                                                valueA = cellValue * (shareA / ConstantProvider.ohf(6));
                                                valueB = cellValue * (shareB / ConstantProvider.ohf(6));
                                                valueC = cellValue * (shareC / ConstantProvider.ohf(6));
                                                double classAmount = cellValue - valueB - valueA - valueC;
                                                classAmount = factor * classAmount;
                                                int divisor = (int)HashtableReader.ppc(ReportContext.SectionCounts, itemName);
                                                classAmount = classAmount / (float)divisor * weight;
                                                // Every cell's class amount is sent to cacheTable39,
                                                // whether or not the cell is charged.
                                                hej(ref cacheTable39, classKey, classAmount);
                                                if (KeyChecker.ppa(ReportContext.ColumnValues, cellKey))
                                                {
                                                    valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(ReportContext.ColumnValues, cellKey)));
                                                    // This charge passes share A only. The other shares,
                                                    // text fields and indices are given as constants or
                                                    // empty strings, unlike the charge in the first cell
                                                    // pass.
                                                    scenarioSum = cultureTags.CalculateCharge(classAmount, valueC, shareA, analyte, ConstantProvider.ohf(0), ConstantProvider.ohf(0), "", "", "", "", "", "", "", "", ConstantProvider.ohc(1), ConstantProvider.ohc(1));
                                                    // CalculateCharge's result is turned into a rate per class
                                                    // amount, reduced by GetChargeDeduction for the category and class,
                                                    // and then scaled back. A zero class amount gives
                                                    // infinity or NaN, and only infinity is set to zero.
                                                    scenarioSum /= classAmount;
                                                    scenarioSum -= cultureTags.GetChargeDeduction(category, classCode);
                                                    scenarioSum *= classAmount;
                                                    if (InfinityChecker.pur(scenarioSum))
                                                        scenarioSum = ConstantProvider.ohf(0);
                                                    // The charge left after the deduction goes to
                                                    // cacheTable38 under the same class key as the
                                                    // amount in cacheTable39.
                                                    hej(ref cacheTable38, classKey, scenarioSum);
                                                }
                                            }
                                        }
                                        valueB = ConstantProvider.ohf(0);
                                        valueA = ConstantProvider.ohf(0);
                                        valueC = ConstantProvider.ohf(0);
                                    }

                                    // Amount pass for a passing position. The amount field is the
                                    // first index past the cell range. The pass yields a net
                                    // amount based on baseFactor, a counted rate, and factor-based
                                    // gross, share and net amounts. Each of these is routed into
                                    // several per-item tables depending on ReportMode, culture
                                    // checks and the detail texts.
                                    amount = ConstantProvider.ohf(0);
                                    multiplier = ConstantProvider.ohf(1);
                                    volume = ConstantProvider.ohf(0);
                                    double rate = ConstantProvider.ohf(0);
                                    // With LayoutType at either of the two modes, the amount, volume,
                                    // rate and multiplier come from the tertiary breakdown of the
                                    // last field. Otherwise they are derived from baseValue and
                                    // the level.
                                    if (ReportContext.LayoutType == ConstantProvider.ohc(3) || ReportContext.LayoutType == ConstantProvider.ohc(2))
                                    {
                                        bool isSingle = ConstantProvider.ohc(1) != 0;
                                        if (groupDepth == 0)
                                            isSingle = ConstantProvider.ohc(3) != 0;
                                        amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(dataRow, checked(ListCounter.qdr(dataRow) - ConstantProvider.ohc(3)))));
                                        CacheClearer.qgf(breakdown);
                                        breakdown = calculator.BuildTertiaryBreakdown(ReportContext, isSingle, amount, baseValue, adjustment, analyte, itemName, status, selectedKey, recordKey, owner, flags, categoryLabel, unitLabel, levelText, category, overrideValue);
                                        amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326889));
                                        // In this layout, volume and rate are multiplied by
                                        // adjustment after they are read from the breakdown. An
                                        // override sets rate to a constant over overrideValue,
                                        // times the breakdown multiplier.
                                        volume = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326764)) * adjustment;
                                        rate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326722)) * adjustment;
                                        multiplier = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326702));
                                        if (overrideValue > ConstantProvider.ohe(0))
                                            rate = ConstantProvider.ohe(108) / overrideValue * multiplier;
                                    }
                                    else
                                    {
                                        // multiplier still holds its reset value here, so rate is
                                        // the same expression as factor. With an override, rate is
                                        // a constant over overrideValue, and volume comes from the
                                        // squared level ratio divided by the override ratio.
                                        amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(dataRow, checked(ListCounter.qdr(dataRow) - ConstantProvider.ohc(3)))));
                                        volume = baseValue * adjustment;
                                        rate = baseValue * ConstantProvider.ohf(127) / (level * level) * multiplier * adjustment;
                                        if (overrideValue > ConstantProvider.ohe(0))
                                        {
                                            rate = ConstantProvider.ohe(108) / overrideValue;
                                            volume = ConstantProvider.ohf(77) * NumberParser2.Square(level / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108)) * multiplier;
                                        }
                                    }

                                    // netAmount uses baseFactor, not factor, so adjustment never
                                    // reaches netAmounts. For example, amount 10, baseFactor 2 and
                                    // share fractions summing to 0.25 give 15.
                                    double weightedAmount = amount * baseFactor;
                                    if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                        weightedAmount *= ConstantProvider.ohf(8);
                                    valueA = weightedAmount * (shareA / ConstantProvider.ohf(6));
                                    valueB = weightedAmount * (shareB / ConstantProvider.ohf(6));
                                    valueC = weightedAmount * (shareC / ConstantProvider.ohf(6));
                                    weightedAmount = weightedAmount - valueC - valueB - valueA;
                                    netAmount = weightedAmount;

                                    int repeatCount;
                                    // In mode 314074 with UseAlternate set, the repeat count comes from LineCounts
                                    // per position, and defaults to the constant. Otherwise it is
                                    // the number of fields past the fixed ones.
                                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)) && ReportContext.UseAlternate)
                                    {
                                        // The LineCounts key is the same sample-and-position join
                                        // used for the key lists.
                                        if (DictionaryContains.qir(ReportContext.LineCounts, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))
                                            repeatCount = DictionaryReader.qiv(ReportContext.LineCounts, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position));
                                        else
                                            repeatCount = ConstantProvider.ohc(1);
                                    }
                                    else
                                    {
                                        repeatCount = checked(ListCounter.qdr(dataRow) - ConstantProvider.ohc(15));
                                    }
                                    // countedAmounts receives repeatCount times rate; for example,
                                    // 3 repeats at rate 2 give 6. altCountedAmounts gets the same
                                    // value only in mode 314074 for an experiment that passes
                                    // IsValidCulture.
                                    valueB = repeatCount * rate;
                                    hek(ref countedAmounts, analyte, valueB);
                                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)) && CultureTags.IsValidCulture(experimentName))
                                        hek(ref altCountedAmounts, analyte, valueB);

                                    // Here the shares come from amount times factor. Shares A and
                                    // C go to weightedShareA and weightedShareC for every passing
                                    // position, while share B is used only for altShareB.
                                    weightedAmount = amount * factor;
                                    if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                        weightedAmount *= ConstantProvider.ohf(8);
                                    valueA = weightedAmount * (shareA / ConstantProvider.ohf(6));
                                    valueC = weightedAmount * (shareC / ConstantProvider.ohf(6));
                                    valueB = weightedAmount * (shareB / ConstantProvider.ohf(6));
                                    hek(ref weightedShareA, analyte, valueA);
                                    hek(ref weightedShareC, analyte, valueC);
                                    // weightedAmounts receives the gross amount scaled by factor,
                                    // with no shares removed. The mode scaling is applied before
                                    // factor, which gives the same product as applying it after.
                                    weightedAmount = amount;
                                    if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                        weightedAmount *= ConstantProvider.ohf(8);
                                    weightedAmount = factor * weightedAmount;
                                    hek(ref weightedAmounts, analyte, weightedAmount);
                                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)) && CultureTags.IsValidCulture(experimentName))
                                    {
                                        hek(ref altWeightedAmounts, analyte, weightedAmount);
                                        hek(ref altShareA, analyte, valueA);
                                        hek(ref altShareC, analyte, valueC);
                                        hek(ref altShareB, analyte, valueB);
                                    }

                                    // amount is scaled in place to the gross value. Once the
                                    // shares are removed, it becomes the net value routed into
                                    // netTotals, netRunning, netSums, allNet and the category and
                                    // group tables below.
                                    amount *= factor;
                                    if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                        amount *= ConstantProvider.ohf(8);
                                    hek(ref grossAmounts, analyte, amount);
                                    hej(ref cacheTable34, analyte, amount);
                                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)) && CultureTags.IsValidCulture(experimentName))
                                        hek(ref altGrossAmounts, analyte, amount);
                                    valueA = amount * (shareA / ConstantProvider.ohf(6));
                                    hek(ref shareATotals, analyte, valueA);
                                    valueB = amount * (shareB / ConstantProvider.ohf(6));
                                    valueC = amount * (shareC / ConstantProvider.ohf(6));
                                    hek(ref shareCTotals, analyte, valueC);
                                    // shareSums gets the total of the three share parts for each
                                    // analyte. After the item loop, this becomes a ratio to the
                                    // gross.
                                    hek(ref shareSums, analyte, valueA + valueB + valueC);
                                    amount = amount - valueC - valueB - valueA;
                                    hek(ref netTotals, analyte, amount);
                                    hej(ref netRunning, analyte, amount);
                                    hej(ref netSums, analyte, amount);
                                    // In mode 314074, efx decides GroupA and its negation decides
                                    // GroupB, so each net amount lands in exactly one of those
                                    // two. GroupC is chosen independently by efy or efw.
                                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
                                    {
                                        if (CultureTags.IsValidCulture(experimentName))
                                            hek(ref altNetTotals, analyte, amount);
                                        if (CultureTags.efx(experimentName))
                                            hek(ref netTotalsGroupA, analyte, amount);
                                        if (CultureTags.efy(experimentName) || CultureTags.efw(experimentName))
                                            hek(ref netTotalsGroupC, analyte, amount);
                                        if (!CultureTags.efx(experimentName))
                                            hek(ref netTotalsGroupB, analyte, amount);
                                    }
                                    // AllocateCharges receives the position's rate, multiplier and
                                    // three shares and records into allocations by ref.
                                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
                                        RuleEvaluator.AllocateCharges(sampleId, position, analyte, "", mode, multiplier, rate, shareA, shareB, shareC, ReportContext, dataRow, ref allocations, ConstantProvider.ohc(1) != 0);
                                    hek(ref allNet, analyte, amount);

                                    // The category tables are chosen from the detail texts loaded
                                    // earlier, each compared after opf. statusText feeds
                                    // categoryANet, typeText feeds categoryBNet and categoryCNet,
                                    // and classText feeds categoryDNet. One amount can land in
                                    // several tables; for example, a typeText equal to string
                                    // 324470 adds to both categoryBNet and categoryCNet.
                                    if (StringEquality.pmg(InputValidator.opf(statusText), StringTable.GetString(324526)) || StringEquality.pmg(InputValidator.opf(statusText), StringTable.GetString(324514)))
                                    {
                                        hek(ref categoryANet, analyte, amount);
                                        if (CultureTags.IsValidCulture(experimentName))
                                            hek(ref altCategoryANet, analyte, amount);
                                    }
                                    if (StringEquality.pmg(InputValidator.opf(typeText), StringTable.GetString(324493)) || StringEquality.pmg(InputValidator.opf(typeText), StringTable.GetString(314673)) || StringEquality.pmg(InputValidator.opf(typeText), StringTable.GetString(324470)))
                                        hek(ref categoryBNet, analyte, amount);
                                    if (StringEquality.pmg(InputValidator.opf(typeText), StringTable.GetString(324470)))
                                    {
                                        hek(ref categoryCNet, analyte, amount);
                                        if (CultureTags.IsValidCulture(experimentName))
                                            hek(ref altCategoryCNet, analyte, amount);
                                    }
                                    if (StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(320511))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(325586))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(314045))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(314709))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(325540))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(314696))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(314011))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(325506))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(325463))
                                        || StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(325445)))
                                        hek(ref categoryDNet, analyte, amount);
                                    // typeBNet and typeANet use the position's own category or its
                                    // key-list membership, so a key found in both lists adds to
                                    // both tables.
                                    if (StringEquality.pmg(category, StringTable.GetString(320511))
                                        || StringEquality.pmg(category, StringTable.GetString(325586))
                                        || StringEquality.pmg(category, StringTable.GetString(325540))
                                        || StringEquality.pmg(category, StringTable.GetString(325506))
                                        || ListContains.qdl(ReportContext.SecondaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))
                                        hek(ref typeBNet, analyte, amount);
                                    if (StringEquality.pmg(category, StringTable.GetString(314045))
                                        || StringEquality.pmg(category, StringTable.GetString(314011))
                                        || StringEquality.pmg(category, StringTable.GetString(314717))
                                        || ListContains.qdl(ReportContext.PrimaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))
                                        hek(ref typeANet, analyte, amount);

                                    // The aged-net test comes from Overrides in mode 314074 with UseAlternate
                                    // set. Otherwise it depends on the rank and the category.
                                    // Known aliases are never counted as aged.
                                    if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)) && ReportContext.UseAlternate)
                                    {
                                        if (StringEquality.pmg(ConfigReader.qhb(ReportContext.Overrides, FormatJoiner.phc(sampleId, StringTable.GetString(314220), position, StringTable.GetString(325306))), StringTable.GetString(325281)) && !CultureTags.IsKnownAlias(analyte))
                                            hek(ref agedNet, analyte, amount);
                                    }
                                    else
                                    {
                                        // Outside that mode, a rank below the threshold counts as
                                        // aged when both pho tests, against 325540 and 314011,
                                        // hold. Other ranks count as aged when the category is
                                        // 325506 or 314717.
                                        bool aged;
                                        if (rank < ConstantProvider.ohc(52))
                                            aged = StringComparer2.pho(category, StringTable.GetString(325540)) && StringComparer2.pho(category, StringTable.GetString(314011));
                                        else
                                            aged = StringEquality.pmg(category, StringTable.GetString(325506)) || StringEquality.pmg(category, StringTable.GetString(314717));
                                        if (aged && !CultureTags.IsKnownAlias(analyte))
                                            hek(ref agedNet, analyte, amount);
                                    }

                                    // The 326850 analyte is split by class text into three group
                                    // tables. Every other analyte goes to groupNet4 when its
                                    // trimmed class text passes all four pho tests.
                                    if (StringEquality.pmg(CultureTags.NormalizeCulture(analyte), StringTable.GetString(326850)))
                                    {
                                        if (StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(320511)))
                                            hek(ref groupNet1, analyte, amount);
                                        if (StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(325586)))
                                            hek(ref groupNet2, analyte, amount);
                                        if (StringEquality.pmg(InputValidator.opf(classText), StringTable.GetString(314045)))
                                            hek(ref groupNet3, analyte, amount);
                                    }
                                    else if (StringComparer2.pho(StringTrimmer.pmy(classText), "")
                                        && StringComparer2.pho(StringTrimmer.pmy(classText), StringTable.GetString(314709))
                                        && StringComparer2.pho(StringTrimmer.pmy(classText), StringTable.GetString(325463))
                                        && StringComparer2.pho(StringTrimmer.pmy(classText), StringTable.GetString(325445)))
                                    {
                                        hek(ref groupNet4, analyte, amount);
                                    }

                                    // rates, factors and volumes feed the per-item scaling after
                                    // the sample pass. rateTotals and volumeTotals go through hej
                                    // instead and are not cleared in this method.
                                    hej(ref rateTotals, analyte, rate);
                                    hek(ref rates, analyte, rate);
                                    hek(ref factors, analyte, factor);
                                    hej(ref volumeTotals, analyte, volume);
                                    hek(ref volumes, analyte, volume);
                                    // lastValueNet is rebuilt from the raw amount field with the
                                    // same factor, mode and share steps as the net amount above.
                                    amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(dataRow, checked(ListCounter.qdr(dataRow) - ConstantProvider.ohc(3)))));
                                    amount *= factor;
                                    if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                        amount *= ConstantProvider.ohf(8);
                                    valueA = amount * (shareA / ConstantProvider.ohf(6));
                                    valueB = amount * (shareB / ConstantProvider.ohf(6));
                                    valueC = amount * (shareC / ConstantProvider.ohf(6));
                                    amount = amount - valueC - valueB - valueA;
                                    hek(ref lastValueNet, analyte, amount);
                                    hel(ref itemCounters, analyte, ConstantProvider.ohc(3));
                                    if (isLandscape)
                                    {
                                        // Landscape base amounts per analyte come from baseValue
                                        // or, with an override, from the level-based volume
                                        // formula. itemBaseAmounts is cleared per sample and
                                        // baseAmounts per item, while scaledBaseAmounts receives
                                        // the value times weight.
                                        baseAmount = baseValue;
                                        if (overrideValue > ConstantProvider.ohe(0))
                                            baseAmount = ConstantProvider.ohf(77) * NumberParser2.Square(level / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108));
                                        hej(ref baseAmounts, analyte, baseAmount);
                                        hej(ref itemBaseAmounts, analyte, baseAmount);
                                        baseAmount *= weight;
                                        hej(ref scaledBaseAmounts, analyte, baseAmount);
                                    }
                                }
                                else
                                {
                                    // Fallback for positions that fail the category filter. Only a
                                    // rate and a volume are kept, and neither fallback rate is
                                    // multiplied by adjustment. The breakdown is used only when
                                    // LayoutType equals the single constant tested here, with
                                    // amount scaled by the mode before the call.
                                    amount = ConstantProvider.ohf(0);
                                    multiplier = ConstantProvider.ohf(1);
                                    volume = ConstantProvider.ohf(0);
                                    double fallbackRate = ConstantProvider.ohf(0);
                                    if (ReportContext.LayoutType == ConstantProvider.ohc(142))
                                    {
                                        bool isSingle = ConstantProvider.ohc(1) != 0;
                                        if (groupDepth == 0)
                                            isSingle = ConstantProvider.ohc(3) != 0;
                                        amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(dataRow, checked(ListCounter.qdr(dataRow) - ConstantProvider.ohc(3)))));
                                        if (StringEquality.pmg(mode, StringTable.GetString(314673)))
                                            amount *= ConstantProvider.ohf(8);
                                        CacheClearer.qgf(breakdown);
                                        breakdown = calculator.BuildTertiaryBreakdown(ReportContext, isSingle, amount, baseValue, adjustment, analyte, itemName, status, selectedKey, recordKey, owner, flags, categoryLabel, unitLabel, levelText, category, overrideValue);
                                        volume = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326764));
                                        fallbackRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(326722));
                                    }
                                    else
                                    {
                                        volume = baseValue * adjustment * multiplier;
                                        fallbackRate = baseValue * ConstantProvider.ohf(127) / (level * level);
                                        if (overrideValue > ConstantProvider.ohe(0))
                                        {
                                            fallbackRate = ConstantProvider.ohe(108) / overrideValue;
                                            volume = ConstantProvider.ohf(77) * NumberParser2.Square(level / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108));
                                        }
                                    }
                                    hek(ref fallbackRates, analyte, fallbackRate);
                                    hej(ref fallbackVolumes, analyte, volume);
                                    // For each item, cacheTable15 records the analytes seen on
                                    // owned positions that failed the filter.
                                    if (StringEquality.pmg(owner, experimentName))
                                    {
                                        if (!KeyChecker.ppa(cacheTable15, itemName))
                                            HashtableWriter.qbp(cacheTable15, itemName, HashtableFactory.qer());
                                        table = (Hashtable)HashtableReader.ppc(cacheTable15, itemName);
                                        hej(ref table, analyte, ConstantProvider.ohf(1));
                                    }
                                }
                            }

                            // netAmount is added only for positions that pass both category
                            // filters. This is the same test as above.
                            if ((StringComparer2.pho(category, StringTable.GetString(314709)) || ListContains.qdl(ReportContext.PrimaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))
                                && (StringComparer2.pho(category, StringTable.GetString(314696)) || (StringEquality.pmg(category, StringTable.GetString(314696)) && ListContains.qdl(ReportContext.SecondaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), position)))))
                            {
                                // netAmounts collects per-item sums across samples for the
                                // landscape variance block. itemNetAmounts holds one sample's
                                // values and is cleared after each sample only in landscape mode.
                                hej(ref netAmounts, analyte, netAmount);
                                hej(ref itemNetAmounts, analyte, netAmount);
                            }
                        }

                        // Landscape per-sample statistics. Each analyte's net for this sample is
                        // squared into netSquares, and multiplied into netProducts by the sample's
                        // base amount times its position count. These sums feed the variance block
                        // for key 324780.
                        if (isLandscape)
                        {
                            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(itemNetAmounts));
                            try
                            {
                                while (EnumeratorMover.opj(enumerator))
                                {
                                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                                    netSquare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(itemNetAmounts, key)));
                                    netSquare = NumberParser2.Square(netSquare);
                                    hek(ref netSquares, key, netSquare);
                                }
                            }
                            finally
                            {
                                disposable = enumerator as IDisposable;
                                if (disposable != null)
                                    DisposeHelper.ont(disposable);
                            }
                            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(itemNetAmounts));
                            try
                            {
                                while (EnumeratorMover.opj(enumerator))
                                {
                                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                                    int itemCount = DictionaryReader.qiv(itemCounters, key);
                                    // For example, baseValue 2 with 3 counted positions gives 6,
                                    // and a sample net of 5 then adds 30 to netProducts. With an
                                    // override, the level formula replaces baseValue, using the
                                    // level of the last position processed.
                                    baseAmount = baseValue * itemCount;
                                    if (overrideValue > ConstantProvider.ohe(0))
                                        baseAmount = ConstantProvider.ohf(77) * NumberParser2.Square(level / ConstantProvider.ohf(204)) / (overrideValue / ConstantProvider.ohe(108)) * itemCount;
                                    product = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(itemNetAmounts, key))) * baseAmount;
                                    hek(ref netProducts, key, product);
                                }
                            }
                            finally
                            {
                                disposable = enumerator as IDisposable;
                                if (disposable != null)
                                    DisposeHelper.ont(disposable);
                            }
                            // Clearing the per-sample tables here makes each square and product
                            // cover one sample, while netSquares, netProducts and baseSquares keep
                            // gathering for the whole item.
                            HashtableClearer.qev(itemNetAmounts);
                            ColumnMapClearer.swv(itemCounters);
                            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(itemBaseAmounts));
                            try
                            {
                                while (EnumeratorMover.opj(enumerator))
                                {
                                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                                    baseSquare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(itemBaseAmounts, key)));
                                    baseSquare = NumberParser2.Square(baseSquare);
                                    hek(ref baseSquares, key, baseSquare);
                                }
                            }
                            finally
                            {
                                disposable = enumerator as IDisposable;
                                if (disposable != null)
                                    DisposeHelper.ont(disposable);
                            }
                            HashtableClearer.qev(itemBaseAmounts);
                        }
                    }
                    else if (StringEquality.pmg(sampleType, StringTable.GetString(324470)))
                    {
                        query = StringJoiner.pjo(StringTable.GetString(314642), sampleId, StringTable.GetString(309095));
                        if (Printer.LoadOrders(ref queryResult, query, "", ConstantProvider.ohc(1) != 0))
                        {
                            for (int detailIndex = ConstantProvider.ohc(1); detailIndex < ListCounter.qdr(queryResult); detailIndex = checked(detailIndex + ConstantProvider.ohc(3)))
                            {
                                detailRow = (Hashtable)ListAccess.qdb(queryResult, detailIndex);
                                // Both tests read the category and the position from the detail row.
                                if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(308265))), StringTable.GetString(314709))
                                    && !ListContains.qdl(ReportContext.PrimaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(741610))))))
                                    continue;
                                if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(308265))), StringTable.GetString(314696))
                                    && !(StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(308265))), StringTable.GetString(314696)) && ListContains.qdl(ReportContext.SecondaryKeys, StringJoiner.pjo(sampleId, StringTable.GetString(314220), ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(741610)))))))
                                    continue;
                                // levelText is overwritten from the detail row, and otherAnalyte
                                // is used only for the threshold lookup.
                                levelText = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(314278)));
                                string otherAnalyte = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(314301)));
                                if (StringEquality.pmg(ConfigReader.qhb(ReportContext.Settings, recordKey), StringTable.GetString(314076)) && StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
                                {
                                    if (KeyChecker.ppa(ReportContext.AlternateThresholds, CultureTags.NormalizeCulture(otherAnalyte)))
                                    {
                                        string threshold = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportContext.AlternateThresholds, CultureTags.NormalizeCulture(otherAnalyte)), StringTable.GetString(314062)));
                                        if (NumberParser2.ParseFloat(levelText) < NumberParser2.ParseFloat(threshold) && NumberParser2.ParseFloat(levelText) > ConstantProvider.ohe(0))
                                            continue;
                                    }
                                }
                                else if (KeyChecker.ppa(ReportContext.Thresholds, CultureTags.NormalizeCulture(otherAnalyte)))
                                {
                                    string threshold = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(ReportContext.Thresholds, CultureTags.NormalizeCulture(otherAnalyte)), StringTable.GetString(314062)));
                                    if (NumberParser2.ParseFloat(levelText) < NumberParser2.ParseFloat(threshold) && NumberParser2.ParseFloat(levelText) > ConstantProvider.ohe(0))
                                        continue;
                                }
                                otherIncludedCount = checked(otherIncludedCount + ConstantProvider.ohc(3));
                            }
                        }
                    }

                    // hem runs once per group filter for every sample with history, whatever its
                    // type, and writes into the matching extraAmounts table.
                    hem(ReportContext.FirstGroupFilter, ref extraAmounts1, sampleId, sampleType, itemName, selectedKey, recordKey, owner, rankText, mode, baseValue, overrideValue);
                    hem(ReportContext.SecondGroupFilter, ref extraAmounts2, sampleId, sampleType, itemName, selectedKey, recordKey, owner, rankText, mode, baseValue, overrideValue);
                    hem(ReportContext.ThirdGroupFilter, ref extraAmounts3, sampleId, sampleType, itemName, selectedKey, recordKey, owner, rankText, mode, baseValue, overrideValue);
                }
            }

            // Per-item scaling. Each per-analyte value is divided by typeAItems, then multiplied
            // by itemWeight and by weight over itemWeight, so itemWeight cancels apart from
            // rounding unless it is zero. For example, a gross of 120 with typeAItems 4 and weight
            // 2 gives 60. The result goes into an instance cacheTable and, for some tables, into a
            // scaled table that spans items.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(grossAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable01, key, valueB);
                    hej(ref scaledGrossAmounts, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            // Net totals get the same scaling into cacheTable02, which the alternate final table
            // divides by the GroupValues counts. They also go into scaledNetTotals, which drives
            // most of the final tables.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable02, key, valueB);
                    hej(ref scaledNetTotals, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            // Mode 314074 tables are scaled the same way and cleared afterwards. altNetTotals is
            // kept until the alternate category shares below have read it.
            if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
            {
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altGrossAmounts));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altGrossAmounts, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable03, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(altGrossAmounts);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altWeightedAmounts));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altWeightedAmounts, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable24, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(altWeightedAmounts);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altNetTotals));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altNetTotals, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable04, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotalsGroupB));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotalsGroupB, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable05, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(netTotalsGroupB);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotalsGroupA));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotalsGroupA, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable06, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(netTotalsGroupA);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotalsGroupC));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotalsGroupC, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable07, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(netTotalsGroupC);
            }
            // lastValueNet is cleared once its scaled copy exists. scaledLastValueNet later serves
            // as the divisor of the final ratio table.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(lastValueNet));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lastValueNet, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable08, key, valueB);
                    hej(ref scaledLastValueNet, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            HashtableClearer.qev(lastValueNet);
            // typeBNet and typeANet go to cacheTable09 and cacheTable10 with no cross-item copy,
            // and are cleared with the other per-item tables.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(typeBNet));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(typeBNet, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable09, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(typeANet));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(typeANet, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable10, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    // netPerCount divides by typeACount rather than typeAItems. Multiplying and
                    // then dividing by weight leaves the value unchanged unless weight is zero,
                    // which gives NaN.
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netTotals, key))) / typeACount * weight / weight;
                    hej(ref netPerCount, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            // The three group-filter tables filled by hem are scaled into cacheTable35 through
            // cacheTable37.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(extraAmounts1));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraAmounts1, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable35, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(extraAmounts2));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraAmounts2, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable36, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(extraAmounts3));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraAmounts3, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable37, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            // countedAmounts goes to cacheTable27 in every mode. The copy into
            // scaledCountedAmounts happens only in mode 314074, further down.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(countedAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countedAmounts, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable27, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
            {
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altCountedAmounts));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altCountedAmounts, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable28, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
            }
            // altCountedAmounts is cleared whatever the mode, so it never carries into the next
            // item.
            HashtableClearer.qev(altCountedAmounts);
            // factors are scaled into scaledFactors, which spans items, and the per-item table is
            // cleared right after.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(factors));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(factors, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref scaledFactors, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            HashtableClearer.qev(factors);
            // The scaled share A and C parts go to cacheTable29 and cacheTable30 and to
            // scaledShareA and scaledShareC. The final table subtracts them from
            // scaledWeightedAmounts.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightedShareA));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedShareA, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable29, key, valueB);
                    hej(ref scaledShareA, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            HashtableClearer.qev(weightedShareA);
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightedShareC));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedShareC, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable30, key, valueB);
                    hej(ref scaledShareC, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            HashtableClearer.qev(weightedShareC);
            // In mode 314074, the alternate share tables and agedNet are scaled and cleared here.
            // In other modes, agedNet waits for the clears after the category loop.
            if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
            {
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altShareA));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altShareA, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable31, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(altShareA);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altShareB));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altShareB, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable33, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(altShareB);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altShareC));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altShareC, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable32, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(altShareC);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(agedNet));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(agedNet, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref cacheTable49, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(agedNet);
            }

            // Category shares. scaledNet is the analyte's summed net divided by typeACount and
            // multiplied by weight. Each category's share is its net over the total net, times
            // scaledNet. For allNet 200, typeACount 4 and weight 3, scaledNet is 150, and a
            // categoryANet of 50 gives 37.5. NaN or infinite shares, as from a zero total, become
            // zero.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(allNet));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(allNet, key)));
                    valueA = valueB / typeACount;
                    double scaledNet = valueA * weight;
                    if (KeyChecker.ppa(categoryANet, key))
                    {
                        double categoryShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryANet, key))) / valueB * scaledNet;
                        if (SelfInstanceHolder018.qob(categoryShare) || InfinityChecker.pur(categoryShare))
                            categoryShare = ConstantProvider.ohf(0);
                        hej(ref cacheTable16, key, categoryShare);
                        hej(ref categoryAShares, key, categoryShare);
                    }
                    if (KeyChecker.ppa(categoryBNet, key))
                    {
                        double categoryShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryBNet, key))) / valueB * scaledNet;
                        if (SelfInstanceHolder018.qob(categoryShare) || InfinityChecker.pur(categoryShare))
                            categoryShare = ConstantProvider.ohf(0);
                        hej(ref cacheTable18, key, categoryShare);
                        hej(ref categoryBShares, key, categoryShare);
                    }
                    if (KeyChecker.ppa(categoryCNet, key))
                    {
                        double categoryShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryCNet, key))) / valueB * scaledNet;
                        if (SelfInstanceHolder018.qob(categoryShare) || InfinityChecker.pur(categoryShare))
                            categoryShare = ConstantProvider.ohf(0);
                        hej(ref cacheTable19, key, categoryShare);
                        hej(ref categoryCShares, key, categoryShare);
                    }
                    if (KeyChecker.ppa(categoryDNet, key))
                    {
                        double categoryShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryDNet, key))) / valueB * scaledNet;
                        if (SelfInstanceHolder018.qob(categoryShare) || InfinityChecker.pur(categoryShare))
                            categoryShare = ConstantProvider.ohf(0);
                        hej(ref cacheTable20, key, categoryShare);
                    }
                    // agedNet can already be empty here. When ReportMode matches string 314074, it is
                    // cleared above before this loop runs, so the aged share is then never
                    // filled for this item.
                    if (KeyChecker.ppa(agedNet, key))
                    {
                        double categoryShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(agedNet, key))) / valueB * scaledNet;
                        if (SelfInstanceHolder018.qob(categoryShare) || InfinityChecker.pur(categoryShare))
                            categoryShare = ConstantProvider.ohf(0);
                        hej(ref agedShares, key, categoryShare);
                    }
                    hej(ref cacheTable17, key, scaledNet);
                    hej(ref scaledAllNet, key, scaledNet);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            // The alternate category shares repeat the same steps from altNetTotals into
            // cacheTable25 and cacheTable26.
            if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
            {
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altNetTotals));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altNetTotals, key)));
                        valueA = valueB / typeACount;
                        double scaledNet = valueA * weight;
                        if (KeyChecker.ppa(altCategoryANet, key))
                        {
                            double categoryShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altCategoryANet, key))) / valueB * scaledNet;
                            if (SelfInstanceHolder018.qob(categoryShare) || InfinityChecker.pur(categoryShare))
                                categoryShare = ConstantProvider.ohf(0);
                            hej(ref cacheTable25, key, categoryShare);
                        }
                        if (KeyChecker.ppa(altCategoryCNet, key))
                        {
                            double categoryShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altCategoryCNet, key))) / valueB * scaledNet;
                            if (SelfInstanceHolder018.qob(categoryShare) || InfinityChecker.pur(categoryShare))
                                categoryShare = ConstantProvider.ohf(0);
                            hej(ref cacheTable26, key, categoryShare);
                        }
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
                HashtableClearer.qev(altNetTotals);
            }
            // The category, aged and net tables are cleared here so that the next item starts
            // empty.
            HashtableClearer.qev(categoryANet);
            HashtableClearer.qev(categoryBNet);
            HashtableClearer.qev(categoryCNet);
            HashtableClearer.qev(categoryDNet);
            HashtableClearer.qev(agedNet);
            HashtableClearer.qev(allNet);
            HashtableClearer.qev(altCategoryANet);
            HashtableClearer.qev(altCategoryCNet);

            // The four group nets are scaled like the other per-item tables into cacheTable40
            // through cacheTable43, then cleared.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(groupNet1));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupNet1, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable40, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(groupNet2));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupNet2, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable41, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(groupNet3));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupNet3, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable42, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(groupNet4));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(groupNet4, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable43, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            HashtableClearer.qev(groupNet1);
            HashtableClearer.qev(groupNet2);
            HashtableClearer.qev(groupNet3);
            HashtableClearer.qev(groupNet4);

            // The share totals go to cacheTable11 through cacheTable13. Only shareSums also keeps
            // a cross-item scaled copy, which the final share table reads.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareATotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareATotals, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable11, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareCTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCTotals, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable12, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareSums));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareSums, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable13, key, valueB);
                    hej(ref scaledShareSums, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            // weightedAmounts is scaled twice with the same formula, once into cacheTable23 and
            // once into scaledWeightedAmounts.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightedAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedAmounts, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref cacheTable23, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightedAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedAmounts, key))) / typeAItems * itemWeight * (weight / itemWeight);
                    hej(ref scaledWeightedAmounts, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
            {
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(countedAmounts));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string key = (string)EnumeratorCurrent2.pei(enumerator);
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countedAmounts, key))) / typeAItems * itemWeight * (weight / itemWeight);
                        hej(ref scaledCountedAmounts, key, valueB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                        DisposeHelper.ont(disposable);
                }
            }

            // The summed rate is averaged over typeACount into ratesPerCount, then multiplied by
            // weight into cacheTable21 and scaledRates. scaledVolumes is derived from the mean
            // volume and the mean rate through two constants and MathFunctions.oxo, then weighted.
            // Every analyte in rates also has a volumes entry, because both tables are filled
            // together for each passing position.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(rates));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rates, key))) / typeACount;
                    hej(ref ratesPerCount, key, valueB);
                    valueB *= weight;
                    hej(ref cacheTable21, key, valueB);
                    hej(ref scaledRates, key, valueB);
                    double rateMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rates, key))) / typeACount;
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(volumes, key))) / typeACount;
                    valueB = ConstantProvider.ohf(204) * MathFunctions.oxo(valueB / (ConstantProvider.ohf(77) * rateMean));
                    valueB *= weight;
                    hej(ref scaledVolumes, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            HashtableClearer.qev(rates);
            // Fallback rates are averaged over typeACount and weighted, with no per-count copy.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(fallbackRates));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(fallbackRates, key))) / typeACount;
                    valueB *= weight;
                    hej(ref cacheTable22, key, valueB);
                    hej(ref scaledFallbackRates, key, valueB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
            HashtableClearer.qev(fallbackRates);

            // In mode 314074, each print line is looked up in every allocation group. A found
            // allocation is scaled like the other per-item values and added into groupWeights
            // under the same group and line. The group's dictionary is created first if it is
            // missing.
            if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)))
            {
                for (int printIndex = ConstantProvider.ohc(1); printIndex < ListCounter.qdr(printLines); printIndex = checked(printIndex + ConstantProvider.ohc(3)))
                {
                    currentText = ObjectToString.ovo(ListAccess.qdb(printLines, printIndex));
                    SortedDictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator allocationKeys = allocations.Keys.GetEnumerator();
                    try
                    {
                        while (EnumeratorAdvanceValue.sxb(ref allocationKeys))
                        {
                            string allocationKey = CurrentKeyReader.swx(ref allocationKeys);
                            Dictionary<string, float> allocation = allocations[allocationKey];
                            if (!SelfInstanceHolder016.qnx(groupWeights, allocationKey))
                                groupWeights.Add(allocationKey, DictionaryFactory.qcz());
                            if (ContainsCheck.qhr(allocation, currentText))
                            {
                                float allocated = DictionaryGetter.qdn(allocation, currentText);
                                allocated = allocated / typeAItems * itemWeight * (weight / itemWeight);
                                Dictionary<string, float> groupWeight = groupWeights[allocationKey];
                                if (ContainsCheck.qhr(groupWeight, currentText))
                                    DictionarySetValue.qdp(groupWeight, currentText, DictionaryGetter.qdn(groupWeight, currentText) + allocated);
                                else
                                    DictionarySetter.qdj(groupWeight, currentText, allocated);
                            }
                        }
                    }
                    finally
                    {
                        allocationKeys.Dispose();
                    }
                }
            }
            IndexSetter.sxd(allocations);

            // Landscape variance estimate for key 324780 only, from this item's sums across
            // samples. covariance and baseVariance take the sum of products minus the product of
            // sums over the count, divided by typeACount less a constant. The combined value,
            // times the squared ratio of itemWeight to ReportContext.dnv, goes to cacheTable46.
            // The mean net times itemWeight goes to cacheTable47. Infinite results are written as
            // zero.
            if (isLandscape && KeyChecker.ppa(netAmounts, StringTable.GetString(324780)) && KeyChecker.ppa(netSums, StringTable.GetString(324780)))
            {
                string totalKey = StringTable.GetString(324780);
                netSum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, totalKey)));
                double sumMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netSums, totalKey))) / typeACount;
                if (KeyChecker.ppa(netSquares, totalKey) && KeyChecker.ppa(baseAmounts, totalKey) && KeyChecker.ppa(netProducts, totalKey) && KeyChecker.ppa(baseSquares, totalKey))
                {
                    valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netSquares, totalKey)));
                    baseSum = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseAmounts, totalKey)));
                    product = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netProducts, totalKey)));
                    double covariance = product - baseSum * netSum / typeACount;
                    covariance /= checked(typeACount - ConstantProvider.ohc(3));
                    double baseVariance = (NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseSquares, totalKey))) - baseSum * baseSum / typeACount) / checked(typeACount - ConstantProvider.ohc(3));
                    double netDeviation = MathFunctions.oxo((valueA - netSum * netSum / typeACount) / checked(typeACount - ConstantProvider.ohc(3)));
                    double netMean = netSum / typeACount;
                    double baseMean = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseAmounts, totalKey))) / typeACount;
                    // valueB squares the MathFunctions.oxo of a sum: the squared net deviation,
                    // covariance and base variance, weighted by the ratio of net mean to base mean
                    // and multiplied by the difference of a constant over typeACount and over the
                    // total sample count, plus the squared deviation over that total.
                    valueB = NumberParser2.Square(MathFunctions.oxo((NumberParser2.Square(netDeviation) - ConstantProvider.ohf(8) * (netMean / baseMean) * covariance + NumberParser2.Square(netMean / baseMean) * baseVariance) * (ConstantProvider.ohe(15) / typeACount - ConstantProvider.ohe(15) / checked(typeACount + typeBCount)) + NumberParser2.Square(netDeviation) / checked(typeACount + typeBCount)));
                    valueA = itemWeight / ReportContext.dnv;
                    valueA = NumberParser2.Square(valueA);
                    valueC = valueB * valueA;
                    if (InfinityChecker.pur(valueC))
                        valueC = ConstantProvider.ohf(0);
                    hek(ref cacheTable46, totalKey, valueC);
                    valueB = sumMean * itemWeight;
                    if (InfinityChecker.pur(valueB))
                        valueB = ConstantProvider.ohf(0);
                    hek(ref cacheTable47, totalKey, valueB);
                }
            }
            // The per-item tables are cleared here, and the scaled cross-item tables are kept for
            // the final phase.
            HashtableClearer.qev(netAmounts);
            HashtableClearer.qev(netSums);
            HashtableClearer.qev(netSquares);
            HashtableClearer.qev(baseAmounts);
            HashtableClearer.qev(netProducts);
            HashtableClearer.qev(baseSquares);
            HashtableClearer.qev(scaledBaseAmounts);
            HashtableClearer.qev(grossAmounts);
            HashtableClearer.qev(netTotals);
            HashtableClearer.qev(typeBNet);
            HashtableClearer.qev(typeANet);
            HashtableClearer.qev(shareATotals);
            HashtableClearer.qev(shareCTotals);
            HashtableClearer.qev(shareSums);
            HashtableClearer.qev(weightedAmounts);
            HashtableClearer.qev(countedAmounts);
            HashtableClearer.qev(extraAmounts1);
            HashtableClearer.qev(extraAmounts2);
            HashtableClearer.qev(extraAmounts3);

            // averageSpan uses the owned samples' mean span when ownMatches grew past its start
            // value, and otherwise uses totalSpan over all counted samples. For example, ownSpan
            // 30 over ownMatches 3 gives 10, and weight 2 makes 20. It is written under one fixed
            // key, so every item writes to the same entry.
            float averageSpan;
            if (ownMatches > ConstantProvider.ohc(1))
                averageSpan = (float)ownSpan / (float)ownMatches;
            else
                averageSpan = totalSpan / ((float)typeACount + (float)typeBCount);
            averageSpan *= weight;
            hek(ref cacheTable45, StringTable.GetString(265909), averageSpan);
            hek(ref averageSpans, StringTable.GetString(265909), averageSpan);
            span = ConstantProvider.ohc(1);
            totalSpan = ConstantProvider.ohc(1);
            if (isLandscape)
            {
                // In landscape mode, pageIndex advances by the item's sample count, and
                // printedRows by its included counts plus rowCursor.
                pageIndex = checked(pageIndex + (typeACount + typeBCount));
                printedRows = checked(printedRows + (includedCount + otherIncludedCount + rowCursor));
            }
        }

        // isLandscape is reassigned only after the item loop, so every item in this call sees the
        // value it had on entry.
        isLandscape = ConstantProvider.ohc(1) != 0;
        // results is the experiment's table in totals and is created on first use. Each block
        // below builds a new table of formatted strings and stores it in results under a fixed
        // key.
        if (!KeyChecker.ppa(totals, experimentName))
            HashtableWriter.qbp(totals, experimentName, HashtableFactory.qer());
        results = (Hashtable)HashtableReader.ppc(totals, experimentName);

        // These are the plain scaled net totals, formatted with string 272470, the format shared
        // by most ratio tables below.
        table = HashtableFactory.qer();
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(scaledNetTotals));
        try
        {
            while (EnumeratorMover.opj(enumerator))
            {
                string key = (string)EnumeratorCurrent2.pei(enumerator);
                valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledNetTotals, key)));
                HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(valueB, StringTable.GetString(272470)));
            }
        }
        finally
        {
            disposable = enumerator as IDisposable;
            if (disposable != null)
                DisposeHelper.ont(disposable);
        }
        HashtableWriter.qbp(results, StringTable.GetString(272437), table);

        // The same net totals divided by totalWeight, using a different format string.
        table = HashtableFactory.qer();
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(scaledNetTotals));
        try
        {
            while (EnumeratorMover.opj(enumerator))
            {
                string key = (string)EnumeratorCurrent2.pei(enumerator);
                valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledNetTotals, key))) / totalWeight;
                HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(valueB, StringTable.GetString(272424)));
            }
        }
        finally
        {
            disposable = enumerator as IDisposable;
            if (disposable != null)
                DisposeHelper.ont(disposable);
        }
        HashtableWriter.qbp(results, StringTable.GetString(272415), table);

        // Ratio table: each analyte's scaled net total over its scaled last-value net, times a
        // constant. Both are divided by totalWeight first, which cancels out.
        table = HashtableFactory.qer();
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(scaledLastValueNet));
        try
        {
            while (EnumeratorMover.opj(enumerator))
            {
                string key = (string)EnumeratorCurrent2.pei(enumerator);
                valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledLastValueNet, key))) / totalWeight;
                valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledNetTotals, key))) / totalWeight;
                valueC = valueA / valueB * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(valueC, StringTable.GetString(272470)));
            }
        }
        finally
        {
            disposable = enumerator as IDisposable;
            if (disposable != null)
                DisposeHelper.ont(disposable);
        }
        HashtableWriter.qbp(results, StringTable.GetString(274339), table);

        // shareSums was cleared at the end of every item and is reused here as the output table.
        // When key 324780 is present in scaledNetTotals, each analyte with scaled share sums gets
        // their ratio to scaledGrossAmounts, times a constant. Otherwise the stored table is
        // empty.
        if (KeyChecker.ppa(scaledNetTotals, StringTable.GetString(324780)))
        {
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(scaledNetTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    if (KeyChecker.ppa(scaledShareSums, key))
                    {
                        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledShareSums, key)));
                        valueC = valueA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledGrossAmounts, key)));
                        valueC *= ConstantProvider.ohf(6);
                        HashtableWriter2.pfw(shareSums, key, NumberParser2.FormatDouble(valueC, StringTable.GetString(272470)));
                    }
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
        }
        HashtableWriter.qbp(results, StringTable.GetString(274175), shareSums);

        // Fallback share: the fallback rate over the sum of the fallback and main rates, times a
        // constant. For example, fallback 1 and main 3 give 0.25 before the constant. An analyte
        // with only fallback rates gives the constant itself.
        table = HashtableFactory.qer();
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(scaledFallbackRates));
        try
        {
            while (EnumeratorMover.opj(enumerator))
            {
                string key = (string)EnumeratorCurrent2.pei(enumerator);
                valueB = ConstantProvider.ohf(0);
                valueA = ConstantProvider.ohf(0);
                if (KeyChecker.ppa(scaledFallbackRates, key))
                    valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledFallbackRates, key)));
                if (KeyChecker.ppa(scaledRates, key))
                    valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledRates, key)));
                valueA += valueB;
                valueC = valueB / valueA * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(valueC, StringTable.GetString(272470)));
            }
        }
        finally
        {
            disposable = enumerator as IDisposable;
            if (disposable != null)
                DisposeHelper.ont(disposable);
        }
        HashtableWriter.qbp(results, StringTable.GetString(274118), table);

        // Category A share as a ratio to the analyte's scaledAllNet, times the constant. The B and
        // C tables below follow the same steps.
        table = HashtableFactory.qer();
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(categoryAShares));
        try
        {
            while (EnumeratorMover.opj(enumerator))
            {
                string key = (string)EnumeratorCurrent2.pei(enumerator);
                valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryAShares, key)));
                valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledAllNet, key)));
                valueC = valueB / valueA * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(valueC, StringTable.GetString(272470)));
            }
        }
        finally
        {
            disposable = enumerator as IDisposable;
            if (disposable != null)
                DisposeHelper.ont(disposable);
        }
        HashtableWriter.qbp(results, StringTable.GetString(274093), table);

        table = HashtableFactory.qer();
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(categoryBShares));
        try
        {
            while (EnumeratorMover.opj(enumerator))
            {
                string key = (string)EnumeratorCurrent2.pei(enumerator);
                valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryBShares, key)));
                valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledAllNet, key)));
                valueC = valueB / valueA * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(valueC, StringTable.GetString(272470)));
            }
        }
        finally
        {
            disposable = enumerator as IDisposable;
            if (disposable != null)
                DisposeHelper.ont(disposable);
        }
        HashtableWriter.qbp(results, StringTable.GetString(274052), table);

        table = HashtableFactory.qer();
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(categoryCShares));
        try
        {
            while (EnumeratorMover.opj(enumerator))
            {
                string key = (string)EnumeratorCurrent2.pei(enumerator);
                valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryCShares, key)));
                valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledAllNet, key)));
                valueC = valueB / valueA * ConstantProvider.ohf(6);
                HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(valueC, StringTable.GetString(272470)));
            }
        }
        finally
        {
            disposable = enumerator as IDisposable;
            if (disposable != null)
                DisposeHelper.ont(disposable);
        }
        HashtableWriter.qbp(results, StringTable.GetString(270926), table);

        // The weighted average span is divided by totalWeight and stored under key 324780.
        // ReportContext.dsh gets a sorted dictionary under key 270889 on first use. The value for
        // experimentName is written through bpp.syz only when bpo.syx does not find it, so a
        // repeated call keeps the first value there while results still gets the new one.
        table = HashtableFactory.qer();
        if (KeyChecker.ppa(averageSpans, StringTable.GetString(265909)))
        {
            valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(averageSpans, StringTable.GetString(265909))));
            valueB /= totalWeight;
            if (!SettingsExistence.sxx(ReportContext.dsh, StringTable.GetString(270889)))
                SettingsWriter.sxz(ReportContext.dsh, StringTable.GetString(270889), bpn.syv());
            if (!bpo.syx((SortedDictionary<string, double>)bpd.syb(ReportContext.dsh, StringTable.GetString(270889)), experimentName))
                bpp.syz((SortedDictionary<string, double>)bpd.syb(ReportContext.dsh, StringTable.GetString(270889)), experimentName, valueB);
            HashtableWriter.qbp(table, StringTable.GetString(324780), NumberParser2.FormatDouble(valueB, StringTable.GetString(272470)));
        }
        HashtableWriter.qbp(results, StringTable.GetString(271971), table);

        // Net per rate: rateShare times totalWeight restores scaledRates, so each entry is the
        // scaled net total over the scaled rate. For example, a net of 90 with a rate of 30 gives
        // 3.
        table = HashtableFactory.qer();
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(scaledNetTotals));
        try
        {
            while (EnumeratorMover.opj(enumerator))
            {
                string key = (string)EnumeratorCurrent2.pei(enumerator);
                double rateShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledRates, key))) / totalWeight;
                valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledNetTotals, key))) / (rateShare * totalWeight);
                HashtableWriter.qbp(table, key, NumberParser2.FormatDouble(valueB, StringTable.GetString(271663)));
            }
        }
        finally
        {
            disposable = enumerator as IDisposable;
            if (disposable != null)
                DisposeHelper.ont(disposable);
        }
        HashtableWriter.qbp(results, StringTable.GetString(271596), table);

        // The final per-entry table. In mode 314074 with UseAlternate, it is built from
        // GroupValues counts. Otherwise, each analyte's scaled weighted amount minus scaled shares
        // A and C is divided by its scaled counted amount.
        table = HashtableFactory.qer();
        if (StringEquality.pmg(ReportContext.ReportMode, StringTable.GetString(314074)) && ReportContext.UseAlternate)
        {
            itemCounts = HashtableFactory.qer();
            // GroupValues is walked as group, then column, then entry. Only the inner dictionary
            // under columnKey, which the last processed item's weight selection set, is read.
            Dictionary<string, Dictionary<string, Dictionary<string, double>>>.KeyCollection.Enumerator groupKeys = ReportContext.GroupValues.Keys.GetEnumerator();
            try
            {
                while (DoubleKeyMover.sxv(ref groupKeys))
                {
                    string groupKey = DoubleKeyReader.sxr(ref groupKeys);
                    if (KeyExists2.qgx(usedItems, groupKey) && DictionaryValueMatches.sxt(ReportContext.GroupValues[groupKey], columnKey))
                    {
                        Dictionary<string, double>.KeyCollection.Enumerator entryKeys = SelfInstanceHolder154.qyn(SelfInstanceHolder153.qyl(ReportContext.GroupValues[groupKey][columnKey]));
                        try
                        {
                            while (SelfInstanceHolder156.qyr(ref entryKeys))
                            {
                                string entryKey = SelfInstanceHolder155.qyp(ref entryKeys);
                                double entryValue = SelfInstanceHolder022.qoj(ReportContext.GroupValues[groupKey][columnKey], entryKey);
                                // Entry values from different groups that share an entry key are
                                // combined in itemCounts through hek.
                                hek(ref itemCounts, entryKey, entryValue);
                            }
                        }
                        finally
                        {
                            entryKeys.Dispose();
                        }
                    }
                }
            }
            finally
            {
                groupKeys.Dispose();
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(itemCounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    double count = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(itemCounts, key)));
                    valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(cacheTable02, key)));
                    // In this mode the per-entry value is the accumulated net from cacheTable02
                    // divided by the summed count from ReportContext.GroupValues. Only groups whose item
                    // was actually used (usedItems) and that match the column key are counted.
                    valueA = valueC / count;
                    // This table is formatted through SelfInstanceHolder020.qof, unlike the
                    // earlier tables, which use FormatDouble with a format string.
                    HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref valueA));
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
        }
        else
        {
            // scaledCountedAmounts is filled only in mode 314074, so this branch yields entries
            // only when that mode is on and UseAlternate is off. For example, weighted 100 with
            // shares 10 and 20 over counted 35 gives 2.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(scaledWeightedAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string key = (string)EnumeratorCurrent2.pei(enumerator);
                    if (KeyChecker.ppa(scaledCountedAmounts, key))
                    {
                        double counted = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledCountedAmounts, key)));
                        double weighted = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledWeightedAmounts, key)));
                        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledShareA, key)));
                        valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(scaledShareC, key)));
                        weighted = (weighted - valueB - valueC) / counted;
                        HashtableWriter.qbp(table, key, SelfInstanceHolder020.qof(ref weighted));
                    }
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeHelper.ont(disposable);
            }
        }
        // The table is stored whichever branch built it, and it is empty when no entry qualified.
        HashtableWriter.qbp(results, StringTable.GetString(274786), table);
    }
}
