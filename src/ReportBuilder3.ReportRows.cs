/*
 * Turns a source table of named quantities into joined report row strings. BuildReportRows reads
 * per-culture limits and measures once. It then either hands the whole source to CollectRows, or
 * spreads each item's quantity over numbered slots of fixed capacity held in a sorted dictionary
 * and turns each slot into one output row. startIndex, slot and amount carry slot progress from
 * one item to the next, so the order of items in source decides where each lands. CachedKey is
 * also updated along the way. NormalizeLabel and GetRangeLabel are separate lookups: one maps a
 * label plus side and type codes, the other a category plus a numeric value, onto one of a fixed
 * set of table strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportBuilder3
{
    /// <summary>
    /// Builds a canonical code in four steps: clean the label, optionally collapse short-form
    /// aliases, derive a group, then join that group to a prefix chosen from typeCode and sideCode.
    /// Any result outside the eight accepted values comes back as an empty string, so callers must
    /// treat empty as no match.
    /// </summary>
    private string NormalizeLabel(string label, string sideCode, string typeCode)
    {
        string group = "";
        string result = "";
        string prefix = "";

        // Cleaning comes first so that the length test and every comparison below see the
        // sanitized, trimmed text.
        label = InputValidator.Sanitize(label);
        label = StringTrimmer.Trim(label);

        // Strip a leading marker character from long labels
        if (StringLength.Get(label) > ConstantProvider.GetInt(3) && !IsShortForm)
        {
            // The same slice is compared against the two table entries that later serve as the
            // only possible prefixes. A label that already carries one of them has it removed here
            // and can receive a prefix again below. Short-form labels skip this step and are
            // matched whole.
            if (StringEquality.AreEqual(StringSlicer.Slice(label, ConstantProvider.GetInt(1), ConstantProvider.GetInt(3)), StringTable.GetString(137622))
                || StringEquality.AreEqual(StringSlicer.Slice(label, ConstantProvider.GetInt(1), ConstantProvider.GetInt(3)), StringTable.GetString(137532)))
            {
                // Start and length are the same constant and the full length minus it, so the
                // slice runs from just after the marker to the end of the label.
                label = StringSlicer.Slice(label, ConstantProvider.GetInt(3), StringLength.Get(label) - ConstantProvider.GetInt(3));
            }
        }

        // Map short-form labels onto their standard codes
        if (IsShortForm)
        {
            // The four alias blocks run one after another, not as else-if, so a label rewritten by
            // one block can be rewritten again by a later block.
            if (StringEquality.AreEqual(label, StringTable.GetString(137528))
                || StringEquality.AreEqual(label, StringTable.GetString(137517))
                || StringEquality.AreEqual(label, StringTable.GetString(137503))
                || StringEquality.AreEqual(label, StringTable.GetString(137532))
                || StringEquality.AreEqual(label, StringTable.GetString(137501))
                || StringEquality.AreEqual(label, StringTable.GetString(137493))
                || StringEquality.AreEqual(label, StringTable.GetString(137491))
                || StringEquality.AreEqual(label, StringTable.GetString(137622))
                || StringEquality.AreEqual(label, StringTable.GetString(139226)))
            {
                label = StringTable.GetString(137622);
            }
            // Example: a short-form label equal to entry 139219 becomes entry 145384 here. The
            // next block lists 145384 as an alias, so the label ends as entry 145028 and falls
            // into the 145028 group.
            if (StringEquality.AreEqual(label, StringTable.GetString(139219))
                || StringEquality.AreEqual(label, StringTable.GetString(139876)))
            {
                label = StringTable.GetString(145384);
            }
            // Because 145384 is itself one of these aliases, no short-form label leaves this block
            // as 145384. In short form the 145384 group is reached only through entries 145004 and
            // 144974 below.
            if (StringEquality.AreEqual(label, StringTable.GetString(145382))
                || StringEquality.AreEqual(label, StringTable.GetString(145380))
                || StringEquality.AreEqual(label, StringTable.GetString(145378))
                || StringEquality.AreEqual(label, StringTable.GetString(145384)))
            {
                label = StringTable.GetString(145028);
            }
            if (StringEquality.AreEqual(label, StringTable.GetString(145010))
                || StringEquality.AreEqual(label, StringTable.GetString(145008))
                || StringEquality.AreEqual(label, StringTable.GetString(145006)))
            {
                label = StringTable.GetString(137503);
            }
        }

        // The group stays empty when the label matches none of these branches, which makes the
        // result fall back to the label itself.
        if (StringEquality.AreEqual(label, StringTable.GetString(137622)))
        {
            group = StringTable.GetString(137622);
        }
        else if (StringEquality.AreEqual(label, StringTable.GetString(145004))
            || StringEquality.AreEqual(label, StringTable.GetString(144974))
            || StringEquality.AreEqual(label, StringTable.GetString(145384)))
        {
            group = StringTable.GetString(145384);
        }
        else if (StringEquality.AreEqual(label, StringTable.GetString(145028)))
        {
            group = StringTable.GetString(145028);
        }
        else if (StringEquality.AreEqual(label, StringTable.GetString(137503)))
        {
            group = StringTable.GetString(137503);
        }

        // typeCode and sideCode only choose between two prefixes, and both are the same table
        // entries stripped as leading markers above. A match on any of the five codes selects the
        // first prefix; everything else gets the second.
        if (StringEquality.AreEqual(typeCode, StringTable.GetString(144971))
            || StringEquality.AreEqual(typeCode, StringTable.GetString(144954))
            || StringEquality.AreEqual(typeCode, StringTable.GetString(148825))
            || StringEquality.AreEqual(sideCode, StringTable.GetString(148812))
            || StringEquality.AreEqual(sideCode, StringTable.GetString(148810)))
        {
            prefix = StringTable.GetString(137532);
        }
        else
        {
            prefix = StringTable.GetString(137622);
        }

        // The two parts are joined only when both are non-empty. Otherwise the cleaned label
        // passes through unchanged and must itself be one of the accepted values to survive the
        // filter.
        if (StringEquality.AreEqual(prefix, "") || StringEquality.AreEqual(group, ""))
        {
            result = label;
        }
        else
        {
            // Example: a label mapped to group 145028 with typeCode equal to entry 144971 gives
            // entry 137532 followed by entry 145028. That joined string is kept only if it matches
            // one of the accepted values below.
            result = StringAppender.Append(prefix, group);
        }

        // Only known combinations are kept
        if (StringComparer2.Differs(result, StringTable.GetString(148802))
            && StringComparer2.Differs(result, StringTable.GetString(148772))
            && StringComparer2.Differs(result, StringTable.GetString(159034))
            && StringComparer2.Differs(result, StringTable.GetString(163619))
            && StringComparer2.Differs(result, StringTable.GetString(163580))
            && StringComparer2.Differs(result, StringTable.GetString(163550))
            && StringComparer2.Differs(result, StringTable.GetString(163547))
            && StringComparer2.Differs(result, StringTable.GetString(163544)))
        {
            // Reached only when the result differs from all eight accepted values, so an unknown
            // combination is reported as empty rather than as a partial code.
            result = "";
        }

        return result;
    }

    /// <summary>
    /// Sorts a numeric string into one of nine labels. The two category families use the same
    /// boundaries from ConstantProvider but separate label sets, and any other category yields an
    /// empty string.
    /// </summary>
    private string GetRangeLabel(string category, string value)
    {
        string rangeLabel = "";

        if (StringEquality.AreEqual(category, StringTable.GetString(163241)))
        {
            // The boundaries are tested in the order 194, 82, then 195 through 200, each as a
            // range with an inclusive lower bound and an exclusive upper bound. The value is
            // parsed again for every comparison, so all tests see the same number.
            if (NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(194))
            {
                rangeLabel = StringTable.GetString(163213);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(194) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(82))
            {
                rangeLabel = StringTable.GetString(163118);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(82) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(195))
            {
                rangeLabel = StringTable.GetString(162928);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(195) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(196))
            {
                rangeLabel = StringTable.GetString(162910);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(196) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(197))
            {
                rangeLabel = StringTable.GetString(162896);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(197) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(198))
            {
                rangeLabel = StringTable.GetString(232948);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(198) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(199))
            {
                rangeLabel = StringTable.GetString(232906);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(199) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(200))
            {
                rangeLabel = StringTable.GetString(232866);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(200))
            {
                // A value exactly on a boundary lands in the upper range. A value that satisfies
                // none of the tests leaves rangeLabel empty.
                rangeLabel = StringTable.GetString(236016);
            }
        }
        else if (StringEquality.AreEqual(category, StringTable.GetString(235979))
            || StringEquality.AreEqual(category, StringTable.GetString(235921)))
        {
            // Both category entries here share one label set. The ranges repeat the branch above
            // exactly, so a boundary change must be made in both places.
            if (NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(194))
            {
                rangeLabel = StringTable.GetString(235903);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(194) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(82))
            {
                rangeLabel = StringTable.GetString(235894);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(82) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(195))
            {
                rangeLabel = StringTable.GetString(235880);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(195) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(196))
            {
                rangeLabel = StringTable.GetString(235865);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(196) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(197))
            {
                rangeLabel = StringTable.GetString(235820);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(197) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(198))
            {
                rangeLabel = StringTable.GetString(235805);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(198) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(199))
            {
                rangeLabel = StringTable.GetString(235759);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(199) && NumberParser2.ParseFloat(value) < ConstantProvider.GetDouble(200))
            {
                rangeLabel = StringTable.GetString(234121);
            }
            else if (NumberParser2.ParseFloat(value) >= ConstantProvider.GetDouble(200))
            {
                rangeLabel = StringTable.GetString(252867);
            }
        }

        return rangeLabel;
    }

    /// <summary>
    /// Returns a list of joined row strings for one source table. The list is empty when the first
    /// measurement fails or when the top-level quantity is empty. A top-level marker quantity
    /// returns CollectRows' list directly instead.
    /// </summary>
    internal ArrayList BuildReportRows(Hashtable source, string culture, string unit, double lower, double upper, double margin, double step, string configKey, string group, string section, string category, string title, string suffix, double factor, float scale)
    {
        // startIndex counts the slots already known to be full, while slot is the slot being
        // written. These, together with i and j, are slot indices that become dictionary keys
        // through IntToString.
        int startIndex = ConstantProvider.GetInt(1);
        int count = ConstantProvider.GetInt(1);
        int slot = ConstantProvider.GetInt(1);
        int i = ConstantProvider.GetInt(1);
        int j = ConstantProvider.GetInt(1);
        double amount = ConstantProvider.GetDouble(0);
        double remainder = ConstantProvider.GetDouble(0);
        double measured = ConstantProvider.GetDouble(0);
        double measuredRow = ConstantProvider.GetDouble(0);
        // The defaults for minimum and offset stand unless a per-culture table supplies
        // replacements below. The same constant that seeds minimum is later the floor for every
        // row height.
        double minimum = ConstantProvider.GetDouble(116);
        double rest = ConstantProvider.GetDouble(0);
        double height = ConstantProvider.GetDouble(0);
        double offset = ConstantProvider.GetDouble(195);
        ArrayList result = ListFactory2.Create();
        ArrayList row;
        ArrayList collected;
        string text = "";
        string quantity = "";
        string name = "";
        string boxText = "";
        string slotKey;
        string bucketKey;
        string entry;
        string[] parts;
        bool shifted;
        Hashtable flags = HashtableFactory.Create();
        // Slots are keyed by the string form of their index. Each value is a list holding a name
        // at the name position and amount text at the amount position; both positions are
        // overwritten as items are placed.
        SortedDictionary<string, ArrayList> buckets = SelfInstanceHolder183.Create();
        SortedDictionary<string, ArrayList>.KeyCollection.Enumerator enumerator;
        MeasurementSet measurement;

        // Read the minimum height and the offset for the culture
        if (StringEquality.AreEqual(ConfigReader.Read(Record.Settings, configKey), StringTable.GetString(252556))
            && StringEquality.AreEqual(Record.ReportMode, StringTable.GetString(252541)))
        {
            // When the configured mode matches but the culture is missing from
            // AlternateThresholds, the defaults stay. In that case there is no fallback to
            // Thresholds.
            if (KeyChecker.Contains(Record.AlternateThresholds, CultureTags.NormalizeCulture(culture)))
            {
                Hashtable rates = (Hashtable)HashtableReader.Get(Record.AlternateThresholds, CultureTags.NormalizeCulture(culture));
                minimum = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(rates, StringTable.GetString(252524))));
                // Only the offset is scaled, by a constant divisor; the minimum is used as read.
                offset = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(rates, StringTable.GetString(252516)))) / ConstantProvider.GetDouble(6);
            }
        }
        else if (KeyChecker.Contains(Record.Thresholds, CultureTags.NormalizeCulture(culture)))
        {
            Hashtable rates = (Hashtable)HashtableReader.Get(Record.Thresholds, CultureTags.NormalizeCulture(culture));
            minimum = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(rates, StringTable.GetString(252524))));
            offset = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Get(rates, StringTable.GetString(252516)))) / ConstantProvider.GetDouble(6);
        }

        HashtableWriter.Write(flags, StringTable.GetString(252508), StringTable.GetString(252506));
        HashtableWriter.Write(flags, StringTable.GetString(252404), StringTable.GetString(252506));
        HashtableWriter.Write(flags, StringTable.GetString(252288), StringTable.GetString(252506));
        HashtableWriter.Write(flags, StringTable.GetString(252280), StringTable.GetString(252506));

        // TryMeasure works against this builder's Context and Record, so both are assigned before
        // the first call.
        measurement = new MeasurementSet();
        measurement.Primary = Context;
        measurement.ScanModel = Record;

        try
        {
            if (measurement.TryMeasure(culture, unit, lower, upper, minimum, ref measured, configKey))
            {
                // These three come from fixed keys. name and quantity are overwritten per item in
                // the loop below, while boxText stays the same for every CollectRows call.
                name = ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(252214)));
                quantity = ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(252208)));
                boxText = ObjectToString.Convert(HashtableReader.Get(source, StringTable.GetString(252202)));

                // A top-level quantity equal to either marker string hands the whole source to
                // CollectRows with index -1. Its list is returned as is, bypassing slot
                // allocation.
                if (StringEquality.AreEqual(quantity, StringTable.GetString(252185))
                    || StringEquality.AreEqual(quantity, StringTable.GetString(253897)))
                {
                    result = CollectRows(title, boxText, configKey, category, group, section, suffix, name, factor, -1, scale);
                    return result;
                }

                if (StringComparer2.Differs(quantity, ""))
                {
                    // Distribute the quantities over the slots
                    for (i = ConstantProvider.GetInt(128); i < ConstantProvider.GetInt(38); i += ConstantProvider.GetInt(13))
                    {
                        // Each item's name and quantity sit under two keys built from the same
                        // prefix. The quantity key is the name key's index plus GetInt(3), and the
                        // loop index then advances by GetInt(13) to the next pair.
                        text = StringAppender.Append(StringTable.GetString(253892), IntToString.Convert(ref i));
                        name = ObjectToString.Convert(HashtableReader.Get(source, text));
                        j = i + ConstantProvider.GetInt(3);
                        text = StringAppender.Append(StringTable.GetString(253892), IntToString.Convert(ref j));
                        quantity = ObjectToString.Convert(HashtableReader.Get(source, text));
                        // Names are cleaned before they are written into slot rows. The quantity
                        // is only trimmed, because it is compared against the marker strings and
                        // parsed.
                        name = StringTrimmer.Trim(name);
                        name = InputValidator.Sanitize(name);
                        quantity = StringTrimmer.Trim(quantity);

                        // A marker quantity turns the item into a filler that sizes the remaining
                        // slots from a fresh measurement rather than from a number. Every path
                        // through this block ends the item loop, so later items are never read.
                        if (StringEquality.AreEqual(quantity, StringTable.GetString(252185))
                            || StringEquality.AreEqual(quantity, StringTable.GetString(253897)))
                        {
                            // If the second measurement fails, the loop ends with the slots built
                            // so far.
                            if (!measurement.TryMeasure(culture, unit, lower, upper, minimum, ref measuredRow, configKey))
                            {
                                break;
                            }

                            // startIndex still holds the value left by the previous item, so the
                            // filler begins at the first slot not counted as full. A partly filled
                            // slot there is closed off with entry 253868, and its free space is
                            // kept in amount.
                            slot = startIndex;
                            amount = ConstantProvider.GetDouble(0);
                            if (SelfInstanceHolder184.ContainsKey(buckets, IntToString.Convert(ref slot)))
                            {
                                row = SelfInstanceHolder185.GetValue(buckets, IntToString.Convert(ref slot));
                                amount = NumberParser2.ParseDouble(ObjectToString.Convert(ListAccess.GetItem(row, ConstantProvider.GetInt(3))));
                                if (amount < ConstantProvider.GetDouble(92) && amount > ConstantProvider.GetDouble(0))
                                {
                                    // The slot's name is replaced only when its existing amount is
                                    // at most the GetDouble(201) threshold.
                                    if (!(amount > ConstantProvider.GetDouble(201)))
                                    {
                                        ListItemSetter.SetItem(row, ConstantProvider.GetInt(1), name);
                                    }
                                    amount = ConstantProvider.GetDouble(92) - amount;
                                    ListItemSetter.SetItem(row, ConstantProvider.GetInt(3), StringTable.GetString(253868));
                                    startIndex += ConstantProvider.GetInt(3);
                                    slot += ConstantProvider.GetInt(3);
                                }
                                else
                                {
                                    // A slot that is not partly filled is skipped, and amount is
                                    // reset so it contributes nothing.
                                    slot += ConstantProvider.GetInt(3);
                                    amount = ConstantProvider.GetDouble(0);
                                }
                            }

                            // count is the number of whole steps in the measurement beyond the
                            // offset, plus GetInt(3). The checked context makes an out-of-range
                            // result throw OverflowException, which the catch passes on.
                            count = checked((int)SelfInstanceHolder010.ToWhole((measuredRow - offset) / step) + ConstantProvider.GetInt(3));
                            // rest is what remains after those whole steps. A rest under the
                            // GetDouble(201) threshold removes the last step, and count is then
                            // reduced by the slots already full.
                            rest = measuredRow - (count - ConstantProvider.GetInt(3)) * step - offset;
                            rest = Rounder.Round(rest, ConstantProvider.GetInt(2));
                            if (rest < ConstantProvider.GetDouble(201))
                            {
                                count -= ConstantProvider.GetInt(3);
                            }
                            count -= startIndex;

                            // When less than one slot's worth is left, a new list at the current
                            // slot receives only the name and the leftover rest.
                            if (count < ConstantProvider.GetInt(3))
                            {
                                SelfInstanceHolder186.SetValue(buckets, IntToString.Convert(ref slot), ListFactory2.Create());
                                row = SelfInstanceHolder185.GetValue(buckets, IntToString.Convert(ref slot));
                                ListAppender.Append(row, name);
                                ListAppender.Append(row, SelfInstanceHolder020.Format(ref rest));
                                break;
                            }

                            // Each pass stores a new list under the slot key, so rows already in
                            // the filler's range are replaced. Every slot gets the full capacity C
                            // except the last. A small rest gives the last slot C plus rest, a
                            // rest above the GetDouble(202) threshold gives it only the rest, and
                            // a rest between the two thresholds leaves it at C.
                            for (j = ConstantProvider.GetInt(3); j <= count; j += ConstantProvider.GetInt(3))
                            {
                                amount = ConstantProvider.GetDouble(92);
                                SelfInstanceHolder186.SetValue(buckets, IntToString.Convert(ref slot), ListFactory2.Create());
                                row = SelfInstanceHolder185.GetValue(buckets, IntToString.Convert(ref slot));
                                if (j == count && rest < ConstantProvider.GetDouble(201))
                                {
                                    amount += (float)rest;
                                }
                                else if (j == count && rest > ConstantProvider.GetDouble(202))
                                {
                                    amount = (float)rest;
                                }
                                ListAppender.Append(row, name);
                                ListAppender.Append(row, SelfInstanceHolder020.Format(ref amount));
                                slot += ConstantProvider.GetInt(3);
                            }
                            break;
                        }

                        // Find the first slot that still has room
                        slot = ConstantProvider.GetInt(1);
                        j = ConstantProvider.GetInt(1);
                        startIndex = ConstantProvider.GetInt(1);
                        // The buckets are sorted by string key, so each row is looked up by its
                        // numeric slot index rather than by the enumerated key.
                        // It starts from zero and stops at the first row below capacity.
                        // startIndex and slot are recomputed here rather than carried over from
                        // the previous item.
                        enumerator = SelfInstanceHolder188.GetEnumerator(SelfInstanceHolder187.GetKeys(buckets));
                        try
                        {
                            while (SelfInstanceHolder190.MoveNext(ref enumerator))
                            {
                                bucketKey = IntToString.Convert(ref j);
                                amount = ConstantProvider.GetDouble(0);
                                row = SelfInstanceHolder185.GetValue(buckets, bucketKey);
                                amount = NumberParser2.ParseDouble(ObjectToString.Convert(ListAccess.GetItem(row, ConstantProvider.GetInt(3))));
                                if (amount < ConstantProvider.GetDouble(92))
                                {
                                    slot = j;
                                    break;
                                }
                                j += ConstantProvider.GetInt(3);
                                startIndex += ConstantProvider.GetInt(3);
                                slot += ConstantProvider.GetInt(3);
                            }
                        }
                        finally
                        {
                            enumerator.Dispose();
                        }

                        // When the scan ran through slots holding exactly capacity, amount still
                        // has that value. Resetting it lets the slot at the new index start from
                        // zero.
                        if (amount == ConstantProvider.GetDouble(92))
                        {
                            amount = ConstantProvider.GetDouble(0);
                        }
                        if (!SelfInstanceHolder184.ContainsKey(buckets, IntToString.Convert(ref slot)))
                        {
                            SelfInstanceHolder186.SetValue(buckets, IntToString.Convert(ref slot), ListFactory2.Create());
                        }
                        row = SelfInstanceHolder185.GetValue(buckets, IntToString.Convert(ref slot));
                        // A new or short row gets two empty entries so that the name and amount
                        // positions exist for the overwrites below.
                        if (ListCounter.Count(row) < ConstantProvider.GetInt(2))
                        {
                            ListAppender.Append(row, "");
                            ListAppender.Append(row, "");
                        }

                        // An item with a blank quantity records its title and box text in
                        // CachedKey. The IndexOf test skips text already present, so each
                        // combination is added once. The item still goes through the amount logic
                        // below.
                        if (StringEquality.AreEqual(StringTrimmer.Trim(quantity), ""))
                        {
                            string[] entryParts = new string[ConstantProvider.GetInt(17)];
                            entryParts[ConstantProvider.GetInt(1)] = StringTable.GetString(256451);
                            entryParts[ConstantProvider.GetInt(3)] = title;
                            entryParts[ConstantProvider.GetInt(2)] = StringTable.GetString(256425);
                            entryParts[ConstantProvider.GetInt(12)] = boxText;
                            entryParts[ConstantProvider.GetInt(13)] = StringTable.GetString(256370);
                            entry = StringJoiner2.Join(entryParts);
                            if (StringIndexOf.IndexOf(CachedKey, entry) < ConstantProvider.GetInt(1))
                            {
                                string[] keyParts = new string[ConstantProvider.GetInt(18)];
                                keyParts[ConstantProvider.GetInt(1)] = CachedKey;
                                keyParts[ConstantProvider.GetInt(3)] = StringTable.GetString(256451);
                                keyParts[ConstantProvider.GetInt(2)] = title;
                                keyParts[ConstantProvider.GetInt(12)] = StringTable.GetString(256425);
                                keyParts[ConstantProvider.GetInt(13)] = boxText;
                                keyParts[ConstantProvider.GetInt(17)] = StringTable.GetString(256370);
                                CachedKey = StringJoiner2.Join(keyParts);
                            }
                        }

                        // Overflow case: the item does not fit in the room left in the current
                        // slot.
                        if (amount + NumberParser2.ParseFloat(quantity) > ConstantProvider.GetDouble(92))
                        {
                            shifted = ConstantProvider.GetInt(1) != 0;
                            // A partly filled slot is first topped up. Its free space is taken
                            // from the item, its amount becomes entry 253868, and both counters
                            // move on. shifted gets a different constant comparison on this path,
                            // recording that the advance already happened.
                            if (amount < ConstantProvider.GetDouble(92) && amount > ConstantProvider.GetDouble(0))
                            {
                                // The same name rule as in the filler path: the name changes only
                                // if the slot's amount is at most the GetDouble(201) threshold.
                                if (!(amount > ConstantProvider.GetDouble(201)))
                                {
                                    ListItemSetter.SetItem(row, ConstantProvider.GetInt(1), name);
                                }
                                amount = ConstantProvider.GetDouble(92) - amount;
                                ListItemSetter.SetItem(row, ConstantProvider.GetInt(3), StringTable.GetString(253868));
                                startIndex += ConstantProvider.GetInt(3);
                                slot += ConstantProvider.GetInt(3);
                                shifted = ConstantProvider.GetInt(3) != 0;
                            }
                            // This is what is left of the item after topping up. When the slot was
                            // empty, amount was zero, so it is the whole quantity.
                            amount = NumberParser2.ParseFloat(quantity) - amount;
                            remainder = amount;
                            if (amount > ConstantProvider.GetDouble(92))
                            {
                                // Each pass removes one capacity and writes a whole slot, reusing
                                // an existing row or creating one. Example with capacity C: a
                                // leftover of 2.5 C writes two whole slots and then 0.5 C into a
                                // third, while exactly 2 C writes two whole slots and nothing
                                // more.
                                do
                                {
                                    remainder -= ConstantProvider.GetDouble(92);
                                    if (!SelfInstanceHolder184.ContainsKey(buckets, IntToString.Convert(ref slot)))
                                    {
                                        SelfInstanceHolder186.SetValue(buckets, IntToString.Convert(ref slot), ListFactory2.Create());
                                    }
                                    row = SelfInstanceHolder185.GetValue(buckets, IntToString.Convert(ref slot));
                                    if (ListCounter.Count(row) < ConstantProvider.GetInt(2))
                                    {
                                        ListAppender.Append(row, name);
                                        ListAppender.Append(row, StringTable.GetString(253868));
                                    }
                                    else
                                    {
                                        ListItemSetter.SetItem(row, ConstantProvider.GetInt(1), name);
                                        ListItemSetter.SetItem(row, ConstantProvider.GetInt(3), StringTable.GetString(253868));
                                    }
                                    slot += ConstantProvider.GetInt(3);
                                    startIndex += ConstantProvider.GetInt(3);
                                } while (remainder >= ConstantProvider.GetDouble(92));

                                // Only this partial remainder slot leaves startIndex unchanged,
                                // since that slot still has room.
                                if (remainder > ConstantProvider.GetDouble(0))
                                {
                                    if (!SelfInstanceHolder184.ContainsKey(buckets, IntToString.Convert(ref slot)))
                                    {
                                        SelfInstanceHolder186.SetValue(buckets, IntToString.Convert(ref slot), ListFactory2.Create());
                                    }
                                    row = SelfInstanceHolder185.GetValue(buckets, IntToString.Convert(ref slot));
                                    if (ListCounter.Count(row) < ConstantProvider.GetInt(2))
                                    {
                                        ListAppender.Append(row, name);
                                        ListAppender.Append(row, SelfInstanceHolder020.Format(ref remainder));
                                    }
                                    else
                                    {
                                        ListItemSetter.SetItem(row, ConstantProvider.GetInt(1), name);
                                        ListItemSetter.SetItem(row, ConstantProvider.GetInt(3), SelfInstanceHolder020.Format(ref remainder));
                                    }
                                    slot += ConstantProvider.GetInt(3);
                                }
                            }
                            else
                            {
                                // The slot pointer moves on only when no top-up already moved it.
                                // The leftover is then appended to the row there, and a leftover
                                // of exactly C also counts as a full slot.
                                if (!shifted)
                                {
                                    slot += ConstantProvider.GetInt(3);
                                }
                                if (!SelfInstanceHolder184.ContainsKey(buckets, IntToString.Convert(ref slot)))
                                {
                                    SelfInstanceHolder186.SetValue(buckets, IntToString.Convert(ref slot), ListFactory2.Create());
                                }
                                row = SelfInstanceHolder185.GetValue(buckets, IntToString.Convert(ref slot));
                                ListAppender.Append(row, name);
                                ListAppender.Append(row, SelfInstanceHolder020.Format(ref amount));
                                if (amount == ConstantProvider.GetDouble(92))
                                {
                                    startIndex += ConstantProvider.GetInt(3);
                                }
                            }
                        }
                        else
                        {
                            // Fits case: the quantity is added to the slot's amount and the row
                            // takes this item's name, so a shared slot holds the name of the last
                            // item placed in it.
                            amount += NumberParser2.ParseFloat(quantity);
                            ListItemSetter.SetItem(row, ConstantProvider.GetInt(3), SelfInstanceHolder020.Format(ref amount));
                            ListItemSetter.SetItem(row, ConstantProvider.GetInt(1), name);
                            if (amount == ConstantProvider.GetDouble(92))
                            {
                                startIndex += ConstantProvider.GetInt(3);
                            }
                        }
                    }

                    // Turn each slot into an output row
                    i = ConstantProvider.GetInt(1);
                    // Slots are read by numeric index up to the bucket count. The keys must
                    // therefore run contiguously from the first index in steps of GetInt(3) for
                    // every row to be found.
                    for (; i < SelfInstanceHolder191.GetCount(buckets); i += ConstantProvider.GetInt(3))
                    {
                        HashtableWriter2.Write(flags, StringTable.GetString(252508), StringTable.GetString(252506));
                        HashtableWriter2.Write(flags, StringTable.GetString(252404), StringTable.GetString(252506));
                        HashtableWriter2.Write(flags, StringTable.GetString(252288), StringTable.GetString(252506));
                        HashtableWriter2.Write(flags, StringTable.GetString(252280), StringTable.GetString(252506));
                        slotKey = IntToString.Convert(ref i);
                        remainder = ConstantProvider.GetDouble(0);
                        row = SelfInstanceHolder185.GetValue(buckets, slotKey);
                        text = ObjectToString.Convert(ListAccess.GetItem(row, ConstantProvider.GetInt(1)));
                        height = ConstantProvider.GetDouble(0);
                        // CollectRows is called with this slot's name and index. Its first entry,
                        // split on a single separator character, supplies the remainder, the
                        // height and two further fields for the output row.
                        collected = CollectRows(title, boxText, configKey, category, group, section, suffix, text, factor, i, scale);

                        if (ListCounter.Count(collected) > ConstantProvider.GetInt(1))
                        {
                            string firstRow = ObjectToString.Convert(ListAccess.GetItem(collected, ConstantProvider.GetInt(1)));
                            char[] separators = new char[ConstantProvider.GetInt(3)];
                            separators[ConstantProvider.GetInt(1)] = (char)ConstantProvider.GetInt(115);
                            parts = StringSplitter.Split(firstRow, separators);
                            // The first entry must have enough fields for every index read here. A
                            // shorter one fails the array access, and the exception reaches the
                            // caller.
                            height = NumberParser2.ParseDouble(parts[ConstantProvider.GetInt(3)]);
                            remainder = NumberParser2.ParseDouble(parts[ConstantProvider.GetInt(1)]);
                            // Heights never drop below the same constant that seeded minimum, so a
                            // small or zero value still gets that floor.
                            if (height < ConstantProvider.GetDouble(116))
                            {
                                height = ConstantProvider.GetDouble(116);
                            }

                            string[] rowParts = new string[ConstantProvider.GetInt(16)];
                            rowParts[ConstantProvider.GetInt(1)] = SelfInstanceHolder020.Format(ref remainder);
                            rowParts[ConstantProvider.GetInt(3)] = StringTable.GetString(260218);
                            rowParts[ConstantProvider.GetInt(2)] = SelfInstanceHolder020.Format(ref height);
                            rowParts[ConstantProvider.GetInt(12)] = StringTable.GetString(260218);
                            rowParts[ConstantProvider.GetInt(13)] = text;
                            rowParts[ConstantProvider.GetInt(17)] = StringTable.GetString(260218);
                            rowParts[ConstantProvider.GetInt(18)] = parts[ConstantProvider.GetInt(12)];
                            rowParts[ConstantProvider.GetInt(19)] = StringTable.GetString(260218);
                            rowParts[ConstantProvider.GetInt(15)] = parts[ConstantProvider.GetInt(13)];
                            text = StringJoiner2.Join(rowParts);
                            ListAppender.Append(result, text);
                        }
                        else
                        {
                            // With nothing useful from CollectRows, height is still zero here and
                            // remainder is zero, so the clamp always applies. The row then carries
                            // only those two numbers, the slot's name and a different closing
                            // entry.
                            if (height < ConstantProvider.GetDouble(116))
                            {
                                height = ConstantProvider.GetDouble(116);
                            }

                            string[] rowParts = new string[ConstantProvider.GetInt(18)];
                            rowParts[ConstantProvider.GetInt(1)] = SelfInstanceHolder020.Format(ref remainder);
                            rowParts[ConstantProvider.GetInt(3)] = StringTable.GetString(260218);
                            rowParts[ConstantProvider.GetInt(2)] = SelfInstanceHolder020.Format(ref height);
                            rowParts[ConstantProvider.GetInt(12)] = StringTable.GetString(260218);
                            rowParts[ConstantProvider.GetInt(13)] = text;
                            rowParts[ConstantProvider.GetInt(17)] = StringTable.GetString(260181);
                            text = StringJoiner2.Join(rowParts);
                            ListAppender.Append(result, text);
                        }
                    }
                }
            }
            HashtableClearer.Clear(flags);
        }
        catch (Exception error)
        {
            // Any failure, including the checked overflow and a failed field access above, goes to
            // the caller; nothing is handled here.
            throw error;
        }

        return result;
    }
}
