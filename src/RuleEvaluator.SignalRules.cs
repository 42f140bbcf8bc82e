/*
 * Sorts one row into one of several string-table labels by running an ordered series of checks,
 * where the first check that matches ends the evaluation. EvaluateSignal reads the row through the
 * small helpers at the end of the class (ReadField, ReadNumber and FieldIs). It looks up a size
 * figure in Context.ColumnValues under a key built from row fields and the index. It also measures
 * a span for the current entry of lines and for its neighbours through SplitLine. The checks are
 * grouped by the label they return, so moving a check changes the result for rows that match
 * several checks.
 */
using System.Collections;

internal sealed partial class RuleEvaluator
{
    /// <summary>
    /// The method returns as soon as one check matches, with the entry for key 149952 as the
    /// fallback. The value of index must be a valid position in lines, because SplitLine reads that
    /// entry at once. The comparisons against ListCounter.qdr(lines) pick out entries at fixed
    /// distances from the end of the list. The value of mode turns on the branches that compare it
    /// with string-table entries.
    /// </summary>
    internal string EvaluateSignal(Hashtable row, string mode, int index, ArrayList lines)
    {
        // Both before and after keep this initial value when there is no neighbouring entry, so
        // span + before or span + after then amounts to span alone.
        float before = ConstantProvider.ohe(0);
        float after = ConstantProvider.ohe(0);
        int level = index + ConstantProvider.ohc(3);
        // The current entry must split into enough parts for both indexes used below, or the array
        // access throws.
        string[] current = SplitLine(lines, index);
        float span = NumberParser2.ParseFloat(current[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(current[ConstantProvider.ohc(1)]);

        Hashtable sizes = Context.ColumnValues;
        // Only some slots are filled and the rest stay null, and the whole array goes to
        // StringJoiner2.pke to form the lookup key into sizes.
        string[] keyParts = new string[ConstantProvider.ohc(17)];
        object prefix = HashtableReader.ppc(row, StringTable.GetString(194164));
        // A missing prefix field leaves its slot null instead of passing null to
        // ObjectToString.ovo.
        keyParts[ConstantProvider.ohc(1)] = prefix == null ? null : ObjectToString.ovo(prefix);
        keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(194152);
        keyParts[ConstantProvider.ohc(2)] = ReadField(row, 194127);
        keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(194152);
        // The index is passed by ref, so any change the call makes carries into every later use of
        // index in this method.
        keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref index);
        // The value of size divides the field value in the ratio checks below, so a parsed size of
        // zero gives an infinite or NaN ratio there.
        float size = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(sizes, StringJoiner2.pke(keyParts))));

