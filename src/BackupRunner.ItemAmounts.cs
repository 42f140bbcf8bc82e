/*
 * Computes report totals for one section of Context.ScenarioResults, item by item. After listing
 * the section's note keys and the distinct item keys, it weights each item from the section tables
 * and walks the history rows. For primary-kind records it runs through the group's measurement
 * rows in Context.ItemLines to derive rates, scales, ratio shares and charge allocations. Row
 * figures gather in local hashtables keyed by item name; after each item they are divided by
 * record counts, weighted by itemWeight and passed to UpdateAmount for the member tables.
 * Method-level variables are reset only at set points, so values such as fixedRate, recordKind and
 * the order detail fields can carry between rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class BackupRunner
{
    /// <summary>
    /// Works by side effect only. It resets TotalValue, PageBreaks and Notes, then feeds the member
    /// tables named in the passes after each item's rows, the per-status collections such as
    /// GroupTables and SheetTables, and MeasureTable. It leaves SpareTable, CurrentRecord and
    /// CurrentText holding the last row, record or text it handled. RowsPerPage is raised here but
    /// never reset, so repeated calls keep adding to it. sectionName must key a
    /// SortedDictionary&lt;string, Hashtable&gt; in Context.ScenarioResults for the section steps
    /// to find anything.
    /// </summary>
    internal void BuildReport2(string sectionName)
    {
        // Refers to the current entry of measurementRows. The per-cell walk, the per-detail walk
        // and the total step read its cells by fixed positions, and its length sets the walk
        // bounds and, outside one mode, the unit count.
        ArrayList measurementRow = null;
        // remainder is the gross amount after its three ratio shares are taken off, and it feeds
        // the base and factor rate totals. scratch holds each intermediate product just before it
        // is handed to a table and is overwritten by the next step.
        double remainder = 0d, scratch = 0d;

        // Like several local tables here, secondShareTotals and shareSumTotals are keyed by item
        // name and hold one item's sums. They are normalised after that item's history rows and
        // cleared at the end of its pass.
        Hashtable secondShareTotals = HashtableFactory.qer();
        Hashtable shareSumTotals = HashtableFactory.qer();
        HashtableFactory.qer();
        HashtableFactory.qer();
        // adjustedFirstShares and adjustedThirdShares take the first and third ratio shares of
        // amount times scale, and adjustedAmounts takes that scaled amount itself. After the item
        // they go to DiscountTable, UnitTable, and both CountTable and RateTable.
        Hashtable adjustedFirstShares = HashtableFactory.qer();
        Hashtable adjustedThirdShares = HashtableFactory.qer();
        Hashtable adjustedAmounts = HashtableFactory.qer();

        // Per matched row, baseRateTotals gets rate times remainder and factorRateTotals gets that
        // product times measuredFactor minus ConstantProvider.ohf(195). extendedRateTotals gets
        // rate times extendedAmount, and measuredRateTotals gets that product times the secondary
        // text value. None of these four is cleared in this method, so they keep receiving values
        // across items within one call.
        Hashtable measuredRateTotals = HashtableFactory.qer();
        Hashtable baseRateTotals = HashtableFactory.qer();
        Hashtable factorRateTotals = HashtableFactory.qer();
        Hashtable extendedRateTotals = HashtableFactory.qer();
        // unitRateTotals takes units times rate for each matched row. After the item it is
        // normalised with the same expression into both TaxTable and unitRateResults, and then
        // cleared.
        Hashtable unitRateTotals = HashtableFactory.qer();
        Hashtable unitRateResults = HashtableFactory.qer();
        // entryTotalsA, B and C are filled only by BuildEntry in the StringTable.GetString(639568)
        // report mode, one per Context group filter. They are normalised into DateTable, TimeTable
        // and NameTable.
        Hashtable entryTotalsA = HashtableFactory.qer();

        Hashtable entryTotalsB = HashtableFactory.qer();
        Hashtable entryTotalsC = HashtableFactory.qer();
        // allocatedTotals receives the summed charge allocation of each owned row from the
        // per-cell walk. Unlike the per-status tables, it is keyed only by item name, and it is
        // never cleared here.
        Hashtable allocatedTotals = HashtableFactory.qer();
        HashtableFactory.qer();
        // netAmountTotals keeps every matched row's net amount across items. pendingNetAmounts
        // gets the same values but is emptied after each group row, so netAmountSquares receives
        // the square of what one group row stored for an item name, not the square of a running
        // total.
        Hashtable netAmountTotals = HashtableFactory.qer();
        Hashtable pendingNetAmounts = HashtableFactory.qer();
        Hashtable netAmountSquares = HashtableFactory.qer();

        // queryRows is passed by ref to every Loader call in the method, for items, records and
        // orders, so a later load can leave a different list in it. Each step reads the rows it
        // needs straight after its own load, before another load runs.
        ArrayList groupRows = ListFactory2.qcv();
        ArrayList queryRows = ListFactory2.qcv();
        ArrayList measurementRows = null;
        // Holds the distinct item keys from the item load with empty arguments and drives the main
        // loop; it is rebuilt on each call.
        ArrayList itemKeys = null;
        // table is a scratch reference reused for note tables, preset tables, the share table and
        // member-table lookups. Each use assigns it before reading, so nothing read through it
        // carries from one use to the next.
        Hashtable table = null;
        // firstShareTotals, secondShareTotals and thirdShareTotals take the three ratio shares of
        // the scaled amount, and shareSumTotals takes their sum. They are normalised into
        // SummaryTable, AlignTable, FormatTable and BorderTable respectively.
        Hashtable thirdShareTotals = HashtableFactory.qer();
        Hashtable firstShareTotals = HashtableFactory.qer();

        // weightedAmounts, weightedFactors, weights and weightSquares are fed only when
        // Context.dpy has the group row's lookupKey. None of them is cleared, so they span every
        // item in the call.
        Hashtable weightedAmounts = HashtableFactory.qer();
        HashtableFactory.qer();
        Hashtable weightedFactors = HashtableFactory.qer();
        Hashtable weights = HashtableFactory.qer();
        Hashtable weightSquares = HashtableFactory.qer();
        // grossAmounts takes the scaled amount, and netAmounts takes the amount left after its
        // three shares. They are normalised into HeaderTable and FooterTable, and netAmounts also
        // yields the rounded averages.
        Hashtable grossAmounts = HashtableFactory.qer();
        Hashtable netAmounts = HashtableFactory.qer();

        // primaryKindAmounts and secondaryKindAmounts split the net amount by item kind and feed
        // TitleTable and GroupTable. netRunningTotals and roundedAverages are not cleared in this
        // method and span items.
        Hashtable primaryKindAmounts = HashtableFactory.qer();
        Hashtable secondaryKindAmounts = HashtableFactory.qer();
        Hashtable netRunningTotals = HashtableFactory.qer();
        Hashtable roundedAverages = HashtableFactory.qer();
        HashtableFactory.qer();
        HashtableFactory.qer();
        HashtableFactory.qer();

        HashtableFactory.qer();
        HashtableFactory.qer();
        // rateTotals and factorTotals keep every matched row's rate and factor across items.
        // rateSums holds one item's rates for rateResults, and alternateRates gathers the
        // unmatched rows' rates for TotalTable.
        Hashtable rateTotals = HashtableFactory.qer();
        Hashtable alternateRates = HashtableFactory.qer();
        HashtableFactory.qer();
        Hashtable rateSums = HashtableFactory.qer();
        Hashtable rateResults = HashtableFactory.qer();

        // itemRates and itemFactors are cleared at the start of each item, so averageRates,
        // CaptionTable and derivedValues are computed from that item's matched rows only.
        Hashtable itemRates = HashtableFactory.qer();
        Hashtable averageRates = HashtableFactory.qer();
        Hashtable factorTotals = HashtableFactory.qer();
        Hashtable itemFactors = HashtableFactory.qer();
        Hashtable derivedValues = HashtableFactory.qer();
        // alternateFactors receives the factor of each unmatched row and is not cleared in this
        // method.
        Hashtable alternateFactors = HashtableFactory.qer();
        HashtableFactory.qer();

        HashtableFactory.qer();
        HashtableFactory.qer();
        HashtableFactory.qer();
        // detailRecord starts as a new table but is later set to refer to the first record from an
        // order load. The HashtableClearer.qev calls that follow therefore act on that loaded
        // record rather than on the table made here.
        Hashtable detailRecord = HashtableFactory.qer();
        HashtableFactory.qer();
        // firstCodeAmounts through fourthCodeAmounts split the net amount by the order record's
        // detailCode, detailClass and detailType. After the item, each becomes a share of the
        // item's weighted net average in WidthTable, PaddingTable, StyleTable or LabelTable.
        Hashtable firstCodeAmounts = HashtableFactory.qer();
        HashtableFactory.qer();

        Hashtable secondCodeAmounts = HashtableFactory.qer();
        HashtableFactory.qer();
        Hashtable thirdCodeAmounts = HashtableFactory.qer();
        HashtableFactory.qer();
        Hashtable fourthCodeAmounts = HashtableFactory.qer();
        HashtableFactory.qer();
        // specialAmounts gathers the net amounts that pass the special test. In the
        // StringTable.GetString(541822) mode it is normalised into ExtraTable and cleared before
        // the item net pass. In other modes that pass turns it into specialShares.
        Hashtable specialAmounts = HashtableFactory.qer();

        Hashtable specialShares = HashtableFactory.qer();
        // itemNetAmounts receives the same net amount as netAmounts and gives the denominator for
        // the code-table shares after the item.
        Hashtable itemNetAmounts = HashtableFactory.qer();
        HashtableFactory.qer();
        HashtableFactory.qer();
        HashtableFactory.qer();
        // summaryValues receives one weighted summary quantity per completed item, always under
        // the same StringTable key.
        Hashtable summaryValues = HashtableFactory.qer();
        HashtableFactory.qer();

        HashtableFactory.qer();
        // scenarioValues is reassigned by each BuildTertiaryBreakdown call, and its figures are
        // read back under fixed StringTable keys through SelfInstanceHolder022.qoj.
        // CacheClearer.qgf runs on the previous dictionary just before each call.
        Dictionary<string, double> scenarioValues = DictionaryFactory2.qff();
        // allocations goes by ref to RuleEvaluator.AllocateCharges for matched rows in the
        // StringTable.GetString(541822) mode. After each item it is merged into MeasureTable in
        // its sorted key order.
        SortedDictionary<string, Dictionary<string, float>> allocations = NestedMapFactory.swr();
        // These strings live for the whole method. Several are set only when a source key or load
        // is present, so a row can carry a value left by an earlier row or item; recordKind,
        // statusCode, unitFlag, detailClass and detailType all behave this way.
        string query = "", itemKind = "", groupCode = "", unitFlag = "";
        string recordKind = "", itemName = "", measureText = "", itemKey = "", recordLevel = "", recordOwner = "", modelName = "";
        string lookupKey = "", statusCode = "", entryCode = "", secondaryText = "", ownerKey = "", detailCode = "", detailClass = "";
        string detailType = "", statusLabel = "", flags = "", categoryLabel = "", kindLabel = "", captionKey = "";
        // matchedCount rises for rows accepted by the Context.dpr test, and rises again for such
        // rows whose unitFlag is StringTable.GetString(546566).
        int matchedCount = ConstantProvider.ohc(1);
        // primaryCount and secondaryCount rise per group row by record kind and are reset when an
        // item's history loads. skippedCount rises for order records that pass both key checks and
        // the threshold test. otherCount moves with secondaryCount.
        int skippedCount = ConstantProvider.ohc(1), primaryCount = ConstantProvider.ohc(1), secondaryCount = ConstantProvider.ohc(1), otherCount = ConstantProvider.ohc(1);
        // primaryPerItem, raised for each primary-kind record, is the divisor in the weighted
        // passes after the rows and is reset per item. totalUnits sums the unit counts of matched
        // rows. recordNumber is parsed from the record and chooses between the two special-amount
        // tests outside the Context.UseAlternate mode.
        int totalUnits = ConstantProvider.ohc(1), primaryPerItem = ConstantProvider.ohc(1), recordNumber = ConstantProvider.ohc(1);
        // quantity holds the latest history row's quantity after the sign flip. ownerMatches and
        // ownerQuantity gather the rows whose owner equals sectionName, for the summary quantity.
        int quantity = ConstantProvider.ohc(1), ownerMatches = ConstantProvider.ohc(1), ownerQuantity = ConstantProvider.ohc(1);
        // These doubles are shared by the branches below. amount, multiplier and factor are reset
        // at the start of the matched and unmatched branches, while baseValue keeps its last value
        // when a history row lacks the key.
        double baseValue = ConstantProvider.ohf(0), measure = ConstantProvider.ohf(0), multiplier = ConstantProvider.ohf(0), amount = ConstantProvider.ohf(0);
        double netAmount = ConstantProvider.ohf(0), weight = ConstantProvider.ohf(0), factor = ConstantProvider.ohf(0), weightSquare = ConstantProvider.ohf(0);
        double weightedAmount = ConstantProvider.ohf(0), squaredValue = ConstantProvider.ohf(0), shareA = ConstantProvider.ohf(0);
        double shareB = ConstantProvider.ohf(0), shareC = ConstantProvider.ohf(0), ratioA = ConstantProvider.ohf(0), ratioB = ConstantProvider.ohf(0), ratioC = ConstantProvider.ohf(0);
        double kindFactor = ConstantProvider.ohf(1), scale = ConstantProvider.ohf(0);
        double baseScale = ConstantProvider.ohf(0), extendedAmount = ConstantProvider.ohf(0), measuredFactor = ConstantProvider.ohf(0);
        double cellValue = ConstantProvider.ohf(0), allocated = ConstantProvider.ohf(0);
        // itemWeight is the item's weight from the section tables and scales the per-item results
        // after the rows. totalWeight sums every value of every note table in the section.
        float itemWeight = ConstantProvider.ohe(0), totalWeight = ConstantProvider.ohe(0);
        // fixedRate is set only when its key exists and Context.UseFixedRates is on, and nothing
        // in this method resets it. Once it is positive, it overrides scale and rate for later
        // rows and items too.
        float referenceWeight = ConstantProvider.ohe(0), fixedRate = ConstantProvider.ohe(0);
        // These helpers are created once per call and reused for every item and row.
        StatusResolver statusResolver = new StatusResolver();
        CultureTags cultureTags = new CultureTags();
        ScenarioCalculator calculator = new ScenarioCalculator();
        MeasurementSet measurements = new MeasurementSet();
        measurements.ScanModel = Context;

        // One key enumerator and one hashtable enumerator serve every walk in the method. No walk
        // is nested inside another walk that uses the same variable, so each finally block
        // disposes exactly the enumerator its own walk started.
        SortedDictionary<string, Hashtable>.KeyCollection.Enumerator keyEnumerator;
        IEnumerator enumerator;
        IDisposable disposable;
        // IntToString.pvz takes offset by ref, and C# passes only variables by ref, so the offset
        // is stored in this variable first.
        int offset;

        // cultureTags gets Context and Loader before any row calls GetShareTable, CalculateCharge
        // or GetChargeDeduction on it.
        cultureTags.Context = Context;
        cultureTags.Helper = Loader;
        // TotalValue is reset on each call and gains itemWeight for each item that is not skipped.
        TotalValue = ConstantProvider.ohe(0);
        // PageBreaks and Notes are emptied and rebuilt from the section's note keys. Notes is then
        // the list the ColumnIndex 0 weighting walks for each item.
        ListClearer.qet(PageBreaks);
        ListClearer.qet(Notes);
        // Without the section in Context.ScenarioResults this block is skipped and both lists stay
        // as ListClearer.qet left them, so the ColumnIndex 0 weighting finds no tables.
        if (KeyChecker.ppa(Context.ScenarioResults, sectionName))
        {
            // The stored value must be a SortedDictionary<string, Hashtable>; any other type makes
            // the cast throw InvalidCastException.
            SortedDictionary<string, Hashtable> noteTables = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Context.ScenarioResults, sectionName);
            // SortedDictionary keys are enumerated in the order of its comparer, so PageBreaks and
            // Notes receive the note keys in that sorted order.
            keyEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(noteTables));
            try
            {
                // The key enumerator is a struct, so the helpers take it by ref. Passing a copy
                // would advance the copy and leave this loop on the same key.
                while (SelfInstanceHolder031.qpb(ref keyEnumerator))
                {
                    string noteKey = SelfInstanceHolder030.qoz(ref keyEnumerator);
                    // Each note key goes into both PageBreaks and Notes.
                    ListAppender.qex(PageBreaks, noteKey);
                    ListAppender.qex(Notes, noteKey);
                    table = DictionaryGetter2.qgt(noteTables, noteKey);
                    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                    try
                    {
                        while (EnumeratorMover.opj(enumerator))
                        {
                            // Each enumerated item is cast to string, so a non-string entry makes
                            // the cast throw InvalidCastException; a null passes the cast.
                            string weightKey = (string)EnumeratorCurrent2.pei(enumerator);
                            // Every value of every note table is parsed as float and summed into
                            // totalWeight, whatever item it belongs to.
                            totalWeight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, weightKey)));
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed only when it implements IDisposable. The
                        // finally block runs even when a parse or cast inside the walk throws.
                        disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            DisposeHelper.ont(disposable);
                        }
                    }
                }
            }
            finally
            {
                // Disposes the struct enumerator even when the nested walk throws.
                keyEnumerator.Dispose();
            }
        }
        // Item keys come from Loader.LoadItems with empty query and filter arguments, and the list
        // is rebuilt on every call.
        itemKeys = ListFactory2.qcv();
        if (Loader.LoadItems(ref queryRows, "", ""))
        {
            // checked makes an overflowing index throw OverflowException instead of wrapping, and
            // each integer counter step in this method uses it the same way.
            for (int rowIndex = ConstantProvider.ohc(1); rowIndex < ListCounter.qdr(queryRows); rowIndex = checked(rowIndex + ConstantProvider.ohc(3)))
            {
                table = (Hashtable)ListAccess.qdb(queryRows, rowIndex);
                // The item key column is read from each row and appended only when KeyExists2.qgx
                // does not find it in itemKeys. An item shared by several rows is therefore
                // processed once per call.
                if (!KeyExists2.qgx(itemKeys, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(531935)))))
                {
                    ListAppender.qex(itemKeys, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(531935))));
                }
            }
        }

        // Each pass handles one item: it derives the item's weight, walks the item's history rows,
        // then normalises and stores its totals. A pass left through continue has changed only
        // locals, not TotalValue or any member table.
        for (int itemIndex = ConstantProvider.ohc(1); itemIndex < ListCounter.qdr(itemKeys); itemIndex = checked(itemIndex + ConstantProvider.ohc(3)))
        {
            itemKey = ObjectToString.ovo(ListAccess.qdb(itemKeys, itemIndex));
            // itemRates and itemFactors are cleared here at the start. The other per-item tables
            // are cleared at the end of a completed pass, which leaves them empty for the next
            // item.
            HashtableClearer.qev(itemRates);
            HashtableClearer.qev(itemFactors);
            // primaryPerItem, ownerMatches and itemWeight restart for each item. primaryCount and
            // the other counts restart only when the history loads.
            primaryPerItem = ConstantProvider.ohc(1);
            ownerMatches = ConstantProvider.ohc(1);
            itemWeight = ConstantProvider.ohe(0);
            // With ColumnIndex 0, the weight sums the item's values over every note table listed
            // in Notes. Otherwise it is the item's value in the Caption table alone, and the item
            // is skipped when agl.qgp or KeyChecker.ppa rejects it.
            if (ColumnIndex == 0)
            {
                if (KeyChecker.ppa(Context.ScenarioResults, sectionName))
                {
                    SortedDictionary<string, Hashtable> sectionTables = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Context.ScenarioResults, sectionName);
                    for (int noteIndex = ConstantProvider.ohc(1); noteIndex < ListCounter.qdr(Notes); noteIndex = checked(noteIndex + ConstantProvider.ohc(3)))
                    {
                        table = DictionaryGetter2.qgt(sectionTables, ObjectToString.ovo(ListAccess.qdb(Notes, noteIndex)));
                        // A note table without the item adds nothing, so an item absent from every
                        // note table keeps itemWeight at its reset value.
                        if (KeyChecker.ppa(table, itemKey))
                        {
                            itemWeight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, itemKey)));
                        }
                    }
                }
            }
            else
            {
                SortedDictionary<string, Hashtable> captionTables = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Context.ScenarioResults, sectionName);
                // When agl.qgp rejects Caption for this section, the item is skipped before
                // TotalValue or any table changes.
                if (!agl.qgp(captionTables, Caption))
                {
                    continue;
                }
                table = DictionaryGetter2.qgt(captionTables, Caption);
                // captionKey is set only here, so when ColumnIndex is 0 it stays empty for every
                // item and reaches BuildTertiaryBreakdown and BuildEntry that way.
                captionKey = Caption;
                if (!KeyChecker.ppa(table, itemKey))
                {
                    continue;
                }
                // Here the weight is assigned, not added, so only the Caption table counts.
                itemWeight = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, itemKey)));
            }
            // TotalValue sums the weights of all items that reach this point.
            TotalValue += itemWeight;
            // referenceWeight is the sum of the item's values in Context.GroupPresets, or 1 when that sum is
            // zero. It appears in every normalisation below as referenceWeight * (itemWeight /
            // referenceWeight).
            referenceWeight = ConstantProvider.ohe(0);
            // Every value in the item's Context.GroupPresets table is parsed as float and summed;
            // the keys only drive the walk.
            if (KeyChecker.ppa(Context.GroupPresets, itemKey))
            {
                table = (Hashtable)HashtableReader.ppc(Context.GroupPresets, itemKey);
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string referenceKey = (string)EnumeratorCurrent2.pei(enumerator);
                        referenceWeight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, referenceKey)));
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
            }
            if (referenceWeight == ConstantProvider.ohe(0))
            {
                referenceWeight = 1f;
            }
            // Loader.LoadHistory receives the same empty query for every item. The item narrows
            // the work only through the record query built from itemKey below.
            query = "";
            if (Loader.LoadHistory(ref groupRows, query))
            {
                // These counts are reset only when the history load succeeds. When it fails they
                // keep the previous item's values, which the averages after the rows still use.
                primaryCount = ConstantProvider.ohc(1);
                secondaryCount = ConstantProvider.ohc(1);
                totalUnits = ConstantProvider.ohc(1);
                // Each history row is one group for this item, and SpareTable holds it while the
                // row is processed.
                for (int groupIndex = ConstantProvider.ohc(1); groupIndex < ListCounter.qdr(groupRows); groupIndex = checked(groupIndex + ConstantProvider.ohc(3)))
                {
                    // SpareTable is a member, so after the walk it still refers to the last
                    // history row walked.
                    SpareTable = (Hashtable)ListAccess.qdb(groupRows, groupIndex);
                    groupCode = ObjectToString.ovo(HashtableReader.ppc(SpareTable, StringTable.GetString(531922)));
                    ownerKey = ObjectToString.ovo(HashtableReader.ppc(SpareTable, StringTable.GetString(531910)));
                    // quantity is parsed from the history row's quantity column and made positive
                    // below.
                    quantity = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(SpareTable, StringTable.GetString(531905))));
                    // A quantity under ConstantProvider.ohc(1) has its sign flipped. Under checked
                    // arithmetic, int.MinValue would make the flip throw OverflowException.
                    if (quantity < ConstantProvider.ohc(1))
                    {
                        quantity = checked(quantity * -1);
                    }
                    // found marks that the item key turned up in one of the section tables. It is
                    // set inside the inner walk and read after it.
                    bool found = (byte)ConstantProvider.ohc(1) != 0;
                    // For a history row whose owner StringComparer2.pho sets apart from
                    // sectionName, the section tables are searched for the item key, and a hit
                    // takes the row over by setting ownerKey to sectionName. Such a row then
                    // counts as owned for FontTable, ColorTable and the per-cell walk. It does not
                    // count for ownerMatches and ownerQuantity, which only the other branch
                    // raises.
                    if (StringComparer2.pho(sectionName, ownerKey))
                    {
                        if (KeyChecker.ppa(Context.ScenarioResults, sectionName))
                        {
                            SortedDictionary<string, Hashtable> ownerTables = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Context.ScenarioResults, sectionName);
                            // The section's tables are searched in their sorted key order, and the
                            // search stops at the first table holding the item key.
                            keyEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(ownerTables));
                            try
                            {
                                while (SelfInstanceHolder031.qpb(ref keyEnumerator))
                                {
                                    string sectionKey = SelfInstanceHolder030.qoz(ref keyEnumerator);
                                    table = DictionaryGetter2.qgt(ownerTables, sectionKey);
                                    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
                                    try
                                    {
                                        while (EnumeratorMover.opj(enumerator))
                                        {
                                            // The enumerated items of each table are compared with
                                            // itemKey through StringEquality.pmg. The break leaves
                                            // only this inner walk.
                                            if (StringEquality.pmg((string)EnumeratorCurrent2.pei(enumerator), itemKey))
                                            {
                                                ownerKey = sectionName;
                                                found = (byte)ConstantProvider.ohc(3) != 0;
                                                break;
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        disposable = enumerator as IDisposable;
                                        if (disposable != null)
                                        {
                                            DisposeHelper.ont(disposable);
                                        }
                                    }
                                    // found carries the hit out of the inner walk, so this break
                                    // also ends the walk over the section's tables.
                                    if (found)
                                    {
                                        break;
                                    }
                                }
                            }
                            finally
                            {
                                keyEnumerator.Dispose();
                            }
                        }
                    }
                    else
                    {
                        // Rows already owned by the section add to ownerMatches, and their
                        // quantity adds to ownerQuantity.
                        if (StringEquality.pmg(sectionName, ownerKey))
                        {
                            // checked makes an overflowing owner total throw OverflowException
                            // rather than wrap.
                            ownerMatches = checked(ownerMatches + ConstantProvider.ohc(3));
                            ownerQuantity = checked(ownerQuantity + quantity);
                        }
                    }
                    // The record query combines fixed StringTable texts with groupCode and
                    // itemKey, so the record load is tied to both this group and this item.
                    string[] queryParts = new string[ConstantProvider.ohc(17)];
                    queryParts[ConstantProvider.ohc(1)] = StringTable.GetString(531878);
                    queryParts[ConstantProvider.ohc(3)] = groupCode;
                    queryParts[ConstantProvider.ohc(2)] = StringTable.GetString(531856);
                    queryParts[ConstantProvider.ohc(12)] = itemKey;
                    queryParts[ConstantProvider.ohc(13)] = StringTable.GetString(531837);
                    query = StringJoiner2.pke(queryParts);
                    // A record is read only when the load succeeds and returns more rows than
                    // ConstantProvider.ohc(1). Otherwise this history row contributes only to the
                    // owner counts above.
                    if (Loader.LoadItems(ref queryRows, query, "") && ListCounter.qdr(queryRows) > ConstantProvider.ohc(1))
                    {
                        // CurrentRecord is a member and keeps the last record read once the method
                        // returns.
                        CurrentRecord = (Hashtable)ListAccess.qdb(queryRows, ConstantProvider.ohc(1));
                        // recordKind and statusCode change only when the record has their keys, so
                        // a record without them reuses the values of an earlier record.
                        if (KeyChecker.ppa(CurrentRecord, StringTable.GetString(531461)))
                        {
                            recordKind = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(531461))));
                        }
                        if (KeyChecker.ppa(CurrentRecord, StringTable.GetString(529399)))
                        {
                            statusCode = ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(529399)));
                        }
                        // A record of kind StringTable.GetString(529340) raises primaryCount,
                        // primaryPerItem and the member RowsPerPage; any other kind raises
                        // secondaryCount and otherCount. This split decides the averages' divisors
                        // and, further down, whether the measurement rows are walked.
                        if (StringEquality.pmg(recordKind, StringTable.GetString(529340)))
                        {
                            primaryCount = checked(primaryCount + ConstantProvider.ohc(3));
                            RowsPerPage = checked(RowsPerPage + ConstantProvider.ohc(3));
                            primaryPerItem = checked(primaryPerItem + ConstantProvider.ohc(3));
                        }
                        else
                        {
                            secondaryCount = checked(secondaryCount + ConstantProvider.ohc(3));
                            otherCount = checked(otherCount + ConstantProvider.ohc(3));
                        }
                        // modelName, recordOwner and recordLevel are read without key checks.
                        // recordNumber comes from the same column as statusCode, parsed as an
                        // integer.
                        modelName = ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(529323)));
                        recordOwner = ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(531910)));
                        recordLevel = ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(542205)));
                        recordNumber = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(529399))));
                        NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(CurrentRecord, StringTable.GetString(542200))));
                        // lookupKey is built from modelName, recordOwner, recordLevel and itemKey
                        // with StringTable.GetString(542195) separators. It is the key for the
                        // Context.dpy weight near the end of this history row.
                        string[] lookupParts = new string[ConstantProvider.ohc(19)];
                        lookupParts[ConstantProvider.ohc(1)] = modelName;
                        lookupParts[ConstantProvider.ohc(3)] = StringTable.GetString(542195);
                        lookupParts[ConstantProvider.ohc(2)] = recordOwner;
                        lookupParts[ConstantProvider.ohc(12)] = StringTable.GetString(542195);
                        lookupParts[ConstantProvider.ohc(13)] = recordLevel;
                        lookupParts[ConstantProvider.ohc(17)] = StringTable.GetString(542195);
                        lookupParts[ConstantProvider.ohc(18)] = itemKey;
                        lookupKey = StringJoiner2.pke(lookupParts);
                        // unitFlag and baseValue come from the history row when present and
                        // otherwise keep earlier values. A unitFlag equal to
                        // StringTable.GetString(546566) later multiplies amounts by
                        // ConstantProvider.ohf(8).
                        if (KeyChecker.ppa(SpareTable, StringTable.GetString(529323)))
                        {
                            unitFlag = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(SpareTable, StringTable.GetString(529323))));
                        }
                        if (KeyChecker.ppa(SpareTable, StringTable.GetString(542181)))
                        {
                            baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(SpareTable, StringTable.GetString(542181))));
                        }
                        // The fixed rate is taken only when Context.UseFixedRates is set. When it is
                        // positive it replaces the computed scale and rate in every branch below.
                        if (KeyChecker.ppa(SpareTable, StringTable.GetString(542161)))
                        {
                            if (Context.UseFixedRates)
                            {
                                // The parsed rate is multiplied by ConstantProvider.ohe(108) here,
                                // and later code divides ConstantProvider.ohe(108) by fixedRate,
                                // so the constant cancels. A parsed value of 4 yields a scale of 1
                                // / 4 = 0.25, and the same rate outside the breakdown path, up to
                                // float rounding.
                                fixedRate = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(SpareTable, StringTable.GetString(542161)))) * ConstantProvider.ohe(108);
                            }
                        }
                        // netAmount is cleared for each history row, so a group with no walked
                        // measurement rows passes zero to the weighted amount below.
                        netAmount = ConstantProvider.ohf(0);
                        // Measurement rows are walked only when Context.ItemLines lists the group
                        // and the record has kind StringTable.GetString(529340). A record of kind
                        // StringTable.GetString(640773) takes the order branch instead, and other
                        // kinds take neither.
                        if (KeyChecker.ppa(Context.ItemLines, groupCode) && StringEquality.pmg(recordKind, StringTable.GetString(529340)))
                        {
                            // The group's entry in Context.ItemLines must be an ArrayList of row
                            // lists, or the casts throw InvalidCastException.
                            measurementRows = (ArrayList)HashtableReader.ppc(Context.ItemLines, groupCode);
                            for (int measurementIndex = ConstantProvider.ohc(1); measurementIndex < ListCounter.qdr(measurementRows); measurementIndex = checked(measurementIndex + ConstantProvider.ohc(3)))
                            {
                                // netAmount is cleared per measurement row, so netAmountTotals and
                                // pendingNetAmounts get each row's own net value. A row skipped by
                                // a threshold continue adds nothing to them.
                                netAmount = ConstantProvider.ohf(0);
                                measurementRow = (ArrayList)ListAccess.qdb(measurementRows, measurementIndex);
                                // A row of ConstantProvider.ohc(13) cells or fewer skips the
                                // per-row work but still reaches the net-total test below. At that
                                // test, itemKind, groupCode and entryCode are left from the
                                // previous row and netAmount is cleared.
                                if (ListCounter.qdr(measurementRow) > ConstantProvider.ohc(13))
                                {
                                    amount = ConstantProvider.ohf(0);
                                    // The entry code, secondary text, item name, measure text and
                                    // item kind sit at fixed positions in the row. The value cells
                                    // are walked from position ConstantProvider.ohc(19).
                                    entryCode = ObjectToString.ovo(ListAccess.qdb(measurementRow, ConstantProvider.ohc(1)));
                                    secondaryText = ObjectToString.ovo(ListAccess.qdb(measurementRow, ConstantProvider.ohc(3)));
                                    itemName = ObjectToString.ovo(ListAccess.qdb(measurementRow, ConstantProvider.ohc(2)));
                                    itemKind = ObjectToString.ovo(ListAccess.qdb(measurementRow, ConstantProvider.ohc(13)));
                                    measureText = ObjectToString.ovo(ListAccess.qdb(measurementRow, ConstantProvider.ohc(12)));
                                    // The minimum measure comes from Context.AlternateThresholds when the model's
                                    // configuration and Context.ReportMode both match the fixed values.
                                    // Otherwise it comes from Context.Thresholds. A row whose measure is
                                    // below that minimum is skipped for every total.
                                    if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, modelName), StringTable.GetString(541826)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)))
                                    {
                                        // Threshold tables are keyed by
                                        // CultureTags.NormalizeCulture of the item name, and the
                                        // minimum is read under StringTable.GetString(547792). An
                                        // item without an entry is never skipped here.
                                        if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(itemName)))
                                        {
                                            string minimumTextA = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(itemName)), StringTable.GetString(547792)));
                                            if (NumberParser2.ParseFloat(measureText) < NumberParser2.ParseFloat(minimumTextA))
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(itemName)))
                                        {
                                            string minimumTextB = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(itemName)), StringTable.GetString(547792)));
                                            if (NumberParser2.ParseFloat(measureText) < NumberParser2.ParseFloat(minimumTextB))
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    // entryKey joins groupCode and entryCode with the same
                                    // separator used for the Context.PrimaryKeys,
                                    // Context.SecondaryKeys and Context.LineCounts lookups below.
                                    string entryKey = StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode);
                                    // For entries listed in Context.MappedKeys, the item kind is
                                    // collapsed to one of two kinds. One set of kinds maps to the
                                    // first, and everything else maps to the second.
                                    if (KeyChecker.ppa(Context.MappedKeys, entryKey))
                                    {
                                        // The kinds StringTable.GetString(547553),
                                        // StringTable.GetString(547551),
                                        // StringTable.GetString(547536) and
                                        // StringTable.GetString(546681) itself all become
                                        // StringTable.GetString(546681); every other kind becomes
                                        // StringTable.GetString(546620).
                                        if (StringEquality.pmg(itemKind, StringTable.GetString(547553)) || StringEquality.pmg(itemKind, StringTable.GetString(547551)) || StringEquality.pmg(itemKind, StringTable.GetString(547536)) || StringEquality.pmg(itemKind, StringTable.GetString(546681)))
                                        {
                                            itemKind = StringTable.GetString(546681);
                                        }
                                        else
                                        {
                                            itemKind = StringTable.GetString(546620);
                                        }
                                    }
                                    // matchedCount is raised only for items in Context.dpr. The
                                    // branch choice further down repeats the key test without this
                                    // check.
                                    if (KeyChecker.ppa(Context.dpr, itemKey))
                                    {
                                        // The row counts as matched when both conditions hold: an
                                        // item of the first kind appears in Context.PrimaryKeys, and an
                                        // item of the second kind appears in Context.SecondaryKeys. Kinds
                                        // outside the two pass the checks that do not apply to
                                        // them. The same test selects the main branch and the
                                        // net totals further down.
                                        if ((StringComparer2.pho(itemKind, StringTable.GetString(546681)) || ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))
                                            && (StringComparer2.pho(itemKind, StringTable.GetString(546620)) || (StringEquality.pmg(itemKind, StringTable.GetString(546620)) && ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))))
                                        {
                                            matchedCount = checked(matchedCount + ConstantProvider.ohc(3));
                                            // A row whose unitFlag is
                                            // StringTable.GetString(546566) raises matchedCount a
                                            // second time.
                                            if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                            {
                                                matchedCount = checked(matchedCount + ConstantProvider.ohc(3));
                                            }
                                        }
                                    }
                                    // The order query is formatted from groupCode and entryCode.
                                    // The same query is built again before the second order load
                                    // and in the detail walk.
                                    query = FormatJoiner.phc(StringTable.GetString(546126), groupCode, StringTable.GetString(552159), entryCode);
                                    // kindLabel defaults to StringTable.GetString(548865) and
                                    // changes for three kinds; it is passed on to
                                    // BuildTertiaryBreakdown.
                                    kindLabel = StringTable.GetString(548865);
                                    if (StringEquality.pmg(itemKind, StringTable.GetString(547553)) || StringEquality.pmg(itemKind, StringTable.GetString(547551)) || StringEquality.pmg(itemKind, StringTable.GetString(547536)))
                                    {
                                        kindLabel = StringTable.GetString(555813);
                                    }
                                    // detailCode, flags, statusLabel and categoryLabel are cleared
                                    // per row, but detailClass and detailType are not. A failed
                                    // order load therefore leaves the previous row's class and
                                    // type for the code tables below.
                                    detailCode = "";
                                    flags = "";
                                    statusLabel = "";
                                    categoryLabel = "";
                                    HashtableClearer.qev(detailRecord);
                                    // The order record supplies detailCode, detailClass and
                                    // detailType, trimmed, plus the flags, categoryLabel and
                                    // statusLabel. When the load fails, the cleared values stay.
                                    if (Loader.LoadOrders(ref queryRows, query, "", ConstantProvider.ohc(1) != 0))
                                    {
                                        detailRecord = (Hashtable)ListAccess.qdb(queryRows, ConstantProvider.ohc(1));
                                        detailCode = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(555811))));
                                        detailClass = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(555805))));
                                        detailType = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(555799))));
                                        // Each of four trimmed order fields that
                                        // StringComparer2.pho sets apart from the empty string
                                        // appends its own fixed text to flags, in a fixed order,
                                        // so flags holds up to four texts.
                                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(556605)))), ""))
                                        {
                                            flags = StringAppender.ovq(flags, StringTable.GetString(642115));
                                        }
                                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(555799)))), ""))
                                        {
                                            flags = StringAppender.ovq(flags, StringTable.GetString(639848));
                                        }
                                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(555805)))), ""))
                                        {
                                            flags = StringAppender.ovq(flags, StringTable.GetString(639811));
                                        }
                                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(555811)))), ""))
                                        {
                                            flags = StringAppender.ovq(flags, StringTable.GetString(639789));
                                        }
                                        // categoryLabel is worked out first because ResolveStatus
                                        // takes it. statusLabel then picks the per-status entries
                                        // in GroupTables, SheetTables, BlockTables, SectionTables,
                                        // RowTables and ColumnTables.
                                        categoryLabel = CultureTags.GetCategoryLabel(itemName, itemKind, statusCode, Context.Culture);
                                        statusLabel = statusResolver.ResolveStatus(detailRecord, statusCode, Context, categoryLabel);
                                    }
                                    // The item name is added to PageOrder, with a fixed text, only
                                    // the first time it appears.
                                    if (!SelfInstanceHolder403.rrv(PageOrder, itemName))
                                    {
                                        SelfInstanceHolder073.qsh(PageOrder, itemName, StringTable.GetString(639786));
                                    }
                                    // multiplier restarts at ConstantProvider.ohf(1) for the scale
                                    // formulas below.
                                    multiplier = ConstantProvider.ohf(1);
                                    measure = NumberParser2.ParseDouble(measureText);
                                    // limit defaults to ConstantProvider.ohf(116). It is replaced
                                    // by a positive limit under StringTable.GetString(639749),
                                    // taken from the same threshold table the minimum used.
                                    double limit = ConstantProvider.ohf(116);
                                    if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, modelName), StringTable.GetString(541826)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)))
                                    {
                                        if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(itemName)))
                                        {
                                            string limitTextA = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(itemName)), StringTable.GetString(639749)));
                                            if (NumberParser2.ParseFloat(limitTextA) > ConstantProvider.ohf(0))
                                            {
                                                limit = NumberParser2.ParseFloat(limitTextA);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(itemName)))
                                        {
                                            string limitTextB = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(itemName)), StringTable.GetString(639749)));
                                            if (NumberParser2.ParseFloat(limitTextB) > ConstantProvider.ohf(0))
                                            {
                                                limit = NumberParser2.ParseFloat(limitTextB);
                                            }
                                        }
                                    }
                                    // TryMeasure gets the measure, the secondary text as a number
                                    // and the limit, and writes measuredFactor through ref.
                                    // factorRateTotals later uses measuredFactor minus
                                    // ConstantProvider.ohf(195).
                                    measurements.TryMeasure(itemName, Context.Culture, measure, NumberParser2.ParseDouble(secondaryText), limit, ref measuredFactor, modelName);
                                    kindFactor = ConstantProvider.ohf(1);
                                    // kindFactor comes from CultureTags.GetFactor for this item
                                    // name, item key and kind, replacing the value assigned just
                                    // before it.
                                    kindFactor = CultureTags.GetFactor(itemName, itemKey, itemKind, Context);
                                    // scale and baseScale share the form baseValue times
                                    // ConstantProvider.ohf(127) over measure squared times
                                    // multiplier, and only scale takes kindFactor. Doubling
                                    // measure from 2 to 4 cuts both to a quarter. A zero measure
                                    // gives an infinite or NaN value through double division, not
                                    // an exception.
                                    scale = baseValue * ConstantProvider.ohf(127) / (measure * measure) * multiplier * kindFactor;
                                    baseScale = baseValue * ConstantProvider.ohf(127) / (measure * measure) * multiplier * ConstantProvider.ohf(1);
                                    // A positive fixedRate replaces both scales with
                                    // ConstantProvider.ohe(108) / fixedRate, so kindFactor then
                                    // has no effect on scale.
                                    if (fixedRate > ConstantProvider.ohe(0))
                                    {
                                        scale = ConstantProvider.ohe(108) / fixedRate;
                                        baseScale = scale;
                                    }
                                    if (StringComparer2.pho(itemKind, StringTable.GetString(546681)))
                                    {
                                        if (!StringComparer2.pho(itemKind, StringTable.GetString(546620)))
                                        {
                                            if (StringEquality.pmg(itemKind, StringTable.GetString(546620)))
                                            {
                                                ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode));
                                            }
                                        }
                                    }
                                    // lowAllocated and highAllocated split the row's charges by
                                    // whether the column value is below ConstantProvider.ohf(112).
                                    double lowAllocated = ConstantProvider.ohf(0);
                                    double highAllocated = ConstantProvider.ohf(0);
                                    if ((StringComparer2.pho(itemKind, StringTable.GetString(546681)) || ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))
                                        && (StringComparer2.pho(itemKind, StringTable.GetString(546620)) || (StringEquality.pmg(itemKind, StringTable.GetString(546620)) && ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))))
                                    {
                                        // Owned rows get one UpdateAmount call with
                                        // ConstantProvider.ohf(1) in FontTable, under the item key
                                        // and item name. The item's table is created on first use.
                                        if (StringEquality.pmg(ownerKey, sectionName))
                                        {
                                            if (!KeyChecker.ppa(FontTable, itemKey))
                                            {
                                                HashtableWriter.qbp(FontTable, itemKey, HashtableFactory.qer());
                                            }
                                            table = (Hashtable)HashtableReader.ppc(FontTable, itemKey);
                                            UpdateAmount(ref table, itemName, ConstantProvider.ohf(1));
                                        }
                                        // The three ratios for this entry come from GetShareTable.
                                        // Each share below multiplies a value by a ratio divided
                                        // by ConstantProvider.ohf(6).
                                        table = cultureTags.GetShareTable(groupCode, entryCode, itemName, measureText, itemKind, statusCode);
                                        ratioA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(639670))));
                                        ratioB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(639657))));
                                        ratioC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(639621))));
                                        query = FormatJoiner.phc(StringTable.GetString(546126), groupCode, StringTable.GetString(552159), entryCode);
                                        HashtableClearer.qev(detailRecord);
                                        // The order record is loaded again with the same query for
                                        // the allocation walk, so detailRecord refers to this
                                        // fresh record when the load succeeds.
                                        if (Loader.LoadOrders(ref queryRows, query, "", ConstantProvider.ohc(1) != 0))
                                        {
                                            detailRecord = (Hashtable)ListAccess.qdb(queryRows, ConstantProvider.ohc(1));
                                        }
                                        // The per-cell allocation runs only in one Context.ReportMode
                                        // mode and only for rows owned by the section. It walks
                                        // the value cells between the fixed leading columns and
                                        // the last cell.
                                        if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(639568)))
                                        {
                                            if (StringEquality.pmg(ownerKey, sectionName))
                                            {
                                                // The shares and allocated restart for each owned
                                                // row; lowAllocated and highAllocated restart per
                                                // row where they are declared.
                                                shareB = ConstantProvider.ohf(0);
                                                shareA = ConstantProvider.ohf(0);
                                                shareC = ConstantProvider.ohf(0);
                                                allocated = ConstantProvider.ohf(0);
                                                // The walk starts at position
                                                // ConstantProvider.ohc(19) and stops before position
                                                // count minus ConstantProvider.ohc(3). That position
                                                // is the cell the total step reads, so it gets no
                                                // per-cell allocation.
                                                for (int cellIndex = ConstantProvider.ohc(19); cellIndex < checked(ListCounter.qdr(measurementRow) - ConstantProvider.ohc(3)); cellIndex = checked(cellIndex + ConstantProvider.ohc(3)))
                                                {
                                                    string[] cellParts = new string[ConstantProvider.ohc(17)];
                                                    cellParts[ConstantProvider.ohc(1)] = groupCode;
                                                    cellParts[ConstantProvider.ohc(3)] = StringTable.GetString(542195);
                                                    cellParts[ConstantProvider.ohc(2)] = entryCode;
                                                    cellParts[ConstantProvider.ohc(12)] = StringTable.GetString(542195);
                                                    // The cell key suffix is the cell's offset from the
                                                    // first value column. It must match the keys in
                                                    // Context.ColumnValues and Context.ColumnSources.
                                                    offset = checked(cellIndex - ConstantProvider.ohc(19));
                                                    cellParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref offset);
                                                    string cellKey = StringJoiner2.pke(cellParts);
                                                    // cellValue is this cell parsed as double. In the
                                                    // two breakdown layouts it is replaced by the
                                                    // breakdown result under
                                                    // StringTable.GetString(639531).
                                                    cellValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurementRow, cellIndex)));
                                                    if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                                                    {
                                                        bool columnFlag = ConstantProvider.ohc(1) != 0;
                                                        // The breakdown flag depends only on whether
                                                        // ColumnIndex is 0.
                                                        if (ColumnIndex == 0)
                                                        {
                                                            columnFlag = ConstantProvider.ohc(3) != 0;
                                                        }
                                                        if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                                        {
                                                            amount *= ConstantProvider.ohf(8);
                                                        }
                                                        CacheClearer.qgf(scenarioValues);
                                                        scenarioValues = calculator.BuildTertiaryBreakdown(Context, columnFlag, cellValue, baseValue, kindFactor, itemName, itemKey, statusLabel, captionKey, modelName, ownerKey, flags, categoryLabel, kindLabel, measureText, itemKind, fixedRate);
                                                        cellValue = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(639531));
                                                    }
                                                    // Example: with a cell value of 100 and share
                                                    // products of 10, 5 and 5, the cell amount is 80
                                                    // before scale is applied.
                                                    shareA = cellValue * (ratioA / ConstantProvider.ohf(6));
                                                    shareB = cellValue * (ratioB / ConstantProvider.ohf(6));
                                                    shareC = cellValue * (ratioC / ConstantProvider.ohf(6));
                                                    double cellAmount = cellValue - shareB - shareA - shareC;
                                                    cellAmount = scale * cellAmount;
                                                    // Context.SectionCounts must hold a boxed int for every item
                                                    // key reaching this point, because the cast would
                                                    // fail on a missing or differently typed value. The
                                                    // cell amount is divided by that count and then
                                                    // weighted by itemWeight.
                                                    int cellCount = (int)HashtableReader.ppc(Context.SectionCounts, itemKey);
                                                    // Example: a scaled cell amount of 60, a section
                                                    // count of 3 and itemWeight 2 give 60 / 3 * 2 = 40.
                                                    cellAmount = cellAmount / (float)cellCount * itemWeight;
                                                    // Every walked cell adds its weighted amount to the
                                                    // status's GroupTables entry, whether or not it has
                                                    // a column value.
                                                    table = DictionaryGetter2.qgt(GroupTables, statusLabel);
                                                    UpdateAmount(ref table, itemName, cellAmount);
                                                    // Only cells with a Context.ColumnValues entry get a
                                                    // charge. Other cells add nothing to allocated,
                                                    // SheetTables or BlockTables.
                                                    if (KeyChecker.ppa(Context.ColumnValues, cellKey))
                                                    {
                                                        string splitText = "";
                                                        string firstPart = "";
                                                        string quantityText = "";
                                                        string keyText = "";
                                                        string detailText = "";
                                                        string kindText = "";
                                                        // Without a Context.ColumnSources entry, splitText
                                                        // and firstPart stay empty.
                                                        if (KeyChecker.ppa(Context.ColumnSources, cellKey))
                                                        {
                                                            splitText = ObjectToString.ovo(HashtableReader.ppc(Context.ColumnSources, cellKey));
                                                            char[] separators = new char[ConstantProvider.ohc(3)];
                                                            separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
                                                            // The Context.ColumnSources text is split on one separator.
                                                            // The first part and the next part are passed on to
                                                            // the allocation. A text without the separator
                                                            // leaves only one part.
                                                            string[] parts = StringSplitter.qgj(splitText, separators);
                                                            if (parts.Length > ConstantProvider.ohc(3))
                                                            {
                                                                firstPart = parts[ConstantProvider.ohc(1)];
                                                                splitText = parts[ConstantProvider.ohc(3)];
                                                            }
                                                        }
                                                        // The quantity, key, detail and kind texts come from
                                                        // detailRecord when it has the keys; otherwise they
                                                        // stay empty.
                                                        if (KeyChecker.ppa(detailRecord, StringTable.GetString(531905)))
                                                        {
                                                            quantityText = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(531905)));
                                                        }
                                                        if (KeyChecker.ppa(detailRecord, StringTable.GetString(531935)))
                                                        {
                                                            keyText = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(531935)));
                                                        }
                                                        if (KeyChecker.ppa(detailRecord, StringTable.GetString(556605)))
                                                        {
                                                            detailText = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(556605)));
                                                        }
                                                        if (KeyChecker.ppa(detailRecord, StringTable.GetString(531461)))
                                                        {
                                                            kindText = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(531461)));
                                                        }
                                                        // shareC now holds the column value rather than a
                                                        // share, and it decides the low or high split below.
                                                        shareC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Context.ColumnValues, cellKey)));
                                                        // CalculateCharge receives the cell amount, the
                                                        // column value, the three ratios, the split source
                                                        // texts, the order texts and two positions. The
                                                        // second position is the same row-length count the
                                                        // total step uses for units outside the line-count
                                                        // mode.
                                                        shareB = cultureTags.CalculateCharge(cellAmount, shareC, ratioA, itemName, ratioC, ratioB, splitText, firstPart, secondaryText, quantityText, keyText, detailText, kindText,
                                                            itemKind, checked(cellIndex - ConstantProvider.ohc(18)), checked(ListCounter.qdr(measurementRow) - ConstantProvider.ohc(15)));
                                                        // allocated sums the charges of every cell of this
                                                        // row that has a column value.
                                                        allocated += shareB;
                                                        // The two tests are complements for ordinary
                                                        // numbers. A NaN column value fails both, so its
                                                        // charge counts in allocated but in neither
                                                        // lowAllocated nor highAllocated.
                                                        if (shareC < ConstantProvider.ohf(112))
                                                        {
                                                            table = DictionaryGetter2.qgt(SheetTables, statusLabel);
                                                            UpdateAmount(ref table, itemName, cellAmount);
                                                            lowAllocated += shareB;
                                                        }
                                                        if (shareC >= ConstantProvider.ohf(112))
                                                        {
                                                            table = DictionaryGetter2.qgt(BlockTables, statusLabel);
                                                            UpdateAmount(ref table, itemName, cellAmount);
                                                            highAllocated += shareB;
                                                        }
                                                    }
                                                }
                                                // After the cells, the row's total charge goes to
                                                // the status's SectionTables entry and to
                                                // allocatedTotals, and the low and high parts go to
                                                // RowTables and ColumnTables.
                                                table = DictionaryGetter2.qgt(SectionTables, statusLabel);
                                                UpdateAmount(ref table, itemName, allocated);
                                                UpdateAmount(ref allocatedTotals, itemName, allocated);
                                                table = DictionaryGetter2.qgt(RowTables, statusLabel);
                                                UpdateAmount(ref table, itemName, lowAllocated);
                                                table = DictionaryGetter2.qgt(ColumnTables, statusLabel);
                                                UpdateAmount(ref table, itemName, highAllocated);
                                                // A second walk runs for one normalised item name
                                                // only. It repeats the cell amounts but keys them by
                                                // item name and order kind.
                                                if (StringEquality.pmg(CultureTags.NormalizeCulture(itemName), StringTable.GetString(639355)))
                                                {
                                                    string detailKind = "";
                                                    string detailKey = itemName;
                                                    query = FormatJoiner.phc(StringTable.GetString(546126), groupCode, StringTable.GetString(552159), entryCode);
                                                    // detailKind is the order record's type field passed
                                                    // through InputValidator.opf, and it stays empty
                                                    // when the field is missing.
                                                    if (KeyChecker.ppa(detailRecord, StringTable.GetString(555799)))
                                                    {
                                                        detailKind = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(555799))));
                                                    }
                                                    // detailKey joins the item name and detailKind with
                                                    // the StringTable.GetString(542195) separator, so
                                                    // IdTable, CodeTable, TypeTable, StatusTable,
                                                    // ValueTable and NoteTable are keyed by name and
                                                    // kind.
                                                    detailKey = StringJoiner.ConcatThree(detailKey, StringTable.GetString(542195), detailKind);
                                                    // allocated is reset here. In this walk each cell
                                                    // assigns it rather than adding to it, so each
                                                    // cell's charge is handed to CodeTable on its own.
                                                    allocated = ConstantProvider.ohf(0);
                                                    // The cell keys, breakdown and cell amounts follow
                                                    // the per-cell walk above; only the targets and the
                                                    // charge step differ.
                                                    for (int detailIndex = ConstantProvider.ohc(19); detailIndex < checked(ListCounter.qdr(measurementRow) - ConstantProvider.ohc(3)); detailIndex = checked(detailIndex + ConstantProvider.ohc(3)))
                                                    {
                                                        string[] detailParts = new string[ConstantProvider.ohc(17)];
                                                        detailParts[ConstantProvider.ohc(1)] = groupCode;
                                                        detailParts[ConstantProvider.ohc(3)] = StringTable.GetString(542195);
                                                        detailParts[ConstantProvider.ohc(2)] = entryCode;
                                                        detailParts[ConstantProvider.ohc(12)] = StringTable.GetString(542195);
                                                        offset = checked(detailIndex - ConstantProvider.ohc(19));
                                                        detailParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref offset);
                                                        string detailCellKey = StringJoiner2.pke(detailParts);
                                                        cellValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurementRow, detailIndex)));
                                                        if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                                                        {
                                                            bool detailFlag = ConstantProvider.ohc(1) != 0;
                                                            if (ColumnIndex == 0)
                                                            {
                                                                detailFlag = ConstantProvider.ohc(3) != 0;
                                                            }
                                                            if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                                            {
                                                                amount *= ConstantProvider.ohf(8);
                                                            }
                                                            CacheClearer.qgf(scenarioValues);
                                                            scenarioValues = calculator.BuildTertiaryBreakdown(Context, detailFlag, cellValue, baseValue, kindFactor, itemName, itemKey, statusLabel, captionKey, modelName, ownerKey, flags, categoryLabel, kindLabel, measureText, itemKind, fixedRate);
                                                            cellValue = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(639531));
                                                        }
                                                        shareA = cellValue * (ratioA / ConstantProvider.ohf(6));
                                                        shareB = cellValue * (ratioB / ConstantProvider.ohf(6));
                                                        shareC = cellValue * (ratioC / ConstantProvider.ohf(6));
                                                        double detailAmount = cellValue - shareB - shareA - shareC;
                                                        detailAmount = scale * detailAmount;
                                                        // Context.SectionCounts must hold a boxed int for
                                                        // the item key here as well.
                                                        int detailCount = (int)HashtableReader.ppc(Context.SectionCounts, itemKey);
                                                        detailAmount = detailAmount / (float)detailCount * itemWeight;
                                                        // IdTable receives each cell's weighted amount under
                                                        // detailKey, whether or not the cell has a column
                                                        // value.
                                                        UpdateAmount(ref IdTable, detailKey, detailAmount);
                                                        if (KeyChecker.ppa(Context.ColumnValues, detailCellKey))
                                                        {
                                                            shareC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Context.ColumnValues, detailCellKey)));
                                                            // This charge passes zeros for the second and third
                                                            // ratios and empty texts, unlike the per-cell walk.
                                                            allocated = cultureTags.CalculateCharge(detailAmount, shareC, ratioA, itemName, ConstantProvider.ohf(0), ConstantProvider.ohf(0), "", "", "", "", "", "",
                                                                "", "", ConstantProvider.ohc(1), ConstantProvider.ohc(1));
                                                            // The allocation is turned into a ratio of the
                                                            // detail amount, reduced by the kind adjustment from
                                                            // GetChargeDeduction, and scaled back. A zero detail amount makes
                                                            // this non-finite, and the check below then sets the
                                                            // allocation to zero.
                                                            allocated /= detailAmount;
                                                            // Example: a charge of 30 on a detail amount of 60
                                                            // is a ratio of 0.5; a deduction of 0.1 leaves 0.4,
                                                            // which scales back to 24.
                                                            allocated -= cultureTags.GetChargeDeduction(itemKind, detailKind);
                                                            allocated *= detailAmount;
                                                            if (InfinityChecker.pur(allocated))
                                                            {
                                                                allocated = ConstantProvider.ohf(0);
                                                            }
                                                            UpdateAmount(ref CodeTable, detailKey, allocated);
                                                            // Below ConstantProvider.ohf(112) the amount and
                                                            // charge go to TypeTable and StatusTable; at or
                                                            // above it they go to ValueTable and NoteTable.
                                                            if (shareC < ConstantProvider.ohf(112))
                                                            {
                                                                UpdateAmount(ref TypeTable, detailKey, detailAmount);
                                                                UpdateAmount(ref StatusTable, detailKey, allocated);
                                                            }
                                                            if (shareC >= ConstantProvider.ohf(112))
                                                            {
                                                                UpdateAmount(ref ValueTable, detailKey, detailAmount);
                                                                UpdateAmount(ref NoteTable, detailKey, allocated);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The shares, amount, multiplier, factor and rate restart
                                        // for the total step of each matched row.
                                        shareB = ConstantProvider.ohf(0);
                                        shareA = ConstantProvider.ohf(0);
                                        shareC = ConstantProvider.ohf(0);
                                        amount = ConstantProvider.ohf(0);
                                        multiplier = ConstantProvider.ohf(1);
                                        factor = ConstantProvider.ohf(0);
                                        double rate = ConstantProvider.ohf(0);
                                        // For the two layout types, amount, factor, rate and
                                        // multiplier all come from one BuildTertiaryBreakdown call
                                        // on the row's total cell, the one the per-cell walk
                                        // leaves out. kindFactor is applied to factor and rate
                                        // here. Other layouts compute these values from baseValue
                                        // and measure.
                                        if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                                        {
                                            bool totalFlag = ConstantProvider.ohc(1) != 0;
                                            if (ColumnIndex == 0)
                                            {
                                                totalFlag = ConstantProvider.ohc(3) != 0;
                                            }
                                            amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurementRow, checked(ListCounter.qdr(measurementRow) - ConstantProvider.ohc(3)))));
                                            CacheClearer.qgf(scenarioValues);
                                            scenarioValues = calculator.BuildTertiaryBreakdown(Context, totalFlag, amount, baseValue, kindFactor, itemName, itemKey, statusLabel, captionKey, modelName, ownerKey, flags, categoryLabel, kindLabel, measureText, itemKind, fixedRate);
                                            amount = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(639531));
                                            factor = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(639173)) * kindFactor;
                                            rate = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(639149)) * kindFactor;
                                            multiplier = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(639131));
                                            // Example: a parsed fixed rate of 4 and multiplier 2
                                            // give rate = 2 / 4 = 0.5, because the
                                            // ConstantProvider.ohe(108) factor cancels.
                                            if (fixedRate > ConstantProvider.ohe(0))
                                            {
                                                rate = ConstantProvider.ohe(108) / fixedRate * multiplier;
                                            }
                                        }
                                        else
                                        {
                                            amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurementRow, checked(ListCounter.qdr(measurementRow) - ConstantProvider.ohc(3)))));
                                            factor = baseValue * kindFactor;
                                            // rate has the same form as scale, and multiplier
                                            // keeps the ConstantProvider.ohf(1) set above, so
                                            // factor is baseValue times kindFactor.
                                            rate = baseValue * ConstantProvider.ohf(127) / (measure * measure) * multiplier * kindFactor;
                                            if (fixedRate > ConstantProvider.ohe(0))
                                            {
                                                rate = ConstantProvider.ohe(108) / fixedRate;
                                                // Dividing by fixedRate / ConstantProvider.ohe(108)
                                                // divides by the parsed fixed rate. factor therefore
                                                // equals ConstantProvider.ohf(77) times
                                                // Square(measure / ConstantProvider.ohf(204)) times
                                                // rate times multiplier, and the derived values
                                                // after the item divide that form back out.
                                                factor = ConstantProvider.ohf(77) * NumberParser2.Square(measure / ConstantProvider.ohf(204)) / (fixedRate / ConstantProvider.ohe(108)) * multiplier;
                                            }
                                        }
                                        // grossAmount is the unscaled total cell value, multiplied
                                        // by ConstantProvider.ohf(8) when the unit flag matches;
                                        // scale is not applied to it.
                                        double grossAmount = amount;
                                        if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                        {
                                            grossAmount *= ConstantProvider.ohf(8);
                                        }
                                        shareA = grossAmount * (ratioA / ConstantProvider.ohf(6));
                                        shareB = grossAmount * (ratioB / ConstantProvider.ohf(6));
                                        shareC = grossAmount * (ratioC / ConstantProvider.ohf(6));
                                        // remainder is the gross amount minus its three ratio
                                        // shares. The shares are then zeroed and recomputed from
                                        // other bases below.
                                        remainder = grossAmount - shareC - shareB - shareA;
                                        shareB = ConstantProvider.ohf(0);
                                        shareA = ConstantProvider.ohf(0);
                                        shareC = ConstantProvider.ohf(0);
                                        // baseRateTotals takes rate times remainder, and
                                        // factorRateTotals takes the same product times
                                        // measuredFactor minus ConstantProvider.ohf(195).
                                        scratch = rate * remainder;
                                        UpdateAmount(ref baseRateTotals, itemName, scratch);
                                        scratch = rate * remainder * (measuredFactor - ConstantProvider.ohf(195));
                                        UpdateAmount(ref factorRateTotals, itemName, scratch);
                                        // The extended amount adds two fixed cells of the row, where
                                        // present, to the gross amount before it is multiplied by the rate.
                                        extendedAmount = grossAmount;
                                        if (ListCounter.qdr(measurementRow) > ConstantProvider.ohc(17))
                                        {
                                            extendedAmount += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurementRow, ConstantProvider.ohc(17))));
                                        }
                                        if (ListCounter.qdr(measurementRow) > ConstantProvider.ohc(18))
                                        {
                                            extendedAmount += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurementRow, ConstantProvider.ohc(18))));
                                        }
                                        // extendedRateTotals takes rate times extendedAmount, and
                                        // measuredRateTotals takes that product times the
                                        // secondary text parsed as double.
                                        scratch = rate * extendedAmount;
                                        UpdateAmount(ref extendedRateTotals, itemName, scratch);
                                        scratch = rate * NumberParser2.ParseDouble(secondaryText) * extendedAmount;
                                        UpdateAmount(ref measuredRateTotals, itemName, scratch);
                                        // The net amount uses baseScale, without kindFactor,
                                        // whereas the gross and net tables below use scale. It is
                                        // amount times baseScale, unit-scaled, minus its three
                                        // ratio shares.
                                        scratch = amount * baseScale;
                                        if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                        {
                                            scratch *= ConstantProvider.ohf(8);
                                        }
                                        shareA = scratch * (ratioA / ConstantProvider.ohf(6));
                                        shareB = scratch * (ratioB / ConstantProvider.ohf(6));
                                        shareC = scratch * (ratioC / ConstantProvider.ohf(6));
                                        scratch = scratch - shareC - shareB - shareA;
                                        // This netAmount is what the net-total test and the
                                        // Context.dpy weighted amount receive for the row.
                                        netAmount = scratch;
                                        int units;
                                        // In one mode with Context.UseAlternate set, the unit count per
                                        // entry comes from Context.LineCounts and defaults when it is
                                        // missing. Otherwise it is the number of value cells in
                                        // the row.
                                        if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)) && Context.UseAlternate)
                                        {
                                            if (DictionaryContains.qir(Context.LineCounts, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))
                                            {
                                                units = DictionaryReader.qiv(Context.LineCounts, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode));
                                            }
                                            else
                                            {
                                                units = ConstantProvider.ohc(1);
                                            }
                                        }
                                        else
                                        {
                                            // Outside that mode, units is the row length minus
                                            // ConstantProvider.ohc(15), the same count passed last
                                            // to CalculateCharge in the per-cell walk.
                                            units = checked(ListCounter.qdr(measurementRow) - ConstantProvider.ohc(15));
                                        }
                                        // totalUnits sums units over the item's matched rows and
                                        // is reset when the history loads.
                                        totalUnits = checked(totalUnits + units);
                                        shareA = baseValue;
                                        if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                        {
                                            shareA *= ConstantProvider.ohf(8);
                                        }
                                        // unitRateTotals takes units times rate for the row.
                                        shareB = units * rate;
                                        UpdateTotal(ref unitRateTotals, itemName, shareB);
                                        // adjustedFirstShares and adjustedThirdShares take the
                                        // first and third ratio shares of amount times scale, with
                                        // the unit scaling. The second share is not kept here.
                                        scratch = amount * scale;
                                        if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                        {
                                            scratch *= ConstantProvider.ohf(8);
                                        }
                                        shareA = scratch * (ratioA / ConstantProvider.ohf(6));
                                        shareC = scratch * (ratioC / ConstantProvider.ohf(6));
                                        UpdateTotal(ref adjustedFirstShares, itemName, shareA);
                                        UpdateTotal(ref adjustedThirdShares, itemName, shareC);
                                        // adjustedAmounts takes the same scaled product the shares
                                        // came from, computed again from amount.
                                        scratch = amount;
                                        if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                        {
                                            scratch *= ConstantProvider.ohf(8);
                                        }
                                        scratch *= scale;
                                        UpdateTotal(ref adjustedAmounts, itemName, scratch);
                                        // From here amount holds amount times scale with the unit
                                        // scaling, equal up to rounding to the value just fed to
                                        // adjustedAmounts. Every later table in this branch
                                        // receives this scaled figure or its net part.
                                        amount *= scale;
                                        if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                        {
                                            amount *= ConstantProvider.ohf(8);
                                        }
                                        UpdateTotal(ref grossAmounts, itemName, amount);
                                        // CurrencyTable, a member, receives the scaled gross
                                        // amount directly, without the per-item normalisation the
                                        // local tables get.
                                        UpdateAmount(ref CurrencyTable, itemName, amount);
                                        // The three shares of the scaled amount feed their own
                                        // tables, and shareSumTotals takes their sum. Example: a
                                        // scaled amount of 200 with shares of 20, 10 and 10 leaves
                                        // 160 as the net amount.
                                        shareA = amount * (ratioA / ConstantProvider.ohf(6));
                                        UpdateTotal(ref firstShareTotals, itemName, shareA);
                                        shareB = amount * (ratioB / ConstantProvider.ohf(6));
                                        UpdateTotal(ref secondShareTotals, itemName, shareB);
                                        shareC = amount * (ratioC / ConstantProvider.ohf(6));
                                        UpdateTotal(ref thirdShareTotals, itemName, shareC);
                                        UpdateTotal(ref shareSumTotals, itemName, shareA + shareB + shareC);
                                        amount = amount - shareC - shareB - shareA;
                                        UpdateTotal(ref netAmounts, itemName, amount);
                                        // netRunningTotals receives the net amount straight away
                                        // and keeps it across items.
                                        UpdateAmount(ref netRunningTotals, itemName, amount);
                                        if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)))
                                        {
                                            // In the StringTable.GetString(541822) mode, this
                                            // row's rate, multiplier, ratios and cells go to
                                            // RuleEvaluator.AllocateCharges together with
                                            // allocations by ref.
                                            RuleEvaluator.AllocateCharges(groupCode, entryCode, itemName, "", unitFlag, multiplier, rate, ratioA, ratioB, ratioC, Context, measurementRow, ref allocations, ConstantProvider.ohc(1) != 0);
                                        }
                                        UpdateTotal(ref itemNetAmounts, itemName, amount);
                                        // firstCodeAmounts takes the net amount when detailCode,
                                        // passed through InputValidator.opf, matches either of two
                                        // fixed codes.
                                        if (StringEquality.pmg(InputValidator.opf(detailCode), StringTable.GetString(640850)) || StringEquality.pmg(InputValidator.opf(detailCode), StringTable.GetString(640812)))
                                        {
                                            UpdateTotal(ref firstCodeAmounts, itemName, amount);
                                        }
                                        // secondCodeAmounts takes it for three detail classes, and
                                        // thirdCodeAmounts for one of those three, so every amount
                                        // thirdCodeAmounts receives also goes to
                                        // secondCodeAmounts.
                                        if (StringEquality.pmg(InputValidator.opf(detailClass), StringTable.GetString(640807)) || StringEquality.pmg(InputValidator.opf(detailClass), StringTable.GetString(546566)) || StringEquality.pmg(InputValidator.opf(detailClass), StringTable.GetString(640773)))
                                        {
                                            UpdateTotal(ref secondCodeAmounts, itemName, amount);
                                        }
                                        if (StringEquality.pmg(InputValidator.opf(detailClass), StringTable.GetString(640773)))
                                        {
                                            UpdateTotal(ref thirdCodeAmounts, itemName, amount);
                                        }
                                        // fourthCodeAmounts takes the net amount when detailType
                                        // matches any of ten fixed types, including
                                        // StringTable.GetString(546681) and
                                        // StringTable.GetString(546620).
                                        if (StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(639786))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(640737))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(547553))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(546681))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(640690))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(546620))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(547551))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(640590))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(640571))
                                            || StringEquality.pmg(InputValidator.opf(detailType), StringTable.GetString(640138)))
                                        {
                                            UpdateTotal(ref fourthCodeAmounts, itemName, amount);
                                        }
                                        // primaryKindAmounts takes four kinds. Only in the
                                        // StringTable.GetString(541822) mode with
                                        // Context.UseAlternate does it also take the collapsed
                                        // kind StringTable.GetString(546620).
                                        if (StringEquality.pmg(itemKind, StringTable.GetString(639786))
                                            || StringEquality.pmg(itemKind, StringTable.GetString(640737))
                                            || StringEquality.pmg(itemKind, StringTable.GetString(640690))
                                            || StringEquality.pmg(itemKind, StringTable.GetString(640590))
                                            || (StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)) && StringEquality.pmg(itemKind, StringTable.GetString(546620)) && Context.UseAlternate))
                                        {
                                            UpdateTotal(ref primaryKindAmounts, itemName, amount);
                                        }
                                        // secondaryKindAmounts takes the three kinds that the
                                        // Context.MappedKeys step collapses into
                                        // StringTable.GetString(546681). It also takes that kind
                                        // itself in the StringTable.GetString(541822) mode with
                                        // Context.UseAlternate, so in that mode a collapsed entry
                                        // reaches the same table as its original kind.
                                        if (StringEquality.pmg(itemKind, StringTable.GetString(547553))
                                            || StringEquality.pmg(itemKind, StringTable.GetString(547551))
                                            || StringEquality.pmg(itemKind, StringTable.GetString(547536))
                                            || (StringEquality.pmg(itemKind, StringTable.GetString(546681)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)) && Context.UseAlternate))
                                        {
                                            UpdateTotal(ref secondaryKindAmounts, itemName, amount);
                                        }
                                        // With Context.UseAlternate in that mode, special amounts
                                        // are chosen by a Context.Overrides setting for the group
                                        // and entry, not by kind.
                                        if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)) && Context.UseAlternate)
                                        {
                                            // The setting key joins groupCode, the separator,
                                            // entryCode and a fixed suffix. The amount counts when
                                            // the setting equals a fixed value and
                                            // CultureTags.IsKnownAlias is false for the item name.
                                            if (StringEquality.pmg(ConfigReader.qhb(Context.Overrides, FormatJoiner.phc(groupCode, StringTable.GetString(542195), entryCode, StringTable.GetString(645585))), StringTable.GetString(646160)) && !CultureTags.IsKnownAlias(itemName))
                                            {
                                                UpdateTotal(ref specialAmounts, itemName, amount);
                                            }
                                        }
                                        else
                                        {
                                            // Outside the Context.UseAlternate mode, whether an amount
                                            // counts as special depends on the record number
                                            // compared with a fixed bound. Item names that are
                                            // known aliases are always excluded.
                                            bool addSpecial = recordNumber < ConstantProvider.ohc(52)
                                                ? StringComparer2.pho(itemKind, StringTable.GetString(640690)) && StringComparer2.pho(itemKind, StringTable.GetString(547551))
                                                : StringEquality.pmg(itemKind, StringTable.GetString(640590)) || StringEquality.pmg(itemKind, StringTable.GetString(547536));
                                            // Below the bound, a kind counts when
                                            // StringComparer2.pho sets it apart from both
                                            // StringTable.GetString(640690) and
                                            // StringTable.GetString(547551). At or above the
                                            // bound, the kind must equal
                                            // StringTable.GetString(640590) or
                                            // StringTable.GetString(547536).
                                            if (addSpecial && !CultureTags.IsKnownAlias(itemName))
                                            {
                                                UpdateTotal(ref specialAmounts, itemName, amount);
                                            }
                                        }
                                        // The row's rate goes to rateTotals, itemRates and
                                        // rateSums, and its factor goes to factorTotals and
                                        // itemFactors. The item-only tables feed the averages
                                        // after the rows.
                                        UpdateAmount(ref rateTotals, itemName, rate);
                                        UpdateTotal(ref itemRates, itemName, rate);
                                        UpdateTotal(ref rateSums, itemName, rate);
                                        UpdateAmount(ref factorTotals, itemName, factor);
                                        UpdateTotal(ref itemFactors, itemName, factor);
                                    }
                                    else
                                    {
                                        // Rows that fail the key test still get a factor and a
                                        // rate, without any share split. They feed only
                                        // alternateRates, alternateFactors and, for owned rows,
                                        // ColorTable.
                                        amount = ConstantProvider.ohf(0);
                                        multiplier = ConstantProvider.ohf(1);
                                        factor = ConstantProvider.ohf(0);
                                        double alternateRate = ConstantProvider.ohf(0);
                                        // This branch tests the single Context.LayoutType
                                        // ConstantProvider.ohc(142), not the two values the
                                        // matched branch tests, so matched and unmatched rows of
                                        // one layout can take different paths.
                                        if (Context.LayoutType == ConstantProvider.ohc(142))
                                        {
                                            bool alternateFlag = ConstantProvider.ohc(1) != 0;
                                            if (ColumnIndex == 0)
                                            {
                                                alternateFlag = ConstantProvider.ohc(3) != 0;
                                            }
                                            amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurementRow, checked(ListCounter.qdr(measurementRow) - ConstantProvider.ohc(3)))));
                                            if (StringEquality.pmg(unitFlag, StringTable.GetString(546566)))
                                            {
                                                // Here the unit scaling is applied before the
                                                // breakdown call, whereas the matched branch applies
                                                // it afterwards. The factor and rate read back are
                                                // not multiplied by kindFactor here.
                                                amount *= ConstantProvider.ohf(8);
                                            }
                                            CacheClearer.qgf(scenarioValues);
                                            scenarioValues = calculator.BuildTertiaryBreakdown(Context, alternateFlag, amount, baseValue, kindFactor, itemName, itemKey, statusLabel, captionKey, modelName, ownerKey, flags, categoryLabel, kindLabel, measureText, itemKind, fixedRate);
                                            factor = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(639173));
                                            alternateRate = SelfInstanceHolder022.qoj(scenarioValues, StringTable.GetString(639149));
                                        }
                                        else
                                        {
                                            // Without the breakdown, factor includes kindFactor
                                            // and multiplier, but the rate has neither.
                                            factor = baseValue * kindFactor * multiplier;
                                            alternateRate = baseValue * ConstantProvider.ohf(127) / (measure * measure);
                                            if (fixedRate > ConstantProvider.ohe(0))
                                            {
                                                alternateRate = ConstantProvider.ohe(108) / fixedRate;
                                                // With a positive fixedRate, the rate becomes the
                                                // reciprocal of the parsed rate, and factor takes
                                                // the ConstantProvider.ohf(77) form without
                                                // multiplier.
                                                factor = ConstantProvider.ohf(77) * NumberParser2.Square(measure / ConstantProvider.ohf(204)) / (fixedRate / ConstantProvider.ohe(108));
                                            }
                                        }
                                        // alternateRates goes to TotalTable after the item;
                                        // alternateFactors is not cleared in this method.
                                        UpdateTotal(ref alternateRates, itemName, alternateRate);
                                        UpdateAmount(ref alternateFactors, itemName, factor);
                                        // Owned unmatched rows get one UpdateAmount call with
                                        // ConstantProvider.ohf(1) in ColorTable, as matched rows
                                        // do in FontTable.
                                        if (StringEquality.pmg(ownerKey, sectionName))
                                        {
                                            if (!KeyChecker.ppa(ColorTable, itemKey))
                                            {
                                                HashtableWriter.qbp(ColorTable, itemKey, HashtableFactory.qer());
                                            }
                                            table = (Hashtable)HashtableReader.ppc(ColorTable, itemKey);
                                            UpdateAmount(ref table, itemName, ConstantProvider.ohf(1));
                                        }
                                    }
                                }
                                // netAmount here is the matched branch's net value, or zero.
                                if ((StringComparer2.pho(itemKind, StringTable.GetString(546681)) || ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))
                                    && (StringComparer2.pho(itemKind, StringTable.GetString(546620)) || (StringEquality.pmg(itemKind, StringTable.GetString(546620)) && ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))))
                                {
                                    UpdateAmount(ref netAmountTotals, itemName, netAmount);
                                    UpdateAmount(ref pendingNetAmounts, itemName, netAmount);
                                }
                            }
                            // For each item name stored by this group row's measurement rows, the
                            // stored net amount is squared and passed to netAmountSquares. The
                            // table is then cleared, so the next group row starts empty.
                            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(pendingNetAmounts));
                            try
                            {
                                while (EnumeratorMover.opj(enumerator))
                                {
                                    string squareKey = (string)EnumeratorCurrent2.pei(enumerator);
                                    squaredValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(pendingNetAmounts, squareKey)));
                                    squaredValue = NumberParser2.Square(squaredValue);
                                    UpdateTotal(ref netAmountSquares, squareKey, squaredValue);
                                }
                            }
                            finally
                            {
                                disposable = enumerator as IDisposable;
                                if (disposable != null)
                                {
                                    DisposeHelper.ont(disposable);
                                }
                            }
                            HashtableClearer.qev(pendingNetAmounts);
                        }
                        else
                        {
                            // For kind StringTable.GetString(640773), the group's order records
                            // are counted instead of measurement rows.
                            if (StringEquality.pmg(recordKind, StringTable.GetString(640773)))
                            {
                                // This query has groupCode and a fixed ending but no entry code,
                                // so it can return several order records.
                                query = StringJoiner.ConcatThree(StringTable.GetString(546126), groupCode, StringTable.GetString(531837));
                                if (Loader.LoadOrders(ref queryRows, query, "", ConstantProvider.ohc(1) != 0))
                                {
                                    for (int recordIndex = ConstantProvider.ohc(1); recordIndex < ListCounter.qdr(queryRows); recordIndex = checked(recordIndex + ConstantProvider.ohc(3)))
                                    {
                                        detailRecord = (Hashtable)ListAccess.qdb(queryRows, recordIndex);
                                        // Records are filtered by their owner column against the
                                        // two collapsed kinds, using Context.PrimaryKeys and
                                        // Context.SecondaryKeys. entryCode here is whatever the
                                        // latest measurement row set, since this branch does not
                                        // assign it.
                                        if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(531910))), StringTable.GetString(546681)))
                                        {
                                            if (!ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))
                                            {
                                                continue;
                                            }
                                        }
                                        if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(531910))), StringTable.GetString(546620)))
                                        {
                                            if (!ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(groupCode, StringTable.GetString(542195), entryCode)))
                                            {
                                                continue;
                                            }
                                        }
                                        // measureText is overwritten with the record's level
                                        // column; the next measurement walk sets it again from its
                                        // row.
                                        measureText = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(542205)));
                                        string recordModel = ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(529323)));
                                        // The setting is still looked up by modelName from the
                                        // history record, while the threshold table is looked up
                                        // by this order record's model.
                                        if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, modelName), StringTable.GetString(541826)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)))
                                        {
                                            if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(recordModel)))
                                            {
                                                string minimumTextC = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(recordModel)), StringTable.GetString(547792)));
                                                // A measure not above ConstantProvider.ohe(0) is
                                                // kept here even when it is under the minimum,
                                                // unlike in the measurement-row filter.
                                                if (NumberParser2.ParseFloat(measureText) < NumberParser2.ParseFloat(minimumTextC) && NumberParser2.ParseFloat(measureText) > ConstantProvider.ohe(0))
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(recordModel)))
                                            {
                                                string minimumTextD = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(recordModel)), StringTable.GetString(547792)));
                                                if (NumberParser2.ParseFloat(measureText) < NumberParser2.ParseFloat(minimumTextD) && NumberParser2.ParseFloat(measureText) > ConstantProvider.ohe(0))
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        // skippedCount rises for each order record that passes
                                        // both checks, and it is not reset per item.
                                        skippedCount = checked(skippedCount + ConstantProvider.ohc(3));
                                    }
                                }
                            }
                        }
                        // In the StringTable.GetString(639568) mode, BuildEntry runs three times,
                        // once per Context group filter, for each record that got this far,
                        // whatever its kind.
                        if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(639568)))
                        {
                            BuildEntry(Context.FirstGroupFilter, ref entryTotalsA, groupCode, recordKind, itemKey, captionKey, modelName, ownerKey, statusCode, unitFlag, baseValue, fixedRate);
                            BuildEntry(Context.SecondGroupFilter, ref entryTotalsB, groupCode, recordKind, itemKey, captionKey, modelName, ownerKey, statusCode, unitFlag, baseValue, fixedRate);
                            BuildEntry(Context.ThirdGroupFilter, ref entryTotalsC, groupCode, recordKind, itemKey, captionKey, modelName, ownerKey, statusCode, unitFlag, baseValue, fixedRate);
                        }
                        // weight is reset per history row and read from Context.dpy under
                        // lookupKey.
                        weight = ConstantProvider.ohf(0);
                        if (KeyChecker.ppa(Context.dpy, lookupKey))
                        {
                            weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Context.dpy, lookupKey)));
                            // weightedFactors receives factor for any record kind. factor is
                            // whatever the latest measurement row left, which can come from an
                            // earlier group row or item when this one walked no rows.
                            UpdateAmount(ref weightedFactors, itemName, factor);
                            // Only primary-kind records add to weights, weightSquares and
                            // weightedAmounts.
                            if (StringEquality.pmg(recordKind, StringTable.GetString(529340)))
                            {
                                UpdateAmount(ref weights, itemName, weight);
                                weightSquare = weight * weight;
                                UpdateAmount(ref weightSquares, itemName, weightSquare);
                                // weightedAmount uses the netAmount left by this group row's final
                                // measurement row, or zero when no rows were walked.
                                weightedAmount = netAmount * weight;
                                UpdateAmount(ref weightedAmounts, itemName, weightedAmount);
                            }
                        }
                    }
                }
            }

            // Each pass below reads one local table, divides each value by primaryPerItem and
            // multiplies it by referenceWeight * (itemWeight / referenceWeight), then hands the
            // result to a member table through UpdateAmount.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(grossAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string grossKey = (string)EnumeratorCurrent2.pei(enumerator);
                    // Example: a gross total of 300 with primaryPerItem 3, referenceWeight 5 and
                    // itemWeight 10 gives 300 / 3 * 5 * (10 / 5) = 1000. For a nonzero
                    // referenceWeight the reference terms reduce to itemWeight, up to float
                    // rounding. A primaryPerItem of zero gives an infinite or NaN value, since the
                    // division is done in double.
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(grossAmounts, grossKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref HeaderTable, grossKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // netAmounts is walked twice: into FooterTable here and into roundedAverages below.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string netKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, netKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref FooterTable, netKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // The kind tables go to TitleTable and GroupTable with the same normalisation.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(primaryKindAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string primaryKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(primaryKindAmounts, primaryKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref TitleTable, primaryKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(secondaryKindAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string secondaryKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(secondaryKindAmounts, secondaryKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref GroupTable, secondaryKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string roundKey = (string)EnumeratorCurrent2.pei(enumerator);
                    // The rounded average divides by primaryCount, not primaryPerItem. For a
                    // nonzero weight, the multiply and divide by itemWeight cancel: a net total of
                    // 30 over primaryCount 3 gives 10 before Rounder.qih.
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netAmounts, roundKey))) / primaryCount * itemWeight / itemWeight;
                    shareB = Rounder.qih(shareB, ConstantProvider.ohc(1));
                    UpdateAmount(ref roundedAverages, roundKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // The BuildEntry totals go to DateTable, TimeTable and NameTable. Outside the
            // StringTable.GetString(639568) mode these local tables are empty, so the walks add
            // nothing.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(entryTotalsA));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string entryKeyA = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(entryTotalsA, entryKeyA))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref DateTable, entryKeyA, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(entryTotalsB));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string entryKeyB = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(entryTotalsB, entryKeyB))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref TimeTable, entryKeyB, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(entryTotalsC));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string entryKeyC = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(entryTotalsC, entryKeyC))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref NameTable, entryKeyC, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // TaxTable receives the normalised unit-rate totals, and unitRateResults gets the same
            // figures further down.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(unitRateTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string unitRateKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRateTotals, unitRateKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref TaxTable, unitRateKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // rateSums goes to rateResults and is cleared at once, as adjustedFirstShares and
            // adjustedThirdShares are after their own passes.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(rateSums));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string rateKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateSums, rateKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref rateResults, rateKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            HashtableClearer.qev(rateSums);
            // DiscountTable and UnitTable take the normalised first and third adjusted shares.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedFirstShares));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string firstAdjustedKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedFirstShares, firstAdjustedKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref DiscountTable, firstAdjustedKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            HashtableClearer.qev(adjustedFirstShares);
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedThirdShares));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string thirdAdjustedKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedThirdShares, thirdAdjustedKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref UnitTable, thirdAdjustedKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            HashtableClearer.qev(adjustedThirdShares);
            // Only in the StringTable.GetString(541822) mode is specialAmounts normalised into
            // ExtraTable. It is cleared straight after, so the specialShares step below finds it
            // empty in that mode.
            if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)))
            {
                enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(specialAmounts));
                try
                {
                    while (EnumeratorMover.opj(enumerator))
                    {
                        string specialKey = (string)EnumeratorCurrent2.pei(enumerator);
                        shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialAmounts, specialKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                        UpdateAmount(ref ExtraTable, specialKey, shareB);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
                HashtableClearer.qev(specialAmounts);
            }
            // For each item name, itemShare is the net total over primaryCount times itemWeight.
            // Each code table's amount becomes the same fraction of itemShare as that amount is of
            // the net total.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(itemNetAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string netItemKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(itemNetAmounts, netItemKey)));
                    shareA = shareB / primaryCount;
                    double itemShare = shareA * itemWeight;
                    if (KeyChecker.ppa(firstCodeAmounts, netItemKey))
                    {
                        // Example: a net total of 200, a code amount of 50, primaryCount 4 and
                        // itemWeight 2 give itemShare 200 / 4 * 2 = 100 and a code share of 50 /
                        // 200 * 100 = 25. A zero net total makes the fraction infinite or NaN
                        // through double division.
                        double firstCodeShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(firstCodeAmounts, netItemKey))) / shareB * itemShare;
                        UpdateAmount(ref WidthTable, netItemKey, firstCodeShare);
                    }
                    if (KeyChecker.ppa(secondCodeAmounts, netItemKey))
                    {
                        double secondCodeShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(secondCodeAmounts, netItemKey))) / shareB * itemShare;
                        UpdateAmount(ref PaddingTable, netItemKey, secondCodeShare);
                    }
                    if (KeyChecker.ppa(thirdCodeAmounts, netItemKey))
                    {
                        double thirdCodeShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(thirdCodeAmounts, netItemKey))) / shareB * itemShare;
                        UpdateAmount(ref StyleTable, netItemKey, thirdCodeShare);
                    }
                    if (KeyChecker.ppa(fourthCodeAmounts, netItemKey))
                    {
                        double fourthCodeShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(fourthCodeAmounts, netItemKey))) / shareB * itemShare;
                        UpdateAmount(ref LabelTable, netItemKey, fourthCodeShare);
                    }
                    // specialShares receives entries only outside the
                    // StringTable.GetString(541822) mode, since that mode clears specialAmounts
                    // earlier.
                    if (KeyChecker.ppa(specialAmounts, netItemKey))
                    {
                        double specialShare = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialAmounts, netItemKey))) / shareB * itemShare;
                        UpdateAmount(ref specialShares, netItemKey, specialShare);
                    }
                    // HeightTable receives itemShare for every item name with a net total.
                    UpdateAmount(ref HeightTable, netItemKey, itemShare);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // The code, special and item net tables are cleared so the next item starts from
            // empty.
            HashtableClearer.qev(firstCodeAmounts);
            HashtableClearer.qev(secondCodeAmounts);
            HashtableClearer.qev(thirdCodeAmounts);
            HashtableClearer.qev(fourthCodeAmounts);
            HashtableClearer.qev(specialAmounts);
            HashtableClearer.qev(itemNetAmounts);
            // The three share totals and their sum go to SummaryTable, FormatTable, AlignTable and
            // BorderTable.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(firstShareTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string firstShareKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(firstShareTotals, firstShareKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref SummaryTable, firstShareKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(thirdShareTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string thirdShareKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(thirdShareTotals, thirdShareKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref FormatTable, thirdShareKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(secondShareTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string secondShareKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(secondShareTotals, secondShareKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref AlignTable, secondShareKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareSumTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string shareSumKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareSumTotals, shareSumKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref BorderTable, shareSumKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // adjustedAmounts is walked twice with the same expression, so CountTable and
            // RateTable receive identical figures.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string adjustedKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedAmounts, adjustedKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref CountTable, adjustedKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedAmounts));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string adjustedRateKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedAmounts, adjustedRateKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref RateTable, adjustedRateKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(unitRateTotals));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string unitResultKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRateTotals, unitResultKey))) / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                    UpdateAmount(ref unitRateResults, unitResultKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // For each item name with a rate, the average rate over primaryCount goes to
            // averageRates, and that average weighted by itemWeight goes to CaptionTable.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(itemRates));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string itemRateKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(itemRates, itemRateKey))) / primaryCount;
                    UpdateAmount(ref averageRates, itemRateKey, shareB);
                    shareB *= itemWeight;
                    UpdateAmount(ref CaptionTable, itemRateKey, shareB);
                    double itemRate = ConstantProvider.ohf(0);
                    // itemRate repeats the average rate for the derived value below.
                    itemRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(itemRates, itemRateKey))) / primaryCount;
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(itemFactors, itemRateKey))) / primaryCount;
                    // The derived value is ConstantProvider.ohf(204) times MathFunctions.oxo of
                    // the average factor over ConstantProvider.ohf(77) times the average rate,
                    // weighted by itemWeight. For an item with a single fixed-rate row outside the
                    // breakdown path, that ratio is Square(measure / ConstantProvider.ohf(204))
                    // times multiplier. An itemRate of zero makes the ratio infinite or NaN.
                    shareB = ConstantProvider.ohf(204) * MathFunctions.oxo(shareB / (ConstantProvider.ohf(77) * itemRate));
                    shareB *= itemWeight;
                    UpdateAmount(ref derivedValues, itemRateKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            // itemRates is cleared here and again at the start of the next item.
            HashtableClearer.qev(itemRates);
            // alternateRates is averaged over primaryCount, weighted by itemWeight, sent to
            // TotalTable and then cleared.
            enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(alternateRates));
            try
            {
                while (EnumeratorMover.opj(enumerator))
                {
                    string alternateKey = (string)EnumeratorCurrent2.pei(enumerator);
                    shareB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(alternateRates, alternateKey))) / primaryCount;
                    shareB *= itemWeight;
                    UpdateAmount(ref TotalTable, alternateKey, shareB);
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }
            HashtableClearer.qev(alternateRates);
            // In the StringTable.GetString(541822) mode, allocations is merged into MeasureTable
            // once per column text in Columns. CurrentText, a member, holds the text in use and
            // ends on the last one.
            if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(541822)))
            {
                for (int textIndex = ConstantProvider.ohc(1); textIndex < ListCounter.qdr(Columns); textIndex = checked(textIndex + ConstantProvider.ohc(3)))
                {
                    CurrentText = ObjectToString.ovo(ListAccess.qdb(Columns, textIndex));
                    // The SortedDictionary key enumerator is a struct, so the helpers take it by
                    // ref; the keys arrive in sorted order.
                    SortedDictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator allocationEnumerator = allocations.Keys.GetEnumerator();
                    try
                    {
                        while (EnumeratorAdvanceValue.sxb(ref allocationEnumerator))
                        {
                            string allocationKey = CurrentKeyReader.swx(ref allocationEnumerator);
                            Dictionary<string, float> allocationValues = allocations[allocationKey];
                            // Every allocation key gets a MeasureTable entry during the column
                            // passes, even when it has no value for any column text.
                            if (!SelfInstanceHolder016.qnx(MeasureTable, allocationKey))
                            {
                                MeasureTable.Add(allocationKey, DictionaryFactory.qcz());
                            }
                            if (ContainsCheck.qhr(allocationValues, CurrentText))
                            {
                                // allocationValue is a float, so this normalisation runs in float
                                // precision, unlike the double passes above.
                                float allocationValue = DictionaryGetter.qdn(allocationValues, CurrentText);
                                allocationValue = allocationValue / primaryPerItem * referenceWeight * (itemWeight / referenceWeight);
                                Dictionary<string, float> measureValues = MeasureTable[allocationKey];
                                // An existing value for the column text is increased by the
                                // normalised value; a missing value is set to it.
                                if (ContainsCheck.qhr(measureValues, CurrentText))
                                {
                                    Dictionary<string, float> targetValues = measureValues;
                                    string targetKey = CurrentText;
                                    DictionarySetValue.qdp(targetValues, targetKey, DictionaryGetter.qdn(targetValues, targetKey) + allocationValue);
                                }
                                else
                                {
                                    DictionarySetter.qdj(measureValues, CurrentText, allocationValue);
                                }
                            }
                        }
                    }
                    finally
                    {
                        allocationEnumerator.Dispose();
                    }
                }
            }
            // IndexSetter.sxd is applied to allocations once per item, after the merge and in
            // every mode.
            IndexSetter.sxd(allocations);
            // The per-item tables are cleared so the next item's passes start from empty. Tables
            // not cleared here keep their contents across items.
            HashtableClearer.qev(grossAmounts);
            HashtableClearer.qev(netAmounts);
            HashtableClearer.qev(primaryKindAmounts);
            HashtableClearer.qev(secondaryKindAmounts);
            HashtableClearer.qev(firstShareTotals);
            HashtableClearer.qev(thirdShareTotals);
            HashtableClearer.qev(shareSumTotals);
            HashtableClearer.qev(secondShareTotals);
            HashtableClearer.qev(adjustedAmounts);
            HashtableClearer.qev(unitRateTotals);
            HashtableClearer.qev(entryTotalsA);
            HashtableClearer.qev(entryTotalsB);
            HashtableClearer.qev(entryTotalsC);
            // The summary quantity is the average over owner matches when there are any. Otherwise
            // it is the last quantity divided by all record counts, or zero without records.
            // Integer division truncates both before the weighting.
            if (ownerMatches > ConstantProvider.ohc(1))
            {
                // Example: ownerQuantity 7 over ownerMatches 2 gives 3 by integer division, and an
                // itemWeight of 1.5 then makes 4.5.
                shareB = ownerQuantity / ownerMatches;
            }
            else if (checked(primaryCount + secondaryCount) > ConstantProvider.ohc(1))
            {
                // quantity is only the last history row's quantity, not a sum over rows.
                shareB = quantity / checked(primaryCount + secondaryCount);
            }
            else
            {
                shareB = ConstantProvider.ohf(0);
            }
            shareB *= itemWeight;
            // Each completed item passes its summary quantity to UpdateTotal under the same fixed
            // key.
            UpdateTotal(ref summaryValues, StringTable.GetString(655107), shareB);
            // ownerQuantity, quantity and ownerMatches restart for the next item.
            ownerQuantity = ConstantProvider.ohc(1);
            quantity = ConstantProvider.ohc(1);
            ownerMatches = ConstantProvider.ohc(1);
        }
    }
}
