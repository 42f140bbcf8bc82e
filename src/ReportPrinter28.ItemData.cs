/*
 * Computes the figures for one report page of a single item and leaves them in pageData for the
 * header and body printers. LoadItemData advances the shared batch cursor, loads the item's
 * records and counts them by sample type. For each qualifying record it walks the readings, drops
 * those under a minimum, classifies each by flag, works out a rate and an amount, and folds them
 * into two range-keyed tables through AddAmount. It then turns the accumulated rates into rounded
 * averages per range key and stores them under one pageData key. PrintPage calls it before
 * PrintHeader, and both read the batchIndex, batchCodes, batchAmounts and recordCount it sets.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportPrinter28
{
    /// <summary>
    /// Runs once per printed page in live mode. A repeated call for the same item moves on to the
    /// next batch code, so the caller decides when to go to the next item by comparing batchIndex
    /// with the batchAmounts count.
    /// </summary>
    private void LoadItemData(string item)
    {
        ArrayList records = ListFactory2.qcv();
        ArrayList details = ListFactory2.qcv();
        // rateTable collects summed rates and amountTable summed amounts, both keyed by range
        // code. They are filled in parallel for the five threshold ranges and read together when
        // the averages are computed.
        SortedDictionary<int, Hashtable> rateTable;
        SortedDictionary<int, Hashtable> amountTable;
        // Ends up holding, for each range key, the formatted averages that are published into
        // pageData.
        SortedDictionary<int, Hashtable> summary = SortedDictionaryFactory.svd();
        // Replaced by each BuildPrimaryBreakdown call in layouts 1 and 2, so it only ever holds
        // the latest reading's breakdown.
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        string query;
        string sampleId;
        string sampleType = "";
        string sampleGroup = "";
        string sampleName;
        string batchCode = "";
        int primaryCount;
        int secondaryCount;
        // factor and scale are declared outside the record loop. A record whose detail row lacks
        // the matching field keeps the value read for an earlier record.
        double factor = ConstantProvider.ohf(0);
        float scale = ConstantProvider.ohe(0);
        StatusResolver resolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        ScenarioCalculator calculator = new ScenarioCalculator();
        new MeasurementSet().ScanModel = Report;
        tags.Context = Report;
        tags.Helper = Exporter;
        rateTable = CreateRangeTable();
        amountTable = CreateRangeTable();
        // pageData is emptied first, so keys written for the previous item or batch do not carry
        // into this page.
        HashtableClearer.qev(pageData);

        // The batch queue is filled only while it is empty and the item has presets. Each preset
        // code goes to batchCodes and its value, as text, goes to batchAmounts at the same index,
        // so the two lists stay aligned.
        if (ListCounter.qdr(batchAmounts) == 0 && KeyChecker.ppa(Report.GroupPresets, item))
        {
            Hashtable batches = (Hashtable)HashtableReader.ppc(Report.GroupPresets, item);
            foreach (string code in EnumerableSource.qbx(batches))
            {
                ListAppender.qex(batchAmounts, ObjectToString.ovo(HashtableReader.ppc(batches, code)));
                ListAppender.qex(batchCodes, code);
            }
        }
        // The first pass (batchIndex 0) has no batch code, and later passes take the code one
        // behind the cursor. With three presets the calls see batchIndex 0, 1, 2 and 3, and they
        // use no code, then batchCodes[0], [1] and [2]. After the fourth call batchIndex is 4,
        // which meets the 3 == batchIndex - 1 test PrintPage uses to move to the next item.
        if (batchIndex != 0)
        {
            batchCode = ObjectToString.ovo(ListAccess.qdb(batchCodes, batchIndex - 1));
        }
        // The cursor is incremented before the record load, so a load that fails still uses up a
        // batch step.
        batchIndex = batchIndex + 1;

        // If the item's records cannot be loaded, the page keeps an emptied pageData and
        // recordCount stays as the caller set it.
        query = StringJoiner.ConcatThree(StringTable.GetString(372793), item, StringTable.GetString(374781));
        if (!Exporter.LoadItems(ref records, query, ""))
        {
            return;
        }
        // primaryCount counts records whose type matches the first type string, and secondaryCount
        // counts all others. Both feed the averages after the loop and recordCount.
        primaryCount = 0;
        secondaryCount = 0;
        // rangeKeys and thresholds pair up by index: a reading adds to rangeKeys[k] in both tables
        // only when its value exceeds thresholds[k].
        int[] rangeKeys = new int[]
        {
            ConstantProvider.ohc(330),
            ConstantProvider.ohc(335),
            ConstantProvider.ohc(336),
            ConstantProvider.ohc(337),
            ConstantProvider.ohc(338)
        };
        double[] thresholds = new double[]
        {
            ConstantProvider.ohf(206),
            ConstantProvider.ohf(207),
            ConstantProvider.ohf(193),
            ConstantProvider.ohf(208),
            ConstantProvider.ohf(209)
        };

        for (int i = 0; i < ListCounter.qdr(records); i++)
        {
            // currentRecord is an instance field that PrintPage also reuses for its own record
            // loops.
            currentRecord = (Hashtable)ListAccess.qdb(records, i);
            sampleId = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(374779)));
            // sampleType and sampleGroup are overwritten only when the record carries the field,
            // so a record without it inherits the previous record's value.
            if (KeyChecker.ppa(currentRecord, StringTable.GetString(374715)))
            {
                sampleType = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(374715))));
            }
            if (KeyChecker.ppa(currentRecord, StringTable.GetString(374710)))
            {
                sampleGroup = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(374710)));
            }
            if (StringEquality.pmg(sampleType, StringTable.GetString(374657)))
            {
                primaryCount = primaryCount + 1;
            }
            else
            {
                secondaryCount = secondaryCount + 1;
            }
            sampleName = ObjectToString.ovo(HashtableReader.ppc(currentRecord, StringTable.GetString(374622)));
            // This history query is also reused further down as the LoadOrders query when a
            // special record loads its readings.
            query = StringJoiner.ConcatThree(StringTable.GetString(379495), sampleId, StringTable.GetString(374781));
            // Only the first history row is read. scale is taken from it only when
            // Report.UseFixedRates is set, multiplied by ConstantProvider.ohe(108).
            if (Exporter.LoadHistory(ref details, query) && ListCounter.qdr(details) > 0)
            {
                detailRecord = (Hashtable)ListAccess.qdb(details, 0);
                if (KeyChecker.ppa(detailRecord, StringTable.GetString(379442)))
                {
                    factor = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(379442))));
                }
                if (KeyChecker.ppa(detailRecord, StringTable.GetString(332677)) && Report.UseFixedRates)
                {
                    scale = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(detailRecord, StringTable.GetString(332677)))) * ConstantProvider.ohe(108);
                }
            }

            // A record goes on to its readings in two cases: it is listed in Report.ItemLines and
            // has the first type, or it is special (the second type while Report.dos is set).
            // Every other record is counted above and then skipped.
            bool isSpecial = StringEquality.pmg(sampleType, StringTable.GetString(332672)) && Report.dos;
            if (!KeyChecker.ppa(Report.ItemLines, sampleId) || !StringEquality.pmg(sampleType, StringTable.GetString(374657)))
            {
                if (!isSpecial)
                {
                    continue;
                }
            }

            // Special records load their readings as rows from Exporter.LoadOrders. Other records
            // take the reading list stored in Report.ItemLines for the sample.
            ArrayList readings;
            if (isSpecial)
            {
                readings = ListFactory2.qcv();
                Exporter.LoadOrders(ref readings, query, "", false);
            }
            else
            {
                readings = SelfInstanceHolder043.qpz((ArrayList)HashtableReader.ppc(Report.ItemLines, sampleId));
            }

            for (int j = 0; j < ListCounter.qdr(readings); j++)
            {
                // For special rows the reading is rebuilt in the positional layout that ordinary
                // readings use. Element code goes at 0, element at 2, level at 3, flag at 4, and a
                // fixed string goes last, which later serves as lastValue.
                ArrayList reading;
                if (isSpecial)
                {
                    Hashtable row = (Hashtable)ListAccess.qdb(readings, j);
                    reading = ListFactory2.qcv();
                    ListAppender.qex(reading, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(332308))));
                    ListAppender.qex(reading, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(379442))));
                    ListAppender.qex(reading, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(374622))));
                    ListAppender.qex(reading, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(379526))));
                    ListAppender.qex(reading, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(374617))));
                    ListAppender.qex(reading, StringTable.GetString(332199));
                }
                else
                {
                    reading = (ArrayList)ListAccess.qdb(readings, j);
                }
                // Index 4 is read below, so any reading with four or fewer entries is skipped.
                if (ListCounter.qdr(reading) <= 4)
                {
                    continue;
                }

                string elementCode = ObjectToString.ovo(ListAccess.qdb(reading, 0));
                string element = ObjectToString.ovo(ListAccess.qdb(reading, 2));
                string flag = ObjectToString.ovo(ListAccess.qdb(reading, 4));
                string level = ObjectToString.ovo(ListAccess.qdb(reading, 3));
                // A special reading with an empty flag gets the same default value that categories
                // entries receive.
                if (StringEquality.pmg(flag, "") && isSpecial)
                {
                    flag = StringTable.GetString(332069);
                }

                // The minimum check uses Report.AlternateThresholds when the sample's setting and
                // the report mode both match. In that case an element missing from the alternate
                // table is not checked at all, because the else branch is not reached. Otherwise
                // Report.Thresholds applies. A level below the element's minimum drops the
                // reading: a level of 0.4 against a minimum of 0.5 is skipped.
                if (StringEquality.pmg(ConfigReader.qhb(Report.Settings, sampleName), StringTable.GetString(332038)) && StringEquality.pmg(Report.ReportMode, StringTable.GetString(333079)))
                {
                    if (KeyChecker.ppa(Report.AlternateThresholds, CultureTags.NormalizeCulture(element)))
                    {
                        Hashtable limit = (Hashtable)HashtableReader.ppc(Report.AlternateThresholds, CultureTags.NormalizeCulture(element));
                        string minimum = ObjectToString.ovo(HashtableReader.ppc(limit, StringTable.GetString(333076)));
                        if (NumberParser2.ParseFloat(level) < NumberParser2.ParseFloat(minimum))
                        {
                            continue;
                        }
                    }
                }
                else if (KeyChecker.ppa(Report.Thresholds, CultureTags.NormalizeCulture(element)))
                {
                    Hashtable limit = (Hashtable)HashtableReader.ppc(Report.Thresholds, CultureTags.NormalizeCulture(element));
                    string minimum = ObjectToString.ovo(HashtableReader.ppc(limit, StringTable.GetString(333076)));
                    if (NumberParser2.ParseFloat(level) < NumberParser2.ParseFloat(minimum))
                    {
                        continue;
                    }
                }

                // sampleKey joins the sample id and the element code with a separator. It is the
                // key looked up in MappedKeys, PrimaryKeys and SecondaryKeys.
                string sampleKey = StringJoiner.ConcatThree(sampleId, StringTable.GetString(379497), elementCode);
                // For mapped keys the flag collapses to one of two values. Any of the first three
                // flags, or StringTable.GetString(332163) itself, becomes
                // StringTable.GetString(332163), and anything else becomes
                // StringTable.GetString(332131).
                if (KeyChecker.ppa(Report.MappedKeys, sampleKey))
                {
                    if (StringEquality.pmg(flag, StringTable.GetString(333069)) ||
                        StringEquality.pmg(flag, StringTable.GetString(333067)) ||
                        StringEquality.pmg(flag, StringTable.GetString(333065)) ||
                        StringEquality.pmg(flag, StringTable.GetString(332163)))
                    {
                        flag = StringTable.GetString(332163);
                    }
                    else
                    {
                        flag = StringTable.GetString(332131);
                    }
                }
                // Records each element in the shared categories collection the first time it
                // appears.
                if (!SelfInstanceHolder403.rrv(categories, element))
                {
                    SelfInstanceHolder073.qsh(categories, element, StringTable.GetString(332069));
                }
                // marker is passed to BuildPrimaryBreakdown. It takes its alternate value only for
                // the same three flags that set addTotalA.
                string marker = StringTable.GetString(333063);
                if (StringEquality.pmg(flag, StringTable.GetString(333069)) ||
                    StringEquality.pmg(flag, StringTable.GetString(333067)) ||
                    StringEquality.pmg(flag, StringTable.GetString(333065)))
                {
                    marker = StringTable.GetString(333046);
                }

                string remarks = "";
                string status = "";
                string label = "";
                // remarks gathers one fixed suffix for each of four order fields that is not blank
                // after trimming. label and status are set only when the order lookup succeeds,
                // and otherwise they stay empty.
                query = FormatJoiner.phc(StringTable.GetString(333037), sampleId, StringTable.GetString(333007), elementCode);
                if (Exporter.LoadOrders(ref details, query, "", false))
                {
                    Hashtable order = (Hashtable)ListAccess.qdb(details, 0);
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(427273)))), ""))
                    {
                        remarks = StringAppender.ovq(remarks, StringTable.GetString(427230));
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(427227)))), ""))
                    {
                        remarks = StringAppender.ovq(remarks, StringTable.GetString(427221));
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(427216)))), ""))
                    {
                        remarks = StringAppender.ovq(remarks, StringTable.GetString(427210));
                    }
                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(427201)))), ""))
                    {
                        remarks = StringAppender.ovq(remarks, StringTable.GetString(427191));
                    }
                    label = CultureTags.GetCategoryLabel(element, flag, sampleGroup, Report.Culture);
                    status = resolver.ResolveStatus(order, sampleGroup, Report, label);
                }

                // weight starts at ConstantProvider.ohf(1) and is replaced only by the breakdown
                // in layouts 1 and 2.
                double weight = ConstantProvider.ohf(1);
                double value = NumberParser2.ParseDouble(level);
                double multiplier = CultureTags.GetFactor(element, item, flag, Report);
                // When Report.dos is set, the element factor from CultureTags.GetFactor is
                // discarded in favour of the constant.
                if (Report.dos)
                {
                    multiplier = ConstantProvider.ohf(1);
                }
                double amount = ConstantProvider.ohf(0);
                double rate = ConstantProvider.ohf(0);
                // Layouts 1 and 2 take amount, rate and weight from the calculator's breakdown and
                // scale amount and rate by multiplier. firstBatch is true only for the call that
                // started with batchIndex 0, because the cursor has already been incremented. When
                // scale is positive, the rate is recomputed from scale and weight alone and no
                // longer includes multiplier.
                if (Report.LayoutType == 1 || Report.LayoutType == 2)
                {
                    bool firstBatch = false;
                    if (batchIndex == 1)
                    {
                        firstBatch = true;
                    }
                    // The last entry of the reading is parsed as a number and handed to the
                    // calculator.
                    double lastValue = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(reading, ListCounter.qdr(reading) - 1)));
                    CacheClearer.qgf(breakdown);
                    breakdown = calculator.BuildPrimaryBreakdown(Report, firstBatch, lastValue, factor, multiplier, element, item, status, batchCode, sampleName, remarks, label, marker, level, flag, scale);
                    amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(427181)) * multiplier;
                    rate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(427164)) * multiplier;
                    weight = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(427136));
                    if (scale > ConstantProvider.ohe(0))
                    {
                        rate = ConstantProvider.ohe(108) / scale * weight;
                    }
                }
                else
                {
                    // Other layouts derive both figures from the record's factor: rate grows with
                    // factor and falls with the square of the reading value, so doubling value
                    // quarters rate. A positive scale replaces both with scale-based values, in
                    // which amount grows with the square of value.
                    amount = factor * multiplier;
                    rate = factor * ConstantProvider.ohf(127) / (value * value) * weight * multiplier;
                    if (scale > ConstantProvider.ohe(0))
                    {
                        rate = ConstantProvider.ohe(108) / scale;
                        amount = ConstantProvider.ohf(77) * NumberParser2.Square(value / ConstantProvider.ohf(204)) / (scale / ConstantProvider.ohe(108)) * weight;
                    }
                }

                // These flags decide which keys a reading feeds: addElement feeds the element
                // itself, and addTotalA, addTotalB and addTotalC each feed a total key. Membership
                // in PrimaryKeys forces addTotalA on and suppresses addTotalB. Membership in
                // SecondaryKeys forces addElement on and suppresses addTotalC.
                bool addElement = StringEquality.pmg(flag, StringTable.GetString(332069)) ||
                                  StringEquality.pmg(flag, StringTable.GetString(427118)) ||
                                  StringEquality.pmg(flag, StringTable.GetString(427116)) ||
                                  StringEquality.pmg(flag, StringTable.GetString(427114)) ||
                                  ListContains.qdl(Report.SecondaryKeys, sampleKey);
                bool addTotalA = StringEquality.pmg(flag, StringTable.GetString(333069)) ||
                                 StringEquality.pmg(flag, StringTable.GetString(333067)) ||
                                 StringEquality.pmg(flag, StringTable.GetString(333065)) ||
                                 ListContains.qdl(Report.PrimaryKeys, sampleKey);
                bool addTotalB = StringEquality.pmg(flag, StringTable.GetString(332163)) && !ListContains.qdl(Report.PrimaryKeys, sampleKey);
                bool addTotalC = StringEquality.pmg(flag, StringTable.GetString(332131)) && !ListContains.qdl(Report.SecondaryKeys, sampleKey);

                // The level picks a range bucket through one of two CultureTags mappings, chosen
                // by Report.dtx.ecc. Only rates go there, not amounts.
                Hashtable bucket;
                if (Report.dtx.ecc)
                {
                    bucket = SelfInstanceHolder113.qvj(rateTable, CultureTags.MapLowerRangeCode(level));
                }
                else
                {
                    bucket = SelfInstanceHolder113.qvj(rateTable, CultureTags.GetBucketIndex(level));
                }
                if (addElement)
                {
                    AddAmount(ref bucket, element, rate);
                }
                if (addTotalA)
                {
                    AddAmount(ref bucket, StringTable.GetString(427112), rate);
                }
                if (addTotalB)
                {
                    AddAmount(ref bucket, StringTable.GetString(427104), rate);
                }
                if (addTotalC)
                {
                    AddAmount(ref bucket, StringTable.GetString(427096), rate);
                }

                // Fixed range keys then receive more rates. ConstantProvider.ohc(172) gets the
                // element. Keys 332, 333 and 334 each get the element plus their matching total,
                // followed by bkj.soo on the bucket.
                bucket = SelfInstanceHolder113.qvj(rateTable, ConstantProvider.ohc(172));
                if (addElement)
                {
                    AddAmount(ref bucket, element, rate);
                }
                bucket = SelfInstanceHolder113.qvj(rateTable, ConstantProvider.ohc(332));
                if (addTotalA)
                {
                    AddAmount(ref bucket, element, rate);
                    AddAmount(ref bucket, StringTable.GetString(427112), rate);
                    bkj.soo(bucket, StringTable.GetString(427070));
                }
                bucket = SelfInstanceHolder113.qvj(rateTable, ConstantProvider.ohc(333));
                if (addTotalB)
                {
                    AddAmount(ref bucket, element, rate);
                    AddAmount(ref bucket, StringTable.GetString(427104), rate);
                    bkj.soo(bucket, StringTable.GetString(427070));
                }
                bucket = SelfInstanceHolder113.qvj(rateTable, ConstantProvider.ohc(334));
                if (addTotalC)
                {
                    AddAmount(ref bucket, element, rate);
                    AddAmount(ref bucket, StringTable.GetString(427096), rate);
                    bkj.soo(bucket, StringTable.GetString(427070));
                }

                // Amounts are accumulated only in these five threshold ranges, so amountTable
                // gains entries only under the keys in rangeKeys.
                for (int k = 0; k < rangeKeys.Length; k++)
                {
                    bucket = SelfInstanceHolder113.qvj(rateTable, rangeKeys[k]);
                    Hashtable amountBucket = SelfInstanceHolder113.qvj(amountTable, rangeKeys[k]);
                    if (value > thresholds[k])
                    {
                        if (addElement)
                        {
                            AddAmount(ref bucket, element, rate);
                            AddAmount(ref amountBucket, element, amount);
                        }
                        if (addTotalA)
                        {
                            AddAmount(ref bucket, StringTable.GetString(427112), rate);
                            AddAmount(ref amountBucket, StringTable.GetString(427112), amount);
                        }
                        if (addTotalB)
                        {
                            AddAmount(ref bucket, StringTable.GetString(427104), rate);
                            AddAmount(ref amountBucket, StringTable.GetString(427104), amount);
                        }
                        if (addTotalC)
                        {
                            AddAmount(ref bucket, StringTable.GetString(427096), rate);
                            AddAmount(ref amountBucket, StringTable.GetString(427096), amount);
                        }
                    }
                }
            }
        }

        // Report.TitlePrinter.gqa receives pageData by reference after all readings are processed
        // and before the averages are written.
        Report.TitlePrinter.gqa(ref pageData);
        Hashtable averages = HashtableFactory.qer();
        ListReset.svr(summary);
        // Each range key of rateTable becomes one row of averages. averages is reused for every
        // key, and what goes into summary is the result of HashtableCopier.qhj.
        foreach (int rangeKey in KeyCollectionFactory.svf(rateTable))
        {
            Hashtable rates = SelfInstanceHolder113.qvj(rateTable, rangeKey);
            Hashtable amounts = SelfInstanceHolder113.qvj(amountTable, rangeKey);
            HashtableClearer.qev(averages);
            foreach (string key in EnumerableSource.qbx(rates))
            {
                double average = ConstantProvider.ohf(0);
                // Keys above ConstantProvider.ohc(334) invert the scale-based amount formula. The
                // summed amount is divided by ConstantProvider.ohf(77) times the summed rate,
                // passed through MathFunctions.oxo and multiplied by ConstantProvider.ohf(204),
                // mirroring how value entered that formula. Other keys divide the summed rate by a
                // record count: all records when Report.dos is set, and only primary-type records
                // otherwise.
                if (rangeKey > ConstantProvider.ohc(334))
                {
                    average = ConstantProvider.ohf(204) * MathFunctions.oxo(NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amounts, key))) / (ConstantProvider.ohf(77) * NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rates, key)))));
                    // Rounder.qih is called with 1, and the result is formatted with a fixed
                    // format string before it is stored.
                    average = Rounder.qih(average, 1);
                }
                else
                {
                    if (Report.dos)
                    {
                        average = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rates, key))) / (primaryCount + secondaryCount);
                    }
                    else
                    {
                        average = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rates, key))) / primaryCount;
                    }
                    average = Rounder.qih(average, 1);
                }
                HashtableWriter.qbp(averages, key, NumberParser2.FormatDouble(average, StringTable.GetString(432661)));
            }
            DictionaryValueSetter.svp(summary, rangeKey, HashtableCopier.qhj(averages));
        }
        HashtableWriter.qbp(pageData, StringTable.GetString(432658), ValueCollector.svt(summary));
        // recordCount includes every record of the item, whether or not its readings were used,
        // and PrintHeader prints it.
        recordCount = primaryCount + secondaryCount;
    }

    /// <summary>
    /// Adds amount to bucket[key] and, for most keys, also to the running total kept under
    /// StringTable.GetString(401664). A call whose key is that total key returns without any
    /// change, and the three keys tested below update only their own entry. Values are stored
    /// through SelfInstanceHolder020.qof and parsed back with ParseDouble on the next call. On an
    /// empty bucket, adding 2.5 and then 1.0 for element X leaves X at 3.5 and the total at 3.5.
    /// </summary>
    private void AddAmount(ref Hashtable bucket, string key, double amount)
    {
        double total = ConstantProvider.ohf(0);
        if (StringEquality.pmg(key, StringTable.GetString(401664)))
        {
            return;
        }
        // An existing entry is read back, increased and overwritten; a new key is written with
        // amount as it is.
        if (KeyChecker.ppa(bucket, key))
        {
            total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, key)));
            total += amount;
            HashtableWriter2.pfw(bucket, key, SelfInstanceHolder020.qof(ref total));
        }
        else
        {
            HashtableWriter.qbp(bucket, key, SelfInstanceHolder020.qof(ref amount));
        }
        // These three total keys update their own entry but never feed the running total.
        if (StringEquality.pmg(key, StringTable.GetString(415809)) ||
            StringEquality.pmg(key, StringTable.GetString(415806)) ||
            StringEquality.pmg(key, StringTable.GetString(415803)))
        {
            return;
        }
        if (KeyChecker.ppa(bucket, StringTable.GetString(401664)))
        {
            total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(bucket, StringTable.GetString(401664))));
            total += amount;
            HashtableWriter2.pfw(bucket, StringTable.GetString(401664), SelfInstanceHolder020.qof(ref total));
            return;
        }
        HashtableWriter.qbp(bucket, StringTable.GetString(401664), SelfInstanceHolder020.qof(ref amount));
    }

    /// <summary>
    /// Both the rate table and the amount table of LoadItemData start from
    /// ReportPrinter.BuildBucketTable.
    /// </summary>
    private SortedDictionary<int, Hashtable> CreateRangeTable() => ReportPrinter.BuildBucketTable();
}
