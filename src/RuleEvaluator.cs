/*
 * Picks a result string for one entry of a list of delimited ranges. ResolveByKind resolves a code
 * once from the record hashtable, the parsed entry number and its two string arguments. It then
 * routes on a normalized kind value from the record to one of six evaluators, each receiving the
 * same record, code, index and list. EvaluateCandidate runs an ordered chain of rules and returns
 * the first StringTable string whose rule matches. It also reads Context.ColumnValues and the
 * IsActive flag, so Context must be assigned before it runs.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class RuleEvaluator
{
    private List<string> Lines;
    private string Text;
    /// <summary>
    /// Read only by EvaluateCandidate, which takes its ColumnValues table as the width lookup; a
    /// null Context makes that method throw NullReferenceException before any rule is tested.
    /// </summary>
    internal ReportModel Context;
    /// <summary>
    /// When true, EvaluateCandidate reshapes the looked-up width through a rounding step before the
    /// rules use it, except for the entry at index Count minus the offset constant.
    /// </summary>
    internal bool IsActive;

    /// <summary>
    /// Returns whatever the chosen evaluator returns and adds no fallback of its own. The record cv
    /// supplies the kind value, v_ci is parsed as an integer for the code lookup, and i and ar are
    /// passed through unchanged so the evaluator can read the current entry and its neighbours.
    /// </summary>
    internal string ResolveByKind(Hashtable cv, string v_ci, string v_co, int i, ArrayList ar)
    {
        string tn_ = "";

        // The code is resolved once, before any branching, so every evaluator gets the same value.
        // Both the record entry and v_ci go through ParseInt, so they must hold text that parser
        // accepts.
        tn_ = InputNormalizer.ResolveCode(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649))), NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41638)))), NumberParser2.ParseInt(v_ci), v_co);

        // The kind entry is read and normalized again for each comparison; all of them see the
        // same value, so only the order of the branches matters. The first branch that matches
        // wins, and any of these five table strings selects EvaluateCandidate.
        if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(41612)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(41610)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(41512)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(57147)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(60175)))
        {
            return EvaluateCandidate(cv, tn_, i, ar);
        }
        else if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(60044)))
        {
            return ChooseAction(cv, tn_, i, ar);
        }
        else if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(59868)) || StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(59855)))
        {
            return EvaluateCode(cv, tn_, i, ar);
        }
        else if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(59695)))
        {
            return EvaluateSignal(cv, tn_, i, ar);
        }
        else if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(41649)))), StringTable.GetString(57992)))
        {
            return EvaluateCandidate2(cv, tn_, i, ar);
        }
        else
        {
            return EvaluateAlternative(cv, tn_, i, ar);
        }
    }

    /// <summary>
    /// Classifies entry i of ar by testing its span, its neighbours' spans, a width looked up in
    /// Context and many record fields, in a fixed order. The return statements are grouped by
    /// result string, so every rule for an earlier group takes precedence over every rule for a
    /// later one. ch is the code resolved by ResolveByKind and is compared with fixed table strings
    /// throughout.
    /// </summary>
    internal string EvaluateCandidate(Hashtable cv, string ch, int i, ArrayList ar)
    {
        float v_prev_span, v_next_span, v_span, v_width, v_half, v_whole;
        string v_upper, v_lower;
        int v_pos = ConstantProvider.GetInt(1);

        // The neighbour spans keep this starting value when the matching neighbour does not exist,
        // so rules that add them to v_span see this constant at the list ends.
        v_prev_span = ConstantProvider.GetFloat(0);
        v_next_span = ConstantProvider.GetFloat(0);
        v_span = ConstantProvider.GetFloat(0);
        v_width = ConstantProvider.GetFloat(0);
        v_upper = "";
        v_lower = "";
        // v_pos is the index shifted by a constant offset, and the later position rules test v_pos
        // instead of i. The checked addition throws OverflowException instead of wrapping when i
        // is near int.MaxValue.
        v_pos = checked(i + ConstantProvider.GetInt(3));

        // Only one slot of the separator array is set. The other slots keep the default '\0'
        // character and are passed to the splitter along with it.
        char[] v_sep = new char[ConstantProvider.GetInt(3)];
        v_sep[ConstantProvider.GetInt(1)] = (char)ConstantProvider.GetInt(115);
        // Precondition: entry i must split into enough parts for both indexes read below,
        // otherwise the array access throws IndexOutOfRangeException.
        string[] v_parts = StringSplitter.Split(ObjectToString.Convert(ListAccess.GetItem(ar, i)), v_sep);
        v_upper = v_parts[ConstantProvider.GetInt(3)];
        v_lower = v_parts[ConstantProvider.GetInt(1)];

        // The span is the upper part minus the lower part; for example, upper "12.5" and lower
        // "10" give 2.5. A reversed pair gives a negative span, which the small-span rules below
        // then catch.
        v_span = NumberParser2.ParseFloat(v_upper) - NumberParser2.ParseFloat(v_lower);

        // Context must be non-null here; the width for this entry comes from its ColumnValues
        // table.
        Hashtable v_lookup = Context.ColumnValues;
        // The lookup key is assembled in an array. Only five slots are assigned, and the rest stay
        // null when the array is joined.
        string[] v_key = new string[ConstantProvider.GetInt(17)];
        object v_group = HashtableReader.Get(cv, StringTable.GetString(57588));
        // A missing group entry stays null in the key instead of being passed through
        // ObjectToString.
        v_key[ConstantProvider.GetInt(1)] = v_group == null ? null : ObjectToString.Convert(v_group);
        v_key[ConstantProvider.GetInt(3)] = StringTable.GetString(57573);
        v_key[ConstantProvider.GetInt(2)] = ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57571)));
        v_key[ConstantProvider.GetInt(12)] = StringTable.GetString(57573);
        // i is passed by reference, so every later use of i in this method sees the value this
        // call leaves behind.
        v_key[ConstantProvider.GetInt(13)] = IntToString.Convert(ref i);
        // The joined key selects this entry's width. Every width rule below uses this parsed value
        // or its adjusted form.
        v_width = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(v_lookup, StringJoiner2.Join(v_key))));

        // The adjustment is skipped for the entry at index Count minus the offset constant, and
        // for all entries when IsActive is false; those cases keep the raw looked-up width.
        if (IsActive && i != checked(ListCounter.Count(ar) - ConstantProvider.GetInt(3)))
        {
            // The width is divided by a constant, and SelfInstanceHolder010 maps the quotient to a
            // second value. The difference between the two decides which formula rebuilds the
            // width.
            v_half = v_width / ConstantProvider.GetFloat(3);
            v_whole = (float)SelfInstanceHolder010.Invoke(v_half);
            if (v_half - v_whole != ConstantProvider.GetFloat(33))
            {
                // When the difference is not equal to the constant, the width becomes the constant
                // times SelfInstanceHolder011 applied to the quotient.
                v_width = ConstantProvider.GetFloat(3) * (float)SelfInstanceHolder011.Invoke(v_half);
            }
            else
            {
                // Otherwise the width is the constant times v_whole plus the remainder of v_whole
                // divided by that constant. C# float % keeps the sign of v_whole.
                v_width = ConstantProvider.GetFloat(3) * (v_whole + (float)(v_whole % ConstantProvider.GetFloat(3)));
            }
        }

        // The previous entry's span is computed only past a minimum index. Below it, v_prev_span
        // keeps its starting value, and the neighbour index is guarded with checked arithmetic.
        if (i > ConstantProvider.GetInt(1))
        {
            char[] v_prev_sep = new char[ConstantProvider.GetInt(3)];
            v_prev_sep[ConstantProvider.GetInt(1)] = (char)ConstantProvider.GetInt(115);
            string[] v_prev = StringSplitter.Split(ObjectToString.Convert(ListAccess.GetItem(ar, checked(i - ConstantProvider.GetInt(3)))), v_prev_sep);
            v_prev_span = NumberParser2.ParseFloat(v_prev[ConstantProvider.GetInt(3)]) - NumberParser2.ParseFloat(v_prev[ConstantProvider.GetInt(1)]);
        }
        // The next entry's span is computed only while i is below Count minus the offset;
        // otherwise v_next_span keeps its starting value.
        if (i < checked(ListCounter.Count(ar) - ConstantProvider.GetInt(3)))
        {
            char[] v_next_sep = new char[ConstantProvider.GetInt(3)];
            v_next_sep[ConstantProvider.GetInt(1)] = (char)ConstantProvider.GetInt(115);
            string[] v_next = StringSplitter.Split(ObjectToString.Convert(ListAccess.GetItem(ar, checked(i + ConstantProvider.GetInt(3)))), v_next_sep);
            v_next_span = NumberParser2.ParseFloat(v_next[ConstantProvider.GetInt(3)]) - NumberParser2.ParseFloat(v_next[ConstantProvider.GetInt(1)]);
        }

        // The first group of rules returns one shared string from the record fields alone. Because
        // they come before every numeric test, these field values override any span or width.
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57533))), StringTable.GetString(57451)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57533))), StringTable.GetString(57449)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57533))), StringTable.GetString(57440)))
        {
            return StringTable.GetString(57438);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57436))), StringTable.GetString(57451)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57436))), StringTable.GetString(57449)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57436))), StringTable.GetString(57440)))
        {
            return StringTable.GetString(57438);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57431))), StringTable.GetString(57451)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57431))), StringTable.GetString(57440)))
        {
            return StringTable.GetString(57438);
        }
        // A span below the constant threshold returns the same string, whatever the later rules
        // would say.
        if (v_span < ConstantProvider.GetFloat(11))
        {
            return StringTable.GetString(57438);
        }
        // This rule only applies to the entry at Count minus the offset, and only when its span
        // reaches a second threshold. It then requires the same ch and numeric-field test used by
        // the next rule.
        if (i == checked(ListCounter.Count(ar) - ConstantProvider.GetInt(3)) && v_span >= ConstantProvider.GetFloat(17))
        {
            if (StringEquality.AreEqual(ch, StringTable.GetString(995)) && NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(984)))) > ConstantProvider.GetFloat(34))
            {
                return StringTable.GetString(57438);
            }
        }
        if (StringEquality.AreEqual(ch, StringTable.GetString(995)) && NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(984)))) > ConstantProvider.GetFloat(34))
        {
            // && binds tighter than ||, so the first index test pairs with the previous-neighbour
            // sum and the second with the next-neighbour sum. For example, a span of 2 with a
            // previous span of 3 is tested as 5 against the limit.
            if (i == checked(ListCounter.Count(ar) - ConstantProvider.GetInt(3)) && v_span + v_prev_span < ConstantProvider.GetFloat(35) || i == checked(ListCounter.Count(ar) - ConstantProvider.GetInt(2)) && v_span + v_next_span < ConstantProvider.GetFloat(35))
            {
                return StringTable.GetString(57438);
            }
        }
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) > ConstantProvider.GetFloat(27) || Rounder.Round(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) / v_width * ConstantProvider.GetFloat(34), ConstantProvider.GetInt(16)) > ConstantProvider.GetDouble(95))
        {
            return StringTable.GetString(57438);
        }
        // Either field equal to the table string, together with a low value under key 984, returns
        // the first-group string.
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(556))), StringTable.GetString(57449)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(1622))), StringTable.GetString(57449)))
        {
            if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(984)))) < ConstantProvider.GetFloat(7))
            {
                return StringTable.GetString(57438);
            }
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(6907))), StringTable.GetString(57451)))
        {
            if (StringComparer2.Compare(ch, StringTable.GetString(8059)))
            {
                return StringTable.GetString(8048);
            }
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(6907))), StringTable.GetString(57440)))
        {
            if (StringEquality.AreEqual(ch, StringTable.GetString(8059)))
            {
                return StringTable.GetString(8048);
            }
        }
        if (v_width <= ConstantProvider.GetFloat(36))
        {
            if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8898))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8898))), StringTable.GetString(57451)))
            {
                if (StringEquality.AreEqual(ch, StringTable.GetString(8059)))
                {
                    return StringTable.GetString(8048);
                }
            }
        }
        if (v_width <= ConstantProvider.GetFloat(36))
        {
            if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(6907))), StringTable.GetString(57451)))
            {
                if (StringEquality.AreEqual(ch, StringTable.GetString(8059)))
                {
                    return StringTable.GetString(8048);
                }
            }
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57533))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57436))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57533))), StringTable.GetString(57451)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57436))), StringTable.GetString(57451)))
        {
            return StringTable.GetString(8048);
        }
        if (v_span < ConstantProvider.GetFloat(1))
        {
            return StringTable.GetString(8048);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8846))), StringTable.GetString(8809)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8846))), StringTable.GetString(57440)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8846))), StringTable.GetString(17000)))
        {
            if (v_width < ConstantProvider.GetFloat(37))
            {
                return StringTable.GetString(8048);
            }
        }
        // These field values return this group's string only when v_pos is above the constant
        // offset used throughout.
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57533))), StringTable.GetString(16998)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57436))), StringTable.GetString(16998)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57533))), StringTable.GetString(16996)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57436))), StringTable.GetString(16996)))
        {
            if (v_pos > ConstantProvider.GetInt(3))
            {
                return StringTable.GetString(8048);
            }
        }
        // The next result group starts here. A width below this constant now returns it without
        // any field condition.
        if (v_width < ConstantProvider.GetFloat(37))
        {
            return StringTable.GetString(16991);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16973))), StringTable.GetString(57451)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16973))), StringTable.GetString(16996)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16973))), StringTable.GetString(57449)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16973))), StringTable.GetString(57440)))
        {
            if (v_width <= ConstantProvider.GetFloat(38))
            {
                return StringTable.GetString(16991);
            }
        }
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) > ConstantProvider.GetFloat(16) || Rounder.Round(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) / v_width * ConstantProvider.GetFloat(34), ConstantProvider.GetInt(16)) > ConstantProvider.GetDouble(116))
        {
            return StringTable.GetString(16991);
        }
        // Two index tests near the end of the list. The entry at Count minus the offset only needs
        // the key 984 value above the threshold. The entry at Count minus the other constant also
        // needs the ch match or a width within a smaller limit.
        if (i == checked(ListCounter.Count(ar) - ConstantProvider.GetInt(3)) && NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(984)))) > ConstantProvider.GetFloat(13))
        {
            return StringTable.GetString(16991);
        }
        if (i == checked(ListCounter.Count(ar) - ConstantProvider.GetInt(2)) && NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(984)))) > ConstantProvider.GetFloat(13))
        {
            if (StringEquality.AreEqual(ch, StringTable.GetString(995)) || v_width <= ConstantProvider.GetFloat(39))
            {
                return StringTable.GetString(16991);
            }
        }
        // A width at or below this threshold gets its own result here. Narrow entries that reached
        // this point matched none of the earlier rules.
        if (v_width <= ConstantProvider.GetFloat(36))
        {
            return StringTable.GetString(16876);
        }
        // The following rules return the same table string that ch is compared against, mostly
        // gated by v_pos, index and field values.
        if (StringComparer2.Compare(ch, StringTable.GetString(8059)) && v_pos > ConstantProvider.GetInt(12))
        {
            return StringTable.GetString(8059);
        }
        if (StringEquality.AreEqual(ch, StringTable.GetString(8059)) && v_width > ConstantProvider.GetFloat(36))
        {
            if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57431))), StringTable.GetString(16998)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(57431))), StringTable.GetString(16996)))
            {
                return StringTable.GetString(8059);
            }
        }
        if (StringEquality.AreEqual(ch, StringTable.GetString(8059)) && v_width > ConstantProvider.GetFloat(36))
        {
            // Each field value is paired with one specific index, because && binds tighter than
            // ||. The first pair uses the literal 0, and the others use constants.
            if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(8881)) && i == 0 || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(8809)) && i == ConstantProvider.GetInt(3) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(16996)) && i == ConstantProvider.GetInt(2))
            {
                return StringTable.GetString(8059);
            }
        }
        if (StringEquality.AreEqual(ch, StringTable.GetString(8059)) && i > ConstantProvider.GetInt(1) && v_width > ConstantProvider.GetFloat(36))
        {
            if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(16998)) && i == ConstantProvider.GetInt(3) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(57451)) && i == ConstantProvider.GetInt(2) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(57449)) && i == ConstantProvider.GetInt(12))
            {
                return StringTable.GetString(8059);
            }
        }
        // v_pos above this constant is enough on its own. The next two rules need v_pos exactly
        // equal to it plus a low key 16798 value or a listed field value.
        if (v_pos > ConstantProvider.GetInt(12))
        {
            return StringTable.GetString(8059);
        }
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16798)))) < ConstantProvider.GetFloat(13) && v_pos == ConstantProvider.GetInt(12))
        {
            return StringTable.GetString(8059);
        }
        if (v_pos == ConstantProvider.GetInt(12))
        {
            if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(16998)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(8809)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(57451)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(16996)))
            {
                return StringTable.GetString(8059);
            }
        }
        // The scaled measure is tested again with a third pair of limits, so a value that passed
        // the earlier limits can still land in this group.
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) > ConstantProvider.GetFloat(40) || Rounder.Round(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) / v_width * ConstantProvider.GetFloat(34), ConstantProvider.GetInt(16)) > ConstantProvider.GetDouble(97))
        {
            return StringTable.GetString(8059);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(6907))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(6907))), StringTable.GetString(57451)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(6907))), StringTable.GetString(57449)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(6907))), StringTable.GetString(57440)))
        {
            return StringTable.GetString(8059);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8898))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8898))), StringTable.GetString(57451)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8898))), StringTable.GetString(57449)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8898))), StringTable.GetString(57440)))
        {
            return StringTable.GetString(8059);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16973))), StringTable.GetString(16996)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16973))), StringTable.GetString(57440)))
        {
            return StringTable.GetString(8059);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(556))), StringTable.GetString(16996)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(556))), StringTable.GetString(57449)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(1622))), StringTable.GetString(16996)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(1622))), StringTable.GetString(57449)))
        {
            return StringTable.GetString(8059);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(16998)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18328))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18328))), StringTable.GetString(16998)))
        {
            if (v_pos > ConstantProvider.GetInt(3))
            {
                return StringTable.GetString(8059);
            }
        }
        // The next result group starts here. One value under key 8846 selects it directly.
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(8846))), StringTable.GetString(57440)))
        {
            return StringTable.GetString(18280);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16841))), StringTable.GetString(16998)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18328))), StringTable.GetString(8881)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18328))), StringTable.GetString(16998)))
        {
            return StringTable.GetString(18280);
        }
        if (v_pos == ConstantProvider.GetInt(12))
        {
            return StringTable.GetString(18280);
        }
        // A v_pos equal to this other constant, with a low key 16798 value, also selects this
        // group.
        if (v_pos == ConstantProvider.GetInt(2) && NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(16798)))) < ConstantProvider.GetFloat(13))
        {
            return StringTable.GetString(18280);
        }
        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(1622))), StringTable.GetString(57451)))
        {
            return StringTable.GetString(18280);
        }
        // An exact ch match on its own lands here. The earlier rules for the same match also
        // needed a width, position or field condition.
        if (StringEquality.AreEqual(ch, StringTable.GetString(8059)))
        {
            return StringTable.GetString(18280);
        }
        // Each of the paired rules from here on checks the same condition twice. If AreEqual on
        // the normalized culture value matches, it returns the shared string; otherwise the
        // StringComparer2.Compare test returns an alternate string.
        if (v_width < ConstantProvider.GetFloat(41))
        {
            if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18218)))), StringTable.GetString(18185)))
            {
                return StringTable.GetString(18280);
            }
        }
        if (v_width < ConstantProvider.GetFloat(41))
        {
            if (StringComparer2.Compare(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18218)))), StringTable.GetString(18185)))
            {
                return StringTable.GetString(17744);
            }
        }
        // The key 556 field is parsed as a number here, while earlier rules compared the same
        // field as text.
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(556)))) > ConstantProvider.GetFloat(0))
        {
            if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18218)))), StringTable.GetString(18185)))
            {
                return StringTable.GetString(18280);
            }
        }
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(556)))) > ConstantProvider.GetFloat(0))
        {
            if (StringComparer2.Compare(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18218)))), StringTable.GetString(18185)))
            {
                return StringTable.GetString(17744);
            }
        }
        // The fourth pair of limits on the scaled measure. Entries reaching this rule passed all
        // three earlier pairs.
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) > ConstantProvider.GetFloat(19) || Rounder.Round(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) / v_width * ConstantProvider.GetFloat(34), ConstantProvider.GetInt(16)) > ConstantProvider.GetDouble(12))
        {
            if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18218)))), StringTable.GetString(18185)))
            {
                return StringTable.GetString(18280);
            }
        }
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) > ConstantProvider.GetFloat(19) || Rounder.Round(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(571)))) * ConstantProvider.GetFloat(11) / v_width * ConstantProvider.GetFloat(34), ConstantProvider.GetInt(16)) > ConstantProvider.GetDouble(12))
        {
            if (StringComparer2.Compare(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18218)))), StringTable.GetString(18185)))
            {
                return StringTable.GetString(23300);
            }
        }
        // A key 1622 value above this constant gives the same split on the culture value as the
        // rules above.
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(1622)))) > ConstantProvider.GetFloat(3))
        {
            if (StringEquality.AreEqual(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18218)))), StringTable.GetString(18185)))
            {
                return StringTable.GetString(18280);
            }
        }
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(1622)))) > ConstantProvider.GetFloat(3))
        {
            if (StringComparer2.Compare(CultureTags.NormalizeCulture(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(18218)))), StringTable.GetString(18185)))
            {
                return StringTable.GetString(23300);
            }
        }
        // Last tier: a width below this constant, or a key 1622 value above a threshold, returns
        // one string. Every other entry gets the final default, so the method always returns a
        // table string unless a step above throws.
        if (v_width < ConstantProvider.GetFloat(42))
        {
            return StringTable.GetString(71666);
        }
        if (NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(cv, StringTable.GetString(1622)))) > ConstantProvider.GetFloat(15))
        {
            return StringTable.GetString(71666);
        }
        return StringTable.GetString(71591);
    }
}
