/*
 * Lays out a text item as a list of consecutive length segments and turns each one into a row
 * holding a start position, an end position and a label. The item's allowance and head length come
 * from a threshold table keyed by the normalized item key, and TryMeasure decides whether any
 * layout happens. When the item's length value matches either of two string-table entries, the
 * work goes to BuildSegments. Otherwise numbered entries in values are read in turn and packed
 * into a SortedDictionary of segments keyed by slot number, and ScanModel.dod chooses between
 * giving each entry its own segment and packing entries into blocks of blockLength. Rows are then
 * built by walking the slots and adding up lengths, starting from headLength.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class MeasurementSet
{
    /// <summary>
    /// Returns an empty list when the first TryMeasure fails or when the StringComparer2.pho check
    /// on the length value does not hold. The caller's values table supplies the serial, length and
    /// label fields, and blockLength is the size of one packed block.
    /// </summary>
    internal ArrayList LayoutTextBlock(Hashtable values, string itemKey, string itemText, double width, double height, double blockLength, string option)
    {
        double current = ConstantProvider.ohf(0);
        double firstAvailable = ConstantProvider.ohf(0);
        double available = ConstantProvider.ohf(0);
        // allowance and headLength keep these defaults unless a threshold entry exists for the
        // normalized item key; both are then parsed from that entry.
        double allowance = ConstantProvider.ohf(116);
        // usedLength is the total length of the entries already appended in dod mode. The marker
        // step subtracts it from available so that blocks only fill the space those entries left.
        float usedLength = ConstantProvider.ohe(0);
        double headLength = ConstantProvider.ohf(195);
        double remaining = ConstantProvider.ohf(0);
        double remainder = ConstantProvider.ohf(0);
        ArrayList rows = new ArrayList();
        ArrayList segment = new ArrayList();
        string text = "";
        string lengthText = "";
        string serial = "";
        string lengthValue = "";
        string label = "";
        // Each segment is an ArrayList built by appending serial, length and label in that order,
        // so the later positional reads and writes depend on that layout. Keys are slot numbers
        // turned into text. Slots are always looked up by building the key from a number, so the
        // text sort order of the dictionary never decides which slot is used.
        SortedDictionary<string, ArrayList> segments = new SortedDictionary<string, ArrayList>();
        int filled = ConstantProvider.ohc(1);
        int pieces = ConstantProvider.ohc(1);
        int slot = ConstantProvider.ohc(1);
        int index = ConstantProvider.ohc(1);
        int inner = ConstantProvider.ohc(1);
        // The alternate threshold table is used only when both the option setting and the report
        // mode match. If that table has no entry for the key, the defaults stay in place and the
        // plain Thresholds table is not checked.
        if (StringEquality.pmg(ConfigReader.qhb(this.ScanModel.Settings, option), StringTable.GetString(527825)) && StringEquality.pmg(this.ScanModel.ReportMode, StringTable.GetString(527795)))
        {
            if (KeyChecker.ppa(this.ScanModel.AlternateThresholds, CultureTags.NormalizeCulture(itemKey)))
            {
                Hashtable hashtable = (Hashtable)HashtableReader.ppc(this.ScanModel.AlternateThresholds, CultureTags.NormalizeCulture(itemKey));
                allowance = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(527713))));
                // The stored head length is divided by a constant before use, so the table and
                // this method work in different scales.
                headLength = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(527705)))) / ConstantProvider.ohf(6);
            }
        }
        else if (KeyChecker.ppa(this.ScanModel.Thresholds, CultureTags.NormalizeCulture(itemKey)))
        {
            Hashtable hashtable2 = (Hashtable)HashtableReader.ppc(this.ScanModel.Thresholds, CultureTags.NormalizeCulture(itemKey));
            allowance = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, StringTable.GetString(527713))));
            headLength = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, StringTable.GetString(527705)))) / ConstantProvider.ohf(6);
        }
        try
        {
            // TryMeasure fills firstAvailable by reference. Its true or false result alone decides
            // whether the values table is read at all.
            if (this.TryMeasure(itemKey, itemText, width, height, allowance, ref firstAvailable, option))
            {
                serial = StringTrimmer.pmy(InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(527638)))));
                lengthValue = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(527632))));
                label = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(527626))));
                // An empty label, or one equal to a set string-table value, is swapped for a
                // default label. The same rule is applied again to every numbered entry in the
                // loop.
                if (StringEquality.pmg(label, StringTable.GetString(526295)) || StringEquality.pmg(label, ""))
                {
                    label = StringTable.GetString(540355);
                }
                // A length equal to either of these two strings means the whole item is laid out
                // by BuildSegments from ScanModel.SegmentLength, and that list is returned as it
                // is, without the row formatting below.
                if (StringEquality.pmg(lengthValue, StringTable.GetString(540280)) || StringEquality.pmg(lengthValue, StringTable.GetString(540178)))
                {
                    rows = this.BuildSegments(itemKey, itemText, width, height, ConstantProvider.ohf(0), this.ScanModel.SegmentLength, option, label);
                    return rows;
                }
                if (StringComparer2.pho(lengthValue, ""))
                {
                    // Each pass reads one numbered entry: the serial, length and label are stored
                    // under one shared prefix followed by the index or by the index plus a fixed
                    // offset.
                    for (index = ConstantProvider.ohc(128); index < ConstantProvider.ohc(38); index = checked(index + ConstantProvider.ohc(13)))
                    {
                        text = StringAppender.ovq(StringTable.GetString(537343), IntToString.pvz(ref index));
                        serial = ObjectToString.ovo(HashtableReader.ppc(values, text));
                        inner = checked(index + ConstantProvider.ohc(3));
                        text = StringAppender.ovq(StringTable.GetString(537343), IntToString.pvz(ref inner));
                        lengthValue = ObjectToString.ovo(HashtableReader.ppc(values, text));
                        inner = checked(index + ConstantProvider.ohc(2));
                        text = StringAppender.ovq(StringTable.GetString(537343), IntToString.pvz(ref inner));
                        label = ObjectToString.ovo(HashtableReader.ppc(values, text));
                        serial = StringTrimmer.pmy(serial);
                        serial = InputValidator.opf(serial);
                        lengthValue = StringTrimmer.pmy(lengthValue);
                        label = StringTrimmer.pmy(label);
                        if (StringEquality.pmg(label, StringTable.GetString(526295)) || StringEquality.pmg(label, ""))
                        {
                            label = StringTable.GetString(540355);
                        }
                        // An entry whose length is one of the two marker strings ends the packing:
                        // it fills the space left with blocks. Every path through this branch
                        // leaves the outer loop, so any later entries are ignored.
                        if (StringEquality.pmg(lengthValue, StringTable.GetString(540280)) || StringEquality.pmg(lengthValue, StringTable.GetString(540178)))
                        {
                            // TryMeasure is called again, this time to get the total available
                            // length by reference. If it fails, the loop stops and the segments
                            // built so far are still turned into rows.
                            if (!this.TryMeasure(itemKey, itemText, width, height, allowance, ref available, option))
                            {
                                break;
                            }
                            // The marker step starts at the slot just after the blocks already
                            // counted in filled.
                            slot = filled;
                            current = ConstantProvider.ohf(0);
                            bool merged = ConstantProvider.ohc(1) != 0;
                            if (segments.ContainsKey(IntToString.pvz(ref slot)))
                            {
                                segment = segments[IntToString.pvz(ref slot)];
                                current = NumberParser2.ParseDouble(ObjectToString.ovo(segment[ConstantProvider.ohc(3)]));
                                // An open segment is one that already exists and holds a length
                                // between zero and blockLength. It is topped up before any new
                                // blocks are added. If its length is not above MinimumRemainder,
                                // it also takes this entry's serial and label.
                                if (current < blockLength && current > ConstantProvider.ohf(0))
                                {
                                    if (!(current > this.ScanModel.MinimumRemainder))
                                    {
                                        segment[ConstantProvider.ohc(1)] = serial;
                                        segment[ConstantProvider.ohc(2)] = label;
                                    }
                                    // Worked example: available 100, blockLength 30, filled 3 and
                                    // headLength 5. Here 90 + 30 = 120 is more than 100, so the
                                    // open segment is cut to 100 − 90 − 5 = 5. Setting merged here
                                    // changes whether a separate remainder segment is added below.
                                    if (filled * blockLength + blockLength > available)
                                    {
                                        current = available - filled * blockLength - headLength;
                                        segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref current);
                                        current = ConstantProvider.ohf(0);
                                        merged = ConstantProvider.ohc(3) != 0;
                                    }
                                    else if (available - filled * blockLength - headLength < blockLength)
                                    {
                                        double rest = available - filled * blockLength - headLength;
                                        segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref rest);
                                        merged = ConstantProvider.ohc(3) != 0;
                                    }
                                    else if (!this.ScanModel.dod)
                                    {
                                        segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref blockLength);
                                    }
                                    else
                                    {
                                        segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref current);
                                    }
                                    filled = checked(filled + ConstantProvider.ohc(3));
                                    slot = checked(slot + ConstantProvider.ohc(3));
                                }
                                else
                                {
                                    slot = checked(slot + ConstantProvider.ohc(3));
                                    current = ConstantProvider.ohf(0);
                                }
                            }
                            if (this.ScanModel.dod)
                            {
                                available -= usedLength;
                            }
                            // pieces comes from how many blockLength spans fit in available once
                            // headLength is taken off, rounded by SelfInstanceHolder010.qnl.
                            // remainder is what those spans leave over, rounded by Rounder.qih. A
                            // remainder below MinimumRemainder lowers the count of pieces, so the
                            // short tail is not placed as a piece of its own.
                            pieces = checked((int)SelfInstanceHolder010.qnl((available - headLength) / blockLength) + ConstantProvider.ohc(3));
                            remainder = available - checked(pieces - ConstantProvider.ohc(3)) * blockLength - headLength;
                            remainder = Rounder.qih(remainder, ConstantProvider.ohc(2));
                            if (remainder < this.ScanModel.MinimumRemainder)
                            {
                                pieces = checked(pieces - ConstantProvider.ohc(3));
                            }
                            // In dod mode, when less than one block is available and the remainder
                            // is too short, the remainder is added onto the segment one slot back.
                            // That segment must exist, because the dictionary indexer throws when
                            // the key is missing.
                            if (this.ScanModel.dod && available < blockLength && remainder < this.ScanModel.MinimumRemainder)
                            {
                                slot = checked(slot - ConstantProvider.ohc(3));
                                segment = segments[IntToString.pvz(ref slot)];
                                current = NumberParser2.ParseDouble(ObjectToString.ovo(segment[ConstantProvider.ohc(3)]));
                                current += remainder;
                                segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref current);
                                merged = ConstantProvider.ohc(3) != 0;
                            }
                            // Outside dod mode, blocks already counted in filled are taken off the
                            // piece count, so only the space that is still free gets new segments.
                            if (!this.ScanModel.dod)
                            {
                                pieces = checked(pieces - filled);
                            }
                            // A single remainder segment is added here only when no earlier step
                            // has already put the remainder into an existing segment.
                            if (pieces < ConstantProvider.ohc(3))
                            {
                                if (!merged)
                                {
                                    segments.Add(IntToString.pvz(ref slot), new ArrayList());
                                    segment = segments[IntToString.pvz(ref slot)];
                                    segment.Add(serial);
                                    segment.Add(SelfInstanceHolder020.qof(ref remainder));
                                    segment.Add(label);
                                    break;
                                }
                            }
                            if (pieces <= ConstantProvider.ohc(1))
                            {
                                break;
                            }
                            // Each new piece is a full block. The last piece either takes in a
                            // too-short remainder or is replaced by the remainder when the
                            // remainder is within a margin of MinimumRemainder. Casting to float
                            // may drop double precision here. Dictionary.Add throws if a slot key
                            // is already in use, so slots from slot onward must be free.
                            for (inner = ConstantProvider.ohc(3); inner <= pieces; inner = checked(inner + ConstantProvider.ohc(3)))
                            {
                                current = blockLength;
                                segments.Add(IntToString.pvz(ref slot), new ArrayList());
                                segment = segments[IntToString.pvz(ref slot)];
                                if (inner == pieces && remainder < this.ScanModel.MinimumRemainder)
                                {
                                    current += (float)remainder;
                                }
                                else if (inner == pieces && remainder > this.ScanModel.MinimumRemainder - ConstantProvider.ohe(193))
                                {
                                    current = (float)remainder;
                                }
                                segment.Add(serial);
                                segment.Add(SelfInstanceHolder020.qof(ref current));
                                segment.Add(label);
                                slot = checked(slot + ConstantProvider.ohc(3));
                            }
                            break;
                        }
                        // Ordinary entries are placed from slot one again. The slot found next,
                        // and not the slot left by an earlier pass, decides where the entry goes.
                        slot = ConstantProvider.ohc(1);
                        // In dod mode each entry gets a fresh segment one past the number of
                        // existing keys. Its length is taken as given and added to usedLength.
                        // filled is left past this slot so that a later marker entry starts
                        // placing blocks after it.
                        if (this.ScanModel.dod)
                        {
                            filled = ConstantProvider.ohc(1);
                            foreach (string key in segments.Keys)
                            {
                                filled = checked(filled + ConstantProvider.ohc(3));
                                slot = checked(slot + ConstantProvider.ohc(3));
                            }
                            if (!segments.ContainsKey(IntToString.pvz(ref slot)))
                            {
                                segments.Add(IntToString.pvz(ref slot), new ArrayList());
                            }
                            segment = segments[IntToString.pvz(ref slot)];
                            if (segment.Count < ConstantProvider.ohc(12))
                            {
                                segment.Add(serial);
                                segment.Add(lengthValue);
                                segment.Add(label);
                                usedLength += NumberParser2.ParseFloat(lengthValue);
                            }
                            slot = checked(slot + ConstantProvider.ohc(3));
                            filled = checked(filled + ConstantProvider.ohc(3));
                        }
                        else
                        {
                            // Outside dod mode, slots are checked in number order for the first
                            // segment shorter than blockLength. The foreach only sets how many
                            // slots are checked, and filled counts the full segments passed on the
                            // way.
                            inner = ConstantProvider.ohc(1);
                            filled = ConstantProvider.ohc(1);
                            foreach (string key2 in segments.Keys)
                            {
                                segment = segments[IntToString.pvz(ref inner)];
                                current = NumberParser2.ParseDouble(ObjectToString.ovo(segment[ConstantProvider.ohc(3)]));
                                if (current < blockLength)
                                {
                                    slot = inner;
                                    break;
                                }
                                inner = checked(inner + ConstantProvider.ohc(3));
                                filled = checked(filled + ConstantProvider.ohc(3));
                                slot = checked(slot + ConstantProvider.ohc(3));
                            }
                            // If the last segment checked was full, the entry starts a new segment
                            // from zero instead of adding to a full one.
                            if (current == blockLength)
                            {
                                current = ConstantProvider.ohf(0);
                            }
                            if (!segments.ContainsKey(IntToString.pvz(ref slot)))
                            {
                                segments.Add(IntToString.pvz(ref slot), new ArrayList());
                            }
                            segment = segments[IntToString.pvz(ref slot)];
                            // A new segment gets three empty placeholders so that the positional
                            // writes below have elements to replace.
                            if (segment.Count < ConstantProvider.ohc(12))
                            {
                                segment.Add("");
                                segment.Add("");
                                segment.Add("");
                            }
                            // Worked example: blockLength 30, open segment 20, entry 45. The space
                            // left is 10, so the open segment is set to 30 and the carried length
                            // becomes 45 − 10 = 35. The loop then adds one block of 30 and leaves
                            // 5, which becomes a final segment of 5.
                            if (current + NumberParser2.ParseFloat(lengthValue) > blockLength)
                            {
                                bool splitDone = ConstantProvider.ohc(1) != 0;
                                if (current < blockLength && current > ConstantProvider.ohf(0))
                                {
                                    if (!(current > this.ScanModel.MinimumRemainder))
                                    {
                                        segment[ConstantProvider.ohc(1)] = serial;
                                        segment[ConstantProvider.ohc(2)] = label;
                                    }
                                    current = blockLength - current;
                                    segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref blockLength);
                                    filled = checked(filled + ConstantProvider.ohc(3));
                                    slot = checked(slot + ConstantProvider.ohc(3));
                                    splitDone = ConstantProvider.ohc(3) != 0;
                                }
                                // current now holds the part of the entry that did not fit into
                                // the open segment, or the whole entry if no open segment was
                                // topped up.
                                current = NumberParser2.ParseFloat(lengthValue) - current;
                                remaining = current;
                                if (current > blockLength)
                                {
                                    // This runs at least once because the carried length is known
                                    // to be above blockLength. Segments that already hold their
                                    // three fields are overwritten in place instead of being
                                    // appended to.
                                    do
                                    {
                                        remaining -= blockLength;
                                        if (!segments.ContainsKey(IntToString.pvz(ref slot)))
                                        {
                                            segments.Add(IntToString.pvz(ref slot), new ArrayList());
                                        }
                                        segment = segments[IntToString.pvz(ref slot)];
                                        if (segment.Count < ConstantProvider.ohc(12))
                                        {
                                            segment.Add(serial);
                                            segment.Add(SelfInstanceHolder020.qof(ref blockLength));
                                            segment.Add(label);
                                        }
                                        else
                                        {
                                            segment[ConstantProvider.ohc(1)] = serial;
                                            segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref blockLength);
                                            segment[ConstantProvider.ohc(2)] = label;
                                        }
                                        slot = checked(slot + ConstantProvider.ohc(3));
                                        filled = checked(filled + ConstantProvider.ohc(3));
                                    }
                                    while (remaining >= blockLength);
                                    if (remaining > ConstantProvider.ohf(0))
                                    {
                                        if (!segments.ContainsKey(IntToString.pvz(ref slot)))
                                        {
                                            segments.Add(IntToString.pvz(ref slot), new ArrayList());
                                        }
                                        segment = segments[IntToString.pvz(ref slot)];
                                        if (segment.Count < ConstantProvider.ohc(12))
                                        {
                                            segment.Add(serial);
                                            segment.Add(SelfInstanceHolder020.qof(ref remaining));
                                            segment.Add(label);
                                        }
                                        else
                                        {
                                            segment[ConstantProvider.ohc(1)] = serial;
                                            segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref remaining);
                                            segment[ConstantProvider.ohc(2)] = label;
                                        }
                                        slot = checked(slot + ConstantProvider.ohc(3));
                                    }
                                }
                                else
                                {
                                    // When no open segment was topped up, the carried length goes
                                    // in the next slot. Because it is at most one block long, it
                                    // fits in one segment, and it counts toward filled only when
                                    // it is exactly a full block.
                                    if (!splitDone)
                                    {
                                        slot = checked(slot + ConstantProvider.ohc(3));
                                    }
                                    if (!segments.ContainsKey(IntToString.pvz(ref slot)))
                                    {
                                        segments.Add(IntToString.pvz(ref slot), new ArrayList());
                                    }
                                    segment = segments[IntToString.pvz(ref slot)];
                                    segment.Add(serial);
                                    segment.Add(SelfInstanceHolder020.qof(ref current));
                                    segment.Add(label);
                                    if (current == blockLength)
                                    {
                                        filled = checked(filled + ConstantProvider.ohc(3));
                                    }
                                }
                            }
                            else
                            {
                                // The entry fits in the open segment. The segment's length grows
                                // by the entry's length and takes the entry's serial and label.
                                // For example 10 + 20 with blockLength 30 fills it exactly, so
                                // filled moves on.
                                current += NumberParser2.ParseFloat(lengthValue);
                                segment[ConstantProvider.ohc(3)] = SelfInstanceHolder020.qof(ref current);
                                segment[ConstantProvider.ohc(1)] = serial;
                                segment[ConstantProvider.ohc(2)] = label;
                                if (current == blockLength)
                                {
                                    filled = checked(filled + ConstantProvider.ohc(3));
                                }
                            }
                        }
                    }
                    // Row positions start at headLength and grow by each segment's length. For
                    // example, with headLength 5 and segment lengths 10 and 4, the rows run from 5
                    // to 15 and from 15 to 19.
                    float position = (float)headLength;
                    for (index = ConstantProvider.ohc(1); index < segments.Count; index = checked(index + ConstantProvider.ohc(3)))
                    {
                        string slotKey = IntToString.pvz(ref index);
                        segment = segments[slotKey];
                        lengthText = ObjectToString.ovo(segment[ConstantProvider.ohc(3)]);
                        label = ObjectToString.ovo(segment[ConstantProvider.ohc(2)]);
                        string startText = SelfInstanceHolder082.qsz(ref position);
                        // The end is worked out from the start text after formatting and parsing
                        // it again, so rounding done by SelfInstanceHolder082.qsz carries into the
                        // end value. position itself grows from the unformatted float.
                        float endPosition = NumberParser2.ParseFloat(startText) + NumberParser2.ParseFloat(lengthText);
                        string endText = SelfInstanceHolder082.qsz(ref endPosition);
                        position += NumberParser2.ParseFloat(lengthText);
                        // The start, the end and the label are placed at fixed positions in the
                        // parts array, with string-table separators between them. The result of
                        // StringJoiner2.pke becomes the row.
                        string[] parts = new string[ConstantProvider.ohc(17)];
                        parts[ConstantProvider.ohc(1)] = ObjectToString.ovo(startText);
                        parts[ConstantProvider.ohc(3)] = StringTable.GetString(537182);
                        parts[ConstantProvider.ohc(2)] = endText;
                        parts[ConstantProvider.ohc(12)] = StringTable.GetString(537182);
                        parts[ConstantProvider.ohc(13)] = label;
                        text = StringJoiner2.pke(parts);
                        rows.Add(text);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return rows;
    }
}
