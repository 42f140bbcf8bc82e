/*
 * Picks a result label for one entry of a list by running it through an ordered chain of rules.
 * Each entry is turned into a string and split; the difference between two of its fields gives a
 * span. A reference value is read from the shared Context.ColumnValues table under a key built
 * from the record and the entry index, and it may be rescaled when IsActive is set.
 * EvaluateCandidate2 walks groups of rules that each return their own label on the first match, so
 * rule order sets precedence. EvaluateAlternative runs a shorter chain with two labels and the
 * same lookup.
 */
using System.Collections;

internal sealed partial class RuleEvaluator
{
    /// <summary>
    /// Turns the integer into a key string through StringTable, reads that key from the record and
    /// converts the value to text, so every field rule works on text.
    /// </summary>
    private static string FieldText(Hashtable values, int key)
    {
        return ObjectToString.ovo(HashtableReader.ppc(values, StringTable.GetString(key)));
    }

    /// <summary>
    /// Every numeric rule parses the field text here, so what a missing or non-numeric field yields
    /// depends on NumberParser2.ParseFloat.
    /// </summary>
    private static float FieldNumber(Hashtable values, int key)
    {
        return NumberParser2.ParseFloat(FieldText(values, key));
    }

    /// <summary>
    /// The separator array has one assigned slot; any other slots keep the default '\0' character
    /// and are passed to the splitter as well.
    /// </summary>
    private static string[] SplitEntry(ArrayList entries, int position)
    {
        char[] separators = new char[ConstantProvider.ohc(3)];
        separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
        return StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(entries, position)), separators);
    }

    /// <summary>
    /// Rejection rules come first and the widest label comes last. Moving a rule into another group
    /// changes the label for every input it matches.
    /// </summary>
    internal string EvaluateCandidate2(Hashtable values, string mode, int index, ArrayList entries)
    {
        float previousSpan = 0f;
        float nextSpan = 0f;

        string[] current = SplitEntry(entries, index);
        string endText = current[ConstantProvider.ohc(3)];
        string startText = current[ConstantProvider.ohc(1)];
        // The span is the end field minus the start field of the current entry. It is used
        // directly and also added to a neighbour's span near the end of the list.
        float span = NumberParser2.ParseFloat(endText) - NumberParser2.ParseFloat(startText);
        // Checked arithmetic throws OverflowException instead of wrapping; position moves with
        // index and is compared with constants below.
        int position = checked(index + ConstantProvider.ohc(3));
        // measured and the later FieldNumber(values, 153855) calls read the same field.
        float measured = FieldNumber(values, 153855);

        Hashtable table = Context.ColumnValues;
        // Only five slots of the key array are filled; the rest stay null. The index is the final
        // part, so each entry looks up its own column value.
        string[] keyParts = new string[ConstantProvider.ohc(17)];
        object prefix = HashtableReader.ppc(values, StringTable.GetString(153837));
        keyParts[ConstantProvider.ohc(1)] = prefix == null ? null : ObjectToString.ovo(prefix);
        keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(153825);
        keyParts[ConstantProvider.ohc(2)] = FieldText(values, 158641);
        keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(153825);
        keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref index);
        // The looked-up object goes through ObjectToString.ovo before parsing, so an absent key
        // reaches ParseFloat only as whatever text that conversion produces.
        float reference = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringJoiner2.pke(keyParts))));

        int entryCount = ListCounter.qdr(entries);
        int lastIndex = checked(entryCount - ConstantProvider.ohc(3));
        int secondLastIndex = checked(entryCount - ConstantProvider.ohc(2));

        // Rescaling skips the entry at lastIndex. The ratio is compared with a rounded form of
        // itself. On a match, the rounded value plus its remainder is scaled back. Otherwise
        // SelfInstanceHolder011.qnn sets the result.
        if (IsActive && index != lastIndex)
        {
            float ratio = reference / ConstantProvider.ohe(3);
            float rounded = (float)SelfInstanceHolder010.qnl(ratio);
            if (ratio - rounded == ConstantProvider.ohe(33))
            {
                reference = ConstantProvider.ohe(3) * (rounded + (float)(rounded % ConstantProvider.ohe(3)));
            }
            else
            {
                reference = ConstantProvider.ohe(3) * (float)SelfInstanceHolder011.qnn(ratio);
            }
        }

        // The previous entry is read only above that index; otherwise previousSpan stays 0 in the
        // sums below.
        if (index > ConstantProvider.ohc(1))
        {
            string[] previous = SplitEntry(entries, checked(index - ConstantProvider.ohc(3)));
            previousSpan = NumberParser2.ParseFloat(previous[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(previous[ConstantProvider.ohc(1)]);
        }

        // The next entry exists only before lastIndex; otherwise nextSpan stays 0.
        if (index < lastIndex)
        {
            string[] next = SplitEntry(entries, checked(index + ConstantProvider.ohc(3)));
            nextSpan = NumberParser2.ParseFloat(next[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(next[ConstantProvider.ohc(1)]);
        }

        // First group: any match returns label 158525, so these rules outrank everything below.
        if (FieldIs(values, 158620, 158602) || FieldIs(values, 158620, 158565))
        {
            return StringTable.GetString(158525);
        }
        if (span < ConstantProvider.ohe(11))
        {
            return StringTable.GetString(158525);
        }
        if (FieldIs(values, 158517, 158602) || FieldIs(values, 158517, 158565))
        {
            return StringTable.GetString(158525);
        }
        // ComputePenalty is evaluated again further down. Both calls must return the same value for
        // these two rules to agree.
        if (ComputePenalty(values) > ConstantProvider.ohc(2))
        {
            return StringTable.GetString(158525);
        }
        // At lastIndex with a long enough span, the mode and measurement test alone rejects the
        // entry.
        if (index == lastIndex && span >= ConstantProvider.ohe(17))
        {
            if (StringEquality.pmg(mode, StringTable.GetString(158512)) && FieldNumber(values, 153855) > ConstantProvider.ohe(34))
            {
                return StringTable.GetString(158525);
            }
        }
        if (StringEquality.pmg(mode, StringTable.GetString(158512)) && FieldNumber(values, 153855) > ConstantProvider.ohe(34))
        {
            // At lastIndex the span is added to the previous entry's span, and at secondLastIndex
            // to the next entry's span. A short combined span rejects the entry.
            if (checked((index == lastIndex && span + previousSpan < ConstantProvider.ohe(35)) || (index == secondLastIndex && span + nextSpan < ConstantProvider.ohe(35))))
            {
                return StringTable.GetString(158525);
            }
        }
        // The same two-part test comes back at four tiers: a scaled field above a fixed limit, or
        // its ratio to reference rounded by Rounder.qih above a limit. A zero reference gives an
        // infinite or NaN float ratio rather than an exception, and NaN comparisons are false.
        if (FieldNumber(values, 157887) * ConstantProvider.ohe(11) > ConstantProvider.ohe(27) || Rounder.qih(FieldNumber(values, 157887) * ConstantProvider.ohe(11) / reference * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(95))
        {
            return StringTable.GetString(158525);
        }
        // Either of two flag fields set together with a low measurement also rejects.
        if ((FieldIs(values, 157795, 157789) || FieldIs(values, 157787, 157789)) && FieldNumber(values, 153855) < ConstantProvider.ohe(7))
        {
            return StringTable.GetString(158525);
        }

        // Second group, label 157774. The first two rules need the mode to match 157776, but the
        // rule after them covers the same field values without a mode check.
        if (FieldIs(values, 157781, 158565) && StringEquality.pmg(mode, StringTable.GetString(157776)))
        {
            return StringTable.GetString(157774);
        }
        if (reference <= ConstantProvider.ohe(36) && (FieldIs(values, 158517, 157772) || FieldIs(values, 158517, 158602)) && StringEquality.pmg(mode, StringTable.GetString(157776)))
        {
            return StringTable.GetString(157774);
        }
        if (FieldIs(values, 158517, 157772) || FieldIs(values, 158517, 158602))
        {
            return StringTable.GetString(157774);
        }
        if (FieldIs(values, 157781, 158602))
        {
            return StringTable.GetString(157774);
        }
        // This is the only rule that returns label 157732. It is reached only when the penalty
        // passed the earlier "greater than" rule.
        if (ComputePenalty(values) == ConstantProvider.ohc(2) && measured > ConstantProvider.ohe(34))
        {
            return StringTable.GetString(157732);
        }
        if (span < ConstantProvider.ohe(20))
        {
            return StringTable.GetString(157774);
        }
        if ((FieldIs(values, 157722, 157717) || FieldIs(values, 157722, 158565) || FieldIs(values, 157722, 157715)) && measured < ConstantProvider.ohe(43))
        {
            return StringTable.GetString(157774);
        }

        // Third group, label 157708. A small reference alone lands here.
        if (reference < ConstantProvider.ohe(37))
        {
            return StringTable.GetString(157708);
        }
        // This rule adds a position check and a reference limit to the 158517 field values.
        if ((FieldIs(values, 158517, 157772) || FieldIs(values, 158517, 158602) || FieldIs(values, 158517, 157789) || FieldIs(values, 158517, 158565)) && position == ConstantProvider.ohc(3) && reference <= ConstantProvider.ohe(36))
        {
            return StringTable.GetString(157708);
        }
        if (FieldNumber(values, 157887) * ConstantProvider.ohe(11) > ConstantProvider.ohe(16) || Rounder.qih(FieldNumber(values, 157887) * ConstantProvider.ohe(11) / reference * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(116))
        {
            return StringTable.GetString(157708);
        }
        if (index == lastIndex && FieldNumber(values, 153855) > ConstantProvider.ohe(13))
        {
            return StringTable.GetString(157708);
        }
        // At secondLastIndex a high measurement qualifies only with the matching mode or a low
        // enough reference.
        if (index == secondLastIndex && FieldNumber(values, 153855) > ConstantProvider.ohe(13))
        {
            if (StringEquality.pmg(mode, StringTable.GetString(158512)) || reference <= ConstantProvider.ohe(39))
            {
                return StringTable.GetString(157708);
            }
        }

        // Once the earlier groups pass, any reference at or below this limit gets label 159737.
        // Later rules therefore only see larger references.
        if (reference <= ConstantProvider.ohe(36))
        {
            return StringTable.GetString(159737);
        }

        // In the 157776 group, several rules tie a field value to a specific index, so the same
        // value can qualify at one entry and not another.
        if (StringEquality.pmg(mode, StringTable.GetString(157776)) && reference > ConstantProvider.ohe(36) && (FieldIs(values, 158620, 159732) || FieldIs(values, 158620, 159724)))
        {
            return StringTable.GetString(157776);
        }
        if (StringEquality.pmg(mode, StringTable.GetString(157776)) && reference > ConstantProvider.ohe(36)
            && ((FieldIs(values, 159719, 157772) && index == 0)
                || (FieldIs(values, 159719, 157717) && index == ConstantProvider.ohc(3))
                || (FieldIs(values, 159719, 159724) && index == ConstantProvider.ohc(2))))
        {
            return StringTable.GetString(157776);
        }
        if (StringEquality.pmg(mode, StringTable.GetString(157776)) && index > ConstantProvider.ohc(1) && reference > ConstantProvider.ohe(36)
            && ((FieldIs(values, 159719, 159732) && index == ConstantProvider.ohc(3))
                || (FieldIs(values, 159719, 158602) && index == ConstantProvider.ohc(2))
                || (FieldIs(values, 159719, 157789) && index == ConstantProvider.ohc(12))))
        {
            return StringTable.GetString(157776);
        }
        // Position rules here and below are index rules shifted by the constant added when
        // position was computed.
        if (position == ConstantProvider.ohc(12)
            && (FieldIs(values, 159719, 157772) || FieldIs(values, 159719, 159732) || FieldIs(values, 159719, 157717) || FieldIs(values, 159719, 158602) || FieldIs(values, 159719, 159724)))
        {
            return StringTable.GetString(157776);
        }
        if (FieldNumber(values, 157787) > ConstantProvider.ohe(0) && position == ConstantProvider.ohc(2))
        {
            return StringTable.GetString(157776);
        }
        // This uses the same scaled-field test as the earlier groups, with this group's limits.
        if (FieldNumber(values, 157887) * ConstantProvider.ohe(11) > ConstantProvider.ohe(40) || Rounder.qih(FieldNumber(values, 157887) * ConstantProvider.ohe(11) / reference * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(97))
        {
            return StringTable.GetString(157776);
        }
        if ((FieldIs(values, 158517, 157772) || FieldIs(values, 158517, 157789)) && measured > ConstantProvider.ohe(45))
        {
            return StringTable.GetString(157776);
        }
        if ((FieldIs(values, 159719, 157772) || FieldIs(values, 159719, 159732) || FieldIs(values, 159693, 157772) || FieldIs(values, 159693, 159732)) && position > ConstantProvider.ohc(3))
        {
            return StringTable.GetString(157776);
        }

        // This is the last group that can be reached when mode is 157776: the group's last rule
        // returns for that mode, so evaluation never goes past it.
        if (reference <= ConstantProvider.ohe(38))
        {
            // Label 159680 takes references up to a larger limit, and these field values no matter
            // the index.
            return StringTable.GetString(159680);
        }
        if (FieldIs(values, 159719, 157772) || FieldIs(values, 159719, 159732) || FieldIs(values, 159693, 157772) || FieldIs(values, 159693, 159732))
        {
            return StringTable.GetString(159680);
        }
        // Scaled-field test again, with this group's limits.
        if (FieldNumber(values, 157887) * ConstantProvider.ohe(11) > ConstantProvider.ohe(19) || Rounder.qih(FieldNumber(values, 157887) * ConstantProvider.ohe(11) / reference * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(12))
        {
            return StringTable.GetString(159680);
        }
        if (position == ConstantProvider.ohc(12))
        {
            return StringTable.GetString(159680);
        }
        if (position == ConstantProvider.ohc(2) && FieldNumber(values, 159644) < ConstantProvider.ohe(46))
        {
            return StringTable.GetString(159680);
        }
        if (FieldNumber(values, 157795) > ConstantProvider.ohe(0))
        {
            return StringTable.GetString(159680);
        }
        if (FieldNumber(values, 157787) > ConstantProvider.ohe(3))
        {
            return StringTable.GetString(159680);
        }
        if (StringEquality.pmg(mode, StringTable.GetString(157776)))
        {
            return StringTable.GetString(159680);
        }

        // 159597 is the next to last label, for a small reference, one position or a large field
        // value.
        if (reference < ConstantProvider.ohe(41))
        {
            return StringTable.GetString(159597);
        }
        if (position == ConstantProvider.ohc(2))
        {
            return StringTable.GetString(159597);
        }
        if (FieldNumber(values, 157787) > ConstantProvider.ohe(15))
        {
            return StringTable.GetString(159597);
        }
        // Reached only when no earlier rule matched.
        return StringTable.GetString(159574);
    }

    /// <summary>
    /// Same span and reference steps as EvaluateCandidate2, but with its own record keys. Every
    /// rule returns 157677, and 157299 is the default.
    /// </summary>
    internal string EvaluateAlternative(Hashtable values, string mode, int index, ArrayList entries)
    {
        string[] current = SplitEntry(entries, index);
        string endText = current[ConstantProvider.ohc(3)];
        string startText = current[ConstantProvider.ohc(1)];
        float span = NumberParser2.ParseFloat(endText) - NumberParser2.ParseFloat(startText);

        Hashtable table = Context.ColumnValues;
        string[] keyParts = new string[ConstantProvider.ohc(17)];
        object prefix = HashtableReader.ppc(values, StringTable.GetString(155655));
        keyParts[ConstantProvider.ohc(1)] = prefix == null ? null : ObjectToString.ovo(prefix);
        keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(157691);
        keyParts[ConstantProvider.ohc(2)] = FieldText(values, 157689);
        keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(157691);
        keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref index);
        float reference = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringJoiner2.pke(keyParts))));

        // Same rescaling as EvaluateCandidate2, except the skipped index is computed inline from
        // the entry count.
        if (IsActive && index != checked(ListCounter.qdr(entries) - ConstantProvider.ohc(3)))
        {
            float ratio = reference / ConstantProvider.ohe(3);
            float rounded = (float)SelfInstanceHolder010.qnl(ratio);
            if (ratio - rounded == ConstantProvider.ohe(33))
            {
                reference = ConstantProvider.ohe(3) * (rounded + (float)(rounded % ConstantProvider.ohe(3)));
            }
            else
            {
                reference = ConstantProvider.ohe(3) * (float)SelfInstanceHolder011.qnn(ratio);
            }
        }

        // A short span ends evaluation before any field is checked.
        if (span < ConstantProvider.ohe(47))
        {
            return StringTable.GetString(157677);
        }
        if (FieldIs(values, 157675, 157670) || FieldIs(values, 157675, 157668) || FieldIs(values, 157675, 157666))
        {
            return StringTable.GetString(157677);
        }
        // Two text fields are trimmed and tested with StringComparer2.pho. A match on either gives
        // the rule label.
        if (StringComparer2.pho(StringTrimmer.pmy(FieldText(values, 157664)), ""))
        {
            return StringTable.GetString(157677);
        }
        if (StringComparer2.pho(StringTrimmer.pmy(FieldText(values, 157659)), ""))
        {
            return StringTable.GetString(157677);
        }
        if (FieldIs(values, 157639, 157545) || FieldIs(values, 157639, 157543) || FieldIs(values, 157639, 157503) || FieldIs(values, 157639, 157668))
        {
            return StringTable.GetString(157677);
        }
        // The same two-part scaled-ratio test as the other method, on a different field.
        if (FieldNumber(values, 157486) * ConstantProvider.ohe(11) > ConstantProvider.ohe(16) || Rounder.qih(FieldNumber(values, 157486) * ConstantProvider.ohe(11) / reference * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(116))
        {
            return StringTable.GetString(157677);
        }
        if (FieldIs(values, 157470, 157447) || FieldIs(values, 157470, 157422))
        {
            return StringTable.GetString(157677);
        }
        // Each pair of field values allows a different highest index. An entry past that index for
        // its value gets the rule label.
        if ((FieldIs(values, 157470, 157670) || FieldIs(values, 157470, 157545)) && index > ConstantProvider.ohc(1))
        {
            return StringTable.GetString(157677);
        }
        if ((FieldIs(values, 157470, 157543) || FieldIs(values, 157470, 157503)) && index > ConstantProvider.ohc(3))
        {
            return StringTable.GetString(157677);
        }
        if ((FieldIs(values, 157470, 157668) || FieldIs(values, 157470, 157341)) && index > ConstantProvider.ohc(2))
        {
            return StringTable.GetString(157677);
        }
        if (FieldIs(values, 157470, 157666) && index > ConstantProvider.ohc(12))
        {
            return StringTable.GetString(157677);
        }
        // The default when no rule matched.
        return StringTable.GetString(157299);
    }
}
