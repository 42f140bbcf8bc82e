/*
 * ProcessRecords rebuilds the per-group and per-item result tables held in ScanModel from records
 * loaded through Primary. For each group id it reads group-level data (type counts, a history
 * flag, a reference value). Then, for each item record that passes the filters, it builds segments
 * with WrapParagraph, measures the item and each segment through TryCalculate, MeasureEnd and
 * MeasureSegment, and writes rows, positions, ratios and tag shares keyed by group and item id.
 * All output goes to ScanModel tables that are cleared at the start, so readers see only this
 * run's results. Any exception stops the whole run, is shown in a message box and selects the
 * other return value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class MeasurementSet
{
    /// <summary>
    /// Both exits call the same guarded Primary.OpenConnection step with a query text, so
    /// useTransaction decides whether Primary is called at the start and end at all. The catch
    /// block returns one provider-derived boolean and the normal end returns another. Callers can
    /// tell a failed run only by this value, because the ScanModel tables keep whatever was written
    /// before the failure.
    /// </summary>
    internal bool ProcessRecords(bool useTransaction = true)
    {
        // results is the shared output buffer for every Primary call below and is passed by ref.
        // Each call replaces its content, so any field needed from a record is read into a local
        // before the next call. The item loop relies on no Primary call being made inside it.
        ArrayList results = ListFactory2.Create();
        ArrayList segments = ListFactory2.Create();
        // shortRow, mediumRow, longRow and endRow are per-item rows. Each starts with the same
        // five text columns as ScanModel.CurrentRow. The band rows then receive segment measures
        // chosen by end position, and endRow receives the end positions. They are cleared after
        // each item, once their content has been passed to the group-level lists.
        ArrayList shortRow = ListFactory2.Create();
        ArrayList mediumRow = ListFactory2.Create();
        ArrayList longRow = ListFactory2.Create();
        ArrayList endRow = ListFactory2.Create();
        // Group-level lists that collect one row per item. After the item loop each is handed to
        // its ScanModel table under the group id and then cleared for the next group.
        ArrayList shortRows = ListFactory2.Create();
        ArrayList mediumRows = ListFactory2.Create();
        ArrayList longRows = ListFactory2.Create();
        ArrayList endRows = ListFactory2.Create();
        Hashtable record = HashtableFactory.Create();
        // Three parallel lists per item. They are filled once per processed segment in the first
        // segment loop and read back by position in the two later loops.
        List<double> primaryValues = DoubleListFactory.Create();
        List<double> lengthValues = DoubleListFactory.Create();
        List<double> secondaryValues = DoubleListFactory.Create();
        string entry = "";
        string query = "";
        string reference = "";
        // groupId and itemId are captured by the local functions below, so SegmentKey and
        // AppendNote use the values current at the moment they are called, not at declaration.
        string groupId = "";
        string label = "";
        string lengthText = "";
        string heightText = "";
        string culture = "";
        string pointText = "";
        // itemId is replaced only when a record contains the id field. A record without that field
        // keeps the previous record's id, so it can still pass the emptiness test below once an
        // earlier id was set.
        string itemId = "";
        string kind = "";
        string typeKey = "";
        string category = "";
        string overrideName = "";
        string overrideCode = "";
        string flagText = "";
        string[] parts;
        // position, measure and the two totals are reused across segments and items. Each is reset
        // before use inside the loops.
        double position = ConstantProvider.GetDouble(0);
        double measure = ConstantProvider.GetDouble(0);
        double activeTotal = ConstantProvider.GetDouble(0);
        double scale = ConstantProvider.GetDouble(195);
        double weightedTotal = ConstantProvider.GetDouble(0);
        // coefficient and exponent are set per record from the RuleEvaluator and feed factor in
        // the share loop.
        float coefficient = ConstantProvider.GetFloat(0);
        float exponent = ConstantProvider.GetFloat(0);
        // mapping is filled once by ScanModel.LoadMapping and then passed to WrapParagraph for
        // every item.
        Dictionary<string, string> mapping = DictionaryFactory4.Create();
        ScanModel.LoadMapping(ref mapping);
        // ResetState runs before the try block. An exception it throws is therefore not caught
        // below and reaches the caller without the message box or the closing OpenConnection call.
        ResetState();

        // Builds the per-segment key from groupId, itemId and the segment index, with separator
        // strings between them. Array slots that are not assigned stay null and are passed to
        // StringJoiner2.Join as they are. The same index gives the same key within one item, which
        // lets StartPositions, EndPositions, Ranges, Labels, SegmentTags and TagShares be matched
        // up per segment.
        string SegmentKey(ref int index)
        {
            string[] keyParts = new string[ConstantProvider.GetInt(17)];
            keyParts[ConstantProvider.GetInt(1)] = groupId;
            keyParts[ConstantProvider.GetInt(3)] = StringTable.GetString(696122);
            keyParts[ConstantProvider.GetInt(2)] = itemId;
            keyParts[ConstantProvider.GetInt(12)] = StringTable.GetString(696122);
            keyParts[ConstantProvider.GetInt(13)] = IntToString.Convert(ref index);
            return StringJoiner2.Join(keyParts);
        }

        // Splits a segment entry into fields on one separator character; the other slots of the
        // separator array keep the default '\0'. The field stored as start, the one stored as end,
        // the label field and the tag field stored in SegmentTags are all taken from this split.
        string[] SplitEntry(string value)
        {
            char[] separators = new char[ConstantProvider.GetInt(3)];
            separators[ConstantProvider.GetInt(1)] = (char)ConstantProvider.GetInt(115);
            return StringSplitter.Split(value, separators);
        }

        // Rebuilds the member cacheKey from its current value followed by separator strings,
        // groupId, itemId and the given suffix, so each call lengthens it. Nothing in this method
        // resets cacheKey, so notes from all items of the run pile up after whatever value it held
        // on entry.
        void AppendNote(string suffix)
        {
            string[] noteParts = new string[ConstantProvider.GetInt(18)];
            noteParts[ConstantProvider.GetInt(1)] = cacheKey;
            noteParts[ConstantProvider.GetInt(3)] = StringTable.GetString(695744);
            noteParts[ConstantProvider.GetInt(2)] = groupId;
            noteParts[ConstantProvider.GetInt(12)] = StringTable.GetString(695735);
            noteParts[ConstantProvider.GetInt(13)] = itemId;
            noteParts[ConstantProvider.GetInt(17)] = suffix;
            cacheKey = StringJoiner2.Join(noteParts);
        }

        try
        {
            // All ScanModel result tables are emptied before any group is read. Lookups such as
            // the ListContains checks on LongItems and MediumItems, and the ContainsKey checks on
            // the count and TagShares tables, therefore see only entries from this run.
            HashtableClearer.Clear(ScanModel.GroupRows);
            HashtableClearer.Clear(ScanModel.LongGroupRows);
            HashtableClearer.Clear(ScanModel.MediumGroupRows);
            HashtableClearer.Clear(ScanModel.ShortGroupRows);
            HashtableClearer.Clear(ScanModel.EndGroupRows);
            HashtableClearer.Clear(ScanModel.EndPositions);
            HashtableClearer.Clear(ScanModel.Ranges);
            HashtableClearer.Clear(ScanModel.StartPositions);
            HashtableClearer.Clear(ScanModel.Labels);
            HashtableClearer.Clear(ScanModel.WeightedTotals);
            ListClearer.Clear(ScanModel.Rows);
            ListClearer.Clear(ScanModel.CurrentRow);
            HashtableClearer.Clear(ScanModel.PrimaryCounts);
            HashtableClearer.Clear(ScanModel.SecondaryCounts);
            HashtableClearer.Clear(ScanModel.ExtraCounts);
            CacheClearer.Clear(ScanModel.OffsetRatios);
            CacheClearer.Clear(ScanModel.RemainderRatios);
            CacheClearer.Clear(ScanModel.MarkedShares);
            CacheClearer.Clear(ScanModel.OtherShares);
            ColumnMapClearer.Clear(ScanModel.ShortItems);
            TagParser.Reset(ScanModel.TagShares);
            ColumnMapClearer.Clear(ScanModel.SegmentCounts);
            ColumnMapClearer.Clear(ScanModel.SegmentFlags);
            GroupHelper.Clear(ScanModel.LongItems);
            SegmentCacheClearer.Clear(ScanModel.SegmentCache);
            GroupHelper.Clear(ScanModel.ExtraItems);
            GroupHelper.Clear(ScanModel.MediumItems);
            GroupHelper.Clear(ScanModel.PendingItems);
            CacheInitializer.Reset(ScanModel.SegmentTags);

            // The opening OpenConnection call runs only when ScanModel.StorageMode matches the
            // string and useTransaction is true. Both exits repeat the same condition with a
            // different query text.
            query = StringTable.GetString(620254);
            if (StringEquality.AreEqual(ScanModel.StorageMode, StringTable.GetString(691316)) & useTransaction)
            {
                Primary.OpenConnection(query);
            }

            // In the group loop the start index and the step come from ConstantProvider. The
            // checked addition makes an overflow throw into the catch block instead of wrapping.
            for (int groupIndex = ConstantProvider.GetInt(1); groupIndex < ListCounter.Count(ScanModel.GroupIds); groupIndex = checked(groupIndex + ConstantProvider.GetInt(3)))
            {
                groupId = ObjectToString.Convert(ListAccess.Get(ScanModel.GroupIds, groupIndex));
                // This query, the group prefix joined with groupId, is used for the group-level
                // calls up to the reference lookup. It is rebuilt afterward for the item query.
                query = StringAppender.Append(StringTable.GetString(691309), groupId);
                SelfInstanceHolder083.Register(groupId);
                // reference is cleared per group, so the reference lookup below runs again for
                // every group.
                reference = "";

                // A false return from any Primary call in this group throws and leaves the group
                // loop through the catch block. Groups already processed keep their rows in
                // ScanModel; later groups get none.
                if (Primary.FillRecordMaps(ref results, StringTable.GetString(691294), StringTable.GetString(691287), query, ConstantProvider.GetInt(1) != 0))
                {
                    record = (Hashtable)ListAccess.Get(results, ConstantProvider.GetInt(1));
                }
                else
                {
                    throw ExceptionFactory.Create(StringTable.GetString(691269));
                }

                // category and typeKey come from the record at the provider index in the loaded
                // items. category later picks the Settings entry that decides which threshold
                // table gives scale, and it is passed to WrapParagraph and BuildSegments.
                if (Primary.LoadItems(ref results, query, ""))
                {
                    record = (Hashtable)ListAccess.Get(results, ConstantProvider.GetInt(1));
                    category = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(691234)));
                    typeKey = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(688879)));
                    // Both count tables get typeKey seeded with the same provider value the first
                    // time it is seen. The tables are cleared only at the start of the run, so
                    // counts for a typeKey shared by several groups add up across groups.
                    if (!KeyChecker.Contains(ScanModel.PrimaryCounts, typeKey))
                    {
                        HashtableWriter.Set(ScanModel.PrimaryCounts, typeKey, ConstantProvider.GetInt(1));
                    }
                    if (!KeyChecker.Contains(ScanModel.SecondaryCounts, typeKey))
                    {
                        HashtableWriter.Set(ScanModel.SecondaryCounts, typeKey, ConstantProvider.GetInt(1));
                    }
                    int count = ConstantProvider.GetInt(1);
                    // The normalized field is compared with two strings: one increments
                    // PrimaryCounts, the other increments SecondaryCounts, and any other value
                    // changes neither table. The (int) cast unboxes the stored value, which works
                    // as long as only int values are written under this key.
                    if (StringEquality.AreEqual(InputValidator.Normalize(ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(688491)))), StringTable.GetString(688464)))
                    {
                        count = (int)HashtableReader.Get(ScanModel.PrimaryCounts, typeKey);
                        count = checked(count + ConstantProvider.GetInt(3));
                        HashtableWriter2.Set(ScanModel.PrimaryCounts, typeKey, count);
                    }
                    else if (StringEquality.AreEqual(InputValidator.Normalize(ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(688491)))), StringTable.GetString(694590)))
                    {
                        count = (int)HashtableReader.Get(ScanModel.SecondaryCounts, typeKey);
                        count = checked(count + ConstantProvider.GetInt(3));
                        HashtableWriter2.Set(ScanModel.SecondaryCounts, typeKey, count);
                    }
                }
                else
                {
                    throw ExceptionFactory.Create(StringTable.GetString(694578));
                }

                // flagText from the history record is parsed with CultureTags.ParseFlag and passed
                // to WrapParagraph for every item of this group.
                if (Primary.LoadHistory(ref results, query))
                {
                    record = (Hashtable)ListAccess.Get(results, ConstantProvider.GetInt(1));
                    flagText = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(691222)));
                }
                else
                {
                    throw ExceptionFactory.Create(StringTable.GetString(694578));
                }

                // The reference lookup passes an empty filter, so its result does not depend on
                // groupId. The value is then handed to every measuring call for the group's items.
                if (StringEquality.AreEqual(reference, ""))
                {
                    if (Primary.FillRecordMaps(ref results, StringTable.GetString(694533), StringTable.GetString(691287), "", ConstantProvider.GetInt(1) != 0))
                    {
                        record = (Hashtable)ListAccess.Get(results, ConstantProvider.GetInt(1));
                        reference = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(694505)));
                    }
                    else
                    {
                        throw ExceptionFactory.Create(StringTable.GetString(694494));
                    }
                }

                query = StringAppender.Append(StringTable.GetString(691309), groupId);
                // The Settings value read here also drives the record filter in the item loop.
                // With one value the query gets one appended string and the loop skips records
                // whose field equals the compared string. With the other value it gets another
                // appended string and keeps only those records. Any other value leaves the plain
                // group query and applies no filter.
                if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(ScanModel.Settings, StringTable.GetString(694419))), StringTable.GetString(696307)))
                {
                    query = StringAppender.Append(query, StringTable.GetString(696290));
                }
                else if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(ScanModel.Settings, StringTable.GetString(694419))), StringTable.GetString(696242)))
                {
                    query = StringAppender.Append(query, StringTable.GetString(696205));
                }

                if (!Primary.FillRecordMaps(ref results, StringTable.GetString(696186), StringTable.GetString(696180), query, ConstantProvider.GetInt(1) != 0))
                {
                    throw ExceptionFactory.Create(StringTable.GetString(712205));
                }

                // results now holds the item records. No Primary call runs inside this loop, so
                // the list is not replaced while it is being iterated.
                for (int recordIndex = ConstantProvider.GetInt(1); recordIndex < ListCounter.Count(results); recordIndex = checked(recordIndex + ConstantProvider.GetInt(3)))
                {
                    record = (Hashtable)ListAccess.Get(results, recordIndex);
                    // Records whose trimmed field contains the given substring are skipped;
                    // IndexOf returns -1 when the substring is not found.
                    if (StringIndexOf.Find(StringTrimmer.Trim(StringTrimmer2.Trim(ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(696155))))), StringTable.GetString(696149)) > -1)
                    {
                        continue;
                    }

                    // The two checks select complementary records. In the first mode a record is
                    // skipped when the trimmed field equals the string; in the second mode it is
                    // skipped when the field differs. The setting is read again for each record.
                    if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(ScanModel.Settings, StringTable.GetString(694419))), StringTable.GetString(696307)))
                    {
                        if (StringEquality.AreEqual(StringTrimmer.Trim(StringTrimmer2.Trim(ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(696147))))), StringTable.GetString(696141)))
                        {
                            continue;
                        }
                    }
                    if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(ScanModel.Settings, StringTable.GetString(694419))), StringTable.GetString(696242)))
                    {
                        if (StringComparer2.NotEqual(StringTrimmer.Trim(StringTrimmer2.Trim(ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(696147))))), StringTable.GetString(696141)))
                        {
                            continue;
                        }
                    }

                    if (KeyChecker.Contains(record, StringTable.GetString(696139)))
                    {
                        itemId = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(696139)));
                        SelfInstanceHolder083.Register(itemId);
                    }

                    // rawCulture keeps the unnormalized value for RuleEvaluator and
                    // MeasureSegment. culture is normalized and used for every other lookup, for
                    // the row columns and for the emptiness test.
                    lengthText = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(696127)));
                    culture = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(691234)));
                    string rawCulture = culture;
                    heightText = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(689149)));
                    kind = ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(691222)));
                    culture = CultureTags.NormalizeCulture(culture);

                    // overrideCode and overrideName are cleared per record. An item with no
                    // override entry uses empty values.
                    overrideCode = "";
                    overrideName = "";
                    // Override keys join groupId, itemId and a suffix string. ContainsKey is
                    // checked first, so ConfigReader.Read is called only for keys that are
                    // present.
                    if (DictionaryChecker.ContainsKey(ScanModel.Overrides, FormatJoiner.Join(groupId, StringTable.GetString(696122), itemId, StringTable.GetString(696120))))
                    {
                        overrideCode = ConfigReader.Read(ScanModel.Overrides, FormatJoiner.Join(groupId, StringTable.GetString(696122), itemId, StringTable.GetString(696120)));
                    }
                    if (DictionaryChecker.ContainsKey(ScanModel.Overrides, FormatJoiner.Join(groupId, StringTable.GetString(696122), itemId, StringTable.GetString(696053))))
                    {
                        overrideName = ConfigReader.Read(ScanModel.Overrides, FormatJoiner.Join(groupId, StringTable.GetString(696122), itemId, StringTable.GetString(696053)));
                    }

                    // The parallel value lists are cleared before the emptiness test, so a skipped
                    // record leaves them empty instead of holding the previous item's values.
                    DoubleListClearer.Clear(primaryValues);
                    DoubleListClearer.Clear(lengthValues);
                    DoubleListClearer.Clear(secondaryValues);
                    // A new RuleEvaluator is built for each record, and PopulateEntries runs
                    // before FindCode and FindName. This happens before the emptiness test, so
                    // records skipped below still go through it.
                    RuleEvaluator evaluator = new RuleEvaluator();
                    evaluator.PopulateEntries();
                    coefficient = NumberParser2.ParseFloat(evaluator.FindCode(rawCulture, overrideName, overrideCode));
                    exponent = NumberParser2.ParseFloat(evaluator.FindName(rawCulture, overrideName, overrideCode));

                    // An item needs non-empty length, height, normalized culture and itemId.
                    // Otherwise it is skipped and adds no row, cache entry or table entry.
                    if (!(StringComparer2.NotEqual(lengthText, "") && StringComparer2.NotEqual(heightText, "") && StringComparer2.NotEqual(culture, "") && StringComparer2.NotEqual(itemId, "")))
                    {
                        continue;
                    }

                    activeTotal = ConstantProvider.GetDouble(0);
                    weightedTotal = ConstantProvider.GetDouble(0);
                    // complete is passed by ref, so WrapParagraph may change it; the later checks
                    // read the value it leaves.
                    bool complete = ConstantProvider.GetInt(1) != 0;
                    segments = WrapParagraph(record, mapping, culture, reference, NumberParser2.ParseDouble(heightText), NumberParser2.ParseDouble(lengthText), ScanModel.SegmentLength, category, ref complete, ConstantProvider.GetInt(1) != 0, CultureTags.ParseFlag(flagText), groupId);
                    // SegmentCache receives the SelfInstanceHolder043.Copy of segments before the
                    // checks below, which may clear segments for one kind. The cached entry is
                    // keyed by groupId, a separator and itemId.
                    SegmentCacheWriter.Add(ScanModel.SegmentCache, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId), SelfInstanceHolder043.Copy(segments));
                    bool handled = ConstantProvider.GetInt(1) != 0;

                    // Run checks apply only to five kinds and only when ScanModel.SkipChecks is
                    // false. Other records go straight to the single-segment and empty-segments
                    // tests.
                    if ((StringEquality.AreEqual(kind, StringTable.GetString(696049)) || StringEquality.AreEqual(kind, StringTable.GetString(696242)) || StringEquality.AreEqual(kind, StringTable.GetString(696028)) || StringEquality.AreEqual(kind, StringTable.GetString(696011)) || StringEquality.AreEqual(kind, StringTable.GetString(695999))) && !ScanModel.SkipChecks)
                    {
                        float runLength = ConstantProvider.GetFloat(0);
                        bool hasMarker = ConstantProvider.GetInt(1) != 0;
                        // A note is appended when segments has the provider count, complete is
                        // still true and the trimmed numeric field parses above zero. The &
                        // evaluates both the count test and complete; && then skips the parse when
                        // they fail.
                        if (ListCounter.Count(segments) == ConstantProvider.GetInt(1) & complete && NumberParser2.ParseFloat(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.Get(record, StringTable.GetString(695987))))) > ConstantProvider.GetFloat(0))
                        {
                            AppendNote(StringTable.GetString(695703));
                        }

                        // runLength sums end minus start over consecutive segments whose flag
                        // field parses true. An unflagged segment resets it to zero, and the loop
                        // breaks once the sum reaches the threshold. For example, flagged spans
                        // 0–10 and 10–15 give 15, an unflagged one resets it to 0, and a later
                        // flagged 20–28 leaves 8. Entries with too few fields neither add to nor
                        // reset the sum.
                        for (int segmentIndex = ConstantProvider.GetInt(1); segmentIndex < ListCounter.Count(segments); segmentIndex = checked(segmentIndex + ConstantProvider.GetInt(3)))
                        {
                            entry = ObjectToString.Convert(ListAccess.Get(segments, segmentIndex));
                            parts = SplitEntry(entry);
                            if (parts.Length > ConstantProvider.GetInt(3))
                            {
                                if (CultureTags.ParseFlag(parts[ConstantProvider.GetInt(12)]))
                                {
                                    runLength += NumberParser2.ParseFloat(parts[ConstantProvider.GetInt(3)]) - NumberParser2.ParseFloat(parts[ConstantProvider.GetInt(1)]);
                                    if (runLength >= ConstantProvider.GetFloat(40))
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    runLength = ConstantProvider.GetFloat(0);
                                }
                            }
                            // hasMarker is set only when segments has exactly the provider count,
                            // complete is true and the tag field equals the marker string.
                            if (ListCounter.Count(segments) == ConstantProvider.GetInt(3) & complete)
                            {
                                if (StringEquality.AreEqual(parts[ConstantProvider.GetInt(12)], StringTable.GetString(695614)))
                                {
                                    hasMarker = ConstantProvider.GetInt(3) != 0;
                                }
                            }
                        }

                        // An item enters LongItems only for one kind and only when runLength
                        // reached the threshold; ListContains keeps each key once. The next block
                        // adds to MediumItems for another kind, using its own threshold.
                        if (runLength >= ConstantProvider.GetFloat(40))
                        {
                            if (!ListContains.Contains(ScanModel.LongItems, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId)))
                            {
                                if (StringEquality.AreEqual(kind, StringTable.GetString(696049)))
                                {
                                    ListAdder.Add(ScanModel.LongItems, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId));
                                }
                            }
                        }
                        if (runLength >= ConstantProvider.GetFloat(11))
                        {
                            if (!ListContains.Contains(ScanModel.MediumItems, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId)))
                            {
                                if (StringEquality.AreEqual(kind, StringTable.GetString(695999)))
                                {
                                    ListAdder.Add(ScanModel.MediumItems, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId));
                                }
                            }
                        }
                        // When the run stayed below the long threshold, a note is appended if no
                        // marker was seen, segments holds more than the provider count and the
                        // kind is not the one used for MediumItems.
                        if (runLength < ConstantProvider.GetFloat(40))
                        {
                            if (!hasMarker && ListCounter.Count(segments) > ConstantProvider.GetInt(1))
                            {
                                if (StringComparer2.NotEqual(kind, StringTable.GetString(695999)))
                                {
                                    AppendNote(StringTable.GetString(695487));
                                }
                            }
                        }
                        // For the LongItems kind, a run below the threshold empties segments. The
                        // later segment loops then do nothing for this item, and the
                        // empty-segments block further down can apply. SegmentCache still holds
                        // the earlier content.
                        if (StringEquality.AreEqual(kind, StringTable.GetString(696049)) && runLength < ConstantProvider.GetFloat(40))
                        {
                            ListClearer.Clear(segments);
                        }
                    }

                    // When segments has exactly the provider count, the entry's span is rounded by
                    // formatting it with the format string and parsing it back, so the comparison
                    // uses the formatted precision. A span below the minimum remaps kind: four
                    // kinds fold into one value and all others into another. The item is then
                    // added to ShortItems.
                    if (ListCounter.Count(segments) == ConstantProvider.GetInt(3))
                    {
                        entry = ObjectToString.Convert(ListAccess.Get(segments, ConstantProvider.GetInt(1)));
                        parts = SplitEntry(entry);
                        if (parts.Length > ConstantProvider.GetInt(3))
                        {
                            float span = NumberParser2.ParseFloat(parts[ConstantProvider.GetInt(3)]) - NumberParser2.ParseFloat(parts[ConstantProvider.GetInt(1)]);
                            span = NumberParser2.ParseFloat(FloatFormatter.Format(ref span, StringTable.GetString(705931)));
                            float minSpan = ConstantProvider.GetFloat(11);
                            if (span < minSpan)
                            {
                                if (StringEquality.AreEqual(kind, StringTable.GetString(696242)) || StringEquality.AreEqual(kind, StringTable.GetString(696028)) || StringEquality.AreEqual(kind, StringTable.GetString(696011)) || StringEquality.AreEqual(kind, StringTable.GetString(696049)))
                                {
                                    kind = StringTable.GetString(696049);
                                }
                                else
                                {
                                    kind = StringTable.GetString(695999);
                                }
                                DictionaryAdder.Add(ScanModel.ShortItems, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId), ConstantProvider.GetInt(3));
                            }
                        }
                    }

                    // Applies only when segments is empty, including after the clear above, and
                    // only when handled is false. It uses the same kind remapping and ShortItems
                    // entry as the single-segment case.
                    if (ListCounter.Count(segments) == 0)
                    {
                        if (!handled)
                        {
                            if (StringEquality.AreEqual(kind, StringTable.GetString(696242)) || StringEquality.AreEqual(kind, StringTable.GetString(696028)) || StringEquality.AreEqual(kind, StringTable.GetString(696011)) || StringEquality.AreEqual(kind, StringTable.GetString(696049)))
                            {
                                kind = StringTable.GetString(696049);
                            }
                            else
                            {
                                kind = StringTable.GetString(695999);
                            }
                            DictionaryAdder.Add(ScanModel.ShortItems, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId), ConstantProvider.GetInt(3));
                        }
                    }

                    // The first five columns of every row are the same: itemId, lengthText,
                    // normalized culture, heightText and kind. kind already reflects any remapping
                    // above.
                    ListAppender.Append(ScanModel.CurrentRow, itemId);
                    ListAppender.Append(ScanModel.CurrentRow, lengthText);
                    ListAppender.Append(ScanModel.CurrentRow, culture);
                    ListAppender.Append(ScanModel.CurrentRow, heightText);
                    ListAppender.Append(ScanModel.CurrentRow, kind);
                    ListAppender.Append(shortRow, itemId);
                    ListAppender.Append(shortRow, lengthText);
                    ListAppender.Append(shortRow, culture);
                    ListAppender.Append(shortRow, heightText);
                    ListAppender.Append(shortRow, kind);
                    ListAppender.Append(mediumRow, itemId);
                    ListAppender.Append(mediumRow, lengthText);
                    ListAppender.Append(mediumRow, culture);
                    ListAppender.Append(mediumRow, heightText);
                    ListAppender.Append(mediumRow, kind);
                    ListAppender.Append(longRow, itemId);
                    ListAppender.Append(longRow, lengthText);
                    ListAppender.Append(longRow, culture);
                    ListAppender.Append(longRow, heightText);
                    ListAppender.Append(longRow, kind);
                    ListAppender.Append(endRow, itemId);
                    ListAppender.Append(endRow, lengthText);
                    ListAppender.Append(endRow, culture);
                    ListAppender.Append(endRow, heightText);
                    ListAppender.Append(endRow, kind);

                    // scale is reset per item. When the culture is in neither scale table, the
                    // initial value is used for the measure and the banding.
                    scale = ConstantProvider.GetDouble(195);
                    // scale comes from AlternateThresholds when both the Settings entry for
                    // category and ReportMode match their strings, and from Thresholds otherwise.
                    // In the first case a culture that is not in AlternateThresholds keeps the
                    // initial scale, and Thresholds is not consulted.
                    if (StringEquality.AreEqual(ConfigReader.Read(ScanModel.Settings, category), StringTable.GetString(711390)) && StringEquality.AreEqual(ScanModel.ReportMode, StringTable.GetString(711338)))
                    {
                        if (KeyChecker.Contains(ScanModel.AlternateThresholds, CultureTags.NormalizeCulture(culture)))
                        {
                            // The inner value must be a Hashtable holding the field. Its parsed
                            // text divided by a provider constant gives scale.
                            scale = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get((Hashtable)HashtableReader.Get(ScanModel.AlternateThresholds, CultureTags.NormalizeCulture(culture)), StringTable.GetString(711285)))) / ConstantProvider.GetDouble(6);
                        }
                    }
                    else if (KeyChecker.Contains(ScanModel.Thresholds, CultureTags.NormalizeCulture(culture)))
                    {
                        scale = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get((Hashtable)HashtableReader.Get(ScanModel.Thresholds, CultureTags.NormalizeCulture(culture)), StringTable.GetString(711285)))) / ConstantProvider.GetDouble(6);
                    }

                    // Item measure: TryCalculate is given scale as the point. Its result is
                    // multiplied by a constant and by scale, after being combined with another
                    // constant. The value becomes the sixth column of CurrentRow.
                    measure = ConstantProvider.GetDouble(0);
                    TryCalculate(culture, reference, NumberParser2.ParseDouble(heightText), NumberParser2.ParseDouble(lengthText), scale, ref measure);
                    measure = ConstantProvider.GetDouble(225) * scale * Arithmetic.Combine(measure, ConstantProvider.GetDouble(8));
                    ListAppender.Append(ScanModel.CurrentRow, SelfInstanceHolder020.ToObject(ref measure));

                    // In the first segment loop, each entry with enough fields stores its start
                    // and end positions, range text, label and tag under its SegmentKey. It also
                    // measures the segment and adds one value to each parallel list. Entries with
                    // too few fields are skipped before any of this, so list positions count
                    // processed segments only.
                    for (int segmentIndex = ConstantProvider.GetInt(1); segmentIndex < ListCounter.Count(segments); segmentIndex = checked(segmentIndex + ConstantProvider.GetInt(3)))
                    {
                        entry = ObjectToString.Convert(ListAccess.Get(segments, segmentIndex));
                        parts = SplitEntry(entry);
                        if (parts.Length <= ConstantProvider.GetInt(3))
                        {
                            continue;
                        }

                        // At segment index 0, an end measure is appended before the first segment
                        // measure; it comes from the entry read at an offset from the end of
                        // segments. If the entry at index 0 has too few fields, the continue above
                        // skips this block and the row has no end-measure column.
                        if (segmentIndex == 0)
                        {
                            entry = ObjectToString.Convert(ListAccess.Get(segments, checked(ListCounter.Count(segments) - ConstantProvider.GetInt(3))));
                            string[] lastParts = SplitEntry(entry);
                            if (lastParts.Length > ConstantProvider.GetInt(3))
                            {
                                measure = ConstantProvider.GetDouble(0);
                                MeasureEnd(NumberParser2.ParseDouble(lastParts[ConstantProvider.GetInt(3)]), NumberParser2.ParseDouble(lengthText), culture, reference, NumberParser2.ParseDouble(heightText), NumberParser2.ParseDouble(lengthText), ref measure, ConstantProvider.GetInt(1) != 0);
                            }
                            // If that entry has too few fields, measure still holds the item
                            // measure from above, and that value is appended again.
                            ListAppender.Append(ScanModel.CurrentRow, SelfInstanceHolder020.ToObject(ref measure));
                        }

                        // position is reset before each TryCalculate call. After the second call
                        // it holds the end position, which is what the banding below compares.
                        position = ConstantProvider.GetDouble(0);
                        pointText = parts[ConstantProvider.GetInt(1)];
                        TryCalculate(culture, reference, NumberParser2.ParseDouble(heightText), NumberParser2.ParseDouble(lengthText), NumberParser2.ParseDouble(pointText), ref position);
                        entry = SegmentKey(ref segmentIndex);
                        HashtableWriter.Set(ScanModel.StartPositions, entry, SelfInstanceHolder020.ToObject(ref position));
                        position = ConstantProvider.GetDouble(0);
                        pointText = parts[ConstantProvider.GetInt(3)];
                        TryCalculate(culture, reference, NumberParser2.ParseDouble(heightText), NumberParser2.ParseDouble(lengthText), NumberParser2.ParseDouble(pointText), ref position);
                        ListAppender.Append(endRow, SelfInstanceHolder020.ToObject(ref position));
                        // The key is recomputed with the same index, so EndPositions, Ranges and
                        // Labels share the StartPositions key.
                        entry = SegmentKey(ref segmentIndex);
                        HashtableWriter.Set(ScanModel.EndPositions, entry, SelfInstanceHolder020.ToObject(ref position));
                        HashtableWriter.Set(ScanModel.Ranges, entry, StringJoiner.ConcatThree(parts[ConstantProvider.GetInt(1)], StringTable.GetString(711227), parts[ConstantProvider.GetInt(3)]));
                        // label defaults to a fixed string unless the entry has more than the
                        // provider count of fields. label is later parsed as a number for
                        // weightedTotal.
                        label = StringTable.GetString(711124);
                        if (parts.Length > ConstantProvider.GetInt(2))
                        {
                            label = parts[ConstantProvider.GetInt(2)];
                        }
                        HashtableWriter.Set(ScanModel.Labels, entry, label);

                        double primary = ConstantProvider.GetDouble(0);
                        double secondary = ConstantProvider.GetDouble(0);
                        measure = ConstantProvider.GetDouble(0);
                        // MeasureSegment returns the segment measure and the primary and secondary
                        // values through ref parameters. It is also given the number of entries in
                        // segments.
                        MeasureSegment(NumberParser2.ParseDouble(parts[ConstantProvider.GetInt(1)]), NumberParser2.ParseDouble(parts[ConstantProvider.GetInt(3)]), culture, rawCulture, reference, NumberParser2.ParseDouble(heightText), NumberParser2.ParseDouble(lengthText), ref measure, overrideName, overrideCode, ref primary, ref secondary, ListCounter.Count(segments));
                        DoubleListAdder.Add(primaryValues, primary);
                        // Segments whose normalized tag equals the excluded string get measure
                        // zeroed before it is stored. They add nothing to lengthValues,
                        // weightedTotal or activeTotal, and the row shows zero, but their primary
                        // and secondary values are still stored.
                        if (StringEquality.AreEqual(InputValidator.Normalize(parts[ConstantProvider.GetInt(12)]), StringTable.GetString(711020)))
                        {
                            measure = ConstantProvider.GetDouble(0);
                        }
                        DoubleListAdder.Add(lengthValues, measure);
                        DoubleListAdder.Add(secondaryValues, secondary);
                        // weightedTotal adds measure times the label parsed and divided by a
                        // constant. For example, measure 4 with a divided label of 0.5 adds 2.
                        weightedTotal += measure * (NumberParser2.ParseDouble(label) / ConstantProvider.GetDouble(6));
                        if (StringComparer2.NotEqual(InputValidator.Normalize(parts[ConstantProvider.GetInt(12)]), StringTable.GetString(711020)))
                        {
                            activeTotal += measure;
                        }
                        ListAppender.Append(ScanModel.CurrentRow, SelfInstanceHolder020.ToObject(ref measure));

                        // Banding uses the end position. Below the first bound the measure goes to
                        // mediumRow, and also to shortRow for five listed cultures. Below scale
                        // times a constant it goes to mediumRow, and otherwise to longRow. A NaN
                        // position fails all three comparisons and is added to no band row.
                        if (position < ConstantProvider.GetDouble(108))
                        {
                            if (StringEquality.AreEqual(CultureTags.NormalizeCulture(culture), StringTable.GetString(710799)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(culture), StringTable.GetString(710696)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(culture), StringTable.GetString(712642)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(culture), StringTable.GetString(712540)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(culture), StringTable.GetString(712537)))
                            {
                                ListAppender.Append(shortRow, SelfInstanceHolder020.ToObject(ref measure));
                            }
                            ListAppender.Append(mediumRow, SelfInstanceHolder020.ToObject(ref measure));
                        }
                        else if (position < scale * ConstantProvider.GetDouble(6))
                        {
                            ListAppender.Append(mediumRow, SelfInstanceHolder020.ToObject(ref measure));
                        }
                        else if (position >= scale * ConstantProvider.GetDouble(6))
                        {
                            ListAppender.Append(longRow, SelfInstanceHolder020.ToObject(ref measure));
                        }
                        // SegmentTags stores the raw tag field under each segment key.
                        ColumnDictionaryAdder.Add(ScanModel.SegmentTags, SegmentKey(ref segmentIndex), parts[ConstantProvider.GetInt(12)]);
                    }

                    // The second loop sums lengths, weighted lengths and secondary values over the
                    // processed segments, and records per-tag shares in TagShares.
                    double lengthSum = ConstantProvider.GetDouble(0);
                    double weightedSum = ConstantProvider.GetDouble(0);
                    double offsetSum = ConstantProvider.GetDouble(0);
                    int nextValueIndex = 0;
                    for (int segmentIndex = ConstantProvider.GetInt(1); segmentIndex < ListCounter.Count(segments); segmentIndex = checked(segmentIndex + ConstantProvider.GetInt(3)))
                    {
                        entry = ObjectToString.Convert(ListAccess.Get(segments, segmentIndex));
                        parts = SplitEntry(entry);
                        if (parts.Length <= ConstantProvider.GetInt(3))
                        {
                            continue;
                        }
                        // lengthValues, primaryValues and secondaryValues were filled once per
                        // processed segment, in the same order as segments. They are indexed by
                        // the count of processed segments, which skips the same short entries as
                        // the previous loop.
                        int valueIndex = nextValueIndex++;
                        double segmentLength = DoubleListAccess.Get(lengthValues, valueIndex);
                        lengthSum += segmentLength;
                        // Excluded segments get weight zero here as well, and their length is
                        // already zero from the first loop. They therefore add nothing to
                        // weightedSum or lengthSum.
                        double segmentWeight = NumberParser2.ParseDouble(parts[ConstantProvider.GetInt(2)]) / ConstantProvider.GetDouble(6);
                        if (StringEquality.AreEqual(InputValidator.Normalize(parts[ConstantProvider.GetInt(12)]), StringTable.GetString(711020)))
                        {
                            segmentWeight = ConstantProvider.GetDouble(0);
                        }
                        weightedSum += segmentWeight * segmentLength;
                        if (StringComparer2.NotEqual(InputValidator.Normalize(parts[ConstantProvider.GetInt(12)]), StringTable.GetString(711020)))
                        {
                            offsetSum += DoubleListAccess.Get(secondaryValues, valueIndex);
                        }
                        // Only entries long enough to have a tag field, with a tag that is neither
                        // the marker nor the excluded string, get a TagShares entry. The entry is
                        // segment length minus secondary, set under the tag inside the per-segment
                        // dictionary.
                        if (parts.Length > ConstantProvider.GetInt(12))
                        {
                            if (StringComparer2.NotEqual(parts[ConstantProvider.GetInt(12)], StringTable.GetString(695614)) && StringComparer2.NotEqual(parts[ConstantProvider.GetInt(12)], StringTable.GetString(711020)))
                            {
                                // The inner dictionary is created on first use so the indexer
                                // below finds it. SegmentKey yields the same key on each of the
                                // three calls.
                                if (!SelfInstanceHolder012.ContainsKey(ScanModel.TagShares, SegmentKey(ref segmentIndex)))
                                {
                                    ScanModel.TagShares.Add(SegmentKey(ref segmentIndex), SortedDictionaryFactory3.Create());
                                }
                                SortedDictionaryAdder.Set(ScanModel.TagShares[SegmentKey(ref segmentIndex)], parts[ConstantProvider.GetInt(12)], (float)segmentLength - (float)DoubleListAccess.Get(secondaryValues, valueIndex));
                            }
                        }
                    }

                    // ratio is the length-weighted mean weight. For lengths 2 and 3 with divided
                    // weights 0.5 and 1, weightedSum is 1 + 3 = 4 and lengthSum is 5, so ratio is
                    // 0.8. With no processed segments lengthSum stays zero and the third loop adds
                    // nothing.
                    double ratio = weightedSum / lengthSum;
                    // factor combines coefficient with ratio and exponent through
                    // Arithmetic.Combine. coefficient and exponent both come from this record's
                    // RuleEvaluator.
                    double factor = coefficient * Arithmetic.Combine(ratio, exponent);
                    double remainder = ConstantProvider.GetDouble(0);
                    double markedShare = ConstantProvider.GetDouble(0);
                    double otherShare = ConstantProvider.GetDouble(0);
                    nextValueIndex = 0;
                    // The third loop splits each segment's primary value into a share of weight *
                    // factor / ratio of it and the rest. The rests of non-excluded segments sum
                    // into remainder. Shares go to markedShare for the marker tag and to
                    // otherShare for every other tag; excluded segments add zero there because
                    // their weight is zero.
                    for (int segmentIndex = ConstantProvider.GetInt(1); segmentIndex < ListCounter.Count(segments); segmentIndex = checked(segmentIndex + ConstantProvider.GetInt(3)))
                    {
                        entry = ObjectToString.Convert(ListAccess.Get(segments, segmentIndex));
                        parts = SplitEntry(entry);
                        if (parts.Length <= ConstantProvider.GetInt(3))
                        {
                            continue;
                        }
                        double weight = NumberParser2.ParseDouble(parts[ConstantProvider.GetInt(2)]) / ConstantProvider.GetDouble(6);
                        // baseValue is read by the count of processed segments, which matches the
                        // order in which primaryValues was filled.
                        double baseValue = DoubleListAccess.Get(primaryValues, nextValueIndex++);
                        if (StringEquality.AreEqual(InputValidator.Normalize(parts[ConstantProvider.GetInt(12)]), StringTable.GetString(711020)))
                        {
                            weight = ConstantProvider.GetDouble(0);
                        }
                        double rest = baseValue * (ConstantProvider.GetDouble(1) - weight * factor / ratio);
                        if (StringComparer2.NotEqual(InputValidator.Normalize(parts[ConstantProvider.GetInt(12)]), StringTable.GetString(711020)))
                        {
                            remainder += rest;
                        }
                        if (StringEquality.AreEqual(InputValidator.Normalize(parts[ConstantProvider.GetInt(12)]), StringTable.GetString(695614)))
                        {
                            markedShare += baseValue * weight * factor / ratio;
                        }
                        else
                        {
                            otherShare += baseValue * weight * factor / ratio;
                        }
                        if (parts.Length > ConstantProvider.GetInt(12))
                        {
                            if (StringComparer2.NotEqual(parts[ConstantProvider.GetInt(12)], StringTable.GetString(695614)) && StringComparer2.NotEqual(parts[ConstantProvider.GetInt(12)], StringTable.GetString(711020)))
                            {
                                if (!SelfInstanceHolder012.ContainsKey(ScanModel.TagShares, SegmentKey(ref segmentIndex)))
                                {
                                    ScanModel.TagShares.Add(SegmentKey(ref segmentIndex), SortedDictionaryFactory3.Create());
                                }
                                SortedDictionary<string, float> shares = ScanModel.TagShares[SegmentKey(ref segmentIndex)];
                                // The value set in the second loop for the same key and tag is
                                // read through SelfInstanceHolder017.Get and written back less
                                // rest. The entry ends as segment length minus secondary minus
                                // rest.
                                SortedDictionaryAdder.Set(shares, parts[ConstantProvider.GetInt(12)], SelfInstanceHolder017.Get(shares, parts[ConstantProvider.GetInt(12)]) - (float)rest);
                            }
                        }
                    }

                    // activeTotal is the last column. The full row is then passed to
                    // ScanModel.Rows through SelfInstanceHolder043.Copy and CurrentRow is cleared.
                    // The band rows are handled the same way, so the next item starts with empty
                    // rows.
                    ListAppender.Append(ScanModel.CurrentRow, SelfInstanceHolder020.ToObject(ref activeTotal));
                    ListAppender.Append(ScanModel.Rows, SelfInstanceHolder043.Copy(ScanModel.CurrentRow));
                    ListClearer.Clear(ScanModel.CurrentRow);
                    ListAppender.Append(shortRows, SelfInstanceHolder043.Copy(shortRow));
                    ListClearer.Clear(shortRow);
                    ListAppender.Append(mediumRows, SelfInstanceHolder043.Copy(mediumRow));
                    ListClearer.Clear(mediumRow);
                    ListAppender.Append(longRows, SelfInstanceHolder043.Copy(longRow));
                    ListClearer.Clear(longRow);
                    ListAppender.Append(endRows, SelfInstanceHolder043.Copy(endRow));
                    ListClearer.Clear(endRow);

                    // The per-item tables below all use this key of groupId, a separator and
                    // itemId.
                    entry = StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId);
                    HashtableWriter.Set(ScanModel.WeightedTotals, entry, weightedTotal);

                    // Divisions by activeTotal are guarded against zero. offsetSum 3 with
                    // activeTotal 6 gives 0.5; with activeTotal 0 it gives infinity, and 0 / 0
                    // gives NaN, both stored as 0.
                    offsetSum /= activeTotal;
                    if (InfinityChecker.IsInfinity(offsetSum) || SelfInstanceHolder018.IsNaN(offsetSum))
                    {
                        offsetSum = ConstantProvider.GetDouble(0);
                    }
                    SelfInstanceHolder152.Set(ScanModel.OffsetRatios, entry, offsetSum);

                    // With the feature enabled and UseCultureFactor set, remainder becomes
                    // activeTotal times cultureFactor over a constant, then is divided by
                    // activeTotal again. That equals cultureFactor over the constant whenever
                    // activeTotal is finite and nonzero, and the remainder summed in the loop is
                    // not used. A zero activeTotal gives 0 / 0, stored as 0.
                    if (ScanModel.IsEnabled(StringTable.GetString(712309)) && ScanModel.UseCultureFactor)
                    {
                        float cultureFactor = CultureTags.GetFactor(culture);
                        remainder = activeTotal * (cultureFactor / ConstantProvider.GetFloat(34));
                        remainder /= activeTotal;
                        if (InfinityChecker.IsInfinity(remainder) || SelfInstanceHolder018.IsNaN(remainder))
                        {
                            remainder = ConstantProvider.GetDouble(0);
                        }
                    }
                    else
                    {
                        remainder /= activeTotal;
                        if (InfinityChecker.IsInfinity(remainder) || SelfInstanceHolder018.IsNaN(remainder))
                        {
                            remainder = ConstantProvider.GetDouble(0);
                        }
                    }
                    SelfInstanceHolder152.Set(ScanModel.RemainderRatios, entry, remainder);

                    // markedShare is divided by activeTotal and guarded like the other ratios.
                    // otherShare is stored as the raw sum, without that division.
                    markedShare /= activeTotal;
                    if (InfinityChecker.IsInfinity(markedShare) || SelfInstanceHolder018.IsNaN(markedShare))
                    {
                        markedShare = ConstantProvider.GetDouble(0);
                    }
                    SelfInstanceHolder152.Set(ScanModel.MarkedShares, entry, markedShare);
                    SelfInstanceHolder152.Set(ScanModel.OtherShares, entry, otherShare);

                    // segments is replaced by the BuildSegments result from position zero with
                    // ScanModel.SegmentLength, and is used only for the count below. Each pass of
                    // the loop either seeds the item key in SegmentCounts with a provider value or
                    // adds that same value to it. The stored number therefore grows with the
                    // number of passes.
                    segments = BuildSegments(culture, reference, NumberParser2.ParseDouble(heightText), NumberParser2.ParseDouble(lengthText), ConstantProvider.GetDouble(0), ScanModel.SegmentLength, category, "");
                    for (int segmentIndex = ConstantProvider.GetInt(1); segmentIndex < ListCounter.Count(segments); segmentIndex = checked(segmentIndex + ConstantProvider.GetInt(3)))
                    {
                        if (!DictionaryContains.Contains(ScanModel.SegmentCounts, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId)))
                        {
                            DictionaryAdder.Add(ScanModel.SegmentCounts, StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId), ConstantProvider.GetInt(3));
                        }
                        else
                        {
                            string counterKey = StringJoiner.ConcatThree(groupId, StringTable.GetString(696122), itemId);
                            int counter = DictionaryReader.Get(ScanModel.SegmentCounts, counterKey);
                            DictionaryWriter2.Set(ScanModel.SegmentCounts, counterKey, checked(counter + ConstantProvider.GetInt(3)));
                        }
                    }
                }

                // After all items of the group, the collected rows are stored under groupId
                // through SelfInstanceHolder043.Copy and the lists are cleared. Each group's
                // tables thus hold only its own items.
                HashtableWriter.Set(ScanModel.GroupRows, groupId, SelfInstanceHolder043.Copy(ScanModel.Rows));
                ListClearer.Clear(ScanModel.Rows);
                HashtableWriter.Set(ScanModel.ShortGroupRows, groupId, SelfInstanceHolder043.Copy(shortRows));
                ListClearer.Clear(shortRows);
                HashtableWriter.Set(ScanModel.MediumGroupRows, groupId, SelfInstanceHolder043.Copy(mediumRows));
                ListClearer.Clear(mediumRows);
                HashtableWriter.Set(ScanModel.LongGroupRows, groupId, SelfInstanceHolder043.Copy(longRows));
                ListClearer.Clear(longRows);
                HashtableWriter.Set(ScanModel.EndGroupRows, groupId, SelfInstanceHolder043.Copy(endRows));
                ListClearer.Clear(endRows);
            }
        }
        catch (Exception ex)
        {
            // Any exception from the group loop lands here. The message text and the formatted
            // exception are shown, with buttons and icon given as provider values. The same
            // guarded OpenConnection step then runs with the closing query before returning.
            // ScanModel keeps the entries written for earlier groups and the failing group's
            // partial ones.
            MessageDisplay.Show(StringAppender.Append(StringTable.GetString(712733), ExceptionFormatter.Format(ex)), StringTable.GetString(714628), (MessageBoxButtons)ConstantProvider.GetInt(1), (MessageBoxIcon)ConstantProvider.GetInt(14));
            query = StringTable.GetString(714622);
            if (StringEquality.AreEqual(ScanModel.StorageMode, StringTable.GetString(691316)) & useTransaction)
            {
                Primary.OpenConnection(query);
            }
            return ConstantProvider.GetInt(1) != 0;
        }

        // Normal end: the closing query is sent under the same StorageMode and useTransaction
        // condition as the opening one, and then the other return value is returned.
        query = StringTable.GetString(714622);
        if (StringEquality.AreEqual(ScanModel.StorageMode, StringTable.GetString(691316)) & useTransaction)
        {
            Primary.OpenConnection(query);
        }
        return ConstantProvider.GetInt(3) != 0;
    }
}