        // Except for the entry this condition excludes, an active evaluator replaces size with
        // ohe(3) times a value derived from half. When half - lower equals ohe(33), that value is
        // lower + lower % ohe(3), and otherwise it comes from qnn(half).
        if (IsActive && index != ListCounter.qdr(lines) - ConstantProvider.ohc(3))
        {
            float half = size / ConstantProvider.ohe(3);
            float lower = (float)SelfInstanceHolder010.qnl(half);
            if (half - lower == ConstantProvider.ohe(33))
            {
                size = ConstantProvider.ohe(3) * (lower + lower % ConstantProvider.ohe(3));
            }
            else
            {
                size = ConstantProvider.ohe(3) * (float)SelfInstanceHolder011.qnn(half);
            }
        }
        // The previous entry is read only when index is above ohc(1), so the lowest positions keep
        // before at its initial value.
        if (index > ConstantProvider.ohc(1))
        {
            string[] previous = SplitLine(lines, index - ConstantProvider.ohc(3));
            before = NumberParser2.ParseFloat(previous[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(previous[ConstantProvider.ohc(1)]);
        }
        // The next entry is read only when this bound shows a following position, which keeps
        // SplitLine inside the list.
        if (index < ListCounter.qdr(lines) - ConstantProvider.ohc(3))
        {
            string[] next = SplitLine(lines, index + ConstantProvider.ohc(3));
            after = NumberParser2.ParseFloat(next[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(next[ConstantProvider.ohc(1)]);
        }

        // The first group returns the entry for key 143185. These field matches come before any
        // size or span check, so they win regardless of size.
        if (FieldIs(row, 131429, 131422) || FieldIs(row, 131429, 143193) || FieldIs(row, 131429, 143187))
        {
            return StringTable.GetString(143185);
        }
        if (FieldIs(row, 143181, 143193) || FieldIs(row, 143176, 143193) || FieldIs(row, 143176, 143187))
        {
            return StringTable.GetString(143185);
        }
        if (FieldIs(row, 143171, 131422) || FieldIs(row, 143171, 143187))
        {
            return StringTable.GetString(143185);
        }
        if (span < ConstantProvider.ohe(11))
        {
            return StringTable.GetString(143185);
        }
        // This check and the next share the same mode and field-194193 test. This one covers the
        // entry at that end position when span is large, and the next looks at the span added to a
        // neighbour's span.
        if (index == ListCounter.qdr(lines) - ConstantProvider.ohc(3) && span >= ConstantProvider.ohe(17))
        {
            if (StringEquality.pmg(mode, StringTable.GetString(143153)) && ReadNumber(row, 194193) > ConstantProvider.ohe(34))
            {
                return StringTable.GetString(143185);
            }
        }
        if (StringEquality.pmg(mode, StringTable.GetString(143153)) && ReadNumber(row, 194193) > ConstantProvider.ohe(34))
        {
            if ((index == ListCounter.qdr(lines) - ConstantProvider.ohc(3) && span + before < ConstantProvider.ohe(35))
                || (index == ListCounter.qdr(lines) - ConstantProvider.ohc(2) && span + after < ConstantProvider.ohe(35)))
            {
                return StringTable.GetString(143185);
            }
        }
        // The same two-part test on field 143146 comes back with other limits at the start of
        // three later groups. It tests the scaled value both directly and as a rounded ratio to
        // size, and either part alone is enough to match.
        if (ReadNumber(row, 143146) * ConstantProvider.ohe(11) > ConstantProvider.ohe(27)
            || Rounder.qih(ReadNumber(row, 143146) * ConstantProvider.ohe(11) / size * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(95))
        {
            return StringTable.GetString(143185);
        }
        if (FieldIs(row, 143140, 143193) || FieldIs(row, 142857, 143193))
        {
            if (ReadNumber(row, 194193) < ConstantProvider.ohe(7))
            {
                return StringTable.GetString(143185);
            }
        }

        // The second group returns the entry for key 142838. Several of its checks apply only in
        // mode 142843 or only when size is at most ohe(36).
        if (FieldIs(row, 142848, 143187) && StringEquality.pmg(mode, StringTable.GetString(142843)))
        {
            return StringTable.GetString(142838);
        }
        if (size <= ConstantProvider.ohe(36))
        {
            if (FieldIs(row, 142836, 142831) || FieldIs(row, 142836, 131422))
            {
                if (StringEquality.pmg(mode, StringTable.GetString(142843)))
                {
                    return StringTable.GetString(142838);
                }
            }
        }
        if (size <= ConstantProvider.ohe(36) && FieldIs(row, 142848, 131422) && StringEquality.pmg(mode, StringTable.GetString(142843)))
        {
            return StringTable.GetString(142838);
        }
        if (FieldIs(row, 131429, 142831) || FieldIs(row, 143176, 142831) || FieldIs(row, 131429, 131422) || FieldIs(row, 143176, 131422))
        {
            return StringTable.GetString(142838);
        }
        if (span < ConstantProvider.ohe(20))
        {
            return StringTable.GetString(142838);
        }
        if (FieldIs(row, 143181, 142777) || FieldIs(row, 143181, 143187) || FieldIs(row, 143181, 142755))
        {
            if (size < ConstantProvider.ohe(37))
            {
                return StringTable.GetString(142838);
            }
        }
        if (FieldIs(row, 131429, 142726) || FieldIs(row, 143176, 142726) || FieldIs(row, 131429, 142703) || FieldIs(row, 143176, 142703))
        {
            if (level > ConstantProvider.ohc(3))
            {
                return StringTable.GetString(142838);
            }
        }

        // The third group returns the entry for key 142696, starting with any size still below
        // ohe(37).
        if (size < ConstantProvider.ohe(37))
        {
            return StringTable.GetString(142696);
        }
        if (FieldIs(row, 143140, 143193) || FieldIs(row, 142857, 143193))
        {
            return StringTable.GetString(142696);
        }
        if (FieldIs(row, 142684, 131422) || FieldIs(row, 142684, 142703) || FieldIs(row, 142684, 143193) || FieldIs(row, 142684, 143187))
        {
            if (size <= ConstantProvider.ohe(38))
            {
                return StringTable.GetString(142696);
            }
        }
        if (ReadNumber(row, 143146) * ConstantProvider.ohe(11) > ConstantProvider.ohe(16)
            || Rounder.qih(ReadNumber(row, 143146) * ConstantProvider.ohe(11) / size * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(116))
        {
            return StringTable.GetString(142696);
        }
        if (index == ListCounter.qdr(lines) - ConstantProvider.ohc(3) && ReadNumber(row, 194193) > ConstantProvider.ohe(13))
        {
            return StringTable.GetString(142696);
        }
        // The position one step further from the end also needs mode 143153 or a size at most
        // ohe(39), while the check above needs only the field-194193 test.
        if (index == ListCounter.qdr(lines) - ConstantProvider.ohc(2) && ReadNumber(row, 194193) > ConstantProvider.ohe(13))
        {
            if (StringEquality.pmg(mode, StringTable.GetString(143153)) || size <= ConstantProvider.ohe(39))
            {
                return StringTable.GetString(142696);
            }
        }

        // Every row not matched so far with size at most ohe(36) ends here, so past this point
        // size is always above ohe(36).
        if (size <= ConstantProvider.ohe(36))
        {
            return StringTable.GetString(139920);
        }

        // The fourth group returns the entry for key 142843, the same string as the mode value
        // that several of its checks compare against.
        if (StringEquality.pmg(mode, StringTable.GetString(142843)) && size > ConstantProvider.ohe(36))
        {
            if (FieldIs(row, 143171, 142726) || FieldIs(row, 143171, 142703))
            {
                return StringTable.GetString(142843);
            }
        }
        if (StringEquality.pmg(mode, StringTable.GetString(142843)) && size > ConstantProvider.ohe(36))
        {
            // Each value of field 139882 matches only at one specific index, so the same field
            // value gives different results at other positions.
            if ((FieldIs(row, 139882, 142831) && index == 0)
                || (FieldIs(row, 139882, 142777) && index == ConstantProvider.ohc(3))
                || (FieldIs(row, 139882, 142703) && index == ConstantProvider.ohc(2)))
            {
                return StringTable.GetString(142843);
            }
        }
        if (StringEquality.pmg(mode, StringTable.GetString(142843)) && index > ConstantProvider.ohc(1) && size > ConstantProvider.ohe(36))
        {
            if ((FieldIs(row, 139882, 142726) && index == ConstantProvider.ohc(3))
                || (FieldIs(row, 139882, 131422) && index == ConstantProvider.ohc(2))
                || (FieldIs(row, 139882, 143193) && index == ConstantProvider.ohc(12)))
            {
                return StringTable.GetString(142843);
            }
        }
        // Because level is index + ohc(3), each level test is an index test shifted by that
        // amount.
        if (level > ConstantProvider.ohc(12))
        {
            return StringTable.GetString(142843);
        }
        if (ReadNumber(row, 147201) < ConstantProvider.ohe(13) && level == ConstantProvider.ohc(12))
        {
            return StringTable.GetString(142843);
        }
        if (level == ConstantProvider.ohc(12))
        {
            if (FieldIs(row, 139882, 142831) || FieldIs(row, 139882, 142726) || FieldIs(row, 139882, 142777) || FieldIs(row, 139882, 131422) || FieldIs(row, 139882, 142703))
            {
                return StringTable.GetString(142843);
            }
        }
        if (ReadNumber(row, 143146) * ConstantProvider.ohe(11) > ConstantProvider.ohe(40)
            || Rounder.qih(ReadNumber(row, 143146) * ConstantProvider.ohe(11) / size * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(97))
        {
            return StringTable.GetString(142843);
        }
        if (FieldIs(row, 142848, 142831) || FieldIs(row, 142848, 131422) || FieldIs(row, 142848, 143193) || FieldIs(row, 142848, 143187))
        {
            return StringTable.GetString(142843);
        }
        if (FieldIs(row, 142836, 142831) || FieldIs(row, 142836, 131422) || FieldIs(row, 142836, 143193) || FieldIs(row, 142836, 143187))
        {
            return StringTable.GetString(142843);
        }
        if (FieldIs(row, 142684, 142703) || FieldIs(row, 142684, 143187))
        {
            return StringTable.GetString(142843);
        }
        if (FieldIs(row, 143140, 142703) || FieldIs(row, 143140, 143193) || FieldIs(row, 142857, 142703) || FieldIs(row, 142857, 143193))
        {
            return StringTable.GetString(142843);
        }
        if (FieldIs(row, 139882, 142831) || FieldIs(row, 139882, 142726) || FieldIs(row, 146918, 142831) || FieldIs(row, 146918, 142726))
        {
            if (level > ConstantProvider.ohc(3))
            {
                return StringTable.GetString(142843);
            }
        }

        // The fifth group returns the entry for key 150175. Rows that reach the end without a
        // match get the entry for key 149952.
        if (FieldIs(row, 143181, 143187))
        {
            return StringTable.GetString(150175);
        }
        if (size < ConstantProvider.ohe(41))
        {
            return StringTable.GetString(150175);
        }
        if (FieldIs(row, 139882, 142831) || FieldIs(row, 139882, 142726) || FieldIs(row, 146918, 142831) || FieldIs(row, 146918, 142726))
        {
            return StringTable.GetString(150175);
        }
        if (ReadNumber(row, 143146) * ConstantProvider.ohe(11) > ConstantProvider.ohe(19)
            || Rounder.qih(ReadNumber(row, 143146) * ConstantProvider.ohe(11) / size * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(12))
        {
            return StringTable.GetString(150175);
        }
        if (level == ConstantProvider.ohc(12))
        {
            return StringTable.GetString(150175);
        }
        if (level == ConstantProvider.ohc(2) && ReadNumber(row, 147201) < ConstantProvider.ohe(13))
        {
            return StringTable.GetString(150175);
        }
        if (ReadNumber(row, 143140) > ConstantProvider.ohe(0))
        {
            return StringTable.GetString(150175);
        }
        if (ReadNumber(row, 142857) > ConstantProvider.ohe(3))
        {
            return StringTable.GetString(150175);
        }
        // In mode 142843, every row that reaches this point gets the entry for key 150175, so only
        // other modes can return the final fallback.
        if (StringEquality.pmg(mode, StringTable.GetString(142843)))
        {
            return StringTable.GetString(150175);
        }
        return StringTable.GetString(149952);
    }

    /// <summary>
    /// This method looks up the field named by the string-table key and converts the result to a
    /// string, and ReadNumber and FieldIs both build on it.
    /// </summary>
    private static string ReadField(Hashtable row, int key)
    {
        return ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(key)));
    }

    private static float ReadNumber(Hashtable row, int key)
    {
        return NumberParser2.ParseFloat(ReadField(row, key));
    }

    private static bool FieldIs(Hashtable row, int key, int valueKey)
    {
        return StringEquality.pmg(ReadField(row, key), StringTable.GetString(valueKey));
    }

    private static string[] SplitLine(ArrayList lines, int position)
    {
        // Only slot ohc(1) gets a character, and any other slots keep the default '\0' character
        // and go to the splitter as separators too.
        char[] separator = new char[ConstantProvider.ohc(3)];
        separator[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
        return StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(lines, position)), separator);
    }
}
